using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Threading;
using NorveBex.Core;
using NorveBex.Core.com.elviro.www;
using NorveBex.Data;
using Xunit;

namespace NorveBex.Tests
{
    // Starts the online service stand-in (stubs/service; the test project builds it into OnlineService/) for the test
    // classes that use it and stops it after the last. While another run's stand-in holds the port, this one ends at
    // once: it is started again until it holds the port.
    public sealed class OnlineServiceFixture : IDisposable
    {
        static readonly object sync = new object();
        static Process process;
        static Thread runner;
        static int users;

        public OnlineServiceFixture()
        {
            lock (sync)
                if (users++ == 0 && (runner == null || !runner.IsAlive))
                    (runner = new Thread(Run) { IsBackground = true }).Start();
            for (int i = 0; i < 50; i++)
            {
                try { new NORVEBEXService().GetTime(); return; }
                catch (WebException) { Thread.Sleep(200); }
            }
        }

        static void Run()
        {
            while (true)
            {
                Process p;
                lock (sync)
                {
                    if (users == 0) return;
                    p = process = Process.Start(new ProcessStartInfo("mono",
                        "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "OnlineService", "OnlineService.exe") + "\"") { UseShellExecute = false, RedirectStandardError = true });
                }
                p.StandardError.ReadToEnd();
                p.WaitForExit();
                Thread.Sleep(100);
            }
        }

        public void Dispose()
        {
            lock (sync)
                if (--users == 0 && process != null && !process.HasExited)
                {
                    // one that found the port taken may end between the check and the kill
                    try { process.Kill(); } catch (System.ComponentModel.Win32Exception) { }
                    process.WaitForExit();
                }
        }
    }

    // Through the program's SOAPProvider, which reaches the stand-in by the program's config file. Its last answer
    // (BufferArray) is read by the main window's jobs too: not beside their tests.
    [Collection("OnlineService")]
    public class ServiceTests
    {
        readonly SOAPProvider soap = SOAPProvider.GetInstance;

        object Get(SOAPProvider.SOAPServices service, string param1, params string[] param2) => soap.GetService(service, param1, param2, false);

        [Fact]
        public void ProgUpdateOffersTheDownloadToAnOlderVersionOnly()
        {
            Assert.True(soap.CheckConnection("www.update-server.example", false));
            Assert.Equal(new[] { "updateCheck", "http://www.update-server.example/download/NorveBex-1.0.0.0-en.exe" },
                Get(SOAPProvider.SOAPServices.GetProgUpdate, null, "0.9.5.0-4F2A", "en"));
            Assert.Equal(new[] { "none" }, Get(SOAPProvider.SOAPServices.GetProgUpdate, null, "1.0.0.0-4F2A", "de"));
        }

        [Fact]
        public void GetProgUpdateTurnsTheAnswerIntoAnUpdateAnswer()
        {
            // the program is the newest version (1.0.0.0, as update.txt)
            UpdateAnswer answer = soap.GetProgUpdate();

            Assert.NotSame(UpdateAnswer.Empty, answer);
            Assert.Equal(UpdateAnswers.None, answer.UpdateAnswers);
            Assert.Null(answer.Url);
        }

        [Fact]
        public void CompanyIdIsValidOnlyWhenKnown()
        {
            Assert.Equal("00", Get(SOAPProvider.SOAPServices.GetCompIDAvailable, "4711"));
            Assert.Equal("01", Get(SOAPProvider.SOAPServices.GetCompIDAvailable, "4712"));
        }

        [Fact]
        public void AccountCheckRefusesAWrongPassword()
        {
            Assert.Equal("false", Get(SOAPProvider.SOAPServices.IsPasswordRightAccordingToMail, "anna.muster@example.com", "Winter2026"));
            Assert.Equal("true", Get(SOAPProvider.SOAPServices.IsPasswordRightAccordingToMail, "anna.muster@example.com", "Sommer2026"));
        }

        [Fact]
        public void LanguagesAndExamplesOfOneLanguageArriveAsArrays()
        {
            Assert.Equal(new[] { "de", "en" }, Get(SOAPProvider.SOAPServices.GetLanguagesList, string.Empty));
            Assert.Equal(new[] { "de", "German", "en", "English" }, Get(SOAPProvider.SOAPServices.GetLanguagesToTranslate, "en"));
            var examples = (string[])Get(SOAPProvider.SOAPServices.GetLocalizedAppExamples, "de", "0");
            Assert.Equal(5, examples.Length);
            Assert.Equal("Begrüßung|Guten Tag, mein Name ist ...\nIn diesem Video stelle ich mich Ihnen vor.", examples[0]);
            Assert.Equal(6, ((string[])Get(SOAPProvider.SOAPServices.GetLocalizedAppExamples, "en", "4711")).Length);
        }

        [Fact]
        public void ActivationIsRefused()
        {
            Assert.Equal(((byte)ActivationAnswers.SerialNotFound).ToString(),
                Get(SOAPProvider.SOAPServices.getActivation, "anna.muster@example.com", "ABCD-EFGH-IJKL", ProgramActivator.UniqueID));
            Assert.Null(Get(SOAPProvider.SOAPServices.Aquire, "anna.muster@example.com", "ABCD-EFGH-IJKL", ProgramActivator.UniqueID));
            Assert.Equal(new[] { "2" }, Get(SOAPProvider.SOAPServices.Validate, "1", "ticket", ProgramActivator.UniqueID));
            Assert.False(ProgramActivator.IsActivated);
        }
    }
}
