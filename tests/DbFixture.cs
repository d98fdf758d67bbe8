using System;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using ra.port.eGatewayLib;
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
	}

	[CollectionDefinition("db")]
	public class DbCollection : ICollectionFixture<DbFixture>
	{
	}
}
