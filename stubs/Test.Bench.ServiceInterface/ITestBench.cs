// Stand-in for Agilent.B1500.Test.Bench.ServiceInterface.ITestBench, part of a library absent from this repository.
namespace Agilent.B1500.Test.Bench.ServiceInterface
{
    public interface ITestBench
    {
    }
}
