namespace solmerel.NET.Common.Controls.Teleprompter
{
	/// <summary>
	/// Delegat, der alle Funktionen repräsentiert, die ein Ereignis empfangen, das besagt, dass sich der 
	/// Teleprompter-Modus über das Benutzerinterface aus geändert hat.
	/// </summary>
	public delegate void TeleprompterModeChangedEventHandler(object sender, TeleprompterModeChangedEventArgs e);
}
