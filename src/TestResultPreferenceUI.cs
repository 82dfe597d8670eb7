/*
 * Lets the user choose which test-result columns are shown, copying state between eight check
 * boxes, a private set of column widths and a Preference object. SetValues stores the Preference
 * and an optional recording setup, then loads the controls from that Preference. UpdateValues
 * writes the check states and widths back into the same Preference, and also pushes the Parameters
 * choice into the CSV and Excel export settings when a recording setup was given. SetDefaultValues
 * resets only the controls and the private widths, so the defaults reach the Preference only after
 * a later UpdateValues call. No control here edits widths; they pass through the private Columns
 * object unchanged unless defaults are applied.
 */
using System.Windows.Forms;
using Agilent.B1500.GuiModels;
using Agilent.B1500.Profile;
using Agilent.B1500.Test.Products.ServiceInterface;

namespace Agilent.B1500.Test.Operation {

    public class TestResultPreferenceUI : System.Windows.Forms.UserControl {
        /// <summary>
        /// Builds the controls only; they keep designer defaults until SetValues, RefreshValues or
        /// SetDefaultValues is called.
        /// </summary>
        public TestResultPreferenceUI() {
            
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }


        #region methods

        /// <summary>
        /// UpdateValues does nothing while userPreference is null, so this must run first; a null
        /// testRecordingSetup is allowed and only skips the export-setting update.
        /// </summary>
        public void SetValues(Preference preference, ITestRecordingSetup testRecordingSetup) {
            this.userPreference = preference;
            this.testRecordingSetup = testRecordingSetup;

            // With a null preference, RefreshValues leaves the controls and widths as they were.
            this.RefreshValues(this.userPreference);
        }

        /// <summary>
        /// Changes the stored Preference object in place, so callers holding the same object see
        /// the result without any return value.
        /// </summary>
        public void UpdateValues() {
            
            if(this.userPreference != null) {
				
                this.userPreference.UserPreferenceData.TestResult.Columns.Link.Visible 
                    = this.checkBox_Link.Checked;
                this.userPreference.UserPreferenceData.TestResult.Columns.Flag.Visible 
                    = this.checkBox_Flag.Checked;
                this.userPreference.UserPreferenceData.TestResult.Columns.SetupName.Visible 
                    = this.checkBox_SetupName.Checked;
                this.userPreference.UserPreferenceData.TestResult.Columns.Date.Visible 
                    = this.checkBox_Date.Checked;
                this.userPreference.UserPreferenceData.TestResult.Columns.Count.Visible 
                    = this.checkBox_Count.Checked;
                this.userPreference.UserPreferenceData.TestResult.Columns.DeviceId.Visible 
                    = this.checkBox_DeviceId.Checked;
                this.userPreference.UserPreferenceData.TestResult.Columns.Remarks.Visible 
                    = this.checkBox_Remarks.Checked;
                this.userPreference.UserPreferenceData.TestResult.Columns.Parameters.Visible 
                    = this.checkBox_Parameters.Checked;

                // Widths come from the private Columns object, which holds the values loaded by
                // RefreshValues or the defaults from SetDefaultValues; if neither ran, the
                // TestResultColumns constructor's values are written.
                this.userPreference.UserPreferenceData.TestResult.Columns.Link.Width 
                    = Columns.Link.Width;
                this.userPreference.UserPreferenceData.TestResult.Columns.Flag.Width 
                    = Columns.Flag.Width;
                this.userPreference.UserPreferenceData.TestResult.Columns.SetupName.Width 
                    = Columns.SetupName.Width;
                this.userPreference.UserPreferenceData.TestResult.Columns.Date.Width 
                    = Columns.Date.Width;
                this.userPreference.UserPreferenceData.TestResult.Columns.Count.Width 
                    = Columns.Count.Width;
                this.userPreference.UserPreferenceData.TestResult.Columns.DeviceId.Width 
                    = Columns.DeviceId.Width;
                this.userPreference.UserPreferenceData.TestResult.Columns.Remarks.Width 
                    = Columns.Remarks.Width;
                this.userPreference.UserPreferenceData.TestResult.Columns.Parameters.Width 
                    = Columns.Parameters.Width;

                // The single Parameters check box drives both column visibility and parameter
                // export; unticking it sets Visible, CSV IsExportParameters and Excel
                // IsExportParameters all to false.
                if(this.testRecordingSetup!=null){
                    this.testRecordingSetup.CSVSettings.IsExportParameters=this.checkBox_Parameters.Checked;
                    this.testRecordingSetup.ExcelSettings.IsExportParameters=this.checkBox_Parameters.Checked;
                }
			
			
            } // if

        } // UpdateValues

        /// <summary>
        /// Reverse of UpdateValues: it accepts any Preference, not only the stored one, and does
        /// not replace userPreference.
        /// </summary>
        public void RefreshValues(Preference settings) {

            if(settings != null) {
                this.checkBox_Link.Checked 
                    = settings.UserPreferenceData.TestResult.Columns.Link.Visible;
                this.checkBox_Flag.Checked
                    = settings.UserPreferenceData.TestResult.Columns.Flag.Visible;
                this.checkBox_SetupName.Checked
                    = settings.UserPreferenceData.TestResult.Columns.SetupName.Visible;
                this.checkBox_Date.Checked
                    = settings.UserPreferenceData.TestResult.Columns.Date.Visible;
                this.checkBox_Count.Checked
                    = settings.UserPreferenceData.TestResult.Columns.Count.Visible;
                this.checkBox_DeviceId.Checked
                    = settings.UserPreferenceData.TestResult.Columns.DeviceId.Visible;
                this.checkBox_Remarks.Checked
                    = settings.UserPreferenceData.TestResult.Columns.Remarks.Visible; 
                this.checkBox_Parameters.Checked
                    = settings.UserPreferenceData.TestResult.Columns.Parameters.Visible; 

                // Widths are kept in Columns rather than in a control so UpdateValues can write
                // them back later.
                Columns.Link.Width = settings.UserPreferenceData.TestResult.Columns.Link.Width;
                Columns.Flag.Width = settings.UserPreferenceData.TestResult.Columns.Flag.Width;
                Columns.SetupName.Width 
                    = settings.UserPreferenceData.TestResult.Columns.SetupName.Width;
                Columns.Date.Width = settings.UserPreferenceData.TestResult.Columns.Date.Width;
                Columns.Count.Width = settings.UserPreferenceData.TestResult.Columns.Count.Width;
                Columns.DeviceId.Width 
                    = settings.UserPreferenceData.TestResult.Columns.DeviceId.Width;
                Columns.Remarks.Width 
                    = settings.UserPreferenceData.TestResult.Columns.Remarks.Width;
                Columns.Parameters.Width 
                    = settings.UserPreferenceData.TestResult.Columns.Parameters.Width;

            } // if

        } // RefreshValues

        /// <summary>
        /// Touches only the check boxes and Columns, not userPreference or the export settings; the
        /// defaults are saved only if UpdateValues runs afterwards.
        /// </summary>
        public void SetDefaultValues() {
            this.checkBox_Link.Checked
                = UserPreferenceData.DEFAULT_VISIBLE_LINK;
            this.checkBox_Flag.Checked
                = UserPreferenceData.DEFAULT_VISIBLE_FLAG;
            this.checkBox_SetupName.Checked
                = UserPreferenceData.DEFAULT_VISIBLE_SETUP_NAME;
            this.checkBox_Date.Checked
                = UserPreferenceData.DEFAULT_VISIBLE_DATE;
            this.checkBox_Count.Checked
                = UserPreferenceData.DEFAULT_VISIBLE_COUNT;
            this.checkBox_DeviceId.Checked
                = UserPreferenceData.DEFAULT_VISIBLE_DEVICE_ID;
            this.checkBox_Remarks.Checked
                = UserPreferenceData.DEFAULT_VISIBLE_REMARKS;
            this.checkBox_Parameters.Checked
                = UserPreferenceData.DEFAULT_VISIBLE_PARAMETERS;

            Columns.Link.Width
                = UserPreferenceData.DEFAULT_WIDTH_LINK;
            Columns.Flag.Width
                = UserPreferenceData.DEFAULT_WIDTH_FLAG;
            Columns.SetupName.Width
                = UserPreferenceData.DEFAULT_WIDTH_SETUP_NAME;
            Columns.Date.Width
                = UserPreferenceData.DEFAULT_WIDTH_DATE;
            Columns.Count.Width
                = UserPreferenceData.DEFAULT_WIDTH_COUNT;
            Columns.DeviceId.Width
                = UserPreferenceData.DEFAULT_WIDTH_DEVICE_ID;
            Columns.Remarks.Width
                = UserPreferenceData.DEFAULT_WIDTH_REMARKS;
            Columns.Parameters.Width
                = UserPreferenceData.DEFAULT_WIDTH_PARAMETERS;
        } // SetDefaultValues

        #endregion

        #region methods:override
        /// <summary>
        /// Runs base.OnLoad first, which raises the Load event, then applies FieldSetTraits to the
        /// panel holding the group box and check boxes.
        /// </summary>
        protected override void OnLoad(System.EventArgs e) {
            // delegate
            base.OnLoad(e);

            // update field set traits
            FieldSetTraits traits = new FieldSetTraits();
            traits.ApplyTo(this.ColumnsWindowPanel);
        }

        #endregion

        /// <summary>
        /// Releases the component container only on an explicit dispose, and only when it is
        /// non-null.
        /// </summary>
        protected override void Dispose( bool disposing ) {
            if( disposing ) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region attributes

        /// <summary>
        /// Set by SetValues and written by UpdateValues; null until SetValues runs.
        /// </summary>
        private Preference userPreference;
        /// <summary>
        /// Optional; when null, UpdateValues leaves the CSV and Excel export settings untouched.
        /// </summary>
        private ITestRecordingSetup testRecordingSetup;       
        
        /// <summary>
        /// Meta-collection of column-specs.
        /// </summary>
        private Profile.UserPreferenceData.TestResultWindow.TestResultColumns Columns
            = new Profile.UserPreferenceData.TestResultWindow.TestResultColumns();

		#endregion

		#region Windows Form Designer generated code
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.Windows.Forms.Panel ColumnsWindowPanel;
		private System.Windows.Forms.GroupBox ColumnsGroupBox;
		/// <summary>
		/// Besides column visibility, this box's state is copied into both export settings by
		/// UpdateValues.
		/// </summary>
		private System.Windows.Forms.CheckBox checkBox_Parameters;
		private System.Windows.Forms.CheckBox checkBox_DeviceId;
		private System.Windows.Forms.CheckBox checkBox_Link;
		private System.Windows.Forms.CheckBox checkBox_Count;
		private System.Windows.Forms.CheckBox checkBox_Remarks;
		private System.Windows.Forms.CheckBox checkBox_SetupName;
		private System.Windows.Forms.CheckBox checkBox_Date;
		private System.Windows.Forms.CheckBox checkBox_Flag;
		
		/// <summary>
		/// Not assigned in InitializeComponent, so it stays null unless set elsewhere; Dispose
		/// checks for that.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
            this.ColumnsWindowPanel = new System.Windows.Forms.Panel();
            this.ColumnsGroupBox = new System.Windows.Forms.GroupBox();
            this.checkBox_Parameters = new System.Windows.Forms.CheckBox();
            this.checkBox_DeviceId = new System.Windows.Forms.CheckBox();
            this.checkBox_Link = new System.Windows.Forms.CheckBox();
            this.checkBox_Count = new System.Windows.Forms.CheckBox();
            this.checkBox_Remarks = new System.Windows.Forms.CheckBox();
            this.checkBox_SetupName = new System.Windows.Forms.CheckBox();
            this.checkBox_Date = new System.Windows.Forms.CheckBox();
            this.checkBox_Flag = new System.Windows.Forms.CheckBox();
            this.ColumnsWindowPanel.SuspendLayout();
            this.ColumnsGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // ColumnsWindowPanel
            // 
            this.ColumnsWindowPanel.Controls.Add(this.ColumnsGroupBox);
            this.ColumnsWindowPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ColumnsWindowPanel.Location = new System.Drawing.Point(0, 0);
            this.ColumnsWindowPanel.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.ColumnsWindowPanel.Name = "ColumnsWindowPanel";
            this.ColumnsWindowPanel.Size = new System.Drawing.Size(472, 391);
            this.ColumnsWindowPanel.TabIndex = 2;
            // 
            // ColumnsGroupBox
            // 
            this.ColumnsGroupBox.Controls.Add(this.checkBox_Parameters);
            this.ColumnsGroupBox.Controls.Add(this.checkBox_DeviceId);
            this.ColumnsGroupBox.Controls.Add(this.checkBox_Link);
            this.ColumnsGroupBox.Controls.Add(this.checkBox_Count);
            this.ColumnsGroupBox.Controls.Add(this.checkBox_Remarks);
            this.ColumnsGroupBox.Controls.Add(this.checkBox_SetupName);
            this.ColumnsGroupBox.Controls.Add(this.checkBox_Date);
            this.ColumnsGroupBox.Controls.Add(this.checkBox_Flag);
            this.ColumnsGroupBox.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ColumnsGroupBox.Location = new System.Drawing.Point(10, 4);
            this.ColumnsGroupBox.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.ColumnsGroupBox.Name = "ColumnsGroupBox";
            this.ColumnsGroupBox.Padding = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.ColumnsGroupBox.Size = new System.Drawing.Size(451, 131);
            this.ColumnsGroupBox.TabIndex = 11;
            this.ColumnsGroupBox.TabStop = false;
            this.ColumnsGroupBox.Text = "Columns";
            // 
            // checkBox_Parameters
            // 
            this.checkBox_Parameters.AutoSize = true;
            this.checkBox_Parameters.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
            this.checkBox_Parameters.Location = new System.Drawing.Point(146, 91);
            this.checkBox_Parameters.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.checkBox_Parameters.Name = "checkBox_Parameters";
            this.checkBox_Parameters.Size = new System.Drawing.Size(103, 20);
            this.checkBox_Parameters.TabIndex = 8;
            this.checkBox_Parameters.Text = "Parameters";
            this.checkBox_Parameters.UseVisualStyleBackColor = true;
            // 
            // checkBox_DeviceId
            // 
            this.checkBox_DeviceId.AutoSize = true;
            this.checkBox_DeviceId.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
            this.checkBox_DeviceId.Location = new System.Drawing.Point(275, 59);
            this.checkBox_DeviceId.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.checkBox_DeviceId.Name = "checkBox_DeviceId";
            this.checkBox_DeviceId.Size = new System.Drawing.Size(88, 20);
            this.checkBox_DeviceId.TabIndex = 6;
            this.checkBox_DeviceId.Text = "Device ID";
            this.checkBox_DeviceId.UseVisualStyleBackColor = true;
            // 
            // checkBox_Link
            // 
            this.checkBox_Link.AutoSize = true;
            this.checkBox_Link.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
            this.checkBox_Link.Location = new System.Drawing.Point(15, 27);
            this.checkBox_Link.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.checkBox_Link.Name = "checkBox_Link";
            this.checkBox_Link.Size = new System.Drawing.Size(52, 20);
            this.checkBox_Link.TabIndex = 1;
            this.checkBox_Link.Text = "Link";
            this.checkBox_Link.UseVisualStyleBackColor = true;
            // 
            // checkBox_Count
            // 
            this.checkBox_Count.AutoSize = true;
            this.checkBox_Count.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
            this.checkBox_Count.Location = new System.Drawing.Point(146, 59);
            this.checkBox_Count.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.checkBox_Count.Name = "checkBox_Count";
            this.checkBox_Count.Size = new System.Drawing.Size(65, 20);
            this.checkBox_Count.TabIndex = 5;
            this.checkBox_Count.Text = "Count";
            this.checkBox_Count.UseVisualStyleBackColor = true;
            // 
            // checkBox_Remarks
            // 
            this.checkBox_Remarks.AutoSize = true;
            this.checkBox_Remarks.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
            this.checkBox_Remarks.Location = new System.Drawing.Point(15, 91);
            this.checkBox_Remarks.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.checkBox_Remarks.Name = "checkBox_Remarks";
            this.checkBox_Remarks.Size = new System.Drawing.Size(83, 20);
            this.checkBox_Remarks.TabIndex = 7;
            this.checkBox_Remarks.Text = "Remarks";
            this.checkBox_Remarks.UseVisualStyleBackColor = true;
            // 
            // checkBox_SetupName
            // 
            this.checkBox_SetupName.AutoSize = true;
            this.checkBox_SetupName.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
            this.checkBox_SetupName.Location = new System.Drawing.Point(275, 27);
            this.checkBox_SetupName.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.checkBox_SetupName.Name = "checkBox_SetupName";
            this.checkBox_SetupName.Size = new System.Drawing.Size(104, 20);
            this.checkBox_SetupName.TabIndex = 3;
            this.checkBox_SetupName.Text = "Setup Name";
            this.checkBox_SetupName.UseVisualStyleBackColor = true;
            // 
            // checkBox_Date
            // 
            this.checkBox_Date.AutoSize = true;
            this.checkBox_Date.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
            this.checkBox_Date.Location = new System.Drawing.Point(15, 59);
            this.checkBox_Date.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.checkBox_Date.Name = "checkBox_Date";
            this.checkBox_Date.Size = new System.Drawing.Size(58, 20);
            this.checkBox_Date.TabIndex = 4;
            this.checkBox_Date.Text = "Date";
            this.checkBox_Date.UseVisualStyleBackColor = true;
            // 
            // checkBox_Flag
            // 
            this.checkBox_Flag.AutoSize = true;
            this.checkBox_Flag.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
            this.checkBox_Flag.Location = new System.Drawing.Point(146, 27);
            this.checkBox_Flag.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.checkBox_Flag.Name = "checkBox_Flag";
            this.checkBox_Flag.Size = new System.Drawing.Size(52, 20);
            this.checkBox_Flag.TabIndex = 2;
            this.checkBox_Flag.Text = "Flag";
            this.checkBox_Flag.UseVisualStyleBackColor = true;
            // 
            // TestResultPreferenceUI
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ColumnsWindowPanel);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "TestResultPreferenceUI";
            this.Size = new System.Drawing.Size(472, 391);
            this.ColumnsWindowPanel.ResumeLayout(false);
            this.ColumnsGroupBox.ResumeLayout(false);
            this.ColumnsGroupBox.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion

    } // TestResultPreferenceUI
}
