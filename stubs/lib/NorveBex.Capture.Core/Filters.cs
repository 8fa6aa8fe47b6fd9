// Stand-in for the DirectX.Capture filter lists (Filter, FilterCollection, Filters): one test
// picture camera and one test tone microphone made by ffmpeg's lavfi sources, and the Windows
// Media compressors that Debian's ffmpeg has.
using System.Collections;

namespace NorveBex.Capture.Core
{
    public class Filter
    {
        private string m_name;
        private string m_monikerString;
        internal readonly string Source;           // ffmpeg lavfi source of a device, encoder name of a compressor

        internal Filter(string name, string monikerString, string source)
        {
            m_name = name;
            m_monikerString = monikerString;
            Source = source;
        }

        public string Name { get { return m_name; } }

        public string MonikerString { get { return m_monikerString; } }

        public override string ToString()
        {
            return m_name;
        }
    }

    public class FilterCollection : CollectionBase
    {
        internal FilterCollection(params Filter[] filters)
        {
            InnerList.AddRange(filters);
        }

        public Filter this[int index]
        {
            get { return (Filter)InnerList[index]; }
        }
    }

    public class Filters
    {
        // NORVEBEX_NO_CAMERA set (to anything): a machine without a camera; the microphone stays.
        public FilterCollection VideoInputDevices = System.Environment.GetEnvironmentVariable("NORVEBEX_NO_CAMERA") != null
            ? new FilterCollection()
            : new FilterCollection(new Filter("Test Picture Camera (ffmpeg)", @"@device:pnp:\\?\lavfi#testsrc", "testsrc=size={0}x{1}:rate={2}"));

        public FilterCollection AudioInputDevices = new FilterCollection(
            new Filter("Test Tone Microphone (ffmpeg)", @"@device:cm:{33D9A762-90C8-11D0-BD43-00A0C911CE86}\lavfi sine", "sine=frequency=440:sample_rate={0}"));

        public FilterCollection VideoCompressors = new FilterCollection(
            new Filter("WMVideo8 Encoder DMO", @"@device:dmo:{7E320092-596A-41B2-BBEB-175D10504EB6}", "wmv2"),
            new Filter("WMVideo7 Encoder DMO", @"@device:dmo:{3181343B-94A2-4FEB-ADEF-30A1DDE617B4}", "wmv1"),
            new Filter("Microsoft MPEG-4 Video Codec V3", @"@device:cm:{33D9A760-90C8-11D0-BD43-00A0C911CE86}\mp43", "msmpeg4"));

        public FilterCollection AudioCompressors = new FilterCollection(
            new Filter("WMAudio Encoder DMO", @"@device:dmo:{70F598E9-F4AB-495A-99E2-A7C4D3D89ABF}", "wmav2"),
            new Filter("Windows Media Audio V1", @"@device:cm:{33D9A761-90C8-11D0-BD43-00A0C911CE86}\wmav1", "wmav1"));
    }
}
