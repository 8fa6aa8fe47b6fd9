using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using NorveBex.Controls.TabUserControls;
using NorveBex.Data.UserData;
using NorveBex.Templates;
using solmerel.NET.Components.PictureSelector;
using Xunit;

namespace NorveBex.Tests
{
    [Collection("Current profile")]
    public class LayoutTests
    {
        // Answers the next modal dialog (message box, colour dialog) as the user would.
        internal static void Answer(DialogResult result, Action whileOpen = null)
        {
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms)
                    if (f.Modal)
                    {
                        timer.Dispose();
                        if (whileOpen != null) whileOpen();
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
            profile.AppCollection.Files.Add(new ApplicationPart("Intro", "Hallo, ich bin Anna.") { Compressed = true });
            File.WriteAllText(profile.WorkingDir.OutputDirectory + "Intro.flv", "flv");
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
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (f != null) return (T)f.GetValue(o);
            }
            throw new MissingFieldException(name);
        }

        static TemplateControl ShowLayoutTab(Form form)
        {
            var tab = new TemplateControl();
            form.Controls.Add(tab);
            form.Show();
            tab.DisplayPersonalData();
            return tab;
        }

        [Fact]
        public void LayoutTabShowsTheDefaultTemplatesAndGeneratesTheResume()
        {
            UserProfile profile = NewProfile();
            Template.ExtractDefaultTemplates();
            using (var form = new Form())
            {
                TemplateControl tab = ShowLayoutTab(form);

                var pictures = Field<PictureSelector>(tab, "pictureSelector").PictureCollection;
                Assert.Equal(6, pictures.Count);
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

                Assert.True(tab.GenerateResume(true, true));
                Assert.Contains("Anna Muster", File.ReadAllText(profile.ResumePath + "resume.html"));
                Assert.Contains("password", File.ReadAllText(profile.ResumePath + "index.html"));
                Assert.NotEmpty(profile.Info.FTPData.KeyList);
            }
        }
    }
}
