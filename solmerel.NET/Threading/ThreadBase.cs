using System.Threading;

namespace solmerel.NET.Threading
{
	/// <summary>
	/// Work that a <see cref="ControllerSingleSink"/> runs on its own thread; the work reports
	/// through FireStatusTick and returns one of the exit codes of <see cref="StatusTickArgs"/>.
	/// </summary>
	public abstract class ThreadBase
	{
		/// <summary> Data the controller and the listener read about the thread</summary>
		public class BaseData
		{
			private StatusTickArgs lastStatus = new StatusTickArgs(StatusTickArgs.States.Exited, StatusTickArgs.None);

			/// <summary> The last tick fired; a thread that never ran counts as exited</summary>
			public StatusTickArgs LastStatus
			{
				get { return this.lastStatus; }
				set { this.lastStatus = value; }
			}
		}

		public readonly BaseData basedata = new BaseData();

		/// <summary> Set by the controller, gets every tick</summary>
		internal StatusTickHandler sink;

		/// <summary> Signalled when a stop is requested</summary>
		internal readonly ManualResetEvent stopRequest = new ManualResetEvent(false);

		/// <summary>
		/// The work of the thread. It returns an exit code of <see cref="StatusTickArgs"/>.
		/// </summary>
		public abstract int Run();

		protected void FireStatusTick(StatusTickArgs.States state)
		{
			this.FireStatusTick(state, StatusTickArgs.None);
		}

		protected internal void FireStatusTick(StatusTickArgs.States state, int exitCode)
		{
			StatusTickArgs args = new StatusTickArgs(state, exitCode);
			this.basedata.LastStatus = args;

			StatusTickHandler handler = this.sink;
			if (handler != null)
				handler(args);
		}

		/// <summary>
		/// Sleeps for ms milliseconds, or throws <see cref="StopRequestException"/> as soon as a
		/// stop is requested.
		/// </summary>
		protected void Wait(int ms)
		{
			if (this.stopRequest.WaitOne(ms, false))
				throw new StopRequestException();
		}
	}
}
