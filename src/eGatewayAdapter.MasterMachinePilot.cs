/*
 * Builds the write side of SqlDataAdapters for three booking tables on the eGateway connection: a
 * header and item pair for machine bookings, and a single adapter for pilotage bookings. Each
 * method replaces its adapter fields and attaches parameterised INSERT, UPDATE and DELETE commands
 * whose parameters are bound to DataSet columns. It also maps the default source table "Table" to
 * a DataSet table named like the database table. Both methods return a success flag and, on an
 * exception, leave the reason in the shared errMsg field. No select command is set here, so these
 * adapters carry only the commands that Update uses to write changes back.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.Common;

namespace ra.port.eGatewayLib
{
    public partial class eGatewayAdapter
    {
        // Create Master Book Machine Adapter
        public bool SetMasterBookMachineAd()
        {
            // Stays false unless every statement in the try block runs; a caller that gets false
            // should read errMsg for the cause.
            bool b = false;

            try
            {
                // master_book_machine_hdr
                this.adMasterMachineHdr = new SqlDataAdapter();
                // Both adapter fields get new instances on each call, so calling again discards
                // earlier commands and mappings instead of adding duplicate mappings. They are
                // assigned before the commands are filled in, so if an exception is thrown later
                // the fields still hold partly configured adapters.
                this.adMasterMachineItm = new SqlDataAdapter();

                // The commands are attached to the adapter empty and configured afterwards; the
                // adapter keeps references to these objects, so the later changes reach it.
                SqlCommand iCmd = new SqlCommand();
                SqlCommand uCmd = new SqlCommand();
                SqlCommand dCmd = new SqlCommand();

                this.adMasterMachineHdr.DeleteCommand = dCmd;
                this.adMasterMachineHdr.InsertCommand = iCmd;
                this.adMasterMachineHdr.UpdateCommand = uCmd;
                // Update(DataSet) on this adapter resolves the default source name "Table" through
                // this mapping and so works on the DataSet table master_book_machine_hdr. Each
                // column maps to a DataSet column of the same name, so renaming a DataSet column
                // needs this mapping changed too.
                this.adMasterMachineHdr.TableMappings.AddRange(new DataTableMapping[] {
                new DataTableMapping("Table", "master_book_machine_hdr", new DataColumnMapping[] {
                new DataColumnMapping("scn", "scn"),
                new DataColumnMapping("refNo", "refNo"),
                new DataColumnMapping("book_date", "book_date"),
                new DataColumnMapping("sa", "sa"),
                new DataColumnMapping("charge_to_acc", "charge_to_acc")})});

                // Runs for each row in the Added state during Update; SqlClient binds parameters
                // by name, so their order does not have to follow the column list.
                iCmd.CommandText = "INSERT INTO master_book_machine_hdr" +
                    "(scn, refNo, book_date, sa, charge_to_acc) " +
                    "VALUES (@scn, @refNo, @book_date, @sa, @charge_to_acc)";
                iCmd.Connection = PortSqlMethod.sqlEGateway.GetConnection;
                // Each parameter takes the current value of the named source column from the row
                // being written. The NVarChar sizes are the longest values sent, e.g. scn up to 4
                // characters and refNo up to 20.
                iCmd.Parameters.Add(new SqlParameter("@scn", SqlDbType.NVarChar, 4, "scn"));
                iCmd.Parameters.Add(new SqlParameter("@refNo", SqlDbType.NVarChar, 20, "refNo"));
                // For DateTime the size of 8 is the storage width, not a length limit; fixed-size
                // types ignore it.
                iCmd.Parameters.Add(new SqlParameter("@book_date", SqlDbType.DateTime, 8, "book_date"));
                iCmd.Parameters.Add(new SqlParameter("@sa", SqlDbType.NVarChar, 4, "sa"));
                iCmd.Parameters.Add(new SqlParameter("@charge_to_acc", SqlDbType.NVarChar, 10, "charge_to_acc"));

                // Runs for Modified rows. Header rows are identified by the pair refNo and scn,
                // and both key columns may themselves be changed by the SET list.
                uCmd.CommandText = "UPDATE master_book_machine_hdr SET scn = @scn, refNo = @refNo, " +
                    "book_date = @book_date, sa = @sa, charge_to_acc = @charge_to_acc " +
                    "WHERE (refNo = @Original_refNo) AND (scn = @Original_scn)";
                uCmd.Connection = PortSqlMethod.sqlEGateway.GetConnection;
                uCmd.Parameters.Add(new SqlParameter("@scn", SqlDbType.NVarChar, 4, "scn"));
                uCmd.Parameters.Add(new SqlParameter("@refNo", SqlDbType.NVarChar, 20, "refNo"));
                uCmd.Parameters.Add(new SqlParameter("@book_date", SqlDbType.DateTime, 8, "book_date"));
                uCmd.Parameters.Add(new SqlParameter("@sa", SqlDbType.NVarChar, 4, "sa"));
                uCmd.Parameters.Add(new SqlParameter("@charge_to_acc", SqlDbType.NVarChar, 10, "charge_to_acc"));
                // The Original_ parameters read DataRowVersion.Original, the values from before
                // the edit, so a key change still finds the stored row. If refNo A1 is edited to
                // A2, the WHERE matches A1 and the SET writes A2. Reading the current version
                // instead would look for A2, match no row, and Update reports zero affected rows
                // as a concurrency error.
                uCmd.Parameters.Add(new SqlParameter("@Original_refNo", SqlDbType.NVarChar, 20, ParameterDirection.Input, false, 0, 0, "refNo", DataRowVersion.Original, null));
                uCmd.Parameters.Add(new SqlParameter("@Original_scn", SqlDbType.NVarChar, 4, ParameterDirection.Input, false, 0, 0, "scn", DataRowVersion.Original, null));

                // Deleted rows have no current version to read, which is why the delete uses only
                // Original-version parameters.
                dCmd.CommandText = "DELETE FROM master_book_machine_hdr WHERE (refNo = @Original_refNo) AND (scn = @Original_scn)";
                dCmd.Connection = PortSqlMethod.sqlEGateway.GetConnection;
                dCmd.Parameters.Add(new SqlParameter("@Original_refNo", SqlDbType.NVarChar, 20, ParameterDirection.Input, false, 0, 0, "refNo", DataRowVersion.Original, null));
                dCmd.Parameters.Add(new SqlParameter("@Original_scn", SqlDbType.NVarChar, 4, ParameterDirection.Input, false, 0, 0, "scn", DataRowVersion.Original, null));

                // master_book_machine_itm
                SqlCommand iCmd1 = new SqlCommand();
                SqlCommand uCmd1 = new SqlCommand();
                SqlCommand dCmd1 = new SqlCommand();

                // The item adapter gets its own three commands; it shares no command objects with
                // the header adapter.
                this.adMasterMachineItm.DeleteCommand = dCmd1;
                this.adMasterMachineItm.InsertCommand = iCmd1;
                this.adMasterMachineItm.UpdateCommand = uCmd1;
                // Maps to the DataSet table master_book_machine_itm, which repeats scn, refNo and
                // book_date alongside the equipment detail.
                this.adMasterMachineItm.TableMappings.AddRange(new DataTableMapping[] {
                new DataTableMapping("Table", "master_book_machine_itm", new DataColumnMapping[] {
                new DataColumnMapping("scn", "scn"),
                new DataColumnMapping("refNo", "refNo"),
                new DataColumnMapping("book_date", "book_date"),
                new DataColumnMapping("type", "type"),
                new DataColumnMapping("equipment", "equipment"),
                new DataColumnMapping("used_from", "used_from"),
                new DataColumnMapping("used_to", "used_to"),
                new DataColumnMapping("required_no", "required_no"),
                new DataColumnMapping("location", "location"),
                new DataColumnMapping("remark", "remark")})});

                iCmd1.CommandText = "INSERT INTO master_book_machine_itm" +
                    "(scn, refNo, book_date, type, equipment, used_from, used_to, required_no, location, remark) " +
                    "VALUES (@scn, @refNo, @book_date, @type, @equipment, @used_from, @used_to, @required_no, @location, @remark)";
                iCmd1.Connection = PortSqlMethod.sqlEGateway.GetConnection;
                iCmd1.Parameters.Add(new SqlParameter("@scn", SqlDbType.NVarChar, 4, "scn"));
                iCmd1.Parameters.Add(new SqlParameter("@refNo", SqlDbType.NVarChar, 20, "refNo"));
                iCmd1.Parameters.Add(new SqlParameter("@book_date", SqlDbType.DateTime, 8, "book_date"));
                // type is a single character and forms part of the item key used below.
                iCmd1.Parameters.Add(new SqlParameter("@type", SqlDbType.NVarChar, 1, "type"));
                iCmd1.Parameters.Add(new SqlParameter("@equipment", SqlDbType.NVarChar, 10, "equipment"));
                iCmd1.Parameters.Add(new SqlParameter("@used_from", SqlDbType.DateTime, 8, "used_from"));
                iCmd1.Parameters.Add(new SqlParameter("@used_to", SqlDbType.DateTime, 8, "used_to"));
                // required_no is an Int; its size of 4 is the integer width, not a limit on the
                // value.
                iCmd1.Parameters.Add(new SqlParameter("@required_no", SqlDbType.Int, 4, "required_no"));
                iCmd1.Parameters.Add(new SqlParameter("@location", SqlDbType.NVarChar, 35, "location"));
                iCmd1.Parameters.Add(new SqlParameter("@remark", SqlDbType.NVarChar, 250, "remark"));

                // An item row is identified by four columns: equipment, refNo, scn and type.
                // Updates and deletes therefore tell apart items with the same refNo and scn by
                // their equipment and type. All four may be changed by the SET list.
                uCmd1.CommandText = "UPDATE master_book_machine_itm SET scn = @scn, refNo = @refNo, book_date = @book_date, " +
                    "type = @type, equipment = @equipment, used_from = @used_from, used_to = @used_to, required_no = @required_no, " +
                    "location = @location, remark = @remark WHERE (equipment = @Original_equipment) AND (refNo = @Original_refNo) " +
                    "AND (scn = @Original_scn) AND (type = @Original_type)";
                uCmd1.Connection = PortSqlMethod.sqlEGateway.GetConnection;
                uCmd1.Parameters.Add(new SqlParameter("@scn", SqlDbType.NVarChar, 4, "scn"));
                uCmd1.Parameters.Add(new SqlParameter("@refNo", SqlDbType.NVarChar, 20, "refNo"));
                uCmd1.Parameters.Add(new SqlParameter("@book_date", SqlDbType.DateTime, 8, "book_date"));
                uCmd1.Parameters.Add(new SqlParameter("@type", SqlDbType.NVarChar, 1, "type"));
                uCmd1.Parameters.Add(new SqlParameter("@equipment", SqlDbType.NVarChar, 10, "equipment"));
                uCmd1.Parameters.Add(new SqlParameter("@used_from", SqlDbType.DateTime, 8, "used_from"));
                uCmd1.Parameters.Add(new SqlParameter("@used_to", SqlDbType.DateTime, 8, "used_to"));
                uCmd1.Parameters.Add(new SqlParameter("@required_no", SqlDbType.Int, 4, "required_no"));
                uCmd1.Parameters.Add(new SqlParameter("@location", SqlDbType.NVarChar, 35, "location"));
                uCmd1.Parameters.Add(new SqlParameter("@remark", SqlDbType.NVarChar, 250, "remark"));
                // As in the header, every key part reads the Original row version. Changing
                // equipment from one code to another still matches the stored row by the old code.
                uCmd1.Parameters.Add(new SqlParameter("@Original_equipment", SqlDbType.NVarChar, 10, ParameterDirection.Input, false, 0, 0, "equipment", DataRowVersion.Original, null));
                uCmd1.Parameters.Add(new SqlParameter("@Original_refNo", SqlDbType.NVarChar, 20, ParameterDirection.Input, false, 0, 0, "refNo", DataRowVersion.Original, null));
                uCmd1.Parameters.Add(new SqlParameter("@Original_scn", SqlDbType.NVarChar, 4, ParameterDirection.Input, false, 0, 0, "scn", DataRowVersion.Original, null));
                uCmd1.Parameters.Add(new SqlParameter("@Original_type", SqlDbType.NVarChar, 1, ParameterDirection.Input, false, 0, 0, "type", DataRowVersion.Original, null));

                // The delete affects a row only when all four original key values match.
                dCmd1.CommandText = "DELETE FROM master_book_machine_itm WHERE (equipment = @Original_equipment) AND (refNo = @Original_refNo) AND (scn = @Original_scn) AND (type = @Original_type)";
                dCmd1.Connection = PortSqlMethod.sqlEGateway.GetConnection;
                dCmd1.Parameters.Add(new SqlParameter("@Original_equipment", SqlDbType.NVarChar, 10, ParameterDirection.Input, false, 0, 0, "equipment", DataRowVersion.Original, null));
                dCmd1.Parameters.Add(new SqlParameter("@Original_refNo", SqlDbType.NVarChar, 20, ParameterDirection.Input, false, 0, 0, "refNo", DataRowVersion.Original, null));
                dCmd1.Parameters.Add(new SqlParameter("@Original_scn", SqlDbType.NVarChar, 4, ParameterDirection.Input, false, 0, 0, "scn", DataRowVersion.Original, null));
                dCmd1.Parameters.Add(new SqlParameter("@Original_type", SqlDbType.NVarChar, 1, ParameterDirection.Input, false, 0, 0, "type", DataRowVersion.Original, null));

                // Reached only when every command and mapping has been set, so true means both
                // adapters are configured.
                b = true;
            }
            catch (Exception e)
            {
                // The error text is the failing method name, the exception source and the message,
                // one per line. errMsg is overwritten here, not appended to, so it holds only this
                // failure.
                errMsg = e.TargetSite.Name + "\n";
                errMsg += e.Source + "\n";
                errMsg += e.Message;
            }

            // After a caught exception this returns false; the exception is not rethrown.
            return b;
        }

        // Create Master Book Pilotage Adapter
        public bool SetMasterBookPilotAd()
        {
            // Same success flag as the machine adapter: false with errMsg set means the pilotage
            // adapter could not be set up.
            bool b = false;

            try
            {
                // master_book_pilotage
                this.adMasterPilot = new SqlDataAdapter();

                // Only adMasterPilot is created here; pilotage has no item adapter, so everything
                // goes through this one adapter.
                SqlCommand iCmd = new SqlCommand();
                SqlCommand uCmd = new SqlCommand();
                SqlCommand dCmd = new SqlCommand();

                this.adMasterPilot.DeleteCommand = dCmd;
                this.adMasterPilot.InsertCommand = iCmd;
                this.adMasterPilot.UpdateCommand = uCmd;
                // Maps "Table" to the DataSet table master_book_pilotage; besides the header
                // columns it carries service_type and movement_type.
                this.adMasterPilot.TableMappings.AddRange(new DataTableMapping[] {
                new DataTableMapping("Table", "master_book_pilotage", new DataColumnMapping[] {
                new DataColumnMapping("scn", "scn"),
                new DataColumnMapping("refNo", "refNo"),
                new DataColumnMapping("book_date", "book_date"),
                new DataColumnMapping("sa", "sa"),
                new DataColumnMapping("charge_to_acc", "charge_to_acc"),
                new DataColumnMapping("service_type", "service_type"),
                new DataColumnMapping("movement_type", "movement_type")})});

                iCmd.CommandText = "INSERT INTO master_book_pilotage" +
                    "(scn, refNo, book_date, sa, charge_to_acc, service_type, movement_type) " +
                    "VALUES (@scn, @refNo, @book_date, @sa, @charge_to_acc, @service_type, @movement_type)";
                iCmd.Connection = PortSqlMethod.sqlEGateway.GetConnection;
                iCmd.Parameters.Add(new SqlParameter("@scn", SqlDbType.NVarChar, 4, "scn"));
                iCmd.Parameters.Add(new SqlParameter("@refNo", SqlDbType.NVarChar, 20, "refNo"));
                iCmd.Parameters.Add(new SqlParameter("@book_date", SqlDbType.DateTime, 8, "book_date"));
                iCmd.Parameters.Add(new SqlParameter("@sa", SqlDbType.NVarChar, 4, "sa"));
                iCmd.Parameters.Add(new SqlParameter("@charge_to_acc", SqlDbType.NVarChar, 10, "charge_to_acc"));
                // service_type takes up to 3 characters and movement_type up to 6.
                iCmd.Parameters.Add(new SqlParameter("@service_type", SqlDbType.NVarChar, 3, "service_type"));
                iCmd.Parameters.Add(new SqlParameter("@movement_type", SqlDbType.NVarChar, 6, "movement_type"));

                // Pilotage rows are keyed like machine headers, by refNo and scn, so editing
                // service_type or movement_type does not change which row is matched.
                uCmd.CommandText = "UPDATE master_book_pilotage SET scn = @scn, refNo = @refNo, book_date = @book_date, " +
                    "sa = @sa, charge_to_acc = @charge_to_acc, service_type = @service_type, movement_type = @movement_type " +
                    "WHERE (refNo = @Original_refNo) AND (scn = @Original_scn)";
                uCmd.Connection = PortSqlMethod.sqlEGateway.GetConnection;
                uCmd.Parameters.Add(new SqlParameter("@scn", SqlDbType.NVarChar, 4, "scn"));
                uCmd.Parameters.Add(new SqlParameter("@refNo", SqlDbType.NVarChar, 20, "refNo"));
                uCmd.Parameters.Add(new SqlParameter("@book_date", SqlDbType.DateTime, 8, "book_date"));
                uCmd.Parameters.Add(new SqlParameter("@sa", SqlDbType.NVarChar, 4, "sa"));
                uCmd.Parameters.Add(new SqlParameter("@charge_to_acc", SqlDbType.NVarChar, 10, "charge_to_acc"));
                uCmd.Parameters.Add(new SqlParameter("@service_type", SqlDbType.NVarChar, 3, "service_type"));
                uCmd.Parameters.Add(new SqlParameter("@movement_type", SqlDbType.NVarChar, 6, "movement_type"));
                // Original row values keep the match on the stored key even when refNo or scn were
                // edited in the DataSet.
                uCmd.Parameters.Add(new SqlParameter("@Original_refNo", SqlDbType.NVarChar, 20, ParameterDirection.Input, false, 0, 0, "refNo", DataRowVersion.Original, null));
                uCmd.Parameters.Add(new SqlParameter("@Original_scn", SqlDbType.NVarChar, 4, ParameterDirection.Input, false, 0, 0, "scn", DataRowVersion.Original, null));

                // Deleted rows are matched by their original refNo and scn only.
                dCmd.CommandText = "DELETE FROM master_book_pilotage WHERE (refNo = @Original_refNo) AND (scn = @Original_scn)";
                dCmd.Connection = PortSqlMethod.sqlEGateway.GetConnection;
                dCmd.Parameters.Add(new SqlParameter("@Original_refNo", SqlDbType.NVarChar, 20, ParameterDirection.Input, false, 0, 0, "refNo", DataRowVersion.Original, null));
                dCmd.Parameters.Add(new SqlParameter("@Original_scn", SqlDbType.NVarChar, 4, ParameterDirection.Input, false, 0, 0, "scn", DataRowVersion.Original, null));

                // Set after the last command is configured, so true means insert, update and
                // delete are all in place.
                b = true;

            }
            catch (Exception e)
            {
                // Builds the same three-line error text as the machine adapter, replacing any
                // earlier errMsg.
                errMsg = e.TargetSite.Name + "\n";
                errMsg += e.Source + "\n";
                errMsg += e.Message;
            }
            return b;
        }
    }
}
