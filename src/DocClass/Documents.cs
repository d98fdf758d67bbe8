namespace ra.port.DocClass
{
	/// <summary>
	/// Acknowledgement of a message received by the gateway.
	/// </summary>
	public class Acknowlegment
	{
		public SenderInfo sender = new SenderInfo();
		public Authentication auth = new Authentication();
	}

	/// <summary>
	/// Exception message reporting that a document could not be processed.
	/// </summary>
	public class ExceptionErr
	{
		public SenderInfo sender = new SenderInfo();
		public Authentication auth = new Authentication();
		public string errDescr = "";
	}

	/// <summary>
	/// Status reply sent back to the applicant for an application or booking.
	/// </summary>
	public class Status
	{
		public SenderInfo sender = new SenderInfo();
		public Authentication auth = new Authentication();
		public AppStatus appStatus = new AppStatus();
	}

	/// <summary>
	/// Ship call number (SCN) application.
	/// </summary>
	public class ApplySCN
	{
		public SenderInfo sender = new SenderInfo();
		public Authentication auth = new Authentication();
		public AppHeader appHeader = new AppHeader();
		public ApplicantInfo applicant = new ApplicantInfo();
		public Partner charterer = new Partner();
		public Partner owner = new Partner();
		public Partner psa = new Partner();
		public Partner sa = new Partner();
		public Partner sa2 = new Partner();
		public SCNInfo scnInfo = new SCNInfo();
	}

	/// <summary>
	/// Vessel registration application.
	/// </summary>
	public class ApplyVessel
	{
		public SenderInfo senderInfo = new SenderInfo();
		public Authentication authInfo = new Authentication();
		public AppHeader appHeader = new AppHeader();
		public ApplicantInfo applicant = new ApplicantInfo();
		public VesselInfo vslInfo = new VesselInfo();
	}

	/// <summary>
	/// Application to shift a vessel from one berth to another.
	/// </summary>
	public class ApplyShiftingVsl
	{
		public SenderInfo sender = new SenderInfo();
		public Authentication auth = new Authentication();
		public AppHeader appHeader = new AppHeader();
		public ApplicantInfo applicant = new ApplicantInfo();
		public Partner sa = new Partner();
		public SCNInfo scnInfo = new SCNInfo();
		public ShiftingVslInfo shiftVessel = new ShiftingVslInfo();
	}

	/// <summary>
	/// Application to shift cargo on board a vessel.
	/// </summary>
	public class ApplyShiftCargo
	{
		public SenderInfo sender = new SenderInfo();
		public Authentication auth = new Authentication();
		public AppHeader appHeader = new AppHeader();
		public ApplicantInfo applicant = new ApplicantInfo();
		public Partner sa = new Partner();
		public SCNInfo scnInfo = new SCNInfo();
		public ShiftCargoLst shiftLst = new ShiftCargoLst();
	}

	/// <summary>
	/// Export booking application for cargo and containers.
	/// </summary>
	public class ApplyExportBooking
	{
		public SenderInfo senderInfo = new SenderInfo();
		public Authentication authInfo = new Authentication();
		public AppHeader appHeader = new AppHeader();
		public ApplicantInfo applicant = new ApplicantInfo();
		public CargoInfoLst cargoInfoLst = new CargoInfoLst();
		public Partner consignee = new Partner();
		public ContainerInfoLst contInfoLst = new ContainerInfoLst();
		public string destination = "";
		public string ex_type = "";
		public Partner exporter = new Partner();
		public string ied_no = "";
		public string remark = "";
		public SCNInfo scnInfo = new SCNInfo();
		public SMKInfo smkInfo = new SMKInfo();
	}

	/// <summary>
	/// Gate pass application for one container moving in or out.
	/// </summary>
	public class ApplyGatepass
	{
		public SenderInfo senderInfo = new SenderInfo();
		public Authentication authInfo = new Authentication();
		public AppHeader appHeader = new AppHeader();
		public ApplicantInfo applicant = new ApplicantInfo();
		public ContainerInfo contInfo = new ContainerInfo();
		public ContPartStatusLst contpartLst = new ContPartStatusLst();
		public string expiry_on = "";
		public string gp_type = "";
		public HaulierInfo haulierInfo = new HaulierInfo();
		public string s_eirNo = "";
		public string s_inOut = "";
		public string s_inOutOn = "";
		public string s_remark = "";
		public SCNInfo scnInfo = new SCNInfo();
		public SMKInfo smkInfo = new SMKInfo();
		public string Yard_loc = "";
	}

	/// <summary>
	/// Application to change the status of a list of containers.
	/// </summary>
	public class ApplyChangeContStatus
	{
		public SenderInfo sender = new SenderInfo();
		public Authentication auth = new Authentication();
		public AppHeader appHeader = new AppHeader();
		public ApplicantInfo applicant = new ApplicantInfo();
		public ContainerInfoLst contLst = new ContainerInfoLst();
		public PayInfo payInfo = new PayInfo();
		public string required_on = "";
		public string s_Change_status = "";
		public Partner sa = new Partner();
		public SCNInfo scnInfo = new SCNInfo();
	}

	/// <summary>
	/// Container inspection request. Req_Type selects which of the inspection parts applies.
	/// </summary>
	public class ApplyContInspection
	{
		public SenderInfo senderInfo = new SenderInfo();
		public Authentication authInfo = new Authentication();
		public AppHeader appHeader = new AppHeader();
		public ApplicantInfo applicant = new ApplicantInfo();
		public ContainerInfoLst contLst = new ContainerInfoLst();
		public InsFumigation Fumigation = new InsFumigation();
		public InsOpen Open = new InsOpen();
		public InsPretrip Pretrip = new InsPretrip();
		public string Req_Type = "";
		public Partner sa = new Partner();
		public SCNInfo scn = new SCNInfo();
		public InsTransfer Transfer = new InsTransfer();
		public InsWeight Weight = new InsWeight();
	}

	/// <summary>
	/// Open TL (OTL) request for a ship call, with its request lines.
	/// </summary>
	public class ApplyOpenTL
	{
		public SenderInfo sender = new SenderInfo();
		public Authentication auth = new Authentication();
		public AppHeader appHeader = new AppHeader();
		public ApplicantInfo applicant = new ApplicantInfo();
		public string berth = "";
		public OpenTLList OTlList = new OpenTLList();
		public string scn_no = "";
	}

	/// <summary>
	/// Booking of other port services for a ship call.
	/// </summary>
	public class ApplyOtherService
	{
		public SenderInfo sender = new SenderInfo();
		public Authentication auth = new Authentication();
		public AppHeader appHeader = new AppHeader();
		public ApplicantInfo applicant = new ApplicantInfo();
		public SCNInfo scnInfo = new SCNInfo();
		public OtherSerList ServiceLst = new OtherSerList();
	}

	/// <summary>
	/// Berth booking for a ship call.
	/// </summary>
	public class BookingBerth
	{
		public SenderInfo sender = new SenderInfo();
		public Authentication auth = new Authentication();
		public AppHeader appHeader = new AppHeader();
		public ApplicantInfo applicant = new ApplicantInfo();
		public string s_RequestedBerth = "";
		public string s_SpecialRequest = "";
		public Partner sa = new Partner();
		public SCNInfo scnInfo = new SCNInfo();
	}

	/// <summary>
	/// Pilotage booking for a ship call.
	/// </summary>
	public class BookingPilot
	{
		public SenderInfo sender = new SenderInfo();
		public Authentication auth = new Authentication();
		public AppHeader appHeader = new AppHeader();
		public ApplicantInfo applicant = new ApplicantInfo();
		public int iRequiredNo = 0;
		public PayInfo payInfo = new PayInfo();
		public Partner sa = new Partner();
		public string sBookDate = "";
		public SCNInfo scnInfo = new SCNInfo();
		public string sMovementType = "";
		public string sRemark = "";
		public string sRequiredOn = "";
		public string sServiceType = "";
	}

	/// <summary>
	/// Gang (labour) booking for a ship call.
	/// </summary>
	public class BookingGang
	{
		public SenderInfo sender = new SenderInfo();
		public Authentication auth = new Authentication();
		public AppHeader appHeader = new AppHeader();
		public ApplicantInfo applicant = new ApplicantInfo();
		public PayInfo payInfo = new PayInfo();
		public GangInfoLst requiredGangLst = new GangInfoLst();
		public string s_BookDate = "";
		public string s_TallyClerk = "";
		public Partner sa = new Partner();
		public SCNInfo scnInfo = new SCNInfo();
	}

	/// <summary>
	/// Machinery booking for a ship call.
	/// </summary>
	public class BookingMachinery
	{
		public SenderInfo sender = new SenderInfo();
		public Authentication auth = new Authentication();
		public AppHeader appHeader = new AppHeader();
		public ApplicantInfo applicant = new ApplicantInfo();
		public MachineInfoLst MachineryLst = new MachineInfoLst();
		public PayInfo payInfo = new PayInfo();
		public string s_bookDate = "";
		public Partner sa = new Partner();
		public SCNInfo scnInfo = new SCNInfo();
	}

	/// <summary>
	/// Food supply booking for a ship call.
	/// </summary>
	public class BookingFood
	{
		public SenderInfo sender = new SenderInfo();
		public Authentication auth = new Authentication();
		public AppHeader appHeader = new AppHeader();
		public ApplicantInfo applicant = new ApplicantInfo();
		public PayInfo payInfo = new PayInfo();
		public FoodInfoLst requiredFoodLst = new FoodInfoLst();
		public string s_bookDate = "";
		public string s_custom_reg_no = "";
		public Partner sa = new Partner();
		public SCNInfo scnInfo = new SCNInfo();
		public double ttl_ton = 0;
	}

	/// <summary>
	/// Water supply booking for a ship call.
	/// </summary>
	public class BookingWater
	{
		public SenderInfo sender = new SenderInfo();
		public Authentication auth = new Authentication();
		public AppHeader appHeader = new AppHeader();
		public ApplicantInfo applicant = new ApplicantInfo();
		public PayInfo payInfo = new PayInfo();
		public WaterInfoLst requiredWaterLst = new WaterInfoLst();
		public string s_bookDate = "";
		public string s_SvrType = "";
		public Partner sa = new Partner();
		public SCNInfo scnInfo = new SCNInfo();
	}

	/// <summary>
	/// Booking of simultaneous operations at a berth.
	/// </summary>
	public class BookSimultaneous
	{
		public SenderInfo sender = new SenderInfo();
		public Authentication auth = new Authentication();
		public AppHeader appHeader = new AppHeader();
		public ApplicantInfo applicant = new ApplicantInfo();
		public SimultaneousInfoLst requiredSTLst = new SimultaneousInfoLst();
		public string s_Berth = "";
		public string s_Scn_no = "";
	}

	/// <summary>
	/// Crane sequence of a ship call.
	/// </summary>
	public class CraneSequence
	{
		public SenderInfo senderInfo = new SenderInfo();
		public Authentication authInfo = new Authentication();
		public AppHeader appHeader = new AppHeader();
		public ApplicantInfo applicant = new ApplicantInfo();
		public CraneList Crane = new CraneList();
		public int No_of_crane = 0;
		public string Prepared_on = "";
		public Partner SA = new Partner();
		public SCNInfo scnInfo = new SCNInfo();
	}

	/// <summary>
	/// Container list of a ship call: import discharge (SKI) or export load (SKE).
	/// </summary>
	public class SK
	{
		public SenderInfo senderInfo = new SenderInfo();
		public Authentication authInfo = new Authentication();
		public AppHeader appHeader = new AppHeader();
		public ApplicantInfo applicant = new ApplicantInfo();
		public ContainerInfoLst Cont = new ContainerInfoLst();
		public string Prepared_on = "";
		public Partner SA = new Partner();
		public SCNInfo scnInfo = new SCNInfo();
	}

	/// <summary>
	/// Container stuffing or unstuffing request.
	/// </summary>
	public class Stuff
	{
		public SenderInfo senderInfo = new SenderInfo();
		public Authentication authInfo = new Authentication();
		public AppHeader appHeader = new AppHeader();
		public ApplicantInfo applicant = new ApplicantInfo();
		public string Consignee = "";
		public StuffList CStuff = new StuffList();
		public string Dest = "";
		public string Prepared_on = "";
		public Partner SA = new Partner();
		public SCNInfo scnInfo = new SCNInfo();
		public string Stuff_Date = "";
		public string Unstuff_Date = "";
	}

	/// <summary>
	/// Container inspection enquiry (GET_CI_INDI) for the containers of a ship call.
	/// </summary>
	public class CIResHdr
	{
		public SenderInfo senderInfo = new SenderInfo();
		public Authentication authInfo = new Authentication();
		public AppHeader appHeader = new AppHeader();
		public ContainerInfoLst contLst = new ContainerInfoLst();
		public int No_of_container = 0;
		public string Req_Type = "";
		public Partner SA = new Partner();
		public SCNInfo scnInfo = new SCNInfo();
	}
}
