/*
 * Loads a stevedore gang booking XML file into the BookingGang object exposed as applyBG and
 * resolves its SCN number through the database. StartRead checks that the file exists, loads it
 * without an XML resolver and calls ReadMainRoot. That method requires the root APPLY_GANG, maps
 * each child tag into applyBG, collecting every GANG element into a list, then calls
 * eGWSqlMethod.GetSCNNo to set intScnNo. Any failure returns false with the reason in ErrMsg.
 */
using System;
using System.Xml;
using ra.port.eGatewayLib;
using ra.port.DocClass;

namespace ra.port.eGatewayLib.Xml
{
    public class ReadBookingGang
    {
        #region Declaration
        public string xmlFile = "";
        public string fileName = "";
        public BookingGang applyBG = new BookingGang();
        private eGWSqlMethod ewSql = new eGWSqlMethod();
        private ReadXmlUtil readXml = new ReadXmlUtil();
        /// <summary>
        /// StartRead sets this to null when it finishes, so an instance reads one file; calling
        /// StartRead or ReadMainRoot again throws, and the catch turns that into an ErrMsg.
        /// </summary>
        private XmlDocument doc = new XmlDocument();
        public string ErrMsg = "";
        #endregion

        public ReadBookingGang(string FullFileName, string FileName)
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
                // Clearing the resolver keeps Load from fetching DTDs or external entities
                // referenced by the file.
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
                XmlNodeList rootNodeList = this.doc.ChildNodes;
                // An empty document yields false without touching ErrMsg.
                if (rootNodeList.Count == 0)
                    return bRet;

                // The root element is checked by name; an XML declaration or comment before it is
                // passed over.
                if (this.doc.DocumentElement.Name.Trim() != "APPLY_GANG")
                {
                    ErrMsg = "Invalid Apply gang Xml Root Name";
                    return bRet;
                }

                XmlNodeList nodeList = this.doc.DocumentElement.ChildNodes;
                // Text or comment nodes and unknown tags reach default and are ignored; a repeated
                // single-value tag keeps the last value read.
                for (int i = 0; i < nodeList.Count; i++)
                {
                    string tagName = nodeList.Item(i).Name.Trim();
                    XmlNode node = (XmlNode)nodeList.Item(i);

                    switch (tagName)
                    {
                        case "SENDER_INFO":
                            readXml.ReadSenderInfo(ref node, ref this.applyBG.sender);
                            break;
                        case "AUTHENTICATION":
                            readXml.ReadAuthentication(ref node, ref this.applyBG.auth);
                            break;
                        case "APPLICATION":
                            readXml.ReadApplication(ref node, ref this.applyBG.appHeader);
                            break;
                        case "SA":
                            applyBG.sa.code = node.InnerText.Trim();
                            break;
                        case "SCN":
                            applyBG.scnInfo.scnNo = node.InnerText.Trim();
                            break;
                        case "CHARGE_TO_ACC":
                            applyBG.payInfo.s_ChargeToAcct = node.InnerText.Trim();
                            break;
                        case "TALLY_CLERK":
                            applyBG.s_TallyClerk = node.InnerText.Trim();
                            break;
                        case "BOOK_DATE":
                            applyBG.s_BookDate = node.InnerText.Trim();
                            break;
                        case "APPLICANT":
                            readXml.ReadApplicant(ref node, ref this.applyBG.applicant);
                            break;
                        // Each GANG element is read into a fresh GangInfo and appended, so
                        // requiredGangLst keeps document order with one entry per GANG tag; a file
                        // without any leaves the list as it was.
                        case "GANG":
                            GangInfo gang = new GangInfo();
                            readXml.ReadGang(ref node, ref gang);
                            this.applyBG.requiredGangLst.Add(gang);
                            break;
                        default:
                            break;
                    }
                }

                applyBG.appHeader.eDoc = true;
                // GetSCNNo reports success through the ref bRet, replacing the false set at the
                // start. It looks up the SCN text read from the file, or the default value if no
                // SCN tag appeared; on failure its own message becomes ErrMsg while applyBG keeps
                // the fields already parsed.
                applyBG.scnInfo.intScnNo = ewSql.GetSCNNo(applyBG.scnInfo.scnNo, ref bRet);
                if (!bRet)
                {
                    ErrMsg = ewSql.errMsg;
                    return bRet;
                }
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
