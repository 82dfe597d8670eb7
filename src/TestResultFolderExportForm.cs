/*
 * Dialog that gathers settings for exporting a test results folder: the target folder, data file
 * naming and type, image export and Excel export. Most public properties read and write straight
 * through to check boxes, combo boxes or three composite child controls. Every folder path, XSLT
 * path, XSLT choice or check box change re-runs LockOkButton, which decides whether the Export
 * button can be pressed. Pressing Export raises Triggered with a CancelEventArgs, and the form
 * stays visible only if a handler sets Cancel. Name format events from the file name control are
 * re-raised as the form's own events.
 */
using System;
using System.Windows.Forms;
using Agilent.B1500.GuiModels;

namespace Agilent.B1500.Test.Operation
{
	public class TestResultFolderExportForm : Agilent.B1500.GuiModels.AutoForm
	{
		public event System.ComponentModel.CancelEventHandler Triggered;
		public event System.EventHandler NameFormatSelectChanged;
		public event System.EventHandler NameFormatButtonClicked;

		public TestResultFolderExportForm()
		{
			//
			// Windows フォーム デザイナ サポートに必須です。
			//
			InitializeComponent();

			// Empty fallback handlers are attached first so the three events are never null.
			// buttonOK_Click and the forwarding handlers invoke them without a null check, so
			// removing these lines would throw NullReferenceException whenever no outside code has
			// subscribed.
			Triggered += new System.ComponentModel.CancelEventHandler(Fallback);
			NameFormatSelectChanged += new System.EventHandler(Fallback);
			NameFormatButtonClicked += new System.EventHandler(Fallback);

			setupLocked = false;

			// Subscribe to events raised by constituent user controls
			fileNameUI.NameFormatSelectChanged += 
				new System.EventHandler(fileNameUI_NameFormatSelectChanged);
			fileNameUI.NameFormatButtonClicked +=
				new System.EventHandler(fileNameUI_NameFormatButtonClicked);
			folderPathUI.ExportPathNameChanged +=
				new System.EventHandler(currentForm_PathNameOrCheckBoxChanged);
			fileTypeUI.XsltPathNameChanged +=
				new System.EventHandler(currentForm_PathNameOrCheckBoxChanged);
			fileTypeUI.XsltFormatSelectedChanged +=
				new System.EventHandler(currentForm_PathNameOrCheckBoxChanged);

			// Disable OK button until the folder path is specified
			LockOkButton(false);

			// Instantiate settings UI form
			settingsUI = new TestResultExportSettingsUI();
		}

		#region Private members

		private bool setupLocked;
		TestResultExportSettingsUI settingsUI;

		#endregion
		
		#region Public properties

		/// <summary>
		/// Setting true disables the folder path control and the OK button. Setting false
		/// re-enables the folder control but only recomputes the OK button through LockOkButton's
		/// rules, so it may stay disabled.
		/// </summary>
		public bool SetupLocked
		{
			get
			{
				return setupLocked;
			}

			set
			{
				setupLocked = value;
				folderPathUI.Enabled = !setupLocked;
				LockOkButton(setupLocked);
			}
		}

		public bool SaveDataChecked
		{
			get
			{
				return this.saveDataCheckBox.Checked;
			}

			set
			{
				this.saveDataCheckBox.Checked = value;
			}
		}

		public bool SaveImageChecked
		{
			get
			{
				return this.saveImageCheckBox.Checked;
			}

			set
			{
				this.saveImageCheckBox.Checked = value;
			}
		}

		/// <summary>
		/// The combo box is a DropDownList, so its Text can only be one of the listed extensions
		/// (.bmp, .emf, .gif, .png), or empty when nothing is selected.
		/// </summary>
		public string SaveImageExtension
		{
			get
			{
				return this.saveImageExtensionComboBox.Text;
			}

			set
			{
				this.saveImageExtensionComboBox.Text = value;
			}
		}

		public bool SaveExcelChecked
		{
			get
			{
				return this.saveExcelCheckBox.Checked;
			}

			set
			{
				this.saveExcelCheckBox.Checked = value;
			}
		}

		/// <summary>
		/// As with the image extension, this DropDownList offers only .xls and .xlsx.
		/// </summary>
		public string SaveExcelFormat
		{
			get
			{
				return this.saveExcelFormatComboBox.Text;
			}

			set
			{
				this.saveExcelFormatComboBox.Text = value;
			}
		}

		// Reflects the state of the folder path UI control
		public string ExportPathName
		{
			get
			{
				return folderPathUI.ExportPathName;
			}

			// This setter does not call LockOkButton itself; the OK state is recomputed only
			// through the ExportPathNameChanged subscription made in the constructor.
			set
			{
				folderPathUI.ExportPathName = value;
			}
		}

		// Reflects the state of the data file name UI control
		public bool DefaultNameSelected
		{
			get
			{
				return fileNameUI.DefaultNameSelected;
			}

			set
			{
				fileNameUI.DefaultNameSelected = value;
			}
		}

		// Reflects the state of the data file name UI control
		public bool CustomNameSelected
		{
			get
			{
				return fileNameUI.CustomNameSelected;
			}

			set
			{
				fileNameUI.CustomNameSelected = value;
			}
		}

		// Reflects the state of the data file name UI control
		public string ExampleFileName
		{
			get
			{
				return fileNameUI.ExampleFileName;
			}
			set
			{
				fileNameUI.ExampleFileName = value;
			}
		}

		// Reflects the state of the data file type UI control
		public bool RawFormatSelected
		{
			get
			{
				return fileTypeUI.RawFormatSelected;
			}

			set
			{
				fileTypeUI.RawFormatSelected = value;
			}
		}
				
		// Reflects the state of the data file type UI control
		public bool RawZipFormatSelected
		{
			get
			{
				return fileTypeUI.RawZipFormatSelected;
			}

			set
			{
				fileTypeUI.RawZipFormatSelected = value;
			}
		}

		// Reflects the state of the data file type UI control
		public bool CsvFormatSelected
		{
			get
			{
				return fileTypeUI.CsvFormatSelected;
			}

			set
			{
				fileTypeUI.CsvFormatSelected = value;
			}
		}

		// Reflects the state of the data file type UI control
		public bool TextFileFormatSelected
		{
			get
			{
				return fileTypeUI.TextFileFormatSelected;
			}

			set
			{
				fileTypeUI.TextFileFormatSelected = value;
			}
		}
		
		// Reflects the state of the data file type UI control
		public bool XmlFormatSelected
		{
			get
			{
				return fileTypeUI.XmlFormatSelected;
			}

			set
			{
				fileTypeUI.XmlFormatSelected = value;
			}
		}

		// Reflects the state of the data file type UI control
		public bool XsltFormatSelected
		{
			get
			{
				return fileTypeUI.XsltFormatSelected;
			}

			set
			{
				fileTypeUI.XsltFormatSelected = value;
			}
		}

		// Reflects the state of the data file type UI control
		public string XsltPathName
		{
			get
			{
				return fileTypeUI.XsltPathName;
			}

			set
			{
				fileTypeUI.XsltPathName = value;
			}
		}

		// Reflects the state of the data file type UI control
		public string ExtensionText
		{
			get
			{
				return fileTypeUI.ExtensionText;
			}

			set
			{
				fileTypeUI.ExtensionText = value;
			}
		}

		#endregion // Public properties

		/// <summary>
		/// Forwarded unchanged to the file type control.
		/// </summary>
		public void SetItemizer(IItemizer itemizer)
		{
			fileTypeUI.SetItemizer(itemizer);
		}

		#region Private methods

		// Where the OK button controlled
		private void LockOkButton(bool locked)
		{
			// Checks run in order and the first matching branch decides. Locked means disabled,
			// and an empty folder path means disabled. With data export checked, the button is
			// enabled unless XSLT is chosen with an empty XSLT path. With data export unchecked,
			// it needs image or Excel export checked. Example: folder set, data off, image off,
			// Excel on gives enabled. Folder set, data on, XSLT chosen, XSLT path empty gives
			// disabled.
			bool enableOK = true;

			if (locked)
			{
				enableOK = false;
			}
			else if(folderPathUI.ExportPathName == string.Empty)
			{
				// If the user has not selected an export folder, the
				// OK button should not be enabled.
				enableOK = false;
			}
			else if(saveDataCheckBox.Checked)
			{
				// While data export is checked, the image and Excel check boxes are not consulted
				// at all.
				if(fileTypeUI.XsltFormatSelected
					&& fileTypeUI.XsltPathName == string.Empty)
				{
					// XSLT file type is selected but no XSLT path
					// name is selected.
					enableOK = false;
				}
			}
			else if(!saveImageCheckBox.Checked)	// saveDataCheckBox and saveImageCheckBox are both unchecked
			{
				if(!saveExcelCheckBox.Checked) // saveExcelCheckBox is unchecked, too
				{
					enableOK = false;
				}
			}

			buttonOK.Enabled = enableOK;
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			System.ComponentModel.CancelEventArgs cancel
				= new System.ComponentModel.CancelEventArgs();

			// trigger the Triggered event
			this.Triggered(this, cancel);

			// A handler that sets Cancel to true, for example after failed validation, keeps the
			// dialog open; otherwise it is hidden.
			this.Visible = cancel.Cancel;

		}

		private void buttonCancel_Click(object sender, EventArgs e)
		{
			// Hide keeps the form instance and its control values alive for the next showing.
			// Because this button is the form's CancelButton, Escape also ends up here.
			this.Hide();
		}

		private void fileNameUI_NameFormatSelectChanged(object sender, System.EventArgs e)
		{
			// Re-raised with this form as sender, so subscribers see the dialog rather than the
			// inner file name control.
			this.NameFormatSelectChanged(this, e);
		}
		private void fileNameUI_NameFormatButtonClicked(object sender, System.EventArgs e)
		{
			this.NameFormatButtonClicked(this, e);
		}
		private void currentForm_PathNameOrCheckBoxChanged(object sender, System.EventArgs e)
		{
			// Passing the current setupLocked keeps a locked form's OK button disabled no matter
			// which path or check box changed.
			LockOkButton(setupLocked);
		}

		private void excelSettingsButton_Click(object sender, EventArgs e)
		{
			// Delegates to the static CSVSettingsCoordinator; nothing on this form changes as a
			// result.
			CSVSettingsCoordinator.ShowExcelSettingsDialog();
		}

		// Fallback event handler for when no event handler is set for each event
		static private void Fallback(object sender, 
			System.ComponentModel.CancelEventArgs args)
		{
		}

		// Fallback event handler for when no event handler is set for each event
		static private void Fallback(object sender, 
			System.EventArgs args)
		{
		}
		#endregion // Private methods

		#region Windows Form Designer generated code
		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose(bool disposing )
		{
			// Only managed resources held in the components container are released here, and only
			// on an explicit Dispose; the base form releases the rest.
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows フォーム デザイナで生成されたコード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。
		/// このメソッドの内容をコード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
            this.panel = new System.Windows.Forms.Panel();
            this.folderPathUI = new Agilent.B1500.Test.Operation.TestResultFolderPathUI();
            this.dataFileGroupBox = new System.Windows.Forms.GroupBox();
            this.saveDataCheckBox = new System.Windows.Forms.CheckBox();
            this.fileNameUI = new Agilent.B1500.Test.Operation.TestResultFileNameUI();
            this.fileTypeUI = new Agilent.B1500.Test.Operation.TestResultFileTypeUI();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.saveImageExtensionComboBox = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.saveImageCheckBox = new System.Windows.Forms.CheckBox();
            this.excelFileGroupBox = new System.Windows.Forms.GroupBox();
            this.saveExcelFormatComboBox = new System.Windows.Forms.ComboBox();
            this.excelFormatLabel = new System.Windows.Forms.Label();
            this.saveExcelCheckBox = new System.Windows.Forms.CheckBox();
            this.excelSettingsButton = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.panel.SuspendLayout();
            this.dataFileGroupBox.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.excelFileGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel
            // 
            this.panel.Controls.Add(this.folderPathUI);
            this.panel.Controls.Add(this.dataFileGroupBox);
            this.panel.Controls.Add(this.groupBox1);
            this.panel.Controls.Add(this.excelFileGroupBox);
            this.panel.Controls.Add(this.buttonCancel);
            this.panel.Controls.Add(this.buttonOK);
            this.panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel.Location = new System.Drawing.Point(0, 0);
            this.panel.Name = "panel";
            this.panel.Size = new System.Drawing.Size(789, 574);
            this.panel.TabIndex = 0;
            // 
            // folderPathUI
            // 
            this.folderPathUI.ExportPathName = "";
            this.folderPathUI.Location = new System.Drawing.Point(12, 8);
            this.folderPathUI.Name = "folderPathUI";
            this.folderPathUI.Size = new System.Drawing.Size(765, 83);
            this.folderPathUI.TabIndex = 0;
            // 
            // dataFileGroupBox
            // 
            this.dataFileGroupBox.Controls.Add(this.saveDataCheckBox);
            this.dataFileGroupBox.Controls.Add(this.fileNameUI);
            this.dataFileGroupBox.Controls.Add(this.fileTypeUI);
            this.dataFileGroupBox.Font = new System.Drawing.Font("Tahoma", 10F);
            this.dataFileGroupBox.Location = new System.Drawing.Point(12, 92);
            this.dataFileGroupBox.Name = "dataFileGroupBox";
            this.dataFileGroupBox.Size = new System.Drawing.Size(765, 329);
            this.dataFileGroupBox.TabIndex = 0;
            this.dataFileGroupBox.TabStop = false;
            this.dataFileGroupBox.Text = "Data File";
            // 
            // saveDataCheckBox
            // 
            this.saveDataCheckBox.Font = new System.Drawing.Font("Tahoma", 10F);
            this.saveDataCheckBox.Location = new System.Drawing.Point(24, 22);
            this.saveDataCheckBox.Name = "saveDataCheckBox";
            this.saveDataCheckBox.Size = new System.Drawing.Size(154, 20);
            this.saveDataCheckBox.TabIndex = 0;
            this.saveDataCheckBox.Text = "Enable data export";
            this.saveDataCheckBox.CheckedChanged += new System.EventHandler(this.currentForm_PathNameOrCheckBoxChanged);
            // 
            // fileNameUI
            // 
            this.fileNameUI.CustomNameSelected = false;
            this.fileNameUI.DefaultNameSelected = false;
            this.fileNameUI.ExampleFileName = "";
            this.fileNameUI.Location = new System.Drawing.Point(17, 45);
            this.fileNameUI.Name = "fileNameUI";
            this.fileNameUI.Size = new System.Drawing.Size(730, 82);
            this.fileNameUI.TabIndex = 1;
            // 
            // fileTypeUI
            // 
            this.fileTypeUI.CsvFormatSelected = false;
            this.fileTypeUI.ExtensionText = "";
            this.fileTypeUI.Location = new System.Drawing.Point(17, 127);
            this.fileTypeUI.Name = "fileTypeUI";
            this.fileTypeUI.RawFormatSelected = false;
            this.fileTypeUI.RawZipFormatSelected = false;
            this.fileTypeUI.Size = new System.Drawing.Size(730, 191);
            this.fileTypeUI.TabIndex = 2;
            this.fileTypeUI.TextFileFormatSelected = false;
            this.fileTypeUI.XmlFormatSelected = false;
            this.fileTypeUI.XsltFormatSelected = false;
            this.fileTypeUI.XsltPathName = "C:\\Program Files\\Agilent\\B1500\\EasyEXPERT\\Utilities\\XSLT\\meas_meta-csv.xsl";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.saveImageExtensionComboBox);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.saveImageCheckBox);
            this.groupBox1.Font = new System.Drawing.Font("Tahoma", 10F);
            this.groupBox1.Location = new System.Drawing.Point(12, 421);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(765, 53);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Image File";
            // 
            // saveImageExtensionComboBox
            // 
            this.saveImageExtensionComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.saveImageExtensionComboBox.FormattingEnabled = true;
            this.saveImageExtensionComboBox.Items.AddRange(new object[] {
            ".bmp",
            ".emf",
            ".gif",
            ".png"});
            this.saveImageExtensionComboBox.Location = new System.Drawing.Point(679, 18);
            this.saveImageExtensionComboBox.Name = "saveImageExtensionComboBox";
            this.saveImageExtensionComboBox.Size = new System.Drawing.Size(73, 24);
            this.saveImageExtensionComboBox.TabIndex = 6;
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Tahoma", 10F);
            this.label1.Location = new System.Drawing.Point(606, 21);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(67, 22);
            this.label1.TabIndex = 3;
            this.label1.Text = "Format :";
            // 
            // saveImageCheckBox
            // 
            this.saveImageCheckBox.Font = new System.Drawing.Font("Tahoma", 10F);
            this.saveImageCheckBox.Location = new System.Drawing.Point(24, 21);
            this.saveImageCheckBox.Name = "saveImageCheckBox";
            this.saveImageCheckBox.Size = new System.Drawing.Size(576, 24);
            this.saveImageCheckBox.TabIndex = 0;
            this.saveImageCheckBox.Text = "Enable automatic data export as image file";
            this.saveImageCheckBox.CheckedChanged += new System.EventHandler(this.currentForm_PathNameOrCheckBoxChanged);
            // 
            // excelFileGroupBox
            // 
            this.excelFileGroupBox.Controls.Add(this.saveExcelFormatComboBox);
            this.excelFileGroupBox.Controls.Add(this.excelFormatLabel);
            this.excelFileGroupBox.Controls.Add(this.saveExcelCheckBox);
            this.excelFileGroupBox.Controls.Add(this.excelSettingsButton);
            this.excelFileGroupBox.Font = new System.Drawing.Font("Tahoma", 10F);
            this.excelFileGroupBox.Location = new System.Drawing.Point(12, 475);
            this.excelFileGroupBox.Name = "excelFileGroupBox";
            this.excelFileGroupBox.Size = new System.Drawing.Size(765, 53);
            this.excelFileGroupBox.TabIndex = 7;
            this.excelFileGroupBox.TabStop = false;
            this.excelFileGroupBox.Text = "Microsoft Excel";
            // 
            // saveExcelFormatComboBox
            // 
            this.saveExcelFormatComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.saveExcelFormatComboBox.FormattingEnabled = true;
            this.saveExcelFormatComboBox.Items.AddRange(new object[] {
            ".xls",
            ".xlsx"});
            this.saveExcelFormatComboBox.Location = new System.Drawing.Point(679, 18);
            this.saveExcelFormatComboBox.Name = "saveExcelFormatComboBox";
            this.saveExcelFormatComboBox.Size = new System.Drawing.Size(73, 24);
            this.saveExcelFormatComboBox.TabIndex = 6;
            // 
            // excelFormatLabel
            // 
            this.excelFormatLabel.Font = new System.Drawing.Font("Tahoma", 10F);
            this.excelFormatLabel.Location = new System.Drawing.Point(606, 21);
            this.excelFormatLabel.Name = "excelFormatLabel";
            this.excelFormatLabel.Size = new System.Drawing.Size(67, 22);
            this.excelFormatLabel.TabIndex = 3;
            this.excelFormatLabel.Text = "Format :";
            // 
            // saveExcelCheckBox
            // 
            this.saveExcelCheckBox.Font = new System.Drawing.Font("Tahoma", 10F);
            this.saveExcelCheckBox.Location = new System.Drawing.Point(24, 21);
            this.saveExcelCheckBox.Name = "saveExcelCheckBox";
            this.saveExcelCheckBox.Size = new System.Drawing.Size(400, 24);
            this.saveExcelCheckBox.TabIndex = 0;
            this.saveExcelCheckBox.Text = "Enable automatic file save in Microsoft Excel format";
            this.saveExcelCheckBox.CheckedChanged += new System.EventHandler(this.currentForm_PathNameOrCheckBoxChanged);
            // 
            // excelSettingsButton
            // 
            this.excelSettingsButton.BackColor = System.Drawing.SystemColors.Control;
            this.excelSettingsButton.Font = new System.Drawing.Font("Tahoma", 9F);
            this.excelSettingsButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.excelSettingsButton.Location = new System.Drawing.Point(503, 18);
            this.excelSettingsButton.Name = "excelSettingsButton";
            this.excelSettingsButton.Size = new System.Drawing.Size(86, 24);
            this.excelSettingsButton.TabIndex = 5;
            this.excelSettingsButton.Text = "Settings...";
            this.excelSettingsButton.UseVisualStyleBackColor = false;
            this.excelSettingsButton.Click += new System.EventHandler(this.excelSettingsButton_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.BackColor = System.Drawing.SystemColors.Control;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Font = new System.Drawing.Font("Tahoma", 9F);
            this.buttonCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonCancel.Location = new System.Drawing.Point(691, 538);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(86, 24);
            this.buttonCancel.TabIndex = 102;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = false;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.BackColor = System.Drawing.SystemColors.Control;
            this.buttonOK.Font = new System.Drawing.Font("Tahoma", 9F);
            this.buttonOK.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonOK.Location = new System.Drawing.Point(587, 538);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(86, 24);
            this.buttonOK.TabIndex = 101;
            this.buttonOK.Text = "Export";
            this.buttonOK.UseVisualStyleBackColor = false;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // TestResultFolderExportForm
            // 
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(789, 574);
            this.ControlBox = false;
            this.Controls.Add(this.panel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TestResultFolderExportForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Test Results Data Folder Export";
            this.panel.ResumeLayout(false);
            this.dataFileGroupBox.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.excelFileGroupBox.ResumeLayout(false);
            this.ResumeLayout(false);
        }
		#endregion
		#endregion

        private System.ComponentModel.IContainer components;
        private Panel panel;
        private TestResultFolderPathUI folderPathUI;
        private TestResultFileNameUI fileNameUI;
        private TestResultFileTypeUI fileTypeUI;
        private GroupBox dataFileGroupBox;
        private GroupBox groupBox1;
        private ComboBox saveImageExtensionComboBox;
        private Label label1;
        private CheckBox saveImageCheckBox;
        private Button buttonCancel;
        private Button buttonOK;
        private GroupBox excelFileGroupBox;
        private ComboBox saveExcelFormatComboBox;
        private Label excelFormatLabel;
        private CheckBox saveExcelCheckBox;
        /// <summary>
        /// Like the image and Excel check boxes, its CheckedChanged is wired inside
        /// InitializeComponent to the same OK re-evaluation handler.
        /// </summary>
        private CheckBox saveDataCheckBox;
        private Button excelSettingsButton;
	}
}
