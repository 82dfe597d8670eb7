// Stand-in for Agilent.B1500.Test.Bench.ServiceInterface.States: the states of the console.
namespace Agilent.B1500.Test.Bench.ServiceInterface
{
	public enum States
	{
		Stand,
		Running,
		Debugging,
	}
}
