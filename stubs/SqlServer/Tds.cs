// Part of the SQL Server stand-in (stubs/SqlServer) that EltaRia's System.Data.SqlClient calls talk
// to: the TDS wire format (packets, the type descriptions and values of columns and parameters, and
// the tokens of a reply), as Mono's SqlClient sends and reads them (TDS 7.4, no encryption).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Numerics;
using System.Text;

namespace EltaRia.Stubs.SqlServer
{
    /// <summary>One request or reply: the packets of one message joined.</summary>
    internal sealed class TdsMessage
    {
        public byte Type;
        public byte Status;
        public byte[] Data;
    }

    /// <summary>Reads and writes whole messages over the client's socket.</summary>
    internal sealed class TdsStream
    {
        public const byte Batch = 1, Rpc = 3, Reply = 4, Attention = 6, BulkLoad = 7, TransactionManager = 14, Login7 = 16, PreLogin = 18;
        private readonly NetworkStream stream;
        public int PacketSize = 4096;

        public TdsStream(NetworkStream stream) { this.stream = stream; }

        public TdsMessage Read()
        {
            var data = new MemoryStream();
            var header = new byte[8];
            TdsMessage message = null;
            while (true)
            {
                if (!ReadFully(header, 8)) return null;
                int length = (header[2] << 8) | header[3];
                var body = new byte[length - 8];
                if (!ReadFully(body, body.Length)) return null;
                if (message == null) message = new TdsMessage { Type = header[0], Status = header[1] };
                data.Write(body, 0, body.Length);
                if ((header[1] & 1) != 0) break;
            }
            message.Data = data.ToArray();
            return message;
        }

        private bool ReadFully(byte[] buffer, int count)
        {
            int read = 0;
            while (read < count)
            {
                int n = stream.Read(buffer, read, count - read);
                if (n <= 0) return false;
                read += n;
            }
            return true;
        }

        public void Write(byte type, byte[] data)
        {
            int max = PacketSize - 8, offset = 0;
            byte packetId = 1;
            do
            {
                int n = Math.Min(max, data.Length - offset);
                var packet = new byte[n + 8];
                packet[0] = type;
                packet[1] = (byte)(offset + n >= data.Length ? 1 : 0);
                packet[2] = (byte)((n + 8) >> 8);
                packet[3] = (byte)(n + 8);
                // Bytes 4 and 5 of the header, the SPID, and byte 7, the window, stay zero in
                // every packet written here. SQL Server puts the session's process id into the
                // headers of its replies.
                packet[6] = packetId++;
                Buffer.BlockCopy(data, offset, packet, 8, n);
                stream.Write(packet, 0, packet.Length);
                offset += n;
            } while (offset < data.Length);
            stream.Flush();
        }
    }

    /// <summary>Little-endian reader over a request's bytes.</summary>
    internal sealed class TdsReader
    {
        public readonly byte[] Data;
        public int Pos;
        public TdsReader(byte[] data, int pos = 0) { Data = data; Pos = pos; }
        public bool More { get { return Pos < Data.Length; } }
        public byte U8() { return Data[Pos++]; }
        public ushort U16() { Pos += 2; return BitConverter.ToUInt16(Data, Pos - 2); }
        public uint U32() { Pos += 4; return BitConverter.ToUInt32(Data, Pos - 4); }
        public ulong U64() { Pos += 8; return BitConverter.ToUInt64(Data, Pos - 8); }
        public byte[] Bytes(int n) { var b = new byte[n]; Buffer.BlockCopy(Data, Pos, b, 0, n); Pos += n; return b; }
        public string Ucs2(int chars) { var s = Encoding.Unicode.GetString(Data, Pos, chars * 2); Pos += chars * 2; return s; }
        public string BVarChar() { return Ucs2(U8()); }
        public string USVarChar() { return Ucs2(U16()); }

        /// <summary>Skips ALL_HEADERS and returns the transaction descriptor it names (0: none).</summary>
        public long AllHeaders()
        {
            int start = Pos;
            uint total = U32();
            long descriptor = 0;
            while (Pos < start + total)
            {
                int headerStart = Pos;
                uint length = U32();
                ushort type = U16();
                if (type == 2) descriptor = (long)U64();
                Pos = headerStart + (int)length;
            }
            Pos = start + (int)total;
            return descriptor;
        }
    }

    /// <summary>TYPE_INFO of a column or parameter, with the reading and writing of its values.</summary>
    internal sealed class TdsType
    {
        public const byte IntN = 0x26, BitN = 0x68, FloatN = 0x6D, DateTimeN = 0x6F, MoneyN = 0x6E, Guid = 0x24, DecimalN = 0x6A, NumericN = 0x6C,
            Date = 0x28, Time = 0x29, DateTime2 = 0x2A, DateTimeOffset = 0x2B, VarChar = 0xA7, Char = 0xAF, NVarChar = 0xE7, NChar = 0xEF,
            VarBinary = 0xA5, Binary = 0xAD, Text = 0x23, NText = 0x63, Image = 0x22, Xml = 0xF1;
        public static readonly byte[] DefaultCollation = { 0x09, 0x04, 0xD0, 0x00, 0x34 }; // Latin1_General, case-insensitive
        private static readonly Encoding Ansi = Encoding.GetEncoding(28591);

        public byte Type;
        public int Length;      // value length for fixed and byte-length types, maximum length for others
        public byte Precision, Scale;
        public byte[] Collation;

        public bool IsPlp { get { return Length == 0xFFFF && (Type == VarChar || Type == NVarChar || Type == VarBinary || Type == Xml); } }
        public bool IsUnicode { get { return Type == NVarChar || Type == NChar || Type == NText || Type == Xml; } }
        public bool IsString { get { return IsUnicode || Type == VarChar || Type == Char || Type == Text; } }
        public bool IsBinary { get { return Type == VarBinary || Type == Binary || Type == Image; } }

        public static TdsType Int(int size) { return new TdsType { Type = IntN, Length = size }; }
        public static TdsType Of(byte type, int length) { return new TdsType { Type = type, Length = length }; }
        public static TdsType Decimal(byte precision, byte scale) { return new TdsType { Type = DecimalN, Length = DecimalSize(precision), Precision = precision, Scale = scale }; }
        public static TdsType String(int maxChars) { return new TdsType { Type = NVarChar, Length = maxChars > 4000 ? 0xFFFF : Math.Max(1, maxChars) * 2, Collation = DefaultCollation }; }
        public static TdsType Bytes(int maxBytes) { return new TdsType { Type = VarBinary, Length = maxBytes > 8000 ? 0xFFFF : Math.Max(1, maxBytes) }; }

        private static int DecimalSize(int precision) { return precision <= 9 ? 5 : precision <= 19 ? 9 : precision <= 28 ? 13 : 17; }

        private static int FixedLength(byte type)
        {
            switch (type)
            {
                case 0x1F: return 0;
                case 0x30: case 0x32: return 1;
                case 0x34: return 2;
                case 0x38: case 0x3B: case 0x3A: case 0x7A: return 4;
                case 0x7F: case 0x3E: case 0x3D: case 0x3C: return 8;
                default: return -1;
            }
        }

        /// <summary>Reads a TYPE_INFO; inColumnMetadata adds the table name that text types carry there.</summary>
        public static TdsType Read(TdsReader r, bool inColumnMetadata)
        {
            var t = new TdsType { Type = r.U8() };
            int fixedLength = FixedLength(t.Type);
            if (fixedLength >= 0) { t.Length = fixedLength; return t; }
            switch (t.Type)
            {
                case IntN: case BitN: case FloatN: case DateTimeN: case MoneyN: case Guid:
                    t.Length = r.U8(); break;
                case DecimalN: case NumericN:
                    t.Length = r.U8(); t.Precision = r.U8(); t.Scale = r.U8(); break;
                case Date: break;
                case Time: case DateTime2: case DateTimeOffset: t.Scale = r.U8(); break;
                case VarChar: case Char: case NVarChar: case NChar:
                    t.Length = r.U16(); t.Collation = r.Bytes(5); break;
                case VarBinary: case Binary: t.Length = r.U16(); break;
                case Text: case NText: case Image:
                    t.Length = (int)r.U32();
                    if (t.Type != Image) t.Collation = r.Bytes(5);
                    if (inColumnMetadata) { int parts = r.U8(); for (int i = 0; i < parts; i++) r.USVarChar(); }
                    break;
                case Xml:
                    t.Length = 0xFFFF;
                    if (r.U8() != 0) { r.BVarChar(); r.BVarChar(); r.USVarChar(); }
                    break;
                // Types missing from this switch and from FixedLength make this stub throw instead
                // of reading the value. Examples are sql_variant and CLR user-defined types, which
                // SQL Server accepts as column and parameter types.
                default: throw new NotSupportedException("TDS type 0x" + t.Type.ToString("X2") + " is not supported by this server.");
            }
            return t;
        }

        public void Write(BinaryWriter w)
        {
            w.Write(Type);
            if (FixedLength(Type) >= 0) return;
            switch (Type)
            {
                case IntN: case BitN: case FloatN: case DateTimeN: case MoneyN: case Guid: w.Write((byte)Length); break;
                case DecimalN: case NumericN: w.Write((byte)Length); w.Write(Precision); w.Write(Scale); break;
                case Date: break;
                case Time: case DateTime2: case DateTimeOffset: w.Write(Scale); break;
                case VarChar: case Char: case NVarChar: case NChar: w.Write((ushort)Length); w.Write(Collation ?? DefaultCollation); break;
                case VarBinary: case Binary: w.Write((ushort)Length); break;
                case Text: case NText: case Image:
                    w.Write(Length);
                    if (Type != Image) w.Write(Collation ?? DefaultCollation);
                    // The table name that a text, ntext or image column carries in COLMETADATA is
                    // always sent here with zero parts. SQL Server sends the name of the table the
                    // column belongs to.
                    w.Write((byte)0);
                    break;
                case Xml: w.Write((byte)0); break;
            }
        }

        /// <summary>Reads one value; null for SQL NULL. inRow: a ROW of a bulk load (text types carry a text pointer there).</summary>
        public object ReadValue(TdsReader r, bool inRow)
        {
            int fixedLength = FixedLength(Type);
            byte[] b;
            if (fixedLength >= 0) return fixedLength == 0 ? null : Decode(r.Bytes(fixedLength), fixedLength);
            switch (Type)
            {
                case IntN: case BitN: case FloatN: case DateTimeN: case MoneyN: case Guid:
                case DecimalN: case NumericN: case Date: case Time: case DateTime2: case DateTimeOffset:
                    int n = r.U8();
                    return n == 0 ? null : Decode(r.Bytes(n), n);
                case Text: case NText: case Image:
                    if (inRow)
                    {
                        int pointer = r.U8();
                        if (pointer == 0) return null;
                        r.Bytes(pointer + 8);
                    }
                    uint length = r.U32();
                    return length == 0xFFFFFFFF ? null : Decode(r.Bytes((int)length), (int)length);
            }
            if (IsPlp)
            {
                ulong total = r.U64();
                if (total == ulong.MaxValue) return null;
                var ms = new MemoryStream();
                for (uint chunk = r.U32(); chunk != 0; chunk = r.U32()) ms.Write(r.Bytes((int)chunk), 0, (int)chunk);
                b = ms.ToArray();
            }
            else
            {
                ushort length = r.U16();
                if (length == 0xFFFF) return null;
                b = r.Bytes(length);
            }
            return Decode(b, b.Length);
        }

        private object Decode(byte[] b, int n)
        {
            switch (Type)
            {
                case 0x30: return (short)b[0];
                case 0x32: return b[0] != 0;
                case 0x34: return BitConverter.ToInt16(b, 0);
                case 0x38: return BitConverter.ToInt32(b, 0);
                case 0x7F: return BitConverter.ToInt64(b, 0);
                case 0x3E: return BitConverter.ToDouble(b, 0);
                case 0x3B: return (double)BitConverter.ToSingle(b, 0);
                case 0x3D: return DecodeDateTime(b);
                case 0x3A: return new DateTime(1900, 1, 1).AddDays(BitConverter.ToUInt16(b, 0)).AddMinutes(BitConverter.ToUInt16(b, 2));
                case 0x3C: case 0x7A: return DecodeMoney(b, n);
                case IntN: return n == 1 ? (short)b[0] : n == 2 ? BitConverter.ToInt16(b, 0) : n == 4 ? BitConverter.ToInt32(b, 0) : (object)BitConverter.ToInt64(b, 0);
                case BitN: return b[0] != 0;
                case FloatN: return n == 4 ? BitConverter.ToSingle(b, 0) : BitConverter.ToDouble(b, 0);
                case DateTimeN: return n == 8 ? DecodeDateTime(b) : new DateTime(1900, 1, 1).AddDays(BitConverter.ToUInt16(b, 0)).AddMinutes(BitConverter.ToUInt16(b, 2));
                case MoneyN: return DecodeMoney(b, n);
                case Guid: return new System.Guid(b);
                case DecimalN: case NumericN:
                    var mantissa = new BigInteger(Concat(b, 1, n - 1, new byte[] { 0 }));
                    if (b[0] == 0) mantissa = -mantissa;
                    return (decimal)mantissa / (decimal)BigInteger.Pow(10, Scale);
                case Date: return new DateTime(1, 1, 1).AddDays(b[0] | b[1] << 8 | b[2] << 16);
                case DateTime2: case Time: case DateTimeOffset:
                    int timeLength = Scale <= 2 ? 3 : Scale <= 4 ? 4 : 5;
                    long units = 0;
                    for (int i = timeLength - 1; i >= 0; i--) units = units << 8 | b[i];
                    var time = TimeSpan.FromTicks(units * (long)Math.Pow(10, 7 - Scale));
                    if (Type == Time) return time;
                    int d = timeLength;
                    return new DateTime(1, 1, 1).AddDays(b[d] | b[d + 1] << 8 | b[d + 2] << 16).Add(time);
            }
            if (IsUnicode) return Encoding.Unicode.GetString(b, 0, n);
            if (IsString) return Ansi.GetString(b, 0, n);
            return b;
        }

        private static byte[] Concat(byte[] b, int offset, int count, byte[] tail)
        {
            var r = new byte[count + tail.Length];
            Buffer.BlockCopy(b, offset, r, 0, count);
            Buffer.BlockCopy(tail, 0, r, count, tail.Length);
            return r;
        }

        private static DateTime DecodeDateTime(byte[] b)
        {
            return new DateTime(1900, 1, 1).AddDays(BitConverter.ToInt32(b, 0)).AddTicks((long)Math.Round(BitConverter.ToUInt32(b, 4) * 100000.0 / 3));
        }

        private static decimal DecodeMoney(byte[] b, int n)
        {
            long v = n == 4 ? BitConverter.ToInt32(b, 0) : ((long)BitConverter.ToInt32(b, 0) << 32) | BitConverter.ToUInt32(b, 4);
            return v / 10000m;
        }

        /// <summary>Writes one value in this type, converting it first; null or DBNull writes NULL.</summary>
        public void WriteValue(BinaryWriter w, object v)
        {
            if (v == DBNull.Value) v = null;
            switch (Type)
            {
                case IntN: case BitN: case FloatN: case DateTimeN: case MoneyN: case Guid:
                case DecimalN: case NumericN: case Date: case DateTime2:
                    if (v == null) { w.Write((byte)0); return; }
                    byte[] b = Encode(v);
                    w.Write((byte)b.Length); w.Write(b);
                    return;
                case Text: case NText: case Image:
                    if (v == null) { w.Write(uint.MaxValue); return; }
                    byte[] t = EncodeVariable(v);
                    w.Write(t.Length); w.Write(t);
                    return;
            }
            if (FixedLength(Type) > 0) { w.Write(Encode(v ?? 0)); return; }
            byte[] data = v == null ? null : EncodeVariable(v);
            if (IsPlp)
            {
                if (data == null) { w.Write(ulong.MaxValue); return; }
                w.Write((ulong)data.Length);
                if (data.Length > 0) { w.Write(data.Length); w.Write(data); }
                w.Write(0);
            }
            else
            {
                if (data == null) { w.Write(ushort.MaxValue); return; }
                if (data.Length > Length) Array.Resize(ref data, Length);
                if (Type == Binary && data.Length < Length) Array.Resize(ref data, Length);
                w.Write((ushort)data.Length); w.Write(data);
            }
        }

        private byte[] EncodeVariable(object v)
        {
            if (IsUnicode) return Encoding.Unicode.GetBytes(Convert.ToString(v, System.Globalization.CultureInfo.InvariantCulture));
            if (IsString) return Ansi.GetBytes(Convert.ToString(v, System.Globalization.CultureInfo.InvariantCulture));
            if (v is Guid) return ((Guid)v).ToByteArray();
            return (byte[])v;
        }

        private byte[] Encode(object v)
        {
            var inv = System.Globalization.CultureInfo.InvariantCulture;
            switch (Type)
            {
                case 0x30: return new[] { Convert.ToByte(v) };
                case 0x32: return new[] { (byte)(Convert.ToBoolean(v) ? 1 : 0) };
                case 0x34: return BitConverter.GetBytes(Convert.ToInt16(v));
                case 0x38: return BitConverter.GetBytes(Convert.ToInt32(v));
                case 0x7F: return BitConverter.GetBytes(Convert.ToInt64(v));
                case 0x3E: return BitConverter.GetBytes(Convert.ToDouble(v));
                case 0x3D: return EncodeDateTime(Convert.ToDateTime(v));
                case IntN:
                    long l = Convert.ToInt64(v, inv);
                    return Length == 1 ? new[] { (byte)l } : Length == 2 ? BitConverter.GetBytes((short)l) : Length == 4 ? BitConverter.GetBytes((int)l) : BitConverter.GetBytes(l);
                case BitN: return new[] { (byte)(Convert.ToBoolean(v, inv) ? 1 : 0) };
                case FloatN: return Length == 4 ? BitConverter.GetBytes(Convert.ToSingle(v, inv)) : BitConverter.GetBytes(Convert.ToDouble(v, inv));
                case DateTimeN:
                    var dt = Convert.ToDateTime(v, inv);
                    if (Length == 8) return EncodeDateTime(dt);
                    var small = new byte[4];
                    BitConverter.GetBytes((ushort)(dt.Date - new DateTime(1900, 1, 1)).TotalDays).CopyTo(small, 0);
                    BitConverter.GetBytes((ushort)dt.TimeOfDay.TotalMinutes).CopyTo(small, 2);
                    return small;
                case MoneyN:
                    long money = (long)Math.Round(Convert.ToDecimal(v, inv) * 10000m);
                    if (Length == 4) return BitConverter.GetBytes((int)money);
                    var m = new byte[8];
                    BitConverter.GetBytes((int)(money >> 32)).CopyTo(m, 0);
                    BitConverter.GetBytes((uint)money).CopyTo(m, 4);
                    return m;
                case Guid: return (v is System.Guid ? (System.Guid)v : new System.Guid(v.ToString())).ToByteArray();
                case DecimalN: case NumericN:
                    decimal dec = Math.Round(Convert.ToDecimal(v, inv), Math.Min((int)Scale, 28));
                    var scaled = new BigInteger(dec * (decimal)Math.Pow(10, Math.Min((int)Scale, 28)));
                    if (Scale > 28) scaled *= BigInteger.Pow(10, Scale - 28);
                    var result = new byte[Length];
                    result[0] = (byte)(scaled.Sign < 0 ? 0 : 1);
                    byte[] mag = BigInteger.Abs(scaled).ToByteArray();
                    Buffer.BlockCopy(mag, 0, result, 1, Math.Min(mag.Length, Length - 1));
                    return result;
                case Date: return EncodeDate(Convert.ToDateTime(v, inv));
                case DateTime2:
                    var d2 = Convert.ToDateTime(v, inv);
                    int timeLength = Scale <= 2 ? 3 : Scale <= 4 ? 4 : 5;
                    long units = d2.TimeOfDay.Ticks / (long)Math.Pow(10, 7 - Scale);
                    var r2 = new byte[timeLength + 3];
                    for (int i = 0; i < timeLength; i++) r2[i] = (byte)(units >> (8 * i));
                    EncodeDate(d2).CopyTo(r2, timeLength);
                    return r2;
            }
            throw new NotSupportedException("TDS type 0x" + Type.ToString("X2") + " cannot be sent.");
        }

        private static byte[] EncodeDate(DateTime d)
        {
            int days = (int)(d.Date - DateTime.MinValue).TotalDays;
            return new[] { (byte)days, (byte)(days >> 8), (byte)(days >> 16) };
        }

        private static byte[] EncodeDateTime(DateTime d)
        {
            var b = new byte[8];
            BitConverter.GetBytes((int)(d.Date - new DateTime(1900, 1, 1)).TotalDays).CopyTo(b, 0);
            BitConverter.GetBytes((uint)Math.Round(d.TimeOfDay.Ticks * 3 / 100000.0)).CopyTo(b, 4);
            return b;
        }
    }

    /// <summary>A result column: name and type.</summary>
    internal sealed class TdsColumn
    {
        public string Name;
        public TdsType Type;
        public int TableNumber, ColumnNumber;
        public bool IsKey;
    }

    /// <summary>Builds the tokens of one reply.</summary>
    internal sealed class TokenWriter
    {
        public const ushort DoneMore = 1, DoneError = 2, DoneCount = 0x10, DoneAttention = 0x20;
        private readonly MemoryStream ms = new MemoryStream();
        public readonly BinaryWriter W;
        public TokenWriter() { W = new BinaryWriter(ms, Encoding.Unicode); }
        public byte[] ToArray() { return ms.ToArray(); }
        public long Size { get { return ms.Length; } }

        public void BVarChar(string s) { s = s ?? ""; W.Write((byte)s.Length); W.Write(Encoding.Unicode.GetBytes(s)); }
        public void USVarChar(string s) { s = s ?? ""; W.Write((ushort)s.Length); W.Write(Encoding.Unicode.GetBytes(s)); }

        private void WithLength(byte token, Action<TokenWriter> body)
        {
            var inner = new TokenWriter();
            body(inner);
            byte[] b = inner.ToArray();
            W.Write(token); W.Write((ushort)b.Length); W.Write(b);
        }

        public void EnvChange(byte type, string newValue, string oldValue)
        {
            WithLength(0xE3, t => { t.W.Write(type); t.BVarChar(newValue); t.BVarChar(oldValue); });
        }

        public void EnvChange(byte type, byte[] newValue, byte[] oldValue)
        {
            WithLength(0xE3, t =>
            {
                t.W.Write(type);
                t.W.Write((byte)newValue.Length); t.W.Write(newValue);
                t.W.Write((byte)oldValue.Length); t.W.Write(oldValue);
            });
        }

        public void Message(bool error, int number, byte severity, string text, string server, string procedure)
        {
            WithLength(error ? (byte)0xAA : (byte)0xAB, t =>
            {
                // Every message gets state 1 here, and the line number written at the end is also
                // always 1. SQL Server sends the error's own state and the line of the batch where
                // the message arose.
                t.W.Write(number); t.W.Write((byte)1); t.W.Write(severity);
                t.USVarChar(text); t.BVarChar(server); t.BVarChar(procedure); t.W.Write(1);
            });
        }

        public void LoginAck(string program)
        {
            WithLength(0xAD, t =>
            {
                t.W.Write((byte)1);
                t.W.Write(new byte[] { 0x74, 0x00, 0x00, 0x04 });
                t.BVarChar(program);
                t.W.Write(new byte[] { 10, 0, 0, 0 });
            });
        }

        public void ColumnMetadata(IList<TdsColumn> columns)
        {
            W.Write((byte)0x81);
            W.Write((ushort)columns.Count);
            foreach (var c in columns)
            {
                // Every column gets user type 0 and the same flags here, whatever its nullability
                // or updatability really is. SQL Server reports each column's own flags.
                W.Write(0u);
                W.Write((ushort)0x09); // nullable, updatable
                c.Type.Write(W);
                BVarChar(c.Name);
            }
        }

        /// <summary>TABNAME and COLINFO, the browse-mode key information of a KeyInfo reader.</summary>
        public void KeyInfo(IList<string> tables, IList<TdsColumn> columns)
        {
            WithLength(0xA4, t =>
            {
                foreach (var table in tables) { t.W.Write((byte)1); t.USVarChar(table); }
            });
            WithLength(0xA5, t =>
            {
                foreach (var c in columns)
                {
                    t.W.Write((byte)c.ColumnNumber); t.W.Write((byte)c.TableNumber);
                    t.W.Write((byte)((c.IsKey ? 0x08 : 0) | (c.TableNumber == 0 ? 0x04 : 0)));
                }
            });
        }

        public void Row(IList<TdsColumn> columns, object[] values)
        {
            W.Write((byte)0xD1);
            for (int i = 0; i < columns.Count; i++) columns[i].Type.WriteValue(W, values[i]);
        }

        public void Done(byte token, ushort status, ushort command, long count)
        {
            W.Write(token); W.Write(status); W.Write(command); W.Write(count);
        }

        public void ReturnStatus(int value) { W.Write((byte)0x79); W.Write(value); }

        public void ReturnValue(int ordinal, string name, TdsType type, object value)
        {
            W.Write((byte)0xAC); W.Write((ushort)ordinal); BVarChar(name); W.Write((byte)1);
            W.Write(0u); W.Write((ushort)0x09);
            type.Write(W);
            type.WriteValue(W, value);
        }
    }
}
