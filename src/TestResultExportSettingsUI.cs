/*
 * Builds the export settings screen: where test results are exported, how the files are named, and
 * which file type is written. TestResultExportSettingsUI stacks three child panels (folder, file
 * name, file type) and passes its own properties through to them. It also re-raises their events
 * with itself as the sender, so listeners never deal with the child controls directly.
 * TestResultFileNameUI offers a choice between the default and a custom name format, and raises an
 * event when its Settings button is clicked. TestResultFileNameForm is the dialog where the custom
 * format is typed; it lets Triggered handlers decide whether the dialog stays open after OK.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Agilent.B1500.GuiModels;

namespace Agilent.B1500.Test.Operation
{
    /// <summary>
    /// Holds no settings of its own. Every value property reads and writes a child control, and
    /// each public event is re-raised from the matching child event.
    /// </summary>
    public class TestResultExportSettingsUI : UserControl, ITestResultExportSettingsUI, ITestResultFolderPathUI, ITestResultFileNameUI, ITestResultFileTypeUI, IItemizing
    {
        #region private members
        private System.ComponentModel.Container components = null;
                
        public TestResultFolderPathUI folderPathUI;
        public TestResultFileNameUI fileNameUI;
        public TestResultFileTypeUI fileTypeUI;
        private Panel panel;
        #endregion private members

        #region constructors
        public TestResultExportSettingsUI()
        {
         
            // Must run first: it creates the three child controls that the subscriptions below
            // attach to.
            InitializeComponent();

            //
            // event delegation
            //
            exportPathNameChanged = Fallback;
            // Each private delegate starts with the empty Fallback, so it is never null and the
            // event sinks can invoke it without a null check. Removing subscribers through the
            // event accessors leaves Fallback in place.
            nameFormatSelectChanged = Fallback;
            nameFormatButtonClicked = Fallback;
            xsltPathNameChanged = Fallback;
            xsltFormatSelectedChanged = Fallback;

            this.folderPathUI.ExportPathNameChanged += this.folderPathUI_ExportPathNameChanged;

            this.fileNameUI.NameFormatSelectChanged += this.fileNameUI_NameFormatSelectChanged;
            this.fileNameUI.NameFormatButtonClicked += this.fileNameUI_NameFormatButtonClicked;

            this.fileTypeUI.XsltPathNameChanged += this.fileTypeUI_XsltPathNameChanged;
            this.fileTypeUI.XsltFormatSelectedChanged += this.fileTypeUI_XsltFormatSelectedChanged;
        }
        #endregion constructors
        #region public members

        //!< event management
        private EventHandler exportPathNameChanged; public event EventHandler ExportPathNameChanged { add { exportPathNameChanged += value; } remove { exportPathNameChanged -= value; } }
        private EventHandler nameFormatSelectChanged; public event EventHandler NameFormatSelectChanged { add { nameFormatSelectChanged += value; } remove { nameFormatSelectChanged -= value; } }
        private EventHandler nameFormatButtonClicked; public event EventHandler NameFormatButtonClicked { add { nameFormatButtonClicked += value; } remove { nameFormatButtonClicked -= value; } }
        private EventHandler xsltPathNameChanged; public event EventHandler XsltPathNameChanged { add { xsltPathNameChanged += value; } remove { xsltPathNameChanged -= value; } }
        private EventHandler xsltFormatSelectedChanged; public event EventHandler XsltFormatSelectedChanged { add { xsltFormatSelectedChanged += value; } remove { xsltFormatSelectedChanged -= value; } }

        public string ExportPathName { get { return this.folderPathUI.ExportPathName; } set { this.folderPathUI.ExportPathName = value; } }

        public bool DefaultNameSelected { get { return this.fileNameUI.DefaultNameSelected; } set { this.fileNameUI.DefaultNameSelected = value; } }
        public bool CustomNameSelected { get { return this.fileNameUI.CustomNameSelected; } set { this.fileNameUI.CustomNameSelected = value; } }
        public string ExampleFileName { get { return this.fileNameUI.ExampleFileName; } set { this.fileNameUI.ExampleFileName = value; } }

        public bool RawFormatSelected { get { return this.fileTypeUI.RawFormatSelected; } set { this.fileTypeUI.RawFormatSelected = value; } }
        public bool RawZipFormatSelected { get { return this.fileTypeUI.RawZipFormatSelected; } set { this.fileTypeUI.RawZipFormatSelected = value; } }
        public bool CsvFormatSelected { get { return this.fileTypeUI.CsvFormatSelected; } set { this.fileTypeUI.CsvFormatSelected = value; } }
        public bool TextFileFormatSelected { get { return this.fileTypeUI.TextFileFormatSelected; } set { this.fileTypeUI.TextFileFormatSelected = value; } }
        public bool XmlFormatSelected { get { return this.fileTypeUI.XmlFormatSelected; } set { this.fileTypeUI.XmlFormatSelected = value; } }
        public bool XsltFormatSelected { get { return this.fileTypeUI.XsltFormatSelected; } set { this.fileTypeUI.XsltFormatSelected = value; } }
        public string XsltPathName { get { return this.fileTypeUI.XsltPathName; } set { this.fileTypeUI.XsltPathName = value; } }
        public string ExtensionText { get { return this.fileTypeUI.ExtensionText; } set { this.fileTypeUI.ExtensionText = value; } }

        /// <summary>
        /// Only the file type panel receives the itemizer; the folder and file name panels are not
        /// given one.
        /// </summary>
        public void SetItemizer(IItemizer itemizer)
        {
            this.fileTypeUI.SetItemizer(itemizer);
        }

        /// <summary>
        /// The settings count as complete when an export folder is given and, if XSLT output is
        /// chosen, an XSLT path is also given. For example, folder "D:\out" with XSLT selected and
        /// an empty XSLT path gives false; the same folder with CSV selected gives true.
        /// </summary>
        public bool IsComplete() 
        {
            return ExportPathName != string.Empty && !(XsltFormatSelected == true && XsltPathName == string.Empty);
        }
        #endregion public members

        #region event sink
        /// <summary>
        /// Each sink replaces the child sender with this control and passes the original EventArgs
        /// on unchanged.
        /// </summary>
        private void folderPathUI_ExportPathNameChanged(object sender, EventArgs e) { exportPathNameChanged(this, e); }
        private void fileNameUI_NameFormatSelectChanged(object sender, EventArgs e) { nameFormatSelectChanged(this, e); }
        private void fileNameUI_NameFormatButtonClicked(object sender, EventArgs e) { nameFormatButtonClicked(this, e); }
        private void fileTypeUI_XsltPathNameChanged(object sender, EventArgs e) { xsltPathNameChanged(this, e); }
        private void fileTypeUI_XsltFormatSelectedChanged(object sender, EventArgs e) { xsltFormatSelectedChanged(this, e); }
        #endregion event sink

        #region private methods
        /// <summary>
        /// No-op handler kept at the head of each delegate chain so that invoking a chain with no
        /// real subscribers does nothing.
        /// </summary>
        private static void Fallback(object sender, EventArgs args) { }
        #endregion private methods

        #region Dispose
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Component Initialize
        /// <summary>
        /// Stacks the children vertically at y = 0, 85 and 168 in a 761-wide panel. The top panel
        /// is anchored to the top and the bottom panel to the bottom, so on resize the middle panel
        /// keeps its place between them. A default XSLT path is preset here.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel = new System.Windows.Forms.Panel();
            this.folderPathUI = new Agilent.B1500.Test.Operation.TestResultFolderPathUI();
            this.fileNameUI = new Agilent.B1500.Test.Operation.TestResultFileNameUI();
            this.fileTypeUI = new Agilent.B1500.Test.Operation.TestResultFileTypeUI();
            this.panel.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel
            // 
            this.panel.Controls.Add(this.folderPathUI);
            this.panel.Controls.Add(this.fileNameUI);
            this.panel.Controls.Add(this.fileTypeUI);
            this.panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel.Location = new System.Drawing.Point(0, 0);
            this.panel.Name = "panel";
            this.panel.Size = new System.Drawing.Size(761, 365);
            this.panel.TabIndex = 3;
            // 
            // folderPathUI
            // 
            this.folderPathUI.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.folderPathUI.ExportPathName = "";
            this.folderPathUI.Location = new System.Drawing.Point(0, 0);
            this.folderPathUI.Name = "folderPathUI";
            this.folderPathUI.Size = new System.Drawing.Size(761, 84);
            this.folderPathUI.TabIndex = 0;
            // 
            // fileNameUI
            // 
            this.fileNameUI.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.fileNameUI.CustomNameSelected = false;
            this.fileNameUI.DefaultNameSelected = false;
            this.fileNameUI.ExampleFileName = "";
            this.fileNameUI.Location = new System.Drawing.Point(0, 85);
            this.fileNameUI.Name = "fileNameUI";
            this.fileNameUI.Size = new System.Drawing.Size(761, 82);
            this.fileNameUI.TabIndex = 1;
            // 
            // fileTypeUI
            // 
            this.fileTypeUI.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.fileTypeUI.CsvFormatSelected = false;
            this.fileTypeUI.ExtensionText = "";
            this.fileTypeUI.Location = new System.Drawing.Point(0, 168);
            this.fileTypeUI.Name = "fileTypeUI";
            this.fileTypeUI.RawFormatSelected = false;
            this.fileTypeUI.RawZipFormatSelected = false;
            this.fileTypeUI.Size = new System.Drawing.Size(761, 192);
            this.fileTypeUI.TabIndex = 2;
            this.fileTypeUI.TextFileFormatSelected = false;
            this.fileTypeUI.XmlFormatSelected = false;
            this.fileTypeUI.XsltFormatSelected = false;
            this.fileTypeUI.XsltPathName = "C:\\Program Files\\Agilent\\B1500\\EasyEXPERT\\Utilities\\XSLT\\meas_meta-csv.xsl";
            // 
            // TestResultExportSettingsUI
            // 
            this.Controls.Add(this.panel);
            this.Name = "TestResultExportSettingsUI";
            this.Size = new System.Drawing.Size(761, 365);
            this.panel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
    public class TestResultFileNameUI : UserControl, ITestResultFileNameUI
    {
        #region designer member
        private System.ComponentModel.Container components = null;
        private System.Windows.Forms.Panel panel;
        private System.Windows.Forms.GroupBox exportNameFormatGroup;
        private System.Windows.Forms.TextBox exportNameTextBox;
        private System.Windows.Forms.Button nameFormatButton;
        private System.Windows.Forms.Label exmpleNameLabel;
        private System.Windows.Forms.RadioButton customNameRadioButton;
        private System.Windows.Forms.RadioButton defaultNameRadioButton;
        #endregion designer member

        #region constructors
        /// <summary>
        /// InitializeComponent must run before the handlers are set, because the CheckedChanged and
        /// Click wiring it performs refers to the controls it creates.
        /// </summary>
        public TestResultFileNameUI()
        {

            InitializeComponent();

            nameFormatSelectChanged = Fallback;
            // This is a field-like event, so inside the class it can be assigned directly. Seeding
            // it with Fallback keeps the Invoke call in nameFormatButton_Click from hitting a null
            // delegate.
            NameFormatButtonClicked = Fallback;
        }
        #endregion constructors
        #region public members
        private EventHandler nameFormatSelectChanged;
        public event EventHandler NameFormatSelectChanged { add { nameFormatSelectChanged += value; } remove { nameFormatSelectChanged -= value; } }
        public event EventHandler NameFormatButtonClicked;

        public bool DefaultNameSelected { get { return this.defaultNameRadioButton.Checked; } set { this.defaultNameRadioButton.Checked = value; } }
        public bool CustomNameSelected { get { return this.customNameRadioButton.Checked; } set { this.customNameRadioButton.Checked = value; } }
        /// <summary>
        /// Trims in both directions, and a null value is stored as an empty string. For example,
        /// setting "  run_01.csv " shows and returns "run_01.csv".
        /// </summary>
        public string ExampleFileName { get { return this.exportNameTextBox.Text.Trim(); } set { this.exportNameTextBox.Text = (value == null) ? string.Empty : value.Trim(); } }
        #endregion public members
        
        #region event sink
        private void nameFormatButton_Click(object sender, EventArgs e) { this.NameFormatButtonClicked.Invoke(this, EventArgs.Empty); }
        /// <summary>
        /// Both radio buttons raise the same event. Switching from one to the other fires it twice,
        /// once for the button that clears and once for the one that becomes checked.
        /// </summary>
        private void defaultNameRadioButton_CheckedChanged(object sender, EventArgs e) { this.nameFormatSelectChanged.Invoke(this, EventArgs.Empty); }
        private void customNameRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            // The Settings button starts disabled in InitializeComponent and is enabled only while
            // Custom Format is checked. Setting CustomNameSelected from outside also passes
            // through here.
            this.nameFormatButton.Enabled = this.customNameRadioButton.Checked;
            this.nameFormatSelectChanged.Invoke(this, EventArgs.Empty);
        }
        #endregion event sink

        #region private methods
        private static void Fallback(object sender, EventArgs args) { }
        #endregion private methods

        #region Dispose
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Component Initialize
        private void InitializeComponent()
        {
            this.panel = new System.Windows.Forms.Panel();
            this.exportNameFormatGroup = new System.Windows.Forms.GroupBox();
            this.exportNameTextBox = new System.Windows.Forms.TextBox();
            this.nameFormatButton = new System.Windows.Forms.Button();
            this.exmpleNameLabel = new System.Windows.Forms.Label();
            this.customNameRadioButton = new System.Windows.Forms.RadioButton();
            this.defaultNameRadioButton = new System.Windows.Forms.RadioButton();
            this.panel.SuspendLayout();
            this.exportNameFormatGroup.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel
            // 
            this.panel.Controls.Add(this.exportNameFormatGroup);
            this.panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel.Location = new System.Drawing.Point(0, 0);
            this.panel.Name = "panel";
            this.panel.Size = new System.Drawing.Size(392, 94);
            this.panel.TabIndex = 0;
            // 
            // exportNameFormatGroup
            // 
            this.exportNameFormatGroup.Controls.Add(this.exportNameTextBox);
            this.exportNameFormatGroup.Controls.Add(this.nameFormatButton);
            this.exportNameFormatGroup.Controls.Add(this.exmpleNameLabel);
            this.exportNameFormatGroup.Controls.Add(this.customNameRadioButton);
            this.exportNameFormatGroup.Controls.Add(this.defaultNameRadioButton);
            this.exportNameFormatGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.exportNameFormatGroup.Font = new System.Drawing.Font("Tahoma", 10F);
            this.exportNameFormatGroup.Location = new System.Drawing.Point(0, 0);
            this.exportNameFormatGroup.Name = "exportNameFormatGroup";
            this.exportNameFormatGroup.Size = new System.Drawing.Size(392, 94);
            this.exportNameFormatGroup.TabIndex = 3;
            this.exportNameFormatGroup.TabStop = false;
            this.exportNameFormatGroup.Text = "File Name";
            // 
            // exportNameTextBox
            // 
            this.exportNameTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.exportNameTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.exportNameTextBox.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.exportNameTextBox.Location = new System.Drawing.Point(53, 63);
            this.exportNameTextBox.Name = "exportNameTextBox";
            this.exportNameTextBox.ReadOnly = true;
            this.exportNameTextBox.Size = new System.Drawing.Size(333, 15);
            this.exportNameTextBox.TabIndex = 4;
            this.exportNameTextBox.TabStop = false;
            // 
            // nameFormatButton
            // 
            this.nameFormatButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.nameFormatButton.BackColor = System.Drawing.SystemColors.Control;
            this.nameFormatButton.Enabled = false;
            this.nameFormatButton.Font = new System.Drawing.Font("Tahoma", 9F);
            this.nameFormatButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.nameFormatButton.Location = new System.Drawing.Point(300, 25);
            this.nameFormatButton.Name = "nameFormatButton";
            this.nameFormatButton.Size = new System.Drawing.Size(86, 24);
            this.nameFormatButton.TabIndex = 3;
            this.nameFormatButton.Text = "Settings ...";
            this.nameFormatButton.UseVisualStyleBackColor = false;
            this.nameFormatButton.Click += new System.EventHandler(this.nameFormatButton_Click);
            // 
            // exmpleNameLabel
            // 
            this.exmpleNameLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.exmpleNameLabel.Location = new System.Drawing.Point(11, 60);
            this.exmpleNameLabel.Name = "exmpleNameLabel";
            this.exmpleNameLabel.Size = new System.Drawing.Size(36, 20);
            this.exmpleNameLabel.TabIndex = 3;
            this.exmpleNameLabel.Text = "e.g.,";
            this.exmpleNameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // customNameRadioButton
            // 
            this.customNameRadioButton.Location = new System.Drawing.Point(156, 25);
            this.customNameRadioButton.Name = "customNameRadioButton";
            this.customNameRadioButton.Size = new System.Drawing.Size(130, 24);
            this.customNameRadioButton.TabIndex = 2;
            this.customNameRadioButton.TabStop = true;
            this.customNameRadioButton.Text = "Custom Format";
            this.customNameRadioButton.CheckedChanged += new System.EventHandler(this.customNameRadioButton_CheckedChanged);
            // 
            // defaultNameRadioButton
            // 
            this.defaultNameRadioButton.Location = new System.Drawing.Point(30, 25);
            this.defaultNameRadioButton.Name = "defaultNameRadioButton";
            this.defaultNameRadioButton.Size = new System.Drawing.Size(120, 24);
            this.defaultNameRadioButton.TabIndex = 1;
            this.defaultNameRadioButton.TabStop = true;
            this.defaultNameRadioButton.Text = "Default Format";
            this.defaultNameRadioButton.CheckedChanged += new System.EventHandler(this.defaultNameRadioButton_CheckedChanged);
            // 
            // TestResultFileNameUI
            // 
            this.Controls.Add(this.panel);
            this.Name = "TestResultFileNameUI";
            this.Size = new System.Drawing.Size(392, 94);
            this.panel.ResumeLayout(false);
            this.exportNameFormatGroup.ResumeLayout(false);
            this.exportNameFormatGroup.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
    public class TestResultFileNameForm : AutoForm
    {
        #region designer members
        private System.ComponentModel.Container components = null;
        private System.Windows.Forms.Label exmpleNameLabel;
        private TextBoxStringField nameFormatTextBox;
        private System.Windows.Forms.Label instructionLabel;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonOK;
        #endregion designer members

        #region constructors
        public TestResultFileNameForm()
        {
            InitializeComponent();

            Triggered = Fallback;

            // Gives the text field's coordinator GetFileNameFormat through a StringProxy. The
            // other proxy arguments are left null.
            this.nameFormatTextBox.Coordinator.Proxy = new StringProxy(null, this.GetFileNameFormat, null, null, null);
            this.nameFormatTextBox.TextChanged += this.nameFormatTextBox_TextChanged;
        }
        #endregion constructors

        #region public members
        public event CancelEventHandler Triggered;

        /// <summary>
        /// Reads and writes the trimmed text; a null value is stored as an empty string.
        /// </summary>
        public string FileNameFormat { get { return this.GetFileNameFormat(); } set { this.nameFormatTextBox.Text = (value == null) ? string.Empty : value.Trim(); } }

        public void SetItemizer(IItemizer itemizer) { this.nameFormatTextBox.Coordinator.Itemizer = itemizer; }

        /// <summary>
        /// Disables the text field and the OK button whatever the value of running.
        /// UnlockCurrentSetup enables both again even when the text is empty.
        /// </summary>
        public void LockCurrentSetup(bool running) { this.nameFormatTextBox.Enabled = this.buttonOK.Enabled = false; }
        public void UnlockCurrentSetup() { this.nameFormatTextBox.Enabled = this.buttonOK.Enabled = true; }
        #endregion public members

        #region private methods
        private string GetFileNameFormat() { return this.nameFormatTextBox.Text.Trim(); }
        /// <summary>
        /// Tests the raw text, not the trimmed text. A text made only of spaces therefore enables
        /// OK, even though FileNameFormat would then return an empty string.
        /// </summary>
        private void nameFormatTextBox_TextChanged(object sender, EventArgs e) { this.buttonOK.Enabled = (this.nameFormatTextBox.Text != string.Empty); }

        private void buttonOK_Click(object sender, System.EventArgs e)
        {
            // Triggered handlers receive a fresh CancelEventArgs and can set Cancel to keep the
            // dialog open, for example when the format they read is rejected.
            CancelEventArgs args = new CancelEventArgs();
            this.Triggered.Invoke(this, args);
            // Visibility follows Cancel: true keeps the form shown, false hides it. With only
            // Fallback subscribed, Cancel stays false and OK always hides the form.
            this.Visible = args.Cancel;
        }
        /// <summary>
        /// Hides the form rather than disposing it, so the same instance and its text can be shown
        /// again.
        /// </summary>
        private void buttonCancel_Click(object sender, System.EventArgs e) { this.Hide(); }

        /// <summary>
        /// Empty default for Triggered, so buttonOK_Click can invoke it even when nothing has
        /// subscribed.
        /// </summary>
        private static void Fallback(object sender, CancelEventArgs args) { }
        #endregion private methods

        #region Dispose
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Component Initialize
        /// <summary>
        /// Text, positions and sizes come from the form's resources. Enter maps to OK through
        /// AcceptButton and Esc maps to Cancel through CancelButton. With ControlBox off, the
        /// window has no title-bar close box, so the dialog can only be left through its buttons.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Agilent.B1500.Test.Operation.TestResultFileNameForm));
            this.exmpleNameLabel = new System.Windows.Forms.Label();
            this.nameFormatTextBox = new Agilent.B1500.GuiModels.TextBoxStringField();
            this.instructionLabel = new System.Windows.Forms.Label();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // exmpleNameLabel
            // 
            resources.ApplyResources(this.exmpleNameLabel, "exmpleNameLabel");
            this.exmpleNameLabel.Name = "exmpleNameLabel";
            // 
            // nameFormatTextBox
            // 
            this.nameFormatTextBox.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.nameFormatTextBox, "nameFormatTextBox");
            this.nameFormatTextBox.Name = "nameFormatTextBox";
            this.nameFormatTextBox.ReadOnly = false;
            // 
            // instructionLabel
            // 
            resources.ApplyResources(this.instructionLabel, "instructionLabel");
            this.instructionLabel.Name = "instructionLabel";
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.BackColor = System.Drawing.SystemColors.Control;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = false;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonOK
            // 
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.BackColor = System.Drawing.SystemColors.Control;
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.UseVisualStyleBackColor = false;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // TestResultFileNameForm
            // 
            this.AcceptButton = this.buttonOK;
            resources.ApplyResources(this, "$this");
            this.CancelButton = this.buttonCancel;
            this.ControlBox = false;
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.instructionLabel);
            this.Controls.Add(this.nameFormatTextBox);
            this.Controls.Add(this.exmpleNameLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TestResultFileNameForm";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
