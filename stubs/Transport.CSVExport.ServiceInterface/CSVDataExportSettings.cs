// Stand-in for Agilent.B1500.Transport.CSVExport.ServiceInterface.CSVDataExportSettings: the text export choices, with factory defaults and a copy constructor; Changed tells the holder to keep a changed choice.
using System;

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

		/// <summary>Raised when a choice takes another value (the recording setup then saves it).</summary>
		public event EventHandler Changed;

		/// <summary>Stores value in field and raises Changed when it differs.</summary>
		protected void Set<T>(ref T field, T value)
		{
			if (Equals(field, value))
			{
				return;
			}
			field = value;
			EventHandler changed = Changed;
			if (changed != null)
			{
				changed(this, EventArgs.Empty);
			}
		}

		/// <summary>The test page whose results are exported (set by the module when the page changes).</summary>
		public ETestKind TestKind { get; set; }

		private bool identificationSectionTurnOn = true;
		public bool IdentificationSectionTurnOn { get { return identificationSectionTurnOn; } set { Set(ref identificationSectionTurnOn, value); } }
		private ESaveMode identificationSectionSaveMode = ESaveMode.SaveWithMeasurementData;
		public ESaveMode IdentificationSectionSaveMode { get { return identificationSectionSaveMode; } set { Set(ref identificationSectionSaveMode, value); } }
		private bool identificationRedirectData;
		public bool IdentificationRedirectData { get { return identificationRedirectData; } set { Set(ref identificationRedirectData, value); } }
		private bool identificationSetupTitle = true;
		public bool IdentificationSetupTitle { get { return identificationSetupTitle; } set { Set(ref identificationSetupTitle, value); } }
		private bool identificationClassicTestName = true;
		public bool IdentificationClassicTestName { get { return identificationClassicTestName; } set { Set(ref identificationClassicTestName, value); } }
		private bool identificationApplicationTestName = true;
		public bool IdentificationApplicationTestName { get { return identificationApplicationTestName; } set { Set(ref identificationApplicationTestName, value); } }
		private bool identificationTestDate = true;
		public bool IdentificationTestDate { get { return identificationTestDate; } set { Set(ref identificationTestDate, value); } }
		private bool identificationTestTime = true;
		public bool IdentificationTestTime { get { return identificationTestTime; } set { Set(ref identificationTestTime, value); } }
		private bool identificationDeviceID = true;
		public bool IdentificationDeviceID { get { return identificationDeviceID; } set { Set(ref identificationDeviceID, value); } }
		private bool identificationCount = true;
		public bool IdentificationCount { get { return identificationCount; } set { Set(ref identificationCount, value); } }
		private bool identificationFlags = true;
		public bool IdentificationFlags { get { return identificationFlags; } set { Set(ref identificationFlags, value); } }
		private bool identificationRemarks = true;
		public bool IdentificationRemarks { get { return identificationRemarks; } set { Set(ref identificationRemarks, value); } }
		private bool identificationParameters = true;
		public bool IdentificationParameters { get { return identificationParameters; } set { Set(ref identificationParameters, value); } }

		private bool setupDataSectionTurnOn = true;
		public bool SetupDataSectionTurnOn { get { return setupDataSectionTurnOn; } set { Set(ref setupDataSectionTurnOn, value); } }
		private ESaveMode setupDataSectionSaveMode = ESaveMode.SaveWithMeasurementData;
		public ESaveMode SetupDataSectionSaveMode { get { return setupDataSectionSaveMode; } set { Set(ref setupDataSectionSaveMode, value); } }
		private bool setupDataSectionRedirect;
		public bool SetupDataSectionRedirect { get { return setupDataSectionRedirect; } set { Set(ref setupDataSectionRedirect, value); } }
		private bool setupDataSectionTagInformation = true;
		public bool SetupDataSectionTagInformation { get { return setupDataSectionTagInformation; } set { Set(ref setupDataSectionTagInformation, value); } }
		private bool setupDataSectionTestParameters = true;
		public bool SetupDataSectionTestParameters { get { return setupDataSectionTestParameters; } set { Set(ref setupDataSectionTestParameters, value); } }
		private bool setupDataSectionDUTParameters = true;
		public bool SetupDataSectionDUTParameters { get { return setupDataSectionDUTParameters; } set { Set(ref setupDataSectionDUTParameters, value); } }
		private bool setupDataSectionAnalysisSetup = true;
		public bool SetupDataSectionAnalysisSetup { get { return setupDataSectionAnalysisSetup; } set { Set(ref setupDataSectionAnalysisSetup, value); } }

		private bool measurementDataSectionTagInformation = true;
		public bool MeasurementDataSectionTagInformation { get { return measurementDataSectionTagInformation; } set { Set(ref measurementDataSectionTagInformation, value); } }
		private bool measurementDataSectionDimensions = true;
		public bool MeasurementDataSectionDimensions { get { return measurementDataSectionDimensions; } set { Set(ref measurementDataSectionDimensions, value); } }
		private bool measurementDataSectionDatanames = true;
		public bool MeasurementDataSectionDatanames { get { return measurementDataSectionDatanames; } set { Set(ref measurementDataSectionDatanames, value); } }
		private bool measurementDataSectionDataUnits = true;
		public bool MeasurementDataSectionDataUnits { get { return measurementDataSectionDataUnits; } set { Set(ref measurementDataSectionDataUnits, value); } }
		private bool measurementDataSectionTwoDimensionalArray;
		public bool MeasurementDataSectionTwoDimensionalArray { get { return measurementDataSectionTwoDimensionalArray; } set { Set(ref measurementDataSectionTwoDimensionalArray, value); } }

		private bool dataValueXYGraph = true;
		public bool DataValueXYGraph { get { return dataValueXYGraph; } set { Set(ref dataValueXYGraph, value); } }
		private bool dataValueListDisplay = true;
		public bool DataValueListDisplay { get { return dataValueListDisplay; } set { Set(ref dataValueListDisplay, value); } }
		private bool dataValueParameterDisplay = true;
		public bool DataValueParameterDisplay { get { return dataValueParameterDisplay; } set { Set(ref dataValueParameterDisplay, value); } }
		private bool dataValueUserFunctionDefined = true;
		public bool DataValueUserFunctionDefined { get { return dataValueUserFunctionDefined; } set { Set(ref dataValueUserFunctionDefined, value); } }
		private bool dataValueUserFunctionIndirect = true;
		public bool DataValueUserFunctionIndirect { get { return dataValueUserFunctionIndirect; } set { Set(ref dataValueUserFunctionIndirect, value); } }
		private bool dataValueAnalysisFunctionDefined = true;
		public bool DataValueAnalysisFunctionDefined { get { return dataValueAnalysisFunctionDefined; } set { Set(ref dataValueAnalysisFunctionDefined, value); } }
		private bool dataValueAnalysisFunctionIndirect = true;
		public bool DataValueAnalysisFunctionIndirect { get { return dataValueAnalysisFunctionIndirect; } set { Set(ref dataValueAnalysisFunctionIndirect, value); } }
		private EOrientation dataValueOrientation = EOrientation.RowInMeasNo;
		public EOrientation DataValueOrientation { get { return dataValueOrientation; } set { Set(ref dataValueOrientation, value); } }

		private EDelimiter delimiter = EDelimiter.Comma;
		public EDelimiter Delimiter { get { return delimiter; } set { Set(ref delimiter, value); } }
		private EQuotation quotation = EQuotation.NoQuote;
		public EQuotation Quotation { get { return quotation; } set { Set(ref quotation, value); } }

		private bool isExportParameters = true;
		public bool IsExportParameters { get { return isExportParameters; } set { Set(ref isExportParameters, value); } }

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
