/*
 * Gives each screen or menu item a fixed string form ID and turns an encoded rights string into a
 * C_Rights_Col that GetAccessRights later searches. The encoding is a semicolon-separated list in
 * which each entry is a form ID followed by five flag characters for access, add, edit, delete and
 * print. Two-digit IDs give 7-character entries and three-digit IDs give 8-character ones.
 * ExtractUserRights must run first to fill the collection, and both static methods report failures
 * through the shared static ErrMsg.
 */
using System;

namespace ra.port.eGatewayLib
{
	/// <summary>
	/// Summary description for UserRights.
	/// </summary>
	public class UserRights
	{

		/// <summary>
		/// Form IDs are two-digit strings up to "99" and three-digit from "100", matching the 7-
		/// and 8-character entry widths ExtractUserRights accepts; the numbering skips some values
		/// such as "31" and "79".
		/// </summary>
		public const string mnu_Sum = "01";
		public const string mnu_Inc = "02";
		public const string mnu_IncErr = "03";
		public const string mnu_Out = "04";
		public const string mnu_Vsl = "05";
		public const string mnu_Scn = "06";
        public const string mnu_GP = "07";
        public const string mnu_SC = "08";
        public const string mnu_CS = "09";
        public const string mnu_CI = "10";
		public const string mnu_EB = "11";
		public const string mnu_BB = "12";
		public const string mnu_BG = "13";
		public const string mnu_BW = "14";
		public const string mnu_BP = "15";
		public const string mnu_BM = "16";
		public const string mnu_Ski = "17";
		public const string mnu_Ske = "18";
		public const string mnu_CL = "19";
		public const string mnu_Crane = "20";
		public const string mnu_SFT = "21";
		public const string mnu_USFT = "22";
		public const string mnu_Bay = "23";
		public const string mnu_Stw = "24";
		public const string mnu_cargo = "25";
		public const string mnu_conf = "26";
		public const string mnu_country = "27";
		public const string mnu_trader = "28";
		public const string mnu_equip = "29";
		public const string mnu_port = "30";
        public const string mnu_ShipClass = "32";
        public const string mnu_ShipType = "33";
        public const string mnu_ShipSubType = "34";
        public const string mnu_VslProfile = "35";
        public const string mnu_ScnProfile = "36";
        public const string mnu_measurement = "37";
        public const string mnu_custom = "38";
		public const string mnu_contSize = "41";
		public const string mnu_contType = "42";
		public const string mnu_service = "43";
		public const string mnu_shiftCat = "44";
		public const string mnu_document = "45";
		public const string mnu_user = "46";
		public const string mnu_rights = "47";
        public const string mnu_vslNum = "48";

		/// <summary>
		/// The lb_ constants share one number space with the mnu_ constants and no two constants
		/// have the same value, so each ID names one form in a rights string.
		/// </summary>
		public const string lb_Sum = "49";
		public const string lb_Inc = "50";
		public const string lb_IncErr = "51";
		public const string lb_Out = "52";
		public const string lb_vsl = "53";
		public const string lb_scn = "54";
        public const string lb_gp = "55";
        public const string lb_sc = "56";
        public const string lb_cs = "57";
        public const string lb_ci = "58";
        public const string lb_eb = "59";
		public const string lb_bb = "60";
		public const string lb_bg = "61";
		public const string lb_bw = "62";
		public const string lb_bp = "63";
		public const string lb_bm = "64";
		public const string lb_ski = "65";
		public const string lb_ske = "66";
		public const string lb_cl = "67";
		public const string lb_crane = "68";
		public const string lb_stf = "69";
		public const string lb_ustf = "70";
		public const string lb_bay = "71";
		public const string lb_stw = "72";
		public const string lb_cargo = "73";
		public const string lb_conf = "74";
		public const string lb_country = "75";
		public const string lb_trader = "76";
		public const string lb_equip = "77";
		public const string lb_port = "78";
        public const string lb_shipclass = "80";
        public const string lb_shiptype = "81";
        public const string lb_shipsubtype = "82";
        public const string lb_vslProfile = "83";
        public const string lb_scnProfile = "84";
		public const string lb_measurement = "85";
        public const string lb_custom = "86";
		public const string lb_contsize = "89";
		public const string lb_conttype = "90";
		public const string lb_service = "91";
		public const string lb_shiftcat = "92";
        public const string lb_ied = "93";
        public const string lb_iid = "94";
        public const string lb_isd = "95";
        public const string lb_k1 = "96";
        public const string lb_k2 = "97";
		public const string lb_k4 = "98";
		public const string lb_k5 = "99";
        public const string lb_k8 = "100";
        public const string lb_schedure = "101";
        public const string lb_analysis = "102";

		public const string lb_document = "103";
		public const string lb_user = "104";
		public const string lb_rights = "105";
        public const string lb_vslnum = "106";
		public const string lb_Inbox = "107";
		public const string lb_Outbox = "108";
		public const string lb_Valid = "109";
		public const string lb_Invalid = "110";
		public const string lb_report = "111";

		public const string mnu_Manual = "112";
		public const string mnu_Upload = "113";

		public const string lb_upload = "114";


		public const string mnu_main = "115";
		public const string mnu_apply = "116";
		public const string mnu_ins = "117";
		public const string mnu_master = "118";
		public const string mnu_setting = "119";

		public const string lb_main = "120";
		public const string lb_apply = "121";
		public const string lb_ins = "122";
		public const string lb_master = "123";
		public const string lb_docex = "124";
		public const string lb_tracking = "125";
		public const string lb_setting = "126";

		public const string lb_rpt = "127";
		public const string lb_folder = "128";
		public const string mnu_machine = "129";

		public const string mnu_rpt = "130";
		public const string lb_machine = "131";

        public const string lb_bf = "132";
        public const string mnu_BF = "133";

        public const string lb_sv = "134";
        public const string mnu_SV = "135";

        public const string lb_otl = "136";
        public const string mnu_otl = "137";

        public const string lb_oser = "138";
        public const string mnu_oser = "139";

        public const string mnu_BS = "140";
        public const string lb_bs = "141";

        public const string lb_cargoDtls = "142";

		public UserRights()
		{
		}
		/// <summary>
		/// Static and shared by every caller, so it holds only the last failure from either method.
		/// </summary>
		public static string ErrMsg = "";

		public static bool ExtractUserRights (string mnu_right ,ref C_Rights_Col CurrentUserRights)
		{
			char[] seperator = new char[1]{';'};

            // Runs before the try, so a null mnu_right throws to the caller instead of setting
            // ErrMsg; a null collection likewise fails at Clear below.
            string[] aryRights = mnu_right.Split(seperator);
			string s_formID	= "";

			bool b_Access = false;
			bool b_Add    = false;
			bool b_Edit   = false;
			bool b_Delete = false;
			bool b_Print  = false;

            // The collection is emptied first, so earlier rights never survive a reparse, and an
            // exception partway through leaves only the entries added so far.
            CurrentUserRights.Clear();

			try
			{
				for (int i=0; i<aryRights.Length; i++)
				{
                    string teststring = aryRights[i];
                    // Empty pieces, such as the one after a trailing ';', are skipped, and pieces
                    // of any length other than 7 or 8 are dropped without error.
                    if (teststring != "")
                    {
                        // Two-character form ID then five flags: "0511010" gives form "05" with
                        // access, add and delete true and edit and print false. Only the character
                        // '1' counts as true.
                        if (teststring.Length == 7)
                        {
                            s_formID = teststring.Substring(0, 2);
                            b_Access = teststring.Substring(2, 1) == "1" ? true : false;
                            b_Add = teststring.Substring(3, 1) == "1" ? true : false;
                            b_Edit = teststring.Substring(4, 1) == "1" ? true : false;
                            b_Delete = teststring.Substring(5, 1) == "1" ? true : false;
                            b_Print = teststring.Substring(6, 1) == "1" ? true : false;

                            // Entries are appended even when the form ID already exists;
                            // GetFormRights then returns the first one added.
                            CurrentUserRights.Add(s_formID, b_Access, b_Add, b_Edit, b_Delete, b_Print);
                        }
                        else if (teststring.Length == 8)
                        {
                            // Three-character form ID then five flags: "11210001" gives form "112"
                            // with only print true.
                            s_formID = teststring.Substring(0, 3);
                            b_Access = teststring.Substring(3, 1) == "1" ? true : false;
                            b_Add = teststring.Substring(4, 1) == "1" ? true : false;
                            b_Edit = teststring.Substring(5, 1) == "1" ? true : false;
                            b_Delete = teststring.Substring(6, 1) == "1" ? true : false;
                            b_Print = teststring.Substring(7, 1) == "1" ? true : false;

                            CurrentUserRights.Add(s_formID, b_Access, b_Add, b_Edit, b_Delete, b_Print);
                        }
                    }
				}
				return true;
			}
			catch (Exception ex)
			{
				ErrMsg = ex.Message;
				return false;
			}
		}

		/// <summary>
		/// Returns true only when an entry with exactly this ID exists and its access flag is set,
		/// so "5" does not match "05". The add, edit, delete and print flags are not consulted, and
		/// a null collection lands in the catch and gives false.
		/// </summary>
		public static bool GetAccessRights(string mnu, C_Rights_Col GUserRights)
		{
			try
			{
				C_Rights useRights = GUserRights.GetFormRights(mnu);

				if (useRights != null)
				{
					if (useRights.b_Access)
						return true; 
				}
				return false;
			}
			catch (Exception ex)
			{
				ErrMsg = ex.TargetSite + "-" + ex.Message;
				return false;
			}
		}


	}
}
