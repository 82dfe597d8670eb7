// Stand-in for Agilent.B1500.Test.Methods.ApplicationTest.ServiceInterface.IApplicationTestDescriptor, part of a library absent from this repository.
namespace Agilent.B1500.Test.Methods.ApplicationTest.ServiceInterface
{
    public interface IApplicationTestDescriptor
    {
    }
}
