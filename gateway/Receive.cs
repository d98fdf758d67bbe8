/*
 * Each pass lists the Inbox, sorts the names, and handles one file at a time: the root element
 * picks a reader, and a successful read goes through the header check and then to the matching
 * Save method. The fields fullName and fileName hold the current file. Reject, Stored, Done and
 * FileStatus all read them, so they only make sense inside the loop in Start. An exception on one
 * file is logged and the loop moves on; a file that was never moved stays in the Inbox and is
 * tried again on the next pass. ACK, EXCEPTION and GET_CI_INDI are logged and filed to Read, and
 * FileStatus also updates the Outgoing table.
 */
using System;
using System.Data.SqlClient;
using System.IO;

using ra.port.DocClass;
using ra.port.eGatewayLib.Xml;

namespace ra.port.eGatewayLib.Gateway
{
	/// <summary>
	/// One pass over the Inbox. Each file is typed by its root element, read by the reader for that
	/// root, checked with CheckHeader and stored by its Process class; it then moves to Read, to
	/// Invalid, or stays in the Inbox for the next pass when it could not be stored. Readers and
	/// Process classes keep state, so each file gets new instances.
	/// </summary>
	public class Receive
	{
		/// <summary>
		/// Supplies the Inbox, Read, Invalid, Outbox and Sent folders that files are listed from
		/// and moved into.
		/// </summary>
		private Config cfg;
		/// <summary>
		/// Full path of the file being handled, used as the source of every move; overwritten for
		/// each file in Start.
		/// </summary>
		private string fullName = "";
		/// <summary>
		/// Name without folder, used in log lines, in the recorded error and as the key passed to
		/// the Save methods.
		/// </summary>
		private string fileName = "";

		public Receive(Config config)
		{
			cfg = config;
		}

		public void Start()
		{
			string[] files = Directory.GetFiles(cfg.inbox);
			// Directory.GetFiles does not promise an order, so an ordinal sort gives a fixed order
			// that does not depend on culture. For example, "B.xml" comes before "a.xml", because
			// 'B' (66) is below 'a' (97).
			Array.Sort(files, StringComparer.Ordinal);

			foreach (string file in files)
			{
				fullName = file;
				fileName = Path.GetFileName(file);

				try
				{
					// Any exception from reading, saving, the database or a move is caught below,
					// so one bad file cannot stop the pass.
					ReceiveFile();
				}
				catch (Exception ex)
				{
					Program.Log(fileName + ": left in Inbox, " + ex.Message);
				}
			}
		}

		private void ReceiveFile()
		{
			GetIncomingFileType type = new GetIncomingFileType(fullName);
			if (!type.StartRead())
			{
				// Without a root there is no header to report, so empty SenderInfo and
				// Authentication are recorded under "ERR". An empty reader message becomes "Empty
				// document" so the record and log still carry text.
				Reject(new SenderInfo(), new Authentication(), "ERR", type.ErrMsg == "" ? "Empty document" : type.ErrMsg);
				return;
			}

			// Every storing case follows the same shape: new reader, Check, new Process, Stored.
			// The two-or-three-letter code passed along is the doc_type that Send.NewWriter also
			// switches on.
			switch (type.sRoot)
			{
				case "APPLY_VESSEL":
					ReadApplyVessel rAV = new ReadApplyVessel(fullName, fileName);
					// C# evaluates arguments left to right, so StartRead runs before ErrMsg and
					// the header fields are read. Moving StartRead later in the list would pass
					// values from before the read.
					if (Check(rAV.StartRead(), rAV.ErrMsg, rAV.applyVsl.senderInfo, rAV.applyVsl.authInfo, "AV"))
					{
						ProcessVsl pAV = new ProcessVsl();
						// The same left-to-right order makes SaveIncomingVsl run first.
						// bDeleteFile and errMsg are then read after the save has set them.
						Stored("AV", pAV.SaveIncomingVsl(ref rAV.applyVsl, fileName), pAV.bDeleteFile, pAV.errMsg);
					}
					break;

				case "APPLY_SCN":
					ReadApplySCN rAS = new ReadApplySCN(fullName, fileName);
					if (Check(rAS.StartRead(), rAS.ErrMsg, rAS.applySCN.sender, rAS.applySCN.auth, "AS"))
					{
						ProcessSCN pAS = new ProcessSCN();
						Stored("AS", pAS.SaveIncomingSCN(ref rAS.applySCN, fileName), pAS.bDeleteFile, pAS.errMsg);
					}
					break;

				case "APPLY_GATEPASS":
					ReadApplyGatePass rGP = new ReadApplyGatePass(fullName, fileName);
					if (Check(rGP.StartRead(), rGP.ErrMsg, rGP.applyGP.senderInfo, rGP.applyGP.authInfo, "GP"))
					{
						ProcessGP pGP = new ProcessGP();
						Stored("GP", pGP.SaveIncomingGP(ref rGP.applyGP, fileName), pGP.bDeleteFile, pGP.errMsg);
					}
					break;

				case "APPLY_SHIFT_CARGO":
					ReadApplySC rSC = new ReadApplySC(fullName, fileName);
					if (Check(rSC.StartRead(), rSC.ErrMsg, rSC.applySC.sender, rSC.applySC.auth, "SC"))
					{
						ProcessSC pSC = new ProcessSC();
						Stored("SC", pSC.SaveIncomingSC(ref rSC.applySC, fileName), pSC.bDeleteFile, pSC.errMsg);
					}
					break;

				case "APPLY_CHANGE_CONT_STATUS":
					ReadApplyContStatus rCS = new ReadApplyContStatus(fullName, fileName);
					if (Check(rCS.StartRead(), rCS.ErrMsg, rCS.applyCS.sender, rCS.applyCS.auth, "CS"))
					{
						ProcessCS pCS = new ProcessCS();
						Stored("CS", pCS.SaveIncomingCS(ref rCS.applyCS, fileName), pCS.bDeleteFile, pCS.errMsg);
					}
					break;

				case "APPLY_CONT_INSPECT":
					ReadApplyCInspect rCI = new ReadApplyCInspect(fullName, fileName);
					if (Check(rCI.StartRead(), rCI.ErrMsg, rCI.applyCIns.senderInfo, rCI.applyCIns.authInfo, "CI"))
					{
						ProcessCInspect pCI = new ProcessCInspect();
						Stored("CI", pCI.SaveIncomingCInspect(ref rCI.applyCIns, fileName), pCI.bDeleteFile, pCI.errMsg);
					}
					break;

				case "APPLY_EXPORT_BOOKING":
					ReadApplyExBooking rEB = new ReadApplyExBooking(fullName, fileName);
					if (Check(rEB.StartRead(), rEB.ErrMsg, rEB.applyEx.senderInfo, rEB.applyEx.authInfo, "EB"))
					{
						ProcessExBooking pEB = new ProcessExBooking();
						Stored("EB", pEB.SaveIncomingEx(ref rEB.applyEx, fileName), pEB.bDeleteFile, pEB.errMsg);
					}
					break;

				case "APPLY_BERTH":
					ReadBookingBerth rBB = new ReadBookingBerth(fullName, fileName);
					if (Check(rBB.StartRead(), rBB.ErrMsg, rBB.applyBB.sender, rBB.applyBB.auth, "BB"))
					{
						ProcessBB pBB = new ProcessBB();
						Stored("BB", pBB.SaveIncomingBB(ref rBB.applyBB, fileName), pBB.bDeleteFile, pBB.errMsg);
					}
					break;

				case "APPLY_GANG":
					ReadBookingGang rBG = new ReadBookingGang(fullName, fileName);
					if (Check(rBG.StartRead(), rBG.ErrMsg, rBG.applyBG.sender, rBG.applyBG.auth, "BG"))
					{
						ProcessBG pBG = new ProcessBG();
						Stored("BG", pBG.SaveIncomingBG(ref rBG.applyBG, fileName), pBG.bDeleteFile, pBG.errMsg);
					}
					break;

				case "APPLY_WATER":
					ReadBookingWater rBW = new ReadBookingWater(fullName, fileName);
					if (Check(rBW.StartRead(), rBW.ErrMsg, rBW.applyBW.sender, rBW.applyBW.auth, "BW"))
					{
						ProcessBW pBW = new ProcessBW();
						Stored("BW", pBW.SaveIncomingBW(ref rBW.applyBW, fileName), pBW.bDeleteFile, pBW.errMsg);
					}
					break;

				case "APPLY_FOOD":
					ReadBookingFood rBF = new ReadBookingFood(fullName, fileName);
					if (Check(rBF.StartRead(), rBF.ErrMsg, rBF.applyBF.sender, rBF.applyBF.auth, "BF"))
					{
						ProcessBF pBF = new ProcessBF();
						Stored("BF", pBF.SaveIncomingBF(ref rBF.applyBF, fileName), pBF.bDeleteFile, pBF.errMsg);
					}
					break;

				case "APPLY_MACHINERY":
					ReadBookingMachinery rBM = new ReadBookingMachinery(fullName, fileName);
					if (Check(rBM.StartRead(), rBM.ErrMsg, rBM.applyBM.sender, rBM.applyBM.auth, "BM"))
					{
						ProcessBM pBM = new ProcessBM();
						Stored("BM", pBM.SaveIncomingBM(ref rBM.applyBM, fileName), pBM.bDeleteFile, pBM.errMsg);
					}
					break;

				case "APPLY_PILOT":
					ReadBookingPilotage rBP = new ReadBookingPilotage(fullName, fileName);
					if (Check(rBP.StartRead(), rBP.ErrMsg, rBP.applyBP.sender, rBP.applyBP.auth, "BP"))
					{
						ProcessBP pBP = new ProcessBP();
						Stored("BP", pBP.SaveIncomingBP(ref rBP.applyBP, fileName), pBP.bDeleteFile, pBP.errMsg);
					}
					break;

				case "APPLY_SIMULTANEOUS":
					ReadBookSimultaneous rBS = new ReadBookSimultaneous(fullName, fileName);
					if (Check(rBS.StartRead(), rBS.ErrMsg, rBS.applyBS.sender, rBS.applyBS.auth, "BS"))
					{
						ProcessBS pBS = new ProcessBS();
						Stored("BS", pBS.SaveIncomingBS(ref rBS.applyBS, fileName), pBS.bDeleteFile, pBS.errMsg);
					}
					break;

				case "APPLY_OTL":
					ReadBookOTL rBO = new ReadBookOTL(fullName, fileName);
					if (Check(rBO.StartRead(), rBO.ErrMsg, rBO.app.sender, rBO.app.auth, "BO"))
					{
						ProcessOTL pBO = new ProcessOTL();
						Stored("BO", pBO.SaveIncomingOTL(ref rBO.app, fileName), pBO.bDeleteFile, pBO.errMsg);
					}
					break;

				case "BOOK_OTHERSER":
					ReadBookOtherService rOS = new ReadBookOtherService(fullName, fileName);
					if (Check(rOS.StartRead(), rOS.ErrMsg, rOS.applyOSer.sender, rOS.applyOSer.auth, "OS"))
					{
						ProcessOSer pOS = new ProcessOSer();
						Stored("OS", pOS.SaveIncomingOSer(ref rOS.applyOSer, fileName), pOS.bDeleteFile, pOS.errMsg);
					}
					break;

				case "APPLY_SHIFTING_VSL":
					ReadApplyShiftingVsl rSV = new ReadApplyShiftingVsl(fullName, fileName);
					if (Check(rSV.StartRead(), rSV.ErrMsg, rSV.applySV.sender, rSV.applySV.auth, "SV"))
					{
						ProcessSV pSV = new ProcessSV();
						Stored("SV", pSV.SaveIncomingSV(ref rSV.applySV, fileName), pSV.bDeleteFile, pSV.errMsg);
					}
					break;

				case "GET_SKI_DISC":
					ReadSKIDISC rSKI = new ReadSKIDISC(fullName, fileName);
					if (Check(rSKI.StartRead(), rSKI.ErrMsg, rSKI.skids.senderInfo, rSKI.skids.authInfo, "SKI"))
					{
						ProcessSKIDS pSKI = new ProcessSKIDS();
						Stored("SKI", pSKI.SaveIncomingSKIDS(ref rSKI.skids, fileName), pSKI.bDeleteFile, pSKI.errMsg);
					}
					break;

				case "GET_SKE_LOAD":
					ReadSKELOAD rSKE = new ReadSKELOAD(fullName, fileName);
					if (Check(rSKE.StartRead(), rSKE.ErrMsg, rSKE.skeload.senderInfo, rSKE.skeload.authInfo, "SKE"))
					{
						ProcessSKELD pSKE = new ProcessSKELD();
						Stored("SKE", pSKE.SaveIncomingSKEDS(ref rSKE.skeload, fileName), pSKE.bDeleteFile, pSKE.errMsg);
					}
					break;

				case "GET_CRANE_SEQ":
					ReadCraneSequence rCRS = new ReadCraneSequence(fullName, fileName);
					if (Check(rCRS.StartRead(), rCRS.ErrMsg, rCRS.GetCraneSeq.senderInfo, rCRS.GetCraneSeq.authInfo, "CRS"))
					{
						ProcessCraneSeq pCRS = new ProcessCraneSeq();
						Stored("CRS", pCRS.SaveIncomingCraneSeq(ref rCRS.GetCraneSeq, fileName), pCRS.bDeleteFile, pCRS.errMsg);
					}
					break;

				case "GET_STUFFING":
					ReadStuff rST = new ReadStuff(fullName, fileName);
					rST.doc_type = "ST";
					if (Check(rST.StartRead(), rST.ErrMsg, rST.GetStuff.senderInfo, rST.GetStuff.authInfo, "ST"))
					{
						ProcessStuff pST = new ProcessStuff();
						Stored("ST", pST.SaveIncomingStuff(ref rST.GetStuff, fileName), pST.bDeleteFile, pST.errMsg);
					}
					break;

				case "GET_UNSTUFF":
					ReadStuff rUST = new ReadStuff(fullName, fileName);
					rUST.doc_type = "UST";
					if (Check(rUST.StartRead(), rUST.ErrMsg, rUST.GetStuff.senderInfo, rUST.GetStuff.authInfo, "UST"))
					{
						// The reader is the same as for stuffing, but storage goes to
						// ProcessUnstuff with code "UST".
						ProcessUnstuff pUST = new ProcessUnstuff();
						Stored("UST", pUST.SaveIncomingUnstuff(ref rUST.GetStuff, fileName), pUST.bDeleteFile, pUST.errMsg);
					}
					break;

				// Replies and requests that the library reads but does not store: logged only.
				case "ACK":
					ReadAck rAck = new ReadAck(fullName, fileName);
					// Readable skips CheckHeader and uses the default doc type "ERR" when it
					// rejects, since these roots are not stored.
					if (Readable(rAck.StartRead(), rAck.ErrMsg, rAck.ack.sender, rAck.ack.auth))
						Done("ACK from " + rAck.ack.sender.fromID + " for " + rAck.ack.sender.docID + " ref " + rAck.ack.auth.refNo);
					break;

				case "EXCEPTION":
					ReadErr rErr = new ReadErr(fullName, fileName);
					if (Readable(rErr.StartRead(), rErr.ErrMsg, rErr.err.sender, rErr.err.auth))
						Done("EXCEPTION from " + rErr.err.sender.fromID + " for " + rErr.err.sender.docID + " ref " + rErr.err.auth.refNo + ": " + rErr.err.errDescr);
					break;

				case "GET_CI_INDI":
					ReadCInspIndi rCII = new ReadCInspIndi(fullName, fileName);
					if (Readable(rCII.StartRead(), rCII.ErrMsg, rCII.CIResHDR.senderInfo, rCII.CIResHDR.authInfo))
						Done("GET_CI_INDI from " + rCII.CIResHDR.senderInfo.fromID + " ref " + rCII.CIResHDR.authInfo.refNo + " (no processing exists)");
					break;

				case "FileStatus":
					ReadGatewayStatus rFS = new ReadGatewayStatus(fullName, fileName);
					// A FileStatus document carries no header, so a failed read is rejected with
					// empty SenderInfo and Authentication.
					if (Readable(rFS.StartRead(), rFS.ErrMsg, new SenderInfo(), new Authentication()))
						FileStatus(rFS.status);
					break;

				default:
					// An unrecognised root is recorded and moved to Invalid like an unreadable
					// file; the root name appears in the message.
					Reject(new SenderInfo(), new Authentication(), "ERR", "Unknown document root <" + type.sRoot + ">");
					break;
			}
		}

		/// <summary>
		/// True when the document was read and its SENDER_INFO and AUTHENTICATION are complete;
		/// otherwise the error is recorded and the file moved to Invalid.
		/// </summary>
		private bool Check(bool read, string readErr, SenderInfo sender, Authentication auth, string docType)
		{
			// The real docType is passed on, so a read failure is recorded under the document's
			// type rather than "ERR".
			if (!Readable(read, readErr, sender, auth, docType))
				return false;

			CheckHeader header = new CheckHeader();
			header.sender = sender;
			// CheckHeader takes its input through fields, so both must be assigned before Start is
			// called.
			header.auth = auth;

			if (!header.Start())
			{
				Reject(sender, auth, docType, header.errMsg);
				return false;
			}

			return true;
		}

		/// <summary>
		/// docType defaults to "ERR" for callers that have no document type, namely the roots that
		/// are only logged.
		/// </summary>
		private bool Readable(bool read, string readErr, SenderInfo sender, Authentication auth, string docType = "ERR")
		{
			if (!read)
			{
				Reject(sender, auth, docType, readErr);
				return false;
			}

			return true;
		}

		/// <summary>
		/// Records the error with ProcessIncError, which also queues an ERR reply when the header
		/// is complete, and moves the file to Invalid. If the error cannot be recorded, the file
		/// stays in the Inbox.
		/// </summary>
		private void Reject(SenderInfo sender, Authentication auth, string docType, string err)
		{
			ProcessIncError incError = new ProcessIncError();
			// The final argument is passed as an empty string for every rejection made here.
			incError.SetErrorClass(sender, auth, fileName, err, docType, "");

			// When the error cannot be recorded, the file is not moved. The next pass reads it
			// again and retries both the read and the record.
			if (!incError.Start())
			{
				Program.Log(fileName + ": left in Inbox, error not recorded (" + incError.errMsg + "): " + err);
				return;
			}

			// Program.Move deletes any same-named file already in Invalid, so a later rejection of
			// the same name replaces the earlier copy.
			Program.Move(fullName, cfg.invalid);
			Program.Log(fileName + ": Invalid, " + docType + " error recorded: " + err);
		}

		/// <summary>
		/// Moves the file after SaveIncomingX: stored to Read, refused by the rules (bDeleteFile,
		/// the error reply is already queued) to Invalid, not stored left in the Inbox.
		/// </summary>
		private void Stored(string docType, bool saved, bool deleteFile, string err)
		{
			// saved is checked before deleteFile, so a stored document goes to Read whatever
			// bDeleteFile holds.
			if (saved)
			{
				Program.Move(fullName, cfg.read);
				Program.Log(fileName + ": Read, " + docType + " stored");
			}
			else if (deleteFile)
			{
				Program.Move(fullName, cfg.invalid);
				Program.Log(fileName + ": Invalid, " + docType + " refused: " + err);
			}
			else
				Program.Log(fileName + ": left in Inbox, " + docType + " not stored: " + err);
		}

		private void Done(string text)
		{
			// Used for documents that were handled without a Save method; the file always goes to
			// Read.
			Program.Move(fullName, cfg.read);
			Program.Log(fileName + ": Read, " + text);
		}

		/// <summary>
		/// Marks the Outgoing row of the reported file as sent or failed, and on success moves the
		/// file from Outbox to Sent.
		/// </summary>
		private void FileStatus(GatewayStatus status)
		{
			DateTime sendOn;
			if (!DateTime.TryParse(status.sendOn, out sendOn))
				sendOn = DateTime.Now;

			// send and send_err are always set as opposites from one flag. first_send_on is
			// written only while it is null, so a later status for the same file keeps the first
			// time.
			SqlCommand cmd = new SqlCommand("Update Outgoing set send = @send, send_err = @sendErr, "
				+ "first_send_on = case when first_send_on is null then @sendOn else first_send_on end "
				+ "where file_name = @fileName and to_mailbox = @toMailbox", PortSqlMethod.sqlEGateway.GetConnection);
			cmd.Parameters.Add(new SqlParameter("@send", status.success));
			cmd.Parameters.Add(new SqlParameter("@sendErr", !status.success));
			cmd.Parameters.Add(new SqlParameter("@sendOn", sendOn));
			cmd.Parameters.Add(new SqlParameter("@fileName", status.fileName));
			cmd.Parameters.Add(new SqlParameter("@toMailbox", status.sendTo));

			// The row is matched on file name and target mailbox. With no match the status file
			// goes to Invalid, and unlike Reject nothing is recorded and no reply is queued.
			if (cmd.ExecuteNonQuery() == 0)
			{
				Program.Move(fullName, cfg.invalid);
				Program.Log(fileName + ": Invalid, FileStatus for " + status.fileName + " to " + status.sendTo + " matches no Outgoing row");
				return;
			}

			string sentFile = Path.Combine(cfg.outbox, status.fileName);
			// Only a successful send moves the Outbox file to Sent. After a failed send the file
			// stays in the Outbox, and a name with no file there is skipped.
			if (status.success && status.fileName != "" && File.Exists(sentFile))
				Program.Move(sentFile, cfg.sent);

			// The status document itself always ends in Read once a row was updated, whether the
			// send succeeded or failed.
			Done("FileStatus: " + status.fileName + " to " + status.sendTo + (status.success ? " sent" : " failed: " + status.sendError));
		}
	}
}
