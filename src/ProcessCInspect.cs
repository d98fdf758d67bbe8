/*
 * Saves, loads and deletes container inspection applications, both for requests that arrive as
 * files and for applications edited in code. For an incoming file, SaveIncomingCInspect first
 * checks the apply status against existing header rows, then assigns an own reference number. It
 * stages the incoming row, header, items, one detail table and an acknowledgement row in the
 * shared DataSet, and writes them all inside one transaction. Each step picks its detail table
 * with the same switch on Req_Type (CI, PC, FU, TC, WM), so the table name, adapter, reader and
 * setter for a type must stay matched in every method. Failures return false and leave their text
 * in errMsg, while bDeleteFile tells the caller whether the incoming file may be removed.
 */
using System;
using System.Windows;
using System.Data;
using ra.port.DocClass;

namespace ra.port.eGatewayLib
{
	public class ProcessCInspect
	{
		/// <summary>
		/// The application being worked on; every SQL filter, setter and reader takes own_refNo and
		/// Req_Type from it, so it must be set before LoadCInspectTable, SetCInspectValue or Delete
		/// runs.
		/// </summary>
		public ApplyContInspection appCInspect = new ApplyContInspection();
		private eGWSqlMethod gwSql = new eGWSqlMethod();
		/// <summary>
		/// Holds the adapters for each table; LoadCInspectTable fills the inspection adapters, and
		/// UpdateCInspectTb and the transaction code later reuse those same adapters to write back.
		/// </summary>
		private eGatewayAdapter gwAdapter = new eGatewayAdapter();
		private InternalSqlMethod intSql = new InternalSqlMethod();
		private InternalAdapter intAdapter = new InternalAdapter();
		private Read_Table readTb = new Read_Table();
		private Set_Table setTb = new Set_Table();
		/// <summary>
		/// The single DataSet that every load, set and update works on; tables are looked up by
		/// name, so the names passed to OpenTable must match the names used in GetApplyCInspect,
		/// SetCInspectValue and UpdateCInspectTb.
		/// </summary>
		private DataSet ds = new DataSet();

		/// <summary>
		/// Starts true and is only ever set to false in this class, so once an instance clears it,
		/// it stays cleared for later calls.
		/// </summary>
		public bool bDeleteFile = true;
		/// <summary>
		/// Holds the text of the last failure; a successful call does not reset it.
		/// </summary>
		public string errMsg = "";

		public ProcessCInspect()
		{
		}

		/// <summary>
		/// Doubles single quotes so a value can sit inside a '...' SQL literal, and turns null into
		/// an empty string; for example AB'C becomes AB''C.
		/// </summary>
		private static string SqlText(string value)
		{
			return value == null ? "" : value.Replace("'", "''");
		}

		/// <summary>
		/// Entry point for an application read from an incoming file; returns true only when the
		/// status check and the transactional save both succeed. A false return from the status
		/// check can be a refused change or cancel, which has already been logged, or a failed
		/// lookup.
		/// </summary>
		public bool SaveIncomingCInspect(ref ApplyContInspection CI, string fileName)
		{
			bool bFind = false;
			try
			{
				this.appCInspect = CI;
				// A refused request does not clear bDeleteFile. A failed lookup or save does
				// clear it, so the incoming file is kept for another attempt.
				if (this.ChkCInspectStatus(fileName) == false)
					return bFind;
				if (this.SaveIncCInspect(fileName) == false)
				{
					bDeleteFile = false;
					return bFind;
				}
				bFind = true;
			}
			catch(Exception ex)
			{
				// This catch leaves bDeleteFile unchanged and only records the exception text.
				errMsg = ex.TargetSite.Name + "\n" + ex.Source + "\n" + ex.Message;
				bFind = false;
			}
			return bFind;
		}
		
		
		/// <summary>
		/// Decides whether the request may go on. N always passes; C and X pass only when a header
		/// with the same refNo, roc_no and user_Id already exists. Any other status leaves bFind
		/// false and bTransfer true, so the method returns false with no error record and no
		/// message. For example, " c " becomes "C" after ToUpper and Trim, and then needs a
		/// matching header.
		/// </summary>
		private bool ChkCInspectStatus(string fileName)
		{
			bool bFind = false;
			// A false value marks a refused request, which is recorded as an error document, as
			// opposed to a database failure, which is reported only through errMsg.
			bool bTransfer = true;
			string msg = "";
			string sql;
			bool bExist = false;
			try
			{
				switch (appCInspect.appHeader.apply_status.ToUpper().Trim())
				{
					case "N":	//new
						bFind = true;
						break;
					case "C":	//changes
                        // Only whether a row exists matters; the selected column is never read.
                        sql = "Select own_refNo from apply_cont_inspect_hdr where (refNo='" + SqlText(appCInspect.authInfo.refNo) + "') and (roc_no='" +
                            SqlText(appCInspect.authInfo.rocNo) + "') and (user_Id='" + SqlText(appCInspect.authInfo.userId) + "')";
                        // A false return means the query itself failed; whether a row was found
                        // comes back through bExist.
                        if (PortSqlMethod.sqlEGateway.RecordExist(sql, ref bExist) == false)
						{
							bDeleteFile = false;
							errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
							return bFind;
						}
						else
						{
							if (bExist == true)
								bFind = true;
							else
							{
								msg = "No new Container Inspection application apply before. Request for Changes is ignored.";
								bTransfer = false;
							}
						}
						break;

					case "X":	//cancel
                        sql = "Select own_refNo from apply_cont_inspect_hdr where (refNo='" + SqlText(appCInspect.authInfo.refNo) + "') and (roc_no='" +
                            SqlText(appCInspect.authInfo.rocNo) + "') and (user_Id='" + SqlText(appCInspect.authInfo.userId) + "')";
                        if (PortSqlMethod.sqlEGateway.RecordExist(sql, ref bExist) == false)
						{
							bDeleteFile = false;
							errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
							return bFind;
						}
						else
						{
							if (bExist == true)
								bFind = true;
							else
							{
								msg = "No new Container Inspection application apply before. Request for Cancel is ignored.";
								bTransfer = false;
							}
						}
						break;
				}
				// A refused change or cancel is handed to ProcessIncError with the file name and
				// the "CI" type. If that hand-off fails, the file is kept; if it succeeds, errMsg
				// carries the refusal text while the method still returns false.
				if (bTransfer == false)
				{
					ProcessIncError prcError = new ProcessIncError();
					prcError.SetErrorClass(appCInspect.senderInfo, appCInspect.authInfo, fileName, msg, "CI", appCInspect.sa.name);
					if (prcError.Start() == false)
					{
						this.bDeleteFile = false;
						errMsg = prcError.errMsg;
						return bFind;
					}
					errMsg = msg;
				}
			}
			catch (Exception ex)
			{
				// An exception here leaves bDeleteFile untouched.
				errMsg = "Error catch at ChkCInspectStatus() : " + ex.Source + ", " + ex.Message;
				bFind = false;
			}
			return bFind;
		}
		/// <summary>
		/// Takes an own reference number first, then stages everything in ds in order: the incoming
		/// row (which may replace own_refNo), the loaded tables, the values and the
		/// acknowledgement. Nothing is written until the transaction starts. After that, incoming,
		/// the inspection tables and outgoing are updated in that order, and any failure rolls all
		/// of them back.
		/// </summary>
		private bool SaveIncCInspect(string fileName)
		{
			bool retValue = false;
			bool bTrans = false;
            // Hands this instance's adapter set to gwSql before GetOwnRefNo and the later gwSql
            // calls use it.
            gwSql.gwAdapter = gwAdapter;
            // This call sits outside the try block, so an exception from it reaches the catch in
            // SaveIncomingCInspect, and RevertOwnRefNo is not called for it.
            if (gwSql.GetOwnRefNo(ref appCInspect.appHeader.own_refNo, "CI") == false)
                return retValue;
			try
			{
				if (this.SaveIncoming(fileName) == false)
					return retValue;
				if (this.LoadCInspectTable() == false)
					return retValue;
				if (this.SetCInspectValue() == false)
					return retValue;
                // The acknowledgement is staged under the same own reference number with docType
                // ACK, and it is written with the Outgoing update inside the transaction.
                if (this.SaveAck(false) == false)
                    return retValue;

				// bTrans is set right after BeginTrans so that the catch rolls back only when a
				// transaction was actually opened.
				PortSqlMethod.sqlEGateway.BeginTrans();
				bTrans = true;
				// Every adapter that is written below must be enlisted first. Req_Type picks which
				// detail adapter joins; an unknown type enlists none, and UpdateCInspectTb then
				// writes only the header and items.
				gwSql.SetSqlTrans(PortSqlMethod.sqlEGateway.GetTransaction, ref gwAdapter.adIncoming,true,true,true);
				gwSql.SetSqlTrans(PortSqlMethod.sqlEGateway.GetTransaction, ref gwAdapter.adContInspectHdr,true,true,true);
				gwSql.SetSqlTrans(PortSqlMethod.sqlEGateway.GetTransaction, ref gwAdapter.adContInspectItm,true,true,true);
				gwSql.SetSqlTrans(PortSqlMethod.sqlEGateway.GetTransaction, ref gwAdapter.adOutgoing,true,true,true);
				switch (appCInspect.Req_Type)
				{
					case "CI":
						gwSql.SetSqlTrans(PortSqlMethod.sqlEGateway.GetTransaction, ref gwAdapter.adContInspectOpen,true,true,true);
						break;
					case "PC":
						gwSql.SetSqlTrans(PortSqlMethod.sqlEGateway.GetTransaction, ref gwAdapter.adContInspectPretrip,true,true,true);
						break;
					case "FU":
						gwSql.SetSqlTrans(PortSqlMethod.sqlEGateway.GetTransaction, ref gwAdapter.adContInspectFumigation,true,true,true);
						break;
					case "TC":
						gwSql.SetSqlTrans(PortSqlMethod.sqlEGateway.GetTransaction, ref gwAdapter.adContInspectTransfer,true,true,true);
						break;
					case "WM":
						gwSql.SetSqlTrans(PortSqlMethod.sqlEGateway.GetTransaction, ref gwAdapter.adContInspectWeight,true,true,true);
						break;
				}
				// Writes go in this order: incoming, then header, items and detail, then outgoing,
				// which holds the ack row. Each failure rolls back the whole set before returning.
				if (PortSqlMethod.sqlEGateway.UpdateTable("Incoming",ref gwAdapter.adIncoming,ref ds) ==false)
				{
					PortSqlMethod.sqlEGateway.RollbackTrans();
					errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
					return retValue;
				}
				if (this.UpdateCInspectTb(this.appCInspect.Req_Type) == false)
				{
					PortSqlMethod.sqlEGateway.RollbackTrans();
					errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
					return retValue;
				}
				if (PortSqlMethod.sqlEGateway.UpdateTable("Outgoing",ref gwAdapter.adOutgoing,ref ds) ==false)
				{
					PortSqlMethod.sqlEGateway.RollbackTrans();
					errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
					return retValue;
				}
				PortSqlMethod.sqlEGateway.CommitTrans();
				retValue = true;
			}
			catch(Exception ex)
			{
                // Only this exception path calls RevertOwnRefNo; the false returns above do not.
                if (bTrans)
                    PortSqlMethod.sqlEGateway.RollbackTrans();
                gwSql.RevertOwnRefNo("CI", ref ds);
                errMsg = ex.TargetSite.Name + "\n" + ex.Source + "\n" + ex.Message;
			}
			finally
			{
				// Runs on every exit from the try block, including the early returns before
				// BeginTrans. It detaches the same adapters that were enlisted, chosen by the same
				// Req_Type switch.
				gwSql.RemoveSqlTrans(ref gwAdapter.adIncoming,true,true,true);
				gwSql.RemoveSqlTrans(ref gwAdapter.adContInspectHdr,true,true,true);
				gwSql.RemoveSqlTrans(ref gwAdapter.adContInspectItm,true,true,true);
				gwSql.RemoveSqlTrans(ref gwAdapter.adOutgoing,true,true,true);
				switch (appCInspect.Req_Type)
				{
					case "CI":
						gwSql.RemoveSqlTrans(ref gwAdapter.adContInspectOpen,true,true,true);
						break;
					case "PC":
						gwSql.RemoveSqlTrans(ref gwAdapter.adContInspectPretrip,true,true,true);
						break;
					case "FU":
						gwSql.RemoveSqlTrans(ref gwAdapter.adContInspectFumigation,true,true,true);
						break;
					case "TC":
						gwSql.RemoveSqlTrans(ref gwAdapter.adContInspectTransfer,true,true,true);
						break;
					case "WM":
						gwSql.RemoveSqlTrans(ref gwAdapter.adContInspectWeight,true,true,true);
						break;
				}
			}
			return retValue;
		}
		/// <summary>
		/// Deletes the detail rows first, then the items, then the header, so child rows go before
		/// their header. The detail table comes from appCInspect.Req_Type, not from the stored
		/// header, so Req_Type must be set beforehand, for example by LoadCInspectTable. The three
		/// statements run separately with no transaction opened here, and a failure stops at that
		/// step.
		/// </summary>
		public bool Delete(string ownRefNo)
		{
			bool bSuccess = false;

			try
			{
				string sql = "";
				switch(appCInspect.Req_Type)
				{
					case "CI":
						sql = "Delete apply_cont_inspect_open where own_refNo = '" + SqlText(ownRefNo) + "'";
						break;
					case "PC":
						sql = "Delete apply_cont_inspect_pretrip where own_refNo = '" + SqlText(ownRefNo) + "'";
						break;
					case "FU":
						sql = "Delete apply_cont_inspect_fumigate where own_refNo = '" + SqlText(ownRefNo) + "'";
						break;
					case "TC":
						sql = "Delete apply_cont_inspect_transfer where own_refNo = '" + SqlText(ownRefNo) + "'";
						break;
					case "WM":
						sql = "Delete apply_cont_inspect_weight where own_refNo = '" + SqlText(ownRefNo) + "'";
						break;

				}
				if (PortSqlMethod.sqlEGateway.ExecuteNonQuery(sql) ==false)
				{
					this.errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
					return bSuccess;
				}
				
				sql = "Delete apply_cont_inspect_itm where own_refNo = '" + SqlText(ownRefNo) + "'";
				if (PortSqlMethod.sqlEGateway.ExecuteNonQuery(sql) ==false)
				{
					this.errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
					return bSuccess;
				}

				sql = "Delete apply_cont_inspect_hdr where own_refNo = '" + SqlText(ownRefNo) + "'";
				if (PortSqlMethod.sqlEGateway.ExecuteNonQuery(sql) ==false)
				{
					this.errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
					return bSuccess;
				}
				bSuccess = true;
			}
			catch(Exception ex)
			{
				this.errMsg = ex.TargetSite + "\n" + ex.Source + "\n" + ex.Message;
				bSuccess = false;
			}
			return bSuccess;
		}


		/// <summary>
		/// Saves an application edited in code. With bAdd set, it takes a new own reference number
		/// through NewDocRefNo and loads tables for it; without bAdd, ds must already hold the
		/// tables from LoadCInspectTable or GetApplyCInspect. The writes here run without a
		/// transaction of their own.
		/// </summary>
		public bool SaveCInspect(bool bAdd, ref ApplyContInspection appCI)
		{
			bool retValue = false;
			try
			{
				this.appCInspect = appCI;
				if (bAdd)
				{
                    if (gwSql.NewDocRefNo(ref  appCInspect.appHeader.own_refNo, "Select * from apply_cont_inspect_hdr", "CI") == false)
					{
						this.errMsg = gwSql.errMsg;
						return retValue;
					}
					// When the header query finds no row for the new number, Req_Type keeps the
					// value supplied in appCI, and that value chooses the detail table.
					if (this.LoadCInspectTable() == false)
						return retValue;
				}
				if (this.SetCInspectValue() == false)
					return retValue;
                if (this.UpdateCInspectTb(appCI.Req_Type) == false)
                    return retValue;
				// "P" is the status SaveIncoming gives new incoming rows. Any other approve_status
				// is copied into the incoming row, and a CI reply is staged for the sender.
				if (appCInspect.appHeader.approve_status != "P")
				{
					if (this.UpdateIncomingStatus() == false)
						return retValue;
					if (this.SaveOutgoing(true) == false)
						return retValue;
				}
				
				retValue = true;
			}
			catch(Exception ex)
			{
				errMsg = ex.TargetSite + "\n" + ex.Source + "\n" + ex.Message;
			}
			return retValue;
		}
		
		/// <summary>
		/// Sets the incoming row's status straight from the header's approve_status with one SQL
		/// statement keyed by own_refno, run at once rather than staged in ds.
		/// </summary>
		private bool UpdateIncomingStatus()
		{
			bool bSuccess = false;
			try
			{
				string sql = "Update incoming set status = '" + SqlText(appCInspect.appHeader.approve_status) +
					"' where own_refno = '" + SqlText(appCInspect.appHeader.own_refNo) + "'";
				bSuccess = PortSqlMethod.sqlEGateway.ExecuteNonQuery(sql);
				if (bSuccess ==false)
                    errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
			}
			catch (Exception ex)
			{
				this.errMsg = ex.Source + "\n" + ex.Message;
				bSuccess = false;
			}
			return bSuccess;
		}

		/// <summary>
		/// Builds the incoming record for the received file with docType CI, fileType X and status
		/// P. The receive time is formatted with a two-digit day, abbreviated month name, two-digit
		/// year and a 12-hour clock with AM/PM, using the current culture.
		/// </summary>
		private bool SaveIncoming(string fileName)
		{
			bool retValue = false;
			try
			{
				IncomingTb incoming = new IncomingTb();
				incoming.ownRefNo = appCInspect.appHeader.own_refNo;
				incoming.rocNo = appCInspect.authInfo.rocNo;
				incoming.userId = appCInspect.authInfo.userId;
				incoming.fromId = appCInspect.senderInfo.fromID;
				incoming.refNo = appCInspect.authInfo.refNo;
				incoming.snrf = appCInspect.senderInfo.snrf;
				incoming.agencyName = appCInspect.sa.name;
				incoming.applyOn = appCInspect.authInfo.applyDate;
				incoming.recvOn = DateTime.Now.ToString("dd/MMM/yy hh:mm:ss tt");
				incoming.fileName = fileName;
				incoming.docType = "CI";
                incoming.fileType = "X";
                incoming.status = "P";
                // The last argument is true only when apply_status is exactly "N"; unlike
                // ChkCInspectStatus, there is no ToUpper or Trim here.
                retValue = gwSql.SaveIncoming(ref incoming, ref this.ds, (this.appCInspect.appHeader.apply_status == "N" ? true : false));
				if (retValue == false)
					errMsg = gwSql.errMsg;
				else
				{
					// SetCInspectValue and SaveAck later read own_refNo, so whatever value gwSql
					// leaves in incoming.ownRefNo becomes the key for every staged row.
					appCInspect.appHeader.own_refNo = incoming.ownRefNo;
				}
			}
			catch (Exception ex)
			{
				this.errMsg = ex.Source + "\n" + ex.Message;
				retValue = false;
			}
			return retValue;
		}
		/// <summary>
		/// Loads the stored application for ownRefNo into appCInspect. The detail table is read by
		/// the Request_type argument, while LoadCInspectTable opens it by the stored req_type, so
		/// the two must agree for the table to be present in ds.
		/// </summary>
		public bool GetApplyCInspect(string ownRefNo, string Request_type)
		{
			bool retValue = false;
			try
			{
				this.appCInspect.appHeader.own_refNo = ownRefNo;
				if (this.LoadCInspectTable() ==false)
					return retValue;
				
				DataTable dt = ds.Tables["apply_cont_inspect_hdr"];
				if (this.readTb.Apply_ContInspection_Hdr(ref appCInspect,ref dt) == false)
				{
					this.errMsg = readTb.s_errMsg;
					return retValue;
				}
				dt = ds.Tables["apply_cont_inspect_itm"];
				if (this.readTb.Apply_ContInspection_Itm(ref this.appCInspect.contLst,ref dt) == false)
				{
					this.errMsg = readTb.s_errMsg;
					return retValue;
				}
				switch (Request_type)
				{
					case "CI":
						dt = ds.Tables["apply_cont_inspect_open"];
						if (this.readTb.Apply_ContInspection_Open(ref this.appCInspect,ref dt) == false)
						{
							this.errMsg = readTb.s_errMsg;
							return retValue;
						}
						break;
					case "PC":
						dt = ds.Tables["apply_cont_inspect_pretrip"];
						if (this.readTb.Apply_ContInspection_Pretrip(ref this.appCInspect,ref dt) == false)
						{
							this.errMsg = readTb.s_errMsg;
							return retValue;
						}
						break;
					case "FU":
						dt = ds.Tables["apply_cont_inspect_fumigate"];
						if (this.readTb.Apply_ContInspection_Fumigation(ref this.appCInspect,ref dt) == false)
						{
							this.errMsg = readTb.s_errMsg;
							return retValue;
						}
						break;
					case "TC":
						dt = ds.Tables["apply_cont_inspect_transfer"];
						if (this.readTb.Apply_ContInspection_Transfer(ref this.appCInspect,ref dt) == false)
						{
							this.errMsg = readTb.s_errMsg;
							return retValue;
						}
						break;

					case "WM":
						dt = ds.Tables["apply_cont_inspect_weight"];
						if (this.readTb.Apply_ContInspection_Weight(ref this.appCInspect,ref dt) == false)
						{
							this.errMsg = readTb.s_errMsg;
							return retValue;
						}
						break;
				}
				retValue = true;
			}
			catch(Exception ex)
			{
				errMsg = ex.TargetSite + "\n" + ex.Source + "\n" + ex.Message;
			}
			return retValue;
		}		
		/// <summary>
		/// Prepares the inspection adapters, then opens the header, items and one detail table for
		/// the current own_refNo into ds. The same adapters are later used to write changes back.
		/// An unknown Req_Type loads no detail table and still returns true.
		/// </summary>
		public bool LoadCInspectTable()
		{
			bool bSuccess = false;
			try
			{
				string tbName;
				gwAdapter.SetContInspectAd();
				tbName = "apply_cont_inspect_hdr";
				string sql = "Select * from " + tbName + " where own_refNo = '" + SqlText(appCInspect.appHeader.own_refNo) + "'";
				if (PortSqlMethod.sqlEGateway.OpenTable(tbName, sql, ref this.ds, ref gwAdapter.adContInspectHdr) ==false)
				{
					this.errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
					return bSuccess;
				}
				tbName = "apply_cont_inspect_itm";
				sql = "Select * from " + tbName + " where own_refNo = '" + SqlText(appCInspect.appHeader.own_refNo) + "'";
				if (PortSqlMethod.sqlEGateway.OpenTable(tbName, sql, ref this.ds, ref gwAdapter.adContInspectItm) ==false)
				{
					this.errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
					return bSuccess;
				}
				// When a header row exists, its stored req_type overrides appCInspect.Req_Type;
				// for example, a stored "FU" opens apply_cont_inspect_fumigate through
				// adContInspectFumigation.
				if (this.ds.Tables["apply_cont_inspect_hdr"].Rows.Count != 0)
					this.appCInspect.Req_Type = this.ds.Tables["apply_cont_inspect_hdr"].Rows[0]["req_type"].ToString();
				switch (appCInspect.Req_Type)
				{
					case "CI":
						tbName = "apply_cont_inspect_open";
						sql = "Select * from " + tbName + " where own_refNo = '" + SqlText(appCInspect.appHeader.own_refNo) + "'";
						if (PortSqlMethod.sqlEGateway.OpenTable(tbName, sql, ref this.ds, ref gwAdapter.adContInspectOpen) ==false)
						{
							this.errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
							return bSuccess;
						}
						break;
					case "PC":
						tbName = "apply_cont_inspect_pretrip";
						sql = "Select * from " + tbName + " where own_refNo = '" + SqlText(appCInspect.appHeader.own_refNo) + "'";
						if (PortSqlMethod.sqlEGateway.OpenTable(tbName, sql, ref this.ds, ref gwAdapter.adContInspectPretrip) ==false)
						{
							this.errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
							return bSuccess;
						}
						break;
					case "FU":
						tbName = "apply_cont_inspect_fumigate";
						sql = "Select * from " + tbName + " where own_refNo = '" + SqlText(appCInspect.appHeader.own_refNo) + "'";
						if (PortSqlMethod.sqlEGateway.OpenTable(tbName, sql, ref this.ds, ref gwAdapter.adContInspectFumigation) ==false)
						{
							this.errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
							return bSuccess;
						}
						break;
					case "TC":
						tbName = "apply_cont_inspect_transfer";
						sql = "Select * from " + tbName + " where own_refNo = '" + SqlText(appCInspect.appHeader.own_refNo) + "'";
						if (PortSqlMethod.sqlEGateway.OpenTable(tbName, sql, ref this.ds, ref gwAdapter.adContInspectTransfer) ==false)
						{
							this.errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
							return bSuccess;
						}
						break;
					case "WM":
						tbName = "apply_cont_inspect_weight";
						sql = "Select * from " + tbName + " where own_refNo = '" + SqlText(appCInspect.appHeader.own_refNo) + "'";
						if (PortSqlMethod.sqlEGateway.OpenTable(tbName, sql, ref this.ds, ref gwAdapter.adContInspectWeight) ==false)
						{
							this.errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
							return bSuccess;
						}
						break;

				}
				bSuccess = true;
			}
			catch (Exception ex)
			{
				errMsg = ex.Source + "\n" + ex.Message;
				bSuccess = false;
			}
			return bSuccess;
		}
		
		/// <summary>
		/// Copies appCInspect into the ds rows through Set_Table. The items and detail rows receive
		/// own_refNo explicitly so they carry the header's key. The tables must already be loaded,
		/// and an unknown Req_Type fills only the header and items.
		/// </summary>
		public bool SetCInspectValue()
		{
			bool retValue = false;

			try
			{
				DataTable dt = ds.Tables["apply_cont_inspect_hdr"];
				if (this.setTb.Apply_ContInspection_Hdr(ref this.appCInspect,ref dt) == false)
				{
					this.errMsg = setTb.errMsg;
					return retValue;
				}
				dt = ds.Tables["apply_cont_inspect_itm"];
				if (this.setTb.Apply_ContInspection_Itm(ref this.appCInspect.contLst,ref dt,appCInspect.appHeader.own_refNo) == false)
				{
					this.errMsg = setTb.errMsg;
					return retValue;
				}
				switch (appCInspect.Req_Type)
				{
					case "CI":
						dt = ds.Tables["apply_cont_inspect_open"];
						if (this.setTb.Apply_ContInspection_Open(ref this.appCInspect,ref dt, appCInspect.appHeader.own_refNo) == false)
						{
							this.errMsg = setTb.errMsg;
							return retValue;
						}
						break;
					case "PC":
						dt = ds.Tables["apply_cont_inspect_pretrip"];
						if (this.setTb.Apply_ContInspection_Pretrip(ref this.appCInspect,ref dt, appCInspect.appHeader.own_refNo) == false)
						{
							this.errMsg = setTb.errMsg;
							return retValue;
						}
						break;
					case "FU":
						dt = ds.Tables["apply_cont_inspect_fumigate"];
						if (this.setTb.Apply_ContInspection_Fumigation(ref this.appCInspect,ref dt, appCInspect.appHeader.own_refNo) == false)
						{
							this.errMsg = setTb.errMsg;
							return retValue;
						}
						break;
					case "TC":
						dt = ds.Tables["apply_cont_inspect_transfer"];
						if (this.setTb.Apply_ContInspection_Transfer(ref this.appCInspect,ref dt, appCInspect.appHeader.own_refNo) == false)
						{
							this.errMsg = setTb.errMsg;
							return retValue;
						}
						break;
					case "WM":
						dt = ds.Tables["apply_cont_inspect_weight"];
						if (this.setTb.Apply_ContInspection_Weight(ref this.appCInspect,ref dt, appCInspect.appHeader.own_refNo) == false)
						{
							this.errMsg = setTb.errMsg;
							return retValue;
						}
						break;
				}
				retValue = true;
			}
			catch(Exception ex)
			{
				errMsg = ex.TargetSite + "\n" + ex.Source + "\n" + ex.Message;
				retValue = false;
			}
			return retValue;
		}
		/// <summary>
		/// Stages a CI reply row addressed to the sender's fromID mailbox, with no file generated
		/// yet, retry set to 1 and not yet sent. It differs from SaveAck only in docType.
		/// </summary>
		private bool SaveOutgoing(bool bUpdate)
		{
			bool retValue = false;
			try
			{
				OutgoingTb outgoingTb = new OutgoingTb();

				outgoingTb.ownRefNo = this.appCInspect.appHeader.own_refNo;
				outgoingTb.docType = "CI";
				outgoingTb.fileType = "X";
				outgoingTb.toMailbox = this.appCInspect.senderInfo.fromID;
				outgoingTb.rocNo = this.appCInspect.authInfo.rocNo;
				outgoingTb.userId = this.appCInspect.authInfo.userId;
				outgoingTb.refNo = this.appCInspect.authInfo.refNo;
				outgoingTb.snrf = this.appCInspect.senderInfo.snrf;
				outgoingTb.agencyName = this.appCInspect.sa.name;
				outgoingTb.fileName = "";
				outgoingTb.applyOn = this.appCInspect.authInfo.applyDate;
				outgoingTb.firstSendOn = "";
				outgoingTb.retrySendOn = "";
				outgoingTb.statusRemark = "";
				outgoingTb.fileGenerated = false;
				outgoingTb.retry = 1;
				outgoingTb.send = false;
				outgoingTb.sendErr = false;
				outgoingTb.ediCoutner = "";
				retValue = gwSql.SaveOutgoing(ref outgoingTb, ref ds, bUpdate);
				if (retValue == false)
					errMsg = gwSql.errMsg;

			}
			catch(Exception ex)
			{
				errMsg = ex.Source + "\n" + ex.Message;
				retValue = false;
			}

			return retValue;
		}
        /// <summary>
        /// Same fields as SaveOutgoing except docType ACK. SaveIncCInspect calls it before the
        /// transaction opens, so the row waits in ds until the Outgoing update.
        /// </summary>
        private bool SaveAck(bool bUpdate)
        {
            bool retValue = false;
            try
            {
                OutgoingTb outgoingTb = new OutgoingTb();

                outgoingTb.ownRefNo = this.appCInspect.appHeader.own_refNo;
                outgoingTb.docType = "ACK";
                outgoingTb.fileType = "X";
                outgoingTb.toMailbox = this.appCInspect.senderInfo.fromID;
                outgoingTb.rocNo = this.appCInspect.authInfo.rocNo;
                outgoingTb.userId = this.appCInspect.authInfo.userId;
                outgoingTb.refNo = this.appCInspect.authInfo.refNo;
                outgoingTb.snrf = this.appCInspect.senderInfo.snrf;
                outgoingTb.agencyName = this.appCInspect.sa.name;
                outgoingTb.fileName = "";
                outgoingTb.applyOn = this.appCInspect.authInfo.applyDate;
                outgoingTb.firstSendOn = "";
                outgoingTb.retrySendOn = "";
                outgoingTb.statusRemark = "";
                outgoingTb.fileGenerated = false;
                outgoingTb.retry = 1;
                outgoingTb.send = false;
                outgoingTb.sendErr = false;
                outgoingTb.ediCoutner = "";
                retValue = gwSql.SaveOutgoing(ref outgoingTb, ref ds, bUpdate);
                if (retValue == false)
                    errMsg = gwSql.errMsg;

            }
            catch (Exception ex)
            {
                errMsg = ex.Source + "\n" + ex.Message;
                retValue = false;
            }

            return retValue;
        }


		/// <summary>
		/// Pushes the changes in ds to the header, then the items, then the detail table chosen by
		/// Req_type. It does not roll back on its own: SaveIncCInspect rolls back its transaction
		/// when this returns false, while SaveCInspect just returns false.
		/// </summary>
		private bool UpdateCInspectTb(string Req_type)
		{
			bool retValue = false;

			try
			{
				if (PortSqlMethod.sqlEGateway.UpdateTable("apply_cont_inspect_hdr",ref gwAdapter.adContInspectHdr, ref ds) == false)
				{
					errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
					return retValue;
				}
				if (PortSqlMethod.sqlEGateway.UpdateTable("apply_cont_inspect_itm",ref gwAdapter.adContInspectItm, ref ds) == false)
				{
					errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
					return retValue;
				}
				switch (Req_type)
				{
					case "CI":
						if (PortSqlMethod.sqlEGateway.UpdateTable("apply_cont_inspect_open", ref gwAdapter.adContInspectOpen, ref ds) ==false)
						{
							errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
							return retValue;
						}
						break;
					case "PC":
						if (PortSqlMethod.sqlEGateway.UpdateTable("apply_cont_inspect_pretrip", ref gwAdapter.adContInspectPretrip, ref ds) ==false)
						{
							errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
							return retValue;
						}
						break;
					case "FU":
						if (PortSqlMethod.sqlEGateway.UpdateTable("apply_cont_inspect_fumigate", ref gwAdapter.adContInspectFumigation, ref ds) ==false)
						{
							errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
							return retValue;
						}
						break;
					case "TC":
						if (PortSqlMethod.sqlEGateway.UpdateTable("apply_cont_inspect_transfer", ref gwAdapter.adContInspectTransfer, ref ds) ==false)
						{
							errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
							return retValue;
						}
						break;
					case "WM":
						if (PortSqlMethod.sqlEGateway.UpdateTable("apply_cont_inspect_weight", ref gwAdapter.adContInspectWeight, ref ds) ==false)
						{
							errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
							return retValue;
						}
						break;
				}
				retValue = true;
			}
			catch (Exception ex)
			{
				errMsg = ex.Source + "\n" + ex.Message;
				retValue = false;
			}
			return retValue;
		}
	}
}
