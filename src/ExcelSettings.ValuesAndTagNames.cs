/*
 * Moves export choices between the form's radio buttons and check boxes and the dataExportSettings
 * object, in both directions. UpdateValues reads the controls into the settings. The
 * Get...SaveMode, SetDelimiter, SetQuotation and SetOrientation helpers push stored values back
 * onto the radio buttons, and SetIdentificationSaveMode, SetSetupDataSaveMode and the
 * GetCurrent... helpers turn the checked radio back into an enum. The save-mode helpers also write
 * the section TurnOn and Redirect flags on dataExportSettings, so those flags follow whichever
 * direction ran last. The defaults button detaches the change handlers, reloads defaults,
 * reattaches the handlers and rebuilds the preview, and the tag-name methods return fixed header
 * strings.
 */
using System;
using System.Windows.Forms;
using Agilent.B1500.Nls;
using Agilent.B1500.GuiModels;
using Agilent.B1500.Transport.CSVExport.ServiceInterface;
using Agilent.B1500.Transport.ServiceInterface;

namespace Agilent.B1500.Test.Operation
{
	public partial class ExcelSettings : System.Windows.Forms.Form
	{
		/// <summary>
		/// Copies the form's current state into dataExportSettings, section by section. In the
		/// identification and setup sections the save-mode call comes first, and it also sets that
		/// section's TurnOn and Redirect flags, so those flags always match the radio buttons read
		/// here.
		/// </summary>
		private void UpdateValues()
		{
			dataExportSettings.IdentificationSectionSaveMode = SetIdentificationSaveMode();
			dataExportSettings.IdentificationSetupTitle = identificationSectionItem1.CheckBox.Checked;
			dataExportSettings.IdentificationClassicTestName = identificationSectionItem2.CheckBox.Checked;
			dataExportSettings.IdentificationApplicationTestName = identificationSectionItem3.CheckBox.Checked;
			dataExportSettings.IdentificationTestDate = identificationSectionItem4.CheckBox.Checked;
			dataExportSettings.IdentificationTestTime = identificationSectionItem5.CheckBox.Checked;
			dataExportSettings.IdentificationDeviceID = identificationSectionItem6.CheckBox.Checked;
			dataExportSettings.IdentificationCount = identificationSectionItem7.CheckBox.Checked;
			dataExportSettings.IdentificationFlags = identificationSectionItem8.CheckBox.Checked;
			dataExportSettings.IdentificationRemarks = identificationSectionItem9.CheckBox.Checked;
			dataExportSettings.IdentificationParameters = identificationSectionItem10.CheckBox.Checked;
			// IsExportParameters is taken from the user preference's Parameters column visibility,
			// not from a control; with no preference object the previous value is left as it was.
			if (preference!=null)
			{
				dataExportSettings.IsExportParameters = preference.UserPreferenceData.TestResult.Columns.Parameters.Visible;
			}

			dataExportSettings.SetupDataSectionSaveMode = SetSetupDataSaveMode();
			dataExportSettings.SetupDataSectionTagInformation = setupSectionItem1.CheckBox.Checked;
			dataExportSettings.SetupDataSectionTestParameters = setupSectionItem2.CheckBox.Checked;
			dataExportSettings.SetupDataSectionDUTParameters = setupSectionItem3.CheckBox.Checked;
			dataExportSettings.SetupDataSectionAnalysisSetup = setupSectionItem4.CheckBox.Checked;

			// Measument Data Section
			dataExportSettings.MeasurementDataSectionTagInformation = measurmentSectionItem1.CheckBox.Checked;
			dataExportSettings.MeasurementDataSectionDatanames = measurmentSectionItem2.CheckBox.Checked;
			dataExportSettings.MeasurementDataSectionDataUnits = measurmentSectionItem3.CheckBox.Checked;
			dataExportSettings.MeasurementDataSectionDimensions = measurmentSectionItem4.CheckBox.Checked;
			dataExportSettings.DataValueXYGraph = dataValueItem1.CheckBox.Checked;
			dataExportSettings.DataValueListDisplay = dataValueItem2.CheckBox.Checked;
			dataExportSettings.DataValueParameterDisplay = dataValueItem3.CheckBox.Checked;
			dataExportSettings.DataValueUserFunctionDefined = dataValueItem4.CheckBox.Checked;
			dataExportSettings.DataValueAnalysisFunctionDefined = dataValueItem5.CheckBox.Checked;
			dataExportSettings.DataValueUserFunctionIndirect = dataValueItem6.CheckBox.Checked;
			dataExportSettings.DataValueAnalysisFunctionIndirect = dataValueItem7.CheckBox.Checked;
			dataExportSettings.MeasurementDataSectionTwoDimensionalArray = dataValueItem8.CheckBox.Checked;
			
			// Both radios unchecked falls back to RowInMeasNo, so only a checked columnWise gives
			// column orientation.
			if (rowWise.Checked)
			{
				dataExportSettings.DataValueOrientation = EOrientation.RowInMeasNo;
			}
			else if (columnWise.Checked)
			{
				dataExportSettings.DataValueOrientation = EOrientation.ColumnInMeasNo;
			}
			else
			{
				dataExportSettings.DataValueOrientation = EOrientation.RowInMeasNo;
			}
		
			// --------------General Settings---------------
			dataExportSettings.Quotation = GetCurrentQuotation();
			// GetCurrentDelimiter yields Comma when no delimiter radio is checked, so Delimiter
			// never stays unset.
			dataExportSettings.Delimiter = GetCurrentDelimiter();
			// Auto checkbox
			dataExportSettings.AutoList = autoListCheckBox.CheckBox.Checked;
			dataExportSettings.AutoGraph = autoGraphCheckBox.CheckBox.Checked;
			dataExportSettings.AutoCustomizedList = autoCustomizedListCheckBox.CheckBox.Checked;
			//Manual Checkbox
			dataExportSettings.ManualList = manualListCheckBox.CheckBox.Checked;
			dataExportSettings.ManualGraph = manualGraphCheckBox.CheckBox.Checked;
			dataExportSettings.ManualCustomizedList = manualCustomizedListCheckBox.CheckBox.Checked;
	
			//Filename checkbox
			dataExportSettings.FileNameDeviceId = filenameDeviceIdCheckBox.CheckBox.Checked;
			dataExportSettings.FileNameSetupName = filenameSetupNameCheckBox.CheckBox.Checked;
			dataExportSettings.FileNameDate = filenameDateCheckBox.CheckBox.Checked;
			dataExportSettings.FileNameTime = filenameTimeCheckBox.CheckBox.Checked;
		}

		/// <summary>
		/// Loads the stored default settings into the controls through RefreshValues. It does not
		/// detach any handlers itself; dfltBtn_Click does that around this call.
		/// </summary>
		private void RefreshDefaultValues()
		{
			IExcelDataExportSettings settings = dataExportSettings.DefaultSettings;
			RefreshValues(settings);
		}

		/// <summary>
		/// Pushes a stored setup-data save mode onto the radio buttons and sets
		/// SetupDataSectionTurnOn and SetupDataSectionRedirect to match. Only DoNotSave selects
		/// setupDataDoNotSave with TurnOn false; every other value, SaveSetupDataAsSeparate
		/// included, selects setupDataSaveWith with TurnOn true and Redirect false.
		/// </summary>
		private void GetSetupDataSaveMode(ICSVDataExportSettings settings)
		{
			ESaveMode saveMode = settings.SetupDataSectionSaveMode;
			
			switch(saveMode)
			{
				case ESaveMode.DoNotSave:
					setupDataDoNotSave.Checked = true;
					dataExportSettings.SetupDataSectionTurnOn = false;
					dataExportSettings.SetupDataSectionRedirect = false;
					break;


				case ESaveMode.SaveWithMeasurementData:
					setupDataSaveWith.Checked = true;
					dataExportSettings.SetupDataSectionTurnOn = true;
					dataExportSettings.SetupDataSectionRedirect = false;
					break;				
				default:
					setupDataSaveWith.Checked = true;
					dataExportSettings.SetupDataSectionTurnOn = true;
					dataExportSettings.SetupDataSectionRedirect = false;
					break;				
			}
		}

		/// <summary>
		/// Reads the setup radios back into an ESaveMode. If neither radio is checked it returns
		/// SaveWithMeasurementData and leaves the TurnOn and Redirect flags as they were, since
		/// neither branch runs.
		/// </summary>
		private ESaveMode SetSetupDataSaveMode()
		{
			ESaveMode retVal = ESaveMode.SaveWithMeasurementData;
			if(setupDataSaveWith.Checked)
			{
				dataExportSettings.SetupDataSectionTurnOn = true;
				dataExportSettings.SetupDataSectionRedirect = false;
				retVal = ESaveMode.SaveWithMeasurementData;
			}
			else if(setupDataDoNotSave.Checked)
			{
				dataExportSettings.SetupDataSectionTurnOn = false;
				dataExportSettings.SetupDataSectionRedirect = false;
				retVal = ESaveMode.DoNotSave;
			}
			return retVal;
		}

		/// <summary>
		/// Identification counterpart of GetSetupDataSaveMode. DoNotSave selects
		/// identificationDoNotSave with TurnOn false; any other mode selects identificationSaveWith
		/// with TurnOn true, and RedirectData is set to false in every case.
		/// </summary>
		private void GetIdentificationSaveMode(ICSVDataExportSettings settings)
		{
			ESaveMode saveMode = settings.IdentificationSectionSaveMode;
			
			switch(saveMode)
			{
				case ESaveMode.DoNotSave:
					this.identificationDoNotSave.Checked = true;
					dataExportSettings.IdentificationSectionTurnOn = false;
					dataExportSettings.IdentificationRedirectData = false;
					break;	
			
				case ESaveMode.SaveWithMeasurementData:
					this.identificationSaveWith.Checked = true;
					dataExportSettings.IdentificationSectionTurnOn = true;
					dataExportSettings.IdentificationRedirectData = false;
					break;

				default:
					this.identificationSaveWith.Checked = true;
					dataExportSettings.IdentificationSectionTurnOn = true;
					dataExportSettings.IdentificationRedirectData = false;
					break;
			}
		}

		/// <summary>
		/// Unlike the setup version this has three outcomes. Checked identificationSaveWith gives
		/// SaveWithMeasurementData, checked identificationDoNotSave gives DoNotSave, and neither
		/// checked gives SaveSetupDataAsSeparate.
		/// </summary>
		private ESaveMode SetIdentificationSaveMode()
		{
			ESaveMode retVal = ESaveMode.SaveWithMeasurementData;
			if(identificationSaveWith.Checked)
			{
				dataExportSettings.IdentificationSectionTurnOn = true;
				dataExportSettings.IdentificationRedirectData = false;
				retVal = ESaveMode.SaveWithMeasurementData;
			}
			else if(identificationDoNotSave.Checked)
			{
				dataExportSettings.IdentificationSectionTurnOn = false;
				dataExportSettings.IdentificationRedirectData = false;
				retVal = ESaveMode.DoNotSave;
			}
			else
			{
				// Reached only when neither radio is checked; this is the one path in the file
				// that sets IdentificationRedirectData to true, along with TurnOn.
				dataExportSettings.IdentificationSectionTurnOn = true;
				dataExportSettings.IdentificationRedirectData = true;
				retVal = ESaveMode.SaveSetupDataAsSeparate;
			}
			
			return retVal;
		}

		/// <summary>
		/// The radios are tested in the order comma, tab, space and the first checked one wins;
		/// with none checked the initial Comma is returned.
		/// </summary>
		private EDelimiter GetCurrentDelimiter()
		{
			EDelimiter currentDelimiter = EDelimiter.Comma;
			if (commaDelimiter.Checked)
				currentDelimiter = EDelimiter.Comma;
			else if (tabDelimiter.Checked)
				currentDelimiter = EDelimiter.Tab;
			else if (spaceDelimiter.Checked)
				currentDelimiter = EDelimiter.Space;
			return currentDelimiter;
		}

		/// <summary>
		/// Selects the radio button matching the stored delimiter; any value outside Comma, Space
		/// and Tab selects commaDelimiter.
		/// </summary>
		private void SetDelimiter(EDelimiter delimiter)
		{
			switch(delimiter)
			{
				case EDelimiter.Comma:
					commaDelimiter.Checked =true;
					break;
				case EDelimiter.Space:
					spaceDelimiter.Checked =true;
					break;

				case EDelimiter.Tab:
					tabDelimiter.Checked =true;
					break;

				default:
					commaDelimiter.Checked =true;
					break;

			}

		}

		/// <summary>
		/// The radios are tested in the order single, double, none; with none checked the initial
		/// NoQuote is returned.
		/// </summary>
		private EQuotation GetCurrentQuotation()
		{
			EQuotation quote = EQuotation.NoQuote;
			if (singleQuote.Checked)
				quote = EQuotation.SingleQuote;
			else if (doubleQuote.Checked)
				quote = EQuotation.DoubleQuote;
			else if (noQuote.Checked)
				quote = EQuotation.NoQuote;
			return quote;
		}

		/// <summary>
		/// Selects the radio button matching the stored quotation; a value outside the three named
		/// cases selects noQuote.
		/// </summary>
		private void SetQuotation(EQuotation quote)
		{
			switch(quote)
			{
				case EQuotation.DoubleQuote:
					doubleQuote.Checked =true;
					break;
				case EQuotation.SingleQuote:
					singleQuote.Checked =true;
					break;

				case EQuotation.NoQuote:
					noQuote.Checked =true;
					break;

				default:
					noQuote.Checked =true;
					break;
			}

		}

		/// <summary>
		/// There is no default branch, so an orientation other than RowInMeasNo or ColumnInMeasNo
		/// leaves both radios as they were.
		/// </summary>
		private void SetOrientation(EOrientation orient)
		{
			switch(orient)
			{
				case EOrientation.RowInMeasNo:
					rowWise.Checked = true;
					break;

				case EOrientation.ColumnInMeasNo:
					columnWise.Checked = true;
					break;
			}
		}

		/// <summary>
		/// bEnable drives the first nine identification items, while item 10 has its own flag. That
		/// lets the parameters item stay disabled while the rest are enabled, as decided by
		/// GetParametersSelectionEnable.
		/// </summary>
		private void EnableIdentificationsectionControls(bool bEnable,bool bParametersEnable)
		{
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
		/// Enables or disables all four setup-section items together.
		/// </summary>
		private void EnableSetupsectionControls(bool bEnable)
		{
			this.setupSectionItem1.Enabled = bEnable;
			this.setupSectionItem2.Enabled = bEnable;
			this.setupSectionItem3.Enabled = bEnable;
			this.setupSectionItem4.Enabled = bEnable;
		}

		/// <summary>
		/// Restores default settings into the controls and then rebuilds the preview text boxes and
		/// grid. A wait cursor is shown for the duration.
		/// </summary>
		private void dfltBtn_Click(object sender, System.EventArgs e)
		{
			// The previous cursor is kept so the finally block can restore it even if the preview
			// rebuild throws.
			Cursor previousCursor = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;

			this.changeCheckBox = null;
			this.changeRadio = null;
			// Handlers are detached before the defaults load, so the many Checked changes made
			// while refreshing do not run CheckBox_CheckedChanged or RadioButton_CheckedChanged
			// one by one. Removing a handler that is not attached does nothing in C#. This list
			// must stay in step with the reattach list below so each control keeps the same number
			// of subscriptions.
			measurmentSectionItem1.CheckBox.CheckedChanged-= new EventHandler(CheckBox_CheckedChanged);
			measurmentSectionItem2.CheckBox.CheckedChanged-= new EventHandler(CheckBox_CheckedChanged);
			measurmentSectionItem3.CheckBox.CheckedChanged-= new EventHandler(CheckBox_CheckedChanged);
			measurmentSectionItem4.CheckBox.CheckedChanged-= new EventHandler(CheckBox_CheckedChanged);
			rowWise.CheckedChanged-= new EventHandler(RadioButton_CheckedChanged);
			columnWise.CheckedChanged-= new EventHandler(RadioButton_CheckedChanged);
			dataValueItem1.CheckBox.CheckedChanged-= new EventHandler(CheckBox_CheckedChanged);
			dataValueItem2.CheckBox.CheckedChanged-= new EventHandler(CheckBox_CheckedChanged);
			dataValueItem3.CheckBox.CheckedChanged-= new EventHandler(CheckBox_CheckedChanged);
			dataValueItem4.CheckBox.CheckedChanged-= new EventHandler(CheckBox_CheckedChanged);
			dataValueItem5.CheckBox.CheckedChanged-= new EventHandler(CheckBox_CheckedChanged);
			dataValueItem6.CheckBox.CheckedChanged-= new EventHandler(CheckBox_CheckedChanged);
			dataValueItem7.CheckBox.CheckedChanged-= new EventHandler(CheckBox_CheckedChanged);
			dataValueItem8.CheckBox.CheckedChanged-= new EventHandler(CheckBox_CheckedChanged);
			identificationSaveWith.CheckedChanged-= new EventHandler(RadioButton_CheckedChanged);
			identificationDoNotSave.CheckedChanged-= new EventHandler(RadioButton_CheckedChanged);
			identificationSectionItem1.CheckBox.CheckedChanged-= new EventHandler(CheckBox_CheckedChanged);
			identificationSectionItem2.CheckBox.CheckedChanged-= new EventHandler(CheckBox_CheckedChanged);
			identificationSectionItem3.CheckBox.CheckedChanged-= new EventHandler(CheckBox_CheckedChanged);
			identificationSectionItem4.CheckBox.CheckedChanged-= new EventHandler(CheckBox_CheckedChanged);
			identificationSectionItem5.CheckBox.CheckedChanged-= new EventHandler(CheckBox_CheckedChanged);
			identificationSectionItem6.CheckBox.CheckedChanged-= new EventHandler(CheckBox_CheckedChanged);
			identificationSectionItem7.CheckBox.CheckedChanged-= new EventHandler(CheckBox_CheckedChanged);
			identificationSectionItem8.CheckBox.CheckedChanged-= new EventHandler(CheckBox_CheckedChanged);
			identificationSectionItem9.CheckBox.CheckedChanged-= new EventHandler(CheckBox_CheckedChanged);
			identificationSectionItem10.CheckBox.CheckedChanged-= new EventHandler(CheckBox_CheckedChanged);
			setupDataSaveWith.CheckedChanged -= new EventHandler(RadioButton_CheckedChanged);
			setupDataDoNotSave.CheckedChanged -= new EventHandler(RadioButton_CheckedChanged);
			setupSectionItem1.CheckBox.CheckedChanged-= new EventHandler(CheckBox_CheckedChanged);
			setupSectionItem2.CheckBox.CheckedChanged-= new EventHandler(CheckBox_CheckedChanged);
			setupSectionItem3.CheckBox.CheckedChanged-= new EventHandler(CheckBox_CheckedChanged);
			setupSectionItem4.CheckBox.CheckedChanged-= new EventHandler(CheckBox_CheckedChanged);
			commaDelimiter.CheckedChanged -= new EventHandler(RadioButton_CheckedChanged);
			tabDelimiter.CheckedChanged -= new EventHandler(RadioButton_CheckedChanged);
			spaceDelimiter.CheckedChanged -= new EventHandler(RadioButton_CheckedChanged);
			singleQuote.CheckedChanged -= new EventHandler(RadioButton_CheckedChanged);
			doubleQuote.CheckedChanged -= new EventHandler(RadioButton_CheckedChanged);
			noQuote.CheckedChanged -= new EventHandler(RadioButton_CheckedChanged);

			// Runs with the handlers listed above detached.
			this.RefreshDefaultValues();
			
			// Reattaches exactly the controls detached above, in the same order; a control added
			// to one list but not the other would end up with a doubled or missing handler.
			measurmentSectionItem1.CheckBox.CheckedChanged+= new EventHandler(CheckBox_CheckedChanged);
			measurmentSectionItem2.CheckBox.CheckedChanged+= new EventHandler(CheckBox_CheckedChanged);
			measurmentSectionItem3.CheckBox.CheckedChanged+= new EventHandler(CheckBox_CheckedChanged);
			measurmentSectionItem4.CheckBox.CheckedChanged+= new EventHandler(CheckBox_CheckedChanged);
			rowWise.CheckedChanged+= new EventHandler(RadioButton_CheckedChanged);
			columnWise.CheckedChanged+= new EventHandler(RadioButton_CheckedChanged);
			dataValueItem1.CheckBox.CheckedChanged+= new EventHandler(CheckBox_CheckedChanged);
			dataValueItem2.CheckBox.CheckedChanged+= new EventHandler(CheckBox_CheckedChanged);
			dataValueItem3.CheckBox.CheckedChanged+= new EventHandler(CheckBox_CheckedChanged);
			dataValueItem4.CheckBox.CheckedChanged+= new EventHandler(CheckBox_CheckedChanged);
			dataValueItem5.CheckBox.CheckedChanged+= new EventHandler(CheckBox_CheckedChanged);
			dataValueItem6.CheckBox.CheckedChanged+= new EventHandler(CheckBox_CheckedChanged);
			dataValueItem7.CheckBox.CheckedChanged+= new EventHandler(CheckBox_CheckedChanged);
			dataValueItem8.CheckBox.CheckedChanged+= new EventHandler(CheckBox_CheckedChanged);
			identificationSaveWith.CheckedChanged+= new EventHandler(RadioButton_CheckedChanged);
			identificationDoNotSave.CheckedChanged+= new EventHandler(RadioButton_CheckedChanged);
			identificationSectionItem1.CheckBox.CheckedChanged+= new EventHandler(CheckBox_CheckedChanged);
			identificationSectionItem2.CheckBox.CheckedChanged+= new EventHandler(CheckBox_CheckedChanged);
			identificationSectionItem3.CheckBox.CheckedChanged+= new EventHandler(CheckBox_CheckedChanged);
			identificationSectionItem4.CheckBox.CheckedChanged+= new EventHandler(CheckBox_CheckedChanged);
			identificationSectionItem5.CheckBox.CheckedChanged+= new EventHandler(CheckBox_CheckedChanged);
			identificationSectionItem6.CheckBox.CheckedChanged+= new EventHandler(CheckBox_CheckedChanged);
			identificationSectionItem7.CheckBox.CheckedChanged+= new EventHandler(CheckBox_CheckedChanged);
			identificationSectionItem8.CheckBox.CheckedChanged+= new EventHandler(CheckBox_CheckedChanged);
			identificationSectionItem9.CheckBox.CheckedChanged+= new EventHandler(CheckBox_CheckedChanged);
			identificationSectionItem10.CheckBox.CheckedChanged+= new EventHandler(CheckBox_CheckedChanged);
			setupDataSaveWith.CheckedChanged += new EventHandler(RadioButton_CheckedChanged);
			setupDataDoNotSave.CheckedChanged += new EventHandler(RadioButton_CheckedChanged);
			setupSectionItem1.CheckBox.CheckedChanged+= new EventHandler(CheckBox_CheckedChanged);
			setupSectionItem2.CheckBox.CheckedChanged+= new EventHandler(CheckBox_CheckedChanged);
			setupSectionItem3.CheckBox.CheckedChanged+= new EventHandler(CheckBox_CheckedChanged);
			setupSectionItem4.CheckBox.CheckedChanged+= new EventHandler(CheckBox_CheckedChanged);
			commaDelimiter.CheckedChanged += new EventHandler(RadioButton_CheckedChanged);
			tabDelimiter.CheckedChanged += new EventHandler(RadioButton_CheckedChanged);
			spaceDelimiter.CheckedChanged += new EventHandler(RadioButton_CheckedChanged);
			singleQuote.CheckedChanged += new EventHandler(RadioButton_CheckedChanged);
			doubleQuote.CheckedChanged += new EventHandler(RadioButton_CheckedChanged);
			noQuote.CheckedChanged += new EventHandler(RadioButton_CheckedChanged);

			// The try/finally keeps the grid layout resumed and the cursor restored even if one of
			// the write steps throws.
			try
			{
                dataGridView.SuspendLayout();
                // Both sections are enabled here regardless of the save modes just restored; only
                // the parameters item depends on GetParametersSelectionEnable.
                this.EnableIdentificationsectionControls(true, GetParametersSelectionEnable());
                this.EnableSetupsectionControls(true);
				// The preview is cleared before rewriting; grid rows are removed before columns.
				this.textBoxAll.Clear();
				this.textBoxSeparate.Clear();
				this.textBoxMain.Clear();
				this.dataGridView.Rows.Clear();
				this.dataGridView.Columns.Clear();
				// The parameterless overload recomputes the static delimiter string from the
				// radios RefreshDefaultValues has just set.
				SetDelimiter();
				SetQuotation();
				WriteFormattedIdentificationSectionData();
				WriteSetupDataSection();
				WriteMeasurementdataSection();
				this.previewType();
			}
			finally
			{
				dataGridView.ResumeLayout();
				Cursor.Current = previousCursor;
			}
		}

        /// <summary>
        /// Identification items are enabled unless DoNotSave is checked. The parameters item is
        /// recomputed on each change because it also depends on that radio.
        /// </summary>
        private void identifcationSection_CheckedChanged(object sender, System.EventArgs e)
        {
            if (this.identificationDoNotSave.Checked == false)
            {
                this.EnableIdentificationsectionControls(true, GetParametersSelectionEnable());
            }
            else
            {
                this.EnableIdentificationsectionControls(false, GetParametersSelectionEnable());
            }
        }
		
		/// <summary>
		/// Setup items are enabled unless setupDataDoNotSave is checked.
		/// </summary>
		private void setupSection_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (this.setupDataDoNotSave.Checked == false)
			{
                this.EnableSetupsectionControls(true);
			}
			else
			{
                this.EnableSetupsectionControls(false);
			}
		}

        /// <summary>
        /// True only when a preference exists, identification is not set to DoNotSave, and the
        /// preference's Parameters column is visible. For example, a null preference gives false,
        /// and a visible column with identificationSaveWith checked gives true.
        /// </summary>
        private bool GetParametersSelectionEnable()
        {
            bool isEnable = false;

            if (preference != null)
            {
                if (this.identificationDoNotSave.Checked)
                {
                    isEnable = false;
                }
                else
                { 
                    if (this.preference.UserPreferenceData.TestResult.Columns.Parameters.Visible)
                    {
                        isEnable = true;
                    }
                }
            }

            return isEnable;
        }
		
		/// <summary>
		/// Compatibility mode yields the joined spelling: true returns "DUTParameter", false
		/// returns "DUT Parameter". The sibling tag-name methods below follow the same pattern.
		/// </summary>
		public string GetDUTParameterTagName(bool bCompatibilityMode)
		{
			string tagName = string.Empty;
			if (bCompatibilityMode)
			{
				tagName = "DUTParameter";
			}
			else
			{
				tagName = "DUT Parameter";
			}
			return tagName;
		}

		/// <summary>
		/// true returns "TestParameter", false returns "Test Parameter".
		/// </summary>
		public string GetTestParameterTagName(bool bCompatibilityMode)
		{
			string tagName = string.Empty;
			if (bCompatibilityMode)
			{
				tagName = "TestParameter";
			}
			else
			{
				tagName = "Test Parameter";
			}
			return tagName;	
		}

		/// <summary>
		/// true returns "AnalysisSetup", false returns "Analysis Setup", a different wording from
		/// the method name.
		/// </summary>
		public string GetAnalysisParameterTagName(bool bCompatibilityMode)
		{
			string tagName = string.Empty;
			if (bCompatibilityMode)
			{
				tagName = "AnalysisSetup";
			}
			else
			{
				tagName = "Analysis Setup";
			}
			return tagName;	
		}

		/// <summary>
		/// The dimension tag names have no compatibility variant and take no argument.
		/// </summary>
		public string GetDimension1TagName()
		{
			string tagName = "Dimension1";
			return tagName;	
		}

		public string GetDimension2TagName()
		{
			string tagName = "Dimension2";
			return tagName;	
		}

		/// <summary>
		/// true returns "DataName", false returns "Data Name".
		/// </summary>
		public string GetDataNamesTagName(bool bCompatibilityMode)
		{
			string tagName = string.Empty;
			if (bCompatibilityMode)
			{
				tagName = "DataName";
			}
			else
			{
				tagName = "Data Name";
			}
			return tagName;	
		}

		/// <summary>
		/// true returns "DataUnit", false returns "Data Unit".
		/// </summary>
		public string GetDataUnitTagName(bool bCompatibilityMode)
		{
			string tagName = string.Empty;
			if (bCompatibilityMode)
			{
				tagName = "DataUnit";
			}
			else
			{
				tagName = "Data Unit";
			}
			return tagName;	
		}

		/// <summary>
		/// true returns "DataValue", false returns "Data Value".
		/// </summary>
		public string GetDataValueTagName(bool bCompatibilityMode)
		{
			string tagName = string.Empty;
			if (bCompatibilityMode)
			{
				tagName = "DataValue";
			}
			else
			{
				tagName = "Data Value";
			}
			return tagName;	
		}

        /// <summary>
        /// Turns the checked delimiter radio into its character and stores it in the static
        /// ExcelSettings.delimiter, which every instance of the form shares. Comma gives ",", Space
        /// gives " " and Tab gives "\t". Because GetCurrentDelimiter already defaults to Comma, the
        /// default branch is a second guard that also gives ",".
        /// </summary>
        private void SetDelimiter()
        {
            EDelimiter delimiter = GetCurrentDelimiter();
            switch (delimiter)
            {
                case EDelimiter.Comma:
                    ExcelSettings.delimiter = ",";
                    break;
                case EDelimiter.Space:
                    ExcelSettings.delimiter = " ";
                    break;

                case EDelimiter.Tab:
                    ExcelSettings.delimiter = "\t";
                    break;

                default:
                    ExcelSettings.delimiter = ",";
                    break;

            }
        }
	}
}
