using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DShowNET;
using NorveBex.Capture.Core;
using NorveBex.Data;
using Xunit;

namespace NorveBex.Tests
{
    public class CaptureTests
    {
        static string TempFile(string extension)
        {
            return Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + extension);
        }

        /// <summary>Records as DirectXCapture.InitializeCapture/Cue/Record/Stop drive the capture.</summary>
        static string Record(int milliseconds)
        {
            Filters filters = new Filters();
            // Takes the first video and the first audio input device, so the machine needs at
            // least one of each.
            NorveBex.Capture.Core.Capture capture = new NorveBex.Capture.Core.Capture(filters.VideoInputDevices[0], filters.AudioInputDevices[0], false);
            // Never asks for more than 25 fps: a 30 fps device records at 25, a 15 fps device at
            // its own 15.
            capture.FrameRate = Math.Min(capture.VideoCaps.MaxFrameRate, 25.0);
            capture.FrameSize = new Size(320, 240);
            capture.AudioSamplingRate = 44100;
            capture.AudioChannels = 1;
            capture.Filename = TempFile(".wmv");
            // Cue must come before Start, the order DirectXCapture uses.
            capture.Cue();
            capture.Start();
            Thread.Sleep(milliseconds);
            capture.Stop();
            Assert.True(capture.Stopped);
            return capture.Filename;
        }

        class NotifyWindow : Form
        {
            public bool ClipCompleted;
            public IMediaEventEx Graph;

            protected override void WndProc(ref Message m)
            {
                DsEvCode code;
                int p1, p2;
                // Must be the same message number that is passed to SetNotifyWindow below, or no
                // event is ever read.
                if (m.Msg == 0x8001)
                    while (Graph.GetEvent(out code, out p1, out p2, 0) == 0)
                        ClipCompleted |= code == DsEvCode.Complete;
                base.WndProc(ref m);
            }
        }

        [Fact]
        public void RecordedPartPlaysToItsEnd()
        {
            string file = Record(2000);
            FilterGraph graph = new FilterGraph();
            Assert.Equal(0, graph.RenderFile(file, null));
            double length, position;
            graph.get_StopTime(out length);
            // A 2000 ms recording should last about 2 s; the range allows for lag when starting
            // and stopping.
            Assert.InRange(length, 1.5, 3.5);

            using (NotifyWindow window = new NotifyWindow { Graph = graph })
            {
                window.CreateControl();
                graph.SetNotifyWindow(window.Handle, 0x8001, IntPtr.Zero);
                // Starts half a second before the end so the Complete event comes quickly.
                graph.put_CurrentPosition(length - 0.5);
                graph.Run();
                Stopwatch wait = Stopwatch.StartNew();
                // Messages must be pumped for WndProc to see the graph's events; gives up after 5
                // s.
                while (!window.ClipCompleted && wait.ElapsedMilliseconds < 5000)
                    Application.DoEvents();
                Assert.True(window.ClipCompleted);
            }
            graph.get_CurrentPosition(out position);
            // After completion the position stands exactly on the stop time.
            Assert.Equal(length, position);
            File.Delete(file);
        }

        [Fact]
        public void EncoderRendersPartToFlvWithProgressLines()
        {
            string wmv = Record(1500), flv = TempFile(".flv"), encoder = TempFile(".bin");
            using (Stream resource = typeof(Filters).Assembly.GetManifestResourceStream("encoder2.bin"))
            using (Stream file = File.Create(encoder))
                resource.CopyTo(file);

            // the arguments as EncoderController builds them for RenderControl under de-DE
            ProcessStartInfo info = new ProcessStartInfo(encoder, "-ss 0,1 -i \"" + wmv + "\" -deinterlace -b 360Kb -r 25 -qblur 1.0 -s 240x180 -ab 128 -ar 22050 -ac 1 -title \"Teil 1\" -timestamp \"13.12.2026 23:00:00\" -author \"N/A\" -fs 45000000 -y \"" + flv + "\"");
            info.UseShellExecute = false;
            info.RedirectStandardError = true;
            Process p = Process.Start(info);
            string output = p.StandardError.ReadToEnd();
            p.WaitForExit();

            Assert.Matches(@"(?m)^frame=\s*[0-9]+\s+fps=\s*[0-9]+\s+q=\s*[0-9.]+\s+size=\s*[0-9]+kB\s+time=\s*[0-9.]+\s+bitrate=\s*[0-9.]+kbits/s\r?$", output);
            Assert.True(new FileInfo(flv).Length > 0);
            File.Delete(wmv);
            File.Delete(flv);
            File.Delete(encoder);
        }

        [Fact]
        public void WorkingDriveSpaceIsTheFreeSpaceOfTheStartupDrive()
        {
            Assert.Equal("/", WorkingDirectories.RootDriveLetter);
            long free = new DriveInfo("/").AvailableFreeSpace;
            Assert.InRange(new WorkingDirectories().WorkingDriveSpace, free - 100000000, free + 100000000);
        }
    }
}
