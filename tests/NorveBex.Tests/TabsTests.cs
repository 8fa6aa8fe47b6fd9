using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using NorveBex.Controls.Forms;
using NorveBex.Controls.TabUserControls;
using NorveBex.Core.Resources;
using NorveBex.Data.UserData;
using Xunit;

namespace NorveBex.Tests
{
    // One online service stand-in for every test class that calls it; the classes of the collection run one after another.
    [CollectionDefinition("OnlineService")]
    public class OnlineServiceCollection : ICollectionFixture<OnlineServiceFixture> { }

    // The login, profile and script tabs as MainForm joins them (InitControls), each job through the tab's own
    // buttons and handlers. A timer answers the dialogs the jobs open: Pick/answer handle a dialog; any other is
    // noted in shown (a message box by its text) and closed with Yes/OK.
    [Collection("OnlineService")]
    public class TabsTests : IDisposable
    {
        const BindingFlags All = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;
        /// <summary>
        /// Kept so Dispose can restore them after the constructor switches to German.
        /// </summary>
        readonly CultureInfo culture = Thread.CurrentThread.CurrentCulture, uiCulture = Thread.CurrentThread.CurrentUICulture;
        readonly MainForm main = MainForm.GetInstance;
        readonly List<string> shown = new List<string>();
        readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
        /// <summary>
        /// By default no dialog is handled specially; Pick and the tests replace this.
        /// </summary>
        Func<Form, bool> answer = f => false;

        public TabsTests()
        {
            // German, the language the asserted messages are written in.
            ResourcesManager.SetCurrentCulture("de");
            UserProfileColl.Current = null;
            main.InitControls();
            main.Show();
            timer.Tick += (s, e) =>
            {
                // Copied with ToList because answered forms close while the loop runs.
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible).ToList())
                {
                    if (answer(f)) continue;
                    // Message boxes keep their text in msgbox_text; any other form is recorded by
                    // its caption.
                    FieldInfo text = f.GetType().GetField("msgbox_text", All);
                    shown.Add(text != null ? (string)text.GetValue(f) : f.Text);
                    f.DialogResult = DialogResult.Yes;
                }
            };
            timer.Start();
        }

        public void Dispose()
        {
            // The timer goes first so it cannot tick on a disposed window.
            timer.Dispose();
            main.Dispose();
            Thread.CurrentThread.CurrentCulture = culture;
            Thread.CurrentThread.CurrentUICulture = uiCulture;
        }

        static T Get<T>(object o, string name)
        {
            // Walks up the base types until one declares the field; past object the type is null
            // and the loop throws.
            for (Type t = o.GetType(); ; t = t.BaseType)
                if (t.GetField(name, All) != null) return (T)t.GetField(name, All).GetValue(o);
        }

        static void Call(object o, string name, params object[] args)
        {
            // Looks on the runtime type only; a private method of a base class is not found.
            o.GetType().GetMethod(name, All).Invoke(o, args);
        }

        static void Click(object o, string button) { Get<IButtonControl>(o, button).PerformClick(); }

        T Tab<T>(int index, string name)
        {
            // Selects the tab before taking its control, as a user would.
            Get<TabControl>(main, "mainTabControl").SelectedIndex = index;
            return Get<T>(main, name);
        }

        LoginControl Login { get { return Tab<LoginControl>(0, "loginControl"); } }

        // Mono's file dialog: the name typed into its box, then Open.
        void Pick(FileDialog dialog, string path)
        {
            answer = f =>
            {
                // Only the dialog's own form is handled; every other form falls through to the
                // default answer.
                if (f != Get<Form>(dialog, "form")) return false;
                Get<ComboBox>(dialog, "fileNameComboBox").Text = path;
                Get<Button>(dialog, "openSaveButton").PerformClick();
                return true;
            };
        }

        string CreateProfile(string name = null, string profile = "Bewerbung")
        {
            // A random 8-digit hex suffix keeps names unique across tests, e.g. Anna1f3a9c2b.
            name = name ?? "Anna" + Guid.NewGuid().ToString("N").Substring(0, 8);
            LoginControl login = Login;
            Get<TextBox>(login, "nameTextBox").Text = name;
            Get<TextBox>(login, "profileTextBox").Text = profile;
            Click(login, "createProfileButton");
            return name;
        }

        static string Temp(string name, string text)
        {
            // Each file gets its own random folder, so equal names never collide.
            string path = Path.Combine(Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName, name);
            File.WriteAllText(path, text);
            return path;
        }

        [Fact]
        public void CreateProfileRefusesAnEmptyFieldAndADuplicate()
        {
            // With the profile field empty, no profile is created and no message is recorded.
            string name = CreateProfile(profile: "");
            Assert.Null(UserProfileColl.Current);
            CreateProfile(name);
            Assert.Equal(name, UserProfileColl.Current.Info.UserName);
            Assert.True(Directory.Exists(UserProfileColl.Current.ProfilePath));
            int count = UserProfileColl.GetInstance.Count;
            CreateProfile(name);
            // The duplicate is refused with the message checked below, and the count stays.
            Assert.Equal(count, UserProfileColl.GetInstance.Count);
            Assert.Equal(new[] { "Dieses Profil existiert bereits.\nBitte wählen Sie einen anderen Namen." }, shown);
        }

        [Fact]
        public void ProfileIsOpenedAndDeletedFromTheList()
        {
            string first = CreateProfile(), second = CreateProfile();
            UserProfile chosen = null;
            answer = f =>
            {
                if (!(f is SelectProfileForm)) return false;
                var list = Get<ListView>(f, "profilesListView");
                ListViewItem item = list.Items.Cast<ListViewItem>().First(i => i.Text == first);
                item.Selected = true;
                chosen = (UserProfile)item.Tag;
                Click(f, "okButton");
                return true;
            };
            Click(Login, "openProfileButton");
            Assert.Same(chosen, UserProfileColl.Current);
            Assert.Equal(first, Get<TextBox>(Login, "nameTextBox").Text);

            Click(Login, "deleteProfileButton");
            // Profiles are looked up by user name, profile name and an empty third value.
            Assert.False(UserProfileColl.GetInstance.Contains(first, "Bewerbung", ""));
            Assert.True(UserProfileColl.GetInstance.Contains(second, "Bewerbung", ""));
            Assert.False(Directory.Exists(chosen.ProfilePath));
            Assert.Equal("", Get<TextBox>(Login, "nameTextBox").Text);
        }

        [Fact]
        public void CompanyIdIsCheckedByTheService()
        {
            CreateProfile();
            LoginControl login = Login;
            login.txtCompanyIDSingle.Text = "4711";
            // The handler is called directly with a null sender.
            login.txtCompanyIDSingle_LostFocus(null, EventArgs.Empty);
            Assert.Equal("4711", UserProfileColl.Current.Info.CompID);

            login.txtCompanyIDSingle.Text = "4712";
            login.txtCompanyIDSingle_LostFocus(null, EventArgs.Empty);
            // The refused id clears both the text box and the stored company id.
            Assert.Equal(new[] { LanguageResources.GetString("ungültige_ID") }, shown);
            Assert.Equal("", login.txtCompanyIDSingle.Text);
            Assert.Equal("", UserProfileColl.Current.Info.CompID);
        }

        // The company layout's handlers (the layout itself needs the marker file).
        [Fact]
        public void CompanyLoginIsCheckedByTheServiceAndTheForgottenPasswordMailed()
        {
            LoginControl login = Login;
            login.txtUsereMail.Text = "Anna.Muster@example.com";
            login.txtUserPassword.Text = "Winter2026";
            // The first password does not match the mail, so no profile opens.
            Call(login, "cmdLoginNeu_Click", null, EventArgs.Empty);
            Assert.Null(UserProfileColl.Current);

            // with every profile number taken, the login ends in the message and opens no profile
            login.txtUserPassword.Text = "Sommer2026";
            // Creates the missing folders for numbers 0 to 254 so no profile number is free;
            // finally removes only those created here.
            var taken = Enumerable.Range(0, 255).Select(i => UserProfileColl.ProfilesPath + i).Where(d => !Directory.Exists(d)).ToList();
            taken.ForEach(d => Directory.CreateDirectory(d));
            try { Call(login, "cmdLoginNeu_Click", null, EventArgs.Empty); }
            finally { taken.ForEach(d => Directory.Delete(d)); }
            Assert.Null(UserProfileColl.Current);

            // With the folders gone, the same login now opens a profile, its mail stored in lower
            // case.
            Call(login, "cmdLoginNeu_Click", null, EventArgs.Empty);
            Assert.Equal("anna.muster@example.com", UserProfileColl.Current.Info.eMailadd);
            Assert.Equal("Sommer2026", UserProfileColl.Current.Info.ProfileName);

            Call(login, "linkPW_LinkClicked", null, null);
            Assert.Equal(new[] { LanguageResources.GetString("PW_passt_nicht_zur_email"), new ProfilesMaximumException().Message,
                LanguageResources.GetString("Passwort_versendet") + "Anna.Muster@example.com" }, shown);
        }

        [Fact]
        public void TitleAndNamesAreSaved()
        {
            CreateProfile();
            var profile = Tab<ProfileControl>(1, "profileControl");
            profile.titleTextBox.Text = "Dr.";
            profile.nameTextBox.Text = "Anna";
            profile.lastNameTextBox.Text = "Muster";
            // Runs the Validating handlers; the values are then read back from the saved file.
            profile.ValidateChildren();

            object saved;
            // The saved profile is read again from disk, so this checks the file rather than the
            // objects in memory.
            NorveBex.Data.Serializer.DeSerialize(UserProfileColl.Current.ProfilePath + @"\UserData.cvo", out saved, false);
            ProfileInfo info = ((UserProfile)saved).Info;
            Assert.Equal(new[] { "Dr.", "Anna", "Muster" }, new[] { info.Title, info.Name, info.LastName });
        }

        // A .txt is printed on the printer stand-in into PostScript, which Ghostscript turns into PDF; a type nothing
        // converts (here .rtf) is refused.
        [Fact]
        public void ResumeDocumentIsAPdfOrATextPrintedToPdfButNoRtf()
        {
            // Ghostscript is expected at this path below ApplicationData, so the executable is
            // copied there.
            string gs = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "rw", "gs", "gs8.63", "bin");
            Directory.CreateDirectory(gs);
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "gswin32c", "gswin32c.exe"), Path.Combine(gs, "gswin32c.exe"), true);
            CreateProfile();
            var profile = Tab<ProfileControl>(1, "profileControl");
            var dialog = Get<FileDialog>(profile, "openFileDialog");
            Pick(dialog, Temp("Lebenslauf.pdf", "%PDF-1.4\n%%EOF\n"));
            Click(profile, "selectResumeButton");
            Assert.Equal("Lebenslauf.pdf", UserProfileColl.Current.Info.DocumentName);
            Pick(dialog, Temp("Anschreiben.rtf", "{\\rtf1 Anschreiben}"));
            Click(profile, "selectResumeButton");
            Assert.Equal(new[] { "Dieser Dokumenttyp wird nicht unterstützt.\nBitte wählen Sie ein PDF-, Word- oder HTML-Dokument." }, shown);

            var printer = Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "printer", "printer.exe") + "\"")
                { UseShellExecute = false, RedirectStandardOutput = true });
            try
            {
                // The first line says it is listening; printing before it could start would fail.
                printer.StandardOutput.ReadLine(); // listening
                Pick(dialog, Temp("Anschreiben.txt", "Sehr geehrte Damen und Herren,\nhiermit bewerbe ich mich."));
                Click(profile, "selectResumeButton");
            }
            finally { if (!printer.HasExited) printer.Kill(); }
            Assert.Equal("Anschreiben.pdf", profile.resumeDocumentLabel.Text);
            // txtwrite pulls the printed text out of the PDF; backslashes become slashes for the
            // Unix path.
            var text = Process.Start(new ProcessStartInfo("gs", "-q -sDEVICE=txtwrite -o - \"" + UserProfileColl.Current.Info.DocumentPath.Replace('\\', '/') + "\"")
                { UseShellExecute = false, RedirectStandardOutput = true }).StandardOutput.ReadToEnd();
            Assert.Contains("hiermit bewerbe ich mich.", text);

            // a PDF of that name picked later is stored itself, not the PDF printed from the text before
            Pick(dialog, Temp("Anschreiben.pdf", "%PDF-1.4\n%neu\n%%EOF\n"));
            Click(profile, "selectResumeButton");
            Assert.Contains("%neu", File.ReadAllText(UserProfileColl.Current.Info.DocumentPath));
        }

        [Fact]
        public void EnclosuresAreAddedAndDeletedButNotWithHashInTheName()
        {
            CreateProfile();
            var profile = Tab<ProfileControl>(1, "profileControl");
            var dialog = Get<FileDialog>(profile, "openFileDialog");
            Pick(dialog, Temp("Zeugnis.pdf", "%PDF-1.4\n%%EOF\n"));
            Click(profile, "selectEnclosureButton");
            // A '#' in the name is refused with the message checked below.
            Pick(dialog, Temp("Zeugnis#2.pdf", "%PDF-1.4\n%%EOF\n"));
            Click(profile, "selectEnclosureButton");
            Assert.Equal(new[] { "Zeugnis.pdf" }, UserProfileColl.Current.Info.ResumeData.AttachmentList.Cast<string>());
            // The refused path is built from the dialog's last FileName.
            Assert.Equal(new[] { "Der Dateiname\n" + Path.GetDirectoryName(dialog.FileName) + "/Zeugnis#2.pdf\nist nicht erlaubt.\n\n"
                + "Bitte wählen Sie eine Datei mit Endung und ohne '#' im Namen." }, shown);

            profile.enclosuresListView.Items[0].Selected = true;
            Click(profile, "deleteEnclosureButton");
            Assert.Empty(UserProfileColl.Current.Info.ResumeData.AttachmentList);
            Assert.Equal(0, profile.enclosuresListView.Items.Count);
        }

        ScriptControl Script { get { return Tab<ScriptControl>(2, "scriptControl"); } }

        ApplicationPartColl Parts { get { return UserProfileColl.Current.AppCollection.Files; } }

        [Fact]
        public void ScriptTakesTenPartsAtMost()
        {
            CreateProfile();
            ScriptControl script = Script;
            // Eleven clicks for a limit of ten: the eleventh only shows the message.
            for (int i = 0; i < 11; i++) Click(script, "btnNeu");
            Assert.Equal(10, Parts.Count);
            Assert.Equal(10, script.pnlGliederung.Controls.Count);
            // Each new name takes the digits so far plus the next, e.g. the third part is "Neuer
            // Abschnitt12".
            Assert.Equal("10. Neuer Abschnitt123456789", script.pnlGliederung.Controls[9].Text);
            Assert.Equal(new[] { "Es sind höchstens 10 Abschnitte möglich.\nBitte löschen Sie zuerst einen Abschnitt." }, shown);
        }

        // Typing a character the name may not hold is refused; a name already used is refused on saving.
        [Fact]
        public void PartIsRenamedWithTheNameCheckAndItsNotesSaved()
        {
            CreateProfile();
            ScriptControl script = Script;
            Click(script, "btnNeu");
            Click(script, "btnNeu");
            var key = new KeyPressEventArgs('#');
            // '#' is refused by marking the key handled.
            Call(script, "txtAbschnitt_KeyPress", script.txtAbschnitt, key);
            Assert.True(key.Handled);

            script.txtAbschnitt.Text = "Neuer Abschnitt";
            Call(script, "txtAbschnitt_Validating", script.txtAbschnitt, new CancelEventArgs());
            Click(script, "btnSpeichern");
            Assert.True(Parts.Contains("Neuer Abschnitt1"));

            script.txtAbschnitt.Text = "Meine Stärken";
            script.txtNotitz.Text = "Ich arbeite gern im Team.";
            Click(script, "btnSpeichern");
            Assert.Equal("Ich arbeite gern im Team.", Parts["Meine Stärken"].Notes);
            // Order counts from 0 while the outline counts from 1, so order 1 shows as "2.".
            Assert.Equal(1, Parts["Meine Stärken"].Order);
            Assert.Equal("2. Meine Stärken", script.pnlGliederung.Controls[1].Text);
            Assert.Equal(new[] { "Der Abschnitt \"Neuer Abschnitt\" existiert bereits.", LanguageResources.GetString("successfully_saved") }, shown);
        }

        [Fact]
        public void PartsAreMovedUpAndDownAndDeleted()
        {
            CreateProfile();
            ScriptControl script = Script;
            for (int i = 0; i < 3; i++) Click(script, "btnNeu");
            // Moves the last part added, "Neuer Abschnitt12", up twice, then down once, leaving it
            // second.
            Click(script, "btnUp");
            Click(script, "btnUp");
            Click(script, "btnDown");
            Assert.Equal(new[] { "1. Neuer Abschnitt", "2. Neuer Abschnitt12", "3. Neuer Abschnitt1" },
                script.pnlGliederung.Controls.Cast<Control>().Select(c => c.Text));

            // Deletes the selected part; the orders left close up to 0 and 1.
            Click(script, "btnLöschen");
            Assert.False(Parts.Contains("Neuer Abschnitt12"));
            Assert.Equal(new byte[] { 0, 1 }, new[] { Parts["Neuer Abschnitt"].Order, Parts["Neuer Abschnitt1"].Order });
        }

        // Examples in the user's language from the service, cut to the ten parts allowed.
        [Fact]
        public void ExamplesAreInsertedUpToTenParts()
        {
            CreateProfile();
            ScriptControl script = Script;
            // Seven parts of its own leave room for three examples.
            for (int i = 0; i < 7; i++) Click(script, "btnNeu");
            answer = f =>
            {
                if (!(f is SelectAppExamplesForm)) return false;
                var download = Get<LanguageDownloadControl>(f, "languageDownloadControlCtrl");
                Click(download, "runStopButton1");
                Click(download, "runStopButton1");
                var list = Get<ListView>(f, "appExamplesListViewEx");
                foreach (ListViewItem item in list.Items)
                {
                    // Each example is selected and double-clicked in turn, as a user would.
                    list.Items[item.Index].Selected = true;
                    Call(f, "appExamplesListViewEx_DoubleClick", list, EventArgs.Empty);
                }
                Click(f, "btnOK");
                return true;
            };
            Click(script, "insertAppExamplesButton");
            // Only as many examples go in as fit under the ten-part limit.
            Assert.Equal(10, Parts.Count);
            Assert.Equal("Guten Tag, mein Name ist ..." + Environment.NewLine + "In diesem Video stelle ich mich Ihnen vor.", Parts["Begrüßung"].Notes);
            Assert.Equal("10. Berufserfahrung", script.pnlGliederung.Controls[9].Text);
        }
    }
}
