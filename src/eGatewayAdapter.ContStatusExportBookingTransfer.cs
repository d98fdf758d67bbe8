/*
 * Builds SqlDataAdapter objects whose insert, update and delete commands write DataTable changes
 * back to the database reached through PortSqlMethod.sqlEGateway. The container-status item and
 * export-booking adapters call stored procedures. Their commands come from parameter helpers that
 * take a mode string of "add", "upd" or "del" and hand a new command back through a ref argument.
 * Every parameter is bound to a DataTable column, so the adapter fills in the values row by row
 * when Update runs, and update and delete commands also carry Original-version key parameters. The
 * transfer-container adapter instead uses inline SQL and a table mapping onto apply_transfer_cont.
 * Each setup method overwrites an adapter field on the class, discarding any adapter built there
 * before.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using System.Windows.Forms;

namespace ra.port.eGatewayLib
{
    public partial class eGatewayAdapter
    {
        #region Apply Code for Changing Container Status

        /// <summary>
        /// Creates the container-status item adapter with one stored-procedure command per change
        /// kind. The three SqlCommand objects below are placeholders only: each helper call swaps
        /// its argument, through ref, for a new command, and the adapter receives that new one.
        /// </summary>
        private void setApplyContStatus_Itm_Cmd()
        {
            // Assigning a fresh adapter means commands attached to an earlier adapter in this
            // field are no longer reachable from it.
            adChangeContItm = new SqlDataAdapter();

            SqlCommand sqlCmd = new SqlCommand();
            SqlCommand sqlCmd1 = new SqlCommand();
            SqlCommand sqlCmd2 = new SqlCommand();

            // In "add" mode only current column values are sent; "upd" sends those plus the two
            // Original key parameters; "del" sends the Original keys alone.
            setApplyContStatus_ItmParameter(ref sqlCmd, "sp_InsertApplyContStatusItm", "add");
            adChangeContItm.InsertCommand = sqlCmd;

            setApplyContStatus_ItmParameter(ref sqlCmd1, "sp_UpdApplyContStatusItm", "upd");
            adChangeContItm.UpdateCommand = sqlCmd1;

            setApplyContStatus_ItmParameter(ref sqlCmd2, "sp_DelApplyContStatusItm", "del");
            adChangeContItm.DeleteCommand = sqlCmd2;
        }

        private void setApplyContStatus_HdrParameter(ref SqlCommand cmd, string procName, string type)
        {
            // The caller's command is cleared and then dropped when the reference is repointed on
            // the next line; only the new command reaches the caller.
            cmd.Parameters.Clear();
            // Because cmd is passed by ref, this assignment replaces the caller's variable;
            // without ref the caller would keep the empty placeholder. DataAdapter.Update opens
            // this shared connection if it is closed and closes it again afterwards.
            cmd = new SqlCommand(procName, PortSqlMethod.sqlEGateway.GetConnection);
            // With StoredProcedure the text is taken as a procedure name and parameters are
            // matched by name, so their order here need not follow the procedure's declaration.
            cmd.CommandType = CommandType.StoredProcedure;
            if (type != "del")
            {
                // The four-argument constructor binds the parameter to the same-named DataTable
                // column in its Current version; for variable-length types the size caps how many
                // characters are sent.
                cmd.Parameters.Add(new SqlParameter("@own_refNo", SqlDbType.NVarChar, 20, "own_refNo"));
                cmd.Parameters.Add(new SqlParameter("@roc_no", SqlDbType.NVarChar, 14, "roc_no"));
                cmd.Parameters.Add(new SqlParameter("@user_id", SqlDbType.NVarChar, 14, "user_id"));
                cmd.Parameters.Add(new SqlParameter("@refNo", SqlDbType.NVarChar, 20, "refNo"));
                cmd.Parameters.Add(new SqlParameter("@scn_no", SqlDbType.NVarChar, 4, "scn_no"));
                // For a fixed-length type such as DateTime the size argument is ignored, so the 8
                // has no effect on what is sent.
                cmd.Parameters.Add(new SqlParameter("@apply_on", SqlDbType.DateTime, 8, "apply_on"));
                cmd.Parameters.Add(new SqlParameter("@apply_status", SqlDbType.NVarChar, 1, "apply_status"));
                cmd.Parameters.Add(new SqlParameter("@apply_remark", SqlDbType.NVarChar, 250, "apply_remark"));
                cmd.Parameters.Add(new SqlParameter("@approve_by", SqlDbType.NVarChar, 10, "approve_by"));
                cmd.Parameters.Add(new SqlParameter("@approve_on", SqlDbType.DateTime, 8, "approve_on"));
                cmd.Parameters.Add(new SqlParameter("@approve_status", SqlDbType.NVarChar, 1, "approve_status"));
                cmd.Parameters.Add(new SqlParameter("@approve_remark", SqlDbType.NVarChar, 250, "approve_remark"));
                cmd.Parameters.Add(new SqlParameter("@note", SqlDbType.NVarChar, 250, "note"));
                cmd.Parameters.Add(new SqlParameter("@payment_mode", SqlDbType.NVarChar, 2, "payment_mode"));
                cmd.Parameters.Add(new SqlParameter("@charge_to_acct", SqlDbType.NVarChar, 10, "charge_to_acct"));
                cmd.Parameters.Add(new SqlParameter("@applicant_co", SqlDbType.NVarChar, 35, "applicant_co"));
                cmd.Parameters.Add(new SqlParameter("@applicant_name", SqlDbType.NVarChar, 50, "applicant_name"));
                cmd.Parameters.Add(new SqlParameter("@applicant_phone", SqlDbType.NVarChar, 15, "applicant_phone"));
                cmd.Parameters.Add(new SqlParameter("@change_status", SqlDbType.NVarChar, 10, "change_status"));
                // Bit parameters take the column's boolean value; a DBNull in the row goes to the
                // server as SQL NULL.
                cmd.Parameters.Add(new SqlParameter("@from_glex", SqlDbType.Bit, 1, "from_glex"));
                cmd.Parameters.Add(new SqlParameter("@SNRF", SqlDbType.NVarChar, 45, "SNRF"));
                cmd.Parameters.Add(new SqlParameter("@from_id", SqlDbType.NVarChar, 14, "from_id"));
                cmd.Parameters.Add(new SqlParameter("@e_doc", SqlDbType.Bit, 1, "e_doc"));
                cmd.Parameters.Add(new SqlParameter("@required_on", SqlDbType.DateTime, 8, "required_on"));
            }
            // The Original-version parameter reads own_refNo as it stood when the row was loaded
            // or last accepted. Example: a row loaded as A and edited to B sends @own_refNo = B
            // and @Original_own_refNo = A, so the procedure can still find the stored row A.
            if (type != "add")
                cmd.Parameters.Add(new SqlParameter("@Original_own_refNo", SqlDbType.NVarChar, 20, ParameterDirection.Input, false, 0, 0, "own_refNo", DataRowVersion.Original, null));
        }
        /// <summary>
        /// Same mode pattern as the header helper, for container-status item rows keyed by the pair
        /// own_refNo and cont_no. Update and delete commands send both key columns in their
        /// Original version, so a change to either key column still carries the old pair.
        /// </summary>
        private void setApplyContStatus_ItmParameter(ref SqlCommand cmd, string procName, string type)
        {
            // Clears the placeholder before it is replaced; the caller only ever sees the command
            // built on the next line.
            cmd.Parameters.Clear();
            cmd = new SqlCommand(procName, PortSqlMethod.sqlEGateway.GetConnection);
            cmd.CommandType = CommandType.StoredProcedure;
            if (type != "del")
            {
                cmd.Parameters.Add(new SqlParameter("@own_refNo", SqlDbType.NVarChar, 20, "own_refNo"));
                cmd.Parameters.Add(new SqlParameter("@cont_no", SqlDbType.NVarChar, 20, "cont_no"));
                // weight is sent as a SQL float, which holds a double, and the size argument is
                // ignored for that fixed-length type.
                cmd.Parameters.Add(new SqlParameter("@weight", SqlDbType.Float, 8, "weight"));
                cmd.Parameters.Add(new SqlParameter("@weight_unit", SqlDbType.NVarChar, 3, "weight_unit"));
                cmd.Parameters.Add(new SqlParameter("@receiver", SqlDbType.NVarChar, 50, "receiver"));
                cmd.Parameters.Add(new SqlParameter("@cargo_code", SqlDbType.NVarChar, 4, "cargo_code"));
                cmd.Parameters.Add(new SqlParameter("@cargo_desc", SqlDbType.NVarChar, 50, "cargo_desc"));
            }
            if (type != "add")
            {
                // Example: cont_no edited from X to Y sends Y in @cont_no and X here, together
                // with the old own_refNo below.
                cmd.Parameters.Add(new SqlParameter("@Original_cont_no", SqlDbType.NVarChar, 20, ParameterDirection.Input, false, 0, 0, "cont_no", DataRowVersion.Original, null));
                cmd.Parameters.Add(new SqlParameter("@Original_own_refNo", SqlDbType.NVarChar, 20, ParameterDirection.Input, false, 0, 0, "own_refNo", DataRowVersion.Original, null));
            }
        }
        #endregion

        #region Method of add/edit/del adapter for export booking return
        /// <summary>
        /// Method of add/edit/delete adapter for export booking return
        /// </summary>
        public void SetApplyExportBookingAd()
        {
            // Builds the header, container-item and cargo adapters. Each call writes only its own
            // field, so the three do not depend on one another and can run in any order.
            setApplyExportBooking_Hdr_Cmd();
            setApplyExportBooking_Itm_Cmd();
            setApplyExportBooking_Cargo_Cmd();
        }
        /// <summary>
        /// Wires the export-booking header adapter to the three ExportBookingHdr procedures through
        /// the ref-swap helper; the starting SqlCommand objects are only placeholders that the
        /// helper replaces.
        /// </summary>
        private void setApplyExportBooking_Hdr_Cmd()
        {
            // Replaces any adapter previously held in this field.
            adExportBookingHdr = new SqlDataAdapter();

            SqlCommand sqlCmd = new SqlCommand();
            SqlCommand sqlCmd1 = new SqlCommand();
            SqlCommand sqlCmd2 = new SqlCommand();

            setApplyExportBooking_HdrParameter(ref sqlCmd, "sp_InsExportBookingHdr", "add");
            adExportBookingHdr.InsertCommand = sqlCmd;

            setApplyExportBooking_HdrParameter(ref sqlCmd1, "sp_UpdExportBookingHdr", "upd");
            adExportBookingHdr.UpdateCommand = sqlCmd1;

            setApplyExportBooking_HdrParameter(ref sqlCmd2, "sp_DelExportBookingHdr", "del");
            adExportBookingHdr.DeleteCommand = sqlCmd2;
        }
        /// <summary>
        /// Same construction as the header adapter, for export-booking container items and their
        /// three ExportBookingItm procedures.
        /// </summary>
        private void setApplyExportBooking_Itm_Cmd()
        {
            adExportBookingItm = new SqlDataAdapter();

            SqlCommand sqlCmd = new SqlCommand();
            SqlCommand sqlCmd1 = new SqlCommand();
            SqlCommand sqlCmd2 = new SqlCommand();

            setApplyExportBooking_ItmParameter(ref sqlCmd, "sp_InsExportBookingItm", "add");
            adExportBookingItm.InsertCommand = sqlCmd;

            setApplyExportBooking_ItmParameter(ref sqlCmd1, "sp_UpdExportBookingItm", "upd");
            adExportBookingItm.UpdateCommand = sqlCmd1;

            setApplyExportBooking_ItmParameter(ref sqlCmd2, "sp_DelExportBookingItm", "del");
            adExportBookingItm.DeleteCommand = sqlCmd2;
        }
        /// <summary>
        /// Same construction for the cargo rows of an export booking, wired to the three
        /// ExportBookingCargo procedures.
        /// </summary>
        private void setApplyExportBooking_Cargo_Cmd()
        {
            adExportBookingCargo = new SqlDataAdapter();

            SqlCommand sqlCmd = new SqlCommand();
            SqlCommand sqlCmd1 = new SqlCommand();
            SqlCommand sqlCmd2 = new SqlCommand();

            setApplyExportBooking_CargoParameter(ref sqlCmd, "sp_InsExportBookingCargo", "add");
            adExportBookingCargo.InsertCommand = sqlCmd;

            setApplyExportBooking_CargoParameter(ref sqlCmd1, "sp_UpdExportBookingCargo", "upd");
            adExportBookingCargo.UpdateCommand = sqlCmd1;

            setApplyExportBooking_CargoParameter(ref sqlCmd2, "sp_DelExportBookingCargo", "del");
            adExportBookingCargo.DeleteCommand = sqlCmd2;
        }
        private void setApplyExportBooking_HdrParameter(ref SqlCommand cmd, string procName, string type)
        {
            cmd.Parameters.Clear();
            // The ref assignment hands this new command back to the caller in place of the cleared
            // placeholder.
            cmd = new SqlCommand(procName, PortSqlMethod.sqlEGateway.GetConnection);
            cmd.CommandType = CommandType.StoredProcedure;
            if (type != "del")
            {
                cmd.Parameters.Add(new SqlParameter("@own_refNo", SqlDbType.NVarChar, 20, "own_refNo"));
                cmd.Parameters.Add(new SqlParameter("@roc_no", SqlDbType.NVarChar, 14, "roc_no"));
                cmd.Parameters.Add(new SqlParameter("@user_id", SqlDbType.NVarChar, 14, "user_id"));
                cmd.Parameters.Add(new SqlParameter("@refNo", SqlDbType.NVarChar, 20, "refNo"));
                cmd.Parameters.Add(new SqlParameter("@apply_on", SqlDbType.DateTime, 8, "apply_on"));
                cmd.Parameters.Add(new SqlParameter("@apply_status", SqlDbType.NVarChar, 1, "apply_status"));
                cmd.Parameters.Add(new SqlParameter("@apply_remark", SqlDbType.NVarChar, 250, "apply_remark"));
                cmd.Parameters.Add(new SqlParameter("@approve_by", SqlDbType.NVarChar, 10, "approve_by"));
                cmd.Parameters.Add(new SqlParameter("@approve_on", SqlDbType.DateTime, 8, "approve_on"));
                cmd.Parameters.Add(new SqlParameter("@approve_status", SqlDbType.NVarChar, 1, "approve_status"));
                cmd.Parameters.Add(new SqlParameter("@approve_remark", SqlDbType.NVarChar, 250, "approve_remark"));
                cmd.Parameters.Add(new SqlParameter("@note", SqlDbType.NVarChar, 250, "note"));
                // Columns from ied_no onward are specific to export bookings; the rest match the
                // container-status header parameters.
                cmd.Parameters.Add(new SqlParameter("@ied_no", SqlDbType.NVarChar, 20, "ied_no"));
                cmd.Parameters.Add(new SqlParameter("@exporter", SqlDbType.NVarChar, 35, "exporter"));
                cmd.Parameters.Add(new SqlParameter("@ex_addr", SqlDbType.NVarChar, 100, "ex_addr"));
                cmd.Parameters.Add(new SqlParameter("@consignee", SqlDbType.NVarChar, 35, "consignee"));
                cmd.Parameters.Add(new SqlParameter("@con_addr", SqlDbType.NVarChar, 100, "con_addr"));
                cmd.Parameters.Add(new SqlParameter("@k2_regNo", SqlDbType.NVarChar, 20, "k2_regNo"));
                // This DateTime parameter uses size 4 where the others use 8; since size is
                // ignored for fixed-length types, both send the full date value.
                cmd.Parameters.Add(new SqlParameter("@k2_regOn", SqlDbType.DateTime, 4, "k2_regOn"));
                cmd.Parameters.Add(new SqlParameter("@applicant_co", SqlDbType.NVarChar, 35, "applicant_co"));
                cmd.Parameters.Add(new SqlParameter("@applicant_name", SqlDbType.NVarChar, 50, "applicant_name"));
                cmd.Parameters.Add(new SqlParameter("@applicant_phone", SqlDbType.NVarChar, 15, "applicant_phone"));
                cmd.Parameters.Add(new SqlParameter("@from_glex", SqlDbType.Bit, 1, "from_glex"));
                cmd.Parameters.Add(new SqlParameter("@SNRF", SqlDbType.NVarChar, 45, "SNRF"));
                cmd.Parameters.Add(new SqlParameter("@scn_no", SqlDbType.NVarChar, 4, "scn_no"));
                cmd.Parameters.Add(new SqlParameter("@e_doc", SqlDbType.Bit, 1, "e_doc"));
                cmd.Parameters.Add(new SqlParameter("@from_id", SqlDbType.NVarChar, 14, "from_id"));
                cmd.Parameters.Add(new SqlParameter("@vsl_id", SqlDbType.NVarChar, 15, "vsl_id"));
                cmd.Parameters.Add(new SqlParameter("@destination", SqlDbType.NVarChar, 100, "destination"));
                cmd.Parameters.Add(new SqlParameter("@ex_type", SqlDbType.NVarChar, 1, "ex_type"));
            }
            // Key as loaded, so an update that changes own_refNo still passes the old value to the
            // procedure.
            if (type != "add")
                cmd.Parameters.Add(new SqlParameter("@Original_own_refNo", SqlDbType.NVarChar, 20, ParameterDirection.Input, false, 0, 0, "own_refNo", DataRowVersion.Original, null));
        }
        /// <summary>
        /// Export-booking container rows, keyed by own_refNo and cont_no; update and delete
        /// commands carry both keys in their Original version.
        /// </summary>
        private void setApplyExportBooking_ItmParameter(ref SqlCommand cmd, string procName, string type)
        {
            cmd.Parameters.Clear();
            cmd = new SqlCommand(procName, PortSqlMethod.sqlEGateway.GetConnection);
            cmd.CommandType = CommandType.StoredProcedure;
            if (type != "del")
            {
                cmd.Parameters.Add(new SqlParameter("@own_refNo", SqlDbType.NVarChar, 20, "own_refNo"));
                // cont_no is capped at 17 characters here, while the container-status item helper
                // allows 20; the Original parameter below uses the same 17.
                cmd.Parameters.Add(new SqlParameter("@cont_no", SqlDbType.NVarChar, 17, "cont_no"));
                // scn, RegNo and RegOn are the item-level columns passed to the procedure along
                // with the key pair.
                cmd.Parameters.Add(new SqlParameter("@scn", SqlDbType.NVarChar, 10, "scn"));
                cmd.Parameters.Add(new SqlParameter("@RegNo", SqlDbType.NVarChar, 10, "RegNo"));
                cmd.Parameters.Add(new SqlParameter("@RegOn", SqlDbType.DateTime, 8, "RegOn"));
            }
            if (type != "add")
            {
                // Example: an item whose cont_no changes from X to Y sends Y in @cont_no and X
                // here.
                cmd.Parameters.Add(new SqlParameter("@Original_cont_no", SqlDbType.NVarChar, 17, ParameterDirection.Input, false, 0, 0, "cont_no", DataRowVersion.Original, null));
                cmd.Parameters.Add(new SqlParameter("@Original_own_refNo", SqlDbType.NVarChar, 20, ParameterDirection.Input, false, 0, 0, "own_refNo", DataRowVersion.Original, null));
            }
        }
        /// <summary>
        /// Cargo rows are keyed by own_refNo and cargo_type_code. Both are sent as Original
        /// values, so editing any part of the key still locates the old row.
        /// </summary>
        private void setApplyExportBooking_CargoParameter(ref SqlCommand cmd, string procName, string type)
        {
            // Clears the placeholder, which is then replaced by the command built next and
            // returned through ref.
            cmd.Parameters.Clear();
            cmd = new SqlCommand(procName, PortSqlMethod.sqlEGateway.GetConnection);
            cmd.CommandType = CommandType.StoredProcedure;
            // Non-delete modes send all five cargo columns, including both key columns in their
            // current version.
            if (type != "del")
            {
                cmd.Parameters.Add(new SqlParameter("@own_refNo", SqlDbType.NVarChar, 20, "own_refNo"));
                cmd.Parameters.Add(new SqlParameter("@cargo_class", SqlDbType.NVarChar, 10, "cargo_class"));
                // cargo_type_code is a key column capped at 6 characters, the same size as its
                // Original parameter below.
                cmd.Parameters.Add(new SqlParameter("@cargo_type_code", SqlDbType.NVarChar, 6, "cargo_type_code"));
                cmd.Parameters.Add(new SqlParameter("@cargo_type_desc", SqlDbType.NVarChar, 50, "cargo_type_desc"));
                cmd.Parameters.Add(new SqlParameter("@cargo_remark", SqlDbType.NVarChar, 70, "cargo_remark"));
            }
            if (type != "add")
            {
                // The key pair goes in the Original version, so "del" sends only these two values
                // and "upd" sends them after the five current values.
                cmd.Parameters.Add(new SqlParameter("@Original_cargo_type_code", SqlDbType.NVarChar, 6, ParameterDirection.Input, false, 0, 0, "cargo_type_code", DataRowVersion.Original, null));
                cmd.Parameters.Add(new SqlParameter("@Original_own_refNo", SqlDbType.NVarChar, 20, ParameterDirection.Input, false, 0, 0, "own_refNo", DataRowVersion.Original, null));
            }
        }
        #endregion

        #region Method of add/edit/del adapter Apply Transfer Container
        /// <summary>
        /// Method of add/edit/delete adapter Apply Transfer Container
        /// </summary>
        public void SetApplyTransContAd()
        {
            // Builds the transfer-container adapter with inline SQL rather than stored procedures.
            // Rows are matched on the current own_refNo value, and no Original-version parameters
            // are bound.
            this.adTransCont = new System.Data.SqlClient.SqlDataAdapter();

            // Empty commands are created first and attached to the adapter straight away; because
            // the adapter keeps references to these objects, the setup further down still takes
            // effect on it.
            System.Data.SqlClient.SqlCommand insertCmd = new System.Data.SqlClient.SqlCommand();
            System.Data.SqlClient.SqlCommand updateCmd = new System.Data.SqlClient.SqlCommand();
            System.Data.SqlClient.SqlCommand deleteCmd = new System.Data.SqlClient.SqlCommand();

            this.adTransCont.DeleteCommand = deleteCmd;
            this.adTransCont.InsertCommand = insertCmd;
            this.adTransCont.UpdateCommand = updateCmd;

            // Maps the source table name "Table", the default name Fill and Update(DataSet) use,
            // onto the DataSet table apply_transfer_cont. Every column maps to the same name, so
            // DataTable column names must match the database columns exactly.
            this.adTransCont.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
            new System.Data.Common.DataTableMapping("Table", "apply_transfer_cont", new System.Data.Common.DataColumnMapping[] {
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
                        new System.Data.Common.DataColumnMapping("from_yard", "from_yard"),
                        new System.Data.Common.DataColumnMapping("to_yard", "to_yard"),
                        new System.Data.Common.DataColumnMapping("reason", "reason"),
                        new System.Data.Common.DataColumnMapping("scn_no", "scn_no"),
                        new System.Data.Common.DataColumnMapping("applicant_co", "applicant_co"),
                        new System.Data.Common.DataColumnMapping("applicant_name", "applicant_name"),
                        new System.Data.Common.DataColumnMapping("applicant_phone", "applicant_phone")})});

            // The SQL text is built from literals that break mid-word, for example "applica" +
            // "nt_co"; the compiler joins them into one string, so an edit must keep the pieces
            // meeting exactly at the split.
            insertCmd.CommandText = "INSERT INTO apply_transfer_cont(own_refNo, roc_no, user_id, refNo," +
            " apply_on, apply_status, apply_remark, approve_by, approve_on, approve_status" +
            ", approve_remark, note, sa, cont_no, from_yard, to_yard, reason, scn_no, applica" +
            "nt_co, applicant_name, applicant_phone) VALUES (@own_refNo, @roc_no, @user_id, " +
            "@refNo, @apply_on, @apply_status, @apply_remark, @approve_by, @approve_on, @app" +
            "rove_status, @approve_remark, @note, @sa, @cont_no, @from_yard, @to_yard, @reaso" +
            "n, @scn_no, @applicant_co, @applicant_name, @applicant_phone)";
            // Each of the three commands takes the connection from the same
            // PortSqlMethod.sqlEGateway source.
            insertCmd.Connection = PortSqlMethod.sqlEGateway.GetConnection;

            // Parameter names must match the @names in the INSERT text, and each one reads the
            // same-named column from the row being inserted.
            insertCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@own_refNo", System.Data.SqlDbType.NVarChar, 20, "own_refNo"));
            insertCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@roc_no", System.Data.SqlDbType.NVarChar, 14, "roc_no"));
            insertCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@user_id", System.Data.SqlDbType.NVarChar, 14, "user_id"));
            insertCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@refNo", System.Data.SqlDbType.NVarChar, 20, "refNo"));
            insertCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@apply_on", System.Data.SqlDbType.DateTime, 8, "apply_on"));
            insertCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@apply_status", System.Data.SqlDbType.NVarChar, 1, "apply_status"));
            insertCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@apply_remark", System.Data.SqlDbType.NVarChar, 250, "apply_remark"));
            insertCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@approve_by", System.Data.SqlDbType.NVarChar, 10, "approve_by"));
            insertCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@approve_on", System.Data.SqlDbType.DateTime, 8, "approve_on"));
            insertCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@approve_status", System.Data.SqlDbType.NVarChar, 1, "approve_status"));
            insertCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@approve_remark", System.Data.SqlDbType.NVarChar, 250, "approve_remark"));
            insertCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@note", System.Data.SqlDbType.NVarChar, 250, "note"));
            // sa is capped at 6 characters; longer values in the row are cut to that size when
            // sent.
            insertCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sa", System.Data.SqlDbType.NVarChar, 6, "sa"));
            insertCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@cont_no", System.Data.SqlDbType.NVarChar, 20, "cont_no"));
            insertCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@from_yard", System.Data.SqlDbType.NVarChar, 10, "from_yard"));
            insertCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@to_yard", System.Data.SqlDbType.NVarChar, 10, "to_yard"));
            insertCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@reason", System.Data.SqlDbType.NVarChar, 250, "reason"));
            insertCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@scn_no", System.Data.SqlDbType.NVarChar, 4, "scn_no"));
            insertCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@applicant_co", System.Data.SqlDbType.NVarChar, 35, "applicant_co"));
            insertCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@applicant_name", System.Data.SqlDbType.NVarChar, 50, "applicant_name"));
            insertCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@applicant_phone", System.Data.SqlDbType.NVarChar, 15, "applicant_phone"));

            // SET also rewrites own_refNo, but the WHERE clause compares against @own_refNo, which
            // holds the current value as well, so both read the same column value from the edited
            // row.
            updateCmd.CommandText = "UPDATE apply_transfer_cont SET own_refNo = @own_refNo, roc_no = @roc_no, user_" +
            "id = @user_id, refNo = @refNo, apply_on = @apply_on, apply_status = @apply_status" +
            ", apply_remark = @apply_remark, approve_by = @approve_by, approve_on = @approve_" +
            "on, approve_status = @approve_status, approve_remark = @approve_remark, note = @" +
            "note, sa = @sa, cont_no = @cont_no, from_yard = @from_yard, to_yard = @to_yard, " +
            "reason = @reason, scn_no = @scn_no, applicant_co = @applicant_co, applicant_name" +
            " = @applicant_name, applicant_phone = @applicant_phone WHERE (own_refNo = @own_r" +
            "efNo)";
            // The update parameters mirror the insert list one for one, with no extra key
            // parameter, because the WHERE clause reuses @own_refNo.
            updateCmd.Connection = PortSqlMethod.sqlEGateway.GetConnection;
            updateCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@own_refNo", System.Data.SqlDbType.NVarChar, 20, "own_refNo"));
            updateCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@roc_no", System.Data.SqlDbType.NVarChar, 14, "roc_no"));
            updateCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@user_id", System.Data.SqlDbType.NVarChar, 14, "user_id"));
            updateCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@refNo", System.Data.SqlDbType.NVarChar, 20, "refNo"));
            updateCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@apply_on", System.Data.SqlDbType.DateTime, 8, "apply_on"));
            updateCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@apply_status", System.Data.SqlDbType.NVarChar, 1, "apply_status"));
            updateCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@apply_remark", System.Data.SqlDbType.NVarChar, 250, "apply_remark"));
            updateCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@approve_by", System.Data.SqlDbType.NVarChar, 10, "approve_by"));
            updateCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@approve_on", System.Data.SqlDbType.DateTime, 8, "approve_on"));
            updateCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@approve_status", System.Data.SqlDbType.NVarChar, 1, "approve_status"));
            updateCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@approve_remark", System.Data.SqlDbType.NVarChar, 250, "approve_remark"));
            updateCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@note", System.Data.SqlDbType.NVarChar, 250, "note"));
            updateCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sa", System.Data.SqlDbType.NVarChar, 6, "sa"));
            updateCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@cont_no", System.Data.SqlDbType.NVarChar, 20, "cont_no"));
            updateCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@from_yard", System.Data.SqlDbType.NVarChar, 10, "from_yard"));
            updateCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@to_yard", System.Data.SqlDbType.NVarChar, 10, "to_yard"));
            updateCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@reason", System.Data.SqlDbType.NVarChar, 250, "reason"));
            updateCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@scn_no", System.Data.SqlDbType.NVarChar, 4, "scn_no"));
            updateCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@applicant_co", System.Data.SqlDbType.NVarChar, 35, "applicant_co"));
            updateCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@applicant_name", System.Data.SqlDbType.NVarChar, 50, "applicant_name"));
            updateCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@applicant_phone", System.Data.SqlDbType.NVarChar, 15, "applicant_phone"));

            // Deletes by own_refNo alone, so every apply_transfer_cont row sharing that own_refNo
            // value matches the statement.
            deleteCmd.CommandText = "DELETE FROM apply_transfer_cont WHERE (own_refNo = @own_refNo)";
            deleteCmd.Connection = PortSqlMethod.sqlEGateway.GetConnection;
            // The only parameter the delete needs, bound to the own_refNo column of the deleted
            // row.
            deleteCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@own_refNo", System.Data.SqlDbType.NVarChar, 20, "own_refNo"));
        }
        #endregion

    }
}
