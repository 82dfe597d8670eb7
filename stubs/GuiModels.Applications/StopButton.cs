// Stand-in for Agilent.B1500.GuiModels.Applications.StopButton: the Stop key of the front panel, here the Pause (or Ctrl+Break) key in the window that holds the control.
using System;
using System.Windows.Forms;

namespace Agilent.B1500.GuiModels.Applications
{
	/// <summary>
	/// Raises Pressed when the Stop key (Pause, or Ctrl+Break) is pressed in the form that holds
	/// the given control.
	/// </summary>
	public class StopButton : IDisposable
	{
		private readonly Control owner;
		private Form form;

		public StopButton(Control owner)
		{
			if (owner == null)
			{
				throw new ArgumentNullException();
			}
			this.owner = owner;
			this.owner.ParentChanged += this.Rehook;
			this.owner.HandleCreated += this.Rehook;
			this.Rehook(this, EventArgs.Empty);
		}

		public event EventHandler Pressed;

		/// <summary>Acts as if the Stop key was pressed.</summary>
		public void Press()
		{
			EventHandler handler = this.Pressed;
			if (handler != null)
			{
				handler(this, EventArgs.Empty);
			}
		}

		public void Dispose()
		{
			this.owner.ParentChanged -= this.Rehook;
			this.owner.HandleCreated -= this.Rehook;
			this.Unhook();
		}

		private void Rehook(object sender, EventArgs e)
		{
			Form current = this.owner.FindForm();
			if (current == this.form)
			{
				return;
			}
			this.Unhook();
			this.form = current;
			if (this.form != null)
			{
				this.form.KeyPreview = true;
				this.form.KeyDown += this.FormKeyDown;
			}
		}

		private void Unhook()
		{
			if (this.form != null)
			{
				this.form.KeyDown -= this.FormKeyDown;
				this.form = null;
			}
		}

		private void FormKeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Pause || e.KeyCode == Keys.Cancel)
			{
				e.Handled = true;
				this.Press();
			}
		}
	}
}
