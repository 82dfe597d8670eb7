// Stand-in for Agilent.B1500.DataModels.QualifiedDouble, part of a library absent from this repository.
namespace Agilent.B1500.DataModels
{
    public class QualifiedDouble
    {
    }
}
