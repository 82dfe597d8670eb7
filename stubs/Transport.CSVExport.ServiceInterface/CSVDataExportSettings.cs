// Stand-in for Agilent.B1500.Transport.CSVExport.ServiceInterface.CSVDataExportSettings: the text export choices, with factory defaults and a copy constructor.
namespace Agilent.B1500.Transport.CSVExport.ServiceInterface
{
	/// <summary>
	/// Plain settings object of the text export. A new object holds the factory choices: every
	/// section written with the measurement data, every item on (except the two-dimensional array),
	/// row wise, comma delimited, no quotation.
	/// </summary>
	public class CSVDataExportSettings : ICSVDataExportSettings
	{
		public CSVDataExportSettings()
		{
		}

		/// <summary>
		/// A copy of <paramref name="source"/>; the factory choices when it is null.
		/// </summary>
		public CSVDataExportSettings(ICSVDataExportSettings source)
		{
			if (source != null)
			{
				CopyFrom(source);
			}
		}

		/// <summary>The test page whose results are exported (set by the module when the page changes).</summary>
		public ETestKind TestKind { get; set; }

		public bool IdentificationSectionTurnOn { get; set; } = true;
		public ESaveMode IdentificationSectionSaveMode { get; set; } = ESaveMode.SaveWithMeasurementData;
		public bool IdentificationRedirectData { get; set; }
		public bool IdentificationSetupTitle { get; set; } = true;
		public bool IdentificationClassicTestName { get; set; } = true;
		public bool IdentificationApplicationTestName { get; set; } = true;
		public bool IdentificationTestDate { get; set; } = true;
		public bool IdentificationTestTime { get; set; } = true;
		public bool IdentificationDeviceID { get; set; } = true;
		public bool IdentificationCount { get; set; } = true;
		public bool IdentificationFlags { get; set; } = true;
		public bool IdentificationRemarks { get; set; } = true;
		public bool IdentificationParameters { get; set; } = true;

		public bool SetupDataSectionTurnOn { get; set; } = true;
		public ESaveMode SetupDataSectionSaveMode { get; set; } = ESaveMode.SaveWithMeasurementData;
		public bool SetupDataSectionRedirect { get; set; }
		public bool SetupDataSectionTagInformation { get; set; } = true;
		public bool SetupDataSectionTestParameters { get; set; } = true;
		public bool SetupDataSectionDUTParameters { get; set; } = true;
		public bool SetupDataSectionAnalysisSetup { get; set; } = true;

		public bool MeasurementDataSectionTagInformation { get; set; } = true;
		public bool MeasurementDataSectionDimensions { get; set; } = true;
		public bool MeasurementDataSectionDatanames { get; set; } = true;
		public bool MeasurementDataSectionDataUnits { get; set; } = true;
		public bool MeasurementDataSectionTwoDimensionalArray { get; set; }

		public bool DataValueXYGraph { get; set; } = true;
		public bool DataValueListDisplay { get; set; } = true;
		public bool DataValueParameterDisplay { get; set; } = true;
		public bool DataValueUserFunctionDefined { get; set; } = true;
		public bool DataValueUserFunctionIndirect { get; set; } = true;
		public bool DataValueAnalysisFunctionDefined { get; set; } = true;
		public bool DataValueAnalysisFunctionIndirect { get; set; } = true;
		public EOrientation DataValueOrientation { get; set; } = EOrientation.RowInMeasNo;

		public EDelimiter Delimiter { get; set; } = EDelimiter.Comma;
		public EQuotation Quotation { get; set; } = EQuotation.NoQuote;

		public bool IsExportParameters { get; set; } = true;

		/// <summary>
		/// A new object with the factory choices of this kind of settings.
		/// </summary>
		public ICSVDataExportSettings DefaultSettings
		{
			get
			{
				return CreateDefaultSettings();
			}
		}

		protected virtual ICSVDataExportSettings CreateDefaultSettings()
		{
			return new CSVDataExportSettings();
		}

		/// <summary>
		/// Takes every text export choice of <paramref name="source"/>.
		/// </summary>
		public void CopyFrom(ICSVDataExportSettings source)
		{
			IdentificationSectionTurnOn = source.IdentificationSectionTurnOn;
			IdentificationSectionSaveMode = source.IdentificationSectionSaveMode;
			IdentificationRedirectData = source.IdentificationRedirectData;
			IdentificationSetupTitle = source.IdentificationSetupTitle;
			IdentificationClassicTestName = source.IdentificationClassicTestName;
			IdentificationApplicationTestName = source.IdentificationApplicationTestName;
			IdentificationTestDate = source.IdentificationTestDate;
			IdentificationTestTime = source.IdentificationTestTime;
			IdentificationDeviceID = source.IdentificationDeviceID;
			IdentificationCount = source.IdentificationCount;
			IdentificationFlags = source.IdentificationFlags;
			IdentificationRemarks = source.IdentificationRemarks;
			IdentificationParameters = source.IdentificationParameters;

			SetupDataSectionTurnOn = source.SetupDataSectionTurnOn;
			SetupDataSectionSaveMode = source.SetupDataSectionSaveMode;
			SetupDataSectionRedirect = source.SetupDataSectionRedirect;
			SetupDataSectionTagInformation = source.SetupDataSectionTagInformation;
			SetupDataSectionTestParameters = source.SetupDataSectionTestParameters;
			SetupDataSectionDUTParameters = source.SetupDataSectionDUTParameters;
			SetupDataSectionAnalysisSetup = source.SetupDataSectionAnalysisSetup;

			MeasurementDataSectionTagInformation = source.MeasurementDataSectionTagInformation;
			MeasurementDataSectionDimensions = source.MeasurementDataSectionDimensions;
			MeasurementDataSectionDatanames = source.MeasurementDataSectionDatanames;
			MeasurementDataSectionDataUnits = source.MeasurementDataSectionDataUnits;
			MeasurementDataSectionTwoDimensionalArray = source.MeasurementDataSectionTwoDimensionalArray;

			DataValueXYGraph = source.DataValueXYGraph;
			DataValueListDisplay = source.DataValueListDisplay;
			DataValueParameterDisplay = source.DataValueParameterDisplay;
			DataValueUserFunctionDefined = source.DataValueUserFunctionDefined;
			DataValueUserFunctionIndirect = source.DataValueUserFunctionIndirect;
			DataValueAnalysisFunctionDefined = source.DataValueAnalysisFunctionDefined;
			DataValueAnalysisFunctionIndirect = source.DataValueAnalysisFunctionIndirect;
			DataValueOrientation = source.DataValueOrientation;

			Delimiter = source.Delimiter;
			Quotation = source.Quotation;
			IsExportParameters = source.IsExportParameters;
		}
	}
}
