// Stand-in for Agilent.B1500.Test.Methods.ServiceInterface.ITestSetupSequenceItem, part of a library absent from this repository.
namespace Agilent.B1500.Test.Methods.ServiceInterface
{
    public interface ITestSetupSequenceItem
    {
    }
}
