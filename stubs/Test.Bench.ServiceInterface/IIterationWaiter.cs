// Stand-in for Agilent.B1500.Test.Bench.ServiceInterface.IIterationWaiter, part of a library absent from this repository.
namespace Agilent.B1500.Test.Bench.ServiceInterface
{
    public interface IIterationWaiter
    {
    }
}
