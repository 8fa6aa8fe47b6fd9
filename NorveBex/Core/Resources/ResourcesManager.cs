using System.Globalization;
using System.Threading;

namespace NorveBex.Core.Resources
{
	/// <summary>
	/// Sprache der Oberfläche.
	/// </summary>
	public static class ResourcesManager
	{
		public static CultureInfo CurrentUICulture
		{
			get { return Thread.CurrentThread.CurrentUICulture; }
		}

		/// <summary>
		/// Setzt die Sprache wie Localizer.SetCurrentCulture: "de" oder "en" für die Oberfläche,
		/// de-DE bzw. en-GB für Zahlen und Datum.
		/// </summary>
		/// <param name="language">"de" oder "en"</param>
		public static void SetCurrentCulture(string language)
		{
			Thread.CurrentThread.CurrentUICulture = new CultureInfo(language);
			Thread.CurrentThread.CurrentCulture = new CultureInfo(language == "de" ? "de-DE" : "en-GB");
		}
	}
}
