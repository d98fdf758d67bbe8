namespace ra.port.eGatewayLib
{
	using System.Data.SqlClient;
	using System.Data;

	public partial class eGatewayAdapter
	{
        
        #region Method

        /// <summary>
        /// Builds the seven adapters that write a container inspection application. There is a
        /// header in apply_cont_inspect_hdr, container rows in apply_cont_inspect_itm, and five
        /// detail tables (open, pretrip, fumigate, transfer, weight), all linked by own_refNo. Only
        /// Insert, Update and Delete commands are set; this method builds no SelectCommand. Calling
        /// it again replaces every adapter and command with new instances.
        /// </summary>
        public void SetContInspectAd() {
            // All seven adapters are created first, because the regions below set properties on
            // them and need the instances to exist.
            this.adContInspectHdr = new System.Data.SqlClient.SqlDataAdapter();
            this.adContInspectItm = new System.Data.SqlClient.SqlDataAdapter();
            this.adContInspectOpen = new System.Data.SqlClient.SqlDataAdapter();
            this.adContInspectPretrip = new System.Data.SqlClient.SqlDataAdapter();
            this.adContInspectFumigation = new System.Data.SqlClient.SqlDataAdapter();
            this.adContInspectTransfer = new System.Data.SqlClient.SqlDataAdapter();
            this.adContInspectWeight = new System.Data.SqlClient.SqlDataAdapter();

            #region ApplyContInspectHdr

            // 
            // adContInspectHdr
            // 
            this.adContInspectHdr.DeleteCommand = new System.Data.SqlClient.SqlCommand();
            this.adContInspectHdr.InsertCommand = new System.Data.SqlClient.SqlCommand();
            this.adContInspectHdr.UpdateCommand = new System.Data.SqlClient.SqlCommand();
            // Update(DataSet) looks up the source table "Table" through this mapping, so the
            // DataTable to be written must be named exactly apply_cont_inspect_hdr. The column
            // mappings are one-to-one by name, so the DataTable columns carry the database column
            // names.
            this.adContInspectHdr.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
            new System.Data.Common.DataTableMapping("Table", "apply_cont_inspect_hdr", new System.Data.Common.DataColumnMapping[] {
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
                        new System.Data.Common.DataColumnMapping("scn", "scn"),
                        new System.Data.Common.DataColumnMapping("req_type", "req_type"),
                        new System.Data.Common.DataColumnMapping("reason", "reason"),
                        new System.Data.Common.DataColumnMapping("applicant_co", "applicant_co"),
                        new System.Data.Common.DataColumnMapping("applicant_name", "applicant_name"),
                        new System.Data.Common.DataColumnMapping("applicant_phone", "applicant_phone"),
                        new System.Data.Common.DataColumnMapping("from_glex", "from_glex"),
                        new System.Data.Common.DataColumnMapping("SNRF", "SNRF"),
                        new System.Data.Common.DataColumnMapping("from_id", "from_id"),
                        new System.Data.Common.DataColumnMapping("e_doc", "e_doc")})});


            // 
            // adContInspectHdr.InsertCommand
            // 
            this.adContInspectHdr.InsertCommand.CommandText = @"INSERT INTO apply_cont_inspect_hdr(own_refNo, roc_no, user_id, refNo, 
                                                                        apply_on, apply_status, apply_remark, approve_by, approve_on, 
                                                                        approve_status, approve_remark, note, sa, scn, req_type, 
                                                                        reason, applicant_co, applicant_name, applicant_phone, 
                                                                        from_glex, SNRF, from_id, e_doc) 
                                                VALUES (@own_refNo, @roc_no, @user_id, @refNo, 
                                                        @apply_on, @apply_status, @apply_remark, @approve_by, @approve_on, 
                                                        @approve_status, @approve_remark, @note, @sa, @scn, @req_type, 
                                                        @reason, @applicant_co, @applicant_name, @applicant_phone,
                                                        @from_glex, @SNRF, @from_id, @e_doc)";
            // Each command takes the connection returned by
            // PortSqlMethod.sqlEGateway.GetConnection when this method runs. DataAdapter.Update
            // opens a closed connection for the call and closes it again afterwards; it leaves an
            // already open connection open.
            this.adContInspectHdr.InsertCommand.Connection = PortSqlMethod.sqlEGateway.GetConnection;
            // Each parameter is bound by source column: at Update time its value comes from that
            // column of the row being written, in its current version. SqlClient binds parameters
            // by name, so their order need not follow the column list in the SQL. NVarChar sizes
            // are in characters. The size given for DateTime, Int and Bit is ignored, since those
            // types have a fixed length.
            this.adContInspectHdr.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@own_refNo", System.Data.SqlDbType.NVarChar, 20, "own_refNo"));
            this.adContInspectHdr.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@roc_no", System.Data.SqlDbType.NVarChar, 14, "roc_no"));
            this.adContInspectHdr.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@user_id", System.Data.SqlDbType.NVarChar, 14, "user_id"));
            this.adContInspectHdr.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@refNo", System.Data.SqlDbType.NVarChar, 20, "refNo"));
            this.adContInspectHdr.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@apply_on", System.Data.SqlDbType.DateTime, 8, "apply_on"));
            this.adContInspectHdr.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@apply_status", System.Data.SqlDbType.NVarChar, 1, "apply_status"));
            this.adContInspectHdr.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@apply_remark", System.Data.SqlDbType.NVarChar, 250, "apply_remark"));
            this.adContInspectHdr.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@approve_by", System.Data.SqlDbType.NVarChar, 10, "approve_by"));
            this.adContInspectHdr.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@approve_on", System.Data.SqlDbType.DateTime, 8, "approve_on"));
            this.adContInspectHdr.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@approve_status", System.Data.SqlDbType.NVarChar, 1, "approve_status"));
            this.adContInspectHdr.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@approve_remark", System.Data.SqlDbType.NVarChar, 250, "approve_remark"));
            this.adContInspectHdr.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@note", System.Data.SqlDbType.NVarChar, 250, "note"));
            this.adContInspectHdr.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sa", System.Data.SqlDbType.NVarChar, 4, "sa"));
            this.adContInspectHdr.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@scn", System.Data.SqlDbType.NVarChar, 4, "scn"));
            this.adContInspectHdr.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@req_type", System.Data.SqlDbType.NVarChar, 2, "req_type"));
            this.adContInspectHdr.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@reason", System.Data.SqlDbType.NVarChar, 250, "reason"));
            this.adContInspectHdr.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@applicant_co", System.Data.SqlDbType.NVarChar, 35, "applicant_co"));
            this.adContInspectHdr.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@applicant_name", System.Data.SqlDbType.NVarChar, 50, "applicant_name"));
            this.adContInspectHdr.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@applicant_phone", System.Data.SqlDbType.NVarChar, 15, "applicant_phone"));
            this.adContInspectHdr.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@from_glex", System.Data.SqlDbType.Bit, 1, "from_glex"));
            this.adContInspectHdr.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SNRF", System.Data.SqlDbType.NVarChar, 45, "SNRF"));
            this.adContInspectHdr.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@from_id", System.Data.SqlDbType.NVarChar, 14, "from_id"));
            this.adContInspectHdr.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@e_doc", System.Data.SqlDbType.Bit, 1, "e_doc"));
            // 
            // adContInspectHdr.UpdateCommand
            // 
            this.adContInspectHdr.UpdateCommand.CommandText = @"UPDATE apply_cont_inspect_hdr SET own_refNo = @own_refNo, roc_no = @roc_no, user_id = @user_id, refNo = @refNo , 
                                                                    apply_on = @apply_on, apply_status = @apply_status, apply_remark = @apply_remark, approve_by = @approve_by, approve_on = @approve_on , 
                                                                    approve_status = @approve_status, approve_remark = @approve_remark, note = @note, sa = @sa, scn=@scn, req_type = @req_type, 
                                                                    reason = @reason, applicant_co = @applicant_co, applicant_name = @applicant_name, applicant_phone = @applicant_phone, 
                                                                    from_glex = @from_glex, SNRF = @SNRF, from_id = @from_id,e_doc = @e_doc 
                                                                    WHERE (own_refNo = @own_refNo) ";
            // The header is found by the current own_refNo alone, with no check on original
            // values, so the last write wins. If own_refNo was changed in the row, the update
            // looks for the new value. When no row matches, DataAdapter.Update treats zero
            // affected rows as a DBConcurrencyException.
            this.adContInspectHdr.UpdateCommand.Connection = PortSqlMethod.sqlEGateway.GetConnection;
            this.adContInspectHdr.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@own_refNo", System.Data.SqlDbType.NVarChar, 20, "own_refNo"));
            this.adContInspectHdr.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@roc_no", System.Data.SqlDbType.NVarChar, 14, "roc_no"));
            this.adContInspectHdr.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@user_id", System.Data.SqlDbType.NVarChar, 14, "user_id"));
            this.adContInspectHdr.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@refNo", System.Data.SqlDbType.NVarChar, 20, "refNo"));
            this.adContInspectHdr.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@apply_on", System.Data.SqlDbType.DateTime, 8, "apply_on"));
            this.adContInspectHdr.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@apply_status", System.Data.SqlDbType.NVarChar, 1, "apply_status"));
            this.adContInspectHdr.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@apply_remark", System.Data.SqlDbType.NVarChar, 250, "apply_remark"));
            this.adContInspectHdr.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@approve_by", System.Data.SqlDbType.NVarChar, 10, "approve_by"));
            this.adContInspectHdr.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@approve_on", System.Data.SqlDbType.DateTime, 8, "approve_on"));
            this.adContInspectHdr.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@approve_status", System.Data.SqlDbType.NVarChar, 1, "approve_status"));
            this.adContInspectHdr.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@approve_remark", System.Data.SqlDbType.NVarChar, 250, "approve_remark"));
            this.adContInspectHdr.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@note", System.Data.SqlDbType.NVarChar, 250, "note"));
            this.adContInspectHdr.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sa", System.Data.SqlDbType.NVarChar, 4, "sa"));
            this.adContInspectHdr.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@scn", System.Data.SqlDbType.NVarChar, 4, "scn"));
            this.adContInspectHdr.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@req_type", System.Data.SqlDbType.NVarChar, 2, "req_type"));
            this.adContInspectHdr.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@reason", System.Data.SqlDbType.NVarChar, 250, "reason"));
            this.adContInspectHdr.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@applicant_co", System.Data.SqlDbType.NVarChar, 35, "applicant_co"));
            this.adContInspectHdr.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@applicant_name", System.Data.SqlDbType.NVarChar, 50, "applicant_name"));
            this.adContInspectHdr.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@applicant_phone", System.Data.SqlDbType.NVarChar, 15, "applicant_phone"));
            this.adContInspectHdr.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@from_glex", System.Data.SqlDbType.Bit, 1, "from_glex"));
            this.adContInspectHdr.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SNRF", System.Data.SqlDbType.NVarChar, 45, "SNRF"));
            this.adContInspectHdr.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@from_id", System.Data.SqlDbType.NVarChar, 14, "from_id"));
            this.adContInspectHdr.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@e_doc", System.Data.SqlDbType.Bit, 1, "e_doc"));
            // 
            // adContInspectHdr.DeleteCommand
            // 
            this.adContInspectHdr.DeleteCommand.CommandText = "DELETE FROM apply_cont_inspect_hdr WHERE (own_refNo = @own_refNo)";
            // This removes only the header row with that own_refNo. The item and detail rows are
            // written through their own adapters.
            this.adContInspectHdr.DeleteCommand.Connection = PortSqlMethod.sqlEGateway.GetConnection;
            this.adContInspectHdr.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@own_refNo", System.Data.SqlDbType.NVarChar, 20, "own_refNo"));

            #endregion

            #region ApplyContInspectItm

            // 
            // adContInspectItm
            // 
            this.adContInspectItm.DeleteCommand = new System.Data.SqlClient.SqlCommand();
            this.adContInspectItm.InsertCommand = new System.Data.SqlClient.SqlCommand();
            this.adContInspectItm.UpdateCommand = new System.Data.SqlClient.SqlCommand();
            // The item DataTable must be named apply_cont_inspect_itm. Item rows are identified by
            // the pair own_refNo and cont_no, not by own_refNo alone.
            this.adContInspectItm.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
            new System.Data.Common.DataTableMapping("Table", "apply_cont_inspect_itm", new System.Data.Common.DataColumnMapping[] {
                        new System.Data.Common.DataColumnMapping("own_refNo", "own_refNo"),
                        new System.Data.Common.DataColumnMapping("cont_no", "cont_no"),
                        new System.Data.Common.DataColumnMapping("req_type", "req_type"),
                        new System.Data.Common.DataColumnMapping("cargo_desc", "cargo_desc"),
                        new System.Data.Common.DataColumnMapping("RegNo", "RegNo"),
                        new System.Data.Common.DataColumnMapping("RegOn", "RegOn")})});
            // 
            // adContInspectItm.InsertCommand
            // 
            this.adContInspectItm.InsertCommand.CommandText = @"INSERT INTO apply_cont_inspect_itm(own_refNo, cont_no, req_type, cargo_desc, RegNo, RegOn) VALUES (@own_refNo, @cont_no, @req_type, @cargo_desc, @RegNo, @RegOn)";
            this.adContInspectItm.InsertCommand.Connection = PortSqlMethod.sqlEGateway.GetConnection;
            this.adContInspectItm.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@own_refNo", System.Data.SqlDbType.NVarChar, 20, "own_refNo"));
            this.adContInspectItm.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@cont_no", System.Data.SqlDbType.NVarChar, 20, "cont_no"));
            this.adContInspectItm.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@req_type", System.Data.SqlDbType.NVarChar, 2, "req_type"));
            this.adContInspectItm.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@cargo_desc", System.Data.SqlDbType.NVarChar, 35, "cargo_desc"));
            this.adContInspectItm.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RegNo", System.Data.SqlDbType.NVarChar, 20, "RegNo"));
            this.adContInspectItm.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RegOn", System.Data.SqlDbType.DateTime, 8, "RegOn"));
            // 
            // adContInspectItm.UpdateCommand
            // 
            this.adContInspectItm.UpdateCommand.CommandText = @"UPDATE apply_cont_inspect_itm SET own_refNo = @own_refNo, cont_no = @cont_no, req_type = @req_type, cargo_desc = @cargo_desc, RegNo = @RegNo, RegOn = @RegOn WHERE (cont_no = @Original_cont_no) AND (own_refNo = @Original_own_refNo) AND (RegNo = @Original_RegNo OR @Original_RegNo IS NULL AND RegNo IS NULL) AND (RegOn = @Original_RegOn OR @Original_RegOn IS NULL AND RegOn IS NULL) AND (cargo_desc = @Original_cargo_desc OR @Original_cargo_desc IS NULL AND cargo_desc IS NULL) AND (req_type = @Original_req_type OR @Original_req_type IS NULL AND req_type IS NULL); SELECT own_refNo, cont_no, req_type, SCN, RegNo, RegOn FROM apply_cont_inspect_itm WHERE (cont_no = @cont_no) AND (own_refNo = @own_refNo)";
            // This update uses optimistic concurrency. SET takes the current values and WHERE
            // takes the original ones, so a changed own_refNo or cont_no moves the row to its new
            // key. A row changed elsewhere since it was loaded matches nothing. Nullable columns
            // use "col = @Original OR @Original IS NULL AND col IS NULL", because NULL = NULL is
            // not true in SQL. AND binds tighter than OR, so the second half is one condition. For
            // example, RegNo loaded as NULL and still NULL in the table passes the second half.
            // RegNo loaded as NULL but now "R1" fails both halves, no row is affected, and Update
            // raises DBConcurrencyException.
            this.adContInspectItm.UpdateCommand.Connection = PortSqlMethod.sqlEGateway.GetConnection;
            this.adContInspectItm.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@own_refNo", System.Data.SqlDbType.NVarChar, 20, "own_refNo"));
            this.adContInspectItm.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@cont_no", System.Data.SqlDbType.NVarChar, 20, "cont_no"));
            this.adContInspectItm.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@req_type", System.Data.SqlDbType.NVarChar, 2, "req_type"));
            this.adContInspectItm.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@cargo_desc", System.Data.SqlDbType.NVarChar, 35, "cargo_desc"));
            this.adContInspectItm.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RegNo", System.Data.SqlDbType.NVarChar, 20, "RegNo"));
            this.adContInspectItm.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RegOn", System.Data.SqlDbType.DateTime, 8, "RegOn"));
            // The arguments false, 0, 0 are IsNullable, Precision and Scale. The final null is the
            // initial Value, which is replaced from the row at Update time.
            // DataRowVersion.Original gives the values as last loaded or accepted. After
            // AcceptChanges the original equals the current, so the check compares against the
            // latest accepted state.
            this.adContInspectItm.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_cont_no", System.Data.SqlDbType.NVarChar, 20, System.Data.ParameterDirection.Input, false, 0, 0, "cont_no", System.Data.DataRowVersion.Original, null));
            this.adContInspectItm.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_own_refNo", System.Data.SqlDbType.NVarChar, 20, System.Data.ParameterDirection.Input, false, 0, 0, "own_refNo", System.Data.DataRowVersion.Original, null));
            this.adContInspectItm.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_req_type", System.Data.SqlDbType.NVarChar, 2, System.Data.ParameterDirection.Input, false, 0, 0, "req_type", System.Data.DataRowVersion.Original, null));
            this.adContInspectItm.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_RegNo", System.Data.SqlDbType.NVarChar, 20, System.Data.ParameterDirection.Input, false, 0, 0, "RegNo", System.Data.DataRowVersion.Original, null));
            this.adContInspectItm.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_RegOn", System.Data.SqlDbType.DateTime, 8, System.Data.ParameterDirection.Input, false, 0, 0, "RegOn", System.Data.DataRowVersion.Original, null));
            this.adContInspectItm.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_cargo_desc", System.Data.SqlDbType.NVarChar, 35, System.Data.ParameterDirection.Input, false, 0, 0, "cargo_desc", System.Data.DataRowVersion.Original, null));
            // 
            // adContInspectItm.DeleteCommand
            // 
            this.adContInspectItm.DeleteCommand.CommandText = @"DELETE FROM apply_cont_inspect_itm WHERE (cont_no = @Original_cont_no) AND (own_refNo = @Original_own_refNo) AND (RegNo = @Original_RegNo OR @Original_RegNo IS NULL AND RegNo IS NULL) AND (RegOn = @Original_RegOn OR @Original_RegOn IS NULL AND RegOn IS NULL) AND (cargo_desc = @Original_cargo_desc OR @Original_cargo_desc IS NULL AND cargo_desc IS NULL) AND (req_type = @Original_req_type OR @Original_req_type IS NULL AND req_type IS NULL)";
            // Delete applies the same original-value checks as the update. An item changed
            // elsewhere since loading matches no row and raises DBConcurrencyException instead of
            // being removed.
            this.adContInspectItm.DeleteCommand.Connection = PortSqlMethod.sqlEGateway.GetConnection;
            // A deleted DataRow keeps only its original version, and that is the version these
            // parameters read.
            this.adContInspectItm.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_cont_no", System.Data.SqlDbType.NVarChar, 20, System.Data.ParameterDirection.Input, false, 0, 0, "cont_no", System.Data.DataRowVersion.Original, null));
            this.adContInspectItm.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_own_refNo", System.Data.SqlDbType.NVarChar, 20, System.Data.ParameterDirection.Input, false, 0, 0, "own_refNo", System.Data.DataRowVersion.Original, null));
            this.adContInspectItm.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_req_type", System.Data.SqlDbType.NVarChar, 2, System.Data.ParameterDirection.Input, false, 0, 0, "req_type", System.Data.DataRowVersion.Original, null));
            this.adContInspectItm.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_RegNo", System.Data.SqlDbType.NVarChar, 20, System.Data.ParameterDirection.Input, false, 0, 0, "RegNo", System.Data.DataRowVersion.Original, null));
            this.adContInspectItm.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_RegOn", System.Data.SqlDbType.DateTime, 8, System.Data.ParameterDirection.Input, false, 0, 0, "RegOn", System.Data.DataRowVersion.Original, null));
            this.adContInspectItm.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_cargo_desc", System.Data.SqlDbType.NVarChar, 35, System.Data.ParameterDirection.Input, false, 0, 0, "cargo_desc", System.Data.DataRowVersion.Original, null));

            #endregion

            #region ApplyContinSpectOpen

            // 
            // adContInspectOpen
            // 
            this.adContInspectOpen.DeleteCommand = new System.Data.SqlClient.SqlCommand();
            this.adContInspectOpen.InsertCommand = new System.Data.SqlClient.SqlCommand();
            this.adContInspectOpen.UpdateCommand = new System.Data.SqlClient.SqlCommand();
            // This DataTable must be named apply_cont_inspect_open. As with the header, the names
            // in the mapping are the database column names.
            this.adContInspectOpen.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
            new System.Data.Common.DataTableMapping("Table", "apply_cont_inspect_open", new System.Data.Common.DataColumnMapping[] {
                        new System.Data.Common.DataColumnMapping("own_refNo", "own_refNo"),
                        new System.Data.Common.DataColumnMapping("cargo_owner", "cargo_owner"),
                        new System.Data.Common.DataColumnMapping("Reason", "Reason")})});
            // 
            // adContInspectOpen.InsertCommand
            // 
            this.adContInspectOpen.InsertCommand.CommandText = @"INSERT INTO apply_cont_inspect_open(own_refNo, cargo_owner, Reason) VALUES (@own_refNo, @cargo_owner, @Reason)";
            this.adContInspectOpen.InsertCommand.Connection = PortSqlMethod.sqlEGateway.GetConnection;
            this.adContInspectOpen.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@own_refNo", System.Data.SqlDbType.NVarChar, 20, "own_refNo"));
            this.adContInspectOpen.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@cargo_owner", System.Data.SqlDbType.NVarChar, 35, "cargo_owner"));
            this.adContInspectOpen.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Reason", System.Data.SqlDbType.NVarChar, 250, "Reason"));
            // 
            // adContInspectOpen.UpdateCommand
            // 
            this.adContInspectOpen.UpdateCommand.CommandText = @"UPDATE apply_cont_inspect_open SET own_refNo = @own_refNo, cargo_owner = @cargo_owner, Reason=@Reason WHERE (own_refNo = @own_refNo)";
            // The open, pretrip, fumigate, transfer and weight tables are updated and deleted by
            // own_refNo alone, with no original-value check. Every row carrying that own_refNo is
            // overwritten or removed, and the last write wins.
            this.adContInspectOpen.UpdateCommand.Connection = PortSqlMethod.sqlEGateway.GetConnection;
            this.adContInspectOpen.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@own_refNo", System.Data.SqlDbType.NVarChar, 20, "own_refNo"));
            this.adContInspectOpen.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@cargo_owner", System.Data.SqlDbType.NVarChar, 35, "cargo_owner"));
            this.adContInspectOpen.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Reason", System.Data.SqlDbType.NVarChar, 250, "Reason"));
            // 
            // adContInspectOpen.DeleteCommand
            // 
            this.adContInspectOpen.DeleteCommand.CommandText = "DELETE FROM apply_cont_inspect_open WHERE (own_refNo = @own_refNo)";
            this.adContInspectOpen.DeleteCommand.Connection = PortSqlMethod.sqlEGateway.GetConnection;
            this.adContInspectOpen.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@own_refNo", System.Data.SqlDbType.NVarChar, 20, "own_refNo"));

            #endregion

            #region ApplyContinSpectPretrip

            // 
            // adContInspectPretrip
            // 
            this.adContInspectPretrip.DeleteCommand = new System.Data.SqlClient.SqlCommand();
            this.adContInspectPretrip.InsertCommand = new System.Data.SqlClient.SqlCommand();
            this.adContInspectPretrip.UpdateCommand = new System.Data.SqlClient.SqlCommand();
            // This DataTable must be named apply_cont_inspect_pretrip. Request_fr and Request_to
            // are bound as DateTime below.
            this.adContInspectPretrip.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
            new System.Data.Common.DataTableMapping("Table", "apply_cont_inspect_pretrip", new System.Data.Common.DataColumnMapping[] {
                        new System.Data.Common.DataColumnMapping("own_refNo", "own_refNo"),
                        new System.Data.Common.DataColumnMapping("Request_fr", "Request_fr"),
                        new System.Data.Common.DataColumnMapping("Request_to", "Request_to"),
                        new System.Data.Common.DataColumnMapping("Temperature", "Temperature"),
                        new System.Data.Common.DataColumnMapping("Temperature_type", "Temperature_type"),
                        new System.Data.Common.DataColumnMapping("Reason", "Reason"),
                        new System.Data.Common.DataColumnMapping("Haulier", "Haulier")})});
            // 
            // adContInspectPretrip.InsertCommand
            // 
            this.adContInspectPretrip.InsertCommand.CommandText = @"INSERT INTO apply_cont_inspect_pretrip(own_refNo, Request_fr, Request_to, Temperature, Temperature_type, Haulier, Reason) VALUES (@own_refNo, @Request_fr, @Request_to, @Temperature, @Temperature_type, @Haulier, @Reason)";
            // The column list puts Haulier before Reason, unlike the mapping. Binding is by
            // parameter name, so this order does not matter.
            this.adContInspectPretrip.InsertCommand.Connection = PortSqlMethod.sqlEGateway.GetConnection;
            this.adContInspectPretrip.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@own_refNo", System.Data.SqlDbType.NVarChar, 20, "own_refNo"));
            this.adContInspectPretrip.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Request_fr", System.Data.SqlDbType.DateTime, 8, "Request_fr"));
            this.adContInspectPretrip.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Request_to", System.Data.SqlDbType.DateTime, 8, "Request_to"));
            // Temperature is sent as Int, a whole number. Temperature_type is a one-character
            // value.
            this.adContInspectPretrip.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Temperature", System.Data.SqlDbType.Int, 4, "Temperature"));
            this.adContInspectPretrip.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Temperature_type", System.Data.SqlDbType.NVarChar, 1, "Temperature_type"));
            this.adContInspectPretrip.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Haulier", System.Data.SqlDbType.NVarChar, 35, "Haulier"));
            this.adContInspectPretrip.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Reason", System.Data.SqlDbType.NVarChar, 250, "Reason"));
            // 
            // adContInspectPretrip.UpdateCommand
            // 
            this.adContInspectPretrip.UpdateCommand.CommandText = @"UPDATE apply_cont_inspect_pretrip SET own_refNo = @own_refNo, Request_fr = @Request_fr, Request_to = @Request_to, Temperature = @Temperature, Temperature_type = @Temperature_type, Haulier = @Haulier , Reason=@Reason 
                                                                    WHERE (own_refNo = @own_refNo)";
            this.adContInspectPretrip.UpdateCommand.Connection = PortSqlMethod.sqlEGateway.GetConnection;
            this.adContInspectPretrip.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@own_refNo", System.Data.SqlDbType.NVarChar, 20, "own_refNo"));
            this.adContInspectPretrip.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Request_fr", System.Data.SqlDbType.DateTime, 8, "Request_fr"));
            this.adContInspectPretrip.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Request_to", System.Data.SqlDbType.DateTime, 8, "Request_to"));
            this.adContInspectPretrip.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Temperature", System.Data.SqlDbType.Int, 4, "Temperature"));
            this.adContInspectPretrip.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Temperature_type", System.Data.SqlDbType.NVarChar, 1, "Temperature_type"));
            this.adContInspectPretrip.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Haulier", System.Data.SqlDbType.NVarChar, 35, "Haulier"));
            this.adContInspectPretrip.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Reason", System.Data.SqlDbType.NVarChar, 250, "Reason"));
            // 
            // adContInspectPretrip.DeleteCommand
            // 
            this.adContInspectPretrip.DeleteCommand.CommandText = "DELETE FROM apply_cont_inspect_pretrip WHERE (own_refNo = @own_refNo)";
            // Like the update, this delete matches on own_refNo only and removes every pretrip row
            // with that value.
            this.adContInspectPretrip.DeleteCommand.Connection = PortSqlMethod.sqlEGateway.GetConnection;
            this.adContInspectPretrip.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@own_refNo", System.Data.SqlDbType.NVarChar, 20, "own_refNo"));

            #endregion

            #region ApplyContinSpectFumigate

            // 
            // adContInspectFumigation
            // 
            this.adContInspectFumigation.DeleteCommand = new System.Data.SqlClient.SqlCommand();
            this.adContInspectFumigation.InsertCommand = new System.Data.SqlClient.SqlCommand();
            this.adContInspectFumigation.UpdateCommand = new System.Data.SqlClient.SqlCommand();
            // The DataTable must be named apply_cont_inspect_fumigate, as in this mapping; the
            // adapter field name plays no part in the lookup.
            this.adContInspectFumigation.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
            new System.Data.Common.DataTableMapping("Table", "apply_cont_inspect_fumigate", new System.Data.Common.DataColumnMapping[] {
                        new System.Data.Common.DataColumnMapping("own_refNo", "own_refNo"),
                        new System.Data.Common.DataColumnMapping("request_by", "request_by"),
                        new System.Data.Common.DataColumnMapping("cargo_owner", "cargo_owner"),
                        new System.Data.Common.DataColumnMapping("fumigate_by", "fumigate_by"),
                        new System.Data.Common.DataColumnMapping("fumigate_on", "fumigate_on"),
                        new System.Data.Common.DataColumnMapping("fumigate_at", "fumigate_at"),
                        new System.Data.Common.DataColumnMapping("Reason", "Reason"),
                        new System.Data.Common.DataColumnMapping("ref_no", "ref_no")})});
            // 
            // adContInspectFumigation.InsertCommand
            // 
            this.adContInspectFumigation.InsertCommand.CommandText = @"INSERT INTO apply_cont_inspect_fumigate(own_refNo, request_by, cargo_owner, fumigate_by, fumigate_on, fumigate_at, ref_no,Reason) VALUES (@own_refNo, @request_by, @cargo_owner, @fumigate_by, @fumigate_on, @fumigate_at, @ref_no, @Reason)";
            this.adContInspectFumigation.InsertCommand.Connection = PortSqlMethod.sqlEGateway.GetConnection;
            this.adContInspectFumigation.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@own_refNo", System.Data.SqlDbType.NVarChar, 20, "own_refNo"));
            this.adContInspectFumigation.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@request_by", System.Data.SqlDbType.NVarChar, 35, "request_by"));
            this.adContInspectFumigation.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@cargo_owner", System.Data.SqlDbType.NVarChar, 35, "cargo_owner"));
            this.adContInspectFumigation.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@fumigate_by", System.Data.SqlDbType.NVarChar, 35, "fumigate_by"));
            this.adContInspectFumigation.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@fumigate_on", System.Data.SqlDbType.DateTime, 8, "fumigate_on"));
            this.adContInspectFumigation.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@fumigate_at", System.Data.SqlDbType.NVarChar, 35, "fumigate_at"));
            // ref_no is a 35-character column of this table. It is separate from the header's
            // refNo (20 characters) and from own_refNo.
            this.adContInspectFumigation.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ref_no", System.Data.SqlDbType.NVarChar, 35, "ref_no"));
            this.adContInspectFumigation.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Reason", System.Data.SqlDbType.NVarChar, 250, "Reason"));
            // 
            // adContInspectFumigation.UpdateCommand
            // 
            this.adContInspectFumigation.UpdateCommand.CommandText = @"UPDATE apply_cont_inspect_fumigate SET own_refNo = @own_refNo, request_by = @request_by, cargo_owner = @cargo_owner, fumigate_by = @fumigate_by, fumigate_on = @fumigate_on, fumigate_at = @fumigate_at, ref_no = @ref_no, Reason=@Reason WHERE (own_refNo = @own_refNo)";
            this.adContInspectFumigation.UpdateCommand.Connection = PortSqlMethod.sqlEGateway.GetConnection;
            this.adContInspectFumigation.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@own_refNo", System.Data.SqlDbType.NVarChar, 20, "own_refNo"));
            this.adContInspectFumigation.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@request_by", System.Data.SqlDbType.NVarChar, 35, "request_by"));
            this.adContInspectFumigation.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@cargo_owner", System.Data.SqlDbType.NVarChar, 35, "cargo_owner"));
            this.adContInspectFumigation.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@fumigate_by", System.Data.SqlDbType.NVarChar, 35, "fumigate_by"));
            this.adContInspectFumigation.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@fumigate_on", System.Data.SqlDbType.DateTime, 8, "fumigate_on"));
            this.adContInspectFumigation.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@fumigate_at", System.Data.SqlDbType.NVarChar, 35, "fumigate_at"));
            this.adContInspectFumigation.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ref_no", System.Data.SqlDbType.NVarChar, 35, "ref_no"));
            this.adContInspectFumigation.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Reason", System.Data.SqlDbType.NVarChar, 250, "Reason"));
            // 
            // adContInspectFumigation.DeleteCommand
            // 
            this.adContInspectFumigation.DeleteCommand.CommandText = "DELETE FROM apply_cont_inspect_fumigate WHERE (own_refNo = @own_refNo)";
            this.adContInspectFumigation.DeleteCommand.Connection = PortSqlMethod.sqlEGateway.GetConnection;
            this.adContInspectFumigation.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@own_refNo", System.Data.SqlDbType.NVarChar, 20, "own_refNo"));

            #endregion

            #region ApplyContinSpectTransfer

            // 
            // adContInspectTransfer
            // 
            this.adContInspectTransfer.DeleteCommand = new System.Data.SqlClient.SqlCommand();
            this.adContInspectTransfer.InsertCommand = new System.Data.SqlClient.SqlCommand();
            this.adContInspectTransfer.UpdateCommand = new System.Data.SqlClient.SqlCommand();
            // This DataTable must be named apply_cont_inspect_transfer. fr_yard and to_yard are
            // bound as five-character values below.
            this.adContInspectTransfer.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
            new System.Data.Common.DataTableMapping("Table", "apply_cont_inspect_transfer", new System.Data.Common.DataColumnMapping[] {
                        new System.Data.Common.DataColumnMapping("own_refNo", "own_refNo"),
                        new System.Data.Common.DataColumnMapping("fr_yard", "fr_yard"),
                        new System.Data.Common.DataColumnMapping("Reason", "Reason"),
                        new System.Data.Common.DataColumnMapping("to_yard", "to_yard")})});
            // 
            // adContInspectTransfer.InsertCommand
            // 
            this.adContInspectTransfer.InsertCommand.CommandText = @"INSERT INTO apply_cont_inspect_transfer(own_refNo, fr_yard, to_yard,Reason) VALUES (@own_refNo, @fr_yard, @to_yard,@Reason)";
            this.adContInspectTransfer.InsertCommand.Connection = PortSqlMethod.sqlEGateway.GetConnection;
            this.adContInspectTransfer.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@own_refNo", System.Data.SqlDbType.NVarChar, 20, "own_refNo"));
            this.adContInspectTransfer.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@fr_yard", System.Data.SqlDbType.NVarChar, 5, "fr_yard"));
            this.adContInspectTransfer.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@to_yard", System.Data.SqlDbType.NVarChar, 5, "to_yard"));
            this.adContInspectTransfer.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Reason", System.Data.SqlDbType.NVarChar, 250, "Reason"));
            // 
            // adContInspectTransfer.UpdateCommand
            // 
            this.adContInspectTransfer.UpdateCommand.CommandText = @"UPDATE apply_cont_inspect_transfer SET own_refNo = @own_refNo, fr_yard = @fr_yard, to_yard = @to_yard, Reason=@Reason WHERE (own_refNo = @own_refNo)";
            this.adContInspectTransfer.UpdateCommand.Connection = PortSqlMethod.sqlEGateway.GetConnection;
            this.adContInspectTransfer.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@own_refNo", System.Data.SqlDbType.NVarChar, 20, "own_refNo"));
            this.adContInspectTransfer.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@fr_yard", System.Data.SqlDbType.NVarChar, 5, "fr_yard"));
            this.adContInspectTransfer.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@to_yard", System.Data.SqlDbType.NVarChar, 5, "to_yard"));
            this.adContInspectTransfer.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Reason", System.Data.SqlDbType.NVarChar, 250, "Reason"));
            // 
            // adContInspectTransfer.DeleteCommand
            // 
            this.adContInspectTransfer.DeleteCommand.CommandText = "DELETE FROM apply_cont_inspect_transfer WHERE (own_refNo = @own_refNo)";
            this.adContInspectTransfer.DeleteCommand.Connection = PortSqlMethod.sqlEGateway.GetConnection;
            this.adContInspectTransfer.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@own_refNo", System.Data.SqlDbType.NVarChar, 20, "own_refNo"));

            #endregion

            #region ApplyContinSpectWeight

            // 
            // adContInspectWeight
            // 
            this.adContInspectWeight.DeleteCommand = new System.Data.SqlClient.SqlCommand();
            this.adContInspectWeight.InsertCommand = new System.Data.SqlClient.SqlCommand();
            this.adContInspectWeight.UpdateCommand = new System.Data.SqlClient.SqlCommand();
            // This DataTable must be named apply_cont_inspect_weight. Export_code is bound as a
            // five-character value below.
            this.adContInspectWeight.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
            new System.Data.Common.DataTableMapping("Table", "apply_cont_inspect_weight", new System.Data.Common.DataColumnMapping[] {
                        new System.Data.Common.DataColumnMapping("own_refNo", "own_refNo"),
                        new System.Data.Common.DataColumnMapping("Export_code", "Export_code"),
                        new System.Data.Common.DataColumnMapping("Reason", "Reason")})});
            // 
            // adContInspectWeight.InsertCommand
            // 
            this.adContInspectWeight.InsertCommand.CommandText = @"INSERT INTO apply_cont_inspect_weight(own_refNo, Export_code, Reason) VALUES (@own_refNo, @Export_code, @Reason)";
            this.adContInspectWeight.InsertCommand.Connection = PortSqlMethod.sqlEGateway.GetConnection;
            this.adContInspectWeight.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@own_refNo", System.Data.SqlDbType.NVarChar, 20, "own_refNo"));
            this.adContInspectWeight.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Export_code", System.Data.SqlDbType.NVarChar, 5, "Export_code"));
            this.adContInspectWeight.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Reason", System.Data.SqlDbType.NVarChar, 250, "Reason"));
            // 
            // adContInspectWeight.UpdateCommand
            // 
            this.adContInspectWeight.UpdateCommand.CommandText = @"UPDATE apply_cont_inspect_weight SET own_refNo = @own_refNo, Export_code = @Export_code, Reason = @Reason WHERE (own_refNo = @own_refNo)";
            this.adContInspectWeight.UpdateCommand.Connection = PortSqlMethod.sqlEGateway.GetConnection;
            this.adContInspectWeight.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@own_refNo", System.Data.SqlDbType.NVarChar, 20, "own_refNo"));
            this.adContInspectWeight.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Export_code", System.Data.SqlDbType.NVarChar, 5, "Export_code"));
            this.adContInspectWeight.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Reason", System.Data.SqlDbType.NVarChar, 250, "Reason"));
            // 
            // adContInspectWeight.DeleteCommand
            // 
            this.adContInspectWeight.DeleteCommand.CommandText = "DELETE FROM apply_cont_inspect_weight WHERE (own_refNo = @own_refNo)";
            this.adContInspectWeight.DeleteCommand.Connection = PortSqlMethod.sqlEGateway.GetConnection;
            this.adContInspectWeight.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@own_refNo", System.Data.SqlDbType.NVarChar, 20, "own_refNo"));

            #endregion
        }

        #endregion
    }
}
