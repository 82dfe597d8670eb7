// Stand-in for Agilent.B1500.Test.Bench.ServiceInterface.AnalysisSuiteEventHandler, part of a library absent from this repository.
namespace Agilent.B1500.Test.Bench.ServiceInterface
{
    public delegate void AnalysisSuiteEventHandler(object sender, System.EventArgs e);
}
