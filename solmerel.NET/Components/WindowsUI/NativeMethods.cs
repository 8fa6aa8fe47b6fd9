using System;
using System.Runtime.InteropServices;

namespace solmerel.NET.Components.WindowsUI
{
	/// <summary>
	/// user32 calls of the components.
	/// </summary>
	public static class NativeMethods
	{
		[DllImport("user32.dll")]
		public static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);
	}
}
