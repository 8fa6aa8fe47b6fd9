using solmerel.NET.Configuration;

// Einstellungen des Programms in NorveBex.exe.config, je eine Sektion (siehe app.config).

namespace NorveBex.Core.AppConfig.UserLanguage
{
	/// <summary>
	/// Sektion UserLanguage: "value" ist die Sprache der Oberfläche, "de" oder "en".
	/// </summary>
	public static class AppConfigSection
	{
		private static readonly solmerel.NET.Configuration.AppConfigSection section =
			new solmerel.NET.Configuration.AppConfigSection("UserLanguage", AppConfigSectionHandlerType.SingleTag, new string[] { "value" });

		public static string GetValue(string key, string defaultValue) { return section.GetValue(key, defaultValue); }

		public static void SetValue(string key, string value) { section.SetValue(key, value); }
	}
}

namespace NorveBex.Core.AppConfig.PreviewWindow
{
	/// <summary>
	/// Sektion PreviewWindow: Größe ("width", "height") und "window_state" der Vorschau.
	/// </summary>
	public static class AppConfigSection
	{
		private static readonly solmerel.NET.Configuration.AppConfigSection section =
			new solmerel.NET.Configuration.AppConfigSection("PreviewWindow", AppConfigSectionHandlerType.SingleTag, new string[] { "width", "height", "window_state" });

		public static string GetValue(string key, string defaultValue) { return section.GetValue(key, defaultValue); }

		public static void SetValue(string key, string value) { section.SetValue(key, value); }
	}
}

namespace NorveBex.Core.AppConfig
{
	/// <summary>
	/// Sektion MediaDevices: die zuletzt gewählten Geräte; null, solange keines gewählt ist.
	/// </summary>
	public static class MediaDevices
	{
		private static readonly solmerel.NET.Configuration.AppConfigSection section =
			new solmerel.NET.Configuration.AppConfigSection("MediaDevices", AppConfigSectionHandlerType.SingleTag, new string[] { "VideoDevice", "AudioDevice" });

		public static string VideoDevice
		{
			get { return section.GetValue("VideoDevice", null); }
			set { section.SetValue("VideoDevice", value); }
		}

		public static string AudioDevice
		{
			get { return section.GetValue("AudioDevice", null); }
			set { section.SetValue("AudioDevice", value); }
		}
	}
}
