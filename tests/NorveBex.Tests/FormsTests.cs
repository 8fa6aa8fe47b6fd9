using System;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using NorveBex.Controls.Forms;
using NorveBex.Controls.TabUserControls;
using solmerel.NET.Resources.Localizing;
using Xunit;

namespace NorveBex.Tests
{
    // Each form and control with designer resources, built through the constructor the program calls.
    [Collection("OnlineService")]
    public class FormsTests : IDisposable
    {
        /// <summary>
        /// Both cultures are saved because one test also changes CurrentCulture.
        /// </summary>
        readonly CultureInfo before = Thread.CurrentThread.CurrentUICulture, beforeFormat = Thread.CurrentThread.CurrentCulture;

        public FormsTests()
        {
            ProgramHost.Install();
            Thread.CurrentThread.CurrentUICulture = new CultureInfo("de");
        }

        public void Dispose()
        {
            Thread.CurrentThread.CurrentUICulture = before;
            Thread.CurrentThread.CurrentCulture = beforeFormat;
            // MainForm is a single shared instance; disposing it gives the next test a fresh one.
            if (MainForm.InstanceExists) MainForm.GetInstance.Dispose();
        }

        static string TextOf(Control top, string name) => top.Controls.Find(name, true)[0].Text;

        [Theory]
        [InlineData("debug", "gbxView", "Ansicht")]
        [InlineData("register", "label1", "Produktaktivierung")]
        [InlineData("register", "label6", "E-Mail:")]
        [InlineData("examples", "btnCancel", "Abbrechen")]
        [InlineData("examples", "captionLabel", "Anwendungsbeispiele herunterladen")]
        [InlineData("examples", "label2", "Sprache:")]
        [InlineData("profiles", "captionLabel", "Bitte wählen Sie ein Profil aus.")]
        [InlineData("main", "lblLogIn", "Name:")]
        [InlineData("main", "titleCaptionLabel", "Titel:")]
        [InlineData("main", "lblNotitz", "Notiz:")]
        [InlineData("main", "lblVideoPart", "Abschnitt")]
        [InlineData("main", "completeFileTimeLabel", "Gesamtlänge:")]
        [InlineData("main", "label2", "Titelhintergrund:")]
        [InlineData("main", "label1", "Server:")]
        public void EachFormShowsItsGermanTexts(string form, string control, string text)
        {
            if (form == "examples") MainForm.GetInstance.Show(); // the examples form posts its first step to the main window
            using (Form f = form == "debug" ? new DebugForm()
                : form == "register" ? new RegisterForm()
                : form == "examples" ? new SelectAppExamplesForm()
                : form == "profiles" ? new SelectProfileForm("", "", "")
                : (Form)MainForm.GetInstance)
            {
                // Labels of the main window sit on its tab pages, and names like label1 recur
                // across them, so the search starts at the one page that holds the control.
                Control owner = form == "main" ? (Control)MainWindowTests.F<TabControl>(f, "mainTabControl").TabPages[ControlTab(control)] : f;
                Assert.Equal(text, TextOf(owner, control));
            }
        }

        static int ControlTab(string control) =>
            Array.IndexOf(new[] { "lblLogIn", "titleCaptionLabel", "lblNotitz", "lblVideoPart", "completeFileTimeLabel", "label2", "label1" }, control);

        [Fact]
        public void TemplatePreviewShowsItsGermanCaption()
        {
            Assert.Equal("Vorschau", TemplatePreviewForm.GetInstance.Text);
            // Disposed so the next use builds a new instance.
            TemplatePreviewForm.GetInstance.Dispose();
        }

        [Fact]
        public void LocalizerGivesTheMainWindowItsEnglishTexts()
        {
            MainForm form = MainForm.GetInstance;
            // Both cultures are set, so formatted texts also come out in English.
            Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture = new CultureInfo("en");
            Localizer.SetControlsText(form);

            Assert.Equal("&Help", MainWindowTests.F<MenuItem>(form, "menuHilfe").Text);
            Assert.Equal("Login", MainWindowTests.F<TabControl>(form, "mainTabControl").TabPages[0].Text);
        }
    }
}
