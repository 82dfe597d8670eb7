namespace Agilent.B1500.Test.Operation
{
    partial class TestExecutionToolbarUI
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TestExecutionToolbarUI));
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.toolStripPanel = new System.Windows.Forms.ToolStripPanel();
            this.workspaceNameToolStrip = new Agilent.B1500.GuiModels.ExtToolStrip();
            this.workspaceNameLabel = new System.Windows.Forms.ToolStripLabel();
            this.workspaceNameLabel2 = new System.Windows.Forms.ToolStripLabel();
            this.runControlToolStrip = new Agilent.B1500.GuiModels.ExtToolStrip();
            this.singleButton = new Agilent.B1500.GuiModels.StripMenuDrawButton();
            this.appendButton = new Agilent.B1500.GuiModels.StripMenuDrawButton();
            this.repeatButton = new Agilent.B1500.GuiModels.StripMenuDrawButton();
            this.abortButton = new Agilent.B1500.GuiModels.StripMenuDrawButton();
            this.saveLastDataButton = new Agilent.B1500.GuiModels.StripMenuDrawButton();
            this.deviceIDToolStrip = new Agilent.B1500.GuiModels.ExtToolStrip();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.targetIdTextBox = new Agilent.B1500.GuiModels.StripMenuTextBoxStringField();
            this.counterToolStrip = new Agilent.B1500.GuiModels.ExtToolStrip();
            this.counterLabel = new System.Windows.Forms.ToolStripLabel();
            this.counterTextBox = new Agilent.B1500.GuiModels.StripMenuTextBoxNumericField();
            this.counterResetButton = new Agilent.B1500.GuiModels.StripMenuDrawButton();
            this.adminIconToolStrip = new Agilent.B1500.GuiModels.ExtToolStrip();
            this.graphButton = new Agilent.B1500.GuiModels.StripMenuDrawButton();
            this.correctionButton = new Agilent.B1500.GuiModels.StripMenuDrawButton();
            this.configButton = new Agilent.B1500.GuiModels.StripMenuDrawButton();
            this.matrixButton = new Agilent.B1500.GuiModels.StripMenuDrawButton();
            this.standbyButton = new Agilent.B1500.GuiModels.StripMenuDrawButton();
            this.inputAssistanceToolStrip = new Agilent.B1500.GuiModels.ExtToolStrip();
            this.oskButton = new Agilent.B1500.GuiModels.StripMenuDrawButton();
            this.swapButton = new System.Windows.Forms.ToolStripButton();
            this.runAnimationToolStrip = new Agilent.B1500.GuiModels.ExtToolStrip();
            this.runAnimationLabel = new System.Windows.Forms.ToolStripLabel();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.toolStripPanel.SuspendLayout();
            this.workspaceNameToolStrip.SuspendLayout();
            this.runControlToolStrip.SuspendLayout();
            this.deviceIDToolStrip.SuspendLayout();
            this.counterToolStrip.SuspendLayout();
            this.adminIconToolStrip.SuspendLayout();
            this.inputAssistanceToolStrip.SuspendLayout();
            this.runAnimationToolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton1.Image")));
            this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new System.Drawing.Size(23, 23);
            this.toolStripButton1.Text = "toolStripButton1";
            // 
            // toolStripPanel
            // 
            this.toolStripPanel.Controls.Add(this.workspaceNameToolStrip);
            this.toolStripPanel.Controls.Add(this.runControlToolStrip);
            this.toolStripPanel.Controls.Add(this.deviceIDToolStrip);
            this.toolStripPanel.Controls.Add(this.counterToolStrip);
            this.toolStripPanel.Controls.Add(this.adminIconToolStrip);
            this.toolStripPanel.Controls.Add(this.inputAssistanceToolStrip);
            this.toolStripPanel.Controls.Add(this.runAnimationToolStrip);
            this.toolStripPanel.Location = new System.Drawing.Point(0, 0);
            this.toolStripPanel.Name = "toolStripPanel";
            this.toolStripPanel.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.toolStripPanel.RowMargin = new System.Windows.Forms.Padding(0);
            this.toolStripPanel.Size = new System.Drawing.Size(1470, 31);
            this.toolStripPanel.SizeChanged += new System.EventHandler(this.toolStripPanel1_SizeChanged);
            // 
            // workspaceNameToolStrip
            // 
            this.workspaceNameToolStrip.Dock = System.Windows.Forms.DockStyle.None;
            this.workspaceNameToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.workspaceNameLabel,
            this.workspaceNameLabel2});
            this.workspaceNameToolStrip.Location = new System.Drawing.Point(0, 0);
            this.workspaceNameToolStrip.Name = "workspaceNameToolStrip";
            this.workspaceNameToolStrip.Size = new System.Drawing.Size(42, 31);
            this.workspaceNameToolStrip.TabIndex = 0;
            this.workspaceNameToolStrip.BeginDrag += new System.EventHandler(this.toolStrip_BeginDrag);
            this.workspaceNameToolStrip.EndDrag += new System.EventHandler(this.toolStrip_EndDrag);
            this.workspaceNameToolStrip.LocationChanged += new System.EventHandler(this.toolStrip_LocationChanged);
            // 
            // workspaceNameLabel
            // 
            this.workspaceNameLabel.AutoSize = false;
            this.workspaceNameLabel.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.workspaceNameLabel.Name = "workspaceNameLabel";
            this.workspaceNameLabel.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            this.workspaceNameLabel.Size = new System.Drawing.Size(30, 28);
            this.workspaceNameLabel.Text = "workspaceName";
            this.workspaceNameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.workspaceNameLabel.ToolTipText = "Workspace Name";
            // 
            // workspaceNameLabel2
            // 
            this.workspaceNameLabel2.AutoSize = false;
            this.workspaceNameLabel2.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
            this.workspaceNameLabel2.Name = "workspaceNameLabel2";
            this.workspaceNameLabel2.Overflow = System.Windows.Forms.ToolStripItemOverflow.Always;
            this.workspaceNameLabel2.Size = new System.Drawing.Size(106, 28);
            this.workspaceNameLabel2.Text = "toolStripLabel2";
            this.workspaceNameLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.workspaceNameLabel2.Visible = false;
            // 
            // runControlToolStrip
            // 
            this.runControlToolStrip.Dock = System.Windows.Forms.DockStyle.None;
            this.runControlToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.singleButton,
            this.appendButton,
            this.repeatButton,
            this.abortButton,
            this.saveLastDataButton});
            this.runControlToolStrip.Location = new System.Drawing.Point(134, 0);
            this.runControlToolStrip.Name = "runControlToolStrip";
            this.runControlToolStrip.Size = new System.Drawing.Size(423, 31);
            this.runControlToolStrip.TabIndex = 1;
            this.runControlToolStrip.BeginDrag += new System.EventHandler(this.toolStrip_BeginDrag);
            this.runControlToolStrip.EndDrag += new System.EventHandler(this.toolStrip_EndDrag);
            this.runControlToolStrip.LocationChanged += new System.EventHandler(this.toolStrip_LocationChanged);
            // 
            // singleButton
            // 
            this.singleButton.AutoSize = false;
            this.singleButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.singleButton.Image = ((System.Drawing.Image)(resources.GetObject("singleButton.Image")));
            this.singleButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.singleButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.singleButton.Name = "singleButton";
            this.singleButton.NormalBackground = ((System.Drawing.Image)(resources.GetObject("singleButton.NormalBackground")));
            this.singleButton.PressedBackground = ((System.Drawing.Image)(resources.GetObject("singleButton.PressedBackground")));
            this.singleButton.Size = new System.Drawing.Size(97, 28);
            this.singleButton.Text = "Single";
            this.singleButton.Click += new System.EventHandler(this.singleButton_Click);
            // 
            // appendButton
            // 
            this.appendButton.AutoSize = false;
            this.appendButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.appendButton.Image = ((System.Drawing.Image)(resources.GetObject("appendButton.Image")));
            this.appendButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.appendButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.appendButton.Name = "appendButton";
            this.appendButton.NormalBackground = ((System.Drawing.Image)(resources.GetObject("appendButton.NormalBackground")));
            this.appendButton.PressedBackground = ((System.Drawing.Image)(resources.GetObject("appendButton.PressedBackground")));
            this.appendButton.Size = new System.Drawing.Size(97, 28);
            this.appendButton.Text = "Append";
            this.appendButton.Click += new System.EventHandler(this.appendButton_Click);
            // 
            // repeatButton
            // 
            this.repeatButton.AutoSize = false;
            this.repeatButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.repeatButton.Image = ((System.Drawing.Image)(resources.GetObject("repeatButton.Image")));
            this.repeatButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.repeatButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.repeatButton.Name = "repeatButton";
            this.repeatButton.NormalBackground = ((System.Drawing.Image)(resources.GetObject("repeatButton.NormalBackground")));
            this.repeatButton.PressedBackground = ((System.Drawing.Image)(resources.GetObject("repeatButton.PressedBackground")));
            this.repeatButton.Size = new System.Drawing.Size(97, 28);
            this.repeatButton.Text = "Repeat";
            this.repeatButton.Click += new System.EventHandler(this.repeatButton_Click);
            // 
            // abortButton
            // 
            this.abortButton.AutoSize = false;
            this.abortButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.abortButton.Image = ((System.Drawing.Image)(resources.GetObject("abortButton.Image")));
            this.abortButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.abortButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.abortButton.Name = "abortButton";
            this.abortButton.NormalBackground = ((System.Drawing.Image)(resources.GetObject("abortButton.NormalBackground")));
            this.abortButton.PressedBackground = ((System.Drawing.Image)(resources.GetObject("abortButton.PressedBackground")));
            this.abortButton.Size = new System.Drawing.Size(97, 28);
            this.abortButton.Text = "Abort";
            this.abortButton.Click += new System.EventHandler(this.abortButton_Click);
            // 
            // saveLastDataButton
            // 
            this.saveLastDataButton.AutoSize = false;
            this.saveLastDataButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.saveLastDataButton.Enabled = false;
            this.saveLastDataButton.Image = ((System.Drawing.Image)(resources.GetObject("saveLastDataButton.Image")));
            this.saveLastDataButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.saveLastDataButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.saveLastDataButton.Name = "saveLastDataButton";
            this.saveLastDataButton.NormalBackground = ((System.Drawing.Image)(resources.GetObject("saveLastDataButton.NormalBackground")));
            this.saveLastDataButton.PressedBackground = ((System.Drawing.Image)(resources.GetObject("saveLastDataButton.PressedBackground")));
            this.saveLastDataButton.Size = new System.Drawing.Size(23, 28);
            this.saveLastDataButton.Text = "Save Last Data";
            this.saveLastDataButton.Click += new System.EventHandler(this.saveLastDataButton_Click);
            // 
            // deviceIDToolStrip
            // 
            this.deviceIDToolStrip.Dock = System.Windows.Forms.DockStyle.None;
            this.deviceIDToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel1,
            this.targetIdTextBox});
            this.deviceIDToolStrip.Location = new System.Drawing.Point(557, 0);
            this.deviceIDToolStrip.Name = "deviceIDToolStrip";
            this.deviceIDToolStrip.Size = new System.Drawing.Size(198, 31);
            this.deviceIDToolStrip.TabIndex = 2;
            this.deviceIDToolStrip.BeginDrag += new System.EventHandler(this.toolStrip_BeginDrag);
            this.deviceIDToolStrip.EndDrag += new System.EventHandler(this.toolStrip_EndDrag);
            this.deviceIDToolStrip.LocationChanged += new System.EventHandler(this.toolStrip_LocationChanged);
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.AutoSize = false;
            this.toolStripLabel1.Font = new System.Drawing.Font("Tahoma", 9F);
            this.toolStripLabel1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(66, 28);
            this.toolStripLabel1.Text = "Device ID :";
            // 
            // targetIdTextBox
            // 
            this.targetIdTextBox.AutoSize = false;
            this.targetIdTextBox.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.targetIdTextBox.Margin = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.targetIdTextBox.Name = "targetIdTextBox";
            this.targetIdTextBox.Padding = new System.Windows.Forms.Padding(0, 8, 0, 0);
            this.targetIdTextBox.Size = new System.Drawing.Size(120, 28);
            this.targetIdTextBox.Tag = "IsEditable";
            // 
            // counterToolStrip
            // 
            this.counterToolStrip.Dock = System.Windows.Forms.DockStyle.None;
            this.counterToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.counterLabel,
            this.counterTextBox,
            this.counterResetButton});
            this.counterToolStrip.Location = new System.Drawing.Point(755, 0);
            this.counterToolStrip.Name = "counterToolStrip";
            this.counterToolStrip.Size = new System.Drawing.Size(172, 31);
            this.counterToolStrip.TabIndex = 3;
            this.counterToolStrip.AutoSizeChanged += new System.EventHandler(this.counterToolStrip_AutoSizeChanged);
            this.counterToolStrip.BeginDrag += new System.EventHandler(this.toolStrip_BeginDrag);
            this.counterToolStrip.EndDrag += new System.EventHandler(this.toolStrip_EndDrag);
            this.counterToolStrip.LocationChanged += new System.EventHandler(this.toolStrip_LocationChanged);
            this.counterToolStrip.Resize += new System.EventHandler(this.counterToolStrip_Resize);
            // 
            // counterLabel
            // 
            this.counterLabel.AutoSize = false;
            this.counterLabel.Font = new System.Drawing.Font("Tahoma", 9F);
            this.counterLabel.Name = "counterLabel";
            this.counterLabel.Size = new System.Drawing.Size(46, 28);
            this.counterLabel.Text = "Count :";
            this.counterLabel.Click += new System.EventHandler(this.counterLabel_Click);
            // 
            // counterTextBox
            // 
            this.counterTextBox.AutoSize = false;
            this.counterTextBox.Font = new System.Drawing.Font("Tahoma", 11F);
            this.counterTextBox.Margin = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.counterTextBox.Name = "counterTextBox";
            this.counterTextBox.Padding = new System.Windows.Forms.Padding(0, 8, 0, 0);
            this.counterTextBox.Size = new System.Drawing.Size(70, 28);
            this.counterTextBox.Tag = "IsEditable";
            this.counterTextBox.Text = "0";
            // 
            // counterResetButton
            // 
            this.counterResetButton.AutoSize = false;
            this.counterResetButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.counterResetButton.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.counterResetButton.Image = ((System.Drawing.Image)(resources.GetObject("counterResetButton.Image")));
            this.counterResetButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.counterResetButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.counterResetButton.Name = "counterResetButton";
            this.counterResetButton.NormalBackground = ((System.Drawing.Image)(resources.GetObject("counterResetButton.NormalBackground")));
            this.counterResetButton.PressedBackground = ((System.Drawing.Image)(resources.GetObject("counterResetButton.PressedBackground")));
            this.counterResetButton.Size = new System.Drawing.Size(44, 28);
            this.counterResetButton.Text = "← 0";
            this.counterResetButton.ToolTipText = "Reset Count to Zero";
            this.counterResetButton.Click += new System.EventHandler(this.counterResetButton_Click);
            // 
            // adminIconToolStrip
            // 
            this.adminIconToolStrip.Dock = System.Windows.Forms.DockStyle.None;
            this.adminIconToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.graphButton,
            this.correctionButton,
            this.configButton,
            this.matrixButton,
            this.standbyButton});
            this.adminIconToolStrip.Location = new System.Drawing.Point(958, 0);
            this.adminIconToolStrip.Name = "adminIconToolStrip";
            this.adminIconToolStrip.Size = new System.Drawing.Size(232, 31);
            this.adminIconToolStrip.TabIndex = 4;
            this.adminIconToolStrip.BeginDrag += new System.EventHandler(this.toolStrip_BeginDrag);
            this.adminIconToolStrip.EndDrag += new System.EventHandler(this.toolStrip_EndDrag);
            this.adminIconToolStrip.LocationChanged += new System.EventHandler(this.toolStrip_LocationChanged);
            // 
            // graphButton
            // 
            this.graphButton.AutoSize = false;
            this.graphButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.graphButton.Image = ((System.Drawing.Image)(resources.GetObject("graphButton.Image")));
            this.graphButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.graphButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.graphButton.Name = "graphButton";
            this.graphButton.NormalBackground = ((System.Drawing.Image)(resources.GetObject("graphButton.NormalBackground")));
            this.graphButton.PressedBackground = ((System.Drawing.Image)(resources.GetObject("graphButton.PressedBackground")));
            this.graphButton.Size = new System.Drawing.Size(44, 28);
            this.graphButton.Text = "Data Display";
            this.graphButton.Click += new System.EventHandler(this.graphButton_Click);
            // 
            // correctionButton
            // 
            this.correctionButton.AutoSize = false;
            this.correctionButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.correctionButton.Image = ((System.Drawing.Image)(resources.GetObject("correctionButton.Image")));
            this.correctionButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.correctionButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.correctionButton.Name = "correctionButton";
            this.correctionButton.NormalBackground = ((System.Drawing.Image)(resources.GetObject("correctionButton.NormalBackground")));
            this.correctionButton.PressedBackground = ((System.Drawing.Image)(resources.GetObject("correctionButton.PressedBackground")));
            this.correctionButton.Size = new System.Drawing.Size(44, 28);
            this.correctionButton.Text = "Calibration";
            this.correctionButton.Click += new System.EventHandler(this.correctionButton_Click);
            // 
            // configButton
            // 
            this.configButton.AutoSize = false;
            this.configButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.configButton.Image = ((System.Drawing.Image)(resources.GetObject("configButton.Image")));
            this.configButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.configButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.configButton.Name = "configButton";
            this.configButton.NormalBackground = ((System.Drawing.Image)(resources.GetObject("configButton.NormalBackground")));
            this.configButton.PressedBackground = ((System.Drawing.Image)(resources.GetObject("configButton.PressedBackground")));
            this.configButton.Size = new System.Drawing.Size(44, 28);
            this.configButton.Text = "Configuration";
            this.configButton.Click += new System.EventHandler(this.configButton_Click);
            // 
            // matrixButton
            // 
            this.matrixButton.AutoSize = false;
            this.matrixButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.matrixButton.Image = ((System.Drawing.Image)(resources.GetObject("matrixButton.Image")));
            this.matrixButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.matrixButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.matrixButton.Name = "matrixButton";
            this.matrixButton.NormalBackground = ((System.Drawing.Image)(resources.GetObject("matrixButton.NormalBackground")));
            this.matrixButton.PressedBackground = ((System.Drawing.Image)(resources.GetObject("matrixButton.PressedBackground")));
            this.matrixButton.Size = new System.Drawing.Size(44, 28);
            this.matrixButton.Text = "Switching Matrix Operation";
            this.matrixButton.Click += new System.EventHandler(this.matrixButton_Click);
            // 
            // standbyButton
            // 
            this.standbyButton.AutoSize = false;
            this.standbyButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.standbyButton.Image = ((System.Drawing.Image)(resources.GetObject("standbyButton.Image")));
            this.standbyButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.standbyButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.standbyButton.Name = "standbyButton";
            this.standbyButton.NormalBackground = ((System.Drawing.Image)(resources.GetObject("standbyButton.NormalBackground")));
            this.standbyButton.PressedBackground = ((System.Drawing.Image)(resources.GetObject("standbyButton.PressedBackground")));
            this.standbyButton.Size = new System.Drawing.Size(44, 28);
            this.standbyButton.Text = "Standby Channel Definition";
            this.standbyButton.Click += new System.EventHandler(this.standbyButton_Click);
            // 
            // inputAssistanceToolStrip
            // 
            this.inputAssistanceToolStrip.Dock = System.Windows.Forms.DockStyle.None;
            this.inputAssistanceToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.oskButton,
            this.swapButton});
            this.inputAssistanceToolStrip.Location = new System.Drawing.Point(1190, 0);
            this.inputAssistanceToolStrip.Name = "inputAssistanceToolStrip";
            this.inputAssistanceToolStrip.Size = new System.Drawing.Size(83, 31);
            this.inputAssistanceToolStrip.TabIndex = 5;
            this.inputAssistanceToolStrip.BeginDrag += new System.EventHandler(this.toolStrip_BeginDrag);
            this.inputAssistanceToolStrip.EndDrag += new System.EventHandler(this.toolStrip_EndDrag);
            this.inputAssistanceToolStrip.LocationChanged += new System.EventHandler(this.toolStrip_LocationChanged);
            this.inputAssistanceToolStrip.VisibleChanged += new System.EventHandler(this.toolStrip_VisibleChanged);
            // 
            // oskButton
            // 
            this.oskButton.AutoSize = false;
            this.oskButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.oskButton.Image = ((System.Drawing.Image)(resources.GetObject("oskButton.Image")));
            this.oskButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.oskButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.oskButton.Name = "oskButton";
            this.oskButton.NormalBackground = ((System.Drawing.Image)(resources.GetObject("oskButton.NormalBackground")));
            this.oskButton.PressedBackground = ((System.Drawing.Image)(resources.GetObject("oskButton.PressedBackground")));
            this.oskButton.Size = new System.Drawing.Size(44, 28);
            this.oskButton.Text = "On-Screen Keyboard";
            this.oskButton.Click += new System.EventHandler(this.oskButton_Click);
            // 
            // swapButton
            // 
            this.swapButton.AutoSize = false;
            this.swapButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.swapButton.Image = ((System.Drawing.Image)(resources.GetObject("swapButton.Image")));
            this.swapButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.swapButton.ImageTransparentColor = System.Drawing.Color.White;
            this.swapButton.Name = "swapButton";
            this.swapButton.Size = new System.Drawing.Size(27, 28);
            this.swapButton.Text = "Swap Mouse Buttons";
            this.swapButton.Click += new System.EventHandler(this.swapButton_Click);
            this.swapButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.swapButton_MouseDown);
            this.swapButton.MouseUp += new System.Windows.Forms.MouseEventHandler(this.swapButton_MouseUp);
            // 
            // runAnimationToolStrip
            // 
            this.runAnimationToolStrip.Dock = System.Windows.Forms.DockStyle.None;
            this.runAnimationToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.runAnimationLabel});
            this.runAnimationToolStrip.Location = new System.Drawing.Point(1273, 0);
            this.runAnimationToolStrip.Name = "runAnimationToolStrip";
            this.runAnimationToolStrip.Size = new System.Drawing.Size(42, 31);
            this.runAnimationToolStrip.TabIndex = 6;
            this.runAnimationToolStrip.BeginDrag += new System.EventHandler(this.toolStrip_BeginDrag);
            this.runAnimationToolStrip.EndDrag += new System.EventHandler(this.toolStrip_EndDrag);
            this.runAnimationToolStrip.LocationChanged += new System.EventHandler(this.toolStrip_LocationChanged);
            // 
            // runAnimationLabel
            // 
            this.runAnimationLabel.AutoSize = false;
            this.runAnimationLabel.Enabled = false;
            this.runAnimationLabel.Image = ((System.Drawing.Image)(resources.GetObject("runAnimationLabel.Image")));
            this.runAnimationLabel.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.runAnimationLabel.Margin = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.runAnimationLabel.Name = "runAnimationLabel";
            this.runAnimationLabel.Size = new System.Drawing.Size(30, 30);
            this.runAnimationLabel.ToolTipText = "Running Status";
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, "MouseLeftMaru.bmp");
            this.imageList.Images.SetKeyName(1, "MouseRightMaru.bmp");
            this.imageList.Images.SetKeyName(2, "MouseLeft");
            this.imageList.Images.SetKeyName(3, "MouseRight");
            this.imageList.Images.SetKeyName(4, "RedMouseLeft");
            this.imageList.Images.SetKeyName(5, "RedMouseRight");
            this.imageList.Images.SetKeyName(6, "Left");
            this.imageList.Images.SetKeyName(7, "Right");
            // 
            // TestExecutionToolbarUI
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.toolStripPanel);
            this.Name = "TestExecutionToolbarUI";
            this.Size = new System.Drawing.Size(1470, 31);
            this.SizeChanged += new System.EventHandler(this.TestExecutionToolbarUI_SizeChanged);
            this.toolStripPanel.ResumeLayout(false);
            this.toolStripPanel.PerformLayout();
            this.workspaceNameToolStrip.ResumeLayout(false);
            this.workspaceNameToolStrip.PerformLayout();
            this.runControlToolStrip.ResumeLayout(false);
            this.runControlToolStrip.PerformLayout();
            this.deviceIDToolStrip.ResumeLayout(false);
            this.deviceIDToolStrip.PerformLayout();
            this.counterToolStrip.ResumeLayout(false);
            this.counterToolStrip.PerformLayout();
            this.adminIconToolStrip.ResumeLayout(false);
            this.adminIconToolStrip.PerformLayout();
            this.inputAssistanceToolStrip.ResumeLayout(false);
            this.inputAssistanceToolStrip.PerformLayout();
            this.runAnimationToolStrip.ResumeLayout(false);
            this.runAnimationToolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStripButton toolStripButton1;
        private System.Windows.Forms.ToolStripPanel toolStripPanel;
        private Agilent.B1500.GuiModels.ExtToolStrip runControlToolStrip;
        private Agilent.B1500.GuiModels.StripMenuDrawButton singleButton;
        private Agilent.B1500.GuiModels.StripMenuDrawButton appendButton;
        private Agilent.B1500.GuiModels.StripMenuDrawButton repeatButton;
        private Agilent.B1500.GuiModels.StripMenuDrawButton abortButton;
        private Agilent.B1500.GuiModels.StripMenuDrawButton saveLastDataButton;
        private Agilent.B1500.GuiModels.ExtToolStrip workspaceNameToolStrip;
        private System.Windows.Forms.ToolStripLabel workspaceNameLabel;
        private Agilent.B1500.GuiModels.ExtToolStrip counterToolStrip;
        private System.Windows.Forms.ToolStripLabel counterLabel;
        private Agilent.B1500.GuiModels.StripMenuTextBoxNumericField counterTextBox;
        private Agilent.B1500.GuiModels.StripMenuDrawButton counterResetButton;
        private Agilent.B1500.GuiModels.ExtToolStrip adminIconToolStrip;
        private Agilent.B1500.GuiModels.StripMenuDrawButton graphButton;
        private Agilent.B1500.GuiModels.StripMenuDrawButton correctionButton;
        private Agilent.B1500.GuiModels.StripMenuDrawButton configButton;
        private Agilent.B1500.GuiModels.StripMenuDrawButton matrixButton;
        private Agilent.B1500.GuiModels.StripMenuDrawButton standbyButton;
        private Agilent.B1500.GuiModels.ExtToolStrip runAnimationToolStrip;
        private System.Windows.Forms.ToolStripLabel runAnimationLabel;
        private Agilent.B1500.GuiModels.ExtToolStrip deviceIDToolStrip;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private Agilent.B1500.GuiModels.StripMenuTextBoxStringField targetIdTextBox;
        private Agilent.B1500.GuiModels.ExtToolStrip inputAssistanceToolStrip;
        private Agilent.B1500.GuiModels.StripMenuDrawButton oskButton;
        private System.Windows.Forms.ImageList imageList;
        private System.Windows.Forms.ToolStripButton swapButton;
        private System.Windows.Forms.ToolStripLabel workspaceNameLabel2;
    }
}
