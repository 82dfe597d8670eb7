// Stand-in for the common part of the GuiModels wait and progress windows: a modal form that another thread closes.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Agilent.B1500.GuiModels
{
	/// <summary>
	/// A small modal form shown while work runs on another thread. The worker calls
	/// <see cref="End"/>; an End that comes before the form is up makes the next
	/// <see cref="ShowDialog()"/> return at once, so the caller never waits on a finished job.
	/// Changes of the text made from the worker reach the form through its own thread.
	/// </summary>
	public abstract class IndicatorForm : Form
	{
		private readonly object sync = new object();
		private bool endPending;
		private bool showing;
		private bool shown;
		private string message;

		protected readonly Label MessageLabel;

		protected IndicatorForm(string initialMessage)
		{
			this.message = initialMessage;
			this.MessageLabel = new Label();
			this.MessageLabel.AutoSize = false;
			this.MessageLabel.Location = new Point(12, 12);
			this.MessageLabel.Size = new Size(336, 36);
			this.MessageLabel.TextAlign = ContentAlignment.MiddleLeft;
			this.Controls.Add(this.MessageLabel);

			this.Font = new Font("Tahoma", 9F);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.ControlBox = false;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Please wait";
		}

		/// <summary>The text shown.</summary>
		public string Message
		{
			get { lock (this.sync) { return this.message; } }
		}

		/// <summary>Shows the form until <see cref="End"/>; returns at once if End has come already.</summary>
		public new DialogResult ShowDialog()
		{
			return this.ShowDialog(null);
		}

		/// <summary>Shows the form over the owner until <see cref="End"/>; returns at once if End has come already.</summary>
		public new DialogResult ShowDialog(IWin32Window owner)
		{
			lock (this.sync)
			{
				if (this.endPending)
				{
					this.endPending = false;
					return DialogResult.OK;
				}
				this.showing = true;
			}
			this.StartPosition = owner == null ? FormStartPosition.CenterScreen : FormStartPosition.CenterParent;
			try
			{
				return base.ShowDialog(owner);
			}
			finally
			{
				lock (this.sync)
				{
					this.showing = false;
					this.shown = false;
					this.endPending = false;
				}
			}
		}

		/// <summary>Ends the wait and closes the form; may be called from any thread.</summary>
		public void End()
		{
			lock (this.sync)
			{
				this.endPending = true;
				if (this.showing && this.shown)
				{
					this.PostClose();
				}
			}
		}

		/// <summary>Shows the text; may be called from any thread.</summary>
		public void SetMessage(string message)
		{
			lock (this.sync)
			{
				this.message = message ?? string.Empty;
			}
			this.PushState();
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			this.ApplyState();
		}

		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);
			lock (this.sync)
			{
				this.shown = true;
				if (this.showing && this.endPending)
				{
					this.PostClose();
				}
			}
		}

		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			lock (this.sync)
			{
				// Only End takes the form down while the work runs; a user's close is a request
				// the derived form may act on.
				if (this.showing && !this.endPending && e.CloseReason == CloseReason.UserClosing)
				{
					e.Cancel = true;
					this.OnCloseRequested();
				}
			}
			base.OnFormClosing(e);
		}

		/// <summary>Called when the user tries to close the form while the work runs.</summary>
		protected virtual void OnCloseRequested()
		{
		}

		/// <summary>Puts the current state on the controls; runs on the form's thread.</summary>
		protected virtual void ApplyState()
		{
			lock (this.sync)
			{
				this.MessageLabel.Text = this.message;
			}
		}

		/// <summary>
		/// Brings the state to the controls: at once on the form's thread, through the form's
		/// thread otherwise, and at load when the form is not up yet.
		/// </summary>
		protected void PushState()
		{
			if (!this.IsHandleCreated || this.IsDisposed)
			{
				return;
			}
			if (this.InvokeRequired)
			{
				try
				{
					this.BeginInvoke(new MethodInvoker(this.ApplyState));
				}
				catch (InvalidOperationException)
				{
					// The form went away meanwhile; nothing to show.
				}
				return;
			}
			this.ApplyState();
			this.Update();
		}

		private void PostClose()
		{
			try
			{
				this.BeginInvoke(new MethodInvoker(this.Close));
			}
			catch (InvalidOperationException)
			{
				// The form is already gone.
			}
		}
	}
}
