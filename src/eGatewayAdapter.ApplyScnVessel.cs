/*
 * Builds the ADO.NET commands that write port application records back to the database through
 * SqlDataAdapter row mapping. The setApply_SCN* helpers each take a command by reference and empty
 * its parameter list. Each then swaps in a new stored-procedure command on the
 * PortSqlMethod.sqlEGateway connection, with parameters bound to DataRow column names so an
 * adapter fills them for each row. SetApplyVesselAd runs three adapter builders in a fixed order
 * and reports failure through errMsg instead of throwing. setApply_VslCmd gives adVsl a fresh
 * adapter whose SQL text insert, update and delete commands are keyed on own_refNo.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Security.Cryptography;

namespace ra.port.eGatewayLib
{
	public partial class eGatewayAdapter
	{
		/// <summary>
		/// Replaces the caller's command with a stored-procedure call named by procName and
		/// declares one input parameter per ship-call column. The fourth constructor argument is
		/// the source column, so when an adapter runs this command, each parameter takes its value
		/// from that column of the row's current version. The caller must read the command back
		/// from its ref variable, because the object it passed in is not the one that gets
		/// configured.
		/// </summary>
		private void setApply_SCNParameter(ref SqlCommand cmd, string procName)
		{
			// This runs on the incoming object before the reference is replaced, so cmd must not
			// be null here or a NullReferenceException is thrown. Any other holder of that old
			// command sees it left with no parameters.
			cmd.Parameters.Clear();
			// Anything set on the passed-in command, such as CommandText or Transaction, does not
			// carry over to this new object; only procName, the connection and the command type
			// are set.
			cmd = new SqlCommand(procName, PortSqlMethod.sqlEGateway.GetConnection);
			cmd.CommandType = CommandType.StoredProcedure;
			// For string types the size caps what is sent: an NVarChar size of 20 sends at most 20
			// characters, so a 25-character own_refNo reaches the procedure as its first 20
			// characters.
			cmd.Parameters.Add(new SqlParameter("@own_refNo", SqlDbType.NVarChar, 20, "own_refNo"));
			cmd.Parameters.Add(new SqlParameter("@roc_no", SqlDbType.NVarChar, 14, "roc_no"));
			cmd.Parameters.Add(new SqlParameter("@user_id", SqlDbType.NVarChar, 14, "user_id"));
			cmd.Parameters.Add(new SqlParameter("@refNo", SqlDbType.NVarChar, 20, "refNo"));
			// For fixed-length types such as DateTime, Bit and Float, the size argument does not
			// limit the value; only the string sizes affect what is transmitted.
			cmd.Parameters.Add(new SqlParameter("@apply_on", SqlDbType.DateTime, 8, "apply_on"));
			cmd.Parameters.Add(new SqlParameter("@apply_status", SqlDbType.NVarChar, 1, "apply_status"));
			cmd.Parameters.Add(new SqlParameter("@apply_remark", SqlDbType.NVarChar, 250, "apply_remark"));
			cmd.Parameters.Add(new SqlParameter("@approve_by", SqlDbType.NVarChar, 10, "approve_by"));
			cmd.Parameters.Add(new SqlParameter("@approve_on", SqlDbType.DateTime, 8, "approve_on"));
			cmd.Parameters.Add(new SqlParameter("@approve_status", SqlDbType.NVarChar, 1, "approve_status"));
			cmd.Parameters.Add(new SqlParameter("@approve_remark", SqlDbType.NVarChar, 250, "approve_remark"));
			cmd.Parameters.Add(new SqlParameter("@from_glex", SqlDbType.Bit, 1, "from_glex"));
			cmd.Parameters.Add(new SqlParameter("@scn_no", SqlDbType.NVarChar, 4, "scn_no"));
			cmd.Parameters.Add(new SqlParameter("@internal_scn", SqlDbType.NVarChar, 10, "internal_scn"));
			cmd.Parameters.Add(new SqlParameter("@int_sa_code", SqlDbType.NVarChar, 4, "int_sa_code"));
			cmd.Parameters.Add(new SqlParameter("@cust_agent_code", SqlDbType.NVarChar, 6, "cust_agent_code"));
			cmd.Parameters.Add(new SqlParameter("@acc_holder_code", SqlDbType.NVarChar, 10, "acc_holder_code"));
			cmd.Parameters.Add(new SqlParameter("@vsl_id", SqlDbType.NVarChar, 5, "vsl_id"));
			cmd.Parameters.Add(new SqlParameter("@station", SqlDbType.NVarChar, 3, "station"));
			cmd.Parameters.Add(new SqlParameter("@arrival_port", SqlDbType.NVarChar, 5, "arrival_port"));
			cmd.Parameters.Add(new SqlParameter("@last_call", SqlDbType.NVarChar, 5, "last_call"));
			cmd.Parameters.Add(new SqlParameter("@next_call", SqlDbType.NVarChar, 5, "next_call"));
			cmd.Parameters.Add(new SqlParameter("@final_call", SqlDbType.NVarChar, 5, "final_call"));
			cmd.Parameters.Add(new SqlParameter("@voy_no", SqlDbType.NVarChar, 10, "voy_no"));
			cmd.Parameters.Add(new SqlParameter("@reg_port", SqlDbType.NVarChar, 50, "reg_port"));
			cmd.Parameters.Add(new SqlParameter("@entry_point", SqlDbType.NVarChar, 3, "entry_point"));
			cmd.Parameters.Add(new SqlParameter("@load_remark", SqlDbType.NVarChar, 250, "load_remark"));
			cmd.Parameters.Add(new SqlParameter("@disc_remark", SqlDbType.NVarChar, 250, "disc_remark"));
			cmd.Parameters.Add(new SqlParameter("@dg_on_board", SqlDbType.Bit, 1, "dg_on_board"));
			cmd.Parameters.Add(new SqlParameter("@applicant", SqlDbType.NVarChar, 50, "applicant"));
			cmd.Parameters.Add(new SqlParameter("@applicant_phone", SqlDbType.NVarChar, 15, "applicant_phone"));
			cmd.Parameters.Add(new SqlParameter("@applicant_ic", SqlDbType.NVarChar, 15, "applicant_ic"));
			cmd.Parameters.Add(new SqlParameter("@snrf", SqlDbType.NVarChar, 45, "snrf"));
			cmd.Parameters.Add(new SqlParameter("@cancel", SqlDbType.Bit, 1, "cancel"));
			cmd.Parameters.Add(new SqlParameter("@latest", SqlDbType.Bit, 1, "latest"));
			cmd.Parameters.Add(new SqlParameter("@source", SqlDbType.NVarChar, 4, "source"));
			cmd.Parameters.Add(new SqlParameter("@e_doc", SqlDbType.Bit, 1, "e_doc"));
			cmd.Parameters.Add(new SqlParameter("@from_id", SqlDbType.NVarChar, 14, "from_id"));
			cmd.Parameters.Add(new SqlParameter("@disc_dwt", SqlDbType.Float, 8, "disc_dwt"));
			cmd.Parameters.Add(new SqlParameter("@disc_mwt", SqlDbType.Float, 8, "disc_mwt"));
			cmd.Parameters.Add(new SqlParameter("@load_dwt", SqlDbType.Float, 8, "load_dwt"));
			cmd.Parameters.Add(new SqlParameter("@load_mwt", SqlDbType.Float, 8, "load_mwt"));
			cmd.Parameters.Add(new SqlParameter("@entry_id", SqlDbType.NVarChar, 10, "entry_id"));
			cmd.Parameters.Add(new SqlParameter("@date_update", SqlDbType.DateTime, 8, "date_update"));
			cmd.Parameters.Add(new SqlParameter("@date_add", SqlDbType.DateTime, 8, "date_add"));	
		}

		/// <summary>
		/// Follows the same replace-and-bind pattern for cargo rows. The last two parameters read
		/// DataRowVersion.Original of cargo_code and own_refNo, so the procedure can locate the
		/// stored row by the key it had when loaded, even after the current values were edited.
		/// </summary>
		private void setApply_SCN_CargoParameter(ref SqlCommand cmd, string procName)
		{
			cmd.Parameters.Clear();
			
			cmd = new SqlCommand(procName, PortSqlMethod.sqlEGateway.GetConnection);
			cmd.CommandType = CommandType.StoredProcedure;			

			// own_refNo is the first parameter in every builder in this file, and it is the key
			// that the vessel update and delete match on.
			cmd.Parameters.Add(new SqlParameter("@own_refNo", SqlDbType.NVarChar, 20, "own_refNo"));
			cmd.Parameters.Add(new SqlParameter("@cargo_code", SqlDbType.NVarChar, 4, "cargo_code"));
			cmd.Parameters.Add(new SqlParameter("@cargo_type", SqlDbType.NVarChar, 50, "cargo_type"));
			cmd.Parameters.Add(new SqlParameter("@cargo_desc", SqlDbType.NVarChar, 50, "cargo_desc"));
			cmd.Parameters.Add(new SqlParameter("@cargo_remark", SqlDbType.NVarChar, 50, "cargo_remark"));
			cmd.Parameters.Add(new SqlParameter("@decl_disc_dwt", SqlDbType.Float, 8, "decl_disc_dwt"));
			cmd.Parameters.Add(new SqlParameter("@decl_disc_mwt", SqlDbType.Float, 8, "decl_disc_mwt"));
			cmd.Parameters.Add(new SqlParameter("@decl_disc_45", SqlDbType.Float, 8, "decl_disc_45"));
			cmd.Parameters.Add(new SqlParameter("@decl_load_dwt", SqlDbType.Float, 8, "decl_load_dwt"));
			cmd.Parameters.Add(new SqlParameter("@decl_load_mwt", SqlDbType.Float, 8, "decl_load_mwt"));
			cmd.Parameters.Add(new SqlParameter("@decl_load_45", SqlDbType.Float, 8, "decl_load_45"));
			cmd.Parameters.Add(new SqlParameter("@load_owner", SqlDbType.NVarChar, 35, "load_owner"));
			cmd.Parameters.Add(new SqlParameter("@disc_owner", SqlDbType.NVarChar, 35, "disc_owner"));
			cmd.Parameters.Add(new SqlParameter("@is_dg", SqlDbType.Bit, 1, "is_dg"));
			cmd.Parameters.Add(new SqlParameter("@dg_code", SqlDbType.NVarChar, 50, "dg_code"));
			cmd.Parameters.Add(new SqlParameter("@rgo_type_code", SqlDbType.NVarChar, 4, "rgo_type_code"));
			// This constructor form sets Input direction, not nullable, precision and scale 0,
			// source column cargo_code, the Original row version and no fixed value. For a row
			// whose cargo_code was changed from A to B, the adapter sends B in @cargo_code and A
			// in this parameter.
			cmd.Parameters.Add(new SqlParameter("@Original_cargo_code", SqlDbType.NVarChar, 4, ParameterDirection.Input, false, 0, 0, "cargo_code", DataRowVersion.Original, null));
			cmd.Parameters.Add(new SqlParameter("@Original_own_refNo", SqlDbType.NVarChar, 20, ParameterDirection.Input, false, 0, 0, "own_refNo", DataRowVersion.Original, null));			
		}

		/// <summary>
		/// Chooses parameters by type. "add" gets the 17 value parameters, return value included.
		/// "del" gets only the 3 Original key parameters. Any other value, null included, passes
		/// both checks and gets all 20. The resulting set has to agree with the parameters of the
		/// procedure named by procName.
		/// </summary>
		private void setApply_SCN_CargoDtlsParameter(ref SqlCommand cmd, string procName, string type)
		{
			cmd.Parameters.Clear();			
			cmd = new SqlCommand(procName, PortSqlMethod.sqlEGateway.GetConnection);
			cmd.CommandType = CommandType.StoredProcedure;	

			// The insert and update paths need the row's new values, while a delete needs only the
			// key to find the row.
			if(type != "del")
			{				
				// ReturnValue direction captures the integer the procedure returns; it can be read
				// from this parameter's Value after execution.
				cmd.Parameters.Add(new SqlParameter("@RETURN_VALUE", SqlDbType.Int, 4, ParameterDirection.ReturnValue, false, 0, 0, "", DataRowVersion.Current, null));
				cmd.Parameters.Add(new SqlParameter("@own_refNo", SqlDbType.NVarChar, 20, "own_refNo"));
				cmd.Parameters.Add(new SqlParameter("@internal_scn", SqlDbType.NVarChar, 10, "internal_scn"));
				cmd.Parameters.Add(new SqlParameter("@scn_no", SqlDbType.NVarChar, 10, "scn_no"));
				cmd.Parameters.Add(new SqlParameter("@rgo_type_code", SqlDbType.NVarChar, 4, "rgo_type_code"));
				cmd.Parameters.Add(new SqlParameter("@cargo_code", SqlDbType.NVarChar, 4, "cargo_code"));
				cmd.Parameters.Add(new SqlParameter("@cargo_type", SqlDbType.NVarChar, 50, "cargo_type"));
				cmd.Parameters.Add(new SqlParameter("@cargo_desc", SqlDbType.NVarChar, 50, "cargo_desc"));
				cmd.Parameters.Add(new SqlParameter("@cargo_remark", SqlDbType.NVarChar, 50, "cargo_remark"));
				cmd.Parameters.Add(new SqlParameter("@decl_disc_dwt", SqlDbType.Float, 8, "decl_disc_dwt"));
				cmd.Parameters.Add(new SqlParameter("@decl_disc_mwt", SqlDbType.Float, 8, "decl_disc_mwt"));
				cmd.Parameters.Add(new SqlParameter("@decl_disc_45", SqlDbType.Float, 8, "decl_disc_45"));
				cmd.Parameters.Add(new SqlParameter("@decl_load_dwt", SqlDbType.Float, 8, "decl_load_dwt"));
				cmd.Parameters.Add(new SqlParameter("@decl_load_mwt", SqlDbType.Float, 8, "decl_load_mwt"));
				cmd.Parameters.Add(new SqlParameter("@decl_load_45", SqlDbType.Float, 8, "decl_load_45"));
				cmd.Parameters.Add(new SqlParameter("@load_m3", SqlDbType.Float, 8, "load_m3"));
				cmd.Parameters.Add(new SqlParameter("@disc_m3", SqlDbType.Float, 8, "disc_m3"));
			}

			// The update and delete paths find the existing detail row by its original three-part
			// key: own_refNo, cargo_code and rgo_type_code. An insert has no prior row to match,
			// so it skips these.
			if(type != "add")
			{
				cmd.Parameters.Add(new SqlParameter("@Original_cargo_code", SqlDbType.NVarChar, 4, ParameterDirection.Input, false, 0, 0, "cargo_code", DataRowVersion.Original, null));
				cmd.Parameters.Add(new SqlParameter("@Original_own_refNo", SqlDbType.NVarChar, 20, ParameterDirection.Input, false, 0, 0, "own_refNo", DataRowVersion.Original, null));			
				cmd.Parameters.Add(new SqlParameter("@Original_rgo_type_code", SqlDbType.NVarChar, 4, ParameterDirection.Input, false, 0, 0, "rgo_type_code", DataRowVersion.Original, null));			
			}
		}

		/// <summary>
		/// Declares the partner-row parameters for procName. Only current values are bound, so no
		/// parameter here carries an original key for locating an edited row.
		/// </summary>
		private void setApply_SCN_PartnerParameter(ref SqlCommand cmd, string procName)
		{
			cmd.Parameters.Clear();

			cmd = new SqlCommand(procName, PortSqlMethod.sqlEGateway.GetConnection);
			cmd.CommandType = CommandType.StoredProcedure;	
			cmd.Parameters.Add(new SqlParameter("@own_refNo", SqlDbType.NVarChar, 20, "own_refNo"));
			cmd.Parameters.Add(new SqlParameter("@type", SqlDbType.NVarChar, 1, "type"));
			cmd.Parameters.Add(new SqlParameter("@code", SqlDbType.NVarChar, 14, "code"));
			cmd.Parameters.Add(new SqlParameter("@name", SqlDbType.NVarChar, 50, "name"));
			cmd.Parameters.Add(new SqlParameter("@add1", SqlDbType.NVarChar, 50, "add1"));
			cmd.Parameters.Add(new SqlParameter("@add2", SqlDbType.NVarChar, 50, "add2"));
			cmd.Parameters.Add(new SqlParameter("@add3", SqlDbType.NVarChar, 50, "add3"));
			cmd.Parameters.Add(new SqlParameter("@add4", SqlDbType.NVarChar, 50, "add4"));
			cmd.Parameters.Add(new SqlParameter("@telNo", SqlDbType.NVarChar, 50, "telNo"));
			cmd.Parameters.Add(new SqlParameter("@faxNo", SqlDbType.NVarChar, 50, "faxNo"));
			cmd.Parameters.Add(new SqlParameter("@authCode", SqlDbType.NVarChar, 14, "authCode"));						
		}

		/// <summary>
		/// Declares the port-operator parameters. The five DateTime values bind the arrival,
		/// departure and alongside time columns of the row.
		/// </summary>
		private void setApply_SCN_PortOprtParameter(ref SqlCommand cmd, string procName)
		{
			cmd.Parameters.Clear();
			
			cmd = new SqlCommand(procName, PortSqlMethod.sqlEGateway.GetConnection);
			cmd.CommandType = CommandType.StoredProcedure;	
			cmd.Parameters.Add(new SqlParameter("@own_refNo", SqlDbType.NVarChar, 20, "own_refNo"));
			cmd.Parameters.Add(new SqlParameter("@port_operator", SqlDbType.NVarChar, 6, "port_operator"));
			cmd.Parameters.Add(new SqlParameter("@tugboat_Code", SqlDbType.NVarChar, 5, "tugboat_Code"));
			cmd.Parameters.Add(new SqlParameter("@eta", SqlDbType.DateTime, 8, "eta"));
			cmd.Parameters.Add(new SqlParameter("@etd", SqlDbType.DateTime, 8, "etd"));
			cmd.Parameters.Add(new SqlParameter("@ata", SqlDbType.DateTime, 8, "ata"));
			cmd.Parameters.Add(new SqlParameter("@along_site", SqlDbType.DateTime, 8, "along_site"));
			cmd.Parameters.Add(new SqlParameter("@atd", SqlDbType.DateTime, 8, "atd"));
			cmd.Parameters.Add(new SqlParameter("@berth_no", SqlDbType.NVarChar, 5, "berth_no"));
			// These four customer response columns are sent as VarChar with size Int32.MaxValue,
			// so unlike the NVarChar fields above, no practical length cap is applied to them.
			cmd.Parameters.Add(new SqlParameter("@cust_resp_scn", SqlDbType.VarChar, Int32.MaxValue, "cust_resp_scn"));
			cmd.Parameters.Add(new SqlParameter("@cust_resp_ata", SqlDbType.VarChar, Int32.MaxValue, "cust_resp_ata"));
			cmd.Parameters.Add(new SqlParameter("@cust_resp_etd", SqlDbType.VarChar, Int32.MaxValue, "cust_resp_etd"));
			cmd.Parameters.Add(new SqlParameter("@cust_resp_atd", SqlDbType.VarChar, Int32.MaxValue, "cust_resp_atd"));		
		}

		/// <summary>
		/// Declares the vessel particulars. Most measurements come as a Float value followed by a
		/// three-character unit column, for example grt with grt_unit, so each value and its unit
		/// are bound as separate parameters.
		/// </summary>
		private void setApply_SCN_VslParameter(ref SqlCommand cmd, string procName)
		{
			cmd.Parameters.Clear();

			cmd = new SqlCommand(procName, PortSqlMethod.sqlEGateway.GetConnection);
			cmd.CommandType = CommandType.StoredProcedure;	
			cmd.Parameters.Add(new SqlParameter("@own_refNo", SqlDbType.NVarChar, 20, "own_refNo"));
			cmd.Parameters.Add(new SqlParameter("@vsl_id", SqlDbType.NVarChar, 5, "vsl_id"));
			cmd.Parameters.Add(new SqlParameter("@tugboat_id1", SqlDbType.NVarChar, 5, "tugboat_id1"));
			cmd.Parameters.Add(new SqlParameter("@tugboat_id2", SqlDbType.NVarChar, 5, "tugboat_id2"));
			cmd.Parameters.Add(new SqlParameter("@tugboat_id3", SqlDbType.NVarChar, 5, "tugboat_id3"));
			cmd.Parameters.Add(new SqlParameter("@reg_date", SqlDbType.DateTime, 4, "reg_date"));
			cmd.Parameters.Add(new SqlParameter("@ship_class", SqlDbType.NVarChar, 2, "ship_class"));
			cmd.Parameters.Add(new SqlParameter("@ship_type", SqlDbType.NVarChar, 2, "ship_type"));
			cmd.Parameters.Add(new SqlParameter("@ship_sub_type", SqlDbType.NVarChar, 2, "ship_sub_type"));
			cmd.Parameters.Add(new SqlParameter("@conference", SqlDbType.NVarChar, 3, "conference"));
			cmd.Parameters.Add(new SqlParameter("@consortium", SqlDbType.NVarChar, 3, "consortium"));
			cmd.Parameters.Add(new SqlParameter("@nationality", SqlDbType.NVarChar, 3, "nationality"));
			cmd.Parameters.Add(new SqlParameter("@ship_flag", SqlDbType.NVarChar, 3, "ship_flag"));
			cmd.Parameters.Add(new SqlParameter("@reg_port", SqlDbType.NVarChar, 5, "reg_port"));
			cmd.Parameters.Add(new SqlParameter("@call_sign", SqlDbType.NVarChar, 10, "call_sign"));
			cmd.Parameters.Add(new SqlParameter("@year_build", SqlDbType.Int, 4, "year_build"));
			cmd.Parameters.Add(new SqlParameter("@voyno", SqlDbType.NVarChar, 10, "voyno"));
			cmd.Parameters.Add(new SqlParameter("@grt", SqlDbType.Float, 8, "grt"));
			cmd.Parameters.Add(new SqlParameter("@grt_unit", SqlDbType.NVarChar, 3, "grt_unit"));
			cmd.Parameters.Add(new SqlParameter("@nrt", SqlDbType.Float, 8, "nrt"));
			cmd.Parameters.Add(new SqlParameter("@nrt_unit", SqlDbType.NVarChar, 3, "nrt_unit"));
			cmd.Parameters.Add(new SqlParameter("@loa", SqlDbType.Float, 8, "loa"));
			cmd.Parameters.Add(new SqlParameter("@loa_unit", SqlDbType.NVarChar, 3, "loa_unit"));
			cmd.Parameters.Add(new SqlParameter("@dwt", SqlDbType.Float, 8, "dwt"));
			cmd.Parameters.Add(new SqlParameter("@dwt_unit", SqlDbType.NVarChar, 3, "dwt_unit"));
			cmd.Parameters.Add(new SqlParameter("@disp", SqlDbType.Float, 8, "disp"));
			cmd.Parameters.Add(new SqlParameter("@disp_unit", SqlDbType.NVarChar, 3, "disp_unit"));
			cmd.Parameters.Add(new SqlParameter("@beam", SqlDbType.Float, 8, "beam"));
			cmd.Parameters.Add(new SqlParameter("@beam_unit", SqlDbType.NVarChar, 3, "beam_unit"));
			cmd.Parameters.Add(new SqlParameter("@stdDraft", SqlDbType.Float, 8, "stdDraft"));
			cmd.Parameters.Add(new SqlParameter("@stdDraft_unit", SqlDbType.NVarChar, 3, "stdDraft_unit"));
			cmd.Parameters.Add(new SqlParameter("@capacity", SqlDbType.Float, 8, "capacity"));
			cmd.Parameters.Add(new SqlParameter("@capacity_unit", SqlDbType.NVarChar, 3, "capacity_unit"));
			cmd.Parameters.Add(new SqlParameter("@berthDraft", SqlDbType.Float, 8, "berthDraft"));
			cmd.Parameters.Add(new SqlParameter("@berthDraft_unit", SqlDbType.NVarChar, 3, "berthDraft_unit"));
			cmd.Parameters.Add(new SqlParameter("@afterBerth", SqlDbType.Float, 8, "afterBerth"));
			cmd.Parameters.Add(new SqlParameter("@afterBerth_unit", SqlDbType.NVarChar, 3, "afterBerth_unit"));	
		}

		/// <summary>
		/// Prepares the vessel application adapters and returns true only when all three builders
		/// finish without an exception. The builders run in sequence, so if the second throws, the
		/// third never runs and the adVsl set by the first stays in place. On failure it returns
		/// false and leaves the text in errMsg for the caller to read.
		/// </summary>
		public bool SetApplyVesselAd()
		{
			bool retVal = false;

			try
			{
				setApply_VslCmd();
				setApply_Vsl_PartnerCmd();
				setApply_Vsl_MeasureCmd();
				retVal = true;
			}
			catch(Exception ex)
			{
				// Joins the failing method's name, the exception source and its message on
				// separate lines. The exception is swallowed here, not rethrown.
				errMsg = ex.TargetSite.Name + "\n" + ex.Source + "\n" + ex.Message;
			}

			return retVal;
		}

		#region setApply_VslCmd
		/// <summary>
		/// Gives adVsl a new adapter whose insert, update and delete commands are plain SQL against
		/// apply_vsl. When the adapter's Update runs on a table, added rows go through the insert,
		/// modified rows through the update and deleted rows through the delete. No select command
		/// is set, so this adapter is only for writing changes back.
		/// </summary>
		private void setApply_VslCmd()
		{
			// A new adapter is created on each call, so commands attached to an earlier adVsl are
			// not reused.
			adVsl = new SqlDataAdapter();

			SqlCommand sqlInsert, sqlUpdate, sqlDelete;
			sqlInsert = new SqlCommand();
			sqlUpdate = new SqlCommand();
			sqlDelete = new SqlCommand();

			// The column list and the VALUES list hold 44 entries each, in the same order. Adding
			// a column means adding it to both lists and supplying a matching @ parameter, since
			// SQL Server rejects any placeholder that has no declared parameter.
			sqlInsert.CommandText = "INSERT INTO apply_vsl(own_refNo, roc_no, user_Id, refNo, apply_on, " + 
				"apply_status, apply_remark, approve_by, approve_on, approve_status, approve_remark, vsl_id, vsl_name, " +
				"vsl_type, acc_holder_code, reg_date, ship_class, ship_type, ship_sub_type, conference, conference_name, " +
				"consortium, consortium_name, ship_line, ship_line_name, nationality, ship_flag, reg_port, call_sign, " +
				"year_build, route, applicant_name, applicant_phone, applicant_ic, from_glex, cancel, latest, SNRF, " +
				"e_doc, from_id, conveyance_type, entry_id, date_update, date_add) VALUES (@own_refNo, @roc_no, " + 
                "@user_Id, @refNo, @apply_on, @apply_status, @apply_remark, @approve_by, @approve_on, @approve_status, " +
                "@approve_remark, @vsl_id, @vsl_name, @vsl_type, @acc_holder_code, @reg_date, @ship_class, @ship_type, " +
				"@ship_sub_type, @conference, @conference_name, @consortium, @consortium_name, @ship_line, @ship_line_name, " +
				"@nationality, @ship_flag, @reg_port, @call_sign, @year_build, @route, @applicant_name, @applicant_phone, " +
				"@applicant_ic, @from_glex, @cancel, @latest, @SNRF, @e_doc, @from_id, @conveyance_type, @entry_id, " +
				"@date_update, @date_add)";
			// The text is set first and the command is then handed by reference to
			// setApply_VslParameter. The same helper serves all three commands, so whatever it
			// declares must cover every placeholder each text uses.
			setApply_VslParameter(ref sqlInsert);
			adVsl.InsertCommand = sqlInsert;

			// Sets every column, own_refNo included, while the WHERE clause matches
			// @Original_own_refNo, so a row whose reference number was edited is still found under
			// its old key. If the update affects zero records, the adapter raises a concurrency
			// violation for that row.
			sqlUpdate.CommandText = "UPDATE apply_vsl SET own_refNo = @own_refNo, roc_no = @roc_no, user_Id = @user_Id, " +
				"refNo = @refNo, apply_on = @apply_on, apply_status = @apply_status, apply_remark = @apply_remark, " + 
				"approve_by = @approve_by, approve_on = @approve_on, approve_status = @approve_status, " +
				"approve_remark = @approve_remark, vsl_id = @vsl_id, vsl_name = @vsl_name, vsl_type = @vsl_type, " +
				"acc_holder_code = @acc_holder_code, reg_date = @reg_date, ship_class = @ship_class, ship_type = @ship_type, " +
				"ship_sub_type = @ship_sub_type, conference = @conference, conference_name = @conference_name, " +
				"consortium = @consortium, consortium_name = @consortium_name, ship_line = @ship_line, " + 
				"ship_line_name = @ship_line_name, nationality = @nationality, ship_flag = @ship_flag, reg_port = @reg_port, " +
				"call_sign = @call_sign, year_build = @year_build, route = @route, applicant_name = @applicant_name, " +
				"applicant_phone = @applicant_phone, applicant_ic = @applicant_ic, from_glex = @from_glex, cancel = @cancel, " +
				"latest = @latest, SNRF = @SNRF, e_doc = @e_doc, from_id = @from_id, conveyance_type = @conveyance_type, " +
				"entry_id = @entry_id, date_update = @date_update, date_add = @date_add WHERE (own_refNo = @Original_own_refNo)";				
			setApply_VslParameter(ref sqlUpdate);
			adVsl.UpdateCommand = sqlUpdate;

			// Deletes by the original key alone, so the other column values of the deleted row
			// play no part in choosing which record is removed.
			sqlDelete.CommandText = "DELETE FROM apply_vsl WHERE (own_refNo = @Original_own_refNo)";				
			setApply_VslParameter(ref sqlDelete);			
			adVsl.DeleteCommand = sqlDelete;
		}
		#endregion
	}	
}
