/*
 * Builds ADO.NET SqlDataAdapter objects whose insert, update and delete commands write DataTable
 * rows back to the MW_VESSEL_FILE and MW_VOYAGE_FILE tables. A caller creates InternalAdapter,
 * runs one of the Set methods to fill the matching public adapter field, then calls that adapter's
 * Update with its own rows, so the Set method must run first or the field is still null. No
 * command here reads data: SelectCommand is never set, and nothing in this class executes a
 * command. Setup failures are caught and written to errMsg, which the caller reads instead of
 * catching an exception.
 */
using System;
using System.Collections.Generic;
using ra.port.eGatewayLib;

namespace ra.port.eGatewayLib
{
    /// <summary>
    /// Holds the adapters and the last setup error for one caller. The Set methods replace the
    /// adapter fields each time they run. Nothing here disposes the commands or adapters, and
    /// nothing else ties the fields together. adGeneral, adMwVesselFile and adMwVoyageFile are
    /// independent, so building one leaves the other two untouched.
    /// </summary>
    public class InternalAdapter
    {
        /// <summary>
        /// Stays null until SetGeneralAd runs. It then holds an adapter with no commands and no
        /// mappings, which the caller must configure before using it.
        /// </summary>
        public System.Data.SqlClient.SqlDataAdapter adGeneral;
        /// <summary>
        /// Set by SetMWVesselFileAd. It carries insert, update and delete commands plus a table
        /// mapping for MW_VESSEL_FILE, so it can save added, changed and deleted rows of that
        /// table.
        /// </summary>
        public System.Data.SqlClient.SqlDataAdapter adMwVesselFile;
        /// <summary>
        /// Set by SetMWVoyageFileAd. It carries only an insert and an update command, so it can
        /// save added and modified rows but not deleted ones.
        /// </summary>
        public System.Data.SqlClient.SqlDataAdapter adMwVoyageFile;
        /// <summary>
        /// Receives the text of the last exception caught while an adapter was being built. It
        /// starts empty and no method here clears it. After a failed call followed by a successful
        /// one, the old message is still there. A caller that checks it should clear it first.
        /// </summary>
        public string errMsg = "";

        /// <summary>
        /// Does no setup. All three adapter fields stay null until the matching Set method is
        /// called.
        /// </summary>
        public InternalAdapter()
        {
        }

        #region 財務管理 - 收費子系統 [eGateWay] (財務部voy_mod)

        #region Initial Adapter
        /// <summary>
        /// Set General Adapter
        /// </summary>
        public void SetGeneralAd()
        {
            // Each call replaces the previous adapter. Commands or mappings added to the old
            // object are not carried over.
            adGeneral = new System.Data.SqlClient.SqlDataAdapter();
        }

        /// <summary>
        /// 設定資料適配器 - MW_VESSEL_FILE
        /// </summary>
        public void SetMWVesselFileAd()
        {
            // Any exception thrown while building the commands ends up in errMsg. The method
            // returns void, so errMsg is the only sign of failure.
            try
            {
                // The field is assigned before any command is built. If a later step throws,
                // adMwVesselFile keeps this partly configured adapter instead of null, with
                // whatever commands were attached before the throw.
                adMwVesselFile = new System.Data.SqlClient.SqlDataAdapter();
                // These three commands are local objects. They are reached only through the
                // adapter's InsertCommand, UpdateCommand and DeleteCommand properties once they
                // are attached below.
                System.Data.SqlClient.SqlCommand sqlInsertCommand1 = new System.Data.SqlClient.SqlCommand();
                System.Data.SqlClient.SqlCommand sqlUpdateCommand1 = new System.Data.SqlClient.SqlCommand();
                System.Data.SqlClient.SqlCommand sqlcmDelete = new System.Data.SqlClient.SqlCommand();

                //
                // adMwVesselFile
                //
                this.adMwVesselFile.DeleteCommand = sqlcmDelete;
                // The commands are attached while still empty. They are reference objects, so the
                // CommandText, Connection and parameters set on them later still reach the
                // adapter.
                this.adMwVesselFile.InsertCommand = sqlInsertCommand1;
                this.adMwVesselFile.UpdateCommand = sqlUpdateCommand1;
                // Maps the adapter's default source table name "Table" to a DataTable named
                // MW_VESSEL_FILE. With this mapping, Update(dataSet) finds the DataTable by that
                // name. Every column mapping uses the same name on both sides, so DataTable
                // columns must carry exactly these names. A renamed column would not line up with
                // the parameter SourceColumn values below.
                this.adMwVesselFile.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
                                                                                                                                          new System.Data.Common.DataTableMapping("Table", "MW_VESSEL_FILE", new System.Data.Common.DataColumnMapping[] {
                                                                                                                                                                                                                                                         new System.Data.Common.DataColumnMapping("COMPANY_CODE", "COMPANY_CODE"),
                                                                                                                                                                                                                                                         new System.Data.Common.DataColumnMapping("VESSEL_CODE", "VESSEL_CODE"),
                                                                                                                                                                                                                                                         new System.Data.Common.DataColumnMapping("VESSEL_NAME", "VESSEL_NAME"),
                                                                                                                                                                                                                                                         new System.Data.Common.DataColumnMapping("VESSEL_SIGN", "VESSEL_SIGN"),
                                                                                                                                                                                                                                                         new System.Data.Common.DataColumnMapping("DATE_BUILT", "DATE_BUILT"),
                                                                                                                                                                                                                                                         new System.Data.Common.DataColumnMapping("DWT", "DWT"),
                                                                                                                                                                                                                                                         new System.Data.Common.DataColumnMapping("GRT", "GRT"),
                                                                                                                                                                                                                                                         new System.Data.Common.DataColumnMapping("NRT", "NRT"),
                                                                                                                                                                                                                                                         new System.Data.Common.DataColumnMapping("LOA", "LOA"),
                                                                                                                                                                                                                                                         new System.Data.Common.DataColumnMapping("DISPLWT", "DISPLWT"),
                                                                                                                                                                                                                                                         new System.Data.Common.DataColumnMapping("DRAFT", "DRAFT"),
                                                                                                                                                                                                                                                         new System.Data.Common.DataColumnMapping("SHIP_CLASS_CODE", "SHIP_CLASS_CODE"),
                                                                                                                                                                                                                                                         new System.Data.Common.DataColumnMapping("SHIP_TYPE_CODE", "SHIP_TYPE_CODE"),
                                                                                                                                                                                                                                                         new System.Data.Common.DataColumnMapping("SHIP_SUB_TYPE_CODE", "SHIP_SUB_TYPE_CODE"),
                                                                                                                                                                                                                                                         new System.Data.Common.DataColumnMapping("CARGO_TYPE_CODE", "CARGO_TYPE_CODE"),
                                                                                                                                                                                                                                                         new System.Data.Common.DataColumnMapping("PORT_REGN_CODE", "PORT_REGN_CODE"),
                                                                                                                                                                                                                                                         new System.Data.Common.DataColumnMapping("COUNTRY_CODE", "COUNTRY_CODE"),
                                                                                                                                                                                                                                                         new System.Data.Common.DataColumnMapping("CONFERENCE_CODE", "CONFERENCE_CODE"),
                                                                                                                                                                                                                                                         new System.Data.Common.DataColumnMapping("CONSORTIUM_CODE", "CONSORTIUM_CODE"),
                                                                                                                                                                                                                                                         new System.Data.Common.DataColumnMapping("SHIP_LINE_CODE", "SHIP_LINE_CODE"),
                                                                                                                                                                                                                                                         new System.Data.Common.DataColumnMapping("SHIP_AGENT_CODE", "SHIP_AGENT_CODE"),
                                                                                                                                                                                                                                                         new System.Data.Common.DataColumnMapping("ACCOUNT_HOLDER_CODE", "ACCOUNT_HOLDER_CODE"),
                                                                                                                                                                                                                                                         new System.Data.Common.DataColumnMapping("SHIP_OWNER_CODE", "SHIP_OWNER_CODE"),
                                                                                                                                                                                                                                                         new System.Data.Common.DataColumnMapping("ROUTE_CODE", "ROUTE_CODE"),
                                                                                                                                                                                                                                                         new System.Data.Common.DataColumnMapping("DATE_ADVICE", "DATE_ADVICE"),
                                                                                                                                                                                                                                                         new System.Data.Common.DataColumnMapping("ENTRY_ID", "ENTRY_ID"),
                                                                                                                                                                                                                                                         new System.Data.Common.DataColumnMapping("DATE_ADD", "DATE_ADD"),
                                                                                                                                                                                                                                                         new System.Data.Common.DataColumnMapping("DATE_UPDATE", "DATE_UPDATE"),
                                                                                                                                                                                                                                                         new System.Data.Common.DataColumnMapping("ABC_CODE", "ABC_CODE")})});

                // 
                // sqlInsertCommand1
                // 
                sqlInsertCommand1.CommandText = "INSERT INTO MW_VESSEL_FILE(COMPANY_CODE, VESSEL_CODE, VESSEL_NAME, " +
                    "VESSEL_SIGN, DATE_BUILT, DWT, GRT, NRT, LOA, DISPLWT, " +
                    "DRAFT, SHIP_CLASS_CODE, SHIP_TYPE_CODE, SHIP_SUB_TYPE_CODE, CARGO_TYPE_CODE, " +
                    "PORT_REGN_CODE, COUNTRY_CODE, CONFERENCE_CODE, CONSORTIUM_CODE, " +
                    "SHIP_LINE_CODE, SHIP_AGENT_CODE, ACCOUNT_HOLDER_CODE, SHIP_OWNER_CODE, " +
                    "ROUTE_CODE, DATE_ADVICE, ENTRY_ID, DATE_ADD, DATE_UPDATE, ABC_CODE) VALUES " +
                    "(@COMPANY_CODE, @VESSEL_CODE, @VESSEL_NAME, " +
                    "@VESSEL_SIGN, @DATE_BUILT, @DWT, @GRT, @NRT, @LOA, @DISPLWT, " +
                    "@DRAFT, @SHIP_CLASS_CODE, @SHIP_TYPE_CODE, @SHIP_SUB_TYPE_CODE, @CARGO_TYPE_CODE, " +
                    "@PORT_REGN_CODE, @COUNTRY_CODE, @CONFERENCE_CODE, @CONSORTIUM_CODE, " +
                    "@SHIP_LINE_CODE, @SHIP_AGENT_CODE, @ACCOUNT_HOLDER_CODE, @SHIP_OWNER_CODE, " +
                    "@ROUTE_CODE, @DATE_ADVICE, @ENTRY_ID, @DATE_ADD, @DATE_UPDATE, @ABC_CODE); " +
                    "SELECT COMPANY_CODE, VESSEL_CODE, VESSEL_NAME, VESSEL_SIGN, DATE_BUILT, " +
                    "DWT, GRT, NRT, LOA, DISPLWT, DRAFT, SHIP_CLASS_CODE, SHIP_TYPE_CODE, " +
                    "SHIP_SUB_TYPE_CODE, CARGO_TYPE_CODE, PORT_REGN_CODE, COUNTRY_CODE, " +
                    "CONFERENCE_CODE, CONSORTIUM_CODE, SHIP_LINE_CODE, SHIP_AGENT_CODE, " +
                    "ACCOUNT_HOLDER_CODE, SHIP_OWNER_CODE, ROUTE_CODE, DATE_ADVICE, ENTRY_ID, " +
                    "DATE_ADD, DATE_UPDATE, ABC_CODE FROM MW_VESSEL_FILE " +
                    "WHERE (COMPANY_CODE = @COMPANY_CODE) AND (VESSEL_CODE = @VESSEL_CODE)";
                // The connection is read once, when this method runs, and the reference is stored
                // on the command. If PortSqlMethod.sqlInternal.GetConnection later yields a
                // different object, this command still uses the one captured here.
                sqlInsertCommand1.Connection = PortSqlMethod.sqlInternal.GetConnection;
                // The four-argument constructor binds the parameter to the DataRow column named in
                // the last argument. It reads the row's Current version, so Update sends the
                // edited values. VarChar with size 2 limits the text sent for this value to two
                // characters.
                sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@COMPANY_CODE", System.Data.SqlDbType.VarChar, 2, "COMPANY_CODE"));
                // VESSEL_CODE is the second half of the key. Together with COMPANY_CODE it drives
                // the SELECT that follows the INSERT and the WHERE clauses of update and delete.
                sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@VESSEL_CODE", System.Data.SqlDbType.VarChar, 5, "VESSEL_CODE"));
                // An explicit Size of 30 caps how much of the string is transmitted. For example,
                // a 35-character vessel name would reach the server as its first 30 characters
                // instead of raising an error here.
                sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@VESSEL_NAME", System.Data.SqlDbType.VarChar, 30, "VESSEL_NAME"));
                sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@VESSEL_SIGN", System.Data.SqlDbType.VarChar, 10, "VESSEL_SIGN"));
                // DATE_BUILT is sent as a four-character string, not as a date. For example, a
                // year written as "1998" fits, while a longer date string would be cut to four
                // characters.
                sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DATE_BUILT", System.Data.SqlDbType.VarChar, 4, "DATE_BUILT"));
                // Uses the long constructor so precision and scale can be set. Precision 11 with
                // scale 0 allows whole numbers of up to 11 digits, such as 12345678901. The size
                // argument 9 matches the 9 bytes SQL Server uses for decimals with a precision of
                // 10 to 19.
                sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DWT", System.Data.SqlDbType.Decimal, 9, System.Data.ParameterDirection.Input, false, 11, 0, "DWT", System.Data.DataRowVersion.Current, null));
                // Precision 10 with scale 3 allows up to 7 digits before the point and 3 after,
                // for example 1234567.891. NRT below uses the same shape.
                sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@GRT", System.Data.SqlDbType.Decimal, 9, System.Data.ParameterDirection.Input, false, 10, 3, "GRT", System.Data.DataRowVersion.Current, null));
                sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@NRT", System.Data.SqlDbType.Decimal, 9, System.Data.ParameterDirection.Input, false, 10, 3, "NRT", System.Data.DataRowVersion.Current, null));
                // Precision 8 with scale 2 allows up to 6 digits before the point, for example
                // 123456.78. The size 5 matches the 5 bytes SQL Server uses for decimals with a
                // precision of 1 to 9. DRAFT uses the same definition.
                sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@LOA", System.Data.SqlDbType.Decimal, 5, System.Data.ParameterDirection.Input, false, 8, 2, "LOA", System.Data.DataRowVersion.Current, null));
                // DISPLWT keeps precision 10 but scale 2, so it holds 8 integer digits, for
                // example 12345678.90. That gives one more integer digit than GRT and NRT.
                sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DISPLWT", System.Data.SqlDbType.Decimal, 9, System.Data.ParameterDirection.Input, false, 10, 2, "DISPLWT", System.Data.DataRowVersion.Current, null));
                sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DRAFT", System.Data.SqlDbType.Decimal, 5, System.Data.ParameterDirection.Input, false, 8, 2, "DRAFT", System.Data.DataRowVersion.Current, null));
                sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SHIP_CLASS_CODE", System.Data.SqlDbType.VarChar, 2, "SHIP_CLASS_CODE"));
                sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SHIP_TYPE_CODE", System.Data.SqlDbType.VarChar, 2, "SHIP_TYPE_CODE"));
                sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SHIP_SUB_TYPE_CODE", System.Data.SqlDbType.VarChar, 2, "SHIP_SUB_TYPE_CODE"));
                sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CARGO_TYPE_CODE", System.Data.SqlDbType.VarChar, 4, "CARGO_TYPE_CODE"));
                sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PORT_REGN_CODE", System.Data.SqlDbType.VarChar, 5, "PORT_REGN_CODE"));
                sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@COUNTRY_CODE", System.Data.SqlDbType.VarChar, 2, "COUNTRY_CODE"));
                sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CONFERENCE_CODE", System.Data.SqlDbType.VarChar, 3, "CONFERENCE_CODE"));
                sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CONSORTIUM_CODE", System.Data.SqlDbType.VarChar, 3, "CONSORTIUM_CODE"));
                sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SHIP_LINE_CODE", System.Data.SqlDbType.VarChar, 3, "SHIP_LINE_CODE"));
                sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SHIP_AGENT_CODE", System.Data.SqlDbType.VarChar, 4, "SHIP_AGENT_CODE"));
                sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ACCOUNT_HOLDER_CODE", System.Data.SqlDbType.VarChar, 10, "ACCOUNT_HOLDER_CODE"));
                sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SHIP_OWNER_CODE", System.Data.SqlDbType.VarChar, 3, "SHIP_OWNER_CODE"));
                sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ROUTE_CODE", System.Data.SqlDbType.VarChar, 5, "ROUTE_CODE"));
                // The size 8 matches the byte length of SQL Server datetime. A DBNull in the row's
                // column is sent as NULL.
                sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DATE_ADVICE", System.Data.SqlDbType.DateTime, 8, "DATE_ADVICE"));
                sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ENTRY_ID", System.Data.SqlDbType.VarChar, 10, "ENTRY_ID"));
                sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DATE_ADD", System.Data.SqlDbType.DateTime, 8, "DATE_ADD"));
                sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DATE_UPDATE", System.Data.SqlDbType.DateTime, 8, "DATE_UPDATE"));
                // The parameter list must cover every @name in the INSERT text. A name used in the
                // SQL without a matching parameter fails when the command runs, not when it is
                // built here.
                sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ABC_CODE", System.Data.SqlDbType.VarChar, 2, "ABC_CODE"));
                // 
                // sqlUpdateCommand1
                // 
                sqlUpdateCommand1.CommandText = "UPDATE MW_VESSEL_FILE SET COMPANY_CODE = @COMPANY_CODE, VESSEL_CODE = @VESSEL_CODE," +
                    " VESSEL_NAME = @VESSEL_NAME, VESSEL_SIGN = @VESSEL_SIGN, DATE_BUILT = @DATE_BUILT, DWT = @DWT, GRT = @GRT, NRT = @NRT, LOA = @LOA," +
                    " DISPLWT = @DISPLWT, DRAFT = @DRAFT, SHIP_CLASS_CODE = @SHIP_CLASS_CODE," +
                    " SHIP_TYPE_CODE = @SHIP_TYPE_CODE, SHIP_SUB_TYPE_CODE = @SHIP_SUB_TYPE_CODE, CARGO_TYPE_CODE = @CARGO_TYPE_CODE," +
                    " PORT_REGN_CODE = @PORT_REGN_CODE, COUNTRY_CODE = @COUNTRY_CODE, CONFERENCE_CODE = @CONFERENCE_CODE," +
                    " CONSORTIUM_CODE = @CONSORTIUM_CODE, SHIP_LINE_CODE = @SHIP_LINE_CODE, SHIP_AGENT_CODE = @SHIP_AGENT_CODE," +
                    " ACCOUNT_HOLDER_CODE = @ACCOUNT_HOLDER_CODE, SHIP_OWNER_CODE = @SHIP_OWNER_CODE, ROUTE_CODE = @ROUTE_CODE," +
                    " DATE_ADVICE = @DATE_ADVICE, ENTRY_ID = @ENTRY_ID, DATE_ADD = @DATE_ADD, DATE_UPDATE = @DATE_UPDATE, ABC_CODE = @ABC_CODE" +
                    " WHERE (COMPANY_CODE = @Original_COMPANY_CODE) AND (VESSEL_CODE = @Original_VESSEL_CODE)";
                // Captured separately for the update command, with the same once-only read of the
                // connection reference as the insert.
                sqlUpdateCommand1.Connection = PortSqlMethod.sqlInternal.GetConnection;
                // The new values, including the two key columns, come from the row's Current
                // version. When the key is edited, the SET clause writes the new key.
                sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@COMPANY_CODE", System.Data.SqlDbType.VarChar, 2, "COMPANY_CODE"));
                sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@VESSEL_CODE", System.Data.SqlDbType.VarChar, 5, "VESSEL_CODE"));
                sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@VESSEL_NAME", System.Data.SqlDbType.VarChar, 30, "VESSEL_NAME"));
                sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@VESSEL_SIGN", System.Data.SqlDbType.VarChar, 10, "VESSEL_SIGN"));
                sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DATE_BUILT", System.Data.SqlDbType.VarChar, 4, "DATE_BUILT"));
                sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DWT", System.Data.SqlDbType.Decimal, 9, System.Data.ParameterDirection.Input, false, 11, 0, "DWT", System.Data.DataRowVersion.Current, null));
                sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@GRT", System.Data.SqlDbType.Decimal, 9, System.Data.ParameterDirection.Input, false, 10, 3, "GRT", System.Data.DataRowVersion.Current, null));
                sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@NRT", System.Data.SqlDbType.Decimal, 9, System.Data.ParameterDirection.Input, false, 10, 3, "NRT", System.Data.DataRowVersion.Current, null));
                sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@LOA", System.Data.SqlDbType.Decimal, 5, System.Data.ParameterDirection.Input, false, 8, 2, "LOA", System.Data.DataRowVersion.Current, null));
                sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DISPLWT", System.Data.SqlDbType.Decimal, 9, System.Data.ParameterDirection.Input, false, 10, 2, "DISPLWT", System.Data.DataRowVersion.Current, null));
                sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DRAFT", System.Data.SqlDbType.Decimal, 5, System.Data.ParameterDirection.Input, false, 8, 2, "DRAFT", System.Data.DataRowVersion.Current, null));
                sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SHIP_CLASS_CODE", System.Data.SqlDbType.VarChar, 2, "SHIP_CLASS_CODE"));
                sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SHIP_TYPE_CODE", System.Data.SqlDbType.VarChar, 2, "SHIP_TYPE_CODE"));
                sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SHIP_SUB_TYPE_CODE", System.Data.SqlDbType.VarChar, 2, "SHIP_SUB_TYPE_CODE"));
                sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CARGO_TYPE_CODE", System.Data.SqlDbType.VarChar, 4, "CARGO_TYPE_CODE"));
                sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PORT_REGN_CODE", System.Data.SqlDbType.VarChar, 5, "PORT_REGN_CODE"));
                sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@COUNTRY_CODE", System.Data.SqlDbType.VarChar, 2, "COUNTRY_CODE"));
                sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CONFERENCE_CODE", System.Data.SqlDbType.VarChar, 3, "CONFERENCE_CODE"));
                sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CONSORTIUM_CODE", System.Data.SqlDbType.VarChar, 3, "CONSORTIUM_CODE"));
                sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SHIP_LINE_CODE", System.Data.SqlDbType.VarChar, 3, "SHIP_LINE_CODE"));
                sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SHIP_AGENT_CODE", System.Data.SqlDbType.VarChar, 4, "SHIP_AGENT_CODE"));
                sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ACCOUNT_HOLDER_CODE", System.Data.SqlDbType.VarChar, 10, "ACCOUNT_HOLDER_CODE"));
                sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SHIP_OWNER_CODE", System.Data.SqlDbType.VarChar, 3, "SHIP_OWNER_CODE"));
                sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ROUTE_CODE", System.Data.SqlDbType.VarChar, 5, "ROUTE_CODE"));
                sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DATE_ADVICE", System.Data.SqlDbType.DateTime, 8, "DATE_ADVICE"));
                sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ENTRY_ID", System.Data.SqlDbType.VarChar, 10, "ENTRY_ID"));
                sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DATE_ADD", System.Data.SqlDbType.DateTime, 8, "DATE_ADD"));
                sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DATE_UPDATE", System.Data.SqlDbType.DateTime, 8, "DATE_UPDATE"));
                // The 29 Current-version parameters mirror the insert command in type, size,
                // precision and scale. A change to a column's definition has to be made in both
                // lists to keep them in step.
                sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ABC_CODE", System.Data.SqlDbType.VarChar, 2, "ABC_CODE"));
                // The row is found by the key it was read with, so an edited key moves that row.
                sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_COMPANY_CODE", System.Data.SqlDbType.VarChar, 2, System.Data.ParameterDirection.Input, false, 0, 0, "COMPANY_CODE", System.Data.DataRowVersion.Original, null));
                // Both Original_ parameters read DataRowVersion.Original. For a row that has been
                // filled and then edited, that is the key as it was last accepted. If the stored
                // row's key no longer matches, the update affects zero rows. The adapter then
                // raises a concurrency error by default.
                sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_VESSEL_CODE", System.Data.SqlDbType.VarChar, 5, System.Data.ParameterDirection.Input, false, 0, 0, "VESSEL_CODE", System.Data.DataRowVersion.Original, null));
                // 
                // sqlcmDelete
                // 
                sqlcmDelete.CommandText = "DELETE FROM MW_VESSEL_FILE WHERE (COMPANY_CODE = @COMPANY_CODE) AND (VESSEL_CODE = @VESSEL_CODE)";
                // The delete command reads its connection from the same source as the other two.
                // The three commands are set up independently and only share whatever connection
                // object that source returns.
                sqlcmDelete.Connection = PortSqlMethod.sqlInternal.GetConnection;
                // Deletion matches on COMPANY_CODE and VESSEL_CODE alone. No other column is
                // compared, so a row is removed even if its other columns changed in the database
                // since it was read.
                sqlcmDelete.Parameters.Add(new System.Data.SqlClient.SqlParameter("@COMPANY_CODE", System.Data.SqlDbType.VarChar, 2, "COMPANY_CODE"));
                sqlcmDelete.Parameters.Add(new System.Data.SqlClient.SqlParameter("@VESSEL_CODE", System.Data.SqlDbType.VarChar, 5, "VESSEL_CODE"));

            }
            catch (Exception e)
            {
                // Only the source and message are kept, joined by a newline. The stack trace and
                // the exception object are dropped, so the caller cannot rethrow or inspect the
                // exception type.
                this.errMsg = e.Source + "\n" + e.Message;
            }
        }

        /// <summary>
        /// 設定資料適配器 - MW_VOYAGE_FILE
        /// </summary>
        public bool SetMWVoyageFileAd()
        {
            // Stays false unless every statement in the try block finishes. A failure anywhere
            // leaves false as the result and the message in errMsg.
            bool IsSucessed = false;

            // Unlike the vessel method, this one returns a success flag as well as setting errMsg.
            // Callers can branch on the return value.
            try
            {
                //
                // adapter forInsert
                //
                adMwVoyageFile = new System.Data.SqlClient.SqlDataAdapter();
                // Only insert and update commands are created. Passing rows in the Deleted state
                // to adMwVoyageFile.Update makes the adapter throw, because no DeleteCommand is
                // set. No table mapping is added either, so Update with a DataSet and no table
                // name looks for a DataTable named "Table".
                System.Data.SqlClient.SqlCommand sqlInsertCommand1 = new System.Data.SqlClient.SqlCommand();
                // Insert
                sqlInsertCommand1.Connection = PortSqlMethod.sqlInternal.GetConnection;
                // The INSERT has no trailing SELECT, unlike the vessel insert. The DataRow is not
                // refreshed from the database after the insert and keeps the values the caller put
                // in it.
                sqlInsertCommand1.CommandText = "INSERT INTO MW_VOYAGE_FILE(COMPANY_CODE,VOYAGE_CODE,VESSEL_CODE,TUGBOAT_CODE,IN_BERTH_CODE,STEVEDORE_CODE,TALLY_CLERK_CODE,SA_VOYAGE_NO,ETA,ETA2,ARRIVAL_TIME,ARRIVAL_POINT,ATA,ETD,ATD,CLD,OED,LAST_PORT_CODE,nEXT_PORT_CODE,FINAL_PORT_CODE,SHIP_AGENT_CODE,ACCOUNT_HOLDER_CODE,DWT,GRT,NRT,LOA,DISPLWT,DRAFT,SHIP_CLASS_CODE,SHIP_TYPE_CODE,SHIP_SUB_TYPE_CODE,CARGO_TYPE_cODE,PORT_REGN_CODE,CONFERENCE_CODE,SHIP_LINE_CODE,CONSORTIUM_CODE,SHIP_OWNER_CODE,SHIP_OPERATOR_CODE,SHIP_AGENT_CODE2,SHIP_DISCHARGE_TON,SHIP_DISCHARGE_UNIT,SHIP_LOAD_TON,SHIP_LOAD_UNIT,CARGO_REMARKS,SAIL_STATUS,WORK_STATUS,ENTRY_ID,DATE_ADD,DATE_UPDATE,ABC_CODE) VALUES (@COMPANY_CODE,@VOYAGE_CODE,@VESSEL_CODE,@TUGBOAT_CODE,@IN_BERTH_CODE,@STEVEDORE_CODE,@TALLY_CLERK_CODE,@SA_VOYAGE_NO,@ETA,@ETA2,@ARRIVAL_TIME,@ARRIVAL_POINT,@ATA,@ETD,@ATD,@CLD,@OED,@LAST_PORT_CODE,@NEXT_PORT_CODE,@FINAL_PORT_CODE,@SHIP_AGENT_CODE,@ACCOUNT_HOLDER_CODE,@DWT,@GRT,@NRT,@LOA,@DISPLWT,@DRAFT,@SHIP_CLASS_CODE,@SHIP_TYPE_CODE,@SHIP_SUB_TYPE_CODE,@CARGO_TYPE_cODE,@PORT_REGN_CODE,@CONFERENCE_CODE,@SHIP_LINE_CODE,@CONSORTIUM_CODE,@SHIP_OWNER_CODE,@SHIP_OPERATOR_CODE,@SHIP_AGENT_CODE2,@SHIP_DISCHARGE_TON,@SHIP_DISCHARGE_UNIT,@SHIP_LOAD_TON,@SHIP_LOAD_UNIT,@CARGO_REMARKS,@SAIL_STATUS,@WORK_STATUS,@ENTRY_ID,@DATE_ADD,@DATE_UPDATE,@ABC_CODE)";
                // Every text column in this adapter is typed NVarChar, whereas the vessel adapter
                // uses VarChar for columns with the same names. Sizes still count characters, so 2
                // means two characters.
                sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@COMPANY_CODE", System.Data.SqlDbType.NVarChar, 2, "COMPANY_CODE"));
                // VOYAGE_CODE is up to 10 characters. Together with COMPANY_CODE it identifies the
                // row in the update command's WHERE clause.
                sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@VOYAGE_CODE", System.Data.SqlDbType.NVarChar, 10, "VOYAGE_CODE"));
                sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@VESSEL_CODE", System.Data.SqlDbType.NVarChar, 5, "VESSEL_CODE"));
                sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@TUGBOAT_CODE", System.Data.SqlDbType.NVarChar, 5, "TUGBOAT_CODE"));
                sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IN_BERTH_CODE", System.Data.SqlDbType.NVarChar, 4, "IN_BERTH_CODE"));
                sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@STEVEDORE_CODE", System.Data.SqlDbType.NVarChar, 5, "STEVEDORE_CODE"));
                sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@TALLY_CLERK_CODE", System.Data.SqlDbType.NVarChar, 5, "TALLY_CLERK_CODE"));
                sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SA_VOYAGE_NO", System.Data.SqlDbType.NVarChar, 10, "SA_VOYAGE_NO"));
                // ETA, ETA2, ARRIVAL_TIME, ATA, ETD, ATD, CLD and OED are all sent as datetime. A
                // DBNull in the row is written as NULL.
                sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ETA", System.Data.SqlDbType.DateTime, 8, "ETA"));
                sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ETA2", System.Data.SqlDbType.DateTime, 8, "ETA2"));
                sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ARRIVAL_TIME", System.Data.SqlDbType.DateTime, 8, "ARRIVAL_TIME"));
                sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ARRIVAL_POINT", System.Data.SqlDbType.NVarChar, 3, "ARRIVAL_POINT"));
                sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ATA", System.Data.SqlDbType.DateTime, 8, "ATA"));
                sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ETD", System.Data.SqlDbType.DateTime, 8, "ETD"));
                sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ATD", System.Data.SqlDbType.DateTime, 8, "ATD"));
                sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CLD", System.Data.SqlDbType.DateTime, 8, "CLD"));
                sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@OED", System.Data.SqlDbType.DateTime, 8, "OED"));
                sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@LAST_PORT_CODE", System.Data.SqlDbType.NVarChar, 5, "LAST_PORT_CODE"));
                sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@NEXT_PORT_CODE", System.Data.SqlDbType.NVarChar, 5, "NEXT_PORT_CODE"));
                sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FINAL_PORT_CODE", System.Data.SqlDbType.NVarChar, 5, "FINAL_PORT_CODE"));
                sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SHIP_AGENT_CODE", System.Data.SqlDbType.NVarChar, 4, "SHIP_AGENT_CODE"));
                sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ACCOUNT_HOLDER_CODE", System.Data.SqlDbType.NVarChar, 10, "ACCOUNT_HOLDER_CODE"));
                // These decimal parameters use the short constructor, so no precision or scale is
                // given here, unlike the vessel adapter. Whatever decimal value the row holds is
                // passed as it is, and the server column's definition decides how it is stored.
                sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DWT", System.Data.SqlDbType.Decimal, 9, "DWT"));
                sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@GRT", System.Data.SqlDbType.Decimal, 9, "GRT"));
                sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@NRT", System.Data.SqlDbType.Decimal, 9, "NRT"));
                sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@LOA", System.Data.SqlDbType.Decimal, 9, "LOA"));
                sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DISPLWT", System.Data.SqlDbType.Decimal, 9, "DISPLWT"));
                sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DRAFT", System.Data.SqlDbType.Decimal, 9, "DRAFT"));
                sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SHIP_CLASS_CODE", System.Data.SqlDbType.NVarChar, 2, "SHIP_CLASS_CODE"));
                sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SHIP_TYPE_CODE", System.Data.SqlDbType.NVarChar, 2, "SHIP_TYPE_CODE"));
                sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SHIP_SUB_TYPE_CODE", System.Data.SqlDbType.NVarChar, 2, "SHIP_SUB_TYPE_CODE"));
                sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CARGO_TYPE_CODE", System.Data.SqlDbType.NVarChar, 4, "CARGO_TYPE_CODE"));
                sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PORT_REGN_CODE", System.Data.SqlDbType.NVarChar, 5, "PORT_REGN_CODE"));
                sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CONFERENCE_CODE", System.Data.SqlDbType.NVarChar, 3, "CONFERENCE_CODE"));
                sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SHIP_LINE_CODE", System.Data.SqlDbType.NVarChar, 3, "SHIP_LINE_CODE"));
                sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CONSORTIUM_CODE", System.Data.SqlDbType.NVarChar, 3, "CONSORTIUM_CODE"));
                sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SHIP_OWNER_CODE", System.Data.SqlDbType.NVarChar, 3, "SHIP_OWNER_CODE"));
                // SHIP_OPERATOR_CODE and WORK_STATUS are one character each. Any longer value in
                // the row is cut to its first character when sent.
                sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SHIP_OPERATOR_CODE", System.Data.SqlDbType.NVarChar, 1, "SHIP_OPERATOR_CODE"));
                sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SHIP_AGENT_CODE2", System.Data.SqlDbType.NVarChar, 4, "SHIP_AGENT_CODE2"));
                // The four discharge and load quantities are sent as Float, which is SQL Server's
                // 8-byte floating point type. That makes them approximate, not fixed-point like
                // the tonnage decimals above.
                sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SHIP_DISCHARGE_TON", System.Data.SqlDbType.Float, 9, "SHIP_DISCHARGE_TON"));
                sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SHIP_DISCHARGE_UNIT", System.Data.SqlDbType.Float, 9, "SHIP_DISCHARGE_UNIT"));
                sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SHIP_LOAD_TON", System.Data.SqlDbType.Float, 9, "SHIP_LOAD_TON"));
                sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SHIP_LOAD_UNIT", System.Data.SqlDbType.Float, 9, "SHIP_LOAD_UNIT"));
                // CARGO_REMARKS is the longest text field in this command at 50 characters. A
                // longer remark is shortened to 50 when sent.
                sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CARGO_REMARKS", System.Data.SqlDbType.NVarChar, 50, "CARGO_REMARKS"));
                sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SAIL_STATUS", System.Data.SqlDbType.NVarChar, 2, "SAIL_STATUS"));
                sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@WORK_STATUS", System.Data.SqlDbType.NVarChar, 1, "WORK_STATUS"));
                sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ENTRY_ID", System.Data.SqlDbType.NVarChar, 10, "ENTRY_ID"));
                sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DATE_ADD", System.Data.SqlDbType.DateTime, 8, "DATE_ADD"));
                sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DATE_UPDATE", System.Data.SqlDbType.DateTime, 8, "DATE_UPDATE"));
                // The insert defines 50 parameters, one per column in the INSERT list. The update
                // below defines 49 for its SET and WHERE clauses plus one for the original voyage
                // code.
                sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ABC_CODE", System.Data.SqlDbType.NVarChar, 2, "ABC_CODE"));

                // The insert command is fully configured before being attached. If anything above
                // throws, adMwVoyageFile is left with no InsertCommand at all.
                adMwVoyageFile.InsertCommand = sqlInsertCommand1;

                //
                // adapter forUpdate
                //
                System.Data.SqlClient.SqlCommand sqlUpdateCommand1 = new System.Data.SqlClient.SqlCommand();
                // The update command gets its own connection reference from the same source, read
                // at this point in setup.
                sqlUpdateCommand1.Connection = PortSqlMethod.sqlInternal.GetConnection;
                // COMPANY_CODE is left out of SET but appears in WHERE. The row is matched by the
                // voyage code it was read with, so an edited voyage code moves that row.
                sqlUpdateCommand1.CommandText = "UPDATE MW_VOYAGE_FILE SET VOYAGE_CODE=@VOYAGE_CODE,VESSEL_CODE=@VESSEL_CODE,TUGBOAT_CODE=@TUGBOAT_CODE,IN_BERTH_CODE=@IN_BERTH_CODE,STEVEDORE_CODE=@STEVEDORE_CODE,TALLY_CLERK_CODE=@TALLY_CLERK_CODE,SA_VOYAGE_NO=@SA_VOYAGE_NO,ETA=@ETA,ETA2=@ETA2,ARRIVAL_TIME=@ARRIVAL_TIME,ARRIVAL_POINT=@ARRIVAL_POINT,ATA=@ATA,ETD=@ETD,ATD=@ATD,CLD=@CLD,OED=@OED,LAST_PORT_CODE=@LAST_PORT_CODE,nEXT_PORT_CODE=@nEXT_PORT_CODE,FINAL_PORT_CODE=@FINAL_PORT_CODE,SHIP_AGENT_CODE=@SHIP_AGENT_CODE,ACCOUNT_HOLDER_CODE=@ACCOUNT_HOLDER_CODE,DWT=@DWT,GRT=@GRT,NRT=@NRT,LOA=@LOA,DISPLWT=@DISPLWT,DRAFT=@DRAFT,SHIP_CLASS_CODE=@SHIP_CLASS_CODE,SHIP_TYPE_CODE=@SHIP_TYPE_CODE,SHIP_SUB_TYPE_CODE=@SHIP_SUB_TYPE_CODE,CARGO_TYPE_CODE=@CARGO_TYPE_CODE,PORT_REGN_CODE=@PORT_REGN_CODE,CONFERENCE_CODE=@CONFERENCE_CODE,SHIP_LINE_CODE=@SHIP_LINE_CODE,CONSORTIUM_CODE=@CONSORTIUM_CODE,SHIP_OWNER_CODE=@SHIP_OWNER_CODE,SHIP_OPERATOR_CODE=@SHIP_OPERATOR_CODE,SHIP_AGENT_CODE2=@SHIP_AGENT_CODE2,SHIP_DISCHARGE_TON=@SHIP_DISCHARGE_TON,SHIP_DISCHARGE_UNIT=@SHIP_DISCHARGE_UNIT,SHIP_LOAD_TON=@SHIP_LOAD_TON,SHIP_LOAD_UNIT=@SHIP_LOAD_UNIT,CARGO_REMARKS=@CARGO_REMARKS,SAIL_STATUS=@SAIL_STATUS,WORK_STATUS=@WORK_STATUS,ENTRY_ID=@ENTRY_ID,DATE_ADD=@DATE_ADD,DATE_UPDATE=@DATE_UPDATE,ABC_CODE=@ABC_CODE where (COMPANY_CODE=@COMPANY_CODE and VOYAGE_CODE=@Original_VOYAGE_CODE)";
                // @COMPANY_CODE is bound to the Current version and is used only in the WHERE
                // clause. If the company code on a row is edited, the update looks for a row under
                // the new company code.
                sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@COMPANY_CODE", System.Data.SqlDbType.NVarChar, 2, "COMPANY_CODE"));
                // The new voyage code goes into SET from the Current version. The old one is
                // matched through @Original_VOYAGE_CODE at the end of the list.
                sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@VOYAGE_CODE", System.Data.SqlDbType.NVarChar, 10, "VOYAGE_CODE"));
                sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@VESSEL_CODE", System.Data.SqlDbType.NVarChar, 5, "VESSEL_CODE"));
                sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@TUGBOAT_CODE", System.Data.SqlDbType.NVarChar, 5, "TUGBOAT_CODE"));
                sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IN_BERTH_CODE", System.Data.SqlDbType.NVarChar, 4, "IN_BERTH_CODE"));
                sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@STEVEDORE_CODE", System.Data.SqlDbType.NVarChar, 5, "STEVEDORE_CODE"));
                sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@TALLY_CLERK_CODE", System.Data.SqlDbType.NVarChar, 5, "TALLY_CLERK_CODE"));
                sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SA_VOYAGE_NO", System.Data.SqlDbType.NVarChar, 10, "SA_VOYAGE_NO"));
                sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ETA", System.Data.SqlDbType.DateTime, 8, "ETA"));
                sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ETA2", System.Data.SqlDbType.DateTime, 8, "ETA2"));
                sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ARRIVAL_TIME", System.Data.SqlDbType.DateTime, 8, "ARRIVAL_TIME"));
                sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ARRIVAL_POINT", System.Data.SqlDbType.NVarChar, 3, "ARRIVAL_POINT"));
                sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ATA", System.Data.SqlDbType.DateTime, 8, "ATA"));
                sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ETD", System.Data.SqlDbType.DateTime, 8, "ETD"));
                sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ATD", System.Data.SqlDbType.DateTime, 8, "ATD"));
                sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CLD", System.Data.SqlDbType.DateTime, 8, "CLD"));
                sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@OED", System.Data.SqlDbType.DateTime, 8, "OED"));
                sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@LAST_PORT_CODE", System.Data.SqlDbType.NVarChar, 5, "LAST_PORT_CODE"));
                sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@NEXT_PORT_CODE", System.Data.SqlDbType.NVarChar, 5, "NEXT_PORT_CODE"));
                sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FINAL_PORT_CODE", System.Data.SqlDbType.NVarChar, 5, "FINAL_PORT_CODE"));
                sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SHIP_AGENT_CODE", System.Data.SqlDbType.NVarChar, 4, "SHIP_AGENT_CODE"));
                sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ACCOUNT_HOLDER_CODE", System.Data.SqlDbType.NVarChar, 10, "ACCOUNT_HOLDER_CODE"));
                // As in the insert, the six tonnage and dimension decimals carry no precision or
                // scale. The server column's definition governs rounding.
                sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DWT", System.Data.SqlDbType.Decimal, 9, "DWT"));
                sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@GRT", System.Data.SqlDbType.Decimal, 9, "GRT"));
                sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@NRT", System.Data.SqlDbType.Decimal, 9, "NRT"));
                sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@LOA", System.Data.SqlDbType.Decimal, 9, "LOA"));
                sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DISPLWT", System.Data.SqlDbType.Decimal, 9, "DISPLWT"));
                sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DRAFT", System.Data.SqlDbType.Decimal, 9, "DRAFT"));
                sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SHIP_CLASS_CODE", System.Data.SqlDbType.NVarChar, 2, "SHIP_CLASS_CODE"));
                sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SHIP_TYPE_CODE", System.Data.SqlDbType.NVarChar, 2, "SHIP_TYPE_CODE"));
                sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SHIP_SUB_TYPE_CODE", System.Data.SqlDbType.NVarChar, 2, "SHIP_SUB_TYPE_CODE"));
                sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CARGO_TYPE_CODE", System.Data.SqlDbType.NVarChar, 4, "CARGO_TYPE_CODE"));
                sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PORT_REGN_CODE", System.Data.SqlDbType.NVarChar, 5, "PORT_REGN_CODE"));
                sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CONFERENCE_CODE", System.Data.SqlDbType.NVarChar, 3, "CONFERENCE_CODE"));
                sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SHIP_LINE_CODE", System.Data.SqlDbType.NVarChar, 3, "SHIP_LINE_CODE"));
                sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CONSORTIUM_CODE", System.Data.SqlDbType.NVarChar, 3, "CONSORTIUM_CODE"));
                sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SHIP_OWNER_CODE", System.Data.SqlDbType.NVarChar, 3, "SHIP_OWNER_CODE"));
                sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SHIP_OPERATOR_CODE", System.Data.SqlDbType.NVarChar, 1, "SHIP_OPERATOR_CODE"));
                sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SHIP_AGENT_CODE2", System.Data.SqlDbType.NVarChar, 4, "SHIP_AGENT_CODE2"));
                sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SHIP_DISCHARGE_TON", System.Data.SqlDbType.Float, 9, "SHIP_DISCHARGE_TON"));
                sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SHIP_DISCHARGE_UNIT", System.Data.SqlDbType.Float, 9, "SHIP_DISCHARGE_UNIT"));
                sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SHIP_LOAD_TON", System.Data.SqlDbType.Float, 9, "SHIP_LOAD_TON"));
                sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SHIP_LOAD_UNIT", System.Data.SqlDbType.Float, 9, "SHIP_LOAD_UNIT"));
                sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CARGO_REMARKS", System.Data.SqlDbType.NVarChar, 50, "CARGO_REMARKS"));
                sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SAIL_STATUS", System.Data.SqlDbType.NVarChar, 2, "SAIL_STATUS"));
                sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@WORK_STATUS", System.Data.SqlDbType.NVarChar, 1, "WORK_STATUS"));
                sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ENTRY_ID", System.Data.SqlDbType.NVarChar, 10, "ENTRY_ID"));
                sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DATE_ADD", System.Data.SqlDbType.DateTime, 8, "DATE_ADD"));
                sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DATE_UPDATE", System.Data.SqlDbType.DateTime, 8, "DATE_UPDATE"));
                sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ABC_CODE", System.Data.SqlDbType.NVarChar, 2, "ABC_CODE"));
                // The only parameter here reading DataRowVersion.Original. A newly added row has
                // no Original version, but such rows go to the insert command, not this one.
                sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_VOYAGE_CODE", System.Data.SqlDbType.NVarChar, 10, System.Data.ParameterDirection.Input, false, 0, 0, "VOYAGE_CODE", System.Data.DataRowVersion.Original, null));

                // Attached after all parameters are added. If any earlier step throws, the adapter
                // keeps an InsertCommand but no UpdateCommand.
                adMwVoyageFile.UpdateCommand = sqlUpdateCommand1;

                // Reached only after both commands are attached. True therefore means the adapter
                // holds both the insert and the update command.
                IsSucessed = true;

            }
            catch (Exception le)
            {
                // Records the name of the method where the exception was thrown, then its source
                // and message, each on its own line. That gives more detail than the vessel
                // method's two-part message.
                this.errMsg = le.TargetSite.Name + "\n" + le.Source + "\n" + le.Message;
            }

            // Returns false after a caught exception and true otherwise. No exception from setup
            // leaves this method.
            return IsSucessed;
        }

        #endregion

        #endregion
    }
}
