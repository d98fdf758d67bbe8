/*
 * Collects the string codes, database table names and screen captions that the rest of the library
 * compares against or writes out. Each class here is a holder of public const fields, and callers
 * compare or emit the values exactly as written. Because they are constants, their values are
 * copied into calling code at compile time, so a changed value reaches other assemblies only after
 * those are rebuilt.
 */
using System;
using System.Collections.Generic;

namespace ra.port.eGatewayLib
{
    /// <summary>
    /// Holds a fixed two-letter company code; like every value in this file it is matched as an
    /// exact, case-sensitive string.
    /// </summary>
    public class BRINENOConstValue
    {
        public const string companyCode = "KP";
    }

    /// <summary>
    /// One-letter codes for the kind of application: new, changed, cancelled, or changeSA. The four
    /// letters are distinct, so one letter identifies one kind, and the letters must stay upper
    /// case for exact comparisons to match.
    /// </summary>
    public class ApplyStatusConts
    {
        public const string newApp = "N";
        public const string changeApp = "C";
        public const string cancelApp = "X";
        public const string changeSA = "S";
    }

    /// <summary>
    /// Approval states as single upper-case letters; any value compared with these must match
    /// exactly, since C# string equality is case-sensitive.
    /// </summary>
    public class ApproveStatus
    {
        public const string pending = "P";
        public const string approve = "A";
        public const string reject = "R";
    }

    /// <summary>
    /// Two-letter codes for the container service requested. Open shares its value CI with
    /// DocType.applyContInspect, so a bare CI string cannot say which of the two was meant without
    /// knowing which field it came from.
    /// </summary>
    public class CInspectType
    {
        public const string Open = "CI";
        public const string Pretrip = "PC";
        public const string Fumigate = "FU";
        public const string Transfer = "TC";
        public const string Weight = "WM";
    }

    /// <summary>
    /// Keys for report kinds: four are short upper-case codes and the rest are listing names. All
    /// values are distinct, so a value picks one report kind, and scnApp and vslList use mixed
    /// case, unlike the other listing names, so they only match with that exact casing.
    /// </summary>
    public class ReportType
    {
        public const string ScnApp = "scnApp";
        public const string Letter = "LI";
        public const string AppShipID = "SI";
        public const string Sch2nd = "SH"; //Second Schedule for BRINENO
        public const string SCNListing = "scnlist";
        public const string VslListing = "vslList";
        public const string GpListing = "gplist";
        public const string SCListing = "sclist";
        public const string CSListing = "cslist";
        public const string CStatusListing = "cstatuslist";
        public const string EBListing = "eblist";
        public const string SVListing = "svlist";
        public const string BBListing = "bblist";
        public const string BGListing = "bglist";
        public const string BWListing = "bwlist";
        public const string BFListing = "bflist";
        public const string BMListing = "bmlist";
        public const string BPListing = "bplist";
        public const string BSListing = "bslist";
        public const string OTLListing = "otllist";
        public const string BOListing = "bolist";
        public const string CraneListing = "cranelist";
        public const string SKEListing = "skelist";
        public const string SKIListing = "skilist";
        public const string StuffListing = "stufflist";
        public const string UnStuffListing = "unstufflist";
    }

    public class Temperature
    {
        public const string Celcius = "C";
        public const string Fereheight = "F";
    }

    /// <summary>
    /// Mixes two-letter category codes with three digit-only values; those are strings, so they
    /// compare as text, not numbers, and 20 never equals 020.
    /// </summary>
    public class LoadDiscType
    {
        public const string Animal = "AN";
        public const string Vehicle = "VH";
        public const string Passenger = "PG";
        public const string L20 = "20";
        public const string L40 = "40";
        public const string L45 = "45";
    }

    /// <summary>
    /// Both internal codes begin with MW, so a prefix test alone cannot tell them apart; only the
    /// third letter does.
    /// </summary>
    public class InternalMW
    {
        public const string MW_Vsl = "MWV";
        public const string MW_Scn = "MWS";
    }

    public class GateType
    {
        public const string IN = "I";
        public const string OUT = "O";
    }

    public class FileType
    {
        public const string xmlFile = "X";
        public const string ediFile = "E";
    }

    /// <summary>
    /// Holds two groups: codes naming each kind of exchanged document, and master table names.
    /// WriteCraneSeq and WriteSV put CraneSequence and ApplyShiftVsl both into the sender docID and
    /// at the start of each output file name.
    /// </summary>
    public class DocType
    {
        public const string ack = "ACK";
        public const string error = "ERR";
        public const string applyVsl = "AV";
        public const string applyGP = "GP";
        public const string applySCN = "AS";
        public const string applySCargo = "SC";
        public const string applyContStatus = "CS";
        public const string applyContInspect = "CI";
        public const string BookBerth = "BB";
        public const string BookGang = "BG";
        public const string BookMachine = "BM";
        public const string BookPilot = "BP";
        public const string BookWater = "BW";
        public const string BookFood = "BF";
        public const string ExBooking = "EB";
        public const string BookSimultaneous = "BS";
        public const string LCB_OS = "OS"; //LCB Tran
        public const string LCB_OTL = "BO"; //LCB Tran
        /// <summary>
        /// Document codes range from two to three characters, such as SV beside SKI, UST and CRS,
        /// so a file name built as code followed by reference number does not start with a
        /// fixed-width code.
        /// </summary>
        public const string SkiDisc = "SKI";
        public const string SkeLoad = "SKE";
        public const string Stuff = "ST";
        public const string Unstuff = "UST";
        public const string CraneSequence = "CRS";
        public const string LoadingSeq = "LS";
        public const string ApplyShiftVsl = "SV";
        public const string FL = "FL";
        public const string LF = "LF";

        /// <summary>
        /// Database table names. TblContType, TblContSize and TblMeasurement hold the same strings
        /// that CompareGPIC passes as literals to its master-record lookup and writes into its
        /// TableName column, so renaming a table needs both places changed.
        /// </summary>
        public const string TblPortCode = "MW_Port_Code_Table";
        public const string TblCargoTypeCode = "MW_Cargo_Type_Code_Table";
        public const string TblShipTypeCode = "MW_Ship_Type_Code_Table";
        public const string TblShipSubTypeCode = "MW_Ship_Sub_Type_Code_Table";
        public const string TblCountryCode = "MW_Country_Code_Table";
        public const string TblShipAgentFile = "MW_Ship_Agent_File";
        public const string TblShipOwnerFile = "MW_Ship_Owner_File";
        public const string TblConference = "Conference_Table";
        public const string TblConsortium = "Consortium_Table";
        public const string TblShipClassCode = "MW_Ship_Class_Code_Table";
        public const string TblShipLine = "ShipLine_Table";
        public const string TblCustomStation = "CustomsStation";
        public const string TblEquipment = "EquipmentList";
        public const string TblServiceType = "port_gen_table";
        public const string TblShipCategory = "shift_category";
        public const string TblContSize = "container_size";
        public const string TblContType = "container_type";
        public const string TblMeasurement = "Measurement";
        public const string TblMachine = "Master_machine";
        public const string TblStevedore = "MW_STEVEDORE_FILE";
        public const string TblTally = "MW_TALLY_CLERK_FILE";

        private string GETDocType(string doc_type)
        {
            string text = "";
            switch (doc_type)
            {
                case "CONTSTATUS": { text = applyContStatus; break; } //change container status
                case "APPLYSCN": { text = applySCN; break; } //apply vessel ship call notification
                case "APPLYVESSEL": { text = applyVsl; break; } //apply vessel
                case "SHIFTCARGO": { text = applySCargo; break; } //shifting cargo
                case "CONTINSPECT": { text = applyContInspect; break; } //container movement
                case "EXBOOKING": { text = ExBooking; break;/*export booking*/ }
                case "BOOKBERTH": { text = BookBerth; break; } //Berth Booking Service
                case "BOOKGANG": { text = BookGang; break;/*Stevadore Booking*/}
                case "BOOKWATER": { text = BookWater; break;/*Water Booking*/}
                case "BOOKFOOD": { text = BookFood; break;/*Food Booking*/}
                case "BOOKSIMULTANEOUS": { text = BookSimultaneous; break;/*Simultaneous Booking*/}
                case "BOOKPILOTAGE": { text = BookPilot; break; } //BOOKPILOTAGE Booking Service
                case "BOOKMACHINE": { text = BookMachine; break;/*Machine Booking*/}
                case "GETSKI":  { text = SkiDisc; break; } //Get Ski
                case "GETSKE": { text = SkeLoad; break; } //Get Ske
                case "DISC_SEQ": { text = "DS"; break; }
                case "LOAD_SEQ": { text = LoadingSeq; break; }
                case "CRANE_SEQ": { text = "CSL"; break; }
                case "STUFFING": { text = "STF"; break; }
                case "UNSTUFFING": { text = "UTF"; break; }
                default: { text = ""; break; }
            }
            return text;
        }
    }

    /// <summary>
    /// Captions for screen sections and entries, shown to users as written, so they use spaces and
    /// title case unlike the codes above. Some values repeat strings found elsewhere in this file,
    /// for example measurement equals DocType.TblMeasurement, yet one is display text and the other
    /// a table name, and they are not interchangeable.
    /// </summary>
    public class UIClass
    {
        public const string main = "Main";
        public const string application = "Applications";
        public const string instructions = "Instructions";
        public const string master = "Master";
        public const string setting = "System Setting";
        public const string reportListing = "Report";
        public const string tracking = "Tracking";
        public const string docEx = "Doc Exchange";
        public const string folder = "Folders";
        public const string summary = "Summary";
        public const string inc = "Incoming";
        public const string outgoing = "Outgoing";
        public const string inc_err = "Incoming Error";
        public const string manual = "Manual Incoming";
        public const string vsl = "Vessel";
        public const string scn = "SCN";
        public const string gp = "Gate Pass";
        public const string sc = "Shifting Cargo On Vessel";
        public const string cs = "Change Container Status";
        public const string ci = "Container Services";
        public const string eb = "Export Booking";
        public const string bb = "Berth";
        public const string bg = "Stevedore Booking";
        public const string bw = "Water";
        public const string bp = "Pilotage";
        public const string bm = "Machinery Rental";
        public const string bf = "Ship Chandling";
        public const string sv = "Shifting Vessel";
        public const string bs = "Simultaneous Loading / Discharge";
        public const string otl = "Open Top Loading";
        public const string oser = "Other Services";
        public const string ski = "SKIDS";
        public const string ske = "SKE";
        public const string cl = "Container Loading Sequence";
        public const string crane = "Crane Sequence";
        public const string stf = "Stuffing";
        public const string ustf = "unstuffing";
        public const string bay = "Bay Plan";
        public const string stw = "Stowage Plan";
        public const string cargotype = "Cargo Type";
        public const string conf = "Conference/Consortium/Ship Line";
        public const string country = "Country";
        public const string trader = "Trader Profile";
        public const string equipment = "Equipment List";
        public const string port = "Port";
        public const string shipclass = "Ship Class";
        public const string shiptype = "Ship Type";
        public const string shipsubtype = "Ship Sub Type";
        public const string vslpfl = "Vessel Profile";
        public const string scnpfl = "SCN Profile";
        public const string measurement = "Measurement";
        public const string custom = "Customs Station";
        public const string contsize = "Container Size";
        public const string conttype = "Container Type";
        public const string service = "Service Type";
        public const string shiftCat = "Shifting Category";
        public const string upload = "Upload";
        public const string machine = "Machine Code";
        public const string cargodtls = "Cargo Detail";
        public const string document = "Document Control";
        public const string user = "User";
        public const string rights = "User Rights";
        public const string vslnum = "Vessel Number";
        public const string report = "Report Listing";
        public const string inbox = "Inbox";
        public const string outbox = "Outbox";
        public const string invalid = "Invalid";
        public const string valid = "Valid";
        /// <summary>
        /// ied through k8 are captions that read the same as their short codes.
        /// </summary>
        public const string ied = "IED";
        public const string iid = "IID";
        public const string isd = "ISD";
        public const string k1 = "K1";
        public const string k2 = "K2";
        public const string k4 = "K4";
        public const string k5 = "K5";
        public const string k8 = "K8";
        public const string scheduler = "Scheduler";
        public const string anaysis = "Document Anaysis";
    }
}
