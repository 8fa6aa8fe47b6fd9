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
		/// Eine Datei der Vorlage: &lt;file name="index" fileName="index.html" hasVars="true" /&gt;.
		/// Name ist index, stylesheet, novideo, noattachment oder player; HasVars, ob die Datei
		/// Platzhalter enthält.
		/// </summary>
		public class File {
			public string Name { get; }
			public string FileName { get; }
			public bool HasVars { get; }

			internal File(XmlNode node) {
				Name = node.Attributes["name"].Value;
				FileName = node.Attributes["fileName"].Value;
				HasVars = bool.Parse(node.Attributes["hasVars"].Value);
			}
		}

		/// <summary>
		/// Ein Platzhalter (ContentName) in den Dateien Files. Mit dem Attribut "enum" wird er
		/// durch Profildaten (ContentEnum), mit "type" durch eine CSS-Einstellung (ItemType) ersetzt:
		/// &lt;item name="font-size" content="###FONT_SIZE###" files="stylesheet" type="HTMLSize" default="12" editable="true" /&gt;.
		/// DefaultValue (Farben als "r;g;b") und MinValue sind null, wenn sie fehlen.
		/// </summary>
		public class Item {
			public string Name { get; }
			public string ContentName { get; }
			public StringCollection Files { get; } = new StringCollection();
			public bool IsContendEnum { get; }
			public ContentEnum ContentEnum { get; }
			public bool IsCSSItem { get; }
			public ItemType ItemType { get; }
			public string DefaultValue { get; }
			public string MinValue { get; }
			public bool Editable { get; }

			internal Item(XmlNode node) {
				Name = node.Attributes["name"].Value;
				ContentName = node.Attributes["content"].Value;
				Files.AddRange(node.Attributes["files"].Value.Split(','));

				string value = attribute(node, "enum");
				IsContendEnum = value != null;
				if (IsContendEnum)
					ContentEnum = (ContentEnum)Enum.Parse(typeof(ContentEnum), value);

				value = attribute(node, "type");
				IsCSSItem = value != null;
				if (IsCSSItem)
					ItemType = (ItemType)Enum.Parse(typeof(ItemType), value);

				DefaultValue = attribute(node, "default");
				MinValue = attribute(node, "min");
				Editable = attribute(node, "editable") == "true";
			}
		}

		/// <summary>
		/// Ein Platzhalter für den Text Name der Sprachressource:
		/// &lt;resourceItem name="Videos" content="###RES_VIDEOS###" /&gt;
		/// </summary>
		public class ResourceItem {
			public string Name { get; }
			public string ContentName { get; }

			internal ResourceItem(XmlNode node) {
				Name = node.Attributes["name"].Value;
				ContentName = node.Attributes["content"].Value;
			}
		}

		/// <summary>
		/// Eine Sprachressource (resx im Archiv) mit dem Webnamen ihres Zeichensatzes:
		/// &lt;resource name="de-DE" fileName="de-DE.resx" encoding="utf-8" /&gt;
		/// </summary>
		public class Resource {
			public string Name { get; }
			public string FileName { get; }
			public string Encoding { get; }

			internal Resource(XmlNode node) {
				Name = node.Attributes["name"].Value;
				FileName = node.Attributes["fileName"].Value;
				Encoding = node.Attributes["encoding"].Value;
			}

			/// <summary>
			/// Der Name der Sprache, wie ihn die Sprachauswahl zeigt.
			/// </summary>
			public override string ToString() {
				return new CultureInfo(Name).NativeName;
			}
		}

		/// <summary>
		/// Das Format (string.Format, null, wenn es fehlt) der Video- oder Anlagenlinks der Datei File:
		/// &lt;link file="index" type="VIDEO" format="…{0}…{1}…{2}…" /&gt;
		/// </summary>
		public class Link {
			public string File { get; }
			public LinkType Type { get; }
			public string Format { get; }

			internal Link(XmlNode node) {
				File = node.Attributes["file"].Value;
				Type = (LinkType)Enum.Parse(typeof(LinkType), node.Attributes["type"].Value);
				Format = attribute(node, "format");
			}
		}
		#endregion

		#region Attribute Access
		/// <summary>
		/// Die Dateien nach File.Name.
		/// </summary>
		public Hashtable Files { get; } = new Hashtable();

		/// <summary>
		/// Die Platzhalter nach Item.Name.
		/// </summary>
		public Hashtable Items { get; } = new Hashtable();

		/// <summary>
		/// Die Platzhalter der Sprachressourcen nach ResourceItem.Name.
		/// </summary>
		public Hashtable ResourceItems { get; } = new Hashtable();

		/// <summary>
		/// Die Sprachressourcen nach Resource.Name (Kulturname).
		/// </summary>
		public Hashtable Resources { get; } = new Hashtable();

		/// <summary>
		/// Die Linkformate nach ihrer Reihenfolge in der Konfiguration.
		/// </summary>
		public Hashtable Links { get; } = new Hashtable();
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
				Files.Add(file.Name, file);
			}
			foreach (XmlNode node in root["items"].SelectNodes("item")) {
				Item item = new Item(node);
				Items.Add(item.Name, item);
			}
			foreach (XmlNode node in root["resourceItems"].SelectNodes("resourceItem")) {
				ResourceItem resourceItem = new ResourceItem(node);
				ResourceItems.Add(resourceItem.Name, resourceItem);
			}
			foreach (XmlNode node in root["resources"].SelectNodes("resource")) {
				Resource resource = new Resource(node);
				Resources.Add(resource.Name, resource);
			}
			foreach (XmlNode node in root["links"].SelectNodes("link"))
				Links.Add(Links.Count, new Link(node));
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
