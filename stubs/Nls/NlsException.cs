// Stand-in for Agilent.B1500.Nls.NlsException, part of a library absent from this repository.
namespace Agilent.B1500.Nls
{
    public class NlsException : System.Exception
    {
    }
}
