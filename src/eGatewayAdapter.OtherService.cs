/*
 * Builds two SqlDataAdapter objects that write rows back to the database. One adapter handles
 * booking header rows in book_otherSer_hdr and the other handles their item rows in
 * book_otherSer_itm. Each adapter gets an INSERT, UPDATE and DELETE command whose parameters read
 * DataRow values by source column name. The Current row version supplies new values, and the
 * Original version supplies WHERE clauses that only match the row as it was loaded. Calling the
 * method stores fresh adapters in two instance fields shared with the rest of the partial class,
 * and a second call replaces both.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using ra.port;


namespace ra.port.eGatewayLib
{
    public partial class eGatewayAdapter
    {
        /// <summary>
        /// Creates both adapters and attaches each one's three write commands. It maps the default
        /// source table name to the matching DataTable, then fills in SQL text, connection and
        /// parameters. Nothing runs against the database here: the statements only execute later,
        /// when Update is called on adBookOtherServiceHdr or adBookOtherServiceItm. No
        /// SelectCommand is assigned in this method, so these adapters are set up for writing rows,
        /// not for reading them.
        /// </summary>
        public void SetBookOtherServiceAd()
        {
            // A new adapter instance is created on every call, so nothing attached to an earlier
            // instance held in this field carries over to the new one.
            this.adBookOtherServiceHdr = new System.Data.SqlClient.SqlDataAdapter();
            // The item adapter shares no command objects with the header adapter. Nothing here
            // orders a header save before or after an item save, so that order is left to the
            // caller.
            this.adBookOtherServiceItm = new System.Data.SqlClient.SqlDataAdapter();
            //
            // adBookOtherServiceHdr
            //
            SqlCommand adBookOtherServiceHdr_InsertCommand = new System.Data.SqlClient.SqlCommand();
            // Each command is a separate object per statement, so one command's text or parameters
            // can be changed without affecting the others.
            SqlCommand adBookOtherServiceHdr_UpdateCommand = new System.Data.SqlClient.SqlCommand();
            SqlCommand adBookOtherServiceHdr_DeleteCommand = new System.Data.SqlClient.SqlCommand();
            // The adapter keeps references to these command objects, so setting their text and
            // parameters after this assignment still configures the commands it will run. During
            // Update, Added rows go to InsertCommand, Modified rows to UpdateCommand and Deleted
            // rows to DeleteCommand. Unchanged rows are skipped.
            this.adBookOtherServiceHdr.DeleteCommand = adBookOtherServiceHdr_DeleteCommand;
            this.adBookOtherServiceHdr.InsertCommand = adBookOtherServiceHdr_InsertCommand;
            this.adBookOtherServiceHdr.UpdateCommand = adBookOtherServiceHdr_UpdateCommand;
            // Every source column name equals its DataTable column name, so the column mappings
            // pass values through unchanged; the table mapping is what matters. When Update is
            // given a DataSet with no table name, the adapter uses the source name "Table". This
            // mapping resolves that name to the DataTable book_otherSer_hdr.
            this.adBookOtherServiceHdr.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
            new System.Data.Common.DataTableMapping("Table", "book_otherSer_hdr", new System.Data.Common.DataColumnMapping[] {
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
                        new System.Data.Common.DataColumnMapping("note", "note"),
                        new System.Data.Common.DataColumnMapping("scn_no", "scn_no"),
                        new System.Data.Common.DataColumnMapping("berth", "berth"),
                        new System.Data.Common.DataColumnMapping("applicant_name", "applicant_name"),
                        new System.Data.Common.DataColumnMapping("applicant_phone", "applicant_phone"),
                        new System.Data.Common.DataColumnMapping("from_glex", "from_glex"),
                        new System.Data.Common.DataColumnMapping("SNRF", "SNRF"),
                        new System.Data.Common.DataColumnMapping("e_doc", "e_doc")})});
            // 
            // adBookOtherServiceHdr_InsertCommand
            // 
            adBookOtherServiceHdr_InsertCommand.CommandText = "INSERT INTO book_otherSer_hdr(own_refNo, roc_no, user_id, from_id, refNo, apply_on" +
            ", apply_status, apply_remark, approve_by, approve_on, approve_status, approve_r" +
            "emark, note, scn_no, berth, applicant_name, applicant_phone, from_glex, SNRF, e_" +
            "doc) VALUES (@own_refNo, @roc_no, @user_id, @from_id, @refNo, @apply_on, @apply_" +
            "status, @apply_remark, @approve_by, @approve_on, @approve_status, @approve_rema" +
            "rk, @note, @scn_no, @berth, @applicant_name, @applicant_phone, @from_glex, @SNRF" +
            ", @e_doc); SELECT own_refNo, roc_no, user_id, from_id, refNo, apply_on, apply_st" +
            "atus, apply_remark, approve_by, approve_on, approve_status, approve_remark, not" +
            "e, scn_no, berth, applicant_name, applicant_phone, from_glex, SNRF, e_doc FROM b" +
            "ook_otherSer_hdr WHERE (own_refNo = @own_refNo)";
            // The trailing SELECT re-reads the row whose own_refNo was just inserted. With the
            // command's default UpdatedRowSource, the adapter copies that first returned record
            // back into the DataRow, so the row ends up holding the values as the server stored
            // them. The connection is read once from PortSqlMethod.sqlEGateway.GetConnection when
            // this method runs. Update opens it if it is closed and closes it again afterwards.
            adBookOtherServiceHdr_InsertCommand.Connection = PortSqlMethod.sqlEGateway.GetConnection;
            // Four-argument parameters bind the Current version of the named source column, so the
            // INSERT sends the values as they stand in the DataRow. SqlClient binds parameters by
            // name, so the order of these Add calls need not follow the column list in the SQL
            // text. However, every @name in the text needs a parameter of that exact name.
            adBookOtherServiceHdr_InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@own_refNo", System.Data.SqlDbType.NVarChar, 20, "own_refNo"));
            adBookOtherServiceHdr_InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@roc_no", System.Data.SqlDbType.NVarChar, 14, "roc_no"));
            adBookOtherServiceHdr_InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@user_id", System.Data.SqlDbType.NVarChar, 14, "user_id"));
            adBookOtherServiceHdr_InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@from_id", System.Data.SqlDbType.NVarChar, 14, "from_id"));
            adBookOtherServiceHdr_InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@refNo", System.Data.SqlDbType.NVarChar, 20, "refNo"));
            // DateTime is a fixed-size type, so the size 8 given here does not limit the value and
            // the whole DateTime in apply_on is sent. A DBNull in the row is sent as SQL NULL.
            adBookOtherServiceHdr_InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@apply_on", System.Data.SqlDbType.DateTime, 8, "apply_on"));
            // On NVarChar parameters, Size caps how many characters are sent. With size 1, an
            // apply_status of "AB" would reach the server as "A". The same cap applies to every
            // sized text parameter in this method, for example 4 characters for scn_no and 250 for
            // the remark and note fields.
            adBookOtherServiceHdr_InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@apply_status", System.Data.SqlDbType.NVarChar, 1, "apply_status"));
            adBookOtherServiceHdr_InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@apply_remark", System.Data.SqlDbType.NVarChar, 250, "apply_remark"));
            // approve_by allows 10 characters, fewer than the 14 allowed for user_id and from_id,
            // so a longer value is cut to its first 10 characters before it is sent.
            adBookOtherServiceHdr_InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@approve_by", System.Data.SqlDbType.NVarChar, 10, "approve_by"));
            adBookOtherServiceHdr_InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@approve_on", System.Data.SqlDbType.DateTime, 8, "approve_on"));
            adBookOtherServiceHdr_InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@approve_status", System.Data.SqlDbType.NVarChar, 1, "approve_status"));
            adBookOtherServiceHdr_InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@approve_remark", System.Data.SqlDbType.NVarChar, 250, "approve_remark"));
            adBookOtherServiceHdr_InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@note", System.Data.SqlDbType.NVarChar, 250, "note"));
            adBookOtherServiceHdr_InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@scn_no", System.Data.SqlDbType.NVarChar, 4, "scn_no"));
            adBookOtherServiceHdr_InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@berth", System.Data.SqlDbType.NVarChar, 8, "berth"));
            adBookOtherServiceHdr_InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@applicant_name", System.Data.SqlDbType.NVarChar, 50, "applicant_name"));
            adBookOtherServiceHdr_InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@applicant_phone", System.Data.SqlDbType.NVarChar, 15, "applicant_phone"));
            // from_glex and e_doc are sent as Bit, so a Boolean column value goes to the server as
            // 1 or 0. As with DateTime, the size argument has no effect on this fixed-size type.
            adBookOtherServiceHdr_InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@from_glex", System.Data.SqlDbType.Bit, 1, "from_glex"));
            // SNRF allows up to 45 characters. It is the only header column besides own_refNo that
            // the UPDATE and DELETE list first in their WHERE clauses, but it is compared with the
            // same null-tolerant rule as the remaining columns.
            adBookOtherServiceHdr_InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SNRF", System.Data.SqlDbType.NVarChar, 45, "SNRF"));
            adBookOtherServiceHdr_InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@e_doc", System.Data.SqlDbType.Bit, 1, "e_doc"));
            // 
            // adBookOtherServiceHdr_UpdateCommand
            // 
            adBookOtherServiceHdr_UpdateCommand.CommandText = @"UPDATE book_otherSer_hdr SET own_refNo = @own_refNo, roc_no = @roc_no, user_id = @user_id, from_id = @from_id, refNo = @refNo, apply_on = @apply_on, apply_status = @apply_status, apply_remark = @apply_remark, approve_by = @approve_by, approve_on = @approve_on, approve_status = @approve_status, approve_remark = @approve_remark, note = @note, scn_no = @scn_no, berth = @berth, applicant_name = @applicant_name, applicant_phone = @applicant_phone, from_glex = @from_glex, SNRF = @SNRF, e_doc = @e_doc WHERE (own_refNo = @Original_own_refNo) AND (SNRF = @Original_SNRF OR @Original_SNRF IS NULL AND SNRF IS NULL) AND (applicant_name = @Original_applicant_name OR @Original_applicant_name IS NULL AND applicant_name IS NULL) AND (applicant_phone = @Original_applicant_phone OR @Original_applicant_phone IS NULL AND applicant_phone IS NULL) AND (apply_on = @Original_apply_on OR @Original_apply_on IS NULL AND apply_on IS NULL) AND (apply_remark = @Original_apply_remark OR @Original_apply_remark IS NULL AND apply_remark IS NULL) AND (apply_status = @Original_apply_status OR @Original_apply_status IS NULL AND apply_status IS NULL) AND (approve_by = @Original_approve_by OR @Original_approve_by IS NULL AND approve_by IS NULL) AND (approve_on = @Original_approve_on OR @Original_approve_on IS NULL AND approve_on IS NULL) AND (approve_remark = @Original_approve_remark OR @Original_approve_remark IS NULL AND approve_remark IS NULL) AND (approve_status = @Original_approve_status OR @Original_approve_status IS NULL AND approve_status IS NULL) AND (berth = @Original_berth OR @Original_berth IS NULL AND berth IS NULL) AND (e_doc = @Original_e_doc OR @Original_e_doc IS NULL AND e_doc IS NULL) AND (from_glex = @Original_from_glex OR @Original_from_glex IS NULL AND from_glex IS NULL) AND (from_id = @Original_from_id OR @Original_from_id IS NULL AND from_id IS NULL) AND (note = @Original_note OR @Original_note IS NULL AND note IS NULL) AND (refNo = @Original_refNo OR @Original_refNo IS NULL AND refNo IS NULL) AND (roc_no = @Original_roc_no OR @Original_roc_no IS NULL AND roc_no IS NULL) AND (scn_no = @Original_scn_no OR @Original_scn_no IS NULL AND scn_no IS NULL) AND (user_id = @Original_user_id OR @Original_user_id IS NULL AND user_id IS NULL); SELECT own_refNo, roc_no, user_id, from_id, refNo, apply_on, apply_status, apply_remark, approve_by, approve_on, approve_status, approve_remark, note, scn_no, berth, applicant_name, applicant_phone, from_glex, SNRF, e_doc FROM book_otherSer_hdr WHERE (own_refNo = @own_refNo)";
            // The trailing SELECT looks the row up by @own_refNo, the new Current value, not by
            // the original one. If the key was edited from R1 to R2, the UPDATE finds the stored
            // R1 row, rewrites it to R2, and the SELECT then reads back the R2 row to refresh the
            // DataRow.
            adBookOtherServiceHdr_UpdateCommand.Connection = PortSqlMethod.sqlEGateway.GetConnection;
            // The first twenty parameters carry the new values for the SET list from the Current
            // row version. The @Original_ parameters added after them feed only the WHERE clause.
            adBookOtherServiceHdr_UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@own_refNo", System.Data.SqlDbType.NVarChar, 20, "own_refNo"));
            adBookOtherServiceHdr_UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@roc_no", System.Data.SqlDbType.NVarChar, 14, "roc_no"));
            adBookOtherServiceHdr_UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@user_id", System.Data.SqlDbType.NVarChar, 14, "user_id"));
            adBookOtherServiceHdr_UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@from_id", System.Data.SqlDbType.NVarChar, 14, "from_id"));
            adBookOtherServiceHdr_UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@refNo", System.Data.SqlDbType.NVarChar, 20, "refNo"));
            // apply_on in the SET list takes the edited value. Its original counterpart further
            // down takes the loaded value, so the same column is sent twice with possibly
            // different contents.
            adBookOtherServiceHdr_UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@apply_on", System.Data.SqlDbType.DateTime, 8, "apply_on"));
            adBookOtherServiceHdr_UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@apply_status", System.Data.SqlDbType.NVarChar, 1, "apply_status"));
            adBookOtherServiceHdr_UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@apply_remark", System.Data.SqlDbType.NVarChar, 250, "apply_remark"));
            adBookOtherServiceHdr_UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@approve_by", System.Data.SqlDbType.NVarChar, 10, "approve_by"));
            adBookOtherServiceHdr_UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@approve_on", System.Data.SqlDbType.DateTime, 8, "approve_on"));
            adBookOtherServiceHdr_UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@approve_status", System.Data.SqlDbType.NVarChar, 1, "approve_status"));
            adBookOtherServiceHdr_UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@approve_remark", System.Data.SqlDbType.NVarChar, 250, "approve_remark"));
            adBookOtherServiceHdr_UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@note", System.Data.SqlDbType.NVarChar, 250, "note"));
            adBookOtherServiceHdr_UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@scn_no", System.Data.SqlDbType.NVarChar, 4, "scn_no"));
            adBookOtherServiceHdr_UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@berth", System.Data.SqlDbType.NVarChar, 8, "berth"));
            adBookOtherServiceHdr_UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@applicant_name", System.Data.SqlDbType.NVarChar, 50, "applicant_name"));
            adBookOtherServiceHdr_UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@applicant_phone", System.Data.SqlDbType.NVarChar, 15, "applicant_phone"));
            // The Bit parameters in the SET list accept DBNull as well as Boolean values, so a
            // cleared flag is written as NULL rather than as 0.
            adBookOtherServiceHdr_UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@from_glex", System.Data.SqlDbType.Bit, 1, "from_glex"));
            adBookOtherServiceHdr_UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SNRF", System.Data.SqlDbType.NVarChar, 45, "SNRF"));
            adBookOtherServiceHdr_UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@e_doc", System.Data.SqlDbType.Bit, 1, "e_doc"));
            // Parameters built with the ten-argument constructor bind DataRowVersion.Original, so
            // the WHERE clause sees the values the row held when it was loaded or last accepted,
            // not the edited ones. For example, if own_refNo was loaded as R1 and edited to R2,
            // @Original_own_refNo is R1 while @own_refNo is R2.
            adBookOtherServiceHdr_UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_own_refNo", System.Data.SqlDbType.NVarChar, 20, System.Data.ParameterDirection.Input, false, 0, 0, "own_refNo", System.Data.DataRowVersion.Original, null));
            // Every column except own_refNo is matched with col = @Original_col OR @Original_col
            // IS NULL AND col IS NULL, and AND binds tighter than OR in T-SQL. Suppose SNRF was
            // NULL when loaded and is still NULL: the equality is unknown, but the null branch is
            // true and the row matches. If someone else has since set SNRF to a value, both
            // branches fail and no row is updated.
            adBookOtherServiceHdr_UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_SNRF", System.Data.SqlDbType.NVarChar, 45, System.Data.ParameterDirection.Input, false, 0, 0, "SNRF", System.Data.DataRowVersion.Original, null));
            adBookOtherServiceHdr_UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_applicant_name", System.Data.SqlDbType.NVarChar, 50, System.Data.ParameterDirection.Input, false, 0, 0, "applicant_name", System.Data.DataRowVersion.Original, null));
            adBookOtherServiceHdr_UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_applicant_phone", System.Data.SqlDbType.NVarChar, 15, System.Data.ParameterDirection.Input, false, 0, 0, "applicant_phone", System.Data.DataRowVersion.Original, null));
            // For the two DateTime originals, the comparison is exact. An apply_on loaded with a
            // time part only matches while the stored value still has that same time part.
            adBookOtherServiceHdr_UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_apply_on", System.Data.SqlDbType.DateTime, 8, System.Data.ParameterDirection.Input, false, 0, 0, "apply_on", System.Data.DataRowVersion.Original, null));
            adBookOtherServiceHdr_UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_apply_remark", System.Data.SqlDbType.NVarChar, 250, System.Data.ParameterDirection.Input, false, 0, 0, "apply_remark", System.Data.DataRowVersion.Original, null));
            adBookOtherServiceHdr_UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_apply_status", System.Data.SqlDbType.NVarChar, 1, System.Data.ParameterDirection.Input, false, 0, 0, "apply_status", System.Data.DataRowVersion.Original, null));
            adBookOtherServiceHdr_UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_approve_by", System.Data.SqlDbType.NVarChar, 10, System.Data.ParameterDirection.Input, false, 0, 0, "approve_by", System.Data.DataRowVersion.Original, null));
            adBookOtherServiceHdr_UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_approve_on", System.Data.SqlDbType.DateTime, 8, System.Data.ParameterDirection.Input, false, 0, 0, "approve_on", System.Data.DataRowVersion.Original, null));
            adBookOtherServiceHdr_UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_approve_remark", System.Data.SqlDbType.NVarChar, 250, System.Data.ParameterDirection.Input, false, 0, 0, "approve_remark", System.Data.DataRowVersion.Original, null));
            adBookOtherServiceHdr_UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_approve_status", System.Data.SqlDbType.NVarChar, 1, System.Data.ParameterDirection.Input, false, 0, 0, "approve_status", System.Data.DataRowVersion.Original, null));
            adBookOtherServiceHdr_UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_berth", System.Data.SqlDbType.NVarChar, 8, System.Data.ParameterDirection.Input, false, 0, 0, "berth", System.Data.DataRowVersion.Original, null));
            // Bit originals follow the same rule. A row loaded with e_doc = 1 only matches while
            // the stored e_doc is still 1, and a row loaded with NULL only matches while it is
            // still NULL.
            adBookOtherServiceHdr_UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_e_doc", System.Data.SqlDbType.Bit, 1, System.Data.ParameterDirection.Input, false, 0, 0, "e_doc", System.Data.DataRowVersion.Original, null));
            adBookOtherServiceHdr_UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_from_glex", System.Data.SqlDbType.Bit, 1, System.Data.ParameterDirection.Input, false, 0, 0, "from_glex", System.Data.DataRowVersion.Original, null));
            adBookOtherServiceHdr_UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_from_id", System.Data.SqlDbType.NVarChar, 14, System.Data.ParameterDirection.Input, false, 0, 0, "from_id", System.Data.DataRowVersion.Original, null));
            adBookOtherServiceHdr_UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_note", System.Data.SqlDbType.NVarChar, 250, System.Data.ParameterDirection.Input, false, 0, 0, "note", System.Data.DataRowVersion.Original, null));
            adBookOtherServiceHdr_UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_refNo", System.Data.SqlDbType.NVarChar, 20, System.Data.ParameterDirection.Input, false, 0, 0, "refNo", System.Data.DataRowVersion.Original, null));
            adBookOtherServiceHdr_UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_roc_no", System.Data.SqlDbType.NVarChar, 14, System.Data.ParameterDirection.Input, false, 0, 0, "roc_no", System.Data.DataRowVersion.Original, null));
            adBookOtherServiceHdr_UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_scn_no", System.Data.SqlDbType.NVarChar, 4, System.Data.ParameterDirection.Input, false, 0, 0, "scn_no", System.Data.DataRowVersion.Original, null));
            // All twenty header columns take part in the WHERE clause, so a change to any of them
            // by someone else since loading makes the UPDATE affect zero rows. With the adapter's
            // default settings, that raises DBConcurrencyException, and the rows after it in the
            // same Update call are not sent.
            adBookOtherServiceHdr_UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_user_id", System.Data.SqlDbType.NVarChar, 14, System.Data.ParameterDirection.Input, false, 0, 0, "user_id", System.Data.DataRowVersion.Original, null));
            // 
            // adBookOtherServiceHdr_DeleteCommand
            // 
            adBookOtherServiceHdr_DeleteCommand.CommandText = @"DELETE FROM book_otherSer_hdr WHERE (own_refNo = @Original_own_refNo) AND (SNRF = @Original_SNRF OR @Original_SNRF IS NULL AND SNRF IS NULL) AND (applicant_name = @Original_applicant_name OR @Original_applicant_name IS NULL AND applicant_name IS NULL) AND (applicant_phone = @Original_applicant_phone OR @Original_applicant_phone IS NULL AND applicant_phone IS NULL) AND (apply_on = @Original_apply_on OR @Original_apply_on IS NULL AND apply_on IS NULL) AND (apply_remark = @Original_apply_remark OR @Original_apply_remark IS NULL AND apply_remark IS NULL) AND (apply_status = @Original_apply_status OR @Original_apply_status IS NULL AND apply_status IS NULL) AND (approve_by = @Original_approve_by OR @Original_approve_by IS NULL AND approve_by IS NULL) AND (approve_on = @Original_approve_on OR @Original_approve_on IS NULL AND approve_on IS NULL) AND (approve_remark = @Original_approve_remark OR @Original_approve_remark IS NULL AND approve_remark IS NULL) AND (approve_status = @Original_approve_status OR @Original_approve_status IS NULL AND approve_status IS NULL) AND (berth = @Original_berth OR @Original_berth IS NULL AND berth IS NULL) AND (e_doc = @Original_e_doc OR @Original_e_doc IS NULL AND e_doc IS NULL) AND (from_glex = @Original_from_glex OR @Original_from_glex IS NULL AND from_glex IS NULL) AND (from_id = @Original_from_id OR @Original_from_id IS NULL AND from_id IS NULL) AND (note = @Original_note OR @Original_note IS NULL AND note IS NULL) AND (refNo = @Original_refNo OR @Original_refNo IS NULL AND refNo IS NULL) AND (roc_no = @Original_roc_no OR @Original_roc_no IS NULL AND roc_no IS NULL) AND (scn_no = @Original_scn_no OR @Original_scn_no IS NULL AND scn_no IS NULL) AND (user_id = @Original_user_id OR @Original_user_id IS NULL AND user_id IS NULL)";
            // The DELETE repeats the UPDATE's WHERE clause and has no trailing SELECT, because the
            // row no longer exists afterwards. A deleted DataRow only exposes its Original
            // version, which is why every parameter of this command binds DataRowVersion.Original.
            adBookOtherServiceHdr_DeleteCommand.Connection = PortSqlMethod.sqlEGateway.GetConnection;
            // If the stored header row was changed or already removed since it was loaded, this
            // DELETE affects zero rows. The adapter then treats it as a concurrency conflict, just
            // as it does for the UPDATE.
            adBookOtherServiceHdr_DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_own_refNo", System.Data.SqlDbType.NVarChar, 20, System.Data.ParameterDirection.Input, false, 0, 0, "own_refNo", System.Data.DataRowVersion.Original, null));
            adBookOtherServiceHdr_DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_SNRF", System.Data.SqlDbType.NVarChar, 45, System.Data.ParameterDirection.Input, false, 0, 0, "SNRF", System.Data.DataRowVersion.Original, null));
            adBookOtherServiceHdr_DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_applicant_name", System.Data.SqlDbType.NVarChar, 50, System.Data.ParameterDirection.Input, false, 0, 0, "applicant_name", System.Data.DataRowVersion.Original, null));
            adBookOtherServiceHdr_DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_applicant_phone", System.Data.SqlDbType.NVarChar, 15, System.Data.ParameterDirection.Input, false, 0, 0, "applicant_phone", System.Data.DataRowVersion.Original, null));
            adBookOtherServiceHdr_DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_apply_on", System.Data.SqlDbType.DateTime, 8, System.Data.ParameterDirection.Input, false, 0, 0, "apply_on", System.Data.DataRowVersion.Original, null));
            adBookOtherServiceHdr_DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_apply_remark", System.Data.SqlDbType.NVarChar, 250, System.Data.ParameterDirection.Input, false, 0, 0, "apply_remark", System.Data.DataRowVersion.Original, null));
            adBookOtherServiceHdr_DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_apply_status", System.Data.SqlDbType.NVarChar, 1, System.Data.ParameterDirection.Input, false, 0, 0, "apply_status", System.Data.DataRowVersion.Original, null));
            adBookOtherServiceHdr_DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_approve_by", System.Data.SqlDbType.NVarChar, 10, System.Data.ParameterDirection.Input, false, 0, 0, "approve_by", System.Data.DataRowVersion.Original, null));
            adBookOtherServiceHdr_DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_approve_on", System.Data.SqlDbType.DateTime, 8, System.Data.ParameterDirection.Input, false, 0, 0, "approve_on", System.Data.DataRowVersion.Original, null));
            adBookOtherServiceHdr_DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_approve_remark", System.Data.SqlDbType.NVarChar, 250, System.Data.ParameterDirection.Input, false, 0, 0, "approve_remark", System.Data.DataRowVersion.Original, null));
            adBookOtherServiceHdr_DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_approve_status", System.Data.SqlDbType.NVarChar, 1, System.Data.ParameterDirection.Input, false, 0, 0, "approve_status", System.Data.DataRowVersion.Original, null));
            adBookOtherServiceHdr_DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_berth", System.Data.SqlDbType.NVarChar, 8, System.Data.ParameterDirection.Input, false, 0, 0, "berth", System.Data.DataRowVersion.Original, null));
            adBookOtherServiceHdr_DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_e_doc", System.Data.SqlDbType.Bit, 1, System.Data.ParameterDirection.Input, false, 0, 0, "e_doc", System.Data.DataRowVersion.Original, null));
            adBookOtherServiceHdr_DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_from_glex", System.Data.SqlDbType.Bit, 1, System.Data.ParameterDirection.Input, false, 0, 0, "from_glex", System.Data.DataRowVersion.Original, null));
            adBookOtherServiceHdr_DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_from_id", System.Data.SqlDbType.NVarChar, 14, System.Data.ParameterDirection.Input, false, 0, 0, "from_id", System.Data.DataRowVersion.Original, null));
            adBookOtherServiceHdr_DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_note", System.Data.SqlDbType.NVarChar, 250, System.Data.ParameterDirection.Input, false, 0, 0, "note", System.Data.DataRowVersion.Original, null));
            adBookOtherServiceHdr_DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_refNo", System.Data.SqlDbType.NVarChar, 20, System.Data.ParameterDirection.Input, false, 0, 0, "refNo", System.Data.DataRowVersion.Original, null));
            adBookOtherServiceHdr_DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_roc_no", System.Data.SqlDbType.NVarChar, 14, System.Data.ParameterDirection.Input, false, 0, 0, "roc_no", System.Data.DataRowVersion.Original, null));
            adBookOtherServiceHdr_DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_scn_no", System.Data.SqlDbType.NVarChar, 4, System.Data.ParameterDirection.Input, false, 0, 0, "scn_no", System.Data.DataRowVersion.Original, null));
            adBookOtherServiceHdr_DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_user_id", System.Data.SqlDbType.NVarChar, 14, System.Data.ParameterDirection.Input, false, 0, 0, "user_id", System.Data.DataRowVersion.Original, null));
            //
            // adBookOtherServiceItm
            //

            System.Data.SqlClient.SqlCommand adBookOtherServiceItm_InsertCommand = new System.Data.SqlClient.SqlCommand();
            // The item commands are also plain local objects; once assigned to the adapter, they
            // are reachable only through adBookOtherServiceItm.
            System.Data.SqlClient.SqlCommand adBookOtherServiceItm_UpdateCommand = new System.Data.SqlClient.SqlCommand();
            System.Data.SqlClient.SqlCommand adBookOtherServiceItm_DeleteCommand = new System.Data.SqlClient.SqlCommand();

            // Same routing as for the header adapter: Added, Modified and Deleted rows of the
            // mapped item table go to these three commands respectively.
            this.adBookOtherServiceItm.DeleteCommand = adBookOtherServiceItm_DeleteCommand;
            this.adBookOtherServiceItm.InsertCommand = adBookOtherServiceItm_InsertCommand;
            this.adBookOtherServiceItm.UpdateCommand = adBookOtherServiceItm_UpdateCommand;
            // Maps the default source name "Table" to the DataTable book_otherSer_itm and passes
            // the eleven column names through unchanged. That includes resquestBy, which therefore
            // has to be spelled that way in both the DataTable and the database table.
            this.adBookOtherServiceItm.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
            new System.Data.Common.DataTableMapping("Table", "book_otherSer_itm", new System.Data.Common.DataColumnMapping[] {
                        new System.Data.Common.DataColumnMapping("own_refNo", "own_refNo"),
                        new System.Data.Common.DataColumnMapping("PPS", "PPS"),
                        new System.Data.Common.DataColumnMapping("ServiceType", "ServiceType"),
                        new System.Data.Common.DataColumnMapping("requestDate", "requestDate"),
                        new System.Data.Common.DataColumnMapping("startTime", "startTime"),
                        new System.Data.Common.DataColumnMapping("endTime", "endTime"),
                        new System.Data.Common.DataColumnMapping("Quantity", "Quantity"),
                        new System.Data.Common.DataColumnMapping("Quantity_unit", "Quantity_unit"),
                        new System.Data.Common.DataColumnMapping("SerRemark", "SerRemark"),
                        new System.Data.Common.DataColumnMapping("location", "location"),
                        new System.Data.Common.DataColumnMapping("resquestBy", "resquestBy")})});
            // 
            // adBookOtherServiceItm_InsertCommand
            // 
            adBookOtherServiceItm_InsertCommand.CommandText = "INSERT INTO book_otherSer_itm(own_refNo, PPS, ServiceType, requestDate, startTime" +
            ", endTime, Quantity, Quantity_unit, SerRemark, location, resquestBy) VALUES (@o" +
            "wn_refNo, @PPS, @ServiceType, @requestDate, @startTime, @endTime, @Quantity, @Qu" +
            "antity_unit, @SerRemark, @location, @resquestBy)";
            // Unlike the header INSERT, this one has no trailing SELECT, so nothing is read back
            // into the DataRow after an item is inserted. The row keeps exactly the values it was
            // sent with.
            adBookOtherServiceItm_InsertCommand.Connection = PortSqlMethod.sqlEGateway.GetConnection;
            // An item's own_refNo uses the same type and size as the header's own_refNo, NVarChar
            // 20, so an item can carry its header's own_refNo value without being cut short.
            adBookOtherServiceItm_InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@own_refNo", System.Data.SqlDbType.NVarChar, 20, "own_refNo"));
            adBookOtherServiceItm_InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PPS", System.Data.SqlDbType.NVarChar, 20, "PPS"));
            adBookOtherServiceItm_InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ServiceType", System.Data.SqlDbType.NVarChar, 10, "ServiceType"));
            // requestDate is sent as DateTime, while startTime and endTime below are sent as
            // NVarChar text of at most 10 characters. They are therefore compared and stored as
            // strings, not as date values.
            adBookOtherServiceItm_InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@requestDate", System.Data.SqlDbType.DateTime, 8, "requestDate"));
            adBookOtherServiceItm_InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@startTime", System.Data.SqlDbType.NVarChar, 10, "startTime"));
            adBookOtherServiceItm_InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@endTime", System.Data.SqlDbType.NVarChar, 10, "endTime"));
            // Quantity is sent as Float, which carries a .NET double. Its unit travels separately
            // in Quantity_unit, which is cut to 3 characters.
            adBookOtherServiceItm_InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Quantity", System.Data.SqlDbType.Float, 8, "Quantity"));
            adBookOtherServiceItm_InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Quantity_unit", System.Data.SqlDbType.NVarChar, 3, "Quantity_unit"));
            // SerRemark allows only 35 characters, far fewer than the 250 allowed for header
            // remarks, so a longer remark copied from a header would be cut.
            adBookOtherServiceItm_InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SerRemark", System.Data.SqlDbType.NVarChar, 35, "SerRemark"));
            // location allows at most 5 characters, so any text longer than that is cut before it
            // reaches the server.
            adBookOtherServiceItm_InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@location", System.Data.SqlDbType.NVarChar, 5, "location"));
            adBookOtherServiceItm_InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@resquestBy", System.Data.SqlDbType.NVarChar, 10, "resquestBy"));
            // 
            // adBookOtherServiceItm_UpdateCommand
            // 
            adBookOtherServiceItm_UpdateCommand.CommandText = "UPDATE book_otherSer_itm SET own_refNo = @own_refNo, PPS = @PPS, ServiceType = @S" +
            "erviceType, requestDate = @requestDate, startTime = @startTime, endTime = @endTi" +
            "me, Quantity = @Quantity, Quantity_unit = @Quantity_unit, SerRemark = @SerRemark" +
            ", location = @location, resquestBy = @resquestBy WHERE (own_refNo = @Original_ow" +
            "n_refNo) AND (PPS = @Original_PPS) AND (Quantity = @Original_Quantity OR @Origin" +
            "al_Quantity IS NULL AND Quantity IS NULL) AND (Quantity_unit = @Original_Quantity" +
            "_unit OR @Original_Quantity_unit IS NULL AND Quantity_unit IS NULL) AND (SerRemar" +
            "k = @Original_SerRemark OR @Original_SerRemark IS NULL AND SerRemark IS NULL) AND" +
            " (ServiceType = @Original_ServiceType) AND (endTime = @Original_endTime OR @Orig" +
            "inal_endTime IS NULL AND endTime IS NULL) AND (location = @Original_location OR " +
            "@Original_location IS NULL AND location IS NULL) AND (requestDate = @Original_re" +
            "questDate OR @Original_requestDate IS NULL AND requestDate IS NULL) AND (resquest" +
            "By = @Original_resquestBy OR @Original_resquestBy IS NULL AND resquestBy IS NULL)" +
            " AND (startTime = @Original_startTime OR @Original_startTime IS NULL AND startTi" +
            "me IS NULL)";
            // The item UPDATE has no trailing SELECT, so the DataRow is not refreshed from the
            // database after the update succeeds. It uses a connection read from the same source
            // as the other commands.
            adBookOtherServiceItm_UpdateCommand.Connection = PortSqlMethod.sqlEGateway.GetConnection;
            // As in the header UPDATE, the eleven parameters without the Original_ prefix bind the
            // Current version and fill the SET list.
            adBookOtherServiceItm_UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@own_refNo", System.Data.SqlDbType.NVarChar, 20, "own_refNo"));
            adBookOtherServiceItm_UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PPS", System.Data.SqlDbType.NVarChar, 20, "PPS"));
            adBookOtherServiceItm_UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ServiceType", System.Data.SqlDbType.NVarChar, 10, "ServiceType"));
            adBookOtherServiceItm_UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@requestDate", System.Data.SqlDbType.DateTime, 8, "requestDate"));
            adBookOtherServiceItm_UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@startTime", System.Data.SqlDbType.NVarChar, 10, "startTime"));
            adBookOtherServiceItm_UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@endTime", System.Data.SqlDbType.NVarChar, 10, "endTime"));
            adBookOtherServiceItm_UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Quantity", System.Data.SqlDbType.Float, 8, "Quantity"));
            adBookOtherServiceItm_UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Quantity_unit", System.Data.SqlDbType.NVarChar, 3, "Quantity_unit"));
            adBookOtherServiceItm_UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SerRemark", System.Data.SqlDbType.NVarChar, 35, "SerRemark"));
            adBookOtherServiceItm_UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@location", System.Data.SqlDbType.NVarChar, 5, "location"));
            adBookOtherServiceItm_UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@resquestBy", System.Data.SqlDbType.NVarChar, 10, "resquestBy"));
            // own_refNo, PPS and ServiceType are matched with plain equality and no IS NULL
            // branch. If any of them was NULL in the original row, the WHERE clause can never be
            // true, so the UPDATE affects zero rows and the adapter reports a concurrency
            // conflict. The other eight columns use the null-tolerant pattern.
            adBookOtherServiceItm_UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_own_refNo", System.Data.SqlDbType.NVarChar, 20, System.Data.ParameterDirection.Input, false, 0, 0, "own_refNo", System.Data.DataRowVersion.Original, null));
            // Because PPS must equal its loaded value together with own_refNo, items that share
            // one own_refNo but differ in PPS are told apart by this comparison.
            adBookOtherServiceItm_UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_PPS", System.Data.SqlDbType.NVarChar, 20, System.Data.ParameterDirection.Input, false, 0, 0, "PPS", System.Data.DataRowVersion.Original, null));
            // Quantity is compared with plain equality on a float. An unchanged quantity therefore
            // matches only if the original double sent here is the same value the column holds.
            adBookOtherServiceItm_UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_Quantity", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, 0, 0, "Quantity", System.Data.DataRowVersion.Original, null));
            adBookOtherServiceItm_UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_Quantity_unit", System.Data.SqlDbType.NVarChar, 3, System.Data.ParameterDirection.Input, false, 0, 0, "Quantity_unit", System.Data.DataRowVersion.Original, null));
            adBookOtherServiceItm_UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_SerRemark", System.Data.SqlDbType.NVarChar, 35, System.Data.ParameterDirection.Input, false, 0, 0, "SerRemark", System.Data.DataRowVersion.Original, null));
            adBookOtherServiceItm_UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_ServiceType", System.Data.SqlDbType.NVarChar, 10, System.Data.ParameterDirection.Input, false, 0, 0, "ServiceType", System.Data.DataRowVersion.Original, null));
            adBookOtherServiceItm_UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_endTime", System.Data.SqlDbType.NVarChar, 10, System.Data.ParameterDirection.Input, false, 0, 0, "endTime", System.Data.DataRowVersion.Original, null));
            adBookOtherServiceItm_UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_location", System.Data.SqlDbType.NVarChar, 5, System.Data.ParameterDirection.Input, false, 0, 0, "location", System.Data.DataRowVersion.Original, null));
            // A requestDate loaded as NULL matches only while the stored value is still NULL,
            // through the IS NULL branch of its condition.
            adBookOtherServiceItm_UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_requestDate", System.Data.SqlDbType.DateTime, 8, System.Data.ParameterDirection.Input, false, 0, 0, "requestDate", System.Data.DataRowVersion.Original, null));
            adBookOtherServiceItm_UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_resquestBy", System.Data.SqlDbType.NVarChar, 10, System.Data.ParameterDirection.Input, false, 0, 0, "resquestBy", System.Data.DataRowVersion.Original, null));
            // startTime and endTime are compared as text. "9:00" and "09:00" are different values,
            // so reformatting a stored time elsewhere makes this row fail to match.
            adBookOtherServiceItm_UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_startTime", System.Data.SqlDbType.NVarChar, 10, System.Data.ParameterDirection.Input, false, 0, 0, "startTime", System.Data.DataRowVersion.Original, null));
            // 
            // adBookOtherServiceItm_DeleteCommand
            // 
            adBookOtherServiceItm_DeleteCommand.CommandText = "DELETE FROM book_otherSer_itm WHERE (own_refNo = @Original_own_refNo) AND (PPS =" +
            " @Original_PPS) AND (Quantity = @Original_Quantity OR @Original_Quantity IS NULL" +
            " AND Quantity IS NULL) AND (Quantity_unit = @Original_Quantity_unit OR @Original" +
            "_Quantity_unit IS NULL AND Quantity_unit IS NULL) AND (SerRemark = @Original_Ser" +
            "Remark OR @Original_SerRemark IS NULL AND SerRemark IS NULL) AND (ServiceType = " +
            "@Original_ServiceType) AND (endTime = @Original_endTime OR @Original_endTime IS " +
            "NULL AND endTime IS NULL) AND (location = @Original_location OR @Original_locati" +
            "on IS NULL AND location IS NULL) AND (requestDate = @Original_requestDate OR @Or" +
            "iginal_requestDate IS NULL AND requestDate IS NULL) AND (resquestBy = @Original" +
            "_resquestBy OR @Original_resquestBy IS NULL AND resquestBy IS NULL) AND (startTi" +
            "me = @Original_startTime OR @Original_startTime IS NULL AND startTime IS NULL)";
            // The item DELETE uses the same WHERE clause as the item UPDATE, including plain
            // equality on own_refNo, PPS and ServiceType. Every parameter binds the Original
            // version because a deleted row keeps only its original values.
            adBookOtherServiceItm_DeleteCommand.Connection = PortSqlMethod.sqlEGateway.GetConnection;
            adBookOtherServiceItm_DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_own_refNo", System.Data.SqlDbType.NVarChar, 20, System.Data.ParameterDirection.Input, false, 0, 0, "own_refNo", System.Data.DataRowVersion.Original, null));
            adBookOtherServiceItm_DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_PPS", System.Data.SqlDbType.NVarChar, 20, System.Data.ParameterDirection.Input, false, 0, 0, "PPS", System.Data.DataRowVersion.Original, null));
            // A Quantity loaded as NULL is sent as NULL and matches through the IS NULL branch. A
            // loaded number must equal the stored float exactly.
            adBookOtherServiceItm_DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_Quantity", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, 0, 0, "Quantity", System.Data.DataRowVersion.Original, null));
            adBookOtherServiceItm_DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_Quantity_unit", System.Data.SqlDbType.NVarChar, 3, System.Data.ParameterDirection.Input, false, 0, 0, "Quantity_unit", System.Data.DataRowVersion.Original, null));
            adBookOtherServiceItm_DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_SerRemark", System.Data.SqlDbType.NVarChar, 35, System.Data.ParameterDirection.Input, false, 0, 0, "SerRemark", System.Data.DataRowVersion.Original, null));
            adBookOtherServiceItm_DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_ServiceType", System.Data.SqlDbType.NVarChar, 10, System.Data.ParameterDirection.Input, false, 0, 0, "ServiceType", System.Data.DataRowVersion.Original, null));
            adBookOtherServiceItm_DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_endTime", System.Data.SqlDbType.NVarChar, 10, System.Data.ParameterDirection.Input, false, 0, 0, "endTime", System.Data.DataRowVersion.Original, null));
            adBookOtherServiceItm_DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_location", System.Data.SqlDbType.NVarChar, 5, System.Data.ParameterDirection.Input, false, 0, 0, "location", System.Data.DataRowVersion.Original, null));
            adBookOtherServiceItm_DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_requestDate", System.Data.SqlDbType.DateTime, 8, System.Data.ParameterDirection.Input, false, 0, 0, "requestDate", System.Data.DataRowVersion.Original, null));
            adBookOtherServiceItm_DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_resquestBy", System.Data.SqlDbType.NVarChar, 10, System.Data.ParameterDirection.Input, false, 0, 0, "resquestBy", System.Data.DataRowVersion.Original, null));
            // After this last parameter, both adapters are fully configured. None of the commands
            // has run or opened its connection yet; that happens only inside a later Update call.
            adBookOtherServiceItm_DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_startTime", System.Data.SqlDbType.NVarChar, 10, System.Data.ParameterDirection.Input, false, 0, 0, "startTime", System.Data.DataRowVersion.Original, null));
        }
    }
}
