// Stand-in for Agilent.B1500.GuiModels.FieldSetTraits: the look of a panel that groups fields.
using System.Drawing;

namespace Agilent.B1500.GuiModels
{
	/// <summary>Regular text on the window colour.</summary>
	public class FieldSetTraits : ControlTraits
	{
		public FieldSetTraits()
			: base(new Font("Tahoma", 9.75F), SystemColors.WindowText, SystemColors.Window)
		{
		}
	}
}
