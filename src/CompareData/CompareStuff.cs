/*
 * Finds other applications in Ins_Stuff_hdr filed under the same from_id, refNo, roc_no and
 * user_id as a given one, and compares each with it field by field. Start loads the matching
 * headers into the "listing" table of the public DataSet and drops the given application's own
 * row. It then loads each remaining application through ProcessStuff and writes its differences
 * into a table named after its own reference number. Any error lands in ErrMsg and makes Start
 * return false.
 */
using ra.port.DocClass;

namespace ra.port.eGatewayLib.CompareData
{
    public class CompareStuff
    {
        private CompareDataUtil Cdata;
        private Stuff CprSTF;
        private Stuff MthSTF;
        private eGatewayAdapter gwAdapter = new eGatewayAdapter();
        public System.Data.DataSet ds = new System.Data.DataSet();
        public string ErrMsg = "";

        public CompareStuff(ref Stuff FromSTF)
        {
            MthSTF = FromSTF;
        }

        public bool Start()
        {
            bool bComplete = true;

            GetOtherSTFList();
            // The per-application comparison runs only when the listing query succeeded.
            if (ErrMsg == "") GetSTFCompareList();

            if (ErrMsg != "")
                bComplete = false;
            return bComplete;
        }

        private static string SqlStr(string value)
        {
            // Doubles single quotes for use inside a quoted SQL literal or a Select filter; null
            // is returned unchanged.
            return value == null ? value : value.Replace("'", "''");
        }

        private void GetOtherSTFList()
        {
            gwAdapter.SetStuffAd();
            string sql = "Select from_id,own_RefNo,refNo,roc_no,user_id,apply_on,apply_status,approve_status from Ins_Stuff_hdr where "
                + "from_id='" + SqlStr(MthSTF.senderInfo.fromID) + "' and refNo='" + SqlStr(MthSTF.authInfo.refNo) + "' and roc_no='" + SqlStr(MthSTF.authInfo.rocNo) + "' and user_id='" + SqlStr(MthSTF.authInfo.userId)
                + "' order by apply_on";
            if (!PortSqlMethod.sqlEGateway.OpenTable("listing", sql, ref ds, ref gwAdapter.adStuffHdr))
            {
                ErrMsg = PortSqlMethod.sqlEGateway.GetErrorMsg + " Open Connection";
            }
            else
            {
                // Only the first row with the given application's own reference number is deleted,
                // so the application is not compared with itself.
                System.Data.DataRow[] drs = ds.Tables["listing"].Select("own_RefNo='" + SqlStr(MthSTF.appHeader.own_refNo) + "'");
                if (drs.Length > 0)
                    drs[0].Delete();
            }
        }

        private void GetSTFCompareList()
        {
            string own_refNo = "";
            foreach (System.Data.DataRow dr in ds.Tables["listing"].Rows)
            {
                // Skips the row deleted in GetOtherSTFList.
                if (dr.RowState != System.Data.DataRowState.Deleted)
                {
                    own_refNo = dr["own_refNo"].ToString();
                    GetSTFCompare(own_refNo);
                    // Table names must be unique in the DataSet; a repeated own reference number
                    // makes Tables.Add throw outside the try below.
                    System.Data.DataTable dt = ds.Tables.Add(own_refNo);
                    CompareSTFData(ref dt);
                }
            }
        }

        private void GetSTFCompare(string own_refNo)
        {
            ProcessStuff ps = new ProcessStuff();
            if (!ps.GetStuffInfo(own_refNo))
                ErrMsg = ps.errMsg;
            else
                CprSTF = ps.appStuff;
        }

        private void CompareSTFData(ref System.Data.DataTable dt)
        {
            try
            {
                Cdata = new CompareDataUtil(ref dt);
                Cdata.CompareHeader(CprSTF.appHeader, MthSTF.appHeader);
                Cdata.CompareAuth(CprSTF.authInfo, MthSTF.authInfo);
                Cdata.CompareSender(CprSTF.senderInfo, MthSTF.senderInfo);
                Cdata.CompareApplicant(CprSTF.applicant, MthSTF.applicant);
                Cdata.CompareSCN(CprSTF.scnInfo, MthSTF.scnInfo, "");
                Cdata.CompareTradingPartner(CprSTF.SA, MthSTF.SA, "SA");
                Cdata.CompareValue(CprSTF.Dest, MthSTF.Dest, "Destination");
                Cdata.CompareValue(CprSTF.Stuff_Date, MthSTF.Stuff_Date, "Stuff Date");
                Cdata.CompareStuffInfoLst(CprSTF.CStuff, MthSTF.CStuff, "Stuffing List");
            }
            catch (System.Exception ex)
            {
                // The exception stops only this application's comparison; the remaining rows are
                // still processed, and Start reports false.
                ErrMsg = ex.TargetSite + ": " + ex.Message;
            }
        }
    }
}
