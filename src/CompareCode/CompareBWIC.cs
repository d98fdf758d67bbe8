/*
 * Checks a water booking against master data. Every required water item's unit code must exist in
 * the Measurement table, and a given ship agent code must exist in MW_Ship_Agent_File. Codes that
 * aren't found become rows in two caller-supplied tables, one for unknown measurement codes and
 * one for trader codes. Start clears both tables first, so each run reports only its own findings.
 */
using System;
using System.Data;
using System.Windows.Forms;

using ra.port.DocClass;

namespace ra.port.eGatewayLib.CompareCode
{
    /// <summary>
    /// Summary description for CompareBWIC.
    /// </summary>
    public	class CompareBWIC
    {
        private BookingWater appBW = new BookingWater();
        private DataTable dtNewCode = new DataTable();
        private DataTable dtTraderCode = new DataTable();

        public	string		ErrMsg = "";

        private InternalSqlMethod intSql = new InternalSqlMethod();

        /// <summary>
        /// The tables are held as the caller's objects, not copied, so later row additions land
        /// directly in them.
        /// </summary>
        public CompareBWIC(ref BookingWater app,ref DataTable dtNew, ref DataTable dtTrader)
        {
            appBW = app;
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
        /// The return value means the check completed, not that everything matched; lShow carries
        /// whether any table holds a row. On an exception both are false and ErrMsg gets a 3001
        /// message.
        /// </summary>
        public bool CompareInternalCode(ref bool lShow)
        {
            bool		bflag = false;

            try
            {
                StandardCode(ref appBW.requiredWaterLst);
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
	
        public void StandardCode(ref WaterInfoLst food)
        {
            try
            {

                // Indexes appBW.requiredWaterLst while counting the passed list; the two are the
                // same list when called from CompareInternalCode.
                for (int i = 0; i < food.Count; i++)
                {
                    if (! intSql.MasterRecordExist("Measurement", appBW.requiredWaterLst.Item(i).requiredAmt.unitCode))
                        AddToNewCodeTable("Measurement", "Unit Code", appBW.requiredWaterLst.Item(i).requiredAmt.unitCode, appBW.requiredWaterLst.Item(i).requiredAmt.unitDesc, "");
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
            Partner sa = appBW.sa;

            // An absent agent or an empty code is not checked at all, so it never produces a
            // trader row.
            if (sa != null && sa.code != "")
                if (!intSql.MasterRecordExist("MW_Ship_Agent_File", sa.code))
                    AddToTraderCodeTable("SA Code", "Invalid SA Code.");
        }

        private void AddToNewCodeTable(
			string TableName, 
			string code_type, 
			string Code, 
			string desc,
			string Remark)
        {
            // An empty unit code is dropped here rather than reported as missing.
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
            // Gives each trader row a sequential id starting at 1; with two rows already present,
            // the next row gets 3.
            drCode["id"] = dtTraderCode.Rows.Count + 1;
            drCode["type"] = type;
            drCode["remark"] = remark;
            dtTraderCode.Rows.Add(drCode);
        }

    }
}
