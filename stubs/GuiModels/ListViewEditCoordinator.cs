// Stand-in for Agilent.B1500.GuiModels.ListViewEditCoordinator: edits a cell of a list in place (a name, or a count) and reports the result.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Agilent.B1500.GuiModels
{
	/// <summary>
	/// Puts a text box over a cell of the list (inside the container that holds the list) and
	/// lets the user type its new value. Enter or leaving the box ends the edit and raises
	/// <see cref="AfterEdit"/> (or <see cref="AfterCountEdit"/> for a count) with the typed text;
	/// Escape or <see cref="CancelEdit"/> raises it with a null label, as a ListView does. The
	/// handler applies the value (or sets CancelEdit). While the box is up, the Edit menu acts on
	/// it (<see cref="EditMenuChangeRequest"/>).
	/// </summary>
	public class ListViewEditCoordinator : IDisposable
	{
		private readonly Control container;
		private readonly ListView listView;
		private readonly EditBox editBox;
		private readonly TextBoxEditMenu editMenu;
		private IItemizer itemizer;
		private bool countSelectAll;
		private bool editing;
		private bool countEdit;
		private int itemIndex;
		private int columnIndex;
		private bool disposed;

		public ListViewEditCoordinator(Control container, ListView listView)
		{
			if (container == null)
			{
				throw new ArgumentNullException("container");
			}
			if (listView == null)
			{
				throw new ArgumentNullException("listView");
			}
			this.container = container;
			this.listView = listView;
			this.editBox = new EditBox();
			this.editBox.Visible = false;
			this.editBox.BorderStyle = BorderStyle.FixedSingle;
			this.editBox.Name = listView.Name + "EditBox";
			this.editBox.KeyDown += new KeyEventHandler(this.editBox_KeyDown);
			this.editBox.KeyPress += new KeyPressEventHandler(this.editBox_KeyPress);
			this.editBox.Leave += new EventHandler(this.editBox_Leave);
			this.editBox.Enter += new EventHandler(this.editBox_Enter);
			this.editMenu = new TextBoxEditMenu(this.editBox);

			ScrollNoticeListView noticing = listView as ScrollNoticeListView;
			if (noticing != null)
			{
				noticing.Scrolled += new EventHandler(this.listView_Changed);
			}
			this.listView.ColumnWidthChanged += new ColumnWidthChangedEventHandler(this.listView_ColumnWidthChanged);
			this.listView.Resize += new EventHandler(this.listView_Changed);
		}

		/// <summary>Raised before the box opens.</summary>
		public event EventHandler BeforeEdit;

		/// <summary>Raised when a name edit ends; Label is null when it was cancelled.</summary>
		public event LabelEditEventHandler AfterEdit;

		/// <summary>Raised when a count edit ends; Label is null when it was cancelled.</summary>
		public event LabelEditEventHandler AfterCountEdit;

		/// <summary>Asks the window's Edit menu to act on the box while it is up, and to go back after.</summary>
		public event EditMenuChangeRequestEventHandler EditMenuChangeRequest;

		/// <summary>True while a cell is being edited.</summary>
		public bool IsEditing
		{
			get { return this.editing; }
		}

		/// <summary>The item list of the soft keys, handed in by the window.</summary>
		public IItemizer Itemizer
		{
			get { return this.itemizer; }
		}

		/// <summary>The text box the edit is typed into.</summary>
		public TextBox EditBoxControl
		{
			get { return this.editBox; }
		}

		public void SetItemizer(IItemizer itemizer)
		{
			this.itemizer = itemizer;
		}

		/// <summary>True selects the whole count when a count edit starts (else the caret goes to the end).</summary>
		public void SetNumTextBoxEditSelectAll(bool selectAll)
		{
			this.countSelectAll = selectAll;
		}

		/// <summary>Starts editing the text of the cell.</summary>
		public void BeginEdit(int item, int column)
		{
			this.Begin(item, column, false);
		}

		/// <summary>Starts editing the cell as a count (digits only).</summary>
		public void BeginCountEdit(int item, int column)
		{
			this.Begin(item, column, true);
		}

		/// <summary>Ends the edit in progress and reports the typed text.</summary>
		public void EndEdit()
		{
			this.Finish(true);
		}

		/// <summary>Abandons the edit in progress (reported with a null label).</summary>
		public void CancelEdit()
		{
			this.Finish(false);
		}

		public void Dispose()
		{
			if (this.disposed)
			{
				return;
			}
			this.Finish(false);
			this.disposed = true;
			ScrollNoticeListView noticing = this.listView as ScrollNoticeListView;
			if (noticing != null)
			{
				noticing.Scrolled -= new EventHandler(this.listView_Changed);
			}
			this.listView.ColumnWidthChanged -= new ColumnWidthChangedEventHandler(this.listView_ColumnWidthChanged);
			this.listView.Resize -= new EventHandler(this.listView_Changed);
			if (this.editBox.Parent != null)
			{
				this.editBox.Parent.Controls.Remove(this.editBox);
			}
			this.editBox.Dispose();
		}

		private void Begin(int item, int column, bool count)
		{
			if (this.disposed)
			{
				throw new ObjectDisposedException(this.GetType().Name);
			}
			if (item < 0 || item >= this.listView.Items.Count)
			{
				throw new ArgumentOutOfRangeException("item", item, "No such row in the list.");
			}
			if (column < 0 || column >= Math.Max(1, this.listView.Columns.Count))
			{
				throw new ArgumentOutOfRangeException("column", column, "No such column in the list.");
			}
			this.Finish(true);

			EventHandler before = this.BeforeEdit;
			if (before != null)
			{
				before(this, EventArgs.Empty);
			}

			ListViewItem row = this.listView.Items[item];
			row.EnsureVisible();
			this.itemIndex = item;
			this.columnIndex = column;
			this.countEdit = count;

			if (this.editBox.Parent != this.container)
			{
				this.container.Controls.Add(this.editBox);
			}
			this.editBox.Font = this.listView.Font;
			this.editBox.TextAlign = count ? HorizontalAlignment.Right : HorizontalAlignment.Left;
			this.editBox.Text = column < row.SubItems.Count ? row.SubItems[column].Text : string.Empty;
			this.editBox.Bounds = this.CellBounds(row, column);
			this.editing = true;
			this.editBox.Visible = true;
			this.editBox.BringToFront();
			this.editBox.Focus();
			if (!count || this.countSelectAll)
			{
				this.editBox.SelectAll();
			}
			else
			{
				this.editBox.Select(this.editBox.TextLength, 0);
			}
		}

		/// <summary>The cell's place, in the container's coordinates.</summary>
		private Rectangle CellBounds(ListViewItem row, int column)
		{
			Rectangle cell;
			if (column < row.SubItems.Count)
			{
				cell = row.SubItems[column].Bounds;
			}
			else
			{
				cell = row.Bounds;
			}
			if (column == 0 && this.listView.Columns.Count > 0)
			{
				// The first cell's bounds span the whole row; the label starts after the icon.
				Rectangle label = row.GetBounds(ItemBoundsPortion.Label);
				cell = new Rectangle(label.Left, cell.Top, Math.Max(20, this.listView.Columns[0].Width - (label.Left - cell.Left)), cell.Height);
			}
			Point screen = this.listView.PointToScreen(cell.Location);
			Point local = this.container.PointToClient(screen);
			int width = Math.Min(cell.Width, Math.Max(20, this.listView.ClientSize.Width - cell.Left));
			int height = Math.Max(cell.Height, this.editBox.PreferredHeight);
			return new Rectangle(local, new Size(width, height));
		}

		private void Finish(bool commit)
		{
			if (!this.editing)
			{
				return;
			}
			this.editing = false;
			string label = commit ? this.editBox.Text : null;
			bool hadFocus = this.editBox.ContainsFocus;
			this.RequestMenu(new MenuStateList().MenuEditInitState);
			this.editBox.Visible = false;
			if (hadFocus && this.listView.CanFocus)
			{
				this.listView.Focus();
			}

			LabelEditEventHandler handler = this.countEdit ? this.AfterCountEdit : this.AfterEdit;
			LabelEditEventArgs args = new LabelEditEventArgs(this.itemIndex, label);
			if (handler != null)
			{
				handler(this, args);
			}
			// As a ListView does with its labels, an edit that is not cancelled stays in the cell.
			if (label != null && !args.CancelEdit && this.itemIndex < this.listView.Items.Count && this.columnIndex < this.listView.Items[this.itemIndex].SubItems.Count)
			{
				this.listView.Items[this.itemIndex].SubItems[this.columnIndex].Text = label;
			}
		}

		private void RequestMenu(int[] states)
		{
			EditMenuChangeRequestEventHandler handler = this.EditMenuChangeRequest;
			if (handler != null)
			{
				handler(states, this.editMenu);
			}
		}

		private void editBox_Enter(object sender, EventArgs e)
		{
			if (this.editing)
			{
				this.RequestMenu(new MenuStateList().MenuEditTextBoxSelectState);
			}
		}

		private void editBox_Leave(object sender, EventArgs e)
		{
			this.Finish(true);
		}

		private void editBox_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter)
			{
				e.SuppressKeyPress = true;
				this.Finish(true);
			}
			else if (e.KeyCode == Keys.Escape)
			{
				e.SuppressKeyPress = true;
				this.Finish(false);
			}
		}

		/// <summary>A count takes digits only.</summary>
		private void editBox_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (this.countEdit && !char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar))
			{
				e.Handled = true;
			}
		}

		private void listView_Changed(object sender, EventArgs e)
		{
			this.Finish(true);
		}

		private void listView_ColumnWidthChanged(object sender, ColumnWidthChangedEventArgs e)
		{
			this.Finish(true);
		}

		/// <summary>A text box that keeps Enter and Escape for itself instead of the dialog's buttons.</summary>
		private sealed class EditBox : TextBox
		{
			protected override bool IsInputKey(Keys keyData)
			{
				Keys key = keyData & Keys.KeyCode;
				if (key == Keys.Enter || key == Keys.Escape)
				{
					return true;
				}
				return base.IsInputKey(keyData);
			}
		}
	}
}
