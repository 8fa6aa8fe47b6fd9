using System;

namespace solmerel.NET.Threading
{
	/// <summary>
	/// Thrown by <see cref="ThreadBase"/>.Wait inside the worker thread once a stop is requested.
	/// </summary>
	public class StopRequestException : Exception
	{
		public StopRequestException()
			: base("Stop requested!")
		{ }
	}
}
