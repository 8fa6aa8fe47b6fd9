/*
 * Plain value structs that hold zip archive and entry header data, such as counts, sizes, CRC,
 * dates and attributes, with each number stored as a uint.
 */
#region

using System;

#endregion

namespace solmerel.NET.Compressing.Zip
{
    // File Data Information

    internal struct ZipFileInfo
    {
        public uint EntryCount;
        public uint CommentLength;
    }


    /// <summary>
    /// These are the same date and attribute fields that end ZipEntryInfo.
    /// </summary>
    internal struct ZipFileEntryInfo
    {
        public ZipDateTimeInfo DateTime;
        public uint DosDate;
        public uint InternalFileAttributes;
        public uint ExternalFileAttributes;
    }

    // Entry Information

    internal struct ZipEntryInfo
    {
        public uint Version;
        public uint VersionNeeded;
        public uint Flag;
        public uint CompressionMethod;
        public uint DosDate;
        public uint Crc;
        public uint CompressedSize;
        public uint UncompressedSize;
        /// <summary>
        /// These hold lengths only, and the structs carry no name, extra field or comment data.
        /// </summary>
        public uint FileNameLength;
        public uint ExtraFieldLength;
        public uint CommentLength;
        public uint DiskStartNumber;
        public uint InternalFileAttributes;
        public uint ExternalFileAttributes;
        public ZipDateTimeInfo DateTime;
    }
}
