/*
 * Loads a container inspection application from an XML file into an ApplyContInspection. StartRead
 * checks that the file exists, loads it with external resolution turned off, and calls
 * ReadMainRoot. ReadMainRoot requires the root element APPLY_CONT_INSPECT and sends each child
 * element, by name, either to ReadXmlUtil or straight into a field. Errors are stored in ErrMsg
 * with a 2000, 2002 or 2003 prefix. StartRead sets doc to null in its finally block, so an
 * instance can read only one file.
 */
using System;
using System.Xml;
using System.IO;
using ra.port.DocClass;

namespace ra.port.eGatewayLib.Xml
{
    public class ReadApplyCInspect
    {
        public string xmlFile = "";
        public string fileName = "";
        public ApplyContInspection applyCIns = new ApplyContInspection();
        private ReadXmlUtil readXml = new ReadXmlUtil();
        private XmlDocument doc = new XmlDocument();

        public string ErrMsg = "";

        public ReadApplyCInspect(string FullFileName, string FileName)
        {
            xmlFile = FullFileName;
            fileName = FileName;
        }
        public bool StartRead()
        {
            bool retVal = false;

            try
            {
                // A missing file returns false with code 2000 before any parsing is tried.
                if (!Utility.CheckFileExist(xmlFile))
                {
                    ErrMsg = "2000 - File not exist";
                    return retVal;
                }
                // With a null resolver, external DTDs and entities are not fetched while the file
                // loads.
                doc.XmlResolver = null;
                doc.Load(xmlFile);

                retVal = ReadMainRoot();
            }
            catch (Exception err)
            {
                ErrMsg = "2002 - " + err.Message;
                retVal = false;
            }
            finally
            {
                doc = null;
            }

            return retVal;
        }
        public bool ReadMainRoot()
        {
            bool retVal = false;

            try
            {
                XmlNodeList xmlParentNodes = doc.ChildNodes;
                // A document with no nodes returns false and leaves ErrMsg empty.
                if (xmlParentNodes.Count == 0) return retVal;
                // The root element is checked by name; an XML declaration or comment before it is
                // passed over.
                if (doc.DocumentElement.Name.Trim() != "APPLY_CONT_INSPECT")
                {
                    ErrMsg = "Invalid Apply Container Inspection Xml Root Name";
                    return retVal;
                }
                XmlNodeList xmlChildNodes = doc.DocumentElement.ChildNodes;

                for (int i = 0; i < xmlChildNodes.Count; i++)
                {
                    String xmlNodeName = xmlChildNodes.Item(i).Name.Trim().ToString();
                    XmlNode xmlSubNode = (XmlNode)xmlChildNodes.Item(i);
                    // Names are trimmed but compared case-sensitively. Elements not listed here
                    // are ignored.
                    switch (xmlNodeName)
                    {
                        case "SENDER_INFO":
                            readXml.ReadSenderInfo(ref xmlSubNode, ref applyCIns.senderInfo, ref applyCIns.appHeader);
                            break;
                        case "AUTHENTICATION":
                            readXml.ReadAuthentication(ref xmlSubNode, ref applyCIns.authInfo, ref applyCIns.appHeader);
                            break;
                        case "APPLICATION":
                            readXml.ReadApplication(ref xmlSubNode, ref applyCIns.appHeader);
                            break;
                        case "SA":
                            applyCIns.sa.code = xmlSubNode.InnerText.Trim();
                            break;
                        case "SCN":
                            applyCIns.scn.scnNo = xmlSubNode.InnerText.Trim();
                            break;
                        case "REQ_TYPE":
                            applyCIns.Req_Type = xmlSubNode.InnerText.Trim();
                            break;
                        case "APPLICANT":
                            readXml.ReadApplicant(ref xmlSubNode, ref applyCIns.applicant);
                            break;
                        case "CONTAINER":
                            // Each CONTAINER element adds a new ContainerInfo, so the list follows
                            // document order.
                            ContainerInfo contInfo = new ContainerInfo();
                            readXml.ReadContainer(ref xmlSubNode, ref contInfo);
                            applyCIns.contLst.Add(contInfo);
                            break;
                        case "REQUEST_FOR":
                            // REQUEST_FOR is parsed according to the Req_Type already read, so
                            // REQ_TYPE must come before it. For example, "FU" fills Fumigation.
                            // Any other value, or none, leaves REQUEST_FOR unread.
                            if( applyCIns.Req_Type =="CI")
                                readXml.ReadContInspect_CI(ref xmlSubNode, ref applyCIns.Open);
                            if (applyCIns.Req_Type == "PC")
                                readXml.ReadContInspect_PC(ref xmlSubNode, ref applyCIns.Pretrip);
                            if (applyCIns.Req_Type == "FU")
                                readXml.ReadContInspect_FU(ref xmlSubNode, ref applyCIns.Fumigation);
                            if (applyCIns.Req_Type == "TC")
                                readXml.ReadContInspect_TC(ref xmlSubNode, ref applyCIns.Transfer);
                            if (applyCIns.Req_Type == "WM")
                                readXml.ReadContInspect_WM(ref xmlSubNode, ref applyCIns.Weight);
                            break;
                    }
                }
                // The eDoc flag is set only after every child has been read without an exception.
                applyCIns.appHeader.eDoc = true;
                retVal = true;
            }
            catch (Exception err)
            {
                ErrMsg = "2003 - " + err.Message;
                retVal = false;
            }

            return retVal;
        }
    }
}
