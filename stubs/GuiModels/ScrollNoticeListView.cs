// Stand-in for Agilent.B1500.GuiModels.ScrollNoticeListView: a list view that tells when its rows or columns scroll.
using System;
using System.Windows.Forms;

namespace Agilent.B1500.GuiModels
{
	/// <summary>
	/// A ListView that raises <see cref="Scrolled"/> when it scrolls: by its native scroll bars,
	/// by the mouse wheel, or by keys that move the top row.
	/// </summary>
	public class ScrollNoticeListView : ListView
	{
		private const int WM_HSCROLL = 0x0114;
		private const int WM_VSCROLL = 0x0115;
		private const int WM_MOUSEWHEEL = 0x020A;
		private const int WM_MOUSEHWHEEL = 0x020E;

		private int topAtKeyDown = -1;

		/// <summary>Raised after the list has scrolled.</summary>
		public event EventHandler Scrolled;

		protected override void WndProc(ref Message m)
		{
			switch (m.Msg)
			{
				case WM_HSCROLL:
				case WM_VSCROLL:
				case WM_MOUSEHWHEEL:
					base.WndProc(ref m);
					this.OnScrolled(EventArgs.Empty);
					break;
				case WM_MOUSEWHEEL:
					int before = this.TopIndex();
					base.WndProc(ref m);
					this.NoticeTopChange(before);
					break;
				default:
					base.WndProc(ref m);
					break;
			}
		}

		protected override void OnMouseWheel(MouseEventArgs e)
		{
			int before = this.TopIndex();
			base.OnMouseWheel(e);
			this.NoticeTopChange(before);
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			this.topAtKeyDown = this.TopIndex();
			base.OnKeyDown(e);
			this.NoticeTopChange(this.topAtKeyDown);
		}

		protected override void OnKeyUp(KeyEventArgs e)
		{
			base.OnKeyUp(e);
			this.NoticeTopChange(this.topAtKeyDown);
			this.topAtKeyDown = this.TopIndex();
		}

		protected virtual void OnScrolled(EventArgs e)
		{
			EventHandler handler = this.Scrolled;
			if (handler != null)
			{
				handler(this, e);
			}
		}

		/// <summary>Raises <see cref="Scrolled"/> when the top row is no longer the one seen before.</summary>
		private void NoticeTopChange(int before)
		{
			int now = this.TopIndex();
			if (before >= 0 && now >= 0 && now != before)
			{
				this.topAtKeyDown = now;
				this.OnScrolled(EventArgs.Empty);
			}
		}

		private int TopIndex()
		{
			if (!this.IsHandleCreated || this.IsDisposed || this.Items.Count == 0 || this.View == View.Tile)
			{
				return -1;
			}
			ListViewItem top = this.TopItem;
			return top == null ? -1 : top.Index;
		}
	}
}
