/*
 * Builds and saves an SC status XML document for one apply-shift-cargo record. Start runs three
 * steps in a fixed order. GetScVar reads the header row keyed by ownRefNo and the full application
 * through ProcessSC. GenerateNodes turns these into a STATUS element using WriteXmlUtil, and
 * SaveXmlDoc writes the result into outboxDir. Each step returns false on failure with the reason
 * in errMsg, and Start stops at the first one that fails.
 */
using System;
using System.Linq;
using System.Xml;
using System.Data;
using ra.port.DocClass;
using System.Data.OleDb;

namespace ra.port.eGatewayLib.Xml
{
    public class WriteSc
    {
        WriteXmlUtil xmlUtil = new WriteXmlUtil();
        Status status = new Status();
        /// <summary>
        /// Use one Start per instance: this document keeps its STATUS root, and appending a second
        /// root element to an XmlDocument throws.
        /// </summary>
        XmlDocument doc = new XmlDocument();
        ApplyShiftCargo app = new ApplyShiftCargo();

        public string ownRefNo = "";
        /// <summary>
        /// SaveXmlDoc sets this to the name it wrote, so callers can read it after a successful
        /// Start.
        /// </summary>
        public string fileName = "";
        public string senderMailbox = "";
        public string outboxDir = "";
        public string errMsg = "";
        
        public WriteSc()
        {
        }

        public bool Start()
        {
            // Callers must set ownRefNo, senderMailbox and outboxDir before calling Start, because
            // each step reads them.
            bool ret = false;
            try
            {
                if (!GetScVar()) return ret;
                if (!GenerateNodes()) return ret;
                if (!SaveXmlDoc()) return ret;
                ret = true;
            }
            catch (Exception ex)
            {
                this.errMsg = "2002 - " + ex.Message;
            }
            return ret;
        }

        private bool GenerateNodes()
        {
            bool ret = false;
            try
            {
                XmlElement xmlnode = doc.CreateElement("STATUS");
                // All four helpers write into xmlnode and report their own errors through errMsg.
                // The element is added to doc only after all four succeed.
                if (!xmlUtil.SetSenderInfo(ref doc, ref xmlnode, ref status.sender, ref errMsg)) return ret;
                if (!xmlUtil.SetAuthentication(ref doc, ref xmlnode, ref status.auth, ref errMsg)) return ret;
                if (!xmlUtil.SetStatus(ref doc, ref xmlnode, ref status.appStatus, ref errMsg)) return ret;
                if (!xmlUtil.SetShiftCargoInfo(ref doc, ref xmlnode, ref app, ref errMsg)) return ret;
                doc.AppendChild(xmlnode);
                ret = true;
            }
            catch (Exception ex)
            {
                this.errMsg = ex.TargetSite.Name + "\n" + ex.Source + "\n" + ex.Message;
            }
            return ret;
        }

        private bool GetScVar()
        {
            bool ret = false;
            DataSet ds = new DataSet();
            eGatewayAdapter ad = new eGatewayAdapter();
            try
            {
                ad.SetGeneralAd();
                // Single quotes in ownRefNo are doubled so the value stays inside the quoted
                // literal, and a null ownRefNo becomes an empty string.
                string sSql = "Select * from apply_shift_cargo_hdr where own_refno = '" + (ownRefNo ?? "").Replace("'", "''") + "'";
                if (!PortSqlMethod.sqlEGateway.OpenTable("apply_shift_cargo_hdr", sSql, ref ds, ref ad.adGeneral))
                {
                    this.errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
                    return ret;
                }
                // If several rows match, only the first one is used.
                if (ds.Tables["apply_shift_cargo_hdr"].Rows.Count > 0) 
                {
                    this.status.sender.fromID = senderMailbox;
                    // The recipient comes from the header's from_id column, and senderMailbox
                    // becomes the sender ID.
                    this.status.sender.toID = ds.Tables["apply_shift_cargo_hdr"].Rows[0]["from_id"].ToString();
                    this.status.sender.docID = "SC";
                    this.status.sender.sendDate = Utility.ConvertDateTimeToString(System.DateTime.Now);
                    this.status.sender.snrf = ds.Tables["apply_shift_cargo_hdr"].Rows[0]["snrf"].ToString();
                    this.status.auth.refNo = ds.Tables["apply_shift_cargo_hdr"].Rows[0]["refNo"].ToString();
                    this.status.auth.applyDate = ds.Tables["apply_shift_cargo_hdr"].Rows[0]["apply_on"].ToString();
                    this.status.auth.rocNo = ds.Tables["apply_shift_cargo_hdr"].Rows[0]["roc_no"].ToString();
                    this.status.auth.userId = ds.Tables["apply_shift_cargo_hdr"].Rows[0]["user_id"].ToString();
                    this.status.appStatus.status = ds.Tables["apply_shift_cargo_hdr"].Rows[0]["approve_status"].ToString();
                    this.status.appStatus.remark = ds.Tables["apply_shift_cargo_hdr"].Rows[0]["approve_remark"].ToString();
                }
                else
                {
                    this.errMsg = "Cannot find OwnRefNo:<" + ownRefNo + "> in ApplyScTb to generate SC Status.";
                    return ret;
                }
                // A second lookup through ProcessSC loads the shift-cargo details that
                // SetShiftCargoInfo later writes. If it fails, it reports the same message as a
                // missing header row.
                ProcessSC psc = new ProcessSC();
                if (!psc.GetApplySC(ownRefNo))
                {
                    this.errMsg = "Cannot find OwnRefNo:<" + ownRefNo + "> in ApplyScTb to generate SC Status.";
                    return ret;
                }
                app = psc.appSC;
                ret = true;
            }
            catch (Exception ex)
            {
                this.errMsg = ex.Source+"\n"+ex.Message;
                ret = false;
            }
            finally
            {
                // Both references are dropped on every path, including the early returns.
                ad = null;
                ds = null;
            }
            return ret;
        }

        private bool SaveXmlDoc()
        {
            bool ret = false;
            try
            {
                // The name joins "SC", the auth refNo read from the header, and the current-time
                // string; for example, refNo R1 gives "SCR1" plus the time string plus ".xml".
                // outboxDir is added by plain string concatenation, so it must end with a path
                // separator.
                this.fileName = "SC"+status.auth.refNo+Utility.GetNowInString()+".xml";
                doc.Save(this.outboxDir + this.fileName);
                ret = true;
            }
            catch (Exception ex)
            {
                this.errMsg = "2002 - " + ex.Message; 
            }
            return ret;
        }

    }
}
