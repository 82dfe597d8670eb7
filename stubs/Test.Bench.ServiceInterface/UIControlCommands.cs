// Stand-in for Agilent.B1500.Test.Bench.ServiceInterface.UIControlCommands: the remote commands for the operation window.
namespace Agilent.B1500.Test.Bench.ServiceInterface
{
	public enum UIControlCommands
	{
		Lock,
		Unlock,
		Run,
		Append,
		Repeat,
		Abort,
	}
}
