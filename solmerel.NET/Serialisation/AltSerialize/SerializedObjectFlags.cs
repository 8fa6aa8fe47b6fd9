#region

using System;

#endregion

namespace solmerel.NET.Serialisation.AltSerialize
{
    /// <summary>
    /// Enum used internally to determine what the next token contains during
    /// serialization. This is one or more flag values.
    /// </summary>
    [Flags]
    internal enum SerializedObjectFlags : byte
    {
        /// <summary>
        /// Bit values are combined in one token byte.
        /// </summary>
        None = 0x00,
        IsNull = 0x01,
        SetCache = 0x02,
        CachedItem = 0x04,
        PermanentTypeID = 0x08,
        PropertyName = 0x10,
        FieldName = 0x20,
        Type = 0x40,
        SystemType = 0x80,
        /// <summary>
        /// Array and Invalid are whole-byte values, not single bits, and overlap the other flags.
        /// </summary>
        Array = 0xFE,
        Invalid = 0xFF
    }
}
