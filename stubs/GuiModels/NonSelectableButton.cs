// Stand-in for Agilent.B1500.GuiModels.NonSelectableButton: a button that never takes the focus, so the list beside it keeps it.
using System;
using System.Windows.Forms;

namespace Agilent.B1500.GuiModels
{
	/// <summary>
	/// A button that cannot be focused: clicking it leaves the focus (and the selection) where it
	/// was. <see cref="OnClicked"/> is raised on each click.
	/// </summary>
	public class NonSelectableButton : Button
	{
		public NonSelectableButton()
		{
			this.SetStyle(ControlStyles.Selectable, false);
			this.TabStop = false;
		}

		/// <summary>Raised when the button is clicked.</summary>
		public event EventHandler OnClicked;

		protected override void OnClick(EventArgs e)
		{
			base.OnClick(e);
			EventHandler handler = this.OnClicked;
			if (handler != null)
			{
				handler(this, e);
			}
		}
	}
}
