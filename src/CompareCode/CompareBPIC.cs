/*
 * Checks a booking's ship agent code against a master table and records an unknown code as a row
 * in a trader table that the caller supplies. The constructor keeps references to the caller's
 * BookingPilot and both DataTables, so rows added here appear in the caller's own tables. Start
 * clears both tables, then runs CompareInternalCode, which calls InternalTraderCode and reports
 * through its ref flag whether any trader row was added. Both tables must already have the columns
 * the two Add methods write.
 */
using System;
using System.Data;
using ra.port.DocClass;


namespace ra.port.eGatewayLib.CompareCode
{
    public class CompareBPIC
    {
        BookingPilot appBP = new BookingPilot();
        DataTable dtNewCode = new DataTable();
        DataTable dtTraderCode = new DataTable();//Info if customer not in our system
        InternalSqlMethod intSql = new InternalSqlMethod();

        public string ErrMsg = "";

        public CompareBPIC(ref BookingPilot app, ref DataTable dtNew, ref DataTable dtTrader)
        {
            appBP = app;
            dtNewCode = dtNew;
            dtTraderCode = dtTrader;
        }

        public bool Start(ref bool bEnable)
        {
            bool bRet = false;

            dtNewCode.Rows.Clear();
            dtTraderCode.Rows.Clear();

            bRet = CompareInternalCode(ref bEnable);

            return bRet;
        }

        #region Compare Internal Code
        /// <summary>
        /// Returns true whenever the check finishes without an exception, whether or not a row was
        /// added. lShow is true only when the trader table holds at least one row. On an exception
        /// both are false and ErrMsg holds the 3001 message.
        /// </summary>
        public bool CompareInternalCode(ref bool lShow)
        {
            bool bRet = false;

            try
            {
                InternalTraderCode();

                if (dtTraderCode.Rows.Count > 0 && dtTraderCode != null)
                {
                    bRet = true;
                    lShow = true;
                }
                else
                {
                    bRet = true;
                    lShow = false;
                }
            }
            catch (Exception ex)
            {
                bRet = false;
                lShow = false;
                ErrMsg = "3001 - Error catched CompareInternalCode() -> " + ex.Source + ", " + ex.Message;
            }

            return bRet;
        }

        public void StandardCode()
        {
        }

        public void InternalTraderCode()
        {
            Partner sa = appBP.sa;
            if (sa != null)
            {
                // When the agent is null or its code is empty, no lookup is done and no row is
                // added.
                if (sa.code != "")
                {
                    if (!intSql.MasterRecordExist("MW_Ship_Agent_File", sa.code)) AddToTraderCodeTable("SA Code", "Invalid SA Code.");
                }
            }
        }
        #endregion

        private void AddToNewCodeTable(string TableName, string code_type, string Code, string desc, string Remark)
        {
            // An empty code is dropped without adding a row.
            if (Code == "") return;

            DataRow dr = dtNewCode.NewRow();

            dr["TableName"] = TableName;
            dr["Type"] = code_type;
            dr["Code"] = Code;
            dr["Description"] = desc;
            dr["code_desc"] = Remark;
            dtNewCode.Rows.Add(dr);
        }
        private void AddToTraderCodeTable(string type, string remark)
        {
            DataRow dr = dtTraderCode.NewRow();

            // Ids count from 1 because Start clears the table first: the first row gets 1, the
            // second gets 2.
            dr["id"] = dtTraderCode.Rows.Count + 1;
            dr["type"] = type;
            dr["remark"] = remark;

            dtTraderCode.Rows.Add(dr);
        }
    }
}
