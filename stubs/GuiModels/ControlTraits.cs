// Stand-in for the common part of the GuiModels traits: a set of colours and a font applied to a control.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Agilent.B1500.GuiModels
{
	/// <summary>
	/// The look of one kind of control: its font and colours, applied by <see cref="ApplyTo"/>.
	/// </summary>
	public abstract class ControlTraits
	{
		protected ControlTraits(Font font, Color foreColor, Color backColor)
		{
			this.Font = font;
			this.ForeColor = foreColor;
			this.BackColor = backColor;
		}

		public Font Font { get; set; }

		public Color ForeColor { get; set; }

		/// <summary>The back colour; Color.Empty leaves the control's own.</summary>
		public Color BackColor { get; set; }

		/// <summary>Gives the control this font and these colours.</summary>
		public virtual void ApplyTo(Control control)
		{
			if (control == null)
			{
				throw new ArgumentNullException("control");
			}
			control.Font = this.Font;
			control.ForeColor = this.ForeColor;
			if (!this.BackColor.IsEmpty)
			{
				control.BackColor = this.BackColor;
			}
		}
	}
}
