// Stand-in for Agilent.B1500.GuiModels.Applications.IAutoExportIndicator: a status indicator of the main window, lit while automatic export is on.
namespace Agilent.B1500.GuiModels.Applications
{
	public interface IAutoExportIndicator
	{
		/// <summary>True: the indicator is lit.</summary>
		bool Applied { get; set; }
	}
}
