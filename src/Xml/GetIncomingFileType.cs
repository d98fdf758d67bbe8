/*
 * Reads an incoming XML file only far enough to learn the name of its root element, which it
 * leaves in sRoot for the caller to branch on. The constructor's path is used by StartRead, which
 * loads the file and calls ReadMainRoot. Failures leave a coded message in ErrMsg.
 */
using System;
using System.IO;
using System.Xml;
using System.Windows.Forms;

namespace ra.port.eGatewayLib.Xml
{
	public class GetIncomingFileType
	{
		public string xmlFile = "";
        /// <summary>
        /// Set to null when StartRead ends, so each instance reads one file; a second StartRead
        /// fails into its catch with a 2002 message.
        /// </summary>
        XmlDocument doc = new XmlDocument();
		public string sRoot = "";
		public string ErrMsg = "";

		public GetIncomingFileType(string FullFileName) 
		{
			xmlFile = FullFileName;

		}

		public bool StartRead() 
		{
			bool retVal = false;

            try
            {
                if (!Utility.CheckFileExist(xmlFile)) 
                {
                    ErrMsg = "2000 - File not exist";
                    return retVal;
                }
                // With no resolver, DTDs or external entities named in the file are not fetched
                // during the load.
                doc.XmlResolver = null;
                doc.Load(xmlFile);
                retVal = ReadMainRoot();
            }
            catch (Exception ex)
            {
                ErrMsg = "2002 - " + ex.Message;
                retVal = false;
            }
            finally
            {
                doc = null;
            }
			
			return retVal;

		}
		/// <summary>
		/// Takes the document element's name, so a leading XML declaration is not reported.
		/// An empty document returns false with no message.
		/// </summary>
		public bool ReadMainRoot()
		{
			bool retVal = false;
			
			try
			{
                XmlNodeList rootList = doc.ChildNodes;
                if (rootList.Count == 0) return retVal;
                sRoot = doc.DocumentElement.Name.Trim();
                retVal = true;

			}
			catch(Exception ex)
			{
                ErrMsg = "2003 - " + ex.Message;
                retVal = false;
			}

			return retVal;
		}
	}
}
