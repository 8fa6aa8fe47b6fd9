/*
 * Immutable event payload carrying six decimal figures and an integer Progress value; the
 * constructor stores each argument in a private field and each read-only property returns it
 * unchanged.
 */
using System;
namespace solmerel.NET.Compressing
{
	public class StatusTickEventArgs : EventArgs
	{
		#region private fields
		private decimal _FSize;
		private decimal _FDur;
		private decimal _ExpBR;
		private decimal _BRate;
		private decimal _EncStat;
		private decimal _FileStat;
		private int _Progress;
		#endregion
		#region public properties
		public decimal FSize
		{
			get
			{
				return _FSize;
			}
		}

		public decimal FDur
		{
			get
			{
				return _FDur;
			}
		}

		public decimal ExpBR
		{
			get
			{
				return _ExpBR;
			}
		}

		public decimal BRate
		{
			get
			{
				return _BRate;
			}
		}

		public decimal EncStat
		{
			get
			{
				return _EncStat;
			}
		}

		public decimal FileStat
		{
			get
			{
				return _FileStat;
			}
		}

		public int Progress
		{
			get
			{
				return _Progress;
			}
		}
		#endregion
		#region ctor
		/// <summary>
		/// Arguments map one to one by position onto the same-named properties; nothing is
		/// validated or scaled, so Progress keeps whatever range the raiser uses.
		/// </summary>
		public StatusTickEventArgs(decimal FSize, decimal FDur, decimal ExpBR, decimal BRate, decimal EncStat, decimal FileStat, int Progress)
		{
			this._FSize = FSize;
			this._FDur = FDur;
			this._ExpBR = ExpBR;
			this._BRate = BRate;
			this._EncStat = EncStat;
			this._FileStat = FileStat;
			this._Progress = Progress;
		}
		#endregion
	}
}
