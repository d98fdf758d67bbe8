/*
 * Saves export booking applications to the gateway database. For an incoming file, SaveIncomingEx
 * first checks the apply status against the stored applications. SaveIncEX then allocates an "EB"
 * own reference number, prepares an incoming log row, the header, item and cargo rows and an
 * acknowledgement row in the shared DataSet, and writes them all in one transaction. SaveEX saves
 * edits made later and, when approval is no longer pending, also updates the incoming status and
 * queues an outgoing reply. LoadEXTable must run before SetEXValue or GetApplyEX, because both
 * read the tables it fills in ds.
 */
using System;

namespace ra.port.eGatewayLib
{
    public class ProcessExBooking
    {
        /// <summary>
        /// The application being processed. SaveIncomingEx and SaveEX replace it with the caller's
        /// instance, while GetApplyEX fills the current instance in place.
        /// </summary>
        public ra.port.DocClass.ApplyExportBooking appEx = new ra.port.DocClass.ApplyExportBooking();

        private eGWSqlMethod gwSql = new eGWSqlMethod();
        private eGatewayAdapter gwAdapter = new eGatewayAdapter();
        private InternalSqlMethod intSql = new InternalSqlMethod();
        private InternalAdapter intAdapter = new InternalAdapter();
        private Read_Table readTb = new Read_Table();
        private Set_Table setTb = new Set_Table();

        /// <summary>
        /// Shared staging area. The header, item, cargo, incoming and outgoing tables loaded or
        /// added by the helper methods all live here and are written back by table name.
        /// </summary>
        private System.Data.DataSet ds = new System.Data.DataSet();

        /// <summary>
        /// Set to false only on failures where the source file should be kept: a lookup or
        /// error-logging failure in ChkEXStatus, or a failed save in SaveIncEX. A change or cancel
        /// request rejected by ChkEXStatus leaves it true. It is never reset to true between calls.
        /// </summary>
        public bool bDeleteFile = true;

        private PortSqlMethod pSql = new PortSqlMethod();

        public string errMsg = "";

        public ProcessExBooking()
        {
        }

        /// <summary>
        /// Doubles single quotes so a value can sit inside a quoted SQL literal: it's becomes
        /// it''s. Null stays null.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Returns false both when the status check rejects the request and when saving fails. The
        /// caller can tell them apart through bDeleteFile, which stays true for a logged rejection
        /// and becomes false for a failed save or lookup.
        /// </summary>
        public bool SaveIncomingEx(ref ra.port.DocClass.ApplyExportBooking Ex, string fileName)
        {
            bool bReturn = false;
            try
            {
                appEx = Ex;

                // False here means either a change or cancel request that was rejected and logged
                // as an incoming error, or a database or logging failure inside the check.
                if (!ChkEXStatus(fileName))
                { return bReturn; }

                if (!SaveIncEX(fileName))
                {
                    bDeleteFile = false;
                    return bReturn;
                }
                
                bReturn = true;
            }
            catch (Exception ex)
            {
                errMsg = ex.TargetSite.Name + "\n" + ex.Source + "\n" + ex.Message;
                bReturn = false;
            }
            return bReturn;
        }

        private bool SaveIncEX(string fileName)
        {
            bool bReturn = false;
            bool bInTrans = false;

            gwSql.gwAdapter = gwAdapter;

            // The reference number is allocated before anything else because every row prepared
            // below carries it: incoming, header, items, cargo and the acknowledgement.
            if (!gwSql.GetOwnRefNo(ref appEx.appHeader.own_refNo, "EB"))
            {
                return bReturn;
            }

            try
            {
                // These four steps only fill tables in ds. The Incoming and Outgoing tables and
                // the three booking tables are written back by the UpdateTable calls inside the
                // transaction further down.
                if (!SaveIncoming(fileName))
                {
                    return bReturn;
                }

                if (!LoadEXTable())
                {
                    return bReturn;
                }

                if (!SetEXValue())
                {
                    return bReturn;
                }

                // Queues an "ACK" outgoing row addressed to the sender's fromID. It is written in
                // the same transaction as the incoming row, so an acknowledgement is only stored
                // together with the application.
                if (!SaveAck(false))
                {
                    return bReturn;
                }

                // All five adapters share one transaction, so the incoming row, the three booking
                // tables and the outgoing row are committed or rolled back together. They are
                // written in that order: incoming, booking tables, outgoing.
                PortSqlMethod.sqlEGateway.BeginTrans();
                bInTrans = true;
                gwSql.SetSqlTrans(PortSqlMethod.sqlEGateway.GetTransaction, ref gwAdapter.adIncoming, true, true, true);
                gwSql.SetSqlTrans(PortSqlMethod.sqlEGateway.GetTransaction, ref gwAdapter.adExportBookingHdr, true, true, true);
                gwSql.SetSqlTrans(PortSqlMethod.sqlEGateway.GetTransaction, ref gwAdapter.adExportBookingItm, true, true, true);
                gwSql.SetSqlTrans(PortSqlMethod.sqlEGateway.GetTransaction, ref gwAdapter.adExportBookingCargo, true, true, true);
                gwSql.SetSqlTrans(PortSqlMethod.sqlEGateway.GetTransaction, ref gwAdapter.adOutgoing, true, true, true);

                // A false return from UpdateTable does not throw, so the rollback must happen here
                // and not in the catch block.
                if (!PortSqlMethod.sqlEGateway.UpdateTable("Incoming", ref gwAdapter.adIncoming, ref ds))
                {
                    PortSqlMethod.sqlEGateway.RollbackTrans();
                    errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
                    return bReturn;
                }

                if (!UpdateEXTb())
                {
                    PortSqlMethod.sqlEGateway.RollbackTrans();
                    errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
                    return bReturn;
                }

                if (!PortSqlMethod.sqlEGateway.UpdateTable("Outgoing", ref gwAdapter.adOutgoing, ref ds))
                {
                    PortSqlMethod.sqlEGateway.RollbackTrans();
                    errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
                    return bReturn;
                }
               
                PortSqlMethod.sqlEGateway.CommitTrans();

                bReturn = true;
            }
            catch (Exception ex)
            {
                // Rolls back only if BeginTrans was reached. Exceptions thrown while the rows are
                // being prepared happen before any transaction exists.
                if (bInTrans)
                {
                    PortSqlMethod.sqlEGateway.RollbackTrans();
                }
                // On an exception, the allocated "EB" reference number is handed back through
                // gwSql, using ds.
                gwSql.RevertOwnRefNo("EB", ref ds);
                errMsg = ex.TargetSite.Name + "\n" + ex.Source + "\n" + ex.Message;
            }
            finally
            {
                // Runs on every exit, including the early returns, so no adapter keeps the
                // transaction attached. Before BeginTrans it is also called on adapters that never
                // had one.
                gwSql.RemoveSqlTrans(ref gwAdapter.adIncoming, true, true, true);
                gwSql.RemoveSqlTrans(ref gwAdapter.adExportBookingHdr, true, true, true);
                gwSql.RemoveSqlTrans(ref gwAdapter.adExportBookingItm, true, true, true);
                gwSql.RemoveSqlTrans(ref gwAdapter.adExportBookingCargo, true, true, true);
                gwSql.RemoveSqlTrans(ref gwAdapter.adOutgoing, true, true, true);
            }
            return bReturn;
        }

        /// <summary>
        /// With bAdd true, a new number is allocated and the tables are loaded for it. With bAdd
        /// false, the caller must already have run LoadEXTable or GetApplyEX so the three tables
        /// exist in ds. Unlike SaveIncEX, these writes are not wrapped in a transaction.
        /// </summary>
        public bool SaveEX(bool bAdd, ref ra.port.DocClass.ApplyExportBooking app_Ex)
        {
            bool bReturn = false;

            try
            {
                appEx = app_Ex;

                if (bAdd)
                {
                    // NewDocRefNo is given a query on apply_export_booking_hdr and writes the new
                    // number straight into appEx.appHeader.own_refNo through the ref argument.
                    if (!gwSql.NewDocRefNo(ref appEx.appHeader.own_refNo, "Select * from apply_export_booking_hdr", "EB"))
                    {
                        errMsg = gwSql.errMsg;
                        return bReturn;
                    }

                    // Loads the three tables for the new number so that SetEXValue has tables in
                    // ds to fill.
                    if (!LoadEXTable())
                    {
                        return bReturn;
                    }
                }

                if (!SetEXValue())
                {
                    return bReturn;
                }


                if (!UpdateEXTb())
                {
                    return bReturn;
                }

                // For approve status "P", only the header, items and cargo are saved. Any other
                // status also copies that status onto the incoming row and queues an outgoing "EB"
                // reply.
                if (appEx.appHeader.approve_status != "P")
                {
                    if (!UpdateIncomingStatus())
                    {
                        return bReturn;
                    }

                    if (!SaveOutgoing(true))
                    {
                        return bReturn;
                    }
                }              

                bReturn = true;
            }
            catch (Exception ex)
            {
                errMsg = ex.TargetSite + "\n" + ex.Source + "\n" + ex.Message;
            }
            return bReturn;
        }

        private bool UpdateIncomingStatus()
        {
            bool bReturn = false;
            try
            {
                // Writes the approval status onto the incoming log row with the same own_refno, so
                // the original incoming entry reflects the decision.
                string s_cmd = "Update incoming set status = '" + SqlText(appEx.appHeader.approve_status) + "' where own_refno = '" + SqlText(appEx.appHeader.own_refNo) + "'";
                bReturn = PortSqlMethod.sqlEGateway.ExecuteNonQuery(s_cmd);
                if (!bReturn) errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
            }
            catch (Exception ex)
            {
                errMsg = ex.Source + "\n" + ex.Message;
                bReturn = false;
            }
            return bReturn;
        }

        private bool SaveIncoming(string fileName)
        {
            bool bReturn = false;
            try
            {
                ra.port.DocClass.IncomingTb tb = new ra.port.DocClass.IncomingTb();
                tb.ownRefNo = appEx.appHeader.own_refNo;
                tb.rocNo = appEx.authInfo.rocNo;
                tb.userId = appEx.authInfo.userId;
                tb.fromId = appEx.senderInfo.fromID;
                tb.refNo = appEx.authInfo.refNo;
                tb.snrf = appEx.senderInfo.snrf;
                tb.agencyName = appEx.applicant.company;
                tb.applyOn = appEx.authInfo.applyDate;
                // The receive time uses the 12-hour clock with an AM/PM marker, in local time and
                // the current culture.
                tb.recvOn = DateTime.Now.ToString("dd/MMM/yy hh:mm:ss tt");
                tb.fileName = fileName;
                tb.docType = "EB";
                tb.fileType = "X";
                // A new incoming record always starts with status "P".
                tb.status = "P";

                // The third argument is true only for apply status "N" (a new application); change
                // and cancel requests pass false. On success, the helper's tb.ownRefNo is copied
                // back to the header, since the helper can change it.
                bReturn = gwSql.SaveIncoming(ref tb, ref ds, (appEx.appHeader.apply_status == "N" ? true : false));
                if (!bReturn)
                    errMsg = gwSql.errMsg;
                else
                    appEx.appHeader.own_refNo = tb.ownRefNo;
            }
            catch (Exception ex)
            {
                errMsg = ex.Source + "\n" + ex.Message;
                bReturn = false;
            }
            return bReturn;
        }

        private bool SaveOutgoing(bool bUpdate)
        {
            bool bReturn = false;
            try
            {
                ra.port.DocClass.OutgoingTb tb = new ra.port.DocClass.OutgoingTb();
                tb.ownRefNo = appEx.appHeader.own_refNo;
                tb.docType = "EB";
                tb.fileType = "X";
                tb.toMailbox = appEx.senderInfo.fromID;
                tb.rocNo = appEx.authInfo.rocNo;
                tb.userId = appEx.authInfo.userId;
                tb.refNo = appEx.authInfo.refNo;
                tb.snrf = appEx.senderInfo.snrf;
                tb.agencyName = appEx.applicant.company;
                tb.fileName = "";
                tb.applyOn = appEx.authInfo.applyDate;
                tb.firstSendOn = "";
                tb.retrySendOn = "";
                tb.statusRemark = "";
                tb.fileGenerated = false;
                // The row is queued for later file generation and sending. The retry count starts
                // at 1, and fileGenerated, send and sendErr all start false.
                tb.retry = 1;
                tb.send = false;
                tb.sendErr = false;
                tb.ediCoutner = "";

                bReturn = gwSql.SaveOutgoing(ref tb, ref ds, bUpdate);
                if (!bReturn)
                    errMsg = gwSql.errMsg;
            }
            catch (Exception ex)
            {
                errMsg = ex.Source + "\n" + ex.Message;
                bReturn = false;
            }
            return bReturn;
        }

        private bool SaveAck(bool bUpdate)
        {
            bool bReturn = false;
            try
            {
                ra.port.DocClass.OutgoingTb tb = new ra.port.DocClass.OutgoingTb();
                tb.ownRefNo = appEx.appHeader.own_refNo;
                // Differs from SaveOutgoing in two ways: docType is "ACK", and the agency name
                // comes from scnInfo.sa.name and not from the applicant's company.
                tb.docType = "ACK";
                tb.fileType = "X";
                tb.toMailbox = appEx.senderInfo.fromID;
                tb.rocNo = appEx.authInfo.rocNo;
                tb.userId = appEx.authInfo.userId;
                tb.refNo = appEx.authInfo.refNo;
                tb.snrf = appEx.senderInfo.snrf;
                tb.agencyName = appEx.scnInfo.sa.name;
                tb.fileName = "";
                tb.applyOn = appEx.authInfo.applyDate;
                tb.firstSendOn = "";
                tb.retrySendOn = "";
                tb.statusRemark = "";
                tb.fileGenerated = false;
                tb.retry = 1;
                tb.send = false;
                tb.sendErr = false;
                tb.ediCoutner = "";

                bReturn = gwSql.SaveOutgoing(ref tb, ref ds, bUpdate);
                if (!bReturn)
                    errMsg = gwSql.errMsg;
            }
            catch (Exception ex)
            {
                errMsg = ex.Source + "\n" + ex.Message;
                bReturn = false;
            }
            return bReturn;
        }

        private bool UpdateEXTb()
        {
            bool bReturn = false;
            try
            {
                // Writes the header, then the items, then the cargo, and stops at the first
                // failure. From SaveIncEX these writes run inside the transaction; from SaveEX
                // they run without one.
                if (!PortSqlMethod.sqlEGateway.UpdateTable("apply_export_booking_hdr", ref gwAdapter.adExportBookingHdr, ref ds))
                {
                    errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
                    return bReturn;
                }
                if (!PortSqlMethod.sqlEGateway.UpdateTable("apply_export_booking_itm", ref gwAdapter.adExportBookingItm, ref ds))
                {
                    errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
                    return bReturn;
                }
                if (!PortSqlMethod.sqlEGateway.UpdateTable("apply_export_booking_cargo", ref gwAdapter.adExportBookingCargo, ref ds))
                {
                    errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
                    return bReturn;
                }
                bReturn = true;
            }
            catch (Exception ex)
            {
                errMsg = ex.Source + "\n" + ex.Message;
                bReturn = false;
            }
            return bReturn;
        }

        /// <summary>
        /// Runs three separate statements that are not inside a transaction. If a later statement
        /// fails, the rows already deleted stay deleted, and errMsg holds the failing statement's
        /// error.
        /// </summary>
        public bool Delete(string ownRefNo)
        {
            bool bReturn = false;
            try
            {
                string cmd = "Delete apply_export_booking_hdr where own_refNo = '" + SqlText(ownRefNo) + "'";
                if (!PortSqlMethod.sqlEGateway.ExecuteNonQuery(cmd))
                {
                    errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
                    return bReturn;
                }

                cmd = "Delete apply_export_booking_itm where own_refNo = '" + SqlText(ownRefNo) + "'";
                if (!PortSqlMethod.sqlEGateway.ExecuteNonQuery(cmd))
                {
                    errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
                    return bReturn;
                }

                cmd = "Delete apply_export_booking_cargo where own_refNo = '" + SqlText(ownRefNo) + "'";
                if (!PortSqlMethod.sqlEGateway.ExecuteNonQuery(cmd))
                {
                    errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
                    return bReturn;
                }

                bReturn = true;
            }
            catch (Exception ex)
            {
                errMsg = ex.TargetSite + "\n" + ex.Source + "\n" + ex.Message;
                bReturn = false;
            }
            return bReturn;
        }

        private bool ChkEXStatus(string fileName)
        {
            bool bReturn = false;
            bool bStatus = true;
            string s_msg = "";
            string s_cmd = "";
            bool bExisted = false;

            try
            {
                // "N" always passes. "C" and "X" pass only if a header exists with the same refNo,
                // roc_no and user_Id. Any other value matches no case, so the method returns false
                // without logging anything or setting errMsg. A null status throws and is caught
                // below.
                switch (appEx.appHeader.apply_status.ToUpper().Trim())
                {
                    case "N" :
                        bReturn = true;
                        break;

                    case "C" :
                        s_cmd = "Select own_refNo from apply_export_booking_hdr where (refNo='" + SqlText(appEx.authInfo.refNo) + 
                                "') and (roc_no='" + SqlText(appEx.authInfo.rocNo) + "') and (user_Id='" +
                                SqlText(appEx.authInfo.userId) + "')";
                        // A failed lookup is a database problem, not a rejected request, so the
                        // source file is kept.
                        if (!PortSqlMethod.sqlEGateway.RecordExist(s_cmd, ref bExisted))
                        {
                            bDeleteFile = false;
                            errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
                            return bReturn;
                        }

                        if (bExisted)
                        { 
                            bReturn = true;
                        }
                        else
                        {
                            s_msg = "No new Export Booking application apply before. Request for Changes is ignored.";
						    bStatus = false;
                        }
                        break;

                    case "X":
                        s_cmd = "Select own_refNo from apply_export_booking_hdr where (refNo='" + SqlText(appEx.authInfo.refNo) + 
                                "') and (roc_no='" + SqlText(appEx.authInfo.rocNo) + "') and (user_Id='" +
                                SqlText(appEx.authInfo.userId) + "')";
                        if (!PortSqlMethod.sqlEGateway.RecordExist(s_cmd, ref bExisted))
                        {
                            bDeleteFile = false;
                            errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
                            return bReturn;
                        }

                        if (bExisted)
                        {
                            bReturn = true;
                        }
                        else
                        {
                            s_msg = "No new Export Booking application apply before. Request for Cancel is ignored.";
                            bStatus = false;
                        }
                        break;
                }

                // Rejection path: the reason is logged through ProcessIncError under doc type
                // "EB", and the method returns false with errMsg set to that reason. bDeleteFile
                // stays true unless the logging itself fails.
                if (!bStatus)
                {
                    ProcessIncError incErr = new ProcessIncError();
                    incErr.SetErrorClass(appEx.senderInfo, appEx.authInfo, fileName, s_msg, "EB", "");
                    if (!incErr.Start())
                    {
                        bDeleteFile = false;
                        errMsg = incErr.errMsg;
                        return bReturn;
                    }
                    errMsg = s_msg;
                }
            }
            catch (Exception ex)
            {
                errMsg = "Error catch at ChkEXStatus() : " + ex.Source + ", " + ex.Message;
                bReturn = false;
            }

            return bReturn;
        }

        public bool GetApplyEX(string ownRefNo)
        {
            bool bReturn = false;
            try
            {
                // The key is set first because LoadEXTable reads appEx.appHeader.own_refNo.
                appEx.appHeader.own_refNo = ownRefNo;
                if (!LoadEXTable())
                {
                    return bReturn;
                }

                System.Data.DataTable dt = ds.Tables["apply_export_booking_hdr"];
                // Reads the header into appEx, then the items into contInfoLst and the cargo into
                // cargoInfoLst. The first failure stops the load with readTb's message.
                if (!readTb.Apply_Export_Booking_Hdr(ref appEx, ref dt))
                {
                    errMsg = readTb.s_errMsg; return bReturn;
                }
                dt = ds.Tables["apply_export_booking_itm"];
                if (!readTb.Apply_Export_Booking_Itm(ref appEx.contInfoLst, ref dt))
                {
                    errMsg = readTb.s_errMsg; return bReturn;
                }
                dt = ds.Tables["apply_export_booking_cargo"];
                if (!readTb.Apply_Export_Booking_Cargo(ref appEx.cargoInfoLst, ref dt))
                {
                    errMsg = readTb.s_errMsg; return bReturn;
                }
                bReturn = true;
            }
            catch (Exception ex)
            {
                errMsg = ex.TargetSite + "\n" + ex.Source + "\n" + ex.Message;
                bReturn = false;
            }
            return bReturn;
        }

        public bool LoadEXTable()
        {
            bool bReturn = false;
            try
            {
                // Prepares the export-booking adapters in gwAdapter, which UpdateEXTb later uses
                // to write these tables back.
                gwAdapter.SetApplyExportBookingAd();

                System.Data.SqlClient.SqlParameter s_refNo = 
                            pSql.MakeParameter("@own_refNo", appEx.appHeader.own_refNo);
                // Each procedure fills a table in ds named by its second argument. SetEXValue,
                // GetApplyEX and UpdateEXTb look the tables up by these same names.
                if (!pSql.RunProcedure("sp_GetExportBookingHdrByRefNo", "apply_export_booking_hdr", 
                                       PortSqlMethod.sqlEGateway.GetConnection, s_refNo, ref ds))
                { 
                    errMsg = pSql.e_msg; 
                    return bReturn;
                }
                // A new parameter is built for each call, because one SqlParameter object cannot
                // belong to two commands' parameter collections at once.
                s_refNo = pSql.MakeParameter("@own_refNo", appEx.appHeader.own_refNo);
                if (!pSql.RunProcedure("sp_GetExportBookingItmByRefNo", "apply_export_booking_itm", 
                                       PortSqlMethod.sqlEGateway.GetConnection, s_refNo, ref ds))
                { 
                    errMsg = pSql.e_msg; 
                    return bReturn;
                }
                s_refNo = pSql.MakeParameter("@own_refNo", appEx.appHeader.own_refNo);
                if (!pSql.RunProcedure("sp_GetExportBookingCargoByRefNo", "apply_export_booking_cargo", 
                                       PortSqlMethod.sqlEGateway.GetConnection, s_refNo, ref ds))
                { 
                    errMsg = pSql.e_msg; 
                    return bReturn;
                }
                bReturn = true;
            }
            catch(Exception ex)
            { 
                errMsg = ex.Source + "\n" + ex.Message; 
                bReturn = false;
            }
            return bReturn;
        }

        /// <summary>
        /// Copies appEx into the three tables loaded by LoadEXTable. Item and cargo rows are given
        /// the header's own_refNo explicitly so they are keyed to the header.
        /// </summary>
        public bool SetEXValue()
        {
            bool bReturn = false;
            try
            {
                System.Data.DataTable dt = ds.Tables["apply_export_booking_hdr"];
                if (!setTb.Apply_Export_Booking_Hdr(ref appEx, ref dt))
                {
                    errMsg = setTb.errMsg;
                    return bReturn;
                }
                dt = ds.Tables["apply_export_booking_itm"];
                // If LoadEXTable has not filled ds, the table lookups here return null, and that
                // null is what reaches the setter.
                if (!setTb.Apply_Export_Booking_Itm(ref appEx.contInfoLst, ref dt, appEx.appHeader.own_refNo))
                {
                    errMsg = setTb.errMsg;
                    return bReturn;
                }
                dt = ds.Tables["apply_export_booking_cargo"];
                if (!setTb.Apply_Export_Booking_Cargo(ref appEx.cargoInfoLst, ref dt, appEx.appHeader.own_refNo))
                {
                    errMsg = setTb.errMsg;
                    return bReturn;
                }
                bReturn = true;
            }
            catch (Exception ex)
            {
                errMsg = ex.TargetSite + "\n" + ex.Source + "\n" + ex.Message;
                bReturn = false;
            }
            return bReturn;
        }
    }
}
