// Stand-in for the axis setup of a data display's graph: the Y axes it draws.
using System.Collections.Generic;

namespace Agilent.B1500.Test.Bench.ServiceInterface
{
	/// <summary>
	/// The Y axes of a graph (one per plotted variable).
	/// </summary>
	public class GraphAnalysisSetup
	{
		public GraphAnalysisSetup(IEnumerable<string> yAxes)
		{
			this.YAxes = new List<string>(yAxes);
		}

		public List<string> YAxes { get; private set; }
	}
}
