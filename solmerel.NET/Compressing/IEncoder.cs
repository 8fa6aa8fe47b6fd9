#region

using System.Security.Cryptography;

#endregion

namespace solmerel.NET.Compressing
{
    /// <summary>
    /// Base-Interface to encode/decode files in .Net
    /// </summary>
    public interface IEncoder
    {   
        /// <summary>Gets the ZipOutputStream.</summary>
        object GetEncoder { get; }
        /// <summary>Happens if the encoder is working.</summary>
        event StatusTickHandler EncoderStatusTick;
        /// <summary>Happens when the encoder has stopped its work.</summary>
        /// <remarks>This event returns a result. Both types implement this data.</remarks>>
        event ExitHandler EncoderExit;
        
        /// <summary>Indicates if the last encode process was successful.</summary>
        /// <remarks>Add this check into the Exit Function, to see if the operation was successful.</remarks>
        bool Encoded { get; }

        /// <summary>
        /// Queues a single file, described by its metadata, for encoding.
        /// </summary>
        void AddTagetFile(MetaData Data);

        /// <summary>Adds a Collection of Files to encode.</summary>
        /// <param name="TargetFiles">A Collection of Files to process.</param>
        void AddTagetFiles(TargetFiles TargetFiles);
        /// <summary>
        /// When ExecInThread is true, the work runs on another thread and the result comes through
        /// EncoderExit.
        /// </summary>
        void Encode(bool ExecInThread);
    }
}
