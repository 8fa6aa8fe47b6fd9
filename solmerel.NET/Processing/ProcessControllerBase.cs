/*
 * Abstract base that owns one Process with exit events enabled, the argument builder, a status
 * timer and the shared ControllerBaseData buffer that derived controllers read output from.
 * StartProcess calls the derived PrepareToStart before Process.Start and stores in hasStarted
 * whether a new process was started.
 */
using System;
using System.Diagnostics;
using System.Threading;

namespace solmerel.NET.Processing
{
	/// <summary>
	/// Ancestor class for ProcessControllers.
	/// </summary>
	public abstract class ProcessControllerBase
	{
		/// <summary>
		/// Status polling settings; they are protected and writable, so derived classes can change
		/// them.
		/// </summary>
		protected int cStatusTickInterval = 20;
		protected int cStatusTickTimeOut = 5000;


		public delegate void ProcessExitHandler(object sender);
		public abstract event ProcessExitHandler Exited;


		protected delegate void ProcessStatusTickHandler();
		protected abstract event ProcessStatusTickHandler ProcessStatusTick;


		protected string       AppName;
		protected bool         hasStarted;
		protected Process      Process;
		protected OutPutRedirectType OutPutRedirectType;
		
		protected System.Text.StringBuilder  Arguments;
		
		protected ProcessStatusTimer OutPutTimer;
		protected TimerCallback      TimerDelegate;
		
		public    ControllerBaseData StatusTickData;
		protected object SyncRoot;
		


		public ProcessControllerBase()
		{
			this.Process = new Process();
			// Without EnableRaisingEvents the Exited event would not fire, and Process_Exited
			// would never run.
			this.Process.EnableRaisingEvents = true;
			this.Process.Exited += new EventHandler(this.Process_Exited);

			this.OutPutRedirectType = OutPutRedirectType.StandartOutPut;

			this.OutPutTimer   = new ProcessStatusTimer();
			// Binds the status timer's callback to the derived UpdateProgress.
			this.TimerDelegate = new TimerCallback(this.UpdateProgress);


			this.StatusTickData = new ControllerBaseData();

			this.SyncRoot = new object();
		}
			
		protected void StartProcess()
		{
			this.PrepareToStart();
			this.hasStarted = this.Process.Start();
		}

		protected abstract void PrepareToStart();
		protected abstract void Start();
		public abstract bool Abort();

		protected abstract void UpdateProgress( object State );
		protected abstract void OnUpdateProgress( string Message );

		protected abstract void Process_Exited( object sender, EventArgs e );
		protected abstract void OnExited();
	}
}
