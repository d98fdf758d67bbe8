/*
 * Compares an incoming SK document with the earlier ones stored under the same sender, reference,
 * ROC number and user. The list goes into table listing of ds, minus the document itself. Each
 * remaining document is then loaded and compared field by field into its own table, named after
 * its own_refNo.
 */
using System;
using System.Data;
using ra.port.DocClass; 

namespace ra.port.eGatewayLib.CompareData
{	
	public class CompareSKI
	{
		private eGatewayAdapter gwAdapter = new eGatewayAdapter();
		public DataSet ds = new DataSet();

		private CompareDataUtil Cdata;
		public string ErrMsg = "";

		SK MthSKI;
		SK CprSKI;

		public CompareSKI(ref SK FromSKI)
		{
			MthSKI = FromSKI;
		}

		private static string SqlQuote(string value)
		{
			return value == null ? "" : value.Replace("'", "''");
		}

		public bool Start()
		{
			bool bSta = true;
			GetOtherSKIList();
			// The per-record pass runs only when the listing loaded; a failure during that pass
			// still leaves ErrMsg set, so Start returns false.
			if (ErrMsg == "") GetSKICompareList();
			if(ErrMsg != "") bSta = false;
			return bSta;
		}

		private void GetOtherSKIList()
		{
			gwAdapter.SetSKIDiscAd();
			string sqlStr = "Select from_id,own_RefNo,refNo,roc_no,user_id,apply_on,apply_status,approve_status from Ins_Skidisc_hdr where " +
				"from_id='" + SqlQuote(MthSKI.senderInfo.fromID) +
				"' and refNo='" + SqlQuote(MthSKI.authInfo.refNo) + 
				"' and roc_no='" + SqlQuote(MthSKI.authInfo.rocNo) + 
				"' and user_id='" + SqlQuote(MthSKI.authInfo.userId) + "' order by apply_on";

			if(!PortSqlMethod.sqlEGateway.OpenTable("listing",sqlStr,ref ds,ref gwAdapter.adSKIDiscHdr))
			{
				ErrMsg = PortSqlMethod.sqlEGateway.GetErrorMsg + " Open Connection";
				return;
			}
			DataRow[] drs = ds.Tables["listing"].Select("own_RefNo='" + SqlQuote(MthSKI.appHeader.own_refNo) + "'");
			// The incoming document's own row is marked Deleted so that it is not compared with
			// itself; the loop skips it by RowState.
			if(drs.Length>0) drs[0].Delete();
		}

		private void GetSKICompareList()
		{
			string own_refNo = "";
			foreach(DataRow drs in ds.Tables["listing"].Rows)
			{
				if(drs.RowState != DataRowState.Deleted)
				{
					own_refNo = drs["own_refNo"].ToString();
					GetSKICompare(own_refNo);

					DataTable dtCompare = ds.Tables.Add(own_refNo);
					CompareSKIData(ref dtCompare);
				}
			}
		}

		private void GetSKICompare(string own_refNo)
		{
			ProcessSKIDS proSKIDS = new ProcessSKIDS();

			if(!proSKIDS.GetSKIDS(own_refNo))
			{
				ErrMsg = proSKIDS.errMsg;
				return;
			}
			CprSKI = proSKIDS.appskids;
		}

		/// <summary>
		/// Compares header, authentication, sender, applicant, SCN, the SA partner and the
		/// container list, writing the results into dt through a fresh CompareDataUtil.
		/// </summary>
		private void CompareSKIData(ref DataTable dt)
		{
			try
			{
				Cdata = new CompareDataUtil(ref dt);

				Cdata.CompareHeader(CprSKI.appHeader,MthSKI.appHeader);
				
				Cdata.CompareAuth(CprSKI.authInfo,MthSKI.authInfo);

				Cdata.CompareSender(CprSKI.senderInfo,MthSKI.senderInfo);

				Cdata.CompareApplicant(CprSKI.applicant,MthSKI.applicant);
				
				Cdata.CompareSCN(CprSKI.scnInfo,MthSKI.scnInfo,"");

				Cdata.CompareTradingPartner(CprSKI.SA,MthSKI.SA,"SA");

				Cdata.CompareContainerInfoLst(CprSKI.Cont,MthSKI.Cont,"");
			}
			catch(Exception e)
			{
				ErrMsg = e.TargetSite + ": " + e.Message;
			}
		}
	}
}
