// Stand-in for Agilent.B1500.GuiModels.ModifierKey: an on-screen modifier key button that latches, and reports the modifier state.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Agilent.B1500.GuiModels
{
	/// <summary>
	/// An on-screen modifier key (for touch use): a click latches it, the next click releases it.
	/// <see cref="Pressed"/> is true while it is latched or while the keyboard's key is held
	/// (Control.ModifierKeys).
	/// </summary>
	public abstract class ModifierKey : NonSelectableButton
	{
		private readonly Keys modifier;
		private bool latched;
		private Color restBackColor;
		private Color restForeColor;

		protected ModifierKey(Keys modifier)
		{
			this.modifier = modifier;
		}

		/// <summary>The modifier this key stands for (Keys.Control, Keys.Shift).</summary>
		public Keys Modifier
		{
			get { return this.modifier; }
		}

		/// <summary>True while the on-screen key is latched.</summary>
		public bool Latched
		{
			get { return this.latched; }
			set
			{
				if (this.latched == value)
				{
					return;
				}
				if (value)
				{
					this.restBackColor = this.BackColor;
					this.restForeColor = this.ForeColor;
					this.BackColor = SystemColors.Highlight;
					this.ForeColor = SystemColors.HighlightText;
				}
				else
				{
					this.BackColor = this.restBackColor;
					this.ForeColor = this.restForeColor;
				}
				this.latched = value;
				EventHandler handler = this.LatchedChanged;
				if (handler != null)
				{
					handler(this, EventArgs.Empty);
				}
			}
		}

		/// <summary>True while the key is latched on screen or held on the keyboard.</summary>
		public bool Pressed
		{
			get { return this.latched || (Control.ModifierKeys & this.modifier) == this.modifier; }
		}

		/// <summary>Raised when the on-screen key is latched or released.</summary>
		public event EventHandler LatchedChanged;

		protected override void OnClick(EventArgs e)
		{
			this.Latched = !this.latched;
			base.OnClick(e);
		}
	}
}
