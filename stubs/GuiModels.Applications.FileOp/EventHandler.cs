// Stand-in for Agilent.B1500.GuiModels.Applications.FileOp.EventHandler: handler of a file operation event.
namespace Agilent.B1500.GuiModels.Applications
{
	public static partial class FileOp
	{
		public delegate void EventHandler(object sender, EventArgs args);
	}
}
