// Stand-in for Agilent.B1500.Conversion.CsvConvertor, part of a library absent from this repository.
namespace Agilent.B1500.Conversion
{
    public class CsvConvertor
    {
    }
}
