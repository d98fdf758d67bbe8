namespace ra.port.DocClass
{
	/// <summary>
	/// Message envelope: sender, receiver and message identification.
	/// </summary>
	public class SenderInfo
	{
		public string docID = "";
		public string fromID = "";
		public string sendDate = "";
		public string snrf = "";
		public string source = "";
		public string toID = "";
	}

	/// <summary>
	/// Applicant authentication and the reference numbers of the application.
	/// </summary>
	public class Authentication
	{
		public string applyDate = "";
		public string own_refNo = "";
		public string refNo = "";
		public string rocNo = "";
		public string userId = "";
	}

	/// <summary>
	/// Application header: own reference number and application and approval status.
	/// </summary>
	public class AppHeader
	{
		public string acc_holder = "";
		public string apply_on = "";
		public string apply_remark = "";
		public string apply_status = "";
		public string approve_by = "";
		public string approve_on = "";
		public string approve_remark = "";
		public string approve_status = "";
		public bool bFromGLEX = false;
		public bool eDoc = false;
		public string note = "";
		public string own_refNo = "";
		public string Reason = "";
		public string refNo = "";
		public string rocNo = "";
		public string snrf = "";
		public string userId = "";
	}

	/// <summary>
	/// Status returned for an application.
	/// </summary>
	public class AppStatus
	{
		public string apply = "";
		public string assignID = "";
		public string remark = "";
		public string status = "";
	}

	/// <summary>
	/// Person or company that submits an application.
	/// </summary>
	public class ApplicantInfo
	{
		public string company = "";
		public string ic = "";
		public string name = "";
		public string phone = "";
	}

	/// <summary>
	/// Payment details of a booking.
	/// </summary>
	public class PayInfo
	{
		public string s_ChargeToAcct = "";
	}

	/// <summary>
	/// A party named in a document: agent, owner, operator, trader and so on.
	/// </summary>
	public class Partner
	{
		public string acctHolderCode = "";
		public string addr1 = "";
		public string addr2 = "";
		public string addr3 = "";
		public string addr4 = "";
		public string code = "";
		public string contact_name = "";
		public string customCode = "";
		public string fax = "";
		public string name = "";
		public string shortName = "";
		public string sType = "";
		public string tel = "";
		public string tlx = "";
	}
}
