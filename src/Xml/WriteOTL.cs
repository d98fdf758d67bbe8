/*
 * Builds a STATUS reply XML for one open-TL booking and saves it in the outbox. Start runs three
 * steps in order. GetOTLVar reads the book_otl_hdr row for ownRefNo and the full application
 * through ProcessOTL. GenerateNodes adds sender, authentication, status and OTL nodes under one
 * STATUS root, and SaveXmlDoc writes the file and records its name in fileName. ownRefNo,
 * senderMailbox and outboxDir must be set before Start.
 */
using System;
using System.Xml;
using System.Data;
using ra.port.DocClass;

namespace ra.port.eGatewayLib.Xml
{
	public class WriteOTL
	{
		private WriteXmlUtil			xmlUtil = new WriteXmlUtil();
		private Status					status = new Status();
		/// <summary>
		/// There is one document per instance, so a second Start would add another root element,
		/// which XmlDocument does not allow.
		/// </summary>
		private XmlDocument				doc = new XmlDocument();
		private ApplyOpenTL				app = new ra.port.DocClass.ApplyOpenTL();
		public  string					ownRefNo = "";
		public  string					fileName = "";
		public  string					senderMailbox = "";
		public	string					outboxDir = "";
		public  string					errMsg = "";
		
		public WriteOTL()
		{
		}

		public bool Start()
		{
			bool	bRet = false;
			try
			{
				if (!GetOTLVar()) return bRet;
				if (!GenerateNodes()) return bRet;
				if (!SaveXmlDoc()) return bRet;
				bRet = true;
			}
			catch(Exception ex)
			{
				errMsg = "2002 - " + ex.Message;
			}
			return bRet;
		}

		private bool GenerateNodes()
		{
			bool	bRet = false;
			try
			{
				XmlElement	root = doc.CreateElement("STATUS");
				if (!xmlUtil.SetSenderInfo(ref doc, ref root, ref status.sender, ref errMsg)) return bRet;
				if (!xmlUtil.SetAuthentication(ref doc, ref root, ref status.auth, ref errMsg)) return bRet;
				if (!xmlUtil.SetStatus(ref doc, ref root, ref status.appStatus, ref errMsg)) return bRet;
				if (!xmlUtil.SetOTL(ref doc, ref root, ref app, ref errMsg)) return bRet;
				// The root joins the document only after all four sections have been built.
				doc.AppendChild(root);
				bRet = true;
			}
			catch(Exception ex)
			{
				errMsg = ex.TargetSite.Name + "\n" + ex.Source + "\n" + ex.Message;
			}
			return bRet;
		}

		private bool GetOTLVar()
		{
			bool			bRet = false;
			DataSet			ds = new DataSet();
			eGatewayAdapter	gw	= new eGatewayAdapter();
			try
			{
				gw.SetGeneralAd();
				// Only the first matching row is used.
				string	sqlStr = "Select * from book_otl_hdr where own_refno = '" + EscapeSql(ownRefNo) + "'";
				if (!PortSqlMethod.sqlEGateway.OpenTable("book_otl_hdr", sqlStr, ref ds, ref gw.adGeneral))
				{
					errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
					return bRet;
				}

				if (ds.Tables["book_otl_hdr"].Rows.Count > 0)
				{
					// The reply goes from senderMailbox back to the mailbox the booking came from,
					// quoting its snrf, authentication values and approval status.
					status.sender.fromID = senderMailbox;
					status.sender.toID = ds.Tables["book_otl_hdr"].Rows[0]["from_id"].ToString();
					status.sender.docID = "BO";
					status.sender.sendDate = "";
					status.sender.snrf = ds.Tables["book_otl_hdr"].Rows[0]["snrf"].ToString();
					
					status.auth.refNo = ds.Tables["book_otl_hdr"].Rows[0]["refNo"].ToString();
					status.auth.applyDate = ds.Tables["book_otl_hdr"].Rows[0]["apply_on"].ToString();
					status.auth.rocNo = ds.Tables["book_otl_hdr"].Rows[0]["roc_no"].ToString();
					status.auth.userId = ds.Tables["book_otl_hdr"].Rows[0]["user_id"].ToString();

					status.appStatus.status = ds.Tables["book_otl_hdr"].Rows[0]["approve_status"].ToString();
					status.appStatus.remark = ds.Tables["book_otl_hdr"].Rows[0]["approve_remark"].ToString();
				}
				else
				{
					errMsg = "Cannot find OwnRefNo:<" + ownRefNo + "> in GetOTLVar";
					return bRet;
				}

				// The header check runs first, so a missing booking is reported before the full
				// application is loaded.
				ProcessOTL	process = new ProcessOTL();
				if (!process.GetApplyOTL(ownRefNo))
				{
					errMsg = "Cannot find OwnRefNo:<" + ownRefNo + "> in ApplyOTLTb";
					return bRet;
				}
				
				app = process.appOTL;
				bRet = true;
			}
			catch(Exception ex)
			{
				errMsg = ex.Source + "\n" + ex.Message;
				bRet = false;
			}
			finally
			{
				gw = null;
				ds = null;
			}
			return bRet;
		}

		private bool SaveXmlDoc()
		{
			bool bRet = false;
			try
			{
				// outboxDir is joined without a separator, so it must end with one. For outboxDir
				// C:\out\ and refNo R1, the file is C:\out\BOR1, then the current time text, then
				// .xml.
				fileName = "BO" + status.auth.refNo + Utility.GetNowInString() + ".xml";
				doc.Save(outboxDir + fileName);
				bRet = true;
			}
			catch(Exception ex)
			{
				errMsg = "2002 - " + ex.Message;
			}
			return bRet;
		}

		/// <summary>
		/// Doubles single quotes and maps null to an empty string for the SQL text above.
		/// </summary>
		private static string EscapeSql(string value)
		{
			return value == null ? "" : value.Replace("'", "''");
		}
	}
}
