// Stand-in for Agilent.B1500.Transport.CSVExport.ServiceInterface.IExcelDataExportSettings, part of a library absent from this repository.
namespace Agilent.B1500.Transport.CSVExport.ServiceInterface
{
    public interface IExcelDataExportSettings
    {
    }
}
