using System;
using System.IO;
using System.Threading;

using SolvoRio.MSSqlConnect;

namespace ra.port.eGatewayLib.Gateway
{
	/// <summary>
	/// The start of the gateway. Reads the settings file named by the first argument with
	/// ConfigXml, then every SendChkMinute minutes (once with --once) receives the inbox and
	/// sends the queued replies. The databases come from the appSettings in Gateway.exe.config.
	/// </summary>
	public class Program
	{
		private static LogFile logFile = new LogFile();

		public static int Main(string[] args)
		{
			string settings = "";
			bool once = false;

			foreach (string arg in args)
			{
				if (arg == "--once")
					once = true;
				else
					settings = arg;
			}

			if (settings == "")
			{
				Console.Error.WriteLine("Usage: mono Gateway.exe <settings file> [--once]");
				return 1;
			}

			ConfigXml cx = new ConfigXml(settings);
			if (!cx.StartRead())
			{
				Console.Error.WriteLine("Settings not read: " + cx.ErrMsg);
				return 1;
			}
			Config cfg = cx.config;

			// ConfigXml returns true even when it found none of its elements (for example after an
			// XML declaration), so the folders are checked here.
			string[] folders = new string[] { cfg.inbox, cfg.read, cfg.invalid, cfg.outbox, cfg.sent };
			foreach (string folder in folders)
			{
				if (folder == "")
				{
					Console.Error.WriteLine("Settings " + settings + " lack a folder (Inbox, Read, Invalid, Outbox, Sent).");
					return 1;
				}
				Directory.CreateDirectory(folder);
			}

			// The gateway works under the settings' User: the library records it as entry_id.
			Profile.GUserID = cfg.user;

			// The log sits beside the Inbox folder.
			logFile.LogFilename = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(cfg.inbox)), "gateway.log");
			if (!logFile.OpenLogFileAppend())
				Console.Error.WriteLine(logFile.sErrMsg);

			Log("Start: settings " + settings + ", user " + Profile.GUserID + ", sender mailbox " + cfg.GLEXSender);

			if (!OpenDatabases())
			{
				logFile.CloseLogFile();
				return 2;
			}

			while (true)
			{
				new Receive(cfg).Start();
				new Send(cfg).Start();

				if (once)
					break;

				Thread.Sleep(Math.Max(cfg.sendChkMinute, 1) * 60000);
			}

			Log("Stop");
			logFile.CloseLogFile();

			return 0;
		}

		/// <summary>
		/// Opens the seven connections the library uses. Only the eGateway database is needed for
		/// every document; a failure on another one is logged and shows up later on the documents
		/// that use it.
		/// </summary>
		private static bool OpenDatabases()
		{
			SqlBaseLib[] others = new SqlBaseLib[] { PortSqlMethod.sqlInternal, PortSqlMethod.sqlCont, PortSqlMethod.sqlLCB,
				PortSqlMethod.sqlMarine, PortSqlMethod.sqlRefTable, PortSqlMethod.sqlStv };

			if (!PortSqlMethod.sqlEGateway.OpenSqlConnection())
			{
				Log("eGateway database " + PortSqlMethod.GWDb + " not opened: " + PortSqlMethod.sqlEGateway.GetErrorMsg);
				return false;
			}

			foreach (SqlBaseLib sql in others)
			{
				if (!sql.OpenSqlConnection())
					Log("Database not opened: " + sql.GetErrorMsg);
			}

			return true;
		}

		/// <summary>
		/// Writes one line to the log file and to the console.
		/// </summary>
		public static void Log(string text)
		{
			Console.WriteLine(text);
			logFile.WriteToLog(text);
		}

		/// <summary>
		/// Moves a file into a folder, replacing a file of the same name there.
		/// </summary>
		public static void Move(string fullName, string folder)
		{
			string target = Path.Combine(folder, Path.GetFileName(fullName));

			if (File.Exists(target))
				File.Delete(target);

			File.Move(fullName, target);
		}
	}
}
