// Stand-in for Agilent.B1500.Test.Bench.GraphPreferenceSetup: the look of a graph, and the preference suite of the bench.
using Agilent.B1500.Test.Bench.ServiceInterface;

namespace Agilent.B1500.Test.Bench
{
	public class GraphPreferenceSetup : IGraphPreferenceSetup, IAnalysisPreferenceSuite
	{
		public GraphPreferenceSetup()
		{
			this.GridVisible = true;
			this.LegendVisible = true;
			this.LineWidth = 1;
		}

		public bool GridVisible { get; set; }
		public bool LegendVisible { get; set; }
		public int LineWidth { get; set; }

		public IGraphPreferenceSetup Graph
		{
			get { return this; }
		}

		public void SetValues(IGraphPreferenceSetup source)
		{
			this.GridVisible = source.GridVisible;
			this.LegendVisible = source.LegendVisible;
			this.LineWidth = source.LineWidth;
		}

		public IGraphPreferenceSetup Snapshot()
		{
			GraphPreferenceSetup copy = new GraphPreferenceSetup();
			copy.SetValues(this);
			return copy;
		}
	}
}
