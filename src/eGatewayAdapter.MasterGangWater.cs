/*
 * Builds the SqlDataAdapters that write gang-booking and water-booking records to the eGateway
 * database. Each booking is split into a header table keyed by refNo and scn, and an item table
 * keyed by those plus oprt_type, shift and, for gangs, gang_co. Each of the two methods replaces
 * two adapter fields of the class with new instances, then gives each one a table mapping and
 * parameterised INSERT, UPDATE and DELETE commands on the connection from
 * PortSqlMethod.sqlEGateway.GetConnection. No select command is set, so these adapters push
 * DataTable changes through Update, taking new values from each row's current version and WHERE
 * keys from its original version. A method must run before its adapters are used; it returns true
 * once all commands are built, or false with the exception text in errMsg.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;

namespace ra.port.eGatewayLib
{
    public partial class eGatewayAdapter
    {
        /// <summary>
        /// Rebuilds adMasterGangHdr for master_book_gang_hdr, keyed by refNo and scn, and
        /// adMasterGangItm for master_book_gang_itm, keyed by gang_co, oprt_type, refNo, scn and
        /// shift. Returns true only when every statement in the try block runs without throwing.
        /// </summary>
        public bool SetMasterBookGangAd()
        {
            // Stays false unless the final assignment in the try block is reached, so a throw at
            // any step reports failure.
            bool result = false;

            try
            {
                // New adapters on every call mean the TableMappings.AddRange calls below start
                // from empty collections; adding a second "Table" mapping to an adapter that
                // already has one would be rejected as a duplicate.
                adMasterGangHdr = new SqlDataAdapter();
                adMasterGangItm = new SqlDataAdapter();

                // 
                // adMasterGangHdr
                // 
                this.adMasterGangHdr.DeleteCommand = new System.Data.SqlClient.SqlCommand();
                // Commands are created empty and attached first, then filled in through the
                // adapter's own properties, so the text and parameters set below are exactly what
                // Update runs.
                this.adMasterGangHdr.InsertCommand = new System.Data.SqlClient.SqlCommand();
                this.adMasterGangHdr.UpdateCommand = new System.Data.SqlClient.SqlCommand();
                // When Update gets a DataSet without a table name, the default source name "Table"
                // resolves through this mapping to the DataTable named master_book_gang_hdr. Every
                // column maps to itself, so the parameter source columns below must match the
                // DataTable's column names.
                this.adMasterGangHdr.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
            new System.Data.Common.DataTableMapping("Table", "master_book_gang_hdr", new System.Data.Common.DataColumnMapping[] {
                        new System.Data.Common.DataColumnMapping("scn", "scn"),
                        new System.Data.Common.DataColumnMapping("refNo", "refNo"),
                        new System.Data.Common.DataColumnMapping("book_date", "book_date"),
                        new System.Data.Common.DataColumnMapping("sa", "sa"),
                        new System.Data.Common.DataColumnMapping("charge_to_acc", "charge_to_acc"),
                        new System.Data.Common.DataColumnMapping("tally_clerk", "tally_clerk")})});

                // 
                // SqlInsertCommand1
                // 
                this.adMasterGangHdr.InsertCommand.CommandText = "INSERT INTO master_book_gang_hdr(scn, refNo, book_date, sa, charge_to_acc, tally_c" +
                    "lerk) VALUES (@scn, @refNo, @book_date, @sa, @charge_to_acc, @tally_clerk)";
                // When Update finds this connection closed, the adapter opens it for the call and
                // closes it again afterwards.
                this.adMasterGangHdr.InsertCommand.Connection = PortSqlMethod.sqlEGateway.GetConnection;
                // Each parameter binds to a DataTable column by name; with no row version given it
                // reads the Current value, which for an Added row is the value being inserted. The
                // size caps the text at 4 characters, and a longer value is cut to fit, not
                // rejected.
                this.adMasterGangHdr.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@scn", System.Data.SqlDbType.NVarChar, 4, "scn"));
                this.adMasterGangHdr.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@refNo", System.Data.SqlDbType.NVarChar, 20, "refNo"));
                // For DateTime the size 8 is only the storage size; it does not change the value
                // sent.
                this.adMasterGangHdr.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@book_date", System.Data.SqlDbType.DateTime, 8, "book_date"));
                this.adMasterGangHdr.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sa", System.Data.SqlDbType.NVarChar, 4, "sa"));
                this.adMasterGangHdr.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@charge_to_acc", System.Data.SqlDbType.NVarChar, 10, "charge_to_acc"));
                // charge_to_acc and tally_clerk each take up to 10 characters.
                this.adMasterGangHdr.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@tally_clerk", System.Data.SqlDbType.NVarChar, 10, "tally_clerk"));
                // SET writes every column from current values, key columns included, while WHERE
                // finds the row by the key it had when loaded. A key edit therefore happens in
                // place: a row loaded with refNo R1 and edited to R2 runs SET refNo = R2 WHERE
                // refNo = R1.
                this.adMasterGangHdr.UpdateCommand.CommandText = "UPDATE master_book_gang_hdr SET scn = @scn, refNo = @refNo, book_date = @book_date" +
                    ", sa = @sa, charge_to_acc = @charge_to_acc, tally_clerk = @tally_clerk WHERE (r" +
                    "efNo = @Original_refNo) AND (scn = @Original_scn)";
                this.adMasterGangHdr.UpdateCommand.Connection = PortSqlMethod.sqlEGateway.GetConnection;
                this.adMasterGangHdr.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@scn", System.Data.SqlDbType.NVarChar, 4, "scn"));
                this.adMasterGangHdr.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@refNo", System.Data.SqlDbType.NVarChar, 20, "refNo"));
                this.adMasterGangHdr.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@book_date", System.Data.SqlDbType.DateTime, 8, "book_date"));
                this.adMasterGangHdr.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sa", System.Data.SqlDbType.NVarChar, 4, "sa"));
                this.adMasterGangHdr.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@charge_to_acc", System.Data.SqlDbType.NVarChar, 10, "charge_to_acc"));
                this.adMasterGangHdr.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@tally_clerk", System.Data.SqlDbType.NVarChar, 10, "tally_clerk"));
                // DataRowVersion.Original makes this parameter read the value the row held when it
                // was loaded or last accepted, not the edited one. The false, 0, 0 arguments are
                // nullability, precision and scale, and the trailing null is the default value.
                this.adMasterGangHdr.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_refNo", System.Data.SqlDbType.NVarChar, 20, System.Data.ParameterDirection.Input, false, 0, 0, "refNo", System.Data.DataRowVersion.Original, null));
                // With @Original_refNo this forms the header key. An equality test never matches
                // NULL, so a row whose original refNo or scn is null updates nothing, and the
                // adapter reports a zero-row update as a concurrency violation.
                this.adMasterGangHdr.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_scn", System.Data.SqlDbType.NVarChar, 4, System.Data.ParameterDirection.Input, false, 0, 0, "scn", System.Data.DataRowVersion.Original, null));
                // A Deleted row has no Current version, so the delete binds only Original-version
                // key parameters.
                this.adMasterGangHdr.DeleteCommand.CommandText = "DELETE FROM master_book_gang_hdr WHERE (refNo = @Original_refNo) AND (scn = @Orig" +
                    "inal_scn)";
                this.adMasterGangHdr.DeleteCommand.Connection = PortSqlMethod.sqlEGateway.GetConnection;
                // SqlClient binds these by name, so their order does not matter, but each name
                // used in the WHERE clause needs a matching parameter.
                this.adMasterGangHdr.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_refNo", System.Data.SqlDbType.NVarChar, 20, System.Data.ParameterDirection.Input, false, 0, 0, "refNo", System.Data.DataRowVersion.Original, null));
                this.adMasterGangHdr.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_scn", System.Data.SqlDbType.NVarChar, 4, System.Data.ParameterDirection.Input, false, 0, 0, "scn", System.Data.DataRowVersion.Original, null));

                // Item commands are built as locals and handed to the item adapter before they are
                // filled in. SetMasterBookWaterAd reuses these names for its own new objects.
                SqlCommand sqlInsertCommand1 = new System.Data.SqlClient.SqlCommand();
                SqlCommand sqlUpdateCommand1 = new System.Data.SqlClient.SqlCommand();
                SqlCommand sqlDeleteCommand1 = new System.Data.SqlClient.SqlCommand();

                // 
                // master_book_gang_itm
                // 
                this.adMasterGangItm.DeleteCommand = sqlDeleteCommand1;
                // Attaching before configuring is enough because the adapter keeps the reference,
                // so setup done later through the local is what the adapter runs.
                this.adMasterGangItm.InsertCommand = sqlInsertCommand1;
                this.adMasterGangItm.UpdateCommand = sqlUpdateCommand1;
                // Maps the default source table to master_book_gang_itm, so header and item rows
                // can sit in one DataSet as separately named tables, each written through its own
                // adapter.
                this.adMasterGangItm.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
            new System.Data.Common.DataTableMapping("Table", "master_book_gang_itm", new System.Data.Common.DataColumnMapping[] {
                        new System.Data.Common.DataColumnMapping("scn", "scn"),
                        new System.Data.Common.DataColumnMapping("refNo", "refNo"),
                        new System.Data.Common.DataColumnMapping("book_date", "book_date"),
                        new System.Data.Common.DataColumnMapping("oprt_type", "oprt_type"),
                        new System.Data.Common.DataColumnMapping("gang_co", "gang_co"),
                        new System.Data.Common.DataColumnMapping("shift", "shift"),
                        new System.Data.Common.DataColumnMapping("no_of_gang", "no_of_gang"),
                        new System.Data.Common.DataColumnMapping("remark", "remark")})});
                // 
                // sqlInsertCommand1
                // 
                sqlInsertCommand1.CommandText = "INSERT INTO master_book_gang_itm(scn, refNo, book_date, oprt_type, gang_co, shif" +
                    "t, no_of_gang, remark) VALUES (@scn, @refNo, @book_date, @oprt_type, @gang_co, @" +
                    "shift, @no_of_gang, @remark)";
                // The item commands use the same connection source as the header commands.
                sqlInsertCommand1.Connection = PortSqlMethod.sqlEGateway.GetConnection;
                sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@scn", System.Data.SqlDbType.NVarChar, 4, "scn"));
                sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@refNo", System.Data.SqlDbType.NVarChar, 20, "refNo"));
                sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@book_date", System.Data.SqlDbType.DateTime, 8, "book_date"));
                // oprt_type takes up to 2 characters; it is one of the five item key columns used
                // in the WHERE clauses below.
                sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@oprt_type", System.Data.SqlDbType.NVarChar, 2, "oprt_type"));
                sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@gang_co", System.Data.SqlDbType.NVarChar, 6, "gang_co"));
                // shift holds a single character and is also part of the item key.
                sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@shift", System.Data.SqlDbType.NVarChar, 1, "shift"));
                // no_of_gang is sent as a 4-byte integer; the size only restates the storage size
                // and does not limit the value.
                sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@no_of_gang", System.Data.SqlDbType.Int, 4, "no_of_gang"));
                // remark allows up to 250 characters, the widest field in these tables.
                sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@remark", System.Data.SqlDbType.NVarChar, 250, "remark"));
                // 
                // sqlUpdateCommand1
                // 
                sqlUpdateCommand1.CommandText = "UPDATE master_book_gang_itm SET scn = @scn, refNo = @refNo, book_date = @book_da" +
                    "te, oprt_type = @oprt_type, gang_co = @gang_co, shift = @shift, no_of_gang = @n" +
                    "o_of_gang, remark = @remark WHERE (gang_co = @Original_gang_co) AND (oprt_type =" +
                    " @Original_oprt_type) AND (refNo = @Original_refNo) AND (scn = @Original_scn) AN" +
                    "D (shift = @Original_shift)";
                // The UPDATE finds an item by five original values and rewrites all columns from
                // current values. An item can therefore be moved to another gang_co or shift
                // without a separate delete and insert.
                sqlUpdateCommand1.Connection = PortSqlMethod.sqlEGateway.GetConnection;
                sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@scn", System.Data.SqlDbType.NVarChar, 4, "scn"));
                sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@refNo", System.Data.SqlDbType.NVarChar, 20, "refNo"));
                sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@book_date", System.Data.SqlDbType.DateTime, 8, "book_date"));
                sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@oprt_type", System.Data.SqlDbType.NVarChar, 2, "oprt_type"));
                sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@gang_co", System.Data.SqlDbType.NVarChar, 6, "gang_co"));
                sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@shift", System.Data.SqlDbType.NVarChar, 1, "shift"));
                sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@no_of_gang", System.Data.SqlDbType.Int, 4, "no_of_gang"));
                sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@remark", System.Data.SqlDbType.NVarChar, 250, "remark"));
                // These five Original-version parameters match the five WHERE terms one for one.
                // Binding is by name, so adding a key column means adding its parameter here and
                // in the delete command.
                sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_gang_co", System.Data.SqlDbType.NVarChar, 6, System.Data.ParameterDirection.Input, false, 0, 0, "gang_co", System.Data.DataRowVersion.Original, null));
                sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_oprt_type", System.Data.SqlDbType.NVarChar, 2, System.Data.ParameterDirection.Input, false, 0, 0, "oprt_type", System.Data.DataRowVersion.Original, null));
                sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_refNo", System.Data.SqlDbType.NVarChar, 20, System.Data.ParameterDirection.Input, false, 0, 0, "refNo", System.Data.DataRowVersion.Original, null));
                sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_scn", System.Data.SqlDbType.NVarChar, 4, System.Data.ParameterDirection.Input, false, 0, 0, "scn", System.Data.DataRowVersion.Original, null));
                // For example, an item loaded with shift 1 and edited to shift 2 is found with
                // @Original_shift = 1 and written with @shift = 2.
                sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_shift", System.Data.SqlDbType.NVarChar, 1, System.Data.ParameterDirection.Input, false, 0, 0, "shift", System.Data.DataRowVersion.Original, null));
                // 
                // sqlDeleteCommand1
                // 
                sqlDeleteCommand1.CommandText = "DELETE FROM master_book_gang_itm WHERE (gang_co = @Original_gang_co) AND (oprt_t" +
                    "ype = @Original_oprt_type) AND (refNo = @Original_refNo) AND (scn = @Original_s" +
                    "cn) AND (shift = @Original_shift)";
                // Deletes one item by the same five-column key. Nothing in these adapters ties a
                // header to its items, so the caller decides the order in which header and item
                // tables are written.
                sqlDeleteCommand1.Connection = PortSqlMethod.sqlEGateway.GetConnection;
                sqlDeleteCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_gang_co", System.Data.SqlDbType.NVarChar, 6, System.Data.ParameterDirection.Input, false, 0, 0, "gang_co", System.Data.DataRowVersion.Original, null));
                sqlDeleteCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_oprt_type", System.Data.SqlDbType.NVarChar, 2, System.Data.ParameterDirection.Input, false, 0, 0, "oprt_type", System.Data.DataRowVersion.Original, null));
                sqlDeleteCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_refNo", System.Data.SqlDbType.NVarChar, 20, System.Data.ParameterDirection.Input, false, 0, 0, "refNo", System.Data.DataRowVersion.Original, null));
                sqlDeleteCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_scn", System.Data.SqlDbType.NVarChar, 4, System.Data.ParameterDirection.Input, false, 0, 0, "scn", System.Data.DataRowVersion.Original, null));
                sqlDeleteCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_shift", System.Data.SqlDbType.NVarChar, 1, System.Data.ParameterDirection.Input, false, 0, 0, "shift", System.Data.DataRowVersion.Original, null));

                // Reached only after all six commands of both adapters are configured.
                result = true;
            }
            catch (Exception Err)
            {
                // Joins the failing method's name, the exception source and the message with
                // newlines. result stays false, and the adapter fields may already point to the
                // new, partly configured instances.
                errMsg = Err.TargetSite.Name + "\n" +
                    Err.Source + "\n" +
                    Err.Message;
            }

            // No exception leaves the method; callers check this flag and read errMsg when it is
            // false.
            return result;
        }   // end SetMasterBookGangAd

        /// <summary>
        /// Follows the same steps as SetMasterBookGangAd for the water tables. The header holds
        /// water_service, a single character, in place of tally_clerk, and items carry request_amt
        /// and request_unit in place of gang_co and no_of_gang, so the item key narrows to
        /// oprt_type, refNo, scn and shift.
        /// </summary>
        public bool SetMasterBookWaterAd()
        {
            // False until every command below has been built.
            bool result = false;

            try
            {
                // Fresh instances again keep the mapping collections empty, so this method can be
                // called more than once.
                adMasterWaterHdr = new SqlDataAdapter();
                adMasterWaterItm = new SqlDataAdapter();

                // 
                // master_book_water_hdr
                // 
                this.adMasterWaterHdr.DeleteCommand = new System.Data.SqlClient.SqlCommand();
                // As with the gang header, the commands are attached empty and filled in through
                // the adapter's properties.
                this.adMasterWaterHdr.InsertCommand = new System.Data.SqlClient.SqlCommand();
                this.adMasterWaterHdr.UpdateCommand = new System.Data.SqlClient.SqlCommand();
                // Maps the default source table to the DataTable master_book_water_hdr, with each
                // column mapped to itself.
                this.adMasterWaterHdr.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
            new System.Data.Common.DataTableMapping("Table", "master_book_water_hdr", new System.Data.Common.DataColumnMapping[] {
                        new System.Data.Common.DataColumnMapping("scn", "scn"),
                        new System.Data.Common.DataColumnMapping("refNo", "refNo"),
                        new System.Data.Common.DataColumnMapping("book_date", "book_date"),
                        new System.Data.Common.DataColumnMapping("sa", "sa"),
                        new System.Data.Common.DataColumnMapping("charge_to_acc", "charge_to_acc"),
                        new System.Data.Common.DataColumnMapping("water_service", "water_service")})});

                // 
                // SqlInsertCommand1
                // 
                this.adMasterWaterHdr.InsertCommand.CommandText = "INSERT INTO master_book_water_hdr(scn, refNo, book_date, sa, charge_to_acc, water" +
                    "_service) VALUES (@scn, @refNo, @book_date, @sa, @charge_to_acc, @water_service" +
                    ")";
                // When Update finds this connection closed, the adapter opens it for the call and
                // closes it again afterwards.
                this.adMasterWaterHdr.InsertCommand.Connection = PortSqlMethod.sqlEGateway.GetConnection;
                // Current-version values feed the insert; scn is capped at 4 characters and refNo
                // at 20.
                this.adMasterWaterHdr.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@scn", System.Data.SqlDbType.NVarChar, 4, "scn"));
                this.adMasterWaterHdr.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@refNo", System.Data.SqlDbType.NVarChar, 20, "refNo"));
                this.adMasterWaterHdr.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@book_date", System.Data.SqlDbType.DateTime, 8, "book_date"));
                this.adMasterWaterHdr.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sa", System.Data.SqlDbType.NVarChar, 4, "sa"));
                this.adMasterWaterHdr.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@charge_to_acc", System.Data.SqlDbType.NVarChar, 10, "charge_to_acc"));
                // water_service is limited to one character; a longer value is cut to its first
                // character when sent.
                this.adMasterWaterHdr.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@water_service", System.Data.SqlDbType.NVarChar, 1, "water_service"));
                // 
                // SqlUpdateCommand1
                // 
                this.adMasterWaterHdr.UpdateCommand.CommandText = "UPDATE master_book_water_hdr SET scn = @scn, refNo = @refNo, book_date = @book_d" +
                    "ate, sa = @sa, charge_to_acc = @charge_to_acc, water_service = @water_service W" +
                    "HERE (refNo = @Original_refNo) AND (scn = @Original_scn)";
                // As for the gang header, the UPDATE writes all six columns from current values
                // and finds the row by the original refNo and scn.
                this.adMasterWaterHdr.UpdateCommand.Connection = PortSqlMethod.sqlEGateway.GetConnection;
                this.adMasterWaterHdr.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@scn", System.Data.SqlDbType.NVarChar, 4, "scn"));
                this.adMasterWaterHdr.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@refNo", System.Data.SqlDbType.NVarChar, 20, "refNo"));
                this.adMasterWaterHdr.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@book_date", System.Data.SqlDbType.DateTime, 8, "book_date"));
                this.adMasterWaterHdr.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sa", System.Data.SqlDbType.NVarChar, 4, "sa"));
                this.adMasterWaterHdr.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@charge_to_acc", System.Data.SqlDbType.NVarChar, 10, "charge_to_acc"));
                this.adMasterWaterHdr.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@water_service", System.Data.SqlDbType.NVarChar, 1, "water_service"));
                // Original-version values let an edited refNo still locate the stored row. A null
                // original value matches nothing, so that row reports a concurrency violation.
                this.adMasterWaterHdr.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_refNo", System.Data.SqlDbType.NVarChar, 20, System.Data.ParameterDirection.Input, false, 0, 0, "refNo", System.Data.DataRowVersion.Original, null));
                this.adMasterWaterHdr.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_scn", System.Data.SqlDbType.NVarChar, 4, System.Data.ParameterDirection.Input, false, 0, 0, "scn", System.Data.DataRowVersion.Original, null));
                // 
                // SqlDeleteCommand1
                // 
                this.adMasterWaterHdr.DeleteCommand.CommandText = "DELETE FROM master_book_water_hdr WHERE (refNo = @Original_refNo) AND (scn = @Or" +
                    "iginal_scn)";
                // The header delete binds only the two original key values, since a Deleted row
                // has no Current version.
                this.adMasterWaterHdr.DeleteCommand.Connection = PortSqlMethod.sqlEGateway.GetConnection;
                this.adMasterWaterHdr.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_refNo", System.Data.SqlDbType.NVarChar, 20, System.Data.ParameterDirection.Input, false, 0, 0, "refNo", System.Data.DataRowVersion.Original, null));
                this.adMasterWaterHdr.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_scn", System.Data.SqlDbType.NVarChar, 4, System.Data.ParameterDirection.Input, false, 0, 0, "scn", System.Data.DataRowVersion.Original, null));

                // These locals are new objects, separate from the gang method's commands of the
                // same names.
                SqlCommand sqlInsertCommand1 = new System.Data.SqlClient.SqlCommand();
                SqlCommand sqlUpdateCommand1 = new System.Data.SqlClient.SqlCommand();
                SqlCommand sqlDeleteCommand1 = new System.Data.SqlClient.SqlCommand();

                // 
                // master_book_water_itm
                // 
                this.adMasterWaterItm.DeleteCommand = sqlDeleteCommand1;
                // The adapter keeps these references, so configuring the locals below configures
                // adMasterWaterItm.
                this.adMasterWaterItm.InsertCommand = sqlInsertCommand1;
                this.adMasterWaterItm.UpdateCommand = sqlUpdateCommand1;
                // Maps the default source table to master_book_water_itm; with the header mapping,
                // one DataSet can hold both water tables under distinct names.
                this.adMasterWaterItm.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
            new System.Data.Common.DataTableMapping("Table", "master_book_water_itm", new System.Data.Common.DataColumnMapping[] {
                        new System.Data.Common.DataColumnMapping("scn", "scn"),
                        new System.Data.Common.DataColumnMapping("refNo", "refNo"),
                        new System.Data.Common.DataColumnMapping("book_date", "book_date"),
                        new System.Data.Common.DataColumnMapping("oprt_type", "oprt_type"),
                        new System.Data.Common.DataColumnMapping("shift", "shift"),
                        new System.Data.Common.DataColumnMapping("request_amt", "request_amt"),
                        new System.Data.Common.DataColumnMapping("request_unit", "request_unit"),
                        new System.Data.Common.DataColumnMapping("remark", "remark")})});
                // 
                // sqlInsertCommand1
                // 
                sqlInsertCommand1.CommandText = "INSERT INTO master_book_water_itm(scn, refNo, book_date, oprt_type, shift, requ" +
                    "est_amt, request_unit, remark) VALUES (@scn, @refNo, @book_date, @oprt_type, @s" +
                    "hift, @request_amt, @request_unit, @remark)";
                // The item insert takes every column from the row's current values.
                sqlInsertCommand1.Connection = PortSqlMethod.sqlEGateway.GetConnection;
                sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@scn", System.Data.SqlDbType.NVarChar, 4, "scn"));
                sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@refNo", System.Data.SqlDbType.NVarChar, 20, "refNo"));
                sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@book_date", System.Data.SqlDbType.DateTime, 8, "book_date"));
                // oprt_type (2 characters) and shift (1 character) are the two item key parts
                // added to refNo and scn.
                sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@oprt_type", System.Data.SqlDbType.NVarChar, 2, "oprt_type"));
                sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@shift", System.Data.SqlDbType.NVarChar, 1, "shift"));
                // request_amt is a SQL float, an 8-byte double, so a value such as 12.5 passes
                // unchanged; the size restates the storage size.
                sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@request_amt", System.Data.SqlDbType.Float, 8, "request_amt"));
                // request_unit holds up to 3 characters.
                sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@request_unit", System.Data.SqlDbType.NVarChar, 3, "request_unit"));
                // remark allows up to 250 characters.
                sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@remark", System.Data.SqlDbType.NVarChar, 250, "remark"));
                // 
                // sqlUpdateCommand1
                // 
                sqlUpdateCommand1.CommandText = "UPDATE master_book_water_itm SET scn = @scn, refNo = @refNo, book_date = @book_d" +
                    "ate, oprt_type = @oprt_type, shift = @shift, request_amt = @request_amt, reques" +
                    "t_unit = @request_unit, remark = @remark WHERE (oprt_type = @Original_oprt_type" +
                    ") AND (refNo = @Original_refNo) AND (scn = @Original_scn) AND (shift = @Origina" +
                    "l_shift)";
                // The UPDATE finds an item by its four original key values and rewrites all eight
                // columns. An item loaded with shift 1 and edited to shift 2 is located with shift
                // 1 and saved with shift 2.
                sqlUpdateCommand1.Connection = PortSqlMethod.sqlEGateway.GetConnection;
                sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@scn", System.Data.SqlDbType.NVarChar, 4, "scn"));
                sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@refNo", System.Data.SqlDbType.NVarChar, 20, "refNo"));
                sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@book_date", System.Data.SqlDbType.DateTime, 8, "book_date"));
                sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@oprt_type", System.Data.SqlDbType.NVarChar, 2, "oprt_type"));
                sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@shift", System.Data.SqlDbType.NVarChar, 1, "shift"));
                sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@request_amt", System.Data.SqlDbType.Float, 8, "request_amt"));
                sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@request_unit", System.Data.SqlDbType.NVarChar, 3, "request_unit"));
                sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@remark", System.Data.SqlDbType.NVarChar, 250, "remark"));
                // These four Original-version parameters match the four WHERE terms; they have no
                // gang_co term, unlike the gang item commands.
                sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_oprt_type", System.Data.SqlDbType.NVarChar, 2, System.Data.ParameterDirection.Input, false, 0, 0, "oprt_type", System.Data.DataRowVersion.Original, null));
                sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_refNo", System.Data.SqlDbType.NVarChar, 20, System.Data.ParameterDirection.Input, false, 0, 0, "refNo", System.Data.DataRowVersion.Original, null));
                sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_scn", System.Data.SqlDbType.NVarChar, 4, System.Data.ParameterDirection.Input, false, 0, 0, "scn", System.Data.DataRowVersion.Original, null));
                sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_shift", System.Data.SqlDbType.NVarChar, 1, System.Data.ParameterDirection.Input, false, 0, 0, "shift", System.Data.DataRowVersion.Original, null));
                // 
                // sqlDeleteCommand1
                // 
                sqlDeleteCommand1.CommandText = "DELETE FROM master_book_water_itm WHERE (oprt_type = @Original_oprt_type) AND (" +
                    "refNo = @Original_refNo) AND (scn = @Original_scn) AND (shift = @Original_shift" +
                    ")";
                // Deletes one water item by the same four-column original key.
                sqlDeleteCommand1.Connection = PortSqlMethod.sqlEGateway.GetConnection;
                // Each delete parameter reads the Original version, the only version a Deleted row
                // keeps.
                sqlDeleteCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_oprt_type", System.Data.SqlDbType.NVarChar, 2, System.Data.ParameterDirection.Input, false, 0, 0, "oprt_type", System.Data.DataRowVersion.Original, null));
                sqlDeleteCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_refNo", System.Data.SqlDbType.NVarChar, 20, System.Data.ParameterDirection.Input, false, 0, 0, "refNo", System.Data.DataRowVersion.Original, null));
                sqlDeleteCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_scn", System.Data.SqlDbType.NVarChar, 4, System.Data.ParameterDirection.Input, false, 0, 0, "scn", System.Data.DataRowVersion.Original, null));
                sqlDeleteCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_shift", System.Data.SqlDbType.NVarChar, 1, System.Data.ParameterDirection.Input, false, 0, 0, "shift", System.Data.DataRowVersion.Original, null));

                // Set only after all six water commands are configured.
                result = true;
            }
            catch (Exception Err)
            {
                // Builds the same three-part newline-joined message as the gang method; the
                // adapter fields may hold partly configured instances.
                errMsg = Err.TargetSite.Name + "\n" +
                    Err.Source + "\n" +
                    Err.Message;
            }

            // No exception leaves the method; false means errMsg describes the failure.
            return result;
        }
    }
}
