/*
 * Checks a food booking against master data. Each required food item's unit code is looked up in
 * the Measurement table, and the ship agent code in MW_Ship_Agent_File. Any code not found becomes
 * a row in one of two tables the caller passed in. Start empties both tables and then runs
 * CompareInternalCode, whose return value says whether the check ran and whose ref flag says
 * whether any rows were produced.
 */
using System;
using System.Data;
using System.Windows.Forms;

using ra.port.DocClass;

namespace ra.port.eGatewayLib.CompareCode
{
	/// <summary>
	/// Summary description for CompareBFIC.
	/// </summary>
	public	class CompareBFIC
	{
        private BookingFood appBF = new BookingFood();
		private DataTable dtNewCode = new DataTable();
        private DataTable dtTraderCode = new DataTable();

		public	string		ErrMsg = "";

        private InternalSqlMethod intSql = new InternalSqlMethod();

        /// <summary>
        /// Keeps the caller's DataTable objects, so rows added here appear in the caller's tables;
        /// those tables must already have the columns that AddToNewCodeTable and
        /// AddToTraderCodeTable write.
        /// </summary>
        public CompareBFIC(ref BookingFood app,ref DataTable dtNew, ref DataTable dtTrader)
        {
            appBF = app;
            dtNewCode = dtNew;
            dtTraderCode = dtTrader;
        }

        public bool Start(ref bool bEnable)
        {
            bool	bflag = false;

            dtNewCode.Rows.Clear();
            dtTraderCode.Rows.Clear();
			bflag = CompareInternalCode(ref bEnable);
            return bflag;
        }

        /// <summary>
        /// Returns true whenever both lookups finish, whether or not codes were found. lShow is
        /// true only when at least one table got a row, and both are false if a lookup throws.
        /// </summary>
        public bool CompareInternalCode(ref bool lShow)
        {
            bool		bflag = false;

            try
            {
			    StandardCode(ref appBF.requiredFoodLst);
                InternalTraderCode();
                if ((dtNewCode.Rows.Count > 0 ) && (dtNewCode != null) 
                    || (dtTraderCode.Rows.Count > 0 && dtTraderCode != null))
                {
                    bflag = true;
                    lShow = true;
                }
                else
                {
                    bflag = true;
                    lShow = false;
                }
            }
            catch( Exception ee )
            {
                bflag = false;
                lShow = false;
				ErrMsg = "3001 - Error catched CompareInternalCode() -> " + ee.Source + ", " + ee.Message;
            }

            return bflag;
        }
	
        public void StandardCode(ref FoodInfoLst food)
        {
			try
			{

				for (int i = 0; i < food.Count; i++)
				{
					// The loop bound comes from the food parameter, but items are read from
					// appBF.requiredFoodLst, which is the list CompareInternalCode passes in. An
					// item that repeats a missing unit code adds a second row.
					if (! intSql.MasterRecordExist("Measurement", appBF.requiredFoodLst.Item(i).requiredAmt.unitCode))
						AddToNewCodeTable("Measurement", "Unit Code", appBF.requiredFoodLst.Item(i).requiredAmt.unitCode, appBF.requiredFoodLst.Item(i).requiredAmt.unitDesc, "");
				}
			}
			catch (Exception ee)
			{
				// An exception stops the remaining lines and is passed on, so CompareInternalCode
				// reports failure.
				ErrMsg = ee.TargetSite + "- " + ee.Message;
				throw;
			}
		}

        public void InternalTraderCode()
        {
            Partner		sa = appBF.sa;

       		if (sa != null && sa.code != "")
			if (! intSql.MasterRecordExist("MW_Ship_Agent_File", sa.code) )
				AddToTraderCodeTable("SA Code", "Invalid SA Code.");
			
        }

        private void AddToNewCodeTable(
			string TableName, 
			string code_type, 
			string Code, 
			string desc,
			string Remark)
		 {
            if (Code == "") return;
			DataRow drCode = dtNewCode.NewRow();
			drCode["TableName"] = TableName;
			drCode["Type"] = code_type;
			drCode["Code"] = Code;
			drCode["Description"] = desc;
			drCode["code_desc"] = Remark;
			dtNewCode.Rows.Add(drCode);
		 }

        private void AddToTraderCodeTable(string type, string remark)
        {
            DataRow drCode = dtTraderCode.NewRow();
            // Numbers rows from 1 in insertion order, e.g. the first invalid code gets id 1 and
            // the next gets 2.
            drCode["id"] = dtTraderCode.Rows.Count + 1;
            drCode["type"] = type;
            drCode["remark"] = remark;
            dtTraderCode.Rows.Add(drCode);
        }


    }
}
