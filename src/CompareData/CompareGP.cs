/*
 * Compares one gate-pass application with every other stored gate-pass header that has the same
 * from_id, refNo, roc_no and user_id. The result is one table of differences for each of those
 * headers, kept in the public ds. Start loads the matching headers into "listing", marks this
 * application's own row as deleted, and then for each remaining row loads that stored application
 * through ProcessGP. CompareDataUtil writes the differences into a new table named after that
 * row's own_refNo. The order of calls matters: the listing has to exist before the loop reads it,
 * and each loaded application is compared straight away because CprGP holds only one at a time.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data;

namespace ra.port.eGatewayLib.CompareData
{
    public class CompareGP
    {
        #region "Constants"

        CompareDataUtil Cdata;

        ra.port.DocClass.ApplyGatepass CprGP;
        ra.port.DocClass.ApplyGatepass MthGP;
        #endregion

        #region "Class as global var"

        eGatewayAdapter gwAdapter = new eGatewayAdapter();
        public DataSet ds = new DataSet();

        #endregion

        #region "Work Var"

        public string ErrMsg = "";
        #endregion

        public CompareGP(ref ra.port.DocClass.ApplyGatepass FromGP)
        {
            MthGP = FromGP;
        }

        private static string Quote(string value)
        {
            // Doubles single quotes for use inside quoted SQL and DataTable filter literals; null
            // becomes an empty string.
            return value == null ? "" : value.Replace("'", "''");
        }

        public bool Start()
        {
            bool bREt = true;

            GetOtherGPList();
            // The loop runs only if the listing query succeeded.
            if (ErrMsg == "") GetGPCompareList();

            if (ErrMsg != "") bREt = false;
            return bREt;
        }
        private void GetOtherGPList()
        {
            gwAdapter.SetApplyGatePassAd();

            string sSql;
            // The selected columns include eir_no, which the berth and machinery listings do not
            // have. Rows are ordered by apply_on, so the result tables are added in application
            // order.
            sSql = "Select from_id,own_RefNo,refNo,roc_no,user_id,apply_on,apply_status,eir_no,approve_status from apply_gatepass_hdr"
                 + " where from_id='" + Quote(MthGP.senderInfo.fromID)
               + "' and refNo='" + Quote(MthGP.authInfo.refNo)
               + "' and roc_no='" + Quote(MthGP.authInfo.rocNo)
               + "' and user_id='" + Quote(MthGP.authInfo.userId)
               + "' order by apply_on";

            if (!PortSqlMethod.sqlEGateway.OpenTable("listing", sSql, ref ds, ref gwAdapter.adGatePassHdr))
            {
                ErrMsg = PortSqlMethod.sqlEGateway.GetErrorMsg + " Open Connection";
            }
            else
            {
                // remove own order booking
                DataRow[] ro = ds.Tables["listing"].Select("own_RefNo='" + Quote(MthGP.appHeader.own_refNo) + "'");
                // Marking the row rather than removing it keeps it in the DataTable with RowState
                // Deleted. GetGPCompareList skips it for that reason.
                if (ro.Length > 0)
                    ro[0].Delete();
            }
        }
        private void GetGPCompareList()
        {
            string own_refNo = "";

            foreach (DataRow row in ds.Tables["listing"].Rows)
            {
                if (row.RowState != DataRowState.Deleted)
                {
                    own_refNo = row["own_refNo"].ToString();

                    GetGPCompare(own_refNo);

                    // The new table takes the row's own_refNo as its name. For example, rows B and
                    // C give tables "B" and "C" after "listing".
                    DataTable ds1 = ds.Tables.Add(own_refNo);
                    CompareGPData(ref ds1);
                }

            }
        }
        private void GetGPCompare(string own_refNo)
        {
            ProcessGP procGP = new ProcessGP();

            if (!procGP.GetApplyGP(own_refNo))
            {
                ErrMsg = procGP.errMsg;
                return;
            }
            
            // Kept in a field so CompareGPData, which runs next, compares against this
            // application.
            CprGP = procGP.appGP;
        }
        private void CompareGPData(ref DataTable dt)
        {
            try
            {
                // Each Compare call writes into dt. Besides the shared header, auth, sender,
                // applicant and SCN parts, it covers container, haulier, SMK and container part
                // status lists, plus single values such as the EIR number and the in/out
                // timestamps.
                Cdata = new CompareDataUtil(ref dt);

                Cdata.CompareHeader(CprGP.appHeader, MthGP.appHeader);
                Cdata.CompareAuth(CprGP.authInfo, MthGP.authInfo);
                Cdata.CompareSender(CprGP.senderInfo, MthGP.senderInfo);
                Cdata.CompareApplicant(CprGP.applicant, MthGP.applicant);
                Cdata.CompareSCN(CprGP.scnInfo, MthGP.scnInfo, "");
                Cdata.CompareContainerInfo(CprGP.contInfo, MthGP.contInfo, "");
                Cdata.CompareHaulierInfo(CprGP.haulierInfo, MthGP.haulierInfo, "Haulier");
                Cdata.CompareSMKInfo(CprGP.smkInfo, MthGP.smkInfo, "SMK");
                Cdata.CompareContPartStatusLst(CprGP.contpartLst, MthGP.contpartLst, "");
                Cdata.CompareValue(CprGP.expiry_on, MthGP.expiry_on, "Expiry On");
                Cdata.CompareValue(CprGP.Yard_loc, MthGP.Yard_loc, "Yard Location");
                Cdata.CompareValue(CprGP.gp_type, MthGP.gp_type, "GatePass Type");
                Cdata.CompareValue(CprGP.s_eirNo, MthGP.s_eirNo, "EIR No");
                Cdata.CompareValue(CprGP.s_inOut, MthGP.s_inOut, "In/Out");
                Cdata.CompareValue(CprGP.s_inOutOn, MthGP.s_inOutOn, "In/Out On");
                Cdata.CompareValue(CprGP.s_remark, MthGP.s_remark, "Remark");

            }
            catch (Exception ex)
            {
                // A failure at any step stops the remaining comparisons for this application and
                // sets ErrMsg, so Start returns false.
                ErrMsg = ex.TargetSite + ": " + ex.Message;
            }
        }

    }
}
