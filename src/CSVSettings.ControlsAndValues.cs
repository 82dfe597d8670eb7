/*
 * Runs the CSV export settings dialog. It loads an ICSVDataExportSettings into radio buttons and
 * check boxes, rebuilds a text preview whenever a choice changes, and writes the choices back into
 * dataExportSettings when OK is pressed. Initialize attaches the change handlers, and
 * RefreshValues fills the controls, which fires those handlers. The handlers clear the preview
 * boxes, write each section again and pick the preview layout. Shared state includes
 * dataExportSettings, the last changed control (changeRadio or changeCheckBox), the setColor
 * highlight flag and bLockedState, which controls whether OK and Default can be used.
 */
namespace Agilent.B1500.Test.Operation
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using Agilent.B1500.Nls;
    using Agilent.B1500.Profile;
    using Agilent.B1500.Transport.CSVExport.ServiceInterface;

    /// <summary>
    /// Summary description for CSVSettings.
    /// </summary>
    public partial class CSVSettings : System.Windows.Forms.Form
    {
        /// <summary>
        /// Initializes the CSV File Settings dialog box.
        /// </summary>
        private void Initialize()
        {
            // Identification Section Controls
            this.identificationSectionHeading.Label.Text = "Identification section";
            // All three identification save-mode buttons share one handler. That handler enables
            // or disables the identification items and rebuilds the preview only for the button
            // that became checked.
            this.identificationSaveWith.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            this.identificationDoNotSave.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            this.identificationSaveAsSeparate.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            // Each item's check box gets a caption and the shared CheckBox_CheckedChanged handler.
            // After that, any change to it, whether by the user or by RefreshValues, clears and
            // rebuilds the whole preview.
            this.identificationSectionItem1.CheckBox.Text = "Setup title";
            this.identificationSectionItem1.CheckBox.CheckedChanged += new EventHandler(this.CheckBox_CheckedChanged);
            this.identificationSectionItem2.CheckBox.Text = "Classic test name";
            this.identificationSectionItem2.CheckBox.CheckedChanged += new EventHandler(this.CheckBox_CheckedChanged);
            this.identificationSectionItem3.CheckBox.Text = "Application test name";
            this.identificationSectionItem3.CheckBox.CheckedChanged += new EventHandler(this.CheckBox_CheckedChanged);
            this.identificationSectionItem4.CheckBox.Text = "Test date";
            this.identificationSectionItem4.CheckBox.CheckedChanged += new EventHandler(this.CheckBox_CheckedChanged);
            this.identificationSectionItem5.CheckBox.Text = "Test time";
            this.identificationSectionItem5.CheckBox.CheckedChanged += new EventHandler(this.CheckBox_CheckedChanged);
            this.identificationSectionItem6.CheckBox.Text = "Device ID";
            this.identificationSectionItem6.CheckBox.CheckedChanged += new EventHandler(this.CheckBox_CheckedChanged);
            this.identificationSectionItem7.CheckBox.Text = "Count";
            this.identificationSectionItem7.CheckBox.CheckedChanged += new EventHandler(this.CheckBox_CheckedChanged);
            this.identificationSectionItem8.CheckBox.Text = "Flags";
            this.identificationSectionItem8.CheckBox.CheckedChanged += new EventHandler(this.CheckBox_CheckedChanged);
            this.identificationSectionItem9.CheckBox.Text = "Remarks";
            this.identificationSectionItem9.CheckBox.CheckedChanged += new EventHandler(this.CheckBox_CheckedChanged);
            this.identificationSectionItem10.CheckBox.Text = "Parameters";
            // The Parameters item is wired like the others, but
            // EnableIdentificationsectionControls sets its Enabled state from a separate flag.
            this.identificationSectionItem10.CheckBox.CheckedChanged += new EventHandler(this.CheckBox_CheckedChanged);

            // Setup Data Section Controls
            this.setupSectionHeading.Label.Text = "Setup data section";
            // The setup save-mode buttons go to the same radio handler as the identification ones.
            // Only setupDataDoNotSave changes which setup items are enabled.
            this.setupDataSaveWith.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            this.setupDataDoNotSave.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            this.setupDataSaveAsSeparate.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            this.setupSectionItem1.CheckBox.Text = "Tag information";
            this.setupSectionItem1.CheckBox.CheckedChanged += new EventHandler(this.CheckBox_CheckedChanged);
            this.setupSectionItem2.CheckBox.Text = "Test parameters";
            this.setupSectionItem2.CheckBox.CheckedChanged += new EventHandler(this.CheckBox_CheckedChanged);
            this.setupSectionItem3.CheckBox.Text = "DUT parameters";
            this.setupSectionItem3.CheckBox.CheckedChanged += new EventHandler(this.CheckBox_CheckedChanged);
            this.setupSectionItem4.CheckBox.Text = "Analysis setup";
            this.setupSectionItem4.CheckBox.CheckedChanged += new EventHandler(this.CheckBox_CheckedChanged);

            // Measurement Data Section Controls
            this.measurmentSectionHeading.Label.Text = "Measurement data section";
            // The measurement data section has no save-mode buttons, so its items are only ever
            // enabled or disabled by the designer settings and never by the radio handler.
            this.measurmentSectionItem1.CheckBox.Text = "Tag information";
            this.measurmentSectionItem1.CheckBox.CheckedChanged += new EventHandler(this.CheckBox_CheckedChanged);
            this.measurmentSectionItem2.CheckBox.Text = "Data names";
            this.measurmentSectionItem2.CheckBox.CheckedChanged += new EventHandler(this.CheckBox_CheckedChanged);
            this.measurmentSectionItem3.CheckBox.Text = "Data units";
            this.measurmentSectionItem3.CheckBox.CheckedChanged += new EventHandler(this.CheckBox_CheckedChanged);
            this.measurmentSectionItem4.CheckBox.Text = "Size";
            this.measurmentSectionItem4.CheckBox.CheckedChanged += new EventHandler(this.CheckBox_CheckedChanged);

            // Data Value
            this.dataValueHeading.Label.Text = "Data values";
            // The data value items also rebuild the preview through CheckBox_CheckedChanged. Items
            // 1 to 7 map to DataValue properties, while item 8 maps to
            // MeasurementDataSectionTwoDimensionalArray in both RefreshValues and UpdateValues.
            this.dataValueItem1.CheckBox.Text = "Data assigned to X-Y Graph";     
            this.dataValueItem1.CheckBox.CheckedChanged += new EventHandler(this.CheckBox_CheckedChanged);
            this.dataValueItem2.CheckBox.Text = "Data assigned to List Display";
            this.dataValueItem2.CheckBox.CheckedChanged += new EventHandler(this.CheckBox_CheckedChanged);
            this.dataValueItem3.CheckBox.Text = "Data assigned to Parameter Display";
            this.dataValueItem3.CheckBox.CheckedChanged += new EventHandler(this.CheckBox_CheckedChanged);
            this.dataValueItem4.CheckBox.Text = "User function defined but not displayed";
            this.dataValueItem4.CheckBox.CheckedChanged += new EventHandler(this.CheckBox_CheckedChanged);
            this.dataValueItem5.CheckBox.Text = "Analysis function defined but not displayed";
            this.dataValueItem5.CheckBox.CheckedChanged += new EventHandler(this.CheckBox_CheckedChanged);
            this.dataValueItem6.CheckBox.Text = "Any data referred to by the user function but not directly displayed";
            this.dataValueItem6.CheckBox.CheckedChanged += new EventHandler(this.CheckBox_CheckedChanged);
            this.dataValueItem7.CheckBox.Text = "Any data referred to by the analysis function but not directly displayed";
            this.dataValueItem7.CheckBox.CheckedChanged += new EventHandler(this.CheckBox_CheckedChanged);
            this.dataValueItem8.CheckBox.Text = "Data is displayed by two dimensional array";
            this.dataValueItem8.CheckBox.CheckedChanged += new EventHandler(this.CheckBox_CheckedChanged);
            // Only the heading caption is set here. The delimiter, quotation and orientation
            // buttons are not given handlers in this method.
            this.miscHeading.Label.Text = "Miscellaneous settings";
        }

        /// <summary>
        /// Sets the text color and font to RED and BOLD.
        /// </summary>
        private void setTextColor()
        {
            // The flag records that red bold formatting is active, so resetTextColor knows whether
            // it has anything to undo.
            this.setColor = true;
            // Only textBoxAll has its selection collapsed first. With a zero-length selection, the
            // colour and font apply at the caret, so they affect text inserted afterwards rather
            // than existing text.
            this.textBoxAll.SelectionLength = 0;
            this.textBoxAll.SelectionColor= Color.Red;
            this.textBoxMain.SelectionColor=  Color.Red;
            this.textBoxSeparate.SelectionColor = Color.Red;
            Font font = new Font("Tahoma", 10, FontStyle.Bold); // not disposed: Mono's RichTextBox keeps using the Font it is given
            {
                // One Font instance is shared by all three boxes, so all three get the same
                // 10-point bold Tahoma.
                this.textBoxAll.SelectionFont = font;
                this.textBoxMain.SelectionFont = font;
                this.textBoxSeparate.SelectionFont = font;
            }
        }

        /// <summary>
        /// Reverts the text color and font to BLACK and Regular.
        /// </summary>
        private void resetTextColor()
        {
            // If red bold was never set, this method does nothing. Calling it twice in a row is
            // therefore harmless.
            if (this.setColor)
            {
                this.textBoxAll.SelectionLength = 0;
                this.textBoxAll.SelectionColor = Color.Black;
                this.textBoxMain.SelectionColor = Color.Black;
                this.textBoxSeparate.SelectionColor = Color.Black;

                Font font = new Font("Tahoma", 10, FontStyle.Regular); // not disposed: Mono's RichTextBox keeps using the Font it is given
                {
                    this.textBoxAll.SelectionFont = font;
                    this.textBoxMain.SelectionFont = font;
                    this.textBoxSeparate.SelectionFont = font;
                }
                
                // Clearing the flag pairs this method with setTextColor: each set is undone by at
                // most one reset.
                this.setColor = false;
            }
        }

        /// <summary>
        /// View the perview textbox based on the data saving mode
        /// </summary>
        private void previewType()
        {
            // Setup Data can either be saved together with measurement data or saved 
            // in a sepaarate file. Identification data can also either be saved together
            // with measurement data or saved in a senarate file.
            if ((this.identificationSaveAsSeparate.Checked == true) ||
                this.setupDataSaveAsSeparate.Checked == true)
            {
                // If either section is saved as a separate file, the tabbed preview replaces the
                // single combined box. For example, identification "save as separate" plus setup
                // "save with" still shows the tabs.
                this.previewTabControl.Visible = true;
                this.textBoxAll.Visible = false;
            }
            else
            {
                // Only when neither section is redirected to its own file does the single
                // textBoxAll preview show, with the tab control hidden.
                this.textBoxAll.Visible = true;
                this.previewTabControl.Visible = false;
            }
            
        }

        /// <summary>
        /// Handle all item's CheckedChanged event.
        /// </summary>
        /// <param name="sender">CheckBox.</param>
        /// <param name="e">Event Args.</param>
        private void CheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // The current cursor is saved so the finally block can restore it after the wait
            // cursor, even if writing a section throws.
            Cursor cursor = System.Windows.Forms.Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            // The check box that changed is recorded and changeRadio is cleared, so exactly one of
            // the two fields names the control behind the current rebuild.
            this.changeCheckBox = (CheckBox)sender;
            this.changeRadio = null;

            // All three boxes are cleared before writing, so each rebuild starts from empty text
            // instead of adding to the previous preview.
            try
            {
                // Clear textbox control
                this.textBoxAll.Clear();
                this.textBoxSeparate.Clear();
                this.textBoxMain.Clear();

                // Identify the delimiter used
                this.SetDelimiter();

                // Identify the quotation used
                this.SetQuotation();

                // Identification section
                this.WriteFormattedIdentificationSectionData();

                // Setup Data section
                this.WriteSetupDataSection();

                // Measurement Data section
                this.WriteMeasurementdataSection();
                // The layout is chosen after all sections are written, so the visible box or tabs
                // match the current save-mode buttons.
                this.previewType();
                
            }
            finally
            {
                // The original cursor is restored whether or not the rebuild above succeeded.
                Cursor.Current = cursor;
            }            
        }        

        /// <summary>
        /// Handle all item's RadioButton Checked changed event.
        /// </summary>
        /// <param name="sender">RadioButton.</param>
        /// <param name="e">Event Args.</param>
        private void RadioButton_CheckedChanged(object sender, EventArgs e)
        {
            Cursor cursor = System.Windows.Forms.Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            try
            {
                // Search position for the highlighting loops below. It starts at 0 and becomes -1
                // when no further match exists.
                int findIndex = 0;

                // This handler can also be attached to non-RadioButton controls. In that case the
                // cast is skipped and nothing but the cursor change happens.
                if (sender is RadioButton)
                {
                    // Mirrors CheckBox_CheckedChanged: the radio that fired is recorded and
                    // changeCheckBox is cleared.
                    this.changeRadio = (RadioButton)sender;
                    this.changeCheckBox = null;

                    //Enable or Disable controls based on the IdentificationDoNotSave mode
                    if (this.changeRadio.Equals(this.identificationDoNotSave))
                    {
                        // When DoNotSave becomes checked, items 1 to 9 are disabled. When it is
                        // cleared, they are enabled again. In both cases the Parameters item gets
                        // whatever GetParametersSelectionEnable returns.
                        if (this.identificationDoNotSave.Checked)
                        {
                            this.EnableIdentificationsectionControls(false, GetParametersSelectionEnable());
                        }
                        else
                        {
                            this.EnableIdentificationsectionControls(true, GetParametersSelectionEnable());
                        }
                    }
                    else if (this.changeRadio.Equals(this.identificationSaveWith) ||
                             this.changeRadio.Equals(this.identificationSaveAsSeparate))
                    {
                        // This runs for both the button that was cleared and the one that was
                        // checked. Items stay enabled as long as either the save-with or the
                        // save-as-separate mode is on.
                        if(this.identificationSaveWith.Checked || 
                           this.identificationSaveAsSeparate.Checked)
                        {
                            this.EnableIdentificationsectionControls(true, GetParametersSelectionEnable());
                        }
                        else
                        {
                            this.EnableIdentificationsectionControls(false, GetParametersSelectionEnable());
                        }
                    }

                    //Enable or Disable controls based on the SetupDataDoNotSave mode
                    if (this.changeRadio.Equals(this.setupDataDoNotSave))
                    {
                        // Only the DoNotSave button switches the four setup items. Moving between
                        // save-with and save-as-separate leaves them as they were.
                        if (this.setupDataDoNotSave.Checked)
                        {
                            this.EnableSetupsectionControls(false);
                        }
                        else
                        {
                            this.EnableSetupsectionControls(true);
                        }
                    }

                    // A checked-group change raises CheckedChanged on both the button losing the
                    // check and the button gaining it. This guard makes the rebuild run once per
                    // switch, for the newly checked button.
                    if (this.changeRadio.Checked == true)
                    {
                        // Clear textbox control
                        this.textBoxAll.Clear();
                        this.textBoxSeparate.Clear();
                        this.textBoxMain.Clear();

                        // Identify the delimiter used
                        this.SetDelimiter();
                        
                        // Identify the quotation used
                        this.SetQuotation();

                        // Identification section
                        this.WriteFormattedIdentificationSectionData();
                        
                        // Setup Data section
                        this.WriteSetupDataSection();

                        // Measurement Data section
                        this.WriteMeasurementdataSection();

                        // check that any highlighted text if there is do it again
                        if ((this.changeRadio.Equals(this.singleQuote) && this.singleQuote.Checked) ||
                                (this.changeRadio.Equals(this.doubleQuote) && this.doubleQuote.Checked))
                        {
                            // After a switch to single or double quotes, every occurrence of the
                            // current prefixQuotation is turned red bold. The text is searched in
                            // the two tabbed boxes when either section is separate, and in
                            // textBoxAll otherwise.
                            if ((this.identificationSaveAsSeparate.Checked) ||
                                (this.setupDataSaveAsSeparate.Checked))
                            {
                                // Find returns -1 when nothing more matches, which ends the loop.
                                // Each successful Find also selects the match, so the colour and
                                // font lines below apply only to that match.
                                while (findIndex >= 0)
                                {
                                    // For example, with prefixQuotation "'" and text "'a','b'",
                                    // Find returns 0, then 2, 4 and 6 for later starts, and
                                    // finally -1.
                                    findIndex = this.textBoxSeparate.Find(this.prefixQuotation, findIndex, RichTextBoxFinds.None);

                                    // check the is more text 
                               
                                    if (findIndex >= 0)
                                    {
                                        this.textBoxSeparate.SelectionColor = Color.Red;

                                        Font font = new Font("Tahoma", 10, FontStyle.Bold); // not disposed: Mono's RichTextBox keeps using the Font it is given
                                        {
                                            this.textBoxSeparate.SelectionFont = font;
                                        }

                                        // Moving one past the match start makes the next Find
                                        // search beyond the current match. Without this step the
                                        // loop would find the same position forever.
                                        findIndex += 1;
                                    }
                                }

                                // The search position is reset before textBoxMain is scanned,
                                // because the first loop left it at -1, which would end this loop
                                // at once.
                                findIndex = 0;
                                while (findIndex >= 0)
                                {
                                    findIndex = this.textBoxMain.Find(this.prefixQuotation, findIndex, RichTextBoxFinds.None);

                                    // check the is more text 
                                    if (findIndex >= 0)
                                    {
                                        this.textBoxMain.SelectionColor = Color.Red;

                                        Font font = new Font("Tahoma", 10, FontStyle.Bold); // not disposed: Mono's RichTextBox keeps using the Font it is given
                                        {
                                            this.textBoxMain.SelectionFont = font;
                                        }

                                        findIndex += 1;
                                    }
                                }
                            }
                            else
                            {
                                // Find text
                                while (findIndex >= 0)
                                {
                                    // This is the same loop as above, applied to the combined
                                    // preview when no section is redirected.
                                    findIndex = this.textBoxAll.Find(this.prefixQuotation, findIndex, RichTextBoxFinds.None);

                                    // check the is more text 
                                    if (findIndex >= 0)
                                    {
                                        this.textBoxAll.SelectionColor = Color.Red;

                                        Font font = new Font("Tahoma", 10, FontStyle.Bold); // not disposed: Mono's RichTextBox keeps using the Font it is given
                                        {
                                            this.textBoxAll.SelectionFont = font;
                                        }
                                        findIndex += 1;
                                    }
                                }
                            }
                        }

                        // View the preview section
                        
                        this.previewType();
                    }
                }
            }
            finally
            {
                // The cursor is restored even when the handler returned without rebuilding, for
                // example when the radio was the one being cleared.
                Cursor.Current = cursor;
            }
        }
        
        /// <summary>
        /// Handle Cancel button click event.
        /// </summary>
        /// <param name="sender">Button</param>
        /// <param name="e">EventArgs</param>
        private void cancelBtn_Click(object sender, EventArgs e)
        {
            // DialogResult is set before Close, so a caller using ShowDialog sees Cancel and
            // dataExportSettings keeps whatever UpdateValues last stored.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Handle ok button click event.
        /// </summary>
        /// <param name="sender">Button</param>
        /// <param name="e">EventArgs</param>
        private void okBtn_Click(object sender, EventArgs e)
        {
            // The control values are copied into dataExportSettings before the dialog closes with
            // OK, so the caller reads the updated settings.
            this.UpdateValues();
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Refreshes values in the dialog box with the given.
        /// Export settings
        /// </summary>
        /// <param name="settings">Export settings.</param>
        private void RefreshValues(ICSVDataExportSettings settings)
        {
            // A null argument skips all updates and falls through to the ArgumentNullException at
            // the end.
            if (settings != null)
            {
                // Identification Section

                this.GetIdentificationSaveMode(settings);
                // Setting Checked raises CheckedChanged only when the value actually changes. Each
                // real change rebuilds the preview, so loading one object may rebuild it several
                // times.
                this.identificationSectionItem1.CheckBox.Checked = settings.IdentificationSetupTitle;
                this.identificationSectionItem2.CheckBox.Checked = settings.IdentificationClassicTestName;
                this.identificationSectionItem3.CheckBox.Checked = settings.IdentificationApplicationTestName;
                this.identificationSectionItem4.CheckBox.Checked = settings.IdentificationTestDate;
                this.identificationSectionItem5.CheckBox.Checked = settings.IdentificationTestTime;
                this.identificationSectionItem6.CheckBox.Checked = settings.IdentificationDeviceID;
                this.identificationSectionItem7.CheckBox.Checked = settings.IdentificationCount;
                this.identificationSectionItem8.CheckBox.Checked = settings.IdentificationFlags;
                this.identificationSectionItem9.CheckBox.Checked = settings.IdentificationRemarks;
                this.identificationSectionItem10.CheckBox.Checked = settings.IdentificationParameters;
                
                // Setup Data Section

                this.GetSetupDataSaveMode(settings);
                this.setupSectionItem1.CheckBox.Checked = settings.SetupDataSectionTagInformation;
                this.setupSectionItem2.CheckBox.Checked = settings.SetupDataSectionTestParameters;
                this.setupSectionItem3.CheckBox.Checked = settings.SetupDataSectionDUTParameters;
                this.setupSectionItem4.CheckBox.Checked = settings.SetupDataSectionAnalysisSetup;

                // Measurement Data Section
                
                this.measurmentSectionHeading.Label.Text = "Measurement data section";
                this.measurmentSectionItem1.CheckBox.Checked = settings.MeasurementDataSectionTagInformation;
                this.measurmentSectionItem2.CheckBox.Checked = settings.MeasurementDataSectionDatanames;
                this.measurmentSectionItem3.CheckBox.Checked = settings.MeasurementDataSectionDataUnits;
                this.measurmentSectionItem4.CheckBox.Checked = settings.MeasurementDataSectionDimensions;
                               
                // Data Values

                this.dataValueItem1.CheckBox.Checked = settings.DataValueXYGraph;
                this.dataValueItem2.CheckBox.Checked = settings.DataValueListDisplay;
                this.dataValueItem3.CheckBox.Checked = settings.DataValueParameterDisplay;
                this.dataValueItem4.CheckBox.Checked = settings.DataValueUserFunctionDefined;
                this.dataValueItem5.CheckBox.Checked = settings.DataValueAnalysisFunctionDefined;
                this.dataValueItem6.CheckBox.Checked = settings.DataValueUserFunctionIndirect;
                this.dataValueItem7.CheckBox.Checked = settings.DataValueAnalysisFunctionIndirect;
                this.dataValueItem8.CheckBox.Checked = settings.MeasurementDataSectionTwoDimensionalArray;

                // Miscellaneous Settings
                this.SetOrientation(settings.DataValueOrientation);
                this.SetQuotation(settings.Quotation);
                this.SetDelimiter(settings.Delimiter);

                // The stored lock state is applied again, so loading defaults or other settings
                // never re-enables OK and Default while the dialog is locked.
                this.ApplyLocking(this.bLockedState);
                return;
            }            
            // Reached only for null settings, because the non-null path returns above.
            throw new ArgumentNullException();
       
        }
       
        /// <summary>
        /// Enables or disables the OK and Default buttons based on the locking state.
        /// </summary>
        /// <param name="bLocking">Blocked state.</param>
        public void ApplyLocking(bool bLocking)
        {
            // The value is stored before the buttons are updated, so RefreshValues can apply the
            // same state again later.
            this.bLockedState = bLocking;
            if (this.bLockedState == true)
            {
                this.okBtn.Enabled = false;
                this.dfltBtn.Enabled = false;
            }
            else
            {
                this.okBtn.Enabled = true;
                this.dfltBtn.Enabled = true;
            }

        }

        /// <summary>
        /// Stores the current values in the export settings.
        /// </summary>
        private void UpdateValues()
        {
            // Identification Section

            this.dataExportSettings.IdentificationSectionSaveMode = this.SetIdentificationSaveMode();
            // SetIdentificationSaveMode, in the line above, also sets IdentificationSectionTurnOn
            // and IdentificationRedirectData as a side effect. The section's item values follow
            // it.
            this.dataExportSettings.IdentificationSetupTitle = this.identificationSectionItem1.CheckBox.Checked;
            this.dataExportSettings.IdentificationClassicTestName = this.identificationSectionItem2.CheckBox.Checked;
            this.dataExportSettings.IdentificationApplicationTestName = this.identificationSectionItem3.CheckBox.Checked;
            this.dataExportSettings.IdentificationTestDate = this.identificationSectionItem4.CheckBox.Checked;
            this.dataExportSettings.IdentificationTestTime = this.identificationSectionItem5.CheckBox.Checked;
            this.dataExportSettings.IdentificationDeviceID = this.identificationSectionItem6.CheckBox.Checked;
            this.dataExportSettings.IdentificationCount = this.identificationSectionItem7.CheckBox.Checked;
            this.dataExportSettings.IdentificationFlags = this.identificationSectionItem8.CheckBox.Checked;
            this.dataExportSettings.IdentificationRemarks = this.identificationSectionItem9.CheckBox.Checked;
            this.dataExportSettings.IdentificationParameters = this.identificationSectionItem10.CheckBox.Checked;

            // Indicate to the export code whether the test result parameters column
            // is being displayed in the test result window
            if (preference != null) dataExportSettings.IsExportParameters = preference.UserPreferenceData.TestResult.Columns.Parameters.Visible;
            
            // As with identification, this call sets SetupDataSectionTurnOn and
            // SetupDataSectionRedirect as well as returning the mode. When preference is null,
            // IsExportParameters above keeps its earlier value.
            this.dataExportSettings.SetupDataSectionSaveMode = this.SetSetupDataSaveMode();
            this.dataExportSettings.SetupDataSectionTagInformation = this.setupSectionItem1.CheckBox.Checked;
            this.dataExportSettings.SetupDataSectionTestParameters = this.setupSectionItem2.CheckBox.Checked;
            this.dataExportSettings.SetupDataSectionDUTParameters = this.setupSectionItem3.CheckBox.Checked;
            this.dataExportSettings.SetupDataSectionAnalysisSetup = this.setupSectionItem4.CheckBox.Checked;

            dataExportSettings.MeasurementDataSectionTagInformation = this.measurmentSectionItem1.CheckBox.Checked;
            dataExportSettings.MeasurementDataSectionDatanames = this.measurmentSectionItem2.CheckBox.Checked;
            dataExportSettings.MeasurementDataSectionDataUnits = this.measurmentSectionItem3.CheckBox.Checked;
            dataExportSettings.MeasurementDataSectionDimensions = this.measurmentSectionItem4.CheckBox.Checked;
                       
            dataExportSettings.DataValueXYGraph = this.dataValueItem1.CheckBox.Checked;
            dataExportSettings.DataValueListDisplay = this.dataValueItem2.CheckBox.Checked;
            dataExportSettings.DataValueParameterDisplay = this.dataValueItem3.CheckBox.Checked;
            dataExportSettings.DataValueUserFunctionDefined = this.dataValueItem4.CheckBox.Checked;
            dataExportSettings.DataValueAnalysisFunctionDefined = this.dataValueItem5.CheckBox.Checked;
            dataExportSettings.DataValueUserFunctionIndirect = this.dataValueItem6.CheckBox.Checked;
            dataExportSettings.DataValueAnalysisFunctionIndirect = this.dataValueItem7.CheckBox.Checked;
            dataExportSettings.MeasurementDataSectionTwoDimensionalArray = this.dataValueItem8.CheckBox.Checked;

            // Orientation is stored from the row and column buttons, with row checked first.
            if (this.rowWise.Checked == true)
            {
                dataExportSettings.DataValueOrientation = EOrientation.RowInMeasNo;
            }
            else if (this.columnWise.Checked == true)
            {
                dataExportSettings.DataValueOrientation = EOrientation.ColumnInMeasNo;
            }
            else
            {
                // If neither orientation button is checked, row orientation is stored, matching
                // the row case.
                dataExportSettings.DataValueOrientation = EOrientation.RowInMeasNo;
            }

            // Quotation and delimiter are read from their buttons, with fallbacks to NoQuote and
            // Comma.
            dataExportSettings.Quotation = this.GetCurrentQuotation();
            dataExportSettings.Delimiter = this.GetCurrentDelimiter();   
        }
       
        /// <summary>
        /// Refreshes values in the dialog box with the default
        /// Export settings
        /// </summary>
        private void RefreshDefaultValues()
        {
            // The defaults pass through the same RefreshValues path, so they fire the same
            // handlers and respect the same lock state. dataExportSettings itself changes only
            // when OK runs UpdateValues.
            ICSVDataExportSettings settings = this.dataExportSettings.DefaultSettings;
            this.RefreshValues(settings);
        }

        // Setup Data Save Mode

        /// <summary>
        /// Gets the Mode based on given settings.
        /// </summary>
        /// <param name="settings">Export Settings.</param>
        private void GetSetupDataSaveMode(ICSVDataExportSettings settings)
        {
            // Maps the stored mode to one checked button and also sets SetupDataSectionTurnOn and
            // SetupDataSectionRedirect on dataExportSettings, even when settings is another object
            // such as the defaults.
            switch (settings.SetupDataSectionSaveMode)
            {
                // save with measurement data
                case ESaveMode.SaveWithMeasurementData:
                    this.setupDataSaveWith.Checked = true;
                    // Save-with means the section is written (TurnOn true) into the same file as
                    // the measurement data (Redirect false).
                    this.dataExportSettings.SetupDataSectionTurnOn = true;
                    this.dataExportSettings.SetupDataSectionRedirect = false;
                    break;

                // do not save
                case ESaveMode.DoNotSave:
                    this.setupDataDoNotSave.Checked = true;
                    this.dataExportSettings.SetupDataSectionTurnOn = false;
                    this.dataExportSettings.SetupDataSectionRedirect = false;
                    break;

                // save as a separate file
                case ESaveMode.SaveSetupDataAsSeparate:
                    // Separate means the section is written (TurnOn true) but redirected to its
                    // own file (Redirect true).
                    this.setupDataSaveAsSeparate.Checked = true;
                    this.dataExportSettings.SetupDataSectionTurnOn = true;
                    this.dataExportSettings.SetupDataSectionRedirect = true;
                    break;

                // Any unlisted mode value is treated like save-with-measurement-data.
                default:
                    this.setupDataSaveWith.Checked = true;
                    this.dataExportSettings.SetupDataSectionTurnOn = true;
                    this.dataExportSettings.SetupDataSectionRedirect = false;
                    break;
            }
        }

        /// <summary>
        /// Sets the Setup Data Mode based on the radio buttons selected
        /// by the user
        /// </summary>
        private ESaveMode SetSetupDataSaveMode()
        {
            // The starting value is replaced in every branch below. It only states the default for
            // the save-with case.
            ESaveMode localSaveMode = ESaveMode.SaveWithMeasurementData;

            // save with measurement data
            if (this.setupDataSaveWith.Checked == true)
            {
                this.dataExportSettings.SetupDataSectionTurnOn = true;
                this.dataExportSettings.SetupDataSectionRedirect = false;
                localSaveMode = ESaveMode.SaveWithMeasurementData;
            }
            
            // do not save
            else if (this.setupDataDoNotSave.Checked == true)
            {
                this.dataExportSettings.SetupDataSectionTurnOn = false;
                this.dataExportSettings.SetupDataSectionRedirect = false;
                localSaveMode = ESaveMode.DoNotSave;
            }

            // save as a separate file
            else
            {
                // Any state that is not save-with or do-not-save, including no button checked,
                // lands here. It checks the separate button so the controls match the returned
                // mode.
                this.setupDataSaveAsSeparate.Checked = true;
                this.dataExportSettings.SetupDataSectionTurnOn = true;
                this.dataExportSettings.SetupDataSectionRedirect = true;
                localSaveMode = ESaveMode.SaveSetupDataAsSeparate;
            }

            return localSaveMode;
        }

        // Identification Save Mode

        /// <summary>
        /// Gets the Mode based on given settings.
        /// </summary>
        /// <param name="settings">Export Settings.</param>
        private void GetIdentificationSaveMode(ICSVDataExportSettings settings)
        {
            // Identification uses the same ESaveMode values as setup data, including
            // SaveSetupDataAsSeparate for its separate-file case. The flags written here are
            // IdentificationSectionTurnOn and IdentificationRedirectData.
            switch (settings.IdentificationSectionSaveMode)
            {
                // save with measurement data
                case ESaveMode.SaveWithMeasurementData:
                    this.identificationSaveWith.Checked = true;
                    this.dataExportSettings.IdentificationSectionTurnOn = true;
                    this.dataExportSettings.IdentificationRedirectData = false;
                    break;

                // do not save
                case ESaveMode.DoNotSave:
                    this.identificationDoNotSave.Checked = true;
                    this.dataExportSettings.IdentificationSectionTurnOn = false;
                    this.dataExportSettings.IdentificationRedirectData = false;
                    break;

                // save as a separate file
                case ESaveMode.SaveSetupDataAsSeparate:
                    // Separate means the identification section is on and redirected. For example,
                    // loading SaveSetupDataAsSeparate checks identificationSaveAsSeparate and sets
                    // both flags to true.
                    this.identificationSaveAsSeparate.Checked = true;
                    this.dataExportSettings.IdentificationSectionTurnOn = true;
                    this.dataExportSettings.IdentificationRedirectData = true;
                    break;

                default:
                    this.identificationSaveWith.Checked = true;
                    this.dataExportSettings.IdentificationSectionTurnOn = true;
                    this.dataExportSettings.IdentificationRedirectData = false;
                    break;
            }
        }

        /// <summary>
        /// Sets the Identification Save Mode based on the radio buttons selected
        /// by the user.
        /// </summary>
        /// <returns> Mode selected.</returns>
        private ESaveMode SetIdentificationSaveMode()
        {
            // Unlike the setup version, the fallback branch here does not check the separate
            // button. It only stores the flags and the mode.
            ESaveMode localSaveMode = ESaveMode.SaveWithMeasurementData;

            // Save with Measurement
            if (this.identificationSaveWith.Checked == true)
            {
                this.dataExportSettings.IdentificationSectionTurnOn = true;
                this.dataExportSettings.IdentificationRedirectData = false;
                localSaveMode = ESaveMode.SaveWithMeasurementData;
            }

            // do not save
            else if (this.identificationDoNotSave.Checked == true)
            {
                this.dataExportSettings.IdentificationSectionTurnOn = false;
                this.dataExportSettings.IdentificationRedirectData = false;
                localSaveMode = ESaveMode.DoNotSave;
            }

            // Save as separate
            else
            {
                this.dataExportSettings.IdentificationSectionTurnOn = true;
                this.dataExportSettings.IdentificationRedirectData = true;
                // The separate-file case for identification is stored as SaveSetupDataAsSeparate,
                // the value GetIdentificationSaveMode maps back to identificationSaveAsSeparate.
                localSaveMode = ESaveMode.SaveSetupDataAsSeparate;
            }

            return localSaveMode;
        }
        
        // EDelimiter

        /// <summary>
        /// Gets the currently selected EDelimiter in left aligned window
        /// </summary>
        /// <returns>EDelimiter</returns>
        private EDelimiter GetCurrentDelimiter()
        {
            // Comma is both the default and the result when none of the three delimiter buttons is
            // checked.
            EDelimiter delimiter = EDelimiter.Comma;
            if (this.commaDelimiter.Checked == true)
            {
                delimiter = EDelimiter.Comma;
            }
            else if (this.tabDelimiter.Checked == true)
            {
                delimiter = EDelimiter.Tab;
            }
            else if (this.spaceDelimiter.Checked == true)
            {
                delimiter = EDelimiter.Space;
            }

            return delimiter;
        }

        /// <summary>
        /// Sets the EDelimiter adopted by the left aligned window.
        /// </summary>
        /// <param name="delimiter">EDelimiter.</param>
        private void SetDelimiter(EDelimiter delimiter)
        {
            // Checking one button is expected to clear the others in its group. Any value outside
            // the three known delimiters selects comma.
            switch (delimiter)
            {
                case EDelimiter.Comma:
                    this.commaDelimiter.Checked = true;
                    break;

                case EDelimiter.Space:
                    this.spaceDelimiter.Checked = true;
                    break;

                case EDelimiter.Tab:
                    this.tabDelimiter.Checked = true;
                    break;

                default:
                    this.commaDelimiter.Checked = true;
                    break;
            }
        }

        // EQuotation

        /// <summary>
        /// Gets the currently selected EQuotation in left aligned window
        /// </summary>
        /// <returns>EQuotation</returns>
        private EQuotation GetCurrentQuotation()
        {
            // NoQuote is returned when no quotation button is checked, as well as when noQuote
            // itself is checked.
            EQuotation currentQuote = EQuotation.NoQuote;

            if (this.singleQuote.Checked == true)
            {
                currentQuote = EQuotation.SingleQuote;
            }
            else if (this.doubleQuote.Checked == true)
            {
                currentQuote = EQuotation.DoubleQuote;
            }
            else if (this.noQuote.Checked == true)
            {
                currentQuote = EQuotation.NoQuote;
            }

            return currentQuote;
        }

        /// <summary>
        /// Sets the EQuotation adopted by the left aligned window.
        /// </summary>
        /// <param name="quote">EQuotation</param>
        private void SetQuotation(EQuotation quote)
        {
            // This is the overload that selects a button from a value, called by RefreshValues.
            // The parameterless SetQuotation used by the preview handlers is a separate member.
            switch (quote)
            {
                case EQuotation.DoubleQuote:
                    this.doubleQuote.Checked = true;
                    break;

                case EQuotation.SingleQuote:
                    this.singleQuote.Checked = true;
                    break;

                case EQuotation.NoQuote:
                    this.noQuote.Checked = true;
                    break;

                default:
                    this.noQuote.Checked = true;
                    break;
            }
        }

        // Orientation

        /// <summary>
        /// Sets the Orientation adopted by the right aligned window.
        /// </summary>
        /// <param name="orient">Orientation.</param>
        private void SetOrientation(EOrientation orient)
        {
            // There is no default branch, so an orientation other than the two listed leaves both
            // buttons as they were.
            switch (orient)
            {
                case EOrientation.RowInMeasNo:
                    this.rowWise.Checked = true;
                    break;

                case EOrientation.ColumnInMeasNo:
                    this.columnWise.Checked = true;
                    break;
            }
        }

        /// <summary>
        /// Enables or Disables Identification section controls
        /// </summary>
        /// <param name="bEnable">Enable or Disable.</param>
        /// <param name="bParametersEnable">enable parameter item or not</param>
        private void EnableIdentificationsectionControls(bool bEnable, bool bParametersEnable)
        {
            // Items 1 to 9 follow bEnable, but item 10 (Parameters) follows only
            // bParametersEnable. So Parameters can stay enabled or disabled independently of the
            // save mode.
            this.identificationSectionItem1.Enabled = bEnable;
            this.identificationSectionItem2.Enabled = bEnable;
            this.identificationSectionItem3.Enabled = bEnable;
            this.identificationSectionItem4.Enabled = bEnable;
            this.identificationSectionItem5.Enabled = bEnable;
            this.identificationSectionItem6.Enabled = bEnable;
            this.identificationSectionItem7.Enabled = bEnable;
            this.identificationSectionItem8.Enabled = bEnable;
            this.identificationSectionItem9.Enabled = bEnable;
            this.identificationSectionItem10.Enabled = bParametersEnable;
        }

        /// <summary>
        /// Enables or Disables Setup section controls
        /// </summary>
        /// <param name="bEnable">Enable or Disable.</param>
        private void EnableSetupsectionControls(bool bEnable)
        {
            // All four setup items share one state, so the setup section has no item that is
            // controlled separately the way Parameters is.
            this.setupSectionItem1.Enabled = bEnable;
            this.setupSectionItem2.Enabled = bEnable;
            this.setupSectionItem3.Enabled = bEnable;
            this.setupSectionItem4.Enabled = bEnable;
        }
    }
}
