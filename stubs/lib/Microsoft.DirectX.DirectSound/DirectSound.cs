// Stand-in for Managed DirectX DirectSound sound capture. The capture devices are the audio input
// devices of the NorveBex.Capture.Core stand-in; a CaptureBuffer fills, in real time, with PCM of
// that device's test tone from Debian's ffmpeg and signals the notification events it passes.
using System;
using System.Collections;
using System.Diagnostics;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using Microsoft.Win32.SafeHandles;
using NorveBex.Capture.Core;

namespace Microsoft.DirectX.DirectSound
{
    public enum WaveFormatTag : short
    {
        Pcm = 1
    }

    public enum LockFlag
    {
        None = 0
    }

    public struct WaveFormat
    {
        public WaveFormatTag FormatTag;
        public short Channels;
        public int SamplesPerSecond;
        public int AverageBytesPerSecond;
        public short BlockAlign;
        public short BitsPerSample;
    }

    public struct BufferPositionNotify
    {
        public int Offset;
        public IntPtr EventNotifyHandle;
    }

    public struct DeviceInformation
    {
        public Guid DriverGuid;
        public string Description;
        internal Filter Device;
    }

    public class CaptureDevicesCollection : IEnumerable
    {
        private ArrayList m_devices = new ArrayList();

        public CaptureDevicesCollection()
        {
            foreach (Filter device in new Filters().AudioInputDevices)
            {
                DeviceInformation info = new DeviceInformation();
                info.DriverGuid = new Guid(MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(device.MonikerString)));
                info.Description = device.Name;
                info.Device = device;
                m_devices.Add(info);
            }
        }

        public DeviceInformation this[int index]
        {
            get { return (DeviceInformation)m_devices[index]; }
        }

        public IEnumerator GetEnumerator()
        {
            return m_devices.GetEnumerator();
        }
    }

    public class Capture
    {
        internal readonly Filter Device;

        /// <summary>Opens the device with this driver GUID; Guid.Empty opens the default (first) one.</summary>
        public Capture(Guid driverGuid)
        {
            foreach (DeviceInformation info in new CaptureDevicesCollection())
                if (Device == null || info.DriverGuid == driverGuid)
                    Device = info.Device;

            if (Device == null)
                throw new ArgumentException("No sound capture device.");
        }
    }

    public class CaptureBufferDescription
    {
        public int BufferBytes;
        public WaveFormat Format;
    }

    public class CaptureBuffer : IDisposable
    {
        private readonly byte[] m_buffer;
        private readonly WaveFormat m_format;
        private readonly Capture m_device;
        private readonly object m_lock = new object();
        private long m_written;
        private Process m_source;
        private Thread m_reader;
        internal BufferPositionNotify[] Positions = new BufferPositionNotify[0];

        public CaptureBuffer(CaptureBufferDescription description, Capture device)
        {
            m_buffer = new byte[description.BufferBytes];
            m_format = description.Format;
            m_device = device;
        }

        /// <summary>
        /// looping is ignored: the buffer always wraps. DirectSound stops a non-looping buffer when
        /// it is full.
        /// </summary>
        public void Start(bool looping)
        {
            if (m_source != null)
                return;

            m_source = Ffmpeg.Start("ffmpeg", "-hide_banner -loglevel error -re -f lavfi -i " + String.Format(m_device.Device.Source, m_format.SamplesPerSecond)
                + " -f s" + m_format.BitsPerSample + "le -ac " + m_format.Channels + " -ar " + m_format.SamplesPerSecond + " -");
            m_reader = new Thread(ReadSource);
            m_reader.IsBackground = true;
            m_reader.Start(m_source);
        }

        /// <summary>Copies the device's samples into the ring buffer and signals each notify position passed.</summary>
        private void ReadSource(object source)
        {
            System.IO.Stream pcm = ((Process)source).StandardOutput.BaseStream;
            byte[] chunk = new byte[1024];
            int read;
            while ((read = pcm.Read(chunk, 0, chunk.Length)) > 0)
            {
                for (int i = 0; i < read; i++)
                {
                    int offset;
                    lock (m_lock)
                        offset = (int)(m_written++ % m_buffer.Length);
                    m_buffer[offset] = chunk[i];

                    foreach (BufferPositionNotify notify in Positions)
                        if (notify.Offset == offset)
                            using (EventWaitHandle wait = new EventWaitHandle(false, EventResetMode.AutoReset))
                            {
                                wait.SafeWaitHandle = new SafeWaitHandle(notify.EventNotifyHandle, false);
                                wait.Set();
                            }
                }
            }
        }

        public void Stop()
        {
            if (m_source == null)
                return;

            if (!m_source.HasExited)
                m_source.Kill();
            m_reader.Join();
            m_source.Dispose();
            m_source = null;
        }

        /// <summary>Both positions are the end of the data captured so far.</summary>
        public void GetCurrentPosition(out int capturePosition, out int readPosition)
        {
            lock (m_lock)
                capturePosition = readPosition = (int)(m_written % m_buffer.Length);
        }

        /// <summary>
        /// returnedDataType is ignored and bytes are always returned, unlike DirectSound, which
        /// returns the requested type.
        /// </summary>
        public Array Read(int bufferStartingLocation, Type returnedDataType, LockFlag flag, params int[] ranks)
        {
            byte[] data = new byte[ranks[0]];
            for (int i = 0; i < data.Length; i++)
                data[i] = m_buffer[(bufferStartingLocation + i) % m_buffer.Length];
            return data;
        }

        public void Dispose()
        {
            Stop();
        }
    }

    public class Notify : IDisposable
    {
        private readonly CaptureBuffer m_buffer;

        public Notify(CaptureBuffer buffer)
        {
            m_buffer = buffer;
        }

        public void SetNotificationPositions(BufferPositionNotify[] positions, int numberOfElements)
        {
            BufferPositionNotify[] copy = new BufferPositionNotify[numberOfElements];
            Array.Copy(positions, copy, numberOfElements);
            m_buffer.Positions = copy;
        }

        public void Dispose()
        {
            m_buffer.Positions = new BufferPositionNotify[0];
        }
    }
}
