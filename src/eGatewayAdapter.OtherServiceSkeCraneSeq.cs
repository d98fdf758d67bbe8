/*
 * Builds SqlDataAdapter objects whose insert, update and delete commands call stored procedures
 * for three kinds of eGateway records: other service bookings, SKE loading lists and crane work
 * sequences, each with a header adapter and an item adapter. Each *_Cmd method creates one adapter
 * and hands three blank commands by ref to a matching parameter builder. The builder replaces each
 * blank with a stored procedure command on the PortSqlMethod.sqlEGateway connection. The builder
 * picks parameter sets from a type string: "add" gets only current column values, "del" only
 * original key values, and "upd" both. The public SetSKELoadAd and SetCraneSeqAd run the header
 * builder before the item builder and put any exception text in the shared errMsg field instead of
 * throwing.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using System.Windows.Forms;

namespace ra.port.eGatewayLib
{
    public partial class eGatewayAdapter
    {
        #region Book Other Service

        #region SetBookOtherServiceAd
        /// <summary>
        /// Rebuilds adBookOtherServiceHdr from scratch, so any commands it held before are dropped.
        /// No SelectCommand is set here, so this adapter only writes rows back through Update.
        /// Update sends each Added, Modified or Deleted row to the insert, update or delete
        /// command.
        /// </summary>
        private void setBookOtherServiceHdr_Cmd()
        {
            this.adBookOtherServiceHdr = new SqlDataAdapter();

            // These blank commands are placeholders. The parameter builder swaps each one for a
            // new command through the ref argument, and the adapter is given that replacement.
            SqlCommand insertCmd = new SqlCommand();
            SqlCommand updateCmd = new SqlCommand();
            SqlCommand deleteCmd = new SqlCommand();

            // "add" yields only the current-value parameters, so the insert procedure gets no
            // @Original_own_refNo.
            this.setBookOtherServiceHdrParameter(ref insertCmd, "sp_InsertBookOtherSerHdr", "add");
            this.adBookOtherServiceHdr.InsertCommand = insertCmd;

            // "upd" yields both sets: the new values from the row's current version and
            // @Original_own_refNo from its original version. With both, the procedure can find a
            // row whose own_refNo itself was changed.
            this.setBookOtherServiceHdrParameter(ref updateCmd, "sp_UpdBookOtherSerHdr", "upd");
            this.adBookOtherServiceHdr.UpdateCommand = updateCmd;

            // "del" yields only @Original_own_refNo, since a deleted row's current values cannot
            // be read.
            this.setBookOtherServiceHdrParameter(ref deleteCmd, "sp_DelBookOtherSerHdr", "del");
            this.adBookOtherServiceHdr.DeleteCommand = deleteCmd;

        }

        /// <summary>
        /// Same layout as the header adapter, for service item rows. The item procedures locate a
        /// row by own_refNo, PPS and ServiceType together, as the original-value parameters in the
        /// item builder show.
        /// </summary>
        private void setBookOtherServiceItm_Cmd()
        {
            this.adBookOtherServiceItm = new SqlDataAdapter();

            SqlCommand insertCmd = new SqlCommand();
            SqlCommand updateCmd = new SqlCommand();
            SqlCommand deleteCmd = new SqlCommand();

            this.setBookOtherServiceItmParameter(ref insertCmd, "sp_InsertBookOtherSerItm", "add");
            this.adBookOtherServiceItm.InsertCommand = insertCmd;

            this.setBookOtherServiceItmParameter(ref updateCmd, "sp_UpdBookOtherSerItm", "upd");
            this.adBookOtherServiceItm.UpdateCommand = updateCmd;

            this.setBookOtherServiceItmParameter(ref deleteCmd, "sp_DelBookOtherSerItm", "del");
            this.adBookOtherServiceItm.DeleteCommand = deleteCmd;

        }

        #endregion


        /// <summary>
        /// Fills in the command for one header procedure. procName names the stored procedure, and
        /// type picks the parameters. Any value other than "del" adds the current-value set, and
        /// any value other than "add" adds the original key, so "upd" or an unknown string gets
        /// both.
        /// </summary>
        private void setBookOtherServiceHdrParameter(ref SqlCommand cmd, string procName, string type)
        {

            cmd.Parameters.Clear();

            // Assigning through ref is what hands the built command back. The caller's variable
            // then points to this new command, bound to the connection that
            // PortSqlMethod.sqlEGateway.GetConnection returns.
            cmd = new SqlCommand(procName, PortSqlMethod.sqlEGateway.GetConnection);

            // With StoredProcedure, CommandText is taken as a procedure name and the parameters
            // are passed by name, so each name below must match a parameter of that procedure.
            cmd.CommandType = CommandType.StoredProcedure;

            if (type != "del")
            {
                // Each parameter's last argument is its source column: on Update the adapter
                // copies that column of the row, in its current version, into the parameter. A
                // string longer than the given size is cut to that size when sent; for example, a
                // 260-character apply_remark is sent as its first 250 characters.
                cmd.Parameters.Add(new SqlParameter("@own_refNo", SqlDbType.NVarChar, 20, "own_refNo"));
                cmd.Parameters.Add(new SqlParameter("@roc_no", SqlDbType.NVarChar, 14, "roc_no"));
                cmd.Parameters.Add(new SqlParameter("@user_id", SqlDbType.NVarChar, 14, "user_id"));
                cmd.Parameters.Add(new SqlParameter("@from_id", SqlDbType.NVarChar, 14, "from_id"));
                cmd.Parameters.Add(new SqlParameter("@refNo", SqlDbType.NVarChar, 20, "refNo"));
                // For fixed-length types such as DateTime, Bit, Int and Float the size argument
                // has no effect; only the NVarChar sizes limit values.
                cmd.Parameters.Add(new SqlParameter("@apply_on", SqlDbType.DateTime, 8, "apply_on"));
                cmd.Parameters.Add(new SqlParameter("@apply_status", SqlDbType.NVarChar, 1, "apply_status"));
                cmd.Parameters.Add(new SqlParameter("@apply_remark", SqlDbType.NVarChar, 250, "apply_remark"));
                cmd.Parameters.Add(new SqlParameter("@approve_by", SqlDbType.NVarChar, 10, "approve_by"));
                cmd.Parameters.Add(new SqlParameter("@approve_on", SqlDbType.DateTime, 8, "approve_on"));
                cmd.Parameters.Add(new SqlParameter("@approve_status", SqlDbType.NVarChar, 1, "approve_status"));
                cmd.Parameters.Add(new SqlParameter("@approve_remark", SqlDbType.NVarChar, 250, "approve_remark"));
                cmd.Parameters.Add(new SqlParameter("@note", SqlDbType.NVarChar, 250, "note"));
                // scn_no is 4 characters here, but 10 in the SKE and crane header commands.
                cmd.Parameters.Add(new SqlParameter("@scn_no", SqlDbType.NVarChar, 4, "scn_no"));
                cmd.Parameters.Add(new SqlParameter("@berth", SqlDbType.NVarChar, 8, "berth"));
                cmd.Parameters.Add(new SqlParameter("@applicant_name", SqlDbType.NVarChar, 50, "applicant_name"));
                cmd.Parameters.Add(new SqlParameter("@applicant_phone", SqlDbType.NVarChar, 15, "applicant_phone"));
                cmd.Parameters.Add(new SqlParameter("@from_glex", SqlDbType.Bit, 1, "from_glex"));
                cmd.Parameters.Add(new SqlParameter("@SNRF", SqlDbType.NVarChar, 45, "SNRF"));
                cmd.Parameters.Add(new SqlParameter("@e_doc", SqlDbType.Bit, 1, "e_doc"));


            }
            // DataRowVersion.Original gives the value the row had when loaded or last accepted. If
            // own_refNo moved from A to B, @own_refNo carries B while @Original_own_refNo carries
            // A.
            if (type != "add")
                //get original primary key
                cmd.Parameters.Add(new SqlParameter("@Original_own_refNo", SqlDbType.NVarChar, 20, ParameterDirection.Input, false, 0, 0, "own_refNo", DataRowVersion.Original, null));


        }

        /// <summary>
        /// Builds one service item procedure command with the same type rule as the header builder.
        /// The item carries own_refNo, the header's key column, plus its own fields.
        /// </summary>
        private void setBookOtherServiceItmParameter(ref SqlCommand cmd, string procName, string type)
        {

            cmd.Parameters.Clear();

            cmd = new SqlCommand(procName, PortSqlMethod.sqlEGateway.GetConnection);

            cmd.CommandType = CommandType.StoredProcedure;
            if (type != "del")
            {
                cmd.Parameters.Add(new SqlParameter("@own_refNo", SqlDbType.NVarChar, 20, "own_refNo"));
                cmd.Parameters.Add(new SqlParameter("@PPS", SqlDbType.NVarChar, 20, "PPS"));
                cmd.Parameters.Add(new SqlParameter("@ServiceType", SqlDbType.NVarChar, 10, "ServiceType"));
                cmd.Parameters.Add(new SqlParameter("@requestDate", SqlDbType.DateTime, 8, "requestDate"));
                cmd.Parameters.Add(new SqlParameter("@startTime", SqlDbType.NVarChar, 10, "startTime"));
                cmd.Parameters.Add(new SqlParameter("@endTime", SqlDbType.NVarChar, 10, "endTime"));
                // Quantity is sent as a SQL float, so fractional amounts such as 2.5 pass through
                // unrounded.
                cmd.Parameters.Add(new SqlParameter("@Quantity", SqlDbType.Float, 8, "Quantity"));
                cmd.Parameters.Add(new SqlParameter("@Quantity_unit", SqlDbType.NVarChar, 3, "Quantity_unit"));
                cmd.Parameters.Add(new SqlParameter("@SerRemark", SqlDbType.NVarChar, 35, "SerRemark"));
                cmd.Parameters.Add(new SqlParameter("@location", SqlDbType.NVarChar, 5, "location"));
                cmd.Parameters.Add(new SqlParameter("@resquestBy", SqlDbType.NVarChar, 10, "resquestBy"));

            }
            // The item key has three parts, so update and delete get three original-value
            // parameters. If any of own_refNo, PPS or ServiceType is edited, the originals still
            // point at the stored row.
            if (type != "add")
            {
                //get original primary key
                cmd.Parameters.Add(new SqlParameter("@Original_own_refNo", SqlDbType.NVarChar, 20, ParameterDirection.Input, false, 0, 0, "own_refNo", DataRowVersion.Original, null));
                cmd.Parameters.Add(new SqlParameter("@Original_PPS", SqlDbType.NVarChar, 20, ParameterDirection.Input, false, 0, 0, "PPS", DataRowVersion.Original, null));
                cmd.Parameters.Add(new SqlParameter("@Original_ServiceType", SqlDbType.NVarChar, 10, ParameterDirection.Input, false, 0, 0, "ServiceType", DataRowVersion.Original, null));
            }

        }

        #endregion

        #region SKE Loading

        /// <summary>
        /// Public entry for the SKE loading adapters. It returns nothing, so a caller learns of a
        /// failure only by reading errMsg afterwards. This method does not clear errMsg on success,
        /// so an earlier message stays in place.
        /// </summary>
        public void SetSKELoadAd()
        {
            try 
            {
                // The header adapter is built first. If it throws, the item builder never runs and
                // adSKELoadItm keeps whatever it held before.
                this.setInsSKEHdr_Cmd();
                this.setInsSKEItm_Cmd();
            }
            catch (Exception ex) 
            {
                // The stored text is the failing method's name, the exception source and the
                // message, one per line.
                errMsg = ex.TargetSite.Name + "\n" + ex.Source + "\n" + ex.Message;
            }
        }

        #region Insert SKE Loading Hdr
        /// <summary>
        /// Rebuilds adSKELoadHdr with insert, update and delete commands for SKE loading headers,
        /// keyed by own_refNo alone.
        /// </summary>
        private void setInsSKEHdr_Cmd()
        {
            this.adSKELoadHdr = new SqlDataAdapter();

            SqlCommand insertCmd = new SqlCommand();
            SqlCommand updateCmd = new SqlCommand();
            SqlCommand deleteCmd = new SqlCommand();

            this.setInsSKEHdrParameter(ref insertCmd, "sp_InsertInsSKEHdr", "add");
            this.adSKELoadHdr.InsertCommand = insertCmd;

            this.setInsSKEHdrParameter(ref updateCmd, "sp_UpdInsSKEHdr", "upd");
            this.adSKELoadHdr.UpdateCommand = updateCmd;

            this.setInsSKEHdrParameter(ref deleteCmd, "sp_DelInsSKEHdr", "del");
            this.adSKELoadHdr.DeleteCommand = deleteCmd;

        }

        private void setInsSKEHdrParameter(ref SqlCommand cmd, string procName, string type)
        {

            cmd.Parameters.Clear();

            cmd = new SqlCommand(procName, PortSqlMethod.sqlEGateway.GetConnection);

            cmd.CommandType = CommandType.StoredProcedure;

            if (type != "del")
            {
                // A ReturnValue parameter receives the procedure's return status after it runs.
                // Its empty source column means the value is not mapped into any row column and is
                // read from the command's parameter. It is added for insert and update, not for
                // delete.
                cmd.Parameters.Add(new SqlParameter("@RETURN_VALUE", SqlDbType.Int, 4, ParameterDirection.ReturnValue, false, 0, 0, "", DataRowVersion.Current, null));
                cmd.Parameters.Add(new SqlParameter("@own_refNo", SqlDbType.NVarChar, 20, "own_refNo"));
                cmd.Parameters.Add(new SqlParameter("@refNo", SqlDbType.NVarChar, 20, "refNo"));
                cmd.Parameters.Add(new SqlParameter("@roc_no", SqlDbType.NVarChar, 14, "roc_no"));
                cmd.Parameters.Add(new SqlParameter("@user_id", SqlDbType.NVarChar, 14, "user_id"));
                cmd.Parameters.Add(new SqlParameter("@from_id", SqlDbType.NVarChar, 14, "from_id"));
                cmd.Parameters.Add(new SqlParameter("@SNRF", SqlDbType.NVarChar, 45, "SNRF"));
                cmd.Parameters.Add(new SqlParameter("@apply_on", SqlDbType.DateTime, 8, "apply_on"));
                cmd.Parameters.Add(new SqlParameter("@apply_status", SqlDbType.NVarChar, 1, "apply_status"));
                cmd.Parameters.Add(new SqlParameter("@apply_remark", SqlDbType.NVarChar, 250, "apply_remark"));
                cmd.Parameters.Add(new SqlParameter("@approve_on", SqlDbType.DateTime, 8, "approve_on"));
                cmd.Parameters.Add(new SqlParameter("@approve_by", SqlDbType.NVarChar, 10, "approve_by"));
                cmd.Parameters.Add(new SqlParameter("@approve_status", SqlDbType.NVarChar, 1, "approve_status"));
                cmd.Parameters.Add(new SqlParameter("@approve_remark", SqlDbType.NVarChar, 250, "approve_remark"));
                cmd.Parameters.Add(new SqlParameter("@note", SqlDbType.NVarChar, 250, "note"));
                cmd.Parameters.Add(new SqlParameter("@scn_no", SqlDbType.NVarChar, 10, "scn_no"));
                cmd.Parameters.Add(new SqlParameter("@sa", SqlDbType.NVarChar, 4, "sa"));
                cmd.Parameters.Add(new SqlParameter("@from_glex", SqlDbType.Bit, 1, "from_glex"));
                cmd.Parameters.Add(new SqlParameter("@e_doc", SqlDbType.Bit, 1, "e_doc"));
                cmd.Parameters.Add(new SqlParameter("@applicant_name", SqlDbType.NVarChar, 50, "applicant_name"));
                cmd.Parameters.Add(new SqlParameter("@applicant_phone", SqlDbType.NVarChar, 15, "applicant_phone"));
            }
            if (type != "add")
                //get original primary key
                cmd.Parameters.Add(new SqlParameter("@Original_own_refNo", SqlDbType.NVarChar, 20, ParameterDirection.Input, false, 0, 0, "own_refNo", DataRowVersion.Original, null));


        }
        #endregion

        #region Insert SKE Loading Itm
        /// <summary>
        /// Rebuilds adSKELoadItm for the container rows of an SKE loading list. Each row carries
        /// own_refNo, the header's key column.
        /// </summary>
        private void setInsSKEItm_Cmd()
        {
            this.adSKELoadItm = new SqlDataAdapter();

            SqlCommand insertCmd = new SqlCommand();
            SqlCommand updateCmd = new SqlCommand();
            SqlCommand deleteCmd = new SqlCommand();

            this.setInsSKEItmParameter(ref insertCmd, "sp_InsertInsSKEItm", "add");
            this.adSKELoadItm.InsertCommand = insertCmd;

            this.setInsSKEItmParameter(ref updateCmd, "sp_UpdInsSKEItm", "upd");
            this.adSKELoadItm.UpdateCommand = updateCmd;

            this.setInsSKEItmParameter(ref deleteCmd, "sp_DelInsSKEItm", "del");
            this.adSKELoadItm.DeleteCommand = deleteCmd;

        }

        /// <summary>
        /// Container item builder. Update and delete find a row by cont_no and own_refNo together,
        /// both taken from the row's original version.
        /// </summary>
        private void setInsSKEItmParameter(ref SqlCommand cmd, string procName, string type)
        {

            cmd.Parameters.Clear();

            cmd = new SqlCommand(procName, PortSqlMethod.sqlEGateway.GetConnection);

            cmd.CommandType = CommandType.StoredProcedure;

            if (type != "del")
            {
                cmd.Parameters.Add(new SqlParameter("@own_refNo", SqlDbType.NVarChar, 20, "own_refNo"));
                cmd.Parameters.Add(new SqlParameter("@cont_no", SqlDbType.NVarChar, 17, "cont_no"));
                cmd.Parameters.Add(new SqlParameter("@cont_type", SqlDbType.NVarChar, 2, "cont_type"));
                cmd.Parameters.Add(new SqlParameter("@cont_size", SqlDbType.NVarChar, 2, "cont_size"));
                cmd.Parameters.Add(new SqlParameter("@cont_status", SqlDbType.NVarChar, 3, "cont_status"));
                cmd.Parameters.Add(new SqlParameter("@cont_ton", SqlDbType.Float, 8, "cont_ton"));
                cmd.Parameters.Add(new SqlParameter("@cont_height", SqlDbType.Float, 8, "cont_height"));
                cmd.Parameters.Add(new SqlParameter("@cont_width", SqlDbType.Float, 8, "cont_width"));
                cmd.Parameters.Add(new SqlParameter("@cont_operator_code", SqlDbType.NVarChar, 10, "cont_operator_code"));
                cmd.Parameters.Add(new SqlParameter("@cont_operator_desc", SqlDbType.NVarChar, 50, "cont_operator_desc"));
                // load_seq is an Int, so the loading order goes to the procedure as a whole number
                // taken from the row.
                cmd.Parameters.Add(new SqlParameter("@load_seq", SqlDbType.Int, 4, "load_seq"));
                cmd.Parameters.Add(new SqlParameter("@stowage_pos", SqlDbType.NVarChar, 10, "stowage_pos"));
                cmd.Parameters.Add(new SqlParameter("@exporter", SqlDbType.NVarChar, 35, "exporter"));
                cmd.Parameters.Add(new SqlParameter("@cont_remark", SqlDbType.NVarChar, 50, "cont_remark"));
            }
            // Both key parts are sent as originals. Editing a container number, or moving it to
            // another own_refNo, still updates or deletes the stored row.
            if (type != "add")
            {
                //get original primary key
                cmd.Parameters.Add(new SqlParameter("@Original_cont_no", SqlDbType.NVarChar, 17, ParameterDirection.Input, false, 0, 0, "cont_no", DataRowVersion.Original, null));
                cmd.Parameters.Add(new SqlParameter("@Original_own_refNo", SqlDbType.NVarChar, 20, ParameterDirection.Input, false, 0, 0, "own_refNo", DataRowVersion.Original, null));
            }

        }

        #endregion

        #endregion

        #region CraneSeqDet
        /// <summary>
        /// Builds the header and bay line adapters for crane work sequences. An exception is caught
        /// and kept in errMsg, not thrown. The value returned is blnSuccess, which is true only
        /// when both adapters are built.
        /// </summary>
        public bool SetCraneSeqAd()
        {
            bool blnSuccess = false;
            try
            {
                // Header before item, as in SetSKELoadAd. A failure in the header step leaves
                // adCraneSeqItm untouched.
                this.setInsCraneSeqHdr_Cmd();
                this.setInsCraneSeqItm_Cmd();
                // Reached only if neither builder threw, so a true result means both adapters were
                // replaced.
                blnSuccess = true;
            }
            catch (Exception ex)
            {
                // Same three-line errMsg format as SetSKELoadAd. After a failure the caller
                // receives false and reads the detail from errMsg.
                errMsg = ex.TargetSite.Name + "\n" + ex.Source + "\n" + ex.Message;
            }

            return blnSuccess;
        }

        #region Insert Crane Seq Hdr
        /// <summary>
        /// Rebuilds adCraneSeqHdr with insert, update and delete procedure commands for crane
        /// sequence headers, keyed by own_refNo alone.
        /// </summary>
        private void setInsCraneSeqHdr_Cmd()
        {
            this.adCraneSeqHdr = new SqlDataAdapter();

            SqlCommand insertCmd = new SqlCommand();
            SqlCommand updateCmd = new SqlCommand();
            SqlCommand deleteCmd = new SqlCommand();

            this.setInsCraneSeqHdrParameter(ref insertCmd, "sp_InsertInsCraneHdr", "add");
            this.adCraneSeqHdr.InsertCommand = insertCmd;

            this.setInsCraneSeqHdrParameter(ref updateCmd, "sp_UpdInsCraneHdr", "upd");
            this.adCraneSeqHdr.UpdateCommand = updateCmd;

            this.setInsCraneSeqHdrParameter(ref deleteCmd, "sp_DelInsCraneHdr", "del");
            this.adCraneSeqHdr.DeleteCommand = deleteCmd;

        }

        private void setInsCraneSeqHdrParameter(ref SqlCommand cmd, string procName, string type)
        {

            cmd.Parameters.Clear();

            cmd = new SqlCommand(procName, PortSqlMethod.sqlEGateway.GetConnection);

            cmd.CommandType = CommandType.StoredProcedure;

            if (type != "del")
            {
                cmd.Parameters.Add(new SqlParameter("@own_refNo", SqlDbType.NVarChar, 20, "own_refNo"));
                cmd.Parameters.Add(new SqlParameter("@refNo", SqlDbType.NVarChar, 20, "refNo"));
                cmd.Parameters.Add(new SqlParameter("@roc_no", SqlDbType.NVarChar, 14, "roc_no"));
                cmd.Parameters.Add(new SqlParameter("@user_id", SqlDbType.NVarChar, 14, "user_id"));
                cmd.Parameters.Add(new SqlParameter("@from_id", SqlDbType.NVarChar, 14, "from_id"));
                cmd.Parameters.Add(new SqlParameter("@SNRF", SqlDbType.NVarChar, 45, "SNRF"));
                cmd.Parameters.Add(new SqlParameter("@apply_on", SqlDbType.DateTime, 8, "apply_on"));
                cmd.Parameters.Add(new SqlParameter("@apply_status", SqlDbType.NVarChar, 1, "apply_status"));
                cmd.Parameters.Add(new SqlParameter("@apply_remark", SqlDbType.NVarChar, 250, "apply_remark"));
                cmd.Parameters.Add(new SqlParameter("@approve_by", SqlDbType.NVarChar, 10, "approve_by"));
                cmd.Parameters.Add(new SqlParameter("@approve_on", SqlDbType.DateTime, 8, "approve_on"));
                cmd.Parameters.Add(new SqlParameter("@approve_status", SqlDbType.NVarChar, 1, "approve_status"));
                cmd.Parameters.Add(new SqlParameter("@approve_remark", SqlDbType.NVarChar, 250, "approve_remark"));
                cmd.Parameters.Add(new SqlParameter("@note", SqlDbType.NVarChar, 250, "note"));
                cmd.Parameters.Add(new SqlParameter("@scn_no", SqlDbType.NVarChar, 10, "scn_no"));
                cmd.Parameters.Add(new SqlParameter("@sa", SqlDbType.NVarChar, 4, "sa"));
                // no_of_crane is sent as an Int from the row's column of that name.
                cmd.Parameters.Add(new SqlParameter("@no_of_crane", SqlDbType.Int, 4, "no_of_crane"));
                cmd.Parameters.Add(new SqlParameter("@from_glex", SqlDbType.Bit, 1, "from_glex"));
                cmd.Parameters.Add(new SqlParameter("@e_doc", SqlDbType.Bit, 1, "e_doc"));
                cmd.Parameters.Add(new SqlParameter("@applicant_name", SqlDbType.NVarChar, 50, "applicant_name"));
                cmd.Parameters.Add(new SqlParameter("@applicant_phone", SqlDbType.NVarChar, 15, "applicant_phone"));
            }
            if (type != "add")
                //get original primary key
                cmd.Parameters.Add(new SqlParameter("@Original_own_refNo", SqlDbType.NVarChar, 20, ParameterDirection.Input, false, 0, 0, "own_refNo", DataRowVersion.Original, null));


        }
        #endregion

        #region Insert Crane Seq Itm
        /// <summary>
        /// Rebuilds adCraneSeqItm for the per-bay lines of a crane sequence, in the same
        /// three-command layout as the other adapters.
        /// </summary>
        private void setInsCraneSeqItm_Cmd()
        {
            this.adCraneSeqItm = new SqlDataAdapter();

            SqlCommand insertCmd = new SqlCommand();
            SqlCommand updateCmd = new SqlCommand();
            SqlCommand deleteCmd = new SqlCommand();

            this.setInsCraneSeqItmParameter(ref insertCmd, "sp_InsertInsCraneItm", "add");
            this.adCraneSeqItm.InsertCommand = insertCmd;

            this.setInsCraneSeqItmParameter(ref updateCmd, "sp_UpdInsCraneItm", "upd");
            this.adCraneSeqItm.UpdateCommand = updateCmd;

            this.setInsCraneSeqItmParameter(ref deleteCmd, "sp_DelInsCraneItm", "del");
            this.adCraneSeqItm.DeleteCommand = deleteCmd;

        }

        /// <summary>
        /// Bay line builder. On update and delete a line is found by itm_index and own_refNo
        /// together.
        /// </summary>
        private void setInsCraneSeqItmParameter(ref SqlCommand cmd, string procName, string type)
        {

            cmd.Parameters.Clear();

            cmd = new SqlCommand(procName, PortSqlMethod.sqlEGateway.GetConnection);

            cmd.CommandType = CommandType.StoredProcedure;

            if (type != "del")
            {
                cmd.Parameters.Add(new SqlParameter("@own_refNo", SqlDbType.NVarChar, 20, "own_refNo"));
                // itm_index and own_refNo form the key used by the original-value parameters, so
                // the update and delete procedures cannot tell apart two lines that share both
                // values.
                cmd.Parameters.Add(new SqlParameter("@itm_index", SqlDbType.Int, 4, "itm_index"));
                cmd.Parameters.Add(new SqlParameter("@bay", SqlDbType.NVarChar, 10, "bay"));
                cmd.Parameters.Add(new SqlParameter("@trx_type", SqlDbType.NVarChar, 1, "trx_type"));
                // con_20, con_40, con_45 and cont_total are each sent as an Int from the row as it
                // stands; nothing here checks them against one another.
                cmd.Parameters.Add(new SqlParameter("@con_20", SqlDbType.Int, 4, "con_20"));
                cmd.Parameters.Add(new SqlParameter("@con_40", SqlDbType.Int, 4, "con_40"));
                cmd.Parameters.Add(new SqlParameter("@con_45", SqlDbType.Int, 4, "con_45"));
                cmd.Parameters.Add(new SqlParameter("@cont_total", SqlDbType.Int, 4, "cont_total"));
                cmd.Parameters.Add(new SqlParameter("@cont_remark", SqlDbType.NVarChar, 50, "cont_remark"));
            }
            if (type != "add")
            {
                //get original primary key
                cmd.Parameters.Add(new SqlParameter("@Original_itm_index", SqlDbType.Int, 4, ParameterDirection.Input, false, 0, 0, "itm_index", DataRowVersion.Original, null));
                cmd.Parameters.Add(new SqlParameter("@Original_own_refNo", SqlDbType.NVarChar, 20, ParameterDirection.Input, false, 0, 0, "own_refNo", DataRowVersion.Original, null));
            }

        }

        #endregion
        #endregion

    }
}
