/*
 * Compares one berth-booking application with every other stored application that has the same
 * from_id, refNo, roc_no and user_id, and builds one table of differences for each of those
 * applications. Start first loads the matches into the "listing" table of ds and marks this
 * application's own row as deleted. For each remaining row it then loads that stored application
 * and lets CompareDataUtil fill a new table named after its own_refNo. Callers read the results
 * from the public ds. ErrMsg is non-empty after any failure, which makes Start return false.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data;

namespace ra.port.eGatewayLib.CompareData
{
    public class CompareBerth
    {
        #region "Constants"

        CompareDataUtil Cdata;

        ra.port.DocClass.BookingBerth CprBB;
        ra.port.DocClass.BookingBerth MthBB;
        #endregion

        #region "Class as global var"

        eGatewayAdapter gwAdapter = new eGatewayAdapter();
        public DataSet ds = new DataSet();

        #endregion

        #region "Work Var"

        public string ErrMsg = "";
        #endregion

        public CompareBerth(ref ra.port.DocClass.BookingBerth FromBB)
        {
            MthBB = FromBB;
        }

        private static string Quote(string value)
        {
            // Doubles single quotes so a value can sit inside a quoted SQL literal or DataTable
            // filter literal; null becomes an empty string.
            return value == null ? "" : value.Replace("'", "''");
        }

        public bool Start()
        {
            bool bREt = true;

            GetOtherBBList();
            // The comparison runs only when the listing loaded without error.
            if (ErrMsg == "") GetBBCompareList();

            if (ErrMsg != "") bREt = false;
            return bREt;
        }
        private void GetOtherBBList()
        {
            gwAdapter.SetBookBerthAd();

            string sSql;
            sSql = "Select from_id,own_RefNo,refNo,roc_no,user_id,apply_on,apply_status,approve_status from book_berth"
                 + " where from_id='" + Quote(MthBB.sender.fromID)
               + "' and refNo='" + Quote(MthBB.auth.refNo)
               + "' and roc_no='" + Quote(MthBB.auth.rocNo)
               + "' and user_id='" + Quote(MthBB.auth.userId)
               + "' order by apply_on";

            if (!PortSqlMethod.sqlEGateway.OpenTable("listing", sSql, ref ds, ref gwAdapter.adBookBerth))
            {
                ErrMsg = PortSqlMethod.sqlEGateway.GetErrorMsg + " Open Connection";
            }
            else
            {
                // remove own order booking
                DataRow[] ro = ds.Tables["listing"].Select("own_RefNo='" + Quote(MthBB.appHeader.own_refNo) + "'");
                // A row that came from the database is only marked Deleted, not removed, which is
                // why GetBBCompareList checks RowState. Only the first matching row is marked.
                if (ro.Length > 0)
                    ro[0].Delete();
            }

        }
        private void GetBBCompareList()
        {
            string own_refNo = "";

            foreach (DataRow row in ds.Tables["listing"].Rows)
            {
                if (row.RowState != DataRowState.Deleted)
                {
                    own_refNo = row["own_refNo"].ToString();

                    GetBBCompare(own_refNo);

                    // For example, a listing of A (this application), B and C, ordered by
                    // apply_on, ends with tables "B" and "C" added next to "listing".
                    DataTable ds1 = ds.Tables.Add(own_refNo);
                    CompareBBData(ref ds1);
                }

            }
        }
        private void GetBBCompare(string own_refNo)
        {
            ProcessBB procBB = new ProcessBB();

            if (!procBB.GetApplyBB(own_refNo))
            {
                ErrMsg = procBB.errMsg;
                return;
            }
               
            // CprBB is overwritten on every call and is read by CompareBBData straight after.
            CprBB = procBB.appBB;
        }
        private void CompareBBData(ref DataTable dt)
        {
            try
            {
                // CompareDataUtil writes into the table it is given. The string arguments label
                // the fields being compared, and an empty label is passed for SCN.
                Cdata = new CompareDataUtil(ref dt);

                Cdata.CompareHeader(CprBB.appHeader, MthBB.appHeader);
                Cdata.CompareAuth(CprBB.auth, MthBB.auth);
                Cdata.CompareSender(CprBB.sender, MthBB.sender);
                Cdata.CompareApplicant(CprBB.applicant, MthBB.applicant);
                Cdata.CompareTradingPartner(CprBB.sa, MthBB.sa, "SA");
                Cdata.CompareSCN(CprBB.scnInfo, MthBB.scnInfo, "");
                Cdata.CompareValue(CprBB.s_RequestedBerth, MthBB.s_RequestedBerth, "Request Berth");
                Cdata.CompareValue(CprBB.s_SpecialRequest, MthBB.s_SpecialRequest, "Special Request");
                
            }
            catch (Exception ex)
            {
                // An exception skips the remaining comparisons for this application and leaves
                // ErrMsg set, so Start returns false.
                ErrMsg = ex.TargetSite + ": " + ex.Message;
            }
        }

    }
}
