// Stand-in for Agilent.B1500.Test.Bench.ServiceInterface.IPrimitiveTestSetupFixture: the fixture of the classic (primitive) test page.
namespace Agilent.B1500.Test.Bench.ServiceInterface
{
	/// <summary>
	/// The fixture that holds the working classic test setup; the output marks its runs as classic tests.
	/// </summary>
	public interface IPrimitiveTestSetupFixture : ITestSetupFixture
	{
	}
}
