/*
 * Takes an unstuff instruction read from an incoming file, checks its apply status and stores it.
 * The incoming log row, the header and item tables and an acknowledgement in the outgoing queue
 * are written together in one eGateway transaction. It also saves edited or approved instructions,
 * reads one back and deletes one. All of this runs through the shared appUnstuff object and the
 * DataSet ds, so the calls must come in order: LoadUnstuffTable fills ds for appUnstuff's own
 * reference number, SetUnstuffValue passes appUnstuff into those tables, and UpdateUnstuffTb
 * writes them back. A failure returns false and leaves its reason in errMsg.
 */
using System;
using System.Data;
using ra.port.DocClass;

namespace ra.port.eGatewayLib
{
	public class ProcessUnstuff
	{
		/// <summary>
		/// Instruction being processed. The public entry points replace it with the caller's
		/// object, and later steps read it and update its header reference number.
		/// </summary>
		public ra.port.DocClass.Stuff appUnstuff = new ra.port.DocClass.Stuff();
		private eGWSqlMethod			gwSql = new eGWSqlMethod();
		private eGatewayAdapter			gwAdapter = new eGatewayAdapter();
		private InternalSqlMethod		intSql = new InternalSqlMethod();
		private InternalAdapter			intAdapter = new InternalAdapter();
		private ContainerSqlMethod		Contsql = new ContainerSqlMethod();
		private Read_Table				readTb = new Read_Table();
		private Set_Table				setTb = new Set_Table();
		/// <summary>
		/// Shared working set. The stored procedures load the Ins_unstuff_hdr and Ins_unstuff_itm
		/// tables into it, and the gwSql save calls and UpdateTable calls all receive it.
		/// </summary>
		private DataSet					ds = new DataSet();
		/// <summary>
		/// Tells the caller whether the source file may be removed. It is set false when the file's
		/// data could not be checked or stored, or when its error reply could not be recorded.
		/// </summary>
		public  bool					bDeleteFile = true;

		private PortSqlMethod			pSql = new PortSqlMethod();

		public  string					errMsg = "";


		public ProcessUnstuff()
		{
		}

		/// <summary>
		/// Entry point for a file already parsed into unstuff. It returns false both for rejected
		/// requests, where errMsg holds the reason, and for failures.
		/// </summary>
		public bool SaveIncomingUnstuff(ref ra.port.DocClass.Stuff unstuff, string fileName)
		{
			bool	bRet = false;
			try
			{
				appUnstuff = unstuff;
			
				// ChkUnstuffStatus sets bDeleteFile itself when a database check fails. A failed
				// save below always marks the file to be kept.
				if (!ChkUnstuffStatus(fileName)) return bRet;
				if (!SaveIncUnstuff(fileName)) 
				{
					bDeleteFile = false;
					return bRet;
				}
				bRet = true;
			}
			catch(Exception ex)
			{
				errMsg = ex.TargetSite.Name + "\n" + ex.Source + "\n" + ex.Message;
				bRet = false;
			}
			return bRet;
		}

		/// <summary>
		/// Reserves a reference number and stages the incoming, unstuff and acknowledgement rows in
		/// ds. It then writes all four tables in one transaction, so a partial save is rolled back.
		/// </summary>
		private bool SaveIncUnstuff(string fileName)
		{
			bool bRet = false;
			bool bTrans = false;
			gwSql.gwAdapter = gwAdapter;

			// GetOwnRefNo fills own_refNo through the ref argument, and every row built below uses
			// that number.
			if (!gwSql.GetOwnRefNo(ref appUnstuff.appHeader.own_refNo, "UST")) return bRet;

			try
			{
				// The steps up to SaveAck only prepare ds and appUnstuff. The database writes
				// happen afterwards through UpdateTable, inside the transaction.
				if (!SaveIncoming(fileName)) return bRet;
		
				// Loads the tables for the number just reserved, so SetUnstuffValue has tables to
				// fill.
				if (!LoadUnstuffTable()) return bRet;
				if (!SetUnstuffValue()) return bRet;

				// With bUpdate false, the acknowledgement is staged as a new outgoing row
				// addressed back to the sender's mailbox.
				if (!SaveAck(false)) return bRet;

				PortSqlMethod.sqlEGateway.BeginTrans();
				bTrans = true;
				// Each adapter must carry the open transaction before its UpdateTable call. The
				// finally block detaches all four whatever the outcome.
				gwSql.SetSqlTrans(PortSqlMethod.sqlEGateway.GetTransaction, ref gwAdapter.adIncoming,	true, true, true);
				gwSql.SetSqlTrans(PortSqlMethod.sqlEGateway.GetTransaction, ref gwAdapter.adUnstuffHdr,	true, true, true);
				gwSql.SetSqlTrans(PortSqlMethod.sqlEGateway.GetTransaction, ref gwAdapter.adUnstuffItm,	true, true, true);
				gwSql.SetSqlTrans(PortSqlMethod.sqlEGateway.GetTransaction, ref gwAdapter.adOutgoing,		true, true, true);

				// Tables are written in this order: Incoming, then header and items, then
				// Outgoing. Any failure rolls back the writes already made.
				if (!PortSqlMethod.sqlEGateway.UpdateTable("Incoming", ref gwAdapter.adIncoming, ref ds))
				{
					PortSqlMethod.sqlEGateway.RollbackTrans();
					errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
					return bRet;
				}

				if (!UpdateUnstuffTb())
				{
					PortSqlMethod.sqlEGateway.RollbackTrans();
					errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
					return bRet;
				}

				if (!PortSqlMethod.sqlEGateway.UpdateTable("Outgoing", ref gwAdapter.adOutgoing, ref ds))
				{
					PortSqlMethod.sqlEGateway.RollbackTrans();
					errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
					return bRet;
				}

				PortSqlMethod.sqlEGateway.CommitTrans();
				bTrans = false;
				bRet = true;
			}
			catch(Exception ex)
			{
				// bTrans records whether BeginTrans ran, so an exception thrown before it skips
				// the rollback. On this path the reserved number is handed back in either case.
				if (bTrans) PortSqlMethod.sqlEGateway.RollbackTrans();
				gwSql.RevertOwnRefNo("UST", ref ds);
				errMsg = ex.TargetSite.Name + "\n" + ex.Source + "\n" + ex.Message;
			}
			finally
			{
				gwSql.RemoveSqlTrans(ref gwAdapter.adIncoming, true, true, true);
				gwSql.RemoveSqlTrans(ref gwAdapter.adUnstuffHdr, true, true, true);
				gwSql.RemoveSqlTrans(ref gwAdapter.adUnstuffItm, true, true, true);
				gwSql.RemoveSqlTrans(ref gwAdapter.adOutgoing, true, true, true);
			}
	
			return bRet;
		}

		/// <summary>
		/// Builds the incoming log row from the instruction's sender, authentication and SA data,
		/// with doc type UST, status P and the receive time taken from the clock.
		/// </summary>
		private bool SaveIncoming(string fileName)
		{
			bool				bRet = false;
			try
			{
				IncomingTb		incTb = new IncomingTb();
				
				incTb.ownRefNo	= appUnstuff.appHeader.own_refNo;
				incTb.rocNo		= appUnstuff.authInfo.rocNo;
				incTb.userId	= appUnstuff.authInfo.userId;
				incTb.fromId	= appUnstuff.senderInfo.fromID;
				incTb.refNo		= appUnstuff.authInfo.refNo;
				incTb.snrf		= appUnstuff.senderInfo.snrf;
				incTb.agencyName= appUnstuff.SA.code;
				incTb.applyOn	= appUnstuff.authInfo.applyDate;
				incTb.recvOn	= DateTime.Now.ToString("dd/MMM/yy hh:mm:ss tt");
				incTb.fileName	= fileName;
				incTb.docType	= "UST";
				incTb.fileType	= "X";
				incTb.status	= "P";

				// gwSql may change the reference number, so the value it returns is copied back
				// for the rows built later.
				bRet = gwSql.SaveIncoming(ref incTb, ref ds, true);
				if (!bRet) errMsg = gwSql.errMsg; 
				else appUnstuff.appHeader.own_refNo = incTb.ownRefNo;	
			}
			catch(Exception ex)
			{
				errMsg = ex.Source + "\n" + ex.Message;
				bRet = false;
			}
			return bRet;
		}

		/// <summary>
		/// Stages the acknowledgement reply. Retry starts at 1, the file is not yet generated and
		/// both send flags are false.
		/// </summary>
		private bool SaveAck(bool bUpdate)
		{
			bool				bRet = false;
			try
			{
				OutgoingTb		outgoing = new OutgoingTb();
				outgoing.ownRefNo		= appUnstuff.appHeader.own_refNo;
				outgoing.docType		= "ACK";
				outgoing.fileType		= "X";
				outgoing.toMailbox		= appUnstuff.senderInfo.fromID;
				outgoing.rocNo 			= appUnstuff.authInfo.rocNo;
				outgoing.userId			= appUnstuff.authInfo.userId;
				outgoing.refNo			= appUnstuff.authInfo.refNo;
				outgoing.snrf			= appUnstuff.senderInfo.snrf;
				outgoing.agencyName		= "";
				outgoing.fileName		= "";
				outgoing.applyOn		= appUnstuff.authInfo.applyDate;
				outgoing.firstSendOn	= "";
				outgoing.retrySendOn	= "";
				outgoing.statusRemark	= "";
				outgoing.fileGenerated	= false;
				outgoing.retry			= 1;
				outgoing.send			= false;
				outgoing.sendErr		= false;
				outgoing.ediCoutner		= "";

				bRet = gwSql.SaveOutgoing(ref outgoing, ref ds, bUpdate);
				if (!bRet) errMsg = gwSql.errMsg;
			}
			catch(Exception ex)
			{
				errMsg = ex.Source + "\n" + ex.Message;
				bRet = false;
			}
			return bRet;
		}

		/// <summary>
		/// Saves an instruction from the caller. With bAdd true, a new reference number is issued
		/// and the tables for it are loaded. With bAdd false, ds must already hold the
		/// instruction's tables, for example from GetUnstuffInfo.
		/// </summary>
		public bool SaveUnstuff(bool bAdd, ref ra.port.DocClass.Stuff USTF)
		{
			bool bRet = false;
			try
			{
				appUnstuff = USTF;
				if (bAdd)
				{
					if (!this.gwSql.NewDocRefNo(ref appUnstuff.appHeader.own_refNo, "Select * from Ins_unstuff_hdr", "UST"))
					{
						errMsg = gwAdapter.errMsg;
						return bRet;
					}
					
					if (!LoadUnstuffTable()) return bRet;
				}
			
				if (!SetUnstuffValue()) return bRet;
	
				if (!UpdateUnstuffTb()) return bRet;

				// Approval "A" also pushes the instruction into the port system before the status
				// step below.
				if (appUnstuff.appHeader.approve_status == "A")
				{
					if (!Contsql.UpdateToPortSysV2Unstuff(ref appUnstuff, ref ds))
					{
						errMsg = "UpdateToPortSysV2Unstuff: " + Contsql.errMsg;
						return bRet;
					}
				}

				// Any status except pending "P", approval included, is copied to the incoming row
				// and queues a UST reply. SaveOutgoing is called with bUpdate true.
				if (appUnstuff.appHeader.approve_status != "P")
				{
					if (!UpdateIncomingStatus()) return bRet;
					if (!SaveOutgoing(true)) return bRet;
				}

				bRet = true;
			}
			catch(Exception ex)
			{
				errMsg = ex.TargetSite + "\n" + ex.Source + "\n" + ex.Message;
			}
			return bRet;
		}

		/// <summary>
		/// Copies the approval status into the incoming log row that has the same own reference
		/// number.
		/// </summary>
		private bool UpdateIncomingStatus()
		{
			bool bRet = false;
			try
			{
				string sqlStr = "Update incoming set status = '" + EscapeSql(appUnstuff.appHeader.approve_status) + "' where " +
								"own_refno = '" + EscapeSql(appUnstuff.appHeader.own_refNo) + "'";
				bRet = PortSqlMethod.sqlEGateway.ExecuteNonQuery(sqlStr);
				if (!bRet) errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
			}
			catch(Exception ex)
			{
				errMsg = ex.Source + "\n" + ex.Message;
				bRet = false;
			}
			return bRet;
		}

		/// <summary>
		/// Builds the same row as SaveAck, but with doc type UST and the applicant's name as the
		/// agency name.
		/// </summary>
		private bool SaveOutgoing(bool bUpdate)
		{
			bool				bRet = false;
			try
			{
				OutgoingTb		outgoing = new OutgoingTb();
				outgoing.ownRefNo		= appUnstuff.appHeader.own_refNo;
				outgoing.docType		= "UST";
				outgoing.fileType		= "X";
				outgoing.toMailbox		= appUnstuff.senderInfo.fromID;
				outgoing.rocNo 			= appUnstuff.authInfo.rocNo;
				outgoing.userId			= appUnstuff.authInfo.userId;
				outgoing.refNo			= appUnstuff.authInfo.refNo;
				outgoing.snrf			= appUnstuff.senderInfo.snrf;
				outgoing.agencyName		= appUnstuff.applicant.name;
				outgoing.fileName		= "";
				outgoing.applyOn		= appUnstuff.authInfo.applyDate;
				outgoing.firstSendOn	= "";
				outgoing.retrySendOn	= "";
				outgoing.statusRemark	= "";
				outgoing.fileGenerated	= false;
				outgoing.retry			= 1;
				outgoing.send			= false;
				outgoing.sendErr		= false;
				outgoing.ediCoutner		= "";

				bRet = gwSql.SaveOutgoing(ref outgoing, ref ds, bUpdate);
				if (!bRet) errMsg = gwSql.errMsg;
			}
			catch(Exception ex)
			{
				errMsg = ex.Source + "\n" + ex.Message;
				bRet = false;
			}
			return bRet;
		}

		/// <summary>
		/// Deletes the header and then the items of one instruction. If the second statement fails,
		/// the header delete has already run and false is returned.
		/// </summary>
		public bool Delete(string ownRefNo)
		{
			bool		bRet	= false;
			try
			{

				string sqlStr = "Delete Ins_unstuff_hdr where own_refNo = '" + EscapeSql(ownRefNo) + "'";
				if (!PortSqlMethod.sqlEGateway.ExecuteNonQuery(sqlStr))
				{
					errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
					return bRet;
				}
				
				sqlStr	= "Delete Ins_unstuff_itm where own_refNo = '" + EscapeSql(ownRefNo) + "'";
				if (!PortSqlMethod.sqlEGateway.ExecuteNonQuery(sqlStr))
				{
					errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
					return bRet;
				}

				bRet = true;
			}
			catch(Exception ex)
			{
				errMsg = ex.TargetSite + "\n" + ex.Source + "\n" + ex.Message;
				bRet = false;
			}
			return bRet;
		}

		/// <summary>
		/// Decides whether the file's apply status may go on. N passes, while C and X pass only if
		/// a header with the same refNo, roc_no and user_Id exists. Any other value returns false
		/// with no error record and errMsg unchanged.
		/// </summary>
		private bool ChkUnstuffStatus(string fileName)
		{
			bool				bRet = false;
			bool				bCorrect = true;
			string				errDesc = "";
			
			string				sqlStr = "";
			bool				bFound = false;
			
			try
			{
				// The status is trimmed and upper-cased, so " c " counts as C. A null status
				// throws and is reported through the catch block.
				switch (appUnstuff.appHeader.apply_status.ToUpper().Trim())
				{	
					case "N":
						bRet = true;
						break;

					case "C":
						sqlStr = "Select own_refNo from Ins_unstuff_hdr where (refNo='" + EscapeSql(appUnstuff.authInfo.refNo) + "') and (roc_no='" + EscapeSql(appUnstuff.authInfo.rocNo) + "') and (user_Id='" + EscapeSql(appUnstuff.authInfo.userId) + "')";
						if (!PortSqlMethod.sqlEGateway.RecordExist(sqlStr, ref bFound))
						{
							bDeleteFile = false;
							errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
							return bRet;
						}
			
						if (bFound)
						{
							bRet = true;
						}
						else
						{
							errDesc = "No new Unstuff Instrction apply before. Request for Changes is ignored.";
							bCorrect = false; 
						}
						break;

					case "X":
						sqlStr = "Select own_refNo from Ins_unstuff_hdr where (refNo='" + EscapeSql(appUnstuff.authInfo.refNo) + "') and (roc_no='" + EscapeSql(appUnstuff.authInfo.rocNo) + "') and (user_Id='" + EscapeSql(appUnstuff.authInfo.userId) + "')";
						if (!PortSqlMethod.sqlEGateway.RecordExist(sqlStr, ref bFound))
						{
							bDeleteFile = false;
							errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
							return bRet;
						}
		
						if (bFound)
						{
							bRet = true;
						}
						else
						{
							errDesc = "No new Unstuff Instrction apply before. Request for Changes is ignored.";
							bCorrect = false; 
						}
						break;
				}
			
				// Only a C or X request with no earlier instruction gets here. An error reply is
				// recorded for the sender, and false is returned with errDesc as errMsg and
				// bDeleteFile left as it was.
				if (!bCorrect)
				{
					ProcessIncError		cancel = new ProcessIncError();
					cancel.SetErrorClass(appUnstuff.senderInfo, appUnstuff.authInfo, 
						fileName, errDesc, "UST", appUnstuff.SA.code);

					if (!cancel.Start()) 
					{
						bDeleteFile = false;		//Set this 'cant delete' file
						errMsg = cancel.errMsg;
						return bRet;
					}

					errMsg = errDesc;
				}
			}
			catch(Exception ex)
			{
				errMsg = "Error catch at ChkUnstuffStatus() : " + ex.Source + ", " + ex.Message;
				bRet = false;
			}

			return bRet;
		}

		/// <summary>
		/// Loads one stored instruction into appUnstuff: the header fields through readTb, then the
		/// items into CStuff.
		/// </summary>
		public bool GetUnstuffInfo(string oen_refNo)
		{
			bool		bRet = false;
			try
			{
				appUnstuff.appHeader.own_refNo = oen_refNo;
				if (!LoadUnstuffTable()) return bRet;
			
				DataTable tableSource;

				// Header
				tableSource		= ds.Tables["Ins_unstuff_hdr"];
				if (!readTb.Get_Unstuff_Hdr(ref appUnstuff, ref tableSource))
				{
					errMsg = readTb.s_errMsg;
					return bRet;
				}

				// Item
				tableSource		= ds.Tables["Ins_unstuff_itm"];
				if (!readTb.Get_Unstuff_Itm(ref appUnstuff.CStuff, ref tableSource))
				{
					errMsg = readTb.s_errMsg;
					return bRet;
				}

				bRet = true;
			}
			catch(Exception ex)
			{
				errMsg = ex.TargetSite + "\n" + ex.Source + "\n" + ex.Message;
			}
			return bRet;
		}

		/// <summary>
		/// Prepares the unstuff adapters that UpdateUnstuffTb uses later. It then fills ds with the
		/// header and item rows for appUnstuff's current own reference number.
		/// </summary>
		public bool LoadUnstuffTable()
		{
			bool bRet = false;
			try
			{
				gwAdapter.SetUnstuffAd();

			
				System.Data.SqlClient.SqlParameter	parm = pSql.MakeParameter("@own_refNo", appUnstuff.appHeader.own_refNo);
				if (!pSql.RunProcedure("sp_GetInsUnstuffHdrByRefNo", "Ins_unstuff_hdr", PortSqlMethod.sqlEGateway.GetConnection, parm, ref ds))
				{
					errMsg = pSql.e_msg;
					return bRet;
				}

				// A fresh parameter is built because a SqlParameter still held by the first
				// command's parameter collection cannot be added to another command.
				parm = pSql.MakeParameter("@own_refNo", appUnstuff.appHeader.own_refNo);
				if (!pSql.RunProcedure("sp_GetInsUnstuffItmByRefNo", "Ins_unstuff_itm", PortSqlMethod.sqlEGateway.GetConnection, parm, ref ds))
				{
					errMsg = pSql.e_msg;
					return bRet;
				}
				bRet = true;
			}
			catch(Exception ex)
			{
				errMsg = ex.Source + "\n" + ex.Message;
				bRet = false;
			}
			return bRet;
		}

		/// <summary>
		/// Hands appUnstuff and each loaded table to setTb, and UpdateUnstuffTb later writes these
		/// same tables. If the tables were never loaded, ds.Tables returns null for them.
		/// </summary>
		public bool SetUnstuffValue()
		{
			bool bRet = false;
			try
			{
				//----------------------------------Hdr----------------------------------//
				DataTable		tableSource		= ds.Tables["Ins_unstuff_hdr"];
				if (!setTb.Get_Unstuff_Hdr(ref appUnstuff, ref tableSource))
				{
					errMsg = setTb.errMsg;
					return bRet;
				}


				//----------------------------------Itm----------------------------------//
				tableSource		= ds.Tables["Ins_unstuff_itm"];
				if (!setTb.Get_Unstuff_Itm(ref appUnstuff, ref tableSource))
				{
					errMsg = setTb.errMsg;
					return bRet;
				}
				
				
				bRet = true;
			}
			catch(Exception ex)
			{
				errMsg = ex.TargetSite + "\n" + ex.Source + "\n" + ex.Message;
				bRet = false;
			}
			return bRet;
		}


		//This function save to Ins_unstuff_hdr & Ins_unstuff_itm
		private bool UpdateUnstuffTb()
		{
			bool		bRet = false;
			try
			{
				// The header goes first. If the item update fails, the header has already been
				// written unless the caller's transaction rolls it back.
				if (!PortSqlMethod.sqlEGateway.UpdateTable("Ins_unstuff_hdr", ref gwAdapter.adUnstuffHdr, ref ds))
				{
					errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
					return bRet;
				}

				if (!PortSqlMethod.sqlEGateway.UpdateTable("Ins_unstuff_itm", ref gwAdapter.adUnstuffItm, ref ds))
				{
					errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
					return bRet;
				}

	
				bRet = true;
			}
			catch(Exception ex)
			{
				errMsg = ex.Source + "\n" + ex.Message;
				bRet = false;
			}
			return bRet;
		}

		/// <summary>
		/// Doubles single quotes for the SQL text built in this class and maps null to an empty
		/// string; for example, O'Neil becomes O''Neil.
		/// </summary>
		private static string EscapeSql(string value)
		{
			return value == null ? "" : value.Replace("'", "''");
		}
	}
}
