/*
 * Stores SK instruction documents in the gateway database and reads them back. Received documents
 * go through SaveIncomingSKEDS. It checks the apply status against earlier submissions, takes a
 * new own reference number, and stages an Incoming row, the header and item rows and an ACK
 * Outgoing row in ds. All four tables are then written in one transaction. SaveSKELD saves a new
 * or edited document without a transaction, and for statuses other than 'P' it also updates the
 * incoming status and stages an outgoing SKE row. GetSKELD loads a stored document. The methods
 * share ds, the adapters and appskeld, so one instance works on one document at a time.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using ra.port.DocClass;

namespace ra.port.eGatewayLib
{
    public class ProcessSKELD
    {
        /// <summary>
        /// The save methods replace this with the caller's object, so values set here, such as the
        /// assigned own reference number, reach the caller.
        /// </summary>
        public SK appskeld = new SK();

        private eGWSqlMethod gwSql = new eGWSqlMethod();
        private eGatewayAdapter gwAdapter = new eGatewayAdapter();
        private InternalSqlMethod intSql = new InternalSqlMethod();
        private InternalAdapter intAdapter = new InternalAdapter();
        private ContainerSqlMethod Contsql = new ContainerSqlMethod();
        private Read_Table readTb = new Read_Table();
        private Set_Table setTb = new Set_Table();
        /// <summary>
        /// Holds the tables that the methods stage and write: Incoming, Outgoing, Ins_skeload_hdr
        /// and Ins_skeload_itm.
        /// </summary>
        private DataSet ds = new DataSet();

        /// <summary>
        /// Cleared by a storage failure, by a failed status-check query or by a failure to log a
        /// rejected document. A rejection that was logged leaves it true.
        /// </summary>
        public bool bDeleteFile = true;
        public string errMsg = "";
        private PortSqlMethod pSql = new PortSqlMethod();

        private static string Quote(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        public bool SaveIncomingSKEDS(ref SK skeld, string fileName)
        {
            bool bRet = false;

            try
            {
                appskeld = skeld;
                // A status rejection returns false without saving anything, with errMsg holding
                // the reason when it was logged.
                if (!ChkSKELDStatus(fileName))
                    return bRet;

                if (!SaveIncSKELD(fileName))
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
        private bool SaveIncSKELD(string fileName)
        {
            bool bRet = false;
            bool bTrans = false;

            // Gives gwSql this instance's adapters, the same ones the UpdateTable calls below use.
            gwSql.gwAdapter = gwAdapter;

            // The number is taken with the SKE prefix before anything is staged. The catch below
            // reverts it if an exception occurs later.
            if (!gwSql.GetOwnRefNo(ref appskeld.appHeader.own_refNo, "SKE"))
                return bRet;

            try
            {
                // The order matters. SaveIncoming may change own_refNo, and the table load, the
                // value setting and the ACK all use own_refNo afterwards.
                if (!SaveIncoming(fileName))
                    return bRet;

                if (!LoadSKELDTable())
                    return bRet;

                if (!SetSKELDValue())
                    return bRet;

                if (!SaveAck(false))
                    return bRet;

                PortSqlMethod.sqlEGateway.BeginTrans();
                bTrans = true;

                // Binding every adapter to the open transaction makes the four table writes commit
                // or roll back together.
                gwSql.SetSqlTrans(PortSqlMethod.sqlEGateway.GetTransaction, ref gwAdapter.adIncoming, true, true, true);
                gwSql.SetSqlTrans(PortSqlMethod.sqlEGateway.GetTransaction, ref gwAdapter.adSKELoadHdr, true, true, true);
                gwSql.SetSqlTrans(PortSqlMethod.sqlEGateway.GetTransaction, ref gwAdapter.adSKELoadItm, true, true, true);
                gwSql.SetSqlTrans(PortSqlMethod.sqlEGateway.GetTransaction, ref gwAdapter.adOutgoing, true, true, true);
                // Writes Incoming, then header and items, then Outgoing. A failure at any step
                // rolls back everything this transaction has written so far.
                if (!PortSqlMethod.sqlEGateway.UpdateTable("Incoming", ref gwAdapter.adIncoming, ref ds))
                {
                    PortSqlMethod.sqlEGateway.RollbackTrans();
                    errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
                    return bRet;
                }

                if (!UpdateSKELDTb())
                {
                    PortSqlMethod.sqlEGateway.RollbackTrans();
                    errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
                    return bRet;
                }
                if (!PortSqlMethod.sqlEGateway.UpdateTable("Outgoing", ref gwAdapter.adOutgoing, ref ds))
                {
                    PortSqlMethod.sqlEGateway.RollbackTrans();
                    errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
                    return bRet;
                }

                PortSqlMethod.sqlEGateway.CommitTrans();
                bTrans = false;

                bRet = true;
            }
            catch (Exception e)
            {
                // bTrans is false before BeginTrans and after CommitTrans, so a rollback is tried
                // only while a transaction is open.
                if (bTrans) PortSqlMethod.sqlEGateway.RollbackTrans();
                gwSql.RevertOwnRefNo("SKE", ref ds);
                errMsg = e.TargetSite.Name + "\n" + e.Source + "\n" + e.Message;
            }
            finally
            {
                // Runs on every exit, early returns included, so the adapters no longer carry the
                // finished transaction.
                gwSql.RemoveSqlTrans(ref gwAdapter.adIncoming, true, true, true);
                gwSql.RemoveSqlTrans(ref gwAdapter.adSKELoadHdr, true, true, true);
                gwSql.RemoveSqlTrans(ref gwAdapter.adSKELoadItm, true, true, true);
                gwSql.RemoveSqlTrans(ref gwAdapter.adOutgoing, true, true, true);
            }

            return bRet;
        }
        private bool SaveIncoming(string fileName)
        {
            bool bRet = false;

            try
            {
                IncomingTb incMsg = new IncomingTb();

                incMsg.ownRefNo = appskeld.appHeader.own_refNo;
                incMsg.rocNo = appskeld.authInfo.rocNo;
                incMsg.userId = appskeld.authInfo.userId;
                incMsg.fromId = appskeld.senderInfo.fromID;
                incMsg.refNo = appskeld.authInfo.refNo;
                incMsg.snrf = appskeld.senderInfo.snrf;
                incMsg.agencyName = appskeld.SA.code;
                incMsg.applyOn = appskeld.authInfo.applyDate;
                // The receive time uses the local clock, a two-digit year, an abbreviated month
                // name and a 12-hour clock with an AM/PM marker.
                incMsg.recvOn = DateTime.Now.ToString("dd/MMM/yy hh:mm:ss tt");
                incMsg.fileName = fileName;
                incMsg.docType = "SKE";
                incMsg.fileType = "X";
                incMsg.status = "P";

                // incMsg is passed by ref. Its ownRefNo is copied back only on success, and the
                // rest of the save uses that value.
                bRet = gwSql.SaveIncoming(ref incMsg, ref ds, true);
                if (!bRet)
                    errMsg = gwSql.errMsg;
                else
                    appskeld.appHeader.own_refNo = incMsg.ownRefNo;
            }
            catch (Exception e)
            {
                errMsg = e.Source + "\n" + e.Message;
                bRet = false;
            }

            return bRet;
        }
        private bool SaveAck(bool bUpdate)
        {
            bool bRet = false;

            try
            {
                OutgoingTb outMsg = new OutgoingTb();

                // The acknowledgement goes to the sender's mailbox under the document's own
                // reference number, with an empty agency name and file name, no file generated and
                // a retry count of 1.
                outMsg.ownRefNo = appskeld.appHeader.own_refNo;
                outMsg.docType = "ACK";
                outMsg.fileType = "X";
                outMsg.toMailbox = appskeld.senderInfo.fromID;
                outMsg.rocNo = appskeld.authInfo.rocNo;
                outMsg.userId = appskeld.authInfo.userId;
                outMsg.refNo = appskeld.authInfo.refNo;
                outMsg.snrf = appskeld.senderInfo.snrf;
                outMsg.agencyName = "";
                outMsg.fileName = "";
                outMsg.applyOn = appskeld.authInfo.applyDate;
                outMsg.firstSendOn = "";
                outMsg.retrySendOn = "";
                outMsg.statusRemark = "";
                outMsg.fileGenerated = false;
                outMsg.retry = 1;
                outMsg.send = false;
                outMsg.sendErr = false;
                outMsg.ediCoutner = "";

                bRet = gwSql.SaveOutgoing(ref outMsg, ref ds, bUpdate);
                if (!bRet)
                    errMsg = gwSql.errMsg;
            }
            catch (Exception e)
            {
                errMsg = e.Source + "\n" + e.Message;
                bRet = false;
            }

            return bRet;
        }
        /// <summary>
        /// With bAdd a new own reference number is allocated and its tables are loaded. Otherwise
        /// the tables must already be in ds, for example from an earlier GetSKELD, because
        /// SetSKELDValue reads them from there.
        /// </summary>
        public bool SaveSKELD(bool bAdd, ref SK skeld)
        {
            bool bRet = false;

            try
            {
                appskeld = skeld;

                if (bAdd)
                {
                    if (!gwSql.NewDocRefNo(ref appskeld.appHeader.own_refNo, "Select * from Ins_skeload_hdr", "SKE"))
                    {
                        errMsg = gwAdapter.errMsg;
                        return bRet;
                    }

                    if (!LoadSKELDTable())
                        return bRet;
                }

                if (!SetSKELDValue())
                    return bRet;

                // Header and item changes are written here without a transaction, before the
                // port-system and status steps.
                if (!UpdateSKELDTb())
                    return bRet;

                // Only documents with approve status 'A' are sent to the port system through
                // Contsql.
                if (appskeld.appHeader.approve_status == "A")
                {
                    if (!Contsql.UpdateToPortSysV2SKELD(ref appskeld, ref ds))
                    {
                        errMsg = Contsql.errMsg;
                        return bRet;
                    }
                }

                // Every status except 'P', 'A' included, also updates the incoming row's status
                // and stages an outgoing SKE row.
                if (appskeld.appHeader.approve_status != "P")
                {
                    if (!UpdateIncomingStatus())
                        return bRet;

                    if (!SaveOutgoing(true))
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

        private bool UpdateIncomingStatus()
        {
            bool bRet = false;

            try
            {
                // Copies the approve status into the status column of the incoming row that has
                // this own reference number.
                string sSql = "Update incoming set status = '" + Quote(appskeld.appHeader.approve_status) +
                              "' where own_refno = '" + Quote(appskeld.appHeader.own_refNo) + "'";

                bRet = PortSqlMethod.sqlEGateway.ExecuteNonQuery(sSql);
                if (!bRet) errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
            }
            catch (Exception e)
            {
                errMsg = e.Source + "\n" + e.Message;
                bRet = false;
            }

            return bRet;
        }
        private bool SaveOutgoing(bool bUpdate)
        {
            bool bRet = false;

            try
            {
                OutgoingTb outMsg = new OutgoingTb();

                outMsg.ownRefNo = appskeld.appHeader.own_refNo;
                // Unlike SaveAck, this stages an SKE document and fills agencyName with the
                // applicant's name.
                outMsg.docType = "SKE";
                outMsg.fileType = "X";
                outMsg.toMailbox = appskeld.senderInfo.fromID;
                outMsg.rocNo = appskeld.authInfo.rocNo;
                outMsg.userId = appskeld.authInfo.userId;
                outMsg.refNo = appskeld.authInfo.refNo;
                outMsg.snrf = appskeld.senderInfo.snrf;
                outMsg.agencyName = appskeld.applicant.name;
                outMsg.fileName = "";
                outMsg.applyOn = appskeld.authInfo.applyDate;
                outMsg.firstSendOn = "";
                outMsg.retrySendOn = "";
                outMsg.statusRemark = "";
                outMsg.fileGenerated = false;
                outMsg.retry = 1;
                outMsg.send = false;
                outMsg.sendErr = false;
                outMsg.ediCoutner = "";

                bRet = gwSql.SaveOutgoing(ref outMsg, ref ds, bUpdate);
                if (!bRet)
                    errMsg = gwSql.errMsg;
            }
            catch (Exception e)
            {
                errMsg = e.Source + "\n" + e.Message;
                bRet = false;
            }

            return bRet;
        }

        public bool Delete(string ownRefNo)
        {
            bool bRet = false;

            try
            {
                // The header and the items are deleted by two separate statements with no
                // transaction. If the item delete fails, the method returns false after the header
                // delete has already run.
                string sSql = "Delete Ins_skeload_hdr where own_refNo = '" + Quote(ownRefNo) + "'";
                if (!PortSqlMethod.sqlEGateway.ExecuteNonQuery(sSql))
                {
                    errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
                    return bRet;
                }

                sSql = "Delete Ins_skeload_itm where own_refNo = '" + Quote(ownRefNo) + "'";
                if (!PortSqlMethod.sqlEGateway.ExecuteNonQuery(sSql))
                {
                    errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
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

        private bool ChkSKELDStatus(string fileName)
        {
            bool bRet = false;
            bool bValid = true;
            string ErrStr = "";
            string sSql = "";
            bool bExist = false;

            try
            {
                // For example, "n " is trimmed and upper-cased to "N" and accepted at once. "C"
                // and "X" are accepted only when a header with the same refNo, roc_no and user id
                // exists. Any other value leaves bRet false and bValid true, so the method returns
                // false without logging or setting errMsg.
                switch (appskeld.appHeader.apply_status.ToUpper().Trim())
                {
                    case "N":
                        bRet = true;
                        break;
                    case "C":
                        sSql = "Select own_refNo from Ins_skeload_hdr where (refNo='" + Quote(appskeld.authInfo.refNo) + "') and (roc_no='" + Quote(appskeld.authInfo.rocNo) + "') and (user_Id='" + Quote(appskeld.authInfo.userId) + "')";

                        // A failed query keeps bDeleteFile false and returns before any error
                        // logging.
                        if (!PortSqlMethod.sqlEGateway.RecordExist(sSql, ref bExist))
                        {
                            bDeleteFile = false;
                            errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg; return bRet;
                        }

                        if (bExist) bRet = true;
                        else
                        {
                            ErrStr = "No new SKE Instrction apply before. Request for Changes is ignored.";
                            bValid = false;
                        }
                        break;
                    case "X":
                        sSql = "Select own_refNo from Ins_skeload_hdr where (refNo='" + Quote(appskeld.authInfo.refNo) + "') and (roc_no='" + Quote(appskeld.authInfo.rocNo) + "') and (user_Id='" + Quote(appskeld.authInfo.userId) + "')";

                        if (!PortSqlMethod.sqlEGateway.RecordExist(sSql, ref bExist))
                        {
                            bDeleteFile = false;
                            errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg; return bRet;
                        }

                        if (bExist) bRet = true;
                        else
                        {
                            ErrStr = "No new SKE Instrction apply before. Request for Changes is ignored.";
                            bValid = false;
                        }
                        break;
                }

                // A rejected C or X request is logged through ProcessIncError with the sender, the
                // auth data, the file name and the SA code. The method still returns false, and
                // errMsg gets the rejection text only if the logging succeeded.
                if (!bValid)
                {
                    ProcessIncError procIncError = new ProcessIncError();
                    procIncError.SetErrorClass(appskeld.senderInfo, appskeld.authInfo, fileName, ErrStr, "SKE", appskeld.SA.code);
                    if (!procIncError.Start())
                    {
                        bDeleteFile = false;
                        errMsg = procIncError.errMsg;
                        return bRet;
                    }

                    errMsg = ErrStr;
                }
            }
            catch (Exception e)
            {
                errMsg = "Error catch at ChkSKEStatus() : " + e.Source + ", " + e.Message;
                bRet = false;
            }

            return bRet;
        }

        public bool GetSKELD(string own_refNo)
        {
            bool bRet = false;

            try
            {
                // The stored procedures select by own_refNo, so it has to be set before the load.
                appskeld.appHeader.own_refNo = own_refNo;

                if (!LoadSKELDTable())
                    return bRet;

                DataTable myTable = ds.Tables["Ins_skeload_hdr"];

                // readTb copies the header table into appskeld and the item table into its Cont
                // collection.
                if (!readTb.Get_SKELoad_Hdr(ref appskeld, ref myTable))
                {
                    errMsg = readTb.s_errMsg;
                    return bRet;
                }

                myTable = ds.Tables["Ins_skeload_itm"];
                if (!readTb.Get_SKELoad_Itm(ref appskeld.Cont, ref myTable))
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

        public bool LoadSKELDTable()
        {
            bool bRet = false;

            try
            {
                // Prepares the header and item adapters that UpdateSKELDTb uses later. The
                // procedures fill ds with tables named Ins_skeload_hdr and Ins_skeload_itm.
                gwAdapter.SetSKELoadAd();

                SqlParameter para = pSql.MakeParameter("@own_refNo", appskeld.appHeader.own_refNo);
                if (!pSql.RunProcedure("sp_GetInsSKEHdrByRefNo", "Ins_skeload_hdr", PortSqlMethod.sqlEGateway.GetConnection, para, ref ds))
                {
                    errMsg = pSql.e_msg;
                    return bRet;
                }

                // A fresh parameter is built for the second procedure, because an SqlParameter can
                // belong to only one command's parameter collection at a time.
                para = pSql.MakeParameter("@own_refNo", appskeld.appHeader.own_refNo);
                if (!pSql.RunProcedure("sp_GetInsSKEItmByRefNo", "Ins_skeload_itm", PortSqlMethod.sqlEGateway.GetConnection, para, ref ds))
                {
                    errMsg = pSql.e_msg;
                    return bRet;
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

        public bool SetSKELDValue()
        {
            bool bRet = false;

            try
            {
                // Passes appskeld and each loaded table to setTb, header first, before
                // UpdateSKELDTb writes the tables. Both tables must already be in ds.
                DataTable myTable = ds.Tables["Ins_skeload_hdr"];

                if (!setTb.Get_SKELoad_Hdr(ref appskeld, ref myTable))
                {
                    errMsg = setTb.errMsg;
                    return bRet;
                }

                myTable = ds.Tables["Ins_skeload_itm"];
                if (!setTb.Get_SKELoad_Itm(ref appskeld, ref myTable))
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

        private bool UpdateSKELDTb()
        {
            bool bRet = false;

            try
            {
                // The header is written before the items. In SaveIncSKELD both writes run inside
                // the caller's transaction; in SaveSKELD they do not.
                if (!PortSqlMethod.sqlEGateway.UpdateTable("Ins_skeload_hdr", ref gwAdapter.adSKELoadHdr, ref ds))
                {
                    errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
                    return bRet;
                }

                if (!PortSqlMethod.sqlEGateway.UpdateTable("Ins_skeload_itm", ref gwAdapter.adSKELoadItm, ref ds))
                {
                    errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
                    return bRet;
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
    }
}
