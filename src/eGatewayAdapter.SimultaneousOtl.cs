/*
 * Builds the SqlDataAdapter objects that eGatewayAdapter uses to write booking header and item
 * rows to the eGateway database, in two forms. The *_Cmd methods create an adapter and give it
 * insert, update and delete commands through a parameter helper, which swaps in a new
 * stored-procedure command whose parameters are bound to DataRow columns. SetBookOTLAd instead
 * writes inline SQL against book_OTL_hdr and book_OTL_itm and adds table mappings. adBookOTLHdr
 * and adBookOTLItm are assigned both by SetBookOTLAd and by setBookOTLHdr_Cmd/setBookOTLItm_Cmd,
 * so whichever runs last decides which commands DataAdapter.Update runs for each row's RowState.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms; 
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;


namespace ra.port.eGatewayLib
{
    public partial class eGatewayAdapter
    {
        /// <summary>
        /// Replaces adBookSimultaneousHdr with a new adapter whose commands call stored procedures,
        /// so commands or mappings on the previous adapter are dropped.
        /// </summary>
        private void setBookSimultaneousHdr_Cmd()
        {
            this.adBookSimultaneousHdr = new SqlDataAdapter();
            // The helper calls Parameters.Clear on the command it receives before replacing it, so
            // these must be real objects; passing null would throw a NullReferenceException.
            SqlCommand sqlInsert = new SqlCommand();
            SqlCommand sqlUpdate = new SqlCommand();
            SqlCommand sqlDelete = new SqlCommand();

            // The type string picks the parameter set. "add" binds the current column values,
            // "upd" binds those plus the original key, and "del" binds only the original key. ref
            // is required because the helper hands back a different command; without it the
            // adapter would get the empty command created above.
            setBookSimultaneousHdrParameter(ref sqlInsert, "sp_InsertBookSimultaneousHdr", "add");
            // Assigned only after the helper returns, because sqlInsert refers to the
            // stored-procedure command only from then on.
            this.adBookSimultaneousHdr.InsertCommand = sqlInsert;
            setBookSimultaneousHdrParameter(ref sqlUpdate, "sp_UpdBookSimultaneousHdr", "upd");
            this.adBookSimultaneousHdr.UpdateCommand = sqlUpdate;
            setBookSimultaneousHdrParameter(ref sqlDelete, "sp_DelBookSimultaneousHdr", "del");
            this.adBookSimultaneousHdr.DeleteCommand = sqlDelete;
        }
        /// <summary>
        /// Follows the same steps as setBookSimultaneousHdr_Cmd for adBookSimultaneousItm; its
        /// helper passes four original values on update and delete instead of one.
        /// </summary>
        private void setBookSimultaneousItm_Cmd()
        {
            this.adBookSimultaneousItm = new SqlDataAdapter();
            SqlCommand sqlInsert = new SqlCommand();
            SqlCommand sqlUpdate = new SqlCommand();
            SqlCommand sqlDelete = new SqlCommand();

            setBookSimultaneousItmParameter(ref sqlInsert, "sp_InsertBookSimultaneousItm", "add");
            this.adBookSimultaneousItm.InsertCommand = sqlInsert;
            setBookSimultaneousItmParameter(ref sqlUpdate, "sp_UpdBookSimultaneousItm", "upd");
            this.adBookSimultaneousItm.UpdateCommand = sqlUpdate;
            setBookSimultaneousItmParameter(ref sqlDelete, "sp_DelBookSimultaneousItm", "del");
            this.adBookSimultaneousItm.DeleteCommand = sqlDelete;
        }

        /// <summary>
        /// Builds a stored-procedure command for a simultaneous-booking header row and returns it
        /// through cmd. The incoming command is cleared and then replaced, so afterwards the
        /// caller's variable points at the new command.
        /// </summary>
        private void setBookSimultaneousHdrParameter(ref SqlCommand cmd, string procName, string type)
        {
            cmd.Parameters.Clear();
            // The new command holds whatever connection GetConnection returns at this call. With
            // CommandType.StoredProcedure, SqlClient sends parameters by name, so procName must
            // accept the names added below.
            cmd = new SqlCommand(procName, PortSqlMethod.sqlEGateway.GetConnection);
            cmd.CommandType = CommandType.StoredProcedure;

            // The checks are independent. Any type other than "del" gets the column list, and any
            // type other than "add" gets the original key, so a string other than the three
            // expected ones behaves like "upd".
            if (type != "del")
            {
                // Each parameter names a source column, so during Update the adapter copies that
                // column's current value from the row being saved. The NVarChar size limits the
                // characters sent: with 20, a 25-character own_refNo arrives as its first 20
                // characters.
                cmd.Parameters.Add(new SqlParameter("@own_refNo", SqlDbType.NVarChar, 20, "own_refNo"));
                cmd.Parameters.Add(new SqlParameter("@roc_no", SqlDbType.NVarChar, 14, "roc_no"));
                cmd.Parameters.Add(new SqlParameter("@user_id", SqlDbType.NVarChar, 14, "user_id"));
                cmd.Parameters.Add(new SqlParameter("@refNo", SqlDbType.NVarChar, 20, "refNo"));
                cmd.Parameters.Add(new SqlParameter("@apply_on", SqlDbType.DateTime, 8, "apply_on"));
                // Sized 1 here, so only the first character of apply_status is sent; the OTL
                // header commands bind this column with size 10.
                cmd.Parameters.Add(new SqlParameter("@apply_status", SqlDbType.NVarChar, 1, "apply_status"));
                cmd.Parameters.Add(new SqlParameter("@apply_remark", SqlDbType.NVarChar, 250, "apply_remark"));
                cmd.Parameters.Add(new SqlParameter("@approve_by", SqlDbType.NVarChar, 10, "approve_by"));
                cmd.Parameters.Add(new SqlParameter("@approve_on", SqlDbType.DateTime, 8, "approve_on"));
                cmd.Parameters.Add(new SqlParameter("@approve_remark", SqlDbType.NVarChar, 250, "approve_remark"));
                cmd.Parameters.Add(new SqlParameter("@approve_status", SqlDbType.NVarChar, 1, "approve_status"));
                cmd.Parameters.Add(new SqlParameter("@scn_no", SqlDbType.NVarChar, 4, "scn_no"));
                cmd.Parameters.Add(new SqlParameter("@berth", SqlDbType.NVarChar, 8, "berth"));
                cmd.Parameters.Add(new SqlParameter("@applicant_name", SqlDbType.NVarChar, 50, "applicant_name"));
                cmd.Parameters.Add(new SqlParameter("@applicant_phone", SqlDbType.NVarChar, 15, "applicant_phone"));
                cmd.Parameters.Add(new SqlParameter("@from_glex", SqlDbType.Bit, 1, "from_glex"));
                cmd.Parameters.Add(new SqlParameter("@snrf", SqlDbType.NVarChar, 45, "snrf"));
                cmd.Parameters.Add(new SqlParameter("@from_id", SqlDbType.NVarChar, 14, "from_id"));
                cmd.Parameters.Add(new SqlParameter("@e_doc", SqlDbType.Bit, 1, "e_doc"));
            }

            // This parameter reads DataRowVersion.Original, the value as loaded or last accepted,
            // so a changed key still finds the stored row. A row loaded as A1 and edited to A2
            // sends A2 as @own_refNo and A1 as @Original_own_refNo. A deleted row keeps only its
            // Original version, so the delete command carries only this parameter.
            if (type != "add") cmd.Parameters.Add(new SqlParameter("@Original_own_refNo", SqlDbType.NVarChar, 20, ParameterDirection.Input, false, 0, 0, "own_refNo", DataRowVersion.Original, null));
        }

        /// <summary>
        /// Builds the stored-procedure command for a simultaneous-booking item row and returns it
        /// through cmd. It uses the same clear-and-replace steps and type rules as the header
        /// helper.
        /// </summary>
        private void setBookSimultaneousItmParameter(ref SqlCommand cmd, string procName, string type)
        {
            cmd.Parameters.Clear();
            cmd = new SqlCommand(procName, PortSqlMethod.sqlEGateway.GetConnection);
            cmd.CommandType = CommandType.StoredProcedure;

            if (type != "del")
            {
                cmd.Parameters.Add(new SqlParameter("@own_refNo", SqlDbType.NVarChar, 20, "own_refNo"));
                // opt_type is a Bit and also forms part of the original-value set passed on update
                // and delete, so editing it still sends the value as loaded.
                cmd.Parameters.Add(new SqlParameter("@opt_type", SqlDbType.Bit, 1, "opt_type"));
                cmd.Parameters.Add(new SqlParameter("@sdl_no", SqlDbType.NVarChar, 20, "sdl_no"));
                cmd.Parameters.Add(new SqlParameter("@cargo_type", SqlDbType.NVarChar, 4, "cargo_type"));
                cmd.Parameters.Add(new SqlParameter("@chemical", SqlDbType.Bit, 1, "chemical"));
                // volume goes as a SQL float, so the row's column must hold a value convertible to
                // double.
                cmd.Parameters.Add(new SqlParameter("@volume", SqlDbType.Float, 8, "volume"));
                cmd.Parameters.Add(new SqlParameter("@requested_by", SqlDbType.NVarChar, 10, "requested_by"));
                cmd.Parameters.Add(new SqlParameter("@requested_on", SqlDbType.DateTime, 8, "requested_on"));
                cmd.Parameters.Add(new SqlParameter("@remark", SqlDbType.NVarChar, 250, "remark"));
            }

            // Update and delete pass four values from the Original row version: cargo_type,
            // opt_type, own_refNo and sdl_no. Edits to any of them therefore still send the values
            // the row was loaded with.
            if (type != "add")
            {
                // This order differs from the current-value list above. Stored-procedure
                // parameters are matched by name, so the order is not significant here.
                cmd.Parameters.Add(new SqlParameter("@Original_cargo_type", SqlDbType.NVarChar, 4, ParameterDirection.Input, false, 0, 0, "cargo_type", DataRowVersion.Original, null));
                cmd.Parameters.Add(new SqlParameter("@Original_opt_type", SqlDbType.Bit, 1, ParameterDirection.Input, false, 0, 0, "opt_type", DataRowVersion.Original, null));
                cmd.Parameters.Add(new SqlParameter("@Original_own_refNo", SqlDbType.NVarChar, 20, ParameterDirection.Input, false, 0, 0, "own_refNo", DataRowVersion.Original, null));
                cmd.Parameters.Add(new SqlParameter("@Original_sdl_no", SqlDbType.NVarChar, 20, ParameterDirection.Input, false, 0, 0, "sdl_no", DataRowVersion.Original, null));
            }
        }

        /// <summary>
        /// Public setup that builds both OTL adapters with inline SQL text instead of stored
        /// procedures. It also maps the result set "Table" to DataTables named book_OTL_hdr and
        /// book_OTL_itm for Fill. A later call to setBookOTLHdr_Cmd or setBookOTLItm_Cmd replaces
        /// these adapters.
        /// </summary>
        public void SetBookOTLAd()
        {
            this.adBookOTLHdr = new SqlDataAdapter();
            this.adBookOTLItm = new SqlDataAdapter();
            System.Data.SqlClient.SqlCommand sqlInsert;
            System.Data.SqlClient.SqlCommand sqlUpdate;
            System.Data.SqlClient.SqlCommand sqlDelete;
            // Each chained assignment stores one new command in both the adapter and the local
            // variable. The CommandText, Connection and parameters set later through the locals
            // therefore configure the adapter's own commands.
            this.adBookOTLHdr.DeleteCommand = sqlDelete = new System.Data.SqlClient.SqlCommand();
            this.adBookOTLHdr.InsertCommand = sqlInsert = new System.Data.SqlClient.SqlCommand();
            this.adBookOTLHdr.UpdateCommand = sqlUpdate = new System.Data.SqlClient.SqlCommand();
            System.Data.Common.DataTableMappingCollection dataTableMappings;
            // TableMappings on a new adapter starts empty, so AddRange below gives it exactly one
            // mapping.
            dataTableMappings = this.adBookOTLHdr.TableMappings;
            // Maps the default source table name "Table" to book_OTL_hdr. Every column maps to its
            // own name, so in effect only the table is renamed.
            System.Data.Common.DataTableMapping[] mapping = new System.Data.Common.DataTableMapping[] {
            new System.Data.Common.DataTableMapping("Table", "book_OTL_hdr", new System.Data.Common.DataColumnMapping[] {
                         new System.Data.Common.DataColumnMapping("own_refNo","own_refNo"),
                         new System.Data.Common.DataColumnMapping("roc_no","roc_no"),
                         new System.Data.Common.DataColumnMapping("user_id","user_id"),
                         new System.Data.Common.DataColumnMapping("refNo","refNo"),
                         new System.Data.Common.DataColumnMapping("apply_on","apply_on"),
                         new System.Data.Common.DataColumnMapping("apply_status","apply_status"),
                         new System.Data.Common.DataColumnMapping("apply_remark","apply_remark"),
                         new System.Data.Common.DataColumnMapping("approve_by","approve_by"),
                         new System.Data.Common.DataColumnMapping("approve_on","approve_on"),
                         new System.Data.Common.DataColumnMapping("approve_remark","approve_remark"),
                         new System.Data.Common.DataColumnMapping("approve_status","approve_status"),
                         new System.Data.Common.DataColumnMapping("scn_no","scn_no"),
                         new System.Data.Common.DataColumnMapping("berth","berth"),
                         new System.Data.Common.DataColumnMapping("applicant_name","applicant_name"),
                         new System.Data.Common.DataColumnMapping("applicant_phone","applicant_phone"),
                         new System.Data.Common.DataColumnMapping("from_glex","from_glex"),
                         new System.Data.Common.DataColumnMapping("snrf","snrf"),
                         new System.Data.Common.DataColumnMapping("from_id","from_id"),
                         new System.Data.Common.DataColumnMapping("e_doc","e_doc")})};
            
            dataTableMappings.AddRange(mapping);

            // 
            // SqlInsertCommand
            // 
            sqlInsert.CommandText = "INSERT INTO book_OTL_hdr(own_refNo, roc_no, user_id, refNo, apply_on, apply_status, " +
                "apply_remark, approve_by, approve_on, approve_remark, approve_status, scn_no, berth, applicant_name, " +
                "applicant_phone, from_glex, snrf, from_id, e_doc) VALUES (@own_refNo, @roc_no, @user_id, @refNo, @apply_on, " +
                "@apply_status, @apply_remark, @approve_by, @approve_on, @approve_remark, @approve_status, @scn_no, @berth, " +
                "@applicant_name, @applicant_phone, @from_glex, @snrf, @from_id, @e_doc)";
            // The INSERT names all nineteen header columns. In text commands SqlClient binds by
            // the @names in CommandText, so each name added below must appear there exactly as
            // spelled.
            sqlInsert.Connection = PortSqlMethod.sqlEGateway.GetConnection;
            sqlInsert.Parameters.Add(new System.Data.SqlClient.SqlParameter("@own_refNo", System.Data.SqlDbType.NVarChar, 20, "own_refNo"));
            sqlInsert.Parameters.Add(new System.Data.SqlClient.SqlParameter("@roc_no", System.Data.SqlDbType.NVarChar, 14, "roc_no"));
            sqlInsert.Parameters.Add(new System.Data.SqlClient.SqlParameter("@user_id", System.Data.SqlDbType.NVarChar, 14, "user_id"));
            sqlInsert.Parameters.Add(new System.Data.SqlClient.SqlParameter("@refNo", System.Data.SqlDbType.NVarChar, 20, "refNo"));
            sqlInsert.Parameters.Add(new System.Data.SqlClient.SqlParameter("@apply_on", System.Data.SqlDbType.DateTime, 8, "apply_on"));
            // apply_status is sized 10 for the OTL header, so values up to ten characters are sent
            // whole.
            sqlInsert.Parameters.Add(new System.Data.SqlClient.SqlParameter("@apply_status", System.Data.SqlDbType.NVarChar, 10, "apply_status"));
            sqlInsert.Parameters.Add(new System.Data.SqlClient.SqlParameter("@apply_remark", System.Data.SqlDbType.NVarChar, 250, "apply_remark"));
            sqlInsert.Parameters.Add(new System.Data.SqlClient.SqlParameter("@approve_by", System.Data.SqlDbType.NVarChar, 10, "approve_by"));
            sqlInsert.Parameters.Add(new System.Data.SqlClient.SqlParameter("@approve_on", System.Data.SqlDbType.DateTime, 8, "approve_on"));
            sqlInsert.Parameters.Add(new System.Data.SqlClient.SqlParameter("@approve_remark", System.Data.SqlDbType.NVarChar, 250, "approve_remark"));
            sqlInsert.Parameters.Add(new System.Data.SqlClient.SqlParameter("@approve_status", System.Data.SqlDbType.NVarChar, 1, "approve_status"));
            sqlInsert.Parameters.Add(new System.Data.SqlClient.SqlParameter("@scn_no", System.Data.SqlDbType.NVarChar, 4, "scn_no"));
            sqlInsert.Parameters.Add(new System.Data.SqlClient.SqlParameter("@berth", System.Data.SqlDbType.NVarChar, 8, "berth"));
            sqlInsert.Parameters.Add(new System.Data.SqlClient.SqlParameter("@applicant_name", System.Data.SqlDbType.NVarChar, 50, "applicant_name"));
            sqlInsert.Parameters.Add(new System.Data.SqlClient.SqlParameter("@applicant_phone", System.Data.SqlDbType.NVarChar, 15, "applicant_phone"));
            sqlInsert.Parameters.Add(new System.Data.SqlClient.SqlParameter("@from_glex", System.Data.SqlDbType.Bit, 1, "from_glex"));
            sqlInsert.Parameters.Add(new System.Data.SqlClient.SqlParameter("@snrf", System.Data.SqlDbType.NVarChar, 45, "snrf"));
            sqlInsert.Parameters.Add(new System.Data.SqlClient.SqlParameter("@from_id", System.Data.SqlDbType.NVarChar, 14, "from_id"));
            sqlInsert.Parameters.Add(new System.Data.SqlClient.SqlParameter("@e_doc", System.Data.SqlDbType.Bit, 1, "e_doc"));
            // 
            // sqlUpdate
            // 
            sqlUpdate.CommandText = "UPDATE book_OTL_hdr SET own_refNo = @own_refNo, roc_no = @roc_no, user_id = @user_id, refNo = @refNo, " +
                "apply_on = @apply_on, apply_status = @apply_status, apply_remark = @apply_remark, approve_by = @approve_by, " +
                "approve_on = @approve_on, approve_remark = @approve_remark, approve_status = @approve_status, scn_no = @scn_no, " +
                "berth = @berth, applicant_name = @applicant_name, applicant_phone = @applicant_phone, from_glex = @from_glex, " +
                "snrf = @snrf, from_id = @from_id, e_doc = @e_doc WHERE (own_refNo = @Original_own_refNo) ";
            // SET also rewrites own_refNo while WHERE compares @Original_own_refNo, so a key
            // edited from A1 to A2 moves the stored row. Only the key is compared. If no row has
            // the original key, zero rows are affected and DataAdapter.Update reports a
            // DBConcurrencyException for that row.
            sqlUpdate.Connection = PortSqlMethod.sqlEGateway.GetConnection;
            sqlUpdate.Parameters.Add(new System.Data.SqlClient.SqlParameter("@own_refNo", System.Data.SqlDbType.NVarChar, 20, "own_refNo"));
            sqlUpdate.Parameters.Add(new System.Data.SqlClient.SqlParameter("@roc_no", System.Data.SqlDbType.NVarChar, 14, "roc_no"));
            sqlUpdate.Parameters.Add(new System.Data.SqlClient.SqlParameter("@user_id", System.Data.SqlDbType.NVarChar, 14, "user_id"));
            sqlUpdate.Parameters.Add(new System.Data.SqlClient.SqlParameter("@refNo", System.Data.SqlDbType.NVarChar, 20, "refNo"));
            sqlUpdate.Parameters.Add(new System.Data.SqlClient.SqlParameter("@apply_on", System.Data.SqlDbType.DateTime, 8, "apply_on"));
            sqlUpdate.Parameters.Add(new System.Data.SqlClient.SqlParameter("@apply_status", System.Data.SqlDbType.NVarChar, 10, "apply_status"));
            sqlUpdate.Parameters.Add(new System.Data.SqlClient.SqlParameter("@apply_remark", System.Data.SqlDbType.NVarChar, 250, "apply_remark"));
            sqlUpdate.Parameters.Add(new System.Data.SqlClient.SqlParameter("@approve_by", System.Data.SqlDbType.NVarChar, 10, "approve_by"));
            sqlUpdate.Parameters.Add(new System.Data.SqlClient.SqlParameter("@approve_on", System.Data.SqlDbType.DateTime, 8, "approve_on"));
            sqlUpdate.Parameters.Add(new System.Data.SqlClient.SqlParameter("@approve_remark", System.Data.SqlDbType.NVarChar, 250, "approve_remark"));
            sqlUpdate.Parameters.Add(new System.Data.SqlClient.SqlParameter("@approve_status", System.Data.SqlDbType.NVarChar, 1, "approve_status"));
            sqlUpdate.Parameters.Add(new System.Data.SqlClient.SqlParameter("@scn_no", System.Data.SqlDbType.NVarChar, 4, "scn_no"));
            sqlUpdate.Parameters.Add(new System.Data.SqlClient.SqlParameter("@berth", System.Data.SqlDbType.NVarChar, 8, "berth"));
            sqlUpdate.Parameters.Add(new System.Data.SqlClient.SqlParameter("@applicant_name", System.Data.SqlDbType.NVarChar, 50, "applicant_name"));
            sqlUpdate.Parameters.Add(new System.Data.SqlClient.SqlParameter("@applicant_phone", System.Data.SqlDbType.NVarChar, 15, "applicant_phone"));
            sqlUpdate.Parameters.Add(new System.Data.SqlClient.SqlParameter("@from_glex", System.Data.SqlDbType.Bit, 1, "from_glex"));
            sqlUpdate.Parameters.Add(new System.Data.SqlClient.SqlParameter("@snrf", System.Data.SqlDbType.NVarChar, 45, "snrf"));
            sqlUpdate.Parameters.Add(new System.Data.SqlClient.SqlParameter("@from_id", System.Data.SqlDbType.NVarChar, 14, "from_id"));
            sqlUpdate.Parameters.Add(new System.Data.SqlClient.SqlParameter("@e_doc", System.Data.SqlDbType.Bit, 1, "e_doc"));
            // The only parameter read from the Original version, matching the WHERE clause of the
            // UPDATE.
            sqlUpdate.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_own_refNo", System.Data.SqlDbType.NVarChar, 20, System.Data.ParameterDirection.Input, false, 0, 0, "own_refNo", System.Data.DataRowVersion.Original, null));
            // 
            // sqlDelete
            // 
            sqlDelete.CommandText = "DELETE FROM book_OTL_hdr WHERE (own_refNo = @Original_own_refNo) ";
            // Deletes match on the original key alone, which is the one value a deleted DataRow
            // still exposes.
            sqlDelete.Connection = PortSqlMethod.sqlEGateway.GetConnection;
            sqlDelete.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_own_refNo", System.Data.SqlDbType.NVarChar, 20, System.Data.ParameterDirection.Input, false, 0, 0, "own_refNo", System.Data.DataRowVersion.Original, null));


            //doc_srv_hdr1
            System.Data.SqlClient.SqlCommand sqlInsertDoc_srv_hdr1;
            // These three commands become the insert, update and delete commands of adBookOTLItm
            // for book_OTL_itm.
            System.Data.SqlClient.SqlCommand sqlUpdateDoc_srv_hdr1;
            System.Data.SqlClient.SqlCommand sqlDeleteDoc_srv_hdr1;

            sqlInsertDoc_srv_hdr1 = new System.Data.SqlClient.SqlCommand();
            sqlUpdateDoc_srv_hdr1 = new System.Data.SqlClient.SqlCommand();
            sqlDeleteDoc_srv_hdr1 = new System.Data.SqlClient.SqlCommand();
            this.adBookOTLItm.DeleteCommand = sqlDeleteDoc_srv_hdr1;
            this.adBookOTLItm.InsertCommand = sqlInsertDoc_srv_hdr1;
            this.adBookOTLItm.UpdateCommand = sqlUpdateDoc_srv_hdr1;
            // The local variables are reused for the item adapter. Reassigning them leaves
            // adBookOTLHdr untouched, because its mapping is already in that adapter's own
            // collection.
            dataTableMappings = this.adBookOTLItm.TableMappings;
            // Item columns here are cargoType, OTL_No, requestBy and requestDate, not the
            // cargo_type, sdl_no and requested_* names the simultaneous item helper binds. A
            // DataTable shaped for one adapter will not feed the other.
            mapping = new System.Data.Common.DataTableMapping[] {
            new System.Data.Common.DataTableMapping("Table", "book_OTL_itm", new System.Data.Common.DataColumnMapping[] {
                         new System.Data.Common.DataColumnMapping("own_refNo","own_refNo"),
                         new System.Data.Common.DataColumnMapping("cargoType","cargoType"),
                         new System.Data.Common.DataColumnMapping("OTL_No","OTL_No"),
                         new System.Data.Common.DataColumnMapping("volume","volume"),
                         new System.Data.Common.DataColumnMapping("requestBy","requestBy"),
                         new System.Data.Common.DataColumnMapping("requestDate","requestDate"),
                         new System.Data.Common.DataColumnMapping("remark","remark")})};
            dataTableMappings.AddRange(mapping);

            // 
            // sqlInsertDoc_srv_hdr1
            sqlInsertDoc_srv_hdr1.CommandText = "INSERT INTO book_OTL_itm(own_refNo, cargoType, OTL_No, volume, requestBy, requestDate, remark)" +
                " VALUES (@own_refNo, @cargoType, @OTL_No, @volume, @requestBy, @requestDate, @remark)";
            // The INSERT writes seven item columns, each taken from the current version of the
            // row.
            sqlInsertDoc_srv_hdr1.Connection = PortSqlMethod.sqlEGateway.GetConnection;
            sqlInsertDoc_srv_hdr1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@own_refNo", System.Data.SqlDbType.NVarChar, 20, "own_refNo"));
            sqlInsertDoc_srv_hdr1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@cargoType", System.Data.SqlDbType.NVarChar, 4, "cargoType"));
            sqlInsertDoc_srv_hdr1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@OTL_No", System.Data.SqlDbType.NVarChar, 20, "OTL_No"));
            sqlInsertDoc_srv_hdr1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@volume", System.Data.SqlDbType.Float, 8, "volume"));
            // requestBy allows up to 50 characters here, unlike requested_by, which the
            // simultaneous item helper sizes 10.
            sqlInsertDoc_srv_hdr1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@requestBy", System.Data.SqlDbType.NVarChar, 50, "requestBy"));
            sqlInsertDoc_srv_hdr1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@requestDate", System.Data.SqlDbType.DateTime, 8, "requestDate"));
            // remark is limited to 35 characters in these item commands, so a longer remark
            // reaches book_OTL_itm as its first 35 characters.
            sqlInsertDoc_srv_hdr1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@remark", System.Data.SqlDbType.NVarChar, 35, "remark"));
            // 
            // sqlUpdateDoc_srv_hdr1
            // 
            sqlUpdateDoc_srv_hdr1.CommandText = "UPDATE book_OTL_itm SET own_refNo = @own_refNo, cargoType = @cargoType, OTL_No = @OTL_No, " +
                "volume = @volume, requestBy = @requestBy, requestDate = @requestDate, remark = @remark WHERE (cargoType = @Original_cargoType) AND (own_refNo = @Original_own_refNo) ";
            // Items are matched on the original cargoType and original own_refNo together. An item
            // loaded as A1/X and edited to A1/Y is still found by A1/X, and any stored rows
            // sharing both values are all rewritten.
            sqlUpdateDoc_srv_hdr1.Connection = PortSqlMethod.sqlEGateway.GetConnection;
            sqlUpdateDoc_srv_hdr1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@own_refNo", System.Data.SqlDbType.NVarChar, 20, "own_refNo"));
            sqlUpdateDoc_srv_hdr1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@cargoType", System.Data.SqlDbType.NVarChar, 4, "cargoType"));
            sqlUpdateDoc_srv_hdr1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@OTL_No", System.Data.SqlDbType.NVarChar, 20, "OTL_No"));
            sqlUpdateDoc_srv_hdr1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@volume", System.Data.SqlDbType.Float, 8, "volume"));
            sqlUpdateDoc_srv_hdr1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@requestBy", System.Data.SqlDbType.NVarChar, 50, "requestBy"));
            sqlUpdateDoc_srv_hdr1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@requestDate", System.Data.SqlDbType.DateTime, 8, "requestDate"));
            sqlUpdateDoc_srv_hdr1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@remark", System.Data.SqlDbType.NVarChar, 35, "remark"));
            // Both WHERE values come from DataRowVersion.Original, which is why they need the
            // longer constructor with the version argument.
            sqlUpdateDoc_srv_hdr1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_cargoType", System.Data.SqlDbType.NVarChar, 4, System.Data.ParameterDirection.Input, false, 0, 0, "cargoType", System.Data.DataRowVersion.Original, null));
            sqlUpdateDoc_srv_hdr1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_own_refNo", System.Data.SqlDbType.NVarChar, 20, System.Data.ParameterDirection.Input, false, 0, 0, "own_refNo", System.Data.DataRowVersion.Original, null));
            // 
            // sqlDeleteDoc_srv_hdr1
            // 
            sqlDeleteDoc_srv_hdr1.CommandText = "DELETE FROM book_OTL_itm WHERE (cargoType = @Original_cargoType) AND (own_refNo = @Original_own_refNo)";
            // Uses the same two-column match as the update, so deleting an item removes stored
            // rows with that original cargoType and own_refNo.
            sqlDeleteDoc_srv_hdr1.Connection = PortSqlMethod.sqlEGateway.GetConnection;
            sqlDeleteDoc_srv_hdr1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_cargoType", System.Data.SqlDbType.NVarChar, 4, System.Data.ParameterDirection.Input, false, 0, 0, "cargoType", System.Data.DataRowVersion.Original, null));
            sqlDeleteDoc_srv_hdr1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_own_refNo", System.Data.SqlDbType.NVarChar, 20, System.Data.ParameterDirection.Input, false, 0, 0, "own_refNo", System.Data.DataRowVersion.Original, null));
        }

        /// <summary>
        /// Stored-procedure form of the header part of SetBookOTLAd. It builds a new adapter
        /// without table mappings and replaces whichever adBookOTLHdr existed before.
        /// </summary>
        private void setBookOTLHdr_Cmd()
        {
            this.adBookOTLHdr = new SqlDataAdapter();
            SqlCommand sqlInsert = new SqlCommand();
            SqlCommand sqlUpdate = new SqlCommand();
            SqlCommand sqlDelete = new SqlCommand();

            // The three types give the insert command the current values, the update command the
            // current values plus the original key, and the delete command the original key only.
            setBookOTLHdrParameter(ref sqlInsert, "sp_InsertBookOTLHdr", "add");
            this.adBookOTLHdr.InsertCommand = sqlInsert;
            setBookOTLHdrParameter(ref sqlUpdate, "sp_UpdBookOTLHdr", "upd");
            this.adBookOTLHdr.UpdateCommand = sqlUpdate;
            setBookOTLHdrParameter(ref sqlDelete, "sp_DelBookOTLHdr", "del");
            this.adBookOTLHdr.DeleteCommand = sqlDelete;
        }
        /// <summary>
        /// Stored-procedure form of the item part of SetBookOTLAd. It builds a new adBookOTLItm
        /// without table mappings, with its commands produced by setBookOTLItmParameter.
        /// </summary>
        private void setBookOTLItm_Cmd()
        {
            this.adBookOTLItm = new SqlDataAdapter();
            SqlCommand sqlInsert = new SqlCommand();
            SqlCommand sqlUpdate = new SqlCommand();
            SqlCommand sqlDelete = new SqlCommand();

            setBookOTLItmParameter(ref sqlInsert, "sp_InsertBookOTLItm", "add");
            this.adBookOTLItm.InsertCommand = sqlInsert;
            setBookOTLItmParameter(ref sqlUpdate, "sp_UpdBookOTLItm", "upd");
            this.adBookOTLItm.UpdateCommand = sqlUpdate;
            setBookOTLItmParameter(ref sqlDelete, "sp_DelBookOTLItm", "del");
            this.adBookOTLItm.DeleteCommand = sqlDelete;
        }

        /// <summary>
        /// Builds the OTL header stored-procedure command and returns it through cmd. It binds the
        /// same nineteen columns and sizes as the inline OTL header commands, with the type rules
        /// of the simultaneous header helper.
        /// </summary>
        private void setBookOTLHdrParameter(ref SqlCommand cmd, string procName, string type)
        {
            // The command passed in must not be null. It is cleared here and then replaced by the
            // command created next.
            cmd.Parameters.Clear();
            cmd = new SqlCommand(procName, PortSqlMethod.sqlEGateway.GetConnection);
            cmd.CommandType = CommandType.StoredProcedure;

            if (type != "del")
            {
                cmd.Parameters.Add(new SqlParameter("@own_refNo", SqlDbType.NVarChar, 20, "own_refNo"));
                cmd.Parameters.Add(new SqlParameter("@roc_no", SqlDbType.NVarChar, 14, "roc_no"));
                cmd.Parameters.Add(new SqlParameter("@user_id", SqlDbType.NVarChar, 14, "user_id"));
                cmd.Parameters.Add(new SqlParameter("@refNo", SqlDbType.NVarChar, 20, "refNo"));
                cmd.Parameters.Add(new SqlParameter("@apply_on", SqlDbType.DateTime, 8, "apply_on"));
                // Size 10 matches the inline OTL header commands, not the size 1 used for the
                // simultaneous header.
                cmd.Parameters.Add(new SqlParameter("@apply_status", SqlDbType.NVarChar, 10, "apply_status"));
                cmd.Parameters.Add(new SqlParameter("@apply_remark", SqlDbType.NVarChar, 250, "apply_remark"));
                cmd.Parameters.Add(new SqlParameter("@approve_by", SqlDbType.NVarChar, 10, "approve_by"));
                cmd.Parameters.Add(new SqlParameter("@approve_on", SqlDbType.DateTime, 8, "approve_on"));
                cmd.Parameters.Add(new SqlParameter("@approve_remark", SqlDbType.NVarChar, 250, "approve_remark"));
                cmd.Parameters.Add(new SqlParameter("@approve_status", SqlDbType.NVarChar, 1, "approve_status"));
                cmd.Parameters.Add(new SqlParameter("@scn_no", SqlDbType.NVarChar, 4, "scn_no"));
                cmd.Parameters.Add(new SqlParameter("@berth", SqlDbType.NVarChar, 8, "berth"));
                cmd.Parameters.Add(new SqlParameter("@applicant_name", SqlDbType.NVarChar, 50, "applicant_name"));
                cmd.Parameters.Add(new SqlParameter("@applicant_phone", SqlDbType.NVarChar, 15, "applicant_phone"));
                cmd.Parameters.Add(new SqlParameter("@from_glex", SqlDbType.Bit, 1, "from_glex"));
                cmd.Parameters.Add(new SqlParameter("@snrf", SqlDbType.NVarChar, 45, "snrf"));
                cmd.Parameters.Add(new SqlParameter("@from_id", SqlDbType.NVarChar, 14, "from_id"));
                cmd.Parameters.Add(new SqlParameter("@e_doc", SqlDbType.Bit, 1, "e_doc"));
            }

            // Bound to the original own_refNo so the update and delete procedures receive the key
            // the row was loaded with, even after own_refNo is edited.
            if (type != "add") cmd.Parameters.Add(new SqlParameter("@Original_own_refNo", SqlDbType.NVarChar, 20, ParameterDirection.Input, false, 0, 0, "own_refNo", DataRowVersion.Original, null));
        }
    }
}
