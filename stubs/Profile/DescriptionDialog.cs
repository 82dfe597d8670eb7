// Stand-in for Agilent.B1500.Profile.DescriptionDialog: a modal form that shows a test's description.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Agilent.B1500.Profile
{
	/// <summary>
	/// Shows Title in the caption and Description in a read-only text box, with an OK button.
	/// </summary>
	public class DescriptionDialog : Form
	{
		private readonly TextBox descriptionBox;
		private readonly Button okButton;

		public DescriptionDialog(IWin32Window owner)
		{
			this.Owner = owner as Form;
			this.FormBorderStyle = FormBorderStyle.Sizable;
			this.MinimizeBox = false;
			this.MaximizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = this.Owner != null ? FormStartPosition.CenterParent : FormStartPosition.CenterScreen;
			this.ClientSize = new Size(420, 260);

			this.okButton = new Button();
			this.okButton.Text = "OK";
			this.okButton.DialogResult = DialogResult.OK;
			this.okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.okButton.Size = new Size(80, 26);
			this.okButton.Location = new Point(this.ClientSize.Width - 92, this.ClientSize.Height - 36);

			this.descriptionBox = new TextBox();
			this.descriptionBox.Multiline = true;
			this.descriptionBox.ReadOnly = true;
			this.descriptionBox.ScrollBars = ScrollBars.Vertical;
			this.descriptionBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.descriptionBox.Location = new Point(12, 12);
			this.descriptionBox.Size = new Size(this.ClientSize.Width - 24, this.ClientSize.Height - 60);

			this.Controls.Add(this.descriptionBox);
			this.Controls.Add(this.okButton);
			this.AcceptButton = this.okButton;
			this.CancelButton = this.okButton;
		}

		/// <summary>The caption of the dialog.</summary>
		public string Title
		{
			get { return this.Text; }
			set { this.Text = value ?? string.Empty; }
		}

		/// <summary>The text shown (line breaks kept).</summary>
		public string Description
		{
			get { return this.descriptionBox.Text; }
			set
			{
				string text = value ?? string.Empty;
				this.descriptionBox.Text = text.Replace("\r\n", "\n").Replace("\n", Environment.NewLine);
				this.descriptionBox.Select(0, 0);
			}
		}
	}
}
