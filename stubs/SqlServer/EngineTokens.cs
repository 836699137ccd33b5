// A stand-in for Microsoft SQL Server (not the real product): the T-SQL tokenizer and statement parser.
using System;
using System.Collections.Generic;
using System.Text;

namespace SqlServerStandIn
{
    internal enum TK { Ident, QIdent, Str, Num, Var, SysVar, Op, LP, RP, Comma, Dot, Semi, Raw }

    /// <summary>A T-SQL token. T is the name (without brackets), the string content, the number, the operator or raw SQLite text.</summary>
    internal sealed class Tok
    {
        public TK K;
        public string T;
        public Tok(TK k, string t) { K = k; T = t; }
        public bool Is(string word) { return K == TK.Ident && string.Equals(T, word, StringComparison.OrdinalIgnoreCase); }
        public bool IsOp(string op) { return K == TK.Op && T == op; }
        public bool IsName { get { return K == TK.Ident || K == TK.QIdent; } }
        public string Upper { get { return K == TK.Ident ? T.ToUpperInvariant() : ""; } }
        public override string ToString() { return K == TK.Str ? "'" + T + "'" : T; }
        public static Tok Raw(string s) { return new Tok(TK.Raw, s); }
    }

    internal static class Lexer
    {
        public static List<Tok> Tokenize(string s)
        {
            var list = new List<Tok>();
            int i = 0, n = s.Length;
            while (i < n)
            {
                char c = s[i];
                if (char.IsWhiteSpace(c)) { i++; continue; }
                if (c == '-' && i + 1 < n && s[i + 1] == '-') { while (i < n && s[i] != '\n') i++; continue; }
                if (c == '/' && i + 1 < n && s[i + 1] == '*')
                {
                    int depth = 0;
                    while (i < n)
                    {
                        if (s[i] == '/' && i + 1 < n && s[i + 1] == '*') { depth++; i += 2; }
                        else if (s[i] == '*' && i + 1 < n && s[i + 1] == '/') { depth--; i += 2; if (depth == 0) break; }
                        else i++;
                    }
                    continue;
                }
                // An N prefix is dropped, so N'abc' gives the same string token as 'abc'; in SQL
                // Server the prefix makes the literal nvarchar rather than varchar.
                if ((c == 'N' || c == 'n') && i + 1 < n && s[i + 1] == '\'') { i++; c = '\''; }
                if (c == '\'')
                {
                    var sb = new StringBuilder();
                    int start = i++;
                    while (true)
                    {
                        if (i >= n) throw new SqlServerException(105, "Unclosed quotation mark after the character string '" + s.Substring(start + 1) + "'.");
                        if (s[i] == '\'') { if (i + 1 < n && s[i + 1] == '\'') { sb.Append('\''); i += 2; continue; } i++; break; }
                        sb.Append(s[i++]);
                    }
                    list.Add(new Tok(TK.Str, sb.ToString()));
                    continue;
                }
                // Double quotes always delimit an identifier in this stub, unlike SQL Server,
                // where they delimit a string literal while SET QUOTED_IDENTIFIER is OFF.
                if (c == '[' || c == '"')
                {
                    char close = c == '[' ? ']' : '"';
                    var sb = new StringBuilder();
                    i++;
                    while (true)
                    {
                        if (i >= n) throw new SqlServerException(105, "Unclosed quotation mark after the character string '" + sb + "'.");
                        if (s[i] == close) { if (i + 1 < n && s[i + 1] == close) { sb.Append(close); i += 2; continue; } i++; break; }
                        sb.Append(s[i++]);
                    }
                    // Neither bracketed nor plain identifiers are checked for length in this stub,
                    // unlike SQL Server, which rejects an identifier longer than 128 characters
                    // with error 103.
                    list.Add(new Tok(TK.QIdent, sb.ToString()));
                    continue;
                }
                if (char.IsDigit(c) || (c == '.' && i + 1 < n && char.IsDigit(s[i + 1])))
                {
                    int start = i;
                    if (c == '0' && i + 1 < n && (s[i + 1] == 'x' || s[i + 1] == 'X'))
                    {
                        i += 2;
                        while (i < n && Uri.IsHexDigit(s[i])) i++;
                        list.Add(new Tok(TK.Num, s.Substring(start, i - start)));
                        continue;
                    }
                    while (i < n && char.IsDigit(s[i])) i++;
                    if (i < n && s[i] == '.') { i++; while (i < n && char.IsDigit(s[i])) i++; }
                    if (i < n && (s[i] == 'e' || s[i] == 'E'))
                    {
                        int j = i + 1;
                        if (j < n && (s[j] == '+' || s[j] == '-')) j++;
                        if (j < n && char.IsDigit(s[j])) { i = j; while (i < n && char.IsDigit(s[i])) i++; }
                    }
                    list.Add(new Tok(TK.Num, s.Substring(start, i - start)));
                    continue;
                }
                if (c == '@')
                {
                    int start = i;
                    bool sys = i + 1 < n && s[i + 1] == '@';
                    i += sys ? 2 : 1;
                    while (i < n && IsIdentChar(s[i])) i++;
                    list.Add(new Tok(sys ? TK.SysVar : TK.Var, s.Substring(start, i - start)));
                    continue;
                }
                if (IsIdentStart(c))
                {
                    int start = i;
                    while (i < n && IsIdentChar(s[i])) i++;
                    list.Add(new Tok(TK.Ident, s.Substring(start, i - start)));
                    continue;
                }
                switch (c)
                {
                    case '(': list.Add(new Tok(TK.LP, "(")); i++; continue;
                    case ')': list.Add(new Tok(TK.RP, ")")); i++; continue;
                    case ',': list.Add(new Tok(TK.Comma, ",")); i++; continue;
                    case '.': list.Add(new Tok(TK.Dot, ".")); i++; continue;
                    case ';': list.Add(new Tok(TK.Semi, ";")); i++; continue;
                }
                if (i + 1 < n)
                {
                    string two = s.Substring(i, 2);
                    if (two == "<>" || two == "!=" || two == ">=" || two == "<=" || two == "!<" || two == "!>" ||
                        two == "+=" || two == "-=" || two == "*=" || two == "/=" || two == "%=" || two == "|=" || two == "&=" || two == "^=")
                    {
                        list.Add(new Tok(TK.Op, two)); i += 2; continue;
                    }
                }
                list.Add(new Tok(TK.Op, c.ToString()));
                i++;
            }
            return list;
        }

        static bool IsIdentStart(char c) { return char.IsLetter(c) || c == '_' || c == '#' || c > 0x7f && !char.IsWhiteSpace(c) && !char.IsPunctuation(c) && !char.IsSymbol(c); }
        static bool IsIdentChar(char c) { return char.IsLetterOrDigit(c) || c == '_' || c == '#' || c == '$' || c == '@' || c > 0x7f && !char.IsWhiteSpace(c) && !char.IsPunctuation(c) && !char.IsSymbol(c); }

        /// <summary>Splits a script into batches on lines that hold only GO.</summary>
        public static List<string> SplitGo(string text)
        {
            var batches = new List<string>();
            var sb = new StringBuilder();
            foreach (var raw in text.Replace("\r\n", "\n").Split('\n'))
            {
                string line = raw.Trim();
                // A line such as "GO 5" ends the batch just as plain GO does, and its count is
                // thrown away, so the batch comes back once; sqlcmd and SSMS instead run the batch
                // that many times.
                if (line.Equals("GO", StringComparison.OrdinalIgnoreCase) || line.StartsWith("GO ", StringComparison.OrdinalIgnoreCase) && line.Substring(3).Trim().Length > 0 && char.IsDigit(line.Substring(3).Trim()[0]))
                {
                    if (sb.ToString().Trim().Length > 0) batches.Add(sb.ToString());
                    sb.Clear();
                    continue;
                }
                sb.Append(raw).Append('\n');
            }
            if (sb.ToString().Trim().Length > 0) batches.Add(sb.ToString());
            return batches;
        }
    }

    internal abstract class Stmt { }
    internal sealed class SimpleStmt : Stmt { public List<Tok> T; }
    internal sealed class BlockStmt : Stmt { public List<Stmt> Body = new List<Stmt>(); }
    internal sealed class IfStmt : Stmt { public List<Tok> Cond; public Stmt Then, Else; }
    internal sealed class WhileStmt : Stmt { public List<Tok> Cond; public Stmt Body; }
    internal sealed class TryStmt : Stmt { public BlockStmt Try, Catch; }

    /// <summary>Splits a batch into statements (by ';' and by statement-starting keywords) and builds IF/WHILE/BEGIN..END blocks.</summary>
    internal static class Parser
    {
        static readonly HashSet<string> StartWords = new HashSet<string>(StringComparer.OrdinalIgnoreCase) {
            "SELECT", "INSERT", "UPDATE", "DELETE", "DECLARE", "SET", "EXEC", "EXECUTE", "IF", "WHILE", "BEGIN", "END", "ELSE",
            "CREATE", "DROP", "ALTER", "RETURN", "PRINT", "COMMIT", "ROLLBACK", "TRUNCATE", "USE", "RAISERROR", "THROW",
            "BREAK", "CONTINUE", "MERGE", "SAVE", "GOTO", "WAITFOR", "GRANT" };

        public static bool IsStartWord(Tok t) { return t.K == TK.Ident && StartWords.Contains(t.T); }

        public static List<Stmt> ParseBatch(List<Tok> t)
        {
            int i = 0;
            var list = ParseList(t, ref i, false);
            if (i < t.Count) throw Syntax(t[i]);
            return list;
        }

        public static SqlServerException Syntax(Tok t)
        {
            if (t == null) return new SqlServerException(102, "Incorrect syntax near the end of the statement.");
            if (t.K == TK.Ident && (StartWords.Contains(t.T) || Translator.IsKeyword(t.T)))
                return new SqlServerException(156, "Incorrect syntax near the keyword '" + t.T + "'.");
            return new SqlServerException(102, "Incorrect syntax near '" + t.T + "'.");
        }

        static List<Stmt> ParseList(List<Tok> t, ref int i, bool untilEnd)
        {
            var list = new List<Stmt>();
            while (true)
            {
                while (i < t.Count && t[i].K == TK.Semi) i++;
                if (i >= t.Count) break;
                if (t[i].Is("END") || t[i].Is("ELSE")) { if (untilEnd && t[i].Is("END")) break; throw Syntax(t[i]); }
                list.Add(ParseOne(t, ref i));
            }
            return list;
        }

        static Stmt ParseOne(List<Tok> t, ref int i)
        {
            while (i < t.Count && t[i].K == TK.Semi) i++;
            if (i >= t.Count) throw Syntax(null);
            var first = t[i];
            Tok next = i + 1 < t.Count ? t[i + 1] : null;
            if (first.Is("BEGIN") && !(next != null && (next.Is("TRAN") || next.Is("TRANSACTION") || next.Is("DISTRIBUTED"))))
            {
                if (next != null && next.Is("TRY"))
                {
                    i += 2;
                    var ts = new TryStmt { Try = new BlockStmt(), Catch = new BlockStmt() };
                    ts.Try.Body = ParseList(t, ref i, true);
                    Expect(t, ref i, "END"); Expect(t, ref i, "TRY");
                    while (i < t.Count && t[i].K == TK.Semi) i++;
                    Expect(t, ref i, "BEGIN"); Expect(t, ref i, "CATCH");
                    ts.Catch.Body = ParseList(t, ref i, true);
                    Expect(t, ref i, "END"); Expect(t, ref i, "CATCH");
                    return ts;
                }
                i++;
                var b = new BlockStmt { Body = ParseList(t, ref i, true) };
                Expect(t, ref i, "END");
                return b;
            }
            if (first.Is("IF") || first.Is("WHILE"))
            {
                i++;
                int ce = FindCondEnd(t, i);
                if (ce == i) throw Syntax(ce < t.Count ? t[ce] : null);
                var cond = t.GetRange(i, ce - i);
                i = ce;
                var body = ParseOne(t, ref i);
                if (first.Is("WHILE")) return new WhileStmt { Cond = cond, Body = body };
                var st = new IfStmt { Cond = cond, Then = body };
                int j = i;
                while (j < t.Count && t[j].K == TK.Semi) j++;
                if (j < t.Count && t[j].Is("ELSE")) { i = j + 1; st.Else = ParseOne(t, ref i); }
                return st;
            }
            int e = FindStmtEnd(t, i);
            var s = new SimpleStmt { T = t.GetRange(i, e - i) };
            i = e;
            return s;
        }

        static void Expect(List<Tok> t, ref int i, string word)
        {
            if (i >= t.Count) throw Syntax(null);
            if (!t[i].Is(word)) throw Syntax(t[i]);
            i++;
        }

        static int FindCondEnd(List<Tok> t, int i)
        {
            int depth = 0, cases = 0;
            for (int j = i; j < t.Count; j++)
            {
                var x = t[j];
                if (x.K == TK.LP) depth++;
                else if (x.K == TK.RP) depth--;
                else if (depth == 0)
                {
                    if (x.Is("CASE")) cases++;
                    else if (x.Is("END") && cases > 0) cases--;
                    else if (cases == 0 && (IsStartWord(x) || x.K == TK.Semi)) return j;
                }
            }
            return t.Count;
        }

        public static int FindStmtEnd(List<Tok> t, int i)
        {
            string kind = t[i].Upper;
            if (kind == "CREATE" || kind == "ALTER")
            {
                int j = i + 1;
                if (j + 1 < t.Count && t[j].Is("OR") && t[j + 1].Is("ALTER")) j += 2;
                // CREATE PROCEDURE, FUNCTION, TRIGGER or VIEW takes every token to the end of the
                // batch as one statement wherever it stands, so "SELECT 1 CREATE VIEW v AS ..."
                // parses; SQL Server raises error 111 when such a statement is not the first in
                // its batch.
                if (j < t.Count && (t[j].Is("PROC") || t[j].Is("PROCEDURE") || t[j].Is("FUNCTION") || t[j].Is("TRIGGER") || t[j].Is("VIEW"))) return t.Count;
            }
            bool setSeen = false, selSeen = false, valuesSeen = false;
            int depth = 0, cases = 0;
            for (int j = i + 1; j < t.Count; j++)
            {
                var x = t[j];
                if (x.K == TK.LP) { depth++; continue; }
                if (x.K == TK.RP) { depth--; continue; }
                if (depth > 0) continue;
                if (x.K == TK.Semi) return j;
                if (x.K != TK.Ident) continue;
                if (x.Is("CASE")) { cases++; continue; }
                if (x.Is("END")) { if (cases > 0) { cases--; continue; } return j; }
                if (x.Is("VALUES")) { valuesSeen = true; continue; }
                if (cases > 0 || !IsStartWord(x)) continue;
                string w = x.Upper;
                var prev = t[j - 1];
                if (w == "SELECT")
                {
                    if (prev.Is("UNION") || prev.Is("ALL") || prev.Is("EXCEPT") || prev.Is("INTERSECT")) continue;
                    if (kind == "INSERT" && !selSeen && !valuesSeen) { selSeen = true; continue; }
                    if (kind == "WITH") { kind = "SELECT"; continue; }
                }
                if (w == "SET" && kind == "UPDATE" && !setSeen) { setSeen = true; continue; }
                if ((w == "EXEC" || w == "EXECUTE") && kind == "INSERT" && !selSeen && !valuesSeen) { selSeen = true; continue; }
                if (kind == "WITH" && (w == "INSERT" || w == "UPDATE" || w == "DELETE")) { kind = w; continue; }
                return j;
            }
            return t.Count;
        }

        /// <summary>Index of the RP matching the LP at i (or t.Count if unmatched).</summary>
        public static int Match(List<Tok> t, int i)
        {
            int depth = 0;
            for (int j = i; j < t.Count; j++)
            {
                if (t[j].K == TK.LP) depth++;
                else if (t[j].K == TK.RP) { depth--; if (depth == 0) return j; }
            }
            throw new SqlServerException(102, "Incorrect syntax near '('.");
        }

        /// <summary>Splits t[s..e) on commas at paren depth 0.</summary>
        public static List<List<Tok>> SplitCommas(List<Tok> t, int s, int e)
        {
            var res = new List<List<Tok>>();
            int depth = 0, start = s;
            for (int j = s; j < e; j++)
            {
                if (t[j].K == TK.LP) depth++;
                else if (t[j].K == TK.RP) depth--;
                else if (t[j].K == TK.Comma && depth == 0) { res.Add(t.GetRange(start, j - start)); start = j + 1; }
            }
            if (e > start) res.Add(t.GetRange(start, e - start));
            return res;
        }

        /// <summary>Reads [db.][schema.]name at i; returns the last part.</summary>
        public static string ReadObjectName(List<Tok> t, ref int i)
        {
            if (i >= t.Count || !(t[i].IsName)) throw Syntax(i < t.Count ? t[i] : null);
            string name = t[i++].T;
            while (i + 1 < t.Count && t[i].K == TK.Dot)
            {
                if (t[i + 1].K == TK.Dot) { i++; continue; }
                if (!t[i + 1].IsName) break;
                // Only the last part is kept, so db.dbo.t, dbo.t, db..t and t all give t; SQL
                // Server uses the database and schema parts to resolve the object instead of
                // discarding them.
                name = t[i + 1].T;
                i += 2;
            }
            return name;
        }

        public static string StripName(string name)
        {
            var toks = Lexer.Tokenize(name);
            int i = 0;
            return toks.Count == 0 ? name : ReadObjectName(toks, ref i);
        }
    }
}
