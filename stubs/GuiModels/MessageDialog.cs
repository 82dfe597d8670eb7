// Stand-in for Agilent.B1500.GuiModels.MessageDialog: a message box form that shows the messages and errors it is given.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Agilent.B1500.GuiModels
{
	/// <summary>
	/// A small form with an icon, the message text (scrollable, so long error lists fit) and an
	/// OK button. As an <see cref="IMessenger"/> it shows each message modally over the active
	/// window; <see cref="Present"/> also shows it without blocking.
	/// </summary>
	public class MessageDialog : Form, IMessenger
	{
		private const int TextWidth = 420;
		private const int MinTextHeight = 40;
		private const int MaxTextHeight = 360;

		private readonly PictureBox iconBox;
		private readonly TextBox messageBox;
		private readonly Button okButton;
		private bool quiet;

		public MessageDialog()
		{
			this.iconBox = new PictureBox();
			this.messageBox = new TextBox();
			this.okButton = new Button();
			this.SuspendLayout();

			this.iconBox.Location = new Point(12, 12);
			this.iconBox.Size = new Size(32, 32);
			this.iconBox.SizeMode = PictureBoxSizeMode.CenterImage;

			this.messageBox.Location = new Point(56, 12);
			this.messageBox.Multiline = true;
			this.messageBox.ReadOnly = true;
			this.messageBox.BorderStyle = BorderStyle.None;
			this.messageBox.BackColor = SystemColors.Control;
			this.messageBox.ScrollBars = ScrollBars.Vertical;
			this.messageBox.TabStop = false;
			this.messageBox.WordWrap = true;

			this.okButton.Text = "OK";
			this.okButton.Size = new Size(80, 26);
			this.okButton.DialogResult = DialogResult.OK;
			this.okButton.Click += new EventHandler(this.okButton_Click);

			this.Controls.Add(this.iconBox);
			this.Controls.Add(this.messageBox);
			this.Controls.Add(this.okButton);
			this.AcceptButton = this.okButton;
			this.CancelButton = this.okButton;
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Font = new Font("Tahoma", 9F);
			this.Text = "Message";
			this.ResumeLayout(false);
		}

		/// <summary>The text shown.</summary>
		public string Message
		{
			get { return this.messageBox.Text; }
		}

		/// <summary>Shows the exception's message as an error.</summary>
		public void Notify(Exception exception)
		{
			if (exception == null)
			{
				throw new ArgumentNullException("exception");
			}
			this.Present(exception.Message, "Error", MessageBoxIcon.Error, null, true);
		}

		/// <summary>Shows a message; an empty text shows nothing and hides a message still shown.</summary>
		public void Notify(string message)
		{
			this.Notify(message, "Message");
		}

		/// <summary>Shows a message under the given title.</summary>
		public void Notify(string message, string title)
		{
			if (string.IsNullOrEmpty(message))
			{
				this.Clear();
				return;
			}
			this.Present(message, title, MessageBoxIcon.Information, null, true);
		}

		/// <summary>
		/// Shows the text. Modal shows block until the user presses OK; the others leave the form
		/// up until <see cref="Clear"/> or the user closes it. Without an owner the active window
		/// owns it. Calls from other threads go to the owner's thread.
		/// </summary>
		public void Present(string message, string title, MessageBoxIcon icon, IWin32Window owner, bool modal)
		{
			if (owner == null)
			{
				Form active = Form.ActiveForm;
				if (active != null && active != this && !active.IsDisposed)
				{
					owner = active;
				}
			}
			Control marshal = owner as Control;
			if (marshal == null && this.IsHandleCreated)
			{
				marshal = this;
			}
			if (marshal == null && Application.OpenForms.Count > 0)
			{
				marshal = Application.OpenForms[0];
			}
			if (marshal != null && !marshal.IsDisposed && marshal.InvokeRequired)
			{
				marshal.Invoke(new MethodInvoker(delegate { this.Present(message, title, icon, owner, modal); }));
				return;
			}

			this.Fill(message, title, icon);
			if (modal)
			{
				if (this.Visible)
				{
					this.Hide();
				}
				this.ShowInTaskbar = owner == null;
				this.ShowDialog(owner);
			}
			else if (this.Visible)
			{
				this.BringToFront();
			}
			else
			{
				this.StartPosition = FormStartPosition.Manual;
				this.Location = CenterOn(owner, this.Size);
				this.quiet = true;
				try
				{
					this.Show(owner);
				}
				finally
				{
					this.quiet = false;
				}
			}
		}

		/// <summary>Hides the message if one is shown.</summary>
		public void Clear()
		{
			if (this.IsDisposed || !this.Visible)
			{
				return;
			}
			if (this.InvokeRequired)
			{
				this.BeginInvoke(new MethodInvoker(this.Clear));
				return;
			}
			if (this.Modal)
			{
				this.DialogResult = DialogResult.Cancel;
			}
			else
			{
				this.Hide();
			}
		}

		/// <summary>A message shown without blocking leaves the focus in the window the user works in.</summary>
		protected override bool ShowWithoutActivation
		{
			get { return this.quiet; }
		}

		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			base.OnFormClosing(e);
			// A form shown without blocking is kept for the next message.
			if (!this.Modal && e.CloseReason == CloseReason.UserClosing)
			{
				e.Cancel = true;
				this.Hide();
			}
		}

		private void okButton_Click(object sender, EventArgs e)
		{
			if (!this.Modal)
			{
				this.Hide();
			}
		}

		private void Fill(string message, string title, MessageBoxIcon icon)
		{
			this.Text = string.IsNullOrEmpty(title) ? "Message" : title;
			string text = (message ?? string.Empty).Replace("\r\n", "\n").Replace("\n", Environment.NewLine);
			this.messageBox.Text = text;
			this.messageBox.Select(0, 0);
			this.iconBox.Image = IconFor(icon);

			Size measured = TextRenderer.MeasureText(text, this.messageBox.Font, new Size(TextWidth - 20, 0), TextFormatFlags.WordBreak);
			int height = Math.Max(MinTextHeight, Math.Min(MaxTextHeight, measured.Height + 8));
			this.messageBox.Size = new Size(TextWidth, height);
			this.okButton.Location = new Point(56 + TextWidth - this.okButton.Width, 12 + height + 12);
			this.ClientSize = new Size(56 + TextWidth + 12, this.okButton.Bottom + 12);
		}

		private static Image IconFor(MessageBoxIcon icon)
		{
			switch (icon)
			{
				case MessageBoxIcon.Error:
					return SystemIcons.Error.ToBitmap();
				case MessageBoxIcon.Warning:
					return SystemIcons.Warning.ToBitmap();
				case MessageBoxIcon.Question:
					return SystemIcons.Question.ToBitmap();
				case MessageBoxIcon.None:
					return null;
				default:
					return SystemIcons.Information.ToBitmap();
			}
		}

		private static Point CenterOn(IWin32Window owner, Size size)
		{
			Rectangle area;
			Control ownerControl = owner as Control;
			if (ownerControl != null && !ownerControl.IsDisposed)
			{
				area = ownerControl.RectangleToScreen(ownerControl.ClientRectangle);
			}
			else
			{
				area = Screen.PrimaryScreen.WorkingArea;
			}
			return new Point(area.Left + (area.Width - size.Width) / 2, area.Top + (area.Height - size.Height) / 2);
		}
	}
}
