// Stand-in for Agilent.B1500.Test.Bench.ServiceInterface.IGraphPreferenceSetup: the look of a graph (grid, legend, line width).
namespace Agilent.B1500.Test.Bench.ServiceInterface
{
	public interface IGraphPreferenceSetup
	{
		bool GridVisible { get; set; }
		bool LegendVisible { get; set; }
		int LineWidth { get; set; }
		/// <summary>Copies the values of another setup.</summary>
		void SetValues(IGraphPreferenceSetup source);
		/// <summary>An independent copy of the current values.</summary>
		IGraphPreferenceSetup Snapshot();
	}
}
