// Stand-in for Agilent.B1500.Transport.CSVExport.ServiceInterface.IExcelDataExportSettings: the text export choices plus what goes to the spreadsheet and how its sheet is named.
namespace Agilent.B1500.Transport.CSVExport.ServiceInterface
{
	/// <summary>
	/// The Excel export: the text layout of <see cref="ICSVDataExportSettings"/>, the sheets written
	/// automatically after a measurement or by hand from the data display, and the parts of the sheet name.
	/// </summary>
	public interface IExcelDataExportSettings : ICSVDataExportSettings
	{
		bool AutoList { get; set; }
		bool AutoGraph { get; set; }
		bool AutoCustomizedList { get; set; }
		bool ManualList { get; set; }
		bool ManualGraph { get; set; }
		bool ManualCustomizedList { get; set; }
		bool FileNameDeviceId { get; set; }
		bool FileNameSetupName { get; set; }
		bool FileNameDate { get; set; }
		bool FileNameTime { get; set; }

		/// <summary>
		/// A new settings object holding the factory choices (the dialog's Default button).
		/// </summary>
		new IExcelDataExportSettings DefaultSettings { get; }
	}
}
