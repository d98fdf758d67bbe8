/*
 * Checks a booking-berth application's codes against internal master data and records each invalid
 * one as a row in a trader-code table supplied by the caller. The constructor takes the
 * application and two result tables by reference, so rows added here are seen by the caller. Start
 * clears both tables and then runs CompareInternalCode, which calls InternalTraderCode and turns
 * the trader-code row count into the lShow flag. The result tables must already have the columns
 * that the add routines write to, or adding a row throws.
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
	/// Summary description for CompareBBIC.
	/// </summary>
	public class CompareBBIC
	{
		#region ClassLevelVariable;---------------------------------------------
		private BookingBerth appBB = new BookingBerth();
		private DataTable dtNewCode = new DataTable();
		private DataTable dtTraderCode = new DataTable();
		
		private InternalSqlMethod intSql = new InternalSqlMethod();

		public string ErrMsg = "";
		#endregion;-----------------------------------------------------------
				
		/// <summary>
		/// The tables passed in replace the ones created at field initialisation, so the caller and
		/// this object work on the same table instances.
		/// </summary>
		public CompareBBIC(ref BookingBerth app,ref DataTable dtNew, ref DataTable dtTrader)
		{
			appBB = app;
			dtNewCode = dtNew;
			dtTraderCode = dtTrader;
		}
		/// <summary>
		/// Both tables are cleared first so that rows from an earlier run never mix with this one.
		/// bEnable receives the lShow result.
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
		/// Returns true whenever the check ran without an exception, whether or not any code was
		/// invalid. lShow is true only when at least one trader-code row was added. On an exception
		/// both are false and ErrMsg gets code 3001 with the exception source and message.
		/// </summary>
		public bool CompareInternalCode(ref bool lShow)
		{
			bool bRet = false;
			try
			{
				InternalTraderCode();
				if (dtTraderCode.Rows.Count > 0 && dtTraderCode != null)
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
		public void StandardCode()
		{
	
		}
		/// <summary>
		/// Only the SA partner code is checked. A missing partner or an empty code is skipped. A
		/// code with no record in the ship agent master file adds one "Invalid SA Code." row.
		/// </summary>
		public void InternalTraderCode()
		{
			Partner ptnr = appBB.sa;
			if (ptnr != null && ptnr.code != "")
			{
				if (!intSql.MasterRecordExist("MW_Ship_Agent_File",ptnr.code))
					AddToTraderCodeTable("SA Code", "Invalid SA Code.");
			}
		} 
		private void AddToNewCodeTable(string TableName, string code_type, string Code, string desc, string Remark)
		{
			DataRow dr = dtNewCode.NewRow();
			dr["TableName"] = TableName;
			dr["Type"]      = code_type;
			dr["Code"]		= Code;
			dr["Description"]=desc;
			dr["code_desc"] = Remark;
			dtNewCode.Rows.Add(dr);
		}
		/// <summary>
		/// id is one more than the current row count, so rows are numbered 1, 2, 3 in the order
		/// added, provided the table was cleared first as Start does.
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
