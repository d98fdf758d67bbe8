/*
 * Builds SqlDataAdapter objects that write edited DataTable rows back to the apply_LCB_No,
 * LCB_SDL, LCB_OTL and LCB_PPS tables of a SQL Server database. Each Set method creates a fresh
 * adapter, attaches parameterized SQL commands whose parameters take their values from DataRow
 * columns by source-column name, and stores the adapter in a public field. Callers then pass
 * changed rows to that adapter's Update, which runs the insert, update or delete command for each
 * added, modified or deleted row. Update and delete commands match the database row on its
 * original column values, so a row changed by someone else since loading is not touched. Setup
 * failures are caught and written to errMsg instead of being thrown, and each adapter field stays
 * null until its Set method has run.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Data.OleDb;

namespace ra.port.eGatewayLib
{
	/// <summary>
	/// Holds one adapter per table plus a general-purpose one; every field is public, so callers
	/// read and replace them directly after calling the matching Set method.
	/// </summary>
	public class LCBAdapter
	{
		/// <summary>
		/// Created by SetGeneralAd with no commands attached; the caller supplies whatever command
		/// it needs.
		/// </summary>
		public SqlDataAdapter adGeneral;// 一般ＳＱＬ查詢
		/// <summary>
		/// Set up by SetSysCounterAd with insert and update commands only, for writing counter rows
		/// of apply_LCB_No.
		/// </summary>
		public SqlDataAdapter adSysCounter;// counter系統號碼控制
		/// <summary>
		/// Each of the three table adapters below gets insert, update and delete commands but no
		/// SelectCommand here, so it is ready for Update; filling it requires a select command from
		/// elsewhere.
		/// </summary>
		public SqlDataAdapter adSDL;// 危險品卸貨通知單(LCB_SDL)
		public SqlDataAdapter adOTL;// 卸貨通知單(LCB_OTL)
		public SqlDataAdapter adPPS;// 港勤服務單(LCB_PPS)
		/// <summary>
		/// Only the catch blocks write this, and no method here clears it, so a message from an
		/// earlier failed call stays until the caller resets it.
		/// </summary>
		public string errMsg = "";

		public LCBAdapter()
		{
		}

		//************一般************//
		/// <summary>
		/// 讀取一般ＳＱＬ資料
		/// </summary>
		public void SetGeneralAd()
		{
			// Replaces any adapter already held in adGeneral, discarding commands the caller
			// attached to the previous one.
			adGeneral = new SqlDataAdapter();
		}
		#region 系統號碼
		/// <summary>
		/// 更新系統號碼的資料表
		/// </summary>
		public bool SetSysCounterAd()
		{
			// Stays false unless every command below was built and attached, so a false return
			// means adSysCounter may hold only part of its setup.
			bool bRet = false;
			try
			{
				// Assigned before the commands are built, so after a failure adSysCounter is not
				// null but may lack its UpdateCommand.
				adSysCounter = new SqlDataAdapter();
				SqlCommand mySQL2 = new SqlCommand();
				// Each command takes whatever connection object this property returns at setup
				// time; DataAdapter.Update opens a closed connection for the call and closes it
				// again afterwards.
				mySQL2.Connection = PortSqlMethod.sqlLCB.GetConnection;
				// Used by Update for rows in the Added state: a new prefix, date and Trx
				// combination gets its first counter row.
				mySQL2.CommandText = "INSERT INTO apply_LCB_No "+ 
					"(Prefix, apply_date, Counter, Trx) "+
					"VALUES (@Prefix,@apply_date, @Counter, @Trx)";
				// The fourth argument names the DataRow column read for each row, so the DataTable
				// passed to Update must contain prefix, apply_date, counter and Trx columns.
				mySQL2.Parameters.Add(new SqlParameter("@prefix", SqlDbType.NVarChar, 3, "prefix"));
				mySQL2.Parameters.Add(new SqlParameter("@apply_date", SqlDbType.NVarChar, 8, "apply_date"));
				mySQL2.Parameters.Add(new SqlParameter("@counter", SqlDbType.Int, 4, "counter"));
				mySQL2.Parameters.Add(new SqlParameter("@Trx", SqlDbType.NVarChar, 1, "Trx"));
				// No DeleteCommand is attached, so passing a deleted counter row to Update makes
				// the adapter raise an exception instead of removing it.
				adSysCounter.InsertCommand = mySQL2;
				
				SqlCommand mySQL4 = new SqlCommand();
				mySQL4.Connection = PortSqlMethod.sqlLCB.GetConnection;
				// The WHERE clause also requires the stored counter to equal the row's original
				// value. When two callers both read counter 4 and both write 5, only the first
				// affects a row; the second affects none and Update raises a DBConcurrencyException.
				mySQL4.CommandText = "UPDATE apply_LCB_No SET counter=@counter "+
					"where prefix = @prefix and apply_date = @apply_date and Trx=@Trx and counter = @Original_counter";
				// prefix, apply_date and Trx in the WHERE clause pick the row, and all of them
				// come from the current row values, so changing one of these key columns in memory
				// makes the update search for the new key.
				mySQL4.Parameters.Add(new SqlParameter("@prefix", SqlDbType.NVarChar, 3, "prefix"));
				mySQL4.Parameters.Add(new SqlParameter("@apply_date", SqlDbType.NVarChar, 8, "apply_date"));
				mySQL4.Parameters.Add(new SqlParameter("@counter", SqlDbType.Int, 4, "counter"));
				mySQL4.Parameters.Add(new SqlParameter("@Trx", SqlDbType.NVarChar, 1, "Trx"));
				// Reads counter from the row's Original version, the value loaded before the
				// caller changed it: a row loaded with 4 and set to 5 sends @counter = 5 and
				// @Original_counter = 4.
				mySQL4.Parameters.Add(new SqlParameter("@Original_counter", SqlDbType.Int, 4, ParameterDirection.Input, false, 0, 0, "counter", DataRowVersion.Original, null));
				adSysCounter.UpdateCommand = mySQL4;
				// Reached only when every statement above ran without throwing.
				bRet = true;
			}
			catch(Exception e)
			{
				// Records the failing method's name, the exception source and the message on
				// separate lines; the exception itself is not rethrown.
				errMsg = e.TargetSite.Name + "\n" + e.Source + "\n" + e.Message;
			}
			return bRet;
		}
		#endregion
		#region SDL
		/// <summary>
		/// 讀取SDl資料
		/// </summary>
		public void SetLCBSDLAd()
		{
			try
			{
				// Each call builds a new adapter and drops the old one together with its commands
				// and mappings.
				adSDL = new SqlDataAdapter();
				//新增SDL到資料庫
				SqlCommand mySQL2 = new SqlCommand();
				//更新SDL到資料庫
				SqlCommand mySQL4 = new SqlCommand();
				//刪除SDL到資料庫
				SqlCommand mySQL6 = new SqlCommand();
				// The commands are attached while still empty and filled in below; because they
				// are the same objects, the text and parameters set later are what Update uses.
				adSDL.DeleteCommand = mySQL6;
				adSDL.InsertCommand = mySQL2;
				adSDL.UpdateCommand = mySQL4;
				
				// The "Table" source name is the default that DbDataAdapter uses when Update gets
				// a DataSet without a table name, so Update(ds) writes ds.Tables["LCB_SDL"]; every
				// column maps to the same name.
				adSDL.TableMappings.AddRange(new DataTableMapping[]{
																	   new DataTableMapping("Table", "LCB_SDL", 
																	   new DataColumnMapping[]{
																								  new DataColumnMapping("Berth", "Berth"),
																								  new DataColumnMapping("SCN_No", "SCN_No"),
																								  new DataColumnMapping("Trx", "Trx"),
																								  new DataColumnMapping("SDL_No", "SDL_No"),
																								  new DataColumnMapping("OprType", "OprType"),
																								  new DataColumnMapping("CargoType", "CargoType"),
																								  new DataColumnMapping("Chemical", "Chemical"),
																								  new DataColumnMapping("Volume", "Volume"),
																								  new DataColumnMapping("RequestedBy", "RequestedBy"),
																								  new DataColumnMapping("RequestedDate", "RequestedDate"),
																								  new DataColumnMapping("Remark", "Remark"),
																								  new DataColumnMapping("applyDate","applyDate")})});
				
				//新增SDL到資料庫
				mySQL2.CommandText = "INSERT INTO LCB_SDL"+
					"(Berth, SCN_No, Trx, SDL_No, OprType, CargoType, Chemical, "+
					"Volume, RequestedBy, RequestedDate, Remark, applyDate) "+
					"VALUES (@Berth, @SCN_No, @Trx, @SDL_No,@OprType,@CargoType,"+
					"@Chemical,@Volume,@RequestedBy,@RequestedDate, @Remark, @applyDate)";
				// Runs for rows in the Added state; each parameter below reads its value from the
				// current version of the column it names.
				mySQL2.Connection = PortSqlMethod.sqlLCB.GetConnection;
				// For variable-length types the size caps how many characters are sent, so a
				// Remark of 40 characters is sent as its first 35.
				mySQL2.Parameters.Add(new SqlParameter("@Berth", SqlDbType.NVarChar, 8, "Berth"));
				mySQL2.Parameters.Add(new SqlParameter("@SCN_No", SqlDbType.NVarChar, 10, "SCN_No"));
				mySQL2.Parameters.Add(new SqlParameter("@Trx", SqlDbType.NVarChar, 1, "Trx"));
				mySQL2.Parameters.Add(new SqlParameter("@SDL_No", SqlDbType.NVarChar, 15, "SDL_No"));
				mySQL2.Parameters.Add(new SqlParameter("@OprType", SqlDbType.NVarChar, 10, "OprType"));
				mySQL2.Parameters.Add(new SqlParameter("@CargoType", SqlDbType.NVarChar, 10, "CargoType"));
				// The Chemical column must hold a value that converts to bit, such as a bool.
				mySQL2.Parameters.Add(new SqlParameter("@Chemical", SqlDbType.Bit, 1, "Chemical"));
				// Volume and later Qty map to SQL float, a double-precision value on the .NET
				// side.
				mySQL2.Parameters.Add(new SqlParameter("@Volume", SqlDbType.Float, 8, "Volume"));
				mySQL2.Parameters.Add(new SqlParameter("@RequestedBy", SqlDbType.NVarChar, 10, "RequestedBy"));
				mySQL2.Parameters.Add(new SqlParameter("@RequestedDate", SqlDbType.DateTime, 8, "RequestedDate"));
				mySQL2.Parameters.Add(new SqlParameter("@Remark", SqlDbType.NVarChar, 35, "Remark"));
				mySQL2.Parameters.Add(new SqlParameter("@applyDate", SqlDbType.DateTime, 8, "applyDate"));
				
				//更新SDL到資料庫
				mySQL4.CommandText = "UPDATE LCB_SDL SET Berth = @Berth, SCN_No = @SCN_No, Trx = @Trx,"+
					"SDL_No = @SDL_No,OprType=@OprType, "+
					"CargoType = @CargoType, Chemical = @Chemical, Volume = @Volume,"+
					"RequestedBy = @RequestedBy,RequestedDate = @RequestedDate, Remark = @Remark,applyDate = @applyDate WHERE (Berth = "+
					"@Original_Berth) AND (SCN_No = @Original_SCN_No) AND (SDL_No = "+
					"@Original_SDL_No) AND (Trx = @Original_Trx) AND (CargoType = "+
					"@Original_CargoType) AND (OprType =  "+
					"@Original_OprType ) AND (RequestedBy =  "+
					"@Original_RequestedBy )";

				// The SET list writes every column from the current values, including the columns
				// used as the key, so a key change is saved as long as the original key still
				// matches.
				mySQL4.Connection = PortSqlMethod.sqlLCB.GetConnection;
				mySQL4.Parameters.Add(new SqlParameter("@Berth", SqlDbType.NVarChar, 8, "Berth"));
				mySQL4.Parameters.Add(new SqlParameter("@SCN_No", SqlDbType.NVarChar, 10, "SCN_No"));
				mySQL4.Parameters.Add(new SqlParameter("@Trx", SqlDbType.NVarChar, 1, "Trx"));
				mySQL4.Parameters.Add(new SqlParameter("@SDL_No", SqlDbType.NVarChar, 15, "SDL_No"));
				mySQL4.Parameters.Add(new SqlParameter("@OprType", SqlDbType.NVarChar, 10, "OprType"));
				mySQL4.Parameters.Add(new SqlParameter("@CargoType", SqlDbType.NVarChar, 10, "CargoType"));
				mySQL4.Parameters.Add(new SqlParameter("@Chemical", SqlDbType.Bit, 1, "Chemical"));
				mySQL4.Parameters.Add(new SqlParameter("@Volume", SqlDbType.Float, 8, "Volume"));
				mySQL4.Parameters.Add(new SqlParameter("@RequestedBy", SqlDbType.NVarChar, 10, "RequestedBy"));
				mySQL4.Parameters.Add(new SqlParameter("@RequestedDate", SqlDbType.DateTime, 8, "RequestedDate"));
				mySQL4.Parameters.Add(new SqlParameter("@Remark", SqlDbType.NVarChar, 35, "Remark"));
				mySQL4.Parameters.Add(new SqlParameter("@applyDate", SqlDbType.DateTime, 8, "applyDate"));
				// The seven Original_ parameters feed the WHERE clause; Volume, Chemical, Remark,
				// RequestedDate and applyDate are not compared, so another user's change to only
				// those columns does not stop this update from overwriting it.
				mySQL4.Parameters.Add(new SqlParameter("@Original_Berth", SqlDbType.NVarChar, 8, ParameterDirection.Input, false, 0, 0, "Berth", DataRowVersion.Original, null));
				mySQL4.Parameters.Add(new SqlParameter("@Original_SCN_No", SqlDbType.NVarChar, 10, ParameterDirection.Input, false, 0, 0, "SCN_No", DataRowVersion.Original, null));
				// The WHERE clause compares with plain "=", and NULL = NULL is not true in SQL, so
				// a row whose original value in any of these seven columns is null affects no row
				// and Update reports a concurrency violation.
				mySQL4.Parameters.Add(new SqlParameter("@Original_SDL_No", SqlDbType.NVarChar, 15, ParameterDirection.Input, false, 0, 0, "SDL_No", DataRowVersion.Original, null));
				mySQL4.Parameters.Add(new SqlParameter("@Original_Trx", SqlDbType.NVarChar, 1, ParameterDirection.Input, false, 0, 0, "Trx", DataRowVersion.Original, null));
				mySQL4.Parameters.Add(new SqlParameter("@Original_CargoType", SqlDbType.NVarChar, 10, ParameterDirection.Input, false, 0, 0, "CargoType", DataRowVersion.Original, null));
				mySQL4.Parameters.Add(new SqlParameter("@Original_OprType", SqlDbType.NVarChar, 10, ParameterDirection.Input, false, 0, 0, "OprType", DataRowVersion.Original, null));
				mySQL4.Parameters.Add(new SqlParameter("@Original_RequestedBy", SqlDbType.NVarChar, 10, ParameterDirection.Input, false, 0, 0, "RequestedBy", DataRowVersion.Original, null));
				
				//刪除SDL到資料庫
				mySQL6.CommandText = "DELETE FROM LCB_SDL WHERE (Berth = @Original_Berth) AND (SCN_No = "+
					"@Original_SCN_No) AND (SDL_No = @Original_SDL_No) AND (Trx = "+
					"@Original_Trx) AND (CargoType = @Original_CargoType) and (OprType ="+
					" @Original_OprType) and (RequestedBy = "+
					"@Original_RequestedBy )";

				// Delete matches on the same seven original values as the update, so a deleted row
				// must still carry its loaded values in its Original version.
				mySQL6.Connection = PortSqlMethod.sqlLCB.GetConnection;
				mySQL6.Parameters.Add(new SqlParameter("@Original_Berth", SqlDbType.NVarChar, 8, ParameterDirection.Input, false, 0, 0, "Berth", DataRowVersion.Original, null));
				mySQL6.Parameters.Add(new SqlParameter("@Original_SCN_No", SqlDbType.NVarChar, 10, ParameterDirection.Input, false, 0, 0, "SCN_No", DataRowVersion.Original, null));
				mySQL6.Parameters.Add(new SqlParameter("@Original_SDL_No", SqlDbType.NVarChar, 15, ParameterDirection.Input, false, 0, 0, "SDL_No", DataRowVersion.Original, null));
				mySQL6.Parameters.Add(new SqlParameter("@Original_Trx", SqlDbType.NVarChar, 1, ParameterDirection.Input, false, 0, 0, "Trx", DataRowVersion.Original, null));
				// Listed in a different order from the WHERE clause; SqlClient binds text-command
				// parameters by name, so the order here does not matter.
				mySQL6.Parameters.Add(new SqlParameter("@Original_OprType", SqlDbType.NVarChar, 10, ParameterDirection.Input, false, 0, 0, "OprType", DataRowVersion.Original, null));
				mySQL6.Parameters.Add(new SqlParameter("@Original_CargoType", SqlDbType.NVarChar, 10, ParameterDirection.Input, false, 0, 0, "CargoType", DataRowVersion.Original, null));
				mySQL6.Parameters.Add(new SqlParameter("@Original_RequestedBy", SqlDbType.NVarChar, 10, ParameterDirection.Input, false, 0, 0, "RequestedBy", DataRowVersion.Original, null));
			}
			catch(Exception e)
			{
				// Unlike SetSysCounterAd, this records no method name and returns nothing, so a
				// caller can detect failure only by checking errMsg.
				errMsg = e.Source + "\n" + e.Message;
			}
		}
		#endregion
		#region OTL
		/// <summary>
		/// 讀取OTL資料
		/// </summary>
		public void SetLCBOTLAd()
		{
			try
			{
				// Follows the same construction order as SetLCBSDLAd: new adapter, empty commands
				// attached, then mappings, SQL text and parameters.
				adOTL = new SqlDataAdapter();
				//新增OTL到資料庫
				SqlCommand mySQL2 = new SqlCommand();
				//更新OTL到資料庫
				SqlCommand mySQL4 = new SqlCommand();
				//刪除OTL到資料庫
				SqlCommand mySQL6 = new SqlCommand();
				// The command objects are attached first and completed afterwards, so an exception
				// part way leaves adOTL holding partly built commands.
				adOTL.DeleteCommand = mySQL6;
				adOTL.InsertCommand = mySQL2;
				adOTL.UpdateCommand = mySQL4;
				
				// Maps the default "Table" source name to a DataTable called LCB_OTL; this table's
				// date column is spelled ApplyDate, and the DataTable column name must match it.
				adOTL.TableMappings.AddRange(new DataTableMapping[]{
																	   new DataTableMapping("Table", "LCB_OTL", 
																	   new DataColumnMapping[]{
																								  new DataColumnMapping("Berth","Berth"),
																								  new DataColumnMapping("SCN_No", "SCN_No"),
																								  new DataColumnMapping("Trx", "Trx"),
																								   new DataColumnMapping("OTL_No", "OTL_No"),
																								  new DataColumnMapping("CargoType", "CargoType"),
																								  new DataColumnMapping("Volume", "Volume"),
																								  new DataColumnMapping("RequestedBy", "RequestedBy"),
																								  new DataColumnMapping("RequestedDate", "RequestedDate"),
																								  new DataColumnMapping("Remark", "Remark"),
																								  new DataColumnMapping("ApplyDate","ApplyDate")})});
				
				//新增OTL到資料庫
				mySQL2.CommandText = "INSERT INTO LCB_OTL"+
					"(Berth, SCN_No, Trx, OTL_No,CargoType, Volume, RequestedBy, "+
					"RequestedDate, Remark,  ApplyDate) VALUES "+
					"(@Berth, @SCN_No, @Trx, @OTL_No,"+
					"@CargoType,@Volume,@RequestedBy,"+
					"@RequestedDate, @Remark, @ApplyDate)";
				// Runs for Added rows; ten columns are inserted, with no OprType or Chemical
				// column as in LCB_SDL.
				mySQL2.Connection = PortSqlMethod.sqlLCB.GetConnection;
				mySQL2.Parameters.Add(new SqlParameter("@Berth", SqlDbType.NVarChar, 8, "Berth"));
				mySQL2.Parameters.Add(new SqlParameter("@SCN_No", SqlDbType.NVarChar, 10, "SCN_No"));
				mySQL2.Parameters.Add(new SqlParameter("@Trx", SqlDbType.NVarChar, 1, "Trx"));
				mySQL2.Parameters.Add(new SqlParameter("@OTL_No", SqlDbType.NVarChar, 15, "OTL_No"));
				mySQL2.Parameters.Add(new SqlParameter("@CargoType", SqlDbType.NVarChar, 10, "CargoType"));
				mySQL2.Parameters.Add(new SqlParameter("@Volume", SqlDbType.Float, 8, "Volume"));
				mySQL2.Parameters.Add(new SqlParameter("@RequestedBy", SqlDbType.NVarChar, 10, "RequestedBy"));
				mySQL2.Parameters.Add(new SqlParameter("@RequestedDate", SqlDbType.DateTime, 8, "RequestedDate"));
				mySQL2.Parameters.Add(new SqlParameter("@Remark", SqlDbType.NVarChar, 35, "Remark"));
				// Must match the spelling of the column in the DataTable, because the source
				// column is looked up by name when Update reads each row.
				mySQL2.Parameters.Add(new SqlParameter("@ApplyDate", SqlDbType.DateTime, 8, "ApplyDate"));
				
				//更新OTL到資料庫
				mySQL4.CommandText = "UPDATE LCB_OTL SET Berth = @Berth, SCN_No = @SCN_No, "+
					"Trx = @Trx, OTL_No = @OTL_No, "+
					"CargoType = @CargoType, Volume = @Volume, RequestedBy = @RequestedBy, RequestedDate = @RequestedDate, Remark = @Remark,  ApplyDate = @ApplyDate "+
					"WHERE (Berth = @Original_Berth) AND (OTL_No = @Original_OTL_No) "+
					"AND (SCN_No = @Original_SCN_No) AND (Trx = @Original_Trx) AND "+
					"(CargoType = @Original_CargoType) AND  "+
					"(RequestedBy = @Original_RequestedBy)";

				// As with LCB_SDL, every column is overwritten, and the WHERE clause matches the
				// original Berth, OTL_No, SCN_No, Trx, CargoType and RequestedBy.
				mySQL4.Connection = PortSqlMethod.sqlLCB.GetConnection;
				mySQL4.Parameters.Add(new SqlParameter("@Berth", SqlDbType.NVarChar, 8, "Berth"));
				mySQL4.Parameters.Add(new SqlParameter("@SCN_No", SqlDbType.NVarChar, 10, "SCN_No"));
				mySQL4.Parameters.Add(new SqlParameter("@Trx", SqlDbType.NVarChar, 1, "Trx"));
				mySQL4.Parameters.Add(new SqlParameter("@OTL_No", SqlDbType.NVarChar, 15, "OTL_No"));
				mySQL4.Parameters.Add(new SqlParameter("@CargoType", SqlDbType.NVarChar, 10, "CargoType"));
				mySQL4.Parameters.Add(new SqlParameter("@Volume", SqlDbType.Float, 8, "Volume"));
				mySQL4.Parameters.Add(new SqlParameter("@RequestedBy", SqlDbType.NVarChar, 10, "RequestedBy"));
				mySQL4.Parameters.Add(new SqlParameter("@RequestedDate", SqlDbType.DateTime, 8, "RequestedDate"));
				mySQL4.Parameters.Add(new SqlParameter("@Remark", SqlDbType.NVarChar, 35, "Remark"));
				mySQL4.Parameters.Add(new SqlParameter("@ApplyDate", SqlDbType.DateTime, 8, "ApplyDate"));
				// Volume, RequestedDate, Remark and ApplyDate are not compared, so a concurrent
				// change to only those columns is overwritten without any error.
				mySQL4.Parameters.Add(new SqlParameter("@Original_Berth", SqlDbType.NVarChar, 8, ParameterDirection.Input, false, 0, 0, "Berth", DataRowVersion.Original, null));
				// Each comparison uses plain "=", so a null original value in any of these six
				// columns makes the row unmatched and Update raises a concurrency exception.
				mySQL4.Parameters.Add(new SqlParameter("@Original_OTL_No", SqlDbType.NVarChar, 15, ParameterDirection.Input, false, 0, 0, "OTL_No", DataRowVersion.Original, null));
				mySQL4.Parameters.Add(new SqlParameter("@Original_SCN_No", SqlDbType.NVarChar, 10, ParameterDirection.Input, false, 0, 0, "SCN_No", DataRowVersion.Original, null));
				mySQL4.Parameters.Add(new SqlParameter("@Original_Trx", SqlDbType.NVarChar, 1, ParameterDirection.Input, false, 0, 0, "Trx", DataRowVersion.Original, null));
				mySQL4.Parameters.Add(new SqlParameter("@Original_CargoType", SqlDbType.NVarChar, 10, ParameterDirection.Input, false, 0, 0, "CargoType", DataRowVersion.Original, null));
				mySQL4.Parameters.Add(new SqlParameter("@Original_RequestedBy", SqlDbType.NVarChar, 10, ParameterDirection.Input, false, 0, 0, "RequestedBy", DataRowVersion.Original, null));
				
				//刪除OTL到資料庫
				mySQL6.CommandText = "DELETE FROM LCB_OTL WHERE (Berth = "+
					"@Original_Berth) AND (SCN_No = @Original_SCN_No) AND (OTL_No = "+
					"@Original_OTL_No) AND (Trx = @Original_Trx) AND (CargoType = "+
					"@Original_CargoType) and (RequestedBy = "+
					"@Original_RequestedBy )";

				// Deletes only when all six original key values still match; zero affected rows
				// makes Update report a concurrency violation for that row.
				mySQL6.Connection = PortSqlMethod.sqlLCB.GetConnection;
				mySQL6.Parameters.Add(new SqlParameter("@Original_Berth", SqlDbType.NVarChar, 8, ParameterDirection.Input, false, 0, 0, "Berth", DataRowVersion.Original, null));
				mySQL6.Parameters.Add(new SqlParameter("@Original_SCN_No", SqlDbType.NVarChar, 10, ParameterDirection.Input, false, 0, 0, "SCN_No", DataRowVersion.Original, null));
				mySQL6.Parameters.Add(new SqlParameter("@Original_OTL_No", SqlDbType.NVarChar, 15, ParameterDirection.Input, false, 0, 0, "OTL_No", DataRowVersion.Original, null));
				mySQL6.Parameters.Add(new SqlParameter("@Original_Trx", SqlDbType.NVarChar, 1, ParameterDirection.Input, false, 0, 0, "Trx", DataRowVersion.Original, null));
				mySQL6.Parameters.Add(new SqlParameter("@Original_CargoType", SqlDbType.NVarChar, 10, ParameterDirection.Input, false, 0, 0, "CargoType", DataRowVersion.Original, null));
				mySQL6.Parameters.Add(new SqlParameter("@Original_RequestedBy", SqlDbType.NVarChar, 10, ParameterDirection.Input, false, 0, 0, "RequestedBy", DataRowVersion.Original, null));
			}
			catch(Exception e)
			{
				// Sets errMsg only; the method has no return value, and adOTL keeps whatever was
				// built before the exception.
				errMsg = e.Source + "\n" + e.Message;
			}
		}
		#endregion
		#region LCB_PPS
		/// <summary>
		/// 讀取港勤服務單資料(LCB_PPS)
		/// </summary>
		public void SetLCBPPSAd()
		{
			try
			{
				// Builds the adapter for the LCB_PPS table the same way, but its update and delete
				// compare every column, not just a key subset.
				adPPS = new SqlDataAdapter();
				//新增LCB_PPS到資料庫
				SqlCommand mySQL2 = new SqlCommand();
				//更新LCB_PPS 到資料庫
				SqlCommand mySQL4 = new SqlCommand();
				//刪除LCB_PPS 到資料庫
				SqlCommand mySQL6 = new SqlCommand();
				adPPS.DeleteCommand = mySQL6;
				adPPS.InsertCommand = mySQL2;
				adPPS.UpdateCommand = mySQL4;
				
				// Seventeen columns map to the same names in a DataTable called LCB_PPS.
				adPPS.TableMappings.AddRange(new DataTableMapping[]{
																	   new DataTableMapping("Table", "LCB_PPS", 
																	   new DataColumnMapping[]{
																								  new DataColumnMapping("Berth","Berth"),
																								  new DataColumnMapping("SCN_No", "SCN_No"),
																								  new DataColumnMapping("Trx", "Trx"),
																								  new DataColumnMapping("PPS_No","PPS_No"),
																								  new DataColumnMapping("RequestedBy", "RequestedBy"),
																								  new DataColumnMapping("RequestedDate", "RequestedDate"),
																								  new DataColumnMapping("OprType", "OprType"),
																								  new DataColumnMapping("Qty", "Qty"),
																								  new DataColumnMapping("Unit", "Unit"),
																								  new DataColumnMapping("ServiceRemark", "ServiceRemark"),
																								  new DataColumnMapping("Location", "Location"),
																								  new DataColumnMapping("WorkInstruction", "WorkInstruction"),
																								  new DataColumnMapping("PaymentType", "PaymentType"),
																								  new DataColumnMapping("ID", "ID"),
																								  new DataColumnMapping("ApplyDate", "ApplyDate"),
																								  new DataColumnMapping("StartTime", "StartTime"),
																								  new DataColumnMapping("EndTime", "EndTime")
																							  })});
				
				//新增LCB_PPS到資料庫
				mySQL2.CommandText = "INSERT INTO LCB_PPS(Berth, SCN_No, Trx, PPS_No, RequestedBy, RequestedDate, OprType, "+
					"Qty, Unit, ServiceRemark, Location, WorkInstruction, PaymentType, ID, ApplyDate, StartTime, EndTime) "+
					"VALUES     (@Berth, @SCN_No, @Trx, @PPS_No, @RequestedBy, @RequestedDate, @OprType, @Qty, "+
					"@Unit, @ServiceRemark, @Location, @WorkInstruction, @PaymentType, @ID, @ApplyDate, @StartTime, @EndTime)";
				// Runs for Added rows and writes all seventeen columns, including ID, from the
				// row's current values.
				mySQL2.Connection = PortSqlMethod.sqlLCB.GetConnection;
				mySQL2.Parameters.Add(new SqlParameter("@Berth", SqlDbType.NVarChar, 8, "Berth"));
				mySQL2.Parameters.Add(new SqlParameter("@SCN_No", SqlDbType.NVarChar, 10, "SCN_No"));
				mySQL2.Parameters.Add(new SqlParameter("@Trx", SqlDbType.NVarChar, 1, "Trx"));
				mySQL2.Parameters.Add(new SqlParameter("@PPS_No", SqlDbType.NVarChar, 15, "PPS_No"));
				mySQL2.Parameters.Add(new SqlParameter("@RequestedBy", SqlDbType.NVarChar, 10, "RequestedBy"));
				mySQL2.Parameters.Add(new SqlParameter("@RequestedDate", SqlDbType.DateTime, 8, "RequestedDate"));
				mySQL2.Parameters.Add(new SqlParameter("@OprType", SqlDbType.NVarChar, 10, "OprType"));
				mySQL2.Parameters.Add(new SqlParameter("@Qty", SqlDbType.Float, 8, "Qty"));
				mySQL2.Parameters.Add(new SqlParameter("@Unit", SqlDbType.NVarChar, 3, "Unit"));
				mySQL2.Parameters.Add(new SqlParameter("@ServiceRemark", SqlDbType.NVarChar, 35, "ServiceRemark"));
				// Location, Unit, StartTime and EndTime are short text columns of 5, 3, 5 and 5
				// characters, and longer values are cut to those sizes when sent.
				mySQL2.Parameters.Add(new SqlParameter("@Location", SqlDbType.NVarChar, 5, "Location"));
				mySQL2.Parameters.Add(new SqlParameter("@WorkInstruction", SqlDbType.NVarChar, 70, "WorkInstruction"));
				mySQL2.Parameters.Add(new SqlParameter("@PaymentType", SqlDbType.NVarChar, 1, "PaymentType"));
				// ID is an int here and is inserted like any other column, so the DataRow must
				// supply its value.
				mySQL2.Parameters.Add(new SqlParameter("@ID", SqlDbType.Int, 4, "ID"));
				mySQL2.Parameters.Add(new SqlParameter("@ApplyDate", SqlDbType.DateTime, 8, "ApplyDate"));
				mySQL2.Parameters.Add(new SqlParameter("@StartTime", SqlDbType.NVarChar, 5, "StartTime"));
				mySQL2.Parameters.Add(new SqlParameter("@EndTime", SqlDbType.NVarChar, 5, "EndTime"));
				
				//更新LCB_PPS 到資料庫
				mySQL4.CommandText = "UPDATE LCB_PPS SET Berth = @Berth, SCN_No = @SCN_No, Trx = @Trx, PPS_No = @PPS_No, RequestedBy = @RequestedBy, RequestedDate = @RequestedDate, OprType = @OprType, "+
					"Qty = @Qty, Unit = @Unit, ServiceRemark = @ServiceRemark, Location = @Location, WorkInstruction = @WorkInstruction,  PaymentType = @PaymentType, ID = @ID,  ApplyDate = @ApplyDate, StartTime = @StartTime, EndTime = @EndTime "+
					"WHERE (Berth = @Original_Berth) AND (PPS_No = @Original_PPS_No) AND (SCN_No = @Original_SCN_No) AND (Trx = @Original_Trx) AND (ApplyDate = @Original_ApplyDate OR "+
					"@Original_ApplyDate IS NULL AND ApplyDate IS NULL) AND (EndTime = @Original_EndTime OR @Original_EndTime IS NULL AND EndTime IS NULL) AND (ID = @Original_ID OR "+
					"@Original_ID IS NULL AND ID IS NULL) AND (Location = @Original_Location OR @Original_Location IS NULL AND Location IS NULL) AND (OprType = @Original_OprType OR "+
					"@Original_OprType IS NULL AND OprType IS NULL) AND (PaymentType = @Original_PaymentType OR @Original_PaymentType IS NULL AND PaymentType IS NULL) AND (Qty = @Original_Qty OR "+
					"@Original_Qty IS NULL AND Qty IS NULL) AND (RequestedBy = @Original_RequestedBy OR @Original_RequestedBy IS NULL AND RequestedBy IS NULL) AND (RequestedDate = @Original_RequestedDate OR "+
					"@Original_RequestedDate IS NULL AND RequestedDate IS NULL) AND (ServiceRemark = @Original_ServiceRemark OR @Original_ServiceRemark IS NULL AND ServiceRemark IS NULL) AND "+
					"(StartTime = @Original_StartTime OR @Original_StartTime IS NULL AND StartTime IS NULL) AND (Unit = @Original_Unit OR @Original_Unit IS NULL AND Unit IS NULL) AND "+
					"(WorkInstruction = @Original_WorkInstruction OR @Original_WorkInstruction IS NULL AND WorkInstruction IS NULL)";

				// The WHERE clause compares all seventeen original values, so any concurrent
				// change to any column makes this update affect no row and Update raise a
				// concurrency exception.
				mySQL4.Connection = PortSqlMethod.sqlLCB.GetConnection;
				mySQL4.Parameters.Add(new SqlParameter("@Berth", SqlDbType.NVarChar, 8, "Berth"));
				mySQL4.Parameters.Add(new SqlParameter("@SCN_No", SqlDbType.NVarChar, 10, "SCN_No"));
				mySQL4.Parameters.Add(new SqlParameter("@Trx", SqlDbType.NVarChar, 1, "Trx"));
				mySQL4.Parameters.Add(new SqlParameter("@PPS_No", SqlDbType.NVarChar, 15, "PPS_No"));
				mySQL4.Parameters.Add(new SqlParameter("@RequestedBy", SqlDbType.NVarChar, 10, "RequestedBy"));
				mySQL4.Parameters.Add(new SqlParameter("@RequestedDate", SqlDbType.DateTime, 8, "RequestedDate"));
				mySQL4.Parameters.Add(new SqlParameter("@OprType", SqlDbType.NVarChar, 10, "OprType"));
				mySQL4.Parameters.Add(new SqlParameter("@Qty", SqlDbType.Float, 8, "Qty"));
				mySQL4.Parameters.Add(new SqlParameter("@Unit", SqlDbType.NVarChar, 3, "Unit"));
				mySQL4.Parameters.Add(new SqlParameter("@ServiceRemark", SqlDbType.NVarChar, 35, "ServiceRemark"));
				mySQL4.Parameters.Add(new SqlParameter("@Location", SqlDbType.NVarChar, 5, "Location"));
				mySQL4.Parameters.Add(new SqlParameter("@WorkInstruction", SqlDbType.NVarChar, 70, "WorkInstruction"));
				mySQL4.Parameters.Add(new SqlParameter("@PaymentType", SqlDbType.NVarChar, 1, "PaymentType"));
				mySQL4.Parameters.Add(new SqlParameter("@ID", SqlDbType.Int, 4, "ID"));
				mySQL4.Parameters.Add(new SqlParameter("@ApplyDate", SqlDbType.DateTime, 8, "ApplyDate"));
				mySQL4.Parameters.Add(new SqlParameter("@StartTime", SqlDbType.NVarChar, 5, "StartTime"));
				mySQL4.Parameters.Add(new SqlParameter("@EndTime", SqlDbType.NVarChar, 5, "EndTime"));
				// Berth, PPS_No, SCN_No and Trx are compared with plain "=", so their original
				// values must not be null for the row to be found.
				mySQL4.Parameters.Add(new SqlParameter("@Original_Berth", SqlDbType.NVarChar, 8, ParameterDirection.Input, false, 0, 0, "Berth", DataRowVersion.Original, null));
				mySQL4.Parameters.Add(new SqlParameter("@Original_PPS_No", SqlDbType.NVarChar, 15, ParameterDirection.Input, false, 0, 0, "PPS_No", DataRowVersion.Original, null));
				mySQL4.Parameters.Add(new SqlParameter("@Original_SCN_No", SqlDbType.NVarChar, 10, ParameterDirection.Input, false, 0, 0, "SCN_No", DataRowVersion.Original, null));
				mySQL4.Parameters.Add(new SqlParameter("@Original_Trx", SqlDbType.NVarChar, 1, ParameterDirection.Input, false, 0, 0, "Trx", DataRowVersion.Original, null));
				// For the remaining thirteen columns the SQL pairs "col = @Original_col" with
				// "both IS NULL", so a null read from the database still matches: an original
				// Location of null passes through "@Original_Location IS NULL AND Location IS
				// NULL".
				mySQL4.Parameters.Add(new SqlParameter("@Original_ApplyDate", SqlDbType.DateTime, 8, ParameterDirection.Input, false, 0, 0, "ApplyDate", DataRowVersion.Original, null));
				mySQL4.Parameters.Add(new SqlParameter("@Original_EndTime", SqlDbType.NVarChar, 5, ParameterDirection.Input, false, 0, 0, "EndTime", DataRowVersion.Original, null));
				mySQL4.Parameters.Add(new SqlParameter("@Original_ID", SqlDbType.Int, 4, ParameterDirection.Input, false, 0, 0, "ID", DataRowVersion.Original, null));
				mySQL4.Parameters.Add(new SqlParameter("@Original_Location", SqlDbType.NVarChar, 5, ParameterDirection.Input, false, 0, 0, "Location", DataRowVersion.Original, null));
				mySQL4.Parameters.Add(new SqlParameter("@Original_OprType", SqlDbType.NVarChar, 10, ParameterDirection.Input, false, 0, 0, "OprType", DataRowVersion.Original, null));
				mySQL4.Parameters.Add(new SqlParameter("@Original_PaymentType", SqlDbType.NVarChar, 1, ParameterDirection.Input, false, 0, 0, "PaymentType", DataRowVersion.Original, null));
				// Qty is compared for exact float equality; the original value is the one loaded
				// from the database, so it matches as long as the stored value has not changed
				// since the read.
				mySQL4.Parameters.Add(new SqlParameter("@Original_Qty", SqlDbType.Float, 8, ParameterDirection.Input, false, 0, 0, "Qty", DataRowVersion.Original, null));
				mySQL4.Parameters.Add(new SqlParameter("@Original_RequestedBy", SqlDbType.NVarChar, 10, ParameterDirection.Input, false, 0, 0, "RequestedBy", DataRowVersion.Original, null));
				mySQL4.Parameters.Add(new SqlParameter("@Original_RequestedDate", SqlDbType.DateTime, 8, ParameterDirection.Input, false, 0, 0, "RequestedDate", DataRowVersion.Original, null));
				mySQL4.Parameters.Add(new SqlParameter("@Original_ServiceRemark", SqlDbType.NVarChar, 35, ParameterDirection.Input, false, 0, 0, "ServiceRemark", DataRowVersion.Original, null));
				mySQL4.Parameters.Add(new SqlParameter("@Original_StartTime", SqlDbType.NVarChar, 5, ParameterDirection.Input, false, 0, 0, "StartTime", DataRowVersion.Original, null));
				mySQL4.Parameters.Add(new SqlParameter("@Original_Unit", SqlDbType.NVarChar, 3, ParameterDirection.Input, false, 0, 0, "Unit", DataRowVersion.Original, null));
				mySQL4.Parameters.Add(new SqlParameter("@Original_WorkInstruction", SqlDbType.NVarChar, 70, ParameterDirection.Input, false, 0, 0, "WorkInstruction", DataRowVersion.Original, null));
				
				//刪除LCB_PPS 到資料庫
				mySQL6.CommandText = "DELETE FROM LCB_PPS WHERE (Berth = @Original_Berth) AND (PPS_No = @Original_PPS_No) AND (SCN_No = @Original_SCN_No) AND (Trx = @Original_Trx) AND (ApplyDate = @Original_ApplyDate OR "+
					"@Original_ApplyDate IS NULL AND ApplyDate IS NULL) AND (EndTime = @Original_EndTime OR @Original_EndTime IS NULL AND EndTime IS NULL) AND (ID = @Original_ID OR "+
					"@Original_ID IS NULL AND ID IS NULL) AND (Location = @Original_Location OR @Original_Location IS NULL AND Location IS NULL) AND (OprType = @Original_OprType OR "+
					"@Original_OprType IS NULL AND OprType IS NULL) AND (PaymentType = @Original_PaymentType OR @Original_PaymentType IS NULL AND PaymentType IS NULL) AND (Qty = @Original_Qty OR "+
					"@Original_Qty IS NULL AND Qty IS NULL) AND (RequestedBy = @Original_RequestedBy OR @Original_RequestedBy IS NULL AND RequestedBy IS NULL) AND (RequestedDate = @Original_RequestedDate OR "+
					"@Original_RequestedDate IS NULL AND RequestedDate IS NULL) AND (ServiceRemark = @Original_ServiceRemark OR @Original_ServiceRemark IS NULL AND ServiceRemark IS NULL) AND "+
					"(StartTime = @Original_StartTime OR @Original_StartTime IS NULL AND StartTime IS NULL) AND (Unit = @Original_Unit OR @Original_Unit IS NULL AND Unit IS NULL) AND "+
					"(WorkInstruction = @Original_WorkInstruction OR @Original_WorkInstruction IS NULL AND WorkInstruction IS NULL)";


				// Delete uses the same full-row comparison as the update, so a row changed by
				// someone else since loading is not deleted and Update reports a concurrency
				// violation.
				mySQL6.Connection = PortSqlMethod.sqlLCB.GetConnection;
				// Needs only Original-version parameters, because a deleted DataRow still keeps
				// its original values while its current values can no longer be read.
				mySQL6.Parameters.Add(new SqlParameter("@Original_Berth", SqlDbType.NVarChar, 8, ParameterDirection.Input, false, 0, 0, "Berth", DataRowVersion.Original, null));
				mySQL6.Parameters.Add(new SqlParameter("@Original_PPS_No", SqlDbType.NVarChar, 15, ParameterDirection.Input, false, 0, 0, "PPS_No", DataRowVersion.Original, null));
				mySQL6.Parameters.Add(new SqlParameter("@Original_SCN_No", SqlDbType.NVarChar, 10, ParameterDirection.Input, false, 0, 0, "SCN_No", DataRowVersion.Original, null));
				mySQL6.Parameters.Add(new SqlParameter("@Original_Trx", SqlDbType.NVarChar, 1, ParameterDirection.Input, false, 0, 0, "Trx", DataRowVersion.Original, null));
				mySQL6.Parameters.Add(new SqlParameter("@Original_ApplyDate", SqlDbType.DateTime, 8, ParameterDirection.Input, false, 0, 0, "ApplyDate", DataRowVersion.Original, null));
				mySQL6.Parameters.Add(new SqlParameter("@Original_EndTime", SqlDbType.NVarChar, 5, ParameterDirection.Input, false, 0, 0, "EndTime", DataRowVersion.Original, null));
				mySQL6.Parameters.Add(new SqlParameter("@Original_ID", SqlDbType.Int, 4, ParameterDirection.Input, false, 0, 0, "ID", DataRowVersion.Original, null));
				mySQL6.Parameters.Add(new SqlParameter("@Original_Location", SqlDbType.NVarChar, 5, ParameterDirection.Input, false, 0, 0, "Location", DataRowVersion.Original, null));
				mySQL6.Parameters.Add(new SqlParameter("@Original_OprType", SqlDbType.NVarChar, 10, ParameterDirection.Input, false, 0, 0, "OprType", DataRowVersion.Original, null));
				mySQL6.Parameters.Add(new SqlParameter("@Original_PaymentType", SqlDbType.NVarChar, 1, ParameterDirection.Input, false, 0, 0, "PaymentType", DataRowVersion.Original, null));
				mySQL6.Parameters.Add(new SqlParameter("@Original_Qty", SqlDbType.Float, 8, ParameterDirection.Input, false, 0, 0, "Qty", DataRowVersion.Original, null));
				mySQL6.Parameters.Add(new SqlParameter("@Original_RequestedBy", SqlDbType.NVarChar, 10, ParameterDirection.Input, false, 0, 0, "RequestedBy", DataRowVersion.Original, null));
				mySQL6.Parameters.Add(new SqlParameter("@Original_RequestedDate", SqlDbType.DateTime, 8, ParameterDirection.Input, false, 0, 0, "RequestedDate", DataRowVersion.Original, null));
				mySQL6.Parameters.Add(new SqlParameter("@Original_ServiceRemark", SqlDbType.NVarChar, 35, ParameterDirection.Input, false, 0, 0, "ServiceRemark", DataRowVersion.Original, null));
				mySQL6.Parameters.Add(new SqlParameter("@Original_StartTime", SqlDbType.NVarChar, 5, ParameterDirection.Input, false, 0, 0, "StartTime", DataRowVersion.Original, null));
				mySQL6.Parameters.Add(new SqlParameter("@Original_Unit", SqlDbType.NVarChar, 3, ParameterDirection.Input, false, 0, 0, "Unit", DataRowVersion.Original, null));
				mySQL6.Parameters.Add(new SqlParameter("@Original_WorkInstruction", SqlDbType.NVarChar, 70, ParameterDirection.Input, false, 0, 0, "WorkInstruction", DataRowVersion.Original, null));
			}
			catch(Exception e)
			{
				// Failures leave adPPS partly configured and are reported only through errMsg.
				errMsg = e.Source + "\n" + e.Message;
			}
		}
		#endregion

	}
}
