/*
 * Copies vessel and voyage application documents into the internal vessel and voyage tables,
 * checks whether reference codes exist, adds new reference codes, and reads vessel and voyage rows
 * back into document objects. The two update methods set up an adapter in intAdapter and load the
 * matching row into the caller's DataSet through PortSqlMethod.sqlInternal. They then either build
 * a new row or edit the first row found, and write the table back through that same adapter. The
 * reference-code methods map a logical table name to one SQL statement and run it through
 * PortSqlMethod.sqlRefTable. The read methods load a row and let Read_Table copy it into the
 * document. Every public method reports failure by returning false, with a message in errMsg (or
 * in the code object's s_err).
 */
namespace ra.port.eGatewayLib 
{
    using System;
    using System.Data;
    using System.Data.SqlClient;

    public class InternalSqlMethod  
    {
        /// <summary>
        /// Holds the data adapters that the update methods set up and then reuse, first to load a
        /// table and then to write it back, so one instance is shared across calls on this object.
        /// </summary>
        public InternalAdapter intAdapter = new InternalAdapter();
        /// <summary>
        /// Used only to draw the next running number when a new internal voyage code has to be
        /// generated.
        /// </summary>
        public eGWSqlMethod esql = new eGWSqlMethod();
        /// <summary>
        /// Holds the last failure message; no method clears it on success, so it can still hold a
        /// message from an earlier call.
        /// </summary>
        public string errMsg = "";

        public InternalSqlMethod()
        {
        }

        /// <summary>
        /// Inserts or updates the vessel row whose code is appVsl.vslInfo.vslID under the fixed
        /// company code, filling the "vessel" table of the caller's DataSet on the way. Returns
        /// true only when the write-back through the adapter succeeds.
        /// </summary>
        public bool UpdateToInternalVsl(ref DocClass.ApplyVessel appVsl, ref DataSet ds)
        {
            bool b_ret = false;

            try
            {
                // The adapter must be prepared before OpenTable, because the same adapter object
                // is passed to UpdateTable afterwards to push the changes.
                intAdapter.SetMWVesselFileAd();
                string s_sql = "Select * from mw_vessel_file where vessel_code = '" + SqlText(appVsl.vslInfo.vslID) + "' and company_code = 'KP'";

                if (!PortSqlMethod.sqlInternal.OpenTable("vessel", s_sql, ref ds, ref intAdapter.adMwVesselFile))
                {
                    this.errMsg = PortSqlMethod.sqlInternal.GetErrorMsg;
                    return b_ret;
                }

                DataRow dr = null;

                // No match means a new vessel: only this path sets the key columns, date_add and
                // date_advice, so an existing row keeps its original values for these.
                if (ds.Tables["vessel"].Rows.Count == 0)
                {
                    dr = ds.Tables["vessel"].NewRow();
                    dr["company_code"] = "KP" ;
                    dr["vessel_code"] = appVsl.vslInfo.vslID;
                    dr["date_add"] = DateTime.Now;

                    // An empty apply date leaves date_advice unset, which is DBNull on the new
                    // row.
                    if (appVsl.authInfo.applyDate != "")
                    {
                        dr["date_advice"] = Utility.ConvertStrToDateTime(appVsl.authInfo.applyDate);
                    }
                }
                else
                {
                    // Only the first matching row is edited; any further rows with the same key
                    // are left alone.
                    dr = ds.Tables["vessel"].Rows[0];
                }

                dr["vessel_name"] = appVsl.vslInfo.vslName;
                dr["vessel_sign"] = appVsl.vslInfo.callSign;

                // A zero or negative build year leaves date_built as it was, which is DBNull for a
                // new row and the stored value for an existing one.
                if (appVsl.vslInfo.yearBuild > 0) dr["date_built"] = appVsl.vslInfo.yearBuild;

                dr["dwt"] = appVsl.vslInfo.vslMeasure.dwt.qty;
                dr["grt"] = appVsl.vslInfo.vslMeasure.grt.qty;
                dr["nrt"] = appVsl.vslInfo.vslMeasure.nrt.qty;
                dr["loa"] = appVsl.vslInfo.vslMeasure.loa.qty;
                dr["displwt"] = appVsl.vslInfo.vslMeasure.dispWeight.qty;
                dr["draft"] = appVsl.vslInfo.vslMeasure.stdDraft.qty;
                dr["ship_class_code"] = appVsl.vslInfo.shipClass;
                dr["ship_type_code"] = appVsl.vslInfo.shipType;
                dr["ship_sub_type_code"] = appVsl.vslInfo.shipSubType;
                dr["cargo_type_code"] = "";
                dr["port_regn_code"] = appVsl.vslInfo.regPort;
                dr["country_code"] = appVsl.vslInfo.nationality;
                dr["conference_code"] = appVsl.vslInfo.conference.code;
                dr["consortium_code"] = appVsl.vslInfo.consortium.code; 
                dr["ship_line_code"] = appVsl.vslInfo.shipLine.code;
                dr["ship_agent_code"] = appVsl.vslInfo.sa.code;
                dr["account_holder_code"] = appVsl.vslInfo.sa.acctHolderCode;
                dr["ship_owner_code"] = appVsl.vslInfo.shipOwner.code;
                dr["route_code"] = "";
                dr["entry_id"] = Profile.GUserID;
                dr["date_update"] = DateTime.Now;

                // The new row was built with NewRow but not yet attached, so the count is still
                // zero here and this is what actually adds it. An edited existing row is already
                // in the table.
                if (ds.Tables["vessel"].Rows.Count == 0) ds.Tables["vessel"].Rows.Add(dr);

                if (!PortSqlMethod.sqlInternal.UpdateTable("vessel", ref intAdapter.adMwVesselFile, ref ds)) return b_ret;

                b_ret = true;
            }
            catch (Exception ex)
            {
                this.errMsg = ex.TargetSite.Name + "\n" + ex.Source + "\n" + ex.Message;
                b_ret = false;
            }

            return b_ret;
        }

        /// <summary>
        /// Inserts or updates the voyage row keyed by app.scnInfo.intScnNo. When none exists, it
        /// generates a new internal voyage code, writes it back into app.scnInfo.intScnNo and
        /// inserts the row. vsl_type "V" copies the first cargo entry into the cargo columns, and
        /// any other value blanks them.
        /// </summary>
        public bool UpdateToInternalScn(ref DocClass.ApplySCN app, ref DataSet ds, string vsl_type)
        {
            bool b_ret = false;

            try
            {
                intAdapter.SetMWVoyageFileAd();
                // An empty or not-yet-assigned intScnNo matches nothing, which sends the call down
                // the insert path below.
                string s_sql = "Select * from mw_voyage_file where voyage_code = '" + SqlText(app.scnInfo.intScnNo) + "' and company_code = 'KP'";

                if (!PortSqlMethod.sqlInternal.OpenTable("mw_voyage_file", s_sql, ref ds, ref intAdapter.adMwVoyageFile))
                {
                    this.errMsg = PortSqlMethod.sqlInternal.GetErrorMsg;
                    return b_ret;
                }

                DataRow dr_new;

                if (ds.Tables["mw_voyage_file"].Rows.Count == 0)
                {
                    string s_val = "";
                    int n_month = 0;
                    int n_year = 0;

                    // With no ETA, month and year stay 0, and 0 is what gets passed to GetVoyNo
                    // and padded into the code.
                    if (app.scnInfo.portOprtLst.Item(0).eta != "")
                    {
                        DateTime datetime = Utility.ConvertStrToDateTime(app.scnInfo.portOprtLst.Item(0).eta);
                        n_month = datetime.Month;
                        n_year = datetime.Year;
                    }

                    // A failed number lookup returns false without setting errMsg here.
                    if (!esql.GetVoyNo(ref s_val, n_month, n_year)) return b_ret;

                    // Builds scnNo + two-digit month + four-digit running number; for example
                    // scnNo "ABC", month 3 and s_val "17" give "ABC030017". PadLeft never
                    // truncates, so a number longer than four digits lengthens the code.
                    string s_intScnNo = app.scnInfo.scnNo + n_month.ToString().PadLeft(2, '0') + s_val.PadLeft(4, '0');

                    // DataSet table lookup by name ignores case when only one table matches, so
                    // "MW_Voyage_File" reaches the "mw_voyage_file" table loaded above.
                    dr_new = ds.Tables["MW_Voyage_File"].NewRow();

                    dr_new["Company_Code"] = "KP";
                    dr_new["Voyage_Code"] = s_intScnNo;
                    dr_new["vessel_code"] = app.scnInfo.vslInfo.vslID;

                    if (app.scnInfo.portOprtLst.Count > 0)
                    {
                        if (app.scnInfo.portOprtLst.Item(0).eta != "")
                        {
                            dr_new["ETA"] = Utility.ConvertStrToDateTime(app.scnInfo.portOprtLst.Item(0).eta);
                        }

                        if (app.scnInfo.portOprtLst.Item(0).etd != "")
                        {
                            dr_new["ETD"] = Utility.ConvertStrToDateTime(app.scnInfo.portOprtLst.Item(0).etd);
                        }
                    }

                    dr_new["in_berth_code"] = app.scnInfo.portOprtLst.Item(0).berthNo;
                    dr_new["stevedore_code"] = app.scnInfo.stevedore;
                    dr_new["tally_clerk_code"] = app.scnInfo.tallyClerk;
                    dr_new["sa_voyage_no"] = app.scnInfo.vslInfo.voyageNo;

                    // Only ports longer than three characters are cut to their first three. A port
                    // of exactly three characters, or an empty one, leaves arrival_point unset.
                    if (app.scnInfo.arrivalPort != "" && app.scnInfo.arrivalPort.Length > 3) dr_new["arrival_point"] = app.scnInfo.arrivalPort.Substring(0, 3);

                    dr_new["ACCOUNT_HOLDER_CODE"] = app.sa.acctHolderCode;
                    dr_new["last_port_code"] = app.scnInfo.lastPort;
                    dr_new["next_port_code"] = app.scnInfo.nextPort;
                    dr_new["final_port_code"] = app.scnInfo.finalPort;
                    dr_new["ship_agent_code"] = app.sa.code;
                    dr_new["dwt"] = app.scnInfo.vslInfo.vslMeasure.dwt.qty;
                    dr_new["grt"] = app.scnInfo.vslInfo.vslMeasure.grt.qty;
                    dr_new["nrt"] = app.scnInfo.vslInfo.vslMeasure.nrt.qty;
                    dr_new["loa"] = app.scnInfo.vslInfo.vslMeasure.loa.qty;
                    dr_new["displwt"] = app.scnInfo.vslInfo.vslMeasure.dispWeight.qty;
                    dr_new["draft"] = app.scnInfo.vslInfo.vslMeasure.stdDraft.qty;
                    dr_new["ship_class_code"] = app.scnInfo.vslInfo.shipClass;
                    dr_new["ship_type_code"] = app.scnInfo.vslInfo.shipType;
                    dr_new["ship_sub_type_code"] = app.scnInfo.vslInfo.shipSubType;

                    // For "V" with an empty cargo list, the cargo columns are not written at all,
                    // so they stay DBNull on the new row.
                    if (vsl_type == "V")
                    {
                        if (app.scnInfo.cargo.Count > 0)
                        {
                            dr_new["cargo_type_code"] = app.scnInfo.cargo.Item(0).s_cargo_code;
                            dr_new["cargo_remarks"] = app.scnInfo.cargo.Item(0).s_cargo_desc;
                        }
                    }
                    else
                    {
                        dr_new["cargo_remarks"] = "";
                        dr_new["cargo_type_code"] = "";
                    }

                    dr_new["port_regn_code"] = app.scnInfo.vslInfo.regPort;
                    dr_new["conference_code"] = app.scnInfo.conference.code;
                    dr_new["ship_line_code"] = app.scnInfo.shipLine.code;
                    dr_new["consortium_code"] = app.scnInfo.consortium.code;
                    dr_new["ship_owner_code"] = app.owner.code;
                    dr_new["ship_operator_code"] = "";
                    dr_new["ship_discharge_ton"] = app.scnInfo.discDwt.qty;
                    dr_new["ship_discharge_unit"] = app.scnInfo.discMwt.qty;
                    dr_new["ship_load_ton"] = app.scnInfo.loadDwt.qty;
                    dr_new["ship_load_unit"] = app.scnInfo.loadMwt.qty;
                    // The insert path stamps the literal "H" as entry_id and stores the dates as
                    // text in "dd/MMM/yy hh:mm:ss tt" form (two-digit year, 12-hour clock with
                    // AM/PM marker). The text therefore depends on the current culture's month
                    // names and AM/PM designators.
                    dr_new["entry_id"] = "H";
                    dr_new["date_add"] = DateTime.Now.ToString("dd/MMM/yy hh:mm:ss tt");
                    dr_new["date_update"] = DateTime.Now.ToString("dd/MMM/yy hh:mm:ss tt");
                    dr_new["tugboat_code"] = app.scnInfo.tugboat1;

                    // The row is attached here, so the count check further down finds rows on both
                    // paths.
                    ds.Tables["MW_VOYAGE_FILE"].Rows.Add(dr_new);
                    // The generated code is handed back through the ref parameter so the caller
                    // can use the new key.
                    app.scnInfo.intScnNo = s_intScnNo;
                }
                else
                {
                    // The update path writes ETA into ETA2 and leaves ETA as stored. It fills
                    // ship_agent_code2 from app.sa2 and is the only path that records ATA/ATD. It
                    // leaves date_add, stevedore, tally clerk and the voyage code untouched.
                    dr_new = ds.Tables["MW_VOYAGE_FILE"].Rows[0];

                    dr_new["in_berth_code"] = app.scnInfo.portOprtLst.Item(0).berthNo;
                    dr_new["vessel_code"] = app.scnInfo.vslInfo.vslID;

                    if (app.scnInfo.portOprtLst.Count > 0)
                    {
                        if (app.scnInfo.portOprtLst.Item(0).eta != "")
                        {
                            dr_new["ETA2"] = Utility.ConvertStrToDateTime(app.scnInfo.portOprtLst.Item(0).eta);
                        }

                        if (app.scnInfo.portOprtLst.Item(0).etd != "")
                        {
                            dr_new["ETD"] = Utility.ConvertStrToDateTime(app.scnInfo.portOprtLst.Item(0).etd);
                        }
                    }

                    dr_new["ship_agent_code2"] = app.sa2.code;
                    dr_new["dwt"] = app.scnInfo.vslInfo.vslMeasure.dwt.qty;
                    dr_new["grt"] = app.scnInfo.vslInfo.vslMeasure.grt.qty;
                    dr_new["nrt"] = app.scnInfo.vslInfo.vslMeasure.nrt.qty;
                    dr_new["loa"] = app.scnInfo.vslInfo.vslMeasure.loa.qty;
                    dr_new["displwt"] = app.scnInfo.vslInfo.vslMeasure.dispWeight.qty;
                    dr_new["draft"] = app.scnInfo.vslInfo.vslMeasure.stdDraft.qty;
                    dr_new["ship_class_code"] = app.scnInfo.vslInfo.shipClass;
                    dr_new["ship_type_code"] = app.scnInfo.vslInfo.shipType;
                    dr_new["ship_sub_type_code"] = app.scnInfo.vslInfo.shipSubType;
                    dr_new["port_regn_code"] = app.scnInfo.vslInfo.regPort;
                    dr_new["conference_code"] = app.scnInfo.conference.code;
                    dr_new["ship_line_code"] = app.scnInfo.shipLine.code;
                    dr_new["consortium_code"] = app.scnInfo.consortium.code;
                    dr_new["ship_owner_code"] = app.owner.code;
                    dr_new["ship_operator_code"] = app.scnInfo.shipOperator.code;
                    dr_new["ship_discharge_ton"] = app.scnInfo.discDwt.qty;
                    dr_new["ship_discharge_unit"] = app.scnInfo.discMwt.qty;
                    dr_new["ship_load_ton"] = app.scnInfo.loadDwt.qty;
                    dr_new["ship_load_unit"] = app.scnInfo.loadMwt.qty;

                    if (vsl_type == "V")
                    {
                        if (app.scnInfo.cargo.Count > 0)
                        {
                            dr_new["cargo_remarks"] = app.scnInfo.cargo.Item(0).s_cargo_desc;
                            dr_new["cargo_type_code"] = app.scnInfo.cargo.Item(0).s_cargo_code;
                        }
                    }
                    else
                    {
                        dr_new["cargo_remarks"] = "";
                        dr_new["cargo_type_code"] = "";
                    }

                    // Actual times are set only when present, so an empty string keeps any value
                    // already stored.
                    if (app.scnInfo.portOprtLst.Item(0).ata != "")
                    {
                        dr_new["ata"] = Utility.ConvertStrToDateTime(app.scnInfo.portOprtLst.Item(0).ata);
                    }

                    if (app.scnInfo.portOprtLst.Item(0).atd != "")
                    {
                        dr_new["atd"] = Utility.ConvertStrToDateTime(app.scnInfo.portOprtLst.Item(0).atd);
                    }

                    dr_new["entry_id"] = "H";
                    dr_new["date_update"] = DateTime.Now.ToString("dd/MMM/yy hh:mm:ss tt");
                }

                if (ds.Tables["mw_voyage_file"].Rows.Count == 0) ds.Tables["mw_voyage_file"].Rows.Add(dr_new);

                // A failed write-back returns false without setting errMsg here.
                if (!PortSqlMethod.sqlInternal.UpdateTable("mw_voyage_file", ref intAdapter.adMwVoyageFile, ref ds))
                {
                    return b_ret;
                }

                b_ret = true;
            }
            catch (Exception ex)
            {
                this.errMsg = ex.TargetSite.Name + "\n" + ex.Source + "\n" + ex.Message;
                b_ret = false;
            }

            return b_ret;
        }

        /// <summary>
        /// Returns true only when a row with the given code exists in the physical table behind the
        /// logical TableName. A lookup failure returns false with errMsg set, so a false result
        /// alone does not tell a missing code from an error.
        /// </summary>
        public bool MasterRecordExist(string TableName, string Code)
        {
            bool b_exist = false;
            bool b_ret = false;
            string s_sql = "";
            // Quotes are doubled once here and the result is reused in every statement below.
            string s_code = SqlText(Code);

            // Several logical tables share one physical table and differ only by a flag: trader
            // profiles by sa, owner, stevedore or tally_clerk, CCL codes by CCL_IND F, S or L, and port_gen_table by its
            // type column.
            switch (TableName)
            {
                // The switch has no default, so a TableName not listed leaves s_sql as the empty
                // string it started with.
                case "MW_Port_Code_Table":
                    s_sql = "Select port_code from REF_PORT_CODE where port_code='" + s_code + "'";
                    break;
                case "MW_Cargo_Type_Code_Table":
                    s_sql = "Select CODE from CARGO_CODE where CODE='" + s_code + "'";
                    break;
                case "MW_Ship_Type_Code_Table":
                    s_sql = "Select Ship_Type_Code from REF_SHIP_TYPE_CODE where Ship_Type_Code='" + s_code + "'";
                    break;
                case "MW_Ship_Sub_Type_Code_Table":
                    s_sql = "Select Ship_Sub_Type_Code from REF_SHIP_SUB_TYPE_CODE where Ship_Sub_Type_Code='" + s_code + "'";
                    break;
                case "MW_Country_Code_Table":
                    s_sql = "Select CODE from COUNTRY where CODE='" + s_code + "'";
                    break;
                case "MW_Ship_Agent_File":
                    s_sql = "Select trader_code from REF_TRADER_PROFILE where trader_code='" + s_code + "' and (sa=1)";
                    break;
                case "MW_Ship_Owner_File":
                    s_sql = "Select trader_code from REF_TRADER_PROFILE where trader_code='" + s_code + "' and (owner=1)";
                    break;
                case "MW_STEVEDORE_FILE":
                    s_sql = "Select trader_code from REF_TRADER_PROFILE where trader_code='" + s_code + "' and (stevedore=1)";
                    break;
                case "MW_TALLY_CLERK_FILE":
                    s_sql = "Select trader_code from REF_TRADER_PROFILE where trader_code='" + s_code + "' and (tally_clerk=1)";
                    break;
                case "Conference_Table":
                    s_sql = "Select CCL_Code from REF_CCLCODE_TABLE where CCL_Code='" + s_code + "' and CCL_IND='F'";
                    break;
                case "Consortium_Table":
                    s_sql = "Select CCL_Code from REF_CCLCODE_TABLE where CCL_Code='" + s_code + "' and CCL_IND='S'";
                    break;
                case "ShipLine_Table":
                    s_sql = "Select CCL_Code from REF_CCLCODE_TABLE where CCL_Code='" + s_code + "' and CCL_IND='L'";
                    break;
                case "MW_Ship_Class_Code_Table":
                    s_sql = "Select Ship_Class_Code from REF_SHIP_CLASS_CODE where Ship_Class_Code='" + s_code + "'";
                    break;
                case "Measurement":
                    s_sql = "Select code from Measurement where code='" + s_code + "'";
                    break;
                case "CustomsStation":
                    s_sql = "Select code from CustomsStation where code='" + s_code + "'";
                    break;
                case "EquipmentList":
                    s_sql = "Select code from ref_equipment_code where code='" + s_code + "'";
                    break;
                case "shift_category":
                    s_sql = "Select code from ref_shift_category where code='" + s_code + "'";
                    break;
                case "port_gen_table":
                    s_sql = "Select code from port_gen_table where code='" + s_code + "' and (type = 'PST')";
                    break;
                case "container_type":
                    s_sql = "Select code from port_gen_table where code='" + s_code + "' and (type = 'CTY')";
                    break;
                case "container_size":
                    s_sql = "Select code from port_gen_table where code='" + s_code + "' and (type = 'CSZ')";
                    break;
                case "Master_machine":
                    s_sql = "Select code from port_gen_table where code='" + s_code + "' and (type = 'MAC')";
                    break;
            }

            try
            {
                // RecordExist reports success of the query itself through its return value and the
                // outcome through b_exist. Both must hold for a true result.
                if (!PortSqlMethod.sqlRefTable.RecordExist(s_sql, ref b_exist))
                {
                    b_ret = false;
                    this.errMsg = PortSqlMethod.sqlRefTable.GetErrorMsg;
                }
                else
                {
                    if (b_exist) b_ret = true;
                    else b_ret = false;
                }

            }
            catch (Exception ex)
            {
                // b_ret is still false here, so an exception yields false with only the message
                // kept.
                this.errMsg = ex.Message;
            }

            return b_ret;
        }

        /// <summary>
        /// Inserts one reference code under the logical TableName, taking the code, description and
        /// (for shift_category) charge rate from sCode, and stamps the current user and time. A
        /// database failure puts its message in sCode.s_err rather than errMsg. An exception sets
        /// sCode to null through the ref parameter, so callers must check for null before reading
        /// s_err.
        /// </summary>
        public bool UpdateStandardCode(ref DocClass.StandardCode sCode, string TableName)
        {
            bool b_ret = false;
            string s_sql = "";
            // One timestamp string is used for both Date_Add and Date_Update, so the two columns
            // match on every insert.
            string DateTimeNow = DateTime.Now.ToString("dd/MMM/yy hh:mm:ss tt");

            try
            {
                // Codes and user id go through SqlText, while descriptions and remarks go through
                // Utility.ReplaceApproc.
                string s_code = SqlText(sCode.s_code);
                string s_user = SqlText(Profile.GUserID);

                // Only a subset of the names accepted by MasterRecordExist have an insert here;
                // trader profiles and the conference, consortium and ship-line tables have no
                // case. Any unlisted name leaves s_sql empty.
                switch (TableName)
                {
                    case "MW_Port_Code_Table":
                        s_sql = "Insert into REF_PORT_CODE (Company_Code,Port_Code,Port_Name,Entry_ID,Date_Add,Date_Update) " +
                            "Values ('KP','" + s_code + "','" + Utility.ReplaceApproc(sCode.s_desc) + "','" + s_user + "','" + DateTimeNow + "','" + DateTimeNow + "')";
                        break;
                    case "MW_Cargo_Type_Code_Table":
                        // CARGO_CODE takes the description into TYPE and the remark into
                        // DESCRIPTION, and uses PORT rather than Company_Code for the fixed code.
                        s_sql = "Insert into CARGO_CODE (PORT,CODE,TYPE, DESCRIPTION, Entry_ID,Date_Add,Date_Update) " +
                            "Values ('KP','" + s_code + "','" + Utility.ReplaceApproc(sCode.s_desc) + "', '" + Utility.ReplaceApproc(sCode.s_remark) + "','" + s_user + "','" + DateTimeNow + "','" + DateTimeNow + "')";
                        break;
                    case "MW_Ship_Type_Code_Table":
                        s_sql = "Insert into REF_SHIP_TYPE_CODE (Company_Code,Ship_Type_Code,Ship_Type_Desc,Entry_ID,Date_Add,Date_Update) " +
                            "Values ('KP','" + s_code + "','" + Utility.ReplaceApproc(sCode.s_desc) + "','" + s_user + "','" + DateTimeNow + "','" + DateTimeNow + "')";
                        break;
                    case "MW_Ship_Sub_Type_Code_Table":
                        s_sql = "Insert into REF_SHIP_SUB_TYPE_CODE (Company_Code,Ship_Sub_Type_Code,Ship_Sub_Type_Desc,Entry_ID,Date_Add,Date_Update) " +
                            "Values ('KP','" + s_code + "','" + Utility.ReplaceApproc(sCode.s_desc) + "','" + s_user + "','" + DateTimeNow + "','" + DateTimeNow + "')";
                        break;
                    case "MW_Country_Code_Table":
                        s_sql = "Insert into COUNTRY (Code,description,Entry_ID,Date_Add,Date_Update) " +
                            "Values ('" + s_code + "','" + Utility.ReplaceApproc(sCode.s_desc) + "','" + s_user + "','" + DateTimeNow + "','" + DateTimeNow + "')";
                        break;
                    case "MW_Ship_Class_Code_Table":
                        s_sql = "Insert into REF_SHIP_CLASS_CODE (Company_Code,Ship_Class_Code,Ship_Class_Desc,Entry_ID,Date_Add,Date_Update) " +
                            "Values ('KP','" + s_code + "','" + Utility.ReplaceApproc(sCode.s_desc) + "','" + s_user + "','" + DateTimeNow + "','" + DateTimeNow + "')";
                        break;
                    case "EquipmentList":
                        s_sql = "Insert Into REF_EQUIPMENT_CODE (Company_Code, code, name, modelno, entry_id, date_add, date_update) " +
                            "Values ('KP', '" + s_code + "', '" + Utility.ReplaceApproc(sCode.s_desc) + "', '', '" + s_user + "', '" + DateTimeNow + "', '" + DateTimeNow + "')";
                        break;
                    // The same physical port_gen_table serves four logical names. This case and
                    // the three below differ only in the type literal PST, MAC, CSZ or CTY,
                    // matching the filters used by MasterRecordExist.
                    case "port_gen_table":
                        s_sql = "Insert Into port_gen_table (Company_code, type, code, descr, entry_id, date_add, date_update) " +
                            "Values ('KP', 'PST', '" + s_code + "', '" + Utility.ReplaceApproc(sCode.s_desc) + "', '" + s_user + "', '" + DateTimeNow + "', '" + DateTimeNow + "')";
                        break;
                    case "Measurement":
                        s_sql = "Insert Into Measurement (Company_code, code, descr, entry_id, date_add, date_update) " +
                            "Values ('KP', '" + s_code + "', '" + Utility.ReplaceApproc(sCode.s_desc) + "', '" + s_user + "', '" + DateTimeNow + "', '" + DateTimeNow + "')";
                        break;
                    case "CustomsStation":
                        s_sql = "Insert Into CustomsStation (Company_code, code, descr, entry_id, date_add, date_update) " +
                            "Values ('KP', '" + s_code + "', '" + Utility.ReplaceApproc(sCode.s_desc) + "', '" + s_user + "', '" + DateTimeNow + "', '" + DateTimeNow + "')";
                        break;
                    case "Master_machine":
                        s_sql = "Insert Into port_gen_table (Company_code, type, code, descr, entry_id, date_add, date_update) " +
                            "Values ('KP', 'MAC','" + s_code + "', '" + Utility.ReplaceApproc(sCode.s_desc) + "', '" + s_user + "', '" + DateTimeNow + "', '" + DateTimeNow + "')";
                        break;
                    case "container_size":
                        s_sql = "Insert Into port_gen_table (Company_code, type, code, descr, entry_id, date_add, date_update) " +
                            "Values ('KP', 'CSZ', '" + s_code + "', '" + Utility.ReplaceApproc(sCode.s_desc) + "', '" + s_user + "', '" + DateTimeNow + "', '" + DateTimeNow + "')";
                        break;
                    case "container_type":
                        s_sql = "Insert Into port_gen_table (Company_code, type, code, descr, entry_id, date_add, date_update) " +
                            "Values ('KP', 'CTY', '" + s_code + "', '" + Utility.ReplaceApproc(sCode.s_desc) + "', '" + s_user + "', '" + DateTimeNow + "', '" + DateTimeNow + "')";
                        break;
                    case "shift_category":
                        // The charge rate is turned into text with the current culture's number
                        // format and then quoted like the other values.
                        s_sql = "Insert Into ref_shift_category (Company_code, code, descr, charge_rate, entry_id, date_add, date_update) " +
                            "Values ('KP', '" + s_code + "', '" + Utility.ReplaceApproc(sCode.s_desc) + "', '" + sCode.d_charge_rate + "', '" + s_user + "', '" + DateTimeNow + "', '" + DateTimeNow + "')";
                        break;
                }

                if (!PortSqlMethod.sqlRefTable.ExecuteNonQuery(s_sql))
                {
                    sCode.s_err = PortSqlMethod.sqlRefTable.GetErrorMsg;
                    return b_ret;
                }

                b_ret = true;
            }
            catch (Exception ex)
            {
                this.errMsg = ex.Message;
                sCode = null;
            }

            return b_ret;
        }

        /// <summary>
        /// Loads the vessel row whose code is vsl.vslID and lets Read_Table copy its columns into
        /// vsl through the ref parameter. Unlike the update, this query does not filter on company
        /// code.
        /// </summary>
        public bool GetInternalVsl(ref DocClass.VesselInfo vsl)
        {
            bool b_ret = false;
            DataTable dt = new DataTable();
            DataSet ds_int = new DataSet();

            Read_Table Read_Table = new Read_Table();

            try
            {
                string s_sql = "SELECT * FROM MW_VESSEL_FILE WHERE VESSEL_CODE = '" + SqlText(vsl.vslID) + "'";
               
                // This OpenTable overload takes no adapter, since the rows are only read and never
                // written back.
                if (!PortSqlMethod.sqlInternal.OpenTable("MW_Vessel_File", s_sql, ref ds_int))
                {
                    this.errMsg = "Open Internal Vsl: " + PortSqlMethod.sqlInternal.GetErrorMsg;
                    return b_ret;
                }

                dt = ds_int.Tables["MW_Vessel_File"];

                if (!Read_Table.Mw_Vessel_File(ref vsl, ref dt))
                {
                    this.errMsg = Read_Table.s_errMsg;
                    return b_ret;
                }

                b_ret = true;
            }
            catch (Exception ex)
            {
                // Here the whole TargetSite is formatted (method signature), and the parts are
                // joined with ">>" instead of the newlines used by the update methods.
                this.errMsg = ex.TargetSite + ">>" + ex.Source + ">>" + ex.Message;
                return b_ret;
            }

            return b_ret;
        }

        /// <summary>
        /// Loads the voyage row whose VOYAGE_CODE equals intSCN.scn.scnNo, so the caller must put
        /// the internal voyage code there. Read_Table then copies the row into intSCN.
        /// </summary>
        public bool GetInternalScn(ref DocClass.InternalSCN intSCN)
        {
            bool b_ret = false;
            DataTable dt = new DataTable();

            Read_Table Read_Table = new Read_Table();

            DataSet ds_int = new DataSet();

            try
            {
                string s_sql = "SELECT * FROM MW_VOYAGE_FILE WHERE VOYAGE_CODE = '" + SqlText(intSCN.scn.scnNo) + "'";                

                if (!PortSqlMethod.sqlInternal.OpenTable("MW_Voyage_File", s_sql, ref ds_int))
                {
                    this.errMsg = "Open Internal SCN: " + PortSqlMethod.sqlInternal.GetErrorMsg;
                    return b_ret;
                }

                dt = ds_int.Tables["MW_Voyage_File"];

                // How an empty result table is treated is left to Read_Table.Mw_Voyage_file; its
                // message is copied into errMsg on failure.
                if (!Read_Table.Mw_Voyage_file(ref intSCN, ref dt))
                {
                    this.errMsg = Read_Table.s_errMsg;
                    return b_ret;
                }

                b_ret = true;
            }
            catch (Exception ex)
            {
                this.errMsg = ex.TargetSite + ">>" + ex.Source + ">>" + ex.Message;
                return b_ret;
            }

            return b_ret;
        }

        /// <summary>
        /// Makes a value fit inside a single-quoted SQL literal by doubling each quote, for example
        /// A'B becomes A''B. A null value turns into an empty string, so it matches an empty code
        /// rather than failing.
        /// </summary>
        private static string SqlText(string value)
        {
            if (value == null) return "";

            return value.Replace("'", "''");
        }
    }
}
