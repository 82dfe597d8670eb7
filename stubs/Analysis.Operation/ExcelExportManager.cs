// Stand-in for Agilent.B1500.Analysis.Operation.ExcelExportManager, part of a library absent from this repository.
namespace Agilent.B1500.Analysis.Operation
{
    public class ExcelExportManager
    {
        public class ExcelExportParameters
        {
        }
    }
}
