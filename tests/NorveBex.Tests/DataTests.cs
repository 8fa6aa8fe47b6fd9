using System.IO;
using NorveBex.Data;
using NorveBex.Data.UserData;
using Xunit;

namespace NorveBex.Tests
{
    public class DataTests
    {
        [Fact]
        public void UsedDiskSpaceSumsEveryFileBelowTheFolder()
        {
            var dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()));
            File.WriteAllBytes(Path.Combine(dir.FullName, "a.wmv"), new byte[100]);
            File.WriteAllBytes(Path.Combine(dir.CreateSubdirectory("resume").FullName, "b.flv"), new byte[23]);

            var wd = new WorkingDirectories { DirectoryInfo = dir };

            Assert.Equal(123, wd.UsedDiskSpace);
            Assert.Equal(123, wd.UsedDiskSpace);
            dir.Delete(true);
        }

        [Fact]
        public void ExamplesWithABlankLineStillReplaceThoseOfTheLanguage()
        {
            var data = new NesessaryUserData();
            data.FillAppExamples("de", new[] { "Alt|alt" });

            Assert.True(data.FillAppExamples("de", new[] { "Intro|intro", "" }));

            var examples = (ApplicationExamples)data.AppExamples["de"];
            Assert.Equal(1, examples.Count);
            Assert.Equal("intro", examples[0].Contend);
        }
    }
}
