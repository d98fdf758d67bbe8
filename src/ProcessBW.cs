/*
 * Processes Book Water applications: incoming ones read from files are checked against their apply
 * status, then stored together with an Incoming record and an ACK Outgoing record in one
 * transaction, while edited applications are saved and, once approved, copied into or removed from
 * the master tables and queued as a BW reply. All methods share appBW and the DataSet ds: the Load
 * methods fill ds, the Set methods write appBW into its tables, and UpdateTable pushes those
 * tables back through the adapters in gwAdapter. So the order is always load, then set, then
 * update. Every method reports failure by returning false with errMsg filled in, and bDeleteFile
 * is cleared on failures where the source file should be kept.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using ra.port.DocClass;

namespace ra.port.eGatewayLib
{
    public class ProcessBW
    {
        /// <summary>
        /// Working document. Each public entry point assigns the caller's BW to it, and every
        /// helper reads or writes the application through this field.
        /// </summary>
        public BookingWater appBW = new BookingWater();
        /// <summary>
        /// Reserves and reverts own reference numbers, builds Incoming and Outgoing rows in ds, and
        /// attaches or detaches transactions on adapters.
        /// </summary>
        private eGWSqlMethod gwSql = new eGWSqlMethod();
        /// <summary>
        /// Holds the data adapters that every UpdateTable call uses to write ds tables back;
        /// SaveIncBW hands this instance to gwSql so both work on the same adapters.
        /// </summary>
        private eGatewayAdapter gwAdapter = new eGatewayAdapter();

        private InternalSqlMethod intSql = new InternalSqlMethod();
        private InternalAdapter intAdapter = new InternalAdapter();

        /// <summary>
        /// readTb copies table rows into appBW (used by GetApplyBW); setTb copies appBW into table
        /// rows (used by the Set methods).
        /// </summary>
        private Read_Table readTb = new Read_Table();
        private Set_Table setTb = new Set_Table();
        /// <summary>
        /// Shared across all calls on this instance and passed by ref to every load and save
        /// helper, so a table loaded in one step is the one later steps modify and write.
        /// </summary>
        private DataSet ds = new DataSet();
        /// <summary>
        /// Starts true and is only ever set to false, so one failure keeps it false for the rest of
        /// this instance's life.
        /// </summary>
        public bool bDeleteFile = true;
        public string errMsg = "";
        /// <summary>
        /// Used only by LoadBWTable to build parameters and run its stored procedures.
        /// </summary>
        PortSqlMethod pSql = new PortSqlMethod();
   
        public ProcessBW()
        {
        }

        /// <summary>
        /// Entry point for a received file. A request rejected by ChkBWStatus returns false but
        /// leaves bDeleteFile as that method set it, while a failure to store returns false with
        /// bDeleteFile cleared.
        /// </summary>
        public bool SaveIncomingBW(ref BookingWater BW, string fileName)
        {
            bool b = false;
            try
            {
                appBW = BW;
                
                // False here covers two cases: a change or cancel request with no earlier
                // application, which has already been logged through ProcessIncError, and a
                // database failure, for which ChkBWStatus has already cleared bDeleteFile.
                if (!this.ChkBWStatus(fileName))
                    return b;

                if (!this.SaveIncBW(fileName))
                {
                    bDeleteFile = false;
                    return b;
                }

                b = true;
            }
            catch (Exception ex)
            {
                this.errMsg = ex.TargetSite.Name + "\n" + ex.Source + "\n" + ex.Message;
                b = false;
            }

            return b;
        }

        /// <summary>
        /// Saves an edited application. With bAdd false no load happens here, so ds must already
        /// hold book_water_hdr and book_water_itm for this own_refNo, for example from GetApplyBW;
        /// otherwise SetBWValue gets null tables. No transaction is opened, so a failure in a later
        /// step leaves earlier writes in place.
        /// </summary>
        public bool SaveBW(bool bAdd, ref BookingWater BW)
        {
            bool b = false;
            string strSQL = "";
            try
            {
                appBW = BW;

                if (bAdd)
                {
                    // The new number is written into appHeader.own_refNo before LoadBWTable, which
                    // uses it as the procedure parameter, so these two calls must stay in this
                    // order.
                    if (!gwSql.NewDocRefNo(ref appBW.appHeader.own_refNo, "Select * from book_water_hdr", "BW"))
                    {
                        errMsg = this.gwSql.errMsg;
                        return b;
                    }

                    if (!this.LoadBWTable())
                        return b;
                }

                if (!this.SetBWValue())
                    return b;

                if (!this.UpdateBWTb())
                    return b;

                // Only approved applications touch the master tables: apply status N or C rewrites
                // the master rows for this refNo and scn, status X deletes them, and any other
                // status leaves them alone.
                if (appBW.appHeader.approve_status == "A")
                {
                    if (appBW.appHeader.apply_status == "N" || appBW.appHeader.apply_status == "C")
                    {
                        if (!this.LoadMasterBWTable())
                            return b;

                        if (!this.SetMasterBWValue())
                            return b;

                        // Master items are written before the master header, matching the order
                        // used by the X branch below.
                        if (!PortSqlMethod.sqlEGateway.UpdateTable("master_book_water_itm", ref this.gwAdapter.adMasterWaterItm, ref ds))
                        {
                            errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
                            return b;
                        }


                        if (!PortSqlMethod.sqlEGateway.UpdateTable("master_book_water_hdr", ref this.gwAdapter.adMasterWaterHdr, ref ds))
                        {
                            errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
                            return b;
                        }
                    }

                    if (appBW.appHeader.apply_status == "X")
                    {
                        // SqlQuote doubles quotes; a null refNo or scnNo concatenates as an empty
                        // string, so the filter becomes ='' rather than failing.
                        strSQL = "DELETE master_book_water_itm WHERE refNo='" + SqlQuote(appBW.auth.refNo) + "' AND scn='" + SqlQuote(appBW.scnInfo.scnNo) + "'";

                        if (!PortSqlMethod.sqlEGateway.ExecuteNonQuery(strSQL))
                        {
                            errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
                            return b;
                        }

                        strSQL = "DELETE master_book_water_hdr WHERE refNo='" + SqlQuote(appBW.auth.refNo) + "' AND scn='" + SqlQuote(appBW.scnInfo.scnNo) + "'";

                        if (!PortSqlMethod.sqlEGateway.ExecuteNonQuery(strSQL))
                        {
                            errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
                            return b;
                        }
                    }
                }

                // Any decision other than P (pending) copies the approve status onto the incoming
                // row and queues a BW reply Outgoing record, with bUpdate passed as true.
                if (appBW.appHeader.approve_status != "P")
                {
                    if (!this.UpdateIncomingStatus())
                        return b;
                    if (!this.SaveOutgoing(true))
                        return b;
                }

                b = true;
            }
            catch (Exception ex)
            {
                this.errMsg = ex.TargetSite + "\n" + ex.Source + "\n" + ex.Message;
            }

            return b;
        }

        /// <summary>
        /// Reserves an own reference number, prepares the Incoming, book water and ACK rows in ds,
        /// then opens a transaction and writes Incoming, the two book water tables and Outgoing
        /// inside it. Each of the four adapters gets the transaction before the writes and loses it
        /// in finally.
        /// </summary>
        private bool SaveIncBW(string fileName)
        {
            bool b = false;
            bool bTrans = false;
            gwSql.gwAdapter = gwAdapter;

            // Must come first, because SaveIncoming, LoadBWTable, SetBWValue and SaveAck all key
            // their rows on appHeader.own_refNo.
            if (!gwSql.GetOwnRefNo(ref appBW.appHeader.own_refNo, "BW"))
                return b;

            try
            {
                if (!this.SaveIncoming(fileName))
                    return b;

                if (!this.LoadBWTable())
                    return b;

                if (!this.SetBWValue())
                    return b;

                // The ACK is built before the transaction opens, and it is only written by the
                // Outgoing update below.
                if (!this.SaveAck(false))
                {
                    return b;
                }

                // bTrans tells the catch block whether a rollback is still owed; it is reset after
                // commit so a later exception does not roll back committed work.
                PortSqlMethod.sqlEGateway.BeginTrans();
                bTrans = true;

                gwSql.SetSqlTrans(PortSqlMethod.sqlEGateway.GetTransaction, ref this.gwAdapter.adIncoming, true, true, true);
                gwSql.SetSqlTrans(PortSqlMethod.sqlEGateway.GetTransaction, ref gwAdapter.adBookWaterHdr, true, true, true);
                gwSql.SetSqlTrans(PortSqlMethod.sqlEGateway.GetTransaction, ref gwAdapter.adBookWaterItm, true, true, true);
                gwSql.SetSqlTrans(PortSqlMethod.sqlEGateway.GetTransaction, ref this.gwAdapter.adOutgoing, true, true, true);
                
                if (!PortSqlMethod.sqlEGateway.UpdateTable("Incoming", ref this.gwAdapter.adIncoming, ref this.ds))
                {
                    PortSqlMethod.sqlEGateway.RollbackTrans();
                    this.errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
                    return b;
                }

                // UpdateBWTb sets errMsg itself, but the message is then replaced with the
                // gateway's own error text.
                if (!this.UpdateBWTb())
                {
                    PortSqlMethod.sqlEGateway.RollbackTrans();
                    this.errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
                    return b;
                }

                if (!PortSqlMethod.sqlEGateway.UpdateTable("Outgoing", ref this.gwAdapter.adOutgoing, ref this.ds))
                {
                    PortSqlMethod.sqlEGateway.RollbackTrans();
                    this.errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
                    return b;
                }

                PortSqlMethod.sqlEGateway.CommitTrans();
                bTrans = false;

                b = true;
            }
            catch (Exception ex)
            {
                // Rolls back only while a transaction is open, then releases the reference number
                // reserved by GetOwnRefNo.
                if (bTrans)
                    PortSqlMethod.sqlEGateway.RollbackTrans();
                gwSql.RevertOwnRefNo("BW", ref ds);
                this.errMsg = ex.TargetSite.Name + "\n" + ex.Source + "\n" + ex.Message;
            }
            finally
            {
                // Runs on every exit, including early returns before BeginTrans, so detaching is
                // done even when no transaction was attached.
                gwSql.RemoveSqlTrans(ref this.gwAdapter.adIncoming, true, true, true);
                gwSql.RemoveSqlTrans(ref gwAdapter.adBookWaterHdr, true, true, true);
                gwSql.RemoveSqlTrans(ref gwAdapter.adBookWaterItm, true, true, true);
                gwSql.RemoveSqlTrans(ref this.gwAdapter.adOutgoing, true, true, true);
            }
            return b;
        }

        /// <summary>
        /// Copies sender, auth and applicant fields into an Incoming record of doc type BW, file
        /// type X and status P. The receive time uses the dd/MMM/yy hh:mm:ss tt pattern, a 12-hour
        /// clock with an AM/PM marker.
        /// </summary>
        private bool SaveIncoming(string fileName)
        {
            bool flag = false;
            try
            {
                IncomingTb oIncoming = new IncomingTb();

                oIncoming.ownRefNo = appBW.appHeader.own_refNo;
                oIncoming.rocNo = appBW.auth.rocNo;
                oIncoming.userId = appBW.auth.userId;
                oIncoming.fromId = appBW.sender.fromID;
                oIncoming.refNo = appBW.auth.refNo;
                oIncoming.snrf = appBW.sender.snrf;
                oIncoming.agencyName = appBW.applicant.name;
                oIncoming.applyOn = appBW.auth.applyDate;
                oIncoming.recvOn = DateTime.Now.ToString("dd/MMM/yy hh:mm:ss tt");

                oIncoming.fileName = fileName;
                oIncoming.docType = "BW";
                oIncoming.fileType = "X";
                oIncoming.status = "P";

                // The last argument is true only for a new application (apply status N).
                flag = gwSql.SaveIncoming(ref oIncoming, ref ds, appBW.appHeader.apply_status == "N");
                if (!flag)
                    errMsg = gwSql.errMsg;
                else
                    appBW.appHeader.own_refNo = oIncoming.ownRefNo;

            }
            catch (Exception ex)
            {
                this.errMsg = ex.Source + "\n" + ex.Message;
                flag = false;
            }
            return flag;
        }

        /// <summary>
        /// Builds the BW reply record addressed to the sender's fromID mailbox: no file generated
        /// yet, not sent, no send error, retry count 1, and empty send times, file name and remark.
        /// </summary>
        private bool SaveOutgoing(bool bUpdate)
        {
            bool b = false;
            try
            {
                OutgoingTb outgoing = new OutgoingTb();

                outgoing.ownRefNo = appBW.appHeader.own_refNo;
                outgoing.docType = "BW";
                outgoing.fileType = "X";
                outgoing.toMailbox = appBW.sender.fromID;
                outgoing.rocNo = appBW.auth.rocNo;
                outgoing.userId = appBW.auth.userId;
                outgoing.refNo = appBW.auth.refNo;
                outgoing.snrf = appBW.sender.snrf;
                outgoing.agencyName = appBW.applicant.name;
                outgoing.fileName = "";
                outgoing.applyOn = appBW.auth.applyDate;
                
                outgoing.firstSendOn = "";
                outgoing.retrySendOn = "";

                outgoing.statusRemark = "";
                outgoing.fileGenerated = false;
                outgoing.retry = 1;
                outgoing.send = false;
                outgoing.sendErr = false;
                outgoing.ediCoutner = "";

                b = gwSql.SaveOutgoing(ref outgoing, ref ds, bUpdate);
                if (!b)
                    errMsg = gwSql.errMsg;
            }
            catch (Exception ex)
            {
                this.errMsg = ex.Source + "\n" + ex.Message;
                b = false;
            }
            return b;
        }


        /// <summary>
        /// Same shape as SaveOutgoing but with doc type ACK and an empty agency name. SaveIncBW
        /// calls it with bUpdate false, so it prepares a new Outgoing row.
        /// </summary>
        private bool SaveAck(bool bUpdate)
        {
            bool flag = false;
            try
            {
                OutgoingTb outgoing = new OutgoingTb();

                outgoing.ownRefNo = appBW.appHeader.own_refNo;
                outgoing.docType = "ACK";
                outgoing.fileType = "X";
                outgoing.toMailbox = appBW.sender.fromID;
                outgoing.rocNo = appBW.auth.rocNo;
                outgoing.userId = appBW.auth.userId;
                outgoing.refNo = appBW.auth.refNo;
                outgoing.snrf = appBW.sender.snrf;
                outgoing.agencyName = "";

                outgoing.fileName = "";
                outgoing.applyOn = appBW.auth.applyDate;
                outgoing.firstSendOn = "";
                outgoing.retrySendOn = "";

                outgoing.statusRemark = "";
                outgoing.fileGenerated = false;
                outgoing.retry = 1;
                outgoing.send = false;
                outgoing.sendErr = false;
                outgoing.ediCoutner = "";

                flag = gwSql.SaveOutgoing(ref outgoing, ref ds, bUpdate);
                if (!flag)
                    errMsg = gwSql.errMsg;
            }
            catch (Exception ex)
            {
                this.errMsg = ex.Source + "\n" + ex.Message;
                flag = false;
            }
            return flag;
        }
       

        /// <summary>
        /// Writes the approve status into incoming.status for every row carrying this own_refno.
        /// </summary>
        private bool UpdateIncomingStatus()
        {
            bool flag = false;
            try
            {
                string strSql;
                strSql = "Update incoming set status = '" + SqlQuote(appBW.appHeader.approve_status) + "' " +
                         "where own_refno = '"+ SqlQuote(appBW.appHeader.own_refNo) + "'";

                flag = PortSqlMethod.sqlEGateway.ExecuteNonQuery(strSql);
                if (!flag)
                    errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
            }
            catch (Exception ex)
            {
                this.errMsg = ex.Source + "\n" + ex.Message;
                flag = false;
            }
            return flag;
        }

        /// <summary>
        /// Writes the header table, then the items table. There is no transaction of its own: it
        /// joins whatever transaction is attached to the adapters, as in SaveIncBW, or otherwise
        /// runs standalone. If the items write fails, the header write stays.
        /// </summary>
        private bool UpdateBWTb()
        {
            bool flag = false;
            try
            {
                if (!PortSqlMethod.sqlEGateway.UpdateTable("book_water_hdr", ref this.gwAdapter.adBookWaterHdr, ref this.ds))
                {
                    errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
                    return flag;
                }

                if (!PortSqlMethod.sqlEGateway.UpdateTable("book_water_itm", ref this.gwAdapter.adBookWaterItm, ref this.ds))
                {
                    errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
                    return flag;
                }

                flag = true;
            }
            catch (Exception ex)
            {
                this.errMsg = ex.Source + "\n" + ex.Message;
                flag = false;
            }
            return flag;
        }


        /// <summary>
        /// Removes the header, then the items for one own_refNo. A failure on the items step leaves
        /// the header already deleted. Master, incoming and outgoing rows are not touched.
        /// </summary>
        public bool Delete(string ownRefNo)
        {
            bool b = false;
            try
            {
                string strSql = "Delete book_water_hdr where own_refNo = '" + SqlQuote(ownRefNo) + "'";

                if (!PortSqlMethod.sqlEGateway.ExecuteNonQuery(strSql))
                {
                    this.errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
                    return b;
                }

                strSql = "Delete book_water_itm where own_refNo = '" + SqlQuote(ownRefNo) + "'";

                if (!PortSqlMethod.sqlEGateway.ExecuteNonQuery(strSql))
                {
                    this.errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
                    return b;
                }

                b = true;
            }
            catch (Exception ex)
            {
                this.errMsg = ex.TargetSite + "\n" + ex.Source + "\n" + ex.Message;
                b = false;
            }
            return b;
        }


        /// <summary>
        /// Accepts N directly. C and X are accepted only when book_water_hdr already holds a row
        /// with the same refNo, roc_no and user_Id. Any other status matches no case and returns
        /// false with errMsg unchanged. The status is upper-cased and trimmed, so " c " is treated
        /// as C; a null status throws and ends in the catch.
        /// </summary>
        private bool ChkBWStatus(string fileName)
        {
            bool b = false;
            string msg = "";
            bool chkIt = true;
            string strSQL = "";
            bool bRecordExist = false;

            try
            {
                
                switch (appBW.appHeader.apply_status.ToUpper().Trim())
                {
                    case "N":
                        b = true;
                        break;
                    case "C":
                        strSQL = "Select own_refNo from book_water_hdr " +
                                 "where (refNo='" + SqlQuote(appBW.auth.refNo) + "') and (roc_no='" + SqlQuote(appBW.auth.rocNo) + "') and (user_Id='" + SqlQuote(appBW.auth.userId) + "') ";

                        if (!PortSqlMethod.sqlEGateway.RecordExist(strSQL, ref bRecordExist))
                        {
                            bDeleteFile = false;
                            errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
                            return b;
                        }

                        // A change with no earlier application is not a database failure, so
                        // bDeleteFile stays true and the request is handed to the error path
                        // below.
                        if (!bRecordExist)
                        {
                            msg = "No new Book Water application apply before. Request for Changes is ignored.";
                            chkIt = false;
                        }
                        else
                        {
                            b = true;
                        }
                        break;
                    case "X":
                        strSQL = "Select own_refNo from book_water_hdr " +
                                 "where (refNo='" + SqlQuote(appBW.auth.refNo) + "') and (roc_no='" + SqlQuote(appBW.auth.rocNo) + "') and (user_Id='" + SqlQuote(appBW.auth.userId) + "')";

                        if (!PortSqlMethod.sqlEGateway.RecordExist(strSQL, ref bRecordExist))
                        {
                            bDeleteFile = false;
                            errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
                            return b;
                        }

                       if (!bRecordExist)
                        {
                            msg = "No new Book Water application apply before. Request for Cancel is ignored.";
                            chkIt = false;
                        }
                        else
                            b = true;
                        break;
                }

                // Rejected requests are logged through ProcessIncError with the sender, auth, file
                // and SA code. The file is kept only if that logging fails; otherwise errMsg
                // carries the rejection text and false is returned.
                if (!chkIt)
                {
                    ProcessIncError aProcessInc = new ProcessIncError();
                    aProcessInc.SetErrorClass(appBW.sender, appBW.auth, fileName, msg, "BW", appBW.sa.code);

                    if (!aProcessInc.Start())
                    {
                        bDeleteFile = false;
                        this.errMsg = aProcessInc.errMsg;
                        return b;
                    }
                    errMsg = msg;
                }

            }
            catch (Exception ex)
            {
                this.errMsg = "Error catch at ChkBWStatus() : " + ex.Source + ", " + ex.Message;
                b = false;
            }
            return b;
        }

        /// <summary>
        /// Loads both book water tables for ownRefNo into ds, then reads the header into appBW and
        /// the item rows into requiredWaterLst. This leaves ds ready for a later SaveBW(false).
        /// </summary>
        public bool GetApplyBW(string ownRefNo)
        {
            bool ok = false;
            try
            {

                appBW.appHeader.own_refNo = ownRefNo;

                if (!LoadBWTable())
                    return ok;

                DataTable oTable;

                oTable = ds.Tables["book_water_hdr"];
                if (!readTb.Booking_Water_Hdr(ref appBW, ref oTable))
                {
                    errMsg = readTb.s_errMsg;
                    return ok;
                }

                oTable = ds.Tables["book_water_itm"];
                if (!readTb.Booking_Water_Itm(ref appBW.requiredWaterLst, ref oTable))
                {
                    errMsg = readTb.s_errMsg;
                    return ok;
                }


                ok = true;
            }
            catch (Exception ex)
            {
                this.errMsg = ex.TargetSite + "\n" + ex.Source + "\n" + ex.Message;
            }
            return ok;
        }

        /// <summary>
        /// Resets the book water adapters, then fills ds.book_water_hdr and ds.book_water_itm from
        /// stored procedures filtered by appHeader.own_refNo.
        /// </summary>
        public bool LoadBWTable()
        {
            bool b = false;
            try
            {
                gwAdapter.SetBookWaterAd();

                SqlParameter param = pSql.MakeParameter("@own_refNo", appBW.appHeader.own_refNo);
                if (!pSql.RunProcedure("sp_GetBookWaterHdrByRefNo", "book_water_hdr", PortSqlMethod.sqlEGateway.GetConnection,
                                        param, ref this.ds))
                {
                    errMsg = pSql.e_msg;
                    return b;
                }

                // A fresh parameter is built for the second call, because a SqlParameter already
                // added to one command's collection cannot be added to another.
                param = pSql.MakeParameter("@own_refNo", appBW.appHeader.own_refNo);
                if (!pSql.RunProcedure("sp_GetBookWaterItmByRefNo", "book_water_itm", PortSqlMethod.sqlEGateway.GetConnection, 
                                        param, ref this.ds))
                {
                    errMsg = pSql.e_msg;
                    return b;
                }

                b = true;
            }
            catch (Exception ex)
            {
                this.errMsg = ex.Source + "\n" + ex.Message;
                b = false;
            }
            return b;
        }

        /// <summary>
        /// Selects master header and item rows by refNo and scn. OpenTable also binds
        /// adMasterWaterHdr and adMasterWaterItm, which the UpdateTable calls in SaveBW later use
        /// to write the same tables back.
        /// </summary>
        public bool LoadMasterBWTable()
        {
            bool b = false;
            try
            {
                gwAdapter.SetMasterBookWaterAd();

                string strSql;


                strSql = "Select * from master_book_water_hdr " +
                         "where refNo='" + SqlQuote(appBW.auth.refNo) + "' AND scn='" + SqlQuote(appBW.scnInfo.scnNo) + "'";

                if (!PortSqlMethod.sqlEGateway.OpenTable("master_book_water_hdr", strSql, ref this.ds, ref this.gwAdapter.adMasterWaterHdr))
                {
                    errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
                    return b;
                }


                strSql = "Select * from master_book_water_itm " +
                         "where refNo='" + SqlQuote(appBW.auth.refNo) + "' AND scn='" + SqlQuote(appBW.scnInfo.scnNo) + "'";

                if (!PortSqlMethod.sqlEGateway.OpenTable("master_book_water_itm", strSql, ref this.ds, ref this.gwAdapter.adMasterWaterItm))
                {
                    errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
                    return b;
                }

                b = true;
            }
            catch (Exception ex)
            {
                this.errMsg = ex.Source + "\n" + ex.Message;
                b = false;
            }
            return b;
        }


        /// <summary>
        /// Requires both book water tables in ds, so a Load method must run first. Header fields
        /// come from appBW, and item rows come from requiredWaterLst keyed by own_refNo.
        /// </summary>
        public bool SetBWValue()
        {
            bool flag = false;
            try
            {
                DataTable dt;
                dt = ds.Tables["book_water_hdr"];
                if (!setTb.Booking_Water_Hdr(ref appBW, ref dt))
                {
                    errMsg = setTb.errMsg;
                    return flag;
                }

                dt = ds.Tables["book_water_itm"];
                if (!setTb.Booking_Water_Itm(ref appBW.requiredWaterLst, ref dt, appBW.appHeader.own_refNo))
                {
                    errMsg = setTb.errMsg;
                    return flag;
                }
                flag = true;
            }
            catch (Exception ex)
            {
                this.errMsg = ex.TargetSite + "\n" + ex.Source + "\n" + ex.Message;
                flag = false;
            }
            return flag;
        }

        /// <summary>
        /// Same as SetBWValue for the master tables, which LoadMasterBWTable must have loaded. Both
        /// the header and the items are built from the whole appBW.
        /// </summary>
        public bool SetMasterBWValue()
        {
            bool flag = false;
            try
            {
                DataTable dt;
                dt = ds.Tables["master_book_water_hdr"];
                if (!setTb.Master_book_water_hdr(ref appBW, ref dt))
                {
                    errMsg = setTb.errMsg;
                    return flag;
                }

                dt = ds.Tables["master_book_water_itm"];
                if (!setTb.Master_book_water_Itm(ref appBW, ref dt))
                {
                    errMsg = setTb.errMsg;
                    return flag;
                }
                flag = true;
            }
            catch (Exception ex)
            {
                this.errMsg = ex.TargetSite + "\n" + ex.Source + "\n" + ex.Message;
                flag = false;
            }
            return flag;
        }

        /// <summary>
        /// Doubles every single quote so a value stays inside its SQL literal, for example it's
        /// becomes it''s. Null is returned as null.
        /// </summary>
        private static string SqlQuote(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

   }
}
