/*
 * Loads an XML machinery booking message from disk into a BookingMachinery object, provided its
 * root element is APPLY_MACHINERY. StartRead checks that the file exists, loads it without an
 * external resolver, and hands off to ReadMainRoot. ReadMainRoot routes each direct child of the
 * root by name, either to ReadXmlUtil helpers or to text fields. The caller reads the outcome from
 * applyBM and, on a false return, from ErrMsg. Because StartRead nulls the document in its finally
 * block, each instance parses one file at most.
 */
using System;
using System.Xml;

namespace ra.port.eGatewayLib.Xml
{
    public class ReadBookingMachinery 
    {
        // Hand Over From Outside
        public string xmlFile = "";
        public string fileName = "";

        /// <summary>
        /// Output object. Text elements overwrite earlier values, and each MACHINE element adds one
        /// entry to MachineryLst.
        /// </summary>
        public ra.port.DocClass.BookingMachinery applyBM = new ra.port.DocClass.BookingMachinery();

        ReadXmlUtil readXml = new ReadXmlUtil();
        /// <summary>
        /// Loaded by StartRead and walked by ReadMainRoot. It is null after StartRead returns,
        /// whatever the outcome.
        /// </summary>
        XmlDocument doc = new XmlDocument();

        /// <summary>
        /// Error codes: "2000" for a missing file, "2002" for a load failure, and "2003" for a
        /// failure while reading nodes. A root-name mismatch has a text message only, and an empty
        /// node list leaves ErrMsg unchanged.
        /// </summary>
        public string ErrMsg = "";

        public ReadBookingMachinery(string FullFileName, string FileName)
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

                // Clearing the resolver keeps Load from resolving external references found in the
                // file.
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
                // This runs on every path, including the early return, so a second StartRead call
                // fails on the null document and reports 2002.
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

                // Root name must match exactly after trimming; case differences are rejected.
                if (doc.DocumentElement.Name.Trim() != "APPLY_MACHINERY")
                {
                    ErrMsg = "Invalid Apply Machinery Xml Root Name";
                    return b;
                }

                XmlNodeList childList = doc.DocumentElement.ChildNodes;
                // Iterates only the root's immediate children; unlisted element names fall through
                // the switch and are ignored.
                for (int i = 0; i < childList.Count; i++)
                {
                    string nodeName = childList.Item(i).Name.Trim();
                    XmlNode nodeVal = childList.Item(i);

                    switch (nodeName)
                    {
                        case "SENDER_INFO":
                            {
                                // Unlike the container-status reader, these helper overloads
                                // receive only the sender and auth targets and not appHeader.
                                readXml.ReadSenderInfo(ref nodeVal, ref applyBM.sender);
                                break;
                            }
                        case "AUTHENTICATION":
                            {
                                readXml.ReadAuthentication(ref nodeVal, ref applyBM.auth);
                                break;
                            }
                        case "APPLICATION":
                            {
                                readXml.ReadApplication(ref nodeVal, ref applyBM.appHeader);
                                break;
                            }
                        case "SA":
                            {
                                applyBM.sa.code = nodeVal.InnerText.Trim();
                                break;
                            }
                        case "SCN":
                            {
                                applyBM.scnInfo.scnNo = nodeVal.InnerText.Trim();
                                break;
                            }
                        case "CHARGE_TO_ACC":
                            {
                                applyBM.payInfo.s_ChargeToAcct = nodeVal.InnerText.Trim();
                                break;
                            }
                        case "BOOK_DATE":
                            {
                                applyBM.s_bookDate = nodeVal.InnerText.Trim();
                                break;
                            }
                        case "APPLICANT":
                            {
                                readXml.ReadApplicant(ref nodeVal, ref applyBM.applicant);
                                break;
                            }
                        case "MACHINE":
                            {
                                // A new MachineInfo per element, so two MACHINE elements produce
                                // two independent list entries in document order.
                                ra.port.DocClass.MachineInfo mInfo = new ra.port.DocClass.MachineInfo();

                                readXml.ReadMachinery(ref nodeVal, ref mInfo);
                                applyBM.MachineryLst.Add(mInfo);
                                break;
                            }
                    }
                }

                // eDoc is set only after every child has been processed without an exception.
                applyBM.appHeader.eDoc = true;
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
