/*
 * Compares one change-container-status application against the same sender's other stored
 * applications, producing one difference table per stored application in the public DataSet. Start
 * calls GetOtherCSList and then, only if ErrMsg is still empty, GetCSCompareList. A non-empty
 * ErrMsg at the end makes Start return false. The listing query fills a "listing" table and marks
 * the incoming application's own row deleted. Each remaining row is loaded into CprCS through
 * ProcessCS and compared with MthCS, the application passed to the constructor.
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
		/// Summary description for CompareContChangeStatus.
		/// </summary>
		public class CompareContChangeStatus
		{
			#region Class Level Variable ================================================
			private eGatewayAdapter gwAdapter = new eGatewayAdapter();
			private CompareDataUtil Cdata;
			public DataSet ds = new DataSet();
			public string ErrMsg = "";
			private ApplyChangeContStatus CprCS;
			private ApplyChangeContStatus MthCS;
			#endregion
			public CompareContChangeStatus(ref ApplyChangeContStatus FromContStatus)
			{
				// MthCS is held for the whole run; CprCS changes for each stored application in
				// turn.
				MthCS = FromContStatus;
			}
			public bool Start()
			{
				bool bRet = true;
				GetOtherCSList();
				if (ErrMsg == "") GetCSCompareList();

				if (ErrMsg != "") bRet = false;			
				return bRet;
			}
			/// <summary>
			/// Rows must share sender id, reference number, roc number and user id with the
			/// incoming application, ordered by apply_on. Single quotes in each value are doubled
			/// before they go into the SQL text. The first listing row with the same own reference
			/// number is marked deleted so the incoming application is not compared with itself.
			/// </summary>
			private void GetOtherCSList()
			{
				gwAdapter.SetContChangeStatusAd();

				string strSQL = "";
				strSQL = "Select from_id,own_RefNo,refNo,roc_no,user_id,apply_on,apply_status,approve_status from " +
					"apply_change_status_hdr "+
						"where from_id='"+ (MthCS.sender.fromID + "").Replace("'", "''") +
						"' and refNo='"+(MthCS.auth.refNo + "").Replace("'", "''")+
						"' and roc_no='"+(MthCS.auth.rocNo + "").Replace("'", "''")+
						"' and user_id='" + (MthCS.auth.userId + "").Replace("'", "''") + "' " +
						"order by apply_on";

				if (!sqlEGateway.OpenTable("listing", strSQL, ref ds, ref gwAdapter.adChangeContHdr))
				{
					ErrMsg = sqlEGateway.GetErrorMsg + " Open Connection";		
				}
				else
				{
					DataRow[] tmpRows;
					tmpRows = ds.Tables["listing"].Select("own_RefNo='" + (MthCS.appHeader.own_refNo + "").Replace("'", "''") + "'");
					if (tmpRows.Length> 0) tmpRows[0].Delete();
				}
			}

			/// <summary>
			/// Deleted rows are passed over because their field values cannot be read. Table names
			/// in a DataSet must be unique, so two listing rows with the same own reference number
			/// would make Tables.Add throw.
			/// </summary>
			private void GetCSCompareList()
			{
				string own_refNo = "";
				foreach(DataRow dr in ds.Tables["listing"].Rows)
				{
					if (dr.RowState != DataRowState.Deleted)
					{
						own_refNo = dr["own_refNo"].ToString();
						GetCSCompare(own_refNo);
						DataTable tmpDt = ds.Tables.Add(own_refNo);
						CompareCSData(ref tmpDt);
					}
				}
			}
			/// <summary>
			/// If the stored application cannot be loaded, ErrMsg is set and CprCS is left as it
			/// was.
			/// </summary>
			private void GetCSCompare(string own_refNo)
			{
				ProcessCS tmppro = new ProcessCS();
				if (!tmppro.GetApplyCS(own_refNo))
				{
					ErrMsg = tmppro.errMsg;
				}
				else CprCS = tmppro.appCS;
			}
			/// <summary>
			/// Besides the common header, authentication, sender and applicant parts, this compares
			/// the container list, the SA partner and the change-status value. An exception stops
			/// the rest and is recorded in ErrMsg, so Start reports failure.
			/// </summary>
			private void CompareCSData(ref DataTable  dt)
			{
				try
				{
					Cdata = new CompareDataUtil(ref dt);

					//Compare Header
					Cdata.CompareHeader(CprCS.appHeader, MthCS.appHeader);
					Cdata.CompareAuth(CprCS.auth, MthCS.auth);
					Cdata.CompareSender(CprCS.sender, MthCS.sender);
					Cdata.CompareApplicant(CprCS.applicant, MthCS.applicant);

					Cdata.CompareContainerInfoLst(CprCS.contLst, MthCS.contLst,"");
					Cdata.CompareTradingPartner(CprCS.sa, MthCS.sa,"SA");

					Cdata.CompareValue(CprCS.s_Change_status, MthCS.s_Change_status,"Change Status");
				}
				catch(Exception e)
				{
					ErrMsg = e.TargetSite + ": " + e.Message;
				}
			}

		}
}
