// Stand-in for Agilent.B1500.Nls.NlsMessage, part of a library absent from this repository.
namespace Agilent.B1500.Nls
{
    public class NlsMessage
    {
    }
}
