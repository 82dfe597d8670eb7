// Stand-in for Agilent.B1500.GuiModels.BannerTraits: the look of an area's title banner.
using System.Drawing;
using System.Windows.Forms;

namespace Agilent.B1500.GuiModels
{
	/// <summary>Bold white text on the dark banner colour; flat buttons get no border.</summary>
	public class BannerTraits : ControlTraits
	{
		public BannerTraits()
			: base(new Font("Tahoma", 10F, FontStyle.Bold), Color.White, Color.FromArgb(64, 80, 112))
		{
		}

		public override void ApplyTo(Control control)
		{
			base.ApplyTo(control);
			ButtonBase button = control as ButtonBase;
			if (button != null)
			{
				button.FlatStyle = FlatStyle.Flat;
				button.FlatAppearance.BorderSize = 0;
				button.UseVisualStyleBackColor = false;
			}
		}
	}
}
