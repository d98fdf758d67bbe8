/*
 * Builds the SqlDataAdapter objects that write food, machinery, pilot, water and simultaneous
 * booking rows back to the database through insert, update and delete stored procedures. Each
 * public Set...Ad method calls one or two *_Cmd methods. Each *_Cmd method stores a fresh adapter
 * in a class field and passes three commands by ref to a matching ...Parameter method. That method
 * swaps in a new stored-procedure command on the connection from
 * PortSqlMethod.sqlEGateway.GetConnection and maps its parameters to DataRow columns. The "add",
 * "upd" and "del" markers decide which parameters are attached: current values for inserts,
 * current values plus original key values for updates, and original key values alone for deletes.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;

namespace ra.port.eGatewayLib
{
    public partial class eGatewayAdapter
    {

        #region Book Sim food Header + Itm


        #region Sim Food Itm
        /// <summary>
        /// Rebuilds adBookFoodItm from scratch, so calling it again drops the earlier adapter and
        /// its commands. The three local commands are placeholders: setBookFoodItmParameter
        /// replaces each one through its ref argument, and the adapter receives the replacement,
        /// not the object created here.
        /// </summary>
        private void setBookFoodItm_Cmd()
        {
            SqlCommand cmd = new SqlCommand();
            SqlCommand cmdU = new SqlCommand();
            SqlCommand cmdD = new SqlCommand();

            // Only the insert, update and delete commands are set on this adapter; no
            // SelectCommand is assigned in this method.
            adBookFoodItm = new SqlDataAdapter();

            // The assignment must follow the call, because only after it does cmd point at the
            // stored-procedure command built inside setBookFoodItmParameter.
            setBookFoodItmParameter(ref cmd, "sp_InsertBookFoodItm", "add");
            adBookFoodItm.InsertCommand = cmd;

            // "upd" is neither "add" nor "del", so the update command receives both the
            // current-value parameters and the original-key parameters.
            setBookFoodItmParameter(ref cmdU, "sp_UpdBookFoodItm", "upd");
            adBookFoodItm.UpdateCommand = cmdU;

            // With "del" only the original-key parameters are attached. A deleted DataRow has no
            // current version to read, so the delete procedure is keyed on the values the row held
            // before the change.
            setBookFoodItmParameter(ref cmdD, "sp_DelBookFoodItm", "del");
            adBookFoodItm.DeleteCommand = cmdD;
        }

        /// <summary>
        /// Shared recipe used by every ...Parameter method here: clear the incoming command,
        /// replace it through ref with a new command for procName, then add parameters by type.
        /// Only "add" and "del" are tested, so any other string, "upd" included, gets both
        /// parameter blocks. The food item key is own_refNo, opt_type and shift together.
        /// </summary>
        private void setBookFoodItmParameter(ref SqlCommand cmd, string procName, string type)
        {
            cmd.Parameters.Clear();

            // Because cmd is a ref parameter, this assignment changes the caller's variable, which
            // is how the *_Cmd method gets the configured command back.
            cmd = new SqlCommand(procName, PortSqlMethod.sqlEGateway.GetConnection);
            cmd.CommandType = CommandType.StoredProcedure;

            // Current-value block. Each parameter binds by SourceColumn to the DataRow column of
            // the same name and reads the row's current version when the adapter runs. It is
            // skipped for deletes.
            if (type != "del")
            {
                // Should follow the same sequence with SP
                cmd.Parameters.Add(new SqlParameter("@own_refNo", SqlDbType.NVarChar, 20, "own_refNo"));
                // opt_type and shift are declared with size 1, so a longer string is cut to its
                // first character when the parameter is sent.
                cmd.Parameters.Add(new SqlParameter("@opt_type", SqlDbType.NVarChar, 1, "opt_type"));
                cmd.Parameters.Add(new SqlParameter("@shift", SqlDbType.NVarChar, 1, "shift"));
                cmd.Parameters.Add(new SqlParameter("@required_on", SqlDbType.DateTime, 4, "required_on"));
                cmd.Parameters.Add(new SqlParameter("@required_amt", SqlDbType.Float, 8, "required_amt"));
                cmd.Parameters.Add(new SqlParameter("@required_unit", SqlDbType.NVarChar, 3, "required_unit"));
                cmd.Parameters.Add(new SqlParameter("@remark", SqlDbType.NVarChar, 250, "remark"));
            }

            // For "add" nothing more is attached, since a new row has no original version. For
            // "upd" and "del" these parameters carry the key as it was before any edit, so a row
            // whose opt_type or shift was changed is still found under its old key.
            if (type != "add")
            {
                // For update, this records must be in the old value to define which id to update
                cmd.Parameters.Add(new SqlParameter("@Original_opt_type", SqlDbType.NVarChar, 1, ParameterDirection.Input, false, 0, 0, "opt_type", DataRowVersion.Original, null));
                cmd.Parameters.Add(new SqlParameter("@Original_own_refNo", SqlDbType.NVarChar, 20, ParameterDirection.Input, false, 0, 0, "own_refNo", DataRowVersion.Original, null));
                cmd.Parameters.Add(new SqlParameter("@Original_shift", SqlDbType.NVarChar, 1, ParameterDirection.Input, false, 0, 0, "shift", DataRowVersion.Original, null));
            }
        }

        #endregion

        #region Food Header Cmd
        /// <summary>
        /// Food header counterpart of setBookFoodItmParameter, using the same clear, replace and
        /// attach steps. Its key is own_refNo alone, while the food item key adds opt_type and
        /// shift, so item rows sharing one own_refNo are told apart by those two fields.
        /// </summary>
        private void setBookFoodHdrParameter(ref SqlCommand cmd, string procName, string type)
        {
            cmd.Parameters.Clear();

            cmd = new SqlCommand(procName, PortSqlMethod.sqlEGateway.GetConnection);
            cmd.CommandType = CommandType.StoredProcedure;

            // Carries the full header: applicant, approval, account and document fields. Among the
            // headers in this file, ttl_ton appears only here. from_glex and e_doc are Bit
            // parameters, so their columns need values convertible to a boolean.
            if (type != "del")
            {
                cmd.Parameters.Add(new SqlParameter("@own_refNo", SqlDbType.NVarChar, 20, "own_refNo"));
                cmd.Parameters.Add(new SqlParameter("@user_id", SqlDbType.NVarChar, 14, "user_id"));

                cmd.Parameters.Add(new SqlParameter("@roc_no", SqlDbType.NVarChar, 14, "roc_no"));
                cmd.Parameters.Add(new SqlParameter("@refNo", SqlDbType.NVarChar, 20, "refNo"));
                cmd.Parameters.Add(new SqlParameter("@apply_on", SqlDbType.DateTime, 8, "apply_on"));
                cmd.Parameters.Add(new SqlParameter("@apply_status", SqlDbType.NVarChar, 1, "apply_status"));
                cmd.Parameters.Add(new SqlParameter("@apply_remark", SqlDbType.NVarChar, 250, "apply_remark"));
                cmd.Parameters.Add(new SqlParameter("@approve_by", SqlDbType.NVarChar, 10, "approve_by"));
                cmd.Parameters.Add(new SqlParameter("@approve_on", SqlDbType.DateTime, 8, "approve_on"));
                cmd.Parameters.Add(new SqlParameter("@approve_status", SqlDbType.NVarChar, 1, "approve_status"));
                cmd.Parameters.Add(new SqlParameter("@approve_remark", SqlDbType.NVarChar, 250, "approve_remark"));
                cmd.Parameters.Add(new SqlParameter("@note", SqlDbType.NVarChar, 250, "note"));
                cmd.Parameters.Add(new SqlParameter("@sa", SqlDbType.NVarChar, 6, "sa"));
                cmd.Parameters.Add(new SqlParameter("@scn_no", SqlDbType.NVarChar, 10, "scn_no"));
                cmd.Parameters.Add(new SqlParameter("@charge_to_acct", SqlDbType.NVarChar, 10, "charge_to_acct"));
                cmd.Parameters.Add(new SqlParameter("@custom_reg_no", SqlDbType.NVarChar, 20, "custom_reg_no"));
                cmd.Parameters.Add(new SqlParameter("@book_date", SqlDbType.DateTime, 4, "book_date"));
                cmd.Parameters.Add(new SqlParameter("@applicant_name", SqlDbType.NVarChar, 50, "applicant_name"));
                cmd.Parameters.Add(new SqlParameter("@applicant_phone", SqlDbType.NVarChar, 15, "applicant_phone"));
                cmd.Parameters.Add(new SqlParameter("@from_glex", SqlDbType.Bit, 1, "from_glex"));
                cmd.Parameters.Add(new SqlParameter("@SNRF", SqlDbType.NVarChar, 45, "SNRF"));
                cmd.Parameters.Add(new SqlParameter("@from_id", SqlDbType.NVarChar, 14, "from_id"));
                cmd.Parameters.Add(new SqlParameter("@e_doc", SqlDbType.Bit, 1, "e_doc"));
                cmd.Parameters.Add(new SqlParameter("@ttl_ton", SqlDbType.Float, 8, "ttl_ton"));
            }

            // Update and delete match on the original own_refNo only. If own_refNo is edited in
            // the row, the record stored under the old number is still the one targeted.
            if (type != "add") cmd.Parameters.Add(new SqlParameter("@Original_own_refNo", SqlDbType.NVarChar, 20, ParameterDirection.Input, false, 0, 0, "own_refNo", DataRowVersion.Original, null));
        }
        #endregion

        #endregion


        #region Machinery
        /// <summary>
        /// Public entry point for machinery bookings. The two calls fill separate fields,
        /// adBookMachineHdr and adBookMachineItm, and neither reads the other, so their order does
        /// not change the result.
        /// </summary>
        public void SetBookMachineAd()
        {
            setBookMachineryHdr_Cmd();
            setBookMachineryItm_Cmd();
        }

        #region Machinery Header
        /// <summary>
        /// Follows the same three-command pattern as the food item setup. It wires
        /// sp_InsertBookMachineryHdr, sp_UpdBookMachineryHdr and sp_DelBookMachineryHdr into a new
        /// adBookMachineHdr.
        /// </summary>
        private void setBookMachineryHdr_Cmd()
        {
            SqlCommand cmd = new SqlCommand();
            SqlCommand cmdU = new SqlCommand();
            SqlCommand cmdD = new SqlCommand();

            // Replacing the field here means any adapter built by an earlier call is no longer
            // referenced by this class.
            adBookMachineHdr = new SqlDataAdapter();

            setBookMachineryHdrParameter(ref cmd, "sp_InsertBookMachineryHdr", "add");
            adBookMachineHdr.InsertCommand = cmd;

            setBookMachineryHdrParameter(ref cmdU, "sp_UpdBookMachineryHdr", "upd");
            adBookMachineHdr.UpdateCommand = cmdU;

            setBookMachineryHdrParameter(ref cmdD, "sp_DelBookMachineryHdr", "del");
            adBookMachineHdr.DeleteCommand = cmdD;
        }

        /// <summary>
        /// Machinery header parameters. Unlike the other header commands in this file, it also
        /// carries internal_scn. Its update and delete key is made of three original values rather
        /// than own_refNo alone.
        /// </summary>
        private void setBookMachineryHdrParameter(ref SqlCommand cmd, string procName, string type)
        {
            cmd.Parameters.Clear();

            cmd = new SqlCommand(procName, PortSqlMethod.sqlEGateway.GetConnection);
            cmd.CommandType = CommandType.StoredProcedure;

            if (type != "del")
            {
                cmd.Parameters.Add(new SqlParameter("@own_refNo", SqlDbType.NVarChar, 20, "own_refNo"));
                // internal_scn appears only in the machinery header among these commands, and it
                // is also part of that header's original key below.
                cmd.Parameters.Add(new SqlParameter("@internal_scn", SqlDbType.NVarChar, 10, "internal_scn"));

                cmd.Parameters.Add(new SqlParameter("@scn_no", SqlDbType.NVarChar, 10, "scn_no"));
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
                cmd.Parameters.Add(new SqlParameter("@sa", SqlDbType.NVarChar, 6, "sa"));
                cmd.Parameters.Add(new SqlParameter("@charge_to_acct", SqlDbType.NVarChar, 10, "charge_to_acct"));
                cmd.Parameters.Add(new SqlParameter("@book_date", SqlDbType.DateTime, 4, "book_date"));
                cmd.Parameters.Add(new SqlParameter("@applicant_name", SqlDbType.NVarChar, 50, "applicant_name"));
                cmd.Parameters.Add(new SqlParameter("@applicant_phone", SqlDbType.NVarChar, 15, "applicant_phone"));
                cmd.Parameters.Add(new SqlParameter("@from_glex", SqlDbType.Bit, 1, "from_glex"));
                cmd.Parameters.Add(new SqlParameter("@SNRF", SqlDbType.NVarChar, 45, "SNRF"));
                cmd.Parameters.Add(new SqlParameter("@from_id", SqlDbType.NVarChar, 14, "from_id"));
                cmd.Parameters.Add(new SqlParameter("@e_doc", SqlDbType.Bit, 1, "e_doc"));
            }

            // internal_scn, own_refNo and scn_no are sent from the Original row version. Editing
            // any of them in the row still points the update or delete at the record under its old
            // values.
            if (type != "add")
            {
                cmd.Parameters.Add(new SqlParameter("@Original_internal_scn", SqlDbType.NVarChar, 10, ParameterDirection.Input, false, 0, 0, "internal_scn", DataRowVersion.Original, null));
                cmd.Parameters.Add(new SqlParameter("@Original_own_refNo", SqlDbType.NVarChar, 20, ParameterDirection.Input, false, 0, 0, "own_refNo", DataRowVersion.Original, null));
                cmd.Parameters.Add(new SqlParameter("@Original_scn_no", SqlDbType.NVarChar, 10, ParameterDirection.Input, false, 0, 0, "scn_no", DataRowVersion.Original, null));
            }
        }
        #endregion

        #region Machinery Item
        /// <summary>
        /// Builds adBookMachineItm with the machinery item procedures. It does not depend on the
        /// header adapter built just before it.
        /// </summary>
        private void setBookMachineryItm_Cmd()
        {
            SqlCommand cmd = new SqlCommand();
            SqlCommand cmdU = new SqlCommand();
            SqlCommand cmdD = new SqlCommand();

            adBookMachineItm = new SqlDataAdapter();

            setBookMachineryItmParameter(ref cmd, "sp_InsertBookMachineryItm", "add");
            adBookMachineItm.InsertCommand = cmd;

            setBookMachineryItmParameter(ref cmdU, "sp_UpdBookMachineryItm", "upd");
            adBookMachineItm.UpdateCommand = cmdU;

            setBookMachineryItmParameter(ref cmdD, "sp_DelBookMachineryItm", "del");
            adBookMachineItm.DeleteCommand = cmdD;
        }

        /// <summary>
        /// Item lines for a machinery booking: equipment, a period of use from used_from to
        /// used_to, a count and a location. The original key is equipment, own_refNo and type.
        /// </summary>
        private void setBookMachineryItmParameter(ref SqlCommand cmd, string procName, string type)
        {
            cmd.Parameters.Clear();

            cmd = new SqlCommand(procName, PortSqlMethod.sqlEGateway.GetConnection);
            cmd.CommandType = CommandType.StoredProcedure;

            if (type != "del")
            {
                cmd.Parameters.Add(new SqlParameter("@own_refNo", SqlDbType.NVarChar, 20, "own_refNo"));
                // type is a single character and also part of the original key, so changing an
                // item's type in the row still updates the stored item found under its old type.
                cmd.Parameters.Add(new SqlParameter("@type", SqlDbType.NVarChar, 1, "type"));
                cmd.Parameters.Add(new SqlParameter("@equipment", SqlDbType.NVarChar, 10, "equipment"));
                cmd.Parameters.Add(new SqlParameter("@used_from", SqlDbType.DateTime, 8, "used_from"));
                cmd.Parameters.Add(new SqlParameter("@used_to", SqlDbType.DateTime, 8, "used_to"));
                cmd.Parameters.Add(new SqlParameter("@required_no", SqlDbType.Int, 4, "required_no"));
                cmd.Parameters.Add(new SqlParameter("@location", SqlDbType.NVarChar, 35, "location"));
                cmd.Parameters.Add(new SqlParameter("@remark", SqlDbType.NVarChar, 250, "remark"));
            }

            // As in the other item commands, the original-key block follows the current-value
            // block, so an update command ends with the three @Original_ parameters.
            if (type != "add")
            {
                cmd.Parameters.Add(new SqlParameter("@Original_equipment", SqlDbType.NVarChar, 10, ParameterDirection.Input, false, 0, 0, "equipment", DataRowVersion.Original, null));
                cmd.Parameters.Add(new SqlParameter("@Original_own_refNo", SqlDbType.NVarChar, 20, ParameterDirection.Input, false, 0, 0, "own_refNo", DataRowVersion.Original, null));
                cmd.Parameters.Add(new SqlParameter("@Original_type", SqlDbType.NVarChar, 1, ParameterDirection.Input, false, 0, 0, "type", DataRowVersion.Original, null));
            }
        }
        #endregion

        #endregion

    #region Pilot booking
    /// <summary>
    /// Public entry point for pilot bookings. Only one adapter, adBookPilot, is built here, unlike
    /// the header-and-item pairs for machinery and water.
    /// </summary>
    public void SetBookPilotAd()
        {
            setBookPilot_Cmd();
        }

        /// <summary>
        /// Uses the same pattern again: a fresh adBookPilot whose insert, update and delete
        /// commands are replaced through ref by setBookPilotParameter.
        /// </summary>
        private void setBookPilot_Cmd()
        {
            SqlCommand cmd = new SqlCommand();
            SqlCommand cmdU = new SqlCommand();
            SqlCommand cmdD = new SqlCommand();

            adBookPilot = new SqlDataAdapter();

            setBookPilotParameter(ref cmd, "sp_InsertBookPilot", "add");
            adBookPilot.InsertCommand = cmd;

            setBookPilotParameter(ref cmdU, "sp_UpdBookPilot", "upd");
            adBookPilot.UpdateCommand = cmdU;

            setBookPilotParameter(ref cmdD, "sp_DelBookPilot", "del");
            adBookPilot.DeleteCommand = cmdD;
        }

        /// <summary>
        /// Pilot bookings carry the request details (service_type, movement_type, required_on,
        /// remark) in the same parameter list as the applicant and approval fields. One row
        /// therefore supplies both header-style fields and the request itself.
        /// </summary>
        private void setBookPilotParameter(ref SqlCommand cmd, string procName, string type)
        {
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
                cmd.Parameters.Add(new SqlParameter("@apply_status", SqlDbType.NVarChar, 1, "apply_status"));
                cmd.Parameters.Add(new SqlParameter("@apply_remark", SqlDbType.NVarChar, 250, "apply_remark"));
                cmd.Parameters.Add(new SqlParameter("@approve_by", SqlDbType.NVarChar, 10, "approve_by"));
                cmd.Parameters.Add(new SqlParameter("@approve_on", SqlDbType.DateTime, 8, "approve_on"));
                cmd.Parameters.Add(new SqlParameter("@approve_status", SqlDbType.NVarChar, 1, "approve_status"));
                cmd.Parameters.Add(new SqlParameter("@approve_remark", SqlDbType.NVarChar, 250, "approve_remark"));
                cmd.Parameters.Add(new SqlParameter("@note", SqlDbType.NVarChar, 250, "note"));
                cmd.Parameters.Add(new SqlParameter("@sa", SqlDbType.NVarChar, 6, "sa"));
                // scn_no is sized 5 here, against 10 for the food and machinery headers and 4 for
                // the water header. A longer string is cut to this many characters when the
                // parameter is sent.
                cmd.Parameters.Add(new SqlParameter("@scn_no", SqlDbType.NVarChar, 5, "scn_no"));
                cmd.Parameters.Add(new SqlParameter("@charge_to_acct", SqlDbType.NVarChar, 10, "charge_to_acct"));
                // service_type allows 3 characters here but only 1 in the water header command.
                cmd.Parameters.Add(new SqlParameter("@service_type", SqlDbType.NVarChar, 3, "service_type"));
                cmd.Parameters.Add(new SqlParameter("@movement_type", SqlDbType.NVarChar, 6, "movement_type"));
                cmd.Parameters.Add(new SqlParameter("@required_on", SqlDbType.DateTime, 8, "required_on"));
                cmd.Parameters.Add(new SqlParameter("@remark", SqlDbType.NVarChar, 250, "remark"));

                cmd.Parameters.Add(new SqlParameter("@book_date", SqlDbType.DateTime, 4, "book_date"));
                cmd.Parameters.Add(new SqlParameter("@applicant_name", SqlDbType.NVarChar, 50, "applicant_name"));
                cmd.Parameters.Add(new SqlParameter("@applicant_phone", SqlDbType.NVarChar, 15, "applicant_phone"));
                cmd.Parameters.Add(new SqlParameter("@from_glex", SqlDbType.Bit, 1, "from_glex"));
                cmd.Parameters.Add(new SqlParameter("@SNRF", SqlDbType.NVarChar, 45, "SNRF"));
                cmd.Parameters.Add(new SqlParameter("@from_id", SqlDbType.NVarChar, 14, "from_id"));
                cmd.Parameters.Add(new SqlParameter("@e_doc", SqlDbType.Bit, 1, "e_doc"));
            }

            // The original own_refNo is the only key sent to the pilot update and delete
            // procedures.
            if (type != "add") cmd.Parameters.Add(new SqlParameter("@Original_own_refNo", SqlDbType.NVarChar, 20, ParameterDirection.Input, false, 0, 0, "own_refNo", DataRowVersion.Original, null));
        }
        #endregion


        #region Water Supply
        /// <summary>
        /// Public entry point for water supply. Like SetBookMachineAd, it fills a header adapter
        /// and an item adapter that share no state, so either could be built first.
        /// </summary>
        public void SetBookWaterAd()
        {
            setBookWaterHdr_Cmd();
            setBookWaterItm_Cmd();
        }

        #region Water Supply Hdr Ad

        /// <summary>
        /// Wires sp_InsertBookWaterHdr, sp_UpdBookWaterHdr and sp_DelBookWaterHdr into a new
        /// adBookWaterHdr, using setBookWaterHdrParameter further down.
        /// </summary>
        private void setBookWaterHdr_Cmd()
        {
            SqlCommand cmd = new SqlCommand();
            SqlCommand cmdU = new SqlCommand();
            SqlCommand cmdD = new SqlCommand();

            adBookWaterHdr = new SqlDataAdapter();

            setBookWaterHdrParameter(ref cmd, "sp_InsertBookWaterHdr", "add");
            adBookWaterHdr.InsertCommand = cmd;

            setBookWaterHdrParameter(ref cmdU, "sp_UpdBookWaterHdr", "upd");
            adBookWaterHdr.UpdateCommand = cmdU;

            setBookWaterHdrParameter(ref cmdD, "sp_DelBookWaterHdr", "del");
            adBookWaterHdr.DeleteCommand = cmdD;
        }

        #endregion


        #region Water Supply Itm Ad

        /// <summary>
        /// Builds adBookWaterItm with the water item procedures, taking its commands from
        /// setBookWaterItmParameter.
        /// </summary>
        private void setBookWaterItm_Cmd()
        {
            SqlCommand cmd = new SqlCommand();
            SqlCommand cmdU = new SqlCommand();
            SqlCommand cmdD = new SqlCommand();

            adBookWaterItm = new SqlDataAdapter();

            setBookWaterItmParameter(ref cmd, "sp_InsertBookWaterItm", "add");
            adBookWaterItm.InsertCommand = cmd;

            setBookWaterItmParameter(ref cmdU, "sp_UpdBookWaterItm", "upd");
            adBookWaterItm.UpdateCommand = cmdU;

            setBookWaterItmParameter(ref cmdD, "sp_DelBookWaterItm", "del");
            adBookWaterItm.DeleteCommand = cmdD;
        }

        #endregion
        
        /// <summary>
        /// Water header parameters follow the food and pilot header layout but leave out ttl_ton
        /// and the pilot movement fields. scn_no is limited to 4 characters and service_type to 1.
        /// </summary>
        private void setBookWaterHdrParameter(ref SqlCommand cmd, string procName, string type)
        {
            cmd.Parameters.Clear();

            cmd = new SqlCommand(procName, PortSqlMethod.sqlEGateway.GetConnection);
            cmd.CommandType = CommandType.StoredProcedure;

            if (type != "del")
            {
                cmd.Parameters.Add(new SqlParameter("@own_refNo", SqlDbType.NVarChar, 20, "own_refNo"));
                cmd.Parameters.Add(new SqlParameter("@user_id", SqlDbType.NVarChar, 14, "user_id"));
                cmd.Parameters.Add(new SqlParameter("@roc_no", SqlDbType.NVarChar, 14, "roc_no"));
                cmd.Parameters.Add(new SqlParameter("@refNo", SqlDbType.NVarChar, 20, "refNo"));
                cmd.Parameters.Add(new SqlParameter("@apply_on", SqlDbType.DateTime, 8, "apply_on"));
                cmd.Parameters.Add(new SqlParameter("@apply_status", SqlDbType.NVarChar, 1, "apply_status"));
                cmd.Parameters.Add(new SqlParameter("@apply_remark", SqlDbType.NVarChar, 250, "apply_remark"));
                cmd.Parameters.Add(new SqlParameter("@approve_by", SqlDbType.NVarChar, 10, "approve_by"));
                cmd.Parameters.Add(new SqlParameter("@approve_on", SqlDbType.DateTime, 8, "approve_on"));
                cmd.Parameters.Add(new SqlParameter("@approve_status", SqlDbType.NVarChar, 1, "approve_status"));
                cmd.Parameters.Add(new SqlParameter("@approve_remark", SqlDbType.NVarChar, 250, "approve_remark"));
                cmd.Parameters.Add(new SqlParameter("@note", SqlDbType.NVarChar, 250, "note"));
                cmd.Parameters.Add(new SqlParameter("@sa", SqlDbType.NVarChar, 6, "sa"));
                cmd.Parameters.Add(new SqlParameter("@scn_no", SqlDbType.NVarChar, 4, "scn_no"));
                cmd.Parameters.Add(new SqlParameter("@charge_to_acct", SqlDbType.NVarChar, 10, "charge_to_acct"));
                cmd.Parameters.Add(new SqlParameter("@service_type", SqlDbType.NVarChar, 1, "service_type"));
                
                cmd.Parameters.Add(new SqlParameter("@book_date", SqlDbType.DateTime, 4, "book_date"));
                cmd.Parameters.Add(new SqlParameter("@applicant_name", SqlDbType.NVarChar, 50, "applicant_name"));
                cmd.Parameters.Add(new SqlParameter("@applicant_phone", SqlDbType.NVarChar, 15, "applicant_phone"));
                cmd.Parameters.Add(new SqlParameter("@from_glex", SqlDbType.Bit, 1, "from_glex"));
                cmd.Parameters.Add(new SqlParameter("@SNRF", SqlDbType.NVarChar, 45, "SNRF"));
                cmd.Parameters.Add(new SqlParameter("@from_id", SqlDbType.NVarChar, 14, "from_id"));
                cmd.Parameters.Add(new SqlParameter("@e_doc", SqlDbType.Bit, 1, "e_doc"));
            }

            // The original own_refNo is the only key sent for update and delete.
            if (type != "add") cmd.Parameters.Add(new SqlParameter("@Original_own_refNo", SqlDbType.NVarChar, 20, ParameterDirection.Input, false, 0, 0, "own_refNo", DataRowVersion.Original, null));
        }

        /// <summary>
        /// Takes the same columns and original key as setBookFoodItmParameter (own_refNo, opt_type,
        /// shift, required_on, required_amt, required_unit, remark). The one difference is that
        /// insert and update commands also carry a return-value parameter.
        /// </summary>
        private void setBookWaterItmParameter(ref SqlCommand cmd, string procName, string type)
        {
            cmd.Parameters.Clear();

            cmd = new SqlCommand(procName, PortSqlMethod.sqlEGateway.GetConnection);
            cmd.CommandType = CommandType.StoredProcedure;

            if (type != "del")
            {
                // The ReturnValue direction collects the integer the procedure returns. Its
                // SourceColumn is empty, so the adapter maps it to no row column and it can only
                // be read from the command's Parameters after execution. Delete commands do not
                // get it.
                cmd.Parameters.Add(new SqlParameter("@RETURN_VALUE", SqlDbType.Int, 4, ParameterDirection.ReturnValue, false, 0, 0, "", DataRowVersion.Current, null));
                cmd.Parameters.Add(new SqlParameter("@own_refNo", SqlDbType.NVarChar, 20, "own_refNo"));
                cmd.Parameters.Add(new SqlParameter("@opt_type", SqlDbType.NVarChar, 1, "opt_type"));
                cmd.Parameters.Add(new SqlParameter("@shift", SqlDbType.NVarChar, 1, "shift"));
                cmd.Parameters.Add(new SqlParameter("@required_on", SqlDbType.DateTime, 4, "required_on"));
                cmd.Parameters.Add(new SqlParameter("@required_amt", SqlDbType.Float, 8, "required_amt"));
                cmd.Parameters.Add(new SqlParameter("@required_unit", SqlDbType.NVarChar, 3, "required_unit"));
                cmd.Parameters.Add(new SqlParameter("@remark", SqlDbType.NVarChar, 250, "remark"));
            }

            // The original opt_type, own_refNo and shift identify the stored water item for update
            // and delete, even if those fields were edited in the row.
            if (type != "add")
            {
                cmd.Parameters.Add(new SqlParameter("@Original_opt_type", SqlDbType.NVarChar, 1, ParameterDirection.Input, false, 0, 0, "opt_type", DataRowVersion.Original, null));
                cmd.Parameters.Add(new SqlParameter("@Original_own_refNo", SqlDbType.NVarChar, 20, ParameterDirection.Input, false, 0, 0, "own_refNo", DataRowVersion.Original, null));
                cmd.Parameters.Add(new SqlParameter("@Original_shift", SqlDbType.NVarChar, 1, ParameterDirection.Input, false, 0, 0, "shift", DataRowVersion.Original, null));
            }
        }

        #endregion

        #region Simultaneous Booking

        /// <summary>
        /// Public entry point for simultaneous bookings. It builds a header adapter and then an
        /// item adapter through two setup calls, in the same shape as SetBookWaterAd.
        /// </summary>
        public void SetBookSimultaneousAd()
        {
            setBookSimultaneousHdr_Cmd();
            setBookSimultaneousItm_Cmd();
        }

        #endregion
    }
}
