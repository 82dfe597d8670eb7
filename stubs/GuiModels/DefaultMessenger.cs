// Stand-in for Agilent.B1500.GuiModels.DefaultMessenger: the window's messenger; shows messages and remembers that an error was shown.
using System;
using System.Windows.Forms;

namespace Agilent.B1500.GuiModels
{
	/// <summary>
	/// Shows messages in a <see cref="MessageDialog"/>. Made without an owner, the message stays
	/// up beside the window (without blocking) until the next message, an empty message or
	/// <see cref="Close"/>; made with an owner and <c>modal</c>, each message is a modal box over
	/// that owner. <see cref="ShowError"/> tells whether an error was reported since the last
	/// <see cref="ResetError"/>. While <see cref="Enabled"/> is false nothing is shown.
	/// </summary>
	public class DefaultMessenger : IMessenger
	{
		private readonly IWin32Window owner;
		private readonly bool modal;
		private MessageDialog dialog;
		private bool enabled;
		private volatile bool showError;

		public DefaultMessenger()
			: this(null, false)
		{
		}

		/// <param name="owner">The window the messages are shown over; null for the active one.</param>
		/// <param name="modal">True to show each message as a modal box.</param>
		public DefaultMessenger(IWin32Window owner, bool modal)
		{
			this.owner = owner;
			this.modal = modal;
			this.enabled = true;
		}

		/// <summary>False stops showing messages.</summary>
		public bool Enabled
		{
			get { return this.enabled; }
			set
			{
				this.enabled = value;
				if (!value)
				{
					this.Close();
				}
			}
		}

		/// <summary>True once an error has been reported, until <see cref="ResetError"/>.</summary>
		public bool ShowError
		{
			get { return this.showError; }
		}

		/// <summary>Forgets the errors reported so far.</summary>
		public void ResetError()
		{
			this.showError = false;
		}

		/// <summary>Shows the exception's message as an error and records it.</summary>
		public void Notify(Exception exception)
		{
			if (exception == null)
			{
				throw new ArgumentNullException("exception");
			}
			if (!this.enabled)
			{
				return;
			}
			this.showError = true;
			this.Show(exception.Message, "Error", MessageBoxIcon.Error);
		}

		/// <summary>Shows a message; an empty text clears the one shown.</summary>
		public void Notify(string message)
		{
			this.Notify(message, "Message");
		}

		/// <summary>Shows a message under the given title; an empty text clears the one shown.</summary>
		public void Notify(string message, string title)
		{
			if (string.IsNullOrEmpty(message))
			{
				this.Close();
				return;
			}
			if (!this.enabled)
			{
				return;
			}
			this.Show(message, title, MessageBoxIcon.Information);
		}

		/// <summary>Takes down the message shown.</summary>
		public void Close()
		{
			MessageDialog shown = this.dialog;
			if (shown != null && !shown.IsDisposed)
			{
				shown.Clear();
			}
		}

		private void Show(string message, string title, MessageBoxIcon icon)
		{
			if (this.dialog == null || this.dialog.IsDisposed)
			{
				this.dialog = new MessageDialog();
			}
			this.dialog.Present(message, title, icon, this.owner, this.modal);
		}
	}
}
