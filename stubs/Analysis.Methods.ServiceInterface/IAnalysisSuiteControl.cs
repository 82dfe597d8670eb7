// Stand-in for Agilent.B1500.Analysis.Methods.ServiceInterface.IAnalysisSuiteControl: how runs are given data displays.
namespace Agilent.B1500.Analysis.Methods.ServiceInterface
{
	public interface IAnalysisSuiteControl
	{
		/// <summary>True when each setup gets its own display; false when one display is reused.</summary>
		bool Multiple { get; set; }
		/// <summary>The most displays opened at once.</summary>
		int MaxDisplays { get; set; }
	}
}
