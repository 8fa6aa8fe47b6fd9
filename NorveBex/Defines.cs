namespace NorveBex
{
	// Basis-Sprachen der Personalisierungsdaten
	public enum Language:byte 
	{
		/// <summary>
		/// Starts at 1, so 0 is not a named language.
		/// </summary>
		de=0x01
		,en=0x02
	}

	// Unterstützte Sprachen für Textarea Content etc..
	public enum EnglishLang:byte
	{
		Deutsch=0x01
		,English
	}

	public enum GermanLang:byte
	{
		Deutsch=0x01
		,English
	}
}
