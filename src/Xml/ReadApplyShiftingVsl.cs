/*
 * Loads an apply-shifting-vessel XML file and copies what it holds into the public applySV object.
 * StartRead checks that the file exists, loads it with external resolution turned off, and then
 * calls ReadMainRoot. ReadMainRoot checks the root name and sends each direct child, by element
 * name, either to a ReadXmlUtil helper or to a plain text assignment. Any failure returns false
 * and leaves a coded message in ErrMsg. StartRead drops the document in its finally block, so each
 * instance reads one file once.
 */
using System;
using System.Xml;
using ra.port.DocClass;

namespace ra.port.eGatewayLib.Xml
{
    public class ReadApplyShiftingVsl
    {
        public string xmlFile = "";
        public string fileName = "";
        /// <summary>
        /// ReadMainRoot fills this in place; any section missing from the file keeps the value it
        /// had when the object was created.
        /// </summary>
        public ApplyShiftingVsl applySV = new ApplyShiftingVsl();

        ReadXmlUtil readXml = new ReadXmlUtil();
        XmlDocument doc = new XmlDocument();

        /// <summary>
        /// The prefix tells where a failure happened: 2000 means the file was missing, 2002 that
        /// loading failed, and 2003 that walking the loaded tree failed. The root-name check sets a
        /// message with no prefix.
        /// </summary>
        public string ErrMsg = "";

        public ReadApplyShiftingVsl(string FullFileName, string FileName)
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
                // With no resolver, external DTDs and entities named in the file are not fetched
                // during loading.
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
                    // This runs on every path, including the early return, so any later call to
                    // StartRead or ReadMainRoot on this instance fails.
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
                // An empty node list returns false without setting ErrMsg.
                if (nodeList.Count == 0) return ret;
                // The root element is checked by name; an XML declaration or comment before it is
                // passed over.
                if (doc.DocumentElement.Name.Trim() != "APPLY_SHIFTING_VSL")
                {
                    this.ErrMsg = "Invalid Apply Shifting Vessel Xml Root Name";
                    return ret;
                }
                XmlNodeList subList = doc.DocumentElement.ChildNodes;
                for (int i = 0; i < subList.Count; i++)
                {
                    string nodeName = subList.Item(i).Name.Trim();
                    XmlNode xmlnode = subList.Item(i);
                    // Only direct children of the root are matched, and unlisted names fall
                    // through and are ignored. If SA or SCN appears more than once, the last one
                    // overwrites the earlier text.
                    switch (nodeName)
                    {
                        case "SENDER_INFO":
                            readXml.ReadSenderInfo(ref xmlnode, ref this.applySV.sender);
                            break;
                        case "AUTHENTICATION":
                            readXml.ReadAuthentication(ref xmlnode, ref this.applySV.auth);
                            break;
                        case "APPLICATION":
                            readXml.ReadApplication(ref xmlnode, ref applySV.appHeader);
                            break;
                        case "SA":
                            this.applySV.sa.code = xmlnode.InnerText.Trim();
                            break;
                        case "SCN":
                            this.applySV.scnInfo.scnNo = xmlnode.InnerText.Trim();
                            break;
                        case "SHIFTING_INFO":
                            readXml.ReadShiftVsl(ref xmlnode, ref this.applySV.shiftVessel);
                            break;
                        case "APPLICANT":
                            readXml.ReadApplicant(ref xmlnode, ref this.applySV.applicant);
                            break;

                    }
                }
                // This is set after the loop whether or not an APPLICATION element appeared.
                applySV.appHeader.eDoc = true;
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
