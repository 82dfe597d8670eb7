/*
 * A modal settings dialog for automatic export of test results. It covers data-file export through
 * the embedded settingsUI, internal recording, Excel export or save, and image-file save. Every
 * change to a relevant checkbox, folder or settingsUI path goes through LockOkButton, which
 * enables OK only when each checked option has what it needs; setupLocked forces OK off. OK raises
 * Triggered with a cancellable argument and hides the form unless a subscriber cancels. The
 * settingsUI name-format events are re-raised with this form as sender.
 */
#undef _DEBUG

namespace Agilent.B1500.Test.Operation {
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Agilent.B1500.GuiModels;

public class TestResultAutoExportForm : AutoForm {
    public TestResultAutoExportForm() {
        // Required for Windows Form Designer support
        //
        InitializeComponent();
        // The handler fields start as the no-op Fallback delegates, so buttonOK_Click and the
        // forwarding handlers can invoke them before anyone subscribes.
        triggeredHandler = new System.ComponentModel.CancelEventHandler(Fallback);
        nameFormatSelectChangedHandler = new System.EventHandler(Fallback);
        nameFormatButtonClickedHandler = new System.EventHandler(Fallback);

        setupLocked = false;

        settingsUI.NameFormatSelectChanged += new EventHandler(settingsUI_NameFormatSelectChanged);
        settingsUI.NameFormatButtonClicked += new EventHandler(settingsUI_NameFormatButtonClicked);
        // Export path, XSLT path and XSLT format changes all share one handler, which only
        // recomputes whether OK is enabled.
        settingsUI.ExportPathNameChanged += new EventHandler(settingsUI_PathNameChanged);
        settingsUI.XsltPathNameChanged += new EventHandler(settingsUI_PathNameChanged);
        settingsUI.XsltFormatSelectedChanged += new EventHandler(settingsUI_PathNameChanged);
        
        // Lock OK Button
        this.LockOkButton(false);

        // The Excel Settings button is usable when either Excel option is checked; both Excel
        // checkbox handlers repeat this rule.
        excelSettingsButton.Enabled = autoExportToExcelCheckBox.Checked || autoSaveToExcelCheckBox.Checked;
    }

    // Public Properties
    public bool SetupLocked {
        get {
            return this.setupLocked;
        } set {
            // Setting true disables OK at once; setting false recomputes OK from the current
            // inputs.
            this.setupLocked = value;
            this.LockOkButton(this.setupLocked);
        }
    }

    public bool AutoExportToExcelChecked {
        get {
            return this.autoExportToExcelCheckBox.Checked;
        } set {
            this.autoExportToExcelCheckBox.Checked = value;
        }
    }
    
    public bool AutoSaveImageChecked {
        get {
            return this.autoSaveImageCheckBox.Checked;
        } set {
            this.autoSaveImageCheckBox.Checked = value;
        }
    }

    public string AutoSaveImagePath {
        get {
            return this.saveImageFolderTextBox.Text;
        } set {
            this.saveImageFolderTextBox.Text = value;
        }
    }
    public string AutoSaveImageExtension {
        get {
            return this.saveImageExtensionComboBox.Text;
        } set {
            this.saveImageExtensionComboBox.Text = value;
        }
    }

    public bool AutoExportChecked {
        get {
            return this.autoExportCheckBox.Checked;
        } set {
            this.autoExportCheckBox.Checked = value;
        }
    }

    public bool ResultSaveChecked {
        get {
            return this.resultStoreCheckBox.Checked;
        } set {
            this.resultStoreCheckBox.Checked = value;
        }
    }

    public bool AutoSaveExcelChecked {
        get {
            return this.autoSaveToExcelCheckBox.Checked;
        } set {
            this.autoSaveToExcelCheckBox.Checked = value;
        }
    }

    public string AutoSaveExcelPath {
        get {
            return this.saveExcelFolderTextBox.Text;
        } set {
            this.saveExcelFolderTextBox.Text = value;
        }
    }

    public string AutoSaveExcelFileFormat {
        get {
            return this.saveExcelFileFormatComboBox.Text;
        } set {
            this.saveExcelFileFormatComboBox.Text = value;
        }
    }


    public ITestResultExportSettingsUI SettingsUI {
        get {
            return settingsUI;
        }
    }

    public void SetItemizer(IItemizer itemizer) {
        settingsUI.SetItemizer(itemizer);
    }

    // Private methods
    void LockOkButton(bool locked) {
        // Starts enabled and lets each checked option veto it. Example: auto export on with
        // settingsUI complete, image save checked and an empty image folder gives false, so OK is
        // disabled.
        bool okEnabled = true;
        if (locked) {
            okEnabled = false;
        } else {
            // Only a checked auto export consults settingsUI.IsComplete; when it is unchecked, an
            // incomplete settingsUI does not block OK.
            if (this.autoExportCheckBox.Checked) {
                okEnabled = settingsUI.IsComplete();
            }
            if (okEnabled && this.autoSaveImageCheckBox.Checked) {
                okEnabled = (this.AutoSaveImagePath != String.Empty);
            }
            if (okEnabled && this.autoSaveToExcelCheckBox.Checked) {
                okEnabled = (this.AutoSaveExcelPath != String.Empty);
            }
        }

        buttonOK.Enabled = okEnabled;
    }

    // Event Hanlders
    private void autoExportCheckBox_CheckedChanged(object sender, System.EventArgs e) {
        // Enabling settingsUI and the storage group depends only on setupLocked, not on whether
        // the checkbox is checked.
        settingsUI.Enabled = dataStoreGroup.Enabled = !setupLocked;
        LockOkButton(setupLocked);
    }

    private void autoExportToExcelCheckBox_CheckedChanged(object sender, System.EventArgs e) {
        excelSettingsButton.Enabled = autoExportToExcelCheckBox.Checked || autoSaveToExcelCheckBox.Checked;
        // The two Excel options exclude each other: checking one unchecks and disables the other.
        this.autoSaveToExcelCheckBox.Enabled = !this.autoExportToExcelCheckBox.Checked;
        if (this.autoExportToExcelCheckBox.Checked) {
            // Unchecking the other box raises its own CheckedChanged, which re-enables this box
            // and recomputes OK.
            this.autoSaveToExcelCheckBox.Checked = false;
        }
    }


    private void buttonOK_Click(object sender, System.EventArgs e) {
        CancelEventArgs cnc = new CancelEventArgs();
        // Subscribers set Cancel to keep the dialog open, for example after rejecting the
        // settings.
        triggeredHandler(this, cnc);
        if (!cnc.Cancel) {
            this.Visible = false;
        }
    }

    /// <summary>
    /// Hides without raising Triggered; the control values are not reset here.
    /// </summary>
    private void buttonCancel_Click(object sender, System.EventArgs e) {
        Hide();
    }

    private void resultStoreLabel_Click(object sender, System.EventArgs e) {
        // Toggles the storage checkbox when its label is clicked.
        resultStoreCheckBox.Checked = !resultStoreCheckBox.Checked;
    }

    private void settingsUI_NameFormatSelectChanged(object sender, System.EventArgs e) {
        // Re-raises to this form's subscribers with the form as sender, passing the original
        // arguments on.
        this.nameFormatSelectChangedHandler(this, e);
    }

    private void settingsUI_NameFormatButtonClicked(object sender, System.EventArgs e) {
        this.nameFormatButtonClickedHandler(this, e);
    }

    private void settingsUI_PathNameChanged(object sender, System.EventArgs e) {
        this.LockOkButton(this.setupLocked);
    }

    private static void Fallback(object sender, System.EventArgs args) {
        // nothing to do
    }

    private static void Fallback(object sender, System.ComponentModel.CancelEventArgs args) {
        // nothing to do
    }

    private void saveImageFolderBrowseButton_Click(object sender, System.EventArgs e) {
        // The folder changes only when the dialog returns OK. The dialog object is shared with the
        // Excel browse button, so its SelectedPath carries over between them.
        if (saveFolderDialog.ShowDialog() == DialogResult.OK) {
            this.saveImageFolderTextBox.Text = saveFolderDialog.SelectedPath;
        }

        this.LockOkButton(this.setupLocked);
    }
    private void autoSaveImageCheckBox_CheckedChanged(object sender, System.EventArgs e) {
        // Passes locked as true when image save is checked with an empty folder, which forces OK
        // off even before LockOkButton runs its own checks.
        this.LockOkButton(this.setupLocked || (this.autoSaveImageCheckBox.Checked && String.IsNullOrEmpty(this.saveImageFolderTextBox.Text)));
    }

    public void OnUpdateFields() {
        // Property setters do not recompute OK, so callers run this after loading values to
        // refresh the OK state. The handler ignores its null sender and args.
        this.autoSaveImageCheckBox_CheckedChanged(null, null);
    }

    private void excelSettingsButton_Click(object sender, System.EventArgs e) {
        CSVSettingsCoordinator.ShowExcelSettingsDialog();
    }

    private void saveImageFolderClearButton_Click(object sender, System.EventArgs e) {
        this.saveImageFolderTextBox.Text = String.Empty;
        // The folder is now empty, so a checked image save always disables OK.
        LockOkButton(this.setupLocked || this.autoSaveImageCheckBox.Checked);
    }

    private void autoSaveToExcelCheckBox_CheckedChanged(object sender, System.EventArgs e) {
        excelSettingsButton.Enabled = autoExportToExcelCheckBox.Checked || autoSaveToExcelCheckBox.Checked;
        this.autoExportToExcelCheckBox.Enabled = !this.autoSaveToExcelCheckBox.Checked;
        if (this.autoSaveToExcelCheckBox.Checked) {
            this.autoExportToExcelCheckBox.Checked = false;
        }
        // Same as the image rule: a checked Excel save with no folder forces OK off.
        this.LockOkButton(this.setupLocked || (this.autoSaveToExcelCheckBox.Checked && String.IsNullOrEmpty(this.saveExcelFolderTextBox.Text)));
    }

    private void saveExcelFolderBrowseButton_Click(object sender, System.EventArgs e) {
        if (saveFolderDialog.ShowDialog() == DialogResult.OK) {
            this.saveExcelFolderTextBox.Text = saveFolderDialog.SelectedPath;
        }

        this.LockOkButton(this.setupLocked);
    }

    private void saveExcelFolderClearButton_Click(object sender, System.EventArgs e) {
        this.saveExcelFolderTextBox.Text = String.Empty;
        // The folder is now empty, so a checked Excel save disables OK.
        LockOkButton(this.setupLocked || this.autoSaveToExcelCheckBox.Checked);
    }

    // Public Methods
    public void MSExcelGroupDisabled()
    {
        // Disabling the group box also disables every Excel control inside it.
        this.MSExcelGroup.Enabled = false;
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing) {
        if (disposing) {
            if (components != null) {
                components.Dispose();
            }
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Lays out two tabs: Data File holds settingsUI, the storage group and the auto export
    /// checkbox, and Others holds the Excel and image groups. Both folder text boxes are read-only,
    /// so folders change only through Browse or Clear. The format combo boxes are drop-down lists,
    /// so their Text is one of the listed extensions or empty.
    /// </summary>
    private void InitializeComponent() {
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.autoExportCheckBox = new System.Windows.Forms.CheckBox();
            this.dataStoreGroup = new System.Windows.Forms.GroupBox();
            this.resultStoreCheckBox = new System.Windows.Forms.CheckBox();
            this.autoExportToExcelCheckBox = new System.Windows.Forms.CheckBox();
            this.MSExcelGroup = new System.Windows.Forms.GroupBox();
            this.excelSettingsButton = new System.Windows.Forms.Button();
            this.autoSaveToExcelCheckBox = new System.Windows.Forms.CheckBox();
            this.saveExcelFolderPathLabel = new System.Windows.Forms.Label();
            this.saveExcelFolderTextBox = new Agilent.B1500.GuiModels.TextBoxStringField();
            this.saveExcelFolderBrowseButton = new System.Windows.Forms.Button();
            this.saveExcelFolderClearButton = new System.Windows.Forms.Button();
            this.saveExcelFileFormatLabel = new System.Windows.Forms.Label();
            this.saveExcelFileFormatComboBox = new System.Windows.Forms.ComboBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.saveImageFolderClearButton = new System.Windows.Forms.Button();
            this.saveImageExtensionComboBox = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.folderPathLabel = new System.Windows.Forms.Label();
            this.saveImageFolderBrowseButton = new System.Windows.Forms.Button();
            this.saveImageFolderTextBox = new Agilent.B1500.GuiModels.TextBoxStringField();
            this.autoSaveImageCheckBox = new System.Windows.Forms.CheckBox();
            this.saveFolderDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.settingsUI = new Agilent.B1500.Test.Operation.TestResultExportSettingsUI();
            this.autoExportTabControl = new System.Windows.Forms.TabControl();
            this.autoExport1Tab = new System.Windows.Forms.TabPage();
            this.autoExport2Tab = new System.Windows.Forms.TabPage();
            this.dataStoreGroup.SuspendLayout();
            this.MSExcelGroup.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.autoExportTabControl.SuspendLayout();
            this.autoExport1Tab.SuspendLayout();
            this.autoExport2Tab.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonCancel.BackColor = System.Drawing.SystemColors.Control;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Font = new System.Drawing.Font("Tahoma", 9F);
            this.buttonCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonCancel.Location = new System.Drawing.Point(691, 506);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(86, 24);
            this.buttonCancel.TabIndex = 102;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = false;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonOK.BackColor = System.Drawing.SystemColors.Control;
            this.buttonOK.Font = new System.Drawing.Font("Tahoma", 9F);
            this.buttonOK.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonOK.Location = new System.Drawing.Point(599, 506);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(86, 24);
            this.buttonOK.TabIndex = 101;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = false;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // autoExportCheckBox
            // 
            this.autoExportCheckBox.Font = new System.Drawing.Font("Tahoma", 10F);
            this.autoExportCheckBox.Location = new System.Drawing.Point(10, 11);
            this.autoExportCheckBox.Name = "autoExportCheckBox";
            this.autoExportCheckBox.Size = new System.Drawing.Size(513, 24);
            this.autoExportCheckBox.TabIndex = 1;
            this.autoExportCheckBox.Text = "Enable automatic data export to the specified storage device (Auto Export ON)";
            this.autoExportCheckBox.CheckedChanged += new System.EventHandler(this.autoExportCheckBox_CheckedChanged);
            // 
            // dataStoreGroup
            // 
            this.dataStoreGroup.Controls.Add(this.resultStoreCheckBox);
            this.dataStoreGroup.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dataStoreGroup.Location = new System.Drawing.Point(8, 403);
            this.dataStoreGroup.Name = "dataStoreGroup";
            this.dataStoreGroup.Size = new System.Drawing.Size(766, 60);
            this.dataStoreGroup.TabIndex = 2;
            this.dataStoreGroup.TabStop = false;
            this.dataStoreGroup.Text = "Data Storage ";
            // 
            // resultStoreCheckBox
            // 
            this.resultStoreCheckBox.Font = new System.Drawing.Font("Tahoma", 10F);
            this.resultStoreCheckBox.Location = new System.Drawing.Point(24, 25);
            this.resultStoreCheckBox.Name = "resultStoreCheckBox";
            this.resultStoreCheckBox.Size = new System.Drawing.Size(736, 23);
            this.resultStoreCheckBox.TabIndex = 3;
            this.resultStoreCheckBox.Text = "Enable automatic data record to the internal storage device (Auto Record ON)";
            // 
            // autoExportToExcelCheckBox
            // 
            this.autoExportToExcelCheckBox.Font = new System.Drawing.Font("Tahoma", 10F);
            this.autoExportToExcelCheckBox.Location = new System.Drawing.Point(24, 25);
            this.autoExportToExcelCheckBox.Name = "autoExportToExcelCheckBox";
            this.autoExportToExcelCheckBox.Size = new System.Drawing.Size(551, 24);
            this.autoExportToExcelCheckBox.TabIndex = 4;
            this.autoExportToExcelCheckBox.Text = "Enable automatic data export to Microsoft Excel";
            this.autoExportToExcelCheckBox.CheckedChanged += new System.EventHandler(this.autoExportToExcelCheckBox_CheckedChanged);
            // 
            // MSExcelGroup
            // 
            this.MSExcelGroup.Controls.Add(this.excelSettingsButton);
            this.MSExcelGroup.Controls.Add(this.autoExportToExcelCheckBox);
            this.MSExcelGroup.Controls.Add(this.autoSaveToExcelCheckBox);
            this.MSExcelGroup.Controls.Add(this.saveExcelFolderPathLabel);
            this.MSExcelGroup.Controls.Add(this.saveExcelFolderTextBox);
            this.MSExcelGroup.Controls.Add(this.saveExcelFolderBrowseButton);
            this.MSExcelGroup.Controls.Add(this.saveExcelFolderClearButton);
            this.MSExcelGroup.Controls.Add(this.saveExcelFileFormatLabel);
            this.MSExcelGroup.Controls.Add(this.saveExcelFileFormatComboBox);
            this.MSExcelGroup.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MSExcelGroup.Location = new System.Drawing.Point(8, 15);
            this.MSExcelGroup.Name = "MSExcelGroup";
            this.MSExcelGroup.Size = new System.Drawing.Size(765, 114);
            this.MSExcelGroup.TabIndex = 3;
            this.MSExcelGroup.TabStop = false;
            this.MSExcelGroup.Text = "Microsoft Excel";
            // 
            // excelSettingsButton
            // 
            this.excelSettingsButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.excelSettingsButton.BackColor = System.Drawing.SystemColors.Control;
            this.excelSettingsButton.Font = new System.Drawing.Font("Tahoma", 9F);
            this.excelSettingsButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.excelSettingsButton.Location = new System.Drawing.Point(638, 24);
            this.excelSettingsButton.Name = "excelSettingsButton";
            this.excelSettingsButton.Size = new System.Drawing.Size(86, 24);
            this.excelSettingsButton.TabIndex = 5;
            this.excelSettingsButton.Text = "S&ettings...";
            this.excelSettingsButton.UseVisualStyleBackColor = false;
            this.excelSettingsButton.Click += new System.EventHandler(this.excelSettingsButton_Click);
            // 
            // autoSaveToExcelCheckBox
            // 
            this.autoSaveToExcelCheckBox.Font = new System.Drawing.Font("Tahoma", 10F);
            this.autoSaveToExcelCheckBox.Location = new System.Drawing.Point(24, 49);
            this.autoSaveToExcelCheckBox.Name = "autoSaveToExcelCheckBox";
            this.autoSaveToExcelCheckBox.Size = new System.Drawing.Size(551, 24);
            this.autoSaveToExcelCheckBox.TabIndex = 6;
            this.autoSaveToExcelCheckBox.Text = "Enable automatic file save in Microsoft Excel format";
            this.autoSaveToExcelCheckBox.CheckedChanged += new System.EventHandler(this.autoSaveToExcelCheckBox_CheckedChanged);
            // 
            // saveExcelFolderPathLabel
            // 
            this.saveExcelFolderPathLabel.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.saveExcelFolderPathLabel.Location = new System.Drawing.Point(33, 79);
            this.saveExcelFolderPathLabel.Name = "saveExcelFolderPathLabel";
            this.saveExcelFolderPathLabel.Size = new System.Drawing.Size(100, 22);
            this.saveExcelFolderPathLabel.TabIndex = 7;
            this.saveExcelFolderPathLabel.Text = "Folder Path :";
            // 
            // saveExcelFolderTextBox
            // 
            this.saveExcelFolderTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.saveExcelFolderTextBox.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.saveExcelFolderTextBox.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.saveExcelFolderTextBox.Location = new System.Drawing.Point(139, 79);
            this.saveExcelFolderTextBox.Name = "saveExcelFolderTextBox";
            this.saveExcelFolderTextBox.PasswordChar = '\0';
            this.saveExcelFolderTextBox.ReadOnly = true;
            this.saveExcelFolderTextBox.Size = new System.Drawing.Size(250, 24);
            this.saveExcelFolderTextBox.TabIndex = 8;
            // 
            // saveExcelFolderBrowseButton
            // 
            this.saveExcelFolderBrowseButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.saveExcelFolderBrowseButton.BackColor = System.Drawing.SystemColors.Control;
            this.saveExcelFolderBrowseButton.Font = new System.Drawing.Font("Tahoma", 9F);
            this.saveExcelFolderBrowseButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.saveExcelFolderBrowseButton.Location = new System.Drawing.Point(395, 76);
            this.saveExcelFolderBrowseButton.Name = "saveExcelFolderBrowseButton";
            this.saveExcelFolderBrowseButton.Size = new System.Drawing.Size(86, 24);
            this.saveExcelFolderBrowseButton.TabIndex = 9;
            this.saveExcelFolderBrowseButton.Text = "B&rowse...";
            this.saveExcelFolderBrowseButton.UseVisualStyleBackColor = false;
            this.saveExcelFolderBrowseButton.Click += new System.EventHandler(this.saveExcelFolderBrowseButton_Click);
            // 
            // saveExcelFolderClearButton
            // 
            this.saveExcelFolderClearButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.saveExcelFolderClearButton.BackColor = System.Drawing.SystemColors.Control;
            this.saveExcelFolderClearButton.Font = new System.Drawing.Font("Tahoma", 9F);
            this.saveExcelFolderClearButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.saveExcelFolderClearButton.Location = new System.Drawing.Point(487, 76);
            this.saveExcelFolderClearButton.Name = "saveExcelFolderClearButton";
            this.saveExcelFolderClearButton.Size = new System.Drawing.Size(86, 24);
            this.saveExcelFolderClearButton.TabIndex = 10;
            this.saveExcelFolderClearButton.Text = "C&lear";
            this.saveExcelFolderClearButton.UseVisualStyleBackColor = false;
            this.saveExcelFolderClearButton.Click += new System.EventHandler(this.saveExcelFolderClearButton_Click);
            // 
            // saveExcelFileFormatLabel
            // 
            this.saveExcelFileFormatLabel.Font = new System.Drawing.Font("Tahoma", 10F);
            this.saveExcelFileFormatLabel.Location = new System.Drawing.Point(607, 79);
            this.saveExcelFileFormatLabel.Name = "saveExcelFileFormatLabel";
            this.saveExcelFileFormatLabel.Size = new System.Drawing.Size(67, 22);
            this.saveExcelFileFormatLabel.TabIndex = 11;
            this.saveExcelFileFormatLabel.Text = "Format :";
            // 
            // saveExcelFileFormatComboBox
            // 
            this.saveExcelFileFormatComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.saveExcelFileFormatComboBox.FormattingEnabled = true;
            this.saveExcelFileFormatComboBox.Items.AddRange(new object[] {
            ".xls",
            ".xlsx"});
            this.saveExcelFileFormatComboBox.Location = new System.Drawing.Point(680, 76);
            this.saveExcelFileFormatComboBox.Name = "saveExcelFileFormatComboBox";
            this.saveExcelFileFormatComboBox.Size = new System.Drawing.Size(73, 24);
            this.saveExcelFileFormatComboBox.TabIndex = 12;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.saveImageFolderClearButton);
            this.groupBox1.Controls.Add(this.saveImageExtensionComboBox);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.folderPathLabel);
            this.groupBox1.Controls.Add(this.saveImageFolderBrowseButton);
            this.groupBox1.Controls.Add(this.saveImageFolderTextBox);
            this.groupBox1.Controls.Add(this.autoSaveImageCheckBox);
            this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.Location = new System.Drawing.Point(8, 135);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(765, 96);
            this.groupBox1.TabIndex = 4;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Image File Export";
            // 
            // saveImageFolderClearButton
            // 
            this.saveImageFolderClearButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.saveImageFolderClearButton.BackColor = System.Drawing.SystemColors.Control;
            this.saveImageFolderClearButton.Font = new System.Drawing.Font("Tahoma", 9F);
            this.saveImageFolderClearButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.saveImageFolderClearButton.Location = new System.Drawing.Point(487, 52);
            this.saveImageFolderClearButton.Name = "saveImageFolderClearButton";
            this.saveImageFolderClearButton.Size = new System.Drawing.Size(86, 24);
            this.saveImageFolderClearButton.TabIndex = 17;
            this.saveImageFolderClearButton.Text = "C&lear";
            this.saveImageFolderClearButton.UseVisualStyleBackColor = false;
            this.saveImageFolderClearButton.Click += new System.EventHandler(this.saveImageFolderClearButton_Click);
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
            this.saveImageExtensionComboBox.Location = new System.Drawing.Point(680, 52);
            this.saveImageExtensionComboBox.Name = "saveImageExtensionComboBox";
            this.saveImageExtensionComboBox.Size = new System.Drawing.Size(73, 24);
            this.saveImageExtensionComboBox.TabIndex = 19;
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Tahoma", 10F);
            this.label1.Location = new System.Drawing.Point(607, 55);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(67, 22);
            this.label1.TabIndex = 18;
            this.label1.Text = "Format :";
            // 
            // folderPathLabel
            // 
            this.folderPathLabel.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.folderPathLabel.Location = new System.Drawing.Point(33, 55);
            this.folderPathLabel.Name = "folderPathLabel";
            this.folderPathLabel.Size = new System.Drawing.Size(100, 22);
            this.folderPathLabel.TabIndex = 14;
            this.folderPathLabel.Text = "Folder Path :";
            // 
            // saveImageFolderBrowseButton
            // 
            this.saveImageFolderBrowseButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.saveImageFolderBrowseButton.BackColor = System.Drawing.SystemColors.Control;
            this.saveImageFolderBrowseButton.Font = new System.Drawing.Font("Tahoma", 9F);
            this.saveImageFolderBrowseButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.saveImageFolderBrowseButton.Location = new System.Drawing.Point(395, 52);
            this.saveImageFolderBrowseButton.Name = "saveImageFolderBrowseButton";
            this.saveImageFolderBrowseButton.Size = new System.Drawing.Size(86, 24);
            this.saveImageFolderBrowseButton.TabIndex = 16;
            this.saveImageFolderBrowseButton.Text = "B&rowse...";
            this.saveImageFolderBrowseButton.UseVisualStyleBackColor = false;
            this.saveImageFolderBrowseButton.Click += new System.EventHandler(this.saveImageFolderBrowseButton_Click);
            // 
            // saveImageFolderTextBox
            // 
            this.saveImageFolderTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.saveImageFolderTextBox.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.saveImageFolderTextBox.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.saveImageFolderTextBox.Location = new System.Drawing.Point(139, 55);
            this.saveImageFolderTextBox.Name = "saveImageFolderTextBox";
            this.saveImageFolderTextBox.PasswordChar = '\0';
            this.saveImageFolderTextBox.ReadOnly = true;
            this.saveImageFolderTextBox.Size = new System.Drawing.Size(250, 24);
            this.saveImageFolderTextBox.TabIndex = 15;
            // 
            // autoSaveImageCheckBox
            // 
            this.autoSaveImageCheckBox.Font = new System.Drawing.Font("Tahoma", 10F);
            this.autoSaveImageCheckBox.Location = new System.Drawing.Point(24, 25);
            this.autoSaveImageCheckBox.Name = "autoSaveImageCheckBox";
            this.autoSaveImageCheckBox.Size = new System.Drawing.Size(736, 24);
            this.autoSaveImageCheckBox.TabIndex = 13;
            this.autoSaveImageCheckBox.Text = "Enable automatic data export as image file";
            this.autoSaveImageCheckBox.CheckedChanged += new System.EventHandler(this.autoSaveImageCheckBox_CheckedChanged);
            // 
            // settingsUI
            // 
            this.settingsUI.CsvFormatSelected = false;
            this.settingsUI.CustomNameSelected = false;
            this.settingsUI.DefaultNameSelected = false;
            this.settingsUI.ExampleFileName = "";
            this.settingsUI.ExportPathName = "";
            this.settingsUI.ExtensionText = "";
            this.settingsUI.Location = new System.Drawing.Point(8, 40);
            this.settingsUI.Name = "settingsUI";
            this.settingsUI.RawFormatSelected = false;
            this.settingsUI.RawZipFormatSelected = false;
            this.settingsUI.Size = new System.Drawing.Size(765, 365);
            this.settingsUI.TabIndex = 2;
            this.settingsUI.TextFileFormatSelected = false;
            this.settingsUI.XmlFormatSelected = false;
            this.settingsUI.XsltFormatSelected = false;
            this.settingsUI.XsltPathName = "C:\\Program Files\\Agilent\\B1500\\EasyEXPERT\\Utilities\\XSLT\\meas_meta-csv.xsl";
            // 
            // autoExportTabControl
            // 
            this.autoExportTabControl.Controls.Add(this.autoExport1Tab);
            this.autoExportTabControl.Controls.Add(this.autoExport2Tab);
            this.autoExportTabControl.Location = new System.Drawing.Point(0, 0);
            this.autoExportTabControl.Name = "autoExportTabControl";
            this.autoExportTabControl.SelectedIndex = 0;
            this.autoExportTabControl.Size = new System.Drawing.Size(789, 496);
            this.autoExportTabControl.TabIndex = 103;
            // 
            // autoExport1Tab
            // 
            this.autoExport1Tab.Controls.Add(this.settingsUI);
            this.autoExport1Tab.Controls.Add(this.dataStoreGroup);
            this.autoExport1Tab.Controls.Add(this.autoExportCheckBox);
            this.autoExport1Tab.Location = new System.Drawing.Point(4, 22);
            this.autoExport1Tab.Name = "autoExport1Tab";
            this.autoExport1Tab.Padding = new System.Windows.Forms.Padding(3);
            this.autoExport1Tab.Size = new System.Drawing.Size(781, 470);
            this.autoExport1Tab.TabIndex = 0;
            this.autoExport1Tab.Text = "Data File";
            this.autoExport1Tab.UseVisualStyleBackColor = true;
            // 
            // autoExport2Tab
            // 
            this.autoExport2Tab.Controls.Add(this.MSExcelGroup);
            this.autoExport2Tab.Controls.Add(this.groupBox1);
            this.autoExport2Tab.Location = new System.Drawing.Point(4, 22);
            this.autoExport2Tab.Name = "autoExport2Tab";
            this.autoExport2Tab.Padding = new System.Windows.Forms.Padding(3);
            this.autoExport2Tab.Size = new System.Drawing.Size(781, 470);
            this.autoExport2Tab.TabIndex = 1;
            this.autoExport2Tab.Text = "Others";
            this.autoExport2Tab.UseVisualStyleBackColor = true;
            // 
            // TestResultAutoExportForm
            // 
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(789, 542);
            this.ControlBox = false;
            this.Controls.Add(this.autoExportTabControl);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TestResultAutoExportForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Test Results Data Auto Export";
            this.dataStoreGroup.ResumeLayout(false);
            this.MSExcelGroup.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.autoExportTabControl.ResumeLayout(false);
            this.autoExport1Tab.ResumeLayout(false);
            this.autoExport2Tab.ResumeLayout(false);
            this.ResumeLayout(false);

    }

    /// <summary>
    /// Holds the Triggered subscribers together with the initial Fallback; buttonOK_Click invokes
    /// it.
    /// </summary>
    private System.ComponentModel.CancelEventHandler triggeredHandler;
    private System.EventHandler nameFormatSelectChangedHandler, nameFormatButtonClickedHandler;

    public event System.ComponentModel.CancelEventHandler Triggered  {
        add    {
            // Explicit accessors store subscribers in the private fields, so the form can invoke
            // them directly.
            triggeredHandler = (System.ComponentModel.CancelEventHandler)Delegate.Combine(triggeredHandler, value);
        }
        remove {
            triggeredHandler = (System.ComponentModel.CancelEventHandler)Delegate.Remove(triggeredHandler, value);
        }
    }

    public event System.EventHandler NameFormatSelectChanged {
        add {
            nameFormatSelectChangedHandler = (System.EventHandler)System.Delegate.Combine(nameFormatSelectChangedHandler, value);
        } remove {
            nameFormatSelectChangedHandler = (System.EventHandler)System.Delegate.Remove(nameFormatSelectChangedHandler, value);
        }
    }

    public event System.EventHandler NameFormatButtonClicked {
        add {
            nameFormatButtonClickedHandler = (System.EventHandler)System.Delegate.Combine(nameFormatButtonClickedHandler, value);
        } remove {
            nameFormatButtonClickedHandler = (System.EventHandler)System.Delegate.Remove(nameFormatButtonClickedHandler, value);
        }
    }

    /// <summary>
    /// When true, OK stays disabled and the settingsUI and storage group are disabled on the next
    /// auto export toggle.
    /// </summary>
    private bool setupLocked;
    private System.ComponentModel.Container components = null;
    private System.Windows.Forms.Button buttonCancel;
    private System.Windows.Forms.Button buttonOK;
    private System.Windows.Forms.CheckBox autoExportCheckBox;
    private System.Windows.Forms.GroupBox dataStoreGroup;
    private System.Windows.Forms.CheckBox resultStoreCheckBox;
    private Agilent.B1500.Test.Operation.TestResultExportSettingsUI settingsUI;
    private System.Windows.Forms.CheckBox autoExportToExcelCheckBox;
    private System.Windows.Forms.GroupBox MSExcelGroup;
    private System.Windows.Forms.GroupBox groupBox1;
    private System.Windows.Forms.CheckBox autoSaveImageCheckBox;
    private System.Windows.Forms.Label folderPathLabel;
    private System.Windows.Forms.Button saveImageFolderBrowseButton;
    private Agilent.B1500.GuiModels.TextBoxStringField saveImageFolderTextBox;
    private System.Windows.Forms.FolderBrowserDialog saveFolderDialog;
    private System.Windows.Forms.ComboBox saveImageExtensionComboBox;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Button excelSettingsButton;
    private System.Windows.Forms.Button saveImageFolderClearButton;
    private System.Windows.Forms.CheckBox autoSaveToExcelCheckBox;
    private System.Windows.Forms.Label saveExcelFolderPathLabel;
    private Agilent.B1500.GuiModels.TextBoxStringField saveExcelFolderTextBox;
    private System.Windows.Forms.Button saveExcelFolderBrowseButton;
    private System.Windows.Forms.Button saveExcelFolderClearButton;
    private System.Windows.Forms.Label saveExcelFileFormatLabel;
    private System.Windows.Forms.ComboBox saveExcelFileFormatComboBox;
    private System.Windows.Forms.TabControl autoExportTabControl;
    private System.Windows.Forms.TabPage autoExport1Tab;
    private System.Windows.Forms.TabPage autoExport2Tab;
}
}
