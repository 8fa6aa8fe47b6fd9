using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Resources;
using System.Text.RegularExpressions;
using System.Xml;
using NorveBex.Core;
using NorveBex.Core.Resources;
using Xunit;

namespace NorveBex.Tests
{
	public class CoreTests
	{
		[Fact]
		public void GetExTypeTakesTheTypeNameOutOfToString()
		{
			// A random file name in the temp folder does not exist, so opening it throws
			// FileNotFoundException.
			try { File.OpenRead(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())); }
			catch (FileNotFoundException ex)
			{
				Assert.Equal("System.IO.FileNotFoundException", ErrorMessages.GetExType(ex.ToString()));
			}
			// Also holds for an exception with an empty message.
			Assert.Equal("NorveBex.Core.NorveBexException", ErrorMessages.GetExType(new NorveBexException("").ToString()));
		}

		[Fact]
		public void LanguageResourcesAnswerInTheChosenLanguage()
		{
			try
			{
				ResourcesManager.SetCurrentCulture("de");
				Assert.Equal("Programm wird gestartet", LanguageResources.GetString("StartPhase.10"));
				ResourcesManager.SetCurrentCulture("en");
				Assert.Equal("Starting the program", LanguageResources.GetString("StartPhase.10"));
				Assert.Equal(new[] { "Please select a template first.", "Templates" }, LanguageResources.GetStringArray("Templates.03"));
			}
			finally
			{
				// Goes back to German however the asserts end.
				ResourcesManager.SetCurrentCulture("de");
			}
		}

		[Fact]
		public void EveryKeyTheTreeNamesExistsInGermanAndEnglish()
		{
			string root = AppDomain.CurrentDomain.BaseDirectory;
			// Climbs from the output folder to the one holding NorveBex.csproj; if there is none,
			// root becomes null and Path.Combine throws.
			while (!File.Exists(Path.Combine(root, "NorveBex.csproj")))
				root = Path.GetDirectoryName(root.TrimEnd(Path.DirectorySeparatorChar));
			Regex call = new Regex("LanguageResources\\s*\\.\\s*GetString(?:Array)?\\s*\\(\\s*\"([^\"]+)\"\\s*\\)");
			// Also finds keys passed without a direct call, such as "Templates.03": a capitalised
			// word, a dot and two digits.
			Regex numbered = new Regex("\"([A-Z][A-Za-z]*\\.\\d\\d)\"");
			HashSet<string> keys = new HashSet<string>();
			foreach (string file in new[] { "NorveBex", "solmerel.NET" }.SelectMany(d => Directory.GetFiles(Path.Combine(root, d), "*.cs", SearchOption.AllDirectories)))
			{
				string text = File.ReadAllText(file);
				foreach (Match m in call.Matches(text).Cast<Match>().Concat(numbered.Matches(text).Cast<Match>()))
					keys.Add(m.Groups[1].Value);
			}
			// Guards against the regexes finding nothing, which would make the checks below pass
			// trivially.
			Assert.True(keys.Count > 100);

			ResourceManager manager = new ResourceManager(typeof(LanguageResources));
			foreach (string culture in new[] { "", "en" })
			{
				// "" is the neutral culture; with fallback to parent cultures turned off, each
				// language is checked on its own.
				ResourceSet set = manager.GetResourceSet(new CultureInfo(culture), true, false);
				Assert.Equal("", string.Join(" ", keys.Where(k => set.GetString(k) == null)));
			}
		}

		[Fact]
		public void WriteErrorLogAppendsEntries()
		{
			string log = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "NorveBex", "ErrorLog.xml");
			// The log may already hold entries, so only the two written here are checked.
			int before = File.Exists(log) ? count(log) : 0;

			XMLExecuter.WriteErrorLog("System.Exception", "first", "details 1");
			// The markup characters must be escaped and read back unchanged.
			XMLExecuter.WriteErrorLog("System.IO.IOException", "second <&>", "details 2");

			XmlDocument doc = new XmlDocument();
			doc.Load(log);
			XmlNodeList errors = doc.SelectNodes("/ErrorLog/Error");
			Assert.Equal(before + 2, errors.Count);
			Assert.Equal("first", errors[before]["Message"].InnerText);
			Assert.Equal("System.IO.IOException", errors[before + 1]["Type"].InnerText);
			Assert.Equal("second <&>", errors[before + 1]["Message"].InnerText);
			Assert.Equal("details 2", errors[before + 1]["Details"].InnerText);
		}

		private static int count(string log)
		{
			XmlDocument doc = new XmlDocument();
			doc.Load(log);
			return doc.SelectNodes("/ErrorLog/Error").Count;
		}
	}
}
