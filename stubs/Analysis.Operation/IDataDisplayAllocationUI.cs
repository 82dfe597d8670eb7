// Stand-in for Agilent.B1500.Analysis.Operation.IDataDisplayAllocationUI, part of a library absent from this repository.
namespace Agilent.B1500.Analysis.Operation
{
    public interface IDataDisplayAllocationUI
    {
    }
}
