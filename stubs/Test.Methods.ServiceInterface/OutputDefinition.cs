// Stand-in for Agilent.B1500.Test.Methods.ServiceInterface.OutputDefinition: an output definition kept in three lists.
using System.Collections.Generic;

namespace Agilent.B1500.Test.Methods.ServiceInterface
{
	/// <summary>
	/// Keeps the graph, list and scalar outputs of a test in memory.
	/// </summary>
	public class OutputDefinition : IOutputDefinition
	{
		private readonly List<string> graph = new List<string>();
		private readonly List<string> list = new List<string>();
		private readonly List<string> scalar = new List<string>();

		public IList<string> Graph
		{
			get { return graph; }
		}

		public IList<string> List
		{
			get { return list; }
		}

		public IList<string> Scalar
		{
			get { return scalar; }
		}
	}
}
