/*
 * Looks up each cargo code of an export booking in the cargo type master table, and records every
 * code it does not find as a row in a new-code table that the caller supplies. The constructor
 * keeps references to the caller's booking and both DataTables. Start clears both tables, then
 * CompareInternalCode runs StandardCode over appEB.cargoInfoLst and sets its ref flag from whether
 * any new-code row was added. In this flow only the new-code table receives rows.
 */
using System;
using System.Data;
using ra.port.DocClass;

namespace ra.port.eGatewayLib.CompareCode
{
    public class CompareEBIC
    {
        ApplyExportBooking appEB = new ApplyExportBooking();
        DataTable dtNewCode = new DataTable();
        DataTable dtTraderCode = new DataTable();//Info if customer not in our system
        InternalSqlMethod intSql = new InternalSqlMethod();

        public string ErrMsg = "";

        public CompareEBIC(ref ApplyExportBooking app, ref DataTable dtNew, ref DataTable dtTrader)
        {
            appEB = app;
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
        /// Success means no exception was thrown, and lShow follows the row count of dtNewCode.
        /// When StandardCode rethrows, the message it wrote is replaced by the 3001 message set in
        /// the catch below, so that is the one ErrMsg keeps.
        /// </summary>
        public bool CompareInternalCode(ref bool lShow)
        {
            bool bRet = false;

            try
            {
                StandardCode(ref appEB.cargoInfoLst);

                if (dtNewCode.Rows.Count > 0 && dtNewCode != null)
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

        /// <summary>
        /// Any error here is recorded in ErrMsg and passed on, so CompareInternalCode reports
        /// failure.
        /// </summary>
        public void StandardCode(ref CargoInfoLst cargoLst)
        {
            try
            {
                int i = 0;
                // Walks the list by index from 0 to Count - 1, so an empty list adds nothing. Each
                // item whose code the lookup does not find adds its own row, so a missing code
                // that appears three times in the list gives three rows.
                while (i < cargoLst.Count)
                {
                    if (!intSql.MasterRecordExist("MW_Cargo_Type_Code_Table", cargoLst.Item(i).s_cargo_code))
                        AddToNewCodeTable("MW_Cargo_Type_Code_Table", "Cargo Code", cargoLst.Item(i).s_cargo_code, "", "");
                    i++;
                }
            }
            catch (Exception ex)
            {
                ErrMsg = ex.TargetSite + "- " + ex.Message;
                throw;
            }
           
        }

        public void InternalTraderCode()
        {
        }
        #endregion

        private void AddToNewCodeTable(string TableName, string code_type, string Code, string desc, string Remark)
        {
            // A cargo item with an empty code gives no row, even when the lookup did not find it.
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

            // Ids count from 1 because Start clears the table first, giving 1, 2, 3 in the order
            // rows are added.
            dr["id"] = dtTraderCode.Rows.Count + 1;
            dr["type"] = type;
            dr["remark"] = remark;

            dtTraderCode.Rows.Add(dr);
        }
    }
}
