// Stand-in for Agilent.B1500.Analysis.Operation.OperationControlEditorProvider, part of a library absent from this repository.
namespace Agilent.B1500.Analysis.Operation
{
    public class OperationControlEditorProvider
    {
    }
}
