/*
 * Records an incoming error document in the IncomingError table and, when the sender is fully
 * identified, queues an outgoing ERR reply to that sender. SetErrorClass copies the parsed sender
 * and authentication data into the shared IncomingError object, and it must run before Start,
 * which reads those fields. Start looks up the own reference number and builds a new IncomingError
 * row. When there is enough information it adds the Outgoing row through UpdateOutgoing, and it
 * saves both through the same DataSet and adapter.
 */
using System;
using System.Data;
using System.Windows.Forms;

using ra.port.DocClass;
using ra.port.eGatewayLib;


namespace ra.port.eGatewayLib
{
    public class ProcessIncError
    {
        eGWSqlMethod gwSql = new eGWSqlMethod();
        IncomingError error = new IncomingError();
        eGatewayAdapter gwAdapter = new eGatewayAdapter();
        DataSet ds = new DataSet();
        
        public string errMsg = "";

        public ProcessIncError()
        {
        }

        public bool Start()
        {
            bool rtn = false;
            try
            {
                gwAdapter.SetIncomingErrorAd();
                gwSql.gwAdapter = gwAdapter;
                //GetOwnRefNo
                if (!(gwSql.GetOwnRefNo(ref error.ownRefNo, error.docType)))
                {
                    errMsg = gwSql.errMsg;
                    return rtn;
                }

                // enoughInfo is set to true only when all six of these fields are non-empty, and
                // whether an outgoing reply is queued depends on this flag.
                if (error.fromSender != "" && error.refNo != "" && 
                    error.snrf != "" && error.rocNo != "" &&
                    error.userId != "" && error.applyDate != "")
                    error.enoughInfo = true;

                // top 0 returns the table's columns with no rows, giving a schema to build the new
                // row against.
                String sqlStat = "Select top 0 * from IncomingError";
                if (!(PortSqlMethod.sqlEGateway.OpenTable("IncomingError", sqlStat, ref ds, ref gwAdapter.adIncomingError)))
                {
                    errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
                    return rtn;
                }

                //create a new DataRow  --> prepare save Incoming
                DataRow newRow = ds.Tables["IncomingError"].NewRow();
                newRow["own_refNo"] = error.ownRefNo;
                newRow["from_id"] = error.fromSender;
                newRow["refNo"] = error.refNo;
                newRow["snrf"] = error.snrf;
                newRow["roc_no"] = error.rocNo;
                newRow["user_id"] = error.userId;
                newRow["agency_name"] = error.agencyName;
                newRow["file_name"] = error.fileName;
                // The dates are set only when present, so an empty string leaves the column at its
                // default instead of failing conversion.
                if (error.recvOn != "") newRow["recv_on"] = Utility.ConvertStrToDateTime(error.recvOn);
                if (error.applyDate != "") newRow["apply_date"] = Utility.ConvertStrToDateTime(error.applyDate);
                newRow["err_descr"] = error.errDescr;
                newRow["doc_type"] = error.docType;
                newRow["enough_info"] = error.enoughInfo;
                newRow["notify_sender"] = error.notifySender;

                ds.Tables["IncomingError"].Rows.Add(newRow);

                // Outgoing is saved before IncomingError, so an Outgoing failure returns before
                // the incoming error row is written.
                if (error.enoughInfo)
                {
                    if (!(UpdateOutgoing(false))) return rtn;
                    if (!(PortSqlMethod.sqlEGateway.UpdateTable("Outgoing", ref gwAdapter.adOutgoing, ref ds)))
                    {
                        errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
                        return rtn;
                    }
                }

                if (!(PortSqlMethod.sqlEGateway.UpdateTable("IncomingError", ref gwAdapter.adIncomingError, ref ds)))
                {
                    errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
                    return rtn;
                }

                rtn = true;
            }
            catch (Exception ex)
            {
                errMsg = ex.TargetSite.Name + "\n" + ex.Source + "\n" + ex.Message;
                // The ERR reference number is reverted through gwSql with the same DataSet, and
                // any message from that step is appended to errMsg.
                if (!(gwSql.RevertOwnRefNo("ERR", ref ds))) errMsg += gwSql.errMsg;
            }

            return rtn;
        }

        /// <summary>
        /// Builds an ERR outgoing record addressed back to the error's sender and stores it in the
        /// shared DataSet through SaveOutgoing, ready for Start to write the Outgoing table.
        /// bUpdate is passed straight through.
        /// </summary>
        private bool UpdateOutgoing(bool bUpdate)
        {
            bool rtn = false;
            OutgoingTb fmRN = new OutgoingTb();

            try
            {
                fmRN.ownRefNo = error.ownRefNo;
                fmRN.rocNo = error.rocNo;
                fmRN.userId = error.userId;
                fmRN.refNo = error.refNo;
                fmRN.snrf = error.snrf;
                fmRN.agencyName = error.agencyName;
                fmRN.docType = "ERR";
                fmRN.fileType = "X";
                fmRN.fileName = error.fileName;
                fmRN.applyOn = error.recvOn;
                // The record starts as not generated, not sent and with no retries, and it uses
                // the receive time as its apply date.
                fmRN.fileGenerated = false;
                fmRN.retry = 0;
                fmRN.send = false;
                fmRN.toMailbox = error.fromSender;

                if (!(gwSql.SaveOutgoing(ref fmRN, ref ds, bUpdate)))
                {
                    errMsg = gwSql.errMsg;
                    return rtn;
                }

                rtn = true;
            }
            catch (Exception e1)
            {
                errMsg = e1.Source + "\n" + e1.Message;
                rtn = false;
            }

            return rtn;
        }

        public void SetErrorClass(SenderInfo sender, Authentication auth, string fileName, string err, string docType, string agent)
        {
            error.fromSender = sender.fromID;
            error.refNo = auth.refNo;
            error.rocNo = auth.rocNo;
            error.userId = auth.userId;
            error.fileName = fileName;
            // The receive time uses a two-digit year, an abbreviated month name and a 12-hour
            // clock with AM/PM, in the current culture. Start converts it back with
            // Utility.ConvertStrToDateTime.
            error.recvOn = System.DateTime.Now.ToString("dd/MMM/yy hh:mm:ss tt");
            error.applyDate = auth.applyDate;
            error.errDescr = err;
            error.docType = docType;
            error.agencyName = agent;
            error.notifySender = false;
            error.source = sender.source;
            error.snrf = sender.snrf;
        }
    }

    public class PortGenTableType
    {
        public PortGenTableType() { }

        public static String PilotSvrType = "PST";
    }
}
