/*
 * Compares an incoming water booking with earlier bookings stored for the same sender, reference,
 * registration number and user. Start reads the matching header rows into "listing", drops the row
 * for the incoming document itself, then loads each remaining booking and records its differences
 * in a DataTable named after its own reference. Failures are kept in ErrMsg, and Start returns
 * false when ErrMsg is non-empty.
 */
using System;
using System.Data;

namespace ra.port.eGatewayLib.CompareData
{
	public class CompareWater
	{
        private eGatewayAdapter gwAdapter = new eGatewayAdapter();
        private CompareDataUtil Cdata = null;

        /// <summary>
        /// Stored booking for the listing row being compared; it is replaced only when a load
        /// succeeds.
        /// </summary>
        private ra.port.DocClass.BookingWater CprBW = null;
        private ra.port.DocClass.BookingWater MthBW = null;
		/// <summary>
		/// Holds "listing" plus one difference table per stored booking; callers read the results
		/// from it after Start.
		/// </summary>
		public DataSet ds = new DataSet();
        public string ErrMsg = "";
		
		public CompareWater(ref ra.port.DocClass.BookingWater FromBW)
		{
			MthBW = FromBW;
		}

		/// <summary>
		/// Doubles single quotes for use inside quoted SQL and filter strings, e.g. O'Neil becomes
		/// O''Neil; null stays null.
		/// </summary>
		private static string SqlText(string value)
		{
			return value == null ? null : value.Replace("'", "''");
		}

		public bool Start()
		{
			bool ret = true;
			GetOtherBWList();
			// Unlike the crane comparison, this runs even after a failed listing query;
			// GetBWCompareList then finds no "listing" table and returns.
			GetBWCompareList();			
			if (ErrMsg != "")
				ret = false;

			return ret;
		}
		private void GetOtherBWList()
		{
			gwAdapter.SetBookWaterAd();
            string strSql = "Select from_id,own_RefNo,refNo,roc_no,user_id,apply_on,apply_status,approve_status from book_water_hdr where "
				+ "from_id='" + SqlText(MthBW.sender.fromID) + "' and refNo='" + SqlText(MthBW.auth.refNo) + "' and roc_no='" + SqlText(MthBW.auth.rocNo) 
				+ "' and user_id='" + SqlText(MthBW.auth.userId) + "' order by apply_on";
			if (!PortSqlMethod.sqlEGateway.OpenTable("listing",strSql,ref ds, ref gwAdapter.adBookWaterHdr ))
			{ 
				ErrMsg =PortSqlMethod.sqlEGateway.GetErrorMsg + " Open Connection";
			}
			else
			{
				// The incoming booking's own row is marked deleted so it is not compared with
				// itself; only the first match is marked.
				DataRow[] dr = ds.Tables["listing"].Select("own_RefNo='" + SqlText(MthBW.appHeader.own_refNo) + "'");
				if (dr.Length > 0)
					dr[0].Delete();
			}
		}
		private void GetBWCompareList()
		{
			string own_refNo="";
			// The name lookup gives null when the listing query failed and the table was never
			// added.
			if (ds.Tables["listing"] == null)
				return;
			foreach (DataRow dr in ds.Tables["listing"].Rows)
			{
				// Deleted rows remain in Rows and throw when read, so they are skipped.
				if (dr.RowState == DataRowState.Deleted) continue;
				own_refNo = dr["own_refNo"].ToString();
				GetBWCompare(own_refNo);
				DataTable CTable = ds.Tables.Add(own_refNo);
				CompareBWData(ref CTable);
			}
		}
		private void GetBWCompare(string own_refNo)
		{
			ProcessBW prBW = new ProcessBW();
			if (!prBW.GetApplyBW(own_refNo))
			{
				ErrMsg = prBW.errMsg;
			}
			else
				CprBW   = prBW.appBW;
		}
		
		/// <summary>
		/// Differences go into dt in call order; an exception stops only this table's remaining
		/// comparisons.
		/// </summary>
		private void CompareBWData(ref DataTable dt)
		{
			try
			{
				Cdata = new CompareDataUtil(ref dt);

				Cdata.CompareHeader(CprBW.appHeader      , MthBW.appHeader);
				Cdata.CompareAuth(CprBW.auth             , MthBW.auth);
				Cdata.CompareSender(CprBW.sender         , MthBW.sender);
				Cdata.CompareApplicant(CprBW.applicant   , MthBW.applicant);
                Cdata.CompareTradingPartner(CprBW.sa, MthBW.sa, "SA");
				Cdata.CompareSCN(CprBW.scnInfo           , MthBW.scnInfo, "");
				Cdata.CompareWaterInfoLst(CprBW.requiredWaterLst, MthBW.requiredWaterLst, "");
				// The booking date and the service type are compared as plain strings under
				// readable labels.
				Cdata.CompareValue(CprBW.s_bookDate              , MthBW.s_bookDate, "Booking Date");
				Cdata.CompareValue(CprBW.s_SvrType           , MthBW.s_SvrType, "Service Type");
				
			}
			catch (Exception e)
			{
				ErrMsg = e.TargetSite + ": " + e.Message;
			}
		}
	}
}
