/*
 * Carries the old and the requested teleprompter mode to handlers of a mode change. The two modes
 * are fixed at construction. Handlers can set Cancel and supply a new size and location. Both
 * start empty, and Cancel starts false.
 */
using System;
using System.Drawing;
namespace solmerel.NET.Common.Controls.Teleprompter
{
	public class TeleprompterModeChangingEventArgs : EventArgs
	{
		#region Instance fields
		
		private readonly TeleprompterMode m_previousMode;
		private readonly TeleprompterMode m_newMode;
		/// <summary>
		/// Left as Size.Empty unless a handler sets it.
		/// </summary>
		private Size m_newSize;
		private Point m_newLocation;
		/// <summary>
		/// Defaults to false; a handler sets it to true to ask that the mode change be dropped.
		/// </summary>
		private bool m_cancel;
		
		#endregion
		
		#region Public properties
		
		public TeleprompterMode PreviousMode
		{
			get
			{
				return m_previousMode;
			}
		}
		
		public TeleprompterMode NewMode
		{
			get
			{
				return m_newMode;
			}
		}
		
		public Size NewSize
		{
			get
			{
				return m_newSize;
			}
			set
			{
				m_newSize = value;
			}
		}
		
		public Point NewLocation
		{
			get
			{
				return m_newLocation;
			}
			set
			{
				m_newLocation = value;
			}
		}
		
		public bool Cancel
		{
			get
			{
				return m_cancel;
			}
			set
			{
				m_cancel = value;
			}
		}
		
		#endregion
		
		#region Constructors

		public TeleprompterModeChangingEventArgs(TeleprompterMode previousMode, TeleprompterMode newMode)
		{
			m_previousMode = previousMode;
			m_newMode = newMode;
			m_newSize = Size.Empty;
			m_newLocation = System.Drawing.Point.Empty;
		}

		#endregion
	}
}
