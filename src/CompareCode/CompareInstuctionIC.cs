/*
 * Checks the partner's SA code against a local master table and records each failed check as a row
 * in a trader-code table supplied by the caller. The constructor keeps the caller's Partner and
 * both DataTables, so rows added here show up in the caller's tables. Start clears both tables and
 * then calls CompareInternalCode, which runs InternalTraderCode and sets the show flag from the
 * trader-code row count.
 */
using System;
using System.Data;
using System.Windows.Forms;

using ra.port.DocClass;

namespace ra.port.eGatewayLib.CompareCode
{
    public class CompareInstuctionIC
    {
        Partner partner = new Partner();
        DataTable dtNewCode = new DataTable();
        DataTable dtTraderCode = new DataTable();
        InternalSqlMethod intSql = new InternalSqlMethod();

        public string ErrMsg = "";

        /// <summary>
        /// The tables must already have the columns the Add methods write: id, type and remark for
        /// trader codes, and TableName, Type, Code, Description and code_desc for new codes.
        /// </summary>
        public CompareInstuctionIC(ref Partner app, ref DataTable dtNew, ref DataTable dtTrader)
        {
            partner = app;
            dtNewCode = dtNew;
            dtTraderCode = dtTrader;
        }

        public bool Start(ref bool bEnable)
        {
            bool rtn = false;
            dtNewCode.Rows.Clear();
            dtTraderCode.Rows.Clear();

            rtn = CompareInternalCode(ref bEnable);

            return rtn;
        }

        /// <summary>
        /// Returns true whenever the check completes, whether or not issues were found, and sets
        /// lShow to true once at least one trader-code row exists. Only an exception gives false,
        /// with lShow forced off and ErrMsg set to a 3001 message.
        /// </summary>
        public bool CompareInternalCode(ref bool lShow)
        {
            bool rtn = false;
            try
            {
                //get internal code from localdb, validate with code get from 3rd-party

                InternalTraderCode();

                if (dtTraderCode.Rows.Count > 0 && dtTraderCode != null)
                {
                    rtn = true;
                    lShow = true;//exist new flag, shows instruction to update new flag
                }
                else
                {
                    rtn = true;
                    lShow = false;
                }
            }
            catch (Exception e)
            {
                rtn = false;
                lShow = false;
                ErrMsg = "3001 - Error catched CompareInternalCode() -> " + e.Source + ", " + e.Message;
                return rtn;
            }

            return rtn;
        }

        public void InternalTraderCode()
        {
            //Account Holder Assignment
            if (partner != null && partner.code != "")
            {
                //has accept code
                if (!(intSql.MasterRecordExist("MW_Ship_Agent_File", partner.code)))
                    AddToTraderCodeTable("SA Code", "Invalid SA Code.");
            }
        }

        private void AddToNewCodeTable(string TableName, string code_type, string Code, string desc, string Remark)
        {
            if (Code == "") return;

            DataRow dr1 = dtNewCode.NewRow();
            dr1["TableName"] = TableName;
            dr1["Type"] = code_type;
            dr1["Code"] = Code;
            dr1["Description"] = desc;
            dr1["code_desc"] = Remark;
            dtNewCode.Rows.Add(dr1);
        }

        private void AddToTraderCodeTable(string type, string remark)
        {
            DataRow dr1 = dtTraderCode.NewRow();
            // Numbers each row from the current count, so after Start has cleared the table the
            // ids run 1, 2, 3.
            dr1["id"] = dtTraderCode.Rows.Count + 1;
            dr1["type"] = type;
            dr1["remark"] = remark;
            dtTraderCode.Rows.Add(dr1);
        }
    }
}
