// Stand-in for Agilent.B1500.Scripting.Operation.IProgramComponentProviderGroupUI, part of a library absent from this repository.
namespace Agilent.B1500.Scripting.Operation
{
    public interface IProgramComponentProviderGroupUI
    {
    }
}
