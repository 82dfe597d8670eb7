// Stand-in for Agilent.B1500.Analysis.Operation.AnalysisSetupForm, part of a library absent from this repository.
namespace Agilent.B1500.Analysis.Operation
{
    public class AnalysisSetupForm
    {
    }
}
