/*
 * Builds the STATUS reply for a pilot booking and saves it as an XML file in an outbox directory.
 * Callers set ownRefNo, senderMailbox and outboxDir, then call Start, which runs three steps in a
 * fixed order. GetBPVar reads the booking row and the full application from the database,
 * GenerateNodes turns them into the document, and SaveXmlDoc writes it and sets fileName. The
 * first step that fails stops the chain and leaves its reason in errMsg.
 */
using System;
using System.Xml;
using System.Data;
using System.Windows.Forms;

using ra.port.DocClass;


namespace ra.port.eGatewayLib.Xml
{
    /// <summary>
    /// Summary description for WriteBP.
    /// </summary>
    public class WriteBP
    {

	private WriteXmlUtil	xmlUtil	= new WriteXmlUtil();
	private Status		status	= new Status();
	private XmlDocument	doc	= new XmlDocument();
	private BookingPilot	app	= new BookingPilot();

    /// <summary>
    /// Key of the book_pilotage row to answer; it must be set before Start.
    /// </summary>
    public string		ownRefNo	= "";
    public string		fileName	= "";
    public string		senderMailbox	= "";
    public string		outboxDir	= "";
    public string		errMsg		= "";

        public WriteBP()
	{
        }

        public bool Start()
        {
            bool bflag = false;
			
            try
            {
                if (!GetBPVar())	return bflag;
                if (!GenerateNodes())	return bflag;
                if (!SaveXmlDoc())	return bflag;
					
                bflag = true;
            }
            catch (Exception ee)
            {
                errMsg = "2002 - " + ee.Message;
            }

            return bflag;
        }

        private bool GenerateNodes()
        {
            bool bflag = false;

            try
            {
		XmlElement root;
							
                root = doc.CreateElement("STATUS");

		// Each setter writes its own reason into errMsg on failure; the root is attached to doc
		// only after all four succeed.
		if( !xmlUtil.SetSenderInfo( ref doc, ref root, ref status.sender, ref errMsg ) ) return bflag;
		if( !xmlUtil.SetAuthentication( ref doc, ref root, ref status.auth, ref errMsg ) ) return bflag;
		if( !xmlUtil.SetStatus( ref doc, ref root, ref status.appStatus, ref errMsg ) ) return bflag;
		if( !xmlUtil.SetBookPilotInfo( ref doc, ref root, ref app, ref errMsg ) ) return bflag;

		doc.AppendChild(root);
		bflag = true;
            }
	    catch (System.Exception ex)
	    {
		errMsg = ex.TargetSite.Name + "\n" + ex.Source + "\n" + ex.Message;
	    }

            return bflag;
        }

        private bool GetBPVar()
        {
            bool bflag = false;
			
	    DataSet ds         = new DataSet();
            eGatewayAdapter	gwAdapter = new eGatewayAdapter();
			
		try
		{
		gwAdapter.SetGeneralAd();

		string Sql = "Select * from book_pilotage where own_refno = '" + (ownRefNo == null ? ownRefNo : ownRefNo.Replace("'", "''")) +"'"; 

		if (!PortSqlMethod.sqlEGateway.OpenTable("book_pilotage", Sql, ref ds,ref gwAdapter.adGeneral ))
		{
		    errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
		    return bflag;
		}

		// Only the first matching row is used.
		if (ds.Tables["book_pilotage"].Rows.Count > 0)
		{              
		    // The reply reverses direction: it is sent from senderMailbox to the mailbox the
		    // booking came from, and sendDate is left empty.
		    status.sender.fromID    = senderMailbox;
		    status.sender.toID	    = ds.Tables["book_pilotage"].Rows[0]["from_id"].ToString();
		    status.sender.docID	    = "BP";
		    status.sender.sendDate  = "";
		    status.sender.snrf	    = ds.Tables["book_pilotage"].Rows[0]["snrf"].ToString();
								
		    status.auth.refNo	    = ds.Tables["book_pilotage"].Rows[0]["refNo"].ToString();
		    status.auth.applyDate   = ds.Tables["book_pilotage"].Rows[0]["apply_on"].ToString();
		    status.auth.rocNo	    = ds.Tables["book_pilotage"].Rows[0]["roc_no"].ToString();
		    status.auth.userId	    = ds.Tables["book_pilotage"].Rows[0]["user_id"].ToString();
								
		    status.appStatus.status = ds.Tables["book_pilotage"].Rows[0]["approve_status"].ToString();
		    status.appStatus.remark = ds.Tables["book_pilotage"].Rows[0]["approve_remark"].ToString();
		}
		else
		{
		    errMsg = "Cannot find OwnRefNo:<" + ownRefNo + "> in ApplyBPTb.";
		    return bflag;
		}

		// The booking body used by SetBookPilotInfo comes from ProcessBP; the row above supplies
		// only the header and status fields.
		ProcessBP pb = new ProcessBP();
		if( !pb.GetApplyBP( ownRefNo ) )
		{
		    errMsg = "Cannot find OwnRefNo:<" + ownRefNo + "> in ApplyBPTb.";
		    return bflag;
		}

		app = pb.appBP;
								
		bflag = true;
		}
		catch (System.Exception ex)
		{
		    errMsg = ex.Source + "\n" + ex.Message;
		    bflag = false;
		}
		finally
		{
		    gwAdapter = null;
		    ds = null;
		}
            return bflag;
        }

        private bool SaveXmlDoc()
        {
            bool bflag = false;
        
            try 
            {
            // outboxDir is joined without a separator, so it must end with one. For refNo R1 and
            // outboxDir C:\out\, the file is C:\out\BPR1, followed by the current-time text and
            // .xml.
            fileName = "BP" + status.auth.refNo + Utility.GetNowInString() + ".xml";
            doc.Save(outboxDir + fileName);
            bflag = true;
            }
            catch (System.Exception ex)
            {
                errMsg = "2002 - " + ex.Message;
            }

            return bflag;
        }
    }		
}
