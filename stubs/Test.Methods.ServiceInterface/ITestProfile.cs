// Stand-in for Agilent.B1500.Test.Methods.ServiceInterface.ITestProfile: a kind of test (its name and icon).
namespace Agilent.B1500.Test.Methods.ServiceInterface
{
	public interface ITestProfile
	{
		string Name { get; }
		IIconBearer IconBearer { get; }
	}
}
