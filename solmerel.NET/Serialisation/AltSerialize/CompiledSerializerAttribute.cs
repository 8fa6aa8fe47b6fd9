#region Using Directives

using System;

#endregion

namespace solmerel.NET.Serialisation.AltSerialize
{
    #region CompiledSerializerAttribute
    /// <summary>
    /// Kennzeichen für einen für jedes Anwendungsobjekt
    /// generierten Compiled Serializer.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)] //for classes only
    public class CompiledSerializerAttribute : System.Attribute
    {
    }
    #endregion
}
