/*
 * Builds SqlDataAdapters whose insert, update and delete commands write changed DataTable rows
 * back to the database; no select command is set on any of them here. SetMasterBookFoodAd wires
 * the food-booking header and item adapters with inline SQL and reports failure through its return
 * value and errMsg. SetScnAd wires six adapters for the SCN tables to stored procedures, mostly
 * through parameter helpers that receive each command by ref together with a procedure name. Every
 * command built here with an explicit connection takes it from
 * PortSqlMethod.sqlEGateway.GetConnection. Both entry points replace the adapter fields with new
 * instances, so they must run before any Update call that uses those fields.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using System.Data;
using System.Data.SqlClient;

namespace ra.port.eGatewayLib
{
    public partial class eGatewayAdapter
    {
        /// <summary>
        /// Returns true only when the try block reaches its end. On any exception it returns false
        /// and leaves the text in errMsg. The adapter fields are already replaced at that point, so
        /// a false result can leave them holding adapters with only part of their commands
        /// configured.
        /// </summary>
        public bool SetMasterBookFoodAd()
        {
            // Stays false unless every command below is configured without throwing.
            bool flag = false;
            try
            {
                // Each call discards the previous adapters and builds fresh ones, so the setup is
                // repeatable but never additive.
                this.adMasterFoodHdr = new SqlDataAdapter();
                this.adMasterFoodItm = new SqlDataAdapter();

                #region masterFoodHdr
                SqlCommand insertCmd = new SqlCommand();
                SqlCommand updCmd = new SqlCommand();
                SqlCommand delCmd = new SqlCommand();

                // The commands are attached before they are filled in; because the adapter holds
                // the same command objects, the text and parameters set afterwards still take
                // effect.
                this.adMasterFoodHdr.DeleteCommand = delCmd;
                this.adMasterFoodHdr.InsertCommand = insertCmd;
                this.adMasterFoodHdr.UpdateCommand = updCmd;
                // Maps the default source table name "Table" to the DataTable
                // "master_book_food_hdr", so Update called with a DataSet finds that table; each
                // column maps to a column of the same name.
                this.adMasterFoodHdr.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] 
                {
                    new System.Data.Common.DataTableMapping("Table", 
                    "master_book_food_hdr", 
                    new System.Data.Common.DataColumnMapping[] {
                        new System.Data.Common.DataColumnMapping("scn", "scn"),
                        new System.Data.Common.DataColumnMapping("refNo", "refNo"),
                        new System.Data.Common.DataColumnMapping("book_date", "book_date"),
                        new System.Data.Common.DataColumnMapping("sa", "sa"),
                        new System.Data.Common.DataColumnMapping("charge_to_acc", "charge_to_acc"),
                        new System.Data.Common.DataColumnMapping("custom_reg_no", "custom_reg_no"),
                        new System.Data.Common.DataColumnMapping("ttl_ton", "ttl_ton")
                        }
                    )
                });
                // 
                // insertCmd
                // 
                insertCmd.CommandText = "INSERT INTO master_book_food_hdr(scn, refNo, book_date, sa, charge_to_acc, custom_reg_no, ttl_ton) VALUES (@scn, @refNo, @book_date, @sa, @charge_to_acc, @custom_reg_no, @ttl_ton)";
                // When Update finds this connection closed, it opens the connection for the batch
                // and closes it again afterwards.
                insertCmd.Connection = PortSqlMethod.sqlEGateway.GetConnection;
                // The four-argument form binds the parameter to the named source column, so during
                // Update each row's current value is sent. An NVarChar size of 4 caps what is
                // transmitted: a five-character scn would be cut to four.
                insertCmd.Parameters.Add(new SqlParameter("@scn", System.Data.SqlDbType.NVarChar, 4, "scn"));
                insertCmd.Parameters.Add(new SqlParameter("@refNo", System.Data.SqlDbType.NVarChar, 20, "refNo"));
                // For fixed-size types such as DateTime and Float, the size argument has no effect
                // on the value sent.
                insertCmd.Parameters.Add(new SqlParameter("@book_date", System.Data.SqlDbType.DateTime, 8, "book_date"));
                insertCmd.Parameters.Add(new SqlParameter("@sa", System.Data.SqlDbType.NVarChar, 4, "sa"));
                insertCmd.Parameters.Add(new SqlParameter("@charge_to_acc", System.Data.SqlDbType.NVarChar, 10, "charge_to_acc"));
                insertCmd.Parameters.Add(new SqlParameter("@custom_reg_no", System.Data.SqlDbType.NVarChar, 20, "custom_reg_no"));
                // ttl_ton is the last header column inserted; the insert has no WHERE clause and
                // no refresh select.
                insertCmd.Parameters.Add(new SqlParameter("@ttl_ton", System.Data.SqlDbType.Float, 8, "ttl_ton"));
                // 
                // updCmd
                // 
                updCmd.CommandText = "UPDATE master_book_food_hdr " +
                    "SET scn = @scn, refNo = @refNo, book_date = @book_date, sa = @sa, charge_to_acc = @charge_to_acc, custom_reg_no = @custom_reg_no, ttl_ton = @ttl_ton " +
                    "WHERE (refNo = @Original_refNo) " +
                    "AND (scn = @Original_scn) " +
                    "AND (book_date = @Original_book_date) " +
                    "AND (charge_to_acc = @Original_charge_to_acc OR @Original_charge_to_acc IS NULL AND charge_to_acc IS NULL) " +
                    "AND (sa = @Original_sa); " +
                    "SELECT scn, refNo, book_date, sa, charge_to_acc, pipeline, tanker, boat " +
                    "FROM master_book_food_hdr " +
                    "WHERE (refNo = @refNo) AND (scn = @scn)";
                // The WHERE clause is an optimistic check against the values the row had when
                // loaded. charge_to_acc uses a null-safe test: if the original value and the
                // stored value are both NULL, the second branch matches. If another writer changed
                // any checked column, zero rows are affected and Update raises
                // DBConcurrencyException. The trailing SELECT finds the row again by its new refNo
                // and scn, so the refreshed values can flow back into the DataRow.
                updCmd.Connection = PortSqlMethod.sqlEGateway.GetConnection;
                // The first seven parameters carry the new (current) values used in the SET list
                // and in the refresh SELECT.
                updCmd.Parameters.Add(new SqlParameter("@scn", System.Data.SqlDbType.NVarChar, 4, "scn"));
                updCmd.Parameters.Add(new SqlParameter("@refNo", System.Data.SqlDbType.NVarChar, 20, "refNo"));
                updCmd.Parameters.Add(new SqlParameter("@book_date", System.Data.SqlDbType.DateTime, 8, "book_date"));
                updCmd.Parameters.Add(new SqlParameter("@sa", System.Data.SqlDbType.NVarChar, 4, "sa"));
                updCmd.Parameters.Add(new SqlParameter("@charge_to_acc", System.Data.SqlDbType.NVarChar, 10, "charge_to_acc"));
                updCmd.Parameters.Add(new SqlParameter("@custom_reg_no", System.Data.SqlDbType.NVarChar, 20, "custom_reg_no"));
                updCmd.Parameters.Add(new SqlParameter("@ttl_ton", System.Data.SqlDbType.Float, 8, "ttl_ton"));
                // Original-version parameters send the value as loaded, not as edited. If refNo
                // was edited from A to B, the statement runs SET refNo = B WHERE refNo = A, so key
                // edits still locate the stored row.
                updCmd.Parameters.Add(new SqlParameter("@Original_refNo", System.Data.SqlDbType.NVarChar, 20, System.Data.ParameterDirection.Input, false, 0, 0, "refNo", System.Data.DataRowVersion.Original, null));
                updCmd.Parameters.Add(new SqlParameter("@Original_scn", System.Data.SqlDbType.NVarChar, 4, System.Data.ParameterDirection.Input, false, 0, 0, "scn", System.Data.DataRowVersion.Original, null));
                // book_date takes part in the match, so a booking whose date was changed elsewhere
                // is not overwritten.
                updCmd.Parameters.Add(new SqlParameter("@Original_book_date", System.Data.SqlDbType.DateTime, 8, System.Data.ParameterDirection.Input, false, 0, 0, "book_date", System.Data.DataRowVersion.Original, null));
                // A null original is passed as a database null, which is what lets the IS NULL
                // branch of the charge_to_acc test match.
                updCmd.Parameters.Add(new SqlParameter("@Original_charge_to_acc", System.Data.SqlDbType.NVarChar, 10, System.Data.ParameterDirection.Input, false, 0, 0, "charge_to_acc", System.Data.DataRowVersion.Original, null));
                updCmd.Parameters.Add(new SqlParameter("@Original_sa", System.Data.SqlDbType.NVarChar, 4, System.Data.ParameterDirection.Input, false, 0, 0, "sa", System.Data.DataRowVersion.Original, null));
                // 
                // delCmd
                // 
                delCmd.CommandText = "DELETE FROM master_book_food_hdr " +
                    "WHERE " +
                    "(refNo = @Original_refNo) AND " +
                    "(scn = @Original_scn) AND " +
                    "(book_date = @Original_book_date) AND " +
                    "(charge_to_acc = @Original_charge_to_acc OR @Original_charge_to_acc IS NULL AND charge_to_acc IS NULL)";
                // Deletes by the loaded refNo, scn, book_date and charge_to_acc, with
                // charge_to_acc compared null-safely as in the update. A row already removed or
                // changed elsewhere leaves zero rows affected and fails the Update.
                delCmd.Connection = PortSqlMethod.sqlEGateway.GetConnection;
                delCmd.Parameters.Add(new SqlParameter("@Original_refNo", System.Data.SqlDbType.NVarChar, 20, System.Data.ParameterDirection.Input, false, 0, 0, "refNo", System.Data.DataRowVersion.Original, null));
                delCmd.Parameters.Add(new SqlParameter("@Original_scn", System.Data.SqlDbType.NVarChar, 4, System.Data.ParameterDirection.Input, false, 0, 0, "scn", System.Data.DataRowVersion.Original, null));
                delCmd.Parameters.Add(new SqlParameter("@Original_book_date", System.Data.SqlDbType.DateTime, 8, System.Data.ParameterDirection.Input, false, 0, 0, "book_date", System.Data.DataRowVersion.Original, null));
                delCmd.Parameters.Add(new SqlParameter("@Original_charge_to_acc", System.Data.SqlDbType.NVarChar, 10, System.Data.ParameterDirection.Input, false, 0, 0, "charge_to_acc", System.Data.DataRowVersion.Original, null));
                delCmd.Parameters.Add(new SqlParameter("@Original_sa", System.Data.SqlDbType.NVarChar, 4, System.Data.ParameterDirection.Input, false, 0, 0, "sa", System.Data.DataRowVersion.Original, null));
                #endregion

                #region masterFoodItm

                // The item adapter follows the same pattern as the header adapter. It has a wider
                // key: oprt_type, refNo, scn and shift.
                SqlCommand insertFItemCmd = new SqlCommand();
                SqlCommand updFItemCmd = new SqlCommand();
                SqlCommand delFItemCmd = new SqlCommand();

                this.adMasterFoodItm.DeleteCommand = delFItemCmd;
                this.adMasterFoodItm.InsertCommand = insertFItemCmd;
                this.adMasterFoodItm.UpdateCommand = updFItemCmd;
                // Maps "Table" to the DataTable "master_book_food_itm" with same-named columns.
                this.adMasterFoodItm.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] 
                {
                    new System.Data.Common.DataTableMapping("Table", 
                    "master_book_food_itm", 
                    new System.Data.Common.DataColumnMapping[] {
                        new System.Data.Common.DataColumnMapping("scn", "scn"),
                        new System.Data.Common.DataColumnMapping("refNo", "refNo"),
                        new System.Data.Common.DataColumnMapping("oprt_type", "oprt_type"),
                        new System.Data.Common.DataColumnMapping("shift", "shift"),
                        new System.Data.Common.DataColumnMapping("book_date", "book_date"),
                        new System.Data.Common.DataColumnMapping("request_amt", "request_amt"),
                        new System.Data.Common.DataColumnMapping("request_unit", "request_unit"),
                        new System.Data.Common.DataColumnMapping("remark", "remark")}
                        )
                });

                // 
                // insertCmd
                // 
                insertFItemCmd.CommandText = "INSERT INTO master_book_food_itm(scn, refNo, oprt_type, shift, book_date, request_amt, request_unit, remark) VALUES (@scn, @refNo, @oprt_type, @shift, @book_date, @request_amt, @request_unit, @remark)";
                // Item inserts carry the full row, including remark, from each row's current
                // version.
                insertFItemCmd.Connection = PortSqlMethod.sqlEGateway.GetConnection;
                insertFItemCmd.Parameters.Add(new SqlParameter("@scn", System.Data.SqlDbType.NVarChar, 4, "scn"));
                insertFItemCmd.Parameters.Add(new SqlParameter("@refNo", System.Data.SqlDbType.NVarChar, 20, "refNo"));
                // oprt_type is capped at 2 characters and shift at 1, so longer values are
                // truncated before they reach the server.
                insertFItemCmd.Parameters.Add(new SqlParameter("@oprt_type", System.Data.SqlDbType.NVarChar, 2, "oprt_type"));
                insertFItemCmd.Parameters.Add(new SqlParameter("@shift", System.Data.SqlDbType.NVarChar, 1, "shift"));
                insertFItemCmd.Parameters.Add(new SqlParameter("@book_date", System.Data.SqlDbType.DateTime, 8, "book_date"));
                insertFItemCmd.Parameters.Add(new SqlParameter("@request_amt", System.Data.SqlDbType.Float, 8, "request_amt"));
                insertFItemCmd.Parameters.Add(new SqlParameter("@request_unit", System.Data.SqlDbType.NVarChar, 3, "request_unit"));
                // remark accepts up to 250 characters.
                insertFItemCmd.Parameters.Add(new SqlParameter("@remark", System.Data.SqlDbType.NVarChar, 250, "remark"));

                // 
                // updCmd
                // 
                updFItemCmd.CommandText = "UPDATE master_book_food_itm " +
                    "SET scn = @scn, refNo = @refNo, oprt_type = @oprt_type, shift = @shift, book_date = @book_date, request_amt = @request_amt, request_unit = @request_unit, remark = @remark " +
                    "WHERE (oprt_type = @Original_oprt_type) AND (refNo = @Original_refNo) AND (scn = @Original_scn) AND (shift = @Original_shift) AND (book_date = @Original_book_date) AND (remark = @Original_remark OR @Original_remark IS NULL AND remark IS NULL) AND (request_amt = @Original_request_amt OR @Original_request_amt IS NULL AND request_amt IS NULL) AND (request_unit = @Original_request_unit OR @Original_request_unit IS NULL AND request_unit IS NULL); " +
                    "SELECT scn, refNo, oprt_type, shift, book_date, request_amt, request_unit, remark " +
                    "FROM master_book_food_itm " +
                    "WHERE (oprt_type = @oprt_type) AND (refNo = @refNo) AND (scn = @scn) AND (shift = @shift)";

                // The match uses the four loaded key columns plus book_date. It also checks
                // remark, request_amt and request_unit null-safely: a remark loaded as NULL still
                // matches a stored NULL. A change by another writer to any of these fails the
                // update as a concurrency error. The refresh SELECT uses the new key values, so
                // edited keys still find the updated row.
                updFItemCmd.Connection = PortSqlMethod.sqlEGateway.GetConnection;
                // Current-version values feed both the SET list and the refresh SELECT's WHERE
                // clause.
                updFItemCmd.Parameters.Add(new SqlParameter("@scn", System.Data.SqlDbType.NVarChar, 4, "scn"));
                updFItemCmd.Parameters.Add(new SqlParameter("@refNo", System.Data.SqlDbType.NVarChar, 20, "refNo"));
                updFItemCmd.Parameters.Add(new SqlParameter("@oprt_type", System.Data.SqlDbType.NVarChar, 2, "oprt_type"));
                updFItemCmd.Parameters.Add(new SqlParameter("@shift", System.Data.SqlDbType.NVarChar, 1, "shift"));
                updFItemCmd.Parameters.Add(new SqlParameter("@book_date", System.Data.SqlDbType.DateTime, 8, "book_date"));
                updFItemCmd.Parameters.Add(new SqlParameter("@request_amt", System.Data.SqlDbType.Float, 8, "request_amt"));
                updFItemCmd.Parameters.Add(new SqlParameter("@request_unit", System.Data.SqlDbType.NVarChar, 3, "request_unit"));
                updFItemCmd.Parameters.Add(new SqlParameter("@remark", System.Data.SqlDbType.NVarChar, 250, "remark"));
                // One Original parameter exists for each column in the update's WHERE clause,
                // bound with DataRowVersion.Original.
                updFItemCmd.Parameters.Add(new SqlParameter("@Original_oprt_type", System.Data.SqlDbType.NVarChar, 2, System.Data.ParameterDirection.Input, false, 0, 0, "oprt_type", System.Data.DataRowVersion.Original, null));
                updFItemCmd.Parameters.Add(new SqlParameter("@Original_refNo", System.Data.SqlDbType.NVarChar, 20, System.Data.ParameterDirection.Input, false, 0, 0, "refNo", System.Data.DataRowVersion.Original, null));
                updFItemCmd.Parameters.Add(new SqlParameter("@Original_scn", System.Data.SqlDbType.NVarChar, 4, System.Data.ParameterDirection.Input, false, 0, 0, "scn", System.Data.DataRowVersion.Original, null));
                updFItemCmd.Parameters.Add(new SqlParameter("@Original_shift", System.Data.SqlDbType.NVarChar, 1, System.Data.ParameterDirection.Input, false, 0, 0, "shift", System.Data.DataRowVersion.Original, null));
                updFItemCmd.Parameters.Add(new SqlParameter("@Original_book_date", System.Data.SqlDbType.DateTime, 8, System.Data.ParameterDirection.Input, false, 0, 0, "book_date", System.Data.DataRowVersion.Original, null));
                // A NULL original remark is passed as a database null so that the IS NULL branch
                // can match.
                updFItemCmd.Parameters.Add(new SqlParameter("@Original_remark", System.Data.SqlDbType.NVarChar, 250, System.Data.ParameterDirection.Input, false, 0, 0, "remark", System.Data.DataRowVersion.Original, null));
                // request_amt is compared as float, so the match depends on the loaded value
                // round-tripping exactly.
                updFItemCmd.Parameters.Add(new SqlParameter("@Original_request_amt", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, 0, 0, "request_amt", System.Data.DataRowVersion.Original, null));
                updFItemCmd.Parameters.Add(new SqlParameter("@Original_request_unit", System.Data.SqlDbType.NVarChar, 3, System.Data.ParameterDirection.Input, false, 0, 0, "request_unit", System.Data.DataRowVersion.Original, null));
                // 
                // delCmd
                // 
                delFItemCmd.CommandText = "DELETE FROM master_book_food_itm " +
                    "WHERE " +
                    "(oprt_type = @Original_oprt_type) AND " +
                    "(refNo = @Original_refNo) AND " +
                    "(scn = @Original_scn) AND " + 
                    "(shift = @Original_shift)";
                // The item delete matches only the four loaded key columns, so it removes the row
                // even if its amount, unit, date or remark changed in the meantime.
                delFItemCmd.Connection = PortSqlMethod.sqlEGateway.GetConnection;
                // The parameters correspond one for one to the four columns in the delete's WHERE
                // clause.
                delFItemCmd.Parameters.Add(new SqlParameter("@Original_oprt_type", System.Data.SqlDbType.NVarChar, 2, System.Data.ParameterDirection.Input, false, 0, 0, "oprt_type", System.Data.DataRowVersion.Original, null));
                delFItemCmd.Parameters.Add(new SqlParameter("@Original_refNo", System.Data.SqlDbType.NVarChar, 20, System.Data.ParameterDirection.Input, false, 0, 0, "refNo", System.Data.DataRowVersion.Original, null));
                delFItemCmd.Parameters.Add(new SqlParameter("@Original_scn", System.Data.SqlDbType.NVarChar, 4, System.Data.ParameterDirection.Input, false, 0, 0, "scn", System.Data.DataRowVersion.Original, null));
                delFItemCmd.Parameters.Add(new SqlParameter("@Original_shift", System.Data.SqlDbType.NVarChar, 1, System.Data.ParameterDirection.Input, false, 0, 0, "shift", System.Data.DataRowVersion.Original, null));
                #endregion
                // Reached only after both adapters are fully configured.
                flag = true;
            }
            catch (Exception ex)
            {
                // The exception is absorbed rather than rethrown: method name, source and message
                // are joined with newlines into errMsg for the caller to show.
                this.errMsg = ex.TargetSite.Name + "\n" + ex.Source + "\n" + ex.Message;
            }

            // True means both food adapters are ready for Update; false means errMsg holds the
            // reason.
            return flag;
        }

        /// <summary>
        /// Builds the six SCN adapters in turn. There is no catch and no return value, so unlike
        /// SetMasterBookFoodAd any exception reaches the caller, and adapters built before the
        /// failure remain assigned. Each helper shown here assigns only its own adapter field.
        /// </summary>
        public void SetScnAd()
        {

            setApply_ScnCmd();
            setApply_Scn_CargoCmd();
            setApply_ScnCargoDtlsCmd();
            setApply_Scn_PartnerCmd();
            setApply_Scn_PortOprtCmd();
            setApply_Scn_VslCmd();
        }

        /// <summary>
        /// The insert, update and delete commands for the main SCN table are all filled by the same
        /// parameter helper with different procedure names, so the three procedures receive the
        /// same parameter set.
        /// </summary>
        private void setApply_ScnCmd()
        {
            this.adScn = new SqlDataAdapter();
            SqlCommand iscnCmd = new SqlCommand();
            SqlCommand upscnCmd = new SqlCommand();
            SqlCommand delscnCmd = new SqlCommand();
            // The command is passed by ref, so the helper works on the same instance that is then
            // attached to the adapter.
            setApply_SCNParameter(ref iscnCmd, "sp_InsertApplySCN");
            this.adScn.InsertCommand = iscnCmd;
            setApply_SCNParameter(ref upscnCmd, "sp_UpdApplySCN");
            this.adScn.UpdateCommand = upscnCmd;
            setApply_SCNParameter(ref delscnCmd, "sp_DeleteApplySCN");
            this.adScn.DeleteCommand = delscnCmd;
        }

        /// <summary>
        /// The cargo adapter follows the same pattern: one helper fills insert, update and delete,
        /// differing only in the procedure name.
        /// </summary>
        private void setApply_Scn_CargoCmd()
        {
            this.adScnCargo = new SqlDataAdapter();
            SqlCommand ins_scncargoCmd = new SqlCommand();
            SqlCommand up_scncargoCmd = new SqlCommand();
            SqlCommand del_scncargoCmd = new SqlCommand();
            setApply_SCN_CargoParameter(ref ins_scncargoCmd, "sp_InsertApplySCNCargo");
            this.adScnCargo.InsertCommand = ins_scncargoCmd;
            setApply_SCN_CargoParameter(ref up_scncargoCmd, "sp_UpdApplySCNCargo");
            this.adScnCargo.UpdateCommand = up_scncargoCmd;
            setApply_SCN_CargoParameter(ref del_scncargoCmd, "sp_DeleteApplySCNCargo");
            this.adScnCargo.DeleteCommand = del_scncargoCmd;
        }

        /// <summary>
        /// The partner insert and update are filled by the helper. The delete is built here, so the
        /// delete procedure receives only the two loaded key values, own_refNo and type.
        /// </summary>
        private void setApply_Scn_PartnerCmd()
        {
            this.adScnPartner = new SqlDataAdapter();
            SqlCommand ins_scnpartnerCmd = new SqlCommand();
            SqlCommand up_scnpartnerCmd = new SqlCommand();
            setApply_SCN_PartnerParameter(ref ins_scnpartnerCmd, "sp_InsertApplySCNPartner");
            this.adScnPartner.InsertCommand = ins_scnpartnerCmd;
            setApply_SCN_PartnerParameter(ref up_scnpartnerCmd, "sp_UpdApplySCNPartner");
            this.adScnPartner.UpdateCommand = up_scnpartnerCmd;
            // This constructor sets the procedure name and the connection in one step; CommandType
            // must still be set for the name to run as a stored procedure.
            SqlCommand del_scncargoCmd = new SqlCommand("sp_DeleteApplySCNPartner", PortSqlMethod.sqlEGateway.GetConnection);
            del_scncargoCmd.CommandType = System.Data.CommandType.StoredProcedure;
            del_scncargoCmd.Parameters.Clear();
            // Original-version binding makes the delete target the partner row as it was loaded,
            // even if own_refNo or type were edited before deletion.
            del_scncargoCmd.Parameters.Add(new SqlParameter("@Original_own_refNo", System.Data.SqlDbType.NVarChar, 20, System.Data.ParameterDirection.Input, false, 0, 0, "own_refNo", System.Data.DataRowVersion.Original, null));
            del_scncargoCmd.Parameters.Add(new SqlParameter("@Original_type", System.Data.SqlDbType.NVarChar, 1, System.Data.ParameterDirection.Input, false, 0, 0, "type", System.Data.DataRowVersion.Original, null));
            this.adScnPartner.DeleteCommand = del_scncargoCmd;
        }
        /// <summary>
        /// The port-operator update gets the helper's parameters plus two Original-version key
        /// parameters, so the procedure can locate the stored row even when own_refNo or
        /// port_operator was edited. The delete is built here with just those two keys.
        /// </summary>
        private void setApply_Scn_PortOprtCmd()
        {
            this.adScnPortOprt = new SqlDataAdapter();
            SqlCommand ins_scnportoprtCmd = new SqlCommand();
            SqlCommand up_scnportoprtCmd = new SqlCommand();
            setApply_SCN_PortOprtParameter(ref ins_scnportoprtCmd, "sp_InsertApplySCNPortOprt");
            this.adScnPortOprt.InsertCommand = ins_scnportoprtCmd;
            setApply_SCN_PortOprtParameter(ref up_scnportoprtCmd, "sp_UpdApplySCNPortOprt");

            // These parameters are appended after the helper's parameters and are bound to the
            // loaded values, not the edited ones.
            up_scnportoprtCmd.Parameters.Add(new SqlParameter("@Original_own_refNo", System.Data.SqlDbType.NVarChar, 20, System.Data.ParameterDirection.Input, false, 0, 0, "own_refNo", System.Data.DataRowVersion.Original, null));
            up_scnportoprtCmd.Parameters.Add(new SqlParameter("@Original_port_operator", System.Data.SqlDbType.NVarChar, 6, System.Data.ParameterDirection.Input, false, 0, 0, "port_operator", System.Data.DataRowVersion.Original, null));

            this.adScnPortOprt.UpdateCommand = up_scnportoprtCmd;
            // port_operator is capped at 6 characters in both the update and the delete key
            // parameters.
            SqlCommand del_scncargoCmd = new SqlCommand("sp_DeleteApplySCNPortOprt", PortSqlMethod.sqlEGateway.GetConnection);
            del_scncargoCmd.CommandType = System.Data.CommandType.StoredProcedure;
            del_scncargoCmd.Parameters.Add(new SqlParameter("@Original_own_refNo", System.Data.SqlDbType.NVarChar, 20, System.Data.ParameterDirection.Input, false, 0, 0, "own_refNo", System.Data.DataRowVersion.Original, null));
            del_scncargoCmd.Parameters.Add(new SqlParameter("@Original_port_operator", System.Data.SqlDbType.NVarChar, 6, System.Data.ParameterDirection.Input, false, 0, 0, "port_operator", System.Data.DataRowVersion.Original, null));
            this.adScnPortOprt.DeleteCommand = del_scncargoCmd;
        }

        /// <summary>
        /// The vessel adapter follows the port-operator pattern with a single key: the update gets
        /// an extra Original own_refNo parameter after the helper's set, and the delete procedure
        /// receives only that value.
        /// </summary>
        private void setApply_Scn_VslCmd()
        {
            this.adScnVsl = new SqlDataAdapter();
            SqlCommand ins_scnvslCmd = new SqlCommand();
            SqlCommand up_scnvslCmd = new SqlCommand();
            SqlCommand del_scnvslCmd = new SqlCommand();
            setApply_SCN_VslParameter(ref ins_scnvslCmd, "sp_InsertApplySCNVsl");
            this.adScnVsl.InsertCommand = ins_scnvslCmd;
            setApply_SCN_VslParameter(ref up_scnvslCmd, "sp_UpdApplySCNVsl");
            up_scnvslCmd.Parameters.Add(new SqlParameter("@Original_own_refNo", System.Data.SqlDbType.NVarChar, 20, System.Data.ParameterDirection.Input, false, 0, 0, "own_refNo", System.Data.DataRowVersion.Original, null));
            this.adScnVsl.UpdateCommand = up_scnvslCmd;
            // The delete command attached below is this one, bound to sp_DeleteApplySCNVsl on the
            // shared connection.
            del_scnvslCmd = new SqlCommand("sp_DeleteApplySCNVsl",PortSqlMethod.sqlEGateway.GetConnection);
            del_scnvslCmd.CommandType = System.Data.CommandType.StoredProcedure;
            // The loaded own_refNo identifies the vessel row to delete, even if the value was
            // edited before the row was removed.
            del_scnvslCmd.Parameters.Add(new SqlParameter("@Original_own_refNo", System.Data.SqlDbType.NVarChar, 20, System.Data.ParameterDirection.Input, false, 0, 0, "own_refNo", System.Data.DataRowVersion.Original, null));
            this.adScnVsl.DeleteCommand = del_scnvslCmd;
        }

        /// <summary>
        /// Unlike the other SCN helpers, the cargo-details parameter helper also receives an
        /// operation tag, "add", "upd" or "del", so it can build a different parameter set for each
        /// operation.
        /// </summary>
        private void setApply_ScnCargoDtlsCmd()
        {
            this.adScnCargoDtls = new SqlDataAdapter();
            SqlCommand ins_scncargodtlsCmd = new SqlCommand();
            SqlCommand up_scncargodtlsCmd = new SqlCommand();
            SqlCommand del_scncargodtlsCmd = new SqlCommand();
            // Each call pairs a procedure name with its matching tag: insert with "add", update
            // with "upd" and delete with "del".
            setApply_SCN_CargoDtlsParameter(ref ins_scncargodtlsCmd, "sp_InsertApplySCNCargoDtls", "add");
            this.adScnCargoDtls.InsertCommand = ins_scncargodtlsCmd;
            setApply_SCN_CargoDtlsParameter(ref up_scncargodtlsCmd, "sp_UpdApplySCNCargoDtls", "upd");
            this.adScnCargoDtls.UpdateCommand = up_scncargodtlsCmd;
            setApply_SCN_CargoDtlsParameter(ref del_scncargodtlsCmd, "sp_DeleteApplySCNCargoDtls", "del");
            this.adScnCargoDtls.DeleteCommand = del_scncargodtlsCmd;
        }

    }
}
