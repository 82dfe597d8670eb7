// Stand-in for Agilent.B1500.CommandInterface.Operation.ApplicationTestPluginProviderGroupCoordinatorProvider, part of a library absent from this repository.
namespace Agilent.B1500.CommandInterface.Operation
{
    public class ApplicationTestPluginProviderGroupCoordinatorProvider
    {
    }
}
