// Stand-in for Agilent.B1500.Analysis.Methods.ServiceInterface.IAnalysisSuite, part of a library absent from this repository.
namespace Agilent.B1500.Analysis.Methods.ServiceInterface
{
    public interface IAnalysisSuite
    {
    }
}
