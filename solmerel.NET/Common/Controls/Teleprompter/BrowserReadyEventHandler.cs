using System;


namespace solmerel.NET.Common.Controls.Teleprompter
{
	/// <summary>
	/// Delegat, der alle Funktionen repräsentiert, die ein Ereignis empfangen, das besagt, dass der 
	/// Browser der Visualisierung bereit ist, angezeigt zu werden.
	/// </summary>
	public delegate void BrowserReadyEventHandler(object sender, EventArgs e);
}
