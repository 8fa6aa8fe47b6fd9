using System;
using System.Reflection;

namespace solmerel.NET.Serialisation.AltSerialize
{
    /// <summary>
    /// Turns an object graph into bytes and back through AltSerializer.
    /// </summary>
    public static class Serializer
    {
        /// <summary>
        /// Prefix of the permanent type ids in the stream (see PermanentTypes).
        /// </summary>
        private const int PERMANENT_ID_PREFIX = 20000;

        internal static readonly PermanentTypes PermanentTypes = new PermanentTypes();

        /// <summary>
        /// Registers every type of the assembly that carries a PermanentTypeIDAttribute, under
        /// 20000 + its id; such types are written by id instead of by name.
        /// </summary>
        public static void ChachePermanentTypeIDs(Assembly assembly)
        {
            lock (PermanentTypes)
            {
                foreach (Type type in assembly.GetTypes())
                {
                    object[] attributes = type.GetCustomAttributes(typeof(PermanentTypeIDAttribute), false);
                    if (attributes.Length == 0)
                        continue;

                    int id = PERMANENT_ID_PREFIX + ((PermanentTypeIDAttribute)attributes[0]).ID;
                    if (!PermanentTypes.Contains(id))
                        PermanentTypes.AddType(type, id);
                }
            }
        }

        public static byte[] Serialize(object obj)
        {
            AltSerializer serializer = new AltSerializer();
            serializer.Serialize(obj);
            return serializer.ToArray();
        }

        /// <summary>
        /// Reads the object at the start of the data; whatever follows it (e.g. the unused end of
        /// a MemoryStream buffer) is ignored.
        /// </summary>
        public static object Deserialize(byte[] data)
        {
            try
            {
                return new AltSerializer(data).Deserialize();
            }
            catch (AltSerializeException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new AltSerializeException("Deserialize error: " + ex.Message, ex);
            }
        }
    }
}
