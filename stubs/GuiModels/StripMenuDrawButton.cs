// Stand-in for Agilent.B1500.GuiModels.StripMenuDrawButton: a tool strip button drawn with one background at rest and another while pressed.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Agilent.B1500.GuiModels
{
	/// <summary>
	/// A tool strip button whose background is <see cref="NormalBackground"/>, and
	/// <see cref="PressedBackground"/> while the mouse holds it down.
	/// </summary>
	public class StripMenuDrawButton : ToolStripButton
	{
		private Image normalBackground;
		private Image pressedBackground;
		private bool pressed;

		public StripMenuDrawButton()
		{
			this.BackgroundImageLayout = ImageLayout.Stretch;
		}

		/// <summary>The background at rest.</summary>
		public Image NormalBackground
		{
			get { return this.normalBackground; }
			set
			{
				this.normalBackground = value;
				this.ShowBackground();
			}
		}

		/// <summary>The background while pressed; the rest background when null.</summary>
		public Image PressedBackground
		{
			get { return this.pressedBackground; }
			set
			{
				this.pressedBackground = value;
				this.ShowBackground();
			}
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left && this.Enabled)
			{
				this.pressed = true;
				this.ShowBackground();
			}
			base.OnMouseDown(e);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			this.pressed = false;
			this.ShowBackground();
			base.OnMouseUp(e);
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			this.pressed = false;
			this.ShowBackground();
			base.OnMouseLeave(e);
		}

		private void ShowBackground()
		{
			Image image = this.pressed && this.pressedBackground != null ? this.pressedBackground : this.normalBackground;
			if (image != null && this.BackgroundImage != image)
			{
				this.BackgroundImage = image;
			}
		}
	}
}
