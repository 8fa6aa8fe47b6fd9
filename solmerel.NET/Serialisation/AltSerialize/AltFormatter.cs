/*
 * Supplies an IFormatterConverter so one can be passed where the interface is required, as by the
 * SerializationInfo constructor. Every member throws a plain System.Exception whatever the value,
 * null included, so it serves only while no conversion is ever asked for; SerializationInfo asks
 * when a stored value's type differs from the one requested.
 */
using System;
using System.Runtime.Serialization;

namespace solmerel.NET.Serialisation.AltSerialize
{
    /// <summary>
    /// This is a dummy formatter needed by GetObject
    /// </summary>
    public class AltFormatter : IFormatterConverter
    {
        /// <summary>
        /// Callers that catch InvalidCastException or FormatException will not catch this; only a
        /// catch of Exception does.
        /// </summary>
        public object Convert(object value, System.TypeCode typeCode)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Reached from SerializationInfo.GetValue when the stored object is not already an
        /// instance of the requested Type.
        /// </summary>
        public object Convert(object value, Type type)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public bool ToBoolean(object value)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public byte ToByte(object value)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public char ToChar(object value)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public DateTime ToDateTime(object value)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public decimal ToDecimal(object value)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public double ToDouble(object value)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public short ToInt16(object value)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// SerializationInfo typed getters such as GetInt32 fall back to the matching To method
        /// here when the stored value has a different type.
        /// </summary>
        public int ToInt32(object value)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public long ToInt64(object value)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// sbyte and the unsigned return types below fall outside the Common Language
        /// Specification, hence CLSCompliant(false) on these four members.
        /// </summary>
        [CLSCompliant(false)]
        public sbyte ToSByte(object value)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public float ToSingle(object value)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public string ToString(object value)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        [CLSCompliant(false)]
        public ushort ToUInt16(object value)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        [CLSCompliant(false)]
        public uint ToUInt32(object value)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        [CLSCompliant(false)]
        public ulong ToUInt64(object value)
        {
            throw new Exception("The method or operation is not implemented.");
        }
    }
}
