using System;
using System.Drawing;
using System.Windows.Forms;
using Agilent.B1500.GuiModels;
using Agilent.B1500.Profile;
using Agilent.B1500.Transport.CSVExport.ServiceInterface;

namespace Agilent.B1500.Test.Operation
{
	/// <summary>
	/// The constructor of the Text File Export settings dialog, the fields that the preview writers
	/// use, and the sample record that the preview lays out.
	/// </summary>
	public partial class CSVSettings : Form
	{
		#region Sample record of the preview

		/// <summary>
		/// Tags of the identification section, one per identification item, in item order.
		/// </summary>
		internal static readonly string[] SampleIdentificationItems = new string[] {
			"SetupTitle", "PrimitiveTest", "TestName", "TestDate", "TestTime",
			"DeviceID", "Count", "Flags", "Remarks", "Parameters" };

		/// <summary>
		/// One value per identification item, each ended by a "\r\n" entry (the writers step over
		/// an unchecked item by two entries).
		/// </summary>
		internal static readonly string[] SampleIdentificationValues = new string[] {
			"IdVd", "\r\n", "I/V-Sweep", "\r\n", "Id-Vd", "\r\n", "12/14/2026", "\r\n", "10:30:15", "\r\n",
			"Wafer1-Die3", "\r\n", "1", "\r\n", "0", "\r\n", "Sample", "\r\n", "Vg=1.5", "\r\n" };

		internal static readonly string[] SampleTestParametersItems = new string[] { "Channel.VName", "Channel.Mode", "Measurement.Primary.Start" };
		internal static readonly string[] SampleTestParametersValues = new string[] { "Vd", "Vg", "\r\n", "V", "V", "\r\n", "0", "\r\n" };
		internal static readonly string[] SampleAppTestParametersItems = new string[] { "VdStop", "VgStep" };
		internal static readonly string[] SampleAppTestParametersValues = new string[] { "2", "\r\n", "0.5", "\r\n" };
		internal static readonly string[] SampleDUTParametersItems = new string[] { "Lg", "Wg" };
		internal static readonly string[] SampleDUTParametersValues = new string[] { "1E-06", "\r\n", "1E-05", "\r\n" };
		internal static readonly string[] SampleAnalysisItems = new string[] { "Graph.X", "Graph.Y1" };
		internal static readonly string[] SampleAnalysisValues = new string[] { "Vd", "\r\n", "Id", "\r\n" };

		/// <summary>
		/// Names and units of the data values: two for the X-Y graph (X and Y), one for every
		/// other kind, as vecterCheckCount() counts them.
		/// </summary>
		internal static readonly string[][] SampleDataNames = new string[][] {
			new string[] { "Vd", "Id" }, new string[] { "Vg" }, new string[] { "Vth" }, new string[] { "gm" },
			new string[] { "Ron" }, new string[] { "Ig" }, new string[] { "Is" } };
		internal static readonly string[][] SampleDataUnits = new string[][] {
			new string[] { "V", "A" }, new string[] { "V" }, new string[] { "V" }, new string[] { "S" },
			new string[] { "Ohm" }, new string[] { "A" }, new string[] { "A" } };

		/// <summary>
		/// Sequences that split a cell; a text cell holding one is quoted even with no quotation.
		/// </summary>
		internal static readonly string[] SampleExcludeOptions = new string[] { ",", "\t", " ", "\r", "\n" };

		/// <summary>
		/// Points of the primary sweep (rows of values) and of the secondary sweep in the preview.
		/// </summary>
		internal const int SampleSteps1 = 3;
		internal const int SampleSteps2 = 2;

		#endregion

		#region Fields the preview writers use

		private string prefixQuotation = string.Empty;
		private string suffixQuotation = string.Empty;
		private string[] excludeOptions;
		private int steps1;
		private int steps2;
		private string strDimension1 = string.Empty;
		private string strLastDimension1 = string.Empty;
		private string strAddDimension1 = string.Empty;
		private string strDimension2 = string.Empty;
		private string strLastDimension2 = string.Empty;
		private string strAddDimension2 = string.Empty;
		private string strDataNames = string.Empty;
		private string strLastDataNames = string.Empty;
		private string strAddDataNames = string.Empty;
		private string strDataUnits = string.Empty;
		private string strLastDataUnits = string.Empty;
		private string strAddDataUnits = string.Empty;
		private string strRowData = string.Empty;
		private string[] IndentificationItem;
		private string[] IndentificationValue;
		private string[] TestParametersItem;
		private string[] TestParametersValue;
		private string[] AppTestParametersItem;
		private string[] AppTestParametersValue;
		private string[] DUTParametersItem;
		private string[] DUTparamatersValue;
		private string[] AnalysisItem;
		private string[] AnalysisValue;
		private string[] XYGraphName;
		private string[] XYGraphUnit;
		private string[] ListDisplayName;
		private string[] ListDisplayUnit;
		private string[] ParameterDisplayName;
		private string[] ParameterDisplayUnit;
		private string[] UserFunctionName;
		private string[] UserFunctionUnit;
		private string[] AnalysisFunctionName;
		private string[] AnalysisFunctionUnit;
		private string[] AnyUserFunctionName;
		private string[] AnyUserFunctionUnit;
		private string[] AnyAnalysisFunctionName;
		private string[] AnyAnalysisFunctionUnit;

		/// <summary>
		/// Previews shown instead of textBoxAll when a section goes to a separate file: the
		/// separate file's text and the main file's text, on two tab pages.
		/// </summary>
		private TabControl previewTabControl = new TabControl();
		private TabPage tabPageSeparate = new TabPage();
		private TabPage tabPageMain = new TabPage();
		private RichTextBox textBoxSeparate = new RichTextBox();
		private RichTextBox textBoxMain = new RichTextBox();

		/// <summary>
		/// The result list's items, kept for the dialog.
		/// </summary>
		private IItemizer itemizer;

		#endregion

		/// <summary>
		/// Opens the dialog on <paramref name="settings"/>: the controls show its choices, and OK
		/// writes the controls back into it. <paramref name="lockedState"/> disables OK and
		/// Default (see ApplyLocking); <paramref name="preference"/> tells whether the result list
		/// shows its Parameters column, which the Parameters item follows.
		/// </summary>
		public CSVSettings(CSVDataExportSettings settings, bool lockedState, Preference preference)
		{
			this.dataExportSettings = settings;
			this.bLockedState = lockedState;
			this.preference = preference;

			InitializeComponent();
			InitializePreviewTabs();
			FillSampleRecord();
			Initialize();

			RefreshValues(settings);
			EnableIdentificationsectionControls(!identificationDoNotSave.Checked, GetParametersSelectionEnable());
			EnableSetupsectionControls(!setupDataDoNotSave.Checked);
			RebuildPreview();
		}

		/// <summary>
		/// Keeps the result list's items for the dialog.
		/// </summary>
		public void SetItemizer(IItemizer itemizer)
		{
			this.itemizer = itemizer;
		}

		/// <summary>
		/// Writes the whole preview again from the current choices, with no highlight.
		/// </summary>
		private void RebuildPreview()
		{
			changeCheckBox = null;
			changeRadio = null;
			textBoxAll.Clear();
			textBoxSeparate.Clear();
			textBoxMain.Clear();
			SetDelimiter();
			SetQuotation();
			WriteFormattedIdentificationSectionData();
			WriteSetupDataSection();
			WriteMeasurementdataSection();
			previewType();
		}

		/// <summary>
		/// Puts the separate-file and main-file previews on two tab pages in the preview panel,
		/// hidden until a section is saved as a separate file.
		/// </summary>
		private void InitializePreviewTabs()
		{
			foreach (RichTextBox box in new RichTextBox[] { textBoxSeparate, textBoxMain })
			{
				box.Font = new Font("Tahoma", 10f);
				box.ReadOnly = true;
				box.WordWrap = false;
				box.ScrollBars = RichTextBoxScrollBars.Both;
				box.Dock = DockStyle.Fill;
				box.MaxLength = 0;
			}
			textBoxSeparate.Name = "textBoxSeparate";
			textBoxMain.Name = "textBoxMain";

			tabPageSeparate.Name = "tabPageSeparateFile";
			tabPageSeparate.Text = "Separate File";
			tabPageSeparate.Controls.Add(textBoxSeparate);
			tabPageMain.Name = "tabPageMainFile";
			tabPageMain.Text = "Main File";
			tabPageMain.Controls.Add(textBoxMain);

			previewTabControl.Name = "previewTabControl";
			previewTabControl.Font = new Font("Tahoma", 9.75f);
			previewTabControl.Controls.Add(tabPageSeparate);
			previewTabControl.Controls.Add(tabPageMain);
			previewTabControl.Dock = DockStyle.Fill;
			previewTabControl.Visible = false;
			previewPanel.Controls.Add(previewTabControl);
		}

		/// <summary>
		/// Gives the preview writers the sample record they lay out.
		/// </summary>
		private void FillSampleRecord()
		{
			excludeOptions = SampleExcludeOptions;
			steps1 = SampleSteps1;
			steps2 = SampleSteps2;
			IndentificationItem = SampleIdentificationItems;
			IndentificationValue = SampleIdentificationValues;
			TestParametersItem = SampleTestParametersItems;
			TestParametersValue = SampleTestParametersValues;
			AppTestParametersItem = SampleAppTestParametersItems;
			AppTestParametersValue = SampleAppTestParametersValues;
			DUTParametersItem = SampleDUTParametersItems;
			DUTparamatersValue = SampleDUTParametersValues;
			AnalysisItem = SampleAnalysisItems;
			AnalysisValue = SampleAnalysisValues;
			XYGraphName = SampleDataNames[0];
			XYGraphUnit = SampleDataUnits[0];
			ListDisplayName = SampleDataNames[1];
			ListDisplayUnit = SampleDataUnits[1];
			ParameterDisplayName = SampleDataNames[2];
			ParameterDisplayUnit = SampleDataUnits[2];
			UserFunctionName = SampleDataNames[3];
			UserFunctionUnit = SampleDataUnits[3];
			AnalysisFunctionName = SampleDataNames[4];
			AnalysisFunctionUnit = SampleDataUnits[4];
			AnyUserFunctionName = SampleDataNames[5];
			AnyUserFunctionUnit = SampleDataUnits[5];
			AnyAnalysisFunctionName = SampleDataNames[6];
			AnyAnalysisFunctionUnit = SampleDataUnits[6];
		}
	}
}
