/*
 * Sets up SqlDataAdapters for a cargo unstuffing header table and its item table, each running
 * insert, update and delete through stored procedures on the eGateway connection. For each
 * adapter, three commands are built by a parameter helper that takes the command by ref and
 * replaces it with a new stored-procedure command. Insert and update commands get one parameter
 * per column, mapped by source-column name, so DataAdapter.Update fills them from each DataRow.
 * Update and delete commands also get key parameters bound to the row's Original version.
 */
using ra.port.DocClass;
using System;
using System.Data.SqlClient;

namespace ra.port.eGatewayLib
{
    public partial class eGatewayAdapter
    {
        #region insert,update,delete cargo unstuffing header and item
        /// <summary>
        /// Creates a fresh header adapter on each call. Only insert, update and delete commands are
        /// set here, with no select command.
        /// </summary>
        private void setInsUnStuffHdr_Cmd()
        {
            adUnstuffHdr = new SqlDataAdapter();
            SqlCommand saveHdrsqlins = new SqlCommand();
            SqlCommand saveHdrsqlupd = new SqlCommand();
            SqlCommand saveHdrsqldl = new SqlCommand();

            // The command is passed by ref because the helper replaces it, so the adapter must be
            // assigned only after the call returns, as done on each following line.
            setInsUnStuffHdrParameter(ref saveHdrsqlins, "sp_InsertInsUnStuffHdr", "add");
            adUnstuffHdr.InsertCommand = saveHdrsqlins;
            setInsUnStuffHdrParameter(ref saveHdrsqlupd, "sp_UpdInsUnStuffHdr", "upd");
            adUnstuffHdr.UpdateCommand = saveHdrsqlupd;
            setInsUnStuffHdrParameter(ref saveHdrsqldl, "sp_DelInsUnStuffHdr", "del");
            adUnstuffHdr.DeleteCommand = saveHdrsqldl;
        }

        private void setInsUnStuffItm_Cmd()
        {
            adUnstuffItm = new SqlDataAdapter();
            SqlCommand savesqlins = new SqlCommand();
            SqlCommand savesqlupd = new SqlCommand();
            SqlCommand savesqldl = new SqlCommand();

            setInsUnStuffItmParameter(ref savesqlins, "sp_InsertInsUnStuffItm", "add");
            adUnstuffItm.InsertCommand = savesqlins;
            setInsUnStuffItmParameter(ref savesqlupd, "sp_UpdInsUnStuffItm", "upd");
            adUnstuffItm.UpdateCommand = savesqlupd;
            setInsUnStuffItmParameter(ref savesqldl, "sp_DelInsUnStuffItm", "del");
            adUnstuffItm.DeleteCommand = savesqldl;
        }


        private void setInsUnStuffHdrParameter(ref SqlCommand cmd, string procName, string type)
        {
            // Clears the parameters of the incoming command object, then replaces the caller's
            // variable with a new command bound to the current eGateway connection.
            cmd.Parameters.Clear();
            cmd = new SqlCommand(procName, PortSqlMethod.sqlEGateway.GetConnection);
            cmd.CommandType = System.Data.CommandType.StoredProcedure;

            // Insert and update send every column, mapped by source-column name. Delete needs only
            // the original key and skips this block.
            if (type != "del")
            {
                cmd.Parameters.Add(new SqlParameter("@own_refNo", System.Data.SqlDbType.NVarChar, 20, "own_refNo"));
                cmd.Parameters.Add(new SqlParameter("@refNo", System.Data.SqlDbType.NVarChar, 20, "refNo"));
                cmd.Parameters.Add(new SqlParameter("@roc_no", System.Data.SqlDbType.NVarChar, 14, "roc_no"));
                cmd.Parameters.Add(new SqlParameter("@user_id", System.Data.SqlDbType.NVarChar, 14, "user_id"));
                cmd.Parameters.Add(new SqlParameter("@from_id", System.Data.SqlDbType.NVarChar, 14, "from_id"));
                cmd.Parameters.Add(new SqlParameter("@SNRF", System.Data.SqlDbType.NVarChar, 45, "SNRF"));
                // DateTime and Bit sizes are passed as given; the adapter reads each value from
                // the DataRow column named in the last argument.
                cmd.Parameters.Add(new SqlParameter("@apply_on", System.Data.SqlDbType.DateTime, 8, "apply_on"));
                cmd.Parameters.Add(new SqlParameter("@apply_status", System.Data.SqlDbType.NVarChar, 1, "apply_status"));
                cmd.Parameters.Add(new SqlParameter("@apply_remark", System.Data.SqlDbType.NVarChar, 250, "apply_remark"));
                cmd.Parameters.Add(new SqlParameter("@approve_on", System.Data.SqlDbType.DateTime, 8, "approve_on"));
                cmd.Parameters.Add(new SqlParameter("@approve_by", System.Data.SqlDbType.NVarChar, 10, "approve_by"));
                cmd.Parameters.Add(new SqlParameter("@approve_status", System.Data.SqlDbType.NVarChar, 1, "approve_status"));
                cmd.Parameters.Add(new SqlParameter("@approve_remark", System.Data.SqlDbType.NVarChar, 250, "approve_remark"));
                cmd.Parameters.Add(new SqlParameter("@note", System.Data.SqlDbType.NVarChar, 250, "note"));
                cmd.Parameters.Add(new SqlParameter("@sa", System.Data.SqlDbType.NVarChar, 4, "sa"));
                cmd.Parameters.Add(new SqlParameter("@consignee", System.Data.SqlDbType.NVarChar, 35, "consignee"));
                cmd.Parameters.Add(new SqlParameter("@scn_no", System.Data.SqlDbType.NVarChar, 10, "scn_no"));
                cmd.Parameters.Add(new SqlParameter("@stuff_date", System.Data.SqlDbType.DateTime, 4, "stuff_date"));
                cmd.Parameters.Add(new SqlParameter("@destination", System.Data.SqlDbType.NVarChar, 5, "destination"));
                cmd.Parameters.Add(new SqlParameter("@from_glex", System.Data.SqlDbType.Bit, 1, "from_glex"));
                cmd.Parameters.Add(new SqlParameter("@e_doc", System.Data.SqlDbType.Bit, 1, "e_doc"));
                cmd.Parameters.Add(new SqlParameter("@applicant_name", System.Data.SqlDbType.NVarChar, 50, "applicant_name"));
                cmd.Parameters.Add(new SqlParameter("@applicant_phone", System.Data.SqlDbType.NVarChar, 15, "applicant_phone"));
            }

            // Update and delete locate the row by own_refNo as originally loaded
            // (DataRowVersion.Original), so an edited key still targets the stored row.
            if (type != "add")
                cmd.Parameters.Add(new SqlParameter("@Original_own_refNo", System.Data.SqlDbType.NVarChar, 20, System.Data.ParameterDirection.Input, false, 0, 0, "own_refNo", System.Data.DataRowVersion.Original, null));

        }

        /// <summary>
        /// Follows the same pattern as the header builder: "add" gets only column values, "del"
        /// gets only the original keys, and "upd" gets both.
        /// </summary>
        private void setInsUnStuffItmParameter(ref SqlCommand cmd, string procName, string type)
        {
            cmd.Parameters.Clear();
            cmd = new SqlCommand(procName, PortSqlMethod.sqlEGateway.GetConnection);
            cmd.CommandType = System.Data.CommandType.StoredProcedure;

            if (type != "del")
            {
                cmd.Parameters.Add(new SqlParameter("@own_refNo", System.Data.SqlDbType.NVarChar, 20, "own_refNo"));
                // cargo_itm numbers items within a header; together with own_refNo it forms the
                // key used below.
                cmd.Parameters.Add(new SqlParameter("@cargo_itm", System.Data.SqlDbType.Int, 4, "cargo_itm"));
                cmd.Parameters.Add(new SqlParameter("@cargo_mark", System.Data.SqlDbType.NVarChar, 70, "cargo_mark"));
                cmd.Parameters.Add(new SqlParameter("@cargo_type", System.Data.SqlDbType.NVarChar, 20, "cargo_type"));
                cmd.Parameters.Add(new SqlParameter("@cargo_desc", System.Data.SqlDbType.NVarChar, 50, "cargo_desc"));
                cmd.Parameters.Add(new SqlParameter("@ton", System.Data.SqlDbType.Float, 8, "ton"));
                cmd.Parameters.Add(new SqlParameter("@m3", System.Data.SqlDbType.Float, 8, "m3"));
                cmd.Parameters.Add(new SqlParameter("@pl_no", System.Data.SqlDbType.NVarChar, 20, "pl_no"));
                cmd.Parameters.Add(new SqlParameter("@cont_no", System.Data.SqlDbType.NVarChar, 35, "cont_no"));
                cmd.Parameters.Add(new SqlParameter("@cont_size", System.Data.SqlDbType.NVarChar, 3, "cont_size"));
                cmd.Parameters.Add(new SqlParameter("@cont_remark", System.Data.SqlDbType.NVarChar, 50, "cont_remark"));
                cmd.Parameters.Add(new SqlParameter("@package_qty", System.Data.SqlDbType.Float, 8, "package_qty"));
                cmd.Parameters.Add(new SqlParameter("@package_unit", System.Data.SqlDbType.NVarChar, 3, "package_unit"));
            }

            // Items are matched by the original cargo_itm and own_refNo pair, so update and delete
            // affect a single line of one header.
            if (type != "add")
            {
                cmd.Parameters.Add(new SqlParameter("@Original_cargo_itm", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, 0, 0, "cargo_itm", System.Data.DataRowVersion.Original, null));
                cmd.Parameters.Add(new SqlParameter("@Original_own_refNo", System.Data.SqlDbType.NVarChar, 20, System.Data.ParameterDirection.Input, false, 0, 0, "own_refNo", System.Data.DataRowVersion.Original, null));
            }


        }

        #endregion
    }
}
