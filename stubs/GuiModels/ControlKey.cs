// Stand-in for Agilent.B1500.GuiModels.ControlKey: the on-screen Ctrl key.
using System.Windows.Forms;

namespace Agilent.B1500.GuiModels
{
	/// <summary>The on-screen Ctrl key; pressed while latched or while Ctrl is held.</summary>
	public class ControlKey : ModifierKey
	{
		public ControlKey()
			: base(Keys.Control)
		{
		}
	}
}
