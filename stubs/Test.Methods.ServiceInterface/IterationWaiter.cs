// Stand-in for Agilent.B1500.Test.Methods.ServiceInterface.IterationWaiter, part of a library absent from this repository.
namespace Agilent.B1500.Test.Methods.ServiceInterface
{
    public static class IterationWaiter
    {
    }
}
