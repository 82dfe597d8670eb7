// Stand-in for Agilent.B1500.Nls.NlsManifestAttribute, part of a library absent from this repository.
namespace Agilent.B1500.Nls
{
    public class NlsManifestAttribute : System.Attribute
    {
    }
}
