// Stand-in for Agilent.B1500.GuiModels.StripMenuDrawButton: a tool strip button drawn with one background at rest and another while pressed.
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace Agilent.B1500.GuiModels
{
	/// <summary>
	/// A tool strip button whose background is <see cref="NormalBackground"/>, and
	/// <see cref="PressedBackground"/> while the mouse holds it down. A button shown as an image whose
	/// image is empty (one colour only, as a placeholder) shows its text instead, so it can be found.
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

		private static readonly ConditionalWeakTable<Image, object> blankImages = new ConditionalWeakTable<Image, object>();

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (this.DisplayStyle == ToolStripItemDisplayStyle.Image && !string.IsNullOrEmpty(this.Text) && IsBlank(this.Image))
			{
				TextRenderer.DrawText(e.Graphics, this.Text, this.Font, this.ContentRectangle,
					this.Enabled ? this.ForeColor : SystemColors.GrayText,
					TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
			}
		}

		/// <summary>True when there is no image, or every pixel of it has the same colour.</summary>
		private static bool IsBlank(Image image)
		{
			if (image == null)
			{
				return true;
			}
			return (bool)blankImages.GetValue(image, key =>
			{
				Bitmap bitmap = key as Bitmap;
				if (bitmap == null)
				{
					return false;
				}
				Color first = bitmap.GetPixel(0, 0);
				for (int y = 0; y < bitmap.Height; y++)
				{
					for (int x = 0; x < bitmap.Width; x++)
					{
						if (bitmap.GetPixel(x, y) != first)
						{
							return false;
						}
					}
				}
				return true;
			});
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
