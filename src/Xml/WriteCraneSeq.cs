/*
 * Builds a crane sequence reply XML document for one stored record and saves it into an outbox
 * directory. The caller sets ownRefNo, senderMailbox and outboxDir, then calls Start, which runs
 * GetCSeqVar, GenerateNodes and SaveXmlDoc in that order and stops at the first that fails,
 * leaving the reason in errMsg. GetCSeqVar fills the sender and authentication parts of status
 * from the crane_seq_hdr row and loads the sequence through ProcessCraneSeq. GenerateNodes writes
 * these under a STATUS root with WriteXmlUtil, and SaveXmlDoc names and writes the file, leaving
 * its name in fileName.
 */
using System;
using System.Xml;
using System.Data;
using ra.port.eGatewayLib;
using ra.port.DocClass;

namespace ra.port.eGatewayLib.Xml
{
    public class WriteCraneSeq
    {
        #region Declaration
        private WriteXmlUtil xmlUtil = new WriteXmlUtil();
        private Status status = new Status();
        private XmlDocument doc = new XmlDocument();
        private CraneSequence app = new CraneSequence();
        /// <summary>
        /// ownRefNo, senderMailbox and outboxDir are inputs set before Start: the record key, the
        /// fromID written into the reply, and the folder prefix. fileName is output, set by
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
                // The order matters: GenerateNodes reads status and app filled by GetCSeqVar, and
                // SaveXmlDoc builds the name from status.auth.refNo.
                if (!this.GetCSeqVar())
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
                if (!this.xmlUtil.SetInstructionCraneInfo(ref doc, ref root, ref this.app, ref this.errMsg))
                    return bRet;

                // XmlDocument accepts only one root element, so a second Start on the same
                // instance throws here and the catch below records it.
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

        #region Get CSeq Var
        private bool GetCSeqVar()
        {
            bool bRet = false;
            DataSet dsCS = new DataSet();
            eGatewayAdapter ad = new eGatewayAdapter();
            try
            {
                ad.SetGeneralAd();
                // Null becomes empty and each single quote is doubled to stay inside the SQL
                // literal; AB'1, for example, becomes 'AB''1'.
                string sqlCS = "Select * from crane_seq_hdr where own_refno = '" + (this.ownRefNo ?? "").Replace("'", "''") + "'";
                if (!PortSqlMethod.sqlEGateway.OpenTable("crane_seq_hdr", sqlCS, ref dsCS, ref ad.adGeneral))
                {
                    this.errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
                    return bRet;
                }
                // Only the first matching row is read; sendDate, status and remark are left empty
                // for this document.
                if (dsCS.Tables["crane_seq_hdr"].Rows.Count > 0)
                {
                    this.status.sender.fromID = this.senderMailbox;
                    this.status.sender.toID = dsCS.Tables["crane_seq_hdr"].Rows[0]["from_id"].ToString();
                    this.status.sender.docID = DocType.CraneSequence;
                    this.status.sender.sendDate = "";
                    this.status.sender.snrf = dsCS.Tables["crane_seq_hdr"].Rows[0]["snrf"].ToString();

                    this.status.auth.refNo = dsCS.Tables["crane_seq_hdr"].Rows[0]["refNo"].ToString();
                    this.status.auth.applyDate = dsCS.Tables["crane_seq_hdr"].Rows[0]["prepared_on"].ToString();
                    this.status.auth.rocNo = dsCS.Tables["crane_seq_hdr"].Rows[0]["roc_no"].ToString();
                    this.status.auth.userId = dsCS.Tables["crane_seq_hdr"].Rows[0]["user_id"].ToString();

                    this.status.appStatus.status = "";
                    this.status.appStatus.remark = "";
                }
                else
                {
                    this.errMsg = "Cannot find OwnRefNo:<" + this.ownRefNo + "> in ApplyCITb to generate Crane Seq.";
                    return bRet;
                }

                // The header row only proves the record exists; the sequence data comes from
                // ProcessCraneSeq and replaces the empty CraneSequence the field started with.
                ProcessCraneSeq pcs = new ProcessCraneSeq();
                if (!pcs.GetCraneSeq(this.ownRefNo))
                {
                    this.errMsg = "Cannot find OwnRefNo:<" + this.ownRefNo + "> in ApplyCITb to generate Crane Seq.";
                    return bRet;
                }
                this.app = pcs.appCrane;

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
                dsCS = null;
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
                // The name is CRS, the reference number, Utility's current-time text and .xml;
                // outboxDir is joined with no separator, so it must end with one: out\ and R1 give
                // out\CRSR1 followed by the time text and .xml. Save overwrites an existing file
                // of that name.
                fileName = DocType.CraneSequence + this.status.auth.refNo + Utility.GetNowInString() + ".xml";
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
