/*
 * Loads an EXCEPTION XML file and fills an ExceptionErr from its sender, authentication and error
 * sections. StartRead checks that the file exists, loads it, then hands the document to
 * ReadMainRoot. ReadMainRoot walks the root's direct children and passes each recognised one to a
 * ReadXmlUtil reader. Failures return false with a coded ErrMsg.
 */
using System;
using System.IO;
using System.Xml;

using ra.port.DocClass;

namespace ra.port.eGatewayLib.Xml
{
    public class ReadErr
    {
        public string xmlFile = "";
        public string fileName = "";

        //Class
        public ExceptionErr err = new ExceptionErr();

        ReadXmlUtil readXml = new ReadXmlUtil();
        XmlDocument doc = new XmlDocument();

        public string ErrMsg = "";

        public ReadErr(string FullFileName, string FileName)
        {
            xmlFile = FullFileName;
            fileName = FileName;
        }

        public bool StartRead()
        {
            bool rtn = false;

            //start loading file
            try
            {
                if (!(Utility.CheckFileExist(xmlFile)))
                {
                    ErrMsg = "2000 - File not exist";
                    return rtn;
                }

                // With no resolver, DTDs or external entities named in the file are not fetched
                // during Load.
                doc.XmlResolver = null;
                doc.Load(xmlFile);
                rtn = ReadMainRoot();
            }
            catch (Exception e1)
            {
                ErrMsg = "2002 - " + e1.Message;
                rtn = false;
            }
            finally
            {
                // The document is dropped even on success, so each instance reads one file. A
                // second StartRead or ReadMainRoot call hits the null document and is reported as
                // a caught error.
                doc = null;
            }

            return rtn;
        }

        public bool ReadMainRoot()
        {
            bool rtn = false;

            try
            {
                XmlNodeList mainChildNodes = doc.ChildNodes;
                // An empty document returns false without setting ErrMsg.
                if (mainChildNodes.Count == 0) return rtn;

                // The root element is checked by name; an XML declaration or comment before it is
                // passed over.
                if (doc.DocumentElement.Name.Trim() != "EXCEPTION")
                {
                    ErrMsg = "Invalid Apply Vessel Xml Root Name";
                    return rtn;
                }

                XmlNodeList childNodesAV = doc.DocumentElement.ChildNodes;
                for (int i = 0; i < childNodesAV.Count; i++)
                {
                    String NodeName = childNodesAV.Item(i).Name.Trim();
                    XmlNode elements = childNodesAV.Item(i);
                    // Matching is on the trimmed element name and is case-sensitive. Any other
                    // child, including comments, is skipped without failing the read.
                    switch (NodeName)
                    {
                        case "SENDER_INFO":
                            readXml.ReadSenderInfo(ref elements, ref err.sender);
                            break;
                        case "AUTHENTICATION":
                            readXml.ReadAuthentication(ref elements, ref err.auth);
                            break;
                        case "ERROR":
                            readXml.ReadError(ref elements, ref err);
                            break;
                        default:
                            break;
                    }
                }

                rtn = true;
            }
            catch (Exception e1)
            {
                ErrMsg = "2003 - " + e1.Message;
                rtn = false;
            }

            return rtn;
        }
    }
}
