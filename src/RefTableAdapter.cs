/*
 * Builds SqlDataAdapter objects that write edited reference-table rows from a DataSet back to SQL
 * Server. Each Set method creates one adapter, gives it INSERT, UPDATE and DELETE commands with
 * parameters bound to row columns, and maps the default source table name "Table" to a named
 * DataSet table. UPDATE and DELETE find the target row through parameters that read the row's
 * Original version, so a row whose key was edited can still be found. No Set method assigns a
 * SelectCommand, so these adapters are built for Update rather than Fill. A Set method must run
 * before its adapter field is used, and any exception during setup is caught and stored as text in
 * errMsg.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.Common;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Windows.Forms;
using System.Net.Mail;



namespace ra.port.eGatewayLib
{
	/// <summary>
	/// Holds one public adapter field per reference table, plus a shared error string. Each field
	/// stays null until its Set method runs. Callers read the fields directly, usually to call
	/// Update with a DataSet whose table carries the mapped name.
	/// </summary>
	public class RefTableAdapter
	{
		//declare DataAdapter
		public SqlDataAdapter adGeneral;

		/// <summary>
		/// Trader, equipment and shift adapters. Each is replaced by a new instance every time its
		/// Set method runs, so an earlier instance held by a caller keeps its own commands.
		/// </summary>
		public SqlDataAdapter adTrader;
		public SqlDataAdapter adEquip;
		public SqlDataAdapter adShift;

		/// <summary>
		/// General-code, port-code and country adapters. These start as null; reading one before
		/// its Set method has run gives a null reference.
		/// </summary>
		public SqlDataAdapter adType;
		public SqlDataAdapter adPortCode;
		public SqlDataAdapter adCountry;

		/// <summary>
		/// Ship, customs, measurement and cargo-detail adapters. Each is filled in only by its own
		/// Set method.
		/// </summary>
		public SqlDataAdapter adShipType;
		public SqlDataAdapter adShipSubType;
		public SqlDataAdapter adCCL;
		public SqlDataAdapter adCustom;
		public SqlDataAdapter adShipClass;
		public SqlDataAdapter adMea;
		public SqlDataAdapter adCargoDtls;


		/// <summary>
		/// Set only by the catch blocks of the Set methods, as the exception source and message
		/// joined by a newline. A later successful call leaves an earlier message in place, so a
		/// caller who checks it after a call must clear it first.
		/// </summary>
		public string errMsg="";


		/// <summary>
		/// Creates no adapters. Every adapter field is null until the matching Set method is
		/// called.
		/// </summary>
		public RefTableAdapter()
		{}


		/// <summary>
		/// Creates an adapter with no commands, mappings or connection. The caller must set its
		/// commands before use, and nothing here catches errors.
		/// </summary>
		public void SetGeneralAd()
		{
			adGeneral = new SqlDataAdapter();
		}

		/// <summary>
		/// Prepares adTrader for REF_TRADER_PROFILE, whose rows are keyed on company_code plus
		/// trader_code. For each row, Update runs the INSERT for Added rows, the UPDATE for
		/// Modified rows and the DELETE for Deleted rows. If anything throws part way through,
		/// adTrader may already hold commands with only some of their parameters. The exception is
		/// stored in errMsg and is not rethrown.
		/// </summary>
		public void SetRefTableTraderAd()
		{
			// The try covers the whole setup, including reading the shared connection, so an
			// exception from that property ends up in errMsg instead of reaching the caller.
			try
			{
				// The adapter is assigned first, so it exists even if a later step throws.
				adTrader = new SqlDataAdapter(); 
				// Each command is built after it is attached to the adapter. This works because
				// the adapter holds a reference to each command object, so parameters added
				// afterwards still apply.
				SqlCommand insCmd = new SqlCommand() ;
				SqlCommand updCmd = new SqlCommand();
				SqlCommand delCmd = new SqlCommand();
				// Delete, insert and update commands are attached here. No select command is set,
				// so Fill on this adapter has nothing to run.
				adTrader.DeleteCommand = delCmd;
				adTrader.InsertCommand = insCmd;
				adTrader.UpdateCommand = updCmd;
			
				//declare ad mappings
				adTrader.TableMappings.AddRange(new DataTableMapping[] {
																		   new DataTableMapping("Table", "REF_TRADER_PROFILE",
																		   new DataColumnMapping[] {
																									   new DataColumnMapping("company_code", "company_code"),
																									   new DataColumnMapping("trader_code", "trader_code"),
																									   new DataColumnMapping("ah_code", "ah_code"),
																									   new DataColumnMapping("custom_agent_code", "custom_agent_code"),
																									   new DataColumnMapping("trader_name", "trader_name"),
																									   new DataColumnMapping("short_name", "short_name"),
																									   new DataColumnMapping("add1", "add1"),
																									   new DataColumnMapping("add2", "add2"),
																									   new DataColumnMapping("add3", "add3"),
																									   new DataColumnMapping("add4", "add4"),
																									   new DataColumnMapping("tel_no", "tel_no"),
																									   new DataColumnMapping("fax_no", "fax_no"),
																									   new DataColumnMapping("tlx_no", "tlx_no"),
																									   new DataColumnMapping("contact_name", "contact_name"),
																									   new DataColumnMapping("entry_id", "entry_id"),
																									   new DataColumnMapping("sa", "sa"),
																									   new DataColumnMapping("owner", "owner"),
																									   new DataColumnMapping("fa", "fa"),
																									   new DataColumnMapping("ff", "ff"),
																									   new DataColumnMapping("haulier", "haulier"),
																									   new DataColumnMapping("box_operator", "box_operator"),
																									   new DataColumnMapping("container_agent", "container_agent"),
																									   new DataColumnMapping("tally_clerk", "tally_clerk"),
																									   new DataColumnMapping("stevedore", "stevedore"),
																									   new DataColumnMapping("charterer", "charterer"),
																									   new DataColumnMapping("importer", "importer"),
																									   new DataColumnMapping("exporter", "exporter"),
																									   new DataColumnMapping("date_add", "date_add"),
																									   new DataColumnMapping("date_update", "date_update")})});
			
				// 
				// insCmd
				// 
				insCmd.CommandText = "INSERT INTO REF_TRADER_PROFILE(company_code, trader_code, ah_code, custom_agent_code, trader_name" +
					",short_name, add1, add2, add3, add4, tel_no, fax_no, tlx_no, contact_name, entry_id, sa, owner, fa, ff, haulier" +
					", box_operator, container_agent, tally_clerk, stevedore, charterer, importer, exporter, date_add, date_update)" +
					" VALUES (@company_code, @trader_code, @ah_code, @custom_agent_code, @trader_name, @short_name, @add1" +
					", @add2, @add3, @add4, @tel_no, @fax_no, @tlx_no, @contact_name, @entry_id, @sa, @owner, @fa, @ff, @haulier, @b" +
					"ox_operator, @container_agent, @tally_clerk, @stevedore, @charterer, @importer, @exporter, @date_add, @date_up" +
					"date)";
				// The connection is read once, at setup time. A connection that changes later on
				// the same source does not reach this command unless the method is called again.
				insCmd.Connection = PortSqlMethod.sqlRefTable.GetConnection;
				// Each parameter names a source column, so Update copies that column's Current
				// value from the row into the parameter. SqlClient matches parameters to the SQL
				// text by name, so the order in which they are added need not follow the column
				// list. The size is given in characters for NVarChar, so a trader_code longer than
				// 14 characters is cut to 14 when sent.
				insCmd.Parameters.Add(new SqlParameter("@company_code", SqlDbType.NVarChar, 2, "company_code"));
				insCmd.Parameters.Add(new SqlParameter("@trader_code", SqlDbType.NVarChar, 14, "trader_code"));
				insCmd.Parameters.Add(new SqlParameter("@ah_code", SqlDbType.NVarChar, 10, "ah_code"));
				insCmd.Parameters.Add(new SqlParameter("@custom_agent_code", SqlDbType.NVarChar, 10, "custom_agent_code"));
				insCmd.Parameters.Add(new SqlParameter("@trader_name", SqlDbType.NVarChar, 50, "trader_name"));
				insCmd.Parameters.Add(new SqlParameter("@short_name", SqlDbType.NVarChar, 15, "short_name"));
				insCmd.Parameters.Add(new SqlParameter("@add1", SqlDbType.NVarChar, 50, "add1"));
				insCmd.Parameters.Add(new SqlParameter("@add2", SqlDbType.NVarChar, 50, "add2"));
				insCmd.Parameters.Add(new SqlParameter("@add3", SqlDbType.NVarChar, 50, "add3"));
				insCmd.Parameters.Add(new SqlParameter("@add4", SqlDbType.NVarChar, 50, "add4"));
				insCmd.Parameters.Add(new SqlParameter("@tel_no", SqlDbType.NVarChar, 16, "tel_no"));
				insCmd.Parameters.Add(new SqlParameter("@fax_no", SqlDbType.NVarChar, 16, "fax_no"));
				insCmd.Parameters.Add(new SqlParameter("@tlx_no", SqlDbType.NVarChar, 16, "tlx_no"));
				insCmd.Parameters.Add(new SqlParameter("@contact_name", SqlDbType.NVarChar, 50, "contact_name"));
				insCmd.Parameters.Add(new SqlParameter("@entry_id", SqlDbType.NVarChar, 10, "entry_id"));
				// Bit parameters carry the row's boolean flags. A DBNull in the column is sent as
				// SQL NULL. Size has no effect on this fixed-length type.
				insCmd.Parameters.Add(new SqlParameter("@sa", SqlDbType.Bit, 1, "sa"));
				insCmd.Parameters.Add(new SqlParameter("@owner", SqlDbType.Bit, 1, "owner"));
				insCmd.Parameters.Add(new SqlParameter("@fa", SqlDbType.Bit, 1, "fa"));
				insCmd.Parameters.Add(new SqlParameter("@ff", SqlDbType.Bit, 1, "ff"));
				insCmd.Parameters.Add(new SqlParameter("@haulier", SqlDbType.Bit, 1, "haulier"));
				insCmd.Parameters.Add(new SqlParameter("@box_operator", SqlDbType.Bit, 1, "box_operator"));
				insCmd.Parameters.Add(new SqlParameter("@container_agent", SqlDbType.Bit, 1, "container_agent"));
				insCmd.Parameters.Add(new SqlParameter("@tally_clerk", SqlDbType.Bit, 1, "tally_clerk"));
				insCmd.Parameters.Add(new SqlParameter("@stevedore", SqlDbType.Bit, 1, "stevedore"));
				insCmd.Parameters.Add(new SqlParameter("@charterer", SqlDbType.Bit, 1, "charterer"));
				insCmd.Parameters.Add(new SqlParameter("@importer", SqlDbType.Bit, 1, "importer"));
				insCmd.Parameters.Add(new SqlParameter("@exporter", SqlDbType.Bit, 1, "exporter"));
				// For DateTime the size argument does not change what is sent. A size of 4 here
				// and 8 elsewhere in this class behave the same.
				insCmd.Parameters.Add(new SqlParameter("@date_add", SqlDbType.DateTime, 4, "date_add"));
				insCmd.Parameters.Add(new SqlParameter("@date_update", SqlDbType.DateTime, 4, "date_update"));
				// 
				// updCmd
				// 
				updCmd.CommandText = "UPDATE REF_TRADER_PROFILE SET company_code = @company_code, trader_code = @trader_code, ah_cod" +
					"e = @ah_code, custom_agent_code = @custom_agent_code, trader_name = @trader_name, short_name=@short_name" +
					",add1 = @add1, add2 = @add2, add3 = @add3, add4 = @add4, tel_no = @tel_no, fax_no = @fax_no, tlx_no = @tlx_no" +
					", contact_name = @contact_name, entry_id = @entry_id, sa = @sa, owner = @owner, fa = @fa, ff = @ff, haulier =" +
					" @haulier, box_operator = @box_operator, container_agent = @container_agent, tally_clerk = @tally_clerk, ste" +
					"vedore = @stevedore, charterer = @charterer, importer = @importer, exporter = @exporter, date_add = @date_ad" +
					"d, date_update = @date_update WHERE (company_code = @Original_company_code) AND (trader_code = @Original_tra" +
					"der_code)";
				// The SET list writes every column, including both key columns, from the Current
				// version. The WHERE clause uses the Original versions, so a key change can be
				// written. For example, a row loaded with trader_code "T1" and edited to "T2" is
				// found by "T1" and then set to "T2".
				updCmd.Connection = PortSqlMethod.sqlRefTable.GetConnection;
				// These Current-version parameters repeat the insert's names, types and sizes. A
				// change to a column's size must be made in both lists.
				updCmd.Parameters.Add(new SqlParameter("@company_code", SqlDbType.NVarChar, 2, "company_code"));
				updCmd.Parameters.Add(new SqlParameter("@trader_code", SqlDbType.NVarChar, 14, "trader_code"));
				updCmd.Parameters.Add(new SqlParameter("@ah_code", SqlDbType.NVarChar, 10, "ah_code"));
				updCmd.Parameters.Add(new SqlParameter("@custom_agent_code", SqlDbType.NVarChar, 10, "custom_agent_code"));
				updCmd.Parameters.Add(new SqlParameter("@trader_name", SqlDbType.NVarChar, 50, "trader_name"));
				updCmd.Parameters.Add(new SqlParameter("@short_name", SqlDbType.NVarChar, 15, "short_name"));
				updCmd.Parameters.Add(new SqlParameter("@add1", SqlDbType.NVarChar, 50, "add1"));
				updCmd.Parameters.Add(new SqlParameter("@add2", SqlDbType.NVarChar, 50, "add2"));
				updCmd.Parameters.Add(new SqlParameter("@add3", SqlDbType.NVarChar, 50, "add3"));
				updCmd.Parameters.Add(new SqlParameter("@add4", SqlDbType.NVarChar, 50, "add4"));
				updCmd.Parameters.Add(new SqlParameter("@tel_no", SqlDbType.NVarChar, 16, "tel_no"));
				updCmd.Parameters.Add(new SqlParameter("@fax_no", SqlDbType.NVarChar, 16, "fax_no"));
				updCmd.Parameters.Add(new SqlParameter("@tlx_no", SqlDbType.NVarChar, 16, "tlx_no"));
				updCmd.Parameters.Add(new SqlParameter("@contact_name", SqlDbType.NVarChar, 50, "contact_name"));
				updCmd.Parameters.Add(new SqlParameter("@entry_id", SqlDbType.NVarChar, 10, "entry_id"));
				updCmd.Parameters.Add(new SqlParameter("@sa", SqlDbType.Bit, 1, "sa"));
				updCmd.Parameters.Add(new SqlParameter("@owner", SqlDbType.Bit, 1, "owner"));
				updCmd.Parameters.Add(new SqlParameter("@fa", SqlDbType.Bit, 1, "fa"));
				updCmd.Parameters.Add(new SqlParameter("@ff", SqlDbType.Bit, 1, "ff"));
				updCmd.Parameters.Add(new SqlParameter("@haulier", SqlDbType.Bit, 1, "haulier"));
				updCmd.Parameters.Add(new SqlParameter("@box_operator", SqlDbType.Bit, 1, "box_operator"));
				updCmd.Parameters.Add(new SqlParameter("@container_agent", SqlDbType.Bit, 1, "container_agent"));
				updCmd.Parameters.Add(new SqlParameter("@tally_clerk", SqlDbType.Bit, 1, "tally_clerk"));
				updCmd.Parameters.Add(new SqlParameter("@stevedore", SqlDbType.Bit, 1, "stevedore"));
				updCmd.Parameters.Add(new SqlParameter("@charterer", SqlDbType.Bit, 1, "charterer"));
				updCmd.Parameters.Add(new SqlParameter("@importer", SqlDbType.Bit, 1, "importer"));
				updCmd.Parameters.Add(new SqlParameter("@exporter", SqlDbType.Bit, 1, "exporter"));
				updCmd.Parameters.Add(new SqlParameter("@date_add", SqlDbType.DateTime, 4, "date_add"));
				updCmd.Parameters.Add(new SqlParameter("@date_update", SqlDbType.DateTime, 4, "date_update"));
				// Reads company_code from DataRowVersion.Original, the value as loaded or as of
				// the last AcceptChanges. If no database row matches, zero rows are affected and
				// the adapter raises a concurrency exception during Update.
				updCmd.Parameters.Add(new SqlParameter("@Original_company_code", SqlDbType.NVarChar, 2, ParameterDirection.Input, false, 0, 0, "company_code", DataRowVersion.Original, null));
				updCmd.Parameters.Add(new SqlParameter("@Original_trader_code", SqlDbType.NVarChar, 14, ParameterDirection.Input, false, 0, 0, "trader_code", DataRowVersion.Original, null));
				// 
				// delCmd
				// 
				delCmd.CommandText = @"DELETE FROM REF_TRADER_PROFILE WHERE (company_code = @Original_company_code) AND (trader_code = @Original_trader_code)";
				// Deleted rows expose only their Original values. This is why both delete
				// parameters read DataRowVersion.Original rather than the default Current version.
				delCmd.Connection = PortSqlMethod.sqlRefTable.GetConnection;
				// The delete key uses the same type and size as the update's original-key
				// parameters, so a row loaded and then deleted is matched on the same two values.
				delCmd.Parameters.Add(new SqlParameter("@Original_company_code", SqlDbType.NVarChar, 2, ParameterDirection.Input, false, 0, 0, "company_code", DataRowVersion.Original, null));
				delCmd.Parameters.Add(new SqlParameter("@Original_trader_code", SqlDbType.NVarChar, 14, ParameterDirection.Input, false, 0, 0, "trader_code", DataRowVersion.Original, null));
			}
			catch (Exception e)
			{
				// Source and message are kept, but the stack trace and inner exception are lost.
				errMsg = e.Source + "\n" + e.Message;
			}

		}

		/// <summary>
		/// Prepares adEquip for the equipment-code table. Its rows are keyed on code plus
		/// company_code, and the mapping sends the adapter's "Table" to the DataSet table named
		/// REF_EQUIPMENT_CODE. The steps, and the handling of a failure part way through, follow
		/// the same pattern as the trader adapter.
		/// </summary>
		public void SetEquipAd()
		{
			try
			{
				// A fresh adapter replaces any earlier one, so mappings from a previous call are
				// not carried over.
				adEquip = new SqlDataAdapter(); 
				SqlCommand insCmd = new SqlCommand() ;
				SqlCommand updCmd = new SqlCommand();
				SqlCommand delCmd = new SqlCommand();
				adEquip.DeleteCommand = delCmd;
				adEquip.InsertCommand = insCmd;
				adEquip.UpdateCommand = updCmd;
			
				//declare ad mappings
				adEquip.TableMappings.AddRange(new DataTableMapping[] {
																		  new DataTableMapping("Table", "REF_EQUIPMENT_CODE",
																		  new DataColumnMapping[] {
																									  new DataColumnMapping("company_code", "company_code"),
																									  new DataColumnMapping("code", "code"),
																									  new DataColumnMapping("name", "name"),
																									  new DataColumnMapping("modelno", "modelno"),
																									  new DataColumnMapping("entry_id", "entry_id"),
																									  new DataColumnMapping("date_add", "date_add"),
																									  new DataColumnMapping("date_update", "date_update")})});
			
				// 
				// insCmd
				// 
				insCmd.CommandText = "INSERT INTO Ref_Equipment_Code(company_code, code, name, modelno, entry_id, date_add" +
					", date_update)" +
					" VALUES (@company_code, @code, @name, @modelno, @entry_id, @date_add, @dat" +
					"e_update)";
				// All three commands take their connection from the same shared source.
				insCmd.Connection = PortSqlMethod.sqlRefTable.GetConnection;
				// company_code is sent as non-Unicode VarChar of 2, while the other text columns
				// here are NVarChar.
				insCmd.Parameters.Add(new SqlParameter("@company_code", SqlDbType.VarChar, 2, "company_code"));
				insCmd.Parameters.Add(new SqlParameter("@code", SqlDbType.NVarChar, 10, "code"));
				insCmd.Parameters.Add(new SqlParameter("@name", SqlDbType.NVarChar, 50, "name"));
				insCmd.Parameters.Add(new SqlParameter("@modelno", SqlDbType.NVarChar, 10, "modelno"));
				insCmd.Parameters.Add(new SqlParameter("@entry_id", SqlDbType.NVarChar, 10, "entry_id"));
				insCmd.Parameters.Add(new SqlParameter("@date_add", SqlDbType.DateTime, 8, "date_add"));
				insCmd.Parameters.Add(new SqlParameter("@date_update", SqlDbType.DateTime, 8, "date_update"));
				// 
				// updCmd
				// 
				updCmd.CommandText = "UPDATE Ref_Equipment_Code SET company_code = @company_code, code = @code, name = @n" +
					"ame, modelno = @modelno, entry_id = @entry_id, date_add = @date_add, date_update = @date_update WHERE (code ="+					
					" @Original_code) AND (company_code = @Original_company_code) ";
				// The WHERE clause lists code before company_code. Because parameters bind by
				// name, this order does not have to match the order of the Add calls below.
				updCmd.Connection = PortSqlMethod.sqlRefTable.GetConnection;
				updCmd.Parameters.Add(new SqlParameter("@company_code", SqlDbType.VarChar, 2, "company_code"));
				updCmd.Parameters.Add(new SqlParameter("@code", SqlDbType.NVarChar, 10, "code"));
				updCmd.Parameters.Add(new SqlParameter("@name", SqlDbType.NVarChar, 50, "name"));
				updCmd.Parameters.Add(new SqlParameter("@modelno", SqlDbType.NVarChar, 10, "modelno"));
				updCmd.Parameters.Add(new SqlParameter("@entry_id", SqlDbType.NVarChar, 10, "entry_id"));
				updCmd.Parameters.Add(new SqlParameter("@date_add", SqlDbType.DateTime, 8, "date_add"));
				updCmd.Parameters.Add(new SqlParameter("@date_update", SqlDbType.DateTime, 8, "date_update"));
				// Both key parameters read the Original row version, so editing code or
				// company_code on a loaded row still updates the existing database row.
				updCmd.Parameters.Add(new SqlParameter("@Original_code", SqlDbType.NVarChar, 10, ParameterDirection.Input, false, 0, 0, "code", DataRowVersion.Original, null));
				updCmd.Parameters.Add(new SqlParameter("@Original_company_code", SqlDbType.VarChar, 2, ParameterDirection.Input, false, 0, 0, "company_code", DataRowVersion.Original, null));
				// 
				// delCmd
				// 
				delCmd.CommandText = "DELETE FROM Ref_Equipment_Code WHERE (code = @Original_code) AND (company_code = @" +
					"Original_company_code) ";
				// The delete removes at most the rows that match both original key values. A row
				// deleted from the DataSet with no database match raises a concurrency exception
				// during Update.
				delCmd.Connection = PortSqlMethod.sqlRefTable.GetConnection;
				delCmd.Parameters.Add(new SqlParameter("@Original_code", SqlDbType.NVarChar, 10, ParameterDirection.Input, false, 0, 0, "code", DataRowVersion.Original, null));
				delCmd.Parameters.Add(new SqlParameter("@Original_company_code", SqlDbType.VarChar, 2, ParameterDirection.Input, false, 0, 0, "company_code", DataRowVersion.Original, null));
			}
			catch(Exception e)
			{
				errMsg = e.Source + "\n" + e.Message;
			}

		}

		/// <summary>
		/// Prepares adCargoDtls for Ref_Cargo_Detail, which is keyed on rgo_type_code alone. The
		/// insert writes ten columns, while the mapping lists nine and has no entry for "type".
		/// During Update, a column without a mapping is looked up under its own name by default.
		/// </summary>
		public void SetRefCargoDtls()
		{
			try
			{
				adCargoDtls = new SqlDataAdapter(); 
				SqlCommand insCmd = new SqlCommand() ;
				SqlCommand updCmd = new SqlCommand();
				SqlCommand delCmd = new SqlCommand();
				adCargoDtls.DeleteCommand = delCmd;
				adCargoDtls.InsertCommand = insCmd;
				adCargoDtls.UpdateCommand = updCmd;

				//declare ad mappings
				adCargoDtls.TableMappings.AddRange(new DataTableMapping[] {
																			  new DataTableMapping("Table", "Ref_Cargo_Detail",
																			  new DataColumnMapping[] {
																										  new DataColumnMapping("rgo_type_code", "rgo_type_code"),
																										  new DataColumnMapping("cargo_type_desc", "cargo_type_desc"),
																										  new DataColumnMapping("tpgh_code", "tpgh_code"),
																										  new DataColumnMapping("user_id", "user_id"),
																										  new DataColumnMapping("update_date", "update_date"),
																										  new DataColumnMapping("manifest", "manifest"),
																										  new DataColumnMapping("mft_desc", "mft_desc"),
																										  new DataColumnMapping("category", "category"),
																										  new DataColumnMapping("equipment", "equipment")})});
			
				// 
				// insCmd
				// 
				insCmd.CommandText = @"INSERT INTO Ref_Cargo_Detail(rgo_type_code, cargo_type_desc, tpgh_code, user_id, update_date, type, manifest, mft_desc, category, equipment) 
										  VALUES (@rgo_type_code, @cargo_type_desc, @tpgh_code, @user_id, @update_date, @type, @manifest, @mft_desc, @category, @equipment)";
				// The insert text is a verbatim string, so its line break and indentation are sent
				// to the server as whitespace inside the SQL.
				insCmd.Connection = PortSqlMethod.sqlRefTable.GetConnection;
				insCmd.Parameters.Add(new SqlParameter("@rgo_type_code", SqlDbType.NVarChar, 4, "rgo_type_code"));
				insCmd.Parameters.Add(new SqlParameter("@cargo_type_desc", SqlDbType.NVarChar, 50, "cargo_type_desc"));
				insCmd.Parameters.Add(new SqlParameter("@tpgh_code", SqlDbType.NVarChar, 6, "tpgh_code"));
				insCmd.Parameters.Add(new SqlParameter("@user_id", SqlDbType.NVarChar, 20, "user_id"));
				insCmd.Parameters.Add(new SqlParameter("@update_date", SqlDbType.DateTime, 8, "update_date"));
				// @type is a one-character NVarChar bound to the row column "type". A longer value
				// is cut to its first character.
				insCmd.Parameters.Add(new SqlParameter("@type", SqlDbType.NVarChar, 1, "type"));
				insCmd.Parameters.Add(new SqlParameter("@manifest", SqlDbType.Bit, 1, "manifest"));
				insCmd.Parameters.Add(new SqlParameter("@mft_desc", SqlDbType.NVarChar, 20, "mft_desc"));
				insCmd.Parameters.Add(new SqlParameter("@category", SqlDbType.NVarChar, 4, "category"));
				insCmd.Parameters.Add(new SqlParameter("@equipment", SqlDbType.NVarChar, 5, "equipment"));
				// 
				// updCmd
				// 
				updCmd.CommandText = @"UPDATE Ref_Cargo_Detail SET cargo_type_desc = @cargo_type_desc, tpgh_code = @tpgh_code, user_id = @user_id, update_date = @update_date, 
										  type=@type, manifest = @manifest, mft_desc = @mft_desc, category = @category, equipment = @equipment 
										  WHERE (rgo_type_code = @Original_rgo_type_code) ";
				// The SET list leaves out rgo_type_code, so the key itself is never rewritten by
				// this command. Editing rgo_type_code on a loaded row only changes which row the
				// WHERE clause finds, through the Original value.
				updCmd.Connection = PortSqlMethod.sqlRefTable.GetConnection;
				updCmd.Parameters.Add(new SqlParameter("@rgo_type_code", SqlDbType.NVarChar, 4, "rgo_type_code"));
				updCmd.Parameters.Add(new SqlParameter("@cargo_type_desc", SqlDbType.NVarChar, 50, "cargo_type_desc"));
				updCmd.Parameters.Add(new SqlParameter("@tpgh_code", SqlDbType.NVarChar, 6, "tpgh_code"));
				updCmd.Parameters.Add(new SqlParameter("@user_id", SqlDbType.NVarChar, 20, "user_id"));
				updCmd.Parameters.Add(new SqlParameter("@update_date", SqlDbType.DateTime, 8, "update_date"));
				updCmd.Parameters.Add(new SqlParameter("@type", SqlDbType.NVarChar, 1, "type"));
				updCmd.Parameters.Add(new SqlParameter("@manifest", SqlDbType.Bit, 1, "manifest"));
				updCmd.Parameters.Add(new SqlParameter("@mft_desc", SqlDbType.NVarChar, 20, "mft_desc"));
				updCmd.Parameters.Add(new SqlParameter("@category", SqlDbType.NVarChar, 4, "category"));
				updCmd.Parameters.Add(new SqlParameter("@equipment", SqlDbType.NVarChar, 5, "equipment"));
				// This is the only key parameter for this table. A row is matched on its original
				// rgo_type_code of up to 4 characters.
				updCmd.Parameters.Add(new SqlParameter("@Original_rgo_type_code", SqlDbType.NVarChar, 4, ParameterDirection.Input, false, 0, 0, "rgo_type_code", DataRowVersion.Original, null));

				// 
				// delCmd
				// 
				delCmd.CommandText = "DELETE FROM Ref_Cargo_Detail WHERE (rgo_type_code = @Original_rgo_type_code)";
				// The delete matches on the same single original key as the update.
				delCmd.Connection = PortSqlMethod.sqlRefTable.GetConnection;
				delCmd.Parameters.Add(new SqlParameter("@Original_rgo_type_code", SqlDbType.NVarChar, 4, ParameterDirection.Input, false, 0, 0, "rgo_type_code", DataRowVersion.Original, null));

			}
			catch(Exception e)
			{
				// The failure is recorded the same way as in the other Set methods. adCargoDtls
				// may already be assigned and only partly configured.
				errMsg = e.Source + "\n" + e.Message;
			}
		}


		/// <summary>
		/// Prepares adShift for REF_SHIFT_CATEGORY, keyed on code plus company_code. Here
		/// company_code is declared as NVarChar of 10 in the insert and update. The charge rate
		/// travels as a Float.
		/// </summary>
		public void SetShiftAd()
		{
			try
			{
				// Each call builds a new adapter and new commands, so calling it twice does not
				// add duplicate parameters.
				adShift = new SqlDataAdapter(); 
				SqlCommand insCmd = new SqlCommand() ;
				SqlCommand updCmd = new SqlCommand();
				SqlCommand delCmd = new SqlCommand();
				adShift.DeleteCommand = delCmd;
				adShift.InsertCommand = insCmd;
				adShift.UpdateCommand = updCmd;
			
				//declare ad mappings
				adShift.TableMappings.AddRange(new DataTableMapping[] {
																		  new DataTableMapping("Table", "REF_SHIFT_CATEGORY",
																		  new DataColumnMapping[] {
																									  new DataColumnMapping("company_code", "company_code"),
																									  new DataColumnMapping("code", "code"),
																									  new DataColumnMapping("descr", "descr"),
																									  new DataColumnMapping("charge_rate", "charge_rate"),
																									  new DataColumnMapping("entry_id", "entry_id"),
																									  new DataColumnMapping("date_add", "date_add"),
																									  new DataColumnMapping("date_update", "date_update")})});
			
				// 
				// insCmd
				// 
				insCmd.CommandText = "INSERT INTO REF_SHIFT_CATEGORY(company_code, code, descr, charge_rate, entry_id, da" +
					"te_add, date_update) VALUES (@company_code, @code, @descr, @charge_rate, @entry_id, @date_add, " +
					"@date_update)";
				insCmd.Connection = PortSqlMethod.sqlRefTable.GetConnection;
				// company_code allows 10 characters here, unlike the 2 characters used by most
				// other tables in this class.
				insCmd.Parameters.Add(new SqlParameter("@company_code", SqlDbType.NVarChar, 10, "company_code"));
				insCmd.Parameters.Add(new SqlParameter("@code", SqlDbType.NVarChar, 2, "code"));
				insCmd.Parameters.Add(new SqlParameter("@descr", SqlDbType.NVarChar, 35, "descr"));
				// charge_rate is sent as a SQL float, which is an 8-byte double. The size argument
				// does not limit the value.
				insCmd.Parameters.Add(new SqlParameter("@charge_rate", SqlDbType.Float, 8, "charge_rate"));
				insCmd.Parameters.Add(new SqlParameter("@entry_id", SqlDbType.NVarChar, 10, "entry_id"));
				insCmd.Parameters.Add(new SqlParameter("@date_add", SqlDbType.DateTime, 8, "date_add"));
				insCmd.Parameters.Add(new SqlParameter("@date_update", SqlDbType.DateTime, 8, "date_update"));
				// 
				// updCmd
				// 
				updCmd.CommandText = "UPDATE REF_SHIFT_CATEGORY SET company_code = @company_code, code = @code, descr" +
					" = @descr, charge_rate = @charge_rate, entry_id = @entry_id, date_add = @date_add, date_update " +
					"= @date_update WHERE (code = @Original_code) AND (company_code = @Original_compan" +
					"y_code)";
				// The update rewrites every column, including code and company_code, and finds the
				// row through their Original values.
				updCmd.Connection = PortSqlMethod.sqlRefTable.GetConnection;
				updCmd.Parameters.Add(new SqlParameter("@company_code", SqlDbType.NVarChar, 10, "company_code"));
				updCmd.Parameters.Add(new SqlParameter("@code", SqlDbType.NVarChar, 2, "code"));
				updCmd.Parameters.Add(new SqlParameter("@descr", SqlDbType.NVarChar, 35, "descr"));
				updCmd.Parameters.Add(new SqlParameter("@charge_rate", SqlDbType.Float, 8, "charge_rate"));
				updCmd.Parameters.Add(new SqlParameter("@entry_id", SqlDbType.NVarChar, 10, "entry_id"));
				updCmd.Parameters.Add(new SqlParameter("@date_add", SqlDbType.DateTime, 8, "date_add"));
				updCmd.Parameters.Add(new SqlParameter("@date_update", SqlDbType.DateTime, 8, "date_update"));
				// Original-version parameters keep the loaded key. For example, a shift code
				// changed from "D" to "N" is matched as "D" and written as "N".
				updCmd.Parameters.Add(new SqlParameter("@Original_code", SqlDbType.NVarChar, 2, ParameterDirection.Input, false, 0, 0, "code", DataRowVersion.Original, null));
				updCmd.Parameters.Add(new SqlParameter("@Original_company_code", SqlDbType.NVarChar, 10, ParameterDirection.Input, false, 0, 0, "company_code", DataRowVersion.Original, null));
				// 
				// delCmd
				// 
				delCmd.CommandText = @"DELETE FROM REF_SHIFT_CATEGORY WHERE (code = @Original_code) AND (company_code = @Original_company_code)";
				// The delete key reads the Original code and company_code. A Deleted row has no
				// Current values to read.
				delCmd.Connection = PortSqlMethod.sqlRefTable.GetConnection;
				delCmd.Parameters.Add(new SqlParameter("@Original_code", SqlDbType.NVarChar, 2, ParameterDirection.Input, false, 0, 0, "code", DataRowVersion.Original, null));
				delCmd.Parameters.Add(new SqlParameter("@Original_company_code", SqlDbType.VarChar, 2, ParameterDirection.Input, false, 0, 0, "company_code", DataRowVersion.Original, null));
			}
			catch (Exception e)
			{
				// The error text goes to errMsg and the method returns normally, so the caller
				// cannot tell from the return alone that setup failed.
				errMsg = e.Source + "\n" + e.Message;
			}
		}


		/// <summary>
		/// Prepares adType for port_gen_table, whose rows are keyed on three columns: code, type
		/// and company_code. Because type is part of the key, the same code can appear under
		/// different types.
		/// </summary>
		public void SetTypeAd()
		{
			try
			{
				// The adapter is replaced on every call.
				adType = new SqlDataAdapter(); 
				SqlCommand insCmd = new SqlCommand() ;
				SqlCommand updCmd = new SqlCommand();
				SqlCommand delCmd = new SqlCommand();
				adType.DeleteCommand = delCmd;
				adType.InsertCommand = insCmd;
				adType.UpdateCommand = updCmd;

				//declare ad mappings
				adType.TableMappings.AddRange(new DataTableMapping[] {
																		 new DataTableMapping("Table", "port_gen_table",
																		 new DataColumnMapping[] {
																									 new DataColumnMapping("company_code", "company_code"),
																									 new DataColumnMapping("type", "type"),
																									 new DataColumnMapping("code", "code"),
																									 new DataColumnMapping("descr", "descr"),
																									 new DataColumnMapping("entry_id", "entry_id"),
																									 new DataColumnMapping("date_add", "date_add"),
																									 new DataColumnMapping("date_update", "date_update")})});
			
				// 
				// insCmd
				// 
				insCmd.CommandText = "INSERT INTO port_gen_table(company_code, type, code, descr, entry_id, date_add, date" +
					"_update) VALUES (@company_code, @type, @code, @descr, @entry_id, @date_add, @date_update)";
				// The insert writes all seven mapped columns.
				insCmd.Connection = PortSqlMethod.sqlRefTable.GetConnection;
				insCmd.Parameters.Add(new SqlParameter("@company_code", SqlDbType.NVarChar, 2, "company_code"));
				// type is limited to 3 characters and code to 5. Longer values are cut when sent.
				insCmd.Parameters.Add(new SqlParameter("@type", SqlDbType.NVarChar, 3, "type"));
				insCmd.Parameters.Add(new SqlParameter("@code", SqlDbType.NVarChar, 5, "code"));
				insCmd.Parameters.Add(new SqlParameter("@descr", SqlDbType.NVarChar, 35, "descr"));
				insCmd.Parameters.Add(new SqlParameter("@entry_id", SqlDbType.NVarChar, 10, "entry_id"));
				insCmd.Parameters.Add(new SqlParameter("@date_add", SqlDbType.DateTime, 8, "date_add"));
				insCmd.Parameters.Add(new SqlParameter("@date_update", SqlDbType.DateTime, 8, "date_update"));
				// 
				// updCmd
				// 
				updCmd.CommandText = "UPDATE port_gen_table SET company_code = @company_code, type = @type, code = @cod" +
					"e, descr = @descr, entry_id = @entry_id, date_add = @date_add, date_update = @date_update WH" +
					"ERE (code = @Original_code) AND (type = @Original_type) AND (company_code = @Ori" +
					"ginal_company_code) ";
				// All three key columns can be rewritten, because the SET list reads Current
				// values while the WHERE clause reads the Original values of code, type and
				// company_code.
				updCmd.Connection = PortSqlMethod.sqlRefTable.GetConnection;
				updCmd.Parameters.Add(new SqlParameter("@company_code", SqlDbType.NVarChar, 2, "company_code"));
				updCmd.Parameters.Add(new SqlParameter("@type", SqlDbType.NVarChar, 3, "type"));
				updCmd.Parameters.Add(new SqlParameter("@code", SqlDbType.NVarChar, 5, "code"));
				updCmd.Parameters.Add(new SqlParameter("@descr", SqlDbType.NVarChar, 35, "descr"));
				updCmd.Parameters.Add(new SqlParameter("@entry_id", SqlDbType.NVarChar, 10, "entry_id"));
				updCmd.Parameters.Add(new SqlParameter("@date_add", SqlDbType.DateTime, 8, "date_add"));
				updCmd.Parameters.Add(new SqlParameter("@date_update", SqlDbType.DateTime, 8, "date_update"));
				// Three Original-version parameters are needed, one for each part of the composite
				// key. Leaving one out would let the WHERE clause match rows of other types or
				// companies.
				updCmd.Parameters.Add(new SqlParameter("@Original_code", SqlDbType.NVarChar, 5, ParameterDirection.Input, false, 0, 0, "code", DataRowVersion.Original, null));
				updCmd.Parameters.Add(new SqlParameter("@Original_type", SqlDbType.NVarChar, 3, ParameterDirection.Input, false, 0, 0, "type", DataRowVersion.Original, null));
				updCmd.Parameters.Add(new SqlParameter("@Original_company_code", SqlDbType.NVarChar, 2, ParameterDirection.Input, false, 0, 0, "company_code", DataRowVersion.Original, null));
				// 
				// delCmd
				// 
				delCmd.CommandText = "DELETE FROM port_gen_table WHERE (code = @Original_code) AND (type = @Original_ty" +
					"pe) AND (company_code = @Original_company_code)";
				// The delete uses the same three-part original key as the update.
				delCmd.Connection = PortSqlMethod.sqlRefTable.GetConnection;
				delCmd.Parameters.Add(new SqlParameter("@Original_code", SqlDbType.NVarChar, 5, ParameterDirection.Input, false, 0, 0, "code", DataRowVersion.Original, null));
				delCmd.Parameters.Add(new SqlParameter("@Original_type", SqlDbType.NVarChar, 3, ParameterDirection.Input, false, 0, 0, "type", DataRowVersion.Original, null));
				delCmd.Parameters.Add(new SqlParameter("@Original_company_code", SqlDbType.NVarChar, 2, ParameterDirection.Input, false, 0, 0, "company_code", DataRowVersion.Original, null));
			}
			catch (Exception e)
			{
				// The message is stored and not rethrown.
				errMsg = e.Source + "\n" + e.Message;
			}

		}

		/// <summary>
		/// Prepares adPortCode for REF_PORT_CODE, keyed on company_code plus port_code. It follows
		/// the same insert, update and delete pattern, and its mapping targets the DataSet table
		/// REF_PORT_CODE.
		/// </summary>
		public void SetPortAd()
		{
			try
			{
				// The adapter is assigned before any command is built.
				adPortCode = new SqlDataAdapter(); 
				SqlCommand insCmd = new SqlCommand() ;
				SqlCommand updCmd = new SqlCommand();
				SqlCommand delCmd = new SqlCommand();
				adPortCode.DeleteCommand = delCmd;
				adPortCode.InsertCommand = insCmd;
				adPortCode.UpdateCommand = updCmd;

				//declare ad mappings
				adPortCode.TableMappings.AddRange(new DataTableMapping[] {
																			 new DataTableMapping("Table", "REF_PORT_CODE",
																			 new DataColumnMapping[] {
																										 new DataColumnMapping("company_code", "company_code"),
																										 new DataColumnMapping("port_code", "port_code"),
																										 new DataColumnMapping("port_name", "port_name"),
																										 new DataColumnMapping("entry_id", "entry_id"),
																										 new DataColumnMapping("date_add", "date_add"),
																										 new DataColumnMapping("date_update", "date_update")})});
			
				// 
				// insCmd
				// 
				insCmd.CommandText = "INSERT INTO REF_PORT_CODE(company_code, port_code, port_name, entry_id, date_add, d" +
					"ate_update) VALUES (@company_code, @port_code, @port_name, @entry_id, @date_add, @date_update)";
				// All three commands read the shared connection at setup time.
				insCmd.Connection = PortSqlMethod.sqlRefTable.GetConnection;
				insCmd.Parameters.Add(new SqlParameter("@company_code", SqlDbType.NVarChar, 2, "company_code"));
				insCmd.Parameters.Add(new SqlParameter("@port_code", SqlDbType.NVarChar, 5, "port_code"));
				insCmd.Parameters.Add(new SqlParameter("@port_name", SqlDbType.NVarChar, 30, "port_name"));
				insCmd.Parameters.Add(new SqlParameter("@entry_id", SqlDbType.NVarChar, 10, "entry_id"));
				insCmd.Parameters.Add(new SqlParameter("@date_add", SqlDbType.DateTime, 4, "date_add"));
				insCmd.Parameters.Add(new SqlParameter("@date_update", SqlDbType.DateTime, 4, "date_update"));
				// 
				// updCmd
				// 
				updCmd.CommandText = "UPDATE REF_PORT_CODE SET company_code = @company_code, port_code = @port_code, p" +
					"ort_name = @port_name, entry_id = @entry_id, date_add = @date_add, date_update = @date_update " +
					"WHERE (company_code = @Original_company_code) AND (port_code = @Original_port_code)";
				// Both parts of the key can be edited. The row is located by the loaded
				// company_code and port_code values.
				updCmd.Connection = PortSqlMethod.sqlRefTable.GetConnection;
				updCmd.Parameters.Add(new SqlParameter("@company_code", SqlDbType.NVarChar, 2, "company_code"));
				updCmd.Parameters.Add(new SqlParameter("@port_code", SqlDbType.NVarChar, 5, "port_code"));
				updCmd.Parameters.Add(new SqlParameter("@port_name", SqlDbType.NVarChar, 30, "port_name"));
				updCmd.Parameters.Add(new SqlParameter("@entry_id", SqlDbType.NVarChar, 10, "entry_id"));
				updCmd.Parameters.Add(new SqlParameter("@date_add", SqlDbType.DateTime, 4, "date_add"));
				updCmd.Parameters.Add(new SqlParameter("@date_update", SqlDbType.DateTime, 4, "date_update"));
				// These parameters read DataRowVersion.Original, so the WHERE clause sees the
				// values as loaded rather than as edited.
				updCmd.Parameters.Add(new SqlParameter("@Original_company_code", SqlDbType.NVarChar, 2, ParameterDirection.Input, false, 0, 0, "company_code", DataRowVersion.Original, null));
				updCmd.Parameters.Add(new SqlParameter("@Original_port_code", SqlDbType.NVarChar, 5, ParameterDirection.Input, false, 0, 0, "port_code", DataRowVersion.Original, null));
				// 
				// delCmd
				// 
				delCmd.CommandText = "DELETE FROM REF_PORT_CODE WHERE (company_code = @Original_company_code) AND (por" +
					"t_code = @Original_port_code)";
				// The delete needs both original key values. A Deleted row supplies only its
				// Original version.
				delCmd.Connection = PortSqlMethod.sqlRefTable.GetConnection;
				delCmd.Parameters.Add(new SqlParameter("@Original_company_code", SqlDbType.NVarChar, 2, ParameterDirection.Input, false, 0, 0, "company_code", DataRowVersion.Original, null));
				delCmd.Parameters.Add(new SqlParameter("@Original_port_code", SqlDbType.NVarChar, 5, ParameterDirection.Input, false, 0, 0, "port_code", DataRowVersion.Original, null));
			}
			catch (Exception e)
			{
				// Errors during setup leave adPortCode in whatever state it had reached.
				errMsg = e.Source + "\n" + e.Message;
			}
		}

		/// <summary>
		/// Prepares adCountry for COUNTRY, whose rows are keyed on Code alone, with no company_code
		/// column. Column names keep their mixed case, Description, Code and Date_Update, and the
		/// mapping and parameters must use the same spelling.
		/// </summary>
		public void SetCountryAd()
		{
			try
			{
				// The adapter is created new on every call.
				adCountry = new SqlDataAdapter(); 
				SqlCommand insCmd = new SqlCommand() ;
				SqlCommand updCmd = new SqlCommand();
				SqlCommand delCmd = new SqlCommand();
				adCountry.DeleteCommand = delCmd;
				adCountry.InsertCommand = insCmd;
				adCountry.UpdateCommand = updCmd;

				//declare ad mappings
				adCountry.TableMappings.AddRange(new DataTableMapping[] {
																			new DataTableMapping("Table", "COUNTRY",
																			new DataColumnMapping[] {
																										new DataColumnMapping("Description", "Description"),
																										new DataColumnMapping("Code", "Code"),
																										new DataColumnMapping("date_add", "date_add"),
																										new DataColumnMapping("Date_Update", "Date_Update"),
																										new DataColumnMapping("entry_id", "entry_id")})});
			
				// 
				// insCmd
				// 
				insCmd.CommandText = "INSERT INTO COUNTRY(Description, Code, date_add, Date_Update, entry_id) VALUES (@D" +
					"escription, @Code, @date_add, @Date_Update, @entry_id)";
				// The insert writes five columns. The Date_Update parameter name matches the
				// capitalised source column name.
				insCmd.Connection = PortSqlMethod.sqlRefTable.GetConnection;
				insCmd.Parameters.Add(new SqlParameter("@Description", SqlDbType.NVarChar, 50, "Description"));
				insCmd.Parameters.Add(new SqlParameter("@Code", SqlDbType.NVarChar, 2, "Code"));
				insCmd.Parameters.Add(new SqlParameter("@date_add", SqlDbType.DateTime, 8, "date_add"));
				insCmd.Parameters.Add(new SqlParameter("@Date_Update", SqlDbType.DateTime, 8, "Date_Update"));
				insCmd.Parameters.Add(new SqlParameter("@entry_id", SqlDbType.NVarChar, 10, "entry_id"));
				// 
				// updCmd
				// 
				updCmd.CommandText = "UPDATE COUNTRY SET Description = @Description, Code = @Code, date_add = @date_ad" +
					"d, Date_Update = @Date_Update, entry_id = @entry_id WHERE (Code = @Original_Code) ";
				// The WHERE clause uses only the original Code, so a change to Code is written and
				// the row is found by its loaded value.
				updCmd.Connection = PortSqlMethod.sqlRefTable.GetConnection;
				updCmd.Parameters.Add(new SqlParameter("@Description", SqlDbType.NVarChar, 50, "Description"));
				updCmd.Parameters.Add(new SqlParameter("@Code", SqlDbType.NVarChar, 2, "Code"));
				updCmd.Parameters.Add(new SqlParameter("@date_add", SqlDbType.DateTime, 8, "date_add"));
				updCmd.Parameters.Add(new SqlParameter("@Date_Update", SqlDbType.DateTime, 8, "Date_Update"));
				updCmd.Parameters.Add(new SqlParameter("@entry_id", SqlDbType.NVarChar, 10, "entry_id"));
				// This is the only Original-version parameter, reading the loaded two-character
				// Code.
				updCmd.Parameters.Add(new SqlParameter("@Original_Code", SqlDbType.NVarChar, 2, ParameterDirection.Input, false, 0, 0, "Code", DataRowVersion.Original, null));
				// 
				// delCmd
				// 
				delCmd.CommandText = "DELETE FROM COUNTRY WHERE (Code = @Original_Code)";
				// The delete matches one original Code, so it removes that country row from the
				// table.
				delCmd.Connection = PortSqlMethod.sqlRefTable.GetConnection;
				delCmd.Parameters.Add(new SqlParameter("@Original_Code", SqlDbType.NVarChar, 2, ParameterDirection.Input, false, 0, 0, "Code", DataRowVersion.Original, null));
			}
			catch (Exception e)
			{
				// The exception text is stored without being rethrown.
				errMsg = e.Source + "\n" + e.Message;
			}
		}

		/// <summary>
		/// Prepares adShipType for REF_SHIP_TYPE_CODE, keyed on company_code plus ship_type_code,
		/// both 2 characters long. The description is limited to 15 characters.
		/// </summary>
		public void SetShipTypeAd()
		{
			try
			{
				// A new adapter replaces any earlier one.
				adShipType = new SqlDataAdapter(); 
				SqlCommand insCmd = new SqlCommand() ;
				SqlCommand updCmd = new SqlCommand();
				SqlCommand delCmd = new SqlCommand();
				adShipType.DeleteCommand = delCmd;
				adShipType.InsertCommand = insCmd;
				adShipType.UpdateCommand = updCmd;

				//declare ad mappings
				adShipType.TableMappings.AddRange(new DataTableMapping[] {
																			 new DataTableMapping("Table", "REF_SHIP_TYPE_CODE",
																			 new DataColumnMapping[] {
																										 new DataColumnMapping("company_code", "company_code"),
																										 new DataColumnMapping("ship_type_code", "ship_type_code"),
																										 new DataColumnMapping("ship_type_desc", "ship_type_desc"),
																										 new DataColumnMapping("entry_id", "entry_id"),
																										 new DataColumnMapping("date_add", "date_add"),
																										 new DataColumnMapping("date_update", "date_update")})});
			
				// 
				// insCmd
				// 
				insCmd.CommandText = "INSERT INTO REF_SHIP_TYPE_CODE(company_code, ship_type_code, ship_type_desc, entry_" +
					"id, date_add, date_update) VALUES (@company_code, @ship_type_code, @ship_type_desc, @entry_id," +
					" @date_add, @date_update)";
				// The insert binds six parameters, one to each mapped column.
				insCmd.Connection = PortSqlMethod.sqlRefTable.GetConnection;
				insCmd.Parameters.Add(new SqlParameter("@company_code", SqlDbType.NVarChar, 2, "company_code"));
				insCmd.Parameters.Add(new SqlParameter("@ship_type_code", SqlDbType.NVarChar, 2, "ship_type_code"));
				insCmd.Parameters.Add(new SqlParameter("@ship_type_desc", SqlDbType.NVarChar, 15, "ship_type_desc"));
				insCmd.Parameters.Add(new SqlParameter("@entry_id", SqlDbType.NVarChar, 10, "entry_id"));
				insCmd.Parameters.Add(new SqlParameter("@date_add", SqlDbType.DateTime, 4, "date_add"));
				insCmd.Parameters.Add(new SqlParameter("@date_update", SqlDbType.DateTime, 4, "date_update"));
				// 
				// updCmd
				// 
				updCmd.CommandText = "UPDATE REF_SHIP_TYPE_CODE SET company_code = @company_code, ship_type_code = @sh" +
					"ip_type_code, ship_type_desc = @ship_type_desc, entry_id = @entry_id, date_add = @date_add," +
					" date_update = @date_update WHERE (company_code = @Original_company_code) AND (s" +
					"hip_type_code = @Original_ship_type_code)";
				// The update writes every column and finds the row by its original company_code
				// and ship_type_code.
				updCmd.Connection = PortSqlMethod.sqlRefTable.GetConnection;
				updCmd.Parameters.Add(new SqlParameter("@company_code", SqlDbType.NVarChar, 2, "company_code"));
				updCmd.Parameters.Add(new SqlParameter("@ship_type_code", SqlDbType.NVarChar, 2, "ship_type_code"));
				updCmd.Parameters.Add(new SqlParameter("@ship_type_desc", SqlDbType.NVarChar, 15, "ship_type_desc"));
				updCmd.Parameters.Add(new SqlParameter("@entry_id", SqlDbType.NVarChar, 10, "entry_id"));
				updCmd.Parameters.Add(new SqlParameter("@date_add", SqlDbType.DateTime, 4, "date_add"));
				updCmd.Parameters.Add(new SqlParameter("@date_update", SqlDbType.DateTime, 4, "date_update"));
				// Original-version values make a key edit possible. For example, a ship type
				// changed from "BC" to "BK" is matched as "BC".
				updCmd.Parameters.Add(new SqlParameter("@Original_company_code", SqlDbType.NVarChar, 2, ParameterDirection.Input, false, 0, 0, "company_code", DataRowVersion.Original, null));
				updCmd.Parameters.Add(new SqlParameter("@Original_ship_type_code", SqlDbType.NVarChar, 2, ParameterDirection.Input, false, 0, 0, "ship_type_code", DataRowVersion.Original, null));
				// 
				// delCmd
				// 
				delCmd.CommandText = "DELETE FROM REF_SHIP_TYPE_CODE WHERE (company_code = @Original_company_code) AN" +
					"D (ship_type_code = @Original_ship_type_code)";
				// The delete uses both original key values.
				delCmd.Connection = PortSqlMethod.sqlRefTable.GetConnection;
				delCmd.Parameters.Add(new SqlParameter("@Original_company_code", SqlDbType.NVarChar, 2, ParameterDirection.Input, false, 0, 0, "company_code", DataRowVersion.Original, null));
				delCmd.Parameters.Add(new SqlParameter("@Original_ship_type_code", SqlDbType.NVarChar, 2, ParameterDirection.Input, false, 0, 0, "ship_type_code", DataRowVersion.Original, null));
			}
			catch (Exception e)
			{
				// Setup failures are reported only through errMsg.
				errMsg = e.Source + "\n" + e.Message;
			}
		}

		/// <summary>
		/// Prepares adShipSubType for REF_SHIP_SUB_TYPE_CODE, keyed on company_code plus
		/// ship_sub_type_code. The layout matches the ship-type adapter except that the description
		/// allows 30 characters.
		/// </summary>
		public void SetShipSubTypeAd()
		{
			try
			{
				// The adapter is created new on every call.
				adShipSubType = new SqlDataAdapter(); 
				SqlCommand insCmd = new SqlCommand() ;
				SqlCommand updCmd = new SqlCommand();
				SqlCommand delCmd = new SqlCommand();
				adShipSubType.DeleteCommand = delCmd;
				adShipSubType.InsertCommand = insCmd;
				adShipSubType.UpdateCommand = updCmd;

				//declare ad mappings
				adShipSubType.TableMappings.AddRange(new DataTableMapping[] {
																				new DataTableMapping("Table", "REF_SHIP_SUB_TYPE_CODE",
																				new DataColumnMapping[] {
																											new DataColumnMapping("company_code", "company_code"),
																											new DataColumnMapping("ship_sub_type_code", "ship_sub_type_code"),
																											new DataColumnMapping("ship_sub_type_desc", "ship_sub_type_desc"),
																											new DataColumnMapping("entry_id", "entry_id"),
																											new DataColumnMapping("date_add", "date_add"),
																											new DataColumnMapping("date_update", "date_update")})});
			
				// 
				// insCmd
				// 
				insCmd.CommandText = "INSERT INTO REF_SHIP_SUB_TYPE_CODE(company_code, ship_sub_type_code, ship_sub_type_de" +
					"sc, entry_id, date_add, date_update) VALUES (@company_code, @ship_sub_type_code, @ship_sub_ty" +
					"pe_desc, @entry_id, @date_add, @date_update)";
				// The insert writes the six mapped columns from each Added row.
				insCmd.Connection = PortSqlMethod.sqlRefTable.GetConnection;
				insCmd.Parameters.Add(new SqlParameter("@company_code", SqlDbType.NVarChar, 2, "company_code"));
				insCmd.Parameters.Add(new SqlParameter("@ship_sub_type_code", SqlDbType.NVarChar, 2, "ship_sub_type_code"));
				insCmd.Parameters.Add(new SqlParameter("@ship_sub_type_desc", SqlDbType.NVarChar, 30, "ship_sub_type_desc"));
				insCmd.Parameters.Add(new SqlParameter("@entry_id", SqlDbType.NVarChar, 10, "entry_id"));
				insCmd.Parameters.Add(new SqlParameter("@date_add", SqlDbType.DateTime, 4, "date_add"));
				insCmd.Parameters.Add(new SqlParameter("@date_update", SqlDbType.DateTime, 4, "date_update"));
				// 
				// updCmd
				// 
				updCmd.CommandText = "UPDATE REF_SHIP_SUB_TYPE_CODE SET company_code = @company_code, ship_sub_type_c" +
					"ode = @ship_sub_type_code, ship_sub_type_desc = @ship_sub_type_desc, entry_id = @entry_id" +
					", date_add = @date_add, date_update = @date_update WHERE (company_code = @Origina" +
					"l_company_code) AND (ship_sub_type_code = @Original_ship_sub_type_code) ";
				// The WHERE clause uses the original company_code and ship_sub_type_code, so
				// either can be edited in the DataSet and still be written back.
				updCmd.Connection = PortSqlMethod.sqlRefTable.GetConnection;
				updCmd.Parameters.Add(new SqlParameter("@company_code", SqlDbType.NVarChar, 2, "company_code"));
				updCmd.Parameters.Add(new SqlParameter("@ship_sub_type_code", SqlDbType.NVarChar, 2, "ship_sub_type_code"));
				updCmd.Parameters.Add(new SqlParameter("@ship_sub_type_desc", SqlDbType.NVarChar, 30, "ship_sub_type_desc"));
				updCmd.Parameters.Add(new SqlParameter("@entry_id", SqlDbType.NVarChar, 10, "entry_id"));
				updCmd.Parameters.Add(new SqlParameter("@date_add", SqlDbType.DateTime, 4, "date_add"));
				updCmd.Parameters.Add(new SqlParameter("@date_update", SqlDbType.DateTime, 4, "date_update"));
				// Both key parameters read DataRowVersion.Original.
				updCmd.Parameters.Add(new SqlParameter("@Original_company_code", SqlDbType.NVarChar, 2, ParameterDirection.Input, false, 0, 0, "company_code", DataRowVersion.Original, null));
				updCmd.Parameters.Add(new SqlParameter("@Original_ship_sub_type_code", SqlDbType.NVarChar, 2, ParameterDirection.Input, false, 0, 0, "ship_sub_type_code", DataRowVersion.Original, null));
				// 
				// delCmd
				// 
				delCmd.CommandText = "DELETE FROM REF_SHIP_SUB_TYPE_CODE WHERE (company_code = @Original_company_code" +
					") AND (ship_sub_type_code = @Original_ship_sub_type_code)";
				// The delete locates the row by the same two original values.
				delCmd.Connection = PortSqlMethod.sqlRefTable.GetConnection;
				delCmd.Parameters.Add(new SqlParameter("@Original_company_code", SqlDbType.NVarChar, 2, ParameterDirection.Input, false, 0, 0, "company_code", DataRowVersion.Original, null));
				delCmd.Parameters.Add(new SqlParameter("@Original_ship_sub_type_code", SqlDbType.NVarChar, 2, ParameterDirection.Input, false, 0, 0, "ship_sub_type_code", DataRowVersion.Original, null));
			}
			catch (Exception e)
			{
				// The exception text is stored in errMsg.
				errMsg = e.Source + "\n" + e.Message;
			}
		}

		/// <summary>
		/// Prepares adCCL for REF_CCLCODE_TABLE, keyed on ccl_code, ccl_ind and company_code. The
		/// one-character ccl_ind is part of the key, so the same ccl_code can exist once for each
		/// indicator value.
		/// </summary>
		public void SetCCLAd()
		{
			try
			{
				// The adapter is created new on every call.
				adCCL = new SqlDataAdapter(); 
				SqlCommand insCmd = new SqlCommand() ;
				SqlCommand updCmd = new SqlCommand();
				SqlCommand delCmd = new SqlCommand();
				adCCL.DeleteCommand = delCmd;
				adCCL.InsertCommand = insCmd;
				adCCL.UpdateCommand = updCmd;

				//declare ad mappings
				adCCL.TableMappings.AddRange(new DataTableMapping[] {
																		new DataTableMapping("Table", "REF_CCLCODE_TABLE",
																		new DataColumnMapping[] {
																									new DataColumnMapping("company_code", "company_code"),
																									new DataColumnMapping("ccl_code", "ccl_code"),
																									new DataColumnMapping("ccl_ind", "ccl_ind"),
																									new DataColumnMapping("ccl_desc", "ccl_desc"),
																									new DataColumnMapping("entry_id", "entry_id"),
																									new DataColumnMapping("date_add", "date_add"),
																									new DataColumnMapping("date_update", "date_update")})});
			
				// 
				// insCmd
				// 
				insCmd.CommandText = "INSERT INTO REF_CCLCODE_TABLE(company_code, ccl_code, ccl_ind, ccl_desc, entry_id," +
					" date_add, date_update) VALUES (@company_code, @ccl_code, @ccl_ind, @ccl_desc, @entry_id, @d" +
					"ate_add, @date_update)";
				// The insert writes the seven mapped columns.
				insCmd.Connection = PortSqlMethod.sqlRefTable.GetConnection;
				insCmd.Parameters.Add(new SqlParameter("@company_code", SqlDbType.NVarChar, 2, "company_code"));
				insCmd.Parameters.Add(new SqlParameter("@ccl_code", SqlDbType.NVarChar, 3, "ccl_code"));
				insCmd.Parameters.Add(new SqlParameter("@ccl_ind", SqlDbType.NVarChar, 1, "ccl_ind"));
				insCmd.Parameters.Add(new SqlParameter("@ccl_desc", SqlDbType.NVarChar, 30, "ccl_desc"));
				insCmd.Parameters.Add(new SqlParameter("@entry_id", SqlDbType.NVarChar, 10, "entry_id"));
				insCmd.Parameters.Add(new SqlParameter("@date_add", SqlDbType.DateTime, 8, "date_add"));
				insCmd.Parameters.Add(new SqlParameter("@date_update", SqlDbType.DateTime, 8, "date_update"));
				// 
				// updCmd
				// 
				updCmd.CommandText = "UPDATE REF_CCLCODE_TABLE SET company_code = @company_code, ccl_code = @ccl_code" +
					", ccl_ind = @ccl_ind, ccl_desc = @ccl_desc, entry_id = @entry_id, date_add = @date_add, date_upda" +
					"te = @date_update WHERE (ccl_code = @Original_ccl_code) AND (ccl_ind = @Original_ccl_ind" +
					") AND (company_code = @Original_company_code)";
				// All three key columns can be rewritten. The row is matched on the original
				// ccl_code, ccl_ind and company_code.
				updCmd.Connection = PortSqlMethod.sqlRefTable.GetConnection;
				updCmd.Parameters.Add(new SqlParameter("@company_code", SqlDbType.NVarChar, 2, "company_code"));
				updCmd.Parameters.Add(new SqlParameter("@ccl_code", SqlDbType.NVarChar, 3, "ccl_code"));
				updCmd.Parameters.Add(new SqlParameter("@ccl_ind", SqlDbType.NVarChar, 1, "ccl_ind"));
				updCmd.Parameters.Add(new SqlParameter("@ccl_desc", SqlDbType.NVarChar, 30, "ccl_desc"));
				updCmd.Parameters.Add(new SqlParameter("@entry_id", SqlDbType.NVarChar, 10, "entry_id"));
				updCmd.Parameters.Add(new SqlParameter("@date_add", SqlDbType.DateTime, 8, "date_add"));
				updCmd.Parameters.Add(new SqlParameter("@date_update", SqlDbType.DateTime, 8, "date_update"));
				// The three Original-version parameters correspond to the three key conditions in
				// the WHERE clause.
				updCmd.Parameters.Add(new SqlParameter("@Original_ccl_code", SqlDbType.NVarChar, 3, ParameterDirection.Input, false, 0, 0, "ccl_code", DataRowVersion.Original, null));
				updCmd.Parameters.Add(new SqlParameter("@Original_ccl_ind", SqlDbType.NVarChar, 1, ParameterDirection.Input, false, 0, 0, "ccl_ind", DataRowVersion.Original, null));
				updCmd.Parameters.Add(new SqlParameter("@Original_company_code", SqlDbType.NVarChar, 2, ParameterDirection.Input, false, 0, 0, "company_code", DataRowVersion.Original, null));
				// 
				// delCmd
				// 
				delCmd.CommandText = "DELETE FROM REF_CCLCODE_TABLE WHERE (ccl_code = @Original_ccl_code) AND (ccl_ind" +
					" = @Original_ccl_ind) AND (company_code = @Original_company_code)and (ccl_ind = @Original_ccl_ind)";
				// The delete reads the same three original key values as the update. A parameter
				// named more than once in the text is supplied once.
				delCmd.Connection = PortSqlMethod.sqlRefTable.GetConnection;
				delCmd.Parameters.Add(new SqlParameter("@Original_ccl_code", SqlDbType.NVarChar, 3, ParameterDirection.Input, false, 0, 0, "ccl_code", DataRowVersion.Original, null));
				delCmd.Parameters.Add(new SqlParameter("@Original_ccl_ind", SqlDbType.NVarChar, 1, ParameterDirection.Input, false, 0, 0, "ccl_ind", DataRowVersion.Original, null));
				delCmd.Parameters.Add(new SqlParameter("@Original_company_code", SqlDbType.NVarChar, 2, ParameterDirection.Input, false, 0, 0, "company_code", DataRowVersion.Original, null));
			}
			catch (Exception e)
			{
				// The exception text is stored and not rethrown.
				errMsg = e.Source + "\n" + e.Message;
			}

		}

		/// <summary>
		/// Prepares adCustom for CustomsStation, keyed on Code plus company_code. Every text column
		/// here is sent as non-Unicode VarChar.
		/// </summary>
		public void SetCustomAd()
		{
			try
			{
				// The adapter is created new on every call.
				adCustom = new SqlDataAdapter(); 
				SqlCommand insCmd = new SqlCommand() ;
				SqlCommand updCmd = new SqlCommand();
				SqlCommand delCmd = new SqlCommand();
				adCustom.DeleteCommand = delCmd;
				adCustom.InsertCommand = insCmd;
				adCustom.UpdateCommand = updCmd;

				//declare ad mappings
				adCustom.TableMappings.AddRange(new DataTableMapping[] {
																			new DataTableMapping("Table", "CustomsStation",
																			new DataColumnMapping[] {
																										new DataColumnMapping("company_code", "company_code"),
																										new DataColumnMapping("Code", "Code"),
																										new DataColumnMapping("Descr", "Descr"),
																										new DataColumnMapping("entry_id", "entry_id"),
																										new DataColumnMapping("date_add", "date_add"),
																										new DataColumnMapping("date_update", "date_update")})});
			
				// 
				// insCmd
				// 
				insCmd.CommandText = "INSERT INTO CustomsStation(company_code, Code, Descr, entry_id, date_add, date_u" +
					"pdate) VALUES (@company_code, @Code, @Descr, @entry_id, @date_add, @date_update)";
				// The insert uses VarChar parameters, so text is sent as non-Unicode strings.
				insCmd.Connection = PortSqlMethod.sqlRefTable.GetConnection;
				insCmd.Parameters.Add(new SqlParameter("@company_code", SqlDbType.VarChar, 2, "company_code"));
				insCmd.Parameters.Add(new SqlParameter("@Code", SqlDbType.VarChar, 3, "Code"));
				insCmd.Parameters.Add(new SqlParameter("@Descr", SqlDbType.VarChar, 35, "Descr"));
				insCmd.Parameters.Add(new SqlParameter("@entry_id", SqlDbType.VarChar, 10, "entry_id"));
				insCmd.Parameters.Add(new SqlParameter("@date_add", SqlDbType.DateTime, 8, "date_add"));
				insCmd.Parameters.Add(new SqlParameter("@date_update", SqlDbType.DateTime, 8, "date_update"));
				// 
				// updCmd
				// 
				updCmd.CommandText = "UPDATE CustomsStation SET company_code = @company_code, Code = @Code, Descr = @" +
					"Descr, entry_id = @entry_id, date_add = @date_add, date_update = @date_update WHERE (Code = @Ori" +
					"ginal_Code)  AND (company_code = @Original_company_code)";
				// The WHERE clause matches the original Code and company_code. Both keys may be
				// edited.
				updCmd.Connection = PortSqlMethod.sqlRefTable.GetConnection;
				updCmd.Parameters.Add(new SqlParameter("@company_code", SqlDbType.VarChar, 2, "company_code"));
				updCmd.Parameters.Add(new SqlParameter("@Code", SqlDbType.VarChar, 3, "Code"));
				updCmd.Parameters.Add(new SqlParameter("@Descr", SqlDbType.VarChar, 35, "Descr"));
				updCmd.Parameters.Add(new SqlParameter("@entry_id", SqlDbType.VarChar, 10, "entry_id"));
				updCmd.Parameters.Add(new SqlParameter("@date_add", SqlDbType.DateTime, 8, "date_add"));
				updCmd.Parameters.Add(new SqlParameter("@date_update", SqlDbType.DateTime, 8, "date_update"));
				// Original-version parameters keep the loaded key values for matching.
				updCmd.Parameters.Add(new SqlParameter("@Original_Code", SqlDbType.VarChar, 3, ParameterDirection.Input, false, 0, 0, "Code", DataRowVersion.Original, null));
				updCmd.Parameters.Add(new SqlParameter("@Original_company_code", SqlDbType.VarChar, 2, ParameterDirection.Input, false, 0, 0, "company_code", DataRowVersion.Original, null));
				// 
				// delCmd
				// 
				delCmd.CommandText = "DELETE FROM CustomsStation WHERE (Code = @Original_Code) AND (company_code = @O" +
					"riginal_company_code) ";
				// The delete matches the same two original values.
				delCmd.Connection = PortSqlMethod.sqlRefTable.GetConnection;
				delCmd.Parameters.Add(new SqlParameter("@Original_Code", SqlDbType.VarChar, 3, ParameterDirection.Input, false, 0, 0, "Code", DataRowVersion.Original, null));
				delCmd.Parameters.Add(new SqlParameter("@Original_company_code", SqlDbType.VarChar, 2, ParameterDirection.Input, false, 0, 0, "company_code", DataRowVersion.Original, null));
			}
			catch (Exception e)
			{
				// The exception text is stored without being rethrown.
				errMsg = e.Source + "\n" + e.Message;
			}
		}

		/// <summary>
		/// Prepares adMea for Measurement. Its update and delete match rows on Code alone, even
		/// though company_code is written as a column.
		/// </summary>
		public void SetMeaAd()
		{
			try
			{
				// The adapter is created new on every call.
				adMea = new SqlDataAdapter(); 
				SqlCommand insCmd = new SqlCommand() ;
				SqlCommand updCmd = new SqlCommand();
				SqlCommand delCmd = new SqlCommand();
				adMea.DeleteCommand = delCmd;
				adMea.InsertCommand = insCmd;
				adMea.UpdateCommand = updCmd;

				//declare ad mappings
				adMea.TableMappings.AddRange(new DataTableMapping[] {
																		new DataTableMapping("Table", "Measurement",
																		new DataColumnMapping[] {
																									new DataColumnMapping("company_code", "company_code"),
																									new DataColumnMapping("Code", "Code"),
																									new DataColumnMapping("Descr", "Descr"),
																									new DataColumnMapping("date_add", "date_add"),
																									new DataColumnMapping("date_update", "date_update"),
																									new DataColumnMapping("entry_id", "entry_id")})});
			
				// 
				// insCmd
				// 
				insCmd.CommandText = "INSERT INTO Measurement(company_code, Code, Descr, date_add, date_update, entry_id" +
					") VALUES (@company_code, @Code, @Descr, @date_add, @date_update, @entry_id)";
				// The insert writes six VarChar and DateTime columns. entry_id is listed last,
				// matching the column order in the SQL.
				insCmd.Connection = PortSqlMethod.sqlRefTable.GetConnection;
				insCmd.Parameters.Add(new SqlParameter("@company_code", SqlDbType.VarChar, 2, "company_code"));
				insCmd.Parameters.Add(new SqlParameter("@Code", SqlDbType.VarChar, 3, "Code"));
				insCmd.Parameters.Add(new SqlParameter("@Descr", SqlDbType.VarChar, 50, "Descr"));
				insCmd.Parameters.Add(new SqlParameter("@date_add", SqlDbType.DateTime, 8, "date_add"));
				insCmd.Parameters.Add(new SqlParameter("@date_update", SqlDbType.DateTime, 8, "date_update"));
				insCmd.Parameters.Add(new SqlParameter("@entry_id", SqlDbType.VarChar, 10, "entry_id"));
				// 
				// updCmd
				// 
				updCmd.CommandText = "UPDATE Measurement SET company_code = @company_code, Code = @Code, Descr = @Des" +
					"cr, date_add = @date_add, date_update = @date_update, entry_id = @entry_id WHERE (Code" +
					" = @Original_Code)";
				// Only the original Code appears in the WHERE clause, so any database row with
				// that Code is updated whatever its company_code.
				updCmd.Connection = PortSqlMethod.sqlRefTable.GetConnection;
				updCmd.Parameters.Add(new SqlParameter("@company_code", SqlDbType.VarChar, 2, "company_code"));
				updCmd.Parameters.Add(new SqlParameter("@Code", SqlDbType.VarChar, 3, "Code"));
				updCmd.Parameters.Add(new SqlParameter("@Descr", SqlDbType.VarChar, 50, "Descr"));
				updCmd.Parameters.Add(new SqlParameter("@date_add", SqlDbType.DateTime, 8, "date_add"));
				updCmd.Parameters.Add(new SqlParameter("@date_update", SqlDbType.DateTime, 8, "date_update"));
				updCmd.Parameters.Add(new SqlParameter("@entry_id", SqlDbType.VarChar, 10, "entry_id"));
				// This is the only Original-version parameter for the update.
				updCmd.Parameters.Add(new SqlParameter("@Original_Code", SqlDbType.VarChar, 3, ParameterDirection.Input, false, 0, 0, "Code", DataRowVersion.Original, null));
				// 
				// delCmd
				// 
				delCmd.CommandText = "DELETE FROM Measurement WHERE (Code = @Original_Code) ";
				// The delete removes every database row whose Code equals the original value.
				delCmd.Connection = PortSqlMethod.sqlRefTable.GetConnection;
				delCmd.Parameters.Add(new SqlParameter("@Original_Code", SqlDbType.VarChar, 3, ParameterDirection.Input, false, 0, 0, "Code", DataRowVersion.Original, null));
			}
			catch (Exception e)
			{
				// The failure is stored in errMsg.
				errMsg = e.Source + "\n" + e.Message;
			}
		}

		/// <summary>
		/// Prepares adShipClass for REF_SHIP_CLASS_CODE, keyed on company_code plus
		/// ship_class_code. It follows the same pattern as the ship-type adapter, with a
		/// 30-character description.
		/// </summary>
		public void SetShipClassAd()
		{
			try
			{
				// The adapter is created new on every call.
				adShipClass = new SqlDataAdapter(); 
				SqlCommand insCmd = new SqlCommand() ;
				SqlCommand updCmd = new SqlCommand();
				SqlCommand delCmd = new SqlCommand();
				adShipClass.DeleteCommand = delCmd;
				adShipClass.InsertCommand = insCmd;
				adShipClass.UpdateCommand = updCmd;

				//declare ad mappings
				adShipClass.TableMappings.AddRange(new DataTableMapping[] {
																			  new DataTableMapping("Table", "REF_SHIP_CLASS_CODE",
																			  new DataColumnMapping[] {
																										  new DataColumnMapping("company_code", "company_code"),
																										  new DataColumnMapping("ship_class_code", "ship_class_code"),
																										  new DataColumnMapping("ship_class_desc", "ship_class_desc"),
																										  new DataColumnMapping("entry_id", "entry_id"),
																										  new DataColumnMapping("date_add", "date_add"),
																										  new DataColumnMapping("date_update", "date_update")})});
			
				// 
				// insCmd
				// 
				insCmd.CommandText = "INSERT INTO REF_SHIP_CLASS_CODE(company_code, ship_class_code, ship_class_desc, entry_id, date_add, date_update)" +
					" VALUES (@company_code, @ship_class_code, @ship_class_desc, @entry_id, @date_add, @date_update)";
				// The insert writes the six mapped columns from each Added row.
				insCmd.Connection = PortSqlMethod.sqlRefTable.GetConnection;
				insCmd.Parameters.Add(new SqlParameter("@company_code", SqlDbType.NVarChar, 2, "company_code"));
				insCmd.Parameters.Add(new SqlParameter("@ship_class_code", SqlDbType.NVarChar, 2, "ship_class_code"));
				insCmd.Parameters.Add(new SqlParameter("@ship_class_desc", SqlDbType.NVarChar, 30, "ship_class_desc"));
				insCmd.Parameters.Add(new SqlParameter("@entry_id", SqlDbType.NVarChar, 10, "entry_id"));
				insCmd.Parameters.Add(new SqlParameter("@date_add", SqlDbType.DateTime, 4, "date_add"));
				insCmd.Parameters.Add(new SqlParameter("@date_update", SqlDbType.DateTime, 4, "date_update"));
				// 
				// updCmd
				// 
				updCmd.CommandText = "UPDATE REF_SHIP_CLASS_CODE SET company_code = @company_code, ship_class_code = @ship_class_code, ship_class_desc = @ship_class_desc, " +
					"entry_id = @entry_id, date_add = @date_add, date_update = @date_update " +
					"WHERE (company_code = @Original_company_code) AND (ship_class_code = @Original_ship_class_code)";
				// The update rewrites every column and finds the row through the original
				// company_code and ship_class_code.
				updCmd.Connection = PortSqlMethod.sqlRefTable.GetConnection;
				updCmd.Parameters.Add(new SqlParameter("@company_code", SqlDbType.NVarChar, 2, "company_code"));
				updCmd.Parameters.Add(new SqlParameter("@ship_class_code", SqlDbType.NVarChar, 2, "ship_class_code"));
				updCmd.Parameters.Add(new SqlParameter("@ship_class_desc", SqlDbType.NVarChar, 30, "ship_class_desc"));
				updCmd.Parameters.Add(new SqlParameter("@entry_id", SqlDbType.NVarChar, 10, "entry_id"));
				updCmd.Parameters.Add(new SqlParameter("@date_add", SqlDbType.DateTime, 4, "date_add"));
				updCmd.Parameters.Add(new SqlParameter("@date_update", SqlDbType.DateTime, 4, "date_update"));
				// Original-version values let an edited key still match the stored row.
				updCmd.Parameters.Add(new SqlParameter("@Original_company_code", SqlDbType.NVarChar, 2, ParameterDirection.Input, false, 0, 0, "company_code", DataRowVersion.Original, null));
				updCmd.Parameters.Add(new SqlParameter("@Original_ship_class_code", SqlDbType.NVarChar, 2, ParameterDirection.Input, false, 0, 0, "ship_class_code", DataRowVersion.Original, null));
				// 
				// delCmd
				// 
				delCmd.CommandText = "DELETE FROM REF_SHIP_CLASS_CODE WHERE (company_code = @Original_company_code) A" +
					"ND (ship_class_code = @Original_ship_class_code)";
				// The delete uses both original key values from the Deleted row.
				delCmd.Connection = PortSqlMethod.sqlRefTable.GetConnection;
				delCmd.Parameters.Add(new SqlParameter("@Original_company_code", SqlDbType.NVarChar, 2, ParameterDirection.Input, false, 0, 0, "company_code", DataRowVersion.Original, null));
				delCmd.Parameters.Add(new SqlParameter("@Original_ship_class_code", SqlDbType.NVarChar, 2, ParameterDirection.Input, false, 0, 0, "ship_class_code", DataRowVersion.Original, null));
			}
			catch (Exception e)
			{
				// Source and message are joined with a newline and stored. The caller must check
				// errMsg to learn that setup failed.
				errMsg = e.Source + "\n" + e.Message;
			}
		}
	}
}
