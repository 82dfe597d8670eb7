// Stand-in for Agilent.B1500.Analysis.Methods.ServiceInterface.IListAnalysisSetup: the list display of a suite.
namespace Agilent.B1500.Analysis.Methods.ServiceInterface
{
	public interface IListAnalysisSetup
	{
		/// <summary>The data variables shown as list columns, in order.</summary>
		string[] Names { get; }
	}
}
