// Stand-in for Agilent.B1500.GuiModels.ListViewOperationCoordinator: lets the on-screen Ctrl and Shift keys act on a list's selection.
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Agilent.B1500.GuiModels
{
	/// <summary>
	/// Joins a list to its on-screen modifier keys and side buttons. A click on a row while the
	/// on-screen Ctrl is latched toggles that row and keeps the others; with Shift latched it
	/// selects the rows from the last clicked one to this one (added to the kept rows when Ctrl is
	/// latched too). The keys of the keyboard keep their usual effect. A click on one of the side
	/// buttons releases the latched keys and gives the focus back to the list.
	/// </summary>
	public class ListViewOperationCoordinator : IDisposable
	{
		private readonly ListView listView;
		private readonly ModifierKey[] keys;
		private readonly NonSelectableButton[] buttons;
		private int[] stableSelection;
		private int anchorIndex;
		private bool applying;
		private bool disposed;

		public ListViewOperationCoordinator(ListView listView, ModifierKey[] keys, NonSelectableButton[] buttons)
		{
			if (listView == null)
			{
				throw new ArgumentNullException("listView");
			}
			this.listView = listView;
			this.keys = keys ?? new ModifierKey[0];
			this.buttons = buttons ?? new NonSelectableButton[0];
			this.stableSelection = new int[0];
			this.anchorIndex = -1;

			this.listView.SelectedIndexChanged += new EventHandler(this.listView_SelectedIndexChanged);
			this.listView.MouseUp += new MouseEventHandler(this.listView_MouseUp);
			foreach (NonSelectableButton button in this.buttons)
			{
				if (button != null)
				{
					button.OnClicked += new EventHandler(this.button_OnClicked);
				}
			}
		}

		/// <summary>True while the on-screen key for the modifier is latched.</summary>
		public bool IsLatched(Keys modifier)
		{
			foreach (ModifierKey key in this.keys)
			{
				if (key != null && key.Modifier == modifier && key.Latched)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>Releases every latched on-screen key.</summary>
		public void ReleaseKeys()
		{
			foreach (ModifierKey key in this.keys)
			{
				if (key != null)
				{
					key.Latched = false;
				}
			}
		}

		public void Dispose()
		{
			if (this.disposed)
			{
				return;
			}
			this.disposed = true;
			this.listView.SelectedIndexChanged -= new EventHandler(this.listView_SelectedIndexChanged);
			this.listView.MouseUp -= new MouseEventHandler(this.listView_MouseUp);
			foreach (NonSelectableButton button in this.buttons)
			{
				if (button != null)
				{
					button.OnClicked -= new EventHandler(this.button_OnClicked);
				}
			}
		}

		/// <summary>
		/// Remembers the selection made by anything but a mouse press in progress; that press is
		/// what the latched keys act on.
		/// </summary>
		private void listView_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.applying || Control.MouseButtons != MouseButtons.None)
			{
				return;
			}
			this.stableSelection = this.Selection();
		}

		private void listView_MouseUp(object sender, MouseEventArgs e)
		{
			if (e.Button != MouseButtons.Left)
			{
				return;
			}
			ListViewItem hit = this.listView.GetItemAt(e.X, e.Y);
			bool held = (Control.ModifierKeys & (Keys.Control | Keys.Shift)) != Keys.None;
			bool ctrl = this.IsLatched(Keys.Control);
			bool shift = this.IsLatched(Keys.Shift);
			if (hit != null && !held && (ctrl || shift) && this.listView.MultiSelect)
			{
				HashSet<int> selected = new HashSet<int>(ctrl ? this.stableSelection : new int[0]);
				if (shift && this.anchorIndex >= 0 && this.anchorIndex < this.listView.Items.Count)
				{
					int from = Math.Min(this.anchorIndex, hit.Index);
					int to = Math.Max(this.anchorIndex, hit.Index);
					for (int index = from; index <= to; index++)
					{
						selected.Add(index);
					}
				}
				else if (!selected.Remove(hit.Index))
				{
					selected.Add(hit.Index);
				}
				this.Apply(selected);
				if (!shift)
				{
					this.anchorIndex = hit.Index;
				}
			}
			else if (hit != null && !shift)
			{
				this.anchorIndex = hit.Index;
			}
			this.stableSelection = this.Selection();
		}

		private void button_OnClicked(object sender, EventArgs e)
		{
			this.ReleaseKeys();
			if (this.listView.CanFocus)
			{
				this.listView.Focus();
			}
		}

		private void Apply(HashSet<int> selected)
		{
			this.applying = true;
			try
			{
				this.listView.BeginUpdate();
				foreach (ListViewItem item in this.listView.Items)
				{
					bool wanted = selected.Contains(item.Index);
					if (item.Selected != wanted)
					{
						item.Selected = wanted;
					}
				}
			}
			finally
			{
				this.listView.EndUpdate();
				this.applying = false;
			}
		}

		private int[] Selection()
		{
			int[] indices = new int[this.listView.SelectedIndices.Count];
			this.listView.SelectedIndices.CopyTo(indices, 0);
			return indices;
		}
	}
}
