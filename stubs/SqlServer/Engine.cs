// A stand-in for Microsoft SQL Server (not the real product): the SQL engine over one in-memory SQLite database.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using Microsoft.Data.Sqlite;
using SQLitePCL;

namespace SqlServerStandIn
{
    internal sealed class ColInfo
    {
        public string Name;
        public TType Type;
        public bool Identity;
    }

    internal sealed class TableInfo
    {
        public string Name;
        public bool IsView;
        public List<ColInfo> Columns = new List<ColInfo>();
        public ColInfo Identity;
    }

    internal sealed class ProcParam
    {
        public string Name;
        public TType Type;
        public bool Output;
        public List<Tok> Default;
    }

    internal sealed class ProcInfo
    {
        public string Name;
        public List<ProcParam> Params = new List<ProcParam>();
        public List<Stmt> Body;
    }

    /// <summary>The rows and metadata of one SQLite statement.</summary>
    internal sealed class RawResult
    {
        public List<string> Names = new List<string>();
        public List<string> Decls = new List<string>();
        public List<bool> Direct = new List<bool>();
        public List<object[]> Rows = new List<object[]>();
        public long Changes;
    }

    public sealed class Engine : IEngine, IDisposable
    {
        readonly SqliteConnection conn;
        internal readonly sqlite3 Db;
        internal readonly Translator Tr;
        internal readonly Dictionary<string, TableInfo> Tables = new Dictionary<string, TableInfo>(StringComparer.OrdinalIgnoreCase);
        internal readonly Dictionary<string, ProcInfo> Procs = new Dictionary<string, ProcInfo>(StringComparer.OrdinalIgnoreCase);
        readonly Dictionary<string, long> objectIds = new Dictionary<string, long>(StringComparer.OrdinalIgnoreCase);
        long nextObjectId = 245575913;
        readonly object gate = new object();
        Session owner;
        int ownerDepth;

        public Engine()
        {
            conn = new SqliteConnection("Data Source=:memory:");
            conn.Open();
            Db = conn.Handle;
            try { raw.sqlite3_db_config(Db, raw.SQLITE_DBCONFIG_DQS_DML, 0, out int _); raw.sqlite3_db_config(Db, raw.SQLITE_DBCONFIG_DQS_DDL, 0, out int _); } catch (Exception) { }
            Tr = new Translator(this);
            Tsql.Register(conn, this);
            conn.CreateCollation(TextCollation, Tsql.CompareText);
            conn.CreateCollation(DateCollation, Tsql.CompareDt);
        }

        /// <summary>Collations: text as SQL Server's default (case-insensitive, trailing spaces ignored); datetimes in time order whatever their text form.</summary>
        internal const string TextCollation = "TSQL_CI", DateCollation = "TSQL_DT";

        public void Dispose()
        {
            lock (gate) { conn.Dispose(); }
        }

        public void RunScript(string text)
        {
            using (var s = new Session(this))
            {
                int n = 0;
                foreach (var batch in Lexer.SplitGo(text))
                {
                    n++;
                    var r = s.ExecuteBatch(batch);
                    if (r.Error != null)
                    {
                        string head = batch.Trim();
                        if (head.Length > 80) head = head.Substring(0, 80) + "...";
                        throw new SqlServerException(r.Error.Number, r.Error.Message + " (script batch " + n + ": " + head.Replace('\n', ' ') + ")");
                    }
                }
            }
        }

        public ISession OpenSession() { return new Session(this); }

        // ---------------------------------------------------------------- exclusive use
        internal void Acquire(Session s)
        {
            // One session at a time owns the whole engine, re-entrantly by depth, and keeps it
            // while its transaction is open; other sessions wait up to 60 seconds and then get
            // error 1222. SQL Server instead runs sessions side by side under row, page or table
            // locks and, with the default LOCK_TIMEOUT of -1, waits without limit.
            lock (gate)
            {
                var until = DateTime.UtcNow.AddSeconds(60);
                while (owner != null && owner != s)
                {
                    var left = until - DateTime.UtcNow;
                    if (left <= TimeSpan.Zero || !Monitor.Wait(gate, left))
                        if (owner != null && owner != s) throw new SqlServerException(1222, "Lock request time out period exceeded.");
                }
                owner = s;
                ownerDepth++;
            }
        }

        internal void Release(Session s)
        {
            lock (gate)
            {
                if (owner != s) return;
                ownerDepth--;
                if (ownerDepth <= 0 && !s.InTran) { owner = null; ownerDepth = 0; Monitor.PulseAll(gate); }
            }
        }

        // ---------------------------------------------------------------- metadata
        internal bool IsTable(string name) { return name != null && Tables.ContainsKey(name); }
        internal TableInfo GetTable(string name) { return name != null && Tables.TryGetValue(name, out var t) ? t : null; }

        internal object ObjectId(string name)
        {
            name = Parser.StripName(name);
            if (name.StartsWith("#") && !Tables.ContainsKey(name)) return null;
            if (!Tables.ContainsKey(name) && !Procs.ContainsKey(name)) return null;
            if (!objectIds.TryGetValue(name, out long id)) { id = nextObjectId += 16; objectIds[name] = id; }
            return id;
        }

        // ---------------------------------------------------------------- SQLite
        internal RawResult Run(string sql, Func<string, object> bind)
        {
            var res = new RawResult();
            int rc = raw.sqlite3_prepare_v2(Db, sql, out sqlite3_stmt stmt, out string tail);
            if (rc != raw.SQLITE_OK) { stmt?.Dispose(); throw MapError(raw.sqlite3_errmsg(Db).utf8_to_string(), sql); }
            using (stmt)
            {
                if (stmt == null) return res;
                int np = raw.sqlite3_bind_parameter_count(stmt);
                for (int i = 1; i <= np; i++)
                {
                    string name = raw.sqlite3_bind_parameter_name(stmt, i).utf8_to_string();
                    object v = bind == null ? null : bind(name);
                    if (v == null) raw.sqlite3_bind_null(stmt, i);
                    else if (v is long l) raw.sqlite3_bind_int64(stmt, i, l);
                    else if (v is double d) raw.sqlite3_bind_double(stmt, i, d);
                    else if (v is byte[] b) raw.sqlite3_bind_blob(stmt, i, b);
                    else raw.sqlite3_bind_text(stmt, i, v.ToString());
                }
                int nc = raw.sqlite3_column_count(stmt);
                for (int c = 0; c < nc; c++)
                {
                    res.Names.Add(raw.sqlite3_column_name(stmt, c).utf8_to_string());
                    res.Decls.Add(raw.sqlite3_column_decltype(stmt, c).utf8_to_string());
                    string origin = null;
                    try { origin = raw.sqlite3_column_origin_name(stmt, c).utf8_to_string(); } catch (Exception) { }
                    res.Direct.Add(origin != null);
                }
                while ((rc = raw.sqlite3_step(stmt)) == raw.SQLITE_ROW)
                {
                    var row = new object[nc];
                    for (int c = 0; c < nc; c++)
                    {
                        switch (raw.sqlite3_column_type(stmt, c))
                        {
                            case raw.SQLITE_INTEGER: row[c] = raw.sqlite3_column_int64(stmt, c); break;
                            case raw.SQLITE_FLOAT: row[c] = raw.sqlite3_column_double(stmt, c); break;
                            case raw.SQLITE_TEXT: row[c] = raw.sqlite3_column_text(stmt, c).utf8_to_string(); break;
                            case raw.SQLITE_BLOB: row[c] = raw.sqlite3_column_blob(stmt, c).ToArray(); break;
                            default: row[c] = null; break;
                        }
                    }
                    res.Rows.Add(row);
                }
                if (rc != raw.SQLITE_DONE) throw MapError(raw.sqlite3_errmsg(Db).utf8_to_string(), sql);
                res.Changes = raw.sqlite3_changes(Db);
            }
            return res;
        }

        internal void Exec(string sql) { Run(sql, null); }
        internal long LastRowId { get { return raw.sqlite3_last_insert_rowid(Db); } }
        internal bool AutoCommit { get { return raw.sqlite3_get_autocommit(Db) != 0; } }

        static string Between(string s, string a, string b)
        {
            int i = s.IndexOf(a, StringComparison.Ordinal);
            if (i < 0) return null;
            i += a.Length;
            int j = b == null ? -1 : s.IndexOf(b, i, StringComparison.Ordinal);
            return j < 0 ? s.Substring(i) : s.Substring(i, j - i);
        }

        /// <summary>
        /// Only the SQLite messages matched below get a SQL Server error number. Any other message
        /// becomes error 50000 carrying the SQLite text, where SQL Server would raise its own
        /// numbered error for the same fault.
        /// </summary>
        internal static SqlServerException MapError(string msg, string sql)
        {
            msg = msg ?? "unknown error";
            int mark = msg.IndexOf(Tsql.ErrMark, StringComparison.Ordinal);
            if (mark >= 0)
            {
                var parts = msg.Substring(mark).Split(Tsql.ErrMark[0]);
                if (parts.Length >= 3 && int.TryParse(parts[1], out int num)) return new SqlServerException(num, string.Join(Tsql.ErrMark, parts, 2, parts.Length - 2));
            }
            string x;
            int hint = msg.IndexOf(" - should this be", StringComparison.Ordinal);
            if (hint >= 0) msg = msg.Substring(0, hint).Replace("\"", "");
            if ((x = Between(msg, "no such table: ", null)) != null) return new SqlServerException(208, "Invalid object name '" + x.Replace("main.", "") + "'.");
            if ((x = Between(msg, "no such column: ", null)) != null) return new SqlServerException(207, "Invalid column name '" + x.Substring(x.LastIndexOf('.') + 1) + "'.");
            if ((x = Between(msg, "ambiguous column name: ", null)) != null) return new SqlServerException(209, "Ambiguous column name '" + x.Substring(x.LastIndexOf('.') + 1) + "'.");
            if ((x = Between(msg, "near \"", "\": syntax error")) != null) return new SqlServerException(Translator.IsKeyword(x) ? 156 : 102, "Incorrect syntax near " + (Translator.IsKeyword(x) ? "the keyword " : "") + "'" + x + "'.");
            if (msg.Contains("incomplete input")) return new SqlServerException(102, "Incorrect syntax near the end of the statement.");
            // Every UNIQUE failure, whether it comes from a primary key, a UNIQUE constraint or a
            // unique index, is reported as error 2627 on a primary key named PK_ plus the table.
            // SQL Server names the actual constraint and reports unique index violations as error
            // 2601.
            if ((x = Between(msg, "UNIQUE constraint failed: ", null)) != null)
            {
                string table = x.Split('.')[0];
                return new SqlServerException(2627, "Violation of PRIMARY KEY constraint 'PK_" + table + "'. Cannot insert duplicate key in object 'dbo." + table + "'.");
            }
            if ((x = Between(msg, "NOT NULL constraint failed: ", null)) != null)
            {
                var p = x.Split('.');
                return new SqlServerException(515, "Cannot insert the value NULL into column '" + p[p.Length - 1] + "', table 'dbo." + p[0] + "'; column does not allow nulls. INSERT fails.");
            }
            if ((x = Between(msg, "no such function: ", null)) != null) return new SqlServerException(195, "'" + x.Replace("tsql_", "") + "' is not a recognized built-in function name.");
            if ((x = Between(msg, "wrong number of arguments to function ", "(")) != null) return new SqlServerException(174, "The " + x.Replace("tsql_", "") + " function requires a different number of arguments.");
            if (msg.Contains("values were supplied") || msg.Contains(" values for ")) return new SqlServerException(213, "Column name or number of supplied values does not match table definition.");
            if (msg.Contains("do not have the same number of result columns")) return new SqlServerException(205, "All queries combined using a UNION, INTERSECT or EXCEPT operator must have an equal number of expressions in their target lists.");
            if (msg.Contains("sub-select returns")) return new SqlServerException(116, "Only one expression can be specified in the select list when the subquery is not introduced with EXISTS.");
            if ((x = Between(msg, "table ", " already exists")) != null) return new SqlServerException(2714, "There is already an object named '" + x.Trim('"') + "' in the database.");
            if (msg.Contains("misuse of aggregate") || msg.Contains("misuse of window function")) return new SqlServerException(147, "An aggregate may not appear in the WHERE clause unless it is in a subquery contained in a HAVING clause or a select list. (" + msg + ")");
            if (msg.Contains("a GROUP BY clause is required")) return new SqlServerException(8120, "Column is invalid in the select list because it is not contained in either an aggregate function or the GROUP BY clause.");
            return new SqlServerException(50000, msg);
        }

        // ---------------------------------------------------------------- DDL
        internal void CreateTable(List<Tok> t, int i)
        {
            string name = Parser.ReadObjectName(t, ref i);
            if (Tables.ContainsKey(name) || Procs.ContainsKey(name)) throw new SqlServerException(2714, "There is already an object named '" + name + "' in the database.");
            if (i >= t.Count || t[i].K != TK.LP) throw Parser.Syntax(i < t.Count ? t[i] : null);
            int close = Parser.Match(t, i);
            var ti = new TableInfo { Name = name };
            var defs = new List<string>();
            var extra = new List<string>();
            List<string> pk = null;
            var pkCols = new List<ColInfo>();
            foreach (var item0 in Parser.SplitCommas(t, i + 1, close))
            {
                var item = item0;
                if (item.Count == 0) continue;
                if (item[0].Is("CONSTRAINT")) item = item.GetRange(2, item.Count - 2);
                if (item[0].Is("PRIMARY") || item[0].Is("UNIQUE"))
                {
                    int lp = item.FindIndex(x => x.K == TK.LP);
                    if (lp < 0) continue;
                    var cols = new List<string>();
                    for (int k = lp + 1; k < item.Count && item[k].K != TK.RP; k++) if (item[k].IsName && !item[k].Is("ASC") && !item[k].Is("DESC")) cols.Add(item[k].T);
                    if (item[0].Is("PRIMARY")) pk = cols;
                    else extra.Add("UNIQUE (" + string.Join(", ", cols.Select(Translator.Quote)) + ")");
                    continue;
                }
                // Foreign keys and table CHECK constraints are skipped here, as are REFERENCES and
                // CHECK clauses on a column below, so this stub never enforces them, whereas SQL
                // Server rejects rows that break them.
                if (item[0].Is("FOREIGN") || item[0].Is("CHECK") || item[0].Is("INDEX") || item[0].Is("PERIOD")) continue;
                var col = new ColInfo { Name = item[0].T };
                int j = 1;
                if (j < item.Count && item[j].Is("AS")) { col.Type = TType.Parse("sql_variant"); ti.Columns.Add(col); defs.Add(Translator.Quote(col.Name)); continue; }
                col.Type = TType.Parse(Translator.ReadType(item, ref j));
                bool notNull = false, isPk = false, unique = false;
                string def = null, collate = null;
                while (j < item.Count)
                {
                    var x = item[j];
                    // The seed and increment in parentheses are skipped and the column becomes an
                    // SQLite AUTOINCREMENT rowid, so numbering follows SQLite's rowid rules, while
                    // SQL Server honours IDENTITY(seed, increment).
                    if (x.Is("IDENTITY")) { col.Identity = true; j++; if (j < item.Count && item[j].K == TK.LP) j = Parser.Match(item, j) + 1; }
                    else if (x.Is("NOT") && j + 1 < item.Count && item[j + 1].Is("NULL")) { notNull = true; j += 2; }
                    else if (x.Is("NOT") && j + 1 < item.Count && item[j + 1].Is("FOR")) j += 3;
                    else if (x.Is("PRIMARY")) { isPk = true; j += 2; }
                    else if (x.Is("UNIQUE")) { unique = true; j++; }
                    else if (x.Is("CONSTRAINT")) j += 2;
                    else if (x.Is("DEFAULT"))
                    {
                        j++;
                        int s = j;
                        if (j < item.Count && item[j].K == TK.LP) j = Parser.Match(item, j) + 1;
                        else if (j + 1 < item.Count && item[j].K == TK.Ident && item[j + 1].K == TK.LP) j = Parser.Match(item, j + 1) + 1;
                        else if (j < item.Count && item[j].K == TK.Op) j += 2;
                        else j++;
                        def = Tr.TranslateExpr(item.GetRange(s, Math.Min(j, item.Count) - s)).Substring(7);
                    }
                    else if (x.Is("COLLATE") && j + 1 < item.Count)
                    {
                        string cn = item[j + 1].T;
                        collate = cn.IndexOf("_CS", StringComparison.OrdinalIgnoreCase) >= 0 || cn.EndsWith("_BIN", StringComparison.OrdinalIgnoreCase) || cn.EndsWith("_BIN2", StringComparison.OrdinalIgnoreCase) ? "BINARY" : TextCollation;
                        j += 2;
                    }
                    else if (x.Is("REFERENCES"))
                    {
                        j++;
                        Parser.ReadObjectName(item, ref j);
                        if (j < item.Count && item[j].K == TK.LP) j = Parser.Match(item, j) + 1;
                        while (j < item.Count && item[j].Is("ON"))
                        {
                            j += 2;
                            if (j < item.Count && (item[j].Is("NO") || item[j].Is("SET"))) j += 2; else j++;
                        }
                    }
                    else if (x.Is("CHECK")) { j++; if (j < item.Count && item[j].K == TK.LP) j = Parser.Match(item, j) + 1; }
                    else if (x.K == TK.LP) j = Parser.Match(item, j) + 1;
                    else j++;
                }
                // A second IDENTITY column in the same table silently loses its identity here; SQL
                // Server refuses to create such a table.
                if (col.Identity && ti.Identity == null) ti.Identity = col; else col.Identity = false;
                if (isPk) pkCols.Add(col);
                var sb = new StringBuilder(Translator.Quote(col.Name)).Append(' ').Append(DeclFor(col));
                if (col.Identity) sb.Append(" PRIMARY KEY AUTOINCREMENT");
                if (notNull) sb.Append(" NOT NULL");
                if (unique) sb.Append(" UNIQUE");
                if (def != null) sb.Append(" DEFAULT (").Append(def).Append(')');
                if (col.Type.Cat == "str") sb.Append(" COLLATE ").Append(collate ?? TextCollation);
                if (col.Type.Cat == "dt") sb.Append(" COLLATE ").Append(DateCollation);
                ti.Columns.Add(col);
                defs.Add(sb.ToString());
            }
            if (pk == null && pkCols.Count > 0) pk = pkCols.Select(c => c.Name).ToList();
            if (pk != null && pk.Count > 0)
            {
                if (ti.Identity == null) extra.Insert(0, "PRIMARY KEY (" + string.Join(", ", pk.Select(Translator.Quote)) + ")");
                else if (!(pk.Count == 1 && pk[0].Equals(ti.Identity.Name, StringComparison.OrdinalIgnoreCase))) extra.Insert(0, "UNIQUE (" + string.Join(", ", pk.Select(Translator.Quote)) + ")");
            }
            defs.AddRange(extra);
            Exec("CREATE TABLE " + Translator.Quote(name) + " (" + string.Join(", ", defs) + ")");
            Tables[name] = ti;
            ObjectId(name);
            CreateTriggers(ti);
        }

        static string DeclFor(ColInfo c)
        {
            if (c.Identity) return "integer";
            var t = c.Type;
            switch (t.Cat)
            {
                case "int": case "bit": case "dt": case "time": case "float": return t.Base;
                // This declared type gives the column SQLite's REAL affinity, so numeric values
                // are kept as binary floating point rather than as SQL Server's exact decimal.
                case "dec": return "real " + t.Name;
                case "bin": return "blob";
                case "str":
                    if (t.Base.Contains("char") || t.Base.Contains("text")) return t.Len > 0 ? t.Base + "(" + t.Len + ")" : t.Base;
                    return "nvarchar";
                default: return "";
            }
        }

        /// <summary>Triggers that store values as SQL Server would convert them into the column's type ('True' into bit, text into datetime, ...).</summary>
        void CreateTriggers(TableInfo ti)
        {
            string q = Translator.Quote(ti.Name);
            Exec("DROP TRIGGER IF EXISTS " + Translator.Quote("__tsql_ins_" + ti.Name));
            Exec("DROP TRIGGER IF EXISTS " + Translator.Quote("__tsql_upd_" + ti.Name));
            var cols = ti.Columns.Where(c => !c.Identity && (c.Type.Cat != "str" || c.Type.Len > 0) && c.Type.Cat != "bin" && c.Type.Base != "sql_variant").ToList();
            if (cols.Count == 0) return;
            string set = string.Join(", ", cols.Select(c => Translator.Quote(c.Name) + " = tsql_store('" + c.Type.Name + "', " + Translator.Quote(c.Name) + ")"));
            Exec("CREATE TRIGGER " + Translator.Quote("__tsql_ins_" + ti.Name) + " AFTER INSERT ON " + q + " BEGIN UPDATE " + q + " SET " + set + " WHERE rowid = NEW.rowid; END");
            Exec("CREATE TRIGGER " + Translator.Quote("__tsql_upd_" + ti.Name) + " AFTER UPDATE OF " + string.Join(", ", cols.Select(c => Translator.Quote(c.Name))) + " ON " + q +
                 " BEGIN UPDATE " + q + " SET " + set + " WHERE rowid = NEW.rowid; END");
        }

        internal void AlterTable(List<Tok> t, int i)
        {
            string name = Parser.ReadObjectName(t, ref i);
            var ti = GetTable(name);
            if (ti == null) throw new SqlServerException(4902, "Cannot find the object \"" + name + "\" because it does not exist or you do not have permissions.");
            if (i < t.Count && t[i].Is("ADD") && !(i + 1 < t.Count && (t[i + 1].Is("CONSTRAINT") || t[i + 1].Is("PRIMARY") || t[i + 1].Is("FOREIGN") || t[i + 1].Is("UNIQUE") || t[i + 1].Is("CHECK") || t[i + 1].Is("DEFAULT"))))
            {
                foreach (var item in Parser.SplitCommas(t, i + 1, t.Count))
                {
                    var col = new ColInfo { Name = item[0].T };
                    int j = 1;
                    col.Type = TType.Parse(Translator.ReadType(item, ref j));
                    var sb = new StringBuilder(Translator.Quote(col.Name)).Append(' ').Append(DeclFor(col));
                    for (; j < item.Count; j++)
                    {
                        if (item[j].Is("DEFAULT") && j + 1 < item.Count)
                        {
                            int s = j + 1, e = item[s].K == TK.LP ? Parser.Match(item, s) + 1 : item[s].K == TK.Op ? s + 2 : s + 1;
                            sb.Append(" DEFAULT (").Append(Tr.TranslateExpr(item.GetRange(s, e - s)).Substring(7)).Append(')');
                            j = e - 1;
                        }
                    }
                    if (col.Type.Cat == "str") sb.Append(" COLLATE ").Append(TextCollation);
                    if (col.Type.Cat == "dt") sb.Append(" COLLATE ").Append(DateCollation);
                    Exec("ALTER TABLE " + Translator.Quote(ti.Name) + " ADD COLUMN " + sb);
                    ti.Columns.Add(col);
                }
                CreateTriggers(ti);
            }
            else if (i + 1 < t.Count && t[i].Is("DROP") && t[i + 1].Is("COLUMN"))
            {
                foreach (var item in Parser.SplitCommas(t, i + 2, t.Count))
                {
                    Exec("ALTER TABLE " + Translator.Quote(ti.Name) + " DROP COLUMN " + Translator.Quote(item[0].T));
                    ti.Columns.RemoveAll(c => c.Name.Equals(item[0].T, StringComparison.OrdinalIgnoreCase));
                }
                CreateTriggers(ti);
            }
            // other ALTER TABLE forms (constraints) are accepted and ignored
        }

        internal void CreateIndex(List<Tok> t, int i)
        {
            bool unique = false;
            while (i < t.Count && !t[i].Is("INDEX")) { if (t[i].Is("UNIQUE")) unique = true; i++; }
            i++;
            string name = t[i++].T;
            if (i >= t.Count || !t[i].Is("ON")) throw Parser.Syntax(i < t.Count ? t[i] : null);
            i++;
            string table = Parser.ReadObjectName(t, ref i);
            if (!IsTable(table)) throw new SqlServerException(1088, "Cannot find the object \"" + table + "\" because it does not exist or you do not have permissions.");
            int m = Parser.Match(t, i);
            var cols = Parser.SplitCommas(t, i + 1, m).Select(c => Translator.Quote(c[0].T) + (c.Count > 1 && c[1].Is("DESC") ? " DESC" : ""));
            Exec("CREATE " + (unique ? "UNIQUE " : "") + "INDEX " + Translator.Quote(table + "__" + name) + " ON " + Translator.Quote(table) + " (" + string.Join(", ", cols) + ")");
        }

        internal void CreateView(List<Tok> t, int i, bool alter)
        {
            string name = Parser.ReadObjectName(t, ref i);
            while (i < t.Count && !t[i].Is("AS")) i++;
            var sel = t.GetRange(i + 1, t.Count - i - 1);
            while (sel.Count > 0 && sel[sel.Count - 1].K == TK.Semi) sel.RemoveAt(sel.Count - 1);
            string sql = Tr.Translate(sel).Sql;
            // ALTER VIEW on a name that does not exist simply creates the view in this stub, while
            // SQL Server fails with an invalid object name error.
            if (alter && Tables.ContainsKey(name)) { Exec("DROP VIEW " + Translator.Quote(name)); Tables.Remove(name); }
            if (Tables.ContainsKey(name) || Procs.ContainsKey(name)) throw new SqlServerException(2714, "There is already an object named '" + name + "' in the database.");
            Exec("CREATE VIEW " + Translator.Quote(name) + " AS " + sql);
            Tables[name] = new TableInfo { Name = name, IsView = true };
            ObjectId(name);
        }

        internal void CreateProc(List<Tok> t, int i, bool alter)
        {
            string name = Parser.ReadObjectName(t, ref i);
            if (i + 1 < t.Count && t[i].K == TK.Semi && t[i + 1].K == TK.Num) i += 2;
            var p = new ProcInfo { Name = name };
            bool paren = i < t.Count && t[i].K == TK.LP;
            if (paren) i++;
            while (i < t.Count && t[i].K == TK.Var)
            {
                var pp = new ProcParam { Name = t[i++].T };
                if (i < t.Count && t[i].Is("AS")) i++;
                pp.Type = TType.Parse(Translator.ReadType(t, ref i));
                while (i < t.Count && !(t[i].K == TK.Comma || t[i].K == TK.RP || t[i].Is("AS") || t[i].Is("WITH")))
                {
                    if (t[i].IsOp("="))
                    {
                        int s = ++i;
                        if (i < t.Count && t[i].K == TK.Op) i++;
                        i++;
                        pp.Default = t.GetRange(s, i - s);
                    }
                    else { if (t[i].Is("OUT") || t[i].Is("OUTPUT")) pp.Output = true; i++; }
                }
                if (p.Params.Any(x => x.Name.Equals(pp.Name, StringComparison.OrdinalIgnoreCase)))
                    throw new SqlServerException(134, "The variable name '" + pp.Name + "' has already been declared. Variable names must be unique within a query batch or stored procedure.");
                p.Params.Add(pp);
                if (i < t.Count && t[i].K == TK.Comma) i++;
            }
            if (paren && i < t.Count && t[i].K == TK.RP) i++;
            while (i < t.Count && !t[i].Is("AS")) i++;
            if (i >= t.Count) throw Parser.Syntax(null);
            p.Body = Parser.ParseBatch(t.GetRange(i + 1, t.Count - i - 1));
            if (!alter && (Procs.ContainsKey(name) || Tables.ContainsKey(name))) throw new SqlServerException(2714, "There is already an object named '" + name + "' in the database.");
            if (alter && !Procs.ContainsKey(name) && !(t[1].Is("OR"))) throw new SqlServerException(208, "Invalid object name '" + name + "'.");
            Procs[name] = p;
            ObjectId(name);
        }

        internal void Drop(List<Tok> t)
        {
            int i = 1;
            string kind = t[i++].Upper;
            bool ifExists = false;
            if (i + 1 < t.Count && t[i].Is("IF") && t[i + 1].Is("EXISTS")) { ifExists = true; i += 2; }
            foreach (var item in Parser.SplitCommas(t, i, t.Count))
            {
                int k = 0;
                string name = Parser.ReadObjectName(item, ref k);
                switch (kind)
                {
                    case "TABLE":
                    case "VIEW":
                        var ti = GetTable(name);
                        if (ti == null || ti.IsView != (kind == "VIEW"))
                        {
                            if (ifExists) continue;
                            throw new SqlServerException(3701, "Cannot drop the " + kind.ToLowerInvariant() + " '" + name + "', because it does not exist or you do not have permission.");
                        }
                        Exec("DROP " + kind + " " + Translator.Quote(ti.Name));
                        Tables.Remove(name);
                        objectIds.Remove(name);
                        break;
                    case "PROC":
                    case "PROCEDURE":
                        if (!Procs.Remove(name))
                        {
                            if (ifExists) continue;
                            throw new SqlServerException(3701, "Cannot drop the procedure '" + name + "', because it does not exist or you do not have permission.");
                        }
                        objectIds.Remove(name);
                        break;
                    case "INDEX":
                        string table = null;
                        if (k < item.Count && item[k].Is("ON")) { k++; table = Parser.ReadObjectName(item, ref k); }
                        else if (item.Count >= 3 && item[item.Count - 2].K == TK.Dot) { table = item[item.Count - 3].T; }
                        Exec("DROP INDEX " + (ifExists ? "IF EXISTS " : "") + Translator.Quote((table ?? "") + "__" + name));
                        break;
                    default:
                        break; // DROP FUNCTION/TRIGGER/...: nothing to drop here
                }
            }
        }

        internal void Truncate(List<Tok> t)
        {
            int i = 2;
            string name = Parser.ReadObjectName(t, ref i);
            var ti = GetTable(name);
            if (ti == null) throw new SqlServerException(4701, "Cannot find the object \"" + name + "\" because it does not exist or you do not have permissions.");
            Exec("DELETE FROM " + Translator.Quote(ti.Name));
            try { Exec("DELETE FROM sqlite_sequence WHERE name = '" + ti.Name.Replace("'", "''") + "'"); } catch (SqlServerException) { }
        }
    }
}
