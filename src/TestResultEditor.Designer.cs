namespace Agilent.B1500.Test.Operation {
	public partial class TestResultEditor {
		/// <summary> 
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary> 
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		/// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region コンポーネント デザイナで生成されたコード

		/// <summary> 
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TestResultEditor));
			this.saveDiscardButtonPanel = new System.Windows.Forms.Panel();
			this.saveDiscardLabel = new System.Windows.Forms.Button();
			this.buttonIcons = new System.Windows.Forms.ImageList(this.components);
			this.discardRB = new System.Windows.Forms.RadioButton();
			this.saveRB = new System.Windows.Forms.RadioButton();
			this.flagsPanel = new System.Windows.Forms.Panel();
			this.questionableRB = new System.Windows.Forms.RadioButton();
			this.validRB = new System.Windows.Forms.RadioButton();
			this.importantRB = new System.Windows.Forms.RadioButton();
			this.testResultEditorPanel = new System.Windows.Forms.Panel();
			this.remarksLabel = new System.Windows.Forms.Label();
			this.flagLabel = new System.Windows.Forms.Label();
			this.flagCheckBox = new System.Windows.Forms.CheckBox();
			this.remarksCheckBox = new System.Windows.Forms.CheckBox();
			this.remarksTextBox = new Agilent.B1500.GuiModels.TextBoxStringField();
			this.closeButton = new System.Windows.Forms.Button();
			this.saveDiscardButtonPanel.SuspendLayout();
			this.flagsPanel.SuspendLayout();
			this.testResultEditorPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// saveDiscardButtonPanel
			// 
			this.saveDiscardButtonPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.saveDiscardButtonPanel.Controls.Add(this.saveDiscardLabel);
			this.saveDiscardButtonPanel.Controls.Add(this.discardRB);
			this.saveDiscardButtonPanel.Controls.Add(this.saveRB);
			this.saveDiscardButtonPanel.Location = new System.Drawing.Point(0, 3);
			this.saveDiscardButtonPanel.Name = "saveDiscardButtonPanel";
			this.saveDiscardButtonPanel.Size = new System.Drawing.Size(104, 64);
			this.saveDiscardButtonPanel.TabIndex = 0;
			// 
			// saveDiscardLabel
			// 
			this.saveDiscardLabel.BackColor = System.Drawing.Color.PaleGreen;
			this.saveDiscardLabel.Enabled = false;
			this.saveDiscardLabel.ImageIndex = 0;
			this.saveDiscardLabel.ImageList = this.buttonIcons;
			this.saveDiscardLabel.Location = new System.Drawing.Point(0, 0);
			this.saveDiscardLabel.Name = "saveDiscardLabel";
			this.saveDiscardLabel.Size = new System.Drawing.Size(32, 60);
			this.saveDiscardLabel.TabIndex = 0;
			this.saveDiscardLabel.UseVisualStyleBackColor = false;
			// 
			// buttonIcons
			// 
			this.buttonIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("buttonIcons.ImageStream")));
			this.buttonIcons.TransparentColor = System.Drawing.Color.Empty;
			this.buttonIcons.Images.SetKeyName(0, "");
			this.buttonIcons.Images.SetKeyName(1, "");
			this.buttonIcons.Images.SetKeyName(2, "");
			this.buttonIcons.Images.SetKeyName(3, "");
			this.buttonIcons.Images.SetKeyName(4, "");
			this.buttonIcons.Images.SetKeyName(5, "");
			this.buttonIcons.Images.SetKeyName(6, "");
			this.buttonIcons.Images.SetKeyName(7, "");
			// 
			// discardRB
			// 
			this.discardRB.Appearance = System.Windows.Forms.Appearance.Button;
			this.discardRB.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.discardRB.ImageIndex = 1;
			this.discardRB.Location = new System.Drawing.Point(32, 30);
			this.discardRB.Name = "discardRB";
			this.discardRB.Size = new System.Drawing.Size(68, 30);
			this.discardRB.TabIndex = 1;
			this.discardRB.Text = "Delete";
			this.discardRB.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.discardRB.CheckedChanged += new System.EventHandler(this.discardRB_CheckedChanged);
			// 
			// saveRB
			// 
			this.saveRB.Appearance = System.Windows.Forms.Appearance.Button;
			this.saveRB.BackColor = System.Drawing.SystemColors.ControlDark;
			this.saveRB.Checked = true;
			this.saveRB.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.saveRB.ImageIndex = 0;
			this.saveRB.Location = new System.Drawing.Point(32, 0);
			this.saveRB.Name = "saveRB";
			this.saveRB.Size = new System.Drawing.Size(68, 29);
			this.saveRB.TabIndex = 0;
			this.saveRB.TabStop = true;
			this.saveRB.Text = "Save";
			this.saveRB.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.saveRB.UseVisualStyleBackColor = false;
			this.saveRB.CheckedChanged += new System.EventHandler(this.discardRB_CheckedChanged);
			// 
			// flagsPanel
			// 
			this.flagsPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.flagsPanel.Controls.Add(this.questionableRB);
			this.flagsPanel.Controls.Add(this.validRB);
			this.flagsPanel.Controls.Add(this.importantRB);
			this.flagsPanel.Location = new System.Drawing.Point(106, 0);
			this.flagsPanel.Name = "flagsPanel";
			this.flagsPanel.Size = new System.Drawing.Size(333, 32);
			this.flagsPanel.TabIndex = 2;
			// 
			// questionableRB
			// 
			this.questionableRB.Appearance = System.Windows.Forms.Appearance.Button;
			this.questionableRB.AutoCheck = false;
			this.questionableRB.Enabled = false;
			this.questionableRB.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.questionableRB.ImageIndex = 7;
			this.questionableRB.ImageList = this.buttonIcons;
			this.questionableRB.Location = new System.Drawing.Point(220, 0);
			this.questionableRB.Name = "questionableRB";
			this.questionableRB.Size = new System.Drawing.Size(109, 28);
			this.questionableRB.TabIndex = 2;
			this.questionableRB.TabStop = true;
			this.questionableRB.Tag = "?";
			this.questionableRB.Text = "Questionable";
			this.questionableRB.CheckedChanged += new System.EventHandler(this.flagRB_CheckedChanged);
			this.questionableRB.Click += new System.EventHandler(this.flagRB_Click);
			// 
			// validRB
			// 
			this.validRB.Appearance = System.Windows.Forms.Appearance.Button;
			this.validRB.AutoCheck = false;
			this.validRB.Enabled = false;
			this.validRB.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.validRB.ImageIndex = 5;
			this.validRB.ImageList = this.buttonIcons;
			this.validRB.Location = new System.Drawing.Point(110, 0);
			this.validRB.Name = "validRB";
			this.validRB.Size = new System.Drawing.Size(109, 28);
			this.validRB.TabIndex = 1;
			this.validRB.TabStop = true;
			this.validRB.Tag = "#";
			this.validRB.Text = "Valid";
			this.validRB.CheckedChanged += new System.EventHandler(this.flagRB_CheckedChanged);
			this.validRB.Click += new System.EventHandler(this.flagRB_Click);
			// 
			// importantRB
			// 
			this.importantRB.Appearance = System.Windows.Forms.Appearance.Button;
			this.importantRB.AutoCheck = false;
			this.importantRB.Enabled = false;
			this.importantRB.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.importantRB.ImageIndex = 3;
			this.importantRB.ImageList = this.buttonIcons;
			this.importantRB.Location = new System.Drawing.Point(0, 0);
			this.importantRB.Name = "importantRB";
			this.importantRB.Size = new System.Drawing.Size(109, 28);
			this.importantRB.TabIndex = 0;
			this.importantRB.TabStop = true;
			this.importantRB.Tag = "!";
			this.importantRB.Text = "Important";
			this.importantRB.CheckedChanged += new System.EventHandler(this.flagRB_CheckedChanged);
			this.importantRB.Click += new System.EventHandler(this.flagRB_Click);
			// 
			// testResultEditorPanel
			// 
			this.testResultEditorPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.testResultEditorPanel.Controls.Add(this.remarksLabel);
			this.testResultEditorPanel.Controls.Add(this.flagLabel);
			this.testResultEditorPanel.Controls.Add(this.flagCheckBox);
			this.testResultEditorPanel.Controls.Add(this.remarksCheckBox);
			this.testResultEditorPanel.Controls.Add(this.remarksTextBox);
			this.testResultEditorPanel.Controls.Add(this.closeButton);
			this.testResultEditorPanel.Controls.Add(this.flagsPanel);
			this.testResultEditorPanel.Location = new System.Drawing.Point(103, 3);
			this.testResultEditorPanel.Name = "testResultEditorPanel";
			this.testResultEditorPanel.Size = new System.Drawing.Size(444, 64);
			this.testResultEditorPanel.TabIndex = 1;
			// 
			// remarksLabel
			// 
			this.remarksLabel.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.remarksLabel.Location = new System.Drawing.Point(12, 36);
			this.remarksLabel.Name = "remarksLabel";
			this.remarksLabel.Size = new System.Drawing.Size(90, 20);
			this.remarksLabel.TabIndex = 4;
			this.remarksLabel.Text = "Remarks :";
			this.remarksLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// flagLabel
			// 
			this.flagLabel.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.flagLabel.Location = new System.Drawing.Point(38, 6);
			this.flagLabel.Name = "flagLabel";
			this.flagLabel.Size = new System.Drawing.Size(64, 22);
			this.flagLabel.TabIndex = 1;
			this.flagLabel.Text = "Flags :";
			this.flagLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// flagCheckBox
			// 
			this.flagCheckBox.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.flagCheckBox.Location = new System.Drawing.Point(7, 6);
			this.flagCheckBox.Name = "flagCheckBox";
			this.flagCheckBox.Size = new System.Drawing.Size(98, 22);
			this.flagCheckBox.TabIndex = 0;
			this.flagCheckBox.Text = "Flags :";
			this.flagCheckBox.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.flagCheckBox.CheckedChanged += new System.EventHandler(this.flagCheckBox_CheckedChanged);
			// 
			// remarksCheckBox
			// 
			this.remarksCheckBox.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.remarksCheckBox.Location = new System.Drawing.Point(7, 37);
			this.remarksCheckBox.Name = "remarksCheckBox";
			this.remarksCheckBox.Size = new System.Drawing.Size(99, 20);
			this.remarksCheckBox.TabIndex = 3;
			this.remarksCheckBox.Text = "Remarks :";
			this.remarksCheckBox.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.remarksCheckBox.CheckedChanged += new System.EventHandler(this.remarksCheckBox_CheckedChanged);
			// 
			// remarksTextBox
			// 
			this.remarksTextBox.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.remarksTextBox.Enabled = false;
			this.remarksTextBox.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.remarksTextBox.Location = new System.Drawing.Point(106, 36);
			this.remarksTextBox.Name = "remarksTextBox";
			this.remarksTextBox.ReadOnly = false;
			this.remarksTextBox.Size = new System.Drawing.Size(222, 24);
			this.remarksTextBox.TabIndex = 5;
			// 
			// closeButton
			// 
			this.closeButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.closeButton.Location = new System.Drawing.Point(333, 36);
			this.closeButton.Name = "closeButton";
			this.closeButton.Size = new System.Drawing.Size(104, 24);
			this.closeButton.TabIndex = 6;
			this.closeButton.Text = "OK";
			this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
			// 
			// TestResultEditor
			// 
			this.Controls.Add(this.testResultEditorPanel);
			this.Controls.Add(this.saveDiscardButtonPanel);
			this.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Name = "TestResultEditor";
			this.Size = new System.Drawing.Size(550, 69);
			this.Load += new System.EventHandler(this.TestResultEditor_Load);
			this.saveDiscardButtonPanel.ResumeLayout(false);
			this.flagsPanel.ResumeLayout(false);
			this.testResultEditorPanel.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.Panel saveDiscardButtonPanel;
		private System.Windows.Forms.RadioButton saveRB;
		private System.Windows.Forms.ImageList buttonIcons;
		private System.Windows.Forms.RadioButton discardRB;
		private System.Windows.Forms.Button saveDiscardLabel;
		private System.Windows.Forms.Panel flagsPanel;
		private System.Windows.Forms.Button closeButton;
		private System.Windows.Forms.RadioButton importantRB;
		private System.Windows.Forms.RadioButton validRB;
		private System.Windows.Forms.RadioButton questionableRB;
		private System.Windows.Forms.Panel testResultEditorPanel;
		private Agilent.B1500.GuiModels.TextBoxStringField remarksTextBox;
		private System.Windows.Forms.CheckBox remarksCheckBox;
		private System.Windows.Forms.CheckBox flagCheckBox;
		private System.Windows.Forms.Label remarksLabel;
		private System.Windows.Forms.Label flagLabel;
	}
}
