// A stand-in for Microsoft SQL Server (not the real product): T-SQL values, conversions and the functions registered in SQLite.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn
{
    /// <summary>A T-SQL type such as nvarchar(50), decimal(18,2), datetime. Cat: int, bit, dt, time, dec, float, str, bin.</summary>
    internal sealed class TType
    {
        public string Name, Base, Cat;
        public int Len = -1;        // -1 not given, -2 max
        public int P = 18, S = 0;

        static readonly Dictionary<string, TType> Cache = new Dictionary<string, TType>();

        public static TType Parse(string s)
        {
            s = s.Trim().ToLowerInvariant();
            lock (Cache)
            {
                if (Cache.TryGetValue(s, out var c)) return c;
                var t = new TType { Name = s };
                int p = s.IndexOf('(');
                t.Base = (p < 0 ? s : s.Substring(0, p)).Trim();
                if (t.Base.StartsWith("real ")) t.Base = t.Base.Substring(5).Trim();
                var args = p < 0 ? new string[0] : s.Substring(p + 1).TrimEnd(')').Split(',');
                switch (t.Base)
                {
                    case "int": case "integer": case "smallint": case "tinyint": case "bigint": t.Cat = "int"; break;
                    case "bit": t.Cat = "bit"; break;
                    case "datetime": case "smalldatetime": case "datetime2": case "date": case "datetimeoffset": t.Cat = "dt"; break;
                    case "time": t.Cat = "time"; break;
                    case "decimal": case "numeric": case "dec": t.Cat = "dec"; t.S = 0; break;
                    case "money": t.Cat = "dec"; t.P = 19; t.S = 4; break;
                    case "smallmoney": t.Cat = "dec"; t.P = 10; t.S = 4; break;
                    case "float": case "real": case "double precision": case "double": t.Cat = "float"; break;
                    case "binary": case "varbinary": case "image": case "timestamp": case "rowversion": t.Cat = "bin"; break;
                    // Any base name not listed above, such as uniqueidentifier, xml or a misspelt
                    // name, becomes a string type here, whereas SQL Server rejects a name that is
                    // not a defined type and handles uniqueidentifier and xml as their own types.
                    default: t.Cat = "str"; break;
                }
                if (t.Cat == "dec" && args.Length > 0 && args[0].Trim().Length > 0)
                {
                    int.TryParse(args[0].Trim(), out t.P);
                    t.S = args.Length > 1 && int.TryParse(args[1].Trim(), out var sc) ? sc : 0;
                }
                if ((t.Cat == "str" || t.Cat == "bin") && args.Length > 0)
                    t.Len = args[0].Trim() == "max" ? -2 : int.TryParse(args[0].Trim(), out var l) ? l : -1;
                Cache[s] = t;
                return t;
            }
        }
    }

    internal static class Tsql
    {
        public static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
        static readonly DateTime Base1900 = new DateTime(1900, 1, 1);
        static readonly string[] Months = { "Jan", "Feb", "Mar", "Apr", "May", "Jun", "Jul", "Aug", "Sep", "Oct", "Nov", "Dec" };
        static readonly string[] DtFormats = {
            "yyyy-MM-dd HH:mm:ss.FFFFFFF", "yyyy-MM-dd HH:mm:ss", "yyyy-MM-dd HH:mm", "yyyy-MM-dd", "yyyy-M-d H:m:s.FFFFFFF", "yyyy-M-d H:m:s",
            "yyyy-M-d H:m", "yyyy-M-d", "yyyy/M/d H:m:s.FFFFFFF", "yyyy/M/d H:m:s", "yyyy/M/d H:m", "yyyy/M/d", "yyyyMMdd", "yyyyMMdd HH:mm:ss",
            "yyyyMMdd H:m:s", "yyyy-MM-ddTHH:mm:ss.FFFFFFF", "yyyy-MM-ddTHH:mm:ssK", "yyyy-MM-ddTHH:mm:ss.FFFFFFFK", "yyyy.M.d", "yyyy.M.d H:m:s",
            "MMM d yyyy h:mmtt", "MMM d yyyy h:mm:ss:ffftt", "MMM d yyyy", "M/d/yyyy", "M/d/yyyy H:m:s", "M/d/yyyy h:m:s tt", "M/d/yyyy H:m",
            "HH:mm:ss", "HH:mm", "HH:mm:ss.FFFFFFF", "d MMM yyyy", "d MMM yyyy HH:mm:ss", "yyyy年M月d日", "yyyy年M月d日 H:m:s" };

        public static SqlServerException Err(int n, string m) { return new SqlServerException(n, m); }

        // ---------------------------------------------------------------- datetimes
        /// <summary>The stored text form of a datetime, rounded as SQL Server's datetime (1/300 s).</summary>
        public static string FormatDt(DateTime d)
        {
            long units = (long)Math.Round(d.TimeOfDay.Ticks / (TimeSpan.TicksPerSecond / 300.0), MidpointRounding.AwayFromZero);
            var sec = d.Date.AddSeconds(units / 300);
            int ms = (int)Math.Round((units % 300) * 10 / 3.0, MidpointRounding.AwayFromZero);
            return sec.ToString("yyyy-MM-dd HH:mm:ss", Inv) + "." + ms.ToString("000", Inv);
        }

        public static bool IsStoredDt(string s)
        {
            if (s == null || s.Length != 23) return false;
            for (int i = 0; i < 23; i++)
            {
                char c = s[i];
                switch (i)
                {
                    case 4: case 7: if (c != '-') return false; break;
                    case 10: if (c != ' ') return false; break;
                    case 13: case 16: if (c != ':') return false; break;
                    case 19: if (c != '.') return false; break;
                    default: if (c < '0' || c > '9') return false; break;
                }
            }
            return true;
        }

        public static bool TryParseDt(string s, out DateTime d)
        {
            s = s.Trim();
            if (IsStoredDt(s)) return DateTime.TryParseExact(s, "yyyy-MM-dd HH:mm:ss.fff", Inv, DateTimeStyles.None, out d);
            string t = Regex.Replace(s, @"\s+", " ");
            if (DateTime.TryParseExact(t, DtFormats, Inv, DateTimeStyles.AllowWhiteSpaces | DateTimeStyles.NoCurrentDateDefault, out d))
            {
                if (d.Year == 1 && d.Month == 1 && d.Day == 1) d = Base1900.Add(d.TimeOfDay);
                return true;
            }
            return DateTime.TryParse(t, Inv, DateTimeStyles.AllowWhiteSpaces, out d);
        }

        public static DateTime ToDt(object v)
        {
            if (v is string s)
            {
                if (TryParseDt(s, out var d)) return d;
                throw Err(241, "Conversion failed when converting date and/or time from character string.");
            }
            if (v is long l) return Base1900.AddDays(l);
            if (v is double f) return Base1900.AddDays(f);
            throw Err(529, "Explicit conversion from data type varbinary to datetime is not allowed.");
        }

        public static string FormatDtStyle(DateTime d, int style)
        {
            string month = Months[d.Month - 1];
            int h12 = d.Hour % 12 == 0 ? 12 : d.Hour % 12;
            string ampm = d.Hour < 12 ? "AM" : "PM";
            switch (style)
            {
                case 0: case 100: return month + " " + d.Day.ToString(Inv).PadLeft(2) + " " + d.Year + " " + h12.ToString(Inv).PadLeft(2) + ":" + d.ToString("mm", Inv) + ampm;
                case 1: return d.ToString("MM/dd/yy", Inv);
                case 101: return d.ToString("MM/dd/yyyy", Inv);
                case 2: return d.ToString("yy.MM.dd", Inv);
                case 102: return d.ToString("yyyy.MM.dd", Inv);
                case 3: return d.ToString("dd/MM/yy", Inv);
                case 103: return d.ToString("dd/MM/yyyy", Inv);
                case 4: return d.ToString("dd.MM.yy", Inv);
                case 104: return d.ToString("dd.MM.yyyy", Inv);
                case 5: return d.ToString("dd-MM-yy", Inv);
                case 105: return d.ToString("dd-MM-yyyy", Inv);
                case 6: return d.ToString("dd ", Inv) + month + d.ToString(" yy", Inv);
                case 106: return d.ToString("dd ", Inv) + month + d.ToString(" yyyy", Inv);
                case 7: return month + d.ToString(" dd, yy", Inv);
                case 107: return month + d.ToString(" dd, yyyy", Inv);
                case 8: case 108: case 24: return d.ToString("HH:mm:ss", Inv);
                case 9: case 109: return month + " " + d.Day.ToString(Inv).PadLeft(2) + " " + d.Year + " " + h12.ToString(Inv).PadLeft(2) + d.ToString(":mm:ss:fff", Inv) + ampm;
                case 10: return d.ToString("MM-dd-yy", Inv);
                case 110: return d.ToString("MM-dd-yyyy", Inv);
                case 11: return d.ToString("yy/MM/dd", Inv);
                case 111: return d.ToString("yyyy/MM/dd", Inv);
                case 12: return d.ToString("yyMMdd", Inv);
                case 112: return d.ToString("yyyyMMdd", Inv);
                case 13: case 113: return d.ToString("dd ", Inv) + month + d.ToString(" yyyy HH:mm:ss:fff", Inv);
                case 14: case 114: return d.ToString("HH:mm:ss:fff", Inv);
                case 20: case 120: return d.ToString("yyyy-MM-dd HH:mm:ss", Inv);
                case 21: case 121: case 25: return FormatDt(d);
                case 22: return d.ToString("MM/dd/yy ", Inv) + h12.ToString(Inv).PadLeft(2) + d.ToString(":mm:ss ", Inv) + ampm;
                case 23: return d.ToString("yyyy-MM-dd", Inv);
                case 126: case 127: return d.ToString("yyyy-MM-ddTHH:mm:ss.fff", Inv);
                default: throw Err(281, style + " is not a valid style number when converting from datetime to a character string.");
            }
        }

        public static int CompareText(string a, string b)
        {
            // Text is compared by ordinal code point, ignoring case and trailing spaces, not by
            // the ordering rules of a SQL Server collation, so accented letters and punctuation
            // can sort differently than in SQL Server.
            return string.Compare(a.TrimEnd(' '), b.TrimEnd(' '), StringComparison.OrdinalIgnoreCase);
        }

        public static int CompareDt(string a, string b)
        {
            if (IsStoredDt(a) && IsStoredDt(b)) return string.CompareOrdinal(a, b);
            if (TryParseDt(a, out var da) && TryParseDt(b, out var db)) return da.CompareTo(db);
            return string.CompareOrdinal(a, b);
        }

        // ---------------------------------------------------------------- numbers and text
        public static bool IsNum(object v) { return v is long || v is double; }

        public static string NumText(object v)
        {
            if (v is long l) return l.ToString(Inv);
            double d = (double)v;
            if (Math.Abs(d) >= 1e15) return d.ToString("0.00", Inv);
            // A double always comes out fixed-point with two to six decimals; SQL Server keeps a
            // decimal's declared scale (decimal(18,4) 5 gives 5.0000 there, 5.00 here) and may
            // print float in scientific notation.
            return Math.Round(d, 6, MidpointRounding.AwayFromZero).ToString("0.00####", Inv);
        }

        public static string AnyText(object v)
        {
            if (v == null) return null;
            if (v is string s) return s;
            if (v is byte[] b) return Encoding.UTF8.GetString(b);
            return NumText(v);
        }

        public static long TextToLong(string s, string target = "int")
        {
            string t = s.Trim();
            if (t.Length == 0) return 0;
            if (long.TryParse(t, NumberStyles.AllowLeadingSign, Inv, out var l)) return l;
            throw Err(245, "Conversion failed when converting the varchar value '" + s + "' to data type " + target + ".");
        }

        public static double TextToDouble(string s, string cat, string baseName)
        {
            string t = s.Trim();
            if (t.Length == 0)
            {
                if (baseName == "money" || baseName == "smallmoney" || cat == "float") return 0;
                throw Err(8114, "Error converting data type varchar to numeric.");
            }
            if (baseName == "money" || baseName == "smallmoney") t = t.Replace(",", "").TrimStart('$', '¥', '￥');
            if (double.TryParse(t, NumberStyles.Float, Inv, out var d)) return d;
            throw Err(8114, "Error converting data type varchar to " + (cat == "float" ? "float" : "numeric") + ".");
        }

        /// <summary>SQL Server's CONVERT/CAST/assignment of a value (SQLite form: null, long, double, string, byte[]) to a type.</summary>
        public static object Convert(TType tt, object v, int style = -1, bool forCast = true)
        {
            if (v == null) return null;
            switch (tt.Cat)
            {
                case "int":
                    {
                        long r;
                        if (v is long l) r = l;
                        else if (v is double d) r = (long)Math.Truncate(d);
                        else if (v is string s) r = IsStoredDt(s) ? (long)(ToDt(s) - Base1900).TotalDays : TextToLong(s, tt.Base);
                        else throw Err(529, "Explicit conversion from data type varbinary to " + tt.Base + " is not allowed.");
                        long min = tt.Base == "bigint" ? long.MinValue : tt.Base == "smallint" ? short.MinValue : tt.Base == "tinyint" ? 0 : int.MinValue;
                        long max = tt.Base == "bigint" ? long.MaxValue : tt.Base == "smallint" ? short.MaxValue : tt.Base == "tinyint" ? 255 : int.MaxValue;
                        if (r < min || r > max) throw Err(8115, "Arithmetic overflow error converting expression to data type " + tt.Base + ".");
                        return r;
                    }
                case "bit":
                    {
                        if (v is long l) return l != 0 ? 1L : 0L;
                        if (v is double d) return d != 0 ? 1L : 0L;
                        if (v is string s)
                        {
                            string t = s.Trim();
                            if (t.Equals("true", StringComparison.OrdinalIgnoreCase)) return 1L;
                            if (t.Equals("false", StringComparison.OrdinalIgnoreCase)) return 0L;
                            if (double.TryParse(t, NumberStyles.Float, Inv, out var x)) return x != 0 ? 1L : 0L;
                            throw Err(245, "Conversion failed when converting the varchar value '" + s + "' to data type bit.");
                        }
                        // Any byte array gives 1 here, even an all-zero one, while SQL Server
                        // converts binary to bit by its value, so 0x00 gives 0 there.
                        return 1L;
                    }
                case "dt":
                    {
                        var d = ToDt(v);
                        if (tt.Base == "date") d = d.Date;
                        else if (tt.Base == "smalldatetime") d = new DateTime(d.Year, d.Month, d.Day, d.Hour, d.Minute, 0).AddMinutes(d.Second >= 30 ? 1 : 0);
                        // Every date-category type, including date and datetime2, is stored in the
                        // datetime text form with 1/300-second rounding. SQL Server keeps date
                        // without a time part and datetime2 to 100 ns.
                        return FormatDt(d);
                    }
                case "time":
                    return ToDt(v).ToString("HH:mm:ss.fffffff", Inv);
                case "dec":
                case "float":
                    {
                        double d;
                        if (v is long l) d = l;
                        else if (v is double x) d = x;
                        else if (v is string s) d = TextToDouble(s, tt.Cat, tt.Base);
                        else throw Err(529, "Explicit conversion from data type varbinary to " + tt.Base + " is not allowed.");
                        if (tt.Cat == "dec")
                        {
                            // Decimals are held as doubles with scale capped at 15, so values
                            // beyond about 15 significant digits lose precision. SQL Server's
                            // decimal is exact to 38 digits. Precision 38 skips the overflow
                            // check.
                            d = Math.Round(d, Math.Min(tt.S, 15), MidpointRounding.AwayFromZero);
                            if (tt.P < 38 && Math.Abs(d) >= Math.Pow(10, tt.P - tt.S)) throw Err(8115, "Arithmetic overflow error converting " + (v is string ? "varchar" : "numeric") + " to data type numeric.");
                        }
                        // real is treated like float and kept as a double, not rounded to the
                        // 4-byte precision SQL Server uses for real.
                        return d;
                    }
                case "bin":
                    // Text becomes UTF-8 bytes and a number becomes 8 little-endian bytes, no
                    // declared length is applied, whereas SQL Server gives an int as 4 big-endian
                    // bytes and uses the column's code page or UTF-16 for text.
                    return v is byte[] ? v : v is string bs ? Encoding.UTF8.GetBytes(bs) : BitConverter.GetBytes((long)(v is double dd ? dd : (long)v));
                default:
                    {
                        string s;
                        if (v is string str) s = IsStoredDt(str) && (style >= 0 || forCast) ? FormatDtStyle(ToDt(str), style < 0 ? 0 : style) : str;
                        else s = AnyText(v);
                        int len = tt.Len == -1 ? (forCast ? 30 : 1) : tt.Len;
                        if (len > 0 && s.Length > len)
                        {
                            if (IsNum(v) && (tt.Base == "varchar" || tt.Base == "char" || tt.Base == "nvarchar" || tt.Base == "nchar") && forCast)
                                throw Err(8115, "Arithmetic overflow error converting numeric to data type " + tt.Base + ".");
                            s = s.Substring(0, len);
                        }
                        return s;
                    }
            }
        }

        /// <summary>T-SQL a + b / a - b: NULL-propagating; text + text concatenates; a datetime plus a number adds days; text meeting a number converts to it.</summary>
        public static object Arith(object a, object b, bool add)
        {
            if (a == null || b == null) return null;
            string sa = a as string, sb = b as string;
            if (a is byte[] || b is byte[]) throw Err(8117, "Operand data type varbinary is invalid for " + (add ? "add" : "subtract") + " operator.");
            if (sa != null && sb != null)
            {
                if (add) return sa + sb;
                if (IsStoredDt(sa) && IsStoredDt(sb)) return FormatDt(Base1900 + (ToDt(sa) - ToDt(sb)));
                throw Err(8117, "Operand data type varchar is invalid for subtract operator.");
            }
            if (sa != null && IsStoredDt(sa)) return FormatDt(ToDt(sa).AddDays((add ? 1 : -1) * ToD(b)));
            if (sb != null && IsStoredDt(sb) && add) return FormatDt(ToDt(sb).AddDays(ToD(a)));
            if (sa != null) a = b is long ? (object)TextToLong(sa) : TextToDouble(sa, "dec", "numeric");
            if (sb != null) b = a is long ? (object)TextToLong(sb) : TextToDouble(sb, "dec", "numeric");
            if (a is long la && b is long lb)
            {
                // Two integers are added in 64-bit range, so int values past 2147483647 pass here,
                // while SQL Server raises an overflow for int operands at the 32-bit limit.
                try { return add ? checked(la + lb) : checked(la - lb); }
                catch (OverflowException) { throw Err(8115, "Arithmetic overflow error converting expression to data type int."); }
            }
            return add ? ToD(a) + ToD(b) : ToD(a) - ToD(b);
        }

        static double ToD(object v) { return v is long l ? l : v is double d ? d : TextToDouble(AnyText(v), "float", "float"); }
        static long ToL(object v) { return v is long l ? l : v is double d ? (long)Math.Truncate(d) : TextToLong(AnyText(v)); }

        // ---------------------------------------------------------------- date parts
        static string Part(object p)
        {
            switch (((string)p).ToLowerInvariant())
            {
                case "year": case "yy": case "yyyy": return "year";
                case "quarter": case "qq": case "q": return "quarter";
                case "month": case "mm": case "m": return "month";
                case "dayofyear": case "dy": case "y": return "dayofyear";
                case "day": case "dd": case "d": return "day";
                case "week": case "wk": case "ww": return "week";
                case "weekday": case "dw": case "w": return "weekday";
                case "hour": case "hh": return "hour";
                case "minute": case "mi": case "n": return "minute";
                case "second": case "ss": case "s": return "second";
                case "millisecond": case "ms": return "millisecond";
                default: throw Err(155, "'" + p + "' is not a recognized datepart option.");
            }
        }

        static long DateDiff(string part, DateTime a, DateTime b)
        {
            switch (Part(part))
            {
                case "year": return b.Year - a.Year;
                case "quarter": return (b.Year * 4 + (b.Month - 1) / 3) - (a.Year * 4 + (a.Month - 1) / 3);
                case "month": return (b.Year * 12 + b.Month) - (a.Year * 12 + a.Month);
                case "dayofyear": case "day": case "weekday": return (long)(b.Date - a.Date).TotalDays;
                case "week": return (long)(b.Date.AddDays(-(int)b.DayOfWeek) - a.Date.AddDays(-(int)a.DayOfWeek)).TotalDays / 7;
                case "hour": return (Trunc(b, TimeSpan.TicksPerHour) - Trunc(a, TimeSpan.TicksPerHour)) / TimeSpan.TicksPerHour;
                case "minute": return (Trunc(b, TimeSpan.TicksPerMinute) - Trunc(a, TimeSpan.TicksPerMinute)) / TimeSpan.TicksPerMinute;
                case "second": return (Trunc(b, TimeSpan.TicksPerSecond) - Trunc(a, TimeSpan.TicksPerSecond)) / TimeSpan.TicksPerSecond;
                default: return (Trunc(b, TimeSpan.TicksPerMillisecond) - Trunc(a, TimeSpan.TicksPerMillisecond)) / TimeSpan.TicksPerMillisecond;
            }
        }

        static long Trunc(DateTime d, long unit) { return d.Ticks / unit * unit; }

        static DateTime DateAdd(string part, long n, DateTime d)
        {
            switch (Part(part))
            {
                case "year": return d.AddYears((int)n);
                case "quarter": return d.AddMonths((int)n * 3);
                case "month": return d.AddMonths((int)n);
                case "dayofyear": case "day": case "weekday": return d.AddDays(n);
                case "week": return d.AddDays(7 * n);
                case "hour": return d.AddHours(n);
                case "minute": return d.AddMinutes(n);
                case "second": return d.AddSeconds(n);
                default: return d.AddMilliseconds(n);
            }
        }

        static long DatePart(string part, DateTime d)
        {
            switch (Part(part))
            {
                case "year": return d.Year;
                case "quarter": return (d.Month - 1) / 3 + 1;
                case "month": return d.Month;
                case "dayofyear": return d.DayOfYear;
                case "day": return d.Day;
                case "week": return (d.DayOfYear - 1 + (int)new DateTime(d.Year, 1, 1).DayOfWeek) / 7 + 1;
                // Sunday is always day 1 and weeks start on Sunday, as under SQL Server's
                // us_english default; SET DATEFIRST, which changes both in SQL Server, has no
                // effect here.
                case "weekday": return (int)d.DayOfWeek + 1;
                case "hour": return d.Hour;
                case "minute": return d.Minute;
                case "second": return d.Second;
                default: return d.Millisecond;
            }
        }

        // ---------------------------------------------------------------- registration
        public static void Register(SqliteConnection c, Engine eng)
        {
            Reg(c, "tsql_add", a => Arith(a[0], a[1], true));
            Reg(c, "tsql_sub", a => Arith(a[0], a[1], false));
            Reg(c, "tsql_nz", a =>
            {
                if (a[0] is long l && l == 0 || a[0] is double d && d == 0) throw Err(8134, "Divide by zero error encountered.");
                return a[0];
            });
            Reg(c, "tsql_convert", a => Convert(TType.Parse((string)a[0]), a[1], a.Length > 2 && a[2] != null ? (int)ToL(a[2]) : -1));
            Reg(c, "tsql_tryconvert", a =>
            {
                try { return Convert(TType.Parse((string)a[0]), a[1], a.Length > 2 && a[2] != null ? (int)ToL(a[2]) : -1); }
                catch (SqlServerException) { return null; }
            });
            Reg(c, "tsql_store", a =>
            {
                var tt = TType.Parse((string)a[0]);
                if (tt.Cat == "str" && tt.Len > 0 && a[1] is string s && s.Length > tt.Len)
                {
                    if (s.TrimEnd(' ').Length > tt.Len) throw Err(8152, "String or binary data would be truncated.");
                    return s.Substring(0, tt.Len);
                }
                return tt.Cat == "str" ? a[1] : Convert(tt, a[1], -1, false);
            });
            Reg(c, "tsql_getdate", a => FormatDt(DateTime.Now), false);
            Reg(c, "tsql_getutcdate", a => FormatDt(DateTime.UtcNow), false);
            Reg(c, "tsql_newid", a => Guid.NewGuid().ToString().ToUpperInvariant(), false);
            Reg(c, "tsql_len", a => a[0] == null ? null : (object)(long)AnyText(a[0]).TrimEnd(' ').Length);
            // Every string is counted as two bytes per character and every number as 8 bytes; SQL
            // Server counts varchar as one byte per character and an int as 4 bytes.
            Reg(c, "tsql_datalength", a => a[0] == null ? null : (object)(long)(a[0] is byte[] b ? b.Length : a[0] is string s ? Encoding.Unicode.GetByteCount(s) : 8));
            Reg(c, "tsql_substring", a =>
            {
                if (a[0] == null || a[1] == null || a[2] == null) return null;
                long start = ToL(a[1]), len = ToL(a[2]);
                if (len < 0) throw Err(537, "Invalid length parameter passed to the substring function.");
                if (a[0] is byte[] bytes)
                {
                    long bf = Math.Max(start, 1), bt = Math.Min(start + len, bytes.Length + 1);
                    if (bt <= bf) return new byte[0];
                    var r = new byte[bt - bf];
                    Array.Copy(bytes, bf - 1, r, 0, r.Length);
                    return r;
                }
                string s = AnyText(a[0]);
                long from = Math.Max(start, 1), to = Math.Min(start + len, s.Length + 1);
                return to <= from ? "" : s.Substring((int)from - 1, (int)(to - from));
            });
            Reg(c, "tsql_charindex", a =>
            {
                if (a[0] == null || a[1] == null) return null;
                string f = AnyText(a[0]), s = AnyText(a[1]);
                int start = a.Length > 2 && a[2] != null ? (int)Math.Max(ToL(a[2]) - 1, 0) : 0;
                if (f.Length == 0 || start >= s.Length) return 0L;
                return (long)s.IndexOf(f, start, StringComparison.OrdinalIgnoreCase) + 1;
            });
            Reg(c, "tsql_left", a =>
            {
                if (a[0] == null || a[1] == null) return null;
                string s = AnyText(a[0]); long n = ToL(a[1]);
                if (n < 0) throw Err(536, "Invalid length parameter passed to the left function.");
                return n >= s.Length ? s : s.Substring(0, (int)n);
            });
            Reg(c, "tsql_right", a =>
            {
                if (a[0] == null || a[1] == null) return null;
                string s = AnyText(a[0]); long n = ToL(a[1]);
                if (n < 0) throw Err(536, "Invalid length parameter passed to the right function.");
                return n >= s.Length ? s : s.Substring(s.Length - (int)n);
            });
            Reg(c, "tsql_upper", a => a[0] == null ? null : AnyText(a[0]).ToUpperInvariant());
            Reg(c, "tsql_lower", a => a[0] == null ? null : AnyText(a[0]).ToLowerInvariant());
            Reg(c, "tsql_ltrim", a => a[0] == null ? null : AnyText(a[0]).TrimStart(' '));
            Reg(c, "tsql_rtrim", a => a[0] == null ? null : AnyText(a[0]).TrimEnd(' '));
            Reg(c, "tsql_trim", a => a[0] == null ? null : AnyText(a[0]).Trim(' '));
            Reg(c, "tsql_replace", a =>
            {
                if (a[0] == null || a[1] == null || a[2] == null) return null;
                string s = AnyText(a[0]), f = AnyText(a[1]);
                return f.Length == 0 ? s : s.Replace(f, AnyText(a[2]), StringComparison.OrdinalIgnoreCase);
            });
            Reg(c, "tsql_space", a => a[0] == null ? null : new string(' ', (int)Math.Max(0, ToL(a[0]))));
            Reg(c, "tsql_replicate", a =>
            {
                if (a[0] == null || a[1] == null) return null;
                var sb = new StringBuilder();
                // A negative count yields an empty string here, while SQL Server's REPLICATE
                // returns NULL for a negative count.
                for (long i = 0; i < ToL(a[1]); i++) sb.Append(AnyText(a[0]));
                return sb.ToString();
            });
            Reg(c, "tsql_reverse", a => { if (a[0] == null) return null; var ch = AnyText(a[0]).ToCharArray(); Array.Reverse(ch); return new string(ch); });
            Reg(c, "tsql_stuff", a =>
            {
                if (a[0] == null || a[1] == null || a[2] == null) return null;
                string s = AnyText(a[0]); long st = ToL(a[1]), len = ToL(a[2]);
                if (st < 1 || st > s.Length || len < 0) return null;
                return s.Substring(0, (int)st - 1) + (AnyText(a[3]) ?? "") + s.Substring((int)Math.Min(s.Length, st - 1 + len));
            });
            Reg(c, "tsql_concat", a =>
            {
                var sb = new StringBuilder();
                foreach (var x in a) if (x != null) sb.Append(AnyText(x));
                return sb.ToString();
            });
            Reg(c, "tsql_str", a =>
            {
                if (a[0] == null) return null;
                int len = a.Length > 1 ? (int)ToL(a[1]) : 10, dec = a.Length > 2 ? (int)ToL(a[2]) : 0;
                string s = Math.Round(ToD(a[0]), dec, MidpointRounding.AwayFromZero).ToString("F" + dec, Inv);
                return s.Length > len ? new string('*', len) : s.PadLeft(len);
            });
            Reg(c, "tsql_isnumeric", a => a[0] == null ? 0L : IsNum(a[0]) ? 1L :
                double.TryParse(AnyText(a[0]).Trim(), NumberStyles.Float | NumberStyles.AllowThousands | NumberStyles.AllowCurrencySymbol, Inv, out _) ? 1L : 0L);
            Reg(c, "tsql_isdate", a => a[0] is string s && TryParseDt(s, out _) ? 1L : 0L);
            Reg(c, "tsql_ceiling", a => a[0] == null ? null : a[0] is long ? a[0] : (object)Math.Ceiling(ToD(a[0])));
            Reg(c, "tsql_floor", a => a[0] == null ? null : a[0] is long ? a[0] : (object)Math.Floor(ToD(a[0])));
            Reg(c, "tsql_round", a =>
            {
                if (a[0] == null || a[1] == null) return null;
                int n = (int)ToL(a[1]);
                bool trunc = a.Length > 2 && a[2] != null && ToL(a[2]) != 0;
                double f = Math.Pow(10, n), d = ToD(a[0]) * f;
                double r = (trunc ? Math.Truncate(d) : Math.Round(d, MidpointRounding.AwayFromZero)) / f;
                return a[0] is long ? (object)(long)r : r;
            });
            // With an integer base and a negative integer exponent this returns a fractional
            // double (2, -1 gives 0.5), while SQL Server returns the base's integer type, giving
            // 0.
            Reg(c, "tsql_power", a => a[0] == null || a[1] == null ? null : a[0] is long && a[1] is long e && e >= 0 ? (object)(long)Math.Pow((long)a[0], e) : Math.Pow(ToD(a[0]), ToD(a[1])));
            Reg(c, "tsql_sqrt", a => a[0] == null ? null : (object)Math.Sqrt(ToD(a[0])));
            Reg(c, "tsql_square", a => a[0] == null ? null : (object)(ToD(a[0]) * ToD(a[0])));
            Reg(c, "tsql_sign", a => a[0] == null ? null : a[0] is long l ? Math.Sign(l) : (object)(double)Math.Sign(ToD(a[0])));
            Reg(c, "tsql_year", a => a[0] == null ? null : (object)(long)ToDt(a[0]).Year);
            Reg(c, "tsql_month", a => a[0] == null ? null : (object)(long)ToDt(a[0]).Month);
            Reg(c, "tsql_day", a => a[0] == null ? null : (object)(long)ToDt(a[0]).Day);
            Reg(c, "tsql_datediff", a => a[1] == null || a[2] == null ? null : (object)DateDiff((string)a[0], ToDt(a[1]), ToDt(a[2])));
            Reg(c, "tsql_dateadd", a => a[1] == null || a[2] == null ? null : FormatDt(DateAdd((string)a[0], ToL(a[1]), ToDt(a[2]))));
            Reg(c, "tsql_datepart", a => a[1] == null ? null : (object)DatePart((string)a[0], ToDt(a[1])));
            Reg(c, "tsql_datename", a =>
            {
                if (a[1] == null) return null;
                var d = ToDt(a[1]);
                string p = Part(a[0]);
                if (p == "month") return CultureInfo.InvariantCulture.DateTimeFormat.GetMonthName(d.Month);
                if (p == "weekday") return d.DayOfWeek.ToString();
                return DatePart(p, d).ToString(Inv);
            });
            // The result is a datetime text with 00:00:00.000 attached, whereas SQL Server's
            // EOMONTH returns a date value.
            Reg(c, "tsql_eomonth", a => a[0] == null ? null : FormatDt(new DateTime(ToDt(a[0]).Year, ToDt(a[0]).Month, 1).AddMonths(1).AddDays(-1)));
            Reg(c, "tsql_format", a =>
            {
                if (a[0] == null || a[1] == null) return null;
                string f = AnyText(a[1]);
                if (a[0] is string s) return IsStoredDt(s) ? ToDt(s).ToString(f, Inv) : s;
                // Formatting always uses the invariant culture and ignores any culture argument,
                // which SQL Server's FORMAT accepts as a third argument and otherwise takes from
                // the session language.
                return a[0] is long l ? l.ToString(f, Inv) : ((double)a[0]).ToString(f, Inv);
            });
            Reg(c, "tsql_patindex", a =>
            {
                if (a[0] == null || a[1] == null) return null;
                string p = AnyText(a[0]);
                var re = new StringBuilder();
                for (int i = 0; i < p.Length; i++)
                {
                    char ch = p[i];
                    if (ch == '%') re.Append(".*?");
                    else if (ch == '_') re.Append('.');
                    else if (ch == '[') { int j = p.IndexOf(']', i); if (j < 0) j = p.Length - 1; re.Append('[').Append(p.Substring(i + 1, j - i - 1).Replace("^", "\\^").Replace("!", "^")).Append(']'); i = j; }
                    else re.Append(Regex.Escape(ch.ToString()));
                }
                string pat = re.ToString();
                if (pat.StartsWith(".*?")) pat = pat.Substring(3); else pat = "^" + pat;
                if (pat.EndsWith(".*?")) pat = pat.Substring(0, pat.Length - 3); else pat += "$";
                var m = Regex.Match(AnyText(a[1]), pat, RegexOptions.IgnoreCase | RegexOptions.Singleline);
                return m.Success ? (long)m.Index + 1 : 0L;
            });
            Reg(c, "like", a =>
            {
                if (a[0] == null || a[1] == null) return null;
                string esc = a.Length > 2 ? AnyText(a[2]) : null;
                return LikeRegex(AnyText(a[0]), string.IsNullOrEmpty(esc) ? '\0' : esc[0]).IsMatch(AnyText(a[1])) ? 1L : 0L;
            });
            Reg(c, "tsql_object_id", a => a[0] == null ? null : eng.ObjectId(AnyText(a[0])), false);
        }

        static readonly Dictionary<string, Regex> LikeCache = new Dictionary<string, Regex>();

        /// <summary>T-SQL LIKE: % _ [abc] [a-c] [^abc], case-insensitive.</summary>
        static Regex LikeRegex(string p, char esc)
        {
            string key = esc + p;
            lock (LikeCache)
            {
                if (LikeCache.TryGetValue(key, out var r)) return r;
                var re = new StringBuilder("^");
                for (int i = 0; i < p.Length; i++)
                {
                    char ch = p[i];
                    if (ch == esc && esc != '\0' && i + 1 < p.Length) { re.Append(Regex.Escape(p[++i].ToString())); continue; }
                    if (ch == '%') re.Append(".*");
                    else if (ch == '_') re.Append('.');
                    else if (ch == '[')
                    {
                        int j = p.IndexOf(']', i + 1);
                        if (j < 0) { re.Append("\\["); continue; }
                        string body = p.Substring(i + 1, j - i - 1);
                        bool neg = body.StartsWith("^");
                        if (neg) body = body.Substring(1);
                        var cls = new StringBuilder();
                        foreach (char bc in body) cls.Append(bc == '-' ? "-" : bc == '\\' || bc == ']' || bc == '[' || bc == '^' ? "\\" + bc : bc.ToString());
                        re.Append('[').Append(neg ? "^" : "").Append(cls).Append(']');
                        i = j;
                    }
                    else re.Append(Regex.Escape(ch.ToString()));
                }
                re.Append('$');
                if (LikeCache.Count > 1000) LikeCache.Clear();
                return LikeCache[key] = new Regex(re.ToString(), RegexOptions.IgnoreCase | RegexOptions.Singleline | RegexOptions.CultureInvariant);
            }
        }

        static void Reg(SqliteConnection c, string name, Func<object[], object> f, bool deterministic = true)
        {
            c.CreateFunction<object>(name, args =>
            {
                var a = new object[args.Length];
                for (int i = 0; i < args.Length; i++) a[i] = args[i] is DBNull ? null : args[i];
                try { return f(a); }
                catch (SqlServerException e) { throw new Exception(ErrMark + e.Number + ErrMark + e.Message); }
                catch (Exception e) when (!(e.Message.StartsWith(ErrMark))) { throw new Exception(ErrMark + "8114" + ErrMark + e.Message); }
            }, deterministic);
        }

        public const string ErrMark = "\u0001";
    }
}
