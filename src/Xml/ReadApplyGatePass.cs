/*
 * Loads a gate-pass application XML file into applyGP, sending each child of the APPLY_GATEPASS
 * root to a ReadXmlUtil helper or copying its trimmed text into a plain field. StartRead must be
 * the entry point: it checks the file exists, loads the document and then calls ReadMainRoot,
 * which needs the loaded document. After a successful pass the application header is flagged as
 * electronic. Any failure returns false with a coded message in ErrMsg: 2000 for a missing file,
 * 2002 for a load failure, 2003 for a parse failure.
 */
using System;
using System.IO;
using System.Xml;
using System.Windows.Forms;

using ra.port.DocClass;

namespace ra.port.eGatewayLib.Xml
{
	public class ReadApplyGatePass
	{
        public string xmlFile = "";
        public string fileName = "";
        public ApplyGatepass applyGP = new ApplyGatepass();
        private ReadXmlUtil readXml = new ReadXmlUtil();
        private XmlDocument doc = new XmlDocument();

        public string ErrMsg = "";
        //--------------------		
        public ReadApplyGatePass(string FullFileName, string FileName)
        {
            this.xmlFile = FullFileName;
            this.fileName = FileName;
        }

        //----------------------------------------
        // Process Name: StartRead
        // Process Type: Method
        // Purpose :  
        // Return Type: bool
        // Parameters: - none -
        //----------------------------------------
        public bool StartRead()
        {
            bool b = false;

            try
            {
                // Check File Exists
                if (!Utility.CheckFileExist(this.xmlFile))
                {
                    this.ErrMsg = "2000 - File not exist";
                    return b;
                }
                // Start Read XML	
                doc.XmlResolver = null;
                // Setting XmlResolver to null on the line above keeps Load from fetching external
                // DTDs or entities named in the file.
                doc.Load(this.xmlFile);

                // Start Read From Main Root Node
                b = ReadMainRoot();
            }
            catch (Exception exp)
            {
                this.ErrMsg = "2002 - " + exp.Message;
                b = false;
            }
            finally
            {
                // Released after every attempt, so each instance reads one file; a later StartRead
                // or ReadMainRoot call fails on the null document and reports through its catch.
                doc = null;
            }

            return b;
        }

        //----------------------------------------
        // Process Name: ReadmainRoot
        // Process Type: Method
        // Purpose :  
        // Return Type: bool
        // Parameters: - none -
        //----------------------------------------
        public bool ReadMainRoot()
        {
            bool b = false;
            try
            {
                XmlNodeList nList = doc.ChildNodes;
                if (nList.Count == 0)
                    return b;

                // The root name is trimmed and compared case-sensitively, so "apply_gatepass" is
                // rejected with ErrMsg set, while an empty child list above returns false with
                // ErrMsg left as it was.
                if (doc.DocumentElement.Name.Trim() != "APPLY_GATEPASS")
                {
                    ErrMsg = "Invalid Apply GatePass Xml Root Name";
                    return b;
                }

                XmlNodeList MainRootList = doc.DocumentElement.ChildNodes;

                for (int i = 0; i < MainRootList.Count; i++)
                {
                    string nodeName = MainRootList.Item(i).Name.Trim();
                    XmlNode nodeObj = MainRootList.Item(i);

                    // Children are dispatched by name in document order; unknown names are
                    // skipped, and a repeated plain-text element such as EIRNO overwrites the
                    // earlier value.
                    switch (nodeName)
                    {
                        case "SENDER_INFO":
                            // SENDER_INFO and AUTHENTICATION also pass appHeader, so ReadXmlUtil
                            // can set header fields from them as well as from APPLICATION.
                            readXml.ReadSenderInfo(ref nodeObj, ref applyGP.senderInfo, ref applyGP.appHeader);
                            break;
                        case "AUTHENTICATION":
                            readXml.ReadAuthentication(ref nodeObj, ref applyGP.authInfo, ref applyGP.appHeader);
                            break;
                        case "APPLICATION":
                            readXml.ReadApplication(ref nodeObj, ref applyGP.appHeader);
                            break;
                        case "SMK_INFO":
                            readXml.ReadSMKInfo(ref nodeObj, ref applyGP.smkInfo);
                            break;
                        case "SCN":
                            applyGP.scnInfo.scnNo = nodeObj.InnerText.Trim();
                            break;
                        case "EIRNO":
                            applyGP.s_eirNo = nodeObj.InnerText.Trim();
                            break;
                        case "GP_TYPE":
                            applyGP.gp_type = nodeObj.InnerText.Trim();
                            break;
                        case "YARD_LOC":
                            applyGP.Yard_loc = nodeObj.InnerText.Trim();
                            break;
                        case "EXPIRY_ON":
                            applyGP.expiry_on = nodeObj.InnerText.Trim();
                            break;
                        case "INOUT_INFO":
                            // INOUT_INFO receives the whole applyGP object rather than a single
                            // member.
                            readXml.ReadInOutInfo(ref nodeObj, ref applyGP);
                            break;
                        case "APPLICANT":
                            readXml.ReadApplicant(ref nodeObj, ref applyGP.applicant);
                            break;
                        case "CONTAINER":
                            readXml.ReadContainer(ref nodeObj, ref applyGP.contInfo);
                            break;
                        case "HAULIER_INFO":
                            readXml.ReadHaulier(ref nodeObj, ref applyGP.haulierInfo);
                            break;
                    }
                }

                // Set eDoc
                applyGP.appHeader.eDoc = true;

                b = true;
            }
            catch (Exception e)
            {
                this.ErrMsg = "2003 - " + e.Message;
                b = false;
            }

            return b;
        }
	}
}
