// A stand-in for Microsoft SQL Server (not the real product): little-endian readers and writers of TDS message bytes.
using System;
using System.Text;

namespace SqlServerStandIn
{
    /// <summary>Reads one reassembled TDS message.</summary>
    sealed class TdsReader
    {
        readonly byte[] data;
        public int Pos;

        public TdsReader(byte[] data) { this.data = data; }

        public bool AtEnd { get { return Pos >= data.Length; } }
        public int Remaining { get { return data.Length - Pos; } }
        public byte Peek() { Need(1); return data[Pos]; }

        void Need(int n)
        {
            if (n < 0 || Pos + n > data.Length) throw new InvalidOperationException("TDS message is shorter than its contents say.");
        }

        public byte Byte() { Need(1); return data[Pos++]; }
        public ushort UShort() { Need(2); ushort v = (ushort)(data[Pos] | data[Pos + 1] << 8); Pos += 2; return v; }
        public int Int() { Need(4); int v = BitConverter.ToInt32(data, Pos); Pos += 4; return v; }
        public long Long() { Need(8); long v = BitConverter.ToInt64(data, Pos); Pos += 8; return v; }
        public int UInt24() { Need(3); int v = data[Pos] | data[Pos + 1] << 8 | data[Pos + 2] << 16; Pos += 3; return v; }
        public void Skip(int n) { Need(n); Pos += n; }

        public byte[] Bytes(int n)
        {
            Need(n);
            byte[] b = new byte[n];
            Buffer.BlockCopy(data, Pos, b, 0, n);
            Pos += n;
            return b;
        }

        public string Ucs2(int chars) { Need(chars * 2); string s = Encoding.Unicode.GetString(data, Pos, chars * 2); Pos += chars * 2; return s; }
        public string BVarChar() { return Ucs2(Byte()); }
        public string UsVarChar() { return Ucs2(UShort()); }

        /// <summary>Skips ALL_HEADERS (a 4-byte total length that includes itself).</summary>
        public void SkipAllHeaders()
        {
            int total = Int();
            if (total < 4) throw new InvalidOperationException("Bad ALL_HEADERS length.");
            Skip(total - 4);
        }
    }

    /// <summary>Builds the tokens of one reply; TdsConnection cuts it into packets.</summary>
    sealed class TdsWriter
    {
        byte[] buf = new byte[4096];
        public int Length;

        public byte[] Buffer { get { return buf; } }

        void Ensure(int n)
        {
            if (Length + n <= buf.Length) return;
            Array.Resize(ref buf, Math.Max(buf.Length * 2, Length + n));
        }

        public void Byte(int v) { Ensure(1); buf[Length++] = (byte)v; }
        public void UShort(int v) { Ensure(2); buf[Length++] = (byte)v; buf[Length++] = (byte)(v >> 8); }
        public void Int(int v) { Ensure(4); BitConverter.TryWriteBytes(new Span<byte>(buf, Length, 4), v); Length += 4; }
        public void Long(long v) { Ensure(8); BitConverter.TryWriteBytes(new Span<byte>(buf, Length, 8), v); Length += 8; }
        public void UInt24(int v) { Byte(v); Byte(v >> 8); Byte(v >> 16); }
        public void Bytes(byte[] b) { Bytes(b, 0, b.Length); }
        public void Bytes(byte[] b, int offset, int count) { Ensure(count); System.Buffer.BlockCopy(b, offset, buf, Length, count); Length += count; }
        public void Ucs2(string s) { Bytes(Encoding.Unicode.GetBytes(s)); }
        public void BVarChar(string s) { if (s.Length > 255) s = s.Substring(0, 255); Byte(s.Length); Ucs2(s); }
        public void UsVarChar(string s) { UShort(s.Length); Ucs2(s); }
        public void PatchUShort(int pos, int v) { buf[pos] = (byte)v; buf[pos + 1] = (byte)(v >> 8); }
    }
}
