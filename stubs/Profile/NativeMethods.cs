// Stand-in for Agilent.B1500.Profile.NativeMethods: the Win32 list-view calls, done through the WinForms ListView API where there is no user32.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Agilent.B1500.Profile
{
	/// <summary>
	/// On Windows the calls go to comctl32/user32. Elsewhere (Mono on Linux has neither) they are done on the
	/// managed controls: LVM_SETITEMSTATE sets the items' Selected and Focused, and records their overlay
	/// index (read back with GetOverlayIndex); ImageList_SetOverlayImage records which image an overlay index
	/// stands for. WinForms on Mono draws no overlays, so the recorded overlay is not drawn.
	/// </summary>
	public static class NativeMethods
	{
		public const int LVM_FIRST = 0x1000;
		public const int LVM_SETITEMSTATE = LVM_FIRST + 43;
		public const uint LVIS_FOCUSED = 0x0001;
		public const uint LVIS_SELECTED = 0x0002;
		public const uint LVIS_OVERLAYMASK = 0x0F00;

		private static readonly bool onWindows = Environment.OSVersion.Platform == PlatformID.Win32NT;
		private static readonly ConditionalWeakTable<ListViewItem, OverlayBox> overlays = new ConditionalWeakTable<ListViewItem, OverlayBox>();
		private static readonly Dictionary<long, int> overlayImages = new Dictionary<long, int>();

		/// <summary>Makes image <paramref name="iImage"/> of the image list the overlay <paramref name="iOverlay"/> (1 to 15).</summary>
		public static bool ImageList_SetOverlayImage(IntPtr himl, int iImage, int iOverlay)
		{
			if (iOverlay < 1 || iOverlay > 15 || iImage < 0)
			{
				return false;
			}
			if (onWindows)
			{
				return Win32.ImageList_SetOverlayImage(himl, iImage, iOverlay);
			}
			lock (overlayImages)
			{
				overlayImages[((long)himl << 4) | (long)iOverlay] = iImage;
			}
			return true;
		}

		/// <summary>The image set for an overlay index of an image list, or -1.</summary>
		public static int GetOverlayImage(IntPtr himl, int iOverlay)
		{
			lock (overlayImages)
			{
				int image;
				return overlayImages.TryGetValue(((long)himl << 4) | (long)iOverlay, out image) ? image : -1;
			}
		}

		/// <summary>
		/// Sends a list-view message. LVM_SETITEMSTATE (item wParam, or every item for -1) is the one done
		/// off Windows; other messages return 0 there.
		/// </summary>
		public static int SendMessage(IntPtr hWnd, int msg, int wParam, ref LVITEM lParam)
		{
			if (onWindows)
			{
				return Win32.SendMessage(hWnd, msg, new IntPtr(wParam), ref lParam);
			}
			ListView view = Control.FromHandle(hWnd) as ListView;
			if (view == null || msg != LVM_SETITEMSTATE)
			{
				return 0;
			}
			if (wParam == -1)
			{
				foreach (ListViewItem item in view.Items)
				{
					SetItemState(item, lParam.state, lParam.stateMask);
				}
				return 1;
			}
			if (wParam < 0 || wParam >= view.Items.Count)
			{
				return 0;
			}
			SetItemState(view.Items[wParam], lParam.state, lParam.stateMask);
			return 1;
		}

		/// <summary>The overlay index last set on the item (0: none).</summary>
		public static int GetOverlayIndex(ListViewItem item)
		{
			OverlayBox box;
			return item != null && overlays.TryGetValue(item, out box) ? box.Index : 0;
		}

		private static void SetItemState(ListViewItem item, uint state, uint mask)
		{
			if ((mask & LVIS_SELECTED) != 0)
			{
				item.Selected = (state & LVIS_SELECTED) != 0;
			}
			if ((mask & LVIS_FOCUSED) != 0)
			{
				item.Focused = (state & LVIS_FOCUSED) != 0;
			}
			if ((mask & LVIS_OVERLAYMASK) != 0)
			{
				overlays.GetOrCreateValue(item).Index = (int)((state & LVIS_OVERLAYMASK) >> 8);
			}
		}

		private sealed class OverlayBox
		{
			public int Index;
		}

		private static class Win32
		{
			[DllImport("comctl32.dll")]
			public static extern bool ImageList_SetOverlayImage(IntPtr himl, int iImage, int iOverlay);

			[DllImport("user32.dll", CharSet = CharSet.Auto)]
			public static extern int SendMessage(IntPtr hWnd, int msg, IntPtr wParam, ref LVITEM lParam);
		}
	}
}
