// Stand-in for Agilent.B1500.Profile.LVITEM: the list-view item record of the Win32 list-view messages.
using System;
using System.Runtime.InteropServices;

namespace Agilent.B1500.Profile
{
	/// <summary>
	/// The fields of a list-view item as the list-view messages (LVM_SETITEMSTATE ...) take them; state
	/// and stateMask carry the selection, focus and overlay bits.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
	public struct LVITEM
	{
		public uint mask;
		public int iItem;
		public int iSubItem;
		public uint state;
		public uint stateMask;
		public IntPtr pszText;
		public int cchTextMax;
		public int iImage;
		public IntPtr lParam;
		public int iIndent;
	}
}
