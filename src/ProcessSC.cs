/*
 * Saves Shift Cargo applications into the eGateway database: header, item and machine rows, plus
 * an incoming log row and outgoing queue rows. For an EDI file, SaveIncomingSC first checks the
 * requested status with ChkSCStatus, then SaveIncSC gets a reference number and stages the
 * incoming, Shift Cargo and acknowledgement rows in the shared DataSet. It then writes them all in
 * one transaction. SaveSC handles adds and edits made locally, and queues an outgoing reply once
 * the approve status leaves "P". Every method works on the shared appSC, ds and adapters, so
 * LoadSCTable must fill ds before SetSCValue copies values in and UpdateSCTb writes them. Failures
 * return false and leave the reason in errMsg.
 */
using System;
using System.Windows.Forms;
using ra.port.DocClass;
using ra.port.eGatewayLib;
using System.Data;

namespace ra.port.eGatewayLib
{
    public class ProcessSC
    {
        /// <summary>
        /// The application being processed. SaveIncomingSC and SaveSC replace it with the object
        /// passed in, and GetApplySC fills it from the database.
        /// </summary>
        public ApplyShiftCargo appSC = new ApplyShiftCargo();

        eGWSqlMethod gwSql = new eGWSqlMethod();
        /// <summary>
        /// Holds the header, item and machine adapters that LoadSCTable binds through OpenTable and
        /// UpdateSCTb later writes back. It also holds the incoming and outgoing adapters used in
        /// SaveIncSC.
        /// </summary>
        eGatewayAdapter gwAdapter = new eGatewayAdapter();

        InternalSqlMethod intSql = new InternalSqlMethod();
        InternalAdapter intAdapter = new InternalAdapter();

        /// <summary>
        /// readTb copies table rows into appSC in GetApplySC, and setTb copies appSC into table
        /// rows in SetSCValue.
        /// </summary>
        Read_Table readTb = new Read_Table();
        Set_Table setTb = new Set_Table();
        /// <summary>
        /// Shared by all methods: it holds the Shift Cargo tables by name, and it also holds the
        /// Incoming and Outgoing rows that gwSql stages, so one UpdateTable call per table can
        /// write them.
        /// </summary>
        DataSet ds = new DataSet();

        /// <summary>
        /// Starts true and is only ever set to false, on database or error-logging failures, so a
        /// value from an earlier call on the same instance carries over.
        /// </summary>
        public bool bDeleteFile = true;
        /// <summary>
        /// Holds the last failure message. Success never clears it, so read it only after a false
        /// return.
        /// </summary>
        public string errMsg = "";

        public ProcessSC()
        {
        }

        /// <summary>
        /// Doubles every single quote so the value can sit inside a quoted SQL literal: O'Neil
        /// becomes O''Neil. A null value returns null, which then concatenates as an empty string.
        /// </summary>
        static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Save incoming Shift Cargo, include _Hdr, _Itm, _Machine, acknowledgement, outgoing.
        /// </summary>
        /// <param name="SC">ApplyShiftCargo object</param>
        /// <param name="fileName">EDI file name</param>
        public bool SaveIncomingSC(ref ApplyShiftCargo SC, string fileName)
        {
            bool chk = false;
            try
            {
                // The helpers read appSC rather than a parameter, so it must be set before
                // ChkSCStatus runs.
                appSC = SC;
                // A rejected or unknown status returns false with bDeleteFile left as ChkSCStatus
                // set it. A rejection that was logged successfully keeps it true.
                if (!ChkSCStatus(fileName)) return chk;

                if (!SaveIncSC(fileName))
                {
                    // A save that fails after the status check passed clears bDeleteFile, so the
                    // caller can tell it apart from a rejected request.
                    bDeleteFile = false;
                    return chk;
                }

                chk = true;
            }
            catch (Exception e)
            {
                errMsg = e.TargetSite.Name + "\n" + e.Source + "\n" + e.Message;
                chk = false;
            }
            return chk;
        }

        /// <summary>
        /// Save Outgoing Shift Cargo.
        /// </summary>
        /// <param name="bAdd">
        /// true = add new, 
        /// false = edit
        /// </param>
        /// <param name="SC">ApplyShiftCargo object</param>
        public bool SaveSC(bool bAdd, ref ApplyShiftCargo SC)
        {
            bool chk = false;
            try
            {
                appSC = SC;

                if (bAdd)
                {
                    // A new document gets its reference number through the ref argument before the
                    // tables are loaded. LoadSCTable then selects rows for that new number, and
                    // SetSCValue writes into those tables.
                    if (!gwSql.NewDocRefNo(ref appSC.appHeader.own_refNo,
                        "Select * from apply_shift_cargo_hdr", "SC"))
                    {
                        errMsg = gwSql.errMsg;
                        return chk;
                    }

                    // An edit skips the load, so ds must already hold the three tables for this
                    // own_refNo, as GetApplySC leaves them.
                    if (!LoadSCTable()) return chk;
                }

                if (!SetSCValue()) return chk;

                // Here the three tables are written without an explicit transaction, unlike in
                // SaveIncSC.
                if (!UpdateSCTb()) return chk;

                // Any approve status other than "P" sets the incoming row's status to the same
                // value and queues an outgoing SC row with bUpdate true. For example, status "A"
                // runs both steps, while "P" stops after UpdateSCTb.
                if (appSC.appHeader.approve_status != "P")
                {
                    if (!UpdateIncomingStatus()) return chk;

                    if (!SaveOutgoing(true)) return chk;
                }

                chk = true;
            }
            catch (Exception e)
            {
                errMsg = e.TargetSite + "\n" + e.Source + "\n" + e.Message;
            }
            return chk;
        }

        bool SaveIncSC(string fileName)
        {
            bool chk = false;
            // Gives gwSql this instance's adapters so that its staging calls work against the same
            // adapters this method later commits.
            gwSql.gwAdapter = gwAdapter;
            // Runs before the try block and transaction. A failure here returns false without
            // setting errMsg in this method.
            if (!gwSql.GetOwnRefNo(ref appSC.appHeader.own_refNo, "SC")) return chk;
            bool bTrans = false;

            try
            {
                // SaveIncoming, LoadSCTable, SetSCValue and SaveAck only stage rows in ds; nothing
                // is committed until the transaction below. SaveIncoming may replace own_refNo, so
                // it must run before LoadSCTable queries by that number.
                if (!SaveIncoming(fileName)) return chk;

                if (!LoadSCTable()) return chk;

                if (!SetSCValue()) return chk;

                if (!SaveAck(false)) return chk;

                // bTrans records that a transaction is open, so the catch block rolls back only
                // when one was started.
                PortSqlMethod.sqlEGateway.BeginTrans();
                bTrans = true;

                //set transaction for table adapters within current transaction
                gwSql.SetSqlTrans(PortSqlMethod.sqlEGateway.GetTransaction,
                    ref gwAdapter.adIncoming,
                    true, true, true);

                gwSql.SetSqlTrans(PortSqlMethod.sqlEGateway.GetTransaction,
                    ref gwAdapter.adShiftCargoHdr,
                    true, true, true);

                gwSql.SetSqlTrans(PortSqlMethod.sqlEGateway.GetTransaction,
                    ref gwAdapter.adShiftCargoItm,
                    true, true, true);

                gwSql.SetSqlTrans(PortSqlMethod.sqlEGateway.GetTransaction,
                    ref gwAdapter.adShiftCargoMachine,
                    true, true, true);

                gwSql.SetSqlTrans(PortSqlMethod.sqlEGateway.GetTransaction,
                    ref gwAdapter.adOutgoing,
                    true, true, true);

                // Writes happen in this order: Incoming, then the three Shift Cargo tables, then
                // Outgoing, which holds the acknowledgement row. Any failure rolls back all of
                // them.
                if (!PortSqlMethod.sqlEGateway.UpdateTable("Incoming", ref gwAdapter.adIncoming, ref ds))
                {
                    PortSqlMethod.sqlEGateway.RollbackTrans();
                    errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
                    return chk;
                }

                if (!UpdateSCTb())
                {
                    PortSqlMethod.sqlEGateway.RollbackTrans();
                    errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
                    return chk;
                }

                if (!PortSqlMethod.sqlEGateway.UpdateTable("Outgoing", ref gwAdapter.adOutgoing, ref ds))
                {
                    PortSqlMethod.sqlEGateway.RollbackTrans();
                    errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
                    return chk;
                }

                // bTrans is cleared straight after the commit so that a later exception does not
                // attempt a rollback of a finished transaction.
                PortSqlMethod.sqlEGateway.CommitTrans();
                bTrans = false;
                chk = true;
            }
            catch (Exception e)
            {
                if (bTrans) PortSqlMethod.sqlEGateway.RollbackTrans();
                // On an exception, the reference number taken by GetOwnRefNo is handed back
                // through RevertOwnRefNo.
                gwSql.RevertOwnRefNo("SC", ref ds);
                errMsg = e.TargetSite.Name + "\n" + e.Source + "\n" + e.Message;
            }
            finally
            {
                //remove transaction from table adapters
                gwSql.RemoveSqlTrans(ref gwAdapter.adIncoming, true, true, true);
                gwSql.RemoveSqlTrans(ref gwAdapter.adShiftCargoHdr, true, true, true);
                gwSql.RemoveSqlTrans(ref gwAdapter.adShiftCargoItm, true, true, true);
                gwSql.RemoveSqlTrans(ref gwAdapter.adShiftCargoMachine, true, true, true);
                gwSql.RemoveSqlTrans(ref gwAdapter.adOutgoing, true, true, true);
            }
            return chk;
        }

        bool SaveIncoming(string fileName)
        {
            bool chk = false;
            try
            {
                // Builds the incoming log row for this file. The status is "P", the type is "SC"
                // and the sender and auth details come from appSC.
                IncomingTb incTb = new IncomingTb();
                incTb.ownRefNo = appSC.appHeader.own_refNo;
                incTb.rocNo = appSC.auth.rocNo;
                incTb.userId = appSC.auth.userId;
                incTb.fromId = appSC.sender.fromID;
                incTb.refNo = appSC.auth.refNo;
                incTb.snrf = appSC.sender.snrf;
                incTb.agencyName = appSC.applicant.name;
                incTb.applyOn = appSC.auth.applyDate;
                // recvOn is the current local time as a two-digit day, an abbreviated month, a
                // two-digit year and 12-hour time with AM/PM.
                incTb.recvOn = DateTime.Now.ToString("dd/MMM/yy hh:mm:ss tt");
                incTb.fileName = fileName;
                incTb.docType = "SC";
                incTb.fileType = "X";
                incTb.status = "P";

                // The last argument is true only when apply_status is exactly "N". Unlike
                // ChkSCStatus, this test does not trim or upper-case the value.
                chk = gwSql.SaveIncoming(ref incTb, ref ds, (appSC.appHeader.apply_status == "N"));
                if (!chk)
                    errMsg = gwSql.errMsg;
                else
                    appSC.appHeader.own_refNo = incTb.ownRefNo;
            }
            catch (Exception e)
            {
                errMsg = e.Source + "\n" + e.Message;
                chk = false;
            }
            return chk;
        }

        bool SaveOutgoing(bool bUpdate)
        {
            bool chk = false;
            try
            {
                // Queues an SC reply addressed to the sender's mailbox (toMailbox takes
                // sender.fromID). It starts with retry 1, no file generated and not sent.
                OutgoingTb outTb = new OutgoingTb();
                outTb.ownRefNo = appSC.appHeader.own_refNo;
                outTb.docType = "SC";
                outTb.fileType = "X";
                outTb.toMailbox = appSC.sender.fromID;
                outTb.rocNo = appSC.auth.rocNo;
                outTb.userId = appSC.auth.userId;
                outTb.refNo = appSC.auth.refNo;
                outTb.snrf = appSC.sender.snrf;
                outTb.agencyName = appSC.applicant.name;
                outTb.fileName = "";
                outTb.applyOn = appSC.auth.applyDate;
                outTb.firstSendOn = "";
                outTb.retrySendOn = "";
                outTb.statusRemark = "";
                outTb.fileGenerated = false;
                outTb.retry = 1;
                outTb.send = false;
                outTb.sendErr = false;
                outTb.ediCoutner = "";

                chk = gwSql.SaveOutgoing(ref outTb, ref ds, bUpdate);
                if (!chk) errMsg = gwSql.errMsg;
            }
            catch (Exception e)
            {
                errMsg = e.Source + "\n" + e.Message;
                chk = false;
            }
            return chk;
        }

        bool SaveAck(bool bUpdate)
        {
            bool chk = false;
            try
            {
                // Builds the acknowledgement queue row. It matches SaveOutgoing except that
                // docType is "ACK" and agencyName is empty.
                OutgoingTb outTb = new OutgoingTb();
                outTb.ownRefNo = appSC.appHeader.own_refNo;
                outTb.docType = "ACK";
                outTb.fileType = "X";
                outTb.toMailbox = appSC.sender.fromID;
                outTb.rocNo = appSC.auth.rocNo;
                outTb.userId = appSC.auth.userId;
                outTb.refNo = appSC.auth.refNo;
                outTb.snrf = appSC.sender.snrf;
                outTb.agencyName = "";
                outTb.fileName = "";
                outTb.applyOn = appSC.auth.applyDate;
                outTb.firstSendOn = "";
                outTb.retrySendOn = "";
                outTb.statusRemark = "";
                outTb.fileGenerated = false;
                outTb.retry = 1;
                outTb.send = false;
                outTb.sendErr = false;
                outTb.ediCoutner = "";

                chk = gwSql.SaveOutgoing(ref outTb, ref ds, bUpdate);
                if (!chk) errMsg = gwSql.errMsg;
            }
            catch (Exception e)
            {
                errMsg = e.Source + "\n" + e.Message;
                chk = false;
            }
            return chk;
        }

        bool UpdateIncomingStatus()
        {
            bool chk = false;
            try
            {
                // Sets the incoming row's status to the current approve_status for this own_refNo.
                // Both values pass through SqlText.
                string sql = "Update incoming set status = '" + SqlText(appSC.appHeader.approve_status) +
                   "' where own_refno = '" + SqlText(appSC.appHeader.own_refNo) + "'";
                chk = PortSqlMethod.sqlEGateway.ExecuteNonQuery(sql);
                if (!chk) errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
            }
            catch (Exception e)
            {
                errMsg = e.Source + "\n" + e.Message;
                chk = false;
            }
            return chk;
        }

        bool UpdateSCTb()
        {
            bool chk = false;
            try
            {
                // Tables are written in the order header, items, machines, and the first failure
                // stops the rest. Tables already written stay written unless the caller's
                // transaction rolls back, as in SaveIncSC.
                if (!PortSqlMethod.sqlEGateway.UpdateTable("apply_shift_cargo_hdr", ref gwAdapter.adShiftCargoHdr, ref ds))
                {
                    errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
                    return chk;
                }

                if (!PortSqlMethod.sqlEGateway.UpdateTable("apply_shift_cargo_itm", ref gwAdapter.adShiftCargoItm, ref ds))
                {
                    errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
                    return chk;
                }

                if (!PortSqlMethod.sqlEGateway.UpdateTable("apply_shift_cargo_machine", ref gwAdapter.adShiftCargoMachine, ref ds))
                {
                    errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
                    return chk;
                }

                chk = true;
            }
            catch (Exception e)
            {
                errMsg = (e.Source + "\n" + e.Message);
                chk = false;
            }
            return chk;
        }

        public bool Delete(string ownRefNo)
        {
            bool chk = false;
            try
            {
                // Each of the three deletes is a separate statement with no transaction. A failure
                // stops the remaining deletes, and incoming and outgoing rows are left untouched.
                string sql = "Delete apply_shift_cargo_hdr where own_refNo = '" + SqlText(ownRefNo) + "'";
                if (!PortSqlMethod.sqlEGateway.ExecuteNonQuery(sql))
                {
                    errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
                    return chk;
                }

                sql = "Delete apply_shift_cargo_itm where own_refNo = '" + SqlText(ownRefNo) + "'";
                if (!PortSqlMethod.sqlEGateway.ExecuteNonQuery(sql))
                {
                    errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
                    return chk;
                }

                sql = "Delete apply_shift_cargo_machine where own_refNo = '" + SqlText(ownRefNo) + "'";
                if (!PortSqlMethod.sqlEGateway.ExecuteNonQuery(sql))
                {
                    errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
                    return chk;
                }

                chk = true;
            }
            catch (Exception e)
            {
                errMsg = e.TargetSite + "\n" + e.Source + "\n" + e.Message;
                chk = false;
            }
            return chk;
        }
        private bool ChkSCStatus(string fileName)
        {
            bool chk = false;
            bool bAccept = true;
            string errDesc = "";
            string sqlHdr = "";
            bool found = false;

            try
            {
                // The status is trimmed and upper-cased before matching, so " c " is treated as
                // "C". A null status throws and ends in the catch block. A status other than N, C
                // or X leaves chk false with no rejection logged.
                switch (appSC.appHeader.apply_status.ToUpper().Trim())
                {
                    case "N":
                        chk = true;
                        break;
                    case "C":
                        // A change request needs an existing header with the same refNo, roc_no
                        // and user_Id. A query error clears bDeleteFile and returns false.
                        sqlHdr = "Select own_refNo from apply_shift_cargo_hdr where (refNo='" + SqlText(appSC.auth.refNo) + "') and (roc_no='" + SqlText(appSC.auth.rocNo) +
                           "') and (user_Id='" + SqlText(appSC.auth.userId) + "') ";
                        if (!PortSqlMethod.sqlEGateway.RecordExist(sqlHdr, ref found))
                        {
                            bDeleteFile = false;
                            errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
                            return chk;
                        }

                        // No matching header means a rejection: errDesc is set and the block below
                        // logs it.
                        if (!found)
                        {
                            errDesc = "No new Shift Cargo application apply before. Request for Changes is ignored.";
                            bAccept = false;
                        }
                        else
                        {
                            sqlHdr = "Select own_refNo from apply_shift_cargo_hdr where (refNo='" + SqlText(appSC.auth.refNo) + "') and (roc_no='" + SqlText(appSC.auth.rocNo) +
                                "') and (user_Id='" + SqlText(appSC.auth.userId) + "')";
                            if (!PortSqlMethod.sqlEGateway.RecordExist(sqlHdr, ref found))
                            {
                                bDeleteFile = false;
                                errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
                                return chk;
                            }

                            if (!found)
                            {
                                errDesc = "Shift Cargo is invalid. Request for Changes is ignored.";
                                bAccept = false;
                            }
                            else
                            {
                                chk = true;
                            }
                        }
                        break;
                    case "X":
                        // A cancel request is checked against the same refNo, roc_no and user_Id
                        // match. Each negative answer sets its own errDesc text.
                        sqlHdr = "Select own_refNo from apply_shift_cargo_hdr where (refNo='" + SqlText(appSC.auth.refNo) + "') and (roc_no='" + SqlText(appSC.auth.rocNo) +
                           "') and (user_Id='" + SqlText(appSC.auth.userId) + "')";
                        if (!PortSqlMethod.sqlEGateway.RecordExist(sqlHdr, ref found))
                        {
                            bDeleteFile = false;
                            errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
                            return chk;
                        }

                        if (!found)
                        {
                            errDesc = "No new Shift Cargo application apply before. Request for Cancel is ignored.";
                            bAccept = false;
                        }
                        else
                        {
                            sqlHdr = "Select own_refNo from apply_shift_cargo_hdr where (refNo='" + SqlText(appSC.auth.refNo) + "') and (roc_no='" + SqlText(appSC.auth.rocNo) +
                                "') and (user_Id='" + SqlText(appSC.auth.userId) + "')";
                            if (!PortSqlMethod.sqlEGateway.RecordExist(sqlHdr, ref found))
                            {
                                bDeleteFile = false;
                                errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
                                return chk;
                            }

                            if (!found)
                            {
                                errDesc = "Shift Cargo application has not been assigned yet. Request for Cancel is ignored.";
                                bAccept = false;
                            }
                            else
                            {
                                sqlHdr = "Select own_refNo from apply_shift_cargo_hdr where (refNo='" + SqlText(appSC.auth.refNo) + "') and (roc_no='" + SqlText(appSC.auth.rocNo) +
                                    "') and (user_Id='" + SqlText(appSC.auth.userId) + "')";
                                if (!PortSqlMethod.sqlEGateway.RecordExist(sqlHdr, ref found))
                                {
                                    bDeleteFile = false;
                                    errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
                                    return chk;
                                }

                                if (!found)
                                {
                                    errDesc = "Shift Cargo is invalid. Request for Cancel is ignored.";
                                    bAccept = false;
                                }
                                else
                                {
                                    chk = true;
                                }
                            }
                        }
                        break;
                }

                // A rejected request is logged through ProcessIncError with the sender, auth, file
                // name, reason, "SC" and sa.code. The method still returns false either way.
                if (!bAccept)
                {
                    ProcessIncError incErr = new ProcessIncError();
                    incErr.SetErrorClass(appSC.sender, appSC.auth, fileName, errDesc, "SC", appSC.sa.code);
                    if (!incErr.Start())
                    {
                        // Only a failure to log the rejection clears bDeleteFile. A logged
                        // rejection keeps it true, and the reason is returned in errMsg.
                        bDeleteFile = false;
                        errMsg = incErr.errMsg;
                        return chk;
                    }
                    errMsg = errDesc;
                }
            }
            catch (Exception e)
            {
                errMsg = "Error catch at ChkSCStatus() : " + e.Source + ", " + e.Message;
                chk = false;
            }
            return chk;
        }

        public bool GetApplySC(string ownRefNo)
        {
            bool chk = false;
            try
            {
                // LoadSCTable selects by appSC.appHeader.own_refNo, so the number must be set
                // before the load.
                appSC.appHeader.own_refNo = ownRefNo;

                //load table from database
                if (!LoadSCTable()) return chk;

                DataTable dtApplySC_Hdr = ds.Tables["apply_shift_cargo_hdr"];
                // The header row goes into appSC, then items and machines go into shiftLst. The
                // dtApplySC_Hdr variable is reused for the item table.
                if (!readTb.Apply_ShiftCargo_Hdr(ref appSC, ref dtApplySC_Hdr))
                {
                    errMsg = readTb.s_errMsg;
                    return chk;
                }

                dtApplySC_Hdr = ds.Tables["apply_shift_cargo_itm"];
                DataTable dtApplySCMachine = ds.Tables["apply_shift_cargo_machine"];
                if (!readTb.Apply_ShiftCargo_Itm(ref appSC.shiftLst, ref dtApplySC_Hdr, ref dtApplySCMachine))
                {
                    errMsg = readTb.s_errMsg;
                    return chk;
                }
                chk = true;
            }
            catch (Exception e)
            {
                errMsg = e.TargetSite + "\n" + e.Source + "\n" + e.Message;
            }
            return chk;
        }

        public bool LoadSCTable()
        {
            bool chk = false;
            try
            {
                // The adapters are prepared again on every load, before OpenTable fills ds under
                // each table name and binds each adapter for UpdateTable.
                gwAdapter.SetShiftCargoAd();

                // All three queries select only rows whose own_refNo matches appSC, so a new
                // number loads empty tables.
                string sql = "Select * from apply_shift_cargo_hdr where own_refNo = '" + SqlText(appSC.appHeader.own_refNo) + "'";
                if (!PortSqlMethod.sqlEGateway.OpenTable("apply_shift_cargo_hdr", sql, ref ds, ref gwAdapter.adShiftCargoHdr))
                {
                    errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
                    return chk;
                }

                sql = "Select * from apply_shift_cargo_itm where own_refNo = '" + SqlText(appSC.appHeader.own_refNo) + "'";
                if (!PortSqlMethod.sqlEGateway.OpenTable("apply_shift_cargo_itm", sql, ref ds, ref gwAdapter.adShiftCargoItm))
                {
                    errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
                    return chk;
                }

                sql = "Select * from apply_shift_cargo_machine where own_refNo = '" + SqlText(appSC.appHeader.own_refNo) + "'";
                if (!PortSqlMethod.sqlEGateway.OpenTable("apply_shift_cargo_machine", sql, ref ds, ref gwAdapter.adShiftCargoMachine))
                {
                    errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
                    return chk;
                }

                chk = true;
            }
            catch (Exception e)
            {
                errMsg = e.Source + "\n" + e.Message;
                chk = false;
            }
            return chk;
        }

        public bool SetSCValue()
        {
            bool chk = false;
            try
            {
                // Requires LoadSCTable to have put the three tables into ds first, because they
                // are read by name here.
                DataTable dtApplySC_Hdr = ds.Tables["apply_shift_cargo_hdr"];
                if (!setTb.Apply_ShiftCargo_Hdr(ref appSC, ref dtApplySC_Hdr))
                {
                    errMsg = setTb.errMsg;
                    return chk;
                }

                dtApplySC_Hdr = ds.Tables["apply_shift_cargo_itm"];
                DataTable dtApplySCMachine = ds.Tables["apply_shift_cargo_machine"];
                // own_refNo is passed so that item and machine rows are written with the header's
                // number.
                if (!setTb.Apply_ShiftCargo_Itm(ref appSC.shiftLst, ref dtApplySC_Hdr, ref dtApplySCMachine, appSC.appHeader.own_refNo))
                {
                    errMsg = setTb.errMsg;
                    return chk;
                }

                chk = true;
            }
            catch (Exception e)
            {
                errMsg = e.TargetSite + "\n" + e.Source + "\n" + e.Message;
                chk = false;
            }
            return chk;
        }
    }
}
