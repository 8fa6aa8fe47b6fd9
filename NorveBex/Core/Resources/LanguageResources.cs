using System.Resources;

namespace NorveBex.Core.Resources
{
	/// <summary>
	/// Texte des Programms in der Sprache der Oberfläche (LanguageResources.resx deutsch, .en.resx englisch).
	/// Mehrteilige Texte trennt '|', ¶ steht für einen Zeilenumbruch.
	/// </summary>
	public static class LanguageResources
	{
		private static readonly ResourceManager resourceManager = new ResourceManager(typeof(LanguageResources));

		public static string GetString(string key)
		{
			return resourceManager.GetString(key, ResourcesManager.CurrentUICulture);
		}

		/// <summary>
		/// Liefert die '|'-getrennten Teile des Textes.
		/// </summary>
		public static string[] GetStringArray(string key)
		{
			return GetString(key).Split('|');
		}
	}
}
