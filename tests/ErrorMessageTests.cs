/*
 * Drops prepared files into a fresh inbox and runs one receive and send pass. It then checks where
 * each file ends up (Invalid or Read), the IncomingError and Outgoing rows, the ERR replies in the
 * outbox and the lines the gateway writes to the console. Put builds each file from a data file
 * with text swapped, and Pass captures the console around the pass. ErrorRow and ErrReply each
 * require exactly one matching row or reply file. The FileStatus test needs two passes, because
 * the first one makes the ACK files whose names the status files then carry.
 */
using System;
using System.Data;
using System.IO;
using ra.port.eGatewayLib;
using Xunit;

namespace eGatewayLib.Tests
{
	/// <summary>
	/// Files the gateway can't take (IncomingError, Invalid, ERR reply) and the gateway's own
	/// incoming messages (ACK, EXCEPTION, GET_CI_INDI, FileStatus), through the receive pass.
	/// </summary>
	[Collection("db")]
	public class ErrorMessageTests
	{
		private static DataRow ErrorRow(string fileName)
		{
			DataTable t = Db.Rows(PortSqlMethod.sqlEGateway, "Select * from IncomingError where file_name = '" + fileName + "'");
			// There must be exactly one error row per file name; zero rows or several rows fail
			// the test.
			Assert.Equal(1, t.Rows.Count);
			return t.Rows[0];
		}

		/// <summary>Writes the data file into the inbox, with texts replaced (pairs of old, new).</summary>
		private static void Put(Config cfg, string data, string name, params string[] replace)
		{
			// Doc writes the copy beside the folders under a random name, and moving it into the
			// inbox renames it to the name the test looks it up by.
			File.Move(Gateway.Doc(cfg, data, replace), Path.Combine(cfg.inbox, name));
		}

		/// <summary>One receive and send pass; returns what the gateway logged.</summary>
		private static string Pass(Config cfg)
		{
			TextWriter console = Console.Out;
			StringWriter log = new StringWriter();
			// The gateway reports to the console, so output is redirected for the pass; finally
			// puts the old writer back even when the pass throws.
			Console.SetOut(log);
			try { Gateway.Pass(cfg); }
			finally { Console.SetOut(console); }
			return log.ToString();
		}

		private static string ErrReply(Config cfg, string prefix)
		{
			string[] files = Directory.GetFiles(cfg.outbox, prefix + "*.xml");
			// Reply names start with ERR, then the document type, then the refNo, e.g. ERR + AV +
			// EH0001; exactly one file must match.
			Assert.Single(files);
			return File.ReadAllText(files[0]);
		}

		[Fact]
		public void FilesThatCannotBeTakenEndInvalidWithAnErrorRowAndAnErrReplyToANamedSender()
		{
			Config cfg = Gateway.Folders();
			Put(cfg, "ERR_NOT_XML.xml", "E1_NOT_XML.xml");
			Put(cfg, "ERR_UNKNOWN_ROOT.xml", "E2_ROOT.xml");
			Put(cfg, "ERR_HEADER.xml", "E3_HEADER.xml");
			// This is the same header file with its refNo swapped, so two errors from one sender
			// must get distinct own_refNo values and separate replies.
			Put(cfg, "ERR_HEADER.xml", "E4_HEADER.xml", "EH0001", "EH0002");

			Pass(cfg);

			Assert.Empty(Directory.GetFiles(cfg.inbox));
			Assert.Equal(4, Directory.GetFiles(cfg.invalid).Length);

			DataRow notXml = ErrorRow("E1_NOT_XML.xml");
			Assert.Equal("ERR", notXml["doc_type"]);
			Assert.StartsWith("2002 - ", notXml["err_descr"].ToString());
			// Neither this file nor the unknown root names a sender, so enough_info stays false;
			// the header case below sets it.
			Assert.False((bool)notXml["enough_info"]);
			DataRow root = ErrorRow("E2_ROOT.xml");
			Assert.Equal("Unknown document root <APPLY_HOVERCRAFT>", root["err_descr"]);
			Assert.False((bool)root["enough_info"]);

			// The header names its sender: the reply goes back to it with the reason.
			DataRow header = ErrorRow("E3_HEADER.xml"), header2 = ErrorRow("E4_HEADER.xml");
			Assert.Equal("AV", header["doc_type"]);
			Assert.Equal("Invalid Send Date. ", header["err_descr"]);
			Assert.True((bool)header["enough_info"]);
			Assert.NotEqual(header["own_refNo"], header2["own_refNo"]);
			string reply = ErrReply(cfg, "ERRAVEH0001");
			Assert.Contains("<FROMID>PORTGW</FROMID>", reply);
			Assert.Contains("<TOID>AGENT01</TOID>", reply);
			Assert.Contains("<ERROR>Invalid Send Date.", reply);
			Assert.Contains("<REFNO>EH0002</REFNO>", ErrReply(cfg, "ERRAVEH0002"));
			Assert.Equal(2, Db.Rows(PortSqlMethod.sqlEGateway, "Select * from Outgoing where doc_type = 'ERR' and file_generated = 1 and refNo in ('EH0001', 'EH0002')").Rows.Count);
		}

		[Fact]
		public void AckExceptionAndInspectionRequestAreReadAndLogged()
		{
			Config cfg = Gateway.Folders();
			Put(cfg, "ACK.xml", "M1_ACK.xml");
			Put(cfg, "ACK.xml", "M2_ACK.xml", "AK0001", "AK0002");
			Put(cfg, "EXCEPTION.xml", "M3_EXCEPTION.xml");
			Put(cfg, "GET_CI_INDI.xml", "M4_CI_INDI.xml");

			string log = Pass(cfg);

			Assert.Equal(4, Directory.GetFiles(cfg.read).Length);
			Assert.Contains("M1_ACK.xml: Read, ACK from AGENT01 for AV ref AK0001", log);
			Assert.Contains("M2_ACK.xml: Read, ACK from AGENT01 for AV ref AK0002", log);
			Assert.Contains("M3_EXCEPTION.xml: Read, EXCEPTION from AGENT01 for AS ref EX0001: Ship call reply not understood", log);
			Assert.Contains("M4_CI_INDI.xml: Read, GET_CI_INDI from AGENT01 ref CI0001", log);
		}

		[Fact]
		public void FileStatusMarksTheOutgoingRowOfItsFileSentOrFailed()
		{
			Config cfg = Gateway.Folders();
			Put(cfg, "APPLY_VESSEL.xml", "FS_AV1.xml", "VR0001", "FS0001", "SEA BREEZE", "STATUS ONE");
			Put(cfg, "APPLY_VESSEL.xml", "FS_AV2.xml", "VR0001", "FS0002", "SEA BREEZE", "STATUS TWO");
			Pass(cfg);
			string ack1 = Path.GetFileName(Directory.GetFiles(cfg.outbox, "ACKAVFS0001*.xml")[0]);
			string ack2 = Path.GetFileName(Directory.GetFiles(cfg.outbox, "ACKAVFS0002*.xml")[0]);

			Put(cfg, "FileStatus.xml", "S1_STATUS.xml", "FILE_NAME", ack1);
			// Turns success off and fills sendError, so this status reports a failed send.
			Put(cfg, "FileStatus.xml", "S2_STATUS.xml", "FILE_NAME", ack2, "<success>1", "<success>0", "<sendError>", "<sendError>mailbox full");
			Put(cfg, "FileStatus.xml", "S3_STATUS.xml", "FILE_NAME", "NO_SUCH_FILE.xml");
			string log = Pass(cfg);

			DataRow sent = Db.Rows(PortSqlMethod.sqlEGateway, "Select * from Outgoing where file_name = '" + ack1 + "'").Rows[0];
			// A successful status sets send, takes first_send_on from the status file and moves
			// the ACK file to Sent; a failed one sets send_err and leaves the file in the outbox.
			Assert.True((bool)sent["send"]);
			Assert.False((bool)sent["send_err"]);
			Assert.Equal(new DateTime(2026, 12, 14, 10, 20, 0), (DateTime)sent["first_send_on"]);
			Assert.True(File.Exists(Path.Combine(cfg.sent, ack1)));

			DataRow failed = Db.Rows(PortSqlMethod.sqlEGateway, "Select * from Outgoing where file_name = '" + ack2 + "'").Rows[0];
			Assert.False((bool)failed["send"]);
			Assert.True((bool)failed["send_err"]);
			Assert.True(File.Exists(Path.Combine(cfg.outbox, ack2)));
			Assert.Contains("S2_STATUS.xml: Read, FileStatus: " + ack2 + " to AGENT01 failed: mailbox full", log);

			// A status naming a file with no Outgoing row is moved to Invalid and logged.
			Assert.True(File.Exists(Path.Combine(cfg.invalid, "S3_STATUS.xml")));
			Assert.Contains("FileStatus for NO_SUCH_FILE.xml to AGENT01 matches no Outgoing row", log);
		}
	}
}
