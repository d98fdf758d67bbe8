/*
 * Holds the gateway settings: connection details for a main and an internal SQL database, mailbox
 * folder paths, service names, EDI sender and mailbox profiles, and two flags. ConfigXml fills it
 * from an XML file and writes it back, and each string starts empty.
 */
namespace ra.port.eGatewayLib
{
	public class Config
	{
		public string server = "";
		public string database = "";
		public string user = "";
		public string pwd = "";
		public string inbox = "";
		public string read = "";
		public string invalid = "";
		public string outbox = "";
		public string sent = "";
		public string gatewayNotify = "";

		/// <summary>
		/// Stays 1 when the file has no SendChkMinute element.
		/// </summary>
		public int sendChkMinute = 1;

		/// <summary>
		/// ConfigXml sets these flags to true only when the element text is exactly "1".
		/// </summary>
		public bool autoVesselAssign = false;
		public bool autoSCNAssign = false;

		public string recvSvrName = "";
		public string sendSvrName = "";
		public string gatewaySvrName = "";

		public string internalServer = "";
		public string internalDatabase = "";
		public string internalUser = "";
		public string internalPwd = "";

		// EDI Profile for GL EX   
		public string GLEXSender = "";   
		public string GLEXMailbox = "";

		// EDI Profile for Custom 
		public string CustomSender = "";
		public string CustomMailbox = "";

		// EDI Profile for VIS  
		public string VISSender = "";
		public string VISMailbox = "";

		public string customPwd = "";
		public string visPwd = "";

		public Config()
		{}	//End Config		
	}
}
