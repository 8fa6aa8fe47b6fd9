using System;
using System.Collections;
using System.Reflection;

namespace solmerel.NET.Serialisation.AltSerialize
{
    /// <summary>
    /// Builds the serializer of a [CompiledSerializer] type: the fixed list of its instance
    /// fields (base types included, [NonSerialized] ones left out) that AltSerializer writes and
    /// reads in this order.
    /// </summary>
    internal static class DynamicSerializerFactory
    {
        public static object GenerateSerializer(Type type)
        {
            ArrayList members = new ArrayList();
            for (Type t = type; t != null && t != typeof(object) && t != typeof(ValueType); t = t.BaseType)
            {
                foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public |
                                                        BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!field.IsNotSerialized)
                        members.Add(new ReflectedMemberInfo(field));
                }
            }
            return members.ToArray(typeof(ReflectedMemberInfo));
        }
    }
}
