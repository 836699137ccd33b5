// A stand-in for Microsoft SQL Server (not the real product): TDS data types, their TYPE_INFO and values.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Numerics;
using System.Text;

namespace SqlServerStandIn
{
    /// <summary>One TDS TYPE_INFO: reads parameter values, writes column and return values.</summary>
    sealed class TdsType
    {
        /// <summary>
        /// All date, time, datetime2 and datetimeoffset parameters become DateTime and money
        /// becomes Decimal in this stub, where SQL Server keeps each as its own type with its own
        /// range and precision.
        /// </summary>
        public const byte Image = 0x22, Text = 0x23, Guid = 0x24, IntN = 0x26, DateN = 0x28, TimeN = 0x29, DateTime2N = 0x2A,
            DateTimeOffsetN = 0x2B, Int1 = 0x30, Bit = 0x32, Int2 = 0x34, Int4 = 0x38, DateTim4 = 0x3A, Flt4 = 0x3B, Money = 0x3C,
            DateTime = 0x3D, Flt8 = 0x3E, NText = 0x63, BitN = 0x68, DecimalN = 0x6A, NumericN = 0x6C, FltN = 0x6D, MoneyN = 0x6E,
            DateTimN = 0x6F, Money4 = 0x7A, Int8 = 0x7F, BigVarBinary = 0xA5, BigVarChar = 0xA7, BigBinary = 0xAD, BigChar = 0xAF,
            NVarChar = 0xE7, NChar = 0xEF;

        /// <summary>Chinese_PRC_CI_AS (LCID 0x0804, code page 936), the collation announced at login and used for every text value,
        /// so that Chinese text in varchar parameters survives (SQL_Latin1_General_CP1_CI_AS would be 09 04 D0 00 34).</summary>
        public static readonly byte[] Collation = { 0x04, 0x08, 0xD0, 0x00, 0x00 };

        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
        static readonly System.DateTime Base1900 = new System.DateTime(1900, 1, 1);
        const int Plp = 0xFFFF;

        public byte Id;
        public int MaxLen;        // length in TYPE_INFO; 0xFFFF marks a (max) type sent in PLP form
        public byte Precision, Scale;
        public byte[] Coll;
        bool isFixed;             // a fixed-length type (INT4, MONEY, ...): the value has no length byte

        static TdsType()
        {
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
        }

        /// <summary>The type sent back for a result column: text longer than 4000 characters makes it nvarchar(max).</summary>
        public static TdsType ForColumn(Column c, List<object[]> rows, int index)
        {
            switch (c.Type)
            {
                case SqlType.Int: return new TdsType { Id = IntN, MaxLen = 4 };
                case SqlType.BigInt: return new TdsType { Id = IntN, MaxLen = 8 };
                case SqlType.Bit: return new TdsType { Id = BitN, MaxLen = 1 };
                case SqlType.Float: return new TdsType { Id = FltN, MaxLen = 8 };
                case SqlType.DateTime: return new TdsType { Id = DateTimN, MaxLen = 8 };
                case SqlType.Decimal:
                    // A decimal column's precision is widened here to fit the integer digits of
                    // the rows being sent, up to 38. SQL Server sends the declared precision and
                    // scale whatever the data holds.
                    int scale = Math.Min((int)c.Scale, 38), digits = 1;
                    foreach (object[] row in rows)
                        if (row[index] != null) digits = Math.Max(digits, decimal.Truncate(Math.Abs(ToDecimal(row[index]))).ToString(Inv).Length);
                    int precision = Math.Min(38, Math.Max((int)c.Precision, digits + scale));
                    return new TdsType { Id = DecimalN, Precision = (byte)precision, Scale = (byte)scale, MaxLen = DecimalLength(precision) };
                // Every other column goes out as nvarchar, and as nvarchar(max) only when some
                // value in this result is longer than 4000 characters. SQL Server sends each
                // column's declared type and length regardless of the rows.
                default:
                    bool max = false;
                    foreach (object[] row in rows)
                        if (row[index] != null && ToText(row[index]).Length > 4000) { max = true; break; }
                    return new TdsType { Id = NVarChar, MaxLen = max ? Plp : 8000, Coll = Collation };
            }
        }

        static int DecimalLength(int precision)
        {
            return precision <= 9 ? 5 : precision <= 19 ? 9 : precision <= 28 ? 13 : 17;
        }

        /// <summary>The SqlType a parameter of this type is declared as.</summary>
        public SqlType SqlType
        {
            get
            {
                switch (Id)
                {
                    case IntN: return MaxLen == 8 ? SqlType.BigInt : SqlType.Int;
                    case BitN: return SqlType.Bit;
                    case FltN: return SqlType.Float;
                    case MoneyN: case DecimalN: case NumericN: return SqlType.Decimal;
                    case DateTimN: case DateN: case TimeN: case DateTime2N: case DateTimeOffsetN: return SqlType.DateTime;
                    // Guid, character, binary, text and image parameters are all declared as
                    // nvarchar here. SQL Server keeps uniqueidentifier, varchar, varbinary and the
                    // others distinct.
                    default: return SqlType.NVarChar;
                }
            }
        }

        bool IsPlp { get { return MaxLen == Plp && (Id == NVarChar || Id == NChar || Id == BigVarChar || Id == BigChar || Id == BigVarBinary || Id == BigBinary); } }
        bool IsBinary { get { return Id == BigVarBinary || Id == BigBinary || Id == Image; } }
        bool IsUnicode { get { return Id == NVarChar || Id == NChar || Id == NText; } }

        static TdsType Fixed(byte id, int len) { return new TdsType { Id = id, MaxLen = len, isFixed = true }; }

        /// <summary>Reads a TYPE_INFO as an RPC parameter carries it.</summary>
        public static TdsType Read(TdsReader r)
        {
            byte id = r.Byte();
            TdsType t = new TdsType { Id = id };
            switch (id)
            {
                case Int1: return Fixed(IntN, 1);
                case Int2: return Fixed(IntN, 2);
                case Int4: return Fixed(IntN, 4);
                case Int8: return Fixed(IntN, 8);
                case Bit: return Fixed(BitN, 1);
                case Flt4: return Fixed(FltN, 4);
                case Flt8: return Fixed(FltN, 8);
                case Money4: return Fixed(MoneyN, 4);
                case Money: return Fixed(MoneyN, 8);
                case DateTim4: return Fixed(DateTimN, 4);
                case DateTime: return Fixed(DateTimN, 8);
                case IntN: case BitN: case FltN: case MoneyN: case DateTimN: case Guid:
                    t.MaxLen = r.Byte(); break;
                case DecimalN: case NumericN:
                    t.MaxLen = r.Byte(); t.Precision = r.Byte(); t.Scale = r.Byte(); break;
                case DateN:
                    t.MaxLen = 3; break;
                case TimeN: case DateTime2N: case DateTimeOffsetN:
                    t.Scale = r.Byte(); break;
                case BigVarChar: case BigChar: case NVarChar: case NChar:
                    t.MaxLen = r.UShort(); t.Coll = r.Bytes(5); break;
                case BigVarBinary: case BigBinary:
                    t.MaxLen = r.UShort(); break;
                case Text: case NText:
                    t.MaxLen = r.Int(); t.Coll = r.Bytes(5); break;
                case Image:
                    t.MaxLen = r.Int(); break;
                default:
                    // Parameter types such as xml and table-valued parameters are refused here,
                    // while SQL Server accepts them.
                    throw new NotSupportedException("The SQL Server stand-in does not support parameters of TDS type 0x" + id.ToString("X2") + ".");
            }
            return t;
        }

        /// <summary>Reads a parameter value: null, int, long, bool, double, decimal, DateTime, string or byte[].</summary>
        public object ReadValue(TdsReader r)
        {
            switch (Id)
            {
                case BigVarChar: case BigChar: case NVarChar: case NChar: case BigVarBinary: case BigBinary:
                    if (IsPlp) return Decode(ReadPlp(r));
                    int n = r.UShort();
                    return n == 0xFFFF ? null : Decode(r.Bytes(n));
                case Text: case NText: case Image:
                    int m = r.Int();
                    return m == -1 ? null : Decode(r.Bytes(m));
            }
            int len = isFixed ? MaxLen : r.Byte();
            if (len == 0) return null;
            switch (Id)
            {
                case IntN:
                    if (len == 1) return (int)r.Byte();
                    if (len == 2) return (int)(short)r.UShort();
                    if (len == 4) return r.Int();
                    return r.Long();
                case BitN: return r.Byte() != 0;
                case FltN: return len == 4 ? BitConverter.Int32BitsToSingle(r.Int()) : BitConverter.Int64BitsToDouble(r.Long());
                case MoneyN:
                    long cents = len == 4 ? r.Int() : ((long)r.Int() << 32) | (uint)r.Int();
                    return ScaledToDecimal(BigInteger.Abs(cents), 4, cents < 0);
                case DateTimN:
                    if (len == 4) { int d4 = r.UShort(); return Base1900.AddDays(d4).AddMinutes(r.UShort()); }
                    int days = r.Int(), ticks = r.Int();
                    return Base1900.AddDays(days).AddTicks(((long)ticks * 100000 + 1) / 3);
                case DecimalN: case NumericN:
                    bool negative = r.Byte() == 0;
                    return ScaledToDecimal(new BigInteger(r.Bytes(len - 1), true, false), Scale, negative);
                case Guid: return new System.Guid(r.Bytes(16)).ToString().ToUpperInvariant();
                case DateN: return System.DateTime.MinValue.AddDays(r.UInt24());
                case TimeN: return Base1900.AddTicks(ReadTime(r, len));
                case DateTime2N:
                    long t2 = ReadTime(r, len - 3);
                    return System.DateTime.MinValue.AddDays(r.UInt24()).AddTicks(t2);
                case DateTimeOffsetN:
                    long t3 = ReadTime(r, len - 5);
                    System.DateTime utc = System.DateTime.MinValue.AddDays(r.UInt24()).AddTicks(t3);
                    // The offset is added to the UTC time and then dropped, so the engine gets a
                    // plain DateTime. SQL Server keeps a datetimeoffset together with its offset.
                    return utc.AddMinutes((short)r.UShort());
            }
            throw new NotSupportedException("TDS type 0x" + Id.ToString("X2") + " has no value reader.");
        }

        long ReadTime(TdsReader r, int len)
        {
            long v = 0;
            for (int i = 0; i < len; i++) v |= (long)r.Byte() << (8 * i);
            for (int i = Scale; i < 7; i++) v *= 10;
            return v;
        }

        static byte[] ReadPlp(TdsReader r)
        {
            long total = r.Long();
            if (total == -1) return null;
            MemoryStream ms = new MemoryStream();
            for (int n = r.Int(); n != 0; n = r.Int()) ms.Write(r.Bytes(n), 0, n);
            return ms.ToArray();
        }

        object Decode(byte[] b)
        {
            if (b == null || IsBinary) return b;
            return IsUnicode ? Encoding.Unicode.GetString(b) : Ansi(Coll).GetString(b);
        }

        byte[] Encode(object v)
        {
            if (IsBinary) return v as byte[] ?? Encoding.Unicode.GetBytes(ToText(v));
            return IsUnicode ? Encoding.Unicode.GetBytes(ToText(v)) : Ansi(Coll).GetBytes(ToText(v));
        }

        /// <summary>The code page of an 8-bit collation, from its LCID.</summary>
        static Encoding Ansi(byte[] coll)
        {
            int lcid = coll == null ? 0x409 : (coll[0] | coll[1] << 8 | (coll[2] & 0x0F) << 16);
            switch (lcid)
            {
                case 0x0804: case 0x1004: return Encoding.GetEncoding(936);
                case 0x0404: case 0x0C04: return Encoding.GetEncoding(950);
                case 0x0411: return Encoding.GetEncoding(932);
                case 0x0412: return Encoding.GetEncoding(949);
                // Only the LCIDs above have their own code page, and the collation's sort-ID byte
                // is ignored. Any other LCID is read and written as code page 1252 here, where SQL
                // Server uses that collation's own code page.
                default: return Encoding.GetEncoding(1252);
            }
        }

        static decimal ScaledToDecimal(BigInteger magnitude, int scale, bool negative)
        {
            BigInteger limit = BigInteger.One << 96;
            while (scale > 28 || (magnitude >= limit && scale > 0)) { magnitude = (magnitude + 5) / 10; scale--; }
            // Magnitudes beyond 96 bits first lose scale digits by rounding and then fail here,
            // though SQL Server's numeric holds up to 38 digits.
            if (magnitude >= limit) throw new OverflowException("Numeric value is too large for the SQL Server stand-in.");
            byte[] b = new byte[12];
            magnitude.TryWriteBytes(b, out _, true, false);
            return new decimal(BitConverter.ToInt32(b, 0), BitConverter.ToInt32(b, 4), BitConverter.ToInt32(b, 8), negative && !magnitude.IsZero, (byte)scale);
        }

        /// <summary>|d| as an integer count of 10^-scale units, rounded half away from zero.</summary>
        static BigInteger DecimalToScaled(decimal d, int scale)
        {
            int[] bits = decimal.GetBits(d);
            BigInteger m = (uint)bits[0] | (BigInteger)(uint)bits[1] << 32 | (BigInteger)(uint)bits[2] << 64;
            int e = (bits[3] >> 16) & 0xFF;
            if (scale >= e) return m * BigInteger.Pow(10, scale - e);
            BigInteger div = BigInteger.Pow(10, e - scale), rem;
            BigInteger q = BigInteger.DivRem(m, div, out rem);
            return rem * 2 >= div ? q + 1 : q;
        }

        static decimal ToDecimal(object v) { return v is decimal d ? d : Convert.ToDecimal(v is bool b ? (b ? 1 : 0) : v, Inv); }
        static string ToText(object v) { return v as string ?? Convert.ToString(v, Inv); }

        static bool ToBool(object v)
        {
            if (v is bool b) return b;
            if (v is string s) return s.Trim() == "1" || s.Trim().Equals("true", StringComparison.OrdinalIgnoreCase);
            return Convert.ToDecimal(v, Inv) != 0;
        }

        static System.DateTime ToDateTime(object v) { return v is System.DateTime d ? d : Convert.ToDateTime(v, Inv); }

        /// <summary>The type a RETURNVALUE carries: text/ntext/image go back as their (max) forms.</summary>
        public TdsType ForOutput()
        {
            if (Id == Text) return new TdsType { Id = BigVarChar, MaxLen = Plp, Coll = Coll };
            if (Id == NText) return new TdsType { Id = NVarChar, MaxLen = Plp, Coll = Coll };
            if (Id == Image) return new TdsType { Id = BigVarBinary, MaxLen = Plp };
            return new TdsType { Id = Id, MaxLen = MaxLen, Precision = Precision, Scale = Scale, Coll = Coll };
        }

        /// <summary>Writes TYPE_INFO (types from ForColumn or ForOutput only).</summary>
        public void WriteInfo(TdsWriter w)
        {
            w.Byte(Id);
            switch (Id)
            {
                case IntN: case BitN: case FltN: case MoneyN: case DateTimN: case Guid:
                    w.Byte(MaxLen); break;
                case DecimalN: case NumericN:
                    w.Byte(MaxLen); w.Byte(Precision); w.Byte(Scale); break;
                case TimeN: case DateTime2N: case DateTimeOffsetN:
                    w.Byte(Scale); break;
                case BigVarChar: case BigChar: case NVarChar: case NChar:
                    w.UShort(MaxLen); w.Bytes(Coll ?? Collation); break;
                case BigVarBinary: case BigBinary:
                    w.UShort(MaxLen); break;
            }
        }

        /// <summary>Writes a value (converted to this type) as a ROW or RETURNVALUE carries it.</summary>
        public void WriteValue(TdsWriter w, object v)
        {
            if (v is DBNull) v = null;
            switch (Id)
            {
                case BigVarChar: case BigChar: case NVarChar: case NChar: case BigVarBinary: case BigBinary:
                    if (v == null) { if (IsPlp) w.Long(-1); else w.UShort(0xFFFF); return; }
                    byte[] b = Encode(v);
                    if (IsPlp)
                    {
                        w.Long(b.Length);
                        if (b.Length > 0) { w.Int(b.Length); w.Bytes(b); }
                        w.Int(0);
                        return;
                    }
                    int n = Math.Min(b.Length, IsUnicode ? MaxLen & ~1 : MaxLen);
                    w.UShort(n);
                    w.Bytes(b, 0, n);
                    return;
            }
            if (v == null) { w.Byte(0); return; }
            switch (Id)
            {
                case IntN:
                    w.Byte(MaxLen);
                    if (MaxLen == 1) w.Byte(Convert.ToByte(v, Inv));
                    else if (MaxLen == 2) w.UShort(Convert.ToInt16(v, Inv));
                    else if (MaxLen == 4) w.Int(Convert.ToInt32(v, Inv));
                    else w.Long(Convert.ToInt64(v, Inv));
                    return;
                case BitN: w.Byte(1); w.Byte(ToBool(v) ? 1 : 0); return;
                case FltN:
                    w.Byte(MaxLen);
                    if (MaxLen == 4) w.Int(BitConverter.SingleToInt32Bits(Convert.ToSingle(v, Inv)));
                    else w.Long(BitConverter.DoubleToInt64Bits(Convert.ToDouble(v, Inv)));
                    return;
                case MoneyN:
                    long cents = decimal.ToInt64(decimal.Round(ToDecimal(v) * 10000m, MidpointRounding.AwayFromZero));
                    w.Byte(MaxLen);
                    if (MaxLen == 4) w.Int(checked((int)cents));
                    else { w.Int((int)(cents >> 32)); w.Int((int)cents); }
                    return;
                case DateTimN:
                    System.DateTime dt = ToDateTime(v);
                    w.Byte(MaxLen);
                    if (MaxLen == 4)
                    {
                        int minutes = (int)Math.Round(dt.TimeOfDay.TotalMinutes, MidpointRounding.AwayFromZero);
                        w.UShort((dt.Date - Base1900).Days + minutes / 1440);
                        w.UShort(minutes % 1440);
                        return;
                    }
                    long ticks = (dt.TimeOfDay.Ticks * 3 + 50000) / 100000;
                    int days = (dt.Date - Base1900).Days;
                    if (ticks >= 25920000) { ticks = 0; days++; }
                    w.Int(days);
                    w.Int((int)ticks);
                    return;
                case DecimalN: case NumericN:
                    decimal dec = ToDecimal(v);
                    BigInteger scaled = DecimalToScaled(dec, Scale);
                    byte[] mag = scaled.ToByteArray(true, false);
                    if (mag.Length > MaxLen - 1) throw new OverflowException("Arithmetic overflow converting " + dec.ToString(Inv) + " to numeric(" + Precision + "," + Scale + ").");
                    w.Byte(MaxLen);
                    w.Byte(dec < 0 && !scaled.IsZero ? 0 : 1);
                    w.Bytes(mag);
                    for (int i = mag.Length; i < MaxLen - 1; i++) w.Byte(0);
                    return;
                case Guid:
                    w.Byte(16);
                    w.Bytes(v is byte[] gb ? gb : System.Guid.Parse(ToText(v)).ToByteArray());
                    return;
                case DateN:
                    w.Byte(3);
                    w.UInt24((ToDateTime(v).Date - System.DateTime.MinValue).Days);
                    return;
                case TimeN: case DateTime2N: case DateTimeOffsetN:
                    System.DateTime t = ToDateTime(v);
                    int timeLen = Scale <= 2 ? 3 : Scale <= 4 ? 4 : 5;
                    w.Byte(timeLen + (Id == TimeN ? 0 : 3) + (Id == DateTimeOffsetN ? 2 : 0));
                    long units = t.TimeOfDay.Ticks;
                    for (int i = Scale; i < 7; i++) units /= 10;
                    for (int i = 0; i < timeLen; i++) w.Byte((int)(units >> (8 * i)));
                    if (Id != TimeN) w.UInt24((t.Date - System.DateTime.MinValue).Days);
                    // The offset is always written as zero, so the DateTime's clock time is sent
                    // as if it were +00:00. SQL Server sends the stored offset.
                    if (Id == DateTimeOffsetN) w.UShort(0);
                    return;
            }
            throw new NotSupportedException("TDS type 0x" + Id.ToString("X2") + " has no value writer.");
        }
    }
}
