/*
 * Reads and writes the gateway database's counters, outgoing and incoming message rows, vessel
 * master data and SCN master tables. Most methods open a table into a DataSet through a prepared
 * SqlDataAdapter, edit or add one row, and push the change back. Each method first asks gwAdapter
 * to prepare the adapter for its table, then passes that adapter by ref to
 * PortSqlMethod.sqlEGateway.OpenTable or to pSql's stored-procedure calls, and later to the update
 * call, so the adapter setup must come first. Several number generators follow a read, increment,
 * write pattern on counter tables and build references from the counter. Methods report success as
 * a bool and leave the reason in errMsg, which nothing here resets.
 */
using System;
using System.Text;
using System.Windows.Forms;
using ra.port.DocClass;
using System.Data;
using System.Data.SqlClient;

namespace ra.port.eGatewayLib
{
    /// <summary>
    /// Each public method except NewDocRefNo catches its own exceptions and turns them into a false
    /// result plus errMsg text. Adapter state lives in gwAdapter between calls, so a DataSet filled
    /// by one method and saved by another has to go through the same instance.
    /// </summary>
    public class eGWSqlMethod
    {
        /// <summary>
        /// Holds the per-table data adapters. A Set… call on it readies the adapter field that a
        /// method then passes by ref to OpenTable and later to the update call. Because it is
        /// public, callers can reach those adapters too, for example to attach a transaction with
        /// SetSqlTrans.
        /// </summary>
        public eGatewayAdapter gwAdapter = new eGatewayAdapter();
        /// <summary>
        /// Runs the stored procedures that load the SCN tables and the adapter updates in
        /// UpdateMasterSCNTb; its error text is read from e_msg.
        /// </summary>
        private PortSqlMethod pSql = new PortSqlMethod();
        /// <summary>
        /// Last error text. Most failures assign it, while SaveIncoming's open failure appends to
        /// it. No success path clears it, so read it only after a false return.
        /// </summary>
        public string errMsg = "";
        public eGWSqlMethod()
        {
        }

        /// <summary>
        /// Escapes a value for a single-quoted SQL literal by doubling each quote, so it's becomes
        /// it''s; null becomes an empty string.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// Produces the next per-month reference number for docType and returns it in refNo. The
        /// System_Counter row is matched on type and the current month. If none exists, one is
        /// created with counter 1; otherwise the stored counter is raised by one. The row is saved
        /// before refNo is built, so a failed save leaves refNo untouched. RevertOwnRefNo undoes
        /// one step by lowering the same row.
        /// </summary>
        public bool GetOwnRefNo(ref string refNo, string docType)
        {
            bool bPass = false;
            DataSet dsGeneral = new DataSet();
            DataRow dr = null;
            try
            {
                gwAdapter.SetSysCounterAd();
                string sqlStmt = "Select * from System_Counter where type ='" + SqlText(docType) + "' and mth_count=" + DateTime.Today.Month;
                if (!PortSqlMethod.sqlEGateway.OpenTable("System_Counter",sqlStmt,ref dsGeneral,ref gwAdapter.adSysCounter))
                {
                    errMsg = "Open Table :" + PortSqlMethod.sqlEGateway.GetErrorMsg;
                    return bPass;
                }

                int i = 0;
                // First call of the month for this type: a row is created with in_Year set, and
                // the counter starts at 1, which is also the number handed out.
                if (dsGeneral.Tables["System_Counter"].Rows.Count == 0)
                {
                    dr = dsGeneral.Tables["System_Counter"].NewRow();
                    dr["type"] = docType;
                    dr["mth_count"] = DateTime.Today.Month;
                    dr["in_Year"] = DateTime.Today.Year;
                    dr["counter"] = 1;
                    dsGeneral.Tables["System_Counter"].Rows.Add(dr);
                    i = 1;
                }
                else
                {
                    // Read-modify-write through the adapter with no lock. Of two callers that read
                    // the same value, the later update fails on the adapter's concurrency check.
                    i = Utility.ConvertObjToInt32(dsGeneral.Tables["System_Counter"].Rows[0]["counter"]) + 1;
                    dsGeneral.Tables["System_Counter"].Rows[0]["counter"] = i;
                }

                // Only after this save succeeds is a number handed out; on failure the counter
                // change stays pending in the local DataSet and is dropped.
                if (!PortSqlMethod.sqlEGateway.UpdateTable("System_Counter",ref gwAdapter.adSysCounter,ref dsGeneral))
                {
                    errMsg = "Update Table: " + PortSqlMethod.sqlEGateway.GetErrorMsg;
                    return bPass ;
                }

                // Layout is docType, the last two digits of the year, the two-digit month and the
                // counter padded to four digits. For docType "GP", month 3 and counter 7, the part
                // after the year is "03" then "0007". PadLeft does not truncate, so a counter of
                // 12345 yields five digits.
                refNo = docType + DateTime.Today.Year.ToString().Substring(2, 2) + DateTime.Today.Month.ToString().PadLeft(2, '0') + i.ToString().PadLeft(4, '0');
                bPass = true;
            }
            catch (Exception ex)
            {
                errMsg = "Error catch at GetOwnRefNo() -> " + ex.Source + ", " + ex.Message;
            }
            finally
            {
                // Only drops the local reference; the DataSet is not otherwise disposed.
                dsGeneral = null;
            }
            return bPass;
        }

        //Update Outgoing file stuff
        public bool SaveOutgoing(ref OutgoingTb outInfo, ref DataSet ds, bool bUpdate)
        {
            // Records one outgoing transmission keyed by own_refNo, doc_type, file_type and
            // to_mailbox. A repeat send increments retry on the existing row and may stamp
            // retry_send_on. A first send creates the row with retry 1 and first_send_on. Both
            // paths then overwrite the descriptive columns from outInfo. With bUpdate false the
            // change stays pending in ds, so the caller can save it later through
            // gwAdapter.adOutgoing, for example inside a transaction attached with SetSqlTrans.
            bool bPass = false;

            try
            {
                // The adapter prepared here is passed by ref to OpenTable and then reused for the
                // save below, so this call has to come before both.
                this.gwAdapter.SetOutgoingAd();
                string sqlStmt = "Select * from Outgoing where own_refNo = '" + SqlText(outInfo.ownRefNo) +
                        "' and doc_type ='" + SqlText(outInfo.docType) +
                        "' and file_type = '" + SqlText(outInfo.fileType) +
                        "' and to_mailbox = '" + SqlText(outInfo.toMailbox) + "'";

                if (!eGatewayLib.PortSqlMethod.sqlEGateway.OpenTable("Outgoing", sqlStmt, ref ds,ref gwAdapter.adOutgoing))
                {
                    errMsg = eGatewayLib.PortSqlMethod.sqlEGateway.GetErrorMsg;
                    return bPass;
                }

                DataRow dr = null;
                // Only the first matching row is edited when more than one shares the key.
                if (ds.Tables["Outgoing"].Rows.Count > 0)
                {
                    dr = ds.Tables["Outgoing"].Rows[0];
                    dr["retry"] = Utility.Conv2Int(dr["retry"].ToString()) + 1;
                    // An empty retrySendOn leaves the stored retry_send_on as it was. A non-empty
                    // value that DateTime.Parse cannot read throws; the catch turns that into a
                    // false return, with the row already partly changed in ds.
                    if (outInfo.retrySendOn != "")
                        dr["retry_send_on"] = DateTime.Parse(outInfo.retrySendOn);
                }
                else
                {
                    dr = ds.Tables["Outgoing"].NewRow();
                    dr["own_refNo"] = outInfo.ownRefNo;
                    dr["doc_type"] = outInfo.docType;
                    dr["file_type"] = outInfo.fileType;
                    dr["retry"] = 1;
                    dr["to_mailbox"] = outInfo.toMailbox;
                    if (outInfo.firstSendOn != "")
                        dr["first_send_on"] = DateTime.Parse(outInfo.firstSendOn);
                }
                // These columns are written on both paths, so a retry replaces them with the
                // values of the latest attempt. apply_on is converted with
                // Utility.ConvertStrToDateTime rather than DateTime.Parse and is skipped when
                // empty.
                dr["roc_no"] = outInfo.rocNo;
                dr["user_id"] = outInfo.userId;
                dr["refNo"] = outInfo.refNo;
                dr["snrf"] = outInfo.snrf;
                dr["agency_name"] = outInfo.agencyName;
                dr["file_name"] = outInfo.fileName;
                if (outInfo.applyOn != "")
                    dr["apply_on"] = Utility.ConvertStrToDateTime(outInfo.applyOn);
                dr["status_remark"] = outInfo.statusRemark;
                dr["file_generated"] = outInfo.fileGenerated;
                dr["send"] = outInfo.send;
                dr["send_err"] = outInfo.sendErr;
                dr["edi_counter"] = outInfo.ediCoutner;

                // A row from NewRow stays detached until added, so the table is still empty here
                // only on the insert path; an existing row is already tracked as modified.
                if (ds.Tables["Outgoing"].Rows.Count == 0)
                    ds.Tables["Outgoing"].Rows.Add(dr);

                // Only this branch touches the database; on failure the pending row remains in ds
                // for the caller.
                if (bUpdate)
                {
                    if (!eGatewayLib.PortSqlMethod.sqlEGateway.UpdateTable("Outgoing",ref gwAdapter.adOutgoing, ref ds))
                    {
                        errMsg = eGatewayLib.PortSqlMethod.sqlEGateway.GetErrorMsg;
                        return bPass;
                    }
                }
                bPass = true;
            }
            catch (Exception e)
            {
                errMsg = e.Source + "\n" + e.Message;
                bPass = false;
            }
            finally
            {
            }

            return bPass;
        }

        //Update Incoming File
        public bool SaveIncoming(ref IncomingTb inInfo, ref DataSet ds, bool bOverride)
        {
            // Prepares one incoming message row in ds without saving it. No update call is made,
            // so the caller must push ds through gwAdapter.adIncoming. With bOverride, the row for
            // the same user_id, roc_no, refNo and doc_type is reused and its stored own_refNo is
            // copied back into inInfo; otherwise a new row is always added.
            bool bPass = false;
            string sqlStmt = "";

            try
            {
                this.gwAdapter.SetIncomingAd();
                // Without bOverride, "Select top 0" returns no rows but still gives the table its
                // columns, so the Rows.Count check below always takes the insert branch.
                if (bOverride)
                {
                    sqlStmt = "Select * from Incoming where user_id='" + SqlText(inInfo.userId) +
                        "' AND roc_no='" + SqlText(inInfo.rocNo) +
                        "' and refNo='" + SqlText(inInfo.refNo) +
                        "' and doc_type='" + SqlText(inInfo.docType) + "'";
                }
                else
                    sqlStmt = "Select top 0 * from Incoming";

                if (!PortSqlMethod.sqlEGateway.OpenTable("Incoming", sqlStmt, ref ds,ref gwAdapter.adIncoming))
                {
                    // Appends to any earlier errMsg rather than replacing it, unlike the other
                    // failure paths.
                    errMsg += "tttt: " + PortSqlMethod.sqlEGateway.GetErrorMsg;
                    return bPass;
                }

                DataRow dr;
                if (ds.Tables["Incoming"].Rows.Count == 0)
                {
                    dr = ds.Tables["Incoming"].NewRow();
                    dr["own_refNo"] = inInfo.ownRefNo;
                    dr["roc_No"] = inInfo.rocNo;
                    dr["user_Id"] = inInfo.userId;
                    dr["from_ID"] = inInfo.fromId;
                    dr["refNo"] = inInfo.refNo;

                }
                else
                {
                    // The key columns of a reused row are left as stored, and only the first row
                    // is taken if several match.
                    dr = ds.Tables["Incoming"].Rows[0];
                    inInfo.ownRefNo = dr["own_refNo"].ToString();
                }

                dr["snrf"] = inInfo.snrf;
                dr["agency_name"] = inInfo.agencyName;
                // apply_on is converted even when applyOn is empty; what that yields depends on
                // Utility.ConvertStrToDateTime.
                dr["apply_on"] = Utility.ConvertStrToDateTime(inInfo.applyOn);
                // recv_On is stored as formatted text (day, short month name, two-digit year,
                // 12-hour clock with AM/PM), not as a DateTime value.
                dr["recv_On"] = DateTime.Now.ToString("dd/MMM/yy hh:mm:ss tt");
                dr["file_name"] = inInfo.fileName;
                dr["doc_type"] = inInfo.docType;
                dr["file_type"] = inInfo.fileType;
                // Every prepared row, new or reused, is reset to status "P".
                dr["status"] = "P";

                if (ds.Tables["Incoming"].Rows.Count == 0)
                    ds.Tables["Incoming"].Rows.Add(dr);
                bPass = true;
            }
            catch (Exception e)
            {
                errMsg = e.Source + "\n" + e.Message;
                bPass = false;
            }
            finally
            {
            }
            return bPass;
        }

        /// <summary>
        /// Undoes one GetOwnRefNo step by writing the current counter minus one for docType and the
        /// current month. The row is read through adGeneral only to get the value. The change goes
        /// out as a direct UPDATE statement, so the copy in ds keeps the old counter. If no row
        /// exists for the month, the method fails instead of creating one.
        /// </summary>
        public bool RevertOwnRefNo(string docType, ref DataSet ds)
        {
            bool bPass = false;
            try
            {
                this.gwAdapter.SetGeneralAd();
                string sqlStmt = "Select * from System_counter where type ='" + SqlText(docType) + "' and mth_count=" + DateTime.Today.Month;
                if (!PortSqlMethod.sqlEGateway.OpenTable("System_counter",sqlStmt,ref ds,ref gwAdapter.adGeneral))
                {
                    errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
                    return bPass;
                }

                if (ds.Tables["System_counter"].Rows.Count == 0)
                {
                    errMsg = "System counter for the GatePass month: " + DateTime.Today.Month.ToString() +
                        " has not been intialized yet.";
                    return bPass;
                }
                else
                {
                    int i = Utility.ConvertObjToInt32(ds.Tables["System_counter"].Rows[0]["counter"]);
                    i -= 1;
                    // The new value comes from the value just read, so a counter of 8 becomes 7.
                    // There is no lower bound, so a counter of 0 becomes -1.
                    sqlStmt = "UPDATE System_counter set counter = " + i + " WHERE type ='" + SqlText(docType) + "' and mth_count =" + DateTime.Today.Month;
                    if (!PortSqlMethod.sqlEGateway.ExecuteNonQuery(sqlStmt))
                    {
                        // This message does not include sqlEGateway's own error text.
                        errMsg = "Update System Doc<" + docType + "> Month: " + DateTime.Today.Month.ToString() + " error. "; 
                        return bPass;
                    }
                }
                bPass = true;

            }
            catch (Exception ex)
            {
                errMsg = "Error catch at RevertOwnRefNo() -> " + ex.Source + ", " + ex.Message;
            }
            return bPass;
        }

        /// <summary>
        /// Starting from ownRefNo, keeps asking GetNewDocRefNo for the next number until no row
        /// from sqlstmt's table has that own_refNo. sqlstmt must be a SELECT with no WHERE, because
        /// a WHERE clause is appended here. On success, ownRefNo is replaced by the first free
        /// number. An empty ownRefNo (a new document) first gets the next number.
        /// </summary>
        public bool NewDocRefNo(ref string ownRefNo, string sqlstmt, string docID)
        {
            // There is no try/catch here, so exceptions from the lookups or from GetNewDocRefNo
            // reach the caller instead of landing in errMsg.
            bool bPass = false;
            string newRefNo = ownRefNo;
            bool bLoop = true;
            bool bExist = false;
            string baseStmt = sqlstmt;
            GetNewDocRefNo gFirst = new GetNewDocRefNo();
            if (newRefNo == "" && !gFirst.NewNumber(docID, ref newRefNo))
            {
                errMsg = gFirst.s_errmsg;
                return bPass;
            }
            while (bLoop)
            {
                // Rebuilt from baseStmt on each pass so that only one WHERE clause is ever
                // appended.
                sqlstmt = baseStmt + " Where own_refNo = '" + SqlText(newRefNo) + "'";
                bExist = false;
                if (PortSqlMethod.sqlEGateway.RecordExist(sqlstmt, ref bExist))
                {
                    if (bExist)//record found
                    {
                        // On a collision the stored counter is advanced first and then read back,
                        // so each pass tries the next number. The loop has no bound; it ends only
                        // on a free number or a failure.
                        GetNewDocRefNo gNew = new GetNewDocRefNo();
                        //increase counter
                        if (!gNew.IncreaseNumber(docID))
                        {
                            errMsg = gNew.s_errmsg;
                            return bPass;
                        }

                        //get new ref no
                        if (!gNew.NewNumber(docID, ref newRefNo))
                        {
                            errMsg = gNew.s_errmsg;
                            return bPass;
                        }

                    }
                    else
                    {
                        ownRefNo = newRefNo;
                        bLoop = false;
                        bPass = true;
                    }
                }
                else
                {
                    // A failed existence check ends the loop with false and leaves ownRefNo
                    // unchanged.
                    errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
                    bPass = false;
                    break;
                }
            }
            return bPass;
        }

        /// <summary>
        /// Enlists the adapter's insert, update and/or delete commands in sqlTrans, so a later
        /// update through this adapter runs inside that transaction. Setting a flag for a command
        /// the adapter lacks throws on the null command and gives false with errMsg filled;
        /// commands enlisted before that point keep the transaction. RemoveSqlTrans detaches them
        /// again so the adapter can be used outside it.
        /// </summary>
        public bool SetSqlTrans(SqlTransaction sqlTrans, ref SqlDataAdapter ad, bool bInsert, bool bUpdate, bool bDelete)
        {
            bool bPass = false;
            try
            {
                if (bInsert)
                    ad.InsertCommand.Transaction = sqlTrans;
                if (bUpdate)
                    ad.UpdateCommand.Transaction = sqlTrans;
                if (bDelete)
                    ad.DeleteCommand.Transaction = sqlTrans;

                bPass = true;
            }
            catch (Exception e)
            {
                errMsg = e.Source + "\n" + e.Message;
                bPass = false;
            }
            finally
            {
            }
            return bPass;
        }


        /// <summary>
        /// Reverse of SetSqlTrans: sets Transaction to null on the selected commands. The same
        /// null-command failure applies.
        /// </summary>
        public bool RemoveSqlTrans(ref SqlDataAdapter ad, bool bInsert, bool bUpdate, bool bDelete)
        {
            bool bPass = false;
            try
            {
                if (bInsert)
                    ad.InsertCommand.Transaction = null;
                if (bUpdate)
                    ad.UpdateCommand.Transaction = null;
                if (bDelete)
                    ad.DeleteCommand.Transaction = null;

                bPass = true;
            }
            catch (Exception e)
            {
                errMsg = e.Source + "\n" + e.Message;
                bPass = false;
            }
            finally
            {
            }
            return bPass;
        }


        //update to table master_vessel
        public bool UpdateToMasterVsl(ref ApplyVessel app, ref DataSet ds)
        {
            // Inserts or updates the master_vessel row keyed by vsl_id with the fields of
            // app.vslInfo, including each measure's quantity and unit, and saves it at once. If
            // OpenTable or UpdateTable fails, the method returns false without setting errMsg, so
            // the previous errMsg text stays.
            bool bPass = false;
            try
            {
                this.gwAdapter.SetMasterVesselAd();
                string sqlstmt = "Select * from master_vessel where vsl_id = '" + SqlText(app.vslInfo.vslID) + "'";
                if (!PortSqlMethod.sqlEGateway.OpenTable("master_vessel", sqlstmt, ref ds, ref gwAdapter.adMasterVessel))
                    return bPass;

                DataRow dr = null;
                if (ds.Tables["master_vessel"].Rows.Count == 0)
                {
                    dr = ds.Tables["master_vessel"].NewRow();
                    dr["vsl_id"] = app.vslInfo.vslID;
                }
                else
                    dr = ds.Tables["master_vessel"].Rows[0];

                // Written on both paths; on the insert path it repeats the value just set above.
                dr["vsl_id"] = app.vslInfo.vslID;
                dr["vsl_name"] = app.vslInfo.vslName;
                dr["vsl_type"] = app.vslInfo.vslType;
                dr["acc_holder"] = app.vslInfo.sa.acctHolderCode;
                // An empty regDate leaves reg_date untouched; any other text must be readable by
                // DateTime.Parse, or the catch turns it into a false return.
                if (app.vslInfo.regDate != "")
                    dr["reg_date"] = DateTime.Parse(app.vslInfo.regDate);
                dr["ship_class"] = app.vslInfo.shipClass;
                dr["ship_type"] = app.vslInfo.shipType;
                dr["ship_sub_type"] = app.vslInfo.shipSubType;
                // conference, consortium and shipLine are objects whose code is stored, so a null
                // one throws a NullReferenceException that the catch reports as a failure.
                dr["conference"] = app.vslInfo.conference.code;
                dr["consortium"] = app.vslInfo.consortium.code;
                dr["ship_line"] = app.vslInfo.shipLine.code;
                dr["nationality"] = app.vslInfo.nationality;
                dr["ship_flag"] = app.vslInfo.shipFlag;
                dr["reg_port"] = app.vslInfo.regPort;
                dr["call_sign"] = app.vslInfo.callSign;
                dr["year_build"] = app.vslInfo.yearBuild;

                // Each measure is stored as a pair of columns: its qty and its unitCode.
                dr["grt"] = app.vslInfo.vslMeasure.grt.qty;
                dr["grt_unit"] = app.vslInfo.vslMeasure.grt.unitCode;
                dr["nrt"] = app.vslInfo.vslMeasure.nrt.qty;
                dr["nrt_unit"] = app.vslInfo.vslMeasure.nrt.unitCode;
                dr["loa"] = app.vslInfo.vslMeasure.loa.qty;
                dr["loa_unit"] = app.vslInfo.vslMeasure.loa.unitCode;
                dr["dwt"] = app.vslInfo.vslMeasure.dwt.qty;
                dr["dwt_unit"] = app.vslInfo.vslMeasure.dwt.unitCode;
                dr["disp"] = app.vslInfo.vslMeasure.dispWeight.qty;
                dr["disp_unit"] = app.vslInfo.vslMeasure.dispWeight.unitCode;
                dr["beam"] = app.vslInfo.vslMeasure.beam.qty;
                dr["beam_unit"] = app.vslInfo.vslMeasure.beam.unitCode;
                dr["stdDraft"] = app.vslInfo.vslMeasure.stdDraft.qty;
                dr["stdDraft_unit"] = app.vslInfo.vslMeasure.stdDraft.unitCode;
                dr["capacity"] = app.vslInfo.vslMeasure.capacity.qty;
                dr["capacity_unit"] = app.vslInfo.vslMeasure.capacity.unitCode;
                dr["berthDraft"] = app.vslInfo.vslMeasure.berthDraft.qty;
                dr["berthDraft_unit"] = app.vslInfo.vslMeasure.berthDraft.unitCode;
                dr["afterBerth"] = app.vslInfo.vslMeasure.afterBerthDraft.qty;
                dr["afterBerth_unit"] = app.vslInfo.vslMeasure.afterBerthDraft.unitCode;
                dr["speed"] = app.vslInfo.vslMeasure.speed.qty;
                dr["speed_unit"] = app.vslInfo.vslMeasure.speed.unitCode;

                dr["conveyance_type"] = app.vslInfo.conveyance_type;

                if (ds.Tables["master_vessel"].Rows.Count == 0)
                    ds.Tables["master_vessel"].Rows.Add(dr);
                if (!PortSqlMethod.sqlEGateway.UpdateTable("master_vessel", ref this.gwAdapter.adMasterVessel, ref ds))
                    return bPass;

                bPass = true;
            }
            catch (Exception e)
            {
                errMsg = e.TargetSite.Name + "\n" + e.Source + "\n" + e.Message;
                bPass = false;
            }
            finally
            {
            }
            return bPass;
        }

        //update to table master_scn
        public bool UpdateToMasterScn(ref ApplySCN app, ref DataSet ds, string vsl_type)
        {
            // Saves SCN master data in three steps. LoadMasterScnTable fills the SCN tables for
            // scnNo into ds, SetMasterScnValue copies app into them, and UpdateMasterSCNTb writes
            // them back. The load must come first because SetMasterScnValue looks those tables up
            // in ds, and UpdateMasterSCNTb uses gwAdapter's SCN adapters after the load has called
            // SetMasterSCN. Each step leaves its own errMsg.
            bool bPass = false;
            Set_Table dbObj = new Set_Table();
            try
            {
                if (!this.LoadMasterScnTable(ref ds, app.scnInfo.scnNo)) //load table
                    return bPass;

                if (!this.SetMasterScnValue(ref ds, ref app)) //set value
                    return bPass;

                if (!this.UpdateMasterSCNTb(ref ds)) //update
                    return bPass;

                bPass = true;
            }
            catch (Exception e)
            {
                errMsg = e.TargetSite.Name + "\n" + e.Source + "\n" + e.Message;
                bPass = false;
            }
            finally
            {
            }
            return bPass;
        }
        /// <summary>
        /// Copies app into the loaded tables through Set_Table, for master_scn, master_scn_cargo1,
        /// master_scn_partner and master_scn_cargo_dtls in that order, stopping at the first
        /// failure with Set_Table's errMsg. The names must match those LoadMasterScnTable fills; a
        /// missing table makes ds.Tables return null, and that null is passed on as dt.
        /// </summary>
        public bool SetMasterScnValue(ref DataSet ds, ref ApplySCN app)
        {
            bool bPass = false;
            Set_Table dbObj = new Set_Table();
            try
            {

                DataTable dt = ds.Tables["master_scn"];
                if (!dbObj.Master_SCN(ref app, ref dt))
                {
                    errMsg = dbObj.errMsg;
                    return bPass;
                }

                //cargo
                dt = ds.Tables["master_scn_cargo1"];
                if (!dbObj.Master_SCN_Cargo(ref app, ref dt))
                {
                    errMsg = dbObj.errMsg;
                    return bPass;
                }

                //partner
                dt = ds.Tables["master_scn_partner"];
                if (!dbObj.Master_SCN_Partner(ref app, ref dt))
                {
                    errMsg = dbObj.errMsg;
                    return bPass;
                }

                //cargo_details
                dt = ds.Tables["master_scn_cargo_dtls"];

                if (!dbObj.Master_SCN_Cargo_Dtls(ref app, ref dt))
                {
                    errMsg = dbObj.errMsg;
                    return bPass;
                }

                bPass = true;
            }
            catch (Exception e)
            {
                errMsg = e.TargetSite + "\n" + e.Source + "\n" + e.Message;
                bPass = false;
            }
            finally
            {
            }
            return bPass;
        }
        /// <summary>
        /// Lighter variant that fills only master_scn and master_scn_partner. Its counterpart on
        /// the save side is UpdateMasterContSCNTb, which saves the partner table,
        /// master_scn_load_disc and master_scn.
        /// </summary>
        public bool SetMasterContScnValue(ref DataSet ds, ref ApplySCN app)
        {
            bool bPass = false;
            Set_Table dbObj = new Set_Table();
            try
            {
                DataTable dt = ds.Tables["master_scn"];
                if (!dbObj.Master_SCN(ref app, ref dt))
                {
                    errMsg = dbObj.errMsg;
                    return bPass;
                }

                //partner
                dt = ds.Tables["master_scn_partner"];
                if (!dbObj.Master_SCN_Partner(ref app, ref dt))
                {
                    errMsg = dbObj.errMsg;
                    return bPass;
                }

                bPass = true;
            }
            catch (Exception e)
            {
                errMsg = e.TargetSite + "\n" + e.Source + "\n" + e.Message;
                bPass = false;
            }
            finally
            {
            }
            return bPass;
        }

        public bool LoadMasterScnTable(ref DataSet ds, string scn)
        {
            bool bPass = false;
            try
            {
                this.gwAdapter.SetMasterSCN();
                SqlParameter param = pSql.MakeParameter("@scn_no", scn);
                //master_scn Table
                if (!pSql.RunProcedure("sp_GetMasterSCNByscn", "master_scn", PortSqlMethod.sqlEGateway.GetConnection, param, ref ds))
                {
                    errMsg = pSql.e_msg;
                    return bPass;
                }

                //master_scn_cargo Table
                param = pSql.MakeParameter("@scn_no", scn);
                // Filled under the name master_scn_cargo1, the name that SetMasterScnValue,
                // GetMasterSCN and UpdateMasterSCNTb look up.
                if (!pSql.RunProcedure("sp_GetMasterSCNCargo", "master_scn_cargo1", PortSqlMethod.sqlEGateway.GetConnection, param, ref ds))
                {
                    errMsg = pSql.e_msg;
                    return bPass;
                }

                //master_scn_partner Table
                param = pSql.MakeParameter("@scn_no", scn);
                if (!pSql.RunProcedure("sp_GetMasterSCNPartner", "master_scn_partner", PortSqlMethod.sqlEGateway.GetConnection, param, ref ds))
                {
                    errMsg = pSql.e_msg;
                    return bPass;
                }

                //master_scn_cargo_dtls Table
                param = pSql.MakeParameter("@scn_no", scn);
                if (!pSql.RunProcedure("sp_GetMasterSCNCargoDtls", "master_scn_cargo_dtls", PortSqlMethod.sqlEGateway.GetConnection, param, ref ds))
                {
                    errMsg = pSql.e_msg;
                    return bPass;
                }

                bPass = true;
            }
            catch (Exception e)
            {
                errMsg = e.Source + "\n" + e.Message;
                bPass = false;
            }
            finally
            {
            }
            return bPass;
        }

        /// <summary>
        /// Saves the four SCN tables in the order master_scn, master_scn_cargo1,
        /// master_scn_cargo_dtls, master_scn_partner, each through its own gwAdapter adapter. No
        /// transaction is opened here, so a failure partway leaves the earlier tables already sent.
        /// </summary>
        public bool UpdateMasterSCNTb(ref DataSet ds)
        {
            bool bPass = false;

            try
            {
                if (!pSql.UpdateByAdp("master_scn",ref this.gwAdapter.adMasterSCN,ref ds))
                {
                    errMsg = pSql.e_msg;
                    return bPass;
                }
                if (!pSql.UpdateByAdp("master_scn_cargo1",ref this.gwAdapter.adMasterSCNCargo,ref ds))
                {
                    errMsg = pSql.e_msg;
                    return bPass;
                }
                if (!pSql.UpdateByAdp("master_scn_cargo_dtls",ref gwAdapter.adMasterSCNCargoDtls,ref ds))
                {
                    errMsg = pSql.e_msg;
                    return bPass;
                }
                if (!pSql.UpdateByAdp("master_scn_partner", ref gwAdapter.adMasterSCNPartner, ref ds))
                {
                    errMsg = pSql.e_msg;
                    return bPass;
                }

                bPass = true;
            }
            catch (Exception e)
            {
                errMsg = e.Source + "\n" + e.Message;
                bPass = false;
            }
            finally
            {
            }
            return bPass;
        }

        /// <summary>
        /// Saves master_scn_partner, then master_scn_load_disc, then master_scn through
        /// sqlEGateway. master_scn_load_disc must already be in ds, because LoadMasterScnTable does
        /// not fill it.
        /// </summary>
        public bool UpdateMasterContSCNTb(ref DataSet ds)
        {
            bool bPass = false;

            try
            {
                //partner Table
                if (!eGatewayLib.PortSqlMethod.sqlEGateway.UpdateTable("master_scn_partner",ref this.gwAdapter.adMasterSCNPartner, ref ds))
                {
                    this.errMsg = eGatewayLib.PortSqlMethod.sqlEGateway.GetErrorMsg;
                    return bPass;
                }

                //load_disc Table
                if (!eGatewayLib.PortSqlMethod.sqlEGateway.UpdateTable("master_scn_load_disc",ref this.gwAdapter.adMasterSCNLoadDisc, ref ds))
                {
                    this.errMsg = eGatewayLib.PortSqlMethod.sqlEGateway.GetErrorMsg;
                    return bPass;
                }

                //Master_SCN Tb
                if (!eGatewayLib.PortSqlMethod.sqlEGateway.UpdateTable("master_scn",ref gwAdapter.adMasterSCN, ref ds))
                {
                    // Only this failure calls RollbackTrans on sqlEGateway; failures of the two
                    // earlier updates return without it.
                    eGatewayLib.PortSqlMethod.sqlEGateway.RollbackTrans();
                    this.errMsg = eGatewayLib.PortSqlMethod.sqlEGateway.GetErrorMsg;
                    return bPass;
                }

                bPass = true;
            }
            catch (Exception e)
            {
                this.errMsg = e.Source + "\n" + e.Message;
                bPass = false;
            }
            finally
            {
            }
            return bPass;
        }

        /// <summary>
        /// Loads the SCN tables for scn into ds and reads master_scn, master_scn_cargo1 and
        /// master_scn_partner back into appSCN through Read_Table. A failed load returns false with
        /// the errMsg that LoadMasterScnTable set.
        /// </summary>
        public bool GetMasterSCN(string scn, ref ApplySCN appSCN, ref DataSet ds)
        {
            bool bPass = false;
            Read_Table dbObj = new Read_Table();
            try
            {


                // Set before the load, so appSCN carries the requested number even if the load
                // fails.
                appSCN.scnInfo.scnNo = scn;

                //load table
                if (!this.LoadMasterScnTable(ref ds, appSCN.scnInfo.scnNo))
                {
                    return bPass;
                }

                //master_scn Table
                DataTable dt = ds.Tables["master_scn"];
                if (!dbObj.Master_SCN(ref appSCN, ref dt))
                {
                    errMsg = dbObj.s_errMsg;
                    return bPass;
                }

                //master_scn_cargo Table
                dt = ds.Tables["master_scn_cargo1"];
                if (!dbObj.Master_SCN_Cargo(ref appSCN, ref dt))
                {
                    errMsg = dbObj.s_errMsg;
                    return bPass;
                }

                //master_scn_partner Table
                dt = ds.Tables["master_scn_partner"];
                if (!dbObj.Master_SCN_Partner(ref appSCN, ref dt))
                {
                    errMsg = dbObj.s_errMsg;
                    return bPass;
                }

                bPass = true;
            }
            catch (Exception e)
            {
                errMsg = e.TargetSite + "\n" + e.Source + "\n" + e.Message;
            }
            finally
            {
            }
            return bPass;
        }

        /// <summary>
        /// Allocates a vessel ID made of one letter followed by a four-digit number from the
        /// VesselNumber counter for that letter. The letter is the upper-cased first character of
        /// VesselName, or "A" when the name is empty or that character is not A to Z. Each pass
        /// reads the counter, checks whether the ID it forms is already in apply_vsl, and stores
        /// counter plus one. It repeats until a free ID is found, so numbers already in use are
        /// skipped and consumed.
        /// </summary>
        public bool GetNewVslNo(string VesselName, ref string NewVesselID)
        {
            bool bPass = false;
            string Key = "A";
            DataSet dsVN = new DataSet();
            try
            {
                if (VesselName.Length > 0)
                {
                    //first char of vessel name is A-Z?
                    Key = VesselName.Substring(0, 1).ToUpper();
                    // Encoding.ASCII turns any non-ASCII character into '?' (63), so accented or
                    // other letters fall outside 65 to 90 and map to "A".
                    byte[] asciiBytes = System.Text.Encoding.ASCII.GetBytes(Key);
                    int keyVal = asciiBytes[0];
                    if (keyVal < 65 || keyVal > 90)
                        Key = "A";
                }

                this.gwAdapter.SetVesselNumberAd();
                long N = 0;
                bool bGetNewKey = false;
                // Key is a single letter A to Z at this point and is concatenated without
                // escaping.
                string sqlStmt = "Select * from VesselNumber where Code ='" + Key + "'";
                while (!bGetNewKey)
                {
                    //1. get counter from VesselNumber
                    //for example, A number from table VesselNumber.Number = 25
                    //union A+Number = A25
                    if (eGatewayLib.PortSqlMethod.sqlEGateway.OpenTable("VesselNumber",sqlStmt,ref dsVN,ref gwAdapter.adVesselNumber))
                    {
                        if (dsVN.Tables["VesselNumber"].Rows.Count > 0)
                        {
                            //setup vessel name
                            N = System.Convert.ToInt64(dsVN.Tables["VesselNumber"].Rows[0]["Number"]);

                            //2. how this number in use in table apply_vsl
                            //check vsl_id "A0025" whether in use
                            string sqlstmt2 = "Select vsl_id from apply_vsl where vsl_id='" + Key + N.ToString().PadLeft(4, '0') + "'";
                            bool bExist = false;
                            if (eGatewayLib.PortSqlMethod.sqlEGateway.RecordExist(sqlstmt2, ref bExist))
                            {
                                if (!bExist)
                                    bGetNewKey = true;
                            }
                            else
                            {
                                errMsg = eGatewayLib.PortSqlMethod.sqlEGateway.GetErrorMsg;
                                return bPass;
                            }

                            //3. counter + 1 and update table VesselNumber
                            dsVN.Tables["VesselNumber"].Rows[0]["Number"] = N + 1;
                            if (eGatewayLib.PortSqlMethod.sqlEGateway.UpdateTable("VesselNumber",ref gwAdapter.adVesselNumber,ref dsVN))
                            {
                                //4. get newVesselID
                                if (bGetNewKey)
                                {
                                    // The ID is padded to four digits ("A0026"), as in the
                                    // apply_vsl check above.
                                    NewVesselID = Key + N.ToString().PadLeft(4, '0');
                                    bPass = true;
                                }
                            }
                            else
                            {
                                errMsg = eGatewayLib.PortSqlMethod.sqlEGateway.GetErrorMsg;
                                return bPass;
                            }

                        }
                        else
                        {
                            errMsg = "Vessel number for code " + Key + " has not been set yet.";
                            return bPass;
                        }
                    }
                    else
                    {
                        errMsg = eGatewayLib.PortSqlMethod.sqlEGateway.GetErrorMsg;
                        return bPass;
                    }
                }
            }
            catch (Exception e)
            {
                errMsg = e.TargetSite.Name + "\n" + e.Source + "\n" + e.Message;
            }
            finally
            {
            }
            return bPass;
        }

        /// <summary>
        /// Returns in scnNo the ScnNo held in the first ParaSetting row, and stores the value
        /// NextScnNo derives from it, so each caller gets the value that was current before the
        /// advance. scnNo is assigned before the advance, so on later failure it may already hold
        /// the read value; check the return first. If OpenTable fails, false is returned with
        /// errMsg unchanged.
        /// </summary>
        public bool GetNewSCNNo(ref string scnNo)
        {
            bool bPass = false;
            GetNextSCNNo gNextSCN = new GetNextSCNNo();
            DataSet ds = new DataSet();

            try
            {
                this.gwAdapter.SetParaSettingAdapter();
                string newSCN = "";
                string sqlstmt = "Select * from ParaSetting";
                if (PortSqlMethod.sqlEGateway.OpenTable("ParaSetting", sqlstmt, ref ds, ref gwAdapter.adParaSetting))
                {
                    if (ds.Tables["ParaSetting"].Rows.Count > 0)
                    {
                        scnNo = ds.Tables["ParaSetting"].Rows[0]["ScnNo"].ToString();
                        // A failed NextScnNo stops here, so nothing is stored and false is returned.
                        if (!gNextSCN.NextScnNo(scnNo, ref newSCN))
                        {
                            errMsg = "Cannot generate next SCN number from " + scnNo + ".";
                            return false;
                        }
                        ds.Tables["ParaSetting"].Rows[0]["ScnNo"] = newSCN;

                        // The result of UpdateTable becomes the method's result directly.
                        bPass = PortSqlMethod.sqlEGateway.UpdateTable("paraSetting", ref gwAdapter.adParaSetting, ref ds);
                        if (!bPass)
                        {
                            errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
                        }
                    }
                    else
                        errMsg = "Parameter Settting has not been set yet..";
                }
            }
            catch (Exception e)
            {
                errMsg = e.TargetSite.Name + "\n" + e.Source + "\n" + e.Message;
            }
            finally
            {
            }
            return bPass;

        }
        //get voyage No
        public bool GetVoyNo(ref string sCounter, int etaMth, int etaYear)
        {
            // Gives the next SCN voyage counter for an ETA month and year, as plain text in
            // sCounter. The System_Counter row of type SCN is matched on both etaMth and etaYear,
            // so each month of each year counts from 1. The counter is capped at 9999.
            bool bPass = false;
            DataSet ds = new DataSet();
            DataRow dr = null;
            try
            {
                this.gwAdapter.SetSysCounterAd();
                string sqlStmt = "Select * from System_Counter where type ='SCN' and mth_Count=" + etaMth +
                    " and in_Year=" + etaYear;
                // "SystemCounter" is only the DataSet table name; the database table is
                // System_Counter. OpenTable and UpdateTable must use the same DataSet name.
                if (!eGatewayLib.PortSqlMethod.sqlEGateway.OpenTable("SystemCounter", sqlStmt, ref ds,ref gwAdapter.adSysCounter))
                {
                    return bPass;
                }

                int i = 0;
                if (ds.Tables["SystemCounter"].Rows.Count == 0)
                {
                    dr = ds.Tables["SystemCounter"].NewRow();
                    dr["type"] = "SCN";
                    dr["mth_Count"] = etaMth;
                    dr["in_Year"] = etaYear;
                    dr["counter"] = 1;
                    ds.Tables["SystemCounter"].Rows.Add(dr);
                    i = 1;
                }
                else
                {
                    i = Utility.Conv2Int(ds.Tables["SystemCounter"].Rows[0]["counter"].ToString()) + 1;
                    ds.Tables["SystemCounter"].Rows[0]["counter"] = i;
                }

                // The check runs after incrementing but before saving, so the stored counter stays
                // at 9999 and every later call for that month and year fails the same way.
                if (i == 10000)
                {
                    errMsg = "Cannot generate internal table voyage no. Counter Exceed 9999. ";
                    return bPass;
                }

                // On this failure, as on the OpenTable failure above, false is returned with
                // errMsg unchanged.
                if (!eGatewayLib.PortSqlMethod.sqlEGateway.UpdateTable("SystemCounter",ref gwAdapter.adSysCounter,ref ds))
                    return bPass;

                // Not padded, so counter 7 is returned as "7".
                sCounter = i.ToString();
                bPass = true;
            }
            catch (Exception ex)
            {
                errMsg = "Error catch at GetVoyNo() -> " + ex.Source + ", " + ex.Message;
            }
            return bPass;
        }

        //update Master_SCN with arrival information
        public bool UpdateMasterSCNArrival(ref ApplySCN app, ref DataSet ds)
        {
            // Writes arrival and berth details from the first entry of app.scnInfo.portOprtLst
            // into the stored master_scn row and saves it. Empty strings and zero berth marks are
            // skipped, so they never clear a stored value. Returns true without writing anything
            // when no master_scn row exists or the list is empty; only load, save or exception
            // failures give false.
            try
            {
                gwAdapter.SetMasterSCN();
                SqlParameter param = pSql.MakeParameter("@scn_no", app.scnInfo.scnNo);
                //master_scn Table
                if (!pSql.RunProcedure("sp_GetMasterSCNByscn", "master_scn", PortSqlMethod.sqlEGateway.GetConnection, param, ref ds))
                {
                    errMsg = pSql.e_msg;
                    return false;
                }
                // Select("") returns every row; only the first is edited.
                DataRow[] drr = ds.Tables["master_scn"].Select("");
                if (drr.Length > 0)
                {
                    DataRow dr = drr[0];
                    PortOprtInfo poprt = new PortOprtInfo();
                    // The fresh PortOprtInfo is replaced by the first list item; later items are
                    // ignored.
                    if (app.scnInfo.portOprtLst.Count > 0)
                    {
                        poprt = app.scnInfo.portOprtLst.Item(0);
                        if (poprt.eta != "")
                            dr["eta"] = poprt.eta;
                        if (poprt.etd != "")
                            dr["etd"] = poprt.etd;
                        if (poprt.ata != "")
                            dr["ata"] = poprt.ata;
                        if (poprt.atd != "")
                            dr["atd"] = poprt.atd;
                        if (poprt.alongside != "")
                            dr["along_site"] = poprt.alongside;
                        if (poprt.ex_berth_no != "")
                            dr["expected_berth"] = poprt.ex_berth_no;
                        if (poprt.ex_berth_mark_start != 0)
                            dr["expected_berth_mark_start"] = poprt.ex_berth_mark_start;
                        if (poprt.ex_berth_mark_end != 0)
                            dr["expected_berth_mark_end"] = poprt.ex_berth_mark_end;
                        if (poprt.berthNo != "")
                            dr["berth_no"] = poprt.berthNo;
                        // update_on is stamped on every save, even when no other field changed.
                        dr["update_on"] = DateTime.Now;
                        //update
                        if (!eGatewayLib.PortSqlMethod.sqlEGateway.UpdateTable("master_scn", ref gwAdapter.adMasterSCN,ref ds))
                        {
                            errMsg = eGatewayLib.PortSqlMethod.sqlEGateway.GetErrorMsg;
                            return false;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                errMsg = e.TargetSite + "\n" + e.Message;
                return false;
            }
            finally
            {
            }

            return true;
        }

        /// <summary>
        /// Looks up internal_scn for an SCN number and returns it, reporting success through bPass
        /// rather than the return value. An unknown scn_no gives an empty string with bPass true,
        /// so an empty result does not by itself mean failure. This only reads, so no adapter is
        /// passed to OpenTable.
        /// </summary>
        public string GetSCNNo(string scn_no, ref bool bPass)
        {
            string sqlstmt = "SELECT INTERNAL_SCN FROM master_scn WHERE (scn_no = '" + SqlText(scn_no) + "')";
            DataSet ds = new DataSet();
            string retVal = "";
            try
            {
                if (!eGatewayLib.PortSqlMethod.sqlEGateway.OpenTable("master_scn", sqlstmt, ref ds))
                {
                    errMsg = eGatewayLib.PortSqlMethod.sqlEGateway.GetErrorMsg;
                    bPass = false;
                }
                else
                {
                    // Only the first row is used when several share the scn_no.
                    DataRow[] drr = ds.Tables[0].Select("");
                    if (drr.Length > 0)
                        retVal = drr[0]["internal_scn"].ToString();
                    bPass = true;
                }
            }
            catch (Exception e)
            {
                errMsg = e.TargetSite + ": /n" + e.Message;
                bPass = false;
            }
            finally
            {
            }
            return retVal;

        }

    }

}
