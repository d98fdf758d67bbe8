/*
 * Issues document reference numbers from a counter kept per document type and per month in the
 * system_counter table. Start opens the gateway connection. NewNumber then reads the document's
 * prefix and format and this month's counter, writes back the next value and formats it into the
 * number, while IncreaseNumber only advances the counter. Both return false with the reason in
 * s_errmsg.
 */
using System;
using System.Data;

namespace ra.port.eGatewayLib
{ 
	public class GetNewDocRefNo
	{
		DataSet ds = new DataSet();
		eGatewayAdapter gwAdapter = new eGatewayAdapter();
		public string s_errmsg = "";
		public GetNewDocRefNo()
		{}
		/// <summary>
		/// Doubles single quotes so that docID stays inside its '...' literal; null becomes empty.
		/// </summary>
		private static string SqlQuote(string value)
		{
			return value == null ? "" : value.Replace("'", "''");
		}
		public bool Start()
		{
			bool blnStart = false;
			try
			{
				if(!PortSqlMethod.sqlEGateway.OpenSqlConnection())
				{
					s_errmsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
					return blnStart;
				}
				blnStart = true;
			}
			catch(Exception e)
			{
				s_errmsg = e.TargetSite.Name + "\n" + e.Source + "\n" + e.Message;
				blnStart = false;
			}
			return blnStart;
		}
		public bool NewNumber(string docID,ref string sNewRefNo)
		{
			bool blnNew = false;
			try
			{
				gwAdapter.SetGeneralAd();

				string sqlStr = "Select * from document where doc_id = '" + SqlQuote(docID) + "'";
				if(!PortSqlMethod.sqlEGateway.OpenTable("document",sqlStr,ref ds,ref gwAdapter.adGeneral))
				{
					s_errmsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
					return blnNew;
				}				

				// Counters restart each month because the key is type plus the current month and
				// year, so March reads mth_count=3. A missing row means no number has been issued
				// this month.
				sqlStr = "Select * from system_counter where type = '" + SqlQuote(docID) + "' and mth_count=" + System.DateTime.Now.Month + 
					" and in_year=" + System.DateTime.Now.Year;
				if(!PortSqlMethod.sqlEGateway.OpenTable("system_counter",sqlStr,ref ds,ref gwAdapter.adGeneral))
				{
					s_errmsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
					return blnNew;
				}
				// Without the document row there is no prefix or format to build a number from, so
				// the call fails before it touches the counter.
				if(ds.Tables["document"].Rows.Count == 0)
				{
					s_errmsg = "Please set the document setting first.";
					return blnNew;
				}
				string prefix = ds.Tables["document"].Rows[0]["ref_prefix"].ToString();
				string format = ds.Tables["document"].Rows[0]["ref_format"].ToString();
				int count = 0;
				if(ds.Tables["system_counter"].Rows.Count>0)
				{
					// Next number is stored counter plus one, e.g. stored 41 gives 42, written
					// back before formatting. The UPDATE names the counter it read.
					count = Utility.Conv2Int(ds.Tables["system_counter"].Rows[0]["counter"].ToString())+1;
					sqlStr = "UPDATE System_Counter set counter=" + 
						count + " where type='" + SqlQuote(docID) + "' and mth_count=" + System.DateTime.Today.Month + 
						" and in_year=" + System.DateTime.Today.Year + " and counter=" + (count - 1);
				}
				else
				{
					sqlStr = "Insert Into System_Counter(type,mth_count,in_year,counter) values('"
						+ SqlQuote(docID) + "'," + System.DateTime.Now.Month + "," + System.DateTime.Now.Year + ",1)";
					count = 1;
				}
				// Two callers that read the same counter cannot both issue its next number: the
				// later UPDATE changes no row (and the later first INSERT of a month breaks the
				// key), so that caller gets no number.
				System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand(sqlStr, PortSqlMethod.sqlEGateway.GetConnection, PortSqlMethod.sqlEGateway.GetTransaction);
				// The command runs directly on the gateway's connection and transaction rather
				// than through sqlEGateway.ExecuteNonQuery, so the count of affected rows is
				// available here.
				if(cmd.ExecuteNonQuery() == 0)
				{
					s_errmsg = "The counter of " + docID + " was changed by another user. Please try again.";
					return blnNew;
				}	
				
				// The counter is already written at this point, so an exception while formatting
				// still uses up this count.
				sNewRefNo = Utility.FormatDocRefNo(prefix,format,count);

				blnNew = true;

			}
			catch(Exception e)
			{
				s_errmsg = e.TargetSite.Name + "\n" + e.Source + "\n" + e.Message;
			}
			return blnNew;
		}
		/// <summary>
		/// Advances this month's counter of docID by one (creating it at 1).
		/// </summary>
		public bool IncreaseNumber(string docID)
		{
			bool blnIncrease = false;
			try
			{
				gwAdapter.SetGeneralAd();

				string sqlStr = "Select * from system_counter where type = '" + SqlQuote(docID) + "' and mth_count=" + System.DateTime.Now.Month + 
					" and in_year=" + System.DateTime.Now.Year;
				if(!PortSqlMethod.sqlEGateway.OpenTable("system_counter",sqlStr,ref ds,ref gwAdapter.adGeneral))
				{
					s_errmsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
					return blnIncrease;
				}
				if(ds.Tables["system_counter"].Rows.Count == 0)
				{
					sqlStr = "Insert Into system_counter(type,mth_count,in_year,counter) values('" + SqlQuote(docID) + "'," +
						System.DateTime.Today.Month + "," + System.DateTime.Today.Year+",1)";
				}
				else
				{
					// This UPDATE matches only type, month and year, so it writes the read value
					// plus one without checking the stored counter. The gateway's ExecuteNonQuery
					// reports success, not the rows changed.
					int counter = Utility.Conv2Int(ds.Tables["system_counter"].Rows[0]["counter"].ToString())+1;
					sqlStr = "Update system_counter set counter = " + counter + " where type = '" + SqlQuote(docID) + "' and mth_count = " +
						System.DateTime.Today.Month + " AND in_year=" + System.DateTime.Today.Year;
				}
				if(!PortSqlMethod.sqlEGateway.ExecuteNonQuery(sqlStr))
				{
					s_errmsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
					return blnIncrease;
				}						

				blnIncrease = true;

			}
			catch(Exception e)
			{
				s_errmsg = e.TargetSite.Name + "\n" + e.Source + "\n" + e.Message;
				blnIncrease = false;
			}
			return blnIncrease;
		}
		/// <summary>
		/// After this call the instance cannot be reused: NewNumber and IncreaseNumber fail on the
		/// null adapter and report it through s_errmsg.
		/// </summary>
		public void CloseAll()
		{
			ds = null;
			gwAdapter = null;
		}
	}
}
