// Stand-in for Agilent.B1500.Transport.CSVExport.ServiceInterface.EQuotation, part of a library absent from this repository.
namespace Agilent.B1500.Transport.CSVExport.ServiceInterface
{
    public enum EQuotation
    {
    }
}
