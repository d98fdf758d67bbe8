using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using ra.port.eGatewayLib;
using SolvoRio.MSSqlConnect;
using Xunit;

namespace eGatewayLib.Tests
{
	/// <summary>
	/// Builds and starts the SQL Server replacement (stubs/SqlServer) on the port that App.config
	/// names, on fresh databases made from sql/, for the tests of the "db" collection; stops it after.
	/// </summary>
	public class DbFixture : IDisposable
	{
		public const int Port = 14331;
		public static readonly string Root = FindRoot();
		public readonly string Work = Path.Combine(Path.GetTempPath(), "egw-tests-" + Guid.NewGuid().ToString("N"));
		private Process server;

		public DbFixture()
		{
			Directory.CreateDirectory(Work);
			string bin = Path.Combine(Work, "server");
			Run("dotnet", "build \"" + Path.Combine(Root, "stubs", "SqlServer") + "\" -c Release -v q -o \"" + bin + "\"");
			server = Process.Start(new ProcessStartInfo("dotnet", "\"" + Path.Combine(bin, "SqlServer.dll") + "\" --port " + Port
				+ " --data \"" + Path.Combine(Work, "data") + "\" --schema \"" + Path.Combine(Root, "sql") + "\"") { UseShellExecute = false });
			for (int i = 0; i < 600 && !Listening(); i++)
				Thread.Sleep(100);
			Profile.GUserID = "TESTUSER";
		}

		public void Dispose()
		{
			try { server.Kill(); server.WaitForExit(5000); } catch { }
			try { Directory.Delete(Work, true); } catch { }
		}

		private static bool Listening()
		{
			try { using (TcpClient c = new TcpClient("127.0.0.1", Port)) return true; }
			catch (SocketException) { return false; }
		}

		private static void Run(string file, string args)
		{
			using (Process p = Process.Start(new ProcessStartInfo(file, args) { UseShellExecute = false }))
			{
				p.WaitForExit();
				if (p.ExitCode != 0)
					throw new InvalidOperationException(file + " " + args + " exited with " + p.ExitCode);
			}
		}

		private static string FindRoot()
		{
			string dir = AppDomain.CurrentDomain.BaseDirectory;
			while (!File.Exists(Path.Combine(dir, "src", "eGatewayLib.csproj")))
				dir = Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar));
			return dir;
		}
	}

	/// <summary>
	/// The gateway program's settings on fresh folders, and its receive and send pass.
	/// </summary>
	public static class Gateway
	{
		public static Config Folders()
		{
			string dir = Path.Combine(Path.GetTempPath(), "egw-run-" + Guid.NewGuid().ToString("N"));
			Config cfg = new Config();
			cfg.inbox = Path.Combine(dir, "inbox");
			cfg.read = Path.Combine(dir, "read");
			cfg.invalid = Path.Combine(dir, "invalid");
			cfg.outbox = Path.Combine(dir, "outbox");
			cfg.sent = Path.Combine(dir, "sent");
			cfg.user = "TESTUSER";
			cfg.GLEXSender = "PORTGW";
			cfg.CustomSender = "PORTGW";
			cfg.CustomMailbox = "CUSTOMS";
			cfg.customPwd = "custpwd";
			foreach (string folder in new[] { cfg.inbox, cfg.read, cfg.invalid, cfg.outbox, cfg.sent })
				Directory.CreateDirectory(folder);
			return cfg;
		}

		/// <summary>
		/// Puts the file into the inbox (under the given name) and runs one receive and send pass.
		/// </summary>
		public static void Pass(Config cfg, string file = null, string name = null)
		{
			if (file != null)
				File.Copy(file, Path.Combine(cfg.inbox, name ?? Path.GetFileName(file)), true);
			new ra.port.eGatewayLib.Gateway.Receive(cfg).Start();
			new ra.port.eGatewayLib.Gateway.Send(cfg).Start();
		}

		/// <summary>A copy of a data file with text replaced in pairs (old, new), beside the run's folders; returns its path.</summary>
		public static string Doc(Config cfg, string data, params string[] replace)
		{
			string text = File.ReadAllText(ReaderTests.Data(data));
			for (int i = 0; i + 1 < replace.Length; i += 2)
				text = text.Replace(replace[i], replace[i + 1]);
			string file = Path.Combine(Path.GetDirectoryName(cfg.inbox), Guid.NewGuid().ToString("N") + ".xml");
			File.WriteAllText(file, text);
			return file;
		}

		/// <summary>A ship call received through the gateway under the given refNo and approved with the next SCN number.</summary>
		public static ProcessSCN ShipCall(Config cfg, string refNo)
		{
			Pass(cfg, Doc(cfg, "APPLY_SCN.xml", "SR0001", refNo), "AS_" + refNo + ".xml");
			ProcessSCN call = new ProcessSCN();
			Assert.True(call.GetApplySCN(Db.OwnRefNo("AS_" + refNo + ".xml")), call.errMsg);
			Assert.True(new eGatewayAdapter().GetNewSCNNo(ref call.appSCN.scnInfo.scnNo));
			call.appSCN.appHeader.approve_status = "A";
			Assert.True(call.SaveSCN(false, ref call.appSCN, "C"), call.errMsg);
			return call;
		}
	}

	/// <summary>
	/// Queries of the test databases, and the empty tables the CompareCode classes fill.
	/// </summary>
	public static class Db
	{
		/// <summary>The rows the SELECT gives (asserting that it ran).</summary>
		public static DataTable Rows(SqlBaseLib db, string sql)
		{
			DataSet ds = new DataSet();
			Assert.True(db.OpenTable("t", sql, ref ds), db.GetErrorMsg);
			return ds.Tables["t"];
		}

		/// <summary>The first row the SELECT gives, or null.</summary>
		public static DataRow Row(SqlBaseLib db, string sql)
		{
			DataTable t = Rows(db, sql);
			return t.Rows.Count == 0 ? null : t.Rows[0];
		}

		/// <summary>The first value the SELECT gives, as text, or null when it gives no row.</summary>
		public static string Scalar(SqlBaseLib db, string sql)
		{
			DataRow r = Row(db, sql);
			return r == null ? null : r[0].ToString();
		}

		/// <summary>The own_refNo the received file was stored under (asserting there is one).</summary>
		public static string OwnRefNo(string fileName)
		{
			string own = Scalar(PortSqlMethod.sqlEGateway, "Select own_refNo from Incoming where file_name = '" + fileName + "'");
			Assert.NotNull(own);
			return own;
		}

		/// <summary>An empty table of the given text columns.</summary>
		public static DataTable Table(params string[] columns)
		{
			DataTable t = new DataTable();
			foreach (string c in columns)
				t.Columns.Add(c);
			return t;
		}

		/// <summary>The empty table of new codes that the XxxIC code checks fill.</summary>
		public static DataTable NewCodes()
		{
			return Table("TableName", "Type", "Code", "Description", "code_desc");
		}

		/// <summary>The empty table of trader codes that the XxxIC code checks fill.</summary>
		public static DataTable TraderCodes()
		{
			return Table("id", "type", "remark");
		}
	}

	[CollectionDefinition("db")]
	public class DbCollection : ICollectionFixture<DbFixture>
	{
	}
}
