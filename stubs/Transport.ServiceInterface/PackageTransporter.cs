// Stand-in for Agilent.B1500.Transport.ServiceInterface.PackageTransporter, part of a library absent from this repository.
namespace Agilent.B1500.Transport.ServiceInterface
{
    public class PackageTransporter
    {
    }
}
