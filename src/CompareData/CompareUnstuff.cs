/*
 * Compares one incoming unstuff application with every other application in the gateway header
 * table that has the same sender, reference, registration number and user. Start first loads those
 * headers into the shared data set as a "listing" table and deletes the incoming application's own
 * row. It then loads each remaining application and builds a table, named after that application's
 * own reference, through CompareDataUtil. Results stay in the public data set, and any failure is
 * left in ErrMsg, which makes Start return false.
 */
using System;
using System.Collections.Generic;

namespace ra.port.eGatewayLib.CompareData
{
    public class CompareUnstuff
    {
        private CompareDataUtil Cdata;
        /// <summary>
        /// Holds the application currently being compared and is replaced on each pass of the
        /// listing loop; MthUSTF is the incoming application given to the constructor.
        /// </summary>
        private ra.port.DocClass.Stuff CprUSTF;
        private ra.port.DocClass.Stuff MthUSTF;
        private eGatewayAdapter gwAdapter = new eGatewayAdapter();
        public System.Data.DataSet ds = new System.Data.DataSet();
        public string ErrMsg = "";
        
        public CompareUnstuff(ref ra.port.DocClass.Stuff FromUSTF)
        {
           MthUSTF = FromUSTF;
        }

        /// <summary>
        /// Doubles single quotes so a value can sit inside a quoted SQL literal; null stays null,
        /// and concatenating it adds nothing to the string.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        public bool Start()
        {
            bool b = true;

            GetOtherUSTFList();
           
            // The compare loop reads ds.Tables["listing"], which exists only if the load above
            // succeeded, so it runs only when no error was recorded.
            if (ErrMsg == "") GetUSTFCompareList();
            
            if (ErrMsg != "")
                b = false;

            return b;
        }

        private void GetOtherUSTFList()
        {
            gwAdapter.SetUnstuffAd();
            string ssql = "Select from_id,own_RefNo,refNo,roc_no,user_id,apply_on,apply_status,approve_status from Ins_Unstuff_hdr where from_id='" + SqlText(MthUSTF.senderInfo.fromID) + "' and refNo='" + SqlText(MthUSTF.authInfo.refNo) + "' and roc_no='" + SqlText(MthUSTF.authInfo.rocNo) + "' and user_id='" + SqlText(MthUSTF.authInfo.userId) + "' order by apply_on";

            if (!PortSqlMethod.sqlEGateway.OpenTable("listing", ssql, ref ds, ref gwAdapter.adUnstuffHdr))
            {
                ErrMsg = PortSqlMethod.sqlEGateway.GetErrorMsg + " Open Connection";
            }
            else
            {
                // Remove own application, it is not compared with itself
                System.Data.DataRow[] selections = ds.Tables["listing"].Select("own_RefNo='" + SqlText(MthUSTF.appHeader.own_refNo) + "'");
                // Only the first match is deleted, and the loop in GetUSTFCompareList skips rows
                // whose state is Deleted.
                if (selections.Length > 0)
                    selections[0].Delete();
            }
        }

        private void GetUSTFCompareList()
        {
            string own_refNo = "";
            // A failure for one application sets ErrMsg but does not stop the loop, so later
            // applications are still compared and ErrMsg keeps the last message.
            foreach (System.Data.DataRow dr in ds.Tables["listing"].Rows)
            {
                if (dr.RowState == System.Data.DataRowState.Deleted)
                    continue;

                own_refNo = dr["own_refNo"].ToString();
                this.GetUSTFCompare(own_refNo);
                // Tables.Add throws if a table with this name already exists, so two listing rows
                // with the same own_refNo end the loop with an exception that is not caught here.
                System.Data.DataTable dt = ds.Tables.Add(own_refNo);
                this.CompareUSTFData(ref dt);
            }
        }

        private void GetUSTFCompare(string own_refNo)
        {
            ProcessUnstuff pstf = new ProcessUnstuff();
            if (!pstf.GetUnstuffInfo(own_refNo))
            {
                ErrMsg = pstf.errMsg;
            }
            else
            CprUSTF = pstf.appUnstuff;
        }

        /// <summary>
        /// A new CompareDataUtil is built on each result table, so nothing carries over between
        /// applications. Every pair is passed with the compared application first and the incoming
        /// one second.
        /// </summary>
        private void CompareUSTFData(ref System.Data.DataTable dt)
        {
            try
            {
                Cdata = new CompareDataUtil(ref dt);

                Cdata.CompareHeader(CprUSTF.appHeader, MthUSTF.appHeader);
                Cdata.CompareAuth(CprUSTF.authInfo, MthUSTF.authInfo);
                Cdata.CompareSender(CprUSTF.senderInfo, MthUSTF.senderInfo);
                Cdata.CompareApplicant(CprUSTF.applicant, MthUSTF.applicant);
                Cdata.CompareSCN(CprUSTF.scnInfo, MthUSTF.scnInfo, "");
                Cdata.CompareTradingPartner(CprUSTF.SA, MthUSTF.SA, "SA");
                Cdata.CompareValue(CprUSTF.Dest, MthUSTF.Dest, "Destination");
                Cdata.CompareValue(CprUSTF.Unstuff_Date, MthUSTF.Unstuff_Date, "Unstuff Date");
                Cdata.CompareStuffInfoLst(CprUSTF.CStuff, MthUSTF.CStuff, "Unstuffing List");
            }

            catch (Exception ex)
            {
                // The error is recorded and Start will return false, but the remaining listing
                // rows are still processed.
                ErrMsg = ex.TargetSite + ": " + ex.Message;
            }
        }

    }
}
