/*
 * Finds other pilotage bookings that share the given booking's sender, reference number, ROC
 * number and user, and compares each of them with it. Start calls GetOtherBPList, which loads
 * those bookings into the "listing" table of ds and marks the given booking's own row deleted. If
 * no error was recorded, GetBPCompareList then loads each remaining booking and adds to ds a table
 * named by its own_refNo for CompareDataUtil to fill. Any failure leaves a message in ErrMsg,
 * which makes Start return false.
 */
using System;
using System.Data;
using ra.port.DocClass;

namespace ra.port.eGatewayLib.CompareData
{
	public class ComparePilot
	{
		
		eGatewayAdapter gwAdapter	= new eGatewayAdapter();
	
		private CompareDataUtil Cdata;
		public 	DataSet		ds		= new DataSet();
		public	string		ErrMsg	="";

		private BookingPilot	CprBP;
		private BookingPilot	MthBP;

		public ComparePilot(ref BookingPilot FromBP)
		{
			MthBP	= (BookingPilot)FromBP;
		}
		public bool Start()
		{
			bool bResult = true;
			this.GetOtherBPList();

			if (this.ErrMsg == "") this.GetBPCompareList();

			if (this.ErrMsg != "") bResult = false;

			return bResult;
		}
		/// <summary>
		/// Doubles single quotes so a value can sit inside a quoted SQL or DataTable filter
		/// literal; for example, a'b becomes a''b.
		/// </summary>
		private static string EscapeQuote(string value)
		{
			if (value == null) return null;
			return value.Replace("'", "''");
		}
		private void GetOtherBPList()
		{
			gwAdapter.SetBookPilotAd();
			string	sql;

			// The order by apply_on makes the per-booking tables get added in application order.
			sql = "Select from_id,own_RefNo,refNo,roc_no,user_id,apply_on,apply_status,approve_status " +
				"from book_pilotage " +
				"where from_id='"+EscapeQuote(MthBP.sender.fromID)+"' and refNo='" + EscapeQuote(MthBP.auth.refNo)+ "' and roc_no='"+EscapeQuote(MthBP.auth.rocNo)+"' and user_id='"+EscapeQuote(MthBP.auth.userId)+"' order by apply_on";
			if (!PortSqlMethod.sqlEGateway.OpenTable("listing",sql,ref ds,ref gwAdapter.adBookPilot))
			{
				ErrMsg = PortSqlMethod.sqlEGateway.GetErrorMsg + " Open Connection";
				return;
			}
 
			// Delete only marks the first row matching the given booking's own reference; the row
			// stays in Rows with state Deleted.
			DataRow[] dr = ds.Tables["listing"].Select("own_RefNo='"+EscapeQuote(MthBP.appHeader.own_refNo)+"'");
			if (dr.Length>0) dr[0].Delete();
		}
		private void GetBPCompareList()
		{
			string own_refNo = "";
			foreach (DataRow dr in ds.Tables["listing"].Rows)
			{
					// Reading a field of a deleted row throws, so the given booking's own row is
					// skipped here.
					if (dr.RowState==DataRowState.Deleted) continue;
					own_refNo = dr["own_refNo"].ToString();
					this.GetBPCompare(own_refNo);
					DataTable dtPrev = ds.Tables.Add(own_refNo);
					this.CompareBPData(ref dtPrev);
			}

		}
		private void GetBPCompare(string own_refNo)
		{
			ProcessBP pBP = new ProcessBP();
			if (!pBP.GetApplyBP(own_refNo))
			{
				this.ErrMsg = pBP.errMsg;
				return;
			}
			// CprBP keeps the last loaded booking for CompareBPData to read.
			this.CprBP		= (BookingPilot)pBP.appBP;
		}
		private void CompareBPData(ref DataTable dt)
		{
			try
			{
				// Each compared booking gets a new CompareDataUtil over its own table. The earlier
				// booking is passed first and the given booking second in every call.
				Cdata		= new CompareDataUtil(ref dt);
				Cdata.CompareHeader(CprBP.appHeader,	MthBP.appHeader);
				Cdata.CompareAuth(CprBP.auth,			MthBP.auth);
				Cdata.CompareSender(CprBP.sender,		MthBP.sender);
				Cdata.CompareApplicant(CprBP.applicant,	MthBP.applicant);
				Cdata.CompareTradingPartner(CprBP.sa, MthBP.sa, "SA");
				Cdata.CompareSCN(CprBP.scnInfo,MthBP.scnInfo,"");
				Cdata.CompareValue(CprBP.sBookDate,		MthBP.sBookDate,	"Booking Date");
				Cdata.CompareValue(CprBP.sServiceType,	MthBP.sServiceType,	"Service Type");
				Cdata.CompareValue(CprBP.sMovementType,	MthBP.sMovementType,	"Movement Type");
				Cdata.CompareValue(CprBP.sRemark,	MthBP.sRemark,	"Remark");
			}
			catch(Exception err)
			{
				// The catch stores the message without rethrowing, and GetBPCompareList goes on to
				// the next row.
				ErrMsg = err.TargetSite+": "+err.Message;
			}
		}
	}
}
