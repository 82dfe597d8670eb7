// Stand-in for Agilent.B1500.Scripting.Operation.IProgramComponentProviderGroupCoordinatorProvider, part of a library absent from this repository.
namespace Agilent.B1500.Scripting.Operation
{
    public interface IProgramComponentProviderGroupCoordinatorProvider
    {
    }
}
