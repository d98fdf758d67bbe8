/*
 * Builds three SqlDataAdapter instances that write a cargo-shift application to the database. One
 * adapter handles the header table, one its item rows and one its machine rows, and all three are
 * tied together by the own_refNo column. Each adapter gets hand-written INSERT, UPDATE and DELETE
 * statements whose parameters read values out of DataRow columns by name. A later call to the
 * adapter's Update turns added, modified and deleted rows into these statements. The adapters are
 * kept in fields of the partial class, so SetShiftCargoAd must run before any code that uses them.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Data.OleDb;

namespace ra.port.eGatewayLib
{
	public partial class eGatewayAdapter
	{

		/// <summary>
		/// Each call creates new adapter objects and overwrites the three fields, so settings or
		/// event handlers attached to the previous instances do not carry over to the new ones.
		/// </summary>
		public void SetShiftCargoAd()
		{
			// The three adapters are created up front because every section below sets properties
			// on them: the header adapter writes apply_shift_cargo_hdr, the item adapter
			// apply_shift_cargo_itm and the machine adapter apply_shift_cargo_machine.
			this.adShiftCargoHdr = new SqlDataAdapter();
			this.adShiftCargoItm = new SqlDataAdapter();
            this.adShiftCargoMachine = new System.Data.SqlClient.SqlDataAdapter();
			// 
			// adShiftCargoHdr
			// 
			this.adShiftCargoHdr.DeleteCommand = new System.Data.SqlClient.SqlCommand();
			this.adShiftCargoHdr.InsertCommand = new System.Data.SqlClient.SqlCommand();
			// The mapping ties the adapter's default source table name "Table" to the DataSet
			// table apply_shift_cargo_hdr, so Fill or Update on a DataSet through this adapter
			// works on that table; every column maps to the same name, so DataTable column names
			// must match the database names exactly.
			this.adShiftCargoHdr.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
																											  new System.Data.Common.DataTableMapping("Table", "apply_shift_cargo_hdr", new System.Data.Common.DataColumnMapping[] {
																																																						 new System.Data.Common.DataColumnMapping("own_refNo", "own_refNo"),
																																																						 new System.Data.Common.DataColumnMapping("user_id", "user_id"),
																																																						 new System.Data.Common.DataColumnMapping("roc_no", "roc_no"),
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
																																																						 new System.Data.Common.DataColumnMapping("scn_no", "scn_no"),
																																																						 new System.Data.Common.DataColumnMapping("applicant_co", "applicant_co"),
																																																						 new System.Data.Common.DataColumnMapping("applicant_name", "applicant_name"),
																																																						 new System.Data.Common.DataColumnMapping("applicant_phone", "applicant_phone"),
																																																						 new System.Data.Common.DataColumnMapping("from_glex", "from_glex"),
                                                                                                                                                                         new System.Data.Common.DataColumnMapping("SNRF", "SNRF"),
                                                                                                                                                                         new System.Data.Common.DataColumnMapping("from_id", "from_id"), 
                                                                                                                                                                         new System.Data.Common.DataColumnMapping("e_doc", "e_doc") })});
			// Writes all 21 header columns from the row; the statement returns no result set, so
			// values the database produces itself on insert are not copied back into the DataRow.
			this.adShiftCargoHdr.InsertCommand.CommandText = "INSERT INTO apply_shift_cargo_hdr(own_refNo, user_id, roc_no, refNo, apply_on, apply" +
				"_status, apply_remark, approve_by, approve_on, approve_status, approve_remark, " +
				"note, sa, scn_no, applicant_co, applicant_name, applicant_phone, from_" +
				"glex, SNRF, from_id, e_doc) VALUES (@own_refNo, @user_id, @roc_no, @refNo, @apply" +
				"_on, @apply_status, @apply_remark, @approve_by, @approve_on, @approve_status, @" +
				"approve_remark, @note, @sa, @scn_no, @applicant_co, @applicant_name, @applicant_" +
				"phone, @from_glex, @SNRF, @from_id, @e_doc)";
			// GetConnection is evaluated once for each command in this method, so whether the nine
			// commands end up sharing one connection object depends on what that property returns.
			this.adShiftCargoHdr.InsertCommand.Connection = PortSqlMethod.sqlEGateway.GetConnection;
			// The last argument names the DataRow column the value comes from; for NVarChar the
			// size is a character limit on what is sent, so a 25-character own_refNo would reach
			// the server as its first 20 characters.
			this.adShiftCargoHdr.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@own_refNo", System.Data.SqlDbType.NVarChar, 20, "own_refNo"));
			this.adShiftCargoHdr.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@user_id", System.Data.SqlDbType.NVarChar, 14, "user_id"));
			this.adShiftCargoHdr.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@roc_no", System.Data.SqlDbType.NVarChar, 14, "roc_no"));
			this.adShiftCargoHdr.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@refNo", System.Data.SqlDbType.NVarChar, 20, "refNo"));
			// DateTime and Bit are fixed-width SQL types, so the size argument on these parameters
			// does not limit or change the value sent.
			this.adShiftCargoHdr.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@apply_on", System.Data.SqlDbType.DateTime, 8, "apply_on"));
			this.adShiftCargoHdr.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@apply_status", System.Data.SqlDbType.NVarChar, 1, "apply_status"));
			// The remark and note columns allow 250 characters; longer text in the row is cut to
			// that length when sent, with no error raised on the client side.
			this.adShiftCargoHdr.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@apply_remark", System.Data.SqlDbType.NVarChar, 250, "apply_remark"));
			this.adShiftCargoHdr.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@approve_by", System.Data.SqlDbType.NVarChar, 10, "approve_by"));
			this.adShiftCargoHdr.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@approve_on", System.Data.SqlDbType.DateTime, 8, "approve_on"));
			this.adShiftCargoHdr.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@approve_status", System.Data.SqlDbType.NVarChar, 1, "approve_status"));
			this.adShiftCargoHdr.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@approve_remark", System.Data.SqlDbType.NVarChar, 250, "approve_remark"));
			this.adShiftCargoHdr.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@note", System.Data.SqlDbType.NVarChar, 250, "note"));
			this.adShiftCargoHdr.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sa", System.Data.SqlDbType.NVarChar, 4, "sa"));
			this.adShiftCargoHdr.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@scn_no", System.Data.SqlDbType.NVarChar, 4, "scn_no"));
			this.adShiftCargoHdr.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@applicant_co", System.Data.SqlDbType.NVarChar, 35, "applicant_co"));
			this.adShiftCargoHdr.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@applicant_name", System.Data.SqlDbType.NVarChar, 50, "applicant_name"));
			this.adShiftCargoHdr.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@applicant_phone", System.Data.SqlDbType.NVarChar, 15, "applicant_phone"));
			// from_glex and e_doc are Bit parameters, so the row columns map to .NET bool; a
			// DBNull in the row is sent as SQL NULL.
			this.adShiftCargoHdr.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@from_glex", System.Data.SqlDbType.Bit, 1, "from_glex"));
			this.adShiftCargoHdr.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SNRF", System.Data.SqlDbType.NVarChar, 45, "SNRF"));
			this.adShiftCargoHdr.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@from_id", System.Data.SqlDbType.NVarChar, 13, "from_id"));
			this.adShiftCargoHdr.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@e_doc", System.Data.SqlDbType.Bit, 1, "e_doc"));
			this.adShiftCargoHdr.UpdateCommand = new System.Data.SqlClient.SqlCommand();
			// The UPDATE rewrites every header column, including own_refNo itself, and finds the
			// row only by its key as first loaded. No other column is compared, so the edit
			// replaces whatever the database holds under that key even if it changed after the row
			// was read. If no row has the original key, zero rows are affected and the adapter
			// raises DBConcurrencyException unless ContinueUpdateOnError is set.
			this.adShiftCargoHdr.UpdateCommand.CommandText = "UPDATE apply_shift_cargo_hdr SET own_refNo = @own_refNo, user_id = @user_id, roc_n" +
				"o = @roc_no, refNo = @refNo, apply_on = @apply_on, apply_status = @apply_status," +
				" apply_remark = @apply_remark, approve_by = @approve_by, approve_on = @approve_" +
				"on, approve_status = @approve_status, approve_remark = @approve_remark, note = @" +
				"note, sa = @sa, scn_no = @scn_no, applicant_co = @applicant_co, applicant_name =" +
				" @applicant_name, applicant_phone = @applicant_phone, from" +
				"_glex = @from_glex, SNRF = @SNRF, from_id = @from_id, e_doc = @e_doc WHERE (own_" +
				"refNo = @Original_own_refNo)";
			// Same connection source as the insert, so both statements run against the database
			// that GetConnection points to.
			this.adShiftCargoHdr.UpdateCommand.Connection = PortSqlMethod.sqlEGateway.GetConnection;
			this.adShiftCargoHdr.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@own_refNo", System.Data.SqlDbType.NVarChar, 20, "own_refNo"));
			this.adShiftCargoHdr.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@user_id", System.Data.SqlDbType.NVarChar, 14, "user_id"));
			this.adShiftCargoHdr.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@roc_no", System.Data.SqlDbType.NVarChar, 14, "roc_no"));
			this.adShiftCargoHdr.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@refNo", System.Data.SqlDbType.NVarChar, 20, "refNo"));
			this.adShiftCargoHdr.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@apply_on", System.Data.SqlDbType.DateTime, 8, "apply_on"));
			this.adShiftCargoHdr.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@apply_status", System.Data.SqlDbType.NVarChar, 1, "apply_status"));
			this.adShiftCargoHdr.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@apply_remark", System.Data.SqlDbType.NVarChar, 250, "apply_remark"));
			this.adShiftCargoHdr.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@approve_by", System.Data.SqlDbType.NVarChar, 10, "approve_by"));
			this.adShiftCargoHdr.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@approve_on", System.Data.SqlDbType.DateTime, 8, "approve_on"));
			this.adShiftCargoHdr.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@approve_status", System.Data.SqlDbType.NVarChar, 1, "approve_status"));
			this.adShiftCargoHdr.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@approve_remark", System.Data.SqlDbType.NVarChar, 250, "approve_remark"));
			this.adShiftCargoHdr.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@note", System.Data.SqlDbType.NVarChar, 250, "note"));
			this.adShiftCargoHdr.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sa", System.Data.SqlDbType.NVarChar, 4, "sa"));
			this.adShiftCargoHdr.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@scn_no", System.Data.SqlDbType.NVarChar, 4, "scn_no"));
			this.adShiftCargoHdr.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@applicant_co", System.Data.SqlDbType.NVarChar, 35, "applicant_co"));
			this.adShiftCargoHdr.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@applicant_name", System.Data.SqlDbType.NVarChar, 50, "applicant_name"));
			this.adShiftCargoHdr.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@applicant_phone", System.Data.SqlDbType.NVarChar, 15, "applicant_phone"));
			this.adShiftCargoHdr.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@from_glex", System.Data.SqlDbType.Bit, 1, "from_glex"));
			this.adShiftCargoHdr.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SNRF", System.Data.SqlDbType.NVarChar, 45, "SNRF"));
			this.adShiftCargoHdr.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@from_id", System.Data.SqlDbType.NVarChar, 13, "from_id"));
			this.adShiftCargoHdr.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@e_doc", System.Data.SqlDbType.Bit, 1, "e_doc"));
			// DataRowVersion.Original makes this parameter read own_refNo as it was before the row
			// was edited, while @own_refNo reads the current value. A row loaded as "A1" and
			// edited to "A2" therefore runs SET own_refNo = 'A2' ... WHERE own_refNo = 'A1'.
			this.adShiftCargoHdr.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_own_refNo", System.Data.SqlDbType.NVarChar, 20, System.Data.ParameterDirection.Input, false, 0, 0, "own_refNo", System.Data.DataRowVersion.Original, null));
			// The delete matches only own_refNo and removes just the header row; item and machine
			// rows carrying the same own_refNo are written through their own adapters below, not
			// by this statement.
			this.adShiftCargoHdr.DeleteCommand.CommandText = "DELETE FROM apply_shift_cargo_hdr WHERE (own_refNo = @own_refNo)";
			this.adShiftCargoHdr.DeleteCommand.Connection = PortSqlMethod.sqlEGateway.GetConnection;
			this.adShiftCargoHdr.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@own_refNo", System.Data.SqlDbType.NVarChar, 20, "own_refNo"));
			// 
			// adShiftCargoItm
			// 
			this.adShiftCargoItm.DeleteCommand = new System.Data.SqlClient.SqlCommand();
			this.adShiftCargoItm.InsertCommand = new System.Data.SqlClient.SqlCommand();
			// Same name-for-name mapping scheme as the header, here binding "Table" to the DataSet
			// table apply_shift_cargo_itm with its seven columns.
			this.adShiftCargoItm.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
																											 new System.Data.Common.DataTableMapping("Table", "apply_shift_cargo_itm", new System.Data.Common.DataColumnMapping[] {
																																																					   new System.Data.Common.DataColumnMapping("own_refNo", "own_refNo"),
																																																					   new System.Data.Common.DataColumnMapping("type_of_cargo", "type_of_cargo"),
																																																					   new System.Data.Common.DataColumnMapping("shift_date", "shift_date"),
																																																					   new System.Data.Common.DataColumnMapping("qty_shift", "qty_shift"),
																																																					   new System.Data.Common.DataColumnMapping("deck", "deck"),
																																																					   new System.Data.Common.DataColumnMapping("shift_category", "shift_category"),
																																																					   new System.Data.Common.DataColumnMapping("machine_needed", "machine_needed")})});
			// Writes all seven item columns; own_refNo carries the header key into each item, and
			// nothing here fills it in, so the DataRow must already hold it before Update runs.
			this.adShiftCargoItm.InsertCommand.CommandText = "INSERT INTO apply_shift_cargo_itm(own_refNo, type_of_cargo, shift_date, qty_shift" +
				", deck, shift_category, machine_needed) VALUES (@own_refNo, @type_of_cargo, @sh" +
				"ift_date, @qty_shift, @deck, @shift_category, @machine_needed)";
			this.adShiftCargoItm.InsertCommand.Connection = PortSqlMethod.sqlEGateway.GetConnection;
			this.adShiftCargoItm.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@own_refNo", System.Data.SqlDbType.NVarChar, 20, "own_refNo"));
			this.adShiftCargoItm.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@type_of_cargo", System.Data.SqlDbType.NVarChar, 6, "type_of_cargo"));
			this.adShiftCargoItm.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@shift_date", System.Data.SqlDbType.DateTime, 4, "shift_date"));
			// SQL float is an 8-byte floating-point value, so qty_shift maps to a .NET double in
			// the row.
			this.adShiftCargoItm.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@qty_shift", System.Data.SqlDbType.Float, 8, "qty_shift"));
			this.adShiftCargoItm.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@deck", System.Data.SqlDbType.NVarChar, 6, "deck"));
			this.adShiftCargoItm.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@shift_category", System.Data.SqlDbType.NVarChar, 2, "shift_category"));
			this.adShiftCargoItm.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@machine_needed", System.Data.SqlDbType.NVarChar, 250, "machine_needed"));
			this.adShiftCargoItm.UpdateCommand = new System.Data.SqlClient.SqlCommand();
			// Optimistic concurrency: besides the key, the WHERE compares every other column with
			// its value as loaded, so a row changed in the database since then matches nothing,
			// affects zero rows and makes the adapter raise DBConcurrencyException. AND binds
			// tighter than OR, so each group reads (col = @Original_col) OR (@Original_col IS NULL
			// AND col IS NULL). Plain = never matches NULL, so a row loaded with deck NULL could
			// not be updated without that second branch. own_refNo and type_of_cargo use plain =
			// only, so a NULL original key never matches.
			this.adShiftCargoItm.UpdateCommand.CommandText = "UPDATE apply_shift_cargo_itm SET own_refNo = @own_refNo, type_of_cargo = @type_of" +
				"_cargo, shift_date = @shift_date, qty_shift = @qty_shift, deck = @deck, shift_ca" +
				"tegory = @shift_category, machine_needed = @machine_needed WHERE (own_refNo = @O" +
				"riginal_own_refNo) AND (type_of_cargo = @Original_type_of_cargo) AND (deck = @Or" +
				"iginal_deck OR @Original_deck IS NULL AND deck IS NULL) AND (machine_needed = @O" +
				"riginal_machine_needed OR @Original_machine_needed IS NULL AND machine_needed IS" +
				" NULL) AND (qty_shift = @Original_qty_shift OR @Original_qty_shift IS NULL AND q" +
				"ty_shift IS NULL) AND (shift_category = @Original_shift_category OR @Original_sh" +
				"ift_category IS NULL AND shift_category IS NULL) AND (shift_date = @Original_shi" +
				"ft_date OR @Original_shift_date IS NULL AND shift_date IS NULL); SELECT own_refNo" +
				", type_of_cargo, shift_date, qty_shift, deck, shift_category, machine_needed FRO" +
				"M apply_shift_cargo_itm WHERE (own_refNo = @own_refNo) AND (type_of_cargo = @type_of_cargo)";
			this.adShiftCargoItm.UpdateCommand.Connection = PortSqlMethod.sqlEGateway.GetConnection;
			// SqlClient binds parameters by name, so their order here, which differs from the
			// statement text, has no effect. @own_refNo and @type_of_cargo appear both in SET and
			// in the trailing SELECT, so the re-read finds the row under its new key and the
			// adapter can copy the stored values back into the DataRow.
			this.adShiftCargoItm.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@own_refNo", System.Data.SqlDbType.NVarChar, 20, "own_refNo"));
			this.adShiftCargoItm.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@shift_date", System.Data.SqlDbType.DateTime, 4, "shift_date"));
			this.adShiftCargoItm.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@qty_shift", System.Data.SqlDbType.Float, 8, "qty_shift"));
			this.adShiftCargoItm.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@type_of_cargo", System.Data.SqlDbType.NVarChar, 6, "type_of_cargo"));
			this.adShiftCargoItm.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@deck", System.Data.SqlDbType.NVarChar, 6, "deck"));
			this.adShiftCargoItm.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@shift_category", System.Data.SqlDbType.NVarChar, 2, "shift_category"));
			this.adShiftCargoItm.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@machine_needed", System.Data.SqlDbType.NVarChar, 250, "machine_needed"));
			// These seven Original parameters carry the pre-edit values. A row loaded with
			// qty_shift 5 and edited to 8 sends @qty_shift = 8 and @Original_qty_shift = 5, and
			// the update goes through only if the database still holds 5 for that row.
			this.adShiftCargoItm.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_own_refNo", System.Data.SqlDbType.NVarChar, 20, System.Data.ParameterDirection.Input, false, 0, 0, "own_refNo", System.Data.DataRowVersion.Original, null));
			this.adShiftCargoItm.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_type_of_cargo", System.Data.SqlDbType.NVarChar, 6, System.Data.ParameterDirection.Input, false, 0, 0, "type_of_cargo", System.Data.DataRowVersion.Original, null));
			// For a row loaded with deck NULL, the Original parameter is sent as NULL and the IS
			// NULL branch of the WHERE is the one that matches.
			this.adShiftCargoItm.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_deck", System.Data.SqlDbType.NVarChar, 6, System.Data.ParameterDirection.Input, false, 0, 0, "deck", System.Data.DataRowVersion.Original, null));
			this.adShiftCargoItm.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_machine_needed", System.Data.SqlDbType.NVarChar, 250, System.Data.ParameterDirection.Input, false, 0, 0, "machine_needed", System.Data.DataRowVersion.Original, null));
			this.adShiftCargoItm.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_qty_shift", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, 0, 0, "qty_shift", System.Data.DataRowVersion.Original, null));
			this.adShiftCargoItm.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_shift_category", System.Data.SqlDbType.NVarChar, 2, System.Data.ParameterDirection.Input, false, 0, 0, "shift_category", System.Data.DataRowVersion.Original, null));
			this.adShiftCargoItm.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_shift_date", System.Data.SqlDbType.DateTime, 4, System.Data.ParameterDirection.Input, false, 0, 0, "shift_date", System.Data.DataRowVersion.Original, null));
			// Only the own_refNo and type_of_cargo pair is checked, with no comparison of other
			// columns, so this removes every item row carrying that pair even if it was edited in
			// the database after loading.
			this.adShiftCargoItm.DeleteCommand.CommandText = "DELETE FROM apply_shift_cargo_itm WHERE (own_refNo = @own_refNo and type_of_cargo" +
				" = @type_of_cargo)";
			this.adShiftCargoItm.DeleteCommand.Connection = PortSqlMethod.sqlEGateway.GetConnection;
			this.adShiftCargoItm.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@own_refNo", System.Data.SqlDbType.NVarChar, 20, "own_refNo"));
			this.adShiftCargoItm.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@type_of_cargo", System.Data.SqlDbType.NVarChar, 6, "type_of_cargo"));
			// 
			// adShiftCargoMachine
			// 
			this.adShiftCargoMachine.DeleteCommand = new System.Data.SqlClient.SqlCommand();
			this.adShiftCargoMachine.InsertCommand = new System.Data.SqlClient.SqlCommand();
			// The commands below read own_refNo, type_of_cargo and machine_code from each DataRow
			// by those source-column names, and write to the DataSet table named in this mapping.
			this.adShiftCargoMachine.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
																											  new System.Data.Common.DataTableMapping("Table", "apply_shift_cargo_machine", new System.Data.Common.DataColumnMapping[] {
																																																						   new System.Data.Common.DataColumnMapping("own_refNo", "own_refNo"),
																																																						   new System.Data.Common.DataColumnMapping("shift_date", "shift_date"),
																																																						   new System.Data.Common.DataColumnMapping("qty_shift", "qty_shift"),
																																																						   new System.Data.Common.DataColumnMapping("type_of_cargo", "type_of_cargo"),
																																																						   new System.Data.Common.DataColumnMapping("deck", "deck"),
																																																						   new System.Data.Common.DataColumnMapping("shift_category", "shift_category"),
																																																						   new System.Data.Common.DataColumnMapping("machine_needed", "machine_needed")})});
			// Each machine row links one machine_code to an own_refNo and type_of_cargo pair; all
			// three values come straight from the DataRow.
			this.adShiftCargoMachine.InsertCommand.CommandText = "INSERT INTO apply_shift_cargo_machine(own_refNo, type_of_cargo, machine_code) VAL" +
				"UES (@own_refNo, @type_of_cargo, @machine_code)";
			this.adShiftCargoMachine.InsertCommand.Connection = PortSqlMethod.sqlEGateway.GetConnection;
			this.adShiftCargoMachine.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@own_refNo", System.Data.SqlDbType.NVarChar, 20, "own_refNo"));
			this.adShiftCargoMachine.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@type_of_cargo", System.Data.SqlDbType.NVarChar, 6, "type_of_cargo"));
			// machine_code allows 10 characters; a longer code is cut to its first 10 when sent.
			this.adShiftCargoMachine.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@machine_code", System.Data.SqlDbType.NVarChar, 10, "machine_code"));
			this.adShiftCargoMachine.UpdateCommand = new System.Data.SqlClient.SqlCommand();
			// The three columns together identify the row: the UPDATE finds it by their loaded
			// values, may change any of them, then the SELECT re-reads it under the new values.
			// Changing machine_code from "M1" to "M2" runs WHERE machine_code = 'M1' and then
			// selects machine_code = 'M2'. If the M1 row is already gone, zero rows are affected
			// and the adapter raises DBConcurrencyException.
			this.adShiftCargoMachine.UpdateCommand.CommandText = @"UPDATE apply_shift_cargo_machine SET own_refNo = @own_refNo, type_of_cargo = @type_of_cargo, machine_code = @machine_code WHERE (machine_code = @Original_machine_code) AND (own_refNo = @Original_own_refNo) AND (type_of_cargo = @Original_type_of_cargo); SELECT own_refNo, type_of_cargo, machine_code FROM apply_shift_cargo_machine WHERE (machine_code = @machine_code) AND (own_refNo = @own_refNo) AND (type_of_cargo = @type_of_cargo)";
			this.adShiftCargoMachine.UpdateCommand.Connection = PortSqlMethod.sqlEGateway.GetConnection;
			this.adShiftCargoMachine.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@own_refNo", System.Data.SqlDbType.NVarChar, 20, "own_refNo"));
			this.adShiftCargoMachine.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@type_of_cargo", System.Data.SqlDbType.NVarChar, 6, "type_of_cargo"));
			this.adShiftCargoMachine.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@machine_code", System.Data.SqlDbType.NVarChar, 10, "machine_code"));
			// The Original parameters read the row's values as loaded; they are what lets the
			// WHERE clause find the row after any of its three columns has been edited.
			this.adShiftCargoMachine.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_machine_code", System.Data.SqlDbType.NVarChar, 10, System.Data.ParameterDirection.Input, false, 0, 0, "machine_code", System.Data.DataRowVersion.Original, null));
			this.adShiftCargoMachine.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_own_refNo", System.Data.SqlDbType.NVarChar, 20, System.Data.ParameterDirection.Input, false, 0, 0, "own_refNo", System.Data.DataRowVersion.Original, null));
			this.adShiftCargoMachine.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_type_of_cargo", System.Data.SqlDbType.NVarChar, 6, System.Data.ParameterDirection.Input, false, 0, 0, "type_of_cargo", System.Data.DataRowVersion.Original, null));
			// This delete binds all three key columns to DataRowVersion.Original explicitly, so it
			// removes the row by the values it had when loaded, which is also the only version a
			// deleted DataRow still holds.
			this.adShiftCargoMachine.DeleteCommand.CommandText = @"DELETE FROM apply_shift_cargo_machine WHERE (machine_code = @Original_machine_code) AND (own_refNo = @Original_own_refNo) AND (type_of_cargo = @Original_type_of_cargo)";
			this.adShiftCargoMachine.DeleteCommand.Connection = PortSqlMethod.sqlEGateway.GetConnection;
			// The same three Original-bound parameters as the update's WHERE clause, so a delete
			// and an update of the same loaded row target the same database row.
			this.adShiftCargoMachine.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_machine_code", System.Data.SqlDbType.NVarChar, 10, System.Data.ParameterDirection.Input, false, 0, 0, "machine_code", System.Data.DataRowVersion.Original, null));
			this.adShiftCargoMachine.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_own_refNo", System.Data.SqlDbType.NVarChar, 20, System.Data.ParameterDirection.Input, false, 0, 0, "own_refNo", System.Data.DataRowVersion.Original, null));
			this.adShiftCargoMachine.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_type_of_cargo", System.Data.SqlDbType.NVarChar, 6, System.Data.ParameterDirection.Input, false, 0, 0, "type_of_cargo", System.Data.DataRowVersion.Original, null));
		}
	}
}
