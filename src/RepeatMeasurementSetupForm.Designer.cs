using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Agilent.B1500.Nls;
using Agilent.B1500.GuiModels;
using Agilent.B1500.Test.Bench.ServiceInterface;
using Agilent.B1500.Test.Operation;

namespace Agilent.B1500.Test.Operation {
    public class RepeatMeasurementSetupForm : Agilent.B1500.GuiModels.AutoForm {
        public event EventHandler RunRequested;
        public event EventHandler AbortRequested;
        public event EventHandler BreakRequested;

        public RepeatMeasurementSetupForm() {
            InitializeComponent();
            RunRequested += new EventHandler(Fallback);
            AbortRequested += new EventHandler(Fallback);
            BreakRequested += new EventHandler(Fallback);
        }

        public RepeatProceduresSetupUI ProceduresSetupUI {
            get {
                return this.repeatProceduresSetupUI;
            }
        }
        public RepeatThermoTriggerSetupUI ThermoTriggerSetupUI {
            get {
                return this.repeatThermoTriggerSetupUI;
            }
        }
        public RepeatStopConditionSetupUI StopConditionSetupUI {
            get {
                return this.repeatStopConditionSetupUI;
            }
        }
        public RepeatProcedures2SetupUI Procedures2SetupUI {
            get {
                return this.repeatProcedures2SetupUI;
            }
        }

        public bool RunButtonEnabled {
            get {
                return this.runButton.Enabled;
            }
            set {
                this.runButton.Enabled = value;
            }
        }
        public bool AbortButtonEnabled {
            get {
                return this.abortButton.Enabled;
            }
            set {
                this.abortButton.Enabled = value;
            }
        }
        public bool CancelButtonEnabled {
            get {
                return this.cancelButton.Enabled;
            }
            set {
                this.cancelButton.Enabled = value;
            }
        }

        private void runButton_Click(object sender, System.EventArgs e) {
            if (this.Owner != null) {
                try {
                    ActiveControlValidater.Validate(this.Owner);
                    RunRequested(this, EventArgs.Empty);
                }
                catch {
                    this.Owner.Focus();
                }
            }
        }

        private void abortButton_Click(object sender, System.EventArgs e) {
            AbortRequested(this, EventArgs.Empty);
        }

        private void cancelButton_Click(object sender, System.EventArgs e) {
            BreakRequested(this, EventArgs.Empty);
        }

        private static void Fallback(object sender, EventArgs e) {
            // Do Nothing
        }

        private void RepeatMeasurementSetupForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e) {
            e.Cancel = true;
            BreakRequested(this, EventArgs.Empty);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing ) {
            if( disposing ) {
                if(components != null) {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.cancelButton = new System.Windows.Forms.Button();
            this.runButton = new System.Windows.Forms.Button();
            this.abortButton = new System.Windows.Forms.Button();
            this.repeatMeasurementSetupTabControl = new System.Windows.Forms.TabControl();
            this.runControlTab = new System.Windows.Forms.TabPage();
            this.procedures1Tab = new System.Windows.Forms.TabPage();
            this.procedures2Tab = new System.Windows.Forms.TabPage();
            this.optionsTab = new System.Windows.Forms.TabPage();
            this.repeatStopConditionSetupUI = new Agilent.B1500.Test.Operation.RepeatStopConditionSetupUI();
            this.repeatProceduresSetupUI = new Agilent.B1500.Test.Operation.RepeatProceduresSetupUI();
            this.repeatProcedures2SetupUI = new Agilent.B1500.Test.Operation.RepeatProcedures2SetupUI();
            this.repeatThermoTriggerSetupUI = new Agilent.B1500.Test.Operation.RepeatThermoTriggerSetupUI();
            this.repeatMeasurementSetupTabControl.SuspendLayout();
            this.runControlTab.SuspendLayout();
            this.procedures1Tab.SuspendLayout();
            this.procedures2Tab.SuspendLayout();
            this.optionsTab.SuspendLayout();
            this.SuspendLayout();
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.cancelButton.Location = new System.Drawing.Point(296, 380);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(129, 32);
            this.cancelButton.TabIndex = 103;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // runButton
            // 
            this.runButton.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.runButton.Location = new System.Drawing.Point(26, 380);
            this.runButton.Name = "runButton";
            this.runButton.Size = new System.Drawing.Size(129, 32);
            this.runButton.TabIndex = 101;
            this.runButton.Text = "Run";
            this.runButton.Click += new System.EventHandler(this.runButton_Click);
            // 
            // abortButton
            // 
            this.abortButton.Enabled = false;
            this.abortButton.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.abortButton.Location = new System.Drawing.Point(161, 380);
            this.abortButton.Name = "abortButton";
            this.abortButton.Size = new System.Drawing.Size(129, 32);
            this.abortButton.TabIndex = 102;
            this.abortButton.Text = "Abort";
            this.abortButton.Click += new System.EventHandler(this.abortButton_Click);
            // 
            // repeatMeasurementSetupTabControl
            // 
            this.repeatMeasurementSetupTabControl.Controls.Add(this.runControlTab);
            this.repeatMeasurementSetupTabControl.Controls.Add(this.procedures1Tab);
            this.repeatMeasurementSetupTabControl.Controls.Add(this.procedures2Tab);
            this.repeatMeasurementSetupTabControl.Controls.Add(this.optionsTab);
            this.repeatMeasurementSetupTabControl.Location = new System.Drawing.Point(0, 0);
            this.repeatMeasurementSetupTabControl.Name = "repeatMeasurementSetupTabControl";
            this.repeatMeasurementSetupTabControl.SelectedIndex = 0;
            this.repeatMeasurementSetupTabControl.Size = new System.Drawing.Size(448, 374);
            this.repeatMeasurementSetupTabControl.TabIndex = 104;
            // 
            // runControlTab
            // 
            this.runControlTab.Controls.Add(this.repeatStopConditionSetupUI);
            this.runControlTab.Location = new System.Drawing.Point(4, 22);
            this.runControlTab.Name = "runControlTab";
            this.runControlTab.Padding = new System.Windows.Forms.Padding(3);
            this.runControlTab.Size = new System.Drawing.Size(440, 348);
            this.runControlTab.TabIndex = 0;
            this.runControlTab.Text = "Run Control";
            this.runControlTab.UseVisualStyleBackColor = true;
            // 
            // procedures1Tab
            // 
            this.procedures1Tab.Controls.Add(this.repeatProceduresSetupUI);
            this.procedures1Tab.Location = new System.Drawing.Point(4, 22);
            this.procedures1Tab.Name = "procedures1Tab";
            this.procedures1Tab.Padding = new System.Windows.Forms.Padding(3);
            this.procedures1Tab.Size = new System.Drawing.Size(440, 348);
            this.procedures1Tab.TabIndex = 1;
            this.procedures1Tab.Text = "Procedures (1)";
            this.procedures1Tab.UseVisualStyleBackColor = true;
            // 
            // procedures2Tab
            // 
            this.procedures2Tab.Controls.Add(this.repeatProcedures2SetupUI);
            this.procedures2Tab.Location = new System.Drawing.Point(4, 22);
            this.procedures2Tab.Name = "procedures2Tab";
            this.procedures2Tab.Padding = new System.Windows.Forms.Padding(3);
            this.procedures2Tab.Size = new System.Drawing.Size(440, 348);
            this.procedures2Tab.TabIndex = 2;
            this.procedures2Tab.Text = "Procedures (2)";
            this.procedures2Tab.UseVisualStyleBackColor = true;
            // 
            // optionsTab
            // 
            this.optionsTab.Controls.Add(this.repeatThermoTriggerSetupUI);
            this.optionsTab.Location = new System.Drawing.Point(4, 22);
            this.optionsTab.Name = "optionsTab";
            this.optionsTab.Padding = new System.Windows.Forms.Padding(3);
            this.optionsTab.Size = new System.Drawing.Size(440, 348);
            this.optionsTab.TabIndex = 3;
            this.optionsTab.Text = "Options";
            this.optionsTab.UseVisualStyleBackColor = true;
            // 
            // repeatStopConditionSetupUI
            // 
            this.repeatStopConditionSetupUI.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.repeatStopConditionSetupUI.Font = new System.Drawing.Font("MS UI Gothic", 8.25F);
            this.repeatStopConditionSetupUI.Location = new System.Drawing.Point(0, 0);
            this.repeatStopConditionSetupUI.Name = "repeatStopConditionSetupUI";
            this.repeatStopConditionSetupUI.ResetCounterOnStart = true;
            this.repeatStopConditionSetupUI.Size = new System.Drawing.Size(440, 348);
            this.repeatStopConditionSetupUI.StopByCounter = false;
            this.repeatStopConditionSetupUI.StopByIterationResponse = false;
            this.repeatStopConditionSetupUI.TabIndex = 3;
            // 
            // repeatProceduresSetupUI
            // 
            this.repeatProceduresSetupUI.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.repeatProceduresSetupUI.FillInTargetID = false;
            this.repeatProceduresSetupUI.Font = new System.Drawing.Font("MS UI Gothic", 8.25F);
            this.repeatProceduresSetupUI.Location = new System.Drawing.Point(0, 0);
            this.repeatProceduresSetupUI.Name = "repeatProceduresSetupUI";
            this.repeatProceduresSetupUI.Size = new System.Drawing.Size(440, 348);
            this.repeatProceduresSetupUI.TabIndex = 2;
            // 
            // repeatProcedures2SetupUI
            // 
            this.repeatProcedures2SetupUI.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.repeatProcedures2SetupUI.Font = new System.Drawing.Font("MS UI Gothic", 8.25F);
            this.repeatProcedures2SetupUI.Location = new System.Drawing.Point(0, 0);
            this.repeatProcedures2SetupUI.Name = "repeatProcedures2SetupUI";
            this.repeatProcedures2SetupUI.Size = new System.Drawing.Size(440, 348);
            this.repeatProcedures2SetupUI.TabIndex = 0;
            // 
            // repeatThermoTriggerSetupUI
            // 
            this.repeatThermoTriggerSetupUI.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.repeatThermoTriggerSetupUI.Font = new System.Drawing.Font("MS UI Gothic", 8.25F);
            this.repeatThermoTriggerSetupUI.Location = new System.Drawing.Point(0, 0);
            this.repeatThermoTriggerSetupUI.Name = "repeatThermoTriggerSetupUI";
            this.repeatThermoTriggerSetupUI.Size = new System.Drawing.Size(440, 348);
            this.repeatThermoTriggerSetupUI.TabIndex = 3;
            this.repeatThermoTriggerSetupUI.ThermoTriggerChecked = false;
            this.repeatThermoTriggerSetupUI.ThermoTriggerEnabled = true;
            // 
            // RepeatMeasurementSetupForm
            // 
            this.AcceptButton = this.runButton;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(449, 419);
            this.ControlBox = false;
            this.Controls.Add(this.repeatMeasurementSetupTabControl);
            this.Controls.Add(this.abortButton);
            this.Controls.Add(this.runButton);
            this.Controls.Add(this.cancelButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RepeatMeasurementSetupForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Repeat Measurement Setup";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.RepeatMeasurementSetupForm_FormClosing);
            this.repeatMeasurementSetupTabControl.ResumeLayout(false);
            this.runControlTab.ResumeLayout(false);
            this.procedures1Tab.ResumeLayout(false);
            this.procedures2Tab.ResumeLayout(false);
            this.optionsTab.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private System.ComponentModel.Container components = null;
        private RepeatStopConditionSetupUI repeatStopConditionSetupUI;
        private Button cancelButton;
        private Button runButton;
        private Button abortButton;
        private TabControl repeatMeasurementSetupTabControl;
        private TabPage runControlTab;
        private TabPage procedures1Tab;
        private RepeatProceduresSetupUI repeatProceduresSetupUI;
        private TabPage procedures2Tab;
        private TabPage optionsTab;
        private RepeatThermoTriggerSetupUI repeatThermoTriggerSetupUI;
        private RepeatProcedures2SetupUI repeatProcedures2SetupUI;
    }
}
namespace Agilent.B1500.Test.Operation {
    using System.Resources;
    [NlsManifest("ResourceNLS_Test", "Agilent.B1500.Test.Operation.ResourceNLS_Test")]
    public class RepeatMeasurementSetupNotAvailableException: NlsException {
    }
}
