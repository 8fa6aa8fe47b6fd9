using System;

namespace solmerel.NET.Common.Controls.Teleprompter
{
	/// <summary>
	/// The mode held before the change and the mode after it.
	/// </summary>
	public class TeleprompterModeChangedEventArgs : EventArgs
	{
		private readonly TeleprompterMode m_previousMode;
		private readonly TeleprompterMode m_newMode;

		public TeleprompterMode PreviousMode
		{
			get { return m_previousMode; }
		}

		public TeleprompterMode NewMode
		{
			get { return m_newMode; }
		}

		public TeleprompterModeChangedEventArgs(TeleprompterMode previousMode, TeleprompterMode newMode)
		{
			m_previousMode = previousMode;
			m_newMode = newMode;
		}
	}
}
