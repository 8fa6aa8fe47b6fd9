using System;
using System.Collections;
using System.Reflection;
using System.Runtime.Serialization;

namespace solmerel.NET.Serialisation.AltSerialize
{
    /// <summary>
    /// The binary engine. Each value starts with a SerializedObjectFlags token:
    /// IsNull; Array (element type, length, elements); CachedItem (id of an object written
    /// before); or a type - SystemType + TypeCode, PermanentTypeID + id, Type|SetCache + type
    /// name, Type|CachedItem + id of a type name written before - followed by the value.
    /// Objects are written as the entries of their IDictionary or IList, as the SerializationInfo
    /// of ISerializable types, else field by field. Every value comes back with its exact type.
    /// </summary>
    public class AltSerializer
    {
        private readonly SerializerStream stream;
        private readonly ObjectMetaDataDictionary metaData;
        private readonly StreamingContext context = new StreamingContext(StreamingContextStates.All);

        // writing
        private readonly ObjectIDGenerator objectIDs = new ObjectIDGenerator();
        /// <summary>
        /// Type to stream-local id, numbered 0, 1, 2 in the order types are first written. The
        /// reader's types list grows in the same order, so the ids agree.
        /// </summary>
        private readonly Hashtable typeIDs = new Hashtable();

        // reading
        private readonly ArrayList objects = new ArrayList();
        /// <summary>
        /// Index i holds the object the writer gave ObjectIDGenerator id i + 1. A slot stays null
        /// while its object is still being read.
        /// </summary>
        private readonly ArrayList types = new ArrayList();

        /// <summary>
        /// A serializer that writes.
        /// </summary>
        public AltSerializer()
        {
            this.stream = new SerializerStream();
            this.metaData = new ObjectMetaDataDictionary(this);
        }

        /// <summary>
        /// A serializer that reads the data from its start; bytes after the first value are
        /// never looked at.
        /// </summary>
        public AltSerializer(byte[] data)
        {
            this.stream = new SerializerStream(data);
            this.metaData = new ObjectMetaDataDictionary(this);
        }

        /// <summary>
        /// The bytes written so far.
        /// </summary>
        internal byte[] ToArray()
        {
            return this.stream.ToArray();
        }

        #region Serialize

        /// <summary>
        /// Writes one value (and everything it holds).
        /// </summary>
        public void Serialize(object value)
        {
            if (value == null)
            {
                this.stream.Write((byte)SerializedObjectFlags.IsNull);
                return;
            }

            Type type = value.GetType();
            if (type.IsArray)
            {
                Array array = (Array)value;
                this.stream.Write((byte)SerializedObjectFlags.Array);
                // The element type is written once and each element still carries its own token,
                // so an object[] keeps the exact type of every item.
                this.writeType(type.GetElementType());
                this.stream.Write(array.Length);
                foreach (object item in array)
                    this.Serialize(item);
                return;
            }

            TypeCode code = Type.GetTypeCode(type);
            // Only class instances get ids. Structs and strings are written in full at every
            // occurrence, and the reader reserves no slot for them.
            if (code == TypeCode.Object && type.IsClass)
            {
                // a second reference to the same object is written as its id
                bool firstTime;
                // The id is taken before the contents are written, so a cycle back to this object
                // comes out as CachedItem. ObjectIDGenerator starts at 1, so the first object is
                // written as 0.
                long id = this.objectIDs.GetId(value, out firstTime);
                if (!firstTime)
                {
                    this.stream.Write((byte)SerializedObjectFlags.CachedItem);
                    this.stream.Write((int)id - 1);
                    return;
                }
            }

            // The type token always comes first; the reader needs it to know how to read what
            // follows.
            this.writeType(type);
            if (code == TypeCode.Object)
                this.writeObject(value, type);
            else
                this.writeSystemValue(value, code);
        }

        private void writeType(Type type)
        {
            // Enums take the named or permanent path even though their TypeCode is their
            // underlying one; otherwise the reader would get a plain number back.
            if (!type.IsEnum && Type.GetTypeCode(type) != TypeCode.Object)
            {
                this.stream.Write((byte)SerializedObjectFlags.SystemType);
                this.stream.Write((byte)Type.GetTypeCode(type));
                return;
            }

            // Permanent ids are the same for writer and reader, so no name goes into the stream.
            // They are tried before the per-stream cache.
            object id = ((TypeID)Serializer.PermanentTypes)[type];
            if (id != null)
            {
                this.stream.Write((byte)SerializedObjectFlags.PermanentTypeID);
                this.stream.Write((int)id);
                return;
            }

            id = this.typeIDs[type];
            if (id != null)
            {
                this.stream.Write((byte)(SerializedObjectFlags.Type | SerializedObjectFlags.CachedItem));
                this.stream.Write((int)id);
                return;
            }

            // The id is Count before the insert, matching the index the reader's types.Add will
            // give it.
            this.typeIDs[type] = this.typeIDs.Count;
            this.stream.Write((byte)(SerializedObjectFlags.Type | SerializedObjectFlags.SetCache));
            // The assembly-qualified name lets the reader's Type.GetType load the type from
            // another assembly.
            this.stream.Write(type.AssemblyQualifiedName);
        }

        /// <summary>
        /// Primitives, decimal, DateTime and string; enums as their underlying value.
        /// </summary>
        private void writeSystemValue(object value, TypeCode code)
        {
            // DBNull has no case and writes no bytes; the reader returns DBNull.Value from the
            // type code alone.
            switch (code)
            {
                // One byte, 0 or 1; the reader takes any nonzero byte as true.
                case TypeCode.Boolean: this.stream.Write((bool)value ? (byte)1 : (byte)0); break;
                case TypeCode.Char: this.stream.Write((char)value); break;
                case TypeCode.SByte: this.stream.Write((sbyte)value); break;
                case TypeCode.Byte: this.stream.Write((byte)value); break;
                case TypeCode.Int16: this.stream.Write((short)value); break;
                case TypeCode.UInt16: this.stream.Write((ushort)value); break;
                case TypeCode.Int32: this.stream.Write((int)value); break;
                case TypeCode.UInt32: this.stream.Write((uint)value); break;
                case TypeCode.Int64: this.stream.Write((long)value); break;
                case TypeCode.UInt64: this.stream.Write((ulong)value); break;
                case TypeCode.Single: this.stream.Write((float)value); break;
                case TypeCode.Double: this.stream.Write((double)value); break;
                case TypeCode.Decimal: this.stream.Write((decimal)value); break;
                case TypeCode.DateTime: this.stream.Write((DateTime)value); break;
                case TypeCode.String: this.stream.Write((string)value); break;
            }
        }

        private void writeObject(object value, Type type)
        {
            ObjectMetaData meta = this.metaData[type];

            if (meta.IsIAltSerializable)
            {
                ((IAltSerializable)value).Serialize(this);
            }
            else if (meta.ImplementsIDictionary)
            {
                // through IDictionary: collections may hide GetEnumerator with a values-only one
                IDictionary dictionary = (IDictionary)value;
                // The count comes before the entries, and each key is written just before its
                // value; the reader reads them in that order.
                this.stream.Write(dictionary.Count);
                foreach (DictionaryEntry entry in dictionary)
                {
                    this.Serialize(entry.Key);
                    this.Serialize(entry.Value);
                }
            }
            else if (meta.ImplementsIList)
            {
                IList list = (IList)value;
                this.stream.Write(list.Count);
                for (int i = 0; i < list.Count; i++)
                    this.Serialize(list[i]);
            }
            else if (meta.IsISerializable && meta.Extra != null)
            {
                SerializationInfo info = new SerializationInfo(type, new AltFormatter());
                ((ISerializable)value).GetObjectData(info, this.context);
                // Count, then name and value pairs. The names are written, so the reader needs no
                // member list.
                this.stream.Write(info.MemberCount);
                foreach (SerializationEntry entry in info)
                {
                    this.stream.Write(entry.Name);
                    this.Serialize(entry.Value);
                }
            }
            else
            {
                // Values go out in member order with no names or count. Reader and writer must see
                // the same member list, or every later value is misread.
                foreach (ReflectedMemberInfo member in this.members(meta, type))
                    this.Serialize(member.GetValue(value));
            }
        }

        private ReflectedMemberInfo[] members(ObjectMetaData meta, Type type)
        {
            // A dynamic member list takes precedence; only the field list requires the
            // Serializable attribute.
            if (meta.DynamicSerializer != null)
                return (ReflectedMemberInfo[])meta.DynamicSerializer;
            if (!type.IsSerializable)
                throw new AltSerializeException("The type " + type.FullName + " is not serializable.");
            return meta.Fields;
        }

        #endregion

        #region Deserialize

        /// <summary>
        /// Reads the next value.
        /// </summary>
        public object Deserialize()
        {
            SerializedObjectFlags token = this.readToken();

            if (token == SerializedObjectFlags.IsNull)
                return null;

            if (token == SerializedObjectFlags.Array)
            {
                Type elementType = this.readType(this.readToken());
                // Only a length is written, so the array is created with one dimension.
                Array array = Array.CreateInstance(elementType, this.stream.ReadInt32());
                for (int i = 0; i < array.Length; i++)
                    array.SetValue(this.Deserialize(), i);
                return array;
            }

            if (token == SerializedObjectFlags.CachedItem)
            {
                int id = this.stream.ReadInt32();
                // a reference to an object that is still being read can't be given either
                if (id < 0 || id >= this.objects.Count || this.objects[id] == null)
                    throw new MissingCachedItemException(id);
                return this.objects[id];
            }

            Type type = this.readType(token);
            TypeCode code = Type.GetTypeCode(type);
            if (code == TypeCode.Object)
                return this.readObject(type);

            object value = this.readSystemValue(code);
            // An enum travels as its underlying value and is turned back into the enum type here.
            return type.IsEnum ? Enum.ToObject(type, value) : value;
        }

        private SerializedObjectFlags readToken()
        {
            int token = this.stream.ReadByte();
            if (token < 0)
                throw new AltSerializeException("Deserialize error: unexpected end of the stream.");
            return (SerializedObjectFlags)token;
        }

        private Type readType(SerializedObjectFlags token)
        {
            int id;
            switch (token)
            {
                case SerializedObjectFlags.SystemType:
                    // The name is built from the TypeCode's name: TypeCode.Int32 gives
                    // "System.Int32".
                    return Type.GetType("System." + (TypeCode)this.stream.ReadByte(), true);

                case SerializedObjectFlags.PermanentTypeID:
                    id = this.stream.ReadInt32();
                    if (!Serializer.PermanentTypes.Contains(id))
                        throw new MissingPermanentCachedTypeItemException(id);
                    return Serializer.PermanentTypes[id];

                case SerializedObjectFlags.Type | SerializedObjectFlags.CachedItem:
                    id = this.stream.ReadInt32();
                    if (id < 0 || id >= this.types.Count)
                        throw new MissingCachedTypeItemException(id);
                    return (Type)this.types[id];

                case SerializedObjectFlags.Type | SerializedObjectFlags.SetCache:
                    Type type = Type.GetType(this.stream.ReadString(), true);
                    this.types.Add(type);
                    return type;
            }
            // Position - 1 is the offset of the token byte, since nothing has been read after it.
            throw new AltSerializeException("Deserialize error: invalid token " + (int)token + " at position " + (this.stream.Position - 1) + ".");
        }

        private object readSystemValue(TypeCode code)
        {
            switch (code)
            {
                case TypeCode.Boolean: return this.stream.ReadByte() != 0;
                case TypeCode.Char: return this.stream.ReadChar();
                case TypeCode.SByte: return this.stream.ReadSByte();
                // ReadByte returns an int, so the cast keeps the boxed type a byte.
                case TypeCode.Byte: return (byte)this.stream.ReadByte();
                case TypeCode.Int16: return this.stream.ReadInt16();
                case TypeCode.UInt16: return this.stream.ReadUInt16();
                case TypeCode.Int32: return this.stream.ReadInt32();
                case TypeCode.UInt32: return this.stream.ReadUInt32();
                case TypeCode.Int64: return this.stream.ReadInt64();
                case TypeCode.UInt64: return this.stream.ReadUInt64();
                case TypeCode.Single: return this.stream.ReadSingle();
                case TypeCode.Double: return this.stream.ReadDouble();
                case TypeCode.Decimal: return this.stream.ReadDecimal();
                case TypeCode.DateTime: return this.stream.ReadDateTime();
                case TypeCode.String: return this.stream.ReadString();
                case TypeCode.DBNull: return DBNull.Value;
            }
            throw new AltSerializeException("Deserialize error: no value of type code " + code + ".");
        }

        private object readObject(Type type)
        {
            ObjectMetaData meta = this.metaData[type];

            // the object's id, in the order the writer met the objects
            int id = -1;
            // The slot is reserved before the contents are read, in the same order in which the
            // writer issued ids. If A holds B, A is 0 and B is 1.
            if (type.IsClass)
            {
                id = this.objects.Count;
                this.objects.Add(null);
            }

            object obj;
            // The IDictionary and IList checks keep this branch in step with the writer, which
            // tries those before ISerializable.
            if (meta.IsISerializable && meta.Extra != null && !meta.ImplementsIDictionary && !meta.ImplementsIList)
            {
                SerializationInfo info = new SerializationInfo(type, new AltFormatter());
                int count = this.stream.ReadInt32();
                for (int i = 0; i < count; i++)
                {
                    string name = this.stream.ReadString();
                    info.AddValue(name, this.Deserialize());
                }
                // The object exists only after all its entries are read, so its slot stays null
                // until then.
                obj = ((ConstructorInfo)meta.Extra).Invoke(new object[] {info, this.context});
                // The callback runs as soon as this object is built, with the serializer as
                // sender, not after the whole graph is read.
                if (obj is IDeserializationCallback)
                    ((IDeserializationCallback)obj).OnDeserialization(this);
                if (id >= 0)
                    this.objects[id] = obj;
                return obj;
            }

            // These types need a parameterless constructor, which may be non-public. The other
            // types are created without running any constructor or field initializer.
            if (meta.IsIAltSerializable || meta.ImplementsIDictionary || meta.ImplementsIList)
                obj = Activator.CreateInstance(type, true);
            else
                obj = FormatterServices.GetUninitializedObject(type);
            // The object is stored before its contents are read, so a member that refers back to
            // it resolves to this instance.
            if (id >= 0)
                this.objects[id] = obj;

            if (meta.IsIAltSerializable)
            {
                ((IAltSerializable)obj).Deserialize(this);
            }
            else if (meta.ImplementsIDictionary)
            {
                IDictionary dictionary = (IDictionary)obj;
                int count = this.stream.ReadInt32();
                for (int i = 0; i < count; i++)
                {
                    object key = this.Deserialize();
                    dictionary.Add(key, this.Deserialize());
                }
            }
            else if (meta.ImplementsIList)
            {
                IList list = (IList)obj;
                int count = this.stream.ReadInt32();
                for (int i = 0; i < count; i++)
                    list.Add(this.Deserialize());
            }
            else
            {
                foreach (ReflectedMemberInfo member in this.members(meta, type))
                    member.SetValue(obj, this.Deserialize());
            }
            return obj;
        }

        #endregion
    }
}
