/*
 * Processes Booking Food applications (document type "BF") against the e-Gateway database. Each
 * instance keeps one BookingFood object (appBF) and one DataSet (ds), and every step reads and
 * writes those two. An incoming file goes through SaveIncomingBF: ChkBFStatus checks the apply
 * status, then SaveIncBF takes a reference number, stages the incoming, booking and
 * acknowledgement rows, and writes them inside one transaction. GetApplyBF loads a stored
 * application into appBF. SaveBF writes edits back, copies approved applications to the master
 * tables or deletes them from there, then updates the incoming status and adds an outgoing record.
 * Public methods report failure by returning false with the reason in errMsg.
 */
using System;
using System.Windows.Forms;
using System.Data;

using ra.port.eGatewayLib;
using ra.port.eGatewayLib.Xml;
using ra.port.DocClass;

namespace ra.port.eGatewayLib {
    public class ProcessBF {
        private eGWSqlMethod gwSql = new eGWSqlMethod();
        /// <summary>
        /// Holds the adapters that the UpdateTable calls write through. SaveIncBF also hands this
        /// same instance to gwSql.
        /// </summary>
        private eGatewayAdapter gwAdapter = new eGatewayAdapter();

        private InternalSqlMethod intSql = new InternalSqlMethod();
        private InternalAdapter intAdapter = new InternalAdapter();

        private PortSqlMethod pSql = new PortSqlMethod();
        private Read_Table readTb = new Read_Table();
        private Set_Table setTb = new Set_Table();
        /// <summary>
        /// Shared by all methods. LoadBFTable fills book_food_hdr and book_food_itm, and
        /// LoadMasterBFTable adds the master tables. SaveIncoming, SaveAck and SaveOutgoing pass it
        /// to gwSql, and the UpdateTable calls write its tables back.
        /// </summary>
        private DataSet ds = new DataSet();

       /// <summary>
       /// The application being processed. SaveIncomingBF and SaveBF replace it with the caller's
       /// object, and every SQL filter and mapping step reads its fields.
       /// </summary>
       public BookingFood appBF = new BookingFood();

        /// <summary>
        /// Holds the reason for the last failure. It is not cleared on success, so read it only
        /// after a method returns false.
        /// </summary>
        public string errMsg = "";
        /// <summary>
        /// Cleared when SaveIncBF fails, when RecordExist fails, or when logging a rejection fails.
        /// A rejected change or cancel leaves it true. Nothing in this class sets it back to true.
        /// </summary>
        public bool bDeleteFile = true;

        /// <summary>
        /// Escape a value for use inside a quoted SQL string literal
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string SqlStr(string value) {
            // Doubling each single quote keeps the value inside its quoted literal, so AB'C
            // becomes AB''C. A null becomes an empty string, so the filter then matches only empty
            // column values.
            if (value == null) return "";
            return value.Replace("'", "''");
        }

        /// <summary>
        /// Save application 
        /// </summary>
        /// <param name="BF"></param>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public bool SaveIncomingBF(ref BookingFood BF, string fileName) {
            bool flag = false;
            try {
                // ChkBFStatus and SaveIncBF both read the caller's object through appBF from here
                // on.
                this.appBF = BF;
                // check status against existing record
                if (!ChkBFStatus(fileName)) return flag;
                // A rejected status returns false above with bDeleteFile unchanged. A failed save
                // returns false here and clears it.
                if (!SaveIncBF(fileName)) {
                    bDeleteFile = false;
                    return flag;
                }
                flag = true;
            }
            catch (Exception ex) {
                errMsg = ex.TargetSite.Name + "\n" + ex.Source + "\n" + ex.Message;
                flag = false;
            }
            return flag;
        }

        /// <summary>
        /// Get application data 
        /// </summary>
        /// <param name="ownRefNo"></param>
        /// <returns></returns>
        public bool GetApplyBF(string ownRefNo) {
            bool flag = false;
            try {
                // LoadBFTable filters only on this reference number, so it must be set before
                // loading.
                this.appBF.appHeader.own_refNo = ownRefNo;
                if (!LoadBFTable())     // load all table for later using
                    return flag;

                // Booking_Food_Hdr
                DataTable tb = this.ds.Tables["book_food_hdr"];
                // Read_Table copies the loaded header columns into appBF and the item rows into
                // requiredFoodLst. Its own message is passed on through errMsg.
                if (!this.readTb.Booking_Food_Hdr(ref this.appBF, ref tb)) {
                    this.errMsg = this.readTb.s_errMsg;
                    return flag;
                }

                // Booking_Food_Itm (details)
                tb = this.ds.Tables["book_food_itm"];
                if (!this.readTb.Booking_Food_Itm(ref this.appBF.requiredFoodLst, ref tb)) {
                    this.errMsg = this.readTb.s_errMsg;
                    return flag;
                }
                flag = true;
            }
            catch (Exception ex) {
                this.errMsg = ex.TargetSite + "\n" + ex.Source + "\n" + ex.Message;
            }
            return flag;
        }

        /// <summary>
        /// SQL procedure - LOAD all documents table from Port's e-Gateway datebase
        /// </summary>
        /// <returns></returns>
        public bool LoadBFTable() {
            bool flag = false;
            try {
                gwAdapter.SetBookFoodAd();
                // Get Booking Food info
                System.Data.SqlClient.SqlParameter parameter = pSql.MakeParameter("@own_refNo", appBF.appHeader.own_refNo);
                // Each procedure result goes into ds under a fixed table name (book_food_hdr,
                // book_food_itm), which GetApplyBF, SetBFValue and UpdateBFTb look up by name.
                // Both calls filter on appBF.appHeader.own_refNo, so it must be set first.
                if (!pSql.RunProcedure("sp_GetBookFoodHdrByRefNo", "book_food_hdr", PortSqlMethod.sqlEGateway.GetConnection, parameter, ref ds)) {
                    errMsg = pSql.e_msg;
                    return flag;
                }
                // Get Booking Food details
                parameter = pSql.MakeParameter("@own_refNo", appBF.appHeader.own_refNo);
                if (!pSql.RunProcedure("sp_GetBookFoodItmByRefNo", "book_food_itm", PortSqlMethod.sqlEGateway.GetConnection, parameter, ref ds)) {
                    errMsg = pSql.e_msg;
                    return flag;
                }
                flag = true;
            }
            catch (Exception exception) {
                errMsg = exception.Source + "\n" + exception.Message;
                flag = false;
            }
            return flag;
        }
        /// <summary>
        /// Map table and xml document
        /// </summary>
        /// <returns></returns>
        public bool SetBFValue() {
            bool flag = false;
            try {
                // Booking Food Header
                DataTable tb = this.ds.Tables["book_food_hdr"];
                // Needs LoadBFTable to have run on this instance, because ds.Tables returns null
                // for a table name it does not hold. Set_Table only writes appBF's values into the
                // loaded rows; UpdateBFTb is what sends them to the database.
                if (!this.setTb.Booking_Food_Hdr(ref this.appBF, ref tb)) {
                    this.errMsg = this.setTb.errMsg;
                    return flag;
                }
                // Booking Food Details
                tb = this.ds.Tables["book_food_itm"];
                // The header's own_refNo is passed along with the item list for use on the item
                // rows.
                if (!this.setTb.Booking_Food_Itm(ref this.appBF.requiredFoodLst, ref tb, this.appBF.appHeader.own_refNo)) {
                    this.errMsg = this.setTb.errMsg;
                    return flag;
                }
                flag = true;
            }
            catch (Exception ex) {
                this.errMsg = ex.TargetSite + "\n" + ex.Source + "\n" + ex.Message;
                flag = false;
            }
            return flag;
        }
        /// <summary>
        /// Loads the master header and item rows keyed by the application's refNo and SCN number,
        /// not by own_refNo. It uses the master adapters, which SaveBF later writes back through.
        /// </summary>
        public bool LoadMasterBFTable() {
            bool flag = false;
            try {
                gwAdapter.SetMasterBookFoodAd();
                string strSQL = "Select * from master_book_food_hdr where refNo='" + SqlStr(this.appBF.auth.refNo) + "' AND scn='" + SqlStr(this.appBF.scnInfo.scnNo) + "'";
                if (!PortSqlMethod.sqlEGateway.OpenTable("master_book_food_hdr", strSQL, ref this.ds, ref this.gwAdapter.adMasterFoodHdr)) {
                    this.errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
                    return flag;
                }
                strSQL = "Select * from master_book_food_itm where refNo='" + SqlStr(this.appBF.auth.refNo) + "' AND scn='" + SqlStr(this.appBF.scnInfo.scnNo) + "'";
                if (!PortSqlMethod.sqlEGateway.OpenTable("master_book_food_itm", strSQL, ref this.ds, ref this.gwAdapter.adMasterFoodItm)) {
                    this.errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
                    return flag;
                }

                flag = true;
            }
            catch (Exception ex) {
                this.errMsg = ex.Source + "\n" + ex.Message;
                flag = false;
            }
            return flag;
        }

        /// <summary>
        /// Save Master Booking Food info into tables
        /// </summary>
        /// <returns></returns>
        public bool SetMasterBFValue() {
            bool flag = false;
            try {
                // Booking Food Header
                DataTable tb = this.ds.Tables["master_book_food_hdr"];
                // Needs LoadMasterBFTable first. Both master mappings receive the whole appBF,
                // whereas SetBFValue passes only the item list for the details.
                if (!this.setTb.Master_book_food_hdr(ref this.appBF, ref tb)) {
                    this.errMsg = this.setTb.errMsg;
                    return flag;
                }
                // Booking Food Details
                tb = this.ds.Tables["master_book_food_itm"];
                if (!this.setTb.Master_book_food_Itm(ref this.appBF, ref tb)) {
                    this.errMsg = this.setTb.errMsg;
                    return flag;
                }
                flag = true;
            }
            catch (Exception ex) {
                this.errMsg = ex.TargetSite + "\n" + ex.Source + "\n" + ex.Message;
                flag = false;
            }
            return flag;
        }

        /// <summary>
        /// save Food info for Billing Process use (From tbBookingFoodHdr & tbBookingFoodItm)
        /// </summary>
        /// <param name="bAdd"></param>
        /// <param name="BF"></param>
        /// <returns></returns>
        public bool SaveBF(bool bAdd, ref BookingFood BF) {
            bool flag = false;
            string strSQL = "";
            try {
                this.appBF = BF;
                // With bAdd, NewDocRefNo writes a fresh own_refNo with the BF prefix into appBF,
                // and LoadBFTable then loads the tables for it. Without bAdd, the tables must
                // already be in ds, normally from an earlier GetApplyBF on this instance.
                if (bAdd) {
                    if (!this.gwSql.NewDocRefNo(ref appBF.appHeader.own_refNo, "Select * from book_food_hdr", "BF")) {
                        this.errMsg = this.gwSql.errMsg;
                        return flag;
                    }
                    // Load Bookiing Food data
                    if (!LoadBFTable())
                        return flag;
                }
                // The booking tables are mapped and written before any master-table step.
                if (!SetBFValue()) return flag;
                if (!UpdateBFTb()) return flag;

                // Approved status, save to master table (tbBookingFood) as well
                if (appBF.appHeader.approve_status == "A") {
                    if (appBF.appHeader.apply_status == "N" || appBF.appHeader.apply_status == "C") {
                        if (!LoadMasterBFTable()) return flag;
                        if (!SetMasterBFValue()) return flag;
                        if (!PortSqlMethod.sqlEGateway.UpdateTable("master_book_food_itm", ref this.gwAdapter.adMasterFoodItm, ref this.ds)) {
                            this.errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
                            return flag;
                        }
                        if (!PortSqlMethod.sqlEGateway.UpdateTable("master_book_food_hdr", ref this.gwAdapter.adMasterFoodHdr, ref this.ds)) {
                            this.errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
                            return flag;
                        }

                    }
                    // Delete existing master Booking Food
                    if (appBF.appHeader.apply_status == "X") {
                        strSQL = "DELETE master_book_food_itm WHERE refNo='" + SqlStr(appBF.auth.refNo) + "' AND scn='" + SqlStr(appBF.scnInfo.scnNo) + "'";
                        if (!PortSqlMethod.sqlEGateway.ExecuteNonQuery(strSQL)) {
                            this.errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
                            return flag;
                        }

                        strSQL = "DELETE master_book_food_hdr WHERE refNo='" + SqlStr(appBF.auth.refNo) + "' AND scn='" + SqlStr(appBF.scnInfo.scnNo) + "'";
                        if (!PortSqlMethod.sqlEGateway.ExecuteNonQuery(strSQL)) {
                            this.errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
                            return flag;
                        }
                    }
                }

                // update incoming status & save outgoing file also
                if (appBF.appHeader.approve_status != "P") {
                    if (!UpdateIncomingStatus()) return flag;
                    if (!SaveOutgoing(true)) return flag;
                }
                flag = true;
            }
            catch (Exception ex) {
                this.errMsg = ex.TargetSite + "\n" + ex.Source + "\n" + ex.Message;
            }
            return flag;
        }
        /// <summary>
        /// Save Booking of Food info into database (tables : tbIncoming & tbBookingFoodHdr & tbBookingFoodItm & tbOutgoing)
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        private bool SaveIncBF(string fileName) {
            bool flag = false;
            bool bTrans = false;

            // From this point gwSql uses this instance's adapter set.
            this.gwSql.gwAdapter = this.gwAdapter;
            // This call runs outside the try, so an exception here is not caught by this method
            // and RevertOwnRefNo does not run. A false return leaves errMsg as it was.
            if (!this.gwSql.GetOwnRefNo(ref this.appBF.appHeader.own_refNo, "BF"))
                return flag;
            try {
                // Save Incoming file name
                if (!SaveIncoming(fileName)) return flag;

                // Load Bookiing Food data
                if (!LoadBFTable()) return flag;

                // Map Booking Food information
                if (!SetBFValue()) return flag;

                // Save Acknowledge
                if (!SaveAck(false)) return flag;

                // Transaction Processing  //
                PortSqlMethod.sqlEGateway.BeginTrans();
                // bTrans marks an open transaction, so the catch rolls back only while one exists.
                // It is cleared right after the commit.
                bTrans = true;

                // Enlist Adapter in Transaction 
                this.gwSql.SetSqlTrans(PortSqlMethod.sqlEGateway.GetTransaction, ref this.gwAdapter.adIncoming, true, true, true);
                this.gwSql.SetSqlTrans(PortSqlMethod.sqlEGateway.GetTransaction, ref this.gwAdapter.adBookFoodHdr, true, true, true);
                this.gwSql.SetSqlTrans(PortSqlMethod.sqlEGateway.GetTransaction, ref this.gwAdapter.adBookFoodItm, true, true, true);
                this.gwSql.SetSqlTrans(PortSqlMethod.sqlEGateway.GetTransaction, ref this.gwAdapter.adOutgoing, true, true, true);

                // Confirning changes
                if (!PortSqlMethod.sqlEGateway.UpdateTable("Incoming", ref this.gwAdapter.adIncoming, ref this.ds)) {
                    // Each failed write rolls back the open transaction before returning. The
                    // reference number from GetOwnRefNo is reverted only in the catch.
                    PortSqlMethod.sqlEGateway.RollbackTrans();
                    this.errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
                    return flag;
                }
                // Save Booking Food Header & Item list
                if (!UpdateBFTb()) {
                    PortSqlMethod.sqlEGateway.RollbackTrans();
                    this.errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
                    return flag;
                }

                // Outgoing is written last, after the booking tables, inside the same transaction.
                if (!PortSqlMethod.sqlEGateway.UpdateTable("Outgoing", ref this.gwAdapter.adOutgoing, ref this.ds)) {
                    PortSqlMethod.sqlEGateway.RollbackTrans();
                    this.errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
                    return flag;
                }
                PortSqlMethod.sqlEGateway.CommitTrans();
                bTrans = false;

                flag = true;
            }
            catch (Exception exception) {
                // After CommitTrans, bTrans is false, so a later exception does not roll back.
                // RevertOwnRefNo is called with the BF prefix and ds whether or not a transaction
                // was open.
                if (bTrans)
                    PortSqlMethod.sqlEGateway.RollbackTrans();
                this.gwSql.RevertOwnRefNo("BF", ref this.ds);
                this.errMsg = exception.TargetSite.Name + "\n" + exception.Source + "\n" + exception.Message;
            }
            finally {
                this.gwSql.RemoveSqlTrans(ref this.gwAdapter.adIncoming, true, true, true);
                this.gwSql.RemoveSqlTrans(ref this.gwAdapter.adBookFoodHdr, true, true, true);
                this.gwSql.RemoveSqlTrans(ref this.gwAdapter.adBookFoodItm, true, true, true);
                this.gwSql.RemoveSqlTrans(ref this.gwAdapter.adOutgoing, true, true, true);
            }
            return flag;
        }

        /// <summary>
        /// Save Incoming file
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        private bool SaveIncoming(string fileName) {
            bool flag = false;
            try {
                IncomingTb tb = new IncomingTb();
                tb.ownRefNo = this.appBF.appHeader.own_refNo;
                tb.rocNo = this.appBF.auth.rocNo;
                tb.userId = this.appBF.auth.userId;
                tb.fromId = this.appBF.sender.fromID;
                tb.refNo = this.appBF.auth.refNo;
                tb.snrf = this.appBF.sender.snrf;
                tb.agencyName = this.appBF.applicant.name;
                tb.applyOn = this.appBF.auth.applyDate;
                // recvOn uses a 12-hour clock with an AM/PM marker and an abbreviated month name,
                // both taken from the current culture. For 14:05:09 the time part is 02:05:09 PM.
                tb.recvOn = System.DateTime.Now.ToString("dd/MMM/yy hh:mm:ss tt");
                tb.fileName = fileName;
                tb.docType = "BF";
                tb.fileType = "X";
                // New incoming rows start with status P. UpdateIncomingStatus later overwrites it
                // with the approve_status.
                tb.status = "P";
                // The last argument is true only for apply_status N. gwSql may fill in
                // tb.ownRefNo, so on success the value is copied back to appBF. LoadBFTable then
                // filters on that value.
                flag = this.gwSql.SaveIncoming(ref tb, ref this.ds, this.appBF.appHeader.apply_status == "N");
                if (!flag)
                    this.errMsg = this.gwSql.errMsg;
                else
                    this.appBF.appHeader.own_refNo = tb.ownRefNo;
            }
            catch (Exception exception) {
                this.errMsg = exception.Source + "\n" + exception.Message;
                flag = false;
            }
            return flag;
        }

        private bool SaveOutgoing(bool bUpdate) {
            bool flag = false;
            try {
                // Addresses a BF record back to the sender's mailbox (sender.fromID) with retry 1
                // and the generated, send and error flags false. bUpdate is passed straight to
                // gwSql.SaveOutgoing; SaveBF uses true.
                OutgoingTb tb = new OutgoingTb();
                tb.ownRefNo = this.appBF.appHeader.own_refNo;
                tb.docType = "BF";
                tb.fileType = "X";
                tb.toMailbox = this.appBF.sender.fromID;
                tb.rocNo = this.appBF.auth.rocNo;
                tb.userId = this.appBF.auth.userId;
                tb.refNo = this.appBF.auth.refNo;
                tb.snrf = this.appBF.sender.snrf;
                tb.agencyName = this.appBF.applicant.name;
                tb.fileName = "";
                tb.applyOn = this.appBF.auth.applyDate;
                tb.firstSendOn = "";
                tb.retrySendOn = "";
                tb.statusRemark = "";
                tb.fileGenerated = false;
                tb.retry = 1;
                tb.send = false;
                tb.sendErr = false;
                tb.ediCoutner = "";
                flag = this.gwSql.SaveOutgoing(ref tb, ref this.ds, bUpdate);
                if (!flag)
                    this.errMsg = this.gwSql.errMsg;
            }
            catch (Exception exception) {
                this.errMsg = exception.Source + "\n" + exception.Message;
                flag = false;
            }
            return flag;
        }

        /// <summary>
        /// Generate Acknowledgement (Sent Back to Operator) after save 
        /// </summary>
        /// <param name="bUpdate"></param>
        /// <returns></returns>
        private bool SaveAck(bool bUpdate) {
            bool flag = false;
            try {
                OutgoingTb tb = new OutgoingTb();
                tb.ownRefNo = this.appBF.appHeader.own_refNo;
                // Differs from SaveOutgoing only in docType ACK and an empty agencyName. SaveIncBF
                // calls it with bUpdate false, before the transaction starts.
                tb.docType = "ACK";
                tb.fileType = "X";
                tb.toMailbox = this.appBF.sender.fromID;
                tb.rocNo = this.appBF.auth.rocNo;
                tb.userId = this.appBF.auth.userId;
                tb.refNo = this.appBF.auth.refNo;
                tb.snrf = this.appBF.sender.snrf;
                tb.agencyName = "";
                tb.fileName = "";
                tb.applyOn = this.appBF.auth.applyDate;
                tb.firstSendOn = "";
                tb.retrySendOn = "";
                tb.statusRemark = "";
                tb.fileGenerated = false;
                tb.retry = 1;
                tb.send = false;
                tb.sendErr = false;
                tb.ediCoutner = "";
                flag = this.gwSql.SaveOutgoing(ref tb, ref this.ds, bUpdate);
                if (!flag)
                    this.errMsg = this.gwSql.errMsg;
            }
            catch (Exception exception) {
                this.errMsg = exception.Source + "\n" + exception.Message;
                flag = false;
            }
            return flag;
        }

        /// <summary>
        /// Update existing incoming document status
        /// </summary>
        /// <returns></returns>
        private bool UpdateIncomingStatus() {
            bool flag = false;
            try {
                // Copies approve_status straight into incoming.status for this own_refNo. For
                // example, A replaces the P that SaveIncoming wrote.
                string strSQL = "Update incoming set status = '" + SqlStr(this.appBF.appHeader.approve_status) + "' where own_refno = '" + SqlStr(this.appBF.appHeader.own_refNo) + "'";
                flag = PortSqlMethod.sqlEGateway.ExecuteNonQuery(strSQL);
                if (!flag)
                    this.errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
            }
            catch (Exception exception) {
                this.errMsg = exception.Source + "\n" + exception.Message;
                flag = false;
            }
            return flag;
        }

        /// <summary>
        /// Save Booking Food  info into database
        /// </summary>
        /// <returns></returns>
        private bool UpdateBFTb() {
            bool flag = false;
            try {
                // Booking Food Header
                if (!PortSqlMethod.sqlEGateway.UpdateTable("book_food_hdr", ref this.gwAdapter.adBookFoodHdr, ref this.ds)) {
                        this.errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
                    return flag;
                }
                // Booking Food details
                if (!PortSqlMethod.sqlEGateway.UpdateTable("book_food_itm", ref this.gwAdapter.adBookFoodItm, ref this.ds)) {
                        this.errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
                    return flag;
                }
                flag = true;
            }
            catch (Exception exception) {
                this.errMsg = exception.Source + "\n" + exception.Message;
                flag = false;
            }
            return flag;
        }
        /// <summary>
        /// Rollback if error during saving
        /// </summary>
        /// <param name="ownRefNo"></param>
        /// <returns></returns>
        public bool Delete(string ownRefNo) {
            bool flag = false;
            try {
                // Deletes the header and then the items for own_refNo, each as its own statement.
                // If the first succeeds and the second fails, the header is already gone when
                // false is returned.
                string strSQL = "Delete book_food_hdr where own_refNo = '" + SqlStr(ownRefNo) + "'";
                if (!PortSqlMethod.sqlEGateway.ExecuteNonQuery(strSQL)) {
                        this.errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
                    return flag;
                }
                strSQL = "Delete book_food_itm where own_refNo = '" + SqlStr(ownRefNo) + "'";
                if (!PortSqlMethod.sqlEGateway.ExecuteNonQuery(strSQL)) {
                    this.errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
                    return flag;
                }
                flag = true;
            }
            catch (Exception ex) {
                this.errMsg = ex.TargetSite + "\n" + ex.Source + "\n" + ex.Message;
                flag = false;
            }
            return flag;
        }
        /// <summary>
        ///status check for bFood (new,change,cancel)
        /// </summary>
        /// <returns></returns>
        private bool ChkBFStatus(string fileName) {
            bool flag = false;
            bool status = true;
            string errmsg = "";
            string strSQL = "";
            bool bReturn = false;
            try {
                // The status is upper-cased and trimmed, so " n " counts as N, while a null
                // apply_status throws and ends in the catch. Any value other than N, C or X leaves
                // flag false and status true, so the method returns false without setting errMsg
                // or logging an error.
                switch (appBF.appHeader.apply_status.ToUpper().Trim()) {
                    case "N":
                        flag = true;
                        break;
                    case "C":
                        // A change (C) or cancel (X) needs an earlier book_food_hdr row with the
                        // same refNo, roc_no and user_Id. If RecordExist itself fails, bDeleteFile
                        // is cleared. If it finds no match, the request is rejected below.
                        strSQL = "Select own_refNo from book_food_hdr where (refNo='" + SqlStr(this.appBF.auth.refNo) + "') and (roc_no='" + SqlStr(this.appBF.auth.rocNo) + "') and (user_Id='" + SqlStr(this.appBF.auth.userId) + "') ";
                        if (!PortSqlMethod.sqlEGateway.RecordExist(strSQL, ref bReturn)) {
                            this.bDeleteFile = false;
                            this.errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
                            return flag;
                        }
                        if (!bReturn) {
                            errmsg = "No new Book Food application apply before. Request for Changes is ignored.";
                            status = false;
                        }
                        else
                            flag = true;
                        break;
                    case "X":
                        strSQL = "Select own_refNo from book_food_hdr where (refNo='" + SqlStr(this.appBF.auth.refNo) + "') and (roc_no='" + SqlStr(this.appBF.auth.rocNo) + "') and (user_Id='" + SqlStr(this.appBF.auth.userId) + "')";
                        if (!PortSqlMethod.sqlEGateway.RecordExist(strSQL, ref bReturn)) {
                            this.bDeleteFile = false;
                            this.errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
                            return flag;
                        }
                        if (!bReturn) {
                            errmsg = "No new Book Food application apply before. Request for Cancel is ignored.";
                            status = false;
                        }
                        else
                            flag = true;
                        break;
                }
                // A rejection is logged through ProcessIncError with the file name and the BF doc
                // type. If logging succeeds, the rejection text goes to errMsg and the method
                // still returns false, with bDeleteFile left true.
                if (!status) {
                    ProcessIncError pIncErrEP = new ProcessIncError();
                    pIncErrEP.SetErrorClass(appBF.sender, appBF.auth, fileName, errmsg, "BF", appBF.sa.code);
                    if (!pIncErrEP.Start()) {
                        bDeleteFile = false;
                        errMsg = pIncErrEP.errMsg;
                        return flag;
                    }
                    errMsg = errmsg;
                }
            }
            catch (Exception ex) {
                errMsg = "Error catch at ChkBFStatus() : " + ex.Source + ", " + ex.Message;
                flag = false;
            }
            return flag;
        }

    }
}
