/*
 * Finds the other SCN applications filed by the same sender, refNo, ROC number and user, and
 * compares each one field by field with the application passed in. Start first loads the matching
 * apply_scn rows into the "listing" table of ds, leaving out the application itself. It then loads
 * every remaining application in turn. Each comparison is written through CompareDataUtil into its
 * own table in ds, named after that application's own_refNo.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using ra.port;
using ra.port.DocClass;

namespace ra.port.eGatewayLib.CompareData
{
	/// <summary>
	/// Summary description for CompareSCN.
	/// </summary>
	public class CompareSCN
	{
		/// <summary>
		/// Callers read the results from here: the "listing" table plus one comparison table for
		/// each other application.
		/// </summary>
		public DataSet ds = new DataSet();

		/// <summary>
		/// Empty means success. A later failure overwrites an earlier one, so only the last message
		/// is kept, and any message makes Start return false.
		/// </summary>
		public string ErrMsg="";

		private CompareDataUtil Cdata;

		private ApplySCN CprSCN;
		private ApplySCN MthSCN;

		private eGatewayAdapter gwAdapter = new eGatewayAdapter();
			
		public CompareSCN(ref ApplySCN FromSCN)
		{
			MthSCN=FromSCN;
		}

		public bool Start()
		{
			bool OK=true;
			GetOtherSCNList();
			GetSCNCompareList();
			if(ErrMsg!="")
				OK=false;
			return OK;

		}

		private void GetOtherSCNList()
		{
			gwAdapter.SetScnAd();

			// The apply_on ordering sets the order in which the comparison tables are added to ds.
			string sql="Select from_id,own_RefNo,refNo,roc_no,user_id,apply_on,apply_status,scn_no,approve_status from apply_scn where from_id='" + SqlQuote(MthSCN.sender.fromID) + 
				"' and refNo='" + SqlQuote(MthSCN.auth.refNo) +
				"' and roc_no='" + SqlQuote(MthSCN.auth.rocNo) +
				"' and user_id='" + SqlQuote(MthSCN.auth.userId) +
				"' order by apply_on";
			if(!PortSqlMethod.sqlEGateway.OpenTable("listing",sql,ref ds,ref gwAdapter.adScn))
			{
				ErrMsg=PortSqlMethod.sqlEGateway.GetErrorMsg + " Open Connection";
			}
			else
			{
				// The query also returns the application under check. Its first matching row is
				// marked deleted so it is not compared with itself.
				DataRow[] rows=ds.Tables["listing"].Select("own_RefNo='" + SqlQuote(MthSCN.appHeader.own_refNo) + "'");
				if(rows.Length>0)
					rows[0].Delete();

			}
		}

		private void GetSCNCompareList()
		{
			string own_refNo="";

			// The table is missing when OpenTable failed, so there is nothing to compare.
			if(ds.Tables["listing"]==null)
				return;

			foreach(DataRow row in ds.Tables["listing"].Rows)
			{
				// Deleted rows stay in Rows, but reading their fields throws, so they have to be
				// skipped here.
				if(row.RowState!= DataRowState.Deleted)
				{
					own_refNo=row["own_refNo"].ToString();
					// The loaded application goes into CprSCN, which CompareScnData reads on the
					// next line.
					GetSCNCompare(own_refNo);
					DataTable newData=ds.Tables.Add(own_refNo);
					CompareScnData(ref  newData);
				}
			}
	
			
		}
	

		private void GetSCNCompare(string own_refNo)
		{
			ProcessSCN ssLoad=new ProcessSCN();

			if(!ssLoad.GetApplySCN(own_refNo))
			{
				ErrMsg=ssLoad.errMsg;
			}
			else
				CprSCN=ssLoad.appSCN;
		}


		private void CompareScnData(ref DataTable dt)
		{
			try
			{
				Cdata= new CompareDataUtil(ref dt);
				
					Cdata.CompareHeader(CprSCN.appHeader,MthSCN.appHeader);
				
					Cdata.CompareAuth(CprSCN.auth,MthSCN.auth);
				
					Cdata.CompareSender(CprSCN.sender,MthSCN.sender);

					Cdata.CompareApplicant(CprSCN.applicant,MthSCN.applicant);
				
					Cdata.CompareSCN(CprSCN.scnInfo,MthSCN.scnInfo,"SCN");

				Cdata.CompareVsl(CprSCN.scnInfo.vslInfo,MthSCN.scnInfo.vslInfo,"");
				
					Cdata.CompareVslMeasure(CprSCN.scnInfo.vslInfo.vslMeasure,MthSCN.scnInfo.vslInfo.vslMeasure,"");
				
				
					Cdata.CompareTradingPartner(CprSCN.sa,MthSCN.sa,"SA");
				
					Cdata.CompareTradingPartner(CprSCN.psa,MthSCN.psa,"PSA");
				
					Cdata.CompareTradingPartner(CprSCN.owner,MthSCN.owner,"Owner");
				
					Cdata.CompareTradingPartner(CprSCN.charterer,MthSCN.charterer,"Charterer");
				
					Cdata.CompareTradingPartner(CprSCN.sa2,MthSCN.sa2,"Second SA");

				
					// Only the first port operator in each list is compared.
					Cdata.ComparePortOperator(CprSCN.scnInfo.portOprtLst.Item(0),MthSCN.scnInfo.portOprtLst.Item(0),"Port Operator");
					
			}
			catch(Exception ex)
			{
				// A throw ends the comparison at that section, so the table holds only the
				// sections compared before it.
				ErrMsg=ex.TargetSite + ": " + ex.Message;
			}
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
