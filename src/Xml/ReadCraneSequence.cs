/*
 * Loads a crane sequence XML file with the GET_CRANE_SEQ root into the public CraneSequence
 * object. StartRead, called once after construction, checks that the file exists, loads it without
 * external resolution and passes to ReadMainRoot, which fills GetCraneSeq from the root's direct
 * children by element name. On false, ErrMsg holds the reason: 2000 for a missing file, 2002 for a
 * load failure, 2003 for a parse error, or a root-name message with no code.
 */
using ra.port.DocClass;
using System.Xml;

namespace ra.port.eGatewayLib.Xml
{
    public class ReadCraneSequence
    {
        public string xmlFile = "";
        public string fileName = "";
        public CraneSequence GetCraneSeq = new CraneSequence();

        private ReadXmlUtil readXml = new ReadXmlUtil();
        private XmlDocument doc = new XmlDocument();
        public string ErrMsg = "";

        public ReadCraneSequence(string FullFileName, string FileName)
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
                // No external DTD or entity is fetched during this load, because the resolver was
                // cleared.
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
                // Nulling the document makes each instance single-use: another StartRead throws
                // inside the try and is reported as 2002.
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
                // Without a loaded document this returns false and leaves ErrMsg as it was.
                if (root_lst.Count == 0)
                    return bOk;
                // The root element is checked by name; an XML declaration or comment before it is
                // passed over.
                if (doc.DocumentElement.Name.Trim() != "GET_CRANE_SEQ")
                {
                    ErrMsg = "Invalid Get Crane Seq Xml Root Name";
                    return bOk;
                }

                XmlNodeList node_lst = doc.DocumentElement.ChildNodes;
                for (int i = 0; i < node_lst.Count; i++)
                {
                    string node_cmd = node_lst.Item(i).Name.Trim();
                    XmlNode node_data = node_lst.Item(i);
                    // Unlisted children, including whitespace text and comments, fall through the
                    // switch unread. Each CRANE element appends one CraneInfo, while a repeated SA
                    // or SCN keeps the last value.
                    switch (node_cmd)
                    {
                        case "SENDER_INFO":
                            readXml.ReadSenderInfo(ref node_data, ref GetCraneSeq.senderInfo, ref GetCraneSeq.appHeader);
                            break;
                        case "AUTHENTICATION":
                            readXml.ReadAuthentication(ref node_data, ref GetCraneSeq.authInfo, ref GetCraneSeq.appHeader);
                            break;
                        case "APPLICATION":
                            readXml.ReadApplication(ref node_data, ref GetCraneSeq.appHeader);
                            break;
                        case "SA":
                            GetCraneSeq.SA.code = node_data.InnerText.Trim();
                            break;
                        case "SCN":
                            GetCraneSeq.scnInfo.scnNo = node_data.InnerText.Trim();
                            break;
                        case "NO_OF_CRANE":
                            // NO_OF_CRANE is kept as declared; the code does not compare it with
                            // the number of CRANE elements.
                            GetCraneSeq.No_of_crane = Utility.ConvertStrToInt32(node_data.InnerText.Trim());
                            break;
                        case "CRANE":
                            CraneInfo crane = new CraneInfo();
                            readXml.ReadCrane(ref node_data, ref crane);
                            GetCraneSeq.Crane.Add(crane);
                            break;
                    }
                }
                // This line is reached only when the whole loop ran without throwing, so eDoc is
                // never set on a failed read.
                GetCraneSeq.appHeader.eDoc = true;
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
