using System;

namespace solmerel.NET.Serialisation.AltSerialize
{
    /// <summary>
    /// Keeps a property or field out of the serializer's member lists.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class DoNotSerializeAttribute : Attribute
    {
    }
}
