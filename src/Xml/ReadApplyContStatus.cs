/*
 * Loads an XML message from disk and fills an ApplyChangeContStatus object from the children of
 * its APPLY_CHANGE_CONT_STATUS root. StartRead checks that the file exists, loads it with external
 * resolution turned off, and then calls ReadMainRoot. ReadMainRoot walks the root's direct
 * children and routes each one by element name, either to a ReadXmlUtil helper or to a plain text
 * assignment. Results leave through the public applyCS field and failures through ErrMsg.
 * StartRead sets the shared document to null when it finishes, so an instance can be read only
 * once; a later ReadMainRoot call fails inside its catch with a 2003 message.
 */
using System;
using System.Xml;

namespace ra.port.eGatewayLib.Xml
{
    public class ReadApplyContStatus 
    {
        // Hand Over From Outside
        public string xmlFile = "";
        public string fileName = "";

        /// <summary>
        /// Receives everything parsed. Scalar elements overwrite their field, so if an element
        /// repeats, the last copy wins; each CONTAINER element appends a new entry to contLst.
        /// </summary>
        public ra.port.DocClass.ApplyChangeContStatus applyCS = new ra.port.DocClass.ApplyChangeContStatus();

        ReadXmlUtil readXml = new ReadXmlUtil();
        /// <summary>
        /// Shared between StartRead, which loads it, and ReadMainRoot, which reads it.
        /// </summary>
        XmlDocument doc = new XmlDocument();

        /// <summary>
        /// Holds the last failure: "2000" for a missing file, "2002" for an exception during load,
        /// and "2003" for an exception while parsing. A wrong root name sets a message with no
        /// number, and a document with no nodes returns false without setting anything.
        /// </summary>
        public string ErrMsg = "";

        public ReadApplyContStatus(string FullFileName, string FileName)
        {
            this.xmlFile = FullFileName;
            this.fileName = FileName;
        }

        /// <summary>
        /// Start to Read XML Message by Message
        /// </summary>
        /// <returns>'true' for sucessful</returns>
        public bool StartRead()
        {
            bool b = false;
            try
            {
                if (!Utility.CheckFileExist(xmlFile))
                {
                    ErrMsg = "2000 - File not exist";
                    return b;
                }

                // With no resolver, Load does not fetch external DTDs or entities that the file
                // refers to.
                doc.XmlResolver = null;
                doc.Load(xmlFile);
                b = ReadMainRoot();
            }
            catch (Exception ex)
            {
                ErrMsg = "2002 - " + ex.Message;
                b = false;
            }
            finally
            {
                // The finally block also runs on the early return for a missing file, so every
                // path releases the document.
                doc = null;
            }
            return b;
        }
        /// <summary>
        /// Read Body of XML Message Root
        /// </summary>
        /// <returns>'true' for sucessful</returns>
        public bool ReadMainRoot()
        {
            bool b = false;
            try
            {
                XmlNodeList nodeList = doc.ChildNodes;
                if (nodeList.Count == 0) return b;

                // The comparison is exact and case-sensitive once surrounding whitespace is
                // trimmed.
                if (doc.DocumentElement.Name.Trim() != "APPLY_CHANGE_CONT_STATUS")
                {
                    ErrMsg = "Invalid Apply Container Status Xml Root Name";
                    return b;
                }

                XmlNodeList childList = doc.DocumentElement.ChildNodes;
                // Only direct children of the root are visited. Names not listed in the switch,
                // including comments and whitespace nodes, are skipped without error.
                for (int i = 0; i < childList.Count; i++)
                {
                    string nodeName = childList.Item(i).Name.Trim();
                    XmlNode nodeVal = childList.Item(i);

                    switch (nodeName)
                    {
                        case "SENDER_INFO":
                            {
                                // appHeader is passed by ref along with sender, so the helper can
                                // write header values as well as sender values.
                                readXml.ReadSenderInfo(ref nodeVal, ref applyCS.sender, ref applyCS.appHeader);
                                break;
                            }
                        case "AUTHENTICATION":
                            {
                                readXml.ReadAuthentication(ref nodeVal, ref applyCS.auth, ref applyCS.appHeader);
                                break;
                            }
                        case "APPLICATION":
                            {
                                readXml.ReadApplication(ref nodeVal, ref applyCS.appHeader);
                                break;
                            }
                        case "CHANGE_STATUS":
                            {
                                applyCS.s_Change_status = nodeVal.InnerText.Trim();
                                break;
                            }
                        case "CHARGE_ACC":
                            {
                                applyCS.payInfo.s_ChargeToAcct = nodeVal.InnerText.Trim();
                                break;
                            }
                        case "REQUIRED_ON":
                            {
                                applyCS.required_on = nodeVal.InnerText.Trim();
                                break;
                            }
                        case "SCN_NO":
                            {
                                applyCS.scnInfo.scnNo = nodeVal.InnerText.Trim();
                                break;
                            }
                        case "APPLICANT":
                            {
                                readXml.ReadApplicant(ref nodeVal, ref applyCS.applicant);
                                break;
                            }
                        case "CONTAINER":
                            {
                                // A fresh ContainerInfo for each element keeps list entries from
                                // sharing one instance; three CONTAINER elements give three
                                // entries in document order.
                                ra.port.DocClass.ContainerInfo ctr = new ra.port.DocClass.ContainerInfo();
                                readXml.ReadContainer(ref nodeVal, ref ctr);
                                applyCS.contLst.Add(ctr);

                                break;
                            }
                    }
                }

                // This is reached only when the whole loop finishes without an exception;
                // otherwise eDoc stays unset and the method returns false.
                applyCS.appHeader.eDoc = true;
                b = true;
            }
            catch (Exception ex)
            {
                ErrMsg = "2003 - " + ex.Message;
                b = false;
            }

            return b;
        }
    }
}
