// Stand-in for the common part of the GuiModels.Applications parameter collection panes: a list of entries with an edit box and Add/Delete/Up/Down buttons.
using System;
using System.Drawing;
using System.Windows.Forms;
using Agilent.B1500.GuiModels;

namespace Agilent.B1500.GuiModels.Applications
{
	/// <summary>
	/// Shows a list of text entries under a caption. The edit box holds the selected entry;
	/// pressing Enter in it (or Apply) asks to replace the entry. The buttons raise their requests;
	/// a controller does the work on the edited collection.
	/// </summary>
	public class ParamCollectionEditPane : UserControl
	{
		private readonly Label caption = new Label();
		private readonly ListBox list = new ListBox();
		private readonly TextBox entry = new TextBox();
		private readonly Button addButton = new Button();
		private readonly Button deleteButton = new Button();
		private readonly Button upButton = new Button();
		private readonly Button downButton = new Button();
		private readonly Button applyButton = new Button();

		public ParamCollectionEditPane(string title)
		{
			caption.Text = title;
			caption.Dock = DockStyle.Top;
			caption.Height = 18;
			FlowLayoutPanel buttons = new FlowLayoutPanel();
			buttons.Dock = DockStyle.Right;
			buttons.Width = 80;
			buttons.FlowDirection = FlowDirection.TopDown;
			Setup(addButton, "Add", buttons, (s, e) => AddRequested?.Invoke(this, EventArgs.Empty));
			Setup(deleteButton, "Delete", buttons, (s, e) => DeleteRequested?.Invoke(this, EventArgs.Empty));
			Setup(upButton, "Up", buttons, (s, e) => UpRequested?.Invoke(this, EventArgs.Empty));
			Setup(downButton, "Down", buttons, (s, e) => DownRequested?.Invoke(this, EventArgs.Empty));
			Setup(applyButton, "Apply", buttons, (s, e) => EntryCommitted?.Invoke(this, EventArgs.Empty));
			entry.Dock = DockStyle.Bottom;
			entry.KeyDown += (s, e) =>
			{
				if (e.KeyCode == Keys.Enter)
				{
					EntryCommitted?.Invoke(this, EventArgs.Empty);
					e.Handled = true;
				}
			};
			list.Dock = DockStyle.Fill;
			list.IntegralHeight = false;
			list.SelectedIndexChanged += (s, e) =>
			{
				if (list.SelectedIndex >= 0)
				{
					entry.Text = (string)list.SelectedItem;
				}
			};
			Controls.Add(list);
			Controls.Add(entry);
			Controls.Add(buttons);
			Controls.Add(caption);
		}

		private static void Setup(Button button, string text, Control parent, EventHandler click)
		{
			button.Text = text;
			button.Size = new Size(72, 24);
			button.Click += click;
			parent.Controls.Add(button);
		}

		/// <summary>
		/// Not raised by this stand-in: its edit box uses the host's default edit menu.
		/// </summary>
		public event EditMenuChangeRequestEventHandler EditMenuChangeRequest;

		public event EventHandler AddRequested;

		public event EventHandler DeleteRequested;

		public event EventHandler UpRequested;

		public event EventHandler DownRequested;

		/// <summary>
		/// Raised when the user asks to store the edit box into the selected entry.
		/// </summary>
		public event EventHandler EntryCommitted;

		public bool Add_Enabled
		{
			get { return addButton.Enabled; }
			set { addButton.Enabled = value; }
		}

		public bool Delete_Enabled
		{
			get { return deleteButton.Enabled; }
			set { deleteButton.Enabled = value; }
		}

		public bool Up_Enabled
		{
			get { return upButton.Enabled; }
			set { upButton.Enabled = value; }
		}

		public bool Down_Enabled
		{
			get { return downButton.Enabled; }
			set { downButton.Enabled = value; }
		}

		/// <summary>
		/// Gets or sets the text of the edit box.
		/// </summary>
		public string EntryText
		{
			get { return entry.Text; }
			set { entry.Text = value; }
		}

		/// <summary>
		/// Gets or sets the selected entry (-1 for none).
		/// </summary>
		public int SelectedIndex
		{
			get { return list.SelectedIndex; }
			set { list.SelectedIndex = value; }
		}

		/// <summary>
		/// Shows the entries, keeping the selection where it can.
		/// </summary>
		public void ShowEntries(System.Collections.Generic.IList<string> entries, int selected)
		{
			list.BeginUpdate();
			list.Items.Clear();
			foreach (string e in entries)
			{
				list.Items.Add(e ?? string.Empty);
			}
			list.EndUpdate();
			list.SelectedIndex = selected < list.Items.Count ? selected : list.Items.Count - 1;
		}

		/// <summary>
		/// Gets the entries shown.
		/// </summary>
		public string[] Entries
		{
			get
			{
				string[] all = new string[list.Items.Count];
				list.Items.CopyTo(all, 0);
				return all;
			}
		}
	}
}
