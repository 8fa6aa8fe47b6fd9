using System;

namespace solmerel.NET.Serialisation.AltSerialize
{
    /// <summary>
    /// Is thrown if during deserialisation a reference points to an object that the stream has
    /// not (or not yet completely) delivered.
    /// </summary>
    public class MissingCachedItemException : MissingCachedItemExceptionBase
    {
        private const string MESSAGE_FORMAT = "Deserialize error: A cached object was not present in the stream ({0})";

        public MissingCachedItemException(int cacheID)
            : base(cacheID, string.Format(MESSAGE_FORMAT, cacheID))
        {
        }

        public MissingCachedItemException(int cacheID, Exception innerException)
            : base(cacheID, string.Format(MESSAGE_FORMAT, cacheID), innerException)
        {
        }
    }
}
