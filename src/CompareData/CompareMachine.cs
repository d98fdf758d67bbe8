/*
 * Compares a machinery-booking application with every other stored booking from the same from_id,
 * refNo, roc_no and user_id. The results go into one difference table per booking, held in the
 * public ds. Start reads the matching headers into "listing" and marks this booking's own row
 * deleted. For each remaining row it loads the stored booking through ProcessBM into CprBM and
 * hands a new table, named after the row's own_refNo, to CompareDataUtil.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data;

namespace ra.port.eGatewayLib.CompareData
{
    public class CompareMachine
    {
        #region "Constants"

        CompareDataUtil Cdata;

        ra.port.DocClass.BookingMachinery CprBM;
        ra.port.DocClass.BookingMachinery MthBM;
        #endregion

        #region "Class as global var"

        eGatewayAdapter gwAdapter = new eGatewayAdapter();
        public DataSet ds = new DataSet();

        #endregion

        #region "Work Var"

        public string ErrMsg = "";
        #endregion

        public CompareMachine(ref ra.port.DocClass.BookingMachinery FromBM)
        {
            MthBM = FromBM;
        }

        private static string Quote(string value)
        {
            // Escapes single quotes by doubling them; a null value becomes an empty string.
            return value == null ? "" : value.Replace("'", "''");
        }

        public bool Start()
        {
            bool bREt = true;

            GetOtherBMList();
            // GetBMCompareList runs only when the listing query left no error.
            if (ErrMsg == "") GetBMCompareList();

            if (ErrMsg != "") bREt = false;
            return bREt;
        }
        private void GetOtherBMList()
        {
            gwAdapter.SetBookMachineAd();

            string sSql;
            sSql = "Select from_id,own_RefNo,refNo,roc_no,user_id,apply_on,apply_status,approve_status from book_machine_hdr"
                 + " where from_id='" + Quote(MthBM.sender.fromID)
               + "' and refNo='" + Quote(MthBM.auth.refNo)
               + "' and roc_no='" + Quote(MthBM.auth.rocNo)
               + "' and user_id='" + Quote(MthBM.auth.userId)
               + "' order by apply_on";

            if (!PortSqlMethod.sqlEGateway.OpenTable("listing", sSql, ref ds, ref gwAdapter.adBookMachineHdr))
            {
                ErrMsg = PortSqlMethod.sqlEGateway.GetErrorMsg + " Open Connection";
            }
            else
            {
                // remove own order booking
                DataRow[] ro = ds.Tables["listing"].Select("own_RefNo='" + Quote(MthBM.appHeader.own_refNo) + "'");
                // This booking's own row is only marked deleted, so it stays in the table with
                // RowState Deleted and the loop below skips it. Only the first match is marked.
                if (ro.Length > 0)
                    ro[0].Delete();
            }

        }
        private void GetBMCompareList()
        {
            string own_refNo = "";

            foreach (DataRow row in ds.Tables["listing"].Rows)
            {
                if (row.RowState != DataRowState.Deleted)
                {
                    own_refNo = row["own_refNo"].ToString();

                    GetBMCompare(own_refNo);

                    // The new table is named after the stored booking's own_refNo and is added to
                    // ds next to "listing".
                    DataTable ds1 = ds.Tables.Add(own_refNo);
                    CompareBMData(ref ds1);
                }

            }
        }
        private void GetBMCompare(string own_refNo)
        {
            ProcessBM proBM = new ProcessBM();

            if (!proBM.GetApplyBM(own_refNo))
            {
                ErrMsg = proBM.errMsg;
                return;
            }

            // The field is overwritten for each row and read right after by CompareBMData.
            CprBM = proBM.appBM;
        }
        private void CompareBMData(ref DataTable dt)
        {
            try
            {
                // CompareDataUtil writes into dt. The trading-partner check uses the SA partner,
                // and the machinery lists are compared as a whole with an empty label.
                Cdata = new CompareDataUtil(ref dt);

                Cdata.CompareHeader(CprBM.appHeader, MthBM.appHeader);
                Cdata.CompareAuth(CprBM.auth, MthBM.auth);
                Cdata.CompareSender(CprBM.sender, MthBM.sender);
                Cdata.CompareApplicant(CprBM.applicant, MthBM.applicant);
                Cdata.CompareTradingPartner(CprBM.sa, MthBM.sa, "SA");
                Cdata.CompareSCN(CprBM.scnInfo, MthBM.scnInfo, "");
                Cdata.CompareValue(CprBM.s_bookDate, MthBM.s_bookDate, "Booking Date");
                Cdata.CompareMachineInfoLst(CprBM.MachineryLst, MthBM.MachineryLst, "");

            }
            catch (Exception ex)
            {
                // An exception ends the comparisons for this booking and sets ErrMsg, which makes
                // Start return false.
                ErrMsg = ex.TargetSite + ": " + ex.Message;
            }
        }

    }
}
