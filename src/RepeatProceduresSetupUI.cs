/*
 * Defines a settings pane with three groups (start, final and abort procedure), each pairing a
 * path field that has a Browse button with an arguments field, plus a device ID checkbox. Outside
 * code reaches the six field values only through the coordinators of the TextBoxStringField
 * controls, not through their Text. Browse writes the chosen file name into the matching path
 * field. Toggling the checkbox raises FillInTargetChanged.
 */
using System;
using System.Windows.Forms;
using Agilent.B1500.GuiModels;

namespace Agilent.B1500.Test.Operation
{
    public class RepeatProceduresSetupUI : Agilent.B1500.GuiModels.Composition.TitledParamEditPane
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button finalProcButton;
        private System.Windows.Forms.Button abortProcButton;
        private System.Windows.Forms.Button startProcButton;
        private Agilent.B1500.GuiModels.TextBoxStringField startProcTextBox;
        private System.Windows.Forms.CheckBox fillInTargetCheckBox;
        private Agilent.B1500.GuiModels.TextBoxStringField abortProcTextBox;
        private Agilent.B1500.GuiModels.TextBoxStringField finalProcTextBox;
        private System.Windows.Forms.Label startProcArgsLabel;
        private Agilent.B1500.GuiModels.TextBoxStringField startProcArgsTextBox;
        private System.Windows.Forms.Label abortProcArgslabel;
        private Agilent.B1500.GuiModels.TextBoxStringField finalProcArgsTextBox;
        private System.Windows.Forms.Label finalProcArgsLabel;
        private Agilent.B1500.GuiModels.TextBoxStringField abortProcArgsTextBox;
        private System.Windows.Forms.OpenFileDialog openFileDialog_Start;
        private System.Windows.Forms.OpenFileDialog openFileDialog_Abort;
        private System.Windows.Forms.OpenFileDialog openFileDialog_Final;
        private System.Windows.Forms.GroupBox startProcGroupBox;
        private System.Windows.Forms.GroupBox abortProcGroupBox;
        private System.Windows.Forms.GroupBox finalProcGroupBox;

        /// <summary>
        /// Raised after every change of the checkbox's Checked state, whether the user clicked it
        /// or FillInTargetID was set.
        /// </summary>
        public event EventHandler FillInTargetChanged;

        public RepeatProceduresSetupUI()
        {
            InitializeComponent();
            // Seeds the event with a no-op handler so that the Invoke call in the checkbox handler
            // never meets a null delegate when nobody has subscribed.
            FillInTargetChanged = new EventHandler(Fallback);
        }

        public IStringTextFieldCoordinator StartProcPathCoordinator
        {
            get { return this.startProcTextBox.Coordinator; }
        }

        public IStringTextFieldCoordinator StartProcArgCoordinator
        {
            get { return this.startProcArgsTextBox.Coordinator; }
        }

        public IStringTextFieldCoordinator AbortProcPathCoordinator
        {
            get { return this.abortProcTextBox.Coordinator; }
        }

        public IStringTextFieldCoordinator AbortProcArgCoordinator
        {
            get { return this.abortProcArgsTextBox.Coordinator; }
        }

        public IStringTextFieldCoordinator FinalProcPathCoordinator
        {
            get { return this.finalProcTextBox.Coordinator; }
        }

        public IStringTextFieldCoordinator FinalProcArgCoordinator
        {
            get { return this.finalProcArgsTextBox.Coordinator; }
        }

        /// <summary>
        /// Setting a value different from the current one makes the CheckBox raise CheckedChanged,
        /// so listeners are notified of programmatic changes as well.
        /// </summary>
        public bool FillInTargetID
        {
            get { return fillInTargetCheckBox.Checked; }
            set { fillInTargetCheckBox.Checked = value; }
        }

        private void fillInTargetCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            this.FillInTargetChanged.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Empty target that keeps FillInTargetChanged non-null.
        /// </summary>
        private static void Fallback(object sender, EventArgs e)
        {
        }

        private void startProcButton_Click(object sender, EventArgs e)
        {
            this.openFileDialog_Start.RestoreDirectory = true;
            // Cancelling the dialog leaves the path field unchanged.
            if (this.openFileDialog_Start.ShowDialog() != System.Windows.Forms.DialogResult.OK) return;
            this.startProcTextBox.Text = this.openFileDialog_Start.FileName;
            this.startProcTextBox.Focus();
        }

        /// <summary>
        /// Same pattern as the start procedure, applied to the abort path field.
        /// </summary>
        private void abortProcButton_Click(object sender, EventArgs e)
        {
            this.openFileDialog_Abort.RestoreDirectory = true;
            if (this.openFileDialog_Abort.ShowDialog() != System.Windows.Forms.DialogResult.OK) return;
            this.abortProcTextBox.Text = this.openFileDialog_Abort.FileName;
            this.abortProcTextBox.Focus();
        }

        /// <summary>
        /// Same pattern as the start procedure, applied to the final path field.
        /// </summary>
        private void finalProcButton_Click(object sender, EventArgs e)
        {
            this.openFileDialog_Final.RestoreDirectory = true;
            if (this.openFileDialog_Final.ShowDialog() != System.Windows.Forms.DialogResult.OK) return;
            this.finalProcTextBox.Text = this.openFileDialog_Final.FileName;
            this.finalProcTextBox.Focus();
        }

        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never creates components, so it may be null here.
            if (disposing && (components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Stacks the 88-pixel groups at 94-pixel steps in the order start (y 3), final (y 97),
        /// abort (y 194), with the checkbox below them at y 287.
        /// </summary>
        private void InitializeComponent()
        {
            this.fillInTargetCheckBox = new System.Windows.Forms.CheckBox();
            this.finalProcButton = new System.Windows.Forms.Button();
            this.abortProcButton = new System.Windows.Forms.Button();
            this.startProcButton = new System.Windows.Forms.Button();
            this.startProcTextBox = new Agilent.B1500.GuiModels.TextBoxStringField();
            this.abortProcTextBox = new Agilent.B1500.GuiModels.TextBoxStringField();
            this.finalProcTextBox = new Agilent.B1500.GuiModels.TextBoxStringField();
            this.startProcArgsLabel = new System.Windows.Forms.Label();
            this.startProcArgsTextBox = new Agilent.B1500.GuiModels.TextBoxStringField();
            this.abortProcArgsTextBox = new Agilent.B1500.GuiModels.TextBoxStringField();
            this.abortProcArgslabel = new System.Windows.Forms.Label();
            this.finalProcArgsTextBox = new Agilent.B1500.GuiModels.TextBoxStringField();
            this.finalProcArgsLabel = new System.Windows.Forms.Label();
            this.openFileDialog_Start = new System.Windows.Forms.OpenFileDialog();
            this.openFileDialog_Abort = new System.Windows.Forms.OpenFileDialog();
            this.openFileDialog_Final = new System.Windows.Forms.OpenFileDialog();
            this.startProcGroupBox = new System.Windows.Forms.GroupBox();
            this.abortProcGroupBox = new System.Windows.Forms.GroupBox();
            this.finalProcGroupBox = new System.Windows.Forms.GroupBox();
            this.basepanel.SuspendLayout();
            this.startProcGroupBox.SuspendLayout();
            this.abortProcGroupBox.SuspendLayout();
            this.finalProcGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // label_Caption
            // 
            this.label_Caption.BackColor = System.Drawing.Color.FromArgb(189, 189, 191);
            this.label_Caption.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.label_Caption.Size = new System.Drawing.Size(450, 22);
            this.label_Caption.Text = "Repeat Procedures";
            // 
            // basepanel
            // 
            this.basepanel.BackColor = System.Drawing.Color.FromArgb(244, 244, 245);
            this.basepanel.Controls.Add(this.finalProcGroupBox);
            this.basepanel.Controls.Add(this.abortProcGroupBox);
            this.basepanel.Controls.Add(this.startProcGroupBox);
            this.basepanel.Controls.Add(this.fillInTargetCheckBox);
            this.basepanel.Size = new System.Drawing.Size(450, 324);
            // 
            // fillInTargetCheckBox
            // 
            this.fillInTargetCheckBox.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
            this.fillInTargetCheckBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.fillInTargetCheckBox.Location = new System.Drawing.Point(23, 287);
            this.fillInTargetCheckBox.Name = "fillInTargetCheckBox";
            this.fillInTargetCheckBox.Size = new System.Drawing.Size(256, 24);
            this.fillInTargetCheckBox.TabIndex = 15;
            this.fillInTargetCheckBox.Text = "Automatically fill in Device ID";
            this.fillInTargetCheckBox.CheckedChanged += new System.EventHandler(this.fillInTargetCheckBox_CheckedChanged);
            // 
            // finalProcButton
            // 
            this.finalProcButton.BackColor = System.Drawing.SystemColors.Control;
            this.finalProcButton.Font = new System.Drawing.Font("Tahoma", 9F);
            this.finalProcButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.finalProcButton.Location = new System.Drawing.Point(335, 25);
            this.finalProcButton.Name = "finalProcButton";
            this.finalProcButton.Size = new System.Drawing.Size(86, 24);
            this.finalProcButton.TabIndex = 8;
            this.finalProcButton.Text = "Browse...";
            this.finalProcButton.UseVisualStyleBackColor = false;
            this.finalProcButton.Click += new System.EventHandler(this.finalProcButton_Click);
            // 
            // abortProcButton
            // 
            this.abortProcButton.BackColor = System.Drawing.SystemColors.Control;
            this.abortProcButton.Font = new System.Drawing.Font("Tahoma", 9F);
            this.abortProcButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.abortProcButton.Location = new System.Drawing.Point(335, 25);
            this.abortProcButton.Name = "abortProcButton";
            this.abortProcButton.Size = new System.Drawing.Size(86, 24);
            this.abortProcButton.TabIndex = 5;
            this.abortProcButton.Text = "Browse...";
            this.abortProcButton.UseVisualStyleBackColor = false;
            this.abortProcButton.Click += new System.EventHandler(this.abortProcButton_Click);
            // 
            // startProcButton
            // 
            this.startProcButton.BackColor = System.Drawing.SystemColors.Control;
            this.startProcButton.Font = new System.Drawing.Font("Tahoma", 9F);
            this.startProcButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.startProcButton.Location = new System.Drawing.Point(335, 25);
            this.startProcButton.Name = "startProcButton";
            this.startProcButton.Size = new System.Drawing.Size(86, 24);
            this.startProcButton.TabIndex = 2;
            this.startProcButton.Text = "Browse...";
            this.startProcButton.UseVisualStyleBackColor = false;
            this.startProcButton.Click += new System.EventHandler(this.startProcButton_Click);
            // 
            // startProcTextBox
            // 
            this.startProcTextBox.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.startProcTextBox.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.startProcTextBox.Location = new System.Drawing.Point(15, 25);
            this.startProcTextBox.Name = "startProcTextBox";
            this.startProcTextBox.PasswordChar = '\0';
            this.startProcTextBox.ReadOnly = false;
            this.startProcTextBox.Size = new System.Drawing.Size(312, 24);
            this.startProcTextBox.TabIndex = 1;
            // 
            // abortProcTextBox
            // 
            this.abortProcTextBox.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.abortProcTextBox.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.abortProcTextBox.Location = new System.Drawing.Point(15, 25);
            this.abortProcTextBox.Name = "abortProcTextBox";
            this.abortProcTextBox.PasswordChar = '\0';
            this.abortProcTextBox.ReadOnly = false;
            this.abortProcTextBox.Size = new System.Drawing.Size(312, 24);
            this.abortProcTextBox.TabIndex = 4;
            // 
            // finalProcTextBox
            // 
            this.finalProcTextBox.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.finalProcTextBox.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.finalProcTextBox.Location = new System.Drawing.Point(15, 25);
            this.finalProcTextBox.Name = "finalProcTextBox";
            this.finalProcTextBox.PasswordChar = '\0';
            this.finalProcTextBox.ReadOnly = false;
            this.finalProcTextBox.Size = new System.Drawing.Size(312, 24);
            this.finalProcTextBox.TabIndex = 7;
            // 
            // startProcArgsLabel
            // 
            this.startProcArgsLabel.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.startProcArgsLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.startProcArgsLabel.Location = new System.Drawing.Point(17, 54);
            this.startProcArgsLabel.Name = "startProcArgsLabel";
            this.startProcArgsLabel.Size = new System.Drawing.Size(98, 24);
            this.startProcArgsLabel.TabIndex = 2;
            this.startProcArgsLabel.Text = "Arguments :";
            this.startProcArgsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // startProcArgsTextBox
            // 
            this.startProcArgsTextBox.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.startProcArgsTextBox.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.startProcArgsTextBox.Location = new System.Drawing.Point(117, 54);
            this.startProcArgsTextBox.Name = "startProcArgsTextBox";
            this.startProcArgsTextBox.PasswordChar = '\0';
            this.startProcArgsTextBox.ReadOnly = false;
            this.startProcArgsTextBox.Size = new System.Drawing.Size(210, 24);
            this.startProcArgsTextBox.TabIndex = 3;
            // 
            // abortProcArgsTextBox
            // 
            this.abortProcArgsTextBox.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.abortProcArgsTextBox.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.abortProcArgsTextBox.Location = new System.Drawing.Point(117, 54);
            this.abortProcArgsTextBox.Name = "abortProcArgsTextBox";
            this.abortProcArgsTextBox.PasswordChar = '\0';
            this.abortProcArgsTextBox.ReadOnly = false;
            this.abortProcArgsTextBox.Size = new System.Drawing.Size(210, 24);
            this.abortProcArgsTextBox.TabIndex = 6;
            // 
            // abortProcArgslabel
            // 
            this.abortProcArgslabel.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
            this.abortProcArgslabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.abortProcArgslabel.Location = new System.Drawing.Point(17, 54);
            this.abortProcArgslabel.Name = "abortProcArgslabel";
            this.abortProcArgslabel.Size = new System.Drawing.Size(98, 24);
            this.abortProcArgslabel.TabIndex = 6;
            this.abortProcArgslabel.Text = "Arguments :";
            this.abortProcArgslabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // finalProcArgsTextBox
            // 
            this.finalProcArgsTextBox.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.finalProcArgsTextBox.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.finalProcArgsTextBox.Location = new System.Drawing.Point(117, 54);
            this.finalProcArgsTextBox.Name = "finalProcArgsTextBox";
            this.finalProcArgsTextBox.PasswordChar = '\0';
            this.finalProcArgsTextBox.ReadOnly = false;
            this.finalProcArgsTextBox.Size = new System.Drawing.Size(210, 24);
            this.finalProcArgsTextBox.TabIndex = 9;
            // 
            // finalProcArgsLabel
            // 
            this.finalProcArgsLabel.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.finalProcArgsLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.finalProcArgsLabel.Location = new System.Drawing.Point(17, 54);
            this.finalProcArgsLabel.Name = "finalProcArgsLabel";
            this.finalProcArgsLabel.Size = new System.Drawing.Size(98, 24);
            this.finalProcArgsLabel.TabIndex = 10;
            this.finalProcArgsLabel.Text = "Arguments :";
            this.finalProcArgsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // openFileDialog_Start
            // 
            this.openFileDialog_Start.DefaultExt = "exe";
            this.openFileDialog_Start.Filter = "Executable Files|*.exe|All Files|*.*";
            this.openFileDialog_Start.RestoreDirectory = true;
            // 
            // openFileDialog_Abort
            // 
            this.openFileDialog_Abort.DefaultExt = "exe";
            this.openFileDialog_Abort.Filter = "Executable Files|*.exe|All Files|*.*";
            this.openFileDialog_Abort.RestoreDirectory = true;
            // 
            // openFileDialog_Final
            // 
            this.openFileDialog_Final.DefaultExt = "exe";
            this.openFileDialog_Final.Filter = "Executable Files|*.exe|All Files|*.*";
            this.openFileDialog_Final.RestoreDirectory = true;
            // 
            // startProcGroupBox
            // 
            this.startProcGroupBox.Controls.Add(this.startProcTextBox);
            this.startProcGroupBox.Controls.Add(this.startProcArgsLabel);
            this.startProcGroupBox.Controls.Add(this.startProcArgsTextBox);
            this.startProcGroupBox.Controls.Add(this.startProcButton);
            this.startProcGroupBox.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.startProcGroupBox.Location = new System.Drawing.Point(3, 3);
            this.startProcGroupBox.Name = "startProcGroupBox";
            this.startProcGroupBox.Size = new System.Drawing.Size(431, 88);
            this.startProcGroupBox.TabIndex = 16;
            this.startProcGroupBox.TabStop = false;
            this.startProcGroupBox.Text = "Start Procedure :";
            // 
            // abortProcGroupBox
            // 
            this.abortProcGroupBox.Controls.Add(this.abortProcTextBox);
            this.abortProcGroupBox.Controls.Add(this.abortProcArgsTextBox);
            this.abortProcGroupBox.Controls.Add(this.abortProcArgslabel);
            this.abortProcGroupBox.Controls.Add(this.abortProcButton);
            this.abortProcGroupBox.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.abortProcGroupBox.Location = new System.Drawing.Point(3, 194);
            this.abortProcGroupBox.Name = "abortProcGroupBox";
            this.abortProcGroupBox.Size = new System.Drawing.Size(431, 88);
            this.abortProcGroupBox.TabIndex = 17;
            this.abortProcGroupBox.TabStop = false;
            this.abortProcGroupBox.Text = "Abort Procedure :";
            // 
            // finalProcGroupBox
            // 
            this.finalProcGroupBox.Controls.Add(this.finalProcTextBox);
            this.finalProcGroupBox.Controls.Add(this.finalProcArgsTextBox);
            this.finalProcGroupBox.Controls.Add(this.finalProcArgsLabel);
            this.finalProcGroupBox.Controls.Add(this.finalProcButton);
            this.finalProcGroupBox.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.finalProcGroupBox.Location = new System.Drawing.Point(3, 97);
            this.finalProcGroupBox.Name = "finalProcGroupBox";
            this.finalProcGroupBox.Size = new System.Drawing.Size(431, 88);
            this.finalProcGroupBox.TabIndex = 18;
            this.finalProcGroupBox.TabStop = false;
            this.finalProcGroupBox.Text = "Final Procedure :";
            // 
            // RepeatProceduresSetupUI
            // 
            this.Font = new System.Drawing.Font("MS UI Gothic", 8.25F);
            this.Name = "RepeatProceduresSetupUI";
            this.Size = new System.Drawing.Size(450, 346);
            this.basepanel.ResumeLayout(false);
            this.startProcGroupBox.ResumeLayout(false);
            this.abortProcGroupBox.ResumeLayout(false);
            this.finalProcGroupBox.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
