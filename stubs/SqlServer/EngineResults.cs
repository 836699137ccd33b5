// A stand-in for Microsoft SQL Server (not the real product): result column types and value conversions between .NET and SQLite.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;

namespace SqlServerStandIn
{
    internal static class Results
    {
        static readonly Regex DupSuffix = new Regex(@":\d+$");

        /// <summary>Builds a result set: types from the declared column types, else from the values of the whole column.</summary>
        public static ResultSet Build(RawResult r, HashSet<string> names, List<TType> hints = null)
        {
            var rs = new ResultSet();
            int nc = r.Names.Count;
            if (hints != null && hints.Count != nc) hints = null;
            for (int c = 0; c < nc; c++)
            {
                string name = DupSuffix.Replace(r.Names[c] ?? "", "");
                if (!r.Direct[c] && !names.Contains(name)) name = "";
                var col = new Column { Name = name };
                // Unlike SQL Server, where a column's type follows from the query and schema, a
                // column with no declared type and no usable hint takes its type from the values
                // returned, so the same query can give int for one set of rows and decimal or
                // nvarchar for another.
                if (!FromDecl(r.Decls[c], col) && !(hints != null && hints[c] != null && FromHint(hints[c], r.Rows, c, col))) Infer(r.Rows, c, col);
                rs.Columns.Add(col);
            }
            foreach (var row in r.Rows) rs.Rows.Add(new object[nc]);
            for (int c = 0; c < nc; c++)
            {
                var col = rs.Columns[c];
                try
                {
                    for (int k = 0; k < r.Rows.Count; k++) rs.Rows[k][c] = Conv(col, r.Rows[k][c]);
                }
                catch (Exception)
                {
                    // Where any value fails to convert, the whole column falls back to nvarchar
                    // text instead of raising the conversion error SQL Server would report.
                    col.Type = SqlType.NVarChar;
                    for (int k = 0; k < r.Rows.Count; k++) rs.Rows[k][c] = Tsql.AnyText(r.Rows[k][c]);
                }
            }
            return rs;
        }

        static bool FromDecl(string decl, Column col)
        {
            if (string.IsNullOrEmpty(decl)) return false;
            var tt = TType.Parse(decl);
            col.Type = ToSqlType(tt);
            if (col.Type == SqlType.Decimal) { col.Precision = (byte)Math.Min(38, Math.Max(1, tt.P)); col.Scale = (byte)Math.Min(tt.S, col.Precision); }
            return true;
        }

        public static SqlType ToSqlType(TType tt)
        {
            switch (tt.Cat)
            {
                case "int": return tt.Base == "bigint" ? SqlType.BigInt : SqlType.Int;
                case "bit": return SqlType.Bit;
                case "dt": return SqlType.DateTime;
                case "dec": return SqlType.Decimal;
                case "float": return SqlType.Float;
                default: return SqlType.NVarChar;
            }
        }

        /// <summary>Uses a static type hint when every value of the column fits it exactly.</summary>
        static bool FromHint(TType tt, List<object[]> rows, int c, Column col)
        {
            var st = ToSqlType(tt);
            foreach (var row in rows)
            {
                var v = row[c];
                if (v == null) continue;
                switch (st)
                {
                    case SqlType.Int: if (!(v is long l) || l < int.MinValue || l > int.MaxValue) return false; break;
                    case SqlType.BigInt: case SqlType.Bit: if (!(v is long)) return false; break;
                    case SqlType.Decimal: case SqlType.Float: if (!(v is long || v is double)) return false; break;
                    case SqlType.DateTime: if (!(v is string s && Tsql.TryParseDt(s, out _))) return false; break;
                }
            }
            col.Type = st;
            if (st == SqlType.Decimal)
            {
                if (tt.Name.Contains("(") || tt.Base == "money" || tt.Base == "smallmoney") { col.Precision = (byte)Math.Min(38, Math.Max(1, tt.P)); col.Scale = (byte)Math.Min(tt.S, col.Precision); }
                else
                {
                    var tmp = new Column();
                    Infer(rows, c, tmp);
                    col.Precision = 38;
                    col.Scale = tmp.Type == SqlType.Decimal ? tmp.Scale : (byte)2;
                }
            }
            return true;
        }

        static void Infer(List<object[]> rows, int c, Column col)
        {
            bool anyInt = false, anyReal = false, anyText = false, allDt = true, big = false;
            int scale = 2;
            foreach (var row in rows)
            {
                var v = row[c];
                if (v == null) continue;
                if (v is long l) { anyInt = true; if (l < int.MinValue || l > int.MaxValue) big = true; }
                else if (v is double d)
                {
                    anyReal = true;
                    try { scale = Math.Max(scale, Scale((decimal)d)); } catch (OverflowException) { }
                }
                else { anyText = true; if (!(v is string s && Tsql.IsStoredDt(s))) allDt = false; }
            }
            if (anyText) col.Type = allDt && !anyInt && !anyReal ? SqlType.DateTime : SqlType.NVarChar;
            else if (anyReal) { col.Type = SqlType.Decimal; col.Precision = 38; col.Scale = (byte)Math.Min(scale, 10); }
            else if (anyInt) col.Type = big ? SqlType.BigInt : SqlType.Int;
            else col.Type = SqlType.Int;
        }

        static int Scale(decimal m)
        {
            m = m / 1.000000000000000000000000000000000m;
            return (decimal.GetBits(m)[3] >> 16) & 0xFF;
        }

        /// <summary>A SQLite value (null, long, double, string, byte[]) as the .NET value of the column's type.</summary>
        public static object Conv(Column col, object v)
        {
            if (v == null) return null;
            switch (col.Type)
            {
                case SqlType.Int:
                    if (v is long l) return checked((int)l);
                    if (v is double d) return checked((int)Math.Truncate(d));
                    return int.Parse(Tsql.AnyText(v).Trim(), NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture);
                case SqlType.BigInt:
                    if (v is long l2) return l2;
                    if (v is double d2) return checked((long)Math.Truncate(d2));
                    return long.Parse(Tsql.AnyText(v).Trim(), NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture);
                case SqlType.Decimal:
                    {
                        decimal m;
                        if (v is long l3) m = l3;
                        else if (v is double d3) m = (decimal)d3;
                        else m = decimal.Parse(Tsql.AnyText(v).Trim(), NumberStyles.Float, CultureInfo.InvariantCulture);
                        return Math.Round(m, col.Scale, MidpointRounding.AwayFromZero);
                    }
                case SqlType.Float:
                    if (v is long l4) return (double)l4;
                    if (v is double d4) return d4;
                    return double.Parse(Tsql.AnyText(v).Trim(), NumberStyles.Float, CultureInfo.InvariantCulture);
                case SqlType.Bit:
                    if (v is long l5) return l5 != 0;
                    if (v is double d5) return d5 != 0;
                    {
                        string s = Tsql.AnyText(v).Trim();
                        if (s.Equals("true", StringComparison.OrdinalIgnoreCase)) return true;
                        if (s.Equals("false", StringComparison.OrdinalIgnoreCase)) return false;
                        return double.Parse(s, NumberStyles.Float, CultureInfo.InvariantCulture) != 0;
                    }
                case SqlType.DateTime:
                    if (v is string ds)
                    {
                        if (Tsql.TryParseDt(ds, out var dt)) return dt;
                        throw new FormatException();
                    }
                    return Tsql.ToDt(v);
                default:
                    return Tsql.AnyText(v);
            }
        }

        /// <summary>A .NET parameter value as a SQLite value in the stand-in's storage form.</summary>
        public static object FromClr(object v)
        {
            switch (v)
            {
                case null: return null;
                case DBNull _: return null;
                case string s: return s;
                case int i: return (long)i;
                case long l: return l;
                case short sh: return (long)sh;
                case byte b: return (long)b;
                case bool bo: return bo ? 1L : 0L;
                case DateTime dt: return Tsql.FormatDt(dt);
                // The offset is dropped and only the clock time is kept, whereas a SQL Server
                // datetimeoffset parameter keeps its offset.
                case DateTimeOffset dto: return Tsql.FormatDt(dto.DateTime);
                // Decimal parameters pass through double here, so digits beyond a double's
                // precision are lost, unlike SQL Server, which keeps a decimal exact.
                case decimal m: return (double)m;
                case double d: return d;
                case float f: return (double)f;
                case byte[] bytes: return bytes;
                case Guid g: return g.ToString().ToUpperInvariant();
                case char ch: return ch.ToString();
                case TimeSpan ts: return ts.ToString();
                default: return Convert.ToString(v, CultureInfo.InvariantCulture);
            }
        }

        /// <summary>A SQLite value as the .NET value of a client-declared type (for output parameters).</summary>
        public static object ToClr(SqlType type, object v)
        {
            if (v == null) return null;
            var col = new Column { Type = type, Precision = 38, Scale = 0 };
            // The scale comes from the value itself, at most 10, rather than from the parameter's
            // declared scale; a failed conversion returns the text instead of raising an error.
            if (type == SqlType.Decimal && v is double d) { try { col.Scale = (byte)Math.Min(10, Scale((decimal)d)); } catch (OverflowException) { } }
            try { return Conv(col, v); }
            catch (Exception) { return Tsql.AnyText(v); }
        }
    }
}
