#region


#endregion

namespace solmerel.NET.Compressing.Zip
{
    /// <summary>
    /// Compression Methods for Zip
    /// </summary>
    public enum CompressionMethod
    {
        /// <summary>
        /// Values follow the zip format method numbers: 0 stores, 8 deflates.
        /// </summary>
        Stored = 0,
        Deflated = 8
    }

    /// <summary>
    /// Based on the DEFLATE algorithm, which is a combination of LZ77 and Huffman Coding
    /// </summary>
    public enum CompressionLevel
    {
        /// <summary>
        /// Level by Default or NV
        /// </summary>
        Default = -1,
        /// <summary>
        /// Level 0, no compression at all, just storing
        /// </summary>
        None = 0,
        /// <summary>
        /// Level 1, fastest possible compression but not a great compression ratio
        /// </summary>
        Fastest = 1,
        /// <summary>
        /// Level 5, a good compromise between speed and compression ratio
        /// </summary>
        Average = 5,
        /// <summary>
        /// Level 9, the maximum compression but very slow compression speed
        /// </summary>
        Smallest = 9
    }
}
