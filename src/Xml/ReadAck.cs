/*
 * Loads an acknowledgment XML file and copies its SENDER_INFO and AUTHENTICATION elements into ack
 * through ReadXmlUtil. StartRead checks that the file exists and loads it with the resolver
 * cleared. It then calls ReadMainRoot, which requires the root element to be ACK. Failures come
 * back as false with a coded message in ErrMsg.
 */
using System;
using System.IO;
using System.Xml;
using ra.port.DocClass;


namespace ra.port.eGatewayLib.Xml
{
	/// <summary>
	/// Summary description for ReadAck.
	/// </summary>
	public class ReadAck
	{
        public string xmlFile = "";
        public string fileName = "";
        public Acknowlegment ack = new Acknowlegment();
        ReadXmlUtil readXml = new ReadXmlUtil();
        private XmlDocument doc = new XmlDocument();

        public string ErrMsg = "";
		//--------------------		
        public ReadAck(string FullFileName, string FileName)
        {
            this.xmlFile = FullFileName;
            this.fileName = FileName;
        }

        //----------------------------------------
        // Process Name: StartRead
        // Process Type: Method
        // Purpose :  
        // Return Type: bool
        // Parameters: - none -
        //----------------------------------------
        public bool StartRead()
        {
            bool b = false;

            try
            {
                // Check File Exists
                if (!Utility.CheckFileExist(this.xmlFile))
                {
                    this.ErrMsg = "2000 - File not exist";
                    return b;
                }
                // Start Read XML	
                doc.XmlResolver = null;
                doc.Load(this.xmlFile);

                // Start Read From Main Root Node
                b = ReadMainRoot();
            }
            catch (Exception exp)
            {
                // Codes: 2000 for a missing file, 2002 for a failure here such as a load error,
                // and 2003 for errors inside ReadMainRoot, which catches its own exceptions.
                this.ErrMsg = "2002 - " + exp.Message;
                b = false;
            }
            finally
            {
                // The document is released after every attempt, so each instance reads one file; a
                // second StartRead or a direct ReadMainRoot call afterwards fails on the null
                // document and reports through its catch.
                doc = null;
            }

            return b;
        }

        //----------------------------------------
        // Process Name: ReadMainRoot
        // Process Type: Method
        // Purpose :  
        // Return Type: bool
        // Parameters: - none -
        //----------------------------------------
        public bool ReadMainRoot()
        {
            bool b = false;
            try
            {
                XmlNodeList nList = doc.ChildNodes;
                if (nList.Count == 0)
                    return b;

                if (doc.DocumentElement.Name.Trim() != "ACK")
                {
                    ErrMsg = "Invalid Apply Vessel Xml Root Name";
                    return b;
                }

                // Only SENDER_INFO and AUTHENTICATION children are read; any other element is
                // ignored, and a repeated one is read again into the same target.
                XmlNodeList nodelist = doc.DocumentElement.ChildNodes;

                for (int i = 0; i < nodelist.Count; i++)
                {
                    string nodeName = nodelist.Item(i).Name.Trim();
                    XmlNode nodeObj = nodelist.Item(i);

                    switch (nodeName)
                    {
                        case "SENDER_INFO":
                            readXml.ReadSenderInfo(ref nodeObj, ref ack.sender);
                            break;
                        case "AUTHENTICATION":
                            readXml.ReadAuthentication(ref nodeObj, ref ack.auth);
                            break;
                    }
                }

                b = true;
            }
            catch (Exception e)
            {
                this.ErrMsg = "2003 - " + e.Message;
                b = false;
            }

            return b;
        }


    }
}
