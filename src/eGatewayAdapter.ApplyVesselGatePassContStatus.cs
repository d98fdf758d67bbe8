/*
 * Builds SqlDataAdapter objects whose insert, update and delete commands write vessel measurement,
 * vessel partner, gate pass and container status application rows through the connection from
 * PortSqlMethod.sqlEGateway. Each adapter setup method creates the adapter and then passes each of
 * its three commands to a parameter method. That method sets the command's connection and maps
 * every parameter to a DataRow column by name, so the adapter's Update fills the values from the
 * rows it is given. Vessel measure and partner commands carry inline SQL text, while gate pass and
 * container status commands call stored procedures and get only the parameters their operation
 * needs. Update and delete find rows through parameters bound to each row's original key values,
 * so a key edited in memory still matches the stored row. The adapters are held in fields of the
 * partial class, so a setup method must run before its adapter is used to save changes.
 */
#region NameSpace
using System;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;



#endregion

#region CL Lib Class

namespace ra.port.eGatewayLib
{
    #region DSS Adapter Class
    public partial class eGatewayAdapter
    {
        /// <summary>
        /// Creates adVslMeasure with INSERT, UPDATE and DELETE text for apply_vsl_measure, where
        /// own_refNo alone identifies a row. No SelectCommand is set here, so the adapter as built
        /// only writes rows and does not fill them.
        /// </summary>
        private void setApply_Vsl_MeasureCmd()
        {
            // Replaces any adapter already held in the field, so calling this again discards the
            // earlier commands.
            this.adVslMeasure = new System.Data.SqlClient.SqlDataAdapter();
            System.Data.SqlClient.SqlCommand sqlInsCmd = new System.Data.SqlClient.SqlCommand();
            System.Data.SqlClient.SqlCommand sqlUpdCmd = new System.Data.SqlClient.SqlCommand();
            System.Data.SqlClient.SqlCommand sqlDelCmd = new System.Data.SqlClient.SqlCommand();
            // Each of the 23 columns has a matching @ parameter of the same name: own_refNo plus
            // eleven pairs of a float value and its three-character unit column.
            sqlInsCmd.CommandText = "INSERT INTO apply_vsl_measure(own_refNo, grt, grt_unit, nrt, nrt_unit, loa, loa_unit, d" +
                "wt, dwt_unit, disp, disp_unit, beam, beam_unit, stdDraft, stdDraft_unit, capacit" +
                "y, capacity_unit, berthDraft, berthDraft_unit, afterBerth, afterBerth_unit, spe" +
                "ed, speed_unit) VALUES (@own_refNo, @grt, @grt_unit, @nrt, @nrt_unit, @loa, @lo" +
                "a_unit, @dwt, @dwt_unit, @disp, @disp_unit, @beam, @beam_unit, @stdDraft, @stdDr" +
                "aft_unit, @capacity, @capacity_unit, @berthDraft, @berthDraft_unit, @afterBerth," +
                " @afterBerth_unit, @speed, @speed_unit)";
            // The shared parameter method clears and refills this command's parameters and sets
            // its connection. It does not reassign the variable, so the command built here is the
            // one stored in the adapter.
            this.setApply_Vsl_MeasureParameter(ref sqlInsCmd);
            this.adVslMeasure.InsertCommand = sqlInsCmd;
            // The SET list also writes own_refNo, while the WHERE clause uses the original value.
            // Example: a row loaded with own_refNo "R1" and edited to "R2" is sent as SET
            // own_refNo = 'R2' ... WHERE own_refNo = 'R1', so the stored row is renamed rather
            // than missed.
            sqlUpdCmd.CommandText = "UPDATE apply_vsl_measure SET own_refNo = @own_refNo, grt = @grt, grt_unit = @grt_u" +
                "nit, nrt = @nrt, nrt_unit = @nrt_unit, loa = @loa, loa_unit = @loa_unit, dwt = @" +
                "dwt, dwt_unit = @dwt_unit, disp = @disp, disp_unit = @disp_unit, beam = @beam, b" +
                "eam_unit = @beam_unit, stdDraft = @stdDraft, stdDraft_unit = @stdDraft_unit, cap" +
                "acity = @capacity, capacity_unit = @capacity_unit, berthDraft = @berthDraft, ber" +
                "thDraft_unit = @berthDraft_unit, afterBerth = @afterBerth, afterBerth_unit = @af" +
                "terBerth_unit, speed = @speed, speed_unit = @speed_unit WHERE (own_refNo = @Orig" +
                "inal_own_refNo)";
            this.setApply_Vsl_MeasureParameter(ref sqlUpdCmd);
            this.adVslMeasure.UpdateCommand = sqlUpdCmd;
            // The delete text uses only @Original_own_refNo; the column parameters added by the
            // same method stay attached but the statement does not reference them.
            sqlDelCmd.CommandText = "DELETE FROM apply_vsl_measure WHERE (own_refNo = @Original_own_refNo)";
            this.setApply_Vsl_MeasureParameter(ref sqlDelCmd);
            this.adVslMeasure.DeleteCommand = sqlDelCmd;
        }

        /// <summary>
        /// Creates adVslPartner for apply_vsl_partner. Here update and delete match a row by
        /// own_refNo together with type, so rows under one reference number are told apart by their
        /// type.
        /// </summary>
        private void setApply_Vsl_PartnerCmd()
        {
            this.adVslPartner = new System.Data.SqlClient.SqlDataAdapter();
            System.Data.SqlClient.SqlCommand sqlInsCmd = new System.Data.SqlClient.SqlCommand();
            System.Data.SqlClient.SqlCommand sqlUpdCmd = new System.Data.SqlClient.SqlCommand();
            System.Data.SqlClient.SqlCommand sqlDelCmd = new System.Data.SqlClient.SqlCommand();
            // Eleven columns, each with a same-named parameter; the address is split across add1
            // to add4.
            sqlInsCmd.CommandText = "INSERT INTO apply_vsl_partner(own_refNo, type, code, name, add1, add2, add3, add" +
                "4, telNo, faxNo, authCode) VALUES (@own_refNo, @type, @code, @name, @add1, @ad" +
                "d2, @add3, @add4, @telNo, @faxNo, @authCode)";
            this.setApply_Vsl_PartnerParameter(ref sqlInsCmd);
            this.adVslPartner.InsertCommand = sqlInsCmd;
            // Both key columns are in the SET list, and the WHERE clause uses their original
            // values. Example: a row loaded with own_refNo "R1" and type "A", then edited to type
            // "B", updates the row matching R1 and A and writes B into it.
            sqlUpdCmd.CommandText = "UPDATE apply_vsl_partner SET own_refNo = @own_refNo, type = @type, code = @code, " +
                "name = @name, add1 = @add1, add2 = @add2, add3 = @add3, add4 = @add4, telNo = @te" +
                "lNo, faxNo = @faxNo, authCode = @authCode WHERE (own_refNo = @Original_own_refNo" +
                ") AND (type = @Original_type)";
            this.setApply_Vsl_PartnerParameter(ref sqlUpdCmd);
            this.adVslPartner.UpdateCommand = sqlUpdCmd;
            // Delete matches on the same two-column original key as the update.
            sqlDelCmd.CommandText = "DELETE FROM apply_vsl_partner WHERE (own_refNo = @Original_own_refNo) AND (type =" +
                " @Original_type)";
            this.setApply_Vsl_PartnerParameter(ref sqlDelCmd);
            this.adVslPartner.DeleteCommand = sqlDelCmd;
        }

        /// <summary>
        /// Fills a command with parameters for 44 vessel application columns plus the original
        /// own_refNo key. It clears any earlier parameters and sets the connection before adding
        /// them.
        /// </summary>
        private void setApply_VslParameter(ref System.Data.SqlClient.SqlCommand cmd)
        {
            // Clearing first means a command that already had parameters ends up with exactly this
            // set and no leftovers.
            cmd.Parameters.Clear();
            // Every command takes its connection from PortSqlMethod.sqlEGateway.GetConnection.
            // DataAdapter.Update opens a closed connection for the length of the call and closes
            // it again afterwards.
            cmd.Connection = PortSqlMethod.sqlEGateway.GetConnection;
            // The four-argument form is name, SqlDbType, size and source column. The source column
            // lets the adapter copy each row's value into this parameter, and for NVarChar the
            // size counts characters.
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@own_refNo", System.Data.SqlDbType.NVarChar, 20, "own_refNo"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@roc_no", System.Data.SqlDbType.NVarChar, 14, "roc_no"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@user_Id", System.Data.SqlDbType.NVarChar, 14, "user_Id"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@refNo", System.Data.SqlDbType.NVarChar, 20, "refNo"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@apply_on", System.Data.SqlDbType.DateTime, 8, "apply_on"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@apply_status", System.Data.SqlDbType.NVarChar, 1, "apply_status"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@apply_remark", System.Data.SqlDbType.NVarChar, 250, "apply_remark"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@approve_by", System.Data.SqlDbType.NVarChar, 10, "approve_by"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@approve_on", System.Data.SqlDbType.DateTime, 8, "approve_on"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@approve_status", System.Data.SqlDbType.NVarChar, 1, "approve_status"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@approve_remark", System.Data.SqlDbType.NVarChar, 250, "approve_remark"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@vsl_id", System.Data.SqlDbType.NVarChar, 15, "vsl_id"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@vsl_name", System.Data.SqlDbType.NVarChar, 50, "vsl_name"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@vsl_type", System.Data.SqlDbType.NVarChar, 1, "vsl_type"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@acc_holder_code", System.Data.SqlDbType.NVarChar, 10, "acc_holder_code"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@reg_date", System.Data.SqlDbType.DateTime, 4, "reg_date"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ship_class", System.Data.SqlDbType.NVarChar, 2, "ship_class"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ship_type", System.Data.SqlDbType.NVarChar, 2, "ship_type"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ship_sub_type", System.Data.SqlDbType.NVarChar, 2, "ship_sub_type"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@conference", System.Data.SqlDbType.NVarChar, 3, "conference"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@conference_name", System.Data.SqlDbType.NVarChar, 50, "conference_name"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@consortium", System.Data.SqlDbType.NVarChar, 3, "consortium"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@consortium_name", System.Data.SqlDbType.NVarChar, 50, "consortium_name"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ship_line", System.Data.SqlDbType.NVarChar, 3, "ship_line"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ship_line_name", System.Data.SqlDbType.NVarChar, 50, "ship_line_name"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@nationality", System.Data.SqlDbType.NVarChar, 3, "nationality"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ship_flag", System.Data.SqlDbType.NVarChar, 3, "ship_flag"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@reg_port", System.Data.SqlDbType.NVarChar, 5, "reg_port"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@call_sign", System.Data.SqlDbType.NVarChar, 10, "call_sign"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@year_build", System.Data.SqlDbType.Int, 4, "year_build"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@route", System.Data.SqlDbType.NVarChar, 5, "route"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@applicant_name", System.Data.SqlDbType.NVarChar, 50, "applicant_name"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@applicant_phone", System.Data.SqlDbType.NVarChar, 15, "applicant_phone"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@applicant_ic", System.Data.SqlDbType.NVarChar, 15, "applicant_ic"));
            // Bit parameters take boolean column values; a DBNull in the row is sent as NULL.
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@from_glex", System.Data.SqlDbType.Bit, 1, "from_glex"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@cancel", System.Data.SqlDbType.Bit, 1, "cancel"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@latest", System.Data.SqlDbType.Bit, 1, "latest"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SNRF", System.Data.SqlDbType.NVarChar, 45, "SNRF"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@e_doc", System.Data.SqlDbType.Bit, 1, "e_doc"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@from_id", System.Data.SqlDbType.NVarChar, 14, "from_id"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@conveyance_type", System.Data.SqlDbType.NVarChar, 1, "conveyance_type"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@entry_id", System.Data.SqlDbType.NVarChar, 10, "entry_id"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@date_update", System.Data.SqlDbType.DateTime, 8, "date_update"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@date_add", System.Data.SqlDbType.DateTime, 8, "date_add"));
            // The long form sets SourceVersion to Original, so the value comes from the row as it
            // was loaded or last accepted rather than from its edited state. The two zeros are
            // precision and scale, false is IsNullable, and null is the initial value.
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_own_refNo", System.Data.SqlDbType.NVarChar, 20, System.Data.ParameterDirection.Input, false, 0, 0, "own_refNo", System.Data.DataRowVersion.Original, null));
        }

        /// <summary>
        /// Mirrors the vessel parameter method for apply_vsl_measure: each measurement is a Float
        /// value with a three-character NVarChar unit, plus own_refNo and its original version. It
        /// is used for all three adVslMeasure commands, so each of them carries the same full set.
        /// </summary>
        private void setApply_Vsl_MeasureParameter(ref System.Data.SqlClient.SqlCommand cmd)
        {
            cmd.Parameters.Clear();
            cmd.Connection = PortSqlMethod.sqlEGateway.GetConnection;
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@own_refNo", System.Data.SqlDbType.NVarChar, 20, "own_refNo"));
            // Float maps to a .NET double, and size 8 is its byte width.
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@grt", System.Data.SqlDbType.Float, 8, "grt"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@grt_unit", System.Data.SqlDbType.NVarChar, 3, "grt_unit"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@nrt", System.Data.SqlDbType.Float, 8, "nrt"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@nrt_unit", System.Data.SqlDbType.NVarChar, 3, "nrt_unit"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@loa", System.Data.SqlDbType.Float, 8, "loa"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@loa_unit", System.Data.SqlDbType.NVarChar, 3, "loa_unit"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@dwt", System.Data.SqlDbType.Float, 8, "dwt"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@dwt_unit", System.Data.SqlDbType.NVarChar, 3, "dwt_unit"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@disp", System.Data.SqlDbType.Float, 8, "disp"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@disp_unit", System.Data.SqlDbType.NVarChar, 3, "disp_unit"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@beam", System.Data.SqlDbType.Float, 8, "beam"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@beam_unit", System.Data.SqlDbType.NVarChar, 3, "beam_unit"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@stdDraft", System.Data.SqlDbType.Float, 8, "stdDraft"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@stdDraft_unit", System.Data.SqlDbType.NVarChar, 3, "stdDraft_unit"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@capacity", System.Data.SqlDbType.Float, 8, "capacity"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@capacity_unit", System.Data.SqlDbType.NVarChar, 3, "capacity_unit"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@berthDraft", System.Data.SqlDbType.Float, 8, "berthDraft"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@berthDraft_unit", System.Data.SqlDbType.NVarChar, 3, "berthDraft_unit"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@afterBerth", System.Data.SqlDbType.Float, 8, "afterBerth"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@afterBerth_unit", System.Data.SqlDbType.NVarChar, 3, "afterBerth_unit"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@speed", System.Data.SqlDbType.Float, 8, "speed"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@speed_unit", System.Data.SqlDbType.NVarChar, 3, "speed_unit"));
            // This original key is what the UPDATE and DELETE text match on; the INSERT text does
            // not reference it.
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_own_refNo", System.Data.SqlDbType.NVarChar, 20, System.Data.ParameterDirection.Input, false, 0, 0, "own_refNo", System.Data.DataRowVersion.Original, null));
        }

        /// <summary>
        /// Parameter set shared by the three adVslPartner commands. It adds two original-version
        /// parameters because the partner key spans own_refNo and type.
        /// </summary>
        private void setApply_Vsl_PartnerParameter(ref System.Data.SqlClient.SqlCommand cmd)
        {
            cmd.Parameters.Clear();
            cmd.Connection = PortSqlMethod.sqlEGateway.GetConnection;
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@own_refNo", System.Data.SqlDbType.NVarChar, 20, "own_refNo"));
            // type is one character and part of the row key, so editing it changes the value a
            // later update must match through @Original_type.
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@type", System.Data.SqlDbType.NVarChar, 1, "type"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@code", System.Data.SqlDbType.NVarChar, 14, "code"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@name", System.Data.SqlDbType.NVarChar, 50, "name"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@add1", System.Data.SqlDbType.NVarChar, 50, "add1"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@add2", System.Data.SqlDbType.NVarChar, 50, "add2"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@add3", System.Data.SqlDbType.NVarChar, 50, "add3"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@add4", System.Data.SqlDbType.NVarChar, 50, "add4"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@telNo", System.Data.SqlDbType.NVarChar, 50, "telNo"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@faxNo", System.Data.SqlDbType.NVarChar, 50, "faxNo"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@authCode", System.Data.SqlDbType.NVarChar, 14, "authCode"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_own_refNo", System.Data.SqlDbType.NVarChar, 20, System.Data.ParameterDirection.Input, false, 0, 0, "own_refNo", System.Data.DataRowVersion.Original, null));
            // Original type value, paired with @Original_own_refNo to target a single partner row.
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_type", System.Data.SqlDbType.NVarChar, 1, System.Data.ParameterDirection.Input, false, 0, 0, "type", System.Data.DataRowVersion.Original, null));
        }

        /// <summary>
        /// Public entry that builds both gate pass adapters, header first and then item, each with
        /// its own stored procedures. It must be called before adGatePassHdr or adGatePassItm are
        /// used, and a second call replaces both adapters.
        /// </summary>
        public void SetApplyGatePassAd()
        {
            setApplyGatepass_Hdr_Cmd();
            setApplyGatepass_Itm_Cmd();
        }

        /// <summary>
        /// Creates adGatePassHdr, whose three commands call insert, update and delete stored
        /// procedures. The parameter method uses the "add", "upd" or "del" tag to decide which
        /// parameters each command gets.
        /// </summary>
        private void setApplyGatepass_Hdr_Cmd()
        {
            this.adGatePassHdr = new SqlDataAdapter();
            SqlCommand sqlInsCmd = new SqlCommand();
            SqlCommand sqlUpdCmd = new SqlCommand();
            SqlCommand sqlDelCmd = new SqlCommand();

            // The parameter method assigns a new SqlCommand to sqlInsCmd through ref, so the
            // object stored as InsertCommand is that new command and not the one created above.
            setApplyGatepass_HdrParameter(ref sqlInsCmd, "sp_InsertApplyGatepassHdr", "add");
            this.adGatePassHdr.InsertCommand = sqlInsCmd;

            // The "upd" tag gives the update procedure both the current column values and the
            // original key.
            setApplyGatepass_HdrParameter(ref sqlUpdCmd, "sp_UpdApplyGatepassHdr", "upd");
            this.adGatePassHdr.UpdateCommand = sqlUpdCmd;

            // The delete command gets only the original key parameter, because the "del" tag skips
            // the column block.
            setApplyGatepass_HdrParameter(ref sqlDelCmd, "sp_DelApplyGatepassHdr", "del");

            this.adGatePassHdr.DeleteCommand = sqlDelCmd;
        }

        /// <summary>
        /// Same layout as the header setup, for adGatePassItm, using the item stored procedures.
        /// </summary>
        private void setApplyGatepass_Itm_Cmd()
        {
            this.adGatePassItm = new SqlDataAdapter();
            SqlCommand sqlInsCmd = new SqlCommand();
            SqlCommand sqlUpdCmd = new SqlCommand();
            SqlCommand sqlDelCmd = new SqlCommand();

            // As with the header, sqlInsCmd now refers to the command built inside the parameter
            // method.
            setApplyGatepass_ItmParameter(ref sqlInsCmd, "sp_InsertApplyGatepassItm", "add");
            this.adGatePassItm.InsertCommand = sqlInsCmd;

            setApplyGatepass_ItmParameter(ref sqlUpdCmd, "sp_UpdApplyGatepassItm", "upd");
            this.adGatePassItm.UpdateCommand = sqlUpdCmd;

            // The item delete procedure receives only the three original key values.
            setApplyGatepass_ItmParameter(ref sqlDelCmd, "sp_DelApplyGatepassItm", "del");

            this.adGatePassItm.DeleteCommand = sqlDelCmd;
        }

        private void setApplyGatepass_HdrParameter(ref System.Data.SqlClient.SqlCommand cmd, string procName, string type)
        {
            // Only the object passed in is cleared; the command built on the next line starts with
            // no parameters anyway.
            cmd.Parameters.Clear();
            // Creates the command with the procedure name as its text and the shared connection,
            // replacing the caller's reference.
            cmd = new SqlCommand(procName, PortSqlMethod.sqlEGateway.GetConnection);
            // With CommandType.StoredProcedure, SqlClient passes parameters by name, so each name
            // here must match a parameter of the procedure.
            cmd.CommandType = CommandType.StoredProcedure;

            // Example: "del" skips this block, while "add" and "upd" both enter it.
            if (type != "del")
            {
                cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@own_refNo", System.Data.SqlDbType.NVarChar, 20, "own_refNo"));
                cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@refNo", System.Data.SqlDbType.NVarChar, 20, "refNo"));
                cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@apply_on", System.Data.SqlDbType.DateTime, 8, "apply_on"));
                cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@apply_status", System.Data.SqlDbType.NVarChar, 1, "apply_status"));
                cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@apply_remark", System.Data.SqlDbType.NVarChar, 250, "apply_remark"));
                cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@approve_by", System.Data.SqlDbType.NVarChar, 10, "approve_by"));
                cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@approve_on", System.Data.SqlDbType.DateTime, 8, "approve_on"));
                cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@approve_status", System.Data.SqlDbType.NVarChar, 1, "approve_status"));
                cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@approve_remark", System.Data.SqlDbType.NVarChar, 250, "approve_remark"));
                cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@note", System.Data.SqlDbType.NVarChar, 250, "note"));
                cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@in_out", System.Data.SqlDbType.NVarChar, 1, "in_out"));
                cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@in_out_on", System.Data.SqlDbType.DateTime, 8, "in_out_on"));
                cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@cont_remark", System.Data.SqlDbType.NVarChar, 250, "cont_remark"));
                cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@haulier", System.Data.SqlDbType.NVarChar, 35, "haulier"));
                cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@trailer_1", System.Data.SqlDbType.NVarChar, 10, "trailer_1"));
                cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@trailer_2", System.Data.SqlDbType.NVarChar, 10, "trailer_2"));
                cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@smk_regNo", System.Data.SqlDbType.NVarChar, 20, "smk_regNo"));
                cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ref_iid", System.Data.SqlDbType.NVarChar, 20, "ref_iid"));
                cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@scn_no", System.Data.SqlDbType.NVarChar, 4, "scn_no"));
                cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@applicant_co", System.Data.SqlDbType.NVarChar, 35, "applicant_co"));
                cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@applicant_name", System.Data.SqlDbType.NVarChar, 50, "applicant_name"));
                cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@applicant_ic", System.Data.SqlDbType.NVarChar, 15, "applicant_ic"));
                cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@applicant_phone", System.Data.SqlDbType.NVarChar, 15, "applicant_phone"));
                cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@eir_no", System.Data.SqlDbType.NVarChar, 10, "eir_no"));
                cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@cont_No", System.Data.SqlDbType.NVarChar, 20, "cont_No"));
                cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@cont_type", System.Data.SqlDbType.NVarChar, 2, "cont_type"));
                cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@cont_size", System.Data.SqlDbType.NVarChar, 2, "cont_size"));
                // cont_weight is a Float with its unit in cont_weight_unit, the same pairing used
                // for the vessel measures.
                cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@cont_weight", System.Data.SqlDbType.Float, 8, "cont_weight"));
                cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@cont_weight_unit", System.Data.SqlDbType.NVarChar, 3, "cont_weight_unit"));
                cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@cont_seal", System.Data.SqlDbType.NVarChar, 20, "cont_seal"));
                cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@roc_no", System.Data.SqlDbType.NVarChar, 14, "roc_no"));
                cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@user_id", System.Data.SqlDbType.NVarChar, 14, "user_id"));
                cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@from_glex", System.Data.SqlDbType.Bit, 1, "from_glex"));
                cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SNRF", System.Data.SqlDbType.NVarChar, 45, "SNRF"));
                cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@from_id", System.Data.SqlDbType.NVarChar, 14, "from_id"));
                cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@e_doc", System.Data.SqlDbType.Bit, 1, "e_doc"));
                cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@driver", System.Data.SqlDbType.NVarChar, 50, "driver"));
                cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@driverIC", System.Data.SqlDbType.NVarChar, 20, "driverIC"));
                cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@yard_location", System.Data.SqlDbType.NVarChar, 10, "yard_location"));
                cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Haulier_name", System.Data.SqlDbType.NVarChar, 50, "Haulier_name"));
                cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@cont_status", System.Data.SqlDbType.NVarChar, 3, "cont_status"));
                cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@boxOperator", System.Data.SqlDbType.NVarChar, 10, "boxOperator"));
                cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@boxOperator_name", System.Data.SqlDbType.NVarChar, 50, "boxOperator_name"));
                cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ContAgent", System.Data.SqlDbType.NVarChar, 10, "ContAgent"));
                cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ContAgent_name", System.Data.SqlDbType.NVarChar, 50, "ContAgent_name"));
                cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@expiry_on", System.Data.SqlDbType.DateTime, 8, "expiry_on"));
                cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@gp_type", System.Data.SqlDbType.NVarChar, 1, "gp_type"));
            }
            // Example: "add" skips the original key, so the insert procedure receives only current
            // column values; "upd" and "del" both get it.
            if (type != "add")
                cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_own_refNo", System.Data.SqlDbType.NVarChar, 20, System.Data.ParameterDirection.Input, false, 0, 0, "own_refNo", System.Data.DataRowVersion.Original, null));
        }

        /// <summary>
        /// Builds a stored procedure command for gate pass items with the same tag rules as the
        /// header method. It adds four column parameters unless the tag is "del", and three
        /// original-version key parameters unless the tag is "add". An item row is found by
        /// own_refNo, cont_view_code and cont_part_code together.
        /// </summary>
        private void setApplyGatepass_ItmParameter(ref System.Data.SqlClient.SqlCommand cmd, string procName, string type)
        {
            cmd.Parameters.Clear();
            cmd = new SqlCommand(procName, PortSqlMethod.sqlEGateway.GetConnection);
            cmd.CommandType = CommandType.StoredProcedure;

            if (type != "del")
            {
                cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@own_refNo", System.Data.SqlDbType.NVarChar, 20, "own_refNo"));
                // cont_view_code uses VarChar, where a size of 1 counts bytes rather than
                // characters; its original-version parameter below uses the same type.
                cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@cont_view_code", System.Data.SqlDbType.VarChar, 1, "cont_view_code"));
                cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@cont_part_code", System.Data.SqlDbType.NVarChar, 3, "cont_part_code"));
                cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@cont_part_status", System.Data.SqlDbType.NVarChar, 2, "cont_part_status"));
            }
            if (type != "add")
            {
                // The three original values together form the key. For "upd", the row's edited
                // values go into the current parameters and these original ones select the row.
                cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_cont_part_code", System.Data.SqlDbType.NVarChar, 3, System.Data.ParameterDirection.Input, false, 0, 0, "cont_part_code", System.Data.DataRowVersion.Original, null));
                cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_cont_view_code", System.Data.SqlDbType.VarChar, 1, System.Data.ParameterDirection.Input, false, 0, 0, "cont_view_code", System.Data.DataRowVersion.Original, null));
                cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_own_refNo", System.Data.SqlDbType.NVarChar, 20, System.Data.ParameterDirection.Input, false, 0, 0, "own_refNo", System.Data.DataRowVersion.Original, null));
            }
        }

        /// <summary>
        /// Public entry that builds the container status change adapters, header and then item,
        /// following the same pattern as SetApplyGatePassAd.
        /// </summary>
        public void SetContChangeStatusAd()
        {
            setApplyContStatus_Hdr_Cmd();
            setApplyContStatus_Itm_Cmd();
        }

        /// <summary>
        /// Creates adChangeContHdr with insert, update and delete commands for the container status
        /// header stored procedures, tagged "add", "upd" and "del" as in the gate pass setup.
        /// </summary>
        private void setApplyContStatus_Hdr_Cmd()
        {
            this.adChangeContHdr = new SqlDataAdapter();
            SqlCommand sqlInsCmd = new SqlCommand();
            SqlCommand sqlUpdCmd = new SqlCommand();
            SqlCommand sqlDelCmd = new SqlCommand();

            // The command stored is whatever the parameter method leaves in sqlInsCmd through ref.
            setApplyContStatus_HdrParameter(ref sqlInsCmd, "sp_InsertApplyContStatusHdr", "add");
            this.adChangeContHdr.InsertCommand = sqlInsCmd;

            setApplyContStatus_HdrParameter(ref sqlUpdCmd, "sp_UpdApplyContStatusHdr", "upd");
            this.adChangeContHdr.UpdateCommand = sqlUpdCmd;

            // With the "del" tag, the delete procedure is given only the parameters that tag
            // selects.
            setApplyContStatus_HdrParameter(ref sqlDelCmd, "sp_DelApplyContStatusHdr", "del");

            this.adChangeContHdr.DeleteCommand = sqlDelCmd;
        }

    }
    #endregion
}
#endregion
