/*
 * A MemoryStream that writes and reads primitive numbers, strings, chars, dates, time spans, GUIDs
 * and decimals in a fixed binary layout. Each Read method mirrors the Write method for the same
 * type. Nothing in the stream marks types, so values must be read back in the same order and with
 * the same types they were written. The 16- and 24-bit integers are laid out low byte first by
 * hand, while the other numeric types go through BitConverter in the machine's byte order. One
 * scratch buffer is shared by string writes and most reads, so one instance serves one caller at a
 * time.
 */
using System;
using System.IO;
using System.Text;

namespace solmerel.NET.Serialisation.AltSerialize
{
    /// <summary>
    /// !BEWARE: carefully review for endianness issues before porting to a new architecture
    /// </summary>
    class SerializerStream : MemoryStream
    {
        /// <summary>
        /// Scratch space of BlockSize bytes, reused by most reads and by short string writes; each
        /// such call overwrites it.
        /// </summary>
        byte []arrayBuffer;
        public readonly int BlockSize = 16 * 1024;
        /// <summary>
        /// Unicode is UTF-16, so each char costs two bytes. Writer and reader must use the same
        /// Encoding, since the stored count is in bytes, not chars.
        /// </summary>
        Encoding _encoding = Encoding.Unicode;

        public SerializerStream(byte[] bytes)
            : base(bytes)
        {
            this.arrayBuffer = new byte[this.BlockSize];
        }

        public SerializerStream()
        {
            this.arrayBuffer = new byte[this.BlockSize];
        }

        public override byte[] GetBuffer()
        {
            return arrayBuffer;
        }

        public Encoding Encoding
        {
            get
            {
                return _encoding;
            }
            set
            {
                _encoding = value;
            }
        }

        /// <summary>
        /// Writes the low three bytes, least significant first, and drops bits above 24. For
        /// example, 0x012345 becomes 45 23 01.
        /// </summary>
        internal void WriteUInt24(int value)
        {
            Write((byte)(value & 0x0ff));
            Write((byte)((value >> 8) & 0x0ff));
            Write((byte)((value >> 16) & 0x0ff));
        }

        public void Write(byte val)
        {
            this.WriteByte(val);
        }

        public void Write(sbyte val)
        {
            this.WriteByte((byte)val);
        }

        public override void Write(byte[] bytes, int offset, int count)
        {
            base.Write(bytes, offset, count);
        }

        public void Write(byte[] bytes)
        {
            this.Write(bytes, 0, bytes.Length);
        }

        /// <summary>
        /// Separate 16-byte buffer for ReadGuid, because the Guid constructor needs an array of
        /// exactly 16 bytes.
        /// </summary>
        byte[] guidArray = new byte[16];

        public void Write(int value)
        {
            Write(BitConverter.GetBytes(value), 0, 4);
        }

        public void Write(uint value)
        {
            Write(BitConverter.GetBytes(value), 0, 4);
        }

        /// <summary>
        /// The layout is a 24-bit byte count followed by the encoded bytes, with 0xFFFFFF as the
        /// null marker. An empty string writes a count of 0 and no bytes. In UTF-16, "abc" writes
        /// 06 00 00 and then six bytes.
        /// </summary>
        public void Write(string str)
        {
            if (str == null)
            {
                this.WriteUInt24(0x0ffffff);
                return;
            }

            int byteCount = Encoding.GetByteCount(str);
            WriteUInt24(byteCount);

            // A string whose encoded size exceeds the scratch buffer gets its own array. Up to
            // 16384 bytes, which is 8192 UTF-16 chars, it is encoded into arrayBuffer instead.
            if (byteCount > BlockSize)
            {
                byte[] strBytes = new byte[byteCount];
                Encoding.GetBytes(str, 0, str.Length, strBytes, 0);

                this.Write(strBytes, 0, byteCount);
                return;
            }

            Encoding.GetBytes(str, 0, str.Length, this.arrayBuffer, 0);
            this.Write(arrayBuffer, 0, byteCount);
        }

        /// <summary>
        /// Low byte first on every platform, matching the manual byte assembly in ReadInt16 and
        /// ReadUInt16.
        /// </summary>
        public void Write(short value)
        {
            this.WriteByte((byte)(value & 0x00FF));
            this.WriteByte((byte)((value >> 8) & 0x00FF));
        }

        public void Write(ushort value)
        {
            this.WriteByte((byte)(value & 0x00FF));
            this.WriteByte((byte)((value >> 8) & 0x00FF));
        }

        public void Write(long value)
        {
            Write(BitConverter.GetBytes(value), 0, 8);
        }

        public void Write(ulong value)
        {
            Write(BitConverter.GetBytes(value), 0, 8);
        }

        /// <summary>
        /// ToBinary packs the ticks together with the kind into one long, which ReadDateTime
        /// unpacks with FromBinary.
        /// </summary>
        public void Write(DateTime value)
        {
            // Stored as DateTime's binary form (its ticks and kind), so an unset date and the kind
            // come back as they were.
            long ticks = value.ToBinary();
            this.Write(ticks);
        }

        public void Write(TimeSpan value)
        {
            long ticks = value.Ticks;
            this.Write(ticks);
        }

        public void Write(Guid value)
        {
            this.Write(value.ToByteArray());
        }

        /// <summary>
        /// GetBits gives the 96-bit integer as three ints and the scale and sign in the fourth, 16
        /// bytes in all. ReadDecimal reads them back in the same order.
        /// </summary>
        public void Write(decimal value)
        {
            int[] bits = System.Decimal.GetBits(value);
            this.Write(bits[0]);
            this.Write(bits[1]);
            this.Write(bits[2]);
            this.Write(bits[3]);
        }

        public void Write(double value)
        {
            Write(BitConverter.GetBytes(value), 0, 8);
        }

        public void Write(float value)
        {
            Write(BitConverter.GetBytes(value), 0, 4);
        }

        public void Write(char value)
        {
            Write(BitConverter.GetBytes(value), 0, 2);
        }

        /// <summary>
        /// Inverse of WriteUInt24, adding the bytes lowest first, so a complete read yields a value
        /// from 0 to 0xFFFFFF.
        /// </summary>
        internal int ReadUInt24()
        {
            int destValue = ReadByte();
            destValue += ReadByte() << 8;
            destValue += ReadByte() << 16;

            return destValue;
        }

        public Int32 ReadInt32()
        {
            this.Read(this.arrayBuffer, 0, 4);

            return System.BitConverter.ToInt32(this.arrayBuffer, 0);
        }

        public UInt32 ReadUInt32()
        {
            this.Read(this.arrayBuffer, 0, 4);
            return BitConverter.ToUInt32(this.arrayBuffer, 0);
        }

        public override int ReadByte()
        {
            return base.ReadByte();
        }

        public sbyte ReadSByte()
        {
            int byteValue = this.ReadByte();
            return (sbyte)byteValue;
        }

        public byte[] ReadBytes(int count)
        {
            byte[] returnData = new byte[count];
            ReadBytes(returnData, 0, count);
            return returnData;
        }

        public void ReadBytes(byte[] bytes, int offset, int count)
        {
            this.Read(bytes, offset, count);
        }

        /// <summary>
        /// A count of 0xFFFFFF returns null. Any other count says how many bytes to read and
        /// decode, using the shared buffer unless that buffer is too small.
        /// </summary>
        public string ReadString()
        {
            int byteCount = this.ReadUInt24();

            if (byteCount == 0x0ffffff)
            {
                return null;
            }

            byte[]bytes = this.arrayBuffer;
            if (byteCount > BlockSize)
            {
                bytes = new byte[byteCount];
            }

            this.Read(bytes, 0, byteCount);
            return Encoding.GetString(bytes, 0, byteCount);
        }

        public Int16 ReadInt16()
        {
            this.Read(this.arrayBuffer, 0, 2);
            // Bytes are combined low byte first. For Int16 the cast wraps, so FF FF reads back as
            // -1.
            return (Int16)((arrayBuffer[0] + (arrayBuffer[1] << 8)));
        }

        public UInt16 ReadUInt16()
        {
            this.Read(this.arrayBuffer, 0, 2);
            return (UInt16)((arrayBuffer[0] + (arrayBuffer[1] << 8)));
        }

        public Int64 ReadInt64()
        {
            this.Read(this.arrayBuffer, 0, 8);
            return BitConverter.ToInt64(this.arrayBuffer, 0);
        }

        public UInt64 ReadUInt64()
        {
            this.Read(this.arrayBuffer, 0, 8);
            return BitConverter.ToUInt64(this.arrayBuffer, 0);
        }

        public DateTime ReadDateTime()
        {
            long ticks = this.ReadInt64();
            return DateTime.FromBinary(ticks);
        }

        public TimeSpan ReadTimeSpan()
        {
            long ticks = this.ReadInt64();
            return new TimeSpan(ticks);
        }

        /// <summary>
        /// Reads exactly the 16 bytes that ToByteArray produced in Write(Guid).
        /// </summary>
        public Guid ReadGuid()
        {
            this.Read(this.guidArray, 0, 16);
            return new Guid(this.guidArray);
        }

        public char ReadChar()
        {
            this.Read(this.arrayBuffer, 0, 2);
            return BitConverter.ToChar(this.arrayBuffer, 0);
        }

        /// <summary>
        /// Reads four ints in the same order as Write(decimal); the Decimal constructor rebuilds
        /// the value from them.
        /// </summary>
        public decimal ReadDecimal()
        {
            int[] bits = new int[4];

            bits[0] = this.ReadInt32();
            bits[1] = this.ReadInt32();
            bits[2] = this.ReadInt32();
            bits[3] = this.ReadInt32();
            return new Decimal(bits);
        }

        public double ReadDouble()
        {
            this.Read(this.arrayBuffer, 0, 8);
            return BitConverter.ToDouble(this.arrayBuffer, 0);
        }

        public float ReadSingle()
        {
            this.Read(this.arrayBuffer, 0, 4);
            return BitConverter.ToSingle(this.arrayBuffer, 0);
        }
    }
}
