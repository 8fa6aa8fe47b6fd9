using System;

namespace solmerel.NET.Serialisation.AltSerialize
{
    /// <summary>
    /// Gives a type a permanent id, written into the stream in place of its type name.
    /// Serializer.ChachePermanentTypeIDs registers every type of an assembly that carries it.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct)]
    public class PermanentTypeIDAttribute : Attribute
    {
        private readonly int id;

        public PermanentTypeIDAttribute(int id)
        {
            this.id = id;
        }

        public int ID
        {
            get { return this.id; }
        }
    }
}
