// Stand-in for Microsoft SQL Server (for testing and running the library here; not the real product):
// a TDS 7.4 listener that takes only what the library and sql/ send and runs it on SQLite, one SQLite file per
// database (initial catalog).
//
// Start:  dotnet run --project stubs/SqlServer -- --port N --data DIR --schema sql
//   listens on 127.0.0.1:N; keeps DIR/<CATALOG>.db; on the first use of a catalog with no file yet, creates it by
//   running the T-SQL script sql/<CATALOG>.sql (file name matched case-insensitively; no script = empty database).
// A catalog whose file exists is opened as it is: delete DIR/<CATALOG>.db (and -wal, -shm) to build it again from its script.
// Connect with e.g. "Data Source=127.0.0.1,N;Initial Catalog=EGATEWAY;User ID=sa;Password=x" (any user/password).

using System;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace SqlServerStandIn
{
    public static class Program
    {
        public static string DataDir = "data";
        public static string SchemaDir;
        public static System.Text.Encoding Ansi;   // code page 1252, of the collation announced at login (varchar parameters)

        public static int Main(string[] args)
        {
            CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
            System.Text.Encoding.RegisterProvider(System.Text.CodePagesEncodingProvider.Instance);
            Ansi = System.Text.Encoding.GetEncoding(1252);
            int port = 1433;
            for (int i = 0; i < args.Length; i++)
            {
                string a = args[i];
                string Next() => i + 1 < args.Length ? args[++i] : throw new ArgumentException("missing value after " + a);
                switch (a)
                {
                    case "--port": port = int.Parse(Next(), CultureInfo.InvariantCulture); break;
                    case "--data": DataDir = Next(); break;
                    case "--schema": SchemaDir = Next(); break;
                    default:
                        Console.Error.WriteLine("usage: SqlServer --port N --data DIR --schema SQLDIR");
                        return 2;
                }
            }
            DataDir = Path.GetFullPath(DataDir);
            if (SchemaDir != null) SchemaDir = Path.GetFullPath(SchemaDir);
            Directory.CreateDirectory(DataDir);
            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.Error.WriteLine("[sqlserver] stand-in listening on 127.0.0.1:" + port + ", data " + DataDir + ", schema " + (SchemaDir ?? "(none)"));
            while (true)
            {
                TcpClient c;
                try { c = listener.AcceptTcpClient(); }
                catch (SocketException) { continue; }
                c.NoDelay = true;
                new Thread(new TdsConnection(c).Run) { IsBackground = true, Name = "tds" }.Start();
            }
        }
    }
}
