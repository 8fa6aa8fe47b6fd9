    /*
     * Wraps a reflected field; FieldType reads through FieldInfo, so it throws
     * NullReferenceException until FieldInfo is set.
     */
    using System;
    using System.Reflection;

    namespace solmerel.NET.Serialisation.AltSerialize
    {

    internal class ObjectField
    {						
        private FieldInfo _fieldInfo; // = null
        public Type FieldType {	get { return FieldInfo.FieldType; } }
        public FieldInfo FieldInfo { get { return _fieldInfo; } set { _fieldInfo = value; }	}
    }
}
