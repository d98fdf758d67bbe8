/*
 * Checks the shipping-agent code of a shift-vessel application against an internal master table.
 * Any failure is reported as a row in a DataTable supplied by the caller. The constructor keeps
 * the caller's application and both result tables, so rows added here appear in the caller's own
 * tables. Start clears the tables, then CompareInternalCode runs the lookup and reports through a
 * ref flag whether it produced any rows.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace ra.port.eGatewayLib.CompareCode
{
    public class CompareSVIC
    {
        private ra.port.DocClass.ApplyShiftingVsl appSV = new ra.port.DocClass.ApplyShiftingVsl();
        private DataTable dtNewCode = new DataTable();
        private DataTable dtTraderCode = new DataTable();

        private InternalSqlMethod intSql = new InternalSqlMethod();

        public string ErrMsg = "";

        /// <summary>
        /// The tables are held by reference, so they must already have the columns that the Add
        /// methods write.
        /// </summary>
        public CompareSVIC(ref ra.port.DocClass.ApplyShiftingVsl app, ref DataTable dtNew, ref DataTable dtTrader)
        {
            appSV = app;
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
        /// <summary>
        /// Returns true whenever the lookup finishes without an exception, even when it finds a
        /// problem. lShow is true only when the trader-code table ends with at least one row. On an
        /// exception both are false and ErrMsg holds the exception's source and message.
        /// </summary>
        public bool CompareInternalCode(ref bool lShow)
        {
            bool bRet = false;

            try
            {
                InternalTraderCode();

                if (dtTraderCode.Rows.Count > 0)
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
            catch (Exception c)
            {
                bRet = false;
                lShow = false;
                ErrMsg = "3001 - Error catched CompareInternalCode() -> " + c.Source + ", " + c.Message;
            }

            return bRet;
        }
        public void InternalTraderCode()
        {
            ra.port.DocClass.Partner sa;

            sa = appSV.sa;
            // A missing partner or an empty code skips the lookup, so no row is added.
            if (sa != null && sa.code != "")
            {
                if (!intSql.MasterRecordExist("MW_Ship_Agent_File", sa.code))
                    AddToTraderCodeTable("SA Code", "Invalid SA Code.");
            }
        }

        private void AddToNewCodeTable(string TableName, string code_type, string Code, string desc, string Remark)
        {
            // An empty code adds nothing. Otherwise the table must have TableName, Type, Code,
            // Description and code_desc columns.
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

            // The id comes from the current row count, so after Start clears the table the first
            // problem gets id 1 and the next gets id 2.
            dr["id"] = dtTraderCode.Rows.Count + 1;
            dr["type"] = type;
            dr["remark"] = remark;

            dtTraderCode.Rows.Add(dr);
        }

    }
}
