// Stand-in for the Windows Media Player COM interop (wmp.dll): the length of a clip, read by
// Debian's ffprobe.
namespace WMPLib
{
    public interface IWMPMedia
    {
        double duration { get; }
    }

    public class WindowsMediaPlayerClass
    {
        private class Media : IWMPMedia
        {
            private readonly string m_url;

            public Media(string url)
            {
                m_url = url;
            }

            public double duration
            {
                get { return NorveBex.Capture.Core.Ffmpeg.Duration(m_url); }
            }
        }

        public IWMPMedia newMedia(string bstrURL)
        {
            return new Media(bstrURL);
        }
    }
}
