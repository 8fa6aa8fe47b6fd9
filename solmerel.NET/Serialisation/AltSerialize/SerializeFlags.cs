#region

using System;

#endregion

namespace solmerel.NET.Serialisation.AltSerialize
{
    /// <summary>
    /// Enum that determines features for the Serializer and Deserializer.
    /// Used to pass flags to serializer/deserializer for various optional
    /// features (for future API compatibility).
    /// </summary>
    /// <remarks>
    /// This is a bitwise flag enum so you can specify SerializeFlags.Default | PropertyNames
    /// </remarks>
    [Flags]
    public enum SerializeFlags
    {
        /// <summary>
        /// Default behavior. By default ID pools are not reset which allows passing multiple serializers
        /// to the same stream. No property names.
        /// </summary>
        None = 0x00,

        /// <summary>
        /// Specifies that property and field names should be written into
        /// the textstream.
        /// </summary>
        SerializePropertyNames = 0x01,

        /// <summary>Specifies that Cache settings should be serialized for each value encountered. Causes 
        /// the serializer to serialize objects with settings of how to store the
        /// object ID so that lookups can occur if necessary. Slightly decreases
        /// performance and increases size of the serialized data. Useful if you want
        /// to ensure the correct deserialization of object graphs that contain duplicate
        /// references internally.</summary>
        SerializationCache = 0x02,

        /// <summary>
        /// Object cache flag.
        /// </summary>
        SerialisationObjectChache = 0x04,

        /// <summary>
        /// Specifies that Properties should be serialized in addition to fields
        /// during the serialization process. By default only fields are serialized
        /// and properties are not. Using this flag allows you to specify that
        /// all properties in addition to fields are serialized. Note that properties
        /// are effectively converted into field like values and not actually
        /// set back through property semantics. This also means that only public
        /// properties can be deserialized.
        /// </summary>
        SerializeProperties = 0x10,

        /// <summary>
        /// Shortcut value that gets both PropertyNames and SerializationCache
        /// </summary>
        All = 0x03
    }
}
