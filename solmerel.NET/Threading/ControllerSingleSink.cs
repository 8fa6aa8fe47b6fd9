using System;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;

namespace solmerel.NET.Threading
{
	/// <summary>
	/// Runs one <see cref="ThreadBase"/> on a worker thread and hands each of its ticks to a single
	/// listener on the thread of the listener's control.
	/// </summary>
	public class ControllerSingleSink
	{
		private ThreadBase thread;
		private Thread worker;
		private Control syncTarget;
		private StatusTickHandler listener;

		public ControllerSingleSink(ThreadBase thread)
		{
			this.thread = thread;
			this.thread.sink = new StatusTickHandler(this.OnStatusTick);
		}

		public StatusTickArgs LastStatus
		{
			get { return this.thread.basedata.LastStatus; }
		}

		public ThreadBase GetThread()
		{
			return this.thread;
		}

		/// <summary>
		/// The listener gets every tick on the thread that owns syncTarget, in the order fired.
		/// </summary>
		public void setListener(Control syncTarget, StatusTickHandler listener)
		{
			this.syncTarget = syncTarget;
			this.listener   = listener;
		}

		/// <summary>
		/// Starts Run on a new background thread; does nothing while a run is going on.
		/// </summary>
		public void Start()
		{
			lock (this)
			{
				if (this.worker != null && this.worker.IsAlive)
					return;

				this.thread.stopRequest.Reset();
				this.thread.basedata.LastStatus = new StatusTickArgs(StatusTickArgs.States.Started, StatusTickArgs.None);
				this.worker = new Thread(new ThreadStart(this.run));
				this.worker.IsBackground = true;
				this.worker.Start();
			}
		}

		/// <summary>
		/// Asks the thread to stop, waits up to timeout milliseconds for it, then aborts it.
		/// </summary>
		public void Terminate(int timeout)
		{
			Thread w = this.worker;
			if (w == null)
				return;

			this.thread.stopRequest.Set();
			if (!w.Join(timeout))
				w.Abort();
		}

		private void run()
		{
			int exitCode;
			try
			{
				exitCode = this.thread.Run();
			}
			catch (Exception ex)
			{
				if (!(ex is ThreadAbortException))
					Trace.WriteLine(ex, "ControllerSingleSink - thread failed");
				exitCode = ex is StopRequestException ? StatusTickArgs.StopExit : StatusTickArgs.AbortExit;
			}

			// Every run ends with one exit tick; threads that fire it themselves get no second one.
			if (this.thread.basedata.LastStatus.State != StatusTickArgs.States.Exited)
				this.thread.FireStatusTick(StatusTickArgs.States.Exited, exitCode);
		}

		private void OnStatusTick(StatusTickArgs args)
		{
			StatusTickHandler handler = this.listener;
			Control target = this.syncTarget;
			if (handler == null)
				return;

			if (target == null)
			{
				handler(args);
				return;
			}

			// Without a window handle there is no thread to hand the tick to.
			if (target.IsDisposed || !target.IsHandleCreated)
				return;
			try
			{
				target.BeginInvoke(handler, new object[] { args });
			}
			catch (InvalidOperationException)
			{
				// the window closed meanwhile
			}
		}
	}
}
