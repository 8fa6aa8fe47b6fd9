// Stand-in for the DirectShowLib interop library: the video compressor category lists the
// compressors of the NorveBex.Capture.Core stand-in; binding a device's moniker gives its filter.
using System;
using NorveBex.Capture.Core;

namespace DirectShowLib
{
    public interface IBaseFilter
    {
    }

    public static class FilterCategory
    {
        public static readonly Guid VideoCompressorCategory = new Guid("33d9a760-90c8-11d0-bd43-00a0c911ce86");
    }

    /// <summary>A compressor filter; the encoder name is what ffmpeg calls it.</summary>
    internal class CompressorFilter : IBaseFilter
    {
        internal readonly string Encoder;

        internal CompressorFilter(string encoder)
        {
            Encoder = encoder;
        }
    }

    public class DsMoniker
    {
        private readonly Filter m_filter;

        internal DsMoniker(Filter filter)
        {
            m_filter = filter;
        }

        public void BindToObject(object pbc, object pmkToLeft, ref Guid riidResult, out object ppvResult)
        {
            ppvResult = new CompressorFilter(m_filter.Source);
        }
    }

    public class DsDevice
    {
        private readonly Filter m_filter;

        private DsDevice(Filter filter)
        {
            m_filter = filter;
        }

        public string Name { get { return m_filter.Name; } }

        public DsMoniker Mon { get { return new DsMoniker(m_filter); } }

        public static DsDevice[] GetDevicesOfCat(Guid filterCategory)
        {
            if (filterCategory != FilterCategory.VideoCompressorCategory)
                return new DsDevice[0];

            FilterCollection compressors = new Filters().VideoCompressors;
            DsDevice[] devices = new DsDevice[compressors.Count];
            for (int i = 0; i < devices.Length; i++)
                devices[i] = new DsDevice(compressors[i]);
            return devices;
        }
    }
}
