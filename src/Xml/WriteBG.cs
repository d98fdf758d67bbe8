/*
 * Builds the status XML reply for a gang booking application and saves it in the outbox directory.
 * Start runs three steps in order: GetBgVar reads the header row for ownRefNo and loads the full
 * application, GenerateNodes adds the sender, authentication, status and booking parts under a
 * STATUS root, and SaveXmlDoc writes the file. Callers set ownRefNo, senderMailbox and outboxDir
 * before Start and read fileName or errMsg afterwards; any failing step stops the chain and
 * returns false.
 */
using System;
using System.Data;
using System.Xml;
using ra.port.DocClass;

namespace ra.port.eGatewayLib.Xml
{
    public class WriteBG
    {
        #region --> private var
        private WriteXmlUtil xmlUtil = new WriteXmlUtil();
        /// <summary>
        /// Sender, authentication and status values collected by GetBgVar and written out by
        /// GenerateNodes.
        /// </summary>
        private Status status = new Status();
        #endregion

        #region --> public var
        private XmlDocument doc = new XmlDocument();

        /// <summary>
        /// The full gang booking loaded by GetBgVar and written as the last section.
        /// </summary>
        private BookingGang app = new BookingGang();
        public string ownRefNo = "";
        public string fileName = "";
        public string senderMailbox = "";
        public string outboxDir = "";

        public string errMsg = "";
        #endregion

        #region --> function WriteXml
        public WriteBG()
        { }
        /// <summary>
        /// Each step sets errMsg itself; only exceptions escaping them get the "2002 - " prefix
        /// here.
        /// </summary>
        public bool Start()
        {
            bool retVal = false;
            try
            {
                if (!GetBgVar())
                    return retVal;

                if (!GenerateNodes())
                    return retVal;

                if (!SaveXmlDoc())
                    return retVal;

                retVal = true;
            }
            catch (Exception e)
            {
                errMsg = "2002 - " + e.Message;
            }

            return retVal;
        }

        /// <summary>
        /// Child order follows the call order: sender, authentication, status, gang booking. The
        /// root is attached to the document only after all four succeed, so a failure leaves doc
        /// without it.
        /// </summary>
        private bool GenerateNodes()
        {
            bool retVal = false;
            try
            {
                //Root Node
                XmlElement root;

                root = doc.CreateElement("STATUS");

                //Sender Info
                if (!xmlUtil.SetSenderInfo(ref doc, ref root, ref status.sender, ref errMsg))
                { return retVal; }

                //Authentication
                if (!xmlUtil.SetAuthentication(ref doc, ref root, ref status.auth, ref errMsg))
                { return retVal; }

                //Application Status
                if (!xmlUtil.SetStatus(ref doc, ref root, ref status.appStatus, ref errMsg))
                { return retVal; }

                //Booking Gang 
                if (!xmlUtil.SetBookGangInfo(ref doc, ref root, ref app, ref errMsg))
                { return retVal; }

                doc.AppendChild(root);

                retVal = true;

            }
            catch (Exception e)
            {
                errMsg = e.TargetSite.Name + "\n" + e.Source + "\n" + e.Message;
            }
            return retVal;
        }

        /// <summary>
        /// Fills status from the first book_gang_hdr row for ownRefNo, then loads the full
        /// application through ProcessBG. A missing header row and a failed load give the same
        /// message.
        /// </summary>
        private bool GetBgVar()
        {
            bool retVal = false;
            DataSet ds = new DataSet();
            eGatewayAdapter gwAdapter = new eGatewayAdapter();

            try
            {
                gwAdapter.SetGeneralAd();
                string strSql = "Select * from book_gang_hdr where own_refno = '" + (ownRefNo == null ? null : ownRefNo.Replace("'", "''")) + "'";
                if (!PortSqlMethod.sqlEGateway.OpenTable("book_gang_hdr", strSql, ref ds, ref gwAdapter.adGeneral))
                {
                    errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
                    return retVal;
                }

                if (ds.Tables["book_gang_hdr"].Rows.Count > 0)
                {
                    // The roles are swapped for the reply: this gateway's mailbox becomes the
                    // sender, and the header's from_id becomes the recipient.
                    status.sender.fromID = senderMailbox;
                    status.sender.toID = ds.Tables["book_gang_hdr"].Rows[0]["from_id"].ToString();
                    status.sender.docID = "BG";
                    // The send date is the current time, converted by the shared utility.
                    status.sender.sendDate = (Utility.ConvertDateTimeToString(DateTime.Now));
                    status.sender.snrf = ds.Tables["book_gang_hdr"].Rows[0]["snrf"].ToString();

                    status.auth.refNo = ds.Tables["book_gang_hdr"].Rows[0]["refNo"].ToString();
                    status.auth.applyDate = ds.Tables["book_gang_hdr"].Rows[0]["apply_on"].ToString();
                    status.auth.rocNo = ds.Tables["book_gang_hdr"].Rows[0]["roc_no"].ToString();
                    status.auth.userId = ds.Tables["book_gang_hdr"].Rows[0]["user_id"].ToString();

                    // The stored approval status and remark become the status section of the
                    // reply.
                    status.appStatus.status = ds.Tables["book_gang_hdr"].Rows[0]["approve_status"].ToString();
                    status.appStatus.remark = ds.Tables["book_gang_hdr"].Rows[0]["approve_remark"].ToString();
                }
                else
                {
                    errMsg = "Cannot find OwnRefNo:<" + ownRefNo + "> in ApplyBGTb";
                    return retVal;
                }

                ProcessBG prBG = new ProcessBG();
                if (!prBG.GetApplyBG(ownRefNo))
                {
                    errMsg = "Cannot find OwnRefNo:<" + ownRefNo + "> in ApplyBGTb";
                    return retVal;
                }

                app = prBG.appBG;

                retVal = true;
            }
            catch (Exception e)
            {
                errMsg = e.Source + "\n" + e.Message;
                retVal = false;
            }
            finally
            {
                gwAdapter = null;
                ds = null;
            }

            return retVal;
        }

        #endregion

        #region --> private var

        /// <summary>
        /// The file name is "BG", the reference number, the current time string and ".xml". It is
        /// appended directly to outboxDir, so outboxDir must end with a path separator; for example
        /// "out\" with reference R1 gives "out\BGR1" followed by the time string and ".xml".
        /// </summary>
        private bool SaveXmlDoc()
        {
            bool retVal = false;

            try
            {
                fileName = "BG" + status.auth.refNo + Utility.GetNowInString() + ".xml";
                doc.Save(outboxDir + fileName);

                retVal = true;
            }
            catch (Exception e)
            {
                errMsg = "2002 - " + e.Message;
            }
            return retVal;

        }

        #endregion

    }
}
