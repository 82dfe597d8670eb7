// Stand-in for Agilent.B1500.Analysis.Operation.DataAnalysisPluginEditorProvider, part of a library absent from this repository.
namespace Agilent.B1500.Analysis.Operation
{
    public class DataAnalysisPluginEditorProvider
    {
    }
}
