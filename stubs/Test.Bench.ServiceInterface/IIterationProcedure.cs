// Stand-in for Agilent.B1500.Test.Bench.ServiceInterface.IIterationProcedure: an external program run at a point of a repeat.
namespace Agilent.B1500.Test.Bench.ServiceInterface
{
	public interface IIterationProcedure
	{
		string Path { get; set; }
		string Arguments { get; set; }
	}
}
