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

	[CollectionDefinition("db")]
	public class DbCollection : ICollectionFixture<DbFixture>
	{
	}
}
