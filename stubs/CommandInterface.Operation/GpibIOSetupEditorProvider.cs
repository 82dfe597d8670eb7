// Stand-in for Agilent.B1500.CommandInterface.Operation.GpibIOSetupEditorProvider, part of a library absent from this repository.
namespace Agilent.B1500.CommandInterface.Operation
{
    public class GpibIOSetupEditorProvider
    {
    }
}
