/*
 * Builds a gate-pass status XML document for the application whose own reference number is in
 * ownRefNo and saves it into outboxDir. Callers set ownRefNo, senderMailbox and outboxDir before
 * Start, which runs GetGpVar, GenerateNodes and SaveXmlDoc in that order and stops at the first
 * step that returns false, leaving errMsg set. GetGpVar fills the status object and app from the
 * database, GenerateNodes writes them under a STATUS root, and SaveXmlDoc writes the file and
 * leaves its name in fileName.
 */
using System;
using System.Xml;
using System.Data;
using System.Data.SqlClient;
using static ra.port.eGatewayLib.PortSqlMethod;
using ra.port.eGatewayLib;
using ra.port.DocClass;

namespace ra.port.eGatewayLib.Xml
{
	/// <summary>
	/// Summary description for WriteGp.
	/// </summary>
	public class WriteGp
	{
		private WriteXmlUtil xmlUtil = new WriteXmlUtil(); 
		private Status status = new Status();
		
		private XmlDocument doc = new XmlDocument();

		private ApplyGatepass app = new ApplyGatepass();
		
		public string ownRefNo = "";
		public string fileName = "";
		public string senderMailbox = "";
		public string outboxDir = "";
		public string errMsg = "";

		public WriteGp()
		{
		}
		public bool Start()
		{
			bool bFlag =false;
			try
			{
				// The order matters: the nodes need the data GetGpVar loads, and the file name
				// needs status.auth.refNo.
				if (!GetGpVar()) return bFlag;
				if (!GenerateNodes()) return bFlag;
				if (!SaveXmlDoc()) return bFlag;
				bFlag = true;
			}
			catch(Exception e)
			{
				errMsg = "2002 - " + e.Message;
			}
			return bFlag;
		}
		private bool GenerateNodes()
		{
			bool bFlag = false;
			try
			{
				// The root is appended to doc only after every section is written, so a failing
				// helper leaves doc without a root. Each helper receives errMsg by reference and
				// writes its own message there.
				XmlElement xeRoot = (XmlElement)doc.CreateElement("STATUS");

				if (!xmlUtil.SetSenderInfo(ref doc, ref xeRoot, ref status.sender, ref errMsg)) return bFlag;
				if (!xmlUtil.SetAuthentication(ref doc, ref xeRoot, ref status.auth, ref errMsg)) return bFlag;
				if (!xmlUtil.SetStatus(ref doc, ref xeRoot, ref status.appStatus, ref errMsg)) return bFlag;
				if (!xmlUtil.SetGatePassInfo(ref doc, ref xeRoot, ref app, ref errMsg)) return bFlag;

				doc.AppendChild(xeRoot);
				bFlag = true;
			}
			catch (Exception e)
			{
				errMsg = e.TargetSite.Name + "\n" + e.Source + "\n" + e.Message;
			}
			return bFlag;
		}
		/// <summary>
		/// Two lookups must both succeed: the header row supplies the sender, authentication and
		/// status fields, and ProcessGP supplies the full application written by SetGatePassInfo.
		/// </summary>
		private bool GetGpVar()
		{
			bool bFlag = false;
			DataSet tmpDs = new DataSet();
			eGatewayAdapter tmpAd = new eGatewayAdapter();

			try
			{
				tmpAd.SetGeneralAd();
				string strSqlStr = "Select * from apply_gatepass_hdr where own_refno = '" + (ownRefNo + "").Replace("'", "''") + "'";

				if (!sqlEGateway.OpenTable("apply_gatepass_hdr",strSqlStr, ref tmpDs, ref tmpAd.adGeneral))
				{
					errMsg = sqlEGateway.GetErrorMsg;
					return bFlag;
				}
				else
				{
					if( tmpDs.Tables["apply_gatepass_hdr"].Rows.Count > 0)
					{
						// The status is addressed back to the header's from_id, with this side's
						// mailbox as fromID. docID is fixed to "GP" and sendDate is left empty.
						status.sender.fromID  = senderMailbox;
						status.sender.toID 	  = tmpDs.Tables["apply_gatepass_hdr"].Rows[0]["from_id"].ToString();
						status.sender.docID   = "GP";
						status.sender.sendDate = "";
						status.sender.snrf = tmpDs.Tables["apply_gatepass_hdr"].Rows[0]["snrf"].ToString();

						status.auth.refNo = tmpDs.Tables["apply_gatepass_hdr"].Rows[0]["refNo"].ToString();
						status.auth.applyDate = tmpDs.Tables["apply_gatepass_hdr"].Rows[0]["apply_on"].ToString();
						status.auth.rocNo = tmpDs.Tables["apply_gatepass_hdr"].Rows[0]["roc_no"].ToString();
						status.auth.userId = tmpDs.Tables["apply_gatepass_hdr"].Rows[0]["user_id"].ToString();

						// The header's eir_no is sent as the assigned id, together with the
						// approval status and remark.
						status.appStatus.assignID = tmpDs.Tables["apply_gatepass_hdr"].Rows[0]["eir_no"].ToString();
						status.appStatus.status = tmpDs.Tables["apply_gatepass_hdr"].Rows[0]["approve_status"].ToString();
						status.appStatus.remark = tmpDs.Tables["apply_gatepass_hdr"].Rows[0]["approve_remark"].ToString();
					}
					else
					{
						errMsg = "Cannot find OwnRefNo:<" + ownRefNo + "> in ApplyGPTb to generate GP Status.";
						return bFlag;
					}

					// The same message is used here as for a missing header, so errMsg does not
					// show which lookup failed.
					ProcessGP tmpProGP = new ProcessGP();
					if (!tmpProGP.GetApplyGP(ownRefNo))
					{
						errMsg = "Cannot find OwnRefNo:<" + ownRefNo + "> in ApplyGPTb to generate GP Status.";
						return bFlag;
					}
					else
					{
						app = tmpProGP.appGP;
						bFlag = true;
					}
				}
			}
			catch (Exception e)
			{
				errMsg = e.Source + "\n" + e.Message;
				bFlag = false;
			}
			finally
			{
				// Runs on every path, including the early returns inside try.
				tmpAd = null;
				tmpDs = null;
			}
			return bFlag;
		}
		private bool SaveXmlDoc()
		{
			bool bFlag = false;
			try
			{
				// The name is "GP", then refNo, then the text from GetNowInString, then ".xml".
				// For example, refNo R1 gives GPR1 followed by that text. outboxDir is joined by
				// plain concatenation, so it must end with a path separator.
				fileName = "GP" + status.auth.refNo + Utility.GetNowInString() + ".xml";
				doc.Save(outboxDir + fileName);

				bFlag = true;
			}
			catch (Exception e)
			{
				errMsg = "2002 - " + e.Message;
			}
			return bFlag;
		}
	}
}
