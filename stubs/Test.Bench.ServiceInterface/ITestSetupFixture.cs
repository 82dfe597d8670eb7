// Stand-in for Agilent.B1500.Test.Bench.ServiceInterface.ITestSetupFixture: one kind of test setup with its analysis.
using Agilent.B1500.Analysis.Methods.ServiceInterface;
using Agilent.B1500.Test.Methods.ServiceInterface;

namespace Agilent.B1500.Test.Bench.ServiceInterface
{
	public interface ITestSetupFixture
	{
		/// <summary>The setup that a run uses, or null when none is loaded.</summary>
		ITestSetup Setup { get; }
		/// <summary>The analysis (data and display setup) of the setup.</summary>
		IAnalysisSuite Analysis { get; }
	}
}
