/*
 * Loads an XML file with the GET_CI_INDI root into the public CIResHdr object. The caller builds
 * the reader with the full path and the bare file name, then calls StartRead once. StartRead
 * checks that the file exists, loads it with external resolution turned off, and hands over to
 * ReadMainRoot, which walks the root's direct children by element name and fills CIResHDR. A false
 * result leaves the reason in ErrMsg: 2000 for a missing file, 2002 for a load failure, 2003 for a
 * parse failure, or a root-name message with no code.
 */
using System;
using System.Xml;

using ra.port.DocClass;

namespace ra.port.eGatewayLib.Xml
{
    public class ReadCInspIndi
    {
        public string xmlFile = "";
        public string fileName = "";
        public CIResHdr CIResHDR = new CIResHdr();

        private ReadXmlUtil readXml = new ReadXmlUtil();
        private XmlDocument doc = new XmlDocument();
        public string ErrMsg = "";

        public ReadCInspIndi(string FullFileName, string FileName)
        {
            xmlFile = FullFileName;
            fileName = FileName;
        }

        public bool StartRead()
        {
            bool bOK = false;
            try
            {
                //step 1
                if (!Utility.CheckFileExist(xmlFile))
                {
                    ErrMsg = "2000 - File not exist";
                    return bOK;
                }

                //step2
                doc.XmlResolver = null;
                // The resolver was cleared just above, so Load fetches no external DTD or entity.
                doc.Load(xmlFile);
                bOK = ReadMainRoot();
            }
            catch (System.Exception ex)
            {
                ErrMsg = "2002 - " + ex.Message;
                bOK = false;
            }
            finally
            {
                // The document is dropped after one read, so a second StartRead on the same object
                // fails on the null doc and returns false with a 2002 message.
                doc = null;
            }
            return bOK;
        }

        public bool ReadMainRoot()
        {
            bool bOk = false;
            try
            {
                XmlNodeList root_lst = doc.ChildNodes;
                // When ReadMainRoot runs before any load, the document has no nodes, so it returns
                // false and leaves ErrMsg as it was.
                if (root_lst.Count == 0)
                    return bOk;
                // The root element is checked by name; an XML declaration or comment before it is
                // passed over.
                if (doc.DocumentElement.Name.Trim() != "GET_CI_INDI")
                {
                    ErrMsg = "Invalid Get CInspect Individual Xml Root Name";
                    return bOk;
                }

                XmlNodeList node_lst = doc.DocumentElement.ChildNodes;
                for (int i = 0; i < node_lst.Count; i++)
                {
                    string node_cmd = node_lst.Item(i).Name.Trim();
                    XmlNode node_data = node_lst.Item(i);
                    // Names are matched exactly after trimming, and any other child, including
                    // text and comment nodes, is ignored. A repeated single-value element
                    // overwrites the earlier one, while each CONTAINER element adds one entry.
                    switch (node_cmd)
                    {
                        case "SENDER_INFO":
                            readXml.ReadSenderInfo(ref node_data, ref CIResHDR.senderInfo, ref CIResHDR.appHeader);
                            break;
                        case "AUTHENTICATION":
                            readXml.ReadAuthentication(ref node_data, ref CIResHDR.authInfo, ref CIResHDR.appHeader);
                            break;
                        case "APPLICATION":
                            readXml.ReadApplication(ref node_data, ref CIResHDR.appHeader);
                            break;
                        case "SA":
                            CIResHDR.SA.code = node_data.InnerText.Trim();
                            break;
                        case "SCN":
                            CIResHDR.scnInfo.scnNo = node_data.InnerText.Trim();
                            break;
                        case "REQ_TYPE":
                            CIResHDR.Req_Type = node_data.InnerText.Trim();
                            break;
                        case "NO_OF_CONTAINER":
                            // The declared count is stored as given and is not checked against the
                            // number of CONTAINER elements read.
                            CIResHDR.No_of_container = Utility.ConvertStrToInt32(node_data.InnerText.Trim());
                            break;
                        case "CONTAINER":
                            ContainerInfo cont = new ContainerInfo();
                            readXml.ReadContainer(ref node_data, ref cont);
                            CIResHDR.contLst.Add(cont);
                            break;
                    }
                }

                // The flag is set only after every child was read without an exception.
                CIResHDR.appHeader.eDoc = true;
                bOk = true;
            }
            catch (System.Exception ex)
            {
                ErrMsg = "2003 - " + ex.Message;
                bOk = false;
            }
            return bOk;
        }
    }
}
