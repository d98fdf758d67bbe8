/*
 * Writes an XML STATUS reply for an other-service booking. GetOSerVar reads the booking header
 * from book_otherSer_hdr and the application through ProcessOSer, GenerateNodes builds the
 * document, and SaveXmlDoc writes it to the outbox. Callers set ownRefNo, senderMailbox and
 * outboxDir before Start, then read fileName or errMsg. Each step returns false on failure, and
 * Start stops at the first one.
 */
using System;
using System.Xml;
using ra.port.DocClass;
using static ra.port.eGatewayLib.PortSqlMethod;
using System.Data;

namespace ra.port.eGatewayLib.Xml
{
	public class WriteLCBOtherSer
	{
		private WriteXmlUtil  xmlUtil = new WriteXmlUtil();
		private Status        status  = new Status();
		private XmlDocument   doc     = new XmlDocument();
		private ApplyOtherService app = new ApplyOtherService();

		public string ownRefNo     = "";
		public string fileName     = "";
		public string senderMailbox = "";
		public string outboxDir    = "";
		public string errMsg       = "";
		
		public WriteLCBOtherSer()
		{

		}
		public bool Start()
		{
			bool Result = false;
			try
			{
				if (!GetOSerVar())    return Result; 
				if (!GenerateNodes()) return Result;
				if (!SaveXmlDoc())    return Result;

				Result = true;	
			}
			catch(Exception E)	{errMsg = "2002 - " + E.Message;}
			return Result;
		}

		private bool GenerateNodes()
		{
			bool Result  = false;
			try
			{
				// Sections are added under this root in a fixed order, and the root joins the
				// document only after all four succeed.
				XmlElement element = doc.CreateElement("STATUS");

				if (!xmlUtil.SetSenderInfo(ref doc, ref element, 
					ref status.sender, ref errMsg)) return Result;

				if (!xmlUtil.SetAuthentication(ref doc, ref element, 
					ref status.auth, ref errMsg)) return Result;

				if (!xmlUtil.SetStatus(ref doc, ref element, ref status.appStatus, ref errMsg)) return Result;

				if (!xmlUtil.SetOS(ref doc, ref element, ref app, ref errMsg)) return Result;
				
				// An XmlDocument holds one root element, so generating twice on the same instance
				// throws here.
				doc.AppendChild(element);

				Result = true;
			}
			catch(Exception E)	{errMsg = E.TargetSite.Name + "\n" + E.Source + "\n" + E.Message;}
			return Result;
		}

		private bool GetOSerVar()
		{
			bool Result = false;
			DataSet    ds = new DataSet();
			eGatewayAdapter adapter = new eGatewayAdapter();
			try
			{
				adapter.SetGeneralAd();

				// Single quotes are doubled so the reference stays inside the SQL string literal.
				string refNo = ownRefNo == null ? null : ownRefNo.Replace("'", "''");
				string sql = "Select * from book_otherSer_hdr where own_refno = '" + refNo + "'";
				if (!sqlEGateway.OpenTable("book_otherSer_hdr", sql, ref ds, ref adapter.adGeneral))
				{
					errMsg = sqlEGateway.GetErrorMsg; return Result;
				}
				
				// Only the first matching header row is read, and an empty result ends the step
				// with an error.
				if (ds.Tables["book_otherSer_hdr"].Rows.Count > 0)
				{
					status.sender.fromID   = senderMailbox;
					status.sender.toID     = ds.Tables["book_otherSer_hdr"].Rows[0]["from_id"].ToString();
					status.sender.docID    = "OS";
					status.sender.sendDate = ""; //set in WriteXmlUtil - SetSenderInfo
					status.sender.snrf     = ds.Tables["book_otherSer_hdr"].Rows[0]["snrf"].ToString();

					// This reference number also becomes part of the saved file name.
					status.auth.refNo        = ds.Tables["book_otherSer_hdr"].Rows[0]["refNo"].ToString();
					status.auth.applyDate    = ds.Tables["book_otherSer_hdr"].Rows[0]["apply_on"].ToString();
					status.auth.rocNo        = ds.Tables["book_otherSer_hdr"].Rows[0]["roc_no"].ToString();
					status.auth.userId       = ds.Tables["book_otherSer_hdr"].Rows[0]["user_id"].ToString();

					status.appStatus.status = ds.Tables["book_otherSer_hdr"].Rows[0]["approve_status"].ToString();
					status.appStatus.remark = ds.Tables["book_otherSer_hdr"].Rows[0]["approve_remark"].ToString();
				}
				else{ errMsg = "Cannot find OwnRefNo:<" + ownRefNo + "> in BookOtherSerTb"; return Result;}

				ProcessOSer OSer = new ProcessOSer();
				// A second lookup loads the full application for the OS section, and its failure
				// reports the same message as a missing header.
				if (!OSer.GetApplyOSer(ownRefNo )) { errMsg = "Cannot find OwnRefNo:<" + ownRefNo + "> in BookOtherSerTb"; return Result;}
					
					app = OSer.appOSer;
				Result = true;
			}
			catch (Exception E) { errMsg = E.Source + "\n" + E.Message; Result = false; }
			finally { adapter = null; ds = null; }
			return Result;
		}
			
		private bool SaveXmlDoc()
		{
			bool Result = false;
			try
			{
				// The name is "OS", the reference number and the current time string, so refNo
				// "A1" gives "OSA1" followed by the time and ".xml". outboxDir is joined without a
				// separator, so it must end with one.
				fileName = "OS" + status.auth.refNo + Utility.GetNowInString() + ".xml";
				doc.Save(outboxDir + fileName);
				Result = true;
			}
			catch(Exception E)	{errMsg = "2002 - " + E.Message;}
			return Result;
		}
	}
}
