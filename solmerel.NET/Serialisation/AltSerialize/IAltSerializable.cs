#region


#endregion

namespace solmerel.NET.Serialisation.AltSerialize
{
    /// <summary>
    /// Interface that when implemented tells the serializer that it
    /// needs to serialize/deserialize this type through its Serialize()
    /// and Deserialize() methods. (future)
    /// </summary>
    public interface IAltSerializable
    {
        /// <summary>
        /// Called in place of field reflection for implementing types.
        /// </summary>
        void Serialize(AltSerializer serializer);
        void Deserialize(AltSerializer deserializer);
    }
}
