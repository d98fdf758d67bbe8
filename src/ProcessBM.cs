/*
 * Handles Booking Machinery ("BM") applications in the eGateway database: storing a received one,
 * saving a decision on it, loading it back and deleting it. All paths share the DataSet ds and the
 * adapters in gwAdapter. A Load method fills book_machine_hdr and book_machine_itm for appBM's own
 * reference number, SetBMValue copies appBM into those rows, and UpdateBMTb writes them back, so
 * the three must run in that order. Incoming and Outgoing rows record the received file and the
 * reply queued for sending. Failures return false and leave text in errMsg.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using ra.port.DocClass;

namespace ra.port.eGatewayLib
{
	public class ProcessBM
	{
		/// <summary>
		/// SaveIncomingBM and SaveBM replace this with the caller's object at their start, and
		/// every later step reads and fills it.
		/// </summary>
		public BookingMachinery appBM = new BookingMachinery();
		eGWSqlMethod gwSql = new eGWSqlMethod();
		eGatewayAdapter gwAdapter = new eGatewayAdapter();
		InternalSqlMethod intSql = new InternalSqlMethod();
		InternalAdapter intAdapter = new InternalAdapter();
		Read_Table readTb = new Read_Table();
		Set_Table setTb = new Set_Table();
		/// <summary>
		/// Shared by all methods. Tables are added under names such as book_machine_hdr and are
		/// looked up again by the later Set and Update steps, so this object carries state between
		/// calls.
		/// </summary>
		DataSet ds = new DataSet();

		/// <summary>
		/// Starts true and is set to false when a database step fails while a received file is
		/// being stored, which tells the caller to keep that file.
		/// </summary>
		public bool bDeleteFile = true;
		public string errMsg = "";

		private PortSqlMethod pSql = new PortSqlMethod();

		public ProcessBM()
		{}	//End ProcessBM

		private static string SqlStr(string value)
		{
			// Turns null into an empty string and doubles each apostrophe so the value stays
			// inside a quoted SQL literal; for example, it's becomes it''s.
			return value == null ? "" : value.Replace("'", "''");
		}

		public bool SaveIncomingBM(ref BookingMachinery BM, string fileName)
		{
			bool bRet = false;
			try
			{
				appBM = BM;

				// A failed status check returns here without touching bDeleteFile. ChkBMStatus
				// clears that flag only when a lookup or the error record fails, so a rejected
				// Changes or Cancel request still lets the file be deleted.
				if (! ChkBMStatus(fileName))
					return bRet;

				if (! SaveIncBM(fileName))
				{
					// The status was acceptable but storing it failed, so the file is kept.
					bDeleteFile = false;
					return bRet;
				}		

				bRet = true;
			}
			catch(Exception e)
			{
				errMsg = e.TargetSite.Name + "\n" + e.Source + "\n" + e.Message;
				bRet = false;
			}

			return bRet;
		}	//End SaveIncomingBM

		public bool SaveBM(bool bAdd, ref BookingMachinery BM)
		{
			bool bRet = false;
			string strSQL = "";
			
			try
			{
				appBM = BM;

				//enew add
				if (bAdd)
				{
					// A new application takes a fresh own reference number from the "BM" series
					// before anything is written, and NewDocRefNo puts it into
					// appHeader.own_refNo.
					if (! gwSql.NewDocRefNo(ref appBM.appHeader.own_refNo, "Select * from book_machine_hdr", "BM"))
					{
						errMsg = gwSql.errMsg;
						return bRet;
					}

					// Loads the tables for that number so SetBMValue has header and item tables in
					// ds to fill. Without bAdd, the tables already in ds from an earlier
					// GetApplyBM or LoadBMTable are used.
					if (! LoadBMTable())
						return bRet;				
			
				}
				
				if (! SetBMValue())
					return bRet;

				if (! UpdateBMTb())
					return bRet;

				// Only an approved application ("A") touches the master tables. Apply status "N"
				// or "C" copies the application into them, and "X" removes its master rows.
				if (appBM.appHeader.approve_status == "A")
				{
					///If apply or changes => save master value
					if (appBM.appHeader.apply_status == "N" || appBM.appHeader.apply_status == "C")
					{
						if (! LoadMasterBMTable())
							return bRet;

						if (! SetMasterBMValue())
							return bRet;

						if (!	PortSqlMethod.sqlEGateway.UpdateTable("master_book_machine_itm", ref gwAdapter.adMasterMachineItm, ref ds))
						{
							errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
							return bRet;
						}
						if (! PortSqlMethod.sqlEGateway.UpdateTable("master_book_machine_hdr", ref gwAdapter.adMasterMachineHdr, ref ds))
						{
							errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
							return bRet;
						}
					}

					if (appBM.appHeader.apply_status=="X")
					{
						// A cancel removes the master items and then the header. Rows are matched
						// on the applicant's refNo and the SCN number, not on own_refNo.
						strSQL = "DELETE master_book_machine_itm WHERE refNo='" + SqlStr(appBM.auth.refNo) + "' AND scn='" + SqlStr(appBM.scnInfo.scnNo) + "'";
						if (! PortSqlMethod.sqlEGateway.ExecuteNonQuery(strSQL))
						{
							errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
							return bRet;
						}

						strSQL = "DELETE master_book_machine_hdr WHERE refNo='" + SqlStr(appBM.auth.refNo) + "' AND scn='" + SqlStr(appBM.scnInfo.scnNo) + "'";
						if (! PortSqlMethod.sqlEGateway.ExecuteNonQuery(strSQL))
						{
							errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
							return bRet;
						}
					}
				}

				// Any decision other than "P", the status given to Incoming rows on receipt,
				// writes the decision into Incoming and queues a BM reply. For example, approve
				// "A" with apply "X" deletes the master rows, marks Incoming "A" and queues the
				// reply. These writes do not share a transaction, so a failure leaves the earlier
				// writes in place.
				if (appBM.appHeader.approve_status != "P")
				{
					if (! UpdateIncomingStatus())
						return bRet;
					if (! SaveOutgoing(true))
						return bRet;
				}				
			
				bRet = true;
			}
			catch(Exception e)
			{
				// Here the whole TargetSite is written, which gives the method's signature rather
				// than only its name.
				errMsg = e.TargetSite + "\n" + e.Source + "\n" + e.Message;
			}

			return bRet;
		}	//End SaveBM
		
		private bool SaveIncBM(string fileName)
		{
			bool bRet = false;
			bool bTrans = false;

			// gwSql is given this object's adapters, including adIncoming and adOutgoing, which
			// are later bound to the transaction.
			gwSql.gwAdapter = this.gwAdapter;
			// This runs before the try block, so a failure here does not reach the revert in the
			// catch.
			if (! gwSql.GetOwnRefNo(ref appBM.appHeader.own_refNo, "BM"))
				return bRet;

			try
			{
				// The Incoming row, the BM rows and the ACK row prepared by these four steps are
				// written by the UpdateTable calls below, inside one transaction.
				if (! SaveIncoming(fileName))
					return bRet;

				if (! LoadBMTable())
					return bRet;

				if (! SetBMValue())
					return bRet;

				if (! SaveAck(false))
					return bRet;

				// All four adapters are bound to one transaction, so the Incoming, BM and Outgoing
				// writes commit together or roll back together.
				PortSqlMethod.sqlEGateway.BeginTrans();
				bTrans = true;
				gwSql.SetSqlTrans(PortSqlMethod.sqlEGateway.GetTransaction, ref gwAdapter.adIncoming, true, true, true);
				gwSql.SetSqlTrans(PortSqlMethod.sqlEGateway.GetTransaction, ref gwAdapter.adBookMachineHdr, true, true, true);
				gwSql.SetSqlTrans(PortSqlMethod.sqlEGateway.GetTransaction, ref gwAdapter.adBookMachineItm, true, true, true);
				gwSql.SetSqlTrans(PortSqlMethod.sqlEGateway.GetTransaction, ref gwAdapter.adOutgoing, true, true, true);

				if (! PortSqlMethod.sqlEGateway.UpdateTable("Incoming", ref gwAdapter.adIncoming, ref ds))
				{
					// Each write failure rolls back before returning, so no partial receipt is
					// committed.
					PortSqlMethod.sqlEGateway.RollbackTrans();
					errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
					return bRet;
				}

				if (! UpdateBMTb())
				{
					PortSqlMethod.sqlEGateway.RollbackTrans();
					errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
					return bRet;
				}
				if (! PortSqlMethod.sqlEGateway.UpdateTable("Outgoing", ref gwAdapter.adOutgoing, ref ds))
				{
					PortSqlMethod.sqlEGateway.RollbackTrans();
					errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
					return bRet;
				}

				PortSqlMethod.sqlEGateway.CommitTrans();
				bTrans = false;
				bRet = true;
			}
			catch(Exception e)
			{
				// The catch rolls back only while a transaction is open, and it returns the own
				// reference number taken at the start to the "BM" series.
				if (bTrans) PortSqlMethod.sqlEGateway.RollbackTrans();
				gwSql.RevertOwnRefNo("BM", ref ds);
				errMsg = e.TargetSite.Name + "\n" + e.Source + "\n" + e.Message;
			}
			finally
			{
				// Runs on every exit so that no adapter stays bound to a finished transaction for
				// later calls.
				gwSql.RemoveSqlTrans(ref gwAdapter.adIncoming, true, true, true);
				gwSql.RemoveSqlTrans(ref gwAdapter.adBookMachineHdr, true, true, true);
				gwSql.RemoveSqlTrans(ref gwAdapter.adBookMachineItm, true, true, true);
				gwSql.RemoveSqlTrans(ref gwAdapter.adOutgoing, true, true, true);
			}

			return bRet;
		}

		private bool SaveIncoming(string fileName)
		{
			bool bRet = false;

			try
			{
				IncomingTb incoming = new IncomingTb();

				// own_refNo must already have been set by GetOwnRefNo.
				incoming.ownRefNo = appBM.appHeader.own_refNo;
				incoming.rocNo = appBM.auth.rocNo;
				incoming.userId = appBM.auth.userId;
				incoming.fromId = appBM.sender.fromID;
				incoming.refNo = appBM.auth.refNo;
				incoming.snrf = appBM.sender.snrf;
				incoming.agencyName = appBM.applicant.name;
				incoming.applyOn = appBM.auth.applyDate;
				// Local receipt time written as a two-digit day, an abbreviated month name, a
				// two-digit year and a 12-hour time with an AM/PM marker. The month name and
				// marker follow the current culture.
				incoming.recvOn = DateTime.Now.ToString("dd/MMM/yy hh:mm:ss tt");
				incoming.fileName = fileName;
				incoming.docType = "BM";
				incoming.fileType = "X";
				// "P" is the status that UpdateIncomingStatus later replaces with the decision.
				incoming.status = "P";

				// The third argument is true only when apply_status is exactly "N", with no
				// trimming or case folding. On success, the number passed by ref is copied back
				// into appBM.
				bRet = gwSql.SaveIncoming(ref incoming, ref ds, appBM.appHeader.apply_status=="N" ? true : false);
				if (! bRet)
					errMsg = gwSql.errMsg;
				else
					appBM.appHeader.own_refNo = incoming.ownRefNo;
			}
			catch(Exception e)
			{
				errMsg = e.Source + "\n" + e.Message;
				bRet = false;
			}

			return bRet;
		}

		private bool SaveOutgoing(bool bUpdate)
		{
			bool bRet = false;

			try
			{
				// Queues a "BM" reply to the sender's fromID mailbox with nothing generated or
				// sent yet and retry set to 1. bUpdate goes to gwSql.SaveOutgoing unchanged.
				OutgoingTb outgoing = new OutgoingTb();

				outgoing.ownRefNo = appBM.appHeader.own_refNo;
				outgoing.docType = "BM";
				outgoing.fileType = "X";
				outgoing.toMailbox = appBM.sender.fromID;
				outgoing.rocNo = appBM.auth.rocNo;
				outgoing.userId = appBM.auth.userId;
				outgoing.refNo = appBM.auth.refNo;
				outgoing.snrf = appBM.sender.snrf;
				outgoing.agencyName = appBM.applicant.name;
				outgoing.fileName = "";
				outgoing.applyOn = appBM.auth.applyDate;
				outgoing.firstSendOn = "";
				outgoing.retrySendOn = "";
				outgoing.statusRemark = "";
				outgoing.fileGenerated = false;
				outgoing.retry = 1;
				outgoing.send = false;
				outgoing.sendErr = false;
				outgoing.ediCoutner = "";

				bRet = gwSql.SaveOutgoing(ref outgoing, ref ds, bUpdate);
				if (! bRet)
					errMsg = gwSql.errMsg;
			}
			catch(Exception e)
			{
				errMsg = e.Source + "\n" + e.Message;
				bRet = false;
			}

			return bRet;
		}

		private bool SaveAck(bool bUpdate)
		{
			bool bRet = false;

			try
			{
				// Builds the same row as SaveOutgoing except for docType "ACK" and an empty agency
				// name. SaveIncBM calls this with false, while SaveBM calls SaveOutgoing with
				// true.
				OutgoingTb outgoing = new OutgoingTb();

				outgoing.ownRefNo = appBM.appHeader.own_refNo;
				outgoing.docType = "ACK";
				outgoing.fileType = "X";
				outgoing.toMailbox = appBM.sender.fromID;
				outgoing.rocNo = appBM.auth.rocNo;
				outgoing.userId = appBM.auth.userId;
				outgoing.refNo = appBM.auth.refNo;
				outgoing.snrf = appBM.sender.snrf;
				outgoing.agencyName = "";
				outgoing.fileName = "";
				outgoing.applyOn = appBM.auth.applyDate;
				outgoing.firstSendOn = "";
				outgoing.retrySendOn = "";
				outgoing.statusRemark = "";
				outgoing.fileGenerated = false;
				outgoing.retry = 1;
				outgoing.send = false;
				outgoing.sendErr = false;
				outgoing.ediCoutner = "";

				bRet = gwSql.SaveOutgoing(ref outgoing, ref ds, bUpdate);
				if (! bRet)
					errMsg = gwSql.errMsg;
			}
			catch(Exception e)
			{
				errMsg = e.Source + "\n" + e.Message;
				bRet = false;
			}

			return bRet;
		}

		private bool UpdateIncomingStatus()
		{
			bool bRet = false;

			try
			{
				// Matches on own_refno, so every Incoming row with this number gets the decision
				// code.
				string strSql = "Update incoming set status = '" + SqlStr(appBM.appHeader.approve_status) + "' where own_refno = '" + SqlStr(appBM.appHeader.own_refNo) + "'";
				bRet = PortSqlMethod.sqlEGateway.ExecuteNonQuery(strSql);
				if (! bRet)
					errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
			}
			catch(Exception e)
			{
				errMsg = e.Source + "\n" + e.Message;
				bRet = false;
			}

			return bRet;
		}

		private bool UpdateBMTb()
		{
			bool bRet = false;

			try
			{
				// The header is written before the items in both SaveBM and SaveIncBM.
				if (! PortSqlMethod.sqlEGateway.UpdateTable("book_machine_hdr", ref gwAdapter.adBookMachineHdr, ref ds))
				{
					errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
					return bRet;
				}  
				if (! PortSqlMethod.sqlEGateway.UpdateTable("book_machine_itm", ref gwAdapter.adBookMachineItm, ref ds))
				{
					errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
					return bRet;
				}  

				bRet = true;
			}
			catch(Exception e)
			{
				errMsg = e.Source + "\n" + e.Message;
				bRet = false;
			}

			return bRet;
		}

		public bool Delete(string ownRefNo)
		{
			bool bRet = false;

			try
			{
				// The header and the items are deleted by separate statements with no transaction.
				// If the second delete fails, the header is already gone and false is returned.
				string strSql = "Delete book_machine_hdr where own_refNo = '" + SqlStr(ownRefNo) + "'";
				if (! PortSqlMethod.sqlEGateway.ExecuteNonQuery(strSql))
				{
					errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
					return bRet;
				}

				strSql = "Delete book_machine_itm where own_refNo = '" + SqlStr(ownRefNo) + "'";
				if (! PortSqlMethod.sqlEGateway.ExecuteNonQuery(strSql))
				{
					errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
					return bRet;
				}

				bRet = true;
			}
			catch(Exception e)
			{
				errMsg = e.TargetSite + "\n" + e.Source + "\n" + e.Message;
				bRet = false;
			}

			return bRet;
		}

		private bool ChkBMStatus(string fileName)
		{
			bool bRet = false;
			bool bChk = true;
			string error = "";
			string sqlCmd = "";

			bool exist = false;

			try
			{
				// "N" passes at once. "C" and "X" pass only if a header with the same refNo,
				// roc_no and user_Id exists. Any other value leaves bRet false and bChk true, so
				// the method returns false with no error record and errMsg unchanged.
				switch(appBM.appHeader.apply_status.ToUpper().Trim())
				{
					case "N":   //New	
						bRet = true;
						break;
					case "C":   //Changes
						sqlCmd = "Select own_refNo from book_machine_hdr where (refNo='"+SqlStr(appBM.auth.refNo)+"') and (roc_no='"+SqlStr(appBM.auth.rocNo)+"') and (user_Id='"+SqlStr(appBM.auth.userId)+"') ";
						if (! PortSqlMethod.sqlEGateway.RecordExist(sqlCmd, ref exist))
						{
							// A failed lookup keeps the file, unlike a rejected request.
							bDeleteFile = false;
							errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
							return bRet;
						}

						if (! exist)
						{
							error = "No new Book Machine application apply before. Request for Changes is ignored.";
							bChk = false;
						}
						else
							bRet = true;
						break;
					case "X":   //Cancelled
						sqlCmd = "Select own_refNo from book_machine_hdr where (refNo='"+SqlStr(appBM.auth.refNo)+"') and (roc_no='"+SqlStr(appBM.auth.rocNo)+"') and (user_Id='"+SqlStr(appBM.auth.userId)+"')";
						if (! PortSqlMethod.sqlEGateway.RecordExist(sqlCmd, ref exist))
						{
							bDeleteFile = false;
							errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
							return bRet;
						}

						if (! exist)
						{
							error = "No new Book Machine application apply before. Request for Cancel is ignored.";
							bChk = false;
						}
						else
							bRet = true;
						break;
				}	//End Switch
			
				if (! bChk)
				{
					// A rejected Changes or Cancel request is recorded through ProcessIncError
					// with the reason. When that succeeds, errMsg holds the reason and bDeleteFile
					// stays true.
					ProcessIncError age = new ProcessIncError();
					age.SetErrorClass(  appBM.sender, 
													appBM.auth,
													fileName, 
													error,
													"BM",
													appBM.sa.code);
					if (! age.Start())
					{
						bDeleteFile = false;
						errMsg = age.errMsg;
						return bRet;
					}

					errMsg = error;
				}
			}
			catch(Exception e)
			{
				errMsg = "Error catch at ChkBMStatus() : " + e.Source + ", " + e.Message;
				bRet = false;
			}

			return bRet;
		}

		public bool GetApplyBM(string ownRefNo)
		{
			bool bRet = false;

			try
			{
				// Sets the number that LoadBMTable filters on. The loaded rows are then read back
				// into appBM and its MachineryLst.
				appBM.appHeader.own_refNo = ownRefNo;

				if (! LoadBMTable())
					return bRet;

				DataTable tb = ds.Tables["book_machine_hdr"];
				if (! readTb.Booking_Machine_Hdr(ref appBM, ref tb))
				{
					errMsg = readTb.s_errMsg;
					return bRet;
				}

				tb = ds.Tables["book_machine_itm"];
				if (! readTb.Booking_Machine_Itm(ref appBM.MachineryLst, ref tb))
				{
					errMsg = readTb.s_errMsg;
					return bRet;
				}

				bRet = true;
			}
			catch(Exception e)
			{
				errMsg = e.TargetSite + "\n" + e.Source + "\n" + e.Message;
			}

			return bRet;
		}

		public bool LoadBMTable()
		{
			bool bRet = false;

			try
			{
				gwAdapter.SetBookMachineAd();
				
				// Both stored procedures filter on own_refNo and fill tables named
				// book_machine_hdr and book_machine_itm, the names that SetBMValue, UpdateBMTb and
				// GetApplyBM look up.
				SqlParameter parm1 = pSql.MakeParameter("@own_refNo", appBM.appHeader.own_refNo);
				if (! pSql.RunProcedure("sp_GetBookMachineHdrByRefNo", "book_machine_hdr", PortSqlMethod.sqlEGateway.GetConnection, parm1, ref ds))
				{
					errMsg = pSql.e_msg;
					return bRet;
				}

				parm1 = pSql.MakeParameter("@own_refNo", appBM.appHeader.own_refNo);
				if (! pSql.RunProcedure("sp_GetBookMachineItmByRefNo", "book_machine_itm", PortSqlMethod.sqlEGateway.GetConnection, parm1, ref ds))
				{
					errMsg = pSql.e_msg;
					return bRet;
				}

				bRet = true;
			}
			catch(Exception e)
			{
				errMsg = e.Source + "\n" + e.Message;
				bRet = false;
			}

			return bRet;
		}

		public bool LoadMasterBMTable()
		{
			bool bRet = false;

			try
			{
				gwAdapter.SetMasterBookMachineAd();
                
				// Master rows are selected on refNo and scn, the same keys the master deletes in
				// SaveBM use.
				string strSql = "Select * from master_book_machine_hdr where refNo = '" + SqlStr(appBM.auth.refNo) + "' AND scn ='" + SqlStr(appBM.scnInfo.scnNo) + "'";
				if (! PortSqlMethod.sqlEGateway.OpenTable("master_book_machine_hdr", strSql, ref ds, ref gwAdapter.adBookMachineHdr))
				{
					errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
					return bRet;
				}

				strSql = "Select * from master_book_machine_itm where refNo = '" + SqlStr(appBM.auth.refNo) + "' AND scn ='" + SqlStr(appBM.scnInfo.scnNo) + "'";
				if (! PortSqlMethod.sqlEGateway.OpenTable("master_book_machine_itm", strSql, ref ds, ref gwAdapter.adBookMachineItm))
				{
					errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
					return bRet;
				}

				bRet = true;
			}
			catch(Exception e)
			{
				errMsg = e.Source + "\n" + e.Message;
				bRet = false;
			}

			return bRet;
		}

		public bool SetBMValue()
		{
			bool bRet = false;
			
			try
			{
				DataTable tb = ds.Tables["book_machine_hdr"];
				if (! setTb.Booking_Machine_Hdr(ref appBM, ref tb))
				{
					errMsg = setTb.errMsg;
					return bRet;
				}

				tb = ds.Tables["book_machine_itm"];
				if (! setTb.Booking_Machine_Itm(ref appBM.MachineryLst, ref tb, appBM.appHeader.own_refNo))
				{
					errMsg = setTb.errMsg;
					return bRet;
				}

				bRet = true;
			}
			catch(Exception e)
			{
				errMsg = e.TargetSite + "\n" + e.Source + "\n" + e.Message;
				bRet = false;
			}

			return bRet;
		}

		public bool SetMasterBMValue()
		{
			bool bRet = false;
			
			try
			{
				// Needs LoadMasterBMTable to run first, since it creates these two tables in ds.
				DataTable tb = ds.Tables["master_book_machine_hdr"];
				if (! setTb.Master_book_machine_hdr(ref appBM, ref tb))
				{
					errMsg = setTb.errMsg;
					return bRet;
				}

				tb = ds.Tables["master_book_machine_itm"];
				if (! setTb.Master_book_machine_Itm(ref appBM, ref tb))
				{
					errMsg = setTb.errMsg;
					return bRet;
				}

				bRet = true;
			}
			catch(Exception e)
			{
				errMsg = e.TargetSite + "\n" + e.Source + "\n" + e.Message;
				bRet = false;
			}

			return bRet;
		}
	}		//End Class ProcessBM
}	//End Namespace ra.port.eGatewayLib
