// Stand-in for Agilent.B1500.GuiModels.ListViewSelectedItemHighlighter: keeps a list's selected rows in the highlight colour when the list loses the focus.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Agilent.B1500.GuiModels
{
	/// <summary>
	/// A list that keeps its selection shown (HideSelection false) draws it pale once another
	/// control or window takes the focus. This draws the selected rows of such a list in the
	/// highlight colour while it is not focused; the rest is drawn as usual.
	/// </summary>
	public static class ListViewSelectedItemHighlighter
	{
		/// <summary>
		/// Applies to a list that shows its selection without focus and draws nothing itself
		/// (lists already drawn by their owner are left alone).
		/// </summary>
		public static void ApplyIfNeeded(ListView listView)
		{
			if (listView == null)
			{
				throw new ArgumentNullException("listView");
			}
			if (listView.HideSelection || listView.OwnerDraw)
			{
				return;
			}
			listView.OwnerDraw = true;
			listView.DrawColumnHeader += new DrawListViewColumnHeaderEventHandler(DrawColumnHeader);
			listView.DrawItem += new DrawListViewItemEventHandler(DrawItem);
			listView.DrawSubItem += new DrawListViewSubItemEventHandler(DrawSubItem);
			listView.GotFocus += new EventHandler(Repaint);
			listView.LostFocus += new EventHandler(Repaint);
		}

		private static bool NeedsHighlight(ListView listView, ListViewItem item)
		{
			return item.Selected && !listView.Focused;
		}

		private static void DrawColumnHeader(object sender, DrawListViewColumnHeaderEventArgs e)
		{
			e.DrawDefault = true;
		}

		private static void DrawItem(object sender, DrawListViewItemEventArgs e)
		{
			ListView listView = (ListView)sender;
			if (listView.View == View.Details)
			{
				// The cells are drawn one by one in DrawSubItem.
				return;
			}
			if (!NeedsHighlight(listView, e.Item))
			{
				e.DrawDefault = true;
				return;
			}
			e.Graphics.FillRectangle(SystemBrushes.Highlight, e.Bounds);
			TextRenderer.DrawText(e.Graphics, e.Item.Text, e.Item.Font, e.Bounds, SystemColors.HighlightText,
				TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
		}

		private static void DrawSubItem(object sender, DrawListViewSubItemEventArgs e)
		{
			ListView listView = (ListView)sender;
			if (!NeedsHighlight(listView, e.Item))
			{
				e.DrawDefault = true;
				return;
			}
			Rectangle bounds = e.Bounds;
			e.Graphics.FillRectangle(SystemBrushes.Highlight, bounds);
			if (e.ColumnIndex == 0 && listView.SmallImageList != null)
			{
				int index = e.Item.ImageIndex;
				if (index < 0 && !string.IsNullOrEmpty(e.Item.ImageKey))
				{
					index = listView.SmallImageList.Images.IndexOfKey(e.Item.ImageKey);
				}
				if (index >= 0 && index < listView.SmallImageList.Images.Count)
				{
					Image image = listView.SmallImageList.Images[index];
					e.Graphics.DrawImage(image, bounds.Left + 2, bounds.Top + (bounds.Height - image.Height) / 2, image.Width, image.Height);
				}
				int shift = listView.SmallImageList.ImageSize.Width + 4;
				bounds = new Rectangle(bounds.Left + shift, bounds.Top, Math.Max(0, bounds.Width - shift), bounds.Height);
			}
			TextFormatFlags flags = TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix;
			HorizontalAlignment align = listView.Columns.Count > e.ColumnIndex ? listView.Columns[e.ColumnIndex].TextAlign : HorizontalAlignment.Left;
			flags |= align == HorizontalAlignment.Right ? TextFormatFlags.Right : align == HorizontalAlignment.Center ? TextFormatFlags.HorizontalCenter : TextFormatFlags.Left;
			Font font = e.SubItem.Font ?? e.Item.Font;
			TextRenderer.DrawText(e.Graphics, e.SubItem.Text, font, bounds, SystemColors.HighlightText, flags);
		}

		private static void Repaint(object sender, EventArgs e)
		{
			((ListView)sender).Invalidate();
		}
	}
}
