/*
 * Builds SqlDataAdapter objects whose insert, update and delete commands write the rows of an
 * in-memory DataSet back to SQL Server. Each Set method creates a new adapter, stores it in a
 * public field, and binds every command parameter to a DataRow column by source column name, so
 * Update on that adapter sends each added, modified or deleted row through the matching command.
 * The document and task adapters use inline SQL. The master SCN adapters call stored procedures,
 * with the insert and update parameter lists built by shared helper methods. A Set method must run
 * before its adapter field is used, and calling it again replaces the adapter.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Collections.Generic;

namespace ra.port.eGatewayLib
{
    public partial class eGatewayAdapter   
    {
        //Data
        private DataSet ds;
        //Adapter
        public SqlDataAdapter adGeneral;
        /// <summary>
        /// These public adapter fields start null and are only assigned by their Set methods; a
        /// second call to a Set method swaps in a new adapter, dropping any commands a caller had
        /// attached to the old one.
        /// </summary>
        public SqlDataAdapter adGatePassHdr;
        public SqlDataAdapter adGatePassItm;
        public SqlDataAdapter adExportBookingHdr;
        public SqlDataAdapter adExportBookingItm;
        public SqlDataAdapter adExportBookingCargo;
        public SqlDataAdapter adShiftingVsl;
        public SqlDataAdapter adTransCont;
        public SqlDataAdapter adPreCool;
        public SqlDataAdapter adUseWeightMachine;
        public SqlDataAdapter adFumigateHdr;
        public SqlDataAdapter adFumigateItm;
        public SqlDataAdapter adOpenCont;
        public SqlDataAdapter adShiftCargoHdr;
        public SqlDataAdapter adShiftCargoItm;
        public SqlDataAdapter adShiftCargoMachine;
        public SqlDataAdapter adChangeContHdr;
        public SqlDataAdapter adChangeContItm;
        public SqlDataAdapter adBookBerth;
        public SqlDataAdapter adBookPilot;
        public SqlDataAdapter adBookGangHdr;
        public SqlDataAdapter adBookGangItm;
        public SqlDataAdapter adBookWaterHdr;
        public SqlDataAdapter adBookWaterItm;
        public SqlDataAdapter adBookFoodHdr;
        public SqlDataAdapter adBookFoodItm;
        public SqlDataAdapter adBookMachineHdr;
        public SqlDataAdapter adBookMachineItm;
        public SqlDataAdapter adVsl;
        public SqlDataAdapter adVslMeasure;
        public SqlDataAdapter adVslPartner;
        public SqlDataAdapter adScn;
        public SqlDataAdapter adScnCargo;
        public SqlDataAdapter adScnCargoDtls;
        public SqlDataAdapter adScnLoadDisc;
        public SqlDataAdapter adScnPartner;
        public SqlDataAdapter adScnPortOprt;
        public SqlDataAdapter adScnVsl;
        public SqlDataAdapter adBookSimultaneousHdr;
        public SqlDataAdapter adBookSimultaneousItm;
        public SqlDataAdapter adBookOTLHdr;
        public SqlDataAdapter adBookOTLItm;
        public SqlDataAdapter adBookOtherServiceHdr;
        public SqlDataAdapter adBookOtherServiceItm;
        public SqlDataAdapter adSKIDiscHdr;
        public SqlDataAdapter adSKIDiscItm;
        public SqlDataAdapter adSKELoadHdr;
        public SqlDataAdapter adSKELoadItm;
        public SqlDataAdapter adCraneSeqHdr;
        public SqlDataAdapter adCraneSeqItm;
        public SqlDataAdapter adStuffHdr;
        public SqlDataAdapter adStuffItm;
        public SqlDataAdapter adUnstuffHdr;
        public SqlDataAdapter adUnstuffItm;
        public SqlDataAdapter adVesselNumber;
        public SqlDataAdapter adMasterVessel;
        public SqlDataAdapter adParaSetting;
        public SqlDataAdapter adSysCounter;
        public SqlDataAdapter adMasterSCN;
        public SqlDataAdapter adMasterSCNCargo;
        public SqlDataAdapter adMasterSCNCargoDtls;
        public SqlDataAdapter adMasterSCNLoadDisc;
        public SqlDataAdapter adMasterSCNPartner;
        public SqlDataAdapter adTask;
        public SqlDataAdapter adDocument;
        public SqlDataAdapter adContInspectHdr;
        public SqlDataAdapter adContInspectItm;
        public SqlDataAdapter adContInspectOpen;
        public SqlDataAdapter adContInspectPretrip;
        public SqlDataAdapter adContInspectFumigation;
        public SqlDataAdapter adContInspectTransfer;
        public SqlDataAdapter adContInspectWeight;
        public SqlDataAdapter adIncomingError;
        public SqlDataAdapter adIncoming;
        public SqlDataAdapter adOutgoing;
        public SqlDataAdapter adUserAccess;
        public SqlDataAdapter adMasterGangHdr ;
        public SqlDataAdapter adMasterGangItm;
        public SqlDataAdapter adMasterWaterHdr ;
        public SqlDataAdapter adMasterWaterItm;
        public SqlDataAdapter adMasterFoodHdr ;
        public SqlDataAdapter adMasterFoodItm;
        public SqlDataAdapter adMasterMachineHdr ;
        public SqlDataAdapter adMasterMachineItm;
        public SqlDataAdapter adMasterPilot;
        public string errMsg = "";
        //Command
        private SqlCommand insCmd = new SqlCommand();
        private SqlCommand updCmd = new SqlCommand();
        private SqlCommand delCmd = new SqlCommand();

        /// <summary>
        /// Commands below reach their connection through the static PortSqlMethod.sqlEGateway, not
        /// through this instance.
        /// </summary>
        private PortSqlMethod pSql = new PortSqlMethod();

        /// <summary>
        /// The constructor builds no adapters, so every adapter field is null until its Set method
        /// is called.
        /// </summary>
        public eGatewayAdapter()
        {
        }
        //General Command
        public void SetGeneralAd()
        {
            // The adapter gets no commands at all; the caller must assign SelectCommand before
            // Fill, and the write commands before Update, or ADO.NET throws
            // InvalidOperationException.
            adGeneral = new SqlDataAdapter();
        }
        public void SetGeneralAd(ref SqlCommand cmd)
        {
            // The given command becomes SelectCommand. The method never reassigns cmd, so the
            // caller's command object is shared with the adapter, and later edits to its text or
            // parameters change what Fill runs.
            adGeneral = new SqlDataAdapter(cmd);
        }
        //Document
        public void SetDocumentAd()
        {
            // The commands are attached to the adapter before their text and parameters are set.
            // This works because the adapter holds references to the same SqlCommand objects that
            // are filled in below.
            adDocument = new SqlDataAdapter();
            SqlCommand ins = new SqlCommand();
            SqlCommand upd = new SqlCommand();
            SqlCommand del = new SqlCommand();
            adDocument.DeleteCommand = del;
            adDocument.InsertCommand = ins;
            adDocument.UpdateCommand = upd;
            // Maps the default source name Table to the DataSet table document, so Fill(ds) puts
            // rows into document and Update(ds) reads changes from document; without this mapping,
            // Update(ds) would look for a DataTable named Table. Every column maps to the same
            // name.
            adDocument.TableMappings.AddRange(new DataTableMapping[] {
                                                                         new DataTableMapping("Table", "document", new DataColumnMapping[] {
                                                                                                                                               new DataColumnMapping("doc_id", "doc_id"), 
                                                                                                                                               new DataColumnMapping("descr", "descr"),
                                                                                                                                               new DataColumnMapping("approval", "approval"),
                                                                                                                                               new DataColumnMapping("shared", "shared"),
                                                                                                                                               new DataColumnMapping("ref_prefix", "ref_prefix"),
                                                                                                                                               new DataColumnMapping("ref_format", "ref_format")})});
            // Each @name parameter takes its value from the column named as its last constructor
            // argument, read from the row being saved. On insert, ADO.NET uses the row's current
            // values.
            ins.CommandText = "INSERT INTO document(doc_id, descr, approval, shared, ref_prefix, ref_format) VALUES " + 
                                "(@doc_id, @descr, @approval, @shared, @ref_prefix, @ref_format)";
            ins.Connection = PortSqlMethod.sqlEGateway.GetConnection;
            ins.Parameters.Add(new SqlParameter("@doc_id", SqlDbType.NVarChar, 3, "doc_id"));
            // Example of the size cap: a descr of 60 characters in the row reaches the table as
            // its first 50 characters.
            ins.Parameters.Add(new SqlParameter("@descr", SqlDbType.NVarChar, 50, "descr"));
            ins.Parameters.Add(new SqlParameter("@approval", SqlDbType.NVarChar, 2, "approval"));
            ins.Parameters.Add(new SqlParameter("@shared", SqlDbType.NVarChar, 50, "shared"));
            ins.Parameters.Add(new SqlParameter("@ref_prefix", SqlDbType.NVarChar, 3, "ref_prefix"));
            ins.Parameters.Add(new SqlParameter("@ref_format", SqlDbType.NVarChar, 10, "ref_format"));
            // The WHERE clause uses @doc_id, which reads the row's current value, and doc_id is
            // not in the SET list. If doc_id was edited from A01 to B01, the update targets B01.
            // When no table row matches, zero rows are affected and Update throws
            // DBConcurrencyException.
            upd.CommandText = "UPDATE document SET descr = @descr, approval = @approval, shared = @shared, " +
                                "ref_prefix = @ref_prefix, ref_format = @ref_format WHERE (doc_id = @doc_id)";
            upd.Connection = PortSqlMethod.sqlEGateway.GetConnection;
            upd.Parameters.Add(new SqlParameter("@doc_id", SqlDbType.NVarChar, 3, "doc_id"));
            upd.Parameters.Add(new SqlParameter("@descr", SqlDbType.NVarChar, 50, "descr"));
            upd.Parameters.Add(new SqlParameter("@approval", SqlDbType.NVarChar, 2, "approval"));
            upd.Parameters.Add(new SqlParameter("@shared", SqlDbType.NVarChar, 50, "shared"));
            upd.Parameters.Add(new SqlParameter("@ref_prefix", SqlDbType.NVarChar, 3, "ref_prefix"));
            upd.Parameters.Add(new SqlParameter("@ref_format", SqlDbType.NVarChar, 10, "ref_format"));
            // T-SQL accepts DELETE without FROM. For deleted rows, ADO.NET reads parameter values
            // from the original version, so the doc_id as loaded is used; a delete that matches no
            // row also throws DBConcurrencyException.
            del.CommandText = "DELETE document where doc_id = @doc_id";
            del.Connection = PortSqlMethod.sqlEGateway.GetConnection;
            del.Parameters.Add(new SqlParameter("@doc_id", SqlDbType.NVarChar, 3, "doc_id"));
        }
        //Task
        public void SetTaskAd()
        {
            // Follows the same pattern as the document adapter, but for the task table. It differs
            // in that updates and deletes locate the row by the original value of its key.
            adTask = new SqlDataAdapter();
            SqlCommand ins = new SqlCommand();
            SqlCommand upd = new SqlCommand();
            SqlCommand del = new SqlCommand();
            adTask.DeleteCommand = del;
            adTask.InsertCommand = ins;
            adTask.UpdateCommand = upd;
            // Maps the source name Table to the DataSet table task, with each column keeping its
            // name.
            adTask.TableMappings.AddRange(new DataTableMapping[] {
                                                                         new DataTableMapping("Table", "task", new DataColumnMapping[] {
                                                                                                                                     new DataColumnMapping("own_refNo", "own_refNo"), 
                                                                                                                                     new DataColumnMapping("roc_no", "roc_no"),
                                                                                                                                     new DataColumnMapping("user_id", "user_id"),
                                                                                                                                     new DataColumnMapping("refNo", "refNo"),
                                                                                                                                     new DataColumnMapping("doc_id", "doc_id"),
                                                                                                                                     new DataColumnMapping("task_fr_date", "task_fr_date"),
                                                                                                                                     new DataColumnMapping("task_to_date", "task_to_date"),
                                                                                                                                     new DataColumnMapping("agent", "agent"),
                                                                                                                                     new DataColumnMapping("contact", "contact")})});
            // own_refNo is taken from the row, so the caller must put the key in the row before
            // Update; nothing here generates it.
            ins.CommandText = "INSERT INTO task(own_refNo, roc_no, user_id, refNo, doc_id, task_fr_date, task_to_date, agent, contact) VALUES " + 
                                "(@own_refNo, @roc_no, @user_id, @refNo, @doc_id, @task_fr_date, @task_to_date, @agent, @contact)";
            ins.Connection = PortSqlMethod.sqlEGateway.GetConnection;
            ins.Parameters.Add(new SqlParameter("@own_refNo", SqlDbType.NVarChar, 20, "own_refNo"));
            ins.Parameters.Add(new SqlParameter("@roc_no", SqlDbType.NVarChar, 10, "roc_no"));
            ins.Parameters.Add(new SqlParameter("@user_id", SqlDbType.NVarChar, 50, "user_id"));
            ins.Parameters.Add(new SqlParameter("@refNo", SqlDbType.NVarChar, 10, "refNo"));
            // This doc_id is 3 characters, matching the document adapter's doc_id. ADO.NET
            // sends at most Size characters through a parameter.
            ins.Parameters.Add(new SqlParameter("@doc_id", SqlDbType.NVarChar, 3, "doc_id"));
            // A DBNull in either date column is sent as NULL.
            ins.Parameters.Add(new SqlParameter("@task_fr_date", SqlDbType.DateTime, 8, "task_fr_date"));
            ins.Parameters.Add(new SqlParameter("@task_to_date", SqlDbType.DateTime, 8, "task_to_date"));
            ins.Parameters.Add(new SqlParameter("@agent", SqlDbType.NVarChar, 50, "agent"));
            ins.Parameters.Add(new SqlParameter("@contact", SqlDbType.NVarChar, 50, "contact"));
            // own_refNo appears in both the SET list and the WHERE clause, so a key change is
            // saved. Example: editing A1 to A2 sends SET own_refNo = A2 ... WHERE own_refNo = A1.
            upd.CommandText = "UPDATE task SET own_refNo = @own_refNo, roc_no = @roc_no," +
                                " user_id = @user_id, refNo = @refNo, doc_id = @doc_id," +
                                " task_fr_date = @task_fr_date, task_to_date = @task_to_date," +
                                " agent = @agent, contact = @contact WHERE (own_refNo = @Original_own_refNo)";
            upd.Connection = PortSqlMethod.sqlEGateway.GetConnection;
            upd.Parameters.Add(new SqlParameter("@own_refNo", SqlDbType.NVarChar, 20, "own_refNo"));
            upd.Parameters.Add(new SqlParameter("@roc_no", SqlDbType.NVarChar, 10, "roc_no"));
            upd.Parameters.Add(new SqlParameter("@user_id", SqlDbType.NVarChar, 50, "user_id"));
            upd.Parameters.Add(new SqlParameter("@refNo", SqlDbType.NVarChar, 10, "refNo"));
            upd.Parameters.Add(new SqlParameter("@doc_id", SqlDbType.NVarChar, 3, "doc_id"));
            upd.Parameters.Add(new SqlParameter("@task_fr_date", SqlDbType.DateTime, 8, "task_fr_date"));
            upd.Parameters.Add(new SqlParameter("@task_to_date", SqlDbType.DateTime, 8, "task_to_date"));
            upd.Parameters.Add(new SqlParameter("@agent", SqlDbType.NVarChar, 50, "agent"));
            upd.Parameters.Add(new SqlParameter("@contact", SqlDbType.NVarChar, 50, "contact"));
            // DataRowVersion.Original reads own_refNo as it was last loaded or accepted. This is
            // what lets the WHERE clause still find the row after @own_refNo carries an edited
            // key.
            upd.Parameters.Add(new SqlParameter("@Original_own_refNo", SqlDbType.NVarChar, 20, ParameterDirection.Input, false, 0, 0, "own_refNo", DataRowVersion.Original, null));
            // Deletes by the original key only. A row whose key no longer exists in the table
            // gives zero affected rows and a DBConcurrencyException.
            del.CommandText = "DELETE FROM task WHERE (own_refNo = @Original_own_refNo)";
            del.Connection = PortSqlMethod.sqlEGateway.GetConnection;
            del.Parameters.Add(new SqlParameter("@Original_own_refNo", SqlDbType.NVarChar, 20, ParameterDirection.Input, false, 0, 0, "own_refNo", DataRowVersion.Original, null));
        }
        //Master SCN
        public void SetMasterSCN()
        {
            // Each of the first three calls creates its own adapter and shares nothing with the
            // others except the connection source, so their order does not affect what they build.
            setMaster_SCNCmd();
            setMasterSCN_CargoCmd();
            setMasterSCN_TrdCmd();
            SetMasterSCNCargoDtls();
        }
        //Master_SCN Command
        #region private void setMaster_SCNCmd()
        private void setMaster_SCNCmd()
        {
            // No SelectCommand or table mapping is set. Fill therefore needs a SelectCommand
            // assigned first, and Update(DataSet) would look for a table named Table, so passing
            // the DataTable to Update avoids that.
            adMasterSCN = new SqlDataAdapter();
            SqlCommand ins = new SqlCommand();
            SqlCommand upd = new SqlCommand();

            // The helper replaces ins with a new stored-procedure command, which is why it takes
            // ref. Without ref, this ins would stay the empty command created above, and the
            // adapter's insert would have no text.
            setMaster_SCNParameter(ref ins, "sp_InsertMasterSCN");
            adMasterSCN.InsertCommand = ins;
            setMaster_SCNParameter(ref upd, "sp_UpdMasterSCN");
            // Added after the helper runs, so it exists only on the update command. It gives the
            // procedure both the new and the old key: if scn_no was edited from X1 to X2, @scn_no
            // is X2 and @Original_scn_no is X1.
            upd.Parameters.Add(new SqlParameter("@Original_scn_no", SqlDbType.NVarChar, 10, ParameterDirection.Input, false, 0, 0, "scn_no", DataRowVersion.Original, null));
            adMasterSCN.UpdateCommand = upd;

            // The delete command is built directly rather than through the helper, because it
            // carries only the original key.
            SqlCommand del = new SqlCommand("sp_DeleteMasterSCN", PortSqlMethod.sqlEGateway.GetConnection);
            del.CommandType = CommandType.StoredProcedure;
            del.Parameters.Add(new SqlParameter("@Original_scn_no", SqlDbType.NVarChar, 10, ParameterDirection.Input, false, 0, 0, "scn_no", DataRowVersion.Original, null));
            adMasterSCN.DeleteCommand = del;
        }
        #endregion
        #region private void setMasterSCN_CargoCmd()
        private void setMasterSCN_CargoCmd()
        {
            // Cargo rows are keyed by the pair cargo_code and scn_no. Update and delete therefore
            // send the original value of both columns.
            adMasterSCNCargo = new SqlDataAdapter();
            SqlCommand ins = new SqlCommand();
            SqlCommand upd = new SqlCommand();

            setMasterSCN_CargoParameter(ref ins, "sp_InsertMasterSCNCargo");
            adMasterSCNCargo.InsertCommand = ins;
            setMasterSCN_CargoParameter(ref upd, "sp_UpdMasterSCNCargo");
            // Both original values are needed because either part of the key may have been edited.
            // Example: changing only cargo_code still sends the unchanged scn_no as
            // @Original_scn_no.
            upd.Parameters.Add(new SqlParameter("@Original_cargo_code", SqlDbType.NVarChar, 4, ParameterDirection.Input, false, 0, 0, "cargo_code", DataRowVersion.Original, null));
            upd.Parameters.Add(new SqlParameter("@Original_scn_no", SqlDbType.NVarChar, 10, ParameterDirection.Input, false, 0, 0, "scn_no", DataRowVersion.Original, null));
            adMasterSCNCargo.UpdateCommand = upd;

            // Sends both original key columns, read from the deleted row's original version.
            SqlCommand del = new SqlCommand("sp_DeleteMasterSCNCargo1", PortSqlMethod.sqlEGateway.GetConnection);
            del.CommandType = CommandType.StoredProcedure;
            del.Parameters.Add(new SqlParameter("@Original_cargo_code", SqlDbType.NVarChar, 4, ParameterDirection.Input, false, 0, 0, "cargo_code", DataRowVersion.Original, null));
            del.Parameters.Add(new SqlParameter("@Original_scn_no", SqlDbType.NVarChar, 10, ParameterDirection.Input, false, 0, 0, "scn_no", DataRowVersion.Original, null));
            adMasterSCNCargo.DeleteCommand = del;
        }
        #endregion
        #region private void setMasterSCN_TrdCmd()
        private void setMasterSCN_TrdCmd()
        {
            // Partner rows are keyed by scn_no together with the one-character type column.
            adMasterSCNPartner = new SqlDataAdapter();
            SqlCommand ins = new SqlCommand();
            SqlCommand upd = new SqlCommand();

            setMasterSCN_TrdParameter(ref ins, "sp_InsertMasterSCNPartner");
            adMasterSCNPartner.InsertCommand = ins;
            setMasterSCN_TrdParameter(ref upd, "sp_UpdMasterSCNPartner");
            upd.Parameters.Add(new SqlParameter("@Original_scn_no", SqlDbType.NVarChar, 10, ParameterDirection.Input, false, 0, 0, "scn_no", DataRowVersion.Original, null));
            // Like @Original_scn_no above, this carries the type before any edit, so a row whose
            // type changed is sent with its old type as well as the new one.
            upd.Parameters.Add(new SqlParameter("@Original_type", SqlDbType.NVarChar, 1, ParameterDirection.Input, false, 0, 0, "type", DataRowVersion.Original, null));
            adMasterSCNPartner.UpdateCommand = upd;

            // The delete procedure receives both original key parts, so only the partner row with
            // that scn_no and type is targeted.
            SqlCommand del = new SqlCommand("sp_DelMasterSCNTrdByType", PortSqlMethod.sqlEGateway.GetConnection);
            del.CommandType = CommandType.StoredProcedure;
            del.Parameters.Add(new SqlParameter("@Original_scn_no", SqlDbType.NVarChar, 10, ParameterDirection.Input, false, 0, 0, "scn_no", DataRowVersion.Original, null));
            del.Parameters.Add(new SqlParameter("@Original_type", SqlDbType.NVarChar, 1, ParameterDirection.Input, false, 0, 0, "type", DataRowVersion.Original, null));
            adMasterSCNPartner.DeleteCommand = del;
        }
        #endregion
        //Master_SCN Parameters
        #region private void setMaster_SCNParameter(ref SqlCommand cmd, string procName)
        private void setMaster_SCNParameter(ref SqlCommand cmd, string procName)
        {
            // cmd must not be null, or this line throws NullReferenceException. Clear empties the
            // object the caller passed in, and the next line points the caller's variable at a new
            // command, so the caller ends up with exactly the parameter list below.
            cmd.Parameters.Clear();
            // CommandType.StoredProcedure makes procName run as a procedure name rather than SQL
            // text.
            cmd = new SqlCommand(procName, PortSqlMethod.sqlEGateway.GetConnection);
            cmd.CommandType = CommandType.StoredProcedure;
            // For a stored procedure, SqlClient passes parameters by name, so their order here
            // need not match the procedure's declared order. Each parameter reads the row column
            // of the same name.
            cmd.Parameters.Add(new SqlParameter("@scn_no", SqlDbType.NVarChar, 10, "scn_no"));
            cmd.Parameters.Add(new SqlParameter("@internal_scn", SqlDbType.NVarChar, 10, "internal_scn"));
            cmd.Parameters.Add(new SqlParameter("@voy_no", SqlDbType.NVarChar, 10, "voy_no"));
            cmd.Parameters.Add(new SqlParameter("@vsl_id", SqlDbType.NVarChar, 5, "vsl_id"));
            cmd.Parameters.Add(new SqlParameter("@vsl_name", SqlDbType.NVarChar, 50, "vsl_name"));
            cmd.Parameters.Add(new SqlParameter("@stevedore", SqlDbType.NVarChar, 5, "stevedore"));
            cmd.Parameters.Add(new SqlParameter("@tally_clerk", SqlDbType.NVarChar, 5, "tally_clerk"));
            cmd.Parameters.Add(new SqlParameter("@sa", SqlDbType.NVarChar, 4, "sa"));
            cmd.Parameters.Add(new SqlParameter("@load_sa", SqlDbType.NVarChar, 4, "load_sa"));
            cmd.Parameters.Add(new SqlParameter("@ship_owner", SqlDbType.NVarChar, 4, "ship_owner"));
            cmd.Parameters.Add(new SqlParameter("@ship_operator", SqlDbType.NVarChar, 1, "ship_operator"));
            cmd.Parameters.Add(new SqlParameter("@conference", SqlDbType.NVarChar, 3, "conference"));
            cmd.Parameters.Add(new SqlParameter("@consortium", SqlDbType.NVarChar, 3, "consortium"));
            cmd.Parameters.Add(new SqlParameter("@ship_line", SqlDbType.NVarChar, 3, "ship_line"));
            // The float columns are sent as double values, and a DBNull in the row is sent as
            // NULL.
            cmd.Parameters.Add(new SqlParameter("@dwt", SqlDbType.Float, 8, "dwt"));
            cmd.Parameters.Add(new SqlParameter("@grt", SqlDbType.Float, 8, "grt"));
            cmd.Parameters.Add(new SqlParameter("@nrt", SqlDbType.Float, 8, "nrt"));
            cmd.Parameters.Add(new SqlParameter("@loa", SqlDbType.Float, 8, "loa"));
            cmd.Parameters.Add(new SqlParameter("@displwt", SqlDbType.Float, 8, "displwt"));
            cmd.Parameters.Add(new SqlParameter("@draft", SqlDbType.Float, 8, "draft"));
            cmd.Parameters.Add(new SqlParameter("@last_port", SqlDbType.NVarChar, 5, "last_port"));
            cmd.Parameters.Add(new SqlParameter("@next_port", SqlDbType.NVarChar, 5, "next_port"));
            cmd.Parameters.Add(new SqlParameter("@final_port", SqlDbType.NVarChar, 5, "final_port"));
            cmd.Parameters.Add(new SqlParameter("@ship_class", SqlDbType.NVarChar, 2, "ship_class"));
            cmd.Parameters.Add(new SqlParameter("@ship_type", SqlDbType.NVarChar, 2, "ship_type"));
            cmd.Parameters.Add(new SqlParameter("@ship_sub_type", SqlDbType.NVarChar, 2, "ship_sub_type"));
            cmd.Parameters.Add(new SqlParameter("@load_remark", SqlDbType.NVarChar, 250, "load_remark"));
            cmd.Parameters.Add(new SqlParameter("@disc_remark", SqlDbType.NVarChar, 250, "disc_remark"));
            cmd.Parameters.Add(new SqlParameter("@disc_dwt", SqlDbType.Float, 8, "disc_dwt"));
            cmd.Parameters.Add(new SqlParameter("@disc_mwt", SqlDbType.Float, 8, "disc_mwt"));
            cmd.Parameters.Add(new SqlParameter("@load_dwt", SqlDbType.Float, 8, "load_dwt"));
            cmd.Parameters.Add(new SqlParameter("@load_mwt", SqlDbType.Float, 8, "load_mwt"));
            // eta, etd, ata, along_site and atd are each read from their own row column, and an
            // empty value is sent as NULL.
            cmd.Parameters.Add(new SqlParameter("@eta", SqlDbType.DateTime, 8, "eta"));
            cmd.Parameters.Add(new SqlParameter("@etd", SqlDbType.DateTime, 8, "etd"));
            cmd.Parameters.Add(new SqlParameter("@ata", SqlDbType.DateTime, 8, "ata"));
            cmd.Parameters.Add(new SqlParameter("@along_site", SqlDbType.DateTime, 8, "along_site"));
            cmd.Parameters.Add(new SqlParameter("@atd", SqlDbType.DateTime, 8, "atd"));
            cmd.Parameters.Add(new SqlParameter("@berth_no", SqlDbType.NVarChar, 5, "berth_no"));
            // update_on and update_by come from the row like every other column. The caller must
            // set them before Update, because nothing here stamps them.
            cmd.Parameters.Add(new SqlParameter("@update_on", SqlDbType.DateTime, 8, "update_on"));
            cmd.Parameters.Add(new SqlParameter("@update_by", SqlDbType.NVarChar, 10, "update_by"));
            cmd.Parameters.Add(new SqlParameter("@ship_flag", SqlDbType.NVarChar, 2, "ship_flag"));
            // station is the one parameter sent as non-Unicode VarChar, so characters outside the
            // server's code page may not survive.
            cmd.Parameters.Add(new SqlParameter("@station", SqlDbType.VarChar, 3, "station"));
            cmd.Parameters.Add(new SqlParameter("@tugboat_id", SqlDbType.NVarChar, 5, "tugboat_id"));
            cmd.Parameters.Add(new SqlParameter("@tugboat_id2", SqlDbType.NVarChar, 5, "tugboat_id2"));
            cmd.Parameters.Add(new SqlParameter("@tugboat_id3", SqlDbType.NVarChar, 5, "tugboat_id3"));
            cmd.Parameters.Add(new SqlParameter("@expected_berth", SqlDbType.NVarChar, 5, "expected_berth"));
            // The berth mark values are sent as 32-bit integers.
            cmd.Parameters.Add(new SqlParameter("@expected_berth_mark_start", SqlDbType.Int, 4, "expected_berth_mark_start"));
            cmd.Parameters.Add(new SqlParameter("@expected_berth_mark_end", SqlDbType.Int, 4, "expected_berth_mark_end"));
        }
        #endregion
    }
}
