/*
 * Runs an external program without a window and, when stdout or stderr is redirected, reads that
 * stream line by line on a System.Threading.Timer. PrepareToStart builds the start info, and Start
 * then launches the process and stores the polling timer in OutPutTimer.Timer. UpdateProgress
 * reads one line per call and passes non-empty lines to OnUpdateProgress, which stores them in
 * StatusTickData and raises ProcessStatusTick. At end of stream it disposes the timer, and a null
 * timer is the signal that WaitForExit, Abort and OnExited wait for.
 */
using System;
using System.Diagnostics;
using System.Runtime.Remoting;
using System.Threading;

using solmerel.NET.Processing;

namespace solmerel.NET.Processing
{
	public abstract class ProcessController : ProcessControllerBase, IDisposable
	{
		#region Construktor/Destruktor
		/// <summary>
		/// Allocates a new instance of this class.
		/// </summary>
		public ProcessController()
		{
		}
		#endregion
		#region Properties
		public bool ProcessRunning
		{
			get
			{
				// An empty FileName means no start info has been assigned yet, so HasExited, which
				// throws for a process that never started, is not queried.
				if (Process.StartInfo.FileName == String.Empty)
				{
					return false;
				}
				return !Process.HasExited;
			}
		}
		#endregion
		protected override void PrepareToStart()
		{
			//----------------------------------------------
			// Aufbereitung des Prozess-Starters
			//----------------------------------------------
			ProcessStartInfo aStartInfo;

			aStartInfo = new ProcessStartInfo(AppName);

			if ((Arguments != null) || ((Arguments != null) && (Arguments.ToString() != String.Empty)))
				aStartInfo.Arguments = Arguments.ToString();
			aStartInfo.ErrorDialog = false;
			aStartInfo.CreateNoWindow = true;
			// Process.Start allows stream redirection only with UseShellExecute set to false.
			aStartInfo.UseShellExecute = false;
			// At most one stream is redirected, and any other value leaves both unredirected, so
			// Start assigns no reader.
			switch (OutPutRedirectType)
			{
				case OutPutRedirectType.StandartOutPut:
					aStartInfo.RedirectStandardOutput = true;
					break;
				case OutPutRedirectType.StandartError:
					aStartInfo.RedirectStandardError = true;
					break;
				default:
					break;
			}

			Process.StartInfo = aStartInfo;
		}

		protected override void Start()
		{
			//----------------------------------------------
			// Prozess starten und Timer aufsetzen
			//----------------------------------------------
			if ((AppName == null) || (AppName == String.Empty))
			{
				throw new ArgumentNullException("AppName", "Es wurde kein Dateiname angegeben!");
			}

			// A non-null timer means polling from an earlier start is still active, so a second
			// call does nothing.
			if (OutPutTimer.Timer == null)
			{
				try
				{
					StartProcess();

					Timer aProcessStatusTimer;
					switch (OutPutRedirectType)
					{
						case OutPutRedirectType.StandartOutPut:
							OutPutTimer.OutPutReader = Process.StandardOutput;
							break;
						case OutPutRedirectType.StandartError:
							OutPutTimer.OutPutReader = Process.StandardError;
							break;
						default:
							break;
					}

					OutPutTimer.Timeout = cStatusTickTimeOut;
					// The interval is stored in OutPutTimer and also used as the period, and the
					// due time of 0 runs the first tick at once.
					aProcessStatusTimer = new Timer(TimerDelegate, OutPutTimer, 0, OutPutTimer.Interval = cStatusTickInterval);

					OutPutTimer.Timer = aProcessStatusTimer;
				}
				catch (Exception)
				{
					throw;
				}
			}
		}
		public void WaitForExit()
		{
			//----------------------------------------------
			// Warte solange bis der Prozess beendet uns seine Ausgaben auslesen ist
			//----------------------------------------------
			Process.WaitForExit();

			// DisposeTimer clears the timer only once the reader reaches end of stream, so this
			// loop ends only after all output has been read.
			while (OutPutTimer.Timer != null)
			{
				Thread.Sleep(1);
			}

			// Taking SyncRoot waits for a running UpdateProgress to finish, and then one more tick
			// interval passes while the lock is held.
			lock (SyncRoot)
			{
				Thread.Sleep(cStatusTickInterval);
			}
		}

		public override bool Abort()
		{
			// This is the same guard as ProcessRunning, and true is returned even when nothing was
			// running.
			if (Process.StartInfo.FileName != String.Empty && ! Process.HasExited)
			{
				try
				{
					//----------------------------------------------
					// Beende den Prozess und räume eventuell angelegte Timer auf
					//----------------------------------------------
					Process.Kill();
					// Disposing here stops polling, so the loop below ends even if output was
					// still unread.
					DisposeTimer();
					while (OutPutTimer.Timer != null)
					{
						Thread.Sleep(1);
					}

					OnUpdateProgress("Der Prozess wurde beendet!");
				}
				catch (Exception)
				{

					throw;
				}
			}
			return true;
		}
		protected override void UpdateProgress(object State)
		{
			// The lock keeps this tick from overlapping WaitForExit and the Exited notification.
			lock (SyncRoot)
			{
				ProcessStatusTimer aOutPutTimer = (ProcessStatusTimer)State;

				String aMessageString = aOutPutTimer.OutPutReader.ReadLine();

				// ReadLine returns null only at end of stream, which stops the timer, while empty
				// lines are skipped and polling continues.
				if (aMessageString != null)
				{
					if (aMessageString != String.Empty)
					{
						OnUpdateProgress(aMessageString);
					}
				}
				else
				{
					DisposeTimer();
				}
			}
		}
		//----------------------------------------------
		// delegates/events
		//----------------------------------------------
		protected override event ProcessStatusTickHandler ProcessStatusTick;
		protected override void OnUpdateProgress(String Message)
		{
			// The message is stored before listeners are notified, so a handler can already find
			// it in StatusTickData.
			StatusTickData.AddDataChunk(new ControllerBaseData.DataChunk(Message));

			//----------------------------------------------
			// Benachrichtige alle aktiven Lauscher des Ticks auf die neue Nachricht
			//----------------------------------------------
			if (ProcessStatusTick != null)
			{
				ProcessStatusTick();
			}
		}

		protected override void Process_Exited(object sender, EventArgs e)
		{
			OnExited();
		}
		public override event ProcessExitHandler Exited;
		/// <summary>
		/// Exited is raised only after the timer is gone, so listeners run after every forwarded
		/// line, and they run under SyncRoot.
		/// </summary>
		protected override void OnExited()
		{
			//----------------------------------------------
			// Warte bis die evtl. zuletzt zurückgelieferten Informationen abgeholt wurden
			//----------------------------------------------
			while (OutPutTimer.Timer != null)
			{
				Thread.Sleep(1);
			}

			if (Exited != null)
			{
				lock (SyncRoot)
				{
					Exited(this);
				}
			}
		}

		/// <summary>
		/// Passing false skips all cleanup, and only the disposed flag is set.
		/// </summary>
		~ProcessController()
		{
			//----------------------------------------------
			// Freigeben der Ressourcen, falls Destruktor noch greift
			//----------------------------------------------
			Dispose(false);
		}

		#region IDispose members
		public void Dispose()
		{
			Dispose(true);
			//----------------------------------------------
			// Halte die Finalize-Methode ab auf das Objekt anzuspringen, da dispose bereits viele Aufräumarbeiten vorgenommen hat
			//----------------------------------------------
			GC.SuppressFinalize(this);
		}
		private bool disposed = false;
		/// <summary>
		/// Gibt die verwendeten Ressourcen der Klasse frei.
		/// </summary>
		/// <param name="disposing">
		/// True gibt von Expliziter Anwendung
		/// False gibt von Garbage-Collector aufgerufen.
		/// </param>
		public virtual void Dispose(bool disposing)
		{
			if (! disposed)
			{
				if (disposing)
				{
					//----------------------------------------------
					// dispose managed ressources
					//----------------------------------------------
					if (Process != null)
					{
						// Unsubscribing first keeps the Kill below from running Process_Exited
						// during disposal.
						Process.Exited -= this.Process_Exited;

						if (hasStarted && (Process.StartInfo.FileName != String.Empty) && !Process.HasExited)
						{
							Process.Kill();
						}
						Process.Dispose();
					}
					DisposeTimer();
				}
			}
			// The flag is set on every path, so a later call does nothing.
			disposed = true;
		}
		/// <summary>
		/// Entsorgt asynchron laufende Prozesse dieser Instanz.
		/// </summary>
		private void DisposeTimer()
		{
			// The lock lets the timer tick, Abort and Dispose race without disposing or clearing
			// the timer twice.
			lock (timerLock)
			{
				if (OutPutTimer.Timer != null)
				{
					OutPutTimer.Timer.Dispose();
					OutPutTimer.Timer = null;
				}
			}
		}
		private readonly object timerLock = new object();
		#endregion
	}
}
