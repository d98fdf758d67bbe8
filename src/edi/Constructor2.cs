using System;
using System.IO;
using System.Text;

namespace ra.port.eGatewayLib.edi
{
	/// <summary>
	/// Writes EDIFACT segments as ASCII, each ending in ', with no newline between them. nLine
	/// counts every segment written since the file was created.
	/// </summary>
	public class Constructor2
	{
		
		private FileStream fFile;
		private string sErrMsg;
		private int nLine;
		private int nCounter;
		private string sFilePath="";
		
		public Constructor2()
		{
			nCounter = 0;
			sErrMsg="";
		}

		public string ErrorMsg
		{
			get { return sErrMsg;}
		}

		public bool createNewEdiFile(string sOutBound, string ownRefNo, ref string fileName)
		{
			nLine = 0;
			bool lRet=false;
			try
			{
				fileName=GetFileName();
				// The name depends only on the current time, so two runs in the same time unit of
				// Utility.GetNowInString write to the same path, and FileMode.Create overwrites
				// the earlier file.
				sFilePath=sOutBound + "\\" +  fileName;
				fFile= new FileStream(sFilePath,FileMode.Create,FileAccess.Write);
				lRet=true;

			}
			catch(Exception exc)
			{
				sErrMsg="Error cathed from createNewEdiFile() :" + exc.Message + "\n" + exc.Source.ToString() + "\n";
			}
			return lRet;
		}

		private string GetFileName()
		{
			string ffilename = "CUSREP_" + Utility.GetNowInString() + ".edi";
			return ffilename;
		}

		public bool CloseFile()
		{
			bool lRet=true;
			try
			{
				fFile.Close();
			}
			catch(Exception exc)
			{
				sErrMsg="Error catched from CloseFile() :" + exc.Message + "\n" + exc.Source.ToString() + "\n";
				lRet=false;
			}
			return lRet;
		}

		public bool WriteToFile(string editxt)
		{
			bool lRet=true;
			try
			{
				// Characters outside ASCII are replaced during encoding rather than rejected.
				byte[] contentBytes=System.Text.Encoding.ASCII.GetBytes(editxt);
				fFile.Write(contentBytes,0,contentBytes.Length);
				
				// Increments only after a successful write. UNT reads this count, which includes
				// UNB.
				nLine++;

			}
			catch(Exception exc)
			{
				sErrMsg="Error catched from WriteToFile() :" + exc.Message + "\n" 
					+ exc.Source.ToString() + "\n" + editxt + "\n";
				lRet=false;
			}
			return lRet;
		}

		private string GetEdiDateTime()
		{	//Begin - GetEdiDateTime()
			DateTime today=DateTime.Now;
			string yr= today.Year.ToString().Substring(2,2);
			string mth = today.Month.ToString().Trim();
			string day = today.Day.ToString().Trim();
			string hr = today.Hour.ToString().Trim();
			string min = today.Minute.ToString().Trim();

			if(mth.Length.Equals(1))
				mth = mth.Insert(0,"0");
			if(day.Length.Equals(1))
				day = day.Insert(0,"0");
			if(hr.Length.Equals(1))
				hr = hr.Insert(0,"0");
			if(min.Length.Equals(1))
				min = min.Insert(0,"0");

			return yr + mth + day + ":" + hr + min;
		}//End - GetEdiDateTime()

		/// <summary>
		/// for UNB segment
		/// UNB+UNOA:2+SenderCode+ReceiverCode+pvDateTime+Snrf+pwd+CUSREP
		/// </summary>
		public bool UNB_Seg(string Sender, string Receiver,string Snrf, 
			string dateTime, string CustomPwd)
		{	//Begin - UNB_Seg()
			string szSegment=
				"UNB+UNOA:2+" +  Sender + "+" + Receiver + "+" + 
						dateTime + "+" + Snrf + "+" + CustomPwd + "+CUSREP'";
			return WriteToFile(szSegment);
		}//End - UNB_Seg()

		/// <summary>
		/// for UNH segment
		/// UNH+1+CUSREP:1:921:UN:MYC010'
		/// </summary>
		public bool UNH_Seg()
		{	//Begin - UNH_Seg()
			string strUNH="UNH+1+CUSREP:1:921:UN:MYC010'";
			return WriteToFile(strUNH);
		}//End - UNH_Seg()


		/// <summary>
		/// for BGM segment 
		/// BGM+958+bsSendCode+9'
		/// </summary>
		public bool BGM_Seg(string bsSendCode )
		{	//Begin - BGM_Seg()
			string strBGM="BGM+958+" + bsSendCode + "+9'";
			return WriteToFile(strBGM);
		}//End - BGM_Seg()


		/// <summary>
		/// for TPL segment 
		/// TPL+::::1/11'
		/// </summary>
		public bool TPL_Seg(string Qualifi )
		{	//Begin - TPL_Seg()
			string strTPL="TPL+::::" + Qualifi + "'";
			return WriteToFile(strTPL);
		}//End - TPL_Seg()



		/// <summary>
		/// RFF+SCN: scn_no'
		/// RFF+POP: poperator'
		/// RFF+CSC: station'
		/// RFF+CSG: call_sign'
		/// </summary>
		public bool RFF_Seg(string cQualifi,string cRef)
		{	//Begin - RFF_Seg()
			// An empty value is written as a single space, so the element is never empty.
			if(cRef.Equals(""))
				cRef=" ";
			string strRFF="RFF+" + cQualifi + ":" + cRef + "'";
			return WriteToFile(strRFF);
		}//End - RFF_Seg()


		/// <summary>
		/// TDT+Qualifier+Voyno+Mode+shipType++++ID:::Name:Nationality'
		/// </summary>
		public bool TDT_Seg(string Qualifier, string Voyno, string Mode, string shipType
			, string ID, string Name, string nationality)
		{	//Begin - TDT_Seg()
			string strTDT="";
			// An empty nationality drops the trailing ":" component instead of leaving it blank.
			if (nationality.Length > 0)
			{
				strTDT="TDT+" + Qualifier + "+" + Voyno + "+" + Mode + "+" + shipType 
					+ "++++" + ID + ":::" + Name + ":" + nationality + "'";
			}
			else
			{
				strTDT="TDT+" + Qualifier + "+" + Voyno + "+" + Mode + "+" + shipType 
					+ "++++" + ID + ":::" + Name + "'";
			}
			return WriteToFile(strTDT);
		}//End - TDT_Seg()

		/// <summary>
		/// for DTM segment 
		/// DTM+'DateCode':'CDate':'Qualifi'
		/// </summary>
		public bool DTM_Seg(string sSegment,string DateCode, string cDate, string Qualifi)
		{	//Begin - DTM_Seg()
			string strDTM= sSegment + "+"+ DateCode + ":" + cDate + ":" + Qualifi + "'";
			return WriteToFile(strDTM);
		}//End - DTM_Seg()


		/// <summary>
		/// <para>LOC+60+arrival_port:::reg_port+::::'</para>
		/// <para>LOC+89+reg_port'</para>
		/// <para>LOC+61+next_call'</para>
		/// </summary>
		public bool LOC_Seg(string cQualifi,string cRef)
		{	//Begin - LOC_Seg()
			if(cRef.Equals(""))
				cRef=" ";
			string strLOC="LOC+" + cQualifi + "+" + cRef + "'";
			return WriteToFile(strLOC);
		}//End - LOC_Seg()

			

		/// <summary>
		/// <para>UNT+nLine+1'</para>
		/// <para>nLine: number of transmitted lines</para> 
		/// </summary>
		public bool UNT_Seg()
		{	//Begin - UNT_Seg()
			// The count is taken before UNT itself is written, so UNT is not included in it.
			string strUNT="UNT+" + nLine.ToString().Trim() + "+1'";
			return WriteToFile(strUNT);
		}//End - UNT_Seg()


		/// <summary>
		/// <para>UNZ+1+Snrf'</para> 
		/// </summary>
		public bool UNZ_Seg( string Snrf )
		{	//Begin - UNZ_Seg()
			string strUNZ="UNZ+1+" + Snrf + "'";
			return WriteToFile(strUNZ);
		}//End - UNZ_Seg()

	}
}
