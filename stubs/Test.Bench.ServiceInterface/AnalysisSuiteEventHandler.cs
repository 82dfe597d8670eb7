// Stand-in for Agilent.B1500.Test.Bench.ServiceInterface.AnalysisSuiteEventHandler: handler of an event about an analysis suite.
namespace Agilent.B1500.Test.Bench.ServiceInterface
{
	public delegate void AnalysisSuiteEventHandler(object sender, AnalysisSuiteEventArgs args);
}
