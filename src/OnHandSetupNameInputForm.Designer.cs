namespace Agilent.B1500.Test.Operation
{
	public class OnHandSetupNameInputForm
		: Agilent.B1500.GuiModels.AutoForm
	{
		private global::System.ComponentModel.IContainer components;
		private global::System.Windows.Forms.Label label;
		private global::System.Windows.Forms.Button buttonOK;
		private global::System.Windows.Forms.Button buttonCancel;
		private global::Agilent.B1500.GuiModels.TextBoxStringField textBoxString;

		public OnHandSetupNameInputForm()
			: base()
		{
			this.InitializeComponent();
		}

		public global::Agilent.B1500.GuiModels.IStringTextFieldCoordinator NameFieldCoordinator
		{
			get
			{
				return this.textBoxString.Coordinator;
			}
		}

		private static void Fallback(object sender, global::System.EventArgs args)
		{
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing) {
				if (this.components != null)
					this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.label = new System.Windows.Forms.Label();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.textBoxString = new Agilent.B1500.GuiModels.TextBoxStringField();
			this.SuspendLayout();
			// 
			// label
			// 
			this.label.Font = new System.Drawing.Font("Tahoma", 10F, global::System.Drawing.FontStyle.Bold);
			this.label.ImeMode = global::System.Windows.Forms.ImeMode.NoControl;
			this.label.Location = new System.Drawing.Point(13, 13);
			this.label.Name = "label";
			this.label.Size = new System.Drawing.Size(136, 16);
			this.label.TabIndex = 0;
			this.label.Text = "Group Name :";
			// 
			// buttonOK
			// 
			this.buttonOK.BackColor = global::System.Drawing.SystemColors.Control;
			this.buttonOK.DialogResult = global::System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Font = new System.Drawing.Font("Tahoma", 9F);
			this.buttonOK.ImeMode = global::System.Windows.Forms.ImeMode.NoControl;
			this.buttonOK.Location = new System.Drawing.Point(16, 62);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(86, 24);
			this.buttonOK.TabIndex = 101;
			this.buttonOK.Text = "OK";
			this.buttonOK.UseVisualStyleBackColor = false;
			// 
			// buttonCancel
			// 
			this.buttonCancel.BackColor = global::System.Drawing.SystemColors.Control;
			this.buttonCancel.DialogResult = global::System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Font = new System.Drawing.Font("Tahoma", 9F);
			this.buttonCancel.ImeMode = global::System.Windows.Forms.ImeMode.NoControl;
			this.buttonCancel.Location = new System.Drawing.Point(108, 62);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(86, 24);
			this.buttonCancel.TabIndex = 102;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.UseVisualStyleBackColor = false;
			// 
			// textBoxString
			// 
			this.textBoxString.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.textBoxString.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.textBoxString.Location = new System.Drawing.Point(16, 32);
			this.textBoxString.Name = "textBoxString";
			this.textBoxString.ReadOnly = false;
			this.textBoxString.Size = new System.Drawing.Size(174, 24);
			this.textBoxString.TabIndex = 1;
			// 
			// OnHandSetupNameInputForm
			// 
			this.AcceptButton = this.buttonOK;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(206, 97);
			this.Controls.Add(this.textBoxString);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.label);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Location = new System.Drawing.Point(600, 86);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "OnHandSetupNameInputForm";
			this.ShowInTaskbar = false;
			this.StartPosition = global::System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Input";
			this.ResumeLayout(false);
		}
	}
}
