/*
 * Compares one vessel application against the other applications that share its from_id, refNo,
 * roc_no and user_id. Start first lists those applications into the shared DataSet and drops the
 * row whose own_RefNo matches the given application. It then loads each remaining application and
 * fills a new DataTable for it, named by that application's own_RefNo, through CompareDataUtil.
 * Results are left in ds, and failures are reported only in ErrMsg, which each later failure
 * overwrites.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

using ra.port.eGatewayLib;
using ra.port.DocClass;

namespace ra.port.eGatewayLib.CompareData
{
	public class CompareVsl
	{
		private CompareDataUtil Cdata;
		private ApplyVessel CprVsl;
		private ApplyVessel MthVsl;
		private eGatewayAdapter gwAdapter = new eGatewayAdapter();
		public DataSet ds = new DataSet();
		public string ErrMsg = "";

		/// <summary>
		/// MthVsl is the application that every listed one is compared against; the listing query
		/// reads its fields, so it must be set before Start.
		/// </summary>
		public CompareVsl(ref ApplyVessel FromVsl)
		{
			MthVsl = FromVsl;
		}

		/// <summary>
		/// Any failure is reported only through ErrMsg.
		/// GetVslCompareList is skipped when the listing failed to open.
		/// </summary>
		public bool Start()
		{
			bool ret = true;
			GetOtherVslList();
			if (ErrMsg == "")
				GetVslCompareList();
			if (ErrMsg != "")
				ret = false;
			return ret;
		}

		private void GetOtherVslList()
		{
			gwAdapter.SetApplyVesselAd();
			string sql = "Select from_id,own_RefNo,refNo,roc_no,user_id,apply_on,apply_status,vsl_id,approve_status from apply_vsl where from_id='" + 
				SqlEscape(MthVsl.senderInfo.fromID) + "' and refNo='" + SqlEscape(MthVsl.authInfo.refNo) + 
				"' and roc_no='" + SqlEscape(MthVsl.authInfo.rocNo) + "' and user_id='" + 
				SqlEscape(MthVsl.authInfo.userId) + "' order by apply_on";
            if (!PortSqlMethod.sqlEGateway.OpenTable("listing", sql, ref ds, ref gwAdapter.adVsl))
			{
                ErrMsg = PortSqlMethod.sqlEGateway.GetErrorMsg + " Open Connection";
			}
			else
			{
                // For a loaded row, Delete only marks it Deleted and leaves it in Rows, so
                // GetVslCompareList must skip Deleted rows or the application would be compared
                // with itself.
                DataRow[] row = ds.Tables["listing"].Select("own_RefNo='" + MthVsl.appHeader.own_refNo + "'");
                
			    if (row.Length > 0)
				    row[0].Delete();
			}
		}

		private void GetVslCompareList()
		{
			string own_refNo = "";
			foreach(DataRow row in ds.Tables["listing"].Rows)
			{
				if (row.RowState != DataRowState.Deleted )
				{
                    own_refNo = row["own_refNo"].ToString();
					GetVslCompare(own_refNo);  //Retrieve booking data 
					// Each compared application gets its own table in ds named by its own_refNo,
					// so these values must be distinct within the listing or the Add throws.
					DataTable dt = ds.Tables.Add(own_refNo);
					CompareVslData(ref dt);
				}
			}
		}

		private void GetVslCompare(string own_refNo)
		{
			ProcessVsl CprApply = new ProcessVsl();
			if (!CprApply.GetApplyVsl(own_refNo))
				ErrMsg = CprApply.errMsg;
			else 
				CprVsl = CprApply.appVsl;
		}

		private void CompareVslData(ref DataTable dt)
		{
			try
			{
				Cdata = new CompareDataUtil(ref dt);
				Cdata.CompareHeader(CprVsl.appHeader,MthVsl.appHeader);
				Cdata.CompareAuth(CprVsl.authInfo,MthVsl.authInfo);
				Cdata.CompareSender(CprVsl.senderInfo,MthVsl.senderInfo);
				Cdata.CompareApplicant(CprVsl.applicant,MthVsl.applicant);
				Cdata.CompareVsl(CprVsl.vslInfo,MthVsl.vslInfo,"");
				Cdata.CompareVslMeasure(CprVsl.vslInfo.vslMeasure,MthVsl.vslInfo.vslMeasure,"");
				Cdata.CompareTradingPartner(CprVsl.vslInfo.sa ,MthVsl.vslInfo.sa ,"SA");
				Cdata.CompareTradingPartner(CprVsl.vslInfo.psa,MthVsl.vslInfo.psa,"PSA");
				Cdata.CompareTradingPartner(CprVsl.vslInfo.shipOwner   ,MthVsl.vslInfo.shipOwner   ,"Owner");
				Cdata.CompareTradingPartner(CprVsl.vslInfo.conference  ,MthVsl.vslInfo.conference  ,"Conference");
				Cdata.CompareTradingPartner(CprVsl.vslInfo.consortium  ,MthVsl.vslInfo.consortium  ,"Consortium");
				Cdata.CompareTradingPartner(CprVsl.vslInfo.shipLine   ,MthVsl.vslInfo.shipLine   ,"Ship Line");
			}
			catch(Exception ex)
			{
				// The caught exception replaces any earlier ErrMsg and stops the remaining
				// comparisons for this table only; the loop in GetVslCompareList goes on to the
				// next row.
				ErrMsg = ex.TargetSite + ": " + ex.Message;
			}
		}

		/// <summary>
		/// Doubles each single quote so the value stays inside its quoted SQL literal, e.g. A'B
		/// becomes A''B; null gives an empty string.
		/// </summary>
		private static string SqlEscape(string value)
		{
			return value == null ? "" : value.Replace("'", "''");
		}

	}
}
