// Stand-in for Agilent.B1500.Scripting.Operation.ProgramComponentProviderListUI, part of a library absent from this repository.
namespace Agilent.B1500.Scripting.Operation
{
    public class ProgramComponentProviderListUI
    {
    }
}
