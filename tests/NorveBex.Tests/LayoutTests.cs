using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using AxSHDocVw;
using NorveBex.Controls.Forms;
using NorveBex.Controls.Forms.Style;
using NorveBex.Controls.TabUserControls;
using NorveBex.Data.UserData;
using NorveBex.Templates;
using solmerel.NET.Components.PictureSelector;
using Xunit;

namespace NorveBex.Tests
{
    /// <summary>
    /// Tests in this collection run one after another, since each changes the current profile.
    /// </summary>
    [Collection("Current profile")]
    public class LayoutTests
    {
        // Answers the next modal dialog (message box, colour dialog) as the user would.
        internal static void Answer(DialogResult result, Action whileOpen = null)
        {
            // A Windows Forms timer ticks on the UI thread while the modal loop runs, so it must
            // be started before the call that opens the dialog; it looks every 50 ms.
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms)
                    if (f.Modal)
                    {
                        // Disposed first so that each call answers only one dialog.
                        timer.Dispose();
                        // Runs while the dialog is still open, for example to set the colour it
                        // will return.
                        if (whileOpen != null) whileOpen();
                        // Setting DialogResult closes the modal form.
                        f.DialogResult = result;
                        return;
                    }
            };
            timer.Start();
        }

        // A profile as the login tab makes it (the new one becomes the current profile), with a
        // rendered part, a résumé document and an enclosure as the script and profile tabs add them.
        internal static UserProfile NewProfile()
        {
            var profile = new UserProfile(new ProfileInfo("anna", "Anna", "", UserProfileColl.GetInstance.CreateProfileID()));
            UserProfileColl.GetInstance.Add(profile);
            profile.Info.Name = "Anna";
            profile.Info.LastName = "Muster";
            // Compressed marks the part as rendered; the résumé links to its FLV, which only needs
            // to exist.
            profile.AppCollection.Files.Add(new ApplicationPart("Intro", "Hallo, ich bin Anna.") { Compressed = true });
            File.WriteAllText(profile.WorkingDir.OutputDirectory + "Intro.flv", "flv");
            // The documents live in their own temp folder.
            string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            File.WriteAllText(Path.Combine(dir, "cv.pdf"), "%PDF");
            File.WriteAllText(Path.Combine(dir, "zeugnis.pdf"), "%PDF");
            profile.AddAppDocument(new FileInfo(Path.Combine(dir, "cv.pdf")));
            profile.AddAppEnclosure(new FileInfo(Path.Combine(dir, "zeugnis.pdf")));
            return profile;
        }

        // A non-public field of the control or one of its bases (the designer's controls).
        internal static T Field<T>(object o, string name)
        {
            // GetField does not return private fields declared in a base type, so each base is
            // searched in turn.
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (f != null) return (T)f.GetValue(o);
            }
            // Thrown only when no type in the chain declares the field.
            throw new MissingFieldException(name);
        }

        static void SetField(Type type, object o, string name, object value)
        {
            // Only the given type is searched, so pass the type that declares the field; static
            // fields are found too.
            type.GetField(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic).SetValue(o, value);
        }

        static Picture[] Thumbnails(TemplateControl tab)
        {
            // Only selectable pictures count as template thumbnails.
            return Field<PictureSelector>(tab, "pictureSelector").PictureCollection.Cast<Picture>().Where(p => p.Selectable).ToArray();
        }

        // As the main window does it: RestoreUserData extracts the default templates, selecting the
        // Layout tab calls DisplayPersonalData.
        static TemplateControl ShowLayoutTab(Form form)
        {
            Template.ExtractDefaultTemplates();
            var tab = new TemplateControl();
            form.Controls.Add(tab);
            form.Show();
            // Called after Show, as the main window does when the Layout tab is selected.
            tab.DisplayPersonalData();
            return tab;
        }

        [Fact]
        public void LayoutTabShowsTheDefaultTemplatesAndGeneratesTheResume()
        {
            UserProfile profile = NewProfile();
            using (var form = new Form())
            {
                TemplateControl tab = ShowLayoutTab(form);

                Assert.Equal(6, Field<PictureSelector>(tab, "pictureSelector").PictureCollection.Count);
                TemplateData data = profile.Info.ResumeData.CurrentTemplateData;
                Assert.Equal("Verdana", data.WebFont.Font.Name);
                Assert.Equal(12, data.WebFontSize);

                Assert.True(tab.GenerateResume(false, false));
                string index = File.ReadAllText(profile.ResumePath + "index.html");
                Assert.Contains("Anna Muster", index);
                Assert.Contains("flv/Intro.flv", index);
                Assert.Contains("enclosures/zeugnis.pdf", index);
                Assert.Contains("240x180_demo.swf", index);
                Assert.True(File.Exists(profile.ResumePath + "stylesheet.css"));
                Assert.True(File.Exists(profile.ResumePath + "240x180_demo.swf"));

                // With both flags the page goes to resume.html and index.html asks for a password.
                Assert.True(tab.GenerateResume(true, true));
                Assert.Contains("Anna Muster", File.ReadAllText(profile.ResumePath + "resume.html"));
                Assert.Contains("password", File.ReadAllText(profile.ResumePath + "index.html"));
                Assert.NotEmpty(profile.Info.FTPData.KeyList);
            }
        }

        [Fact]
        public void ChoosingAThumbnailSelectsThatTemplateWithItsLanguages()
        {
            UserProfile profile = NewProfile();
            using (var form = new Form())
            {
                TemplateControl tab = ShowLayoutTab(form);
                // Takes a thumbnail that is not yet selected, so that the change can be seen.
                Picture other = Thumbnails(tab).First(p => !p.IsSelected);

                other.IsSelected = true;
                Assert.Equal((int)other.Tag, profile.Info.ResumeData.SelectedTemplate);
                Assert.Equal((int)other.Tag, profile.Info.ResumeData.CurrentTemplateData.Number);
                Assert.Equal(2, Field<ComboBox>(tab, "templateLanguageComboBox").Items.Count);
            }
        }

        [Fact]
        public void ColourFontAndSizeGoIntoTheStylesheet()
        {
            UserProfile profile = NewProfile();
            using (var form = new Form())
            {
                TemplateControl tab = ShowLayoutTab(form);
                // Must be set up before the click, which blocks inside the colour dialog.
                Answer(DialogResult.OK, () => Field<ColorDialog>(tab, "colorDialog").Color = Color.Red);
                Field<NorveBexImageButton>(tab, "titleBackroundButton").PerformClick();
                ComboBox font = Field<ComboBox>(tab, "fontComboBox");
                font.SelectedItem = font.Items.Cast<WebFont>().First(f => f.Font.Name == "Georgia");
                // The items are bytes; an int 14 would not equal any of them and would select
                // nothing.
                Field<ComboBox>(tab, "sizeComboBox").SelectedItem = (byte)14;

                Assert.True(tab.GenerateResume(false, false));
                string css = File.ReadAllText(profile.ResumePath + "stylesheet.css");
                // Color.Red is written as #ff0000.
                Assert.Contains("#title { background: #ff0000;", css);
                Assert.Contains("font-family: Georgia,", css);
                Assert.Contains("font-size: 14px;", css);
            }
        }

        [Fact]
        public void LanguageAndEncodingOfTheResumeAreChosen()
        {
            UserProfile profile = NewProfile();
            using (var form = new Form())
            {
                TemplateControl tab = ShowLayoutTab(form);
                ComboBox language = Field<ComboBox>(tab, "templateLanguageComboBox");
                language.SelectedItem = language.Items.Cast<TemplateConfig.Resource>().First(r => r.Name == "en-US");
                // The entry without an Encoding is skipped.
                var latin1 = EncodingsMenuItem.GetInstance.MenuItems.Cast<EncodingsMenuItem.EncodingMenuItem>().First(m => m.Encoding != null && m.Encoding.WebName == "iso-8859-1");
                latin1.PerformClick();

                Assert.Equal("en-US", profile.Info.ResumeData.CurrentTemplateData.ResourceName);
                Assert.Equal("iso-8859-1", profile.Info.ResumeData.Encoding.WebName);
                Assert.True(tab.GenerateResume(false, false));
                string index = File.ReadAllText(profile.ResumePath + "index.html");
                Assert.Contains("charset=iso-8859-1", index);
                Assert.Contains("Application documents", index);

                EncodingsMenuItem.EncodingMenuItem.Automatic.PerformClick();
                Assert.Null(profile.Info.ResumeData.Encoding);
                // With no encoding chosen, the templates fall back to UTF-8.
                Assert.Equal("utf-8", Template.Encoding.WebName);
            }
        }

        [Fact]
        public void ThumbnailMenuResetsAndDeletesATemplate()
        {
            UserProfile profile = NewProfile();
            using (var form = new Form())
            {
                TemplateControl tab = ShowLayoutTab(form);
                Picture picture = Thumbnails(tab).First(p => p.IsSelected);
                int number = (int)picture.Tag;
                Field<ComboBox>(tab, "sizeComboBox").SelectedItem = (byte)8;
                // the menu as a right click on the thumbnail opens it (Mono keeps its source control here)
                SetField(typeof(ContextMenu), Field<ContextMenu>(tab, "templateContextMenu"), "src_control", picture);

                // Answers the confirmation before the click that shows it.
                Answer(DialogResult.Yes);
                Field<MenuItem>(tab, "resetMenuItem").PerformClick();
                // Reset brings the size of 8 back to the default of 12.
                Assert.Equal(12, profile.Info.ResumeData.CurrentTemplateData.WebFontSize);

                Answer(DialogResult.Yes);
                // Deleting removes the template's zip and thumbnail and falls back to template 0.
                Field<MenuItem>(tab, "deleteMenuItem").PerformClick();
                Assert.False(File.Exists(UserProfileColl.ProfilesPath + "template" + number + ".zip"));
                Assert.Equal(4, Thumbnails(tab).Length);
                Assert.Equal(0, profile.Info.ResumeData.SelectedTemplate);
            }
        }

        [Fact]
        public void PasswordProtectionNeedsThreeCharacters()
        {
            UserProfile profile = NewProfile();
            using (var form = new Form())
            {
                TemplateControl tab = ShowLayoutTab(form);
                TextBox password = Field<TextBox>(tab, "passwordTextBox");
                Field<CheckBox>(tab, "securedCheckBox").Checked = true;
                Assert.True(profile.Info.FTPData.SecureAccess);

                password.Text = "ab";
                // Two characters fail validation and leave an error on the box.
                Assert.False(tab.ValidateChildren());
                Assert.NotEqual("", Field<ErrorProvider>(tab, "errorProvider").GetError(password));
                password.Text = "abc";
                Assert.True(tab.ValidateChildren());
                Assert.Equal("abc", profile.Info.FTPData.SecureAccessPassword);
            }
        }

        [Fact]
        public void PreviewShowsTheGeneratedPage()
        {
            UserProfile profile = NewProfile();
            using (var form = new Form())
            {
                TemplateControl tab = ShowLayoutTab(form);
                tab.previewButton.PerformClick();

                TemplatePreviewForm preview = TemplatePreviewForm.GetInstance;
                Assert.True(preview.Visible);
                Assert.Equal(profile.ResumePath + "index.html", preview.TemplatePath);
                object page = Field<AxWebBrowser>(preview, "axWebBrowser1").Document;
                Assert.Contains("Anna Muster", Field<string>(page, "text"));
                // The window is only hidden: the same instance stays in place and reports not
                // visible.
                TemplateControl.ClosePreviewWindow();
                Assert.False(preview.Visible);
            }
        }
    }
}
