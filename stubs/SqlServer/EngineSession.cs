// A stand-in for Microsoft SQL Server (not the real product): one connection's session, running batches, procedures and sp_executesql.
using System;
using System.Collections.Generic;
using System.Linq;

namespace SqlServerStandIn
{
    internal sealed class Var
    {
        public TType Type;
        public object Value;
    }

    internal sealed class Scope
    {
        public Dictionary<string, Var> Vars = new Dictionary<string, Var>(StringComparer.OrdinalIgnoreCase);
        public long ReturnValue;
        public SqlServerException Caught;
    }

    internal sealed class Arg
    {
        public string Name;
        public object Value;
        public bool Output, IsDefault;
        public Action<object> Write;
    }

    internal sealed class ReturnSignal : Exception { }
    internal sealed class BreakSignal : Exception { }
    internal sealed class ContinueSignal : Exception { }

    internal sealed class Session : ISession
    {
        const ushort CmdSelect = 0xC1, CmdInsert = 0xC3, CmdDelete = 0xC4, CmdUpdate = 0xC5;
        readonly Engine eng;
        object identity;
        long rowCount;
        int tranCount, nest;
        bool noCount, disposed;
        readonly HashSet<string> identityInsert = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        List<StatementResult> results;

        public Session(Engine engine) { eng = engine; }

        internal bool InTran { get { return tranCount > 0; } }

        // ---------------------------------------------------------------- ISession
        public BatchResult ExecuteBatch(string sql) { return Request(() => RunText(sql ?? "", new Scope())); }

        public BatchResult ExecuteRpc(string procName, List<Param> parameters) { return Request(() => Rpc(procName, parameters ?? new List<Param>())); }

        public void BeginTransaction() { Locked(BeginTran); }
        public void Commit() { Locked(() => { if (tranCount > 0) { eng.Exec("COMMIT"); tranCount = 0; } }); }
        public void Rollback() { Locked(() => { if (tranCount > 0) { tranCount = 0; eng.Exec("ROLLBACK"); } }); }

        public void Reset()
        {
            Locked(() =>
            {
                if (tranCount > 0) { tranCount = 0; eng.Exec("ROLLBACK"); }
                identity = null; rowCount = 0; noCount = false; identityInsert.Clear();
            });
        }

        public void Dispose()
        {
            if (disposed) return;
            disposed = true;
            try { Reset(); } catch (Exception) { }
        }

        void Locked(Action a)
        {
            eng.Acquire(this);
            try { a(); }
            finally { SyncTran(); eng.Release(this); }
        }

        BatchResult Request(Action a)
        {
            var br = new BatchResult();
            try { eng.Acquire(this); }
            catch (SqlServerException e) { br.Error = e; return br; }
            try { results = br.Results; nest = 0; a(); }
            catch (SqlServerException e) { br.Error = e; }
            catch (ReturnSignal) { }
            catch (BreakSignal) { br.Error = new SqlServerException(135, "Cannot use a BREAK statement outside the scope of a WHILE statement."); }
            catch (ContinueSignal) { br.Error = new SqlServerException(136, "Cannot use a CONTINUE statement outside the scope of a WHILE statement."); }
            catch (Exception e) { br.Error = new SqlServerException(50000, e.Message); }
            finally { results = null; SyncTran(); eng.Release(this); }
            return br;
        }

        void SyncTran() { if (tranCount > 0 && eng.AutoCommit) tranCount = 0; }

        void BeginTran() { if (tranCount == 0) eng.Exec("BEGIN"); tranCount++; }

        // ---------------------------------------------------------------- running text, RPCs, procedures
        void RunText(string sql, Scope sc)
        {
            if (++nest > 32) throw new SqlServerException(217, "Maximum stored procedure, function, trigger, or view nesting level exceeded (limit 32).");
            try
            {
                var stmts = Parser.ParseBatch(Lexer.Tokenize(sql));
                foreach (var s in stmts) ExecStmt(s, sc);
            }
            catch (ReturnSignal) { }
            finally { nest--; }
        }

        void Rpc(string procName, List<Param> ps)
        {
            string name = Parser.StripName(procName ?? "");
            Func<Param, Arg> toArg = p => new Arg { Name = string.IsNullOrEmpty(p.Name) ? null : p.Name, Value = Results.FromClr(p.Value), Output = p.Output, Write = v => p.Value = Results.ToClr(p.Type, v) };
            if (name.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase))
            {
                if (ps.Count == 0) throw new SqlServerException(201, "Procedure or function 'sp_executesql' expects parameter '@statement', which was not supplied.");
                ExecSql(Tsql.AnyText(Results.FromClr(ps[0].Value)), ps.Count > 1 ? Tsql.AnyText(Results.FromClr(ps[1].Value)) : null, ps.Skip(2).Select(toArg).ToList());
                return;
            }
            ExecProc(name, ps.Select(toArg).ToList());
        }

        void ExecSql(string stmt, string decl, List<Arg> args)
        {
            var sc = new Scope();
            var declared = new List<string>();
            var outs = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            if (!string.IsNullOrWhiteSpace(decl))
            {
                var declTokens = Lexer.Tokenize(decl);
                foreach (var item in Parser.SplitCommas(declTokens, 0, declTokens.Count))
                {
                    if (item.Count < 2 || item[0].K != TK.Var) throw Parser.Syntax(item.Count > 0 ? item[0] : null);
                    int j = 1;
                    if (item[j].Is("AS")) j++;
                    var v = new Var { Type = TType.Parse(Translator.ReadType(item, ref j)) };
                    if (item.Skip(j).Any(x => x.Is("OUT") || x.Is("OUTPUT"))) outs.Add(item[0].T);
                    sc.Vars[item[0].T] = v;
                    declared.Add(item[0].T);
                }
            }
            var given = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            var writes = new List<KeyValuePair<string, Arg>>();
            int k = 0;
            foreach (var a in args)
            {
                string target;
                if (a.Name != null)
                {
                    target = a.Name.StartsWith("@") ? a.Name : "@" + a.Name;
                    if (!sc.Vars.ContainsKey(target)) throw new SqlServerException(8145, target + " is not a parameter for procedure sp_executesql.");
                }
                else
                {
                    if (k >= declared.Count) throw new SqlServerException(8144, "Procedure or function sp_executesql has too many arguments specified.");
                    target = declared[k++];
                }
                given.Add(target);
                var v = sc.Vars[target];
                if (!a.IsDefault) v.Value = Tsql.Convert(v.Type, a.Value, -1, false);
                // An OUTPUT argument whose target is not declared OUTPUT is silently not written
                // back, whereas SQL Server rejects such a call with an error.
                if (a.Output && outs.Contains(target) && a.Write != null) writes.Add(new KeyValuePair<string, Arg>(target, a));
            }
            foreach (var d in declared)
                if (!given.Contains(d)) throw new SqlServerException(8178, "The parameterized query '(" + decl + ")" + stmt + "' expects the parameter '" + d + "', which was not supplied.");
            RunText(stmt ?? "", sc);
            foreach (var w in writes) w.Value.Write(sc.Vars[w.Key].Value);
        }

        long ExecProc(string name, List<Arg> args)
        {
            if (!eng.Procs.TryGetValue(name, out var p)) throw new SqlServerException(2812, "Could not find stored procedure '" + name + "'.");
            var sc = new Scope();
            foreach (var pp in p.Params) sc.Vars[pp.Name] = new Var { Type = pp.Type };
            var given = new Dictionary<ProcParam, Arg>();
            int k = 0;
            foreach (var a in args)
            {
                ProcParam pp;
                if (a.Name != null)
                {
                    string n = a.Name.StartsWith("@") ? a.Name : "@" + a.Name;
                    pp = p.Params.FirstOrDefault(x => x.Name.Equals(n, StringComparison.OrdinalIgnoreCase));
                    if (pp == null) throw new SqlServerException(8145, n + " is not a parameter for procedure " + p.Name + ".");
                }
                else
                {
                    if (k >= p.Params.Count) throw new SqlServerException(8144, "Procedure or function " + p.Name + " has too many arguments specified.");
                    pp = p.Params[k++];
                }
                // A parameter given twice keeps its last value, and positional arguments may
                // follow named ones; SQL Server rejects both forms with an error.
                given[pp] = a;
            }
            foreach (var pp in p.Params)
            {
                object value;
                if (given.TryGetValue(pp, out var a) && !a.IsDefault) value = a.Value;
                else if (pp.Default != null) value = Eval(pp.Default, new Scope());
                else throw new SqlServerException(201, "Procedure or function '" + p.Name + "' expects parameter '" + pp.Name + "', which was not supplied.");
                sc.Vars[pp.Name].Value = Tsql.Convert(pp.Type, value, -1, false);
            }
            bool savedNoCount = noCount;
            if (++nest > 32) throw new SqlServerException(217, "Maximum stored procedure, function, trigger, or view nesting level exceeded (limit 32).");
            try { foreach (var s in p.Body) ExecStmt(s, sc); }
            catch (ReturnSignal) { }
            finally { nest--; noCount = savedNoCount; }
            // As with sp_executesql, an OUTPUT argument for a parameter not declared OUTPUT is
            // skipped here rather than rejected as SQL Server does.
            foreach (var kv in given)
                if (kv.Value.Output && kv.Key.Output && kv.Value.Write != null) kv.Value.Write(sc.Vars[kv.Key.Name].Value);
            return sc.ReturnValue;
        }

        // ---------------------------------------------------------------- statements
        void ExecStmt(Stmt s, Scope sc)
        {
            switch (s)
            {
                case BlockStmt b:
                    foreach (var x in b.Body) ExecStmt(x, sc);
                    break;
                case IfStmt i:
                    if (Cond(i.Cond, sc)) ExecStmt(i.Then, sc);
                    else if (i.Else != null) ExecStmt(i.Else, sc);
                    break;
                case WhileStmt w:
                    while (Cond(w.Cond, sc))
                    {
                        try { ExecStmt(w.Body, sc); }
                        catch (BreakSignal) { break; }
                        catch (ContinueSignal) { }
                    }
                    break;
                case TryStmt ts:
                    // Caught is never cleared when the CATCH block ends, so the error functions
                    // and a bare THROW still see this error afterwards, where SQL Server gives
                    // NULL and refuses the rethrow outside a CATCH block.
                    try { ExecStmt(ts.Try, sc); }
                    catch (SqlServerException e) { sc.Caught = e; ExecStmt(ts.Catch, sc); }
                    break;
                case SimpleStmt ss:
                    ExecSimple(ss.T, sc);
                    break;
            }
        }

        void ExecSimple(List<Tok> t, Scope sc)
        {
            var first = t[0];
            switch (first.Upper)
            {
                case "SELECT": Select(t, sc); return;
                case "WITH": Query(t, sc, true); return;
                case "INSERT": case "UPDATE": case "DELETE": Dml(t, sc); return;
                case "DECLARE": Declare(t, sc); return;
                case "SET": SetStmt(t, sc); return;
                case "EXEC": case "EXECUTE": Exec(t, sc); return;
                case "CREATE": Create(t); return;
                case "ALTER":
                    if (t.Count > 1 && t[1].Is("TABLE")) eng.AlterTable(t, 2);
                    else if (t.Count > 1 && (t[1].Is("PROC") || t[1].Is("PROCEDURE"))) eng.CreateProc(t, 2, true);
                    else if (t.Count > 1 && t[1].Is("VIEW")) eng.CreateView(t, 2, true);
                    return;
                case "DROP": eng.Drop(t); return;
                case "TRUNCATE": eng.Truncate(t); return;
                case "BEGIN": BeginTran(); return;
                case "COMMIT":
                    if (tranCount == 0) throw new SqlServerException(3902, "The COMMIT TRANSACTION request has no corresponding BEGIN TRANSACTION.");
                    if (--tranCount == 0) eng.Exec("COMMIT");
                    return;
                case "ROLLBACK":
                    if (tranCount == 0) throw new SqlServerException(3903, "The ROLLBACK TRANSACTION request has no corresponding BEGIN TRANSACTION.");
                    tranCount = 0; eng.Exec("ROLLBACK");
                    return;
                case "RETURN":
                    if (t.Count > 1) sc.ReturnValue = Convert.ToInt64(Tsql.Convert(TType.Parse("int"), Eval(t.GetRange(1, t.Count - 1), sc)) ?? 0L);
                    throw new ReturnSignal();
                case "BREAK": throw new BreakSignal();
                case "CONTINUE": throw new ContinueSignal();
                case "RAISERROR": RaisError(t, sc); return;
                case "THROW":
                    if (t.Count == 1) { if (sc.Caught != null) throw sc.Caught; throw new SqlServerException(10704, "To rethrow an error, a THROW statement must be used inside a CATCH block."); }
                    {
                        var a = Parser.SplitCommas(t, 1, t.Count);
                        // Only the number and message are used; the state argument is never
                        // evaluated, while SQL Server carries it into the raised error.
                        throw new SqlServerException((int)Convert.ToInt64(Eval(a[0], sc)), Tsql.AnyText(Eval(a[1], sc)));
                    }
                // These statements are accepted and do nothing: PRINT sends no message, WAITFOR
                // does not wait, USE does not switch database, SAVE sets no savepoint and GOTO
                // does not jump, unlike SQL Server.
                case "PRINT": case "USE": case "GRANT": case "WAITFOR": case "SAVE": case "GOTO": return;
            }
            if (first.K == TK.LP) { Query(t, sc, false); return; }
            throw Parser.Syntax(first);
        }

        object Bind(string name, Scope sc)
        {
            switch (name.ToLowerInvariant())
            {
                case "@__identity": return identity;
                case "@__rowcount": return rowCount;
                case "@__trancount": return (long)tranCount;
                // The error value always reads 0 here, even at the start of a CATCH block, where
                // SQL Server's @@ERROR still holds the number of the error just raised.
                case "@__error": return 0L;
                case "@__error_message": return sc.Caught?.Message;
                case "@__error_number": return sc.Caught == null ? null : (object)(long)sc.Caught.Number;
                case "@__error_severity": return sc.Caught == null ? null : (object)(long)sc.Caught.Class;
                // The state always reads 1 while an error is caught, rather than the state the
                // error was raised with.
                case "@__error_state": return sc.Caught == null ? null : (object)1L;
            }
            if (sc.Vars.TryGetValue(name, out var v)) return v.Value;
            throw new SqlServerException(137, "Must declare the scalar variable \"" + name + "\".");
        }

        bool IdInsert(string table) { return identityInsert.Contains(table); }

        RawResult RunTokens(List<Tok> t, Scope sc, out Translated tr)
        {
            var scope = sc;
            tr = eng.Tr.Translate(t, IdInsert, n => scope.Vars.TryGetValue(n, out var v) ? v.Type : null);
            return eng.Run(tr.Sql, n => Bind(n, scope));
        }

        object Eval(List<Tok> expr, Scope sc)
        {
            var q = new List<Tok> { new Tok(TK.Ident, "SELECT") };
            q.AddRange(expr);
            var r = RunTokens(q, sc, out _);
            return r.Rows.Count > 0 && r.Rows[0].Length > 0 ? r.Rows[0][0] : null;
        }

        bool Cond(List<Tok> cond, Scope sc)
        {
            var q = new List<Tok> { new Tok(TK.Ident, "CASE"), new Tok(TK.Ident, "WHEN") };
            q.AddRange(cond);
            q.Add(new Tok(TK.Ident, "THEN")); q.Add(new Tok(TK.Num, "1")); q.Add(new Tok(TK.Ident, "ELSE")); q.Add(new Tok(TK.Num, "0")); q.Add(new Tok(TK.Ident, "END"));
            return Eval(q, sc) is long l && l == 1;
        }

        void Assign(Scope sc, string name, object value)
        {
            if (!sc.Vars.TryGetValue(name, out var v)) throw new SqlServerException(137, "Must declare the scalar variable \"" + name + "\".");
            v.Value = Tsql.Convert(v.Type, value, -1, false);
        }

        static int ListStart(List<Tok> t)
        {
            int i = 1;
            if (i < t.Count && (t[i].Is("DISTINCT") || t[i].Is("ALL"))) i++;
            if (i < t.Count && t[i].Is("TOP"))
            {
                i++;
                if (i < t.Count && t[i].K == TK.LP) i = Parser.Match(t, i) + 1; else i++;
                if (i < t.Count && t[i].Is("PERCENT")) i++;
                if (i + 1 < t.Count && t[i].Is("WITH") && t[i + 1].Is("TIES")) i += 2;
            }
            return i;
        }

        void Select(List<Tok> t, Scope sc)
        {
            int ls = ListStart(t);
            if (!(ls + 1 < t.Count && t[ls].K == TK.Var && t[ls + 1].K == TK.Op && t[ls + 1].T.EndsWith("=") && t[ls + 1].T != "<=" && t[ls + 1].T != ">=" && t[ls + 1].T != "!="))
            {
                Query(t, sc, false);
                return;
            }
            int le = ls, depth = 0;
            for (; le < t.Count; le++)
            {
                if (t[le].K == TK.LP) depth++;
                else if (t[le].K == TK.RP) depth--;
                else if (depth == 0 && (t[le].Is("FROM") || t[le].Is("WHERE") || t[le].Is("GROUP") || t[le].Is("ORDER") || t[le].Is("HAVING") ||
                         t[le].Is("UNION") || t[le].Is("OPTION") || t[le].Is("INTO") || t[le].Is("EXCEPT") || t[le].Is("INTERSECT"))) break;
            }
            var q = t.GetRange(0, ls);
            var targets = new List<string>();
            foreach (var item in Parser.SplitCommas(t, ls, le))
            {
                if (item.Count < 3 || item[0].K != TK.Var || item[1].K != TK.Op || !item[1].T.EndsWith("="))
                    throw new SqlServerException(141, "A SELECT statement that assigns a value to a variable must not be combined with data-retrieval operations.");
                if (targets.Count > 0) q.Add(new Tok(TK.Comma, ","));
                q.AddRange(AssignedExpr(item, 1));
                targets.Add(item[0].T);
            }
            q.AddRange(t.GetRange(le, t.Count - le));
            var r = RunTokens(q, sc, out _);
            if (r.Rows.Count > 0)
            {
                var last = r.Rows[r.Rows.Count - 1];
                for (int k = 0; k < targets.Count; k++) Assign(sc, targets[k], last[k]);
            }
            rowCount = r.Rows.Count;
        }

        void Query(List<Tok> t, Scope sc, bool maybeDml)
        {
            var r = RunTokens(t, sc, out var tr);
            if (maybeDml && r.Names.Count == 0)
            {
                results.Add(new StatementResult { RowsAffected = noCount ? -1 : r.Changes, CurCmd = CmdUpdate });
                rowCount = r.Changes;
                return;
            }
            var rs = Results.Build(r, tr.Names, tr.Hints);
            results.Add(new StatementResult { Result = rs, RowsAffected = rs.Rows.Count, CurCmd = CmdSelect });
            rowCount = rs.Rows.Count;
        }

        void Dml(List<Tok> t, Scope sc)
        {
            var r = RunTokens(t, sc, out var tr);
            long changes = r.Changes;
            ushort cmd = t[0].Is("INSERT") ? CmdInsert : t[0].Is("UPDATE") ? CmdUpdate : CmdDelete;
            if (cmd == CmdInsert && tr.InsertTable != null)
            {
                if (tr.InsertTable.Identity == null) identity = null;
                else if (changes > 0) identity = eng.LastRowId;
            }
            results.Add(new StatementResult { RowsAffected = noCount ? -1 : changes, CurCmd = cmd });
            rowCount = changes;
        }

        void Declare(List<Tok> t, Scope sc)
        {
            foreach (var item in Parser.SplitCommas(t, 1, t.Count))
            {
                if (item.Count < 2 || item[0].K != TK.Var) throw Parser.Syntax(item.Count > 0 ? item[0] : null);
                int j = 1;
                if (item[j].Is("AS")) j++;
                if (item[j].Is("TABLE") || item[j].Is("CURSOR")) throw new SqlServerException(50000, "DECLARE " + item[j].T + " is not supported by the SQL Server stand-in.");
                var v = new Var { Type = TType.Parse(Translator.ReadType(item, ref j)) };
                if (sc.Vars.ContainsKey(item[0].T))
                    throw new SqlServerException(134, "The variable name '" + item[0].T + "' has already been declared. Variable names must be unique within a query batch or stored procedure.");
                sc.Vars[item[0].T] = v;
                if (j < item.Count && item[j].IsOp("=")) v.Value = Tsql.Convert(v.Type, Eval(item.GetRange(j + 1, item.Count - j - 1), sc), -1, false);
                else if (j < item.Count) throw Parser.Syntax(item[j]);
            }
        }

        void SetStmt(List<Tok> t, Scope sc)
        {
            if (t.Count < 2) throw Parser.Syntax(null);
            if (t[1].K == TK.Var)
            {
                if (t.Count < 4 || t[2].K != TK.Op || !t[2].T.EndsWith("=")) throw Parser.Syntax(t.Count > 2 ? t[2] : null);
                Assign(sc, t[1].T, Eval(AssignedExpr(t, 2), sc));
                return;
            }
            string opt = t[1].Upper;
            if (opt == "NOCOUNT" && t.Count > 2) noCount = t[2].Is("ON");
            else if (opt == "IDENTITY_INSERT")
            {
                int i = 2;
                string table = Parser.ReadObjectName(t, ref i);
                var ti = eng.GetTable(table);
                if (ti == null) throw new SqlServerException(208, "Invalid object name '" + table + "'.");
                if (i < t.Count && t[i].Is("ON")) identityInsert.Add(ti.Name); else identityInsert.Remove(ti.Name);
            }
            // other SET options (ANSI_NULLS, QUOTED_IDENTIFIER, XACT_ABORT, TRANSACTION ISOLATION LEVEL, ...) are accepted
        }

        /// <summary>The value that "@v op= expr" gives @v, where t[op] is the operator and @v stands just before it: expr, or @v op (expr).</summary>
        static List<Tok> AssignedExpr(List<Tok> t, int op)
        {
            var expr = t.GetRange(op + 1, t.Count - op - 1);
            if (t[op].T == "=") return expr;
            var e = new List<Tok> { t[op - 1], new Tok(TK.Op, t[op].T.Substring(0, 1)), new Tok(TK.LP, "(") };
            e.AddRange(expr);
            e.Add(new Tok(TK.RP, ")"));
            return e;
        }

        void Create(List<Tok> t)
        {
            int j = 1;
            bool alter = false;
            if (j + 1 < t.Count && t[j].Is("OR") && t[j + 1].Is("ALTER")) { alter = true; j += 2; }
            if (j >= t.Count) throw Parser.Syntax(null);
            var w = t[j];
            // CREATE SCHEMA, DATABASE, LOGIN and USER are accepted without creating anything.
            if (w.Is("TABLE")) eng.CreateTable(t, j + 1);
            else if (w.Is("PROC") || w.Is("PROCEDURE")) eng.CreateProc(t, j + 1, alter);
            else if (w.Is("VIEW")) eng.CreateView(t, j + 1, alter);
            else if (w.Is("INDEX") || w.Is("UNIQUE") || w.Is("CLUSTERED") || w.Is("NONCLUSTERED")) eng.CreateIndex(t, j);
            else if (w.Is("SCHEMA") || w.Is("DATABASE") || w.Is("LOGIN") || w.Is("USER")) { }
            else if (w.Is("SYNONYM"))
            {
                // schemas share one namespace here, so a synonym is served where its last name is its object's
                int k = j + 1;
                string name = Parser.ReadObjectName(t, ref k);
                if (k >= t.Count || !t[k].Is("FOR")) throw Parser.Syntax(k < t.Count ? t[k] : null);
                k++;
                if (!string.Equals(name, Parser.ReadObjectName(t, ref k), StringComparison.OrdinalIgnoreCase))
                    throw new SqlServerException(50000, "CREATE SYNONYM under another name is not supported by the SQL Server stand-in.");
            }
            else throw new SqlServerException(50000, "CREATE " + w.T.ToUpperInvariant() + " is not supported by the SQL Server stand-in.");
        }

        void RaisError(List<Tok> t, Scope sc)
        {
            int s = 1, e = t.Count;
            if (s < e && t[s].K == TK.LP) { e = Parser.Match(t, s); s++; }
            var a = Parser.SplitCommas(t, s, e);
            if (a.Count == 0) throw Parser.Syntax(null);
            object m = Eval(a[0], sc);
            long sev = a.Count > 1 ? Convert.ToInt64(Eval(a[1], sc) ?? 16L) : 16;
            string msg = Tsql.AnyText(m) ?? "";
            int k = 3;
            // Each placeholder is replaced by the argument's plain text with width and flags
            // ignored, while SQL Server formats the value according to them.
            msg = System.Text.RegularExpressions.Regex.Replace(msg, "%[-+ 0#]*\\d*[sdiuxXo]", x => k < a.Count ? Tsql.AnyText(Eval(a[k++], sc)) ?? "(null)" : x.Value);
            // Messages of severity 10 or lower are dropped instead of being returned to the client
            // as SQL Server does, a numeric first argument becomes the error number itself without
            // any message lookup, and the state argument is never read.
            if (sev > 10) throw new SqlServerException(m is long l ? (int)l : 50000, msg) { Class = (byte)Math.Min(sev, 25) };
        }

        void Exec(List<Tok> t, Scope sc)
        {
            int i = 1;
            if (i < t.Count && t[i].K == TK.LP)
            {
                int m = Parser.Match(t, i);
                string sql = Tsql.AnyText(Eval(t.GetRange(i + 1, m - i - 1), sc)) ?? "";
                RunText(sql, new Scope());
                return;
            }
            string retVar = null;
            if (i + 1 < t.Count && t[i].K == TK.Var && t[i + 1].IsOp("=")) { retVar = t[i].T; i += 2; }
            if (i >= t.Count) throw Parser.Syntax(null);
            string name;
            if (t[i].K == TK.Var) name = Parser.StripName(Tsql.AnyText(Bind(t[i++].T, sc)) ?? "");
            else name = Parser.ReadObjectName(t, ref i);
            var args = new List<Arg>();
            foreach (var item in Parser.SplitCommas(t, i, t.Count))
            {
                if (item.Count == 0) continue;
                var a = new Arg();
                int j = 0;
                if (item[0].K == TK.Var && item.Count > 1 && item[1].IsOp("=")) { a.Name = item[0].T; j = 2; }
                int end = item.Count;
                if (end > j && (item[end - 1].Is("OUTPUT") || item[end - 1].Is("OUT"))) { a.Output = true; end--; }
                var vt = item.GetRange(j, end - j);
                if (vt.Count == 1 && vt[0].Is("DEFAULT")) a.IsDefault = true;
                else if (vt.Count == 1 && vt[0].K == TK.Var)
                {
                    string vn = vt[0].T;
                    a.Value = Bind(vn, sc);
                    if (a.Output) a.Write = v => Assign(sc, vn, v);
                }
                else if (vt.Count == 1 && vt[0].K == TK.Ident && !vt[0].Is("NULL")) a.Value = vt[0].T;
                else a.Value = Eval(vt, sc);
                args.Add(a);
            }
            long ret;
            if (name.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase))
            {
                if (args.Count == 0) throw new SqlServerException(201, "Procedure or function 'sp_executesql' expects parameter '@statement', which was not supplied.");
                ExecSql(Tsql.AnyText(args[0].Value), args.Count > 1 ? Tsql.AnyText(args[1].Value) : null, args.Skip(2).ToList());
                ret = 0;
            }
            else ret = ExecProc(name, args);
            if (retVar != null) Assign(sc, retVar, ret);
        }
    }
}
