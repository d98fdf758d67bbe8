/*
 * Checks the cargo type of each item in a simultaneous booking against the cargo type master table
 * and lists the unknown codes in a DataTable the caller owns. The constructor stores the caller's
 * table references, so rows added here appear in the caller's tables. Start clears both tables and
 * then runs CompareInternalCode, which calls StandardCode and sets the lShow flag when either
 * table ends up with rows. Lookup failures are reported through ErrMsg and are not thrown.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Data.Odbc;
using ra.port.DocClass;

namespace ra.port.eGatewayLib.CompareCode
{
	public class CompareBSIC
	{
		BookSimultaneous appBS = new BookSimultaneous();
		DataTable dtNewCode = new DataTable();
		DataTable dtTraderCode = new DataTable();
        InternalSqlMethod intSql = new InternalSqlMethod();
        
		/// <summary>
		/// An empty string means no error. CompareInternalCode clears it before each run and reads
		/// it again after StandardCode.
		/// </summary>
		public string ErrMsg = "";

		public CompareBSIC(ref BookSimultaneous app, ref DataTable dtNew, ref DataTable dtTrader)
		{
			appBS = app;
			dtNewCode = dtNew;
			dtTraderCode = dtTrader;
		}

		public bool Start(ref bool bEnable)
		{
			bool retVal = false;

			// The tables are shared with the caller, so clearing them first means a run reports
			// only the codes found by that run.
			dtNewCode.Rows.Clear();
			dtTraderCode.Rows.Clear();
			retVal = CompareInternalCode(ref bEnable);

			return retVal;
		}

		/// <summary>
		/// Compare the data submited from ship agent with port's MW20 database
		/// </summary>
		public bool CompareInternalCode(ref bool lShow)
		{
			bool retVal = false;
			try
			{
                ErrMsg = "";
                StandardCode(ref appBS.requiredSTLst);
                // StandardCode catches its own exceptions and only sets ErrMsg, so this message is
                // the only sign that a lookup failed.
                if (ErrMsg != "")
                {
                    lShow = false;
                    return false;
                }
				// lShow is true only when at least one row was added. retVal is true in both
				// branches because finding no unknown codes is still a successful check.
				if((dtNewCode.Rows.Count >0 && dtNewCode != null) || (dtTraderCode.Rows.Count >0 && dtTraderCode != null))
				{
					retVal = true;
					lShow = true;
				}
				else
				{
					retVal = true;
					lShow = false;
				}
			}
			catch (Exception err)
			{
				retVal = false;
				lShow = false;
				ErrMsg = "3001 - Error catched CompareInternalCode() -> " + err.Source + ", " + err.Message;
			}
			return retVal;
		}

        public void StandardCode(ref SimultaneousInfoLst st)
        {
            try
            {
                for (int i=0; i < st.Count; i++) 
                {
                    if (!intSql.MasterRecordExist("MW_Cargo_Type_Code_Table", st.Item(i).s_cargo_type))
                        AddToNewCodeTable("MW_Cargo_Type_Code_Table", "Cargo Code", st.Item(i).s_cargo_type, "","");
                 }
             }
             catch(Exception err)
             {
                ErrMsg = err.TargetSite + "- " + err.Message;
             }
        }
		public void InternalTraderCode()
		{
		}

		private void AddToNewCodeTable(string TableName, string code_type, string Code, string desc,string Remark)
		{
			// An empty code is skipped, so a blank cargo type is never listed as unknown.
			if (Code == "" )
				return;
			DataRow dr = dtNewCode.NewRow();
			dr["TableName"] = TableName;
			dr["Type"] = code_type;
			dr["Code"] = Code;
			dr["Description"] = desc;
			dr["code_desc"] = Remark;
			dtNewCode.Rows.Add(dr);
		}

		
		private void AddToTraderCodeTable(string type, string remark){
			DataRow dr = dtTraderCode.NewRow();
			// The id is one more than the current row count, so after Start clears the table the
			// ids run 1, 2, 3 and so on.
			dr["id"] = dtTraderCode.Rows.Count+1;
			dr["type"] = type;
			dr["remark"] = remark;
			dtTraderCode.Rows.Add(dr);
		}
	}
}
