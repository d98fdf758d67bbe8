/*
 * Loads an Apply SCN XML file and fills the public applySCN object from it, one element at a time.
 * StartRead checks that the file exists, loads it and hands off to ReadMainRoot. ReadMainRoot
 * checks the root name, then passes each child element to a ReadXmlUtil helper or copies its text
 * straight into applySCN. Results reach the caller through the return value, ErrMsg and applySCN.
 * The codes are 2000 for a missing file, 2002 for a load failure and 2003 for a failure while
 * reading elements.
 */
using System;
using System.IO;
using System.Xml;
using ra.port.DocClass;

namespace ra.port.eGatewayLib.Xml
{
	public class ReadApplySCN
	{
		public string xmlFile = "";
        public string fileName = "";
		public ApplySCN applySCN = new ApplySCN();

		ReadXmlUtil readXml = new ReadXmlUtil();
        /// <summary>
        /// Cleared in StartRead's finally block, so ReadMainRoot only works while StartRead is
        /// running and each instance reads one file.
        /// </summary>
        XmlDocument doc = new XmlDocument();
		public string ErrMsg = "";

        public ReadApplySCN(string FullFileName, string FileName)
        {
            xmlFile = FullFileName;
            fileName = FileName;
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
                // A null resolver keeps the load from fetching DTDs or external entities that the
                // file refers to.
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
		/// The root element is checked by name; an XML declaration or comment before it is
		/// passed over. Unknown child elements are skipped without error.
		/// </summary>
		public bool ReadMainRoot()
		{
			bool retVal = false;
			try
			{
                XmlNodeList rootList = doc.ChildNodes;
                if (rootList.Count == 0) return retVal;
                // Unlike the other errors, the message for a wrong root name has no numeric
                // prefix.
                if (doc.DocumentElement.Name.Trim() != "APPLY_SCN") 
                {
                    this.ErrMsg = "Invalid Apply SCN Xml Root Name";
                    return retVal;
                }
                XmlNodeList mainList = doc.DocumentElement.ChildNodes;

                for (int j = 0; j < mainList.Count; j++) 
                {
                    // The switch matches case-sensitively, so an element named "sender_info"
                    // matches no case and is ignored.
                    string sType = mainList.Item(j).Name.Trim();
                    XmlNode oNode = mainList.Item(j);

                    switch (sType) 
                    {
                        // The sender and authentication readers also receive appHeader, so each
                        // can write into the shared header as well as into its own section.
                        case "SENDER_INFO":
                            readXml.ReadSenderInfo(ref oNode, 
                                ref applySCN.sender, ref applySCN.appHeader);
                            break;
                        case "AUTHENTICATION":
                            readXml.ReadAuthentication(ref oNode,
                                ref applySCN.auth, ref applySCN.appHeader);
                            break;
                        case "APPLICATION":
                            readXml.ReadApplication(ref oNode, ref applySCN.appHeader);
                            break;
                        case "SCN":
                            applySCN.scnInfo.scnNo = oNode.InnerText.Trim();
                            break;
                        case "INT_SCN":
                            applySCN.scnInfo.intScnNo = oNode.InnerText.Trim();
                            break;
                        case "DG_ON_BOARD":
                            applySCN.scnInfo.dgOnBoard = Utility.ConvertObjToBool(oNode.InnerText.Trim());
                            break;
                        case "TRADER_INFO":
                            // A fresh Partner is read for each TRADER_INFO, and its sType decides
                            // which applySCN slot it fills. For example, sType "O" becomes
                            // applySCN.owner, while an sType not listed below is read and then
                            // dropped. A later partner of the same type replaces an earlier one.
                            Partner pt = new Partner();
                            readXml.ReadPartner(ref oNode, ref pt);

                            switch (pt.sType)
                            {
                                case "SA": applySCN.sa = pt;
                                    break;
                                case "PSA": applySCN.psa = pt;
                                    break;
                                case "O": applySCN.owner = pt;
                                    break;
                                case "C": applySCN.charterer = pt;
                                    break;
                                // "SA1" fills the sa2 field.
                                case "SA1": applySCN.sa2 = pt;
                                    break;
                            }
                            break;
                        case "ENTRY_POINT":
                            readXml.ReadEntryPoint(ref oNode, ref applySCN.scnInfo);
                            break;
                        case "SCN_VESSEL":
                            readXml.ReadScnVsl(ref oNode, ref applySCN.scnInfo);
                            break;
                        case "CARGO":
                            readXml.ReadCargo(ref oNode, ref applySCN.scnInfo);
                            break;
                        case "ARRIVAL":
                            // Each ARRIVAL adds a new entry, so several arrivals build up in
                            // portOprtLst in document order, unlike the single-value fields, where
                            // the last element wins.
                            PortOprtInfo pInfo = new PortOprtInfo();
                            readXml.ReadArrival(ref oNode, ref pInfo);
                            applySCN.scnInfo.portOprtLst.Add(pInfo);
                            break;
                        // Conventional and containerised elements share one reader that writes
                        // into scnInfo.
                        case "CONVENTIONAL":
                            readXml.ReadConvOrCont(ref oNode, ref applySCN.scnInfo);
                            break;
                        case "CONTAINERISED":
                            readXml.ReadConvOrCont(ref oNode, ref applySCN.scnInfo);
                            break;
                        case "DISCHARGE":
                            readXml.ReadDischarge(ref oNode, ref applySCN.scnInfo);
                            break;
                        case "LOADING":
                            readXml.ReadLoading(ref oNode, ref applySCN.scnInfo);
                            break;
                        case "APPLICANT":
                            readXml.ReadApplicant(ref oNode, ref applySCN.applicant);
                            break;

                    }
                }

                // Reached only after every child has been read. If a helper throws, the catch
                // returns false and applySCN keeps whatever was filled before the failure.
                applySCN.appHeader.eDoc = true;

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
