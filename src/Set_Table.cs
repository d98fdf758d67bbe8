/*
 * Copies fields from the gateway document structures in ra.port.DocClass into ADO.NET DataTable
 * rows, which callers then save. Header methods expect a table holding zero or one row. They reuse
 * row 0 when it exists; otherwise they build a new row and add it only after every column is set.
 * Item methods either upsert rows found with an in-memory DataTable.Select, or mark every loaded
 * row Deleted and rebuild the set from the incoming list. A few methods also send SQL through
 * PortSqlMethod before touching the table. Each bool method returns true on success, or false with
 * a message left in the shared errMsg field (and in some methods ToErrMsg).
 */
using System;
using System.Data;

using ra.port.DocClass;

namespace ra.port.eGatewayLib
{
    ///<summary>Set structure object to DataTable</summary>
    public class Set_Table
    {
        private Utility util = new Utility();

        /// <summary>
        /// Holds the text of the last failure on this instance. It is usually TargetSite, Source
        /// and Message joined by newlines; some methods leave out Source or put a label in front.
        /// Nothing resets it on success, so it means something only right after a false return, and
        /// each failure overwrites the one before.
        /// </summary>
        public string errMsg = "";
        /// <summary>
        /// Holds only ex.Message. The vessel, SCN and master SCN methods set it, but the gatepass,
        /// inspection, booking, container and reference methods do not. After a false return from
        /// one of those it can therefore be empty or left over from an earlier call.
        /// </summary>
        public string ToErrMsg = "";

        public Set_Table()
        {

        }

        /// <summary>
        /// Doubles each apostrophe so the value can sit inside a single-quoted SQL literal; for
        /// example A'B becomes A''B. A null value gives an empty string. It is used for the two
        /// statements this class sends as text: the latest reset in Apply_Vsl_Hdr and the item
        /// delete in ChgStatusItm.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        // SetTable for Apply_Vessel
        public bool Apply_Vsl_Hdr(ref ApplyVessel app, ref DataTable dt)
        {
            // Fills the single vessel-application header row. An empty table means a new
            // application: a new row is stamped with date_add, older rows are reset in the
            // database, then the row is inserted. A table holding a row means that row is updated
            // in place.
            bool bRes = false;

            DataRow dr = null;
            // date_add is written only when the row is created. Re-saving an existing application
            // therefore keeps its original add time, while date_update below moves forward on
            // every call.
            if (dt.Rows.Count == 0)
            {
                dr = dt.NewRow();
                dr["date_add"] = DateTime.Now;
            }
            else dr = dt.Rows[0];

            // Row 0 is already attached to the table. If a column assignment fails part way, the
            // columns set before the failure stay changed on that row even though the method
            // returns false.
            try
            {
                dr["own_refNo"] = app.appHeader.own_refNo;
                dr["from_id"] = app.senderInfo.fromID;
                dr["roc_no"] = app.authInfo.rocNo;
                dr["user_id"] = app.authInfo.userId;
                dr["refNo"] = app.authInfo.refNo;
                dr["snrf"] = app.senderInfo.snrf;
                // Dates arrive as strings. An empty string skips ConvertStrToDateTime and leaves
                // the column as it was, which is the column default on a new row. The same rule
                // guards approve_on and reg_date below.
                if (app.authInfo.applyDate != "") dr["apply_on"] = Utility.ConvertStrToDateTime(app.authInfo.applyDate);
                dr["apply_status"] = app.appHeader.apply_status;
                dr["apply_remark"] = app.appHeader.apply_remark;
                dr["approve_by"] = app.appHeader.approve_by;
                if (app.appHeader.approve_on != "")
                    dr["approve_on"] = Utility.ConvertStrToDateTime(app.appHeader.approve_on);
                dr["approve_status"] = app.appHeader.approve_status;
                dr["approve_remark"] = app.appHeader.approve_remark;
                // from_glex takes the header's bFromGLEX flag as given.
                dr["from_glex"] = app.appHeader.bFromGLEX;
                dr["vsl_id"] = app.vslInfo.vslID;
                dr["vsl_name"] = app.vslInfo.vslName;
                dr["vsl_type"] = app.vslInfo.vslType;
                // The account holder code is read from the ship agent entry, vslInfo.sa, not from
                // the application header.
                dr["acc_holder_code"] = app.vslInfo.sa.acctHolderCode;
                if (app.vslInfo.regDate != "")
                    dr["reg_date"] = Utility.ConvertStrToDateTime(app.vslInfo.regDate);
                dr["ship_class"] = app.vslInfo.shipClass;
                dr["ship_type"] = app.vslInfo.shipType;
                dr["ship_sub_type"] = app.vslInfo.shipSubType;
                // Each of conference, consortium and ship line is stored as a pair of columns, one
                // for the code and one for the name.
                dr["conference"] = app.vslInfo.conference.code;
                dr["conference_name"] = app.vslInfo.conference.name;
                dr["consortium"] = app.vslInfo.consortium.code;
                dr["consortium_name"] = app.vslInfo.consortium.name;
                dr["ship_line"] = app.vslInfo.shipLine.code;
                dr["ship_line_name"] = app.vslInfo.shipLine.name;
                dr["nationality"] = app.vslInfo.nationality;
                dr["ship_flag"] = app.vslInfo.shipFlag;
                dr["reg_port"] = app.vslInfo.regPort;
                dr["call_sign"] = app.vslInfo.callSign;
                dr["year_build"] = app.vslInfo.yearBuild;
                dr["applicant_name"] = app.applicant.name;
                dr["applicant_phone"] = app.applicant.phone;
                dr["applicant_ic"] = app.applicant.ic;
                // e_doc is copied straight from the header. Other header methods in this class
                // write it the same way.
                dr["e_doc"] = app.appHeader.eDoc;
                dr["conveyance_type"] = app.vslInfo.conveyance_type;
                dr["entry_id"] = Profile.GUserID;   // record who used the system
                dr["date_update"] = DateTime.Now;   // record who used the system

                // cancel depends only on apply_status. "X" gives true and any other value,
                // including empty, gives false, so a later save with a different status sets it
                // back to false.
                if (app.appHeader.apply_status != "X") dr["cancel"] = false;
                else dr["cancel"] = true;

                // reset the LATEST previous record
                if (dt.Rows.Count == 0)
                {
                    // Before a new header row goes in, earlier rows in the apply_vsl table are set
                    // to latest = 0 for this roc_no and refNo, so that only the row added here
                    // carries the flag. The filter takes appHeader.rocNo and appHeader.refNo, not
                    // the authInfo values written to the row above. The values pass through
                    // SqlText because they are placed inside the statement text.
                    string strSQL = "Update apply_vsl set latest = 0 where roc_no='" + SqlText(app.appHeader.rocNo) + "' and refNo='" + SqlText(app.appHeader.refNo) + "'";
                    // If the statement fails, the method returns false at once with the database
                    // message in errMsg. ToErrMsg is not set, and the new row is never added to
                    // dt.
                    if (!PortSqlMethod.sqlEGateway.ExecuteNonQuery(strSQL))
                    {
                        // GetErrorMsg is read right after the failed call so the message belongs
                        // to this statement.
                        errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
                        return bRes;
                    }

                    // Only a newly created row is marked latest here. An existing row keeps
                    // whatever latest value it already has.
                    dr["latest"] = true;
                    // The row is added after all columns are set and after the database reset
                    // succeeds, so a failure in either leaves dt with no half-filled new row.
                    dt.Rows.Add(dr);
                }

                // Success is reported only after the optional reset and insert have both
                // completed.
                bRes = true;

            }
            catch (Exception ex)
            {
                // errMsg gets the fuller diagnostic and ToErrMsg the bare message. Later catch
                // blocks in this class follow the same shape unless noted otherwise.
                errMsg = ex.TargetSite + "\n" + ex.Source + "\n" + ex.Message;
                ToErrMsg = ex.Message;
                bRes = false;
            }

            return bRes;
        }

        /// <summary>
        /// Writes the vessel measurement row for ownRefNo as eleven quantity and unit-code pairs,
        /// from grt through speed. Row 0 is reused when the table is not empty, so the caller must
        /// load only the row for this reference.
        /// </summary>
        public bool Apply_Vsl_Measure(ref VesselMeasure measure, ref DataTable dt, string ownRefNo)
        {
            bool bRes = false;
            DataRow dr = null;
            // This row has no date_add or latest column. own_RefNo is its only key and is
            // rewritten on every call.
            if (dt.Rows.Count == 0)
                dr = dt.NewRow();
            else dr = dt.Rows[0];

            try
            {
                // ownRefNo comes from the caller, not from measure. It must be the same reference
                // the header row uses for the two rows to correspond.
                dr["own_RefNo"] = ownRefNo;
                dr["grt"] = measure.grt.qty;
                dr["grt_unit"] = measure.grt.unitCode;
                dr["nrt"] = measure.nrt.qty;
                dr["nrt_unit"] = measure.nrt.unitCode;
                dr["loa"] = measure.loa.qty;
                dr["loa_unit"] = measure.loa.unitCode;
                dr["dwt"] = measure.dwt.qty;
                dr["dwt_unit"] = measure.dwt.unitCode;
                dr["disp"] = measure.dispWeight.qty;
                dr["disp_unit"] = measure.dispWeight.unitCode;
                dr["beam"] = measure.beam.qty;
                dr["beam_unit"] = measure.beam.unitCode;
                dr["stdDraft"] = measure.stdDraft.qty;
                dr["stdDraft_unit"] = measure.stdDraft.unitCode;
                dr["capacity"] = measure.capacity.qty;
                dr["capacity_unit"] = measure.capacity.unitCode;
                dr["berthDraft"] = measure.berthDraft.qty;
                dr["berthDraft_unit"] = measure.berthDraft.unitCode;
                dr["afterBerth"] = measure.afterBerthDraft.qty;
                dr["afterBerth_unit"] = measure.afterBerthDraft.unitCode;
                dr["speed"] = measure.speed.qty;
                dr["speed_unit"] = measure.speed.unitCode;
                // The row count is tested again instead of kept in a variable. NewRow does not
                // attach the row, so at this point the table is still empty exactly when a new row
                // was built above.
                if (dt.Rows.Count == 0)
                    dt.Rows.Add(dr);

                bRes = true;
            }
            catch (Exception ex)
            {
                errMsg = ex.TargetSite + "\n" + ex.Source + "\n" + ex.Message;
                ToErrMsg = ex.Message;
                bRes = false;
            }

            return bRes;
        }

        /// <summary>
        /// Sets latest to false on every row the caller loaded. The caller therefore controls which
        /// earlier vessel applications are demoted through the rows it puts in dt. An empty table
        /// does nothing and returns true.
        /// </summary>
        public bool Apply_PrevVsl(ref DataTable dt)
        {
            try
            {
                foreach (DataRow dr in dt.Rows)
                 dr["latest"] = false;
            }
            catch (Exception ex)
            {
                // This catch leaves out Source and does not set ToErrMsg.
                errMsg = ex.TargetSite + "\n" + ex.Message;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Upserts one partner row of the given type letter for ownRefNo. A blank code means no
        /// partner of this type was sent: the method returns true, adds nothing and leaves any
        /// existing row of that type unchanged. Otherwise the first row matching both type and
        /// own_RefNo is overwritten, or a new row is created carrying those two key columns.
        /// </summary>
        private bool SetPartner(ref Partner partner, ref DataTable dt, string ownRefNo, string sType)
        {
            bool bRes = false;

            try
            {
                // The code is trimmed before the comparison, so a code of spaces counts as blank.
                // A null code makes Trim throw, and the catch turns that into a false return.
                if (partner.code.Trim() == "") return true;

                DataRow dr = null;
                // The filter is a DataTable expression evaluated over the rows already in memory,
                // not a database query. sType and ownRefNo are placed inside single quotes. When
                // several rows match, only the first is updated.
                DataRow[] partRow = dt.Select("type='" + sType + "' AND own_RefNo = '" + ownRefNo + "'");

                if (partRow.Length == 0)
                {
                    dr = dt.NewRow();
                    dr["own_RefNo"] = ownRefNo;
                    dr["type"] = sType;
                }
                else
                {
                    dr = partRow[0];
                }

                // The partner's columns are overwritten in full every time, so a field sent empty
                // replaces a stored value.
                dr["code"] = partner.code;
                dr["name"] = partner.name;
                dr["add1"] = partner.addr1;
                dr["add2"] = partner.addr2;
                dr["add3"] = partner.addr3;
                dr["add4"] = partner.addr4;
                dr["telNo"] = partner.tel;
                dr["faxNo"] = partner.fax;
                // authCode takes the partner's customCode.
                dr["authCode"] = partner.customCode;

                // partRow.Length is checked again to tell whether dr was built here, because only
                // a new row still needs to be added.
                if (partRow.Length == 0)
                    dt.Rows.Add(dr);

                bRes = true;
            }
            catch (Exception ex)
            {
                errMsg = ex.TargetSite + "\n" + ex.Source + "\n" + ex.Message;
                ToErrMsg = ex.Message;
                bRes = false;
            }

            return bRes;
        }

        /// <summary>
        /// Writes up to three partner rows for a vessel application through SetPartner: vslInfo.sa
        /// with type S, psa with A and shipOwner with O. The first failing role stops the chain
        /// with false. Roles written before that failure stay in dt, so a partial set can be left
        /// behind.
        /// </summary>
        public bool Apply_Vsl_Partner(ref ApplyVessel app, ref DataTable dt, string ownRefNo)
        {
            bool bRes = false;

            // set Ship Agent (sa)
            try
            {
                // The partner rows are keyed by the ownRefNo passed in, not by anything read from
                // app. The caller must pass the reference used for the header to keep them
                // together.
                if (!SetPartner(ref app.vslInfo.sa, ref dt, ownRefNo, "S")) return bRes;
                // set Port Stevedore Agent (psa)
                if (!SetPartner(ref app.vslInfo.psa, ref dt, ownRefNo, "A")) return bRes;
                // set Ship Owner (owner)
                if (!SetPartner(ref app.vslInfo.shipOwner, ref dt, ownRefNo, "O")) return bRes;

                bRes = true;
            }
            catch (Exception ex)
            {
                errMsg = ex.TargetSite + "\n" + ex.Source + "\n" + ex.Message;
                ToErrMsg = ex.Message;
                bRes = false;
            }

            return bRes;
        }

        // SetTable for Apply_SCN
        public bool Apply_SCN(ref ApplySCN app, ref DataTable dt, string ownRefNo)
        {
            // Fills the single SCN application row for ownRefNo and creates it with date_add when
            // the table is empty. Unlike Apply_Vsl_Hdr it sends no SQL. It sets latest to true on
            // every call, whether the row is new or existing.
            bool bRes = false;

            DataRow dr = null;
            if (dt.Rows.Count == 0)
            {
                dr = dt.NewRow();
                // date_add is set only on creation, as in the vessel header.
                dr["date_add"] = DateTime.Now;
            }
            else dr = dt.Rows[0];

            try
            {
                dr["own_RefNo"] = ownRefNo;
                dr["from_id"] = app.sender.fromID;
                dr["roc_no"] = app.auth.rocNo;
                dr["user_id"] = app.auth.userId;
                dr["refNo"] = app.auth.refNo;
                dr["snrf"] = app.sender.snrf;
                // apply_on and approve_on are converted only when their strings are non-empty.
                // Otherwise the column keeps its previous value.
                if (app.auth.applyDate != "") dr["apply_on"] = Utility.ConvertStrToDateTime(app.auth.applyDate);
                dr["apply_status"] = app.appHeader.apply_status;
                dr["apply_remark"] = app.appHeader.apply_remark;
                dr["approve_by"] = app.appHeader.approve_by;
                if (app.appHeader.approve_on != "")
                    dr["approve_on"] = Utility.ConvertStrToDateTime(app.appHeader.approve_on);
                dr["approve_status"] = app.appHeader.approve_status;
                dr["approve_remark"] = app.appHeader.approve_remark;
                dr["from_glex"] = app.appHeader.bFromGLEX;
                // scn_no and internal_scn are both rewritten on every save, so a number assigned
                // later replaces an earlier one on the existing row.
                dr["scn_no"] = app.scnInfo.scnNo;
                dr["internal_scn"] = app.scnInfo.intScnNo;
                dr["int_sa_code"] = app.scnInfo.sa.code;
                dr["cust_agent_code"] = app.scnInfo.sa.customCode;
                // This first write of acc_holder_code, taken from the ship agent, is replaced
                // further down by appHeader.acc_holder.
                dr["acc_holder_code"] = app.scnInfo.sa.acctHolderCode;
                dr["station"] = app.scnInfo.customStation;
                dr["arrival_port"] = app.scnInfo.arrivalPort;
                dr["last_call"] = app.scnInfo.lastPort;
                dr["next_call"] = app.scnInfo.nextPort;
                dr["final_call"] = app.scnInfo.finalPort;
                dr["reg_port"] = app.scnInfo.regPort;
                dr["entry_point"] = app.scnInfo.entryPoint;
                dr["load_remark"] = app.scnInfo.loadRemark;
                dr["disc_remark"] = app.scnInfo.discRemark;
                // The voyage number is read from the vessel data nested inside scnInfo.
                dr["voy_no"] = app.scnInfo.vslInfo.voyageNo;
                dr["dg_on_board"] = app.scnInfo.dgOnBoard;
                dr["applicant"] = app.applicant.name;
                dr["applicant_phone"] = app.applicant.phone;
                dr["applicant_ic"] = app.applicant.ic;
                dr["e_doc"] = app.appHeader.eDoc;
                // Only the qty part of each declared weight is stored. The unit codes of discDwt,
                // discMwt, loadDwt and loadMwt are not written to this row.
                dr["disc_dwt"] = app.scnInfo.discDwt.qty;
                dr["disc_mwt"] = app.scnInfo.discMwt.qty;
                dr["load_dwt"] = app.scnInfo.loadDwt.qty;
                dr["load_mwt"] = app.scnInfo.loadMwt.qty;
                // This second assignment decides the stored acc_holder_code. Whatever
                // appHeader.acc_holder holds, including an empty string, overwrites the ship
                // agent's value written earlier.
                dr["acc_holder_code"] = app.appHeader.acc_holder;

                // cancel needs both conditions: apply_status "X" and approve_status "A". For
                // example, status X with an empty approve_status still gives false, whereas
                // Apply_Vsl_Hdr would set true for X alone.
                if (app.appHeader.apply_status == "X" && app.appHeader.approve_status == "A") dr["cancel"] = true;
                else dr["cancel"] = false;

                // latest is set to true on every save, including updates of an existing row.
                // Demoting older SCN rows is a separate step, done with Apply_PrevSCN.
                dr["latest"] = true;
                // The entry user comes from Profile.GUserID, not from the application's auth
                // block, while user_id above keeps the applicant's id.
                dr["entry_id"] = Profile.GUserID;   // record who used the system
                dr["date_update"] = DateTime.Now;   // record who used the system
                if (dt.Rows.Count == 0)
                    dt.Rows.Add(dr);

                bRes = true;

            }
            catch (Exception ex)
            {
                errMsg = ex.TargetSite + "\n" + ex.Source + "\n" + ex.Message;
                ToErrMsg = ex.Message;
                bRes = false;
            }

            return bRes;
        }

        /// <summary>
        /// Upserts one cargo row per entry in app.scnInfo.cargo, matched on own_refNo and
        /// cargo_code. Rows already in dt whose code is not in the list are left as they are;
        /// nothing is deleted. If the list holds a code twice, the second entry finds the row added
        /// by the first and overwrites it, leaving one row.
        /// </summary>
        public bool Apply_SCN_Cargo(ref ApplySCN app, ref DataTable dt, string ownRefNo)
        {
            bool bRes = false;

            try
            {
                DataRow dr = null;
                DataRow[] drRow;
                foreach (CargoInfo cgInfo in app.scnInfo.cargo)
                {
                    // Select searches the current rows, which include rows added earlier in this
                    // loop. The reference and the cargo code are quoted into the filter text.
                    drRow = dt.Select("own_refNo='" + ownRefNo + "' AND cargo_code = '" + cgInfo.s_cargo_code + "'");
                    if (drRow.Length > 0)
                        dr = drRow[0];
                    else
                    {
                        dr = dt.NewRow();
                        dr["own_refNo"] = ownRefNo;
                        dr["cargo_code"] = cgInfo.s_cargo_code;
                    }

                    // Every descriptive and quantity column is overwritten, so values not sent in
                    // this message replace stored ones.
                    dr["cargo_type"] = cgInfo.s_cargo_type;
                    dr["cargo_desc"] = cgInfo.s_cargo_desc;
                    dr["cargo_remark"] = cgInfo.s_cargo_remark;
                    dr["decl_disc_dwt"] = cgInfo.d_disc_dwt;
                    dr["decl_disc_mwt"] = cgInfo.d_disc_mwt;
                    dr["decl_disc_45"] = cgInfo.d_disc_45;
                    dr["decl_load_dwt"] = cgInfo.d_load_dwt;
                    dr["decl_load_mwt"] = cgInfo.d_load_mwt;
                    dr["decl_load_45"] = cgInfo.d_load_45;
                    // is_dg stores b_is_dg as given, and dg_code stores s_dg_code next to it.
                    dr["is_dg"] = cgInfo.b_is_dg;
                    dr["dg_code"] = cgInfo.s_dg_code;
                    dr["disc_owner"] = cgInfo.s_disc_owner;
                    dr["load_owner"] = cgInfo.s_load_owner;
                    dr["rgo_type_code"] = cgInfo.rgo_type_code;

                    // drRow is the lookup for this iteration, so a zero length means dr was built
                    // above and must still be attached.
                    if (drRow.Length == 0) dt.Rows.Add(dr);
                }

                bRes = true;
            }
            catch (Exception ex)
            {
                errMsg = ex.TargetSite + "\n" + ex.Source + "\n" + ex.Message;
                ToErrMsg = ex.Message;
                bRes = false;
            }

            return bRes;
        }

        // SetTable for Apply_SCN_Partner
        public bool Apply_Scn_Partner(ref ApplySCN app, ref DataTable dt, string ownRefNo)
        {
            // Writes the SCN partner rows through SetPartner. The letters differ from
            // Apply_Vsl_Partner: sa is stored with A and psa with S, then owner with O and
            // charterer with C. Each call returns early with false on the first role that fails,
            // leaving the earlier roles written.
            bool bRes = false;

            // set Ship Agent (sa)
            try
            {
                if (!SetPartner(ref app.sa, ref dt, ownRefNo, "A")) return bRes;

                // set Port Stevedore Agent (psa)
                if (!SetPartner(ref app.psa, ref dt, ownRefNo, "S")) return bRes;

                // set Ship Owner (owner)
                if (!SetPartner(ref app.owner, ref dt, ownRefNo, "O")) return bRes;

                // set Charterer (charterer)
                if (!SetPartner(ref app.charterer, ref dt, ownRefNo, "C")) return bRes;

                // The sa2 partner, with type T, is written only when apply_status is "S". For any
                // other status no T row is added, and an existing T row stays as it was.
                if (app.appHeader.apply_status == "S")
                {
                    // set Tugboat Owner (Tugboat Agency) 
                    if (!SetPartner(ref app.sa2, ref dt, ownRefNo, "T")) return bRes;
                }
                // True is reached only when every role, including the conditional T role,
                // succeeded or was skipped for a blank code.
                bRes = true;
            }
            catch (Exception ex)
            {
                errMsg = ex.TargetSite + "\n" + ex.Source + "\n" + ex.Message;
                ToErrMsg = ex.Message;
                bRes = false;
            }

            return bRes;
        }

        /// <summary>
        /// Upserts one row per port operator in portLst for ownRefNo, matched on the port_operator
        /// code. Operators missing from the list keep their existing rows. Time values are assigned
        /// as the raw strings, not through ConvertStrToDateTime as most other dates in this class
        /// are.
        /// </summary>
        public bool Apply_Scn_PortOprt(ref PortOprtLst portLst, ref DataTable dt, string ownRefNo)
        {
            bool bRes = false;

            try
            {
                DataRow dr = null;
                DataRow[] drRow;
                // portLst is walked by index through Count and Item(i). The other list types in
                // this class are read the same way.
                for (int i = 0; i < portLst.Count; i++)
                {
                    PortOprtInfo op = portLst.Item(i);

                    // The operator code is the lookup key together with own_RefNo, so changing an
                    // operator's code creates a second row instead of renaming the first.
                    drRow = dt.Select("port_operator = '" + op.portOprtCode + "' AND own_RefNo = '" + ownRefNo + "'");
                    if (drRow.Length > 0)
                        dr = drRow[0];
                    else
                    {
                        dr = dt.NewRow();
                        dr["own_RefNo"] = ownRefNo;
                        dr["port_operator"] = op.portOprtCode;
                    }

                    // tugboat_code is overwritten on every call, even for an existing row.
                    dr["tugboat_code"] = op.tugboatCode;
                    // An empty eta or etd keeps the stored value, while an empty ata, alongside or
                    // atd clears the column to DBNull. For example, resending an operator with eta
                    // "" and ata "" keeps the stored eta but erases the stored ata.
                    if (op.eta != "") dr["eta"] = op.eta;
                    if (op.etd != "") dr["etd"] = op.etd;
                    if (op.ata != "") dr["ata"] = op.ata;
                    else dr["ata"] = DBNull.Value;
                    if (op.alongside != "") dr["along_site"] = op.alongside;
                    else dr["along_site"] = DBNull.Value;
                    if (op.atd != "") dr["atd"] = op.atd;
                    else dr["atd"] = DBNull.Value;
                    // berth_no is copied as given, with no empty check, so an empty string
                    // replaces a stored berth.
                    dr["berth_no"] = op.berthNo;

                    // As in the cargo loop, drRow.Length tells whether this iteration built the
                    // row.
                    if (drRow.Length == 0) dt.Rows.Add(dr);
                }

                bRes = true;
            }
            catch (Exception ex)
            {
                errMsg = ex.TargetSite + "\n" + ex.Source + "\n" + ex.Message;
                ToErrMsg = ex.Message;
                bRes = false;
            }

            return bRes;
        }

        /// <summary>
        /// Builds the SCN's vessel row from three inputs: vslInfo for identity and registration,
        /// scnInfo for the three tugboat ids, and measure for ten quantity and unit pairs. speed is
        /// not written here, unlike in Apply_Vsl_Measure. Row 0 is reused when present.
        /// </summary>
        public bool Apply_Scn_Vsl(ref SCNInfo scnInfo, ref VesselInfo vslInfo, ref VesselMeasure measure, ref DataTable dt, string ownRefNo)
        {
            bool bRes = false;
            DataRow dr = null;
            if (dt.Rows.Count == 0)
                dr = dt.NewRow();
            else dr = dt.Rows[0];

            try
            {
                dr["own_RefNo"] = ownRefNo;

                dr["vsl_id"] = vslInfo.vslID;
                // reg_date is converted only when a date string is present.
                if (vslInfo.regDate != "")
                    dr["reg_date"] = Utility.ConvertStrToDateTime(vslInfo.regDate);
                dr["ship_class"] = vslInfo.shipClass;
                dr["ship_type"] = vslInfo.shipType;
                dr["ship_sub_type"] = vslInfo.shipSubType;
                // Only the conference and consortium codes are written here. The name columns set
                // by Apply_Vsl_Hdr have no counterpart in this method.
                dr["conference"] = vslInfo.conference.code;
                dr["consortium"] = vslInfo.consortium.code;
                dr["nationality"] = vslInfo.nationality;
                dr["ship_flag"] = vslInfo.shipFlag;
                dr["reg_port"] = vslInfo.regPort;
                dr["call_sign"] = vslInfo.callSign;
                dr["year_build"] = vslInfo.yearBuild;
                // The voyage number is written to the column voyno, while Apply_SCN uses voy_no
                // for the same value.
                dr["voyno"] = vslInfo.voyageNo;
                // The three tugboat ids are written one to a column, and empty strings overwrite
                // stored ids.
                dr["tugboat_id1"] = scnInfo.tugboat1;
                dr["tugboat_id2"] = scnInfo.tugboat2;
                dr["tugboat_id3"] = scnInfo.tugboat3;

                // The measurement block matches Apply_Vsl_Measure without the speed pair.
                dr["grt"] = measure.grt.qty;
                dr["grt_unit"] = measure.grt.unitCode;
                dr["nrt"] = measure.nrt.qty;
                dr["nrt_unit"] = measure.nrt.unitCode;
                dr["loa"] = measure.loa.qty;
                dr["loa_unit"] = measure.loa.unitCode;
                dr["dwt"] = measure.dwt.qty;
                dr["dwt_unit"] = measure.dwt.unitCode;
                dr["disp"] = measure.dispWeight.qty;
                dr["disp_unit"] = measure.dispWeight.unitCode;
                dr["beam"] = measure.beam.qty;
                dr["beam_unit"] = measure.beam.unitCode;
                dr["stdDraft"] = measure.stdDraft.qty;
                dr["stdDraft_unit"] = measure.stdDraft.unitCode;
                dr["capacity"] = measure.capacity.qty;
                dr["capacity_unit"] = measure.capacity.unitCode;
                dr["berthDraft"] = measure.berthDraft.qty;
                dr["berthDraft_unit"] = measure.berthDraft.unitCode;
                dr["afterBerth"] = measure.afterBerthDraft.qty;
                dr["afterBerth_unit"] = measure.afterBerthDraft.unitCode;
                // The count is checked again after the assignments. A new row is still detached at
                // this point, so the table is empty only in the creation case.
                if (dt.Rows.Count == 0)
                    dt.Rows.Add(dr);

                bRes = true;
            }
            catch (Exception ex)
            {
                errMsg = ex.TargetSite + "\n" + ex.Source + "\n" + ex.Message;
                ToErrMsg = ex.Message;
                bRes = false;
            }

            return bRes;
        }

        /// <summary>
        /// Clears latest on every loaded row, like Apply_PrevVsl. If it runs on the same table
        /// after Apply_SCN has written its row, that new row's flag is cleared as well, so the
        /// demotion has to come before the write.
        /// </summary>
        public bool Apply_PrevSCN(ref DataTable dt)
        {
            try
            {
                foreach (DataRow dr in dt.Rows)
                    dr["latest"] = false;
            }
            catch (Exception ex)
            {
                // Like Apply_PrevVsl, this catch has no Source and does not set ToErrMsg.
                errMsg = ex.TargetSite + "\n" + ex.Message;
                return false;
            }

            return true;
        }

        // SetTable for Apply_SCN_Cargo_Dtls
        public bool Apply_SCN_Cargo_Dtls(ref ApplySCN app, ref DataTable dt, string ownRefNo)
        {
            // Upserts detail rows keyed by own_refNo, cargo_code and rgo_type_code, so one cargo
            // code can have several rows, one per rgo_type_code. Each row also gets the SCN
            // numbers and the load_m3 and disc_m3 quantities, which the plain cargo rows lack.
            bool bRes = false;

            try
            {
                DataRow dr = null;
                DataRow[] drRow;
                foreach (CargoDtlsInfo cgInfo in app.scnInfo.c_dtls)
                {
                    // The three key values are quoted into the in-memory filter. A new combination
                    // adds a row, and existing combinations not in c_dtls stay.
                    drRow = dt.Select("own_refNo='" + ownRefNo + "' AND cargo_code = '" + cgInfo.s_cargo_code + "' AND rgo_type_code = '" + cgInfo.rgo_type_code + "'");
                    if (drRow.Length > 0)
                        dr = drRow[0];
                    else
                    {
                        dr = dt.NewRow();
                        dr["own_refNo"] = ownRefNo;
                        dr["cargo_code"] = cgInfo.s_cargo_code;
                        // rgo_type_code is written only on creation because it is part of the
                        // lookup key.
                        dr["rgo_type_code"] = cgInfo.rgo_type_code;
                    }

                    // The SCN numbers are rewritten on every call, so a changed internal_scn
                    // reaches existing detail rows too.
                    dr["internal_scn"] = app.scnInfo.intScnNo;
                    dr["scn_no"] = app.scnInfo.scnNo;
                    dr["cargo_type"] = cgInfo.s_cargo_type;
                    dr["cargo_desc"] = cgInfo.s_cargo_desc;
                    dr["cargo_remark"] = cgInfo.s_cargo_remark;
                    dr["decl_disc_dwt"] = cgInfo.d_disc_dwt;
                    dr["decl_disc_mwt"] = cgInfo.d_disc_mwt;
                    dr["decl_disc_45"] = cgInfo.d_disc_45;
                    dr["decl_load_dwt"] = cgInfo.d_load_dwt;
                    dr["decl_load_mwt"] = cgInfo.d_load_mwt;
                    dr["decl_load_45"] = cgInfo.d_load_45;
                    // The m3 quantities are stored here but not in the master copy written by
                    // Master_SCN_Cargo_Dtls.
                    dr["load_m3"] = cgInfo.d_load_m3;
                    dr["disc_m3"] = cgInfo.d_disc_m3;

                    // Only rows built in this iteration are attached. Rows found through Select
                    // are already in the table.
                    if (drRow.Length == 0) dt.Rows.Add(dr);
                }

                bRes = true;
            }
            catch (Exception ex)
            {
                errMsg = ex.TargetSite + "\n" + ex.Source + "\n" + ex.Message;
                ToErrMsg = ex.Message;
                bRes = false;
            }

            return bRes;
        }

        // Set Gatepass Container In/Out
        public bool Apply_Gatepass_Hdr(ref ApplyGatepass appGatePass, ref DataTable dt)
        {
            // Fills the single gatepass header row. Unlike the vessel and SCN headers it sets no
            // date_add, latest or cancel column, and its catch does not fill ToErrMsg.
            bool bRes = false;
            DataRow dr = null;
            if (dt.Rows.Count == 0)
                dr = dt.NewRow();
            else dr = dt.Rows[0];

            try
            {
                // The key own_refNo comes from the document header, not from a parameter as in the
                // item methods.
                dr["own_refNo"] = appGatePass.appHeader.own_refNo;
                dr["from_id"] = appGatePass.senderInfo.fromID;
                dr["roc_no"] = appGatePass.authInfo.rocNo;
                dr["user_id"] = appGatePass.authInfo.userId;
                dr["refNo"] = appGatePass.authInfo.refNo;
                dr["snrf"] = appGatePass.senderInfo.snrf;
                if (appGatePass.authInfo.applyDate != "") dr["apply_on"] = Utility.ConvertStrToDateTime(appGatePass.authInfo.applyDate);
                dr["apply_status"] = appGatePass.appHeader.apply_status;
                dr["apply_remark"] = appGatePass.appHeader.apply_remark;
                dr["approve_by"] = appGatePass.appHeader.approve_by;
                if (appGatePass.appHeader.approve_on != "")
                    dr["approve_on"] = Utility.ConvertStrToDateTime(appGatePass.appHeader.approve_on);
                dr["approve_status"] = appGatePass.appHeader.approve_status;
                dr["approve_remark"] = appGatePass.appHeader.approve_remark;
                // note takes the header's free-text note, and gp_type and in_out take the gatepass
                // type codes as given.
                dr["note"] = appGatePass.appHeader.note;
                dr["gp_type"] = appGatePass.gp_type;
                dr["in_out"] = appGatePass.s_inOut;
                // in_out_on, and expiry_on below, follow the usual date rule: an empty string
                // leaves the column unchanged.
                if (appGatePass.s_inOutOn != "") dr["in_out_on"] = Utility.ConvertStrToDateTime(appGatePass.s_inOutOn);
                dr["cont_remark"] = appGatePass.s_remark;
                // The haulier block writes code, name, both trailers, driver and driver IC. All of
                // them overwrite stored values even when empty.
                dr["haulier"] = appGatePass.haulierInfo.Code;
                dr["haulier_name"] = appGatePass.haulierInfo.Name;
                dr["trailer_1"] = appGatePass.haulierInfo.Trailer_1;
                dr["trailer_2"] = appGatePass.haulierInfo.Trailer_2;
                dr["driver"] = appGatePass.haulierInfo.Driver;
                dr["driverIC"] = appGatePass.haulierInfo.DriverIC;
                if (appGatePass.expiry_on != "") dr["expiry_on"] = Utility.ConvertStrToDateTime(appGatePass.expiry_on);
                dr["yard_location"] = appGatePass.Yard_loc;
                dr["cont_status"] = appGatePass.contInfo.s_status;
                // The box operator and container agent are each stored as a code and name pair.
                dr["boxOperator"] = appGatePass.contInfo.boxOperator.code;
                dr["boxOperator_name"] = appGatePass.contInfo.boxOperator.name;
                dr["ContAgent"] = appGatePass.contInfo.containerAgent.code;
                dr["ContAgent_name"] = appGatePass.contInfo.containerAgent.name;
                // smk_regNo and ref_iid come from smkInfo. The same two values appear as custregno
                // and iid_refno in Cont_GatePass.
                dr["smk_regNo"] = appGatePass.smkInfo.s_regNo;
                dr["ref_iid"] = appGatePass.smkInfo.s_iid;
                dr["scn_no"] = appGatePass.scnInfo.scnNo;
                dr["applicant_co"] = appGatePass.applicant.company;
                dr["applicant_name"] = appGatePass.applicant.name;
                dr["applicant_ic"] = appGatePass.applicant.ic;
                dr["applicant_phone"] = appGatePass.applicant.phone;
                dr["eir_no"] = appGatePass.s_eirNo;
                dr["cont_no"] = appGatePass.contInfo.s_contNo;
                dr["cont_type"] = appGatePass.contInfo.s_type;
                dr["cont_size"] = appGatePass.contInfo.s_size;
                // The container weight keeps both its quantity and its unit code.
                dr["cont_weight"] = appGatePass.contInfo.weight.qty;
                dr["cont_weight_unit"] = appGatePass.contInfo.weight.unitCode;
                dr["cont_seal"] = appGatePass.contInfo.s_sealNo;
                dr["e_doc"] = appGatePass.appHeader.eDoc;
                dr["from_glex"] = appGatePass.appHeader.bFromGLEX;

                // A new row is added only after the last column is set, so a failure above leaves
                // the table with no new row.
                if (dt.Rows.Count == 0) dt.Rows.Add(dr);

                bRes = true;
            }
            catch (Exception ex)
            {
                errMsg = ex.TargetSite + "\n" + ex.Source + "\n" + ex.Message;
                bRes = false;
            }

            return bRes;
        }

        // Set Gatepass Container In/Out Cont Parts
        public bool Apply_Gatepass_Itm(ref ContPartStatusLst contStatusLst, ref DataTable dt, string ownRefNo)
        {
            // Replaces the container part status rows for ownRefNo. Every loaded row is first
            // marked for deletion, then one new row per entry in contStatusLst is added. An empty
            // list leaves only the deletions.
            bool bRes = false;

            try
            {
                // empty old status records 1st
                for (int x = 0; x < dt.Rows.Count; x++) dt.Rows[x].Delete();

                // Rows loaded from the database are only flagged Deleted by the loop above and
                // stay in the collection. The new rows are appended beside them, and saving the
                // table's changes removes the old set and inserts this one.
                for (int i = 0; i < contStatusLst.Count; i++)
                {
                    ContPartStatus cp = contStatusLst.Item(i);
                    // Each entry gets a brand-new row. Nothing is matched, so identical entries in
                    // the list produce identical rows.
                    DataRow dr = dt.NewRow();

                    dr["own_RefNo"] = ownRefNo;
                    // The view code, part code and status code are stored as given, with no check
                    // against any code table.
                    dr["cont_view_code"] = cp.s_viewCode;
                    dr["cont_part_code"] = cp.s_partCode;
                    dr["cont_part_status"] = cp.s_statusCode;
                    dt.Rows.Add(dr);
                }
                bRes = true;

            }
            catch (Exception ex)
            {
                errMsg = ex.TargetSite + "\n" + ex.Source + "\n" + ex.Message;
                bRes = false;
            }

            return bRes;
        }

        // Set Inspection Request Hdr
        public bool Apply_ContInspection_Hdr(ref ApplyContInspection app, ref DataTable dt)
        {
            // Header row for a container inspection request. Note and Reason are written with
            // capital letters. DataTable resolves a column name case-sensitively first and
            // case-insensitively second, so they reach a lower-case column when the table has only
            // one column of that name.
            bool bRes = false;
            DataRow dr = null;
            if (dt.Rows.Count == 0)
                dr = dt.NewRow();
            else dr = dt.Rows[0];

            try
            {
                dr["own_refNo"] = app.appHeader.own_refNo;
                dr["from_id"] = app.senderInfo.fromID;
                dr["roc_no"] = app.authInfo.rocNo;
                dr["user_id"] = app.authInfo.userId;
                dr["refNo"] = app.authInfo.refNo;
                dr["snrf"] = app.senderInfo.snrf;
                if (app.authInfo.applyDate != "") dr["apply_on"] = Utility.ConvertStrToDateTime(app.authInfo.applyDate);
                dr["apply_status"] = app.appHeader.apply_status;
                dr["apply_remark"] = app.appHeader.apply_remark;
                dr["approve_by"] = app.appHeader.approve_by;
                if (app.appHeader.approve_on != "")
                    dr["approve_on"] = Utility.ConvertStrToDateTime(app.appHeader.approve_on);
                dr["approve_status"] = app.appHeader.approve_status;
                dr["approve_remark"] = app.appHeader.approve_remark;
                // Note and Reason come from the header, while each inspection kind's detail method
                // also writes its own Reason from its sub-object.
                dr["Note"] = app.appHeader.note;
                dr["Reason"] = app.appHeader.Reason;
                // sa takes only the ship agent's code, and scn takes scnNo from the nested scn
                // object.
                dr["sa"] = app.sa.code;
                // req_type here is the request as a whole. Each container row in
                // Apply_ContInspection_Itm carries its own req_type.
                dr["req_type"] = app.Req_Type;
                dr["scn"] = app.scn.scnNo;
                dr["applicant_co"] = app.applicant.company;
                dr["applicant_name"] = app.applicant.name;
                dr["applicant_phone"] = app.applicant.phone;
                dr["from_glex"] = app.appHeader.bFromGLEX;
                dr["e_doc"] = app.appHeader.eDoc;

                // Added only in the creation case, and only after every column above was set.
                if (dt.Rows.Count == 0)
                    dt.Rows.Add(dr);

                bRes = true;

            }
            catch (Exception ex)
            {
                errMsg = ex.TargetSite + "\n" + ex.Source + "\n" + ex.Message;
                bRes = false;
            }

            return bRes;
        }

        // Set Container inspection Itm
        public bool Apply_ContInspection_Itm(ref ContainerInfoLst contLst, ref DataTable dt, string ownRefNo)
        {
            // Rebuilds the container list of an inspection request for ownRefNo. Old rows are
            // flagged for deletion, then one row is added per container with its number, request
            // type and registration number.
            bool bRes = false;

            try
            {
                // empty old records 1st
                for (int x = 0; x < dt.Rows.Count; x++) dt.Rows[x].Delete();

                for (int i = 0; i < contLst.Count; i++)
                {
                    ContainerInfo cp = contLst.Item(i);
                    DataRow dr = dt.NewRow();

                    dr["own_RefNo"] = ownRefNo;
                    dr["cont_no"] = cp.s_contNo;
                    dr["req_type"] = cp.s_req_type;
                    dr["RegNo"] = cp.s_RegNo;
                    // RegOn is converted only when s_RegOn is non-empty. Otherwise the new row
                    // keeps the column default.
                    if (cp.s_RegOn != "") dr["RegOn"] = Utility.ConvertStrToDateTime(cp.s_RegOn);
                    dt.Rows.Add(dr);
                }
                bRes = true;

            }
            catch (Exception ex)
            {
                errMsg = ex.TargetSite + "\n" + ex.Source + "\n" + ex.Message;
                bRes = false;
            }

            return bRes;
        }

        // Set Inspection - Open Box Itm
        public bool Apply_ContInspection_Open(ref ApplyContInspection app, ref DataTable dt, string ownRefNo)
        {
            // Detail row for the open-box kind of inspection, with the cargo owner and reason from
            // app.Open. The Pretrip, Fumigation, Transfer and Weight methods below use the same
            // single-row shape, each reading its own sub-object of app.
            bool bRes = false;
            DataRow dr = null;
            if (dt.Rows.Count == 0)
                dr = dt.NewRow();
            else dr = dt.Rows[0];

            try
            {
                // own_RefNo is rewritten on every call, so the detail row follows whatever
                // reference the caller passes.
                dr["own_RefNo"] = ownRefNo;
                dr["cargo_owner"] = app.Open.s_Cargo_Owner;
                dr["Reason"] = app.Open.Reason;

                if (dt.Rows.Count == 0)
                    dt.Rows.Add(dr);

                bRes = true;

            }
            catch (Exception ex)
            {
                errMsg = ex.TargetSite + "\n" + ex.Source + "\n" + ex.Message;
                bRes = false;
            }

            return bRes;
        }

        // Set Inspection - Pretrip Itm
        public bool Apply_ContInspection_Pretrip(ref ApplyContInspection app, ref DataTable dt, string ownRefNo)
        {
            // Single detail row for the pretrip kind, read from app.Pretrip.
            bool bRes = false;

            DataRow dr = null;
            if (dt.Rows.Count == 0)
                dr = dt.NewRow();
            else dr = dt.Rows[0];

            try
            {
                dr["own_RefNo"] = ownRefNo;
                // Request_fr and Request_to are each converted only when their string is present,
                // so one end of the range can be updated without the other.
                if (app.Pretrip.s_requestFrDate != "") dr["Request_fr"] = Utility.ConvertStrToDateTime(app.Pretrip.s_requestFrDate);
                if (app.Pretrip.s_requestToDate != "") dr["Request_to"] = Utility.ConvertStrToDateTime(app.Pretrip.s_requestToDate);
                dr["Haulier"] = app.Pretrip.Haulier;
                // Temperature takes i_tempSetting unchanged and Temperature_type takes s_tempType.
                dr["Temperature"] = app.Pretrip.i_tempSetting;
                dr["Temperature_type"] = app.Pretrip.s_tempType;
                dr["Reason"] = app.Pretrip.Reason;

                if (dt.Rows.Count == 0)
                    dt.Rows.Add(dr);

                bRes = true;

            }
            catch (Exception ex)
            {
                errMsg = ex.TargetSite + "\n" + ex.Source + "\n" + ex.Message;
                bRes = false;
            }

            return bRes;
        }

        // Set Inspection - Fumigation Itm
        public bool Apply_ContInspection_Fumigation(ref ApplyContInspection app, ref DataTable dt, string ownRefNo)
        {
            // Single detail row for fumigation: who asked, who fumigated, where, when and under
            // which reference, taken from app.Fumigation.
            bool bRes = false;

            DataRow dr = null;
            if (dt.Rows.Count == 0)
                dr = dt.NewRow();
            else dr = dt.Rows[0];

            try
            {
                dr["own_RefNo"] = ownRefNo;
                dr["cargo_owner"] = app.Fumigation.s_Cargo_Owner;
                dr["request_by"] = app.Fumigation.s_Requested_By;
                dr["fumigate_by"] = app.Fumigation.s_Fumigated_By;
                // fumigate_on is converted only when a date string is present. The other
                // fumigation fields are overwritten even when empty.
                if (app.Fumigation.s_Fumigate_On != "") dr["fumigate_on"] = Utility.ConvertStrToDateTime(app.Fumigation.s_Fumigate_On);
                dr["fumigate_at"] = app.Fumigation.s_Fumigate_At;
                dr["ref_no"] = app.Fumigation.s_Fumigate_refNo;
                dr["Reason"] = app.Fumigation.Reason;

                if (dt.Rows.Count == 0)
                    dt.Rows.Add(dr);

                bRes = true;

            }
            catch (Exception ex)
            {
                errMsg = ex.TargetSite + "\n" + ex.Source + "\n" + ex.Message;
                bRes = false;
            }

            return bRes;
        }

        // Set Inspection - Transfer Itm
        public bool Apply_ContInspection_Transfer(ref ApplyContInspection app, ref DataTable dt, string ownRefNo)
        {
            // Single detail row for a yard transfer. It stores the source and target yards from
            // app.Transfer.
            bool bRes = false;

            DataRow dr = null;
            if (dt.Rows.Count == 0)
                dr = dt.NewRow();
            else dr = dt.Rows[0];

            try
            {
                dr["own_RefNo"] = ownRefNo;
                dr["fr_yard"] = app.Transfer.s_frYard;
                dr["to_yard"] = app.Transfer.s_toYard;
                dr["Reason"] = app.Transfer.Reason;

                if (dt.Rows.Count == 0)
                    dt.Rows.Add(dr);

                bRes = true;

            }
            catch (Exception ex)
            {
                errMsg = ex.TargetSite + "\n" + ex.Source + "\n" + ex.Message;
                bRes = false;
            }

            return bRes;
        }

        // Set Inspection - Weight Itm
        public bool Apply_ContInspection_Weight(ref ApplyContInspection app, ref DataTable dt, string ownRefNo)
        {
            // Single detail row for the weight kind. Only the export code from app.Weight.Export
            // and the reason are stored.
            bool bRes = false;

            DataRow dr = null;
            if (dt.Rows.Count == 0)
                dr = dt.NewRow();
            else dr = dt.Rows[0];

            try
            {
                dr["own_RefNo"] = ownRefNo;
                dr["Export_Code"] = app.Weight.Export.s_code;
                dr["Reason"] = app.Weight.Reason;

                if (dt.Rows.Count == 0)
                    dt.Rows.Add(dr);

                bRes = true;

            }
            catch (Exception ex)
            {
                errMsg = ex.TargetSite + "\n" + ex.Source + "\n" + ex.Message;
                bRes = false;
            }

            return bRes;
        }

        // set master table from SCN

        public bool Master_SCN(ref ApplySCN app, ref DataTable dt)
        {
            // Writes the SCN master row from an application: identifiers, vessel data, ports,
            // remarks, the four declared weight quantities and, when known, berth data. Every
            // field, including scn_no and internal_scn, is overwritten on each call; none is
            // limited to creation.
            bool bRes = false;

            DataRow dr = null;
            if (dt.Rows.Count == 0)
                dr = dt.NewRow();
            else dr = dt.Rows[0];

            try
            {
                dr["scn_no"] = app.scnInfo.scnNo;
                dr["internal_scn"] = app.scnInfo.intScnNo;
                // The vessel columns read from app.scnInfo.vslInfo, the copy nested in the SCN,
                // not from any separate vessel application.
                dr["vsl_id"] = app.scnInfo.vslInfo.vslID;
                dr["vsl_name"] = app.scnInfo.vslInfo.vslName;
                // tugboat1 is stored in the column tugboat_id, while the second and third go to
                // tugboat_id2 and tugboat_id3.
                dr["tugboat_id"] = app.scnInfo.tugboat1;
                dr["tugboat_id2"] = app.scnInfo.tugboat2;
                dr["tugboat_id3"] = app.scnInfo.tugboat3;
                dr["voy_no"] = app.scnInfo.vslInfo.voyageNo;
                dr["stevedore"] = app.scnInfo.stevedore;
                dr["tally_clerk"] = app.scnInfo.tallyClerk;
                // sa and ship_owner take only partner codes. The full partner details go to the
                // partner table through Master_SCN_Partner.
                dr["sa"] = app.sa.code;
                dr["ship_owner"] = app.owner.code;
                dr["conference"] = app.scnInfo.vslInfo.conference.code;
                dr["consortium"] = app.scnInfo.vslInfo.consortium.code;
                dr["ship_line"] = app.scnInfo.vslInfo.shipLine.code;
                // Measurements are stored as bare quantities with no unit columns. dispWeight goes
                // to displwt and stdDraft to draft.
                dr["dwt"] = app.scnInfo.vslInfo.vslMeasure.dwt.qty;
                dr["grt"] = app.scnInfo.vslInfo.vslMeasure.grt.qty;
                dr["nrt"] = app.scnInfo.vslInfo.vslMeasure.nrt.qty;
                dr["loa"] = app.scnInfo.vslInfo.vslMeasure.loa.qty;
                dr["displwt"] = app.scnInfo.vslInfo.vslMeasure.dispWeight.qty;
                dr["draft"] = app.scnInfo.vslInfo.vslMeasure.stdDraft.qty;
                dr["ship_flag"] = app.scnInfo.vslInfo.shipFlag;
                dr["station"] = app.scnInfo.customStation;
                dr["last_port"] = app.scnInfo.lastPort;
                dr["next_port"] = app.scnInfo.nextPort;
                dr["final_port"] = app.scnInfo.finalPort;
                dr["ship_class"] = app.scnInfo.vslInfo.shipClass;
                dr["ship_type"] = app.scnInfo.vslInfo.shipType;
                dr["ship_sub_type"] = app.scnInfo.vslInfo.shipSubType;
                dr["load_remark"] = app.scnInfo.loadRemark;
                dr["disc_remark"] = app.scnInfo.discRemark;
                dr["disc_dwt"] = app.scnInfo.discDwt.qty;
                dr["disc_mwt"] = app.scnInfo.discMwt.qty;
                dr["load_dwt"] = app.scnInfo.loadDwt.qty;
                dr["load_mwt"] = app.scnInfo.loadMwt.qty;
                // Only the first port operator supplies eta, etd, the expected berth and its
                // marks, and berth_no. With an empty list these columns keep their previous
                // values. The new PortOprtInfo created here is replaced by the first list item
                // when there is one.
                PortOprtInfo portInfo = new PortOprtInfo();
                if (app.scnInfo.portOprtLst.Count > 0)
                {
                    portInfo = app.scnInfo.portOprtLst.Item(0);
                    // eta and etd are copied as raw strings and only when non-empty, so an empty
                    // value keeps the stored time.
                    if (portInfo.eta != "") dr["eta"] = portInfo.eta;
                    if (portInfo.etd != "") dr["etd"] = portInfo.etd;
                    // The expected berth and its start and end marks are copied even when empty,
                    // unlike eta and etd.
                    dr["expected_berth"] = portInfo.ex_berth_no;
                    dr["expected_berth_mark_start"] = portInfo.ex_berth_mark_start;
                    dr["expected_berth_mark_end"] = portInfo.ex_berth_mark_end;
                    dr["berth_no"] = portInfo.berthNo;
                }

                // update_on is the current time, and update_by takes approve_by from the header,
                // so the master row records the approver, not the applicant.
                dr["update_on"] = DateTime.Now;
                dr["update_by"] = app.appHeader.approve_by;

                // The count is checked again to decide whether the detached new row still has to
                // be added.
                if (dt.Rows.Count == 0)
                    dt.Rows.Add(dr);

                bRes = true;
            }
            catch (Exception ex)
            {
                errMsg = ex.TargetSite + "\n" + ex.Source + "\n" + ex.Message;
                ToErrMsg = ex.Message;
                bRes = false;
            }

            return bRes;
        }

        /// <summary>
        /// Replaces the master cargo list for the SCN. Every loaded row is flagged for deletion,
        /// then one row per entry in app.scnInfo.cargo is added with the SCN number as key.
        /// Apply_SCN_Cargo merges into the application table, whereas here codes missing from the
        /// new list disappear.
        /// </summary>
        public bool Master_SCN_Cargo(ref ApplySCN app, ref DataTable dt)
        {
            bool bRes = false;

            try
            {
                foreach (DataRow dr1 in dt.Rows) dr1.Delete();

                // Each cargo entry becomes a new row, so a code listed twice produces two rows
                // here, unlike the upsert in Apply_SCN_Cargo.
                for (int i = 0; i < app.scnInfo.cargo.Count; i++)
                {
                    CargoInfo cgInfo = app.scnInfo.cargo.Item(i);
                    DataRow dr = dt.NewRow();

                    // scn_no is the only link to the master header. internal_scn is not written to
                    // these rows.
                    dr["scn_no"] = app.scnInfo.scnNo;
                    dr["cargo_code"] = cgInfo.s_cargo_code;
                    dr["cargo_type"] = cgInfo.s_cargo_type;
                    dr["cargo_desc"] = cgInfo.s_cargo_desc;
                    dr["cargo_remark"] = cgInfo.s_cargo_remark;
                    dr["dg_code"] = cgInfo.s_dg_code;
                    dr["load_owner"] = cgInfo.s_load_owner;
                    dr["disc_owner"] = cgInfo.s_disc_owner;
                    dr["decl_disc_dwt"] = cgInfo.d_disc_dwt;
                    dr["decl_disc_mwt"] = cgInfo.d_disc_mwt;
                    dr["decl_disc_45"] = cgInfo.d_disc_45;
                    dr["decl_load_dwt"] = cgInfo.d_load_dwt;
                    dr["decl_load_mwt"] = cgInfo.d_load_mwt;
                    dr["decl_load_45"] = cgInfo.d_load_45;
                    dr["is_dg"] = cgInfo.b_is_dg;
                    dr["rgo_type_code"] = cgInfo.rgo_type_code;

                    dt.Rows.Add(dr);
                }

                bRes = true;
            }
            catch (Exception ex)
            {
                errMsg = ex.TargetSite + "\n" + ex.Source + "\n" + ex.Message;
                ToErrMsg = ex.Message;
                bRes = false;
            }

            return bRes;
        }

        /// <summary>
        /// Replaces the master cargo detail rows in the same way: all loaded rows are flagged
        /// Deleted, then one row per c_dtls entry is added with scn_no, internal_scn, rgo_type_code
        /// and cargo_code. The m3 quantities are not written to this table.
        /// </summary>
        public bool Master_SCN_Cargo_Dtls(ref ApplySCN app, ref DataTable dt)
        {
            bool bRes = false;

            try
            {
                foreach (DataRow dr1 in dt.Rows) dr1.Delete();

                // c_dtls is enumerated with foreach, while the cargo list above is walked by
                // index. Both visit every entry in order.
                foreach (CargoDtlsInfo cgInfo in app.scnInfo.c_dtls)
                {
                    DataRow dr = dt.NewRow();

                    // Unlike the cargo master rows, these carry internal_scn as well as scn_no.
                    dr["scn_no"] = app.scnInfo.scnNo;
                    dr["internal_scn"] = app.scnInfo.intScnNo;
                    dr["rgo_type_code"] = cgInfo.rgo_type_code;
                    dr["cargo_code"] = cgInfo.s_cargo_code;
                    dr["cargo_type"] = cgInfo.s_cargo_type;
                    dr["cargo_desc"] = cgInfo.s_cargo_desc;
                    dr["cargo_remark"] = cgInfo.s_cargo_remark;
                    dr["decl_disc_dwt"] = cgInfo.d_disc_dwt;
                    dr["decl_disc_mwt"] = cgInfo.d_disc_mwt;
                    dr["decl_disc_45"] = cgInfo.d_disc_45;
                    dr["decl_load_dwt"] = cgInfo.d_load_dwt;
                    dr["decl_load_mwt"] = cgInfo.d_load_mwt;
                    dr["decl_load_45"] = cgInfo.d_load_45;

                    dt.Rows.Add(dr);
                }

                bRes = true;
            }
            catch (Exception ex)
            {
                errMsg = ex.TargetSite + "\n" + ex.Source + "\n" + ex.Message;
                ToErrMsg = ex.Message;
                bRes = false;
            }

            return bRes;
        }

        /// <summary>
        /// Master counterpart of Apply_Scn_Partner. It is keyed by the SCN number instead of the
        /// own reference and uses the same letters: A for sa, S for psa, O for owner, C for
        /// charterer, and T for sa2 only when apply_status is "S". A false from any role stops the
        /// chain.
        /// </summary>
        public bool Master_SCN_Partner(ref ApplySCN app, ref DataTable dt)
        {
            bool bRes = false;

            // set Ship Agent (sa)
            try
            {
                // The SCN number is read from app.scnInfo and passed on. SetMasterPartner writes
                // it only when it creates a row.
                if (!SetMasterPartner(ref app.sa, ref dt, app.scnInfo.scnNo, "A")) return bRes;

                // set Port Stevedore Agent (psa)
                if (!SetMasterPartner(ref app.psa, ref dt, app.scnInfo.scnNo, "S")) return bRes;

                // set Ship Owner (owner)
                if (!SetMasterPartner(ref app.owner, ref dt, app.scnInfo.scnNo, "O")) return bRes;

                // set Charterer (charterer)
                if (!SetMasterPartner(ref app.charterer, ref dt, app.scnInfo.scnNo, "C")) return bRes;

                // set last Tugboat Owner (Tugboat Agency) 
                if (app.appHeader.apply_status == "S")
                {
                    // The T row depends on the same apply_status "S" test as in Apply_Scn_Partner.
                    if (!SetMasterPartner(ref app.sa2, ref dt, app.scnInfo.scnNo, "T")) return bRes;
                }

                bRes = true;
            }
            catch (Exception ex)
            {
                errMsg = ex.TargetSite + "\n" + ex.Source + "\n" + ex.Message;
                ToErrMsg = ex.Message;
                bRes = false;
            }

            return bRes;
        }

        /// <summary>
        /// Upserts a master partner row by type letter. The match uses type alone, so the caller
        /// must load a table holding only this SCN's partners. With rows of other SCNs present, the
        /// first row of that type would be overwritten whatever its scn_no. A new row gets scn_no
        /// and type; an existing row keeps its scn_no.
        /// </summary>
        private bool SetMasterPartner(ref Partner partner, ref DataTable dt, string Scn_no, string sType)
        {
            bool bRes = false;

            try
            {
                // Only an exactly empty code is skipped. There is no Trim here, unlike in
                // SetPartner, so a code of spaces is written as a partner.
                if (partner.code == "") return true;

                DataRow dr = null;
                // Only type is placed in the filter, which is why the table's contents decide
                // which SCN is updated.
                DataRow[] partRow = dt.Select("type='" + sType + "'");

                if (partRow.Length == 0)
                {
                    dr = dt.NewRow();
                    dr["scn_no"] = Scn_no;
                    dr["type"] = sType;
                }
                else
                {
                    dr = partRow[0];
                }

                // All partner columns are overwritten, with the same mapping as SetPartner: addr1
                // to addr4 go to add1 to add4, and customCode goes to authCode.
                dr["code"] = partner.code;
                dr["name"] = partner.name;
                dr["add1"] = partner.addr1;
                dr["add2"] = partner.addr2;
                dr["add3"] = partner.addr3;
                dr["add4"] = partner.addr4;
                dr["telNo"] = partner.tel;
                dr["faxNo"] = partner.fax;
                dr["authCode"] = partner.customCode;

                if (partRow.Length == 0)
                    dt.Rows.Add(dr);

                bRes = true;
            }
            catch (Exception ex)
            {
                errMsg = ex.TargetSite + "\n" + ex.Source + "\n" + ex.Message;
                ToErrMsg = ex.Message;
                bRes = false;
            }

            return bRes;
        }

        // Export Loading Booking

        public bool Apply_Export_Booking_Hdr(ref ApplyExportBooking app, ref DataTable dt)
        {
            // Header row for an export loading booking. It records smkInfo's registration as
            // k2_regNo and k2_regOn, the first address line of the exporter and consignee, the
            // destination, ex_type and the vessel id from scnInfo. Its errMsg begins with a label
            // naming the class and method.
            bool bRes = false;
            DataRow dr = null;
            if (dt.Rows.Count == 0)
                dr = dt.NewRow();
            else dr = dt.Rows[0];

            try
            {
                dr["own_refNo"] = app.appHeader.own_refNo;
                dr["from_id"] = app.senderInfo.fromID;
                dr["roc_no"] = app.authInfo.rocNo;
                dr["user_id"] = app.authInfo.userId;
                dr["refNo"] = app.authInfo.refNo;
                dr["snrf"] = app.senderInfo.snrf;
                // apply_on, approve_on and k2_regOn are each converted only when their string is
                // present.
                if (app.authInfo.applyDate != "") dr["apply_on"] = Utility.ConvertStrToDateTime(app.authInfo.applyDate);
                dr["apply_status"] = app.appHeader.apply_status;
                dr["apply_remark"] = app.appHeader.apply_remark;
                dr["approve_by"] = app.appHeader.approve_by;
                if (app.appHeader.approve_on != "")
                    dr["approve_on"] = Utility.ConvertStrToDateTime(app.appHeader.approve_on);
                dr["approve_status"] = app.appHeader.approve_status;
                dr["approve_remark"] = app.appHeader.approve_remark;
                dr["Note"] = app.appHeader.note;
                dr["ied_no"] = app.ied_no;
                dr["scn_no"] = app.scnInfo.scnNo;
                dr["exporter"] = app.exporter.name;
                // Only addr1 is kept for each party. addr2 to addr4 are not written to this table.
                dr["ex_addr"] = app.exporter.addr1;
                dr["consignee"] = app.consignee.name;
                dr["con_addr"] = app.consignee.addr1;
                dr["k2_regNo"] = app.smkInfo.s_regNo;
                if (app.smkInfo.d_regDate != "")
                    dr["k2_regOn"] = Utility.ConvertStrToDateTime(app.smkInfo.d_regDate);
                dr["applicant_co"] = app.applicant.company;
                dr["applicant_name"] = app.applicant.name;
                dr["applicant_phone"] = app.applicant.phone;
                dr["from_glex"] = app.appHeader.bFromGLEX;
                dr["e_doc"] = app.appHeader.eDoc;
                dr["destination"] = app.destination;
                // vsl_id comes from the vessel nested in scnInfo.
                dr["vsl_id"] = app.scnInfo.vslInfo.vslID;
                dr["ex_type"] = app.ex_type;

                if (dt.Rows.Count == 0) dt.Rows.Add(dr);

                bRes = true;
            }
            catch (Exception ex)
            {
                // The label at the start of errMsg identifies this method. It is one of the few
                // catches here that adds one.
                errMsg = "SetTable - Apply_Export_Booking_Hdr - " + ex.TargetSite + "\n" + ex.Source + "\n" + ex.Message;
                bRes = false;
            }

            return bRes;
        }

        /// <summary>
        /// Rebuilds the container list of an export booking. Old rows are flagged for deletion,
        /// then one row is added per container with its number, registration and SCN.
        /// </summary>
        public bool Apply_Export_Booking_Itm(ref ContainerInfoLst contLst, ref DataTable dt, string ownRefNo)
        {
            bool bRes = false;

            try
            {
                // empty old records 1st
                for (int x = 0; x < dt.Rows.Count; x++) dt.Rows[x].Delete();

                for (int i = 0; i < contLst.Count; i++)
                {
                    ContainerInfo cp = contLst.Item(i);
                    DataRow dr = dt.NewRow();

                    dr["own_RefNo"] = ownRefNo;
                    dr["cont_no"] = cp.s_contNo;
                    dr["RegNo"] = cp.s_RegNo;
                    // RegOn is set only for a non-empty date.
                    if (cp.s_RegOn != "") dr["RegOn"] = Utility.ConvertStrToDateTime(cp.s_RegOn);
                    // scn is read from each container, not from a booking-wide value, so
                    // containers in one booking can carry different SCNs.
                    dr["scn"] = cp.s_SCN;
                    dt.Rows.Add(dr);
                }
                bRes = true;
            }
            catch (Exception ex)
            {
                // As in the header method, errMsg is prefixed with the method name.
                errMsg = "Apply_Export_Booking_Itm - " + ex.TargetSite + "\n" + ex.Source + "\n" + ex.Message;
                bRes = false;
            }

            return bRes;
        }

        /// <summary>
        /// Rebuilds the cargo code list of an export booking. Only s_cargo_code is stored, under
        /// the column name cargo_type_code.
        /// </summary>
        public bool Apply_Export_Booking_Cargo(ref CargoInfoLst CargoLst, ref DataTable dt, string ownRefNo)
        {
            bool bRes = false;

            try
            {
                // empty old records 1st
                for (int x = 0; x < dt.Rows.Count; x++) dt.Rows[x].Delete();

                for (int i = 0; i < CargoLst.Count; i++)
                {
                    CargoInfo ci = CargoLst.Item(i);
                    DataRow dr = dt.NewRow();

                    dr["own_RefNo"] = ownRefNo;
                    // Other CargoInfo fields such as description and weights are not written to
                    // this table.
                    dr["cargo_type_code"] = ci.s_cargo_code;
                    dt.Rows.Add(dr);
                }
                bRes = true;

            }
            catch (Exception ex)
            {
                errMsg = "Apply_Export_Booking_Cargo - " + ex.TargetSite + "\n" + ex.Source + "\n" + ex.Message;
                bRes = false;
            }

            return bRes;
        }

        /// <summary>
        /// Despite the Get prefix, this writes into dt like the other methods. It fills the SK
        /// header row with the common application columns plus the ship agent code and SCN number;
        /// Get_SKELoad_Itm supplies the matching items.
        /// </summary>
        public bool Get_SKELoad_Hdr(ref SK app, ref DataTable dt)
        {
            bool bRes = false;
            DataRow dr = null;
            if (dt.Rows.Count == 0)
                dr = dt.NewRow();
            else dr = dt.Rows[0];

            try
            {
                dr["own_refNo"] = app.appHeader.own_refNo;
                dr["from_id"] = app.senderInfo.fromID;
                dr["roc_no"] = app.authInfo.rocNo;
                dr["user_id"] = app.authInfo.userId;
                dr["refNo"] = app.authInfo.refNo;
                dr["snrf"] = app.senderInfo.snrf;
                // The usual date rule applies: apply_on and approve_on are converted only when
                // their strings are present.
                if (app.authInfo.applyDate != "") dr["apply_on"] = Utility.ConvertStrToDateTime(app.authInfo.applyDate);
                dr["apply_status"] = app.appHeader.apply_status;
                dr["apply_remark"] = app.appHeader.apply_remark;
                dr["approve_by"] = app.appHeader.approve_by;
                if (app.appHeader.approve_on != "")
                    dr["approve_on"] = Utility.ConvertStrToDateTime(app.appHeader.approve_on);
                dr["approve_status"] = app.appHeader.approve_status;
                dr["approve_remark"] = app.appHeader.approve_remark;
                dr["Note"] = app.appHeader.note;
                dr["applicant_name"] = app.applicant.name;
                dr["applicant_phone"] = app.applicant.phone;
                dr["from_glex"] = app.appHeader.bFromGLEX;
                dr["e_doc"] = app.appHeader.eDoc;
                // SK names its ship agent member SA in upper case. Only the code is stored.
                dr["sa"] = app.SA.code;
                dr["scn_no"] = app.scnInfo.scnNo;

                // A new row is added only after every column is set.
                if (dt.Rows.Count == 0) dt.Rows.Add(dr);

                bRes = true;
            }
            catch (Exception ex)
            {
                errMsg = ex.TargetSite + "\n" + ex.Source + "\n" + ex.Message;
                bRes = false;
            }

            return bRes;
        }
        /// <summary>
        /// Rebuilds the container rows for the SK document under app.appHeader.own_refNo, not a
        /// reference passed by the caller. Each row keeps bare quantities for Ton, height and width
        /// without their units, plus the load sequence and stowage position.
        /// </summary>
        public bool Get_SKELoad_Itm(ref SK app, ref DataTable dt)
        {
            bool bRes = false;

            try
            {
                // empty old records 1st
                for (int x = 0; x < dt.Rows.Count; x++) dt.Rows[x].Delete();

                for (int i = 0; i < app.Cont.Count; i++)
                {
                    ContainerInfo cp = app.Cont.Item(i);
                    DataRow dr = dt.NewRow();

                    // The header's own_refNo is repeated on every item, so header and items share
                    // the key as long as both come from the same app.
                    dr["own_refNo"] = app.appHeader.own_refNo;
                    dr["cont_no"] = cp.s_contNo;
                    dr["cont_type"] = cp.s_type;
                    dr["cont_size"] = cp.s_size;
                    dr["cont_status"] = cp.s_status;
                    // Only the qty part of each measure is taken; the unit codes are dropped.
                    dr["cont_ton"] = cp.Ton.qty;
                    dr["cont_height"] = cp.height.qty;
                    dr["cont_width"] = cp.width.qty;
                    // load_seq and stowage_pos come from sequence.No and sequence.position.
                    dr["load_seq"] = cp.sequence.No;
                    dr["stowage_pos"] = cp.sequence.position;
                    // The operator is stored as a code and description pair, and the exporter by
                    // name only.
                    dr["cont_operator_code"] = cp.boxOperator.code;
                    dr["cont_operator_desc"] = cp.boxOperator.name;
                    dr["exporter"] = cp.exporter.name;
                    dt.Rows.Add(dr);
                }
                bRes = true;
            }
            catch (Exception ex)
            {
                errMsg = ex.TargetSite + "\n" + ex.Source + "\n" + ex.Message;
                bRes = false;
            }

            return bRes;
        }
        /// <summary>
        /// Same columns as Get_SKELoad_Hdr. It serves as the header for the rows written by
        /// Get_SKIDisc_Itm.
        /// </summary>
        public bool Get_SKIDisc_Hdr(ref SK app, ref DataTable dt)
        {
            bool bRes = false;
            DataRow dr = null;
            if (dt.Rows.Count == 0)
                dr = dt.NewRow();
            else dr = dt.Rows[0];

            try
            {
                dr["own_refNo"] = app.appHeader.own_refNo;
                dr["from_id"] = app.senderInfo.fromID;
                dr["roc_no"] = app.authInfo.rocNo;
                dr["user_id"] = app.authInfo.userId;
                dr["refNo"] = app.authInfo.refNo;
                dr["snrf"] = app.senderInfo.snrf;
                // Dates are converted only when present, as in the load version.
                if (app.authInfo.applyDate != "") dr["apply_on"] = Utility.ConvertStrToDateTime(app.authInfo.applyDate);
                dr["apply_status"] = app.appHeader.apply_status;
                dr["apply_remark"] = app.appHeader.apply_remark;
                dr["approve_by"] = app.appHeader.approve_by;
                if (app.appHeader.approve_on != "")
                    dr["approve_on"] = Utility.ConvertStrToDateTime(app.appHeader.approve_on);
                dr["approve_status"] = app.appHeader.approve_status;
                dr["approve_remark"] = app.appHeader.approve_remark;
                dr["Note"] = app.appHeader.note;
                dr["applicant_name"] = app.applicant.name;
                dr["applicant_phone"] = app.applicant.phone;
                dr["from_glex"] = app.appHeader.bFromGLEX;
                dr["e_doc"] = app.appHeader.eDoc;
                dr["sa"] = app.SA.code;
                dr["scn_no"] = app.scnInfo.scnNo;

                if (dt.Rows.Count == 0) dt.Rows.Add(dr);

                bRes = true;
            }
            catch (Exception ex)
            {
                errMsg = ex.TargetSite + "\n" + ex.Source + "\n" + ex.Message;
                bRes = false;
            }

            return bRes;
        }
        /// <summary>
        /// Like Get_SKELoad_Itm, but it writes disc_seq, ship_stow and the importer name in place
        /// of load_seq and the exporter.
        /// </summary>
        public bool Get_SKIDisc_Itm(ref SK app, ref DataTable dt)
        {
            bool bRes = false;

            try
            {
                // empty old records 1st
                for (int x = 0; x < dt.Rows.Count; x++) dt.Rows[x].Delete();

                for (int i = 0; i < app.Cont.Count; i++)
                {
                    ContainerInfo cp = app.Cont.Item(i);
                    DataRow dr = dt.NewRow();

                    dr["own_refNo"] = app.appHeader.own_refNo;
                    dr["cont_no"] = cp.s_contNo;
                    dr["cont_type"] = cp.s_type;
                    dr["cont_size"] = cp.s_size;
                    dr["cont_status"] = cp.s_status;
                    dr["cont_ton"] = cp.Ton.qty;
                    dr["cont_height"] = cp.height.qty;
                    dr["cont_width"] = cp.width.qty;
                    dr["disc_seq"] = cp.sequence.No;
                    // ship_stow is the one sequence field that exists only on this side. The load
                    // items store No and position alone.
                    dr["ship_stow"] = cp.sequence.ship_stow;
                    dr["stowage_pos"] = cp.sequence.position;
                    dr["cont_operator_code"] = cp.boxOperator.code;
                    dr["cont_operator_desc"] = cp.boxOperator.name;
                    dr["importer"] = cp.importer.name;
                    dt.Rows.Add(dr);
                }
                bRes = true;
            }
            catch (Exception ex)
            {
                errMsg = ex.TargetSite + "\n" + ex.Source + "\n" + ex.Message;
                bRes = false;
            }

            return bRes;
        }

        /// <summary>
        /// Crane sequence header. Apart from the common application columns, it adds only
        /// no_of_crane.
        /// </summary>
        public bool Get_CraneSeq_Hdr(ref CraneSequence app, ref DataTable dt)
        {
            bool bRes = false;
            DataRow dr = null;
            if (dt.Rows.Count == 0)
                dr = dt.NewRow();
            else dr = dt.Rows[0];

            try
            {
                dr["own_refNo"] = app.appHeader.own_refNo;
                dr["from_id"] = app.senderInfo.fromID;
                dr["roc_no"] = app.authInfo.rocNo;
                dr["user_id"] = app.authInfo.userId;
                dr["refNo"] = app.authInfo.refNo;
                dr["snrf"] = app.senderInfo.snrf;
                if (app.authInfo.applyDate != "") dr["apply_on"] = Utility.ConvertStrToDateTime(app.authInfo.applyDate);
                dr["apply_status"] = app.appHeader.apply_status;
                dr["apply_remark"] = app.appHeader.apply_remark;
                dr["approve_by"] = app.appHeader.approve_by;
                if (app.appHeader.approve_on != "")
                    dr["approve_on"] = Utility.ConvertStrToDateTime(app.appHeader.approve_on);
                dr["approve_status"] = app.appHeader.approve_status;
                dr["approve_remark"] = app.appHeader.approve_remark;
                dr["Note"] = app.appHeader.note;
                dr["applicant_name"] = app.applicant.name;
                dr["applicant_phone"] = app.applicant.phone;
                dr["from_glex"] = app.appHeader.bFromGLEX;
                dr["e_doc"] = app.appHeader.eDoc;
                dr["sa"] = app.SA.code;
                dr["scn_no"] = app.scnInfo.scnNo;
                // No_of_crane is turned into text and passed through Utility.Conv2Int, so the
                // column receives Conv2Int's result whatever type No_of_crane has.
                dr["no_of_crane"] = Utility.Conv2Int(app.No_of_crane.ToString());


                if (dt.Rows.Count == 0) dt.Rows.Add(dr);

                bRes = true;
            }
            catch (Exception ex)
            {
                errMsg = ex.TargetSite + "\n" + ex.Source + "\n" + ex.Message;
                bRes = false;
            }

            return bRes;
        }

        /// <summary>
        /// Rebuilds one row per crane entry with bay, transaction type and box counts per size.
        /// cont_total is copied as given, not summed from con_20, con_40 and con_45.
        /// </summary>
        public bool Get_CraneSeq_Itm(ref CraneSequence app, ref DataTable dt)
        {
            bool bRes = false;

            try
            {
                // empty old records 1st
                for (int x = 0; x < dt.Rows.Count; x++) dt.Rows[x].Delete();

                for (int i = 0; i < app.Crane.Count; i++)
                {
                    CraneInfo cp = app.Crane.Item(i);
                    DataRow dr = dt.NewRow();

                    dr["own_refNo"] = app.appHeader.own_refNo;
                    // itm_index takes the entry's ItemNo, not the loop position, so the stored
                    // order depends on the values sent.
                    dr["itm_index"] = cp.ItemNo;
                    dr["bay"] = cp.bay;
                    dr["trx_type"] = cp.type;
                    dr["con_20"] = cp.con_20;
                    dr["con_40"] = cp.con_40;
                    dr["con_45"] = cp.con_45;
                    dr["cont_total"] = cp.cont_total;
                    dr["cont_remark"] = cp.cont_remark;
                    dt.Rows.Add(dr);
                }
                bRes = true;
            }
            catch (Exception ex)
            {
                errMsg = ex.TargetSite + "\n" + ex.Source + "\n" + ex.Message;
                bRes = false;
            }

            return bRes;
        }

        /// <summary>
        /// Stuffing header. It adds consignee, destination and stuff_date to the common columns,
        /// and stuff_date is converted only when present.
        /// </summary>
        public bool Get_Stuff_Hdr(ref Stuff app, ref DataTable dt)
        {
            bool bRes = false;
            DataRow dr = null;
            if (dt.Rows.Count == 0)
                dr = dt.NewRow();
            else dr = dt.Rows[0];

            try
            {
                dr["own_refNo"] = app.appHeader.own_refNo;
                dr["from_id"] = app.senderInfo.fromID;
                dr["roc_no"] = app.authInfo.rocNo;
                dr["user_id"] = app.authInfo.userId;
                dr["refNo"] = app.authInfo.refNo;
                dr["snrf"] = app.senderInfo.snrf;
                if (app.authInfo.applyDate != "") dr["apply_on"] = Utility.ConvertStrToDateTime(app.authInfo.applyDate);
                dr["apply_status"] = app.appHeader.apply_status;
                dr["apply_remark"] = app.appHeader.apply_remark;
                dr["approve_by"] = app.appHeader.approve_by;
                if (app.appHeader.approve_on != "")
                    dr["approve_on"] = Utility.ConvertStrToDateTime(app.appHeader.approve_on);
                dr["approve_status"] = app.appHeader.approve_status;
                dr["approve_remark"] = app.appHeader.approve_remark;
                dr["Note"] = app.appHeader.note;
                dr["applicant_name"] = app.applicant.name;
                dr["applicant_phone"] = app.applicant.phone;
                dr["from_glex"] = app.appHeader.bFromGLEX;
                dr["e_doc"] = app.appHeader.eDoc;
                dr["sa"] = app.SA.code;
                dr["scn_no"] = app.scnInfo.scnNo;
                // consignee and destination take the plain string members Consignee and Dest.
                dr["consignee"] = app.Consignee;
                dr["destination"] = app.Dest;
                if (app.Stuff_Date != "") dr["stuff_date"] = Utility.ConvertStrToDateTime(app.Stuff_Date);

                if (dt.Rows.Count == 0) dt.Rows.Add(dr);

                bRes = true;
            }
            catch (Exception ex)
            {
                errMsg = ex.TargetSite + "\n" + ex.Source + "\n" + ex.Message;
                bRes = false;
            }

            return bRes;
        }

        /// <summary>
        /// Rebuilds the stuffing item rows. Each carries the ied_no from IED_NO, where the
        /// unstuffing version writes pl_no from PL_NO.
        /// </summary>
        public bool Get_Stuff_Itm(ref Stuff app, ref DataTable dt)
        {
            bool bRes = false;

            try
            {
                // empty old records 1st
                for (int x = 0; x < dt.Rows.Count; x++) dt.Rows[x].Delete();

                for (int i = 0; i < app.CStuff.Count; i++)
                {
                    StuffInfo cp = app.CStuff.Item(i);
                    DataRow dr = dt.NewRow();

                    dr["own_refNo"] = app.appHeader.own_refNo;
                    dr["cargo_itm"] = cp.ItemNo;
                    dr["cargo_mark"] = cp.Mark;
                    // ton and m3 are stored as given in StuffInfo. The package quantity and unit
                    // come from Package, and the cargo type and description from the nested cargo.
                    dr["ton"] = cp.Ton;
                    dr["m3"] = cp.M3;
                    dr["ied_no"] = cp.IED_NO;
                    dr["cont_no"] = cp.cont_no;
                    dr["cont_size"] = cp.cont_size;
                    dr["cont_remark"] = cp.cont_remark;
                    dr["package_qty"] = cp.Package.qty;
                    dr["package_unit"] = cp.Package.unitCode;
                    dr["cargo_type"] = cp.cargo.s_cargo_type;
                    dr["cargo_desc"] = cp.cargo.s_cargo_desc;
                    dt.Rows.Add(dr);
                }
                bRes = true;
            }
            catch (Exception ex)
            {
                errMsg = ex.TargetSite + "\n" + ex.Source + "\n" + ex.Message;
                bRes = false;
            }

            return bRes;
        }

        /// <summary>
        /// Mirrors Get_Stuff_Hdr but writes unstuff_date from Unstuff_Date. The same Stuff
        /// structure serves both directions.
        /// </summary>
        public bool Get_Unstuff_Hdr(ref Stuff app, ref DataTable dt)
        {
            bool bRes = false;
            DataRow dr = null;
            if (dt.Rows.Count == 0)
                dr = dt.NewRow();
            else dr = dt.Rows[0];

            try
            {
                dr["own_refNo"] = app.appHeader.own_refNo;
                dr["from_id"] = app.senderInfo.fromID;
                dr["roc_no"] = app.authInfo.rocNo;
                dr["user_id"] = app.authInfo.userId;
                dr["refNo"] = app.authInfo.refNo;
                dr["snrf"] = app.senderInfo.snrf;
                if (app.authInfo.applyDate != "") dr["apply_on"] = Utility.ConvertStrToDateTime(app.authInfo.applyDate);
                dr["apply_status"] = app.appHeader.apply_status;
                dr["apply_remark"] = app.appHeader.apply_remark;
                dr["approve_by"] = app.appHeader.approve_by;
                if (app.appHeader.approve_on != "")
                    dr["approve_on"] = Utility.ConvertStrToDateTime(app.appHeader.approve_on);
                dr["approve_status"] = app.appHeader.approve_status;
                dr["approve_remark"] = app.appHeader.approve_remark;
                dr["Note"] = app.appHeader.note;
                dr["applicant_name"] = app.applicant.name;
                dr["applicant_phone"] = app.applicant.phone;
                dr["from_glex"] = app.appHeader.bFromGLEX;
                dr["e_doc"] = app.appHeader.eDoc;
                dr["sa"] = app.SA.code;
                dr["scn_no"] = app.scnInfo.scnNo;
                dr["consignee"] = app.Consignee;
                dr["destination"] = app.Dest;
                // unstuff_date is converted only when present. Stuff_Date is not read here.
                if (app.Unstuff_Date != "") dr["unstuff_date"] = Utility.ConvertStrToDateTime(app.Unstuff_Date);

                if (dt.Rows.Count == 0) dt.Rows.Add(dr);

                bRes = true;
            }
            catch (Exception ex)
            {
                errMsg = ex.TargetSite + "\n" + ex.Source + "\n" + ex.Message;
                bRes = false;
            }

            return bRes;
        }

        /// <summary>
        /// Same as Get_Stuff_Itm except that pl_no replaces ied_no.
        /// </summary>
        public bool Get_Unstuff_Itm(ref Stuff app, ref DataTable dt)
        {
            bool bRes = false;

            try
            {
                // empty old records 1st
                for (int x = 0; x < dt.Rows.Count; x++) dt.Rows[x].Delete();

                for (int i = 0; i < app.CStuff.Count; i++)
                {
                    StuffInfo cp = app.CStuff.Item(i);
                    DataRow dr = dt.NewRow();

                    dr["own_refNo"] = app.appHeader.own_refNo;
                    dr["cargo_itm"] = cp.ItemNo;
                    dr["cargo_mark"] = cp.Mark;
                    dr["ton"] = cp.Ton;
                    dr["m3"] = cp.M3;
                    // PL_NO is the only per-item field that differs from the stuffing version.
                    dr["pl_no"] = cp.PL_NO;
                    dr["cont_no"] = cp.cont_no;
                    dr["cont_size"] = cp.cont_size;
                    dr["cont_remark"] = cp.cont_remark;
                    dr["package_qty"] = cp.Package.qty;
                    dr["package_unit"] = cp.Package.unitCode;
                    dr["cargo_type"] = cp.cargo.s_cargo_type;
                    dr["cargo_desc"] = cp.cargo.s_cargo_desc;
                    dt.Rows.Add(dr);
                }
                bRes = true;
            }
            catch (Exception ex)
            {
                errMsg = ex.TargetSite + "\n" + ex.Source + "\n" + ex.Message;
                bRes = false;
            }

            return bRes;
        }

        /// <summary>
        /// Writes the container gatepass row keyed by gatepassno and containerno, which are set
        /// only when the row is created. Every call stamps dateissue with the current time and
        /// resets checkedin to false, so re-saving an existing gatepass clears its checked-in
        /// state.
        /// </summary>
        public bool Cont_GatePass(ref ApplyGatepass app, ref DataTable dt)
        {
            bool bRes = false;
            try
            {
                DataRow dr = null;
                if (dt.Rows.Count == 0)
                {
                    dr = dt.NewRow();
                    // The gatepass number is the EIR number s_eirNo from the application.
                    dr["gatepassno"] = app.s_eirNo;
                    dr["containerno"] = app.contInfo.s_contNo;
                }
                else dr = dt.Rows[0];

                dr["scn"] = app.scnInfo.scnNo;
                dr["dateissue"] = DateTime.Now;
                // Only "I" and "O" are translated, to IN and OUT. Any other s_inOut leaves
                // gateType untouched, which on a new row means the column default.
                if (app.s_inOut == "I") dr["gateType"] = "IN";
                else if (app.s_inOut == "O") dr["gateType"] = "OUT";
                // iid_refno and custregno repeat the smkInfo values that Apply_Gatepass_Hdr stores
                // as ref_iid and smk_regNo.
                dr["iid_refno"] = app.smkInfo.s_iid;
                dr["custregno"] = app.smkInfo.s_regNo;
                dr["haulier"] = app.haulierInfo.Code;
                dr["trailer_1"] = app.haulierInfo.Trailer_1;
                dr["trailer_2"] = app.haulierInfo.Trailer_2;
                dr["driver"] = app.haulierInfo.Driver;
                dr["drivernric"] = app.haulierInfo.DriverIC;
                // JobStatus copies apply_status, so the container job follows the application's
                // current status on each save.
                dr["JobStatus"] = app.appHeader.apply_status;
                dr["checkedin"] = false;
                if (dt.Rows.Count == 0) dt.Rows.Add(dr);

                bRes = true;

            }
            catch (Exception ex)
            {
                errMsg = ex.TargetSite + "\n" + ex.Source + "\n" + ex.Message;
                bRes = false;
            }

            return bRes;
        }

        /// <summary>
        /// Writes the SK loading header into the container system's table. The key refno is SA.code
        /// and authInfo.refNo, each trimmed, then joined: a code "AB " with refNo " 12" gives
        /// "AB12". Here refno is rewritten on every call, while Cont_SkidsHdr sets it only on
        /// creation.
        /// </summary>
        public bool Cont_SkeldHdr(ref SK app, ref DataTable dt)
        {
            bool bRes = false;
            try
            {
                DataRow dr = null;
                if (dt.Rows.Count == 0) dr = dt.NewRow();
                else dr = dt.Rows[0];

                // A null SA.code or refNo makes Trim throw, which the catch turns into a false
                // return.
                dr["refno"] = app.SA.code.Trim() + app.authInfo.refNo.Trim();   // Fix index key problem
                dr["scn"] = app.scnInfo.scnNo;
                dr["shipAgent"] = app.SA.code;
                // submitOn is the current time on every call, so it shows the latest submission,
                // not the first.
                dr["submitOn"] = DateTime.Now;


                if (dt.Rows.Count == 0) dt.Rows.Add(dr);

                bRes = true;

            }
            catch (Exception ex)
            {
                errMsg = ex.TargetSite + "\n" + ex.Source + "\n" + ex.Message;
                bRes = false;
            }

            return bRes;
        }
        /// <summary>
        /// Rebuilds container rows under the same trimmed refno as the header, so header and items
        /// share that key. The loaded, transhipment, restow and custom flags start false on every
        /// row because each call recreates all rows from app.Cont.
        /// </summary>
        public bool Cont_SkeldItm(ref SK app, ref DataTable dt)
        {
            bool bRes = false;

            try
            {
                // empty old status records 1st
                for (int x = 0; x < dt.Rows.Count; x++) dt.Rows[x].Delete();

                for (int i = 0; i < app.Cont.Count; i++)
                {
                    ContainerInfo ci = app.Cont.Item(i);
                    DataRow dr = dt.NewRow();

                    // The key is rebuilt for each container. It must match Cont_SkeldHdr's
                    // construction exactly, with both parts trimmed.
                    dr["refno"] = app.SA.code.Trim() + app.authInfo.refNo.Trim();   // Fix index key problem
                    dr["scn"] = app.scnInfo.scnNo;
                    dr["loaded"] = false;
                    dr["transhipment"] = false;
                    dr["restow"] = false;
                    dr["custom"] = false;
                    dr["containerno"] = ci.s_contNo;
                    dr["contStatus"] = ci.s_status;
                    // Operator holds the box operator's code, and contAgent the container agent's
                    // code.
                    dr["Operator"] = ci.boxOperator.code;     // box_operator
                    dr["contAgent"] = ci.containerAgent.code;
                    dr["exporter"] = ci.exporter.name;
                    // size goes through Utility.Conv2Int, from the s_size text to whatever
                    // Conv2Int returns.
                    dr["size"] = Utility.Conv2Int(ci.s_size);
                    dr["contType"] = ci.s_type;
                    dr["tonnage"] = ci.Ton.qty;
                    // load_seq and stowage_pos mirror the sequence fields written by
                    // Get_SKELoad_Itm.
                    dr["load_seq"] = ci.sequence.No;
                    dr["stowage_pos"] = ci.sequence.position;
                    dt.Rows.Add(dr);
                }


                bRes = true;
            }
            catch (Exception ex)
            {
                errMsg = ex.TargetSite + "\n" + ex.Source + "\n" + ex.Message;
                bRes = false;
            }

            return bRes;
        }


        /// <summary>
        /// Header for the discharge side with the same trimmed refno key. Here the key is written
        /// only when the row is created, while scn, shipAgent and submitOn change on every call.
        /// </summary>
        public bool Cont_SkidsHdr(ref SK app, ref DataTable dt)
        {
            bool bRes = false;
            try
            {
                DataRow dr = null;
                if (dt.Rows.Count == 0)
                {
                    dr = dt.NewRow();
                    // refno is built the same way as in Cont_SkidsItm, so header and items agree.
                    dr["refno"] = app.SA.code.Trim() + app.authInfo.refNo.Trim();       // Fix index key problem
                }
                else dr = dt.Rows[0];

                dr["scn"] = app.scnInfo.scnNo;
                dr["shipAgent"] = app.SA.code;
                dr["submitOn"] = DateTime.Now;

                if (dt.Rows.Count == 0) dt.Rows.Add(dr);

                bRes = true;

            }
            catch (Exception ex)
            {
                errMsg = ex.TargetSite + "\n" + ex.Source + "\n" + ex.Message;
                bRes = false;
            }

            return bRes;
        }
        /// <summary>
        /// Like Cont_SkeldItm, but the first flag is unloaded, the party is the importer, and
        /// disc_seq and ship_stow replace load_seq.
        /// </summary>
        public bool Cont_SkidsItm(ref SK app, ref DataTable dt)
        {
            bool bRes = false;

            try
            {
                // empty old records 1st
                for (int x = 0; x < dt.Rows.Count; x++) dt.Rows[x].Delete();

                for (int i = 0; i < app.Cont.Count; i++)
                {
                    ContainerInfo ci = app.Cont.Item(i);
                    DataRow dr = dt.NewRow();

                    dr["refno"] = app.SA.code.Trim() + app.authInfo.refNo.Trim();   // Fix index key problem
                    dr["scn"] = app.scnInfo.scnNo;
                    // Every rebuilt row starts with unloaded, transhipment, restow and custom set
                    // to false.
                    dr["unloaded"] = false;
                    dr["transhipment"] = false;
                    dr["restow"] = false;
                    dr["custom"] = false;
                    dr["containerno"] = ci.s_contNo;
                    dr["contStatus"] = ci.s_status;
                    dr["Operator"] = ci.boxOperator.code;     // box_operator
                    dr["contAgent"] = ci.containerAgent.code;
                    dr["importer"] = ci.importer.name;
                    dr["size"] = Utility.Conv2Int(ci.s_size);
                    dr["contType"] = ci.s_type;
                    dr["tonnage"] = ci.Ton.qty;
                    dr["disc_seq"] = ci.sequence.No;
                    dr["stowage_pos"] = ci.sequence.position;
                    // ship_stow is stored next to stowage_pos, as in Get_SKIDisc_Itm.
                    dr["ship_stow"] = ci.sequence.ship_stow;
                    dt.Rows.Add(dr);
                }


                bRes = true;
            }
            catch (Exception ex)
            {
                errMsg = ex.TargetSite + "\n" + ex.Source + "\n" + ex.Message;
                bRes = false;
            }

            return bRes;
        }

        /// <summary>
        /// Writes the stuffing or unstuffing header into the container system, chosen by Type. "ST"
        /// stores Consignee as exporter and requiredon from Stuff_Date; "UST" stores Consignee as
        /// importer and requiredon from Unstuff_Date. Any other Type writes neither column.
        /// </summary>
        public bool Cont_StuffHdr(ref Stuff app, ref DataTable dt, string Type)
        {
            bool bRes = false;
            try
            {
                DataRow dr = null;
                if (dt.Rows.Count == 0)
                {
                    dr = dt.NewRow();
                    dr["refno"] = app.SA.code.Trim() + app.authInfo.refNo.Trim();       // Fix index key problem
                }
                else dr = dt.Rows[0];

                dr["scn"] = app.scnInfo.scnNo;
                dr["shipAgent"] = app.SA.code;
                dr["submitOn"] = DateTime.Now;
                if (Type == "ST")
                {
                    dr["exporter"] = app.Consignee;
                    // This conversion runs without an empty-string check, unlike the gateway
                    // headers, so an empty Stuff_Date goes straight into ConvertStrToDateTime.
                    dr["requiredon"] = Utility.ConvertStrToDateTime(app.Stuff_Date);
                }
                else if (Type == "UST")
                {
                    dr["importer"] = app.Consignee;
                    dr["requiredon"] = Utility.ConvertStrToDateTime(app.Unstuff_Date);
                }

                // completed is reset to false on every call, including updates of an existing
                // header.
                dr["completed"] = false;
                if (dt.Rows.Count == 0) dt.Rows.Add(dr);

                bRes = true;

            }
            catch (Exception ex)
            {
                errMsg = ex.TargetSite + "\n" + ex.Source + "\n" + ex.Message;
                bRes = false;
            }

            return bRes;
        }

        /// <summary>
        /// Rebuilds item rows under the trimmed refno. Type picks the document number: "ST" fills
        /// iedno from IED_NO, "UST" fills packinglistno from PL_NO, and any other value fills
        /// neither.
        /// </summary>
        public bool Cont_StuffItm(ref Stuff app, ref DataTable dt, string Type)
        {
            bool bRes = false;

            try
            {
                // empty old records 1st
                for (int x = 0; x < dt.Rows.Count; x++) dt.Rows[x].Delete();

                for (int i = 0; i < app.CStuff.Count; i++)
                {
                    StuffInfo ci = app.CStuff.Item(i);
                    DataRow dr = dt.NewRow();

                    dr["refno"] = app.SA.code.Trim() + app.authInfo.refNo.Trim();   // Fix index key problem
                    dr["scn"] = app.scnInfo.scnNo;
                    dr["containerno"] = ci.cont_no;
                    // size is converted from the cont_size text with Utility.Conv2Int, and tonnage
                    // and measurement take Ton and M3 as given.
                    dr["size"] = Utility.Conv2Int(ci.cont_size);
                    dr["tonnage"] = ci.Ton;
                    dr["measurement"] = ci.M3;
                    if (Type == "ST")
                        dr["iedno"] = ci.IED_NO;
                    else if (Type == "UST")
                        dr["packinglistno"] = ci.PL_NO;
                    // The package quantity, unit, marking and cargo fields do not depend on Type.
                    dr["nopackage"] = ci.Package.qty;
                    dr["packunit"] = ci.Package.unitCode;
                    dr["Marking"] = ci.Mark;
                    dr["cargotype"] = ci.cargo.s_cargo_type;
                    dr["cargoDesc"] = ci.cargo.s_cargo_desc;
                    dt.Rows.Add(dr);
                }

                bRes = true;
            }
            catch (Exception ex)
            {
                errMsg = ex.TargetSite + "\n" + ex.Source + "\n" + ex.Message;
                bRes = false;
            }

            return bRes;
        }

        /// <summary>
        /// Writes the vessel shifting record for the marine system, keyed by trimmed sa code plus
        /// refNo, which is set only on a new row. scn here is the internal SCN number, not scnNo.
        /// requestby is the fixed letter "A", and completed and cancel are reset to false on every
        /// call.
        /// </summary>
        public bool Marine_shipShift(ref ApplyShiftingVsl app, ref DataTable dt)
        {
            bool bRes = false;
            try
            {
                DataRow dr = null;
                if (dt.Rows.Count == 0)
                {
                    dr = dt.NewRow();
                    dr["refno"] = app.sa.code.Trim() + app.auth.refNo.Trim();           // Fix index key problem
                }
                else dr = dt.Rows[0];

                // intScnNo is used here, while Shifting_vsl writes scnNo to its own table.
                dr["scn"] = app.scnInfo.intScnNo;
                dr["vsl_id"] = app.scnInfo.vslInfo.vslID;
                dr["vsl_name"] = app.scnInfo.vslInfo.vslName;
                // applyDate is converted without an empty check, unlike most dates in this class.
                if (app.shiftVessel.ShiftingDate != "") dr["dateShift"] = Utility.ConvertStrToDateTime(app.shiftVessel.ShiftingDate);
                dr["dateRequire"] = Utility.ConvertStrToDateTime(app.auth.applyDate);
                // The current and new berth and their start and end marks are copied as given from
                // shiftVessel.
                dr["oldberth"] = app.shiftVessel.CurrBerth;
                dr["newberth"] = app.shiftVessel.NewBerth;
                dr["oldStartMark"] = app.shiftVessel.CurrStartMark;
                dr["oldEndMark"] = app.shiftVessel.CurrEndMark;
                dr["newStartMark"] = app.shiftVessel.NewStartMark;
                dr["newEndMark"] = app.shiftVessel.NewEndMark;
                dr["requestby"] = "A";
                dr["Remark"] = app.shiftVessel.Remark;
                // MetreAhead and MetreAstern take Ahead and Astern unchanged.
                dr["MetreAhead"] = app.shiftVessel.Ahead;
                dr["MetreAstern"] = app.shiftVessel.Astern;
                dr["completed"] = false;
                dr["cancel"] = false;

                if (dt.Rows.Count == 0) dt.Rows.Add(dr);

                bRes = true;

            }
            catch (Exception ex)
            {
                errMsg = ex.TargetSite + "\n" + ex.Source + "\n" + ex.Message;
                bRes = false;
            }

            return bRes;
        }

        /// <summary>
        /// Writes the pilot schedule slot for a booking. A new row gets pilotcode "??" and the
        /// internal SCN number; an existing row keeps both. When sRequiredOn is set, starttime gets
        /// the raw string and endtime a time thirty minutes later, written back as text.
        /// </summary>
        public bool Marine_pilotschedule(ref BookingPilot app, ref DataTable dt)
        {
            bool bRes = false;

            try
            {
                DataRow dr = null;
                if (dt.Rows.Count == 0)
                {
                    dr = dt.NewRow();
                    dr["pilotcode"] = "??";
                    dr["scn"] = app.scnInfo.intScnNo;
                }
                else dr = dt.Rows[0];

                if (app.sRequiredOn != "")
                {
                    dr["starttime"] = app.sRequiredOn;
                    // For example, a required time of 23:45 gives an endtime of 00:15 on the next
                    // day, in the pattern dd/MMM/yyyy HH:mm:ss. ToString is given no format
                    // provider, so the MMM month abbreviation follows the current culture.
                    DateTime dt1 = Utility.ConvertStrToDateTime(app.sRequiredOn).AddMinutes(30);
                    dr["endtime"] = dt1.ToString("dd/MMM/yyyy HH:mm:ss");
                }
                // moveType and description are written even when sRequiredOn is empty, and then
                // the stored start and end times stay as they were.
                dr["moveType"] = app.sMovementType;
                dr["description"] = app.sRemark;


                if (dt.Rows.Count == 0) dt.Rows.Add(dr);


                bRes = true;

            }
            catch (Exception ex)
            {
                errMsg = ex.TargetSite + "\n" + ex.Source + "\n" + ex.Message;
                bRes = false;
            }

            return bRes;
        }

        /// <summary>
        /// Uses the same thirty-minute slot as Marine_pilotschedule, written to pilotbookin and
        /// pilotbookout of the ship booking row. Apart from scn on creation, nothing else is
        /// written.
        /// </summary>
        public bool Marine_shipbook(ref BookingPilot app, ref DataTable dt)
        {
            bool bRes = false;

            try
            {
                DataRow dr = null;
                if (dt.Rows.Count == 0)
                {
                    dr = dt.NewRow();
                    dr["scn"] = app.scnInfo.intScnNo;
                }
                else dr = dt.Rows[0];

                if (app.sRequiredOn != "")
                {
                    dr["pilotbookin"] = app.sRequiredOn;
                    // The end of the slot is computed exactly as in Marine_pilotschedule: the
                    // converted required time plus thirty minutes, formatted the same way.
                    DateTime dt1 = Utility.ConvertStrToDateTime(app.sRequiredOn).AddMinutes(30);
                    dr["pilotbookout"] = dt1.ToString("dd/MMM/yyyy HH:mm:ss");
                }


                if (dt.Rows.Count == 0) dt.Rows.Add(dr);


                bRes = true;

            }
            catch (Exception ex)
            {
                errMsg = ex.TargetSite + "\n" + ex.Source + "\n" + ex.Message;
                bRes = false;
            }

            return bRes;
        }


        /// <summary>
        /// Header row for a container status change request. required_on is converted only when
        /// non-empty, like apply_on and approve_on. change_status keeps the raw code that
        /// ChgStatusHdr translates.
        /// </summary>
        public bool Apply_ChangeStatus_Hdr(ref ApplyChangeContStatus app, ref DataTable dt)
        {
            bool bRes = false;
            DataRow dr = null;
            if (dt.Rows.Count == 0) dr = dt.NewRow();
            else dr = dt.Rows[0];

            try
            {
                dr["own_refNo"] = app.appHeader.own_refNo;
                dr["roc_no"] = app.auth.rocNo;
                dr["user_id"] = app.auth.userId;
                dr["refNo"] = app.auth.refNo;
                dr["apply_status"] = app.appHeader.apply_status;
                dr["apply_remark"] = app.appHeader.apply_remark;
                dr["approve_by"] = app.appHeader.approve_by;
                dr["approve_status"] = app.appHeader.approve_status;
                dr["approve_remark"] = app.appHeader.approve_remark;
                dr["note"] = app.appHeader.note;
                // charge_to_acct names the account to bill, taken from payInfo.
                dr["charge_to_acct"] = app.payInfo.s_ChargeToAcct;
                dr["applicant_co"] = app.applicant.company;
                dr["applicant_name"] = app.applicant.name;
                dr["applicant_phone"] = app.applicant.phone;
                dr["change_status"] = app.s_Change_status;
                dr["scn_no"] = app.scnInfo.scnNo;
                dr["from_glex"] = app.appHeader.bFromGLEX;
                dr["snrf"] = app.sender.snrf;
                dr["from_id"] = app.sender.fromID;
                dr["e_doc"] = app.appHeader.eDoc;
                if (app.auth.applyDate != "") dr["apply_on"] = Utility.ConvertStrToDateTime(app.auth.applyDate);
                if (app.appHeader.approve_on != "")
                    dr["approve_on"] = Utility.ConvertStrToDateTime(app.appHeader.approve_on);
                if (app.required_on != "")
                    dr["required_on"] = Utility.ConvertStrToDateTime(app.required_on);

                if (dt.Rows.Count == 0) dt.Rows.Add(dr);

                bRes = true;

            }
            catch (Exception ex)
            {
                errMsg = ex.TargetSite + "\n" + ex.Source + "\n" + ex.Message;
                bRes = false;
            }

            return bRes;
        }

        /// <summary>
        /// Rebuilds the list of containers in a change request. Only the container number is stored
        /// on each row.
        /// </summary>
        public bool Apply_ChangeStatus_Itm(ref ContainerInfoLst contLst, ref DataTable dt, string ownRefNo)
        {
            bool bRes = false;

            try
            {
                // empty old records 1st
                for (int x = 0; x < dt.Rows.Count; x++) dt.Rows[x].Delete();

                for (int i = 0; i < contLst.Count; i++)
                {
                    ContainerInfo cp = contLst.Item(i);
                    DataRow dr = dt.NewRow();

                    dr["own_RefNo"] = ownRefNo;
                    dr["cont_no"] = cp.s_contNo;

                    dt.Rows.Add(dr);
                }
                bRes = true;

            }
            catch (Exception ex)
            {
                errMsg = ex.TargetSite + "\n" + ex.Source + "\n" + ex.Message;
                bRes = false;
            }

            return bRes;
        }

        /// <summary>
        /// Header row for a cargo shifting application, with the ship agent code and SCN number
        /// added to the common columns.
        /// </summary>
        public bool Apply_ShiftCargo_Hdr(ref ApplyShiftCargo app, ref DataTable dt)
        {
            bool bRes = false;
            DataRow dr = null;
            if (dt.Rows.Count == 0) dr = dt.NewRow();
            else dr = dt.Rows[0];

            try
            {
                dr["own_refNo"] = app.appHeader.own_refNo;
                dr["roc_no"] = app.auth.rocNo;
                dr["user_id"] = app.auth.userId;
                dr["refNo"] = app.auth.refNo;
                dr["apply_status"] = app.appHeader.apply_status;
                dr["apply_remark"] = app.appHeader.apply_remark;
                dr["approve_by"] = app.appHeader.approve_by;
                dr["approve_status"] = app.appHeader.approve_status;
                dr["approve_remark"] = app.appHeader.approve_remark;
                dr["note"] = app.appHeader.note;
                dr["sa"] = app.sa.code;
                dr["scn_no"] = app.scnInfo.scnNo;
                dr["applicant_co"] = app.applicant.company;
                dr["applicant_name"] = app.applicant.name;
                dr["applicant_phone"] = app.applicant.phone;
                dr["from_glex"] = app.appHeader.bFromGLEX;
                dr["from_id"] = app.sender.fromID;
                dr["e_doc"] = app.appHeader.eDoc;
                dr["snrf"] = app.sender.snrf;
                // Both dates follow the usual rule of converting only non-empty strings.
                if (app.auth.applyDate != "") dr["apply_on"] = Utility.ConvertStrToDateTime(app.auth.applyDate);
                if (app.appHeader.approve_on != "")
                    dr["approve_on"] = Utility.ConvertStrToDateTime(app.appHeader.approve_on);

                if (dt.Rows.Count == 0) dt.Rows.Add(dr);

                bRes = true;

            }
            catch (Exception ex)
            {
                errMsg = ex.TargetSite + "\n" + ex.Source + "\n" + ex.Message;
                bRes = false;
            }

            return bRes;
        }

        /// <summary>
        /// Rebuilds two related tables together: dt gets one row per ShiftCargo entry and dt1 one
        /// row per machine of that entry. The only link between them is own_RefNo plus
        /// type_of_cargo, so two entries with the same cargo type give machine rows that those
        /// columns alone cannot tell apart.
        /// </summary>
        public bool Apply_ShiftCargo_Itm(ref ShiftCargoLst shiftLst, ref DataTable dt, ref DataTable dt1, string ownRefNo)
        {
            bool bRes = false;

            try
            {
                // empty old records 1st
                for (int x = 0; x < dt.Rows.Count; x++) dt.Rows[x].Delete();
                // dt1 is cleared before any rows are added, so machine rows from an earlier
                // submission do not survive.
                for (int y = 0; y < dt1.Rows.Count; y++) dt1.Rows[y].Delete();

                for (int i = 0; i < shiftLst.Count; i++)
                {
                    ShiftCargo sl = shiftLst.Item(i);
                    DataRow dr = dt.NewRow();

                    dr["own_RefNo"] = ownRefNo;
                    // qty_shift, deck and shift_category are copied as given, and shift_date only
                    // when present.
                    dr["qty_shift"] = sl.d_shiftQty;
                    dr["type_of_cargo"] = sl.cargoInfo.s_cargo_type;
                    dr["deck"] = sl.s_deck;
                    dr["shift_category"] = sl.s_shiftCat;
                    if (sl.s_shiftDate != "") dr["shift_date"] = Utility.ConvertStrToDateTime(sl.s_shiftDate);

                    // Each machine row repeats the parent's cargo type. Its machine_code comes
                    // from the machine entry's s_Type.
                    for (int j = 0; j < sl.machineLst.Count; j++)
                    {
                        DataRow dr1 = dt1.NewRow();

                        dr1["own_RefNo"] = ownRefNo;
                        dr1["type_of_cargo"] = sl.cargoInfo.s_cargo_type;
                        dr1["machine_code"] = sl.machineLst.Item(j).s_Type;

                        dt1.Rows.Add(dr1);
                    }

                    // The parent row is added after its machines, once its own columns are set.
                    dt.Rows.Add(dr);
                }
                bRes = true;

            }
            catch (Exception ex)
            {
                errMsg = ex.TargetSite + "\n" + ex.Source + "\n" + ex.Message;
                bRes = false;
            }

            return bRes;
        }

        /// <summary>
        /// Application-side record of a vessel shifting request, holding the current and new berth
        /// and marks. Unlike Marine_shipShift it converts shifting_date only when present and
        /// stores scnNo rather than the internal number.
        /// </summary>
        public bool Shifting_vsl(ref ApplyShiftingVsl app, ref DataTable dt)
        {
            bool bRes = false;
            DataRow dr = null;
            if (dt.Rows.Count == 0) dr = dt.NewRow();
            else dr = dt.Rows[0];


            try
            {
                dr["own_refNo"] = app.appHeader.own_refNo;
                dr["roc_no"] = app.auth.rocNo;
                dr["user_id"] = app.auth.userId;
                dr["refNo"] = app.auth.refNo;
                dr["apply_status"] = app.appHeader.apply_status;
                dr["apply_remark"] = app.appHeader.apply_remark;
                dr["approve_by"] = app.appHeader.approve_by;
                dr["approve_status"] = app.appHeader.approve_status;
                dr["approve_remark"] = app.appHeader.approve_remark;
                dr["sa"] = app.sa.code;
                dr["scn_no"] = app.scnInfo.scnNo;
                dr["applicant"] = app.applicant.name;
                dr["applicant_phone"] = app.applicant.phone;
                dr["from_glex"] = app.appHeader.bFromGLEX;
                dr["from_id"] = app.sender.fromID;
                dr["e_doc"] = app.appHeader.eDoc;
                dr["snrf"] = app.sender.snrf;

                // shifting_date, apply_on and approve_on all skip conversion when empty and keep
                // their previous value.
                if (app.shiftVessel.ShiftingDate != "") dr["shifting_date"] = Utility.ConvertStrToDateTime(app.shiftVessel.ShiftingDate);
                dr["old_berth"] = app.shiftVessel.CurrBerth;
                dr["old_startMark"] = app.shiftVessel.CurrStartMark;
                dr["old_endMark"] = app.shiftVessel.CurrEndMark;
                dr["new_berth"] = app.shiftVessel.NewBerth;
                dr["new_startMark"] = app.shiftVessel.NewStartMark;
                dr["new_endMark"] = app.shiftVessel.NewEndMark;
                // The metres ahead and astern and the remark are copied as given.
                dr["metreAhead"] = app.shiftVessel.Ahead;
                dr["metreAstern"] = app.shiftVessel.Astern;
                dr["Remark"] = app.shiftVessel.Remark;

                if (app.auth.applyDate != "") dr["apply_on"] = Utility.ConvertStrToDateTime(app.auth.applyDate);
                if (app.appHeader.approve_on != "")
                    dr["approve_on"] = Utility.ConvertStrToDateTime(app.appHeader.approve_on);

                if (dt.Rows.Count == 0) dt.Rows.Add(dr);

                bRes = true;

            }
            catch (Exception ex)
            {
                errMsg = ex.TargetSite + "\n" + ex.Source + "\n" + ex.Message;
                bRes = false;
            }

            return bRes;
        }

        /// <summary>
        /// Header row for a berth booking. request_berth and special_request carry s_RequestedBerth
        /// and s_SpecialRequest.
        /// </summary>
        public bool Booking_Berth(ref BookingBerth app, ref DataTable dt)
        {
            bool bRes = false;
            DataRow dr = null;
            if (dt.Rows.Count == 0) dr = dt.NewRow();
            else dr = dt.Rows[0];

            try
            {
                dr["own_refNo"] = app.appHeader.own_refNo;
                dr["roc_no"] = app.auth.rocNo;
                dr["user_id"] = app.auth.userId;
                dr["refNo"] = app.auth.refNo;
                dr["apply_status"] = app.appHeader.apply_status;
                dr["apply_remark"] = app.appHeader.apply_remark;
                dr["approve_by"] = app.appHeader.approve_by;
                dr["approve_status"] = app.appHeader.approve_status;
                dr["approve_remark"] = app.appHeader.approve_remark;
                dr["note"] = app.appHeader.note;
                dr["sa"] = app.sa.code;
                dr["scn_no"] = app.scnInfo.scnNo;
                dr["request_berth"] = app.s_RequestedBerth;
                dr["special_request"] = app.s_SpecialRequest;
                dr["applicant_name"] = app.applicant.name;
                dr["applicant_phone"] = app.applicant.phone;
                dr["from_glex"] = app.appHeader.bFromGLEX;
                dr["from_id"] = app.sender.fromID;
                dr["e_doc"] = app.appHeader.eDoc;
                dr["snrf"] = app.sender.snrf;

                // The usual pair of dates, each converted only when present.
                if (app.auth.applyDate != "") dr["apply_on"] = Utility.ConvertStrToDateTime(app.auth.applyDate);
                if (app.appHeader.approve_on != "")
                    dr["approve_on"] = Utility.ConvertStrToDateTime(app.appHeader.approve_on);

                if (dt.Rows.Count == 0) dt.Rows.Add(dr);

                bRes = true;

            }
            catch (Exception ex)
            {
                errMsg = ex.TargetSite + "\n" + ex.Source + "\n" + ex.Message;
                bRes = false;
            }

            return bRes;
        }

        /// <summary>
        /// Pilot booking header. Besides apply_on and approve_on, book_date and required_on are
        /// converted only when present.
        /// </summary>
        public bool Booking_Pilot(ref BookingPilot app, ref DataTable dt)
        {
            bool bRes = false;
            DataRow dr = null;
            if (dt.Rows.Count == 0) dr = dt.NewRow();
            else dr = dt.Rows[0];

            try
            {
                dr["own_refNo"] = app.appHeader.own_refNo;
                dr["roc_no"] = app.auth.rocNo;
                dr["user_id"] = app.auth.userId;
                dr["refNo"] = app.auth.refNo;
                dr["snrf"] = app.sender.snrf;
                dr["from_id"] = app.sender.fromID;
                dr["e_doc"] = app.appHeader.eDoc;
                dr["from_glex"] = app.appHeader.bFromGLEX;
                dr["apply_status"] = app.appHeader.apply_status;
                dr["apply_remark"] = app.appHeader.apply_remark;
                dr["approve_by"] = app.appHeader.approve_by;
                dr["approve_status"] = app.appHeader.approve_status;
                dr["approve_remark"] = app.appHeader.approve_remark;
                dr["note"] = app.appHeader.note;
                dr["sa"] = app.sa.code;
                dr["scn_no"] = app.scnInfo.scnNo;
                // charge_to_acct, service_type and movement_type come from the booking as given.
                dr["charge_to_acct"] = app.payInfo.s_ChargeToAcct;
                dr["service_type"] = app.sServiceType;
                dr["movement_type"] = app.sMovementType;
                dr["remark"] = app.sRemark;
                dr["applicant_name"] = app.applicant.name;
                dr["applicant_phone"] = app.applicant.phone;
                if (app.auth.applyDate != "") dr["apply_on"] = Utility.ConvertStrToDateTime(app.auth.applyDate);
                if (app.appHeader.approve_on != "")
                    dr["approve_on"] = Utility.ConvertStrToDateTime(app.appHeader.approve_on);
                if (app.sBookDate != "")
                    dr["book_date"] = Utility.ConvertStrToDateTime(app.sBookDate);
                if (app.sRequiredOn != "")
                    dr["required_on"] = Utility.ConvertStrToDateTime(app.sRequiredOn);

                if (dt.Rows.Count == 0) dt.Rows.Add(dr);

                bRes = true;

            }
            catch (Exception ex)
            {
                errMsg = ex.TargetSite + "\n" + ex.Source + "\n" + ex.Message;
                bRes = false;
            }

            return bRes;
        }

        /// <summary>
        /// Gang booking header. Alongside the common columns it stores the tally clerk, the charge
        /// account and the internal SCN number.
        /// </summary>
        public bool Booking_Gang_Hdr(ref BookingGang app, ref DataTable dt)
        {
            bool bRes = false;
            DataRow dr = null;
            if (dt.Rows.Count == 0) dr = dt.NewRow();
            else dr = dt.Rows[0];

            try
            {
                dr["own_refNo"] = app.appHeader.own_refNo;
                dr["roc_no"] = app.auth.rocNo;
                dr["user_id"] = app.auth.userId;
                dr["refNo"] = app.auth.refNo;
                dr["apply_status"] = app.appHeader.apply_status;
                dr["apply_remark"] = app.appHeader.apply_remark;
                dr["approve_by"] = app.appHeader.approve_by;
                dr["approve_status"] = app.appHeader.approve_status;
                dr["approve_remark"] = app.appHeader.approve_remark;
                dr["note"] = app.appHeader.note;
                dr["sa"] = app.sa.code;
                dr["scn_no"] = app.scnInfo.scnNo;
                dr["charge_to_acct"] = app.payInfo.s_ChargeToAcct;
                dr["tally_clerk"] = app.s_TallyClerk;
                dr["applicant_name"] = app.applicant.name;
                dr["applicant_phone"] = app.applicant.phone;
                dr["from_glex"] = app.appHeader.bFromGLEX;
                dr["from_id"] = app.sender.fromID;
                dr["e_doc"] = app.appHeader.eDoc;
                dr["snrf"] = app.sender.snrf;
                dr["internal_scn"] = app.scnInfo.intScnNo;
                if (app.auth.applyDate != "") dr["apply_on"] = Utility.ConvertStrToDateTime(app.auth.applyDate);
                if (app.appHeader.approve_on != "")
                    dr["approve_on"] = Utility.ConvertStrToDateTime(app.appHeader.approve_on);

                if (dt.Rows.Count == 0) dt.Rows.Add(dr);

                bRes = true;

            }
            catch (Exception ex)
            {
                errMsg = ex.TargetSite + "\n" + ex.Source + "\n" + ex.Message;
                bRes = false;
            }

            return bRes;
        }

        /// <summary>
        /// Upserts gang rows keyed on own_refNo, opt_type, stevedore, shift and required_on, the
        /// last taken as the raw string from s_RequiredOn. The deleted flag is stored through
        /// Utility.ConvertObjToBool instead of removing the row. Rows not in gangLst are left
        /// untouched.
        /// </summary>
        public bool Booking_Gang_Itm(ref GangInfoLst gangLst, ref DataTable dt, string ownRefNo, string scn_no, string internal_scn)
        {
            bool bRes = false;
            DataRow dr = null;
            DataRow[] drRow;

            try
            {
                foreach (GangInfo ii in gangLst)
                {
                    // The match includes shift and the required time, so changing either creates a
                    // new row instead of updating the old one.
                    drRow = dt.Select("own_refNo='" + ownRefNo + "' AND opt_type = '" + ii.s_Type + "' AND stevedore= '" + ii.s_Company + "' AND shift= '" + ii.s_Shift + "' AND required_on = '" + ii.s_RequiredOn + "'");
                    if (drRow.Length > 0)
                        dr = drRow[0];
                    else
                    {
                        dr = dt.NewRow();
                        dr["own_refNo"] = ownRefNo;
                        dr["opt_type"] = ii.s_Type;
                        dr["stevedore"] = ii.s_Company;
                        dr["shift"] = ii.s_Shift;
                        dr["required_on"] = ii.s_RequiredOn;
                    }
                    // remark, no_of_gang and the two SCN numbers are overwritten on both new and
                    // matched rows.
                    dr["remark"] = ii.s_Remark;
                    dr["no_of_gang"] = ii.i_RequiredNo;
                    dr["scn_no"] = scn_no;
                    dr["internal_scn"] = internal_scn;
                    // The flag is stored as whatever ConvertObjToBool returns for s_deleted. The
                    // row stays in the table either way.
                    dr["deleted"] = Utility.ConvertObjToBool(ii.s_deleted);
                    if (drRow.Length == 0) dt.Rows.Add(dr);
                }
                bRes = true;

            }
            catch (Exception ex)
            {
                errMsg = ex.TargetSite + "\n" + ex.Source + "\n" + ex.Message;
                bRes = false;
            }

            return bRes;
        }

        /// <summary>
        /// Water booking header. It adds service_type from s_SvrType and book_date, converted only
        /// when present.
        /// </summary>
        public bool Booking_Water_Hdr(ref BookingWater app, ref DataTable dt)
        {
            bool bRes = false;
            DataRow dr = null;
            if (dt.Rows.Count == 0) dr = dt.NewRow();
            else dr = dt.Rows[0];

            try
            {
                dr["own_refNo"] = app.appHeader.own_refNo;
                dr["roc_no"] = app.auth.rocNo;
                dr["user_id"] = app.auth.userId;
                dr["refNo"] = app.auth.refNo;
                dr["apply_status"] = app.appHeader.apply_status;
                dr["apply_remark"] = app.appHeader.apply_remark;
                dr["approve_by"] = app.appHeader.approve_by;
                dr["approve_status"] = app.appHeader.approve_status;
                dr["approve_remark"] = app.appHeader.approve_remark;
                dr["note"] = app.appHeader.note;
                dr["sa"] = app.sa.code;
                dr["scn_no"] = app.scnInfo.scnNo;
                dr["charge_to_acct"] = app.payInfo.s_ChargeToAcct;
                dr["service_type"] = app.s_SvrType;
                dr["applicant_name"] = app.applicant.name;
                dr["applicant_phone"] = app.applicant.phone;
                dr["from_glex"] = app.appHeader.bFromGLEX;
                dr["from_id"] = app.sender.fromID;
                dr["e_doc"] = app.appHeader.eDoc;
                dr["snrf"] = app.sender.snrf;
                if (app.auth.applyDate != "") dr["apply_on"] = Utility.ConvertStrToDateTime(app.auth.applyDate);
                if (app.appHeader.approve_on != "")
                    dr["approve_on"] = Utility.ConvertStrToDateTime(app.appHeader.approve_on);
                if (app.s_bookDate != "")
                    dr["book_date"] = Utility.ConvertStrToDateTime(app.s_bookDate);

                if (dt.Rows.Count == 0) dt.Rows.Add(dr);

                bRes = true;

            }
            catch (Exception ex)
            {
                errMsg = ex.TargetSite + "\n" + ex.Source + "\n" + ex.Message;
                bRes = false;
            }

            return bRes;
        }

        /// <summary>
        /// Rebuilds the water request lines with type, shift, required time, amount and unit.
        /// required_on is converted only when present.
        /// </summary>
        public bool Booking_Water_Itm(ref WaterInfoLst WaterLst, ref DataTable dt, string ownRefNo)
        {
            bool bRes = false;

            try
            {
                // empty old records 1st
                for (int x = 0; x < dt.Rows.Count; x++) dt.Rows[x].Delete();

                for (int i = 0; i < WaterLst.Count; i++)
                {
                    WaterInfo wi = WaterLst.Item(i);
                    DataRow dr = dt.NewRow();

                    dr["own_refNo"] = ownRefNo;
                    dr["opt_type"] = wi.s_Type;
                    dr["shift"] = wi.s_Shift;
                    if (wi.s_RequiredOn != "")
                        dr["required_on"] = Utility.ConvertStrToDateTime(wi.s_RequiredOn);
                    // The amount's quantity and unit go to required_amt and required_unit.
                    dr["required_amt"] = wi.requiredAmt.qty;
                    dr["required_unit"] = wi.requiredAmt.unitCode;
                    dr["remark"] = wi.s_Remark;

                    dt.Rows.Add(dr);
                }
                bRes = true;
            }
            catch (Exception ex)
            {
                errMsg = ex.TargetSite + "\n" + ex.Source + "\n" + ex.Message;
                bRes = false;
            }

            return bRes;
        }
        /// <summary>
        /// Food booking header. It adds custom_reg_no and ttl_ton to the common columns, and
        /// book_date only when present.
        /// </summary>
        public bool Booking_Food_Hdr(ref BookingFood app, ref DataTable dt)
        {
            bool bRes = false;
            DataRow dr = null;
            if (dt.Rows.Count == 0) dr = dt.NewRow();
            else dr = dt.Rows[0];

            try
            {
                dr["own_refNo"] = app.appHeader.own_refNo;
                dr["roc_no"] = app.auth.rocNo;
                dr["user_id"] = app.auth.userId;
                dr["refNo"] = app.auth.refNo;
                dr["apply_status"] = app.appHeader.apply_status;
                dr["apply_remark"] = app.appHeader.apply_remark;
                dr["approve_by"] = app.appHeader.approve_by;
                dr["approve_status"] = app.appHeader.approve_status;
                dr["approve_remark"] = app.appHeader.approve_remark;
                dr["note"] = app.appHeader.note;
                dr["sa"] = app.sa.code;
                dr["scn_no"] = app.scnInfo.scnNo;
                dr["charge_to_acct"] = app.payInfo.s_ChargeToAcct;
                dr["applicant_name"] = app.applicant.name;
                dr["applicant_phone"] = app.applicant.phone;
                dr["from_glex"] = app.appHeader.bFromGLEX;
                dr["from_id"] = app.sender.fromID;
                dr["e_doc"] = app.appHeader.eDoc;
                dr["snrf"] = app.sender.snrf;
                dr["custom_reg_no"] = app.s_custom_reg_no;
                dr["ttl_ton"] = app.ttl_ton;
                if (app.auth.applyDate != "") dr["apply_on"] = Utility.ConvertStrToDateTime(app.auth.applyDate);
                if (app.appHeader.approve_on != "")
                    dr["approve_on"] = Utility.ConvertStrToDateTime(app.appHeader.approve_on);
                if (app.s_bookDate != "")
                    dr["book_date"] = Utility.ConvertStrToDateTime(app.s_bookDate);

                if (dt.Rows.Count == 0) dt.Rows.Add(dr);

                bRes = true;

            }
            catch (Exception ex)
            {
                errMsg = ex.TargetSite + "\n" + ex.Source + "\n" + ex.Message;
                bRes = false;
            }

            return bRes;
        }

        /// <summary>
        /// Same structure as Booking_Water_Itm, filled from FoodInfo entries.
        /// </summary>
        public bool Booking_Food_Itm(ref FoodInfoLst FoodLst, ref DataTable dt, string ownRefNo)
        {
            bool bRes = false;

            try
            {
                // empty old records 1st
                for (int x = 0; x < dt.Rows.Count; x++) dt.Rows[x].Delete();

                for (int i = 0; i < FoodLst.Count; i++)
                {
                    FoodInfo wi = FoodLst.Item(i);
                    DataRow dr = dt.NewRow();

                    dr["own_refNo"] = ownRefNo;
                    dr["opt_type"] = wi.s_Type;
                    dr["shift"] = wi.s_Shift;
                    // The required time follows the same empty-string rule as the water lines.
                    if (wi.s_RequiredOn != "")
                        dr["required_on"] = Utility.ConvertStrToDateTime(wi.s_RequiredOn);
                    dr["required_amt"] = wi.requiredAmt.qty;
                    dr["required_unit"] = wi.requiredAmt.unitCode;
                    dr["remark"] = wi.s_Remark;

                    dt.Rows.Add(dr);
                }
                bRes = true;
            }
            catch (Exception ex)
            {
                errMsg = ex.TargetSite + "\n" + ex.Source + "\n" + ex.Message;
                bRes = false;
            }

            return bRes;
        }

        /// <summary>
        /// Machinery booking header. It includes internal_scn and the book date, converted only
        /// when present.
        /// </summary>
        public bool Booking_Machine_Hdr(ref BookingMachinery app, ref DataTable dt)
        {
            bool bRes = false;
            DataRow dr = null;
            if (dt.Rows.Count == 0) dr = dt.NewRow();
            else dr = dt.Rows[0];

            try
            {
                dr["own_refNo"] = app.appHeader.own_refNo;
                dr["roc_no"] = app.auth.rocNo;
                dr["user_id"] = app.auth.userId;
                dr["refNo"] = app.auth.refNo;
                dr["apply_status"] = app.appHeader.apply_status;
                dr["apply_remark"] = app.appHeader.apply_remark;
                dr["approve_by"] = app.appHeader.approve_by;
                dr["approve_status"] = app.appHeader.approve_status;
                dr["approve_remark"] = app.appHeader.approve_remark;
                dr["note"] = app.appHeader.note;
                dr["sa"] = app.sa.code;
                dr["scn_no"] = app.scnInfo.scnNo;
                dr["internal_scn"] = app.scnInfo.intScnNo;
                dr["charge_to_acct"] = app.payInfo.s_ChargeToAcct;
                dr["applicant_name"] = app.applicant.name;
                dr["applicant_phone"] = app.applicant.phone;
                dr["from_glex"] = app.appHeader.bFromGLEX;
                dr["from_id"] = app.sender.fromID;
                dr["e_doc"] = app.appHeader.eDoc;
                dr["snrf"] = app.sender.snrf;

                if (app.auth.applyDate != "") dr["apply_on"] = Utility.ConvertStrToDateTime(app.auth.applyDate);
                if (app.appHeader.approve_on != "")
                    dr["approve_on"] = Utility.ConvertStrToDateTime(app.appHeader.approve_on);
                if (app.s_bookDate != "")
                    dr["book_date"] = Utility.ConvertStrToDateTime(app.s_bookDate);

                if (dt.Rows.Count == 0) dt.Rows.Add(dr);

                bRes = true;

            }
            catch (Exception ex)
            {
                errMsg = ex.TargetSite + "\n" + ex.Source + "\n" + ex.Message;
                bRes = false;
            }

            return bRes;
        }
        /// <summary>
        /// Rebuilds the machinery lines. used_from and used_to are converted only when present, and
        /// required_no takes s_Required unchanged.
        /// </summary>
        public bool Booking_Machine_Itm(ref MachineInfoLst MachineLst, ref DataTable dt, string ownRefNo)
        {
            bool bRes = false;

            try
            {
                // empty old records 1st
                for (int x = 0; x < dt.Rows.Count; x++) dt.Rows[x].Delete();

                for (int i = 0; i < MachineLst.Count; i++)
                {
                    MachineInfo mi = MachineLst.Item(i);
                    DataRow dr = dt.NewRow();

                    dr["own_refNo"] = ownRefNo;
                    dr["type"] = mi.s_Type;
                    dr["equipment"] = mi.s_Equipment;
                    if (mi.s_UseFromDateTime != "")
                        dr["used_from"] = Utility.ConvertStrToDateTime(mi.s_UseFromDateTime);
                    if (mi.s_UseToDateTime != "")
                        dr["used_to"] = Utility.ConvertStrToDateTime(mi.s_UseToDateTime);
                    // location and remark are copied as given alongside the required count.
                    dr["required_no"] = mi.s_Required;
                    dr["location"] = mi.s_Location;
                    dr["remark"] = mi.s_Remark;

                    dt.Rows.Add(dr);
                }
                bRes = true;
            }
            catch (Exception ex)
            {
                errMsg = ex.TargetSite + "\n" + ex.Source + "\n" + ex.Message;
                bRes = false;
            }

            return bRes;
        }

        /// <summary>
        /// Writes the status change job into the container system. refno is sa.code followed by
        /// refNo with no trimming, unlike the Cont_ methods, so padded values keep their spaces in
        /// the key. FL maps to oldStatus FCL and newStatus LCL, LF the other way round. Any other
        /// code leaves both columns as they were.
        /// </summary>
        public bool ChgStatusHdr(ref ApplyChangeContStatus app, ref DataTable dt)
        {
            bool bRes = false;
            try
            {
                DataRow dr = null;
                if (dt.Rows.Count == 0)
                {
                    dr = dt.NewRow();
                    // refno and shipAgent are set only when the row is created. scn, submiton,
                    // jobStatus and completed change on every call.
                    dr["refno"] = app.sa.code + app.auth.refNo;
                    dr["shipAgent"] = app.sa.code;
                }
                else dr = dt.Rows[0];

                dr["scn"] = app.scnInfo.scnNo;
                dr["submiton"] = DateTime.Now;
                dr["jobStatus"] = app.appHeader.apply_status;
                dr["completed"] = false;

                if (app.s_Change_status == "FL")
                {
                    dr["oldStatus"] = "FCL";
                    dr["newStatus"] = "LCL";
                }
                else if (app.s_Change_status == "LF")
                {
                    dr["oldStatus"] = "LCL";
                    dr["newStatus"] = "FCL";
                }

                // requiredon is converted only when required_on is non-empty.
                if (app.required_on != "") dr["requiredon"] = Utility.ConvertStrToDateTime(app.required_on);

                if (dt.Rows.Count == 0) dt.Rows.Add(dr);

                bRes = true;

            }
            catch (Exception ex)
            {
                errMsg = ex.TargetSite.Name + "\n" + ex.Source + "\n" + ex.Message;
                bRes = false;
            }

            return bRes;
        }

        /// <summary>
        /// Replaces the item rows in the database directly. A DELETE on chgstatusitem for the
        /// concatenated refno runs first through PortSqlMethod.sqlCont, then the new rows are added
        /// to dt. The old rows are removed by that statement, not by deleting rows in dt.
        /// </summary>
        public bool ChgStatusItm(ref ApplyChangeContStatus app, ref DataTable dt)
        {
            bool bRes = false;

            try
            {
                // empty old records 1st
                string sDQL = "Delete chgstatusitem where refNo = '" + SqlText(app.sa.code + app.auth.refNo) + "'"; // Fix index key problem
                // If the delete fails, the method returns false before adding any rows, with the
                // database message in errMsg. If it succeeds and a later step throws, the old
                // items are already gone from the database while dt holds only part of the new
                // ones.
                if (!PortSqlMethod.sqlCont.ExecuteNonQuery(sDQL))
                {
                    errMsg = PortSqlMethod.sqlCont.GetErrorMsg;
                    return bRes;
                }

                for (int i = 0; i < app.contLst.Count; i++)
                {
                    ContainerInfo ci = app.contLst.Item(i);
                    DataRow dr = dt.NewRow();

                    // The key is built the same way as in ChgStatusHdr, untrimmed, so items match
                    // their header.
                    dr["refno"] = app.sa.code + app.auth.refNo; // Fix index key problem
                    dr["scn"] = app.scnInfo.scnNo;
                    dr["containerno"] = ci.s_contNo;
                    // Each container gets the same translation as the header. A code other than FL
                    // or LF leaves contStatus and newcontStatus at their defaults.
                    if (app.s_Change_status == "FL")
                    {
                        dr["contStatus"] = "FCL";
                        dr["newcontStatus"] = "LCL";
                    }
                    else if (app.s_Change_status == "LF")
                    {
                        dr["contStatus"] = "LCL";
                        dr["newcontStatus"] = "FCL";
                    }
                    dt.Rows.Add(dr);
                }

                bRes = true;

            }
            catch (Exception ex)
            {
                errMsg = ex.TargetSite.Name + "\n" + ex.Source + "\n" + ex.Message;
                bRes = false;
            }

            return bRes;
        }

        /// <summary>
        /// Upserts a trader reference row. A new row gets the fixed company_code "KP", the trader
        /// code and date_add. Later calls change only the other columns, so this method never
        /// alters the trader code of an existing row.
        /// </summary>
        public bool Ref_Trader_Profile(ref TraderProfile app, ref DataTable dt)
        {
            bool bRes = false;
            try
            {
                DataRow dr = null;
                if (dt.Rows.Count == 0)
                {
                    dr = dt.NewRow();
                    dr["company_code"] = "KP";
                    dr["trader_code"] = app.trader.code;
                    dr["date_add"] = DateTime.Now;
                }
                else dr = dt.Rows[0];

                // date_update moves forward on every call, while date_add stays at its creation
                // time.
                dr["date_update"] = DateTime.Now;
                dr["trader_name"] = app.trader.name;
                dr["short_name"] = app.trader.shortName;
                dr["add1"] = app.trader.addr1;
                dr["add2"] = app.trader.addr2;
                dr["add3"] = app.trader.addr3;
                dr["add4"] = app.trader.addr4;
                dr["tlx_no"] = app.trader.tlx;
                dr["tel_no"] = app.trader.tel;
                dr["fax_no"] = app.trader.fax;
                dr["contact_name"] = app.trader.contact_name;
                // ah_code takes acctHolderCode, and custom_agent_code takes customCode.
                dr["ah_code"] = app.trader.acctHolderCode;
                dr["custom_agent_code"] = app.trader.customCode;
                dr["entry_id"] = app.entryID;

                // Each b_ flag is copied to its own column, one per role such as sa, owner or
                // haulier.
                dr["sa"] = app.b_sa;
                dr["owner"] = app.b_owner;
                dr["haulier"] = app.b_haulier;
                dr["box_operator"] = app.b_box;
                dr["container_agent"] = app.b_contAgen;
                dr["tally_clerk"] = app.b_tally;
                dr["stevedore"] = app.b_stev;
                dr["charterer"] = app.b_chart;
                dr["importer"] = app.b_import;
                dr["exporter"] = app.b_exp;
                dr["fa"] = app.b_fa;
                dr["ff"] = app.b_ff;

                if (dt.Rows.Count == 0) dt.Rows.Add(dr);

                bRes = true;

            }
            catch (Exception ex)
            {
                errMsg = ex.TargetSite.Name + "\n" + ex.Source + "\n" + ex.Message;
                bRes = false;
            }

            return bRes;
        }

        /// <summary>
        /// Upserts an equipment reference row with the create-only key pattern: company_code, code
        /// and date_add on creation; name, model and entry_id on every call.
        /// </summary>
        public bool Ref_Equipment_code(ref Equipment app, ref DataTable dt)
        {
            bool bRes = false;
            try
            {
                DataRow dr = null;
                if (dt.Rows.Count == 0)
                {
                    dr = dt.NewRow();
                    dr["company_code"] = "KP";
                    dr["code"] = app.equip_code;
                    dr["date_add"] = DateTime.Now;
                }
                else dr = dt.Rows[0];

                dr["date_update"] = DateTime.Now;
                dr["name"] = app.equip_name;
                dr["modelno"] = app.equip_model;
                dr["entry_id"] = app.entryID;

                if (dt.Rows.Count == 0) dt.Rows.Add(dr);

                bRes = true;

            }
            catch (Exception ex)
            {
                errMsg = ex.TargetSite.Name + "\n" + ex.Source + "\n" + ex.Message;
                bRes = false;
            }

            return bRes;
        }

        /// <summary>
        /// Upserts a shift category row keyed by company_code and code. charge_rate takes
        /// d_chargerate as given.
        /// </summary>
        public bool Ref_Shift_Category(ref ShiftCat app, ref DataTable dt)
        {
            bool bRes = false;
            try
            {
                DataRow dr = null;
                if (dt.Rows.Count == 0)
                {
                    dr = dt.NewRow();
                    dr["company_code"] = "KP";
                    dr["code"] = app.shift_code;
                    dr["date_add"] = DateTime.Now;
                }
                else dr = dt.Rows[0];

                dr["date_update"] = DateTime.Now;
                dr["descr"] = app.shift_desc;
                dr["charge_rate"] = app.d_chargerate;
                dr["entry_id"] = app.entry_id;

                if (dt.Rows.Count == 0) dt.Rows.Add(dr);

                bRes = true;

            }
            catch (Exception ex)
            {
                errMsg = ex.TargetSite.Name + "\n" + ex.Source + "\n" + ex.Message;
                bRes = false;
            }

            return bRes;
        }

        /// <summary>
        /// Generic code row keyed by company_code, code and type, all three written only on
        /// creation. After that only descr, entry_id and date_update change.
        /// </summary>
        public bool port_gen_table(ref CommonClass app, ref DataTable dt)
        {
            bool bRes = false;
            try
            {
                DataRow dr = null;
                if (dt.Rows.Count == 0)
                {
                    dr = dt.NewRow();
                    dr["company_code"] = "KP";
                    dr["code"] = app.code;
                    dr["type"] = app.type;
                    dr["date_add"] = DateTime.Now;
                }
                else dr = dt.Rows[0];

                dr["date_update"] = DateTime.Now;
                dr["descr"] = app.desc;
                dr["entry_id"] = app.entry_id;

                if (dt.Rows.Count == 0) dt.Rows.Add(dr);

                bRes = true;

            }
            catch (Exception ex)
            {
                errMsg = ex.TargetSite.Name + "\n" + ex.Source + "\n" + ex.Message;
                bRes = false;
            }

            return bRes;
        }
        /// <summary>
        /// Port code row keyed by company_code and port_code. port_name takes app.desc.
        /// </summary>
        public bool Ref_Port_Code(ref CommonClass app, ref DataTable dt)
        {
            bool bRes = false;
            try
            {
                DataRow dr = null;
                if (dt.Rows.Count == 0)
                {
                    dr = dt.NewRow();
                    dr["company_code"] = "KP";
                    dr["port_code"] = app.code;
                    dr["date_add"] = DateTime.Now;
                }
                else dr = dt.Rows[0];

                dr["date_update"] = DateTime.Now;
                dr["port_name"] = app.desc;
                dr["entry_id"] = app.entry_id;

                if (dt.Rows.Count == 0) dt.Rows.Add(dr);

                bRes = true;

            }
            catch (Exception ex)
            {
                errMsg = ex.TargetSite.Name + "\n" + ex.Source + "\n" + ex.Message;
                bRes = false;
            }

            return bRes;
        }

        /// <summary>
        /// Ship class row with the same create-only key pattern. The description goes to
        /// ship_class_desc.
        /// </summary>
        public bool Ref_Ship_Class_Code(ref CommonClass app, ref DataTable dt)
        {
            bool bRes = false;
            try
            {
                DataRow dr = null;
                if (dt.Rows.Count == 0)
                {
                    dr = dt.NewRow();
                    dr["company_code"] = "KP";
                    dr["ship_class_code"] = app.code;
                    dr["date_add"] = DateTime.Now;
                }
                else dr = dt.Rows[0];

                dr["date_update"] = DateTime.Now;
                dr["ship_class_desc"] = app.desc;
                dr["entry_id"] = app.entry_id;

                if (dt.Rows.Count == 0) dt.Rows.Add(dr);

                bRes = true;

            }
            catch (Exception ex)
            {
                errMsg = ex.TargetSite.Name + "\n" + ex.Source + "\n" + ex.Message;
                bRes = false;
            }

            return bRes;
        }

        /// <summary>
        /// Country row with no company_code column, unlike most reference tables here. description
        /// holds app.desc.
        /// </summary>
        public bool Country(ref CommonClass app, ref DataTable dt)
        {
            bool bRes = false;
            try
            {
                DataRow dr = null;
                if (dt.Rows.Count == 0)
                {
                    dr = dt.NewRow();
                    dr["code"] = app.code;
                    dr["date_add"] = DateTime.Now;
                }
                else dr = dt.Rows[0];

                dr["date_update"] = DateTime.Now;
                dr["description"] = app.desc;
                dr["entry_id"] = app.entry_id;

                if (dt.Rows.Count == 0) dt.Rows.Add(dr);

                bRes = true;

            }
            catch (Exception ex)
            {
                errMsg = ex.TargetSite.Name + "\n" + ex.Source + "\n" + ex.Message;
                bRes = false;
            }

            return bRes;
        }

        /// <summary>
        /// Custom station row keyed by company_code and code. descr holds app.desc.
        /// </summary>
        public bool CustomStation(ref CommonClass app, ref DataTable dt)
        {
            bool bRes = false;
            try
            {
                DataRow dr = null;
                if (dt.Rows.Count == 0)
                {
                    dr = dt.NewRow();
                    dr["company_code"] = "KP";
                    dr["code"] = app.code;
                    dr["date_add"] = DateTime.Now;
                }
                else dr = dt.Rows[0];

                dr["date_update"] = DateTime.Now;
                dr["descr"] = app.desc;
                dr["entry_id"] = app.entry_id;

                if (dt.Rows.Count == 0) dt.Rows.Add(dr);

                bRes = true;

            }
            catch (Exception ex)
            {
                errMsg = ex.TargetSite.Name + "\n" + ex.Source + "\n" + ex.Message;
                bRes = false;
            }

            return bRes;
        }

        /// <summary>
        /// Ship type row, the same shape as the ship class row with ship_type_ column names.
        /// </summary>
        public bool Ref_Ship_Type_Code(ref CommonClass app, ref DataTable dt)
        {
            bool bRes = false;
            try
            {
                DataRow dr = null;
                if (dt.Rows.Count == 0)
                {
                    dr = dt.NewRow();
                    dr["company_code"] = "KP";
                    dr["ship_type_code"] = app.code;
                    dr["date_add"] = DateTime.Now;
                }
                else dr = dt.Rows[0];

                dr["date_update"] = DateTime.Now;
                dr["ship_type_desc"] = app.desc;
                dr["entry_id"] = app.entry_id;

                if (dt.Rows.Count == 0) dt.Rows.Add(dr);

                bRes = true;

            }
            catch (Exception ex)
            {
                errMsg = ex.TargetSite.Name + "\n" + ex.Source + "\n" + ex.Message;
                bRes = false;
            }

            return bRes;
        }

        /// <summary>
        /// Ship sub-type row, the same shape again with ship_sub_type_ column names.
        /// </summary>
        public bool Ref_Ship_Sub_Type_Code(ref CommonClass app, ref DataTable dt)
        {
            bool bRes = false;
            try
            {
                DataRow dr = null;
                if (dt.Rows.Count == 0)
                {
                    dr = dt.NewRow();
                    dr["company_code"] = "KP";
                    dr["ship_sub_type_code"] = app.code;
                    dr["date_add"] = DateTime.Now;
                }
                else dr = dt.Rows[0];

                dr["date_update"] = DateTime.Now;
                dr["ship_sub_type_desc"] = app.desc;
                dr["entry_id"] = app.entry_id;

                if (dt.Rows.Count == 0) dt.Rows.Add(dr);

                bRes = true;

            }
            catch (Exception ex)
            {
                errMsg = ex.TargetSite.Name + "\n" + ex.Source + "\n" + ex.Message;
                bRes = false;
            }

            return bRes;
        }

        /// <summary>
        /// On creation the key columns are company_code, ccl_code and ccl_ind. Afterwards only
        /// ccl_desc, entry_id and date_update change.
        /// </summary>
        public bool Ref_CCLCode_Table(ref CCLCode app, ref DataTable dt)
        {
            bool bRes = false;
            try
            {
                DataRow dr = null;
                if (dt.Rows.Count == 0)
                {
                    dr = dt.NewRow();
                    dr["company_code"] = "KP";
                    dr["ccl_code"] = app.ccl_code;
                    dr["ccl_ind"] = app.ccl_ind;
                    dr["date_add"] = DateTime.Now;
                }
                else dr = dt.Rows[0];

                dr["date_update"] = DateTime.Now;
                dr["ccl_desc"] = app.ccl_desc;
                dr["entry_id"] = app.entry_id;

                if (dt.Rows.Count == 0) dt.Rows.Add(dr);

                bRes = true;

            }
            catch (Exception ex)
            {
                errMsg = ex.TargetSite.Name + "\n" + ex.Source + "\n" + ex.Message;
                bRes = false;
            }

            return bRes;
        }

        /// <summary>
        /// Measurement code row. Like Country, it has no company_code.
        /// </summary>
        public bool Measurement(ref CommonClass app, ref DataTable dt)
        {
            bool bRes = false;
            try
            {
                DataRow dr = null;
                if (dt.Rows.Count == 0)
                {
                    dr = dt.NewRow();
                    dr["code"] = app.code;
                    dr["date_add"] = DateTime.Now;
                }
                else dr = dt.Rows[0];

                dr["date_update"] = DateTime.Now;
                dr["descr"] = app.desc;
                dr["entry_id"] = app.entry_id;

                if (dt.Rows.Count == 0) dt.Rows.Add(dr);

                bRes = true;

            }
            catch (Exception ex)
            {
                errMsg = ex.TargetSite.Name + "\n" + ex.Source + "\n" + ex.Message;
                bRes = false;
            }

            return bRes;
        }

        /// <summary>
        /// Cargo detail reference row keyed by rgo_type_code, which is written only on creation. It
        /// stamps update_date but has no date_add, and user_id takes entryID.
        /// </summary>
        public bool Ref_Cargo_Detail(ref RefCargoDtls app, ref DataTable dt)
        {
            bool bRes = false;
            try
            {
                DataRow dr = null;
                if (dt.Rows.Count == 0)
                {
                    dr = dt.NewRow();
                    dr["rgo_type_code"] = app.rgo_code;
                }
                else dr = dt.Rows[0];

                dr["update_date"] = DateTime.Now;
                dr["tpgh_code"] = app.tpgh_code;
                dr["cargo_type_desc"] = app.cargo_dtls;
                dr["user_id"] = app.entryID;
                dr["manifest"] = app.manifest;
                dr["mft_desc"] = app.mft_desc;
                dr["category"] = app.category;
                dr["equipment"] = app.equipment;
                // type takes rgo_type, while the key column rgo_type_code takes rgo_code.
                dr["type"] = app.rgo_type;

                if (dt.Rows.Count == 0) dt.Rows.Add(dr);

                bRes = true;

            }
            catch (Exception ex)
            {
                errMsg = ex.TargetSite.Name + "\n" + ex.Source + "\n" + ex.Message;
                bRes = false;
            }

            return bRes;
        }

        /// <summary>
        /// Creates or updates the stevedoring gang booking header identified by runno. A new row
        /// gets book_No, the SCN numbers and book_date, where book_date is the raw applyDate string
        /// rather than a converted date. done and split_charge are reset to 0 on every call.
        /// </summary>
        public bool StvBookGangHdr(ref BookingGang app, ref DataTable dt, string runno)
        {
            bool bRes = false;
            try
            {
                DataRow dr = null;
                if (dt.Rows.Count == 0)
                {
                    dr = dt.NewRow();
                    dr["book_No"] = runno;
                    dr["scn_no"] = app.scnInfo.scnNo;
                    dr["internal_scn"] = app.scnInfo.intScnNo;
                    dr["book_date"] = app.auth.applyDate;
                }
                else dr = dt.Rows[0];

                // ref_no, the vessel, auth and applicant columns are refreshed on each call, so a
                // resubmission overwrites them.
                dr["ref_no"] = app.appHeader.own_refNo;
                dr["sa"] = app.sa.code;
                dr["vsl_id"] = app.scnInfo.vslInfo.vslID;
                dr["vsl_name"] = app.scnInfo.vslInfo.vslName;
                dr["roc_no"] = app.auth.rocNo;
                dr["user_id"] = app.auth.userId;
                dr["tally_clerk"] = app.s_TallyClerk;
                dr["applicant_name"] = app.applicant.name;
                dr["applicant_phone"] = app.applicant.phone;
                dr["done"] = 0;
                dr["split_charge"] = 0;

                if (dt.Rows.Count == 0) dt.Rows.Add(dr);


                bRes = true;

            }
            catch (Exception ex)
            {
                errMsg = ex.TargetSite + "\n" + ex.Source + "\n" + ex.Message;
                bRes = false;
            }

            return bRes;
        }

        /// <summary>
        /// Applies gang lines to the stevedoring request table. An s_Type of "D" becomes
        /// "Discharge" and any other value "Loading". Lines flagged deleted remove every matching
        /// row; other lines update the first match or add a new row with a fresh request number.
        /// </summary>
        public bool StvBookGangItm(ref GangInfoLst gangLst, ref DataTable dt, string book_no, string scn, string internal_scn)
        {
            bool bRes = false;
            try
            {
                string s = "";
                DataRow[] dr1;
                DataRow dr;
                string sRunno;

                foreach (GangInfo ii in gangLst)
                {
                    s = "";
                    if (ii.s_Type == "D") s = "Discharge";
                    else s = "Loading";

                    // The match uses book_no, the operation text, company, shift and required
                    // time. A deleted line with no match does nothing.
                    dr1 = dt.Select("book_no='" + book_no + "' and oprt_type= '" + s + "' AND gang_co='" + ii.s_Company + "' AND shift='" + ii.s_Shift + "' AND required_on = '" + ii.s_RequiredOn + "'");
                    if (Utility.ConvertObjToBool(ii.s_deleted))
                    {
                        // Every match is deleted, not just the first, so duplicates of the same
                        // line go together.
                        foreach (DataRow drd in dr1)
                            drd.Delete();
                    }
                    else
                    {
                        if (dr1.Length > 0)
                            dr = dr1[0];
                        else
                        {
                            dr = dt.NewRow();
                            dr["book_no"] = book_no;
                            dr["scn_no"] = scn;
                            dr["internal_scn"] = internal_scn;
                            dr["oprt_type"] = s;
                            dr["gang_co"] = ii.s_Company;
                            dr["shift"] = ii.s_Shift;
                            dr["required_on"] = ii.s_RequiredOn;

                            sRunno = "";
                            // A request number is fetched only for new rows, through
                            // StevSqlMethod.GetJobRunno with "RQN". Whatever it leaves in sRunno
                            // is stored.
                            StevSqlMethod.GetJobRunno(ref sRunno, "RQN");
                            dr["request_no"] = sRunno;
                        }
                        // The gang count and remark are overwritten on both new and matched rows.
                        dr["no_of_gang"] = ii.i_RequiredNo;
                        dr["remark"] = ii.s_Remark;

                        if (dr1.Length == 0) dt.Rows.Add(dr);
                    }
                }

                bRes = true;

            }
            catch (Exception ex)
            {
                errMsg = ex.TargetSite + "\n" + ex.Source + "\n" + ex.Message;
                bRes = false;
            }

            return bRes;
        }
        /// <summary>
        /// Rebuilds the simultaneous operation rows of a berth booking. Each row carries Trx "I"
        /// and the berth and SCN from the booking, while each line supplies its own SDL number,
        /// cargo type, chemical, volume, requester and dates.
        /// </summary>
        public bool LCB_SDL(ref BookSimultaneous app, ref DataTable dt)
        {
            bool bRes = false;

            try
            {
                // empty old records 1st
                for (int x = 0; x < dt.Rows.Count; x++) dt.Rows[x].Delete();

                for (int i = 0; i < app.requiredSTLst.Count; i++)
                {
                    SimultaneousInfo si = app.requiredSTLst.Item(i);
                    DataRow dr = dt.NewRow();
                    dr["Berth"] = app.s_Berth;
                    dr["SCN_No"] = app.s_Scn_no;
                    dr["Trx"] = "I";
                    dr["SDL_NO"] = si.s_sdl_no;
                    dr["remark"] = si.s_remark;
                    dr["CargoType"] = si.s_cargo_type;
                    dr["Chemical"] = si.chemical;
                    dr["Volume"] = si.d_volume;
                    dr["RequestedBy"] = si.s_RequestedBy;
                    // remark and Remark both receive s_remark. DataTable matches column names
                    // case-sensitively first and case-insensitively second, so whether these are
                    // one column or two depends on the table's columns.
                    dr["Remark"] = si.s_remark;
                    // A true b_opt_type stores LOAD and false stores DISCHARGE.
                    // Booking_Simultaneous_Itm stores the bool itself instead.
                    if (si.b_opt_type)
                        dr["OprType"] = "LOAD";
                    else dr["OprType"] = "DISCHARGE";
                    if (si.s_RequiredOn != "")
                        dr["RequestedDate"] = Utility.ConvertStrToDateTime(si.s_RequiredOn);
                    // The booking's applyDate is repeated on every row, converted only when
                    // present.
                    if (app.auth.applyDate != "")
                        dr["applyDate"] = Utility.ConvertStrToDateTime(app.auth.applyDate);

                    dt.Rows.Add(dr);
                }
                bRes = true;
            }
            catch (Exception ex)
            {
                errMsg = ex.TargetSite + "\n" + ex.Source + "\n" + ex.Message;
                bRes = false;
            }

            return bRes;
        }
        /// <summary>
        /// Rebuilds the open TL lines with the same shape. Each row carries Trx "I" and the berth
        /// and SCN from the application, plus each line's OTL number, cargo type, volume and
        /// requester.
        /// </summary>
        public bool LCB_OTL(ref ApplyOpenTL app, ref DataTable dt)
        {
            bool bRes = false;

            try
            {
                // empty old records 1st
                for (int x = 0; x < dt.Rows.Count; x++) dt.Rows[x].Delete();

                for (int i = 0; i < app.OTlList.Count; i++)
                {
                    // OTlList is read with an indexer, not Item(i) as most lists here are.
                    OpenTL si = app.OTlList[i];
                    DataRow dr = dt.NewRow();
                    dr["Berth"] = app.berth;
                    dr["SCN_No"] = app.scn_no;
                    dr["Trx"] = "I";
                    dr["OTL_No"] = si.OTL;
                    dr["remark"] = si.Remark;
                    dr["CargoType"] = si.CargoType;
                    dr["Volume"] = si.Volume;
                    dr["RequestedBy"] = si.ReqBy;
                    if (si.ReqDate != "")
                        dr["RequestedDate"] = Utility.ConvertStrToDateTime(si.ReqDate);
                    if (app.auth.applyDate != "")
                        dr["applyDate"] = Utility.ConvertStrToDateTime(app.auth.applyDate);

                    dt.Rows.Add(dr);
                }
                bRes = true;
            }
            catch (Exception ex)
            {
                errMsg = ex.TargetSite + "\n" + ex.Source + "\n" + ex.Message;
                bRes = false;
            }

            return bRes;
        }
        /// <summary>
        /// Rebuilds the other-service lines. Each row carries Trx "I", the SCN number and each
        /// service's PPS number, type, quantity, location and times.
        /// </summary>
        public bool LCB_PPS(ref ApplyOtherService app, ref DataTable dt)
        {
            bool bRes = false;

            try
            {
                // empty old records 1st
                for (int x = 0; x < dt.Rows.Count; x++) dt.Rows[x].Delete();

                for (int i = 0; i < app.ServiceLst.Count; i++)
                {
                    OtherSer si = app.ServiceLst[i];
                    DataRow dr = dt.NewRow();
                    // The i-th service takes its berth from the i-th entry of scnInfo.portOprtLst,
                    // so the two lists are paired by position. Booking_OtherSer_Hdr, by contrast,
                    // reads only the first entry.
                    dr["Berth"] = app.scnInfo.portOprtLst.Item(i).berthNo;
                    dr["SCN_No"] = app.scnInfo.scnNo;
                    dr["Trx"] = "I";
                    dr["PPS_NO"] = si.PPS;
                    dr["requestedBy"] = si.ReqBy;
                    if (si.ReqDate != "")
                        dr["requestedDate"] = Utility.ConvertStrToDateTime(si.ReqDate);
                    dr["OprType"] = si.ServiceType;
                    dr["Qty"] = si.Quantity.qty;
                    dr["Unit"] = si.Quantity.unitCode;
                    dr["ServiceRemark"] = si.ServiceRemark;
                    dr["Location"] = si.Location;
                    // StartTime and EndTime are stored as the raw strings. Only requestedDate and
                    // ApplyDate go through ConvertStrToDateTime.
                    dr["StartTime"] = si.StartTime;
                    dr["EndTime"] = si.EndTime;
                    if (app.auth.applyDate != "")
                        dr["ApplyDate"] = Utility.ConvertStrToDateTime(app.auth.applyDate);

                    dt.Rows.Add(dr);
                }
                bRes = true;
            }
            catch (Exception ex)
            {
                errMsg = ex.TargetSite + "\n" + ex.Source + "\n" + ex.Message;
                bRes = false;
            }

            return bRes;
        }

        /// <summary>
        /// Master gang booking header keyed by scn and refNo, which are set only on creation. sa,
        /// charge_to_acc, the tally clerk and book_date are refreshed on each call.
        /// </summary>
        public bool Master_book_gang_hdr(ref BookingGang app, ref DataTable dt)
        {
            bool bRes = false;
            try
            {
                DataRow dr = null;
                if (dt.Rows.Count == 0)
                {
                    dr = dt.NewRow();
                    dr["scn"] = app.scnInfo.scnNo;
                    dr["refNo"] = app.auth.refNo;
                }
                else dr = dt.Rows[0];

                dr["sa"] = app.sa.code;
                dr["charge_to_acc"] = app.payInfo.s_ChargeToAcct;
                dr["tally_clerk"] = app.s_TallyClerk;
                if (app.s_BookDate != "")
                    dr["book_date"] = Utility.ConvertStrToDateTime(app.s_BookDate);

                if (dt.Rows.Count == 0) dt.Rows.Add(dr);

                bRes = true;

            }
            catch (Exception ex)
            {
                errMsg = ex.TargetSite + "\n" + ex.Source + "\n" + ex.Message;
                bRes = false;
            }

            return bRes;
        }

        /// <summary>
        /// Rebuilds the master gang lines under scn and refNo, repeating book_date on each line
        /// when it is known. oprt_type keeps the raw s_Type code here, while StvBookGangItm
        /// translates it.
        /// </summary>
        public bool Master_book_gang_Itm(ref BookingGang app, ref DataTable dt)
        {
            bool bRes = false;

            try
            {
                // empty old records 1st
                for (int x = 0; x < dt.Rows.Count; x++) dt.Rows[x].Delete();

                for (int i = 0; i < app.requiredGangLst.Count; i++)
                {
                    GangInfo si = app.requiredGangLst.Item(i);
                    DataRow dr = dt.NewRow();
                    dr["scn"] = app.scnInfo.scnNo;
                    dr["refNo"] = app.auth.refNo;
                    if (app.s_BookDate != "")
                        dr["book_date"] = Utility.ConvertStrToDateTime(app.s_BookDate);
                    dr["oprt_type"] = si.s_Type;
                    dr["gang_co"] = si.s_Company;
                    dr["shift"] = si.s_Shift;
                    dr["no_of_gang"] = si.i_RequiredNo;
                    dr["remark"] = si.s_Remark;
                    dt.Rows.Add(dr);
                }
                bRes = true;
            }
            catch (Exception ex)
            {
                errMsg = ex.TargetSite + "\n" + ex.Source + "\n" + ex.Message;
                bRes = false;
            }

            return bRes;
        }
        /// <summary>
        /// Master water header keyed by scn and refNo on creation. water_service takes s_SvrType.
        /// </summary>
        public bool Master_book_water_hdr(ref BookingWater app, ref DataTable dt)
        {
            bool bRes = false;
            try
            {
                DataRow dr = null;
                if (dt.Rows.Count == 0)
                {
                    dr = dt.NewRow();
                    dr["scn"] = app.scnInfo.scnNo;
                    dr["refNo"] = app.auth.refNo;
                }
                else dr = dt.Rows[0];

                dr["sa"] = app.sa.code;
                dr["charge_to_acc"] = app.payInfo.s_ChargeToAcct;
                dr["water_service"] = app.s_SvrType;
                if (app.s_bookDate != "")
                    dr["book_date"] = Utility.ConvertStrToDateTime(app.s_bookDate);

                if (dt.Rows.Count == 0) dt.Rows.Add(dr);

                bRes = true;

            }
            catch (Exception ex)
            {
                errMsg = ex.TargetSite + "\n" + ex.Source + "\n" + ex.Message;
                bRes = false;
            }

            return bRes;
        }

        /// <summary>
        /// Rebuilds the master water lines. The amount goes to request_amt and request_unit, while
        /// Booking_Water_Itm writes required_amt and required_unit.
        /// </summary>
        public bool Master_book_water_Itm(ref BookingWater app, ref DataTable dt)
        {
            bool bRes = false;

            try
            {
                // empty old records 1st
                for (int x = 0; x < dt.Rows.Count; x++) dt.Rows[x].Delete();

                for (int i = 0; i < app.requiredWaterLst.Count; i++)
                {
                    WaterInfo si = app.requiredWaterLst.Item(i);
                    DataRow dr = dt.NewRow();
                    dr["scn"] = app.scnInfo.scnNo;
                    dr["refNo"] = app.auth.refNo;
                    if (app.s_bookDate != "")
                        dr["book_date"] = Utility.ConvertStrToDateTime(app.s_bookDate);
                    dr["oprt_type"] = si.s_Type;
                    dr["shift"] = si.s_Shift;
                    dr["request_amt"] = si.requiredAmt.qty;
                    dr["request_unit"] = si.requiredAmt.unitCode;
                    dr["remark"] = si.s_Remark;
                    dt.Rows.Add(dr);
                }
                bRes = true;
            }
            catch (Exception ex)
            {
                errMsg = ex.TargetSite + "\n" + ex.Source + "\n" + ex.Message;
                bRes = false;
            }

            return bRes;
        }

        /// <summary>
        /// Master machinery header keyed by scn and refNo. It adds sa, the charge account and
        /// book_date when present.
        /// </summary>
        public bool Master_book_machine_hdr(ref BookingMachinery app, ref DataTable dt)
        {
            bool bRes = false;
            try
            {
                DataRow dr = null;
                if (dt.Rows.Count == 0)
                {
                    dr = dt.NewRow();
                    dr["scn"] = app.scnInfo.scnNo;
                    dr["refNo"] = app.auth.refNo;
                }
                else dr = dt.Rows[0];

                dr["sa"] = app.sa.code;
                dr["charge_to_acc"] = app.payInfo.s_ChargeToAcct;
                if (app.s_bookDate != "")
                    dr["book_date"] = Utility.ConvertStrToDateTime(app.s_bookDate);

                if (dt.Rows.Count == 0) dt.Rows.Add(dr);

                bRes = true;

            }
            catch (Exception ex)
            {
                errMsg = ex.TargetSite + "\n" + ex.Source + "\n" + ex.Message;
                bRes = false;
            }

            return bRes;
        }
        /// <summary>
        /// Rebuilds the master machinery lines, converting book_date, used_from and used_to each
        /// only when present.
        /// </summary>
        public bool Master_book_machine_Itm(ref BookingMachinery app, ref DataTable dt)
        {
            bool bRes = false;

            try
            {
                // empty old records 1st
                for (int x = 0; x < dt.Rows.Count; x++) dt.Rows[x].Delete();

                for (int i = 0; i < app.MachineryLst.Count; i++)
                {
                    MachineInfo si = app.MachineryLst.Item(i);
                    DataRow dr = dt.NewRow();
                    dr["scn"] = app.scnInfo.scnNo;
                    dr["refNo"] = app.auth.refNo;
                    if (app.s_bookDate != "")
                        dr["book_date"] = Utility.ConvertStrToDateTime(app.s_bookDate);
                    dr["type"] = si.s_Type;
                    dr["equipment"] = si.s_Equipment;
                    if (si.s_UseFromDateTime != "")
                        dr["used_from"] = Utility.ConvertStrToDateTime(si.s_UseFromDateTime);
                    if (si.s_UseToDateTime != "")
                        dr["used_to"] = Utility.ConvertStrToDateTime(si.s_UseToDateTime);
                    dr["required_no"] = si.s_Required;
                    dr["location"] = si.s_Location;
                    dr["remark"] = si.s_Remark;
                    dt.Rows.Add(dr);
                }
                bRes = true;
            }
            catch (Exception ex)
            {
                errMsg = ex.TargetSite + "\n" + ex.Source + "\n" + ex.Message;
                bRes = false;
            }

            return bRes;
        }

        /// <summary>
        /// Master pilotage header. book_date here comes from sRequiredOn, not from sBookDate as in
        /// Booking_Pilot.
        /// </summary>
        public bool Master_book_pilotage(ref BookingPilot app, ref DataTable dt)
        {
            bool bRes = false;
            try
            {
                DataRow dr = null;
                if (dt.Rows.Count == 0)
                {
                    dr = dt.NewRow();
                    dr["scn"] = app.scnInfo.scnNo;
                    dr["refNo"] = app.auth.refNo;
                }
                else dr = dt.Rows[0];

                dr["sa"] = app.sa.code;
                dr["charge_to_acc"] = app.payInfo.s_ChargeToAcct;
                dr["service_type"] = app.sServiceType;
                dr["movement_type"] = app.sMovementType;
                if (app.sRequiredOn != "")
                    dr["book_date"] = Utility.ConvertStrToDateTime(app.sRequiredOn);

                if (dt.Rows.Count == 0) dt.Rows.Add(dr);

                bRes = true;

            }
            catch (Exception ex)
            {
                errMsg = ex.TargetSite + "\n" + ex.Source + "\n" + ex.Message;
                bRes = false;
            }

            return bRes;
        }

        /// <summary>
        /// Master food header keyed by scn and refNo. It adds the custom registration number and
        /// ttl_ton.
        /// </summary>
        public bool Master_book_food_hdr(ref BookingFood app, ref DataTable dt)
        {
            bool bRes = false;
            try
            {
                DataRow dr = null;
                if (dt.Rows.Count == 0)
                {
                    dr = dt.NewRow();
                    dr["scn"] = app.scnInfo.scnNo;
                    dr["refNo"] = app.auth.refNo;
                }
                else dr = dt.Rows[0];

                dr["sa"] = app.sa.code;
                dr["charge_to_acc"] = app.payInfo.s_ChargeToAcct;
                dr["custom_reg_no"] = app.s_custom_reg_no;
                dr["ttl_ton"] = app.ttl_ton;
                if (app.s_bookDate != "")
                    dr["book_date"] = Utility.ConvertStrToDateTime(app.s_bookDate);

                if (dt.Rows.Count == 0) dt.Rows.Add(dr);

                bRes = true;

            }
            catch (Exception ex)
            {
                errMsg = ex.TargetSite + "\n" + ex.Source + "\n" + ex.Message;
                bRes = false;
            }

            return bRes;
        }

        /// <summary>
        /// Rebuilds the master food lines in the same shape as the master water lines.
        /// </summary>
        public bool Master_book_food_Itm(ref BookingFood app, ref DataTable dt)
        {
            bool bRes = false;

            try
            {
                // empty old records 1st
                for (int x = 0; x < dt.Rows.Count; x++) dt.Rows[x].Delete();

                for (int i = 0; i < app.requiredFoodLst.Count; i++)
                {
                    FoodInfo si = app.requiredFoodLst.Item(i);
                    DataRow dr = dt.NewRow();
                    dr["scn"] = app.scnInfo.scnNo;
                    dr["refNo"] = app.auth.refNo;
                    if (app.s_bookDate != "")
                        dr["book_date"] = Utility.ConvertStrToDateTime(app.s_bookDate);
                    dr["oprt_type"] = si.s_Type;
                    dr["shift"] = si.s_Shift;
                    dr["request_amt"] = si.requiredAmt.qty;
                    dr["request_unit"] = si.requiredAmt.unitCode;
                    dr["remark"] = si.s_Remark;
                    dt.Rows.Add(dr);
                }
                bRes = true;
            }
            catch (Exception ex)
            {
                errMsg = ex.TargetSite + "\n" + ex.Source + "\n" + ex.Message;
                bRes = false;
            }

            return bRes;
        }

        /// <summary>
        /// Header for a simultaneous operation booking. scn_no and berth come from the booking's
        /// own s_Scn_no and s_Berth, not from scnInfo.
        /// </summary>
        public bool Booking_Simultaneous_Hdr(ref BookSimultaneous app, ref DataTable dt)
        {
            bool bRes = false;
            DataRow dr = null;
            if (dt.Rows.Count == 0) dr = dt.NewRow();
            else dr = dt.Rows[0];

            try
            {
                dr["own_refNo"] = app.appHeader.own_refNo;
                dr["roc_no"] = app.auth.rocNo;
                dr["user_id"] = app.auth.userId;
                dr["refNo"] = app.auth.refNo;
                dr["apply_status"] = app.appHeader.apply_status;
                dr["apply_remark"] = app.appHeader.apply_remark;
                dr["approve_by"] = app.appHeader.approve_by;
                dr["approve_status"] = app.appHeader.approve_status;
                dr["approve_remark"] = app.appHeader.approve_remark;
                dr["scn_no"] = app.s_Scn_no;
                dr["berth"] = app.s_Berth;
                dr["applicant_name"] = app.applicant.name;
                dr["applicant_phone"] = app.applicant.phone;
                dr["from_glex"] = app.appHeader.bFromGLEX;
                dr["from_id"] = app.sender.fromID;
                dr["e_doc"] = app.appHeader.eDoc;
                dr["snrf"] = app.sender.snrf;

                if (app.auth.applyDate != "") dr["apply_on"] = Utility.ConvertStrToDateTime(app.auth.applyDate);
                if (app.appHeader.approve_on != "")
                    dr["approve_on"] = Utility.ConvertStrToDateTime(app.appHeader.approve_on);

                if (dt.Rows.Count == 0) dt.Rows.Add(dr);

                bRes = true;

            }
            catch (Exception ex)
            {
                errMsg = ex.TargetSite + "\n" + ex.Source + "\n" + ex.Message;
                bRes = false;
            }

            return bRes;
        }
        /// <summary>
        /// Rebuilds the simultaneous operation lines for ownRefNo. opt_type stores the bool
        /// b_opt_type directly, where LCB_SDL translates it to text.
        /// </summary>
        public bool Booking_Simultaneous_Itm(ref SimultaneousInfoLst StLst, ref DataTable dt, string ownRefNo)
        {
            bool bRes = false;

            try
            {
                // empty old records 1st
                for (int x = 0; x < dt.Rows.Count; x++) dt.Rows[x].Delete();

                for (int i = 0; i < StLst.Count; i++)
                {
                    SimultaneousInfo si = StLst.Item(i);
                    DataRow dr = dt.NewRow();

                    dr["own_refNo"] = ownRefNo;
                    dr["opt_type"] = si.b_opt_type;
                    dr["sdl_no"] = si.s_sdl_no;
                    // requested_on is converted only when s_RequiredOn is present.
                    if (si.s_RequiredOn != "")
                        dr["requested_on"] = Utility.ConvertStrToDateTime(si.s_RequiredOn);
                    dr["requested_by"] = si.s_RequestedBy;
                    dr["volume"] = si.d_volume;
                    dr["chemical"] = si.chemical;
                    dr["cargo_type"] = si.s_cargo_type;
                    dr["remark"] = si.s_remark;

                    dt.Rows.Add(dr);
                }
                bRes = true;
            }
            catch (Exception ex)
            {
                errMsg = ex.TargetSite + "\n" + ex.Source + "\n" + ex.Message;
                bRes = false;
            }

            return bRes;
        }
        /// <summary>
        /// Header for an open TL application. scn_no and berth come from the application's own
        /// scn_no and berth members.
        /// </summary>
        public bool Booking_OTL_Hdr(ref ApplyOpenTL app, ref DataTable dt)
        {
            bool bRes = false;
            DataRow dr = null;
            if (dt.Rows.Count == 0) dr = dt.NewRow();
            else dr = dt.Rows[0];

            try
            {
                dr["own_refNo"] = app.appHeader.own_refNo;
                dr["roc_no"] = app.auth.rocNo;
                dr["user_id"] = app.auth.userId;
                dr["refNo"] = app.auth.refNo;
                dr["apply_status"] = app.appHeader.apply_status;
                dr["apply_remark"] = app.appHeader.apply_remark;
                dr["approve_by"] = app.appHeader.approve_by;
                dr["approve_status"] = app.appHeader.approve_status;
                dr["approve_remark"] = app.appHeader.approve_remark;
                dr["scn_no"] = app.scn_no;
                dr["berth"] = app.berth;
                dr["applicant_name"] = app.applicant.name;
                dr["applicant_phone"] = app.applicant.phone;
                dr["from_glex"] = app.appHeader.bFromGLEX;
                dr["from_id"] = app.sender.fromID;
                dr["e_doc"] = app.appHeader.eDoc;
                dr["snrf"] = app.sender.snrf;

                if (app.auth.applyDate != "") dr["apply_on"] = Utility.ConvertStrToDateTime(app.auth.applyDate);
                if (app.appHeader.approve_on != "")
                    dr["approve_on"] = Utility.ConvertStrToDateTime(app.appHeader.approve_on);

                if (dt.Rows.Count == 0) dt.Rows.Add(dr);

                bRes = true;

            }
            catch (Exception ex)
            {
                errMsg = ex.TargetSite + "\n" + ex.Source + "\n" + ex.Message;
                bRes = false;
            }

            return bRes;
        }

        /// <summary>
        /// Rebuilds the open TL lines for ownRefNo from the indexed OtLst, one row per entry.
        /// </summary>
        public bool Booking_OTL_Itm(ref OpenTLList OtLst, ref DataTable dt, string ownRefNo)
        {
            bool bRes = false;

            try
            {
                // empty old records 1st
                for (int x = 0; x < dt.Rows.Count; x++) dt.Rows[x].Delete();

                for (int i = 0; i < OtLst.Count; i++)
                {
                    OpenTL si = OtLst[i];
                    DataRow dr = dt.NewRow();

                    dr["own_refNo"] = ownRefNo;
                    dr["otl_no"] = si.OTL;
                    // requestDate is converted only when ReqDate is present.
                    if (si.ReqDate != "")
                        dr["requestDate"] = Utility.ConvertStrToDateTime(si.ReqDate);
                    dr["RequestBy"] = si.ReqBy;
                    dr["volume"] = si.Volume;
                    dr["cargoType"] = si.CargoType;

                    dr["remark"] = si.Remark;

                    dt.Rows.Add(dr);
                }
                bRes = true;
            }
            catch (Exception ex)
            {
                errMsg = ex.TargetSite + "\n" + ex.Source + "\n" + ex.Message;
                bRes = false;
            }

            return bRes;
        }
        /// <summary>
        /// Header for an other-service application. berth is written only when at least one port
        /// operator exists, taken from the first entry; otherwise the column keeps its value.
        /// </summary>
        public bool Booking_OtherSer_Hdr(ref ApplyOtherService app, ref DataTable dt)
        {
            bool bRes = false;
            DataRow dr = null;
            if (dt.Rows.Count == 0) dr = dt.NewRow();
            else dr = dt.Rows[0];

            try
            {
                dr["own_refNo"] = app.appHeader.own_refNo;
                dr["roc_no"] = app.auth.rocNo;
                dr["user_id"] = app.auth.userId;
                dr["refNo"] = app.auth.refNo;
                dr["apply_status"] = app.appHeader.apply_status;
                dr["apply_remark"] = app.appHeader.apply_remark;
                dr["approve_by"] = app.appHeader.approve_by;
                dr["approve_status"] = app.appHeader.approve_status;
                dr["approve_remark"] = app.appHeader.approve_remark;
                dr["scn_no"] = app.scnInfo.scnNo;
                if (app.scnInfo.portOprtLst.Count > 0) dr["berth"] = app.scnInfo.portOprtLst.Item(0).berthNo;
                dr["applicant_name"] = app.applicant.name;
                dr["applicant_phone"] = app.applicant.phone;
                dr["from_glex"] = app.appHeader.bFromGLEX;
                dr["from_id"] = app.sender.fromID;
                dr["e_doc"] = app.appHeader.eDoc;
                dr["snrf"] = app.sender.snrf;

                if (app.auth.applyDate != "") dr["apply_on"] = Utility.ConvertStrToDateTime(app.auth.applyDate);
                if (app.appHeader.approve_on != "")
                    dr["approve_on"] = Utility.ConvertStrToDateTime(app.appHeader.approve_on);

                if (dt.Rows.Count == 0) dt.Rows.Add(dr);

                bRes = true;

            }
            catch (Exception ex)
            {
                errMsg = ex.TargetSite + "\n" + ex.Source + "\n" + ex.Message;
                bRes = false;
            }

            return bRes;
        }

        /// <summary>
        /// Rebuilds the other-service lines for ownRefNo. The quantity keeps both its value and its
        /// unit, and StartTime and EndTime stay raw strings.
        /// </summary>
        public bool Booking_OtherSer_Itm(ref OtherSerList OSLst, ref DataTable dt, string ownRefNo)
        {
            bool bRes = false;

            try
            {
                // empty old records 1st
                for (int x = 0; x < dt.Rows.Count; x++) dt.Rows[x].Delete();

                for (int i = 0; i < OSLst.Count; i++)
                {
                    OtherSer si = OSLst[i];
                    DataRow dr = dt.NewRow();

                    dr["own_refNo"] = ownRefNo;
                    dr["PPS"] = si.PPS;
                    dr["ServiceType"] = si.ServiceType;
                    // requestDate follows the usual non-empty rule, and the other fields are
                    // copied as given.
                    if (si.ReqDate != "")
                        dr["requestDate"] = Utility.ConvertStrToDateTime(si.ReqDate);
                    dr["StartTime"] = si.StartTime;
                    dr["EndTime"] = si.EndTime;
                    dr["Quantity"] = si.Quantity.qty;
                    dr["Quantity_unit"] = si.Quantity.unitCode;
                    dr["location"] = si.Location;
                    dr["resquestBy"] = si.ReqBy;
                    dr["SerRemark"] = si.ServiceRemark;

                    dt.Rows.Add(dr);
                }
                bRes = true;
            }
            catch (Exception ex)
            {
                errMsg = ex.TargetSite + "\n" + ex.Source + "\n" + ex.Message;
                bRes = false;
            }

            return bRes;
        }
    }
}
