// Stand-in for Agilent.B1500.Test.Bench.ServiceInterface.IAnalysisPreferenceSuite: the display preferences new analyses start with.
namespace Agilent.B1500.Test.Bench.ServiceInterface
{
	public interface IAnalysisPreferenceSuite
	{
		/// <summary>The graph preferences (colours, grid, ...).</summary>
		IGraphPreferenceSetup Graph { get; }
	}
}
