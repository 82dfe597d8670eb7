// Stand-in for Agilent.B1500.Test.Bench.ServiceInterface.IOptions: the installed options of the bench.
namespace Agilent.B1500.Test.Bench.ServiceInterface
{
	public interface IOptions
	{
		/// <summary>True when the named option is installed.</summary>
		bool IsInstalled(string name);
	}
}
