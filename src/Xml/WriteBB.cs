/*
 * Builds a STATUS XML reply for a berth booking identified by ownRefNo and writes it to the outbox
 * folder. Start calls GetBBVar, GenerateNodes and SaveXmlDoc in sequence and returns false at the
 * first step that fails, with the reason in errMsg. GetBBVar reads sender, authentication and
 * approval fields from the first matching book_berth row. It then loads the full booking through
 * ProcessBB into app. GenerateNodes writes sender, authentication, status and booking sections
 * under one root, and SaveXmlDoc stores the result and records the chosen name in fileName.
 */
using System;
using System.Xml;
using System.Data;

namespace ra.port.eGatewayLib.Xml
{
    public class WriteBB
    {
        WriteXmlUtil xmlUtil = new WriteXmlUtil();
        /// <summary>
        /// Header, authentication and approval values for the reply; filled by GetBBVar and read by
        /// GenerateNodes and SaveXmlDoc.
        /// </summary>
        ra.port.DocClass.Status status = new ra.port.DocClass.Status();
        XmlDocument doc = new XmlDocument();
        /// <summary>
        /// Replaced in GetBBVar by the booking loaded through ProcessBB; GenerateNodes writes
        /// whatever this field holds.
        /// </summary>
        ra.port.DocClass.BookingBerth app = new ra.port.DocClass.BookingBerth();

        public string ownRefNo = "";
        public string fileName = "";
        public string senderMailbox = "";
        /// <summary>
        /// Prefixed directly to the file name, so it must end with a path separator.
        /// </summary>
        public string outboxDir = "";
        /// <summary>
        /// Error Message
        /// </summary>
        public string errMsg = "";

        public WriteBB() { }

        /// <summary>
        /// Main Method to write BB status Xml 
        /// </summary>
        /// <returns>'true' for sucessful</returns>
        public bool Start()
        {
            bool b = false;
            try
            {
                // Each step depends on the one before: nodes use the loaded values, and the saved
                // name uses status.auth.refNo.
                if (!GetBBVar()) return b;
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
                // Sections are appended in the order sender, authentication, status, booking, and
                // the root joins doc only if all four succeed.
                XmlElement mainRoot = doc.CreateElement("STATUS");

                if (!xmlUtil.SetSenderInfo(ref doc, ref mainRoot, ref status.sender, ref errMsg)) return b;
                if (!xmlUtil.SetAuthentication(ref doc, ref mainRoot, ref status.auth, ref errMsg)) return b;
                if (!xmlUtil.SetStatus(ref doc, ref mainRoot, ref status.appStatus, ref errMsg)) return b;
                if (!xmlUtil.SetBookBerthInfo(ref doc, ref mainRoot, ref app, ref errMsg)) return b;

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
        private bool GetBBVar()
        {
            bool b = false;
            DataSet ds = new DataSet();
            eGatewayAdapter egtAdp = new eGatewayAdapter();
            try
            {
                egtAdp.SetGeneralAd();

                // Quotes in ownRefNo are doubled before being placed in the literal, and null is
                // treated as empty.
                string strSql = "Select * from book_berth where own_refno = '" + (ownRefNo ?? "").Replace("'", "''") + "'";
                if (!PortSqlMethod.sqlEGateway.OpenTable("book_berth", strSql, ref ds, ref egtAdp.adGeneral))
                {
                    errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
                    return b;
                }


                if (ds.Tables["book_berth"].Rows.Count > 0)
                {
                    status.sender.fromID = senderMailbox;
                    status.sender.toID = ds.Tables["book_berth"].Rows[0]["from_id"].ToString();
                    // The document type is fixed as "BB", and sendDate is left empty instead of
                    // being stamped with the current time.
                    status.sender.docID = "BB";
                    status.sender.sendDate = "";
                    status.sender.snrf = ds.Tables["book_berth"].Rows[0]["snrf"].ToString();

                    status.auth.refNo = ds.Tables["book_berth"].Rows[0]["refNo"].ToString();
                    status.auth.applyDate = ds.Tables["book_berth"].Rows[0]["apply_on"].ToString();
                    status.auth.rocNo = ds.Tables["book_berth"].Rows[0]["roc_no"].ToString();
                    status.auth.userId = ds.Tables["book_berth"].Rows[0]["user_id"].ToString();

                    // Approval status and remark are copied as text from the row into the status
                    // section.
                    status.appStatus.status = ds.Tables["book_berth"].Rows[0]["approve_status"].ToString();
                    status.appStatus.remark = ds.Tables["book_berth"].Rows[0]["approve_remark"].ToString();
                }
                else
                {
                    errMsg = "Cannot find OwnRefNo:<" + ownRefNo + "> in ApplyBBTb";
                    return b;
                }

                // A second lookup by the same ownRefNo; it reports the same text as a missing
                // header row, so errMsg alone does not tell which lookup failed.
                ProcessBB pBB = new ProcessBB();
                if (!pBB.GetApplyBB(ownRefNo))
                {
                    errMsg = "Cannot find OwnRefNo:<" + ownRefNo + "> in ApplyBBTb";
                    return b;
                }

                // app now refers to the object held by pBB instead of a copy.
                app = pBB.appBB;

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
                // For example, refNo "123" gives "BB123" followed by the timestamp text and
                // ".xml".
                fileName = "BB" + status.auth.refNo + Utility.GetNowInString() + ".xml";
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
