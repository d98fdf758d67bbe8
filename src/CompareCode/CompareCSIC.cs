/*
 * Checks a change-container-status application's codes and reports through two caller-supplied
 * tables, using the same constructor and Start pattern as the booking-berth checker. Start clears
 * both tables and runs CompareInternalCode, which calls StandardCode over the application's
 * container list and sets lShow from whether the new-code table holds rows. An exception raised in
 * StandardCode is recorded in ErrMsg and rethrown. CompareInternalCode's handler then replaces
 * that text with its own 3001 message and returns false.
 */
using System;
using System.Windows.Forms;
using System.Data; 
using System.Data.SqlClient;
using ra.port.eGatewayLib;
using ra.port.DocClass;


namespace ra.port.eGatewayLib.CompareCode
{
	/// <summary>
	/// Compare Change Status Internal code to eGateway standard code
	/// </summary>
	public class CompareCSIC
	{
		#region ClassLevelVariable;---------------------------------------------
		private ApplyChangeContStatus appCS = new ApplyChangeContStatus();
		private DataTable dtNewCode = new DataTable();
		private DataTable dtTraderCode = new DataTable();
		
		private InternalSqlMethod intSql = new InternalSqlMethod();

		public string ErrMsg = "";
		#endregion;-----------------------------------------------------------

		/// <summary>
		/// The caller's application and tables are kept by reference, so rows added here appear in
		/// the caller's tables.
		/// </summary>
		public CompareCSIC(ref ApplyChangeContStatus app, ref DataTable dtNew, ref DataTable dtTrader)
		{
			appCS = app;
			dtNewCode = dtNew;
			dtTraderCode = dtTrader;
		}
		/// <summary>
		/// Clearing both tables before the check keeps results from a previous call out of this
		/// one.
		/// </summary>
		public bool Start(ref bool bEnable)
		{
			bool bFlag = false;
			dtNewCode.Rows.Clear();
			dtTraderCode.Rows.Clear();

			bFlag = CompareInternalCode(ref bEnable);

			return bFlag;
		}
	/// <summary>
	/// Unlike the booking-berth checker, lShow here depends on the new-code table rather than the
	/// trader-code table. The result is true unless an exception occurs.
	/// </summary>
	public bool CompareInternalCode(ref bool lShow)
	{
		bool bRet = false;
		try
 		{
			StandardCode(ref appCS.contLst);
			if (dtNewCode.Rows.Count > 0 && dtNewCode != null)
			{
				bRet =true;
				lShow = true;
			}
			else
			{
				bRet = true;
				lShow = false;
			}
		}
		catch(Exception e)
		{
			bRet = false;
			lShow = false;
			ErrMsg = "3001 - Error catched CompareInternalCode() -> " + e.Source + ", " + e.Message;
		}
		return bRet;
	}
	/// <summary>
	/// The catch records the failing method and the message, then uses a bare throw so the original
	/// stack trace reaches CompareInternalCode's handler.
	/// </summary>
	public void StandardCode(ref ContainerInfoLst contLst)
	{
		try
		{
			for(int i=0; i<contLst.Count; i++)
			{

			}
		}
		catch(Exception e)
		{
			ErrMsg = e.TargetSite + "- " + e.Message;
			throw;
		}
	}
	/// <summary>
	/// Looks up the SA partner code in the ship agent master file and adds an "Invalid SA Code."
	/// row when no record exists. A missing partner or an empty code is skipped.
	/// </summary>
	public void InternalTraderCode()
	{
		Partner ptnr = appCS.sa;
		if (ptnr != null && ptnr.code != "")
		{
			if (!intSql.MasterRecordExist("MW_Ship_Agent_File",ptnr.code))
				AddToTraderCodeTable("SA Code", "Invalid SA Code.");
		}
} 
		//**************************************************************************
		//======================= ADD TO TABLE ROUTINE =========================
		private void AddToNewCodeTable(string TableName, string code_type, string Code, string desc, string Remark)
		{
			// An empty code adds no row, so blank fields never show up as new codes.
			if (Code == "" ) return;
			DataRow dr = dtNewCode.NewRow();
			dr["TableName"] = TableName;
			dr["Type"]      = code_type;
			dr["Code"]		= Code;
			dr["Description"]=desc;
			dr["code_desc"] = Remark;
			dtNewCode.Rows.Add(dr);
		}
		/// <summary>
		/// Row ids run 1, 2, 3 in insertion order because each id is taken from the row count
		/// before the add.
		/// </summary>
		private void AddToTraderCodeTable(string type, string remark)
		{
			DataRow dr = dtTraderCode.NewRow();
			dr["id"] = dtTraderCode.Rows.Count + 1;
			dr["type"] = type;
			dr["remark"] = remark;
			dtTraderCode.Rows.Add(dr);
		}

	}
}
