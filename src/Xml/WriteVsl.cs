/*
 * Builds a STATUS XML reply for a vessel application and saves it into an outbox folder. After the
 * caller sets ownRefNo, senderMailbox and outboxDir, Start runs GetVesselVar, GenerateNodes and
 * SaveXmlDoc in that order. It stops at the first failure and leaves the reason in errMsg.
 * GetVesselVar reads the application row and, for an approved application, the assigned vessel's
 * master record into the shared status and app fields. GenerateNodes turns them into XML in the
 * shared document, and SaveXmlDoc writes the file and keeps its name in fileName.
 */
using System;
using System.Data;
using System.Windows.Forms;

using ra.port.DocClass;

namespace ra.port.eGatewayLib.Xml
{
    public class WriteVsl
    {
        WriteXmlUtil xmlUtil = new WriteXmlUtil();
        Status status = new Status();
        /// <summary>
        /// Holds vessel details only when GetVesselVar finds an approved, non-cancel application;
        /// otherwise it keeps the values ApplyVessel starts with.
        /// </summary>
        ApplyVessel app = new ApplyVessel();
        System.Xml.XmlDocument doc = new System.Xml.XmlDocument();

        public string ownRefNo = "";
        public string fileName = "";
        public string senderMailbox = "";
        public string outboxDir = "";

        public string errMsg = "";

        public WriteVsl()
        {
        }

        /// <summary>
        /// Each instance produces one reply, because its document can take only one STATUS root.
        /// </summary>
        public bool Start()
        {
            bool rtn = false;
            try
            {
                //set exportvariable
                if (!(GetVesselVar())) return rtn;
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
                // The root joins the document only after all four helpers succeed, so a failure
                // leaves no root. The order of the calls sets the order of the sections in the
                // file.
                System.Xml.XmlElement rootNode = doc.CreateElement("STATUS");
                if (!(xmlUtil.SetSenderInfo(ref doc, ref rootNode, ref status.sender, ref errMsg))) return rtn;
                if (!(xmlUtil.SetAuthentication(ref doc, ref rootNode, ref status.auth, ref errMsg))) return rtn;
                //add status tag into xml
                if (!(xmlUtil.SetStatus(ref doc, ref rootNode, ref status.appStatus, ref errMsg))) return rtn;
                if (!(xmlUtil.SetStatusVslInfo(ref doc, ref rootNode, ref app, ref errMsg))) return rtn;
                doc.AppendChild(rootNode);

                rtn = true;
            }
            catch (Exception e1)
            {
                errMsg = e1.TargetSite.Name + "\n" + e1.Source + "\n" + e1.Message;
            }

            return rtn;
        }

        private bool GetVesselVar()
        {
            bool rtn = false;
            // One DataSet serves both queries: the application row is read under the table name
            // apply_vsl and the master record under Master_vsl.
            DataSet dsTemp = new DataSet();
            eGatewayAdapter gwAdapter = new eGatewayAdapter();

            try
            {
                gwAdapter.SetGeneralAd();

                //get sender & auth details
                String sqlStat = "Select * from apply_vsl where own_refno = '" + (ownRefNo ?? "").Replace("'", "''") + "'";
                if (!(PortSqlMethod.sqlEGateway.OpenTable("apply_vsl", sqlStat, ref dsTemp, ref gwAdapter.adGeneral)))
                {
                    errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
                    return rtn;
                }

                // Only the first matching row is used. ToString on a database null returns an
                // empty string, so missing values become empty fields rather than errors.
                if (dsTemp.Tables["apply_vsl"].Rows.Count > 0)
                {
                    status.sender.fromID = senderMailbox;
                    status.sender.toID = dsTemp.Tables["apply_vsl"].Rows[0]["from_id"].ToString();
                    status.sender.docID = "AV";
                    // The send date is stamped with the current time when the data is gathered,
                    // not when the file is saved.
                    status.sender.sendDate = Utility.ConvertDateTimeToString(System.DateTime.Now);
                    status.sender.snrf = dsTemp.Tables["apply_vsl"].Rows[0]["snrf"].ToString();
                    status.auth.refNo = dsTemp.Tables["apply_vsl"].Rows[0]["refNo"].ToString();
                    status.auth.applyDate = dsTemp.Tables["apply_vsl"].Rows[0]["apply_on"].ToString();
                    status.auth.rocNo = dsTemp.Tables["apply_vsl"].Rows[0]["roc_no"].ToString();
                    status.auth.userId = dsTemp.Tables["apply_vsl"].Rows[0]["user_id"].ToString();

                    // apply_status and approve_status together decide below whether the master
                    // vessel is loaded, and vsl_id is the key used to load it.
                    status.appStatus.apply = dsTemp.Tables["apply_vsl"].Rows[0]["apply_status"].ToString();
                    status.appStatus.assignID = dsTemp.Tables["apply_vsl"].Rows[0]["vsl_id"].ToString();
                    status.appStatus.status = dsTemp.Tables["apply_vsl"].Rows[0]["approve_status"].ToString();
                    status.appStatus.remark = dsTemp.Tables["apply_vsl"].Rows[0]["approve_remark"].ToString();
                }
                else
                {
                    errMsg = "Cannot find OwnRefNo:<" + ownRefNo + "> in ApplyVslTb to generate Vsl Status.";
                    return rtn;
                }

                //get VslAssign; an approved cancel has removed its master vessel
                if (status.appStatus.status == "A" && status.appStatus.apply != "X")
                {
                    //currently is approved
                    sqlStat = "Select * from master_vessel where vsl_id = '" + (status.appStatus.assignID ?? "").Replace("'", "''") + "'";
                    if (!(PortSqlMethod.sqlEGateway.OpenTable("Master_vsl", sqlStat, ref dsTemp, ref gwAdapter.adGeneral)))
                    {
                        errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
                        return rtn;
                    }

                    // An approved application whose vessel id has no master row fails the whole
                    // run rather than sending a reply without vessel details.
                    if (dsTemp.Tables["Master_vsl"].Rows.Count > 0)
                    {
                        DataRow dr1 = dsTemp.Tables["Master_vsl"].Rows[0];
                        app.vslInfo.vslID = dr1["vsl_id"].ToString();
                        app.vslInfo.vslName = dr1["vsl_name"].ToString();
                        app.vslInfo.vslType = dr1["vsl_type"].ToString();
                        app.vslInfo.sa.acctHolderCode = dr1["acc_holder"].ToString();
                        app.vslInfo.regDate = dr1["reg_date"].ToString();
                        app.vslInfo.shipClass = dr1["ship_class"].ToString();
                        app.vslInfo.shipType = dr1["ship_type"].ToString();
                        app.vslInfo.shipSubType = dr1["ship_sub_type"].ToString();
                        app.vslInfo.conference.code = dr1["conference"].ToString();
                        app.vslInfo.consortium.code = dr1["consortium"].ToString();
                        app.vslInfo.shipLine.code = dr1["ship_line"].ToString();
                        app.vslInfo.nationality = dr1["nationality"].ToString();
                        app.vslInfo.shipFlag = dr1["ship_flag"].ToString();
                        app.vslInfo.regPort = dr1["reg_port"].ToString();
                        app.vslInfo.callSign = dr1["call_sign"].ToString();
                        // Year built and the measurement quantities go through Utility conversion
                        // helpers, and each unit code is copied as text beside its quantity.
                        app.vslInfo.yearBuild = Utility.Conv2Int(dr1["year_build"].ToString());
                        app.vslInfo.vslMeasure.grt.qty = Utility.Conv2Double(dr1["grt"].ToString());
                        app.vslInfo.vslMeasure.grt.unitCode = dr1["grt_unit"].ToString();
                        app.vslInfo.vslMeasure.nrt.qty = Utility.Conv2Double(dr1["nrt"].ToString());
                        app.vslInfo.vslMeasure.nrt.unitCode = dr1["nrt_unit"].ToString();
                        app.vslInfo.vslMeasure.loa.qty = Utility.Conv2Double(dr1["loa"].ToString());
                        app.vslInfo.vslMeasure.loa.unitCode = dr1["loa_unit"].ToString();
                        app.vslInfo.vslMeasure.dwt.qty = Utility.Conv2Double(dr1["dwt"].ToString());
                        app.vslInfo.vslMeasure.dwt.unitCode = dr1["dwt_unit"].ToString();
                        app.vslInfo.vslMeasure.dispWeight.qty = Utility.Conv2Double(dr1["disp"].ToString());
                        app.vslInfo.vslMeasure.dispWeight.unitCode = dr1["disp_unit"].ToString();
                        app.vslInfo.vslMeasure.beam.qty = Utility.Conv2Double(dr1["beam"].ToString());
                        app.vslInfo.vslMeasure.beam.unitCode = dr1["beam_unit"].ToString();
                        app.vslInfo.vslMeasure.stdDraft.qty = Utility.Conv2Double(dr1["stdDraft"].ToString());
                        app.vslInfo.vslMeasure.stdDraft.unitCode = dr1["stdDraft_unit"].ToString();
                        app.vslInfo.vslMeasure.capacity.qty = Utility.Conv2Double(dr1["capacity"].ToString());
                        app.vslInfo.vslMeasure.capacity.unitCode = dr1["capacity_unit"].ToString();
                        app.vslInfo.vslMeasure.berthDraft.qty = Utility.Conv2Double(dr1["berthDraft"].ToString());
                        app.vslInfo.vslMeasure.berthDraft.unitCode = dr1["berthDraft_unit"].ToString();
                    }
                    else
                    {
                        errMsg = "Cannot find Vsl_id:<" + status.appStatus.assignID + "> in master_vessel to generate Vsl Status.";
                        return rtn;
                    }
                }

                rtn = true;
            }
            catch (Exception e1)
            {
                // Errors here carry the exception source and message without a numeric code.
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
                // The name is "AV", then the reference number, then the current time string; for
                // example, a reference of R100 gives AVR100 followed by the time and .xml.
                // outboxDir is joined by plain concatenation, so it must end with a path
                // separator.
                fileName = "AV" + status.auth.refNo + Utility.GetNowInString() + ".xml";

                doc.Save(outboxDir + fileName);
                rtn = true;
            }
            catch (Exception ex)
            {
                // A save failure shares code 2002 with the unexpected errors caught in Start.
                errMsg = "2002 - " + ex.Message;
            }

            return rtn;
        }
    }
}
