using System;

namespace NorveBex.Capture
{
    /// <summary>
    /// Thrown when the compressor a capture needs is not installed. The message names the codec.
    /// </summary>
    public class MissingCodecException : Exception
    {
        public MissingCodecException(string codecName)
            : base(codecName)
        {
        }
    }
}
