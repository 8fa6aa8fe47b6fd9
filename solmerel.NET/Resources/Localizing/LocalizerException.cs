using System;

namespace solmerel.NET.Resources.Localizing
{
	/// <summary>
	/// Is thrown if the texts of a control can't be localized.
	/// </summary>
	public class LocalizerException : Exception
	{
		public LocalizerException(string message) : base(message)
		{
		}

		public LocalizerException(string message, Exception innerException) : base(message, innerException)
		{
		}
	}
}
