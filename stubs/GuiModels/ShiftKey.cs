// Stand-in for Agilent.B1500.GuiModels.ShiftKey: the on-screen Shift key.
using System.Windows.Forms;

namespace Agilent.B1500.GuiModels
{
	/// <summary>The on-screen Shift key; pressed while latched or while Shift is held.</summary>
	public class ShiftKey : ModifierKey
	{
		public ShiftKey()
			: base(Keys.Shift)
		{
		}
	}
}
