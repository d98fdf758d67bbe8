/*
 * Stores and processes container change-status applications in the gateway database and sends
 * approved changes to the container system. SaveIncomingCS checks an incoming request's apply
 * status with ChkCSStatus. SaveIncCS then assigns an own reference, stages the incoming, header,
 * item and acknowledgement rows in the shared data set, and writes them in one transaction. SaveCS
 * saves a new or edited application, pushes an approved one to the container system unless the
 * container side has completed it, and records any non-pending decision as an incoming status plus
 * an outgoing CS reply. The steps share appCS, ds and the adapters, and most report failure by
 * setting errMsg and returning false.
 */
namespace ra.port.eGatewayLib
{
	using System;
	using System.Data;
    using ra.port.DocClass;

	public class ProcessCS
	{
		/// <summary>
		/// The application being processed. SaveIncomingCS and SaveCS replace it with the caller's
		/// object, and GetApplyCS fills the existing one.
		/// </summary>
		public ApplyChangeContStatus appCS = new ApplyChangeContStatus();
		private eGWSqlMethod gwSql = new eGWSqlMethod();
		private eGatewayAdapter gwAdapter = new eGatewayAdapter();
		private InternalSqlMethod  intSql = new InternalSqlMethod();
		private ContainerSqlMethod contSql = new ContainerSqlMethod();
		private InternalAdapter intAdapter = new InternalAdapter();
		private Read_Table readTb = new Read_Table();
		private Set_Table setTb = new Set_Table();
		/// <summary>
		/// Holds the Incoming, Outgoing, header and item tables between steps. The table names set
		/// here are the ones later steps look up, so LoadCSTable must run before SetCSValue or
		/// UpdateCSTb.
		/// </summary>
		private DataSet ds = new DataSet();
		/// <summary>
		/// Starts true and is only ever cleared here: when the incoming save fails, or when writing
		/// the error record for a rejected request fails.
		/// </summary>
		public bool   bDeleteFile = true;
		public string errMsg = "";
        private PortSqlMethod pSql = new PortSqlMethod();

		public ProcessCS()
		{
		}

        /// <summary>
        /// Doubles single quotes for use inside quoted SQL literals; null passes through unchanged.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

		/// <summary>
		/// A request rejected by ChkCSStatus returns false and leaves bDeleteFile as that check set
		/// it. A failure inside SaveIncCS also clears bDeleteFile.
		/// </summary>
		public bool SaveIncomingCS(ref ApplyChangeContStatus CS,  string fileName)
		{
			bool valid = false;
			try
			{
				appCS = CS;
                if (!ChkCSStatus(fileName))
                    return valid;

                if (!SaveIncCS(fileName))
                {
                    bDeleteFile = false;
                    return valid;
                }
                valid = true;
			}
			catch(Exception ex)
			{
				errMsg = ex.TargetSite.Name + "\n" + ex.Source + "\n" + ex.Message;
				valid = false;
			}
			return valid;
		}

        /// <summary>
        /// With bAdd true, a new own reference is taken and fresh tables are loaded for it. With
        /// bAdd false, ds must already hold the header and item tables from an earlier LoadCSTable
        /// or GetApplyCS on this instance.
        /// </summary>
        public bool SaveCS(bool bAdd, ref ApplyChangeContStatus CS)
        {
            bool valid = false;
            try
            {
                appCS = CS;
                if (bAdd)
                {
                    // Get a new own_refNo for extraction
                    if (!gwSql.NewDocRefNo(ref appCS.appHeader.own_refNo, "Select * from apply_change_status_hdr", "CS"))
                    {
                        errMsg = gwSql.errMsg;
                        return valid;
                    }
                    if (!LoadCSTable())
                        return valid;
                }

                // SetCSValue copies appCS into the loaded rows and UpdateCSTb saves them. This
                // happens before the container check, so the gateway copy is always updated first.
                if (!SetCSValue())
                    return valid;
                if (!UpdateCSTb())
                    return valid;

                // Only an approved request is pushed. Once the container side has completed the
                // request, the change is not pushed, yet the gateway tables are still updated above
                // and valid can still end true.
                if (CheckIsDone(appCS.sa.code + appCS.auth.refNo))
                {
                    errMsg = "Container process already done. Request for Changes is ignored.";
                }
                else if (appCS.appHeader.approve_status == "A")
                { 
                    if (!contSql.UpdateToPortSysV2ChgStatus(ref appCS, ref ds))
                    {
                        errMsg = contSql.errMsg;
                        return valid;
                    }
                }

                // A pending ("P") application stops here. Any other approve status, including a
                // rejection, is written into incoming.status and queued as a CS reply to the
                // sender.
                if (appCS.appHeader.approve_status != "P")
                {
                    if (!UpdateIncomingStatus())
                        return valid;

                    if (!SaveOutgoing(true))
                        return valid;
                }
                valid = true;
            }
            catch (Exception ex)
            {
                errMsg = ex.TargetSite + "\n" + ex.Source + "\n" + ex.Message;
            }
            return valid;
        }

        /// <summary>
        /// The own reference is assigned first because every staged row is keyed by it. The
        /// incoming row, header and items, and acknowledgement are then staged in ds, and only
        /// after that does the transaction open and write them all. A failed update rolls back and
        /// returns false. An exception also rolls back and calls RevertOwnRefNo for the "CS"
        /// counter.
        /// </summary>
        private bool SaveIncCS(string fileName)
        {
            bool valid = false;
            bool bTrans = false;
            // Makes gwSql use this instance's adapters, so the rows it stages and the updates
            // below go through the same adapter objects.
            gwSql.gwAdapter = gwAdapter;
            if (!gwSql.GetOwnRefNo(ref appCS.appHeader.own_refNo, "CS"))
                return valid;

            try
            {
                if (!SaveIncoming(fileName))
                    return valid;

                if (!LoadCSTable())
                    return valid;

                if (!SetCSValue())
                    return valid;

                if (!SaveAck(false))
                    return valid;

                PortSqlMethod.sqlEGateway.BeginTrans();
                bTrans = true;
                // All four adapters are bound to the open transaction before any update. The
                // finally block unbinds them whether or not the commit happened.
                gwSql.SetSqlTrans(PortSqlMethod.sqlEGateway.GetTransaction, ref gwAdapter.adIncoming, true, true, true);
                gwSql.SetSqlTrans(PortSqlMethod.sqlEGateway.GetTransaction, ref gwAdapter.adChangeContHdr, true, true, true);
                gwSql.SetSqlTrans(PortSqlMethod.sqlEGateway.GetTransaction, ref gwAdapter.adChangeContItm, true, true, true);
                gwSql.SetSqlTrans(PortSqlMethod.sqlEGateway.GetTransaction, ref gwAdapter.adOutgoing, true, true, true);
                if (!PortSqlMethod.sqlEGateway.UpdateTable("Incoming", ref gwAdapter.adIncoming, ref ds))
                {
                    PortSqlMethod.sqlEGateway.RollbackTrans();
                    errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
                    return valid;
                }

                if (!UpdateCSTb())
                {
                    PortSqlMethod.sqlEGateway.RollbackTrans();
                    errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
                    return valid;
                }

                if (!PortSqlMethod.sqlEGateway.UpdateTable("Outgoing", ref gwAdapter.adOutgoing, ref ds))
                {
                    PortSqlMethod.sqlEGateway.RollbackTrans();
                    errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
                    return valid;
                }
                PortSqlMethod.sqlEGateway.CommitTrans();
                bTrans = false;
                valid = true;
            }
            catch (Exception ex)
            {
                // bTrans is true only between BeginTrans and CommitTrans, so no rollback is
                // attempted when no transaction is open or after a commit.
                if (bTrans) PortSqlMethod.sqlEGateway.RollbackTrans();
                gwSql.RevertOwnRefNo("CS", ref ds);
                errMsg = ex.TargetSite.Name + "\n" + ex.Source + "\n" + ex.Message;
            }
            finally
            {
                gwSql.RemoveSqlTrans(ref gwAdapter.adIncoming, true, true, true);
                gwSql.RemoveSqlTrans(ref gwAdapter.adChangeContHdr, true, true, true);
                gwSql.RemoveSqlTrans(ref gwAdapter.adChangeContItm, true, true, true);
                gwSql.RemoveSqlTrans(ref gwAdapter.adOutgoing, true, true, true);
            }
            return valid;
        }

		/// <summary>
		/// Builds the incoming record for the received file with status "P", document type "CS" and
		/// file type "X". The receive time uses a 12-hour clock with an AM/PM marker.
		/// gwSql.SaveIncoming may change the own reference, so on success it is copied back into
		/// the header.
		/// </summary>
		private bool SaveIncoming(string fileName)
		{
            bool valid = false;

			try
			{
				DocClass.IncomingTb incTb = new DocClass.IncomingTb();
				incTb.ownRefNo     = appCS.appHeader.own_refNo;
                incTb.rocNo        = appCS.auth.rocNo;
                incTb.userId       = appCS.auth.userId;
                incTb.fromId       = appCS.sender.fromID;
                incTb.refNo        = appCS.auth.refNo;
                incTb.snrf         = appCS.sender.snrf;
                incTb.agencyName   = appCS.applicant.name;
                incTb.applyOn      = appCS.auth.applyDate;
                incTb.recvOn       = DateTime.Now.ToString("dd/MMM/yy hh:mm:ss tt");
				incTb.fileName     = fileName;
				incTb.docType      = "CS";
				incTb.fileType     = "X";
                incTb.status       = "P";

                // The ternary reduces to apply_status == "N", compared exactly, unlike the trimmed
                // upper-case test in ChkCSStatus; " n" passes that check but gives false here.
                valid = gwSql.SaveIncoming(ref incTb, ref ds, (appCS.appHeader.apply_status == "N" ? 1 : 0) == 1);
                if (!valid)
                    errMsg = gwSql.errMsg;
                else
                    appCS.appHeader.own_refNo = incTb.ownRefNo;
			}
			catch(Exception ex)
			{
				errMsg = ex.Source + "\n" + ex.Message;
				valid = false;
			}
			return valid;
		}

		/// <summary>
		/// Queues a CS reply to the sender's mailbox as not yet generated or sent, with retry set
		/// to 1. bUpdate is passed straight to gwSql.SaveOutgoing.
		/// </summary>
		private bool SaveOutgoing(bool bUpdate)
		{
            bool valid = false;

			try
			{
				DocClass.OutgoingTb outTb= new DocClass.OutgoingTb();
				outTb.ownRefNo     = appCS.appHeader.own_refNo;
				outTb.docType      = "CS";
				outTb.fileType     = "X";
                outTb.toMailbox    = appCS.sender.fromID;
                outTb.rocNo        = appCS.auth.rocNo;
                outTb.userId       = appCS.auth.userId;
                outTb.refNo        = appCS.auth.refNo;
                outTb.snrf         = appCS.sender.snrf;
                outTb.agencyName   = appCS.applicant.name;
                outTb.fileName     = "";
                outTb.applyOn      = appCS.auth.applyDate;
                outTb.firstSendOn  = "";
                outTb.retrySendOn  = "";
                outTb.statusRemark = "";

                outTb.fileGenerated= false;
                outTb.retry        = 1;
                outTb.send         = false;
                outTb.sendErr      = false;
				outTb.ediCoutner   = "";

                valid = gwSql.SaveOutgoing(ref outTb, ref ds, bUpdate);
                if (!valid)
                    errMsg = gwSql.errMsg;
			}
			catch(Exception ex)
			{
				errMsg = ex.Source + "\n" + ex.Message;
				valid = false;
			}
			return valid;
		}

        /// <summary>
        /// Same outgoing shape as SaveOutgoing, but with document type "ACK" and an empty agency
        /// name. SaveIncCS calls it with false, so it is written with the Outgoing table inside
        /// that transaction.
        /// </summary>
        private bool SaveAck(bool bUpdate)
        {
            bool valid = false;

            try
            {
                DocClass.OutgoingTb outTb = new DocClass.OutgoingTb();
                outTb.ownRefNo = appCS.appHeader.own_refNo;
                outTb.docType = "ACK";
                outTb.fileType = "X";
                outTb.toMailbox = appCS.sender.fromID;
                outTb.rocNo = appCS.auth.rocNo;
                outTb.userId = appCS.auth.userId;
                outTb.refNo = appCS.auth.refNo;
                outTb.snrf = appCS.sender.snrf;
                outTb.agencyName = "";
                outTb.fileName = "";
                outTb.applyOn = appCS.auth.applyDate;
                outTb.firstSendOn = "";
                outTb.retrySendOn = "";
                outTb.statusRemark = "";
                outTb.fileGenerated = false;
                outTb.retry = 1;
                outTb.send = false;
                outTb.sendErr = false;
                outTb.ediCoutner = "";

                valid = gwSql.SaveOutgoing(ref outTb, ref ds, bUpdate);
                if (!valid)
                    errMsg = gwSql.errMsg;
            }
            catch (Exception ex)
            {
                errMsg = ex.Source + "\n" + ex.Message;
                valid = false;
            }
            return valid;
        }

        /// <summary>
        /// Copies the approve status into the incoming row with this own reference. It runs as a
        /// single statement outside any transaction begun in this class.
        /// </summary>
        private bool UpdateIncomingStatus()
        {
            bool valid = false;
            try
            {
                string ssql = "Update incoming set status = '" + SqlText(appCS.appHeader.approve_status) + "' where own_refno = '" + SqlText(appCS.appHeader.own_refNo) + "'";
                valid = PortSqlMethod.sqlEGateway.ExecuteNonQuery(ssql);
                if (!valid)
                    errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
            }
            catch (Exception ex)
            {
                errMsg = ex.Source + "\n" + ex.Message;
                valid = false;
            }
            return valid;
        }

        /// <summary>
        /// The header is saved before the items. In SaveIncCS both run inside the transaction;
        /// SaveCS opens none, so an item failure there leaves the header already written.
        /// </summary>
        private bool UpdateCSTb()
        {
            bool valid = false;
            try
            {
                if (!PortSqlMethod.sqlEGateway.UpdateTable("apply_change_status_hdr", ref gwAdapter.adChangeContHdr, ref ds))
                {
                    errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
                    return valid;
                }
                if (!PortSqlMethod.sqlEGateway.UpdateTable("apply_change_status_itm", ref gwAdapter.adChangeContItm, ref ds))
                {
                    errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
                    return valid;
                }
                valid = true;
            }
            catch (Exception ex)
            {
                errMsg = ex.Source + "\n" + ex.Message;
                valid = false;
            }
            return valid;
        }

        /// <summary>
        /// Two separate statements remove the header and then the items, with no transaction, so a
        /// failure on the items leaves the header already deleted.
        /// </summary>
        public bool Delete(string ownRefNo)
        {
            bool valid = false;

            try
            {
                string ssql = "Delete apply_change_status_hdr where own_refNo = '" + SqlText(ownRefNo) + "'";
                if (!PortSqlMethod.sqlEGateway.ExecuteNonQuery(ssql))
                {
                    errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
                    return valid;
                }

                ssql = "Delete apply_change_status_itm where own_refNo = '" + SqlText(ownRefNo) + "'";
                if (!PortSqlMethod.sqlEGateway.ExecuteNonQuery(ssql))
                {
                    errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
                    return valid;
                }
                valid = true;
            }
            catch (Exception ex)
            {
                errMsg = ex.TargetSite + "\n" + ex.Source + "\n" + ex.Message;
                valid = false;
            }

            return valid;
        }

        /// <summary>
        /// Looks in the container database's chgstatushdr for this refno with completed not equal
        /// to '0'. Callers pass the SA code joined to the reference, so SA "S1" with reference "R9"
        /// looks up 'S1R9'. A query error sets errMsg and returns false, which reads as not done.
        /// </summary>
        public bool CheckIsDone(string ownrefno)
        {
            bool valid = false;
            bool isdone = false;
            string sql = "Select completed from chgstatushdr where (refno='" + SqlText(ownrefno) + "') AND (completed <> '0')";
            if (PortSqlMethod.sqlCont.RecordExist(sql, ref valid))
            {
                if (valid)
                    isdone = true;
            }
            else
            {
                errMsg = PortSqlMethod.sqlCont.GetErrorMsg;
            }
            return isdone;
        }

		/// <summary>
		/// Returns true when the request may be saved. "N" is always accepted. "C" needs an earlier
		/// header with the same refNo, roc_no and user_Id that the container side has not
		/// completed. "X" needs such an earlier header. When passed is false, the request is
		/// recorded through ProcessIncError. Any other status returns false without an error record
		/// and without changing errMsg.
		/// </summary>
		private bool ChkCSStatus(string fileName)
		{
			bool valid  = false;
			bool passed = true;
			string errText = "";
            string ssql = "";
            bool isFound = false;
            try
            {

                // A null apply_status throws here, and the catch below turns that into errMsg with
                // a false return.
                switch (appCS.appHeader.apply_status.ToUpper().Trim())
                {
                    // New
                    case "N":
                        valid = true;
                        break;

                    // Change
                    case "C":
                        ssql = "Select own_refNo from apply_change_status_hdr where (refNo='" + SqlText(appCS.auth.refNo) + "') and (roc_no='" + SqlText(appCS.auth.rocNo) + "') and (user_Id='" + SqlText(appCS.auth.userId) + "')";
                        if (PortSqlMethod.sqlEGateway.RecordExist(ssql, ref isFound))
                        {
                            if (isFound)
                            {
                                ssql = "Select own_refNo from apply_change_status_hdr where (refNo='" + SqlText(appCS.auth.refNo) + "') and (roc_no='" + SqlText(appCS.auth.rocNo) + "') and (user_Id='" + SqlText(appCS.auth.userId) + "')";
                                if (PortSqlMethod.sqlEGateway.RecordExist(ssql, ref isFound))
                                {
                                    if (isFound)
                                    {
                                        // The done check uses the container key, SA code + refNo.
                                        if (CheckIsDone(appCS.sa.code + appCS.auth.refNo))
                                        {
                                            errText = "Container process already done. Request for Changes is ignored.";
                                            passed = false;
                                        }
                                        else
                                        {
                                            valid = true;
                                        }
                                    }
                                    else
                                    {
                                        errText = "ContStatus has not been assigned yet. Request for Changes is ignored.";
                                        passed = false;
                                    }
                                }
                                else
                                {
                                    errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
                                    return valid;
                                }
                            }
                            else
                            {
                                errText = "No new ContStatus application apply before. Request for Changes is ignored.";
                                passed = false;
                            }
                        }
                        else
                        {
                            errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
                            return valid;
                        }
                        break;

                    // Cancel
                    case "X":
                        // A cancel only needs the earlier header to exist; unlike a change, it
                        // does not check whether the container side has already completed the
                        // request.
                        ssql = "Select own_refNo from apply_change_status_hdr where (refNo='" + SqlText(appCS.auth.refNo) + "') and (roc_no='" + SqlText(appCS.auth.rocNo) + "') and (user_Id='" + SqlText(appCS.auth.userId) + "')";
                        if (PortSqlMethod.sqlEGateway.RecordExist(ssql, ref isFound))
                        {
                            if (isFound)
                            {
                                valid = true;
                            }
                            else
                            {
                                errText = "No new ContStatus application apply before. Request for Cancel is ignored.";
                                passed = false;
                            }
                        }
                        else
                        {
                            errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
                            return valid;
                        }
                        break;
                    default:
                        {
                            break;
                        }
                }

                // The request is rejected either way. If the error record is written, errMsg
                // carries the rejection text and bDeleteFile stays true. If writing the record
                // fails, bDeleteFile is cleared and errMsg holds that failure.
                if (!passed)
                {
                    ProcessIncError per = new ProcessIncError();
                    per.SetErrorClass(appCS.sender, appCS.auth, fileName, errText, "CS", "");
                    if (!per.Start())
                    {
                        bDeleteFile = false;
                        errMsg = per.errMsg;
                        return valid;
                    }
                    else
                        errMsg = errText;
                }
            }
            catch (Exception ex)
            {
                errMsg = "Error catch at ChkCSStatus() : " + ex.Source + ", " + ex.Message;
                valid = false;
            }
            return valid;
		}

		/// <summary>
		/// own_refNo is set before loading because LoadCSTable reads it. The loaded tables stay in
		/// ds, so SaveCS(false) can follow on the same instance.
		/// </summary>
		public bool GetApplyCS(string ownRefNo)
		{
            bool valid = false;
            try
            {
                appCS.appHeader.own_refNo = ownRefNo;
                if (!LoadCSTable())
                    return valid;

                DataTable dt = ds.Tables["apply_change_status_hdr"];
                if (!readTb.Apply_ChangeStatus_Hdr(ref appCS, ref dt))
                {
                    errMsg = readTb.s_errMsg;
                    return valid;
                }

                dt = ds.Tables["apply_change_status_itm"];
                if (!readTb.Apply_ChangeStatus_Itm(ref appCS.contLst, ref dt))
                {
                    errMsg = readTb.s_errMsg;
                    return valid;
                }
                valid = true;
            }
            catch (Exception ex)
            {
                errMsg = ex.TargetSite + "\n" + ex.Source + "\n" + ex.Message;
            }
            return valid;
		}

        /// <summary>
        /// Configures the change-status adapters, then fills the header and item tables by own
        /// reference through stored procedures. The tables are named "apply_change_status_hdr" and
        /// "apply_change_status_itm", which SetCSValue, GetApplyCS and UpdateCSTb look up.
        /// </summary>
        public bool LoadCSTable()
        {
            bool valid = false;
            try
            {
                gwAdapter.SetContChangeStatusAd();

                System.Data.SqlClient.SqlParameter sPar = pSql.MakeParameter("@own_refNo", appCS.appHeader.own_refNo);
                if (!pSql.RunProcedure("sp_GetApplyChangeStatusHdrByRefNo", "apply_change_status_hdr", PortSqlMethod.sqlEGateway.GetConnection, sPar, ref ds))
                {
                    errMsg = pSql.e_msg;
                    return valid;
                }

                sPar = pSql.MakeParameter("@own_refNo", appCS.appHeader.own_refNo);
                if (!pSql.RunProcedure("sp_GetApplyChangeStatusItmByRefNo", "apply_change_status_itm", PortSqlMethod.sqlEGateway.GetConnection, sPar, ref ds))
                {
                    errMsg = pSql.e_msg;
                    return valid;
                }
                valid = true;
            }
            catch (Exception ex)
            {
                errMsg = ex.Source + "\n" + ex.Message;
                valid = false;
            }
            return valid;
        }

        /// <summary>
        /// Writes the appCS header and the container list into the loaded tables. own_refNo is
        /// passed so that item rows carry the header's key. If LoadCSTable has not run, the table
        /// lookups find nothing.
        /// </summary>
        public bool SetCSValue()
        {
            bool valid = false;
            try
            {
                DataTable dt = ds.Tables["apply_change_status_hdr"];
                if (!setTb.Apply_ChangeStatus_Hdr(ref appCS, ref dt))
                {
                    errMsg = setTb.errMsg;
                    return valid;
                }
                dt = ds.Tables["apply_change_status_itm"];
                if (!setTb.Apply_ChangeStatus_Itm(ref appCS.contLst, ref dt, appCS.appHeader.own_refNo))
                {
                    errMsg = setTb.errMsg;
                    return valid;
                }
                valid = true;
            }
            catch (Exception ex)
            {
                errMsg = ex.TargetSite + "\n" + ex.Source + "\n" + ex.Message;
                valid = false;
            }
            return valid;
        }
	}
}
