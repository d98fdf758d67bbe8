/*
 * Records incoming stuff documents and saves edits to them, keeping one document (appStuff) and
 * one DataSet (ds) that every step reads and writes, so calls on one instance build on each other.
 * An incoming file is first checked against its apply status. It then gets a reference number, and
 * its incoming row, stuff tables and ACK outgoing row are staged in ds and written in one gateway
 * transaction. SaveStuff and Delete change stored documents without a transaction. GetStuffInfo
 * and LoadStuffTable fill ds for a given reference number. Failures return false and leave their
 * text in errMsg.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using ra.port.DocClass;

namespace ra.port.eGatewayLib
{
    public class ProcessStuff
    {
        /// <summary>
        /// The working document that every method reads and writes; SaveIncomingStuff and SaveStuff
        /// replace it with the caller's document.
        /// </summary>
        public Stuff appStuff = new Stuff();
        /// <summary>
        /// Wired to gwAdapter in SaveIncStuff before it hands out a reference number.
        /// </summary>
        eGWSqlMethod gwSql = new eGWSqlMethod();
        eGatewayAdapter gwAdapter = new eGatewayAdapter();
        InternalSqlMethod intSql = new InternalSqlMethod();
        InternalAdapter intAdapter = new InternalAdapter();
        ContainerSqlMethod Contsql = new ContainerSqlMethod();
        Read_Table readTb = new Read_Table();
        Set_Table setTb = new Set_Table();
        /// <summary>
        /// Starts true and is only ever set to false, when saving or error-reporting an incoming
        /// file fails; it is never reset on this instance.
        /// </summary>
        public bool bDeleteFile = true;

        /// <summary>
        /// Shared by every load, staging and update call, so tables loaded by one method are the
        /// ones later methods change and write.
        /// </summary>
        DataSet ds = new DataSet();
        PortSqlMethod pSql = new PortSqlMethod();
        /// <summary>
        /// Holds the text of the most recent failure and is not cleared on success.
        /// </summary>
        public string errMsg = "";

        public ProcessStuff()
        {
        }
        #region Save Incoming Stuff
        /// <summary>
        /// The status check runs first, so a change or cancel request with no earlier instruction
        /// is reported and stops before any reference number is given out.
        /// </summary>
        public bool SaveIncomingStuff(ref ra.port.DocClass.Stuff stuff, string fileName)
        {
            bool iRet = false;
            try
            {
                appStuff = stuff;

                if (!ChkStuffStatus(fileName))
                    return iRet;

                // A status check that reports false leaves bDeleteFile as it is; only a failed
                // save clears it here.
                if (!SaveIncStuff(fileName))
                { //delete incoming file fail
                    bDeleteFile = false;
                    return iRet;
                }
                iRet = true;
            }
            catch (Exception ex)
            {
                // A plain exception lands here; failures reported as false keep the errMsg set by
                // the step that failed.
                errMsg = ex.TargetSite.Name + "\n" + ex.Source + "\n" + ex.Message;
                iRet = false;
            }
            return iRet;
        }
        private bool SaveIncStuff(string fileName)
        {
            bool iRet = false;
            gwSql.gwAdapter = gwAdapter;
            // Gets a new "ST" reference number straight into the document header, so every later
            // row is keyed on it.
            if (!gwSql.GetOwnRefNo(ref appStuff.appHeader.own_refNo, "ST"))
                return iRet;
            // Tracks whether the catch block must roll back; it is true only between BeginTrans
            // and CommitTrans.
            bool bInTrans = false;
            try
            {
                // These four steps only stage rows in ds and need no transaction yet; a false here
                // returns without calling RevertOwnRefNo, which only the catch block does.
                if (!SaveIncoming(fileName))
                    return iRet;

                if (!LoadStuffTable())
                    return iRet;
                if (!SetStuffValue())
                    return iRet;
                if (!SaveAck(false))
                    return iRet;

                // The four adapters are enlisted in one transaction so the incoming row, the stuff
                // header and items, and the ACK row are committed together or all rolled back.
                PortSqlMethod.sqlEGateway.BeginTrans();
                bInTrans = true;
                gwSql.SetSqlTrans(PortSqlMethod.sqlEGateway.GetTransaction, ref gwAdapter.adIncoming, true, true, true);
                gwSql.SetSqlTrans(PortSqlMethod.sqlEGateway.GetTransaction, ref gwAdapter.adStuffHdr, true, true, true);
                gwSql.SetSqlTrans(PortSqlMethod.sqlEGateway.GetTransaction, ref gwAdapter.adStuffItm, true, true, true);
                gwSql.SetSqlTrans(PortSqlMethod.sqlEGateway.GetTransaction, ref gwAdapter.adOutgoing, true, true, true);

                if (!PortSqlMethod.sqlEGateway.UpdateTable("Incoming", ref gwAdapter.adIncoming, ref ds))
                {
                    PortSqlMethod.sqlEGateway.RollbackTrans();
                    errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
                    return iRet;
                }
                if (!UpdateStuffTb())
                {
                    PortSqlMethod.sqlEGateway.RollbackTrans();
                    errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
                    return iRet;
                }
                if (!PortSqlMethod.sqlEGateway.UpdateTable("Outgoing", ref gwAdapter.adOutgoing, ref ds))
                {
                    PortSqlMethod.sqlEGateway.RollbackTrans();
                    errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
                    return iRet;
                }

                PortSqlMethod.sqlEGateway.CommitTrans();
                bInTrans = false;

                iRet = true;
            }
            catch (Exception ex)
            {
                if (bInTrans)
                    PortSqlMethod.sqlEGateway.RollbackTrans();
                // The reference number taken at the start is handed back only when an exception is
                // thrown.
                gwSql.RevertOwnRefNo("ST", ref ds);

                errMsg = ex.TargetSite.Name + "\n" + ex.Source + "\n" + ex.Message;
            }
            finally
            {
                // Runs on every path, including early returns before BeginTrans, so no adapter
                // keeps the transaction after this method.
                gwSql.RemoveSqlTrans(ref gwAdapter.adIncoming, true, true, true);
                gwSql.RemoveSqlTrans(ref gwAdapter.adStuffHdr, true, true, true);
                gwSql.RemoveSqlTrans(ref gwAdapter.adStuffItm, true, true, true);
                gwSql.RemoveSqlTrans(ref gwAdapter.adOutgoing, true, true, true);
            }
            return iRet;
        }
        private bool SaveIncoming(string fileName)
        {
            bool bRet = false;
            try
            {
                IncomingTb incomingInfo = new IncomingTb();

                incomingInfo.ownRefNo = appStuff.appHeader.own_refNo;
                incomingInfo.rocNo = appStuff.authInfo.rocNo;
                incomingInfo.userId = appStuff.authInfo.userId;
                incomingInfo.fromId = appStuff.senderInfo.fromID;
                incomingInfo.refNo = appStuff.authInfo.refNo;
                incomingInfo.snrf = appStuff.senderInfo.snrf;
                incomingInfo.agencyName = appStuff.SA.code;
                incomingInfo.applyOn = appStuff.authInfo.applyDate;
                // Day, abbreviated month and two-digit year, then a 12-hour time with an AM/PM
                // marker.
                incomingInfo.recvOn = DateTime.Now.ToString("dd/MMM/yy hh:mm:ss tt");
                incomingInfo.fileName = fileName;
                incomingInfo.docType = "ST";
                incomingInfo.fileType = "X";
                // Status "P" is the same value SaveStuff treats as still pending when it decides
                // whether to update incoming and outgoing.
                incomingInfo.status = "P";

                bRet = gwSql.SaveIncoming(ref incomingInfo, ref ds, true);
                if (!bRet)
                    errMsg = gwSql.errMsg;
                else
                    appStuff.appHeader.own_refNo = incomingInfo.ownRefNo;
            }
            catch (Exception ex)
            {
                errMsg = ex.Source + "\n" + ex.Message;
                bRet = false;
            }
            return bRet;
        }
        /// <summary>
        /// Builds an "ACK" outgoing row addressed to the sender's fromID mailbox; SaveIncStuff
        /// passes false for bUpdate.
        /// </summary>
        private bool SaveAck(bool bUpdate)
        {
            bool bRet = false;
            try
            {
                OutgoingTb outgoingInfo = new OutgoingTb();

                outgoingInfo.ownRefNo = appStuff.appHeader.own_refNo;
                outgoingInfo.docType = "ACK";
                outgoingInfo.fileType = "X";
                outgoingInfo.toMailbox = appStuff.senderInfo.fromID;

                outgoingInfo.rocNo = appStuff.authInfo.rocNo;
                outgoingInfo.userId = appStuff.authInfo.userId;
                outgoingInfo.refNo = appStuff.authInfo.refNo;
                outgoingInfo.snrf = appStuff.senderInfo.snrf;
                outgoingInfo.agencyName = "";
                outgoingInfo.fileName = "";

                outgoingInfo.applyOn = appStuff.authInfo.applyDate;
                outgoingInfo.firstSendOn = ""; outgoingInfo.retrySendOn = ""; outgoingInfo.statusRemark = "";
                outgoingInfo.fileGenerated = false;
                // Starts with retry 1 and marked as not sent and not generated.
                outgoingInfo.retry = 1; outgoingInfo.send = false; outgoingInfo.sendErr = false;
                outgoingInfo.ediCoutner = "";

                bRet = gwSql.SaveOutgoing(ref outgoingInfo, ref ds, bUpdate);
                if (!bRet)
                    errMsg = gwSql.errMsg;
            }
            catch (Exception ex)
            {
                errMsg = ex.Source + "\n" + ex.Message;
                bRet = false;
            }
            return bRet;
        }
        #endregion

        #region Save Stuff
        /// <summary>
        /// When bAdd is true a new reference number is made and ds is loaded for it. When false, ds
        /// must already hold the stuff tables, for example from GetStuffInfo, because SetStuffValue
        /// reads ds.Tables directly. Each write goes through on its own, so writes done before a
        /// failing step stay in the database.
        /// </summary>
        public bool SaveStuff(bool bAdd, ref Stuff STF)
        {
          bool iRet = false;           
           
          try
           {
             appStuff = STF;

             if (bAdd)
             {
               if (!gwSql.NewDocRefNo(ref appStuff.appHeader.own_refNo, "Select * from Ins_stuff_hdr", "ST"))
               { errMsg = gwAdapter.errMsg; return iRet; }
             
               if (!LoadStuffTable())
                 return iRet;
             }
            
            if (!SetStuffValue())
              return iRet;

            if (!UpdateStuffTb())
                return iRet;

            // Only status "A" is copied to the port system through Contsql.
            if (appStuff.appHeader.approve_status == "A")
            {
                if (!Contsql.UpdateToPortSysV2Stuff(ref appStuff, ref ds))
                {
                    errMsg = "UpdateToPortSysV2Stuff: " + Contsql.errMsg;
                    return iRet;
                }
            }

            // Any status other than "P", for example "A" or a rejection code, writes the status to
            // the incoming row and queues an "ST" outgoing reply with bUpdate true.
            if (appStuff.appHeader.approve_status != "P")
            {
                if (!UpdateIncomingStatus())
                    return iRet;

                if (!SaveOutgoing(true))
                    return iRet;
            }

            iRet = true;
          }

          catch (Exception ex)
          {
            errMsg = ex.TargetSite + "\n" + ex.Source + "\n" + ex.Message;
          }

          return iRet;
        }
        private bool UpdateIncomingStatus()
        {
            bool bRet = false;
            try
            {
                // Sets the incoming status to the current approve_status, so an approve_status of
                // "A" stores "A" for this reference number.
                string sSql = "Update incoming set status = '" + QuoteSql(appStuff.appHeader.approve_status) + "' where own_refno = '" + QuoteSql(appStuff.appHeader.own_refNo) + "'";
                bRet = PortSqlMethod.sqlEGateway.ExecuteNonQuery(sSql);

                if (!bRet) errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
            }
            catch (Exception ex)
            {
                errMsg = ex.Source + "\n" + ex.Message;
                bRet = false;
            }
            return bRet;
        }

        /// <summary>
        /// Same shape as SaveAck but with docType "ST", the applicant name as agency and the
        /// caller's bUpdate flag.
        /// </summary>
        private bool SaveOutgoing(bool bUpdate)
        {
            bool bRet = false;
            try
            {
                OutgoingTb outgoingInfo = new OutgoingTb();

                outgoingInfo.ownRefNo = appStuff.appHeader.own_refNo;
                outgoingInfo.docType = "ST";
                outgoingInfo.fileType = "X";
                outgoingInfo.toMailbox = appStuff.senderInfo.fromID;

                outgoingInfo.rocNo = appStuff.authInfo.rocNo;
                outgoingInfo.userId = appStuff.authInfo.userId;
                outgoingInfo.refNo = appStuff.authInfo.refNo;
                outgoingInfo.snrf = appStuff.senderInfo.snrf;
                outgoingInfo.agencyName = appStuff.applicant.name;
                outgoingInfo.fileName = "";

                outgoingInfo.applyOn = appStuff.authInfo.applyDate;
                outgoingInfo.firstSendOn = ""; outgoingInfo.retrySendOn = ""; outgoingInfo.statusRemark = "";
                outgoingInfo.fileGenerated = false;
                outgoingInfo.retry = 1; outgoingInfo.send = false; outgoingInfo.sendErr = false;
                outgoingInfo.ediCoutner = "";

                bRet = gwSql.SaveOutgoing(ref outgoingInfo, ref ds, bUpdate);
                if (!bRet)
                    errMsg = gwSql.errMsg;
            }
            catch (Exception ex)
            {
                errMsg = ex.Source + "\n" + ex.Message;
                bRet = false;
            }
            return bRet;
        }
        /// <summary>
        /// The header is deleted before the items; if the second delete fails the header is already
        /// gone.
        /// </summary>
        public bool Delete(String ownRefNo)
        {
            bool iRet = false;
          String sSql;

          try
          {
            sSql = "Delete Ins_stuff_hdr where own_refNo = '" + QuoteSql(ownRefNo) + "'";
            if (!PortSqlMethod.sqlEGateway.ExecuteNonQuery(sSql))
                { errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg; return iRet; }

            sSql = "Delete Ins_stuff_itm where own_refNo = '" + QuoteSql(ownRefNo) + "'";
            if (!PortSqlMethod.sqlEGateway.ExecuteNonQuery(sSql))
                { errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg; return iRet; }

            iRet = true;
          }
          catch (Exception ex)
          {
            errMsg = ex.TargetSite + "\n" + ex.Source + "\n" + ex.Message;
            iRet = false;
          }

          return iRet;
        }
        #endregion

        #region Check Duplicated Record And Status
        /// <summary>
        /// Apply status "N" passes at once. "C" and "X" pass only when a header with the same
        /// refNo, roc_no and user_Id already exists; otherwise the error is sent through
        /// ProcessIncError and false is returned with that message in errMsg. Any other status
        /// returns false with errMsg untouched, since bIgnore stays true.
        /// </summary>
        private bool ChkStuffStatus(string fileName)
        {
            bool bRet = false;

            bool bIgnore = true;
            string sErrMsg = "";
            string sSql;
            bool bRecordExist = false;
            try
            {
                // A null apply_status throws here and is reported through the catch block.
                switch (appStuff.appHeader.apply_status.ToUpper().Trim())
                {
                    case "N":
                        bRet = true;
                        break;
                    case "C":
                        sSql = "Select own_refNo from Ins_stuff_hdr where (refNo='" + QuoteSql(appStuff.authInfo.refNo) + "') and " +
                         "(roc_no='" + QuoteSql(appStuff.authInfo.rocNo) + "') and (user_Id='" + QuoteSql(appStuff.authInfo.userId) + "')";
                        if (!PortSqlMethod.sqlEGateway.RecordExist(sSql, ref bRecordExist))
                        { errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg; return bRet; }
                        if (bRecordExist)
                        {
                            bRet = true;
                        }
                        else
                        {
                            sErrMsg = "No new stuff Instrction apply before. Request for Changes is ignored.";
                            bIgnore = false;
                        }
                        break;
                    case "X":
                        sSql = "Select own_refNo from Ins_stuff_hdr where (refNo='" + QuoteSql(appStuff.authInfo.refNo) + "') and " +
                         "(roc_no='" + QuoteSql(appStuff.authInfo.rocNo) + "') and (user_Id='" + QuoteSql(appStuff.authInfo.userId) + "')";
                        if (!PortSqlMethod.sqlEGateway.RecordExist(sSql, ref bRecordExist))
                        { errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg; return bRet; }
                        if (bRecordExist)
                        {
                            bRet = true;
                        }
                        else
                        {
                            sErrMsg = "No new stuff Instrction apply before. Request for Changes is ignored.";
                            bIgnore = false;
                        }
                        break;
                }

                // bIgnore is false only when a change or cancel request found no earlier header.
                if (!bIgnore)
                {
                    ProcessIncError procIncErr = new ProcessIncError();
                    procIncErr.SetErrorClass(appStuff.senderInfo, appStuff.authInfo, fileName, sErrMsg, "ST", appStuff.SA.code);
                    if (!procIncErr.Start())
                    { //delete file fail
                        // When the error handler fails, its message replaces the rejection text
                        // and bDeleteFile is cleared.
                        bDeleteFile = false;
                        errMsg = procIncErr.errMsg;
                        return bRet;
                    }

                    errMsg = sErrMsg;
                }
            }
            catch (Exception ex)
            {
                errMsg = "Error catch at ChkStuffStatus() : " + ex.Source +", " + ex.Message;
                bRet = false;
            }
            return bRet;
        }
        #endregion

        /// <summary>
        /// Doubles each single quote so a value stays inside its SQL string literal, for example
        /// it's becomes it''s; null becomes an empty string.
        /// </summary>
        private static string QuoteSql(string value)
        {
            return (value ?? "").Replace("'", "''");
        }

        /// <summary>
        /// Loads both tables for the given reference number and reads the header into appStuff and
        /// the items into appStuff.CStuff, leaving ds ready for a later SaveStuff(false).
        /// </summary>
        public bool GetStuffInfo(string own_refNo)
        {
            bool bRet = false;
            try
            {
                appStuff.appHeader.own_refNo = own_refNo;
                if (!LoadStuffTable())
                    return bRet;

                DataTable Table = ds.Tables["Ins_stuff_hdr"];

                if (!readTb.Get_Stuff_Hdr(ref appStuff, ref Table))
                { errMsg = readTb.s_errMsg; return bRet; }

                Table = ds.Tables["Ins_stuff_itm"];

                if (!readTb.Get_Stuff_Itm(ref appStuff.CStuff, ref Table))
                { errMsg = readTb.s_errMsg; return bRet; }

                bRet = true;

            }
            catch (Exception ex)
            {
                errMsg = ex.TargetSite + "\n" + ex.Source + "\n" + ex.Message;
            }
            return bRet;
        }
        
        /// <summary>
        /// Prepares gwAdapter's stuff adapters, then fills ds with the header and item tables for
        /// the current own_refNo through two stored procedures.
        /// </summary>
        public bool LoadStuffTable()
        {
            bool bRet = false;
            SqlParameter sqlPara;

            try
            {
                gwAdapter.SetStuffAd();

                sqlPara = pSql.MakeParameter("@own_refNo", appStuff.appHeader.own_refNo);
                if (!pSql.RunProcedure("sp_GetInsStuffHdrByRefNo", "Ins_stuff_hdr", PortSqlMethod.sqlEGateway.GetConnection, sqlPara, ref ds))
                { errMsg = pSql.e_msg; return bRet; }

                // Each call gets its own parameter object, because ADO.NET will not add a
                // SqlParameter that is already held by another command's collection.
                sqlPara = pSql.MakeParameter("@own_refNo", appStuff.appHeader.own_refNo);
                if (!pSql.RunProcedure("sp_GetInsStuffItmByRefNo", "Ins_stuff_itm", PortSqlMethod.sqlEGateway.GetConnection, sqlPara, ref ds))
                { errMsg = pSql.e_msg; return bRet; }

                bRet = true;
            }
            catch (Exception ex)
            {
                errMsg = ex.Source + "\n" + ex.Message;
                bRet = false;
            }
            return bRet;
        }

        /// <summary>
        /// Hands the document and each table loaded in ds to setTb; UpdateStuffTb afterwards writes
        /// whatever the tables hold. It fails with an exception if LoadStuffTable has not been run.
        /// </summary>
        public bool SetStuffValue()
        {
            bool iRet = false;
          DataTable Table;

          try
          {
            Table = ds.Tables["Ins_stuff_hdr"];
            if (!setTb.Get_Stuff_Hdr(ref appStuff, ref Table))
                { errMsg = setTb.errMsg; return iRet; }

            Table = ds.Tables["Ins_stuff_itm"];
            if (!setTb.Get_Stuff_Itm(ref appStuff, ref Table))
                { errMsg = setTb.errMsg; return iRet; }

            iRet = true;
          }
          catch (Exception ex)
          {
              errMsg = ex.TargetSite + "\n" + ex.Source + "\n" + ex.Message;
              iRet = false;
          }
          return iRet;
        }

        /// <summary>
        /// Writes the header before the items through gwAdapter's stuff adapters. It joins
        /// SaveIncStuff's transaction when called there and runs without one from SaveStuff.
        /// </summary>
        private bool UpdateStuffTb()
        {
          bool bRet = false;
          try
          {           
            if (!PortSqlMethod.sqlEGateway.UpdateTable("Ins_stuff_hdr", ref gwAdapter.adStuffHdr, ref ds))
            {
                errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
                return bRet;
            }

            if (!PortSqlMethod.sqlEGateway.UpdateTable("Ins_stuff_itm", ref gwAdapter.adStuffItm, ref ds))
            {
                errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
                return bRet;
            }

            bRet = true;
          }
          catch (Exception ex)
          {
            errMsg = ex.Source + "\n" + ex.Message;
            bRet = false;
          }
          return bRet;
        }
    }
}
