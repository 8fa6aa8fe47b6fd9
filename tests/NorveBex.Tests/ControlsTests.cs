using System;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using NorveBex.Controls.Forms.Style;
using NorveBex.Templates;
using solmerel.NET.Common.Components;
using solmerel.NET.Components.FlatTabControl;
using Xunit;

namespace NorveBex.Tests
{
    public class ControlsTests
    {
        [Fact]
        public void RunStopButtonTogglesAndRaisesRunThenStop()
        {
            var button = new RunStopButton();
            // Records the order of the events, so the check below fails if stop comes before run
            // or either fires twice.
            string raised = "";
            button.OnRun += () => raised += "run,";
            button.OnStop += () => raised += "stop,";

            button.PerformClick();
            Assert.Equal(RunStopButtonStates.Stop, button.State);
            Assert.Equal("Stop", button.Text);
            button.PerformClick();
            Assert.Equal(RunStopButtonStates.Run, button.State);
            Assert.Equal("run,stop,", raised);
        }

        [Fact]
        public void DisabledRunStopButtonNeitherTogglesNorRaises()
        {
            var button = new RunStopButton { Enabled = false };
            bool raised = false;
            button.OnRun += () => raised = true;

            button.PerformClick();
            // A disabled button keeps its state and raises nothing.
            Assert.Equal(RunStopButtonStates.Run, button.State);
            Assert.False(raised);
        }

        [Fact]
        public void FileAccessDialogCopiesMovesAndDeletes()
        {
            string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            string a = Path.Combine(dir, "a.txt"), b = Path.Combine(dir, "b.txt"), c = Path.Combine(dir, "c.txt");
            File.WriteAllText(a, "x");
            // The source is read-only, so the copy and the final delete both run on a file with
            // that attribute.
            File.SetAttributes(a, FileAttributes.ReadOnly);

            using (var fad = new FileAccessDialog())
            {
                fad.SourcePath = a; fad.DestPath = b;
                Assert.True(fad.Perform(FileAccessDialog.FileAction.Copy, null));
                fad.SourcePath = b; fad.DestPath = c;
                Assert.True(fad.Perform(FileAccessDialog.FileAction.Move, null));
                // The copy left a in place, and b has already been moved to c, so only a is
                // deleted here.
                fad.SourcePath = a;
                Assert.True(fad.Perform(FileAccessDialog.FileAction.Delete, null));
            }
            Assert.Equal(new[] { c }, Directory.GetFiles(dir));
            Directory.Delete(dir, true);
        }

        [Fact]
        public void FileAccessDialogOverwritesOnlyWhenAllowed()
        {
            string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            string a = Path.Combine(dir, "index.html"), b = Path.Combine(dir, "resume.html");
            File.WriteAllText(a, "new");
            File.WriteAllText(b, "old");

            using (var fad = new FileAccessDialog { SourcePath = a, DestPath = b })
            {
                // Renaming onto an existing file throws until both OverwriteDestFile and
                // ForceOverwrite are set.
                Assert.Throws<IOException>(() => fad.Perform(FileAccessDialog.FileAction.Rename, null));
                fad.OverwriteDestFile = fad.ForceOverwrite = true;
                Assert.True(fad.Perform(FileAccessDialog.FileAction.Rename, null));

                // a copy onto itself is refused and the file kept, not deleted as the old destination
                fad.SourcePath = b;
                // Every dialog shown is answered with Cancel, and nothing may remain after the
                // exception.
                Assert.Empty(MainWindowTests.Answer(() => Assert.Throws<IOException>(() => fad.Perform(FileAccessDialog.FileAction.Copy, null)), f => DialogResult.Cancel));
            }
            // The rename replaced the old b with the content of a.
            Assert.False(File.Exists(a));
            Assert.Equal("new", File.ReadAllText(b));
            Directory.Delete(dir, true);
        }

        [Fact]
        public void SkinnedTabControlSwitchesPages()
        {
            using (var form = new Form())
            {
                var tabs = new NorveBexTabControl();
                tabs.TabPages.Add(new FlatTabPage { Text = "Profil" });
                tabs.TabPages.Add(new FlatTabPage { Text = "Video" });
                form.Controls.Add(tabs);
                form.Show();
                int changed = 0;
                // Attached after Show, so only the switch below is counted.
                tabs.SelectedIndexChanged += (s, e) => changed++;

                tabs.SelectedIndex = 1;
                Assert.Equal(1, changed);
                Assert.Equal("Video", tabs.SelectedTab.Text);
            }
        }

        [Fact]
        public void ColorPreviewTextsFollowTheUICulture()
        {
            // The UI culture belongs to the thread the other tests share, so it is put back in the
            // finally block.
            CultureInfo before = Thread.CurrentThread.CurrentUICulture;
            try
            {
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("de-DE");
                var preview = new ColorPreview();
                Assert.Equal("Vorschau", preview.Controls[0].Text);

                Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-US");
                // Switching the culture alone changes nothing; SetControlsText reads the texts
                // again.
                preview.SetControlsText();
                Assert.Equal("Preview", preview.Controls[0].Text);
            }
            finally
            {
                Thread.CurrentThread.CurrentUICulture = before;
            }
        }
    }
}
