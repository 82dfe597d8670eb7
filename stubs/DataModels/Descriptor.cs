// Stand-in for Agilent.B1500.DataModels.Descriptor, part of a library absent from this repository.
namespace Agilent.B1500.DataModels
{
    public class Descriptor
    {
    }
}
