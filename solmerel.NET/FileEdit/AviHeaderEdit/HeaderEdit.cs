using System;
using System.IO;
using System.Text;

namespace solmerel.NET.FileEdit.AviHeaderEdit
{
    /// <summary>
    /// Opens a RIFF AVI file and reads its main header ('avih' in the 'hdrl' list).
    /// </summary>
    public class HeaderEdit : IDisposable
    {
        private FileStream stream;
        private uint microSecPerFrame;
        private uint totalFrames;
        private uint streams;
        private uint width;
        private uint height;

        public HeaderEdit(string path)
        {
            stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete);
        }

        /// <summary>
        /// Throws InvalidDataException if the file does not start with a RIFF AVI main header.
        /// </summary>
        public void readHeaderInfo()
        {
            stream.Position = 0;
            BinaryReader reader = new BinaryReader(stream);
            expect(reader, "RIFF", true);
            expect(reader, "AVI ", false);
            expect(reader, "LIST", true);
            expect(reader, "hdrl", false);
            expect(reader, "avih", true);

            microSecPerFrame = reader.ReadUInt32();
            reader.ReadUInt32();            // max bytes per second
            reader.ReadUInt32();            // padding granularity
            reader.ReadUInt32();            // flags
            totalFrames = reader.ReadUInt32();
            reader.ReadUInt32();            // initial frames
            streams = reader.ReadUInt32();
            reader.ReadUInt32();            // suggested buffer size
            width = reader.ReadUInt32();
            height = reader.ReadUInt32();
        }

        /// <summary> Reads a four character code, and the chunk size after it if sized</summary>
        private static void expect(BinaryReader reader, string fourCC, bool sized)
        {
            if (Encoding.ASCII.GetString(reader.ReadBytes(4)) != fourCC)
                throw new InvalidDataException("No AVI header: '" + fourCC + "' missing!");
            if (sized)
                reader.ReadUInt32();
        }

        public void Dispose()
        {
            if (stream != null)
                stream.Close();
            stream = null;
        }
    }
}
