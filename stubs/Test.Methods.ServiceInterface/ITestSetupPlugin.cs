// Stand-in for Agilent.B1500.Test.Methods.ServiceInterface.ITestSetupPlugin: an application-test statement that holds a test setup.
namespace Agilent.B1500.Test.Methods.ServiceInterface
{
	/// <summary>
	/// A statement of an application test that runs one test setup.
	/// </summary>
	public interface ITestSetupPlugin
	{
		/// <summary>
		/// Gets the test setup that the statement runs.
		/// </summary>
		ITestSetup TestSetup { get; }
	}
}
