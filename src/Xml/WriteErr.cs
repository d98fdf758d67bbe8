/*
 * Writes an EXCEPTION XML message back to a sender, built from the error row stored for an
 * incoming document. The caller sets ownRefNo, senderMailbox and outboxDir first. Start then reads
 * the IncomingError row, builds the document and saves it, stopping at the first step that fails
 * with the reason in errMsg. fileName holds the name of the saved file.
 */
using System;
using System.Xml; 
using System.Data;
using System.Windows.Forms;
using ra.port.DocClass;

namespace ra.port.eGatewayLib.Xml
{
	public class WriteErr
	{
		WriteXmlUtil xmlUtil = new WriteXmlUtil();
		ExceptionErr err = new ExceptionErr();
		

		public string ownRefNo = "";
		public string fileName = "";
		public string senderMailbox = "";
		public string outboxDir = "";
		public string errMsg = "";

		/// <summary>
		/// Built once per instance, so a second Start on the same object would try to append a
		/// second root element and fail.
		/// </summary>
		System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
		
		public WriteErr()
		{}

		private static string SqlQuote(string value)
		{
			return value == null ? "" : value.Replace("'", "''");
		}
		
		public bool Start()
		{
			bool blnDoXml = false;
			try
			{
				if(!GetIncomingErrVar()) return blnDoXml;
				if(!GenerateNodes()) return blnDoXml;
				if(!SaveXmlDoc()) return blnDoXml;

				blnDoXml = true;
			}
			catch(Exception e)
			{
				errMsg = "2002 - " + e.Message;
			}
			return blnDoXml;
		}

		private bool GenerateNodes()
		{
			bool blnGen = false;
			try
			{
				//Level 1 Node - Root
				XmlElement xmlRoot = doc.CreateElement("EXCEPTION");

				//Level 2 Node - Children of Root
				if(!xmlUtil.SetSenderInfo(ref doc,ref xmlRoot,ref err.sender,ref errMsg)) return blnGen; //Sender Info
				if(!xmlUtil.SetAuthentication(ref doc,ref xmlRoot,ref err.auth,ref errMsg)) return blnGen; //Authentication
				// The text read from err_descr becomes the ERROR child, placed after the sender
				// and authentication blocks.
				xmlUtil.AddTagValue(ref xmlRoot,ref doc,"ERROR",err.errDescr);				
				
				//Append Root Node to Document as Document Element
				doc.AppendChild(xmlRoot);

				blnGen = true;
			}
			catch(Exception e)
			{
				errMsg = e.TargetSite.Name + "\n" + e.Source + "\n" + e.Message;
			}
			return blnGen;
		}

		private bool GetIncomingErrVar()
		{
			bool blnGet = false;
			DataSet ds = new DataSet();	
			eGatewayAdapter gwAdapter = new eGatewayAdapter();
			
			try
			{
				gwAdapter.SetGeneralAd();

				string sqlStr = "Select * from IncomingError where own_refno = '" + SqlQuote(ownRefNo) + "'";

				if(!PortSqlMethod.sqlEGateway.OpenTable("IncomingErr",sqlStr,ref ds,ref gwAdapter.adGeneral))
				{
					errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
					return blnGet;
				}

				// Only the first matching row is used. The reply's sender is our mailbox and its
				// recipient is the original from_id, so the message goes back to whoever sent the
				// document; the send date is left empty.
				if(ds.Tables["IncomingErr"].Rows.Count > 0)
				{					
					err.sender.fromID = senderMailbox;
					err.sender.toID = ds.Tables["IncomingErr"].Rows[0]["from_id"].ToString();
					err.sender.docID = ds.Tables["IncomingErr"].Rows[0]["doc_type"].ToString();
					err.sender.sendDate = "";
					err.sender.snrf = ds.Tables["IncomingErr"].Rows[0]["snrf"].ToString();
					
					err.auth.refNo = ds.Tables["IncomingErr"].Rows[0]["refNo"].ToString();
					err.auth.applyDate = ds.Tables["IncomingErr"].Rows[0]["apply_date"].ToString();
					err.auth.rocNo = ds.Tables["IncomingErr"].Rows[0]["roc_no"].ToString();
					err.auth.userId = ds.Tables["IncomingErr"].Rows[0]["user_id"].ToString();

					err.errDescr = ds.Tables["IncomingErr"].Rows[0]["err_descr"].ToString();
				}
				else
				{
					errMsg = "Cannot find OwnRefNo:<" + ownRefNo + "> in IncomingErrTb to generate EXCEPTION.";
					return blnGet;
				}

				blnGet = true;
			}
			catch(Exception e) 
			{
				errMsg = e.Source + "\n" + e.Message;
				blnGet = false;
			}
			finally
			{
				gwAdapter = null;
				ds = null;
			}
			return blnGet;
		}

		private bool SaveXmlDoc()
		{
			bool blnSave = false;
			try
			{
				//Save Xml Document to file
				fileName = "ERR" + err.sender.docID + err.auth.refNo + Utility.GetNowInString() + ".xml";
				doc.Save(outboxDir+fileName);

				blnSave = true;
			}
			catch(Exception e)
			{
				errMsg = "2002 - " + e.Message;
			}
			return blnSave;
		}
	}
}
