/*
 * Checks the codes in a booking held in a BookingMachinery object against master tables, and
 * collects the unknown ones into two DataTables the caller supplies. The caller builds the tables
 * with the needed columns, passes them in and calls Start. Start empties both tables, then
 * CompareInternalCode runs StandardCode for the equipment list and InternalTraderCode for the SA
 * code. An unknown equipment code becomes a row in the new-code table, and an unknown SA code
 * becomes a row in the trader table. After Start, the caller reads those rows and the ref flag to
 * decide what to show.
 */
using System;
using System.Windows.Forms;
using System.Data;

using ra.port.DocClass;

namespace ra.port.eGatewayLib.CompareCode
{
    public class CompareBMIC
    {
        private BookingMachinery appBM = new BookingMachinery();
        private DataTable dtNewCode = new DataTable();
        private DataTable dtTraderCode = new DataTable();
        private InternalSqlMethod intSql = new InternalSqlMethod();
        public string ErrMsg = "";

        /// <summary>
        /// The tables are kept by reference, so rows added later land in the caller's own tables.
        /// </summary>
        public CompareBMIC(ref BookingMachinery app, ref DataTable dtNew, ref DataTable dtTrader )
        {
            appBM = app;
            dtNewCode = dtNew;
            dtTraderCode = dtTrader;
        }

        public bool Start(ref bool bEnable)
        {
            bool lResult = false;

            // Clearing first means a second run on the same tables reports only the current
            // booking, with no rows left over from an earlier run.
            dtNewCode.Rows.Clear();
            dtTraderCode.Rows.Clear();
            lResult = CompareInternalCode(ref bEnable);
            return lResult ;
        }

        /// <summary>
        /// Returns true whenever the checks ran, and lShow tells whether there is anything to show.
        /// An error inside StandardCode is passed on to this catch and returns false.
        /// </summary>
        public bool CompareInternalCode(ref bool lShow)
        {
            bool lResult = false;

            try
            {
                StandardCode();
                InternalTraderCode();
                // && binds tighter than ||, so lShow becomes true when either table holds at least
                // one row.
                if (dtNewCode.Rows.Count > 0 && dtNewCode != null || dtTraderCode.Rows.Count > 0 && dtTraderCode != null)
                {
                    lResult = true;
                    lShow = true;
                }
                else
                {
                    lResult = true;
                    lShow = false;
                }
            }
            catch (Exception ex)
            {
                lResult = false;
                lShow = false;
                ErrMsg = "3001 - Error catched CompareInternalCode() -> " + ex.Source + ", " + ex.Message;
            }
            return lResult;
        }

        public void StandardCode()
        {
            try
            {
                MachineInfoLst appEq = appBM.MachineryLst;
                for (int i = 0; i < appEq.Count; i++)
                {
                    // Each equipment entry is looked up by its code, so a missing code that
                    // appears twice yields two rows.
                    if (!intSql.MasterRecordExist("EquipmentList", appEq.Item(i).s_Equipment))
                        AddToNewCodeTable("EquipmentList", "Equipement Code", appEq.Item(i).s_Equipment, "", "");
                }
            }
            catch (Exception e)
            {
                ErrMsg = e.TargetSite + "- " + e.Message;
                throw;
            }
        }

        public void InternalTraderCode()
        {
            Partner appSA = appBM.sa;
            // A null partner or an empty code is skipped, so a booking without an SA adds no row.
            if (appSA != null && appSA.code != "")
            {
                if (!intSql.MasterRecordExist("MW_Ship_Agent_File", appSA.code))
                    AddToTraderCodeTable("SA Code", "Invalid SA Code.");
            }
        }

        //***************************************************************
        //SET TABLE SECTION
        //***************************************************************
        private void AddToNewCodeTable(string TableName, string code_type, string Code, string desc, string Remark)
        {
            // Blank codes are dropped here rather than reported as unknown.
            if (Code == "")
                return;
            DataRow dr = dtNewCode.NewRow();
            // The table must already define these columns; DataRow throws on an unknown column
            // name.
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
            // Ids are 1-based in insertion order: an empty table gives 1, and one existing row
            // gives 2.
            dr["id"] = dtTraderCode.Rows.Count + 1;
            dr["type"] = type;
            dr["remark"] = remark;
            dtTraderCode.Rows.Add(dr);
        }
    }
}
