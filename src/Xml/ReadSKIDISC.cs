/*
 * Parses a GET_SKI_DISC XML file into an SK object. StartRead checks that the file exists and
 * loads it, then ReadMainRoot checks the root element name and copies each recognised child
 * element into skids. Failures put text in ErrMsg: prefixed 2000 for a missing file, 2002 for a
 * load error, and 2003 for an error while reading the nodes.
 */
using System;
using System.Xml;
using System.Windows.Forms;

using ra.port.eGatewayLib;


namespace ra.port.eGatewayLib.Xml {
    public class ReadSKIDISC {
        public string xmlFile = "";
        public string fileName = "";
        public ra.port.DocClass.SK skids = new ra.port.DocClass.SK();

        private ReadXmlUtil readXml = new ReadXmlUtil();
        private XmlDocument doc = new XmlDocument();
        public string ErrMsg = "";
       
        public ReadSKIDISC(string FullFileName, string FileName) {
            xmlFile = FullFileName;
            fileName = FileName;
        }

        public bool StartRead() {
            bool flag = false;
            try {
                if (!Utility.CheckFileExist(xmlFile)) {
                    this.ErrMsg = "2000 - File not exist";
                    return flag;
                }
                // With XmlResolver set to null, Load does not fetch external DTDs or entities.
                this.doc.XmlResolver = null;
                this.doc.Load(xmlFile);
                return this.ReadMainRoot();
            }
            catch (Exception ex) {
                this.ErrMsg = "2002 - " + ex.Message;
                flag = false;
            }
            finally {
                // doc is cleared in finally, so an instance reads only once. A second StartRead
                // hits a null reference and reports a 2002 error, and a later ReadMainRoot reports
                // a 2003 error.
                doc = null;
            }
            return flag;
        }
        public bool ReadMainRoot() {
            bool flag = false;
            try {
                XmlNodeList nodes = this.doc.ChildNodes;
                // A document that was never loaded has no child nodes, so false is returned
                // without setting ErrMsg.
                if (nodes.Count == 0)
                    return flag;

                // The root element is checked by name; an XML declaration or comment before it is
                // passed over.
                if (this.doc.DocumentElement.Name.Trim() != "GET_SKI_DISC") {
                    this.ErrMsg = "Invalid Get SKI DISCHARGE Xml Root Name";
                    return flag;
                }

                XmlNodeList nodes1 = this.doc.DocumentElement.ChildNodes;
                // Unknown element names are ignored. Each CONTAINER adds a new entry to
                // skids.Cont, while repeated single-value elements such as SCN keep the last one
                // read.
                for (int i = 0; i < nodes1.Count ; i++) {
                    string nodeName = nodes1.Item(i).Name.Trim();
                    XmlNode node1 = nodes1.Item(i);
                    switch (nodeName) {
                        case "SENDER_INFO":
                            readXml.ReadSenderInfo(ref node1, ref skids.senderInfo, ref skids.appHeader);
                            break;
                        case "AUTHENTICATION":
                            readXml.ReadAuthentication(ref node1, ref skids.authInfo, ref skids.appHeader);
                            break;
                        case "APPLICATION":
                            readXml.ReadApplication(ref node1, ref skids.appHeader);
                            break;
                        case "SA":
                            skids.SA.code = node1.InnerText.Trim();
                            break;
                        case "SCN":
                            skids.scnInfo.scnNo = node1.InnerText.Trim();
                            break;
                        case "CONTAINER":
                            ra.port.DocClass.ContainerInfo cont = new ra.port.DocClass.ContainerInfo();
                            readXml.ReadContainer(ref node1, ref cont);
                            skids.Cont.Add(cont);
                            break;
                    }
                }
                // eDoc is set to true only after every child element has been read without an
                // exception.
                skids.appHeader.eDoc = true;
                flag = true;
            }
            catch (Exception ex) {
                this.ErrMsg = "2003 - " + ex.Message;
                flag = false;
            }
            return flag;
        }
        
    }
}
