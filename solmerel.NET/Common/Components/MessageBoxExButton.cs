namespace solmerel.NET.Common.Components
{
	/// <summary>
	/// Plain holder for one dialog button. There is no validation, and every property stays null or
	/// false until it is set.
	/// </summary>
	public class MessageBoxExButton
	{
		#region Member Variables

		private string _text;
		private string _value;
		private string _helpText;
		private bool _isCancelButton;

		#endregion
		
		#region Public Properties

		/// <remarks>
		/// Display text of the button.
		/// </remarks>
		public string Text
		{
			get
			{
				return _text;
			}
			set
			{
				_text = value;
			}
		}

		/// <remarks>
		/// Return value of the button.
		/// </remarks>
		public string Value
		{
			get
			{
				return _value;
			}
			set
			{
				_value = value;
			}
		}

		/// <remarks>
		/// Help text of the button.
		/// </remarks>
		public string HelpText
		{
			get
			{
				return _helpText;
			}
			set
			{
				_helpText = value;
			}
		}

		/// <remarks>
		/// Determines if the button is a Cancel button.
		/// </remarks>
		public bool IsCancelButton
		{
			get
			{
				return _isCancelButton;
			}
			set
			{
				_isCancelButton = value;
			}
		}
		#endregion
	}
}
