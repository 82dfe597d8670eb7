// Stand-in for Agilent.B1500.Transport.ServiceInterface.TransportFunctionException, part of a library absent from this repository.
namespace Agilent.B1500.Transport.ServiceInterface
{
    public class TransportFunctionException : System.Exception
    {
    }
}
