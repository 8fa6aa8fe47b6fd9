using System.Windows.Forms;

namespace solmerel.NET.Common.Components
{
	#region Enumerations
	/// <summary>
	/// List with available buttons for the message box.
	/// </summary>
	public enum MessageBoxExButtons
	{
		/// <summary>
		/// These are bit flags, but OK is zero, so it cannot be tested with a bitwise AND.
		/// </summary>
		OK				= 0x00000000,
		Cancel			= 0x00000001,
		Yes				= 0x00000002,
		No				= 0x00000004,
		Abort			= 0x00000008,
		Retry			= 0x00000010,
		Ignore			= 0x00000020
	}

	/// <summary>
	/// List with available default buttons.
	/// </summary>
	public enum MessageBoxExDefaultButtons
	{
		/// <summary>
		/// The default button index sits in bits 8 to 10, clear of the button and icon bits. For
		/// example, Button3 is 2 × 0x100.
		/// </summary>
		Button1			= 0x00000000,
		Button2			= 0x00000100,
		Button3			= 0x00000200,
		Button4			= 0x00000300,
		Button5			= 0x00000400
	}

	/// <summary>
	/// List with available icons.
	/// </summary>
	public enum MessageBoxExIcon
	{
		/// <summary>
		/// Several names share a value, e.g. Error, Hand and Stop are all 0x10, so converting a
		/// value back to a name cannot tell them apart.
		/// </summary>
		Asterisk		= 0x00000040,
		Error			= 0x00000010,
		Exclamation		= 0x00000030,
		Hand			= 0x00000010,
		Information		= 0x00000040,
		None			= 0x00000000,
		Question		= 0x00000020,
		Stop			= 0x00000010,
		Warning			= 0x00000030
	}

	/// <summary>
	/// List with available return values.
	/// </summary>
	public struct MessageBoxExResult 
	{
		/// <summary>
		/// Results are returned as strings rather than an enum. Timeout has no matching button.
		/// </summary>
		public const string Ok = "OK";
		public const string Cancel = "Cancel";
		public const string Yes = "Yes";
		public const string No = "No";
		public const string Abort = "Abort";
		public const string Retry = "Retry";
		public const string Ignore = "Ignore";
		public const string Timeout = "Timeout";
	}

	#endregion	
}
