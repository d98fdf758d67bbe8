/*
 * Stores incoming SKI documents, and edits to them, in the gateway database. SaveIncomingSKIDS
 * checks the document's apply_status and reserves an own_refNo. It then fills an incoming record,
 * the header and item rows and an ACK outgoing record in the shared DataSet ds, and writes all
 * four tables in one transaction. SaveSKIDS, GetSKIDS and Delete work on stored documents by
 * own_refNo. The methods share appskids, ds and the adapters, so LoadSKIDSTable has to fill ds
 * before SetSKIDSValue or UpdateSKIDSTb use its tables. Failures come back as false with the
 * reason in errMsg, and bDeleteFile tells the caller whether to keep the source file.
 */
namespace ra.port.eGatewayLib
{
	using System;
	using System.Data;
	using System.Data.SqlClient;
	using ra.port.eGatewayLib;
	using ra.port.DocClass;
	public class ProcessSKIDS
	{
		/// <summary>
		/// Document being processed. It is set from the caller's argument in SaveIncomingSKIDS and
		/// SaveSKIDS, and its own_refNo selects the rows that are loaded and saved.
		/// </summary>
		public SK appskids = new SK();
		private eGWSqlMethod gwSql = new eGWSqlMethod();
		private eGatewayAdapter gwAdapter = new eGatewayAdapter();
		private InternalSqlMethod intSql = new InternalSqlMethod();
		private InternalAdapter intAdapter = new InternalAdapter();
		private ContainerSqlMethod Contsql = new ContainerSqlMethod();
		private Read_Table readTb = new Read_Table();
		private Set_Table setTb = new Set_Table();
		/// <summary>
		/// Holds the Incoming, Outgoing, Ins_skidisc_hdr and Ins_skidisc_itm tables between steps;
		/// each step reads from or adds to this same instance.
		/// </summary>
		private DataSet ds = new DataSet();
		/// <summary>
		/// Starts true and is cleared only when the file must be kept: a failed lookup or a failed
		/// error record in ChkSKIDSStatus, or any failure in SaveIncSKIDS. An ignored request
		/// leaves it true.
		/// </summary>
		public bool bDeleteFile = true;
		private PortSqlMethod pSql = new PortSqlMethod();
		public string errMsg = "";
		public ProcessSKIDS()
		{
		}

		public bool SaveIncomingSKIDS(ref SK skids, string fileName)
		{
			bool ret = false;
			try
			{
				appskids	=  skids;
				// A false status check returns without touching bDeleteFile here, so whether the
				// file is kept depends on what ChkSKIDSStatus set.
				if (!ChkSKIDSStatus(fileName)) return ret;
                if (!SaveIncSKIDS(fileName))
				{
					bDeleteFile = false;
					return ret;
				}
               
				ret = true;
			}
			catch(Exception e)
			{
				errMsg = errMsg + "SaveIncomingSKIDS: " + e.TargetSite.Name + "\n" + e.Source + "\n" + e.Message;
				ret = false;
			}
			return ret;
		}

		private bool SaveIncSKIDS(string fileName)
		{
			bool ret = false;
			bool bInTrans = false;
			
			gwSql.gwAdapter	= gwAdapter;
			// The own_refNo is reserved under "SKI" before anything is filled, because every row
			// below is keyed by it; an exception later hands it back through RevertOwnRefNo.
			if (!gwSql.GetOwnRefNo(ref appskids.appHeader.own_refNo,"SKI"))
			{
				errMsg = "GetOwnRefNo: " + gwSql.errMsg;
				return ret;
			}

			try
			{
				// These steps fill ds; the Incoming, SKI and Outgoing rows in ds are written by
				// the UpdateTable calls inside the transaction below.
				if (!SaveIncoming(fileName)) return ret;
				if (!LoadSKIDSTable()) return ret;
				if (!SetSKIDSValue()) return ret;
				if (!SaveAck(false)) return ret;

				// Attaching one transaction to all four adapters makes the Incoming, header, item
				// and Outgoing writes commit or roll back together; the finally block detaches
				// them whether or not the commit happened.
				PortSqlMethod.sqlEGateway.BeginTrans();
				bInTrans = true;
				gwSql.SetSqlTrans(PortSqlMethod.sqlEGateway.GetTransaction,ref gwAdapter.adIncoming ,true,true,true);
				gwSql.SetSqlTrans(PortSqlMethod.sqlEGateway.GetTransaction,ref gwAdapter.adSKIDiscHdr, true,true,true);
				gwSql.SetSqlTrans(PortSqlMethod.sqlEGateway.GetTransaction,ref gwAdapter.adSKIDiscItm, true,true,true);
				gwSql.SetSqlTrans(PortSqlMethod.sqlEGateway.GetTransaction,ref gwAdapter.adOutgoing  ,true,true,true);

				if (!PortSqlMethod.sqlEGateway.UpdateTable("Incoming",ref gwAdapter.adIncoming,ref ds))
				{
					PortSqlMethod.sqlEGateway.RollbackTrans();
					errMsg = "Update Incoming: " + PortSqlMethod.sqlEGateway.GetErrorMsg;
					return ret;
				}

				if (!UpdateSKIDSTb())
				{
					PortSqlMethod.sqlEGateway.RollbackTrans();
					errMsg = "UpdateSKIDSTb: " + PortSqlMethod.sqlEGateway.GetErrorMsg;
					return ret;
				}
				
				if (!PortSqlMethod.sqlEGateway.UpdateTable("Outgoing",	ref gwAdapter.adOutgoing,ref ds))
				{
					PortSqlMethod.sqlEGateway.RollbackTrans();
					errMsg = "Update Outgoing: " + PortSqlMethod.sqlEGateway.GetErrorMsg;
					return ret;
				}

				PortSqlMethod.sqlEGateway.CommitTrans();
				ret = true;
			}
			catch (Exception e)
			{
				// bInTrans keeps RollbackTrans from running when the exception came before
				// BeginTrans.
				if (bInTrans) PortSqlMethod.sqlEGateway.RollbackTrans();
				gwSql.RevertOwnRefNo("SKI",ref ds);
				errMsg = e.TargetSite.Name + "\n" + e.Source + "\n" + e.Message;
			}
			finally 
			{
				gwSql.RemoveSqlTrans(ref gwAdapter.adIncoming ,true, true,true);
				gwSql.RemoveSqlTrans(ref gwAdapter.adSKIDiscHdr, true,true,true);
				gwSql.RemoveSqlTrans(ref gwAdapter.adSKIDiscItm, true, true,true);
				gwSql.RemoveSqlTrans(ref gwAdapter.adOutgoing,true, true,true);
			}			
			return ret;
		}

		private bool SaveIncoming(string fileName)
		{
			bool ret = false;
			try
			{
				IncomingTb incoming = new IncomingTb();
				
				incoming.ownRefNo	= appskids.appHeader.own_refNo;
				incoming.rocNo		= appskids.authInfo.rocNo;
				incoming.userId		= appskids.authInfo.userId;
				incoming.fromId		= appskids.senderInfo.fromID;
				incoming.refNo		= appskids.authInfo.refNo;
				incoming.snrf		= appskids.senderInfo.snrf;
				incoming.agencyName = appskids.SA.code;
				incoming.applyOn	= appskids.authInfo.applyDate;
				// The receive time is the local clock as text: two-digit day and year, abbreviated
				// month name, and a 12-hour time with AM/PM.
				incoming.recvOn		= System.DateTime.Now.ToString("dd/MMM/yy hh:mm:ss tt") ;
				incoming.fileName	= fileName;
				incoming.docType	= "SKI";
				incoming.fileType	= "X";
				// The record starts as P; SaveSKIDS later overwrites status with approve_status
				// through UpdateIncomingStatus.
				incoming.status		= "P";	//Pending

				ret = gwSql.SaveIncoming(ref incoming,ref ds ,true);
				if (!ret)
					errMsg = errMsg + gwSql.errMsg;
				else
					appskids.appHeader.own_refNo	= incoming.ownRefNo;
			}
			catch(Exception e)
			{
                errMsg = errMsg + e.Source + "\n" + e.Message;
				ret = false;
			}
			return ret;
		}

		/// <summary>
		/// Builds the acknowledgement addressed back to the sender's own mailbox, since toMailbox
		/// is the sender's fromID. bUpdate is passed straight to gwSql.SaveOutgoing, and the
		/// incoming path passes false.
		/// </summary>
		private bool SaveAck(bool bUpdate)
		{
			bool ret = false;
			try
			{
				OutgoingTb outgoing = new OutgoingTb();
				outgoing.ownRefNo	= appskids.appHeader.own_refNo;
				outgoing.docType	= "ACK";
				outgoing.fileType	= "X";
				outgoing.toMailbox	= appskids.senderInfo.fromID;
				outgoing.rocNo		= appskids.authInfo.rocNo;
				outgoing.userId		= appskids.authInfo.userId;
				outgoing.refNo		= appskids.authInfo.refNo;
				outgoing.snrf		= appskids.senderInfo.snrf;
				outgoing.agencyName = "";
				outgoing.fileName	= "";
				outgoing.applyOn	= appskids.authInfo.applyDate;
				outgoing.firstSendOn= "";
				outgoing.retrySendOn= "";
				outgoing.statusRemark	= "";
				outgoing.fileGenerated	= false;
				outgoing.retry			= 1;
				outgoing.send			= false;
				outgoing.sendErr		= false;
				outgoing.ediCoutner		= "";
				ret = gwSql.SaveOutgoing(ref outgoing,ref ds,bUpdate);
				if (!ret)
					errMsg = gwSql.errMsg;
			}
			catch(Exception e)
			{
				errMsg = e.Source + "\n" + e.Message;
				ret = false;
			}
			return ret;
		}

		/// <summary>
		/// With bAdd, a new own_refNo is allocated and tables are loaded for it. Without bAdd, ds
		/// must already hold the document's tables, as GetSKIDS leaves them, because SetSKIDSValue
		/// reads them. approve_status then decides the rest. A sends the document to the port
		/// system and then updates the incoming status and the outgoing record. Any other status
		/// except P does only those last two steps, and P saves the tables alone. These writes run
		/// without a shared transaction.
		/// </summary>
		public bool SaveSKIDS(bool bAdd,ref SK skids)
		{
			bool ret	= false;
			try
			{
				appskids = skids;
                if (bAdd)
				{
					if (!gwSql.NewDocRefNo(ref appskids.appHeader.own_refNo ,"Select * from Ins_skidisc_hdr","SKI"))
					{
						errMsg = gwAdapter.errMsg;
						return ret;
					}
					if (!LoadSKIDSTable()) return ret;
				}
                if (!SetSKIDSValue()) return ret;
				if (!UpdateSKIDSTb()) return ret;
                if (appskids.appHeader.approve_status == "A")
                {
                    if (!Contsql.UpdateToPortSysV2SKIDS(ref appskids, ref ds))
                    {
                        errMsg = "UpdateToPortSysV2SKIDS: " + Contsql.errMsg;
                        return ret;
                    }
                }
				if (appskids.appHeader.approve_status != "P")
				{
					if (!UpdateIncomingStatus()) return ret;
					if (!SaveOutgoing(true)) return ret;
				}
				ret = true;

			}
			catch (Exception e)
			{
				errMsg = e.TargetSite + "\n" + e.Source + "\n" + e.Message;
			}
			return ret;
		}

		/// <summary>
		/// Copies approve_status into the status column of the incoming row with the same
		/// own_refno, replacing the P set on receipt.
		/// </summary>
		private bool UpdateIncomingStatus()
		{
			bool ret = false;
			try
			{
				string sql ="Update incoming set status = '" + SqlEscape(appskids.appHeader.approve_status) +
					"' where own_refno = '" + SqlEscape(appskids.appHeader.own_refNo) + "'";
                ret = PortSqlMethod.sqlEGateway.ExecuteNonQuery(sql);
				if (!ret)
					errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
			}
			catch(Exception e)
			{
				errMsg = e.Source + "\n" + e.Message;
				ret = false;
			}
			return ret;
		}

		/// <summary>
		/// Same as SaveAck, except the record is of type SKI and carries the applicant name as
		/// agencyName.
		/// </summary>
		private bool SaveOutgoing(bool bUpdate)
		{
			bool ret = false;
			try
			{
				OutgoingTb outgoing = new OutgoingTb();
				outgoing.ownRefNo	= appskids.appHeader.own_refNo;
				outgoing.docType	= "SKI";
				outgoing.fileType	= "X";
				outgoing.toMailbox	= appskids.senderInfo.fromID;
				outgoing.rocNo		= appskids.authInfo.rocNo;
				outgoing.userId		= appskids.authInfo.userId;
				outgoing.refNo		= appskids.authInfo.refNo;
				outgoing.snrf		= appskids.senderInfo.snrf;
				outgoing.agencyName = appskids.applicant.name;
				outgoing.fileName	= "";
				outgoing.applyOn	= appskids.authInfo.applyDate;
				outgoing.firstSendOn= "";
				outgoing.retrySendOn= "";
				outgoing.statusRemark	= "";
				outgoing.fileGenerated	= false;
				outgoing.retry			= 1;
				outgoing.send			= false;
				outgoing.sendErr		= false;
				outgoing.ediCoutner		= "";
				ret = gwSql.SaveOutgoing(ref outgoing,ref ds,bUpdate);
				if (!ret)
					errMsg = gwSql.errMsg;
			}
			catch(Exception e)
			{
				errMsg = e.Source + "\n" + e.Message;
				ret = false;
			}
			return ret;
		}

		/// <summary>
		/// Header rows are deleted first and items second, each as its own statement without a
		/// transaction; a failed header delete returns before the items are touched.
		/// </summary>
		public bool Delete(string ownRefNo)
		{
			bool ret = false;
			try
			{
				string sql = "Delete Ins_skidisc_hdr where own_refNo = '" + SqlEscape(ownRefNo) + "'";
                if (!PortSqlMethod.sqlEGateway.ExecuteNonQuery(sql))
                {
                    errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
                    return ret;
                }
                sql = "Delete Ins_skidisc_itm where own_refNo = '" + SqlEscape(ownRefNo) + "'";
                if (!PortSqlMethod.sqlEGateway.ExecuteNonQuery(sql))
                {
                    errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
                    return ret;
                }
                ret = true;
			}
			catch (Exception e)
			{
				errMsg = e.TargetSite + "\n" + e.Source + "\n" + e.Message;
				ret = false;
			}

			return ret;
		}

		/// <summary>
		/// Decides from apply_status whether an incoming document is processed; after ToUpper and
		/// Trim, " c " is treated as C. N passes. C and X pass only if a header with the same
		/// refNo, roc_no and user_Id already exists. Any other value returns false with errMsg
		/// unchanged and no error record.
		/// </summary>
		private bool ChkSKIDSStatus(string fileName)
		{
			bool ret = false;
			bool bProcess = true;
			string msg = "";
            string sql = "";
			bool bRecordExist = false;
			try
			{
				switch (appskids.appHeader.apply_status.ToUpper().Trim())
				{
					case "N":
						ret = true;
						break;
					case "C":
						sql  = "Select own_refNo from Ins_skidisc_hdr where (refNo='" + SqlEscape(appskids.authInfo.refNo) +
							"') and (roc_no='" + SqlEscape(appskids.authInfo.rocNo) +
							"') and (user_Id='" + SqlEscape(appskids.authInfo.userId) + "')";
                        // A failed lookup returns before the error record is written and clears
                        // bDeleteFile so the file is kept.
                        if (!PortSqlMethod.sqlEGateway.RecordExist(sql, ref bRecordExist))
                        {
                            bDeleteFile = false;
                            errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
                            return ret;
                        }
						if (bRecordExist)
							ret = true;
						else
						{
							msg = "No new SKI Instrction apply before. Request for Changes is ignored.";
							bProcess = false;
						}
						break;
					case "X":
						sql  = "Select own_refNo from Ins_skidisc_hdr where (refNo='" + SqlEscape(appskids.authInfo.refNo) +
							"') and (roc_no='" + SqlEscape(appskids.authInfo.rocNo) +
							"') and (user_Id='" + SqlEscape(appskids.authInfo.userId) + "')";
                        // X uses the same lookup as C and, if the lookup fails, also keeps the
                        // file.
                        if (!PortSqlMethod.sqlEGateway.RecordExist(sql,ref bRecordExist))
                        {
                            bDeleteFile = false;
                            errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
                            return ret;
                        }
						if (bRecordExist)
							ret = true;
						else
						{
							msg = "No new SKI Instrction apply before. Request for Changes is ignored.";
							bProcess = false;
						}
						break;
				}

				// An ignored request is recorded through ProcessIncError and the method still
				// returns false. errMsg gets the reason, and bDeleteFile stays true unless the
				// recording fails.
				if (!bProcess)
				{
					ProcessIncError incerr = new ProcessIncError();
					incerr.SetErrorClass(appskids.senderInfo,appskids.authInfo,fileName,msg,"SKI", appskids.SA.code);
					if (!incerr.Start())
					{
						bDeleteFile = false;
						errMsg	= incerr.errMsg;
						return ret;
					}
					errMsg	= msg;
				}
			}
			catch (Exception err)
			{
				errMsg = "Error catch at ChkSKIStatus() : " + err.Source + ", " + err.Message;
				ret = false;
			}
			return ret;
		}

		public bool GetSKIDS(string own_refNo)
		{
			bool ret = false;
			try
			{
				// Setting own_refNo first makes LoadSKIDSTable fetch this document; the loaded
				// tables stay in ds for a later SaveSKIDS call with bAdd false.
				appskids.appHeader.own_refNo = own_refNo;
				if (!LoadSKIDSTable()) return ret;

				DataTable dt = ds.Tables["Ins_skidisc_hdr"];
				if (!readTb.Get_SKIDisc_Hdr(ref appskids,ref dt))
				{
					errMsg = readTb.s_errMsg;
					return ret;
				}
				dt = ds.Tables["Ins_skidisc_itm"];
				if (!readTb.Get_SKIDisc_Itm(ref appskids.Cont,ref dt))
				{
					errMsg = readTb.s_errMsg;
					return ret;
				}
				ret = true;
			}
			catch (Exception e)
			{
				errMsg = e.TargetSite + "\n" + e.Source + "\n" + e.Message;
			}
			return ret;
		}

		public bool LoadSKIDSTable()
		{
			bool ret = false;
			try
			{
				gwAdapter.SetSKIDiscAd();
				
				SqlParameter pm = pSql.MakeParameter("@own_refNo",appskids.appHeader.own_refNo);
                // Each stored procedure fills its own named table in ds, filtered by the current
                // own_refNo.
                if (!pSql.RunProcedure("sp_GetInsSKIHdrByRefNo", "Ins_skidisc_hdr", PortSqlMethod.sqlEGateway.GetConnection, pm, ref ds))
				{
					errMsg = pSql.e_msg ;
					return ret;
				}

				pm = pSql.MakeParameter("@own_refNo",appskids.appHeader.own_refNo);
                if (!pSql.RunProcedure("sp_GetInsSKIItmByRefNo", "Ins_skidisc_itm", PortSqlMethod.sqlEGateway.GetConnection, pm, ref ds))
				{
					errMsg = pSql.e_msg;
					return ret;
				}
				ret	= true;
			}
			catch(Exception e)
			{
				errMsg = e.Source + "\n" + e.Message;
				ret	= false;
			}
			return ret;
		}

		public bool SetSKIDSValue()
		{
			bool ret = false;
			try
			{
				// Both tables must already exist in ds from LoadSKIDSTable; setTb maps appskids
				// onto them, header first and then items.
				DataTable dt = ds.Tables["Ins_skidisc_hdr"];
				if (!setTb.Get_SKIDisc_Hdr(ref appskids,ref dt))
				{
					errMsg = setTb.errMsg;
					return ret;
				}

				dt = ds.Tables["Ins_skidisc_itm"];
				if (!setTb.Get_SKIDisc_Itm(ref appskids,ref dt))
				{
					errMsg = setTb.errMsg;
					return ret;
				}
				ret = true;
			}
			catch (Exception e)
			{
				errMsg = e.TargetSite + "\n" + e.Source + "\n" + e.Message;
				ret = false;
			}
			return ret;
		}

		private bool UpdateSKIDSTb()
		{
			bool ret = false;
			try
			{
				// The header is written before the items. When called from SaveIncSKIDS, the
				// adapters carry the open transaction and the caller rolls back on failure; when
				// called from SaveSKIDS, there is no transaction.
				if (!PortSqlMethod.sqlEGateway.UpdateTable("Ins_skidisc_hdr",ref gwAdapter.adSKIDiscHdr,ref ds))
				{
					errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
					return ret;
				}
				
				if (!PortSqlMethod.sqlEGateway.UpdateTable("Ins_skidisc_itm",ref gwAdapter.adSKIDiscItm,ref ds))
				{
					errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
					return ret;
				}

				ret = true;
			}
			catch (Exception e)
			{
				errMsg = e.Source + "\n" + e.Message;
				ret = false;
			}
			return ret;
		}

		/// <summary>
		/// Doubles single quotes for the quoted SQL literals above; null becomes an empty string.
		/// </summary>
		private static string SqlEscape(string value)
		{
			return value == null ? "" : value.Replace("'", "''");
		}
	}
}
