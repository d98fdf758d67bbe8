/*
 * Validates, stores and updates gate pass applications. An incoming application is first checked
 * against existing header rows that share its refNo, roc_no and user_Id. If it passes, the
 * incoming record, the header and item rows and an acknowledgement row are all written in one
 * transaction. The other public methods load a stored application by own_refNo, save edits with
 * approval follow-ups, and delete one. All of them share appGP, the DataSet ds, errMsg and
 * bDeleteFile. LoadGPTable must fill ds before SetGPValue, UpdateGPTb or the readers touch its
 * tables.
 */
using System;
using System.Data;
using ra.port.DocClass;


namespace ra.port.eGatewayLib
{
	/// <summary>
	/// Each method returns false on failure and leaves the reason in errMsg rather than throwing.
	/// An instance keeps its state between calls, so the order of calls matters.
	/// </summary>
	public class ProcessGP
	{
		/// <summary>
		/// SaveIncomingGP and SaveGP replace this with the caller's object. GetApplyGP fills the
		/// one already held.
		/// </summary>
		public ApplyGatepass		appGP = new ApplyGatepass();
		eGWSqlMethod				gwSql = new eGWSqlMethod();
		eGatewayAdapter				gwAdapter = new eGatewayAdapter();
		ContainerSqlMethod			Contsql = new ContainerSqlMethod();
		InternalSqlMethod			intSql = new InternalSqlMethod();
		InternalAdapter				intAdapter = new InternalAdapter();
		Read_Table					readTb = new Read_Table();
		Set_Table					setTb = new Set_Table();
		/// <summary>
		/// Holds the "apply_gatepass_hdr" and "apply_gatepass_itm" tables loaded by LoadGPTable. It
		/// also receives the rows staged by the incoming and outgoing saves, which are later pushed
		/// through their adapters.
		/// </summary>
		DataSet						ds = new DataSet();
		/// <summary>
		/// Starts true and is only ever set to false in this class. Once a lookup, store or error
		/// report fails, it stays false for the rest of the instance's life.
		/// </summary>
		public bool					bDeleteFile = true;
		PortSqlMethod			    pSql = new PortSqlMethod();


		public string errMsg="";

		public ProcessGP()
		{
		}
		/// <summary>
		/// Doubles each single quote so the value can sit inside a quoted SQL literal, for example
		/// O'Neil becomes O''Neil. Null gives an empty string.
		/// </summary>
		private static string SqlQuote(string value)
		{
			if(value == null)
				return "";
			return value.Replace("'", "''");
		}
		/// <summary>
		/// The caller's object becomes appGP, so the fields that SaveIncoming changes, such as
		/// own_refNo, are visible to the caller afterwards. An exception caught here sets errMsg
		/// but leaves bDeleteFile unchanged.
		/// </summary>
		public bool SaveIncomingGP(ref ApplyGatepass GP, string fileName)
		{
			bool bResult = false;
			try
			{
				appGP = GP;
				// A rejected request still returns false, but bDeleteFile stays true so the file
				// can be removed. It only becomes false when a lookup, storing or
				// reporting the rejection fails.
				if(!ChkGPStatus(fileName))
					return bResult;
				if(!SaveIncGP(fileName))
				{
					bDeleteFile = false;
					return bResult;
				}
				bResult = true;
			}
			catch(Exception err)
			{
				errMsg = err.TargetSite.Name + "\n" + err.Source + "\n" + err.Message;
				bResult = false;
			}
			return bResult;
		}
		/// <summary>
		/// Stages every row in ds first, then writes them all inside one eGateway transaction, so
		/// the incoming, gate pass and acknowledgement rows are committed together or not at all.
		/// </summary>
		private bool SaveIncGP(string fileName)
		{
			bool bResult = false;
			gwSql.gwAdapter = gwAdapter;
			bool bTransStarted = false;

			// Allocates the "GP" own reference number before anything is stored, because every
			// staged row is keyed by it. This call sits outside the try, so the finally below does
			// not run when it fails.
			if(!gwSql.GetOwnRefNo(ref appGP.appHeader.own_refNo, "GP"))
				return bResult;

			try
			{
				// SaveIncoming may hand back a different own_refNo, which LoadGPTable then uses.
				if(!SaveIncoming(fileName))
					return bResult;
				if(!LoadGPTable())
					return bResult;
				if(!SetGPValue())
					return bResult;
				if(!SaveAck(false))
					return bResult;

				// The transaction begins only after all staging has succeeded. A failure before
				// this point writes nothing through these four adapters.
				PortSqlMethod.sqlEGateway.BeginTrans();
				bTransStarted = true;
				// Attaches the open transaction to the four adapters so that the UpdateTable calls
				// below run inside it. The finally block detaches them again on every path out of
				// the try.
				gwSql.SetSqlTrans(PortSqlMethod.sqlEGateway.GetTransaction, ref gwAdapter.adIncoming,		true, true, true);
				gwSql.SetSqlTrans(PortSqlMethod.sqlEGateway.GetTransaction, ref gwAdapter.adGatePassHdr,	true, true, true);
				gwSql.SetSqlTrans(PortSqlMethod.sqlEGateway.GetTransaction, ref gwAdapter.adGatePassItm,	true, true, true);
				gwSql.SetSqlTrans(PortSqlMethod.sqlEGateway.GetTransaction, ref gwAdapter.adOutgoing,		true, true, true);

				if(!PortSqlMethod.sqlEGateway.UpdateTable("Incoming", ref gwAdapter.adIncoming, ref ds))
				{
					PortSqlMethod.sqlEGateway.RollbackTrans();
					errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
					return bResult;
				}

				if(!UpdateGPTb())
				{
					PortSqlMethod.sqlEGateway.RollbackTrans();
					errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
					return bResult;
				}

				if(!PortSqlMethod.sqlEGateway.UpdateTable("Outgoing", ref gwAdapter.adOutgoing, ref ds))
				{
					PortSqlMethod.sqlEGateway.RollbackTrans();
					errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
					return bResult;
				}

				PortSqlMethod.sqlEGateway.CommitTrans();

				bResult = true;
			}
			catch(Exception err)
			{
				if(bTransStarted)
					PortSqlMethod.sqlEGateway.RollbackTrans();
				// Only an exception gives the allocated reference number back. The failed-update
				// branches above roll back without calling this.
				gwSql.RevertOwnRefNo("GP", ref ds);
				errMsg = err.TargetSite.Name + "\n" + err.Source + "\n" + err.Message;
			}
			finally
			{
				gwSql.RemoveSqlTrans(ref gwAdapter.adIncoming,		true, true, true);
				gwSql.RemoveSqlTrans(ref gwAdapter.adGatePassHdr,	true, true, true);
				gwSql.RemoveSqlTrans(ref gwAdapter.adGatePassItm,	true, true, true);
				gwSql.RemoveSqlTrans(ref gwAdapter.adOutgoing,		true, true, true);
			}
			return bResult;
		}
		/// <summary>
		/// Removes the header rows and then the item rows for ownRefNo. Each runs as its own
		/// statement with no transaction, so if the second one fails, the first has already taken
		/// effect.
		/// </summary>
		public bool Delete(string ownRefNo)
		{
			bool bResult = false;
			try
			{
				string sql = "Delete apply_gatepass_hdr where own_refNo = '" + SqlQuote(ownRefNo) + "'";
				if(!PortSqlMethod.sqlEGateway.ExecuteNonQuery(sql))
				{
					errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
					return bResult;
				}

				sql = "Delete apply_gatepass_itm where own_refNo = '" + SqlQuote(ownRefNo) + "'";
				if(!PortSqlMethod.sqlEGateway.ExecuteNonQuery(sql))
				{
					errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
					return bResult;
				}

				// The approval status is read from the appGP this instance already holds, not from
				// the rows just deleted. An approved pass also has its gatepass job marked 'X' in
				// the container database.
				if(appGP.appHeader.approve_status == "A") 
				{
					// Update job status = 'X'
					sql = "UPDATE gatepass SET JobStatus = 'X'" +
						  "WHERE gatepassno ='" + SqlQuote(appGP.s_eirNo) + "'";
					if(!PortSqlMethod.sqlCont.ExecuteNonQuery(sql))
					{
						errMsg = PortSqlMethod.sqlCont.GetErrorMsg;
						return bResult;
					}
				}
				bResult = true;
			}
			catch(Exception err)
			{
				errMsg = err.TargetSite + "\n" + err.Source + "\n" + err.Message;
				bResult = false;
			}
			return bResult;
		}
		/// <summary>
		/// With bAdd true, a new reference number is issued and empty tables are loaded for it.
		/// With bAdd false, ds must already hold the tables, for example from GetApplyGP, because
		/// SetGPValue reads them directly. None of the steps below share a transaction.
		/// </summary>
		public bool SaveGP(bool bAdd, ref ApplyGatepass app_Gp)
		{
			bool bResult = false;
			try
			{
				appGP = app_Gp;

				if(bAdd)
				{
					if(!gwSql.NewDocRefNo(ref appGP.appHeader.own_refNo, 
						"Select * from apply_gatepass_hdr", "GP"))
					{
						errMsg = gwSql.errMsg;
						return bResult;
					}
					if(!LoadGPTable())
						return bResult;
				}

				if(!SetGPValue())
					return bResult;
				if(!UpdateGPTb())
					return bResult;

				// Only approved applications reach the container system. NEW and CHANGE requests
				// are pushed into the gatepass table, and CANCEL marks its job status 'X'.
				if(appGP.appHeader.approve_status == "A") 
				{
					if((appGP.appHeader.apply_status == "N") || 
						(appGP.appHeader.apply_status == "C")) 
					{
						if(!Contsql.UpdateToPortSysV2GatePass(ref appGP, ref ds))
						{
							errMsg = Contsql.errMsg;
							return bResult;
						}
					}
					if(appGP.appHeader.apply_status == "X")
					{
						// Update job status = 'X'
						string sql = "UPDATE gatepass SET JobStatus = 'X'" +
							"WHERE gatepassno ='" + SqlQuote(app_Gp.s_eirNo) + "'";
						if(!PortSqlMethod.sqlCont.ExecuteNonQuery(sql))
						{
							errMsg = PortSqlMethod.sqlCont.GetErrorMsg;
							return bResult;
						}
					}
				}
				// Any decision other than pending ("P") is written back to the incoming row and
				// queued as an outgoing "GP" reply to the sender.
				if(appGP.appHeader.approve_status != "P")
				{
					if(!UpdateIncomingStatus())
						return bResult;
					if(!SaveOutgoing(true))
						return bResult;
				}

				bResult = true;
			}
			catch(Exception err)
			{
				errMsg = err.TargetSite + "\n" + err.Source + "\n" + err.Message;
			}
			return bResult;
		}
		/// <summary>
		/// Copies the approval status into incoming.status, so approving with "A" sets the incoming
		/// row for that own_refNo to 'A'.
		/// </summary>
		private bool UpdateIncomingStatus()
		{
			bool bResult = false;
			try
			{
				string sql = "Update incoming set status = '" + SqlQuote(appGP.appHeader.approve_status)  +
					"' where own_refno = '" + SqlQuote(appGP.appHeader.own_refNo) + "'";

				bResult = PortSqlMethod.sqlEGateway.ExecuteNonQuery(sql);
				if(!bResult)
					errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
			}
			catch(Exception err)
			{
				errMsg = err.Source + "\n" + err.Message;
				bResult = false;
			}
			return bResult;
		}
		/// <summary>
		/// Builds a pending ("P") incoming "GP" record stamped with the local receive time. The
		/// last argument to gwSql.SaveIncoming is true only for a NEW application.
		/// </summary>
		private bool SaveIncoming(string fileName)
		{
			bool bResult = false;
			try
			{
				IncomingTb incTb = new IncomingTb();
				incTb.ownRefNo		= appGP.appHeader.own_refNo;
				incTb.rocNo			= appGP.authInfo.rocNo;
				incTb.userId		= appGP.authInfo.userId;
				incTb.fromId		= appGP.senderInfo.fromID;
				incTb.refNo			= appGP.authInfo.refNo;
				incTb.snrf			= appGP.senderInfo.snrf;
				incTb.agencyName	= appGP.haulierInfo.Name;
				incTb.applyOn		= appGP.authInfo.applyDate;
				incTb.recvOn		= DateTime.Now.ToString("dd/MMM/yy hh:mm:ss tt");
				incTb.fileName		= fileName; 

				incTb.docType		= "GP";
				incTb.fileType		= "X";
				incTb.status		= "P" ;

				bResult = gwSql.SaveIncoming(ref incTb, ref ds, appGP.appHeader.apply_status=="N"?true:false);
				if(!bResult)
					errMsg = gwSql.errMsg;
				else
					appGP.appHeader.own_refNo = incTb.ownRefNo;
			}
			catch(Exception err)
			{
				errMsg = err.Source + "\n" + err.Message;
				bResult = false;
			}
			return bResult;
		}

		/// <summary>
		/// Queues a "GP" reply row for the sender's mailbox that has not been generated or sent,
		/// with retry set to 1. Its agency name comes from the haulier, unlike SaveAck.
		/// </summary>
		private bool SaveOutgoing(bool bUpdate)
		{
			bool bResult = false;
			try
			{
				OutgoingTb outTb = new OutgoingTb();
				outTb.ownRefNo		= appGP.appHeader.own_refNo;
				outTb.docType		= "GP";
				outTb.fileType		= "X";
				outTb.toMailbox		= appGP.senderInfo.fromID;
				outTb.rocNo			= appGP.authInfo.rocNo;
				outTb.userId		= appGP.authInfo.userId;
				outTb.refNo			= appGP.authInfo.refNo;
				outTb.snrf			= appGP.senderInfo.snrf;
				outTb.agencyName	= appGP.haulierInfo.Name;
				outTb.fileName		= "";
				outTb.applyOn		= appGP.authInfo.applyDate; 
				outTb.firstSendOn	= "";
				outTb.retrySendOn	= "";
				outTb.statusRemark	= "";
				outTb.fileGenerated	= false;
				outTb.retry			= 1;
				outTb.send			= false;
				outTb.sendErr		= false;
				outTb.ediCoutner	= "";

				bResult = gwSql.SaveOutgoing(ref outTb, ref ds, bUpdate);

				if(!bResult)
					errMsg = gwSql.errMsg;
			}
			catch(Exception err)
			{
				errMsg = err.Source + "\n" + err.Message;
				bResult = false;
			}
			return bResult;
		}
		/// <summary>
		/// Builds the same unsent outgoing row as SaveOutgoing, but with document type "ACK" and
		/// the agency name from scnInfo.sa. SaveIncGP passes false to stage a new row.
		/// </summary>
		private bool SaveAck(bool bUpdate)
		{
			bool bResult = false;
			try
			{
				OutgoingTb outTb = new OutgoingTb();
				outTb.ownRefNo		= appGP.appHeader.own_refNo;
				outTb.docType		= "ACK";
				outTb.fileType		= "X";
				outTb.toMailbox		= appGP.senderInfo.fromID;
				outTb.rocNo			= appGP.authInfo.rocNo;
				outTb.userId		= appGP.authInfo.userId;
				outTb.refNo			= appGP.authInfo.refNo;
				outTb.snrf			= appGP.senderInfo.snrf;
				outTb.agencyName	= appGP.scnInfo.sa.name;
				outTb.fileName		= "";
				outTb.applyOn		= appGP.authInfo.applyDate; 
				outTb.firstSendOn	= "";
				outTb.retrySendOn	= "";
				outTb.statusRemark	= "";
				outTb.fileGenerated	= false;
				outTb.retry			= 1;
				outTb.send			= false;
				outTb.sendErr		= false;
				outTb.ediCoutner	= "";

				bResult = gwSql.SaveOutgoing(ref outTb, ref ds, bUpdate);

				if(!bResult)
					errMsg = gwSql.errMsg;
			}
			catch(Exception err)
			{
				errMsg = err.Source + "\n" + err.Message;
				bResult = false;
			}
			return bResult;
		}
		/// <summary>
		/// Pushes the header table before the item table. Inside SaveIncGP this runs under the
		/// shared transaction; from SaveGP it runs without one.
		/// </summary>
		private bool UpdateGPTb()
		{
			bool			bResult= false;
			try
			{
				if(!PortSqlMethod.sqlEGateway.UpdateTable("apply_gatepass_hdr", ref gwAdapter.adGatePassHdr, ref ds))
				{
					errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
					return bResult;
				}
				if(!PortSqlMethod.sqlEGateway.UpdateTable("apply_gatepass_itm", ref gwAdapter.adGatePassItm, ref ds))
				{
					errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
					return bResult;
				}

				bResult = true;
			}
			catch(Exception err)
			{
				errMsg = err.Source + "\n" + err.Message;
				bResult = false;
			}
			return bResult;
		}

		/// <summary>
		/// Returns true only when the request may be stored. A rule rejection sends an error report
		/// through ProcessIncError and returns false with bDeleteFile still true. A failed lookup
		/// or report sets bDeleteFile to false instead. An apply_status other than N, C or X
		/// matches no case, so it returns false with no message and no report.
		/// </summary>
		private bool ChkGPStatus(string fileName)
		{
			bool result = false;
			bool bValid = true;
			string msg = "";
			string sql = "";
			bool bRecordExist = false;

			try
			{
				switch(appGP.appHeader.apply_status.ToUpper().Trim())
				{
					case "N": // NEW
						// SQL treats NULL <> '' as not true, so only rows with a non-empty eir_no
						// that were not rejected block a NEW request.
						sql = "Select eir_no from apply_gatepass_hdr where (refNo='" + SqlQuote(appGP.authInfo.refNo) + 
							"') and (roc_no='" + SqlQuote(appGP.authInfo.rocNo) + 
							"') and (user_Id='" + SqlQuote(appGP.authInfo.userId) + 
							"') and ((eir_no <> '')) and (approve_status <> 'R')";
						if(!PortSqlMethod.sqlEGateway.RecordExist(sql, ref bRecordExist))
						{
							bDeleteFile = false;
							errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
							return result;
						}
						if(bRecordExist) 
						{
							msg = "Gate Pass has been assigned. The NEW application will be ignored.";
							bValid = false;
						}
						else
							result = true;
						break;
					case "C":	//	Changes
						// CHANGE passes only if four checks succeed in turn: some header exists
						// for this refNo/roc_no/user_Id, one of them has an eir_no, one has
						// exactly s_eirNo, and CheckIsDone finds that gatepass still open. Each
						// failed check picks its own rejection message.
						sql = "Select own_refNo from apply_gatepass_hdr where (refNo='" + SqlQuote(appGP.authInfo.refNo) + 
							"') and (roc_no='" + SqlQuote(appGP.authInfo.rocNo) + 
							"') and (user_Id='" + SqlQuote(appGP.authInfo.userId) + "')";
						if(!PortSqlMethod.sqlEGateway.RecordExist(sql, ref bRecordExist))
						{
							bDeleteFile = false;
							errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
							return result;
						}
						else if(bRecordExist)
						{
							// Unlike the NEW check, an empty but non-NULL eir_no counts as
							// assigned here.
							sql = "Select own_refNo from apply_gatepass_hdr where (refNo='" + SqlQuote(appGP.authInfo.refNo) + 
								"') and (roc_no='" + SqlQuote(appGP.authInfo.rocNo) + 
								"') and (user_Id='" + SqlQuote(appGP.authInfo.userId) + 
								"') and (eir_no is not NULL)";
							if(!PortSqlMethod.sqlEGateway.RecordExist(sql, ref bRecordExist))
							{
								bDeleteFile = false;
								errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
								return result;
							}
							else if(bRecordExist)
							{
								sql = "Select own_refNo from apply_gatepass_hdr where (refNo='" + SqlQuote(appGP.authInfo.refNo) + 
									"') and (roc_no='" + SqlQuote(appGP.authInfo.rocNo) + 
									"') and (user_Id='" + SqlQuote(appGP.authInfo.userId) + 
									"') and (eir_no = '" + SqlQuote(appGP.s_eirNo) + "')";
								if(!PortSqlMethod.sqlEGateway.RecordExist(sql, ref bRecordExist))
								{
									bDeleteFile = false;
									errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
									return result;
								}
								else if(bRecordExist)
								{
									// CheckIsDone returns false both for a closed pass and for a
									// failed query. Only the failed query clears bDeleteFile, and
									// that case returns without sending a report.
									if(CheckIsDone(appGP.s_eirNo))
										result = true;
									else if(!bDeleteFile)
										return result;
									else
									{
										msg = "Gate Pass process already done. Request for Changes is ignored.";
										bValid = false;
									}
								}
								else
								{
									msg = "Gate Pass is invalid. Request for Changes is ignored.";
									bValid = false;
								}
							}
							else
							{
								msg = "Gate Pass has not been assigned yet. Request for Changes is ignored.";
								bValid = false;
							}
						}
						else
						{
							msg = "No new Gate Pass application apply before. Request for Changes is ignored.";
							bValid = false;
						}
						break;
					case "X":	//	Cancal
						// CANCEL runs the same chain of checks as CHANGE, with its own messages.
						sql = "Select own_refNo from apply_gatepass_hdr where (refNo='" + SqlQuote(appGP.authInfo.refNo) + 
							"') and (roc_no='" + SqlQuote(appGP.authInfo.rocNo) + 
							"') and (user_Id='" + SqlQuote(appGP.authInfo.userId) + "')";
						if(!PortSqlMethod.sqlEGateway.RecordExist(sql, ref bRecordExist))
						{
							bDeleteFile = false;
							errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
							return result;
						}
						else if(bRecordExist)
						{
							sql = "Select own_refNo from apply_gatepass_hdr where (refNo='" + SqlQuote(appGP.authInfo.refNo) + 
								"') and (roc_no='" + SqlQuote(appGP.authInfo.rocNo) + 
								"') and (user_Id='" + SqlQuote(appGP.authInfo.userId) + 
								"') and (eir_no is not NULL)";
							if(!PortSqlMethod.sqlEGateway.RecordExist(sql, ref bRecordExist))
							{
								bDeleteFile = false;
								errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
								return result;
							}
							else if(bRecordExist)
							{
								sql = "Select own_refNo from apply_gatepass_hdr where (refNo='" + SqlQuote(appGP.authInfo.refNo) + 
									"') and (roc_no='" + SqlQuote(appGP.authInfo.rocNo) + 
									"') and (user_Id='" + SqlQuote(appGP.authInfo.userId) + 
									"') and (eir_no = '" + SqlQuote(appGP.s_eirNo) + "')";
								if(!PortSqlMethod.sqlEGateway.RecordExist(sql, ref bRecordExist))
								{
									bDeleteFile = false;
									errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
									return result;
								}
								else if(bRecordExist)
								{
									if(CheckIsDone(appGP.s_eirNo))
										result = true;
									else if(!bDeleteFile)
										return result;
									else
									{
										msg = "Gate Pass process already done. Request for Cancel is ignored.";
										bValid = false;
									}
								}
								else
								{
									msg = "Gate Pass is invalid. Request for Cancel is ignored.";
									bValid = false;
								}
							}
							else
							{
								msg = "Gate Pass has not been assigned yet. Request for Cancel is ignored.";
								bValid = false;
							}
						}
						else
						{
							msg = "No new Gate Pass application apply before. Request for Cancel is ignored.";
							bValid = false;
						}
						break;
				}

				// After a successful report, errMsg carries the rejection text, so the caller can
				// tell a rejected request apart from a bare false.
				if(!bValid)
				{
					ProcessIncError processErrMail = new ProcessIncError();
					processErrMail.SetErrorClass(appGP.senderInfo, appGP.authInfo, fileName, msg, "GP", appGP.scnInfo.sa.name);
					// If the report cannot be sent, the file is kept and the report's own error
					// replaces the rejection text.
					if(!processErrMail.Start())
					{
						bDeleteFile = false;
						errMsg = processErrMail.errMsg;
						return result;
					}
					else
						errMsg = msg;
				}
			}
			catch(Exception err)
			{
				errMsg = "Error catch at ChkGPStatus() : " + err.Source + ", " + err.Message;
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Returns true when the gatepass row exists with checkedin = '0', meaning the pass is
		/// still open. A query failure also returns false, but keeps the file (bDeleteFile false)
		/// with the reason in errMsg.
		/// </summary>
		public bool CheckIsDone(string gatepassno)
		{
			bool result = false;
			bool bRecExist = false;
			string sql = "Select gatepassno from gatepass where (gatepassno='" + SqlQuote(gatepassno) + 
					"') and (checkedin = '0')";
			
			if(PortSqlMethod.sqlCont.RecordExist(sql, ref bRecExist))
			{ 
				// A query that succeeds but finds no open row leaves the result false and
				// bDeleteFile unchanged.
				if(bRecExist) result = true;
			}
			else
			{
				bDeleteFile = false;
				errMsg = PortSqlMethod.sqlCont.GetErrorMsg;
			}
			
			return result;
		}

		/// <summary>
		/// Loads the stored application for ownRefNo into appGP's header and contpartLst. ds stays
		/// loaded afterwards, ready for SaveGP(false).
		/// </summary>
		public bool GetApplyGP(string ownRefNo)
		{
			bool bResult = false;
			try
			{
				appGP.appHeader.own_refNo = ownRefNo;

				if(!LoadGPTable())
					return bResult;

				DataTable dt		= ds.Tables["apply_gatepass_hdr"];
				if(!readTb.Apply_Gatepass_Hdr(ref appGP, ref dt))
				{
					errMsg = readTb.s_errMsg;
					return bResult;
				}
									 
				dt		= ds.Tables["apply_gatepass_itm"];
				if(!readTb.Apply_Gatepass_Itm(ref appGP.contpartLst, ref dt))
				{
					errMsg = readTb.s_errMsg;
					return bResult;
				}
				bResult = true;
			}
			catch(Exception err)
			{
				errMsg = err.TargetSite + "\n" + err.Source + "\n" + err.Message;
				bResult = false;
			}
			return bResult;
		}
		/// <summary>
		/// Prepares the gate pass adapters and then fills ds by own_refNo through two stored
		/// procedures. The second procedure runs only if the first succeeds.
		/// </summary>
		public bool LoadGPTable()
		{
			bool bResult = false;
			try
			{
				gwAdapter.SetApplyGatePassAd();

				System.Data.SqlClient.SqlParameter sqlparam = pSql.MakeParameter("@own_refNo", appGP.appHeader.own_refNo);
				if(!pSql.RunProcedure("sp_GetApplyGatepassHdrByRefNo", "apply_gatepass_hdr", PortSqlMethod.sqlEGateway.GetConnection, sqlparam, ref ds))
				{
					errMsg = pSql.e_msg;
					return bResult;
				}
				
				sqlparam = pSql.MakeParameter("@own_refNo", appGP.appHeader.own_refNo);
				if(!pSql.RunProcedure("sp_GetApplyGatepassItmByRefNo", "apply_gatepass_itm", PortSqlMethod.sqlEGateway.GetConnection, sqlparam, ref ds))
				{
					errMsg = pSql.e_msg;
					return bResult;
				}
				
				bResult = true;
			}
			catch(Exception err)
			{
				errMsg = err.Source + "\n" + err.Message;
				bResult = false;
			}
			return bResult;
		}
		
		/// <summary>
		/// Copies appGP into the loaded tables and stamps each item with own_refNo. Nothing reaches
		/// the database until UpdateGPTb pushes these tables.
		/// </summary>
		public bool SetGPValue()
		{
			bool bResult = false;
			try
			{
				DataTable dt		= ds.Tables["apply_gatepass_hdr"];
				if(!setTb.Apply_Gatepass_Hdr(ref appGP, ref dt))
				{
					errMsg = setTb.errMsg;
					return bResult;
				}									 
				dt		= ds.Tables["apply_gatepass_itm"];
				if(!setTb.Apply_Gatepass_Itm(ref appGP.contpartLst, ref dt, appGP.appHeader.own_refNo))
				{
					errMsg = setTb.errMsg;
					return bResult;
				}
				
				bResult = true;
			}
			catch(Exception err)
			{
				errMsg = err.TargetSite + "\n" + err.Source + "\n" + err.Message;
				bResult = false;
			}
			return bResult;
		}
	}
}
