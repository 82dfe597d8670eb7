// Stand-in for Agilent.B1500.GuiModels.Applications.IAutoRecordIndicator: a status indicator of the main window, lit while automatic recording is on.
namespace Agilent.B1500.GuiModels.Applications
{
	public interface IAutoRecordIndicator
	{
		/// <summary>True: the indicator is lit.</summary>
		bool Applied { get; set; }
	}
}
