// Stand-in for Agilent.B1500.GuiModels.ScrollNoticeListView: a list view that tells when its rows or columns scroll.
using System;
using System.Windows.Forms;

namespace Agilent.B1500.GuiModels
{
	/// <summary>
	/// A ListView that raises <see cref="Scrolled"/> when it scrolls: by its scroll bars, the
	/// mouse wheel, or keys that move the top row.
	/// </summary>
	public class ScrollNoticeListView : ListView
	{
		private const int WM_HSCROLL = 0x0114;
		private const int WM_VSCROLL = 0x0115;
		private const int WM_MOUSEWHEEL = 0x020A;
		private const int WM_MOUSEHWHEEL = 0x020E;

		private int lastTopIndex = -1;

		/// <summary>Raised after the list has scrolled.</summary>
		public event EventHandler Scrolled;

		protected override void WndProc(ref Message m)
		{
			base.WndProc(ref m);
			switch (m.Msg)
			{
				case WM_HSCROLL:
				case WM_VSCROLL:
				case WM_MOUSEHWHEEL:
					this.OnScrolled(EventArgs.Empty);
					break;
				case WM_MOUSEWHEEL:
					this.NoticeTopChange();
					break;
			}
		}

		protected override void OnMouseWheel(MouseEventArgs e)
		{
			base.OnMouseWheel(e);
			this.NoticeTopChange();
		}

		protected override void OnKeyUp(KeyEventArgs e)
		{
			base.OnKeyUp(e);
			this.NoticeTopChange();
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			this.NoticeTopChange();
		}

		protected virtual void OnScrolled(EventArgs e)
		{
			this.lastTopIndex = this.TopIndex();
			EventHandler handler = this.Scrolled;
			if (handler != null)
			{
				handler(this, e);
			}
		}

		/// <summary>Raises <see cref="Scrolled"/> when the top row is another than last seen.</summary>
		private void NoticeTopChange()
		{
			int top = this.TopIndex();
			if (top != this.lastTopIndex)
			{
				this.OnScrolled(EventArgs.Empty);
			}
		}

		private int TopIndex()
		{
			if (!this.IsHandleCreated || this.Items.Count == 0 || this.View == View.Tile)
			{
				return -1;
			}
			ListViewItem top = this.TopItem;
			return top == null ? -1 : top.Index;
		}
	}
}
