using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using NorveBex.Controls.Forms;
using NorveBex.Data;
using solmerel.NET.Compressing.Zip;
using solmerel.NET.Diagnostics.OSDiagnosticUtility;
using solmerel.NET.Security;
using solmerel.NET.Threading;
using solmerel.NET.Web.Security;
using Xunit;

namespace NorveBex.Tests
{
    public class ThreadingTests
    {
        // Pumps the test thread's messages until done() or 5 s.
        static void PumpUntil(Func<bool> done)
        {
            var sw = Stopwatch.StartNew();
            // The 10 ms sleep keeps the loop from spinning; after 5 s the loop gives up and lets
            // the asserts report the failure.
            while (!done() && sw.ElapsedMilliseconds < 5000) { Application.DoEvents(); Thread.Sleep(10); }
        }

        [Fact]
        public void DriveSpaceThreadTicksOnTheListenersThreadAndTerminateStopsItsWait()
        {
            var dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()));
            // The file is 123 bytes so that the first used-space figure has a known value.
            File.WriteAllBytes(Path.Combine(dir.FullName, "a.wmv"), new byte[123]);
            var data = new DriveSpaceData();
            var controller = new ControllerSingleSink(new Thread_WorkingDirectories(data, new WorkingDirectories { DirectoryInfo = dir }));
            var ticks = new List<StatusTickArgs>();
            var used = new List<long>();
            int uiThread = Thread.CurrentThread.ManagedThreadId;
            bool allOnUiThread = true;

            using (var form = new Form())
            {
                // The handle must exist before setListener so that ticks can be delivered to this
                // form's thread.
                form.CreateControl();
                var handle = form.Handle;
                // as MainForm.tmrDriveSpace_Tick: a "fine" tick carries one chunk
                controller.setListener(form, args =>
                {
                    // The &= keeps false once any tick arrives on another thread.
                    allOnUiThread &= Thread.CurrentThread.ManagedThreadId == uiThread;
                    ticks.Add(args);
                    var chunk = new DriveSpaceData.DataChunk();
                    if (args.State == StatusTickArgs.States.fine && data.GetDataChunk(ref chunk))
                        used.Add(chunk.UsedDiskSpace);
                });
                // Before Start, the status is anything but fine.
                Assert.NotEqual(StatusTickArgs.States.fine, controller.GetThread().basedata.LastStatus.State);
                controller.Start();
                PumpUntil(() => used.Count > 0);

                var sw = Stopwatch.StartNew();
                // The thread sleeps 2 s between rounds, and Terminate has to cut that sleep short.
                controller.Terminate(4000);
                Assert.True(sw.ElapsedMilliseconds < 1500, "Terminate waited out the thread's 2 s sleep");
                // The ticks are delivered through this form's messages, so pumping has to go on
                // until the exiting tick comes in.
                PumpUntil(() => ticks.Exists(t => t.State == StatusTickArgs.States.exiting));
            }

            Assert.True(allOnUiThread);
            Assert.Equal(123L, used[0]);
            var exit = ticks[ticks.Count - 1];
            Assert.Equal(StatusTickArgs.States.Exited, exit.State);
            Assert.Equal(StatusTickArgs.StopExit, exit.ExitCode);
            // Exactly one Exited tick: terminating sends no second exit.
            Assert.Single(ticks, t => t.State == StatusTickArgs.States.Exited);
            Assert.Equal(StatusTickArgs.States.Exited, controller.LastStatus.State);
            dir.Delete(true);
        }

        class FailingThread : ThreadBase
        {
            public override int Run() { throw new IOException("disk gone"); }
        }

        [Fact]
        public void ARunThatThrowsEndsWithAnAbortExitTick()
        {
            var controller = new ControllerSingleSink(new FailingThread());
            var got = new ManualResetEvent(false);
            StatusTickArgs last = null;
            // With no form given, the listener is called without a message loop, so the test waits
            // on an event instead of pumping.
            controller.setListener(null, args => { last = args; got.Set(); });
            controller.Start();

            Assert.True(got.WaitOne(5000));
            Assert.Equal(StatusTickArgs.States.exiting, last.State);
            // An exception escaping Run gives the exiting tick AbortExit instead of StopExit.
            Assert.Equal(StatusTickArgs.AbortExit, last.ExitCode);
        }

        [Fact]
        public void ZipReaderWalksReadsAndRewindsTheEntries()
        {
            string zip = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".zip");
            // At 70000 bytes the entry takes many 4096-byte reads, and the seeded Random makes the
            // data the same on every run.
            byte[] big = new byte[70000];
            new Random(1).NextBytes(big);
            using (var zs = new ICSharpCode.SharpZipLib.Zip.ZipOutputStream(File.Create(zip)))
            {
                zs.PutNextEntry(new ICSharpCode.SharpZipLib.Zip.ZipEntry("css/"));
                zs.PutNextEntry(new ICSharpCode.SharpZipLib.Zip.ZipEntry("css/big.bin"));
                zs.Write(big, 0, big.Length);
                zs.PutNextEntry(new ICSharpCode.SharpZipLib.Zip.ZipEntry("index.html"));
                byte[] html = Encoding.ASCII.GetBytes("<html/>");
                zs.Write(html, 0, html.Length);
            }

            using (var zr = new ZipReader(zip))
            {
                Assert.Equal(3, zr.Entries.Count);
                for (int pass = 0; pass < 2; pass++)
                {
                    var names = new List<string>();
                    var read = new Dictionary<string, byte[]>();
                    while (zr.MoveNext())
                    {
                        names.Add(zr.Current.Name + (zr.Current.IsDirectory ? "*" : ""));
                        // skip the big file's data on the second pass: the next MoveNext must still work
                        if (zr.Current.IsDirectory || pass == 1) continue;
                        var ms = new MemoryStream();
                        var buffer = new byte[4096];
                        int count;
                        while ((count = zr.Read(buffer, 0, buffer.Length)) > 0) ms.Write(buffer, 0, count);
                        read[zr.Current.Name] = ms.ToArray();
                    }
                    Assert.Equal(new[] { "css/*", "css/big.bin", "index.html" }, names);
                    if (pass == 0)
                    {
                        Assert.Equal(big, read["css/big.bin"]);
                        Assert.Equal("<html/>", Encoding.ASCII.GetString(read["index.html"]));
                    }
                    // Reset rewinds the reader, so the second pass walks the same three entries.
                    zr.Reset();
                }
            }
            File.Delete(zip);
        }

        [Fact]
        public void MachineIdIs32HexCharactersAndStable()
        {
            // The ID is 32 upper-case hexadecimal characters, and repeated reads give the same
            // value.
            Assert.Matches("^[0-9A-F]{32}$", UIDGenerator.UID);
            Assert.Equal(UIDGenerator.UID, UIDGenerator.UID);

            var os = new OSInfo();
            // Here OsID is WinErr and none of the Windows version flags is set.
            Assert.Equal(SystemOS.WinErr, os.OsID);
            Assert.False(os.IsWin98 || os.IsWinME || os.IsWinXP || os.IsWinVista);
        }

        /// <summary>
        /// libcrypt.so.1 is the system crypt library, so this test needs Linux.
        /// </summary>
        [DllImport("libcrypt.so.1")]
        static extern IntPtr crypt(string key, string salt);

        [Fact]
        public void PasswdFileHoldsACryptHashOfThePassword()
        {
            var dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            var access = new HypertextAccess("Resume", dir + "/") { User = "anna", Password = "geheim" };

            Assert.True(access.CreatePasswdFile(dir));

            string[] line = File.ReadAllText(Path.Combine(dir, ".htpasswd")).Split(':');
            Assert.Equal("anna", line[0]);
            // A traditional DES crypt hash is 13 characters: a 2-character salt followed by 11
            // characters of hash.
            Assert.Equal(13, line[1].Length);
            // crypt with the stored hash as salt gives the hash again for the right password only
            Assert.Equal(line[1], Marshal.PtrToStringAnsi(crypt("geheim", line[1])));
            Assert.NotEqual(line[1], Marshal.PtrToStringAnsi(crypt("falsch", line[1])));
            Directory.Delete(dir, true);
        }
    }
}
