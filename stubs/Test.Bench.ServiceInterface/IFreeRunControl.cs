// Stand-in for Agilent.B1500.Test.Bench.ServiceInterface.IFreeRunControl, part of a library absent from this repository.
namespace Agilent.B1500.Test.Bench.ServiceInterface
{
    public interface IFreeRunControl
    {
    }
}
