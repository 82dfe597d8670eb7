// Stand-in for Agilent.B1500.DialogboxInterface.Operation.GenericMessagebox, part of a library absent from this repository.
namespace Agilent.B1500.DialogboxInterface.Operation
{
    public class GenericMessagebox
    {
    }
}
