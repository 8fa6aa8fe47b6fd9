using System.Drawing;
using System.ComponentModel;

namespace solmerel.NET.Common.Controls.Teleprompter
{
	/// <summary>
	/// Beschreibt die Membermethoden und -eigenschaften des Teleprompters.
	/// </summary>
	public interface ITeleprompter
	{
		#region Methoden
		/// <summary>
		/// Öffnet die angegebene URL in der Visualisierung des Teleprompters.
		/// </summary>
		/// <param name="url">Die URL, die geöffnet werden soll.</param>
		void Navigate(string url);
		/// <summary>
		/// Beginnt mit der Ausführung der Visualisierung.
		/// </summary>
		void Run();
		/// <summary>
		/// Pausiert die Ausführung der Visualisierung.
		/// </summary>
		void Stop();
		/// <summary>
		/// Setzt die Ausführung der Visualisierung auf den Anfangszustand zurück.
		/// </summary>
		void Reset();
		#endregion
		#region Eigenschaften
		/// <summary>
		/// Der Text, der visualisiert werden soll.
		/// </summary>
		[Browsable(false), Localizable(false)]
		string ContentText { get; set; }
		/// <summary>
		/// Die relative Schriftgröße des Textes.
		/// </summary>
		[Browsable(false), Localizable(false)]
		byte FontSize { get; set; }
		/// <summary>
		/// Die Vordergrundfarbe des Textes.
		/// </summary>
		[Browsable(false), Localizable(false)]
		Color ContentForeColor { get; set; }
		/// <summary>
		/// Die Hintergrundfarbe des Textes.
		/// </summary>
		[Browsable(false), Localizable(false)]
		Color ContentBackColor { get; set; }
		/// <summary>
		/// Die Scrollgeschwindigkeit.
		/// </summary>
		[Browsable(false), Localizable(false)]
		sbyte ScrollSpeed { get; set; }
		#endregion
		#region Ereignisse
		/// <summary>
		/// Tritt ein, wenn die Visualisierung im Browser betrachtet werden kann.
		/// </summary>
		event BrowserReadyEventHandler BrowserReady;
		#endregion
	}
}
