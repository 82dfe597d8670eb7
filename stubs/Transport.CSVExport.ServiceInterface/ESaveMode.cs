// Stand-in for Agilent.B1500.Transport.CSVExport.ServiceInterface.ESaveMode: where an export writes a section (identification, setup data).
namespace Agilent.B1500.Transport.CSVExport.ServiceInterface
{
	/// <summary>
	/// What an export does with a section: write it with the measurement data, leave it out, or write it to a separate file.
	/// </summary>
	public enum ESaveMode
	{
		SaveWithMeasurementData,
		DoNotSave,
		SaveSetupDataAsSeparate
	}
}
