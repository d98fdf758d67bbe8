/*
 * Reads a FileStatus XML file into the public status object. StartRead checks that the file
 * exists, loads it without external resolution, and hands over to ReadMainRoot. ReadMainRoot
 * confirms the root name and copies the trimmed text of each known direct child into the matching
 * field. Errors return false with a coded ErrMsg. The document is dropped after the first
 * StartRead, so one instance serves one read.
 */
using System;
using System.Xml;
using ra.port.DocClass;

namespace ra.port.eGatewayLib.Xml
{
    public class ReadGatewayStatus
    {
        public string xmlFile = "";
        public string fileName = "";
        public bool lVessel = true;
        public GatewayStatus status = new GatewayStatus();

        XmlDocument doc = new XmlDocument();

        /// <summary>
        /// Uses the same prefixes as ReadApplyShiftingVsl: 2000 for a missing file, 2002 for a load
        /// failure, and 2003 for a failure while walking the tree.
        /// </summary>
        public string ErrMsg = "";

        public ReadGatewayStatus(string FullFileName , string FileName)
        {
            this.xmlFile = FullFileName;
            this.fileName = FileName;
        }

        public bool StartRead()
        {
            bool ret = false;
            try
            {
                if (!Utility.CheckFileExist(xmlFile)) 
                {
                    this.ErrMsg = "2000 - File not exist";
                    return ret;
                }
                // Leaving the resolver null stops external DTDs and entities from being fetched
                // while the file loads.
                doc.XmlResolver = null;
                doc.Load(this.xmlFile);
                ret = ReadMainRoot();
            }
            catch (Exception ex)
            {
                this.ErrMsg = "2002 - " + ex.Message;
                ret = false;
            }
            finally
            {
                // The document is cleared even after the early return, so a later ReadMainRoot
                // call throws on the null document and reports a 2003 message.
                doc = null;
            }
            return ret;
        }

        public bool ReadMainRoot() 
        {
            bool ret = false;
            try
            {
                XmlNodeList nodeList = doc.ChildNodes;
                // An empty node list returns false and leaves ErrMsg unchanged.
                if (nodeList.Count == 0) return ret;
                // The root element is checked by name; an XML declaration or comment before it is
                // passed over.
                if (doc.DocumentElement.Name.Trim() != "FileStatus")
                {
                    this.ErrMsg = "Invalid FileStatus Xml Root Name";
                    return ret;
                }
                XmlNodeList subList = doc.DocumentElement.ChildNodes;
                for (int i = 0; i < subList.Count; i++)
                {
                    string nodeName = subList.Item(i).Name.Trim();
                    XmlNode xmlnode = subList.Item(i);
                    // Names are matched case-sensitively, so an element named SendTo would not
                    // match sendTo and would be skipped without any message.
                    switch (nodeName)
                    {
                        case "sendTo":
                            this.status.sendTo = xmlnode.InnerText.Trim();
                            break ;
                        case "fileName":
                            this.status.fileName = xmlnode.InnerText.Trim();
                            break;
                        case "sendOn":
                            this.status.sendOn = xmlnode.InnerText.Trim();
                            break;
                        case "success":
                            // Only the exact trimmed text "1" counts as success; "true", "yes" or
                            // an empty element all give false.
                            this.status.success = (xmlnode.InnerText.Trim() == "1") ? true : false;
                            break;
                        case "sendError":
                            this.status.sendError = xmlnode.InnerText.Trim();
                            break;
                    }
                }

                // This returns true even if none of the expected elements appeared, in which case
                // the fields keep their initial values.
                ret = true;
            }
            catch (Exception ex)
            {
                ErrMsg = "2003 - " + ex.Message;
                ret = false;
            }
            return ret;
        }
    }
}
