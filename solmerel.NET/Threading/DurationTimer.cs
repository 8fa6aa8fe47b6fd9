namespace solmerel.NET.Threading
{
	using System;
	using System.Runtime.CompilerServices;
	using System.Threading;
	using System.Windows.Forms;

	/// <summary>
	/// Represents a Time indepenendent Form which produces a tick event, when one second has elapsed.
	/// </summary>
	public sealed class DurationTimer : IDisposable
	{
		/// <summary> Delegate used to set the progress on the thread of the synchronizing control</summary>
		private delegate void ProgressDelgate(object Value);

		/// <summary> Delegate used to start the timer on the thread of the synchronizing control</summary>
		private delegate void StartTimerDelegate(object Value);

		/// <summary> The current processed value in double representation</summary>
		private double progressDouble;

		/// <summary> The maximum value in double representation</summary>
		private double maxValueDouble;

		/// <summary> Stores the Processes start time</summary>
		private DateTime startDateTime;

		/// <summary> Stores the calculated Elapsed time when the <see cref="Progress"/> is set.</summary>
		private TimeSpan elapsedTimespan;

		/// <summary> Stores the calculated remaining time when the <see cref="Progress"/> is set.</summary>
		private DateTime remainingDateTime;

		/// <summary> Stores the calculated remaining time span when the <see cref="Progress"/> is set.</summary>
		private TimeSpan remainingTimeSpan;

		/// <summary> Stores the control used to synchronize the <see cref="StatusTick"/> </summary>
		private Control consumerControl;

		/// <summary> This is the callback method called in intervals by the timer </summary>
		private TimerCallback timerCallback;

		/// <summary> This is the data object passed to the <see cref="timerCallback"/> </summary>
		private DurationTimerContainer timerContainer;

		/// <summary> When the <see cref="Progress"/> is set this value is set, to force the calcultaion in the <see cref="timerCallback"/> </summary>
		private Boolean calcRemainingProgress;
		private bool stopWhenFinished;

		/// <summary> 
		/// Remaining time at or below which the countdown stops
		/// </summary>
		private TimeSpan oneSecondTimeSpan = new TimeSpan( 10000 * 600 );

		/// <summary> Stores the time of the last calculation, used to count the remaining time down</summary>
		private DateTime lastCalcDateTime;

		/// <summary> Gets or sets, whether to stop the timer, when the progress has reached the maximum</summary>
		public bool StopWhenFinished
		{
			get
			{ return this.stopWhenFinished; }
			set
			{ this.stopWhenFinished = value; }
		}

		/// <summary>
		/// Delegate called back in intervals of one second by the <see cref="StatusTick"/> event
		/// </summary>
		public delegate void StatusTickHandler(object sender, DurationEventArgs e);

		/// <summary>
		/// Event which indicates that status should be refreshed. 
		/// </summary>
		public event StatusTickHandler StatusTick
		{
			// Synchronized on an instance accessor locks this, the same lock Calc and
			// StopStatusTick take.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{ this.at += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{ this.at -= value; }
		}

		private StatusTickHandler at;
		private ProgressDelgate ProgressDgate;
		private StartTimerDelegate StartTimerDgate;

		/// <summary> Indicates whether the timer is disposed </summary>
		private bool disposed = false;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="StartTime">Sets the Start time of the process</param>
		/// <param name="MaxValue">Sets the max. value of the process</param>
		public DurationTimer(DateTime StartTime, long MaxValue)
		{
			// Initialize indicator value
			this.progressDouble = 0;

			// Store max. value
			this.maxValueDouble = MaxValue;

			// Store satart time
			this.startDateTime = StartTime;

			// Clear calculated replacement value
			this.elapsedTimespan = new TimeSpan();

			// Clear remaining value
			this.remainingDateTime = new DateTime();

			// Create new container:
			this.timerContainer = new DurationTimerContainer();

			// Store reference to this object
			this.timerContainer.DurationTimer = this;

			// Create a new timer callback method:
			this.timerCallback = new TimerCallback(this.PerformTick);

			// clear rmaining calculation flag
			this.calcRemainingProgress = false;
			// Created once and reused for every Invoke.
			this.ProgressDgate = new ProgressDelgate( this.SetCurrentProgress );
			this.StartTimerDgate = new StartTimerDelegate( this.InitStatusTick );
		}
		/// <summary>
		/// Sets the current progress value
		/// </summary>
		/// <param name="NewValue">The processed value</param>
		public void SetProgress(double NewValue)
		{
			if (this.consumerControl != null && this.consumerControl.InvokeRequired)
				this.consumerControl.Invoke(this.ProgressDgate, new object[]{NewValue});
			else
				this.SetCurrentProgress(NewValue);
			// Set after the value is stored, so the next Calc recomputes the estimate instead of
			// counting down.
			this.calcRemainingProgress = true;
			
		}

		private void SetCurrentProgress(object NewValue)
		{
			// Stored as a percentage; 50 of 200 gives 25. Values above the maximum are clamped to
			// 100.
			if ((double) NewValue <= this.maxValueDouble)
				this.progressDouble = ((double) NewValue / this.maxValueDouble) * 100;
			else
				this.progressDouble = 100;
		}

		/// <summary>
		/// Calculates the 'ElapsedTime' and 'RemainingTime'
		/// </summary>
		private void Calc()
		{
			lock(this) 
			{
				// calculate only if more the 0 %:
				if (progressDouble > 0)
				{
					// Estimate assumes a steady rate: elapsed / percent * 100 is the projected
					// total, minus elapsed gives what is left. With 30 s elapsed at 25 %, the
					// total is 120 s and 90 s remain.
					this.elapsedTimespan = DateTime.Now.Subtract(this.startDateTime);
				
					// calculate remaining value only when the progress has changed:
					if (this.calcRemainingProgress)
					{
						// calculate remaining time from elapsed time
						this.remainingDateTime = new DateTime().AddSeconds(
							elapsedTimespan.TotalSeconds/progressDouble*100 - elapsedTimespan.TotalSeconds
							);

						// clear calculation flag
						this.calcRemainingProgress = false;
						this.lastCalcDateTime = DateTime.Now;
					}
					else
					{
						// remainingDateTime holds a duration counted from DateTime's zero point,
						// so its ticks read directly as a span.
						this.remainingTimeSpan = new TimeSpan(this.remainingDateTime.Ticks);
						
						// Between progress updates the estimate counts down by the time passed
						// since the last call, and stops once no more than oneSecondTimeSpan or
						// that time is left, so it never goes below zero.
						DateTime now = DateTime.Now;
						TimeSpan step = now.Subtract(this.lastCalcDateTime);
						this.lastCalcDateTime = now;
						if (this.remainingTimeSpan.Ticks  > this.oneSecondTimeSpan.Ticks && this.remainingTimeSpan.Ticks > step.Ticks)
							this.remainingDateTime = this.remainingDateTime.Subtract(step);
					}
					// Exactly 100 is reached only by clamping or by a value equal to the maximum.
					if ((this.stopWhenFinished) && this.progressDouble == 100)
					{
						// StopStatusTick locks this again; Monitor locks are reentrant, so calling
						// it while holding the lock is allowed.
						this.StopStatusTick();
						// Resetting to 0 makes later Calc calls skip the calculation.
						this.progressDouble = 0;
					}
				}
			}
		}

		/// <summary> Get's the Progress</summary>
		public int Progress 
		{
			// Math.Round rounds halves to even, so 32.5 becomes 32.
			get 
			{  
				// 'Out' with actual calculated progress:
				return (int) System.Math.Round(this.progressDouble);
			}
		}

		/// <summary> Get's the MaximumValue</summary>
		public double MaxValue 
		{ 
			get 
			{ 
				return this.maxValueDouble;	
			}
		}

		/// <summary> Gets the start time</summary>
		public DateTime StartTime 
		{ 
			get 
			{ 
				return this.startDateTime; 
			}
		}

		/// <summary>Gets the elapsed time</summary>
		public DateTime ElapsedTime 
		{ 
			// Every read recalculates; the span is returned as a DateTime counted from year 1.
			get 
			{ 
				// calculation needed?
				this.Calc();
				
				// Return calculated time:
				return new DateTime(this.elapsedTimespan.Ticks);
			}
		}
		/// <summary> Gets the remaining time (for dwing something)</summary>
		public DateTime RemainingTime 
		{ 
			get 
			{
				// calculation needed?
				this.Calc();

				// give back:
				return this.remainingDateTime; 
			}
		}

		/// <summary> Gets / sets the object to synchronize with </summary>
		public Control SynchronizingObject
		{
			get
			{ return this.consumerControl; }
			set
			{ this.timerContainer.ConsumerControl = this.consumerControl = value;}
		}

		/// <summary> Starts the StatusTick with Interval of 1 sec. It runs until it is stopped: default interval resolution is 1 second</summary>
		public void StartStatusTick()
		{
			// A control is required because the tick raises StatusTick through it.
			if (this.consumerControl == null)
				throw new ArgumentNullException("SynchrozingObject", "Es wurde kein SychronisierungsObjekt angegeben.");

			// The timer is created on the control's thread.
			if (this.consumerControl != null && this.consumerControl.InvokeRequired)
				this.consumerControl.Invoke(this.StartTimerDgate, new object[]{null});
			else
				this.InitStatusTick(null); 
			
		}

		/// <summary>
		/// Repeated starts do nothing while a timer exists.
		/// </summary>
		private void InitStatusTick(object sender)
		{
			
			// Only start, when not already running:
			if (this.timerContainer.Timer == null)
			{

				// create a 1 second timer tick (1000 ms)
				System.Threading.Timer t = new System.Threading.Timer(this.timerCallback, this.timerContainer, 0, 1000);

				// Store the timer
				this.timerContainer.Timer = t;
				
			}
		}
		/// <summary>
		/// This method is called by the timer delegate (1 second interval).
		/// </summary>
		/// <param name="sender"></param>
		private void PerformTick(object sender)
		{
			// 'in' with actual timer container object:
			DurationTimerContainer DataContainer = (DurationTimerContainer) sender;
			// An exception from a handler or from Invoke stops the timer rather than escaping the
			// thread-pool callback, where it would end the process.
			try
			{
				// Any event listener?
				if (this.at != null )
				{
					// exclusive:
					lock(DataContainer)
					{
					// A callback already queued can still arrive after the timer was disposed; a
					// null timer marks it as stopped.
					if (DataContainer.Timer != null )
						// Is running . . . 
						if (this.consumerControl != null && this.consumerControl.InvokeRequired)
							DataContainer.ConsumerControl.Invoke(this.at, new object[]{DataContainer.DurationTimer, new DurationEventArgs(DataContainer.DurationTimer.ElapsedTime, DataContainer.DurationTimer.RemainingTime)});
						else
							this.at(DataContainer.DurationTimer , new DurationEventArgs(DataContainer.DurationTimer.ElapsedTime, DataContainer.DurationTimer.RemainingTime));
					}
				}
			}
			catch (Exception)
			{
				// stop the timer . . . 
				this.StopStatusTick();
			}
		}

		/// <summary>
		/// Stops the Statustick manually
		/// </summary>
		public void StopStatusTick()
		{
			// When there ist a timer:
			if (this.timerContainer != null && this.timerContainer.Timer != null)
			{
				// sync:
				lock(this)
				{
					// Dispose the timer:
					this.timerContainer.Timer.Dispose();

					// kill 'em all . . . 
					this.timerContainer.Timer = null;
				}
			}
		}

		/// <summary>
		/// Destructor
		/// </summary>
		~DurationTimer()
		{
			// Passes false, so the timer is left alone while other objects may already be
			// finalized.
			this.Dispose(false);
		}
	
		/// <summary>
		/// The Dispose Method ( <see cref="IDisposable.Dispose"/>) calls the Dispose method by passing a parameter (true) on whether the call was made explicitly.
		/// Closes the disposable objet. 
		/// </summary>
		public void Dispose()
		{
			this.Dispose(true);
			// Cleanup has run, so the finalizer is not needed.
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// The actual dispose routine
		/// </summary>
		/// <param name="disposing">Indicates, whether the call was done explicite</param>
		public void Dispose(bool disposing)
		{
			// A second call skips stopping the timer.
			if (!this.disposed)
			{
				// release all managed resources only if called explicitly
				if (disposing)
				{
					// stop the dammned status tick:
					this.StopStatusTick();
				}
			}

			// set the flag finally...
			this.disposed = true;
		}

	}
}
