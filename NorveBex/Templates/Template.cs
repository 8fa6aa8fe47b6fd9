using System;
using System.IO;
using System.Collections;
using System.Reflection;
using System.Resources;
using System.Text;
using System.Windows.Forms;

using NorveBex.Data.UserData;

using solmerel.NET.Compressing.Zip;
using solmerel.NET.Resources;

namespace NorveBex.Templates {
	/// <summary>
	/// Klasse zur Verwaltung der Vorlagen.
	/// 
	/// Vorlagen sind in ein einem Zip-Archiv abgelegt. 
	/// Sie müssen die Verzeichnisstruktur einhalten und muss
	/// alle erforderlichen Resourcedaten enthalten.
	/// </summary>
	public class Template {

		#region Attributes
		private const int READ_BUFFER = 4096;

		/// <summary>
		/// Standardkodierung der Vorlagen.
		/// </summary>
		private static readonly Encoding STANDART_TEMPLATE_ENCODING = Encoding.UTF8;

		/// <summary>
		/// Der Pfad zur Vorlagendatei.
		/// </summary>
		private readonly string templatePath;

		/// <summary>
		/// Die Konfiguration der Vorlage
		/// </summary>
		private readonly TemplateConfig templateConfig;

		/// <summary>
		/// Die Ressource, welche aktuell geladen ist.
		/// </summary>
		private TemplateConfig.Resource currentLangResource;

		/// <summary>
		/// Die sprachspezifischen (String-)Ressourcen.
		/// </summary>
		private Hashtable langResources;

		/// <summary>
		/// Encoding der Vorlagen.
		/// Kann vom Benutzer geändert werden.
		/// </summary>
		private static Encoding encoding = STANDART_TEMPLATE_ENCODING;

		/// <summary>
		/// Enthaltene Vorlagen im Vorlageverzeichnis.
		/// </summary>
		private static ArrayList templates = new ArrayList();
		#endregion

		#region Attribute Access
		/// <summary>
		/// Liefert den Dateipfad der Vorlage.
		/// </summary>
		public string TemplatePath {
			get { return templatePath; }
		}

		/// <summary>
		/// Liefert die Templatekonfiguration.
		/// </summary>
		public TemplateConfig Config {
			get { return templateConfig; }
		}

		/// <summary>
		/// Liefert oder setzt die aktuelle Ressource der Vorlage.
		/// Beim Setzen werden die Sprachressourcen geladen und der Zeichensatz gesetzt.
		/// </summary>
		/// <seealso cref="NorveBex.Templates.Template.CurrentLangResource">Current Language Resource</seealso>
		/// <exception cref="NorveBex.Templates.MissingResourceItemException">MissingResourceItemException</exception>
		public TemplateConfig.Resource CurrentLangResource {
			get {
				return currentLangResource;
			}
			
			set {
				#region load resourec
				// The reader is opened before currentLangResource is assigned, so a resource file
				// missing from the archive fails here without changing the current resource; a
				// missing item found below throws after the fields are already replaced.
				using (ResXResourceReader resxReader = new ResXResourceReader(getFileStream(templatePath, value.FileName))) {
					currentLangResource = value;
					// A duplicate key in the resx file makes Hashtable.Add throw, so each key may
					// appear only once per resource.
					langResources = new Hashtable();
					foreach (DictionaryEntry entry in resxReader)
						langResources.Add(entry.Key, entry.Value);

					// Every item declared in the template configuration must have a string in this
					// language resource; the first missing name aborts the switch.
					foreach (TemplateConfig.ResourceItem ri in templateConfig.ResourceItems.Values)
						if (!langResources.Contains(ri.Name))
							throw new MissingResourceItemException(ri.Name, value.FileName, templatePath);
				}

				#endregion
				#region set encoding
				UserProfile profile = UserProfileColl.Current;
				ResumeData rd = profile.Info.ResumeData;
				// A stored encoding in the resume data wins over the resource's own encoding; the
				// template value is only the fallback.
				if (rd.Encoding == null) {
					EncodingsMenuItem.GetInstance.SetEncoding(value.Encoding);
					return;
				}
				EncodingsMenuItem.GetInstance.SetEncoding(rd.Encoding.WebName);
				#endregion
			}
		}

		/// <summary>
		/// Liefert die sprachspezifischen (String-)Ressourcen.
		/// </summary>
		public Hashtable LangResources {
			get { return langResources; }
		}

		/// <summary>
		/// Liefert oder setzt den Zeichensatz der Vorlagen.
		/// </summary>
		public static Encoding Encoding {
			get { return encoding; }
			set { encoding = value; }
		}		

		/// <summary>
		/// Liefert die im Vorlageverzeichnis gefundenen Vorlagen
		/// </summary>
		/// <seealso cref="NorveBex.Templates.Template.SearchForTemplates">Templates suchen</seealso>
		public static ArrayList Templates {
			get { return templates; }
		}
		#endregion

		#region Operations
		#region Traversing
		/// <summary>
		/// Sucht in dem Vorlageverzeichnis nach Vorlagen mit 
		/// dem Muster "template*.zip" und merkt sich deren Nummern.
		/// </summary>
		/// <seealso cref="NorveBex.Templates.Template.Templates">Templates</seealso>
		public static void SearchForTemplates() {
			// The list is rebuilt from scratch on each scan, so numbers of deleted archives
			// disappear.
			templates.Clear();
			
			DirectoryInfo dinfo = new DirectoryInfo(UserProfileColl.ProfilesPath);
			FileInfo[] tfinfos = dinfo.GetFiles(string.Format("{0}{1}.zip", "template", "*"));

			string s;
			foreach (FileInfo tfinfo in tfinfos) {
				// Strips the "template" prefix and the extension, so "template22.zip" yields "22";
				// a name whose middle is not a whole number, such as "templateX.zip", makes
				// int.Parse throw and aborts the scan.
				s = tfinfo.Name.Substring("template".Length, tfinfo.Name.Length-"template".Length-tfinfo.Extension.Length);

				templates.Add(int.Parse(s));
			}
		}
		#endregion

		/// <summary>
		/// Erstellt ein Vorlageobjekt aus der angegebenen 
		/// Zip-Datei und lädt dessen Vorlagenkonfiguration.
		/// </summary>
		/// <param name="templatePath">Der Pfad zur Vorlage.</param>
		/// <exception cref="System.ArgumentException">Falls die angegebene Vorlage nicht existiert.</exception>
		/// <exception cref="NorveBex.Templates.TemplateException">Falls ein Laden der Konfiguration fehl schlaegt.</exception>
		public Template(string templatePath) {
			if (!File.Exists(templatePath)) {
				string name = MethodBase.GetCurrentMethod().GetParameters()[0].Name;
				throw new ArgumentException("Template file does not exist", name);
			}

			try {
				// The configuration is read from "template.xml" inside the archive; a missing
				// entry gives a null stream, and only a NullReferenceException from the load is
				// turned into a TemplateException.
				templateConfig = new TemplateConfig(getFileStream(templatePath, "template.xml"));
			} catch (NullReferenceException re) {
				throw new TemplateException("Invalid or old template config!", templatePath, re);
			}

			this.templatePath = templatePath;
		}
		#region static
		#region Private Operations
		/// <summary>
		/// Lädt den Stream der angegebenen Datei.
		/// </summary>
		/// <param name="zipFileName">Der Pfad zu dem ZIP-Archiv.</param>
		/// <param name="fileName">Die darin gesuchte Datei.</param>
		/// <returns>Den gefundenen Datenstream, andernfalls null.</returns>
		private static MemoryStream getFileStream(string zipFileName, string fileName) {
			// Scans entries in archive order and returns the first file whose name matches
			// exactly, including case and any directory prefix.
			using (ZipReader zr = new ZipReader(zipFileName)) {
				byte[] buffer = new byte[READ_BUFFER];
				int count;

				while (zr.MoveNext()) {
					ZipEntry ze = zr.Current;
					if (!ze.IsDirectory && ze.Name == fileName) {
						MemoryStream ms = new MemoryStream();
						
						while ( (count = zr.Read(buffer, 0, buffer.Length)) > 0)
							ms.Write(buffer, 0, count);

						// Rewinds so callers read from the start of the copied data.
						ms.Position = 0;
						return ms;
					}
				}
			}

			// Null when no file entry matches; callers must check or they fail later on a null
			// stream.
			return null;
		}

		/// <summary>
		/// Extrahiert die angegebene Datei eines ZIP-Archivs.
		/// </summary>
		/// <param name="zipFileName">Der Pfad zu dem ZIP-Archiv.</param>
		/// <param name="directory">Die Zielordner.</param>
		/// <param name="fileName">Der Dateiname der zu extrahierenden Datei.</param>
		/// <returns>Falls der Vorgang erfolgreich war.</returns>
		private static bool extractFile(string zipFileName, string directory, string fileName) {
			using (ZipReader zr = new ZipReader(zipFileName)) {
				byte[] buffer = new byte[READ_BUFFER];
				int count;

				while (zr.MoveNext()) {
					ZipEntry ze = zr.Current;
					if (!ze.IsDirectory && ze.Name == fileName) {					
						// Refuses names with a drive, a root or a ".." part, so nothing is written
						// outside the target folder.
						if (!isRelativeEntryName(ze.Name))
							return false;
					
						// The target path is a plain concatenation, so the directory must end with
						// a separator; an existing file is overwritten.
						using (FileStream fs = File.Open(directory+ze.Name, FileMode.Create)) {
							while ( (count = zr.Read(buffer, 0, buffer.Length)) > 0)
								fs.Write(buffer, 0, count);
						}

						return true;
					}
				}
			}

			return false;
		}

		/// <summary>
		/// Erstellt alle Verzeichnisse in der ZIP-Datei.
		/// </summary>
		/// <param name="zipFileName">Der Pfad zu dem ZIP-Archiv.</param>
		/// <param name="directory">Die Zielordner.</param>
		private static void extractDirectorys(string zipFileName, string directory) {
			using (ZipReader zr = new ZipReader(zipFileName)) {
				byte[] buffer = new byte[READ_BUFFER];
				int count;

				// First pass creates every folder so the second pass can write files into them.
				ArrayList zes = new ArrayList(zr.Entries.Count);
				while (zr.MoveNext()) {
					ZipEntry ze = zr.Current;
					if (ze.IsDirectory && isRelativeEntryName(ze.Name)) {
						Directory.CreateDirectory(directory+ze.Name);
						zes.Add(ze);
					}					
				}

				// Reset rewinds the reader so the same entries can be read a second time.
				zr.Reset();
				while (zr.MoveNext()) {
					ZipEntry ze = zr.Current;
					if (!ze.IsDirectory && isRelativeEntryName(ze.Name)) {
						// Only files lying under some directory entry are written; files at the
						// archive root are skipped here.
						foreach (ZipEntry zed in zes) {
							if (ze.Name.StartsWith(zed.Name)) {
								using (FileStream fs = File.Open(directory+ze.Name, FileMode.Create)) {
									while ( (count = zr.Read(buffer, 0, buffer.Length)) > 0)
										fs.Write(buffer, 0, count);
									// Leaves the directory loop after the first matching prefix so
									// a file under nested folders is written once.
									break;
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Prüft, ob der Eintragsname relativ ist und nicht aus dem Zielordner herausführt.
		/// </summary>
		/// <param name="name">Der Name des ZIP-Eintrags.</param>
		/// <returns>Falls der Name innerhalb des Zielordners bleibt.</returns>
		private static bool isRelativeEntryName(string name) {
			if (name == null || name.IndexOf(':') >= 0 || Path.IsPathRooted(name))
				return false;
			// Both separators are checked because archive names may use either.
			foreach (string part in name.Split('/', '\\'))
				if (part == "..")
					return false;
			return true;
		}
		#endregion

		#region Operations
		/// <summary>
		/// Liefert die angegebene Vorlagedatei der ZIP-Datei als String.
		/// </summary>
		/// <param name="templateFile">Die Vorlagendatei.</param>
		/// <returns>Den Dateiinhalt.</returns>
		public string GetTemplateFile(TemplateConfig.File templateFile) {
			// Archive text is always read as UTF-8, independent of the user-selectable Encoding.
			using (TextReader tr = new StreamReader(getFileStream(templatePath, templateFile.FileName), Encoding.UTF8)) {
				return tr.ReadToEnd();
			}
		}

		/// <summary>
		/// Extrahiert die angegebene Datei des ZIP-Archivs der Vorlage.
		/// </summary>
		/// <param name="path">Die Zielordner</param>
		/// <param name="templateFile">Die Vorlagendatei.</param>
		public void ExtractFile(string path, TemplateConfig.File templateFile) {
			extractFile(templatePath, path, templateFile.FileName);
		}

		/// <summary>
		/// Erstellt alle Verzeichnisse der Vorlage.
		/// </summary>
		/// <param name="path">Die Zielordner</param>
		public void ExtractDirectorys(string path) {
			extractDirectorys(templatePath, path);
		}
		#endregion

		#region other Operations
		/// <summary>
		/// Ließt die angegebene Datei ein und liefert deren Inhalt.
		/// </summary>
		/// <param name="fileName">Der Dateiname.</param>
		/// <returns>Den Dateiinhalt.</returns>
		public string ReadFile(string fileName) {
			// Reads with the fixed standard encoding, while SaveFile writes with the current
			// Encoding; the two differ once the user changes it.
			using ( TextReader tr = new StreamReader(fileName, STANDART_TEMPLATE_ENCODING) ) {
				return tr.ReadToEnd();
			}
		}

		/// <summary>
		/// Speichert den angegebenen Text in die gewünschte Datei.
		/// </summary>
		/// <param name="path">Der Dateiname.</param>
		/// <param name="contend">Der Dateiinhalt.</param>
		public void SaveFile(string path, string contend) {
			using ( TextWriter tr = new StreamWriter(path, false, encoding) ) {
				tr.Write(contend);
			}
		}

		/// <summary>
		/// Extrahiert die Standardvorlagen in den Profilordner.
		/// </summary>
		public static void ExtractDefaultTemplates() {
			// Numbers of the default templates embedded as resources; each is written to the
			// profiles folder as "template<n>.zip", replacing an existing file of that name.
			byte[] templateNumbers = { 1, 4, 22, 26, 28 };
			
			foreach (byte templateNumber in templateNumbers) {
				RessourceExtractor.ExtractFile(
					Assembly.GetExecutingAssembly(),
					RessourceExtractor.SearchResource(
						Assembly.GetExecutingAssembly(),
						string.Format("template{0}.zip", templateNumber)),
					UserProfileColl.ProfilesPath+string.Format("template{0}.zip", templateNumber)
					);
			}
		}
		#endregion
		#endregion
		#endregion
		/// <summary>
		/// Liefert das im Template liegende Vorschaubild.
		/// </summary>
		/// <param name="templatePath">Der Pfad zur Vorlage</param>
		/// <returns>Das Vorschaubild.</returns>
		/// <exception cref="System.ArgumentException">Falls die angegebene Vorlage nicht existiert.</exception>
		/// <exception cref="System.IO.FileNotFoundException">Falls die in der Vorlage befindliche Vorschau nicht existert.</exception>
		public static System.Drawing.Image GetTemplatePreviewImage(string templatePath) {
			if (!File.Exists(templatePath)) {
				string name = MethodBase.GetCurrentMethod().GetParameters()[0].Name;
				throw new ArgumentException("Template file does not exist", name);
			}
			
			Stream fs = getFileStream(templatePath, "preview.jpg");
			if (fs == null) {
				throw new FileNotFoundException(string.Format("Template preview image does not exist!\n\n" + 
					"Template: {0}\n" +
					"Tempate Preview Image:{1}",
					templatePath, "preview.jpg"));
			}

			// The image is decoded from the in-memory copy, so the archive is already closed.
			return System.Drawing.Image.FromStream(fs);
		}

		/// <summary>
		/// Liefert die Standardvereinbarung.
		/// </summary>
		/// <param name="template">Die Vorlage.</param>
		/// <param name="templateNumber">Die Vorlagennummer.</param>
		/// <returns>Die Standardvereinbarung.</returns>
		public static TemplateData GetDefaultTemplateSettings(Template template, int templateNumber) {
			TemplateConfig.Item item;
			WebFont defaultWebFont = WebFont.Default;
			item = GetTemplateItem(template, "font-family");
			// The configured font must match the name of a known web font; otherwise this throws
			// rather than falling back to the default.
			foreach (WebFont wf in WebFont.WebFonts)
				if (wf.Font.Name == item.DefaultValue) {
					defaultWebFont = wf;
					break;
				}
			if (defaultWebFont == WebFont.Default)
				throw new InvalidOperationException(item.DefaultValue+" is not a valid WebFont!");
			
			item = GetTemplateItem(template, "font-size");
			// font-size must parse as a byte, so values above 255 or non-numeric text throw.
			byte defaultByteFontSize = byte.Parse(item.DefaultValue);
			System.Drawing.Color defaultBgColor1, defaultBgColor2, defaultFontColor; 

			item = GetTemplateItem(template, "font-color");
			string defaultStringFontColor = item.DefaultValue;
			// Colours are stored as "r;g;b", for example "255;128;0" gives orange; each part must
			// be 0 to 255 and at least three parts are required.
			string[] iPart = defaultStringFontColor.Split(';');
			defaultFontColor = System.Drawing.Color.FromArgb(
				int.Parse(iPart[0]), 
				int.Parse(iPart[1]), 
				int.Parse(iPart[2]));

			item = GetTemplateItem(template, "bg-color1");
			string defaultStringBgColor1 = item.DefaultValue;
			iPart = defaultStringBgColor1.Split(';');
			defaultBgColor1 = System.Drawing.Color.FromArgb(
				int.Parse(iPart[0]), 
				int.Parse(iPart[1]), 
				int.Parse(iPart[2]));

			item = GetTemplateItem(template, "bg-color2");
			string defaultStringBgColor2 = item.DefaultValue;
			iPart = defaultStringBgColor2.Split(';');
			defaultBgColor2 = System.Drawing.Color.FromArgb(
				int.Parse(iPart[0]), 
				int.Parse(iPart[1]), 
				int.Parse(iPart[2]));

			if (template.Config.Resources.Count == 0) {
				throw new InvalidOperationException("Template does not contain any resources!");
			}
			// Prefers the resource matching the UI culture name, such as "de-DE", and otherwise
			// takes whichever key the dictionary enumerates first, which is not a defined order.
			string defaultLangId = System.Threading.Thread.CurrentThread.CurrentUICulture.Name;
			if (!template.Config.Resources.ContainsKey(defaultLangId)) {
				IEnumerator keyEnumerator = template.Config.Resources.Keys.GetEnumerator();
				keyEnumerator.MoveNext();
				defaultLangId = (string)keyEnumerator.Current;
			}
			
			return new TemplateData(
			                      	templateNumber,
			                      	defaultWebFont,
			                      	defaultByteFontSize,
			                      	defaultBgColor1,
			                      	defaultBgColor2,
			                      	defaultFontColor,	
									defaultLangId
			                      );
		}

		/// <summary>
		/// Liefert das TemplateItem nach dem gegebenen Schlüssel.
		/// Wird kein defaultvalue gefunden wird eine Exception geworfen.
		/// </summary>
		/// <param name="template">Die TemplateInstanz.</param>
		/// <param name="cssItem">Der gesuchte Schlüssel.</param>
		/// <returns>Das gefundene TemplateItem.</returns>
		private static TemplateConfig.Item GetTemplateItem(Template template, string cssItem) {			
			// A key absent from Items gives null and a NullReferenceException on the next line,
			// not the InvalidOperationException.
			TemplateConfig.Item item = (TemplateConfig.Item)template.Config.Items[cssItem];
			if (item.DefaultValue == null)
				throw new InvalidOperationException("Missing defaulvalue for "+cssItem);
			
			return item;
		}
	}
}
