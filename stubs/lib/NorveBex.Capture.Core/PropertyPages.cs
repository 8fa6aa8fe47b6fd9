// Stand-in for the DirectX.Capture property pages. A DirectShow property page is a dialog of the
// device driver; the stand-in devices have no settings, so Show only names the filter.
using System.Windows.Forms;

namespace NorveBex.Capture.Core
{
    public enum PropertyPageType
    {
        VideoCaptureDevice,
        VideoCapturePin,
        VideoPreviewPin,
        VideoCrossbar,
        VideoCompressor,
        VideoTVTuner,
        VideoCompressorVFW,
        AudioCaptureDevice,
        AudioCapturePin,
        AudioPreviewPin,
        AudioCrossbar,
        AudioCompressor
    }

    public abstract class PropertyPage
    {
        public string Name;
        public PropertyPageType Type;

        public abstract void Show(Control owner);
    }

    public class DirectShowPropertyPage : PropertyPage
    {
        internal readonly Filter Filter;

        internal DirectShowPropertyPage(string name, PropertyPageType type, Filter filter)
        {
            Name = name;
            Type = type;
            Filter = filter;
        }

        /// <summary>Name of the filter the page belongs to.</summary>
        public string PropertyObject { get { return Filter.Name; } }

        public override void Show(Control owner)
        {
            MessageBox.Show(owner, PropertyObject, Name);
        }
    }
}
