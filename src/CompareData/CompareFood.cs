/*
 * Compares a food booking with the other food bookings that share its sender, reference number,
 * ROC number and user, and produces one DataTable of differences for each of those bookings. Start
 * first loads the matching header rows into the "listing" table of ds and marks the booking's own
 * row as deleted. Then, for each remaining row, it loads that booking through ProcessBF and has
 * CompareDataUtil fill a new table named after the booking's own reference number. Failures only
 * set ErrMsg, which Start turns into a false result.
 */
using System;
using System.Windows.Forms;
using System.Data;
using ra.port.DocClass;

namespace ra.port.eGatewayLib.CompareData
{
    public class CompareFood
	{
        CompareDataUtil Cdata;
		BookingFood CprBF;
        BookingFood MthBF;
        private eGatewayAdapter gwAdapter = new eGatewayAdapter();
        public DataSet ds = new DataSet();

		public string ErrMsg="";

        public CompareFood(ref BookingFood FromBF)
		{
			MthBF = FromBF;
		}

        public bool Start()
        {
            bool retVal = true;
            GetOtherBFList();
            // The null test keeps GetBFCompareList from running when no listing table was loaded.
            if (ds.Tables["listing"] != null) GetBFCompareList();
            if (ErrMsg != "") retVal = false;
            return retVal;
        }

        private static string SqlValue(string value)
        {
            // Doubles single quotes so a value can sit inside the quoted literals of the SQL text
            // and of the row filter. For example, O'Neil becomes O''Neil.
            return value == null ? null : value.Replace("'", "''");
        }

        private void GetOtherBFList()
        {
            gwAdapter.SetBookFoodAd();
            string strSql = "Select from_id,own_RefNo,refNo,roc_no,user_id,apply_on,apply_status,approve_status from book_food_hdr where from_id='" +
                            SqlValue(MthBF.sender.fromID) + "' and refNo='" + SqlValue(MthBF.auth.refNo) + "' and roc_no='" + SqlValue(MthBF.auth.rocNo) + 
                            "' and user_id='" + SqlValue(MthBF.auth.userId) + "' order by apply_on";
            if (!PortSqlMethod.sqlEGateway.OpenTable("listing", strSql, ref ds, ref gwAdapter.adBookFoodHdr))
            {
                ErrMsg = PortSqlMethod.sqlEGateway.GetErrorMsg + " Open Connection";
                return;
            }
            else
            {
                DataRow[] dr = ds.Tables["listing"].Select("own_RefNo='" + SqlValue(MthBF.appHeader.own_refNo) + "'");
                // Only the first match is marked. GetBFCompareList skips rows whose RowState is
                // Deleted, so the booking is never compared with itself.
                if (dr.Length > 0) dr[0].Delete();
            }
        }
        private void GetBFCompareList()
        {
            string own = "";
            foreach (DataRow dr in ds.Tables["listing"].Rows)
            {
                if (dr.RowState == DataRowState.Deleted) continue;
                own = dr["own_refNo"].ToString();
                GetBFCompare(own);
                // The new table is named after own_refNo. A repeated name makes Tables.Add throw,
                // and there is no catch around this call.
                DataTable dtCBF = ds.Tables.Add(own);
                CompareBFData(ref dtCBF);
            }
        }

        private void GetBFCompare(string own_refNo)
        {
            ProcessBF processBF = new ProcessBF();
            if (!processBF.GetApplyBF(own_refNo))
                ErrMsg = processBF.errMsg;

            else CprBF = processBF.appBF;
        }

        private void CompareBFData(ref DataTable dt)
        {
            try
            {
                Cdata = new CompareDataUtil(ref dt);

                // CprBF is the stored booking and MthBF the booking being checked, and every call
                // passes them in that order.
                Cdata.CompareHeader(CprBF.appHeader, MthBF.appHeader);
                Cdata.CompareAuth(CprBF.auth, MthBF.auth);
                Cdata.CompareSender(CprBF.sender, MthBF.sender);
                Cdata.CompareApplicant(CprBF.applicant, MthBF.applicant);
                Cdata.CompareTradingPartner(CprBF.sa, MthBF.sa, "SA");
                Cdata.CompareSCN(CprBF.scnInfo, MthBF.scnInfo, "");
                Cdata.CompareFoodInfoLst(CprBF.requiredFoodLst, MthBF.requiredFoodLst , "");
                Cdata.CompareValue(CprBF.s_bookDate, MthBF.s_bookDate, "Booking Date");
            }
            catch (Exception err)
            {
                ErrMsg = err.TargetSite + ": " + err.Message;
            }
        }
	}
}
