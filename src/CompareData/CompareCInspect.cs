/*
 * Finds other applications in apply_cont_inspect_hdr filed under the same from_id, refNo, roc_no
 * and user_id as a given one, and compares each of them field by field with the given application.
 * Start first loads the matching headers into the "listing" table of the public DataSet and
 * removes the given application's own row. For each remaining row, it loads the full application
 * and writes the differences into a new table named after that row's own reference number. Errors
 * from every step go into ErrMsg, and Start returns false whenever ErrMsg is not empty; the caller
 * then reads the per-application tables from ds.
 */
using ra.port.DocClass;

namespace ra.port.eGatewayLib.CompareData
{
    public class CompareCInspect
    {
        private CompareDataUtil Cdata;
        private ApplyContInspection CprCI;
        private ApplyContInspection MthCI;
        private eGatewayAdapter gwAdapter = new eGatewayAdapter();
        public System.Data.DataSet ds = new System.Data.DataSet();
        public string ErrMsg = "";

        public CompareCInspect(ref ApplyContInspection FromCInspect)
        {
            MthCI = FromCInspect;
        }

        public bool Start()
        {
            bool bComplete = true;

            GetOtherCIList();
            // Skipping the comparison after a failed query keeps the loop from reading a listing
            // that did not load.
            if (ErrMsg == "")
                GetCICompareList();

            if (ErrMsg != "")
                bComplete = false;
            return bComplete;
        }

        private static string SqlStr(string value)
        {
            // Doubles each single quote so a value can sit inside a quoted literal, e.g. O'Hara
            // becomes O''Hara; null passes through and then concatenates as an empty string.
            return value == null ? value : value.Replace("'", "''");
        }

        private void GetOtherCIList()
        {
            gwAdapter.SetContInspectAd();
            string sql = "Select from_id,own_RefNo,refNo,roc_no,user_id,req_type,apply_on,apply_status,approve_status from apply_cont_inspect_hdr where "
                + "from_id='" + SqlStr(MthCI.senderInfo.fromID) + "' and refNo='" + SqlStr(MthCI.authInfo.refNo) + "' and roc_no='" + SqlStr(MthCI.authInfo.rocNo) + "' and user_id='" + SqlStr(MthCI.authInfo.userId)
                + "' order by apply_on";
            if (!PortSqlMethod.sqlEGateway.OpenTable("listing", sql, ref ds, ref    gwAdapter.adContInspectHdr))
            {
                ErrMsg = PortSqlMethod.sqlEGateway.GetErrorMsg + " Open Connection";
            }
            else
            {
                // DataTable.Select filters quote strings the same way, so SqlStr also serves here.
                // Only the first match is removed, which keeps the given application out of its
                // own comparison.
                System.Data.DataRow[] drs = ds.Tables["listing"].Select("own_RefNo='" + SqlStr(MthCI.appHeader.own_refNo) + "'");
                if (drs.Length > 0)
                    drs[0].Delete();
            }
        }

        private void GetCICompareList()
        {
            string own_refNo = "";
            string req_type = "";
            foreach (System.Data.DataRow dr in ds.Tables["listing"].Rows)
            {
                // Rows removed by the step above are passed over here.
                if (dr.RowState != System.Data.DataRowState.Deleted)
                {
                    own_refNo = dr["own_refNo"].ToString();
                    req_type = dr["req_type"].ToString();
                    // A failed load sets ErrMsg but does not stop the loop, so Start still reports
                    // false at the end.
                    GetCICompare(own_refNo, req_type);
                    // Each compared application gets its own table in ds. DataSet.Tables.Add
                    // throws when a name is already used, so two listing rows with the same own
                    // reference number stop the loop.
                    System.Data.DataTable dt = ds.Tables.Add(own_refNo);
                    CompareCIData(ref dt);
                }
            }
        }

        private void GetCICompare(string own_refNo, string req_type)
        {
            ProcessCInspect pc = new ProcessCInspect();
            if (!pc.GetApplyCInspect(own_refNo, req_type))
                ErrMsg = pc.errMsg;
            else
                CprCI = pc.appCInspect;
        }

        private void CompareCIData(ref System.Data.DataTable dt)
        {
            try
            {
                Cdata = new CompareDataUtil(ref dt);
                // In every comparison call, the loaded application goes first and the given one
                // second.
                Cdata.CompareHeader(CprCI.appHeader, MthCI.appHeader);
                Cdata.CompareAuth(CprCI.authInfo, MthCI.authInfo);
                Cdata.CompareSender(CprCI.senderInfo, MthCI.senderInfo);
                Cdata.CompareApplicant(CprCI.applicant, MthCI.applicant);
                Cdata.CompareContainerInfoLst(CprCI.contLst, MthCI.contLst, "");
                Cdata.CompareTradingPartner(CprCI.sa, MthCI.sa, "SA");
                Cdata.CompareValue(CprCI.scn.scnNo, MthCI.scn.scnNo, "SCN");
                Cdata.CompareValue(CprCI.Req_Type, MthCI.Req_Type, "Request Type");
                // Detail sections are compared only when both request types agree. A mismatch is
                // left to the Request Type row above, and a code outside the five cases gets no
                // detail comparison.
                if (CprCI.Req_Type == MthCI.Req_Type)
                {
                    switch (MthCI.Req_Type)
                    {
                        case "CI":
                            Cdata.CompareInsOpen(CprCI.Open, MthCI.Open, "Customs Inspection");
                            break;
                        case "PC":
                            Cdata.CompareInsPretrip(CprCI.Pretrip, MthCI.Pretrip, "Pretrip Injection");
                            break;
                        case "FU":
                            Cdata.CompareInsFumigation(CprCI.Fumigation, MthCI.Fumigation, "Fumigation");
                            break;
                        case "TC":
                            Cdata.CompareInsTransfer(CprCI.Transfer, MthCI.Transfer, "Transfer Container");
                            break;
                        case "WM":
                            Cdata.CompareInsWeight(CprCI.Weight, MthCI.Weight, "Reweight");
                            break;
                    }
                }
            }
            catch (System.Exception ex)
            {
                // An exception ends only this application's comparison; the loop in
                // GetCICompareList goes on with the next row.
                ErrMsg = ex.TargetSite + ": " + ex.Message;
            }
        }
    }
}
