/*
 * Loads an XML file with the GET_SKE_LOAD root into the public skeload field. StartRead checks the
 * file, loads it with no external resolution and calls ReadMainRoot. ReadMainRoot copies the
 * sender, authentication and application details, the SA and SCN codes, and each CONTAINER element
 * into skeload. It can run once per instance, and a false result leaves the reason in ErrMsg.
 */
using ra.port.DocClass;
using System.Xml;

namespace ra.port.eGatewayLib.Xml
{
    public class ReadSKELOAD
    {
        public string xmlFile = "";
        public string fileName = "";
        public SK skeload = new SK();

        private ReadXmlUtil readXml = new ReadXmlUtil();
        private XmlDocument doc = new XmlDocument();
        public string ErrMsg = "";

        public ReadSKELOAD(string FullFileName, string FileName)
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
                // Load runs with the resolver cleared above, so no external DTD or entity is
                // fetched.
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
                // Once doc is null, another StartRead fails and returns false with a 2002 message.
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
                // An unloaded document has no child nodes, so the method returns false without
                // setting ErrMsg.
                if (root_lst.Count == 0)
                    return bOk;
                // The root element is checked by name; an XML declaration or comment before it is
                // passed over.
                if (doc.DocumentElement.Name.Trim() != "GET_SKE_LOAD")
                {
                    ErrMsg = "Invalid Get SKE LOADING Xml Root Name";
                    return bOk;
                }

                XmlNodeList node_lst = doc.DocumentElement.ChildNodes;
                for (int i = 0; i < node_lst.Count; i++)
                {
                    string node_cmd = node_lst.Item(i).Name.Trim();
                    XmlNode node_data = node_lst.Item(i);
                    // Element names must match exactly after trimming; other children are skipped.
                    // There is no count element here, so the container list is simply every
                    // CONTAINER child in document order.
                    switch (node_cmd)
                    {
                        case "SENDER_INFO":
                            readXml.ReadSenderInfo(ref node_data, ref skeload.senderInfo, ref skeload.appHeader);
                            break;
                        case "AUTHENTICATION":
                            readXml.ReadAuthentication(ref node_data, ref skeload.authInfo, ref skeload.appHeader);
                            break;
                        case "APPLICATION":
                            readXml.ReadApplication(ref node_data, ref skeload.appHeader);
                            break;
                        case "SA":
                            skeload.SA.code = node_data.InnerText.Trim();
                            break;
                        case "SCN":
                            skeload.scnInfo.scnNo = node_data.InnerText.Trim();
                            break;
                        case "CONTAINER":
                            ContainerInfo cont = new ContainerInfo();
                            readXml.ReadContainer(ref node_data, ref cont);
                            skeload.Cont.Add(cont);
                            break;
                    }
                }
                // Marked only after the loop has finished; a thrown exception leaves eDoc
                // untouched and reports 2003.
                skeload.appHeader.eDoc = true;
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
