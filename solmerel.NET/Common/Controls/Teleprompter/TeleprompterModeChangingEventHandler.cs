namespace solmerel.NET.Common.Controls.Teleprompter
{
	/// <summary>
	/// Delegat, der alle Funktionen repräsentiert, die ein Ereignis empfangen, das besagt, dass sich der 
	/// Teleprompter-Modus über das Benutzerinterface gerade ändert.
	/// </summary>
	public delegate void TeleprompterModeChangingEventHandler(object sender, TeleprompterModeChangingEventArgs e);
}
