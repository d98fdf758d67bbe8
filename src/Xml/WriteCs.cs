/*
 * Builds a change-container-status reply as an XML file in an outbox directory. Start runs three
 * steps in order: GetCsVar loads the header row and application detail for ownRefNo, GenerateNodes
 * turns them into a STATUS document, and SaveXmlDoc writes that document under a generated name.
 * Callers set ownRefNo, senderMailbox and outboxDir first, then read fileName or errMsg.
 */
using System;
using System.Xml;
using System.Data;
using ra.port.DocClass;

namespace ra.port.eGatewayLib.Xml
{
	public class WriteCs
	{
		public string ownRefNo = "";
		public string fileName = "";
		public string senderMailbox = "";
		public string outboxDir = "";
		public string errMsg = "";

		WriteXmlUtil xmlUtil = new WriteXmlUtil();
		Status status = new Status();
		XmlDocument doc = new XmlDocument();
		ApplyChangeContStatus app = new ApplyChangeContStatus();
	
		public WriteCs()
		{
		}

		/// <summary>
		/// Each step stops the chain when it fails and leaves its own message in errMsg. The
		/// document is never reset, so one instance makes one file; a second run would add a second
		/// root element and fail.
		/// </summary>
		public bool Start()
		{
			bool retval = false;
			try
			{
				
				if( ! GetCsVar() )
					return retval;

				if( ! GenerateNodes() )
                    return retval;
				
				if( ! SaveXmlDoc() )
					return retval;

				retval = true;

			}
			catch( Exception e )
			{
				errMsg = "2002 - " + e.Message;
                return retval;
			}

			return retval;
		}

		private bool GenerateNodes()
		{
			bool retval = false;

			try
			{

				// Sections are added in the order sender, authentication, status, change detail.
				// The root joins the document only after all of them succeed.
				XmlElement eMainRoot = doc.CreateElement("STATUS");

				if( ! xmlUtil.SetSenderInfo( ref doc, ref eMainRoot,ref status.sender, ref errMsg) )
					return retval;

				if( ! xmlUtil.SetAuthentication(ref doc,ref eMainRoot,ref status.auth, ref errMsg) )
					return retval;

				if( !xmlUtil.SetStatus(ref doc,ref eMainRoot,ref status.appStatus, ref errMsg) )
					return retval;

				if( !xmlUtil.SetChangeContStatusInfo(ref doc,ref eMainRoot,ref app, ref errMsg) )
					return retval;

				doc.AppendChild(eMainRoot);

				retval = true;

			}
			catch( Exception e )
			{
				errMsg = e.TargetSite.Name + "\n" + e.Source + "\n" + e.Message;
                return retval;
			}

			return retval;

		}


		private bool GetCsVar()
		{

			bool retval = false;

			DataSet ds = new DataSet();
			eGatewayAdapter adp = new eGatewayAdapter();

			try
			{

				adp.SetGeneralAd();

				// Quotes are doubled so the value stays inside the literal: A'B becomes 'A''B'. A
				// null ownRefNo is matched as an empty string.
				string sql = @"Select * from apply_change_status_hdr where own_refno = '" + (ownRefNo ?? "").Replace("'", "''") + "'";

                if (!PortSqlMethod.sqlEGateway.OpenTable("apply_change_status_hdr", sql, ref ds, ref adp.adGeneral))
				{
					errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
					return retval;
				}

				// Only the first matching row is used. The reply is addressed to the header's
				// from_id, with this side's mailbox as sender.
				if( ds.Tables["apply_change_status_hdr"].Rows.Count > 0 )
				{

					status.sender.fromID = senderMailbox;
					status.sender.toID = ds.Tables["apply_change_status_hdr"].Rows[0]["from_id"].ToString();
					status.sender.docID = "CS";
					status.sender.sendDate = "";
					status.sender.snrf = ds.Tables["apply_change_status_hdr"].Rows[0]["snrf"].ToString();

					status.auth.refNo = ds.Tables["apply_change_status_hdr"].Rows[0]["refNo"].ToString();
					status.auth.applyDate = ds.Tables["apply_change_status_hdr"].Rows[0]["apply_on"].ToString();
					status.auth.rocNo = ds.Tables["apply_change_status_hdr"].Rows[0]["roc_no"].ToString();
					status.auth.userId = ds.Tables["apply_change_status_hdr"].Rows[0]["user_id"].ToString();

					status.appStatus.status = ds.Tables["apply_change_status_hdr"].Rows[0]["approve_status"].ToString();
					status.appStatus.remark = ds.Tables["apply_change_status_hdr"].Rows[0]["approve_remark"].ToString();
				}
				else
				{
					errMsg = "Cannot find OwnRefNo:<" + ownRefNo + "> in ApplyCsTb to generate CS Status.";
					return retval;
				}
				
				ProcessCS PS = new ProcessCS();

				if (!PS.GetApplyCS(ownRefNo))
				{
					errMsg = "Cannot find OwnRefNo:<" + ownRefNo + "> in ApplyCsTb to generate CS Status.";
					return retval;
				}

				app = PS.appCS;

				retval = true;
			}
			catch( Exception ex )
			{
				errMsg = ex.Source + "\n" + ex.Message;
				retval = false;
			}
			finally
			{
				adp = null;
				ds = null;
			}

			return retval;
		}

		private bool SaveXmlDoc()
		{

			bool retval = false;

			try
			{

				// The name joins CS, the reference number and the current time text; with refNo R1
				// it begins CSR1. outboxDir is joined as it stands, so it must end with a path
				// separator.
				fileName = "CS" + this.status.auth.refNo + Utility.GetNowInString() + ".xml";

				doc.Save( outboxDir + fileName );

				retval = true;

			}
			catch( Exception e )
			{
				errMsg = "2002 - " + e.Message;
                return retval;
			}

			return retval;

		}

	}
}
