using System;
using System.IO;
using System.Xml;
using System.Collections;
using System.Collections.Specialized;
using System.Globalization;

namespace NorveBex.Templates {
	/// <summary>
	/// Konfiguration einer Vorlage, gelesen aus der "template.xml" des Zip-Archivs:
	/// &lt;template&gt; mit den Listen &lt;files&gt;, &lt;items&gt;, &lt;resourceItems&gt;,
	/// &lt;resources&gt; und &lt;links&gt;.
	/// Fehlt eine Liste oder ein Pflichtattribut (ungültige oder alte Konfiguration),
	/// endet das Laden in einer NullReferenceException.
	/// </summary>
	public class TemplateConfig {

		#region Nested Types
		/// <summary>
		/// Eine Datei der Vorlage: &lt;file name="index" fileName="index.html" hasVars="true" /&gt;
		/// </summary>
		public class File {
			private readonly string name;
			private readonly string fileName;
			private readonly bool hasVars;

			/// <summary>
			/// Der Name der Datei (index, stylesheet, novideo, noattachment, player …).
			/// </summary>
			public string Name {
				get { return name; }
			}

			/// <summary>
			/// Der Dateiname im Archiv und im Lebenslaufordner.
			/// </summary>
			public string FileName {
				get { return fileName; }
			}

			/// <summary>
			/// Ob die Datei Platzhalter enthält, die ersetzt werden.
			/// </summary>
			public bool HasVars {
				get { return hasVars; }
			}

			internal File(XmlNode node) {
				name = node.Attributes["name"].Value;
				fileName = node.Attributes["fileName"].Value;
				hasVars = bool.Parse(node.Attributes["hasVars"].Value);
			}
		}

		/// <summary>
		/// Ein Platzhalter der Vorlage. Mit dem Attribut "enum" wird er durch Profildaten
		/// (ContentEnum), mit "type" durch eine CSS-Einstellung (ItemType) ersetzt:
		/// &lt;item name="font-size" content="###FONT_SIZE###" files="stylesheet" type="HTMLSize" default="12" editable="true" /&gt;
		/// </summary>
		public class Item {
			private readonly string name;
			private readonly string contentName;
			private readonly StringCollection files = new StringCollection();
			private readonly bool isContendEnum;
			private readonly ContentEnum contentEnum;
			private readonly bool isCSSItem;
			private readonly ItemType itemType;
			private readonly string defaultValue;
			private readonly string minValue;
			private readonly bool editable;

			/// <summary>
			/// Der Name des Platzhalters (z.B. font-family, bg-color1, iframeheight).
			/// </summary>
			public string Name {
				get { return name; }
			}

			/// <summary>
			/// Der Platzhalter, wie er in den Dateien steht.
			/// </summary>
			public string ContentName {
				get { return contentName; }
			}

			/// <summary>
			/// Die Namen der Dateien, in denen der Platzhalter ersetzt wird.
			/// </summary>
			public StringCollection Files {
				get { return files; }
			}

			public bool IsContendEnum {
				get { return isContendEnum; }
			}

			public ContentEnum ContentEnum {
				get { return contentEnum; }
			}

			public bool IsCSSItem {
				get { return isCSSItem; }
			}

			public ItemType ItemType {
				get { return itemType; }
			}

			/// <summary>
			/// Der Standardwert; Farben als "r;g;b". Null, wenn keiner angegeben ist.
			/// </summary>
			public string DefaultValue {
				get { return defaultValue; }
			}

			/// <summary>
			/// Der Mindestwert (Pixel), z.B. der Iframe-Höhe.
			/// </summary>
			public string MinValue {
				get { return minValue; }
			}

			/// <summary>
			/// Ob der Benutzer den Wert ändern darf.
			/// </summary>
			public bool Editable {
				get { return editable; }
			}

			internal Item(XmlNode node) {
				name = node.Attributes["name"].Value;
				contentName = node.Attributes["content"].Value;
				files.AddRange(node.Attributes["files"].Value.Split(','));

				string value = attribute(node, "enum");
				isContendEnum = value != null;
				if (isContendEnum)
					contentEnum = (ContentEnum)Enum.Parse(typeof(ContentEnum), value);

				value = attribute(node, "type");
				isCSSItem = value != null;
				if (isCSSItem)
					itemType = (ItemType)Enum.Parse(typeof(ItemType), value);

				defaultValue = attribute(node, "default");
				minValue = attribute(node, "min");
				editable = attribute(node, "editable") == "true";
			}
		}

		/// <summary>
		/// Ein Platzhalter für einen Text der Sprachressource:
		/// &lt;resourceItem name="Videos" content="###RES_VIDEOS###" /&gt;
		/// </summary>
		public class ResourceItem {
			private readonly string name;
			private readonly string contentName;

			/// <summary>
			/// Der Schlüssel in der Sprachressource (resx).
			/// </summary>
			public string Name {
				get { return name; }
			}

			/// <summary>
			/// Der Platzhalter, wie er in den Dateien steht.
			/// </summary>
			public string ContentName {
				get { return contentName; }
			}

			internal ResourceItem(XmlNode node) {
				name = node.Attributes["name"].Value;
				contentName = node.Attributes["content"].Value;
			}
		}

		/// <summary>
		/// Eine Sprachressource der Vorlage:
		/// &lt;resource name="de-DE" fileName="de-DE.resx" encoding="utf-8" /&gt;
		/// </summary>
		public class Resource {
			private readonly string name;
			private readonly string fileName;
			private readonly string encoding;

			/// <summary>
			/// Der Kulturname, z.B. "de-DE".
			/// </summary>
			public string Name {
				get { return name; }
			}

			/// <summary>
			/// Der Name der resx-Datei im Archiv.
			/// </summary>
			public string FileName {
				get { return fileName; }
			}

			/// <summary>
			/// Der Webname des Zeichensatzes der Sprache.
			/// </summary>
			public string Encoding {
				get { return encoding; }
			}

			internal Resource(XmlNode node) {
				name = node.Attributes["name"].Value;
				fileName = node.Attributes["fileName"].Value;
				encoding = node.Attributes["encoding"].Value;
			}

			/// <summary>
			/// Der Name der Sprache, wie ihn die Sprachauswahl zeigt.
			/// </summary>
			public override string ToString() {
				return new CultureInfo(name).NativeName;
			}
		}

		/// <summary>
		/// Das Format der Video- oder Anlagenlinks einer Datei:
		/// &lt;link file="index" type="VIDEO" format="…{0}…{1}…{2}…" /&gt;
		/// </summary>
		public class Link {
			private readonly string file;
			private readonly LinkType type;
			private readonly string format;

			/// <summary>
			/// Der Name der Datei (File.Name), in der die Links stehen.
			/// </summary>
			public string File {
				get { return file; }
			}

			public LinkType Type {
				get { return type; }
			}

			/// <summary>
			/// Das Format eines Links (string.Format), null, wenn keines angegeben ist.
			/// </summary>
			public string Format {
				get { return format; }
			}

			internal Link(XmlNode node) {
				file = node.Attributes["file"].Value;
				type = (LinkType)Enum.Parse(typeof(LinkType), node.Attributes["type"].Value);
				format = attribute(node, "format");
			}
		}
		#endregion

		#region Attributes
		private readonly Hashtable files = new Hashtable();
		private readonly Hashtable items = new Hashtable();
		private readonly Hashtable resourceItems = new Hashtable();
		private readonly Hashtable resources = new Hashtable();
		private readonly Hashtable links = new Hashtable();
		#endregion

		#region Attribute Access
		/// <summary>
		/// Die Dateien nach File.Name.
		/// </summary>
		public Hashtable Files {
			get { return files; }
		}

		/// <summary>
		/// Die Platzhalter nach Item.Name.
		/// </summary>
		public Hashtable Items {
			get { return items; }
		}

		/// <summary>
		/// Die Platzhalter der Sprachressourcen nach ResourceItem.Name.
		/// </summary>
		public Hashtable ResourceItems {
			get { return resourceItems; }
		}

		/// <summary>
		/// Die Sprachressourcen nach Resource.Name (Kulturname).
		/// </summary>
		public Hashtable Resources {
			get { return resources; }
		}

		/// <summary>
		/// Die Linkformate nach ihrer Reihenfolge in der Konfiguration.
		/// </summary>
		public Hashtable Links {
			get { return links; }
		}
		#endregion

		/// <summary>
		/// Lädt die Konfiguration aus dem Datenstrom der "template.xml".
		/// </summary>
		/// <param name="stream">Der Datenstrom.</param>
		public TemplateConfig(Stream stream) {
			XmlDocument doc = new XmlDocument();
			doc.Load(stream);
			XmlElement root = doc.DocumentElement;

			foreach (XmlNode node in root["files"].SelectNodes("file")) {
				File file = new File(node);
				files.Add(file.Name, file);
			}
			foreach (XmlNode node in root["items"].SelectNodes("item")) {
				Item item = new Item(node);
				items.Add(item.Name, item);
			}
			foreach (XmlNode node in root["resourceItems"].SelectNodes("resourceItem")) {
				ResourceItem resourceItem = new ResourceItem(node);
				resourceItems.Add(resourceItem.Name, resourceItem);
			}
			foreach (XmlNode node in root["resources"].SelectNodes("resource")) {
				Resource resource = new Resource(node);
				resources.Add(resource.Name, resource);
			}
			foreach (XmlNode node in root["links"].SelectNodes("link"))
				links.Add(links.Count, new Link(node));
		}

		/// <summary>
		/// Liefert den Wert des Attributs oder null, wenn es fehlt.
		/// </summary>
		private static string attribute(XmlNode node, string name) {
			XmlAttribute attribute = node.Attributes[name];
			return attribute == null ? null : attribute.Value;
		}
	}
}
