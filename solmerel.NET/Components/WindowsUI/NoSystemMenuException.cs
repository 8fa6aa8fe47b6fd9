/*
 * An exception type that carries no message or data of its own.
 */
using System;

namespace solmerel.NET.Components.WindowsUI
{
	public class NoSystemMenuException : System.Exception
	{
		public NoSystemMenuException()
		{
		}
	}
}
