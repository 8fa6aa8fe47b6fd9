using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;
using NorveBex.Controls.Forms;
using NorveBex.Controls.TabUserControls;
using NorveBex.Core;
using NorveBex.Core.Resources;
using NorveBex.Data;
using NorveBex.Data.UserData;
using Xunit;

namespace NorveBex.Tests
{
    /// <summary>
    /// Prepares the host once per test process: helper programs copied under ApplicationData and
    /// the browser registered.
    /// </summary>
    static class ProgramHost
    {
        // As start.sh prepares the host: the browser and unzip stand-ins lie under %APPDATA%\rw, the browser registered.
        static bool installed;

        internal static void Install()
        {
            // The flag is set only after registration has returned, so a copy or start that throws
            // is tried again by the next call.
            if (installed) return;
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            string rw = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "rw");
            // Each tool folder is created before its files are copied in; copying overwrites files
            // left by an earlier run.
            foreach (string tool in new[] { "host", "unzip" })
                foreach (string f in Directory.GetFiles(Path.Combine(bin, tool)))
                    File.Copy(f, Path.Combine(Directory.CreateDirectory(Path.Combine(rw, tool)).FullName, Path.GetFileName(f)), true);
            // Waits for the registration to end, since BrowserLog reads the registry right after
            // Install.
            Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(rw, "host", "host.exe") + "\" --register") { UseShellExecute = false }).WaitForExit();
            installed = true;
        }

        // Where the browser stand-in records the pages: beside the browser that Mono's machine-wide registry
        // names, the one registered when this run first read it.
        internal static string BrowserLog()
        {
            Install();
            // The command value must be quoted: the text between the first pair of quotes is the
            // program, e.g. "/x/host.exe" %1 gives /x/host.exe. An unquoted value has no second
            // part and throws.
            string browser = ((string)Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(@"htmlfile\shell\open\command").GetValue(null)).Split('"')[1];
            return Path.Combine(Path.GetDirectoryName(browser), "browser.log");
        }
    }

    // The main window's jobs as the start (NorveBex.Run) joins them, driven through its menu items.
    [Collection("OnlineService")]
    public class MainWindowTests : IDisposable
    {
        // Disposed, not closed: closing asks to confirm.
        public void Dispose()
        {
            if (MainForm.InstanceExists) MainForm.GetInstance.Dispose();
        }

        static readonly string bin = AppDomain.CurrentDomain.BaseDirectory;
        static readonly string rw = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "rw");

        /// <summary>
        /// Walks up the base types because GetField never returns a private field declared by a
        /// base class; a name no type declares runs past object and throws a
        /// NullReferenceException.
        /// </summary>
        internal static T F<T>(object o, string name)
        {
            Type t = o.GetType();
            while (t.GetField(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance) == null) t = t.BaseType;
            return (T)t.GetField(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        // Types a file name into Mono's file dialog and presses its Open/Save button.
        static DialogResult Choose(FileDialog dialog, Form f, string file)
        {
            // The answer callback also sees the program's own message boxes, captioned NorveBex;
            // they are only accepted, never typed into.
            if (f.Text != "NorveBex")
            {
                F<ComboBox>(dialog, "fileNameComboBox").Text = file;
                F<Button>(dialog, "openSaveButton").PerformClick();
            }
            return DialogResult.OK;
        }

        static MenuItem Menu(MainForm form, string name) => F<MenuItem>(form, name);

        // The start as NorveBex.Run does it, on a fresh main window with no profile open.
        internal static MainForm Start()
        {
            ProgramHost.Install();
            // A window left by an earlier test is disposed so each test starts on a fresh one.
            if (MainForm.InstanceExists) MainForm.GetInstance.Dispose();
            // No profile is carried over from an earlier test.
            UserProfileColl.Current = null;
            MainForm form = MainForm.GetInstance;
            form.InitSoap();
            form.InitDX();
            form.InitControls();
            form.RestoreUserData();
            form.Show();
            // Lets the messages queued by Show run before the test acts.
            Application.DoEvents();
            return form;
        }

        /// <summary>
        /// The profile field is always "Bewerbung", so tests pass different user names to get
        /// distinct profiles.
        /// </summary>
        internal static void OpenNewProfile(MainForm form, string name)
        {
            LoginControl login = F<LoginControl>(form, "loginControl");
            login.Controls.Find("nameTextBox", true)[0].Text = name;
            login.Controls.Find("profileTextBox", true)[0].Text = "Bewerbung";
            login.CreateProfile();
        }

        // Runs act and answers each modal window that opens meanwhile; returns their captions.
        internal static List<string> Answer(Action act, Func<Form, DialogResult> answer)
        {
            // A WinForms timer ticks on this thread only while act pumps messages, in a modal loop
            // or DoEvents, so dialogs are answered from inside their own loop.
            var captions = new List<string>();
            var timer = new System.Windows.Forms.Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                // Copied with ToArray because answering closes forms while the loop runs. Only
                // unanswered forms count: an answered form may stay visible until its loop
                // notices, and would otherwise be recorded twice.
                foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                    if (f.Modal && f.Visible && f.DialogResult == DialogResult.None)
                    {
                        captions.Add(f.Text);
                        f.DialogResult = answer(f);
                    }
            };
            timer.Start();
            // The timer is disposed even when act throws, so it cannot answer forms in a later
            // test.
            try { act(); }
            finally { timer.Dispose(); }
            return captions;
        }

        /// <summary>
        /// Resource texts hold parts separated by '|'; e.g. "A|B|C" with part 2 gives "C".
        /// </summary>
        static string Caption(string key, int part) => LanguageResources.GetString(key).Split('|')[part];

        static void WaitFor(Func<bool> done)
        {
            // Polls up to 100 times at 100 ms, about ten seconds, pumping messages in between; the
            // final check is asserted so a timeout fails the test.
            for (int i = 0; i < 100 && !done(); i++) { Application.DoEvents(); Thread.Sleep(100); }
            Assert.True(done());
        }

        [Fact]
        public void StartShowsTheLoginTabWithTheOthersLocked()
        {
            MainForm form = Start();
            TabControl tabs = F<TabControl>(form, "mainTabControl");

            Assert.Equal(7, tabs.TabPages.Count);
            Assert.Equal(0, tabs.SelectedIndex);
            Assert.True(tabs.TabPages[0].Enabled);
            Assert.All(tabs.TabPages.Cast<TabPage>().Skip(1), t => Assert.False(t.Enabled));
        }

        [Fact]
        public void LanguageMenuSwitchesTheTextsAndKeepsTheChoice()
        {
            MainForm form = Start();
            MenuItem lang = Menu(form, "menuUIlang");
            // The language choice is written into the program's config file, so its text is kept
            // here and restored in finally for later tests.
            string config = File.ReadAllText(Path.Combine(Application.StartupPath, "NorveBex.exe.config"));
            try
            {
                // Item 1 switches to English and item 0 back to German, as the asserted menu texts
                // show.
                lang.MenuItems[1].PerformClick();
                Assert.Equal("&Help", Menu(form, "menuHilfe").Text);
                Assert.True(Menu(form, "menuUIlang").MenuItems[1].Checked);
                Assert.Contains("<UserLanguage value=\"en\"", File.ReadAllText(Path.Combine(Application.StartupPath, "NorveBex.exe.config")));

                Menu(form, "menuUIlang").MenuItems[0].PerformClick();
                Assert.Equal("&Hilfe", Menu(form, "menuHilfe").Text);
            }
            finally { File.WriteAllText(Path.Combine(Application.StartupPath, "NorveBex.exe.config"), config); }
        }

        [Fact]
        public void UpdateCheckAsksTheServiceAndReportsUpToDate()
        {
            MainForm form = Start();
            var shown = Answer(() => Menu(form, "checkForUpdatesMenuItem").PerformClick(), f => DialogResult.OK);
            Assert.Equal(new[] { Caption("Connect.05", 1) }, shown);
        }

        [Fact]
        public void RegistrationDataActivationIsRefusedByTheService()
        {
            MainForm form = Start();
            string error = null;
            Answer(() => Menu(form, "registrationDataMenuItem").PerformClick(), f =>
            {
                if (!(f is RegisterForm)) return DialogResult.OK;
                f.Controls.Find("eMailTextBox", true)[0].Text = "anna.muster@example.com";
                TextBox serial = (TextBox)f.Controls.Find("serialTextBox", true)[0];
                // Fills the serial box to its MaxLength, so the refusal checked below comes from
                // the service.
                serial.Text = new string('A', serial.MaxLength);
                // Controls.Find yields a plain Control, so Click is raised by invoking the
                // protected OnClick through reflection.
                typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f.Controls.Find("nextButton", true)[0], new object[] { EventArgs.Empty });
                var control = f.Controls.Find("registrationDataControl", true)[0];
                error = F<ErrorProvider>(control, "errorProvider").GetError(serial);
                // Cancel closes the registration window once its error has been read.
                return DialogResult.Cancel;
            });
            Assert.Equal(LanguageResources.GetString("NewReg.06"), error);
            Assert.False(ProgramActivator.IsActivated);
        }

        [Fact]
        public void OnlinePagesOpenInTheBrowser()
        {
            MainForm form = Start();
            string log = ProgramHost.BrowserLog();
            // Removed first so only pages opened by this test are counted.
            File.Delete(log);
            string[] items = { "menuOnlineGuide", "menuOnlineHelp", "productActivationMenuItem", "menuBuyCam", "redeemVoucherMenuItem", "menuReportError", "menuFeedBack" };

            foreach (string item in items) Menu(form, item).PerformClick();

            string[] pages = { "onlineguide_de", "onlinefaq_de", "chooseversion_de", "buyacam_de", "redeemvoucher_de", "reportanerror_de", "feedback_de" };
            // The pages are opened by another process, so the log is polled until every page name
            // appears in it.
            WaitFor(() => File.Exists(log) && pages.All(File.ReadAllText(log).Contains));
        }

        [Fact]
        public void AboutShowsNameAndVersion()
        {
            MainForm form = Start();
            string text = null;
            Answer(() => Menu(form, "menuUeber").PerformClick(), f => { text = f.Controls["nameLabel"].Text; return DialogResult.OK; });
            Assert.Contains(typeof(MainForm).Assembly.GetName().Version.ToString(), text);
        }

        [Fact]
        public void DebugWindowShowsTheProfileAndTopMostStaysOnTop()
        {
            MainForm form = Start();
            Menu(form, "menuDebugWindow").PerformClick();
            Menu(form, "menuTopMost").PerformClick();
            OpenNewProfile(form, "Debug");

            Assert.True(form.TopMost);
            TreeView tree = F<TreeView>(form.DebugForm, "tvwDebugWindow");
            // The tree fills after the profile opens, so it is polled.
            WaitFor(() => tree.Nodes.Count > 0);
            form.DebugForm.Close();
            // a refresh that ends after the window closed lets it go, as its worker thread has no one to tell
            form.DebugForm.RefreshTreeView();
        }

        [Fact]
        public void ProfileExportKeepsDirectXFoundAndImportGivesANewNumberedProfile()
        {
            MainForm form = Start();
            OpenNewProfile(form, "Export");
            // Kept so the import can be recognised by the new number it gives.
            byte id = UserProfileColl.Current.Info.ID;
            string cwd = Environment.CurrentDirectory; // the export moves it into the profile
            string zip = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".zip");

            // Item 0 of the profile menu exports and item 1 imports.
            Answer(() => form.menuProfile.MenuItems[0].PerformClick(), f => Choose(form.SFD_Profile_Export, f, zip));
            using (var z = new ZipFile(zip)) Assert.NotNull(z.GetEntry("UserData.cvo"));
            // the DirectX check after the export, from the profile folder
            Assert.Empty(Answer(() => Menu(form, "menuRefreshDevices").PerformClick(), f => DialogResult.OK));
            Assert.True(NorveBex.Capture.DirectXCapture.GetInstance.DXReady);

            Answer(() =>
            {
                form.menuProfile.MenuItems[1].PerformClick();
                // The import ends after the click returns; waiting inside act keeps messages
                // pumped until the current profile number changes.
                WaitFor(() => UserProfileColl.Current.Info.ID != id);
            }, f => Choose(form.OFD_Profile_Import, f, zip));
            // Restores the working directory saved before the export.
            Environment.CurrentDirectory = cwd;
            byte newId = UserProfileColl.Current.Info.ID;
            // Profiles are stored as ProfilesPath/<number>/UserData.cvo.
            Assert.True(File.Exists(Path.Combine(UserProfileColl.ProfilesPath, newId.ToString(), "UserData.cvo")));

            // a file that does not unzip is reported as failed, and no profile comes of it
            string bad = Path.ChangeExtension(zip, ".bad.zip"), said = null;
            File.WriteAllText(bad, "kein Zip");
            F<Form>(form.OFD_Profile_Import, "form").DialogResult = DialogResult.None; // Mono's dialog keeps its last answer
            Answer(() =>
            {
                form.menuProfile.MenuItems[1].PerformClick();
                WaitFor(() => said != null);
            }, f => { if (f.Text == "NorveBex") said = F<string>(f, "msgbox_text"); return Choose(form.OFD_Profile_Import, f, bad); });
            Assert.Equal(LanguageResources.GetString("profile_import_failure"), said);
            // The failed import leaves the profile from the good import current.
            Assert.Equal(newId, UserProfileColl.Current.Info.ID);
        }

        [Fact]
        public void RefreshDevicesListsTheCameraAndMicrophone()
        {
            MainForm form = Start();
            Menu(form, "menuRefreshDevices").PerformClick();
            Assert.True(Menu(form, "menuVideoQuelle").MenuItems.Count > 1);
            Assert.True(Menu(form, "menuAudioQuelle").MenuItems.Count > 1);
        }

        [Fact]
        public void StatusBarShowsTheFreeDiskSpaceOnceAProfileIsOpen()
        {
            MainForm form = Start();
            OpenNewProfile(form, "Platz");
            StatusBarPanel minutes = F<StatusBarPanel>(form, "sbpRecordMinutes");
            // The panel stays empty until the profile is open, so it is polled.
            WaitFor(() => minutes.Text != "");
            var free = new DriveInfo(UserProfileColl.ProfilesPath).AvailableFreeSpace;
            // Only the unit after the space is compared, since the free space can change during
            // the test; e.g. "12,3 GB" gives "GB".
            Assert.Contains(NorveBex.Core.Tools.FileLengthFormatter.GetFileLengthFormat(free).Split(' ')[1], minutes.Text);
        }

        [Fact]
        public void ClosingOffersTheUploadFirstThenAsksToConfirm()
        {
            MainForm form = Start();
            OpenNewProfile(form, "Ende");
            // A compressed part and a reachable service give the close an upload to offer.
            UserProfileColl.Current.AppCollection.Files.Add(new ApplicationPart("Begrüßung", "") { Compressed = true });
            Assert.True(SOAPProvider.GetInstance.CheckConnection("www.update-server.example", false));

            // Yes to the upload question stops the close and switches to tab 6.
            Assert.Equal(new[] { Caption("ErrorMessage.12", 1) }, Answer(() => form.Close(), f => DialogResult.Yes));
            Assert.Equal(6, F<TabControl>(form, "mainTabControl").SelectedIndex);

            // No to the confirmation keeps the window open.
            Assert.Equal(new[] { Caption("ErrorMessage.11", 1) }, Answer(() => form.Close(), f => DialogResult.No));
            Assert.True(form.Visible);

            // DoEvents lets the accepted close finish so the window ends disposed.
            Answer(() => { form.Close(); Application.DoEvents(); }, f => DialogResult.Yes);
            Assert.True(form.IsDisposed);
        }

        /// <summary>
        /// Lists every X window, one per line: the window id, then the title in quotes.
        /// </summary>
        static string Windows() => Process.Start(new ProcessStartInfo("xwininfo", "-root -tree") { UseShellExecute = false, RedirectStandardOutput = true }).StandardOutput.ReadToEnd();

        [Fact]
        public void SecondStartShowsTheOneInstanceMessage()
        {
            // as start.sh runs it: Mono under the program's name
            string launcher = Path.Combine(Directory.CreateDirectory(rw).FullName, "NorveBex");
            // Hard link if possible, otherwise a copy, since a hard link cannot cross file
            // systems.
            Process.Start("sh", $"-c 'ln -fL \"$(command -v mono)\" {launcher} || cp -L \"$(command -v mono)\" {launcher}'").WaitForExit();
            var start = new ProcessStartInfo(launcher, "NorveBex.exe") { WorkingDirectory = bin, UseShellExecute = false };
            Process first = Process.Start(start), second = null;
            try
            {
                // The first start is ready once its versioned main window shows and no window
                // titled only NorveBex is open.
                WaitFor(() => Windows().Contains("\"NorveBex 1.0\": ()") && !Windows().Contains("\"NorveBex\": ()"));
                second = Process.Start(start);
                // The second start's message window is titled NorveBex; the process must still be
                // waiting on it.
                WaitFor(() => Windows().Contains("\"NorveBex\": ()"));
                Assert.False(second.HasExited);
            }
            finally
            {
                // Both processes are killed here; the second one may never have started.
                first.Kill();
                second?.Kill();
            }
        }

        static void Click(string button)
        {
            WaitFor(() => Windows().Contains("\"" + button + "\": ()"));
            // The window id is the first word of the matching line.
            string id = Windows().Split('\n').First(l => l.Contains("\"" + button + "\": ()")).Trim().Split(' ')[0];
            // Clicks 5 px inside the window's top left corner.
            Process.Start("xdotool", $"mousemove --window {id} 5 5 click 1").WaitForExit();
        }

        [Fact]
        public void FatalErrorAtStartOffersRetryWhichStartsAgain()
        {
            // a folder where the start writes a default template: the start fails
            string home = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(Path.Combine(home, "NorveBex", "template1.zip"));
            var start = new ProcessStartInfo("mono", "NorveBex.exe") { WorkingDirectory = bin, UseShellExecute = false };
            // Under Mono, XDG_CONFIG_HOME relocates ApplicationData, so the program's data folder
            // lands in the new temp folder.
            start.EnvironmentVariables["XDG_CONFIG_HOME"] = home;
            using (Process program = Process.Start(start))
                try
                {
                    Click("OK");
                    // Part 2 of the fatal-error text is the caption of the button that starts
                    // again; the later OK belongs to the second start.
                    Click(LanguageResources.GetString("FatalError.01").Split('|')[2]);
                    Click("OK");
                }
                finally { program.Kill(); }
        }
    }
}
