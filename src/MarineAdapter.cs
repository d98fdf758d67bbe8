/*
 * Builds SqlDataAdapter objects whose insert, update and delete commands write changed DataSet
 * rows back to three marine tables: shipShift, pilotschedule and shipbook. Each of the three
 * table-specific Set methods creates a new adapter in its public field. It maps the default source
 * table name "Table" to a DataTable of the same name as the database table, with same-named
 * columns, and points every command at PortSqlMethod.sqlMarine.GetConnection. The fields stay null
 * until their Set method runs, so that method must be called before Update is used on the field.
 * No select command is assigned anywhere in this code, and build failures in those three methods
 * are recorded in errMsg rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;


namespace ra.port.eGatewayLib 
{
    /// <summary>
    /// Holds one adapter per marine table plus a general-purpose one, with errMsg as the only error
    /// channel for the setup methods.
    /// </summary>
    public class MarineAdapter
    {
        /// <summary>
        /// Created bare by SetGeneralAd, with no commands or mappings, so any use needs its
        /// commands supplied elsewhere first.
        /// </summary>
        public SqlDataAdapter adGeneral;
        public SqlDataAdapter adMarineShipShift;
        public SqlDataAdapter adMarinePilotSchedule;
        public SqlDataAdapter adMarineShipbook;
        /// <summary>
        /// Set to the exception's Source and Message, joined by a newline, when a Set method fails.
        /// Nothing here clears it, so text from an earlier failure stays after a later successful
        /// call.
        /// </summary>
        public string errMsg = "";



        /// <summary>
        /// Builds nothing, so every adapter field starts as null until its Set method is called.
        /// </summary>
        public MarineAdapter()
        {
        }

        /// <summary>
        /// Replaces any earlier adapter in adGeneral with a new empty one; unlike the other Set
        /// methods it has no try block.
        /// </summary>
        public void SetGeneralAd()
        {
            this.adGeneral = new SqlDataAdapter();
        }

        /// <summary>
        /// Configures adMarineShipShift so that Update on a DataSet holding a shipShift table
        /// writes its rows, identifying each row only by refno.
        /// </summary>
        public void SetMarineShipShiftAd()
        {
            try
            {
                // The field is assigned before the commands are built, so if a later step throws,
                // the field holds an adapter with only the commands set up before the failure.
                this.adMarineShipShift = new SqlDataAdapter();
                SqlCommand sqlCommand = new SqlCommand();
                SqlCommand sqlCommand2 = new SqlCommand();
                SqlCommand sqlCommand3 = new SqlCommand();
                // The three SqlCommand objects are attached to the adapter first and filled in
                // below; the adapter holds references, so later changes to CommandText and
                // Parameters still reach it.
                this.adMarineShipShift.DeleteCommand = sqlCommand3;
                this.adMarineShipShift.InsertCommand = sqlCommand;
                this.adMarineShipShift.UpdateCommand = sqlCommand2;
                // With this mapping, Update(dataSet) with no table name uses the "Table" entry and
                // so reads the DataSet's "shipShift" table, matching columns by the identical
                // names listed.
                this.adMarineShipShift.TableMappings.AddRange(new DataTableMapping[]
		        {
			        new DataTableMapping("Table", "shipShift", new DataColumnMapping[]
			        {
				        new DataColumnMapping("refno", "refno"),
				        new DataColumnMapping("scn", "scn"),
				        new DataColumnMapping("vsl_id", "vsl_id"),
				        new DataColumnMapping("vsl_name", "vsl_name"),
				        new DataColumnMapping("dateShift", "dateShift"),
				        new DataColumnMapping("dateRequire", "dateRequire"),
				        new DataColumnMapping("oldberth", "oldberth"),
				        new DataColumnMapping("newberth", "newberth"),
				        new DataColumnMapping("oldStartMark", "oldStartMark"),
				        new DataColumnMapping("oldEndMark", "oldEndMark"),
				        new DataColumnMapping("newStartMark", "newStartMark"),
				        new DataColumnMapping("newEndMark", "newEndMark"),
				        new DataColumnMapping("requestby", "requestby"),
				        new DataColumnMapping("Remark", "Remark"),
				        new DataColumnMapping("MetreAhead", "MetreAhead"),
				        new DataColumnMapping("MetreAstern", "MetreAstern"),
				        new DataColumnMapping("completed", "completed"),
				        new DataColumnMapping("cancel", "cancel"),
				        new DataColumnMapping("pilotcode", "pilotcode"),
				        new DataColumnMapping("pilotbooktime", "pilotbooktime"),
				        new DataColumnMapping("embark", "embark"),
				        new DataColumnMapping("disembark", "disembark")
			        })
		        });
                // Writes all twenty-two mapped columns. Each row with state Added runs this once,
                // with values taken from the row's current version.
                sqlCommand.CommandText = "INSERT INTO shipShift(refno, scn, vsl_id, vsl_name, dateShift, dateRequire, oldberth, newberth, oldStartMark, oldEndMark, newStartMark, newEndMark, requestby, Remark, MetreAhead, MetreAstern, completed, cancel, pilotcode, pilotbooktime, embark, disembark) VALUES (@refno, @scn, @vsl_id, @vsl_name, @dateShift, @dateRequire, @oldberth, @newberth, @oldStartMark, @oldEndMark, @newStartMark, @newEndMark, @requestby, @Remark, @MetreAhead, @MetreAstern, @completed, @cancel, @pilotcode, @pilotbooktime, @embark, @disembark)";
                // Each of the three commands is given the connection from the same property, read
                // separately for each one.
                sqlCommand.Connection = PortSqlMethod.sqlMarine.GetConnection ;
                // The four-argument SqlParameter binds the value to the row column named last. The
                // default row version is Current, so edited values are sent.
                sqlCommand.Parameters.Add(new SqlParameter("@refno", SqlDbType.NVarChar, 20, "refno"));
                sqlCommand.Parameters.Add(new SqlParameter("@scn", SqlDbType.NVarChar, 10, "scn"));
                sqlCommand.Parameters.Add(new SqlParameter("@vsl_id", SqlDbType.NVarChar, 10, "vsl_id"));
                sqlCommand.Parameters.Add(new SqlParameter("@vsl_name", SqlDbType.NVarChar, 50, "vsl_name"));
                sqlCommand.Parameters.Add(new SqlParameter("@dateShift", SqlDbType.DateTime, 8, "dateShift"));
                sqlCommand.Parameters.Add(new SqlParameter("@dateRequire", SqlDbType.DateTime, 8, "dateRequire"));
                sqlCommand.Parameters.Add(new SqlParameter("@oldberth", SqlDbType.NVarChar, 10, "oldberth"));
                sqlCommand.Parameters.Add(new SqlParameter("@newberth", SqlDbType.NVarChar, 10, "newberth"));
                sqlCommand.Parameters.Add(new SqlParameter("@oldStartMark", SqlDbType.Int, 4, "oldStartMark"));
                sqlCommand.Parameters.Add(new SqlParameter("@oldEndMark", SqlDbType.Int, 4, "oldEndMark"));
                sqlCommand.Parameters.Add(new SqlParameter("@newStartMark", SqlDbType.Int, 4, "newStartMark"));
                sqlCommand.Parameters.Add(new SqlParameter("@newEndMark", SqlDbType.Int, 4, "newEndMark"));
                // The declared size of 1 limits requestby to a single character, unlike the other
                // text columns here.
                sqlCommand.Parameters.Add(new SqlParameter("@requestby", SqlDbType.NVarChar, 1, "requestby"));
                sqlCommand.Parameters.Add(new SqlParameter("@Remark", SqlDbType.NVarChar, 100, "Remark"));
                sqlCommand.Parameters.Add(new SqlParameter("@MetreAhead", SqlDbType.Int, 4, "MetreAhead"));
                sqlCommand.Parameters.Add(new SqlParameter("@MetreAstern", SqlDbType.Int, 4, "MetreAstern"));
                // Bit parameters carry the boolean completed and cancel columns.
                sqlCommand.Parameters.Add(new SqlParameter("@completed", SqlDbType.Bit, 1, "completed"));
                sqlCommand.Parameters.Add(new SqlParameter("@cancel", SqlDbType.Bit, 1, "cancel"));
                sqlCommand.Parameters.Add(new SqlParameter("@pilotcode", SqlDbType.NVarChar, 10, "pilotcode"));
                sqlCommand.Parameters.Add(new SqlParameter("@pilotbooktime", SqlDbType.DateTime, 8, "pilotbooktime"));
                sqlCommand.Parameters.Add(new SqlParameter("@embark", SqlDbType.DateTime, 8, "embark"));
                sqlCommand.Parameters.Add(new SqlParameter("@disembark", SqlDbType.DateTime, 8, "disembark"));


                // Overwrites every column, including refno itself, on the row whose stored refno
                // equals the row's original refno. No other column is compared, so changes made by
                // others to the same row are overwritten. No SELECT follows, so the DataRow keeps
                // the values it sent.
                sqlCommand2.CommandText = "UPDATE shipShift SET refno = @refno, scn = @scn, vsl_id = @vsl_id, vsl_name = @vsl_name, dateShift = @dateShift, dateRequire = @dateRequire, oldberth = @oldberth, newberth = @newberth, oldStartMark = @oldStartMark, oldEndMark = @oldEndMark, newStartMark = @newStartMark, newEndMark = @newEndMark, requestby = @requestby, Remark = @Remark, MetreAhead = @MetreAhead, MetreAstern = @MetreAstern, completed = @completed, cancel = @cancel, pilotcode = @pilotcode, pilotbooktime = @pilotbooktime, embark = @embark, disembark = @disembark WHERE (refno = @Original_refno)";
                sqlCommand2.Connection =PortSqlMethod.sqlMarine.GetConnection;
                sqlCommand2.Parameters.Add(new SqlParameter("@refno", SqlDbType.NVarChar, 20, "refno"));
                sqlCommand2.Parameters.Add(new SqlParameter("@scn", SqlDbType.NVarChar, 10, "scn"));
                sqlCommand2.Parameters.Add(new SqlParameter("@vsl_id", SqlDbType.NVarChar, 10, "vsl_id"));
                sqlCommand2.Parameters.Add(new SqlParameter("@vsl_name", SqlDbType.NVarChar, 50, "vsl_name"));
                sqlCommand2.Parameters.Add(new SqlParameter("@dateShift", SqlDbType.DateTime, 8, "dateShift"));
                sqlCommand2.Parameters.Add(new SqlParameter("@dateRequire", SqlDbType.DateTime, 8, "dateRequire"));
                sqlCommand2.Parameters.Add(new SqlParameter("@oldberth", SqlDbType.NVarChar, 10, "oldberth"));
                sqlCommand2.Parameters.Add(new SqlParameter("@newberth", SqlDbType.NVarChar, 10, "newberth"));
                sqlCommand2.Parameters.Add(new SqlParameter("@oldStartMark", SqlDbType.Int, 4, "oldStartMark"));
                sqlCommand2.Parameters.Add(new SqlParameter("@oldEndMark", SqlDbType.Int, 4, "oldEndMark"));
                sqlCommand2.Parameters.Add(new SqlParameter("@newStartMark", SqlDbType.Int, 4, "newStartMark"));
                sqlCommand2.Parameters.Add(new SqlParameter("@newEndMark", SqlDbType.Int, 4, "newEndMark"));
                sqlCommand2.Parameters.Add(new SqlParameter("@requestby", SqlDbType.NVarChar, 1, "requestby"));
                sqlCommand2.Parameters.Add(new SqlParameter("@Remark", SqlDbType.NVarChar, 100, "Remark"));
                sqlCommand2.Parameters.Add(new SqlParameter("@MetreAhead", SqlDbType.Int, 4, "MetreAhead"));
                sqlCommand2.Parameters.Add(new SqlParameter("@MetreAstern", SqlDbType.Int, 4, "MetreAstern"));
                sqlCommand2.Parameters.Add(new SqlParameter("@completed", SqlDbType.Bit, 1, "completed"));
                sqlCommand2.Parameters.Add(new SqlParameter("@cancel", SqlDbType.Bit, 1, "cancel"));
                sqlCommand2.Parameters.Add(new SqlParameter("@pilotcode", SqlDbType.NVarChar, 10, "pilotcode"));
                sqlCommand2.Parameters.Add(new SqlParameter("@pilotbooktime", SqlDbType.DateTime, 8, "pilotbooktime"));
                sqlCommand2.Parameters.Add(new SqlParameter("@embark", SqlDbType.DateTime, 8, "embark"));
                sqlCommand2.Parameters.Add(new SqlParameter("@disembark", SqlDbType.DateTime, 8, "disembark"));
                // Reads refno from the Original row version. If a row's refno is edited from "A1"
                // to "A2", the statement sets refno = "A2" WHERE refno = "A1", which still finds
                // the stored row.
                sqlCommand2.Parameters.Add(new SqlParameter("@Original_refno", SqlDbType.NVarChar, 20, ParameterDirection.Input, false, 0, 0, "refno", DataRowVersion.Original, null));
                // Deleted rows only have an Original version, so the key is taken from it; the
                // delete matches on refno alone.
                sqlCommand3.CommandText = "DELETE FROM shipShift WHERE (refno = @Original_refno)";
                sqlCommand3.Connection = PortSqlMethod.sqlMarine.GetConnection;
                sqlCommand3.Parameters.Add(new SqlParameter("@Original_refno", SqlDbType.NVarChar, 20, ParameterDirection.Input, false, 0, 0, "refno", DataRowVersion.Original, null));
            }
            catch (Exception ex)
            {
                // Only Source and Message are kept; the exception is not rethrown, so the caller
                // learns of failure only through errMsg.
                errMsg = ex.Source + "\n" + ex.Message;
            }

        }

        /// <summary>
        /// Configures adMarinePilotSchedule for the pilotschedule table. That table has no single
        /// key column here, so rows are matched on five columns together: pilotcode, scn,
        /// starttime, endtime and moveType.
        /// </summary>
        public void SetMarinePilotScheduleAd()
        {
            try
            {
                this.adMarinePilotSchedule = new SqlDataAdapter();
                SqlCommand sqlCommand = new SqlCommand();
                SqlCommand sqlCommand2 = new SqlCommand();
                SqlCommand sqlCommand3 = new SqlCommand();
                this.adMarinePilotSchedule.DeleteCommand = sqlCommand3;
                this.adMarinePilotSchedule.InsertCommand = sqlCommand;
                this.adMarinePilotSchedule.UpdateCommand = sqlCommand2;
                // Maps "Table" to the DataSet table "pilotschedule". Description is mapped but is
                // not part of the matching key used below.
                this.adMarinePilotSchedule.TableMappings.AddRange(new DataTableMapping[]
		        {
			        new DataTableMapping("Table", "pilotschedule", new DataColumnMapping[]
			        {
				        new DataColumnMapping("pilotcode", "pilotcode"),
				        new DataColumnMapping("scn", "scn"),
				        new DataColumnMapping("starttime", "starttime"),
				        new DataColumnMapping("endtime", "endtime"),
				        new DataColumnMapping("moveType", "moveType"),
				        new DataColumnMapping("Description", "Description")
			        })
		        });
                // Statements are batched after the INSERT, so the row the trailing SELECT returns
                // (the one just inserted, by the five columns that identify it) is read back into
                // the inserted row by the adapter.
                sqlCommand.CommandText = "INSERT INTO pilotschedule(pilotcode, scn, starttime, endtime, moveType, Description) VALUES (@pilotcode, @scn, @starttime, @endtime, @moveType, @Description); SELECT pilotcode, scn, starttime, endtime, moveType, Description FROM pilotschedule WHERE (scn=@scn) AND (moveType=@moveType) AND (starttime=@starttime) AND (endtime=@endtime) AND pilotcode=@pilotcode";
                sqlCommand.Connection = PortSqlMethod.sqlMarine.GetConnection;
                sqlCommand.Parameters.Add(new SqlParameter("@pilotcode", SqlDbType.NVarChar, 10, "pilotcode"));
                sqlCommand.Parameters.Add(new SqlParameter("@scn", SqlDbType.NVarChar, 10, "scn"));
                sqlCommand.Parameters.Add(new SqlParameter("@starttime", SqlDbType.DateTime, 8, "starttime"));
                sqlCommand.Parameters.Add(new SqlParameter("@endtime", SqlDbType.DateTime, 8, "endtime"));
                // moveType is sent as a one-character non-Unicode VarChar, while the other text
                // columns are NVarChar.
                sqlCommand.Parameters.Add(new SqlParameter("@moveType", SqlDbType.VarChar, 1, "moveType"));
                sqlCommand.Parameters.Add(new SqlParameter("@Description", SqlDbType.NVarChar, 200, "Description"));


                // Sets all six columns on the row whose stored values equal the five original key
                // values. For example, moving a booking's starttime from 08:00 to 09:00 matches on
                // 08:00 and writes 09:00. A row with the same five values elsewhere would be
                // updated as well.
                sqlCommand2.CommandText = "update  pilotschedule set pilotcode=@pilotcode, scn=@scn, starttime= @starttime, endtime=@endtime , moveType=@moveType, Description=@Description where (scn=@Original_scn) AND (moveType=@Original_moveType) AND (starttime=@Original_starttime) AND (endtime=@Original_endtime) AND pilotcode=@Original_pilotcode";
                sqlCommand2.Connection = PortSqlMethod.sqlMarine.GetConnection;
                sqlCommand2.Parameters.Add(new SqlParameter("@pilotcode", SqlDbType.NVarChar, 10, "pilotcode"));
                sqlCommand2.Parameters.Add(new SqlParameter("@scn", SqlDbType.NVarChar, 10, "scn"));
                sqlCommand2.Parameters.Add(new SqlParameter("@starttime", SqlDbType.DateTime, 8, "starttime"));
                sqlCommand2.Parameters.Add(new SqlParameter("@endtime", SqlDbType.DateTime, 8, "endtime"));
                sqlCommand2.Parameters.Add(new SqlParameter("@moveType", SqlDbType.VarChar, 1, "moveType"));
                sqlCommand2.Parameters.Add(new SqlParameter("@Description", SqlDbType.NVarChar, 200, "Description"));
                // Each Original_ parameter reads the value from before the edit, so an updated key
                // column still locates the stored row; there are five of them, one per key column.
                sqlCommand2.Parameters.Add(new SqlParameter("@Original_scn", SqlDbType.NVarChar, 10, ParameterDirection.Input, false, 0, 0, "scn", DataRowVersion.Original, null));
                sqlCommand2.Parameters.Add(new SqlParameter("@Original_pilotcode", SqlDbType.NVarChar, 10, ParameterDirection.Input, false, 0, 0, "pilotcode", DataRowVersion.Original, null));
                sqlCommand2.Parameters.Add(new SqlParameter("@Original_starttime", SqlDbType.DateTime, 8, ParameterDirection.Input, false, 0, 0, "starttime", DataRowVersion.Original, null));
                sqlCommand2.Parameters.Add(new SqlParameter("@Original_endtime", SqlDbType.DateTime, 8, ParameterDirection.Input, false, 0, 0, "endtime", DataRowVersion.Original, null));
                sqlCommand2.Parameters.Add(new SqlParameter("@Original_moveType", SqlDbType.VarChar, 1, ParameterDirection.Input, false, 0, 0, "moveType", DataRowVersion.Original, null));
                // Deletes by the same five original values as the update. Description is not
                // compared, so the delete succeeds even if Description was changed since the row
                // was read.
                sqlCommand3.CommandText = "DELETE FROM pilotschedule WHERE (scn=@Original_scn) AND (moveType=@Original_moveType) AND (starttime=@Original_starttime) AND (endtime=@Original_endtime) AND pilotcode=@Original_pilotcode";
                sqlCommand3.Connection = PortSqlMethod.sqlMarine.GetConnection;
                sqlCommand3.Parameters.Add(new SqlParameter("@Original_scn", SqlDbType.NVarChar, 10, ParameterDirection.Input, false, 0, 0, "scn", DataRowVersion.Original, null));
                sqlCommand3.Parameters.Add(new SqlParameter("@Original_pilotcode", SqlDbType.NVarChar, 10, ParameterDirection.Input, false, 0, 0, "pilotcode", DataRowVersion.Original, null));
                sqlCommand3.Parameters.Add(new SqlParameter("@Original_starttime", SqlDbType.DateTime, 8, ParameterDirection.Input, false, 0, 0, "starttime", DataRowVersion.Original, null));
                sqlCommand3.Parameters.Add(new SqlParameter("@Original_endtime", SqlDbType.DateTime, 8, ParameterDirection.Input, false, 0, 0, "endtime", DataRowVersion.Original, null));
                sqlCommand3.Parameters.Add(new SqlParameter("@Original_moveType", SqlDbType.VarChar, 1, ParameterDirection.Input, false, 0, 0, "moveType", DataRowVersion.Original, null));
            }
            catch (Exception ex)
            {
                // Same handling as the other setup methods: the failure text replaces any earlier
                // errMsg.
                errMsg = ex.Source + "\n" + ex.Message;
            }

        }
        /// <summary>
        /// Configures adMarineShipbook for the shipbook table, where the update and delete commands
        /// compare all three columns against the row's original values. A row changed in the
        /// database since it was read is therefore not matched.
        /// </summary>
        public void SetMarineShipBookAd()
        {
            try
            {
                this.adMarineShipbook = new SqlDataAdapter();
                SqlCommand sqlCommand = new SqlCommand();
                SqlCommand sqlCommand2 = new SqlCommand();
                SqlCommand sqlCommand3 = new SqlCommand();
                this.adMarineShipbook.DeleteCommand = sqlCommand3;
                this.adMarineShipbook.InsertCommand = sqlCommand;
                this.adMarineShipbook.UpdateCommand = sqlCommand2;
                this.adMarineShipbook.TableMappings.AddRange(new DataTableMapping[]
		        {
			        new DataTableMapping("Table", "shipbook", new DataColumnMapping[]
			        {
				        new DataColumnMapping("scn", "scn"),
				        new DataColumnMapping("pilotbookIn", "pilotbookIn"),
				        new DataColumnMapping("pilotbookOut", "pilotbookOut")
			        })
		        });
                // Inserts the three columns; no SELECT follows, so the DataRow keeps exactly the
                // values it sent.
                sqlCommand.CommandText = "INSERT INTO shipbook(scn, pilotbookIn, pilotbookOut) VALUES (@scn, @pilotbookIn, @pilotbookOut)";
                sqlCommand.Connection = PortSqlMethod.sqlMarine.GetConnection;
                // scn is VarChar in this table's parameters, while the other two adapters send scn
                // as NVarChar.
                sqlCommand.Parameters.Add(new SqlParameter("@scn", SqlDbType.VarChar, 10, "scn"));
                sqlCommand.Parameters.Add(new SqlParameter("@pilotbookIn", SqlDbType.DateTime, 8, "pilotbookIn"));
                sqlCommand.Parameters.Add(new SqlParameter("@pilotbookOut", SqlDbType.DateTime, 8, "pilotbookOut"));


                // Each time column is tested as "column = original OR original IS NULL AND column
                // IS NULL". AND binds tighter than OR, so a null original matches a null stored
                // value, which plain = would not. If the row changed meanwhile, nothing is
                // updated, and the adapter reports a concurrency error for that row. The trailing
                // SELECT reads the row back by the new scn and refreshes the DataRow with it.
                sqlCommand2.CommandText = "UPDATE shipbook SET scn = @scn, pilotbookIn = @pilotbookIn, pilotbookOut = @pilotbookOut WHERE (scn = @Original_scn) AND (pilotbookIn = @Original_pilotbookIn OR @Original_pilotbookIn IS NULL AND pilotbookIn IS NULL) AND (pilotbookOut = @Original_pilotbookOut OR @Original_pilotbookOut IS NULL AND pilotbookOut IS NULL); SELECT scn, pilotbookIn, pilotbookOut FROM shipbook WHERE (scn = @scn)";
                sqlCommand2.Connection = PortSqlMethod.sqlMarine.GetConnection;
                sqlCommand2.Parameters.Add(new SqlParameter("@scn", SqlDbType.VarChar, 10, "scn"));
                sqlCommand2.Parameters.Add(new SqlParameter("@pilotbookIn", SqlDbType.DateTime, 8, "pilotbookIn"));
                sqlCommand2.Parameters.Add(new SqlParameter("@pilotbookOut", SqlDbType.DateTime, 8, "pilotbookOut"));
                // Original_scn locates the stored row even when scn itself was edited, while @scn
                // in the trailing SELECT uses the new value.
                sqlCommand2.Parameters.Add(new SqlParameter("@Original_scn", SqlDbType.VarChar, 10, ParameterDirection.Input, false, 0, 0, "scn", DataRowVersion.Original, null));
                sqlCommand2.Parameters.Add(new SqlParameter("@Original_pilotbookIn", SqlDbType.DateTime, 8, ParameterDirection.Input, false, 0, 0, "pilotbookIn", DataRowVersion.Original, null));
                sqlCommand2.Parameters.Add(new SqlParameter("@Original_pilotbookOut", SqlDbType.DateTime, 8, ParameterDirection.Input, false, 0, 0, "pilotbookOut", DataRowVersion.Original, null));
                // Uses the same null-aware comparison as the update, so a row whose pilotbookIn or
                // pilotbookOut was null when read can still be deleted.
                sqlCommand3.CommandText = "DELETE FROM shipbook WHERE (scn = @Original_scn) AND (pilotbookIn = @Original_pilotbookIn OR @Original_pilotbookIn IS NULL AND pilotbookIn IS NULL) AND (pilotbookOut = @Original_pilotbookOut OR @Original_pilotbookOut IS NULL AND pilotbookOut IS NULL)";
                sqlCommand3.Connection = PortSqlMethod.sqlMarine.GetConnection;
                sqlCommand3.Parameters.Add(new SqlParameter("@Original_scn", SqlDbType.VarChar, 10, ParameterDirection.Input, false, 0, 0, "scn", DataRowVersion.Original, null));
                sqlCommand3.Parameters.Add(new SqlParameter("@Original_pilotbookIn", SqlDbType.DateTime, 8, ParameterDirection.Input, false, 0, 0, "pilotbookIn", DataRowVersion.Original, null));
                sqlCommand3.Parameters.Add(new SqlParameter("@Original_pilotbookOut", SqlDbType.DateTime, 8, ParameterDirection.Input, false, 0, 0, "pilotbookOut", DataRowVersion.Original, null));
            }
            catch (Exception ex)
            {
                // Failure text is stored as in the other setup methods; adMarineShipbook may hold
                // a partly built adapter at this point.
                errMsg = ex.Source + "\n" + ex.Message;
            }

        }
    }
}
