// Stand-in for Agilent.B1500.Transport.CSVExport.ServiceInterface.CSVDataExportSettings, part of a library absent from this repository.
namespace Agilent.B1500.Transport.CSVExport.ServiceInterface
{
    public class CSVDataExportSettings
    {
    }
}
