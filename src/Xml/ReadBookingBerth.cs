/*
 * Loads a berth booking XML file and copies its fields into the BookingBerth object exposed as
 * applyBB. StartRead checks that the file exists, loads it without an XML resolver and calls
 * ReadMainRoot. That method requires the root APPLY_BERTH and sends each child element, by tag
 * name, either to a ReadXmlUtil helper for nested sections or straight into an applyBB field.
 * Failures return false with a numbered message in ErrMsg.
 */
using System;
using System.Xml;
using ra.port.eGatewayLib;
using ra.port.DocClass;

namespace ra.port.eGatewayLib.Xml
{
    public class ReadBookingBerth
    {
        #region Declarations
        public string xmlFile = "";
        public string fileName = "";
        public BookingBerth applyBB = new BookingBerth();
        private ReadXmlUtil readXml = new ReadXmlUtil();
        /// <summary>
        /// Set to null when StartRead finishes, so each instance reads one file; a later StartRead
        /// or ReadMainRoot call throws, and that is caught into ErrMsg.
        /// </summary>
        private XmlDocument doc = new XmlDocument();
        public string ErrMsg = "";
        #endregion

        public ReadBookingBerth(string FullFileName, string FileName)
        {
            xmlFile = FullFileName;
            fileName = FileName;
        }

        #region Start Read
        public bool StartRead()
        {
            bool bRet = false;
            try
            {
                if (!Utility.CheckFileExist(this.xmlFile))
                {
                    ErrMsg = "2000 - File not exist";
                    return bRet;
                }
                // With no resolver, DTDs or external entities named in the file are not fetched
                // during Load.
                doc.XmlResolver = null;
                doc.Load(this.xmlFile);
                bRet = this.ReadMainRoot();
            }
            catch (Exception ex)
            {
                ErrMsg = "2002 - " + ex.Message;
                bRet = false;
            }
            finally
            {
                doc = null;
            }
            return bRet;
        }
        #endregion

        #region Read Main Root
        public bool ReadMainRoot()
        {
            bool bRet = false;
            try
            {
                // The root element is checked by name; an XML declaration or comment before it is
                // passed over.
                XmlNodeList rootNodeList = this.doc.ChildNodes;
                // Returns false with ErrMsg left as it was.
                if (rootNodeList.Count == 0)
                    return bRet;

                if (this.doc.DocumentElement.Name.Trim() != "APPLY_BERTH")
                {
                    ErrMsg = "Invalid Apply Berth Xml Root Name";
                    return bRet;
                }

                XmlNodeList nodeList = this.doc.DocumentElement.ChildNodes;
                // Text and comment children carry names such as #text and fall to default, as do
                // unknown tags; a repeated single-value tag overwrites the value read from an
                // earlier one.
                for (int i = 0; i < nodeList.Count; i++)
                {
                    string tagName = nodeList.Item(i).Name.Trim();
                    XmlNode node = (XmlNode)nodeList.Item(i);

                    switch (tagName)
                    {
                        case "SENDER_INFO":
                            readXml.ReadSenderInfo(ref node, ref this.applyBB.sender);
                            break;
                        case "AUTHENTICATION":
                            readXml.ReadAuthentication(ref node, ref this.applyBB.auth);
                            break;
                        case "APPLICATION":
                            readXml.ReadApplication(ref node, ref this.applyBB.appHeader);
                            break;
                        case "SA":
                            // InnerText joins the text of all descendants, so nested markup inside
                            // these tags is flattened into one trimmed string.
                            applyBB.sa.code = node.InnerText.Trim();
                            break;
                        case "SCN":
                            applyBB.scnInfo.scnNo = node.InnerText.Trim();
                            break;
                        case "REQ_BERTH":
                            applyBB.s_RequestedBerth = node.InnerText.Trim();
                            break;
                        case "SPECIAL_REQ":
                            applyBB.s_SpecialRequest = node.InnerText.Trim();
                            break;
                        case "APPLICANT":
                            readXml.ReadApplicant(ref node, ref this.applyBB.applicant);
                            break;
                        default:
                            break;
                    }
                }
                // Set for every file whose children were walked without an exception, even when
                // none of the expected tags appeared; fields for absent tags keep whatever applyBB
                // already held.
                applyBB.appHeader.eDoc = true;
                bRet = true;
            }
            catch (Exception ex)
            {
                ErrMsg = "2003 - " + ex.Message;
                bRet = false;
            }
            return bRet;
        }
        #endregion
    }
}
