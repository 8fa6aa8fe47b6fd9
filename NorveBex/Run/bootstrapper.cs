/*
 * Starts the program. Main builds SkinedApp, which starts the skin engine and loads style.urf from
 * the startup folder. Its Run then repeats NorveBex.Run while Restart is true, but only if this
 * copy created the mutex. Errors that escape are shown in a message box captioned with product
 * name, version and source.
 */
namespace NorveBex.Run
{
	using System;
	using System.Windows.Forms;
	using Microsoft.Win32;

	using global::NorveBex.Controls.Forms.Style;

	internal sealed class SkinedApp
	{
		private NorveBex norveBex;
		/// <summary>
		/// While false, the constructor loads the skin and the finalizer terminates the skin
		/// engine.
		/// </summary>
		private bool win64 = false;

		public SkinedApp()
		{
			#region AppFace interop dll
			string softwareStr = @"Software";
			string wow6432NodeStr = @"Wow6432Node";

			RegistryKey sw = Registry.LocalMachine.OpenSubKey(softwareStr, false);
			sw.OpenSubKey(wow6432NodeStr, false);

			AppFaceNET.InitAppFaceNET(AppFaceNET.WindowType.norveBexMainWindow, string.Empty);

			this.win64 = false;

			// Load skin
			if (!this.win64)
			{
				// A failed load only shows a message; construction goes on and the program runs
				// without the skin.
				if (!AppFaceNET.LoadSkinFromFile(Application.StartupPath + @"\style.urf", true))
				{
					Program.ShowException("Failed to initialize skin engine!", "SkinLoader", MessageBoxIcon.Asterisk);
				}
			}
			#endregion
		}

		/// <summary>
		/// Runs on the finalizer thread, at a time the garbage collector chooses.
		/// </summary>
		~SkinedApp()
		{
			if(!this.win64)
			{
				AppFaceNET.TerminateAppFace();
			}
		}

		public void Run()
		{
			norveBex = new NorveBex();
			// A duplicate copy returns here without running any session.
			if(norveBex.MutexCreated)
			{
				do
				{
					// The do-while runs at least one session and repeats after Retry in the
					// fatal-error dialog.
					norveBex.Run();
				}while(norveBex.Restart);
			}					
		}
	}

	internal sealed class Program
	{
		/// <summary>
		/// Example: product "App", version "1.2" and source "SkinLoader" give "App 1.2
		/// (SkinLoader)".
		/// </summary>
		internal const string CAPTION_FORMAT = "{0} {1} ({2})";
		
		/// <remarks>The main entry point for the application.</remarks>
		[System.STAThread]
		private static void Main()
		{
			try
			{
				SkinedApp skinedApp = new SkinedApp();
				skinedApp.Run();
			}
			catch(Exception ex)
			{
				// Last resort for errors outside NorveBex.Run, including failures while setting up
				// the skin.
				ShowException(ex.ToString(), ex.Source, MessageBoxIcon.Hand);
			}
		}

		internal static void ShowException(string message, string source, MessageBoxIcon messageBoxIcon)
		{
			// Formatted with the installed UI culture, independent of the language chosen at
			// start-up.
			string caption = string.Format(System.Globalization.CultureInfo.InstalledUICulture, CAPTION_FORMAT,
				Application.ProductName, Application.ProductVersion, source);

			MessageBox.Show(message, caption, MessageBoxButtons.OK, messageBoxIcon);
		}
	}
}
