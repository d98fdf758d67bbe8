/*
 * Writes timestamped lines of text to one log file through a FileStream held by the instance. The
 * caller sets LogFilename, opens the file with OpenLogFileAppend or OpenLogFileCreate, calls
 * WriteToLog for each entry, and ends with CloseLogFile. Each method reports failure by returning
 * false and setting sErrMsg rather than throwing.
 */
using System; 
using System.IO; 
using System.Data; 
using System.Text; 

using System.Windows.Forms; 

namespace ra.port.eGatewayLib
{
	public class LogFile
	{
        #region Declarations
        private FileStream fFile;	// to save back up everything 
        public string sErrMsg;
        private string sFileName;
        /// <summary>
        /// Starts true in the constructor and becomes false only after a failed open, so WriteToLog
        /// refuses to write only after such a failure.
        /// </summary>
        private bool lOpen;
        #endregion

        #region Properties
        public string LogFilename
        {
            get { return sFileName; }
            set { sFileName = value; }
        }
        #endregion

        #region Constructor
        public LogFile()
        {
            lOpen = true;
        }
        #endregion

        #region 1) Open Log File
        public bool OpenLogFileAppend()
        {
            bool b = true;
            try 
            {
                // Append creates the file if it is missing and positions at its end; sharing Read
                // lets other processes read the log while this instance writes.
                fFile = new System.IO.FileStream(sFileName, System.IO.FileMode.Append, System.IO.FileAccess.Write, System.IO.FileShare.Read);
                lOpen = true;
            }
            catch(Exception e) 
            {
                sErrMsg = "Create LogFile :" + e.Message + "\n" + e.Source.ToString() + "\n";
                b = false;
                lOpen = false;
            }

            return b;
        }

        public bool OpenLogFileCreate()
        {
            bool b = true;
            // Unlike the append version, FileMode.Create empties an existing file, and ReadWrite
            // sharing also lets other processes open it for writing.
            try
            {
                // create file stream for back up everything 
                fFile = new System.IO.FileStream(sFileName, System.IO.FileMode.Create, System.IO.FileAccess.Write, System.IO.FileShare.ReadWrite);
                lOpen = true;
            }
            catch(Exception e) 
            {
                sErrMsg = "Create LogFile :" + e.Message + "\n" + e.Source.ToString() + "\n";
                b = false;
                lOpen = false;
            }

            return b;
        }
        #endregion

        #region 2) Close Log File
        public bool CloseLogFile()
        {
            bool b = true;

            try
            {
                fFile.Close();
            }
            catch (Exception e)
            {
                sErrMsg = "Close Log File :" + e.Message + "\n" + e.Source.ToString() + "\n";
                b = false;
            }

            return b;
        }
        #endregion

        #region 3) Write Data to Logging File
        public bool WriteToLog(string editxt)
        {
            try
            {
                if (lOpen.Equals(false))
                    return false;

                // Each entry becomes one line: short date, two spaces, long time, then two spaces,
                // >> and the text; date and time follow the current culture's formats.
                DateTime t = System.DateTime.Now;

                // Date
                string s = t.ToShortDateString() + "  ";

                // Time
                s = s + t.ToLongTimeString() + "  >> ";
                s = s + editxt;

                return WriteToFile(s);
            }
            catch(Exception re)
            {
                sErrMsg = "WriteToLog: " + re.Message;
            }

            return false;
        }
        #endregion

        #region 4) Write Data to text
        private bool WriteToFile(string editxt)
        {
            bool b = true;
            try
            {				
                // Encoding.ASCII turns any character outside 0 to 127 into a question mark;
                // nothing is flushed here, so lines stay in the stream's buffer until it fills or
                // CloseLogFile closes the file.
                Byte[] editTxt = Encoding.ASCII.GetBytes(editxt);
                fFile.Write(editTxt, 0, editTxt.Length);
                Byte[] newLine =  new Byte[] { Convert.ToByte(10), Convert.ToByte(13)} ;//Append a new line
                fFile.Write(newLine, 0, newLine.Length);
            }
            catch(Exception e) 
            {
                sErrMsg = "Write Log File :" + e.Message + "\n" + e.Source.ToString() + "\n";
                b = false;
            }

            return b;
        }
        #endregion
    }
}
