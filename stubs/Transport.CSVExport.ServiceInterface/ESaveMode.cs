// Stand-in for Agilent.B1500.Transport.CSVExport.ServiceInterface.ESaveMode, part of a library absent from this repository.
namespace Agilent.B1500.Transport.CSVExport.ServiceInterface
{
    public enum ESaveMode
    {
    }
}
