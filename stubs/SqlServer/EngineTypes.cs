// A stand-in for Microsoft SQL Server (not the real product): static type hints for select-list expressions,
// so that an expression column gets SQL Server's type even when its values alone can't tell (all NULL, a 0 for a money sum, no rows).
using System;
using System.Collections.Generic;
using System.Linq;

namespace SqlServerStandIn
{
    internal sealed class TypeHints
    {
        readonly Engine eng;
        readonly Func<string, TType> varType;
        public TypeHints(Engine engine, Func<string, TType> variableType) { eng = engine; varType = variableType; }

        static readonly HashSet<string> TextFuncs = new HashSet<string>(StringComparer.OrdinalIgnoreCase) {
            "tsql_substring", "tsql_left", "tsql_right", "tsql_upper", "tsql_lower", "tsql_ltrim", "tsql_rtrim", "tsql_trim", "tsql_replace",
            "tsql_concat", "tsql_space", "tsql_replicate", "tsql_reverse", "tsql_stuff", "tsql_str", "tsql_newid", "tsql_datename", "tsql_format", "char" };
        static readonly HashSet<string> IntFuncs = new HashSet<string>(StringComparer.OrdinalIgnoreCase) {
            "count", "tsql_datediff", "tsql_datepart", "tsql_year", "tsql_month", "tsql_day", "tsql_len", "tsql_datalength", "tsql_charindex",
            "tsql_isnumeric", "tsql_isdate", "tsql_patindex", "unicode", "tsql_object_id" };
        static readonly HashSet<string> SameFuncs = new HashSet<string>(StringComparer.OrdinalIgnoreCase) {
            "sum", "max", "min", "abs", "tsql_round", "tsql_ceiling", "tsql_floor", "tsql_sign", "tsql_nz" };

        /// <summary>Types of the result columns of a SELECT statement (null entries unknown), or null when the columns can't be mapped.</summary>
        public List<TType> ForSelect(List<Tok> t, int s, int e)
        {
            if (s >= e || !t[s].Is("SELECT")) return null;
            int ls = s + 1;
            if (ls < e && (t[ls].Is("DISTINCT") || t[ls].Is("ALL"))) ls++;
            int le = ls, depth = 0, from = -1;
            for (; le < e; le++)
            {
                if (t[le].K == TK.LP) depth++;
                else if (t[le].K == TK.RP) { if (depth == 0) break; depth--; }
                else if (depth == 0 && (t[le].Is("FROM") || t[le].Is("WHERE") || t[le].Is("GROUP") || t[le].Is("ORDER") || t[le].Is("HAVING") ||
                         t[le].Is("UNION") || t[le].Is("EXCEPT") || t[le].Is("INTERSECT") || t[le].Is("LIMIT") || t[le].K == TK.Semi)) break;
            }
            if (le < e && t[le].Is("FROM")) from = le;
            var res = new List<TType>();
            foreach (var it in Translator.Ranges(t, ls, le))
            {
                var x = Strip(t, it[0], it[1]);
                if (x[1] - x[0] == 1 && t[x[0]].IsOp("*") || x[1] - x[0] >= 3 && t[x[1] - 1].IsOp("*") && t[x[1] - 2].K == TK.Dot)
                {
                    var star = Star(t, from, e);
                    if (star == null) return null;
                    res.AddRange(star);
                    continue;
                }
                res.Add(Hint(t, x[0], x[1]));
            }
            return res;
        }

        /// <summary>A select * over a single derived table gives that table's hints; over known tables, unknowns of their width.</summary>
        List<TType> Star(List<Tok> t, int from, int e)
        {
            if (from < 0) return null;
            int i = from + 1;
            if (i < e && t[i].K == TK.LP && i + 1 < e && t[i + 1].Is("SELECT"))
            {
                int m = Parser.Match(t, i);
                int j = m + 1;
                if (j < e && t[j].Is("AS")) j++;
                if (j < e && t[j].IsName) j++;
                if (j < e && (t[j].K == TK.Comma || t[j].Is("JOIN") || t[j].Is("LEFT") || t[j].Is("INNER") || t[j].Is("RIGHT") || t[j].Is("CROSS") || t[j].Is("FULL"))) return null;
                return ForSelect(t, i + 1, m);
            }
            if (i < e && t[i].IsName && eng.GetTable(t[i].T) is TableInfo ti && ti.Columns.Count > 0)
            {
                int j = i + 1;
                if (j < e && t[j].Is("AS")) j++;
                if (j < e && t[j].IsName && !Translator.IsKeyword(t[j].T)) j++;
                if (j < e && (t[j].K == TK.Comma || t[j].Is("JOIN") || t[j].Is("LEFT") || t[j].Is("INNER") || t[j].Is("RIGHT") || t[j].Is("CROSS") || t[j].Is("FULL"))) return null;
                return ti.Columns.Select(c => (TType)null).ToList();
            }
            return null;
        }

        /// <summary>The item without its alias.</summary>
        static int[] Strip(List<Tok> t, int s, int e)
        {
            if (e - s >= 2 && t[e - 1].IsName && t[e - 2].K != TK.Dot)
            {
                if (t[e - 2].Is("AS")) return new[] { s, e - 2 };
                var p = t[e - 2];
                bool end = p.K == TK.QIdent || p.K == TK.Num || p.K == TK.Str || p.K == TK.RP || p.K == TK.Var || p.K == TK.Ident && (!Translator.IsKeyword(p.T) || p.Is("END") || p.Is("NULL"));
                if (end) return new[] { s, e - 1 };
            }
            return new[] { s, e };
        }

        TType Hint(List<Tok> t, int s, int e)
        {
            if (s >= e) return null;
            // additive/multiplicative expressions at depth 0 (only * / % remain: + and - became tsql_add/tsql_sub)
            var parts = new List<int[]>();
            int depth = 0, start = s;
            for (int j = s; j < e; j++)
            {
                if (t[j].K == TK.LP) depth++;
                else if (t[j].K == TK.RP) depth--;
                else if (depth == 0 && t[j].K == TK.Op && (t[j].T == "*" || t[j].T == "/" || t[j].T == "%") && j > s) { parts.Add(new[] { start, j }); start = j + 1; }
            }
            if (parts.Count > 0)
            {
                parts.Add(new[] { start, e });
                TType acc = null;
                foreach (var p in parts) acc = Numeric(acc, Hint(t, p[0], p[1]));
                return acc;
            }
            var x = t[s];
            if (e - s == 1)
            {
                // A numeric literal with an exponent is hinted decimal here, while SQL Server
                // types it float; one with a point gets plain decimal, not SQL Server's numeric
                // with the literal's own precision and scale.
                if (x.K == TK.Num) return TType.Parse(x.T.Contains(".") || x.T.Contains("e") || x.T.Contains("E") ? "decimal" : "int");
                // Every string literal is hinted nvarchar, whereas SQL Server types a literal
                // without the N prefix as varchar.
                if (x.K == TK.Str) return TType.Parse("nvarchar");
                if (x.IsName) return Column(null, x.T);
                if (x.K == TK.Var)
                {
                    switch (x.T.ToLowerInvariant())
                    {
                        case "@__identity": return TType.Parse("numeric(38,0)");
                        case "@__rowcount": case "@__trancount": case "@__error": case "@__error_number": case "@__error_severity": case "@__error_state": return TType.Parse("int");
                        case "@__error_message": return TType.Parse("nvarchar");
                    }
                    return varType == null ? null : varType(x.T);
                }
                return null;
            }
            if (x.K == TK.Op && x.T == "-") return Hint(t, s + 1, e);
            if (x.K == TK.LP && Parser.Match(t, s) == e - 1)
            {
                if (t[s + 1].Is("SELECT"))
                {
                    var h = ForSelect(t, s + 1, e - 1);
                    return h != null && h.Count > 0 ? h[0] : null;
                }
                return Hint(t, s + 1, e - 1);
            }
            if (x.Is("CASE"))
            {
                int d = 0;
                for (int j = s + 1; j < e; j++)
                {
                    if (t[j].K == TK.LP) d++;
                    else if (t[j].K == TK.RP) d--;
                    else if (d == 0 && t[j].Is("CASE")) d += 1000;
                    else if (d >= 1000 && t[j].Is("END")) d -= 1000;
                    else if (d == 0 && t[j].Is("THEN"))
                    {
                        int k = j + 1, dd = 0;
                        for (; k < e; k++)
                        {
                            if (t[k].K == TK.LP) dd++;
                            else if (t[k].K == TK.RP) dd--;
                            else if (dd == 0 && t[k].Is("CASE")) dd += 1000;
                            else if (dd >= 1000 && t[k].Is("END")) dd -= 1000;
                            else if (dd == 0 && (t[k].Is("WHEN") || t[k].Is("ELSE") || t[k].Is("END"))) break;
                        }
                        return Hint(t, j + 1, k);
                    }
                }
                return null;
            }
            // dotted column reference
            if (x.IsName && (e - s) % 2 == 1)
            {
                bool dotted = true;
                for (int j = s; j < e && dotted; j++) dotted = (j - s) % 2 == 0 ? t[j].IsName : t[j].K == TK.Dot;
                if (dotted) return Column(t[e - 3].T, t[e - 1].T);
            }
            // function call name(args) [OVER (...)]
            if ((x.K == TK.Ident || x.K == TK.Raw) && t[s + 1].K == TK.LP)
            {
                int m = Parser.Match(t, s + 1);
                int after = m + 1;
                if (after < e && t[after].Is("OVER") && after + 1 < e && t[after + 1].K == TK.LP) after = Parser.Match(t, after + 1) + 1;
                if (after != e) return null;
                string f = x.T;
                var args = Translator.Ranges(t, s + 2, m);
                if (IntFuncs.Contains(f)) return TType.Parse("int");
                if (TextFuncs.Contains(f)) return TType.Parse("nvarchar");
                if (f.Equals("row_number", StringComparison.OrdinalIgnoreCase) || f.Equals("rank", StringComparison.OrdinalIgnoreCase) || f.Equals("dense_rank", StringComparison.OrdinalIgnoreCase) || f.Equals("ntile", StringComparison.OrdinalIgnoreCase))
                    return TType.Parse("bigint");
                // DATEADD and EOMONTH are hinted datetime, while SQL Server's DATEADD returns the
                // type of its date argument and EOMONTH returns date.
                if (f.Equals("tsql_getdate", StringComparison.OrdinalIgnoreCase) || f.Equals("tsql_getutcdate", StringComparison.OrdinalIgnoreCase) ||
                    f.Equals("tsql_dateadd", StringComparison.OrdinalIgnoreCase) || f.Equals("tsql_eomonth", StringComparison.OrdinalIgnoreCase))
                    return TType.Parse("datetime");
                if ((f.Equals("tsql_convert", StringComparison.OrdinalIgnoreCase) || f.Equals("tsql_tryconvert", StringComparison.OrdinalIgnoreCase)) && args.Count > 0 && t[args[0][0]].K == TK.Str)
                    return TType.Parse(t[args[0][0]].T);
                if (f.Equals("ifnull", StringComparison.OrdinalIgnoreCase) && args.Count == 2)
                    return Hint(t, args[0][0], args[0][1]) ?? Hint(t, args[1][0], args[1][1]);
                if (f.Equals("coalesce", StringComparison.OrdinalIgnoreCase) || f.Equals("nullif", StringComparison.OrdinalIgnoreCase))
                {
                    foreach (var a in args) { var h = Hint(t, a[0], a[1]); if (h != null) return h; }
                    return null;
                }
                if (f.Equals("avg", StringComparison.OrdinalIgnoreCase) && args.Count == 1)
                {
                    var h = Hint(t, args[0][0], args[0][1]);
                    // Decimal AVG always gets scale 6 here, while SQL Server uses decimal(38, s)
                    // with s the larger of the input scale and 6.
                    return h == null ? null : h.Cat == "int" ? TType.Parse("int") : h.Cat == "dec" ? (h.Base == "money" ? h : TType.Parse("decimal(38,6)")) : h;
                }
                if (SameFuncs.Contains(f) && args.Count >= 1)
                {
                    var h = Hint(t, args[0][0], args[0][1]);
                    if (h != null && f.Equals("sum", StringComparison.OrdinalIgnoreCase) && h.Cat == "dec" && h.Base != "money") return TType.Parse("decimal(38," + h.S + ")");
                    return h;
                }
                if ((f.Equals("tsql_add", StringComparison.OrdinalIgnoreCase) || f.Equals("tsql_sub", StringComparison.OrdinalIgnoreCase)) && args.Count == 2)
                {
                    var a = Hint(t, args[0][0], args[0][1]);
                    var b = Hint(t, args[1][0], args[1][1]);
                    if (a == null || b == null) return null;
                    bool ta = a.Cat == "str", tb = b.Cat == "str";
                    if (ta && tb) return TType.Parse("nvarchar");
                    if (a.Cat == "dt" && !tb) return a;
                    if (b.Cat == "dt" && !ta) return b;
                    if (ta) return b;
                    if (tb) return a;
                    return Numeric(a, b);
                }
                return null;
            }
            return null;
        }

        static int Rank(TType t)
        {
            if (t == null) return -1;
            switch (t.Cat)
            {
                case "float": return 5;
                case "dec": return t.Base == "money" ? 4 : 3;
                case "int": return t.Base == "bigint" ? 2 : 1;
                case "bit": return 0;
                default: return -1;
            }
        }

        static TType Numeric(TType a, TType b)
        {
            if (a == null) return b != null && Rank(b) >= 0 ? b : null;
            if (b == null) return Rank(a) >= 0 ? a : null;
            if (Rank(a) < 0 || Rank(b) < 0) return null;
            if (a.Cat == "dec" && b.Cat == "dec" && a.Base != b.Base) return TType.Parse("decimal");
            // Equal ranks return the left type unchanged, while SQL Server derives a new precision
            // and scale for decimal results, e.g. decimal(18,2) * decimal(10,4) gives
            // decimal(29,6).
            return Rank(a) >= Rank(b) ? a : b;
        }

        /// <summary>The type of a column by name: from the named table, else the one type all tables agree on for that name.</summary>
        TType Column(string qualifier, string name)
        {
            if (qualifier != null && eng.GetTable(qualifier) is TableInfo q)
                return q.Columns.FirstOrDefault(c => c.Name.Equals(name, StringComparison.OrdinalIgnoreCase))?.Type;
            TType found = null;
            foreach (var ti in eng.Tables.Values)
                foreach (var c in ti.Columns)
                    if (c.Name.Equals(name, StringComparison.OrdinalIgnoreCase))
                    {
                        // A bare-name identity column is hinted int whatever its declared type,
                        // while SQL Server keeps the declared type, which may be bigint or
                        // decimal.
                        var ct = c.Identity ? TType.Parse("int") : c.Type;
                        if (found == null) found = ct;
                        else if (found.Cat != ct.Cat || found.Cat == "dec" && found.Base != ct.Base) return null;
                    }
            return found;
        }
    }
}
