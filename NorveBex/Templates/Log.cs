using System;
using System.IO;
using System.Xml;
using System.Collections;

namespace NorveBex.Templates {
	/// <summary>
	/// Das Upload-Protokoll des Lebenslaufordners ("log.xml"): welche lokale Datei in welcher
	/// Größe und mit welchem Änderungsdatum unter welchem Online-Pfad hochgeladen wurde.
	/// &lt;log&gt;&lt;file path="…" onlinePath="…" length="…" lastWrite="…" /&gt;&lt;/log&gt;
	/// Jede Änderung wird sofort gespeichert.
	/// </summary>
	public class Log {

		/// <summary>
		/// Ein Eintrag des Protokolls.
		/// </summary>
		public class LogItem {
			internal string path;
			internal string onlinePath;
			internal long length;
			internal long lastWrite;

			/// <summary>
			/// Der Pfad, unter dem die Datei hochgeladen wurde.
			/// </summary>
			public string OnlinePath {
				get { return onlinePath; }
			}
		}

		private readonly string logPath;
		private readonly ArrayList items = new ArrayList();

		/// <summary>
		/// Lädt das Protokoll des angegebenen Lebenslaufordners, falls es existiert.
		/// </summary>
		/// <param name="resumePath">Der Lebenslaufordner (mit abschließendem Trenner).</param>
		public Log(string resumePath) {
			logPath = resumePath + "log.xml";
			if (!File.Exists(logPath))
				return;

			XmlDocument doc = new XmlDocument();
			doc.Load(logPath);
			foreach (XmlElement e in doc.DocumentElement.ChildNodes) {
				LogItem item = new LogItem();
				item.path = e.GetAttribute("path");
				item.onlinePath = e.GetAttribute("onlinePath");
				item.length = long.Parse(e.GetAttribute("length"));
				item.lastWrite = long.Parse(e.GetAttribute("lastWrite"));
				items.Add(item);
			}
		}

		/// <summary>
		/// Liefert den Eintrag der lokalen Datei oder null.
		/// </summary>
		public LogItem GetLogItem(FileInfo fileInfo) {
			foreach (LogItem item in items)
				if (item.path == fileInfo.FullName)
					return item;
			return null;
		}

		/// <summary>
		/// Liefert den Eintrag, der unter dem angegebenen Online-Pfad hochgeladen wurde, oder null.
		/// </summary>
		public LogItem GetLogItem(string onlinePath) {
			foreach (LogItem item in items)
				if (item.onlinePath == onlinePath)
					return item;
			return null;
		}

		/// <summary>
		/// Ob die lokale Datei des Eintrags seit dem Hochladen unverändert ist.
		/// </summary>
		public bool IsUpToDate(LogItem item) {
			return IsUpToDate(item, new FileInfo(item.path));
		}

		/// <summary>
		/// Ob die Datei dem Eintrag entspricht; ohne Eintrag nicht.
		/// </summary>
		public bool IsUpToDate(LogItem item, FileInfo fileInfo) {
			return item != null && fileInfo.Exists && item.path == fileInfo.FullName
				&& item.length == fileInfo.Length && item.lastWrite == fileInfo.LastWriteTimeUtc.Ticks;
		}

		/// <summary>
		/// Entfernt alle Einträge, deren Datei fehlt oder geändert wurde.
		/// </summary>
		/// <returns>Die Anzahl der entfernten Einträge und der Dateien des Lebenslaufordners
		/// (außer log.xml), die das Protokoll nicht aktuell enthält (neu oder geändert).</returns>
		public int Clean() {
			int removed = 0;
			foreach (LogItem item in items.ToArray())
				if (!IsUpToDate(item)) {
					items.Remove(item);
					removed++;
				}
			if (removed > 0)
				save();
			int notHeld = 0;
			FileInfo log = new FileInfo(logPath);
			foreach (FileInfo file in log.Directory.GetFiles("*", SearchOption.AllDirectories))
				if (file.FullName != log.FullName && GetLogItem(file) == null)
					notHeld++;
			return removed + notHeld;
		}

		/// <summary>
		/// Entfernt den Eintrag.
		/// </summary>
		public void Remove(LogItem item) {
			items.Remove(item);
			save();
		}

		/// <summary>
		/// Trägt die hochgeladene Datei ein; ohne Eintrag wird ein neuer angelegt.
		/// </summary>
		public void Update(LogItem item, FileInfo fileInfo, string onlinePath) {
			if (item == null) {
				item = new LogItem();
				items.Add(item);
			}
			item.path = fileInfo.FullName;
			item.onlinePath = onlinePath;
			item.length = fileInfo.Length;
			item.lastWrite = fileInfo.LastWriteTimeUtc.Ticks;
			save();
		}

		private void save() {
			using (XmlTextWriter w = new XmlTextWriter(logPath, System.Text.Encoding.UTF8)) {
				w.Formatting = Formatting.Indented;
				w.WriteStartElement("log");
				foreach (LogItem item in items) {
					w.WriteStartElement("file");
					w.WriteAttributeString("path", item.path);
					w.WriteAttributeString("onlinePath", item.onlinePath);
					w.WriteAttributeString("length", item.length.ToString());
					w.WriteAttributeString("lastWrite", item.lastWrite.ToString());
					w.WriteEndElement();
				}
				w.WriteEndElement();
			}
		}
	}
}
