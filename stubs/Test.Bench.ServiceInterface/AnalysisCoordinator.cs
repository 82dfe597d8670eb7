// Stand-in for Agilent.B1500.Test.Bench.ServiceInterface.AnalysisCoordinator, part of a library absent from this repository.
namespace Agilent.B1500.Test.Bench.ServiceInterface
{
    public class AnalysisCoordinator
    {
        public delegate void AutoExcelExportMethod(object sender, System.EventArgs e);
        public delegate void AutoSaveImageMethod(object sender, System.EventArgs e);
        public delegate void AutoSaveTestRecordParametersMethod(object sender, System.EventArgs e);
    }
}
