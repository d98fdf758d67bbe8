/*
 * Builds one CUSREP EDIFACT interchange file from a vessel call application stored in SQL Server.
 * StartGenerateEDI loads the application, vessel, port operation, partner, parameter and ship type
 * rows into one shared DataSet, keeping the first row of each. It then opens a new file through
 * Constructor and calls GetData. GetData writes the segments in a fixed order through the Get*
 * helpers, which read those rows, escape and shorten values, and pass them to Constructor's
 * segment writers. Constructor appends each segment to the open FileStream and counts the writes,
 * and that count becomes the UNT segment total.
 */
using System;
using System.IO;
using System.Text;
using System.Data.SqlClient;
using System.Data;

namespace ra.port.eGatewayLib.edi
{
    public class SCNAllocator
    {
        /// <summary>
        /// Set through the ref argument of createNewEdiFile. The finally block of StartGenerateEDI
        /// combines it with the outbound folder to find and delete a failed file.
        /// </summary>
        public string fileName="";
        private string toID;
        private string ownRefNo;
        private string refNo;
        private string rocNo;
        private string userId;
        private string outBound;
        /// <summary>
        /// Holds the interchange counter after GetData has reserved it, so callers can read which
        /// control number the file carries.
        /// </summary>
        public string ediCounter="";
        /// <summary>
        /// Written as the last data element of the UNB segment.
        /// </summary>
        public string customPwd="";
        private string errMsg;
        public string ErrorMsg
        {
            get
            {
                return errMsg;
            }
        }

		/// <summary>
		/// Created only once StartGenerateEDI has loaded every table, so the Get* methods need that
		/// call to have reached file creation before they run.
		/// </summary>
		private Constructor CEdi;
        private SqlDataAdapter ad;
        /// <summary>
        /// One DataSet is shared by every query. Each OpenTable call adds a table under its own
        /// name, and later steps look the tables up by those names.
        /// </summary>
        private DataSet ds;
        /// <summary>
        /// These rows hold the first row of their tables. They stay null until StartGenerateEDI
        /// assigns them, so the Get* methods fail if called before it.
        /// </summary>
        private DataRow rowASCN;
        private DataRow rowScnVsl;
        private DataRow rowScnPort;
        private DataRow rowScnPartner;
        private DataRow rowCustomShipType;

        /// <summary>
        /// Only stores the keys and settings. No database or file work happens until
        /// StartGenerateEDI.
        /// </summary>
        public SCNAllocator(string ToId, string OwnRefNo, string RefNo, string RocNo,string UserId,string OutBox,string CustomPwd)
        {
            toID = ToId;
            ownRefNo = OwnRefNo;
            refNo = RefNo;
            rocNo = RocNo;
            userId = UserId;
            outBound = OutBox;
            customPwd = CustomPwd;
            errMsg = "";

        }

        /// <summary>
        /// Doubles single quotes so a value can sit inside a quoted SQL literal, for example O'NEIL
        /// becomes O''NEIL. A null value becomes an empty literal.
        /// </summary>
        private static string SqlText(string value)
        {
            if (value == null)
                return "";
            return value.Replace("'", "''");
        }

        /// <summary>
        /// Returns true only when every table had a row, the file opened, and GetData wrote the
        /// whole message. On false, ErrorMsg says why. JobNo receives the SNRF once GetData starts,
        /// even if a later segment fails.
        /// </summary>
        public bool StartGenerateEDI(string SenderEDINo,string ReceiverEDINo,ref string JobNo)
        {
            bool retVal= false;
            try
            {
                ad = new SqlDataAdapter();
				ds = new DataSet();
                string sql;

				//open apply SCN
				sql = " Select * from apply_scn where from_id='" + SqlText(toID) + "' and own_refNo='" + SqlText(ownRefNo) + "' and refNo ='" + SqlText(refNo) + "' and roc_no='" + SqlText(rocNo) + "' and user_id='"+SqlText(userId)+"'";
                // The application must match all five keys. Later queries use only ownRefNo, so
                // they assume it picks out this one application.
                if (PortSqlMethod.sqlEGateway.OpenTable("ApplySCN", sql, ref ds, ref ad) == false)
				{
					errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
					return false;
				}

				// Each table must yield at least one row. Only row 0 is used later, so any extra
				// rows are ignored.
				if (ds.Tables["ApplySCN"].Rows.Count == 0)
				{
					errMsg = "No Record found from ApplySCN table for ownRefNo :" + ownRefNo + " RefNo : " + refNo
						+ " ROCNo :"+rocNo+" UserID :"+userId;
					return false;
				}

				//open Scn Vessle
				sql = " Select v.*, t.vsl_name from apply_scn_vsl v LEFT OUTER JOIN master_vessel t ON v.vsl_id = t.vsl_id WHERE v.own_refNo='" + SqlText(ownRefNo) + "'";
				if (PortSqlMethod.sqlEGateway.OpenTable("SCNVessel",sql,ref ds,ref ad) == false)
				{
					errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
					return false;
				}
				if (ds.Tables["SCNVessel"].Rows.Count == 0)
				{
					errMsg = "No Record found from SCNVessel table for ownRefNo :" + ownRefNo + " RefNo :" + refNo
						+ " ROCNo :" + rocNo + " UserID :" + userId;
					return false;
				}

				//open Scn Port Operation
				sql = " Select * from apply_scn_port_oprt where own_RefNo='" + SqlText(ownRefNo) + "'";
				if (PortSqlMethod.sqlEGateway.OpenTable("SCNPortOprt",sql,ref ds,ref ad) == false)
				{
					errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
					return false;
				}
				if (ds.Tables["SCNPortOprt"].Rows.Count == 0)
				{
					errMsg = "No Record found from SCNPortOprt table for ownRefNo :" + ownRefNo + " RefNo :" + refNo
						+ " ROCNo :" + rocNo + " UserID :" + userId;
					return false;
				}

				//open SCNPartner
                sql = " Select * from apply_scn_partner where own_refNo='" + SqlText(ownRefNo) + "' AND type = 'A'";
				// Only partners of type 'A' are read. Their code goes into the SNRF and into the
				// NAD segment.
				if (PortSqlMethod.sqlEGateway.OpenTable("SCNPartner",sql,ref ds,ref ad) == false)
				{
					errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
					return false;
				}
				if (ds.Tables["SCNPartner"].Rows.Count == 0)
				{
					errMsg = "No Record found from SCNPartner table for ownRefNo :" + ownRefNo + " RefNo :" + refNo
						+ " ROCNo :" + rocNo + " UserID :" + userId;
					return false;
				}
				
				//open ParaSetting
				sql="Select * from paraSetting";
				// The table must have a row, because GetEdiCounter reads the counter from row 0 of
				// it.
				if (PortSqlMethod.sqlEGateway.OpenTable("ParaSetting",sql,ref ds,ref ad)==false)
				{
					errMsg=PortSqlMethod.sqlEGateway.GetErrorMsg;
					return false;
				}
				if (ds.Tables["ParaSetting"].Rows.Count ==0)
				{
					errMsg = "No Record found from ParaSetting.";
					return false;
				}

				rowASCN = ds.Tables["ApplySCN"].Rows[0];
				rowScnVsl=ds.Tables["SCNVessel"].Rows[0];
				rowScnPort=ds.Tables["SCNPortOprt"].Rows[0];
				rowScnPartner=ds.Tables["SCNPartner"].Rows[0];

				//open CustomShipType
                if (rowScnVsl["ship_type"].ToString() != "")
                {
                    // The vessel's ship_type is mapped to a customs code here. An empty ship_type
                    // fails with the same "No Record found" message as a missing mapping row.
                    sql = "Select * from CustomShipType where internalcode = '" + SqlText(rowScnVsl["ship_type"].ToString()) + "'";
                    if (PortSqlMethod.sqlEGateway.OpenTable("CustomShipType", sql, ref ds, ref ad) == false)
                    {
                        errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
                        return false;
                    }
                    if (ds.Tables["CustomShipType"].Rows.Count == 0)
                    {
                        errMsg = "No Record found from CustomShipType table for ownRefNo :" + ownRefNo + " RefNo :" + refNo
                            + " ROCNo :" + rocNo + " UserID :" + userId;
                        return false;
                    }
                    rowCustomShipType = ds.Tables["CustomShipType"].Rows[0];
                }
                else
                {
                    errMsg = "No Record found from CustomShipType table for ownRefNo :" + ownRefNo + " RefNo :" + refNo
                            + " ROCNo :" + rocNo + " UserID :" + userId;
                    return false;
                }

                // The file is created only after every lookup has succeeded, so a data error
                // leaves no file behind.
                CEdi = new Constructor();
                if (!CEdi.createNewEdiFile(outBound, ownRefNo,ref this.fileName))
                {
                    errMsg=CEdi.ErrorMsg;
                    return false;
                }


				//Construct Header Data
				retVal = GetData(SenderEDINo,ReceiverEDINo,ref JobNo);

            }
            catch(Exception e)
            {
                // Only records the message. retVal is still false, so the finally block still
                // removes the file.
                errMsg = e.Source + "<<" + e.Message;
            }
            finally
            {
                // A file whose message was not fully written is removed, so no partial message
                // is left to be sent.
                if (CEdi != null)
                {
                    // The stream is closed before the delete, because the file cannot be removed
                    // while it is open. If the stream never opened, CloseFile catches the failure
                    // and the File.Exists check skips the delete.
                    CEdi.CloseFile();
                    if (!retVal && File.Exists(Path.Combine(outBound, this.fileName)))
                        File.Delete(Path.Combine(outBound, this.fileName));
                }
            }
            return retVal;
        }

		/// <summary>
		/// Builds the document reference: "K4R", the station cut or padded to 3 characters, the
		/// agent code cut or padded to 6, ten timestamp digits, "A", and refNo cut to at most 12.
		/// For example, station "KL" becomes "KL " and code "AG1" becomes "AG1   ". refNo is never
		/// padded, so the result is at most 35 characters and shorter when refNo is short.
		/// </summary>
		private string GetSNRF()
		{
			string sStation = rowASCN["station"].ToString();
			string sPortAgentCode   = rowScnPartner["code"].ToString();
			string sRefNo = rowASCN["refNo"].ToString();
			if (sStation.Length > 3)
				sStation = sStation.Substring(0,3);
			else
				sStation = sStation.PadRight(3,' ');
			if (sPortAgentCode.Length > 6)
				sPortAgentCode = sPortAgentCode.Substring(0,6);
			else
				sPortAgentCode = sPortAgentCode.PadRight(6,' ');
			if (sRefNo.Length > 12)
				sRefNo = sRefNo.Substring(0,12);
			return "K4R" + sStation + sPortAgentCode + System.DateTime.Now.ToString("yyMMddhhmm") + "A" +sRefNo;
		}

		/// <summary>
		/// Generate Edi Counter and Update paraSetting
		/// </summary>
		private bool GetEdiCounter(ref string sEdiCounter)
		{
			bool retVal = false;
			// The value comes from the ParaSetting row loaded in StartGenerateEDI, so it is the
			// counter as it stood when the tables were read.
			int nEdiCounter = Utility.ConvertStrToInt32(ds.Tables["ParaSetting"].Rows[0]["ediCounter"].ToString());
			nEdiCounter++;
			// The statement has no WHERE clause, so it sets the new value on every ParaSetting
			// row. The caller only gets the new value if this update succeeds.
			string updSql = "Update paraSetting set ediCounter=" + nEdiCounter;
			retVal = PortSqlMethod.sqlEGateway.ExecuteNonQuery(updSql);
			if (retVal == false)
				errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
            else
                sEdiCounter = nEdiCounter.ToString();
            
			return retVal;
		}

        /// <summary>
        /// Writes the interchange in the order the message needs: UNB and UNH, then BGM, DTM 150,
        /// MEA, RFF, LOC, DTM 132, NAD, TDT and TPL, and finally UNT and UNZ. It stops at the first
        /// failing write and leaves the file unfinished. The caller deletes that file.
        /// </summary>
        public bool GetData(string SenderEDINo,string ReceiverEDINo,ref string JobNo)
        {
            bool retVal = true;
            try
            {
				string sRefNo = GetSNRF();
				JobNo = sRefNo;

				string ediCounter = "";
				// The counter is written to the database before any segment. A failure after this
				// point still uses up that number.
				if (GetEdiCounter(ref ediCounter) == false)
					return false;
                this.ediCounter = ediCounter;

                // Any option other than the named ones gives the yyMMdd:HHmm form that UNB
                // expects.
                String dateTime = ConvertEdiDate(System.DateTime.Now,":");  //yyMMdd:hhmm

                // The same counter value goes into UNB and UNZ, so both ends of the interchange
                // carry the same control reference.
                if (!CEdi.UNB_Seg(SenderEDINo, ReceiverEDINo, ediCounter, dateTime,customPwd))
                {
                    errMsg = CEdi.ErrorMsg;
                    return false;
                }

                if (!CEdi.UNH_Seg())
                {
					errMsg = CEdi.ErrorMsg;
					return false;
                }

                if (GetBGM(sRefNo) == false)
                {
					errMsg = CEdi.ErrorMsg;
					return false;
                }
				
                if (GetDTM(System.DateTime.Now,"150") == false)
                {
					errMsg = CEdi.ErrorMsg;
					return false;
                }
                if (GetMEA() == false)
                {
					errMsg = CEdi.ErrorMsg;
					return false;
                }
                if (GetRFF() == false)
                {
					errMsg = CEdi.ErrorMsg;
					return false;
                }
                if (GetLOC() == false)
                {
					errMsg = CEdi.ErrorMsg;
					return false;
                }

                // The ETA column is turned into a DateTime and written as the 132 date, after the
                // LOC segments.
                if (GetDTM(Utility.ConvertStrToDateTime(rowScnPort["eta"].ToString()),"132") == false)
                {
					errMsg = CEdi.ErrorMsg;
					return false;
                }
                if (GetNAD() == false)
                {
					errMsg = CEdi.ErrorMsg;
					return false;
                }
                if (GetTDT() == false)
                {
					errMsg = CEdi.ErrorMsg;
					return false;
                }
                if (GetTPL() == false)
                {
					errMsg = CEdi.ErrorMsg;
					return false;
                }
                // Must come after every body segment. UNT reads the write count kept by
                // Constructor, so any segment written after it would not be counted.
                if (CEdi.UNT_Seg() == false)
                {
					errMsg = CEdi.ErrorMsg;
					return false;
                }
				if (CEdi.UNZ_Seg(ediCounter) == false)
				{
					errMsg = CEdi.ErrorMsg;
					return false;
				}
				
            }
            catch(Exception e)
            {
                errMsg = "Error catched from GetData() :" + e.Message + "<<" + e.Source;
                retVal = false;
            }
            return retVal;
        }

        /// <summary>
        /// Writes the SNRF as the BGM document number. The value is passed on without escaping.
        /// </summary>
        public bool GetBGM(string snrf)
        {
            bool retVal = false;
            try
            {
                retVal = CEdi.BGM_Seg(snrf);
            }
            catch(Exception e)
            {
                errMsg = "Error catched from GetBGM() :" + e.Message + "<<" + e.Source;
            }
            return retVal;
        }

        /// <summary>
        /// Joins an 8-digit date and a 4-digit 24-hour time into 12 digits. For example, 09:05
        /// gives "...0905", sent with format code 203.
        /// </summary>
        public bool GetDTM(System.DateTime datetime,string qualifier)
        {
            bool retVal = false;
            try
            {
                string sDate = ConvertEdiDate(datetime,"yyyyMMdd");
                string sTime = ConvertEdiDate(datetime,"hhmm");
                retVal = CEdi.DTM_Seg("DTM", qualifier, sDate + sTime, "203");
            }
            catch(Exception e)
            {
                errMsg = "Error catched from GetDTM() :" + e.Message + "<<" + e.Source;
            }
            return retVal;
        }

        /// <summary>
        /// Writes gross and then net tonnage as two MEA segments, each as unit:quantity with the
        /// tonnage turned into an integer first. Either write failing stops the method.
        /// </summary>
        public bool GetMEA()
        {

            bool retVal = true;
            try
            {
                string sMeasureCode = Utility.ConvertObjToInt32(rowScnVsl["grt"]).ToString();
                string sMeasureUnit = rowScnVsl["grt_unit"].ToString();
                if (CEdi.MEA_Seg("AAN", "AAM", sMeasureUnit, sMeasureCode) == false)
                    return false;

				string sMeasureCode2 = Utility.ConvertObjToInt32(rowScnVsl["nrt"]).ToString();
				string sMeasureUnit2 = rowScnVsl["nrt_unit"].ToString();
				if (CEdi.MEA_Seg("AAN", "AAN", sMeasureUnit2, sMeasureCode2) == false)
					return false;
            }
            catch (Exception e)
            {
                errMsg = "Error catched from GetMEA() :" + e.Message + "<<" + e.Source;
                retVal = false;
            }
            return retVal;
        }

        /// <summary>
        /// Writes four RFF references in this order: SCN, POP, CSC from the station, and CSG from
        /// the vessel call sign. An empty value reaches RFF_Seg, which replaces it with a single
        /// space.
        /// </summary>
        public bool GetRFF()
        {
            bool retVal = true;
            try
            {
                // The SCN number is escaped before it is cut to 35 characters. A cut that would
                // split an escape pair drops the lone "?" at the end.
                string sScnNo = ConvertToEDIFormat(rowASCN["scn_no"].ToString().Trim());
                if (CEdi.RFF_Seg("SCN", truncate(sScnNo, 35)) == false)
                    return false;

                // The port operator is escaped but not shortened.
                string sPop = ConvertToEDIFormat(rowScnPort["port_operator"].ToString().Trim());
                if (CEdi.RFF_Seg("POP", sPop) == false)
                    return false;

                // The station and the vessel call sign are trimmed and written without passing
                // through ConvertToEDIFormat.
                string scallSign = rowASCN["station"].ToString().Trim();
                if (CEdi.RFF_Seg("CSC", scallSign) == false)
                    return false;

                string svesselCallSign = rowScnVsl["call_sign"].ToString().Trim();
                if (CEdi.RFF_Seg("CSG", svesselCallSign) == false)
                    return false;
            }
            catch (Exception e)
            {
                errMsg = "Error catched from GetRFF() :" + e.Message + "<<" + e.Source;
                retVal = false;
            }

            return retVal;
        }

        /// <summary>
        /// Writes four LOC segments: 60 for arrival, 89 for the registry port, 61 for the next call
        /// and 125 for the last call. Every value is escaped first.
        /// </summary>
        public bool GetLOC()
        {
            bool retVal = true;
            try
            {
                string sArrivalPort = ConvertToEDIFormat(rowASCN["arrival_port"].ToString().Trim());
                string sPortName = ConvertToEDIFormat(rowASCN["reg_port"].ToString().Trim());
                string sRegPortCode = ConvertToEDIFormat(rowScnVsl["reg_port"].ToString().Trim());

                // Builds the whole composite for LOC 60, including a trailing empty element. For
                // example, "ABCDE" and "PORT NAME" give "LOC+60+ABCDE:::PORT NAME+::::'". Because
                // of the separators the value is never empty, so LOC_Seg never swaps in a space
                // for it.
                string Qualifier = sArrivalPort + ":::" + truncate( sPortName, 17 ) + "+::::";

                if (CEdi.LOC_Seg("60", Qualifier) == false)
                    return false;
                if (CEdi.LOC_Seg("89", sRegPortCode) == false)
                    return false;
                string snextport = ConvertToEDIFormat(rowASCN["next_call"].ToString().Trim());
                if (CEdi.LOC_Seg("61", snextport) == false)
                            return false;

                string sprevport = ConvertToEDIFormat(rowASCN["last_call"].ToString().Trim());
                if (CEdi.LOC_Seg("125", sprevport) == false)
                    return false;
            }
            catch (Exception e)
            {
                errMsg = "Error catched from GetLOC() :" + e.Message + "<<" + e.Source;
                retVal = false;
            }
            return retVal;
        }

        /// <summary>
        /// Writes the agent partner code as one NAD segment with qualifier PSA. The code is escaped
        /// first.
        /// </summary>
        public bool GetNAD()
        {
            bool retVal = true;
            try
            {
                string sAgentCode = ConvertToEDIFormat(rowScnPartner["code"].ToString().Trim());
                if (CEdi.NAD_Seg("PSA", sAgentCode) == false)
                    return false;
            }
            catch (Exception e)
            {
                errMsg = "Error catched from GetRFF() :" + e.Message + "<<" + e.Source;
                retVal = false;
            }
            return retVal;
        }

        /// <summary>
        /// Each value is escaped before it is shortened, so truncate can see escape pairs and drop
        /// a split one.
        /// </summary>
        public bool GetTDT()
        {
            bool retVal = false;
            try
            {
                string  voyno = ConvertToEDIFormat(rowASCN["voy_no"].ToString().Trim());
                string  vesselid = ConvertToEDIFormat(rowScnVsl["vsl_id"].ToString().Trim());
                string  vesselname = ConvertToEDIFormat(rowScnVsl["vsl_name"].ToString().Trim());
                string  Customshiptype = ConvertToEDIFormat(rowCustomShipType["code"].ToString().Trim());
                string  NationalityCode = ConvertToEDIFormat(rowScnVsl["nationality"].ToString().Trim());

                // The maximum widths are voyage 17, ship type 8, vessel id 9, vessel name 17 and
                // nationality 3.
                voyno = truncate(voyno,17);
                Customshiptype = truncate(Customshiptype,8);
                vesselid = truncate(vesselid,9);
                vesselname = truncate(vesselname,17);
                NationalityCode = truncate(NationalityCode,3);

                // Mode "1" is fixed. TDT_Seg leaves out the nationality component when it is
                // empty.
                retVal = CEdi.TDT_Seg("11", voyno, "1",
                                  Customshiptype, vesselid, vesselname, NationalityCode);
            }
            catch (Exception e)
            {
                errMsg = "Error catched from GetTDT() :" + e.Message + "<<" + e.Source;
            }
            return retVal;
        }

		/// <summary>
		/// Writes the vessel's ship_flag, trimmed, as the last body segment before UNT.
		/// </summary>
		public bool GetTPL()
		{
			bool retVal = false;
			try
			{
				string VslFlagCode = rowScnVsl["ship_flag"].ToString().Trim();
				retVal = CEdi.TPL_Seg(VslFlagCode);
			}
			catch(Exception e)
			{
				errMsg = "Error catched from GetTDT() :" + e.Message + "<<" + e.Source;
			}
			return retVal;
		}
        /// <summary>
        /// Builds each part by hand, padding month, day, hour, minute and second to two digits. The
        /// hour comes from DateTime.Hour, so it runs 0 to 23. Any option other than "yyyyMMdd",
        /// "yyMMdd" or "hhmm" returns yyMMdd:HHmm.
        /// </summary>
        public string ConvertEdiDate(System.DateTime dDate,string option)
        {
            string Year = dDate.Year.ToString();
            string dMonth = dDate.Month.ToString().Trim();
            string dDay = dDate.Day.ToString().Trim();
            string dHour = dDate.Hour.ToString().Trim();
            string dMinute = dDate.Minute.ToString().Trim();
            string dSecond = dDate.Second.ToString().Trim();

            dMonth = dMonth.PadLeft(2, '0');
            dDay = dDay.PadLeft(2, '0');
            dHour = dHour.PadLeft(2, '0');
            dMinute = dMinute.PadLeft(2, '0');
            dSecond = dSecond.PadLeft(2, '0');

            // Only three option strings are matched exactly. GetData passes ":" and so gets the
            // combined form.
            if (option == "yyyyMMdd")
                return Year + dMonth + dDay;
            else if (option == "yyMMdd")
                return Year.Substring(2,2) + dMonth + dDay;
            else if (option == "hhmm")
                return dHour + dMinute;
            else
                return Year.Substring(2, 2) + dMonth + dDay + ":" + dHour + dMinute;
        }

        /// <summary>
        /// Adds the EDIFACT release character "?" in front of the separators +, : and ', and
        /// doubles any "?" already present. For example, "A+B?" becomes "A?+B??".
        /// </summary>
        private  string ConvertToEDIFormat(string txt)
        {
            string cTextIn;
            // "?" must be doubled first. If it were done later, the "?" added before "+" would be
            // doubled as well, turning "?+" into "??+".
            cTextIn = txt.Replace("?", "??");
            cTextIn= cTextIn.Replace("+", "?+");
            cTextIn = cTextIn.Replace("'", "?'");
            cTextIn = cTextIn.Replace(":", "?:");
            // Line breaks are removed rather than escaped, so a multi-line value is written on one
            // line.
            cTextIn = cTextIn.Replace("\r", "");
            cTextIn = cTextIn.Replace("\n", "");
            return cTextIn;
        }
        /// <summary>
        /// Returns the string unchanged when it is not longer than the given length. A cut that
        /// would split an escape pair drops the lone "?" at the end.
        /// </summary>
        private string truncate(string strval,int length)
        {
            string retval = strval;
            if (strval.Length > length)
            {
                retval = strval.Substring(0, length);
                // Counts the run of "?" at the end of the cut text. For example, cutting
                // "ABCDEFGHIJKLMNOP?+" to 17 leaves one trailing "?", an odd count, so it is
                // dropped and 16 characters remain. An even run such as "??" is a full escaped "?"
                // and stays.
                int q = 0;
                while (q < retval.Length && retval[retval.Length - 1 - q] == '?')
                    q++;
                if (q % 2 == 1)
                    retval = retval.Substring(0, retval.Length - 1);
            }
            return retval;
        }
    }

    /// <summary>
    /// Writes EDIFACT segments to one file. createNewEdiFile must be called first to open the
    /// stream, each *_Seg method then appends one segment, and CloseFile releases the stream.
    /// Segments are written one after another with no line breaks, each ended by "'".
    /// </summary>
    public class Constructor
    {
        private FileStream fFile;
        private string sErrMsg;
        /// <summary>
        /// Counts successful writes since the file was created, UNB included. UNT_Seg uses it as
        /// the segment count.
        /// </summary>
        private int nLine;
        private int nCounter;
        private string sFilePath = "";

        public Constructor()
        {
            nCounter = 0;
            sErrMsg = "";
        }

        public string ErrorMsg
        {
            get
            {
                return sErrMsg;
            }
        }

        /// <summary>
        /// Resets the segment count and opens a new file in the outbound folder. On failure it
        /// returns false and sets ErrorMsg. fileName may already hold the name even if opening the
        /// file failed.
        /// </summary>
        public bool createNewEdiFile(string sOutBound, string ownRefNo, ref string fileName)
        {
            nLine = 0;
            bool retVal = false;
            try
            {
                fileName = GetFileName();
                sFilePath = sOutBound + "\\" + fileName;
                // FileMode.Create replaces any file that already has the same name in the folder.
                fFile = new FileStream(sFilePath, FileMode.Create, FileAccess.Write);
                retVal = true;
            }
            catch (Exception e)
            {
                sErrMsg = "Error cathed from createNewEdiFile() :" + e.Message + "\n" + e.Source.ToString() + "\n";
            }
            return retVal;
        }

        private string GetFileName()
        {
            // The file name comes only from the current time, so two files created with the same
            // time string get the same name.
            string sName = "CUSREP_" + Utility.GetNowInString() + ".edi";
            return sName;
        }

        /// <summary>
        /// Returns false and records the message if the stream was never opened.
        /// </summary>
        public bool CloseFile()
        {
            bool retVal = true;
            try
            {
                fFile.Close();
            }
            catch (Exception e)
            {
                sErrMsg = "Error catched from CloseFile() :" + e.Message + "\n" + e.Source.ToString() + "\n";
                retVal = false;
            }
            return retVal;
        }

        /// <summary>
        /// Writes the text as ASCII bytes, and any non-ASCII character becomes "?". The segment
        /// count goes up only when the write succeeds.
        /// </summary>
        public bool WriteToFile(string editxt)
        {
            bool retVal = true;
            try
            {
                byte[] data = Encoding.ASCII.GetBytes(editxt);
                fFile.Write(data, 0, data.Length);
                nLine++;
            }
            catch (Exception e)
            {
                sErrMsg = "Error catched from WriteToFile() :" + e.Message + "\n" + e.Source.ToString() + "\n" + editxt + "\n";
                retVal = false;
            }
            return retVal;
        }

        private string GetEdiDateTime()
        {
            DateTime dNow = DateTime.Now;
            string sYear = dNow.Year.ToString().Substring(2, 2);
            string sMonth = dNow.Month.ToString().Trim();
            string sDay = dNow.Day.ToString().Trim();
            string sHour = dNow.Hour.ToString().Trim();
            string sMinute = dNow.Minute.ToString().Trim();
            if (sMonth.Length.Equals(1))
                sMonth = sMonth.Insert(0, "0");
            if (sDay.Length.Equals(1))
                sDay = sDay.Insert(0, "0");
            if (sHour.Length.Equals(1))
                sHour = sHour.Insert(0, "0");
            if (sMinute.Length.Equals(1))
                sMinute = sMinute.Insert(0, "0");
            return sYear + sMonth + sDay + ":" + sHour + sMinute;
        }

        public bool UNB_Seg(string Sender, string Receiver, string ediCounter, string dateTime, string CustomPwd)
        {
            // The segments hold the sender, the recipient, the yyMMdd:HHmm time, the counter as
            // control reference, the password and the message type.
            string sSeg = "UNB+UNOA:2+" + Sender + "+" + Receiver + "+" + dateTime + "+" + ediCounter + "+" + CustomPwd + "+CUSREP'";
            return WriteToFile(sSeg);
        }

        public bool UNH_Seg()
        {
            // The message reference "1" is repeated in UNT, which must match it.
            string sSeg = "UNH+1+CUSREP:1:921:UN:MYC010'";
            return WriteToFile(sSeg);
        }

        public bool BGM_Seg(string bsSendCode)
        {
            string sSeg = "BGM+957+" + bsSendCode + "+9'";
            return WriteToFile(sSeg);
        }

        /// <summary>
        /// An empty reference becomes a single space so the element is never empty. LOC_Seg and
        /// NAD_Seg do the same.
        /// </summary>
        public bool RFF_Seg(string cQualifi, string cRef)
        {
            if (cRef.Equals(""))
                cRef = " ";
            string sSeg = "RFF+" + cQualifi + ":" + cRef + "'";
            return WriteToFile(sSeg);
        }

        public bool LOC_Seg(string cQualifi, string cRef)
        {
            if (cRef.Equals(""))
                cRef = " ";
            string sSeg = "LOC+" + cQualifi + "+" + cRef + "'";
            return WriteToFile(sSeg);
        }

        public bool NAD_Seg(string cQualifi, string cRef)
        {
            if (cRef.Equals(""))
                cRef = " ";
            // The code is followed by the fixed qualifiers 109 and 199.
            string sSeg = "NAD+" + cQualifi + "+" + cRef + ":109:199'";
            return WriteToFile(sSeg);
        }

        public bool TDT_Seg(string Qualifier, string Voyno, string Mode, string shipType, string ID, string Name, string nationality)
        {
            string sSeg = "";
            // The vessel id and name share one composite with two empty components between them.
            // The nationality component is appended only when it is present.
            if (nationality.Length > 0)
                sSeg = "TDT+" + Qualifier + "+" + Voyno + "+" + Mode + "+" + shipType + "++++" + ID + ":::" + Name + ":" + nationality + "'";
            else
                sSeg = "TDT+" + Qualifier + "+" + Voyno + "+" + Mode + "+" + shipType + "++++" + ID + ":::" + Name + "'";
            return WriteToFile(sSeg);
        }

        /// <summary>
        /// The segment tag is passed in, so the caller builds "DTM+qualifier:date:format'".
        /// </summary>
        public bool DTM_Seg(string sSegment, string DateCode, string cDate, string Qualifi)
        {
            string sSeg = sSegment + "+" + DateCode + ":" + cDate + ":" + Qualifi + "'";
            return WriteToFile(sSeg);
        }

        /// <summary>
        /// The flag code is written as the fifth component, after four empty ones.
        /// </summary>
        public bool TPL_Seg(string Qualifi)
        {
            string sSeg = "TPL+::::" + Qualifi + "'";
            return WriteToFile(sSeg);
        }

        /// <summary>
        /// For example, gross tonnage gives "MEA+AAN+AAM+unit:qty'".
        /// </summary>
        public bool MEA_Seg(string sSegment, string measure, string unit, string qty)
        {
            string sSeg = "MEA+" + sSegment + "+" + measure + "+" + unit + ":" + qty + "'";
            return WriteToFile(sSeg);
        }

        public bool UNT_Seg()
        {
            // At this point nLine counts every earlier segment, UNB included. That equals the
            // segments from UNH through UNT itself. For the 18 segments GetData writes before it,
            // the result is "UNT+18+1'".
            string sSeg = "UNT+" + nLine.ToString().Trim() + "+1'";
            return WriteToFile(sSeg);
        }

        public bool UNZ_Seg(string ediCounter)
        {
            // Reports one message in the interchange and repeats the UNB control reference.
            string sSeg = "UNZ+1+" + ediCounter + "'";
            return WriteToFile(sSeg);
        }
    }
}
