using System;
using System.IO;
using System.Text;
using System.Drawing;
using System.Collections;
using System.Globalization;
using System.Windows.Forms;
using System.Reflection;
using System.Text.RegularExpressions;
using NorveBex.Data.UserData;
using NorveBex.Templates.StyleSheets;
using solmerel.NET.Common.Components;
using solmerel.NET.Resources;


namespace NorveBex.Templates
{
	/// <summary>
	/// Generiert die HTML-Dateien des Lebenslaufs aus einem Template.
	/// </summary>
	public sealed class HTMLGenerator : IDisposable
	{
		#region Private Const Fields
		// Il file principale é index.html
		private const string	TEMPLATE_FILE_INDEX			= "index"				;
		/// <summary>
		/// These values must match the Name entries of files and items in the template config.
		/// </summary>
		private const string	TEMPLATE_FILE_NOVIDEO		= "novideo"				;
		private const string	TEMPLATE_FILE_NOATTACHMENT	= "noattachment"		;
		private const string	TEMPLATE_FILE_STYLESHEET	= "stylesheet"			;
		private const string	TEMPLATE_FILE_PLAYER		= "player"				;
		private const string	CSS_PROPERTY_FONTCOLOR		= "font-color"			;
		private const string	CSS_PROPERTY_BGCOLOR1		= "bg-color1"			;
		private const string	CSS_PROPERTY_BGCOLOR2		= "bg-color2"			;
		private const string	CSS_PROPERTY_IFRAMEHEIGHT	= "iframeheight"		;
		#endregion

		#region Private Static Fields
		private static volatile HTMLGenerator	htmlGenerator = null;
		#endregion

		#region Create Instance
		/// <summary>
		/// Erstellt/Gibt eine Instanz des <see cref="HTMLGenerator"/> zurück.
		/// </summary>
		/// <param name="templateNumber">
		/// Nummer des Template das folgende Operationen, mittels <see cref="HTMLGenerator"/>, folgen lassen soll.
		/// </param>
		/// <returns>
		/// Eine Referenz auf die einzige Instanz des <see cref="HTMLGenerator"/>.
		/// </returns>
		public static HTMLGenerator GetInstance(byte templateNumber)
		{
			// Every call disposes the previous instance and builds a new one. A reference kept
			// from an earlier call is left disposed.
			lock(typeof(HTMLGenerator))
			{
				// Exist the HTMLGenerator?
				if(InstanceExists)
				{
					// Dispose the existing Instance
					htmlGenerator.Dispose();
				}

				// Create new Instance
				htmlGenerator = new HTMLGenerator(templateNumber);
			}
			return htmlGenerator;
		}
		#endregion


		#region Public Static Properties
		/// <summary>
		/// Gibt an ob bereits eine Instanz des <see cref="HTMLGenerator"/> existiert!
		/// </summary>
		public static bool InstanceExists
		{
			get
			{
				// False after Dispose, so GetInstance never hands out a disposed instance.
				return htmlGenerator != null && !htmlGenerator.disposed;
			}
		}
		#endregion

		
		#region Private Constructors
		/// <summary>
		/// Privater Konstruktor.
		/// </summary>
		/// <param name="templateNumber">
		/// Nummer des zu benutzenden Template.
		/// </param>
		private HTMLGenerator(byte templateNumber)
		{
			// Template number 3 gives "template3.zip", looked up directly under ProfilesPath.
			m_templateName = "template" + templateNumber + ".zip";

			// Throws before any file access if there is no current profile or its folder is
			// missing.
			ValidateProfile();

			string templatePath = UserProfileColl.ProfilesPath + m_templateName;

			// exist the tempalte?
			if(!File.Exists(templatePath))
			{
				throw new FileNotFoundException("Das Template \"" + templatePath + "\" ist nicht vorhanden");
			}

			m_template = new Template(templatePath);
			m_fileAccessDialog = new FileAccessDialog();
		}
		#endregion


		#region Destructors
		/// <summary>
		/// Finalizes an instance of the <see cref="HTMLGenerator"/> class.
		/// </summary>
		~HTMLGenerator()
		{
			// From the finalizer nothing is released; the instance is only marked as disposed.
			Dispose(false);
		}
		#endregion


		#region Public Dispose Method
		/// <summary>
		/// Gibt alle benutzen Resourcen frei.
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		#endregion


		#region Public Dispose(bool dispose) Method
		/// <summary>
		/// Gibt alle benutzen Resourcen frei.
		/// </summary>
		/// <param name="disposing">
		/// Wenn <langword>true</langword>, werden alle benutzen Resourcen des <see cref="Template"/> freigegeben.
		/// Wenn <langword>false</langword> werden nur die nicht verwalteten Resourcen freigegeben.
		/// </param>
		public void Dispose(bool disposing)
		{
			if(!disposed)
			{
				if(disposing)
				{
					m_htmlFile		= null;
					m_links			= null;
					m_videoList		= null;
					m_enclosuresList	= null;

					if(m_fileAccessDialog != null)
					{
						m_fileAccessDialog.Dispose();
						m_fileAccessDialog = null;
					}
				}
			}
			disposed = true;
		}
		#endregion


		#region Public Properties
		/// <summary>
		/// Name des benutzen FlashPlayer.
		/// </summary>
		private string FlashPlayerName
		{
			get
			{
				if(m_demoMode)
				{
					return "240x180_demo.swf";
				}
				
				return "240x180.swf";
			}
		}

		
		/// <summary>
		/// Name des benutzen Template.
		/// </summary>
		public string TemplateName
		{
			get
			{
				return m_templateName;
			}
			set
			{
				m_templateName = value;
			}
		}

		/// <summary>
		/// Das ausgewählte <see cref="Data.UserData.Template"/>.
		/// </summary>
		public Template Template
		{
			get
			{
				return m_template;
			}
		}

		/// <summary>
		/// Der Demo Modus.
		/// </summary>
		public bool DemoMode
		{
			get
			{
				return m_demoMode;
			}
			set
			{
				m_demoMode = value;
			}
		}
		#endregion


		#region Public Methods
		/// <summary>
		/// Generiert die index.html, stylesheet.css und die attach.html Dateien. 
		/// Es werden die nötigen Dateien extrahiert.
		/// </summary>
		public void GenerateResume()
		{
			ValidateProfile();

			_GenerateResume();
		}

		/// <summary>
		/// Löscht die Datei mit der die PDF-<see cref="Data.UserData.ApplicationFiles"/>
		/// verlinkt wird.
		/// </summary>
		public void DeleteResumeFile()
		{
			// Pfad für die Datei resume.html
			string resumeHtml = UserProfileColl.Current.ResumePath + @"resume.html";

			// Lösche die datei resume.html falls sie existiert!
			if(File.Exists(resumeHtml))
			{
				m_fileAccessDialog.SourcePath = resumeHtml;
				m_fileAccessDialog.Perform(FileAccessDialog.FileAction.Delete, Form.ActiveForm);
			}
		}

		/// <summary>
		/// Aktiviert die Passwort geschützten Lebenslauf, bzw. löscht die Datei mit der die PDF-<see cref="Data.UserData.ApplicationFiles"/>
		/// verlinkt wird falls <paramref name="passwordProtected"/> = <langword>false</langword>.
		/// </summary>
		public void EnableSecureAccess(bool passwordProtected)
		{
			if(!passwordProtected)
			{
				DeleteResumeFile();
			}
			else
			{
				string index = UserProfileColl.Current.ResumePath + "index.html";

				// The existing index.html is moved to resume.html, overwriting it. The index.html
				// from the assembly then takes its place, with its encoding placeholder filled in.
				m_fileAccessDialog.SourcePath				= index;
				m_fileAccessDialog.DestPath					= UserProfileColl.Current.ResumePath + "resume.html";
				m_fileAccessDialog.OverwriteDestFile		= true;
				m_fileAccessDialog.ForceOverwrite			= true;
				m_fileAccessDialog.Perform(FileAccessDialog.FileAction.Move, Form.ActiveForm);

				// Extrahiere die Datei index.html aus der Assembly
				Assembly dll	= Assembly.GetExecutingAssembly();

				RessourceExtractor.ExtractFile(dll, RessourceExtractor.SearchResource(dll, "index.html")
					, index);

				// Lese den HTML Datenstrom
				m_htmlFile = Template.ReadFile(index);
				m_htmlFile = m_htmlFile.Replace("###ENCODING###", Template.Encoding.WebName);

				// Speichere die Änderung
				Template.SaveFile(index, m_htmlFile);
			}
			// Runs in both branches. Links in every .html and .css file under the resume folder
			// are rewritten with the keyed names, and the key list is stored with the profile's
			// FTP data.
			fileKeyGen = new FileKeyGen(UserProfileColl.Current.ResumePath);
			EnableSecureAccess_RenameLinks(new DirectoryInfo(UserProfileColl.Current.ResumePath), new Log(UserProfileColl.Current.ResumePath));
			UserProfileColl.Current.Info.FTPData.KeyList = fileKeyGen;
		}

		private void EnableSecureAccess_RenameLinks(DirectoryInfo base_folder, Log log) 
		{
			FileInfo[]			files		= base_folder.GetFiles()		;
			DirectoryInfo[]		directorys	= base_folder.GetDirectories()	;
			Log.LogItem			logItem		;
			FileInfo			fileInfo	;

			foreach(FileInfo file in files) 
			{
				// The comparison is case-sensitive: files ending in ".HTML" or ".CSS" are not
				// rewritten.
				if(file.Extension == ".html" || file.Extension == ".css") 
				{
					using(TextReader tr = new StreamReader(file.FullName, Template.Encoding))
					{
						m_htmlFile = tr.ReadToEnd()	;
					}

					foreach (DictionaryEntry de in fileKeyGen) 
					{
						string key	= (string)de.Key;
						fileInfo	= new FileInfo(key);

						logItem = log.GetLogItem(fileInfo);
						// A file that is not logged, or has changed since it was logged, gets its
						// new keyed name. Otherwise the name from the log's online path is kept,
						// so links match the logged name.
						if(logItem == null || !log.IsUpToDate(logItem, fileInfo)) 
						{
							m_htmlFile = m_htmlFile.Replace(Path.GetFileName(key), (string)de.Value);
						}
						else 
						{
							m_htmlFile = m_htmlFile.Replace(Path.GetFileName(key), Path.GetFileName(logItem.OnlinePath));
						}
					}
					
					Template.SaveFile(file.FullName, m_htmlFile);
				}
			}

			foreach(DirectoryInfo subfolder in directorys) 
			{
				// Subfolders share the same log and key list.
				EnableSecureAccess_RenameLinks(subfolder, log);
			}
		}
		#endregion


		#region Private Methods
		/// <summary>
		/// Validiert das <see cref="Data.UserData.UserProfileColl.Current"/> Objekt.
		/// </summary>
		private void ValidateProfile()
		{
			// is the profile available?
			if(UserProfileColl.Current == null)
			{
				throw new ArgumentException("Das Profil darf nicht null sein!", "UserProfileColl.Current");
			}

			// exist the profile directory?
			if(!Directory.Exists(UserProfileColl.Current.ProfilePath))
			{
				throw new DirectoryNotFoundException("Das Profilverzichnis: " + UserProfileColl.Current.ProfilePath + " existiert nicht!");
			}
		}

		/// <summary>
		/// Generiert den Lebenslauf.
		/// </summary>
		private void _GenerateResume()
		{
			foreach(TemplateConfig.File elem in m_template.Config.Files.Values)
			{
				// Extrahiere alle HTML Dateien die Variablen enthalten
				if(elem.HasVars)
				{
					switch (elem.Name)
					{
							// diese Dateien generieren
						case TEMPLATE_FILE_INDEX:
							GenerateIndexFile(elem);
							break;
						case TEMPLATE_FILE_STYLESHEET:
							// Extrahiere die auswählte Datei
							ExtractHTMLFile(elem);
							break;
						case TEMPLATE_FILE_NOVIDEO:
						{
							// Extrahiere die Datei novideo.html wenn keine Videos vorhanden sind
							if(UserProfileColl.Current.AppCollection.CompressedFiles == 0)
							{
								ExtractHTMLFile(elem);
							}
							break;
						}
						case TEMPLATE_FILE_NOATTACHMENT:
							// Extrahiere die Datei "noattachment.html" wenn kein Enclosure-Pfad vorhanden ist
							if(UserProfileColl.Current.Info.DocumentPath == string.Empty)
							{
								ExtractHTMLFile(elem);
							}
							break;
					}
				} 
				else 
				{
					if(elem.Name == TEMPLATE_FILE_PLAYER)
					{
						ExtractFLVPlayer();
					}
					else 
					{
						// Exist such file?
						if(File.Exists(UserProfileColl.Current.ResumePath + elem.FileName))
						{
							m_fileAccessDialog.SourcePath			= UserProfileColl.Current.ResumePath + elem.FileName;
							m_fileAccessDialog.OverwriteDestFile	= true;
							m_fileAccessDialog.ForceOverwrite		= true;
							m_fileAccessDialog.Perform(FileAccessDialog.FileAction.Delete, Form.ActiveForm);
						}
					
						// Extrahiere die Dateien
						m_template.ExtractFile(UserProfileColl.Current.ResumePath, elem);
					}
				}
			}
			// Directories are extracted after all single files have been handled.
			m_template.ExtractDirectorys(UserProfileColl.Current.ResumePath);
		}

		/// <summary>
		/// Extrahiert und speichert die mit <paramref name="file"/> gegebene Datei.
		/// </summary>
		/// <param name="file">
		/// Die Datei die extrahert werden sollte.
		/// </param>
		private void ExtractHTMLFile(
			TemplateConfig.File file)
		{
			// Lese den HTML Datenstrom
			m_htmlFile = m_template.GetTemplateFile(file);

			ReplaceResumeItems(file);

			// Speichere die Änderung
			m_template.SaveFile(UserProfileColl.Current.ResumePath + file.FileName, m_htmlFile);
		}

		private string GetApplicationPartOnlinePath(ApplicationPart appPart)
		{
			// Create the online path
			string onlinePath = "\\resume\\flv\\".Substring("\\resume\\flv\\".IndexOf('\\', 1) + 1);
			onlinePath = onlinePath.Replace('\\', '/');
			return onlinePath + appPart.Name + @".flv";
		}

		/// <summary>
		/// Ereset die Datei <param name="file"></param>.
		/// </summary>
		/// <param name="file">
		/// Die Datei die durchsucht werden sollte.
		/// </param>
		private void ReplaceResumeItems(
			TemplateConfig.File file)
		{
			// Ersetze #ITEM#'s
			foreach(TemplateConfig.Item itemElem in m_template.Config.Items.Values)
			{
				// Only items whose file list names this file are applied.
				if(itemElem.Files.Contains(file.Name))
				{
					if(itemElem.IsContendEnum)
					{
						ReplaceContendEnum(file, itemElem);
					}
					else if(itemElem.IsCSSItem)
					{
						ReplaceCSSPropertys(itemElem);
					}
				}
			}

			// ersetze #RESURCE_ITEM#'s
			foreach(TemplateConfig.ResourceItem item in m_template.Config.ResourceItems.Values)
			{
				// CRLF in resource text becomes <br />, so multi-line texts keep their breaks in
				// HTML.
				m_htmlFile = m_htmlFile.Replace(
					item.ContentName, 
					((string)m_template.LangResources[item.Name]).Replace("\r\n", "<br />"));	
			}
		}

		/// <summary>
		/// Ersetzt die ContendEnums.
		/// </summary>
		/// <param name="_file">
		/// Die zu durchsuchende Datei.
		/// </param>
		/// <param name="_item">
		/// Das das Vorkommen der ContendEnums beinhaltet.
		/// </param>
		private void ReplaceContendEnum(
			TemplateConfig.File _file, 
			TemplateConfig.Item _item)
		{
			// ersetze Hashtable-Places
			m_htmlFile = m_htmlFile.Replace("###ENCODING###", Template.Encoding.WebName);

			// Pointer auf das benutze Resume Objekt
			ProfileInfo info = UserProfileColl.Current.Info;

			string value = string.Empty;

			// Suche und ersetze den String
			switch (_item.ContentEnum)
			{
				case ContentEnum.RESUME_LANGUAGE:
				{
					value = m_template.CurrentLangResource.Name;
					break;
				}
				case ContentEnum.RESUME_TITLE:
				{
					value = info.Title;
					break;
				}
				case ContentEnum.RESUME_FILENAME:
				{
					if(info.DocumentPath != string.Empty)
					{
						string documentName = @"enclosures\" + info.DocumentName;

						// wenn der Anlagenlink vorhanden ist dann lösche noattachment.html
						TemplateConfig.File noAttachment = (TemplateConfig.File)m_template.Config.Files[TEMPLATE_FILE_NOATTACHMENT];
						// Once a document exists, a noattachment page left from an earlier run is
						// removed. The template only extracts that page when DocumentPath is
						// empty.
						if(File.Exists(UserProfileColl.Current.ResumePath + noAttachment.FileName))
						{
							m_fileAccessDialog.SourcePath		= UserProfileColl.Current.ResumePath + noAttachment.FileName;
							m_fileAccessDialog.Perform(FileAccessDialog.FileAction.Delete, Form.ActiveForm);
						}

						documentName = documentName.Replace('\\', '/');

						value = documentName;
					}
					else
					{
						// wenn kein Anlagendateiname dann verlinke die Datei noattachment.html
						TemplateConfig.File noAttachment = (TemplateConfig.File)m_template.Config.Files[TEMPLATE_FILE_NOATTACHMENT];
						string noAttachmentPdf = noAttachment.FileName;

						value = noAttachmentPdf;
					}
					break;
				}
				case ContentEnum.RESUME_DOCUMENT_TYPE:
				{
					string enclosureType = string.Empty;

					if(info.DocumentPath != string.Empty)
					{
						// Bestimme den Dateityp der Anlagen Datei
						enclosureType = Path.GetExtension(info.DocumentPath).Substring(1);
					}
					value = enclosureType;
					break;
				}
				case ContentEnum.RESUME_VIDEOS_COUNT:
				{
					value = UserProfileColl.Current.AppCollection.CompressedFiles.ToString();
					break;
				}
				case ContentEnum.LASTN_TEXT:
				{
					value = info.LastName;
					break;
				}
				case ContentEnum.NAME_TEXT:
				{
					value = info.Name;
					break;
				}
				case ContentEnum.VIDEO_LINKS:
				{
					CreateLinks(_item);
					// Danach muss der String ersetzt sein!
					return;
				}
				case ContentEnum.VIDEO_FILENAME:
				{
					if(UserProfileColl.Current.AppCollection.CompressedFiles > 0)
					{
						// Serchableite naches Video
						foreach(ApplicationPart app in UserProfileColl.Current.AppCollection.Files)
						{
							// is the file compressed?
							if(app.Compressed)
							{
								// Create the online path
								value = GetApplicationPartOnlinePath(app);
								// Leaves the loop at the first compressed part, so only that video
								// is linked.
								break;
							}
						}

						// wenn Video vorhanden ist dann lösche novideo.html
						TemplateConfig.File noVideo = (TemplateConfig.File)m_template.Config.Files[TEMPLATE_FILE_NOVIDEO];
						// With at least one video, a novideo page left from an earlier run is
						// removed. _GenerateResume only extracts that page when there are no
						// compressed videos.
						if(File.Exists(UserProfileColl.Current.ResumePath + noVideo.FileName))
						{
							m_fileAccessDialog.SourcePath		= UserProfileColl.Current.ResumePath + noVideo.FileName;
							m_fileAccessDialog.Perform(FileAccessDialog.FileAction.Delete, Form.ActiveForm);
						}
					}
					else
					{
						// wenn kein Video vorhanden ist dann verlinke die Datei novideo.html
						TemplateConfig.File noVideo = (TemplateConfig.File)m_template.Config.Files[TEMPLATE_FILE_NOVIDEO];
						value = noVideo.FileName;


						// Ersetzt den Flash-Bereich durch einen Iframe auf novideo.html.
						m_htmlFile = m_htmlFile.Replace("changeVideo(0", "// changeVideo(0");
						// The div is found only if its inner text uses just the characters in this
						// class. Any other content, such as digits, means no match, and the flash
						// div then stays in the page.
						Regex flashContent = new Regex(@"(\s*)(?<DIV><div\sid=""flashcontent"">[\s\<\>a-z#_/="":.,]*</div>)", RegexOptions.Compiled | RegexOptions.IgnoreCase | RegexOptions.ExplicitCapture | RegexOptions.CultureInvariant);
						Match match = flashContent.Match(m_htmlFile);
						Group group = match.Groups["DIV"];

						if(group.Success)
						{
							m_htmlFile = m_htmlFile.Replace(group.Captures[0].Value, @"<iframe src=""novideo.html""></iframe>");
						}
					}
					break;
				}
				case ContentEnum.ATTACHMENT_LINKS:
				{
					foreach(TemplateConfig.Link link in m_template.Config.Links.Values)
					{
						if(link.File == _file.Name && link.Type == LinkType.ATTACHMENT)
						{
							if(link.Format == null)
							{
								throw new TemplateException("No format for LinkType.ATTACHMENT available!", m_template.TemplatePath);
							}
							CreateAttachmentLinks(link, _item);
						}
					}
					// CreateAttachmentLinks does its own replacement for each matching link, so
					// the final Replace is skipped here too.
					return;
				}
				case ContentEnum.PLAYER_NAME:
				{
					// The placeholder is already gone after this line. The final Replace with an
					// empty value then finds nothing to change.
					m_htmlFile = m_htmlFile.Replace(_item.ContentName, FlashPlayerName);
					break;
				}
			}

			// Ersetze Vorkommen
			m_htmlFile = m_htmlFile.Replace(_item.ContentName, value);
		}
		
		/// <summary>
		/// Ersetzt die CSS-Eigenschaften.
		/// </summary>
		/// <param name="item">
		/// Das das Vorkommen der ContendEnums beinhaltet.
		/// </param>
		private void ReplaceCSSPropertys(
			TemplateConfig.Item item)
		{
			TemplateData templateData = UserProfileColl.Current.Info.ResumeData.CurrentTemplateData;

			// The iframe height is computed from the video count. All other CSS items take their
			// values straight from the template data.
			if(item.Name != CSS_PROPERTY_IFRAMEHEIGHT)
			{
				// ersetze String
				string value = string.Empty;

				switch(item.ItemType)
				{
					case ItemType.WebFont:
					{
						WebFont font = templateData.WebFont;
						value = font.Value;
						break;
					}
					case ItemType.HTMLColor:
					{
						if(item.Name == CSS_PROPERTY_FONTCOLOR)
						{
							value = StyleSheet.GetHtmlColor(templateData.VideoForegroundColor);
						}
						else if(item.Name == CSS_PROPERTY_BGCOLOR1)
						{
							value = StyleSheet.GetHtmlColor(templateData.TitleBackgroundColor);
						}
						else if(item.Name == CSS_PROPERTY_BGCOLOR2)
						{
							value = StyleSheet.GetHtmlColor(templateData.VideoBackgroundColor);
						}
						break;
					}
					case ItemType.HTMLSize:
					{
						value = (new HTMLSize(HTMLSize.RelativeSize.Pixel, Convert.ToInt32(templateData.WebFontSize))).GetValue(true);
						break;
					}
				}

				// Ersetze Vorkommen
				m_htmlFile = m_htmlFile.Replace(item.ContentName, value);
			}
			else if(item.Name == CSS_PROPERTY_IFRAMEHEIGHT)
			{
				// Skalieren der Iframe-Höhe
				ApplicationFiles files = UserProfileColl.Current.AppCollection;
				Font font = new Font(templateData.WebFont.Font.Name, templateData.WebFontFloatSize);
				StringBuilder strsize = new StringBuilder();
				byte i;
				// One "Z" line per compressed video. The string is only measured, never written,
				// so the frame grows with the number of video links.
				for(i = 0; i < files.CompressedFiles; i++)
				{
					strsize.Append("Z" + Environment.NewLine);
				}

				Size size;
				// A throwaway control supplies the Graphics for MeasureString. Both are disposed
				// right after measuring.
				using(Control ctrl = new Control()) 
				{
					using(Graphics g = ctrl.CreateGraphics()) 
					{
						size = g.
							MeasureString(strsize.ToString(), 
										font)
							.ToSize();
					}
				}
				// Abzug von 3 Pixeln wegen /n's
				int height = (int.Parse(item.MinValue) + size.Height) - (3 * files.CompressedFiles);
				m_htmlFile = m_htmlFile.Replace(item.ContentName, 
					(new HTMLSize(HTMLSize.RelativeSize.Pixel, height).GetValue(true)));
			}
		}

		/// <summary>
		/// Ersetzt die Attachment-Links.
		/// </summary>
		/// <param name="enclosureName">
		/// Dateinam der Anlage.
		/// </param>
		/// <param name="format">
		/// Das Format des Links.
		/// </param>
		private void AddAttachmentLink(string enclosureName, string format)
		{
			m_enclosuresMatch	= m_enclosureRegex.Match(enclosureName);

			// Format arguments: {0} is the path under "enclosures", {1} the name without extension
			// and {2} the extension. "cv.pdf" gives "enclosures\cv.pdf", "cv" and "pdf"; the
			// backslash is turned into a slash later. A name with no dot does not match, so {1}
			// and {2} become empty.
			m_links += string.Format(
				NumberFormatInfo.CurrentInfo, 
				format,
				@"enclosures\" + enclosureName,
				m_enclosuresMatch.Groups["FileName"].Value,
				m_enclosuresMatch.Groups["Extention"].Value);
		}

		/// <summary>
		/// Erstellt die für das Template benötigten Attachment-Links.
		/// </summary>
		/// <param name="link">
		/// Der Link.
		/// </param>
		/// <param name="item">
		/// Das das Vorkommen der ContendEnums beinhaltet.
		/// </param>
		private void CreateAttachmentLinks(
			TemplateConfig.Link link,
			TemplateConfig.Item item)
		{
			// This runs only when the page contains the enum name itself. Otherwise m_links and
			// the placeholder are left untouched.
			if(m_htmlFile.IndexOf(ContentEnum.ATTACHMENT_LINKS.ToString()) > -1)
			{
				m_enclosuresList = new string[UserProfileColl.Current.Info.ResumeData.AttachmentList.Count];
				byte i = 0;
				
				foreach(string docName in UserProfileColl.Current.Info.ResumeData.AttachmentList)
				{
					m_enclosuresList[i++] = docName;
				}
		
				m_links = string.Empty;

				// The main document link is written only when there is at least one attachment. It
				// comes first, and each attachment follows on its own line.
				if(m_enclosuresList.Length > 0)
				{
					// Anschreiben des enclosure/Anlagen Pdf-Datei
					AddAttachmentLink(UserProfileColl.Current.Info.DocumentName, link.Format);

					for(i = 0; i < m_enclosuresList.Length; i++)
					{
						m_links += Environment.NewLine;

						// Anschreiben der enclosure/Anlagen Datei
						AddAttachmentLink(m_enclosuresList[i], link.Format);
					}
				}
				m_links = m_links.Replace('\\', '/');

				m_htmlFile = m_htmlFile.Replace(item.ContentName, m_links);
			}
		}

		/// <summary>
		/// Erstellt die für das Template benötigten HTML-Links.
		/// </summary>
		/// <param name="item">
		/// Das das Vorkommen der ContendEnums beinhaltet.
		/// </param>
		private void CreateLinks(
			TemplateConfig.Item item)
		{
			if(m_htmlFile.IndexOf(item.ContentName) > -1)
			{
				m_links = string.Empty;
				string format = null;
				byte videoNumber = 0;

				// Only the first VIDEO link in the config supplies the format. If there is none,
				// the method throws instead of leaving the placeholder in place.
				foreach(TemplateConfig.Link link in m_template.Config.Links.Values)
				{
					if(link.Type == LinkType.VIDEO)
					{
						format = link.Format;
						break;
					}
				}

				if(format == null)
				{
					throw new TemplateException("No format for LinkType.VIDEO available!", m_template.TemplatePath);
				}

				foreach(ApplicationPart app in UserProfileColl.Current.AppCollection.Files)
				{
					// is the file compressed?
					if(app.Compressed)
					{
						// Format arguments: {0} is the zero-based index read before the increment,
						// {1} is the online path and {2} is the one-based label. C# evaluates
						// arguments left to right, so the first video "intro" gives 0,
						// "flv/intro.flv" and "1. intro".
						string videoLink = 

							String.Format(
								NumberFormatInfo.CurrentInfo, 
								format, 
								// Video Index
								videoNumber,			
								// Video Name
								GetApplicationPartOnlinePath(app),				
								// Video Information
								++videoNumber + ". " + app.Name
							);

						m_links += videoLink;

						if(videoNumber > 1)
						{
							m_links += Environment.NewLine;
						}
					}
				}
				m_links = m_links.Replace('\\', '/');
				m_htmlFile = m_htmlFile.Replace(item.ContentName, m_links);
			}
		}

		/// <summary>
		/// Generiert die index.html Datei.
		/// </summary>
		private void GenerateIndexFile(
			TemplateConfig.File file)
		{
			// Lösche die allten alle Videoseiten (wird hiermit nicht gebraucht)
			m_videoList = Directory.GetFiles(UserProfileColl.Current.ResumePath, "video*.html");
			foreach(string video in m_videoList)
			{
				m_fileAccessDialog.SourcePath		= video;
				m_fileAccessDialog.Perform(FileAccessDialog.FileAction.Delete, Form.ActiveForm);
			}

			// Lösche m_htmlFile
			m_htmlFile = string.Empty;

			// Lese den HTML Datenstrom aus dem Template
			m_htmlFile = m_template.GetTemplateFile(file);

			ReplaceResumeItems(file);

			// Speichere die Änderung
			m_template.SaveFile(UserProfileColl.Current.ResumePath + file.FileName, m_htmlFile);
		}

		/// <summary>
		/// Extrahiert einen FLV-Player.
		/// </summary>
		private void ExtractFLVPlayer()
		{
			// Extrahiere 240x180.swf/240x180_demo.swf aus der Assembly
			Assembly dll	= Assembly.GetExecutingAssembly();
			RessourceExtractor.ExtractFile(dll, RessourceExtractor.SearchResource(dll, FlashPlayerName),
				UserProfileColl.Current.ResumePath + FlashPlayerName);
			
			// Falls so ein Player vorhanden ist, dann lösche den.
			DeleteFLVPlayer("240x180.swf");
			DeleteFLVPlayer("240x180_demo.swf");
		}

		/// <summary>
		/// Löscht einen FLV-Player.
		/// </summary>
		/// <param name="player">
		/// Der Name des FLV-Player.
		/// </param>
		private void DeleteFLVPlayer(string player)
		{
			if(player != FlashPlayerName)
			{
				// Falls so ein Player vorhanden ist, dann lösche den.
				if(File.Exists(UserProfileColl.Current.ResumePath + player))
				{
					m_fileAccessDialog.SourcePath		= UserProfileColl.Current.ResumePath + player;
					m_fileAccessDialog.Perform(FileAccessDialog.FileAction.Delete, Form.ActiveForm);
				}
			}
		}
		#endregion


		#region private Fields
		/// <summary>
		/// Demo Modus
		/// </summary>
		bool				m_demoMode				;
		/// <summary>
		/// Der Name des benutzen Template.
		/// </summary>
		string				m_templateName			;
		/// <summary>
		/// Das verwendete Template.
		/// </summary>
		Template			m_template				;
		/// <summary>
		/// Der HTML Datenstrom der bearbeitet wird.
		/// </summary>
		string				m_htmlFile				;
		/// <summary>
		/// Ein temporärer String in das die Links eingefragen werden.
		/// </summary>
		string				m_links					;
		/// <summary>
		/// Die aktuelle Videoliste für die Index Datei.
		/// </summary>
		string[]			m_videoList				;
		/// <summary>
		/// Die aktuelle Attachmentsliste für die Index Datei.
		/// </summary>
		string[]			m_enclosuresList		;
		/// <summary>
		/// Stellt Ein/Auspacken realitiv zum <see cref="Data.UserData.ApplicationFiles"/> zur Verfügung.
		/// </summary>
		private FileAccessDialog	m_fileAccessDialog		;
		#endregion


		#region Private static Fields
		/// <summary>
		/// Zum Zugriff auf die einzelnen Pdf-<see cref="Data.UserData.ApplicationFiles"/>-Informationen.
		/// </summary>
		private Regex		m_enclosureRegex	= new Regex(@"(?<FileName>[^\#]+(?=\.(?<Extention>[\w]{0,8}))+)",
													RegexOptions.Compiled | RegexOptions.IgnoreCase | RegexOptions.ExplicitCapture
													);
		/// <summary>
		/// Zum Zugriff auf die einzelnen Pdf-<see cref="Data.UserData.ApplicationFiles"/>-Informationen.
		/// </summary>
		private Match		m_enclosuresMatch	= null;
		#endregion
		private bool		disposed			= false;
		private FileKeyGen	fileKeyGen			= null;
	}
}
