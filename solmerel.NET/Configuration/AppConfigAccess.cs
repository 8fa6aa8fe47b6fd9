#region

using System;
using System.Collections;
using System.Configuration;
using System.IO;
using System.Windows.Forms;
using System.Xml;

#endregion

namespace solmerel.NET.Configuration
{
    /// <summary>
    /// Klasse, um indirekt auf die App- bzw. Web.config für Desktop- respektive Web-Applikationen zuzugreifen.
    /// </summary>
    /// <remarks>
    ///   Diese Klasse ist unabhängig vom .Net-Hosting-Modell, d.h. sowohl für einen ASP.Net-Host, wie auch für einen Windows-Host einsetzbar.
    /// </remarks>
    public class AppConfigAccess
    {
        #region private Konstanten

        private const string ADD_STRING = "add";
        private const string VALUE_STRING = "value";
        private const string KEY_STRING = "key";

        #endregion

        #region private Felder

        /// <summary>
        /// Enthält die AppConfig-Sektion der aktuellen Operation.
        /// </summary>
        private static AppConfigSection currentAppConfigSection;

        /// <summary>
        ///  Enthält eine XML-Repräsentation der AppConfig-Datei.
        /// </summary>
        private static XmlDocument appconfigDocument;

        /// <summary>
        /// Enthält das Root-XML-Element der aktuellen Konfigurations-Datei.
        /// </summary>
        private static XmlElement configurationElement;

        // Diese Deklarationen dienen der GC-Optimierung
        #region GC-Declarations

        private static XmlNodeList configSectionList;
        private static XmlElement configSectionsElement;
        private static XmlElement currentConfigElement;
        private static XmlElement dictionaryElement;
        private static bool nodeExists;
        private static IEnumerator KeyIterator;

        #endregion

        #endregion

        #region internal Eigenschaften

        /// <summary>
        /// Liefert den Pfad und Namen der aktuellen Konfigurations-Datei.
        /// </summary>
        private static string appConfigName
        {
            get
            {
                // The config name is the product name cut at the registered-trademark sign, or the
                // full name when the sign is absent.
                var seperatorPos = Application.ProductName.IndexOf('®');

                if (seperatorPos == -1)
                    seperatorPos = Application.ProductName.IndexOf('®');

                if (seperatorPos == -1)
                    seperatorPos = Application.ProductName.Length;

                // For example a product name "Tool®" gives StartupPath plus "Tool.exe.config".
                return Application.StartupPath + Path.DirectorySeparatorChar +
                   Application.ProductName.Substring(0, seperatorPos) + ".exe.config";
            }
        }

        #endregion

        #region private Methoden

        /// <summary>
        /// Prüft, ob eine Konfigurations-Sektion im App.Config bzw. Web.Config definiert ist.
        /// </summary>
        /// <returns>True, wenn die Sektion <c>configSectionName</c> gefunden wurde, andeernfalls false.</returns>
        private static bool checkConfigSections()
        {
            // Only a direct section child of configSections counts; sections inside sectionGroup
            // elements are not found.
            configSectionList = appconfigDocument.SelectNodes("configuration/configSections/*");

            if (configSectionList.Count > 0)
                foreach (XmlNode node in configSectionList)
                    if (node.Name == "section" && node.Attributes["name"].Value == currentAppConfigSection.SectionName)
                        return true;

            return false;
        }

        
        /// <summary>
        /// Konvertiert das Document in eine XML-Repräsentation.
        /// </summary>
        private static void loadDocument()
        {
            try
            {
                // The document is loaded once per process and then kept; later changes to the file
                // on disk are not read again.
                if (appconfigDocument == null)
                {
                    appconfigDocument = new XmlDocument();
                    // With no resolver, external DTDs and entities in the config file are not
                    // fetched.
                    appconfigDocument.XmlResolver = null;

                    if (File.Exists(appConfigName))
                    {
                        appconfigDocument.Load(appConfigName);
                        configurationElement = appconfigDocument.DocumentElement;
                    }
                    else
                        throw new FileNotFoundException("Die AppConfig könnte nicht gefunden werden.", appConfigName);
                }

                // The section element is looked up again only when the requested section differs
                // from the last one used.
                if (currentConfigElement == null || (currentConfigElement != null && currentConfigElement.Name != currentAppConfigSection.SectionName))
                {
                    // Jedesmal wenn eine Interaktion mit einem Konfigurations-Element erfolgt, wird die Existenz der gewünschten Konfigurations-Sektion überprüft.
                    if (!checkConfigSections())
                        createConfigSection();

                    // currentConfigElement ermitteln, wenn die gewünschte Sektion existiert.
                    currentConfigElement = (XmlElement) configurationElement.GetElementsByTagName(currentAppConfigSection.SectionName)[0];
                }
            }
            catch (FileNotFoundException)
            {
                throw;
            }
            catch (Exception ex)
            {
                // Every other failure is wrapped so callers see one ConfigurationException kind; a
                // missing file keeps its own exception.
                throw new ConfigurationException("Fehler beim lesen der AppConfig", ex, appConfigName, 2);
            }
        }

        /// <summary>
        /// Legt ein Element vom Typ SectionElement an, falls es noch nicht existiert.
        /// </summary>
        private static void createSectionElement()
        {
            nodeExists = false;

            if (appconfigDocument.SelectNodes("configuration/configSections").Count == 0)
            {
                configSectionsElement = appconfigDocument.CreateElement("configSections");
                // configSections is put first, since the config system expects it as the first
                // child of configuration.
                configurationElement.PrependChild(configSectionsElement);
            }
            else
                configSectionsElement = (XmlElement)appconfigDocument.SelectSingleNode("configuration/configSections");

            foreach (XmlNode node in configSectionsElement.GetElementsByTagName("section"))
                if (node.Value == currentAppConfigSection.SectionName)
                {
                    nodeExists = true;
                    break;
                }

            if (!nodeExists)
            {
                currentConfigElement = appconfigDocument.CreateElement("section");
                currentConfigElement.SetAttribute("name", currentAppConfigSection.SectionName);
                currentConfigElement.SetAttribute("type", currentAppConfigSection.SectionTypeName);
                // Written as a self-closing tag.
                currentConfigElement.IsEmpty = true;

                configSectionsElement.AppendChild(currentConfigElement);
            }
        }

        /// <summary>
        /// Legt eine Konfigurations-Sektion im App.Config bzw. Web.Config an.
        /// </summary>
        private static void createConfigElement()
        {
            // nodeExists is not reset per key below, so once one key is found, the keys after it
            // are not added.
            nodeExists = false;

            // The new section element is always added at the end of the root element.
            currentConfigElement = appconfigDocument.CreateElement(currentAppConfigSection.SectionName);
            configurationElement.AppendChild(currentConfigElement);

            if (currentAppConfigSection.SectionHandlerType == AppConfigSectionHandlerType.SingleTag)
            {
                // In SingleTag mode each key becomes an attribute of the section element with an
                // empty value.
                KeyIterator = currentAppConfigSection.KeyIterator;
                while (KeyIterator.MoveNext())
                    if (currentConfigElement.Attributes[(string)KeyIterator.Current] == null)
                        currentConfigElement.SetAttribute((string)KeyIterator.Current, string.Empty);
            }
            else
            {
                KeyIterator = currentAppConfigSection.KeyIterator;
                while (KeyIterator.MoveNext())
                {
                    foreach (XmlNode node in currentConfigElement.GetElementsByTagName(ADD_STRING))
                        if (node.Attributes[KEY_STRING].Value == (string)KeyIterator.Current)
                        {
                            nodeExists = true;
                            break;
                        }

                    if (!nodeExists)
                    {
                        // In Dictionary mode each key becomes an add element with key and empty
                        // value attributes.
                        dictionaryElement = appconfigDocument.CreateElement(ADD_STRING);
                        dictionaryElement.SetAttribute(KEY_STRING, (string)KeyIterator.Current);
                        dictionaryElement.SetAttribute(VALUE_STRING, string.Empty);
                        dictionaryElement.IsEmpty = true;

                        currentConfigElement.AppendChild(dictionaryElement);
                    }
                }
            }
        }

        /// <summary>
        /// Legt eine Konfigurations-Sektion im App.Config bzw. Web.Config an.
        /// </summary>
        private static void createConfigSection()
        {     
            createSectionElement();

            createConfigElement();

            // Saved at once, so the new section is also on disk before the value is read.
            appconfigDocument.Save(appConfigName);
        }

        #endregion

        #region öffentliche Methoden

        /// <summary>
        /// Methode zum Lesen eines Wertes aus dynamischen Sektionen im App.Config bzw. Web.Config.
        /// </summary>
        /// <param name="appConfigSection">Die App.Config bzw. Web.Config - Sektion, auf die zugegriffen werden soll.</param>
        /// <param name="Key">Der Schlüssel, unter welchem der gewünschte Wert erfragt werden soll.</param>
        /// <param name="DefaultValue">Der Rückgabewert, falls kein Wert unter dem angegebenen Schlüssel gefunden wird.</param>
        /// <returns>Ein Wert des Typs String, welcher unter dem in Key angegebenen Schlüssel in der App.Config/Web.Config gefunden wurde.</returns>
        public static string GetStringConfigValue(AppConfigSection appConfigSection, string Key, string DefaultValue)
        {
            if (appConfigSection == null)
                throw new ArgumentNullException("configSection", "Es wurde keine Configurations-Sektion angegeben!");

            // The shared static fields are changed under this lock; every access must run inside
            // it.
            lock (typeof (AppConfigAccess))
            {
                // Must be set before loadDocument, which reads the current section.
                currentAppConfigSection = appConfigSection;

                loadDocument();

                // An empty stored value counts as missing and gives DefaultValue back.
                if (currentAppConfigSection.SectionHandlerType == AppConfigSectionHandlerType.SingleTag)
                    return (currentConfigElement.Attributes[Key] != null && currentConfigElement.Attributes[Key].Value != string.Empty) ? currentConfigElement.Attributes[Key].Value : DefaultValue;
                else
                {
                    foreach (XmlElement node in currentConfigElement.SelectNodes(ADD_STRING))
                        if (node.Attributes[KEY_STRING].Value == Key && node.Attributes[VALUE_STRING].Value != string.Empty)
                            return node.Attributes[VALUE_STRING].Value;

                    // Also returned when the key is present but its value is empty.
                    return DefaultValue;
                }
            }
        }
        
        /// <summary>
        /// Methode zum Schreiben eines Wertes in dynamische Sektionen im App.Config bzw. Web.Config.
        /// </summary>
        /// <param name="appConfigSection">Die App.Config bzw. Web.Config - Sektion, auf die zugegriffen werden soll.</param>
        /// <param name="Key">Der Schlüssel, unter welchem der Wert gespeichert werden soll.</param>
        /// <param name="Value">Der zu speichernde Wert.</param>
        public static void SetStringConfigValue(AppConfigSection appConfigSection, string Key, string Value)
        {
            if (appConfigSection == null)
                throw new ArgumentNullException("configSection", "Es wurde keine Configurations-Sektion angegeben!");

            lock (typeof (AppConfigAccess))
            {
                currentAppConfigSection = appConfigSection;

                loadDocument();

                if (currentAppConfigSection.SectionHandlerType == AppConfigSectionHandlerType.SingleTag)
                    currentConfigElement.SetAttribute(Key, Value);
                else
                {
                    nodeExists = false;
                    foreach (XmlElement node in currentConfigElement.SelectNodes(ADD_STRING))
                        if (node.Attributes[KEY_STRING].Value == Key)
                        {
                            node.Attributes[VALUE_STRING].Value = Value;
                            nodeExists = true;
                            break;
                        }

                    if (!nodeExists)
                    {
                        dictionaryElement = appconfigDocument.CreateElement(ADD_STRING);
                        dictionaryElement.SetAttribute(KEY_STRING, Key);
                        dictionaryElement.SetAttribute(VALUE_STRING, Value);
                        dictionaryElement.IsEmpty = true;

                        currentConfigElement.AppendChild(dictionaryElement);
                    }
                }

                // Every write saves the whole document to disk.
                appconfigDocument.Save(appConfigName);
            }
        }

        #endregion
    }
}
