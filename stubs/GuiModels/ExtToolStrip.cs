// Stand-in for Agilent.B1500.GuiModels.ExtToolStrip: a tool strip whose items react to the first click even when the window is not active.
using System.Windows.Forms;

namespace Agilent.B1500.GuiModels
{
	/// <summary>
	/// A ToolStrip that lets the click that activates its window also reach the item under the
	/// mouse (a plain ToolStrip swallows it).
	/// </summary>
	public class ExtToolStrip : ToolStrip
	{
		private const int WM_MOUSEACTIVATE = 0x0021;
		private const int MA_ACTIVATE = 1;
		private const int MA_ACTIVATEANDEAT = 2;

		protected override void WndProc(ref Message m)
		{
			base.WndProc(ref m);
			if (m.Msg == WM_MOUSEACTIVATE && m.Result == (System.IntPtr)MA_ACTIVATEANDEAT)
			{
				m.Result = (System.IntPtr)MA_ACTIVATE;
			}
		}
	}
}
