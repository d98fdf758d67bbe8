/*
 * Writes rows from in-memory tables back to the apply_precool and apply_use_weight_machine
 * database tables through two SqlDataAdapters. Each method creates a new adapter, stores it in an
 * instance field and attaches insert, update and delete commands. The commands' parameters take
 * their values from DataTable columns of the same names. When Update later runs on an adapter, it
 * picks a command by row state: Added rows insert, Modified rows update and Deleted rows delete,
 * and update and delete find the database row by own_refNo. A method must run before its adapter
 * field is used, because the field is only assigned here.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Data;

namespace ra.port.eGatewayLib {
    public partial class eGatewayAdapter {
        /// <summary>
        /// Sets up adPreCool for the 23 columns of apply_precool. Each call replaces the field with
        /// a new adapter, so any adapter object handed out earlier keeps its own older commands.
        /// </summary>
        public void SetApplyPrecoolAd() {
            this.adPreCool = new System.Data.SqlClient.SqlDataAdapter();
            // These three commands are locals; once the method returns, they can be reached only
            // through the adapter's InsertCommand, UpdateCommand and DeleteCommand properties.
            System.Data.SqlClient.SqlCommand sqlInsertCommand1 = new System.Data.SqlClient.SqlCommand();
            System.Data.SqlClient.SqlCommand sqlUpdateCommand1 = new System.Data.SqlClient.SqlCommand();
            System.Data.SqlClient.SqlCommand sqlDeleteCommand1 = new System.Data.SqlClient.SqlCommand();
            // 
            // adPreCool
            // 
            this.adPreCool.DeleteCommand = sqlDeleteCommand1;
            // The commands are attached before they are filled in. The adapter holds a reference
            // to these same objects, so the text, connection and parameters set further down still
            // take effect.
            this.adPreCool.InsertCommand = sqlInsertCommand1;
            // Maps the adapter's default source table name "Table" to a DataSet table named
            // apply_precool, so Update on a DataSet works on the table of that name. Every column
            // mapping pairs a name with the same name, so the DataTable columns must carry exactly
            // these names for the parameters to find their values.
            this.adPreCool.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
                        new System.Data.Common.DataTableMapping("Table", "apply_precool", new System.Data.Common.DataColumnMapping[] {
                                new System.Data.Common.DataColumnMapping("own_refNo", "own_refNo"),
                                new System.Data.Common.DataColumnMapping("roc_no", "roc_no"),
                                new System.Data.Common.DataColumnMapping("user_id", "user_id"),
                                new System.Data.Common.DataColumnMapping("refNo", "refNo"),
                                new System.Data.Common.DataColumnMapping("apply_on", "apply_on"),
                                new System.Data.Common.DataColumnMapping("apply_status", "apply_status"),
                                new System.Data.Common.DataColumnMapping("apply_remark", "apply_remark"),
                                new System.Data.Common.DataColumnMapping("approve_by", "approve_by"),
                                new System.Data.Common.DataColumnMapping("approve_on", "approve_on"),
                                new System.Data.Common.DataColumnMapping("approve_status", "approve_status"),
                                new System.Data.Common.DataColumnMapping("approve_remark", "approve_remark"),
                                new System.Data.Common.DataColumnMapping("note", "note"),
                                new System.Data.Common.DataColumnMapping("sa", "sa"),
                                new System.Data.Common.DataColumnMapping("cont_no", "cont_no"),
                                new System.Data.Common.DataColumnMapping("request_from", "request_from"),
                                new System.Data.Common.DataColumnMapping("request_to", "request_to"),
                                new System.Data.Common.DataColumnMapping("temparature", "temparature"),
                                new System.Data.Common.DataColumnMapping("temp_unit", "temp_unit"),
                                new System.Data.Common.DataColumnMapping("haulier", "haulier"),
                                new System.Data.Common.DataColumnMapping("remark", "remark"),
                                new System.Data.Common.DataColumnMapping("applicant_co", "applicant_co"),
                                new System.Data.Common.DataColumnMapping("applicant_name", "applicant_name"),
                                new System.Data.Common.DataColumnMapping("applicant_phone", "applicant_phone")})});
            // The adapter uses UpdateCommand only for rows in the Modified state; Added rows go to
            // InsertCommand and Deleted rows to DeleteCommand, and Unchanged rows are skipped.
            this.adPreCool.UpdateCommand = sqlUpdateCommand1;
            // 
            // sqlInsertCommand1
            // 
            sqlInsertCommand1.CommandText = "INSERT INTO apply_precool(own_refNo, roc_no, user_id, refNo, apply_on, apply_stat" +
                "us, apply_remark, approve_by, approve_on, approve_status, approve_remark, note, " +
                "sa, cont_no, request_from, request_to, temparature, temp_unit, haulier, remark, " +
                "applicant_co, applicant_name, applicant_phone) VALUES (@own_refNo, @roc_no, @use" +
                "r_id, @refNo, @apply_on, @apply_status, @apply_remark, @approve_by, @approve_on" +
                ", @approve_status, @approve_remark, @note, @sa, @cont_no, @request_from, @reques" +
                "t_to, @temparature, @temp_unit, @haulier, @remark, @applicant_co, @applicant_nam" +
                "e, @applicant_phone)";
            // The connection object is read once, here. If GetConnection later returns a different
            // object, these commands keep the one taken now until this method runs again. During
            // Update, the adapter opens the connection if it is closed and closes it again
            // afterwards.
            sqlInsertCommand1.Connection = PortSqlMethod.sqlEGateway.GetConnection;
            // The fourth argument names the source column. For each row it handles, the adapter
            // copies that column's value from the row into this parameter. For NVarChar the size
            // counts characters, and a longer string is cut to that length when it is sent.
            sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@own_refNo", System.Data.SqlDbType.NVarChar, 20, "own_refNo"));
            sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@roc_no", System.Data.SqlDbType.NVarChar, 14, "roc_no"));
            sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@user_id", System.Data.SqlDbType.NVarChar, 14, "user_id"));
            sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@refNo", System.Data.SqlDbType.NVarChar, 20, "refNo"));
            // apply_on and approve_on are sent as SQL DateTime values taken straight from the
            // row's columns, so those columns must hold date values or DBNull.
            sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@apply_on", System.Data.SqlDbType.DateTime, 8, "apply_on"));
            // apply_status and approve_status allow one character. For example, a row value of
            // "AP" would reach the database as "A".
            sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@apply_status", System.Data.SqlDbType.NVarChar, 1, "apply_status"));
            sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@apply_remark", System.Data.SqlDbType.NVarChar, 250, "apply_remark"));
            // approve_by allows 10 characters, fewer than the 14 of user_id and roc_no. A value
            // copied between these fields must therefore fit the shorter limit.
            sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@approve_by", System.Data.SqlDbType.NVarChar, 10, "approve_by"));
            sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@approve_on", System.Data.SqlDbType.DateTime, 8, "approve_on"));
            sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@approve_status", System.Data.SqlDbType.NVarChar, 1, "approve_status"));
            sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@approve_remark", System.Data.SqlDbType.NVarChar, 250, "approve_remark"));
            sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@note", System.Data.SqlDbType.NVarChar, 250, "note"));
            sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sa", System.Data.SqlDbType.NVarChar, 6, "sa"));
            // cont_no is limited to 17 characters here but to 20 in the weighing-machine adapter
            // below. A change to one limit should be checked against the other.
            sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@cont_no", System.Data.SqlDbType.NVarChar, 17, "cont_no"));
            // The request window is sent as two separate DateTime values. Nothing here checks that
            // request_from comes before request_to.
            sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@request_from", System.Data.SqlDbType.DateTime, 4, "request_from"));
            sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@request_to", System.Data.SqlDbType.DateTime, 4, "request_to"));
            // temparature is sent as a 32-bit SQL int, so only whole-number temperatures reach the
            // column. Its unit travels separately in the one-character temp_unit.
            sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@temparature", System.Data.SqlDbType.Int, 4, "temparature"));
            sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@temp_unit", System.Data.SqlDbType.NVarChar, 1, "temp_unit"));
            // haulier and applicant_co share a 35-character limit, and applicant_name allows 50.
            sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@haulier", System.Data.SqlDbType.NVarChar, 35, "haulier"));
            sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@remark", System.Data.SqlDbType.NVarChar, 250, "remark"));
            sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@applicant_co", System.Data.SqlDbType.NVarChar, 35, "applicant_co"));
            sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@applicant_name", System.Data.SqlDbType.NVarChar, 50, "applicant_name"));
            sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@applicant_phone", System.Data.SqlDbType.NVarChar, 15, "applicant_phone"));
            // 
            // sqlUpdateCommand1
            // 
            sqlUpdateCommand1.CommandText = @"UPDATE apply_precool SET own_refNo = @own_refNo, roc_no = @roc_no, user_id = @user_id, refNo = @refNo, apply_on = @apply_on, apply_status = @apply_status, apply_remark = @apply_remark, approve_by = @approve_by, approve_on = @approve_on, approve_status = @approve_status, approve_remark = @approve_remark, note = @note, sa = @sa, cont_no = @cont_no, request_from = @request_from, request_to = @request_to, temparature = @temparature, temp_unit = @temp_unit, haulier = @haulier, remark = @remark, applicant_co = @applicant_co, applicant_name = @applicant_name, applicant_phone = @applicant_phone WHERE (own_refNo = @own_refNo)";
            // The UPDATE sets every column, own_refNo included, and filters on own_refNo through
            // the same @own_refNo parameter, which holds the row's current value. The database row
            // is therefore found by the key as it stands in the DataTable now. If no row matches,
            // zero rows are affected and the adapter raises DBConcurrencyException.
            sqlUpdateCommand1.Connection = PortSqlMethod.sqlEGateway.GetConnection;
            // SqlClient binds parameters by name, not by position, so their order here need not
            // follow the column order in the UPDATE text.
            sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@own_refNo", System.Data.SqlDbType.NVarChar, 20, "own_refNo"));
            sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@roc_no", System.Data.SqlDbType.NVarChar, 14, "roc_no"));
            sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@user_id", System.Data.SqlDbType.NVarChar, 14, "user_id"));
            sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@refNo", System.Data.SqlDbType.NVarChar, 20, "refNo"));
            sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@apply_on", System.Data.SqlDbType.DateTime, 8, "apply_on"));
            sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@apply_status", System.Data.SqlDbType.NVarChar, 1, "apply_status"));
            sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@apply_remark", System.Data.SqlDbType.NVarChar, 250, "apply_remark"));
            sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@approve_by", System.Data.SqlDbType.NVarChar, 10, "approve_by"));
            sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@approve_on", System.Data.SqlDbType.DateTime, 8, "approve_on"));
            sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@approve_status", System.Data.SqlDbType.NVarChar, 1, "approve_status"));
            sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@approve_remark", System.Data.SqlDbType.NVarChar, 250, "approve_remark"));
            sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@note", System.Data.SqlDbType.NVarChar, 250, "note"));
            sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sa", System.Data.SqlDbType.NVarChar, 6, "sa"));
            sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@cont_no", System.Data.SqlDbType.NVarChar, 17, "cont_no"));
            sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@request_from", System.Data.SqlDbType.DateTime, 4, "request_from"));
            sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@request_to", System.Data.SqlDbType.DateTime, 4, "request_to"));
            sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@temparature", System.Data.SqlDbType.Int, 4, "temparature"));
            sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@temp_unit", System.Data.SqlDbType.NVarChar, 1, "temp_unit"));
            sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@haulier", System.Data.SqlDbType.NVarChar, 35, "haulier"));
            sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@remark", System.Data.SqlDbType.NVarChar, 250, "remark"));
            sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@applicant_co", System.Data.SqlDbType.NVarChar, 35, "applicant_co"));
            sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@applicant_name", System.Data.SqlDbType.NVarChar, 50, "applicant_name"));
            sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@applicant_phone", System.Data.SqlDbType.NVarChar, 15, "applicant_phone"));
            // 
            // sqlDeleteCommand1
            // 
            sqlDeleteCommand1.CommandText = "DELETE FROM apply_precool WHERE (own_refNo = @own_refNo)";
            // The DELETE filters on own_refNo alone, so every database row with that value is
            // removed. If none exists, the adapter reports a concurrency error, just as it does
            // for the update.
            sqlDeleteCommand1.Connection = PortSqlMethod.sqlEGateway.GetConnection;
            // Only the key column is needed to delete a row, so this command has a single
            // parameter.
            sqlDeleteCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@own_refNo", System.Data.SqlDbType.NVarChar, 20, "own_refNo"));
        }

        /// <summary>
        /// Sets up adUseWeightMachine for the 18 columns of apply_use_weight_machine. It follows
        /// the same pattern as the precool adapter above. Compared with the precool columns, it
        /// drops roc_no, user_id, the request window, temperature, haulier and remark, and it adds
        /// export_to, reason and scn_no.
        /// </summary>
        public void SetApplyUseWeightAd()
        {
            // Each call replaces the field with a fresh adapter. Any earlier adapter and its
            // commands are left as they were.
            this.adUseWeightMachine = new System.Data.SqlClient.SqlDataAdapter();
            System.Data.SqlClient.SqlCommand sqlInsertCommand1 = new System.Data.SqlClient.SqlCommand();
            System.Data.SqlClient.SqlCommand sqlUpdateCommand1 = new System.Data.SqlClient.SqlCommand();
            System.Data.SqlClient.SqlCommand sqlDeleteCommand1 = new System.Data.SqlClient.SqlCommand();
            // 
            // adUseWeightMachine
            // 
            this.adUseWeightMachine.DeleteCommand = sqlDeleteCommand1;
            // As above, the commands are attached first and configured afterwards; the adapter
            // sees the later changes because it holds the same objects.
            this.adUseWeightMachine.InsertCommand = sqlInsertCommand1;
            // Rows are read from a DataSet table named apply_use_weight_machine, and each
            // DataTable column must carry exactly the name listed.
            this.adUseWeightMachine.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
                new System.Data.Common.DataTableMapping("Table", "apply_use_weight_machine", new System.Data.Common.DataColumnMapping[] {
                    new System.Data.Common.DataColumnMapping("own_refNo", "own_refNo"),
                    new System.Data.Common.DataColumnMapping("refNo", "refNo"),
                    new System.Data.Common.DataColumnMapping("apply_on", "apply_on"),
                    new System.Data.Common.DataColumnMapping("apply_status", "apply_status") ,
                    new System.Data.Common.DataColumnMapping("apply_remark", "apply_remark") ,
                    new System.Data.Common.DataColumnMapping("approve_by", "approve_by"),
                    new System.Data.Common.DataColumnMapping("approve_on", "approve_on") ,
                    new System.Data.Common.DataColumnMapping("approve_status", "approve_status"),
                    new System.Data.Common.DataColumnMapping("approve_remark", "approve_remark"),
                    new System.Data.Common.DataColumnMapping("note", "note"),
                    new System.Data.Common.DataColumnMapping("sa", "sa"),
                    new System.Data.Common.DataColumnMapping("cont_no", "cont_no"),
                    new System.Data.Common.DataColumnMapping("export_to", "export_to"),
                    new System.Data.Common.DataColumnMapping("reason", "reason"),
                    new System.Data.Common.DataColumnMapping("scn_no", "scn_no"),
                    new System.Data.Common.DataColumnMapping("applicant_co", "applicant_co"),
                    new System.Data.Common.DataColumnMapping("applicant_name", "applicant_name"),
                    new System.Data.Common.DataColumnMapping("applicant_phone", "applicant_phone")
                })});
            // Only rows in the Modified state reach this command during Update.
            this.adUseWeightMachine.UpdateCommand = sqlUpdateCommand1;
            // 
            // sqlInsertCommand1
            // 
            sqlInsertCommand1.CommandText = "INSERT INTO apply_use_weight_machine (own_refNo, refNo, apply_on, apply_status, apply_remark, approve_by, approve_on, approve_status, approve_remark, note, sa, cont_no, export_to, reason, scn_no, applicant_co, applicant_name, applicant_phone) VALUES (@own_refNo, @refNo, @apply_on, @apply_status, @apply_remark, @approve_by, @approve_on, @approve_status, @approve_remark, @note, @sa, @cont_no, @export_to, @reason, @scn_no, @applicant_co, @applicant_name, @applicant_phone)";
            // The connection is captured once at setup. Update opens it if it is closed and closes
            // it again when done.
            sqlInsertCommand1.Connection = PortSqlMethod.sqlEGateway.GetConnection;
            // own_refNo keeps the same 20-character size as in the precool adapter, so keys are
            // handled the same way in both tables.
            sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@own_refNo", System.Data.SqlDbType.NVarChar, 20, "own_refNo"));
            sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@refNo", System.Data.SqlDbType.NVarChar, 20, "refNo"));
            sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@apply_on", System.Data.SqlDbType.DateTime, 8, "apply_on"));
            // apply_status and approve_status again take a single character; a longer value keeps
            // only its first character.
            sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@apply_status", System.Data.SqlDbType.NVarChar, 1, "apply_status"));
            sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@apply_remark", System.Data.SqlDbType.NVarChar, 250, "apply_remark"));
            sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@approve_by", System.Data.SqlDbType.NVarChar, 10, "approve_by"));
            sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@approve_on", System.Data.SqlDbType.DateTime, 8, "approve_on"));
            sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@approve_status", System.Data.SqlDbType.NVarChar, 1, "approve_status"));
            sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@approve_remark", System.Data.SqlDbType.NVarChar, 250, "approve_remark"));
            sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@note", System.Data.SqlDbType.NVarChar, 250, "note"));
            sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sa", System.Data.SqlDbType.NVarChar, 6, "sa"));
            // cont_no allows 20 characters here, against 17 for the precool table.
            sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@cont_no", System.Data.SqlDbType.NVarChar, 20, "cont_no"));
            // export_to and scn_no each allow 5 characters. For example, a 7-character value would
            // be sent with only its first 5.
            sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@export_to", System.Data.SqlDbType.NVarChar, 5, "export_to"));
            // reason takes up to 250 characters, the same as note and the remark fields.
            sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@reason", System.Data.SqlDbType.NVarChar, 250, "reason"));
            sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@scn_no", System.Data.SqlDbType.NVarChar, 5, "scn_no"));
            // The applicant fields use the same sizes as in the precool adapter: 35 for the
            // company, 50 for the name and 15 for the phone.
            sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@applicant_co", System.Data.SqlDbType.NVarChar, 35, "applicant_co"));
            sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@applicant_name", System.Data.SqlDbType.NVarChar, 50, "applicant_name"));
            sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@applicant_phone", System.Data.SqlDbType.NVarChar, 15, "applicant_phone"));
            // 
            // sqlUpdateCommand1
            // 
            sqlUpdateCommand1.CommandText = @"UPDATE apply_use_weight_machine SET own_refNo = @own_refNo, refNo = @refNo, apply_on = @apply_on, apply_status = @apply_status, apply_remark = @apply_remark, approve_by = @approve_by, approve_on = @approve_on, approve_status = @approve_status, approve_remark = @approve_remark, note = @note, sa = @sa, cont_no = @cont_no, export_to = @export_to, reason = @reason, scn_no = @scn_no, applicant_co = @applicant_co, applicant_name = @applicant_name, applicant_phone = @applicant_phone WHERE (own_refNo = @own_refNo)";
            // This command shares the one connection captured at setup with the insert and delete
            // commands.
            sqlUpdateCommand1.Connection = PortSqlMethod.sqlEGateway.GetConnection;
            // The same @own_refNo parameter feeds both the SET list and the WHERE clause, using
            // the row's current value. A row whose key was changed in memory is therefore looked
            // up under its new key, and a miss raises DBConcurrencyException.
            sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@own_refNo", System.Data.SqlDbType.NVarChar, 20, "own_refNo"));
            sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@refNo", System.Data.SqlDbType.NVarChar, 20, "refNo"));
            sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@apply_on", System.Data.SqlDbType.DateTime, 8, "apply_on"));
            sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@apply_status", System.Data.SqlDbType.NVarChar, 1, "apply_status"));
            sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@apply_remark", System.Data.SqlDbType.NVarChar, 250, "apply_remark"));
            sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@approve_by", System.Data.SqlDbType.NVarChar, 10, "approve_by"));
            sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@approve_on", System.Data.SqlDbType.DateTime, 8, "approve_on"));
            sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@approve_status", System.Data.SqlDbType.NVarChar, 1, "approve_status"));
            sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@approve_remark", System.Data.SqlDbType.NVarChar, 250, "approve_remark"));
            sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@note", System.Data.SqlDbType.NVarChar, 250, "note"));
            sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sa", System.Data.SqlDbType.NVarChar, 6, "sa"));
            sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@cont_no", System.Data.SqlDbType.NVarChar, 20, "cont_no"));
            sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@export_to", System.Data.SqlDbType.NVarChar, 5, "export_to"));
            sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@reason", System.Data.SqlDbType.NVarChar, 250, "reason"));
            sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@scn_no", System.Data.SqlDbType.NVarChar, 5, "scn_no"));
            // The parameters are bound by name, so adding a column means adding it to the SQL
            // text, the parameter list and the table mapping together.
            sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@applicant_co", System.Data.SqlDbType.NVarChar, 35, "applicant_co"));
            sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@applicant_name", System.Data.SqlDbType.NVarChar, 50, "applicant_name"));
            sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@applicant_phone", System.Data.SqlDbType.NVarChar, 15, "applicant_phone"));
            // 
            // sqlDeleteCommand1
            // 
            sqlDeleteCommand1.CommandText = "DELETE FROM apply_use_weight_machine WHERE (own_refNo = @own_refNo)";
            // Every row in apply_use_weight_machine that has the given own_refNo is removed.
            sqlDeleteCommand1.Connection = PortSqlMethod.sqlEGateway.GetConnection;
            // As in the precool adapter, the key column alone is bound for deletes.
            sqlDeleteCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@own_refNo", System.Data.SqlDbType.NVarChar, 20, "own_refNo"));
        }

    }
}
