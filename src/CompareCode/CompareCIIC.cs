/*
 * Checks the codes in an applied inspection record against master tables and gathers what does not
 * match. Codes missing from a master table go into a caller-supplied new-code table, and invalid
 * trader codes go into a trader-code table. Start empties both tables and then calls
 * CompareInternalCode, which runs StandardCode and then InternalTraderCode. The caller must build
 * both tables with the columns the Add methods write.
 */
using System;
using System.Data;
using ra.port.DocClass;

namespace ra.port.eGatewayLib.CompareCode
{
	public class CompareCIIC
	{
		private ApplyContInspection   appCI    = new ApplyContInspection();
	
		
		private DataTable			 dtNewCode 			= new DataTable();
		private DataTable			 dtTraderCode		= new DataTable();

		private InternalSqlMethod	intSql				= new InternalSqlMethod();

		

		public string ErrMsg = "";
		
		/// <summary>
		/// The caller's objects replace the field initialisers, so every row added here lands in
		/// the caller's own tables.
		/// </summary>
		public CompareCIIC(ref ApplyContInspection app, ref DataTable dtNew, ref DataTable dtTrader)
		{
			appCI			= app;
			dtNewCode		= dtNew;
			dtTraderCode	= dtTrader;
			
		}
		public bool Start(ref bool bEnable)
		{
			bool bResult = false;
			
			dtNewCode.Rows.Clear();
			dtTraderCode.Rows.Clear();
			
			bResult = this.CompareInternalCode(ref bEnable);
			return bResult;
		}
		/// <summary>
		/// The return value is false only when a check throws; lShow is true when either table
		/// holds rows. Code 3001 and the exception's details overwrite any ErrMsg that StandardCode
		/// set.
		/// </summary>
		public bool CompareInternalCode(ref bool lShow)
		{
			bool bResult = false;
			try
			{
				this.StandardCode();
				this.InternalTraderCode();
				if (dtNewCode.Rows.Count>0 || dtTraderCode.Rows.Count>0) 
				{ 
					bResult = true;
					lShow   = true;
				}
				else 
				{
					bResult = true;
					lShow   = false;
				}
			}
			catch(Exception err)
			{
				bResult = false;
				lShow   = false;
				ErrMsg = "3001 - Error catched CompareInternalCode() -> "+ err.Source+", " +err.Message;
			}
			return bResult;
		}
		/// <summary>
		/// An exception here sets ErrMsg and is passed on, so CompareInternalCode returns false.
		/// </summary>
		public void  StandardCode()
		{
			
				
				try
				{
					// Only the export code of the weight section is checked here.
					if (!intSql.MasterRecordExist("MW_Port_Code_Table",appCI.Weight.Export.s_code))
						AddToNewCodeTable("MW_Port_Code_Table","Export Code",appCI.Weight.Export.s_code,appCI.Weight.Export.d_descr);
				}
				catch(Exception err)
				{
					this.ErrMsg =	err.TargetSite+"- "+err.Message;
					throw;
				}
			
			
				
		
		}
		public void InternalTraderCode()
		{

			Partner			Agent = appCI.sa;
			// A null agent or an empty agent code skips the lookup, so no trader row is added.
			if (Agent!=null)
				if (Agent.code!="")
					if (!intSql.MasterRecordExist("MW_Ship_Agent_File",Agent.code)) AddToTraderCodeTable("SA Code","Invalid SA Code.");
		}
		private void AddToNewCodeTable(string TableName, string code_type, string Code, string desc)
		{
			// An empty code adds no row, even when the lookup failed.
			if (Code=="") return;
			DataRow dr  = this.dtNewCode.NewRow();
			dr["TableName"] = TableName;
			dr["Type"]		= code_type;
			dr["Code"]		= Code;
			dr["Description"]= desc;

			this.dtNewCode.Rows.Add(dr);
		}
		private void AddToTraderCodeTable(string type, string remark)
		{
			DataRow dr  = this.dtTraderCode.NewRow();
			// The id numbers rows from 1 in the order they are added, because Start clears the
			// table first.
			dr["id"]	= this.dtTraderCode.Rows.Count + 1;
			dr["type"]  = type;
			dr["remark"]= remark;
			this.dtTraderCode.Rows.Add(dr);
		
		}
	}
}
