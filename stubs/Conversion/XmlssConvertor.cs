// Stand-in for Agilent.B1500.Conversion.XmlssConvertor, part of a library absent from this repository.
namespace Agilent.B1500.Conversion
{
    public class XmlssConvertor
    {
    }
}
