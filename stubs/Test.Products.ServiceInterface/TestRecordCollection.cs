// Stand-in for Agilent.B1500.Test.Products.ServiceInterface.TestRecordCollection, part of a library absent from this repository.
namespace Agilent.B1500.Test.Products.ServiceInterface
{
    public class TestRecordCollection
    {
    }
}
