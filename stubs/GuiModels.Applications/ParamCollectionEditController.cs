// Stand-in for the common part of the GuiModels.Applications parameter collection controllers: edits a list of expressions through a pane.
using System;
using System.Collections.Generic;
using Agilent.B1500.GuiModels;

namespace Agilent.B1500.GuiModels.Applications
{
	/// <summary>
	/// Binds a pane to a list of expressions: Add appends the edit box text, Delete removes the
	/// selected entry, Up/Down move it, and Apply replaces it. Every change is written to the list
	/// at once and <see cref="Changed"/> is raised.
	/// </summary>
	public class ParamCollectionEditController
	{
		private readonly ParamCollectionEditPane pane;
		private IList<string> items;
		private IMessenger messenger;
		private IItemizer itemizer;

		public ParamCollectionEditController(ParamCollectionEditPane pane)
		{
			if (pane == null)
			{
				throw new ArgumentNullException("pane");
			}
			this.pane = pane;
			pane.AddRequested += (s, e) => Edit(Add);
			pane.DeleteRequested += (s, e) => Edit(Delete);
			pane.UpRequested += (s, e) => Edit(() => Move(-1));
			pane.DownRequested += (s, e) => Edit(() => Move(1));
			pane.EntryCommitted += (s, e) => Edit(Replace);
		}

		/// <summary>
		/// Raised after the edited list changed.
		/// </summary>
		public event EventHandler Changed;

		/// <summary>
		/// Gets the itemizer given by the host (soft key items), or null.
		/// </summary>
		protected IItemizer Itemizer
		{
			get { return itemizer; }
		}

		/// <summary>
		/// Edits this list from now on and shows it.
		/// </summary>
		public void Refresh(IList<string> items)
		{
			this.items = items;
			pane.ShowEntries(items ?? new string[0], 0);
		}

		public void SetItemizer(IItemizer itemizer)
		{
			this.itemizer = itemizer;
		}

		public void SetMessenger(IMessenger messenger)
		{
			this.messenger = messenger;
		}

		private void Edit(Func<int> change)
		{
			if (items == null)
			{
				return;
			}
			try
			{
				int selected = change();
				pane.ShowEntries(items, selected);
				Changed?.Invoke(this, EventArgs.Empty);
			}
			catch (ArgumentException e)
			{
				if (messenger != null)
				{
					messenger.Notify(e);
				}
			}
		}

		private int Add()
		{
			string text = pane.EntryText.Trim();
			if (text.Length == 0)
			{
				throw new ArgumentException("Enter an expression to add.");
			}
			items.Add(text);
			return items.Count - 1;
		}

		private int Delete()
		{
			int i = pane.SelectedIndex;
			if (i >= 0 && i < items.Count)
			{
				items.RemoveAt(i);
			}
			return Math.Min(i, items.Count - 1);
		}

		private int Move(int step)
		{
			int i = pane.SelectedIndex;
			int j = i + step;
			if (i < 0 || j < 0 || j >= items.Count)
			{
				return i;
			}
			string moved = items[i];
			items[i] = items[j];
			items[j] = moved;
			return j;
		}

		private int Replace()
		{
			int i = pane.SelectedIndex;
			string text = pane.EntryText.Trim();
			if (i < 0 || text.Length == 0)
			{
				return Add();
			}
			items[i] = text;
			return i;
		}
	}
}
