/*
 * Takes SCN applications that arrive as files, and later approvals of them, and writes them to the
 * apply_scn tables, the Incoming and Outgoing queues and, once approved, the master SCN tables.
 * One instance holds shared state: appSCN is the application being worked on, ds is the DataSet
 * that LoadSCNTable fills and SetSCNValue and UpdateSCNTb work on, gwAdapter supplies the adapters
 * that write those tables back, and errMsg holds the text of the last failure. A received file
 * goes through SaveIncomingSCN, ChkSCNStatus and SaveIncSCN, which saves the Incoming row, the SCN
 * tables and an ACK row in one transaction. An approval goes through SaveSCN, which updates the
 * same tables, pushes approved data to the master and internal SCN, and queues X and E outgoing
 * rows. Most steps report failure by returning false and setting errMsg rather than throwing.
 */
using System;
using System.Data.SqlClient;
using ra.port.DocClass;
using System.Data;


namespace ra.port.eGatewayLib
{
    public class ProcessSCN
    {
        /// <summary>
        /// SaveIncomingSCN and SaveSCN replace this with the caller's object. GetApplySCN fills it
        /// in place, and Delete and the public SaveOutgoing read it as it stands, so it must hold
        /// the right application before those are called.
        /// </summary>
        public ApplySCN appSCN = new ApplySCN();

        eGWSqlMethod gwSql = new eGWSqlMethod();
        PortSqlMethod pSql = new PortSqlMethod();
        /// <summary>
        /// Holds one data adapter per table: Incoming, Outgoing and each apply_scn table.
        /// UpdateSCNTb writes both apply_scn and SCNPrev through the same adScn adapter.
        /// </summary>
        eGatewayAdapter gwAdapter = new eGatewayAdapter();
        InternalSqlMethod intSql = new InternalSqlMethod();
        Read_Table readTb = new Read_Table();
        Set_Table setTb = new Set_Table();
        /// <summary>
        /// Shared by every method. LoadSCNTable loads tables into it, named after the database
        /// tables plus SCNPrev. The Read_Table and Set_Table helpers work on those tables, and the
        /// update methods write them back. It is never cleared here, so tables loaded by one call
        /// remain for the next.
        /// </summary>
        DataSet ds = new DataSet();

        /// <summary>
        /// Starts true and is set false only when a database lookup, the error report or SaveIncSCN
        /// fails. A rejection that was reported successfully leaves it true. Nothing here sets it
        /// back to true, so a false value stays for later calls on the same instance.
        /// </summary>
        public bool bDeleteFile = true;
        /// <summary>
        /// Copied from the helper that failed or built from a caught exception. For a reported
        /// rejection it holds the rejection text. It is not cleared on success.
        /// </summary>
        public string errMsg = "";

        public ProcessSCN()
        {
        }

        public bool SaveIncomingSCN(ref ApplySCN SCN, string fileName)
        {
            bool bRet = false;

            try
            {
                // Every later step reads and writes appSCN, not the parameter.
                appSCN = SCN;
                // ChkSCNStatus has already reported the rejection. bDeleteFile is cleared there
                // only if a lookup or that report failed.
                if (ChkSCNStatus(fileName) == false) return bRet;
                // Only a failed save clears bDeleteFile here; an exception caught below leaves it
                // as it was.
                if (SaveIncSCN(fileName) == false)
                {
                    bDeleteFile = false;
                    return bRet;
                }
                
                bRet = true;
            }
            catch (Exception e)
            {
                errMsg = e.TargetSite.Name + "\n" + e.Source + "\n" + e.Message;
                bRet = false;
            }

            return bRet;
        }

        /// <summary>
        /// Saves an edited or approved application and then, depending on its statuses, carries it
        /// on to the master tables and the outgoing queue. When bAdd is false, ds must already hold
        /// this application's tables (for example from GetApplySCN), because SetSCNValue and
        /// UpdateSCNTb work on them.
        /// </summary>
        public bool SaveSCN(bool bAdd, ref ApplySCN appScn, string vsl_type)
        {
            bool bRet = false;

            try
            {
                appSCN = appScn;
                if (bAdd)
                {
                    // NewDocRefNo writes a new AS own reference number into the header.
                    // LoadSCNTable keys its loads on that number, so it must run afterwards.
                    if (gwSql.NewDocRefNo(
                        ref appSCN.appHeader.own_refNo, 
                        "Select * from apply_scn", "AS") == false)
                    {
                        errMsg = gwSql.errMsg;
                        return bRet;
                    }

                    // Loads by the fresh number so that the ds tables exist before SetSCNValue
                    // fills them.
                    if (LoadSCNTable() == false) return bRet;
                   
                }

                if (SetSCNValue() == false) return bRet;
                if (UpdateSCNTb() == false) return bRet;

                // Only approved applications reach the master tables. Status N, C or S pushes the
                // data to the master and internal SCN; X removes the master SCN instead.
                if (appSCN.appHeader.approve_status == "A")
                {
                    // new application or change
                    if (appSCN.appHeader.apply_status == "N" || appSCN.appHeader.apply_status == "C" ||
                        appSCN.appHeader.apply_status == "S")
                    {
                        // The three statements below copy appSCN.scnInfo.intScnNo, as it stands
                        // after these two calls, into apply_scn (by own_refNo) and into master_scn
                        // and master_scn_cargo_dtls (by scn_no).
                        if (gwSql.UpdateToMasterScn(ref appSCN, ref ds, vsl_type) == false)
                        {
                            errMsg = gwSql.errMsg;
                            return bRet;
                        }

                        if (intSql.UpdateToInternalScn(ref appSCN, ref ds, vsl_type) == false)
                        {
                            errMsg = intSql.errMsg;
                            return bRet;
                        }

                        // update internal_scn into Apply_SCN
                        string sql;
                        // SqlStr doubles any quote in each value so the literal stays closed. The
                        // statements run one after another with no transaction begun here, so a
                        // failure returns with the earlier ones already issued.
                        sql = "Update apply_scn set internal_scn='" + SqlStr(appSCN.scnInfo.intScnNo) + 
                            "' where own_refNo = '" + SqlStr(appSCN.appHeader.own_refNo) + "'";
                        if (PortSqlMethod.sqlEGateway.ExecuteNonQuery(sql) == false)
                        {
                            errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
                            return bRet;
                        }

                        // update internal_scn into Master_Scn
                        sql = "Update master_scn set internal_scn='" + SqlStr(appSCN.scnInfo.intScnNo) +
                            "' where scn_no = '" + SqlStr(appSCN.scnInfo.scnNo) + "'";
                        if (PortSqlMethod.sqlEGateway.ExecuteNonQuery(sql) == false)
                        {
                            errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
                            return bRet;
                        }

                        // update internal_scn into Master_Scn_Cargo_Dtls
                        sql = "Update master_scn_cargo_dtls set internal_scn = '" + SqlStr(appSCN.scnInfo.intScnNo) +
                            "' where scn_no = '" + SqlStr(appSCN.scnInfo.scnNo) + "'";
                        if (PortSqlMethod.sqlEGateway.ExecuteNonQuery(sql) == false)
                        {
                            errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
                            return bRet;
                        }

                        
                    }

                    // delete from Master_Scn for Cancel SCN
                    if (appSCN.appHeader.apply_status == "X")
                    {
                        // Cancel removes the master SCN by SCN number. The application's own rows
                        // were already written by UpdateSCNTb above.
                        if (gwAdapter.RemoveMasterScn(appSCN.scnInfo.scnNo) == false)
                        {
                            errMsg = gwAdapter.errMsg;
                            return bRet;
                        }
                    }
                }

                // update status into Incoming table
                // save into outgoing SCN + SCE
                if (appSCN.appHeader.approve_status != "P")
                {
                    // Any approve_status other than P, including A, is copied into Incoming, and
                    // two AS outgoing rows are queued with bUpdate true.
                    if (UpdateIncomingStatus() == false) return bRet;
                    
                    // original SCN format  
                    if (SaveOutgoing(true, "X") == false) return bRet;
                    
                    // EDIFACT SCN format
                    if (SaveOutgoing(true, "E") == false) return bRet;                    
                }

                bRet = true;
            }
            catch (Exception e)
            {
                errMsg = e.TargetSite + "\n" + e.Source + "\n" + e.Message;
            }
            
            return bRet;
        }

        /// <summary>
        /// Builds the Incoming row for a received file, with status P, document type AS and file
        /// type X, and hands it to gwSql.SaveIncoming along with ds. The last argument is true only
        /// for apply_status N. On success the header takes tb.ownRefNo back, so any number
        /// SaveIncoming set on the row becomes the application's own reference number.
        /// </summary>
        private bool AssignIncoming(string fileName)
        {
            bool bRet = false;
            try
            {

                IncomingTb tb = new IncomingTb();

                tb.ownRefNo = appSCN.appHeader.own_refNo;
                tb.rocNo = appSCN.auth.rocNo;
                tb.userId = appSCN.auth.userId;
                tb.fromId = appSCN.sender.fromID;
                tb.refNo = appSCN.auth.refNo;
                tb.snrf = appSCN.sender.snrf;
                tb.agencyName = appSCN.sa.name;
                tb.applyOn = appSCN.auth.applyDate;
                // With hh and tt the hour is on a 12-hour clock with an AM/PM marker, so 14:05:07
                // is stored as 02:05:07 PM, after the day, the month abbreviation and a two-digit
                // year.
                tb.recvOn = DateTime.Now.ToString("dd/MMM/yy hh:mm:ss tt");
                tb.fileName = fileName;
                
                tb.docType = "AS";
                tb.fileType = "X";
                tb.status = "P";

                bRet = gwSql.SaveIncoming(
                    ref tb, 
                    ref ds,
                    appSCN.appHeader.apply_status == "N" ? true : false);
                if (bRet == false) errMsg = gwSql.errMsg; 
                else appSCN.appHeader.own_refNo = tb.ownRefNo;
                

            }
            catch (Exception e)
            {
                errMsg = e.Source + "\n" + e.Message;
                bRet = false;
            }
            return bRet;
        }

        /// <summary>
        /// Queues an ACK Outgoing row to the sender's mailbox (sender.fromID), marked as not
        /// generated and not sent, with retry 1. SaveIncSCN calls it with bUpdate false before its
        /// transaction starts, and then writes the Outgoing table of ds inside that transaction.
        /// </summary>
        private bool SaveAck(bool bUpdate)
        {
            bool bRet = false;
            try
            {
                OutgoingTb tb = new OutgoingTb();

                tb.ownRefNo = appSCN.appHeader.own_refNo;
                tb.docType = "ACK";
                tb.fileType = "X";
                tb.toMailbox = appSCN.sender.fromID;
                tb.rocNo = appSCN.auth.rocNo;
                tb.userId = appSCN.auth.userId;
                tb.refNo = appSCN.auth.refNo;
                tb.snrf = appSCN.sender.snrf;
                // The agency name is taken from scnInfo.sa here, while AssignIncoming uses
                // appSCN.sa.
                tb.agencyName = appSCN.scnInfo.sa.name;
                tb.fileName = "";
                tb.applyOn = appSCN.auth.applyDate;
                tb.firstSendOn = "";
                tb.retrySendOn = "";
                tb.statusRemark = "";
                tb.fileGenerated = false;
                tb.retry = 1;
                tb.send = false;
                tb.sendErr = false;
                tb.ediCoutner = "";
                

                bRet = gwSql.SaveOutgoing(ref tb, ref ds, bUpdate);
                if (bRet == false) errMsg = gwSql.errMsg; 
            }
            catch (Exception e)
            {
                errMsg = e.Source + "\n" + e.Message;
                bRet = false;
            }
            return bRet;
        }


        /// <summary>
        /// Saves a received application. Outside the transaction it takes an own reference number,
        /// builds the Incoming row, loads the apply_scn tables, fills them from appSCN and prepares
        /// the ACK row. Inside the transaction it writes Incoming, then the SCN tables, then
        /// Outgoing, and any failure rolls back all three.
        /// </summary>
        private bool SaveIncSCN(string fileName)
        {
            bool bRet = false;
            bool bTrans = false;

            // assign the same sqlAdapter to Incoming table
            gwSql.gwAdapter = gwAdapter;

            // This call is outside the try, so a failure here skips both the revert in the catch
            // and the finally.
            if (gwSql.GetOwnRefNo(ref appSCN.appHeader.own_refNo, "AS") == false) return bRet;

            try
            {
                // Order matters: AssignIncoming can change own_refNo, and LoadSCNTable and
                // SetSCNValue key their rows on it.
                if (AssignIncoming(fileName) == false) return bRet;
                if (LoadSCNTable() == false) return bRet;
                if (SetSCNValue() == false) return bRet;
                if (SaveAck(false) == false) return bRet;

                // bTrans marks the span between BeginTrans and CommitTrans in which the catch must
                // roll back.
                PortSqlMethod.sqlEGateway.BeginTrans();
                bTrans = true;
                // All eight adapters share one transaction, including adScn, which also writes
                // SCNPrev. The Incoming row, the apply_scn tables and the ACK row therefore commit
                // or roll back together.
                gwSql.SetSqlTrans(PortSqlMethod.sqlEGateway.GetTransaction, ref gwAdapter.adIncoming, true, true, true);
                gwSql.SetSqlTrans(PortSqlMethod.sqlEGateway.GetTransaction, ref gwAdapter.adScn, true, true, true);
                gwSql.SetSqlTrans(PortSqlMethod.sqlEGateway.GetTransaction, ref gwAdapter.adScnCargo, true, true, true);
                gwSql.SetSqlTrans(PortSqlMethod.sqlEGateway.GetTransaction, ref gwAdapter.adScnCargoDtls, true, true, true);
                gwSql.SetSqlTrans(PortSqlMethod.sqlEGateway.GetTransaction, ref gwAdapter.adScnPartner, true, true, true);
                gwSql.SetSqlTrans(PortSqlMethod.sqlEGateway.GetTransaction, ref gwAdapter.adScnPortOprt, true, true, true);
                gwSql.SetSqlTrans(PortSqlMethod.sqlEGateway.GetTransaction, ref gwAdapter.adScnVsl, true, true, true);
                gwSql.SetSqlTrans(PortSqlMethod.sqlEGateway.GetTransaction, ref gwAdapter.adOutgoing, true, true, true);

                if (PortSqlMethod.sqlEGateway.UpdateTable(
                    "Incoming", ref gwAdapter.adIncoming, ref ds) == false)
                {
                    PortSqlMethod.sqlEGateway.RollbackTrans();
                    errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
                    return bRet;
                }

                // UpdateSCNTb sets errMsg itself, so only the rollback is needed here.
                if (UpdateSCNTb() == false)
                {
                    PortSqlMethod.sqlEGateway.RollbackTrans();
                    return bRet;
                }

                if (PortSqlMethod.sqlEGateway.UpdateTable(
                    "Outgoing", ref gwAdapter.adOutgoing, ref ds) == false)
                {
                    PortSqlMethod.sqlEGateway.RollbackTrans();
                    errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
                    return bRet;
                }

                PortSqlMethod.sqlEGateway.CommitTrans();
                // Cleared after the commit so that an exception past this point does not try to
                // roll back.
                bTrans = false;

                bRet = true;
                
            }
            catch (Exception e)
            {
                // Only the exception path reverts the own reference number; the false returns
                // above keep the number that GetOwnRefNo assigned.
                if (bTrans) PortSqlMethod.sqlEGateway.RollbackTrans();

                // revert RefOwnNo back
                gwSql.RevertOwnRefNo("AS", ref ds);

                errMsg = e.TargetSite.Name + "\n" + e.Source + "\n" + e.Message;
            }
            finally
            {
                // Runs on every path once the try is entered, including early returns before
                // BeginTrans, and detaches the transaction from all eight adapters.
                gwSql.RemoveSqlTrans(ref gwAdapter.adIncoming, true, true, true);
                gwSql.RemoveSqlTrans(ref gwAdapter.adScn, true, true, true);
                gwSql.RemoveSqlTrans(ref gwAdapter.adScnCargo, true, true, true);
                gwSql.RemoveSqlTrans(ref gwAdapter.adScnCargoDtls, true, true, true);
                gwSql.RemoveSqlTrans(ref gwAdapter.adScnPartner, true, true, true);
                gwSql.RemoveSqlTrans(ref gwAdapter.adScnPortOprt, true, true, true);
                gwSql.RemoveSqlTrans(ref gwAdapter.adScnVsl, true, true, true);
                gwSql.RemoveSqlTrans(ref gwAdapter.adOutgoing, true, true, true);
            }

            return bRet;
        }

        private bool SaveOutgoing(bool bUpdate)
        {
            bool bRet = false;
            try
            {

                OutgoingTb tb = new OutgoingTb();

                tb.ownRefNo = appSCN.appHeader.own_refNo;
                tb.docType = "AS";
                tb.fileType = "X";
                tb.toMailbox = appSCN.sender.fromID;
                tb.rocNo = appSCN.auth.rocNo;
                tb.userId = appSCN.auth.userId;
                tb.refNo = appSCN.auth.refNo;
                tb.snrf = appSCN.sender.snrf;
                tb.agencyName = appSCN.scnInfo.sa.name;
                tb.fileName = "";
                tb.applyOn = appSCN.auth.applyDate;
                tb.firstSendOn = "";
                tb.retrySendOn = "";
                tb.statusRemark = "";
                tb.fileGenerated = false;
                tb.retry = 1;
                tb.send = false;
                tb.sendErr = false;
                tb.ediCoutner = "";


                bRet = gwSql.SaveOutgoing(ref tb, ref ds, bUpdate);
                if (bRet == false) errMsg = gwSql.errMsg; 
            }
            catch (Exception e)
            {
                errMsg = e.Source + "\n" + e.Message;
                bRet = false;
            }
            return bRet;
        }


        /// <summary>
        /// Queues an AS Outgoing row of the given file type for the sender's mailbox. SaveSCN calls
        /// it first with X and then with E.
        /// </summary>
        private bool SaveOutgoing(bool bUpdate, string file_type)
        {
            bool bRet = false;
            try
            {

                OutgoingTb tb = new OutgoingTb();

                tb.ownRefNo = appSCN.appHeader.own_refNo;
                tb.docType = "AS";
                tb.fileType = file_type;
                tb.toMailbox = appSCN.sender.fromID;
                tb.rocNo = appSCN.auth.rocNo;
                tb.userId = appSCN.auth.userId;
                tb.refNo = appSCN.auth.refNo;
                tb.snrf = appSCN.sender.snrf;
                tb.agencyName = appSCN.scnInfo.sa.name;
                tb.fileName = "";
                tb.applyOn = appSCN.auth.applyDate;
                tb.firstSendOn = "";
                tb.retrySendOn = "";
                tb.statusRemark = "";
                tb.fileGenerated = false;
                tb.retry = 1;
                tb.send = false;
                tb.sendErr = false;
                tb.ediCoutner = "";


                bRet = gwSql.SaveOutgoing(ref tb, ref ds, bUpdate);
                if (bRet == false) errMsg = gwSql.errMsg;
            }
            catch (Exception e)
            {
                errMsg = e.Source + "\n" + e.Message;
                bRet = false;
            }
            return bRet;
        }

        /// <summary>
        /// save outgoing by doc_type, X- system, E- EDI format
        /// - used by OutBound class
        /// </summary>
        /// <param name="doc_type">AS</param>
        /// <param name="file_type">X or E</param>
        /// <returns></returns>
        public bool SaveOutgoing(string doc_type, string file_type)
        {
            bool bRet = false;

            // Always true here, while the private overloads let their callers choose.
            bool bUpdate = true;

            try
            {

                OutgoingTb tb = new OutgoingTb();

                // Reads appSCN as it stands, so the caller must load the application first, for
                // example with GetApplySCN. If an exception is thrown, bRet keeps its false value.
                tb.ownRefNo = appSCN.appHeader.own_refNo;
                tb.docType = doc_type.ToUpper();
                tb.fileType = file_type;
                tb.toMailbox = appSCN.sender.fromID;
                tb.rocNo = appSCN.auth.rocNo;
                tb.userId = appSCN.auth.userId;
                tb.refNo = appSCN.auth.refNo;
                tb.snrf = appSCN.sender.snrf;
                tb.agencyName = appSCN.scnInfo.sa.name;
                tb.fileName = "";
                // applyDate is parsed and rewritten with a four-digit year and HH, a 24-hour hour,
                // followed by tt, so 14:05:07 becomes 14:05:07 PM. The private overloads copy
                // applyDate unchanged.
                tb.applyOn = Utility.ConvertStrToDateTime(appSCN.auth.applyDate).ToString("dd/MMM/yyyy HH:mm:ss tt");
                tb.firstSendOn = "";
                tb.retrySendOn = "";
                tb.statusRemark = "";
                tb.fileGenerated = false;
                tb.retry = 1;
                tb.send = false;
                tb.sendErr = false;
                tb.ediCoutner = "";
               
                bRet = gwSql.SaveOutgoing(ref tb, ref ds, bUpdate);
                if (bRet == false) errMsg = gwSql.errMsg;
            }
            catch (Exception e)
            {
                errMsg = e.TargetSite + ">> \n" + e.Message;
            }
            
            return bRet;
        }

        /// <summary>
        /// Decides whether a received application may be saved, from its apply_status and the
        /// earlier applications with the same refNo, roc_no and user_Id. It returns true only when
        /// the check passes. A failed check puts a message in errStr, reports it through
        /// ProcessIncError, and returns false with errMsg set to that text. A status other than N,
        /// C, S or X matches no case, so nothing is reported and the result is false.
        /// </summary>
        private bool ChkSCNStatus(string fileName)
        {
            bool bRet = false;
            bool bSave = true;
            string errStr = "";
            string sql;
            bool bExist = false;

            try
            {
                // The status is upper-cased and trimmed before matching, so " n" counts as N. A
                // null status throws and ends in the catch.
                switch (appSCN.appHeader.apply_status.ToUpper().Trim())
                {
                    // A new application is refused when an earlier one for the same refNo, roc_no
                    // and user_Id already has an SCN number and an approve_status other than R.
                    // Earlier ones with an empty scn_no or status R do not block it.
                    case "N":
                        // New
                        sql = "Select scn_no from apply_scn where (refNo='" + SqlStr(appSCN.auth.refNo) +
                            "') and (roc_no='" + SqlStr(appSCN.auth.rocNo) + "') and (user_Id='" + SqlStr(appSCN.auth.userId) +
                            "') and ((scn_no <> '')) and (approve_status <> 'R')";

                        if (PortSqlMethod.sqlEGateway.RecordExist(sql, ref bExist) == false)
                        {
                            bDeleteFile = false;
                            errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
                            return bRet;
                        }

                        if (bExist == true)
                        {
                            errStr = "SCN has been assigned. The NEW application will be ignored.";
                            bSave = false;
                        }
                        else bRet = true;
                        break;

                    // A change must pass three checks in turn: an earlier application exists for
                    // the same refNo, roc_no and user_Id; one of them has an SCN number; and one
                    // of them has exactly the SCN number carried in the file. Each failing step
                    // sets its own message.
                    case "C":
                        // change
                        sql = "Select own_refNo from apply_scn where (refNo='" + SqlStr(appSCN.auth.refNo) +
                            "') and (roc_no='" + SqlStr(appSCN.auth.rocNo) + "') and (user_Id='" + SqlStr(appSCN.auth.userId) + "')";

                        if (PortSqlMethod.sqlEGateway.RecordExist(sql, ref bExist) == false)
                        {
                            bDeleteFile = false;
                            errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
                            return bRet;
                        }

                        // has any NEW application?
                        if (bExist == false)
                        {
                            errStr = "No new SCN application apply before. Request for Changes is ignored.";
                            bSave = false;
                        }
                        else
                        {
                            // has been approved?
                            sql = "Select own_refNo from apply_scn where (refNo='" + SqlStr(appSCN.auth.refNo) +
                                "') and (roc_no='" + SqlStr(appSCN.auth.rocNo) + "') and (user_Id='" + SqlStr(appSCN.auth.userId) +
                                "') and (scn_no <> '')";
                            if (PortSqlMethod.sqlEGateway.RecordExist(sql, ref bExist) == false)
                            {
                                bDeleteFile = false;
                                errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
                                return bRet;
                            }

                            // updating has been approved SCN?
                            if (bExist == true)
                            {
                                sql = "Select own_refNo from apply_scn where (refNo='" + SqlStr(appSCN.auth.refNo) +
                                    "') and (roc_no='" + SqlStr(appSCN.auth.rocNo) + "') and (user_Id='" + SqlStr(appSCN.auth.userId) +
                                    "') and (scn_no = '" + SqlStr(appSCN.scnInfo.scnNo) + "')";

                                if (PortSqlMethod.sqlEGateway.RecordExist(sql, ref bExist) == false)
                                {
                                    bDeleteFile = false;
                                    errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
                                    return bRet;
                                }
                                if (bExist == true)
                                    bRet = true;
                                else
                                {
                                    errStr = "SCN is invalid. Request for Changes is ignored.";
                                    bSave = false;
                                }
                            }
                            else
                            {
                                errStr = "SCN has not been assigned yet. Request for Changes is ignored.";
                                bSave = false;
                            }
                        }

                        break;

                    // A change of SA only needs the SCN number to exist in master_scn; the refNo,
                    // roc_no and user_Id are not checked.
                    case "S":
                        // change SA

                        sql = "Select scn_no from master_scn where (scn_no ='" + SqlStr(appSCN.scnInfo.scnNo) + "')";

                        if (PortSqlMethod.sqlEGateway.RecordExist(sql, ref bExist) == false)
                        {
                            bDeleteFile = false;
                            errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
                            return bRet;
                        }

                        // has any approved SCN for the change?
                        if (bExist == true)
                            bRet = true;
                        else
                        {
                            errStr = "SCN is invalid. The CHANGE SA application will be ignored.";
                            bSave = false;
                        }

                        break;

                    // Cancel uses the same three checks as a change, with cancel messages.
                    case "X":
                        // Cancel

                        sql = "Select own_refNo from apply_scn where (refNo='" + SqlStr(appSCN.auth.refNo) +
                            "') and (roc_no='" + SqlStr(appSCN.auth.rocNo) + "') and (user_Id='" + SqlStr(appSCN.auth.userId) + "')";

                        if (PortSqlMethod.sqlEGateway.RecordExist(sql, ref bExist) == false)
                        {
                            bDeleteFile = false;
                            errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
                            return bRet;
                        }

                        // has any NEW application?
                        if (bExist == false)
                        {
                            errStr = "No new SCN application apply before. Request for Cancel is ignored.";
                            bSave = false;
                        }
                        else
                        {
                            // has been approved?
                            sql = "Select own_refNo from apply_scn where (refNo='" + SqlStr(appSCN.auth.refNo) +
                                "') and (roc_no='" + SqlStr(appSCN.auth.rocNo) + "') and (user_Id='" + SqlStr(appSCN.auth.userId) +
                                "') and (scn_no <> '')";

                            if (PortSqlMethod.sqlEGateway.RecordExist(sql, ref bExist) == false)
                            {
                                bDeleteFile = false;
                                errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
                                return bRet;
                            }

                            if (bExist == true)
                            {
                                sql = "Select own_refNo from apply_scn where (refNo='" + SqlStr(appSCN.auth.refNo) +
                                    "') and (roc_no='" + SqlStr(appSCN.auth.rocNo) + "') and (user_Id='" + SqlStr(appSCN.auth.userId) +
                                    "') and (scn_no = '" + SqlStr(appSCN.scnInfo.scnNo) + "')";

                                if (PortSqlMethod.sqlEGateway.RecordExist(sql, ref bExist) == false)
                                {
                                    bDeleteFile = false;
                                    errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
                                    return bRet;
                                }

                                if (bExist == true)
                                    bRet = true;
                                else
                                {
                                    errStr = "SCN is invalid. Request for Cancel is ignored.";
                                    bSave = false;
                                }
                            }
                            else
                            {
                                errStr = "SCN has not been assigned yet. Request for Cancel is ignored.";
                                bSave = false;
                            }
                        }

                        break;
                }

                // bSave is false only on a rejection. If the report itself fails, bDeleteFile is
                // cleared and errMsg holds the report's error instead of the rejection text.
                if (bSave == false)
                {
                    ProcessIncError pError = new ProcessIncError();

                    pError.SetErrorClass(appSCN.sender, appSCN.auth, fileName, errStr, "AS", appSCN.scnInfo.sa.name);
                    if (pError.Start() == false)
                    {
                        bDeleteFile = false;
                        errMsg = pError.errMsg;
                        return bRet;
                    }
                    else errMsg = errStr;
                }
            }
            catch (Exception e)
            {
                // The catch leaves bDeleteFile unchanged.
                errMsg = "Error catch at ChkSCNStatus() : " + e.Source + ", " + e.Message;
                bRet = false;
            }
            return bRet;
        }

        /// <summary>
        /// Loads the six apply_scn tables for appSCN.appHeader.own_refNo into ds through stored
        /// procedures, each into a table named after the database table. For any status other than
        /// N it also loads SCNPrev. SetSCNValue, UpdateSCNTb and GetApplySCN look tables up by
        /// these names, so the names must match. A failure stops at that table and returns false
        /// with the helper's message.
        /// </summary>
        public bool LoadSCNTable()
        {
            bool bRet = false;

            try
            {
                gwAdapter.SetScnAd();

                // init table structure
                SqlParameter parameter = pSql.MakeParameter("@own_refNo", appSCN.appHeader.own_refNo);

                // load table
                if (pSql.RunProcedure("sp_GetApplySCN", "apply_scn",
                    PortSqlMethod.sqlEGateway.GetConnection, parameter, ref ds) == false)
                {
                    errMsg = pSql.e_msg;
                    return bRet;
                }

                // A fresh parameter for each call, because ADO.NET lets one SqlParameter belong to
                // only one command's parameter collection at a time.
                parameter = pSql.MakeParameter("@own_refNo", appSCN.appHeader.own_refNo);
                if (pSql.RunProcedure("sp_GetApplySCNCargo", "apply_scn_cargo",
                    PortSqlMethod.sqlEGateway.GetConnection, parameter, ref ds) == false)
                {
                    errMsg = pSql.e_msg;
                    return bRet;
                }

                parameter = pSql.MakeParameter("@own_refNo", appSCN.appHeader.own_refNo);
                if (pSql.RunProcedure("sp_GetApplySCNPartner", "apply_scn_partner",
                    PortSqlMethod.sqlEGateway.GetConnection, parameter, ref ds) == false)
                {
                    errMsg = pSql.e_msg;
                    return bRet;
                }

                parameter = pSql.MakeParameter("@own_refNo", appSCN.appHeader.own_refNo);
                if (pSql.RunProcedure("sp_GetApplySCNPortOprt", "apply_scn_port_oprt",
                    PortSqlMethod.sqlEGateway.GetConnection, parameter, ref ds) == false)
                {
                    errMsg = pSql.e_msg;
                    return bRet;
                }

                parameter = pSql.MakeParameter("@own_refNo", appSCN.appHeader.own_refNo);
                if (pSql.RunProcedure("sp_GetApplySCNVessel", "apply_scn_vsl",
                    PortSqlMethod.sqlEGateway.GetConnection, parameter, ref ds) == false)
                {
                    errMsg = pSql.e_msg;
                    return bRet;
                }

                parameter = pSql.MakeParameter("@own_refNo", appSCN.appHeader.own_refNo);
                if (pSql.RunProcedure("sp_GetApplySCNCargoDtls", "apply_scn_cargo_dtls",
                    PortSqlMethod.sqlEGateway.GetConnection, parameter, ref ds) == false)
                {
                    errMsg = pSql.e_msg;
                    return bRet;
                }

                // load previous SCN to check assure by port, berth, ex_berth
                if (appSCN.appHeader.apply_status != "N")
                {
                    // SCNPrev holds every apply_scn row with the incoming SCN number, read through
                    // adScn, which UpdateSCNTb also uses to write it back. SetSCNValue and
                    // UpdateSCNTb guard SCNPrev with the same apply_status test, and all three
                    // must stay alike, or a later step would look for a table that was never
                    // loaded.
                    string sql;
                    sql = "SELECT * FROM apply_scn WHERE (scn_no = '" + SqlStr(appSCN.scnInfo.scnNo) + "')";

                    if (PortSqlMethod.sqlEGateway.OpenTable("SCNPrev", sql, ref ds, ref gwAdapter.adScn) == false)
                    {
                        errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
                        return bRet;
                    }
                }

                bRet = true;
            }
            catch (Exception e)
            {
                errMsg = e.Source + "\n" + e.Message;
                bRet = false;
            }

            return bRet;
        }

        /// <summary>
        /// Loads one application by its own reference number and copies the rows in ds into appSCN
        /// through Read_Table. Whether SCNPrev is loaded depends on the apply_status that appSCN
        /// held before this call, since the header is only read from the table afterwards.
        /// </summary>
        public bool GetApplySCN(string ownRefNo)
        {
            bool bRet = false;

            try
            {
                appSCN.appHeader.own_refNo = ownRefNo;
                if (LoadSCNTable() == false) return bRet;
                DataTable Tb;

                // populate apply_scn table
                Tb = ds.Tables["apply_scn"];
                if (readTb.Apply_SCN(ref appSCN, ref Tb) == false)
                {
                    errMsg = readTb.s_errMsg;
                    return bRet;
                }

                // populate apply_scn_cargo table
                Tb = ds.Tables["apply_scn_cargo"];
                if (readTb.Apply_SCN_Cargo(ref appSCN, ref Tb) == false)
                {
                    errMsg = readTb.s_errMsg;
                    return bRet;
                }

                // populate Apply_SCN_Cargo_dtls table
                Tb = ds.Tables["apply_scn_cargo_dtls"];
                if (readTb.Apply_SCN_Cargo_dtls(ref appSCN, ref Tb) == false)
                {
                    errMsg = readTb.s_errMsg;
                    return bRet;
                }

                // populate apply_sn_partner table
                Tb = ds.Tables["apply_scn_partner"];
                if (readTb.Apply_Scn_Partner(ref appSCN, ref Tb) == false)
                {
                    errMsg = readTb.s_errMsg;
                    return bRet;
                }

                // populate apply_scn_port_oprt table
                Tb = ds.Tables["apply_scn_port_oprt"];
                // Port operators are read using the header table as well.
                DataTable headerTb = ds.Tables["apply_scn"];
                if (readTb.Apply_SCN_Port_Oprt(ref appSCN, ref Tb, ref headerTb) == false)
                {
                    errMsg = readTb.s_errMsg;
                    return bRet;
                }

                // populate apply_scn_vsl table
                Tb = ds.Tables["apply_scn_vsl"];
                if (readTb.Apply_SCN_Vsl(ref appSCN.scnInfo, ref appSCN.scnInfo.vslInfo,
                    ref appSCN.scnInfo.vslInfo.vslMeasure, ref Tb) == false)
                {
                    errMsg = readTb.s_errMsg;
                    return bRet;
                }

                bRet = true;
            }
            catch (Exception e)
            {
                errMsg = e.TargetSite + "\n" + e.Source + "\n" + e.Message;
            }

            return bRet;
        }

        /// <summary>
        /// Writes appSCN into the ds tables loaded by LoadSCNTable, one table at a time, keying
        /// each on the header's own_refNo. The changes reach the database only when UpdateSCNTb
        /// runs. It stops at the first table that fails, and tables written before it stay changed.
        /// </summary>
        public bool SetSCNValue()
        {
            bool bRet = false;

            try
            {
                DataTable Tb;

                // appSCN.scnInfo is sync with appSCN.appHeader
                Tb = ds.Tables["apply_scn"];
                if (setTb.Apply_SCN(ref appSCN, ref Tb, appSCN.appHeader.own_refNo) == false)
                {
                    errMsg = setTb.errMsg;
                    return bRet;
                }


                Tb = ds.Tables["apply_scn_cargo"];
                if (setTb.Apply_SCN_Cargo(ref appSCN, ref Tb, appSCN.appHeader.own_refNo) == false)
                {
                    errMsg = setTb.errMsg;
                    return bRet;
                }

                Tb = ds.Tables["apply_scn_partner"];
                if (setTb.Apply_Scn_Partner(ref appSCN, ref Tb, appSCN.appHeader.own_refNo) == false)
                {
                    errMsg = setTb.errMsg;
                    return bRet;
                }

                Tb = ds.Tables["apply_scn_port_oprt"];
                if (setTb.Apply_Scn_PortOprt(ref appSCN.scnInfo.portOprtLst, ref Tb,
                    appSCN.appHeader.own_refNo) == false)
                {
                    errMsg = setTb.errMsg;
                    return bRet;
                }

                Tb = ds.Tables["apply_scn_vsl"];
                if (setTb.Apply_Scn_Vsl(ref appSCN.scnInfo, ref appSCN.scnInfo.vslInfo,
                    ref appSCN.scnInfo.vslInfo.vslMeasure, ref Tb, appSCN.appHeader.own_refNo) == false)
                {
                    errMsg = setTb.errMsg;
                    return bRet;
                }

                Tb = ds.Tables["apply_scn_cargo_dtls"];
                if (setTb.Apply_SCN_Cargo_Dtls(ref appSCN, ref Tb, appSCN.appHeader.own_refNo) == false)
                {
                    errMsg = setTb.errMsg;
                    return bRet;
                }

                // set value to load previous SCN to check assure by port, berth, ex_berth
                if (appSCN.appHeader.apply_status != "N")
                {
                    // Apply_PrevSCN is given only the SCNPrev table, not appSCN.
                    Tb = ds.Tables["SCNPrev"];
                    if (setTb.Apply_PrevSCN(ref Tb) == false)
                    {
                        errMsg = setTb.errMsg;
                        return bRet;
                    }
                }

                bRet = true;

            }
            catch (Exception e)
            {
                errMsg = e.TargetSite + "\n" + e.Source + "\n" + e.Message;
                bRet = false;
            }

            return bRet;

        }

        /// <summary>
        /// Does what SetSCNValue does, but only for the apply_scn, partner, port operator and
        /// vessel tables. The cargo, cargo details and SCNPrev tables are left as they are.
        /// </summary>
        public bool SetSCNContValue()
        {
            bool bRet = false;

            try
            {
                DataTable Tb;

                // appSCN.scnInfo is sync with appSCN.appHeader
                Tb = ds.Tables["apply_scn"];
                if (setTb.Apply_SCN(ref appSCN, ref Tb, appSCN.appHeader.own_refNo) == false)
                {
                    errMsg = setTb.errMsg;
                    return bRet;
                }

                Tb = ds.Tables["apply_scn_partner"];
                if (setTb.Apply_Scn_Partner(ref appSCN, ref Tb, appSCN.appHeader.own_refNo) == false)
                {
                    errMsg = setTb.errMsg;
                    return bRet;
                }

                Tb = ds.Tables["apply_scn_port_oprt"];
                if (setTb.Apply_Scn_PortOprt(ref appSCN.scnInfo.portOprtLst, ref Tb,
                    appSCN.appHeader.own_refNo) == false)
                {
                    errMsg = setTb.errMsg;
                    return bRet;
                }

                Tb = ds.Tables["apply_scn_vsl"];
                if (setTb.Apply_Scn_Vsl(ref appSCN.scnInfo, ref appSCN.scnInfo.vslInfo,
                    ref appSCN.scnInfo.vslInfo.vslMeasure, ref Tb, appSCN.appHeader.own_refNo) == false)
                {
                    errMsg = setTb.errMsg;
                    return bRet;
                }
                bRet = true;
            }
            catch (Exception e)
            {
                errMsg = e.TargetSite + "\n" + e.Source + "\n" + e.Message;
                bRet = false;
            }

            return bRet;
        }


        /// <summary>
        /// Writes the six apply_scn tables of ds to the database in a fixed order, then SCNPrev for
        /// any status other than N. In SaveIncSCN it runs inside that method's transaction; SaveSCN
        /// calls it with no transaction begun. It stops at the first table that fails.
        /// </summary>
        private bool UpdateSCNTb()
        {
            bool bRet = false;

            try
            {
                // update to apply_scn tb
                if (pSql.UpdateByAdp("apply_scn", ref gwAdapter.adScn, ref ds) == false)
                {
                    errMsg = pSql.e_msg;
                    return bRet;
                }

                // update to apply_scn_cargo tb
                if (pSql.UpdateByAdp("apply_scn_cargo", ref gwAdapter.adScnCargo, ref ds) == false)
                {
                    errMsg = pSql.e_msg;
                    return bRet;
                }

                // update to apply_scn_cargo_dtls tb
                if (pSql.UpdateByAdp("apply_scn_cargo_dtls", ref gwAdapter.adScnCargoDtls, ref ds) == false)
                {
                    errMsg = pSql.e_msg;
                    return bRet;
                }

                // update to apply_scn_partner tb
                if (pSql.UpdateByAdp("apply_scn_partner", ref gwAdapter.adScnPartner, ref ds) == false)
                {
                    errMsg = pSql.e_msg;
                    return bRet;
                }

                // update to apply_scn_port_oprt tb
                if (pSql.UpdateByAdp("apply_scn_port_oprt", ref gwAdapter.adScnPortOprt, ref ds) == false)
                {
                    errMsg = pSql.e_msg;
                    return bRet;
                }

                // update to apply_scn_vsl tb
                if (pSql.UpdateByAdp("apply_scn_vsl", ref gwAdapter.adScnVsl, ref ds) == false)
                {
                    errMsg = pSql.e_msg;
                    return bRet;
                }

                // apply scn status is change
                if (appSCN.appHeader.apply_status != "N")
                {
                    // update Previous SCN
                    if (PortSqlMethod.sqlEGateway.UpdateTable("SCNPrev", ref gwAdapter.adScn, ref ds) == false)
                    {
                        errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
                        return bRet;
                    }
                }

                bRet = true;

            }
            catch (Exception e)
            {
                errMsg = e.Source + "\n" + e.Message;
                bRet = false;
            }

            return bRet;
        }


        /// <summary>
        /// Copies approve_status into the status of the Incoming row with this own reference
        /// number, replacing the P that AssignIncoming wrote.
        /// </summary>
        private bool UpdateIncomingStatus()
        {
            bool bRet = false;
            try
            {
                string sql = "Update incoming set status = '" + SqlStr(appSCN.appHeader.approve_status) +
                    "' where own_refno = '" + SqlStr(appSCN.appHeader.own_refNo) + "'";

                bRet = PortSqlMethod.sqlEGateway.ExecuteNonQuery(sql);
                if (bRet == false) errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
            }
            catch (Exception e)
            {
                errMsg = e.Source + "\n" + e.Message;
                bRet = false;
            }
            return bRet;
        }


        /// <summary>
        /// Passes the caller's app, not appSCN, to UpdateMasterSCNArrival along with the shared ds.
        /// There is no try here, so an exception from that call reaches the caller.
        /// </summary>
        public bool UpdateExBerth(ref ApplySCN app)
        {
            bool bRet = false;

            if (gwSql.UpdateMasterSCNArrival(ref app, ref ds) == false)
            {
                errMsg = gwSql.errMsg;
                return bRet;
            }
            else
            {
                bRet = true;
                return bRet;
            }
        }


        /// <summary>
        /// Deletes one application's apply_scn rows through stored procedures. Then, if appSCN has
        /// approve_status A and apply_status N or C, it deletes the master SCN when no other
        /// approved application still carries the same SCN number. That check reads appSCN, not
        /// ownRefNo, so the caller must load the application first. Each step stops at the first
        /// failure, and earlier deletions stay done.
        /// </summary>
        public bool Delete(string ownRefNo)
        {
            try
            {
                // Delete Apply SCN. Each call gets its own parameter, as in LoadSCNTable.
                SqlParameter parameter = pSql.MakeParameter("@own_refNo", ownRefNo);
                if (pSql.RunProcedure("sp_DeleteApplySCN",
                    PortSqlMethod.sqlEGateway.GetConnection, parameter) == false)
                {
                    errMsg = pSql.e_msg;
                    return false;
                }


                // Delete Apply_SCN_Cargo
                parameter = pSql.MakeParameter("@own_refNo", ownRefNo);
                if (pSql.RunProcedure("sp_DeleteApplySCNCargo",
                    PortSqlMethod.sqlEGateway.GetConnection, parameter) == false)
                {
                    errMsg = pSql.e_msg;
                    return false;
                }

                // Delete APPLY_SCN_PARTNER
                parameter = pSql.MakeParameter("@own_refNo", ownRefNo);
                if (pSql.RunProcedure("sp_DeleteApplySCNPartner",
                    PortSqlMethod.sqlEGateway.GetConnection, parameter) == false)
                {
                    errMsg = pSql.e_msg;
                    return false;
                }

                // Delete APPLY_SCN_PORT_OPRT
                parameter = pSql.MakeParameter("@own_refNo", ownRefNo);
                if (pSql.RunProcedure("sp_DeleteApplySCNPortOprt",
                    PortSqlMethod.sqlEGateway.GetConnection, parameter) == false)
                {
                    errMsg = pSql.e_msg;
                    return false;
                }

                // Delete APPLY_SCN_Vsl
                parameter = pSql.MakeParameter("@own_refNo", ownRefNo);
                if (pSql.RunProcedure("sp_DeleteApplySCNVsl",
                    PortSqlMethod.sqlEGateway.GetConnection, parameter) == false)
                {
                    errMsg = pSql.e_msg;
                    return false;
                }

                // for original SCN approve is A
                if (appSCN.appHeader.approve_status == "A")
                {
                    // For new or changed SCN, Delete corresponding Master SCN
                    if (appSCN.appHeader.apply_status == "N" || appSCN.appHeader.apply_status == "C")
                    {
                        bool bExist = false;
                        // Runs after the apply rows are deleted, so the application being removed
                        // no longer counts. For example, if two approved applications share one
                        // SCN, deleting one still finds the other, bExist is true and the master
                        // rows stay.
                        string sql = "Select scn_no from apply_scn where scn_no = '" + SqlStr(appSCN.scnInfo.scnNo) +
                            "' and approve_status='A'";
                        if (PortSqlMethod.sqlEGateway.RecordExist(sql, ref bExist) == true)
                        {
                            if (bExist == false)
                            {
                                // Delete Master SCN
                                parameter = null;
                                parameter = pSql.MakeParameter("@Original_scn_no", appSCN.scnInfo.scnNo);

                                if (pSql.RunProcedure("sp_DeleteMasterSCN",
                                    PortSqlMethod.sqlEGateway.GetConnection, parameter) == false)
                                {
                                    errMsg = pSql.e_msg;
                                    return false;
                                }

                                // Delete Master_SCN_Cargo
                                parameter = pSql.MakeParameter("@Original_scn_no", appSCN.scnInfo.scnNo);
                                if (pSql.RunProcedure("sp_DeleteMasterSCNCargo",
                                    PortSqlMethod.sqlEGateway.GetConnection, parameter) == false)
                                {
                                    errMsg = pSql.e_msg;
                                    return false;
                                }

                                // Delete Master_SCN_Partner
                                parameter = pSql.MakeParameter("@Original_scn_no", appSCN.scnInfo.scnNo);
                                if (pSql.RunProcedure("sp_DeleteMasterSCNPartner",
                                    PortSqlMethod.sqlEGateway.GetConnection, parameter) == false)
                                {
                                    errMsg = pSql.e_msg;
                                    return false;
                                }
                            }
                        }
                        else
                        {
                            errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
                            return false;
                        }


                    }
                }
            }
            catch (Exception e)
            {
                errMsg = e.TargetSite + "/n" + e.Message;
                return false;
            }

            return true;
        }

        // escape a value for use inside a quoted SQL literal
        private static string SqlStr(string value)
        {
            // Doubles every single quote, so Port's becomes Port''s inside the quotes. A null
            // value stays null, and concatenating null in C# adds nothing, so the literal becomes
            // ''.
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
