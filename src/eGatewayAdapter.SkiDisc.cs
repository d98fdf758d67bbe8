/*
 * Builds two SqlDataAdapter objects that write edited DataSet rows back to the Ins_skidisc_hdr and
 * Ins_skidisc_itm tables, and stores them in the adSKIDiscHdr and adSKIDiscItm fields for later
 * Update calls. SetSKIDiscAd first calls setInsSKIHdr_Cmd and setInsSKIItm_Cmd. It then creates
 * both adapters, maps the default source table to each DataTable, and attaches insert, update and
 * delete commands whose parameters read values from the row being saved by source column name.
 * Header update and delete match on the original value of each of the twenty columns, while
 * container-line update and delete match only on own_refNo and cont_no. Every command takes its
 * connection from PortSqlMethod.sqlEGateway.GetConnection, and any exception during setup ends up
 * in errMsg.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.Common;


namespace ra.port.eGatewayLib
{
    public partial class eGatewayAdapter
    {
                     

        /// <summary>
        /// Builds the header and container-line data adapters for saving applications to discharge
        /// containers. Any exception is caught and its method, source and message are stored in
        /// errMsg, so callers must check errMsg rather than expect an exception.
        /// </summary>
        public bool SetSKIDiscAd()
        {
            Boolean flag = false;

            // One try block covers the whole setup, so a throw partway through leaves in place
            // whatever was already built. For example, a failure while adding container-line
            // parameters leaves adSKIDiscHdr fully configured and adSKIDiscItm holding partly
            // built commands.
            try
            {                
                // These two calls run before the adapters are created. An exception thrown in
                // either one skips all adapter setup below and goes straight to the catch.
                setInsSKIHdr_Cmd();
                // setInsSKIItm_Cmd runs only if setInsSKIHdr_Cmd returned without throwing, so the
                // two calls happen in this order or the second is skipped.
                setInsSKIItm_Cmd();

                // Both adapters are recreated on every call. Any table mappings or commands from
                // an earlier call are dropped, not added to.
                this.adSKIDiscHdr = new System.Data.SqlClient.SqlDataAdapter();
                // Both fields are replaced here, before any command is attached. After this point
                // a failure cannot leave the adapters from an earlier call in place; the fields
                // hold the new, partly set up ones.
                this.adSKIDiscItm = new System.Data.SqlClient.SqlDataAdapter();

                // Header commands. Update and delete match on the original values of every column,
                // so a header row that someone else changed since it was read affects zero rows.
                // DataAdapter.Update then reports that as a concurrency conflict instead of
                // silently overwriting.
                System.Data.SqlClient.SqlCommand sqlInsertCommand4 = new System.Data.SqlClient.SqlCommand();
                // The header update command ends up with forty parameters: twenty current-value
                // parameters for the SET list and twenty Original-version parameters for the WHERE
                // check.
                System.Data.SqlClient.SqlCommand sqlUpdateCommand4 = new System.Data.SqlClient.SqlCommand();
                // The header delete command gets only the twenty Original-version parameters, one
                // per column, and no current-value ones.
                System.Data.SqlClient.SqlCommand sqlDeleteCommand4 = new System.Data.SqlClient.SqlCommand();

                // DataAdapter.Update picks a command by row state. Rows in the Added state go
                // through InsertCommand, Modified rows through UpdateCommand and Deleted rows
                // through DeleteCommand, while Unchanged rows are skipped.
                adSKIDiscHdr.InsertCommand = sqlInsertCommand4;
                // The adapter keeps a reference to each command object, so the text, connection
                // and parameters filled in further down are what Update runs, even though they are
                // set after this assignment.
                adSKIDiscHdr.UpdateCommand = sqlUpdateCommand4;
                // A header DataTable holding deleted rows needs this command, since Update throws
                // an InvalidOperationException when it reaches a Deleted row and no DeleteCommand
                // is set.
                adSKIDiscHdr.DeleteCommand = sqlDeleteCommand4;

                // "Table" is the default source table name the adapter uses. The mapping sends it
                // to the Ins_skidisc_hdr DataTable with columns mapped one-to-one by name. A
                // column added to the SQL also needs an entry here and a parameter in each
                // command.
                this.adSKIDiscHdr.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
            new System.Data.Common.DataTableMapping("Table", "Ins_skidisc_hdr", new System.Data.Common.DataColumnMapping[] {
                        new System.Data.Common.DataColumnMapping("own_refNo", "own_refNo"),
                        new System.Data.Common.DataColumnMapping("refNo", "refNo"),
                        new System.Data.Common.DataColumnMapping("from_id", "from_id"),
                        new System.Data.Common.DataColumnMapping("user_id", "user_id"),
                        new System.Data.Common.DataColumnMapping("roc_no", "roc_no"),
                        new System.Data.Common.DataColumnMapping("SNRF", "SNRF"),
                        new System.Data.Common.DataColumnMapping("apply_on", "apply_on"),
                        new System.Data.Common.DataColumnMapping("apply_status", "apply_status"),
                        new System.Data.Common.DataColumnMapping("apply_remark", "apply_remark"),
                        new System.Data.Common.DataColumnMapping("approve_on", "approve_on"),
                        new System.Data.Common.DataColumnMapping("approve_by", "approve_by"),
                        new System.Data.Common.DataColumnMapping("approve_status", "approve_status"),
                        new System.Data.Common.DataColumnMapping("approve_remark", "approve_remark"),
                        new System.Data.Common.DataColumnMapping("note", "note"),
                        new System.Data.Common.DataColumnMapping("scn_no", "scn_no"),
                        new System.Data.Common.DataColumnMapping("sa", "sa"),
                        new System.Data.Common.DataColumnMapping("from_glex", "from_glex"),
                        new System.Data.Common.DataColumnMapping("e_doc", "e_doc"),
                        new System.Data.Common.DataColumnMapping("applicant_name", "applicant_name"),
                        new System.Data.Common.DataColumnMapping("applicant_phone", "applicant_phone")})});


                         
                // sqlInsertCommand4
                sqlInsertCommand4.CommandText = "INSERT INTO Ins_skidisc_hdr(own_refNo, refNo, from_id, user_id, roc_no, SNRF, appl" +
                    "y_on, apply_status, apply_remark, approve_on, approve_by, approve_status, appr" +
                    "ove_remark, note, scn_no, sa, from_glex, e_doc, applicant_name, applicant_phone" +
                    ") VALUES (@own_refNo, @refNo, @from_id, @user_id, @roc_no, @SNRF, @apply_on, @a" +
                    "pply_status, @apply_remark, @approve_on, @approve_by, @approve_status, @approv" +
                    "e_remark, @note, @scn_no, @sa, @from_glex, @e_doc, @applicant_name, @applicant" +
                    "_phone); SELECT own_refNo, refNo, from_id, user_id, roc_no, SNRF, apply_on, app" +
                    "ly_status, apply_remark, approve_on, approve_by, approve_status, approve_remar" +
                    "k, note, scn_no, sa, from_glex, e_doc, applicant_name, applicant_phone FROM Ins" +
                    "_skidisc_hdr WHERE (own_refNo = @own_refNo)";
                // The SELECT after the INSERT reads the stored row back by own_refNo. With the
                // command's default UpdatedRowSource, the adapter copies those values into the
                // DataRow, so defaults or triggers on the server show up in the DataSet.
                sqlInsertCommand4.Connection = PortSqlMethod.sqlEGateway.GetConnection;
                // Each parameter takes its value from the named source column of the row being
                // saved. For NVarChar, the size is the most characters sent for the value. For
                // example, an own_refNo longer than 20 characters is sent as its first 20.
                sqlInsertCommand4.Parameters.Add(new System.Data.SqlClient.SqlParameter("@own_refNo", System.Data.SqlDbType.NVarChar, 20, "own_refNo"));
                // refNo is sent from its current value here, and it is one of the columns that the
                // update and delete WHERE clauses compare without a NULL branch.
                sqlInsertCommand4.Parameters.Add(new System.Data.SqlClient.SqlParameter("@refNo", System.Data.SqlDbType.NVarChar, 20, "refNo"));
                // from_id, user_id and roc_no are each cut to 14 characters. The same size is
                // repeated in the update and delete parameters, so a width change has to be made
                // in every command that names the column.
                sqlInsertCommand4.Parameters.Add(new System.Data.SqlClient.SqlParameter("@from_id", System.Data.SqlDbType.NVarChar, 14, "from_id"));
                sqlInsertCommand4.Parameters.Add(new System.Data.SqlClient.SqlParameter("@user_id", System.Data.SqlDbType.NVarChar, 14, "user_id"));
                sqlInsertCommand4.Parameters.Add(new System.Data.SqlClient.SqlParameter("@roc_no", System.Data.SqlDbType.NVarChar, 14, "roc_no"));
                // SNRF takes up to 45 characters. A 50-character value would be sent as its first
                // 45, and the trailing SELECT then returns the stored, shortened value into the
                // DataRow.
                sqlInsertCommand4.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SNRF", System.Data.SqlDbType.NVarChar, 45, "SNRF"));
                // DateTime and Bit sizes are fixed by their types. The 8 and 1 here have no effect
                // on what is sent.
                sqlInsertCommand4.Parameters.Add(new System.Data.SqlClient.SqlParameter("@apply_on", System.Data.SqlDbType.DateTime, 8, "apply_on"));
                // apply_status holds a single character, so a value such as "AB" is sent as "A";
                // approve_status below has the same size.
                sqlInsertCommand4.Parameters.Add(new System.Data.SqlClient.SqlParameter("@apply_status", System.Data.SqlDbType.NVarChar, 1, "apply_status"));
                // apply_remark, approve_remark and note each take up to 250 characters. DBNull in
                // the row column is sent as SQL NULL, which the both-NULL branches in the header
                // WHERE clauses can later match.
                sqlInsertCommand4.Parameters.Add(new System.Data.SqlClient.SqlParameter("@apply_remark", System.Data.SqlDbType.NVarChar, 250, "apply_remark"));
                // A row whose approve_on holds DBNull stores NULL. A .NET DateTime outside the
                // range of SQL datetime, such as DateTime.MinValue, cannot be converted and makes
                // Update throw.
                sqlInsertCommand4.Parameters.Add(new System.Data.SqlClient.SqlParameter("@approve_on", System.Data.SqlDbType.DateTime, 8, "approve_on"));
                // approve_by and scn_no are both cut to 10 characters.
                sqlInsertCommand4.Parameters.Add(new System.Data.SqlClient.SqlParameter("@approve_by", System.Data.SqlDbType.NVarChar, 10, "approve_by"));
                sqlInsertCommand4.Parameters.Add(new System.Data.SqlClient.SqlParameter("@approve_status", System.Data.SqlDbType.NVarChar, 1, "approve_status"));
                sqlInsertCommand4.Parameters.Add(new System.Data.SqlClient.SqlParameter("@approve_remark", System.Data.SqlDbType.NVarChar, 250, "approve_remark"));
                // note is free text of up to 250 characters and takes part in the header
                // concurrency check like the other nullable columns.
                sqlInsertCommand4.Parameters.Add(new System.Data.SqlClient.SqlParameter("@note", System.Data.SqlDbType.NVarChar, 250, "note"));
                sqlInsertCommand4.Parameters.Add(new System.Data.SqlClient.SqlParameter("@scn_no", System.Data.SqlDbType.NVarChar, 10, "scn_no"));
                // sa takes up to 4 characters, so "ABCDE" would be sent as "ABCD".
                sqlInsertCommand4.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sa", System.Data.SqlDbType.NVarChar, 4, "sa"));
                // A Boolean row value of true is sent as 1 and false as 0, and DBNull is sent as
                // NULL.
                sqlInsertCommand4.Parameters.Add(new System.Data.SqlClient.SqlParameter("@from_glex", System.Data.SqlDbType.Bit, 1, "from_glex"));
                // e_doc is the second Bit column after from_glex. Both have a both-NULL branch in
                // the update and delete WHERE clauses.
                sqlInsertCommand4.Parameters.Add(new System.Data.SqlClient.SqlParameter("@e_doc", System.Data.SqlDbType.Bit, 1, "e_doc"));

                // applicant_name and applicant_phone are listed last in both the column list and
                // the VALUES list. Their position has to match on both sides of the INSERT.
                sqlInsertCommand4.Parameters.Add(new System.Data.SqlClient.SqlParameter("@applicant_name", System.Data.SqlDbType.NVarChar, 50, "applicant_name"));
                // applicant_phone is sent as text, cut to 15 characters, with no numeric
                // conversion.
                sqlInsertCommand4.Parameters.Add(new System.Data.SqlClient.SqlParameter("@applicant_phone", System.Data.SqlDbType.NVarChar, 15, "applicant_phone"));

                // sqlUpdateCommand4
                sqlUpdateCommand4.CommandText = @"UPDATE Ins_skidisc_hdr SET own_refNo = @own_refNo, refNo = @refNo, from_id = @from_id, user_id = @user_id, roc_no = @roc_no, 
                    SNRF = @SNRF, apply_on = @apply_on, apply_status = @apply_status, apply_remark = @apply_remark, approve_on = @approve_on, 
                    approve_by = @approve_by, approve_status = @approve_status, approve_remark = @approve_remark, note = @note, scn_no = @scn_no, 
                    sa = @sa, from_glex = @from_glex, e_doc = @e_doc, applicant_name = @applicant_name, applicant_phone = @applicant_phone 
WHERE (own_refNo = @Original_own_refNo) AND (SNRF = @Original_SNRF OR
                        @Original_SNRF IS NULL AND SNRF IS NULL) AND (applicant_name = @Original_applicant_name OR
                        @Original_applicant_name IS NULL AND applicant_name IS NULL) AND (applicant_phone = @Original_applicant_phone OR
                        @Original_applicant_phone IS NULL AND applicant_phone IS NULL) AND (apply_on = @Original_apply_on OR
                        @Original_apply_on IS NULL AND apply_on IS NULL) AND (apply_remark = @Original_apply_remark OR
                        @Original_apply_remark IS NULL AND apply_remark IS NULL) AND (apply_status = @Original_apply_status OR
                        @Original_apply_status IS NULL AND apply_status IS NULL) AND (approve_by = @Original_approve_by OR
                        @Original_approve_by IS NULL AND approve_by IS NULL) AND (approve_on = @Original_approve_on OR
                        @Original_approve_on IS NULL AND approve_on IS NULL) AND (approve_remark = @Original_approve_remark OR
                        @Original_approve_remark IS NULL AND approve_remark IS NULL) AND (approve_status = @Original_approve_status OR
                        @Original_approve_status IS NULL AND approve_status IS NULL) AND (e_doc = @Original_e_doc OR
                        @Original_e_doc IS NULL AND e_doc IS NULL) AND (from_glex = @Original_from_glex OR
                        @Original_from_glex IS NULL AND from_glex IS NULL) AND (from_id = @Original_from_id OR
                        @Original_from_id IS NULL AND from_id IS NULL) AND (note = @Original_note OR
                        @Original_note IS NULL AND note IS NULL) AND (refNo = @Original_refNo) AND (roc_no = @Original_roc_no OR
                        @Original_roc_no IS NULL AND roc_no IS NULL) AND (sa = @Original_sa) AND (scn_no = @Original_scn_no) AND 
                        (user_id = @Original_user_id OR
                        @Original_user_id IS NULL AND user_id IS NULL); SELECT own_refNo, refNo, from_id, user_id, roc_no, SNRF, 
                        apply_on, apply_status, apply_remark, approve_on, approve_by, approve_status, approve_remark, note, scn_no, sa, 
                        from_glex, e_doc, applicant_name, applicant_phone FROM Ins_skidisc_hdr WHERE (own_refNo = @own_refNo)";
                // The SET list can change own_refNo itself. The WHERE finds the row by
                // @Original_own_refNo, and the trailing SELECT reads it back by the new
                // @own_refNo, so a key change still refreshes the right row.
                sqlUpdateCommand4.Connection = PortSqlMethod.sqlEGateway.GetConnection;
                // Parameters without a DataRowVersion take the row's current values and feed the
                // SET list.
                sqlUpdateCommand4.Parameters.Add(new System.Data.SqlClient.SqlParameter("@own_refNo", System.Data.SqlDbType.NVarChar, 20, "own_refNo"));
                // Sizes here repeat those of the insert command. A value longer than its size is
                // cut before the SET, so the stored value and the DataRow can differ until the
                // trailing SELECT reads the row back.
                sqlUpdateCommand4.Parameters.Add(new System.Data.SqlClient.SqlParameter("@refNo", System.Data.SqlDbType.NVarChar, 20, "refNo"));
                sqlUpdateCommand4.Parameters.Add(new System.Data.SqlClient.SqlParameter("@from_id", System.Data.SqlDbType.NVarChar, 14, "from_id"));
                sqlUpdateCommand4.Parameters.Add(new System.Data.SqlClient.SqlParameter("@user_id", System.Data.SqlDbType.NVarChar, 14, "user_id"));
                sqlUpdateCommand4.Parameters.Add(new System.Data.SqlClient.SqlParameter("@roc_no", System.Data.SqlDbType.NVarChar, 14, "roc_no"));
                // The current SNRF goes into the SET list, while @Original_SNRF further down
                // carries the value as loaded for the WHERE check.
                sqlUpdateCommand4.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SNRF", System.Data.SqlDbType.NVarChar, 45, "SNRF"));
                // If apply_on was DBNull when loaded and is now set, the SET writes the new date.
                // The WHERE still matches through the both-NULL branch, because the stored column
                // is still NULL.
                sqlUpdateCommand4.Parameters.Add(new System.Data.SqlClient.SqlParameter("@apply_on", System.Data.SqlDbType.DateTime, 8, "apply_on"));
                sqlUpdateCommand4.Parameters.Add(new System.Data.SqlClient.SqlParameter("@apply_status", System.Data.SqlDbType.NVarChar, 1, "apply_status"));
                sqlUpdateCommand4.Parameters.Add(new System.Data.SqlClient.SqlParameter("@apply_remark", System.Data.SqlDbType.NVarChar, 250, "apply_remark"));
                sqlUpdateCommand4.Parameters.Add(new System.Data.SqlClient.SqlParameter("@approve_on", System.Data.SqlDbType.DateTime, 8, "approve_on"));
                sqlUpdateCommand4.Parameters.Add(new System.Data.SqlClient.SqlParameter("@approve_by", System.Data.SqlDbType.NVarChar, 10, "approve_by"));
                sqlUpdateCommand4.Parameters.Add(new System.Data.SqlClient.SqlParameter("@approve_status", System.Data.SqlDbType.NVarChar, 1, "approve_status"));
                sqlUpdateCommand4.Parameters.Add(new System.Data.SqlClient.SqlParameter("@approve_remark", System.Data.SqlDbType.NVarChar, 250, "approve_remark"));
                sqlUpdateCommand4.Parameters.Add(new System.Data.SqlClient.SqlParameter("@note", System.Data.SqlDbType.NVarChar, 250, "note"));
                sqlUpdateCommand4.Parameters.Add(new System.Data.SqlClient.SqlParameter("@scn_no", System.Data.SqlDbType.NVarChar, 10, "scn_no"));
                sqlUpdateCommand4.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sa", System.Data.SqlDbType.NVarChar, 4, "sa"));
                // from_glex and e_doc are compared again in the WHERE through their Original
                // parameters, so a bit flipped by another user since loading blocks this update.
                sqlUpdateCommand4.Parameters.Add(new System.Data.SqlClient.SqlParameter("@from_glex", System.Data.SqlDbType.Bit, 1, "from_glex"));
                sqlUpdateCommand4.Parameters.Add(new System.Data.SqlClient.SqlParameter("@e_doc", System.Data.SqlDbType.Bit, 1, "e_doc"));
                sqlUpdateCommand4.Parameters.Add(new System.Data.SqlClient.SqlParameter("@applicant_name", System.Data.SqlDbType.NVarChar, 50, "applicant_name"));
                // applicant_phone is the last SET column. The trailing SELECT returns all twenty
                // columns, so the DataRow is refreshed from the stored row after the update.
                sqlUpdateCommand4.Parameters.Add(new System.Data.SqlClient.SqlParameter("@applicant_phone", System.Data.SqlDbType.NVarChar, 15, "applicant_phone"));
                // The @Original_ parameters take DataRowVersion.Original, the values as last
                // loaded or accepted. They feed the WHERE check. In SQL, NULL = NULL is not true,
                // so each nullable column also needs the "both IS NULL" branch to match a value
                // that was and still is NULL.
                sqlUpdateCommand4.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_own_refNo", System.Data.SqlDbType.NVarChar, 20, System.Data.ParameterDirection.Input, false, 0, 0, "own_refNo", System.Data.DataRowVersion.Original, null));
                // The order of the Original parameters need not follow the WHERE text. SqlClient
                // binds parameters by name, not by position.
                sqlUpdateCommand4.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_SNRF", System.Data.SqlDbType.NVarChar, 45, System.Data.ParameterDirection.Input, false, 0, 0, "SNRF", System.Data.DataRowVersion.Original, null));
                // Example: a row is loaded with applicant_name "A", then another user changes it
                // to "B" and saves. This update sends @Original_applicant_name "A", the WHERE
                // fails and zero rows are affected, so Update raises DBConcurrencyException unless
                // ContinueUpdateOnError is set.
                sqlUpdateCommand4.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_applicant_name", System.Data.SqlDbType.NVarChar, 50, System.Data.ParameterDirection.Input, false, 0, 0, "applicant_name", System.Data.DataRowVersion.Original, null));
                // If applicant_phone was NULL when loaded, @Original_applicant_phone is DBNull,
                // and the second branch matches only while the column is still NULL. If someone
                // has filled it in since, the row is not matched.
                sqlUpdateCommand4.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_applicant_phone", System.Data.SqlDbType.NVarChar, 15, System.Data.ParameterDirection.Input, false, 0, 0, "applicant_phone", System.Data.DataRowVersion.Original, null));
                sqlUpdateCommand4.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_apply_on", System.Data.SqlDbType.DateTime, 8, System.Data.ParameterDirection.Input, false, 0, 0, "apply_on", System.Data.DataRowVersion.Original, null));
                sqlUpdateCommand4.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_apply_remark", System.Data.SqlDbType.NVarChar, 250, System.Data.ParameterDirection.Input, false, 0, 0, "apply_remark", System.Data.DataRowVersion.Original, null));
                sqlUpdateCommand4.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_apply_status", System.Data.SqlDbType.NVarChar, 1, System.Data.ParameterDirection.Input, false, 0, 0, "apply_status", System.Data.DataRowVersion.Original, null));
                sqlUpdateCommand4.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_approve_by", System.Data.SqlDbType.NVarChar, 10, System.Data.ParameterDirection.Input, false, 0, 0, "approve_by", System.Data.DataRowVersion.Original, null));
                sqlUpdateCommand4.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_approve_on", System.Data.SqlDbType.DateTime, 8, System.Data.ParameterDirection.Input, false, 0, 0, "approve_on", System.Data.DataRowVersion.Original, null));
                sqlUpdateCommand4.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_approve_remark", System.Data.SqlDbType.NVarChar, 250, System.Data.ParameterDirection.Input, false, 0, 0, "approve_remark", System.Data.DataRowVersion.Original, null));
                sqlUpdateCommand4.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_approve_status", System.Data.SqlDbType.NVarChar, 1, System.Data.ParameterDirection.Input, false, 0, 0, "approve_status", System.Data.DataRowVersion.Original, null));
                // The Bit parameters compare 1 or 0 taken from the original Boolean value. A
                // DBNull original matches only a column that is still NULL.
                sqlUpdateCommand4.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_e_doc", System.Data.SqlDbType.Bit, 1, System.Data.ParameterDirection.Input, false, 0, 0, "e_doc", System.Data.DataRowVersion.Original, null));
                sqlUpdateCommand4.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_from_glex", System.Data.SqlDbType.Bit, 1, System.Data.ParameterDirection.Input, false, 0, 0, "from_glex", System.Data.DataRowVersion.Original, null));
                // The false, 0, 0 arguments are IsNullable, Precision and Scale, and the trailing
                // null is the parameter Value. At Update time the value is taken from the source
                // column's Original version instead.
                sqlUpdateCommand4.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_from_id", System.Data.SqlDbType.NVarChar, 14, System.Data.ParameterDirection.Input, false, 0, 0, "from_id", System.Data.DataRowVersion.Original, null));
                sqlUpdateCommand4.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_note", System.Data.SqlDbType.NVarChar, 250, System.Data.ParameterDirection.Input, false, 0, 0, "note", System.Data.DataRowVersion.Original, null));
                // refNo, sa and scn_no are compared with plain equality and have no IS NULL
                // branch. A row where one of them is NULL does not match this WHERE.
                sqlUpdateCommand4.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_refNo", System.Data.SqlDbType.NVarChar, 20, System.Data.ParameterDirection.Input, false, 0, 0, "refNo", System.Data.DataRowVersion.Original, null));
                sqlUpdateCommand4.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_roc_no", System.Data.SqlDbType.NVarChar, 14, System.Data.ParameterDirection.Input, false, 0, 0, "roc_no", System.Data.DataRowVersion.Original, null));
                sqlUpdateCommand4.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_sa", System.Data.SqlDbType.NVarChar, 4, System.Data.ParameterDirection.Input, false, 0, 0, "sa", System.Data.DataRowVersion.Original, null));
                sqlUpdateCommand4.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_scn_no", System.Data.SqlDbType.NVarChar, 10, System.Data.ParameterDirection.Input, false, 0, 0, "scn_no", System.Data.DataRowVersion.Original, null));
                // Inside each group AND binds tighter than OR, so "col = @Original_col OR
                // @Original_col IS NULL AND col IS NULL" reads as "equal, or both NULL". The outer
                // parentheses keep each group separate from the surrounding AND chain.
                sqlUpdateCommand4.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_user_id", System.Data.SqlDbType.NVarChar, 14, System.Data.ParameterDirection.Input, false, 0, 0, "user_id", System.Data.DataRowVersion.Original, null));
                // sqlDeleteCommand4
                sqlDeleteCommand4.CommandText = @"DELETE FROM Ins_skidisc_hdr WHERE (own_refNo = @Original_own_refNo) AND (SNRF = @Original_SNRF OR
                        @Original_SNRF IS NULL AND SNRF IS NULL) AND (applicant_name = @Original_applicant_name OR
                        @Original_applicant_name IS NULL AND applicant_name IS NULL) AND (applicant_phone = @Original_applicant_phone OR
                        @Original_applicant_phone IS NULL AND applicant_phone IS NULL) AND (apply_on = @Original_apply_on OR
                        @Original_apply_on IS NULL AND apply_on IS NULL) AND (apply_remark = @Original_apply_remark OR
                        @Original_apply_remark IS NULL AND apply_remark IS NULL) AND (apply_status = @Original_apply_status OR
                        @Original_apply_status IS NULL AND apply_status IS NULL) AND (approve_by = @Original_approve_by OR
                        @Original_approve_by IS NULL AND approve_by IS NULL) AND (approve_on = @Original_approve_on OR
                        @Original_approve_on IS NULL AND approve_on IS NULL) AND (approve_remark = @Original_approve_remark OR
                        @Original_approve_remark IS NULL AND approve_remark IS NULL) AND (approve_status = @Original_approve_status OR
                        @Original_approve_status IS NULL AND approve_status IS NULL) AND (e_doc = @Original_e_doc OR
                        @Original_e_doc IS NULL AND e_doc IS NULL) AND (from_glex = @Original_from_glex OR
                        @Original_from_glex IS NULL AND from_glex IS NULL) AND (from_id = @Original_from_id OR
                        @Original_from_id IS NULL AND from_id IS NULL) AND (note = @Original_note OR
                        @Original_note IS NULL AND note IS NULL) AND (refNo = @Original_refNo) AND (roc_no = @Original_roc_no OR
                        @Original_roc_no IS NULL AND roc_no IS NULL) AND (sa = @Original_sa) AND (scn_no = @Original_scn_no) AND 
                        (user_id = @Original_user_id OR
                        @Original_user_id IS NULL AND user_id IS NULL)";
                // The delete command gets the same Original-value check as update, so a header
                // edited by someone else since it was read is not deleted. The adapter raises a
                // concurrency conflict for it instead.
                sqlDeleteCommand4.Connection = PortSqlMethod.sqlEGateway.GetConnection;                     
                // A delete has only original values to go on, since a deleted DataRow has no
                // current version. So every parameter here reads DataRowVersion.Original.
                sqlDeleteCommand4.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_own_refNo", System.Data.SqlDbType.NVarChar, 20, System.Data.ParameterDirection.Input, false, 0, 0, "own_refNo", System.Data.DataRowVersion.Original, null));
                // The delete WHERE is the same text as the update WHERE, so this list mirrors the
                // update's Original parameters in names, sizes and order. A column added to one
                // check has to be added to the other.
                sqlDeleteCommand4.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_SNRF", System.Data.SqlDbType.NVarChar, 45, System.Data.ParameterDirection.Input, false, 0, 0, "SNRF", System.Data.DataRowVersion.Original, null));
                sqlDeleteCommand4.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_applicant_name", System.Data.SqlDbType.NVarChar, 50, System.Data.ParameterDirection.Input, false, 0, 0, "applicant_name", System.Data.DataRowVersion.Original, null));
                sqlDeleteCommand4.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_applicant_phone", System.Data.SqlDbType.NVarChar, 15, System.Data.ParameterDirection.Input, false, 0, 0, "applicant_phone", System.Data.DataRowVersion.Original, null));
                sqlDeleteCommand4.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_apply_on", System.Data.SqlDbType.DateTime, 8, System.Data.ParameterDirection.Input, false, 0, 0, "apply_on", System.Data.DataRowVersion.Original, null));
                sqlDeleteCommand4.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_apply_remark", System.Data.SqlDbType.NVarChar, 250, System.Data.ParameterDirection.Input, false, 0, 0, "apply_remark", System.Data.DataRowVersion.Original, null));
                sqlDeleteCommand4.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_apply_status", System.Data.SqlDbType.NVarChar, 1, System.Data.ParameterDirection.Input, false, 0, 0, "apply_status", System.Data.DataRowVersion.Original, null));
                sqlDeleteCommand4.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_approve_by", System.Data.SqlDbType.NVarChar, 10, System.Data.ParameterDirection.Input, false, 0, 0, "approve_by", System.Data.DataRowVersion.Original, null));
                sqlDeleteCommand4.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_approve_on", System.Data.SqlDbType.DateTime, 8, System.Data.ParameterDirection.Input, false, 0, 0, "approve_on", System.Data.DataRowVersion.Original, null));
                sqlDeleteCommand4.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_approve_remark", System.Data.SqlDbType.NVarChar, 250, System.Data.ParameterDirection.Input, false, 0, 0, "approve_remark", System.Data.DataRowVersion.Original, null));
                sqlDeleteCommand4.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_approve_status", System.Data.SqlDbType.NVarChar, 1, System.Data.ParameterDirection.Input, false, 0, 0, "approve_status", System.Data.DataRowVersion.Original, null));
                sqlDeleteCommand4.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_e_doc", System.Data.SqlDbType.Bit, 1, System.Data.ParameterDirection.Input, false, 0, 0, "e_doc", System.Data.DataRowVersion.Original, null));
                sqlDeleteCommand4.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_from_glex", System.Data.SqlDbType.Bit, 1, System.Data.ParameterDirection.Input, false, 0, 0, "from_glex", System.Data.DataRowVersion.Original, null));
                sqlDeleteCommand4.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_from_id", System.Data.SqlDbType.NVarChar, 14, System.Data.ParameterDirection.Input, false, 0, 0, "from_id", System.Data.DataRowVersion.Original, null));
                sqlDeleteCommand4.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_note", System.Data.SqlDbType.NVarChar, 250, System.Data.ParameterDirection.Input, false, 0, 0, "note", System.Data.DataRowVersion.Original, null));
                sqlDeleteCommand4.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_refNo", System.Data.SqlDbType.NVarChar, 20, System.Data.ParameterDirection.Input, false, 0, 0, "refNo", System.Data.DataRowVersion.Original, null));
                sqlDeleteCommand4.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_roc_no", System.Data.SqlDbType.NVarChar, 14, System.Data.ParameterDirection.Input, false, 0, 0, "roc_no", System.Data.DataRowVersion.Original, null));
                sqlDeleteCommand4.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_sa", System.Data.SqlDbType.NVarChar, 4, System.Data.ParameterDirection.Input, false, 0, 0, "sa", System.Data.DataRowVersion.Original, null));
                sqlDeleteCommand4.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_scn_no", System.Data.SqlDbType.NVarChar, 10, System.Data.ParameterDirection.Input, false, 0, 0, "scn_no", System.Data.DataRowVersion.Original, null));
                // With no trailing SELECT here, nothing is read back after a delete. Once Update
                // accepts the change, the deleted header row is removed from the DataTable.
                sqlDeleteCommand4.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_user_id", System.Data.SqlDbType.NVarChar, 14, System.Data.ParameterDirection.Input, false, 0, 0, "user_id", System.Data.DataRowVersion.Original, null));

                // Container-line commands. Unlike the header, update and delete match only on
                // own_refNo plus cont_no. A concurrent change to any other column of a line is
                // overwritten without a conflict.
                System.Data.SqlClient.SqlCommand sqlInsertCommand5 = new System.Data.SqlClient.SqlCommand();
                // The line update command has sixteen parameters: fourteen current-value ones for
                // the SET list and two Original ones for the key.
                System.Data.SqlClient.SqlCommand sqlUpdateCommand5 = new System.Data.SqlClient.SqlCommand();
                // The line delete command takes only the two Original key parameters.
                System.Data.SqlClient.SqlCommand sqlDeleteCommand5 = new System.Data.SqlClient.SqlCommand();

                // Each line's own_refNo ties it to a header row. Saving lines and headers through
                // separate adapters means the caller decides which table is written first.
                this.adSKIDiscItm.InsertCommand = sqlInsertCommand5;
                // Modified lines go through this update, which rewrites all fourteen columns from
                // the row's current values even if only one of them changed.
                this.adSKIDiscItm.UpdateCommand = sqlUpdateCommand5;
                this.adSKIDiscItm.DeleteCommand = sqlDeleteCommand5;

                // Same default "Table" mapping, pointed at the Ins_skidisc_itm DataTable with
                // one-to-one column names.
                this.adSKIDiscItm.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
            new System.Data.Common.DataTableMapping("Table", "Ins_skidisc_itm", new System.Data.Common.DataColumnMapping[] {
                        new System.Data.Common.DataColumnMapping("own_refNo", "own_refNo"),
                        new System.Data.Common.DataColumnMapping("cont_no", "cont_no"),
                        new System.Data.Common.DataColumnMapping("cont_type", "cont_type"),
                        new System.Data.Common.DataColumnMapping("cont_height", "cont_height"),
                        new System.Data.Common.DataColumnMapping("cont_width", "cont_width"),
                        new System.Data.Common.DataColumnMapping("cont_size", "cont_size"),
                        new System.Data.Common.DataColumnMapping("cont_status", "cont_status"),
                        new System.Data.Common.DataColumnMapping("cont_ton", "cont_ton"),
                        new System.Data.Common.DataColumnMapping("cont_operator_code", "cont_operator_code"),
                        new System.Data.Common.DataColumnMapping("cont_operator_desc", "cont_operator_desc"),
                        new System.Data.Common.DataColumnMapping("disc_seq", "disc_seq"),
                        new System.Data.Common.DataColumnMapping("ship_stow", "ship_stow"),
                        new System.Data.Common.DataColumnMapping("stowage_pos", "stowage_pos"),
                        new System.Data.Common.DataColumnMapping("importer", "importer")})});


                // sqlInsertCommand5
                sqlInsertCommand5.CommandText = @"INSERT INTO Ins_skidisc_itm(own_refNo, cont_no, cont_type, cont_height, cont_width, cont_size, cont_status, cont_ton, cont_operator_code, 
                    cont_operator_desc, disc_seq, ship_stow, stowage_pos, importer) VALUES (@own_refNo, @cont_no, @cont_type, @cont_height, @cont_width, @cont_size, 
                        @cont_status, @cont_ton, @cont_operator_code, @cont_operator_desc, @disc_seq, @ship_stow, @stowage_pos, @importer)";
                // This insert has no trailing SELECT. Server-side defaults on a container line are
                // not copied back into the DataRow after saving.
                sqlInsertCommand5.Connection = PortSqlMethod.sqlEGateway.GetConnection;
                // own_refNo uses the same 20-character size as the header's own_refNo, so a line
                // value is cut the same way as the header value it refers to.
                sqlInsertCommand5.Parameters.Add(new System.Data.SqlClient.SqlParameter("@own_refNo", System.Data.SqlDbType.NVarChar, 20, "own_refNo"));
                // cont_no is cut to 17 characters. Together with own_refNo it forms the pair that
                // the update and delete WHERE clauses use to find the line.
                sqlInsertCommand5.Parameters.Add(new System.Data.SqlClient.SqlParameter("@cont_no", System.Data.SqlDbType.NVarChar, 17, "cont_no"));
                // cont_type is cut to 2 characters, and cont_size and cont_status below to 3.
                sqlInsertCommand5.Parameters.Add(new System.Data.SqlClient.SqlParameter("@cont_type", System.Data.SqlDbType.NVarChar, 2, "cont_type"));
                // cont_height, cont_width and cont_ton are SQL float values, so the row columns
                // are expected to hold doubles. The 8 is the fixed size of float.
                sqlInsertCommand5.Parameters.Add(new System.Data.SqlClient.SqlParameter("@cont_height", System.Data.SqlDbType.Float, 8, "cont_height"));
                sqlInsertCommand5.Parameters.Add(new System.Data.SqlClient.SqlParameter("@cont_width", System.Data.SqlDbType.Float, 8, "cont_width"));
                sqlInsertCommand5.Parameters.Add(new System.Data.SqlClient.SqlParameter("@cont_size", System.Data.SqlDbType.NVarChar, 3, "cont_size"));
                sqlInsertCommand5.Parameters.Add(new System.Data.SqlClient.SqlParameter("@cont_status", System.Data.SqlDbType.NVarChar, 3, "cont_status"));
                // cont_ton is a float like cont_height and cont_width, and DBNull in the row is
                // sent as NULL.
                sqlInsertCommand5.Parameters.Add(new System.Data.SqlClient.SqlParameter("@cont_ton", System.Data.SqlDbType.Float, 8, "cont_ton"));
                // cont_operator_code and cont_operator_desc are separate columns with sizes 10 and
                // 50. Both are written as given, and this SQL does no lookup between them.
                sqlInsertCommand5.Parameters.Add(new System.Data.SqlClient.SqlParameter("@cont_operator_code", System.Data.SqlDbType.NVarChar, 10, "cont_operator_code"));
                sqlInsertCommand5.Parameters.Add(new System.Data.SqlClient.SqlParameter("@cont_operator_desc", System.Data.SqlDbType.NVarChar, 50, "cont_operator_desc"));
                // disc_seq is a 4-byte int. Values outside the Int32 range cannot be stored in it.
                sqlInsertCommand5.Parameters.Add(new System.Data.SqlClient.SqlParameter("@disc_seq", System.Data.SqlDbType.Int, 4, "disc_seq"));
                // ship_stow and stowage_pos are both cut to 10 characters.
                sqlInsertCommand5.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ship_stow", System.Data.SqlDbType.NVarChar, 10, "ship_stow"));
                sqlInsertCommand5.Parameters.Add(new System.Data.SqlClient.SqlParameter("@stowage_pos", System.Data.SqlDbType.NVarChar, 10, "stowage_pos"));
                // importer takes up to 35 characters.
                sqlInsertCommand5.Parameters.Add(new System.Data.SqlClient.SqlParameter("@importer", System.Data.SqlDbType.NVarChar, 35, "importer"));
                // sqlUpdateCommand5
                sqlUpdateCommand5.CommandText = @"UPDATE Ins_skidisc_itm SET own_refNo = @own_refNo, cont_no = @cont_no, cont_type = @cont_type, cont_height = @cont_height, 
                    cont_width = @cont_width, cont_size = @cont_size, cont_status = @cont_status, cont_ton = @cont_ton, cont_operator_code = @cont_operator_code, 
                    cont_operator_desc = @cont_operator_desc, disc_seq = @disc_seq, ship_stow = @ship_stow, stowage_pos = @stowage_pos, importer = @importer 
WHERE (own_refNo = @Original_own_refNo) AND (cont_no = @Original_cont_no)";
                // The SET list can change own_refNo and cont_no. The WHERE still locates the line
                // by their original values, so moving a line to another container number or header
                // works in a single statement.
                sqlUpdateCommand5.Connection = PortSqlMethod.sqlEGateway.GetConnection;
                // A line that another user deleted, or whose own_refNo or cont_no was changed,
                // since it was loaded makes this update affect zero rows. The adapter reports a
                // concurrency conflict for that row.
                sqlUpdateCommand5.Parameters.Add(new System.Data.SqlClient.SqlParameter("@own_refNo", System.Data.SqlDbType.NVarChar, 20, "own_refNo"));
                // Changing cont_no on a loaded line sends the new value here and the old one in
                // @Original_cont_no. For example, old X1 and new X2 run SET cont_no = X2 WHERE
                // cont_no = X1.
                sqlUpdateCommand5.Parameters.Add(new System.Data.SqlClient.SqlParameter("@cont_no", System.Data.SqlDbType.NVarChar, 17, "cont_no"));
                // With no SELECT after this update, a cont_type of "ABC" is stored as "AB", while
                // the DataRow keeps "ABC" after the save.
                sqlUpdateCommand5.Parameters.Add(new System.Data.SqlClient.SqlParameter("@cont_type", System.Data.SqlDbType.NVarChar, 2, "cont_type"));
                sqlUpdateCommand5.Parameters.Add(new System.Data.SqlClient.SqlParameter("@cont_height", System.Data.SqlDbType.Float, 8, "cont_height"));
                sqlUpdateCommand5.Parameters.Add(new System.Data.SqlClient.SqlParameter("@cont_width", System.Data.SqlDbType.Float, 8, "cont_width"));
                sqlUpdateCommand5.Parameters.Add(new System.Data.SqlClient.SqlParameter("@cont_size", System.Data.SqlDbType.NVarChar, 3, "cont_size"));
                sqlUpdateCommand5.Parameters.Add(new System.Data.SqlClient.SqlParameter("@cont_status", System.Data.SqlDbType.NVarChar, 3, "cont_status"));
                sqlUpdateCommand5.Parameters.Add(new System.Data.SqlClient.SqlParameter("@cont_ton", System.Data.SqlDbType.Float, 8, "cont_ton"));
                sqlUpdateCommand5.Parameters.Add(new System.Data.SqlClient.SqlParameter("@cont_operator_code", System.Data.SqlDbType.NVarChar, 10, "cont_operator_code"));
                sqlUpdateCommand5.Parameters.Add(new System.Data.SqlClient.SqlParameter("@cont_operator_desc", System.Data.SqlDbType.NVarChar, 50, "cont_operator_desc"));
                // disc_seq is sent as an Int from the current row value, and DBNull becomes NULL.
                sqlUpdateCommand5.Parameters.Add(new System.Data.SqlClient.SqlParameter("@disc_seq", System.Data.SqlDbType.Int, 4, "disc_seq"));
                sqlUpdateCommand5.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ship_stow", System.Data.SqlDbType.NVarChar, 10, "ship_stow"));
                sqlUpdateCommand5.Parameters.Add(new System.Data.SqlClient.SqlParameter("@stowage_pos", System.Data.SqlDbType.NVarChar, 10, "stowage_pos"));
                sqlUpdateCommand5.Parameters.Add(new System.Data.SqlClient.SqlParameter("@importer", System.Data.SqlDbType.NVarChar, 35, "importer"));
                // Only the key columns get Original-version parameters. Everything else in this
                // update comes from the row's current values.
                sqlUpdateCommand5.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_own_refNo", System.Data.SqlDbType.NVarChar, 20, System.Data.ParameterDirection.Input, false, 0, 0, "own_refNo", System.Data.DataRowVersion.Original, null));
                // cont_no's original value uses the same 17-character size as the current one, so
                // the key being compared is cut the same way as the key that was stored.
                sqlUpdateCommand5.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_cont_no", System.Data.SqlDbType.NVarChar, 17, System.Data.ParameterDirection.Input, false, 0, 0, "cont_no", System.Data.DataRowVersion.Original, null));
                // sqlDeleteCommand5
                sqlDeleteCommand5.CommandText = "DELETE FROM Ins_skidisc_itm WHERE (own_refNo = @Original_own_refNo) AND (cont_no =" +
                    " @Original_cont_no)";
                // A line is deleted by its original key alone. A line whose key was changed
                // elsewhere after loading affects zero rows, and the adapter reports that as a
                // conflict.
                sqlDeleteCommand5.Connection = PortSqlMethod.sqlEGateway.GetConnection;
                // A deleted line's Original own_refNo and cont_no are all this command needs. For
                // example, a line loaded as (R1, X1) runs the DELETE with own_refNo = R1 AND
                // cont_no = X1.
                sqlDeleteCommand5.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_own_refNo", System.Data.SqlDbType.NVarChar, 20, System.Data.ParameterDirection.Input, false, 0, 0, "own_refNo", System.Data.DataRowVersion.Original, null));
                // This delete touches Ins_skidisc_itm only, and the header delete above removes no
                // lines. Lines and their header are therefore removed by separate Update calls.
                sqlDeleteCommand5.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_cont_no", System.Data.SqlDbType.NVarChar, 17, System.Data.ParameterDirection.Input, false, 0, 0, "cont_no", System.Data.DataRowVersion.Original, null));

            }
            catch (Exception ep)
            { errMsg = ep.TargetSite.Name + "\n" + ep.Source + "\n" + ep.Message; }

            // The return value is flag. Failures during setup show up in errMsg, not in this
            // value.
            return flag;

        }
            
    }
}
