/*
 * Compares a shifting-vessel application with the other applications on record from the same
 * sender, reference, ROC number and user. Start first loads that list into ds as table "listing"
 * and drops the row for the application itself. It then loads each remaining application through
 * ProcessSV and compares it field by field with the current one, writing each result into a new
 * table of ds named after that application's own_refNo. Any failure leaves text in ErrMsg and
 * makes Start return false.
 */
using System;
using System.Data;
using System.Windows.Forms;

using ra.port.DocClass;

namespace ra.port.eGatewayLib.CompareData
{
    /// <summary>
    /// Summary description for CompareShiftVsl.
    /// </summary>
    public class CompareShiftVsl
    {
        private eGatewayAdapter gwAdapter = new eGatewayAdapter();

        private CompareDataUtil Cdata;
        private ApplyShiftingVsl CprSV;
        private ApplyShiftingVsl MthSV;
        public DataSet	ds = new DataSet();
        public string	ErrMsg = "";

        /// <summary>
        /// Constructor of Class.
        /// </summary>
        public CompareShiftVsl(ref ApplyShiftingVsl FromSV)
        {
            MthSV = FromSV;
        }

        public bool Start()
        {
            bool bflag = true;

            GetOtherSVList();
            if (ErrMsg == "") GetSVCompareList();

            if (ErrMsg != "")
                bflag = false;

            return bflag;
        }

        private void GetOtherSVList()
        {
            gwAdapter.SetShiftingVslAd();

            // Each value goes through SqlText before being placed between quotes in the query.
            string Sql = "Select from_id,own_RefNo,refNo,roc_no,user_id,apply_on,apply_status,approve_status " +
						 "from apply_shifting_vsl where from_id='" + SqlText(MthSV.sender.fromID) + 
						  "' and refNo='" + SqlText(MthSV.auth.refNo) + "' and roc_no='" + SqlText(MthSV.auth.rocNo) + 
						  "' and user_id='" + SqlText(MthSV.auth.userId) + "' order by apply_on";
				
			if (!PortSqlMethod.sqlEGateway.OpenTable("listing", Sql, ref ds,ref gwAdapter.adShiftingVsl ))
			{
				ErrMsg = PortSqlMethod.sqlEGateway.GetErrorMsg + " Open Connection";
			}
			else
			{
				// need to remove self-reference;
				DataRow[] drs = ds.Tables["listing"].Select("own_RefNo='" + MthSV.appHeader.own_refNo + "'");
				// Delete only marks the row; it stays in the collection with state Deleted, which
				// GetSVCompareList has to skip. Only the first matching row is removed.
				if (drs.Length > 0) drs[0].Delete();
			}
		}

        private static string SqlText(string value)
        {
            // Doubles each single quote so the value stays inside its SQL string literal, e.g. a'b
            // becomes a''b; null is returned unchanged.
            return value == null ? value : value.Replace("'", "''");
        }

        private void GetSVCompareList()
        {
            string		own_refNo = "";

            foreach(DataRow dr in ds.Tables["listing"].Rows)
            {
				// Reading a column of a deleted row throws, so the self-reference row marked in
				// GetOtherSVList is passed over here.
				if (dr.RowState == DataRowState.Deleted) continue;
                own_refNo = dr["own_refNo"].ToString();

                GetSVCompare(own_refNo);
                DataTable	dtTmp = ds.Tables.Add(own_refNo);
                // compare
                CompareSVData(ref dtTmp);
            }  //end of foreach
        }

		private void GetSVCompare(string own_refNo)
		{
			ProcessSV psv = new ProcessSV();
			if (!psv.GetApplySV(own_refNo))
			{
				ErrMsg = psv.errMsg;
			}
			else
				CprSV = psv.appSV;
		}

		private void CompareSVData(ref DataTable	dt)
		{
			try
			{
				Cdata = new CompareDataUtil(ref dt);
				//default
				Cdata.CompareHeader(CprSV.appHeader,MthSV.appHeader);
				Cdata.CompareAuth(CprSV.auth,MthSV.auth);
				Cdata.CompareSender(CprSV.sender,MthSV.sender);
				Cdata.CompareApplicant(CprSV.applicant,MthSV.applicant);
				Cdata.CompareTradingPartner(CprSV.sa,MthSV.sa,"SA");
				Cdata.CompareSCN(CprSV.scnInfo,MthSV.scnInfo,"");
				Cdata.CompareShiftingVsl(CprSV.shiftVessel,MthSV.shiftVessel);
			}
			catch(Exception ee)
			{
				ErrMsg = ee.TargetSite + ": " + ee.Message;
			}
		}
    }
} 
