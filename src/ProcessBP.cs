/*
 * Stores pilotage booking applications in the gateway database and pushes approved ones on to the
 * port and marine tables. SaveIncomingBP handles a received document. ChkBPStatus accepts a new
 * application, and it accepts a change or a cancel only when an earlier booking with the same
 * reference, registration number and user exists. SaveIncBP then assigns an own reference and
 * writes the incoming log, booking row and acknowledgement inside one transaction. SaveBP applies
 * an edited application, copies approved ones to the master and marine tables or removes the
 * master row on cancellation, then records the status and queues a reply. All steps share appBP
 * and ds and report failure through errMsg and a false return.
 */
using System;
using ra.port.DocClass;

namespace ra.port.eGatewayLib
{
    public class ProcessBP
    {
        /// <summary>
        /// The application being worked on; SaveIncomingBP and SaveBP replace it with the caller's
        /// object, and GetApplyBP fills it from the database.
        /// </summary>
        public BookingPilot appBP = new BookingPilot();
        private eGWSqlMethod gwSql = new eGWSqlMethod();
        private eGatewayAdapter gwAdapter = new eGatewayAdapter();
        private InternalSqlMethod intSql = new InternalSqlMethod();
        private InternalAdapter intAdapter = new InternalAdapter();

        /// <summary>
        /// Writes approved bookings to the port system tables.
        /// </summary>
        ContainerSqlMethod Contsql = new ContainerSqlMethod();
        /// <summary>
        /// Writes approved "PL" bookings to the marine pilot schedule and ship booking.
        /// </summary>
        MarineSqlMethod Marinesql = new MarineSqlMethod();

        private Read_Table readTb = new Read_Table();
        private Set_Table setTb = new Set_Table();

        /// <summary>
        /// Carries "book_pilotage", "master_book_pilotage" and the rows built by the save helpers
        /// between steps, so later updates write back the rows that earlier steps filled.
        /// </summary>
        private System.Data.DataSet ds = new System.Data.DataSet();
        /// <summary>
        /// Cleared when a lookup, a save or the error reply fails; a document rejected by
        /// ChkBPStatus whose error reply was sent leaves it true.
        /// </summary>
        public bool bDeleteFile = true;
        public string errMsg = "";

        /// <summary>
        /// Used only to run the stored procedure that loads the booking table.
        /// </summary>
        PortSqlMethod pSql = new PortSqlMethod();

        public ProcessBP()
        {
        }

        /// <summary>
        /// Doubles single quotes so a value can sit inside a quoted SQL literal; null stays null.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// A rejection by ChkBPStatus returns false with bDeleteFile untouched, while a failed save
        /// also clears bDeleteFile; exceptions give false with the method name, source and message
        /// in errMsg.
        /// </summary>
        public bool SaveIncomingBP(ref ra.port.DocClass.BookingPilot BP, string fileName)
        {
            bool retVal = false;
            try
            {
                appBP = BP;

                if (! ChkBPStatus(fileName))
                    return retVal;

                if (!SaveIncBP(fileName))
                {
                    bDeleteFile = false;
                    return retVal;
                }

                retVal = true;
            }
            catch (Exception e)
            {
                errMsg = e.TargetSite.Name + "\n" + e.Source + "\n" + e.Message;
                retVal = false;
            }
            return retVal;
        }

        /// <summary>
        /// With bAdd true, the application gets a new "BP" own reference and its booking table is
        /// loaded; with bAdd false, "book_pilotage" must already be in ds, for example through
        /// GetApplyBP on this instance, because SetBPValue reads it from there.
        /// </summary>
        public bool SaveBP(bool bAdd, ref ra.port.DocClass.BookingPilot BP)
        {
            bool retVal = false;
            string strSql = "";
            try
            {
                appBP = BP;

                if (bAdd)
                {
                    if (!gwSql.NewDocRefNo(ref appBP.appHeader.own_refNo, "Select * from book_pilotage", "BP"))
                    {
                        errMsg = gwSql.errMsg;
                        return retVal;
                    }

                    if (!LoadBPTable())
                        return retVal;
                }

                if (!SetBPValue())
                    return retVal;

                if (!UpdateBPTb())
                    return retVal;

                // Approved new ("N") and changed ("C") applications go to the port system and then
                // to the master table; an approved cancel ("X") deletes the master row for the
                // same reference and SCN instead.
                if (appBP.appHeader.approve_status == "A")
                {
                    if (appBP.appHeader.apply_status == "N" || appBP.appHeader.apply_status == "C")
                    {
                        if (!Contsql.UpdateToPortSysV2Shift(ref appBP, ref ds))
                        {
                            errMsg = Contsql.errMsg;
                            return retVal;
                        }

                        // The master row is loaded by reference and SCN after the port system
                        // update, then overwritten from appBP and saved through its own adapter.
                        if (!LoadMasterBPTable())
                            return retVal;

                        if (!SetMasterBPValue())
                            return retVal;

                        if (!PortSqlMethod.sqlEGateway.UpdateTable("master_book_pilotage", ref gwAdapter.adMasterPilot, ref ds))
                        {
                            errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
                            return retVal;
                        }
                    }

                    if (appBP.appHeader.apply_status == "X")
                    {
                        strSql = "DELETE master_book_pilotage WHERE refNo='" + SqlText(appBP.auth.refNo) + "' AND scn='" + SqlText(appBP.scnInfo.scnNo) + "'";

                        if (!PortSqlMethod.sqlEGateway.ExecuteNonQuery(strSql))
                        {
                            errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
                            return retVal;
                        }
                    }
                }

                // Only approved service type "PL" reaches the marine tables, and only for "N" or
                // "C" applications.
                if (appBP.appHeader.approve_status == "A" && appBP.sServiceType == "PL")
                {
                   if (appBP.appHeader.apply_status == "N" || appBP.appHeader.apply_status == "C")
                        {
                            bool bScn = false;
                            // The marine updates need the numeric SCN, so it is looked up from the
                            // text SCN and stored on the application first.
                            appBP.scnInfo.intScnNo = gwSql.GetSCNNo(appBP.scnInfo.scnNo, ref bScn);
                            if (!Marinesql.UpdateToMarine_pilotschedule(ref appBP, ref ds))
                            {
                                errMsg = Marinesql.errMsg;
                                return retVal;
                            }

                            if (!Marinesql.UpdateToMarine_shipbook(ref appBP, ref ds))
                            {
                                errMsg = Marinesql.errMsg;
                                return retVal;
                            }
                        }
                }

                // For any approve status other than "P", the incoming log row takes the approve
                // status and a reply row is queued with the update flag set.
                if (appBP.appHeader.approve_status != "P") 
                {
                    if (!UpdateIncomingStatus())
                        return retVal;

                    if (!SaveOutgoing(true))
                        return retVal;
                }

                retVal = true;
            }
            catch (Exception e)
            {
                errMsg = "" + e.TargetSite + "\n" + e.Source + "\n" + e.Message;
            }
            return retVal;
        }

        /// <summary>
        /// Builds every row in ds first (incoming log, booking row, acknowledgement), then writes
        /// them in one transaction in the order Incoming, book_pilotage, Outgoing. A failure while
        /// building leaves the database untouched. Each failed write rolls back and returns false,
        /// and the three adapters are unbound from the transaction in finally whatever the outcome.
        /// </summary>
        private bool SaveIncBP(string fileName)
        {
            bool retVal = false;
            bool bTrans = false;

            // From here gwSql works with this instance's adapter set, the same one bound to the
            // transaction below.
            gwSql.gwAdapter = gwAdapter;

            // The "BP" own reference is placed on the header before the incoming row is built from
            // it.
            if (!gwSql.GetOwnRefNo(ref appBP.appHeader.own_refNo, "BP"))
                return retVal;

            try
            {
                if (!SaveIncoming(fileName))
                    return retVal;

                if (!LoadBPTable())
                    return retVal;

                if (!SetBPValue())
                    return retVal;

                if (!SaveAck(false))
                    return retVal;

                PortSqlMethod.sqlEGateway.BeginTrans();
                bTrans = true;

                // All three adapters must be bound to the open transaction before any UpdateTable,
                // so the writes commit or roll back together.
                gwSql.SetSqlTrans(PortSqlMethod.sqlEGateway.GetTransaction, ref gwAdapter.adIncoming, true, true, true);
                gwSql.SetSqlTrans(PortSqlMethod.sqlEGateway.GetTransaction, ref gwAdapter.adBookPilot, true, true, true);
                gwSql.SetSqlTrans(PortSqlMethod.sqlEGateway.GetTransaction, ref gwAdapter.adOutgoing, true, true, true);

                if (!PortSqlMethod.sqlEGateway.UpdateTable("Incoming", ref gwAdapter.adIncoming, ref ds))
                {
                    PortSqlMethod.sqlEGateway.RollbackTrans();
                    errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
                    return retVal;
                }

                if (!UpdateBPTb())
                {
                    PortSqlMethod.sqlEGateway.RollbackTrans();
                    errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
                    return retVal;
                }

                if (!PortSqlMethod.sqlEGateway.UpdateTable("Outgoing", ref gwAdapter.adOutgoing, ref ds))
                {
                    PortSqlMethod.sqlEGateway.RollbackTrans();

                    errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
                    return retVal;
                }

                PortSqlMethod.sqlEGateway.CommitTrans();
                bTrans = false;

                retVal = true;
            }
            catch (Exception e)
            {
                // bTrans is true only between BeginTrans and CommitTrans, so the rollback runs
                // only while a transaction is open; the own reference taken at the start is then
                // handed back.
                if (bTrans) PortSqlMethod.sqlEGateway.RollbackTrans();
                gwSql.RevertOwnRefNo("BP", ref ds);

                errMsg = e.TargetSite.Name + "\n" + e.Source + "\n" + e.Message;
            }
            finally
            {
                gwSql.RemoveSqlTrans(ref gwAdapter.adIncoming, true, true, true);
                gwSql.RemoveSqlTrans(ref gwAdapter.adBookPilot, true, true, true);
                gwSql.RemoveSqlTrans(ref gwAdapter.adOutgoing, true, true, true);
            }

            return retVal;
        }

        /// <summary>
        /// Builds the incoming log row with doc type "BP", file type "X" and status "P", stamping
        /// the receive time as day/abbreviated month/two-digit year with 12-hour time and AM/PM.
        /// </summary>
        private bool SaveIncoming(string fileName)
        {
            bool retVal = false;
            try
            {
                IncomingTb appTb = new IncomingTb();
                appTb.ownRefNo = appBP.appHeader.own_refNo;
                appTb.rocNo = appBP.auth.rocNo;
                appTb.userId = appBP.auth.userId;
                appTb.fromId = appBP.sender.fromID;
                appTb.refNo = appBP.auth.refNo;
                appTb.snrf = appBP.sender.snrf;
                appTb.agencyName = appBP.applicant.name;
                appTb.applyOn = appBP.auth.applyDate;
                appTb.recvOn = DateTime.Now.ToString("dd/MMM/yy hh:mm:ss tt");
                appTb.fileName = fileName;
                appTb.docType = "BP";
                appTb.fileType = "X";
                appTb.status = "P";

                // Only apply status "N" passes true; change and cancel documents pass false. On
                // success, the own reference that gwSql leaves on the row is copied back to the
                // header.
                retVal = gwSql.SaveIncoming(ref appTb, ref ds, appBP.appHeader.apply_status == "N" ? true : false);
                if (retVal == false)
                    errMsg = gwSql.errMsg;
                else
                    appBP.appHeader.own_refNo = appTb.ownRefNo;
            }
            catch (Exception e)
            {
                errMsg = e.Source + "\n" + e.Message;
                retVal = false;
            }
            return retVal;
        }

        /// <summary>
        /// Queues a "BP" reply to the sender's mailbox, not yet generated or sent, with retry 1;
        /// bUpdate is passed straight to gwSql.
        /// </summary>
        private bool SaveOutgoing(bool bUpdate)
        {
            bool retVal = false;
            try
            {
                OutgoingTb appTb = new OutgoingTb();
                appTb.ownRefNo = appBP.appHeader.own_refNo;
                appTb.docType = "BP";
                appTb.fileType = "X";

                appTb.toMailbox = appBP.sender.fromID;
                appTb.rocNo = appBP.auth.rocNo;
                appTb.userId = appBP.auth.userId;
                appTb.refNo = appBP.auth.refNo;
                appTb.snrf = appBP.sender.snrf;
                appTb.agencyName = appBP.applicant.name;
                appTb.fileName = "";
                appTb.applyOn = appBP.auth.applyDate;
                appTb.firstSendOn = "";
                appTb.retrySendOn = "";
                appTb.statusRemark = "";

                appTb.fileGenerated = false;
                appTb.retry = 1;
                appTb.send = false;
                appTb.sendErr = false;
                appTb.ediCoutner = "";

                retVal = gwSql.SaveOutgoing(ref appTb, ref ds, bUpdate);
                if (retVal == false)
                    errMsg = gwSql.errMsg;
            }
            catch (Exception e)
            {
                errMsg = e.Source + "\n" + e.Message;
                retVal = false;
            }
            return retVal;
        }

        /// <summary>
        /// Same as SaveOutgoing but with doc type "ACK" and an empty agency name; SaveIncBP calls
        /// it with false and saves the row within its transaction.
        /// </summary>
        private bool SaveAck(bool bUpdate)
        {
            bool retVal = false;
            try
            {
                OutgoingTb appTb = new OutgoingTb();
                appTb.ownRefNo = appBP.appHeader.own_refNo;
                appTb.docType = "ACK";
                appTb.fileType = "X";

                appTb.toMailbox = appBP.sender.fromID;
                appTb.rocNo = appBP.auth.rocNo;
                appTb.userId = appBP.auth.userId;
                appTb.refNo =appBP.auth.refNo;
                appTb.snrf = appBP.sender.snrf;
                appTb.agencyName = "";
                appTb.fileName = "";
                appTb.applyOn = appBP.auth.applyDate;
                appTb.firstSendOn = "";
                appTb.retrySendOn =  "";
                appTb.statusRemark = "";

                appTb.fileGenerated = false;
                appTb.retry = 1;
                appTb.send = false;
                appTb.sendErr = false;
                appTb.ediCoutner = "";

                retVal = gwSql.SaveOutgoing(ref appTb, ref ds, bUpdate);
                if (retVal == false)
                    errMsg = gwSql.errMsg;
            }
            catch (Exception e)
            {
                errMsg = e.Source + "\n" + e.Message;
                retVal = false;
            }
            return retVal;
        }

        /// <summary>
        /// Copies the approve status onto the incoming log row or rows that carry this own
        /// reference.
        /// </summary>
        private bool UpdateIncomingStatus()
        {
            bool retVal = false;
            try
            {
                string strSql = "Update incoming set status = '" + SqlText(appBP.appHeader.approve_status) + "' " +
                                "where own_refno = '" + SqlText(appBP.appHeader.own_refNo) + "'";
                retVal = PortSqlMethod.sqlEGateway.ExecuteNonQuery(strSql);
                if (retVal == false)
                    errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
            }
            catch (Exception e)
            {
                errMsg = e.Source + "\n" + e.Message;
                retVal = false;
            }
            return retVal;
        }

        /// <summary>
        /// Writes pending changes in ds's "book_pilotage" table through the booking adapter; it
        /// must follow LoadBPTable and SetBPValue.
        /// </summary>
        private bool UpdateBPTb()
        {
            bool retVal = false;
            try
            {
                if (! PortSqlMethod.sqlEGateway.UpdateTable("book_pilotage", ref gwAdapter.adBookPilot, ref ds))
                {
                    errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
                    return retVal;
                }
                retVal = true;
            }
            catch (Exception e)
            {
                errMsg = e.Source + "\n" + e.Message;
                retVal = false;
            }
            return retVal;
        }

        /// <summary>
        /// Removes the booking rows for the given own reference with a direct statement, outside
        /// any transaction.
        /// </summary>
        public bool Delete(string ownRefNo)
        {
            bool bResult = false;
            try
            {
                string strSql = "Delete book_pilotage where own_refNo = '" + SqlText(ownRefNo) + "'";

                if (!PortSqlMethod.sqlEGateway.ExecuteNonQuery(strSql))
                {
                    errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
                    return bResult;
                }

                bResult = true;
            }
            catch (Exception e)
            {
                errMsg = "" + e.TargetSite + "\n" + e.Source + "\n" + e.Message;
                bResult = false;
            }

            return bResult;
        }
        #region --> Booking Pilot Status
        /// <summary>
        /// Decides whether a received document may proceed. "N" passes at once. "C" and "X" pass
        /// only when an earlier booking with the same reference, registration number and user
        /// exists; otherwise an error reply is sent and errMsg holds the rejection text. Any other
        /// status returns false with no error reply.
        /// </summary>
        private bool ChkBPStatus(string fileName)
        {
            bool retVal = false;
            bool ret = true;
            string strErr = "";
            string strSql = "";
            bool bExist = false;

            try
            {
                // Trimming and upper-casing let " c" count as "C"; a null status throws, and the
                // catch below reports it.
                switch (appBP.appHeader.apply_status.ToUpper().Trim())
                {
                    case "N":
                        retVal = true;
                        break;
                    case "C":
                        strSql = "Select own_refNo from book_pilotage where (refNo='" + SqlText(appBP.auth.refNo) + "') and (roc_no='" + SqlText(appBP.auth.rocNo) + "') " +
                                 "and (user_Id='" + SqlText(appBP.auth.userId) + "') ";
                        // A failed lookup is treated as a processing error, so bDeleteFile is
                        // cleared.
                        if (!PortSqlMethod.sqlEGateway.RecordExist(strSql, ref bExist))
                        {
                            bDeleteFile = false;
                            errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
                            return retVal;
                        }

                        if (!bExist)
                        {
                            strErr = "No new Book Pilotage application apply before. Request for Changes is ignored.";
                            ret = false;
                        }
                        else
                            retVal = true;

                        break;
                    case "X":
                        strSql = "Select own_refNo from book_pilotage where (refNo='" + SqlText(appBP.auth.refNo) + "') and (roc_no='" + SqlText(appBP.auth.rocNo) + "') " +
                                 "and (user_Id='" + SqlText(appBP.auth.userId) + "')";
                        if (!PortSqlMethod.sqlEGateway.RecordExist(strSql, ref bExist))
                        {
                            bDeleteFile = false;
                            errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
                            return retVal;
                        }

                        if (!bExist)
                        {
                            strErr = "No new Book Pilotage application apply before. Request for Cancel is ignored.";
                            ret = false;
                        }
                        else
                            retVal = true;

                        break;
                    default:
                        break;
                }

                // ret is false only for a change or cancel with no earlier booking; the error
                // reply goes through ProcessIncError, and if sending it fails, bDeleteFile is
                // cleared.
                if (!ret)
                {
                    ProcessIncError pErr = new ProcessIncError();
                    pErr.SetErrorClass(appBP.sender, appBP.auth, fileName, strErr, "BP", appBP.sa.code);

                    if (!pErr.Start())
                    {
                        bDeleteFile = false;
                        errMsg = pErr.errMsg;
                        return retVal;
                    }

                    errMsg = strErr;
                }
            }
            catch (Exception e)
            {
                errMsg = "Error catch at ChkBPStatus() : " + e.Source + ", " + e.Message;
                retVal = false;
            }

            return retVal;
        }

        #endregion

        #region getBPFunc
        /// <summary>
        /// Loads the booking with the given own reference into appBP by way of the "book_pilotage"
        /// table in ds, which then stays loaded for a later SaveBP with bAdd false.
        /// </summary>
        public bool GetApplyBP(string ownRefNo)
        {
            bool retVal = false;
            try
            {
                appBP.appHeader.own_refNo = ownRefNo;

                if (!LoadBPTable())
                    return retVal;

                System.Data.DataTable bpTable = ds.Tables["book_pilotage"];

                if (!readTb.Booking_Pilot(ref appBP, ref bpTable))
                {
                    errMsg = readTb.s_errMsg;
                    return retVal;
                }

                retVal = true;
            }
            catch (Exception e)
            {
                errMsg = e.TargetSite + "\n" + e.Source + "\n" + e.Message;
            }
            return retVal;
        }
        #endregion

        #region Load Table and SetValue:
        /// <summary>
        /// Runs sp_GetBookPilotageByRefNo with the header's own reference into the "book_pilotage"
        /// table of ds; the booking adapter is prepared first so UpdateBPTb can write changes back.
        /// </summary>
        public bool LoadBPTable()
        {
            bool retVal = false;
            try
            {
                gwAdapter.SetBookPilotAd();

                System.Data.SqlClient.SqlParameter para = pSql.MakeParameter("@own_refNo", appBP.appHeader.own_refNo);

                if (!pSql.RunProcedure("sp_GetBookPilotageByRefNo", "book_pilotage", PortSqlMethod.sqlEGateway.GetConnection, para, ref ds))
                {
                    errMsg = pSql.e_msg;
                    return retVal;
                }

                retVal = true;
            }
            catch (Exception e)
            {
                errMsg = e.Source + "\n" + e.Message;
                retVal = false;
            }
            return retVal;
        }

        /// <summary>
        /// Loads master rows matching the application's reference and SCN through the master
        /// adapter, which SaveBP then uses to save them.
        /// </summary>
        public bool LoadMasterBPTable()
        {
            bool retVal = false;
            try
            {
                gwAdapter.SetMasterBookPilotAd();

                string strSql = "Select * from master_book_pilotage where refNo = '" + SqlText(appBP.auth.refNo) + "' AND scn ='" + SqlText(appBP.scnInfo.scnNo) + "'";
                if (!PortSqlMethod.sqlEGateway.OpenTable("master_book_pilotage", strSql, ref ds, ref gwAdapter.adMasterPilot))
                {
                    errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
                    return retVal;
                }

                retVal = true;
            }
            catch (Exception e)
            {
                errMsg = e.Source + "\n" + e.Message;
                retVal = false;
            }
            return retVal;
        }

        /// <summary>
        /// Copies appBP's values into the loaded "book_pilotage" table, so LoadBPTable must have
        /// run first.
        /// </summary>
        public bool SetBPValue()
        {
            bool retVal = false;
            try
            {
                System.Data.DataTable bpTable = ds.Tables["book_pilotage"];
                if (!setTb.Booking_Pilot(ref appBP, ref bpTable))
                {
                    errMsg = setTb.errMsg;
                    return retVal;
                }

                retVal = true;
            }
            catch (Exception e)
            {
                errMsg = "" + e.TargetSite + "\n" + e.Source + "\n" + e.Message;
                retVal = false;
            }
            return retVal;
        }

        /// <summary>
        /// Copies appBP's values into the loaded "master_book_pilotage" table, so LoadMasterBPTable
        /// must have run first.
        /// </summary>
        public bool SetMasterBPValue()
        {
            bool retVal = false;
            try
            {
                System.Data.DataTable bpTable = ds.Tables["master_book_pilotage"];
                if (!setTb.Master_book_pilotage(ref appBP, ref bpTable))
                {
                    errMsg = setTb.errMsg;
                    return retVal;
                }

                retVal = true;
            }
            catch (Exception e)
            {
                errMsg = "" + e.TargetSite + "\n" + e.Source + "\n" + e.Message;
                retVal = false;
            }
            return retVal;
        }
        #endregion
    }
}
