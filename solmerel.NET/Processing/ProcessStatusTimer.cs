using System;
using System.Threading;
using System.IO;
using System.Windows.Forms;
using solmerel.NET.Compressing;


namespace solmerel.NET.Processing
{
	/// <summary>
	/// Zusatztimer zur Ausgabe des Fortschrittes eines Prozesses.
	/// </summary>
	public class ProcessStatusTimer
	{
		/// <summary>
		/// Timer.
		/// </summary>
		private System.Threading.Timer _Timer;
		
		/// <summary>
		/// Intervall.
		/// </summary>
		private int _Interval;

		/// <summary>
		/// Count.
		/// </summary>
		private long _Count;

		/// <summary>
		/// Timeout.
		/// </summary>
		private int _Timeout;
		
		/// <summary>
		/// <see cref="StreamReader"/> für den StandardOutPut Buffer des z.B. eines FF-MPEG Prozesses.
		/// </summary>
		private StreamReader _OutPutReader;

		#region Properties

		/// <summary>
		/// Timer.
		/// </summary>
		public System.Threading.Timer Timer
		{
			// This class only holds these values. It never creates, starts or disposes the timer,
			// and never reads or closes OutPutReader.
			get
			{
				return this._Timer;
			}
			set
			{
				this._Timer = value;
			}
		}

		/// <summary>
		/// Intervall in ms.
		/// </summary>
		public int Interval
		{
			get
			{
				return this._Interval;
			}
			// No range check is made; zero or negative intervals are stored as given.
			set
			{
				this._Interval = value;
			}
		}

		/// <summary>
		/// Count.
		/// </summary>
		public long Count
		{
			get
			{
				return this._Count;
			}
			set
			{
				this._Count = value;
			}
		}

		/// <summary>
		/// Timeout.
		/// </summary>
		public int Timeout
		{
			get
			{
				return this._Timeout;
			}
			set
			{
				this._Timeout = value;
			}
		}

		/// <summary>
		/// Outputlesedatenstrom des zu durchsuchenden Prozesses.
		/// </summary>
		public StreamReader OutPutReader
		{
			get
			{
				return this._OutPutReader;
			}
			set
			{
				this._OutPutReader = value;
			}
		}		
		
		#endregion
	}
}
