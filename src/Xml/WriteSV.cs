/*
 * Builds the reply XML for one shifting vessel application and saves it into an outbox directory.
 * The caller sets ownRefNo, senderMailbox and outboxDir and calls Start, which runs GetSVVar,
 * GenerateNodes and SaveXmlDoc in turn and stops at the first failure, leaving the reason in
 * errMsg. GetSVVar fills status from the apply_shifting_vsl row, including its approval status and
 * remark, and loads the full application through ProcessSV. GenerateNodes writes both under a
 * STATUS root through WriteXmlUtil, and SaveXmlDoc names and writes the file, leaving its name in
 * fileName.
 */
using System;
using System.Xml;
using System.Data;
using ra.port.eGatewayLib;
using ra.port.DocClass;

namespace ra.port.eGatewayLib.Xml
{
    public class WriteSV
    {
        #region Declaration
        private WriteXmlUtil xmlUtil = new WriteXmlUtil();
        private Status status = new Status();
        private XmlDocument doc = new XmlDocument();
        private ApplyShiftingVsl app = new ApplyShiftingVsl();
        /// <summary>
        /// Set by the caller before Start: ownRefNo selects the application, senderMailbox becomes
        /// the fromID and outboxDir is the output folder prefix. fileName is filled in by
        /// SaveXmlDoc.
        /// </summary>
        public string ownRefNo = "";
        public string fileName = "";
        public string senderMailbox = "";
        public string outboxDir = "";
        public string errMsg = "";
        #endregion

        #region Start
        public bool Start()
        {
            bool bRet = false;
            try
            {
                // GenerateNodes depends on status and app filled by GetSVVar, and SaveXmlDoc on
                // status.auth.refNo, so the three must run in this order.
                if (!this.GetSVVar())
                    return bRet;

                if (!this.GenerateNodes())
                    return bRet;

                if (!this.SaveXmlDoc())
                    return bRet;

                bRet = true;
            }
            catch (Exception ex)
            {
                this.errMsg = "2002 - " + ex.Message;
            }
            return bRet;
        }
        #endregion

        #region Generate Nodes
        private bool GenerateNodes()
        {
            bool bRet = false;
            try
            {
                XmlElement root = doc.CreateElement("STATUS");
                if (!this.xmlUtil.SetSenderInfo(ref doc, ref root, ref this.status.sender, ref this.errMsg))
                    return bRet;
                if (!this.xmlUtil.SetAuthentication(ref doc, ref root, ref this.status.auth, ref this.errMsg))
                    return bRet;
                if (!this.xmlUtil.SetStatus(ref doc, ref root, ref this.status.appStatus, ref this.errMsg))
                    return bRet;
                if (!this.xmlUtil.SetShiftingVslInfo(ref doc, ref root, ref this.app, ref this.errMsg))
                    return bRet;

                // An XmlDocument holds one root element, so running Start twice on one instance
                // throws here, and the catch below records the message.
                doc.AppendChild(root);
                bRet = true;
            }
            catch (Exception ex)
            {
                this.errMsg = ex.TargetSite.Name + "\n" + ex.Source + "\n" + ex.Message;
            }
            return bRet;
        }

        #endregion

        #region Get SV Var
        private bool GetSVVar()
        {
            bool bRet = false;
            DataSet dsSV = new DataSet();
            eGatewayAdapter ad = new eGatewayAdapter();
            try
            {
                ad.SetGeneralAd();
                // A null reference becomes empty and single quotes are doubled so the value stays
                // one SQL literal; X'Y is sent as 'X''Y'.
                string sqlSV = "Select * from apply_shifting_vsl where own_refno = '" + (this.ownRefNo ?? "").Replace("'", "''") + "'";
                if (!PortSqlMethod.sqlEGateway.OpenTable("apply_shifting_vsl", sqlSV, ref dsSV, ref ad.adGeneral))
                {
                    this.errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
                    return bRet;
                }
                // Only the first matching row is read. Unlike the crane sequence writer, the
                // outgoing status and remark come from approve_status and approve_remark, and the
                // apply date from apply_on.
                if (dsSV.Tables["apply_shifting_vsl"].Rows.Count > 0)
                {
                    this.status.sender.fromID = this.senderMailbox;
                    this.status.sender.toID = dsSV.Tables["apply_shifting_vsl"].Rows[0]["from_id"].ToString();
                    this.status.sender.docID = DocType.ApplyShiftVsl;
                    this.status.sender.sendDate = "";
                    this.status.sender.snrf = dsSV.Tables["apply_shifting_vsl"].Rows[0]["snrf"].ToString();

                    this.status.auth.refNo = dsSV.Tables["apply_shifting_vsl"].Rows[0]["refNo"].ToString();
                    this.status.auth.applyDate = dsSV.Tables["apply_shifting_vsl"].Rows[0]["apply_on"].ToString();
                    this.status.auth.rocNo = dsSV.Tables["apply_shifting_vsl"].Rows[0]["roc_no"].ToString();
                    this.status.auth.userId = dsSV.Tables["apply_shifting_vsl"].Rows[0]["user_id"].ToString();

                    this.status.appStatus.status = dsSV.Tables["apply_shifting_vsl"].Rows[0]["approve_status"].ToString();
                    this.status.appStatus.remark = dsSV.Tables["apply_shifting_vsl"].Rows[0]["approve_remark"].ToString();
                }
                else
                {
                    this.errMsg = "Cannot find OwnRefNo:<" + this.ownRefNo + "> in ApplySVTb";
                    return bRet;
                }

                // The full shifting request is loaded separately through ProcessSV and replaces
                // the empty ApplyShiftingVsl field; a failure there gives the same not-found
                // message as a missing row.
                ProcessSV pgp = new ProcessSV();
                if (!pgp.GetApplySV(this.ownRefNo))
                {
                    this.errMsg = "Cannot find OwnRefNo:<" + this.ownRefNo + "> in ApplySVTb";
                    return bRet;
                }
                this.app = pgp.appSV;
                
                bRet = true;
            }
            catch (Exception ex)
            {
                this.errMsg = ex.Source + "\n" + ex.Message;
                bRet = false;
            }
            finally
            {
                ad = null;
                dsSV = null;
            }
            return bRet;
        }
        #endregion

        #region Save Xml Doc
        private bool SaveXmlDoc()
        {
            bool bRet = false;
            try
            {
                // The name is SV, then the reference number, Utility's current-time text and .xml;
                // outboxDir is prefixed as is, so it needs a trailing separator: out\ with R7
                // gives out\SVR7 followed by the time text and .xml. Save replaces any file
                // already there.
                fileName = DocType.ApplyShiftVsl + this.status.auth.refNo + Utility.GetNowInString() + ".xml";
                this.doc.Save(this.outboxDir + fileName);
                bRet = true;
            }
            catch (Exception ex)
            {
                this.errMsg = "2002 - " + ex.Message;
            }
            return bRet;
        }
        #endregion
    }
}
