// A stand-in for Microsoft SQL Server (not the real product): translates one T-SQL statement into SQLite SQL.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace SqlServerStandIn
{
    internal sealed class Translated
    {
        public string Sql;
        public HashSet<string> Names = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        public TableInfo InsertTable;
        public List<TType> Hints;
    }

    internal sealed class Translator
    {
        // Words SQLite must see as keywords; every other bare word is emitted as a quoted identifier.
        static readonly HashSet<string> SqliteKw = new HashSet<string>(StringComparer.OrdinalIgnoreCase) {
            "ALL", "AND", "AS", "ASC", "BETWEEN", "BY", "CASE", "COLLATE", "CROSS", "DELETE", "DESC", "DISTINCT", "ELSE", "END",
            "ESCAPE", "EXCEPT", "EXISTS", "FROM", "FULL", "GROUP", "HAVING", "IN", "INNER", "INSERT", "INTERSECT", "INTO", "IS",
            "JOIN", "LEFT", "LIKE", "LIMIT", "NOT", "NULL", "OFFSET", "ON", "OR", "ORDER", "OUTER", "OVER", "PARTITION", "RIGHT",
            "SELECT", "SET", "THEN", "UNION", "UPDATE", "VALUES", "WHEN", "WHERE", "DEFAULT", "ROWS", "RANGE", "UNBOUNDED",
            "PRECEDING", "FOLLOWING", "CURRENT", "WITH", "RECURSIVE", "USING", "ROWID" };
        static readonly HashSet<string> TsqlKw = new HashSet<string>(StringComparer.OrdinalIgnoreCase) {
            "TOP", "PERCENT", "TIES", "DECLARE", "EXEC", "EXECUTE", "IF", "WHILE", "BEGIN", "CREATE", "DROP", "ALTER", "RETURN",
            "PRINT", "COMMIT", "ROLLBACK", "TRUNCATE", "USE", "TABLE", "PROCEDURE", "PROC" };
        /// <summary>
        /// sysdatetime shares tsql_getdate, so it is hinted datetime where SQL Server's SYSDATETIME
        /// returns datetime2(7); count_big becomes count, hinted int where SQL Server returns
        /// bigint.
        /// </summary>
        static readonly Dictionary<string, string> Renames = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) {
            { "isnull", "ifnull" }, { "len", "tsql_len" }, { "datalength", "tsql_datalength" }, { "substring", "tsql_substring" },
            { "charindex", "tsql_charindex" }, { "left", "tsql_left" }, { "right", "tsql_right" }, { "getdate", "tsql_getdate" },
            { "getutcdate", "tsql_getutcdate" }, { "sysdatetime", "tsql_getdate" }, { "newid", "tsql_newid" },
            { "year", "tsql_year" }, { "month", "tsql_month" }, { "day", "tsql_day" }, { "ceiling", "tsql_ceiling" },
            { "floor", "tsql_floor" }, { "round", "tsql_round" }, { "power", "tsql_power" }, { "sqrt", "tsql_sqrt" },
            { "square", "tsql_square" }, { "sign", "tsql_sign" }, { "str", "tsql_str" }, { "space", "tsql_space" },
            { "replicate", "tsql_replicate" }, { "reverse", "tsql_reverse" }, { "stuff", "tsql_stuff" },
            { "isnumeric", "tsql_isnumeric" }, { "isdate", "tsql_isdate" }, { "object_id", "tsql_object_id" },
            { "upper", "tsql_upper" }, { "lower", "tsql_lower" }, { "replace", "tsql_replace" }, { "count_big", "count" },
            { "patindex", "tsql_patindex" }, { "ascii", "unicode" }, { "unicode", "unicode" }, { "nchar", "char" }, { "abs", "abs" },
            { "concat", "tsql_concat" }, { "format", "tsql_format" }, { "eomonth", "tsql_eomonth" }, { "iif", "iif" },
            { "ltrim", "tsql_ltrim" }, { "rtrim", "tsql_rtrim" }, { "trim", "tsql_trim" }, { "ident_current", "tsql_ident_current" } };
        static readonly HashSet<string> DateFuncs = new HashSet<string>(StringComparer.OrdinalIgnoreCase) { "datediff", "dateadd", "datepart", "datename", "datediff_big" };
        static readonly HashSet<string> Hints = new HashSet<string>(StringComparer.OrdinalIgnoreCase) {
            "NOLOCK", "READUNCOMMITTED", "UPDLOCK", "ROWLOCK", "HOLDLOCK", "TABLOCK", "TABLOCKX", "PAGLOCK", "READPAST", "XLOCK",
            "INDEX", "NOWAIT", "SERIALIZABLE", "READCOMMITTED", "REPEATABLEREAD", "FORCESEEK", "NOEXPAND" };

        readonly Engine eng;
        public Translator(Engine engine) { eng = engine; }

        public static bool IsKeyword(string w) { return SqliteKw.Contains(w) || TsqlKw.Contains(w) || Parser.IsStartWord(new Tok(TK.Ident, w)); }

        static bool IsOperandEnd(Tok x)
        {
            if (x == null) return false;
            switch (x.K)
            {
                case TK.QIdent: case TK.Num: case TK.RP: case TK.Var: case TK.SysVar: case TK.Str: return true;
                case TK.Ident: return !IsKeyword(x.T) || x.Is("END") || x.Is("NULL");
                default: return false;
            }
        }

        /// <summary>Translates one statement (SELECT, INSERT, UPDATE, DELETE, or a SELECT of an expression).</summary>
        public Translated Translate(List<Tok> input, Func<string, bool> identityInsert = null, Func<string, TType> varType = null)
        {
            var tr = new Translated();
            var t = new List<Tok>(input);
            Top(t);
            OffsetFetch(t);
            t = Normalize(t);
            OrderBy(t);
            SelectAliases(t);
            Dml(t, tr, identityInsert);
            Divisions(t);
            t = Chains(t, 0, t.Count);
            if (t.Count > 0 && t[0].Is("SELECT")) tr.Hints = new TypeHints(eng, varType).ForSelect(t, 0, t.Count);
            tr.Sql = Emit(t, tr.Names);
            return tr;
        }

        public string TranslateExpr(List<Tok> expr)
        {
            var t = new List<Tok> { new Tok(TK.Ident, "SELECT") };
            t.AddRange(expr);
            return Translate(t).Sql;
        }

        // ---- names, functions, CONVERT/CAST, system variables, hints, string aliases
        List<Tok> Normalize(List<Tok> t)
        {
            var o = new List<Tok>();
            int n = t.Count;
            for (int i = 0; i < n; i++)
            {
                var x = t[i];
                Tok nx = i + 1 < n ? t[i + 1] : null;
                Tok prev = o.Count > 0 ? o[o.Count - 1] : null;
                if (x.IsName && nx != null && nx.K == TK.Dot && (prev == null || prev.K != TK.Dot))
                {
                    // a dotted chain: drop db/schema parts standing before a known table
                    var parts = new List<int> { i };
                    int j = i + 1;
                    while (j + 1 < n && t[j].K == TK.Dot)
                    {
                        int k = j + 1;
                        while (k < n && t[k].K == TK.Dot) k++;
                        if (k < n && t[k].IsName) { parts.Add(k); j = k + 1; } else break;
                    }
                    int from = 0;
                    if (!eng.IsTable(t[parts[0]].T))
                        for (int p = 1; p < parts.Count; p++)
                            if (eng.IsTable(t[parts[p]].T) && !(parts[p] + 1 < n && t[parts[p] + 1].K == TK.LP)) { from = p; break; }
                    for (int p = from; p < parts.Count; p++)
                    {
                        if (p > from) o.Add(new Tok(TK.Dot, "."));
                        o.Add(t[parts[p]]);
                    }
                    i = parts[parts.Count - 1];
                    continue;
                }
                if (x.K == TK.SysVar)
                {
                    switch (x.T.ToUpperInvariant())
                    {
                        case "@@IDENTITY": o.Add(new Tok(TK.Var, "@__identity")); break;
                        case "@@ROWCOUNT": o.Add(new Tok(TK.Var, "@__rowcount")); break;
                        case "@@TRANCOUNT": o.Add(new Tok(TK.Var, "@__trancount")); break;
                        case "@@ERROR": o.Add(new Tok(TK.Var, "@__error")); break;
                        // @@FETCH_STATUS is always -1 in this stub, whereas SQL Server reports the
                        // outcome of the last cursor FETCH, 0 when it returned a row.
                        case "@@FETCH_STATUS": o.Add(new Tok(TK.Num, "-1")); break;
                        // @@SPID is always 52 here, while SQL Server returns the session id of the
                        // current connection.
                        case "@@SPID": o.Add(new Tok(TK.Num, "52")); break;
                        // @@VERSION and @@SERVERNAME give fixed strings in this stub, while SQL
                        // Server reports its own build and the local server's name.
                        case "@@VERSION": o.Add(new Tok(TK.Str, "Microsoft SQL Server (stand-in over SQLite)")); break;
                        case "@@SERVERNAME": o.Add(new Tok(TK.Str, "localhost")); break;
                        default: throw new SqlServerException(137, "Must declare the scalar variable \"" + x.T + "\".");
                    }
                    continue;
                }
                if (x.K == TK.Ident)
                {
                    bool call = nx != null && nx.K == TK.LP;
                    // SCOPE_IDENTITY() reads the same value as @@IDENTITY in this stub, whereas
                    // SQL Server limits SCOPE_IDENTITY to the current scope, so an identity made
                    // by a trigger changes only @@IDENTITY.
                    if (x.Is("SCOPE_IDENTITY") && call && i + 2 < n && t[i + 2].K == TK.RP) { o.Add(new Tok(TK.Var, "@__identity")); i += 2; continue; }
                    if (x.Is("CURRENT_TIMESTAMP")) { o.Add(Tok.Raw("tsql_getdate()")); continue; }
                    if (call && x.T.StartsWith("ERROR_", StringComparison.OrdinalIgnoreCase) && i + 2 < n && t[i + 2].K == TK.RP) { o.Add(new Tok(TK.Var, "@__" + x.T.ToLowerInvariant())); i += 2; continue; }
                    if ((x.Is("CONVERT") || x.Is("TRY_CONVERT")) && call)
                    {
                        int j = i + 2;
                        string type = ReadType(t, ref j);
                        if (j >= n || t[j].K != TK.Comma) throw Parser.Syntax(j < n ? t[j] : null);
                        o.Add(new Tok(TK.Ident, x.Is("CONVERT") ? "tsql_convert" : "tsql_tryconvert"));
                        o.Add(new Tok(TK.LP, "(")); o.Add(new Tok(TK.Str, type)); o.Add(new Tok(TK.Comma, ","));
                        i = j;
                        continue;
                    }
                    if ((x.Is("CAST") || x.Is("TRY_CAST")) && call)
                    {
                        int m = Parser.Match(t, i + 1), asAt = -1, depth = 0;
                        for (int j = i + 2; j < m; j++)
                        {
                            if (t[j].K == TK.LP) depth++;
                            else if (t[j].K == TK.RP) depth--;
                            else if (depth == 0 && t[j].Is("AS")) asAt = j;
                        }
                        if (asAt < 0) throw Parser.Syntax(t[m]);
                        int k = asAt + 1;
                        string type = ReadType(t, ref k);
                        o.Add(new Tok(TK.Ident, x.Is("CAST") ? "tsql_convert" : "tsql_tryconvert"));
                        o.Add(new Tok(TK.LP, "(")); o.Add(new Tok(TK.Str, type)); o.Add(new Tok(TK.Comma, ","));
                        o.AddRange(Normalize(t.GetRange(i + 2, asAt - i - 2)));
                        o.Add(new Tok(TK.RP, ")"));
                        i = m;
                        continue;
                    }
                    if (DateFuncs.Contains(x.T) && call && i + 3 < n && (t[i + 2].IsName || t[i + 2].K == TK.Str) && t[i + 3].K == TK.Comma)
                    {
                        // The _big suffix is dropped, so DATEDIFF_BIG runs as DATEDIFF and is
                        // hinted int, while SQL Server returns bigint for DATEDIFF_BIG.
                        o.Add(new Tok(TK.Ident, "tsql_" + x.T.ToLowerInvariant().Replace("_big", "")));
                        o.Add(new Tok(TK.LP, "(")); o.Add(new Tok(TK.Str, t[i + 2].T.ToLowerInvariant())); o.Add(new Tok(TK.Comma, ","));
                        i += 3;
                        continue;
                    }
                    if (call && Renames.TryGetValue(x.T, out var rn) && !eng.IsTable(x.T)) { o.Add(new Tok(TK.Ident, rn)); continue; }
                    if (x.Is("COLLATE") && nx != null && nx.IsName)
                    {
                        o.Add(x);
                        // Only case-sensitive (_CS) and binary collation names are told apart
                        // here; every other collation, accent-sensitive ones included, maps to one
                        // collation, while SQL Server applies each collation's own comparison
                        // rules.
                        o.Add(Tok.Raw(nx.T.IndexOf("_CS", StringComparison.OrdinalIgnoreCase) >= 0 || nx.T.EndsWith("_BIN", StringComparison.OrdinalIgnoreCase) || nx.T.EndsWith("_BIN2", StringComparison.OrdinalIgnoreCase) ? "BINARY" : Engine.TextCollation));
                        i++;
                        continue;
                    }
                    // Table hints such as NOLOCK or UPDLOCK are removed with no effect in this
                    // stub, whereas SQL Server applies their locking and index behaviour.
                    if (x.Is("WITH") && call && i + 2 < n && t[i + 2].K == TK.Ident && Hints.Contains(t[i + 2].T)) { i = Parser.Match(t, i + 1); continue; }
                }
                if (x.K == TK.LP && nx != null && nx.K == TK.Ident && Hints.Contains(nx.T) && prev != null && prev.IsName) { i = Parser.Match(t, i); continue; }
                if (x.K == TK.Str && prev != null && (prev.Is("AS") || IsOperandEnd(prev) && prev.K != TK.Var))
                {
                    o.Add(new Tok(TK.QIdent, x.T));
                    continue;
                }
                o.Add(x);
            }
            return o;
        }

        /// <summary>Reads a type name such as nvarchar(50), decimal(18,2), nvarchar(max) at j; leaves j after it.</summary>
        public static string ReadType(List<Tok> t, ref int j)
        {
            if (j >= t.Count || !t[j].IsName) throw Parser.Syntax(j < t.Count ? t[j] : null);
            var sb = new StringBuilder(t[j++].T.ToLowerInvariant());
            while (j < t.Count && t[j].K == TK.Ident && (t[j].Is("varying") || t[j].Is("precision"))) sb.Append(' ').Append(t[j++].T.ToLowerInvariant());
            if (j < t.Count && t[j].K == TK.LP)
            {
                int m = Parser.Match(t, j);
                sb.Append('(');
                for (int k = j + 1; k < m; k++) sb.Append(t[k].T.ToLowerInvariant());
                sb.Append(')');
                j = m + 1;
            }
            return sb.ToString();
        }

        // ---- TOP n -> LIMIT n at the end of the same SELECT
        static void Top(List<Tok> t)
        {
            for (int i = t.Count - 1; i >= 0; i--)
            {
                if (!t[i].Is("SELECT") && !t[i].Is("DELETE") && !t[i].Is("UPDATE")) continue;
                int j = i + 1;
                if (j < t.Count && (t[j].Is("DISTINCT") || t[j].Is("ALL"))) j++;
                if (j >= t.Count || !t[j].Is("TOP")) continue;
                int k = j + 1;
                List<Tok> expr;
                if (k < t.Count && t[k].K == TK.LP) { int m = Parser.Match(t, k); expr = t.GetRange(k, m - k + 1); k = m + 1; }
                else if (k < t.Count) { expr = new List<Tok> { t[k] }; k++; }
                else throw Parser.Syntax(null);
                // PERCENT and WITH TIES are dropped, so TOP 10 PERCENT becomes LIMIT 10 rows and
                // tied rows are cut off, while SQL Server returns 10 percent of the rows and, with
                // TIES, every row tied with the last.
                if (k < t.Count && t[k].Is("PERCENT")) k++;
                if (k + 1 < t.Count && t[k].Is("WITH") && t[k + 1].Is("TIES")) k += 2;
                t.RemoveRange(j, k - j);
                // SQL Server changes at most the TOP count of rows for DELETE and UPDATE; this
                // stub changes every matching row.
                if (!t[i].Is("SELECT")) continue; // DELETE/UPDATE TOP: ignored
                int depth = 0, p = j;
                for (; p < t.Count; p++)
                {
                    if (t[p].K == TK.LP) depth++;
                    else if (t[p].K == TK.RP) { if (depth == 0) break; depth--; }
                    else if (depth == 0 && (t[p].K == TK.Semi || t[p].Is("UNION") || t[p].Is("EXCEPT") || t[p].Is("INTERSECT"))) break;
                }
                var ins = new List<Tok> { new Tok(TK.Ident, "LIMIT") };
                ins.AddRange(expr);
                t.InsertRange(p, ins);
            }
        }

        // ---- ORDER BY ... OFFSET a ROWS [FETCH NEXT b ROWS ONLY] -> LIMIT b OFFSET a
        static void OffsetFetch(List<Tok> t)
        {
            for (int i = t.Count - 1; i > 0; i--)
            {
                if (!t[i].Is("OFFSET")) continue;
                int j = i + 1, depth = 0;
                for (; j < t.Count; j++)
                {
                    if (t[j].K == TK.LP) depth++;
                    else if (t[j].K == TK.RP) { if (depth == 0) break; depth--; }
                    else if (depth == 0 && (t[j].Is("ROWS") || t[j].Is("ROW"))) break;
                }
                if (j >= t.Count || !(t[j].Is("ROWS") || t[j].Is("ROW"))) continue;
                var offset = t.GetRange(i + 1, j - i - 1);
                int end = j + 1;
                var limit = new List<Tok> { new Tok(TK.Num, "-1") };
                if (end + 1 < t.Count && t[end].Is("FETCH") && (t[end + 1].Is("NEXT") || t[end + 1].Is("FIRST")))
                {
                    int k = end + 2;
                    depth = 0;
                    for (; k < t.Count; k++)
                    {
                        if (t[k].K == TK.LP) depth++;
                        else if (t[k].K == TK.RP) depth--;
                        else if (depth == 0 && (t[k].Is("ROWS") || t[k].Is("ROW"))) break;
                    }
                    limit = t.GetRange(end + 2, k - end - 2);
                    end = Math.Min(k + 2, t.Count);
                }
                t.RemoveRange(i, end - i);
                var ins = new List<Tok> { new Tok(TK.Ident, "LIMIT"), new Tok(TK.LP, "(") };
                ins.AddRange(limit);
                ins.Add(new Tok(TK.RP, ")"));
                ins.Add(new Tok(TK.Ident, "OFFSET"));
                ins.Add(new Tok(TK.LP, "("));
                ins.AddRange(offset);
                ins.Add(new Tok(TK.RP, ")"));
                t.InsertRange(i, ins);
            }
        }

        // ---- ORDER BY a bare name binds to a select-list column of that name first (SQL Server), e.g. "select tc.ID ... order by ID"
        internal static List<int[]> Ranges(List<Tok> t, int s, int e)
        {
            var res = new List<int[]>();
            int depth = 0, start = s;
            for (int j = s; j < e; j++)
            {
                if (t[j].K == TK.LP) depth++;
                else if (t[j].K == TK.RP) depth--;
                else if (t[j].K == TK.Comma && depth == 0) { res.Add(new[] { start, j }); start = j + 1; }
            }
            if (e > start) res.Add(new[] { start, e });
            return res;
        }

        static void OrderBy(List<Tok> t)
        {
            for (int s = 0; s < t.Count; s++)
            {
                if (!t[s].Is("SELECT")) continue;
                int depth = 0, from = -1, ob = -1, end = t.Count;
                bool compound = false;
                for (int p = s + 1; p < t.Count; p++)
                {
                    if (t[p].K == TK.LP) depth++;
                    else if (t[p].K == TK.RP) { if (depth == 0) { end = p; break; } depth--; }
                    else if (depth == 0)
                    {
                        if (t[p].K == TK.Semi) { end = p; break; }
                        if (t[p].Is("FROM") && from < 0) from = p;
                        else if (t[p].Is("UNION") || t[p].Is("EXCEPT") || t[p].Is("INTERSECT")) compound = true;
                        else if (t[p].Is("ORDER") && p + 1 < t.Count && t[p + 1].Is("BY") && ob < 0) ob = p;
                    }
                }
                if (ob < 0 || compound) continue;
                int ls = s + 1;
                if (ls < t.Count && (t[ls].Is("DISTINCT") || t[ls].Is("ALL"))) ls++;
                var items = Ranges(t, ls, from >= 0 ? from : ob);
                int oe = ob + 2;
                depth = 0;
                for (; oe < end; oe++)
                {
                    if (t[oe].K == TK.LP) depth++;
                    else if (t[oe].K == TK.RP) depth--;
                    else if (depth == 0 && (t[oe].Is("LIMIT") || t[oe].Is("OFFSET"))) break;
                }
                var terms = Ranges(t, ob + 2, oe);
                for (int k = terms.Count - 1; k >= 0; k--)
                {
                    int a = terms[k][0], b = terms[k][1];
                    if (b - a > 1 && (t[b - 1].Is("ASC") || t[b - 1].Is("DESC"))) b--;
                    if (b - a != 1 || !(t[a].K == TK.QIdent || t[a].K == TK.Ident && !IsKeyword(t[a].T))) continue;
                    string name = t[a].T;
                    List<Tok> match = null;
                    int count = 0;
                    bool aliased = false;
                    foreach (var it in items)
                    {
                        int x = it[0], y = it[1];
                        if (y - x >= 2 && t[y - 1].IsName && t[y - 2].K != TK.Dot && (t[y - 2].Is("AS") || IsOperandEnd(t[y - 2])))
                        {
                            if (string.Equals(t[y - 1].T, name, StringComparison.OrdinalIgnoreCase)) aliased = true;
                            continue;
                        }
                        bool dotted = y - x >= 3 && (y - x) % 2 == 1;
                        for (int q = x; dotted && q < y; q++) dotted = (q - x) % 2 == 0 ? t[q].IsName : t[q].K == TK.Dot;
                        if (dotted && string.Equals(t[y - 1].T, name, StringComparison.OrdinalIgnoreCase)) { match = t.GetRange(x, y - x); count++; }
                    }
                    if (aliased || count != 1) continue;
                    t.RemoveAt(a);
                    t.InsertRange(a, match);
                }
            }
        }

        // ---- "select Name = expr" -> "select expr AS Name"
        static void SelectAliases(List<Tok> t)
        {
            for (int s = 0; s < t.Count; s++)
            {
                if (!t[s].Is("SELECT")) continue;
                int ls = s + 1;
                if (ls < t.Count && (t[ls].Is("DISTINCT") || t[ls].Is("ALL"))) ls++;
                int le = ls, depth = 0;
                for (; le < t.Count; le++)
                {
                    if (t[le].K == TK.LP) depth++;
                    else if (t[le].K == TK.RP) { if (depth == 0) break; depth--; }
                    else if (depth == 0 && (t[le].K == TK.Semi || t[le].Is("FROM") || t[le].Is("WHERE") || t[le].Is("GROUP") || t[le].Is("ORDER") || t[le].Is("HAVING") ||
                             t[le].Is("UNION") || t[le].Is("EXCEPT") || t[le].Is("INTERSECT") || t[le].Is("LIMIT") || t[le].Is("INTO"))) break;
                }
                var items = Ranges(t, ls, le);
                for (int k = items.Count - 1; k >= 0; k--)
                {
                    int a = items[k][0], b = items[k][1];
                    if (b - a < 3 || !(t[a].K == TK.QIdent || t[a].K == TK.Str || t[a].K == TK.Ident && !IsKeyword(t[a].T)) || !t[a + 1].IsOp("=")) continue;
                    var name = new Tok(TK.QIdent, t[a].T);
                    t.Insert(b, name);
                    t.Insert(b, new Tok(TK.Ident, "AS"));
                    t.RemoveRange(a, 2);
                }
            }
        }

        // ---- a / b and a % b raise "Divide by zero" as SQL Server does
        static void Divisions(List<Tok> t)
        {
            for (int i = t.Count - 2; i > 0; i--)
            {
                if (!(t[i].IsOp("/") || t[i].IsOp("%")) || !IsOperandEnd(t[i - 1])) continue;
                int e = PrimaryEnd(t, i + 1, t.Count);
                if (e <= i + 1) continue;
                t.Insert(e, new Tok(TK.RP, ")"));
                t.Insert(i + 1, new Tok(TK.LP, "("));
                t.Insert(i + 1, Tok.Raw("tsql_nz"));
            }
        }

        // ---- INSERT without INTO or column list, DELETE without FROM
        void Dml(List<Tok> t, Translated tr, Func<string, bool> identityInsert)
        {
            if (t.Count < 2) return;
            if (t[0].Is("DELETE") && !t[1].Is("FROM")) t.Insert(1, new Tok(TK.Ident, "FROM"));
            if (!t[0].Is("INSERT")) return;
            if (!t[1].Is("INTO")) t.Insert(1, new Tok(TK.Ident, "INTO"));
            if (t.Count < 4 || !t[2].IsName) return;
            var ti = eng.GetTable(t[2].T);
            if (ti == null) return;
            tr.InsertTable = ti;
            bool explicitId = identityInsert != null && identityInsert(ti.Name);
            if (t[3].K == TK.LP && !(t.Count > 4 && (t[4].Is("SELECT") || t[4].Is("WITH"))))
            {
                int m = Parser.Match(t, 3);
                if (ti.Identity != null && !explicitId)
                    for (int k = 4; k < m; k++)
                        if (t[k].IsName && string.Equals(t[k].T, ti.Identity.Name, StringComparison.OrdinalIgnoreCase))
                            throw new SqlServerException(544, "Cannot insert explicit value for identity column in table '" + ti.Name + "' when IDENTITY_INSERT is set to OFF.");
                return;
            }
            if (ti.Identity == null || explicitId || t[3].Is("DEFAULT")) return;
            var cols = new List<Tok> { new Tok(TK.LP, "(") };
            foreach (var c in ti.Columns)
            {
                if (c.Identity) continue;
                if (cols.Count > 1) cols.Add(new Tok(TK.Comma, ","));
                cols.Add(new Tok(TK.QIdent, c.Name));
            }
            cols.Add(new Tok(TK.RP, ")"));
            t.InsertRange(3, cols);
        }

        // ---- additive chains a + b - c -> tsql_sub(tsql_add(a, b), c), deciding number/text/datetime at run time
        static bool IsAddOp(Tok x) { return x.K == TK.Op && (x.T == "+" || x.T == "-"); }

        static List<Tok> Chains(List<Tok> t, int s, int e)
        {
            var o = new List<Tok>();
            int i = s;
            while (i < e)
            {
                if (IsTermStart(t, i))
                {
                    int j = TermEnd(t, i, e);
                    if (j > i && j < e && IsAddOp(t[j]))
                    {
                        var terms = new List<int[]> { new[] { i, j } };
                        var ops = new List<string>();
                        while (j < e && IsAddOp(t[j]))
                        {
                            int k = TermEnd(t, j + 1, e);
                            if (k <= j + 1) break;
                            ops.Add(t[j].T);
                            terms.Add(new[] { j + 1, k });
                            j = k;
                        }
                        if (ops.Count > 0)
                        {
                            var acc = Chains(t, terms[0][0], terms[0][1]);
                            for (int q = 0; q < ops.Count; q++)
                            {
                                var nx = new List<Tok> { Tok.Raw(ops[q] == "+" ? "tsql_add" : "tsql_sub"), new Tok(TK.LP, "(") };
                                nx.AddRange(acc);
                                nx.Add(new Tok(TK.Comma, ","));
                                nx.AddRange(Chains(t, terms[q + 1][0], terms[q + 1][1]));
                                nx.Add(new Tok(TK.RP, ")"));
                                acc = nx;
                            }
                            o.AddRange(acc);
                            i = j;
                            continue;
                        }
                    }
                }
                o.Add(t[i]);
                i++;
            }
            return o;
        }

        static bool IsTermStart(List<Tok> t, int i)
        {
            var x = t[i];
            switch (x.K)
            {
                case TK.Num: case TK.Str: case TK.Var: case TK.QIdent: case TK.LP: case TK.Raw: return true;
                case TK.Ident: return !IsKeyword(x.T) || x.Is("CASE") || x.Is("NULL");
                case TK.Op: return (x.T == "-" || x.T == "+" || x.T == "~") && !(i > 0 && IsOperandEnd(t[i - 1]));
                default: return false;
            }
        }

        static int PrimaryEnd(List<Tok> t, int i, int e)
        {
            if (i >= e) return i;
            var x = t[i];
            if (x.K == TK.Op && (x.T == "-" || x.T == "+" || x.T == "~")) { int k = PrimaryEnd(t, i + 1, e); return k > i + 1 ? k : i; }
            if (x.K == TK.LP) return Math.Min(Parser.Match(t, i) + 1, e);
            if (x.Is("CASE"))
            {
                int depth = 0;
                for (int j = i; j < e; j++)
                {
                    if (t[j].K == TK.LP) depth++;
                    else if (t[j].K == TK.RP) depth--;
                    else if (depth == 0 && t[j].Is("CASE")) depth += 1000;
                    else if (depth >= 1000 && t[j].Is("END")) { depth -= 1000; if (depth == 0) return j + 1; }
                }
                return e;
            }
            if (x.K == TK.Num || x.K == TK.Str || x.K == TK.Var || x.Is("NULL")) return i + 1;
            if (x.K == TK.QIdent || x.K == TK.Raw || x.K == TK.Ident && !IsKeyword(x.T))
            {
                int j = i + 1;
                while (j + 1 < e && t[j].K == TK.Dot && (t[j + 1].IsName || t[j + 1].IsOp("*"))) j += 2;
                if (j < e && t[j].K == TK.LP)
                {
                    j = Parser.Match(t, j) + 1;
                    if (j + 1 < e && t[j].Is("OVER") && t[j + 1].K == TK.LP) j = Parser.Match(t, j + 1) + 1;
                }
                return Math.Min(j, e);
            }
            return i;
        }

        static int TermEnd(List<Tok> t, int i, int e)
        {
            int j = PrimaryEnd(t, i, e);
            if (j == i) return i;
            while (j < e && t[j].K == TK.Op && (t[j].T == "*" || t[j].T == "/" || t[j].T == "%"))
            {
                int k = PrimaryEnd(t, j + 1, e);
                if (k == j + 1) break;
                j = k;
            }
            return j;
        }

        // ---- text for SQLite
        string Emit(List<Tok> t, HashSet<string> names)
        {
            var sb = new StringBuilder();
            for (int i = 0; i < t.Count; i++)
            {
                var x = t[i];
                if (i > 0 && x.K != TK.Dot && t[i - 1].K != TK.Dot) sb.Append(' ');
                switch (x.K)
                {
                    case TK.Ident:
                        if (SqliteKw.Contains(x.T)) sb.Append(x.T.ToUpperInvariant());
                        else if (i + 1 < t.Count && t[i + 1].K == TK.LP && !eng.IsTable(x.T)) sb.Append(x.T);
                        else if (TsqlKw.Contains(x.T) || Parser.IsStartWord(x)) throw Parser.Syntax(x);
                        else { sb.Append(Quote(x.T)); names.Add(x.T); }
                        break;
                    case TK.QIdent: sb.Append(Quote(x.T)); names.Add(x.T); break;
                    case TK.Str: sb.Append('\'').Append(x.T.Replace("'", "''")).Append('\''); break;
                    case TK.Var: sb.Append('@').Append(x.T.Substring(1).ToLowerInvariant()); break;
                    case TK.Op: sb.Append(x.T == "!<" ? ">=" : x.T == "!>" ? "<=" : x.T); break;
                    default: sb.Append(x.T); break;
                }
            }
            return sb.ToString();
        }

        public static string Quote(string name) { return "\"" + name.Replace("\"", "\"\"") + "\""; }
    }
}
