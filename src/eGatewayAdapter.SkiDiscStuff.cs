/*
 * Builds the SqlDataAdapter objects that write two header/item table pairs back to the eGateway
 * database through stored procedures: one pair for SKI discharge applications and one for stuffing
 * requests. For each adapter, a *_Cmd method creates a fresh adapter and calls a parameter helper
 * three times, with "add", "upd" and "del", to get the insert, update and delete commands. Each
 * helper replaces the caller's command with a stored-procedure command on the connection from
 * PortSqlMethod.sqlEGateway.GetConnection. It binds parameters to DataRow columns by source-column
 * name, so a later adapter Update call can fill them from each changed row. Update and delete
 * commands also carry Original_ key parameters read from the row's original version, and
 * SetStuffAd is the public entry that builds the stuffing adapters and reports failure through
 * errMsg.
 */
using System.Data;
using System.Data.SqlClient;

namespace ra.port.eGatewayLib
{
    /// <summary>
    /// 電子閘口 SqlServer 可轉儲的eGateway 之類別
    /// </summary>
    public partial class eGatewayAdapter
    {
        #region 設定SKi申請卸貨 所需SQL指令

        #region 設定SKi申請卸貨表頭 InsSKIHdr
        /// <summary>
        /// 設定SKi申請卸貨表頭之SQL指令
        /// </summary>
        private void setInsSKIHdr_Cmd()
        {
            // Replaces any earlier adapter in this field, so commands built by a previous call are
            // dropped; this header's update and delete commands key on own_refNo alone.
            adSKIDiscHdr = new SqlDataAdapter();

            // These placeholders only need to be non-null, because the helper calls
            // Parameters.Clear on them before swapping in the command it builds.
            SqlCommand insCmd = new SqlCommand();
            SqlCommand updCmd = new SqlCommand();
            SqlCommand delCmd = new SqlCommand();

            // The ref argument lets the helper hand back its newly created command; passed by
            // value, the adapter would get the empty placeholder instead.
            setInsSKIHdrParameter(ref insCmd, "sp_InsertInsSKIHdr", "add");
            adSKIDiscHdr.InsertCommand = insCmd;

            // "upd" gets both the current-value parameters and @Original_own_refNo, so a row whose
            // own_refNo was edited is still located by its old value.
            setInsSKIHdrParameter(ref updCmd, "sp_UpdInsSKIHdr", "upd");
            adSKIDiscHdr.UpdateCommand = updCmd;

            // "del" gets only @Original_own_refNo, the value the stored procedure receives to pick
            // the row being removed.
            setInsSKIHdrParameter(ref delCmd, "sp_DelInsSKIHdr", "del");
            adSKIDiscHdr.DeleteCommand = delCmd;
        }
        #endregion

        #region 設定SKi申請卸貨表身 InsSKIItm
        /// <summary>
        /// 設定SKi申請卸貨表身之SQL指令
        /// </summary>
        private void setInsSKIItm_Cmd()
        {
            // The item adapter's update and delete commands identify a row by own_refNo together
            // with cont_no, unlike the header, which uses own_refNo alone.
            adSKIDiscItm = new SqlDataAdapter();

            SqlCommand insCmd = new SqlCommand();
            SqlCommand updCmd = new SqlCommand();
            SqlCommand delCmd = new SqlCommand();

            setInsSKIItmParameter(ref insCmd, "sp_InsertInsSKIItm", "add");
            adSKIDiscItm.InsertCommand = insCmd;

            setInsSKIItmParameter(ref updCmd, "sp_UpdInsSKIItm", "upd");
            adSKIDiscItm.UpdateCommand = updCmd;

            setInsSKIItmParameter(ref delCmd, "sp_DelInsSKIItm", "del");
            adSKIDiscItm.DeleteCommand = delCmd;
        }
        #endregion

        #region 設定SKi申請卸貨表頭的Sp參數 setInsSKIHdrParameter
        /// <summary>
        /// 設定SKi申請卸貨表頭的Sp參數
        /// </summary>
        private void setInsSKIHdrParameter(ref SqlCommand cmd, string procName, string type)
        {
            // Clears the caller's object, which must not be null or this throws
            // NullReferenceException; the next line then replaces that object entirely.
            cmd.Parameters.Clear();

            // Reassigning the ref parameter is what the caller sees; the command runs by procedure
            // name on the eGateway connection rather than as SQL text.
            cmd = new SqlCommand(procName, PortSqlMethod.sqlEGateway.GetConnection);
            cmd.CommandType = CommandType.StoredProcedure;

            // type is compared only against literal strings: "add" gets just this block, "del"
            // just the Original_ key, and any other value, "upd" included, gets both.
            if (type != "del")
            {
                // The fourth argument is the DataRow column the adapter reads from; with no row
                // version given, the row's current value is used.
                cmd.Parameters.Add(new SqlParameter("@own_refNo", SqlDbType.NVarChar, 20, "own_refNo"));
                cmd.Parameters.Add(new SqlParameter("@refNo", SqlDbType.NVarChar, 20, "refNo"));
                cmd.Parameters.Add(new SqlParameter("@from_id", SqlDbType.NVarChar, 14, "from_id"));
                cmd.Parameters.Add(new SqlParameter("@user_id", SqlDbType.NVarChar, 14, "user_id"));
                cmd.Parameters.Add(new SqlParameter("@roc_no", SqlDbType.NVarChar, 14, "roc_no"));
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
            // Reads own_refNo from DataRowVersion.Original: if a row's own_refNo changed from A1
            // to A2, @own_refNo receives A2 and this parameter receives A1, so the procedure can
            // match the stored row.
            if (type != "add")
                cmd.Parameters.Add(new SqlParameter("@Original_own_refNo", SqlDbType.NVarChar, 20,
                    ParameterDirection.Input, false, 0, 0, "own_refNo", DataRowVersion.Original, null));
        }
        #endregion

        #region 設定SKi申請卸貨表身的Sp參數 setInsSKIItmParameter
        /// <summary>
        /// 設定SKi申請卸貨表身的Sp參數
        /// </summary>
        private void setInsSKIItmParameter(ref SqlCommand cmd, string procName, string type)
        {
            // Same contract as the header helper: cmd must be non-null on entry and is replaced by
            // a new stored-procedure command.
            cmd.Parameters.Clear();

            cmd = new SqlCommand(procName, PortSqlMethod.sqlEGateway.GetConnection);
            cmd.CommandType = CommandType.StoredProcedure;

            if (type != "del")
            {
                cmd.Parameters.Add(new SqlParameter("@own_refNo", SqlDbType.NVarChar, 20, "own_refNo"));
                // cont_no is part of this table's key, so it appears here as a current value and
                // below as an original value.
                cmd.Parameters.Add(new SqlParameter("@cont_no", SqlDbType.NVarChar, 17, "cont_no"));
                cmd.Parameters.Add(new SqlParameter("@cont_type", SqlDbType.NVarChar, 2, "cont_type"));
                cmd.Parameters.Add(new SqlParameter("@cont_height", SqlDbType.Float, 8, "cont_height"));
                cmd.Parameters.Add(new SqlParameter("@cont_width", SqlDbType.Float, 8, "cont_width"));
                cmd.Parameters.Add(new SqlParameter("@cont_size", SqlDbType.NVarChar, 3, "cont_size"));
                cmd.Parameters.Add(new SqlParameter("@cont_status", SqlDbType.NVarChar, 3, "cont_status"));
                cmd.Parameters.Add(new SqlParameter("@cont_ton", SqlDbType.Float, 8, "cont_ton"));
                cmd.Parameters.Add(new SqlParameter("@cont_operator_code", SqlDbType.NVarChar, 10, "cont_operator_code"));
                cmd.Parameters.Add(new SqlParameter("@cont_operator_desc", SqlDbType.NVarChar, 50, "cont_operator_desc"));
                cmd.Parameters.Add(new SqlParameter("@disc_seq", SqlDbType.Int, 4, "disc_seq"));
                cmd.Parameters.Add(new SqlParameter("@ship_stow", SqlDbType.NVarChar, 10, "ship_stow"));
                cmd.Parameters.Add(new SqlParameter("@stowage_pos", SqlDbType.NVarChar, 10, "stowage_pos"));
                cmd.Parameters.Add(new SqlParameter("@importer", SqlDbType.NVarChar, 35, "importer"));
            }
            // For "upd" and "del" both key parts are sent as original values; with own_refNo R1
            // and cont_no edited from C1 to C2, the procedure receives @cont_no C2 and
            // @Original_cont_no C1.
            if (type != "add")
            {
                cmd.Parameters.Add(new SqlParameter("@Original_cont_no", SqlDbType.NVarChar, 17,
                    ParameterDirection.Input, false, 0, 0, "cont_no", DataRowVersion.Original, null));
                cmd.Parameters.Add(new SqlParameter("@Original_own_refNo", SqlDbType.NVarChar, 20,
                    ParameterDirection.Input, false, 0, 0, "own_refNo", DataRowVersion.Original, null));
          
            }
            
        }
        #endregion
       
        #endregion

        #region 設定STAFFING REQUEST 所需SQL指令

        /// <summary>
        /// Builds the header and item adapters for stuffing requests and reports success as a bool;
        /// no exception escapes, so callers must check the result and read errMsg when it is false.
        /// </summary>
        public bool SetStuffAd()
        {
            // Starts false and is set true only once both setup steps complete.
            bool retVal = false;
            try
            {

                // Header first, item second; if the item step throws, adStuffHdr has already been
                // rebuilt while adStuffItm may hold a new adapter with only some of its commands
                // set.
                setInsStuffHdr_Cmd();
                setInsStuffItm_Cmd();
                retVal = true;
                            }
            catch (System.Exception myException)
            {
                // The message joins the failing method's name, the exception source and its text,
                // separated by newlines.
                this.errMsg = myException.TargetSite.Name + "\n" +
                             myException.Source + "\n" +
                             myException.Message;
            }
            // retVal is true only when both commands were built; on failure it stays false and
            // errMsg holds the details.
            return retVal;
        }


        #region 設定入庫表頭之sql指令
        /// <summary>
        /// 入庫表頭之SQL指令
        /// </summary>
        private void setInsStuffHdr_Cmd()
        {
            // Like the SKI header, this adapter's update and delete commands key on own_refNo
            // alone.
            adStuffHdr = new SqlDataAdapter();

            SqlCommand insCmd = new SqlCommand();
            SqlCommand updCmd = new SqlCommand();
            SqlCommand delCmd = new SqlCommand();

            // The three calls differ only in procedure name and in the type string that selects
            // which parameter groups are added.
            setInsStuffHdrParameter(ref insCmd, "sp_InsertInsStuffHdr", "add");
            adStuffHdr.InsertCommand = insCmd;

            setInsStuffHdrParameter(ref updCmd, "sp_UpdInsStuffHdr", "upd");
            adStuffHdr.UpdateCommand = updCmd;

            setInsStuffHdrParameter(ref delCmd, "sp_DelInsStuffHdr", "del");
            adStuffHdr.DeleteCommand = delCmd;
        }
        #endregion

        #region 設定入庫表身之sql指令
        /// <summary>
        /// 入庫表身之SQL指令
        /// </summary>
        private void setInsStuffItm_Cmd()
        {
            // Item rows here are keyed by own_refNo plus cargo_itm, so the update and delete
            // commands carry both as original values.
            adStuffItm = new SqlDataAdapter();

            SqlCommand insCmd = new SqlCommand();
            SqlCommand updCmd = new SqlCommand();
            SqlCommand delCmd = new SqlCommand();

            setInsStuffItmParameter(ref insCmd, "sp_InsertInsStuffItm", "add");
            adStuffItm.InsertCommand = insCmd;

            setInsStuffItmParameter(ref updCmd, "sp_UpdInsStuffItm", "upd");
            adStuffItm.UpdateCommand = updCmd;

            setInsStuffItmParameter(ref delCmd, "sp_DelInsStuffItm", "del");
            adStuffItm.DeleteCommand = delCmd;
        }


        #endregion

        #region 入庫表頭的Sp參數之sql參數
        /// <summary>
        /// 入庫表頭的Sp參數
        /// </summary>
        private void setInsStuffHdrParameter(ref SqlCommand cmd, string procName, string type)
        {
            // cmd must be non-null on entry; the object passed in is cleared and then replaced by
            // the new command.
            cmd.Parameters.Clear();

            cmd = new SqlCommand(procName, PortSqlMethod.sqlEGateway.GetConnection);
            cmd.CommandType = CommandType.StoredProcedure;

            // Beyond the SKI header's columns, this list adds consignee, stuff_date and
            // destination.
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
                cmd.Parameters.Add(new SqlParameter("@approve_on", SqlDbType.DateTime, 8, "approve_on"));
                cmd.Parameters.Add(new SqlParameter("@approve_by", SqlDbType.NVarChar, 10, "approve_by"));
                cmd.Parameters.Add(new SqlParameter("@approve_status", SqlDbType.NVarChar, 1, "approve_status"));
                cmd.Parameters.Add(new SqlParameter("@approve_remark", SqlDbType.NVarChar, 250, "approve_remark"));
                cmd.Parameters.Add(new SqlParameter("@note", SqlDbType.NVarChar, 250, "note"));
                cmd.Parameters.Add(new SqlParameter("@sa", SqlDbType.NVarChar, 4, "sa"));
                cmd.Parameters.Add(new SqlParameter("@consignee", SqlDbType.NVarChar, 35, "consignee"));
                cmd.Parameters.Add(new SqlParameter("@scn_no", SqlDbType.NVarChar, 10, "scn_no"));
                cmd.Parameters.Add(new SqlParameter("@stuff_date", SqlDbType.DateTime, 4, "stuff_date"));
                cmd.Parameters.Add(new SqlParameter("@destination", SqlDbType.NVarChar, 5, "destination"));
                cmd.Parameters.Add(new SqlParameter("@from_glex", SqlDbType.Bit, 1, "from_glex"));
                cmd.Parameters.Add(new SqlParameter("@e_doc", SqlDbType.Bit, 1, "e_doc"));
                cmd.Parameters.Add(new SqlParameter("@applicant_name", SqlDbType.NVarChar, 50, "applicant_name"));
                cmd.Parameters.Add(new SqlParameter("@applicant_phone", SqlDbType.NVarChar, 15, "applicant_phone"));
            }
            // The original own_refNo lets updates and deletes find a row even when its reference
            // number was changed in the DataTable.
            if (type != "add")
                cmd.Parameters.Add(new SqlParameter("@Original_own_refNo", SqlDbType.NVarChar, 20,
                    ParameterDirection.Input, false, 0, 0, "own_refNo", DataRowVersion.Original, null));
        }
        #endregion

        #region 入庫表身的Sp參數之sql參數
        /// <summary>
        /// 入庫表身的Sp參數
        /// </summary>
        private void setInsStuffItmParameter(ref SqlCommand cmd, string procName, string type)
        {
            // Same contract as the other helpers: a non-null cmd goes in, and a new
            // stored-procedure command comes back through ref.
            cmd.Parameters.Clear();

            cmd = new SqlCommand(procName, PortSqlMethod.sqlEGateway.GetConnection);
            cmd.CommandType = CommandType.StoredProcedure;

            if (type != "del")
            {
                cmd.Parameters.Add(new SqlParameter("@own_refNo", SqlDbType.NVarChar, 20, "own_refNo"));
                // cargo_itm, together with own_refNo, identifies an item row for the update and
                // delete commands, and is bound as an int column.
                cmd.Parameters.Add(new SqlParameter("@cargo_itm", SqlDbType.Int, 4, "cargo_itm"));
                cmd.Parameters.Add(new SqlParameter("@cargo_type", SqlDbType.NVarChar, 20, "cargo_type"));
                cmd.Parameters.Add(new SqlParameter("@cargo_desc", SqlDbType.NVarChar, 50, "cargo_desc"));
                cmd.Parameters.Add(new SqlParameter("@cargo_mark", SqlDbType.NVarChar, 70, "cargo_mark"));
                cmd.Parameters.Add(new SqlParameter("@ton", SqlDbType.Float, 8, "ton"));
                cmd.Parameters.Add(new SqlParameter("@m3", SqlDbType.Float, 8, "m3"));
                cmd.Parameters.Add(new SqlParameter("@ied_no", SqlDbType.NVarChar, 20, "ied_no"));
                cmd.Parameters.Add(new SqlParameter("@cont_no", SqlDbType.NVarChar, 35, "cont_no"));
                cmd.Parameters.Add(new SqlParameter("@cont_size", SqlDbType.NVarChar, 3, "cont_size"));
                cmd.Parameters.Add(new SqlParameter("@cont_remark", SqlDbType.NVarChar, 50, "cont_remark"));
                cmd.Parameters.Add(new SqlParameter("@package_qty", SqlDbType.Float, 8, "package_qty"));
                cmd.Parameters.Add(new SqlParameter("@package_unit", SqlDbType.NVarChar, 3, "package_unit"));
            }
            if (type != "add")
            {
                // For "upd" and "del": with a row at own_refNo R1 whose cargo_itm changed from 3
                // to 4, @cargo_itm receives 4 and @Original_cargo_itm receives 3.
                cmd.Parameters.Add(new SqlParameter("@Original_cargo_itm", SqlDbType.Int, 4,
                    ParameterDirection.Input, false, 0, 0, "cargo_itm", DataRowVersion.Original, null));
                cmd.Parameters.Add(new SqlParameter("@Original_own_refNo", SqlDbType.NVarChar, 20,
                    ParameterDirection.Input, false, 0, 0, "own_refNo", DataRowVersion.Original, null));

            }

        }
        #endregion

        #endregion
    }
}
