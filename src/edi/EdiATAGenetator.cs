using System;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;

using ra.port;
using ra.port.DocClass;

namespace ra.port.eGatewayLib.edi
{	//Begin Class EdiATAGenerator

	/// <summary>
	/// Class for generate edi file to be send. This is for generation of ATA message.
	/// </summary>
	public class EdiATAGenetator
	{
		private SqlDataAdapter ad;

		private string errMsg;
		public string ErrorMsg
		{
			get { return errMsg;}
		}

		private DataSet ds;

		private string toId;
		private string ownRefNo;
		private string refNo;
		private string rocNo;
		private string userId;
		private string outBound;
		public string fileName="";

		// EDI message counter
		public string ediCounter="";

		private string customPwd;
		private  Constructor2 CEdi;
	
		private DataRow rowASCN;
		private DataRow rowScnVsl;
		private DataRow rowPortOprt;
		private DataRow rowScnPartner;
		private DataRow rowCustomShipType;


		/// <summary>
		/// The arguments are kept as given. ownRefNo selects every row read, while RefNo, RocNo and
		/// UserId appear only in error messages.
		/// </summary>
		public EdiATAGenetator(string ToId,string OwnRefNo,string RefNo,string RocNo,string UserId,string OutBox,string CustomPwd)
		{	//Begin - EdiATAGenetator
			toId=ToId;
			ownRefNo=OwnRefNo;
			refNo=RefNo;
			rocNo=RocNo;
			userId=UserId;
			outBound=OutBox;
			customPwd=CustomPwd;
			errMsg="";
		}//End - EdiATAGenetator

		/// <summary>
		/// Returns false with ErrorMsg set when any lookup returns no rows or any write fails. A
		/// failed run can still leave a partly written or empty file in the outbound folder,
		/// because the file is created before the segments are written.
		/// </summary>
		public bool StartGenerateEDI(string SenderEDINo,string ReceiverEDINo,ref string JobNo)
		{	//Begin - StartGenerateEDI()
			bool lRet=false;
			try
			{	//Begin - try
				ad= new SqlDataAdapter();
				ds= new DataSet();

				#region Get Data
				// 1. Get Record from apply_scn
				string sql=" Select * from apply_scn where own_RefNo='" + SqlQuote(ownRefNo) + "'";
				// Only the first row of each table is used later, so several rows for one ownRefNo
				// are not reported as an error.
				if(!PortSqlMethod.sqlEGateway.OpenTable("ApplySCN",sql,ref ds,ref ad))
				{
					errMsg=PortSqlMethod.sqlEGateway.GetErrorMsg;
					return false;
				}
				if(ds.Tables["ApplySCN"].Rows.Count==0)
				{
					errMsg="No Record found from apply_scn table for ownRefNo :" + ownRefNo 
						+  " RefNo :" + refNo + " RocNo :" + rocNo + " UserID :" + userId;
					return false;
				}			
				
				// 2. Get Record from apply_scn_vsl
				sql=" Select v.*, t.vsl_name from apply_scn_vsl v " +
					" LEFT OUTER JOIN master_vessel t ON v.vsl_id = t.vsl_id " +
					"where v.own_RefNo='" + SqlQuote(ownRefNo) + "' " ;
				if(!PortSqlMethod.sqlEGateway.OpenTable("SCNVessel",sql,ref ds,ref ad))
				{
					errMsg=PortSqlMethod.sqlEGateway.GetErrorMsg;
					return false;
				}
				if(ds.Tables["SCNVessel"].Rows.Count==0)
				{
					errMsg="No Record found from apply_scn_vsl table for ownRefNo :" + ownRefNo 
						+  "RefNo :" + refNo + " RocNo :" + rocNo + " UserID :" + userId;
					return false;
				}
				// 3. Get Record from apply_scn_port_oprt
				sql=" Select * from apply_scn_port_oprt where own_refNo='" + SqlQuote(ownRefNo) + "'";
				if(!PortSqlMethod.sqlEGateway.OpenTable("SCNPortOprt",sql,ref ds,ref ad))
				{
					errMsg=PortSqlMethod.sqlEGateway.GetErrorMsg;
					return false;
				}
				if(ds.Tables["SCNPortOprt"].Rows.Count==0)
				{
					errMsg="No Record found from apply_scn_port_oprt table for ownRefNo :" + ownRefNo
						+  "RefNo :" + refNo + " RocNo :" + rocNo + " UserID :" + userId;
					return false;
				}
				// 4. Get Record from apply_scn_partner
				sql=" Select * from apply_scn_partner where own_refNo='" + SqlQuote(ownRefNo) + "'"
					+ "AND type = 'A'";
				if(!PortSqlMethod.sqlEGateway.OpenTable("SCNPartner",sql,ref ds,ref ad))
				{
					errMsg=PortSqlMethod.sqlEGateway.GetErrorMsg;
					return false;
				}
				if(ds.Tables["SCNPartner"].Rows.Count==0)
				{
					errMsg="No Record found from SCNPartner table for ownRefNo :" + ownRefNo 
						+  " RefNo :" + refNo + " ROCNo :" + rocNo + " UserID :" + userId;
					return false;
				}

				// 5. Parameter Setting
				sql="Select * from paraSetting";
				if(!PortSqlMethod.sqlEGateway.OpenTable("ParaSetting",sql,ref ds,ref ad))
				{
					errMsg=PortSqlMethod.sqlEGateway.GetErrorMsg;
					return false;
				}
				if(ds.Tables["ParaSetting"].Rows.Count==0)
				{
					errMsg="No Record found from ParaSetting.";
					return false;
				}

				rowASCN=ds.Tables["ApplySCN"].Rows[0];
				rowScnVsl=ds.Tables["SCNVessel"].Rows[0];
				rowPortOprt=ds.Tables["SCNPortOprt"].Rows[0];
				rowScnPartner=ds.Tables["SCNPartner"].Rows[0];

				//CustomShipType
				if(rowScnVsl["ship_type"].ToString()!="" )
				{
					sql = "Select * from CustomShipType " +
						"where internalcode = '"+SqlQuote(rowScnVsl["ship_type"].ToString()) +"'";
					if(!PortSqlMethod.sqlEGateway.OpenTable("CustomShipType",sql,ref ds,ref ad))
					{
						errMsg=PortSqlMethod.sqlEGateway.GetErrorMsg;
						return false;
					}
					if(ds.Tables["CustomShipType"].Rows.Count==0)
					{
						errMsg="No Record found from CustomShipType table for ownRefNo :" + ownRefNo 
							+  " RefNo :" + refNo + " ROCNo :" + rocNo + " UserID :" + userId;
						return false;
					}
					rowCustomShipType = ds.Tables["CustomShipType"].Rows[0];
				}
				else
				{
					errMsg="No Record found from CustomShipType table for ownRefNo :" + ownRefNo 
						+  " RefNo :" + refNo + " ROCNo :" + rocNo + " UserID :" + userId;
					return false;
				}
				#endregion
				// The file is created only after every lookup has succeeded, so a missing record
				// leaves no file behind.
				CEdi=new Constructor2();
				if(!CEdi.createNewEdiFile(outBound,ownRefNo,ref fileName))
				{
					errMsg=CEdi.ErrorMsg;
					return false;
				}
				lRet=GetData( SenderEDINo, ReceiverEDINo, ref JobNo);
			}//End - try
			catch(Exception exc)
			{//Begin - catch
				errMsg=exc.Source + "<<" + exc.Message;
			}//End - catch
			finally
			{//Begin - finally
				// CEdi stays null when a lookup fails first, so the check avoids closing a file
				// that was never opened. A file whose message was not fully written is removed,
				// so no partial message is left to be sent.
				if(CEdi!=null)
				{
					CEdi.CloseFile();
					if(!lRet && System.IO.File.Exists(System.IO.Path.Combine(outBound, fileName)))
						System.IO.File.Delete(System.IO.Path.Combine(outBound, fileName));
				}
			}//End - finally
			return lRet;
		}//End - StartGenerateEDI()

		/// <summary>
		/// Increments the stored counter and writes it back before the UNB is built, so the counter
		/// is spent even when a later segment fails. The value read is the one loaded at the start
		/// of the run, not a fresh read.
		/// </summary>
		private bool GetEdiCounter(ref string sEdiCounter)
		{	//Begin - GetEdiCounter()
			bool lRet=false;
			int ediCount=Utility.ConvertStrToInt32(ds.Tables["ParaSetting"].Rows[0]["ediCounter"].ToString());
			ediCount++;
			// There is no WHERE clause, so every paraSetting row receives the same counter.
			string update="Update paraSetting set ediCounter=" + ediCount;
			lRet=PortSqlMethod.sqlEGateway.ExecuteNonQuery(update);
			if(!lRet)
				errMsg=PortSqlMethod.sqlEGateway.GetErrorMsg;
			else
				sEdiCounter=ediCount.ToString();
			return lRet;
		}//End - GetEdiCounter()

		/// <summary>
		/// The result is a fixed-width reference: "K4R", then the station padded or cut to 3
		/// characters, the agent code padded or cut to 6, the time as yyMMddhhmm, "B", and the
		/// refNo cut to at most 12 characters. For example, station "AB" and agent "X1" give "K4RAB
		/// X1    2403150230B...".
		/// </summary>
		private string GetSNRF()
		{
			// Station
			string station=rowASCN["station"].ToString();
			if(station.Length>3)
				station=station.Substring(0,3);
			else
				station=station.PadRight(3,' ');
			// Agent Code
			string agentCode=rowScnPartner["code"].ToString();
			if(agentCode.Length>6)
				agentCode=agentCode.Substring(0,6);
			else
				agentCode=agentCode.PadRight(6,' ');
			// refno
			string refno=rowASCN["refNo"].ToString();
			if(refno.Length>12)
				refno=refno.Substring(0,12);
			// "hh" is the 12-hour clock, so 02:30 and 14:30 give the same digits.
			return "K4R" + station + agentCode + DateTime.Now.ToString("yyMMddhhmm") + 
				"B" + refno;
		}

		public bool GetData(string SenderEDINo,string ReceiverEDINo,ref string JobNo)
		{	//Begin - GetData()
			bool lRet=true;
			try
			{
				// Get SNRF
				string SNRF=GetSNRF();
				JobNo=SNRF;
				// Get EDI Message Counter
				string sEdiCounter="";
				if(!GetEdiCounter( ref sEdiCounter))
					return false;
				ediCounter=sEdiCounter;
				// Convert Date Time
				string pvDateTime=ConvertEdiDate(DateTime.Now,":");

				// UNB
				if(!CEdi.UNB_Seg( SenderEDINo, ReceiverEDINo, sEdiCounter,pvDateTime,customPwd  ))
				{
					errMsg=CEdi.ErrorMsg;
					return false;
				}
				// UNH
				if (!CEdi.UNH_Seg())
				{
					errMsg=CEdi.ErrorMsg;
					return false;
				}
				// BGM
				if (!GetBGM(SNRF))
				{
					errMsg=CEdi.ErrorMsg;
					return false;
				}
				// DTM
				if (!GetDTM(true))
				{
					errMsg=CEdi.ErrorMsg;
					return false;
				}

				// RFF
				if (!GetRFF())
				{
					errMsg=CEdi.ErrorMsg;
					return false;
				}
			
				// LOC segments
				if (!GetLOC())
				{
					errMsg=CEdi.ErrorMsg;
					return false;
				}
				// DTM
				if (!GetDTM(false))
				{
					errMsg=CEdi.ErrorMsg;
					return false;
				}
				// TDT
				if (!GetTDT())
				{
					errMsg=CEdi.ErrorMsg;
					return false;
				}
				// TPL
				if (!GetTPL())
				{
					errMsg=CEdi.ErrorMsg;
					return false;
				}
				// UNT
				if (!CEdi.UNT_Seg())
				{
					errMsg=CEdi.ErrorMsg;
					return false;
				}
				// UNZ
				if (!CEdi.UNZ_Seg(sEdiCounter))
				{
					errMsg=CEdi.ErrorMsg;
					return false;
				}
			}//End - try
			catch(Exception exc)
			{//Begin - catch
				errMsg="Error catched from GetBGM() :" + exc.Message + "<<" + exc.Source;
				lRet=false;
			}//End - catch
			return lRet;
		}//End - GetData()

		/// <summary>
		/// get BGM
		/// </summary>
		public bool GetBGM(string snrf)
		{	//Begin - GetBGM()
			bool lRet=false;
			try
			{
				// BGM
				lRet=CEdi.BGM_Seg( snrf );
			}//End - try
			catch(Exception exc)
			{//Begin - catch
				errMsg="Error catched from GetBGM() :" + exc.Message + "<<" + exc.Source;
			}//End - catch
			return lRet;
		}//End - GetBGM()


		/// <summary>
		/// Get tpl segment
		/// </summary>
		public bool GetTPL()
		{
			bool lRet=false;
			try
			{	
				// "1" is passive, "11" is Active
				string Qualifi = rowScnVsl["ship_flag"].ToString().Trim();
				// get tpl
				lRet=CEdi.TPL_Seg( Qualifi );
			}//End - try
			catch(Exception exc)
			{//Begin - catch
				errMsg="Error catched from GetTDT() :" + exc.Message + "<<" + exc.Source;
			}//End - catch
			return lRet;
		}


		/// <summary>
		/// Get DTM from Apply_SCN_PORT_OPRT A.T.A
		/// </summary>
		public bool GetDTM(bool lNow)
		{	//Begin - GetDTM()
			bool lRet=false;
			try
			{
				DateTime ata=Convert.ToDateTime(rowPortOprt["ata"]);
				// With lNow set, the current time is used, but ata is still converted first. A
				// null ata therefore fails the DTM 150 segment as well.
				string dtzDate=ConvertEdiDate(lNow?DateTime.Now:ata,"yyyyMMdd");
				string dtzTime=ConvertEdiDate(lNow?DateTime.Now:ata,"hhmm");
				// DTM
				lRet=CEdi.DTM_Seg("DTM",lNow?"150":"178",dtzDate + dtzTime,"203");
			}//End - try
			catch(Exception exc)
			{//Begin - catch
				errMsg="Error catched from GetDTM() :" + exc.Message + "<<" + exc.Source;
			}//End - catch
			return lRet;
		}//End - GetDTM()


		/// <summary>
		/// Get RFF segments
		/// "SCN", scn_no
		/// "POP", port_operator
		/// "CSC", station
		/// "CSG", call_sign
		/// </summary>
		public bool GetRFF()
		{	//Begin - GetRFF()
			bool lRet=true;
			try
			{
				// get scn no
				string SCNno=ConvertToEDIFormat(rowASCN["scn_no"].ToString().Trim());
				// Values that may hold ?, +, ' or : are escaped before truncation. A cut that
				// would split an escape pair drops the lone "?" at the end.
				if(!CEdi.RFF_Seg("SCN",truncate(SCNno,35)))
					return false;

				string Operator=ConvertToEDIFormat(rowPortOprt["port_operator"].ToString().Trim());
				if(!CEdi.RFF_Seg("POP",truncate(Operator,35)))
					return false;

				// Station and call sign are written without escaping.
				string PortFacility=rowASCN["station"].ToString().Trim();
				if(!CEdi.RFF_Seg("CSC",PortFacility))
					return false;

				string Callsign=rowScnVsl["call_sign"].ToString().Trim();
				if(!CEdi.RFF_Seg("CSG",Callsign))
					return false;
			}//End - try
			catch(Exception exc)
			{//Begin - catch
				errMsg="Error catched from GetRFF() :" + exc.Message + "<<" + exc.Source;
				lRet=false;
			}//End - catch
			return lRet;
		}//End - GetRFF()

		/// <summary>
		/// Get TDT Segment
		/// "11", voy_no
		/// "1", static
		/// "code" from Custom_ship_type
		/// "vsl_id"
		/// "vsl_name"
		/// "nationality"
		/// </summary>
		public bool GetTDT()
		{	//Begin - GetTDT()
			bool lRet=false;
			try
			{	
				string Voyno=ConvertToEDIFormat(rowASCN["voy_no"].ToString().Trim());
				string ID=ConvertToEDIFormat(rowScnVsl["vsl_id"].ToString().Trim());
				string Name=ConvertToEDIFormat(rowScnVsl["vsl_name"].ToString().Trim());
				string shipType=ConvertToEDIFormat(rowCustomShipType["code"].ToString().Trim());
				string Nationality=ConvertToEDIFormat(rowScnVsl["nationality"].ToString().Trim());

				Voyno = truncate(Voyno, 17);
				shipType=truncate(shipType,8);
				ID=truncate(ID,9);
				Name=truncate(Name,17);
				Nationality=truncate(Nationality,3);

				lRet=CEdi.TDT_Seg("11", Voyno , "1", shipType , ID , Name ,Nationality);
			}//End - try
			catch(Exception exc)
			{//Begin - catch
				errMsg="Error catched from GetTDT() :" + exc.Message + "<<" + exc.Source;
			}//End - catch
			return lRet;
		}//End - GetTDT()


		/// <summary>
		/// Get LOC Segment
		/// "60", arrival_port and reg_port
		/// "89", vessel reg_port
		/// "61", next_call
		/// </summary>
		public bool GetLOC()
		{	//Begin - GetLOC()
			bool lRet=true;
			try
			{
				string arrivalPort=ConvertToEDIFormat(rowASCN["arrival_port"].ToString().Trim());
				string regPort=ConvertToEDIFormat(rowASCN["reg_port"].ToString().Trim());
				string vslregPort=ConvertToEDIFormat(rowScnVsl["reg_port"].ToString().Trim());
				// Builds the composite "port:::regport+::::". Because it contains its own
				// separators, the arrival port is not truncated and the reg port is limited to 17
				// characters.
				string LOCarrivalPort=arrivalPort + ":::" + truncate(regPort,17) + "+::::";
				if(!CEdi.LOC_Seg("60",LOCarrivalPort))
					return false;

				if(!CEdi.LOC_Seg("89",vslregPort))
					return false;

				string nextCall=ConvertToEDIFormat(rowASCN["next_call"].ToString().Trim());
				if(!CEdi.LOC_Seg("61",nextCall))
					return false;
			}//End - try
			catch(Exception exc)
			{//Begin - catch
				errMsg="Error catched from GetRFF() :" + exc.Message + "<<" + exc.Source;
				lRet=false;
			}//End - catch
			return lRet;
		}//End - GetLOC()


		public string ConvertEdiDate(DateTime dDate,string option)
		{	//Begin - ConvertEdiDate()
			string yr= dDate.Year.ToString();
			string mth = dDate.Month.ToString().Trim();
			string day = dDate.Day.ToString().Trim();
			string hr = dDate.Hour.ToString().Trim();
			string minute = dDate.Minute.ToString().Trim();
			string second = dDate.Second.ToString().Trim();

			mth = mth.PadLeft(2,'0');
			day = day.PadLeft(2,'0');
			hr = hr.PadLeft(2,'0');
			minute = minute.PadLeft(2,'0');
			second = second.PadLeft(2,'0');

			// "hhmm" uses the hour from Hour, which is 0 to 23. Unlike the format string used in
			// GetSNRF, this is a 24-hour value.
			if(option=="yyyyMMdd")
				return yr + mth + day;
			else
				if(option=="yyMMdd")
				return yr.Substring(2,2) + mth + day;
			else
				if(option=="hhmm")
				return hr + minute;
			else
				return yr.Substring(2,2)+ mth + day + ":" + hr + minute ;
		}//End - ConvertEdiDate()

		///<summary>
		/// For Eliminate the wrong format
		///</summary>
		///<param name="txt">first value</param>
		private string ConvertToEDIFormat(string txt)
		{//Begin - ConvertToEDIFormat()
			string temp=txt.Replace("?","??");
			temp=temp.Replace("+","?+");
			temp=temp.Replace("'","?'");
			temp=temp.Replace(":","?:");
			temp=temp.Replace("\r","");
			temp=temp.Replace("\n","");
			return temp;
		}//End - ConvertToEDIFormat()

		/// <summary>
		/// Truncate a String Base on the Max Length for EDI
		/// ie, ItemText: String
		/// MaxLength: 34
		/// </summary>
		///<param name="strval">first value</param>
		///<param name="length">second value</param>
		private string truncate(string strval, int length)
		{
			string result=strval;
			if(result.Length>length)
			{
				result =result.Substring(0,length);
				int q=0;
				while(q<result.Length && result[result.Length-1-q]=='?')
					q++;
				if(q%2==1)
					result=result.Substring(0,result.Length-1);
			}
			return result;
		}

		/// <summary>
		/// Double the single quotes of a value placed in a sql string
		/// </summary>
		///<param name="txt">value to quote</param>
		private string SqlQuote(string txt)
		{
			// A null value becomes an empty string, so the query matches an empty key instead of
			// failing.
			if(txt==null)
				return "";
			return txt.Replace("'","''");
		}
	}//End Class EdiATAGenerator
}
