// Stand-in for Agilent.B1500.Test.Bench.ServiceInterface.AnalysisSuiteEventArgs: names the analysis suite an event is about.
using System.ComponentModel;
using Agilent.B1500.Analysis.Methods.ServiceInterface;

namespace Agilent.B1500.Test.Bench.ServiceInterface
{
	public class AnalysisSuiteEventArgs : CancelEventArgs
	{
		public AnalysisSuiteEventArgs(IAnalysisSuite suite)
		{
			this.Suite = suite;
		}

		public IAnalysisSuite Suite { get; }
	}
}
