/*
 * Sets up the write side of three SQL Server tables, plus two helpers that run SQL text directly,
 * for one part of eGatewayAdapter. SetMasterVesselAd, SetParaSettingAdapter and SetIncomingErrorAd
 * each build a fresh SqlDataAdapter in an instance field. They bind every command parameter to a
 * DataRow column, so a later Update call copies each changed row's values into the SQL. None of
 * the three adapters gets a SelectCommand, so rows must be loaded by other means, and each setup
 * method must run before its adapter field is used. GetNewParaSettingNo reads a counter column
 * from parasetting, adds one and writes it back, and RemoveMasterVsl deletes one vessel by id;
 * both run through PortSqlMethod.sqlEGateway. Every method except SetMasterVesselAd catches
 * exceptions, returns false and leaves the reason in errMsg.
 */
#region 路徑(NameSpace)『ra.port.eGatewayLib』
namespace ra.port.eGatewayLib 
{ 
#endregion // 路徑(NameSpace)『ra.port.eGatewayLib』

    using System;
    using System.Data;
    using System.Data.OleDb;
    using System.Data.SqlClient;
    using System.Windows.Forms;

    #region 類別(Class)『eGatewayAdapter(基底)』
    public partial class eGatewayAdapter 
    {
        #region 函數『SetMasterVesselAd』
        /// <summary>
        /// Builds adMasterVessel with insert, update and delete commands for master_vessel, keyed
        /// on vsl_id. Unlike the other setup methods it has no try block and returns nothing, so
        /// any exception reaches the caller. adMasterVessel is assigned on its first line, so it
        /// already holds the new adapter if a later step throws.
        /// </summary>
        public void SetMasterVesselAd()
        {
            // Each call replaces the previous adapter, so commands and mappings are never added
            // twice to the same adapter.
            this.adMasterVessel = new System.Data.SqlClient.SqlDataAdapter();
            System.Data.SqlClient.SqlCommand sqlInsertCommand1;
            sqlInsertCommand1 = new System.Data.SqlClient.SqlCommand();
            System.Data.SqlClient.SqlCommand sqlUpdateCommand1;
            sqlUpdateCommand1 = new System.Data.SqlClient.SqlCommand();
            System.Data.SqlClient.SqlCommand sqlDeleteCommand1;
            sqlDeleteCommand1 = new System.Data.SqlClient.SqlCommand();
            // The three commands are attached before their text and parameters are filled in. This
            // works because the adapter holds the same command objects that are configured below.
            this.adMasterVessel.DeleteCommand = sqlDeleteCommand1;
            this.adMasterVessel.InsertCommand = sqlInsertCommand1;
            this.adMasterVessel.UpdateCommand = sqlUpdateCommand1;
            // Maps the default source table name Table to master_vessel, with every column mapped
            // to the same name. Update(DataSet) with no table name therefore writes the DataSet
            // table named master_vessel.
            this.adMasterVessel.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {new System.Data.Common.DataTableMapping("Table", "master_vessel", new System.Data.Common.DataColumnMapping[] {
                        new System.Data.Common.DataColumnMapping("vsl_id", "vsl_id"),
                        new System.Data.Common.DataColumnMapping("vsl_name", "vsl_name"),
                        new System.Data.Common.DataColumnMapping("vsl_type", "vsl_type"),
                        new System.Data.Common.DataColumnMapping("acc_holder", "acc_holder"),
                        new System.Data.Common.DataColumnMapping("reg_date", "reg_date"),
                        new System.Data.Common.DataColumnMapping("ship_class", "ship_class"),
                        new System.Data.Common.DataColumnMapping("ship_type", "ship_type"),
                        new System.Data.Common.DataColumnMapping("ship_sub_type", "ship_sub_type"),
                        new System.Data.Common.DataColumnMapping("conference", "conference"),
                        new System.Data.Common.DataColumnMapping("consortium", "consortium"),
                        new System.Data.Common.DataColumnMapping("ship_line", "ship_line"),
                        new System.Data.Common.DataColumnMapping("nationality", "nationality"),
                        new System.Data.Common.DataColumnMapping("ship_flag", "ship_flag"),
                        new System.Data.Common.DataColumnMapping("reg_port", "reg_port"),
                        new System.Data.Common.DataColumnMapping("call_sign", "call_sign"),
                        new System.Data.Common.DataColumnMapping("year_build", "year_build"),
                        new System.Data.Common.DataColumnMapping("grt", "grt"),
                        new System.Data.Common.DataColumnMapping("grt_unit", "grt_unit"),
                        new System.Data.Common.DataColumnMapping("nrt", "nrt"),
                        new System.Data.Common.DataColumnMapping("nrt_unit", "nrt_unit"),
                        new System.Data.Common.DataColumnMapping("loa", "loa"),
                        new System.Data.Common.DataColumnMapping("loa_unit", "loa_unit"),
                        new System.Data.Common.DataColumnMapping("dwt", "dwt"),
                        new System.Data.Common.DataColumnMapping("dwt_unit", "dwt_unit"),
                        new System.Data.Common.DataColumnMapping("disp", "disp"),
                        new System.Data.Common.DataColumnMapping("disp_unit", "disp_unit"),
                        new System.Data.Common.DataColumnMapping("beam", "beam"),
                        new System.Data.Common.DataColumnMapping("beam_unit", "beam_unit"),
                        new System.Data.Common.DataColumnMapping("stdDraft", "stdDraft"),
                        new System.Data.Common.DataColumnMapping("stdDraft_unit", "stdDraft_unit"),
                        new System.Data.Common.DataColumnMapping("capacity", "capacity"),
                        new System.Data.Common.DataColumnMapping("capacity_unit", "capacity_unit"),
                        new System.Data.Common.DataColumnMapping("berthDraft", "berthDraft"),
                        new System.Data.Common.DataColumnMapping("berthDraft_unit", "berthDraft_unit"),
                        new System.Data.Common.DataColumnMapping("afterBerth", "afterBerth"),
                        new System.Data.Common.DataColumnMapping("afterBerth_unit", "afterBerth_unit"),
                        new System.Data.Common.DataColumnMapping("speed", "speed"),
                        new System.Data.Common.DataColumnMapping("conveyance_type", "conveyance_type"),
                        new System.Data.Common.DataColumnMapping("speed_unit", "speed_unit")})});
           
            // 
            // sqlInsertCommand1
            // 
            sqlInsertCommand1.CommandText = "INSERT INTO master_vessel(vsl_id, vsl_name,vsl_type, acc_holder, reg_date, ship_c" +
                "lass, ship_type, ship_sub_type, conference, consortium, ship_line, nationality," +
                " ship_flag, reg_port, call_sign, year_build, grt, grt_unit, nrt, nrt_unit, loa, " +
                "loa_unit, dwt, dwt_unit, disp, disp_unit, beam, beam_unit, stdDraft, stdDraft_un" +
                "it, capacity, capacity_unit, berthDraft, berthDraft_unit, afterBerth, afterBerth" +
                "_unit, speed, speed_unit, conveyance_type) VALUES (@vsl_id, @vsl_name,@vsl_type, @acc_hold" +
                "er, @reg_date, @ship_class, @ship_type, @ship_sub_type, @conference, @consortium" +
                ", @ship_line, @nationality, @ship_flag, @reg_port, @call_sign, @year_build, @grt" +
                ", @grt_unit, @nrt, @nrt_unit, @loa, @loa_unit, @dwt, @dwt_unit, @disp, @disp_unit" +
                ", @beam, @beam_unit, @stdDraft, @stdDraft_unit, @capacity, @capacity_unit, @berth" +
                "Draft, @berthDraft_unit, @afterBerth, @afterBerth_unit, @speed, @speed_unit, @con" +
                "veyance_type)";
            // Each command takes its connection from sqlEGateway.GetConnection. If that connection
            // is closed when Update runs, the adapter opens it for the call and closes it
            // afterwards.
            sqlInsertCommand1.Connection = PortSqlMethod.sqlEGateway.GetConnection;
            // Each parameter names a source column, so at Update time the adapter copies that
            // column of the row being saved into the parameter. The order of the Parameters.Add
            // calls does not matter, because SqlClient matches parameters by name. For NVarChar
            // the size caps what is sent; for example, vsl_id is limited to 15 characters.
            sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@vsl_id", System.Data.SqlDbType.NVarChar, 15, "vsl_id"));
            sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@vsl_name", System.Data.SqlDbType.NVarChar, 50, "vsl_name"));
            sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@vsl_type", System.Data.SqlDbType.NVarChar, 1, "vsl_type"));
            sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@acc_holder", System.Data.SqlDbType.NVarChar, 10, "acc_holder"));
            // For fixed-length types such as DateTime, Float and Int, SqlClient ignores the size
            // argument (8 or 4 here).
            sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@reg_date", System.Data.SqlDbType.DateTime, 8, "reg_date"));
            sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ship_class", System.Data.SqlDbType.NVarChar, 2, "ship_class"));
            sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ship_type", System.Data.SqlDbType.NVarChar, 2, "ship_type"));
            sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ship_sub_type", System.Data.SqlDbType.NVarChar, 2, "ship_sub_type"));
            sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@conference", System.Data.SqlDbType.NVarChar, 3, "conference"));
            sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@consortium", System.Data.SqlDbType.NVarChar, 3, "consortium"));
            sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ship_line", System.Data.SqlDbType.NVarChar, 3, "ship_line"));
            sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@nationality", System.Data.SqlDbType.NVarChar, 3, "nationality"));
            sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ship_flag", System.Data.SqlDbType.NVarChar, 3, "ship_flag"));
            sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@reg_port", System.Data.SqlDbType.NVarChar, 5, "reg_port"));
            sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@call_sign", System.Data.SqlDbType.NVarChar, 10, "call_sign"));
            sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@year_build", System.Data.SqlDbType.Int, 4, "year_build"));
            // Each measurement is a Float, sent as a double, and is paired with its own
            // three-character unit parameter.
            sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@grt", System.Data.SqlDbType.Float, 8, "grt"));
            sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@grt_unit", System.Data.SqlDbType.NVarChar, 3, "grt_unit"));
            sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@nrt", System.Data.SqlDbType.Float, 8, "nrt"));
            sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@nrt_unit", System.Data.SqlDbType.NVarChar, 3, "nrt_unit"));
            sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@loa", System.Data.SqlDbType.Float, 8, "loa"));
            sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@loa_unit", System.Data.SqlDbType.NVarChar, 3, "loa_unit"));
            sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@dwt", System.Data.SqlDbType.Float, 8, "dwt"));
            sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@dwt_unit", System.Data.SqlDbType.NVarChar, 3, "dwt_unit"));
            sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@disp", System.Data.SqlDbType.Float, 8, "disp"));
            sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@disp_unit", System.Data.SqlDbType.NVarChar, 3, "disp_unit"));
            sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@beam", System.Data.SqlDbType.Float, 8, "beam"));
            sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@beam_unit", System.Data.SqlDbType.NVarChar, 3, "beam_unit"));
            sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@stdDraft", System.Data.SqlDbType.Float, 8, "stdDraft"));
            sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@stdDraft_unit", System.Data.SqlDbType.NVarChar, 3, "stdDraft_unit"));
            sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@capacity", System.Data.SqlDbType.Float, 8, "capacity"));
            sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@capacity_unit", System.Data.SqlDbType.NVarChar, 3, "capacity_unit"));
            sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@berthDraft", System.Data.SqlDbType.Float, 8, "berthDraft"));
            sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@berthDraft_unit", System.Data.SqlDbType.NVarChar, 3, "berthDraft_unit"));
            sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@afterBerth", System.Data.SqlDbType.Float, 8, "afterBerth"));
            sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@afterBerth_unit", System.Data.SqlDbType.NVarChar, 3, "afterBerth_unit"));
            sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@speed", System.Data.SqlDbType.Float, 8, "speed"));
            sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@speed_unit", System.Data.SqlDbType.NVarChar, 3, "speed_unit"));
            sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@conveyance_type", System.Data.SqlDbType.NVarChar, 1, "conveyance_type"));
            // 
            // sqlUpdateCommand1
            // 
            sqlUpdateCommand1.CommandText = @"UPDATE master_vessel SET vsl_name = @vsl_name,vsl_type=@vsl_type, acc_holder = @acc_holder, reg_date = @reg_date, ship_class = @ship_class, ship_type = @ship_type, ship_sub_type = @ship_sub_type, conference = @conference, consortium = @consortium, ship_line = @ship_line, nationality = @nationality, ship_flag = @ship_flag, reg_port = @reg_port, call_sign = @call_sign, year_build = @year_build, grt = @grt, grt_unit = @grt_unit, nrt = @nrt, nrt_unit = @nrt_unit, loa = @loa, loa_unit = @loa_unit, dwt = @dwt, dwt_unit = @dwt_unit, disp = @disp, disp_unit = @disp_unit, beam = @beam, beam_unit = @beam_unit, stdDraft = @stdDraft, stdDraft_unit = @stdDraft_unit, capacity = @capacity, capacity_unit = @capacity_unit, berthDraft = @berthDraft, berthDraft_unit = @berthDraft_unit, afterBerth = @afterBerth, afterBerth_unit = @afterBerth_unit, speed = @speed, speed_unit = @speed_unit, conveyance_type=@conveyance_type WHERE (vsl_id = @vsl_id)";
            // vsl_id is not in the SET list. The @vsl_id parameter, filled from the row's current
            // vsl_id, only selects which row to overwrite. If the statement matches no row, the
            // adapter's Update raises DBConcurrencyException.
            sqlUpdateCommand1.Connection = PortSqlMethod.sqlEGateway.GetConnection;
            sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@vsl_id", System.Data.SqlDbType.NVarChar, 15, "vsl_id"));
            sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@vsl_name", System.Data.SqlDbType.NVarChar, 50, "vsl_name"));
            sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@vsl_type", System.Data.SqlDbType.NVarChar, 1, "vsl_type"));
            sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@acc_holder", System.Data.SqlDbType.NVarChar, 10, "acc_holder"));
            sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@reg_date", System.Data.SqlDbType.DateTime, 8, "reg_date"));
            sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ship_class", System.Data.SqlDbType.NVarChar, 2, "ship_class"));
            sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ship_type", System.Data.SqlDbType.NVarChar, 2, "ship_type"));
            sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ship_sub_type", System.Data.SqlDbType.NVarChar, 2, "ship_sub_type"));
            sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@conference", System.Data.SqlDbType.NVarChar, 3, "conference"));
            sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@consortium", System.Data.SqlDbType.NVarChar, 3, "consortium"));
            sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ship_line", System.Data.SqlDbType.NVarChar, 3, "ship_line"));
            sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@nationality", System.Data.SqlDbType.NVarChar, 3, "nationality"));
            sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ship_flag", System.Data.SqlDbType.NVarChar, 3, "ship_flag"));
            sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@reg_port", System.Data.SqlDbType.NVarChar, 5, "reg_port"));
            sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@call_sign", System.Data.SqlDbType.NVarChar, 10, "call_sign"));
            sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@year_build", System.Data.SqlDbType.Int, 4, "year_build"));
            sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@grt", System.Data.SqlDbType.Float, 8, "grt"));
            sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@grt_unit", System.Data.SqlDbType.NVarChar, 3, "grt_unit"));
            sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@nrt", System.Data.SqlDbType.Float, 8, "nrt"));
            sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@nrt_unit", System.Data.SqlDbType.NVarChar, 3, "nrt_unit"));
            sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@loa", System.Data.SqlDbType.Float, 8, "loa"));
            sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@loa_unit", System.Data.SqlDbType.NVarChar, 3, "loa_unit"));
            sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@dwt", System.Data.SqlDbType.Float, 8, "dwt"));
            sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@dwt_unit", System.Data.SqlDbType.NVarChar, 3, "dwt_unit"));
            sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@disp", System.Data.SqlDbType.Float, 8, "disp"));
            sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@disp_unit", System.Data.SqlDbType.NVarChar, 3, "disp_unit"));
            sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@beam", System.Data.SqlDbType.Float, 8, "beam"));
            sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@beam_unit", System.Data.SqlDbType.NVarChar, 3, "beam_unit"));
            sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@stdDraft", System.Data.SqlDbType.Float, 8, "stdDraft"));
            sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@stdDraft_unit", System.Data.SqlDbType.NVarChar, 3, "stdDraft_unit"));
            sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@capacity", System.Data.SqlDbType.Float, 8, "capacity"));
            sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@capacity_unit", System.Data.SqlDbType.NVarChar, 3, "capacity_unit"));
            sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@berthDraft", System.Data.SqlDbType.Float, 8, "berthDraft"));
            sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@berthDraft_unit", System.Data.SqlDbType.NVarChar, 3, "berthDraft_unit"));
            sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@afterBerth", System.Data.SqlDbType.Float, 8, "afterBerth"));
            sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@afterBerth_unit", System.Data.SqlDbType.NVarChar, 3, "afterBerth_unit"));
            sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@speed", System.Data.SqlDbType.Float, 8, "speed"));
            sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@speed_unit", System.Data.SqlDbType.NVarChar, 3, "speed_unit"));
            sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@conveyance_type", System.Data.SqlDbType.NVarChar, 1, "conveyance_type"));
            // 
            // sqlDeleteCommand1
            // 
            sqlDeleteCommand1.CommandText = "DELETE FROM master_vessel WHERE (vsl_id = @vsl_id)";
            // A deleted DataRow sent through Update runs this statement. As with the update, zero
            // affected rows makes Update raise DBConcurrencyException.
            sqlDeleteCommand1.Connection = PortSqlMethod.sqlEGateway.GetConnection;
            sqlDeleteCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@vsl_id", System.Data.SqlDbType.NVarChar, 15, "vsl_id"));
        }
        #endregion // 函數『SetMasterVesselAd』

        #region 函數『SetParaSettingAdapter』
        /// <summary>
        /// Builds adParaSetting with only an update command for ParaSetting. It returns true once
        /// the command is attached, or false with errMsg set if building it throws.
        /// </summary>
        public bool SetParaSettingAdapter()
        {
            // Starts false and is set true only after the update command is attached to the
            // adapter.
            bool isSuccess = false;
            try
            {
                // A fresh adapter is created on each call, so repeated calls do not stack
                // parameters on one command.
                this.adParaSetting = new System.Data.SqlClient.SqlDataAdapter();
                System.Data.SqlClient.SqlCommand commandUpdate = new System.Data.SqlClient.SqlCommand();
                commandUpdate.Connection = PortSqlMethod.sqlEGateway.GetConnection;
                // The WHERE clause only requires the stored scnNo to be the one read, so two callers
                // cannot both save the same next number; otherwise every row of ParaSetting is
                // written. Only an update command is set, so pushing added or deleted rows through
                // this adapter throws.
                commandUpdate.CommandText = "Update ParaSetting set scnNo=@scnNo,ediCounter=@ediCounter where scnNo=@Original_scnNo";
                // @scnNo carries the new value from the row's current version, and NVarChar 4 caps
                // it at four characters.
                commandUpdate.Parameters.Add(new System.Data.SqlClient.SqlParameter("@scnNo", System.Data.SqlDbType.NVarChar, 4, "scnNo"));
                // BigInt takes a 64-bit value, so ediCounter is sent as an Int64.
                commandUpdate.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ediCounter", System.Data.SqlDbType.BigInt, 8, "ediCounter"));
                // Reads scnNo from the row's Original version, which is the value loaded or last
                // accepted. Example: a row read with scnNo 0007 and changed to 0008 sends SET
                // scnNo='0008' … WHERE scnNo='0007'. If the stored value is no longer 0007, no row
                // changes and Update raises DBConcurrencyException.
                commandUpdate.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_scnNo", System.Data.SqlDbType.NVarChar, 4, System.Data.ParameterDirection.Input, false, 0, 0, "scnNo", System.Data.DataRowVersion.Original, null));
                this.adParaSetting.UpdateCommand = commandUpdate;
                // Reached only when every step above has succeeded.
                isSuccess = true;

            }
            catch (Exception exp)
            {
                // TargetSite.Name is the method that threw, and Source names the application or
                // object that raised it. The three parts are joined by newlines, and isSuccess
                // stays false.
                errMsg = exp.TargetSite.Name + "\n" + exp.Source + "\n" + exp.Message;
            }
            return isSuccess;

        } 
        #endregion // 函數『SetParaSettingAdapter』

        #region 函數『SetIncomingErrorAd』
        /// <summary>
        /// Builds adIncomingError with insert, update and delete commands for IncomingError, keyed
        /// on own_refNo. It returns false and sets errMsg if any step throws.
        /// </summary>
        public bool SetIncomingErrorAd()
        {
            bool isSuccess = false; 
            try
            {
                // The field is replaced before any command is built, so it already holds the new
                // adapter if a later step throws.
                this.adIncomingError = new System.Data.SqlClient.SqlDataAdapter();
                System.Data.SqlClient.SqlCommand sqlInsertCommand1;
                sqlInsertCommand1 = new System.Data.SqlClient.SqlCommand();
                System.Data.SqlClient.SqlCommand sqlUpdateCommand1;
                sqlUpdateCommand1 = new System.Data.SqlClient.SqlCommand();
                System.Data.SqlClient.SqlCommand sqlDeleteCommand1;
                sqlDeleteCommand1 = new System.Data.SqlClient.SqlCommand();
                this.adIncomingError.DeleteCommand = sqlDeleteCommand1;
                this.adIncomingError.InsertCommand = sqlInsertCommand1;
                this.adIncomingError.UpdateCommand = sqlUpdateCommand1;
                // Maps Table to the DataSet table IncomingError with same-name columns, so
                // Update(DataSet) without a table name writes that table.
                this.adIncomingError.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] { new System.Data.Common.DataTableMapping("Table", "IncomingError", new System.Data.Common.DataColumnMapping[] { 
                        new System.Data.Common.DataColumnMapping("own_refNo", "own_refNo"),
                        new System.Data.Common.DataColumnMapping("from_id", "from_id"),
                        new System.Data.Common.DataColumnMapping("refNo", "refNo"),
                        new System.Data.Common.DataColumnMapping("snrf", "snrf"),
                        new System.Data.Common.DataColumnMapping("roc_no", "roc_no"),
                        new System.Data.Common.DataColumnMapping("user_id", "user_id"),
                        new System.Data.Common.DataColumnMapping("agency_Name", "agency_Name"),
                        new System.Data.Common.DataColumnMapping("file_name", "file_name"),
                        new System.Data.Common.DataColumnMapping("recv_on", "recv_on"),
                        new System.Data.Common.DataColumnMapping("apply_date", "apply_date"),
                        new System.Data.Common.DataColumnMapping("err_descr", "err_descr"),
                        new System.Data.Common.DataColumnMapping("doc_type", "doc_type"),
                        new System.Data.Common.DataColumnMapping("enough_info", "enough_info"),
                        new System.Data.Common.DataColumnMapping("notify_sender", "notify_sender")})});
               
                // 
                // sqlInsertCommand1
                // 
                sqlInsertCommand1.CommandText = "INSERT INTO IncomingError" +
                    "(own_refNo, from_id, refNo, snrf, roc_no, user_id, agency_Name, file_name, recv_" +
                    "on, apply_date, err_descr, doc_type, enough_info, notify_sender) VALUES (@own_refNo, @from_" +
                    "id, @refNo, @snrf, @roc_no, @user_id, @agency_Name, @file_name, @recv_on, @appl" +
                    "y_date, @err_descr, @doc_type, @enough_info, @notify_sender); " +
                    "SELECT own_refNo, from_id, refN" +
                    "o, snrf, roc_no, user_id, agency_Name, file_name, recv_on, apply_date, err_descr" +
                    ", doc_type, enough_info, notify_sender FROM IncomingError WHERE (own_refNo = @own_refNo" +
                    ")";
                // After the insert, the same batch selects the new row back by own_refNo.
                // SqlCommand's default UpdatedRowSource is Both, so the adapter copies that first
                // returned row into the DataRow, and any values the server fills in appear in the
                // DataSet.
                sqlInsertCommand1.Connection = PortSqlMethod.sqlEGateway.GetConnection;
                // own_refNo is the key for all three commands, and NVarChar 20 caps it at 20
                // characters.
                sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@own_refNo", System.Data.SqlDbType.NVarChar, 20, "own_refNo"));
                sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@from_id", System.Data.SqlDbType.NVarChar, 13, "from_id"));
                sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@refNo", System.Data.SqlDbType.NVarChar, 12, "refNo"));
                sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@snrf", System.Data.SqlDbType.NVarChar, 30, "snrf"));
                sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@roc_no", System.Data.SqlDbType.NVarChar, 14, "roc_no"));
                sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@user_id", System.Data.SqlDbType.NVarChar, 14, "user_id"));
                sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@agency_Name", System.Data.SqlDbType.NVarChar, 50, "agency_Name"));
                sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@file_name", System.Data.SqlDbType.NVarChar, 50, "file_name"));
                sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@recv_on", System.Data.SqlDbType.DateTime, 8, "recv_on"));
                sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@apply_date", System.Data.SqlDbType.DateTime, 8, "apply_date"));
                // Size 2147483647 is the largest a parameter can declare, so long err_descr text
                // is not cut short. Because the type is VarChar rather than NVarChar, it is sent
                // as non-Unicode text.
                sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@err_descr", System.Data.SqlDbType.VarChar, 2147483647, "err_descr"));
                sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@doc_type", System.Data.SqlDbType.NVarChar, 3, "doc_type"));
                // The two Bit parameters take the row's boolean values for enough_info and
                // notify_sender.
                sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@enough_info", System.Data.SqlDbType.Bit, 1, "enough_info"));
                sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@notify_sender", System.Data.SqlDbType.Bit, 1, "notify_sender"));
                // 
                // sqlUpdateCommand1
                // 
                sqlUpdateCommand1.CommandText = "UPDATE IncomingError SET own_refNo = @own_refNo, from_id = @from_id, refNo = @refN" +
                    "o, snrf = @snrf, roc_no = @roc_no, user_id = @user_id, agency_Name = @agency_Name, " +
                    "file_name = @file_name, recv_on = @recv_on, apply_date = @apply_date, err_descr = @e" +
                    "rr_descr, doc_type = @doc_type, enough_info = @enough_info, notify_sender = @notify_sender " +
                    "WHERE (own_refNo = @own_refNo)";
                // SET and WHERE both use @own_refNo from the row's current value, so this command
                // cannot change the key itself. The row is found by whatever own_refNo the DataRow
                // holds now.
                sqlUpdateCommand1.Connection = PortSqlMethod.sqlEGateway.GetConnection;
                sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@own_refNo", System.Data.SqlDbType.NVarChar, 20, "own_refNo"));
                sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@from_id", System.Data.SqlDbType.NVarChar, 13, "from_id"));
                sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@refNo", System.Data.SqlDbType.NVarChar, 12, "refNo"));
                sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@snrf", System.Data.SqlDbType.NVarChar, 30, "snrf"));
                sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@roc_no", System.Data.SqlDbType.NVarChar, 14, "roc_no"));
                sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@user_id", System.Data.SqlDbType.NVarChar, 14, "user_id"));
                sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@agency_Name", System.Data.SqlDbType.NVarChar, 50, "agency_Name"));
                sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@file_name", System.Data.SqlDbType.NVarChar, 50, "file_name"));
                sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@recv_on", System.Data.SqlDbType.DateTime, 8, "recv_on"));
                sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@apply_date", System.Data.SqlDbType.DateTime, 8, "apply_date"));
                sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@err_descr", System.Data.SqlDbType.VarChar, 2147483647, "err_descr"));
                sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@doc_type", System.Data.SqlDbType.NVarChar, 3, "doc_type"));
                sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@enough_info", System.Data.SqlDbType.Bit, 1, "enough_info"));
                sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@notify_sender", System.Data.SqlDbType.Bit, 1, "notify_sender"));
                // 
                // sqlDeleteCommand1
                // 
                sqlDeleteCommand1.CommandText = "DELETE FROM IncomingError WHERE (own_refNo = @own_refNo)";
                // Deletes by own_refNo only; zero affected rows makes the adapter's Update raise
                // DBConcurrencyException.
                sqlDeleteCommand1.Connection = PortSqlMethod.sqlEGateway.GetConnection;
                sqlDeleteCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@own_refNo", System.Data.SqlDbType.NVarChar, 20, "own_refNo")); 
                // Set only after all three commands have their text, connection and parameters.
                isSuccess = true;
            }
            catch (Exception exp)
            {
                this.errMsg = exp.TargetSite.Name + "\n" + exp.Source + "\n" + exp.Message ; 
            }

            return isSuccess;
        }  
        #endregion // 函數『SetIncomingErrorAd』

        #region 函數『GetNewParaSettingNo』
        /// <summary>
        /// Increments one counter column of parasetting and returns the new value, zero-padded, in
        /// NewNo. fieldName names the column and iWidth is the minimum width. NewNo is written only
        /// on success, so when the method returns false the caller's value is unchanged.
        /// </summary>
        public bool GetNewParaSettingNo(string fieldName, int iWidth, ref string NewNo)
        {
            // Starts false; only the full read, increment and write path sets it true.
            bool isSuccess = false;

            try
            {
                // A fresh DataSet is created on each call, so the parasetting table read below
                // holds only this query's result.
                this.ds = new DataSet(); 
                // SetGeneralAd runs before OpenTable, which receives this.adGeneral by reference.
                this.SetGeneralAd(); //SQl SERVER 

                // Wraps fieldName as a bracketed identifier and doubles any ] so the name cannot
                // close the brackets early; for example, a]b becomes [a]]b]. A null fieldName
                // gives [].
                String column = "[" + (fieldName ?? "").Replace("]", "]]") + "]";
                // Selects only that column from every row of parasetting; the next lines read it
                // back as this.ds.Tables["parasetting"].
                String SQL = "Select " + column + " from parasetting"; 
                // If OpenTable reports failure, the method returns false without setting errMsg
                // here.
                if (!PortSqlMethod.sqlEGateway.OpenTable("parasetting", SQL, ref this.ds, ref this.adGeneral))
                    return isSuccess;

                // Only the first row is read, using the raw fieldName as the DataColumn name; for
                // example, a stored 41 gives iNo 42. An empty table makes Rows[0] throw, which the
                // catch turns into false.
                int iNo = Utility.Conv2Int(this.ds.Tables["parasetting"].Rows[0][fieldName].ToString()) + 1;

                // There is no WHERE clause, so every row of parasetting receives the new value;
                // iNo is written as a bare number literal.
                SQL = "Update parasetting set " + column + "=" + iNo;

                // A failed write returns false before NewNo is touched, and errMsg is not set on
                // this path either.
                if (!PortSqlMethod.sqlEGateway.ExecuteNonQuery(SQL)) 
                {
                    return isSuccess;
                }

                // PadLeft only adds zeros: iNo 42 with iWidth 4 gives 0042, while 12345 with width
                // 4 stays 12345. A negative iWidth throws and ends in the catch.
                NewNo = iNo.ToString().PadLeft(iWidth, '0');

                isSuccess = true;
            }
            catch (Exception exp)
            {
                // Uses the same message format as the other methods, resets isSuccess to false and
                // leaves NewNo as the caller passed it.
                this.errMsg = exp.TargetSite.Name + "\n" + exp.Source + "\n" + exp.Message;
                isSuccess = false;
            }

            return isSuccess;
        }
        #endregion // 函數『GetNewParaSettingNo』

        #region 函數『RemoveMasterVsl』
        /// <summary>
        /// Deletes the master_vessel row with the given vsl_id by running SQL text directly,
        /// without going through adMasterVessel or any DataSet.
        /// </summary>
        public bool RemoveMasterVsl(string vslID)
        {
            bool isSuccess = false;

            try
            {

                // vslID is put in a quoted literal with each ' doubled, so a'b becomes 'a''b'. A
                // null id becomes '' and matches only an empty vsl_id.
                String SQL = "Delete from Master_Vessel where vsl_id = '" + (vslID ?? "").Replace("'", "''") + "'";

                // The result depends only on what ExecuteNonQuery reports; this method does not
                // check how many rows were removed.
                if (!PortSqlMethod.sqlEGateway.ExecuteNonQuery(SQL))
                {
                    return isSuccess;
                }

                isSuccess = true;
            }
            catch (Exception exp)
            {
                // Uses the same message format as the other methods, and isSuccess is reset to
                // false.
                this.errMsg = exp.TargetSite.Name + "\n" + exp.Source + "\n" + exp.Message;
                isSuccess = false;
            }

            return isSuccess;

        }

        #endregion // 函數『RemoveMasterVsl』
    }
    #endregion // 類別(Class)『eGatewayAdapter(基底)』
} // 路徑(NameSpace)『 ra.port.eGatewayLib  』
