/*
 * Writes a STATUS XML reply for the book_machine_hdr record named by ownRefNo into outboxDir.
 * Start runs three steps in order and stops at the first that returns false. GetBMVar reads the
 * header row into the status fields and loads the full application through ProcessBM.
 * GenerateNodes builds the XML from them, and SaveXmlDoc saves it and sets fileName. Callers set
 * ownRefNo, senderMailbox and outboxDir first and read errMsg on failure.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Xml;

using ra.port.eGatewayLib;
using ra.port.DocClass;
namespace ra.port.eGatewayLib.Xml
{
	public class WriteBM 
	{
		private WriteXmlUtil xmlUtil = new WriteXmlUtil();
		private Status status = new Status() ;
		private XmlDocument doc = new XmlDocument();
		private BookingMachinery app = new BookingMachinery();
		public string ownRefNo = "";
		public string fileName = "";
		public string senderMailbox = "";
		public string outboxDir = "";
		public string errMsg = "";
		public WriteBM()
		{
		}

		public bool Start()
		{
			bool ret = false;
			try
			{	
				if (!GetBMVar())
					return ret;
				if (!GenerateNodes())
					return ret;
				if (!SaveXmlDoc())
					return ret;
				ret = true;
			}
			catch (Exception e)
			{
				// Only exceptions that escape the steps get the 2002 prefix; a step that returns
				// false leaves its own errMsg.
				errMsg = "2002 - " + e.Message;
			}
			return ret;
		}

		private bool GenerateNodes()
		{
			bool ret = false;
			try
			{
				// This local shadows the status field, so the field is reached as this.status; the
				// root element is added to doc only after all four sections succeed.
				XmlElement status = doc.CreateElement("STATUS");
				if (!xmlUtil.SetSenderInfo(ref doc,ref status,ref this.status.sender, ref errMsg ))
					return ret;
				if (!xmlUtil.SetAuthentication(ref doc,ref status,ref this.status.auth, ref errMsg ))
					return ret;
				if (!xmlUtil.SetStatus(ref doc,ref status,ref this.status.appStatus, ref errMsg ))
					return ret;
				if (!xmlUtil.SetBookMachineInfo(ref doc,ref status,ref app, ref errMsg ))
					return ret;
				doc.AppendChild(status);
				ret = true;
			}
			catch(Exception e)
			{	
				errMsg = e.TargetSite.Name + "\n" + e.Source + "\n" + e.Message;
			}
			return ret;
		}

		private bool GetBMVar()
		{
			bool ret = false;
			DataSet ds = new DataSet();
			eGatewayAdapter gwAdapter = new eGatewayAdapter();
			try
			{
				gwAdapter.SetGeneralAd();
				string sql = "Select * from book_machine_hdr where own_refno = '" + (ownRefNo == null ? "" : ownRefNo.Replace("'", "''")) + "'";
                if (!PortSqlMethod.sqlEGateway.OpenTable("book_machine_hdr", sql, ref ds, ref gwAdapter.adGeneral))
				{
					errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg ;
					return ret;
				}
				if (ds.Tables["book_machine_hdr"].Rows.Count > 0)
				{
					// Roles are swapped for the reply: senderMailbox becomes fromID and the
					// record's from_id becomes toID. Only the first matching row is read.
					status.sender.fromID = senderMailbox;
					status.sender.toID	 =  ds.Tables["book_machine_hdr"].Rows[0]["from_id"].ToString() ;
					status.sender.docID	 =	"BM";
					status.sender.sendDate	 =	"";
					status.sender.snrf	 =	ds.Tables["book_machine_hdr"].Rows[0]["snrf"].ToString() ;

					status.auth.refNo		=	ds.Tables["book_machine_hdr"].Rows[0]["refNo"].ToString() ;
					status.auth.applyDate	=	ds.Tables["book_machine_hdr"].Rows[0]["apply_on"].ToString() ;
					status.auth.rocNo		=	ds.Tables["book_machine_hdr"].Rows[0]["roc_no"].ToString() ;
					status.auth.userId		=	ds.Tables["book_machine_hdr"].Rows[0]["user_id"].ToString() ;

					status.appStatus.status	=	ds.Tables["book_machine_hdr"].Rows[0]["approve_status"].ToString() ;
					status.appStatus.remark	=	ds.Tables["book_machine_hdr"].Rows[0]["approve_remark"].ToString() ;
				}
				else
				{
					errMsg = "Cannot find OwnRefNo:<" + ownRefNo + "> in ApplyBMTb";
					return ret;
				}

				ProcessBM processBM = new ProcessBM();
				if (!processBM.GetApplyBM(ownRefNo))
				{
					errMsg = "Cannot find OwnRefNo:<" + ownRefNo + "> in ApplyBMTb";
					return ret;
				}
				app = processBM.appBM;
				ret = true;
			}
			catch(Exception e)
			{
				errMsg = e.Source + "\n" + e.Message;
				ret = false;
			}
			finally
			{
				gwAdapter = null;
				ds = null;
			}
			return ret;

		}

		private bool SaveXmlDoc()
		{
			bool ret = false;
			try
			{
				// outboxDir is joined without a separator, so it must end with one; for refNo R1
				// the file name is BMR1, then the GetNowInString text, then .xml.
				fileName = "BM" + status.auth.refNo + Utility.GetNowInString()  + ".xml" ;
				doc.Save(outboxDir+ fileName);
				ret = true;
			}
			catch (Exception e)
			{
				errMsg = "2002 - " + e.Message;
			}
			return ret;
		}
	}
}
