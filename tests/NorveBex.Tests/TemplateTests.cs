using System.Collections;
using System.Drawing;
using System.IO;
using System.Resources;
using System.Text;
using System.Xml;
using ICSharpCode.SharpZipLib.Zip;
using NorveBex.Templates;
using Xunit;

namespace NorveBex.Tests
{
    public class TemplateTests
    {
        // What Template, HTMLGenerator and GetDefaultTemplateSettings need from each default template.
        [Theory]
        [InlineData(1)]
        [InlineData(4)]
        [InlineData(22)]
        [InlineData(26)]
        [InlineData(28)]
        public void DefaultTemplateHoldsWhatTheGeneratorReads(int number)
        {
            // The default templates are embedded in the TemplateConfig assembly as resources named
            // template{number}.zip.
            var zip = new ZipFile(typeof(TemplateConfig).Assembly.GetManifestResourceStream($"template{number}.zip"));
            var config = new TemplateConfig(zip.GetInputStream(zip.GetEntry("template.xml")));

            Assert.NotNull(zip.GetEntry("preview.jpg"));
            foreach (TemplateConfig.File file in config.Files.Values)
                Assert.True(file.Name == "player" || zip.GetEntry(file.FileName) != null, file.FileName);
            foreach (TemplateConfig.Item item in config.Items.Values)
                foreach (string name in item.Files)
                    Assert.True(config.Files.ContainsKey(name), item.Name);
            foreach (TemplateConfig.Resource resource in config.Resources.Values)
            {
                var strings = new Hashtable();
                // Hashtable.Add throws on a duplicate key, so a resx file with a repeated name
                // fails here.
                foreach (DictionaryEntry e in new ResXResourceReader(zip.GetInputStream(zip.GetEntry(resource.FileName))))
                    strings.Add(e.Key, e.Value);
                foreach (TemplateConfig.ResourceItem ri in config.ResourceItems.Values)
                    Assert.True(strings.ContainsKey(ri.Name), resource.Name + " " + ri.Name);
            }
            Assert.True(config.Resources.ContainsKey("de-DE") && config.Resources.ContainsKey("en-US"));

            var font = ((TemplateConfig.Item)config.Items["font-family"]).DefaultValue;
            // Font falls back to another family when the name is not installed, so equal names
            // mean the default font exists on this machine.
            Assert.Equal(font, new Font(font, 8.25f).Name);
            // Parsing throws unless the default size is a whole number from 0 to 255.
            byte.Parse(((TemplateConfig.Item)config.Items["font-size"]).DefaultValue);
            foreach (var color in new[] { "font-color", "bg-color1", "bg-color2" })
                Assert.Equal(3, ((TemplateConfig.Item)config.Items[color]).DefaultValue.Split(';').Length);
            int.Parse(((TemplateConfig.Item)config.Items["iframeheight"]).MinValue);
        }

        [Fact]
        public void OldTemplateConfigEndsInNullReference()
        {
            var old = new MemoryStream(Encoding.UTF8.GetBytes("<template><files /></template>"));

            // A template.xml that lacks the expected elements ends in a NullReferenceException;
            // this test pins that outcome.
            Assert.Throws<System.NullReferenceException>(() => new TemplateConfig(old));
        }

        [Fact]
        public void LogUpdateIsUpToDateAndCleanRoundTripThroughLogXml()
        {
            var dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName + "/";
            var page = new FileInfo(dir + "index.html");
            File.WriteAllText(page.FullName, "a");
            var other = new FileInfo(dir + "cv.pdf");
            File.WriteAllText(other.FullName, "b");

            var log = new Log(dir);
            log.Update(log.GetLogItem(page), page, "/cv/index.html");
            // A null item makes Update add a new entry.
            log.Update(null, other, "/cv/x1.pdf");
            log.Remove(log.GetLogItem("/cv/x1.pdf"));

            var xml = new XmlDocument();
            xml.Load(dir + "log.xml");
            var first = xml.DocumentElement.FirstChild.Attributes;
            // Within each entry, path must come before onlinePath.
            Assert.Equal(new[] { "path", "onlinePath" }, new[] { first[0].Name, first[1].Name });

            // A new Log reads the entries back from log.xml.
            log = new Log(dir);
            var item = log.GetLogItem(page);
            Assert.Equal("/cv/index.html", item.OnlinePath);
            // A lookup by file and a lookup by online path give the same entry object.
            Assert.Same(item, log.GetLogItem("/cv/index.html"));
            Assert.Null(log.GetLogItem(other));
            Assert.True(log.IsUpToDate(item));
            Assert.Equal(1, log.Clean());   // cv.pdf: in the folder, not in the log; log.xml aside

            File.AppendAllText(page.FullName, "changed");
            // A new FileInfo is used because FileInfo keeps the state it read first and would not
            // see the appended text.
            Assert.False(log.IsUpToDate(item, new FileInfo(page.FullName)));
            Assert.Equal(3, log.Clean());   // index.html's entry removed, and index.html and cv.pdf not held
            Assert.Null(new Log(dir).GetLogItem(page));
            Directory.Delete(dir, true);
        }
    }
}
