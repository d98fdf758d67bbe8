/*
 * Takes other-service booking requests and stores them in the eGateway database, and optionally in
 * the LCB_PPS table, reporting results through the errMsg and bDeleteFile flags instead of
 * throwing. An incoming file goes through SaveIncomingOSer: ChkOSerStatus screens it, then
 * SaveIncOSer writes the Incoming row, the header and item rows, and an acknowledgement in one
 * transaction. SaveOSer records an approval decision: it may write LCB_PPS, then updates the
 * incoming status and queues an outgoing reply. All of these steps share the appOSer object and
 * the ds DataSet, so the load, set and update calls must run in that order against the same
 * instance.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using ra.port;
using ra.port.DocClass;

namespace ra.port.eGatewayLib
{
	public class ProcessOSer
	{
		/// <summary>
		/// Replaced by the caller's object in SaveIncomingOSer and SaveOSer, so later steps read
		/// and write the caller's data.
		/// </summary>
		public ApplyOtherService appOSer = new ApplyOtherService();
		private eGWSqlMethod gwSql = new eGWSqlMethod();
		private eGatewayAdapter gwAdapter = new eGatewayAdapter();
		private LCBAdapter lcbAdp = new LCBAdapter();
		private LCBSqlMethod lcbSql = new LCBSqlMethod();
		private Read_Table readTb = new Read_Table();
		private Set_Table setTb = new Set_Table();
		/// <summary>
		/// Holds every table these methods load, fill and write back; the Load methods must fill it
		/// before the Set and Update methods run.
		/// </summary>
		private DataSet ds = new DataSet();
		/// <summary>
		/// Cleared when the file's data could not be stored or its rejection could not be reported,
		/// so the caller keeps the file in the inbox.
		/// </summary>
		public bool bDeleteFile = true;
		/// <summary>
		/// Holds the message of the last failure; successful calls do not clear it.
		/// </summary>
		public string errMsg = "";
		private PortSqlMethod pSql = new PortSqlMethod();

		public ProcessOSer()
		{
		}

		// Doubles single quotes so a value can sit inside a SQL string literal.
		private static string SqlText(string value)
		{
			return value == null ? null : value.Replace("'", "''");
		}

		/// <summary>
		/// Returns false without an error message when ChkOSerStatus rejects the request but its
		/// rejection notice goes out; errMsg then holds the rejection text.
		/// </summary>
		public bool SaveIncomingOSer(ref ApplyOtherService Oser, string fileName)
		{
			bool bSuccess = false;
			try
			{
				appOSer = Oser;
				//Check Services Amend/Cancel Before save
				if (!ChkOSerStatus(fileName))
					return bSuccess;							

				if (!SaveIncOSer(fileName))
				{	//Data files got problem, not allow to delete from inbox.
					bDeleteFile = false;
					return bSuccess;
				}

				bSuccess = true;
			}
			catch (Exception ex)
			{
				errMsg = ex.TargetSite.Name + "\n" + ex.Source + "\n" + ex.Message;
				bSuccess = false;
			}
			return bSuccess;
		}

		/// <summary>
		/// When bAdd is false, no tables are loaded here, so ds must already hold the header and
		/// item tables, for example from GetApplyOSer or LoadOSerTable.
		/// </summary>
		public bool SaveOSer(bool bAdd, ref ApplyOtherService Oser)
		{
			bool bSuccess = false;
			string sql = "";
			try
			{
				appOSer = Oser;
				if (bAdd)		//New Booking, Amendment or Cancel
				{
					// Assigns a fresh "OS" reference number into the header before loading, so the
					// loaded tables and the new rows share it.
					if (!gwSql.NewDocRefNo(ref appOSer.appHeader.own_refNo, "Select * from book_otherSer_hdr", "OS"))
					{
						errMsg = gwAdapter.errMsg;
						return bSuccess;
					}

					if (!LoadOSerTable())
						return bSuccess;
				}
				if (!SetOSerValue())
					return bSuccess;
				if (!UpdateOSerTb())
					return bSuccess;
				//******* Only ADD record to LCB Table if Amendent = "A" (Approved) *********
				if (appOSer.appHeader.approve_status == "A")
				{
					// New and changed bookings both load the existing LCB_PPS rows for the berth
					// and SCN, then apply the values and write them back.
					if (appOSer.appHeader.apply_status == "N" ||
						appOSer.appHeader.apply_status == "C")
					{	
						if (!LoadLCBPPSTable())
							return bSuccess;
						if (!SetLCBPPSValue())
							return bSuccess;
						if (!PortSqlMethod.sqlLCB.UpdateTable("LCB_PPS", ref lcbAdp.adPPS, ref ds))
						{
							errMsg = PortSqlMethod.sqlLCB.GetErrorMsg;
							return bSuccess;
						}
						
					}
					//******* Only DELETE record from LCB Table if Cancel = "X" (Approved) *********
					if (appOSer.appHeader.apply_status == "X")
					{	// Delete scn_No in LCB_PPS where berth_No = xx and scn_No = yy
						// The berth comes from the first port operation, or is empty when there is
						// none. Only rows with Trx 'I' are removed.
						sql = "DELETE LCB_PPS WHERE SCN_No='" + SqlText(appOSer.scnInfo.scnNo) + 
							"' AND Berth='" + SqlText(appOSer.scnInfo.portOprtLst.Count > 0 ? (String)appOSer.scnInfo.portOprtLst.Item(0).berthNo : "") + "' AND Trx = 'I'";
						if (!PortSqlMethod.sqlLCB.ExecuteNonQuery(sql))
						{
							errMsg = PortSqlMethod.sqlLCB.GetErrorMsg;
							return bSuccess;
						}
					}
				}
				
				// Any decision other than "P" is final. It is copied to the Incoming row and an
				// outgoing reply is queued.
				if (appOSer.appHeader.approve_status != "P")
				{
					if (!UpdateIncomingStatus())
						return bSuccess;

					if (!SaveOutgoing(true))
						return bSuccess;				
				}
				bSuccess = true;
			}
			catch (Exception ex)
			{
				errMsg = ex.TargetSite + "\n" + ex.Source + "\n" + ex.Message;
			}
			return bSuccess;
		}

		private bool SaveIncOSer(string fileName)
		{
			bool saved = false;
			bool bTrans = false;
			gwSql.gwAdapter = gwAdapter;
			// Fixes the reference number before anything is staged, since SaveIncoming,
			// SetOSerValue and SaveAck all stamp rows with it.
			if (!gwSql.GetOwnRefNo(ref appOSer.appHeader.own_refNo,"OS"))
				return saved;

			try
			{
				// These four calls only prepare rows in ds; nothing below BeginTrans writes
				// through the shared transaction.
				if (!SaveIncoming(fileName))
					return saved;
				if (!LoadOSerTable())
					return saved;
				if (!SetOSerValue())
					return saved;
				if (!SaveAck(false))
					return saved;
				
				PortSqlMethod.sqlEGateway.BeginTrans();
				bTrans = true;
				// Enlists every adapter used below in the transaction. UpdateOSerTb uses the
				// header and item adapters, so they must join too, or their writes would fall
				// outside the rollback.
				gwSql.SetSqlTrans(PortSqlMethod.sqlEGateway.GetTransaction, ref gwAdapter.adIncoming, true, true, true);
				gwSql.SetSqlTrans(PortSqlMethod.sqlEGateway.GetTransaction, ref gwAdapter.adBookOtherServiceHdr, true,true,true);
				gwSql.SetSqlTrans(PortSqlMethod.sqlEGateway.GetTransaction, ref gwAdapter.adBookOtherServiceItm, true, true, true);
				gwSql.SetSqlTrans(PortSqlMethod.sqlEGateway.GetTransaction, ref gwAdapter.adOutgoing, true, true, true); 

				// Writes Incoming first, then the header and items, then Outgoing; any failure
				// rolls back all three so no half-stored request remains.
				if (!PortSqlMethod.sqlEGateway.UpdateTable("Incoming", ref gwAdapter.adIncoming, ref ds))
				{
					PortSqlMethod.sqlEGateway.RollbackTrans();
					errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
					return saved;
				}

				if (!UpdateOSerTb())
				{
					PortSqlMethod.sqlEGateway.RollbackTrans();
					errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
					return saved;
				}

				if (!PortSqlMethod.sqlEGateway.UpdateTable("Outgoing", ref gwAdapter.adOutgoing, ref ds))
				{
					PortSqlMethod.sqlEGateway.RollbackTrans();
					errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
					return saved;
				}

				PortSqlMethod.sqlEGateway.CommitTrans();
				bTrans = false;
				saved = true;
			}
			catch (Exception ex)
			{
				if (bTrans) PortSqlMethod.sqlEGateway.RollbackTrans();
				// Gives back the reference number taken by GetOwnRefNo, since no record now uses
				// it.
				gwSql.RevertOwnRefNo("OS", ref ds);
				errMsg = ex.TargetSite.Name + "\n" + ex.Source + "\n" + ex.Message;
			}
			finally
			{
				// Runs on every exit, including early returns before BeginTrans, so the adapters
				// never keep a finished transaction.
				gwSql.RemoveSqlTrans(ref gwAdapter.adIncoming, true , true, true);
				gwSql.RemoveSqlTrans(ref gwAdapter.adBookOtherServiceHdr, true, true, true);
				gwSql.RemoveSqlTrans(ref gwAdapter.adBookOtherServiceItm, true,true, true);				
				gwSql.RemoveSqlTrans(ref gwAdapter.adOutgoing, true,true, true); 
			}
			return saved;
		}
		private bool SaveIncoming(string fileName)
		{
			bool saved = false;
			try
			{
				IncomingTb inTb = new IncomingTb();
				inTb.ownRefNo = appOSer.appHeader.own_refNo;
				inTb.rocNo = appOSer.auth.rocNo;
				inTb.userId = appOSer.auth.userId;
				inTb.fromId = appOSer.sender.fromID;
				inTb.refNo = appOSer.auth.refNo;
				inTb.snrf = appOSer.sender.snrf;
				inTb.agencyName = appOSer.applicant.name;
				inTb.applyOn = appOSer.auth.applyDate;
				// Stamps the local time of receipt on a 12-hour clock with an AM/PM marker.
				inTb.recvOn = DateTime.Now.ToString("dd/MMM/yy hh:mm:ss tt");
				inTb.fileName = fileName;
				inTb.docType = "OS";
				inTb.fileType = "X";
				inTb.status = "P";
				// The last argument is true only for a new booking ("N"); changes and cancels pass
				// false.
				saved = gwSql.SaveIncoming(ref inTb, ref ds, appOSer.appHeader.apply_status == "N" );

				if (!saved)
					errMsg = gwSql.errMsg;
				else
					appOSer.appHeader.own_refNo = inTb.ownRefNo;
			}
			catch (Exception ex)
			{
				errMsg = ex.Source + "\n" + ex.Message;
				saved = false;
			}
			return saved;
		}
		/// <summary>
		/// bUpdate is passed straight to gwSql.SaveOutgoing; SaveOSer passes true.
		/// </summary>
		private bool SaveOutgoing(bool bUpdate)
		{
			bool saved = false;
			try
			{
				OutgoingTb ouTb = new OutgoingTb();
				ouTb.ownRefNo = appOSer.appHeader.own_refNo;
				ouTb.docType = "OS";
				ouTb.fileType = "X";
				// The reply goes back to the sender's own mailbox.
				ouTb.toMailbox = appOSer.sender.fromID;
				ouTb.rocNo = appOSer.auth.rocNo;
				ouTb.userId = appOSer.auth.userId;
				ouTb.refNo = appOSer.auth.refNo;
				ouTb.snrf = appOSer.sender.snrf;
				ouTb.agencyName = appOSer.applicant.name;
				ouTb.fileName = "";
				ouTb.applyOn = appOSer.auth.applyDate;
				ouTb.firstSendOn = "";
				ouTb.retrySendOn = "";
				ouTb.statusRemark = "";
				ouTb.fileGenerated = false;
				// Every queued record starts with retry set to 1 and both sent flags false.
				ouTb.retry = 1;
				ouTb.send = false;
				ouTb.sendErr = false;
				ouTb.ediCoutner = "";
				saved = gwSql.SaveOutgoing(ref ouTb, ref ds, bUpdate);

				if (!saved)
					errMsg = gwSql.errMsg;
			}
			catch (Exception ex)
			{
				errMsg = ex.Source + "\n" + ex.Message;
				saved = false;
			}
			return saved;
		}
		/// <summary>
		/// Builds the same outgoing record as SaveOutgoing but with document type "ACK" and a blank
		/// agency name; SaveIncOSer calls it with false.
		/// </summary>
		private bool SaveAck(bool bUpdate)	// User fill info, this case always AddNew
		{
			bool saved = false;
			try
			{
				OutgoingTb ouTb = new OutgoingTb();
				ouTb.ownRefNo = appOSer.appHeader.own_refNo;
				ouTb.docType = "ACK";
				ouTb.fileType = "X";
				ouTb.toMailbox = appOSer.sender.fromID;
				ouTb.rocNo = appOSer.auth.rocNo;
				ouTb.userId = appOSer.auth.userId;
				ouTb.refNo = appOSer.auth.refNo;
				ouTb.snrf = appOSer.sender.snrf;
				ouTb.agencyName = "";
				ouTb.fileName = "";
				ouTb.applyOn = appOSer.auth.applyDate;
				ouTb.firstSendOn = "";
				ouTb.retrySendOn = "";
				ouTb.statusRemark = "";
				ouTb.fileGenerated = false;
				ouTb.retry = 1;
				ouTb.send = false;
				ouTb.sendErr = false;
				ouTb.ediCoutner = "";
				saved = gwSql.SaveOutgoing(ref ouTb, ref ds, bUpdate);

				if (!saved)
					errMsg = gwSql.errMsg;
			}
			catch (Exception ex)
			{
				errMsg = ex.Source + "\n" + ex.Message;
				saved = false;
			}
			return saved;
		}
		private bool UpdateIncomingStatus()
		{
			bool saved = false;
			try
			{
				// Copies the approval status, for example "A", into the Incoming row for this
				// reference.
				string sql = "Update incoming set status = '" + SqlText(appOSer.appHeader.approve_status) +
					"' where own_refno = '" + SqlText(appOSer.appHeader.own_refNo) + "'";

				saved = PortSqlMethod.sqlEGateway.ExecuteNonQuery(sql);
				if (!saved)
					errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
			}
			catch (Exception ex)
			{
				errMsg = ex.Source + "\n" + ex.Message;
				saved = false;
			}
			return saved;
		}
		private bool UpdateOSerTb()
		{
			bool saved = false;
			try
			{
				// The header is written before the items. Outside SaveIncOSer's transaction, a
				// failed item write leaves the header already stored.
				if (!PortSqlMethod.sqlEGateway.UpdateTable("book_otherSer_hdr", ref gwAdapter.adBookOtherServiceHdr, ref ds))
				{
					errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
					return saved;
				}

				if (!PortSqlMethod.sqlEGateway.UpdateTable("book_otherSer_itm", ref gwAdapter.adBookOtherServiceItm, ref ds))
				{
					errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
					return saved;
				}

				saved = true;
			}
			catch (Exception ex)
			{
				errMsg = ex.Source + "\n" + ex.Message;
				saved = false;
			}
			return saved;
		}
		public bool Delete(String ownRefNo)
		{
			bool bSuccess = false;
			try
			{
				// Runs as two separate statements. If the item delete fails, false is returned
				// after the header rows are already gone.
				string sql = "Delete book_otherSer_hdr where own_refNo = '" + SqlText(ownRefNo) + "'";
				if (!PortSqlMethod.sqlEGateway.ExecuteNonQuery(sql))
				{
					errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
					return bSuccess;
				}
				sql = "Delete book_otherSer_itm where own_refNo = '" + SqlText(ownRefNo) + "'";
				if (!PortSqlMethod.sqlEGateway.ExecuteNonQuery(sql))
				{
					errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
					return bSuccess;
				}
				bSuccess = true;
			}
			catch (Exception ex)
			{
				errMsg = ex.TargetSite + "\n" + ex.Source + "\n" + ex.Message;
				bSuccess = false;
			}
			return bSuccess;
		}

		//// ********** Load & Set Data Action Branches ****************** ////
		public bool GetApplyOSer(string ownRefNo)
		{
			bool loaded = false;
			try
			{
				// Loading keys on the header's reference number, so it is set before LoadOSerTable
				// runs.
				appOSer.appHeader.own_refNo = ownRefNo;
				if (!LoadOSerTable())
					return loaded;

				DataTable tb = ds.Tables["book_otherSer_hdr"];
				if (!readTb.Booking_otherSer_Hdr(ref appOSer, ref tb))
				{
					errMsg = readTb.s_errMsg;
					return loaded;
				}

				tb = ds.Tables["book_otherSer_itm"];
				if (!readTb.Booking_otherSer_Itm(ref appOSer.ServiceLst, ref tb))
				{
					errMsg = readTb.s_errMsg;
					return loaded;
				}

				loaded = true;
			}
			catch (Exception ex)
			{
				errMsg = ex.TargetSite + "\n" + ex.Source + "\n" + ex.Message;
			}
			return loaded;
		}

		public bool LoadOSerTable()
		{
			bool loaded = false;
			try
			{
				// Prepares the header and item adapters before the procedures fill ds.
				// UpdateOSerTb later writes through these same adapters.
				gwAdapter.SetBookOtherServiceAd();

				// Load Book Other Service Hdr based on the stated ownRefNo.
				SqlParameter parm = pSql.MakeParameter("@own_refNo", appOSer.appHeader.own_refNo);
				// Fills the "book_otherSer_hdr" and "book_otherSer_itm" tables in ds;
				// SetOSerValue, GetApplyOSer and UpdateOSerTb look them up by these names.
				if (!pSql.RunProcedure("sp_GetBookOtherSerHdrByRefNo", "book_otherSer_hdr", PortSqlMethod.sqlEGateway.GetConnection, parm, ref ds))
				{
					errMsg = pSql.e_msg;
					return loaded;
				}
				// Load Book Other Service Itm based on the stated ownRefNo.
				parm = pSql.MakeParameter("@own_refNo", appOSer.appHeader.own_refNo);
				if (!pSql.RunProcedure("sp_GetBookOtherSerItmByRefNo", "book_otherSer_itm", PortSqlMethod.sqlEGateway.GetConnection, parm, ref ds))
				{
					errMsg = pSql.e_msg;
					return loaded;
				}

				loaded = true;
			}
			catch (Exception ex)
			{
				errMsg = ex.Source + "\n" + ex.Message;
				loaded = false;
			}
			return loaded;
		}
		public bool SetOSerValue()
		{
			bool set = false;
			try
			{
				DataTable tb = ds.Tables["book_otherSer_hdr"];
				if (!setTb.Booking_OtherSer_Hdr(ref appOSer, ref tb))
				{
					errMsg = setTb.errMsg;
					return set;
				}
				tb = ds.Tables["book_otherSer_itm"];
				// Items are stamped with the header's reference number, so own_refNo must be final
				// before this call.
				if (!setTb.Booking_OtherSer_Itm(ref appOSer.ServiceLst, ref tb, appOSer.appHeader.own_refNo))
				{
					errMsg = setTb.errMsg;
					return set;
				}

				set = true;
			}
			catch (Exception ex)
			{
				errMsg = ex.TargetSite + "\n" + ex.Source + "\n" + ex.Message;
				set = false;
			}
			return set;
		}
		public bool LoadLCBPPSTable()
		{
			bool loaded = false;
			try
			{
				lcbAdp.SetLCBPPSAd();
				// Selects by the first port operation's berth (empty when there is none) and the
				// SCN number, matching the rows that SaveOSer deletes on cancel.
				String sql = "Select * from LCB_PPS where (Berth = '" + 
					SqlText(appOSer.scnInfo.portOprtLst.Count > 0 ? (String)appOSer.scnInfo.portOprtLst.Item(0).berthNo : "") + 
					"') AND (SCN_No = '" + SqlText(appOSer.scnInfo.scnNo) + "')";
				if (!PortSqlMethod.sqlLCB.OpenTable("lcb_pps", sql, ref ds, ref lcbAdp.adPPS))
				{
					errMsg = PortSqlMethod.sqlLCB.GetErrorMsg;
					return loaded;
				}
				loaded = true;
			}
			catch (Exception ex)
			{
				errMsg = ex.Source + "\n" + ex.Message;
				loaded = false;
			}
			return loaded;
		}

		public bool SetLCBPPSValue()
		{
			bool set = false;
			try
			{
				// Reads the table under the name LoadLCBPPSTable gave it, so that method must run
				// first.
				DataTable tb = ds.Tables["lcb_pps"];
				if (!setTb.LCB_PPS(ref appOSer, ref tb))
				{
					errMsg = setTb.errMsg;
					return set;
				}
				set = true;
			}
			catch (Exception ex)
			{
				errMsg = ex.TargetSite + "\n" + ex.Source + "\n" + ex.Message;
				set = false;
			}
			return set;
		}


		/// <summary>
		/// Returns false at the first item dated today or earlier, and also for an empty list,
		/// since bOk starts false. For items dated tomorrow then today, the first sets true and the
		/// second returns false.
		/// </summary>
		public bool CheckItemValidattion(ref OtherSerList osLst)
		{
			bool bOk = false;

			OtherSer _os;
			for (int i=0; i<osLst.Count; i++)
			{
				_os = (OtherSer)osLst[i];
				if (Utility.ConvertStrToDateTime(_os.ReqDate) <= DateTime.Today)
					return bOk;

				bOk = true;
			}
			return bOk;
		}

		/// <summary>
		/// Returns true only when the request may be saved. A service date of today or earlier,
		/// and a change or cancel with no earlier booking for the same reference, ROC number and
		/// user, are reported back through ProcessIncError and return false.
		/// </summary>
		private bool ChkOSerStatus(string fileName)
		{
			bool bOk = false;		//false = do not proceed to save.
			bool bSubmitOk = true;		//false = for ProcessIncError message
			string msg = "";
			string sql = "";
			bool bRecExist = false;
			try
			{
				// An unmatched status falls through with bOk false and bSubmitOk true, so the
				// request is refused without sending an error report.
				switch (appOSer.appHeader.apply_status.ToUpper().Trim())
				{
					case "N":				// New Booking
						if (!CheckItemValidattion(ref appOSer.ServiceLst))
						{
							msg = "Service request date can not less than and equal to today!";
							bSubmitOk = false;
							break;
						}
						bOk = true;
						break;
					case "C":				// Amedment Booking
						// A change is accepted only if an earlier header exists with the same
						// reference, ROC number and user.
						sql = "Select own_refNo from book_otherSer_hdr where (refNo='" + SqlText(appOSer.auth.refNo) + 
							"') and (roc_no='" + SqlText(appOSer.auth.rocNo) + "') and (user_Id='" + SqlText(appOSer.auth.userId) + "') ";
						if (PortSqlMethod.sqlEGateway.RecordExist(sql, ref bRecExist))
						{
							if (bRecExist)
							{	
								if (!CheckItemValidattion(ref appOSer.ServiceLst))
								{
									msg = "Service request date can not less than and equal to today!";
									bSubmitOk = false;
									// This break leaves the whole switch, skipping the bOk
									// assignment.
									break;
								}
								bOk = true;
							}
							else
							{
								msg = "No new Book Other Services application apply before. Request for Changes is ignored.";
								bSubmitOk = false;
							}

						}
						else
						{
							// A failed lookup is not reported to the sender; it only sets errMsg
							// and refuses the save.
							errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
							return bOk;
						}
						break;
					case "X":				// Cancel Booking
						sql = "Select own_refNo from book_otherSer_hdr where (refNo='" + SqlText(appOSer.auth.refNo) + 
							"') and (roc_no='" + SqlText(appOSer.auth.rocNo) + "') and (user_Id='" + SqlText(appOSer.auth.userId) + "')";
						if (PortSqlMethod.sqlEGateway.RecordExist(sql, ref bRecExist))
						{
							if (bRecExist)
							{
								if (!CheckItemValidattion(ref appOSer.ServiceLst))
								{
									msg = "Service request date can not less than and equal to today!";
									bSubmitOk = false;
									break;
								}
								bOk = true;
							}
							else
							{
								msg = "No new Book Other Services application apply before. Request for Cancel is ignored.";
								bSubmitOk = false;
							}

						}
						else
						{
							errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
							return bOk;
						}
						break;
				}
				// Rejected requests are reported back through ProcessIncError; if that report
				// fails, the file is kept in the inbox.
				if (!bSubmitOk)
				{
					ProcessIncError pie =  new ProcessIncError();
					pie.SetErrorClass(appOSer.sender, appOSer.auth, fileName, msg,"OS","");
					if (!pie.Start())
					{
						bDeleteFile = false;
						errMsg = pie.errMsg;
						return bOk;
					}
					// A rejection that was reported still returns false, with errMsg holding the
					// reason sent.
					errMsg = msg;
				}
			}
			catch (Exception ex)
			{
				errMsg = "Error catch at ChkOSerStatus() : " + ex.Source + ", " + ex.Message;
				bOk = false;
			}
			return bOk;
		}
		

	}
}
