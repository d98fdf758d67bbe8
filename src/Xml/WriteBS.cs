/*
 * Builds a STATUS XML reply for a simultaneous booking, keyed by ownRefNo, and saves it to the
 * outbox folder. Start chains GetBSVar, GenerateNodes and SaveXmlDoc and returns false at the
 * first step that fails, leaving the reason in errMsg. GetBSVar takes sender, authentication and
 * approval fields from the first matching book_simultaneous_hdr row. It then loads the full
 * booking into app through ProcessBS. GenerateNodes lays out sender, authentication, status and
 * booking sections under a STATUS root. SaveXmlDoc writes the result and leaves the generated name
 * in fileName.
 */
using System;
using System.Xml;
using System.Data;

namespace ra.port.eGatewayLib.Xml
{
    public class WriteBS
    {
        WriteXmlUtil xmlUtil = new WriteXmlUtil();
        /// <summary>
        /// Carries the values copied from the header row; GenerateNodes serialises it and
        /// SaveXmlDoc takes refNo from it.
        /// </summary>
        ra.port.DocClass.Status status = new ra.port.DocClass.Status();
        XmlDocument doc = new XmlDocument();
        /// <summary>
        /// Overwritten in GetBSVar with the booking returned by ProcessBS.
        /// </summary>
        ra.port.DocClass.BookSimultaneous app = new ra.port.DocClass.BookSimultaneous();

        public string ownRefNo = "";
        public string fileName = "";
        public string senderMailbox = "";
        /// <summary>
        /// Concatenated with the file name without a separator, so the caller supplies a trailing
        /// one.
        /// </summary>
        public string outboxDir = "";
        /// <summary>
        /// Error Message
        /// </summary>
        public string errMsg = "";

        public WriteBS() { }

        /// <summary>
        /// Main Method to write BS status Xml 
        /// </summary>
        /// <returns>'true' for sucessful</returns>
        public bool Start()
        {
            bool b = false;
            try
            {
                // Later steps read fields that GetBSVar fills, so the order cannot change.
                if (!GetBSVar()) return b;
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
                // The root is added to doc only after all four sections are written, so doc stays
                // empty when a helper fails.
                XmlElement mainRoot = doc.CreateElement("STATUS");

                if (!xmlUtil.SetSenderInfo(ref doc, ref mainRoot, ref status.sender, ref errMsg)) return b;
                if (!xmlUtil.SetAuthentication(ref doc, ref mainRoot, ref status.auth, ref errMsg)) return b;
                if (!xmlUtil.SetStatus(ref doc, ref mainRoot, ref status.appStatus, ref errMsg)) return b;
                // SetST writes the booking section from app.
                if (!xmlUtil.SetST(ref doc, ref mainRoot, ref app, ref errMsg)) return b;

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
        private bool GetBSVar()
        {
            bool b = false;
            DataSet ds = new DataSet();
            eGatewayAdapter egtAdp = new eGatewayAdapter();
            try
            {
                egtAdp.SetGeneralAd();

                // Doubling single quotes keeps a quote inside ownRefNo from ending the literal,
                // and a null value becomes an empty string.
                string strSql = "Select * from book_simultaneous_hdr where own_refno = '" + (ownRefNo ?? "").Replace("'", "''") + "'";
                if (!PortSqlMethod.sqlEGateway.OpenTable("book_simultaneous_hdr", strSql, ref ds, ref egtAdp.adGeneral))
                {
                    errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
                    return b;
                }


                // Only the first matching row is read.
                if (ds.Tables["book_simultaneous_hdr"].Rows.Count > 0)
                {
                    status.sender.fromID = senderMailbox;
                    status.sender.toID = ds.Tables["book_simultaneous_hdr"].Rows[0]["from_id"].ToString();
                    // The document type is fixed as "BS", and sendDate is left empty.
                    status.sender.docID = "BS";
                    status.sender.sendDate = "";
                    status.sender.snrf = ds.Tables["book_simultaneous_hdr"].Rows[0]["snrf"].ToString();

                    status.auth.refNo = ds.Tables["book_simultaneous_hdr"].Rows[0]["refNo"].ToString();
                    status.auth.applyDate = ds.Tables["book_simultaneous_hdr"].Rows[0]["apply_on"].ToString();
                    status.auth.rocNo = ds.Tables["book_simultaneous_hdr"].Rows[0]["roc_no"].ToString();
                    status.auth.userId = ds.Tables["book_simultaneous_hdr"].Rows[0]["user_id"].ToString();

                    status.appStatus.status = ds.Tables["book_simultaneous_hdr"].Rows[0]["approve_status"].ToString();
                    status.appStatus.remark = ds.Tables["book_simultaneous_hdr"].Rows[0]["approve_remark"].ToString();
                }
                else
                {
                    // This text differs from the one used when ProcessBS fails, so errMsg shows
                    // which of the two lookups stopped the run.
                    errMsg = "Cannot find OwnRefNo:<" + ownRefNo + "> in ApplyBWTb";
                    return b;
                }

                // Loads the full booking for the same ownRefNo after the header row has been
                // found.
                ProcessBS pBS = new ProcessBS();
                if (!pBS.GetApplyBS(ownRefNo))
                {
                    errMsg = "Cannot find OwnRefNo:<" + ownRefNo + "> in ApplyBSTb";
                    return b;
                }

                // app refers to the object held by pBS.
                app = pBS.appBS;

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
                // For example, refNo "55" gives "BS55" followed by the timestamp text and ".xml".
                fileName = "BS" + status.auth.refNo + Utility.GetNowInString() + ".xml";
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
