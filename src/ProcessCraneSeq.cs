/*
 * Takes a crane sequence document held in appCrane and writes it to the gateway database through
 * one shared DataSet, ds. A received file goes through SaveIncomingCraneSeq, which runs these
 * steps in order: status check, reserving a reference number, staging an Incoming row, loading and
 * filling the header and item tables, and staging an ACK Outgoing row. It then writes the
 * Incoming, header, item and Outgoing tables inside one transaction. SaveCrane saves an added or
 * edited document without that transaction. Unless its approve status is "P", it also updates the
 * Incoming status and queues a CRS reply. Failures return false and leave text in errMsg, and
 * LoadCraneSeqTable must fill ds before SetCraneSeqValue or UpdateCraneSeqTb touch its tables.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

using ra.port.DocClass;

namespace ra.port.eGatewayLib
{
	public class ProcessCraneSeq
	{
		/// <summary>
		/// The working document that every private step reads from. SaveIncomingCraneSeq and
		/// SaveCrane replace it with the caller's object, and GetCraneSeq fills it from the
		/// database.
		/// </summary>
		public CraneSequence appCrane = new CraneSequence();
		eGWSqlMethod gwSql = new eGWSqlMethod();
		eGatewayAdapter gwAdapter = new eGatewayAdapter();
		InternalSqlMethod intSql = new InternalSqlMethod();
		InternalAdapter intAdapter = new InternalAdapter();
		Read_Table readTb = new Read_Table();
		Set_Table setTb = new Set_Table();
		/// <summary>
		/// SaveIncoming, SaveAck, LoadCraneSeqTable and the UpdateTable calls all share this
		/// DataSet, so rows staged by earlier steps are what the later updates write.
		/// </summary>
		DataSet ds = new DataSet();
		/// <summary>
		/// Starts true and is set false only when the save fails or an error record cannot be
		/// written, which tells the caller to keep the input file.
		/// </summary>
		public bool bDeleteFile = true;
		
		/// <summary>
		/// Holds the message of the latest failure and is never cleared on success, so read it only
		/// after a false return.
		/// </summary>
		public string errMsg = "";
		PortSqlMethod pSql = new PortSqlMethod();

		public ProcessCraneSeq()
		{

		}

		/// <summary>
		/// Entry point for a received file. If ChkCraneStatus rejects the document, this returns
		/// false and leaves bDeleteFile as ChkCraneStatus set it. If the save itself fails,
		/// bDeleteFile is set false so the file is kept.
		/// </summary>
		public bool SaveIncomingCraneSeq(ref CraneSequence crane, string fileName)
		{	
			bool bSuccess = false;
			try
			{
				// crane is a class instance passed by ref, so changes such as the new own_refNo
				// are visible through the caller's object.
				appCrane = crane;
				if (!ChkCraneStatus(fileName)) return bSuccess;

				if (!SaveIncCraneSeq(fileName))
				{
					bDeleteFile = false;
					return bSuccess;
				}

				bSuccess = true;
			}
			catch(Exception Ex)
			{				
				errMsg = Ex.TargetSite.Name + "\n" + Ex.Source + "\n" + Ex.Message;
				bSuccess = false;
			}
			return bSuccess;
		}
		
		private bool SaveIncCraneSeq(string fileName)
		{
			bool bSuccess = false;
			bool bInTrans = false;
			gwSql.gwAdapter = gwAdapter;

			// Reserves a new "CRS" own reference number into the header before anything is staged,
			// because every later row is keyed by it.
			if (!gwSql.GetOwnRefNo(ref appCrane.appHeader.own_refNo, "CRS")) return bSuccess;

			try
			{
				// These four steps only stage rows in ds, and nothing reaches the database until
				// the transaction below. The header must already carry own_refNo before
				// LoadCraneSeqTable queries by it.
				if (!SaveIncoming(fileName)) return bSuccess;
				if (!LoadCraneSeqTable()) return bSuccess;
				if (!SetCraneSeqValue()) return bSuccess;
				if (!SaveAck(false)) return bSuccess;
			
				//------------- Start SQL Transaction ------------------
				PortSqlMethod.sqlEGateway.BeginTrans();
				bInTrans = true;
				// Each adapter's commands are attached to the open transaction, so the UpdateTable
				// calls below commit or roll back together.
				gwSql.SetSqlTrans(PortSqlMethod.sqlEGateway.GetTransaction, ref gwAdapter.adIncoming, true, true, true);
				gwSql.SetSqlTrans(PortSqlMethod.sqlEGateway.GetTransaction, ref gwAdapter.adCraneSeqHdr, true, true, true);
				gwSql.SetSqlTrans(PortSqlMethod.sqlEGateway.GetTransaction, ref gwAdapter.adCraneSeqItm, true, true, true);
				gwSql.SetSqlTrans(PortSqlMethod.sqlEGateway.GetTransaction, ref gwAdapter.adOutgoing, true, true, true);

				// The write order is Incoming, then header and items, then Outgoing, and any
				// failure rolls back every one of them.
				if (!PortSqlMethod.sqlEGateway.UpdateTable("Incoming", ref gwAdapter.adIncoming, ref ds))
				{
					PortSqlMethod.sqlEGateway.RollbackTrans();
					errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
					return bSuccess;
				}
			
				if (!UpdateCraneSeqTb()) 
				{
					PortSqlMethod.sqlEGateway.RollbackTrans();
					errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
					return bSuccess;
				}

				if (!PortSqlMethod.sqlEGateway.UpdateTable("Outgoing", ref gwAdapter.adOutgoing, ref ds)) 
				{
					PortSqlMethod.sqlEGateway.RollbackTrans();
					errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
					return bSuccess;
				}
				
				PortSqlMethod.sqlEGateway.CommitTrans();
				bInTrans = false;
				//------------- End SQL Transaction ------------------
			
				bSuccess = true;
			}
			catch(Exception Ex)
			{
				// The reserved reference number is handed back with RevertOwnRefNo only when an
				// exception lands here. bInTrans stops a rollback from running when no transaction
				// was begun.
				if (bInTrans) PortSqlMethod.sqlEGateway.RollbackTrans();
				gwSql.RevertOwnRefNo("CRS", ref ds);			
				errMsg = Ex.TargetSite.Name + "\n" + Ex.Source + "\n" + Ex.Message;
			}
			finally
			{
				// Runs on every exit, including the early returns before BeginTrans, so the
				// adapters are left without a transaction for later calls.
				gwSql.RemoveSqlTrans(ref gwAdapter.adIncoming, true, true, true);
				gwSql.RemoveSqlTrans(ref gwAdapter.adCraneSeqHdr, true, true, true);
				gwSql.RemoveSqlTrans(ref gwAdapter.adCraneSeqItm, true, true, true);
				gwSql.RemoveSqlTrans(ref gwAdapter.adOutgoing, true, true, true);
			}
			return bSuccess;
		}

		private bool SaveIncoming(string fileName)
		{
			bool bSuccess = false;
			try 
			{
				IncomingTb incTb = new IncomingTb();
				incTb.ownRefNo = appCrane.appHeader.own_refNo;
				incTb.rocNo = appCrane.authInfo.rocNo;
				incTb.userId = appCrane.authInfo.userId;
				incTb.fromId = appCrane.senderInfo.fromID;
				incTb.refNo = appCrane.authInfo.refNo;
				incTb.snrf = appCrane.senderInfo.snrf;
				incTb.agencyName = appCrane.SA.code;
				incTb.applyOn = appCrane.authInfo.applyDate;
				// The receive time is the local clock formatted as dd/MMM/yy hh:mm:ss tt, for
				// example 05/Mar/24 02:07:09 PM.
				incTb.recvOn = System.DateTime.Now.ToString("dd/MMM/yy hh:mm:ss tt");
				incTb.fileName = fileName;
				incTb.docType = "CRS";
				incTb.fileType = "X";
				// The row is staged with status "P", and UpdateIncomingStatus later overwrites
				// that status with the approve status.
				incTb.status = "P";
				
				// On success ownRefNo is read back from incTb into the header, so the header
				// follows whatever value SaveIncoming left there.
				bSuccess = gwSql.SaveIncoming(ref incTb, ref ds, true);
				if (!bSuccess) 
					errMsg = gwSql.errMsg;
				else
					appCrane.appHeader.own_refNo = incTb.ownRefNo;
			}
			catch(Exception Ex)
			{
				errMsg = Ex.Source + "\n" + Ex.Message;
				bSuccess = false;
			}
			return bSuccess;
		}

		/// <summary>
		/// Stages an ACK row addressed back to the sender's mailbox (fromID), with retry set to 1
		/// and both send flags false. bUpdate is passed straight on to gwSql.SaveOutgoing.
		/// </summary>
		private bool SaveAck(bool bUpdate)
		{
			bool bSuccess = false;
			try
			{
				OutgoingTb outTb = new OutgoingTb();
				outTb.ownRefNo = appCrane.appHeader.own_refNo;
				outTb.docType = "ACK";
				outTb.fileType = "X";
				outTb.toMailbox = appCrane.senderInfo.fromID;
				outTb.rocNo = appCrane.authInfo.rocNo;
				outTb.userId = appCrane.authInfo.userId;
				outTb.refNo = appCrane.authInfo.refNo;
				outTb.snrf = appCrane.senderInfo.snrf;
				outTb.agencyName = "";
				outTb.fileName = "";
				outTb.applyOn = appCrane.authInfo.applyDate;
				outTb.firstSendOn = "";
				outTb.retrySendOn = "";
				outTb.statusRemark = "";
				outTb.fileGenerated = false;
				outTb.retry = 1;
				outTb.send = false;
				outTb.sendErr = false;
				outTb.ediCoutner = "";
			
				bSuccess = gwSql.SaveOutgoing(ref outTb, ref ds, bUpdate);
				if (!bSuccess) errMsg = gwSql.errMsg;
			}
			catch(Exception Ex)
			{
				errMsg = Ex.Source + "\n" + Ex.Message;
				bSuccess = false;
			}
			return bSuccess;		
		}

		/// <summary>
		/// With bAdd true, this first draws a new reference number for Ins_craneseq_hdr and loads
		/// the tables for it. Otherwise it relies on ds already holding the tables, as after
		/// GetCraneSeq.
		/// </summary>
		public bool SaveCrane(bool bAdd, ref CraneSequence crane)
		{
			bool bSuccess = false;
			try
			{
				appCrane = crane;
				if (bAdd)
				{
					if (!gwSql.NewDocRefNo(ref appCrane.appHeader.own_refNo, "Select * from Ins_craneseq_hdr", "CRS")) 
					{
						errMsg = gwAdapter.errMsg;
						return bSuccess;
					}
					
					if (!LoadCraneSeqTable()) return bSuccess;
				}

				if (!SetCraneSeqValue()) return bSuccess;
				if (!UpdateCraneSeqTb()) return bSuccess;

				if (appCrane.appHeader.approve_status == "A")
				{
				}

				// Any status other than "P", such as "A", is copied into the Incoming row and a
				// CRS reply is queued. With "P" the document is saved and no reply is queued.
				if (appCrane.appHeader.approve_status != "P")
				{
					// These steps run in no transaction with UpdateCraneSeqTb, so if one fails the
					// header and items are already written.
					if (!UpdateIncomingStatus()) return bSuccess;
					if (!SaveOutgoing(true)) return bSuccess;
				}

				bSuccess = true;
			} 
			catch (Exception e)
			{
				errMsg = e.TargetSite + "\n" + e.Source + "\n" + e.Message;
			}
			return bSuccess;
		}
				
		private bool UpdateIncomingStatus()
		{
			bool bSuccess = false;
			try
			{
				// Both values pass through SqlQuote, which doubles single quotes before they are
				// placed inside the quoted literals.
				string sqlStmt = "Update incoming set status = '" + SqlQuote(appCrane.appHeader.approve_status) + "' where own_refno = '" + SqlQuote(appCrane.appHeader.own_refNo) + "'";
				bSuccess = PortSqlMethod.sqlEGateway.ExecuteNonQuery(sqlStmt);
				if (!bSuccess) errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
			}
			catch (Exception Ex)
			{
				errMsg = Ex.Source + "\n" + Ex.Message;
				bSuccess = false;
			}
			return bSuccess;
		}

		/// <summary>
		/// Builds the same row as SaveAck but with docType "CRS" and the applicant name as
		/// agencyName.
		/// </summary>
		private bool SaveOutgoing(bool bUpdate)
		{
			bool bSuccess = false;
			try
			{
				OutgoingTb outTb = new OutgoingTb();
				outTb.ownRefNo = appCrane.appHeader.own_refNo;
				outTb.docType = "CRS";
				outTb.fileType = "X";
				outTb.toMailbox = appCrane.senderInfo.fromID;
				outTb.rocNo = appCrane.authInfo.rocNo;
				outTb.userId = appCrane.authInfo.userId;
				outTb.refNo = appCrane.authInfo.refNo;
				outTb.snrf = appCrane.senderInfo.snrf;
				outTb.agencyName = appCrane.applicant.name;
				outTb.fileName = "";
				outTb.applyOn = appCrane.authInfo.applyDate;
				outTb.firstSendOn = "";
				outTb.retrySendOn = "";
				outTb.statusRemark = "";
				outTb.fileGenerated = false;
				outTb.retry = 1;
				outTb.send = false;
				outTb.sendErr = false;
				outTb.ediCoutner = "";
			
				bSuccess = gwSql.SaveOutgoing(ref outTb, ref ds, bUpdate);
				if (!bSuccess) errMsg = gwSql.errMsg;
			}
			catch(Exception Ex)
			{
				errMsg = Ex.Source + "\n" + Ex.Message;
				bSuccess = false;
			}
			return bSuccess;		
		}

		/// <summary>
		/// Deletes the header first, then the items, with no transaction around them. If the item
		/// delete fails, the header is already gone.
		/// </summary>
		public bool Delete(string ownRefNo)
		{
			bool bSuccess = false;
			try
			{
				string sqlStmt = "Delete Ins_craneseq_hdr where own_refNo = '" + SqlQuote(ownRefNo) + "'";
				if (!PortSqlMethod.sqlEGateway.ExecuteNonQuery(sqlStmt))
				{
					errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
					return bSuccess;
				}

				sqlStmt = "Delete Ins_craneseq_itm where own_refNo = '" + SqlQuote(ownRefNo) + "'";		
				if (!PortSqlMethod.sqlEGateway.ExecuteNonQuery(sqlStmt))
				{
					errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
					return bSuccess;
				}
				bSuccess = true;
			}
			catch (Exception e)
			{
				errMsg = e.TargetSite + "\n" + e.Source + "\n" + e.Message;
				bSuccess = false;
			}
			return bSuccess;
		}

		/// <summary>
		/// Gates incoming documents by apply_status. "N" passes at once, while "C" and "X" pass
		/// only if a header with the same refNo, roc_no and user_Id exists. When no earlier record
		/// exists, an error record is written through ProcessIncError and errMsg gets the reason.
		/// Any other status returns false with no error record.
		/// </summary>
		private bool ChkCraneStatus(string fileName)
		{
			bool bSuccess = false;
			bool bValid = true;
			string errText = "";
			string filter = "";

			bool bExist = false;
			try
			{
				// The status is upper-cased and trimmed first, so " c" matches "C". A null status
				// throws and ends up in the catch below.
				switch (appCrane.appHeader.apply_status.ToUpper().Trim())
				{
					case "N":
						bSuccess = true;
						break;
					case "C":
						filter = "Select own_refNo from Ins_craneseq_hdr where (refNo='" + SqlQuote(appCrane.authInfo.refNo) + "') and (roc_no='" + SqlQuote(appCrane.authInfo.rocNo) + "') and (user_Id='" + SqlQuote(appCrane.authInfo.userId) + "')";
						if (PortSqlMethod.sqlEGateway.RecordExist(filter, ref bExist))
						{
							if (bExist) 
							{
								bSuccess = true;
							}
							else
							{
								errText = "No new Crane Sequence Instrction apply before. Request for Changes is ignored.";
								bValid = false;
							}
						}
						else 
						{
							errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
							return bSuccess;
						}
						break;
					case "X":
						filter = "Select own_refNo from Ins_craneseq_hdr where (refNo='" + SqlQuote(appCrane.authInfo.refNo) + "') and (roc_no='" + SqlQuote(appCrane.authInfo.rocNo) + "') and (user_Id='" + SqlQuote(appCrane.authInfo.userId) + "')";
						if (PortSqlMethod.sqlEGateway.RecordExist(filter, ref bExist)) 
						{
							if (bExist) 
							{
								bSuccess = true;
							}
							else
							{
								errText = "No new Crane Sequence Instrction apply before. Request for Changes is ignored.";
								bValid = false;
							}
						}
						else 
						{
							errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
							return bSuccess;
						}
						break;
				}
				
				if (!bValid)
				{
					ProcessIncError incError = new ProcessIncError();
					incError.SetErrorClass(appCrane.senderInfo, appCrane.authInfo, fileName, errText, "CRS", appCrane.SA.code);
					// If the error record cannot be written, bDeleteFile is cleared so the input
					// file is kept for another attempt.
					if (!incError.Start()) 
					{
						bDeleteFile = false;
						errMsg = incError.errMsg;
						return bSuccess;
					}
					errMsg = errText;
				}
			}
			catch(Exception Ex)
			{
				errMsg = "Error catch at ChkCraneSeqStatus() : " + Ex.Source + ", " + Ex.Message;
				bSuccess = false;
			}
			return bSuccess;
		}

		/// <summary>
		/// Loads both tables for own_refNo, then copies the rows into appCrane through readTb. The
		/// header is read first, and the items go into appCrane.Crane.
		/// </summary>
		public bool GetCraneSeq(string own_refNo)
		{
			bool bSuccess = false;
			try
			{
				appCrane.appHeader.own_refNo = own_refNo;
				if (!LoadCraneSeqTable()) return bSuccess;
			
				DataTable dt = ds.Tables["Ins_craneseq_hdr"];
				if (!readTb.Get_CraneSeq_Hdr(ref appCrane, ref dt)) 
				{
					errMsg = readTb.s_errMsg;
					return bSuccess;
				}

				dt = ds.Tables["Ins_craneseq_itm"];
				if (!readTb.Get_CraneSeq_Itm(ref appCrane.Crane, ref dt))
				{
					errMsg = readTb.s_errMsg;
					return bSuccess;
				}
				bSuccess = true;
			}
			catch(Exception e)
			{
				errMsg = e.TargetSite + "\n" + e.Source + "\n" + e.Message;
			}
			return bSuccess;
		}
		/// <summary>
		/// Prepares the adapters with SetCraneSeqAd, then fills the ds tables "Ins_craneseq_hdr"
		/// and "Ins_craneseq_itm" from stored procedures keyed on the current own_refNo. If the
		/// first call fails, the item table is not loaded.
		/// </summary>
		public bool LoadCraneSeqTable()
		{
			bool bSuccess = false;
			try
			{
				gwAdapter.SetCraneSeqAd();

				SqlParameter sPar = pSql.MakeParameter("@own_refNo", appCrane.appHeader.own_refNo);
				if (!pSql.RunProcedure("sp_GetInsCraneHdrByRefNo", "Ins_craneseq_hdr", PortSqlMethod.sqlEGateway.GetConnection, sPar, ref ds))
				{
					errMsg = pSql.e_msg;
					return bSuccess;
				}
			
				sPar = pSql.MakeParameter("@own_refNo", appCrane.appHeader.own_refNo);
				if (!pSql.RunProcedure("sp_GetInsCraneItmByRefNo", "Ins_craneseq_itm", PortSqlMethod.sqlEGateway.GetConnection, sPar, ref ds))
				{
					errMsg = pSql.e_msg;
					return bSuccess;
				}
				bSuccess = true;
			}
			catch (Exception e)
			{
				errMsg = e.Source + "\n" + e.Message;
				bSuccess = false;
			}
			return bSuccess;
		}

		/// <summary>
		/// Copies appCrane's header and item values into the loaded DataTables through setTb,
		/// header first. Both tables must already exist in ds, so LoadCraneSeqTable has to run
		/// before this.
		/// </summary>
		public bool SetCraneSeqValue()
		{
			bool bSuccess = false;
			try
			{
				DataTable dt = ds.Tables["Ins_craneseq_hdr"];
				if (!setTb.Get_CraneSeq_Hdr(ref appCrane, ref dt)) 
				{
					errMsg = setTb.errMsg;
					return bSuccess;
				}

				dt = ds.Tables["Ins_craneseq_itm"];
				if (!setTb.Get_CraneSeq_Itm(ref appCrane, ref dt))
				{
					errMsg = setTb.errMsg;
					return bSuccess;
				}
				bSuccess = true;
			}
			catch(Exception e)
			{
				errMsg = e.TargetSite + "\n" + e.Source + "\n" + e.Message;
				bSuccess = false;
			}
			return bSuccess;
		}

		/// <summary>
		/// Writes the header before the items through their own adapters. Inside SaveIncCraneSeq
		/// these adapters carry the shared transaction, but from SaveCrane they do not.
		/// </summary>
		private bool UpdateCraneSeqTb()
		{
			bool bSuccess = false;
			try
			{
				if (!PortSqlMethod.sqlEGateway.UpdateTable("Ins_craneseq_hdr", ref gwAdapter.adCraneSeqHdr, ref ds))
				{
					errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
					return bSuccess;
				}

				if (!PortSqlMethod.sqlEGateway.UpdateTable("Ins_craneseq_itm", ref gwAdapter.adCraneSeqItm, ref ds))
				{
					errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
					return bSuccess;
				}
				bSuccess = true;
			} 
			catch(Exception e)
			{
				errMsg = e.Source + "\n" + e.Message;
				bSuccess = false;
			}
			return bSuccess;
		}

		/// <summary>
		/// Doubles each single quote so a value can sit inside a quoted SQL literal, for example
		/// a'b becomes a''b. A null value becomes an empty string.
		/// </summary>
		private static string SqlQuote(string value)
		{
			return value == null ? "" : value.Replace("'", "''");
		}
	}
}
