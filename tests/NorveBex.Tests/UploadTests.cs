using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using NorveBex.Controls.Forms;
using NorveBex.Controls.TabUserControls;
using NorveBex.Core;
using NorveBex.Core.Resources;
using NorveBex.Data.UserData;
using NorveBex.Templates;
using solmerel.NET.Common.Components;
using Xunit;

namespace NorveBex.Tests
{
    // The user's own FTP host: Debian's pyftpdlib on 127.0.0.1 at a free port, one account, serving a fresh folder;
    // it takes in at most 4 MB a second, so a big file is still going up when a test stops the upload.
    public sealed class FtpServerFixture : IDisposable
    {
        /// <summary>
        /// Each fixture serves its own new folder under the temp path.
        /// </summary>
        public readonly string Root = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "ftp-" + Guid.NewGuid().ToString("N"))).FullName;
        public readonly int Port;
        readonly Process process;

        public FtpServerFixture()
        {
            // Port 0 makes the OS pick a free port; the listener is stopped again so the server
            // can bind to it.
            var free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            Port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            // The throttled data handler reads at most 4000000 bytes a second.
            process = Process.Start(new ProcessStartInfo("/usr/bin/python3", "-c \"from pyftpdlib import authorizers, handlers, servers; "
                + "h = handlers.FTPHandler; h.dtp_handler = handlers.ThrottledDTPHandler; h.dtp_handler.read_limit = 4000000; "
                + $"h.authorizer = authorizers.DummyAuthorizer(); h.authorizer.add_user('anna', 'geheim', '{Root}', perm='elradfmwMT'); "
                + $"servers.FTPServer(('127.0.0.1', {Port}), h).serve_forever()\"") { UseShellExecute = false, RedirectStandardError = true });
            // Standard error is drained and thrown away so the server can write to it without
            // filling the pipe.
            process.ErrorDataReceived += (s, e) => { };
            process.BeginErrorReadLine();
            // The loop tries to connect up to 50 times, 100 ms apart, about 5 s in all, until the
            // server accepts connections.
            for (int i = 0; i < 50; i++)
            {
                try { new TcpClient("127.0.0.1", Port).Close(); return; }
                catch (SocketException) { Thread.Sleep(100); }
            }
        }

        public void Dispose()
        {
            // serve_forever never returns, so the server is killed, and its exit is awaited before
            // its folder is deleted.
            process.Kill();
            process.WaitForExit();
            Directory.Delete(Root, true);
        }
    }

    // "Upload my résumé" through the upload tab as the main window joins it, on a profile whose résumé was never generated.
    [Collection("OnlineService")]
    public class UploadTests : IClassFixture<FtpServerFixture>, IDisposable
    {
        readonly FtpServerFixture ftp;
        readonly MainForm form;
        readonly UploadControl upload;
        readonly RunStopButton run;
        readonly UserProfile profile;
        readonly string remote;
        // captions and texts (Mono's MessageBoxForm keeps it in msgbox_text) of the message boxes shown meanwhile, each closed by the test
        readonly List<string> shown = new List<string>();
        /// <summary>
        /// A Windows Forms timer ticks only while this thread pumps messages, and Upload pumps
        /// them.
        /// </summary>
        readonly System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer { Interval = 100 };

        public UploadTests(FtpServerFixture ftp)
        {
            this.ftp = ftp;
            closer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                    if (f.Modal && f.Visible && f.DialogResult == DialogResult.None)
                    {
                        // When the form has no msgbox_text field, ?. gives null and only the
                        // caption is recorded.
                        shown.Add(f.Text + ": " + f.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)?.GetValue(f));
                        f.DialogResult = DialogResult.OK;
                    }
            };
            closer.Start();
            // xUnit creates a new test class for every test, so the previous main window is
            // disposed and GetInstance builds a new one.
            if (MainForm.InstanceExists) MainForm.GetInstance.Dispose();
            form = MainForm.GetInstance;
            form.InitSoap();
            form.InitDX();
            form.InitControls();
            Template.ExtractDefaultTemplates();
            ErrorMessages.MainForm = form;
            form.Show();
            Application.DoEvents();

            // The random six-character suffix keeps the profile names of different tests apart.
            profile = new UserProfile(new ProfileInfo("Anna", "Bewerbung" + Guid.NewGuid().ToString("N").Substring(0, 6), string.Empty, UserProfileColl.GetInstance.CreateProfileID()));
            UserProfileColl.GetInstance.Add(profile);
            foreach (string name in new[] { "Begruessung", "Werdegang" })
            {
                var part = new ApplicationPart(name, "") { Compressed = true, Length = 100 };
                // Each part file is 300000 bytes, and Bytes is set to match the file.
                File.WriteAllBytes(profile.WorkingDir.OutputDirectory + name + ".flv", new byte[300000]);
                part.Bytes = 300000;
                profile.AppCollection.Files.Add(part);
            }
            string pdf = Path.Combine(Path.GetTempPath(), "Zeugnis.pdf");
            File.WriteAllText(pdf, "%PDF-1.4");
            profile.AddAppEnclosure(new FileInfo(pdf));
            // Each profile uploads to its own folder, "/cv" followed by its ID.
            remote = "/cv" + profile.Info.ID;
            FTPData data = profile.Info.FTPData;
            data.Host = "127.0.0.1"; data.Port = ftp.Port; data.User = "anna"; data.Password = "geheim"; data.Directory = remote;
            form.ActivateTabPages(true);

            IMainForm main = form;
            upload = main.UploadControl;
            run = (RunStopButton)upload.Controls.Find("uploadRunStopButton", true)[0];
            Tab(5);
        }

        public void Dispose() => closer.Dispose();

        void Tab(int index)
        {
            ((TabControl)form.Controls.Find("mainTabControl", true)[0]).SelectedIndex = index;
            Application.DoEvents();
        }

        // Presses run and pumps the window's messages until the tab is unlocked again, closing each message box.
        void Upload(Action meanwhile = null)
        {
            Tab(6);
            run.PerformClick();
            meanwhile?.Invoke();
            // This waits up to 300 rounds of 50 ms, about 15 s plus pumping, until tab 1 is
            // enabled again and the button shows Run.
            for (int i = 0; i < 300 && !(Unlocked && run.State == RunStopButtonStates.Run); i++) { Application.DoEvents(); Thread.Sleep(50); }
            Assert.True(Unlocked && run.State == RunStopButtonStates.Run);
        }

        // where log.xml says each file of the résumé folder went up, and what the server's folder holds
        string[] Online()
        {
            var log = new Log(profile.ResumePath);
            return Directory.GetFiles(Resume(""), "*", SearchOption.AllDirectories).Where(f => Path.GetFileName(f) != "log.xml")
                .Select(f => log.GetLogItem(new FileInfo(f)).OnlinePath.Substring(remote.Length + 1)).OrderBy(f => f).ToArray();
        }
        // a file of the résumé folder as the program names it (FileInfo.FullName), and its online name
        string Resume(string file) => Path.GetFullPath((profile.ResumePath + file).Replace('\\', '/'));
        string Key(string file) => (string)profile.Info.FTPData.KeyList[Resume(file)];
        string[] Remote() => Directory.GetFiles(ftp.Root + remote, "*", SearchOption.AllDirectories).Select(f => Relative(f, ftp.Root + remote)).OrderBy(f => f).ToArray();
        static string Relative(string path, string folder) => path.Substring(folder.Length).TrimStart('/');
        string State => upload.Controls.Find("stateRichTextBox", true)[0].Text;
        bool Unlocked => ((TabControl)form.Controls.Find("mainTabControl", true)[0]).TabPages[1].Enabled;

        [Fact]
        public void UploadSendsTheResumeFolderLogsItAndReportsIt()
        {
            Upload();

            Assert.Empty(shown);
            Assert.Equal(Online(), Remote());
            // Files in subfolders go up under their KeyList names; only index.html keeps its own
            // name.
            Assert.Equal(new[] { "enclosures/" + Key("enclosures/Zeugnis.pdf"), "flv/" + Key("flv/Begruessung.flv"), "flv/" + Key("flv/Werdegang.flv"), "index.html" }.OrderBy(f => f),
                Remote().Where(f => f.Contains("/") || f == "index.html"));
            Assert.Contains("Werdegang", File.ReadAllText(ftp.Root + remote + "/index.html"));
            Assert.All(profile.AppCollection.Files.Values.Cast<ApplicationPart>(), p => Assert.True(p.Uploaded && p.Online));
            Assert.Equal(new[] { "00" }, SOAPProvider.GetInstance.BufferArray);
        }

        [Fact]
        public void SecondUploadSendsOnlyWhatChanged()
        {
            Upload();
            string kept = ftp.Root + remote + "/flv/" + Key("flv/Werdegang.flv");
            // Each entry joins a name and its write time, so any file that is sent again changes
            // the list.
            Func<string[]> times = () => Remote().Select(f => f + File.GetLastWriteTimeUtc(ftp.Root + remote + "/" + f).Ticks).ToArray();
            string[] before = times();
            DateTime keptTime = File.GetLastWriteTimeUtc(kept);
            // Waiting over a second gives a file that is sent again a different write time, even
            // with timestamps of one-second resolution.
            Thread.Sleep(1100);

            Upload();
            Assert.Equal(before, times());
            // Appending 3 bytes makes the part 300000 + 3 = 300003 bytes, the length checked
            // below.
            File.AppendAllText(profile.WorkingDir.OutputDirectory + "Begruessung.flv", "neu");
            Upload();
            Assert.Empty(shown);
            // Subset rather than Equal: every logged file is on the server, but the server folder
            // may hold more.
            Assert.Subset(new HashSet<string>(Remote()), new HashSet<string>(Online()));
            // The unchanged part is not sent again.
            Assert.Equal(keptTime, File.GetLastWriteTimeUtc(kept));
            Assert.Equal(300003, new FileInfo(ftp.Root + remote + "/flv/" + Key("flv/Begruessung.flv")).Length);
        }

        [Fact]
        public void SecureAccessUploadsTheFilesUnderTheirKeyListNames()
        {
            profile.Info.FTPData.SecureAccess = true;
            profile.Info.FTPData.SecureAccessPassword = "Sommer26";
            Upload();

            Assert.Empty(shown);
            Assert.Contains("type=\"password\"", File.ReadAllText(ftp.Root + remote + "/index.html"));
            Assert.Contains("Werdegang", File.ReadAllText(ftp.Root + remote + "/Sommer26.html"));
            Assert.Equal(Online(), Remote());
            Assert.Contains("Sommer26.html", Remote());
            Assert.All(profile.Info.FTPData.KeyList.Values.Cast<string>(), key => Assert.Contains(Remote(), f => Path.GetFileName(f) == key));
            // With secure access the résumé page goes up as the password plus ".html", and
            // index.html holds the password form.
            Assert.DoesNotContain("resume.html", Remote());
        }

        [Fact]
        public void AfterTheUploadPreviewAndEmailGiveTheResumesAddress()
        {
            string log = ProgramHost.BrowserLog();
            File.Delete(log);
            profile.Info.FTPData.SecureAccess = true;
            profile.Info.FTPData.SecureAccessPassword = "Sommer26";
            Upload();

            string address = "http://127.0.0.1" + remote + "/";
            Assert.Equal(address, profile.Info.FTPData.PreviewUrl);
            Assert.Equal(address, upload.Controls.Find("loginTextBox", true)[0].Text);
            foreach (string button in new[] { "previewButton", "emailButton" })
            {
                var b = (solmerel.NET.Components.ImageButton.ButtonBase)upload.Controls.Find(button, true)[0];
                Assert.True(b.Enabled);
                b.PerformClick();
            }
            // This waits up to 10 s for both lines: one from the preview and one from the mail.
            for (int i = 0; i < 100 && !(File.Exists(log) && File.ReadAllLines(log).Length == 2); i++) Thread.Sleep(100);
            string[] pages = File.ReadAllLines(log);
            Assert.Contains(address, pages);
            // The mailto address is escaped, so it is unescaped before its text is searched.
            string mail = Uri.UnescapeDataString(Assert.Single(pages, page => page.StartsWith("mailto:")));
            Assert.Contains(address, mail);
            Assert.Contains("Sommer26", mail);
        }

        [Fact]
        public void WrongPasswordShowsTheFtpErrorAndUnlocksTheTab()
        {
            profile.Info.FTPData.Password = "falsch";
            Upload();

            // Upload.21 has three parts separated by '|': [2] is the caption, [0] the message, and
            // [1] comes before the server's reply code.
            string[] s = LanguageResources.GetString("Upload.21").Split('|');
            Assert.StartsWith(s[2] + ": " + s[0], Assert.Single(shown));
            // 530 is the FTP reply for a failed login.
            Assert.Contains(s[1] + "530", shown[0]);
            Assert.Contains(LanguageResources.GetString("Upload.07"), State);
            // A failed login leaves nothing on the server, not even the folder.
            Assert.False(Directory.Exists(ftp.Root + remote));
        }

        [Fact]
        public void StopAbortsARunningUpload()
        {
            foreach (string name in new[] { "Begruessung", "Werdegang" })
                using (var big = File.OpenWrite(profile.WorkingDir.OutputDirectory + name + ".flv")) big.SetLength(400000000);
            Upload(() =>
            {
                // while a part goes up
                string flv = ftp.Root + remote + "/flv";
                // Stop is pressed once some flv file on the server has data, or after 60 s.
                for (var wait = Stopwatch.StartNew(); wait.Elapsed.TotalSeconds < 60 && !(Directory.Exists(flv) && Directory.GetFiles(flv).Any(f => new FileInfo(f).Length > 0));) Thread.Sleep(10);
                run.PerformClick();
            });

            Assert.StartsWith(LanguageResources.GetString("Upload.20").Split('|')[2], Assert.Single(shown));
            Assert.Contains(LanguageResources.GetString("Upload.07"), State);
            // No part arrives whole.
            Assert.DoesNotContain(Remote(), f => new FileInfo(ftp.Root + remote + "/" + f).Length == 400000000);
        }

        // Stop just after the last block of a file went out: the session's thread, waiting for the server's answer,
        // ends in the abort that the upload reports as such, named by the file.
        [Fact]
        public void StopAtTheEndOfAFileEndsInTheUsersAbort()
        {
            var session = new solmerel.NET.Web.FTP.Session { Server = "127.0.0.1", Port = ftp.Port };
            session.Connect("anna", "geheim");
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            File.WriteAllBytes(file, new byte[20000]);
            // as UploadThread_FTP.Abort, on Stop
            session.FileTransferProgress += (s, e) => { if (e.TotalBytesTransfered == e.TotalBytes) { session.AbortTransfer(); session.Close(); } };

            // The transfer is aborted once every byte has been counted but before the server
            // answers, and PutFile then throws the user-abort exception.
            var abort = Assert.Throws<solmerel.NET.Web.FTP.FtpUserAbortException>(() => session.RootDirectory.PutFile(file, "Zeugnis.pdf"));
            // The exception message is the remote path of the file.
            Assert.Equal("/Zeugnis.pdf", abort.Message);
        }
    }
}
