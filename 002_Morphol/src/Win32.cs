/*
 * Declares user32 clipboard functions through platform invoke, so callers can open, empty, fill
 * and close the Windows clipboard directly with native handles. SetClipboardData takes a clipboard
 * format number and a data handle.
 */
using System;
using System.Runtime.InteropServices;

namespace System
{
	public class Win32
	{
		[DllImport("user32.dll", EntryPoint = "OpenClipboard", CharSet = CharSet.Auto)]
		public static extern bool OpenClipboard(IntPtr h);

		[DllImport("user32.dll", EntryPoint = "EmptyClipboard", CharSet = CharSet.Auto)]
		public static extern bool EmptyClipboard();

		[DllImport("user32.dll", EntryPoint = "SetClipboardData", CharSet = CharSet.Auto)]
		public static extern bool SetClipboardData(int type,IntPtr h);

		[DllImport("user32.dll", EntryPoint = "CloseClipboard", CharSet = CharSet.Auto)]
		public static extern bool CloseClipboard();

    }
}
