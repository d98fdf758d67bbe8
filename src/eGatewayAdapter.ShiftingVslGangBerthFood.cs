/*
 * Builds the SqlDataAdapter objects that write edited DataRows back to the gateway database for
 * vessel shifting, gang booking, berth booking and food booking applications. Each public Set…Ad
 * method creates a new adapter in a class field and attaches insert, update and delete commands.
 * The shifting adapter uses inline SQL text, while the others call stored procedures whose
 * parameters are added by a helper that receives an operation code. Every parameter names a
 * DataRow column as its source, so a later DataAdapter.Update sends each Added, Modified or
 * Deleted row through the matching command, reading key parameters from the row's Original
 * version. A Set…Ad method must run before its adapter is used, and calling it again replaces that
 * adapter.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Data;

namespace ra.port.eGatewayLib
{
    public partial class eGatewayAdapter
    {       
        /// <summary>
        /// Sets up adShiftingVsl so that DataAdapter.Update can write apply_shifting_vsl rows.
        /// Added rows go through the INSERT, Modified rows through the UPDATE and Deleted rows
        /// through the DELETE.
        /// </summary>
        public void SetShiftingVslAd() {
            // A new adapter is made on every call, so commands attached to an earlier instance
            // stay with that old object.
            adShiftingVsl = new SqlDataAdapter();
            this.adShiftingVsl.DeleteCommand = new SqlCommand();
            this.adShiftingVsl.InsertCommand = new SqlCommand();
            // No SelectCommand is set, so this adapter is configured for writing rows rather than
            // for Fill. The table mapping below maps the default source table name "Table" to
            // apply_shifting_vsl, with every column mapped to the same name. Update(dataSet)
            // without a table name therefore targets the apply_shifting_vsl DataTable.
            this.adShiftingVsl.UpdateCommand = new SqlCommand();
            // 
            // adShiftingVsl
            // 
            this.adShiftingVsl.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
            new System.Data.Common.DataTableMapping("Table", "apply_shifting_vsl", new System.Data.Common.DataColumnMapping[] {
                        new System.Data.Common.DataColumnMapping("own_refNo", "own_refNo"),
                        new System.Data.Common.DataColumnMapping("roc_no", "roc_no"),
                        new System.Data.Common.DataColumnMapping("user_id", "user_id"),
                        new System.Data.Common.DataColumnMapping("from_id", "from_id"),
                        new System.Data.Common.DataColumnMapping("refNo", "refNo"),
                        new System.Data.Common.DataColumnMapping("apply_on", "apply_on"),
                        new System.Data.Common.DataColumnMapping("apply_status", "apply_status"),
                        new System.Data.Common.DataColumnMapping("apply_remark", "apply_remark"),
                        new System.Data.Common.DataColumnMapping("approve_by", "approve_by"),
                        new System.Data.Common.DataColumnMapping("approve_on", "approve_on"),
                        new System.Data.Common.DataColumnMapping("approve_status", "approve_status"),
                        new System.Data.Common.DataColumnMapping("approve_remark", "approve_remark"),
                        new System.Data.Common.DataColumnMapping("from_glex", "from_glex"),
                        new System.Data.Common.DataColumnMapping("e_doc", "e_doc"),
                        new System.Data.Common.DataColumnMapping("snrf", "snrf"),
                        new System.Data.Common.DataColumnMapping("scn_no", "scn_no"),
                        new System.Data.Common.DataColumnMapping("shifting_date", "shifting_date"),
                        new System.Data.Common.DataColumnMapping("old_berth", "old_berth"),
                        new System.Data.Common.DataColumnMapping("old_startMark", "old_startMark"),
                        new System.Data.Common.DataColumnMapping("old_endMark", "old_endMark"),
                        new System.Data.Common.DataColumnMapping("new_berth", "new_berth"),
                        new System.Data.Common.DataColumnMapping("new_startMark", "new_startMark"),
                        new System.Data.Common.DataColumnMapping("new_endMark", "new_endMark"),
                        new System.Data.Common.DataColumnMapping("metreAhead", "metreAhead"),
                        new System.Data.Common.DataColumnMapping("metreAstern", "metreAstern"),
                        new System.Data.Common.DataColumnMapping("applicant", "applicant"),
                        new System.Data.Common.DataColumnMapping("Remark", "Remark"),
                        new System.Data.Common.DataColumnMapping("applicant_phone", "applicant_phone"),
                        new System.Data.Common.DataColumnMapping("sa", "sa")})});
            // 
            // adShiftingVsl.InsertCommand
            // 
            this.adShiftingVsl.InsertCommand.CommandText = "INSERT INTO apply_shifting_vsl(own_refNo, roc_no, user_id, from_id, refNo, apply_" +
                "on, apply_status, apply_remark, approve_by, approve_on, approve_status, approve_" +
                "remark, from_glex, e_doc, snrf, scn_no, shifting_date, old_berth, old_startMark, " +
                "old_endMark, new_berth, new_startMark, new_endMark, metreAhead, metreAstern, app" +
                "licant, applicant_phone, sa, Remark) VALUES (@own_refNo, @roc_no, @user_id, @fro" +
                "m_id, @refNo, @apply_on, @apply_status, @apply_remark, @approve_by, @approve_on," +
                " @approve_status, @approve_remark, @from_glex, @e_doc, @snrf, @scn_no, @shifting" +
                "_date, @old_berth, @old_startMark, @old_endMark, @new_berth, @new_startMark, @new" +
                "_endMark, @metreAhead, @metreAstern, @applicant, @applicant_phone, @sa, @Remark)";
            // The adapter opens this connection for Update if it is closed and closes it again
            // afterwards.
            this.adShiftingVsl.InsertCommand.Connection = PortSqlMethod.sqlEGateway.GetConnection;
            // Each parameter binds through its SourceColumn to the row's current value. For
            // example, a row whose own_refNo is "S0001" sends that string as @own_refNo. For
            // NVarChar the number after the type is the most characters sent.
            this.adShiftingVsl.InsertCommand.Parameters.Add(new SqlParameter("@own_refNo", System.Data.SqlDbType.NVarChar, 20, "own_refNo"));
            this.adShiftingVsl.InsertCommand.Parameters.Add(new SqlParameter("@roc_no", System.Data.SqlDbType.NVarChar, 14, "roc_no"));
            this.adShiftingVsl.InsertCommand.Parameters.Add(new SqlParameter("@user_id", System.Data.SqlDbType.NVarChar, 14, "user_id"));
            this.adShiftingVsl.InsertCommand.Parameters.Add(new SqlParameter("@from_id", System.Data.SqlDbType.NVarChar, 14, "from_id"));
            this.adShiftingVsl.InsertCommand.Parameters.Add(new SqlParameter("@refNo", System.Data.SqlDbType.NVarChar, 20, "refNo"));
            this.adShiftingVsl.InsertCommand.Parameters.Add(new SqlParameter("@apply_on", System.Data.SqlDbType.DateTime, 8, "apply_on"));
            this.adShiftingVsl.InsertCommand.Parameters.Add(new SqlParameter("@apply_status", System.Data.SqlDbType.NVarChar, 1, "apply_status"));
            this.adShiftingVsl.InsertCommand.Parameters.Add(new SqlParameter("@apply_remark", System.Data.SqlDbType.NVarChar, 250, "apply_remark"));
            this.adShiftingVsl.InsertCommand.Parameters.Add(new SqlParameter("@approve_by", System.Data.SqlDbType.NVarChar, 10, "approve_by"));
            this.adShiftingVsl.InsertCommand.Parameters.Add(new SqlParameter("@approve_on", System.Data.SqlDbType.DateTime, 8, "approve_on"));
            this.adShiftingVsl.InsertCommand.Parameters.Add(new SqlParameter("@approve_status", System.Data.SqlDbType.NVarChar, 1, "approve_status"));
            this.adShiftingVsl.InsertCommand.Parameters.Add(new SqlParameter("@approve_remark", System.Data.SqlDbType.NVarChar, 250, "approve_remark"));
            // from_glex and e_doc are sent as SQL bit values, and a DBNull.Value in the row is
            // sent as NULL.
            this.adShiftingVsl.InsertCommand.Parameters.Add(new SqlParameter("@from_glex", System.Data.SqlDbType.Bit, 1, "from_glex"));
            this.adShiftingVsl.InsertCommand.Parameters.Add(new SqlParameter("@e_doc", System.Data.SqlDbType.Bit, 1, "e_doc"));
            this.adShiftingVsl.InsertCommand.Parameters.Add(new SqlParameter("@snrf", System.Data.SqlDbType.NVarChar, 45, "snrf"));
            this.adShiftingVsl.InsertCommand.Parameters.Add(new SqlParameter("@scn_no", System.Data.SqlDbType.NVarChar, 4, "scn_no"));
            this.adShiftingVsl.InsertCommand.Parameters.Add(new SqlParameter("@shifting_date", System.Data.SqlDbType.DateTime, 4, "shifting_date"));
            this.adShiftingVsl.InsertCommand.Parameters.Add(new SqlParameter("@old_berth", System.Data.SqlDbType.NVarChar, 10, "old_berth"));
            this.adShiftingVsl.InsertCommand.Parameters.Add(new SqlParameter("@old_startMark", System.Data.SqlDbType.Int, 4, "old_startMark"));
            this.adShiftingVsl.InsertCommand.Parameters.Add(new SqlParameter("@old_endMark", System.Data.SqlDbType.Int, 4, "old_endMark"));
            this.adShiftingVsl.InsertCommand.Parameters.Add(new SqlParameter("@new_berth", System.Data.SqlDbType.NVarChar, 10, "new_berth"));
            this.adShiftingVsl.InsertCommand.Parameters.Add(new SqlParameter("@new_startMark", System.Data.SqlDbType.Int, 4, "new_startMark"));
            this.adShiftingVsl.InsertCommand.Parameters.Add(new SqlParameter("@new_endMark", System.Data.SqlDbType.Int, 4, "new_endMark"));
            this.adShiftingVsl.InsertCommand.Parameters.Add(new SqlParameter("@metreAhead", System.Data.SqlDbType.Int, 4, "metreAhead"));
            this.adShiftingVsl.InsertCommand.Parameters.Add(new SqlParameter("@metreAstern", System.Data.SqlDbType.Int, 4, "metreAstern"));
            this.adShiftingVsl.InsertCommand.Parameters.Add(new SqlParameter("@applicant", System.Data.SqlDbType.NVarChar, 50, "applicant"));
            this.adShiftingVsl.InsertCommand.Parameters.Add(new SqlParameter("@applicant_phone", System.Data.SqlDbType.NVarChar, 15, "applicant_phone"));
            this.adShiftingVsl.InsertCommand.Parameters.Add(new SqlParameter("@sa", System.Data.SqlDbType.NVarChar, 4, "sa"));
            // SqlClient matches these by parameter name, so their order here does not have to
            // follow the VALUES list.
            this.adShiftingVsl.InsertCommand.Parameters.Add(new SqlParameter("@Remark", System.Data.SqlDbType.NVarChar, 250, "Remark"));
            // 
            // adShiftingVsl.UpdateCommand
            // 
            this.adShiftingVsl.UpdateCommand.CommandText = "UPDATE apply_shifting_vsl SET own_refNo = @own_refNo, roc_no = @roc_no, user_id = " +
                "@user_id, from_id = @from_id, refNo = @refNo, apply_on = @apply_on, apply_status" +
                " = @apply_status, apply_remark = @apply_remark, approve_by = @approve_by, approv" +
                "e_on = @approve_on, approve_status = @approve_status, approve_remark = @approve_" +
                "remark, from_glex = @from_glex, e_doc = @e_doc, snrf = @snrf, scn_no = @scn_no, " +
                "shifting_date = @shifting_date, old_berth = @old_berth, old_startMark = @old_star" +
                "tMark, old_endMark = @old_endMark, new_berth = @new_berth, new_startMark = @new_s" +
                "tartMark, new_endMark = @new_endMark, metreAhead = @metreAhead, metreAstern = @me" +
                "treAstern, applicant = @applicant, applicant_phone = @applicant_phone, sa = @sa, " +
                "Remark=@Remark WHERE (own_refNo = @Original_own_refNo)";
            // The update and delete commands use the same gateway connection accessor as the
            // insert.
            this.adShiftingVsl.UpdateCommand.Connection = PortSqlMethod.sqlEGateway.GetConnection;
            // The SET list takes the row's current values, including a possibly edited own_refNo,
            // while WHERE uses the original one. For example, a row edited from "S0001" to "S0002"
            // rewrites the record stored as "S0001" and gives it the new key "S0002".
            this.adShiftingVsl.UpdateCommand.Parameters.Add(new SqlParameter("@own_refNo", System.Data.SqlDbType.NVarChar, 20, "own_refNo"));
            this.adShiftingVsl.UpdateCommand.Parameters.Add(new SqlParameter("@roc_no", System.Data.SqlDbType.NVarChar, 14, "roc_no"));
            this.adShiftingVsl.UpdateCommand.Parameters.Add(new SqlParameter("@user_id", System.Data.SqlDbType.NVarChar, 14, "user_id"));
            this.adShiftingVsl.UpdateCommand.Parameters.Add(new SqlParameter("@from_id", System.Data.SqlDbType.NVarChar, 14, "from_id"));
            this.adShiftingVsl.UpdateCommand.Parameters.Add(new SqlParameter("@refNo", System.Data.SqlDbType.NVarChar, 20, "refNo"));
            this.adShiftingVsl.UpdateCommand.Parameters.Add(new SqlParameter("@apply_on", System.Data.SqlDbType.DateTime, 8, "apply_on"));
            this.adShiftingVsl.UpdateCommand.Parameters.Add(new SqlParameter("@apply_status", System.Data.SqlDbType.NVarChar, 1, "apply_status"));
            this.adShiftingVsl.UpdateCommand.Parameters.Add(new SqlParameter("@apply_remark", System.Data.SqlDbType.NVarChar, 250, "apply_remark"));
            this.adShiftingVsl.UpdateCommand.Parameters.Add(new SqlParameter("@approve_by", System.Data.SqlDbType.NVarChar, 10, "approve_by"));
            this.adShiftingVsl.UpdateCommand.Parameters.Add(new SqlParameter("@approve_on", System.Data.SqlDbType.DateTime, 8, "approve_on"));
            this.adShiftingVsl.UpdateCommand.Parameters.Add(new SqlParameter("@approve_status", System.Data.SqlDbType.NVarChar, 1, "approve_status"));
            this.adShiftingVsl.UpdateCommand.Parameters.Add(new SqlParameter("@approve_remark", System.Data.SqlDbType.NVarChar, 250, "approve_remark"));
            this.adShiftingVsl.UpdateCommand.Parameters.Add(new SqlParameter("@from_glex", System.Data.SqlDbType.Bit, 1, "from_glex"));
            this.adShiftingVsl.UpdateCommand.Parameters.Add(new SqlParameter("@e_doc", System.Data.SqlDbType.Bit, 1, "e_doc"));
            this.adShiftingVsl.UpdateCommand.Parameters.Add(new SqlParameter("@snrf", System.Data.SqlDbType.NVarChar, 45, "snrf"));
            this.adShiftingVsl.UpdateCommand.Parameters.Add(new SqlParameter("@scn_no", System.Data.SqlDbType.NVarChar, 4, "scn_no"));
            this.adShiftingVsl.UpdateCommand.Parameters.Add(new SqlParameter("@shifting_date", System.Data.SqlDbType.DateTime, 4, "shifting_date"));
            this.adShiftingVsl.UpdateCommand.Parameters.Add(new SqlParameter("@old_berth", System.Data.SqlDbType.NVarChar, 10, "old_berth"));
            this.adShiftingVsl.UpdateCommand.Parameters.Add(new SqlParameter("@old_startMark", System.Data.SqlDbType.Int, 4, "old_startMark"));
            this.adShiftingVsl.UpdateCommand.Parameters.Add(new SqlParameter("@old_endMark", System.Data.SqlDbType.Int, 4, "old_endMark"));
            this.adShiftingVsl.UpdateCommand.Parameters.Add(new SqlParameter("@new_berth", System.Data.SqlDbType.NVarChar, 10, "new_berth"));
            this.adShiftingVsl.UpdateCommand.Parameters.Add(new SqlParameter("@new_startMark", System.Data.SqlDbType.Int, 4, "new_startMark"));
            this.adShiftingVsl.UpdateCommand.Parameters.Add(new SqlParameter("@new_endMark", System.Data.SqlDbType.Int, 4, "new_endMark"));
            this.adShiftingVsl.UpdateCommand.Parameters.Add(new SqlParameter("@metreAhead", System.Data.SqlDbType.Int, 4, "metreAhead"));
            this.adShiftingVsl.UpdateCommand.Parameters.Add(new SqlParameter("@metreAstern", System.Data.SqlDbType.Int, 4, "metreAstern"));
            this.adShiftingVsl.UpdateCommand.Parameters.Add(new SqlParameter("@applicant", System.Data.SqlDbType.NVarChar, 50, "applicant"));
            this.adShiftingVsl.UpdateCommand.Parameters.Add(new SqlParameter("@applicant_phone", System.Data.SqlDbType.NVarChar, 15, "applicant_phone"));
            this.adShiftingVsl.UpdateCommand.Parameters.Add(new SqlParameter("@sa", System.Data.SqlDbType.NVarChar, 4, "sa"));
            this.adShiftingVsl.UpdateCommand.Parameters.Add(new SqlParameter("@Remark", System.Data.SqlDbType.NVarChar, 250, "Remark"));
            // Reads own_refNo from DataRowVersion.Original, the value as of load or the last
            // AcceptChanges. If no stored record has that key, the UPDATE affects zero rows and
            // the adapter raises a DBConcurrencyException.
            this.adShiftingVsl.UpdateCommand.Parameters.Add(new SqlParameter("@Original_own_refNo", System.Data.SqlDbType.NVarChar, 20, System.Data.ParameterDirection.Input, false, 0, 0, "own_refNo", System.Data.DataRowVersion.Original, null));
            // 
            // adShiftingVsl.DeleteCommand
            // 
            this.adShiftingVsl.DeleteCommand.CommandText = "DELETE FROM apply_shifting_vsl WHERE (own_refNo = @Original_own_refNo)";
            // A Deleted DataRow has no Current version, so the delete binds only the Original key.
            // It removes every record whose own_refNo equals that key.
            this.adShiftingVsl.DeleteCommand.Connection = PortSqlMethod.sqlEGateway.GetConnection;
            // This constructor sets Input direction, no precision or scale, and a null Value that
            // the adapter overwrites from the row at update time.
            this.adShiftingVsl.DeleteCommand.Parameters.Add(new SqlParameter("@Original_own_refNo", System.Data.SqlDbType.NVarChar, 20, System.Data.ParameterDirection.Input, false, 0, 0, "own_refNo", System.Data.DataRowVersion.Original, null));
        }

        /// <summary>
        /// Builds the gang-booking header adapter and then the item adapter. The two setups share
        /// no state, and each replaces only its own field.
        /// </summary>
        public void SetBookGangAd() {
            setBookGang_Hdr_Cmd();            
            setBookGang_Itm_Cmd();
        }

        /// <summary>
        /// Creates adBookGangHdr and gives it one stored-procedure command per row state. Each
        /// command comes from setBookGang_HdrParameter with an operation code that decides its
        /// parameter set.
        /// </summary>
        private void setBookGang_Hdr_Cmd() {
            
            adBookGangHdr = new SqlDataAdapter();
            // These empty commands are passed by ref and then replaced by the helper. Each
            // variable holds the configured command only after its helper call returns.
            SqlCommand insertCmd = new SqlCommand();
            SqlCommand updateCmd = new SqlCommand();
            SqlCommand deleteCmd = new SqlCommand();

            // 
            // adBookGangHdr.InsertCommand
            // 
            setBookGang_HdrParameter(ref insertCmd, "sp_InsertBookGangHdr", "add");
            // The assignment must follow the helper call: assigning first would leave the adapter
            // holding the empty command the helper has just swapped out.
            this.adBookGangHdr.InsertCommand = insertCmd;
            // 
            // adBookGangHdr.UpdateCommand
            // 
            setBookGang_HdrParameter(ref updateCmd, "sp_UpdBookGangHdr", "upd");
            // The update procedure gets the current column values plus @Original_own_refNo, so it
            // receives both the new key and the key the row was loaded with.
            this.adBookGangHdr.UpdateCommand = updateCmd;
            // 
            // adBookGangHdr.DeleteCommand
            // 
            setBookGang_HdrParameter(ref deleteCmd, "sp_DeleteBookGangHdr", "del");
            // For "del" the helper adds only @Original_own_refNo, the one value still readable
            // from a Deleted row.
            this.adBookGangHdr.DeleteCommand = deleteCmd;
        }

        /// <summary>
        /// Same construction as the header, but for gang-booking items, with
        /// setBookGang_ItmParameter building each procedure call.
        /// </summary>
        private void setBookGang_Itm_Cmd() {
            adBookGangItm = new SqlDataAdapter();
            SqlCommand insertCmd = new SqlCommand();
            SqlCommand updateCmd = new SqlCommand();
            SqlCommand deleteCmd = new SqlCommand();
            // 
            // adBookGangItm.InsertCommand
            // 
            setBookGang_ItmParameter(ref insertCmd, "sp_InsertBookGangItm", "add");
            this.adBookGangItm.InsertCommand = insertCmd;
            // 
            // adBookGangItm.UpdateCommand
            // 
            setBookGang_ItmParameter(ref updateCmd, "sp_UpdBookGangItm", "upd");
            this.adBookGangItm.UpdateCommand = updateCmd;
            // 
            // adBookGangItm.DeleteCommand
            // 
            setBookGang_ItmParameter(ref deleteCmd, "sp_DeleteBookGangItm", "del");
            // The item delete command carries five original values and no current ones.
            this.adBookGangItm.DeleteCommand = deleteCmd;
        }


        private void setBookGang_HdrParameter(ref SqlCommand cmd, string procName, string type) {
            // This clears the parameters of the command passed in, so the argument must not be
            // null. The next line then points cmd at a new command, so the caller no longer refers
            // to the cleared object.
            cmd.Parameters.Clear();
            
            // Because cmd is a ref parameter, this assignment is what hands the new command back
            // to the caller's variable.
            cmd = new SqlCommand(procName, PortSqlMethod.sqlEGateway.GetConnection);
            // With StoredProcedure, SqlClient calls procName and passes parameters by name. Each
            // name below must therefore match a parameter declared by that procedure.
            cmd.CommandType = System.Data.CommandType.StoredProcedure;
            
            // Insert and update calls need every column value, while a delete call needs only the
            // key.
            if (type != "del")
            {                
                cmd.Parameters.Add(new SqlParameter("@own_refNo", System.Data.SqlDbType.NVarChar, 20, "own_refNo"));
                cmd.Parameters.Add(new SqlParameter("@roc_no", System.Data.SqlDbType.NVarChar, 14, "roc_no"));
                cmd.Parameters.Add(new SqlParameter("@user_id", System.Data.SqlDbType.NVarChar, 14, "user_id"));
                cmd.Parameters.Add(new SqlParameter("@refNo", System.Data.SqlDbType.NVarChar, 20, "refNo"));
                cmd.Parameters.Add(new SqlParameter("@apply_on", System.Data.SqlDbType.DateTime, 8, "apply_on"));
                cmd.Parameters.Add(new SqlParameter("@apply_status", System.Data.SqlDbType.NVarChar, 1, "apply_status"));
                cmd.Parameters.Add(new SqlParameter("@apply_remark", System.Data.SqlDbType.NVarChar, 250, "apply_remark"));
                cmd.Parameters.Add(new SqlParameter("@approve_by", System.Data.SqlDbType.NVarChar, 10, "approve_by"));
                cmd.Parameters.Add(new SqlParameter("@approve_on", System.Data.SqlDbType.DateTime, 8, "approve_on"));
                cmd.Parameters.Add(new SqlParameter("@approve_status", System.Data.SqlDbType.NVarChar, 1, "approve_status"));
                cmd.Parameters.Add(new SqlParameter("@approve_remark", System.Data.SqlDbType.NVarChar, 250, "approve_remark"));
                cmd.Parameters.Add(new SqlParameter("@note", System.Data.SqlDbType.NVarChar, 250, "note"));

                cmd.Parameters.Add(new SqlParameter("@sa", System.Data.SqlDbType.NVarChar, 14, "sa"));
                cmd.Parameters.Add(new SqlParameter("@internal_scn", System.Data.SqlDbType.NVarChar, 10, "internal_scn"));
                cmd.Parameters.Add(new SqlParameter("@scn_no", System.Data.SqlDbType.NVarChar, 10, "scn_no"));
                cmd.Parameters.Add(new SqlParameter("@charge_to_acct", System.Data.SqlDbType.NVarChar, 10, "charge_to_acct"));
                cmd.Parameters.Add(new SqlParameter("@tally_clerk", System.Data.SqlDbType.NVarChar, 14, "tally_clerk"));
                cmd.Parameters.Add(new SqlParameter("@applicant_name", System.Data.SqlDbType.NVarChar, 50, "applicant_name"));
                cmd.Parameters.Add(new SqlParameter("@applicant_phone", System.Data.SqlDbType.NVarChar, 15, "applicant_phone"));
                cmd.Parameters.Add(new SqlParameter("@from_glex", System.Data.SqlDbType.Bit, 1, "from_glex"));
                cmd.Parameters.Add(new SqlParameter("@SNRF", System.Data.SqlDbType.NVarChar, 45, "SNRF"));
                cmd.Parameters.Add(new SqlParameter("@from_id", System.Data.SqlDbType.NVarChar, 14, "from_id"));
                cmd.Parameters.Add(new SqlParameter("@e_doc", System.Data.SqlDbType.Bit, 1, "e_doc"));
            }
            // Update and delete calls read the key from DataRowVersion.Original, so a header whose
            // own_refNo was edited is still sent with its old value. Added rows have no Original
            // version, which is why "add" skips this parameter.
            if (type != "add")                
                cmd.Parameters.Add(new SqlParameter("@Original_own_refNo", System.Data.SqlDbType.NVarChar, 20, System.Data.ParameterDirection.Input, false, 0, 0, "own_refNo", System.Data.DataRowVersion.Original, null));
        }

        /// <summary>
        /// Builds gang-item procedure calls with the same pattern as the header helper. "add" sends
        /// ten column values, "del" sends five original values, and "upd" sends all fifteen. The
        /// original values are those of opt_type, own_refNo, required_on, shift and stevedore, so
        /// the procedures receive an item's pre-edit values for all five columns, not just its
        /// header reference.
        /// </summary>
        private void setBookGang_ItmParameter(ref SqlCommand cmd, string procName, string type) {
            
            cmd.Parameters.Clear();
            
            cmd = new SqlCommand(procName, PortSqlMethod.sqlEGateway.GetConnection);
            cmd.CommandType = System.Data.CommandType.StoredProcedure;
            
            if (type != "del") {
                cmd.Parameters.Add(new SqlParameter("@own_refNo", System.Data.SqlDbType.NVarChar, 20, "own_refNo"));
                cmd.Parameters.Add(new SqlParameter("@opt_type", System.Data.SqlDbType.NVarChar, 2, "opt_type"));
                cmd.Parameters.Add(new SqlParameter("@stevedore", System.Data.SqlDbType.NVarChar, 14, "stevedore"));
                cmd.Parameters.Add(new SqlParameter("@shift", System.Data.SqlDbType.NVarChar, 1, "shift"));
                cmd.Parameters.Add(new SqlParameter("@required_on", System.Data.SqlDbType.DateTime, 4, "required_on"));
                cmd.Parameters.Add(new SqlParameter("@scn_no", System.Data.SqlDbType.NVarChar, 10, "scn_no"));
                cmd.Parameters.Add(new SqlParameter("@internal_scn", System.Data.SqlDbType.NVarChar, 10, "internal_scn"));
                cmd.Parameters.Add(new SqlParameter("@no_of_gang", System.Data.SqlDbType.Int, 4, "no_of_gang"));
                cmd.Parameters.Add(new SqlParameter("@remark", System.Data.SqlDbType.NVarChar, 250, "remark"));
                // @deleted is an ordinary bit column sent with inserts and updates. It is separate
                // from the DataRow's Deleted state, which is what routes a row to the delete
                // command.
                cmd.Parameters.Add(new SqlParameter("@deleted", System.Data.SqlDbType.Bit, 1, "deleted"));
            }
            
            if (type != "add") {
                // Each Original_ parameter reads the value as it stood before edits. For example,
                // an item moved from shift "1" to "2" sends @shift = "2" with @Original_shift =
                // "1".
                cmd.Parameters.Add(new SqlParameter("@Original_opt_type", System.Data.SqlDbType.NVarChar, 2, System.Data.ParameterDirection.Input, false, 0, 0, "opt_type", System.Data.DataRowVersion.Original, null));
                cmd.Parameters.Add(new SqlParameter("@Original_own_refNo", System.Data.SqlDbType.NVarChar, 20, System.Data.ParameterDirection.Input, false, 0, 0, "own_refNo", System.Data.DataRowVersion.Original, null));
                cmd.Parameters.Add(new SqlParameter("@Original_required_on", System.Data.SqlDbType.DateTime, 4, System.Data.ParameterDirection.Input, false, 0, 0, "required_on", System.Data.DataRowVersion.Original, null));
                cmd.Parameters.Add(new SqlParameter("@Original_shift", System.Data.SqlDbType.NVarChar, 1, System.Data.ParameterDirection.Input, false, 0, 0, "shift", System.Data.DataRowVersion.Original, null));
                cmd.Parameters.Add(new SqlParameter("@Original_stevedore", System.Data.SqlDbType.NVarChar, 14, System.Data.ParameterDirection.Input, false, 0, 0, "stevedore", System.Data.DataRowVersion.Original, null));
            }
        }

        /// <summary>
        /// Sets up adBookBerth through setBookBerth_Cmd, and calling it again replaces the adapter
        /// and its commands.
        /// </summary>
        public void SetBookBerthAd() {

            setBookBerth_Cmd();            
        }

        /// <summary>
        /// Same three-command construction as the gang header, using the berth insert, update and
        /// delete procedures.
        /// </summary>
        private void setBookBerth_Cmd() {
            
            adBookBerth = new SqlDataAdapter();
            SqlCommand insertCmd = new SqlCommand();
            SqlCommand updateCmd = new SqlCommand();
            SqlCommand deleteCmd = new SqlCommand();
            
            // 
            // adBookBerth.InsertCommand
            // 
            setBookBerthParameter(ref insertCmd, "sp_InsertBookBerth", "add");
            // As with the gang adapters, each assignment comes after the ref call that replaces
            // the local command.
            this.adBookBerth.InsertCommand = insertCmd;
            // 
            // adBookBerth.UpdateCommand
            // 
            setBookBerthParameter(ref updateCmd, "sp_UpdBookBerth", "upd");
            this.adBookBerth.UpdateCommand = updateCmd;
            // 
            // adBookBerth.DeleteCommand
            // 
            setBookBerthParameter(ref deleteCmd, "sp_DelBookBerth", "del");
            this.adBookBerth.DeleteCommand = deleteCmd;
        }

        private void setBookBerthParameter(ref SqlCommand cmd, string procName, string type) {
            cmd.Parameters.Clear();
            
            // Replacing cmd here hands the caller a new command bound to the gateway connection,
            // and the object cleared above is no longer referenced by the caller.
            cmd = new SqlCommand(procName, PortSqlMethod.sqlEGateway.GetConnection);
            cmd.CommandType = System.Data.CommandType.StoredProcedure;
            
            // Any code other than "del" gets the full column set, so an unrecognised code gets the
            // same parameters as "upd".
            if (type != "del") {               
                cmd.Parameters.Add(new SqlParameter("@own_refNo", System.Data.SqlDbType.NVarChar, 20, "own_refNo"));
                cmd.Parameters.Add(new SqlParameter("@roc_no", System.Data.SqlDbType.NVarChar, 14, "roc_no"));
                cmd.Parameters.Add(new SqlParameter("@user_id", System.Data.SqlDbType.NVarChar, 14, "user_id"));
                cmd.Parameters.Add(new SqlParameter("@refNo", System.Data.SqlDbType.NVarChar, 20, "refNo"));
                cmd.Parameters.Add(new SqlParameter("@apply_on", System.Data.SqlDbType.DateTime, 8, "apply_on"));
                cmd.Parameters.Add(new SqlParameter("@apply_status", System.Data.SqlDbType.NVarChar, 1, "apply_status"));
                cmd.Parameters.Add(new SqlParameter("@apply_remark", System.Data.SqlDbType.NVarChar, 250, "apply_remark"));
                cmd.Parameters.Add(new SqlParameter("@approve_by", System.Data.SqlDbType.NVarChar, 10, "approve_by"));
                cmd.Parameters.Add(new SqlParameter("@approve_on", System.Data.SqlDbType.DateTime, 8, "approve_on"));
                cmd.Parameters.Add(new SqlParameter("@approve_status", System.Data.SqlDbType.NVarChar, 1, "approve_status"));
                cmd.Parameters.Add(new SqlParameter("@approve_remark", System.Data.SqlDbType.NVarChar, 250, "approve_remark"));
                cmd.Parameters.Add(new SqlParameter("@note", System.Data.SqlDbType.NVarChar, 250, "note"));
                cmd.Parameters.Add(new SqlParameter("@sa", System.Data.SqlDbType.NVarChar, 4, "sa"));
                cmd.Parameters.Add(new SqlParameter("@scn_no", System.Data.SqlDbType.NVarChar, 10, "scn_no"));
                cmd.Parameters.Add(new SqlParameter("@request_berth", System.Data.SqlDbType.NVarChar, 5, "request_berth"));
                cmd.Parameters.Add(new SqlParameter("@special_request", System.Data.SqlDbType.NVarChar, 250, "special_request"));
                // disc_qty and load_qty are sent as SQL float, an 8-byte double, and each is
                // followed by a 3-character unit column.
                cmd.Parameters.Add(new SqlParameter("@disc_qty", System.Data.SqlDbType.Float, 8, "disc_qty"));
                cmd.Parameters.Add(new SqlParameter("@disc_unit", System.Data.SqlDbType.NVarChar, 3, "disc_unit"));
                cmd.Parameters.Add(new SqlParameter("@load_qty", System.Data.SqlDbType.Float, 8, "load_qty"));
                cmd.Parameters.Add(new SqlParameter("@load_unit", System.Data.SqlDbType.NVarChar, 3, "load_unit"));
                cmd.Parameters.Add(new SqlParameter("@applicant_name", System.Data.SqlDbType.NVarChar, 50, "applicant_name"));
                cmd.Parameters.Add(new SqlParameter("@applicant_phone", System.Data.SqlDbType.NVarChar, 15, "applicant_phone"));
                cmd.Parameters.Add(new SqlParameter("@from_glex", System.Data.SqlDbType.Bit, 1, "from_glex"));
                cmd.Parameters.Add(new SqlParameter("@SNRF", System.Data.SqlDbType.NVarChar, 45, "SNRF"));
                cmd.Parameters.Add(new SqlParameter("@from_id", System.Data.SqlDbType.NVarChar, 14, "from_id"));
                cmd.Parameters.Add(new SqlParameter("@e_doc", System.Data.SqlDbType.Bit, 1, "e_doc"));
            }
            
            // As with the other helpers, the original key is added for every code except "add".
            if (type != "add")                
                cmd.Parameters.Add(new SqlParameter("@Original_own_refNo", System.Data.SqlDbType.NVarChar, 20, System.Data.ParameterDirection.Input, false, 0, 0, "own_refNo", System.Data.DataRowVersion.Original, null));
        }

        /// <summary>
        /// Builds the food-booking header adapter, then the item adapter through
        /// setBookFoodItm_Cmd.
        /// </summary>
        public void SetBookFoodAd() {
            setBookFoodHdr_Cmd();
            setBookFoodItm_Cmd();
        }

        /// <summary>
        /// Creates adBookFoodHdr with insert, update and delete stored-procedure commands. Each is
        /// built by setBookFoodHdrParameter with the matching operation code.
        /// </summary>
        private void setBookFoodHdr_Cmd() {
            
            adBookFoodHdr = new SqlDataAdapter();
            SqlCommand insertCmd = new SqlCommand();
            SqlCommand updateCmd = new SqlCommand();
            SqlCommand deleteCmd = new SqlCommand();
            // Each helper call replaces its ref argument, which is why the adapter assignment
            // follows the call rather than preceding it.
            setBookFoodHdrParameter(ref insertCmd, "sp_InsertBookFoodHdr", "add");          
            this.adBookFoodHdr.InsertCommand = insertCmd;
            setBookFoodHdrParameter(ref updateCmd, "sp_UpdBookFoodHdr", "upd");            
            this.adBookFoodHdr.UpdateCommand = updateCmd;
            setBookFoodHdrParameter(ref deleteCmd, "sp_DelBookFoodHdr", "del");
            this.adBookFoodHdr.DeleteCommand = deleteCmd;

        }
    }
}
