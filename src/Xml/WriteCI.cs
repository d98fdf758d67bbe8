/*
 * Builds a STATUS XML reply for a container inspection application and saves it into an outbox
 * folder. The caller sets ownRefNo, senderMailbox and outboxDir, then calls Start, which runs
 * three steps in order. GetCIVar reads the application header and inspection detail from the
 * gateway database into the shared status and app fields. GenerateNodes turns them into XML in the
 * shared document, and SaveXmlDoc writes the file and records its name in fileName. The first step
 * that fails stops the run and leaves its reason in errMsg.
 */
using System;
using System.Data;
using System.Windows.Forms;

using ra.port.DocClass;

namespace ra.port.eGatewayLib.Xml
{
    public class WriteCI
    {
        WriteXmlUtil xmlUtil = new WriteXmlUtil();

        Status status = new Status();
        System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
        /// <summary>
        /// GetCIVar replaces this with the detail object it loads, and the XML is written from that
        /// loaded copy.
        /// </summary>
        ApplyContInspection app = new ApplyContInspection(); //Export Cont structure

        public string ownRefNo = "";
        public string fileName = "";
        public string senderMailbox = "";
        public string outboxDir = "";
        public string errMsg = "";
        public string req_type = "";

        public WriteCI()
        {
        }

        public bool Start()
        {
            bool rtn = false;
            try
            {
                //set exportvariable
                if (!(GetCIVar())) return rtn;
                if (!(GenerateNodes())) return rtn;
                if (!(SaveXmlDoc())) return rtn;

                rtn = true;
            }
            catch (Exception ex)
            {
                errMsg = "2002 - " + ex.Message;
            }

            return rtn;
        }

        private bool GenerateNodes()
        {
            bool rtn = false;
            //create elements which go into STATUS

            try
            {
                System.Xml.XmlElement rootNode = doc.CreateElement("STATUS");
                // Children are added to the root in this order. The root joins the document only
                // after all four helpers succeed, so a failed helper leaves the document without a
                // root.
                if (!(xmlUtil.SetSenderInfo(ref doc, ref rootNode, ref status.sender, ref errMsg))) return rtn;
                if (!(xmlUtil.SetAuthentication(ref doc, ref rootNode, ref status.auth, ref errMsg))) return rtn;
                //add status tag into xml
                if (!(xmlUtil.SetStatus(ref doc, ref rootNode, ref status.appStatus, ref errMsg))) return rtn;
                if (!(xmlUtil.SetContInspectionInfo(ref doc, ref rootNode, ref app, ref errMsg))) return rtn;
                // An XmlDocument accepts only one root element, so a second Start on the same
                // instance would fail here; use a new instance for each reply.
                doc.AppendChild(rootNode);

                rtn = true;
            }
            catch (Exception e1)
            {
                errMsg = e1.TargetSite.Name + "\n" + e1.Source + "\n" + e1.Message;
            }

            return rtn;
        }

        private bool GetCIVar()
        {
            bool rtn = false;
            DataSet dsTemp = new DataSet();
            eGatewayAdapter gwAdapter = new eGatewayAdapter();

            try
            {
                gwAdapter.SetGeneralAd();

                //get sender & auth details
                String sqlStat = "Select * from apply_cont_inspect_hdr where own_refno = '" + (ownRefNo ?? "").Replace("'", "''") + "'";
                if (!(PortSqlMethod.sqlEGateway.OpenTable("apply_cont_inspect_hdr", sqlStat, ref dsTemp, ref gwAdapter.adGeneral)))
                {
                    errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
                    return rtn;
                }

                // Only the first matching row is read. ToString on a database null gives an empty
                // string, so empty columns become empty fields.
                if (dsTemp.Tables["apply_cont_inspect_hdr"].Rows.Count > 0)
                {
                    status.sender.fromID = senderMailbox;
                    status.sender.toID = dsTemp.Tables["apply_cont_inspect_hdr"].Rows[0]["from_id"].ToString();
                    status.sender.docID = "CI";
                    // The send date is left empty for this reply.
                    status.sender.sendDate = "";
                    status.sender.snrf = dsTemp.Tables["apply_cont_inspect_hdr"].Rows[0]["snrf"].ToString();
                    status.auth.refNo = dsTemp.Tables["apply_cont_inspect_hdr"].Rows[0]["refNo"].ToString();
                    status.auth.applyDate = dsTemp.Tables["apply_cont_inspect_hdr"].Rows[0]["apply_on"].ToString();
                    status.auth.rocNo = dsTemp.Tables["apply_cont_inspect_hdr"].Rows[0]["roc_no"].ToString();
                    status.auth.userId = dsTemp.Tables["apply_cont_inspect_hdr"].Rows[0]["user_id"].ToString();
                    status.appStatus.status = dsTemp.Tables["apply_cont_inspect_hdr"].Rows[0]["approve_status"].ToString();
                    status.appStatus.remark = dsTemp.Tables["apply_cont_inspect_hdr"].Rows[0]["approve_remark"].ToString();
                    // req_type is kept on the instance and is also passed, with the reference, to
                    // GetApplyCInspect.
                    req_type = dsTemp.Tables["apply_cont_inspect_hdr"].Rows[0]["req_type"].ToString();

                }
                else
                {
                    errMsg = "Cannot find OwnRefNo:<" + ownRefNo + "> in ApplyCITb to generate CI Status.";
                    return rtn;
                }


                ProcessCInspect procCInspect = new ProcessCInspect();
                if (!(procCInspect.GetApplyCInspect(ownRefNo, req_type)))
                {
                    errMsg = "Cannot find OwnRefNo:<" + ownRefNo + "> in ApplyCITb to generate CI Status.";
                    return rtn;
                }

                app = procCInspect.appCInspect;

                rtn = true;
            }
            catch (Exception e1)
            {
                errMsg = e1.Source + "\n" + e1.Message;
                rtn = false;
            }
            finally
            {
                gwAdapter = null;
                dsTemp = null;
            }

            return rtn;
        }


        private bool SaveXmlDoc()
        {
            bool rtn = false;

            try
            {
                // The name is "CI", then the reference number, then the current time string; for
                // example, a reference of R100 gives CIR100 followed by the time and .xml.
                // outboxDir is joined by plain concatenation, so it needs its trailing separator.
                fileName = "CI" + status.auth.refNo + Utility.GetNowInString() + ".xml";

                doc.Save(outboxDir + fileName);
                rtn = true;
            }
            catch (Exception ex)
            {
                errMsg = "2002 - " + ex.Message;
            }

            return rtn;
        }
    }
}
