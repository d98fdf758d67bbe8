namespace ra.port.DocClass
{
	/// <summary>
	/// Record of a file received by the gateway.
	/// </summary>
	public class IncomingTb
	{
		public string agencyName = "";
		public string applyOn = "";
		public string docType = "";
		public string fileName = "";
		public string fileType = "";
		public string fromId = "";
		public string ownRefNo = "";
		public string recvOn = "";
		public string refNo = "";
		public string rocNo = "";
		public string snrf = "";
		public string status = "";
		public string userId = "";
	}

	/// <summary>
	/// Record of a file queued or sent by the gateway.
	/// </summary>
	public class OutgoingTb
	{
		public string agencyName = "";
		public string applyOn = "";
		public string docType = "";
		public string ediCoutner = "";
		public bool fileGenerated = false;
		public string fileName = "";
		public string fileType = "";
		public string firstSendOn = "";
		public string ownRefNo = "";
		public string refNo = "";
		public int retry = 0;
		public string retrySendOn = "";
		public string rocNo = "";
		public bool send = false;
		public bool sendErr = false;
		public string snrf = "";
		public string statusRemark = "";
		public string toMailbox = "";
		public string userId = "";
	}

	/// <summary>
	/// Record of an incoming file that failed, and whether to notify its sender.
	/// </summary>
	public class IncomingError
	{
		public string agencyName = "";
		public string applyDate = "";
		public string docType = "";
		public bool enoughInfo = false;
		public string errDescr = "";
		public string fileName = "";
		public string fromSender = "";
		public bool notifySender = false;
		public string ownRefNo = "";
		public string recvOn = "";
		public string refNo = "";
		public string rocNo = "";
		public string snrf = "";
		public string source = "";
		public string userId = "";
	}

	/// <summary>
	/// Delivery status of an outgoing file, as reported by the gateway.
	/// </summary>
	public class GatewayStatus
	{
		public string fileName = "";
		public string sendError = "";
		public string sendOn = "";
		public string sendTo = "";
		public bool success = false;
	}

	/// <summary>
	/// Ship call as held in the internal voyage tables.
	/// </summary>
	public class InternalSCN
	{
		public Partner owner = new Partner();
		public string s_arrivaltime = "";
		public string s_cld = "";
		public string s_date_add = "";
		public string s_date_update = "";
		public string s_entryid = "";
		public string s_eta2 = "";
		public string s_oed = "";
		public Partner sa2 = new Partner();
		public SCNInfo scn = new SCNInfo();
	}

	/// <summary>
	/// Trader reference record and the roles the trader may act in.
	/// </summary>
	public class TraderProfile
	{
		public bool b_box = false;
		public bool b_chart = false;
		public bool b_contAgen = false;
		public bool b_exp = false;
		public bool b_fa = false;
		public bool b_ff = false;
		public bool b_haulier = false;
		public bool b_import = false;
		public bool b_owner = false;
		public bool b_sa = false;
		public bool b_stev = false;
		public bool b_tally = false;
		public string dateAdd = "";
		public string dateUpdate = "";
		public string entryID = "";
		public Partner trader = new Partner();
	}

	/// <summary>
	/// Generic code table record: code, description and type.
	/// </summary>
	public class CommonClass
	{
		public string code = "";
		public string desc = "";
		public string entry_id = "";
		public string type = "";
	}

	/// <summary>
	/// CCL code reference record.
	/// </summary>
	public class CCLCode
	{
		public string ccl_code = "";
		public string ccl_desc = "";
		public string ccl_ind = "";
		public string entry_id = "";
	}

	/// <summary>
	/// Equipment code reference record.
	/// </summary>
	public class Equipment
	{
		public string entryID = "";
		public string equip_code = "";
		public string equip_model = "";
		public string equip_name = "";
	}

	/// <summary>
	/// Cargo detail reference record.
	/// </summary>
	public class RefCargoDtls
	{
		public string cargo_dtls = "";
		public string category = "";
		public string entryID = "";
		public string equipment = "";
		public string manifest = "";
		public string mft_desc = "";
		public string rgo_code = "";
		public string rgo_type = "";
		public string tpgh_code = "";
	}

	/// <summary>
	/// Shift category reference record.
	/// </summary>
	public class ShiftCat
	{
		public double d_chargerate = 0;
		public string entry_id = "";
		public string shift_code = "";
		public string shift_desc = "";
	}

	/// <summary>
	/// Standard code record. s_err receives the error text when saving it fails.
	/// </summary>
	public class StandardCode
	{
		public double d_charge_rate = 0;
		public string s_code = "";
		public string s_desc = "";
		public string s_err = "";
		public string s_remark = "";
	}
}
