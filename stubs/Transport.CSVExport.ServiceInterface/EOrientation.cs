// Stand-in for Agilent.B1500.Transport.CSVExport.ServiceInterface.EOrientation, part of a library absent from this repository.
namespace Agilent.B1500.Transport.CSVExport.ServiceInterface
{
    public enum EOrientation
    {
    }
}
