/*
 * Builds and saves an export booking status XML file for the one booking looked up by ownRefNo.
 * Start runs three steps in order, and a failure in any step stops the chain. GetExVar reads the
 * booking header row into the Status fields and loads the full booking through ProcessExBooking.
 * GenerateNodes turns those values into a STATUS element tree, and SaveXmlDoc writes it into
 * outboxDir. The caller sets ownRefNo, senderMailbox and outboxDir first, then reads fileName or
 * errMsg afterwards.
 */
using System;
using System.Data;
using System.Xml;
using ra.port.DocClass;

namespace ra.port.eGatewayLib.Xml
{
    public class WriteExBooking
    {
        WriteXmlUtil xmlUtil = new WriteXmlUtil();
        /// <summary>
        /// Holds the sender, authentication and approval values that GetExVar fills and
        /// GenerateNodes writes out.
        /// </summary>
        Status status = new Status();
        XmlDocument doc = new XmlDocument();

        ApplyExportBooking app = new ApplyExportBooking();
        public string ownRefNo = "";
        public string fileName = "";
        public string senderMailbox = "";
        public string outboxDir = "";
        public string errMsg = "";

        public WriteExBooking()
        {
        }
        public bool Start()
        {
            bool retVal = false;

            try
            {
                if (!GetExVar()) return retVal;//Get from apply_export_booking_hdr
                if (!GenerateNodes()) return retVal;
                if (!SaveXmlDoc()) return retVal;

                retVal = true;
            }
            catch (Exception ex)
            {
                errMsg = "2002 - " + ex.Message;
            }

            return retVal;
        }
        private bool GenerateNodes()
        {
            bool retVal = false;
            try
            {
                // Sections are added in the order sender, authentication, status, booking details.
                // The root joins the document only after every helper succeeds. A helper that
                // returns false is expected to have set errMsg through the ref argument.
                XmlElement root = doc.CreateElement("STATUS");
                if (!xmlUtil.SetSenderInfo(ref doc, ref root, ref status.sender, ref errMsg))
                    return retVal;
                if (!xmlUtil.SetAuthentication(ref doc, ref root, ref status.auth, ref errMsg))
                    return retVal;
                if (!xmlUtil.SetStatus(ref doc, ref root, ref status.appStatus, ref errMsg))
                    return retVal;

                if (!xmlUtil.SetExBookingInfo(ref doc, ref root, ref app, ref errMsg))
                    return retVal;

                doc.AppendChild(root);
                retVal = true;
            }
            catch (Exception ex)
            {
                errMsg = ex.TargetSite.Name + "\n" + ex.Source + "\n" + ex.Message;
            }

            return retVal;

        }
        private bool GetExVar()
        {
            bool retVal = false;

            DataSet ds = new DataSet();
            eGatewayAdapter adp = new eGatewayAdapter();
            try
            {
                adp.SetGeneralAd();
                string strSql;
                // Single quotes in ownRefNo are doubled before it goes into the literal, so O'Neil
                // becomes O''Neil inside the quotes; a null ownRefNo becomes an empty string.
                strSql = "Select * from apply_export_booking_hdr where own_refno = '" + (ownRefNo ?? "").Replace("'", "''") + "'";
                if (!PortSqlMethod.sqlEGateway.OpenTable("apply_export_booking_hdr",strSql,ref ds,ref adp.adGeneral))
                {
                    errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
                    return retVal;
                }
                // Only the first row is used if several rows share the reference.
                if (ds.Tables["apply_export_booking_hdr"].Rows.Count > 0)
                {
                    // The reply goes from this side's mailbox back to the from_id that sent the
                    // application; sendDate is left empty here.
                    status.sender.fromID = senderMailbox;
                    status.sender.toID = ds.Tables["apply_export_booking_hdr"].Rows[0]["from_id"].ToString();
                    status.sender.docID = "EB";
                    status.sender.sendDate = "";
                    status.sender.snrf = ds.Tables["apply_export_booking_hdr"].Rows[0]["snrf"].ToString();

                    status.auth.refNo = ds.Tables["apply_export_booking_hdr"].Rows[0]["refNo"].ToString();
                    status.auth.applyDate = ds.Tables["apply_export_booking_hdr"].Rows[0]["apply_on"].ToString();
                    status.auth.rocNo = ds.Tables["apply_export_booking_hdr"].Rows[0]["roc_no"].ToString();
                    status.auth.userId = ds.Tables["apply_export_booking_hdr"].Rows[0]["user_id"].ToString();

                    status.appStatus.assignID = ds.Tables["apply_export_booking_hdr"].Rows[0]["ied_no"].ToString();
                    status.appStatus.status = ds.Tables["apply_export_booking_hdr"].Rows[0]["approve_status"].ToString();
                    status.appStatus.remark = ds.Tables["apply_export_booking_hdr"].Rows[0]["approve_remark"].ToString();

                }
                else
                {
                    errMsg = "Cannot find OwnRefNo:<" + ownRefNo + "> in ApplyExTb to generate Export Booking Status.";
                    return retVal;
                }
                ProcessExBooking pEx = new ProcessExBooking();
                // A missing header row and a failed full load give the same message.
                if (!pEx.GetApplyEX(this.ownRefNo))
                {
                    errMsg = "Cannot find OwnRefNo:<" + ownRefNo + "> in ApplyExTb to generate Export Booking Status.";
                    return retVal;
                }

                app = pEx.appEx;

                retVal = true;
                
            }
            catch (Exception ex)
            {
                errMsg = ex.Source + "\n" + ex.Message;
                retVal = false;
            }
            finally
            {
                adp = null;

                ds = null;
            }


            return retVal;
        }
        private bool SaveXmlDoc()
        {
            bool retVal = false;

            try
            {
                // The name is "EB", then the reference number, then the current time string, then
                // ".xml"; for refNo "R1" it starts "EBR1". outboxDir is joined without a
                // separator, so it must end with one.
                fileName = "EB" + this.status.auth.refNo +
                    Utility.GetNowInString() + ".xml";
                doc.Save(outboxDir + fileName);

                retVal = true;
            }
            catch (Exception ex)
            {
                errMsg = "2002 - " + ex.Message;
            }


            return retVal;
        }

    }
}
