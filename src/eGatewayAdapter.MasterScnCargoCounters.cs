/*
 * Builds the SQL commands that the class's SqlDataAdapter fields use to write DataTable rows back
 * to the database. It covers parameter sets for cargo and trading stored procedures, the insert,
 * update and delete commands for master SCN cargo details, and the insert and update commands for
 * the System_Counter and VesselNumber tables. Each parameter is bound to a source column name, so
 * an adapter's Update fills it from each changed DataRow. Every command gets its connection from
 * PortSqlMethod.sqlEGateway.GetConnection. The inline UPDATE statements also compare the row's
 * Original values, so a row changed in the database since it was read matches no row.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;

namespace ra.port.eGatewayLib
{
	public partial class eGatewayAdapter
	{
		#region MasterSCN_CargoParameter

		/// <summary>
		/// The parameters are cleared on the object the caller passed in, and then the caller's
		/// variable is replaced through ref by a new stored-procedure command named procName. The
		/// Clear therefore only touches the old object, and the passed command must not be null or
		/// Clear throws before any replacement. Every parameter here reads the current version of
		/// its column.
		/// </summary>
		private void setMasterSCN_CargoParameter(ref SqlCommand cmd,string procName)
		{
			cmd.Parameters.Clear();
			cmd	= new SqlCommand(procName,PortSqlMethod.sqlEGateway.GetConnection);
			cmd.CommandType					= CommandType.StoredProcedure;
			cmd.Parameters.Add(new SqlParameter("@scn_no",			SqlDbType.NVarChar,	10	,"scn_no"));
			cmd.Parameters.Add(new SqlParameter("@cargo_code",		SqlDbType.NVarChar,	4	,"cargo_code"));
			cmd.Parameters.Add(new SqlParameter("@cargo_type",		SqlDbType.NVarChar,	50	,"cargo_type"));
			cmd.Parameters.Add(new SqlParameter("@cargo_desc",		SqlDbType.NVarChar,	50	,"cargo_desc"));
			cmd.Parameters.Add(new SqlParameter("@cargo_remark",	SqlDbType.NVarChar,	50	,"cargo_remark"));
			cmd.Parameters.Add(new SqlParameter("@decl_disc_dwt",	SqlDbType.Float,	8	,"decl_disc_dwt"));
			cmd.Parameters.Add(new SqlParameter("@decl_disc_mwt",	SqlDbType.Float,	8	,"decl_disc_mwt"));
			cmd.Parameters.Add(new SqlParameter("@decl_disc_45",	SqlDbType.Float,	8	,"decl_disc_45"));
			cmd.Parameters.Add(new SqlParameter("@decl_load_dwt",	SqlDbType.Float,	8	,"decl_load_dwt"));
			cmd.Parameters.Add(new SqlParameter("@decl_load_mwt",	SqlDbType.Float,	8	,"decl_load_mwt"));
			cmd.Parameters.Add(new SqlParameter("@decl_load_45",	SqlDbType.Float,	8	,"decl_load_45"));
			cmd.Parameters.Add(new SqlParameter("@load_owner",		SqlDbType.NVarChar,	35	,"load_owner"));
			cmd.Parameters.Add(new SqlParameter("@disc_owner",		SqlDbType.NVarChar,	35	,"disc_owner"));
			cmd.Parameters.Add(new SqlParameter("@is_dg",			SqlDbType.Bit,	1		,"is_dg"));
			cmd.Parameters.Add(new SqlParameter("@dg_code",			SqlDbType.NVarChar,	50	,"dg_code"));
			cmd.Parameters.Add(new SqlParameter("@rgo_type_code",	SqlDbType.NVarChar,	4	,"rgo_type_code"));
		}

		#endregion

		#region MasterSCN_TradingParameter

		/// <summary>
		/// Uses the same clear-then-replace pattern as the cargo parameters, for the trading-party
		/// parameters. Type is limited to one character, and code and authCode to fourteen.
		/// </summary>
		private void setMasterSCN_TrdParameter(ref SqlCommand cmd,string procName)
		{
			cmd.Parameters.Clear();
			cmd	= new SqlCommand(procName,PortSqlMethod.sqlEGateway.GetConnection);
			cmd.CommandType					= CommandType.StoredProcedure;
			cmd.Parameters.Add(new SqlParameter("@scn_no",		SqlDbType.NVarChar,10	,"scn_no"));
			cmd.Parameters.Add(new SqlParameter("@type",		SqlDbType.NVarChar,1	,"type"));
			cmd.Parameters.Add(new SqlParameter("@code",		SqlDbType.NVarChar,14	,"code"));
			cmd.Parameters.Add(new SqlParameter("@name",		SqlDbType.NVarChar,50	,"name"));
			cmd.Parameters.Add(new SqlParameter("@add1",		SqlDbType.NVarChar,50	,"add1"));
			cmd.Parameters.Add(new SqlParameter("@add2",		SqlDbType.NVarChar,50	,"add2"));
			cmd.Parameters.Add(new SqlParameter("@add3",		SqlDbType.NVarChar,50	,"add3"));
			cmd.Parameters.Add(new SqlParameter("@add4",		SqlDbType.NVarChar,50	,"add4"));
			cmd.Parameters.Add(new SqlParameter("@telNo",		SqlDbType.NVarChar,50	,"telNo"));
			cmd.Parameters.Add(new SqlParameter("@faxNo",		SqlDbType.NVarChar,50	,"faxNo"));
			cmd.Parameters.Add(new SqlParameter("@authCode",	SqlDbType.NVarChar,14	,"authCode"));
		}

		#endregion

		#region SetMasterSCNCargoDetails
		/// <summary>
		/// SQL Statement : adMasterSCNCargoDtls.
		/// </summary>
		private void SetMasterSCNCargoDtls()
		{
			// The three commands are created empty only so that the ref calls below have a
			// non-null object to clear before each one is replaced.
			adMasterSCNCargoDtls	= new SqlDataAdapter();   
			SqlCommand insertCmd	= new SqlCommand();
			SqlCommand updateCmd	= new SqlCommand();
			SqlCommand deleteCmd	= new SqlCommand();

			// The third argument picks the parameter set. With "add" there are current values
			// only, with "upd" current and original, and with "del" original keys only.
			SetMasterSCNCargoDtlsParameter(ref insertCmd,"sp_InsertMasterSCNCargoDtls","add");
			adMasterSCNCargoDtls.InsertCommand	= insertCmd;

			SetMasterSCNCargoDtlsParameter(ref updateCmd,"sp_UpdMasterSCNCargoDtls","upd");
			adMasterSCNCargoDtls.UpdateCommand	= updateCmd;

			SetMasterSCNCargoDtlsParameter(ref deleteCmd,"sp_DelMasterSCNCargoDtls","del");
			adMasterSCNCargoDtls.DeleteCommand	= deleteCmd;
		}
		/// <summary>
		/// Parameter for : adMasterSCNCargoDtls.
		/// </summary>
		/// <param name="cmd">SQL Command Statement.</param>
		/// <param name="procName">Stored Procedure Name.</param>
		/// <param name="type">Type of sql : add, upd, & del</param>
		private void SetMasterSCNCargoDtlsParameter(ref SqlCommand cmd,string procName, string type)
		{
			// Any type string other than "add" or "del" gets both parameter blocks, exactly like
			// "upd".
			cmd.Parameters.Clear();
			cmd	= new SqlCommand(procName,PortSqlMethod.sqlEGateway.GetConnection);
			cmd.CommandType					= CommandType.StoredProcedure;
			// Inserts and updates send the full current row, including the four key columns, so an
			// update may change a key.
			if(type != "del")
			{   
				cmd.Parameters.Add(new SqlParameter("@scn_no",SqlDbType.NVarChar,10,"scn_no"));
				cmd.Parameters.Add(new SqlParameter("@internal_scn",SqlDbType.NVarChar,10,"internal_scn"));
				cmd.Parameters.Add(new SqlParameter("@rgo_type_code",SqlDbType.NVarChar,4,"rgo_type_code"));
				cmd.Parameters.Add(new SqlParameter("@cargo_code",SqlDbType.NVarChar,4,"cargo_code"));
				cmd.Parameters.Add(new SqlParameter("@cargo_type",SqlDbType.NVarChar,50,"cargo_type"));
				cmd.Parameters.Add(new SqlParameter("@cargo_desc",SqlDbType.NVarChar,50,"cargo_desc"));
				cmd.Parameters.Add(new SqlParameter("@cargo_remark",SqlDbType.NVarChar,50,"cargo_remark"));
				cmd.Parameters.Add(new SqlParameter("@decl_disc_dwt",SqlDbType.Float,8,"decl_disc_dwt"));
				cmd.Parameters.Add(new SqlParameter("@decl_disc_mwt",SqlDbType.Float,8,"decl_disc_mwt"));
				cmd.Parameters.Add(new SqlParameter("@decl_disc_45",SqlDbType.Float,8,"decl_disc_45"));
				cmd.Parameters.Add(new SqlParameter("@decl_load_dwt",SqlDbType.Float,8,"decl_load_dwt"));
				cmd.Parameters.Add(new SqlParameter("@decl_load_mwt",SqlDbType.Float,8,"decl_load_mwt"));
				cmd.Parameters.Add(new SqlParameter("@decl_load_45",SqlDbType.Float,8,"decl_load_45"));
			}
			// The Original_ parameters read DataRowVersion.Original, so an update that changes
			// scn_no, internal_scn, cargo_code or rgo_type_code still finds the row by its old
			// key. A delete needs nothing but these four keys.
			if(type != "add")
			{
				cmd.Parameters.Add(new SqlParameter("@Original_cargo_code",SqlDbType.NVarChar,4,ParameterDirection.Input,false,0,0,"cargo_code",DataRowVersion.Original,null ));
				cmd.Parameters.Add(new SqlParameter("@Original_internal_scn",SqlDbType.NVarChar,10,ParameterDirection.Input,false,0,0,"internal_scn",DataRowVersion.Original,null));
				cmd.Parameters.Add(new SqlParameter("@Original_rgo_type_code",SqlDbType.NVarChar,4,ParameterDirection.Input,false,0,0,"rgo_type_code",DataRowVersion.Original,null));
				cmd.Parameters.Add(new SqlParameter("@Original_scn_no",SqlDbType.NVarChar,10,ParameterDirection.Input,false,0,0,"scn_no",DataRowVersion.Original,null));
			}
		}
		#endregion
		
		#region SetSystemCounterAdapter
		/// <summary>
		/// Returns true only when both commands were built. On any exception it returns false and
		/// leaves the reason in errMsg. No delete command is set, so only added and modified
		/// counter rows can be written back through adSysCounter.
		/// </summary>
		public bool SetSysCounterAd()
		{
			bool result=false;
			try
			{
				adSysCounter = new SqlDataAdapter();

				SqlCommand insertCmd	= new SqlCommand();
				insertCmd.Connection	= PortSqlMethod.sqlEGateway.GetConnection;
				insertCmd.CommandText = "INSERT INTO System_Counter"+
					"(type,mth_Count,counter,in_Year) VALUES "+
					"(@type,@mth_Count,@counter,@in_Year)";
				// The insert writes all four columns, so a new row fixes its type, month and year
				// once. The update below can only change counter.
				insertCmd.Parameters.Add(new SqlParameter("@type",SqlDbType.NVarChar,3,"type"));
				insertCmd.Parameters.Add(new SqlParameter("@mth_Count",SqlDbType.Int,4,"mth_Count"));
				insertCmd.Parameters.Add(new SqlParameter("@counter",SqlDbType.Int,4,"counter"));
				insertCmd.Parameters.Add(new SqlParameter("@in_Year",SqlDbType.Int,4,"in_Year"));
				adSysCounter.InsertCommand	= insertCmd;

				SqlCommand updateCmd	= new SqlCommand();
				updateCmd.Connection	= PortSqlMethod.sqlEGateway.GetConnection;
				// A counter row is found by type, month and year together, so each type has one
				// counter per month of each year, and only the counter value changes. The stored
				// counter must still be the one read, so two callers cannot both save the same
				// next number: the second affects no row and Update raises a DBConcurrencyException.
				updateCmd.CommandText = "UPDATE System_Counter"+
					" SET counter=@counter where type = @type"+
					" and mth_Count=@mth_Count and in_Year=@in_Year and counter=@Original_counter";
				updateCmd.Parameters.Add(new SqlParameter("@type",SqlDbType.NVarChar,3,"type"));
				updateCmd.Parameters.Add(new SqlParameter("@mth_Count",SqlDbType.Int,4,"mth_Count"));
				updateCmd.Parameters.Add(new SqlParameter("@counter",SqlDbType.Int,4,"counter"));
				updateCmd.Parameters.Add(new SqlParameter("@in_Year",SqlDbType.Int,4,"in_Year"));
				// Example: a row read with counter 5 is set to 6. The UPDATE then requires the
				// stored counter to still be 5, and if another caller has already saved 6, no row
				// is affected.
				updateCmd.Parameters.Add(new SqlParameter("@Original_counter",SqlDbType.Int,4,ParameterDirection.Input,false,0,0,"counter",DataRowVersion.Original,null));
				adSysCounter.UpdateCommand	= updateCmd;
				result=true;
			}
			catch(Exception error)
			{
				// The message puts the failing method name, the exception source and the exception
				// message on separate lines.
				errMsg=error.TargetSite.Name+"\n"+error.Source+"\n"+error.Message;
			}
			return result;
		}
		#endregion

		#region SetVesselNumberAdapter
		/// <summary>
		/// Unlike SetSysCounterAd this returns nothing, so a caller can only detect failure by
		/// checking errMsg.
		/// </summary>
		public void SetVesselNumberAd()
		{
			try
			{
				adVesselNumber = new SqlDataAdapter();

				// Each VesselNumber row pairs a one-character code with a bigint number.
				SqlCommand insertCmd	= new SqlCommand();
				insertCmd.Connection	= PortSqlMethod.sqlEGateway.GetConnection;
				insertCmd.CommandText = "INSERT INTO VesselNumber"+
					"(Code,Number) VALUES "+
					"(@code,@number)";
				insertCmd.Parameters.Add(new SqlParameter("@code",SqlDbType.NVarChar,1,"Code"));
				insertCmd.Parameters.Add(new SqlParameter("@number",SqlDbType.BigInt,8,"Number"));
				adVesselNumber.InsertCommand	= insertCmd;

				SqlCommand updateCmd	= new SqlCommand();
				updateCmd.Connection	= PortSqlMethod.sqlEGateway.GetConnection;
				updateCmd.CommandText = "UPDATE VesselNumber"+
					" SET Number=@number where (code = @code) and (Number = @Original_number)";
				updateCmd.Parameters.Add(new SqlParameter("@code",SqlDbType.NVarChar,1,"code"));
				updateCmd.Parameters.Add(new SqlParameter("@number",SqlDbType.BigInt,8,"number"));
				// Example: a number read as 100 and set to 101 is only saved while the stored
				// Number is still 100. If another caller has moved it on first, no row is
				// affected.
				updateCmd.Parameters.Add(new SqlParameter("@Original_number",SqlDbType.BigInt,8,ParameterDirection.Input,false,0,0,"number",DataRowVersion.Original,null));
				adVesselNumber.UpdateCommand	= updateCmd;

				SqlCommand deleteCmd = new SqlCommand();
				deleteCmd.Connection	= PortSqlMethod.sqlEGateway.GetConnection;
				// Delete matches on code alone with no check of Number, so it removes that code's
				// row whatever number it holds.
				deleteCmd.CommandText = "Delete VesselNumber where (code=@code)";
				deleteCmd.Parameters.Add(new SqlParameter("@code",SqlDbType.NVarChar,1,"code"));
				adVesselNumber.DeleteCommand	= deleteCmd;			
			}
			catch(Exception error)
			{
				errMsg=error.TargetSite.Name+"\n"+error.Source+"\n"+error.Message;
			}
		}
		#endregion
	}
}
