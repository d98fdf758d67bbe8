/*
 * Builds an ACK XML reply for one row of the Incoming table and saves it to an outbox folder. The
 * caller sets ownRefNo, senderMailbox and outboxDir, then calls Start. Start runs GetIncomingVar,
 * GenerateNodes and SaveXmlDoc in that order and stops at the first one that returns false,
 * leaving the reason in errMsg. Data moves from the database row into the ack object, from there
 * into the doc tree, and finally to a file whose name is left in fileName.
 */
using System;
using System.Xml;
using System.Data;

namespace ra.port.eGatewayLib.Xml
{
    public class WriteAck
    {
        WriteXmlUtil xmlUtil = new WriteXmlUtil();
        /// <summary>
        /// Filled by GetIncomingVar, then read by GenerateNodes for the XML content and by
        /// SaveXmlDoc for the file name.
        /// </summary>
        ra.port.DocClass.Acknowlegment ack = new ra.port.DocClass.Acknowlegment();
        XmlDocument doc = new XmlDocument();

        public string ownRefNo = "";
        public string fileName = "";
        public string senderMailbox = "";
        /// <summary>
        /// Joined directly in front of the file name, so it needs a trailing path separator;
        /// without one, the file is written beside the folder with the folder name as a prefix.
        /// </summary>
        public string outboxDir = "";
        /// <summary>
        /// Error Message
        /// </summary>
        public string errMsg = "";

        public WriteAck() { }
        /// <summary>
        /// Main Method to write ACK Xml 
        /// </summary>
        /// <returns>'true' for sucessful</returns>
        public bool Start()
        {
            bool b = false;
            try
            {
                // Order matters: nodes are built from values the lookup fills in, and the file
                // name uses docID and refNo from the same lookup.
                if (!GetIncomingVar()) return b;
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
                // The helpers append their sections to this root, and the root is attached to doc
                // only after both succeed, so a failure leaves doc with no root.
                XmlElement mainRoot = doc.CreateElement("ACK");

                if (!xmlUtil.SetSenderInfo(ref doc, ref mainRoot, ref ack.sender, ref errMsg)) return b;
                if (!xmlUtil.SetAuthentication(ref doc, ref mainRoot, ref ack.auth, ref errMsg)) return b;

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
        private bool GetIncomingVar()
        {
            bool b = false;
            DataSet ds = new DataSet();
            eGatewayAdapter egtAdp = new eGatewayAdapter();
            try
            {
                egtAdp.SetGeneralAd();

                // Single quotes are doubled and a null ownRefNo becomes an empty string; for
                // example AB'C is sent as 'AB''C'.
                string strSql = "Select * from Incoming where own_refno = '" + (ownRefNo ?? "").Replace("'", "''") + "'";
                if (!PortSqlMethod.sqlEGateway.OpenTable("Incoming", strSql, ref ds, ref egtAdp.adGeneral))
                {
                    errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
                    return b;
                }

                // When several rows match, only the first is used.
                if (ds.Tables["Incoming"].Rows.Count > 0)
                {
                    ack.sender.fromID = senderMailbox;
                    ack.sender.toID = ds.Tables["Incoming"].Rows[0]["from_id"].ToString();
                    ack.sender.docID = ds.Tables["Incoming"].Rows[0]["doc_type"].ToString();
                    // Uses the current local time, formatted by Utility, unlike the status
                    // writers, which leave sendDate empty.
                    ack.sender.sendDate = Utility.ConvertDateTimeToString(System.DateTime.Now);
                    ack.sender.snrf = ds.Tables["Incoming"].Rows[0]["snrf"].ToString();

                    ack.auth.refNo = ds.Tables["Incoming"].Rows[0]["refNo"].ToString();
                    ack.auth.applyDate = ds.Tables["Incoming"].Rows[0]["apply_on"].ToString();
                    ack.auth.rocNo = ds.Tables["Incoming"].Rows[0]["roc_no"].ToString();
                    ack.auth.userId = ds.Tables["Incoming"].Rows[0]["user_id"].ToString();
                }
                else
                {
                    // A missing row stops Start before any XML is built or saved.
                    errMsg = "Cannot find OwnRefNo:<" + ownRefNo + "> in IncomingTb to generate ACK.";
                    return b;
                }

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
                // For example, docID "XY" and refNo "123" give "ACKXY123", then the timestamp
                // text, then ".xml".
                fileName = "ACK" + ack.sender.docID + ack.auth.refNo + Utility.GetNowInString() + ".xml";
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
