/*
 * Compares one booking-gang application, the one passed to the constructor, against every other
 * stored application with the same sender ID, reference number, ROC number and user ID. Start
 * first lists the matching header rows into the "listing" table of the public DataSet and marks
 * the row for the application itself as deleted. For each remaining row it then loads that
 * application and fills a new table, named after its own reference number, with the differences
 * CompareDataUtil finds. Failures are reported through ErrMsg and not as exceptions.
 */
using System;

namespace ra.port.eGatewayLib.CompareData
{
    public class ComparGang
    {
        private eGatewayAdapter gwAdapter = new eGatewayAdapter();
        public System.Data.DataSet ds = new System.Data.DataSet();
        private CompareDataUtil Cdata;
        private ra.port.DocClass.BookingGang CprBG;
        private ra.port.DocClass.BookingGang MthBG;
        public string ErrMsg = "";

        /// <summary>
        /// The ref parameter is only read. MthBG keeps the same object reference, so any later
        /// change to the caller's instance shows up during comparison.
        /// </summary>
        public ComparGang(ref ra.port.DocClass.BookingGang FromBG)
        {
            MthBG = FromBG;
        }

        private static string SqlText(string value)
        {
            // Doubles single quotes so a value can sit inside a quoted SQL literal: O'Neil becomes
            // O''Neil. Null is returned as null.
            return value == null ? null : value.Replace("'", "''");
        }

        public bool Start()
        {
            bool bReturn = true;
            GetOtherBGList();
            GetBGCompareList();
            // Any step may set ErrMsg. It starts empty and is not cleared here, so true means no
            // step has reported an error.
            if (ErrMsg != "")
                bReturn = false;
            return bReturn;
        }

        private void GetOtherBGList()
        {
            gwAdapter.SetBookGangAd();
            string scmd = "Select from_id,own_RefNo,refNo,roc_no,user_id,apply_on,apply_status,approve_status " +
                            "from book_gang_hdr " +
                            "where from_id='" + SqlText(MthBG.sender.fromID) +
                            "' and refNo='" + SqlText(MthBG.auth.refNo) +
                            "' and roc_no='" + SqlText(MthBG.auth.rocNo) +
                            "' and user_id='" + SqlText(MthBG.auth.userId) +
                            "' order by apply_on";

            if (!PortSqlMethod.sqlEGateway.OpenTable("listing", scmd, ref ds, ref gwAdapter.adBookGangHdr))
            {
                ErrMsg = PortSqlMethod.sqlEGateway.GetErrorMsg + " Open Connection";
                return;
            }
            // The application being compared also appears in its own listing. Delete only marks
            // its row as Deleted, so the loop in GetBGCompareList skips it. Only the first match
            // is marked.
            System.Data.DataRow[] rows = ds.Tables["listing"].Select("own_RefNo='" + MthBG.appHeader.own_refNo + "'");
            if (rows.Length > 0)
                rows[0].Delete();
        }

        private void GetBGCompareList()
        {
            string own_refNo = "";
            System.Data.DataTable dt;
            // The table is absent when the listing query could not be opened.
            if (ds.Tables["listing"] == null)
                return;
            foreach (System.Data.DataRow r in ds.Tables["listing"].Rows)
            {
                if (r.RowState != System.Data.DataRowState.Deleted)
                {
                    own_refNo = r["own_refNo"].ToString();
                    GetBGCompare(own_refNo);
                    // Each compared application gets its own result table in the shared DataSet,
                    // named by its own reference number.
                    dt = ds.Tables.Add(own_refNo);
                    CompareBGData(ref dt);
                }
            }
        }

        private void GetBGCompare(string own_refNo)
        { 
            ra.port.eGatewayLib.ProcessBG pBG = new ProcessBG();
            if (!pBG.GetApplyBG(own_refNo))
            { ErrMsg = pBG.errMsg; return; }
            // CprBG is replaced only when the load succeeds.
            CprBG = pBG.appBG;
        }

        private void CompareBGData(ref System.Data.DataTable dt)
        {
            try
            {
                // Each call writes the differences for one section into dt. The last argument
                // labels the section in the output.
                Cdata = new CompareDataUtil(ref dt);
                Cdata.CompareHeader(CprBG.appHeader, MthBG.appHeader);
                Cdata.CompareAuth(CprBG.auth, MthBG.auth);
                Cdata.CompareSender(CprBG.sender, MthBG.sender);
                Cdata.CompareApplicant(CprBG.applicant, MthBG.applicant);
                Cdata.CompareTradingPartner(CprBG.sa, MthBG.sa, "SA");
                Cdata.CompareSCN(CprBG.scnInfo, MthBG.scnInfo, "");
                Cdata.CompareValue(CprBG.s_BookDate, MthBG.s_BookDate, "Booking Date");
                Cdata.CompareValue(CprBG.s_TallyClerk, MthBG.s_TallyClerk, "Tally Clerk");
                Cdata.CompareGangInfoLst(CprBG.requiredGangLst, MthBG.requiredGangLst, "");
            }
            catch (Exception ex)
            {
                ErrMsg = ex.TargetSite + ": " + ex.Message;
            }
        }
    }
}
