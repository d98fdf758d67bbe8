/*
 * Builds a per-day reference number for a document type from a counter kept in the apply_LCB_No
 * table. The single method reads today's counter row for the prefix, creates it at 1 or increments
 * it, and writes it back through the shared PortSqlMethod.sqlLCB helper and this instance's
 * lcbAdapter. Only once the update succeeds is the result formatted into refNo. Failures leave
 * refNo unchanged, return false and put the reason in errMsg.
 */
using System;
using System.Data;

namespace ra.port.eGatewayLib
{
    public class LCBSqlMethod
    {
        public LCBAdapter lcbAdapter = new LCBAdapter();
        public string errMsg = "";

        public LCBSqlMethod()
        {
        }

        public bool GetLCBRefNo(ref string refNo, string docType)
        {
            bool blnVal = false;
            DataSet ds = new DataSet();
            DataRow dr = null;
            // Invariant culture keeps '/' as the separator whatever the machine's locale, so
            // removing it always leaves eight digits in month-day-year order, the key stored in
            // apply_date.
            string dateSql = DateTime.Today.ToString("MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture);
            dateSql = dateSql.Replace("/", "");
            try
            {
                // The adapter is prepared before OpenTable, which takes adSysCounter by reference
                // and uses it again in UpdateTable below.
                this.lcbAdapter.SetSysCounterAd();
                // Doubling single quotes keeps a quote in docType inside the SQL string literal.
                string safeDocType = (docType ?? "").Replace("'", "''");
                string SQL = "Select * from apply_LCB_No where prefix ='" + safeDocType + "' and apply_date='" + dateSql + "' AND (Trx = 'I')";
                if (PortSqlMethod.sqlLCB.OpenTable("apply_LCB_No", SQL, ref ds, ref this.lcbAdapter.adSysCounter) == false)
                {
                    errMsg = "Open Table :" + PortSqlMethod.sqlLCB.GetErrorMsg;
                    return blnVal;
                }
                int refCounter = 0;
                if (ds.Tables["apply_LCB_No"].Rows.Count == 0)
                {
                    dr = ds.Tables["apply_LCB_No"].NewRow();
                    dr["prefix"] = docType;
                    dr["apply_date"] = dateSql;
                    dr["counter"] = 1;
                    dr["Trx"] = "I";
                    ds.Tables["apply_LCB_No"].Rows.Add(dr);
                    refCounter = 1;
                }
                else
                {
                    // An existing row has its stored counter raised by one, so a row holding 6
                    // yields 7.
                    refCounter = Utility.ConvertObjToInt32(ds.Tables["apply_LCB_No"].Rows[0]["counter"]) + 1;
                    ds.Tables["apply_LCB_No"].Rows[0]["counter"] = refCounter;
                }
                // The new or changed row is saved before refNo is assigned, so a failed save never
                // hands out a number.
                if (PortSqlMethod.sqlLCB.UpdateTable("apply_LCB_No", ref this.lcbAdapter.adSysCounter, ref ds) == false)
                {
                    errMsg = "Update Table: " + PortSqlMethod.sqlLCB.GetErrorMsg;
                    return blnVal;
                }
                string nYear, nMonth, nDay, sqlDate;
                nYear = DateTime.Today.Year.ToString();
                nMonth = DateTime.Today.Month.ToString().PadLeft(2, '0');
                nDay = DateTime.Today.Day.ToString().PadLeft(2, '0');
                // This display date is day-month-year, unlike the month-day-year apply_date key
                // above.
                sqlDate = nDay + nMonth + nYear;
                // PadLeft sets only a minimum width: counter 7 gives "0007", while 12345 stays
                // five digits.
                refNo = docType + sqlDate + refCounter.ToString().PadLeft(4, '0');
                blnVal = true;
            }
            catch (Exception ex)
            {
                errMsg = "Error catch at GetLCBRefNo() -> " + ex.Source + ", " + ex.Message;
            }
            finally
            {
                ds = null;
            }
            return blnVal;
        }
    }
}
