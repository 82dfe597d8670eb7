// Stand-in for Agilent.B1500.GuiModels.DrawButton: a button drawn with one background image at rest and another while pressed.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Agilent.B1500.GuiModels
{
	/// <summary>
	/// A button whose background is <see cref="NormalBackground"/>, and <see cref="PressedBackground"/>
	/// while the mouse holds it down.
	/// </summary>
	public class DrawButton : Button
	{
		private Image normalBackground;
		private Image pressedBackground;
		private bool pressed;

		public DrawButton()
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

		protected override void OnMouseDown(MouseEventArgs mevent)
		{
			if (mevent.Button == MouseButtons.Left)
			{
				this.pressed = true;
				this.ShowBackground();
			}
			base.OnMouseDown(mevent);
		}

		protected override void OnMouseUp(MouseEventArgs mevent)
		{
			this.pressed = false;
			this.ShowBackground();
			base.OnMouseUp(mevent);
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
