// Stand-in for the DirectX.Capture class Capture (capture graph of one video and one audio device).
// Recording hands on to Debian's ffmpeg: the "camera" is its test picture, the "microphone" its
// test tone, both read in real time and written to Filename until Stop. No preview is drawn.
using System;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace NorveBex.Capture.Core
{
    public class VideoCapabilities
    {
        public double MaxFrameRate = 30;
        public Size MaxFrameSize = new Size(640, 480);
    }

    public class AudioCapabilities
    {
        public int MaximumSamplingRate = 48000;
        public int MaximumSampleSize = 16;
        public int MaximumChannels = 2;
    }

    public class DeviceAlreadyInUseException : Exception
    {
        public DeviceAlreadyInUseException()
            : base("The device is already in use by another capture.")
        {
        }
    }

    public class Capture : IDisposable
    {
        private static Capture s_capturing;       // the capture that holds the devices while recording

        private Filter m_videoDevice;
        private Filter m_audioDevice;
        private Process m_encoder;
        private bool m_cued;
        private string m_filename;

        public Filter VideoCompressor;
        public Filter AudioCompressor;
        public Control PreviewWindow;
        public double FrameRate = 30;
        public Size FrameSize = new Size(640, 480);
        public int AudioSamplingRate = 44100;
        public short AudioSampleSize = 16;
        public short AudioChannels = 2;

        /// <summary>
        /// wantPreviewRendered is ignored, since no preview is drawn.
        /// </summary>
        public Capture(Filter videoDevice, Filter audioDevice, bool wantPreviewRendered)
        {
            if (videoDevice == null && audioDevice == null)
                throw new ArgumentException("No video or audio device.");

            m_videoDevice = videoDevice;
            m_audioDevice = audioDevice;
        }

        public Filter VideoDevice { get { return m_videoDevice; } }

        public Filter AudioDevice { get { return m_audioDevice; } }

        /// <summary>
        /// The capabilities are fixed values whatever the device, where the library queries the
        /// device.
        /// </summary>
        public VideoCapabilities VideoCaps { get { return m_videoDevice == null ? null : new VideoCapabilities(); } }

        public AudioCapabilities AudioCaps { get { return m_audioDevice == null ? null : new AudioCapabilities(); } }

        public bool Cued { get { return m_cued && m_encoder == null; } }

        public bool Stopped { get { return m_encoder == null; } }

        public string Filename
        {
            get { return m_filename; }
            set { AssertStopped(); m_filename = value; }
        }

        public PropertyPage[] PropertyPages
        {
            get
            {
                return new PropertyPage[] {
                    new DirectShowPropertyPage("Video Capture Device", PropertyPageType.VideoCaptureDevice, m_videoDevice),
                    new DirectShowPropertyPage("Video Capture Pin", PropertyPageType.VideoCapturePin, m_videoDevice),
                    new DirectShowPropertyPage("Video Compressor", PropertyPageType.VideoCompressor, VideoCompressor),
                    new DirectShowPropertyPage("Audio Capture Device", PropertyPageType.AudioCaptureDevice, m_audioDevice),
                    new DirectShowPropertyPage("Audio Capture Pin", PropertyPageType.AudioCapturePin, m_audioDevice),
                    new DirectShowPropertyPage("Audio Compressor", PropertyPageType.AudioCompressor, AudioCompressor)
                }.Where(p => ((DirectShowPropertyPage)p).Filter != null).ToArray();
            }
        }

        /// <summary>Prepares the capture so that Start begins at once.</summary>
        public void Cue()
        {
            AssertStopped();
            if (String.IsNullOrEmpty(m_filename))
                throw new InvalidOperationException("No file name to capture to.");
            m_cued = true;
        }

        public void Start()
        {
            AssertStopped();
            if (s_capturing != null && s_capturing != this && !s_capturing.Stopped)
                throw new DeviceAlreadyInUseException();
            if (!m_cued)
                Cue();

            string args = "-hide_banner -loglevel error -y";
            if (m_videoDevice != null)
                args += " -re -f lavfi -i " + String.Format(m_videoDevice.Source, FrameSize.Width, FrameSize.Height, Ffmpeg.Num(FrameRate));
            if (m_audioDevice != null)
                args += " -re -f lavfi -i " + String.Format(m_audioDevice.Source, AudioSamplingRate) + " -ac " + AudioChannels + " -ar " + AudioSamplingRate;
            if (VideoCompressor != null)
                args += " -c:v " + VideoCompressor.Source;
            if (AudioCompressor != null)
                args += " -c:a " + AudioCompressor.Source;

            m_encoder = Ffmpeg.Start("ffmpeg", args + " " + Ffmpeg.Quote(m_filename));
            s_capturing = this;
        }

        /// <summary>Ends the recording; the file is complete when Stop returns.</summary>
        public void Stop()
        {
            if (m_encoder == null)
                return;

            try
            {
                m_encoder.StandardInput.Write('q');
                m_encoder.StandardInput.Close();
            }
            catch (System.IO.IOException)
            {
            }
            if (!m_encoder.WaitForExit(10000))
                m_encoder.Kill();
            m_encoder.Dispose();
            m_encoder = null;
            m_cued = false;
        }

        public void Dispose()
        {
            Stop();
            PreviewWindow = null;
        }

        private void AssertStopped()
        {
            if (m_encoder != null)
                throw new InvalidOperationException("This operation is not allowed while capturing.");
        }
    }
}
