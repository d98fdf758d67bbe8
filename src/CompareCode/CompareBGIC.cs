/*
 * Checks the codes on a booking gang against master tables and writes one error row into a
 * caller-supplied table for each code that is not found. The constructor keeps the caller's
 * DataTables, so the rows added here appear directly in those tables. Start clears both tables,
 * then runs the check. Its ref flag tells the caller whether any invalid codes were found. Errors
 * are kept in ErrMsg instead of being thrown.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

using ra.port.DocClass;

namespace ra.port.eGatewayLib.CompareCode
{
	public class CompareBGIC
	{				
		private BookingGang appBG = new BookingGang();
		private DataTable dtNewCode = new DataTable();
		private DataTable dtTraderCode = new DataTable();
		private InternalSqlMethod intSql = new InternalSqlMethod();
		public string ErrMsg = "";
		
		/// <summary>
		/// The tables are stored as given rather than copied, so Start's clearing and the rows
		/// added later change the caller's own tables.
		/// </summary>
		public CompareBGIC( ref BookingGang app, ref DataTable dtNew, ref DataTable dtTrader )
		{
			this.appBG = app;
			this.dtNewCode = dtNew;
			this.dtTraderCode = dtTrader;
		}
		
		public bool Start( ref bool bEnable )
		{	
			bool bResult = false;	
			
			// Clearing before each run makes the sequential ids in AddToTraderCodeTable start
			// again at 1 and drops results from earlier runs.
			dtNewCode.Rows.Clear();
			dtTraderCode.Rows.Clear();

			bResult = this.CompareInternalCode( ref bEnable ); 			

			return bResult;
		}
						
		/// <summary>
		/// Returns true whenever no exception escapes, even if invalid codes were found. lShow is
		/// true only when at least one error row was written.
		/// </summary>
		public bool CompareInternalCode( ref bool lShow )
		{										
			bool bResult = false;

			try
			{
				this.InternalTraderCode();
				
				if ((dtTraderCode.Rows.Count > 0) && (dtTraderCode != null))
				{
					bResult = true;
					lShow = true;
				}
				else
				{
					bResult = true;
					lShow = false;
				}
			}
			catch (Exception err)
			{
				bResult = false;
				lShow = false;
                ErrMsg = "3001 - Error catched CompareInternalCode() -> " + err.Source + ", " + err.Message;
			}
			return bResult;
		}
		
		public void StandardCode()
		{
			//Workboat and Stevedore should not be standard code.
			//must compare from internal table.
		}

		/// <summary>
		/// Looks up the ship agent code only when the agent is present and its code is non-empty.
		/// It checks the tally clerk only when that code is non-empty. Every required gang's
		/// s_Company is looked up, blank or not, and each failing gang adds its own row, so several
		/// gangs can give repeated "Invalid Stevedore Code" rows.
		/// </summary>
		public void InternalTraderCode()
		{		
			Partner pr;
			
			pr = appBG.sa;	        					
			if ( pr != null )
				if (pr.code != "") 
					if ( !intSql.MasterRecordExist( "MW_Ship_Agent_File", pr.code ) )	
						this.AddToTraderCodeTable( "SA Code", "Invalid SA Code." );
						
			GangInfoLst gangLst = appBG.requiredGangLst;
			
			for (int i = 0; i < gangLst.Count; i++ )
			{
				if ( !intSql.MasterRecordExist( "MW_STEVEDORE_FILE", gangLst.Item(i).s_Company ) )
					this.AddToTraderCodeTable( "Stevedore Code", "Invalid Stevedore Code" );
			}
		
			if ( appBG.s_TallyClerk != "" )
				if ( !intSql.MasterRecordExist( "MW_TALLY_CLERK_FILE", appBG.s_TallyClerk ) )
					this.AddToTraderCodeTable( "Tally Clerk Code", "Invalid Tally Clerk Code" );			
		}
												
		/// <summary>
		/// Ignores empty codes. The target table must already have the TableName, Type, Code,
		/// Description and code_desc columns.
		/// </summary>
		private void AddToNewCodeTable( string TableName, string code_type, string Code, string desc, string Remark )
		{
			if ( Code == "" ) return;
			
			DataRow newRow = dtNewCode.NewRow();
			newRow["TableName"]	= TableName;
			newRow["Type"]		= code_type;
			newRow["Code"]		= Code;
			newRow["Description"]= desc;
			newRow["code_desc"]	= Remark;

			dtNewCode.Rows.Add( newRow );
		}
	
		private void AddToTraderCodeTable( string type, string remark )
		{		
			try
			{
				DataRow newRow = dtTraderCode.NewRow();
					
				// Ids follow the current row count: the first error gets 1 and the second gets 2.
				newRow["id"]		= dtTraderCode.Rows.Count + 1;
				newRow["type"]		= type;
				newRow["remark"]	= remark;

				dtTraderCode.Rows.Add( newRow );
			}
			catch (Exception err)
			{
				// The exception is swallowed after recording it, so the remaining code checks
				// still run.
				ErrMsg = err.Source + ">>" + err.Message;
			}
		}
	}
}
