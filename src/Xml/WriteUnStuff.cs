/*
 * Builds a STATUS XML reply for an unstuff application and saves it to the outbox. The caller sets
 * ownRefNo, senderMailbox and outboxDir, then calls Start, which runs three steps in order.
 * GetUnStuffVar reads the unstuff_hdr row to fill the status sender and authentication, and loads
 * the application through ProcessUnstuff. GenerateNodes adds sender, authentication, status and
 * unstuff-instruction nodes under one root. SaveXmlDoc writes the file and records its name in
 * fileName.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Xml;

namespace ra.port.eGatewayLib.Xml
{
	/// <summary> Summary description for WriteUnStuff. </summary>
	public class WriteUnStuff
	{
		private WriteXmlUtil xmlUtil = new WriteXmlUtil();
		private ra.port.DocClass.Status status = new ra.port.DocClass.Status();
		private System.Xml.XmlDocument doc = new XmlDocument();
		private ra.port.DocClass.Stuff app = new ra.port.DocClass.Stuff();
		public string ownRefNo = "";
		public string fileName = "";
		public string senderMailbox = "";
		public string outboxDir= "";
		public string errMsg = "";

		public WriteUnStuff()
		{
		}

		public bool Start()
		{
			bool bRet = false;
			try
			{
				if (!GetUnStuffVar()) return bRet;
				if (!this.GenerateNodes()) return bRet;
				if (!SaveXmlDoc()) return bRet;
				bRet = true;
			}
			catch(Exception e)
			{
				this.errMsg = "2002 - "+e.Message;
			}
			return bRet;
		}

		private bool GenerateNodes()
		{
			bool bRet = false;
			try
			{
				XmlElement root = doc.CreateElement("STATUS");
				if (!xmlUtil.SetSenderInfo(ref doc,ref root,ref status.sender,ref errMsg)) return bRet;
				if (!xmlUtil.SetAuthentication(ref doc,ref root,ref status.auth,ref errMsg)) return bRet;
				if (!xmlUtil.SetStatus(ref doc,ref root,ref status.appStatus,ref errMsg)) return bRet;
				if (!xmlUtil.SetInstructionUnstuffInfo(ref doc,ref root, ref app,ref errMsg)) return bRet;
				doc.AppendChild(root);
				bRet = true;
			}
			catch(Exception e)
			{
				this.errMsg = e.TargetSite.Name+"\n"+e.Source+"\n"+e.Message;
			}
			return bRet;
		}

		private bool GetUnStuffVar()
		{
			bool bRet = false;
			DataSet ds = new DataSet();
			eGatewayAdapter ad = new eGatewayAdapter();

			try
			{
				ad.SetGeneralAd();
				// Single quotes in ownRefNo are doubled so the value stays inside the SQL literal.
				string sqlStmt = "Select * from unstuff_hdr where own_refno = '"+(this.ownRefNo == null ? "" : this.ownRefNo.Replace("'", "''"))+"'";
				if (!PortSqlMethod.sqlEGateway.OpenTable("unstuff_hdr", sqlStmt, ref ds, ref ad.adGeneral))
				{
					this.errMsg =  PortSqlMethod.sqlEGateway.GetErrorMsg;
					return bRet;
				}
				if (ds.Tables["unstuff_hdr"].Rows.Count > 0)
				{
					// The reply goes from senderMailbox back to the header's from_id with doc ID
					// "UST"; the status and remark stay empty.
					this.status.sender.fromID = senderMailbox;
					this.status.sender.toID = ds.Tables["unstuff_hdr"].Rows[0]["from_id"].ToString();
					this.status.sender.docID = "UST";
					this.status.sender.sendDate = "";
					this.status.sender.snrf = ds.Tables["unstuff_hdr"].Rows[0]["snrf"].ToString();
					this.status.auth.refNo = ds.Tables["unstuff_hdr"].Rows[0]["refNo"].ToString();
					this.status.auth.applyDate = ds.Tables["unstuff_hdr"].Rows[0]["prepared_on"].ToString();
					this.status.auth.rocNo = ds.Tables["unstuff_hdr"].Rows[0]["roc_no"].ToString();
					this.status.auth.userId = ds.Tables["unstuff_hdr"].Rows[0]["user_id"].ToString();
					this.status.appStatus.status = "";
					this.status.appStatus.remark = "";
				}
				else
				{
					this.errMsg = "Cannot find OwnRefNo:<"+ownRefNo+"> in ApplyUnstuffTb to generate Unstuff.";
					return bRet;
				}
				// A header that exists but that ProcessUnstuff cannot load gives the same
				// not-found message.
				ra.port.eGatewayLib.ProcessUnstuff proc = new ra.port.eGatewayLib.ProcessUnstuff();
				if (!proc.GetUnstuffInfo(ownRefNo))
				{
					this.errMsg = "Cannot find OwnRefNo:<"+ownRefNo+"> in ApplyUnstuffTb to generate Unstuff.";
					return bRet;
				}
				app = proc.appUnstuff;
				bRet = true;
			}
			catch(Exception e)
			{
				this.errMsg = e.Source+"\n"+e.Message;
				bRet = false;
			}
			finally
			{
				ad = null;
				ds = null;
			}

			return bRet;
		}

		private bool SaveXmlDoc()
		{
			bool bRet = false;
			try
			{
				//save xml file to outbox directory and return the filename
				this.fileName = "UST"+this.status.auth.refNo+Utility.GetNowInString()+".xml";
				doc.Save(this.outboxDir+this.fileName);
				bRet = true;
			}
			catch (Exception e)
			{
				this.errMsg =  "2002 - "+e.Message;
			}
			return bRet;
		}
	}
}
