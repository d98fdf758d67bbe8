/*
 * Screens and stores book-simultaneous applications that arrive as gateway files, and later
 * publishes the decision on each one. A received file goes through SaveIncomingBS: ChkBSStatus
 * accepts or refuses it by apply status, then SaveIncBS writes the Incoming row, the header and
 * item rows and an ACK outgoing row in one eGateway transaction. SaveBS writes an edited or
 * approved application back; on approval it also changes LCB_SDL, and it queues a BS reply. appBS
 * and the DataSet ds are shared by every step, so LoadBSTable must fill ds before SetBSValue or
 * UpdateBSTb use it. Most methods report failure by returning false with the reason in errMsg.
 */
using System;
using System.Data;
using ra.port.DocClass;
using System.Data.SqlClient;

namespace ra.port.eGatewayLib
{
    public class ProcessBS
    {
        #region Declaration

        /// <summary>
        /// The application being processed. SaveIncomingBS and SaveBS replace it with the caller's
        /// object, and GetApplyBS fills it from the database.
        /// </summary>
        public BookSimultaneous appBS = new BookSimultaneous();
        private eGWSqlMethod gwSql = new eGWSqlMethod();
        private eGatewayAdapter gwAdapter = new eGatewayAdapter();
        private LCBAdapter lcbAdp = new LCBAdapter();
        private LCBSqlMethod lcbSql = new LCBSqlMethod();
        private Read_Table readTb = new Read_Table();
        private Set_Table setTb = new Set_Table();
        /// <summary>
        /// Shared working set holding the "book_simultaneous_hdr", "book_simultaneous_itm" and
        /// "lcb_sdl" tables, and whatever the gateway calls add. Loaders fill it, setters change it
        /// and the UpdateTable calls write it back.
        /// </summary>
        private DataSet ds = new DataSet();

        /// <summary>
        /// Starts true and is only ever set to false in this class, so a reused instance keeps
        /// false once any call has cleared it.
        /// </summary>
        public bool bDeleteFile = true;
        /// <summary>
        /// Holds the text of the last failure or refusal. It is not cleared when a later call
        /// succeeds.
        /// </summary>
        public string errMsg = "";
        private PortSqlMethod pSql = new PortSqlMethod();

        #endregion

        #region Save Incoming BS Method

        /// <summary>
        /// Entry point for a received file. It returns false both when the request is refused and
        /// when saving fails. bDeleteFile is cleared only when the file should be kept, which is a
        /// save failure, a failed existence lookup or a failure to record the refusal.
        /// </summary>
        public bool SaveIncomingBS(ref ra.port.DocClass.BookSimultaneous BS, string fileName)
        {
            bool bAns = false;
            try
            {

                // Every private step reads appBS, so the received application is stored before the
                // status check runs.
                this.appBS = BS;

                // When the request is refused, false is returned and bDeleteFile is left as
                // ChkBSStatus set it.
                if (!this.ChkBSStatus(fileName))
                    return bAns;

                if (!this.SaveIncBS(fileName))
                {
                    this.bDeleteFile = false;
                    return bAns;
                }

                bAns = true;
            }
            catch (Exception e)
            {
                // An exception leaves bDeleteFile unchanged.
                this.errMsg = e.TargetSite.Name + "\n" + e.Source + "\n" + e.Message;
                bAns = false;
            }

            return bAns;
        }

        #endregion

        #region Publish Method

        /// <summary>
        /// Writes an application back and publishes the decision on it. When bAdd is true, a new
        /// reference number is made and the tables are loaded for it. When bAdd is false, ds must
        /// already hold the header and item tables, for example from GetApplyBS. These writes run
        /// outside any transaction, so a failure at a later step returns false after the earlier
        /// tables have already been saved.
        /// </summary>
        public bool SaveBS(bool bAdd, ref ra.port.DocClass.BookSimultaneous BS)
        {
            bool bAns = false;
            string strSQl = "";


            try
            {

                this.appBS = BS;

                // The whole save is refused when any listed item already counts as done.
                if (!this.CheckIsDone(this.appBS.s_Scn_no, this.appBS.requiredSTLst, this.appBS.appHeader.apply_status))
                {

                    if (bAdd)
                    {
                        // The new reference is written straight into appHeader.own_refNo through
                        // the ref argument.
                        if (!this.gwSql.NewDocRefNo(ref this.appBS.appHeader.own_refNo, "Select * from book_simultaneous_hdr", "BS"))
                        {
                            this.errMsg = gwAdapter.errMsg;
                            return bAns;
                        }

                        // The tables are loaded after the number is set, so both stored procedures
                        // query by the new reference.
                        if (!LoadBSTable())
                            return bAns;

                    }


                    if (!this.SetBSValue())
                        return bAns;

                    if (!this.UpdateBSTb())
                        return bAns;

                    // Only an approve status of "A" touches LCB_SDL. "N" and "C" merge the
                    // application into the existing rows, and "X" removes the incoming rows.
                    if (this.appBS.appHeader.approve_status == "A")
                    {
                        if (this.appBS.appHeader.apply_status == "N" || this.appBS.appHeader.apply_status == "C")
                        {
                            // Loads every LCB_SDL row for this berth and SCN, so SetLCBSDLValue
                            // can change the existing rows or add new ones.
                            if (!this.LoadLCBSDLTable())
                                return bAns;

                            if (!this.SetLCBSDLValue())
                                return bAns;

                            if (!PortSqlMethod.sqlLCB.UpdateTable("LCB_SDL", ref lcbAdp.adSDL, ref ds))
                            {
                                this.errMsg = PortSqlMethod.sqlLCB.GetErrorMsg;
                                return bAns;
                            }


                        }

                        if (this.appBS.appHeader.apply_status == "X")
                        {
                            // Only rows with Trx 'I' for this SCN and berth are deleted. Rows with
                            // other Trx values stay.
                            strSQl = "DELETE LCB_SDL WHERE SCN_No='" + EscapeSql(this.appBS.s_Scn_no) + "' AND Berth='" + EscapeSql(this.appBS.s_Berth) + "' AND Trx = 'I'";

                            if (!PortSqlMethod.sqlLCB.ExecuteNonQuery(strSQl))
                            {
                                this.errMsg = PortSqlMethod.sqlLCB.GetErrorMsg;
                                return bAns;
                            }


                        }
                    }




                    // Any approve status other than "P", not only "A", is copied to
                    // Incoming.status and causes a BS reply to be queued to the sender.
                    if (this.appBS.appHeader.approve_status != "P")
                    {
                        if (!this.UpdateIncomingStatus())
                            return bAns;

                        // true is passed as bUpdate, whereas SaveIncBS queues its ACK with false.
                        if (!this.SaveOutgoing(true))
                            return bAns;
                    }

                    bAns = true;
                }
                else
                    this.errMsg = "The Job or Cargo is Done/ have been assign. Please select another job or cargo";



            }
            catch (Exception e)
            {
                this.errMsg = e.TargetSite + "\n" + e.Source + "\n" + e.Message;
            }

            return bAns;
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal, for example
        /// ab'c becomes ab''c. null passes through, and concatenating a null string adds nothing.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Stores a received application. The reference number is taken first. The Incoming row,
        /// header and items, and ACK are then prepared in ds without a transaction. Finally the
        /// Incoming, header and item, and Outgoing tables are written inside one eGateway
        /// transaction, so any failure rolls all of them back.
        /// </summary>
        private bool SaveIncBS(string fileName)
        {
            bool bAns = false;
            bool bTrans = false;
            // gwSql is given this instance's adapter, so the adapters it uses are the ones
            // enlisted in the transaction below.
            this.gwSql.gwAdapter = this.gwAdapter;

            // This call is outside the try, so an exception here reaches the catch in
            // SaveIncomingBS. A false result returns without setting errMsg in this method.
            if (!this.gwSql.GetOwnRefNo(ref this.appBS.appHeader.own_refNo, "BS"))
                return bAns;
            try
            {

                // Runs before the tables are loaded because gwSql may change own_refNo, and
                // LoadBSTable then queries by the final value.
                if (!this.SaveIncoming(fileName))
                    return false;

                if (!this.LoadBSTable())
                    return false;

                if (!this.SetBSValue())
                    return false;

                // The ACK row is prepared here, but it is written with the Outgoing table after
                // the header and items.
                if (!this.SaveAck(false))
                    return false;

                PortSqlMethod.sqlEGateway.BeginTrans();
                bTrans = true;
                // All four adapters are attached to the same transaction before any UpdateTable
                // call, so their writes commit or roll back together.
                this.gwSql.SetSqlTrans(PortSqlMethod.sqlEGateway.GetTransaction, ref this.gwAdapter.adIncoming, true, true, true);
                this.gwSql.SetSqlTrans(PortSqlMethod.sqlEGateway.GetTransaction, ref this.gwAdapter.adBookSimultaneousHdr, true, true, true);
                this.gwSql.SetSqlTrans(PortSqlMethod.sqlEGateway.GetTransaction, ref this.gwAdapter.adBookSimultaneousItm, true, true, true);
                this.gwSql.SetSqlTrans(PortSqlMethod.sqlEGateway.GetTransaction, ref this.gwAdapter.adOutgoing, true, true, true);

                // The write order is Incoming, then header and items, then Outgoing. Any failure
                // rolls back every earlier write in the transaction.
                if (!PortSqlMethod.sqlEGateway.UpdateTable("Incoming", ref this.gwAdapter.adIncoming, ref this.ds))
                {
                    PortSqlMethod.sqlEGateway.RollbackTrans();
                    this.errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
                    return false;
                }

                if (!this.UpdateBSTb())
                {
                    PortSqlMethod.sqlEGateway.RollbackTrans();
                    this.errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
                    return false;
                }

                if (!PortSqlMethod.sqlEGateway.UpdateTable("Outgoing", ref this.gwAdapter.adOutgoing, ref this.ds))
                {
                    PortSqlMethod.sqlEGateway.RollbackTrans();
                    this.errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
                    return false;
                }

                PortSqlMethod.sqlEGateway.CommitTrans();
                bTrans = false;
                bAns = true;
            }
            catch (Exception e)
            {
                // bTrans is true only between BeginTrans and CommitTrans, so rollback is attempted
                // only while a transaction is open.
                if (bTrans) PortSqlMethod.sqlEGateway.RollbackTrans();
                // The reference number is reverted only when an exception occurs. A false return
                // from a step does not revert it.
                this.gwSql.RevertOwnRefNo("BS", ref this.ds);
                this.errMsg = e.TargetSite.Name + "\n" + e.Source + "\n" + e.Message;
                return false;
            }

            finally
            {
                // Runs on every exit from the try, including early returns before BeginTrans, and
                // detaches the adapters from the transaction.
                this.gwSql.RemoveSqlTrans(ref this.gwAdapter.adIncoming, true, true, true);
                this.gwSql.RemoveSqlTrans(ref this.gwAdapter.adBookSimultaneousHdr, true, true, true);
                this.gwSql.RemoveSqlTrans(ref this.gwAdapter.adBookSimultaneousItm, true, true, true);
                this.gwSql.RemoveSqlTrans(ref this.gwAdapter.adOutgoing, true, true, true);
            }


            return bAns;
        }

        /// <summary>
        /// Builds the Incoming record for the received file with status "P" and document type "BS",
        /// and hands it to gwSql.
        /// </summary>
        private bool SaveIncoming(string fileName)
        {
            bool bAns = false;

            try
            {
                IncomingTb incoming = new IncomingTb();

                incoming.ownRefNo = this.appBS.appHeader.own_refNo;
                incoming.rocNo = this.appBS.auth.rocNo;
                incoming.userId = this.appBS.auth.userId;
                incoming.fromId = this.appBS.sender.fromID;
                incoming.refNo = this.appBS.auth.refNo;
                incoming.snrf = this.appBS.sender.snrf;
                incoming.agencyName = this.appBS.applicant.name;
                incoming.applyOn = this.appBS.auth.applyDate;
                // The receive time uses a two-digit year, a 12-hour clock and an AM/PM marker.
                incoming.recvOn = System.DateTime.Now.ToString("dd/MMM/yy hh:mm:ss tt");
                incoming.fileName = fileName;
                incoming.docType = "BS";
                incoming.fileType = "X";
                incoming.status = "P";


                // The last argument is true only for apply status "N". Requests with "C" and "X"
                // pass false.
                bAns = this.gwSql.SaveIncoming(ref incoming, ref this.ds, (this.appBS.appHeader.apply_status == "N" ? true : false));

                if (!bAns)
                    this.errMsg = this.gwSql.errMsg;
                else
                    this.appBS.appHeader.own_refNo = incoming.ownRefNo;


            }
            catch (Exception e)
            {
                this.errMsg = e.Source + "\n" + e.Message;
                bAns = false;
            }

            return bAns;
        }

        /// <summary>
        /// Queues a BS reply to the sender's mailbox, taken from sender.fromID. The row is not yet
        /// generated or sent, has no file name and has retry set to 1.
        /// </summary>
        private bool SaveOutgoing(bool bUpdate)
        {
            bool bAns = false;
            try
            {
                OutgoingTb otgTb = new OutgoingTb();

                otgTb.ownRefNo = this.appBS.appHeader.own_refNo;
                otgTb.docType = "BS";
                otgTb.fileType = "X";

                otgTb.toMailbox = this.appBS.sender.fromID;
                otgTb.rocNo = this.appBS.auth.rocNo;
                otgTb.userId = this.appBS.auth.userId;
                otgTb.refNo = this.appBS.auth.refNo;
                otgTb.snrf = this.appBS.sender.snrf;
                otgTb.agencyName = this.appBS.applicant.name;
                otgTb.fileName = "";
                otgTb.applyOn = this.appBS.auth.applyDate;
                otgTb.firstSendOn = "";
                otgTb.retrySendOn = "";
                otgTb.statusRemark = "";
                otgTb.fileGenerated = false;
                otgTb.retry = 1;
                otgTb.send = false;
                otgTb.sendErr = false;
                otgTb.ediCoutner = "";


                bAns = this.gwSql.SaveOutgoing(ref otgTb, ref this.ds, bUpdate);

                if (!bAns)
                    this.errMsg = this.gwSql.errMsg;
            }
            catch (Exception e)
            {
                this.errMsg = e.Source + "\n" + e.Message;
                bAns = false;
            }

            return bAns;
        }

        /// <summary>
        /// Same reply record as SaveOutgoing but with document type "ACK" and an empty agency name.
        /// It acknowledges receipt of the file.
        /// </summary>
        private bool SaveAck(bool bUpdate)
        {
            bool bAns = false;


            try
            {
                OutgoingTb otgTb = new OutgoingTb();

                otgTb.ownRefNo = this.appBS.appHeader.own_refNo;
                otgTb.docType = "ACK";
                otgTb.fileType = "X";

                otgTb.toMailbox = this.appBS.sender.fromID;
                otgTb.rocNo = this.appBS.auth.rocNo;
                otgTb.userId = this.appBS.auth.userId;
                otgTb.refNo = this.appBS.auth.refNo;
                otgTb.snrf = this.appBS.sender.snrf;
                otgTb.agencyName = "";
                otgTb.fileName = "";
                otgTb.applyOn = this.appBS.auth.applyDate;
                otgTb.firstSendOn = "";
                otgTb.retrySendOn = "";
                otgTb.statusRemark = "";
                otgTb.fileGenerated = false;
                otgTb.retry = 1;
                otgTb.send = false;
                otgTb.sendErr = false;
                otgTb.ediCoutner = "";


                bAns = this.gwSql.SaveOutgoing(ref otgTb, ref this.ds, bUpdate);

                if (!bAns)
                    this.errMsg = this.gwSql.errMsg;
            }
            catch (Exception e)
            {
                this.errMsg = e.Source + "\n" + e.Message;
                bAns = false;
            }

            return bAns;
        }

        /// <summary>
        /// Copies the approve status into Incoming.status for this reference. It runs as a single
        /// statement outside any transaction.
        /// </summary>
        private bool UpdateIncomingStatus()
        {
            bool bAns = false;

            try
            {
                string sql = "Update incoming set status = '" + EscapeSql(this.appBS.appHeader.approve_status) + "' where own_refno = '" + EscapeSql(this.appBS.appHeader.own_refNo) + "'";
                bAns = PortSqlMethod.sqlEGateway.ExecuteNonQuery(sql);

                if (!bAns)
                    this.errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;

            }
            catch (Exception e)
            {
                this.errMsg = e.Source + "\n" + e.Message;
                bAns = false;
            }

            return bAns;
        }

        /// <summary>
        /// Writes the header before the items. Outside SaveIncBS's transaction, a failure on the
        /// items leaves the header already written.
        /// </summary>
        private bool UpdateBSTb()
        {
            bool bAns = false;

            try
            {
                if (!PortSqlMethod.sqlEGateway.UpdateTable("book_simultaneous_hdr", ref this.gwAdapter.adBookSimultaneousHdr, ref this.ds))
                {
                    this.errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
                    return bAns;
                }

                if (!PortSqlMethod.sqlEGateway.UpdateTable("book_simultaneous_itm", ref this.gwAdapter.adBookSimultaneousItm, ref this.ds))
                {
                    this.errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
                    return bAns;
                }

                bAns = true;
            }
            catch (Exception e)
            {


                this.errMsg = e.Source + "\n" + e.Message;
                bAns = false;


            }

            return bAns;
        }

        /// <summary>
        /// The done check uses appBS's SCN, items and apply status, not ownRefNo, so appBS must
        /// describe the same application first, for example after GetApplyBS. The header is deleted
        /// before the items with no transaction, so a failure on the items leaves the header
        /// already gone.
        /// </summary>
        public bool Delete(string ownRefNo)
        {
            bool bAns = false;

            try
            {
                if (!this.CheckIsDone(this.appBS.s_Scn_no, this.appBS.requiredSTLst, this.appBS.appHeader.apply_status))
                {

                    string strSQL = "Delete book_simultaneous_hdr where own_refNo = '" + EscapeSql(ownRefNo) + "'";
                    if (!PortSqlMethod.sqlEGateway.ExecuteNonQuery(strSQL))
                    {
                        this.errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
                        return bAns;
                    }

                    strSQL = "Delete book_simultaneous_itm where own_refNo = '" + EscapeSql(ownRefNo) + "'";
                    if (!PortSqlMethod.sqlEGateway.ExecuteNonQuery(strSQL))
                    {
                        this.errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
                        return bAns;
                    }

                    bAns = true;

                }
                else
                    this.errMsg = "The Job is Done. Cannot be Delete";
            }
            catch (Exception e)
            {
                this.errMsg = e.TargetSite + "\n" + e.Source + "\n" + e.Message;
                bAns = false;
            }

            return bAns;
        }

        /// <summary>
        /// Decides whether a received request may be stored. Values other than N, C and X, after
        /// trimming and upper-casing, match no case: the method returns false without recording a
        /// refusal or setting errMsg. A refusal is recorded through ProcessIncError and returns
        /// false with the reason in errMsg, leaving the file deletable.
        /// </summary>
        private bool ChkBSStatus(string fileName)
        {
            bool bAns = false;
            bool bStatus = true;
            string sqlStat = "";
            string sqlChk = "";
            bool bExist = false;

            try
            {
                switch (this.appBS.appHeader.apply_status.ToUpper().Trim())
                {
                    case "N":
                        // A new request is not checked for an earlier header. Only the done state
                        // of its items is checked.
                        if (!this.CheckIsDone(this.appBS.s_Scn_no, this.appBS.requiredSTLst, this.appBS.appHeader.apply_status))
                            bAns = true;
                        else
                        {
                            sqlStat = "Book simultaneous process already done. Request for New is ignored.";
                            bStatus = false;
                        }

                        break;

                    case "C":
                        // A change must match an earlier header on refNo, roc_no and user_Id.
                        sqlChk = "Select own_refNo from book_simultaneous_hdr where (refNo='" + EscapeSql(this.appBS.auth.refNo) + "') and (roc_no='" + EscapeSql(this.appBS.auth.rocNo) + "') and (user_Id='" + EscapeSql(this.appBS.auth.userId) + "') ";
                        if (!PortSqlMethod.sqlEGateway.RecordExist(sqlChk, ref bExist))
                        {
                            // If the lookup itself fails, the file is kept and nothing is recorded
                            // as a refusal.
                            this.bDeleteFile = false;
                            this.errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
                            return bAns;
                        }

                        if (bExist)
                        {

                            if (!CheckIsDone(this.appBS.s_Scn_no, this.appBS.requiredSTLst, this.appBS.appHeader.apply_status))
                                bAns = true;
                            else
                            {
                                sqlStat = "Book simultaneous process already done. Request for Changes is ignored.";
                                bStatus = false;
                            }
                        }
                        else
                        {
                            sqlStat = "No new Book simultaneous application apply before. Request for Changes is ignored.";
                            bStatus = false;
                        }

                        break;

                    case "X":

                        // A cancel uses the same earlier-header lookup as a change.
                        sqlChk = "Select own_refNo from book_simultaneous_hdr where (refNo='" + EscapeSql(this.appBS.auth.refNo) + "') and (roc_no='" + EscapeSql(this.appBS.auth.rocNo) + "') and (user_Id='" + EscapeSql(this.appBS.auth.userId) + "')";
                        if (!PortSqlMethod.sqlEGateway.RecordExist(sqlChk, ref bExist))
                        {
                            this.bDeleteFile = false;
                            this.errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
                            return bAns;
                        }

                        if (bExist)
                        {

                            if (!CheckIsDone(this.appBS.s_Scn_no, this.appBS.requiredSTLst, this.appBS.appHeader.apply_status))
                                bAns = true;
                            else
                            {
                                sqlStat = "Book simultaneous process already done. Request for Cancel is ignored.";
                                bStatus = false;
                            }
                        }
                        else
                        {
                            sqlStat = "No new Book simultaneous application apply before. Request for Cancel is ignored.";
                            bStatus = false;
                        }

                        break;

                }


                if (!bStatus)
                {
                    ProcessIncError pError = new ProcessIncError();

                    pError.SetErrorClass(this.appBS.sender, this.appBS.auth, fileName, sqlStat, "BS", "");

                    // If the refusal cannot be recorded, the file is kept and errMsg holds
                    // ProcessIncError's message instead of the reason.
                    if (!pError.Start())
                    {
                        this.bDeleteFile = false;
                        this.errMsg = pError.errMsg;
                        return bAns;
                    }

                    this.errMsg = sqlStat;
                }

            }
            catch (Exception e)
            {
                // The catch leaves bDeleteFile unchanged.
                this.errMsg = "Error catch at ChkBSStatus() : " + e.Source + ", " + e.Message;
                bAns = false;
            }

            return bAns;

        }

        /// <summary>
        /// Returns true as soon as any item counts as done, and false for an empty list. bAns only
        /// receives each lookup's exists flag. There is no try block, so a failing date conversion
        /// throws to the caller.
        /// </summary>
        public bool CheckIsDone(string scn_no, SimultaneousInfoLst st, string apply_status)
        {
            bool bAns = false;
            bool bDone = false;
            string sqlStat = "";
            string iType = "";

            for (var i = 0; i < st.Count; i++)
            {
                SimultaneousInfo ST = (SimultaneousInfo)st.Item(i);

                // b_opt_type picks the OprType value searched for: true is LOAD and false is
                // DISCHARGE.
                if (ST.b_opt_type)
                    iType = "LOAD";
                else
                    iType = "DISCHARGE";

                // For "N", an item whose required date is today or earlier counts as done with no
                // database lookup. Otherwise the item is done if LCB_SDL already has a Trx 'I' row
                // for this SCN, cargo type and operation. For any other status, the item is done
                // when its own sdl_no and operation have a row with RequestedDate up to today. For
                // example, an "N" item required tomorrow with no matching row is not done.
                if (apply_status == "N")
                {
                    if (Utility.ConvertStrToDateTime(ST.s_RequiredOn) <= System.DateTime.Today.Date)
                    {
                        bDone = true;
                        break;
                    }

                    sqlStat = "SELECT SDL_No FROM LCB_SDL WHERE (scn_no = '" + EscapeSql(scn_no) + "') AND (CargoType = '" + EscapeSql(ST.s_cargo_type) + "') AND (Trx = 'I') AND (OprType = '" + iType + "')";
                }
                else
                    sqlStat = "Select sdl_no from LCB_SDL where (scn_no='" + EscapeSql(scn_no) + "') and (sdl_no = '" + EscapeSql(ST.s_sdl_no) + "') AND (OprType = '" + iType + "') AND (RequestedDate <= '" + System.DateTime.Today.Date + "')";


                // If the lookup fails, the item is treated as not done and the loop continues with
                // the next item.
                if (PortSqlMethod.sqlLCB.RecordExist(sqlStat, ref bAns))
                {
                    if (bAns)
                    {
                        bDone = true;
                        break;
                    }
                }

            }

            return bDone;
        }

        #endregion

        #region Public Method

        /// <summary>
        /// Loads the application for ownRefNo into appBS and leaves its tables in ds, ready for
        /// SaveBS with bAdd false or for Delete.
        /// </summary>
        public bool GetApplyBS(string ownRefNo)
        {
            bool bAns = false;

            try
            {
                this.appBS.appHeader.own_refNo = ownRefNo;
                if (!LoadBSTable())
                    return bAns;

                DataTable table = this.ds.Tables["book_simultaneous_hdr"];

                if (!this.readTb.Booking_Simultaneous_Hdr(ref appBS, ref table))
                {
                    this.errMsg = readTb.s_errMsg;
                    return bAns;
                }

                table = ds.Tables["book_simultaneous_itm"];

                if (!this.readTb.Booking_Simultaneous_Itm(ref this.appBS.requiredSTLst, ref table))
                {
                    this.errMsg = readTb.s_errMsg;
                    return bAns;
                }

                bAns = true;

            }
            catch (Exception e)
            {
                this.errMsg = e.TargetSite + "\n" + e.Source + "\n" + e.Message;

            }

            return bAns;
        }

        /// <summary>
        /// Fills ds's header and item tables with the rows for appBS's current own_refNo. The
        /// gateway adapter is set up first.
        /// </summary>
        public bool LoadBSTable()
        {
            bool bAns = false;

            try
            {
                this.gwAdapter.SetBookSimultaneousAd();

                SqlParameter param = this.pSql.MakeParameter("@own_refNo", this.appBS.appHeader.own_refNo);
                if (!this.pSql.RunProcedure("sp_GetBookSimultaneousHdrByRefNo", "book_simultaneous_hdr", PortSqlMethod.sqlEGateway.GetConnection, param, ref this.ds))
                {
                    this.errMsg = this.pSql.e_msg;
                    return bAns;
                }

                // A new parameter is made for the second call because a SqlParameter already added
                // to one command's parameter collection cannot be added to another.
                param = this.pSql.MakeParameter("@own_refNo", this.appBS.appHeader.own_refNo);
                if (!this.pSql.RunProcedure("sp_GetBookSimultaneousItmByRefNo", "book_simultaneous_itm", PortSqlMethod.sqlEGateway.GetConnection, param, ref this.ds))
                {
                    this.errMsg = this.pSql.e_msg;
                    return bAns;
                }

                bAns = true;
            }
            catch (Exception e)
            {
                this.errMsg = e.Source + "\n" + e.Message;
                bAns = false;
            }

            return bAns;
        }

        /// <summary>
        /// Copies appBS into the loaded header table, and its items into the item table under
        /// own_refNo. LoadBSTable must have run first, or the tables are not in ds.
        /// </summary>
        public bool SetBSValue()
        {
            bool bAns = false;

            try
            {
                DataTable table = this.ds.Tables["book_simultaneous_hdr"];
                if (!this.setTb.Booking_Simultaneous_Hdr(ref this.appBS, ref table))
                {
                    this.errMsg = this.setTb.errMsg;
                    return bAns;
                }

                table = ds.Tables["book_simultaneous_itm"];

                if (!this.setTb.Booking_Simultaneous_Itm(ref this.appBS.requiredSTLst, ref table, this.appBS.appHeader.own_refNo))
                {
                    this.errMsg = this.setTb.errMsg;
                    return bAns;
                }

                bAns = true;

            }
            catch (Exception e)
            {
                this.errMsg = e.TargetSite + "\n" + e.Source + "\n" + e.Message;
                bAns = false;
            }

            return bAns;
        }


        #endregion


        #region LCB_SDL

        /// <summary>
        /// Loads all LCB_SDL rows for this berth and SCN, whatever their Trx, into "lcb_sdl"
        /// through adSDL. SaveBS later writes them back through the same adapter.
        /// </summary>
        public bool LoadLCBSDLTable()
        {
            bool bAns = false;

            try
            {
                this.lcbAdp.SetLCBSDLAd();

                string sqlStat = "Select * from LCB_SDL where (Berth = '" + EscapeSql(this.appBS.s_Berth) + "') AND (SCN_No = '" + EscapeSql(this.appBS.s_Scn_no) + "')";

                if (!PortSqlMethod.sqlLCB.OpenTable("lcb_sdl", sqlStat, ref this.ds, ref this.lcbAdp.adSDL))
                {
                    this.errMsg = PortSqlMethod.sqlLCB.GetErrorMsg;
                    return bAns;
                }

                bAns = true;
            }
            catch (Exception e)
            {
                this.errMsg = e.Source + "\n" + e.Message;
                bAns = false;
            }

            return bAns;
        }

        /// <summary>
        /// Applies appBS to the loaded "lcb_sdl" table through Set_Table. It needs LoadLCBSDLTable
        /// to have run first.
        /// </summary>
        public bool SetLCBSDLValue()
        {
            bool bAns = false;

            try
            {
                DataTable table = this.ds.Tables["lcb_sdl"];
                if (!this.setTb.LCB_SDL(ref this.appBS, ref table))
                {
                    this.errMsg = this.setTb.errMsg;
                    return bAns;
                }

                bAns = true;

            }
            catch (Exception e)
            {
                this.errMsg = e.TargetSite + "\n" + e.Source + "\n" + e.Message;
                bAns = false;
            }

            return bAns;
        }

        #endregion



    }


}
