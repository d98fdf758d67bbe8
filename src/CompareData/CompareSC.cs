/*
 * Compares a shift cargo application with the other applications that share its sender, reference
 * number, ROC number and user, and builds one DataTable of differences for each. GetOtherSCList
 * loads the matching headers into the "listing" table and marks the application's own row as
 * deleted. GetSCCompareList then loads each remaining application through ProcessSC and fills a
 * table named after its own reference number through CompareDataUtil. Errors are collected in
 * ErrMsg, and Start returns false when ErrMsg is not empty.
 */
using System;
using System.Windows.Forms;
using System.Data;
using ra.port.DocClass;

namespace ra.port.eGatewayLib.CompareData
{
	public class CompareSC
	{
		CompareDataUtil Cdata;
		ApplyShiftCargo CprSC;
		ApplyShiftCargo MthSC;
        private eGatewayAdapter gwAdapter = new eGatewayAdapter();
        public DataSet ds = new DataSet();

		public string ErrMsg="";

        public CompareSC(ref ApplyShiftCargo FromSC)
		{
			MthSC = FromSC;
		}

        public bool Start()
        {
            bool retVal = true;
            GetOtherSCList();
            // GetSCCompareList is called even after a failed load, because it checks for the
            // missing listing table itself.
            GetSCCompareList();
            if (ErrMsg != "") retVal = false;
            return retVal;
        }

        /// <summary>
        /// Doubles single quotes so values can be placed inside the quoted SQL literals and the row
        /// filter.
        /// </summary>
        private static string SqlValue(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        private void GetOtherSCList()
        {
            gwAdapter.SetShiftCargoAd();
            string strSql="Select from_id,own_RefNo,refNo,roc_no,user_id,apply_on,apply_status,approve_status from apply_shift_cargo_hdr where from_id='" + SqlValue(MthSC.sender.fromID) + "' and refNo='" + SqlValue(MthSC.auth.refNo) +
                        "' and roc_no='" + SqlValue(MthSC.auth.rocNo) + "' and user_id='" + SqlValue(MthSC.auth.userId) + "' order by apply_on";
            if(!PortSqlMethod.sqlEGateway.OpenTable("listing",strSql,ref ds,ref gwAdapter.adShiftCargoHdr)) 
            {
                ErrMsg = PortSqlMethod.sqlEGateway.GetErrorMsg + " Open Connection";
                return;
            }
            else
            {
                DataRow [] dr = ds.Tables["listing"].Select("own_RefNo='"+SqlValue(MthSC.appHeader.own_refNo)+"'");
                // Marking the application's own row as deleted keeps it out of the compare loop,
                // which skips Deleted rows.
                if(dr.Length >0) dr[0].Delete();
            }
        }
        private void GetSCCompareList()
        {
            string own = "";
            if (ds.Tables["listing"] == null) return;
            foreach(DataRow dr in ds.Tables["listing"].Rows)
            {
                if(dr.RowState == DataRowState.Deleted) continue;
                own = dr["own_refNo"].ToString();
                GetSCCompare(own);
                // The difference table takes the compared application's own_refNo as its name, so
                // the names in ds identify which application each set of differences belongs to.
                DataTable dtCSC = ds.Tables.Add(own);
                CompareSCData(ref dtCSC);
            }
        }

        private void GetSCCompare(string own_refNo)
        {
            ProcessSC processSC = new ProcessSC();
            // On failure only ErrMsg is set, and the loop goes on with the next step.
            if (!processSC.GetApplySC(own_refNo))
                ErrMsg = processSC.errMsg;

            else CprSC = processSC.appSC;
        }

        private void CompareSCData(ref DataTable dt)
        {
            try
            {
                Cdata = new CompareDataUtil(ref dt);

                Cdata.CompareHeader(CprSC.appHeader, MthSC.appHeader);
                Cdata.CompareAuth(CprSC.auth, MthSC.auth);
                Cdata.CompareSender(CprSC.sender, MthSC.sender);
                Cdata.CompareApplicant(CprSC.applicant, MthSC.applicant);
                // Arguments go stored first, then current, matching the order used for the other
                // sections.
                Cdata.CompareSCN(CprSC.scnInfo, MthSC.scnInfo, "");
                Cdata.CompareTradingPartner(CprSC.sa, MthSC.sa, "SA");
                Cdata.CompareShiftCargoLst(CprSC.shiftLst, MthSC.shiftLst, "");
            }
            catch (Exception err)
            {
                ErrMsg = err.TargetSite + ": " + err.Message;
            }
        }

    }
}
