// Stand-in for Agilent.B1500.Analysis.Methods.ServiceInterface.DataDisplayAllocationCoordinator, part of a library absent from this repository.
namespace Agilent.B1500.Analysis.Methods.ServiceInterface
{
    public class DataDisplayAllocationCoordinator
    {
    }
}
