// Stand-in for Agilent.B1500.GuiModels.ItemizerBase: keeps the soft-key items, their pages and the user's pick.
using System;

namespace Agilent.B1500.GuiModels
{
	/// <summary>
	/// The soft-key item list. Parts set <see cref="Items"/> and <see cref="CurrentPage"/>; the
	/// host that shows the soft keys reads <see cref="ItemsOnPage"/>, follows
	/// <see cref="ItemsChanged"/>, and calls <see cref="Select(object[])"/> or
	/// <see cref="SelectOnPage"/> when the user picks, which raises <see cref="ItemSelected"/>.
	/// </summary>
	public class ItemizerBase : IItemizer
	{
		/// <summary>The number of soft keys, one item on each.</summary>
		public const int DefaultPageSize = 8;

		private object[] items;
		private object[] selectedItems;
		private int currentPage;
		private int pageSize;

		public ItemizerBase()
		{
			this.currentPage = 1;
			this.pageSize = DefaultPageSize;
		}

		/// <summary>Raised when the user picks items.</summary>
		public event EventHandler ItemSelected;

		/// <summary>Raised when the items or the page shown change.</summary>
		public event EventHandler ItemsChanged;

		/// <summary>The items offered; null when none are. Setting them clears the last pick.</summary>
		public object[] Items
		{
			get { return this.items; }
			set
			{
				this.items = value;
				this.selectedItems = null;
				if (this.currentPage > this.PageCount)
				{
					this.currentPage = Math.Max(1, this.PageCount);
				}
				this.OnItemsChanged();
			}
		}

		/// <summary>The items the user picked last; null when none was picked.</summary>
		public object[] SelectedItems
		{
			get { return this.selectedItems; }
		}

		/// <summary>The page shown, from 1 to <see cref="PageCount"/>.</summary>
		public int CurrentPage
		{
			get { return this.currentPage; }
			set
			{
				if (value < 1)
				{
					throw new ArgumentOutOfRangeException("value", value, "Pages start at 1.");
				}
				this.currentPage = value;
				this.OnItemsChanged();
			}
		}

		/// <summary>The number of items on one page.</summary>
		public int PageSize
		{
			get { return this.pageSize; }
			set
			{
				if (value < 1)
				{
					throw new ArgumentOutOfRangeException("value", value, "A page holds at least one item.");
				}
				this.pageSize = value;
				this.OnItemsChanged();
			}
		}

		/// <summary>The number of pages the items fill; 0 without items.</summary>
		public int PageCount
		{
			get
			{
				int count = this.items == null ? 0 : this.items.Length;
				return (count + this.pageSize - 1) / this.pageSize;
			}
		}

		/// <summary>The items on the current page.</summary>
		public object[] ItemsOnPage
		{
			get
			{
				if (this.items == null)
				{
					return new object[0];
				}
				int first = (this.currentPage - 1) * this.pageSize;
				int count = Math.Max(0, Math.Min(this.pageSize, this.items.Length - first));
				object[] page = new object[count];
				Array.Copy(this.items, first, page, 0, count);
				return page;
			}
		}

		/// <summary>Records the user's pick and raises <see cref="ItemSelected"/>.</summary>
		public void Select(params object[] picked)
		{
			if (picked == null || picked.Length == 0)
			{
				throw new ArgumentException("At least one item must be picked.", "picked");
			}
			this.selectedItems = (object[])picked.Clone();
			this.OnItemSelected();
		}

		/// <summary>Picks the item at the given position (from 0) on the current page.</summary>
		public void SelectOnPage(int index)
		{
			object[] page = this.ItemsOnPage;
			if (index < 0 || index >= page.Length)
			{
				throw new ArgumentOutOfRangeException("index", index, "No item at this position of the page.");
			}
			this.Select(page[index]);
		}

		protected virtual void OnItemSelected()
		{
			EventHandler handler = this.ItemSelected;
			if (handler != null)
			{
				handler(this, EventArgs.Empty);
			}
		}

		protected virtual void OnItemsChanged()
		{
			EventHandler handler = this.ItemsChanged;
			if (handler != null)
			{
				handler(this, EventArgs.Empty);
			}
		}
	}
}
