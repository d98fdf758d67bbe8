// Stand-in for SolvoRio.MSSqlConnect.SqlBaseLib, the SQL Server connection wrapper the gateway was
// built against. The real library is not available here; this one is written from how the
// gateway's code calls it (PortSqlMethod's eight shared instances and their callers).
using System;
using System.Data;
using System.Data.SqlClient;

namespace SolvoRio.MSSqlConnect
{
	/// <summary>
	/// One SQL Server connection with at most one open transaction. The connection is opened on
	/// first use (GetConnection or any method) and kept open, so callers can bind their own
	/// commands to GetConnection. Commands the wrapper runs itself join the open transaction.
	/// Methods return false on failure and leave the reason in GetErrorMsg; a success does not
	/// clear it, so read it only after a false.
	/// </summary>
	public class SqlBaseLib
	{
		private SqlConnection conn;
		private SqlTransaction trans;
		private string errMsg = "";

		/// <summary>
		/// Builds the connection string; nothing is opened yet. server may carry ",port"
		/// (e.g. "dbhost,1433"). With no user, Windows authentication is used. Bad settings are
		/// reported by the first call that needs the connection, never by the constructor.
		/// </summary>
		public SqlBaseLib(string server, string database, string user, string password)
		{
			try
			{
				SqlConnectionStringBuilder sb = new SqlConnectionStringBuilder();
				sb.DataSource = server == null ? "" : server.Trim();
				sb.InitialCatalog = database == null ? "" : database.Trim();
				if (user == null || user.Trim() == "")
				{
					sb.IntegratedSecurity = true;
				}
				else
				{
					sb.UserID = user.Trim();
					sb.Password = password ?? "";
				}
				sb.PersistSecurityInfo = false;
				conn = new SqlConnection(sb.ConnectionString);
			}
			catch (Exception ex)
			{
				conn = new SqlConnection();
				errMsg = "SqlBaseLib: " + ex.Message;
			}
		}

		/// <summary>
		/// Text of the most recent failure.
		/// </summary>
		public string GetErrorMsg
		{
			get { return errMsg; }
		}

		/// <summary>
		/// The wrapper's connection, opened if it was not. If it cannot be opened the closed
		/// connection is still returned and GetErrorMsg says why.
		/// </summary>
		public SqlConnection GetConnection
		{
			get
			{
				try
				{
					EnsureOpen();
				}
				catch (Exception ex)
				{
					Fail("GetConnection", ex);
				}
				return conn;
			}
		}

		/// <summary>
		/// The open transaction, or null when none is open.
		/// </summary>
		public SqlTransaction GetTransaction
		{
			get
			{
				return LiveTransaction();
			}
		}

		/// <summary>
		/// Opens the connection if it is not open yet.
		/// </summary>
		public bool OpenSqlConnection()
		{
			try
			{
				EnsureOpen();
				return true;
			}
			catch (Exception ex)
			{
				return Fail("OpenSqlConnection", ex);
			}
		}

		/// <summary>
		/// Runs the SELECT and fills ds.Tables[tableName] with its rows only: rows already in that
		/// table are dropped first. ds is created when null.
		/// </summary>
		public bool OpenTable(string tableName, string sql, ref DataSet ds)
		{
			SqlDataAdapter ad = new SqlDataAdapter();
			try
			{
				return OpenTable(tableName, sql, ref ds, ref ad);
			}
			finally
			{
				ad.Dispose();
			}
		}

		/// <summary>
		/// As the 3-argument form, through ad: its SelectCommand becomes this SELECT, and the
		/// caller later hands the same adapter to UpdateTable. ad and ds are created when null.
		/// </summary>
		public bool OpenTable(string tableName, string sql, ref DataSet ds, ref SqlDataAdapter ad)
		{
			try
			{
				if (ds == null)
					ds = new DataSet();
				if (ad == null)
					ad = new SqlDataAdapter();
				EnsureOpen();
				ad.SelectCommand = NewCommand(sql);
				if (ds.Tables.Contains(tableName))
					ds.Tables[tableName].Clear();
				ad.Fill(ds, tableName);
				return true;
			}
			catch (Exception ex)
			{
				return Fail("OpenTable " + tableName, ex);
			}
		}

		/// <summary>
		/// Writes the added, changed and deleted rows of ds.Tables[tableName] through ad's
		/// Insert/Update/DeleteCommand. While a transaction is open, commands on this connection
		/// that have no transaction of their own run in it for this call; a command with no
		/// connection uses this one for this call.
		/// </summary>
		public bool UpdateTable(string tableName, ref SqlDataAdapter ad, ref DataSet ds)
		{
			SqlCommand[] cmds = new SqlCommand[0];
			bool[] setConn = new bool[3];
			bool[] setTrans = new bool[3];
			try
			{
				if (ad == null)
					throw new InvalidOperationException("No adapter was given for " + tableName + ".");
				if (ds == null)
					throw new InvalidOperationException("No DataSet was given for " + tableName + ".");
				EnsureOpen();
				SqlTransaction tx = LiveTransaction();
				cmds = new SqlCommand[] { ad.InsertCommand, ad.UpdateCommand, ad.DeleteCommand };
				for (int i = 0; i < cmds.Length; i++)
				{
					if (cmds[i] == null)
						continue;
					if (cmds[i].Connection == null)
					{
						cmds[i].Connection = conn;
						setConn[i] = true;
					}
					if (tx != null && cmds[i].Connection == conn && cmds[i].Transaction == null)
					{
						cmds[i].Transaction = tx;
						setTrans[i] = true;
					}
				}
				ad.Update(ds, tableName);
				return true;
			}
			catch (Exception ex)
			{
				return Fail("UpdateTable " + tableName, ex);
			}
			finally
			{
				for (int i = 0; i < cmds.Length; i++)
				{
					if (setTrans[i])
						cmds[i].Transaction = null;
					if (setConn[i])
						cmds[i].Connection = null;
				}
			}
		}

		/// <summary>
		/// Runs an INSERT, UPDATE or DELETE (or a batch of them). Affecting no row is a success.
		/// </summary>
		public bool ExecuteNonQuery(string sql)
		{
			try
			{
				EnsureOpen();
				using (SqlCommand cmd = NewCommand(sql))
				{
					cmd.ExecuteNonQuery();
				}
				return true;
			}
			catch (Exception ex)
			{
				return Fail("ExecuteNonQuery", ex);
			}
		}

		/// <summary>
		/// Runs the SELECT; exists becomes true when it returns at least one row. On failure exists
		/// is false.
		/// </summary>
		public bool RecordExist(string sql, ref bool exists)
		{
			exists = false;
			try
			{
				EnsureOpen();
				using (SqlCommand cmd = NewCommand(sql))
				using (SqlDataReader reader = cmd.ExecuteReader())
				{
					exists = reader.Read();
				}
				return true;
			}
			catch (Exception ex)
			{
				exists = false;
				return Fail("RecordExist", ex);
			}
		}

		/// <summary>
		/// Starts a transaction on the connection.
		/// </summary>
		public bool BeginTrans()
		{
			try
			{
				EnsureOpen();
				trans = conn.BeginTransaction();
				return true;
			}
			catch (Exception ex)
			{
				trans = null;
				return Fail("BeginTrans", ex);
			}
		}

		/// <summary>
		/// Commits the open transaction. With none open it returns false.
		/// </summary>
		public bool CommitTrans()
		{
			SqlTransaction tx = LiveTransaction();
			trans = null;
			if (tx == null)
			{
				errMsg = "CommitTrans: no transaction is open.";
				return false;
			}
			try
			{
				tx.Commit();
				return true;
			}
			catch (Exception ex)
			{
				return Fail("CommitTrans", ex);
			}
		}

		/// <summary>
		/// Rolls back the open transaction; with none open there is nothing to do and it returns
		/// true. Callers read GetErrorMsg after this call, so a failure here is added to the
		/// message already there instead of replacing it.
		/// </summary>
		public bool RollbackTrans()
		{
			SqlTransaction tx = LiveTransaction();
			trans = null;
			if (tx == null)
				return true;
			try
			{
				tx.Rollback();
				return true;
			}
			catch (Exception ex)
			{
				errMsg = (errMsg == "" ? "" : errMsg + " / ") + "RollbackTrans: " + ex.Message;
				return false;
			}
		}

		/// <summary>
		/// Opens a closed connection. A transaction does not survive it, so it is forgotten.
		/// </summary>
		private void EnsureOpen()
		{
			if (conn.State == ConnectionState.Closed)
			{
				trans = null;
				conn.Open();
			}
		}

		/// <summary>
		/// The open transaction; one that was finished elsewhere (its Connection is null) is
		/// dropped.
		/// </summary>
		private SqlTransaction LiveTransaction()
		{
			if (trans != null && trans.Connection == null)
				trans = null;
			return trans;
		}

		private SqlCommand NewCommand(string sql)
		{
			SqlCommand cmd = new SqlCommand(sql, conn);
			cmd.CommandType = CommandType.Text;
			cmd.Transaction = LiveTransaction();
			return cmd;
		}

		private bool Fail(string where, Exception ex)
		{
			errMsg = where + ": " + ex.Message;
			return false;
		}
	}
}
