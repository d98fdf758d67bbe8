/*
 * Writes one CUSREP EDIFACT interchange to a file segment by segment; its BGM uses document code
 * 967. createNewEdiFile creates a timestamp-named file in the outbound folder and zeroes the
 * segment count. Every *_Seg method formats one apostrophe-terminated segment and hands it to
 * WriteToFile, which appends the ASCII bytes and counts the segment. UNT_Seg reports that count,
 * and CloseFile ends the stream. Callers open first, write UNB and UNH, then the body, then UNT
 * and UNZ, and close last. Errors in opening, writing or closing come back as false, with the
 * reason in ErrorMsg.
 */
using System;
using System.Text;
using System.IO;



namespace ra.port.eGatewayLib.edi
{
    public class Constructor4
    {
        /// <summary>
        /// Opened by createNewEdiFile and used by every write; a segment call before that fails
        /// inside WriteToFile.
        /// </summary>
        private FileStream fFile;
        /// <summary>
        /// Never reset by a later success, so it is meaningful only right after a call returned
        /// false.
        /// </summary>
        private string sErrMsg;
        private string sFilePath = "";

        /// <summary>
        /// Counts successful writes since the file was created; UNT_Seg uses it as the message
        /// segment count.
        /// </summary>
        private int nLine;
        private int nCounter;

        public Constructor4() 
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
            // Zeroed so each new file starts its own segment count.
            nLine = 0;
            bool lRet = false;
            try 
            {
                fileName = GetFileName();
                // Joined with a literal backslash, so an outbound folder ending in one gives a
                // doubled separator.
                sFilePath = sOutBound + "\\" + fileName; 
                // Creates or truncates the file; two files opened with the same timestamp string
                // end up as one.
                fFile = new FileStream(sFilePath, FileMode.Create, FileAccess.Write);
                lRet = true;
            } 
            catch (Exception ex) 
            {
                // fileName is already set even when opening fails, so the caller has a name for a
                // file that does not exist.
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
                // With no open file, fFile is null, and the exception is caught and turned into
                // false.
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
                // Characters outside ASCII are written as '?'.
                byte[] strArr = Encoding.ASCII.GetBytes(editxt);
                // No separator is written between segments; the apostrophe at each segment's end
                // delimits it.
                fFile.Write(strArr, 0, strArr.Length);
                
                byte[] crlf = new byte[2];
                crlf[0] = System.Convert.ToByte(10);
                crlf[1] = System.Convert.ToByte(13);
                // Incremented only after the write succeeds, so a failed segment is not counted.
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
            // Gives the two-digit year; the padding below turns single digits such as month 3 into
            // "03".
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
            // Sender, receiver, date/time, reference and password fill the UNB elements, followed
            // by the fixed CUSREP; the same Snrf later closes the interchange in UNZ_Seg.
            string editxt = "UNB+UNOA:2+"+Sender+"+"+Receiver+"+"+dateTime+"+"+Snrf+"+"+CustomPwd+"+CUSREP'";
            return WriteToFile(editxt);
        }

        public bool UNH_Seg() {
            // Fixed message reference 1, which UNT_Seg echoes back.
            string editxt = "UNH+1+CUSREP:1:921:UN:MYC010'";
            return WriteToFile(editxt);
        }
        
        public bool BGM_Seg(string bsSendCode)
        {
            // Document code 967, with bsSendCode as the document number and 9 as the final
            // element.
            string editxt = "BGM+967+" + bsSendCode + "+9'";
            return WriteToFile(editxt);		
        }
        
        public bool TPL_Seg(string Qualifi)
        {
            // Four empty components come before Qualifi.
            string editxt = "TPL+::::" + Qualifi + "'";
            return WriteToFile(editxt);		
        }

        public bool RFF_Seg(string cQualifi, string cRef){
            // An empty value is sent as one space rather than as an empty component.
            if (cRef.Equals("")) cRef = " ";
            string editxt = "RFF+" + cQualifi + ":" + cRef + "'";
            return WriteToFile(editxt);	
        }

        //For shipNo, Voyno, nationality need to truncate before pass in
        public bool TDT_Seg(string Qualifier, string Voyno, string Mode, string shipType, string ID, string Name, string nationality){
            string editxt = "";
            // The nationality component and its ':' are omitted when nationality is empty.
            if (nationality.Length > 0)
                editxt = "TDT+"+Qualifier+"+"+Voyno+"+"+Mode+"+"+shipType+"++++"+ID+":::"+Name+":"+nationality+"'";
            else
                editxt = "TDT+"+Qualifier+"+"+Voyno+"+"+Mode+"+"+shipType+"++++"+ID+":::"+Name+"'";
            return WriteToFile(editxt);
        }


        //For DTM segment
        public bool DTM_Seg(string sSegment,  string DateCode, string cDate, string Qualifi)
        {
            // The tag itself comes from the caller, so this serves any DTM-style segment of form
            // tag+code:value:format.
            string editxt = sSegment + "+" + DateCode + ":" + cDate + ":" + Qualifi + "'";
            return WriteToFile(editxt);		
        }

        

        public bool LOC_Seg(string cQualifi, string cRef){
            // Same empty-to-space substitution as RFF_Seg, with the value as a separate element
            // after '+'.
            if (cRef.Equals("")) cRef = " ";
            string editxt = "LOC+" + cQualifi + "+" + cRef + "'";
            return WriteToFile(editxt);
        }
        

        public bool UNT_Seg(){
            // Example: UNB, UNH, BGM and one DTM written give nLine 4, so this writes UNT+4+1.
            // That counts UNH through UNT, because UNB was the first write.
            string editxt = "UNT+" + nLine.ToString().Trim() + "+1'";
            return WriteToFile(editxt);		
        }
        
        public bool UNZ_Seg(string Snrf){
            // Declares one message, matching the single UNH.
            string editxt = "UNZ+1+" + Snrf + "'";
            return WriteToFile(editxt);		
        }
    }
}
