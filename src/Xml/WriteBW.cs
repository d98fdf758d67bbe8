/*
 * Produces the status reply XML for one water booking and saves it to an outbox directory. Before
 * Start, the caller sets ownRefNo, senderMailbox and outboxDir. Start then calls GetBWVar to read
 * the header row from book_water_hdr and the full booking through ProcessBW, GenerateNodes to
 * build a STATUS root from that data, and SaveXmlDoc to write the file. Each step returns false on
 * failure with errMsg set, and Start stops there; after success, fileName names the written file.
 */
using System;
using System.Xml;

using ra.port.DocClass;

namespace ra.port.eGatewayLib.Xml
{
    public class WriteBW
    {
        private WriteXmlUtil xmlUtil = new WriteXmlUtil();
        private Status status = new Status();
        private XmlDocument doc = new XmlDocument();
        private BookingWater app = new BookingWater();
        public string ownRefNo = "";
        public string fileName = "";
        public string senderMailbox = "";
        public string outboxDir = "";
        public string errMsg = "";

        public WriteBW()
        {
        }

        public bool Start()
        {
            bool bOk = false;
            try
            {
                // Each later step reads fields that this one fills, so the three calls cannot be
                // reordered.
                if (!GetBWVar())
                    return bOk;
                if (!GenerateNodes())
                    return bOk;
                if (!SaveXmlDoc())
                    return bOk;
                bOk = true;
            }
            catch (System.Exception ex)
            {
                errMsg = "2002 - " + ex.Message;
            }
            return bOk;
        }

        private bool GenerateNodes()
        {
            bool bOk = false;
            try
            {
                // STATUS becomes the document root, holding the sender, authentication, status and
                // water booking sections in that order.
                XmlElement status_ele = doc.CreateElement("STATUS");
                if (!xmlUtil.SetSenderInfo(ref doc, ref status_ele, ref status.sender, ref errMsg))
                    return bOk;
                if (!xmlUtil.SetAuthentication(ref doc, ref status_ele, ref status.auth, ref errMsg))
                    return bOk;
                if (!xmlUtil.SetStatus(ref doc, ref status_ele, ref status.appStatus, ref errMsg))
                    return bOk;
                if (!xmlUtil.SetBookWaterInfo(ref doc, ref status_ele, ref app, ref errMsg))
                    return bOk;
                // Because doc persists in the object, a repeated Start would append a second root
                // and XmlDocument would throw; each reply needs a new WriteBW.
                doc.AppendChild(status_ele);
                bOk = true;
            }
            catch (System.Exception ex)
            {
                errMsg = ex.TargetSite.Name + "\n" + ex.Source + "\n" + ex.Message;
            }
            return bOk;
        }

        private bool GetBWVar()
        {
            bool bOk = false;
            System.Data.DataSet ds = new System.Data.DataSet();
            eGatewayAdapter gwAdapter = new eGatewayAdapter();
            try
            {
                gwAdapter.SetGeneralAd();
                // Quotes are doubled, so a reference number like A'1 becomes A''1 and stays inside
                // the literal.
                string safeRefNo = ownRefNo == null ? ownRefNo : ownRefNo.Replace("'", "''");
                string sql = "Select * from book_water_hdr where own_refno = '" + safeRefNo + "'";
                if (!PortSqlMethod.sqlEGateway.OpenTable("book_water_hdr", sql, ref ds, ref gwAdapter.adGeneral))
                {
                    errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
                    return bOk;
                }
                // When several rows share one reference number, only the first is read; with none,
                // Start fails with errMsg set.
                if (ds.Tables["book_water_hdr"].Rows.Count > 0)
                {
                    // This mailbox becomes the sender, and the header's from_id becomes the
                    // receiver.
                    status.sender.fromID = senderMailbox;
                    status.sender.toID = ds.Tables["book_water_hdr"].Rows[0]["from_id"].ToString();
                    status.sender.docID = "BW";
                    status.sender.sendDate = "";
                    status.sender.snrf = ds.Tables["book_water_hdr"].Rows[0]["snrf"].ToString();
                    status.auth.refNo = ds.Tables["book_water_hdr"].Rows[0]["refNo"].ToString();
                    status.auth.applyDate = ds.Tables["book_water_hdr"].Rows[0]["apply_on"].ToString();
                    status.auth.rocNo = ds.Tables["book_water_hdr"].Rows[0]["roc_no"].ToString();
                    status.auth.userId = ds.Tables["book_water_hdr"].Rows[0]["user_id"].ToString();
                    status.appStatus.status = ds.Tables["book_water_hdr"].Rows[0]["approve_status"].ToString();
                    status.appStatus.remark = ds.Tables["book_water_hdr"].Rows[0]["approve_remark"].ToString();
                }
                else
                {
                    errMsg = "Cannot find OwnRefNo:<" + ownRefNo + "> in ApplyBWTb";
                    return bOk;
                }

                ProcessBW pb = new ProcessBW();
                // The header row alone is not enough; the full booking from ProcessBW supplies the
                // section that SetBookWaterInfo writes.
                if (!pb.GetApplyBW(ownRefNo))
                {
                    errMsg = "Cannot find OwnRefNo:<" + ownRefNo + "> in ApplyBWTb";
                    return bOk;
                }
                app = pb.appBW;
                bOk = true;
            }
            catch (System.Exception ex)
            {
                errMsg = ex.Source + "\n" + ex.Message;
                bOk = false;
            }
            finally
            {
                gwAdapter = null;
                ds = null;
            }
            return bOk;
        }

        private bool SaveXmlDoc()
        {
            bool bOk = false;
            try
            {
                // The name is BW, the reference number and the current time string plus .xml,
                // appended straight to outboxDir, which therefore needs its own trailing
                // separator.
                fileName = "BW" + status.auth.refNo + Utility.GetNowInString() + ".xml";
                doc.Save(outboxDir + fileName);
                bOk = true;
            }
            catch (System.Exception ex)
            {
                errMsg = "2002 - " + ex.Message;
            }
            return bOk;
        }
    }
}
