// Stand-in for Agilent.B1500.Test.Bench.MatrixManipulationService: a 12-input by 48-pin switching matrix (connections only).
using Agilent.B1500.Test.Bench.ServiceInterface;

namespace Agilent.B1500.Test.Bench
{
	public class MatrixManipulationService : IMatrixManipulationService
	{
		private readonly int[] connections = new int[12];

		public bool Available
		{
			get { return true; }
		}

		public int[] Connections
		{
			get { lock (this.connections) { return (int[])this.connections.Clone(); } }
		}

		/// <summary>Connects input (1..12) to output pin (1..48); 0 opens the input.</summary>
		public void Connect(int input, int output)
		{
			if (input < 1 || input > this.connections.Length || output < 0 || output > 48)
			{
				throw new System.ArgumentOutOfRangeException(input < 1 || input > this.connections.Length ? "input" : "output");
			}
			lock (this.connections)
			{
				this.connections[input - 1] = output;
			}
		}

		public void OpenAll()
		{
			lock (this.connections)
			{
				System.Array.Clear(this.connections, 0, this.connections.Length);
			}
		}
	}
}
