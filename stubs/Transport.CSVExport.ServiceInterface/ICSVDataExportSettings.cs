// Stand-in for Agilent.B1500.Transport.CSVExport.ServiceInterface.ICSVDataExportSettings: the choices of the text export (sections, items, layout).
namespace Agilent.B1500.Transport.CSVExport.ServiceInterface
{
	/// <summary>
	/// What a text export writes and how: the identification, setup data and measurement data
	/// sections with their items, the data values, the orientation, the delimiter and the quotation.
	/// </summary>
	public interface ICSVDataExportSettings
	{
		bool IdentificationSectionTurnOn { get; set; }
		ESaveMode IdentificationSectionSaveMode { get; set; }
		bool IdentificationRedirectData { get; set; }
		bool IdentificationSetupTitle { get; set; }
		bool IdentificationClassicTestName { get; set; }
		bool IdentificationApplicationTestName { get; set; }
		bool IdentificationTestDate { get; set; }
		bool IdentificationTestTime { get; set; }
		bool IdentificationDeviceID { get; set; }
		bool IdentificationCount { get; set; }
		bool IdentificationFlags { get; set; }
		bool IdentificationRemarks { get; set; }
		bool IdentificationParameters { get; set; }

		bool SetupDataSectionTurnOn { get; set; }
		ESaveMode SetupDataSectionSaveMode { get; set; }
		bool SetupDataSectionRedirect { get; set; }
		bool SetupDataSectionTagInformation { get; set; }
		bool SetupDataSectionTestParameters { get; set; }
		bool SetupDataSectionDUTParameters { get; set; }
		bool SetupDataSectionAnalysisSetup { get; set; }

		bool MeasurementDataSectionTagInformation { get; set; }
		bool MeasurementDataSectionDimensions { get; set; }
		bool MeasurementDataSectionDatanames { get; set; }
		bool MeasurementDataSectionDataUnits { get; set; }
		bool MeasurementDataSectionTwoDimensionalArray { get; set; }

		bool DataValueXYGraph { get; set; }
		bool DataValueListDisplay { get; set; }
		bool DataValueParameterDisplay { get; set; }
		bool DataValueUserFunctionDefined { get; set; }
		bool DataValueUserFunctionIndirect { get; set; }
		bool DataValueAnalysisFunctionDefined { get; set; }
		bool DataValueAnalysisFunctionIndirect { get; set; }
		EOrientation DataValueOrientation { get; set; }

		EDelimiter Delimiter { get; set; }
		EQuotation Quotation { get; set; }

		/// <summary>
		/// True when the result list shows its Parameters column, so the export writes the parameters too.
		/// </summary>
		bool IsExportParameters { get; set; }

		/// <summary>
		/// A new settings object holding the factory choices (the dialog's Default button).
		/// </summary>
		ICSVDataExportSettings DefaultSettings { get; }
	}
}
