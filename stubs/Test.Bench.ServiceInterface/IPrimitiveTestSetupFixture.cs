// Stand-in for Agilent.B1500.Test.Bench.ServiceInterface.IPrimitiveTestSetupFixture: the fixture of the classic (primitive) test page.
namespace Agilent.B1500.Test.Bench.ServiceInterface
{
	/// <summary>
	/// The fixture that holds the working classic test setup; the output marks its runs as
	/// classic tests.
	/// </summary>
	public interface IPrimitiveTestSetupFixture : ITestSetupFixture
	{
		/// <summary>
		/// Makes a setup of that kind (a Profile.TestProfile.Name such as "IV Sweep") the working
		/// classic setup; each kind keeps the values it had when it was last used.
		/// </summary>
		void SelectTestKind(string kind);
	}
}
