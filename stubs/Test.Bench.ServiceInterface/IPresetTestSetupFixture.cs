// Stand-in for Agilent.B1500.Test.Bench.ServiceInterface.IPresetTestSetupFixture: the quick test fixture that runs preset items.
namespace Agilent.B1500.Test.Bench.ServiceInterface
{
	public interface IPresetTestSetupFixture : ITestSetupFixture
	{
		/// <summary>Loads the item of that name from the effective preset group; false when there is none.</summary>
		bool SetUp(string key);
	}
}
