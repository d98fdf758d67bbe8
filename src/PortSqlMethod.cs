/*
 * Runs stored procedures through ADO.NET and holds process-wide database settings. Static fields
 * read a server, database, user and password for each database from appSettings, build one
 * SqlBaseLib per database, and add DataSets shared by every caller. Each instance builds a command
 * with CreateCommand or CreateCommand1, then either fills a named table of the caller's DataSet or
 * executes the procedure without reading results. Failure is reported by a false return value,
 * with the text left in e_msg. An adapter handed back by one RunProcedure overload can later go to
 * UpdateByAdp to write changes back.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using ra.port;
using ra.port.eGatewayLib;
using SolvoRio.MSSqlConnect;

namespace ra.port.eGatewayLib
{
  public class PortSqlMethod
  {
    /// <summary>
    /// Each value is read once, when the class is first used, and a missing key gives null.
    /// </summary>
    public static string GWServer = ConfigurationSettings.AppSettings["GWServer"];
    public static string GWUser = ConfigurationSettings.AppSettings["GWUser"];
    public static string GWPwd = ConfigurationSettings.AppSettings["GWPwd"];
    public static string GWDb = ConfigurationSettings.AppSettings["GWDb"];
    public static string IntServer = ConfigurationSettings.AppSettings["IntServer"];
    public static string IntUser = ConfigurationSettings.AppSettings["IntUser"];
    public static string IntPwd = ConfigurationSettings.AppSettings["IntPwd"];
    public static string IntDb = ConfigurationSettings.AppSettings["IntDb"];
    public static string ContServer = ConfigurationSettings.AppSettings["ContServer"];
    public static string ContUser = ConfigurationSettings.AppSettings["ContUser"];
    public static string ContPwd = ConfigurationSettings.AppSettings["ContPwd"];
    public static string ContDb = ConfigurationSettings.AppSettings["ContDb"];
    public static string LCBServer = ConfigurationSettings.AppSettings["LCBServer"];
    public static string LCBUser = ConfigurationSettings.AppSettings["LCBUser"];
    public static string LCBPwd = ConfigurationSettings.AppSettings["LCBPwd"];
    public static string LCBDb = ConfigurationSettings.AppSettings["LCBDb"];
    public static string MarineServer = ConfigurationSettings.AppSettings["MarineServer"];
    public static string MarineUser = ConfigurationSettings.AppSettings["MarineUser"];
    public static string MarinePwd = ConfigurationSettings.AppSettings["MarinePwd"];
    public static string MarineDb = ConfigurationSettings.AppSettings["MarineDb"];
    public static string RefServer = ConfigurationSettings.AppSettings["RefServer"];
    public static string RefUser = ConfigurationSettings.AppSettings["RefUser"];
    public static string RefPwd = ConfigurationSettings.AppSettings["RefPwd"];
    public static string RefDb = ConfigurationSettings.AppSettings["RefDb"];
    public static string StvServer = ConfigurationSettings.AppSettings["StvServer"];
    public static string StvUser = ConfigurationSettings.AppSettings["StvUser"];
    public static string StvPwd = ConfigurationSettings.AppSettings["StvPwd"];
    public static string StvDb = ConfigurationSettings.AppSettings["StvDb"];
    public static string SCNServer = ConfigurationSettings.AppSettings["SCNServer"];
    public static string SCNUser = ConfigurationSettings.AppSettings["SCNUser"];
    public static string SCNPwd = ConfigurationSettings.AppSettings["SCNPwd"];
    public static string SCNDb = ConfigurationSettings.AppSettings["SCNDb"];
    /// <summary>
    /// Static initializers run in the order written, so these connections must stay below the
    /// strings they use; placed above them, they would be built with null settings.
    /// </summary>
    public static SqlBaseLib sqlEGateway = new SqlBaseLib(PortSqlMethod.GWServer, PortSqlMethod.GWDb, PortSqlMethod.GWUser, PortSqlMethod.GWPwd);
    public static SqlBaseLib sqlInternal = new SqlBaseLib(PortSqlMethod.IntServer, PortSqlMethod.IntDb, PortSqlMethod.IntUser, PortSqlMethod.IntPwd);
    public static SqlBaseLib sqlCont = new SqlBaseLib(PortSqlMethod.ContServer, PortSqlMethod.ContDb, PortSqlMethod.ContUser, PortSqlMethod.ContPwd);
    public static SqlBaseLib sqlLCB = new SqlBaseLib(PortSqlMethod.LCBServer, PortSqlMethod.LCBDb, PortSqlMethod.LCBUser, PortSqlMethod.LCBPwd);
    public static SqlBaseLib sqlMarine = new SqlBaseLib(PortSqlMethod.MarineServer, PortSqlMethod.MarineDb, PortSqlMethod.MarineUser, PortSqlMethod.MarinePwd);
    public static SqlBaseLib sqlRefTable = new SqlBaseLib(PortSqlMethod.RefServer, PortSqlMethod.RefDb, PortSqlMethod.RefUser, PortSqlMethod.RefPwd);
    public static SqlBaseLib sqlStv = new SqlBaseLib(PortSqlMethod.StvServer, PortSqlMethod.StvDb, PortSqlMethod.StvUser, PortSqlMethod.StvPwd);
    public static SqlBaseLib sqlSCN = new SqlBaseLib(PortSqlMethod.SCNServer, PortSqlMethod.SCNDb, PortSqlMethod.SCNUser, PortSqlMethod.SCNPwd);
    /// <summary>
    /// These DataSets are static, so all instances and threads share them, and a table filled by
    /// one caller can be cleared or replaced by another.
    /// </summary>
    public static DataSet dsRef = new DataSet();
    public static DataSet dsEgateway = new DataSet();
    public static DataSet dsMarine = new DataSet();
    public static DataSet dsStv = new DataSet();
    /// <summary>
    /// Holds the text of this instance's last failure; success does not reset it, so read it only
    /// after a call returned false.
    /// </summary>
    public string e_msg;

    public PortSqlMethod()
    {
    }

    /// <summary>
    /// Earlier rows of mp_tblname are cleared so the table holds only this result. Fill opens a
    /// closed connection and closes it again, so conn may be passed closed. On any failure the
    /// caller's ds reference becomes null, so check the return value before using ds.
    /// </summary>
    public bool RunProcedure(string procName, string mp_tblname, SqlConnection conn, ref DataSet ds)
    {
      try
      {
        if (ds.Tables.Contains(mp_tblname))
          ds.Tables[mp_tblname].Clear();
        SqlCommand sqlCommand = this.CreateCommand(procName, null, ref conn);
        new SqlDataAdapter(sqlCommand).Fill(ds, mp_tblname);
      }
      catch (Exception ex)
      {
        this.e_msg = ex.TargetSite + ": " + ex.Message;
        ds = null;
        return false;
      }
      return true;
    }

    /// <summary>
    /// Works like the overload without an adapter, but the adapter used is handed back through adp
    /// so it can go to UpdateByAdp with the same ds and table name.
    /// </summary>
    public bool RunProcedure(string procName, string mp_tblname, SqlConnection conn, SqlParameter param, ref SqlDataAdapter adp, ref DataSet ds)
    {
      try
      {
        try
        {
          if (ds.Tables.Contains(mp_tblname))
            ds.Tables[mp_tblname].Clear();
          SqlCommand sqlCommand = this.CreateCommand(procName, param, ref conn);
          adp = new SqlDataAdapter(sqlCommand);
          adp.Fill(ds, mp_tblname);
        }
        catch (Exception ex)
        {
          this.e_msg = ex.TargetSite + ": " + ex.Message;
          ds = null;
          return false;
        }
      }
      finally
      {
        param = null;
      }
      return true;
    }

    public bool RunProcedure(string procName, string mp_tblname, SqlConnection conn, SqlParameter param, ref DataSet ds)
    {
      try
      {
        try
        {
          if (ds.Tables.Contains(mp_tblname))
            ds.Tables[mp_tblname].Clear();
          SqlCommand sqlCommand = this.CreateCommand(procName, param, ref conn);
          new SqlDataAdapter(sqlCommand).Fill(ds, mp_tblname);
        }
        catch (Exception ex)
        {
          this.e_msg = ex.TargetSite + ": " + ex.Message;
          ds = null;
          return false;
        }
      }
      finally
      {
        param = null;
      }
      return true;
    }

    /// <summary>
    /// Unlike the single-parameter overloads, this one does not clear the existing rows of
    /// mp_tblname, so a repeated call adds its rows unless the table has a primary key for Fill to
    /// merge on.
    /// </summary>
    public bool RunProcedure(string procName, string mp_tblname, SqlConnection conn, SqlParameter[] param, ref DataSet ds)
    {
      try
      {
        try
        {
          SqlCommand sqlCommand = this.CreateCommand1(procName, param, ref conn);
          new SqlDataAdapter(sqlCommand).Fill(ds, mp_tblname);
        }
        catch (Exception ex)
        {
          this.e_msg = ex.TargetSite + ": " + ex.Message;
          ds = null;
          return false;
        }
      }
      finally
      {
        param = null;
      }
      return true;
    }

    /// <summary>
    /// The procedure runs only for its side effects, and the scalar result is discarded. Unlike
    /// Fill, ExecuteScalar needs conn to be open already; otherwise it throws and false is
    /// returned.
    /// </summary>
    public bool RunProcedure(string procName, SqlConnection conn, SqlParameter param)
    {
      try
      {
        this.CreateCommand(procName, param, ref conn).ExecuteScalar();
      }
      catch (Exception ex)
      {
        this.e_msg = ex.TargetSite + "/n" + ex.Message;
        return false;
      }
      return true;
    }

    /// <summary>
    /// Writes the added, changed and deleted rows of mp_tblname back through adp, which needs a
    /// command for each kind of change present; if one is missing, Update throws and false is
    /// returned. Here e_msg holds the stack trace rather than the method name.
    /// </summary>
    public bool UpdateByAdp(string mp_tblname, ref SqlDataAdapter adp, ref DataSet ds)
    {
      try
      {
        adp.Update(ds, mp_tblname);
      }
      catch (Exception ex)
      {
        this.e_msg = ex.StackTrace + ": " + ex.Message;
        ds = null;
        return false;
      }
      return true;
    }

    /// <summary>
    /// Binds the procedure to conn; a null pram adds no parameter. If building fails, e_msg is set
    /// and null is returned.
    /// </summary>
    private SqlCommand CreateCommand(string procName, SqlParameter pram, ref SqlConnection conn)
    {
      SqlCommand sqlCommand;
      try
      {
        sqlCommand = new SqlCommand(procName, conn);
        sqlCommand.CommandType = CommandType.StoredProcedure;
        if (pram != null)
          sqlCommand.Parameters.Add(pram);
      }
      catch (Exception ex)
      {
        this.e_msg = ex.TargetSite + ":" + ex.Message;
        sqlCommand = null;
      }
      return sqlCommand;
    }

    /// <summary>
    /// Parameters are added in array order, and a null array adds none. A SqlParameter still held
    /// by another command's collection cannot be added again, so such a reuse ends in the null
    /// return.
    /// </summary>
    private SqlCommand CreateCommand1(string procName, SqlParameter[] prams, ref SqlConnection conn)
    {
      SqlCommand sqlCommand;
      try
      {
        sqlCommand = new SqlCommand(procName, conn);
        sqlCommand.CommandType = CommandType.StoredProcedure;
        if (prams != null)
        {
          foreach (SqlParameter sqlParameter in prams)
            sqlCommand.Parameters.Add(sqlParameter);
        }
      }
      catch (Exception ex)
      {
        this.e_msg = ex.TargetSite + ":" + ex.Message;
        sqlCommand = null;
      }
      return sqlCommand;
    }

    /// <summary>
    /// The SQL type is inferred from the value's runtime type. A null Value is not sent as SQL
    /// NULL; DBNull.Value is.
    /// </summary>
    public SqlParameter MakeParameter(string paramName, object Value)
    {
      return new SqlParameter(paramName, Value)
      {
        Direction = ParameterDirection.Input
      };
    }
  }
}
