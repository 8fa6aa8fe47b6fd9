using System;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using NorveBex.Capture;
using NorveBex.Controls.Forms;
using NorveBex.Controls.TabUserControls;
using NorveBex.Data.UserData;
using solmerel.NET.Common.Controls.Teleprompter;
using ImageButtonBase = solmerel.NET.Components.ImageButton.ButtonBase;
using Xunit;

namespace NorveBex.Tests
{
    /// <summary>
    /// Tests in one xUnit collection never run in parallel; these share the MainForm singleton and
    /// the current profile.
    /// </summary>
    [Collection("Current profile")]
    public class TeleprompterTests
    {
        // The registry keys the teleprompter reads (HKLM\Software\Wow6432Node), written by the host
        // stand-in as start.sh does.
        static TeleprompterTests()
        {
            // The static constructor runs once, before the first test; waiting for the exit makes
            // sure the keys exist before any form reads them.
            Process.Start("host/host.exe", "--register").WaitForExit();
        }

        // The main window started as NorveBex.Run does, the first camera and microphone chosen (the
        // first entries of the Video menu), then the Video tab selected (PrepareToRecord), which
        // opens the teleprompter for the profile's first part.
        static TeleprompterForm OpenFromVideoTab(UserProfile profile)
        {
            MainForm main = MainForm.GetInstance;
            main.InitDX();
            main.InitControls();
            DirectXCapture.GetInstance.SelectVideoDevice(1);
            DirectXCapture.GetInstance.SelectAudioDevice(1);
            VideoControl video = LayoutTests.Field<VideoControl>(main, "videoControl");
            video.PrepareToRecord();
            return video.TeleprompterForm;
        }

        static void Click(TeleprompterForm form, string control)
        {
            // Image buttons have a public PerformClick; labels and other controls only have the
            // protected OnClick, which is called through reflection so that their Click handlers
            // run as on a real click.
            object c = LayoutTests.Field<object>(form, control);
            if (c is ImageButtonBase) ((ImageButtonBase)c).PerformClick();
            else typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, new object[] { EventArgs.Empty });
        }

        [Fact]
        public void OpensWithThePartsNotesAndSavesFontColoursAndSpeedOnClose()
        {
            UserProfile profile = LayoutTests.NewProfile();
            TeleprompterForm form = OpenFromVideoTab(profile);
            Assert.True(form.Visible);
            Assert.Equal("Hallo, ich bin Anna.", form.ContentText);
            byte size = form.FontSize;
            sbyte speed = form.ScrollSpeed;

            Click(form, "incrementFontSizePictureBox");
            // The answer is set up before the click because the click opens the colour dialog and
            // the dialog then gives Color.Yellow back.
            LayoutTests.Answer(DialogResult.OK, () => LayoutTests.Field<ColorDialog>(form, "colorDialog").Color = Color.Yellow);
            Click(form, "foreColorLabel");
            Click(form, "incrementScrollSpeedPictureBox");

            // This reads the style of the page's "Content" element, so it checks that the change
            // reached the rendered page and not only the form's properties.
            var content = (mshtml.HTMLDivElementClass)((mshtml.HTMLDocumentClass)LayoutTests.Field<TeleprompterControl>(form, "teleprompterControl").Document).all.item("Content", null);
            // The int sum is taken before the string is joined: a size of 20 gives "21px".
            Assert.Equal(size + 1 + "px", content.style.fontSize);
            Assert.Equal("#ffff00", content.style.color);

            // The settings reach the profile only when the form is closed, so the asserts on them
            // come after Close.
            form.Close();
            TeleprompterSettings saved = profile.Info.TeleprompterSettings;
            Assert.Equal(size + 1, saved.FontSize);
            Assert.Equal(Color.Yellow.ToArgb(), saved.ContentForeColor.ToArgb());
            Assert.Equal(speed + 1, saved.ScrollSpeed);
        }

        [Fact]
        public void SwitchesDockedEyeToEyeAndSizable()
        {
            UserProfile profile = LayoutTests.NewProfile();
            TeleprompterForm form = OpenFromVideoTab(profile);

            Click(form, "dockButton");
            Assert.Equal(TeleprompterMode.Docked, form.Mode);
            // In docked mode the form spans the full width of the primary working area and is 254
            // pixels high.
            Assert.Equal(new Size(Screen.PrimaryScreen.WorkingArea.Width, 254), form.Size);
            Click(form, "sizableButton");
            Click(form, "seeEyeToEyeButton");
            Assert.Equal(TeleprompterMode.EyeToEye, form.Mode);
            Assert.Equal(new Size(405, 375), form.Size);

            form.Close();
            Assert.Equal(TeleprompterMode.EyeToEye, profile.Info.TeleprompterSettings.Mode);
        }

        // Leaving the Video tab closes the teleprompter (CloseDirectX); selecting it again opens a new
        // one, whose mode from the profile refreshes the font size before the page has one.
        [Fact]
        public void OpensAgainWhenTheVideoTabIsSelectedAgain()
        {
            UserProfile profile = LayoutTests.NewProfile();
            TeleprompterForm form = OpenFromVideoTab(profile);
            byte size = form.FontSize;
            VideoControl video = LayoutTests.Field<VideoControl>(MainForm.GetInstance, "videoControl");
            video.CloseDirectX(true);

            video.PrepareToRecord();
            form = video.TeleprompterForm;
            Assert.True(form.Visible);
            Assert.Equal("Hallo, ich bin Anna.", form.ContentText);
            Assert.Equal(size, form.FontSize);
            form.Close();
        }

        // The recording runs the teleprompter when it starts (VideoControl.Record) and stops it with
        // the stop button (btnStop_Click).
        [Fact]
        public void ScrollsWhileRunAndHoldsWhenStopped()
        {
            TeleprompterForm form = OpenFromVideoTab(LayoutTests.NewProfile());
            VScrollBar bar = LayoutTests.Field<VScrollBar>(LayoutTests.Field<TeleprompterControl>(form, "teleprompterControl"), "vScrollBar");

            form.Run();
            Stopwatch wait = Stopwatch.StartNew();
            // Scrolling advances only while this thread pumps messages; the 5 s cap ends the wait
            // if the bar never moves.
            while (bar.Value < 5 && wait.ElapsedMilliseconds < 5000)
                Application.DoEvents();
            form.Stop();
            int stopped = bar.Value;
            // After Stop, messages keep being pumped for 300 ms so that any scrolling still going
            // on would change the value.
            for (wait.Restart(); wait.ElapsedMilliseconds < 300; )
                Application.DoEvents();
            // The lower bound of 5 also fails the test when the loop above ended on its timeout.
            Assert.InRange(stopped, 5, bar.Maximum);
            Assert.Equal(stopped, bar.Value);
            form.Close();
        }
    }
}
