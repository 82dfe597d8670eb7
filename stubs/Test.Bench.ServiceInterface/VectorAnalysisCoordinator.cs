// Stand-in for the vector (graph and list) part of a data display's coordinator.
namespace Agilent.B1500.Test.Bench.ServiceInterface
{
	/// <summary>
	/// The graph and the list of one data display.
	/// </summary>
	public class VectorAnalysisCoordinator
	{
		public VectorAnalysisCoordinator(AnalysisCoordinator owner)
		{
			this.Graph = new GraphAnalysisCoordinator(owner);
			this.List = new ListAnalysisCoordinator(owner.UI);
		}

		public GraphAnalysisCoordinator Graph { get; private set; }

		public ListAnalysisCoordinator List { get; private set; }
	}
}
