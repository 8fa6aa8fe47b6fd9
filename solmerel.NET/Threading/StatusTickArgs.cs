namespace solmerel.NET.Threading
{
	/// <summary>
	/// State and exit code of one tick fired by a <see cref="ThreadBase"/>.
	/// </summary>
	public class StatusTickArgs
	{
		/// <summary> Exit codes returned by <see cref="ThreadBase.Run"/> and carried by the exit tick</summary>
		public const int None       = 0;
		public const int NormalExit = 1;
		public const int StopExit   = 2;
		public const int AbortExit  = 3;

		public enum States
		{
			Started,
			/// <summary> The thread has new data for the listener</summary>
			Running,
			Message,
			Done,
			/// <summary> Last tick of a run</summary>
			Exited,
			// Names the listeners test: the threads fire Running and Exited
			fine    = Running,
			exiting = Exited
		}

		private States state;
		private int exitCode;

		public StatusTickArgs(States state, int exitCode)
		{
			this.state    = state;
			this.exitCode = exitCode;
		}

		public States State
		{
			get { return this.state; }
		}

		public int ExitCode
		{
			get { return this.exitCode; }
		}
	}
}
