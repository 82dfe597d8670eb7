// Stand-in for Agilent.B1500.Analysis.Methods.ServiceInterface.IVectorAnalysisSetup: the graph and list display of the data arrays.
using Agilent.B1500.Test.Bench.ServiceInterface;

namespace Agilent.B1500.Analysis.Methods.ServiceInterface
{
	public interface IVectorAnalysisSetup
	{
		IGraphAnalysisSetup Graph { get; }
		IListAnalysisSetup List { get; }
		IGraphPreferenceSetup GraphPreference { get; }
	}
}
