/*
 * Compares an incoming export booking with the earlier bookings that share its sender, reference,
 * ROC number and user. Start loads that list into ds as table listing and drops the booking
 * itself. It then loads each remaining booking in full and records the field differences in a new
 * table of ds named after that booking's own_refNo. ErrMsg is non-empty when a load or a
 * comparison failed.
 */
using System;
using System.Data;
using ra.port.DocClass; 

namespace ra.port.eGatewayLib.CompareData
{	
	public class CompareExBooking
	{
		private eGatewayAdapter gwAdapter = new eGatewayAdapter();
		public DataSet ds = new DataSet();

		private CompareDataUtil Cdata;
		public string ErrMsg = "";

		ApplyExportBooking MthEX;
		ApplyExportBooking CprEX;

		public CompareExBooking(ref ApplyExportBooking FromEX)
		{
			MthEX = FromEX;
		}

		/// <summary>
		/// Doubles single quotes so that a value can sit inside a '...' literal, both in the SQL
		/// text and in the DataTable.Select filter; A'B becomes A''B, and null becomes empty.
		/// </summary>
		private static string SqlQuote(string value)
		{
			return value == null ? "" : value.Replace("'", "''");
		}

		public bool Start()
		{
			bool bSta = true;
			GetOtherEXList();
			GetEXCompareList();
			if(ErrMsg != "") bSta = false;
			return bSta;
		}

		private void GetOtherEXList()
		{
			gwAdapter.SetApplyExportBookingAd();
			string sqlStr = "Select from_id,own_RefNo,refNo,roc_no,user_id,apply_on,apply_status,approve_status from apply_export_booking_hdr where " +
				"from_id='" + SqlQuote(MthEX.senderInfo.fromID) +
				"' and refNo='" + SqlQuote(MthEX.authInfo.refNo) + 
				"' and roc_no='" + SqlQuote(MthEX.authInfo.rocNo) + 
				"' and user_id='" + SqlQuote(MthEX.authInfo.userId) + "' order by apply_on";

			if(!PortSqlMethod.sqlEGateway.OpenTable("listing",sqlStr,ref ds,ref gwAdapter.adExportBookingHdr))
			{
				ErrMsg = PortSqlMethod.sqlEGateway.GetErrorMsg + " Open Connection";
				return;
			}
			// Delete only marks a loaded row as Deleted and leaves it in Rows, which is why the
			// loop below checks RowState. Only the first match is removed.
			DataRow[] drs = ds.Tables["listing"].Select("own_RefNo='" + SqlQuote(MthEX.appHeader.own_refNo) + "'");
			if(drs.Length>0) drs[0].Delete();
		}

		private void GetEXCompareList()
		{
			string own_refNo = "";
			if(ds.Tables["listing"] == null) return;
			foreach(DataRow drs in ds.Tables["listing"].Rows)
			{
				if(drs.RowState != DataRowState.Deleted)
				{
					own_refNo = drs["own_refNo"].ToString();
					GetEXCompare(own_refNo);

					// Table names in a DataSet must be unique, so two listed rows with the same
					// own_refNo make Add throw, and that happens outside the try in CompareEXData.
					DataTable dtCompare = ds.Tables.Add(own_refNo);
					CompareEXData(ref dtCompare);
				}
			}
		}

		private void GetEXCompare(string own_refNo)
		{
			ProcessExBooking proEx = new ProcessExBooking();

			if(!proEx.GetApplyEX(own_refNo))
			{
				ErrMsg = proEx.errMsg;
				return;
			}
			CprEX = proEx.appEx;
		}

		private void CompareEXData(ref DataTable dt)
		{
			try
			{
				Cdata = new CompareDataUtil(ref dt);

				Cdata.CompareHeader(CprEX.appHeader,MthEX.appHeader);
				
				Cdata.CompareAuth(CprEX.authInfo,MthEX.authInfo);

				Cdata.CompareSender(CprEX.senderInfo,MthEX.senderInfo);

				Cdata.CompareApplicant(CprEX.applicant,MthEX.applicant);

				Cdata.CompareSCN(CprEX.scnInfo,MthEX.scnInfo,"");

				Cdata.CompareContainerInfoLst(CprEX.contInfoLst,MthEX.contInfoLst,"");

				Cdata.CompareTradingPartner(CprEX.exporter,MthEX.exporter,"Exporter");

				Cdata.CompareTradingPartner(CprEX.consignee,MthEX.consignee,"Consignee");
				
				Cdata.CompareSMKInfo(CprEX.smkInfo,MthEX.smkInfo,"SMK");

				Cdata.CompareValue(CprEX.ied_no,MthEX.ied_no,"IED No");

				Cdata.CompareValue(CprEX.remark,MthEX.remark,"Remark");
			}
			catch(Exception e)
			{
				ErrMsg = e.TargetSite + ": " + e.Message;
			}
		}
	}
}
