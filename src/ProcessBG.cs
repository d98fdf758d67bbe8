/*
 * Handles booking gang applications between the eGateway database and the Stev database. An
 * incoming file goes through SaveIncomingBG: ChkBGStatus checks it by its apply status (N new, C
 * change, X cancel) and reports rule rejections through ProcessIncError, then SaveIncBG stages the
 * Incoming row, the book_gang_hdr and book_gang_itm rows and an ACK Outgoing row in the shared
 * DataSet and writes them in one eGateway transaction. SaveBG later applies a decision: for
 * approve_status A it copies the booking into the Stev bg_hdr and bg_itm tables or, for a cancel,
 * deletes it and its dependent Stev records; for any status but P it then updates the incoming
 * status and queues a BG outgoing record. All steps share appBG, ds and the adapters, so a Load
 * method must fill ds before the Set and Update methods read it. Failures return false with the
 * reason in errMsg.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using ra.port.DocClass;

namespace ra.port.eGatewayLib
{
    public class ProcessBG
    {
        /// <summary>
        /// Application being processed. SaveIncomingBG and SaveBG replace it with the caller's
        /// object and GetApplyBG fills it from the database, so every helper reads and writes this
        /// one instance.
        /// </summary>
        public BookingGang appBG = new BookingGang();
        private eGWSqlMethod gwSql = new eGWSqlMethod();
        /// <summary>
        /// Adapters for the eGateway tables. SaveIncBG assigns this instance to gwSql.gwAdapter, so
        /// gwSql and this class work with the same adapter objects.
        /// </summary>
        private eGatewayAdapter gwAdapter = new eGatewayAdapter();
        private InternalSqlMethod intSql = new InternalSqlMethod();
        private PortSqlMethod pSql = new PortSqlMethod();
        private InternalAdapter intAdapter = new InternalAdapter();
        /// <summary>
        /// Adapters for the Stev bg_hdr and bg_itm tables, created in LoadStvBooking and used by
        /// SaveBG to write those tables back.
        /// </summary>
        private StevAdapter stvAdapter = new StevAdapter();
        /// <summary>
        /// readTb copies table rows into appBG; setTb, on the next line, copies appBG into table
        /// rows.
        /// </summary>
        private Read_Table readTb = new Read_Table();
        private Set_Table setTb = new Set_Table();
        /// <summary>
        /// Working DataSet shared by every load, set and update step. Tables such as book_gang_hdr,
        /// book_gang_itm, bg_hdr and bg_itm stay here between calls, so a later call on the same
        /// instance sees what an earlier one loaded.
        /// </summary>
        private DataSet ds = new DataSet();

        /// <summary>
        /// Tells the caller whether the source file may be removed. It is cleared when SaveIncBG
        /// fails, when the earlier-application lookup for a change or cancel fails, or when
        /// ProcessIncError.Start fails; a plain rule rejection leaves it unchanged.
        /// </summary>
        public bool bDeleteFile = true;
        /// <summary>
        /// Last failure reason. Each method overwrites it, sometimes with a prefix, so read it only
        /// after a false return.
        /// </summary>
        public string errMsg = "";

        //Escape single quotes for use inside a SQL string literal
        private static string SqlQuote(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Entry point for an incoming application file. Returns true only when both ChkBGStatus
        /// and SaveIncBG succeed; a rejected application returns false with the rejection text in
        /// errMsg.
        /// </summary>
        public bool SaveIncomingBG(ref BookingGang BG, string fileName)
        {
            bool bReturn = false;

            try
            {
                // The helpers read the application from appBG, so it must be assigned before
                // ChkBGStatus runs.
                this.appBG = BG;

                // False here covers both a rule rejection and a failed lookup; the prefix keeps
                // whatever reason ChkBGStatus left.
                if (!ChkBGStatus(fileName))
                {
                    errMsg = "ChkBGStatus Error " + this.errMsg; 
                    goto EndProcess;
                }

                //Store Booking Gang Application
                if (!SaveIncBG(fileName))
                {
                    this.errMsg = "SaveIncBG Error: /n" + this.errMsg;
                    // Unlike a rejection, a storage failure clears bDeleteFile.
                    this.bDeleteFile = false;
                    goto EndProcess;
                }

                bReturn = true;

                EndProcess:;
            }
            catch (Exception err)
            {
                this.errMsg = err.TargetSite.Name + "\n" + err.Source + "\n" + err.Message;
                bReturn = false;
            }

            return bReturn;
        }

        /// <summary>
        /// Saves an edited or decided application. With bAdd true it draws a new own reference
        /// number and loads the book_gang tables for it; with bAdd false ds must already hold those
        /// tables, for example from GetApplyBG on this instance. It then writes the book_gang rows,
        /// the Stev side when approve_status is A, and the eGateway status and reply unless
        /// approve_status is P.
        /// </summary>
        public bool SaveBG(bool bAdd, ref BookingGang BG)
        {
            bool bReturn = false;
            bool isDone = false;
            string strSql = "";

            try
            {
                appBG = BG;

                // When the done lookup fails, its own error is replaced by this fixed text. When
                // the lookup succeeds and the job is done, the method returns false and errMsg is
                // left as it was.
                if (!this.CheckIsDone(this.appBG.scnInfo.intScnNo, ref isDone))
                {
                    errMsg = "This Job is Done/ Required On Cannot be Today Date. Please select another Job/ Assign another Date of Required";
                    return bReturn;
                }
                if(isDone)
                    return bReturn;

                if (bAdd)//Save to Booking Gang
                {
                    //Get Own Reference Run No
                    if (!gwSql.NewDocRefNo(ref appBG.appHeader.own_refNo, "Select * from book_gang_hdr", "BG"))
                    {
                        errMsg = gwSql.errMsg;
                        goto EndProcess;
                    }
                    // Loads the book_gang tables for the new number so SetBGValue finds both
                    // tables in ds.
                    if (!LoadBGTable())
                        goto EndProcess;
                }
              
                // Copies appBG into the book_gang_hdr and book_gang_itm rows of ds; UpdateBGTb
                // then writes them through the eGateway adapters.
                if (!SetBGValue())
                    goto EndProcess;

                //Update data to table
                if (!UpdateBGTb())
                    goto EndProcess;
                
                //Update to StevFoc
                if (appBG.appHeader.approve_status == "A")
                {
                    //if App status = New or Change Then Add or update the gang booking
                    if ((appBG.appHeader.apply_status == "N") || (appBG.appHeader.apply_status == "C"))
                    {
                        // Only approved new or changed applications reach this point. bg_hdr and
                        // bg_itm are loaded by intScnNo into the same ds. No transaction spans
                        // these Stev writes and the eGateway steps below, so when a later step
                        // fails, writes made by earlier steps remain.
                        if (!LoadStvBooking(ref appBG, ref ds))
                            goto EndProcess;

                        // Fills bg_hdr and bg_itm, reusing the booking's existing book_no or
                        // drawing a new one.
                        if (!SetStvBookingValue(ref appBG, ref ds))
                            goto EndProcess;
                        // The header is written before the items.
                        if (!pSql.UpdateByAdp("bg_hdr", ref stvAdapter.adGangHdr, ref ds))
                        {
                            errMsg = pSql.e_msg;
                            goto EndProcess;
                        }
                        if (!pSql.UpdateByAdp("bg_itm", ref stvAdapter.adGangItm, ref ds))
                        {
                            errMsg = pSql.e_msg;
                            goto EndProcess;
                        }

                    }

                    //if App Status = Cancel then Delete the gang booking and its related records
                    if (appBG.appHeader.apply_status == "X")
                    {
                        // Cancel of an approved application. One batch on the Stev connection
                        // removes every record whose request_no belongs to this intScnNo's
                        // book_gang_itm rows, then the booking header and items. book_gang_itm is
                        // deleted last because each earlier subquery reads its request_no values;
                        // deleting it first would leave the later deletes matching nothing.
                        strSql = "Delete DailyGangList where request_no in " +
                            "(Select request_no from Book_gang_itm where internal_scn='" + SqlQuote(appBG.scnInfo.intScnNo) + "'); " +
                            "Delete DailyGangListItem where request_no in " +
                            "(Select request_no from Book_gang_itm where internal_scn='" + SqlQuote(appBG.scnInfo.intScnNo) + "'); " +
                            "Delete Stv_daily_cargo_gear_hdr where request_no in " +
                            "(Select request_no from Book_gang_itm where internal_scn='" + SqlQuote(appBG.scnInfo.intScnNo) + "'); " +
                            "Delete Stv_daily_cargo_gear_itm where request_no in " +
                            "(Select request_no from Book_gang_itm where internal_scn='" + SqlQuote(appBG.scnInfo.intScnNo) + "'); " +
                            "Delete shift_cargo_hdr where request_no in " +
                            "(Select request_no from Book_gang_itm where internal_scn='" + SqlQuote(appBG.scnInfo.intScnNo) + "'); " +
                            "Delete shift_cargo_item where request_no in " +
                            "(Select request_no from Book_gang_itm where internal_scn='" + SqlQuote(appBG.scnInfo.intScnNo) + "'); " +
                            "Delete stv_lkk_hdr where request_no in " +
                            "(Select request_no from Book_gang_itm where internal_scn='" + SqlQuote(appBG.scnInfo.intScnNo) + "'); " +
                            "Delete stv_lkk_hatch_hdr where request_no in " +
                            "(Select request_no from Book_gang_itm where internal_scn='" + SqlQuote(appBG.scnInfo.intScnNo) + "'); " +
                            "Delete stv_hatch_itm where request_no in " +
                            "(Select request_no from Book_gang_itm where internal_scn='" + SqlQuote(appBG.scnInfo.intScnNo) + "'); " +
                            "Delete stv_daily_job_shift where request_no in " +
                            "(Select request_no from Book_gang_itm where internal_scn='" + SqlQuote(appBG.scnInfo.intScnNo) + "'); " +
                           "Delete from book_gang_hdr Where internal_scn='" + SqlQuote(appBG.scnInfo.intScnNo) + "'; " +
                           "Delete from book_gang_itm Where internal_scn='" + SqlQuote(appBG.scnInfo.intScnNo) + "'";
                            
                        // The whole batch runs in one call. On failure errMsg holds the Stev
                        // connection's error and the eGateway steps are skipped.
                        if (!PortSqlMethod.sqlStv.ExecuteNonQuery(strSql))
                        {
                            errMsg = PortSqlMethod.sqlStv.GetErrorMsg;
                            goto EndProcess;
                        }
                    }
                }

                //Update to eGateWay
                if (appBG.appHeader.approve_status != "P")
                {
                    //Update Status in table incoming.
                    if (!UpdateIncomingStatus())
                        goto EndProcess;

                    //Save into table OutGoing.
                    if (!SaveOutgoing(true))
                        goto EndProcess;

                }

                // With approve_status P the eGateway incoming status and outgoing reply are left
                // untouched. Any other status sets incoming.status to approve_status and queues a
                // BG outgoing record with bUpdate true before this point is reached.
                bReturn = true;

                EndProcess:;
            }
            catch (Exception err)
            {
                // bReturn is still false here, so an exception always yields false.
                this.errMsg = err.TargetSite + "\n" + err.Source + "\n" + err.Message;
            }

            return bReturn;
        }

        /// <summary>
        /// Stores a checked incoming application. It obtains an own reference number, stages the
        /// Incoming row, the book_gang rows and an ACK Outgoing row in ds, then writes Incoming,
        /// book_gang_hdr, book_gang_itm and Outgoing in one eGateway transaction. Any failure after
        /// the number is obtained hands it back through RevertOwnRefNo.
        /// </summary>
        private bool SaveIncBG(string fileName)
        {
            bool bReturn = false;
            bool bTrans = false;

            // Gives gwSql this instance's adapters, so it works with the same objects this method
            // passes to SetSqlTrans and UpdateTable below.
            gwSql.gwAdapter = this.gwAdapter;

            // A failure here returns before the try block, so nothing is reverted and no adapter
            // has a transaction attached.
            if (!gwSql.GetOwnRefNo(ref this.appBG.appHeader.own_refNo, "BG"))
                return bReturn;

            try
            {

                // SaveIncoming may replace own_refNo; LoadBGTable runs after it so the tables are
                // loaded by the final number.
                if (!SaveIncoming(fileName))
                    goto err;

                //Load Table book_gang_hdr and book_gang_itm
                if (!LoadBGTable())
                    goto err;

                //Assign appBGApp's value into Table's Values
                if (!SetBGValue())
                    goto err;

                //Save to ACK 
                if (!SaveAck(false))
                    goto err;

                //Begin Transaction
                PortSqlMethod.sqlEGateway.BeginTrans();
                // Set only after BeginTrans, so the catch block rolls back only when a transaction
                // is open.
                bTrans = true;

                // Hands the open transaction to each of the four adapters before any write, so
                // Incoming, the two booking tables and Outgoing commit or roll back together.
                gwSql.SetSqlTrans(PortSqlMethod.sqlEGateway.GetTransaction, ref gwAdapter.adIncoming, true, true, true);
                gwSql.SetSqlTrans(PortSqlMethod.sqlEGateway.GetTransaction, ref gwAdapter.adBookGangHdr, true, true, true);
                gwSql.SetSqlTrans(PortSqlMethod.sqlEGateway.GetTransaction, ref gwAdapter.adBookGangItm, true, true, true);
                gwSql.SetSqlTrans(PortSqlMethod.sqlEGateway.GetTransaction, ref gwAdapter.adOutgoing, true, true, true);

                
                //'update table Incoming
                if (!PortSqlMethod.sqlEGateway.UpdateTable("Incoming", ref gwAdapter.adIncoming, ref this.ds))
                {
                    // Each failing write rolls back the whole transaction, then jumps to err to
                    // hand back the reference number.
                    PortSqlMethod.sqlEGateway.RollbackTrans();
                    errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
                    goto err;
                }

                //update table book_gang_hdr and book_gang_itm
                if (!UpdateBGTb())
                {
                    PortSqlMethod.sqlEGateway.RollbackTrans();
                    errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
                    goto err;
                }

                //update table outgoing 
                if (!PortSqlMethod.sqlEGateway.UpdateTable("Outgoing", ref gwAdapter.adOutgoing, ref ds))
                {
                    PortSqlMethod.sqlEGateway.RollbackTrans();
                    errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
                    goto err;
                }

                PortSqlMethod.sqlEGateway.CommitTrans();
                // Cleared right after commit so an exception in the cleanup below cannot roll back
                // committed work.
                bTrans = false;
                bReturn = true;
                goto quit;

            // Reached only on failure; it falls through into quit, so the adapters are detached on
            // both paths.
            err:
                gwSql.RevertOwnRefNo("BG", ref ds);//Change Back Run No.

            quit:

                gwSql.RemoveSqlTrans(ref gwAdapter.adIncoming, true, true, true);
                gwSql.RemoveSqlTrans(ref gwAdapter.adBookGangHdr, true, true, true);
                gwSql.RemoveSqlTrans(ref gwAdapter.adBookGangItm, true, true, true);
                gwSql.RemoveSqlTrans(ref gwAdapter.adOutgoing, true, true, true);
 
            }
            catch (Exception err)
            {
                // Rolls back only if BeginTrans ran; the reference number is handed back in every
                // exception case.
                if (bTrans) PortSqlMethod.sqlEGateway.RollbackTrans();
                gwSql.RevertOwnRefNo("BG", ref ds);
                errMsg = err.TargetSite.Name + "\n" + err.Source + "\n" + err.Message;
                bReturn = false;
            }

            return bReturn;
        }

        //Save to Incoming 
        private bool SaveIncoming(string fileName)
        {
            bool bReturn = false;

            try
            {
                // Builds the Incoming record from the sender, auth and applicant parts of appBG.
                // The Incoming table of ds is written later by SaveIncBG through adIncoming.
                IncomingTb tb = new IncomingTb();

                tb.ownRefNo = this.appBG.appHeader.own_refNo;
                tb.rocNo = this.appBG.auth.rocNo;
                tb.userId = this.appBG.auth.userId;
                tb.fromId = this.appBG.sender.fromID;
                tb.refNo = this.appBG.auth.refNo;
                tb.snrf = this.appBG.sender.snrf;
                tb.agencyName = this.appBG.applicant.name;
                tb.applyOn = this.appBG.auth.applyDate;
                // Receive time as text: two-digit day, abbreviated month name, two-digit year and
                // a 12-hour clock with AM or PM, formatted with the current culture.
                tb.recvOn = DateTime.Now.ToString("dd/MMM/yy hh:mm:ss tt");
                tb.fileName = fileName;
                tb.docType = "BG";
                tb.fileType = "X";

                // Every incoming application starts as P; SaveBG later replaces it with
                // approve_status through UpdateIncomingStatus.
                tb.status = "P";
                //If does not want to check StevFoc BG Status, Set status = A 

                bReturn = gwSql.SaveIncoming(ref tb, ref this.ds, (appBG.appHeader.apply_status == "N" ? true : false));

                // The last argument passed to gwSql.SaveIncoming is true only when apply_status is
                // exactly "N". On success own_refNo is copied back from tb, since tb is passed by
                // reference and its number is the one used from here on.
                if (!bReturn)
                {
                    errMsg = gwSql.errMsg;
                }
                else
                    this.appBG.appHeader.own_refNo = tb.ownRefNo;

            }
            catch (Exception err)
            {
                errMsg = err.Source + "\n" + err.Message;
                bReturn = false;
            }

            return bReturn;
        }

        //Save to Outgoing
        private bool SaveOutgoing(bool bUpdate)
        {
            bool bReturn = false;

            try
            {
                // Builds a BG reply addressed to the sender's fromID mailbox, with retry 1 and the
                // generated, sent and error flags false; bUpdate is passed unchanged to
                // gwSql.SaveOutgoing.
                OutgoingTb tb = new OutgoingTb();

                tb.ownRefNo = appBG.appHeader.own_refNo;
                tb.docType = "BG";
                tb.fileType = "X";
                tb.toMailbox = appBG.sender.fromID;
                tb.rocNo = appBG.auth.rocNo;
                tb.userId = appBG.auth.userId;
                tb.refNo = appBG.auth.refNo;
                tb.snrf = appBG.sender.snrf;
                tb.agencyName = appBG.applicant.name;
                tb.fileName = "";
                tb.applyOn = appBG.auth.applyDate;
                tb.firstSendOn = "";
                tb.retrySendOn = "";
                tb.statusRemark = "";

                tb.fileGenerated = false;
                tb.retry = 1;
                tb.send = false;
                tb.sendErr = false;
                tb.ediCoutner = "";

                // In SaveBG this is the last step and no Outgoing table update follows it, unlike
                // SaveIncBG, where the ACK row is written afterwards by UpdateTable.
                bReturn = gwSql.SaveOutgoing(ref tb, ref ds, bUpdate);

                if (!bReturn)
                    errMsg = gwSql.errMsg;
            }
            catch (Exception err)
            {
                errMsg = err.Source + "\n" + err.Message;
                bReturn = false;
            }

            return bReturn;
        }

        ////Save to ACK
        private bool SaveAck(bool bUpdate)
        {
            bool bReturn = false;

            try
            {
                // Same record as SaveOutgoing but with docType ACK and no agency name. SaveIncBG
                // calls it with bUpdate false before its transaction and then writes the Outgoing
                // table of ds through adOutgoing.
                OutgoingTb tb = new OutgoingTb();

                tb.ownRefNo = appBG.appHeader.own_refNo;
                tb.docType = "ACK";
                tb.fileType = "X";

                tb.toMailbox = appBG.sender.fromID;
                tb.rocNo = appBG.auth.rocNo;
                tb.userId = appBG.auth.userId;
                tb.refNo = appBG.auth.refNo;
                tb.snrf = appBG.sender.snrf;
                tb.agencyName = "";
                tb.fileName = "";

                tb.applyOn = appBG.auth.applyDate;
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
            catch (Exception err)
            {
                errMsg = err.Source + "\n" + err.Message;
                bReturn = false;
            }

            return bReturn;
        }

        //Update Status in table incoming.
        private bool UpdateIncomingStatus()
        {
            bool bReturn = false;

            try
            {
                // Copies approve_status into the incoming row with the same own_refno; both values
                // pass through SqlQuote.
                string strSql = "Update incoming set status = '" + SqlQuote(appBG.appHeader.approve_status) + "' where own_refno = '" + SqlQuote(appBG.appHeader.own_refNo) + "'";

                bReturn = PortSqlMethod.sqlEGateway.ExecuteNonQuery(strSql);

                if (!bReturn)
                    errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;

            }
            catch (Exception err)
            {
                errMsg = err.Source + "\n" + err.Message;
                bReturn = false;
            }

            return bReturn;
        }

        //Update data to table book_gang_hdr and book_gang_itm
        private bool UpdateBGTb()
        {
            // Writes the book_gang_hdr and then the book_gang_itm table of ds through
            // adBookGangHdr and adBookGangItm, which LoadBGTable set up. Inside SaveIncBG these
            // adapters carry its transaction, while in SaveBG each write stands on its own.
            bool bReturn = false;

            try
            {
                
                // update table book_gang_hdr
                if (!pSql.UpdateByAdp("book_gang_hdr", ref gwAdapter.adBookGangHdr, ref ds))
                {
                    errMsg = pSql.e_msg;
                    goto EndProcess;
                }
                
                // update table book_gang_itm
                if (!pSql.UpdateByAdp("book_gang_itm", ref gwAdapter.adBookGangItm, ref ds))
                {
                    errMsg = pSql.e_msg;
                    goto EndProcess;
                }
                
                bReturn = true;
            EndProcess:;
            }
            catch (Exception err)
            {
                errMsg = err.Source + "\n" + err.Message;
                bReturn = false;
            }

            return bReturn;
        }

        //Delete b_gang with own reference no
        public bool Delete(string ownRefNo)
        {
            bool bReturn = false;

            try
            {
                // Removes the header and then its items for one own reference number on the
                // eGateway connection. These are two separate statements with no transaction
                // between them, so if the item delete fails the header is already gone.
                string strSql = "Delete book_gang_hdr where own_refNo = '" + SqlQuote(ownRefNo) + "'";

                if (!PortSqlMethod.sqlEGateway.ExecuteNonQuery(strSql))
                {
                    errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
                    goto EndProcess;
                }

                strSql = "Delete book_gang_itm where own_refNo = '" + SqlQuote(ownRefNo) + "'";
                if (!PortSqlMethod.sqlEGateway.ExecuteNonQuery(strSql))
                {
                    errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
                    goto EndProcess;
                }

                bReturn = true;
            EndProcess:;
            }
            catch (Exception err)
            {
                errMsg = err.TargetSite + "\n" + err.Source + "\n" + err.Message;
                bReturn = false;
            }

            return bReturn;
        }

        /// <summary>
        /// Checks an incoming application by its trimmed, upper-cased apply_status and returns true
        /// only when it may be stored. A rule failure (bValid false) is reported through
        /// ProcessIncError and returns false; a failed lookup returns false without a report. Any
        /// other status value matches no case and returns false with errMsg unchanged.
        /// </summary>
        private bool ChkBGStatus(string fileName)
        {
            bool bReturn = false;
            bool bValid = true;
            bool lIsDone = false;
            // The local rejection text hides the field; it reaches this.errMsg only after the
            // rejection report has started successfully.
            string errMsg = "";
            string strSql = "";
            bool isRecordExist = false;

            try
            {
                switch (this.appBG.appHeader.apply_status.ToUpper().Trim())
                {
                    case "N":
                        // N case: passes when the done lookup succeeds and reports not done. A
                        // failed lookup jumps past the rejection with bValid still true, so errMsg
                        // keeps CheckIsDone's error and no report is made.
                        if (this.CheckIsDone(this.appBG.scnInfo.intScnNo, ref lIsDone))//Job cannot be done
                        {
                            if (!lIsDone)
                            {
                                bReturn = true;
                                goto EndSwitch;
                            }
                        }
                        else
                        {
                            goto EndProcess;
                        }

                        // Rejection for a new application whose intScnNo already has a booking
                        // that CheckIsDone reports as done.
                        bValid = false;
                        errMsg = "The SCN has been booking. please select others SCN!!!";
                        EndSwitch:;
                        break;
                    case "C":
    
                        // C case: a change needs an earlier application in book_gang_hdr with the
                        // same refNo, roc_no and user_Id.
                        strSql = "Select own_refNo from book_gang_hdr where (refNo='" + SqlQuote(appBG.auth.refNo) + 
                            "') and (roc_no='" + SqlQuote(appBG.auth.rocNo) + "') and (user_Id='" + SqlQuote(appBG.auth.userId) + "') ";
                        
                        // A failed lookup clears bDeleteFile and returns false with no rejection
                        // report.
                        if (!PortSqlMethod.sqlEGateway.RecordExist(strSql, ref isRecordExist))
                        {
                            this.bDeleteFile = false;
                            this.errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
                            return bReturn;
                        }
                        else
                        {
                            // With no matching earlier application the change is rejected and the
                            // done check is skipped.
                            if (!isRecordExist)
                            {
                                errMsg = "No new Book Gang application apply before. Request for Changes is ignored.";
                                bValid = false;
                                goto Quit1;
                            }
                        }
                        
                        //job cannot be done
                        if (this.CheckIsDone(this.appBG.scnInfo.intScnNo, ref lIsDone))
                        {
                            // When CheckIsDone itself fails, neither branch runs, bValid stays
                            // true and the method returns false with CheckIsDone's error and no
                            // report.
                            if (!lIsDone)
                                bReturn = true;
                            else
                            {
                                bValid = false;
                                errMsg = "The Job has done. Cannot be Change!";
                            }
                        }
                    Quit1:;
                        break;
                    case "X":
                        
                        // X case: the same checks as C with cancel wording, so a cancel is
                        // accepted only for an earlier application whose job is not done.
                        strSql = "Select own_refNo from book_gang_hdr where (refNo='"+SqlQuote(appBG.auth.refNo)+"') and (roc_no='"+SqlQuote(appBG.auth.rocNo)+"') and (user_Id='"+SqlQuote(appBG.auth.userId)+"')";
                        
                        if (!PortSqlMethod.sqlEGateway.RecordExist(strSql, ref isRecordExist))
                        {
                            this.bDeleteFile = false;
                            this.errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
                            return bReturn;
                        }
                        else
                        {
                            if (!isRecordExist)
                            {
                                errMsg = "No new Book Gang application apply before. Request for Cancel is ignored.";                                
                                bValid = false;
                                goto Quit2;
                            }
                        }                        
                     
                        //job cannot be done
                        if (this.CheckIsDone(this.appBG.scnInfo.intScnNo, ref lIsDone))
                        {
                            if (!lIsDone)
                                bReturn = true;
                            else
                            {//job has done
                                bValid = false;
                                errMsg = "The Job has been done. Cannot be Cancel!";
                            }
                        }
                    Quit2:;
                        break;
                }

                EndProcess:;
                // bValid is false only for the rule rejections above. The report carries the
                // sender, auth, file name, rejection text, document type BG and sa.code.
                if (!bValid)
                {
                    ProcessIncError pErr = new ProcessIncError();
                    pErr.SetErrorClass(this.appBG.sender, this.appBG.auth, fileName, errMsg, "BG",this.appBG.sa.code);

                    //if SetErrorClass retuns False
                    if (!pErr.Start())
                    {
                        // If the report cannot be started, errMsg holds the report's error instead
                        // of the rejection text.
                        this.bDeleteFile = false;
                        this.errMsg = pErr.errMsg;
                        return bReturn;
                    }

                    // The rejected application still returns false, with bDeleteFile untouched.
                    this.errMsg = errMsg;
                }
            }
            catch (Exception err)
            {
                // A null apply_status throws in the switch expression and ends here with false.
                this.errMsg = "Error catch at ChkBGStatus() : " + (err.Source) + ", " + (err.Message);
                bReturn = false;
            }

            return bReturn;
        }

        //Check Job is Done or not
        public bool CheckIsDone(string scn, ref bool lDone)
        {
            DataSet loDs = new DataSet();
            // Reads the done flag of book_gang_hdr rows for this internal SCN on the Stev
            // connection. Returns false only when the query or processing fails. lDone is true
            // only when a row exists, apply_status is not exactly "N" and the first row's done
            // converts to true. For example, apply_status C with a first row marked done gives
            // true and lDone true; no rows always gives lDone false.
            string strSql = "SELECT done FROM book_gang_hdr WHERE internal_scn = '" + SqlQuote(scn) + "'";

            try
            {
                if (!PortSqlMethod.sqlStv.OpenTable("b_gang", strSql, ref loDs))
                {
                    this.errMsg = PortSqlMethod.sqlStv.GetErrorMsg;
                    lDone = false;
                    return false;
                }

                // An empty filter returns every row. Only the first is examined, so when several
                // rows share this intScnNo the others are ignored.
                DataRow[] thisDr = loDs.Tables["b_gang"].Select("");

                if (thisDr.Length > 0)
                {
                    // Exact comparison, unlike the trimmed, upper-cased switch in ChkBGStatus;
                    // here an existing row never counts as done for a new application.
                    if (appBG.appHeader.apply_status == "N") //New Job
                    {
                        lDone = false;
                        return true;
                    }

                    DataRow dr = thisDr[0];
                    if (Utility.ConvertObjToBool(dr["done"]))
                    {
                        lDone = true;
                        return true;
                    }

                    lDone = false;
                    return true;
                }

                lDone = false;
                return true;
            }
            catch (Exception err)
            {
                this.errMsg = err.TargetSite + "\n" + err.Message;
                lDone = false;
                return (false);
            }
        }

        ////Get Apply Gang Record
        public bool GetApplyBG(string ownRefNo)
        {
            bool bReturn = false;

            try
            {

                // Sets the number LoadBGTable uses as @own_refNo, then copies the loaded header
                // into appBG and the items into requiredGangLst. The loaded tables stay in ds,
                // which lets a later SaveBG with bAdd false update the same rows.
                this.appBG.appHeader.own_refNo = ownRefNo;

                //Load Table 
                if (!LoadBGTable())
                    goto EndProcess;


                DataTable chkTb = ds.Tables["book_gang_hdr"];

                //Read Booking Gang header from book_gang_hdr tabl to bookGangClass
                if (!readTb.Booking_Gang_Hdr(ref this.appBG, ref chkTb))
                {
                    this.errMsg = readTb.s_errMsg;
                    goto EndProcess;
                }

                //Read Booking Gang item from book_gang_itm tabl to bookGangClass
                chkTb = ds.Tables["book_gang_itm"];
                if (!readTb.Booking_Gang_Itm(ref this.appBG.requiredGangLst, ref chkTb))
                {
                    this.errMsg =  readTb.s_errMsg;
                    goto EndProcess;
                }

                bReturn = true;
            EndProcess:;
            }
            catch (Exception err)
            {
                this.errMsg = err.TargetSite + "\n" + err.Source + "\n" + err.Message;
            }

            return bReturn;
        }

        //Load eGateway table 
        public bool LoadBGTable()
        {
            bool bReturn = false;
            try
            {
                //create adapter for table book_gang_hdr and book_gang_itm
                gwAdapter.SetBookGangAd();

                //Retrieve book_gang_hdr
                SqlParameter p = pSql.MakeParameter("@own_refNo", appBG.appHeader.own_refNo);
                // Creates fresh book_gang adapters, then fills book_gang_hdr and book_gang_itm in
                // ds by stored procedure with @own_refNo on the eGateway connection. A new
                // parameter object is made for each procedure call.
                if (!pSql.RunProcedure("sp_GetBookGangHdr", "book_gang_hdr", PortSqlMethod.sqlEGateway.GetConnection, p, ref ds))
                {
                    errMsg = pSql.e_msg;
                    goto EndProcess;
                }

                //Retrieve book_gang_itm
                p = pSql.MakeParameter("@own_refNo", appBG.appHeader.own_refNo);
                if (!pSql.RunProcedure("sp_GetBookGangItm", "book_gang_itm", PortSqlMethod.sqlEGateway.GetConnection, p,ref ds))
                {
                    errMsg = pSql.e_msg;
                    goto EndProcess;
                }

                bReturn = true;
            EndProcess:;
            }
            catch (Exception err)
            {
                errMsg = err.Source + "\n" + err.Message;
                bReturn = false;
            }

            return bReturn;
        }

        public bool LoadMasterBGTable()
        {
            bool bReturn = false;
            try
            {
                //create adapter for table Master_BOOKgang_hdr and Master_BOOKgang_itm
                gwAdapter.SetMasterBookGangAd();

                //'Retrieve Master_BOOKgang_hdr

                string strSql = "Select * from master_book_gang_hdr where refNo = '" + SqlQuote(appBG.auth.refNo) + "' AND scn ='" + SqlQuote(appBG.scnInfo.scnNo) + "'";

                // Loads the master_book_gang_hdr and master_book_gang_itm rows matching auth.refNo
                // and scnInfo.scnNo (not intScnNo) into ds with the master adapters;
                // SetMasterBGValue expects both tables to be present.
                if (!PortSqlMethod.sqlEGateway.OpenTable("master_book_gang_hdr", strSql, ref ds, ref gwAdapter.adMasterGangHdr))
                {
                    errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
                    goto EndProcess;
                }


                //Retrieve Master_BOOKgang_itm
                strSql = "Select * from master_book_gang_itm where refNo = '" +
                    SqlQuote(appBG.auth.refNo) + "' AND scn ='" + SqlQuote(appBG.scnInfo.scnNo) + "'";

                if (!PortSqlMethod.sqlEGateway.OpenTable("master_book_gang_itm", strSql, ref ds, ref gwAdapter.adMasterGangItm))
                {
                    errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
                    goto EndProcess;
                }

                bReturn = true;
            EndProcess:;
            }
            catch (Exception err)
            {
                errMsg = err.Source + "\n" + err.Message;
                bReturn = false;
            }

            return bReturn;
        }

        ////////Get data from window to Objects
        public bool SetBGValue()
        {
            bool bReturn = false;

            try
            {
                //Assign value from appBGApp to table book_gang_hdr 
                System.Data.DataTable dt = ds.Tables["book_gang_hdr"];
                // The header is filled first from appBG; the items come from requiredGangLst, with
                // own_refNo, scnNo and intScnNo passed to the item copier.
                if (!this.setTb.Booking_Gang_Hdr(ref appBG, ref dt))
                {
                    this.errMsg = this.setTb.errMsg;
                    goto EndProcess;
                }

                //Assign value from appBGApp to table book_gang_itm 
                dt = ds.Tables["book_gang_itm"];
                if (!this.setTb.Booking_Gang_Itm(ref appBG.requiredGangLst, ref dt, this.appBG.appHeader.own_refNo,
                                this.appBG.scnInfo.scnNo, this.appBG.scnInfo.intScnNo))
                {
                    this.errMsg = this.setTb.errMsg;
                    goto EndProcess;
                }

                bReturn = true;
            EndProcess:;
            }
            catch (Exception err)
            {
                errMsg = err.TargetSite + "\n" + err.Source + "\n" + err.Message;
                bReturn = false;
            }

            return bReturn;
        }

        public bool SetMasterBGValue()
        {
            bool bReturn = false;

            try
            {
                //Assign value from appBGApp to table Master_bookgang_hdr 
                System.Data.DataTable dt = this.ds.Tables["master_book_gang_hdr"];
                // Copies appBG into the master tables loaded by LoadMasterBGTable; here the item
                // copier takes the whole application rather than the gang list.
                if (!this.setTb.Master_book_gang_hdr(ref this.appBG, ref dt))
                {
                    this.errMsg = this.setTb.errMsg;
                    goto EndProcess;
                }

                //Assign value from appBGApp to table Master_bookgang_itm 
                dt = this.ds.Tables["master_book_gang_itm"];
                if (!this.setTb.Master_book_gang_Itm(ref this.appBG, ref dt))
                {
                    this.errMsg = this.setTb.errMsg;
                    goto EndProcess;
                }

                bReturn = true;
            EndProcess:;
            }
            catch (Exception err)
            {
                this.errMsg = err.TargetSite + "\n" + err.Source + "\n" + err.Message;
                bReturn = false;
            }

            return bReturn;
        }

        //Load Booking table
        public bool LoadStvBooking(ref BookingGang app, ref DataSet ds)
        {
            bool bReturn = false;

            try
            {
                //create adpter for table bg_hdr and bg_itm
                this.stvAdapter.SetStvBookGangAd();

                SqlParameter p;
                // Uses the same procedure names as LoadBGTable but on the Stev connection, keyed
                // by @internal_scn, and fills bg_hdr and bg_itm in the DataSet passed in, which
                // SaveBG supplies as its own ds. Inside this method the parameter name hides the
                // field ds.
                p = pSql.MakeParameter("@internal_scn", app.scnInfo.intScnNo);
                if (!pSql.RunProcedure("sp_GetBookGangHdr", "bg_hdr", PortSqlMethod.sqlStv.GetConnection, p, ref ds))
                {
                    this.errMsg = pSql.e_msg;
                    goto quit;
                }

                p = pSql.MakeParameter("@internal_scn", app.scnInfo.intScnNo);
                if (!pSql.RunProcedure("sp_GetBookGangItm", "bg_itm", PortSqlMethod.sqlStv.GetConnection, p, ref ds))
                {
                    this.errMsg = pSql.e_msg;
                    goto quit;
                }

                bReturn = true;//no problem
            quit:;
            }
            catch (Exception err)
            {
                // On an exception errMsg holds only the message, and false is returned.
                this.errMsg = err.Message;
                return bReturn;
            }

            return bReturn;
        }

        public bool SetStvBookingValue(ref BookingGang app, ref DataSet ds)
        {
            bool bReturn = false;
            DataTable dt;
            string jobNo = "";
            try
            {
                // Expects bg_hdr and bg_itm to be in ds already, as LoadStvBooking leaves them.
                dt = ds.Tables["bg_hdr"];

                //Assign Values from the application into the bg_hdr Datatable
                if(dt.Rows.Count == 0)
                    StevSqlMethod.GetJobRunno(ref jobNo, "STV");
                else
                {
                    // An existing booking keeps its first row's book_no, so a change updates the
                    // same Stev booking. With no bg_hdr row, a new number comes from
                    // StevSqlMethod.GetJobRunno with the argument "STV".
                    jobNo = dt.Rows[0]["book_no"].ToString();
                }


                // The same jobNo goes to the header copier and to the item copier, so the items
                // carry the header's book number.
                if (!this.setTb.StvBookGangHdr(ref app, ref dt, jobNo))
                {
                    this.errMsg = this.setTb.errMsg;
                    goto EndProcess;
                }

                //Assign Values from the application into the bg_itm Datatable
                dt = ds.Tables["bg_itm"];
                if (!this.setTb.StvBookGangItm(ref app.requiredGangLst, ref dt, jobNo, 
                    app.scnInfo.scnNo, app.scnInfo.intScnNo))
                {
                    this.errMsg = this.setTb.errMsg;
                    goto EndProcess;
                }

                bReturn = true;
            EndProcess:;
            }
            catch (Exception err)
            {
                this.errMsg = err.TargetSite + "\n" + err.Source + "\n" + err.Message;
                bReturn = false;
            }

            return bReturn;
        }
    }
}
