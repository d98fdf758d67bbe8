// Stand-in for Microsoft SQL Server (for testing and running the library here; not the real product).
// TSql.cs: the T-SQL side: tokens, declared types, statement parsing and translation of statements to SQLite.

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace SqlServerStandIn
{
    /// <summary>An error reported to the client as a TDS ERROR token (SqlException on the client).</summary>
    public sealed class SqlError : Exception
    {
        public readonly int Number;
        public readonly byte Class;
        public SqlError(int number, string message, byte cls = 16) : base(message) { Number = number; Class = cls; }
        public static SqlError Syntax(string near) => new SqlError(102, "Incorrect syntax near '" + near + "'.", 15);
    }

    public enum K { Word, QIdent, Str, Num, Var, Op }

    public sealed class Tok
    {
        public K Kind;
        public string Text;   // Word: as written; QIdent: name without quotes; Str: content; Num/Op/Var: as written
        public int Line;
        public Tok(K kind, string text, int line = 0) { Kind = kind; Text = text; Line = line; }
        public bool Is(string word) => Kind == K.Word && string.Equals(Text, word, StringComparison.OrdinalIgnoreCase);
        public bool IsOp(string op) => Kind == K.Op && Text == op;
        public bool IsName => (Kind == K.Word && !TSql.Reserved.Contains(Text)) || Kind == K.QIdent;
        public override string ToString() => Kind == K.Str ? "'" + Text + "'" : Text;
    }

    /// <summary>A declared T-SQL type: nvarchar(20), decimal(10,3), datetime ...</summary>
    public sealed class SqlType
    {
        public string Name;      // lower case: nvarchar, int, datetime, ...
        public int Length;       // characters/bytes; -1 = max; 0 = not given
        public int Precision, Scale;

        public static readonly SqlType Int = new SqlType { Name = "int" };
        public static readonly SqlType BigInt = new SqlType { Name = "bigint" };
        public static readonly SqlType Float = new SqlType { Name = "float" };
        public static readonly SqlType DateTime = new SqlType { Name = "datetime" };
        public static readonly SqlType Bit = new SqlType { Name = "bit" };
        public static readonly SqlType NVarCharMax = new SqlType { Name = "nvarchar", Length = -1 };
        public static SqlType NVarChar(int n) => new SqlType { Name = "nvarchar", Length = n };

        /// <summary>
        /// Only nvarchar and varchar count as text here; char, nchar, text and ntext, which SQL
        /// Server also treats as character types, are not classed as text.
        /// </summary>
        public bool IsText => Name is "nvarchar" or "varchar";
        public bool IsDateTime => Name == "datetime";
        public bool IsBit => Name == "bit";
        public bool IsInteger => Name is "int" or "bigint";
        public bool IsApprox => Name == "float";
        public bool IsExact => Name == "decimal";
        public bool IsNumeric => IsInteger || IsApprox || IsExact || IsBit;

        /// <summary>The declared type as kept in the SQLite schema (SQLite keeps it verbatim and reports it back; MAX is written 2147483647).</summary>
        public string Decl()
        {
            string n = Name.ToUpperInvariant();
            if (Name == "decimal")
                return n + "(" + (Precision == 0 ? 18 : Precision) + "," + Scale + ")";
            if (Name is "nvarchar" or "varchar")
                return n + "(" + (Length < 0 ? "2147483647" : (Length == 0 ? "1" : Length.ToString(CultureInfo.InvariantCulture))) + ")";
            return n;
        }

        public override string ToString() => Decl().ToLowerInvariant();

        public static SqlType Parse(string decl)
        {
            if (string.IsNullOrWhiteSpace(decl)) return null;
            var toks = TSql.Lex(decl);
            int i = 0;
            return Parse(toks, ref i);
        }

        public static SqlType Parse(List<Tok> t, ref int i)
        {
            if (i >= t.Count || !(t[i].Kind == K.Word || t[i].Kind == K.QIdent)) throw SqlError.Syntax(i < t.Count ? t[i].Text : "end of input");
            var st = new SqlType { Name = t[i].Text.ToLowerInvariant() };
            i++;
            if (i < t.Count && t[i].IsOp("("))
            {
                i++;
                var args = new List<int>();
                while (i < t.Count && !t[i].IsOp(")"))
                {
                    if (t[i].Is("max")) args.Add(-1);
                    else if (t[i].Kind == K.Num) { int a = int.Parse(t[i].Text, CultureInfo.InvariantCulture); args.Add(a == int.MaxValue ? -1 : a); }   // SQLite keeps MAX as 2147483647
                    else if (!t[i].IsOp(",")) throw SqlError.Syntax(t[i].Text);
                    i++;
                }
                if (i >= t.Count) throw SqlError.Syntax(st.Name);
                i++;
                if (st.Name == "decimal") { st.Precision = args.Count > 0 ? args[0] : 18; st.Scale = args.Count > 1 ? args[1] : 0; }
                else if (args.Count > 0) st.Length = args[0];
            }
            else
            {
                if (st.Name == "decimal") { st.Precision = 18; st.Scale = 0; }
                // Without a length, varchar and nvarchar get 1 here in every context. SQL Server
                // gives 1 only in declarations, and 30 in CAST and CONVERT.
                if (st.Name is "nvarchar" or "varchar") st.Length = 1;
            }
            return st;
        }

        /// <summary>Maps a declared type reported by SQLite (the T-SQL names of sql/) to a type.</summary>
        public static SqlType FromDecl(string decl)
        {
            if (string.IsNullOrEmpty(decl)) return null;
            SqlType t;
            try { t = Parse(decl); } catch (SqlError) { return null; }
            // Any type other than nvarchar, varchar, int, bigint, float, decimal, bit and datetime
            // gives null here. This covers char, date and money, which SQL Server knows.
            if (t.IsText || t.IsNumeric || t.IsDateTime) return t;
            return null;
        }
    }

    public static class TSql
    {
        public static readonly HashSet<string> Reserved = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "select","from","where","and","or","not","in","is","null","like","escape","between","exists","as","on","join","left","right",
            "inner","outer","full","cross","group","by","order","having","union","all","except","intersect","distinct","top","percent",
            "insert","into","values","update","set","delete","case","when","then","else","end","begin","return","declare","if","while",
            "exec","execute","create","drop","alter","table","view","procedure","proc","asc","desc","collate","primary","key","default",
            "identity","output","out","with","print","truncate","commit","rollback","tran","transaction","go","use","constraint",
            "unique","references","foreign","check","index","clustered","nonclustered","nocount","goto","break","continue","raiserror"
        };

        static readonly HashSet<string> StatementStarts = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "select","insert","update","delete","set","declare","if","begin","create","else","end"
        };

        // ------------------------------------------------------------------ lexer
        public static List<Tok> Lex(string s)
        {
            var list = new List<Tok>();
            int i = 0, line = 1, n = s.Length;
            while (i < n)
            {
                char c = s[i];
                if (c == '\n') { line++; i++; continue; }
                if (char.IsWhiteSpace(c)) { i++; continue; }
                if (c == '-' && i + 1 < n && s[i + 1] == '-') { while (i < n && s[i] != '\n') i++; continue; }
                if (c == '/' && i + 1 < n && s[i + 1] == '*')
                {
                    int depth = 0;
                    while (i < n)
                    {
                        if (i + 1 < n && s[i] == '/' && s[i + 1] == '*') { depth++; i += 2; }
                        else if (i + 1 < n && s[i] == '*' && s[i + 1] == '/') { depth--; i += 2; if (depth == 0) break; }
                        else { if (s[i] == '\n') line++; i++; }
                    }
                    if (depth > 0) throw new SqlError(113, "Missing end comment mark '*/'.", 15);
                    continue;
                }
                if ((c == 'N' || c == 'n') && i + 1 < n && s[i + 1] == '\'') { i++; c = '\''; }
                if (c == '\'')
                {
                    var sb = new StringBuilder();
                    int start = i++;
                    while (true)
                    {
                        if (i >= n) throw new SqlError(105, "Unclosed quotation mark after the character string '" + s.Substring(start + 1) + "'.", 15);
                        if (s[i] == '\'') { if (i + 1 < n && s[i + 1] == '\'') { sb.Append('\''); i += 2; continue; } i++; break; }
                        if (s[i] == '\n') line++;
                        sb.Append(s[i++]);
                    }
                    list.Add(new Tok(K.Str, sb.ToString(), line));
                    continue;
                }
                if (c == '[' || c == '"')
                {
                    char close = c == '[' ? ']' : '"';
                    var sb = new StringBuilder();
                    i++;
                    while (true)
                    {
                        if (i >= n) throw new SqlError(105, "Unclosed quotation mark after the character string '" + sb + "'.", 15);
                        if (s[i] == close) { if (i + 1 < n && s[i + 1] == close) { sb.Append(close); i += 2; continue; } i++; break; }
                        sb.Append(s[i++]);
                    }
                    list.Add(new Tok(K.QIdent, sb.ToString(), line));
                    continue;
                }
                // Binary constants are not recognized here. 0x1F lexes as the number 0 followed by
                // the word x1F, while SQL Server reads a binary literal.
                if (char.IsDigit(c) || (c == '.' && i + 1 < n && char.IsDigit(s[i + 1])))
                {
                    int start = i;
                    while (i < n && char.IsDigit(s[i])) i++;
                    if (i < n && s[i] == '.') { i++; while (i < n && char.IsDigit(s[i])) i++; }
                    if (i < n && (s[i] == 'e' || s[i] == 'E') && i + 1 < n && (char.IsDigit(s[i + 1]) || ((s[i + 1] == '+' || s[i + 1] == '-') && i + 2 < n && char.IsDigit(s[i + 2]))))
                    {
                        i += 2;
                        while (i < n && char.IsDigit(s[i])) i++;
                    }
                    list.Add(new Tok(K.Num, s.Substring(start, i - start), line));
                    continue;
                }
                if (c == '@')
                {
                    int start = i++;
                    while (i < n && (char.IsLetterOrDigit(s[i]) || s[i] == '_' || s[i] == '#' || s[i] == '$' || s[i] == '@')) i++;
                    list.Add(new Tok(K.Var, s.Substring(start, i - start), line));
                    continue;
                }
                if (char.IsLetter(c) || c == '_' || c == '#')
                {
                    int start = i;
                    while (i < n && (char.IsLetterOrDigit(s[i]) || s[i] == '_' || s[i] == '#' || s[i] == '$' || s[i] == '@')) i++;
                    list.Add(new Tok(K.Word, s.Substring(start, i - start), line));
                    continue;
                }
                if (i + 1 < n)
                {
                    string two = s.Substring(i, 2);
                    if (two is "<>" or "!=" or "<=" or ">=" or "!<" or "!>" or "||")
                    {
                        list.Add(new Tok(K.Op, two, line));
                        i += 2;
                        continue;
                    }
                }
                if ("=<>+-*/%(),;.&|^~".IndexOf(c) >= 0) { list.Add(new Tok(K.Op, c.ToString(), line)); i++; continue; }
                throw SqlError.Syntax(c.ToString());
            }
            return list;
        }

        /// <summary>Splits a script into batches at lines holding only GO; each with the line it starts on.</summary>
        public static List<(string Text, int Line)> SplitGo(string script)
        {
            var batches = new List<(string, int)>();
            var sb = new StringBuilder();
            int line = 0, start = 1;
            foreach (var raw in script.Replace("\r\n", "\n").Split('\n'))
            {
                line++;
                // Only a line holding GO alone ends a batch here. A line such as GO 2, which
                // sqlcmd takes as a separator with a repeat count, stays inside the batch text.
                if (raw.Trim().Equals("GO", StringComparison.OrdinalIgnoreCase))
                {
                    if (sb.ToString().Trim().Length > 0) batches.Add((sb.ToString(), start));
                    sb.Clear();
                    start = line + 1;
                }
                else sb.Append(raw).Append('\n');
            }
            if (sb.ToString().Trim().Length > 0) batches.Add((sb.ToString(), start));
            return batches;
        }

        public static int Close(List<Tok> t, int open)
        {
            int depth = 0;
            for (int i = open; i < t.Count; i++)
            {
                if (t[i].IsOp("(")) depth++;
                else if (t[i].IsOp(")")) { depth--; if (depth == 0) return i; }
            }
            throw SqlError.Syntax("(");
        }

        /// <summary>Splits t[from..to) at commas of depth 0.</summary>
        public static List<List<Tok>> SplitCommas(List<Tok> t, int from, int to)
        {
            var parts = new List<List<Tok>>();
            var cur = new List<Tok>();
            int depth = 0;
            for (int i = from; i < to; i++)
            {
                if (t[i].IsOp("(")) depth++;
                else if (t[i].IsOp(")")) depth--;
                if (depth == 0 && t[i].IsOp(",")) { parts.Add(cur); cur = new List<Tok>(); continue; }
                cur.Add(t[i]);
            }
            if (cur.Count > 0 || parts.Count > 0) parts.Add(cur);
            return parts;
        }

        /// <summary>Reads [db.][owner.]name and returns the last part.</summary>
        public static string ReadObjectName(List<Tok> t, ref int i)
        {
            if (i >= t.Count || !(t[i].Kind == K.Word || t[i].Kind == K.QIdent)) throw SqlError.Syntax(i < t.Count ? t[i].Text : "end of input");
            string name = t[i++].Text;
            while (i + 1 < t.Count && t[i].IsOp(".") && (t[i + 1].Kind == K.Word || t[i + 1].Kind == K.QIdent || t[i + 1].IsOp(".")))
            {
                i++;
                if (t[i].IsOp(".")) continue;
                name = t[i++].Text;
            }
            return name;
        }

        public static string Quote(string s) => "'" + s.Replace("'", "''") + "'";
        public static string QuoteId(string s) => "\"" + s.Replace("\"", "\"\"") + "\"";

        // ------------------------------------------------------------------ statements
        public abstract class Stmt { public int Line; }
        public sealed class Dml : Stmt { public List<Tok> T; public string Kind; }            // SELECT/INSERT/UPDATE/DELETE
        public sealed class SelectAssign : Stmt { public List<(string Var, List<Tok> Expr)> Items; public List<Tok> Rest; }
        public sealed class SetVar : Stmt { public string Var; public List<Tok> Expr; }
        public sealed class SetOption : Stmt { public List<Tok> T; }
        public sealed class Declare : Stmt { public List<(string Var, SqlType Type, List<Tok> Init)> Vars; }
        public sealed class If : Stmt { public List<Tok> Cond; public Stmt Then, Else; }
        public sealed class Block : Stmt { public List<Stmt> Body = new List<Stmt>(); }
        public sealed class Ddl : Stmt { public List<Tok> T; public string Kind; }            // CREATE TABLE/VIEW
        public sealed class CreateProc : Stmt { public Proc Proc; }

        public sealed class ProcParam { public string Name; public SqlType Type; public List<Tok> Default; public bool Output; }
        public sealed class Proc
        {
            public string Name; public List<ProcParam> Params = new List<ProcParam>(); public Block Body; public string Source;
        }

        public sealed class Parser
        {
            readonly List<Tok> t;
            int i;
            public Parser(List<Tok> tokens) { t = tokens; }
            Tok Peek(int k = 0) => i + k < t.Count ? t[i + k] : null;
            bool At(string w) => Peek() != null && Peek().Is(w);
            SqlError Err() => SqlError.Syntax(Peek()?.Text ?? "end of input");

            public List<Stmt> ParseBatch()
            {
                var list = new List<Stmt>();
                while (true)
                {
                    while (Peek() != null && Peek().IsOp(";")) i++;
                    if (Peek() == null) break;
                    list.Add(ParseStatement());
                }
                return list;
            }

            public Stmt ParseStatement()
            {
                while (Peek() != null && Peek().IsOp(";")) i++;
                var p = Peek();
                if (p == null) throw Err();
                int line = p.Line;
                Stmt s = ParseStatementCore();
                s.Line = line;
                return s;
            }

            Stmt ParseStatementCore()
            {
                var p = Peek();
                if (p.Is("begin"))
                {
                    i++;
                    var b = new Block();
                    while (true)
                    {
                        while (Peek() != null && Peek().IsOp(";")) i++;
                        if (Peek() == null) throw SqlError.Syntax("BEGIN");
                        if (At("end")) { i++; break; }
                        b.Body.Add(ParseStatement());
                    }
                    return b;
                }
                if (p.Is("if"))
                {
                    i++;
                    var cond = Collect(stopAtStatement: true);
                    if (cond.Count == 0) throw Err();
                    var st = new If { Cond = cond, Then = ParseStatement() };
                    int save = i;
                    while (Peek() != null && Peek().IsOp(";")) i++;
                    if (At("else")) { i++; st.Else = ParseStatement(); }
                    else i = save;
                    return st;
                }
                if (p.Is("declare"))
                {
                    i++;
                    var d = new Declare { Vars = new List<(string, SqlType, List<Tok>)>() };
                    while (true)
                    {
                        if (Peek() == null || Peek().Kind != K.Var) throw Err();
                        string v = t[i++].Text;
                        if (At("as")) i++;
                        var type = SqlType.Parse(t, ref i);
                        List<Tok> init = null;
                        if (Peek() != null && Peek().IsOp("=")) { i++; init = CollectExpr(); }
                        d.Vars.Add((v, type, init));
                        if (Peek() != null && Peek().IsOp(",")) { i++; continue; }
                        break;
                    }
                    return d;
                }
                if (p.Is("set"))
                {
                    if (Peek(1) != null && Peek(1).Kind == K.Var)
                    {
                        i++;
                        string v = t[i++].Text;
                        // Compound assignment such as SET @v += 1 fails here with error 102,
                        // because += lexes as + then =. SQL Server accepts it.
                        if (Peek() == null || !Peek().IsOp("=")) throw Err();
                        i++;
                        return new SetVar { Var = v, Expr = CollectExpr() };
                    }
                    i++;
                    return new SetOption { T = Collect(stopAtStatement: true) };
                }
                if (p.Is("create"))
                {
                    var nx = Peek(1);
                    if (nx != null && (nx.Is("procedure") || nx.Is("proc"))) return ParseCreateProc();
                    if (nx != null && nx.Is("view"))
                    {
                        var tv = new List<Tok>();
                        while (Peek() != null) tv.Add(t[i++]);
                        return new Ddl { T = tv, Kind = "view" };
                    }
                    if (nx != null && nx.Is("table"))
                    {
                        var tt = new List<Tok>();
                        // CREATE TABLE name ( ... )
                        while (Peek() != null && !Peek().IsOp("(")) tt.Add(t[i++]);
                        if (Peek() == null) throw Err();
                        int close = Close(t, i);
                        while (i <= close) tt.Add(t[i++]);
                        return new Ddl { T = tt, Kind = "table" };
                    }
                    // Only PROCEDURE, PROC, VIEW and TABLE may follow CREATE here. CREATE INDEX,
                    // FUNCTION, TRIGGER and the rest raise error 102, though SQL Server accepts
                    // them.
                    throw SqlError.Syntax(nx?.Text ?? "CREATE");
                }
                if (p.Is("select") || p.Is("insert") || p.Is("update") || p.Is("delete") || p.Is("with") || p.IsOp("("))
                {
                    var toks = Collect(true, forceFirst: true);
                    string kind = toks[0].IsOp("(") ? "select" : toks[0].Text.ToLowerInvariant();
                    // Every statement that opens with WITH is taken as a SELECT here. SQL Server
                    // also lets a common table expression precede INSERT, UPDATE and DELETE.
                    if (kind == "with") kind = "select";
                    if (kind == "select")
                    {
                        var sa = TrySelectAssign(toks);
                        if (sa != null) return sa;
                    }
                    return new Dml { T = toks, Kind = kind };
                }
                if (p.Is("else")) throw SqlError.Syntax("ELSE");
                if (p.Is("end")) throw SqlError.Syntax("END");
                // Statements this parser has no branch for raise error 102 here. These include
                // WHILE, EXEC, RETURN, PRINT, RAISERROR, TRUNCATE, DROP and transaction
                // statements, all of which SQL Server runs.
                throw Err();
            }

            Stmt ParseCreateProc()
            {
                i += 2;
                var proc = new Proc { Name = ReadObjectName(t, ref i) };
                while (Peek() != null && Peek().Kind == K.Var)
                {
                    var pp = new ProcParam { Name = t[i++].Text };
                    if (At("as")) i++;
                    pp.Type = SqlType.Parse(t, ref i);
                    while (Peek() != null && !Peek().IsOp(",") && !At("as"))
                    {
                        if (Peek().IsOp("=")) { i++; pp.Default = ReadDefault(); continue; }
                        if (At("output") || At("out")) { pp.Output = true; i++; continue; }
                        throw Err();
                    }
                    proc.Params.Add(pp);
                    if (Peek() != null && Peek().IsOp(",")) i++;
                }
                // A parameter list enclosed in parentheses, as in CREATE PROCEDURE p (@a int) AS,
                // stops the parameter loop at '(' and fails here. SQL Server accepts that form,
                // and procedure options after WITH fail here too.
                if (!At("as")) throw Err();
                i++;
                var body = new Block();
                var bodyParser = new Parser(t.Skip(i).ToList());
                body.Body.AddRange(bodyParser.ParseBatch());
                i = t.Count;
                proc.Body = body;
                return new CreateProc { Proc = proc };
            }

            List<Tok> ReadDefault()
            {
                var d = new List<Tok>();
                if (Peek() != null && (Peek().IsOp("-") || Peek().IsOp("+"))) d.Add(t[i++]);
                if (Peek() == null) throw Err();
                d.Add(t[i++]);
                return d;
            }

            /// <summary>Collects an expression up to ',', ';' or a statement boundary at depth 0.</summary>
            List<Tok> CollectExpr()
            {
                var r = new List<Tok>();
                int depth = 0, caseDepth = 0;
                while (Peek() != null)
                {
                    var x = Peek();
                    if (depth == 0)
                    {
                        if (x.IsOp(";") || x.IsOp(",")) break;
                        if (x.IsOp(")")) break;
                        if (x.Kind == K.Word && caseDepth == 0 && r.Count > 0 && StatementStarts.Contains(x.Text)) break;
                    }
                    if (x.IsOp("(")) depth++;
                    if (x.IsOp(")")) depth--;
                    if (x.Is("case")) caseDepth++;
                    if (x.Is("end") && caseDepth > 0) caseDepth--;
                    r.Add(x);
                    i++;
                }
                return r;
            }

            /// <summary>Collects the tokens of one statement: up to ';' or the start of the next statement at depth 0.</summary>
            List<Tok> Collect(bool stopAtStatement, bool forceFirst = false)
            {
                var r = new List<Tok>();
                int depth = 0, caseDepth = 0;
                string kind = null;
                bool sawValues = false, sawSet = false;
                while (Peek() != null)
                {
                    var x = Peek();
                    if (depth == 0 && !(forceFirst && r.Count == 0))
                    {
                        if (x.IsOp(";")) break;
                        if (stopAtStatement && x.Kind == K.Word && caseDepth == 0 && StatementStarts.Contains(x.Text))
                        {
                            bool part = false;
                            var prev = r.Count > 0 ? r[r.Count - 1] : null;
                            if (x.Is("select") && (prev != null && (prev.Is("union") || prev.Is("all") || prev.Is("except") || prev.Is("intersect") || prev.IsOp("(") || prev.Is("as"))
                                                   || kind == "insert" && !sawValues)) part = true;
                            if (x.Is("set") && kind == "update" && !sawSet) part = true;
                            if (x.Is("update") && prev != null && prev.Is("on")) part = true;
                            if (x.Is("delete") && prev != null && prev.Is("on")) part = true;
                            if (!part) break;
                        }
                    }
                    if (r.Count == 0 && x.Kind == K.Word) kind = x.Text.ToLowerInvariant();
                    if (x.IsOp("(")) depth++;
                    if (x.IsOp(")")) depth--;
                    if (x.Is("case")) caseDepth++;
                    if (x.Is("end") && caseDepth > 0) caseDepth--;
                    if (depth == 0 && x.Is("values")) sawValues = true;
                    if (depth == 0 && x.Is("set") && kind == "update") sawSet = true;
                    r.Add(x);
                    i++;
                }
                return r;
            }

            /// <summary>SELECT @v = expr, ... [FROM ...]: assignment instead of a result set.</summary>
            static Stmt TrySelectAssign(List<Tok> toks)
            {
                int k = 1;
                if (k + 1 >= toks.Count || toks[k].Kind != K.Var || !toks[k + 1].IsOp("=")) return null;
                // the select list ends at FROM/WHERE/... of depth 0
                int end = k, depth = 0;
                for (; end < toks.Count; end++)
                {
                    if (toks[end].IsOp("(")) depth++;
                    else if (toks[end].IsOp(")")) depth--;
                    else if (depth == 0 && (toks[end].Is("from") || toks[end].Is("where") || toks[end].Is("group") || toks[end].Is("order") || toks[end].Is("having") || toks[end].Is("union"))) break;
                }
                var items = new List<(string, List<Tok>)>();
                foreach (var part in SplitCommas(toks, k, end))
                {
                    if (part.Count < 3 || part[0].Kind != K.Var || !part[1].IsOp("=")) throw new SqlError(141, "A SELECT statement that assigns a value to a variable must not be combined with data-retrieval operations.", 15);
                    items.Add((part[0].Text, part.Skip(2).ToList()));
                }
                return new SelectAssign { Items = items, Rest = toks.Skip(end).ToList() };
            }
        }

        public static Proc ParseProcSource(string source)
        {
            var p = new Parser(Lex(source));
            var stmts = p.ParseBatch();
            foreach (var s in stmts)
                if (s is CreateProc cp) { cp.Proc.Source = source; return cp.Proc; }
            throw new SqlError(50000, "Stored procedure source is not a CREATE PROCEDURE statement.");
        }
    }

    /// <summary>Column types of the tables a statement uses, and the types of the variables in scope.</summary>
    public interface ISchema
    {
        Dictionary<string, SqlType> Columns(string table);   // null when no such table or view
        SqlType VarType(string var);                          // null when not declared
    }

    /// <summary>Rewrites one T-SQL DML statement or expression into SQLite's dialect.</summary>
    public static class Translate
    {
        static readonly HashSet<string> CompareOps = new HashSet<string> { "=", "<>", "!=", "<", ">", "<=", ">=", "!<", "!>" };

        public static string Statement(List<Tok> input, ISchema schema, ICollection<string> varsUsed)
        {
            var t = new List<Tok>(input);
            var cols = ColumnTypes(t, schema);
            NormalizeLiterals(t, cols, schema);
            if (t.Count > 1 && t[0].Is("delete") && !t[1].Is("from"))
                t.Insert(1, new Tok(K.Word, "FROM"));
            return Finish(t, schema, varsUsed);
        }

        public static string Expression(List<Tok> input, ISchema schema, ICollection<string> varsUsed)
        {
            var t = new List<Tok>(input);
            var cols = ColumnTypes(t, schema);
            NormalizeLiterals(t, cols, schema);
            return Finish(t, schema, varsUsed);
        }

        static Dictionary<string, SqlType> ColumnTypes(List<Tok> t, ISchema schema)
        {
            var cols = new Dictionary<string, SqlType>(StringComparer.OrdinalIgnoreCase);
            var seen = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            for (int i = 0; i < t.Count; i++)
            {
                if (!t[i].IsName) continue;
                if (i + 1 < t.Count && t[i + 1].IsOp(".")) continue;
                if (i > 0 && t[i - 1].IsOp(".")) continue;
                if (!seen.Add(t[i].Text)) continue;
                var c = schema.Columns(t[i].Text);
                if (c == null) continue;
                foreach (var kv in c)
                    if (!cols.TryGetValue(kv.Key, out var old) || (old.IsText && !kv.Value.IsText)) cols[kv.Key] = kv.Value;
            }
            return cols;
        }

        static SqlType ColumnAt(List<Tok> t, int i, Dictionary<string, SqlType> cols)
        {
            if (i < 0 || i >= t.Count || !t[i].IsName) return null;
            if (i + 1 < t.Count && t[i + 1].IsOp("(")) return null;
            cols.TryGetValue(t[i].Text, out var ty);
            return ty;
        }

        /// <summary>Literal or variable operand at i (with an optional sign); returns its length or 0.</summary>
        static int OperandLen(List<Tok> t, int i)
        {
            if (i >= t.Count) return 0;
            if (t[i].Kind == K.Str || t[i].Kind == K.Var || t[i].Kind == K.Num) return 1;
            if ((t[i].IsOp("-") || t[i].IsOp("+")) && i + 1 < t.Count && t[i + 1].Kind == K.Num) return 2;
            return 0;
        }

        static bool Arith(Tok x) => x != null && x.Kind == K.Op && (x.Text is "+" or "-" or "*" or "/" or "%" or "||" or ".");

        /// <summary>Turns literals that meet datetime and bit columns into the stored forms; wraps text variables that meet them.</summary>
        static void NormalizeLiterals(List<Tok> t, Dictionary<string, SqlType> cols, ISchema schema)
        {
            if (cols.Count == 0) return;
            // INSERT INTO tbl (cols) VALUES (...), (...)
            if (t.Count > 3 && t[0].Is("insert"))
            {
                int i = 1;
                if (t[i].Is("into")) i++;
                int save = i;
                string table = TSql.ReadObjectName(t, ref i);
                var tcols = schema.Columns(table);
                if (tcols != null && i < t.Count && t[i].IsOp("("))
                {
                    int close = TSql.Close(t, i);
                    var names = TSql.SplitCommas(t, i + 1, close).Select(p => p.Count == 1 ? p[0].Text : null).ToList();
                    int v = close + 1;
                    if (v < t.Count && t[v].Is("values"))
                    {
                        v++;
                        while (v < t.Count && t[v].IsOp("("))
                        {
                            int vclose = TSql.Close(t, v);
                            // walk the values of this row
                            int pos = v + 1, idx = 0;
                            while (pos < vclose)
                            {
                                int end = pos, depth = 0;
                                while (end < vclose && !(depth == 0 && t[end].IsOp(","))) { if (t[end].IsOp("(")) depth++; if (t[end].IsOp(")")) depth--; end++; }
                                if (idx < names.Count && names[idx] != null && tcols.TryGetValue(names[idx], out var ct) && OperandLen(t, pos) == end - pos)
                                {
                                    int delta = Fix(t, pos, ct, schema);
                                    end += delta; vclose += delta;
                                }
                                idx++;
                                pos = end + 1;
                            }
                            v = vclose + 1;
                            if (v < t.Count && t[v].IsOp(",")) v++;
                        }
                    }
                }
                i = save;
            }
            for (int i = 0; i < t.Count; i++)
            {
                if (t[i].Kind == K.Op && CompareOps.Contains(t[i].Text))
                {
                    // col OP literal
                    var ct = ColumnAt(t, i - 1, cols);
                    if (ct != null && !(i - 2 >= 0 && Arith(t[i - 2]) && !t[i - 2].IsOp(".")))
                    {
                        int len = OperandLen(t, i + 1);
                        if (len > 0 && !Arith(i + 1 + len < t.Count ? t[i + 1 + len] : null)) Fix(t, i + 1, ct, schema);
                        continue;
                    }
                    // literal OP col
                    ct = ColumnAt(t, i + 1, cols);
                    if (ct != null && !(i + 2 < t.Count && Arith(t[i + 2]) && !t[i + 2].IsOp(".")))
                    {
                        int start = i - 1;
                        if (start >= 1 && t[start].Kind == K.Num && (t[start - 1].IsOp("-") || t[start - 1].IsOp("+"))) start--;
                        int len = OperandLen(t, start);
                        if (len > 0 && start + len == i && !(start > 0 && Arith(t[start - 1]))) i += Fix(t, start, ct, schema);
                    }
                }
                else if (t[i].Is("between") || t[i].Is("in"))
                {
                    var ct = ColumnAt(t, i - 1, cols);
                    if (ct == null && i >= 2 && t[i - 1].Is("not")) ct = ColumnAt(t, i - 2, cols);
                    if (ct == null) continue;
                    if (t[i].Is("between"))
                    {
                        int a = i + 1;
                        int la = OperandLen(t, a);
                        if (la == 0) continue;
                        a += Fix(t, a, ct, schema) + OperandLen(t, a);
                        if (a < t.Count && t[a].Is("and") && OperandLen(t, a + 1) > 0) Fix(t, a + 1, ct, schema);
                    }
                    else if (i + 1 < t.Count && t[i + 1].IsOp("(") && !(i + 2 < t.Count && t[i + 2].Is("select")))
                    {
                        int close = TSql.Close(t, i + 1);
                        for (int k = i + 2; k < close; k++)
                            if (OperandLen(t, k) > 0 && (k == i + 2 || t[k - 1].IsOp(","))) { int d = Fix(t, k, ct, schema); close += d; }
                    }
                }
            }
        }

        /// <summary>Rewrites the operand at i for a column of type ct; returns the change in token count.</summary>
        static int Fix(List<Tok> t, int i, SqlType ct, ISchema schema)
        {
            var x = t[i];
            if (ct.IsDateTime)
            {
                if (x.Kind == K.Str)
                {
                    if (x.Text.Trim().Length == 0) { t[i] = new Tok(K.Str, Values.DateToText(Values.BaseDate), x.Line); return 0; }
                    t[i] = new Tok(K.Str, Values.DateToText(Values.ParseDate(x.Text)), x.Line);
                    return 0;
                }
                if (x.Kind == K.Var)
                {
                    var vt = schema.VarType(x.Text);
                    if (vt != null && !vt.IsDateTime) { Wrap(t, i, 1, "tsql_datetime"); return 3; }
                }
                return 0;
            }
            if (ct.IsBit)
            {
                if (x.Kind == K.Str) { t[i] = new Tok(K.Num, Values.ToBit(x.Text) ? "1" : "0", x.Line); return 0; }
                if (x.Kind == K.Num) { t[i] = new Tok(K.Num, double.Parse(x.Text, CultureInfo.InvariantCulture) != 0 ? "1" : "0", x.Line); return 0; }
                if ((x.IsOp("-") || x.IsOp("+")) && i + 1 < t.Count && t[i + 1].Kind == K.Num)
                {
                    bool nz = double.Parse(t[i + 1].Text, CultureInfo.InvariantCulture) != 0;
                    t.RemoveAt(i);
                    t[i] = new Tok(K.Num, nz ? "1" : "0", x.Line);
                    return -1;
                }
                if (x.Kind == K.Var)
                {
                    var vt = schema.VarType(x.Text);
                    if (vt != null && !vt.IsBit) { Wrap(t, i, 1, "tsql_bit"); return 3; }
                }
            }
            return 0;
        }

        static void Wrap(List<Tok> t, int i, int len, string fn)
        {
            t.Insert(i + len, new Tok(K.Op, ")"));
            t.Insert(i, new Tok(K.Op, "("));
            t.Insert(i, new Tok(K.Word, fn));
        }

        static string Finish(List<Tok> t, ISchema schema, ICollection<string> varsUsed)
        {
            Functions(t);
            Top(t);
            Plus(t);
            var sb = new StringBuilder();
            for (int i = 0; i < t.Count; i++)
            {
                var x = t[i];
                string s;
                switch (x.Kind)
                {
                    case K.Str: s = TSql.Quote(x.Text); break;
                    case K.QIdent: s = TSql.QuoteId(x.Text); break;
                    case K.Var:
                        {
                            string name = x.Text.ToLowerInvariant();
                            if (schema.VarType(name) == null) throw new SqlError(137, "Must declare the scalar variable \"" + x.Text + "\".", 15);
                            varsUsed?.Add(name);
                            s = name;
                            break;
                        }
                    case K.Word:
                        s = x.Text;
                        if (!TSql.Reserved.Contains(s) && !IsPlainIdent(s)) s = TSql.QuoteId(s);
                        break;
                    default:
                        s = x.Text switch { "!<" => ">=", "!>" => "<=", _ => x.Text };
                        break;
                }
                if (sb.Length > 0 && !(x.IsOp(".") || (i > 0 && t[i - 1].IsOp(".")) || x.IsOp(",") || x.IsOp(")") || (i > 0 && t[i - 1].IsOp("("))
                                        || (x.IsOp("(") && i > 0 && t[i - 1].Kind == K.Word && !TSql.Reserved.Contains(t[i - 1].Text))))
                    sb.Append(' ');
                sb.Append(s);
            }
            return sb.ToString();
        }

        /// <summary>Names a statement gives its result columns (AS x, [x], 'x' = ...), to tell aliased expressions from unnamed ones.</summary>
        public static HashSet<string> Aliases(List<Tok> t)
        {
            var set = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            for (int i = 0; i < t.Count; i++)
            {
                if (t[i].Kind == K.QIdent) set.Add(t[i].Text);
                if (t[i].Is("as") && i + 1 < t.Count) set.Add(t[i + 1].Text);
                if (t[i].Kind == K.Str && i + 1 < t.Count && t[i + 1].IsOp("=")) set.Add(t[i].Text);
                if (t[i].Kind == K.Word && i > 0 && (t[i - 1].IsOp(")") || t[i - 1].Kind is K.Num or K.Str)) set.Add(t[i].Text);
            }
            return set;
        }

        public static bool IsPlainIdent(string s)
        {
            if (s.Length == 0 || !(char.IsLetter(s[0]) || s[0] == '_')) return false;
            foreach (char c in s) if (!(c < 128 && (char.IsLetterOrDigit(c) || c == '_'))) return false;
            return true;
        }

        /// <summary>T-SQL built-ins to SQLite ones (CAST, the one sql/ calls).</summary>
        static void Functions(List<Tok> t)
        {
            for (int i = 0; i < t.Count; i++)
            {
                var x = t[i];
                if (x.Kind != K.Word) continue;
                bool call = i + 1 < t.Count && t[i + 1].IsOp("(");
                string w = x.Text.ToLowerInvariant();
                if (!call) continue;
                if (i > 0 && t[i - 1].IsOp(".")) continue;
                int close = TSql.Close(t, i + 1);
                // Only CAST is rewritten here. Other T-SQL built-ins such as CONVERT, ISNULL or
                // GETDATE are passed to SQLite under their written names, whatever SQLite makes of
                // them.
                switch (w)
                {
                    case "cast":
                        {
                            // CAST(expr AS type)
                            int asAt = -1, depth = 0;
                            for (int k = i + 2; k < close; k++)
                            {
                                if (t[k].IsOp("(")) depth++;
                                else if (t[k].IsOp(")")) depth--;
                                else if (depth == 0 && t[k].Is("as")) asAt = k;
                            }
                            if (asAt < 0) throw SqlError.Syntax("CAST");
                            int p = asAt + 1;
                            var ty = SqlType.Parse(t, ref p);
                            string fn = null, target = null;
                            if (ty.IsDateTime) fn = "tsql_datetime";
                            else if (ty.IsBit) fn = "tsql_bit";
                            else if (ty.IsText) target = "TEXT";
                            else if (ty.IsInteger) target = "INTEGER";
                            else if (ty.IsApprox || ty.IsExact) target = "REAL";
                            else target = "TEXT";
                            t.RemoveRange(asAt, close - asAt);   // drop "AS type"
                            if (fn != null) t[i] = new Tok(K.Word, fn);
                            else { t.Insert(asAt, new Tok(K.Word, target)); t.Insert(asAt, new Tok(K.Word, "AS")); }
                            break;
                        }
                }
            }
        }

        /// <summary>SELECT TOP n ... -> SELECT ... LIMIT n (the library's "top 0")</summary>
        static void Top(List<Tok> t)
        {
            for (int i = 0; i < t.Count; i++)
            {
                if (!t[i].Is("select")) continue;
                int k = i + 1;
                if (k >= t.Count || !t[k].Is("top")) continue;
                // The single token after TOP is taken as the row count and moved into a LIMIT at
                // the end of this SELECT. SQL Server also accepts TOP (expression), TOP n PERCENT
                // and WITH TIES, which get no matching rewrite here.
                var n = t[k + 1];
                t.RemoveRange(k, 2);
                // the end of this SELECT: a ')' closing its level, or the end
                int depth = 0, end = t.Count;
                for (int j = i + 1; j < t.Count; j++)
                {
                    if (t[j].IsOp("(")) depth++;
                    else if (t[j].IsOp(")")) { if (depth == 0) { end = j; break; } depth--; }
                    else if (depth == 0 && (t[j].Is("union") || t[j].Is("except") || t[j].Is("intersect"))) { end = j; break; }
                }
                t.InsertRange(end, new[] { new Tok(K.Word, "LIMIT"), n });
            }
        }

        static bool IsOperandEnd(Tok x) => x.Kind is K.Str or K.Num or K.Var or K.QIdent || (x.Kind == K.Word && (!TSql.Reserved.Contains(x.Text) || x.Is("null") || x.Is("end"))) || x.IsOp(")");

        /// <summary>a + b -> tsql_add(a, b): numbers add, text concatenates (as T-SQL decides by the operand types).</summary>
        static void Plus(List<Tok> t)
        {
            for (int i = 0; i < t.Count; i++)
            {
                if (!t[i].IsOp("+")) continue;
                if (i == 0 || !IsOperandEnd(t[i - 1])) { t.RemoveAt(i); i--; continue; }   // unary plus
                int ls = OperandStart(t, i - 1);
                // extend left over higher/equal precedence binary operators: a * b + c, a - b + c
                while (ls >= 2 && t[ls - 1].Kind == K.Op && (t[ls - 1].Text is "*" or "/" or "%" or "-") && IsOperandEnd(t[ls - 2]))
                    ls = OperandStart(t, ls - 2);
                int re = OperandEnd(t, i + 1);
                while (re + 2 < t.Count && t[re + 1].Kind == K.Op && (t[re + 1].Text is "*" or "/" or "%"))
                    re = OperandEnd(t, re + 2);
                var left = t.GetRange(ls, i - ls);
                var right = t.GetRange(i + 1, re - i);
                var nt = new List<Tok> { new Tok(K.Word, "tsql_add"), new Tok(K.Op, "(") };
                nt.AddRange(left); nt.Add(new Tok(K.Op, ",")); nt.AddRange(right); nt.Add(new Tok(K.Op, ")"));
                t.RemoveRange(ls, re - ls + 1);
                t.InsertRange(ls, nt);
                i = ls;
            }
        }

        /// <summary>First token of the operand ending at e.</summary>
        static int OperandStart(List<Tok> t, int e)
        {
            int s = e;
            if (t[e].IsOp(")"))
            {
                int depth = 0;
                for (s = e; s >= 0; s--)
                {
                    if (t[s].IsOp(")")) depth++;
                    else if (t[s].IsOp("(")) { depth--; if (depth == 0) break; }
                }
                if (s > 0 && t[s - 1].Kind == K.Word && !TSql.Reserved.Contains(t[s - 1].Text) || s > 0 && (t[s - 1].Is("exists") || t[s - 1].Is("left") || t[s - 1].Is("right"))) s--;
            }
            else if (t[e].Is("end"))
            {
                int depth = 0;
                for (s = e; s >= 0; s--)
                {
                    if (t[s].Is("end")) depth++;
                    else if (t[s].Is("case")) { depth--; if (depth == 0) break; }
                }
            }
            while (s >= 2 && t[s - 1].IsOp(".")) s -= 2;
            // unary minus
            if (s >= 1 && t[s - 1].IsOp("-") && (s == 1 || !IsOperandEnd(t[s - 2]))) s--;
            return s;
        }

        /// <summary>Last token of the operand starting at s.</summary>
        static int OperandEnd(List<Tok> t, int s)
        {
            if (s >= t.Count) throw SqlError.Syntax("+");
            int e = s;
            if (t[e].IsOp("-") || t[e].IsOp("+")) e++;
            if (e >= t.Count) throw SqlError.Syntax("+");
            if (t[e].IsOp("(")) return TSql.Close(t, e);
            if (t[e].Is("case"))
            {
                int depth = 0;
                for (; e < t.Count; e++)
                {
                    if (t[e].Is("case")) depth++;
                    else if (t[e].Is("end")) { depth--; if (depth == 0) return e; }
                }
                throw SqlError.Syntax("CASE");
            }
            while (e + 2 < t.Count && t[e + 1].IsOp(".")) e += 2;
            if (e + 1 < t.Count && t[e + 1].IsOp("(")) return TSql.Close(t, e + 1);
            return e;
        }
    }
}
