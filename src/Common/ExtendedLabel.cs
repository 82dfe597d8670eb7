using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Agilent.B1500.Test.Operation.Common
{
	/// <summary>
	/// Section heading of the export settings forms: a bold caption followed by a rule line that
	/// runs to the right edge. Its users set the caption through the Label property.
	/// </summary>
	public class ExtendedLabel : System.Windows.Forms.Label
	{
		public ExtendedLabel()
		{
			this.AutoSize = false;
			this.TextAlign = ContentAlignment.MiddleLeft;
			this.Font = new Font("Tahoma", 10F, FontStyle.Bold);
		}

		/// <summary>
		/// The label itself (Text).
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public System.Windows.Forms.Label Label
		{
			get { return this; }
		}

		/// <summary>
		/// Draws the rule line from the end of the caption to the right edge, at mid height.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Size textSize = TextRenderer.MeasureText(e.Graphics, this.Text, this.Font);
			int x = this.Padding.Left + textSize.Width + 4;
			int y = this.Height / 2;
			if (x < this.Width - this.Padding.Right) {
				using (Pen pen = new Pen(SystemColors.ControlDark)) {
					e.Graphics.DrawLine(pen, x, y, this.Width - this.Padding.Right - 1, y);
				}
			}
		}
	}
}
