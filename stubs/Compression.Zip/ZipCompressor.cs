// Stand-in for Agilent.B1500.Compression.Zip.ZipCompressor, part of a library absent from this repository.
namespace Agilent.B1500.Compression.Zip
{
    public class ZipCompressor
    {
    }
}
