/*
 * Loads a simultaneous-operation application from an XML file into applyBS. StartRead checks that
 * the file exists, loads it and hands off to ReadMainRoot. ReadMainRoot checks the root element
 * name and dispatches each child element by tag name, either to ReadXmlUtil or to a direct field
 * assignment. Errors become numbered messages in ErrMsg: 2000 for a missing file, 2002 for a load
 * failure and 2003 for a read failure.
 */
using System;
using System.Windows.Forms;
using System.Xml;

using ra.port.DocClass;

namespace ra.port.eGatewayLib.Xml
{
    /// <summary>
    /// Summary description for ReadBookSimultaneous.
    /// </summary>
    public class ReadBookSimultaneous
    {
		public string			xmlFile = "";
		public string			fileName = "";
		public BookSimultaneous		applyBS = new BookSimultaneous();

		private ReadXmlUtil	readXml = new ReadXmlUtil();

		private XmlDocument	doc = new XmlDocument();
		public string			ErrMsg = "";

		public ReadBookSimultaneous(string FullFileName, string FileName)
		{
			xmlFile = FullFileName;
			fileName = FileName;
		}

		public bool StartRead()
		{
            bool	 bflag = false; ;

			try
			{
			if (! Utility.CheckFileExist(xmlFile))
			{
			 ErrMsg = "2000 - File not exist";
			 return bflag;
			}
			// With no resolver, external resources such as a referenced DTD or entity are not
			// fetched during Load.
			doc.XmlResolver = null;
			doc.Load (xmlFile);

			bflag = ReadMainRoot();
			}
			catch(Exception ee)
			{
				ErrMsg = "2002 - " + ee.Message;
				bflag = false;
			}
			finally
			{
				// The document is dropped after every call, so each instance reads only once; a
				// second StartRead fails with a 2002 message.
				doc = null;
			}
                    
			return bflag;
		}
		
		public	bool ReadMainRoot()
		{
			
			XmlNode			nd;
			string			tag;
			bool 			bflag = false;
			
			try
			{

				// The root element is checked by name; an XML declaration or comment before it is
				// passed over.
				XmlNodeList		rootlist = doc.ChildNodes;
				if (rootlist.Count == 0) return bflag;
				
				if (doc.DocumentElement.Name.Trim() != "APPLY_SIMULTANEOUS")
				{
					ErrMsg = "Invalid Apply Simultaneous Xml Root Name";
					return bflag;
				}

				XmlNodeList		nodeLst = doc.DocumentElement.ChildNodes;
				for (int i = 0; i < nodeLst.Count; i++)
				{
					tag = nodeLst.Item(i).Name.Trim();
					// Create matching node
					nd = nodeLst.Item(i);

                    // Unknown tags are ignored. Single-valued tags overwrite any earlier value,
                    // while each SIMULTANEOUS element adds one item to requiredSTLst.
                    switch (tag)
                    {
                        case "SENDER_INFO":
                            readXml.ReadSenderInfo(ref nd, ref applyBS.sender);
                            break;
                        case "AUTHENTICATION":
                            readXml.ReadAuthentication(ref nd, ref applyBS.auth);
                            break;
                        case "APPLICATION":
					    	readXml.ReadApplication(ref nd, ref applyBS.appHeader);
							break;
						case "SCN":
							applyBS.s_Scn_no	= nd.InnerText.Trim();
							break;
						case "BERTH":
							applyBS.s_Berth = nd.InnerText.Trim();
							break;
  						case "APPLICANT":
							readXml.ReadApplicant(ref nd, ref applyBS.applicant);
							break;
						case "SIMULTANEOUS":
							SimultaneousInfo	si = new SimultaneousInfo();
                            // apply_status is whatever has been read so far, so APPLICATION must
                            // come before SIMULTANEOUS in the file for it to be set.
                            readXml.ReadSimultaneous(ref nd, ref si, applyBS.appHeader.apply_status);
							applyBS.requiredSTLst.Add(si);
							break;
                    }	//end of switch
                }	//end of for

			applyBS.appHeader.eDoc = true;

            bflag = true;
			}
			catch(Exception e)
			{
				ErrMsg = "2003 - " + e.Message;
				bflag = false;
			}

			return bflag;
        }
    }
}
