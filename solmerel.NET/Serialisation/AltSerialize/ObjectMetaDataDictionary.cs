using System;
using System.Collections;
using System.Reflection;
using System.Runtime.Serialization;

namespace solmerel.NET.Serialisation.AltSerialize
{
    /// <summary>
    /// Class encapsulates a per instance reflection cache for serialization.
    /// </summary>
    internal class ObjectMetaDataDictionary : DictionaryBase
    {
        /// <summary>
        /// Back-reference passed into every ObjectMetaData this cache creates.
        /// </summary>
        private readonly AltSerializer _owner;

        public ObjectMetaDataDictionary(AltSerializer _owner)
        {
            this._owner = _owner;
        }

        /// <summary>
        /// The main indexer of this object. 
        /// </summary>
        public ObjectMetaData this[Type Type]
        {
            // Reading an unknown type builds and stores its metadata on the spot, so the getter
            // never returns null for a non-null type.
            get { return GetMetaData(Type); }
            set { Dictionary[Type] = value; }
        }

        /// <summary>
        /// Recursive routine called to pick up a complete list of all 
        /// fields of a type including the base types.
        /// </summary>
        /// <param name="type"></param>
        /// <param name="fieldList"></param>
        private static void GetAllFieldsOfType(Type type, IList fieldList)
        {
            // Stops at object and ValueType, so their fields never enter the list; a null base
            // type also ends the recursion.
            if (type == null || type == typeof (object) || type == typeof (ValueType))
                return;

            FieldInfo[] fields = type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            for (int x = 0; x < fields.Length; x++)
            {
                // Fields are collected most-derived type first; a field declared at several levels
                // appears once per level.
                fieldList.Add(fields[x]);
            }

            // Walks up the base chain, since GetFields without FlattenHierarchy does not return
            // private fields of base types.
            GetAllFieldsOfType(type.BaseType, fieldList);
        }

        /// <summary>
        /// InsertsMeta Data Field into sorted list of Meta data objects. 
        /// </summary>
        /// <param name="minfo"></param>
        private static void InsertSortedMetaData(IList list, ReflectedMemberInfo minfo)
        {
            for (int x = 0; x < list.Count; x++)
            {
                // Keeps the list ordered by ordinal name comparison, so equal names keep their
                // insertion order and the member order stays stable between runs.
                if (((ReflectedMemberInfo) list[x]).Name.CompareTo(minfo.Name) > 0)
                {
                    list.Insert(x, minfo);
                    return;
                }
            }

            // *** Just append it
            list.Add(minfo);
        }


        /// <summary>
        /// Retrieves the meatdata for a given type.
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        internal ObjectMetaData GetMetaData(Type type)
        {
            // The same exception type as other serializer failures is used, so callers need to
            // handle only one kind.
            if (type == null)
                throw new AltSerializeException("The serializer could not get meta data for the type.");

            // A cached entry wins over every check below, so attribute or interface changes after
            // the first lookup are not seen.
            if (InnerHashtable.ContainsKey(type))
                return (ObjectMetaData) InnerHashtable[type];


            // *** Check for CompilerGenerated Serializer
            if (type.GetCustomAttributes(typeof (CompiledSerializerAttribute), true).Length != 0)
            {
                ObjectMetaData metaData = new ObjectMetaData(_owner);
                metaData.ObjectType = type;

                // Types marked with CompiledSerializerAttribute get a generated serializer and no
                // field or property lists.
                metaData.DynamicSerializer = DynamicSerializerFactory.GenerateSerializer(type);

                // Stored before returning, so the generator runs only once per type in this cache.
                this[type] = metaData;

                return metaData;
            }


            // *** Check for IAltSerializable.
            if (type.GetInterface(typeof (IAltSerializable).Name) != null)
            {
                ObjectMetaData metaData = new ObjectMetaData(_owner);
                metaData.ObjectType = type;
                // IAltSerializable types handle their own data through Serialize and Deserialize,
                // so no member lists are built.
                metaData.IsIAltSerializable = true;

                this[type] = metaData;

                return metaData;
            }


            // *** Start by reading the properties
            ArrayList properties = new ArrayList();

            // *** Get read/writable, non-indexed properties     
            PropertyInfo[] props = type.GetProperties(BindingFlags.Instance | BindingFlags.Public |
                                                      BindingFlags.NonPublic | BindingFlags.FlattenHierarchy);
            // Only readable, writable and non-indexed properties are kept, because a value must be
            // read on write-out and set back on read-in.
            foreach (PropertyInfo prop in props)
            {
                // *** Exclude properties with DoNotSerialize or NonSerialized attributes
                if (prop.GetCustomAttributes(typeof (DoNotSerializeAttribute), true).Length > 0 ||
                    prop.GetCustomAttributes(typeof (NonSerializedAttribute), true).Length > 0 ||
                    prop.GetIndexParameters().Length > 0 ||
                    !prop.CanRead || !prop.CanWrite /* Must be read/writable */)
                    continue;

                // *** Create a new meta data item and insert in the sorted position
                InsertSortedMetaData(properties, new ReflectedMemberInfo(prop));
            }


            // *** Then pick up the fields - create a sorted list
            ArrayList fields = new ArrayList();
            {
                // *** Get all fields from the hierarchy into a list            
                ArrayList fieldInfsList = new ArrayList();
                // Fields are gathered from the whole hierarchy; fields marked NonSerialized are
                // skipped below.
                GetAllFieldsOfType(type, fieldInfsList);

                // *** put them into a sorted array
                foreach (FieldInfo field in fieldInfsList)
                {
                    // *** Exclude any fields marked with [NonSerialized] attribute
                    if (field.IsNotSerialized) continue;

                    InsertSortedMetaData(fields, new ReflectedMemberInfo(field));
                }
            }


            // *** Now read the meta data
            ObjectMetaData metaData2 = new ObjectMetaData(_owner);
            metaData2.ObjectType = type;
            // Fields and properties are held in separate arrays, each sorted by name.
            metaData2.Fields = (ReflectedMemberInfo[]) fields.ToArray(typeof (ReflectedMemberInfo));
            metaData2.Properties = (ReflectedMemberInfo[]) properties.ToArray(typeof (ReflectedMemberInfo));


            // *** Check for the ISerializable interface first
            Type it = type.GetInterface(typeof (ISerializable).Name);
            if (it != null)
            {
                // For ISerializable types, Extra holds the (SerializationInfo, StreamingContext)
                // constructor, or null when the type declares none.
                metaData2.IsISerializable = true;
                metaData2.Extra =
                    type.GetConstructor(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public,
                                        null, new[] {typeof (SerializationInfo), typeof (StreamingContext)}, null);
            }

            // *** we exclude collections because we're going to serialize the internal properties
            // *** instead by the containing routines
            it = type.GetInterface("System.Collections.IList");
            if (it != null)
            {
                // These flags tell the containing routines to serialize the collection contents
                // themselves.
                metaData2.ImplementsIList = true;
            }
            it = type.GetInterface("System.Collections.IDictionary");
            if (it != null)
            {
                metaData2.ImplementsIDictionary = true;
            }


            // *** Add to dict
            this[type] = metaData2;

            return metaData2;
        }
    }
}
