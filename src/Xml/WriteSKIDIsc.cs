/*
 * Builds a STATUS XML document for an SKI disc record, keyed by ownRefNo, and saves it in the
 * outbox folder. Start runs GetSKIVar, GenerateNodes and SaveXmlDoc in that order and returns
 * false at the first step that fails, with the reason in errMsg. GetSKIVar fills sender and
 * authentication fields from the first matching ski_disc_hdr row. It then loads the full record
 * into app through ProcessSKIDS. GenerateNodes writes sender, authentication, status and
 * instruction sections under one root, and SaveXmlDoc writes the file and records its name in
 * fileName.
 */
using System;
using System.Xml;
using System.Data;

namespace ra.port.eGatewayLib.Xml
{
    public class WriteSKIDIsc
    {
        WriteXmlUtil xmlUtil = new WriteXmlUtil();
        /// <summary>
        /// Filled by GetSKIVar; the approval part stays empty for this document type.
        /// </summary>
        ra.port.DocClass.Status status = new ra.port.DocClass.Status();
        XmlDocument doc = new XmlDocument();
        /// <summary>
        /// Replaced by the record that ProcessSKIDS loads; its contents become the instruction
        /// section.
        /// </summary>
        ra.port.DocClass.SK app = new ra.port.DocClass.SK();

        public string ownRefNo = "";
        public string fileName = "";
        public string senderMailbox = "";
        /// <summary>
        /// Placed directly in front of the file name, so it needs a trailing path separator.
        /// </summary>
        public string outboxDir = "";
        /// <summary>
        /// Error Message
        /// </summary>
        public string errMsg = "";

        public WriteSKIDIsc() { }

        /// <summary>
        /// Main Method to write SKI DISC Xml 
        /// </summary>
        /// <returns>'true' for sucessful</returns>
        public bool Start()
        {
            bool b = false;
            try
            {
                // The node builder and file name both rely on values set here, so this step must
                // run first.
                if (!GetSKIVar()) return b;
                if (!GenerateNodes()) return b;
                if (!SaveXmlDoc()) return b;

                b = true;
            }
            catch (Exception ex)
            {
                errMsg = "2002 - " + ex.Message;
            }
            return b;
        }
        /// <summary>
        /// Generate all Node For Sending
        /// </summary>
        /// <returns>'true' for sucessful</returns>
        private bool GenerateNodes()
        {
            bool b = false;
            try
            {
                // The four sections go under this root in a fixed order, and the root is attached
                // to doc only if every helper returns true.
                XmlElement mainRoot = doc.CreateElement("STATUS");

                if (!xmlUtil.SetSenderInfo(ref doc, ref mainRoot, ref status.sender, ref errMsg)) return b;
                if (!xmlUtil.SetAuthentication(ref doc, ref mainRoot, ref status.auth, ref errMsg)) return b;
                if (!xmlUtil.SetStatus(ref doc, ref mainRoot, ref status.appStatus, ref errMsg)) return b;
                if (!xmlUtil.SetInstructionSKIDSInfo(ref doc, ref mainRoot, ref app, ref errMsg)) return b;

                doc.AppendChild(mainRoot);

                b = true;
            }
            catch (Exception ex)
            {
                errMsg = ex.TargetSite.Name + "\n" + ex.Source + "\n" + ex.Message;
            }

            return b;
        }
        /// <summary>
        /// Get Variable From Database to Generate XML
        /// </summary>
        /// <returns>'true' for sucessful</returns>
        private bool GetSKIVar()
        {
            bool b = false;
            DataSet ds = new DataSet();
            eGatewayAdapter egtAdp = new eGatewayAdapter();
            try
            {
                egtAdp.SetGeneralAd();

                // Single quotes in ownRefNo are doubled, and null is treated as empty, before the
                // value goes into the query text.
                string strSql = "Select * from ski_disc_hdr where own_refno = '" + (ownRefNo ?? "").Replace("'", "''") + "'";
                if (!PortSqlMethod.sqlEGateway.OpenTable("ski_disc_hdr", strSql, ref ds, ref egtAdp.adGeneral))
                {
                    errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
                    return b;
                }


                if (ds.Tables["ski_disc_hdr"].Rows.Count > 0)
                {
                    status.sender.fromID = senderMailbox;
                    status.sender.toID = ds.Tables["ski_disc_hdr"].Rows[0]["from_id"].ToString();
                    // The document type is "SKI", and sendDate is left empty.
                    status.sender.docID = "SKI";
                    status.sender.sendDate = "";
                    status.sender.snrf = ds.Tables["ski_disc_hdr"].Rows[0]["snrf"].ToString();

                    status.auth.refNo = ds.Tables["ski_disc_hdr"].Rows[0]["refNo"].ToString();
                    // The apply date comes from prepared_on here, where the other status writers
                    // use apply_on.
                    status.auth.applyDate = ds.Tables["ski_disc_hdr"].Rows[0]["prepared_on"].ToString();
                    status.auth.rocNo = ds.Tables["ski_disc_hdr"].Rows[0]["roc_no"].ToString();
                    status.auth.userId = ds.Tables["ski_disc_hdr"].Rows[0]["user_id"].ToString();

                    // Status and remark are written as empty strings, since the header row
                    // supplies no approval values.
                    status.appStatus.status = "";
                    status.appStatus.remark = "";
                }
                else
                {
                    errMsg = "Cannot find OwnRefNo:<" + ownRefNo + "> in ApplySKITb to generate SKI DISC.";
                    return b;
                }

                // Second lookup by the same key; both failures report identical text, so errMsg
                // does not show which one failed.
                ProcessSKIDS process = new ProcessSKIDS();
                if (!process.GetSKIDS(ownRefNo))
                {
                    errMsg = "Cannot find OwnRefNo:<" + ownRefNo + "> in ApplySKITb to generate SKI DISC.";
                    return b;
                }

                // app now points at the object held by the ProcessSKIDS instance.
                app = process.appskids;

                b = true;
            }
            catch (Exception ex)
            {
                errMsg = ex.Source + "\n" + ex.Message;
                b = false;
            }
            finally
            {
                egtAdp = null;
                ds = null;
            }
            return b;
        }
        /// <summary>
        /// Save Xml Document to Out Box Folder
        /// </summary>
        /// <returns>'true' for sucessful</returns>
        private bool SaveXmlDoc()
        {
            bool b = false;
            try
            {
                // For example, refNo "7" gives "SKI7" followed by the timestamp text and ".xml".
                fileName = "SKI" + status.auth.refNo + Utility.GetNowInString() + ".xml";
                doc.Save(outboxDir + fileName);

                b = true;
            }
            catch (Exception ex)
            {
                errMsg = "2002 - " + ex.Message;
            }
            return b;
        }
    }
}
