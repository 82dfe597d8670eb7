// Stand-in for Agilent.B1500.Test.Bench.ServiceInterface.IApplicationTestSetupFixture: the application test fixture and its catalog.
namespace Agilent.B1500.Test.Bench.ServiceInterface
{
	public interface IApplicationTestSetupFixture : ITestSetupFixture
	{
		IApplicationTestCatalog Catalog { get; }
	}
}
