using System;
using System.Reflection;

namespace solmerel.NET.Serialisation.AltSerialize
{
    /// <summary>
    /// A field or a property, read and written alike.
    /// </summary>
    internal class ReflectedMemberInfo
    {
        private readonly FieldInfo field;
        private readonly PropertyInfo property;

        public ReflectedMemberInfo(PropertyInfo property)
        {
            this.property = property;
        }

        public ReflectedMemberInfo(FieldInfo field)
        {
            this.field = field;
        }

        /// <summary>
        /// Exactly one of field and property is set, by the constructor used. Given null, both stay
        /// null and every member throws NullReferenceException.
        /// </summary>
        public string Name
        {
            get { return this.field != null ? this.field.Name : this.property.Name; }
        }

        public object GetValue(object obj)
        {
            // Properties are read and written with no index arguments, so an indexer cannot be
            // used here.
            return this.field != null ? this.field.GetValue(obj) : this.property.GetValue(obj, null);
        }

        public void SetValue(object obj, object value)
        {
            if (this.field != null)
                this.field.SetValue(obj, value);
            else
                this.property.SetValue(obj, value, null);
        }
    }
}
