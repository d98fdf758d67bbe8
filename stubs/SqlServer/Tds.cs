// Stand-in for Microsoft SQL Server (for testing and running the library here; not the real product).
// Tds.cs: the TDS 7.4 protocol (MS-TDS) as Mono's SqlClient speaks it: packets, PRELOGIN, LOGIN7, SQL batch, RPC (by
// name and sp_executesql), transaction-manager requests; the token stream written back (COLMETADATA, ROW, DONE*, ERROR, ...).

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Numerics;
using System.Text;

namespace SqlServerStandIn
{
    /// <summary>
    /// Serves one client TCP connection in the TDS protocol. Run reads whole messages, joining
    /// packets until the end-of-message bit, and hands each one by packet type to the prelogin,
    /// login, batch, RPC or transaction-manager handler. Each handler builds its reply token stream
    /// with a TdsWriter and sends it back split into packets. Reader decodes RPC parameter values,
    /// and Wire maps declared types to their wire form. A request that arrives before a successful
    /// LOGIN7 gets an error, and the session is closed when the connection ends.
    /// </summary>
    public sealed class TdsConnection
    {
        const byte PktSqlBatch = 0x01, PktRpc = 0x03, PktReply = 0x04, PktLogin7 = 0x10, PktTm = 0x0E, PktPrelogin = 0x12;
        const uint TdsVersion = 0x74000004;
        static int nextSpid = 51;
        public static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };   // SQL_Latin1_General_CP1_CI_AS

        readonly TcpClient client;
        readonly NetworkStream stream;
        readonly int spid;
        Session session;
        int packetSize = 4096;
        byte packetId;

        public TdsConnection(TcpClient c)
        {
            client = c;
            stream = c.GetStream();
            spid = System.Threading.Interlocked.Increment(ref nextSpid);
        }

        /// <summary>Reads the client's messages and answers them in order.</summary>
        public void Run()
        {
            try
            {
                while (true)
                {
                    var (type, data) = ReadMessage();
                    if (data == null) break;
                    switch (type)
                    {
                        case PktPrelogin: Prelogin(data); break;
                        case PktLogin7: if (!Login(data)) return; break;
                        case PktSqlBatch: Batch(data); break;
                        case PktRpc: Rpc(data); break;
                        case PktTm: Tm(data); break;
                        default:
                            {
                                var w = new TdsWriter(this);
                                w.Error(new SqlError(50000, "Unsupported TDS packet type 0x" + type.ToString("X2") + "."));
                                w.FinishBatch();
                                Send(w.ToArray());
                                break;
                            }
                    }
                }
            }
            catch (IOException) { }
            catch (SocketException) { }
            catch (ObjectDisposedException) { }
            catch (Exception e) { Console.Error.WriteLine("[sqlserver] connection " + spid + " failed: " + e); }
            finally
            {
                try { session?.Close(); } catch (Exception e) { Console.Error.WriteLine("[sqlserver] reset failed: " + e.Message); }
                client.Close();
            }
        }

        // ------------------------------------------------------------------ packets
        (byte, byte[]) ReadMessage()
        {
            var ms = new MemoryStream();
            byte type = 0, status = 0;
            var hdr = new byte[8];
            do
            {
                if (!ReadExact(hdr, 8)) return (0, null);
                type = hdr[0];
                status = hdr[1];
                int len = (hdr[2] << 8) | hdr[3];
                if (len < 8) throw new IOException("bad TDS packet length");
                var body = new byte[len - 8];
                if (!ReadExact(body, body.Length)) return (0, null);
                ms.Write(body, 0, body.Length);
            } while ((status & 0x01) == 0);
            return (type, ms.ToArray());
        }

        bool ReadExact(byte[] buf, int n)
        {
            int got = 0;
            while (got < n)
            {
                int r = stream.Read(buf, got, n - got);
                if (r <= 0) return false;
                got += r;
            }
            return true;
        }

        public void Send(byte[] data, byte type = PktReply)
        {
            int max = packetSize - 8, pos = 0;
            var pkt = new byte[packetSize];
            do
            {
                int n = Math.Min(max, data.Length - pos);
                bool last = pos + n >= data.Length;
                pkt[0] = type;
                pkt[1] = (byte)(last ? 0x01 : 0x00);
                pkt[2] = (byte)((n + 8) >> 8); pkt[3] = (byte)(n + 8);
                pkt[4] = (byte)(spid >> 8); pkt[5] = (byte)spid;
                pkt[6] = ++packetId; pkt[7] = 0;
                Buffer.BlockCopy(data, pos, pkt, 8, n);
                stream.Write(pkt, 0, n + 8);
                pos += n;
            } while (pos < data.Length);
            stream.Flush();
        }

        // ------------------------------------------------------------------ PRELOGIN / LOGIN7
        void Prelogin(byte[] d)
        {
            // The client's PRELOGIN options are ignored and the reply is fixed, with encryption
            // not supported and MARS off, whereas SQL Server answers according to the client's
            // request and its own configuration.
            var opts = new List<(byte Token, byte[] Data)>
            {
                (0x00, new byte[] { 11, 0, 0x08, 0x34, 0, 0 }),   // VERSION 11.0.2100
                (0x01, new byte[] { 0x02 }),                       // ENCRYPTION: NOT_SUP
                (0x02, new byte[] { 0x00 }),                       // INSTOPT: instance name accepted
                (0x03, new byte[0]),                               // THREADID
                (0x04, new byte[] { 0x00 }),                       // MARS off
            };
            var ms = new MemoryStream();
            int offset = opts.Count * 5 + 1;
            foreach (var (tok, data) in opts)
            {
                ms.WriteByte(tok);
                ms.WriteByte((byte)(offset >> 8)); ms.WriteByte((byte)offset);
                ms.WriteByte((byte)(data.Length >> 8)); ms.WriteByte((byte)data.Length);
                offset += data.Length;
            }
            ms.WriteByte(0xFF);
            foreach (var (_, data) in opts) ms.Write(data, 0, data.Length);
            Send(ms.ToArray());
        }

        static string LoginString(byte[] d, int at)
        {
            int ib = d[at] | (d[at + 1] << 8), cch = d[at + 2] | (d[at + 3] << 8);
            if (cch == 0 || ib + cch * 2 > d.Length) return "";
            return Encoding.Unicode.GetString(d, ib, cch * 2);
        }

        /// <summary>
        /// No credentials are checked here: only the database name is read from LOGIN7. SQL Server
        /// authenticates the login name and password and refuses a bad one with error 18456.
        /// </summary>
        bool Login(byte[] d)
        {
            int reqPacket = BitConverter.ToInt32(d, 8);
            byte flags3 = d[27];
            string catalog = LoginString(d, 68);
            var w = new TdsWriter(this);
            try
            {
                var db = Database.Get(catalog);
                session = new Session { Db = db, Conn = db.Connect() };
                w.EnvString(1, db.Name, "master");
                w.Info(5701, "Changed database context to '" + db.Name + "'.");
                w.EnvBytes(7, Collation, Array.Empty<byte>());
                w.EnvString(2, "us_english", "");
                w.Info(5703, "Changed language setting to us_english.");
                w.LoginAck(TdsVersion);
                if (reqPacket >= 512 && reqPacket <= 32767) packetSize = reqPacket;
                w.EnvString(4, packetSize.ToString(), "4096");
                // The acknowledgement holds only the terminator, so none of the requested features
                // is accepted, unlike SQL Server, which acknowledges the features it supports.
                if ((flags3 & 0x10) != 0) w.FeatureExtAck();
                w.DoneToken(0xFD, 0, 0, 0);
                Send(w.ToArray());
                return true;
            }
            catch (SqlError e)
            {
                Console.Error.WriteLine("[sqlserver] login to '" + catalog + "' refused: " + e.Message);
                w.Error(e);
                w.DoneToken(0xFD, 0x0002, 0, 0);
                Send(w.ToArray());
                return false;
            }
        }

        // ------------------------------------------------------------------ requests
        /// <summary>Skips ALL_HEADERS; returns the offset after it.</summary>
        int SkipHeaders(byte[] d)
        {
            if (d.Length < 4) return 0;
            int total = BitConverter.ToInt32(d, 0);
            return total >= 4 && total <= d.Length ? total : 0;
        }

        void Batch(byte[] d)
        {
            int pos = SkipHeaders(d);
            string text = Encoding.Unicode.GetString(d, pos, d.Length - pos);
            var w = new TdsWriter(this);
            Execute(w, () => new Executor(session, w).RunBatch(text));
            w.FinishBatch();
            Send(w.ToArray());
        }

        /// <summary>Runs a request with the database held; errors become ERROR tokens.</summary>
        bool Execute(TdsWriter w, Action body)
        {
            if (session == null) { w.Error(new SqlError(18456, "Login failed: no LOGIN7 before the request.", 14)); return false; }
            try
            {
                session.Enter();
                try { body(); }
                finally { session.Leave(); }
                return true;
            }
            catch (SqlError e)
            {
                if (e.Number == 50000) Console.Error.WriteLine("[" + spid + "] error " + e.Number + ": " + e.Message);
                w.Error(e);
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("[" + spid + "] internal error: " + e);
                w.Error(new SqlError(50000, "Internal error in the SQL Server stand-in: " + e.Message));
            }
            return false;
        }

        sealed class RpcParam { public string Name; public byte Status; public SqlType Type; public object Value; }

        void Rpc(byte[] d)
        {
            var r = new Reader(d, SkipHeaders(d));
            var w = new TdsWriter(this);
            while (r.Pos < d.Length)
            {
                int nameLen = r.U16();
                string name;
                if (nameLen == 0xFFFF)
                {
                    int id = r.U16();
                    // Only procedure id 10 is recognized here. SQL Server also runs the other
                    // well-known ids, such as sp_prepare and sp_execute, while here they become
                    // the name "procid N" and are looked up as a stored procedure.
                    name = id switch
                    {
                        10 => "sp_executesql", _ => "procid " + id
                    };
                }
                else name = r.UcS2(nameLen);
                r.U16();   // option flags
                var ps = new List<RpcParam>();
                while (r.Pos < d.Length && !(r.Peek() == 0x80 || r.Peek() == 0xFF || r.Peek() == 0xFE))
                {
                    var p = new RpcParam { Name = r.UcS2(r.U8()), Status = r.U8() };
                    (p.Type, p.Value) = r.TypedValue();
                    ps.Add(p);
                }
                bool last = r.Pos >= d.Length;
                if (!last) r.U8();
                RunRpc(w, name, ps, last);
            }
            Send(w.ToArray());
        }

        void RunRpc(TdsWriter w, string proc, List<RpcParam> ps, bool last)
        {
            var outs = new List<(int Ordinal, string Name, SqlType Type, object Value)>();
            w.ProcDepth = 1;
            bool ok = Execute(w, () =>
            {
                if (proc.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase))
                {
                    if (ps.Count == 0) throw new SqlError(201, "Procedure or function 'sp_executesql' expects parameter '@statement', which was not supplied.");
                    string stmt = Values.ToText(Values.FromClr(ps[0].Value));
                    var decl = Executor.ParseParamDecl(ps.Count > 1 ? Values.ToText(Values.FromClr(ps[1].Value)) : null);
                    var ex = new Executor(session, w);
                    foreach (var (n, t) in decl) ex.Declare(n, t, null);
                    for (int k = 2; k < ps.Count; k++)
                    {
                        string pn = string.IsNullOrEmpty(ps[k].Name) ? (k - 2 < decl.Count ? decl[k - 2].Name : null) : ps[k].Name;
                        var v = pn != null && ex.Vars.TryGetValue(pn, out var x) ? x : throw new SqlError(8145, (pn ?? "#" + k) + " is not a parameter for procedure sp_executesql.");
                        v.Value = Values.Coerce(Values.FromClr(ps[k].Value), v.Type);
                    }
                    bool noCount = session.NoCount;   // SET options made inside sp_executesql end with it
                    try { ex.RunBatch(stmt); }
                    finally { session.NoCount = noCount; }
                    return;
                }
                var p = session.Db.GetProc(session.H, proc) ?? throw new SqlError(2812, "Could not find stored procedure '" + proc + "'.");
                var args = ps.Select(x => (x.Name, Values.FromClr(x.Value), (x.Status & 1) != 0)).ToList();
                var outputs = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
                new Executor(session, w).Call(p, args, outputs);
                for (int k = 0; k < ps.Count; k++)
                {
                    if ((ps[k].Status & 1) == 0) continue;
                    string pn = ps[k].Name.StartsWith("@") ? ps[k].Name : "@" + ps[k].Name;
                    var pp = p.Params.First(x => x.Name.Equals(pn, StringComparison.OrdinalIgnoreCase));
                    outputs.TryGetValue(pp.Name, out var val);
                    outs.Add((k, ps[k].Name, pp.Type, val));
                }
            });
            w.ProcDepth = 0;
            w.FlushPending();
            if (ok)
            {
                // The return status is always 0 here, whereas SQL Server sends the value set by
                // the procedure's RETURN statement.
                w.ReturnStatus(0);
                foreach (var o in outs) w.ReturnValue(o.Ordinal, o.Name, o.Type, o.Value);
            }
            w.DoneToken(0xFE, (ushort)((last ? 0 : 0x01) | (ok ? 0 : 0x02)), 0xE0, 0);
        }

        void Tm(byte[] d)
        {
            var r = new Reader(d, SkipHeaders(d));
            var w = new TdsWriter(this);
            int req = r.U16();
            Execute(w, () =>
            {
                switch (req)
                {
                    // The isolation level and transaction name that follow the request type are
                    // never read, so they have no effect here, unlike SQL Server.
                    case 5:   // TM_BEGIN_XACT
                        {
                            bool fresh = session.TxId == 0;
                            long id = session.Begin();
                            if (fresh) w.EnvTran(8, id, 0);
                            break;
                        }
                    case 7:   // TM_COMMIT_XACT
                    case 8:   // TM_ROLLBACK_XACT
                        {
                            long id = req == 7 ? session.Commit() : session.Rollback();
                            w.EnvTran((byte)(req == 7 ? 9 : 10), 0, id);
                            break;
                        }
                    // Only begin, commit and rollback are handled. Requests such as
                    // save-transaction or distributed-transaction enlistment, which SQL Server
                    // accepts, end in error 50000 here.
                    default:
                        throw new SqlError(50000, "Transaction manager request " + req + " is not supported by this SQL Server stand-in.");
                }
            });
            w.FinishBatch();
            Send(w.ToArray());
        }
    }

    /// <summary>Reads request payloads.</summary>
    public sealed class Reader
    {
        readonly byte[] d;
        public int Pos;
        public Reader(byte[] data, int pos) { d = data; Pos = pos; }
        void Need(int n) { if (Pos + n > d.Length) throw new SqlError(50000, "Malformed TDS request (truncated)."); }
        public byte Peek() => d[Pos];
        public byte U8() { Need(1); return d[Pos++]; }
        public int U16() { Need(2); int v = d[Pos] | (d[Pos + 1] << 8); Pos += 2; return v; }
        public uint U32() { Need(4); uint v = BitConverter.ToUInt32(d, Pos); Pos += 4; return v; }
        public ulong U64() { Need(8); ulong v = BitConverter.ToUInt64(d, Pos); Pos += 8; return v; }
        public byte[] Bytes(int n) { Need(n); var b = new byte[n]; Buffer.BlockCopy(d, Pos, b, 0, n); Pos += n; return b; }
        public string UcS2(int chars) { Need(chars * 2); var s = Encoding.Unicode.GetString(d, Pos, chars * 2); Pos += chars * 2; return s; }

        byte[] Plp()
        {
            ulong total = U64();
            if (total == 0xFFFFFFFFFFFFFFFF) return null;
            var ms = new MemoryStream();
            while (true)
            {
                uint n = U32();
                if (n == 0) break;
                ms.Write(Bytes((int)n), 0, (int)n);
            }
            return ms.ToArray();
        }

        static long IntOf(byte[] b) => b.Length == 8 ? BitConverter.ToInt64(b, 0) : BitConverter.ToInt32(b, 0);

        static DateTime DateTimeOf(byte[] b)
        {
            int days = BitConverter.ToInt32(b, 0);
            uint ticks = BitConverter.ToUInt32(b, 4);
            return Values.BaseDate.AddDays(days).AddMilliseconds(Math.Round(ticks * 10.0 / 3.0));
        }

        static decimal DecimalOf(byte[] b, int scale)
        {
            var mag = new BigInteger(b.Skip(1).ToArray(), isUnsigned: true, isBigEndian: false);
            decimal v = (decimal)mag;
            for (int i = 0; i < scale; i++) v /= 10;
            return b[0] == 0 ? -v : v;
        }

        /// <summary>TYPE_INFO followed by a value (an RPC parameter).</summary>
        public (SqlType, object) TypedValue()
        {
            byte ty = U8();
            switch (ty)
            {
                case 0x26:   // INTN
                    {
                        int len = U8(); int n = U8();
                        return (len == 8 ? SqlType.BigInt : SqlType.Int, n == 0 ? null : (object)IntOf(Bytes(n)));
                    }
                case 0x68: { U8(); int n = U8(); return (SqlType.Bit, n == 0 ? null : (object)(Bytes(n)[0] != 0)); }
                case 0x6D: { U8(); int n = U8(); return (SqlType.Float, n == 0 ? null : (object)BitConverter.ToDouble(Bytes(8), 0)); }
                case 0x6F: { U8(); int n = U8(); return (SqlType.DateTime, n == 0 ? null : (object)DateTimeOf(Bytes(n))); }
                case 0x6A: case 0x6C:
                    {
                        U8(); int prec = U8(), scale = U8(); int n = U8();
                        return (new SqlType { Name = "decimal", Precision = prec, Scale = scale }, n == 0 ? null : (object)DecimalOf(Bytes(n), scale));
                    }
                case 0xE7: case 0xA7:
                    {
                        int max = U16(); Bytes(5);
                        bool unicode = ty == 0xE7;
                        var t = new SqlType { Name = unicode ? "nvarchar" : "varchar", Length = max == 0xFFFF ? -1 : (unicode ? max / 2 : max) };
                        byte[] b;
                        if (max == 0xFFFF) b = Plp();
                        else { int n = U16(); b = n == 0xFFFF ? null : Bytes(n); }
                        return (t, b == null ? null : unicode ? Encoding.Unicode.GetString(b) : Program.Ansi.GetString(b));
                    }
            }
            // Only int, bigint, bit, float, datetime, decimal/numeric, nvarchar and varchar
            // parameters are decoded. SQL Server also accepts types such as date, time,
            // uniqueidentifier, varbinary and money.
            throw new SqlError(50000, "Parameter data type 0x" + ty.ToString("X2") + " is not supported by this SQL Server stand-in.");
        }
    }

    /// <summary>Builds the token stream of one response. The last DONE-kind token written is held back so that it can
    /// carry DONE_MORE when more tokens follow, and not when it ends the response.</summary>
    public sealed class TdsWriter : ISink
    {
        readonly TdsConnection conn;
        readonly MemoryStream ms = new MemoryStream();
        (byte Token, ushort Status, ushort Cmd, long Count)? pending;
        bool error;
        public int ProcDepth;

        public TdsWriter(TdsConnection c) { conn = c; }
        public byte[] ToArray() => ms.ToArray();

        void U8(int v) => ms.WriteByte((byte)v);
        void U16(int v) { ms.WriteByte((byte)v); ms.WriteByte((byte)(v >> 8)); }
        void U32(uint v) { U16((int)(v & 0xFFFF)); U16((int)(v >> 16)); }
        void I32(int v) => U32((uint)v);
        void U64(ulong v) { U32((uint)v); U32((uint)(v >> 32)); }
        void Raw(byte[] b) => ms.Write(b, 0, b.Length);
        void BVarChar(string s) { s ??= ""; if (s.Length > 255) s = s.Substring(0, 255); U8(s.Length); Raw(Encoding.Unicode.GetBytes(s)); }
        void UsVarChar(string s) { s ??= ""; if (s.Length > 65535) s = s.Substring(0, 65535); U16(s.Length); Raw(Encoding.Unicode.GetBytes(s)); }

        /// <summary>Writes a token whose body is built by fill, prefixed with its USHORT length.</summary>
        void Sized(byte token, Action fill)
        {
            FlushPending();
            U8(token);
            long at = ms.Position;
            U16(0);
            fill();
            long end = ms.Position;
            ms.Position = at;
            U16((int)(end - at - 2));
            ms.Position = end;
        }

        public void FlushPending()
        {
            if (pending is { } p) { pending = null; DoneToken(p.Token, (ushort)(p.Status | 0x01), p.Cmd, p.Count); }
        }

        public void DoneToken(byte token, ushort status, ushort cmd, long count)
        {
            FlushPending();
            U8(token); U16(status); U16(cmd);
            U64((ulong)count);
        }

        public void FinishBatch()
        {
            ushort err = (ushort)(error ? 0x02 : 0);
            if (pending is { } p && p.Token == 0xFD) { pending = null; DoneToken(0xFD, (ushort)(p.Status | err), p.Cmd, p.Count); }
            else DoneToken(0xFD, err, 0, 0);
        }

        // ---- ISink
        public void Done(ushort curCmd, long count, bool hasCount)
        {
            FlushPending();
            pending = (ProcDepth > 0 ? (byte)0xFF : (byte)0xFD, (ushort)(hasCount ? 0x10 : 0), curCmd, hasCount ? count : 0);
        }

        public void Result(List<Column> cols, List<object[]> rows)
        {
            FlushPending();
            var wire = cols.Select(c => Wire.Of(c.Type)).ToList();
            U8(0x81);
            U16(cols.Count);
            for (int i = 0; i < cols.Count; i++)
            {
                U32(0);
                // Every column is flagged nullable whatever its definition, while SQL Server
                // reports each column's real nullability.
                U16(0x0009);   // nullable, updateability unknown
                TypeInfo(wire[i]);
                BVarChar(cols[i].Name);
            }
            foreach (var row in rows)
            {
                U8(0xD1);
                for (int i = 0; i < cols.Count; i++) Value(wire[i], row[i]);
            }
        }

        // ---- tokens
        public void Error(SqlError e) { error = true; Message(0xAA, e.Number, e.Class, e.Message); }
        public void Info(int number, string text) => Message(0xAB, number, 0, text);

        void Message(byte token, int number, byte cls, string text)
        {
            Sized(token, () =>
            {
                I32(number); U8(1); U8(cls);
                UsVarChar(text);
                // The server name is fixed text, the procedure name is empty and the line number
                // is always 1, where SQL Server reports its own name and the failing procedure and
                // line.
                BVarChar("STANDIN");
                BVarChar("");
                I32(1);
            });
        }

        public void EnvString(byte type, string newValue, string oldValue) => Sized(0xE3, () => { U8(type); BVarChar(newValue); BVarChar(oldValue); });

        public void EnvBytes(byte type, byte[] newValue, byte[] oldValue) => Sized(0xE3, () => { U8(type); U8(newValue.Length); Raw(newValue); U8(oldValue.Length); Raw(oldValue); });

        public void EnvTran(byte type, long newId, long oldId) =>
            EnvBytes(type, newId != 0 ? BitConverter.GetBytes(newId) : Array.Empty<byte>(), oldId != 0 ? BitConverter.GetBytes(oldId) : Array.Empty<byte>());

        public void LoginAck(uint v)
        {
            Sized(0xAD, () =>
            {
                U8(1);
                U8((int)(v >> 24)); U8((int)(v >> 16)); U8((int)(v >> 8)); U8((int)v);
                BVarChar("Microsoft SQL Server");
                U8(11); U8(0); U8(0x08); U8(0x34);
            });
        }

        public void FeatureExtAck() { FlushPending(); U8(0xAE); U8(0xFF); }

        public void ReturnStatus(int status) { FlushPending(); U8(0x79); I32(status); }

        public void ReturnValue(int ordinal, string name, SqlType type, object value)
        {
            FlushPending();
            var w = Wire.Of(type);
            U8(0xAC);
            U16(ordinal);
            BVarChar(string.IsNullOrEmpty(name) ? "" : (name.StartsWith("@") ? name : "@" + name));
            U8(0x01);
            U32(0);
            U16(0x0001);
            TypeInfo(w);
            Value(w, value);
        }

        void TypeInfo(Wire w)
        {
            U8(w.Type);
            switch (w.Type)
            {
                case Wire.IntN: case Wire.BitN: case Wire.FltN: case Wire.DateTimeN: U8(w.Len); break;
                case Wire.DecimalN: U8(w.Len); U8(w.Precision); U8(w.Scale); break;
                case Wire.NVarChar:
                    U16(w.Len);
                    Raw(TdsConnection.Collation);
                    break;
            }
        }

        void Value(Wire w, object v)
        {
            switch (w.Type)
            {
                case Wire.IntN:
                    if (v == null) { U8(0); return; }
                    {
                        long l = Values.ToLong(v, w.Len == 8 ? "bigint" : "int");
                        U8(w.Len);
                        for (int i = 0; i < w.Len; i++) U8((int)(l >> (8 * i)));
                        return;
                    }
                case Wire.BitN:
                    if (v == null) { U8(0); return; }
                    U8(1); U8(v is string bs ? (Values.ToBit(bs) ? 1 : 0) : (Values.ToDouble(v) != 0 ? 1 : 0));
                    return;
                case Wire.FltN:
                    if (v == null) { U8(0); return; }
                    U8(w.Len);
                    Raw(BitConverter.GetBytes(Values.ToDouble(v)));
                    return;
                case Wire.DateTimeN:
                    {
                        if (v == null) { U8(0); return; }
                        var d = Values.ToDate(v);
                        int days = (int)(d.Date - Values.BaseDate).TotalDays;
                        long ticks = (long)Math.Round(d.TimeOfDay.TotalMilliseconds * 0.3);
                        if (ticks >= 300L * 86400) { days++; ticks -= 300L * 86400; }
                        U8(8); I32(days); U32((uint)ticks);
                        return;
                    }
                case Wire.DecimalN:
                    {
                        if (v == null) { U8(0); return; }
                        decimal dv = Math.Round(ToDecimal(v), Math.Min((int)w.Scale, 28), MidpointRounding.AwayFromZero);
                        var unscaled = new BigInteger(Math.Abs(dv));
                        var frac = Math.Abs(dv) - Math.Truncate(Math.Abs(dv));
                        for (int i = 0; i < w.Scale; i++) { frac *= 10; unscaled = unscaled * 10 + (int)Math.Truncate(frac); frac -= Math.Truncate(frac); }
                        var mag = unscaled.ToByteArray(isUnsigned: true, isBigEndian: false);
                        U8(w.Len);
                        U8(dv < 0 ? 0 : 1);
                        for (int i = 0; i < w.Len - 1; i++) U8(i < mag.Length ? mag[i] : 0);
                        return;
                    }
                case Wire.NVarChar:
                    {
                        string s = Values.ToText(v);
                        if (w.Len == 0xFFFF)
                        {
                            if (s == null) { U64(0xFFFFFFFFFFFFFFFF); return; }
                            var b = Encoding.Unicode.GetBytes(s);
                            U64((ulong)b.Length);
                            if (b.Length > 0) { U32((uint)b.Length); Raw(b); }
                            U32(0);
                            return;
                        }
                        if (s == null) { U16(0xFFFF); return; }
                        if (s.Length > w.Len / 2) s = s.Substring(0, w.Len / 2);
                        U16(s.Length * 2);
                        Raw(Encoding.Unicode.GetBytes(s));
                        return;
                    }
            }
        }

        static decimal ToDecimal(object v)
        {
            if (v is string s && decimal.TryParse(s.Trim(), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out var m)) return m;
            if (v is long l) return l;
            double d = Values.ToDouble(v);
            return (decimal)d;
        }
    }

    /// <summary>How a declared type travels on the wire.</summary>
    public sealed class Wire
    {
        public const byte IntN = 0x26, BitN = 0x68, FltN = 0x6D, DateTimeN = 0x6F, DecimalN = 0x6A, NVarChar = 0xE7;
        public byte Type;
        public int Len;
        public byte Precision, Scale;

        public static Wire Of(SqlType t)
        {
            switch (t.Name)
            {
                case "int": return new Wire { Type = IntN, Len = 4 };
                case "bigint": return new Wire { Type = IntN, Len = 8 };
                case "bit": return new Wire { Type = BitN, Len = 1 };
                case "float": return new Wire { Type = FltN, Len = 8 };
                case "decimal":
                    {
                        int p = t.Precision <= 0 ? 18 : Math.Min(t.Precision, 38);
                        return new Wire { Type = DecimalN, Precision = (byte)p, Scale = (byte)Math.Min(t.Scale, p), Len = p <= 9 ? 5 : p <= 19 ? 9 : p <= 28 ? 13 : 17 };
                    }
            }
            if (t.IsDateTime) return new Wire { Type = DateTimeN, Len = 8 };
            // text
            int chars = t.Length;
            if (chars < 0 || chars > 4000) return new Wire { Type = NVarChar, Len = 0xFFFF };
            return new Wire { Type = NVarChar, Len = Math.Max(chars, 1) * 2 };
        }
    }
}
