/*
 * Runs database work against the gateway connection exposed by PortSqlMethod.sqlEGateway: it
 * deletes one SCN's rows from three master tables, hands out SCN numbers held in ParaSetting,
 * marks incoming rows as status 'A', and builds SqlDataAdapters for the Outgoing, incoming and
 * UserAccess tables. Every public method returns a bool and, on failure, leaves a readable reason
 * in the shared errMsg field, so callers check the result first and read errMsg only after false.
 * The adapter builders only store a configured adapter in adOutgoing, adIncoming or adUserAccess,
 * and each must run before anything pushes DataSet changes through that field. GetNewSCNNo reads
 * and writes ParaSetting through adParaSetting.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace ra.port.eGatewayLib
{
	public partial class eGatewayAdapter
	{
		/// <summary>
		/// Doubles every single quote so the value can sit between quotes in a T-SQL literal, e.g.
		/// O'Neil becomes O''Neil and the server reads it back as O'Neil. A null input returns
		/// null, and C# string concatenation turns that null into nothing, so a null key yields a
		/// comparison against two adjacent quotes.
		/// </summary>
		private static string EscapeSqlLiteral(string value)
		{
			return value == null ? null : value.Replace("'", "''");
		}

		/// <summary>
		/// Deletes every row for the given SCN number from master_scn, then master_scn_cargo1, then
		/// master_scn_partner, stopping at the first statement that reports failure. Deletes
		/// already run are not undone here, so a false result after the first step can leave the
		/// earlier tables emptied for that SCN while the later ones still hold its rows.
		/// </summary>
		public bool RemoveMasterScn(string ScnNo)
		{
			bool blnRes = false;
			try
			{
				string strQuery = "Delete from master_scn where scn_no = '" + EscapeSqlLiteral(ScnNo) + "'";

				// ExecuteNonQuery reports success as a bool rather than throwing, so its own error
				// text is copied into errMsg before the early return.
				if(!PortSqlMethod.sqlEGateway.ExecuteNonQuery(strQuery))
				{
					errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
					return blnRes;
				}
							
				// Runs only after the master_scn delete succeeded; the same key is escaped again
				// for each statement.
				strQuery = "Delete from master_scn_cargo1 where scn_no = '" + EscapeSqlLiteral(ScnNo) + "'";

				if(!PortSqlMethod.sqlEGateway.ExecuteNonQuery(strQuery))
				{
					errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
					return blnRes;
				}

				// Last of the three deletes; a failure here leaves both earlier tables already
				// cleared for this SCN.
				strQuery = "Delete from master_scn_partner where scn_no = '" + EscapeSqlLiteral(ScnNo) + "'";

				if(!PortSqlMethod.sqlEGateway.ExecuteNonQuery(strQuery))
				{
					errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
					return blnRes;
				}
							
				// Reached only when all three deletes reported success.
				blnRes = true;
			}
			catch(Exception ex)
			{
				// Exceptions are flattened into one message: the throwing method's name, the
				// source and the message, one per line.
				errMsg = ex.TargetSite.Name + "\n" + ex.Source + "\n" + ex.Message;
				blnRes = false;
			}

			return blnRes;
		}

		/// <summary>
		/// Hands out an SCN number from the single ParaSetting row: the caller receives the value
		/// currently stored there, and the stored value is advanced to its successor for the next
		/// caller. Returns true only when the successor was computed and the changed row was
		/// written back through adParaSetting. An empty ParaSetting table sets errMsg and returns
		/// false; a failed OpenTable returns false without this method touching errMsg.
		/// </summary>
		public bool GetNewSCNNo(ref string scnNo)
		{
			bool blnRes = false;
			// GetNextSCNNo computes the successor; its result and success flag come back through
			// NextScnNo.
			GetNextSCNNo objNxScn = new GetNextSCNNo();
			DataSet ds = new DataSet();

			try
			{				
				// Called before adParaSetting is passed by reference to OpenTable and later to
				// UpdateTable, so both calls receive the adapter in the state this call leaves it.
				this.SetParaSettingAdapter();				
				string nextScnNo = "";

				string strQuery = "Select * from ParaSetting";				

				if(PortSqlMethod.sqlEGateway.OpenTable("ParaSetting",strQuery,ref ds,ref this.adParaSetting))
				{
					// Only the first row is read and changed; any further rows in ParaSetting are
					// ignored.
					if(ds.Tables["ParaSetting"].Rows.Count > 0)
					{
						// The caller's value is assigned before the successor is computed, so on
						// every later failure path scnNo already holds this stored number even
						// though false is returned.
						scnNo = ds.Tables["ParaSetting"].Rows[0]["ScnNo"].ToString();						
						// On failure the method returns false without setting errMsg here, and the
						// stored number stays unchanged.
						if(!objNxScn.NextScnNo(scnNo, ref nextScnNo))
							return blnRes;

						// Changes only the in-memory DataRow; the database still holds the old
						// number until UpdateTable succeeds.
						ds.Tables["ParaSetting"].Rows[0]["ScnNo"] = nextScnNo;

						// Pushes the modified row back through adParaSetting; if this reports
						// failure, blnRes stays false while scnNo already carries the number that
						// was read.
						if(PortSqlMethod.sqlEGateway.UpdateTable("paraSetting",ref adParaSetting,ref ds))
						{
							blnRes = true;
						}	
					}
					else
						this.errMsg = "Parameter Settting has not been set yet..";
				}
			}
			catch(Exception ex)
			{
				errMsg = ex.TargetSite.Name + "\n" + ex.Source + "\n" + ex.Message;
			}

			return blnRes;
		}


        /// <summary>
        /// Sets status to 'A' on incoming rows matching all three of refNo, roc_no and user_id,
        /// each escaped into a quoted literal. The bool from ExecuteNonQuery becomes the result
        /// directly, with the gateway's error text copied into errMsg when it is false.
        /// </summary>
        public bool UpdateImcomingTbIns(string roc_no, string user_id, string refNo)
        {
            bool blnRes = false;
            try
            {
                string strQuery = "Update incoming set status = 'A' where refNo = '" + EscapeSqlLiteral(refNo) + "' AND roc_no='" + EscapeSqlLiteral(roc_no) + "' AND user_id='" + EscapeSqlLiteral(user_id) + "'";

                blnRes = PortSqlMethod.sqlEGateway.ExecuteNonQuery(strQuery);

                if (!blnRes)
                    errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
            }
            catch (Exception ex)
            {
                // Unlike the other handlers in this class, the message here leaves out the
                // throwing method's name and has only the source and message.
                errMsg = ex.Source + "\n" + ex.Message;
                blnRes = false;
            }
            return blnRes;
        }

		/// <summary>
		/// Builds a fresh SqlDataAdapter for the Outgoing table and stores it in adOutgoing,
		/// replacing any adapter a previous call left there. Insert, update and delete each get a
		/// parameterised command bound to row columns by SourceColumn, so the adapter fills the
		/// parameters from each changed DataRow when it pushes changes. Returns true only if
		/// building everything raised no exception.
		/// </summary>
		public bool SetOutgoingAd()
		{
			bool blnRes = false;

			try
			{
				// A new adapter per call means commands configured by an earlier call are dropped
				// rather than reused.
				this.adOutgoing =new System.Data.SqlClient.SqlDataAdapter();

				//'INSERT' Command
				SqlCommand sqlInsertCommand = new SqlCommand();
				//'UPDATE' Command
				SqlCommand sqlUpdateCommand = new SqlCommand();
				//'DELETE' Command
				SqlCommand sqlDeleteCommand = new SqlCommand();

				// The commands are attached while still empty; their text, connection and
				// parameters are filled in below on the same objects, so the adapter sees the
				// finished commands.
				this.adOutgoing.DeleteCommand = sqlDeleteCommand;
				this.adOutgoing.InsertCommand = sqlInsertCommand;
				this.adOutgoing.UpdateCommand = sqlUpdateCommand;
				// Maps the default source table name "Table" to a DataTable named "Outgoing" with
				// every column kept under its own name, so a fill that gives no table name lands
				// in the "Outgoing" table.
				this.adOutgoing.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {new System.Data.Common.DataTableMapping("Table", "Outgoing", new System.Data.Common.DataColumnMapping[] {
																																																						  new System.Data.Common.DataColumnMapping("own_refNo", "own_refNo"),
																																																						  new System.Data.Common.DataColumnMapping("doc_type", "doc_type"),
																																																						  new System.Data.Common.DataColumnMapping("file_type", "file_type"),
																																																						  new System.Data.Common.DataColumnMapping("to_mailbox", "to_mailbox"),
																																																						  new System.Data.Common.DataColumnMapping("roc_no", "roc_no"),
																																																						  new System.Data.Common.DataColumnMapping("user_id", "user_id"),
																																																						  new System.Data.Common.DataColumnMapping("refNo", "refNo"),
																																																						  new System.Data.Common.DataColumnMapping("snrf", "snrf"),
																																																						  new System.Data.Common.DataColumnMapping("agency_name", "agency_name"),
																																																						  new System.Data.Common.DataColumnMapping("file_name", "file_name"),
																																																						  new System.Data.Common.DataColumnMapping("apply_on", "apply_on"),
																																																						  new System.Data.Common.DataColumnMapping("first_send_on", "first_send_on"),
																																																						  new System.Data.Common.DataColumnMapping("retry_send_on", "retry_send_on"),
																																																						  new System.Data.Common.DataColumnMapping("status_remark", "status_remark"),
																																																						  new System.Data.Common.DataColumnMapping("file_generated", "file_generated"),
																																																						  new System.Data.Common.DataColumnMapping("retry", "retry"),
																																																						  new System.Data.Common.DataColumnMapping("send", "send"),
																																																						  new System.Data.Common.DataColumnMapping("send_err", "send_err"),
																																																						  new System.Data.Common.DataColumnMapping("edi_counter", "edi_counter")})});
				//sqlInsertCommand
				sqlInsertCommand.CommandText = "INSERT INTO Outgoing(own_refNo, doc_type, file_type, to_mailbox, roc_no, user_id, refNo, " + 
					"snrf, agency_name, file_name, apply_on, first_send_on, retry_send_on, status_remark, file_generated, retry, send, send_err, " + 
					"edi_counter) VALUES (@own_refNo, @doc_type, @file_type, @to_mailbox, @roc_no, @user_id, @refNo, @snrf, @agency_name, @file_name, " + 
					"@apply_on, @first_send_on, @retry_send_on, @status_remark, @file_generated, @retry, @send, @send_err, @edi_counter); " + 
					"SELECT own_refNo, doc_type, file_type, to_mailbox, roc_no, user_id, refNo, snrf, agency_name, file_name, apply_on, first_send_on, " + 
					"retry_send_on, status_remark, file_generated, retry, send, send_err, edi_counter FROM Outgoing WHERE (doc_type = @doc_type) AND " + 
					"(file_type = @file_type) AND (own_refNo = @own_refNo) AND (to_mailbox = @to_mailbox)";
				// Each command takes the connection object returned by GetConnection at build
				// time, so a command keeps that object even if the property later returns another.
				sqlInsertCommand.Connection = PortSqlMethod.sqlEGateway.GetConnection;
				// Parameter sizes follow the column widths; for example own_refNo allows 20
				// characters and doc_type 3.
				sqlInsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@own_refNo", System.Data.SqlDbType.NVarChar, 20, "own_refNo"));
				sqlInsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@doc_type", System.Data.SqlDbType.NVarChar, 3, "doc_type"));
				sqlInsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@file_type", System.Data.SqlDbType.NVarChar, 1, "file_type"));
				sqlInsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@to_mailbox", System.Data.SqlDbType.NVarChar, 13, "to_mailbox"));
				sqlInsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@roc_no", System.Data.SqlDbType.NVarChar, 14, "roc_no"));
				sqlInsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@user_id", System.Data.SqlDbType.NVarChar, 14, "user_id"));
				sqlInsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@refNo", System.Data.SqlDbType.NVarChar, 12, "refNo"));
				sqlInsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@snrf", System.Data.SqlDbType.NVarChar, 20, "snrf"));
				sqlInsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@agency_name", System.Data.SqlDbType.NVarChar, 50, "agency_name"));
				sqlInsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@file_name", System.Data.SqlDbType.NVarChar, 50, "file_name"));
				// DateTime, Bit and Int sizes of 8, 1 and 4 are the byte widths of those SQL
				// types.
				sqlInsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@apply_on", System.Data.SqlDbType.DateTime, 8, "apply_on"));
				sqlInsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@first_send_on", System.Data.SqlDbType.DateTime, 8, "first_send_on"));
				sqlInsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@retry_send_on", System.Data.SqlDbType.DateTime, 8, "retry_send_on"));
				// 2147483647 is Int32.MaxValue, used as the size for an unbounded text column.
				sqlInsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@status_remark", System.Data.SqlDbType.VarChar, 2147483647, "status_remark"));
				sqlInsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@file_generated", System.Data.SqlDbType.Bit, 1, "file_generated"));
				sqlInsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@retry", System.Data.SqlDbType.Int, 4, "retry"));
				sqlInsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@send", System.Data.SqlDbType.Bit, 1, "send"));
				sqlInsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@send_err", System.Data.SqlDbType.Bit, 1, "send_err"));
				// After the INSERT, the trailing SELECT fetches the new row by doc_type,
				// file_type, own_refNo and to_mailbox, and the adapter can copy that result back
				// into the DataRow it just inserted.
				sqlInsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@edi_counter", System.Data.SqlDbType.NVarChar, 10, "edi_counter"));
				//sqlUpdateCommand
				sqlUpdateCommand.CommandText = "UPDATE Outgoing SET own_refNo = @own_refNo, doc_type = @doc_type, file_type = @file_type, to_mailbox = @to_mailbox, " + 
					"roc_no = @roc_no, user_id = @user_id, refNo = @refNo, snrf = @snrf, agency_name = @agency_name, file_name = @file_name, " + 
					"apply_on = @apply_on, first_send_on = @first_send_on, retry_send_on = @retry_send_on, status_remark = @status_remark, " + 
					"file_generated = @file_generated, retry = @retry, send = @send, send_err = @send_err, edi_counter = @edi_counter WHERE (doc_type = " + 
					"@doc_type) AND (file_type = @file_type) AND (own_refNo = @own_refNo) AND (to_mailbox = @to_mailbox)";
				// The same parameters, which take each row's current values, feed both SET and
				// WHERE, so the row to update is found by the current values of doc_type,
				// file_type, own_refNo and to_mailbox.
				sqlUpdateCommand.Connection = PortSqlMethod.sqlEGateway.GetConnection;
				sqlUpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@own_refNo", System.Data.SqlDbType.NVarChar, 20, "own_refNo"));
				sqlUpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@doc_type", System.Data.SqlDbType.NVarChar, 3, "doc_type"));
				sqlUpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@file_type", System.Data.SqlDbType.NVarChar, 1, "file_type"));
				sqlUpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@to_mailbox", System.Data.SqlDbType.NVarChar, 13, "to_mailbox"));
				sqlUpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@roc_no", System.Data.SqlDbType.NVarChar, 14, "roc_no"));
				sqlUpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@user_id", System.Data.SqlDbType.NVarChar, 14, "user_id"));
				sqlUpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@refNo", System.Data.SqlDbType.NVarChar, 12, "refNo"));
				sqlUpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@snrf", System.Data.SqlDbType.NVarChar, 20, "snrf"));
				sqlUpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@agency_name", System.Data.SqlDbType.NVarChar, 50, "agency_name"));
				sqlUpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@file_name", System.Data.SqlDbType.NVarChar, 50, "file_name"));
				sqlUpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@apply_on", System.Data.SqlDbType.DateTime, 8, "apply_on"));
				sqlUpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@first_send_on", System.Data.SqlDbType.DateTime, 8, "first_send_on"));
				sqlUpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@retry_send_on", System.Data.SqlDbType.DateTime, 8, "retry_send_on"));
				sqlUpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@status_remark", System.Data.SqlDbType.VarChar, 2147483647, "status_remark"));
				sqlUpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@file_generated", System.Data.SqlDbType.Bit, 1, "file_generated"));
				sqlUpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@retry", System.Data.SqlDbType.Int, 4, "retry"));
				sqlUpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@send", System.Data.SqlDbType.Bit, 1, "send"));
				sqlUpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@send_err", System.Data.SqlDbType.Bit, 1, "send_err"));
				sqlUpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@edi_counter", System.Data.SqlDbType.NVarChar, 10, "edi_counter"));
				//sqlDeleteCommand
				sqlDeleteCommand.CommandText = "DELETE FROM Outgoing WHERE (doc_type = @doc_type) AND (file_type = @file_type) AND " + 
					"(own_refNo = @own_refNo) AND (to_mailbox = @to_mailbox)";
				// The delete needs only the four key columns, so only those four parameters are
				// added.
				sqlDeleteCommand.Connection = PortSqlMethod.sqlEGateway.GetConnection;
				sqlDeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@own_refNo", System.Data.SqlDbType.NVarChar, 20, "own_refNo"));
				sqlDeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@doc_type", System.Data.SqlDbType.NVarChar, 3, "doc_type"));
				sqlDeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@file_type", System.Data.SqlDbType.NVarChar, 1, "file_type"));
				sqlDeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@to_mailbox", System.Data.SqlDbType.NVarChar, 13, "to_mailbox"));

				// Set only after every command is fully configured; any exception before this
				// leaves false and a message in errMsg.
				blnRes = true;
			}
			catch(Exception ex)
			{
				// A failure here can leave adOutgoing holding a partly configured adapter, since
				// the field was assigned before the exception.
				errMsg = ex.TargetSite.Name + "\n" + ex.Source + "\n" + ex.Message;
			}

			return blnRes;
		}

		/// <summary>
		/// Builds a fresh SqlDataAdapter for the incoming table and stores it in adIncoming,
		/// replacing any earlier one. Unlike the Outgoing adapter, every command here finds a row
		/// by own_refNo alone. Returns true only if construction raised no exception.
		/// </summary>
		public bool SetIncomingAd()
		{
			bool blnRes = false;

			try
			{
				this.adIncoming =new System.Data.SqlClient.SqlDataAdapter();

				//'INSERT' Command
				SqlCommand sqlInsertCommand = new SqlCommand();
				//'UPDATE' Command
				SqlCommand sqlUpdateCommand = new SqlCommand();
				//'DELETE' Command
				SqlCommand sqlDeleteCommand = new SqlCommand();
	
				this.adIncoming.InsertCommand = sqlInsertCommand;
				this.adIncoming.UpdateCommand = sqlUpdateCommand;
				this.adIncoming.DeleteCommand = sqlDeleteCommand;
				// Maps the default source table "Table" to a DataTable named "incoming", keeping
				// each of the thirteen column names unchanged.
				this.adIncoming.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
																									new System.Data.Common.DataTableMapping("Table", "incoming", new System.Data.Common.DataColumnMapping[] {
																																																				  new System.Data.Common.DataColumnMapping("own_refNo", "own_refNo"),
																																																				  new System.Data.Common.DataColumnMapping("roc_no", "roc_no"),
																																																				  new System.Data.Common.DataColumnMapping("user_id", "user_id"),
																																																				  new System.Data.Common.DataColumnMapping("from_id", "from_id"),
																																																				  new System.Data.Common.DataColumnMapping("refNo", "refNo"),
																																																				  new System.Data.Common.DataColumnMapping("snrf", "snrf"),
																																																				  new System.Data.Common.DataColumnMapping("agency_name", "agency_name"),
																																																				  new System.Data.Common.DataColumnMapping("apply_on", "apply_on"),
																																																				  new System.Data.Common.DataColumnMapping("recv_on", "recv_on"),
																																																				  new System.Data.Common.DataColumnMapping("file_name", "file_name"),
																																																				  new System.Data.Common.DataColumnMapping("doc_type", "doc_type"),
																																																				  new System.Data.Common.DataColumnMapping("file_type", "file_type"),
																																																				  new System.Data.Common.DataColumnMapping("status", "status")})});
				//'sqlInsertCommand'
				
				sqlInsertCommand.CommandText = "INSERT INTO incoming(own_refNo, roc_no, user_id, from_id, refNo, snrf, agency_name, apply_on, recv_on, " + 
					"file_name, doc_type, file_type, status) VALUES (@own_refNo, @roc_no, @user_id, @from_id, @refNo, @snrf, @agency_name, @apply_on, " + 
					"@recv_on, @file_name, @doc_type, @file_type, @status); SELECT own_refNo, roc_no, user_id, from_id, refNo, snrf, agency_name, " + 
					"apply_on, recv_on, file_name, doc_type, file_type, status FROM incoming WHERE (own_refNo = @own_refNo)";
				
				// After the INSERT, the trailing SELECT fetches the row back by own_refNo, so
				// own_refNo alone has to identify the inserted row.
				sqlInsertCommand.Connection = PortSqlMethod.sqlEGateway.GetConnection;
				sqlInsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@own_refNo", System.Data.SqlDbType.NVarChar, 20, "own_refNo"));
				// roc_no, user_id and from_id are sent as VarChar here, whereas the other text
				// columns use NVarChar; snrf allows 30 characters in this table against 20 in
				// Outgoing.
				sqlInsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@roc_no", System.Data.SqlDbType.VarChar, 14, "roc_no"));
				sqlInsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@user_id", System.Data.SqlDbType.VarChar, 14, "user_id"));
				sqlInsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@from_id", System.Data.SqlDbType.VarChar, 13, "from_id"));
				sqlInsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@refNo", System.Data.SqlDbType.NVarChar, 12, "refNo"));
				sqlInsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@snrf", System.Data.SqlDbType.NVarChar, 30, "snrf"));
				sqlInsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@agency_name", System.Data.SqlDbType.NVarChar, 50, "agency_name"));
				sqlInsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@apply_on", System.Data.SqlDbType.DateTime, 8, "apply_on"));
				sqlInsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@recv_on", System.Data.SqlDbType.DateTime, 8, "recv_on"));
				sqlInsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@file_name", System.Data.SqlDbType.NVarChar, 50, "file_name"));
				sqlInsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@doc_type", System.Data.SqlDbType.NVarChar, 3, "doc_type"));
				sqlInsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@file_type", System.Data.SqlDbType.NVarChar, 1, "file_type"));
				sqlInsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@status", System.Data.SqlDbType.NVarChar, 1, "status"));
				
                //sqlUpdateCommand
				sqlUpdateCommand.CommandText = "UPDATE incoming SET own_refNo = @own_refNo, roc_no = @roc_no, user_id = @user_id, " + 
					"from_id = @from_id, refNo = @refNo, snrf = @snrf, agency_name = @agency_name, apply_on = @apply_on, recv_on = @recv_on, " + 
					"file_name = @file_name, doc_type = @doc_type, file_type = @file_type, status = @status WHERE (own_refNo = @own_refNo)";
				// Because @own_refNo supplies both the SET value and the WHERE match from the
				// row's current value, editing own_refNo in a DataRow makes the update look for
				// the new value, not the one originally loaded.
				sqlUpdateCommand.Connection = PortSqlMethod.sqlEGateway.GetConnection;
				sqlUpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@own_refNo", System.Data.SqlDbType.NVarChar, 20, "own_refNo"));
				sqlUpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@roc_no", System.Data.SqlDbType.VarChar, 14, "roc_no"));
				sqlUpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@user_id", System.Data.SqlDbType.VarChar, 14, "user_id"));
				sqlUpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@from_id", System.Data.SqlDbType.VarChar, 13, "from_id"));
				sqlUpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@refNo", System.Data.SqlDbType.NVarChar, 12, "refNo"));
				sqlUpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@snrf", System.Data.SqlDbType.NVarChar, 30, "snrf"));
				sqlUpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@agency_name", System.Data.SqlDbType.NVarChar, 50, "agency_name"));
				sqlUpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@apply_on", System.Data.SqlDbType.DateTime, 8, "apply_on"));
				sqlUpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@recv_on", System.Data.SqlDbType.DateTime, 8, "recv_on"));
				sqlUpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@file_name", System.Data.SqlDbType.NVarChar, 50, "file_name"));
				sqlUpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@doc_type", System.Data.SqlDbType.NVarChar, 3, "doc_type"));
				sqlUpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@file_type", System.Data.SqlDbType.NVarChar, 1, "file_type"));
				sqlUpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@status", System.Data.SqlDbType.NVarChar, 1, "status"));
				//sqlDeleteCommand
				sqlDeleteCommand.CommandText = "DELETE FROM incoming WHERE (own_refNo = @own_refNo)";
				// Deletion matches on own_refNo only, so every incoming row with that value is
				// removed.
				sqlDeleteCommand.Connection = PortSqlMethod.sqlEGateway.GetConnection;
				sqlDeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@own_refNo", System.Data.SqlDbType.NVarChar, 20, "own_refNo"));

				blnRes = true;


			}
			catch(Exception ex)
			{
				// As with Outgoing, adIncoming has already been replaced when an exception lands
				// here.
				errMsg = ex.TargetSite.Name + "\n" + ex.Source + "\n" + ex.Message;
			}

			return blnRes;
		}
		/// <summary>
		/// Builds a fresh SqlDataAdapter for UserAccess in adUserAccess, keyed by userID. No
		/// TableMappings are added, so table and column names pass through the adapter unchanged.
		/// Each command is attached to the adapter right after its own setup, so an exception
		/// partway through leaves the adapter with only the commands attached before it.
		/// </summary>
		public bool SetUserAccessAd()
		{
			bool blnRes = false;

			try
			{
				this.adUserAccess = new System.Data.SqlClient.SqlDataAdapter();
				//'INSERT' Command
				SqlCommand sqlInsertCommand = new SqlCommand();
				// The connection is set before the command text and parameters here, unlike the
				// other two builders; the order does not matter until the command runs.
				sqlInsertCommand.Connection = PortSqlMethod.sqlEGateway.GetConnection;

				// No SELECT follows this INSERT, so the inserted DataRow is not refreshed from the
				// database after it is written.
				sqlInsertCommand.CommandText = "INSERT INTO UserAccess(userID,name,pwd,expiry,mnu_rights,lb_rights) VALUES (@userID,@name,@pwd,@expiry,@mnu_rights,@lb_rights)";  
					
				sqlInsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@userID", System.Data.SqlDbType.NVarChar, 10, "userID"));
				sqlInsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@name", System.Data.SqlDbType.NVarChar, 35, "name"));
				sqlInsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@pwd", System.Data.SqlDbType.NVarChar, 50, "pwd"));
				sqlInsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@expiry", System.Data.SqlDbType.DateTime, 8, "expiry"));
				// 0x7fffffff equals 2147483647, the same Int32.MaxValue size used above for
				// unbounded text.
				sqlInsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@mnu_rights", System.Data.SqlDbType.NVarChar, 0x7fffffff, "mnu_rights"));
				sqlInsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@lb_rights", System.Data.SqlDbType.NVarChar, 0x7fffffff, "lb_rights"));
				this.adUserAccess.InsertCommand = sqlInsertCommand;
				
				//'UPDATE' Command
				SqlCommand sqlUpdateCommand = new SqlCommand();
				sqlUpdateCommand.Connection = PortSqlMethod.sqlEGateway.GetConnection;
				// userID appears only in the WHERE clause, so this command never changes a user's
				// ID; it rewrites the other five columns of the row matching the current userID.
				sqlUpdateCommand.CommandText = "UPDATE UserAccess SET name=@name,pwd=@pwd,expiry=@expiry,mnu_rights=@mnu_rights,lb_rights=@lb_rights where (userID=@userID)";
					
				sqlUpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@userID", System.Data.SqlDbType.NVarChar, 10, "userID"));	
				sqlUpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@name", System.Data.SqlDbType.NVarChar, 35, "name"));
				sqlUpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@pwd", System.Data.SqlDbType.NVarChar, 50, "pwd"));
				sqlUpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@expiry", System.Data.SqlDbType.DateTime, 8, "expiry"));
				sqlUpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@mnu_rights", System.Data.SqlDbType.NVarChar, 0x7fffffff, "mnu_rights"));
				sqlUpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@lb_rights", System.Data.SqlDbType.NVarChar, 0x7fffffff, "lb_rights"));
				this.adUserAccess.UpdateCommand = sqlUpdateCommand;
				//'DELETE' Command
				SqlCommand sqlDeleteCommand = new SqlCommand();
				sqlDeleteCommand.Connection = PortSqlMethod.sqlEGateway.GetConnection;
				// T-SQL allows DELETE without FROM, so this removes the UserAccess row whose
				// userID matches the row being deleted.
				sqlDeleteCommand.CommandText = "Delete UserAccess where (userID=@userID)";

				sqlDeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@userID", System.Data.SqlDbType.NVarChar, 10, "userID"));
				this.adUserAccess.DeleteCommand = sqlDeleteCommand;

				// Reached only once all three commands are configured and attached.
				blnRes = true;

			}
			catch(Exception ex)
			{
				errMsg = ex.TargetSite.Name + "\n" + ex.Source + "\n" + ex.Message;
			}

			return blnRes;
		}
	}
}
