// Stand-in for Microsoft SQL Server (for testing and running the library here; not the real product).
// Engine.cs: databases (one SQLite file per catalog), sessions and transactions, and the executor that runs
// T-SQL batches and stored procedures statement by statement on SQLite.

using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using Microsoft.Data.Sqlite;
using SQLitePCL;

namespace SqlServerStandIn
{
    /// <summary>Value conversions. Values inside the engine are SQLite's: null, long, double, string;
    /// datetimes are text "yyyy-MM-dd HH:mm:ss.fff" (sortable), bits are 0/1.</summary>
    public static class Values
    {
        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
        public static readonly DateTime BaseDate = new DateTime(1900, 1, 1);

        public static string DateToText(DateTime d) => d.ToString("yyyy-MM-dd HH:mm:ss.fff", Inv);

        // the forms that reach the SQL as quoted text: the documents' own (yyyy-MM-dd [HH:mm:ss]), the library's
        // ToString formats (dd/MMM/yyyy [HH:mm:ss], dd/MMM/yy hh:mm:ss tt, dd/MMM/yyyy hh:mm:ss tt) and DateTime.ToString()
        static readonly string[] DateFormats =
        {
            "yyyy-MM-dd HH:mm:ss.FFFFFFF", "yyyy-MM-dd",
            "d/MMM/yyyy", "d/MMM/yyyy h:mm:ss tt", "d/MMM/yy h:mm:ss tt", "d/MMM/yyyy H:mm:ss",
            "M/d/yyyy H:mm:ss"
        };

        public static bool TryParseDate(string s, out DateTime d)
        {
            s = s.Trim();
            if (s.Length == 23 && s[4] == '-' && s[10] == ' ' &&
                DateTime.TryParseExact(s, "yyyy-MM-dd HH:mm:ss.fff", Inv, DateTimeStyles.None, out d)) return true;
            // Only the formats in DateFormats are accepted. Strings SQL Server takes, such as the
            // unseparated 'yyyyMMdd', fail here with error 241.
            return DateTime.TryParseExact(s, DateFormats, Inv, DateTimeStyles.None, out d);
        }

        public static DateTime ParseDate(string s)
        {
            if (TryParseDate(s, out var d)) return d;
            throw new SqlError(241, "Conversion failed when converting date and/or time from character string.");
        }

        public static bool IsCanonicalDate(string s) =>
            s.Length == 23 && s[4] == '-' && s[7] == '-' && s[10] == ' ' && s[13] == ':' && s[16] == ':' && s[19] == '.' && char.IsDigit(s[0]) && char.IsDigit(s[22]);

        public static bool ToBit(string s)
        {
            string x = s.Trim();
            if (x.Equals("true", StringComparison.OrdinalIgnoreCase)) return true;
            if (x.Equals("false", StringComparison.OrdinalIgnoreCase) || x.Length == 0) return false;
            if (double.TryParse(x, NumberStyles.Float, Inv, out var v)) return v != 0;
            throw new SqlError(245, "Conversion failed when converting the varchar value '" + s + "' to data type bit.");
        }

        /// <summary>A CLR value from a TDS parameter to an engine value.</summary>
        public static object FromClr(object v)
        {
            switch (v)
            {
                case null: return null;
                case bool b: return b ? 1L : 0L;
                case long l: return l;
                case double d: return d;
                case decimal m: return (double)m;
                case DateTime dt: return DateToText(dt);
                case string s: return s;
                default: return Convert.ToString(v, Inv);
            }
        }

        public static string ToText(object v)
        {
            switch (v)
            {
                case null: return null;
                case string s: return s;
                case long l: return l.ToString(Inv);
                case double d: return d.ToString("R", Inv);
                default: return Convert.ToString(v, Inv);
            }
        }

        public static long ToLong(object v, string typeName = "int")
        {
            switch (v)
            {
                case long l: return l;
                case double d: return (long)Math.Truncate(d);
                case string s:
                    {
                        var x = s.Trim();
                        if (long.TryParse(x, NumberStyles.Integer, Inv, out var l)) return l;
                        // For any integer type other than int, a decimal string such as "2.7" is
                        // truncated to 2 here. SQL Server rejects it with a conversion error for
                        // smallint, tinyint and bigint as well.
                        if (typeName != "int" && double.TryParse(x, NumberStyles.Float, Inv, out var d)) return (long)Math.Truncate(d);
                        throw new SqlError(245, "Conversion failed when converting the nvarchar value '" + s + "' to data type " + typeName + ".");
                    }
            }
            throw new SqlError(245, "Conversion failed when converting to data type " + typeName + ".");
        }

        public static double ToDouble(object v)
        {
            switch (v)
            {
                case long l: return l;
                case double d: return d;
                case string s:
                    if (double.TryParse(s.Trim(), NumberStyles.Float, Inv, out var r)) return r;
                    if (s.Trim().Length == 0) return 0;
                    throw new SqlError(8114, "Error converting data type nvarchar to numeric.");
            }
            throw new SqlError(8114, "Error converting data type to numeric.");
        }

        public static DateTime ToDate(object v)
        {
            switch (v)
            {
                case string s: return s.Trim().Length == 0 ? BaseDate : ParseDate(s);
                case long l: return BaseDate.AddDays(l);
                case double d: return BaseDate.AddDays(d);
            }
            throw new SqlError(241, "Conversion failed when converting date and/or time from character string.");
        }

        /// <summary>Converts an engine value to the stored form for a declared type.</summary>
        public static object Coerce(object v, SqlType t)
        {
            if (v == null || t == null) return v;
            // The declared length is ignored, so a longer string is stored whole. SQL Server
            // raises a truncation error on insert into a shorter column and cuts the value on
            // assignment to a shorter variable.
            if (t.IsText) return ToText(v);
            if (t.IsDateTime) return DateToText(ToDate(v));
            if (t.IsBit) return v is string s ? (ToBit(s) ? 1L : 0L) : (ToDouble(v) != 0 ? 1L : 0L);
            // The range of smallint, tinyint or int is not checked: 300 stored in a tinyint stays
            // 300 here, where SQL Server raises an overflow error.
            if (t.IsInteger) return ToLong(v, t.Name);
            if (t.IsApprox) return ToDouble(v);
            // Decimal values are kept as doubles and rounded with Math.Round's default
            // half-to-even rule. 2.5 into a scale-0 column gives 2 here, while SQL Server rounds
            // half away from zero and gives 3. No precision overflow check is made.
            if (t.IsExact) return Math.Round(ToDouble(v), t.Scale);
            return v;
        }

        /// <summary>The type of a result column that has no declared type (an expression), from its values.</summary>
        public static SqlType Infer(List<object[]> rows, int col)
        {
            bool anyLong = false, anyDouble = false, anyText = false, allDates = true, intRange = true;
            int maxLen = 0;
            foreach (var r in rows)
            {
                switch (r[col])
                {
                    case long l: anyLong = true; if (l < int.MinValue || l > int.MaxValue) intRange = false; break;
                    case double _: anyDouble = true; break;
                    case string s: anyText = true; maxLen = Math.Max(maxLen, s.Length); if (!IsCanonicalDate(s)) allDates = false; break;
                }
            }
            if (anyText) return allDates && !anyLong && !anyDouble ? SqlType.DateTime : (maxLen > 4000 ? SqlType.NVarCharMax : SqlType.NVarChar(4000));
            if (anyDouble) return SqlType.Float;
            if (anyLong) return intRange ? SqlType.Int : SqlType.BigInt;
            return SqlType.Int;
        }

        // ---- SQLite functions used by the translation
        public static object Add(object a, object b)
        {
            if (a == null || b == null || a is DBNull || b is DBNull) return null;
            bool an = a is long || a is double, bn = b is long || b is double;
            if (an && bn)
            {
                // Unlike SQL Server, which raises an arithmetic overflow error when an int or
                // bigint sum is out of range, this adds two integers in 64 bits. A sum such as
                // 2147483647 + 1 therefore stays 2147483648, and a bigint overflow becomes a
                // double instead of an error.
                if (a is long x && b is long y) { try { return checked(x + y); } catch (OverflowException) { return (double)x + y; } }
                return ToDouble(a) + ToDouble(b);
            }
            if (!an && !bn) return ToText(a) + ToText(b);
            var str = (an ? b : a) as string;
            var num = an ? a : b;
            if (str != null && IsCanonicalDate(str)) return DateToText(ParseDate(str).AddDays(ToDouble(num)));
            if (str != null && long.TryParse(str.Trim(), NumberStyles.Integer, Inv, out var sl) && num is long nl) return sl + nl;
            // SQL Server converts the varchar to int when it is added to an int, so '1.5' + 1
            // fails with error 245 there. Here any numeric string is accepted and the result is
            // 2.5.
            if (str != null && double.TryParse(str.Trim(), NumberStyles.Float, Inv, out var sd)) return sd + ToDouble(num);
            throw Fail(245, "Conversion failed when converting the varchar value '" + str + "' to data type int.");
        }

        public static object DateFn(object a)
        {
            if (a == null || a is DBNull) return null;
            try { return DateToText(ToDate(a)); }
            catch (SqlError e) { throw Fail(e.Number, e.Message); }
        }

        public static object BitFn(object a)
        {
            if (a == null || a is DBNull) return null;
            try { return a is string s ? (ToBit(s) ? 1L : 0L) : (ToDouble(a) != 0 ? 1L : 0L); }
            catch (SqlError e) { throw Fail(e.Number, e.Message); }
        }

        /// <summary>An error raised inside a SQLite function; Lite.MapError turns it back into a SqlError.</summary>
        static Exception Fail(int number, string msg) => new InvalidOperationException("\u0001" + number + "\u0001" + msg);
    }

    /// <summary>Runs one SQLite statement through the raw API (for the full declared types of result columns).</summary>
    public static class Lite
    {
        public sealed class Result
        {
            public string[] Names = Array.Empty<string>();
            public string[] DeclTypes = Array.Empty<string>();
            public List<object[]> Rows = new List<object[]>();
            public int Changes;
        }

        public static Result Run(sqlite3 db, string sql, Func<string, object> bind, bool dml)
        {
            int prc = raw.sqlite3_prepare_v2(db, sql, out sqlite3_stmt stmt, out string tail);
            if (prc != raw.SQLITE_OK) throw MapError(raw.sqlite3_errmsg(db).utf8_to_string(), sql);
            if (stmt == null) return new Result();
            try
            {
                if (!string.IsNullOrWhiteSpace(tail) && tail.Trim() != ";") throw new SqlError(50000, "Internal: more than one statement in '" + sql + "'.");
                int np = raw.sqlite3_bind_parameter_count(stmt);
                for (int i = 1; i <= np; i++)
                {
                    string name = raw.sqlite3_bind_parameter_name(stmt, i).utf8_to_string();
                    object v = bind(name);
                    switch (v)
                    {
                        case null: raw.sqlite3_bind_null(stmt, i); break;
                        case long l: raw.sqlite3_bind_int64(stmt, i, l); break;
                        case double d: raw.sqlite3_bind_double(stmt, i, d); break;
                        case string s: raw.sqlite3_bind_text(stmt, i, s); break;
                        default: raw.sqlite3_bind_text(stmt, i, Values.ToText(v)); break;
                    }
                }
                var r = new Result();
                int nc = raw.sqlite3_column_count(stmt);
                r.Names = new string[nc];
                r.DeclTypes = new string[nc];
                for (int i = 0; i < nc; i++)
                {
                    r.Names[i] = raw.sqlite3_column_name(stmt, i).utf8_to_string();
                    r.DeclTypes[i] = raw.sqlite3_column_decltype(stmt, i).utf8_to_string();
                }
                int rc;
                while ((rc = raw.sqlite3_step(stmt)) == raw.SQLITE_ROW)
                {
                    var row = new object[nc];
                    for (int i = 0; i < nc; i++)
                    {
                        switch (raw.sqlite3_column_type(stmt, i))
                        {
                            case raw.SQLITE_INTEGER: row[i] = raw.sqlite3_column_int64(stmt, i); break;
                            case raw.SQLITE_FLOAT: row[i] = raw.sqlite3_column_double(stmt, i); break;
                            case raw.SQLITE_TEXT: row[i] = raw.sqlite3_column_text(stmt, i).utf8_to_string(); break;
                            default: row[i] = null; break;
                        }
                    }
                    r.Rows.Add(row);
                }
                if (rc != raw.SQLITE_DONE) throw MapError(raw.sqlite3_errmsg(db).utf8_to_string(), sql);
                if (dml) r.Changes = raw.sqlite3_changes(db);
                return r;
            }
            finally { raw.sqlite3_finalize(stmt); }
        }

        public static void Exec(sqlite3 db, string sql)
        {
            int rc = raw.sqlite3_exec(db, sql, out string err);
            if (rc != raw.SQLITE_OK) throw MapError(err, sql);
        }

        public static SqlError MapError(string msg, string sql)
        {
            msg ??= "unknown SQLite error";
            int mark = msg.IndexOf('\u0001');
            if (mark >= 0)
            {
                var parts = msg.Substring(mark + 1).Split('\u0001');
                return new SqlError(int.Parse(parts[0], CultureInfo.InvariantCulture), parts[1]);
            }
            return new SqlError(50000, msg + " [SQLite; statement: " + sql + "]");
        }
    }

    /// <summary>One catalog: one SQLite file (WAL mode). Each session has its own SQLite connection to it, so readers see
    /// committed data only and are never blocked; statements on one file are serialized (one at a time); a session that
    /// opened a transaction holds SQLite's write lock until it commits or rolls back, and another writer meanwhile fails
    /// ("database is locked": the library's one thread could not commit the first while the second waits).</summary>
    public sealed class Database
    {
        public const string ProcTable = "__standin_procedures";
        static readonly Dictionary<string, Database> registry = new Dictionary<string, Database>(StringComparer.OrdinalIgnoreCase);

        public readonly string Name, FilePath;
        readonly object gate = new object();
        Session owner;
        readonly Dictionary<string, Dictionary<string, SqlType>> columns = new Dictionary<string, Dictionary<string, SqlType>>(StringComparer.OrdinalIgnoreCase);
        readonly Dictionary<string, TSql.Proc> procs = new Dictionary<string, TSql.Proc>(StringComparer.OrdinalIgnoreCase);

        Database(string name, string path) { Name = name; FilePath = path; }

        public static Database Get(string catalog)
        {
            if (string.IsNullOrWhiteSpace(catalog)) catalog = "master";
            if (catalog.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0 || catalog.Contains("..") || catalog.Length > 128)
                throw new SqlError(4060, "Cannot open database \"" + catalog + "\" requested by the login. The login failed.", 11);
            lock (registry)
            {
                if (registry.TryGetValue(catalog, out var db)) return db;
                Directory.CreateDirectory(Program.DataDir);
                string file = Directory.GetFiles(Program.DataDir, "*.db")
                    .FirstOrDefault(f => string.Equals(Path.GetFileNameWithoutExtension(f), catalog, StringComparison.OrdinalIgnoreCase));
                // A catalog with no file is created, from a schema script if one is found, else
                // empty. SQL Server would instead fail the login with error 4060 for a database
                // that does not exist.
                bool create = file == null;
                db = new Database(catalog, file ?? Path.Combine(Program.DataDir, catalog + ".db"));
                var conn = db.Connect();
                try
                {
                    Lite.Exec(conn.Handle, "CREATE TABLE IF NOT EXISTS " + ProcTable + " (name TEXT PRIMARY KEY COLLATE NOCASE, source TEXT NOT NULL)");
                    if (create) db.CreateFromScript(conn);
                }
                catch (Exception)
                {
                    conn.Close();
                    if (create)
                        foreach (var f in new[] { db.FilePath, db.FilePath + "-wal", db.FilePath + "-shm", db.FilePath + "-journal" })
                            try { File.Delete(f); } catch { }
                    throw;
                }
                conn.Close();
                registry[catalog] = db;
                return db;
            }
        }

        /// <summary>A new SQLite connection to this file, with the functions the translated SQL uses.</summary>
        public SqliteConnection Connect()
        {
            var conn = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = FilePath, Pooling = false, DefaultTimeout = 0 }.ToString());
            conn.Open();
            conn.CreateFunction<object, object, object>("tsql_add", Values.Add, isDeterministic: true);
            conn.CreateFunction<object, object>("tsql_datetime", Values.DateFn, isDeterministic: true);
            conn.CreateFunction<object, object>("tsql_bit", Values.BitFn, isDeterministic: true);
            Lite.Exec(conn.Handle, "PRAGMA busy_timeout=0; PRAGMA journal_mode=WAL; PRAGMA synchronous=OFF; PRAGMA foreign_keys=OFF;");
            return conn;
        }

        void CreateFromScript(SqliteConnection conn)
        {
            string script = null;
            if (Program.SchemaDir != null && Directory.Exists(Program.SchemaDir))
                script = Directory.GetFiles(Program.SchemaDir, "*.sql")
                    .FirstOrDefault(f => string.Equals(Path.GetFileNameWithoutExtension(f), Name, StringComparison.OrdinalIgnoreCase));
            if (script == null) { Console.Error.WriteLine("[sqlserver] created empty database " + Name + " (no script " + Name + ".sql)"); return; }
            var session = new Session { Db = this, Conn = conn };
            var batches = TSql.SplitGo(File.ReadAllText(script));
            Lite.Exec(conn.Handle, "BEGIN");
            int n = 0, firstLine = 1;
            try
            {
                foreach (var (text, line) in batches)
                {
                    n++;
                    firstLine = line;
                    new Executor(session, NullSink.Instance).RunBatch(text);
                }
                Lite.Exec(conn.Handle, "COMMIT");
            }
            catch (SqlError e)
            {
                try { Lite.Exec(conn.Handle, "ROLLBACK"); } catch { }
                string msg = "Cannot open database \"" + Name + "\": its schema script " + Path.GetFileName(script) + " failed at line "
                             + (firstLine + Math.Max(Executor.LastLine, 1) - 1) + " (batch " + n + "): " + e.Message;
                Console.Error.WriteLine("[sqlserver] " + msg);
                throw new SqlError(4060, msg, 11);
            }
            Console.Error.WriteLine("[sqlserver] created database " + Name + " from " + script + " (" + batches.Count + " batches)");
        }

        /// <summary>Takes the file for one statement or request (statements on one file run one at a time).</summary>
        public void Acquire(Session s)
        {
            lock (gate)
            {
                while (owner != null && owner != s) Monitor.Wait(gate);
                owner = s;
            }
        }

        public void Release(Session s)
        {
            lock (gate)
            {
                if (owner == s) { owner = null; Monitor.PulseAll(gate); }
            }
        }

        // The caches below are used only by the session holding the file.
        public Dictionary<string, SqlType> Columns(sqlite3 h, string table)
        {
            if (columns.TryGetValue(table, out var c)) return c;
            var r = Lite.Run(h, "PRAGMA table_info(" + TSql.QuoteId(table) + ")", _ => null, false);
            if (r.Rows.Count > 0)
            {
                c = new Dictionary<string, SqlType>(StringComparer.OrdinalIgnoreCase);
                foreach (var row in r.Rows)
                    c[(string)row[1]] = SqlType.FromDecl(row[2] as string) ?? SqlType.NVarChar(4000);
            }
            columns[table] = c;
            return c;
        }

        public void SchemaChanged() { columns.Clear(); procs.Clear(); }

        public TSql.Proc GetProc(sqlite3 h, string name)
        {
            if (procs.TryGetValue(name, out var p)) return p;
            var r = Lite.Run(h, "SELECT source FROM " + ProcTable + " WHERE name = @n", _ => name, false);
            p = r.Rows.Count == 0 ? null : TSql.ParseProcSource((string)r.Rows[0][0]);
            if (p != null) procs[name] = p;
            return p;
        }

        public void SaveProc(sqlite3 h, TSql.Proc p)
        {
            if (GetProc(h, p.Name) != null)
                throw new SqlError(2714, "There is already an object named '" + p.Name + "' in the database.");
            Lite.Run(h, "INSERT OR REPLACE INTO " + ProcTable + " (name, source) VALUES (@n, @s)", n => n == "@n" ? p.Name : p.Source, true);
            procs.Remove(p.Name);
        }
    }

    /// <summary>One client connection's state, with its own SQLite connection.</summary>
    public sealed class Session
    {
        static long nextTx = 0x1000;
        public Database Db;
        public SqliteConnection Conn;
        public sqlite3 H => Conn.Handle;
        public bool NoCount;
        public long TxId;          // transaction descriptor; 0 = none
        public bool TxStarted;     // BEGIN sent to SQLite (done lazily at the first request inside the transaction)

        public void Exec(string sql) => Lite.Exec(H, sql);

        /// <summary>Before a request: take the file, and start a pending transaction.</summary>
        public void Enter()
        {
            Db.Acquire(this);
            try
            {
                if (TxId != 0 && !TxStarted) { Exec("BEGIN IMMEDIATE"); TxStarted = true; }
            }
            catch { Db.Release(this); throw; }
        }

        public void Leave() => Db.Release(this);

        public long Begin()
        {
            // SQL Server counts nested BEGIN TRANSACTION in @@TRANCOUNT and commits only at the
            // outermost COMMIT. Here a second Begin reuses the open transaction, and the first
            // Commit ends it.
            if (TxId == 0) TxId = Interlocked.Increment(ref nextTx);
            return TxId;
        }

        /// <summary>Returns the descriptor of the transaction ended.</summary>
        public long Commit()
        {
            if (TxId == 0) throw new SqlError(3902, "The COMMIT TRANSACTION request has no corresponding BEGIN TRANSACTION.");
            if (TxStarted) Exec("COMMIT");
            long id = TxId;
            TxId = 0; TxStarted = false;
            return id;
        }

        public long Rollback()
        {
            if (TxId == 0) throw new SqlError(3903, "The ROLLBACK TRANSACTION request has no corresponding BEGIN TRANSACTION.");
            if (TxStarted) { try { Lite.Exec(H, "ROLLBACK"); } catch (SqlError) { } }
            long id = TxId;
            TxId = 0; TxStarted = false;
            return id;
        }

        /// <summary>Connection closed: roll back an open transaction.</summary>
        public void Reset()
        {
            if (TxId != 0) { Db.Acquire(this); try { Rollback(); } finally { Db.Release(this); } }
        }

        public void Close()
        {
            try { Reset(); } finally { Conn?.Close(); }
        }
    }

    public sealed class Column { public string Name; public SqlType Type; }

    /// <summary>Where statement results go (the TDS token stream, or nowhere when running a schema script).</summary>
    public interface ISink
    {
        void Result(List<Column> cols, List<object[]> rows);
        void Done(ushort curCmd, long count, bool hasCount);
    }

    public sealed class NullSink : ISink
    {
        public static readonly NullSink Instance = new NullSink();
        public void Result(List<Column> cols, List<object[]> rows) { }
        public void Done(ushort curCmd, long count, bool hasCount) { }
    }

    public sealed class Var { public SqlType Type; public object Value; }

    /// <summary>Runs statements. One executor per batch or procedure call (its own variables).</summary>
    public sealed class Executor : ISchema
    {
        public const ushort CmdSelect = 0xC1, CmdInsert = 0xC3, CmdDelete = 0xC4, CmdUpdate = 0xC5, CmdOther = 0x00;
        [ThreadStatic] public static int LastLine;

        readonly Session s;
        readonly ISink sink;
        public readonly Dictionary<string, Var> Vars = new Dictionary<string, Var>(StringComparer.OrdinalIgnoreCase);

        public Executor(Session session, ISink sink) { s = session; this.sink = sink; }

        Database Db => s.Db;
        public Dictionary<string, SqlType> Columns(string table) => Db.Columns(s.H, table);
        public SqlType VarType(string var) => Vars.TryGetValue(var, out var v) ? v.Type : null;

        public void Declare(string name, SqlType type, object value) => Vars[name.ToLowerInvariant()] = new Var { Type = type, Value = Values.Coerce(value, type) };

        object Bind(string name)
        {
            if (Vars.TryGetValue(name, out var v)) return v.Value;
            throw new SqlError(137, "Must declare the scalar variable \"" + name + "\".", 15);
        }

        // ------------------------------------------------------------ entry points
        /// <summary>Runs a batch of T-SQL text.</summary>
        public void RunBatch(string text)
        {
            LastLine = 0;
            var stmts = new TSql.Parser(TSql.Lex(text)).ParseBatch();
            for (int k = 0; k < stmts.Count; k++)
                if (stmts[k] is TSql.CreateProc cp)
                {
                    if (k > 0) throw new SqlError(111, "'CREATE/ALTER PROCEDURE' must be the first statement in a query batch.", 15);
                    cp.Proc.Source = text;
                }
            RunList(stmts);
        }

        public void RunList(List<TSql.Stmt> stmts)
        {
            foreach (var st in stmts) Run(st);
        }

        /// <summary>Calls a stored procedure. args: (name, value, output requested).</summary>
        public void Call(TSql.Proc p, List<(string Name, object Value, bool Output)> args, Dictionary<string, object> outputs)
        {
            var child = new Executor(s, sink);
            var given = new Dictionary<string, (object Value, bool Output)>(StringComparer.OrdinalIgnoreCase);
            foreach (var a in args)
            {
                string name = a.Name.StartsWith("@") ? a.Name : "@" + a.Name;
                var pp = p.Params.FirstOrDefault(x => string.Equals(x.Name, name, StringComparison.OrdinalIgnoreCase));
                if (pp == null) throw new SqlError(8145, name + " is not a parameter for procedure " + p.Name + ".");
                if (a.Output && !pp.Output) throw new SqlError(8162, "The formal parameter \"" + pp.Name + "\" was not declared as an OUTPUT parameter, but the actual parameter passed in requested output.");
                given[pp.Name] = (a.Value, a.Output);
            }
            foreach (var pp in p.Params)
            {
                object v;
                // An OUTPUT parameter that is neither supplied nor defaulted gets null here. SQL
                // Server raises error 201 for it as for any other missing parameter.
                if (given.TryGetValue(pp.Name, out var g)) v = g.Value;
                else if (pp.Default != null) v = LiteralValue(pp.Default);
                else if (!pp.Output)
                    throw new SqlError(201, "Procedure or function '" + p.Name + "' expects parameter '" + pp.Name + "', which was not supplied.");
                else v = null;
                child.Declare(pp.Name, pp.Type, v);
            }
            bool noCount = s.NoCount;   // SET options made inside a procedure end with it
            try { child.RunList(p.Body.Body); }
            finally { s.NoCount = noCount; }
            if (outputs != null)
                foreach (var pp in p.Params)
                    if (pp.Output && given.TryGetValue(pp.Name, out var g) && g.Output)
                        outputs[pp.Name] = child.Vars[pp.Name.ToLowerInvariant()].Value;
        }

        // ------------------------------------------------------------ statements
        void Run(TSql.Stmt st)
        {
            if (st.Line > 0) LastLine = st.Line;
            switch (st)
            {
                case TSql.Dml d: RunDml(d); break;
                case TSql.SelectAssign sa: RunSelectAssign(sa); break;
                case TSql.SetVar sv:
                    {
                        var v = Vars.TryGetValue(sv.Var, out var x) ? x : throw new SqlError(137, "Must declare the scalar variable \"" + sv.Var + "\".", 15);
                        v.Value = Values.Coerce(Eval(sv.Expr), v.Type);
                        break;
                    }
                case TSql.SetOption so:
                    // Only SET NOCOUNT is recognized. Every other SET option, which SQL Server
                    // accepts, is reported as a syntax error.
                    if (so.T.Count >= 2 && so.T[0].Is("nocount")) s.NoCount = so.T[1].Is("on");
                    else throw SqlError.Syntax(so.T.Count > 0 ? so.T[0].Text : "SET");
                    break;
                case TSql.Declare dc:
                    // Declaring a variable name a second time in a batch overwrites it here. SQL
                    // Server rejects the batch with error 134.
                    foreach (var (name, type, init) in dc.Vars)
                        Declare(name, type, init == null ? null : Eval(init));
                    break;
                case TSql.If iff:
                    if (Truth(iff.Cond)) Run(iff.Then);
                    else if (iff.Else != null) Run(iff.Else);
                    break;
                case TSql.Block b:
                    foreach (var x in b.Body) Run(x);
                    break;
                case TSql.Ddl ddl: RunDdl(ddl); break;
                case TSql.CreateProc cp:
                    if (cp.Proc.Source == null) throw new SqlError(111, "'CREATE/ALTER PROCEDURE' must be the first statement in a query batch.", 15);
                    Db.SaveProc(s.H, cp.Proc);
                    break;
                default: throw new SqlError(50000, "Unsupported statement.");
            }
        }

        static ushort CmdOf(string kind) => kind switch { "select" => CmdSelect, "insert" => CmdInsert, "update" => CmdUpdate, "delete" => CmdDelete, _ => CmdOther };

        void RunDml(TSql.Dml d)
        {
            string sql = Translate.Statement(d.T, this, null);
            var r = Lite.Run(s.H, sql, Bind, d.Kind != "select");
            long count;
            if (r.Names.Length > 0)
            {
                sink.Result(TypeColumns(r, Translate.Aliases(d.T)), r.Rows);
                count = r.Rows.Count;
                sink.Done(CmdSelect, count, !s.NoCount);
            }
            else
            {
                count = r.Changes;
                sink.Done(CmdOf(d.Kind), count, !s.NoCount);
            }
        }

        /// <summary>Result column types: the declared type of a table column, else inferred from the values. An expression
        /// without an alias gets no name, as from SQL Server.</summary>
        public static List<Column> TypeColumns(Lite.Result r, HashSet<string> aliases)
        {
            var cols = new List<Column>();
            for (int i = 0; i < r.Names.Length; i++)
            {
                string name = r.Names[i] ?? "";
                if (r.DeclTypes[i] == null && !Translate.IsPlainIdent(name) && !aliases.Contains(name)) name = "";
                cols.Add(new Column { Name = name, Type = SqlType.FromDecl(r.DeclTypes[i]) ?? Values.Infer(r.Rows, i) });
            }
            return cols;
        }

        void RunSelectAssign(TSql.SelectAssign sa)
        {
            var t = new List<Tok> { new Tok(K.Word, "SELECT") };
            for (int k = 0; k < sa.Items.Count; k++)
            {
                if (k > 0) t.Add(new Tok(K.Op, ","));
                t.Add(new Tok(K.Op, "("));
                t.AddRange(sa.Items[k].Expr);
                t.Add(new Tok(K.Op, ")"));
            }
            t.AddRange(sa.Rest);
            string sql = Translate.Statement(t, this, null);
            var r = Lite.Run(s.H, sql, Bind, false);
            if (r.Rows.Count > 0)
            {
                var last = r.Rows[r.Rows.Count - 1];
                for (int k = 0; k < sa.Items.Count; k++)
                {
                    var v = Vars.TryGetValue(sa.Items[k].Var, out var x) ? x : throw new SqlError(137, "Must declare the scalar variable \"" + sa.Items[k].Var + "\".", 15);
                    v.Value = Values.Coerce(last[k], v.Type);
                }
            }
            sink.Done(CmdSelect, r.Rows.Count, !s.NoCount);
        }

        /// <summary>Evaluates an expression (may contain subqueries) with SQLite.</summary>
        public object Eval(List<Tok> expr)
        {
            string sql = "SELECT " + Translate.Expression(expr, this, null);
            var r = Lite.Run(s.H, sql, Bind, false);
            return r.Rows.Count > 0 ? r.Rows[0][0] : null;
        }

        bool Truth(List<Tok> cond)
        {
            var t = new List<Tok> { new Tok(K.Word, "CASE"), new Tok(K.Word, "WHEN"), new Tok(K.Op, "(") };
            t.AddRange(cond);
            t.AddRange(new[] { new Tok(K.Op, ")"), new Tok(K.Word, "THEN"), new Tok(K.Num, "1"), new Tok(K.Word, "ELSE"), new Tok(K.Num, "0"), new Tok(K.Word, "END") });
            return Values.ToLong(Eval(t) ?? 0L) != 0;
        }

        /// <summary>A literal default: 'x', N'x', 12, -1.5, NULL.</summary>
        object LiteralValue(List<Tok> t)
        {
            if (t.Count == 1)
            {
                var x = t[0];
                if (x.Kind == K.Str) return x.Text;
                if (x.Is("null")) return null;
                if (x.Kind == K.Num) return x.Text.Contains('.') || x.Text.Contains('e') || x.Text.Contains('E')
                    ? double.Parse(x.Text, CultureInfo.InvariantCulture) : (object)long.Parse(x.Text, CultureInfo.InvariantCulture);
            }
            return Eval(t);
        }

        public static List<(string Name, SqlType Type)> ParseParamDecl(string decl)
        {
            var list = new List<(string, SqlType)>();
            if (string.IsNullOrWhiteSpace(decl)) return list;
            var t = TSql.Lex(decl);
            foreach (var part in TSql.SplitCommas(t, 0, t.Count))
            {
                if (part.Count < 2 || part[0].Kind != K.Var) throw SqlError.Syntax(part.Count > 0 ? part[0].Text : ",");
                int i = 1;
                if (part[i].Is("as")) i++;
                var ty = SqlType.Parse(part, ref i);
                list.Add((part[0].Text, ty));
            }
            return list;
        }

        // ------------------------------------------------------------ DDL
        void RunDdl(TSql.Ddl ddl)
        {
            var t = ddl.T;
            string sql;
            switch (ddl.Kind)
            {
                case "table": sql = CreateTable(t); break;
                default:   // view
                    {
                        int i = 2;
                        string name = TSql.ReadObjectName(t, ref i);
                        while (i < t.Count && !t[i].Is("as")) i++;
                        if (i >= t.Count) throw SqlError.Syntax(name);
                        var body = t.Skip(i + 1).Where(x => !x.IsOp(";")).ToList();
                        sql = "CREATE VIEW " + TSql.QuoteId(name) + " AS " + Translate.Statement(body, this, null);
                        break;
                    }
            }
            s.Exec(sql);
            Db.SchemaChanged();
            sink.Done(CmdOther, 0, false);
        }

        sealed class ColDef { public string Name; public SqlType Type; public bool NotNull; }

        string CreateTable(List<Tok> t)
        {
            int i = 2;
            string table = TSql.ReadObjectName(t, ref i);
            if (i >= t.Count || !t[i].IsOp("(")) throw SqlError.Syntax(table);
            int close = TSql.Close(t, i);
            var cols = new List<ColDef>();
            List<string> pk = null;
            foreach (var item in TSql.SplitCommas(t, i + 1, close))
            {
                if (item.Count == 0) continue;
                int k = 0;
                // Only a table-level PRIMARY KEY (...) constraint is read. The word after PRIMARY
                // is skipped without checking that it is KEY, which SQL Server requires. Column
                // order keywords inside the key list are not read.
                if (item[k].Is("primary"))
                {
                    k += 2;
                    if (k >= item.Count || !item[k].IsOp("(")) throw SqlError.Syntax(item[k - 1].Text);
                    int c = TSql.Close(item, k);
                    pk = TSql.SplitCommas(item, k + 1, c).Select(p => p[0].Text).ToList();
                    continue;
                }
                cols.Add(ColumnDef(item));
            }
            var parts = new List<string>();
            foreach (var c in cols)
            {
                bool inPk = pk != null && pk.Any(p => p.Equals(c.Name, StringComparison.OrdinalIgnoreCase));
                var sb = new StringBuilder(TSql.QuoteId(c.Name) + " " + c.Type.Decl());
                if (c.NotNull || inPk) sb.Append(" NOT NULL");
                if (c.Type.IsText) sb.Append(" COLLATE NOCASE");
                parts.Add(sb.ToString());
            }
            if (pk != null)
                parts.Add("PRIMARY KEY (" + string.Join(", ", pk.Select(TSql.QuoteId)) + ")");
            return "CREATE TABLE " + TSql.QuoteId(table) + " (\n  " + string.Join(",\n  ", parts) + "\n)";
        }

        ColDef ColumnDef(List<Tok> item)
        {
            var cd = new ColDef { Name = item[0].Text };
            int k = 1;
            cd.Type = SqlType.Parse(item, ref k);
            while (k < item.Count)
            {
                var x = item[k];
                // Besides the type, a column definition may carry only NULL or NOT NULL here.
                // DEFAULT, IDENTITY, CHECK and other clauses SQL Server accepts end in a syntax
                // error.
                if (x.Is("null")) k++;
                else if (x.Is("not") && k + 1 < item.Count && item[k + 1].Is("null")) { cd.NotNull = true; k += 2; }
                else throw SqlError.Syntax(x.Text);
            }
            return cd;
        }
    }
}
