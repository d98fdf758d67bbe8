/*
 * Writes the status reply XML for one SCN application into an outbox directory. With ownRefNo,
 * senderMailbox and outboxDir set, Start runs GetScnVar, GenerateNodes and SaveXmlDoc in order,
 * stops at the first false and leaves the reason in errMsg. GetScnVar reads the apply_scn row and,
 * for an approved application, the master SCN record. GenerateNodes builds a STATUS root from the
 * status and app fields, and SaveXmlDoc saves it under a name starting with AS.
 */
using System;
using System.Xml;

using ra.port.DocClass;

namespace ra.port.eGatewayLib.Xml
{
    public class WriteScn
    {
        private WriteXmlUtil xmlUtil = new WriteXmlUtil();
        private Status status = new Status();
        private XmlDocument doc = new XmlDocument();
        private ApplySCN app = new ApplySCN();
        public string ownRefNo = "";
        public string fileName = "";
        public string senderMailbox = "";
        public string outboxDir = "";
        public string errMsg = "";

        public WriteScn()
        {
        }

        public bool Start()
        {
            bool bOk = false;
            try
            {
                // Later steps depend on fields set here, so the order is fixed.
                if (!GetScnVar())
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
                // The STATUS element gets its children in call order, ending with the SCN details
                // from app.
                XmlElement status_ele = doc.CreateElement("STATUS");
                if (!xmlUtil.SetSenderInfo(ref doc, ref status_ele, ref status.sender, ref errMsg))
                    return bOk;
                if (!xmlUtil.SetAuthentication(ref doc, ref status_ele, ref status.auth, ref errMsg))
                    return bOk;
                if (!xmlUtil.SetStatus(ref doc, ref status_ele, ref status.appStatus, ref errMsg))
                    return bOk;
                if (!xmlUtil.SetScnInfo(ref doc, ref status_ele, ref app, ref errMsg))
                    return bOk;
                // doc belongs to the instance, so only one Start per object can succeed; a second
                // root element makes XmlDocument throw.
                doc.AppendChild(status_ele);
                bOk = true;
            }
            catch (System.Exception ex)
            {
                errMsg = ex.TargetSite.Name + "\n" + ex.Source + "\n" + ex.Message;
            }
            return bOk;
        }

        private bool GetScnVar()
        {
            bool bOk = false;
            System.Data.DataSet ds = new System.Data.DataSet();
            eGatewayAdapter gwAdapter = new eGatewayAdapter();
            eGWSqlMethod gwSql = new eGWSqlMethod();
            try
            {
                gwAdapter.SetGeneralAd();
                // Doubling single quotes keeps the reference number inside one SQL string literal;
                // null stays null.
                string safeRefNo = ownRefNo == null ? ownRefNo : ownRefNo.Replace("'", "''");
                string sql = "Select * from apply_scn where own_refno = '" + safeRefNo + "'";
                if (!PortSqlMethod.sqlEGateway.OpenTable("apply_scn", sql, ref ds, ref gwAdapter.adGeneral))
                {
                    errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
                    return bOk;
                }
                if (ds.Tables["apply_scn"].Rows.Count > 0)
                {
                    status.sender.fromID = senderMailbox;
                    status.sender.toID = ds.Tables["apply_scn"].Rows[0]["from_id"].ToString();
                    status.sender.docID = "AS";
                    // Unlike the food and water replies, this one is stamped with the current
                    // time.
                    status.sender.sendDate = Utility.ConvertDateTimeToString(System.DateTime.Now);
                    status.sender.snrf = ds.Tables["apply_scn"].Rows[0]["snrf"].ToString();
                    status.auth.refNo = ds.Tables["apply_scn"].Rows[0]["refNo"].ToString();
                    status.auth.applyDate = ds.Tables["apply_scn"].Rows[0]["apply_on"].ToString();
                    status.auth.rocNo = ds.Tables["apply_scn"].Rows[0]["roc_no"].ToString();
                    status.auth.userId = ds.Tables["apply_scn"].Rows[0]["user_id"].ToString();
                    status.appStatus.apply = ds.Tables["apply_scn"].Rows[0]["apply_status"].ToString();
                    status.appStatus.assignID = ds.Tables["apply_scn"].Rows[0]["scn_no"].ToString();             //Assign ID = SCN No.
                    status.appStatus.status = ds.Tables["apply_scn"].Rows[0]["approve_status"].ToString();
                    status.appStatus.remark = ds.Tables["apply_scn"].Rows[0]["approve_remark"].ToString();
                    status.auth.own_refNo = ds.Tables["apply_scn"].Rows[0]["own_refno"].ToString();
                }
                else
                {
                    errMsg = "Cannot find OwnRefNo:<" + ownRefNo + "> in ApplySCNTb to generate SCN Status.";
                    return bOk;
                }
                // Only the exact code "A" counts as approved: then the whole master SCN record is
                // loaded into app, reusing ds. Any other status sends just the SCN number.
                if (status.appStatus.status == "A")
                {
                    // A failure here keeps gwSql's message in errMsg and stops before any node is
                    // built.
                    if (!gwSql.GetMasterSCN(status.appStatus.assignID, ref app, ref ds))
                    {
                        errMsg = gwSql.errMsg;
                        return bOk;
                    }
                }
                else
                    app.scnInfo.scnNo = status.appStatus.assignID;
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
                // For example, refNo R1 gives AS, R1, the current time string and .xml, joined
                // straight onto outboxDir, so the directory must end with a separator.
                fileName = "AS" + status.auth.refNo + Utility.GetNowInString() + ".xml";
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
