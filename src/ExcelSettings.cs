/*
 * Runs a Windows Forms dialog for Excel export settings. Helper methods lay out the preview text
 * boxes and tab pages. Initialize labels the option check boxes and radio buttons and wires them
 * to shared change handlers, and RefreshValues copies a settings object into those controls. Each
 * option change clears the preview boxes and grid, refreshes delimiter and quotation, rewrites the
 * identification, setup and measurement sections, and then previewType shows the single preview
 * box. The changeCheckBox and changeRadio fields record which control started the current rebuild,
 * setColor pairs setTextColor with resetTextColor, and the OK button runs UpdateValues before
 * closing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using Agilent.B1500.Conversion;
using Agilent.B1500.GuiModels;
using Agilent.B1500.GuiModels.Applications.Transport.Export;
using Agilent.B1500.Models.Gui.Forms;
using Agilent.B1500.Transport.CSVExport.ServiceInterface;
using Agilent.B1500.Models.Gui;
using Agilent.B1500.Nls;
using Agilent.B1500.DataModels;

// using Settings = Agilent.B1500.Transport.CSVExport.Operation.Settings;
// using PXL_DataParameter = Agilent.B1500.DataModels.DataParameter;


namespace Agilent.B1500.Test.Operation {
	public partial class ExcelSettings : Form {


		/// <summary>
		/// Gives the separate-file and main-file preview boxes the same read-only, multiline setup
		/// in Tahoma 10. Each box is cleared first, so calling this again drops any earlier preview
		/// text.
		/// </summary>
		private void initTextBox() {
			//在SEPARATE FILE分页下，设置textbox关于字体，位置，关键属性的初始化配置
			this.textBoxSeparate.Font = new Font("Tahoma", 10f);
			this.textBoxSeparate.Clear();
			this.textBoxSeparate.Multiline = true;
			this.textBoxSeparate.ReadOnly = true;
			this.textBoxSeparate.ScrollBars = RichTextBoxScrollBars.Both;
			this.textBoxSeparate.Dock = DockStyle.Fill;
			this.textBoxSeparate.MaxLength = 0;
			// With wrapping off and both scroll bars on, a long delimited row stays on one line
			// and scrolls sideways, so columns keep their alignment.
			this.textBoxSeparate.WordWrap = false;

			//在MAIN FILE分页下，设置textbox关于字体，位置，关键属性的初始化配置
			this.textBoxMain.Font = new Font("Tahoma", 10f);
			this.textBoxMain.Clear();
			this.textBoxMain.Multiline = true;
			this.textBoxMain.ReadOnly = true;
			this.textBoxMain.ScrollBars = RichTextBoxScrollBars.Both;
			this.textBoxMain.Dock = DockStyle.Fill;
			this.textBoxMain.MaxLength = 0;
			this.textBoxMain.WordWrap = false;

		}

		/// <summary>
		/// Nests each preview box inside a panel inside a tab page, and both pages inside
		/// previewTabControl, which fills previewPanel. The text boxes must already be set up by
		/// initTextBox, because this only adds them to their panels.
		/// </summary>
		private void initTabControls() {
			//在预览情况下，设置tabContol的配置
			this.previewTabControl.Controls.Add(this.tabPageSeparate);
			this.previewTabControl.Controls.Add(this.tabPageMain);
			this.previewTabControl.Font = new Font("Tahoma", 9.75F);
			this.previewTabControl.Location = new System.Drawing.Point(3, 7);
			this.previewTabControl.Name = "previewTabControl";
			this.previewTabControl.SelectedIndex = 0;
			this.previewTabControl.Size = new System.Drawing.Size(440, 424);
			this.previewTabControl.TabIndex = 2;
			this.previewTabControl.Dock = DockStyle.Fill;

			//设置每个tab页的名称
			// 
			// tabPageSeparateFile
			// 
			this.tabPageSeparate.BorderStyle = BorderStyle.Fixed3D;
			this.tabPageSeparate.Controls.Add(this.panelSeparate);
			this.tabPageSeparate.Font = new Font("Tahoma", 9.75F);
			this.tabPageSeparate.Location = new System.Drawing.Point(4, 25);
			this.tabPageSeparate.Name = "tabPageSeparateFile";
			this.tabPageSeparate.Size = new System.Drawing.Size(432, 368);
			this.tabPageSeparate.TabIndex = 0;
			this.tabPageSeparate.Text = "Separate File";
			this.tabPageSeparate.UseVisualStyleBackColor = true;

			this.panelSeparate.Controls.Add(this.textBoxSeparate);
			this.panelSeparate.Dock = DockStyle.Fill;
			this.panelSeparate.Location = new System.Drawing.Point(0, 0);
			this.panelSeparate.Name = "panelSeparateFile";
			this.panelSeparate.Size = new System.Drawing.Size(428, 364);
			this.panelSeparate.TabIndex = 3;

			// 
			// tabPageMainFile
			// 
			this.tabPageMain.BorderStyle = BorderStyle.Fixed3D;
			this.tabPageMain.Controls.Add(this.panelMain);
			this.tabPageMain.Font = new Font("Tahoma", 9.75F);
			this.tabPageMain.Location = new System.Drawing.Point(4, 25);
			this.tabPageMain.Name = "tabPageMainFile";
			this.tabPageMain.Size = new System.Drawing.Size(432, 395);
			this.tabPageMain.TabIndex = 1;
			this.tabPageMain.Text = "Main File";
			this.tabPageMain.UseVisualStyleBackColor = true;

			this.panelMain.Controls.Add(this.textBoxMain);
			this.panelMain.Dock = DockStyle.Fill;
			this.panelMain.Location = new System.Drawing.Point(0, 0);
			this.panelMain.Margin = new Padding(3, 0, 3, 0);
			this.panelMain.Name = "panelMain";
			this.panelMain.Size = new System.Drawing.Size(428, 391);
			this.panelMain.TabIndex = 1;

			//把tabPanel添加到panePriview面板中，并将panePriview面板从感性区域中去掉（在viewType方法中添加显示panePriview面板的代码）
			this.previewPanel.Controls.Add(this.previewTabControl);
			// The tab control starts hidden, and previewType keeps it hidden while it shows
			// textBoxAll, so neither per-file tab appears in the preview from the methods here.
			this.previewTabControl.Visible = false;
		}

		private void NullifyTabStops() {
		}

		#region PdFilterMenu
		/// <summary>
		/// Returns the shared static array itself, not a copy, so any change a caller makes to an
		/// element is seen by every later caller.
		/// </summary>
		private string[] GetExtensionCandidates() {
			return ExcelSettings.extensionCandidates;
		}

		#endregion

		public void SetItemizer(IItemizer itemizer) {
		}

		#region Event Handler
		/// <summary>
		/// Sets the visible text of every section heading and option, and attaches the handlers.
		/// The section and data-value check boxes all share CheckBox_CheckedChanged, the four
		/// save-mode radio buttons share RadioButton_CheckedChanged, and the four sheet-name check
		/// boxes share SetSheetNameLabelText.
		/// </summary>
		private void Initialize() {
			// 
			// identificationSectionHeading
			// 

			this.identificationSectionHeading.Label.Text = "Identification section";

			// Both radio buttons of a pair get the same handler, so one switch raises two events:
			// one for the button being unchecked and one for the button being checked.
			this.identificationSaveWith.CheckedChanged +=
				new System.EventHandler(this.RadioButton_CheckedChanged);

			this.identificationDoNotSave.CheckedChanged +=
				new System.EventHandler(this.RadioButton_CheckedChanged);

			// setupTitle
			// 
			this.identificationSectionItem1.CheckBox.Text = "Setup title";

			this.identificationSectionItem1.CheckBox.CheckedChanged +=
				new System.EventHandler(this.CheckBox_CheckedChanged);

			// classicTestName
			// 
			this.identificationSectionItem2.CheckBox.Text = "Classic test name";
			this.identificationSectionItem2.CheckBox.CheckedChanged +=
				new System.EventHandler(this.CheckBox_CheckedChanged);

			// applicationTestName
			// 
			this.identificationSectionItem3.CheckBox.Text = "Application test name";
			this.identificationSectionItem3.CheckBox.CheckedChanged +=
				new System.EventHandler(this.CheckBox_CheckedChanged);

			// testDate
			// 
			this.identificationSectionItem4.CheckBox.Text = "Test date";
			this.identificationSectionItem4.CheckBox.CheckedChanged +=
				new System.EventHandler(this.CheckBox_CheckedChanged);

			// testTime
			// 
			this.identificationSectionItem5.CheckBox.Text = "Test time";
			this.identificationSectionItem5.CheckBox.CheckedChanged +=
				new System.EventHandler(this.CheckBox_CheckedChanged);

			// deviceID
			// 
			this.identificationSectionItem6.CheckBox.Text = "Device ID";
			this.identificationSectionItem6.CheckBox.CheckedChanged +=
				new System.EventHandler(this.CheckBox_CheckedChanged);

			// count
			// 
			this.identificationSectionItem7.CheckBox.Text = "Count";
			this.identificationSectionItem7.CheckBox.CheckedChanged +=
				new System.EventHandler(this.CheckBox_CheckedChanged);

			// flags
			// 
			this.identificationSectionItem8.CheckBox.Text = "Flags";
			this.identificationSectionItem8.CheckBox.CheckedChanged +=
				new System.EventHandler(this.CheckBox_CheckedChanged);

			// remarks
			// 
			this.identificationSectionItem9.CheckBox.Text = "Remarks";
			this.identificationSectionItem9.CheckBox.CheckedChanged +=
				new System.EventHandler(this.CheckBox_CheckedChanged);

			//パラメーターズ
			this.identificationSectionItem10.CheckBox.Text = "Parameters";
			this.identificationSectionItem10.CheckBox.CheckedChanged +=
			  new System.EventHandler(this.CheckBox_CheckedChanged);

			// setupDataSectionHeading
			// 

			this.setupSectionHeading.Label.Text = "Setup data section";

			this.setupDataSaveWith.CheckedChanged +=
				new System.EventHandler(this.RadioButton_CheckedChanged);

			this.setupDataDoNotSave.CheckedChanged +=
				new System.EventHandler(this.RadioButton_CheckedChanged);

			// setupDataTagInformation
			// 
			this.setupSectionItem1.CheckBox.Text = "Tag information";
			this.setupSectionItem1.CheckBox.CheckedChanged +=
				new System.EventHandler(this.CheckBox_CheckedChanged);

			// testParameters
			// 
			this.setupSectionItem2.CheckBox.Text = "Test parameters";
			this.setupSectionItem2.CheckBox.CheckedChanged +=
				new System.EventHandler(this.CheckBox_CheckedChanged);

			// dutparameters
			// 
			this.setupSectionItem3.CheckBox.Text = "DUT parameters";
			this.setupSectionItem3.CheckBox.CheckedChanged +=
				new System.EventHandler(this.CheckBox_CheckedChanged);

			// analysisSetup
			// 
			this.setupSectionItem4.CheckBox.Text = "Analysis setup";
			this.setupSectionItem4.CheckBox.CheckedChanged +=
				new System.EventHandler(this.CheckBox_CheckedChanged);

			// measurementDataSectionHeading
			// 
			this.measurmentSectionHeading.Label.Text = "Measurement data section";

			// dataValueHeading
			// 
			this.dataValueHeading.Label.Text = "Data values";

			// MeasurementDataSectionTagInformation
			// 
			this.measurmentSectionItem1.CheckBox.Text = "Tag information";
			this.measurmentSectionItem1.CheckBox.CheckedChanged +=
				new System.EventHandler(this.CheckBox_CheckedChanged);

			// MeasurementDataSectionDatanames
			// dataNames
			// 
			this.measurmentSectionItem2.CheckBox.Text = "Data names";
			this.measurmentSectionItem2.CheckBox.CheckedChanged +=
				new System.EventHandler(this.CheckBox_CheckedChanged);

			// MeasurementDataSectionDataUnits
			// 
			this.measurmentSectionItem3.CheckBox.Text = "Data units";
			this.measurmentSectionItem3.CheckBox.CheckedChanged +=
				new System.EventHandler(this.CheckBox_CheckedChanged);

			// MeasurementDataSectionDimensions
			// 
			this.measurmentSectionItem4.CheckBox.Text = "Size";
			this.measurmentSectionItem4.CheckBox.CheckedChanged +=
				new System.EventHandler(this.CheckBox_CheckedChanged);

			// dataValueItem1
			this.dataValueItem1.CheckBox.Text = "Data assigned to X-Y Graph";
			this.dataValueItem1.CheckBox.CheckedChanged +=
				new System.EventHandler(this.CheckBox_CheckedChanged);

			// dataValueItem2
			this.dataValueItem2.CheckBox.Text = "Data assigned to List Display";
			this.dataValueItem2.CheckBox.CheckedChanged +=
				new System.EventHandler(this.CheckBox_CheckedChanged);

			// dataValueItem3
			this.dataValueItem3.CheckBox.Text = "Data assigned to Parameter Display";
			this.dataValueItem3.CheckBox.CheckedChanged +=
				new System.EventHandler(this.CheckBox_CheckedChanged);

			// dataValueItem4
			this.dataValueItem4.CheckBox.Text = "User function defined but not displayed";
			this.dataValueItem4.CheckBox.CheckedChanged +=
				new System.EventHandler(this.CheckBox_CheckedChanged);

			// dataValueItem5
			this.dataValueItem5.CheckBox.Text = "Analysis function defined but not displayed";
			this.dataValueItem5.CheckBox.CheckedChanged +=
				new System.EventHandler(this.CheckBox_CheckedChanged);

			// dataValueItem6
			this.dataValueItem6.CheckBox.Text = "Any data referred to by the user function but not directly displayed";
			this.dataValueItem6.CheckBox.CheckedChanged +=
				new System.EventHandler(this.CheckBox_CheckedChanged);

			// dataValueItem7
			this.dataValueItem7.CheckBox.Text = "Any data referred to by the analysis function but not directly displayed";
			this.dataValueItem7.CheckBox.CheckedChanged +=
				new System.EventHandler(this.CheckBox_CheckedChanged);

			// dataValueItem8
			this.dataValueItem8.CheckBox.Text = "Data is displayed by two dimensional array";
			this.dataValueItem8.CheckBox.CheckedChanged +=
				new System.EventHandler(this.CheckBox_CheckedChanged);

			//misc
			this.miscHeading.Label.Text = "Miscellaneous settings";


			//隐藏misc分页，此功能没有实现
			this.tabControl1.TabPages.Remove(this.tabPageMiscellaneous);

			//
			//TabSheet
			//
			this.extendedLabel1.Label.Text = "Target Sheet";

			//
			//AutoExport
			//
			this.extendedLabel2.Label.Text = "Auto Export on Measurement";
			this.autoListCheckBox.CheckBox.Text = "List Display";
			this.autoListCheckBox.CheckBox.CheckedChanged += this.OnAutolListCheckBoxCheckedChanged;
			this.autoGraphCheckBox.CheckBox.Text = "X-Y Graph";
			this.autoCustomizedListCheckBox.CheckBox.Text = "Customized Text (Requires Test Result Record.  See preview.)";

			//
			//ManualExport
			//
			this.extendedLabel3.Label.Text = "Manual Export on Data Display";
			this.manualListCheckBox.CheckBox.Text = "List Display";
			this.manualListCheckBox.CheckBox.CheckedChanged += this.OnManualListCheckBoxCheckedChanged;
			this.manualGraphCheckBox.CheckBox.Text = "X-Y Graph";
			this.manualCustomizedListCheckBox.CheckBox.Text = "Customized Text (Requires Test Result Record.  See preview.)";

			//
			//ファイル名、シート名
			//
			this.extendedLabel4.Label.Text = "Sheet Name";
			this.filenameDeviceIdCheckBox.CheckBox.Text = "Device ID";
			this.filenameDeviceIdCheckBox.CheckBox.CheckedChanged += this.SetSheetNameLabelText;
			this.filenameSetupNameCheckBox.CheckBox.Text = "Setup Name";
			this.filenameSetupNameCheckBox.CheckBox.CheckedChanged += this.SetSheetNameLabelText;
			this.filenameDateCheckBox.CheckBox.Text = "Date";
			this.filenameDateCheckBox.CheckBox.CheckedChanged += this.SetSheetNameLabelText;
			this.filenameTimeCheckBox.CheckBox.Text = "Time";
			this.filenameTimeCheckBox.CheckBox.CheckedChanged += this.SetSheetNameLabelText;

			// A handler only runs when Checked actually changes, so each list handler is called
			// once by hand with null event args to bring its dependent controls into line with the
			// starting check state.
			OnAutolListCheckBoxCheckedChanged(autoListCheckBox.CheckBox, null);
			OnManualListCheckBoxCheckedChanged(manualListCheckBox.CheckBox, null);

			//for Previwe
			dataGridView.Font = (Font)this.fontReferenceLabel.Font.Clone();
		}
		/// <summary>
		/// Makes the next text inserted at the caret red and bold in all three preview boxes, and
		/// sets setColor so that resetTextColor knows there is styling to undo.
		/// </summary>
		private void setTextColor() {
			this.setColor = true;

			// A zero-length selection makes the color and font settings apply to text added at the
			// caret, not to text already in the box.
			this.textBoxAll.SelectionLength = 0;
			this.textBoxAll.SelectionColor = Color.Red;

			this.textBoxMain.SelectionColor = Color.Red;
			this.textBoxSeparate.SelectionColor = Color.Red;

			Font bold = new Font("Tahoma", 10f, FontStyle.Bold); { // not disposed: Mono's RichTextBox keeps using the Font it is given
				this.textBoxAll.SelectionFont = bold;
				this.textBoxMain.SelectionFont = bold;
				this.textBoxSeparate.SelectionFont = bold;
			}
		}
		// for dataName and dataUnit
		private void resetTextColor() {
			if (this.setColor) {
				this.textBoxAll.SelectionLength = 0;
				this.textBoxAll.SelectionColor = Color.Black;

				this.textBoxMain.SelectionColor = Color.Black;
				this.textBoxSeparate.SelectionColor = Color.Black;


				Font normal = new Font("Tahoma", 10f, FontStyle.Regular); { // not disposed: Mono's RichTextBox keeps using the Font it is given
					this.textBoxAll.SelectionFont = normal;
					this.textBoxMain.SelectionFont = normal;
					this.textBoxSeparate.SelectionFont = normal;
				}
				this.setColor = false;
			}
		}
		/// <summary>
		/// Finishes a rebuild. It passes a CRLF to AddTextToDataGridView, then shows the single
		/// combined box and hides the per-file tabs.
		/// </summary>
		private void previewType() {
			AddTextToDataGridView("\r\n");
			this.textBoxAll.Visible = true;
			this.previewTabControl.Visible = false;
		}

		/// <summary>
		/// Rebuilds the whole preview from scratch whenever any section or data-value check box
		/// changes. The wait cursor and layout suspension cover the full rebuild.
		/// </summary>
		private void CheckBox_CheckedChanged(object sender, System.EventArgs e) {

			Cursor originalCursor = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;

			// dataName, dataUnit
			this.changeCheckBox = (CheckBox)sender;
			this.changeRadio = null;


			try {
				dataGridView.SuspendLayout();

				// Clear
				this.textBoxAll.Clear();
				this.textBoxSeparate.Clear();
				this.textBoxMain.Clear();

				// and empty datagridview
				dataGridView.Rows.Clear();
				dataGridView.Columns.Clear();

				// Delimiter and quotation are refreshed before any section is written, and the
				// sections are then written in identification, setup, measurement order.
				SetDelimiter();
				SetQuotation();

				// make a preview text.

				WriteFormattedIdentificationSectionData();
				WriteSetupDataSection();
				WriteMeasurementdataSection();

				previewType();
			} finally {
				dataGridView.ResumeLayout();
				Cursor.Current = originalCursor;
			}


		}

		/// <summary>
		/// Handles the save-mode radio buttons. It updates which controls are enabled on every
		/// event, but rebuilds the preview only for the button that has just become checked.
		/// </summary>
		private void RadioButton_CheckedChanged(
			object sender, System.EventArgs e)
		{
			Cursor originalCursor = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;
			try
			{
				dataGridView.SuspendLayout();

				// Senders that are not RadioButton fall straight through to the finally block, so
				// nothing is changed for them.
				if (sender is RadioButton)
			{
					this.changeRadio = (RadioButton)sender;
					this.changeCheckBox = null;
					// In both branches the identification controls are enabled exactly when
					// identificationDoNotSave is unchecked, whatever the branch. The Parameters
					// item follows GetParametersSelectionEnable.
					if (changeRadio.Equals(this.identificationDoNotSave)) {
						if (identificationDoNotSave.Checked) {
							EnableIdentificationsectionControls(
								!this.identificationDoNotSave.Checked,
								GetParametersSelectionEnable());
						}
						else {
							EnableIdentificationsectionControls(
								!this.identificationDoNotSave.Checked,
								GetParametersSelectionEnable());
						}
					}
					else if (changeRadio.Equals(this.identificationSaveWith)) {
						// The same rule seen from the other button: the controls are enabled
						// exactly when identificationSaveWith is checked.
						if (identificationSaveWith.Checked) {
							EnableIdentificationsectionControls(
								this.identificationSaveWith.Checked,
								GetParametersSelectionEnable());
						}
						else {
							EnableIdentificationsectionControls(
								this.identificationSaveWith.Checked,
								GetParametersSelectionEnable());
						}
					}

					// Only setupDataDoNotSave drives the setup controls here. They are enabled
					// when it is unchecked and disabled when it is checked.
					if (changeRadio.Equals(this.setupDataDoNotSave)) {
						if (setupDataDoNotSave.Checked) {
							EnableSetupsectionControls(
								!this.setupDataDoNotSave.Checked);
						}
						else {
							EnableSetupsectionControls(
								!this.setupDataDoNotSave.Checked);
						}
					}

					// A switch raises one unchecked event and one checked event. Only the checked
					// one passes this test, so a single switch rebuilds the preview once, not
					// twice.
					if (changeRadio.Checked) {
						textBoxAll.Clear();
						textBoxSeparate.Clear();
						textBoxMain.Clear();

						// and empty datagridview
						dataGridView.Rows.Clear();
						dataGridView.Columns.Clear();

						SetDelimiter();
						SetQuotation();

						WriteFormattedIdentificationSectionData();
						WriteSetupDataSection();
						WriteMeasurementdataSection();

						int start = 0;

						// Runs only when the event came from a quote radio button that is now
						// checked, and then marks every occurrence of prefixQuotation in the
						// combined preview.
						if ((changeRadio.Equals(this.singleQuote) && this.singleQuote.Checked) ||
							(changeRadio.Equals(this.doubleQuote) && this.doubleQuote.Checked)) {

							while (true) {

								// Find selects each match and returns its index, or -1 when none
								// is left. For text "a","b" with a double-quote prefix, the search
								// from 0 finds 0, then 2, 4 and 6, then returns -1.
								start = this.textBoxAll.Find(this.prefixQuotation, start, RichTextBoxFinds.None);

								// index	
								if (start < 0) {
									break;
								}

								// Styling applies to the selection Find just made, so only the
								// matched quotation text turns red and bold.
								this.textBoxAll.SelectionColor = Color.Red;

								Font bold = new Font("Tahoma", 10f, FontStyle.Bold); // not disposed: Mono's RichTextBox keeps using the Font it is given
									this.textBoxAll.SelectionFont = bold;

								// Moving one past the match start stops Find from returning the
								// same index again, which would otherwise loop forever.
								start += 1;
							}
						}
						previewType();

					}
				}
			}
			finally
		{
				dataGridView.ResumeLayout();
			Cursor.Current = originalCursor;
		}
		}

		/// <summary>
		/// Closes without calling UpdateValues, so changes made in the dialog are not written back.
		/// </summary>
		private void cancelBtn_Click(object sender, System.EventArgs e) {
			DialogResult = DialogResult.Cancel;
			Close();
		}

		private void okBtn_Click(object sender, System.EventArgs e) {

			// Settings are collected before DialogResult is set, so a caller that sees OK can read
			// the updated values.
			UpdateValues();

			DialogResult = DialogResult.OK;
			Close();

		}

		/// <summary>
		/// Copies every option from settings into the controls, and throws ArgumentNullException
		/// when settings is null. The object is cast to ICSVDataExportSettings for the section
		/// options, so it must implement that interface as well.
		/// </summary>
		private void RefreshValues(IExcelDataExportSettings settings) {

			if (settings != null) {
				GetIdentificationSaveMode(settings);

				// Setting Checked raises CheckedChanged only when the value really changes. With
				// the handlers from Initialize attached, each changed box here can start its own
				// full preview rebuild.
				identificationSectionItem1.CheckBox.Checked =
					((ICSVDataExportSettings)settings).IdentificationSetupTitle;
				identificationSectionItem2.CheckBox.Checked =
					((ICSVDataExportSettings)settings).IdentificationClassicTestName;
				identificationSectionItem3.CheckBox.Checked =
					((ICSVDataExportSettings)settings).IdentificationApplicationTestName;
				identificationSectionItem4.CheckBox.Checked =
					((ICSVDataExportSettings)settings).IdentificationTestDate;
				identificationSectionItem5.CheckBox.Checked =
					((ICSVDataExportSettings)settings).IdentificationTestTime;
				identificationSectionItem6.CheckBox.Checked =
					((ICSVDataExportSettings)settings).IdentificationDeviceID;
				identificationSectionItem7.CheckBox.Checked =
					((ICSVDataExportSettings)settings).IdentificationCount;
				identificationSectionItem8.CheckBox.Checked =
					((ICSVDataExportSettings)settings).IdentificationFlags;
				identificationSectionItem9.CheckBox.Checked =
					((ICSVDataExportSettings)settings).IdentificationRemarks;
				//パラメーターズ
				identificationSectionItem10.CheckBox.Checked =
					((ICSVDataExportSettings)settings).IdentificationParameters;

				GetSetupDataSaveMode(settings);

				setupSectionItem1.CheckBox.Checked =
					((ICSVDataExportSettings)settings).SetupDataSectionTagInformation;
				setupSectionItem2.CheckBox.Checked =
					((ICSVDataExportSettings)settings).SetupDataSectionTestParameters;
				setupSectionItem3.CheckBox.Checked =
					((ICSVDataExportSettings)settings).SetupDataSectionDUTParameters;
				setupSectionItem4.CheckBox.Checked =
					((ICSVDataExportSettings)settings).SetupDataSectionAnalysisSetup;

				this.measurmentSectionHeading.Label.Text = "Measurement data section";

				measurmentSectionItem1.CheckBox.Checked =
					((ICSVDataExportSettings)settings).MeasurementDataSectionTagInformation;
				measurmentSectionItem2.CheckBox.Checked =
					((ICSVDataExportSettings)settings).MeasurementDataSectionDatanames;
				measurmentSectionItem3.CheckBox.Checked =
					((ICSVDataExportSettings)settings).MeasurementDataSectionDataUnits;
				measurmentSectionItem4.CheckBox.Checked =
					((ICSVDataExportSettings)settings).MeasurementDataSectionDimensions;

				dataValueItem1.CheckBox.Checked =
					((ICSVDataExportSettings)settings).DataValueXYGraph;
				dataValueItem2.CheckBox.Checked =
					((ICSVDataExportSettings)settings).DataValueListDisplay;
				dataValueItem3.CheckBox.Checked =
					((ICSVDataExportSettings)settings).DataValueParameterDisplay;
				dataValueItem4.CheckBox.Checked =
					((ICSVDataExportSettings)settings).DataValueUserFunctionDefined;
				dataValueItem5.CheckBox.Checked =
					((ICSVDataExportSettings)settings).DataValueAnalysisFunctionDefined;
				dataValueItem6.CheckBox.Checked =
					((ICSVDataExportSettings)settings).DataValueUserFunctionIndirect;
				dataValueItem7.CheckBox.Checked =
					((ICSVDataExportSettings)settings).DataValueAnalysisFunctionIndirect;
				dataValueItem8.CheckBox.Checked =
					((ICSVDataExportSettings)settings).MeasurementDataSectionTwoDimensionalArray;

				// Unlike the no-argument versions called during rebuilds, these overloads take the
				// stored orientation, quotation and delimiter.
				SetOrientation(((ICSVDataExportSettings)settings).DataValueOrientation);
				SetQuotation(((ICSVDataExportSettings)settings).Quotation);
				SetDelimiter(((ICSVDataExportSettings)settings).Delimiter);

				//TabSheet
				this.autoListCheckBox.CheckBox.Checked = settings.AutoList;
				this.autoGraphCheckBox.CheckBox.Checked = settings.AutoGraph;
				this.autoCustomizedListCheckBox.CheckBox.Checked = settings.AutoCustomizedList;

				// Manual Export
				this.manualListCheckBox.CheckBox.Checked = settings.ManualList;
				this.manualGraphCheckBox.CheckBox.Checked = settings.ManualGraph;
				this.manualCustomizedListCheckBox.CheckBox.Checked = settings.ManualCustomizedList;

				//TabSheet
				OnAutolListCheckBoxCheckedChanged(autoListCheckBox.CheckBox, null);
				OnManualListCheckBoxCheckedChanged(manualListCheckBox.CheckBox, null);

				//ファイル名
				this.filenameDeviceIdCheckBox.CheckBox.Checked = settings.FileNameDeviceId;
				this.filenameSetupNameCheckBox.CheckBox.Checked = settings.FileNameSetupName;
				this.filenameDateCheckBox.CheckBox.Checked = settings.FileNameDate;
				this.filenameTimeCheckBox.CheckBox.Checked = settings.FileNameTime;

				// Called directly for the same reason, so the sheet-name label reflects the loaded
				// flags even when none of the four boxes changed.
				SetSheetNameLabelText(null, null);

				// The lock state in force before the refresh is applied again, so loading values
				// never re-enables OK or default on a locked dialog.
				ApplyLocking(bLockedState);

			}
			else {
				throw new ArgumentNullException();
			}
		}
		#endregion

		/// <summary>
		/// Saves the flag so RefreshValues can apply it again later. While locked, the OK and
		/// default buttons are disabled and Cancel stays usable, so no changes can be saved.
		/// </summary>
		public void ApplyLocking(bool bLocking) {
			this.bLockedState = bLocking;

			if (this.bLockedState) {
				this.okBtn.Enabled = false;
				this.dfltBtn.Enabled = false;
			}
			else {
				this.okBtn.Enabled = true;
				this.dfltBtn.Enabled = true;
			}
		}
	}
}
