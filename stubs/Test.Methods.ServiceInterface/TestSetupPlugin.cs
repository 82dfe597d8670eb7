// Stand-in for Agilent.B1500.Test.Methods.ServiceInterface.TestSetupPlugin: a Test Setup statement of an application test, holding the setup it runs.
namespace Agilent.B1500.Test.Methods.ServiceInterface
{
	public class TestSetupPlugin : ITestSetupPlugin
	{
		public TestSetupPlugin(ITestSetup setup)
		{
			TestSetup = setup;
		}

		public ITestSetup TestSetup { get; private set; }
	}
}
