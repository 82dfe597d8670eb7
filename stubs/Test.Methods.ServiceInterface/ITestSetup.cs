// Stand-in for Agilent.B1500.Test.Methods.ServiceInterface.ITestSetup: a test setup (what a run measures).
using Agilent.B1500.Test.Bench.ServiceInterface;

namespace Agilent.B1500.Test.Methods.ServiceInterface
{
	public interface ITestSetup
	{
		/// <summary>Name, description and kind of the setup.</summary>
		ITestSetupProfile Profile { get; }
		/// <summary>Fills in the secondary sweep values shown beside the graph.</summary>
		void GetSetupInfo(ref SetupInfo info);
	}
}
