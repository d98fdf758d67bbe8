/*
 * Builds one CUSREP EDI file for the ship call identified by ownRefNo. StartGenerateEDI first
 * loads the apply_scn, vessel, port-operator, type-'A' partner and paraSetting rows, then the
 * CustomShipType row for the vessel's ship type, keeping the first row of each in fields. It then
 * opens the file through Constructor3 and calls GetData, which raises the shared counter in
 * paraSetting and writes the segments in a fixed order from those stored rows. The Get* builders
 * depend on both the stored rows and the open file. Any failure sets ErrorMsg, returns false, and
 * deletes the partly written file.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using static ra.port.eGatewayLib.PortSqlMethod;


namespace ra.port.eGatewayLib.edi
{
    public class EdiATDGenetator
    {
        private string toID;
        private string ownRefNo;
        private string refNo;
        private string rocNo;

        private string userId;
        /// <summary>
        /// Folder where the file is created and, on failure, deleted again.
        /// </summary>
        private string outBound;
        private string errMsg;

        public string ErrorMsg
        {
            get {
                return errMsg;
            }
        }

        /// <summary>
        /// Filled by createNewEdiFile, so after StartGenerateEDI it names the generated file.
        /// </summary>
        public string fileName = "";
        /// <summary>
        /// Set in GetData to the counter used as the UNB and UNZ reference.
        /// </summary>
        public string ediCounter = "";
        /// <summary>
        /// Sent as the password element of the UNB segment.
        /// </summary>
        public string customPwd = "";

        /// <summary>
        /// Created in StartGenerateEDI; every Get* method writes through it.
        /// </summary>
        private Constructor3 CEdi;

        /// <summary>
        /// One adapter and DataSet serve every OpenTable call, and each query adds a table under
        /// its own name to ds.
        /// </summary>
        private SqlDataAdapter ad;
        private DataSet ds;

        /// <summary>
        /// Row 0 of each lookup, set in StartGenerateEDI and read by the segment builders; they are
        /// null before that call.
        /// </summary>
        private DataRow rowASCN;
        private DataRow rowSCNvsl;
        private DataRow rowPortOprt;
        private DataRow rowSCNPartner;
        private DataRow rowCustomShipType;

        public EdiATDGenetator(string ToId, string OwnRefNo, string RefNo, string RocNo, string UserId, string OutBox, string CustomPwd)
            {
            toID        = ToId;
            ownRefNo    = OwnRefNo;
            refNo       = RefNo;
            rocNo       = RocNo;
            userId      = UserId;
            outBound    = OutBox;
            // RefNo, RocNo and UserId appear only in error messages.
            customPwd   = CustomPwd;
            

            errMsg      = "";
        }

        public bool StartGenerateEDI(string SenderEDINo, string ReceiverEDINo, ref string JobNo)
        {
            bool lRet = false;

            try
            {
                ad = new SqlDataAdapter();
                ds = new DataSet();

                // ownRefNo goes into the literal through SqlQuote, so embedded quotes are doubled.
                string lSQL = " Select * from apply_scn where own_RefNo='"+SqlQuote(ownRefNo)+"'";
                if (!PortSqlMethod.sqlEGateway.OpenTable("ApplySCN", lSQL, ref ds, ref ad))
                {
                    errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
                    return false;
                }
                // Every lookup below must return at least one row; only row 0 of each is used.
                if (ds.Tables["ApplySCN"].Rows.Count == 0)
                {
                    errMsg = "No Record found from apply_scn table for ownRefNo :" + ownRefNo + " RefNo :" + refNo + " RocNo :" + rocNo + " UserID :" + userId;
                    return false;
                }
                

                lSQL = " Select v.*, t.vsl_name from apply_scn_vsl v LEFT OUTER JOIN master_vessel t ON v.vsl_id = t.vsl_id where v.own_RefNo='" + SqlQuote(ownRefNo) + "' ";
                if (!PortSqlMethod.sqlEGateway.OpenTable("SCNVessel", lSQL, ref ds, ref ad))
                {
                    errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
                    return false;
                }
                if (ds.Tables["SCNVessel"].Rows.Count == 0)
                {
                    errMsg = "No Record found from apply_scn_vsl table for ownRefNo :" + ownRefNo + "RefNo :" + refNo + " RocNo :" + rocNo + " UserID :" + userId;
                    return false;
                }

                lSQL = " Select * from apply_scn_port_oprt where own_refNo='" + SqlQuote(ownRefNo) + "'";
                if (!PortSqlMethod.sqlEGateway.OpenTable("SCNPortOprt", lSQL, ref ds, ref ad))
                {
                    errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
                    return false;
                }
                if (ds.Tables["SCNPortOprt"].Rows.Count == 0)
                {
                    errMsg = "No Record found from apply_scn_port_oprt table for ownRefNo :" + ownRefNo + "RefNo :" + refNo + " RocNo :" + rocNo + " UserID :" + userId;
                    return false;
                }

                // Only partners of type 'A'; that row's code becomes part of the SNRF.
                lSQL = " Select * from apply_scn_partner where own_refNo='" + SqlQuote(ownRefNo) + "'" + "AND type = 'A'";
                if (!PortSqlMethod.sqlEGateway.OpenTable("SCNPartner", lSQL, ref ds, ref ad))
                {
                    errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
                    return false;
                }
                if (ds.Tables["SCNPartner"].Rows.Count == 0)
                {
                    errMsg = "No Record found from SCNPartner table for ownRefNo :" + ownRefNo + " RefNo :" + refNo + " ROCNo :" + rocNo + " UserID :" + userId;
                    return false;
                }
                // Row 0 holds the ediCounter value that GetEdiCounter increments.
                lSQL = "Select * from paraSetting";
                if (!PortSqlMethod.sqlEGateway.OpenTable("ParaSetting", lSQL, ref ds, ref ad))
                {
                    errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
                    return false;
                }
                if (ds.Tables["ParaSetting"].Rows.Count == 0)
                {
                    errMsg = "No Record found from ParaSetting.";
                    return false;
                }



                rowASCN = ds.Tables["ApplySCN"].Rows[0];
                rowSCNvsl = ds.Tables["SCNVessel"].Rows[0];
                rowPortOprt = ds.Tables["SCNPortOprt"].Rows[0];
                rowSCNPartner = ds.Tables["SCNPartner"].Rows[0];
                // A blank ship_type fails with the same message as an unmatched one, because TDT
                // needs the mapped code.
                if (rowSCNvsl["ship_type"].ToString() != "")
                {
                    lSQL = "Select * from CustomShipType where internalcode = '" + SqlQuote(rowSCNvsl["ship_type"].ToString()) + "'";
                    if (!PortSqlMethod.sqlEGateway.OpenTable("CustomShipType", lSQL, ref ds, ref ad))
                    {
                        errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
                        return false;
                    }
                    if (ds.Tables["CustomShipType"].Rows.Count == 0)
                    {
                        errMsg = "No Record found from CustomShipType table for ownRefNo :" + ownRefNo + " RefNo :" + refNo + " ROCNo :" + rocNo + " UserID :" + userId;
                        return false;
                    }
                    rowCustomShipType = ds.Tables["CustomShipType"].Rows[0];
                }
                else
                {
                    errMsg = "No Record found from CustomShipType table for ownRefNo :" + ownRefNo + " RefNo :" + refNo + " ROCNo :" + rocNo + " UserID :" + userId;
                    return false;
                }




                // The file is opened only after every lookup succeeds, so a missing record leaves
                // no file behind.
                CEdi = new Constructor3();
                if (!CEdi.createNewEdiFile(outBound, ownRefNo, ref fileName))
                {
                    errMsg = CEdi.ErrorMsg;
                    return false;
                }

                lRet = GetData(SenderEDINo, ReceiverEDINo, ref JobNo);
            }
            catch (Exception exp)
            {
                // Replaces any earlier message; lRet stays false, so the file is removed below.
                errMsg = exp.Source + "<<" + exp.Message;
            }
            finally
            {
                // A file whose message was not fully written is removed, so no partial message
                // is left to be sent.
                if (CEdi != null)
                {
                    // Closed on success as well; the delete then applies only when lRet is false.
                    CEdi.CloseFile();
                    if (!lRet && System.IO.File.Exists(System.IO.Path.Combine(outBound, fileName)))
                        System.IO.File.Delete(System.IO.Path.Combine(outBound, fileName));
                }
            }
            return lRet;
        }

        private string SqlQuote(string value)
        {
            if (value == null) return value;
            // Doubles each single quote so the value stays inside the SQL literal, e.g. A'B
            // becomes A''B; null is returned unchanged.
            return value.Replace("'", "''");
        }

        private string GetSNRF()
        {
            string s1 = rowASCN["station"].ToString();
            string s2 = rowSCNPartner["code"].ToString();
            string s3 = rowASCN["refNo"].ToString();

            // Station is cut or padded to exactly 3 and partner code to exactly 6; refNo is only
            // cut at 12, never padded.
            if (s1.Length > 3)
                s1 = s1.Substring(0, 3);
            else
                s1 = s1.PadRight(3, ' ');
            if (s2.Length > 6)
                s2 = s2.Substring(0, 6);
            else
                s2 = s2.PadRight(6, ' ');
            if (s3.Length > 12)
                s3 = s3.Substring(0, 12);

            // Example: station "PK", code "AB12" and refNo "R1" give "K5RPK AB12  " + ten
            // timestamp digits + "DR1". "hh" is the 12-hour clock, so 01:xx and 13:xx give the
            // same digits.
            return "K5R" + s1 + s2 + System.DateTime.Now.ToString("yyMMddhhmm") + "D" + s3;
        }

        private bool GetEdiCounter(ref string sEdiCounter)
        {
            bool lRet = false;

            //Get Counter number from ParaSetting tbl.
            int counter = Utility.ConvertStrToInt32(ds.Tables["ParaSetting"].Rows[0]["ediCounter"].ToString());
            counter++;

            //Update Counter number
            string lSQL = "Update paraSetting set ediCounter=" + counter;
            lRet = sqlEGateway.ExecuteNonQuery(lSQL);
            if (!lRet)
                errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
            else
                sEdiCounter = counter.ToString();

            return lRet;
        }

        public bool GetData(string SenderEDINo, string ReceiverEDINo, ref string JobNo)
        {
            bool lRet = true;
            
            try{
                //Create header : UNB , UNH.

                //sub function 1
                string snrf = GetSNRF();
                // The SNRF is returned as the job number and also becomes the BGM document number.
                JobNo = snrf;

                //Get Counter number
                string counter = "";
                // The counter is raised before any segment is written, so a later write failure
                // still consumes a number.
                if (!GetEdiCounter(ref counter)) return false;
                ediCounter = counter;

                // Any option other than the three named ones yields yyMMdd:HHmm on the 24-hour
                // clock.
                string dateTime = ConvertEdiDate(System.DateTime.Now, ":");

                // The counter is the interchange reference; the same value goes to UNZ below so
                // header and trailer match.
                if (!CEdi.UNB_Seg(SenderEDINo, ReceiverEDINo, counter, dateTime, customPwd))
                {
                    errMsg = CEdi.ErrorMsg;
                    return false;
                }
                    

                if (!CEdi.UNH_Seg())
                {
                    errMsg = CEdi.ErrorMsg;
                    return false;
                }
                

                //bgm
                if (!GetBGM(snrf)){
                    errMsg = CEdi.ErrorMsg;
                    return false;
                }
                
                //dtm
                if (!GetDTM(true)){
                    errMsg = CEdi.ErrorMsg;
                    return false;
                }


                //rff
                if (!GetRFF()) {
                    errMsg = CEdi.ErrorMsg;
                    return false;
                }
                

                     
                //loc
                if (!GetLOC()) {
                    errMsg = CEdi.ErrorMsg;
                    return false;
                }
                

                //dtm
                if (!GetDTM(false)) {
                    errMsg = CEdi.ErrorMsg;
                    return false;
                }


                //tdt
                if (!GetTDT()) {
                    errMsg = CEdi.ErrorMsg;
                    return false;
                }



                //sub function 8
                if (!GetTPL()) {
                    errMsg = CEdi.ErrorMsg;
                    return false;
                }


                //unt
                if (!CEdi.UNT_Seg()){
                    errMsg = CEdi.ErrorMsg;
                    return false;
                }
                
                //unz
                if (!CEdi.UNZ_Seg(counter)){
                    errMsg = CEdi.ErrorMsg;
                    return false;
                }
            }
            catch (Exception exp){
                errMsg = "Error catched from GetBGM() :" + exp.Message + "<<" + exp.Source;
                lRet = false;
            }
            
            return lRet;
        }

        public bool GetBGM(string snrf)
        {
            bool lRet = false;
            try {
                lRet = CEdi.BGM_Seg(snrf);
            }
            catch (Exception exp) {
                errMsg = "Error catched from GetBGM() :" + exp.Message + "<<" + exp.Source;
            }
            return lRet;
        }

        public bool GetLOC()
        {
            bool lRet = true;

            try
            {
                // Ports are escaped before use so their separators cannot break the segment.
                string s1 = ConvertToEDIFormat(rowASCN["arrival_port"].ToString().Trim());
                string s2 = ConvertToEDIFormat(rowASCN["reg_port"].ToString().Trim());
                string s3 = ConvertToEDIFormat(rowSCNvsl["reg_port"].ToString().Trim());

                // p1 carries its own '+', so one LOC_Seg call yields two elements; arrival "X"
                // with reg "Y" gives LOC+60+X:::Y+::::'.
                string p1 = s1 + ":::" + truncate(s2, 17) + "+::::";

                if (!CEdi.LOC_Seg("60", p1)) return false;

                // The vessel's registration port goes out whole; if empty, LOC_Seg sends a space.
                if (!CEdi.LOC_Seg("89", s3)) return false;

            }
            catch (Exception exp)
            {
                errMsg = "Error catched from GetRFF() :" + exp.Message + "<<" + exp.Source;
                lRet = false;
            }

            return lRet;
        }

        public bool GetDTM(bool lNow)
        {
            bool lRet = false;
            try
            {
                // atd is converted even when lNow is true, so a missing or non-date atd makes both
                // DTM calls fail.
                DateTime atd = System.Convert.ToDateTime(rowPortOprt["atd"]);
                // Example: a time of 14:05 yields "1405", because Hour is 24-hour despite the
                // "hhmm" name, so the value is 12 digits yyyyMMddHHmm with format 203.
                string atdPath = ConvertEdiDate(lNow ? System.DateTime.Now : atd, "yyyyMMdd");
                string atdhour = ConvertEdiDate(lNow ? System.DateTime.Now : atd, "hhmm");

                //DTM segment (Requested departure date)
                lRet = CEdi.DTM_Seg("DTM", lNow?"150":"136", atdPath + atdhour, "203");

                
            }
            catch (Exception exp)
            {
                errMsg = "Error catched from GetDTM() :" + exp.Message + "<<" + exp.Source;
            }
            return lRet;
        }

        public bool GetRFF()
        {
            bool lRet = true;
            

            try
            {
                // SCN number and port operator are escaped and then cut to 35 characters.
                string scn_no = ConvertToEDIFormat(rowASCN["scn_no"].ToString().Trim());
                if (!CEdi.RFF_Seg("SCN", truncate(scn_no,35))) return false;

                string s2 = ConvertToEDIFormat(rowPortOprt["port_operator"].ToString().Trim());
                if (!CEdi.RFF_Seg("POP",truncate(s2,35))) return false;

                string s3 = rowPortOprt["berth_no"].ToString().Trim();
                // BRN is written only when a berth number exists, which changes the UNT count by
                // one.
                if (s3 != "")
                {
                    if (!CEdi.RFF_Seg("BRN", truncate(s3, 35))) return false;
                }

                // Station and call sign go in neither escaped nor truncated.
                string s4 = rowASCN["station"].ToString().Trim();
                if (!CEdi.RFF_Seg("CSC", s4)) return false;

                string s5 = rowSCNvsl["call_sign"].ToString().Trim();
                if (!CEdi.RFF_Seg("CSG", s5)) return false;
                
            }
            catch (Exception exp)
            {
                errMsg = "Error catched from GetRFF() :" + exp.Message + "<<" + exp.Source;
                lRet = false;
            }


            return lRet;
        }

        public bool GetTPL()
        {
            bool lRet = false;
            try {
                // The ship flag is passed as stored, without escaping.
                string s1 = rowSCNvsl["ship_flag"].ToString().Trim();

                lRet = CEdi.TPL_Seg(s1);
            }
            catch (Exception exp) {
                errMsg = "Error catched from GetTDT() :" + exp.Message + "<<" + exp.Source;
            }
            return lRet;
        }

        public bool GetTDT()
        {
            bool lRet = false;

            try
            {
                // Values are escaped before truncation, so each limit counts release characters
                // too; truncateEdi stops a cut from leaving a lone '?'.
                string voyageNo = ConvertToEDIFormat(rowASCN["voy_no"].ToString().Trim());
                string shipNo = ConvertToEDIFormat(rowSCNvsl["vsl_id"].ToString().Trim());
                string shipName = ConvertToEDIFormat(rowSCNvsl["vsl_name"].ToString().Trim());
                string shipType = ConvertToEDIFormat(rowCustomShipType["code"].ToString().Trim());
                string nationality = ConvertToEDIFormat(rowSCNvsl["nationality"].ToString().Trim());

                //TDM segment (Conveyance reference number)
                voyageNo = truncateEdi(voyageNo, 17);
                shipType = truncateEdi(shipType,8);
                shipNo = truncateEdi(shipNo, 9); //Coz for shipno, since can't truncate entering of "9337990CQMX", if truncate to 9, the data will become 933799'. 
                                                    //if truncate at letter, the 933799 will become 93378, cause data error.
                shipName = truncateEdi(shipName,17);
                nationality = truncateEdi(nationality, 3);

                // Qualifier "11" and mode "1" are fixed; the ship type is the CustomShipType code,
                // not the internal one.
                lRet = CEdi.TDT_Seg("11", voyageNo, "1", shipType, shipNo, shipName, nationality);
                
            }
            catch (Exception exp)
            {
                errMsg = "Error catched from GetTDT() :" + exp.Message + "<<" + exp.Source;
            }
            return lRet;
        }




        public string ConvertEdiDate(System.DateTime dDate, string option)
        {
            string year = dDate.Year.ToString();
            string month = dDate.Month.ToString().Trim();
            string day = dDate.Day.ToString().Trim();
            string hour = dDate.Hour.ToString().Trim();
            string minute = dDate.Minute.ToString().Trim();
            string seconds = dDate.Second.ToString().Trim();

            // Zero-padding makes every part fixed width, so month 3 becomes "03".
            month = month.PadLeft(2, '0');
            day = day.PadLeft(2, '0');
            hour = hour.PadLeft(2, '0');
            minute = minute.PadLeft(2, '0');
            seconds = seconds.PadLeft(2, '0');

            if (option == "yyyyMMdd")
                return year + month + day;
            else if (option == "yyMMdd")
                return year.Substring(2, 2) + month + day;
            else if (option == "hhmm")
                return hour + minute;
            else
                return year.Substring(2, 2) + month + day + ":" + hour + minute;
        }

        private string ConvertToEDIFormat(string txt)
        {
            // '?' is doubled first; doing it later would double the release characters added for +
            // ' and :. Example: "A+B?" becomes "A+B??", then "A?+B??".
            string str = txt.Replace("?", "??");
            str = str.Replace("+", "?+");
            str = str.Replace("'", "?'");
            str = str.Replace(":", "?:");
            // Line breaks are dropped outright rather than escaped.
            str = str.Replace("\r", "");
            str = str.Replace("\n", "");
            return str;
        }

        private string truncate(string strval, int length)
        {
            string lRet = strval;
            // Shorter strings come back unchanged; the cut counts characters, escape pairs
            // included.
            if (lRet.Length > length)
                lRet = lRet.Substring(0, length);
            return lRet;
        }

        /// <summary>
        /// Cuts an escaped value like truncate, but drops a release character left alone at the end.
        /// </summary>
        private string truncateEdi(string strval, int length)
        {
            string lRet = truncate(strval, length);
            int n = 0;
            // Counts the run of '?' at the end of the cut string.
            while (n < lRet.Length && lRet[lRet.Length - 1 - n] == '?')
                n++;
            // An odd count means the last '?' is a release character whose target was cut off.
            // "AB?+C" cut to 3 gives "AB?", n is 1, so "AB" remains; "A??" has n 2 and is kept as
            // an escaped '?'.
            if (n % 2 == 1)
                lRet = lRet.Substring(0, lRet.Length - 1);
            return lRet;
        }

        
    }
}
