using System;
using System.Drawing;
using System.Windows.Forms;
using NorveBex.Controls.Forms;
using NorveBex.Controls.TabUserControls;
using NorveBex.Data.UserData;
using Xunit;
namespace NorveBex.Tests
{
    public class ScratchTests
    {
        static string seen = "";
        static void Watch()
        {
            var timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms)
                    if (f.Modal)
                    {
                        seen += "[" + f.GetType().Name + ":" + f.Text + "]";
                        foreach (Control c in f.Controls) seen += c.Text + "|";
                        f.DialogResult = DialogResult.OK;
                        return;
                    }
            };
            timer.Start();
        }
        [Fact]
        public void Tele()
        {
            var t0 = DateTime.Now; Watch();
            var profile = LayoutTests.NewProfile();
            MainForm main = MainForm.GetInstance;
            main.InitDX(); main.InitControls();
            var video = LayoutTests.Field<VideoControl>(main, "videoControl");

            NorveBex.Capture.DirectXCapture.GetInstance.SelectVideoDevice(1);
            NorveBex.Capture.DirectXCapture.GetInstance.SelectAudioDevice(1);
            video.PrepareToRecord();
            var tp = video.TeleprompterForm;
            throw new Exception((tp == null) + " " + tp?.ContentText + " " + tp?.Mode + " " + tp?.FontSize + " " + (DateTime.Now - t0) + seen);
        }
    }
}
