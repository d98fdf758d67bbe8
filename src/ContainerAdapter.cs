/*
 * Builds ADO.NET SqlDataAdapter objects that write rows back to the gatepass,
 * importhdr/ImportItem, exporthdr/ExportItem, Stuffhdr/Stuffitem, unstuffhdr/unstuffitem and
 * chgstatushdr/chgstatusitem tables. Each Set method creates one adapter or a header/item pair. It
 * gives each adapter an insert, update and delete command whose parameters are bound to DataSet
 * columns through a "Table" mapping, and points every command at
 * PortSqlMethod.sqlCont.GetConnection. A caller runs the needed Set method first, then passes a
 * DataSet to that adapter's Update. Build errors are caught into the shared errMsg field, except
 * in SetContChgStatusAd, which lets them propagate.
 */
using System;
using System.Data.SqlClient;

namespace ra.port.eGatewayLib
{
	/// <summary>
	/// Each public adapter field stays null until its Set method assigns it, and calling a Set
	/// method again replaces the field with a newly built adapter. The adapters receive only
	/// insert, update and delete commands; none of the methods assigns a SelectCommand. As built,
	/// they therefore serve SqlDataAdapter.Update, and a Fill call would need a SelectCommand
	/// supplied by the caller. The header and item adapters of each pair are separate objects, so
	/// the caller decides the order in which their Update calls run.
	/// </summary>
	public class ContainerAdapter
	{
        /// <summary>
        /// SetGeneralAd leaves this adapter without commands, table mappings or connection, so any
        /// statement it runs and any table it maps must be set on it by the calling code.
        /// </summary>
        public SqlDataAdapter adGeneral;
        /// <summary>
        /// Assigned by SetContGatePassAd; before that call it is null, and calling Update on it
        /// throws NullReferenceException.
        /// </summary>
        public SqlDataAdapter adContGatePass;  
        /// <summary>
        /// Built together with adContSkeldItm by SetContSkeldAd; this header adapter writes
        /// exporthdr while the item adapter writes ExportItem.
        /// </summary>
        public SqlDataAdapter adContSkeldHdr;
        public SqlDataAdapter adContSkeldItm;

        /// <summary>
        /// Built together with adContSkidsItm by SetContSkidsAd; this header adapter writes
        /// importhdr while the item adapter writes ImportItem.
        /// </summary>
        public SqlDataAdapter adContSkidsHdr;
        public SqlDataAdapter adContSkidsItm;

        /// <summary>
        /// Filled in by SetContStuffAd, for the Stuffhdr and Stuffitem tables respectively.
        /// </summary>
        public SqlDataAdapter adContStuffHdr;
        public SqlDataAdapter adContStuffItm;

        /// <summary>
        /// Filled in by SetContUnstuffAd, for the unstuffhdr and unstuffitem tables respectively.
        /// </summary>
        public SqlDataAdapter adContUnstuffHdr;
        public SqlDataAdapter adContUnstuffItm;

        public SqlDataAdapter adContCraneHdr;
        public SqlDataAdapter adContCraneItm;

        /// <summary>
        /// Filled in by SetContChgStatusAd for chgstatushdr and chgstatusitem; unlike the other
        /// pairs, a failure while building these is not caught into errMsg.
        /// </summary>
        public SqlDataAdapter adContChgStatusHdr; 
        public SqlDataAdapter adContChgStatusItm;

        /// <summary>
        /// Starts empty and is written only inside the catch blocks of SetContGatePassAd,
        /// SetContSkidsAd, SetContSkeldAd, SetContStuffAd and SetContUnstuffAd. The value is the
        /// exception's Source, a newline, then its Message. A successful call never resets it, so a
        /// message from an earlier failed call survives later successes. A caller that checks it
        /// after each Set call has to clear it beforehand to tell the calls apart.
        /// </summary>
        public string errMsg = "";

		/// <summary>
		/// Builds nothing: every adapter field is null and errMsg is empty until a Set method runs.
		/// </summary>
		public ContainerAdapter() { }

        /// <summary>
        /// Gives adGeneral a fresh SqlDataAdapter with no commands, mappings or connection. The
        /// field is replaced, so configuration given to a previous instance through this field is
        /// not carried over.
        /// </summary>
        public void SetGeneralAd()
        {
            adGeneral = new SqlDataAdapter();
        }
        /// <summary>
        /// Builds the single adapter for the gatepass table, whose 33 columns are written by both
        /// the insert and the update command. Update and delete locate a row only by the gatepassno
        /// it had when loaded, so gatepassno is the one column checked against concurrent edits.
        /// Build errors are caught into errMsg and the method returns normally, so the caller has
        /// to inspect errMsg to know whether adContGatePass is fully configured.
        /// </summary>
        public void SetContGatePassAd()
		{
			// The adapter is assigned to the field before any command is configured. If a later
			// step throws, adContGatePass is left holding an adapter whose commands, mappings or
			// parameters are only partly set.
			try
			{
				// adContGatePass
                adContGatePass = new SqlDataAdapter();
                // The three commands are attached to the adapter right after creation and
                // configured afterwards. This works because the adapter keeps references to these
                // same SqlCommand objects, so the text, connection and parameters set later are
                // what Update runs.
                SqlCommand sqlInsert1 = new SqlCommand();
                SqlCommand sqlUpdate2 = new SqlCommand();
                SqlCommand sqlDelete3 = new SqlCommand();
                // During Update the adapter picks the command by each DataRow's RowState: Added
                // rows run InsertCommand, Modified rows run UpdateCommand and Deleted rows run
                // DeleteCommand, while Unchanged rows run nothing. The order of these three
                // assignments has no effect.
                adContGatePass.DeleteCommand = sqlDelete3;
                adContGatePass.InsertCommand = sqlInsert1;
                adContGatePass.UpdateCommand = sqlUpdate2;

                // Update(DataSet) works on the source table named "Table" by default, and this
                // mapping redirects it to the DataSet table named gatepass, so that table has to
                // be present in the DataSet passed in. Every column mapping keeps the same name on
                // both sides. DataSet column names therefore have to match the names listed here,
                // or the parameters that refer to them find no column.
                adContGatePass.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
                        new System.Data.Common.DataTableMapping("Table", "gatepass", new System.Data.Common.DataColumnMapping[] {
                                new System.Data.Common.DataColumnMapping("cycleno", "cycleno"), 
                                new System.Data.Common.DataColumnMapping("inoutwardno", "inoutwardno"),
                                new System.Data.Common.DataColumnMapping("gatepassno", "gatepassno"),
                                new System.Data.Common.DataColumnMapping("containerno", "containerno"), 
                                new System.Data.Common.DataColumnMapping("gateType", "gateType"), 
                                new System.Data.Common.DataColumnMapping("scn", "scn"), 
                                new System.Data.Common.DataColumnMapping("dateissue", "dateissue"), 
                                new System.Data.Common.DataColumnMapping("iid_refno", "iid_refno"), 
                                new System.Data.Common.DataColumnMapping("custregno", "custregno"), 
                                new System.Data.Common.DataColumnMapping("shipAgent", "shipAgent"), 
                                new System.Data.Common.DataColumnMapping("Operator", "Operator"), 
                                new System.Data.Common.DataColumnMapping("contAgent", "contAgent"), 
                                new System.Data.Common.DataColumnMapping("trader", "trader"), 
                                new System.Data.Common.DataColumnMapping("location", "location"), 
                                new System.Data.Common.DataColumnMapping("contstatus", "contstatus"), 
                                new System.Data.Common.DataColumnMapping("size", "size"), 
                                new System.Data.Common.DataColumnMapping("tonnage", "tonnage"), 
                                new System.Data.Common.DataColumnMapping("dgclass", "dgclass"), 
                                new System.Data.Common.DataColumnMapping("imo", "imo"), 
                                new System.Data.Common.DataColumnMapping("unno", "unno"), 
                                new System.Data.Common.DataColumnMapping("dateInOutfrCy", "dateInOutfrCy"), 
                                new System.Data.Common.DataColumnMapping("expiry", "expiry"), 
                                new System.Data.Common.DataColumnMapping("remark", "remark"), 
                                new System.Data.Common.DataColumnMapping("haulier", "haulier"), 
                                new System.Data.Common.DataColumnMapping("trailer_1", "trailer_1"), 
                                new System.Data.Common.DataColumnMapping("trailer_2", "trailer_2"), 
                                new System.Data.Common.DataColumnMapping("driver", "driver"), 
                                new System.Data.Common.DataColumnMapping("drivernric", "drivernric"), 
                                new System.Data.Common.DataColumnMapping("sealno", "sealno"), 
                                new System.Data.Common.DataColumnMapping("checkedin", "checkedin"),
                                new System.Data.Common.DataColumnMapping("checkinOn", "checkinOn"), 
                                new System.Data.Common.DataColumnMapping("checkby", "checkby"),
                                new System.Data.Common.DataColumnMapping("jobStatus", "jobStatus")})});
                // The insert lists all 33 columns explicitly, so a DBNull in any DataRow column is
                // sent as NULL and overrides a database default for that column. The @ names in
                // this text must match the parameter names added below exactly; a name used here
                // but never added makes the server reject the statement.
                sqlInsert1.CommandText = "INSERT INTO gatepass(cycleno, inoutwardno, gatepassno, containerno, gateType, scn, dateissue, iid_refno," +
                    " custregno, shipAgent, Operator, contAgent, trader, location, contstatus, size, tonnage, dgclass, imo, unno, dateInOutfrCy, expiry, remark," +
                    " haulier, trailer_1, trailer_2, driver, drivernric, sealno, checkedin, checkinOn, checkby, jobStatus) " +
                    "VALUES (@cycleno, @inoutwardno, @gatepassno, @containerno, @gateType, @scn, @dateissue, @iid_refno," +
                    " @custregno, @shipAgent, @Operator, @contAgent, @trader, @location, @contstatus, @size, @tonnage, @dgclass, @imo, @unno, @dateInOutfrCy, @expiry, @remark," +
                    " @haulier, @trailer_1, @trailer_2, @driver, @drivernric, @sealno, @checkedin, @checkinOn, @checkby, @jobStatus)";
                // The connection is read from PortSqlMethod.sqlCont.GetConnection once per command
                // while this method runs. SqlDataAdapter.Update opens a closed connection for the
                // duration of the call and closes it again afterwards; none of the commands built
                // here is given a transaction.
                sqlInsert1.Connection = PortSqlMethod.sqlCont.GetConnection;
                // The four-argument SqlParameter constructor sets the name, SQL type, size and
                // SourceColumn. It leaves the direction as Input and the SourceVersion as Current,
                // which for an Added row is the value the row holds now. Update copies the row's
                // value into the parameter just before running the command, and for NVarChar the
                // size caps how many characters are sent.
                sqlInsert1.Parameters.Add(new SqlParameter("@cycleno", System.Data.SqlDbType.NVarChar, 10, "cycleno"));
                sqlInsert1.Parameters.Add(new SqlParameter("@inoutwardno", System.Data.SqlDbType.NVarChar, 10, "inoutwardno"));
                sqlInsert1.Parameters.Add(new SqlParameter("@gatepassno", System.Data.SqlDbType.NVarChar, 10, "gatepassno"));
                // containerno is sized 17 in every table of this class. An 11-character container
                // number goes through whole, but a 20-character value would reach the server as
                // its first 17 characters, because the parameter's Size limits what SqlClient
                // sends.
                sqlInsert1.Parameters.Add(new SqlParameter("@containerno", System.Data.SqlDbType.NVarChar, 17, "containerno"));
                sqlInsert1.Parameters.Add(new SqlParameter("@gateType", System.Data.SqlDbType.NVarChar, 3, "gateType"));
                sqlInsert1.Parameters.Add(new SqlParameter("@scn", System.Data.SqlDbType.NVarChar, 10, "scn"));
                // For fixed-length types such as DateTime, Int, Float and Bit, the size argument
                // limits nothing; the type alone decides what is sent. A DBNull date in the row
                // inserts NULL.
                sqlInsert1.Parameters.Add(new SqlParameter("@dateissue", System.Data.SqlDbType.DateTime, 8, "dateissue"));
                sqlInsert1.Parameters.Add(new SqlParameter("@iid_refno", System.Data.SqlDbType.NVarChar, 30, "iid_refno"));
                sqlInsert1.Parameters.Add(new SqlParameter("@custregno", System.Data.SqlDbType.NVarChar, 30, "custregno"));
                sqlInsert1.Parameters.Add(new SqlParameter("@shipAgent", System.Data.SqlDbType.NVarChar, 10, "shipAgent"));
                sqlInsert1.Parameters.Add(new SqlParameter("@Operator", System.Data.SqlDbType.NVarChar, 10, "Operator"));
                sqlInsert1.Parameters.Add(new SqlParameter("@contAgent", System.Data.SqlDbType.NVarChar, 10, "contAgent"));
                // trader, remark and driver allow 50 characters, the widest gatepass text columns;
                // longer text is cut to its first 50 characters.
                sqlInsert1.Parameters.Add(new SqlParameter("@trader", System.Data.SqlDbType.NVarChar, 50, "trader"));
                sqlInsert1.Parameters.Add(new SqlParameter("@location", System.Data.SqlDbType.NVarChar, 10, "location"));
                sqlInsert1.Parameters.Add(new SqlParameter("@contstatus", System.Data.SqlDbType.NVarChar, 3, "contstatus"));
                // size is sent as an int, so the DataRow value has to be convertible to one when
                // Update runs. Parameters are only filled at update time, so a value that cannot
                // be converted makes Update fail on that row rather than this method.
                sqlInsert1.Parameters.Add(new SqlParameter("@size", System.Data.SqlDbType.Int, 4, "size"));
                // Float maps to a .NET double, so tonnage keeps double precision; every table in
                // this class maps tonnage the same way.
                sqlInsert1.Parameters.Add(new SqlParameter("@tonnage", System.Data.SqlDbType.Float, 8, "tonnage"));
                sqlInsert1.Parameters.Add(new SqlParameter("@dgclass", System.Data.SqlDbType.NVarChar, 10, "dgclass"));
                sqlInsert1.Parameters.Add(new SqlParameter("@imo", System.Data.SqlDbType.NVarChar, 10, "imo"));
                sqlInsert1.Parameters.Add(new SqlParameter("@unno", System.Data.SqlDbType.NVarChar, 10, "unno"));
                sqlInsert1.Parameters.Add(new SqlParameter("@dateInOutfrCy", System.Data.SqlDbType.DateTime, 8, "dateInOutfrCy"));
                sqlInsert1.Parameters.Add(new SqlParameter("@expiry", System.Data.SqlDbType.DateTime, 8, "expiry"));
                sqlInsert1.Parameters.Add(new SqlParameter("@remark", System.Data.SqlDbType.NVarChar, 50, "remark"));
                sqlInsert1.Parameters.Add(new SqlParameter("@haulier", System.Data.SqlDbType.NVarChar, 10, "haulier"));
                sqlInsert1.Parameters.Add(new SqlParameter("@trailer_1", System.Data.SqlDbType.NVarChar, 10, "trailer_1"));
                sqlInsert1.Parameters.Add(new SqlParameter("@trailer_2", System.Data.SqlDbType.NVarChar, 10, "trailer_2"));
                sqlInsert1.Parameters.Add(new SqlParameter("@driver", System.Data.SqlDbType.NVarChar, 50, "driver"));
                // drivernric allows 20 characters and sealno 30; both are cut to that length if
                // longer.
                sqlInsert1.Parameters.Add(new SqlParameter("@drivernric", System.Data.SqlDbType.NVarChar, 20, "drivernric"));
                sqlInsert1.Parameters.Add(new SqlParameter("@sealno", System.Data.SqlDbType.NVarChar, 30, "sealno"));
                // checkedin is a Bit parameter: a boolean true in the row is sent as 1, false as
                // 0, and DBNull as NULL.
                sqlInsert1.Parameters.Add(new SqlParameter("@checkedin", System.Data.SqlDbType.Bit, 1, "checkedin"));
                sqlInsert1.Parameters.Add(new SqlParameter("@checkinOn", System.Data.SqlDbType.DateTime, 8, "checkinOn"));
                sqlInsert1.Parameters.Add(new SqlParameter("@checkby", System.Data.SqlDbType.NVarChar, 10, "checkby"));
                // jobStatus carries at most one character, so a longer string in the row would be
                // cut to its first character by the parameter's Size of 1.
                sqlInsert1.Parameters.Add(new SqlParameter("@jobStatus", System.Data.SqlDbType.NVarChar, 1, "jobStatus"));
   
                // adContGatePass.UpdateCommand
                sqlUpdate2.CommandText = "UPDATE gatepass SET cycleno = @cycleno, inoutwardno = @inoutwardno, gatepassno = @gatepassno, containerno = @containerno, gateType = @gateType, scn = @scn, dateissue = @dateissue, iid_refno = @iid_refno, custregno = @custregno, shipAgent = @shipAgent, Operator = @Operator, contAgent = @contAgent, trader = @trader, location = @location, contstatus = @contstatus, size = @size, tonnage = @tonnage, dgclass = @dgclass, imo = @imo, unno = @unno, dateInOutfrCy = @dateInOutfrCy, expiry = @expiry, remark = @remark, haulier = @haulier, trailer_1 = @trailer_1, trailer_2=@trailer_2,driver = @driver, drivernric = @drivernric, sealno = @sealno, checkedin = @checkedin, checkinOn = @checkinOn, checkby = @checkby, jobStatus = @jobStatus " +
                    "WHERE (gatepassno = @Original_gatepassno)";
                // The update text above rewrites all 33 columns, gatepassno included, and finds
                // the row only by @Original_gatepassno. A row loaded as gatepass G1 and edited to
                // G2 therefore runs SET gatepassno = G2 WHERE gatepassno = G1, so renumbering
                // works. No other original value is compared, so changes another user made to
                // other columns since the load are overwritten. If no stored row still has G1,
                // zero rows are affected and Update raises DBConcurrencyException.
                sqlUpdate2.Connection = PortSqlMethod.sqlCont.GetConnection;
                // These Current-version parameters repeat the insert parameters one for one. For a
                // Modified row the Current version holds the edited values, and those become the
                // new column values.
                sqlUpdate2.Parameters.Add(new SqlParameter("@cycleno", System.Data.SqlDbType.NVarChar, 10, "cycleno"));
                sqlUpdate2.Parameters.Add(new SqlParameter("@inoutwardno", System.Data.SqlDbType.NVarChar, 10, "inoutwardno"));
                sqlUpdate2.Parameters.Add(new SqlParameter("@gatepassno", System.Data.SqlDbType.NVarChar, 10, "gatepassno"));
                sqlUpdate2.Parameters.Add(new SqlParameter("@containerno", System.Data.SqlDbType.NVarChar, 17, "containerno"));
                sqlUpdate2.Parameters.Add(new SqlParameter("@gateType", System.Data.SqlDbType.NVarChar, 3, "gateType"));
                sqlUpdate2.Parameters.Add(new SqlParameter("@scn", System.Data.SqlDbType.NVarChar, 10, "scn"));
                sqlUpdate2.Parameters.Add(new SqlParameter("@dateissue", System.Data.SqlDbType.DateTime, 8, "dateissue"));
                sqlUpdate2.Parameters.Add(new SqlParameter("@iid_refno", System.Data.SqlDbType.NVarChar, 30, "iid_refno"));
                sqlUpdate2.Parameters.Add(new SqlParameter("@custregno", System.Data.SqlDbType.NVarChar, 30, "custregno"));
                sqlUpdate2.Parameters.Add(new SqlParameter("@shipAgent", System.Data.SqlDbType.NVarChar, 10, "shipAgent"));
                sqlUpdate2.Parameters.Add(new SqlParameter("@Operator", System.Data.SqlDbType.NVarChar, 10, "Operator"));
                sqlUpdate2.Parameters.Add(new SqlParameter("@contAgent", System.Data.SqlDbType.NVarChar, 10, "contAgent"));
                sqlUpdate2.Parameters.Add(new SqlParameter("@trader", System.Data.SqlDbType.NVarChar, 50, "trader"));
                sqlUpdate2.Parameters.Add(new SqlParameter("@location", System.Data.SqlDbType.NVarChar, 10, "location"));
                sqlUpdate2.Parameters.Add(new SqlParameter("@contstatus", System.Data.SqlDbType.NVarChar, 3, "contstatus"));
                sqlUpdate2.Parameters.Add(new SqlParameter("@size", System.Data.SqlDbType.Int, 4, "size"));
                sqlUpdate2.Parameters.Add(new SqlParameter("@tonnage", System.Data.SqlDbType.Float, 8, "tonnage"));
                sqlUpdate2.Parameters.Add(new SqlParameter("@dgclass", System.Data.SqlDbType.NVarChar, 10, "dgclass"));
                sqlUpdate2.Parameters.Add(new SqlParameter("@imo", System.Data.SqlDbType.NVarChar, 10, "imo"));
                sqlUpdate2.Parameters.Add(new SqlParameter("@unno", System.Data.SqlDbType.NVarChar, 10, "unno"));
                sqlUpdate2.Parameters.Add(new SqlParameter("@dateInOutfrCy", System.Data.SqlDbType.DateTime, 8, "dateInOutfrCy"));
                sqlUpdate2.Parameters.Add(new SqlParameter("@expiry", System.Data.SqlDbType.DateTime, 8, "expiry"));
                sqlUpdate2.Parameters.Add(new SqlParameter("@remark", System.Data.SqlDbType.NVarChar, 50, "remark"));
                sqlUpdate2.Parameters.Add(new SqlParameter("@haulier", System.Data.SqlDbType.NVarChar, 10, "haulier"));
                sqlUpdate2.Parameters.Add(new SqlParameter("@trailer_1", System.Data.SqlDbType.NVarChar, 10, "trailer_1"));
                sqlUpdate2.Parameters.Add(new SqlParameter("@trailer_2", System.Data.SqlDbType.NVarChar, 10, "trailer_2"));
                sqlUpdate2.Parameters.Add(new SqlParameter("@driver", System.Data.SqlDbType.NVarChar, 50, "driver"));
                sqlUpdate2.Parameters.Add(new SqlParameter("@drivernric", System.Data.SqlDbType.NVarChar, 20, "drivernric"));
                sqlUpdate2.Parameters.Add(new SqlParameter("@sealno", System.Data.SqlDbType.NVarChar, 30, "sealno"));
                sqlUpdate2.Parameters.Add(new SqlParameter("@checkedin", System.Data.SqlDbType.Bit, 1, "checkedin"));
                sqlUpdate2.Parameters.Add(new SqlParameter("@checkinOn", System.Data.SqlDbType.DateTime, 8, "checkinOn"));
                sqlUpdate2.Parameters.Add(new SqlParameter("@checkby", System.Data.SqlDbType.NVarChar, 10, "checkby"));
                sqlUpdate2.Parameters.Add(new SqlParameter("@jobStatus", System.Data.SqlDbType.NVarChar, 1, "jobStatus"));
                // The long constructor sets, in order, the name, type, size, direction, nullable
                // flag, precision, scale, SourceColumn, SourceVersion and an initial value.
                // SourceVersion Original makes the parameter read the value the row had when
                // loaded or at its last AcceptChanges, not the edited one. That is what lets the
                // WHERE clause find the stored row even when gatepassno itself was changed.
                sqlUpdate2.Parameters.Add(new SqlParameter("@Original_gatepassno", System.Data.SqlDbType.NVarChar, 10, System.Data.ParameterDirection.Input, false, 0, 0, "gatepassno", System.Data.DataRowVersion.Original, null));
                // adContGatePass.DeleteCommand
                sqlDelete3.CommandText = "DELETE FROM gatepass WHERE (gatepassno = @Original_gatepassno)";
                // A Deleted DataRow keeps only its Original version, which is what the delete
                // command's single parameter reads, matching the update's key. Every stored row
                // whose gatepassno equals that original value is removed, and zero matches make
                // Update raise DBConcurrencyException.
                sqlDelete3.Connection = PortSqlMethod.sqlCont.GetConnection;
                sqlDelete3.Parameters.Add(new SqlParameter("@Original_gatepassno", System.Data.SqlDbType.NVarChar, 10, System.Data.ParameterDirection.Input, false, 0, 0, "gatepassno", System.Data.DataRowVersion.Original, null));
            }
            catch (Exception err)
            {
                // After the exception is recorded it is not rethrown: the method returns normally,
                // and the caller only learns of the failure from errMsg. A null Source
                // concatenates as an empty string, giving a message that begins with the newline.
                errMsg = err.Source + "\n" + err.Message;
            }
        }

        /// <summary>
        /// Builds the header adapter for importhdr (refno, SCN, shipAgent, submitOn) and the item
        /// adapter for ImportItem (17 columns). Both adapters are created before any command is set
        /// up, so a failure in the header section leaves adContSkidsItm as an adapter with no
        /// commands rather than null. Header update and delete demand that all four original header
        /// values still match. Item update and delete compare all 17 original item values, most of
        /// them in a form that also matches nulls.
        /// </summary>
        public void SetContSkidsAd()
        {
            // Exceptions from either half land in errMsg; the item adapter's commands are built
            // only if the header half completed.
            try
            {
                // adContSkidsHdr
                adContSkidsHdr = new SqlDataAdapter();
                // The item adapter is created up front alongside the header adapter, so it is
                // non-null after this line even if the header commands below fail.
                adContSkidsItm = new SqlDataAdapter();

                SqlCommand sqlInsert1 = new SqlCommand();
                SqlCommand sqlUpdate2 = new SqlCommand();
                SqlCommand sqlDelete3 = new SqlCommand();
                adContSkidsHdr.DeleteCommand = sqlDelete3;
                adContSkidsHdr.InsertCommand = sqlInsert1;
                adContSkidsHdr.UpdateCommand = sqlUpdate2;

                // Maps the default "Table" to the DataSet table importhdr. The column here is
                // spelled SCN, while the ImportItem mapping below uses scn, and each table's
                // parameters follow its own mapping's spelling.
                adContSkidsHdr.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
                    new System.Data.Common.DataTableMapping("Table", "importhdr", new System.Data.Common.DataColumnMapping[] {
                        new System.Data.Common.DataColumnMapping("refno", "refno"), 
                        new System.Data.Common.DataColumnMapping("SCN", "SCN"),
                        new System.Data.Common.DataColumnMapping("shipAgent", "shipAgent"),
                        new System.Data.Common.DataColumnMapping("submitOn", "submitOn")  })});
                // Inserts one header row from the four mapped columns; a DBNull submitOn inserts
                // NULL.
                sqlInsert1.CommandText = "INSERT INTO importhdr(refno, SCN, shipAgent, submitOn) VALUES (@refno, @SCN, @shipAgent, @submitOn)";
                sqlInsert1.Connection = PortSqlMethod.sqlCont.GetConnection;
                sqlInsert1.Parameters.Add(new SqlParameter("@refno", System.Data.SqlDbType.NVarChar, 20, "refno"));
                sqlInsert1.Parameters.Add(new SqlParameter("@SCN", System.Data.SqlDbType.NVarChar, 10, "SCN"));
                sqlInsert1.Parameters.Add(new SqlParameter("@shipAgent", System.Data.SqlDbType.NVarChar, 10, "shipAgent"));
                sqlInsert1.Parameters.Add(new SqlParameter("@submitOn", System.Data.SqlDbType.DateTime, 8, "submitOn")); 

                // The update compares every original header value with a plain equality. Under the
                // default ANSI_NULLS setting, NULL = NULL is not true, so a header whose original
                // SCN, shipAgent or submitOn was null never matches: zero rows change and Update
                // raises DBConcurrencyException. For example, a row loaded with a null submitOn
                // and then given a new shipAgent is not saved through this command. When all four
                // values match, editing refno from R1 to R2 runs WHERE refno = R1, so the key
                // itself can be changed.
                sqlUpdate2.CommandText = "UPDATE importhdr SET refno = @refno, SCN = @SCN, shipAgent = @shipAgent, submitOn = @submitOn WHERE (refno = @Original_refno) " +
                    "AND (SCN = @Original_SCN) AND (shipAgent = @Original_shipAgent) AND (submitOn = @Original_submitOn)";
                sqlUpdate2.Connection = PortSqlMethod.sqlCont.GetConnection;
                sqlUpdate2.Parameters.Add(new SqlParameter("@refno", System.Data.SqlDbType.NVarChar, 20, "refno"));
                sqlUpdate2.Parameters.Add(new SqlParameter("@SCN", System.Data.SqlDbType.NVarChar, 10, "SCN"));
                sqlUpdate2.Parameters.Add(new SqlParameter("@shipAgent", System.Data.SqlDbType.NVarChar, 10, "shipAgent"));
                sqlUpdate2.Parameters.Add(new SqlParameter("@submitOn", System.Data.SqlDbType.DateTime, 8, "submitOn")); 
               
                // Each of the four Original parameters feeds one equality in the WHERE clause.
                // Adding a column to that clause means adding a matching Original parameter here,
                // and names bind by text, not by position in this collection.
                sqlUpdate2.Parameters.Add(new SqlParameter("@Original_refno", System.Data.SqlDbType.NVarChar, 20, System.Data.ParameterDirection.Input, false, 0, 0, "refno", System.Data.DataRowVersion.Original, null));
                sqlUpdate2.Parameters.Add(new SqlParameter("@Original_SCN", System.Data.SqlDbType.NVarChar, 10, System.Data.ParameterDirection.Input, false, 0, 0, "SCN", System.Data.DataRowVersion.Original, null));
                sqlUpdate2.Parameters.Add(new SqlParameter("@Original_shipAgent", System.Data.SqlDbType.NVarChar, 10, System.Data.ParameterDirection.Input, false, 0, 0, "shipAgent", System.Data.DataRowVersion.Original, null));
                sqlUpdate2.Parameters.Add(new SqlParameter("@Original_submitOn", System.Data.SqlDbType.DateTime, 8, System.Data.ParameterDirection.Input, false, 0, 0, "submitOn", System.Data.DataRowVersion.Original, null));
             
                // Delete uses the same four-way match as update. A header whose compared values
                // changed in the database since loading, or that held a null in any of the four,
                // is not removed and triggers DBConcurrencyException.
                sqlDelete3.CommandText = "DELETE FROM importhdr WHERE (refno = @Original_refno) AND (SCN = @Original_SCN) AND (shipAgent = @Original_shipAgent) AND (submitOn = @Original_submitOn)";
                sqlDelete3.Connection = PortSqlMethod.sqlCont.GetConnection;
                sqlDelete3.Parameters.Add(new SqlParameter("@Original_refno", System.Data.SqlDbType.NVarChar, 20, System.Data.ParameterDirection.Input, false, 0, 0, "refno", System.Data.DataRowVersion.Original, null));
                sqlDelete3.Parameters.Add(new SqlParameter("@Original_SCN", System.Data.SqlDbType.NVarChar, 10, System.Data.ParameterDirection.Input, false, 0, 0, "SCN", System.Data.DataRowVersion.Original, null));
                sqlDelete3.Parameters.Add(new SqlParameter("@Original_shipAgent", System.Data.SqlDbType.NVarChar, 10, System.Data.ParameterDirection.Input, false, 0, 0, "shipAgent", System.Data.DataRowVersion.Original, null));
                sqlDelete3.Parameters.Add(new SqlParameter("@Original_submitOn", System.Data.SqlDbType.DateTime, 8, System.Data.ParameterDirection.Input, false, 0, 0, "submitOn", System.Data.DataRowVersion.Original, null));
 
                // adContSkidsItm
                SqlCommand sqlInsert4 = new SqlCommand();
                // The item commands follow the same attach-then-configure order as the header
                // commands; the local names continue from 4 to 6 so they do not clash with the
                // header's 1 to 3 in this method body.
                SqlCommand sqlUpdate5 = new SqlCommand();
                SqlCommand sqlDelete6 = new SqlCommand();
                adContSkidsItm.DeleteCommand = sqlDelete6;
                adContSkidsItm.InsertCommand = sqlInsert4;
                adContSkidsItm.UpdateCommand = sqlUpdate5;
        
                // Maps "Table" to the DataSet table ImportItem. Each adapter has its own
                // TableMappings collection, so the same source name "Table" points the header
                // adapter at importhdr and this one at ImportItem without conflict.
                adContSkidsItm.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
                    new System.Data.Common.DataTableMapping("Table", "ImportItem", new System.Data.Common.DataColumnMapping[] {                        
                        new System.Data.Common.DataColumnMapping("refno", "refno"), 
                        new System.Data.Common.DataColumnMapping("scn", "scn"), 
                        new System.Data.Common.DataColumnMapping("containerno", "containerno"), 
                        new System.Data.Common.DataColumnMapping("contStatus", "contStatus"), 
                        new System.Data.Common.DataColumnMapping("Operator", "Operator"), 
                        new System.Data.Common.DataColumnMapping("contAgent", "contAgent"), 
                        new System.Data.Common.DataColumnMapping("importer", "importer"), 
                        new System.Data.Common.DataColumnMapping("size", "size"), 
                        new System.Data.Common.DataColumnMapping("contType", "contType"), 
                        new System.Data.Common.DataColumnMapping("tonnage", "tonnage"),
                        new System.Data.Common.DataColumnMapping("transhipment", "transhipment"),
                        new System.Data.Common.DataColumnMapping("restow", "restow"),
                        new System.Data.Common.DataColumnMapping("custom", "custom"),
                        new System.Data.Common.DataColumnMapping("unloaded", "unloaded"),
                        new System.Data.Common.DataColumnMapping("disc_seq", "disc_seq"),                        
                        new System.Data.Common.DataColumnMapping("ship_stow", "ship_stow"),
                        new System.Data.Common.DataColumnMapping("stowage_pos", "stowage_pos") })});
                // The item insert writes all 17 mapped columns in one statement. refno and scn are
                // item columns in their own right, and nothing here copies them from the header
                // row, so each item DataRow has to carry them itself.
                sqlInsert4.CommandText = "INSERT INTO ImportItem(refno, scn, containerno, contStatus, Operator, contAgent, importer, size, contType, tonnage, transhipment, restow, custom, unloaded, disc_seq, ship_stow, stowage_pos) " +
                    "VALUES (@refno, @scn, @containerno, @contStatus, @Operator, @contAgent, @importer, @size, @contType, @tonnage, @transhipment, @restow, @custom, @unloaded, @disc_seq, @ship_stow, @stowage_pos)";
                sqlInsert4.Connection = PortSqlMethod.sqlCont.GetConnection;
                sqlInsert4.Parameters.Add(new SqlParameter("@refno", System.Data.SqlDbType.NVarChar, 20, "refno"));
                sqlInsert4.Parameters.Add(new SqlParameter("@scn", System.Data.SqlDbType.NVarChar, 10, "scn"));
                sqlInsert4.Parameters.Add(new SqlParameter("@containerno", System.Data.SqlDbType.NVarChar, 17, "containerno"));
                sqlInsert4.Parameters.Add(new SqlParameter("@contStatus", System.Data.SqlDbType.NVarChar, 3, "contStatus"));
                sqlInsert4.Parameters.Add(new SqlParameter("@Operator", System.Data.SqlDbType.NVarChar, 10, "Operator"));
                sqlInsert4.Parameters.Add(new SqlParameter("@contAgent", System.Data.SqlDbType.NVarChar, 10, "contAgent"));
                sqlInsert4.Parameters.Add(new SqlParameter("@importer", System.Data.SqlDbType.NVarChar, 50, "importer"));
                sqlInsert4.Parameters.Add(new SqlParameter("@size", System.Data.SqlDbType.Int, 4, "size"));
                sqlInsert4.Parameters.Add(new SqlParameter("@contType", System.Data.SqlDbType.NVarChar, 2, "contType"));
                sqlInsert4.Parameters.Add(new SqlParameter("@tonnage", System.Data.SqlDbType.Float, 8, "tonnage"));
                // transhipment, restow, custom and unloaded are all Bit parameters, sent as 1, 0
                // or NULL from a boolean or DBNull row value.
                sqlInsert4.Parameters.Add(new SqlParameter("@transhipment", System.Data.SqlDbType.Bit, 1, "transhipment"));
                sqlInsert4.Parameters.Add(new SqlParameter("@restow", System.Data.SqlDbType.Bit, 1, "restow"));
                sqlInsert4.Parameters.Add(new SqlParameter("@custom", System.Data.SqlDbType.Bit, 1, "custom"));
                sqlInsert4.Parameters.Add(new SqlParameter("@unloaded", System.Data.SqlDbType.Bit, 1, "unloaded"));
                // disc_seq is an int; its original value is also compared, null-tolerantly, in the
                // update and delete WHERE clauses below.
                sqlInsert4.Parameters.Add(new SqlParameter("@disc_seq", System.Data.SqlDbType.Int, 4, "disc_seq"));
                sqlInsert4.Parameters.Add(new SqlParameter("@ship_stow", System.Data.SqlDbType.NVarChar, 10, "ship_stow"));
                sqlInsert4.Parameters.Add(new SqlParameter("@stowage_pos", System.Data.SqlDbType.NVarChar, 10, "stowage_pos"));

                // The WHERE clause repeats one pattern per nullable column: col = @Original_col OR
                // @Original_col IS NULL AND col IS NULL. AND binds tighter than OR, so this reads
                // as "equal, or both null". With Operator: original A and stored A match on the
                // first part. Original null and stored null fail the first part but match the
                // second. Original null and stored A match neither. Only refno, scn and unloaded
                // use a bare equality, so a null original in any of those three never matches.
                sqlUpdate5.CommandText = @"UPDATE ImportItem SET refno = @refno, scn = @scn, containerno = @containerno, contStatus = @contStatus, Operator = @Operator, contAgent = @contAgent, importer = @importer, size = @size, contType = @contType, tonnage = @tonnage, transhipment=@transhipment, restow=@restow, custom=@custom, unloaded = @unloaded, disc_seq = @disc_seq, ship_stow = @ship_stow, stowage_pos = @stowage_pos " +
                                            @"WHERE (refno = @Original_refno) 
                                            AND (Operator = @Original_Operator OR @Original_Operator IS NULL AND Operator IS NULL) 
                                            AND (contAgent = @Original_contAgent OR @Original_contAgent IS NULL AND contAgent IS NULL) 
                                            AND (contStatus = @Original_contStatus OR @Original_contStatus IS NULL AND contStatus IS NULL) 
                                            AND (contType = @Original_contType OR @Original_contType IS NULL AND contType IS NULL) 
                                            AND (containerno = @Original_containerno OR @Original_containerno IS NULL AND containerno IS NULL) 
                                            AND (disc_seq = @Original_disc_seq OR @Original_disc_seq IS NULL AND disc_seq IS NULL) 
                                            AND (importer = @Original_importer OR @Original_importer IS NULL AND importer IS NULL) 
                                            AND (scn = @Original_scn) 
                                            AND (ship_stow = @Original_ship_stow OR @Original_ship_stow IS NULL AND ship_stow IS NULL) 
                                            AND (size = @Original_size OR @Original_size IS NULL AND size IS NULL) 
                                            AND (stowage_pos = @Original_stowage_pos OR @Original_stowage_pos IS NULL AND stowage_pos IS NULL) 
                                            AND (tonnage = @Original_tonnage OR @Original_tonnage IS NULL AND tonnage IS NULL) 
                                            AND (transhipment = @Original_transhipment OR @Original_transhipment IS NULL AND transhipment IS NULL) 
                                            AND (restow = @Original_restow OR @Original_restow IS NULL AND restow IS NULL) 
                                            AND (custom = @Original_custom OR @Original_custom IS NULL AND custom IS NULL) 
                                            AND (unloaded = @Original_unloaded)";
                // The update's connection is read separately from the insert's; whether these
                // commands share one SqlConnection object depends on what GetConnection returns.
                sqlUpdate5.Connection = PortSqlMethod.sqlCont.GetConnection;
                // The SET list writes every column, refno and scn included, from the row's Current
                // values. Because the WHERE clause uses Original values, changing refno or
                // containerno on a loaded item still finds the stored row.
                sqlUpdate5.Parameters.Add(new SqlParameter("@refno", System.Data.SqlDbType.NVarChar, 20, "refno"));
                sqlUpdate5.Parameters.Add(new SqlParameter("@scn", System.Data.SqlDbType.NVarChar, 10, "scn"));
                sqlUpdate5.Parameters.Add(new SqlParameter("@containerno", System.Data.SqlDbType.NVarChar, 17, "containerno"));
                sqlUpdate5.Parameters.Add(new SqlParameter("@contStatus", System.Data.SqlDbType.NVarChar, 3, "contStatus"));
                sqlUpdate5.Parameters.Add(new SqlParameter("@Operator", System.Data.SqlDbType.NVarChar, 10, "Operator"));
                sqlUpdate5.Parameters.Add(new SqlParameter("@contAgent", System.Data.SqlDbType.NVarChar, 10, "contAgent"));
                sqlUpdate5.Parameters.Add(new SqlParameter("@importer", System.Data.SqlDbType.NVarChar, 50, "importer"));
                sqlUpdate5.Parameters.Add(new SqlParameter("@size", System.Data.SqlDbType.Int, 4, "size"));
                sqlUpdate5.Parameters.Add(new SqlParameter("@contType", System.Data.SqlDbType.NVarChar, 2, "contType"));
                sqlUpdate5.Parameters.Add(new SqlParameter("@tonnage", System.Data.SqlDbType.Float, 8, "tonnage"));
                sqlUpdate5.Parameters.Add(new SqlParameter("@transhipment", System.Data.SqlDbType.Bit, 1, "transhipment"));
                sqlUpdate5.Parameters.Add(new SqlParameter("@restow", System.Data.SqlDbType.Bit, 1, "restow"));
                sqlUpdate5.Parameters.Add(new SqlParameter("@custom", System.Data.SqlDbType.Bit, 1, "custom"));
                sqlUpdate5.Parameters.Add(new SqlParameter("@unloaded", System.Data.SqlDbType.Bit, 1, "unloaded"));
                sqlUpdate5.Parameters.Add(new SqlParameter("@disc_seq", System.Data.SqlDbType.Int, 4, "disc_seq"));
                sqlUpdate5.Parameters.Add(new SqlParameter("@ship_stow", System.Data.SqlDbType.NVarChar, 10, "ship_stow"));
                sqlUpdate5.Parameters.Add(new SqlParameter("@stowage_pos", System.Data.SqlDbType.NVarChar, 10, "stowage_pos"));

                // One Original parameter backs each of the 17 clauses of the WHERE text. Each
                // reads the row's Original version. If another user changed any compared column
                // after this row was loaded, the update matches nothing and Update raises
                // DBConcurrencyException for this row.
                sqlUpdate5.Parameters.Add(new SqlParameter("@Original_refno", System.Data.SqlDbType.NVarChar, 20, System.Data.ParameterDirection.Input, false, 0, 0, "refno", System.Data.DataRowVersion.Original, null));
                sqlUpdate5.Parameters.Add(new SqlParameter("@Original_Operator", System.Data.SqlDbType.NVarChar, 10, System.Data.ParameterDirection.Input, false, 0, 0, "Operator", System.Data.DataRowVersion.Original, null));
                sqlUpdate5.Parameters.Add(new SqlParameter("@Original_contAgent", System.Data.SqlDbType.NVarChar, 10, System.Data.ParameterDirection.Input, false, 0, 0, "contAgent", System.Data.DataRowVersion.Original, null));
                sqlUpdate5.Parameters.Add(new SqlParameter("@Original_contStatus", System.Data.SqlDbType.NVarChar, 3, System.Data.ParameterDirection.Input, false, 0, 0, "contStatus", System.Data.DataRowVersion.Original, null));
                sqlUpdate5.Parameters.Add(new SqlParameter("@Original_contType", System.Data.SqlDbType.NVarChar, 2, System.Data.ParameterDirection.Input, false, 0, 0, "contType", System.Data.DataRowVersion.Original, null));
                sqlUpdate5.Parameters.Add(new SqlParameter("@Original_containerno", System.Data.SqlDbType.NVarChar, 17, System.Data.ParameterDirection.Input, false, 0, 0, "containerno", System.Data.DataRowVersion.Original, null));
                sqlUpdate5.Parameters.Add(new SqlParameter("@Original_disc_seq", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, 0, 0, "disc_seq", System.Data.DataRowVersion.Original, null));
                sqlUpdate5.Parameters.Add(new SqlParameter("@Original_importer", System.Data.SqlDbType.NVarChar, 50, System.Data.ParameterDirection.Input, false, 0, 0, "importer", System.Data.DataRowVersion.Original, null));
                sqlUpdate5.Parameters.Add(new SqlParameter("@Original_scn", System.Data.SqlDbType.NVarChar, 10, System.Data.ParameterDirection.Input, false, 0, 0, "scn", System.Data.DataRowVersion.Original, null));
                sqlUpdate5.Parameters.Add(new SqlParameter("@Original_ship_stow", System.Data.SqlDbType.NVarChar, 10, System.Data.ParameterDirection.Input, false, 0, 0, "ship_stow", System.Data.DataRowVersion.Original, null));
                sqlUpdate5.Parameters.Add(new SqlParameter("@Original_size", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, 0, 0, "size", System.Data.DataRowVersion.Original, null));
                sqlUpdate5.Parameters.Add(new SqlParameter("@Original_stowage_pos", System.Data.SqlDbType.NVarChar, 10, System.Data.ParameterDirection.Input, false, 0, 0, "stowage_pos", System.Data.DataRowVersion.Original, null));
                // tonnage is compared as a double with exact equality. A value loaded and left
                // unedited compares equal to the stored value. If the stored value was changed,
                // even by a small fraction, the row no longer matches.
                sqlUpdate5.Parameters.Add(new SqlParameter("@Original_tonnage", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, 0, 0, "tonnage", System.Data.DataRowVersion.Original, null));
                sqlUpdate5.Parameters.Add(new SqlParameter("@Original_transhipment", System.Data.SqlDbType.Bit, 1, System.Data.ParameterDirection.Input, false, 0, 0, "transhipment", System.Data.DataRowVersion.Original, null));
                sqlUpdate5.Parameters.Add(new SqlParameter("@Original_restow", System.Data.SqlDbType.Bit, 1, System.Data.ParameterDirection.Input, false, 0, 0, "restow", System.Data.DataRowVersion.Original, null));
                sqlUpdate5.Parameters.Add(new SqlParameter("@Original_custom", System.Data.SqlDbType.Bit, 1, System.Data.ParameterDirection.Input, false, 0, 0, "custom", System.Data.DataRowVersion.Original, null));
                // unloaded is compared with a bare equality: an item whose original unloaded was
                // true matches only while the stored value is still 1, and an original DBNull here
                // never matches.
                sqlUpdate5.Parameters.Add(new SqlParameter("@Original_unloaded", System.Data.SqlDbType.Bit, 1, System.Data.ParameterDirection.Input, false, 0, 0, "unloaded", System.Data.DataRowVersion.Original, null));
         
                // The delete carries the same 17-clause WHERE text as the update. The two are kept
                // identical here, so changing one without the other would make them compare
                // different columns.
                sqlDelete6.CommandText = @"DELETE FROM ImportItem WHERE (refno = @Original_refno) 
                                            AND (Operator = @Original_Operator OR @Original_Operator IS NULL AND Operator IS NULL) 
                                            AND (contAgent = @Original_contAgent OR @Original_contAgent IS NULL AND contAgent IS NULL) 
                                            AND (contStatus = @Original_contStatus OR @Original_contStatus IS NULL AND contStatus IS NULL) 
                                            AND (contType = @Original_contType OR @Original_contType IS NULL AND contType IS NULL) 
                                            AND (containerno = @Original_containerno OR @Original_containerno IS NULL AND containerno IS NULL) 
                                            AND (disc_seq = @Original_disc_seq OR @Original_disc_seq IS NULL AND disc_seq IS NULL) 
                                            AND (importer = @Original_importer OR @Original_importer IS NULL AND importer IS NULL) 
                                            AND (scn = @Original_scn) 
                                            AND (ship_stow = @Original_ship_stow OR @Original_ship_stow IS NULL AND ship_stow IS NULL) 
                                            AND (size = @Original_size OR @Original_size IS NULL AND size IS NULL) 
                                            AND (stowage_pos = @Original_stowage_pos OR @Original_stowage_pos IS NULL AND stowage_pos IS NULL) 
                                            AND (tonnage = @Original_tonnage OR @Original_tonnage IS NULL AND tonnage IS NULL) 
                                            AND (transhipment = @Original_transhipment OR @Original_transhipment IS NULL AND transhipment IS NULL) 
                                            AND (restow = @Original_restow OR @Original_restow IS NULL AND restow IS NULL) 
                                            AND (custom = @Original_custom OR @Original_custom IS NULL AND custom IS NULL) 
                                            AND (unloaded = @Original_unloaded)";
                sqlDelete6.Connection = PortSqlMethod.sqlCont.GetConnection;
                // The delete's 17 Original parameters mirror the update's. A Deleted row exposes
                // only its Original version, so these parameters are how the command sees the
                // row's values.
                sqlDelete6.Parameters.Add(new SqlParameter("@Original_refno", System.Data.SqlDbType.NVarChar, 20, System.Data.ParameterDirection.Input, false, 0, 0, "refno", System.Data.DataRowVersion.Original, null));
                sqlDelete6.Parameters.Add(new SqlParameter("@Original_Operator", System.Data.SqlDbType.NVarChar, 10, System.Data.ParameterDirection.Input, false, 0, 0, "Operator", System.Data.DataRowVersion.Original, null));
                sqlDelete6.Parameters.Add(new SqlParameter("@Original_contAgent", System.Data.SqlDbType.NVarChar, 10, System.Data.ParameterDirection.Input, false, 0, 0, "contAgent", System.Data.DataRowVersion.Original, null));
                sqlDelete6.Parameters.Add(new SqlParameter("@Original_contStatus", System.Data.SqlDbType.NVarChar, 3, System.Data.ParameterDirection.Input, false, 0, 0, "contStatus", System.Data.DataRowVersion.Original, null));
                sqlDelete6.Parameters.Add(new SqlParameter("@Original_contType", System.Data.SqlDbType.NVarChar, 2, System.Data.ParameterDirection.Input, false, 0, 0, "contType", System.Data.DataRowVersion.Original, null));
                sqlDelete6.Parameters.Add(new SqlParameter("@Original_containerno", System.Data.SqlDbType.NVarChar, 17, System.Data.ParameterDirection.Input, false, 0, 0, "containerno", System.Data.DataRowVersion.Original, null));
                sqlDelete6.Parameters.Add(new SqlParameter("@Original_disc_seq", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, 0, 0, "disc_seq", System.Data.DataRowVersion.Original, null));
                sqlDelete6.Parameters.Add(new SqlParameter("@Original_importer", System.Data.SqlDbType.NVarChar, 50, System.Data.ParameterDirection.Input, false, 0, 0, "importer", System.Data.DataRowVersion.Original, null));
                sqlDelete6.Parameters.Add(new SqlParameter("@Original_scn", System.Data.SqlDbType.NVarChar, 10, System.Data.ParameterDirection.Input, false, 0, 0, "scn", System.Data.DataRowVersion.Original, null));
                sqlDelete6.Parameters.Add(new SqlParameter("@Original_ship_stow", System.Data.SqlDbType.NVarChar, 10, System.Data.ParameterDirection.Input, false, 0, 0, "ship_stow", System.Data.DataRowVersion.Original, null));
                sqlDelete6.Parameters.Add(new SqlParameter("@Original_size", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, 0, 0, "size", System.Data.DataRowVersion.Original, null));
                sqlDelete6.Parameters.Add(new SqlParameter("@Original_stowage_pos", System.Data.SqlDbType.NVarChar, 10, System.Data.ParameterDirection.Input, false, 0, 0, "stowage_pos", System.Data.DataRowVersion.Original, null));
                sqlDelete6.Parameters.Add(new SqlParameter("@Original_tonnage", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, 0, 0, "tonnage", System.Data.DataRowVersion.Original, null));
                sqlDelete6.Parameters.Add(new SqlParameter("@Original_transhipment", System.Data.SqlDbType.Bit, 1, System.Data.ParameterDirection.Input, false, 0, 0, "transhipment", System.Data.DataRowVersion.Original, null));
                sqlDelete6.Parameters.Add(new SqlParameter("@Original_restow", System.Data.SqlDbType.Bit, 1, System.Data.ParameterDirection.Input, false, 0, 0, "restow", System.Data.DataRowVersion.Original, null));
                sqlDelete6.Parameters.Add(new SqlParameter("@Original_custom", System.Data.SqlDbType.Bit, 1, System.Data.ParameterDirection.Input, false, 0, 0, "custom", System.Data.DataRowVersion.Original, null));
                sqlDelete6.Parameters.Add(new SqlParameter("@Original_unloaded", System.Data.SqlDbType.Bit, 1, System.Data.ParameterDirection.Input, false, 0, 0, "unloaded", System.Data.DataRowVersion.Original, null));
               
                
            }
            catch (Exception err)
            {
                // Same recording as in the gate pass method. Both adapters were assigned at the
                // start of the try, so after a failure either may be partly configured.
                errMsg = err.Source + "\n" + err.Message;
            }        
        }

        /// <summary>
        /// Builds the header adapter for exporthdr (14 columns) and the item adapter for ExportItem
        /// (32 columns). Unlike the import pair, the header is matched only by its original refno,
        /// so edits by others to the other 13 header columns are overwritten. Each item is matched
        /// by original refno plus a null-tolerant original containerno. The same try/catch pattern
        /// applies: both adapters are created first and errors are recorded in errMsg.
        /// </summary>
        public void SetContSkeldAd()
        {
            try
            {
                // adContSkeldHdr
                adContSkeldHdr = new SqlDataAdapter();
                adContSkeldItm = new SqlDataAdapter();

                SqlCommand sqlInsert1 = new SqlCommand();
                SqlCommand sqlUpdate2 = new SqlCommand();
                SqlCommand sqlDelete3 = new SqlCommand();
                adContSkeldHdr.DeleteCommand = sqlDelete3;
                adContSkeldHdr.InsertCommand = sqlInsert1;
                adContSkeldHdr.UpdateCommand = sqlUpdate2;

                // Maps "Table" to the DataSet table exporthdr; shipAgentName, the totals, closed,
                // closeDate, cancel and reason exist in this header but not in importhdr.
                adContSkeldHdr.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
                    new System.Data.Common.DataTableMapping("Table", "exporthdr", new System.Data.Common.DataColumnMapping[] {
                        new System.Data.Common.DataColumnMapping("refno", "refno"), 
                        new System.Data.Common.DataColumnMapping("SCN", "SCN"),
                        new System.Data.Common.DataColumnMapping("shipAgent", "shipAgent"),
                        new System.Data.Common.DataColumnMapping("shipAgentName", "shipAgentName"),
                        new System.Data.Common.DataColumnMapping("submitOn", "submitOn"),                       
                        new System.Data.Common.DataColumnMapping("ttlcont", "ttlcont"),  
                        new System.Data.Common.DataColumnMapping("ttl20", "ttl20"),  
                        new System.Data.Common.DataColumnMapping("ttl40", "ttl40"), 
                        new System.Data.Common.DataColumnMapping("ttl45", "ttl45"), 
                        new System.Data.Common.DataColumnMapping("ttlTonnage", "ttlTonnage"), 
                        new System.Data.Common.DataColumnMapping("closed", "closed"),
                        new System.Data.Common.DataColumnMapping("closeDate", "closeDate"),
                        new System.Data.Common.DataColumnMapping("cancel", "cancel"),
                        new System.Data.Common.DataColumnMapping("reason", "reason")  })});
                // All 14 header columns are inserted as the row holds them. The totals ttlcont,
                // ttl20, ttl40, ttl45 and ttlTonnage are written exactly as given; nothing in this
                // class derives them from ExportItem rows.
                sqlInsert1.CommandText = "INSERT INTO exporthdr(refno, SCN, shipAgent, shipAgentName, submitOn, ttlcont, ttl20, ttl40, ttl45, ttlTonnage, closed, closeDate, cancel, reason) " +
                    "VALUES (@refno, @SCN, @shipAgent, @shipAgentName, @submitOn, @ttlcont, @ttl20, @ttl40, @ttl45, @ttlTonnage, @closed, @closeDate, @cancel, @reason)";
                sqlInsert1.Connection = PortSqlMethod.sqlCont.GetConnection;
                sqlInsert1.Parameters.Add(new SqlParameter("@refno", System.Data.SqlDbType.NVarChar, 20, "refno"));
                sqlInsert1.Parameters.Add(new SqlParameter("@SCN", System.Data.SqlDbType.NVarChar, 10, "SCN"));
                sqlInsert1.Parameters.Add(new SqlParameter("@shipAgent", System.Data.SqlDbType.NVarChar, 10, "shipAgent"));
                sqlInsert1.Parameters.Add(new SqlParameter("@shipAgentName", System.Data.SqlDbType.NVarChar, 50, "shipAgentName"));
                sqlInsert1.Parameters.Add(new SqlParameter("@submitOn", System.Data.SqlDbType.DateTime, 8, "submitOn"));
                // ttlcont, ttl20, ttl40 and ttl45 are ints, while ttlTonnage just below is a
                // double.
                sqlInsert1.Parameters.Add(new SqlParameter("@ttlcont", System.Data.SqlDbType.Int, 4, "ttlcont"));
                sqlInsert1.Parameters.Add(new SqlParameter("@ttl20", System.Data.SqlDbType.Int, 4, "ttl20"));
                sqlInsert1.Parameters.Add(new SqlParameter("@ttl40", System.Data.SqlDbType.Int, 4, "ttl40"));
                sqlInsert1.Parameters.Add(new SqlParameter("@ttl45", System.Data.SqlDbType.Int, 4, "ttl45"));
                sqlInsert1.Parameters.Add(new SqlParameter("@ttlTonnage", System.Data.SqlDbType.Float, 8, "ttlTonnage"));                
                // closed and cancel are Bit flags. closeDate and reason are written alongside
                // them, with no check here that a closed header carries a closeDate.
                sqlInsert1.Parameters.Add(new SqlParameter("@closed", System.Data.SqlDbType.Bit, 1, "closed"));
                sqlInsert1.Parameters.Add(new SqlParameter("@closeDate", System.Data.SqlDbType.DateTime, 8, "closeDate"));
                sqlInsert1.Parameters.Add(new SqlParameter("@cancel", System.Data.SqlDbType.Bit, 1, "cancel"));
                // reason is the header's one 100-character field; longer text reaches the server
                // as its first 100 characters.
                sqlInsert1.Parameters.Add(new SqlParameter("@reason", System.Data.SqlDbType.NVarChar, 100, "reason"));
                
                // The update writes every header column and finds the row by original refno alone.
                // For example, header R1 edited to R2 runs SET refno = R2 WHERE refno = R1. No
                // other original value is compared, so a null elsewhere never blocks the match,
                // and changes another user made to those columns are overwritten.
                sqlUpdate2.CommandText = @"UPDATE exporthdr SET refno = @refno, SCN = @SCN, shipAgent = @shipAgent, shipAgentName = @shipAgentName, 
                                                    submitOn = @submitOn, ttlcont = @ttlcont, ttl20 = @ttl20, ttl40 = @ttl40, ttl45 = @ttl45, ttlTonnage = @ttlTonnage, 
                                                    closed = @closed, closeDate = @closeDate, cancel = @cancel, reason = @reason WHERE (refno = @Original_refno)";
                sqlUpdate2.Connection = PortSqlMethod.sqlCont.GetConnection;
                sqlUpdate2.Parameters.Add(new SqlParameter("@refno", System.Data.SqlDbType.NVarChar, 20, "refno"));
                sqlUpdate2.Parameters.Add(new SqlParameter("@SCN", System.Data.SqlDbType.NVarChar, 10, "SCN"));
                sqlUpdate2.Parameters.Add(new SqlParameter("@shipAgent", System.Data.SqlDbType.NVarChar, 10, "shipAgent"));
                sqlUpdate2.Parameters.Add(new SqlParameter("@shipAgentName", System.Data.SqlDbType.NVarChar, 50, "shipAgentName"));
                sqlUpdate2.Parameters.Add(new SqlParameter("@submitOn", System.Data.SqlDbType.DateTime, 8, "submitOn"));
                sqlUpdate2.Parameters.Add(new SqlParameter("@ttlcont", System.Data.SqlDbType.Int, 4, "ttlcont"));
                sqlUpdate2.Parameters.Add(new SqlParameter("@ttl20", System.Data.SqlDbType.Int, 4, "ttl20"));
                sqlUpdate2.Parameters.Add(new SqlParameter("@ttl40", System.Data.SqlDbType.Int, 4, "ttl40"));
                sqlUpdate2.Parameters.Add(new SqlParameter("@ttl45", System.Data.SqlDbType.Int, 4, "ttl45"));
                sqlUpdate2.Parameters.Add(new SqlParameter("@ttlTonnage", System.Data.SqlDbType.Float, 8, "ttlTonnage"));
                sqlUpdate2.Parameters.Add(new SqlParameter("@closed", System.Data.SqlDbType.Bit, 1, "closed"));
                sqlUpdate2.Parameters.Add(new SqlParameter("@closeDate", System.Data.SqlDbType.DateTime, 8, "closeDate"));
                sqlUpdate2.Parameters.Add(new SqlParameter("@cancel", System.Data.SqlDbType.Bit, 1, "cancel"));
                sqlUpdate2.Parameters.Add(new SqlParameter("@reason", System.Data.SqlDbType.NVarChar, 100, "reason"));
                // The single Original parameter serves the one WHERE comparison. It reads refno as
                // loaded, so the key can be edited in the DataRow.
                sqlUpdate2.Parameters.Add(new SqlParameter("@Original_refno", System.Data.SqlDbType.NVarChar, 20, System.Data.ParameterDirection.Input, false, 0, 0, "refno", System.Data.DataRowVersion.Original, null));
               
                // The delete removes every exporthdr row whose refno equals the original value.
                // This command does not touch ExportItem; item rows are removed only through the
                // item adapter's own delete.
                sqlDelete3.CommandText = "DELETE FROM exporthdr WHERE (refno = @Original_refno)";
                sqlDelete3.Connection = PortSqlMethod.sqlCont.GetConnection;
                sqlDelete3.Parameters.Add(new SqlParameter("@Original_refno", System.Data.SqlDbType.NVarChar, 20, System.Data.ParameterDirection.Input, false, 0, 0, "refno", System.Data.DataRowVersion.Original, null));
               

                // adContSkeldItm
                SqlCommand sqlInsert4 = new SqlCommand();
                SqlCommand sqlUpdate5 = new SqlCommand();
                SqlCommand sqlDelete6 = new SqlCommand();
                adContSkeldItm.DeleteCommand = sqlDelete6;
                adContSkeldItm.InsertCommand = sqlInsert4;
                adContSkeldItm.UpdateCommand = sqlUpdate5;

                // Maps "Table" to the DataSet table ExportItem, whose 32 columns all map to
                // same-named database columns.
                adContSkeldItm.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
                    new System.Data.Common.DataTableMapping("Table", "ExportItem", new System.Data.Common.DataColumnMapping[] {                        
                        new System.Data.Common.DataColumnMapping("refno", "refno"), 
                        new System.Data.Common.DataColumnMapping("scn", "scn"),                         
                        new System.Data.Common.DataColumnMapping("outwardno", "outwardno"), 
                        new System.Data.Common.DataColumnMapping("cycleno", "cycleno"), 
                        new System.Data.Common.DataColumnMapping("isdno", "isdno"), 
                        new System.Data.Common.DataColumnMapping("containerno", "containerno"), 
                        new System.Data.Common.DataColumnMapping("contStatus", "contStatus"), 
                        new System.Data.Common.DataColumnMapping("Operator", "Operator"), 
                        new System.Data.Common.DataColumnMapping("contAgent", "contAgent"),                       
                        new System.Data.Common.DataColumnMapping("exporter", "exporter"), 
                        new System.Data.Common.DataColumnMapping("size", "size"), 
                        new System.Data.Common.DataColumnMapping("contType", "contType"), 
                        new System.Data.Common.DataColumnMapping("tonnage", "tonnage"),
                        new System.Data.Common.DataColumnMapping("transhipment", "transhipment"),
                        new System.Data.Common.DataColumnMapping("restow", "restow"),
                        new System.Data.Common.DataColumnMapping("custom", "custom"),
                        new System.Data.Common.DataColumnMapping("dgclass", "dgclass"), 
                        new System.Data.Common.DataColumnMapping("imo", "imo"), 
                        new System.Data.Common.DataColumnMapping("unno", "unno"),                         
                        new System.Data.Common.DataColumnMapping("temperature", "temperature"),
                        new System.Data.Common.DataColumnMapping("planLocation", "planLocation"),
                        new System.Data.Common.DataColumnMapping("physicalRight", "physicalRight"),
                        new System.Data.Common.DataColumnMapping("physicalLeft", "physicalLeft"),
                        new System.Data.Common.DataColumnMapping("cylocation", "cylocation"),
                        new System.Data.Common.DataColumnMapping("dateInCY", "dateInCY"),
                        new System.Data.Common.DataColumnMapping("shortOut", "shortOut"),
                        new System.Data.Common.DataColumnMapping("reason", "reason"),
                        new System.Data.Common.DataColumnMapping("loaded", "loaded"),
                        new System.Data.Common.DataColumnMapping("loadon", "loadon"),
                        new System.Data.Common.DataColumnMapping("load_seq", "load_seq"),                        
                        new System.Data.Common.DataColumnMapping("stowage_pos", "stowage_pos"),
                        new System.Data.Common.DataColumnMapping("inwardno", "inwardno") })});
                // The insert lists inwardno before load_seq and stowage_pos, while the mapping
                // lists it last. The order does not matter, because SqlClient binds parameters to
                // the text by name, not by position.
                sqlInsert4.CommandText = "INSERT INTO ExportItem(refno, scn, outwardno, cycleno, isdno, containerno, contStatus, Operator, contAgent, exporter, size, contType, tonnage, transhipment, restow, custom, dgclass, imo, unno, " +
                                "temperature, planLocation, physicalRight, physicalLeft, cylocation, dateInCY, shortOut, reason, loaded, loadon, inwardno, load_seq, stowage_pos) " +
                                "VALUES (@refno, @scn, @outwardno, @cycleno, @isdno, @containerno, @contStatus, @Operator, @contAgent, @exporter, @size, @contType, @tonnage, @transhipment, @restow, @custom, @dgclass, @imo, @unno, " +
                                "@temperature, @planLocation, @physicalRight, @physicalLeft, @cylocation, @dateInCY, @shortOut, @reason, @loaded, @loadon, @inwardno,@load_seq, @stowage_pos)";
                sqlInsert4.Connection = PortSqlMethod.sqlCont.GetConnection;
                sqlInsert4.Parameters.Add(new SqlParameter("@refno", System.Data.SqlDbType.NVarChar, 20, "refno"));
                sqlInsert4.Parameters.Add(new SqlParameter("@scn", System.Data.SqlDbType.NVarChar, 10, "scn"));
                sqlInsert4.Parameters.Add(new SqlParameter("@outwardno", System.Data.SqlDbType.NVarChar, 10, "outwardno"));
                sqlInsert4.Parameters.Add(new SqlParameter("@cycleno", System.Data.SqlDbType.NVarChar, 10, "cycleno"));
                // isdno allows 30 characters, while outwardno and cycleno allow 10 each.
                sqlInsert4.Parameters.Add(new SqlParameter("@isdno", System.Data.SqlDbType.NVarChar, 30, "isdno"));
                sqlInsert4.Parameters.Add(new SqlParameter("@containerno", System.Data.SqlDbType.NVarChar, 17, "containerno"));
                sqlInsert4.Parameters.Add(new SqlParameter("@contStatus", System.Data.SqlDbType.NVarChar, 3, "contStatus"));
                sqlInsert4.Parameters.Add(new SqlParameter("@Operator", System.Data.SqlDbType.NVarChar, 10, "Operator"));
                sqlInsert4.Parameters.Add(new SqlParameter("@contAgent", System.Data.SqlDbType.NVarChar, 10, "contAgent"));
                sqlInsert4.Parameters.Add(new SqlParameter("@exporter", System.Data.SqlDbType.NVarChar, 50, "exporter"));
                sqlInsert4.Parameters.Add(new SqlParameter("@size", System.Data.SqlDbType.Int, 4, "size"));
                sqlInsert4.Parameters.Add(new SqlParameter("@contType", System.Data.SqlDbType.NVarChar, 2, "contType"));
                sqlInsert4.Parameters.Add(new SqlParameter("@tonnage", System.Data.SqlDbType.Float, 8, "tonnage"));
                sqlInsert4.Parameters.Add(new SqlParameter("@transhipment", System.Data.SqlDbType.Bit, 1, "transhipment"));
                sqlInsert4.Parameters.Add(new SqlParameter("@restow", System.Data.SqlDbType.Bit, 1, "restow"));
                sqlInsert4.Parameters.Add(new SqlParameter("@custom", System.Data.SqlDbType.Bit, 1, "custom"));
                // dgclass is sized 2 here but 10 in the gatepass adapter, and imo and unno are
                // sized 20 here but 10 there. A 5-character dgclass that fits gatepass reaches
                // ExportItem as its first 2 characters.
                sqlInsert4.Parameters.Add(new SqlParameter("@dgclass", System.Data.SqlDbType.NVarChar, 2, "dgclass"));
                sqlInsert4.Parameters.Add(new SqlParameter("@imo", System.Data.SqlDbType.NVarChar, 20, "imo"));
                sqlInsert4.Parameters.Add(new SqlParameter("@unno", System.Data.SqlDbType.NVarChar, 20, "unno"));
                // temperature is a double; DBNull inserts NULL, and no range is enforced here.
                sqlInsert4.Parameters.Add(new SqlParameter("@temperature", System.Data.SqlDbType.Float, 8, "temperature"));                
                sqlInsert4.Parameters.Add(new SqlParameter("@planLocation", System.Data.SqlDbType.NVarChar, 10, "planLocation"));
                sqlInsert4.Parameters.Add(new SqlParameter("@physicalRight", System.Data.SqlDbType.NVarChar, 10, "physicalRight"));
                sqlInsert4.Parameters.Add(new SqlParameter("@physicalLeft", System.Data.SqlDbType.NVarChar, 10, "physicalLeft"));
                sqlInsert4.Parameters.Add(new SqlParameter("@cylocation", System.Data.SqlDbType.NVarChar, 10, "cylocation"));
                sqlInsert4.Parameters.Add(new SqlParameter("@dateInCY", System.Data.SqlDbType.DateTime, 8, "dateInCY"));
                // shortOut and loaded are Bit flags, and reason, like the header's, allows 100
                // characters.
                sqlInsert4.Parameters.Add(new SqlParameter("@shortOut", System.Data.SqlDbType.Bit, 1, "shortOut"));
                sqlInsert4.Parameters.Add(new SqlParameter("@reason", System.Data.SqlDbType.NVarChar, 100, "reason"));
                sqlInsert4.Parameters.Add(new SqlParameter("@loaded", System.Data.SqlDbType.Bit, 1, "loaded"));
                // loadon and dateInCY are DateTime values; a DBNull in either inserts NULL.
                sqlInsert4.Parameters.Add(new SqlParameter("@loadon", System.Data.SqlDbType.DateTime, 8, "loadon"));
                sqlInsert4.Parameters.Add(new SqlParameter("@inwardno", System.Data.SqlDbType.NVarChar, 10, "inwardno"));
                // load_seq is an int, taken from the row like every other column.
                sqlInsert4.Parameters.Add(new SqlParameter("@load_seq", System.Data.SqlDbType.Int, 4, "load_seq"));
                sqlInsert4.Parameters.Add(new SqlParameter("@stowage_pos", System.Data.SqlDbType.NVarChar, 10, "stowage_pos"));
                
                // The update writes all 32 columns and matches original refno plus a null-tolerant
                // original containerno. With header R1 holding items for containers A and B,
                // editing A's row runs WHERE refno = R1 AND containerno = A and touches only that
                // row. If two items of R1 both have a null containerno, editing either one
                // rewrites both, because the match cannot tell them apart.
                sqlUpdate5.CommandText = @"UPDATE ExportItem SET refno = @refno, scn = @scn, outwardno = @outwardno, cycleno = @cycleno, 
                                                    isdno = @isdno, containerno = @containerno, contStatus = @contStatus, Operator = @Operator, 
                                                    contAgent = @contAgent, exporter = @exporter, size = @size, contType = @contType, 
                                                    tonnage = @tonnage, transhipment = @transhipment, restow = @restow, custom = @custom,
                                                    dgclass = @dgclass, imo = @imo, unno = @unno, temperature = @temperature, 
                                                    planLocation = @planLocation, physicalRight = @physicalRight, physicalLeft = @physicalLeft, 
                                                    cylocation = @cylocation, dateInCY = @dateInCY, shortOut = @shortOut, reason = @reason, 
                                                    loaded = @loaded, loadon = @loadon, inwardno = @inwardno, load_seq=@load_seq, stowage_pos=@stowage_pos 
                                                    WHERE(refno = @Original_refno) AND (containerno = @Original_containerno OR @Original_containerno IS NULL AND containerno IS NULL)";

                sqlUpdate5.Connection = PortSqlMethod.sqlCont.GetConnection;
                sqlUpdate5.Parameters.Add(new SqlParameter("@refno", System.Data.SqlDbType.NVarChar, 20, "refno"));
                sqlUpdate5.Parameters.Add(new SqlParameter("@scn", System.Data.SqlDbType.NVarChar, 10, "scn"));
                sqlUpdate5.Parameters.Add(new SqlParameter("@outwardno", System.Data.SqlDbType.NVarChar, 10, "outwardno"));
                sqlUpdate5.Parameters.Add(new SqlParameter("@cycleno", System.Data.SqlDbType.NVarChar, 10, "cycleno"));
                sqlUpdate5.Parameters.Add(new SqlParameter("@isdno", System.Data.SqlDbType.NVarChar, 30, "isdno"));
                sqlUpdate5.Parameters.Add(new SqlParameter("@containerno", System.Data.SqlDbType.NVarChar, 17, "containerno"));
                sqlUpdate5.Parameters.Add(new SqlParameter("@contStatus", System.Data.SqlDbType.NVarChar, 3, "contStatus"));
                sqlUpdate5.Parameters.Add(new SqlParameter("@Operator", System.Data.SqlDbType.NVarChar, 10, "Operator"));
                sqlUpdate5.Parameters.Add(new SqlParameter("@contAgent", System.Data.SqlDbType.NVarChar, 10, "contAgent"));
                sqlUpdate5.Parameters.Add(new SqlParameter("@exporter", System.Data.SqlDbType.NVarChar, 50, "exporter"));
                sqlUpdate5.Parameters.Add(new SqlParameter("@size", System.Data.SqlDbType.Int, 4, "size"));
                sqlUpdate5.Parameters.Add(new SqlParameter("@contType", System.Data.SqlDbType.NVarChar, 2, "contType"));
                sqlUpdate5.Parameters.Add(new SqlParameter("@tonnage", System.Data.SqlDbType.Float, 8, "tonnage"));
                sqlUpdate5.Parameters.Add(new SqlParameter("@transhipment", System.Data.SqlDbType.Bit, 1, "transhipment"));
                sqlUpdate5.Parameters.Add(new SqlParameter("@restow", System.Data.SqlDbType.Bit, 1, "restow"));
                sqlUpdate5.Parameters.Add(new SqlParameter("@custom", System.Data.SqlDbType.Bit, 1, "custom"));
                sqlUpdate5.Parameters.Add(new SqlParameter("@dgclass", System.Data.SqlDbType.NVarChar, 2, "dgclass"));
                sqlUpdate5.Parameters.Add(new SqlParameter("@imo", System.Data.SqlDbType.NVarChar, 20, "imo"));
                sqlUpdate5.Parameters.Add(new SqlParameter("@unno", System.Data.SqlDbType.NVarChar, 20, "unno"));
                sqlUpdate5.Parameters.Add(new SqlParameter("@temperature", System.Data.SqlDbType.Float, 8, "temperature"));
                sqlUpdate5.Parameters.Add(new SqlParameter("@planLocation", System.Data.SqlDbType.NVarChar, 10, "planLocation"));
                sqlUpdate5.Parameters.Add(new SqlParameter("@physicalRight", System.Data.SqlDbType.NVarChar, 10, "physicalRight"));
                sqlUpdate5.Parameters.Add(new SqlParameter("@physicalLeft", System.Data.SqlDbType.NVarChar, 10, "physicalLeft"));
                sqlUpdate5.Parameters.Add(new SqlParameter("@cylocation", System.Data.SqlDbType.NVarChar, 10, "cylocation"));
                sqlUpdate5.Parameters.Add(new SqlParameter("@dateInCY", System.Data.SqlDbType.DateTime, 8, "dateInCY"));
                sqlUpdate5.Parameters.Add(new SqlParameter("@shortOut", System.Data.SqlDbType.Bit, 1, "shortOut"));
                sqlUpdate5.Parameters.Add(new SqlParameter("@reason", System.Data.SqlDbType.NVarChar, 100, "reason"));
                sqlUpdate5.Parameters.Add(new SqlParameter("@loaded", System.Data.SqlDbType.Bit, 1, "loaded"));
                sqlUpdate5.Parameters.Add(new SqlParameter("@loadon", System.Data.SqlDbType.DateTime, 8, "loadon"));
                sqlUpdate5.Parameters.Add(new SqlParameter("@inwardno", System.Data.SqlDbType.NVarChar, 10, "inwardno"));
                sqlUpdate5.Parameters.Add(new SqlParameter("@load_seq", System.Data.SqlDbType.Int, 4, "load_seq"));
                sqlUpdate5.Parameters.Add(new SqlParameter("@stowage_pos", System.Data.SqlDbType.NVarChar, 10, "stowage_pos"));
                
                // Only these two Original parameters feed the WHERE clause; the other 30 columns
                // are not compared, so edits by others to them are overwritten.
                sqlUpdate5.Parameters.Add(new SqlParameter("@Original_refno", System.Data.SqlDbType.NVarChar, 20, System.Data.ParameterDirection.Input, false, 0, 0, "refno", System.Data.DataRowVersion.Original, null));
                sqlUpdate5.Parameters.Add(new SqlParameter("@Original_containerno", System.Data.SqlDbType.NVarChar, 17, System.Data.ParameterDirection.Input, false, 0, 0, "containerno", System.Data.DataRowVersion.Original, null));
              
                // The delete uses the same two-column match as the update. Removing an item with a
                // null containerno therefore also removes every other item of that refno whose
                // containerno is null.
                sqlDelete6.CommandText = @"DELETE FROM ExportItem WHERE  (refno = @Original_refno) AND (containerno = @Original_containerno OR @Original_containerno IS NULL AND containerno IS NULL)";
                sqlDelete6.Connection = PortSqlMethod.sqlCont.GetConnection;
                sqlDelete6.Parameters.Add(new SqlParameter("@Original_refno", System.Data.SqlDbType.NVarChar, 20, System.Data.ParameterDirection.Input, false, 0, 0, "refno", System.Data.DataRowVersion.Original, null));
                sqlDelete6.Parameters.Add(new SqlParameter("@Original_containerno", System.Data.SqlDbType.NVarChar, 17, System.Data.ParameterDirection.Input, false, 0, 0, "containerno", System.Data.DataRowVersion.Original, null));
               
            }
            catch (Exception err)
            {
                // Same recording as before. The ExportItem adapter was created at the top, so
                // after a header failure it exists with no commands.
                errMsg = err.Source + "\n" + err.Message;
            }        
        }
      
        /// <summary>
        /// Builds the header adapter for Stuffhdr (7 columns) and the item adapter for Stuffitem
        /// (12 columns). The header match compares every original value, with completed
        /// null-tolerant and the rest as bare equalities. The item match compares all 12 originals,
        /// with refno, scn and containerno as bare equalities and the rest null-tolerant. Errors
        /// are recorded in errMsg, as in the other caught methods.
        /// </summary>
        public void SetContStuffAd()
        {
           
            try
            {
                // adStuffHdr
                adContStuffHdr = new SqlDataAdapter();
                adContStuffItm = new SqlDataAdapter();

                SqlCommand sqlInsert1 = new SqlCommand();
                SqlCommand sqlUpdate2 = new SqlCommand();
                SqlCommand sqlDelete3 = new SqlCommand();
                adContStuffHdr.DeleteCommand = sqlDelete3;
                adContStuffHdr.InsertCommand = sqlInsert1;
                adContStuffHdr.UpdateCommand = sqlUpdate2;

                // Maps "Table" to the DataSet table Stuffhdr with the same seven column names on
                // both sides; requiredon and completed appear here but not in importhdr or
                // exporthdr.
                adContStuffHdr.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
                    new System.Data.Common.DataTableMapping("Table", "Stuffhdr", new System.Data.Common.DataColumnMapping[] {
                        new System.Data.Common.DataColumnMapping("refno", "refno"), 
                        new System.Data.Common.DataColumnMapping("scn", "scn"),                       
                        new System.Data.Common.DataColumnMapping("shipAgent", "shipAgent"),
                        new System.Data.Common.DataColumnMapping("exporter", "exporter"),
                        new System.Data.Common.DataColumnMapping("submiton", "submiton"),
                        new System.Data.Common.DataColumnMapping("requiredon", "requiredon"),
                        new System.Data.Common.DataColumnMapping("completed", "completed")})});
                // Inserts the seven header columns. A new header with DBNull in completed inserts
                // NULL, which the null-tolerant completed clause of the update below can still
                // match later.
                sqlInsert1.CommandText = "INSERT INTO Stuffhdr(refno, scn, shipAgent, exporter, submiton, requiredon, completed) " +
                    "VALUES (@refno, @scn, @shipAgent, @exporter, @submiton, @requiredon, @completed)";
                sqlInsert1.Connection = PortSqlMethod.sqlCont.GetConnection;
                sqlInsert1.Parameters.Add(new SqlParameter("@refno", System.Data.SqlDbType.NVarChar, 20, "refno"));
                sqlInsert1.Parameters.Add(new SqlParameter("@scn", System.Data.SqlDbType.NVarChar, 10, "scn"));                
                sqlInsert1.Parameters.Add(new SqlParameter("@shipAgent", System.Data.SqlDbType.NVarChar, 10, "shipAgent"));
                sqlInsert1.Parameters.Add(new SqlParameter("@exporter", System.Data.SqlDbType.NVarChar, 50, "exporter"));
                // submiton and requiredon are DateTime parameters. Both are compared by bare
                // equality in the WHERE clauses below, so either being null on load blocks later
                // updates and deletes of that header.
                sqlInsert1.Parameters.Add(new SqlParameter("@submiton", System.Data.SqlDbType.DateTime, 8, "submiton"));
                sqlInsert1.Parameters.Add(new SqlParameter("@requiredon", System.Data.SqlDbType.DateTime, 8, "requiredon"));
                sqlInsert1.Parameters.Add(new SqlParameter("@completed", System.Data.SqlDbType.Bit, 1, "completed"));
                
                // Take a row loaded as refno S1, completed null and exporter E, with both dates
                // set, and then marked completed. The WHERE clause matches S1 by equality and the
                // stored null completed through its IS NULL branch, then E and the dates by
                // equality, so the stored row is updated. If another user had set completed to 1
                // meanwhile, the completed clause fails, zero rows change and Update raises
                // DBConcurrencyException.
                sqlUpdate2.CommandText =
                    @"UPDATE Stuffhdr SET refno = @refno,  
                    scn = @scn, shipAgent = @shipAgent, exporter = @exporter, submiton = @submiton, requiredon = @requiredon, completed = @completed 
                    WHERE (refno = @Original_refno) AND (completed = @Original_completed OR @Original_completed IS NULL AND completed IS NULL) 
                                                    AND (exporter = @Original_exporter)  
                                                    AND (requiredon = @Original_requiredon) 
                                                    AND (scn = @Original_scn) AND (shipAgent = @Original_shipAgent) AND (submiton = @Original_submiton)
                    ";
                sqlUpdate2.Connection = PortSqlMethod.sqlCont.GetConnection;
                sqlUpdate2.Parameters.Add(new SqlParameter("@refno", System.Data.SqlDbType.NVarChar, 20, "refno"));
                sqlUpdate2.Parameters.Add(new SqlParameter("@scn", System.Data.SqlDbType.NVarChar, 10, "scn"));
                sqlUpdate2.Parameters.Add(new SqlParameter("@shipAgent", System.Data.SqlDbType.NVarChar, 10, "shipAgent"));
                sqlUpdate2.Parameters.Add(new SqlParameter("@exporter", System.Data.SqlDbType.NVarChar, 50, "exporter"));
                sqlUpdate2.Parameters.Add(new SqlParameter("@submiton", System.Data.SqlDbType.DateTime, 8, "submiton"));
                sqlUpdate2.Parameters.Add(new SqlParameter("@requiredon", System.Data.SqlDbType.DateTime, 8, "requiredon"));
                sqlUpdate2.Parameters.Add(new SqlParameter("@completed", System.Data.SqlDbType.Bit, 1, "completed"));
                // There are seven Original parameters, one per WHERE comparison. They are added in
                // a different order from the clauses, which has no effect because names bind by
                // text.
                sqlUpdate2.Parameters.Add(new SqlParameter("@Original_refno", System.Data.SqlDbType.NVarChar, 20, System.Data.ParameterDirection.Input, false, 0, 0, "refno", System.Data.DataRowVersion.Original, null));
                sqlUpdate2.Parameters.Add(new SqlParameter("@Original_completed", System.Data.SqlDbType.Bit, 1, System.Data.ParameterDirection.Input, false, 0, 0, "completed", System.Data.DataRowVersion.Original, null));
                sqlUpdate2.Parameters.Add(new SqlParameter("@Original_exporter", System.Data.SqlDbType.NVarChar, 50, System.Data.ParameterDirection.Input, false, 0, 0, "exporter", System.Data.DataRowVersion.Original, null));            
                sqlUpdate2.Parameters.Add(new SqlParameter("@Original_requiredon", System.Data.SqlDbType.DateTime, 8, System.Data.ParameterDirection.Input, false, 0, 0, "requiredon", System.Data.DataRowVersion.Original, null));
                sqlUpdate2.Parameters.Add(new SqlParameter("@Original_scn", System.Data.SqlDbType.NVarChar, 10, System.Data.ParameterDirection.Input, false, 0, 0, "scn", System.Data.DataRowVersion.Original, null));
                sqlUpdate2.Parameters.Add(new SqlParameter("@Original_shipAgent", System.Data.SqlDbType.NVarChar, 10, System.Data.ParameterDirection.Input, false, 0, 0, "shipAgent", System.Data.DataRowVersion.Original, null));
                sqlUpdate2.Parameters.Add(new SqlParameter("@Original_submiton", System.Data.SqlDbType.DateTime, 8, System.Data.ParameterDirection.Input, false, 0, 0, "submiton", System.Data.DataRowVersion.Original, null));
                
                // The delete repeats the update's WHERE clause, so both agree on which stored row
                // a header DataRow stands for.
                sqlDelete3.CommandText =
                    @"DELETE FROM Stuffhdr WHERE (refno = @Original_refno) AND (completed = @Original_completed OR @Original_completed IS NULL AND completed IS NULL) 
                                            AND (exporter = @Original_exporter) 
                                            AND (requiredon = @Original_requiredon) 
                                            AND (scn = @Original_scn) AND (shipAgent = @Original_shipAgent) AND (submiton = @Original_submiton)
                    ";
                sqlDelete3.Connection = PortSqlMethod.sqlCont.GetConnection;
                sqlDelete3.Parameters.Add(new SqlParameter("@Original_refno", System.Data.SqlDbType.NVarChar, 20, System.Data.ParameterDirection.Input, false, 0, 0, "refno", System.Data.DataRowVersion.Original, null));
                sqlDelete3.Parameters.Add(new SqlParameter("@Original_completed", System.Data.SqlDbType.Bit, 1, System.Data.ParameterDirection.Input, false, 0, 0, "completed", System.Data.DataRowVersion.Original, null));
                sqlDelete3.Parameters.Add(new SqlParameter("@Original_exporter", System.Data.SqlDbType.NVarChar, 50, System.Data.ParameterDirection.Input, false, 0, 0, "exporter", System.Data.DataRowVersion.Original, null));
                sqlDelete3.Parameters.Add(new SqlParameter("@Original_requiredon", System.Data.SqlDbType.DateTime, 8, System.Data.ParameterDirection.Input, false, 0, 0, "requiredon", System.Data.DataRowVersion.Original, null));
                sqlDelete3.Parameters.Add(new SqlParameter("@Original_scn", System.Data.SqlDbType.NVarChar, 10, System.Data.ParameterDirection.Input, false, 0, 0, "scn", System.Data.DataRowVersion.Original, null));
                sqlDelete3.Parameters.Add(new SqlParameter("@Original_shipAgent", System.Data.SqlDbType.NVarChar, 10, System.Data.ParameterDirection.Input, false, 0, 0, "shipAgent", System.Data.DataRowVersion.Original, null));
                sqlDelete3.Parameters.Add(new SqlParameter("@Original_submiton", System.Data.SqlDbType.DateTime, 8, System.Data.ParameterDirection.Input, false, 0, 0, "submiton", System.Data.DataRowVersion.Original, null));
                // adStuffItm
                SqlCommand sqlInsert4 = new SqlCommand();
                SqlCommand sqlUpdate5 = new SqlCommand();
                SqlCommand sqlDelete6 = new SqlCommand();
                adContStuffItm.DeleteCommand = sqlDelete6;
                adContStuffItm.InsertCommand = sqlInsert4;
                adContStuffItm.UpdateCommand = sqlUpdate5;

                // Maps "Table" to the DataSet table Stuffitem; this table has iedno where
                // unstuffitem has packinglistno.
                adContStuffItm.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
                    new System.Data.Common.DataTableMapping("Table", "Stuffitem", new System.Data.Common.DataColumnMapping[] {                        
                        new System.Data.Common.DataColumnMapping("refno", "refno"), 
                        new System.Data.Common.DataColumnMapping("scn", "scn"), 
                        new System.Data.Common.DataColumnMapping("containerno", "containerno"),                           
                        new System.Data.Common.DataColumnMapping("size", "size"), 
                        new System.Data.Common.DataColumnMapping("tonnage", "tonnage"),
                        new System.Data.Common.DataColumnMapping("measurement", "measurement"), 
                        new System.Data.Common.DataColumnMapping("iedno", "iedno"), 
                        new System.Data.Common.DataColumnMapping("nopackage", "nopackage"), 
                        new System.Data.Common.DataColumnMapping("packunit", "packunit"), 
                        new System.Data.Common.DataColumnMapping("cargotype", "cargotype"),
                        new System.Data.Common.DataColumnMapping("Marking", "Marking"),
                        new System.Data.Common.DataColumnMapping("cargoDesc", "cargoDesc")})});

                // The insert lists Marking before cargotype while the mapping lists them the other
                // way round; parameters bind by name, so the order is irrelevant.
                sqlInsert4.CommandText = @"INSERT INTO Stuffitem(refno, scn, containerno, size, tonnage, measurement, iedno, nopackage, packunit,Marking, cargotype, cargoDesc) 
                        VALUES (@refno, @scn, @containerno, @size, @tonnage, @measurement, @iedno, @nopackage, @packunit,@Marking, @cargotype, @cargoDesc)";
                sqlInsert4.Connection = PortSqlMethod.sqlCont.GetConnection;
                sqlInsert4.Parameters.Add(new SqlParameter("@refno", System.Data.SqlDbType.NVarChar, 20, "refno"));
                sqlInsert4.Parameters.Add(new SqlParameter("@scn", System.Data.SqlDbType.NVarChar, 10, "scn"));
                sqlInsert4.Parameters.Add(new SqlParameter("@containerno", System.Data.SqlDbType.NVarChar, 17, "containerno"));                
                sqlInsert4.Parameters.Add(new SqlParameter("@size", System.Data.SqlDbType.Int, 4, "size"));
                sqlInsert4.Parameters.Add(new SqlParameter("@tonnage", System.Data.SqlDbType.Float, 8, "tonnage"));
                // measurement is a double like tonnage, and both are later compared with exact,
                // null-tolerant equality.
                sqlInsert4.Parameters.Add(new SqlParameter("@measurement", System.Data.SqlDbType.Float, 8, "measurement"));
                // iedno allows 15 characters; longer text is cut to its first 15.
                sqlInsert4.Parameters.Add(new SqlParameter("@iedno", System.Data.SqlDbType.NVarChar, 15, "iedno"));
                sqlInsert4.Parameters.Add(new SqlParameter("@nopackage", System.Data.SqlDbType.Int, 4, "nopackage"));
                // packunit allows 3 characters, cargotype 10, Marking 100 and cargoDesc 50.
                sqlInsert4.Parameters.Add(new SqlParameter("@packunit", System.Data.SqlDbType.NVarChar, 3, "packunit"));
                sqlInsert4.Parameters.Add(new SqlParameter("@Marking", System.Data.SqlDbType.NVarChar, 100, "Marking"));
                sqlInsert4.Parameters.Add(new SqlParameter("@cargotype", System.Data.SqlDbType.NVarChar, 10, "cargotype"));
                sqlInsert4.Parameters.Add(new SqlParameter("@cargoDesc", System.Data.SqlDbType.NVarChar, 50, "cargoDesc"));
                
                // In this update refno, containerno and scn are bare equalities, so an item whose
                // original containerno is null never matches here, while unstuffitem compares
                // containerno null-tolerantly. Example: item S1/A loaded with nopackage 2 and
                // edited to 3 runs WHERE refno = S1 AND containerno = A AND nopackage = 2, among
                // the other clauses. If the stored count had already been changed to 5, nothing
                // matches and DBConcurrencyException follows.
                sqlUpdate5.CommandText = 
                    @"UPDATE Stuffitem SET refno = @refno, scn = @scn, containerno = @containerno,  size = @size, 
                    tonnage = @tonnage, measurement = @measurement, iedno = @iedno, 
                    nopackage = @nopackage, packunit = @packunit, cargotype = @cargotype, Marking =@Marking, cargoDesc = @cargoDesc WHERE (refno = @Original_refno) 
                                            AND (cargoDesc = @Original_cargoDesc OR @Original_cargoDesc IS NULL AND cargoDesc IS NULL) 
                                            AND (cargotype = @Original_cargotype OR @Original_cargotype IS NULL AND cargotype IS NULL) 
                                            AND (containerno = @Original_containerno) 
                                            AND (iedno = @Original_iedno OR @Original_iedno IS NULL AND iedno IS NULL) 
                                            AND (measurement = @Original_measurement OR @Original_measurement IS NULL AND measurement IS NULL) 
                                            AND (nopackage = @Original_nopackage OR @Original_nopackage IS NULL AND nopackage IS NULL) 
                                            AND (packunit = @Original_packunit OR @Original_packunit IS NULL AND packunit IS NULL) 
                                            AND (scn = @Original_scn) AND (size = @Original_size OR @Original_size IS NULL AND size IS NULL) 
                                            AND (tonnage = @Original_tonnage OR @Original_tonnage IS NULL AND tonnage IS NULL) 
                                            AND (Marking = @Original_Marking OR @Original_Marking IS NULL AND Marking IS NULL)
                    ";

                sqlUpdate5.Connection = PortSqlMethod.sqlCont.GetConnection;
                sqlUpdate5.Parameters.Add(new SqlParameter("@refno", System.Data.SqlDbType.NVarChar, 20, "refno"));
                sqlUpdate5.Parameters.Add(new SqlParameter("@scn", System.Data.SqlDbType.NVarChar, 10, "scn"));
                sqlUpdate5.Parameters.Add(new SqlParameter("@containerno", System.Data.SqlDbType.NVarChar, 17, "containerno"));
                sqlUpdate5.Parameters.Add(new SqlParameter("@size", System.Data.SqlDbType.Int, 4, "size"));
                sqlUpdate5.Parameters.Add(new SqlParameter("@tonnage", System.Data.SqlDbType.Float, 8, "tonnage"));
                sqlUpdate5.Parameters.Add(new SqlParameter("@measurement", System.Data.SqlDbType.Float, 8, "measurement"));
                sqlUpdate5.Parameters.Add(new SqlParameter("@iedno", System.Data.SqlDbType.NVarChar, 15, "iedno"));
                sqlUpdate5.Parameters.Add(new SqlParameter("@nopackage", System.Data.SqlDbType.Int, 4, "nopackage"));
                sqlUpdate5.Parameters.Add(new SqlParameter("@packunit", System.Data.SqlDbType.NVarChar, 3, "packunit"));
                sqlUpdate5.Parameters.Add(new SqlParameter("@Marking", System.Data.SqlDbType.NVarChar, 100, "Marking"));    
                sqlUpdate5.Parameters.Add(new SqlParameter("@cargotype", System.Data.SqlDbType.NVarChar, 10, "cargotype"));
                sqlUpdate5.Parameters.Add(new SqlParameter("@cargoDesc", System.Data.SqlDbType.NVarChar, 50, "cargoDesc"));
                // There are twelve Original parameters, one per clause. size and nopackage are
                // ints, tonnage and measurement doubles, and the rest strings, each sized like its
                // Current counterpart above.
                sqlUpdate5.Parameters.Add(new SqlParameter("@Original_refno", System.Data.SqlDbType.NVarChar, 20, System.Data.ParameterDirection.Input, false, 0, 0, "refno", System.Data.DataRowVersion.Original, null));
                sqlUpdate5.Parameters.Add(new SqlParameter("@Original_cargoDesc", System.Data.SqlDbType.NVarChar, 50, System.Data.ParameterDirection.Input, false, 0, 0, "cargoDesc", System.Data.DataRowVersion.Original, null));
                sqlUpdate5.Parameters.Add(new SqlParameter("@Original_cargotype", System.Data.SqlDbType.NVarChar, 10, System.Data.ParameterDirection.Input, false, 0, 0, "cargotype", System.Data.DataRowVersion.Original, null));
                sqlUpdate5.Parameters.Add(new SqlParameter("@Original_Marking", System.Data.SqlDbType.NVarChar, 100, System.Data.ParameterDirection.Input, false, 0, 0, "Marking", System.Data.DataRowVersion.Original, null));
                sqlUpdate5.Parameters.Add(new SqlParameter("@Original_containerno", System.Data.SqlDbType.NVarChar, 17, System.Data.ParameterDirection.Input, false, 0, 0, "containerno", System.Data.DataRowVersion.Original, null));
                sqlUpdate5.Parameters.Add(new SqlParameter("@Original_iedno", System.Data.SqlDbType.NVarChar, 15, System.Data.ParameterDirection.Input, false, 0, 0, "iedno", System.Data.DataRowVersion.Original, null));
                sqlUpdate5.Parameters.Add(new SqlParameter("@Original_measurement", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, 0, 0, "measurement", System.Data.DataRowVersion.Original, null));
                sqlUpdate5.Parameters.Add(new SqlParameter("@Original_nopackage", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, 0, 0, "nopackage", System.Data.DataRowVersion.Original, null));
                sqlUpdate5.Parameters.Add(new SqlParameter("@Original_packunit", System.Data.SqlDbType.NVarChar, 3, System.Data.ParameterDirection.Input, false, 0, 0, "packunit", System.Data.DataRowVersion.Original, null));
                sqlUpdate5.Parameters.Add(new SqlParameter("@Original_scn", System.Data.SqlDbType.NVarChar, 10, System.Data.ParameterDirection.Input, false, 0, 0, "scn", System.Data.DataRowVersion.Original, null));
                sqlUpdate5.Parameters.Add(new SqlParameter("@Original_size", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, 0, 0, "size", System.Data.DataRowVersion.Original, null));
                sqlUpdate5.Parameters.Add(new SqlParameter("@Original_tonnage", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, 0, 0, "tonnage", System.Data.DataRowVersion.Original, null));
                
                // The delete shares the update's twelve-clause match. A Stuffitem row whose stored
                // values changed after loading stays in the table, and Update reports a
                // concurrency error.
                sqlDelete6.CommandText =
                    @"DELETE FROM Stuffitem 
                                WHERE (refno = @Original_refno) 
                                            AND (cargoDesc = @Original_cargoDesc OR @Original_cargoDesc IS NULL AND cargoDesc IS NULL) 
                                            AND (cargotype = @Original_cargotype OR @Original_cargotype IS NULL AND cargotype IS NULL) 
                                            AND (containerno = @Original_containerno) 
                                            AND (iedno = @Original_iedno OR @Original_iedno IS NULL AND iedno IS NULL) 
                                            AND (measurement = @Original_measurement OR @Original_measurement IS NULL AND measurement IS NULL) 
                                            AND (nopackage = @Original_nopackage OR @Original_nopackage IS NULL AND nopackage IS NULL) 
                                            AND (packunit = @Original_packunit OR @Original_packunit IS NULL AND packunit IS NULL) 
                                            AND (scn = @Original_scn) AND (size = @Original_size OR @Original_size IS NULL AND size IS NULL) 
                                            AND (tonnage = @Original_tonnage OR @Original_tonnage IS NULL AND tonnage IS NULL) 
                                            AND (Marking = @Original_Marking OR @Original_Marking IS NULL AND Marking IS NULL)
                    ";
                sqlDelete6.Connection = PortSqlMethod.sqlCont.GetConnection;
                sqlDelete6.Parameters.Add(new SqlParameter("@Original_refno", System.Data.SqlDbType.NVarChar, 20, System.Data.ParameterDirection.Input, false, 0, 0, "refno", System.Data.DataRowVersion.Original, null));
                sqlDelete6.Parameters.Add(new SqlParameter("@Original_cargoDesc", System.Data.SqlDbType.NVarChar, 50, System.Data.ParameterDirection.Input, false, 0, 0, "cargoDesc", System.Data.DataRowVersion.Original, null));
                sqlDelete6.Parameters.Add(new SqlParameter("@Original_cargotype", System.Data.SqlDbType.NVarChar, 10, System.Data.ParameterDirection.Input, false, 0, 0, "cargotype", System.Data.DataRowVersion.Original, null));
                sqlDelete6.Parameters.Add(new SqlParameter("@Original_Marking", System.Data.SqlDbType.NVarChar, 100, System.Data.ParameterDirection.Input, false, 0, 0, "Marking", System.Data.DataRowVersion.Original, null));
                sqlDelete6.Parameters.Add(new SqlParameter("@Original_containerno", System.Data.SqlDbType.NVarChar, 17, System.Data.ParameterDirection.Input, false, 0, 0, "containerno", System.Data.DataRowVersion.Original, null));
                sqlDelete6.Parameters.Add(new SqlParameter("@Original_iedno", System.Data.SqlDbType.NVarChar, 15, System.Data.ParameterDirection.Input, false, 0, 0, "iedno", System.Data.DataRowVersion.Original, null));
                sqlDelete6.Parameters.Add(new SqlParameter("@Original_measurement", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, 0, 0, "measurement", System.Data.DataRowVersion.Original, null));
                sqlDelete6.Parameters.Add(new SqlParameter("@Original_nopackage", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, 0, 0, "nopackage", System.Data.DataRowVersion.Original, null));
                sqlDelete6.Parameters.Add(new SqlParameter("@Original_packunit", System.Data.SqlDbType.NVarChar, 3, System.Data.ParameterDirection.Input, false, 0, 0, "packunit", System.Data.DataRowVersion.Original, null));
                sqlDelete6.Parameters.Add(new SqlParameter("@Original_scn", System.Data.SqlDbType.NVarChar, 10, System.Data.ParameterDirection.Input, false, 0, 0, "scn", System.Data.DataRowVersion.Original, null));
                sqlDelete6.Parameters.Add(new SqlParameter("@Original_size", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, 0, 0, "size", System.Data.DataRowVersion.Original, null));
                sqlDelete6.Parameters.Add(new SqlParameter("@Original_tonnage", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, 0, 0, "tonnage", System.Data.DataRowVersion.Original, null));
                
        
    
            }
            catch (Exception err)
            {
                // Same recording as the other methods. A failure at any point leaves both the
                // Stuffhdr and Stuffitem adapters created but possibly incomplete.
                errMsg = err.Source + "\n" + err.Message;
            }     
        }

        /// <summary>
        /// Builds the header adapter for unstuffhdr and the item adapter for unstuffitem. They
        /// mirror the Stuffhdr pair, with importer in place of exporter and packinglistno in place
        /// of iedno. The header match has the same shape as Stuffhdr's. The item match differs:
        /// containerno is null-tolerant here but size is a bare equality, so an item with a null
        /// original size is never updated or deleted through these commands.
        /// </summary>
        public void SetContUnstuffAd()
        {

            try
            {
                // adUnstuffhdr
                adContUnstuffHdr = new SqlDataAdapter();
                adContUnstuffItm = new SqlDataAdapter();

                SqlCommand sqlInsert1 = new SqlCommand();
                SqlCommand sqlUpdate2 = new SqlCommand();
                SqlCommand sqlDelete3 = new SqlCommand();
                adContUnstuffHdr.DeleteCommand = sqlDelete3;
                adContUnstuffHdr.InsertCommand = sqlInsert1;
                adContUnstuffHdr.UpdateCommand = sqlUpdate2;

                // Maps "Table" to the DataSet table unstuffhdr, whose seven columns match
                // Stuffhdr's except that importer replaces exporter.
                adContUnstuffHdr.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
                    new System.Data.Common.DataTableMapping("Table", "unstuffhdr", new System.Data.Common.DataColumnMapping[] {
                        new System.Data.Common.DataColumnMapping("refno", "refno"), 
                        new System.Data.Common.DataColumnMapping("scn", "scn"),                       
                        new System.Data.Common.DataColumnMapping("shipAgent", "shipAgent"),
                        new System.Data.Common.DataColumnMapping("importer", "importer"),
                        new System.Data.Common.DataColumnMapping("submiton", "submiton"),
                        new System.Data.Common.DataColumnMapping("requiredon", "requiredon"),
                        new System.Data.Common.DataColumnMapping("completed", "completed")})});
                // Inserts the seven header columns from the row's Current values.
                sqlInsert1.CommandText = "INSERT INTO unstuffhdr(refno, scn, shipAgent, importer, submiton, requiredon, completed) " +
                    "VALUES (@refno, @scn, @shipAgent, @importer, @submiton, @requiredon, @completed)";
                sqlInsert1.Connection = PortSqlMethod.sqlCont.GetConnection;
                sqlInsert1.Parameters.Add(new SqlParameter("@refno", System.Data.SqlDbType.NVarChar, 20, "refno"));
                sqlInsert1.Parameters.Add(new SqlParameter("@scn", System.Data.SqlDbType.NVarChar, 10, "scn"));
                sqlInsert1.Parameters.Add(new SqlParameter("@shipAgent", System.Data.SqlDbType.NVarChar, 10, "shipAgent"));
                sqlInsert1.Parameters.Add(new SqlParameter("@importer", System.Data.SqlDbType.NVarChar, 50, "importer"));
                sqlInsert1.Parameters.Add(new SqlParameter("@submiton", System.Data.SqlDbType.DateTime, 8, "submiton"));
                sqlInsert1.Parameters.Add(new SqlParameter("@requiredon", System.Data.SqlDbType.DateTime, 8, "requiredon"));
                sqlInsert1.Parameters.Add(new SqlParameter("@completed", System.Data.SqlDbType.Bit, 1, "completed"));
  
                // The header update matches refno, importer, requiredon, scn, shipAgent and
                // submiton by bare equality and completed null-tolerantly, like the Stuffhdr
                // update. A null original in any bare-equality column prevents a match.
                sqlUpdate2.CommandText =
                    @"UPDATE unstuffhdr SET refno = @refno, scn = @scn, shipAgent = @shipAgent, importer = @importer, submiton = @submiton, requiredon = @requiredon, completed = @completed WHERE (refno = @Original_refno) 
                        AND (completed = @Original_completed OR @Original_completed IS NULL AND completed IS NULL) 
                        AND (importer = @Original_importer) 
                        AND (requiredon = @Original_requiredon) AND (scn = @Original_scn) AND (shipAgent = @Original_shipAgent) AND (submiton = @Original_submiton)";
                sqlUpdate2.Connection = PortSqlMethod.sqlCont.GetConnection;
                sqlUpdate2.Parameters.Add(new SqlParameter("@refno", System.Data.SqlDbType.NVarChar, 20, "refno"));
                sqlUpdate2.Parameters.Add(new SqlParameter("@scn", System.Data.SqlDbType.NVarChar, 10, "scn"));
                sqlUpdate2.Parameters.Add(new SqlParameter("@shipAgent", System.Data.SqlDbType.NVarChar, 10, "shipAgent"));
                sqlUpdate2.Parameters.Add(new SqlParameter("@importer", System.Data.SqlDbType.NVarChar, 50, "importer"));
                sqlUpdate2.Parameters.Add(new SqlParameter("@submiton", System.Data.SqlDbType.DateTime, 8, "submiton"));
                sqlUpdate2.Parameters.Add(new SqlParameter("@requiredon", System.Data.SqlDbType.DateTime, 8, "requiredon"));
                sqlUpdate2.Parameters.Add(new SqlParameter("@completed", System.Data.SqlDbType.Bit, 1, "completed"));
                // Seven Original parameters back the seven WHERE comparisons. Each reads the
                // loaded value, so an edit to refno itself still locates the stored row.
                sqlUpdate2.Parameters.Add(new SqlParameter("@Original_refno", System.Data.SqlDbType.NVarChar, 20, System.Data.ParameterDirection.Input, false, 0, 0, "refno", System.Data.DataRowVersion.Original, null));
                sqlUpdate2.Parameters.Add(new SqlParameter("@Original_completed", System.Data.SqlDbType.Bit, 1, System.Data.ParameterDirection.Input, false, 0, 0, "completed", System.Data.DataRowVersion.Original, null));
                sqlUpdate2.Parameters.Add(new SqlParameter("@Original_importer", System.Data.SqlDbType.NVarChar, 50, System.Data.ParameterDirection.Input, false, 0, 0, "importer", System.Data.DataRowVersion.Original, null));            
                sqlUpdate2.Parameters.Add(new SqlParameter("@Original_requiredon", System.Data.SqlDbType.DateTime, 8, System.Data.ParameterDirection.Input, false, 0, 0, "requiredon", System.Data.DataRowVersion.Original, null));
                sqlUpdate2.Parameters.Add(new SqlParameter("@Original_scn", System.Data.SqlDbType.NVarChar, 10, System.Data.ParameterDirection.Input, false, 0, 0, "scn", System.Data.DataRowVersion.Original, null));
                sqlUpdate2.Parameters.Add(new SqlParameter("@Original_shipAgent", System.Data.SqlDbType.NVarChar, 10, System.Data.ParameterDirection.Input, false, 0, 0, "shipAgent", System.Data.DataRowVersion.Original, null));
                sqlUpdate2.Parameters.Add(new SqlParameter("@Original_submiton", System.Data.SqlDbType.DateTime, 8, System.Data.ParameterDirection.Input, false, 0, 0, "submiton", System.Data.DataRowVersion.Original, null));
                
                // Delete uses the same match as update, so both succeed or fail on the same stored
                // row.
                sqlDelete3.CommandText =
                    @"DELETE FROM unstuffhdr WHERE (refno = @Original_refno) 
                                            AND (completed = @Original_completed OR @Original_completed IS NULL AND completed IS NULL) 
                                            AND (importer = @Original_importer) 
                                            AND (requiredon = @Original_requiredon) AND (scn = @Original_scn) AND (shipAgent = @Original_shipAgent) AND (submiton = @Original_submiton)";
                sqlDelete3.Connection = PortSqlMethod.sqlCont.GetConnection;
                sqlDelete3.Parameters.Add(new SqlParameter("@Original_refno", System.Data.SqlDbType.NVarChar, 20, System.Data.ParameterDirection.Input, false, 0, 0, "refno", System.Data.DataRowVersion.Original, null));
                sqlDelete3.Parameters.Add(new SqlParameter("@Original_completed", System.Data.SqlDbType.Bit, 1, System.Data.ParameterDirection.Input, false, 0, 0, "completed", System.Data.DataRowVersion.Original, null));
                sqlDelete3.Parameters.Add(new SqlParameter("@Original_importer", System.Data.SqlDbType.NVarChar, 50, System.Data.ParameterDirection.Input, false, 0, 0, "importer", System.Data.DataRowVersion.Original, null));
                sqlDelete3.Parameters.Add(new SqlParameter("@Original_requiredon", System.Data.SqlDbType.DateTime, 8, System.Data.ParameterDirection.Input, false, 0, 0, "requiredon", System.Data.DataRowVersion.Original, null));
                sqlDelete3.Parameters.Add(new SqlParameter("@Original_scn", System.Data.SqlDbType.NVarChar, 10, System.Data.ParameterDirection.Input, false, 0, 0, "scn", System.Data.DataRowVersion.Original, null));
                sqlDelete3.Parameters.Add(new SqlParameter("@Original_shipAgent", System.Data.SqlDbType.NVarChar, 10, System.Data.ParameterDirection.Input, false, 0, 0, "shipAgent", System.Data.DataRowVersion.Original, null));
                sqlDelete3.Parameters.Add(new SqlParameter("@Original_submiton", System.Data.SqlDbType.DateTime, 8, System.Data.ParameterDirection.Input, false, 0, 0, "submiton", System.Data.DataRowVersion.Original, null));
                // adUnstuffitem
                SqlCommand sqlInsert4 = new SqlCommand();
                SqlCommand sqlUpdate5 = new SqlCommand();
                SqlCommand sqlDelete6 = new SqlCommand();
                adContUnstuffItm.DeleteCommand = sqlDelete6;
                adContUnstuffItm.InsertCommand = sqlInsert4;
                adContUnstuffItm.UpdateCommand = sqlUpdate5;

                // Maps "Table" to the DataSet table unstuffitem with twelve identically named
                // columns.
                adContUnstuffItm.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
                    new System.Data.Common.DataTableMapping("Table", "unstuffitem", new System.Data.Common.DataColumnMapping[] {                        
                        new System.Data.Common.DataColumnMapping("refno", "refno"), 
                        new System.Data.Common.DataColumnMapping("scn", "scn"), 
                        new System.Data.Common.DataColumnMapping("containerno", "containerno"),                         
                        new System.Data.Common.DataColumnMapping("size", "size"), 
                        new System.Data.Common.DataColumnMapping("tonnage", "tonnage"),
                        new System.Data.Common.DataColumnMapping("measurement", "measurement"), 
                        new System.Data.Common.DataColumnMapping("packinglistno", "packinglistno"), 
                        new System.Data.Common.DataColumnMapping("nopackage", "nopackage"), 
                        new System.Data.Common.DataColumnMapping("packunit", "packunit"), 
                        new System.Data.Common.DataColumnMapping("cargotype", "cargotype"),
                        new System.Data.Common.DataColumnMapping("Marking", "Marking"),
                        new System.Data.Common.DataColumnMapping("cargoDesc", "cargoDesc")})});
                // This insert writes cargotype before Marking, the mapping's order, unlike the
                // Stuffitem insert; binding is by name either way.
                sqlInsert4.CommandText = "INSERT INTO unstuffitem(refno, scn, containerno, size, tonnage, measurement, packinglistno, nopackage, packunit, cargotype,Marking, cargoDesc) " +
                    "VALUES (@refno, @scn, @containerno, @size, @tonnage, @measurement, @packinglistno, @nopackage, @packunit, @cargotype,@Marking, @cargoDesc)";
                sqlInsert4.Connection = PortSqlMethod.sqlCont.GetConnection;
                sqlInsert4.Parameters.Add(new SqlParameter("@refno", System.Data.SqlDbType.NVarChar, 20, "refno"));
                sqlInsert4.Parameters.Add(new SqlParameter("@scn", System.Data.SqlDbType.NVarChar, 10, "scn"));
                sqlInsert4.Parameters.Add(new SqlParameter("@containerno", System.Data.SqlDbType.NVarChar, 17, "containerno"));
                sqlInsert4.Parameters.Add(new SqlParameter("@size", System.Data.SqlDbType.Int, 4, "size"));
                sqlInsert4.Parameters.Add(new SqlParameter("@tonnage", System.Data.SqlDbType.Float, 8, "tonnage"));
                sqlInsert4.Parameters.Add(new SqlParameter("@measurement", System.Data.SqlDbType.Float, 8, "measurement"));
                // packinglistno allows 15 characters, the same width as iedno in Stuffitem.
                sqlInsert4.Parameters.Add(new SqlParameter("@packinglistno", System.Data.SqlDbType.NVarChar, 15, "packinglistno"));
                sqlInsert4.Parameters.Add(new SqlParameter("@nopackage", System.Data.SqlDbType.Int, 4, "nopackage"));
                sqlInsert4.Parameters.Add(new SqlParameter("@packunit", System.Data.SqlDbType.NVarChar, 3, "packunit"));            
                sqlInsert4.Parameters.Add(new SqlParameter("@cargotype", System.Data.SqlDbType.NVarChar, 10, "cargotype"));
                sqlInsert4.Parameters.Add(new SqlParameter("@Marking", System.Data.SqlDbType.NVarChar, 100, "Marking"));
                sqlInsert4.Parameters.Add(new SqlParameter("@cargoDesc", System.Data.SqlDbType.NVarChar, 50, "cargoDesc"));
                
                // Take an item loaded with size 20 and edited to 40. It runs SET size = 40 with
                // size = 20 among the WHERE clauses, and succeeds if the stored size is still 20.
                // An item loaded with a null size compares size against a null parameter, which is
                // never true, so nothing matches. containerno, by contrast, matches when both the
                // original and the stored value are null.
                sqlUpdate5.CommandText =
                    @"UPDATE unstuffitem SET refno = @refno, scn = @scn, containerno = @containerno, size = @size, 
                        tonnage = @tonnage, measurement = @measurement, packinglistno = @packinglistno, 
                        nopackage = @nopackage, packunit = @packunit, cargotype = @cargotype, Marking=@Marking, cargoDesc = @cargoDesc WHERE (refno = @Original_refno) 
                                            AND (cargoDesc = @Original_cargoDesc OR @Original_cargoDesc IS NULL AND cargoDesc IS NULL) 
                                            AND (cargotype = @Original_cargotype OR @Original_cargotype IS NULL AND cargotype IS NULL) 
                                            AND (containerno = @Original_containerno OR @Original_containerno IS NULL AND containerno IS NULL)  
                                            AND (measurement = @Original_measurement OR @Original_measurement IS NULL AND measurement IS NULL) 
                                            AND (nopackage = @Original_nopackage OR @Original_nopackage IS NULL AND nopackage IS NULL) 
                                            AND (packinglistno = @Original_packinglistno OR @Original_packinglistno IS NULL AND packinglistno IS NULL) 
                                            AND (packunit = @Original_packunit OR @Original_packunit IS NULL AND packunit IS NULL) AND (scn = @Original_scn) 
                                            AND (size = @Original_size) 
                                            AND (tonnage = @Original_tonnage OR @Original_tonnage IS NULL AND tonnage IS NULL) 
                                            AND (Marking = @Original_Marking OR @Original_Marking IS NULL AND Marking IS NULL)";

                sqlUpdate5.Connection = PortSqlMethod.sqlCont.GetConnection;
                sqlUpdate5.Parameters.Add(new SqlParameter("@refno", System.Data.SqlDbType.NVarChar, 20, "refno"));
                sqlUpdate5.Parameters.Add(new SqlParameter("@scn", System.Data.SqlDbType.NVarChar, 10, "scn"));
                sqlUpdate5.Parameters.Add(new SqlParameter("@containerno", System.Data.SqlDbType.NVarChar, 17, "containerno"));
                sqlUpdate5.Parameters.Add(new SqlParameter("@size", System.Data.SqlDbType.Int, 4, "size"));
                sqlUpdate5.Parameters.Add(new SqlParameter("@tonnage", System.Data.SqlDbType.Float, 8, "tonnage"));
                sqlUpdate5.Parameters.Add(new SqlParameter("@measurement", System.Data.SqlDbType.Float, 8, "measurement"));
                sqlUpdate5.Parameters.Add(new SqlParameter("@packinglistno", System.Data.SqlDbType.NVarChar, 15, "packinglistno"));
                sqlUpdate5.Parameters.Add(new SqlParameter("@nopackage", System.Data.SqlDbType.Int, 4, "nopackage"));
                sqlUpdate5.Parameters.Add(new SqlParameter("@packunit", System.Data.SqlDbType.NVarChar, 3, "packunit"));
                sqlUpdate5.Parameters.Add(new SqlParameter("@cargotype", System.Data.SqlDbType.NVarChar, 10, "cargotype"));
                sqlUpdate5.Parameters.Add(new SqlParameter("@Marking", System.Data.SqlDbType.NVarChar, 100, "Marking"));    
                sqlUpdate5.Parameters.Add(new SqlParameter("@cargoDesc", System.Data.SqlDbType.NVarChar, 50, "cargoDesc"));
                // Twelve Original parameters again; @Original_size reads the loaded size, which
                // the bare equality above needs to be non-null.
                sqlUpdate5.Parameters.Add(new SqlParameter("@Original_refno", System.Data.SqlDbType.NVarChar, 20, System.Data.ParameterDirection.Input, false, 0, 0, "refno", System.Data.DataRowVersion.Original, null));                
                sqlUpdate5.Parameters.Add(new SqlParameter("@Original_cargoDesc", System.Data.SqlDbType.NVarChar, 50, System.Data.ParameterDirection.Input, false, 0, 0, "cargoDesc", System.Data.DataRowVersion.Original, null));
                sqlUpdate5.Parameters.Add(new SqlParameter("@Original_cargotype", System.Data.SqlDbType.NVarChar, 10, System.Data.ParameterDirection.Input, false, 0, 0, "cargotype", System.Data.DataRowVersion.Original, null));
                sqlUpdate5.Parameters.Add(new SqlParameter("@Original_Marking", System.Data.SqlDbType.NVarChar, 100, System.Data.ParameterDirection.Input, false, 0, 0, "Marking", System.Data.DataRowVersion.Original, null));
                sqlUpdate5.Parameters.Add(new SqlParameter("@Original_containerno", System.Data.SqlDbType.NVarChar, 17, System.Data.ParameterDirection.Input, false, 0, 0, "containerno", System.Data.DataRowVersion.Original, null));            
                sqlUpdate5.Parameters.Add(new SqlParameter("@Original_measurement", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, 0, 0, "measurement", System.Data.DataRowVersion.Original, null));
                sqlUpdate5.Parameters.Add(new SqlParameter("@Original_nopackage", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, 0, 0, "nopackage", System.Data.DataRowVersion.Original, null));
                sqlUpdate5.Parameters.Add(new SqlParameter("@Original_packinglistno", System.Data.SqlDbType.NVarChar, 15, System.Data.ParameterDirection.Input, false, 0, 0, "packinglistno", System.Data.DataRowVersion.Original, null));
                sqlUpdate5.Parameters.Add(new SqlParameter("@Original_packunit", System.Data.SqlDbType.NVarChar, 3, System.Data.ParameterDirection.Input, false, 0, 0, "packunit", System.Data.DataRowVersion.Original, null));
                sqlUpdate5.Parameters.Add(new SqlParameter("@Original_scn", System.Data.SqlDbType.NVarChar, 10, System.Data.ParameterDirection.Input, false, 0, 0, "scn", System.Data.DataRowVersion.Original, null));
                sqlUpdate5.Parameters.Add(new SqlParameter("@Original_size", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, 0, 0, "size", System.Data.DataRowVersion.Original, null));
                sqlUpdate5.Parameters.Add(new SqlParameter("@Original_tonnage", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, 0, 0, "tonnage", System.Data.DataRowVersion.Original, null));
                
                // The delete reuses the update's twelve-clause match, including the bare size
                // equality.
                sqlDelete6.CommandText =
                    @"DELETE FROM unstuffitem 
                                            WHERE (refno = @Original_refno) 
                                            AND (cargoDesc = @Original_cargoDesc OR @Original_cargoDesc IS NULL AND cargoDesc IS NULL) 
                                            AND (cargotype = @Original_cargotype OR @Original_cargotype IS NULL AND cargotype IS NULL) 
                                            AND (containerno = @Original_containerno OR @Original_containerno IS NULL AND containerno IS NULL)  
                                            AND (measurement = @Original_measurement OR @Original_measurement IS NULL AND measurement IS NULL) 
                                            AND (nopackage = @Original_nopackage OR @Original_nopackage IS NULL AND nopackage IS NULL) 
                                            AND (packinglistno = @Original_packinglistno OR @Original_packinglistno IS NULL AND packinglistno IS NULL) 
                                            AND (packunit = @Original_packunit OR @Original_packunit IS NULL AND packunit IS NULL) AND (scn = @Original_scn) 
                                            AND (size = @Original_size) 
                                            AND (tonnage = @Original_tonnage OR @Original_tonnage IS NULL AND tonnage IS NULL) 
                                            AND (Marking = @Original_Marking OR @Original_Marking IS NULL AND Marking IS NULL)";
                sqlDelete6.Connection = PortSqlMethod.sqlCont.GetConnection;
                sqlDelete6.Parameters.Add(new SqlParameter("@Original_refno", System.Data.SqlDbType.NVarChar, 20, System.Data.ParameterDirection.Input, false, 0, 0, "refno", System.Data.DataRowVersion.Original, null));
                sqlDelete6.Parameters.Add(new SqlParameter("@Original_cargoDesc", System.Data.SqlDbType.NVarChar, 50, System.Data.ParameterDirection.Input, false, 0, 0, "cargoDesc", System.Data.DataRowVersion.Original, null));
                sqlDelete6.Parameters.Add(new SqlParameter("@Original_cargotype", System.Data.SqlDbType.NVarChar, 10, System.Data.ParameterDirection.Input, false, 0, 0, "cargotype", System.Data.DataRowVersion.Original, null));
                sqlDelete6.Parameters.Add(new SqlParameter("@Original_Marking", System.Data.SqlDbType.NVarChar, 100, System.Data.ParameterDirection.Input, false, 0, 0, "Marking", System.Data.DataRowVersion.Original, null));
                sqlDelete6.Parameters.Add(new SqlParameter("@Original_containerno", System.Data.SqlDbType.NVarChar, 17, System.Data.ParameterDirection.Input, false, 0, 0, "containerno", System.Data.DataRowVersion.Original, null));
                sqlDelete6.Parameters.Add(new SqlParameter("@Original_measurement", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, 0, 0, "measurement", System.Data.DataRowVersion.Original, null));
                sqlDelete6.Parameters.Add(new SqlParameter("@Original_nopackage", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, 0, 0, "nopackage", System.Data.DataRowVersion.Original, null));
                sqlDelete6.Parameters.Add(new SqlParameter("@Original_packinglistno", System.Data.SqlDbType.NVarChar, 15, System.Data.ParameterDirection.Input, false, 0, 0, "packinglistno", System.Data.DataRowVersion.Original, null));
                sqlDelete6.Parameters.Add(new SqlParameter("@Original_packunit", System.Data.SqlDbType.NVarChar, 3, System.Data.ParameterDirection.Input, false, 0, 0, "packunit", System.Data.DataRowVersion.Original, null));
                sqlDelete6.Parameters.Add(new SqlParameter("@Original_scn", System.Data.SqlDbType.NVarChar, 10, System.Data.ParameterDirection.Input, false, 0, 0, "scn", System.Data.DataRowVersion.Original, null));
                sqlDelete6.Parameters.Add(new SqlParameter("@Original_size", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, 0, 0, "size", System.Data.DataRowVersion.Original, null));
                sqlDelete6.Parameters.Add(new SqlParameter("@Original_tonnage", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, 0, 0, "tonnage", System.Data.DataRowVersion.Original, null));
                
            }
            catch (Exception err)
            {
                // Records the error as the other methods do. Both unstuff adapters exist from the
                // start of the try, so either may be incomplete after a failure.
                errMsg = err.Source + "\n" + err.Message;
            }        
        }  
       
        /// <summary>
        /// Builds the header adapter for chgstatushdr (9 columns) and the item adapter for
        /// chgstatusitem (8 columns). This method has no try/catch: an exception propagates to the
        /// caller, and errMsg keeps its previous value. The header is matched by original refno
        /// alone, and each item by original refno plus a null-tolerant original containerno. Other
        /// columns are overwritten without a concurrency check.
        /// </summary>
        public void SetContChgStatusAd()
        {
            // adContChgStatushdr
            adContChgStatusHdr = new SqlDataAdapter();    
            SqlCommand sqlInsert1 = new SqlCommand();
            SqlCommand sqlUpdate2 = new SqlCommand();
            SqlCommand sqlDelete3 = new SqlCommand();
            adContChgStatusHdr.DeleteCommand = sqlDelete3;
            adContChgStatusHdr.InsertCommand = sqlInsert1;
            adContChgStatusHdr.UpdateCommand = sqlUpdate2;

            // Maps "Table" to the DataSet table chgstatushdr; newStatus, oldStatus and jobStatus
            // are columns of this header only.
            adContChgStatusHdr.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
                    new System.Data.Common.DataTableMapping("Table", "chgstatushdr", new System.Data.Common.DataColumnMapping[] {
                        new System.Data.Common.DataColumnMapping("refno", "refno"), 
                        new System.Data.Common.DataColumnMapping("scn", "scn"),                        
                        new System.Data.Common.DataColumnMapping("shipAgent", "shipAgent"),
                        new System.Data.Common.DataColumnMapping("submiton", "submiton"),
                        new System.Data.Common.DataColumnMapping("requiredon", "requiredon"),                        
                        new System.Data.Common.DataColumnMapping("newStatus", "newStatus"),
                        new System.Data.Common.DataColumnMapping("oldStatus", "oldStatus"),
                        new System.Data.Common.DataColumnMapping("completed", "completed"),
                        new System.Data.Common.DataColumnMapping("jobStatus", "jobStatus")})});
                // The insert lists jobStatus before completed, reversing the mapping's order,
                // which by-name binding makes irrelevant.
                sqlInsert1.CommandText = @"INSERT INTO chgstatushdr(refno, scn, shipAgent,submiton, requiredon, newStatus, oldStatus, jobStatus, completed) " +
                    "VALUES (@refno, @scn, @shipAgent,@submiton, @requiredon, @newStatus, @oldStatus, @jobStatus, @completed)";
                sqlInsert1.Connection = PortSqlMethod.sqlCont.GetConnection;
                sqlInsert1.Parameters.Add(new SqlParameter("@refno", System.Data.SqlDbType.NVarChar, 20, "refno"));
                sqlInsert1.Parameters.Add(new SqlParameter("@scn", System.Data.SqlDbType.NVarChar, 10, "scn"));
                sqlInsert1.Parameters.Add(new SqlParameter("@shipAgent", System.Data.SqlDbType.NVarChar, 10, "shipAgent"));
                sqlInsert1.Parameters.Add(new SqlParameter("@submiton", System.Data.SqlDbType.DateTime, 8, "submiton"));
                sqlInsert1.Parameters.Add(new SqlParameter("@requiredon", System.Data.SqlDbType.DateTime, 8, "requiredon"));                
                // newStatus and oldStatus allow 3 characters each, the width of contStatus in
                // chgstatusitem and contstatus in gatepass; jobStatus allows 1, as in gatepass.
                sqlInsert1.Parameters.Add(new SqlParameter("@newStatus", System.Data.SqlDbType.NVarChar, 3, "newStatus"));
                sqlInsert1.Parameters.Add(new SqlParameter("@oldStatus", System.Data.SqlDbType.NVarChar, 3, "oldStatus"));
                sqlInsert1.Parameters.Add(new SqlParameter("@jobStatus", System.Data.SqlDbType.NVarChar, 1, "jobStatus"));
                sqlInsert1.Parameters.Add(new SqlParameter("@completed", System.Data.SqlDbType.Bit, 1, "completed"));
         
                // The header update rewrites all nine columns and finds the row by original refno
                // only; header C1 renamed to C2 runs WHERE refno = C1. Nulls in other columns
                // never block the match, because no other column is compared.
                sqlUpdate2.CommandText =
                    @"UPDATE chgstatushdr SET refno = @refno, scn = @scn, shipAgent = @shipAgent, 
                        requiredon = @requiredon, submiton = @submiton, completed=@completed,  
                        newStatus = @newStatus, oldStatus = @oldStatus, jobStatus = @jobStatus
                        WHERE (refno = @Original_refno)";
                sqlUpdate2.Connection = PortSqlMethod.sqlCont.GetConnection;
                sqlUpdate2.Parameters.Add(new SqlParameter("@refno", System.Data.SqlDbType.NVarChar, 20, "refno"));
                sqlUpdate2.Parameters.Add(new SqlParameter("@scn", System.Data.SqlDbType.NVarChar, 10, "scn"));
                sqlUpdate2.Parameters.Add(new SqlParameter("@shipAgent", System.Data.SqlDbType.NVarChar, 10, "shipAgent"));
                sqlUpdate2.Parameters.Add(new SqlParameter("@requiredon", System.Data.SqlDbType.DateTime, 8, "requiredon"));
                sqlUpdate2.Parameters.Add(new SqlParameter("@submiton", System.Data.SqlDbType.DateTime, 8, "submiton"));
                sqlUpdate2.Parameters.Add(new SqlParameter("@newStatus", System.Data.SqlDbType.NVarChar, 3, "newStatus"));
                sqlUpdate2.Parameters.Add(new SqlParameter("@oldStatus", System.Data.SqlDbType.NVarChar, 3, "oldStatus"));
                sqlUpdate2.Parameters.Add(new SqlParameter("@jobStatus", System.Data.SqlDbType.NVarChar, 1, "jobStatus"));
                sqlUpdate2.Parameters.Add(new SqlParameter("@completed", System.Data.SqlDbType.Bit, 1, "completed"));
                // This is the header update's only Original parameter, and it reads the loaded
                // refno.
                sqlUpdate2.Parameters.Add(new SqlParameter("@Original_refno", System.Data.SqlDbType.NVarChar, 20, System.Data.ParameterDirection.Input, false, 0, 0, "refno", System.Data.DataRowVersion.Original, null));
                
                // The delete removes every chgstatushdr row with the original refno and does not
                // touch chgstatusitem, whose rows are deleted only through the item adapter.
                sqlDelete3.CommandText = @"DELETE FROM chgstatushdr WHERE (refno = @Original_refno)";
                sqlDelete3.Connection = PortSqlMethod.sqlCont.GetConnection;
                sqlDelete3.Parameters.Add(new SqlParameter("@Original_refno", System.Data.SqlDbType.NVarChar, 20, System.Data.ParameterDirection.Input, false, 0, 0, "refno", System.Data.DataRowVersion.Original, null));
              

                // adContChgStatusItm
                adContChgStatusItm = new SqlDataAdapter();
                // The item adapter is created only here, after the header is fully built. If
                // anything above threw, the exception has already left the method, and
                // adContChgStatusItm keeps its earlier value, which is null on a first call.
                SqlCommand sqlInsert4 = new SqlCommand();
                SqlCommand sqlUpdate5 = new SqlCommand();
                SqlCommand sqlDelete6 = new SqlCommand();
                adContChgStatusItm.DeleteCommand = sqlDelete6;
                adContChgStatusItm.InsertCommand = sqlInsert4;
                adContChgStatusItm.UpdateCommand = sqlUpdate5;

                // Maps "Table" to the DataSet table chgstatusitem with eight identically named
                // columns.
                adContChgStatusItm.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
                    new System.Data.Common.DataTableMapping("Table", "chgstatusitem", new System.Data.Common.DataColumnMapping[] {                        
                        new System.Data.Common.DataColumnMapping("refno", "refno"), 
                        new System.Data.Common.DataColumnMapping("scn", "scn"), 
                        new System.Data.Common.DataColumnMapping("containerno", "containerno"), 
                        new System.Data.Common.DataColumnMapping("contStatus", "contStatus"),
                        new System.Data.Common.DataColumnMapping("newcontStatus", "newcontStatus"),
                        new System.Data.Common.DataColumnMapping("cargoDesc", "cargoDesc"), 
                        new System.Data.Common.DataColumnMapping("cargotype", "cargotype"), 
                        new System.Data.Common.DataColumnMapping("importer", "importer")})});
                // Inserts all eight item columns from the row's Current values; refno and scn have
                // to be set on each item row, as nothing here copies them from the header.
                sqlInsert4.CommandText = "INSERT INTO chgstatusitem(refno, scn, containerno, contStatus, newcontStatus, cargoDesc, cargotype, importer) " +
                 "VALUES (@refno, @scn, @containerno, @contStatus, @newcontStatus, @cargoDesc, @cargotype, @importer)";
                sqlInsert4.Connection = PortSqlMethod.sqlCont.GetConnection;
                sqlInsert4.Parameters.Add(new SqlParameter("@refno", System.Data.SqlDbType.NVarChar, 20, "refno"));
                sqlInsert4.Parameters.Add(new SqlParameter("@scn", System.Data.SqlDbType.NVarChar, 10, "scn"));
                sqlInsert4.Parameters.Add(new SqlParameter("@containerno", System.Data.SqlDbType.NVarChar, 17, "containerno"));
                sqlInsert4.Parameters.Add(new SqlParameter("@contStatus", System.Data.SqlDbType.NVarChar, 3, "contStatus"));
                sqlInsert4.Parameters.Add(new SqlParameter("@newcontStatus", System.Data.SqlDbType.NVarChar, 3, "newcontStatus"));
                sqlInsert4.Parameters.Add(new SqlParameter("@cargoDesc", System.Data.SqlDbType.NVarChar, 50, "cargoDesc"));
                // cargotype is sized 4 here but 10 in Stuffitem and unstuffitem, so a longer
                // cargotype reaches chgstatusitem as its first 4 characters.
                sqlInsert4.Parameters.Add(new SqlParameter("@cargotype", System.Data.SqlDbType.NVarChar, 4, "cargotype"));
                sqlInsert4.Parameters.Add(new SqlParameter("@importer", System.Data.SqlDbType.NVarChar, 50, "importer"));
                
                // The item update rewrites all eight columns and matches original refno plus a
                // null-tolerant containerno. With refno C1 holding items A and B, editing B's
                // newcontStatus runs WHERE refno = C1 AND containerno = B and changes only B's
                // stored row.
                sqlUpdate5.CommandText = @"UPDATE chgstatusitem SET refno=@refno, scn=@scn, containerno=@containerno, 
                                        contStatus=@contStatus, newcontStatus=@newcontStatus, 
                                        cargoDesc=@cargoDesc, cargotype=@cargotype, importer=@importer
                                        WHERE (refno = @Original_refno) AND (containerno = @Original_containerno OR @Original_containerno IS NULL AND containerno IS NULL) ";
                sqlUpdate5.Connection = PortSqlMethod.sqlCont.GetConnection;

                sqlUpdate5.Parameters.Add(new SqlParameter("@refno", System.Data.SqlDbType.NVarChar, 20, "refno"));
                sqlUpdate5.Parameters.Add(new SqlParameter("@scn", System.Data.SqlDbType.NVarChar, 10, "scn"));
                sqlUpdate5.Parameters.Add(new SqlParameter("@containerno", System.Data.SqlDbType.NVarChar, 17, "containerno"));
                sqlUpdate5.Parameters.Add(new SqlParameter("@contStatus", System.Data.SqlDbType.NVarChar, 3, "contStatus"));
                sqlUpdate5.Parameters.Add(new SqlParameter("@newcontStatus", System.Data.SqlDbType.NVarChar, 3, "newcontStatus"));
                sqlUpdate5.Parameters.Add(new SqlParameter("@cargoDesc", System.Data.SqlDbType.NVarChar, 50, "cargoDesc"));
                sqlUpdate5.Parameters.Add(new SqlParameter("@cargotype", System.Data.SqlDbType.NVarChar, 4, "cargotype"));
                sqlUpdate5.Parameters.Add(new SqlParameter("@importer", System.Data.SqlDbType.NVarChar, 50, "importer"));
 

                // These are the two Original parameters the WHERE clause uses. The six other
                // columns have none, so they are not checked against concurrent edits.
                sqlUpdate5.Parameters.Add(new SqlParameter("@Original_refno", System.Data.SqlDbType.NVarChar, 20, System.Data.ParameterDirection.Input, false, 0, 0, "refno", System.Data.DataRowVersion.Original, null));
                sqlUpdate5.Parameters.Add(new SqlParameter("@Original_containerno", System.Data.SqlDbType.NVarChar, 17, System.Data.ParameterDirection.Input, false, 0, 0, "containerno", System.Data.DataRowVersion.Original, null));
 
                // T-SQL accepts DELETE without FROM, so this means the same as DELETE FROM
                // chgstatusitem. Deleting item C1/A removes the stored row C1/A. Deleting a C1
                // item whose original containerno is null removes every C1 item with a null
                // containerno.
                sqlDelete6.CommandText = @"DELETE chgstatusitem WHERE refno=@Original_refno AND (containerno = @Original_containerno OR @Original_containerno IS NULL AND containerno IS NULL) ";
                sqlDelete6.Connection = PortSqlMethod.sqlCont.GetConnection;
                // Original refno and containerno are the only columns of the row that take part
                // in the match.
                sqlDelete6.Parameters.Add(new SqlParameter("@Original_refno", System.Data.SqlDbType.NVarChar, 20, System.Data.ParameterDirection.Input, false, 0, 0, "refno", System.Data.DataRowVersion.Original, null));
                sqlDelete6.Parameters.Add(new SqlParameter("@Original_containerno", System.Data.SqlDbType.NVarChar, 17, System.Data.ParameterDirection.Input, false, 0, 0, "containerno", System.Data.DataRowVersion.Original, null));
 
        }
        

    }
}
