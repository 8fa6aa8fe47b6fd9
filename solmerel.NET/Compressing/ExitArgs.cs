using System;
namespace solmerel.NET.Compressing 
{
	/// <summary>Ereignisdaten für das Beenden eines Vorgangs mit einer Nachricht
	/// und der Angabe, ob Fehler aufgetreten sind.</summary>
	public class ExitArgs : System.EventArgs 
	{
		/// <summary>
		/// Both values stay writable after construction. A handler that changes them affects what
		/// later handlers and the raiser see, because they all share one instance.
		/// </summary>
		private string _Message;
		private bool _Errors;
		
		/// <value>Ein Text, der das Ereignis beschreibt.</value>
		public string Message
		{
			get
			{
				return _Message;
			}
			set
			{
				_Message=value;
			}
		}
		
		/// <value>Gibt an, ob Fehler aufgetreten sind.</value>
		public bool Errors
		{
			get
			{
				return _Errors;
			}
			set 
			{
				_Errors=value;
			}
		}
		
		
		/// <summary>
		/// Instantiiert ein neues ExitArgs. 
		/// </summary>
		/// <param name="Message">Beschreibender Text.</param>
		/// <param name="Errors">Gibt an, ob Fehler aufgetreten sind.</param>
		public ExitArgs(string Message,bool Errors)
		{
			_Message=Message;
			_Errors=Errors;
		}
	}
}
