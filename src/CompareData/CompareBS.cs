/*
 * Compares one book-simultaneous application against the sender's other applications stored in the
 * gateway database, building one difference table per stored application. Start runs GetBSList
 * and, only when that left no error, GetBSCompareList. Any text in ErrMsg makes Start return
 * false. GetBSList loads matching headers into the "listing" table of the public DataSet and marks
 * the application's own row deleted. GetBSCompareList then loads each remaining application into
 * CprBS and fills a table named after its own reference number through CompareDataUtil.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using ra.port.eGatewayLib;
using ra.port.DocClass;
using static ra.port.eGatewayLib.PortSqlMethod;


namespace ra.port.eGatewayLib.CompareData
{
	/// <summary>
	/// Summary description for CompareBookSimultaneous.
	/// </summary>
	public class CompareBS
	{
		#region Class Level Variable ================================================
		private eGatewayAdapter gwAdapter = new eGatewayAdapter();
		private CompareDataUtil Cdata;
		public DataSet ds = new DataSet();
		public string ErrMsg = "";
		private BookSimultaneous CprBS;
		private BookSimultaneous MthBS;
		#endregion
		public CompareBS(ref BookSimultaneous FrBS)
		{
			// MthBS is the incoming application that every stored one is compared against.
			MthBS = FrBS;
		}
		public bool Start()
		{
			bool bRet = true;
			GetBSList();
			if (ErrMsg == "") GetBSCompareList();

			if (ErrMsg != "") bRet = false;			
			return bRet;
		}
		/// <summary>
		/// Headers match on sender id, reference number, roc number and user id, with the oldest
		/// apply_on first. Each value has its single quotes doubled so it stays a literal in the
		/// SQL text. The first row whose own reference equals the application's own is marked
		/// deleted in the DataSet, so the application is not compared with itself.
		/// </summary>
		private void GetBSList()
		{
			gwAdapter.SetBookSimultaneousAd();

			string strSQL = "";
			strSQL = "Select from_id,own_RefNo,refNo,roc_no,user_id,apply_on,apply_status,vsl_id,approve_status from " +
				"book_simultaneous_hdr "+
				"where from_id='"+ (MthBS.sender.fromID + "").Replace("'", "''") +
				"' and refNo='"+(MthBS.auth.refNo + "").Replace("'", "''")+
				"' and roc_no='"+(MthBS.auth.rocNo + "").Replace("'", "''")+
				"' and user_id='" + (MthBS.auth.userId + "").Replace("'", "''") + "' " +
				"order by apply_on";

			if (!sqlEGateway.OpenTable("listing", strSQL, ref ds, ref gwAdapter.adBookSimultaneousHdr))
			{
				ErrMsg = sqlEGateway.GetErrorMsg + " Open Connection";		
			}
			else
			{
				DataRow[] tmpRows;
				tmpRows = ds.Tables["listing"].Select("own_RefNo='" + (MthBS.appHeader.own_refNo + "").Replace("'", "''") + "'");
				if (tmpRows.Length> 0) tmpRows[0].Delete();
			}
		}
		/// <summary>
		/// Deleted rows are skipped because reading fields of a deleted row throws. Each table is
		/// named after the row's own reference number, and DataSet table names must be unique, so a
		/// repeated own reference number in the listing makes Tables.Add throw.
		/// </summary>
		private void GetBSCompareList()
		{
			string own_refNo = "";
			foreach(DataRow dr in ds.Tables["listing"].Rows)
			{
				if (dr.RowState != DataRowState.Deleted)
				{
					own_refNo = dr["own_refNo"].ToString();
					GetBSCompare(own_refNo);
					DataTable tmpDt = ds.Tables.Add(own_refNo);
					CompareVslData(ref tmpDt);
				}
			}
		}
		/// <summary>
		/// On failure ErrMsg takes the processor's message and CprBS keeps its previous value.
		/// </summary>
		private void GetBSCompare(string own_refNo)
		{
			ProcessBS tmppro = new ProcessBS();
			if (!tmppro.GetApplyBS(own_refNo))
			{
				ErrMsg = tmppro.errMsg;
			}
			else CprBS = tmppro.appBS;
		}
		/// <summary>
		/// Header, authentication, sender, applicant and book-simultaneous details are compared in
		/// that order into dt. An exception stops the remaining comparisons and records the failing
		/// method and message in ErrMsg, which makes Start return false.
		/// </summary>
		private void CompareVslData(ref DataTable  dt)
		{
			try
			{
				Cdata = new CompareDataUtil(ref dt);

				//Compare Header
				Cdata.CompareHeader(CprBS.appHeader, MthBS.appHeader);
				Cdata.CompareAuth(CprBS.auth, MthBS.auth);
				Cdata.CompareSender(CprBS.sender, MthBS.sender);
				Cdata.CompareApplicant(CprBS.applicant, MthBS.applicant);
				Cdata.CompareBSInfo(CprBS, MthBS, "");
				

			}
			catch(Exception e)
			{
				ErrMsg = e.TargetSite + ": " + e.Message;
			}
		}
	}
}
