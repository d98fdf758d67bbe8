/*
 * Compares an incoming crane sequence application with the earlier applications stored for the
 * same sender, reference, registration number and user. Start first reads the matching header rows
 * into the "listing" table of the shared DataSet and marks the row for the incoming document's own
 * reference as deleted. Then, for each remaining row, it loads that stored application and fills a
 * new DataTable, named after its own reference, with the field differences. Errors are kept as
 * text in ErrMsg rather than thrown, and Start returns false whenever ErrMsg is non-empty at the
 * end.
 */
using System;
using System.Data;

namespace ra.port.eGatewayLib.CompareData
{
	public class CompareCrane
	{
        /// <summary>
        /// Its crane sequence header adapter is prepared just before the listing query and passed
        /// to it by reference.
        /// </summary>
        private eGatewayAdapter gwAdapter = new eGatewayAdapter();
        private CompareDataUtil Cdata = null;

        /// <summary>
        /// Stored application for the listing row being compared; it is replaced only when a load
        /// succeeds.
        /// </summary>
        private ra.port.DocClass.CraneSequence CprCrane = null;
        /// <summary>
        /// The incoming application that every stored one is compared against.
        /// </summary>
        private ra.port.DocClass.CraneSequence MthCrane = null;
        /// <summary>
        /// Holds "listing" plus one result table per compared application, so callers read the
        /// differences from here after Start.
        /// </summary>
        public DataSet ds = new DataSet();
        public string ErrMsg = "";
		
		public CompareCrane(ref ra.port.DocClass.CraneSequence FromCrane)
		{
			MthCrane = FromCrane;
		}

		/// <summary>
		/// Doubles single quotes so a value can sit inside a quoted SQL literal or DataTable
		/// filter, e.g. O'Neil becomes O''Neil; null stays null.
		/// </summary>
		private static string SqlText(string value)
		{
			return value == null ? null : value.Replace("'", "''");
		}

		public bool Start()
		{
			bool ret = true;
			GetOtherCraneList();
			// The comparison pass runs only when the listing query succeeded, because otherwise
			// the "listing" table does not exist.
			if (ErrMsg == "") GetCraneCompareList();			
			if (ErrMsg != "")
				ret = false;

			return ret;
		}
		private void GetOtherCraneList()
		{
			gwAdapter.SetCraneSeqAd();
			string strSql = "Select from_id,own_RefNo,refNo,roc_no,user_id,apply_on,apply_status,approve_status from Ins_Crane_hdr where "
				+ "from_id='" + SqlText(MthCrane.senderInfo.fromID) + "' and refNo='" + SqlText(MthCrane.authInfo.refNo) + "' and roc_no='" + SqlText(MthCrane.authInfo.rocNo) 
				+ "' and user_id='" + SqlText(MthCrane.authInfo.userId) + "' order by apply_on";
			if (!PortSqlMethod.sqlEGateway.OpenTable("listing",strSql,ref ds, ref gwAdapter.adCraneSeqHdr ))
			{ 
				ErrMsg =PortSqlMethod.sqlEGateway.GetErrorMsg + " Open Connection";
			}
			else
			{
				// Marking the row for the incoming document as deleted keeps it from being
				// compared with itself; only the first match is marked.
				DataRow[] dr = ds.Tables["listing"].Select("own_RefNo='" + SqlText(MthCrane.appHeader.own_refNo) + "'");
				if (dr.Length > 0)
					dr[0].Delete();
			}
		}
		private void GetCraneCompareList()
		{
			string own_refNo="";
			foreach (DataRow dr in ds.Tables["listing"].Rows)
			{
				// Deleted rows stay in Rows, and reading a field from one throws, so they are
				// skipped.
				if (dr.RowState == DataRowState.Deleted) continue;
				own_refNo = dr["own_refNo"].ToString();
				GetCraneCompare(own_refNo);
				// Each result table takes the stored application's own reference as its name.
				DataTable CTable = ds.Tables.Add(own_refNo);
				CompareCraneData(ref CTable);
			}
		}
		private void GetCraneCompare(string own_refNo)
		{
			ProcessCraneSeq prCrane = new ProcessCraneSeq();
			if (!prCrane.GetCraneSeq(own_refNo))
			{
				ErrMsg = prCrane.errMsg;
			}
			else
				CprCrane   = prCrane.appCrane;
		}
		
		/// <summary>
		/// Each Compare call writes its differences into dt; an exception stops the remaining
		/// comparisons for this table only, and the loop moves on to the next row.
		/// </summary>
		private void CompareCraneData(ref DataTable dt)
		{
			try
			{
				Cdata = new CompareDataUtil(ref dt);

				Cdata.CompareHeader(CprCrane.appHeader      , MthCrane.appHeader);
				Cdata.CompareAuth(CprCrane.authInfo         , MthCrane.authInfo);
				Cdata.CompareSender(CprCrane.senderInfo     , MthCrane.senderInfo);
				Cdata.CompareApplicant(CprCrane.applicant   , MthCrane.applicant);
				Cdata.CompareSCN(CprCrane.scnInfo           , MthCrane.scnInfo, "");
				Cdata.CompareTradingPartner(CprCrane.SA     , MthCrane.SA, "SA");
				// The crane counts are compared as text under the label "Crane No.".
				Cdata.CompareValue(CprCrane.No_of_crane.ToString() , MthCrane.No_of_crane.ToString(), "Crane No.");
				Cdata.CompareCraneInfoLst(CprCrane.Crane, MthCrane.Crane, "");
				
			}
			catch (Exception e)
			{
				ErrMsg = e.TargetSite + ": " + e.Message;
			}
		}
	}
}
