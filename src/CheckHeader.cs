/*
 * Checks that the sender and authentication header fields of an incoming document are filled in,
 * adding one message per empty field to errMsg. Start succeeds only when neither check adds a
 * message, and the authentication check is skipped once the sender check has failed.
 */
using System.Windows.Forms;

using ra.port.DocClass;

namespace ra.port.eGatewayLib
{
    /// <summary>
    /// Summary description for CheckHeader.
    /// </summary>
    public class CheckHeader
    {
        public SenderInfo		sender = new SenderInfo();
        public Authentication	auth = new Authentication();

		public string			errMsg = "";

        public bool Start()
        {
            // CheckSender and CheckAuth return true when a problem was found, so a true result
            // here means failure.
            if (CheckSender()) return false;
            if (CheckAuth()) return false;

            return true;
        }

        private bool CheckSender()
        {
            bool bflag = false;

            // Only an exact empty string counts as missing; a null field is not equal to "" and is
            // not reported.
            if (sender.fromID == "") errMsg += "Invalid From ID. ";
            if (sender.toID == "") errMsg += "Invalid To ID. ";
            if (sender.sendDate == "") errMsg += "Invalid Send Date. ";
            if (sender.snrf == "") errMsg += "Invalid SNRF. ";
            if (sender.docID == "") errMsg += "Invalid DocID. ";
            if (errMsg != "") bflag = true;
            
            return bflag;
        }

        private bool CheckAuth()
        {
            bool bflag = false;

            if (auth.applyDate == "") errMsg += "Invalid Submit Date. ";
            if (auth.refNo == "") errMsg += "Invalid Ref No. ";
            if (auth.rocNo == "") errMsg += "Invalid Roc No. ";
            if (auth.userId == "") errMsg += "Invalid User ID. ";
            if (errMsg != "") bflag = true;
            
            return bflag;
        }

    }
}
