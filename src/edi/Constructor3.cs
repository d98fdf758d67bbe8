/*
 * Writes one CUSREP EDIFACT interchange to a file, one segment per call. createNewEdiFile opens a
 * new file named from a timestamp in the given folder and resets the segment count. Each *_Seg
 * method builds a segment string that ends in an apostrophe and passes it to WriteToFile, which
 * appends it as ASCII bytes and counts it. UNT_Seg writes that count, and CloseFile releases the
 * stream. On one instance the calls therefore run open, UNB, UNH, body segments, UNT, UNZ, close.
 * Open, write and close failures return false and leave their text in ErrorMsg instead of
 * throwing.
 */
using System;
using System.Text;
using System.IO;



namespace ra.port.eGatewayLib.edi
{
    public class Constructor3
    {
        /// <summary>
        /// Stream held from createNewEdiFile until CloseFile; every segment method writes through
        /// it, so a file must be opened first.
        /// </summary>
        private FileStream fFile;
        /// <summary>
        /// Set to empty only in the constructor and overwritten on each later failure, so after a
        /// success it may still hold an older error.
        /// </summary>
        private string sErrMsg;
        private string sFilePath = "";

        /// <summary>
        /// Segments written since the last createNewEdiFile; UNT_Seg reads it before its own write
        /// is counted.
        /// </summary>
        private int nLine;
        private int nCounter;

        public Constructor3() 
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
    	
        public bool createNewEdiFile(string sOutBound, string ownRefNo, ref string fileName)
        {
            // Reset here so the UNT count covers only this file's segments, even when the instance
            // is reused.
            nLine = 0;
            bool lRet = false;
            try 
            {
                fileName = GetFileName();
                // Folder and name are joined with a backslash, so a sOutBound that already ends in
                // one gives a doubled separator.
                sFilePath = sOutBound + "\\" + fileName; 
                // FileMode.Create replaces any existing file of that name, so a second file opened
                // with the same timestamp string overwrites the first.
                fFile = new FileStream(sFilePath, FileMode.Create, FileAccess.Write);
                lRet = true;
            } 
            catch (Exception ex) 
            {
                // If the stream cannot be opened, fileName already holds the generated name but no
                // file exists, and the caller gets false.
                sErrMsg = "Error cathed from createNewEdiFile() :" + ex.Message + "\n" + ex.Source.ToString() + "\n"; 
            }
           
            return lRet;
        }	

        private string GetFileName(){
            string fileName = "CUSREP_" + Utility.GetNowInString() + ".edi";

            return fileName;

        }	

        public bool CloseFile() 
        {
            bool lRet = true;
            try 
            {
                // If no file was opened, fFile is null and the exception from Close is caught and
                // reported as false.
                fFile.Close();
            } 
            catch (Exception exp) 
            {
                sErrMsg = "Error catched from CloseFile() :" + exp.Message + "\n" + exp.Source.ToString() + "\n";
                lRet = false;
            }
            return lRet;
        }	

        public bool WriteToFile(string editxt)
        {
            bool lRet = true;
            try 
            {
                // ASCII encoding turns each character outside 0–127 into '?'.
                byte[] strArr = Encoding.ASCII.GetBytes(editxt);
                // Segments go out back to back, and each segment's closing apostrophe marks where
                // it ends.
                fFile.Write(strArr, 0, strArr.Length);
                
                byte[] crlf = new byte[2];
                crlf[0] = System.Convert.ToByte(10);
                crlf[1] = System.Convert.ToByte(13);
                // Counted only after a successful write, so a failed segment is not part of the
                // UNT total.
                nLine++;
            } 
            catch (Exception ex) 
            {
                sErrMsg = "Error catched from WriteToFile() :" + ex.Message + "\n" + ex.Source.ToString() + "\n" + editxt + "\n";
                lRet = false;
            }
            return lRet;
        }

        private string GetEdiDateTime()
        {
            

            DateTime dtnow = System.DateTime.Now;
            // Last two digits of the four-digit year; month, day, hour and minute are zero-padded
            // below, so 9:07 becomes "0907" after the colon.
            string year     = dtnow.Year.ToString().Substring(2,2);
            string month    = dtnow.Month.ToString().Trim();
            string day      = dtnow.Day.ToString().Trim();
            string hour     = dtnow.Hour.ToString().Trim();
            string minute   = dtnow.Minute.ToString().Trim();
            if (month.Length.Equals(1)) month = month.Insert(0, "0");
            if (day.Length.Equals(1)) day = day.Insert(0, "0");
            if (hour.Length.Equals(1)) hour = hour.Insert(0, "0");
            if (minute.Length.Equals(1)) minute = minute.Insert(0, "0");
            return year + month + day + ":" + hour + minute;
        }

        public bool UNB_Seg(string Sender, string Receiver, string Snrf, string dateTime, string CustomPwd)
        {
            // Elements in order: syntax UNOA:2, sender, receiver, date/time, reference, password,
            // then the fixed CUSREP. The same Snrf is passed to UNZ_Seg so the trailer matches
            // this header.
            string editxt = "UNB+UNOA:2+"+Sender+"+"+Receiver+"+"+dateTime+"+"+Snrf+"+"+CustomPwd +"+CUSREP'";
            return WriteToFile(editxt);
        }

        public bool UNH_Seg() {
            // Message reference is fixed at 1; UNT_Seg repeats that 1 and UNZ_Seg declares one
            // message, so each file carries exactly one message.
            string editxt = "UNH+1+CUSREP:1:921:UN:MYC010'";
            return WriteToFile(editxt);
        }


        public bool BGM_Seg(string bsSendCode)
        {
            string editxt = "BGM+968+" + bsSendCode + "+9'";
            return WriteToFile(editxt);		
        }
        
        public bool LOC_Seg(string cQualifi, string cRef){
            // An empty reference becomes a single space, so the element is never left empty.
            if (cRef.Equals("")) cRef = " ";
            string editxt = "LOC+" + cQualifi + "+" + cRef + "'";
            return WriteToFile(editxt);
        }

        public bool TPL_Seg(string Qualifi)
        {
            // Qualifi fills the fifth component, after four empty ones.
            string editxt = "TPL+::::" + Qualifi + "'";
            return WriteToFile(editxt);		
        }

        public bool RFF_Seg(string cQualifi, string cRef){
            // Same empty-to-space rule as LOC_Seg; here qualifier and value are components joined
            // by ':'.
            if (cRef.Equals("")) cRef = " ";
            string editxt = "RFF+" + cQualifi + ":" + cRef + "'";
            return WriteToFile(editxt);	
        }

        //For shipNo, Voyno, nationality need to truncate before pass in
        public bool TDT_Seg(string Qualifier, string Voyno, string Mode, string shipType, string ID, string Name, string nationality){
            string editxt = "";
            // With an empty nationality, the trailing ':' component is left out instead of being
            // sent empty.
            if (nationality.Length > 0)
                editxt = "TDT+"+Qualifier+"+"+Voyno+"+"+Mode+"+"+shipType+"++++"+ID+":::"+Name+":"+nationality+"'";
            else
                editxt = "TDT+"+Qualifier+"+"+Voyno+"+"+Mode+"+"+shipType+"++++"+ID+":::"+Name+"'";
            return WriteToFile(editxt);
        }


        //For DTM segment
        public bool DTM_Seg(string sSegment,  string DateCode, string cDate, string Qualifi)
        {
            // The caller supplies the tag as well, so one method builds any segment shaped as
            // tag+code:value:format.
            string editxt = sSegment + "+" + DateCode + ":" + cDate + ":" + Qualifi + "'";
            return WriteToFile(editxt);		
        }

        public bool UNT_Seg(){
            // Worked case: after UNB, UNH and BGM, nLine is 3 and this writes UNT+3+1. Because UNB
            // came first, the 3 equals UNH, BGM and UNT itself.
            string editxt = "UNT+" + nLine.ToString().Trim() + "+1'";
            return WriteToFile(editxt);		
        }
        
        public bool UNZ_Seg(string Snrf){
            // The count of 1 matches the single message opened by UNH_Seg.
            string editxt = "UNZ+1+" + Snrf + "'";
            return WriteToFile(editxt);		
        }
    }
}
