/*
 * Loads an XML file and copies its contents into an ApplyOtherService object. StartRead checks the
 * file, loads it into the XmlDocument field and hands off to ReadMainRoot. ReadMainRoot walks the
 * root's direct children and routes each known element to a ReadXmlUtil reader or straight into
 * applyOSer. Failures return false and set ErrMsg to a message with a numeric prefix: 2000 for a
 * missing file, 2002 for load errors, 2003 for parse errors.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Schema;
using ra.port.DocClass;

namespace ra.port.eGatewayLib.Xml
{
    public class ReadBookOtherService
    {
        public string xmlFile = "";
        public string fileName = "";
        public ApplyOtherService applyOSer = new ApplyOtherService();

        private ReadXmlUtil readXml = new ReadXmlUtil();
        private XmlDocument doc = new XmlDocument();
        public string ErrMsg = "";

        public ReadBookOtherService(string FullFileName, string FileName)
        {
            xmlFile = FullFileName;
            fileName = FileName;
        }
        public bool StartRead()
        {
            bool blnVal = false;
            try
            {
                if (Utility.CheckFileExist(xmlFile) == false)
                {
                    ErrMsg = "2000 - File not exist";
                    return blnVal;
                }
                // With no resolver, external DTDs and entities referenced by the file are not
                // fetched during Load.
                doc.XmlResolver = null;
                doc.Load(xmlFile);
                blnVal = ReadMainRoot();
            }
            catch (Exception ex)
            {
                ErrMsg = "2002 - " + ex.Message;
                blnVal = false;
            }
            finally
            {
                // The document is released whatever the outcome, so a second StartRead on the same
                // instance fails with a 2002 message.
                doc = null;
            }
            return blnVal;
        }
        public bool ReadMainRoot()
        {
            bool blnVal = false;
            try
            {
                XmlNodeList nodeLst = doc.ChildNodes;
                // Returns false here without setting ErrMsg.
                if (nodeLst.Count == 0) return blnVal;
                // The root element is checked by name; an XML declaration or comment before it is
                // passed over.
                if (doc.DocumentElement.Name.Trim() != "BOOK_OTHERSER")
                {
                    ErrMsg = "Invalid Book Other Service Xml Root Name";
                    return blnVal;
                }
                XmlNodeList subNodeLst = doc.DocumentElement.ChildNodes;
                // Children are matched by trimmed name, and any other element, text or comment
                // node is ignored. Repeated SCN_NO elements leave the last value, while each BERTH
                // and SERVICE element adds one list entry.
                for (int i = 0; i < subNodeLst.Count; i++)
                {
                    string nodeName = subNodeLst.Item(i).Name.Trim();
                    XmlNode subNode = subNodeLst.Item(i);
                    switch (nodeName)
                    {
                        case "SENDER_INFO":
                            readXml.ReadSenderInfo(ref subNode, ref this.applyOSer.sender);
                            break;
                        case "AUTHENTICATION":
                            this.readXml.ReadAuthentication(ref subNode, ref this.applyOSer.auth);
                            break;
                        case "APPLICATION":
                            this.readXml.ReadApplication(ref subNode, ref this.applyOSer.appHeader);
                            break;
                        case "SCN_NO":
                            this.applyOSer.scnInfo.scnNo = subNode.InnerText.Trim();
                            break;
                        case "BERTH":
                            PortOprtInfo thisPort = new PortOprtInfo();
                            thisPort.berthNo = subNode.InnerText.Trim();
                            this.applyOSer.scnInfo.portOprtLst.Add(thisPort);
                            break;
                        case "APPLICANT":
                            this.readXml.ReadApplicant(ref subNode, ref this.applyOSer.applicant);
                            break;

                        case "SERVICE":
                            OtherSer newOSer = new OtherSer();
                            // The status passed is whatever appHeader holds at this point, so it
                            // comes from the file only when APPLICATION appears before this
                            // SERVICE element.
                            this.readXml.ReadOtherSer(ref subNode, ref newOSer, this.applyOSer.appHeader.apply_status);
                            this.applyOSer.ServiceLst.Add(newOSer);
                            break;
                    }
                }
                // eDoc is set only after every child has been read without an exception.
                this.applyOSer.appHeader.eDoc = true;
                blnVal = true;
            }
            catch (Exception ex)
            {
                ErrMsg = "2003 - " + ex.Message;
                blnVal = false;
            }
            return blnVal;
        }
    }
}
