using System.Drawing;
using System.Windows.Forms;
using Agilent.B1500.Profile;
using Agilent.B1500.Test.Operation.Common;
using Agilent.B1500.Transport.CSVExport.ServiceInterface;

namespace Agilent.B1500.Test.Operation
{
	/// <summary>
	/// The constructor of the Excel Data Export settings dialog, the controls that
	/// ExcelSettings.Designer.cs builds, and the other fields the pieces use.
	/// </summary>
	public partial class ExcelSettings : Form
	{
		#region Controls built by InitializeComponent

		private System.Windows.Forms.Panel IdentificationPanel;
		private ExtendedCheckBox autoCustomizedListCheckBox;
		private ExtendedCheckBox autoGraphCheckBox;
		private ExtendedCheckBox autoListCheckBox;
		private System.Windows.Forms.Button cancelBtn;
		private System.Windows.Forms.RadioButton commaDelimiter;
		private System.Windows.Forms.DataGridView dataGridView;
		private ExtendedLabel dataValueHeading;
		private System.Windows.Forms.Button dfltBtn;
		private System.Windows.Forms.RadioButton doubleQuote;
		private ExtendedLabel extendedLabel1;
		private ExtendedLabel extendedLabel2;
		private ExtendedLabel extendedLabel3;
		private ExtendedLabel extendedLabel4;
		private ExtendedCheckBox filenameDateCheckBox;
		private ExtendedCheckBox filenameDeviceIdCheckBox;
		private System.Windows.Forms.Label filenameExampleLabel;
		private ExtendedCheckBox filenameSetupNameCheckBox;
		private ExtendedCheckBox filenameTimeCheckBox;
		private System.Windows.Forms.Label fontReferenceLabel;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.GroupBox grpDelimiter;
		private System.Windows.Forms.GroupBox grpGuotation;
		private System.Windows.Forms.GroupBox identificationSaveGroupBox;
		private System.Windows.Forms.RadioButton identificationSaveWith;
		private ExtendedLabel identificationSectionHeading;
		private System.Windows.Forms.Label label1;
		private ExtendedCheckBox manualCustomizedListCheckBox;
		private ExtendedCheckBox manualGraphCheckBox;
		private ExtendedCheckBox manualListCheckBox;
		private ExtendedLabel measurmentSectionHeading;
		private ExtendedLabel miscHeading;
		private System.Windows.Forms.RadioButton noQuote;
		private System.Windows.Forms.Button okBtn;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Panel previewPanel;
		private System.Windows.Forms.GroupBox setupDataGroupBox;
		private System.Windows.Forms.RadioButton setupDataSaveWith;
		private ExtendedLabel setupSectionHeading;
		private System.Windows.Forms.RadioButton singleQuote;
		private System.Windows.Forms.RadioButton spaceDelimiter;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.RadioButton tabDelimiter;
		private System.Windows.Forms.TabPage tabPageIdentification;
		private System.Windows.Forms.TabPage tabPageMeasurementData;
		private System.Windows.Forms.TabPage tabPageMiscellaneous;
		private System.Windows.Forms.TabPage tabPageTargetSheet;

		#endregion

		#region Other fields

		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// The export settings the dialog edits; OK writes the controls into it.
		/// </summary>
		private IExcelDataExportSettings dataExportSettings;

		/// <summary>
		/// Whether OK and Default are disabled (see ApplyLocking).
		/// </summary>
		private bool bLockedState;

		/// <summary>
		/// The radio button changed last (null when a check box was).
		/// </summary>
		private RadioButton changeRadio;

		/// <summary>
		/// Whether the selection style of the previews is the red bold highlight.
		/// </summary>
		private bool setColor;

		/// <summary>
		/// Text of the grid preview that waits for its line end (see AddTextToDataGridView).
		/// </summary>
		private string rowBuffer = string.Empty;

		/// <summary>
		/// Points of the secondary sweep in the preview.
		/// </summary>
		private int steps2;

		/// <summary>
		/// The separate-file and main-file previews on two tab pages (see initTextBox and
		/// initTabControls).
		/// </summary>
		private TabControl previewTabControl = new TabControl();
		private TabPage tabPageSeparate = new TabPage();
		private TabPage tabPageMain = new TabPage();
		private Panel panelSeparate = new Panel();
		private Panel panelMain = new Panel();
		private RichTextBox textBoxSeparate = new RichTextBox();
		private RichTextBox textBoxMain = new RichTextBox();

		#endregion

		/// <summary>
		/// Opens the dialog on <paramref name="settings"/>: the controls show its choices, and OK
		/// writes the controls back into it. <paramref name="lockedState"/> disables OK and
		/// Default (see ApplyLocking); <paramref name="preference"/> tells whether the result list
		/// shows its Parameters column, which the Parameters item follows.
		/// </summary>
		public ExcelSettings(ExcelDataExportSettings settings, bool lockedState, Preference preference)
		{
			this.dataExportSettings = settings;
			this.bLockedState = lockedState;
			this.preference = preference;

			InitializeComponent();
			initTextBox();
			initTabControls();
			NullifyTabStops();
			FillSampleRecord();
			Initialize();

			RefreshValues(settings);
			EnableIdentificationsectionControls(!identificationDoNotSave.Checked, GetParametersSelectionEnable());
			EnableSetupsectionControls(!setupDataDoNotSave.Checked);
			RebuildPreview();
		}

		/// <summary>
		/// Writes the whole preview grid again from the current choices, with no highlight.
		/// </summary>
		private void RebuildPreview()
		{
			changeCheckBox = null;
			changeRadio = null;
			textBoxAll.Clear();
			textBoxSeparate.Clear();
			textBoxMain.Clear();
			rowBuffer = string.Empty;
			dataGridView.Rows.Clear();
			dataGridView.Columns.Clear();
			SetDelimiter();
			SetQuotation();
			WriteFormattedIdentificationSectionData();
			WriteSetupDataSection();
			WriteMeasurementdataSection();
			previewType();
		}

		/// <summary>
		/// Gives the preview writers the sample record that the text dialog lays out too.
		/// </summary>
		private void FillSampleRecord()
		{
			excludeOptions = CSVSettings.SampleExcludeOptions;
			steps1 = CSVSettings.SampleSteps1;
			steps2 = CSVSettings.SampleSteps2;
			IndentificationItem = CSVSettings.SampleIdentificationItems;
			IndentificationValue = CSVSettings.SampleIdentificationValues;
			TestParametersItem = CSVSettings.SampleTestParametersItems;
			TestParametersValue = CSVSettings.SampleTestParametersValues;
			AppTestParametersItem = CSVSettings.SampleAppTestParametersItems;
			AppTestParametersValue = CSVSettings.SampleAppTestParametersValues;
			DUTParametersItem = CSVSettings.SampleDUTParametersItems;
			DUTparamatersValue = CSVSettings.SampleDUTParametersValues;
			AnalysisItem = CSVSettings.SampleAnalysisItems;
			AnalysisValue = CSVSettings.SampleAnalysisValues;
			XYGraphName = CSVSettings.SampleDataNames[0];
			XYGraphUnit = CSVSettings.SampleDataUnits[0];
			ListDisplayName = CSVSettings.SampleDataNames[1];
			ListDisplayUnit = CSVSettings.SampleDataUnits[1];
			ParameterDisplayName = CSVSettings.SampleDataNames[2];
			ParameterDisplayUnit = CSVSettings.SampleDataUnits[2];
			UserFunctionName = CSVSettings.SampleDataNames[3];
			UserFunctionUnit = CSVSettings.SampleDataUnits[3];
			AnalysisFunctionName = CSVSettings.SampleDataNames[4];
			AnalysisFunctionUnit = CSVSettings.SampleDataUnits[4];
			AnyUserFunctionName = CSVSettings.SampleDataNames[5];
			AnyUserFunctionUnit = CSVSettings.SampleDataUnits[5];
			AnyAnalysisFunctionName = CSVSettings.SampleDataNames[6];
			AnyAnalysisFunctionUnit = CSVSettings.SampleDataUnits[6];
		}
	}
}
