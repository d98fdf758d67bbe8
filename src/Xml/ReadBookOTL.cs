/*
 * Loads an open-TL application XML file with external resolution switched off, then maps the
 * children of its APPLY_OTL root into app. The sender, authentication, application and applicant
 * blocks go through ReadXmlUtil, SCN and BERTH are copied as trimmed text, and each OTL element
 * adds one entry to app.OTlList. StartRead drops the XmlDocument when it finishes, so each
 * instance reads one file.
 */
using System;
using System.Xml;
using ra.port.DocClass;

namespace ra.port.eGatewayLib.Xml
{
	public class ReadBookOTL
	{
		public  string					xmlFile = "";			//Full FileName i.e. C:\asc.xml
		public  string					fileName = "";			//Pure FileName i.e. asc.xml
		public  ApplyOpenTL				app = new ApplyOpenTL();
		private ReadXmlUtil				readXml = new ReadXmlUtil();
		private XmlDocument				doc = new XmlDocument();
		public  string					ErrMsg = "";

		public ReadBookOTL(string FullFileName, string FileName)
		{
			xmlFile  = FullFileName;
			fileName = FileName; 
		}

		public bool StartRead()
		{
			bool	bRet = false;
			try
			{
				if (!Utility.CheckFileExist(xmlFile))
				{
					ErrMsg = "2000 - File not exist";
					return bRet;
				}
				// With no resolver, the external DTDs and entities named in the file are not
				// fetched.
				doc.XmlResolver = null;
				doc.Load(xmlFile);
				bRet = ReadMainRoot();
			}
			catch (Exception e)
			{
				ErrMsg = "2002 - " + e.Message;
				bRet = false;
			}
			finally
			{
				// doc is released here, so a second StartRead or a later ReadMainRoot on this
				// instance throws and returns false.
				doc = null;
			}
			return bRet;
		}

		//This will Read whole xml file
		public bool ReadMainRoot()
		{
			bool	bRet = false;
			try
			{
				XmlNodeList nodeList = doc.ChildNodes;
				if (nodeList.Count == 0) return bRet;
			
				if (doc.DocumentElement.Name.Trim() != "APPLY_OTL")
				{
					ErrMsg = "Invalid Apply Simultaneous Xml Root Name";
					return bRet;
				}

				XmlNodeList childList = doc.DocumentElement.ChildNodes;
				// Unknown element names are skipped, and a repeated single-value element
				// overwrites the earlier one.
				for (int i=0; i<childList.Count; i++)
				{
					string		NodeName = childList.Item(i).Name.Trim();
					XmlNode		childNode = childList.Item(i);

					switch (NodeName)
					{
						case ("SENDER_INFO"):
							readXml.ReadSenderInfo(ref childNode, ref app.sender);
							break;
						case ("AUTHENTICATION"):
							readXml.ReadAuthentication(ref childNode, ref app.auth);
							break;
						case ("APPLICATION"):
							readXml.ReadApplication(ref childNode, ref app.appHeader);
							break;
						case ("SCN"):
							app.scn_no = childNode.InnerText.Trim();
							break;
						case ("BERTH"):
							app.berth = childNode.InnerText.Trim();
							break;
						case ("APPLICANT"):
							readXml.ReadApplicant(ref childNode, ref app.applicant);
							break;
						case ("OTL"):
							OpenTL		otl = new OpenTL();
							// The OTL reader receives the apply status read so far. APPLICATION
							// must therefore come before the OTL elements in the file for them to
							// see it.
							readXml.ReadOTL(ref childNode, ref otl, app.appHeader.apply_status);

							app.OTlList.Add(otl);
							break;
					}
				}
				app.appHeader.eDoc = true;
				bRet = true;
			}
			catch (Exception e)
			{
				ErrMsg = "2003 - " + e.Message;
				bRet = false;
			}
			return bRet;
		}
	}
}
