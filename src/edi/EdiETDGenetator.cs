/*
 * Builds one outbound EDI message file for the apply_scn record keyed by ownRefNo.
 * StartGenerateEDI loads the call, vessel, port operator, partner, settings and ship type rows
 * into one DataSet. It stops with errMsg set if any lookup is empty, then creates the file through
 * Constructor4 and calls GetData. GetData writes the segments in a fixed order, UNB and UNH first
 * and UNT and UNZ last. The Get helpers read the cached rows, so they can only run after those
 * loads. Failure is reported as false with the reason in ErrorMsg, and a failed run removes the
 * file it created.
 */
using System;
using System.Data;


using System.Data.SqlClient;

namespace ra.port.eGatewayLib.edi
{
	/// <summary>
	/// Summary description for EdiETDGenetator.
	/// </summary>
	public class EdiETDGenetator
	{
		private string toId;
		private string ownRefNo;
		private string refNo;
		private string rocNo;
		private string userId;
		private string outBound;
		/// <summary>
		/// Holds the last failure reason; each failing step overwrites it.
		/// </summary>
		private string errMsg;
        private string customPwd;
		/// <summary>
		/// Writer for the output file, set only after every lookup has succeeded; the finally block
		/// of StartGenerateEDI checks it for null before closing or deleting.
		/// </summary>
		private Constructor4 CEdi;
	
		//2005-11-17 : 1.2.0.7 >>
		private SqlDataAdapter ad;
		/// <summary>
		/// Each query adds one named table to this set through the shared adapter; the row fields
		/// below point at the first row of those tables.
		/// </summary>
		private DataSet ds;
		private DataRow rowASCN;
		private DataRow rowScnVsl;
		private DataRow rowPortOprt;
		private DataRow rowScnPartner;
		private DataRow rowCustomShipType;
		
		//17-11-2005 : 1.2.0.7<<
		
		public string ErrorMsg
		{
			get { return errMsg;}
		}
		
		//2005-11-24 : 1.2.0.7 >>
		public string fileName = "";
		/// <summary>
		/// Counter value used in UNB and UNZ, set once the counter update succeeds.
		/// </summary>
		public string ediCounter = "";
		//2005-11-24 : 1.2.0.7 <<

		public EdiETDGenetator(
			string ToId, 
			string OwnRefNo,
			string RefNo,
			string RocNo, 
			string UserId,
			string OutBox,
			string CustomPwd)
		{
			
			// Only stores the arguments; no data is read until StartGenerateEDI.
			toId= ToId;
			ownRefNo= OwnRefNo;
			refNo= RefNo;
			rocNo= RocNo;
			userId= UserId;
			outBound= OutBox;
			customPwd = CustomPwd;
			errMsg = "";

		}
		
		/// <summary>
		/// Returns true only when every lookup, the file creation and all segments succeed. JobNo
		/// receives the SNRF reference as soon as GetData starts, even if a later segment fails.
		/// </summary>
		public bool StartGenerateEDI(string SenderEDINo, string ReceiverEDINo, ref string JobNo)
		{
  			bool bResult =false;

			// Open the required data
			try
			{
				ad= new SqlDataAdapter();
				ds= new DataSet();
				
		
				
				//-- get manifest_scn data ---
				string strSQL = " Select * from apply_scn where own_RefNo='" + SqlQuote(ownRefNo) + "' ";
				// Values are spliced into the SQL text, so each goes through SqlQuote to double
				// its single quotes.
				if (!PortSqlMethod.sqlEGateway.OpenTable("ApplySCN", strSQL, ref ds, ref ad))
				{
					errMsg= PortSqlMethod.sqlEGateway.GetErrorMsg;
					return false;
				}
				
				// Only the first row of each lookup is used later, so an empty table ends the run
				// here rather than failing on Rows[0].
				if (ds.Tables["ApplySCN"].Rows.Count==0)
				{
					errMsg = "No Record found from apply_scn table for ownRefNo :" + ownRefNo +" RefNo :" + refNo + " RocNo :" + rocNo + " UserID :" + userId;
					return false;
				}

				//-- get SCNVessel data ---
				strSQL = " Select v.*, t.vsl_name from apply_scn_vsl v "
						+"LEFT OUTER JOIN master_vessel t ON v.vsl_id = t.vsl_id "
						+"where v.own_RefNo='" + SqlQuote(ownRefNo) + "' ";

				if (!PortSqlMethod.sqlEGateway.OpenTable("SCNVessel", strSQL, ref ds, ref ad))
				{
					errMsg= PortSqlMethod.sqlEGateway.GetErrorMsg;
					return false;
				}
				if (ds.Tables["SCNVessel"].Rows.Count==0)
				{
					errMsg = "No Record found from apply_scn_vsl table for ownRefNo :" + ownRefNo +
						"RefNo :" + refNo + " RocNo :" + rocNo + " UserID :" + userId;
					return false;
				}

				//-- get SCNPortOprt data ---
				strSQL = " Select * from apply_scn_port_oprt where own_refNo='" + SqlQuote(ownRefNo) + "'";
				if (!PortSqlMethod.sqlEGateway.OpenTable("SCNPortOprt", strSQL, ref ds, ref ad))
				{
					errMsg= PortSqlMethod.sqlEGateway.GetErrorMsg;
					return false;
				}
				if (ds.Tables["SCNPortOprt"].Rows.Count==0)
				{
					errMsg = "No Record found from apply_scn_port_oprt table for ownRefNo :" + ownRefNo +
						"RefNo :" + refNo + " RocNo :" + rocNo + " UserID :" + userId; 
					return false;
				}

				
				//-- get SCNPartner data ---
				strSQL = " Select * from apply_scn_partner where own_refNo='" + SqlQuote(ownRefNo) + "'AND type = 'A'";
				// Only partners of type 'A' are read; the first one supplies the forwarder code in
				// the SNRF.
				if (!PortSqlMethod.sqlEGateway.OpenTable("SCNPartner", strSQL, ref ds, ref ad))
				{
					errMsg= PortSqlMethod.sqlEGateway.GetErrorMsg;
					return false;
				}
				if (ds.Tables["SCNPartner"].Rows.Count==0)
				{
					errMsg = "No Record found from SCNPartner table for ownRefNo :" + ownRefNo + " RefNo :" + refNo + " ROCNo :" + rocNo + " UserID :" + userId ;
					return false;
				}
			
				//-- get ParaSetting Data
				strSQL = "Select * from paraSetting";
				
				// Settings are read as a whole table; its first row supplies the EDI counter.
				if (!PortSqlMethod.sqlEGateway.OpenTable("ParaSetting", strSQL, ref ds, ref ad))
				{
					errMsg= PortSqlMethod.sqlEGateway.GetErrorMsg;
					return false;
				}
				if (ds.Tables["ParaSetting"].Rows.Count==0)
				{
					errMsg = "No Record found from ParaSetting." ;
					return false;
				}
				
				//-----------------
				// Prepare rows
				//-----------------
				rowASCN			= ds.Tables["ApplySCN"].Rows[0];
				rowScnVsl		= ds.Tables["SCNVessel"].Rows[0];
				rowPortOprt		= ds.Tables["SCNPortOprt"].Rows[0];
				rowScnPartner	= ds.Tables["SCNPartner"].Rows[0];
				
				//------------------------------
				// Get Custom Ship Type Rows
				//------------------------------
				if (rowScnVsl["ship_type"].ToString() != "")
				{
					// The vessel's ship type must be set and must map to a CustomShipType row,
					// whose code feeds the TDT segment; an empty ship type fails with the same
					// message as a missing row.
					strSQL = "Select * from CustomShipType where internalcode = '" + SqlQuote(rowScnVsl["ship_type"].ToString()) + "'";
					if (!PortSqlMethod.sqlEGateway.OpenTable("CustomShipType", strSQL, ref ds, ref ad))
					{
						errMsg= PortSqlMethod.sqlEGateway.GetErrorMsg;
						return false;
					}
					if (ds.Tables["CustomShipType"].Rows.Count==0)
					{
						errMsg = "No Record found from CustomShipType table for ownRefNo :" + ownRefNo + " RefNo :" + refNo + " ROCNo :" + rocNo + " UserID :" + userId  ;
						return false;
					}
					rowCustomShipType = ds.Tables["CustomShipType"].Rows[0];
				}
				else
				{
					errMsg = "No Record found from CustomShipType table for ownRefNo :" + ownRefNo + " RefNo :" + refNo + " ROCNo :" + rocNo + " UserID :" + userId  ;
					return false;
				}
				

				// The file is only created once every lookup has succeeded.
				CEdi = new Constructor4();
				if (!CEdi.createNewEdiFile(outBound, ownRefNo, ref fileName))
				{
					errMsg= CEdi.ErrorMsg;
					return false;
				}
			
				// Forming the Edi Messages now

				bResult = GetData(SenderEDINo, ReceiverEDINo, ref JobNo);

			}
			catch (System.Exception e)
			{
				// Exceptions from lookups or file creation are reported here; GetData traps its
				// own.
				errMsg = e.Source + "<<" +e.Message;
			}
			finally
			{
				// CEdi is still null if a lookup failed first, so this guard is needed. A file
				// whose message was not fully written is removed, so no partial message is left
				// to be sent.
				if (CEdi!=null)
				{
					CEdi.CloseFile();
					if (!bResult && System.IO.File.Exists(System.IO.Path.Combine(outBound, fileName)))
						System.IO.File.Delete(System.IO.Path.Combine(outBound, fileName));
				}
			}
			return bResult;
		}
		
		/// <summary>
		/// Reads the counter from the settings row loaded earlier, adds one and writes it back to
		/// every paraSetting row. Example: a stored 41 becomes 42, and "42" is returned. The update
		/// happens before any segment is written, so a later failure still leaves the counter
		/// advanced.
		/// </summary>
		private bool GetEdiCounter(ref string sEdiCounter)
		{
			bool bResult = false;			
			int counter = Utility.ConvertStrToInt32(ds.Tables["ParaSetting"].Rows[0]["ediCounter"].ToString());
			counter++;
			string strSQL = "Update paraSetting set ediCounter=" + counter;
			bResult = PortSqlMethod.sqlEGateway.ExecuteNonQuery(strSQL);
			if (!bResult) errMsg= PortSqlMethod.sqlEGateway.GetErrorMsg;
			else sEdiCounter= counter.ToString();

			return bResult;

		}

		/// <summary>
		/// Builds the job reference: "K5R", station cut or padded to 3, forwarder code cut or
		/// padded to 6, the current time as yyMMddhhmm, "C", then refNo cut to 12. Example: station
		/// "PK" and code "ABC1234" become "PK " and "ABC123". The result is at most 35 characters.
		/// </summary>
		private string GetSNRF()
		{
			string station= rowASCN["station"].ToString();
			string atm_forwarder= rowScnPartner["code"].ToString();
			string scn_no = rowASCN["refNo"].ToString();
			
			//make sure of the length
			if (station.Length>3) station = station.Substring(0,3);
			else station = station.PadRight(3, ' ');
			if (atm_forwarder.Length>6) atm_forwarder = atm_forwarder.Substring(0,6);
			else atm_forwarder = atm_forwarder.PadRight(6, ' ');

			if (scn_no.Length>12) scn_no = scn_no.Substring(0,12);

			return "K5R" + station + atm_forwarder + DateTime.Now.ToString("yyMMddhhmm") + "C" + scn_no;

		}



		#region GetData
		/// <summary>
		/// Writes the segments in order; the counter is fetched after the SNRF is built and before
		/// UNB, and the same counter closes the interchange in UNZ. StartGenerateEDI must have
		/// loaded the rows and created CEdi first.
		/// </summary>
		public bool GetData(string SenderEDINo, string ReceiverEDINo, ref string JobNo)
		{
			bool bResult=true;
			try
			{

				string snrf = GetSNRF();
				JobNo = snrf;
				
				#region UNB Seg
				//--UNB Seg--
				string sEdiCounter="";
				if (!GetEdiCounter(ref sEdiCounter)) return false;
				

				ediCounter = sEdiCounter;
				// The ":" option is not one of the named formats, so ConvertEdiDate returns the
				// combined yyMMdd:hhmm form.
				string edi_date = ConvertEdiDate(System.DateTime.Now, ":");

				if (!CEdi.UNB_Seg(SenderEDINo, ReceiverEDINo, sEdiCounter, edi_date, customPwd))
				{
					errMsg= CEdi.ErrorMsg;
					return false;
				}
				#endregion


				#region UNH Seg
				//--UNH Seg--
				if (!CEdi.UNH_Seg())
				{
					errMsg= CEdi.ErrorMsg;
					return false;
				}
				#endregion

				#region BGM Seg
				//--BGM Seg--
				if (!GetBGM(snrf))
				{
					errMsg= CEdi.ErrorMsg;
					return false;
				}
				#endregion

				#region DTM Seg
				//--DTM Seg--
				if (!GetDTM(true))
				{
					errMsg= CEdi.ErrorMsg;
					return false;
				}
				#endregion

				#region RFF Seg
				//--RFF Seg--
				if (!GetRFF())
				{
					errMsg= CEdi.ErrorMsg;
					return false;
				}
				#endregion

				#region LOC Seg
				//--LOC Seg--
				if (!GetLOC())
				{
					errMsg= CEdi.ErrorMsg;
					return false;
				}
				#endregion

				#region DTM Seg
				//--DTM Seg--
				if (!GetDTM(false))
				{
					errMsg= CEdi.ErrorMsg;
					return false;
				}
				#endregion



				#region TDT Seg
				//--TDT Seg--
				if (!GetTDT())
				{
					errMsg= CEdi.ErrorMsg;
					return false;
				}
				#endregion

				#region TPL Seg
				//--TPL Seg--
				if (!GetTPL())
				{
					errMsg= CEdi.ErrorMsg;
					return false;
				}
				#endregion




				#region UNT Seg
				//--UNT Seg--
				if (!CEdi.UNT_Seg())
				{
					errMsg= CEdi.ErrorMsg;
					return false;
				}
				#endregion

				#region UNZ Seg
				//--UNZ Seg--
				if (!CEdi.UNZ_Seg(sEdiCounter))
				{
					errMsg= CEdi.ErrorMsg;
					return false;
				}
				#endregion
			}
			catch(Exception ex)
			{
				errMsg= "Error catched from GetBGM() :"	+ ex.Message + "<<" + ex.Source;
				bResult=false;
			}
			return bResult;
		}

		/// <summary>
		/// Wrapper that turns an exception into false with the reason in errMsg.
		/// </summary>
		public bool GetBGM(string snrf)
		{
			bool bResult =false;
			try
			{
				bResult= CEdi.BGM_Seg(snrf);
			}
			catch (Exception e)
			{
				errMsg= "Error catched from GetBGM() :"	+ e.Message + "<<" + e.Source;
			}
			return bResult;
		}
		
		
		public bool GetTPL()
		{
			bool bResult =false;
			try
			{
				// The flag is trimmed but not escaped.
				string vsl_flag  = rowScnVsl["ship_flag"].ToString().Trim();

				bResult= CEdi.TPL_Seg(vsl_flag);

			}
			catch (Exception e)
			{
				errMsg= "Error catched from GetTDT() :"	+ e.Message + "<<" + e.Source;
			}
			return bResult;
		}

		/// <summary>
		/// lNow picks qualifier "150" with the current time, otherwise "133" with the port
		/// operator's etd; both use "203" and a yyyyMMdd plus hhmm value. etd is converted even
		/// when lNow is true, so a missing or unreadable etd fails both calls.
		/// </summary>
		public bool GetDTM(bool lNow)
		{
			bool bResult =false;
			try
			{
				DateTime pTime = Convert.ToDateTime(rowPortOprt["etd"]);
				string date_Str=ConvertEdiDate(lNow? DateTime.Now: pTime, "yyyyMMdd");
				// hhmm is built from the 24-hour Hour value, so 14:05 gives "1405".
				string time_Str=ConvertEdiDate(lNow? DateTime.Now:pTime, "hhmm");
				bResult= CEdi.DTM_Seg("DTM", 
					lNow? "150" : "133", 
					date_Str + time_Str, 
					"203");

			}
			catch (Exception e)
			{
				errMsg= "Error catched from GetDTM() :"	+ e.Message + "<<" + e.Source;
			}
			return bResult;
		}

		/// <summary>
		/// Writes SCN, POP, optional BRN, CSC and CSG references in that order and stops at the
		/// first one CEdi rejects. Only the SCN and POP values are escaped, and only SCN, POP and
		/// BRN are cut to 35.
		/// </summary>
		public bool GetRFF()
		{
			bool bResult =true;
			try
			{
				string rotation = ConvertToEDIFormat(rowASCN["scn_no"].ToString().Trim());
				if (!CEdi.RFF_Seg("SCN", truncate(rotation,35))) return false;

				string operator_code = ConvertToEDIFormat(rowPortOprt["port_operator"].ToString().Trim());
				if (!CEdi.RFF_Seg("POP", truncate(operator_code,35)))return false;
								
				string berth_code = rowPortOprt["berth_no"].ToString().Trim();

				// A blank berth number leaves out the BRN segment rather than sending an empty
				// one.
				if (berth_code!="")
				{
					if (!CEdi.RFF_Seg("BRN", truncate(berth_code,35)))return false;
				}
				
				string station = rowASCN["station"].ToString().Trim();
				if (!CEdi.RFF_Seg("CSC", station)) return false;

				string call_sign=rowScnVsl["call_sign"].ToString().Trim();
				if (!CEdi.RFF_Seg("CSG", call_sign)) return false;
				
			}
			catch (Exception e)
			{
				errMsg= "Error catched from GetRFF() :"	+ e.Message + "<<" + e.Source;
				bResult=false;
			}
			return bResult;
		}

		/// <summary>
		/// Values are escaped before truncate, which drops a trailing lone "?" so a cut never
		/// splits an escape pair.
		/// </summary>
		public bool GetTDT()
		{
			bool bResult =false;
			try
			{
				string voyage = ConvertToEDIFormat(rowASCN["voy_no"].ToString().Trim());
				string lloyd_num = ConvertToEDIFormat(rowScnVsl["vsl_id"].ToString().Trim());
				string vsl_name = ConvertToEDIFormat(rowScnVsl["vsl_name"].ToString().Trim());
				string ship_type = ConvertToEDIFormat(rowCustomShipType["code"].ToString().Trim());
				string nationality = ConvertToEDIFormat(rowScnVsl["nationality"].ToString().Trim());
				
				voyage = truncate(voyage, 17);
				ship_type = truncate(rowCustomShipType["code"].ToString().Trim(),8);
				lloyd_num = truncate(lloyd_num,9);
				vsl_name = truncate(vsl_name, 17);
				nationality = truncate(nationality, 3);
				
				bResult = CEdi.TDT_Seg("11", voyage, "1", ship_type, lloyd_num, vsl_name, nationality );
				
			}
			catch (Exception e)
			{
				errMsg= "Error catched from GetTDT() :"	+ e.Message + "<<" + e.Source;
			}
			return bResult;
		}

		/// <summary>
		/// Writes three LOC segments: "60" with arrival and registration ports, "89" with the
		/// vessel's registration port, "61" with the next call.
		/// </summary>
		public bool GetLOC()
		{
			bool bResult =true;
			try
			{
				string arr_port = ConvertToEDIFormat(rowASCN["arrival_port"].ToString().Trim());
				string reg_port = ConvertToEDIFormat(rowASCN["reg_port"].ToString().Trim());

				string vsl_reg_port = ConvertToEDIFormat(rowScnVsl["reg_port"].ToString().Trim());
				

				// Separators are added after escaping so they stay unescaped. Example: "ABC" and
				// "XYZ" give "ABC:::XYZ+::::".
				string locFunc_code = arr_port +":::" + truncate(reg_port, 17) +"+::::";
				if (!CEdi.LOC_Seg("60",locFunc_code)) return false;

				if (!CEdi.LOC_Seg("89",vsl_reg_port)) return false;
				
				string next_port = ConvertToEDIFormat(rowASCN["next_call"].ToString().Trim());

				if (!CEdi.LOC_Seg("61",next_port)) return false;
			}
			catch (Exception e)
			{
				errMsg= "Error catched from GetRFF() :"	+ e.Message + "<<" + e.Source;
				bResult=false;
			}
			return bResult;

		}
		#endregion

		#region Utility
		/// <summary>
		/// option is matched as an exact string; any other value, such as ":", yields yyMMdd:hhmm.
		/// Parts are padded to two digits, so 9:05 becomes "0905". The two-digit year is cut from
		/// the four-digit Year.
		/// </summary>
		public string ConvertEdiDate(DateTime dDate, string option)
		{
			

			string year = dDate.Year.ToString();
			string month = dDate.Month.ToString().Trim();
			string day = dDate.Day.ToString().Trim();
			
			string hour = dDate.Hour.ToString().Trim();
			string minute = dDate.Minute.ToString().Trim();
			string second = dDate.Second.ToString().Trim();
			
			//make sure pad with 0 if less than length
			month = month.PadLeft(2, '0');
			day = day.PadLeft(2, '0');

			hour = hour.PadLeft(2, '0');
			minute = minute.PadLeft(2, '0');
			second = second.PadLeft(2, '0');
			

			if (option == "yyyyMMdd")
				return year + month + day ;
			else if (option=="yyMMdd")
				return year.Substring(2,2) + month + day;
			else if (option=="hhmm")
				return hour + minute;
			else 
				return year.Substring(2,2) + month + day+ ":" + hour + minute ;
		}

		/// <summary>
		/// Escapes EDI control characters with "?" and removes line breaks; txt must not be null.
		/// </summary>
		private string ConvertToEDIFormat(string txt)
		{
			
			//add escape character in txt for EDI control symbols
			string result = txt.Replace("?", "??");
			// "?" was doubled first so the "?" added here are not doubled again. Example: "A+B?"
			// becomes "A?+B??".
			result= result.Replace("+", "?+");
			result= result.Replace("'", "?'");
			result= result.Replace(":", "?:");
			result= result.Replace("\r", "");
			result= result.Replace("\n", "");

			return result;
		}

		/// <summary>
		/// The input must not be null. Strings at or under the length are returned unchanged. A cut
		/// that would split an escape pair drops the lone "?" at the end.
		/// </summary>
		private string truncate(string strval, int length)
		{
			string sResult = strval;
			if (sResult.Length>length) 
			{
				sResult = sResult.Substring(0,length);
				// Counts trailing "?" characters; an odd count means the last one opened an
				// escape. Example: "AB??C" cut to 3 gives "AB?", one "?", so "AB" is returned;
				// "A??B" cut to 3 keeps "A??".
				int q=0;
				while(q<sResult.Length && sResult[sResult.Length-1-q]=='?')
					q++;
				if(q%2==1)
					sResult=sResult.Substring(0,sResult.Length-1);
			}
			return sResult;
		}

		/// <summary>
		/// Doubles single quotes for use inside a quoted SQL literal; null becomes an empty string.
		/// Example: "A'B" becomes "A''B".
		/// </summary>
		private string SqlQuote(string value)
		{
			return value == null ? "" : value.Replace("'", "''");
		}
		#endregion
	}
}
