// Stand-in for Agilent.B1500.Analysis.Operation.ClosingDisplaySelector, part of a library absent from this repository.
namespace Agilent.B1500.Analysis.Operation
{
    public class ClosingDisplaySelector
    {
    }
}
