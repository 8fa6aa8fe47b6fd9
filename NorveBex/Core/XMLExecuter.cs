using System;
using System.IO;
using System.Xml;
using System.Windows.Forms;

namespace NorveBex.Core
{
	/// <summary>
	/// Schreibt das Fehlerprotokoll ErrorLog.xml in den Profilordner.
	/// </summary>
	public static class XMLExecuter
	{
		private static readonly object syncRoot = new object();

		/// <summary>
		/// Pfad des Fehlerprotokolls (Profilordner %APPDATA%\NorveBex).
		/// </summary>
		private static string ErrorLogPath
		{
			get
			{
				return Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "NorveBex"), "ErrorLog.xml");
			}
		}

		/// <summary>
		/// Hängt einen Eintrag an das Fehlerprotokoll an.
		/// </summary>
		/// <param name="exType">Typ der Ausnahme</param>
		/// <param name="message">Meldung</param>
		/// <param name="details">Einzelheiten (Stacktrace)</param>
		public static void WriteErrorLog(string exType, string message, string details)
		{
			lock (syncRoot)
			{
				XmlDocument doc = new XmlDocument();
				if (File.Exists(ErrorLogPath))
				{
					doc.Load(ErrorLogPath);
				}
				else
				{
					Directory.CreateDirectory(Path.GetDirectoryName(ErrorLogPath));
					doc.AppendChild(doc.CreateXmlDeclaration("1.0", "utf-8", null));
					doc.AppendChild(doc.CreateElement("ErrorLog"));
				}

				XmlElement error = doc.CreateElement("Error");
				error.SetAttribute("date", DateTime.Now.ToString("s"));
				error.SetAttribute("version", Application.ProductVersion);
				error.AppendChild(doc.CreateElement("Type")).InnerText = exType;
				error.AppendChild(doc.CreateElement("Message")).InnerText = message;
				error.AppendChild(doc.CreateElement("Details")).InnerText = details;
				doc.DocumentElement.AppendChild(error);
				doc.Save(ErrorLogPath);
			}
		}
	}
}
