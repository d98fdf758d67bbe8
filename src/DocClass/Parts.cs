namespace ra.port.DocClass
{
	/// <summary>
	/// Ship call: vessel, ports, port operations, cargo and the parties involved.
	/// </summary>
	public class SCNInfo
	{
		public string arrivalPort = "";
		public CargoDtlsInfoLst c_dtls = new CargoDtlsInfoLst();
		public CargoInfoLst cargo = new CargoInfoLst();
		public Partner conference = new Partner();
		public Partner consortium = new Partner();
		public string customStation = "";
		public bool dgOnBoard = false;
		public UnitInfo discDwt = new UnitInfo();
		public UnitInfo discMwt = new UnitInfo();
		public string discRemark = "";
		public string entryPoint = "";
		public string finalPort = "";
		public string intScnNo = "";
		public string lastPort = "";
		public UnitInfo loadDwt = new UnitInfo();
		public UnitInfo loadMwt = new UnitInfo();
		public string loadRemark = "";
		public string nextPort = "";
		public PortOprtLst portOprtLst = new PortOprtLst();
		public string regPort = "";
		public Partner sa = new Partner();
		public string scnNo = "";
		public Partner shipLine = new Partner();
		public Partner shipOperator = new Partner();
		public string stevedore = "";
		public string tallyClerk = "";
		public string tugboat1 = "";
		public string tugboat2 = "";
		public string tugboat3 = "";
		public VesselInfo vslInfo = new VesselInfo();
	}

	/// <summary>
	/// Vessel particulars and the parties linked to the vessel.
	/// </summary>
	public class VesselInfo
	{
		public string callSign = "";
		public string cargo_type = "";
		public Partner conference = new Partner();
		public Partner consortium = new Partner();
		public string conveyance_type = "";
		public string date_add = "";
		public string date_advice = "";
		public string date_update = "";
		public string entry_id = "";
		public string nationality = "";
		public Partner psa = new Partner();
		public string regDate = "";
		public string regPort = "";
		public string route_code = "";
		public Partner sa = new Partner();
		public string shipClass = "";
		public string shipFlag = "";
		public Partner shipLine = new Partner();
		public Partner shipOwner = new Partner();
		public string shipSubType = "";
		public string shipType = "";
		public string voyageNo = "";
		public string vslID = "";
		public VesselMeasure vslMeasure = new VesselMeasure();
		public string vslName = "";
		public string vslType = "";
		public int yearBuild = 0;
	}

	/// <summary>
	/// Vessel measurements, each a quantity with its unit.
	/// </summary>
	public class VesselMeasure
	{
		public UnitInfo afterBerthDraft = new UnitInfo();
		public UnitInfo beam = new UnitInfo();
		public UnitInfo berthDraft = new UnitInfo();
		public UnitInfo capacity = new UnitInfo();
		public UnitInfo dispWeight = new UnitInfo();
		public UnitInfo dwt = new UnitInfo();
		public UnitInfo grt = new UnitInfo();
		public UnitInfo loa = new UnitInfo();
		public UnitInfo nrt = new UnitInfo();
		public UnitInfo speed = new UnitInfo();
		public UnitInfo stdDraft = new UnitInfo();
	}

	/// <summary>
	/// A quantity with its unit code and unit description.
	/// </summary>
	public class UnitInfo
	{
		public double qty = 0;
		public string unitCode = "";
		public string unitDesc = "";
	}

	/// <summary>
	/// One port operation of a ship call: berth and arrival and departure times.
	/// </summary>
	public class PortOprtInfo
	{
		public string alongside = "";
		public string ata = "";
		public string atd = "";
		public string berthNo = "";
		public string eta = "";
		public string etd = "";
		public int ex_berth_mark_end = 0;
		public int ex_berth_mark_start = 0;
		public string ex_berth_no = "";
		public string portOprtCode = "";
		public string tugboatCode = "";
	}

	/// <summary>
	/// A port code with its description.
	/// </summary>
	public class PortInfo
	{
		public string d_descr = "";
		public string s_code = "";
	}

	/// <summary>
	/// Cargo loaded or discharged.
	/// </summary>
	public class CargoInfo
	{
		public bool b_is_dg = false;
		public double d_disc_45 = 0;
		public double d_disc_dwt = 0;
		public double d_disc_mwt = 0;
		public double d_load_45 = 0;
		public double d_load_dwt = 0;
		public double d_load_mwt = 0;
		public string rgo_type_code = "";
		public string s_cargo_code = "";
		public string s_cargo_desc = "";
		public string s_cargo_remark = "";
		public string s_cargo_type = "";
		public string s_dg_code = "";
		public string s_disc_owner = "";
		public string s_load_owner = "";
	}

	/// <summary>
	/// Cargo detail line of a ship call, with m3 quantities.
	/// </summary>
	public class CargoDtlsInfo
	{
		public double d_disc_45 = 0;
		public double d_disc_dwt = 0;
		public double d_disc_m3 = 0;
		public double d_disc_mwt = 0;
		public double d_load_45 = 0;
		public double d_load_dwt = 0;
		public double d_load_m3 = 0;
		public double d_load_mwt = 0;
		public string rgo_type_code = "";
		public string s_cargo_code = "";
		public string s_cargo_desc = "";
		public string s_cargo_remark = "";
		public string s_cargo_type = "";
	}

	/// <summary>
	/// Load or discharge quantity of one cargo or container type.
	/// </summary>
	public class LoadDiscQty
	{
		public int iQty = 0;
		public bool isCont = false;
		public bool isLoad = false;
		public string sType = "";
	}

	/// <summary>
	/// Current and new berth position of a vessel shift.
	/// </summary>
	public class ShiftingVslInfo
	{
		public int Ahead = 0;
		public int Astern = 0;
		public string CurrBerth = "";
		public int CurrEndMark = 0;
		public int CurrStartMark = 0;
		public string NewBerth = "";
		public int NewEndMark = 0;
		public int NewStartMark = 0;
		public string Remark = "";
		public string ShiftingDate = "";
	}

	/// <summary>
	/// One cargo shifting line and the machinery it needs.
	/// </summary>
	public class ShiftCargo
	{
		public CargoInfo cargoInfo = new CargoInfo();
		public double d_shiftQty = 0;
		public MachineInfoLst machineLst = new MachineInfoLst();
		public string s_deck = "";
		public string s_shiftCat = "";
		public string s_shiftDate = "";
	}

	/// <summary>
	/// One machinery request line.
	/// </summary>
	public class MachineInfo
	{
		public string s_Code = "";
		public string s_Equipment = "";
		public string s_Location = "";
		public string s_Remark = "";
		public int s_Required = 0;
		public string s_Type = "";
		public string s_UseFromDateTime = "";
		public string s_UseToDateTime = "";
	}

	/// <summary>
	/// One gang request line.
	/// </summary>
	public class GangInfo
	{
		public int i_RequiredNo = 0;
		public string s_Company = "";
		public string s_deleted = "";
		public string s_Remark = "";
		public string s_RequiredOn = "";
		public string s_Shift = "";
		public string s_Type = "";
	}

	/// <summary>
	/// One food supply request line.
	/// </summary>
	public class FoodInfo
	{
		public UnitInfo requiredAmt = new UnitInfo();
		public string s_Remark = "";
		public string s_RequiredOn = "";
		public string s_Shift = "";
		public string s_Type = "";
	}

	/// <summary>
	/// One water supply request line.
	/// </summary>
	public class WaterInfo
	{
		public UnitInfo requiredAmt = new UnitInfo();
		public string s_Remark = "";
		public string s_RequiredOn = "";
		public string s_Shift = "";
		public string s_Type = "";
	}

	/// <summary>
	/// One simultaneous operation request line.
	/// </summary>
	public class SimultaneousInfo
	{
		public bool b_opt_type = false;
		public bool chemical = false;
		public double d_volume = 0;
		public string s_cargo_type = "";
		public string s_remark = "";
		public string s_RequestedBy = "";
		public string s_RequiredOn = "";
		public string s_sdl_no = "";
	}

	/// <summary>
	/// One open TL request line.
	/// </summary>
	public class OpenTL
	{
		public string CargoType = "";
		public string OTL = "";
		public string Remark = "";
		public string ReqBy = "";
		public string ReqDate = "";
		public double Volume = 0;
	}

	/// <summary>
	/// One other service request line.
	/// </summary>
	public class OtherSer
	{
		public string EndTime = "";
		public string Location = "";
		public string PPS = "";
		public UnitInfo Quantity = new UnitInfo();
		public string ReqBy = "";
		public string ReqDate = "";
		public string ServiceRemark = "";
		public string ServiceType = "";
		public string StartTime = "";
	}

	/// <summary>
	/// One bay of a crane sequence.
	/// </summary>
	public class CraneInfo
	{
		public string bay = "";
		public int con_20 = 0;
		public int con_40 = 0;
		public int con_45 = 0;
		public string cont_remark = "";
		public int cont_total = 0;
		public int ItemNo = 0;
		public string type = "";
	}

	/// <summary>
	/// One cargo item stuffed into or unstuffed from a container.
	/// </summary>
	public class StuffInfo
	{
		public CargoInfo cargo = new CargoInfo();
		public string cont_no = "";
		public string cont_remark = "";
		public string cont_size = "";
		public string IED_NO = "";
		public int ItemNo = 0;
		public string Lot_pkg = "";
		public double M3 = 0;
		public string Mark = "";
		public UnitInfo Package = new UnitInfo();
		public string PL_NO = "";
		public double Ton = 0;
	}

	/// <summary>
	/// A container with its cargo, measurements and the parties linked to it.
	/// </summary>
	public class ContainerInfo
	{
		public Partner boxOperator = new Partner();
		public CargoInfo cargoInfo = new CargoInfo();
		public Partner containerAgent = new Partner();
		public Partner exporter = new Partner();
		public UnitInfo height = new UnitInfo();
		public Partner importer = new Partner();
		public ContPartStatusLst partStatusLst = new ContPartStatusLst();
		public string s_contNo = "";
		public string s_RegNo = "";
		public string s_RegOn = "";
		public string s_remark = "";
		public string s_req_type = "";
		public string s_SCN = "";
		public string s_sealNo = "";
		public string s_size = "";
		public string s_status = "";
		public string s_type = "";
		public string s_YardLoc = "";
		public Sequence sequence = new Sequence();
		public UnitInfo Ton = new UnitInfo();
		public UnitInfo weight = new UnitInfo();
		public UnitInfo width = new UnitInfo();
	}

	/// <summary>
	/// Stowage sequence of a container.
	/// </summary>
	public class Sequence
	{
		public string location = "";
		public int No = 0;
		public string position = "";
		public string ship_stow = "";
	}

	/// <summary>
	/// Status of one part of a container.
	/// </summary>
	public class ContPartStatus
	{
		public string s_partCode = "";
		public string s_statusCode = "";
		public string s_viewCode = "";
	}

	/// <summary>
	/// Condition of a container as reported in a document.
	/// </summary>
	public class ContCondition
	{
		public string Remark = "";
		public ContStatusLst Status = new ContStatusLst();
	}

	/// <summary>
	/// Status of one container part within a container condition.
	/// </summary>
	public class ContStatus
	{
		public string PartCode = "";
		public string StatusCode = "";
		public string ViewPart = "";
	}

	/// <summary>
	/// Haulier, driver and trailers of a gate pass.
	/// </summary>
	public class HaulierInfo
	{
		public string Code = "";
		public string Driver = "";
		public string DriverIC = "";
		public string Name = "";
		public string Trailer_1 = "";
		public string Trailer_2 = "";
	}

	/// <summary>
	/// Customs registration details.
	/// </summary>
	public class SMKInfo
	{
		public string d_regDate = "";
		public string s_iid = "";
		public string s_regNo = "";
	}

	/// <summary>
	/// Gate in or out of a gate pass.
	/// </summary>
	public class gpStatus
	{
		public string s_inOut = "";
		public string s_inOutOn = "";
	}

	/// <summary>
	/// Fumigation part of a container inspection request.
	/// </summary>
	public class InsFumigation
	{
		public string Haulier = "";
		public string Reason = "";
		public string s_Cargo_Owner = "";
		public string s_Fumigate_At = "";
		public string s_Fumigate_On = "";
		public string s_Fumigate_refNo = "";
		public string s_Fumigated_By = "";
		public string s_Requested_By = "";
	}

	/// <summary>
	/// Open inspection part of a container inspection request.
	/// </summary>
	public class InsOpen
	{
		public string Reason = "";
		public string s_Cargo_Owner = "";
	}

	/// <summary>
	/// Pre-trip inspection part of a container inspection request.
	/// </summary>
	public class InsPretrip
	{
		public string Haulier = "";
		public int i_tempSetting = 0;
		public string Reason = "";
		public string s_requestFrDate = "";
		public string s_requestToDate = "";
		public string s_tempType = "";
	}

	/// <summary>
	/// Yard transfer part of a container inspection request.
	/// </summary>
	public class InsTransfer
	{
		public string Reason = "";
		public string s_frYard = "";
		public string s_toYard = "";
	}

	/// <summary>
	/// Weighing part of a container inspection request.
	/// </summary>
	public class InsWeight
	{
		public PortInfo Export = new PortInfo();
		public string Reason = "";
	}
}
