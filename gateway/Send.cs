using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;

using ra.port.eGatewayLib.Xml;
using ra.port.eGatewayLib.edi;

namespace ra.port.eGatewayLib.Gateway
{
	/// <summary>
	/// The outbound sender: writes each Outgoing row that is not yet generated into the Outbox
	/// with the writer for its doc_type, or as CUSREP EDI for a ship call's "E" row, then marks
	/// the row generated with its file name. A row that fails stays queued for the next pass.
	/// </summary>
	public class Send
	{
		private Config cfg;

		public Send(Config config)
		{
			cfg = config;
		}

		public void Start()
		{
			DataSet ds = new DataSet();

			if (!PortSqlMethod.sqlEGateway.OpenTable("Outgoing", "Select * from Outgoing where file_generated = 0 or file_generated is null", ref ds))
			{
				Program.Log("Outgoing not read: " + PortSqlMethod.sqlEGateway.GetErrorMsg);
				return;
			}

			foreach (DataRow row in ds.Tables["Outgoing"].Rows)
			{
				string name = row["doc_type"] + " " + row["file_type"] + " " + row["own_refNo"] + " to " + row["to_mailbox"];

				try
				{
					SendRow(row, name);
				}
				catch (Exception ex)
				{
					Program.Log(name + ": not written, " + ex.Message);
				}
			}
		}

		private void SendRow(DataRow row, string name)
		{
			string ownRefNo = row["own_refNo"].ToString();
			string docType = row["doc_type"].ToString();
			string fileType = row["file_type"].ToString();
			string toMailbox = row["to_mailbox"].ToString();
			string ediCounter = row["edi_counter"].ToString();
			string fileName = "";
			string err = "";
			bool written = false;

			if (fileType == "E")
			{
				if (docType != "AS")
				{
					Program.Log(name + ": not written, no EDI generator for this doc_type");
					return;
				}

				// Customs profile: our sender id and the Customs mailbox go to the UNB segment.
				SCNAllocator edi = new SCNAllocator(toMailbox, ownRefNo, row["refNo"].ToString(), row["roc_no"].ToString(),
					row["user_id"].ToString(), cfg.outbox, cfg.customPwd);
				string jobNo = "";
				written = edi.StartGenerateEDI(cfg.CustomSender, cfg.CustomMailbox, ref jobNo);
				fileName = edi.fileName;
				ediCounter = edi.ediCounter;
				err = edi.ErrorMsg;
			}
			else
			{
				dynamic writer = NewWriter(docType);
				if (writer == null)
				{
					Program.Log(name + ": not written, no writer for this doc_type");
					return;
				}

				// Every writer takes the same three settings and names its file in fileName.
				writer.ownRefNo = ownRefNo;
				writer.senderMailbox = cfg.GLEXSender;
				writer.outboxDir = cfg.outbox.EndsWith("/") || cfg.outbox.EndsWith("\\") ? cfg.outbox : cfg.outbox + Path.DirectorySeparatorChar;
				written = writer.Start();
				fileName = writer.fileName;
				err = writer.errMsg;
			}

			if (!written)
			{
				Program.Log(name + ": not written, " + err);
				return;
			}

			SqlCommand cmd = new SqlCommand("Update Outgoing set file_generated = 1, file_name = @fileName, edi_counter = @ediCounter "
				+ "where own_refNo = @ownRefNo and doc_type = @docType and file_type = @fileType and to_mailbox = @toMailbox",
				PortSqlMethod.sqlEGateway.GetConnection);
			cmd.Parameters.Add(new SqlParameter("@fileName", fileName));
			cmd.Parameters.Add(new SqlParameter("@ediCounter", ediCounter));
			cmd.Parameters.Add(new SqlParameter("@ownRefNo", ownRefNo));
			cmd.Parameters.Add(new SqlParameter("@docType", docType));
			cmd.Parameters.Add(new SqlParameter("@fileType", fileType));
			cmd.Parameters.Add(new SqlParameter("@toMailbox", toMailbox));
			cmd.ExecuteNonQuery();

			Program.Log(name + ": written " + fileName);
		}

		/// <summary>
		/// The writer for an Outgoing doc_type: ACK and ERR replies, and the status reply of each
		/// document type.
		/// </summary>
		private static object NewWriter(string docType)
		{
			switch (docType)
			{
				case "ACK": return new WriteAck();
				case "ERR": return new WriteErr();
				case "AV": return new WriteVsl();
				case "AS": return new WriteScn();
				case "GP": return new WriteGp();
				case "SC": return new WriteSc();
				case "CS": return new WriteCs();
				case "CI": return new WriteCI();
				case "EB": return new WriteExBooking();
				case "BB": return new WriteBB();
				case "BG": return new WriteBG();
				case "BW": return new WriteBW();
				case "BF": return new WriteBF();
				case "BM": return new WriteBM();
				case "BP": return new WriteBP();
				case "BS": return new WriteBS();
				case "BO": return new WriteOTL();
				case "OS": return new WriteLCBOtherSer();
				case "SV": return new WriteSV();
				case "SKI": return new WriteSKIDIsc();
				case "SKE": return new WriteSKELoad();
				case "CRS": return new WriteCraneSeq();
				case "ST": return new WriteStuff();
				case "UST": return new WriteUnStuff();
			}

			return null;
		}
	}
}
