// Stand-in for Agilent.B1500.Instrumentation.Models.Generic.Primitives.ServiceInterface.VoidResourceDescriptor, part of a library absent from this repository.
namespace Agilent.B1500.Instrumentation.Models.Generic.Primitives.ServiceInterface
{
    public class VoidResourceDescriptor
    {
    }
}
