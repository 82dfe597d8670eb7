// Stand-in for Agilent.B1500.GuiModels.FieldLabelTraits: the look of a field's caption label.
using System.Drawing;

namespace Agilent.B1500.GuiModels
{
	/// <summary>Bold caption text; the back colour stays the parent's.</summary>
	public class FieldLabelTraits : ControlTraits
	{
		public FieldLabelTraits()
			: base(new Font("Tahoma", 9.75F, FontStyle.Bold), SystemColors.ControlText, Color.Empty)
		{
		}
	}
}
