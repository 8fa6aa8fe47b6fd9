using System;

namespace solmerel.NET.Serialisation.AltSerialize
{
    /// <summary>
    /// What the serializer knows about one type; built and cached by ObjectMetaDataDictionary.
    /// </summary>
    internal class ObjectMetaData
    {
        private readonly AltSerializer owner;

        public Type ObjectType;

        /// <summary>
        /// Member list from DynamicSerializerFactory for [CompiledSerializer] types, else null.
        /// </summary>
        public object DynamicSerializer;

        public bool IsIAltSerializable;
        public bool IsISerializable;
        public bool ImplementsIList;
        public bool ImplementsIDictionary;

        public ReflectedMemberInfo[] Fields;
        public ReflectedMemberInfo[] Properties;

        /// <summary>
        /// The (SerializationInfo, StreamingContext) constructor of ISerializable types.
        /// </summary>
        public object Extra;

        public ObjectMetaData(AltSerializer owner)
        {
            this.owner = owner;
        }
    }
}
