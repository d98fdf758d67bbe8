/*
 * Processes Shifting Vessel ("SV") applications in the eGateway database. Incoming agent files go
 * through SaveIncomingSV: ChkSVStatus checks the apply_status against existing apply_shifting_vsl
 * rows, then SaveIncSV assigns an own reference number, prepares the Incoming, application and ACK
 * records in the shared DataSet ds, and writes the three tables in one transaction. SaveSV is the
 * path for staff edits and approvals. It creates or reuses the loaded row, copies appSV into it
 * and writes it. For approvals it also updates the marine shipShift table, and for any non-pending
 * decision it updates the incoming status and saves an outgoing SV record. Methods return false on
 * failure and leave the reason in errMsg; appSV, ds, gwAdapter and bDeleteFile carry state between
 * calls.
 */
using System;
using System.Data;
using ra.port.DocClass;
using System.Windows.Forms;



namespace ra.port.eGatewayLib
{
    public class ProcessSV
    {
        /// <summary>
        /// The application being processed. Both public save entry points replace it with the
        /// caller's object, and every private helper reads it or writes through it, so one instance
        /// handles one application at a time.
        /// </summary>
        public ApplyShiftingVsl appSV = new ApplyShiftingVsl();

        /// <summary>
        /// SaveIncSV hands this helper the same gwAdapter instance, so reference-number and
        /// incoming/outgoing calls work against the adapters this class later binds to its
        /// transaction.
        /// </summary>
        eGWSqlMethod gwSql = new eGWSqlMethod();
        eGatewayAdapter gwAdapter = new eGatewayAdapter();
        InternalSqlMethod intSql = new InternalSqlMethod();
        InternalAdapter intAdapter = new InternalAdapter();
        MarineSqlMethod marSql = new MarineSqlMethod();

        Read_Table readTb = new Read_Table();
        Set_Table setTb = new Set_Table();

        /// <summary>
        /// Shared by every step. LoadSVTable fills its "apply_shifting_vsl" table, gwSql's save
        /// methods receive it by ref, and the UpdateTable calls write from it, so the same instance
        /// must survive from load to update.
        /// </summary>
        DataSet ds = new DataSet();

        /// <summary>
        /// Starts true and is only ever set to false here, when a database query, a save or the
        /// error-logging step fails; the existing notes elsewhere treat false as "keep the file".
        /// </summary>
        public bool bDeleteFile = true;
        /// <summary>
        /// Holds the last failure reason; successful calls do not clear it.
        /// </summary>
        public string errMsg = "";

        public ProcessSV()
        {

        }

        /// <summary>
        /// Doubles every single quote so a value fits inside the '...' literals of the concatenated
        /// SQL below, e.g. O'Neil becomes O''Neil; null is returned unchanged and then concatenates
        /// as empty text.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        public bool SaveIncomingSV(ref ApplyShiftingVsl SV, string fileName)
        {
            bool bRes = false;

            try
            {
                this.appSV = SV;

                // A rejected application (duplicate new, or a change/cancel with no matching or no
                // open record) returns false here with bDeleteFile left true, unless the lookup or
                // error logging failed.
                if (!ChkSVStatus(fileName))
                    return bRes;
  
                // Reaching this point means ChkSVStatus accepted the file, so a failure while
                // saving keeps the file.
                if (!SaveIncSV(fileName))
                {
                    bDeleteFile = false;
                    return bRes;
                }                   

                bRes = true;
            }
            catch (Exception ex)
            {
               this.errMsg = ex.TargetSite.Name +"\n"+ ex.Source + "\n" + ex.Message;
               bRes = false;
            }

            return bRes;
        }


        //Save Shifting Vessel apply for Shipping Agent
        public bool SaveSV(bool bAdd, ref ra.port.DocClass.ApplyShiftingVsl SV)
        {
            // For an edit (bAdd false), ds must already hold the apply_shifting_vsl table and row,
            // for example from GetApplySV. Otherwise SetSVValue finds no table.
            bool bRes = false;
            string cmdMar = "";

            try
            {
                this.appSV = SV;

                #region For Add New
                if (bAdd) //Add New
                {
                    // A new application first gets its own_refNo from the "SV" numbering. It then
                    // loads apply_shifting_vsl for that number, so ds has the table and adapter
                    // that SetSVValue and UpdateSVTb use.
                    if (!gwSql.NewDocRefNo(ref appSV.appHeader.own_refNo, "Select * from apply_shifting_vsl", "SV"))
                    {
                        errMsg = gwSql.errMsg;
                        return bRes;
                    }
                    if (!LoadSVTable())
                    {
                        return bRes;
                    }
                }
                #endregion

                if (!SetSVValue())
                    return bRes;


                if (!UpdateSVTb())
                {
                    return bRes;
                }

                // The marine side is touched only on approval "A". New ("N") and change ("C")
                // applications are pushed through UpdateToMarine_ShipShift. A cancel ("X") sets
                // cancel = '1' on the shipShift row keyed by the agent code joined to the
                // application refNo, e.g. "AB12" + "R001" gives "AB12R001".
                if (appSV.appHeader.approve_status == "A")
                {
                    if (appSV.appHeader.apply_status == "N" || appSV.appHeader.apply_status == "C")
                    {
                        if (!marSql.UpdateToMarine_ShipShift(ref appSV, ref ds))
                        {
                            errMsg = marSql.errMsg;
                            return bRes;
                        }
                    }

                    if (appSV.appHeader.apply_status == "X")
                    {
                        cmdMar = "UPDATE shipShift SET cancel = '1' " +
                                         "WHERE refno='" + SqlText(appSV.sa.code + appSV.auth.refNo) + "'";

                        if (!PortSqlMethod.sqlMarine.ExecuteNonQuery(cmdMar))
                        {
                            errMsg = PortSqlMethod.sqlMarine.GetErrorMsg;
                            return bRes;
                        }
                    }
                }

                // Any decision other than pending "P" copies approve_status into the incoming row
                // and saves an outgoing SV record with bUpdate true. These writes run outside a
                // transaction, so a failure here leaves the earlier table updates in place.
                if (appSV.appHeader.approve_status != "P")
                {
                    if (!UpdateIncomingStatus())
                        return bRes;

                    if (!SaveOutgoing(true))
                        return bRes;
                }

                bRes = true;
            }
            catch (Exception ex)
            {
                this.errMsg = ex.TargetSite + "\n" + ex.Source + "\n" + ex.Message;
            }

            return bRes;
        }
    
        #region Save Shifting Vessel data function!
        
        //Save received Shifting Vessel file
        private bool SaveIncSV(string fileName)
        {
            // Order matters. The own reference number is fetched first. The next four steps only
            // prepare data in ds, and only then are the three tables written inside a single
            // eGateway transaction.
            bool bRes = false;
            bool bTrans = false;

            gwSql.gwAdapter = this.gwAdapter;

            // This call sits outside the try block, so a failure here returns false before any
            // transaction or cleanup is involved.
            if (!gwSql.GetOwnRefNo(ref appSV.appHeader.own_refNo, "SV"))
                return bRes;

            try
            {
                // Also copies a possibly changed own_refNo back into appSV, which LoadSVTable and
                // SaveAck then rely on.
                if (!SaveIncoming(fileName))
                    return bRes;

                if (!LoadSVTable())
                {
                    return bRes;
                }

                if (!SetSVValue())
                    return bRes;

                // Prepares an ACK outgoing record with bUpdate false, so it is written together
                // with the incoming and application rows in the transaction below.
                if (!SaveAck(false))
                    return bRes;

                PortSqlMethod.sqlEGateway.BeginTrans();
                // bTrans tracks whether a transaction is open, so the catch block rolls back only
                // when one was actually begun.
                bTrans = true;
                // Binds all three adapters to the open transaction so the following UpdateTable
                // calls commit or roll back together.
                gwSql.SetSqlTrans(PortSqlMethod.sqlEGateway.GetTransaction, ref gwAdapter.adIncoming, true, true, true);
                gwSql.SetSqlTrans(PortSqlMethod.sqlEGateway.GetTransaction, ref gwAdapter.adShiftingVsl, true, true, true);
                gwSql.SetSqlTrans(PortSqlMethod.sqlEGateway.GetTransaction, ref gwAdapter.adOutgoing, true, true, true);

                if (!PortSqlMethod.sqlEGateway.UpdateTable("Incoming", ref gwAdapter.adIncoming, ref ds))
                {
                    PortSqlMethod.sqlEGateway.RollbackTrans();
                    this.errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
                    return bRes;
                }
          
                if (!UpdateSVTb())
                {
                    PortSqlMethod.sqlEGateway.RollbackTrans();
                    this.errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
                    return bRes;
                }

                if (!PortSqlMethod.sqlEGateway.UpdateTable("Outgoing", ref gwAdapter.adOutgoing, ref ds))
                {
                    PortSqlMethod.sqlEGateway.RollbackTrans();
                    this.errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
                    return bRes;
                }

                PortSqlMethod.sqlEGateway.CommitTrans();
                bTrans = false;
                bRes = true;
            }
            catch (Exception ex)
            {
                if (bTrans) PortSqlMethod.sqlEGateway.RollbackTrans();
                // An exception also calls RevertOwnRefNo for "SV", undoing the reference number
                // taken at the start.
                gwSql.RevertOwnRefNo("SV", ref ds);
                this.errMsg = ex.TargetSite.Name + "\n" + ex.Source + "\n" + ex.Message;
            }
            finally
            {
                // Runs after commit, rollback or exception alike. It detaches the transaction so
                // later use of these adapters does not carry a finished transaction.
                gwSql.RemoveSqlTrans(ref gwAdapter.adIncoming, true, true, true);
                gwSql.RemoveSqlTrans(ref gwAdapter.adShiftingVsl, true, true, true);
                gwSql.RemoveSqlTrans(ref gwAdapter.adOutgoing, true, true, true);
            }
            

            return bRes;
        }

        private bool SaveIncoming(string fileName)
        {
            bool bRes = false;
            try
            {
                // The record is marked docType "SV", fileType "X" and status "P". recvOn is
                // formatted "dd/MMM/yy hh:mm:ss tt", a 12-hour clock with an AM/PM designator.
                IncomingTb incTb = new IncomingTb();

                incTb.ownRefNo = appSV.appHeader.own_refNo;
                incTb.rocNo = appSV.auth.rocNo;
                incTb.userId = appSV.auth.userId;
                incTb.fromId = appSV.sender.fromID;
                incTb.refNo = appSV.auth.refNo;
                incTb.snrf = appSV.sender.snrf;
                incTb.agencyName = appSV.sa.name;
                incTb.applyOn = appSV.auth.applyDate;
                incTb.recvOn = System.DateTime.Now.ToString("dd/MMM/yy hh:mm:ss tt");
                incTb.fileName = fileName;
                incTb.docType = "SV";
                incTb.fileType = "X";
                incTb.status = "P";

                // The final flag is true only for a new ("N") application. incTb is passed by ref,
                // so its ownRefNo is copied back into appSV on success.
                bRes = gwSql.SaveIncoming(ref incTb, ref ds, ((appSV.appHeader.apply_status == "N") ? true : false));
                if (!bRes) this.errMsg = gwSql.errMsg;
                else this.appSV.appHeader.own_refNo = incTb.ownRefNo;
            }
            catch (Exception ex)
            {
                this.errMsg = ex.Source + "\n" + ex.Message;
                bRes = false;
            }
            return bRes;
        }

        private bool SaveOutgoing(bool bUpdate)
        {
            bool bRes = false;
            try
            {
                // Describes the reply addressed to the sender's fromID mailbox. It is marked as
                // not generated and not sent, with retry set to 1, and is saved through gwSql with
                // the caller's bUpdate flag.
                OutgoingTb outTb = new OutgoingTb();

                outTb.ownRefNo = appSV.appHeader.own_refNo;
                outTb.docType = "SV";
                outTb.fileType = "X";
                outTb.toMailbox = appSV.sender.fromID;
                outTb.rocNo = appSV.auth.rocNo;
                outTb.userId = appSV.auth.userId;
                outTb.refNo = appSV.auth.refNo;
                outTb.snrf = appSV.sender.snrf;
                outTb.agencyName = appSV.sa.name;
                outTb.fileName = "";
                outTb.applyOn = appSV.auth.applyDate;
                outTb.firstSendOn = "";
                outTb.retrySendOn = "";
                outTb.statusRemark = "";
                outTb.fileGenerated = false;
                outTb.retry = 1;
                outTb.send = false;
                outTb.sendErr = false;
                outTb.ediCoutner = "";

                bRes = gwSql.SaveOutgoing(ref outTb, ref ds, bUpdate);
                if (!bRes) this.errMsg = gwSql.errMsg;
            }
            catch (Exception ex)
            {
                this.errMsg = ex.Source + "\n" + ex.Message;
                bRes = false;
            }
            return bRes;
        }

        private bool SaveAck(bool bUpdate)
        {
            bool bRes = false;
            try
            {
                // Same as SaveOutgoing except docType "ACK" and a blank agencyName. SaveIncSV
                // calls it with bUpdate false before the transaction writes the Outgoing table.
                OutgoingTb outTb = new OutgoingTb();

                outTb.ownRefNo = appSV.appHeader.own_refNo;
                outTb.docType = "ACK";
                outTb.fileType = "X";
                outTb.toMailbox = appSV.sender.fromID;
                outTb.rocNo = appSV.auth.rocNo;
                outTb.userId = appSV.auth.userId;
                outTb.refNo = appSV.auth.refNo;
                outTb.snrf = appSV.sender.snrf;
                outTb.agencyName = "";
                outTb.fileName = "";
                outTb.applyOn = appSV.auth.applyDate; ;
                outTb.firstSendOn = "";
                outTb.retrySendOn = "";
                outTb.statusRemark = "";
                outTb.fileGenerated = false;
                outTb.retry = 1;
                outTb.send = false;
                outTb.sendErr = false;
                outTb.ediCoutner = "";

                bRes = gwSql.SaveOutgoing(ref outTb, ref ds, bUpdate);
                if (!bRes) this.errMsg = gwSql.errMsg;
            }
            catch (Exception ex)
            {
                this.errMsg = ex.Source + "\n" + ex.Message;
                bRes = false;
            }
            return bRes;
        }

        private bool UpdateIncomingStatus()
        {
            bool bRes = false;
            try
            {
                // Writes the decision letter into incoming.status for this own_refno, e.g.
                // approval sets status 'A' in place of the 'P' given on receipt.
                string cmd = "Update incoming set status = '" + SqlText(appSV.appHeader.approve_status) +
                                     "' where own_refno = '" + SqlText(appSV.appHeader.own_refNo) + "'";

                bRes = PortSqlMethod.sqlEGateway.ExecuteNonQuery(cmd);
                if (!bRes) this.errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
            }
            catch (Exception ex)
            {
                this.errMsg = ex.Source + "\n" + ex.Message;
                bRes = false;
            }
            return bRes;
        }


        //Update Shifting vessel apply data
        private bool UpdateSVTb()
        {
            bool bRes = false;

            try
            {                
                // Writes pending ds changes through adShiftingVsl. It joins a transaction only
                // when SaveIncSV has bound one to that adapter, so from SaveSV it commits on its
                // own.
                if (!PortSqlMethod.sqlEGateway.UpdateTable("apply_shifting_vsl", ref gwAdapter.adShiftingVsl, ref ds))
                {
                    this.errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
                    return bRes;
                }                

                bRes = true;
            }
            catch (Exception ex)
            {
                this.errMsg = ex.Source + "\n" + ex.Message;
                bRes = false;
            }

            return bRes;
        }

        //Delete Shifting Vessel Data and Application
        public bool Delete(string ownRefNo)
        {
            bool bRes = false;
            try
            {
                // Deletes by the ownRefNo argument, but the marine step below reads appSV's
                // status, agent code and refNo. appSV must therefore already hold the same
                // application, for example from GetApplySV.
                string cmd = "Delete apply_shifting_vsl where own_refNo = '" + SqlText(ownRefNo) + "'";

                if (!PortSqlMethod.sqlEGateway.ExecuteNonQuery(cmd))
                {
                    this.errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
                    return bRes;
                }

                if (appSV.appHeader.approve_status == "A")
                {
                    // An approved application being deleted is marked cancel = '-1' in shipShift,
                    // unlike SaveSV's approved cancel, which sets '1'.
                    cmd = "UPDATE shipShift SET cancel = '-1' " +
                             "WHERE refno ='" + SqlText(appSV.sa.code + appSV.auth.refNo) + "'";

                    if (!PortSqlMethod.sqlMarine.ExecuteNonQuery(cmd))
                    {
                        this.errMsg = PortSqlMethod.sqlMarine.GetErrorMsg;
                        return bRes;
                    }
                }
                

                bRes = true;
            }
            catch (Exception ex)
            {
                this.errMsg = ex.TargetSite + "\n" + ex.Source + "\n" + ex.Message;
                bRes = false;
            }

            return bRes;
        }

        private bool ChkSVStatus(string fileName)
        {
            bool bRes = false;
            // bValidSV stays true for any status other than N, C or X, so the default branch
            // returns false without logging an error or setting errMsg.
            bool bValidSV = true;
            string strErrMsg = "";
            string cmd = "";
            bool bIsExist = false;

            try
            {
                

                // Trimmed and upper-cased, so " n" matches "N". A null status throws, and the
                // catch block turns that into a false result with errMsg set.
                switch (appSV.appHeader.apply_status.ToUpper().Trim())
                {
                    case "N":
                        // A new application is rejected if a row with the same refNo, roc_no and
                        // user_Id already exists.
                        cmd = "Select refNo from apply_shifting_vsl where (refNo='" + SqlText(appSV.auth.refNo) + "') and (roc_no='" +
                                        SqlText(appSV.auth.rocNo) + "') and (user_Id='" + SqlText(appSV.auth.userId) + "')";
                        if (!PortSqlMethod.sqlEGateway.RecordExist(cmd, ref bIsExist))
                        {
                            bDeleteFile = false;
                            errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
                            return bRes;
                        }

                        if (bIsExist)
                        {
                            strErrMsg = "This RefNo have been be Assign. The NEW application will be ignored.";
                            bValidSV = false;
                        }
                        else
                            bRes = true;
                        break;

                    case "C":
                        // A change needs an existing row with the same refNo, roc_no and user_Id,
                        // plus an open shipShift record for the agent code joined to refNo.
                        cmd = "Select own_refNo from apply_shifting_vsl where (refNo='" + SqlText(appSV.auth.refNo) + "') and (roc_no='" +
                                        SqlText(appSV.auth.rocNo) + "') and (user_Id='" + SqlText(appSV.auth.userId) + "') ";
                        if (!PortSqlMethod.sqlEGateway.RecordExist(cmd, ref bIsExist))
                        {
                            bDeleteFile = false;
                            errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
                            return bRes;
                        }

                        if (bIsExist)
                        {
                            // There are three outcomes. An open shipShift record accepts the file.
                            // A failed marine query (bDeleteFile now false) returns at once
                            // without logging. Otherwise the request is logged as an error.
                            if (CheckIsDone(appSV.sa.code + appSV.auth.refNo))
                                bRes = true;
                            else if (!bDeleteFile)
                                return bRes;
                            else
                            {
                                strErrMsg = "Shifting Vessel process already done. Request for Cancel is ignored.";
                                bValidSV = false;
                            }
                            
                        }
                        else
                        {
                            strErrMsg = "No new Apply Shifting Vessel application apply before. Request for Changes is ignored.";
                            bValidSV = false; 
                        }

                        break;
                    case "X":
                        // A cancel is checked exactly like a change: an existing application row
                        // plus an open shipShift record.
                        cmd = "Select own_refNo from apply_shifting_vsl where (refNo='" + SqlText(appSV.auth.refNo) + "') and (roc_no='" +
                                       SqlText(appSV.auth.rocNo) + "') and (user_Id='" + SqlText(appSV.auth.userId) + "')";
                        if (!PortSqlMethod.sqlEGateway.RecordExist(cmd, ref bIsExist))
                        {
                            bDeleteFile = false;
                            errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
                            return bRes;
                        }

                        if (bIsExist)
                        {
                            if (CheckIsDone(appSV.sa.code + appSV.auth.refNo))
                                bRes = true;
                            else if (!bDeleteFile)
                                return bRes;
                            else
                            {
                                strErrMsg = "Shifting Vessel process already done. Request for Cancel is ignored.";
                                bValidSV = false;
                            }
                            
                        }
                        else
                        {
                            strErrMsg = "No new Apply Shifting Vessel application apply before. Request for Cancel is ignored.";
                            bValidSV = false;
                        }

                        break;

                    default:
                        break;
                }



                // A rejected file is handed to ProcessIncError with the reason, the sender, auth
                // data and agent code. If that hand-off fails, the file is kept. Otherwise errMsg
                // holds the reason and the method returns false.
                if (!bValidSV)
                {
                    ProcessIncError incErr = new ProcessIncError();
                    incErr.SetErrorClass(this.appSV.sender, this.appSV.auth, fileName, strErrMsg, "SV", appSV.sa.code);
                    if (!incErr.Start())
                    {
                        this.bDeleteFile = false;
                        this.errMsg = incErr.errMsg;
                        return bRes;
                    }
                    this.errMsg = strErrMsg;
                }

            }
            catch (Exception ex)
            {
                this.errMsg = "Error catch at ChkSVStatus() : " + ex.Source + ", " + ex.Message;
                bRes = false;
            }

            return bRes;
        }

        #endregion 


        #region Get Shifting Vessel Data from eGateway
        public bool GetApplySV(string ownRefNo)
        {
            bool bRes = false;
            try
            {
                // Sets the key that LoadSVTable queries by. After success, ds and adShiftingVsl
                // hold this row, ready for SaveSV with bAdd false or for Delete.
                this.appSV.appHeader.own_refNo = ownRefNo;
                if (!LoadSVTable())
                {
                    return bRes;
                }

                DataTable dtTb = ds.Tables["apply_shifting_vsl"];

                // Fills appSV from the loaded table through the Read_Table mapper.
                if (!readTb.Shifting_vsl(ref appSV, ref dtTb))
                {
                    this.errMsg = readTb.s_errMsg;
                    return bRes;
                }

                bRes = true;
            }
            catch (Exception ex)
            {
                this.errMsg = ex.TargetSite + "\n" + ex.Source + "\n" + ex.Message;
            }
            return bRes;
        }

        public bool LoadSVTable()
        {
            bool bRes = false;
            try
            {
                // The adapter is prepared before OpenTable fills the table through it, so later
                // UpdateTable calls use the same adapter's commands.
                gwAdapter.SetShiftingVslAd();

                // Selects by appSV's own_refNo, so callers must set that key first, as GetApplySV
                // and SaveSV's add path do.
                string cmd = "Select * from apply_shifting_vsl where own_refNo = '" +
                                    SqlText(appSV.appHeader.own_refNo) + "'";

                if (!PortSqlMethod.sqlEGateway.OpenTable("apply_shifting_vsl", cmd, ref ds, ref gwAdapter.adShiftingVsl))
                {
                    this.errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
                    return bRes;
                }

                bRes = true;
            }
            catch (Exception ex)
            {
                this.errMsg = ex.Source + "\n" + ex.Message;
                bRes = false;
            }
            return bRes;
        }

        /// <summary>
        /// This returns false both when the row is missing or completed and when the query itself
        /// fails; a failed query also keeps the file (bDeleteFile false) with the reason in errMsg.
        /// </summary>
        public bool CheckIsDone(string refno)
        {
            bool isDone = false;
            bool bIsExist = false;
            // Matches shipShift rows by the agent code joined to the application refNo with
            // completed = '0'; the result is true only when such a row exists.
            string cmd = "Select refno from shipShift where (refno='" + SqlText(refno) + "') and (completed = '0')";

            if (PortSqlMethod.sqlMarine.RecordExist(cmd, ref bIsExist))
            {
                if (bIsExist) isDone = true;
                else isDone = false;
            }
            else
            {
                bDeleteFile = false;
                errMsg = PortSqlMethod.sqlMarine.GetErrorMsg;
            }

            return isDone;
        }

        public bool SetSVValue()
        {
            bool bRes = false;
            try
            {
                // The table must already be in ds from LoadSVTable. Set_Table copies appSV's
                // values into it, and UpdateSVTb then writes them.
                DataTable dtTb = ds.Tables["apply_shifting_vsl"];

                if (!setTb.Shifting_vsl(ref appSV, ref dtTb))
                {
                    this.errMsg = setTb.errMsg;
                    return bRes;
                }

                bRes = true;
            }
            catch (Exception ex)
            {
                this.errMsg = ex.TargetSite + "\n" + ex.Source + "\n" + ex.Message;
                bRes = false;
            }
            return bRes;
        }

        #endregion

    }
}
