// Stand-in for Agilent.B1500.GuiModels.ButtonTraits: the look of a dialog's push buttons.
using System.Drawing;
using System.Windows.Forms;

namespace Agilent.B1500.GuiModels
{
	/// <summary>Regular text on the system button face.</summary>
	public class ButtonTraits : ControlTraits
	{
		public ButtonTraits()
			: base(new Font("Tahoma", 9.75F), SystemColors.ControlText, SystemColors.Control)
		{
		}

		public override void ApplyTo(Control control)
		{
			base.ApplyTo(control);
			ButtonBase button = control as ButtonBase;
			if (button != null)
			{
				button.UseVisualStyleBackColor = true;
			}
		}
	}
}
