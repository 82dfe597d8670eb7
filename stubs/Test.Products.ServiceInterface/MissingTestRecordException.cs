// Stand-in for Agilent.B1500.Test.Products.ServiceInterface.MissingTestRecordException, part of a library absent from this repository.
namespace Agilent.B1500.Test.Products.ServiceInterface
{
    public class MissingTestRecordException : System.Exception
    {
    }
}
