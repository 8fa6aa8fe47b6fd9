using System;
using System.Collections;

namespace solmerel.NET.Serialisation.AltSerialize
{
    /// <summary>
    /// Two-way table between types and their boxed ids.
    /// </summary>
    internal class TypeID
    {
        private readonly Hashtable types = new Hashtable();
        private readonly Hashtable ids = new Hashtable();

        /// <summary>
        /// The type registered under the id, or null.
        /// </summary>
        public Type this[ValueType id]
        {
            get { return (Type)this.types[id]; }
        }

        /// <summary>
        /// The boxed id of the type, or null if the type has none.
        /// </summary>
        public object this[Type type]
        {
            get { return this.ids[type]; }
        }

        public bool Contains(ValueType id)
        {
            return this.types.ContainsKey(id);
        }

        public void AddType(Type type, ValueType id)
        {
            this.types.Add(id, type);
            this.ids.Add(type, id);
        }
    }
}
