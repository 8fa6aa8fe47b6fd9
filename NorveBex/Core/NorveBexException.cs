using System;

namespace NorveBex.Core
{
	/// <summary>
	/// Basisklasse der Ausnahmen, die NorveBex selbst auslöst.
	/// </summary>
	public class NorveBexException : ApplicationException
	{
		public NorveBexException(string message) :
			base(message)
		{
		}

		public NorveBexException(string message, Exception innerException) :
			base(message, innerException)
		{
		}
	}
}
