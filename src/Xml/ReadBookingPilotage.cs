/*
 * Loads a pilotage booking XML file with external resolution switched off and fills applyBP from
 * the children of its APPLY_PILOT root. The sender, authentication, application and applicant
 * blocks go through ReadXmlUtil. Single values such as the SA code, SCN, charge account, service
 * and movement type, required time, count and remark are copied as trimmed text. StartRead loads,
 * parses and then drops the XmlDocument, so each instance reads one file.
 */
using System;
using System.Xml;
using ra.port.DocClass;

namespace ra.port.eGatewayLib.Xml
{
	public class ReadBookingPilotage
	{
		public  string					xmlFile = "";			//Full FileName i.e. C:\asc.xml
		public  string					fileName = "";			//Pure FileName i.e. asc.xml
		public  BookingPilot			applyBP = new BookingPilot();
		private ReadXmlUtil				readXml = new ReadXmlUtil();
		private XmlDocument				doc = new XmlDocument();
		public  string					ErrMsg = "";

		public ReadBookingPilotage(string FullFileName, string FileName)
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
				// The external DTDs and entities named in the file are not fetched.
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
				// After this, ReadMainRoot has no document to read and fails through its catch
				// block.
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
				// An empty document returns false without setting ErrMsg.
				if (nodeList.Count == 0) return bRet;
			
				if (doc.DocumentElement.Name.Trim() != "APPLY_PILOT")
				{
					ErrMsg = "Invalid Apply Pilotage Xml Root Name";
					return bRet;
				}

				XmlNodeList childList = doc.DocumentElement.ChildNodes;
				// Names are matched after trimming, unknown elements are ignored, and a later
				// duplicate overwrites the earlier value.
				for (int i=0; i<childList.Count; i++)
				{
					string		NodeName = childList.Item(i).Name.Trim();
					XmlNode		childNode = childList.Item(i);

					switch (NodeName)
					{
						case ("SENDER_INFO"):
							readXml.ReadSenderInfo(ref childNode, ref applyBP.sender);
							break;
						case ("AUTHENTICATION"):
							readXml.ReadAuthentication(ref childNode, ref applyBP.auth);
							break;
						case ("APPLICATION"):
							readXml.ReadApplication(ref childNode, ref applyBP.appHeader);
							break;
						case ("SA"):
							applyBP.sa.code = childNode.InnerText.Trim();
							break;
						case ("SCN"):
							applyBP.scnInfo.scnNo = childNode.InnerText.Trim();
							break;
						case ("CHARGE_TO_ACC"):
							applyBP.payInfo.s_ChargeToAcct = childNode.InnerText.Trim();
							break;

						case ("SVRTYPE"):
							applyBP.sServiceType = childNode.InnerText.Trim();
							break;
						case ("MOVEMENTTYPE"):
							applyBP.sMovementType = childNode.InnerText.Trim();
							break;
						case ("REQUIRED_ON"):
							applyBP.sRequiredOn = childNode.InnerText.Trim();
							break;
						case ("REQUIRED_NO"):
							// The only numeric field; Utility.Conv2Int converts the trimmed text
							// into iRequiredNo.
							applyBP.iRequiredNo = Utility.Conv2Int(childNode.InnerText.Trim());
							break;
						case ("REMARK"):
							applyBP.sRemark = childNode.InnerText.Trim();
							break;
						case ("APPLICANT"):
							readXml.ReadApplicant(ref childNode, ref applyBP.applicant);
							break;
					}
				}
				// eDoc is set only after every child element has been read without an exception.
				applyBP.appHeader.eDoc = true;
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
