/*
 * Builds two SqlDataAdapters that write unstuffing data from a DataSet to the e-gateway database.
 * One handles header rows in Ins_unstuff_hdr and the other handles item rows in Ins_unstuff_itm;
 * both tables carry an own_refNo column. SetUnstuffAd creates the adapters and stores them in the
 * fields adUnstuffHdr and adUnstuffItm. It gives each an insert, update and delete command but no
 * select command, so the adapters can save changes but cannot fill tables. Inserts and updates
 * re-read the affected row, and updates and deletes match every original column value as an
 * optimistic concurrency check. Callers must run SetUnstuffAd and check its result before calling
 * Update on either adapter.
 */
namespace ra.port.eGatewayLib {
    /// <summary>
    /// 流向：　e-gateway -> unstuff_hdr -> unstuff_itm
    /// </summary>
    public partial class eGatewayAdapter {
        /// <summary>
        /// Returns true only when every adapter, command, parameter and mapping has been built. Any
        /// exception is caught, turned into text in errMsg, and reported as false. Each call
        /// replaces both adapters with new objects, so calling it again never adds mappings or
        /// parameters twice to the same adapter. Nothing here contacts the database: connections
        /// are only assigned. DbDataAdapter.Update later opens a closed connection itself and
        /// closes it again after running these commands.
        /// </summary>
        public bool SetUnstuffAd() {
            // Starts false and is set to true only as the last statement of the try block, so an
            // exception at any earlier step leaves it false.
            bool isSuccess = false;
            // Every step that can throw, from creating the adapters to adding the last parameter,
            // is inside this try. Failure is therefore reported through the return value and
            // errMsg, never by an exception escaping to the caller.
            try {
                // The field is replaced before anything is configured. If a later step throws, the
                // field holds an adapter with only some of its commands, parameters or mappings,
                // and the false return value is the only sign of this.
                adUnstuffHdr = new System.Data.SqlClient.SqlDataAdapter();
                // Created right after the header adapter and before either is configured. A
                // failure during the header setup therefore still leaves a new, unconfigured
                // adapter in adUnstuffItm.
                adUnstuffItm = new System.Data.SqlClient.SqlDataAdapter();
                // adUnstuffHdr
                System.Data.SqlClient.SqlCommand cmdInsHdr = new System.Data.SqlClient.SqlCommand();
                System.Data.SqlClient.SqlCommand cmdUpdHdr = new System.Data.SqlClient.SqlCommand();
                System.Data.SqlClient.SqlCommand cmdDelHdr = new System.Data.SqlClient.SqlCommand();
                // Assigning the command objects to the adapter first lets the parameter lines
                // below reach them through the adapter properties. cmdInsHdr and
                // this.adUnstuffHdr.InsertCommand are the same object, so parameters added through
                // either name end up in one collection.
                this.adUnstuffHdr.InsertCommand = cmdInsHdr;
                // During Update the adapter runs this command for DataRows in the Modified state,
                // the insert command for Added rows and the delete command for Deleted rows.
                // Unchanged rows are skipped, so saving a DataSet with no pending changes sends
                // nothing.
                this.adUnstuffHdr.UpdateCommand = cmdUpdHdr;
                // Without a delete command, Update would throw on the first Deleted row; with it,
                // removing a row from the DataTable and saving removes it from Ins_unstuff_hdr.
                this.adUnstuffHdr.DeleteCommand = cmdDelHdr;

                // Update(DataSet) called without a table name uses the default source table name
                // "Table". This mapping redirects that name to the DataSet table Ins_unstuff_hdr,
                // so the DataSet passed in must contain a table with exactly that name.
                System.Data.Common.DataTableMappingCollection adTbMap = adUnstuffHdr.TableMappings;
                // Every column mapping uses the same name on both sides. The DataSet columns must
                // be named exactly like the database columns, and the row re-read after an insert
                // or update is copied back into the DataRow under those same names.
                adTbMap.AddRange(new System.Data.Common.DataTableMapping[] {
                    new System.Data.Common.DataTableMapping("Table", "Ins_unstuff_hdr", new System.Data.Common.DataColumnMapping[] {
                        new System.Data.Common.DataColumnMapping("own_refNo", "own_refNo"),
                        new System.Data.Common.DataColumnMapping("refNo", "refNo"),
                        new System.Data.Common.DataColumnMapping("roc_no", "roc_no"),
                        new System.Data.Common.DataColumnMapping("from_id", "from_id"),
                        new System.Data.Common.DataColumnMapping("user_id", "user_id"),
                        new System.Data.Common.DataColumnMapping("SNRF", "SNRF"),
                        new System.Data.Common.DataColumnMapping("apply_on", "apply_on"),
                        new System.Data.Common.DataColumnMapping("apply_status", "apply_status"),
                        new System.Data.Common.DataColumnMapping("apply_remark", "apply_remark"),
                        new System.Data.Common.DataColumnMapping("approve_on", "approve_on"),
                        new System.Data.Common.DataColumnMapping("approve_by", "approve_by"),
                        new System.Data.Common.DataColumnMapping("approve_status", "approve_status"),
                        new System.Data.Common.DataColumnMapping("approve_remark", "approve_remark"),
                        new System.Data.Common.DataColumnMapping("note", "note"),
                        new System.Data.Common.DataColumnMapping("sa", "sa"),
                        new System.Data.Common.DataColumnMapping("consignee", "consignee"),
                        new System.Data.Common.DataColumnMapping("unstuff_date", "unstuff_date"),
                        new System.Data.Common.DataColumnMapping("scn_no", "scn_no"),
                        new System.Data.Common.DataColumnMapping("destination", "destination"),
                        new System.Data.Common.DataColumnMapping("from_glex", "from_glex"),
                        new System.Data.Common.DataColumnMapping("e_doc", "e_doc"),
                        new System.Data.Common.DataColumnMapping("applicant_name", "applicant_name"),
                        new System.Data.Common.DataColumnMapping("applicant_phone", "applicant_phone")
                    })});
                // cmdInsHdr
                cmdInsHdr.CommandText = "INSERT INTO Ins_unstuff_hdr(own_refNo, refNo, roc_no, from_id, user_id, SNRF, apply_on, apply_status, apply_remark, approve_on, approve_by, approve_status, approve_remark, note, sa, consignee, unstuff_date, scn_no, destination, from_glex, e_doc, applicant_name, applicant_phone) VALUES (@own_refNo, @refNo, @roc_no, @from_id, @user_id, @SNRF, @apply_on, @apply_status, @apply_remark, @approve_on, @approve_by, @approve_status, @approve_remark, @note, @sa, @consignee, @unstuff_date, @scn_no, @destination, @from_glex, @e_doc, @applicant_name, @applicant_phone); SELECT own_refNo, refNo, roc_no, from_id, user_id, SNRF, apply_on, apply_status, apply_remark, approve_on, approve_by, approve_status, approve_remark, note, sa, consignee, unstuff_date, scn_no, destination, from_glex, e_doc, applicant_name, applicant_phone FROM Ins_unstuff_hdr WHERE (own_refNo = @own_refNo)";
                // The insert batch writes one header row and then selects it back by own_refNo.
                // The adapter copies the first returned row into the DataRow, so after saving, the
                // DataRow holds the values as stored by the server. The re-read returns a single
                // row only when own_refNo identifies one header row.
                cmdInsHdr.Connection = PortSqlMethod.sqlEGateway.GetConnection;
                // A parameter built from a name, type, size and source column reads the Current
                // version of that column from the row being saved. The source column is resolved
                // through the column mapping above; because the names are identical, it names the
                // DataSet column directly.
                this.adUnstuffHdr.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@own_refNo", System.Data.SqlDbType.NVarChar, 20, "own_refNo"));
                this.adUnstuffHdr.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@refNo", System.Data.SqlDbType.NVarChar, 20, "refNo"));
                // roc_no, from_id and user_id share a length of 14 characters here and in the
                // update and delete commands, so all three commands limit these values to the same
                // length.
                this.adUnstuffHdr.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@roc_no", System.Data.SqlDbType.NVarChar, 14, "roc_no"));
                this.adUnstuffHdr.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@from_id", System.Data.SqlDbType.NVarChar, 14, "from_id"));
                this.adUnstuffHdr.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@user_id", System.Data.SqlDbType.NVarChar, 14, "user_id"));
                // For NVarChar parameters the size limits how many characters are sent. A SNRF
                // value longer than 45 characters is cut to its first 45.
                this.adUnstuffHdr.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SNRF", System.Data.SqlDbType.NVarChar, 45, "SNRF"));
                this.adUnstuffHdr.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@apply_on", System.Data.SqlDbType.DateTime, 8, "apply_on"));
                // With a size of 1 only one character of the status is sent. For example, a
                // two-letter code would be stored as just its first letter.
                this.adUnstuffHdr.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@apply_status", System.Data.SqlDbType.NVarChar, 1, "apply_status"));
                // apply_remark, approve_remark and note each allow up to 250 characters. They are
                // the longest text parameters in the header.
                this.adUnstuffHdr.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@apply_remark", System.Data.SqlDbType.NVarChar, 250, "apply_remark"));
                this.adUnstuffHdr.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@approve_on", System.Data.SqlDbType.DateTime, 8, "approve_on"));
                this.adUnstuffHdr.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@approve_by", System.Data.SqlDbType.NVarChar, 10, "approve_by"));
                this.adUnstuffHdr.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@approve_status", System.Data.SqlDbType.NVarChar, 1, "approve_status"));
                this.adUnstuffHdr.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@approve_remark", System.Data.SqlDbType.NVarChar, 250, "approve_remark"));
                this.adUnstuffHdr.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@note", System.Data.SqlDbType.NVarChar, 250, "note"));
                // sa is limited to 4 characters. The update and delete commands compare its
                // original value with plain equality and no NULL branch.
                this.adUnstuffHdr.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sa", System.Data.SqlDbType.NVarChar, 4, "sa"));
                this.adUnstuffHdr.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@consignee", System.Data.SqlDbType.NVarChar, 35, "consignee"));
                this.adUnstuffHdr.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@unstuff_date", System.Data.SqlDbType.DateTime, 4, "unstuff_date"));
                this.adUnstuffHdr.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@scn_no", System.Data.SqlDbType.NVarChar, 4, "scn_no"));
                this.adUnstuffHdr.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@destination", System.Data.SqlDbType.NVarChar, 5, "destination"));
                // from_glex and e_doc are sent as SQL bit, so the DataRow should hold boolean
                // values (or DBNull) for these two columns.
                this.adUnstuffHdr.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@from_glex", System.Data.SqlDbType.Bit, 1, "from_glex"));
                this.adUnstuffHdr.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@e_doc", System.Data.SqlDbType.Bit, 1, "e_doc"));
                // applicant_name (50 characters) and applicant_phone (15 characters) are the last
                // two columns of the insert list, and they are re-read with the rest after the
                // insert.
                this.adUnstuffHdr.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@applicant_name", System.Data.SqlDbType.NVarChar, 50, "applicant_name"));
                this.adUnstuffHdr.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@applicant_phone", System.Data.SqlDbType.NVarChar, 15, "applicant_phone"));
                // cmdUpdHdr
                cmdUpdHdr.CommandText = "UPDATE Ins_unstuff_hdr SET own_refNo = @own_refNo, refNo = @refNo, roc_no = @roc_no, from_id = @from_id, user_id = @user_id, SNRF = @SNRF, apply_on = @apply_on, apply_status = @apply_status, apply_remark = @apply_remark, approve_on = @approve_on, approve_by = @approve_by, approve_status = @approve_status, approve_remark = @approve_remark, note = @note, sa = @sa, consignee = @consignee, unstuff_date = @unstuff_date, scn_no = @scn_no, destination = @destination, from_glex = @from_glex, e_doc = @e_doc, applicant_name = @applicant_name, applicant_phone = @applicant_phone WHERE (own_refNo = @Original_own_refNo) AND (SNRF = @Original_SNRF OR @Original_SNRF IS NULL AND SNRF IS NULL) AND (applicant_name = @Original_applicant_name OR @Original_applicant_name IS NULL AND applicant_name IS NULL) AND (applicant_phone = @Original_applicant_phone OR @Original_applicant_phone IS NULL AND applicant_phone IS NULL) AND (apply_on = @Original_apply_on OR @Original_apply_on IS NULL AND apply_on IS NULL) AND (apply_remark = @Original_apply_remark OR @Original_apply_remark IS NULL AND apply_remark IS NULL) AND (apply_status = @Original_apply_status OR @Original_apply_status IS NULL AND apply_status IS NULL) AND (approve_by = @Original_approve_by OR @Original_approve_by IS NULL AND approve_by IS NULL) AND (approve_on = @Original_approve_on OR @Original_approve_on IS NULL AND approve_on IS NULL) AND (approve_remark = @Original_approve_remark OR @Original_approve_remark IS NULL AND approve_remark IS NULL) AND (approve_status = @Original_approve_status OR @Original_approve_status IS NULL AND approve_status IS NULL) AND (consignee = @Original_consignee OR @Original_consignee IS NULL AND consignee IS NULL) AND (destination = @Original_destination OR @Original_destination IS NULL AND destination IS NULL) AND (e_doc = @Original_e_doc OR @Original_e_doc IS NULL AND e_doc IS NULL) AND (from_glex = @Original_from_glex OR @Original_from_glex IS NULL AND from_glex IS NULL) AND (from_id = @Original_from_id OR @Original_from_id IS NULL AND from_id IS NULL) AND (note = @Original_note OR @Original_note IS NULL AND note IS NULL) AND (refNo = @Original_refNo) AND (roc_no = @Original_roc_no OR @Original_roc_no IS NULL AND roc_no IS NULL) AND (sa = @Original_sa) AND (scn_no = @Original_scn_no OR @Original_scn_no IS NULL AND scn_no IS NULL) AND (unstuff_date = @Original_unstuff_date OR @Original_unstuff_date IS NULL AND unstuff_date IS NULL) AND (user_id = @Original_user_id OR @Original_user_id IS NULL AND user_id IS NULL); SELECT own_refNo, refNo, roc_no, from_id, user_id, SNRF, apply_on, apply_status, apply_remark, approve_on, approve_by, approve_status, approve_remark, note, sa, consignee, unstuff_date, scn_no, destination, from_glex, e_doc, applicant_name, applicant_phone FROM Ins_unstuff_hdr WHERE (own_refNo = @own_refNo)";
                // The SET list rewrites every column, including the own_refNo key. The WHERE
                // clause finds the row by its original values. The trailing SELECT uses
                // @own_refNo, the current value, so a header whose own_refNo was changed is still
                // re-read after the update. If the WHERE matches no row, the update affects zero
                // rows and DbDataAdapter.Update raises a DBConcurrencyException unless
                // ContinueUpdateOnError is set.
                cmdUpdHdr.Connection = PortSqlMethod.sqlEGateway.GetConnection;
                // These twenty-three parameters carry the Current row version, both for the SET
                // list and for the trailing SELECT. They repeat the insert parameters as new
                // objects because a SqlParameter can belong to only one SqlCommand's parameter
                // collection at a time.
                this.adUnstuffHdr.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@own_refNo", System.Data.SqlDbType.NVarChar, 20, "own_refNo"));
                this.adUnstuffHdr.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@refNo", System.Data.SqlDbType.NVarChar, 20, "refNo"));
                this.adUnstuffHdr.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@roc_no", System.Data.SqlDbType.NVarChar, 14, "roc_no"));
                this.adUnstuffHdr.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@from_id", System.Data.SqlDbType.NVarChar, 14, "from_id"));
                this.adUnstuffHdr.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@user_id", System.Data.SqlDbType.NVarChar, 14, "user_id"));
                this.adUnstuffHdr.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SNRF", System.Data.SqlDbType.NVarChar, 45, "SNRF"));
                this.adUnstuffHdr.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@apply_on", System.Data.SqlDbType.DateTime, 8, "apply_on"));
                this.adUnstuffHdr.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@apply_status", System.Data.SqlDbType.NVarChar, 1, "apply_status"));
                this.adUnstuffHdr.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@apply_remark", System.Data.SqlDbType.NVarChar, 250, "apply_remark"));
                this.adUnstuffHdr.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@approve_on", System.Data.SqlDbType.DateTime, 8, "approve_on"));
                this.adUnstuffHdr.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@approve_by", System.Data.SqlDbType.NVarChar, 10, "approve_by"));
                this.adUnstuffHdr.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@approve_status", System.Data.SqlDbType.NVarChar, 1, "approve_status"));
                this.adUnstuffHdr.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@approve_remark", System.Data.SqlDbType.NVarChar, 250, "approve_remark"));
                this.adUnstuffHdr.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@note", System.Data.SqlDbType.NVarChar, 250, "note"));
                this.adUnstuffHdr.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sa", System.Data.SqlDbType.NVarChar, 4, "sa"));
                this.adUnstuffHdr.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@consignee", System.Data.SqlDbType.NVarChar, 35, "consignee"));
                this.adUnstuffHdr.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@unstuff_date", System.Data.SqlDbType.DateTime, 4, "unstuff_date"));
                this.adUnstuffHdr.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@scn_no", System.Data.SqlDbType.NVarChar, 4, "scn_no"));
                this.adUnstuffHdr.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@destination", System.Data.SqlDbType.NVarChar, 5, "destination"));
                this.adUnstuffHdr.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@from_glex", System.Data.SqlDbType.Bit, 1, "from_glex"));
                this.adUnstuffHdr.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@e_doc", System.Data.SqlDbType.Bit, 1, "e_doc"));
                this.adUnstuffHdr.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@applicant_name", System.Data.SqlDbType.NVarChar, 50, "applicant_name"));
                this.adUnstuffHdr.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@applicant_phone", System.Data.SqlDbType.NVarChar, 15, "applicant_phone"));
                // Each Original_ parameter reads DataRowVersion.Original, the value the row had
                // when it was loaded or when its changes were last accepted. The WHERE clause
                // therefore finds the database row only if its stored values still equal those.
                // SqlClient binds parameters by name, so the order here, which differs from the
                // SQL text, does not matter.
                this.adUnstuffHdr.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_own_refNo", System.Data.SqlDbType.NVarChar, 20, System.Data.ParameterDirection.Input, false, 0, 0, "own_refNo", System.Data.DataRowVersion.Original, null));
                // The SQL compares SNRF as "SNRF = @Original_SNRF OR @Original_SNRF IS NULL AND
                // SNRF IS NULL". AND binds tighter than OR, and = never matches NULL, so the
                // second branch is what lets a null original match a null column. Example:
                // original null and stored null gives true. Original null and stored 'A' makes
                // both branches false, so zero rows are affected and the update counts as a
                // concurrency failure.
                this.adUnstuffHdr.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_SNRF", System.Data.SqlDbType.NVarChar, 45, System.Data.ParameterDirection.Input, false, 0, 0, "SNRF", System.Data.DataRowVersion.Original, null));
                this.adUnstuffHdr.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_applicant_name", System.Data.SqlDbType.NVarChar, 50, System.Data.ParameterDirection.Input, false, 0, 0, "applicant_name", System.Data.DataRowVersion.Original, null));
                this.adUnstuffHdr.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_applicant_phone", System.Data.SqlDbType.NVarChar, 15, System.Data.ParameterDirection.Input, false, 0, 0, "applicant_phone", System.Data.DataRowVersion.Original, null));
                // DateTime originals are compared with = as well. The value in the DataRow must
                // equal the stored value exactly, which holds when it was read from the column and
                // not altered.
                this.adUnstuffHdr.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_apply_on", System.Data.SqlDbType.DateTime, 8, System.Data.ParameterDirection.Input, false, 0, 0, "apply_on", System.Data.DataRowVersion.Original, null));
                this.adUnstuffHdr.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_apply_remark", System.Data.SqlDbType.NVarChar, 250, System.Data.ParameterDirection.Input, false, 0, 0, "apply_remark", System.Data.DataRowVersion.Original, null));
                this.adUnstuffHdr.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_apply_status", System.Data.SqlDbType.NVarChar, 1, System.Data.ParameterDirection.Input, false, 0, 0, "apply_status", System.Data.DataRowVersion.Original, null));
                this.adUnstuffHdr.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_approve_by", System.Data.SqlDbType.NVarChar, 10, System.Data.ParameterDirection.Input, false, 0, 0, "approve_by", System.Data.DataRowVersion.Original, null));
                this.adUnstuffHdr.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_approve_on", System.Data.SqlDbType.DateTime, 8, System.Data.ParameterDirection.Input, false, 0, 0, "approve_on", System.Data.DataRowVersion.Original, null));
                this.adUnstuffHdr.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_approve_remark", System.Data.SqlDbType.NVarChar, 250, System.Data.ParameterDirection.Input, false, 0, 0, "approve_remark", System.Data.DataRowVersion.Original, null));
                this.adUnstuffHdr.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_approve_status", System.Data.SqlDbType.NVarChar, 1, System.Data.ParameterDirection.Input, false, 0, 0, "approve_status", System.Data.DataRowVersion.Original, null));
                this.adUnstuffHdr.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_consignee", System.Data.SqlDbType.NVarChar, 35, System.Data.ParameterDirection.Input, false, 0, 0, "consignee", System.Data.DataRowVersion.Original, null));
                this.adUnstuffHdr.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_destination", System.Data.SqlDbType.NVarChar, 5, System.Data.ParameterDirection.Input, false, 0, 0, "destination", System.Data.DataRowVersion.Original, null));
                // Bit originals use the same NULL-aware pattern. For example, a flag stored as
                // null and read as DBNull still matches, while a flag someone else changed from 0
                // to 1 does not.
                this.adUnstuffHdr.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_e_doc", System.Data.SqlDbType.Bit, 1, System.Data.ParameterDirection.Input, false, 0, 0, "e_doc", System.Data.DataRowVersion.Original, null));
                this.adUnstuffHdr.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_from_glex", System.Data.SqlDbType.Bit, 1, System.Data.ParameterDirection.Input, false, 0, 0, "from_glex", System.Data.DataRowVersion.Original, null));
                this.adUnstuffHdr.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_from_id", System.Data.SqlDbType.NVarChar, 14, System.Data.ParameterDirection.Input, false, 0, 0, "from_id", System.Data.DataRowVersion.Original, null));
                this.adUnstuffHdr.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_note", System.Data.SqlDbType.NVarChar, 250, System.Data.ParameterDirection.Input, false, 0, 0, "note", System.Data.DataRowVersion.Original, null));
                // refNo, like own_refNo and sa, is compared with plain equality and has no NULL
                // branch. A row whose original refNo is DBNull therefore matches nothing, and its
                // update or delete affects zero rows.
                this.adUnstuffHdr.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_refNo", System.Data.SqlDbType.NVarChar, 20, System.Data.ParameterDirection.Input, false, 0, 0, "refNo", System.Data.DataRowVersion.Original, null));
                this.adUnstuffHdr.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_roc_no", System.Data.SqlDbType.NVarChar, 14, System.Data.ParameterDirection.Input, false, 0, 0, "roc_no", System.Data.DataRowVersion.Original, null));
                this.adUnstuffHdr.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_sa", System.Data.SqlDbType.NVarChar, 4, System.Data.ParameterDirection.Input, false, 0, 0, "sa", System.Data.DataRowVersion.Original, null));
                this.adUnstuffHdr.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_scn_no", System.Data.SqlDbType.NVarChar, 4, System.Data.ParameterDirection.Input, false, 0, 0, "scn_no", System.Data.DataRowVersion.Original, null));
                this.adUnstuffHdr.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_unstuff_date", System.Data.SqlDbType.DateTime, 4, System.Data.ParameterDirection.Input, false, 0, 0, "unstuff_date", System.Data.DataRowVersion.Original, null));
                // This is the last of the twenty-three Original_ parameters, one for each column
                // named in the WHERE clause. A column added to the SQL needs both a current and an
                // Original_ parameter here, or SqlClient reports an undeclared variable when the
                // command runs.
                this.adUnstuffHdr.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_user_id", System.Data.SqlDbType.NVarChar, 14, System.Data.ParameterDirection.Input, false, 0, 0, "user_id", System.Data.DataRowVersion.Original, null));

                // cmdDelHdr
                cmdDelHdr.CommandText = "DELETE FROM Ins_unstuff_hdr WHERE (own_refNo = @Original_own_refNo) AND (SNRF = @Original_SNRF OR @Original_SNRF IS NULL AND SNRF IS NULL) AND (applicant_name = @Original_applicant_name OR @Original_applicant_name IS NULL AND applicant_name IS NULL) AND (applicant_phone = @Original_applicant_phone OR @Original_applicant_phone IS NULL AND applicant_phone IS NULL) AND (apply_on = @Original_apply_on OR @Original_apply_on IS NULL AND apply_on IS NULL) AND (apply_remark = @Original_apply_remark OR @Original_apply_remark IS NULL AND apply_remark IS NULL) AND (apply_status = @Original_apply_status OR @Original_apply_status IS NULL AND apply_status IS NULL) AND (approve_by = @Original_approve_by OR @Original_approve_by IS NULL AND approve_by IS NULL) AND (approve_on = @Original_approve_on OR @Original_approve_on IS NULL AND approve_on IS NULL) AND (approve_remark = @Original_approve_remark OR @Original_approve_remark IS NULL AND approve_remark IS NULL) AND (approve_status = @Original_approve_status OR @Original_approve_status IS NULL AND approve_status IS NULL) AND (consignee = @Original_consignee OR @Original_consignee IS NULL AND consignee IS NULL) AND (destination = @Original_destination OR @Original_destination IS NULL AND destination IS NULL) AND (e_doc = @Original_e_doc OR @Original_e_doc IS NULL AND e_doc IS NULL) AND (from_glex = @Original_from_glex OR @Original_from_glex IS NULL AND from_glex IS NULL) AND (from_id = @Original_from_id OR @Original_from_id IS NULL AND from_id IS NULL) AND (note = @Original_note OR @Original_note IS NULL AND note IS NULL) AND (refNo = @Original_refNo) AND (roc_no = @Original_roc_no OR @Original_roc_no IS NULL AND roc_no IS NULL) AND (sa = @Original_sa) AND (scn_no = @Original_scn_no OR @Original_scn_no IS NULL AND scn_no IS NULL) AND (unstuff_date = @Original_unstuff_date OR @Original_unstuff_date IS NULL AND unstuff_date IS NULL) AND (user_id = @Original_user_id OR @Original_user_id IS NULL AND user_id IS NULL)";
                // The delete uses the same WHERE clause as the update and has no trailing SELECT,
                // because no row is left to re-read. A header changed or removed in the database
                // since it was read deletes nothing, and Update reports a concurrency violation
                // instead of removing the newer row.
                cmdDelHdr.Connection = PortSqlMethod.sqlEGateway.GetConnection;
                // Only Original_ parameters appear here because a Deleted DataRow keeps only its
                // Original version. Each one is a new object built like its update counterpart, so
                // the delete command has its own collection.
                this.adUnstuffHdr.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_own_refNo", System.Data.SqlDbType.NVarChar, 20, System.Data.ParameterDirection.Input, false, 0, 0, "own_refNo", System.Data.DataRowVersion.Original, null));
                this.adUnstuffHdr.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_SNRF", System.Data.SqlDbType.NVarChar, 45, System.Data.ParameterDirection.Input, false, 0, 0, "SNRF", System.Data.DataRowVersion.Original, null));
                this.adUnstuffHdr.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_applicant_name", System.Data.SqlDbType.NVarChar, 50, System.Data.ParameterDirection.Input, false, 0, 0, "applicant_name", System.Data.DataRowVersion.Original, null));
                this.adUnstuffHdr.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_applicant_phone", System.Data.SqlDbType.NVarChar, 15, System.Data.ParameterDirection.Input, false, 0, 0, "applicant_phone", System.Data.DataRowVersion.Original, null));
                this.adUnstuffHdr.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_apply_on", System.Data.SqlDbType.DateTime, 8, System.Data.ParameterDirection.Input, false, 0, 0, "apply_on", System.Data.DataRowVersion.Original, null));
                this.adUnstuffHdr.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_apply_remark", System.Data.SqlDbType.NVarChar, 250, System.Data.ParameterDirection.Input, false, 0, 0, "apply_remark", System.Data.DataRowVersion.Original, null));
                this.adUnstuffHdr.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_apply_status", System.Data.SqlDbType.NVarChar, 1, System.Data.ParameterDirection.Input, false, 0, 0, "apply_status", System.Data.DataRowVersion.Original, null));
                this.adUnstuffHdr.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_approve_by", System.Data.SqlDbType.NVarChar, 10, System.Data.ParameterDirection.Input, false, 0, 0, "approve_by", System.Data.DataRowVersion.Original, null));
                this.adUnstuffHdr.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_approve_on", System.Data.SqlDbType.DateTime, 8, System.Data.ParameterDirection.Input, false, 0, 0, "approve_on", System.Data.DataRowVersion.Original, null));
                this.adUnstuffHdr.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_approve_remark", System.Data.SqlDbType.NVarChar, 250, System.Data.ParameterDirection.Input, false, 0, 0, "approve_remark", System.Data.DataRowVersion.Original, null));
                this.adUnstuffHdr.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_approve_status", System.Data.SqlDbType.NVarChar, 1, System.Data.ParameterDirection.Input, false, 0, 0, "approve_status", System.Data.DataRowVersion.Original, null));
                this.adUnstuffHdr.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_consignee", System.Data.SqlDbType.NVarChar, 35, System.Data.ParameterDirection.Input, false, 0, 0, "consignee", System.Data.DataRowVersion.Original, null));
                this.adUnstuffHdr.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_destination", System.Data.SqlDbType.NVarChar, 5, System.Data.ParameterDirection.Input, false, 0, 0, "destination", System.Data.DataRowVersion.Original, null));
                this.adUnstuffHdr.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_e_doc", System.Data.SqlDbType.Bit, 1, System.Data.ParameterDirection.Input, false, 0, 0, "e_doc", System.Data.DataRowVersion.Original, null));
                this.adUnstuffHdr.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_from_glex", System.Data.SqlDbType.Bit, 1, System.Data.ParameterDirection.Input, false, 0, 0, "from_glex", System.Data.DataRowVersion.Original, null));
                this.adUnstuffHdr.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_from_id", System.Data.SqlDbType.NVarChar, 14, System.Data.ParameterDirection.Input, false, 0, 0, "from_id", System.Data.DataRowVersion.Original, null));
                this.adUnstuffHdr.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_note", System.Data.SqlDbType.NVarChar, 250, System.Data.ParameterDirection.Input, false, 0, 0, "note", System.Data.DataRowVersion.Original, null));
                this.adUnstuffHdr.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_refNo", System.Data.SqlDbType.NVarChar, 20, System.Data.ParameterDirection.Input, false, 0, 0, "refNo", System.Data.DataRowVersion.Original, null));
                this.adUnstuffHdr.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_roc_no", System.Data.SqlDbType.NVarChar, 14, System.Data.ParameterDirection.Input, false, 0, 0, "roc_no", System.Data.DataRowVersion.Original, null));
                this.adUnstuffHdr.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_sa", System.Data.SqlDbType.NVarChar, 4, System.Data.ParameterDirection.Input, false, 0, 0, "sa", System.Data.DataRowVersion.Original, null));
                this.adUnstuffHdr.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_scn_no", System.Data.SqlDbType.NVarChar, 4, System.Data.ParameterDirection.Input, false, 0, 0, "scn_no", System.Data.DataRowVersion.Original, null));
                // unstuff_date is one of the columns matched with the NULL-aware pattern, so a
                // header saved without an unstuff date can still be deleted.
                this.adUnstuffHdr.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_unstuff_date", System.Data.SqlDbType.DateTime, 4, System.Data.ParameterDirection.Input, false, 0, 0, "unstuff_date", System.Data.DataRowVersion.Original, null));
                // This is the last header parameter; after it, adUnstuffHdr has a complete insert,
                // update and delete command set.
                this.adUnstuffHdr.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_user_id", System.Data.SqlDbType.NVarChar, 14, System.Data.ParameterDirection.Input, false, 0, 0, "user_id", System.Data.DataRowVersion.Original, null));

                // adUnstuffItm
                System.Data.SqlClient.SqlCommand cmdInsItm = new System.Data.SqlClient.SqlCommand();
                System.Data.SqlClient.SqlCommand cmdUpdItm = new System.Data.SqlClient.SqlCommand();
                System.Data.SqlClient.SqlCommand cmdDelItm = new System.Data.SqlClient.SqlCommand();
                // The item adapter repeats the header setup against Ins_unstuff_itm, with its own
                // three command objects and parameter collections.
                this.adUnstuffItm.InsertCommand = cmdInsItm;
                this.adUnstuffItm.UpdateCommand = cmdUpdItm;
                this.adUnstuffItm.DeleteCommand = cmdDelItm;
                // A new DataTableMapping is created for this adapter even though the source name
                // "Table" is the same, because each adapter holds its own mapping collection.
                System.Data.Common.DataTableMappingCollection adTbMap2 = adUnstuffItm.TableMappings;
                // On this adapter, "Table" resolves to the DataSet table Ins_unstuff_itm. Header
                // rows and item rows are therefore saved by separate Update calls on the two
                // adapters, each reading its own DataSet table.
                adTbMap2.AddRange(new System.Data.Common.DataTableMapping[] {
                    new System.Data.Common.DataTableMapping("Table", "Ins_unstuff_itm", new System.Data.Common.DataColumnMapping[] {
                        new System.Data.Common.DataColumnMapping("own_refNo", "own_refNo"),
                        new System.Data.Common.DataColumnMapping("cargo_itm", "cargo_itm"),
                        new System.Data.Common.DataColumnMapping("cargo_mark", "cargo_mark"),
                        new System.Data.Common.DataColumnMapping("cargo_type", "cargo_type"),
                        new System.Data.Common.DataColumnMapping("cargo_desc", "cargo_desc"),
                        new System.Data.Common.DataColumnMapping("ton", "ton"),
                        new System.Data.Common.DataColumnMapping("m3", "m3"),
                        new System.Data.Common.DataColumnMapping("pl_no", "pl_no"),
                        new System.Data.Common.DataColumnMapping("cont_no", "cont_no"),
                        new System.Data.Common.DataColumnMapping("cont_size", "cont_size"),
                        new System.Data.Common.DataColumnMapping("cont_remark", "cont_remark"),
                        new System.Data.Common.DataColumnMapping("package_qty", "package_qty"),
                        new System.Data.Common.DataColumnMapping("package_unit", "package_unit")
                    })});
                // cmdInsItm
                cmdInsItm.CommandText = "INSERT INTO Ins_unstuff_itm(own_refNo, cargo_itm, cargo_mark, cargo_type, cargo_desc, ton, m3, pl_no, cont_no, cont_size, cont_remark, package_qty, package_unit) VALUES (@own_refNo, @cargo_itm, @cargo_mark, @cargo_type, @cargo_desc, @ton, @m3, @pl_no, @cont_no, @cont_size, @cont_remark, @package_qty, @package_unit); SELECT own_refNo, cargo_itm, cargo_mark, cargo_type, cargo_desc, ton, m3, pl_no, cont_no, cont_size, cont_remark, package_qty, package_unit FROM Ins_unstuff_itm WHERE (cargo_itm = @cargo_itm) AND (own_refNo = @own_refNo)";
                // Item rows are identified by own_refNo together with cargo_itm, and the re-read
                // after an insert uses both. Example: under own_refNo R1, after item 2 is
                // inserted, the SELECT matches only own_refNo R1 with cargo_itm 2, so items
                // sharing an own_refNo need distinct cargo_itm numbers for the re-read to return
                // one row.
                cmdInsItm.Connection = PortSqlMethod.sqlEGateway.GetConnection;
                // own_refNo has the same 20-character length as in the header adapter.
                this.adUnstuffItm.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@own_refNo", System.Data.SqlDbType.NVarChar, 20, "own_refNo"));
                // cargo_itm is sent as a SQL int, so the DataRow value must fit in a 32-bit
                // integer. It is the only integer column in either table set up here.
                this.adUnstuffItm.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@cargo_itm", System.Data.SqlDbType.Int, 4, "cargo_itm"));
                this.adUnstuffItm.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@cargo_mark", System.Data.SqlDbType.NVarChar, 70, "cargo_mark"));
                this.adUnstuffItm.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@cargo_type", System.Data.SqlDbType.NVarChar, 20, "cargo_type"));
                this.adUnstuffItm.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@cargo_desc", System.Data.SqlDbType.NVarChar, 50, "cargo_desc"));
                // ton, m3 and package_qty are sent as SQL float, the 8-byte double type, so the
                // DataRow should hold double values for them.
                this.adUnstuffItm.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ton", System.Data.SqlDbType.Float, 8, "ton"));
                this.adUnstuffItm.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@m3", System.Data.SqlDbType.Float, 8, "m3"));
                this.adUnstuffItm.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@pl_no", System.Data.SqlDbType.NVarChar, 20, "pl_no"));
                this.adUnstuffItm.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@cont_no", System.Data.SqlDbType.NVarChar, 35, "cont_no"));
                // cont_size and package_unit are limited to 3 characters each, the shortest text
                // parameters in the item table.
                this.adUnstuffItm.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@cont_size", System.Data.SqlDbType.NVarChar, 3, "cont_size"));
                this.adUnstuffItm.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@cont_remark", System.Data.SqlDbType.NVarChar, 50, "cont_remark"));
                this.adUnstuffItm.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@package_qty", System.Data.SqlDbType.Float, 8, "package_qty"));
                // This is the last insert parameter, completing the thirteen columns named in the
                // insert and its re-read.
                this.adUnstuffItm.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@package_unit", System.Data.SqlDbType.NVarChar, 3, "package_unit"));
                // cmdUpdItm
                cmdUpdItm.CommandText = "UPDATE Ins_unstuff_itm SET own_refNo = @own_refNo, cargo_itm = @cargo_itm, cargo_mark = @cargo_mark, cargo_type = @cargo_type, cargo_desc = @cargo_desc, ton = @ton, m3 = @m3, pl_no = @pl_no, cont_no = @cont_no, cont_size = @cont_size, cont_remark = @cont_remark, package_qty = @package_qty, package_unit = @package_unit WHERE (cargo_itm = @Original_cargo_itm) AND (own_refNo = @Original_own_refNo) AND (cargo_desc = @Original_cargo_desc OR @Original_cargo_desc IS NULL AND cargo_desc IS NULL) AND (cargo_mark = @Original_cargo_mark OR @Original_cargo_mark IS NULL AND cargo_mark IS NULL) AND (cargo_type = @Original_cargo_type OR @Original_cargo_type IS NULL AND cargo_type IS NULL) AND (cont_no = @Original_cont_no OR @Original_cont_no IS NULL AND cont_no IS NULL) AND (cont_remark = @Original_cont_remark OR @Original_cont_remark IS NULL AND cont_remark IS NULL) AND (cont_size = @Original_cont_size OR @Original_cont_size IS NULL AND cont_size IS NULL) AND (m3 = @Original_m3 OR @Original_m3 IS NULL AND m3 IS NULL) AND (package_qty = @Original_package_qty OR @Original_package_qty IS NULL AND package_qty IS NULL) AND (package_unit = @Original_package_unit OR @Original_package_unit IS NULL AND package_unit IS NULL) AND (pl_no = @Original_pl_no OR @Original_pl_no IS NULL AND pl_no IS NULL) AND (ton = @Original_ton OR @Original_ton IS NULL AND ton IS NULL); SELECT own_refNo, cargo_itm, cargo_mark, cargo_type, cargo_desc, ton, m3, pl_no, cont_no, cont_size, cont_remark, package_qty, package_unit FROM Ins_unstuff_itm WHERE (cargo_itm = @cargo_itm) AND (own_refNo = @own_refNo)";
                // The WHERE clause matches on the original cargo_itm and own_refNo and on every
                // other original column through the NULL-aware pattern. SET writes both key
                // columns, and the trailing SELECT uses their current values. Renumbering an item
                // or moving it to another own_refNo still re-reads the updated row.
                cmdUpdItm.Connection = PortSqlMethod.sqlEGateway.GetConnection;
                // These thirteen Current-version parameters feed the SET list and the key lookup
                // in the trailing SELECT.
                this.adUnstuffItm.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@own_refNo", System.Data.SqlDbType.NVarChar, 20, "own_refNo"));
                this.adUnstuffItm.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@cargo_itm", System.Data.SqlDbType.Int, 4, "cargo_itm"));
                this.adUnstuffItm.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@cargo_mark", System.Data.SqlDbType.NVarChar, 70, "cargo_mark"));
                this.adUnstuffItm.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@cargo_type", System.Data.SqlDbType.NVarChar, 20, "cargo_type"));
                this.adUnstuffItm.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@cargo_desc", System.Data.SqlDbType.NVarChar, 50, "cargo_desc"));
                this.adUnstuffItm.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ton", System.Data.SqlDbType.Float, 8, "ton"));
                this.adUnstuffItm.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@m3", System.Data.SqlDbType.Float, 8, "m3"));
                this.adUnstuffItm.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@pl_no", System.Data.SqlDbType.NVarChar, 20, "pl_no"));
                this.adUnstuffItm.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@cont_no", System.Data.SqlDbType.NVarChar, 35, "cont_no"));
                this.adUnstuffItm.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@cont_size", System.Data.SqlDbType.NVarChar, 3, "cont_size"));
                this.adUnstuffItm.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@cont_remark", System.Data.SqlDbType.NVarChar, 50, "cont_remark"));
                this.adUnstuffItm.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@package_qty", System.Data.SqlDbType.Float, 8, "package_qty"));
                this.adUnstuffItm.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@package_unit", System.Data.SqlDbType.NVarChar, 3, "package_unit"));
                // The two key columns come first in the WHERE clause and are compared with plain
                // equality. An item whose original cargo_itm or own_refNo is DBNull never matches
                // a row.
                this.adUnstuffItm.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_cargo_itm", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, 0, 0, "cargo_itm", System.Data.DataRowVersion.Original, null));
                this.adUnstuffItm.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_own_refNo", System.Data.SqlDbType.NVarChar, 20, System.Data.ParameterDirection.Input, false, 0, 0, "own_refNo", System.Data.DataRowVersion.Original, null));
                // The remaining eleven Original_ parameters cover every non-key column, so any
                // change made to an item in the database after it was read makes the update affect
                // zero rows.
                this.adUnstuffItm.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_cargo_desc", System.Data.SqlDbType.NVarChar, 50, System.Data.ParameterDirection.Input, false, 0, 0, "cargo_desc", System.Data.DataRowVersion.Original, null));
                this.adUnstuffItm.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_cargo_mark", System.Data.SqlDbType.NVarChar, 70, System.Data.ParameterDirection.Input, false, 0, 0, "cargo_mark", System.Data.DataRowVersion.Original, null));
                this.adUnstuffItm.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_cargo_type", System.Data.SqlDbType.NVarChar, 20, System.Data.ParameterDirection.Input, false, 0, 0, "cargo_type", System.Data.DataRowVersion.Original, null));
                this.adUnstuffItm.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_cont_no", System.Data.SqlDbType.NVarChar, 35, System.Data.ParameterDirection.Input, false, 0, 0, "cont_no", System.Data.DataRowVersion.Original, null));
                this.adUnstuffItm.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_cont_remark", System.Data.SqlDbType.NVarChar, 50, System.Data.ParameterDirection.Input, false, 0, 0, "cont_remark", System.Data.DataRowVersion.Original, null));
                this.adUnstuffItm.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_cont_size", System.Data.SqlDbType.NVarChar, 3, System.Data.ParameterDirection.Input, false, 0, 0, "cont_size", System.Data.DataRowVersion.Original, null));
                // Float originals are compared with = like the other columns, and a null stored
                // value is matched through the IS NULL branch.
                this.adUnstuffItm.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_m3", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, 0, 0, "m3", System.Data.DataRowVersion.Original, null));
                this.adUnstuffItm.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_package_qty", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, 0, 0, "package_qty", System.Data.DataRowVersion.Original, null));
                this.adUnstuffItm.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_package_unit", System.Data.SqlDbType.NVarChar, 3, System.Data.ParameterDirection.Input, false, 0, 0, "package_unit", System.Data.DataRowVersion.Original, null));
                this.adUnstuffItm.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_pl_no", System.Data.SqlDbType.NVarChar, 20, System.Data.ParameterDirection.Input, false, 0, 0, "pl_no", System.Data.DataRowVersion.Original, null));
                // This is the last item update parameter; together with the others it fills every
                // @Original_ placeholder in the update SQL.
                this.adUnstuffItm.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_ton", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, 0, 0, "ton", System.Data.DataRowVersion.Original, null));
                // cmdDelItm
                cmdDelItm.CommandText = "DELETE FROM Ins_unstuff_itm WHERE (cargo_itm = @Original_cargo_itm) AND (own_refNo = @Original_own_refNo) AND (cargo_desc = @Original_cargo_desc OR @Original_cargo_desc IS NULL AND cargo_desc IS NULL) AND (cargo_mark = @Original_cargo_mark OR @Original_cargo_mark IS NULL AND cargo_mark IS NULL) AND (cargo_type = @Original_cargo_type OR @Original_cargo_type IS NULL AND cargo_type IS NULL) AND (cont_no = @Original_cont_no OR @Original_cont_no IS NULL AND cont_no IS NULL) AND (cont_remark = @Original_cont_remark OR @Original_cont_remark IS NULL AND cont_remark IS NULL) AND (cont_size = @Original_cont_size OR @Original_cont_size IS NULL AND cont_size IS NULL) AND (m3 = @Original_m3 OR @Original_m3 IS NULL AND m3 IS NULL) AND (package_qty = @Original_package_qty OR @Original_package_qty IS NULL AND package_qty IS NULL) AND (package_unit = @Original_package_unit OR @Original_package_unit IS NULL AND package_unit IS NULL) AND (pl_no = @Original_pl_no OR @Original_pl_no IS NULL AND pl_no IS NULL) AND (ton = @Original_ton OR @Original_ton IS NULL AND ton IS NULL)";
                // The item delete uses the same WHERE clause as the item update and has no SELECT.
                // If the row was changed or removed since it was read, Update raises a concurrency
                // violation instead of deleting.
                cmdDelItm.Connection = PortSqlMethod.sqlEGateway.GetConnection;
                // As with the header delete, only Original_ parameters are needed because a
                // Deleted item row has no Current version.
                this.adUnstuffItm.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_cargo_itm", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, 0, 0, "cargo_itm", System.Data.DataRowVersion.Original, null));
                this.adUnstuffItm.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_own_refNo", System.Data.SqlDbType.NVarChar, 20, System.Data.ParameterDirection.Input, false, 0, 0, "own_refNo", System.Data.DataRowVersion.Original, null));
                this.adUnstuffItm.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_cargo_desc", System.Data.SqlDbType.NVarChar, 50, System.Data.ParameterDirection.Input, false, 0, 0, "cargo_desc", System.Data.DataRowVersion.Original, null));
                this.adUnstuffItm.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_cargo_mark", System.Data.SqlDbType.NVarChar, 70, System.Data.ParameterDirection.Input, false, 0, 0, "cargo_mark", System.Data.DataRowVersion.Original, null));
                this.adUnstuffItm.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_cargo_type", System.Data.SqlDbType.NVarChar, 20, System.Data.ParameterDirection.Input, false, 0, 0, "cargo_type", System.Data.DataRowVersion.Original, null));
                this.adUnstuffItm.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_cont_no", System.Data.SqlDbType.NVarChar, 35, System.Data.ParameterDirection.Input, false, 0, 0, "cont_no", System.Data.DataRowVersion.Original, null));
                this.adUnstuffItm.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_cont_remark", System.Data.SqlDbType.NVarChar, 50, System.Data.ParameterDirection.Input, false, 0, 0, "cont_remark", System.Data.DataRowVersion.Original, null));
                this.adUnstuffItm.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_cont_size", System.Data.SqlDbType.NVarChar, 3, System.Data.ParameterDirection.Input, false, 0, 0, "cont_size", System.Data.DataRowVersion.Original, null));
                this.adUnstuffItm.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_m3", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, 0, 0, "m3", System.Data.DataRowVersion.Original, null));
                this.adUnstuffItm.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_package_qty", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, 0, 0, "package_qty", System.Data.DataRowVersion.Original, null));
                this.adUnstuffItm.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_package_unit", System.Data.SqlDbType.NVarChar, 3, System.Data.ParameterDirection.Input, false, 0, 0, "package_unit", System.Data.DataRowVersion.Original, null));
                this.adUnstuffItm.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_pl_no", System.Data.SqlDbType.NVarChar, 20, System.Data.ParameterDirection.Input, false, 0, 0, "pl_no", System.Data.DataRowVersion.Original, null));
                // This is the last parameter of the whole setup; after it both adapters have all
                // three commands.
                this.adUnstuffItm.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_ton", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, 0, 0, "ton", System.Data.DataRowVersion.Original, null));
                // Reached only after both adapters are fully built, so true means either one can
                // be passed a DataSet for Update.
                isSuccess = true;
            } catch(System.Exception e) {
                // Joins the name of the method that threw, the exception's source and its message,
                // separated by newline characters, and overwrites any earlier errMsg text. On
                // success errMsg is not touched, so it may still hold text from an earlier
                // failure.
                errMsg = e.TargetSite.Name + "\n" + e.Source + "\n" + e.Message;
            }
            // On false, the fields may hold partly configured adapters, so the caller should not
            // call Update on them before a later call returns true.
            return isSuccess;
        }
    }
}
