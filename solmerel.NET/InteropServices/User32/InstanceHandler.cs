/*
 * Finds another running process with the current process's name, optionally only one started from
 * the same file path, and brings its main window forward. RunningInstance returns the first such
 * process or null, and HandleRunningInstance accepts that result directly.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Reflection;

namespace solmerel.NET.InteropServices.User32 {
	public sealed class InstanceHandler {
		 [DllImport("User32.dll")]
		public static extern bool
			ShowWindowAsync(IntPtr hWnd, int cmdShow);

		 [DllImport("User32.dll")]
		public static extern bool
			SetForegroundWindow(IntPtr hWnd);

		const int WS_SHOWNORMAL = 1;

		

		public static Process RunningInstance (bool sameLocation) {
			Process current = Process.GetCurrentProcess();
			Process[] processes = Process.GetProcessesByName(current.ProcessName);

			foreach (Process process in processes)
				if (process.Id != current.Id &&
				    (!sameLocation || Assembly.GetCallingAssembly().Location.Replace("/", "\\") == process.MainModule.FileName))
					return process;
			return null;
		}

		public static void HandleRunningInstance (Process instance) {
			// A null instance is ignored, so a "no other instance" result needs no check by the
			// caller.
			if (instance != null) {
				// Restores the window to its normal state before focusing it.
				InstanceHandler.ShowWindowAsync(instance.MainWindowHandle, WS_SHOWNORMAL);
				InstanceHandler.SetForegroundWindow(instance.MainWindowHandle);
			}
		}
	}
}
