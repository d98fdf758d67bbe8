/*
 * Builds a STATUS XML document for an SKE load record and saves it to an outbox folder. The caller
 * sets ownRefNo, senderMailbox and outboxDir and then calls Start. Start runs GetSKEVar,
 * GenerateNodes and SaveXmlDoc in that order and stops at the first that fails. GetSKEVar fills
 * the sender and authentication parts from the ske_load_hdr row and loads the SK detail through
 * ProcessSKELD, and GenerateNodes writes these into the document. errMsg holds the reason for a
 * failure, and fileName holds the name of the saved file.
 */
using System;
using System.Windows.Forms ;
using System.Xml;
using System.Data;

using ra.port.DocClass;

namespace ra.port.eGatewayLib.Xml
{
	public class WriteSKELoad
	{
		private WriteXmlUtil xmlUtil = new WriteXmlUtil();
        private Status status = new Status();
		private XmlDocument doc = new XmlDocument();
        private SK app = new SK();

		public string ownRefNo="";
		public string fileName = "";
		public string senderMailbox = "";
		public string outboxDir = "";
		public string errMsg = "";

        public WriteSKELoad()
		{
		}

		public bool Start()
		{
			bool retVal = false;

			try
			{
                // The order matters: GenerateNodes needs status and app filled in, and SaveXmlDoc
                // builds the file name from status.auth.refNo.
                if (!GetSKEVar()) return retVal;
				if(!GenerateNodes()) return retVal;
				if(!SaveXmlDoc()) return retVal;
			
				retVal = true;
			}
			catch(Exception err)
			{
				errMsg  = "2002 - " + err.Message;
			}

			return retVal;
		}
		
		private bool GenerateNodes()
		{
			bool retVal = false;

			try
			{
                XmlElement mainRoot = doc.CreateElement("STATUS");

                //write the all info with respect to the Xml schema
                if (!xmlUtil.SetSenderInfo(ref doc, ref mainRoot, ref status.sender, ref errMsg))
                    return retVal;

                if (!xmlUtil.SetAuthentication(ref doc, ref mainRoot, ref status.auth, ref errMsg))
                    return retVal;

                if (!xmlUtil.SetStatus(ref doc, ref mainRoot, ref status.appStatus, ref errMsg))
                    return retVal;

                if (!xmlUtil.SetInstructionSKEInfo(ref doc, ref mainRoot, ref app, ref errMsg))
                    return retVal;

				// The root is attached only after all four sections were written without failure.
				doc.AppendChild(mainRoot);

				retVal = true;
			}
			catch (Exception err)
			{
				errMsg = err.TargetSite.Name +"\n"+ err.Source + "\n" + err.Message;
			}
			
			return retVal;
		}

        private bool GetSKEVar()
        {
            bool retVal = false;
            DataSet ds = new DataSet();
            eGatewayAdapter gwAdapter = new eGatewayAdapter();
            try
            {
                gwAdapter.SetGeneralAd();
                // Single quotes in ownRefNo are doubled so it stays inside the SQL literal.
                string query = "Select * from ske_load_hdr where own_refno = '" + (ownRefNo == null ? null : ownRefNo.Replace("'", "''")) + "'";

                // Execute the select command
                if (!PortSqlMethod.sqlEGateway.OpenTable("ske_load_hdr", query, ref ds, ref gwAdapter.adGeneral))
                {
                    errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
                    return retVal;
                }

                // Only the first matching row is used. With no row, the method stops with a
                // message naming ownRefNo.
                if (ds.Tables["ske_load_hdr"].Rows.Count > 0)
                {
                    // The reply goes back the way the record came: fromID is this mailbox and toID
                    // is the record's from_id.
                    status.sender.fromID = senderMailbox;
                    status.sender.toID = ds.Tables["ske_load_hdr"].Rows[0]["from_id"].ToString();
                    status.sender.docID = "SKE";
                    status.sender.sendDate = "";
                    status.sender.snrf = ds.Tables["ske_load_hdr"].Rows[0]["snrf"].ToString();

                    status.auth.refNo = ds.Tables["ske_load_hdr"].Rows[0]["refNo"].ToString();
                    status.auth.applyDate = ds.Tables["ske_load_hdr"].Rows[0]["prepared_on"].ToString();
                    status.auth.rocNo = ds.Tables["ske_load_hdr"].Rows[0]["roc_no"].ToString();
                    status.auth.userId = ds.Tables["ske_load_hdr"].Rows[0]["user_id"].ToString();

                    // Status and remark are written empty.
                    status.appStatus.status = "";
                    status.appStatus.remark = "";
                }
                else
                {
                    errMsg = "Cannot find OwnRefNo:<" + ownRefNo + "> in ApplySKETb to generate SKE LOAD.";
                    return retVal;
                }

                ProcessSKELD processSKELD = new ProcessSKELD();
                if (!processSKELD.GetSKELD(ownRefNo))
                {
                    errMsg = processSKELD.errMsg;
                    return retVal;
                }

                app = processSKELD.appskeld;

                retVal = true;
            }
            catch (Exception err)
            {
                errMsg = err.Source + "\n" + err.Message;
                retVal = false;
            }
            finally
            {
                gwAdapter = null;
                ds = null;
            }
            return retVal;
        }

        
		private bool SaveXmlDoc()
		{
			bool retVal = false;

			try
			{
				//Save XMl to outbox
				fileName = "SKE"+ status.auth.refNo + Utility.GetNowInString() + ".xml";
				// outboxDir is joined directly to the name, so it must end with a path separator.
				// The name is "SKE", then the reference number, then the current time string, then
				// ".xml".
				doc.Save(outboxDir + fileName);
				retVal = true;
			}
			catch(Exception err)
			{
				errMsg  = "2002 - " + err.Message;
			}
			return retVal;
		}
	}
}
