// Stand-in for Agilent.B1500.Test.Bench.ServiceInterface.IMatrixManipulationService: the switching matrix of the bench.
namespace Agilent.B1500.Test.Bench.ServiceInterface
{
	public interface IMatrixManipulationService
	{
		/// <summary>True when a switching matrix is present.</summary>
		bool Available { get; }
		/// <summary>The output pin each input port is connected to (0 = open).</summary>
		int[] Connections { get; }
		/// <summary>Connects an input port to an output pin (0 opens it).</summary>
		void Connect(int input, int output);
		/// <summary>Opens every connection.</summary>
		void OpenAll();
	}
}
