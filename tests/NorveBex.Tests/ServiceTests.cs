using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Threading;
using NorveBex.Core.com.elviro.www;
using Xunit;

namespace NorveBex.Tests
{
    // Starts the online service stand-in (stubs/service; the test project builds it into OnlineService/) and stops it.
    public sealed class OnlineServiceFixture : IDisposable
    {
        readonly Process process = Process.Start(new ProcessStartInfo("mono",
            "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "OnlineService", "OnlineService.exe") + "\"") { UseShellExecute = false });

        public OnlineServiceFixture()
        {
            for (int i = 0; i < 50; i++)
            {
                try { new NORVEBEXService().GetTime(); return; }
                catch (WebException) { Thread.Sleep(200); }
            }
        }

        public void Dispose()
        {
            // another run's stand-in may hold the port: then this one has ended already
            if (!process.HasExited)
                process.Kill();
            process.WaitForExit();
        }
    }

    // Through the program's proxy, which finds the stand-in by the program's config file. The same jobs through
    // SOAPProvider (and ProgramActivator.IsActivated) wait for SOAPProvider and ProgramActivator to compile.
    public class ServiceTests : IClassFixture<OnlineServiceFixture>
    {
        readonly NORVEBEXService service = new NORVEBEXService();

        [Fact]
        public void ProgUpdateOffersTheDownloadToAnOlderVersionOnly()
        {
            Assert.NotEmpty(service.GetTime());
            Assert.Equal(new[] { "updateCheck", "http://www.update-server.example/download/NorveBex-1.0.0.0-en.exe" },
                service.GetProgUpdate("0.9.5.0-4F2A", "en"));
            Assert.Equal(new[] { "none" }, service.GetProgUpdate("1.0.0.0-4F2A", "de"));
        }

        [Fact]
        public void CompanyIdIsValidOnlyWhenKnown()
        {
            Assert.Equal("00", service.ValidateCompanyID("4711"));
            Assert.Equal("01", service.ValidateCompanyID("4712"));
        }

        [Fact]
        public void AccountCheckRefusesAWrongPassword()
        {
            Assert.Equal("false", service.accountCheck("anna.muster@example.com", "Winter2026"));
            Assert.Equal("true", service.accountCheck("anna.muster@example.com", "Sommer2026"));
        }

        [Fact]
        public void LanguagesAndExamplesOfOneLanguageArriveAsArrays()
        {
            Assert.Equal(new[] { "de", "en" }, service.GetLanguages());
            Assert.Equal(new[] { "de", "German", "en", "English" }, service.GetLocatizedLanguages("en"));
            string[] examples = service.GetAppExamples("de", "0");
            Assert.Equal(5, examples.Length);
            Assert.Equal("Begrüßung|Guten Tag, mein Name ist ...\nIn diesem Video stelle ich mich Ihnen vor.", examples[0]);
            Assert.Equal(6, service.GetAppExamples("en", "4711").Length);
        }

        [Fact]
        public void ActivationIsRefused()
        {
            Assert.Equal("2", service.Activate("anna.muster@example.com", "ABCD-EFGH-IJKL", "4F2A"));
            Assert.Null(service.Aquire("anna.muster@example.com", "ABCD-EFGH-IJKL", "4F2A"));
            Assert.Equal(new[] { "2" }, service.Validate("1", "ticket", "4F2A"));
        }
    }
}
