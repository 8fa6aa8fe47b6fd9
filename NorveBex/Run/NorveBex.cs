/*
 * Runs one session of the desktop application and cleans up after it. The constructor claims a
 * named mutex, also looks for an already running process, fixes the UI language and hooks a
 * handler for unhandled exceptions. Run shows a splash screen, builds the main form in a fixed
 * order of init steps, optionally checks for a program update, then blocks in the message loop.
 * Its finally block disposes the singletons and releases the mutex on every exit path.
 * handleException logs a caught error and shows a fatal-error dialog, whose Retry answer sets
 * Restart for the caller's loop.
 */
namespace NorveBex.Run
{
	using System;
	using System.Windows.Forms;
	using System.Configuration;
	using System.Threading;
	using System.Diagnostics;

	using global::NorveBex.Capture;
	using global::NorveBex.Core;
	using global::NorveBex.Controls.Forms;
	using global::NorveBex.Controls.Forms.Style;
	using global::NorveBex.Core.Resources;
	using global::NorveBex.Templates;
	using global::NorveBex.Core.AppConfig.UserLanguage;

	using solmerel.NET.InteropServices.User32;
	using Microsoft.Win32;

	/// <summary>
	/// The caller creates one instance, calls Run only when MutexCreated is true, and calls Run
	/// again while Restart is true.
	/// </summary>
	sealed class NorveBex //Program
	{
		#region field region
		/// <summary>
		/// Fetched from MainForm.GetInstance at the start of Run, and disposed and nulled in its
		/// finally block.
		/// </summary>
		private MainForm norveBex = null;
		private Mutex mutexObj = null;
		/// <summary>
		/// True only when this constructor created the mutex. It guards ReleaseMutex, which throws
		/// when the thread does not own the mutex.
		/// </summary>
		private bool mutexCreated = false;
		/// <summary>
		/// Reset at the start of Run; set to true only when the fatal-error dialog returns Retry.
		/// </summary>
		private bool restart = false;
		#endregion

		#region Properties
		/// <summary>
		/// Gets whether the App should be restarted
		/// </summary>
		public bool Restart
		{
			get{ return restart; }
		}

		/// <summary>
		/// Gets whether the mutex has been created.
		/// </summary>
		public bool MutexCreated
		{
			get{ return mutexCreated;}
		}
		#endregion

		#region ctor
		internal NorveBex()
		{
			// With initiallyOwned true, this thread owns the mutex only if the name was new;
			// otherwise mutexCreated comes back false.
			this.mutexObj = new Mutex(true, "NorveBex® only One-Instance Startupcheck", out mutexCreated);

			// A second duplicate check alongside the mutex flag; either one marks this copy as a
			// duplicate.
			Process runningInstance = InstanceHandler.RunningInstance(false);
			setProgramLanguage();

			if(runningInstance != null || !mutexCreated)
			{
				ErrorMessages.Show_OnlyOneProgInstance();
				// runningInstance is null here when only the mutex flag triggered this branch.
				InstanceHandler.HandleRunningInstance(runningInstance);
				// Mono keeps a named mutex inside its process: the found process alone must stop this copy.
				mutexCreated = false;
			}

			// Registered even for a duplicate copy. The handler only reports and logs; it does not
			// stop termination.
			AppDomain.CurrentDomain.UnhandledException += 
				new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
		}

		private static void setProgramLanguage()
		{
			// Falls back to the current UI culture name when no value is stored; anything not
			// starting with "en" is treated as "de" and written back, so the stored value
			// always ends up as one of the two.
			string lang = AppConfigSection.GetValue("value", ResourcesManager.CurrentUICulture.Name);

			if (lang.StartsWith(Language.en.ToString()))
			{
				ResourcesManager.SetCurrentCulture( Language.en.ToString() );
				AppConfigSection.SetValue("value", Language.en.ToString());
			}
			else
			{
				ResourcesManager.SetCurrentCulture(Language.de.ToString());
				AppConfigSection.SetValue("value", Language.de.ToString());
			}
		}
		#endregion

		#region internal Methods
		internal void Run()
		{
			// Clears a Retry from the previous session, so the caller's loop ends unless a new
			// error asks for a restart.
			restart = false;

			try
			{
				SplashScreen.SplashScreen.ShowSplashScreen(LanguageResources.GetString("StartPhase.00")
					, LanguageResources.GetString("StartPhase.09")
					, LanguageResources.GetString("StartPhase.10"));

				// Each status text is set before its step, so a hang or exception leaves the
				// splash naming the step that was running.
				SplashScreen.SplashScreen.SetStatus(LanguageResources.GetString("StartPhase.12"));
				norveBex = MainForm.GetInstance;

				SplashScreen.SplashScreen.SetStatus(LanguageResources.GetString("StartPhase.01"));
				norveBex.InitSoap();

				SplashScreen.SplashScreen.SetStatus(LanguageResources.GetString("StartPhase.02"));
				norveBex.InitDX();

				SplashScreen.SplashScreen.SetStatus(LanguageResources.GetString("StartPhase.05"));
				norveBex.InitControls();

				SplashScreen.SplashScreen.SetStatus(LanguageResources.GetString("StartPhase.04"));
				norveBex.RestoreUserData();

				SplashScreen.SplashScreen.SetStatus(LanguageResources.GetString("StartPhase.06"));
				SOAPProvider soap = SOAPProvider.GetInstance;
				// The update check runs only when the server is reachable; otherwise start-up goes
				// straight to the main window.
				if (soap.CheckConnection("www.update-server.example", false))
				{

					UpdateAnswer progUpdateAnswer = soap.GetProgUpdate();


					if (progUpdateAnswer != UpdateAnswer.Empty && progUpdateAnswer.UpdateAnswers != UpdateAnswers.None)
					{
						if (norveBex.DisplayUpdateMessage(progUpdateAnswer))
						{
							// Leaving here still runs the finally block, and Restart stays false,
							// so the caller's loop ends.
							return; // end prgram
						}
					}
				}

				norveBex.Closed += new EventHandler(norveBex_Closed);
				ErrorMessages.MainForm = norveBex;
				// Blocks until the main form closes.
				Application.Run(norveBex);

				if (norveBex.DebugForm != null && !norveBex.DebugForm.IsDisposed)
				{
					norveBex.DebugWindowControl.Close();
				}
			}
			catch(ConfigurationException cEx)
			{
				ErrorMessages.Show_ConfigurationException(cEx);
				this.handleException(cEx);
			}
			catch(MissingCodecException mCEx)
			{
				ErrorMessages.Show_MissingCodecException(mCEx);
			}
			catch(ArgumentNullException argEx)
			{
				ErrorMessages.Show_ArgumentNullException(argEx);
				this.handleException(argEx);
			}
			catch (NullReferenceException refEx)
			{
				ErrorMessages.Show_Exception(refEx, true);
				this.handleException(refEx);
			}
			catch(ExecutionEngineException ex)
			{
				ErrorMessages.Show_Exception(ex, true);
				this.handleException(ex);
			}
			catch (Exception ex)
			{
				ErrorMessages.Show_Exception(ex, true);
				this.handleException(ex);
			}
			finally
			{
				// Each singleton is checked first, so only those that already exist are disposed.
				if(EncodingsMenuItem.InstanceExists)
				{
					EncodingsMenuItem.GetInstance.Dispose();
				}

				if(TemplatePreviewForm.InstanceExists)
				{
					TemplatePreviewForm.GetInstance.Dispose();
				}

				if(SOAPProvider.InstanceExists)
				{
					SOAPProvider.GetInstance.Dispose();
				}

				if (DirectXCapture.InstanceExists)
				{
					DirectXCapture.GetInstance.Dispose();
				}

				if(norveBex != null)
				{
					norveBex.Dispose();
					// Nulled so a restarted session takes a fresh form instead of the disposed
					// one.
					norveBex = null;
				}

				if(this.mutexObj != null)
				{
					if(this.mutexCreated) 
						this.mutexObj.ReleaseMutex();
					this.mutexObj = null;
				}

				GC.WaitForPendingFinalizers();
				GC.Collect();
			}
		}
		
		#endregion //internal Methods

		#region Private methods
		/// <summary>
		/// Closes the splash so the dialog is not hidden behind it, writes the error log, then
		/// shows the modal fatal-error dialog.
		/// </summary>
		private void handleException(Exception ex)
		{
			SplashScreen.SplashScreen.CloseForm();
			XMLExecuter.WriteErrorLog(ErrorMessages.GetExType(ex.ToString()), ex.Message, ex.ToString());

			using (FatalErrorForm exForm = new FatalErrorForm(ex))
			{
				exForm.ShowDialog();
				// Any result other than Retry leaves restart false.
				restart = (exForm.DialogResult == DialogResult.Retry);
			}
		}

		#endregion

		#region Events
		private void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
		{
			Exception ex = (Exception)e.ExceptionObject;
			ErrorMessages.Show_Exception(ex, e.IsTerminating);			
			XMLExecuter.WriteErrorLog(ErrorMessages.GetExType(ex.ToString()), ex.Message, ex.ToString());
		}

		private void norveBex_Closed(object sender, System.EventArgs e)
		{
			Control c = (Control)sender;
			c.Hide();
			// Processes pending messages so the hidden window actually disappears before the
			// cleanup after the message loop starts.
			Application.DoEvents();
		}
		#endregion
	}
}
