/*
 * Builds the ADO.NET data adapters that write fumigation applications and open-container
 * applications from a DataSet back to SQL Server. SetFumigateAd fills two instance fields: one
 * adapter for the header table and one for its container item rows. SetOpenContAd fills a third
 * adapter for the single open-container table. Each adapter gets insert, update and delete
 * commands whose parameters are bound to DataRow columns by name, plus a table mapping that routes
 * the default "Table" source to the matching DataSet table. No select command is assigned here, so
 * the adapters are set up only for pushing changes through Update, and each method must run before
 * its adapter's Update is called. Every command takes its connection from
 * PortSqlMethod.sqlEGateway.GetConnection at the moment the method runs.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace ra.port.eGatewayLib
{
    public partial class eGatewayAdapter
    {
        /// <summary>
        /// Each call overwrites adFumigateHdr and adFumigateItm with brand-new adapters, so
        /// commands or mappings set on the earlier instances no longer apply. Header rows are
        /// identified by own_refNo alone. Item rows are identified by the pair own_refNo plus
        /// cont_no, so one header can have several container rows, one per cont_no.
        /// </summary>
        public void SetFumigateAd()
        {
            // Both adapters are left without a SelectCommand; only the write commands assigned
            // below are attached.
            this.adFumigateHdr = new System.Data.SqlClient.SqlDataAdapter();
            // The item adapter is independent of the header adapter. Saving a full application
            // takes one Update call on each, and the caller decides which runs first.
            this.adFumigateItm = new System.Data.SqlClient.SqlDataAdapter();

            // INSERT, UPDATE, DELETE adFumigateHdr
            System.Data.SqlClient.SqlCommand sqlInsertCommand = new System.Data.SqlClient.SqlCommand();
            // The command objects are created empty and attached to the adapter before they are
            // filled in. The adapter holds references to them, so the CommandText, Connection and
            // Parameters set further down still reach it.
            System.Data.SqlClient.SqlCommand sqlUpdateCommand = new System.Data.SqlClient.SqlCommand();
            System.Data.SqlClient.SqlCommand sqlDeleteCommand = new System.Data.SqlClient.SqlCommand();
            // During Update the adapter picks one command per DataRow by its RowState: Deleted
            // rows use DeleteCommand, Added rows use InsertCommand and Modified rows use
            // UpdateCommand. Unchanged rows run no command.
            this.adFumigateHdr.DeleteCommand = sqlDeleteCommand;
            this.adFumigateHdr.InsertCommand = sqlInsertCommand;
            this.adFumigateHdr.UpdateCommand = sqlUpdateCommand;
            // Maps the adapter's default source name "Table" to the DataSet table
            // apply_fumigate_hdr, with each of the 19 columns mapped to the same name.
            // Update(DataSet) without a table name looks up this mapping, so the DataSet needs a
            // table called apply_fumigate_hdr with these column names for its changed rows to be
            // found.
            this.adFumigateHdr.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
                            new System.Data.Common.DataTableMapping("Table", "apply_fumigate_hdr", new System.Data.Common.DataColumnMapping[] {
                    new System.Data.Common.DataColumnMapping("own_refNo", "own_refNo"),
                    new System.Data.Common.DataColumnMapping("refNo", "refNo"),
                    new System.Data.Common.DataColumnMapping("apply_on", "apply_on"),
                    new System.Data.Common.DataColumnMapping("apply_status", "apply_status"),
                    new System.Data.Common.DataColumnMapping("apply_remark", "apply_remark"),
                    new System.Data.Common.DataColumnMapping("approve_by", "approve_by"),
                    new System.Data.Common.DataColumnMapping("approve_on", "approve_on"),
                    new System.Data.Common.DataColumnMapping("approve_status", "approve_status"),
                    new System.Data.Common.DataColumnMapping("approve_remark", "approve_remark"),
                    new System.Data.Common.DataColumnMapping("note", "note"),
                    new System.Data.Common.DataColumnMapping("requested_by", "requested_by"),
                    new System.Data.Common.DataColumnMapping("cargo_owner", "cargo_owner"),
                    new System.Data.Common.DataColumnMapping("fumigate_by", "fumigate_by"),
                    new System.Data.Common.DataColumnMapping("fumigate_on", "fumigate_on"),
                    new System.Data.Common.DataColumnMapping("fumigate_at", "fumigate_at"),
                    new System.Data.Common.DataColumnMapping("scn_no", "scn_no"),
                    new System.Data.Common.DataColumnMapping("applicant_co", "applicant_co"),
                    new System.Data.Common.DataColumnMapping("applicant_name", "applicant_name"),
                    new System.Data.Common.DataColumnMapping("applicant_phone", "applicant_phone")})
            });
            // sqlInsertCommand
            sqlInsertCommand.CommandText = "INSERT INTO apply_fumigate_hdr(own_refNo, refNo, apply_on, apply_status, apply_rem" +
                "ark, approve_by, approve_on, approve_status, approve_remark, note, requested_by" +
                ", cargo_owner, fumigate_by, fumigate_on, fumigate_at, scn_no, applicant_co, appl" +
                "icant_name, applicant_phone) VALUES (@own_refNo, @refNo, @apply_on, @apply_stat" +
                "us, @apply_remark, @approve_by, @approve_on, @approve_status, @approve_remark, " +
                "@note, @requested_by, @cargo_owner, @fumigate_by, @fumigate_on, @fumigate_at, @s" +
                "cn_no, @applicant_co, @applicant_name, @applicant_phone)";
            // The insert writes all 19 header columns in the same order as the mapping. Each
            // placeholder is filled from the new DataRow by the parameter of the same name added
            // below.
            sqlInsertCommand.Connection = PortSqlMethod.sqlEGateway.GetConnection;
            // The last constructor argument names the DataRow source column the adapter reads for
            // each row. The parameter name must match the @ placeholder in CommandText, and the
            // source column must match a mapped DataSet column. With no source version given, the
            // row's current value is sent.
            sqlInsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@own_refNo", System.Data.SqlDbType.NVarChar, 20, "own_refNo"));
            sqlInsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@refNo", System.Data.SqlDbType.NVarChar, 20, "refNo"));
            sqlInsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@apply_on", System.Data.SqlDbType.DateTime, 8, "apply_on"));
            // Size 1 means at most one character of apply_status is sent. The same limit applies
            // to approve_status below.
            sqlInsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@apply_status", System.Data.SqlDbType.NVarChar, 1, "apply_status"));
            // Remark, note and reason-style text columns use a 250-character size throughout this
            // file. A longer value does not fit the parameter, so length checks belong in the
            // caller.
            sqlInsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@apply_remark", System.Data.SqlDbType.NVarChar, 250, "apply_remark"));
            sqlInsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@approve_by", System.Data.SqlDbType.NVarChar, 10, "approve_by"));
            sqlInsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@approve_on", System.Data.SqlDbType.DateTime, 8, "approve_on"));
            sqlInsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@approve_status", System.Data.SqlDbType.NVarChar, 1, "approve_status"));
            sqlInsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@approve_remark", System.Data.SqlDbType.NVarChar, 250, "approve_remark"));
            sqlInsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@note", System.Data.SqlDbType.NVarChar, 250, "note"));
            // The people and company columns use sizes between 35 and 50 characters. Keep these in
            // step with the table definitions, because the parameter size caps what is sent.
            sqlInsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@requested_by", System.Data.SqlDbType.NVarChar, 50, "requested_by"));
            sqlInsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@cargo_owner", System.Data.SqlDbType.NVarChar, 50, "cargo_owner"));
            sqlInsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@fumigate_by", System.Data.SqlDbType.NVarChar, 50, "fumigate_by"));
            sqlInsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@fumigate_on", System.Data.SqlDbType.DateTime, 8, "fumigate_on"));
            sqlInsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@fumigate_at", System.Data.SqlDbType.NVarChar, 35, "fumigate_at"));
            sqlInsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@scn_no", System.Data.SqlDbType.NVarChar, 5, "scn_no"));
            sqlInsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@applicant_co", System.Data.SqlDbType.NVarChar, 35, "applicant_co"));
            sqlInsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@applicant_name", System.Data.SqlDbType.NVarChar, 50, "applicant_name"));
            // applicant_phone is sent as text of at most 15 characters, so any spaces or symbols
            // in the number count toward that limit.
            sqlInsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@applicant_phone", System.Data.SqlDbType.NVarChar, 15, "applicant_phone"));
            // sqlUpdateCommand
            sqlUpdateCommand.CommandText = @"UPDATE apply_fumigate_hdr SET own_refNo = @own_refNo, refNo = @refNo, apply_on = @apply_on, apply_status = @apply_status, apply_remark = @apply_remark, approve_by = @approve_by, approve_on = @approve_on, approve_status = @approve_status, approve_remark = @approve_remark, note = @note, requested_by = @requested_by, cargo_owner = @cargo_owner, fumigate_by = @fumigate_by, fumigate_on = @fumigate_on, fumigate_at = @fumigate_at, scn_no = @scn_no, applicant_co = @applicant_co, applicant_name = @applicant_name, applicant_phone = @applicant_phone WHERE (own_refNo = @own_refNo)";
            // The update sets every column from current values, own_refNo included, and finds the
            // row by the current own_refNo. If a DataRow's own_refNo is edited, the WHERE clause
            // looks for the edited value. When no row matches, the adapter sees zero rows affected
            // and throws DBConcurrencyException unless ContinueUpdateOnError is set.
            sqlUpdateCommand.Connection = PortSqlMethod.sqlEGateway.GetConnection;
            // These parameters repeat the insert's names, types and sizes one for one. A size
            // change for any column has to be made in both lists.
            sqlUpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@own_refNo", System.Data.SqlDbType.NVarChar, 20, "own_refNo"));
            sqlUpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@refNo", System.Data.SqlDbType.NVarChar, 20, "refNo"));
            sqlUpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@apply_on", System.Data.SqlDbType.DateTime, 8, "apply_on"));
            sqlUpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@apply_status", System.Data.SqlDbType.NVarChar, 1, "apply_status"));
            sqlUpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@apply_remark", System.Data.SqlDbType.NVarChar, 250, "apply_remark"));
            sqlUpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@approve_by", System.Data.SqlDbType.NVarChar, 10, "approve_by"));
            sqlUpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@approve_on", System.Data.SqlDbType.DateTime, 8, "approve_on"));
            sqlUpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@approve_status", System.Data.SqlDbType.NVarChar, 1, "approve_status"));
            sqlUpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@approve_remark", System.Data.SqlDbType.NVarChar, 250, "approve_remark"));
            sqlUpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@note", System.Data.SqlDbType.NVarChar, 250, "note"));
            sqlUpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@requested_by", System.Data.SqlDbType.NVarChar, 50, "requested_by"));
            sqlUpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@cargo_owner", System.Data.SqlDbType.NVarChar, 50, "cargo_owner"));
            sqlUpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@fumigate_by", System.Data.SqlDbType.NVarChar, 50, "fumigate_by"));
            sqlUpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@fumigate_on", System.Data.SqlDbType.DateTime, 8, "fumigate_on"));
            sqlUpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@fumigate_at", System.Data.SqlDbType.NVarChar, 35, "fumigate_at"));
            sqlUpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@scn_no", System.Data.SqlDbType.NVarChar, 5, "scn_no"));
            sqlUpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@applicant_co", System.Data.SqlDbType.NVarChar, 35, "applicant_co"));
            sqlUpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@applicant_name", System.Data.SqlDbType.NVarChar, 50, "applicant_name"));
            sqlUpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@applicant_phone", System.Data.SqlDbType.NVarChar, 15, "applicant_phone"));
            // sqlDeleteCommand
            sqlDeleteCommand.CommandText = "DELETE FROM apply_fumigate_hdr WHERE (own_refNo = @own_refNo)";
            // Removes a header row by own_refNo. This command touches only apply_fumigate_hdr;
            // item rows are written only through adFumigateItm.
            sqlDeleteCommand.Connection = PortSqlMethod.sqlEGateway.GetConnection;
            // For a Deleted DataRow there are no current values, so the adapter reads this
            // parameter from the row's original version.
            sqlDeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@own_refNo", System.Data.SqlDbType.NVarChar, 20, "own_refNo"));


            // The item commands are numbered rather than named: sqlCommand5 inserts, sqlCommand6
            // updates and sqlCommand7 deletes, as the assignments below show.
            System.Data.SqlClient.SqlCommand sqlCommand5 = new System.Data.SqlClient.SqlCommand();
            System.Data.SqlClient.SqlCommand sqlCommand6 = new System.Data.SqlClient.SqlCommand();
            System.Data.SqlClient.SqlCommand sqlCommand7 = new System.Data.SqlClient.SqlCommand();
            this.adFumigateItm.DeleteCommand = sqlCommand7;
            this.adFumigateItm.InsertCommand = sqlCommand5;
            this.adFumigateItm.UpdateCommand = sqlCommand6;
            // Maps "Table" to the DataSet table apply_fumigate_itm, which carries only the two key
            // columns. The DataSet table for items therefore needs own_refNo and cont_no under
            // exactly those names.
            this.adFumigateItm.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
            new System.Data.Common.DataTableMapping("Table", "apply_fumigate_itm", new System.Data.Common.DataColumnMapping[] {
                    new System.Data.Common.DataColumnMapping("own_refNo", "own_refNo"),
                    new System.Data.Common.DataColumnMapping("cont_no", "cont_no")})});
            // sqlCommand5
            sqlCommand5.CommandText = "INSERT INTO apply_fumigate_itm(own_refNo, cont_no) VALUES (@own_refNo, @cont_no)";
            // Adds one container row per new DataRow. A header with three containers produces
            // three inserts that share the same own_refNo.
            sqlCommand5.Connection = PortSqlMethod.sqlEGateway.GetConnection;
            sqlCommand5.Parameters.Add(new System.Data.SqlClient.SqlParameter("@own_refNo", System.Data.SqlDbType.NVarChar, 20, "own_refNo"));
            sqlCommand5.Parameters.Add(new System.Data.SqlClient.SqlParameter("@cont_no", System.Data.SqlDbType.NVarChar, 20, "cont_no"));
            // sqlCommand6
            sqlCommand6.CommandText = "UPDATE apply_fumigate_itm set cont_no = @cont_no WHERE (own_refNo = @own_refNo) AN" +
                "D (cont_no = @Original_cont_no)";
            // The update locates the row by own_refNo and by the container number as it was before
            // the edit, so a changed cont_no can be found and replaced. Example: a row filled as
            // (R1, C1) and edited to C2 sends @cont_no = C2 and @Original_cont_no = C1. That runs
            // SET cont_no = C2 WHERE own_refNo = R1 AND cont_no = C1, affecting one row.
            sqlCommand6.Connection = PortSqlMethod.sqlEGateway.GetConnection;
            // own_refNo is matched but never set, so this statement cannot move an item to another
            // header. The row's current own_refNo must equal the stored one for the WHERE clause
            // to find it.
            sqlCommand6.Parameters.Add(new System.Data.SqlClient.SqlParameter("@own_refNo", System.Data.SqlDbType.NVarChar, 20, "own_refNo"));
            sqlCommand6.Parameters.Add(new System.Data.SqlClient.SqlParameter("@cont_no", System.Data.SqlDbType.NVarChar, 20, "cont_no"));
            // The long constructor is used so SourceVersion can be Original. It reads the cont_no
            // value the row held before edits, while @cont_no reads the edited value. If cont_no
            // was not changed, both carry the same value and the row is rewritten as it was.
            sqlCommand6.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_cont_no", System.Data.SqlDbType.NVarChar, 20, System.Data.ParameterDirection.Input, false, 0, 0, "cont_no", System.Data.DataRowVersion.Original, null));
            // sqlCommand7
            sqlCommand7.CommandText = "DELETE FROM apply_fumigate_itm WHERE (own_refNo = @own_refNo) AND (cont_no = @cont" +
                "_no)";
            // Deletes one container row by its own_refNo and cont_no pair. Clearing every
            // container under a header takes one deleted item DataRow per container.
            sqlCommand7.Connection = PortSqlMethod.sqlEGateway.GetConnection;
            // As with the header delete, a Deleted DataRow supplies both values from its original
            // version.
            sqlCommand7.Parameters.Add(new System.Data.SqlClient.SqlParameter("@own_refNo", System.Data.SqlDbType.NVarChar, 20, "own_refNo"));
            sqlCommand7.Parameters.Add(new System.Data.SqlClient.SqlParameter("@cont_no", System.Data.SqlDbType.NVarChar, 20, "cont_no"));
        }

        /// <summary>
        /// Each call overwrites adOpenCont with a new adapter. Here the open-container application
        /// is a single row that holds its own cont_no column, so one adapter keyed by own_refNo
        /// covers it, with no separate item table.
        /// </summary>
        public void SetOpenContAd()
        {
            this.adOpenCont = new System.Data.SqlClient.SqlDataAdapter();

            // Insert, Update, Delete adOpenCont
            System.Data.SqlClient.SqlCommand sqlCommand7 = new System.Data.SqlClient.SqlCommand();
            // These locals reuse names from SetFumigateAd but are separate objects. In this method
            // sqlCommand7 is the insert, sqlCommand8 the update and sqlCommand9 the delete.
            System.Data.SqlClient.SqlCommand sqlCommand8 = new System.Data.SqlClient.SqlCommand();
            System.Data.SqlClient.SqlCommand sqlCommand9 = new System.Data.SqlClient.SqlCommand();
            this.adOpenCont.DeleteCommand = sqlCommand9;
            this.adOpenCont.InsertCommand = sqlCommand7;
            this.adOpenCont.UpdateCommand = sqlCommand8;
            // Maps "Table" to the DataSet table apply_open_cont with 23 same-named columns.
            // Update(DataSet) finds changed rows through this name, so the DataSet table must use
            // it.
            this.adOpenCont.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
                            new System.Data.Common.DataTableMapping("Table", "apply_open_cont", new System.Data.Common.DataColumnMapping[] {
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
                    new System.Data.Common.DataColumnMapping("cargo_owner", "cargo_owner"),
                    new System.Data.Common.DataColumnMapping("haulier", "haulier"),
                    new System.Data.Common.DataColumnMapping("reason", "reason"),
                    new System.Data.Common.DataColumnMapping("cont_no", "cont_no"),
                    new System.Data.Common.DataColumnMapping("reg_no", "reg_no"),
                    new System.Data.Common.DataColumnMapping("reg_date", "reg_date"),
                    new System.Data.Common.DataColumnMapping("scn_no", "scn_no"),
                    new System.Data.Common.DataColumnMapping("applicant_co", "applicant_co"),
                    new System.Data.Common.DataColumnMapping("applicant_name", "applicant_name"),
                    new System.Data.Common.DataColumnMapping("applicant_phone", "applicant_phone")})
            });
            // sqlCommand7
            sqlCommand7.CommandText = "INSERT INTO apply_open_cont(own_refNo, roc_no, user_id, refNo, apply_on, apply_st" +
                "atus, apply_remark, approve_by, approve_on, approve_status, approve_remark, note" +
                ", sa, cargo_owner, haulier, reason, cont_no, reg_no, reg_date, scn_no, applicant" +
                "_co, applicant_name, applicant_phone) VALUES (@own_refNo, @roc_no, @user_id, @re" +
                "fNo, @apply_on, @apply_status, @apply_remark, @approve_by, @approve_on, @approv" +
                "e_status, @approve_remark, @note, @sa, @cargo_owner, @haulier, @reason, @cont_no" +
                ", @reg_no, @reg_date, @scn_no, @applicant_co, @applicant_name, @applicant_phone)";
            // The insert sends all 23 mapped columns, in mapping order, from each new DataRow's
            // current values.
            sqlCommand7.Connection = PortSqlMethod.sqlEGateway.GetConnection;
            sqlCommand7.Parameters.Add(new System.Data.SqlClient.SqlParameter("@own_refNo", System.Data.SqlDbType.NVarChar, 20, "own_refNo"));
            sqlCommand7.Parameters.Add(new System.Data.SqlClient.SqlParameter("@roc_no", System.Data.SqlDbType.NVarChar, 10, "roc_no"));
            sqlCommand7.Parameters.Add(new System.Data.SqlClient.SqlParameter("@user_id", System.Data.SqlDbType.NVarChar, 10, "user_id"));
            sqlCommand7.Parameters.Add(new System.Data.SqlClient.SqlParameter("@refNo", System.Data.SqlDbType.NVarChar, 20, "refNo"));
            sqlCommand7.Parameters.Add(new System.Data.SqlClient.SqlParameter("@apply_on", System.Data.SqlDbType.DateTime, 8, "apply_on"));
            sqlCommand7.Parameters.Add(new System.Data.SqlClient.SqlParameter("@apply_status", System.Data.SqlDbType.NVarChar, 1, "apply_status"));
            sqlCommand7.Parameters.Add(new System.Data.SqlClient.SqlParameter("@apply_remark", System.Data.SqlDbType.NVarChar, 250, "apply_remark"));
            sqlCommand7.Parameters.Add(new System.Data.SqlClient.SqlParameter("@approve_by", System.Data.SqlDbType.NVarChar, 10, "approve_by"));
            sqlCommand7.Parameters.Add(new System.Data.SqlClient.SqlParameter("@approve_on", System.Data.SqlDbType.DateTime, 8, "approve_on"));
            sqlCommand7.Parameters.Add(new System.Data.SqlClient.SqlParameter("@approve_status", System.Data.SqlDbType.NVarChar, 1, "approve_status"));
            sqlCommand7.Parameters.Add(new System.Data.SqlClient.SqlParameter("@approve_remark", System.Data.SqlDbType.NVarChar, 250, "approve_remark"));
            sqlCommand7.Parameters.Add(new System.Data.SqlClient.SqlParameter("@note", System.Data.SqlDbType.NVarChar, 250, "note"));
            // sa is capped at four characters and scn_no further down at five. Values longer than
            // these sizes do not fit their parameters.
            sqlCommand7.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sa", System.Data.SqlDbType.NVarChar, 4, "sa"));
            sqlCommand7.Parameters.Add(new System.Data.SqlClient.SqlParameter("@cargo_owner", System.Data.SqlDbType.NVarChar, 50, "cargo_owner"));
            sqlCommand7.Parameters.Add(new System.Data.SqlClient.SqlParameter("@haulier", System.Data.SqlDbType.NVarChar, 50, "haulier"));
            sqlCommand7.Parameters.Add(new System.Data.SqlClient.SqlParameter("@reason", System.Data.SqlDbType.NVarChar, 250, "reason"));
            // cont_no takes up to 20 characters on insert and update. This matches the size used
            // for cont_no on the fumigation item table.
            sqlCommand7.Parameters.Add(new System.Data.SqlClient.SqlParameter("@cont_no", System.Data.SqlDbType.NVarChar, 20, "cont_no"));
            sqlCommand7.Parameters.Add(new System.Data.SqlClient.SqlParameter("@reg_no", System.Data.SqlDbType.NVarChar, 20, "reg_no"));
            sqlCommand7.Parameters.Add(new System.Data.SqlClient.SqlParameter("@reg_date", System.Data.SqlDbType.DateTime, 4, "reg_date"));
            sqlCommand7.Parameters.Add(new System.Data.SqlClient.SqlParameter("@scn_no", System.Data.SqlDbType.NVarChar, 5, "scn_no"));
            sqlCommand7.Parameters.Add(new System.Data.SqlClient.SqlParameter("@applicant_co", System.Data.SqlDbType.NVarChar, 35, "applicant_co"));
            sqlCommand7.Parameters.Add(new System.Data.SqlClient.SqlParameter("@applicant_name", System.Data.SqlDbType.NVarChar, 50, "applicant_name"));
            sqlCommand7.Parameters.Add(new System.Data.SqlClient.SqlParameter("@applicant_phone", System.Data.SqlDbType.NVarChar, 15, "applicant_phone"));
            // sqlCommand8
            sqlCommand8.CommandText = @"UPDATE apply_open_cont SET roc_no = @roc_no, user_id = @user_id, refNo = @refNo, apply_on = @apply_on, apply_status = @apply_status, apply_remark = @apply_remark, approve_by = @approve_by, approve_on = @approve_on, approve_status = @approve_status, approve_remark = @approve_remark, note = @note, sa = @sa, cargo_owner = @cargo_owner, haulier = @haulier, reason = @reason, cont_no = @cont_no, reg_no = @reg_no, reg_date = @reg_date, scn_no = @scn_no, applicant_co = @applicant_co, applicant_name = @applicant_name, applicant_phone = @applicant_phone WHERE (own_refNo = @own_refNo)";
            // The SET list leaves out own_refNo, so this statement never changes the key. The row
            // is found by the current own_refNo, so an edited own_refNo in the DataRow makes the
            // WHERE clause look for the edited value. Zero matched rows make the adapter throw
            // DBConcurrencyException unless ContinueUpdateOnError is set.
            sqlCommand8.Connection = PortSqlMethod.sqlEGateway.GetConnection;
            // The first 23 parameters mirror the insert's names, types and sizes and read current
            // values. @own_refNo feeds only the WHERE clause.
            sqlCommand8.Parameters.Add(new System.Data.SqlClient.SqlParameter("@own_refNo", System.Data.SqlDbType.NVarChar, 20, "own_refNo"));
            sqlCommand8.Parameters.Add(new System.Data.SqlClient.SqlParameter("@roc_no", System.Data.SqlDbType.NVarChar, 10, "roc_no"));
            sqlCommand8.Parameters.Add(new System.Data.SqlClient.SqlParameter("@user_id", System.Data.SqlDbType.NVarChar, 10, "user_id"));
            sqlCommand8.Parameters.Add(new System.Data.SqlClient.SqlParameter("@refNo", System.Data.SqlDbType.NVarChar, 20, "refNo"));
            sqlCommand8.Parameters.Add(new System.Data.SqlClient.SqlParameter("@apply_on", System.Data.SqlDbType.DateTime, 8, "apply_on"));
            sqlCommand8.Parameters.Add(new System.Data.SqlClient.SqlParameter("@apply_status", System.Data.SqlDbType.NVarChar, 1, "apply_status"));
            sqlCommand8.Parameters.Add(new System.Data.SqlClient.SqlParameter("@apply_remark", System.Data.SqlDbType.NVarChar, 250, "apply_remark"));
            sqlCommand8.Parameters.Add(new System.Data.SqlClient.SqlParameter("@approve_by", System.Data.SqlDbType.NVarChar, 10, "approve_by"));
            sqlCommand8.Parameters.Add(new System.Data.SqlClient.SqlParameter("@approve_on", System.Data.SqlDbType.DateTime, 8, "approve_on"));
            sqlCommand8.Parameters.Add(new System.Data.SqlClient.SqlParameter("@approve_status", System.Data.SqlDbType.NVarChar, 1, "approve_status"));
            sqlCommand8.Parameters.Add(new System.Data.SqlClient.SqlParameter("@approve_remark", System.Data.SqlDbType.NVarChar, 250, "approve_remark"));
            sqlCommand8.Parameters.Add(new System.Data.SqlClient.SqlParameter("@note", System.Data.SqlDbType.NVarChar, 250, "note"));
            sqlCommand8.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sa", System.Data.SqlDbType.NVarChar, 4, "sa"));
            sqlCommand8.Parameters.Add(new System.Data.SqlClient.SqlParameter("@cargo_owner", System.Data.SqlDbType.NVarChar, 50, "cargo_owner"));
            sqlCommand8.Parameters.Add(new System.Data.SqlClient.SqlParameter("@haulier", System.Data.SqlDbType.NVarChar, 50, "haulier"));
            sqlCommand8.Parameters.Add(new System.Data.SqlClient.SqlParameter("@reason", System.Data.SqlDbType.NVarChar, 250, "reason"));
            sqlCommand8.Parameters.Add(new System.Data.SqlClient.SqlParameter("@cont_no", System.Data.SqlDbType.NVarChar, 20, "cont_no"));
            sqlCommand8.Parameters.Add(new System.Data.SqlClient.SqlParameter("@reg_no", System.Data.SqlDbType.NVarChar, 20, "reg_no"));
            sqlCommand8.Parameters.Add(new System.Data.SqlClient.SqlParameter("@reg_date", System.Data.SqlDbType.DateTime, 4, "reg_date"));
            sqlCommand8.Parameters.Add(new System.Data.SqlClient.SqlParameter("@scn_no", System.Data.SqlDbType.NVarChar, 5, "scn_no"));
            sqlCommand8.Parameters.Add(new System.Data.SqlClient.SqlParameter("@applicant_co", System.Data.SqlDbType.NVarChar, 35, "applicant_co"));
            sqlCommand8.Parameters.Add(new System.Data.SqlClient.SqlParameter("@applicant_name", System.Data.SqlDbType.NVarChar, 50, "applicant_name"));
            sqlCommand8.Parameters.Add(new System.Data.SqlClient.SqlParameter("@applicant_phone", System.Data.SqlDbType.NVarChar, 15, "applicant_phone"));
            // Each @Original_ parameter uses the long constructor with DataRowVersion.Original. It
            // reads the value the column held when the row was loaded or last accepted, regardless
            // of later edits.
            sqlCommand8.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_own_refNo", System.Data.SqlDbType.NVarChar, 20, System.Data.ParameterDirection.Input, false, 0, 0, "own_refNo", System.Data.DataRowVersion.Original, null));
            sqlCommand8.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_applicant_co", System.Data.SqlDbType.NVarChar, 35, System.Data.ParameterDirection.Input, false, 0, 0, "applicant_co", System.Data.DataRowVersion.Original, null));
            sqlCommand8.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_applicant_name", System.Data.SqlDbType.NVarChar, 50, System.Data.ParameterDirection.Input, false, 0, 0, "applicant_name", System.Data.DataRowVersion.Original, null));
            sqlCommand8.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_applicant_phone", System.Data.SqlDbType.NVarChar, 15, System.Data.ParameterDirection.Input, false, 0, 0, "applicant_phone", System.Data.DataRowVersion.Original, null));
            sqlCommand8.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_apply_on", System.Data.SqlDbType.DateTime, 8, System.Data.ParameterDirection.Input, false, 0, 0, "apply_on", System.Data.DataRowVersion.Original, null));
            sqlCommand8.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_apply_remark", System.Data.SqlDbType.NVarChar, 250, System.Data.ParameterDirection.Input, false, 0, 0, "apply_remark", System.Data.DataRowVersion.Original, null));
            sqlCommand8.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_apply_status", System.Data.SqlDbType.NVarChar, 1, System.Data.ParameterDirection.Input, false, 0, 0, "apply_status", System.Data.DataRowVersion.Original, null));
            sqlCommand8.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_approve_by", System.Data.SqlDbType.NVarChar, 10, System.Data.ParameterDirection.Input, false, 0, 0, "approve_by", System.Data.DataRowVersion.Original, null));
            sqlCommand8.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_approve_on", System.Data.SqlDbType.DateTime, 8, System.Data.ParameterDirection.Input, false, 0, 0, "approve_on", System.Data.DataRowVersion.Original, null));
            sqlCommand8.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_approve_remark", System.Data.SqlDbType.NVarChar, 250, System.Data.ParameterDirection.Input, false, 0, 0, "approve_remark", System.Data.DataRowVersion.Original, null));
            sqlCommand8.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_approve_status", System.Data.SqlDbType.NVarChar, 1, System.Data.ParameterDirection.Input, false, 0, 0, "approve_status", System.Data.DataRowVersion.Original, null));
            sqlCommand8.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_cargo_owner", System.Data.SqlDbType.NVarChar, 50, System.Data.ParameterDirection.Input, false, 0, 0, "cargo_owner", System.Data.DataRowVersion.Original, null));
            sqlCommand8.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_cont_no", System.Data.SqlDbType.NVarChar, 10, System.Data.ParameterDirection.Input, false, 0, 0, "cont_no", System.Data.DataRowVersion.Original, null));
            sqlCommand8.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_haulier", System.Data.SqlDbType.NVarChar, 50, System.Data.ParameterDirection.Input, false, 0, 0, "haulier", System.Data.DataRowVersion.Original, null));
            sqlCommand8.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_note", System.Data.SqlDbType.NVarChar, 250, System.Data.ParameterDirection.Input, false, 0, 0, "note", System.Data.DataRowVersion.Original, null));
            sqlCommand8.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_reason", System.Data.SqlDbType.NVarChar, 250, System.Data.ParameterDirection.Input, false, 0, 0, "reason", System.Data.DataRowVersion.Original, null));
            sqlCommand8.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_refNo", System.Data.SqlDbType.NVarChar, 20, System.Data.ParameterDirection.Input, false, 0, 0, "refNo", System.Data.DataRowVersion.Original, null));
            sqlCommand8.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_reg_date", System.Data.SqlDbType.DateTime, 4, System.Data.ParameterDirection.Input, false, 0, 0, "reg_date", System.Data.DataRowVersion.Original, null));
            sqlCommand8.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_reg_no", System.Data.SqlDbType.NVarChar, 20, System.Data.ParameterDirection.Input, false, 0, 0, "reg_no", System.Data.DataRowVersion.Original, null));
            sqlCommand8.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_roc_no", System.Data.SqlDbType.NVarChar, 10, System.Data.ParameterDirection.Input, false, 0, 0, "roc_no", System.Data.DataRowVersion.Original, null));
            sqlCommand8.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_sa", System.Data.SqlDbType.NVarChar, 4, System.Data.ParameterDirection.Input, false, 0, 0, "sa", System.Data.DataRowVersion.Original, null));
            sqlCommand8.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_scn_no", System.Data.SqlDbType.NVarChar, 5, System.Data.ParameterDirection.Input, false, 0, 0, "scn_no", System.Data.DataRowVersion.Original, null));
            sqlCommand8.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_user_id", System.Data.SqlDbType.NVarChar, 10, System.Data.ParameterDirection.Input, false, 0, 0, "user_id", System.Data.DataRowVersion.Original, null));

            // sqlCommand9
            sqlCommand9.CommandText = "DELETE FROM apply_open_cont WHERE (own_refNo = @own_refNo)";
            // Deletes the single open-container row whose own_refNo matches. For a Deleted DataRow
            // the value comes from its original version.
            sqlCommand9.Connection = PortSqlMethod.sqlEGateway.GetConnection;
            sqlCommand9.Parameters.Add(new System.Data.SqlClient.SqlParameter("@own_refNo", System.Data.SqlDbType.NVarChar, 20, "own_refNo"));
        }
    }
}
