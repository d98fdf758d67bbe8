/*
 * Compares the SK application passed in with every other Ins_Skeload_hdr application that has the
 * same sender, refNo, ROC number and user. The matching headers are loaded into the "listing"
 * table of ds, ordered by apply_on, and the row for the application itself is marked deleted. Each
 * remaining application is loaded through ProcessSKELD. It is then compared with the given one
 * section by section, into a new table in ds named after its own_refNo.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using ra.port;
using ra.port.DocClass;

namespace ra.port.eGatewayLib.CompareData
{
	/// <summary>
	/// Summary description for CompareSKE.
	/// </summary>
	public class CompareSKE
	{
		public DataSet ds = new DataSet();

		/// <summary>
		/// Any text here makes Start report false. A later error replaces an earlier one.
		/// </summary>
		public string ErrMsg="";

		private CompareDataUtil Cdata;
		
		private SK CprSKE;
		private SK MthSKE;

		private eGatewayAdapter gwAdapter = new eGatewayAdapter();

		public CompareSKE(ref SK FromSKE)
		{
			MthSKE=FromSKE;
		}

			public bool Start()
		{
			bool OK=true;
			GetOtherSKEList();
			GetSKECompareList();
			if(ErrMsg!="")
				OK=false;
			return OK;
		}

		private void GetOtherSKEList()
		{
			gwAdapter.SetSKELoadAd();

			string sql="Select from_id,own_RefNo,refNo,roc_no,user_id,apply_on,apply_status,approve_status from Ins_Skeload_hdr where from_id='" + SqlQuote(MthSKE.senderInfo.fromID) + 
				"' and refNo='" + SqlQuote(MthSKE.authInfo.refNo) +
				"' and roc_no='" + SqlQuote(MthSKE.authInfo.rocNo) +
				"' and user_id='" + SqlQuote(MthSKE.authInfo.userId) +
				"' order by apply_on";
			if(!PortSqlMethod.sqlEGateway.OpenTable("listing",sql,ref ds,ref gwAdapter.adSKELoadHdr))
			{
				ErrMsg=PortSqlMethod.sqlEGateway.GetErrorMsg + " Open Connection";
			}
			else
			{
				// The row for the application being checked is dropped, so it never ends up
				// compared with itself.
				DataRow[] rows=ds.Tables["listing"].Select("own_RefNo='" + SqlQuote(MthSKE.appHeader.own_refNo) + "'");
				if(rows.Length>0)
					rows[0].Delete();

			}
		}

		private void GetSKECompareList()
		{
			string own_refNo="";

			// This table does not exist when the listing query failed.
			if(ds.Tables["listing"]==null)
				return;

			foreach(DataRow row in ds.Tables["listing"].Rows)
			{
				// Reading a field of a deleted row throws, so the row removed above must be
				// skipped.
				if(row.RowState!= DataRowState.Deleted)
				{
					own_refNo=row["own_refNo"].ToString();
					// This sets CprSKE, which CompareSKEData then compares with MthSKE.
					GetSKECompare(own_refNo);
					DataTable newData=ds.Tables.Add(own_refNo);
					CompareSKEData(ref newData);
				}
			}
					
			
		}
	

		private void GetSKECompare(string own_refNo)
		{
			ProcessSKELD ssLoad=new ProcessSKELD();

			if(!ssLoad.GetSKELD(own_refNo))
			{
				ErrMsg=ssLoad.errMsg;
			}
			else
				CprSKE=ssLoad.appskeld;
		}


		private void CompareSKEData(ref DataTable dt)
		{
			try
			{
				Cdata= new CompareDataUtil(ref dt);
				
					Cdata.CompareHeader(CprSKE.appHeader,MthSKE.appHeader);
				
					Cdata.CompareAuth(CprSKE.authInfo,MthSKE.authInfo);
				
					Cdata.CompareSender(CprSKE.senderInfo,MthSKE.senderInfo);

					Cdata.CompareApplicant(CprSKE.applicant,MthSKE.applicant);
				
					Cdata.CompareSCN(CprSKE.scnInfo,MthSKE.scnInfo,"");

				// Only the SA partner and the container list are compared beyond the shared
				// sections.
				Cdata.CompareTradingPartner(CprSKE.SA,MthSKE.SA,"SA");
				Cdata.CompareContainerInfoLst(CprSKE.Cont,MthSKE.Cont,"");


			}//End - try
			catch(Exception ex)
			{//Begin - catch
				ErrMsg=ex.TargetSite + ": " + ex.Message;
			}//End - catch
		}

		/// <summary>
		/// Double the single quotes of a value placed in a query string
		/// </summary>
		private string SqlQuote(string txt)
		{
			if(txt==null)
				return "";
			return txt.Replace("'","''");
		}

	}
}
