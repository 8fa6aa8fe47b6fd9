using System;

namespace solmerel.NET.Threading
{
	/// <summary>
	/// Elapsed and remaining time of a <see cref="DurationTimer"/> tick.
	/// </summary>
	public class DurationEventArgs : EventArgs
	{
		private DateTime elapsedTime;
		private DateTime remainingTime;

		public DurationEventArgs(DateTime elapsedTime, DateTime remainingTime)
		{
			this.elapsedTime   = elapsedTime;
			this.remainingTime = remainingTime;
		}

		public DateTime ElapsedTime
		{
			get { return this.elapsedTime; }
		}

		public DateTime RemainingTime
		{
			get { return this.remainingTime; }
		}
	}
}
