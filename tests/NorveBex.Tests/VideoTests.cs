using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using NorveBex.Capture;
using NorveBex.Controls.Forms;
using NorveBex.Controls.TabUserControls;
using NorveBex.Core.AppConfig;
using NorveBex.Data.UserData;
using Xunit;

namespace NorveBex.Tests
{
    /// <summary>The main window as NorveBex.Run builds it, running its own message loop on its own thread.</summary>
    public sealed class MainWindow : IDisposable
    {
        public MainForm Form;

        public MainWindow()
        {
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            if (MainForm.InstanceExists) MainForm.GetInstance.Dispose();
            // the bundled encoder where the installation puts it
            string rw = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "rw");
            Directory.CreateDirectory(rw);
            File.Copy(Path.Combine(bin, "encoder2.bin"), Path.Combine(rw, "encoder2.bin"), true);

            ManualResetEvent shown = new ManualResetEvent(false);
            Thread ui = new Thread(() =>
            {
                Form = MainForm.GetInstance;
                Form.InitDX();
                Form.InitControls();
                Form.RestoreUserData();
                Form.Shown += delegate { shown.Set(); };
                Application.Run(Form);
            });
            ui.IsBackground = true;
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            Assert.True(shown.WaitOne(60000));
        }

        // Disposed on its own thread, which ends its message loop; the next test class makes a new main window.
        public void Dispose() => Form.Invoke((MethodInvoker)Form.Dispose);
    }

    [CollectionDefinition("MainWindow", DisableParallelization = true)]
    public class MainWindowCollection : ICollectionFixture<MainWindow> { }

    [Collection("MainWindow")]
    public class VideoTests
    {
        readonly MainForm main;
        readonly IMainForm window;

        public VideoTests(MainWindow fixture)
        {
            main = fixture.Form;
            window = main;
        }

        VideoControl Video { get { return window.VideoControl; } }

        /// <summary>Runs on the window's thread; a modal box left open there fails the test instead of hanging it.</summary>
        T Ui<T>(Func<T> f)
        {
            IAsyncResult r = main.BeginInvoke(f);
            if (!r.AsyncWaitHandle.WaitOne(30000))
            {
                Form dialog = OpenDialog();
                if (dialog != null)
                    dialog.BeginInvoke((Action)dialog.Close);
                Assert.Fail("window blocked by " + dialog + " " + (dialog == null ? "" : Get<string>(dialog, "msgbox_text")));
            }
            return (T)main.EndInvoke(r);
        }

        void Ui(Action a)
        {
            Ui(() => { a(); return 0; });
        }

        bool Until(Func<bool> done, int ms)
        {
            Stopwatch w = Stopwatch.StartNew();
            while (!Ui(done))
            {
                if (w.ElapsedMilliseconds > ms)
                    return false;
                Thread.Sleep(100);
            }
            return true;
        }

        static T Get<T>(object o, string field)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (f != null)
                    return (T)f.GetValue(o);
            }
            throw new MissingFieldException(field);
        }

        static Form OpenDialog()
        {
            return Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal);
        }

        /// <summary>Answers the next modal dialog on the window's thread (a file dialog's form or a message box).</summary>
        Form Answer(Action<Form> answer)
        {
            Form dialog = null;
            Stopwatch w = Stopwatch.StartNew();
            while ((dialog = OpenDialog()) == null && w.ElapsedMilliseconds < 30000)
                Thread.Sleep(100);
            Assert.NotNull(dialog);
            dialog.Invoke(answer, dialog);
            return dialog;
        }

        void Click(object control, string button)
        {
            Ui(() => Get<Control>(control, button).GetType().GetMethod("PerformClick").Invoke(Get<Control>(control, button), null));
        }

        /// <summary>Clicks a button whose click opens a modal dialog, and picks the file in that dialog.</summary>
        void ClickAndOpen(Control button, OpenFileDialog dialog, string file)
        {
            main.BeginInvoke((Action)(() => button.GetType().GetMethod("PerformClick").Invoke(button, null)));
            Answer(form =>
            {
                Get<ComboBox>(dialog, "fileNameComboBox").Text = file;
                Get<Button>(dialog, "openSaveButton").PerformClick();
            });
        }

        /// <summary>A profile as the login tab creates it, with its parts as the script tab adds them.</summary>
        UserProfile Profile(params string[] parts)
        {
            return Ui(() =>
            {
                // on the login tab, as the user, so that the video tab left behind lets go of the last test's part
                window.MainTabControl.SelectedIndex = 0;
                UserProfile profile = new UserProfile(new ProfileInfo("Anna", "Bewerbung", String.Empty, UserProfileColl.GetInstance.CreateProfileID()));
                UserProfileColl.GetInstance.Add(profile);
                for (int i = 0; i < parts.Length; i++)
                    profile.AppCollection.Files.Add(new ApplicationPart(parts[i], String.Empty) { Order = (byte)i });
                profile.Save();
                main.ActivateTabPages(true);
                return profile;
            });
        }

        void Tab(int index)
        {
            Ui(() => window.MainTabControl.SelectedIndex = index);
        }

        /// <summary>Record button, countdown, a few seconds of recording, stop button.</summary>
        void Record(int seconds)
        {
            Click(Video, "btnAufnahme");
            Assert.True(Ui(() => Video.panelCountDown.Visible));
            Assert.True(Until(() => Video.CurrentMediaStatus == VideoControl.MediaStatus.Record, 8000));
            Thread.Sleep(seconds * 1000);
            Ui(() => Video.StopRecording());
        }

        [Fact]
        public void DevicesPickedFromTheMenusAreSaved()
        {
            Ui(() => MediaDevices.VideoDevice = MediaDevices.AudioDevice = String.Empty);
            Ui(() => window.MenuVideoQuelle.MenuItems[1].PerformClick());
            Ui(() => window.MenuAudioQuelle.MenuItems[1].PerformClick());

            Assert.True(Ui(() => window.MenuVideoQuelle.MenuItems[1].Checked && window.MenuAudioQuelle.MenuItems[1].Checked));
            string config = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "NorveBex.exe.config"));
            Assert.Contains("VideoDevice=\"Test Picture Camera (ffmpeg)\" AudioDevice=\"Test Tone Microphone (ffmpeg)\"", config);
        }

        [Fact]
        public void CameraRecordingMakesThePartWithLengthAndThumbnail()
        {
            UserProfile profile = Profile("Vorstellung");
            Tab(3);
            Record(4);

            ApplicationPart part = profile.AppCollection.Files["Vorstellung"];
            Assert.True(File.Exists(profile.ProfilePath + "/tmp/Vorstellung.wmv"));
            Assert.InRange(part.Length, 3, 6);
            Assert.True(Until(() => File.Exists(profile.ProfilePath + "/resume/Vorstellung.jpg"), 10000));

            // a refresh of the devices keeps the file, in a folder whose name has a dot (Mono's ~/.config, a user "anna.muster")
            string dotted = profile.ProfilePath + "/anna.muster/Vorstellung";
            Ui(() => DirectXCapture.GetInstance.FileName = dotted);
            Ui(() => Video.RefreshDevices());
            Assert.Equal(dotted + ".wmv", Ui(() => DirectXCapture.GetInstance.FileName));
        }

        [Fact]
        public void PlayedPartSeeksAndReachesItsEnd()
        {
            Profile("Vorstellung");
            Tab(3);
            Record(4);

            Click(Video, "btnWiedergabe");
            Assert.Equal(DirectXCapture.MediaStatus.PLAYING, Ui(() => DirectXCapture.GetInstance.CurrentStatus));
            TrackBar seek = Get<TrackBar>(Video, "seekTrackBar");
            Ui(() =>
            {
                seek.Value = seek.Maximum - 25;
                typeof(TrackBar).GetMethod("OnScroll", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(seek, new object[] { EventArgs.Empty });
            });
            Assert.True(Until(() => Video.CurrentMediaStatus == VideoControl.MediaStatus.FilePreview, 3000));
        }

        [Fact]
        public void RenderingMakesAnFlvOfEveryPartAndMarksThemCompressed()
        {
            UserProfile profile = Profile("Vorstellung", "Erfahrung");
            Tab(3);
            Record(3);
            Ui(() => Get<solmerel.NET.Components.NumberSelector.NumberSelector>(Video, "numberSelector1").SelectedNumber = 2);
            Record(3);

            Tab(4);
            Click(window.RenderControl, "renderButton");
            Answer(box => box.Close());

            foreach (ApplicationPart part in profile.AppCollection.Files)
            {
                Assert.True(File.Exists(profile.ProfilePath + "/resume/flv/" + part.Name + ".flv"));
                Assert.True(part.Compressed);
            }
            Assert.Equal(100L, Ui(() => Get<solmerel.NET.Components.ProgressBarCustom>(window.RenderControl, "pbFileStatus").Value));
        }
            [Fact]
        public void ImportedVideoBecomesAPart()
        {
            string clip = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".avi");
            Process.Start(new ProcessStartInfo("ffmpeg", "-loglevel error -f lavfi -i testsrc=d=4:s=320x240 -f lavfi -i sine=d=4 \"" + clip + "\"") { UseShellExecute = false }).WaitForExit();
            UserProfile profile = Profile();
            ScriptControl script = Get<ScriptControl>(main, "scriptControl");
            Ui(() => { script.ActivateAppPartPanel(true); script.ResetAppPartPanel(); });
            Tab(2);
            Click(script, "btnNeu");
            Ui(() => script.rBexternVideoImport.Checked = true);
            ClickAndOpen(script.cmdVideoImportieren, script.OFDVideoImport, clip);

            ApplicationPart part = null;
            foreach (ApplicationPart added in profile.AppCollection.Files)
                part = added;
            Assert.True(Until(() => part.RecordType == 2, 30000));
            Assert.True(File.Exists(profile.ProfilePath + "/tmp/" + part.Name + ".wmv"));
            Assert.True(File.Exists(profile.ProfilePath + "/resume/flv/" + part.Name + ".flv"));
            Assert.True(part.Compressed);
            File.Delete(clip);

            // a file that no codec reads ends, after the second way, in the import's message, and the tab is free again
            string junk = Path.ChangeExtension(clip, ".kaputt.avi");
            File.WriteAllText(junk, "kein Video");
            Click(script, "btnNeu");
            Ui(() => script.rBexternVideoImport.Checked = true);
            ClickAndOpen(script.cmdVideoImportieren, script.OFDVideoImport, junk);
            Form box = null;
            Assert.True(Until(() => (box = OpenDialog()) != null && box.Text == "Error", 30000));
            Ui(() => box.Close());
            Assert.True(Until(() => script.cmdVideoImportieren.Enabled, 10000));
            File.Delete(junk);
        }

        [Fact]
        public void PictureModeMakesAVideoOfPhotoAndVoice()
        {
            string photo = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".png");
            new System.Drawing.Bitmap(64, 48).Save(photo);
            UserProfile profile = Profile("Vorstellung");
            try
            {
                // the devices as the start finds them on a machine without camera (the capture stand-in's setting):
                // the video menu offers "(None)" only; the teleprompter is switched off
                Environment.SetEnvironmentVariable("NORVEBEX_NO_CAMERA", "1");
                main.BeginInvoke((Action)(() =>
                {
                    Video.teleprompterButton.State = solmerel.NET.Common.Components.RunStopButtonStates.Stop;
                    DirectXCapture.GetInstance.Dispose();
                    main.InitDX();
                    Video.UpdateMenu();
                    main.SetVideoAndAudio();
                }));
                Answer(box => box.Close());     // the note, once the window is laid out, that the microphone has no camera beside it
                Assert.Equal(1, Ui(() => window.MenuVideoQuelle.MenuItems.Count));
                Tab(3);
                Assert.True(Ui(() => Video.cmdBildLaden.Visible));
                ClickAndOpen(Video.cmdBildLaden, Video.OpenFielBildLaden, photo);
                Assert.True(Until(() => File.Exists(profile.ProfilePath + "/resume/Vorstellung.jpg"), 5000));
                Record(4);

                Assert.True(new FileInfo(profile.ProfilePath + "/tmp/Vorstellung.wav").Length > 44);
                Assert.True(Until(() => File.Exists(profile.ProfilePath + "/tmp/Vorstellung.wmv"), 20000));
                // a clip of no known length is as long as the timer shows, minutes and seconds (25 frames a second)
                Ui(() =>
                {
                    DShowNET.IMediaPosition position = DirectXCapture.GetInstance.MediaPosition;
                    DirectXCapture.GetInstance.MediaPosition = new DShowNET.FilterGraph();
                    Get<Label>(Video, "lblTimerState").Text = "01:30";
                    Video.SeekTrackBar_SetValue();
                    DirectXCapture.GetInstance.MediaPosition = position;
                });
                Assert.Equal(90 * 25, Ui(() => Get<TrackBar>(Video, "seekTrackBar").Maximum));

                // the part recorded again: the new voice's header counts its own bytes only
                ClickAndOpen(Video.cmdBildLaden, Video.OpenFielBildLaden, photo);
                Control rerecord = Get<Control>(Video, "btnAufnahme");
                Assert.True(Until(() => rerecord.Enabled, 5000));
                main.BeginInvoke((Action)(() => rerecord.GetType().GetMethod("PerformClick").Invoke(rerecord, null)));
                Answer(box => box.DialogResult = DialogResult.Yes);
                Assert.True(Until(() => Video.CurrentMediaStatus == VideoControl.MediaStatus.Record, 8000));
                Thread.Sleep(2000);
                Ui(() => Video.StopRecording());
                byte[] wav = File.ReadAllBytes(profile.ProfilePath + "/tmp/Vorstellung.wav");
                Assert.Equal(wav.Length - 44, BitConverter.ToInt32(wav, 40));
                // the voice capture's notification thread, waiting on after the stop, holds no quit of the program
                Thread notify = Get<Thread>(Video, "NotifyThread");
                Assert.True(!notify.IsAlive || notify.IsBackground);
            }
            finally
            {
                // the camera plugged in again; picture mode, once entered, lasts until the program restarts
                Environment.SetEnvironmentVariable("NORVEBEX_NO_CAMERA", null);
                Ui(() => window.MenuRefreshDevices.PerformClick());
                Ui(() => window.MenuVideoQuelle.Enabled = window.MenuVideoCodec.Enabled = true);
                Ui(() => window.MenuVideoQuelle.MenuItems[1].PerformClick());
                typeof(VideoControl).GetField("bild_variante", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(Video, false);
            }
        }
    }
}
