/*
 * Parses a stuffing or unstuffing XML file into a Stuff object. doc_type must be set before
 * StartRead because it chooses which root name is accepted. StartRead checks that the file exists
 * and loads it, then ReadMainRoot copies the sender, authentication, application, SA, SCN,
 * consignee, date and destination elements and builds one StuffInfo per STUFF or UNSTUFF element.
 * Failures put text in ErrMsg: prefixed 2000 for a missing file, 2002 for a load error, and 2003
 * for an error while reading the nodes.
 */
using System;
using System.Xml;

using ra.port.eGatewayLib;

namespace ra.port.eGatewayLib.Xml {
    public class ReadStuff {
        public string xmlFile = "";
        public string fileName = "";
        public ra.port.DocClass.Stuff GetStuff = new ra.port.DocClass.Stuff();

        private ReadXmlUtil readXml = new ReadXmlUtil();
        private XmlDocument doc = new XmlDocument();

        /// <summary>
        /// ST expects the root GET_STUFFING and UST expects GET_UNSTUFF. Any other value leaves the
        /// root name empty, so only a root named exactly GET_ passes the check.
        /// </summary>
        public string doc_type = "";
        public string ErrMsg = "";

        public ReadStuff(string FullFileName, string FileName) {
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
                // reports a 2002 error, and a later ReadMainRoot reports a 2003 error.
                doc = null;
            }
            return flag;
        }
        public bool ReadMainRoot() {
            bool flag = false;
            string s_rootName = "";
            try {
                XmlNodeList nodes = this.doc.ChildNodes;
                // A document that was never loaded has no child nodes, so false is returned
                // without setting ErrMsg.
                if (nodes.Count == 0)
                    return flag;

                if (doc_type == "ST")
                    s_rootName = "STUFFING";
                else if (doc_type == "UST")
                    s_rootName = "UNSTUFF";
                // The root element is checked by name; an XML declaration or comment before it is
                // passed over.
                if (this.doc.DocumentElement.Name.Trim() != "GET_" + s_rootName) {
                    this.ErrMsg = "Invalid Get "+ s_rootName + " Xml Root Name";
                    return flag;
                }

                XmlNodeList nodes1 = this.doc.DocumentElement.ChildNodes;
                for (int i = 0; i < nodes1.Count; i++) {
                    string nodeName = nodes1.Item(i).Name.Trim();
                    XmlNode node1 = nodes1.Item(i);
                    // STUFF and UNSTUFF elements are read the same way into the one CStuff list
                    // whatever doc_type is set, so a STUFF element inside an unstuff file is still
                    // accepted. Unknown names are ignored, and a repeated single-value element
                    // keeps the last value read.
                    switch (nodeName) {
                        case "SENDER_INFO":
                            readXml.ReadSenderInfo(ref node1, ref GetStuff.senderInfo, ref GetStuff.appHeader);
                            break;
                        case "AUTHENTICATION":
                            readXml.ReadAuthentication(ref node1, ref GetStuff.authInfo, ref GetStuff.appHeader);
                            break;
                        case "APPLICATION":
                            readXml.ReadApplication(ref node1, ref GetStuff.appHeader);
                            break;
                        case "SA":
                            GetStuff.SA.code = node1.InnerText.Trim();
                            break;
                        case "SCN":
                            GetStuff.scnInfo.scnNo = node1.InnerText.Trim();
                            break;
                        case "CONSIGNEE":
                            GetStuff.Consignee = node1.InnerText.Trim();
                            break;
                        case "STUFF_DATE":
                            GetStuff.Stuff_Date = node1.InnerText.Trim();
                            break;
                        case "UNSTUFF_DATE":
                            GetStuff.Unstuff_Date = node1.InnerText.Trim();
                            break;
                        case "DESTINATION":
                            GetStuff.Dest = node1.InnerText.Trim();
                            break;
                        case "STUFF":
                            ra.port.DocClass.StuffInfo stuff = new ra.port.DocClass.StuffInfo();
                            readXml.ReadStuff(ref node1, ref stuff);
                            GetStuff.CStuff.Add(stuff);
                            break;
                        case "UNSTUFF": 
	                        ra.port.DocClass.StuffInfo ustuff = new ra.port.DocClass.StuffInfo(); 
	                        this.readXml.ReadStuff(ref node1, ref ustuff); 
	                        this.GetStuff.CStuff.Add(ustuff); 
	                        break; 
                    }
                }
                // eDoc is set to true only after every child element has been read without an
                // exception.
                GetStuff.appHeader.eDoc = true;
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
