// Stand-in for Agilent.B1500.GuiModels.Applications.IMultiDisplayIndicator: a status indicator of the main window, lit while each measurement gets its own data display.
namespace Agilent.B1500.GuiModels.Applications
{
	public interface IMultiDisplayIndicator
	{
		/// <summary>True: the indicator is lit.</summary>
		bool Applied { get; set; }
	}
}
