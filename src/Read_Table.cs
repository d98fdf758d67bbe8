/*
 * Copies rows of ADO.NET DataTables into the document objects of ra.port.DocClass. Each public
 * method takes a target by ref plus a table, reads fixed column names, converts values through
 * Utility, and either writes them into the target's fields or appends new entries to a list.
 * Header methods read only the first row, and item methods turn every row into one list entry.
 * Every bool method returns true for a table with no rows; on any exception it stores a
 * description in s_errMsg and returns false, keeping the fields written before the failure. Only
 * Compose_MW_Vessel_File and Apply_ShiftCargo_Itm call other members, so callers choose the order
 * of header and item reads.
 */
using System;
using System.Data;
using ra.port.DocClass;

namespace ra.port.eGatewayLib {
	public class Read_Table {
		/// <summary>
		/// Holds the text of the last caught failure: TargetSite, Source and Message joined by
		/// newlines, except in Master_Vessel, which joins TargetSite and Message with ": ". It is
		/// written only inside catch blocks and never cleared, so after a successful call it may
		/// still hold an earlier failure. Check the bool result, not this text.
		/// </summary>
		public string			s_errMsg	= "";
		private Utility		util		= new Utility();
		
		public Read_Table() {
		}
		/// <summary>
		/// Fills an ApplyVessel's header, sender, auth, vessel and applicant parts from row 0 of dt
		/// and ignores any further rows. A null dt throws from the row count check, because that
		/// check sits outside the try. Each column is looked up by name, so a missing column throws
		/// ArgumentException; the catch turns that into false, with every earlier field already
		/// set.
		/// </summary>
		public bool Apply_Vsl_Hdr(ref ApplyVessel app, ref DataTable dt) {
			bool result = false;
			// An empty table counts as success: true comes back and app is untouched, so the
			// result alone does not show whether anything was read.
			if (dt.Rows.Count == 0) return true;
			try{
				// ToString on a DBNull cell yields an empty string, so database nulls arrive as ""
				// rather than null in every string field this class fills.
				DataRow r				= dt.Rows[0];
				app.appHeader.own_refNo		= r["own_refNo"].ToString();
				app.senderInfo.fromID		= r["from_id"].ToString();
				app.authInfo.rocNo		= r["roc_no"].ToString();
				app.authInfo.userId		= r["user_id"].ToString();
				app.authInfo.refNo		= r["refNo"].ToString();
				app.senderInfo.snrf			= r["snrf"].ToString();
				app.authInfo.applyDate		= r["apply_on"].ToString();
				app.appHeader.apply_status		= r["apply_status"].ToString();
				app.appHeader.apply_remark		= r["apply_remark"].ToString();
				app.appHeader.approve_by		= r["approve_by"].ToString();
				app.appHeader.approve_on		= r["approve_on"].ToString();
				app.appHeader.approve_status	= r["approve_status"].ToString();
				app.appHeader.approve_remark	= r["approve_remark"].ToString();
				app.appHeader.bFromGLEX = (Utility.ConvertObjToBool(r["from_glex"]));

				app.vslInfo.vslID		= r["vsl_id"].ToString();
				app.vslInfo.vslName		= r["vsl_name"].ToString();
				app.vslInfo.vslType		= r["vsl_type"].ToString();
				// The account holder code goes on the ship agent record sa. Apply_Vsl_Partner's
				// "S" rows fill the same record's code, name, address, phone and customCode, but
				// never acctHolderCode, so running it afterwards leaves this value alone.
				app.vslInfo.sa.acctHolderCode		= r["acc_holder_code"].ToString();
				app.vslInfo.regDate		= r["reg_date"].ToString();
				app.vslInfo.shipClass		= r["ship_class"].ToString();
				app.vslInfo.shipType		= r["ship_type"].ToString();
				app.vslInfo.shipSubType	= r["ship_sub_type"].ToString();
                // Only the conference, consortium and ship line codes are trimmed. Their names and
                // the other strings keep any padding the column holds, so comparisons against them
                // must allow for trailing spaces.
                app.vslInfo.conference.code = r["conference"].ToString().Trim();
                app.vslInfo.conference.name = r["conference_name"].ToString();
				app.vslInfo.consortium.code	= r["consortium"].ToString().Trim();
                app.vslInfo.consortium.name = r["consortium_name"].ToString();
				app.vslInfo.shipLine.code		= r["ship_line"].ToString().Trim();
                app.vslInfo.shipLine.name = r["ship_line_name"].ToString();
				app.vslInfo.nationality	= r["nationality"].ToString();
				app.vslInfo.shipFlag		= r["ship_flag"].ToString();
				app.vslInfo.regPort		= r["reg_port"].ToString();
				app.vslInfo.callSign		= r["call_sign"].ToString();
				// year_build reaches Utility.Conv2Int as text, so an empty or DBNull cell arrives
				// there as an empty string, and the outcome is up to Conv2Int.
				app.vslInfo.yearBuild		= Utility.Conv2Int(r["year_build"].ToString());
				app.applicant.name	= r["applicant_name"].ToString();
				app.applicant.phone	= r["applicant_phone"].ToString();
				app.applicant.ic		= r["applicant_ic"].ToString();
				app.vslInfo.conveyance_type = r["conveyance_type"].ToString();
				// An empty cell, including DBNull, leaves eDoc false. Otherwise bool.Parse
				// requires the text true or false in any case, with surrounding white space
				// allowed. A value such as "1" or "Y" throws FormatException, and the whole call
				// returns false. The later header methods use Utility.ConvertObjToBool at this
				// point instead.
				if(r["e_doc"].ToString() == "") app.appHeader.eDoc = false;
				else app.appHeader.eDoc = bool.Parse(r["e_doc"].ToString());
				if(r["from_glex"].ToString() != null) app.appHeader.bFromGLEX = Utility.ConvertObjToBool(r["from_glex"].ToString());
				else app.appHeader.bFromGLEX = false;
				// result is set only after the last field, so true means every column was found
				// and converted.
				result = true;
			}catch(Exception err){
				// TargetSite is the method that threw, which can be a framework member such as the
				// DataRow column indexer rather than this method. Source usually names the
				// assembly that raised the exception.
				s_errMsg = err.TargetSite + "\n" + err.Source + "\n" + err.Message;
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Reads eleven measurement pairs from row 0 into the VesselMeasure passed by ref: each
		/// pair is a quantity through Utility.Conv2Double and a unit code as plain text. The
		/// caller's object is written directly, so a failure partway leaves the earlier pairs set.
		/// Master_Vessel reads the same column names, and Apply_SCN_Vsl reads all of them except
		/// speed.
		/// </summary>
		public bool Apply_Vsl_Measure(ref VesselMeasure measure, ref DataTable dt) {
			bool result = false;
			if (dt.Rows.Count == 0) return true;
			try{
				DataRow r	= dt.Rows[0];
				measure.grt.qty	= Utility.Conv2Double(r["grt"].ToString());
				measure.grt.unitCode		= r["grt_unit"].ToString();
				measure.nrt.qty	= Utility.Conv2Double(r["nrt"].ToString());
				measure.nrt.unitCode		= r["nrt_unit"].ToString();
				measure.loa.qty	= Utility.Conv2Double(r["loa"].ToString());
				measure.loa.unitCode		= r["loa_unit"].ToString();
				measure.dwt.qty	= Utility.Conv2Double(r["dwt"].ToString());
				measure.dwt.unitCode		= r["dwt_unit"].ToString();
				measure.dispWeight.qty	= Utility.Conv2Double(r["disp"].ToString());
				measure.dispWeight.unitCode	= r["disp_unit"].ToString();
                measure.beam.qty = Utility.Conv2Double(r["beam"].ToString());
                measure.beam.unitCode = r["beam_unit"].ToString();
				measure.stdDraft.qty		= Utility.Conv2Double(r["stdDraft"].ToString());
				measure.stdDraft.unitCode	= r["stdDraft_unit"].ToString();
				measure.capacity.qty		= Utility.Conv2Double(r["capacity"].ToString());
				measure.capacity.unitCode	= r["capacity_unit"].ToString();
				measure.berthDraft.qty		= Utility.Conv2Double(r["berthDraft"].ToString());
				measure.berthDraft.unitCode	= r["berthDraft_unit"].ToString();
				// The quantity column is afterBerth and its unit column afterBerth_unit, while the
				// target is afterBerthDraft.
				measure.afterBerthDraft.qty		= Utility.Conv2Double(r["afterBerth"].ToString());
				measure.afterBerthDraft.unitCode	= r["afterBerth_unit"].ToString();
				measure.speed.qty		= Utility.Conv2Double(r["speed"].ToString());
				measure.speed.unitCode	= r["speed_unit"].ToString();
				result = true;
			}catch(Exception err){
				s_errMsg = err.TargetSite + "\n" + err.Source + "\n" + err.Message;
				result = false;
			}
			return result;
		}
		
		/// <summary>
		/// Walks every row of dt and routes it by its type column: "A" fills the port services
		/// agent psa, "O" the ship owner and "S" the ship agent sa, all under app.vslInfo. Rows
		/// with any other type, including an empty one, are skipped without error. Each case
		/// overwrites its whole record, so when two rows share a type the later row wins. For
		/// example, owner rows with code X and then code Y leave shipOwner.code as Y.
		/// </summary>
		public bool Apply_Vsl_Partner(ref ApplyVessel app, ref DataTable dt) {
			bool result = false;
			if (dt.Rows.Count == 0) return true;
			try{
				// All three cases copy the same nine columns, with authCode going into customCode.
				// Address lines add1 to add4 map to addr1 to addr4.
				for(int i=0;i<dt.Rows.Count;i++){
					DataRow r = dt.Rows[i];
					// The switch compares exactly, so " A" or a lower-case "a" matches no case and
					// that row is ignored.
					switch(r["type"].ToString()){
						case "A":	//Port Sevices Agent
							app.vslInfo.psa.code			= r["code"].ToString();
							app.vslInfo.psa.name			= r["name"].ToString();
							app.vslInfo.psa.addr1		= r["add1"].ToString();
							app.vslInfo.psa.addr2		= r["add2"].ToString();
							app.vslInfo.psa.addr3		= r["add3"].ToString();
							app.vslInfo.psa.addr4		= r["add4"].ToString();
							app.vslInfo.psa.tel			= r["telNo"].ToString();
							app.vslInfo.psa.fax			= r["faxNo"].ToString();
							app.vslInfo.psa.customCode	= r["authCode"].ToString();
							break;
						case "O":	//Owner
							app.vslInfo.shipOwner.code			= r["code"].ToString();
							app.vslInfo.shipOwner.name			= r["name"].ToString();
							app.vslInfo.shipOwner.addr1		= r["add1"].ToString();
							app.vslInfo.shipOwner.addr2		= r["add2"].ToString();
							app.vslInfo.shipOwner.addr3		= r["add3"].ToString();
							app.vslInfo.shipOwner.addr4		= r["add4"].ToString();
							app.vslInfo.shipOwner.tel			= r["telNo"].ToString();
							app.vslInfo.shipOwner.fax			= r["faxNo"].ToString();
							app.vslInfo.shipOwner.customCode	= r["authCode"].ToString();
							break;
						case "S":	//Ship Agent
							app.vslInfo.sa.code			= r["code"].ToString();
							app.vslInfo.sa.name			= r["name"].ToString();
							app.vslInfo.sa.addr1		= r["add1"].ToString();
							app.vslInfo.sa.addr2		= r["add2"].ToString();
							app.vslInfo.sa.addr3		= r["add3"].ToString();
							app.vslInfo.sa.addr4		= r["add4"].ToString();
							app.vslInfo.sa.tel			= r["telNo"].ToString();
							app.vslInfo.sa.fax			= r["faxNo"].ToString();
							app.vslInfo.sa.customCode	= r["authCode"].ToString();
							break;
					}
				}
				result = true;
			}catch(Exception err){
				s_errMsg = err.TargetSite + "\n" + err.Source + "\n" + err.Message;
				result = false;
			}
			return result;
		}

		#region SCN Application
		/// <summary>
		/// Fills an ApplySCN from row 0 with the header and auth fields, the SCN details under
		/// scnInfo, the applicant, and the four discharge and load quantities. Partners, cargo,
		/// port operators and vessel data come from the separate methods that follow, each reading
		/// its own table into the same ApplySCN. Other rows of dt are ignored.
		/// </summary>
		public bool Apply_SCN(ref ApplySCN app, ref DataTable dt) {
			bool result = false;
			if (dt.Rows.Count == 0) return true;
			try{
				DataRow r = dt.Rows[0];
				app.appHeader.own_refNo	= r["own_refNo"].ToString();
				app.sender.fromID		= r["from_id"].ToString();
				app.auth.rocNo			= r["roc_no"].ToString();
				app.auth.userId			= r["user_id"].ToString();
				app.auth.refNo			= r["refNo"].ToString();
				app.sender.snrf			= r["snrf"].ToString();
				app.auth.applyDate		= r["apply_on"].ToString();
				app.appHeader.apply_status		= r["apply_status"].ToString();
				app.appHeader.apply_remark		= r["apply_remark"].ToString();
				app.appHeader.approve_by		= r["approve_by"].ToString();
				app.appHeader.approve_on		= r["approve_on"].ToString();
				app.appHeader.approve_status		= r["approve_status"].ToString();
				app.appHeader.approve_remark		= r["approve_remark"].ToString();
				app.appHeader.bFromGLEX = Utility.ConvertObjToBool(r["from_glex"].ToString());

				app.scnInfo.scnNo		= r["scn_no"].ToString();
				app.scnInfo.intScnNo	= r["internal_scn"].ToString();
				// The SCN's agent comes from three columns: int_sa_code as code, cust_agent_code
				// as customCode and acc_holder_code as the account holder. Apply_Scn_Partner
				// writes its agents to app.sa and app.psa rather than to scnInfo.sa.
				app.scnInfo.sa.code			= r["int_sa_code"].ToString();
				app.scnInfo.sa.customCode		= r["cust_agent_code"].ToString();
				app.scnInfo.sa.acctHolderCode	= r["acc_holder_code"].ToString();
				app.scnInfo.customStation	= r["station"].ToString();
				app.scnInfo.arrivalPort		= r["arrival_port"].ToString();
				app.scnInfo.lastPort		= r["last_call"].ToString();
				app.scnInfo.nextPort		= r["next_call"].ToString();
				app.scnInfo.finalPort		= r["final_call"].ToString();
				app.scnInfo.regPort			= r["reg_port"].ToString();
				app.scnInfo.entryPoint		= r["entry_point"].ToString();
				app.scnInfo.loadRemark		= r["load_remark"].ToString();
				app.scnInfo.discRemark		= r["disc_remark"].ToString();
				app.scnInfo.dgOnBoard		= Utility.ConvertObjToBool(r["dg_on_board"].ToString());
				// Here the applicant name column is "applicant", where the vessel header reads
				// "applicant_name".
				app.applicant.name	= r["applicant"].ToString();
				app.applicant.phone	= r["applicant_phone"].ToString();
				app.applicant.ic		= r["applicant_ic"].ToString();
				// An empty e_doc leaves eDoc false. Any other value goes through
				// Utility.ConvertObjToBool as text rather than through bool.Parse as in
				// Apply_Vsl_Hdr.
				if(r["e_doc"].ToString() == "") app.appHeader.eDoc = false;
				else app.appHeader.eDoc = Utility.ConvertObjToBool(r["e_doc"].ToString());
				if(r["from_glex"].ToString() != null) app.appHeader.bFromGLEX = Utility.ConvertObjToBool(r["from_glex"].ToString());
				else app.appHeader.bFromGLEX = false;
				// Only the qty part of these four quantities is set; their unit codes keep
				// whatever they held. They are assigned even when the cell is empty, so an empty
				// value is handled by Conv2Double.
				app.scnInfo.discDwt.qty		= Utility.Conv2Double(r["disc_dwt"].ToString());
				app.scnInfo.discMwt.qty		= Utility.Conv2Double(r["disc_mwt"].ToString());
				app.scnInfo.loadDwt.qty		= Utility.Conv2Double(r["load_dwt"].ToString());
				app.scnInfo.loadMwt.qty		= Utility.Conv2Double(r["load_mwt"].ToString());

				result = true;
			}catch(Exception err){
				s_errMsg = err.TargetSite + "\n" + err.Source + "\n" + err.Message;
				result = false;
			}

			return result;
		}

		/// <summary>
		/// Appends one CargoInfo per row of dt to app.scnInfo.cargo. Nothing is cleared first, so
		/// calling this twice on one ApplySCN, or after Master_SCN_Cargo, which appends to the same
		/// list, duplicates entries. If row 3 throws, rows 1 and 2 are already in the list and row
		/// 3 is dropped, because the Add is the last step of the loop body.
		/// </summary>
		public bool Apply_SCN_Cargo(ref ApplySCN app, ref DataTable dt) {
			bool result = false;
			if (dt.Rows.Count == 0) return true;
			try
			{
				foreach(DataRow r in dt.Rows)
				{
					var cargoInfo			= new CargoInfo();
					cargoInfo.s_cargo_code	= r["cargo_code"].ToString();
					cargoInfo.s_cargo_desc	= r["cargo_desc"].ToString();
					cargoInfo.s_cargo_type	= r["cargo_type"].ToString();
					cargoInfo.s_cargo_remark= r["cargo_remark"].ToString();
					cargoInfo.s_dg_code		= r["dg_code"].ToString();
					
					// is_dg reaches ConvertObjToBool as the raw cell. The six declared quantities
					// are converted from their text through ConvertStrToDouble, with a _45, _dwt
					// and _mwt value for each of discharge and load.
					cargoInfo.b_is_dg		=	Utility.ConvertObjToBool(r["is_dg"]);
					cargoInfo.d_disc_45	= Utility.ConvertStrToDouble(r["decl_disc_45"].ToString());
					cargoInfo.d_disc_dwt	= Utility.ConvertStrToDouble(r["decl_disc_dwt"].ToString());
					cargoInfo.d_disc_mwt	= Utility.ConvertStrToDouble(r["decl_disc_mwt"].ToString());
					cargoInfo.d_load_45	= Utility.ConvertStrToDouble(r["decl_load_45"].ToString());
					cargoInfo.d_load_dwt	= Utility.ConvertStrToDouble(r["decl_load_dwt"].ToString());
					cargoInfo.d_load_mwt	= Utility.ConvertStrToDouble(r["decl_load_mwt"].ToString());
					cargoInfo.s_disc_owner	= r["disc_owner"].ToString();
					cargoInfo.s_load_owner	= r["load_owner"].ToString();
					cargoInfo.rgo_type_code	= r["rgo_type_code"].ToString();

					// The list is reached through app.scnInfo, so the entry lands in the caller's
					// ApplySCN as soon as it is added, whatever later rows do.
					app.scnInfo.cargo.Add(cargoInfo);
				}
				result = true;
			}catch(Exception err){
				s_errMsg = err.TargetSite + "\n" + err.Source + "\n" + err.Message;
				result = false;
			}
			return result;
		}
		
		/// <summary>
		/// Routes each row by type into one of five partner records on app: "S" to psa, "O" to
		/// owner, "A" to sa, "C" to charterer and "T" to sa2. The letters for psa and sa are the
		/// reverse of Apply_Vsl_Partner, where "A" fills psa and "S" fills sa. Owner and charterer
		/// rows do not copy authCode, while the other three do. Later rows of a type overwrite
		/// earlier ones, and unknown types are ignored.
		/// </summary>
		public bool Apply_Scn_Partner(ref ApplySCN app, ref DataTable dt) {
			bool result = false;
			if (dt.Rows.Count == 0) return true;
			try{
				for(int i=0;i<dt.Rows.Count;i++){
					DataRow r = dt.Rows[i];
					switch(r["type"].ToString()){
						case "S":
							app.psa.code			= r["code"].ToString();
							app.psa.name			= r["name"].ToString();
							app.psa.addr1		= r["add1"].ToString();
							app.psa.addr2		= r["add2"].ToString();
							app.psa.addr3		= r["add3"].ToString();
							app.psa.addr4		= r["add4"].ToString();
							app.psa.tel			= r["telNo"].ToString();
							app.psa.fax			= r["faxNo"].ToString();
							app.psa.customCode	= r["authCode"].ToString();
							break;
						case "O":
							app.owner.code			= r["code"].ToString();
							app.owner.name			= r["name"].ToString();
							app.owner.addr1		= r["add1"].ToString();
							app.owner.addr2		= r["add2"].ToString();
							app.owner.addr3		= r["add3"].ToString();
							app.owner.addr4		= r["add4"].ToString();
							app.owner.tel			= r["telNo"].ToString();
							app.owner.fax			= r["faxNo"].ToString();
							break;
						case "A":
							app.sa.code			= r["code"].ToString();
							app.sa.name			= r["name"].ToString();
							app.sa.addr1		= r["add1"].ToString();
							app.sa.addr2		= r["add2"].ToString();
							app.sa.addr3		= r["add3"].ToString();
							app.sa.addr4		= r["add4"].ToString();
							app.sa.tel			= r["telNo"].ToString();
							app.sa.fax			= r["faxNo"].ToString();
							app.sa.customCode	= r["authCode"].ToString();
							break;
						case "C":
							app.charterer.code			= r["code"].ToString();
							app.charterer.name			= r["name"].ToString();
							app.charterer.addr1		= r["add1"].ToString();
							app.charterer.addr2		= r["add2"].ToString();
							app.charterer.addr3		= r["add3"].ToString();
							app.charterer.addr4		= r["add4"].ToString();
							app.charterer.tel			= r["telNo"].ToString();
							app.charterer.fax			= r["faxNo"].ToString();
							break;
						case "T":
							app.sa2.code			= r["code"].ToString();
							app.sa2.name			= r["name"].ToString();
							app.sa2.addr1		= r["add1"].ToString();
							app.sa2.addr2		= r["add2"].ToString();
							app.sa2.addr3		= r["add3"].ToString();
							app.sa2.addr4		= r["add4"].ToString();
							app.sa2.tel			= r["telNo"].ToString();
							app.sa2.fax			= r["faxNo"].ToString();
							app.sa2.customCode	= r["authCode"].ToString();
							break;
					}
				}
				result = true;
			}catch(Exception err){
				s_errMsg = err.TargetSite + "\n" + err.Source + "\n" + err.Message;
				result = false;
			}
			return result;
		}
		
		/// <summary>
		/// Builds one PortOprtInfo per row of dt and appends it to app.scnInfo.portOprtLst.
		/// Operator, tugboat and estimated times come from that row; ata, atd, alongside and the
		/// berth come from row 0 of dtMaster and repeat in every entry. For example, three operator
		/// rows give three entries that share one berth and one actual arrival. Only dt is checked
		/// for rows. If dtMaster is empty, its first index throws inside the loop before any Add,
		/// so no entry is added and the call returns false.
		/// </summary>
		public bool Apply_SCN_Port_Oprt(ref ApplySCN app, ref DataTable dt, ref DataTable dtMaster)
		{
			bool result = false;
			if (dt.Rows.Count == 0) return true;
			try{
				for(int i=0;i<dt.Rows.Count;i++){
					PortOprtInfo portOprt	= new PortOprtInfo();
					portOprt.portOprtCode	= dt.Rows[i]["port_operator"].ToString();
					portOprt.tugboatCode	= dt.Rows[i]["tugboat_code"].ToString();
					portOprt.eta			= dt.Rows[i]["eta"].ToString();
					portOprt.etd			= dt.Rows[i]["etd"].ToString();
					// dtMaster is read again on every pass of the loop. Each entry therefore gets
					// its own copy of the same four strings, and later rows of dtMaster are never
					// used.
					portOprt.ata			= dtMaster.Rows[0]["ata"].ToString();
					portOprt.atd			= dtMaster.Rows[0]["atd"].ToString();
					portOprt.alongside		= dtMaster.Rows[0]["along_site"].ToString();	
					portOprt.berthNo		= dtMaster.Rows[0]["masterBerth"].ToString();	
					// Entries are appended after anything already in the list, such as the entry
					// Master_SCN adds.
					app.scnInfo.portOprtLst.Add(portOprt);
				}
				result = true;
			}catch(Exception err){
				s_errMsg = err.TargetSite + "\n" + err.Source + "\n" + err.Message;
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Spreads row 0 across three targets passed by ref: vessel identity and voyage number into
		/// vslInfo, the three tugboat ids into scn, and the measurements into measure. Unlike
		/// Apply_Vsl_Measure it reads no speed columns, so measure.speed keeps whatever it held.
		/// The ship line, vessel type and partner names are not read here at all.
		/// </summary>
		public bool Apply_SCN_Vsl(ref SCNInfo scn, ref VesselInfo vslInfo, ref VesselMeasure measure, ref DataTable dt)
		{
			bool result = false;
			if (dt.Rows.Count == 0) return true;
			try{
				DataRow r = dt.Rows[0];
				vslInfo.vslID		= r["vsl_id"].ToString();
				vslInfo.vslName		= r["vsl_name"].ToString();
				vslInfo.regDate		= r["reg_date"].ToString();
				vslInfo.shipClass	= r["ship_class"].ToString();
				vslInfo.shipType	= r["ship_type"].ToString();
				vslInfo.shipSubType	= r["ship_sub_type"].ToString();
				// Conference and consortium codes are trimmed as in Apply_Vsl_Hdr, but their names
				// are not read.
				vslInfo.conference.code= r["conference"].ToString().Trim();
				vslInfo.consortium.code= r["consortium"].ToString().Trim();			
				vslInfo.nationality	= r["nationality"].ToString();
				vslInfo.shipFlag	= r["ship_flag"].ToString();
				vslInfo.regPort		= r["reg_port"].ToString();
				vslInfo.callSign	= r["call_sign"].ToString();
				vslInfo.yearBuild	= Utility.Conv2Int(r["year_build"].ToString());
				vslInfo.voyageNo	= r["voyno"].ToString();
				// The columns are tugboat_id1 to tugboat_id3. Master_SCN reads the first one from
				// tugboat_id instead.
				scn.tugboat1		= r["tugboat_id1"].ToString();
				scn.tugboat2		= r["tugboat_id2"].ToString();
				scn.tugboat3		= r["tugboat_id3"].ToString();

				measure.grt.qty	= Utility.Conv2Double(r["grt"].ToString());
				measure.grt.unitCode		= r["grt_unit"].ToString();
				measure.nrt.qty	= Utility.Conv2Double(r["nrt"].ToString());
				measure.nrt.unitCode		= r["nrt_unit"].ToString();
				measure.loa.qty	= Utility.Conv2Double(r["loa"].ToString());
				measure.loa.unitCode		= r["loa_unit"].ToString();
				measure.dwt.qty	= Utility.Conv2Double(r["dwt"].ToString());
				measure.dwt.unitCode		= r["dwt_unit"].ToString();
				measure.dispWeight.qty	= Utility.Conv2Double(r["disp"].ToString());
				measure.dispWeight.unitCode	= r["disp_unit"].ToString();
                measure.beam.qty = Utility.Conv2Double(r["beam"].ToString());
                measure.beam.unitCode = r["beam_unit"].ToString();
				measure.stdDraft.qty		= Utility.Conv2Double(r["stdDraft"].ToString());
				measure.stdDraft.unitCode	= r["stdDraft_unit"].ToString();
				measure.capacity.qty		= Utility.Conv2Double(r["capacity"].ToString());
				measure.capacity.unitCode	= r["capacity_unit"].ToString();
				measure.berthDraft.qty		= Utility.Conv2Double(r["berthDraft"].ToString());
				measure.berthDraft.unitCode	= r["berthDraft_unit"].ToString();
				measure.afterBerthDraft.qty		= Utility.Conv2Double(r["afterBerth"].ToString());
				measure.afterBerthDraft.unitCode	= r["afterBerth_unit"].ToString();
				result = true;
			}catch(Exception err){
				s_errMsg = err.TargetSite + "\n" + err.Source + "\n" + err.Message;
				result = false;
			}
			return result;
		}
		#endregion
		/// <summary>
		/// Appends one CargoDtlsInfo per row to app.scnInfo.c_dtls, a different field from the
		/// cargo list that Apply_SCN_Cargo fills. Nothing is cleared first. The catch returns false
		/// directly rather than through result, which gives the same outcome as elsewhere.
		/// </summary>
		public bool Apply_SCN_Cargo_dtls(ref ApplySCN app, ref DataTable dt) {
			bool result = false;
			if (dt.Rows.Count == 0) return true;
			try{
				foreach(DataRow r in dt.Rows){
					CargoDtlsInfo cargoInfo   = new CargoDtlsInfo();
					cargoInfo.s_cargo_code	= r["cargo_code"].ToString();
					cargoInfo.s_cargo_type	= r["cargo_type"].ToString();
					cargoInfo.s_cargo_desc	= r["cargo_desc"].ToString();
					cargoInfo.s_cargo_remark= r["cargo_remark"].ToString();
					cargoInfo.rgo_type_code	= r["rgo_type_code"].ToString();
					// All eight quantities, including the load_m3 and disc_m3 pair, pass the raw
					// cell to ConvertObjToDouble rather than its text. The cargo methods before
					// this one use ConvertStrToDouble on ToString output.
					cargoInfo.d_disc_dwt	= Utility.ConvertObjToDouble(r["decl_disc_dwt"]);
					cargoInfo.d_disc_mwt	= Utility.ConvertObjToDouble(r["decl_disc_mwt"]);
					cargoInfo.d_disc_45  = Utility.ConvertObjToDouble(r["decl_disc_45"]) ;
					cargoInfo.d_load_dwt	= Utility.ConvertObjToDouble(r["decl_load_dwt"]);
					cargoInfo.d_load_mwt	= Utility.ConvertObjToDouble(r["decl_load_mwt"]);
					cargoInfo.d_load_45 = Utility.ConvertObjToDouble(r["decl_load_45"]);
					cargoInfo.d_load_m3 = Utility.ConvertObjToDouble(r["load_m3"]);
					cargoInfo.d_disc_m3 = Utility.ConvertObjToDouble(r["disc_m3"]);

					app.scnInfo.c_dtls.Add(cargoInfo);
				}
				result = true;
			}catch(Exception err){
				s_errMsg = err.TargetSite + "\n" + err.Source + "\n" + err.Message;
				return false;
			}
			return result;
		}
		#region Gatepass
		/// <summary>
		/// Fills an ApplyGatepass from row 0. It reads the common header and auth fields plus the
		/// gate pass type, in/out data, haulier with trailers and driver, yard location, expiry,
		/// box operator and container agent, the SMK registration, SCN number, applicant and EIR
		/// number. Container number, type, size, weight and seal sit in the same row, so one header
		/// row carries the details of a single contInfo. Fields are written in column order, so an
		/// exception at a later column leaves all earlier ones set.
		/// </summary>
		public bool Apply_Gatepass_Hdr(ref ApplyGatepass appGatePass, ref DataTable dt) {
			bool result = false;
			if (dt.Rows.Count == 0) return true;
			try{
				DataRow r = dt.Rows[0];
					appGatePass.appHeader.own_refNo		= r["own_refNo"].ToString();
					appGatePass.senderInfo.fromID		= r["from_id"].ToString();
					appGatePass.authInfo.rocNo			= r["roc_no"].ToString();
					appGatePass.authInfo.userId			= r["user_id"].ToString();
					appGatePass.authInfo.refNo			= r["refNo"].ToString();
					appGatePass.senderInfo.snrf			= r["snrf"].ToString();
					appGatePass.authInfo.applyDate		= r["apply_on"].ToString();
					appGatePass.appHeader.apply_status		= r["apply_status"].ToString();
					appGatePass.appHeader.apply_remark		= r["apply_remark"].ToString();
					appGatePass.appHeader.approve_by		= r["approve_by"].ToString();
					appGatePass.appHeader.approve_on		= r["approve_on"].ToString();
					appGatePass.appHeader.approve_status	= r["approve_status"].ToString();
					appGatePass.appHeader.approve_remark	= r["approve_remark"].ToString();
					appGatePass.appHeader.note		= r["note"].ToString();

					appGatePass.gp_type		= r["gp_type"].ToString();
					appGatePass.s_inOut	= r["in_out"].ToString();
					appGatePass.s_inOutOn= r["in_out_on"].ToString();
					appGatePass.s_remark	= r["cont_remark"].ToString();

					appGatePass.haulierInfo.Code	= r["haulier"].ToString();
					appGatePass.haulierInfo.Name	= r["haulier_name"].ToString();
					appGatePass.haulierInfo.Trailer_1	= r["Trailer_1"].ToString();
					appGatePass.haulierInfo.Trailer_2	= r["Trailer_2"].ToString();
					appGatePass.haulierInfo.Driver	= r["driver"].ToString();
					appGatePass.haulierInfo.DriverIC	= r["driverIC"].ToString();
					appGatePass.Yard_loc			= r["yard_location"].ToString();
					appGatePass.expiry_on		= r["expiry_on"].ToString();
					
					appGatePass.contInfo.boxOperator.code		= r["boxOperator"].ToString();
					appGatePass.contInfo.boxOperator.name  = r["boxOperator_name"].ToString();
					appGatePass.contInfo.containerAgent.code		= r["ContAgent"].ToString();
					appGatePass.contInfo.containerAgent.name  = r["ContAgent_name"].ToString();
					appGatePass.contInfo.s_status			= r["cont_status"].ToString();

					appGatePass.smkInfo.s_regNo		= r["smk_regNo"].ToString();
					appGatePass.smkInfo.s_iid		= r["ref_iid"].ToString();
					appGatePass.scnInfo.scnNo		= r["scn_no"].ToString();

					appGatePass.applicant.company			= r["applicant_co"].ToString();
					appGatePass.applicant.name		= r["applicant_name"].ToString();
					appGatePass.applicant.ic			= r["applicant_ic"].ToString();
					appGatePass.applicant.phone		= r["applicant_phone"].ToString();
					appGatePass.s_eirNo	= r["eir_no"].ToString();
					appGatePass.contInfo.s_contNo	= r["cont_no"].ToString();
					appGatePass.contInfo.s_type	= r["cont_type"].ToString();
					appGatePass.contInfo.s_size	= r["cont_size"].ToString();
				// The container weight is the only number in this header: cont_weight goes through
				// Conv2Double, and its unit is kept as text.
				appGatePass.contInfo.weight.qty	= Utility.Conv2Double(r["cont_weight"].ToString());
				appGatePass.contInfo.weight.unitCode	= r["cont_weight_unit"].ToString();
					appGatePass.contInfo.s_sealNo	= r["cont_seal"].ToString();
				if(r["e_doc"].ToString() == "") appGatePass.appHeader.eDoc = false;
				else appGatePass.appHeader.eDoc = Utility.ConvertObjToBool(r["e_doc"].ToString());
				if(r["from_glex"].ToString() != null) appGatePass.appHeader.bFromGLEX = Utility.ConvertObjToBool(r["from_glex"].ToString());
				else appGatePass.appHeader.bFromGLEX = false;
				result = true;
			}catch(Exception err){
				s_errMsg = err.TargetSite + "\n" + err.Source + "\n" + err.Message;
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Adds one ContPartStatus per row to contStatusLst, holding the view, part and status
		/// codes as text. There is no empty-table shortcut, but zero rows skip the loop and still
		/// return true.
		/// </summary>
		public bool Apply_Gatepass_Itm(ref ContPartStatusLst contStatusLst, ref DataTable dt) {
			bool result = false;
			// dt.Rows is first read inside the try here, so a null dt is caught and reported
			// through s_errMsg rather than thrown, unlike the header methods.
			try{
				for(int i=0;i<dt.Rows.Count;i++){
					DataRow r = dt.Rows[i];
					ContPartStatus contStatus = new ContPartStatus();
					contStatus.s_viewCode		= r["cont_view_code"].ToString();
					contStatus.s_partCode		= r["cont_part_code"].ToString();
					contStatus.s_statusCode		= r["cont_part_status"].ToString();
					contStatusLst.Add(contStatus);
				}
				result = true;
			}catch(Exception err){
				s_errMsg = err.TargetSite + "\n" + err.Source + "\n" + err.Message;
				result = false;
			}
			return result;
		}
		#endregion

		#region Container Inspection
		/// <summary>
		/// Reads the inspection header from row 0: common header fields with Note and Reason, the
		/// agent code from the sa column, the request type, the SCN number and the applicant. The
		/// parts for each kind of request (Open, Pretrip, Fumigation, Transfer, Weight) are filled
		/// by the methods that follow, each from its own table into the same ApplyContInspection.
		/// </summary>
		public bool Apply_ContInspection_Hdr(ref ApplyContInspection app, ref DataTable dt) {
			bool result = false;
			if (dt.Rows.Count == 0) return true;
			try{
				DataRow r = dt.Rows[0];
					app.appHeader.own_refNo		= r["own_refNo"].ToString();
					app.senderInfo.fromID		= r["from_id"].ToString();
					app.authInfo.rocNo			= r["roc_no"].ToString();
					app.authInfo.userId			= r["user_id"].ToString();
					app.authInfo.refNo			= r["refNo"].ToString();
					app.senderInfo.snrf			= r["snrf"].ToString();
					app.authInfo.applyDate		= r["apply_on"].ToString();
					app.appHeader.apply_status		= r["apply_status"].ToString();
					app.appHeader.apply_remark		= r["apply_remark"].ToString();
					app.appHeader.approve_by		= r["approve_by"].ToString();
					app.appHeader.approve_on		= r["approve_on"].ToString();
					app.appHeader.approve_status	= r["approve_status"].ToString();
					app.appHeader.approve_remark	= r["approve_remark"].ToString();
					// DataRow lookup by name tries an exact match first and then a
					// case-insensitive one. So "Note" finds a column named note as long as no two
					// columns differ from it only in case; if two do, the lookup throws.
					app.appHeader.note		= r["Note"].ToString();
					app.appHeader.Reason		= r["Reason"].ToString();
					app.sa.code	= r["sa"].ToString();
					app.Req_Type	= r["req_type"].ToString();
					app.scn.scnNo		= r["scn"].ToString();

					app.applicant.company			= r["applicant_co"].ToString();
					app.applicant.name		= r["applicant_name"].ToString();
					app.applicant.phone		= r["applicant_phone"].ToString();
				if(r["e_doc"].ToString() == "") app.appHeader.eDoc = false;
				else app.appHeader.eDoc = Utility.ConvertObjToBool(r["e_doc"].ToString());
				if(r["from_glex"].ToString() != null) app.appHeader.bFromGLEX = Utility.ConvertObjToBool(r["from_glex"].ToString());
				else app.appHeader.bFromGLEX = false;
				result = true;
			}catch(Exception err){
				s_errMsg = err.TargetSite + "\n" + err.Source + "\n" + err.Message;
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Appends one ContainerInfo per row with the container number, request type and
		/// registration number and date, all as text. Each row's req_type is stored on its own
		/// container, apart from the header's Req_Type.
		/// </summary>
		public bool Apply_ContInspection_Itm(ref ContainerInfoLst contLst, ref DataTable dt) {
			bool result = false;
			if (dt.Rows.Count == 0) return true;
			try{
				for(int i=0;i<dt.Rows.Count;i++){
					DataRow r = dt.Rows[i];
					ContainerInfo conInfo = new ContainerInfo();
					conInfo.s_contNo	= r["cont_no"].ToString();
					conInfo.s_req_type	= r["req_type"].ToString();
					conInfo.s_RegNo		= r["RegNo"].ToString();
					conInfo.s_RegOn			= r["RegOn"].ToString();
					contLst.Add(conInfo);
				}
				result = true;
			}catch(Exception err){
				s_errMsg = err.TargetSite + "\n" + err.Source + "\n" + err.Message;
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Copies cargo_owner and Reason from row 0 into app.Open. An empty table leaves Open as it
		/// was and returns true.
		/// </summary>
		public bool Apply_ContInspection_Open(ref ApplyContInspection app, ref DataTable dt){
			bool result = false;
			if (dt.Rows.Count == 0) return true;
			try{
				DataRow r	= dt.Rows[0];
				app.Open.s_Cargo_Owner	= r["cargo_owner"].ToString();
				app.Open.Reason			= r["Reason"].ToString();

				result = true;
			}catch(Exception err){
				s_errMsg = err.TargetSite + "\n" + err.Source + "\n" + err.Message;
				result = false;
			}
			return result;
		}
		/// <summary>
		/// Copies the requested from and to dates, haulier, temperature setting and type, and
		/// reason from row 0 into app.Pretrip.
		/// </summary>
		public bool Apply_ContInspection_Pretrip(ref ApplyContInspection app, ref DataTable dt){
			bool result = false;
			if (dt.Rows.Count == 0) return true;
			try{
				DataRow r	= dt.Rows[0];
				app.Pretrip.s_requestFrDate = r["Request_fr"].ToString();
				app.Pretrip.s_requestToDate	= r["Request_to"].ToString();
				app.Pretrip.Haulier			= r["Haulier"].ToString();
				// The temperature is the only number here. It reaches Conv2Int as text and is
				// stored as an int, so any fractional part depends on how Conv2Int reads the
				// string.
				app.Pretrip.i_tempSetting	= Utility.Conv2Int(r["Temperature"].ToString());
				app.Pretrip.s_tempType		= r["Temperature_type"].ToString();
				app.Pretrip.Reason			= r["Reason"].ToString();

				result = true;
			}catch(Exception err){
				s_errMsg = err.TargetSite + "\n" + err.Source + "\n" + err.Message;
				result = false;
			}
			return result;
		}
		/// <summary>
		/// Copies the cargo owner, who requested and who carried out the fumigation, when and
		/// where, its reference number and the reason from row 0 into app.Fumigation, all as text.
		/// </summary>
		public bool Apply_ContInspection_Fumigation(ref ApplyContInspection app, ref DataTable dt){
			bool result = false;
			if (dt.Rows.Count == 0) return true;
			try{
				DataRow r	= dt.Rows[0];
				app.Fumigation.s_Cargo_Owner	= r["cargo_owner"].ToString();
				app.Fumigation.s_Requested_By	= r["request_by"].ToString();
				app.Fumigation.s_Fumigated_By	= r["fumigate_by"].ToString();
				// If fumigate_on is a DateTime column, ToString formats it with the current
				// culture, so the stored text varies with the machine's regional settings.
				app.Fumigation.s_Fumigate_On	= r["fumigate_on"].ToString();
				app.Fumigation.s_Fumigate_At	= r["fumigate_at"].ToString();
				app.Fumigation.s_Fumigate_refNo	= r["ref_no"].ToString();
				app.Fumigation.Reason			= r["Reason"].ToString();

				result = true;
			}catch(Exception err){
				s_errMsg = err.TargetSite + "\n" + err.Source + "\n" + err.Message;
				result = false;
			}
			return result;
		}
		/// <summary>
		/// Copies the source and destination yard and the reason from row 0 into app.Transfer.
		/// </summary>
		public bool Apply_ContInspection_Transfer(ref ApplyContInspection app, ref DataTable dt){
			bool result = false;
			if (dt.Rows.Count == 0) return true;
			try{
				DataRow r	= dt.Rows[0];
				app.Transfer.s_frYard	= r["fr_yard"].ToString();
				app.Transfer.s_toYard	= r["to_yard"].ToString();
				app.Transfer.Reason		= r["Reason"].ToString();

				result = true;
			}catch(Exception err){
				s_errMsg = err.TargetSite + "\n" + err.Source + "\n" + err.Message;
				result = false;
			}
			return result;
		}
		/// <summary>
		/// Copies Export_Code into app.Weight.Export.s_code and Reason into app.Weight.Reason from
		/// row 0.
		/// </summary>
		public bool Apply_ContInspection_Weight(ref ApplyContInspection app, ref DataTable dt){
			bool result = false;
			if (dt.Rows.Count == 0) return true;
			try{
				DataRow r	= dt.Rows[0];
				app.Weight.Export.s_code	= r["Export_Code"].ToString();
				app.Weight.Reason				= r["Reason"].ToString();

				result = true;
			}catch(Exception err){
				s_errMsg = err.TargetSite + "\n" + err.Source + "\n" + err.Message;
				result = false;
			}
			return result;
		}
		#endregion

		#region Batch File Update
		/// <summary>
		/// Maps row 0 of an upper-case vessel table onto a VesselInfo. It reads identity, call
		/// sign, class and type codes, registration port, COUNTRY_CODE as nationality, the
		/// conference, consortium, ship line, agent, account holder and owner codes, and six
		/// measures. Only qty is set for the measures, and their units stay untouched. Each measure
		/// is converted even when its cell is empty; Mw_Vessel_File skips empty cells and keeps the
		/// previous value.
		/// </summary>
		public bool Apply_MW_Vessel_File(ref VesselInfo app, ref DataTable dt){
			bool result = false;
			if (dt.Rows.Count == 0) return true;
			try{
				DataRow r					= dt.Rows[0];
				app.vslID					= r["VESSEL_CODE"].ToString();
				app.vslName					= r["VESSEL_NAME"].ToString();
				app.callSign				= r["VESSEL_SIGN"].ToString();
				// DATE_BUILT becomes yearBuild through Conv2Int on its text, so how a full date
				// string turns into a year is decided by Conv2Int.
				app.yearBuild				= Utility.Conv2Int(r["DATE_BUILT"].ToString());
				app.shipClass				= r["SHIP_CLASS_CODE"].ToString();
				app.shipType				= r["SHIP_TYPE_CODE"].ToString();
				app.shipSubType				= r["SHIP_SUB_TYPE_CODE"].ToString();
				app.regPort					= r["PORT_REGN_CODE"].ToString();
				app.nationality				= r["COUNTRY_CODE"].ToString();
				app.conference.code		= r["CONFERENCE_CODE"].ToString();
				app.consortium.code		= r["CONSORTIUM_CODE"].ToString();
				app.shipLine.code			= r["SHIP_LINE_CODE"].ToString();
				app.sa.code					= r["SHIP_AGENT_CODE"].ToString();
				app.sa.acctHolderCode		= r["ACCOUNT_HOLDER_CODE"].ToString();
				app.shipOwner.code			= r["SHIP_OWNER_CODE"].ToString();
				app.vslMeasure.dwt.qty		= Utility.Conv2Double(r["DWT"].ToString());
				app.vslMeasure.grt.qty		= Utility.Conv2Double(r["GRT"].ToString());
				app.vslMeasure.nrt.qty		= Utility.Conv2Double(r["NRT"].ToString());
				app.vslMeasure.loa.qty		= Utility.Conv2Double(r["LOA"].ToString());
				app.vslMeasure.dispWeight.qty= Utility.Conv2Double(r["DISPLWT"].ToString());
				// DRAFT goes into stdDraft here. Mw_Vessel_File puts the same column into
				// berthDraft.
				app.vslMeasure.stdDraft.qty	= Utility.Conv2Double(r["DRAFT"].ToString());

				result = true;
			}catch(Exception err){
				s_errMsg = err.TargetSite + "\n" + err.Source + "\n" + err.Message;
				result = false;
			}
			return result;
		}
		#endregion

		#region Master File Update
		/// <summary>
		/// Fills a VesselInfo from row 0 of the master vessel table, with the measures written
		/// under app.vslMeasure rather than into a separate VesselMeasure. Numbers go through
		/// ConvertObjToInt32 and ConvertObjToDouble on the raw cell rather than through a string
		/// conversion. Conference, consortium and ship line codes are stored untrimmed here.
		/// </summary>
		public bool Master_Vessel(ref VesselInfo app, ref DataTable dt){
			bool result = false;
			if (dt.Rows.Count == 0) return true;
			try
			{
				DataRow r			= dt.Rows[0];
				app.vslID			= r["vsl_id"].ToString();
				app.vslName			= r["vsl_name"].ToString();
				app.vslType			= r["vsl_type"].ToString();
				// The account holder is read from acc_holder, where Apply_Vsl_Hdr reads
				// acc_holder_code.
				app.sa.acctHolderCode= r["acc_holder"].ToString();
				app.regDate			= r["reg_date"].ToString();
				app.shipClass		= r["ship_class"].ToString();
				app.shipType		= r["ship_type"].ToString();
				app.shipSubType		= r["ship_sub_type"].ToString();
				app.conference.code	= r["conference"].ToString();
				app.consortium.code	= r["consortium"].ToString();
				app.shipLine.code	= r["ship_line"].ToString();
				app.nationality		= r["nationality"].ToString();
				app.shipFlag		= r["ship_flag"].ToString();
				app.regPort			= r["reg_port"].ToString();
				app.callSign		= r["call_sign"].ToString();
				app.yearBuild		= Utility.ConvertObjToInt32(r["year_build"]);
				app.vslMeasure.grt.qty	= Utility.ConvertObjToDouble(r["grt"]);
				app.vslMeasure.grt.unitCode		= r["grt_unit"].ToString();
				app.vslMeasure.nrt.qty	= Utility.ConvertObjToDouble(r["nrt"]);
				app.vslMeasure.nrt.unitCode		= r["nrt_unit"].ToString();			
				app.vslMeasure.loa.qty	= Utility.ConvertObjToDouble(r["loa"]);
				app.vslMeasure.loa.unitCode		= r["loa_unit"].ToString();
				app.vslMeasure.dwt.qty	= Utility.ConvertObjToDouble(r["dwt"]);
				app.vslMeasure.dwt.unitCode		= r["dwt_unit"].ToString();
				app.vslMeasure.dispWeight.qty	= Utility.ConvertObjToDouble(r["disp"]);
				app.vslMeasure.dispWeight.unitCode	= r["disp_unit"].ToString();
				app.vslMeasure.beam.qty = Utility.ConvertObjToDouble(r["beam"]);
				app.vslMeasure.beam.unitCode = r["beam_unit"].ToString();
				app.vslMeasure.stdDraft.qty		= Utility.ConvertObjToDouble(r["stdDraft"]);
				app.vslMeasure.stdDraft.unitCode	= r["stdDraft_unit"].ToString();
				app.vslMeasure.capacity.qty		= Utility.ConvertObjToDouble(r["capacity"]);
				app.vslMeasure.capacity.unitCode	= r["capacity_unit"].ToString();
				app.vslMeasure.berthDraft.qty		= Utility.ConvertObjToDouble(r["berthDraft"]);
				app.vslMeasure.berthDraft.unitCode	= r["berthDraft_unit"].ToString();
				app.vslMeasure.afterBerthDraft.qty		= Utility.ConvertObjToDouble(r["afterBerth"]);
				app.vslMeasure.afterBerthDraft.unitCode	= r["afterBerth_unit"].ToString();
				app.vslMeasure.speed.qty		= Utility.ConvertObjToDouble(r["speed"]);
				app.vslMeasure.speed.unitCode	= r["speed_unit"].ToString();
				app.conveyance_type		= r["conveyance_type"].ToString();
				result = true;
			}
			catch(Exception err){
				// This catch stores TargetSite and Message joined by ": ", without Source. It
				// returns false directly.
				s_errMsg = err.TargetSite + ": " + err.Message;
				return false;
			}
			return result;
		}
		
		/// <summary>
		/// Fills an ApplySCN from row 0 of the master SCN table. Vessel identity, codes and
		/// measures go under app.scnInfo.vslInfo, and the owner code goes on app.owner. It also
		/// builds one PortOprtInfo from the same row's times and berth and appends it to
		/// scnInfo.portOprtLst. Each call therefore adds one entry, and calling it after
		/// Apply_SCN_Port_Oprt adds to the entries already there.
		/// </summary>
		public bool Master_SCN(ref ApplySCN app, ref DataTable dt){
			bool result = false;
			if (dt.Rows.Count == 0) return true;
			try{
				DataRow r			= dt.Rows[0];
				app.scnInfo.scnNo	= r["scn_no"].ToString();
				app.scnInfo.intScnNo= r["internal_scn"].ToString();
				app.scnInfo.vslInfo.vslID	= r["vsl_id"].ToString();
				app.scnInfo.vslInfo.vslName= r["vsl_name"].ToString();
				// The first tugboat comes from tugboat_id here, while Apply_SCN_Vsl uses
				// tugboat_id1.
				app.scnInfo.tugboat1		= r["tugboat_id"].ToString();
				app.scnInfo.tugboat2		= r["tugboat_id2"].ToString();
				app.scnInfo.tugboat3		= r["tugboat_id3"].ToString();
				app.scnInfo.vslInfo.voyageNo= r["voy_no"].ToString();
				app.scnInfo.stevedore		= r["stevedore"].ToString();
				app.scnInfo.tallyClerk		= r["tally_clerk"].ToString();
				app.scnInfo.sa.code			= r["sa"].ToString();
				app.owner.code				= r["ship_owner"].ToString();
				app.scnInfo.vslInfo.conference.code	= r["conference"].ToString();
				app.scnInfo.vslInfo.consortium.code	= r["consortium"].ToString();
				app.scnInfo.vslInfo.shipLine.code	= r["ship_line"].ToString();
				// Only qty is set for the six vessel measures and the four cargo totals. displwt
				// and draft map to dispWeight and stdDraft.
				app.scnInfo.vslInfo.vslMeasure.dwt.qty	= Utility.Conv2Double(r["dwt"].ToString());
				app.scnInfo.vslInfo.vslMeasure.grt.qty	= Utility.Conv2Double(r["grt"].ToString());
				app.scnInfo.vslInfo.vslMeasure.nrt.qty	= Utility.Conv2Double(r["nrt"].ToString());
				app.scnInfo.vslInfo.vslMeasure.loa.qty	= Utility.Conv2Double(r["loa"].ToString());
				app.scnInfo.vslInfo.vslMeasure.dispWeight.qty = Utility.Conv2Double(r["displwt"].ToString());
				app.scnInfo.vslInfo.vslMeasure.stdDraft.qty   = Utility.Conv2Double(r["draft"].ToString());
				app.scnInfo.vslInfo.shipFlag			= r["ship_flag"].ToString();
				app.scnInfo.customStation	= r["station"].ToString();
				app.scnInfo.lastPort		= r["last_port"].ToString();
				app.scnInfo.nextPort		= r["next_port"].ToString();
				app.scnInfo.finalPort		= r["final_port"].ToString();
				app.scnInfo.vslInfo.shipClass		= r["ship_class"].ToString();
				app.scnInfo.vslInfo.shipType		= r["ship_type"].ToString();
				app.scnInfo.vslInfo.shipSubType		= r["ship_sub_type"].ToString();
				app.scnInfo.loadRemark		= r["load_remark"].ToString();
				app.scnInfo.discRemark		= r["disc_remark"].ToString();
				app.scnInfo.discDwt.qty		= Utility.Conv2Double(r["disc_dwt"].ToString());
				app.scnInfo.discMwt.qty		= Utility.Conv2Double(r["disc_mwt"].ToString());
				app.scnInfo.loadDwt.qty		= Utility.Conv2Double(r["load_dwt"].ToString());
				app.scnInfo.loadMwt.qty		= Utility.Conv2Double(r["load_mwt"].ToString());
				// port Operator
				PortOprtInfo portOprt		= new PortOprtInfo();
				// The port operator entry takes its estimated and actual times, the along_site
				// value and berth_no from this same master row, not from a separate operator
				// table.
				portOprt.eta				= r["eta"].ToString();
				portOprt.etd				= r["etd"].ToString();
				portOprt.alongside			= r["along_site"].ToString();	
				portOprt.ata				= r["ata"].ToString();
				portOprt.atd				= r["atd"].ToString();
				portOprt.berthNo			= r["berth_no"].ToString();
				// The entry is appended, not written over, so the list grows by one on every
				// successful call.
				app.scnInfo.portOprtLst.Add(portOprt);
				 result	=	true;
			}catch(Exception err){
				s_errMsg = err.TargetSite + "\n" + err.Source + "\n" + err.Message;
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Appends one CargoInfo per row to app.scnInfo.cargo, with the same columns and
		/// conversions as Apply_SCN_Cargo. Both methods append to one list and neither clears it. A
		/// caller that runs both on one ApplySCN with tables holding the same rows gets each cargo
		/// twice.
		/// </summary>
		public bool Master_SCN_Cargo(ref ApplySCN app, ref DataTable dt) {
			bool result = false;
			if (dt.Rows.Count == 0) return true;
			try{
				foreach(DataRow r in dt.Rows){
					CargoInfo cargoInfo     	= new CargoInfo();
					cargoInfo.s_cargo_code	    = r["cargo_code"].ToString();
					cargoInfo.s_cargo_desc	    = r["cargo_desc"].ToString();
					cargoInfo.s_cargo_type	    = r["cargo_type"].ToString();
					cargoInfo.s_cargo_remark	= r["cargo_remark"].ToString();
					cargoInfo.s_dg_code		    = r["dg_code"].ToString();
					cargoInfo.b_is_dg		    = Utility.ConvertObjToBool(r["is_dg"]);
					cargoInfo.d_disc_45		    = Utility.ConvertStrToDouble(r["decl_disc_45"].ToString());
					cargoInfo.d_disc_dwt	    = Utility.ConvertStrToDouble(r["decl_disc_dwt"].ToString());
					cargoInfo.d_disc_mwt	    = Utility.ConvertStrToDouble(r["decl_disc_mwt"].ToString());
					cargoInfo.d_load_45		    = Utility.ConvertStrToDouble(r["decl_load_45"].ToString());
					cargoInfo.d_load_dwt	    = Utility.ConvertStrToDouble(r["decl_load_dwt"].ToString());
					cargoInfo.d_load_mwt	    = Utility.ConvertStrToDouble(r["decl_load_mwt"].ToString());
					cargoInfo.s_disc_owner	    = r["disc_owner"].ToString();
					cargoInfo.s_load_owner	    = r["load_owner"].ToString();
					cargoInfo.rgo_type_code     = r["rgo_type_code"].ToString();

					app.scnInfo.cargo.Add(cargoInfo);
				}
				result = true;
			}catch(Exception err){
				s_errMsg = err.TargetSite + "\n" + err.Source + "\n" + err.Message;
				result = false;
			}
			return result;
		}
		
		/// <summary>
		/// Routes rows by type the same way Apply_Scn_Partner does: "S" to psa, "O" to owner, "A"
		/// to sa, "C" to charterer and "T" to sa2. It also stamps each record's sType with its
		/// letter, so the record shows which type filled it. Here the "T" record gets no
		/// customCode, while Apply_Scn_Partner copies authCode for it; owner and charterer get none
		/// in either method.
		/// </summary>
		public bool Master_SCN_Partner(ref ApplySCN app, ref DataTable dt){
			bool result = false;
			if (dt.Rows.Count == 0) return true;
			try{
				for(int i=0;i<dt.Rows.Count;i++){
					DataRow r		= dt.Rows[i];
					switch(r["type"].ToString()){
						case "S":
							// sType is set only when a row of that type appears, so a record whose
							// type is absent keeps its previous sType.
							app.psa.sType		= "S";
							app.psa.code		= r["code"].ToString();
							app.psa.name		= r["name"].ToString();
							app.psa.addr1		= r["add1"].ToString();
							app.psa.addr2		= r["add2"].ToString();
							app.psa.addr3		= r["add3"].ToString();
							app.psa.addr4		= r["add4"].ToString();
							app.psa.tel			= r["telNo"].ToString();
							app.psa.fax			= r["faxNo"].ToString();
							app.psa.customCode	= r["authCode"].ToString();
							break;
						case "O":
							app.owner.sType			= "O";
							app.owner.code			= r["code"].ToString();
							app.owner.name			= r["name"].ToString();
							app.owner.addr1		= r["add1"].ToString();
							app.owner.addr2		= r["add2"].ToString();
							app.owner.addr3		= r["add3"].ToString();
							app.owner.addr4		= r["add4"].ToString();
							app.owner.tel			= r["telNo"].ToString();
							app.owner.fax			= r["faxNo"].ToString();
							break;
						case "A":
							app.sa.sType		= "A";
							app.sa.code			= r["code"].ToString();
							app.sa.name			= r["name"].ToString();
							app.sa.addr1		= r["add1"].ToString();
							app.sa.addr2		= r["add2"].ToString();
							app.sa.addr3		= r["add3"].ToString();
							app.sa.addr4		= r["add4"].ToString();
							app.sa.tel			= r["telNo"].ToString();
							app.sa.fax			= r["faxNo"].ToString();
							app.sa.customCode	= r["authCode"].ToString();
							break;
						case "C":
							app.charterer.sType		= "C";
							app.charterer.code			= r["code"].ToString();
							app.charterer.name			= r["name"].ToString();
							app.charterer.addr1		= r["add1"].ToString();
							app.charterer.addr2		= r["add2"].ToString();
							app.charterer.addr3		= r["add3"].ToString();
							app.charterer.addr4		= r["add4"].ToString();
							app.charterer.tel			= r["telNo"].ToString();
							app.charterer.fax			= r["faxNo"].ToString();
							break;
						case "T":
							app.sa2.sType		= "T";
							app.sa2.code		= r["code"].ToString();
							app.sa2.name		= r["name"].ToString();
							app.sa2.addr1		= r["add1"].ToString();
							app.sa2.addr2		= r["add2"].ToString();
							app.sa2.addr3		= r["add3"].ToString();
							app.sa2.addr4		= r["add4"].ToString();
							app.sa2.tel			= r["telNo"].ToString();
							app.sa2.fax			= r["faxNo"].ToString();
							break;
					}
				}
				result = true;
			}catch(Exception err){
				s_errMsg = err.TargetSite + "\n" + err.Source + "\n" + err.Message;
				result = false;
			}
			return result;
		}
		#endregion
		#region Export Booking
		/// <summary>
		/// Reads the export booking header from row 0. It takes the common header fields with Note,
		/// the ied_no value, exporter and consignee names with one address line each into addr1,
		/// the K2 registration number and date, the applicant, SCN and vessel ids, destination and
		/// ex_type. The flags follow the empty-string rule for e_doc used in the other application
		/// headers.
		/// </summary>
		public bool Apply_Export_Booking_Hdr(ref ApplyExportBooking app, ref DataTable dt) {
			bool result = false;
			if (dt.Rows.Count == 0) return true;
			try{
				DataRow r = dt.Rows[0];
				app.appHeader.own_refNo		= r["own_refNo"].ToString();
				app.senderInfo.fromID		= r["from_id"].ToString();
				app.authInfo.rocNo			= r["roc_no"].ToString();
				app.authInfo.userId			= r["user_id"].ToString();
				app.authInfo.refNo			= r["refNo"].ToString();
				app.senderInfo.snrf			= r["snrf"].ToString();
				app.authInfo.applyDate			= r["apply_on"].ToString();
				app.appHeader.apply_status		= r["apply_status"].ToString();
				app.appHeader.apply_remark		= r["apply_remark"].ToString();
				app.appHeader.approve_by		= r["approve_by"].ToString();
				app.appHeader.approve_on		= r["approve_on"].ToString();
				app.appHeader.approve_status	= r["approve_status"].ToString();
				app.appHeader.approve_remark	= r["approve_remark"].ToString();
				app.appHeader.note				= r["Note"].ToString();
				app.ied_no							= r["ied_no"].ToString();
				app.exporter.name				= r["exporter"].ToString();
				app.exporter.addr1				= r["ex_addr"].ToString();
				app.consignee.name				= r["consignee"].ToString();
				app.consignee.addr1				= r["con_addr"].ToString();
				// k2_regOn is stored as text in d_regDate. A DateTime cell is formatted by
				// ToString in the current culture.
				app.smkInfo.s_regNo				= r["k2_regNo"].ToString();
				app.smkInfo.d_regDate			= r["k2_regOn"].ToString();

				app.applicant.company			= r["applicant_co"].ToString();
				app.applicant.name				= r["applicant_name"].ToString();
				app.applicant.phone				= r["applicant_phone"].ToString();
				app.scnInfo.scnNo				= r["scn_no"].ToString();
				app.scnInfo.vslInfo.vslID		= r["vsl_id"].ToString();
                app.destination                 = r["destination"].ToString();
                app.ex_type = r["ex_type"].ToString();
				if(r["e_doc"].ToString() == "") app.appHeader.eDoc = false;
				else app.appHeader.eDoc = Utility.ConvertObjToBool(r["e_doc"].ToString());
				if(r["from_glex"].ToString() != null) app.appHeader.bFromGLEX = Utility.ConvertObjToBool(r["from_glex"].ToString());
				else app.appHeader.bFromGLEX = false;

				result = true;
			}catch(Exception err){
				s_errMsg = err.TargetSite + "\n" + err.Source + "\n" + err.Message;
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Adds one ContainerInfo per row with the container number, registration number and date,
		/// and the row's own SCN in s_SCN. With zero rows, contLst is left as it was and the call
		/// returns true.
		/// </summary>
		public bool Apply_Export_Booking_Itm(ref ContainerInfoLst contLst, ref DataTable dt) {
			bool result = false;
try{
	for(int i=0;i<dt.Rows.Count;i++){
		DataRow r					= dt.Rows[i];
		ContainerInfo cont			= new ContainerInfo();
		cont.s_contNo				= r["cont_no"].ToString();
		cont.s_RegNo				= r["RegNo"].ToString();
		cont.s_RegOn				= r["RegOn"].ToString();
		cont.s_SCN					= r["scn"].ToString();
		contLst.Add(cont);
	}
	result = true;
}catch(Exception err){
	s_errMsg = err.TargetSite + "\n" + err.Source + "\n" + err.Message;
	result = false;
}
return result;
		}


		/// <summary>
		/// Adds one CargoInfo per row holding only cargo_type_code, which is stored in
		/// s_cargo_code. Every other CargoInfo field keeps the value a new CargoInfo starts with.
		/// </summary>
		public bool Apply_Export_Booking_Cargo(ref CargoInfoLst cargoLst, ref DataTable dt) {
			bool result = false;
			try{
				for(int i=0;i<dt.Rows.Count;i++){
					DataRow r					= dt.Rows[i];
					CargoInfo cargo		= new CargoInfo();
					cargo.s_cargo_code	= r["cargo_type_code"].ToString();
					cargoLst.Add(cargo);
				}
				result = true;
			}catch(Exception err){
				s_errMsg = err.TargetSite + "\n" + err.Source + "\n" + err.Message;
				result = false;
			}
			return result;
		}

        #endregion


		#region Get Crane Sequence
		/// <summary>
		/// Reads the crane sequence header from row 0: common header fields with Note, applicant
		/// name and phone, the e_doc and from_glex flags, the agent code from sa, the SCN number
		/// and the crane count.
		/// </summary>
		public bool Get_CraneSeq_Hdr(ref CraneSequence app, ref DataTable dt) {
			bool result = false;
			if (dt.Rows.Count == 0) return true;
			try{
				DataRow r = dt.Rows[0];
				app.appHeader.own_refNo		= r["own_refNo"].ToString();
				app.senderInfo.fromID		= r["from_id"].ToString();
				app.authInfo.rocNo			= r["roc_no"].ToString();
				app.authInfo.userId			= r["user_id"].ToString();
				app.authInfo.refNo			= r["refNo"].ToString();
				app.senderInfo.snrf			= r["snrf"].ToString();
				app.authInfo.applyDate		= r["apply_on"].ToString();
				app.appHeader.apply_status	= r["apply_status"].ToString();
				app.appHeader.apply_remark	= r["apply_remark"].ToString();
				app.appHeader.approve_by	= r["approve_by"].ToString();
				app.appHeader.approve_on	= r["approve_on"].ToString();
				app.appHeader.approve_status= r["approve_status"].ToString();
				app.appHeader.approve_remark= r["approve_remark"].ToString();
				app.appHeader.note			= r["Note"].ToString();

				app.applicant.name			= r["applicant_name"].ToString();
				app.applicant.phone			= r["applicant_phone"].ToString();
				if(r["e_doc"].ToString() == "") app.appHeader.eDoc = false;
				else app.appHeader.eDoc = Utility.ConvertObjToBool(r["e_doc"].ToString());
				if(r["from_glex"].ToString() != null) app.appHeader.bFromGLEX = Utility.ConvertObjToBool(r["from_glex"].ToString());
				else app.appHeader.bFromGLEX = false;

				app.SA.code					= r["sa"].ToString();
				app.scnInfo.scnNo			= r["scn_no"].ToString();
				// no_of_crane reaches Conv2Int as text. No check ties this count to the number of
				// items that Get_CraneSeq_Itm reads.
				app.No_of_crane				= Utility.Conv2Int(r["no_of_crane"].ToString());
				result = true;
			}catch(Exception err){
				s_errMsg = err.TargetSite + "\n" + err.Source + "\n" + err.Message;
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Adds one CraneInfo per row with the item index, bay, transaction type, the con_20,
		/// con_40 and con_45 counts, the total and a remark. All numbers go through
		/// ConvertStrToInt32.
		/// </summary>
		public bool Get_CraneSeq_Itm(ref CraneList craneLst, ref DataTable dt) {
			bool result = false;
			try{
				for(int i=0;i<dt.Rows.Count;i++){
					DataRow r					= dt.Rows[i];
					CraneInfo crane				= new CraneInfo();
					crane.ItemNo				= Utility.ConvertStrToInt32(r["itm_index"].ToString());
					crane.bay					= r["bay"].ToString();
					crane.type					= r["trx_type"].ToString();
					crane.con_20				= Utility.ConvertStrToInt32(r["con_20"].ToString());
					crane.con_40				= Utility.ConvertStrToInt32(r["con_40"].ToString());
					crane.con_45				= Utility.ConvertStrToInt32(r["con_45"].ToString());
					// cont_total is taken as stored, not summed from the three counts. Counts of
					// 2, 3 and 1 with a stored total of 5 keep 5.
					crane.cont_total			= Utility.ConvertStrToInt32(r["cont_total"].ToString());
					crane.cont_remark			= r["cont_remark"].ToString();
					craneLst.Add(crane);
				}
				result = true;
			}catch(Exception err){
				s_errMsg = err.TargetSite + "\n" + err.Source + "\n" + err.Message;
				result = false;
			}
			return result;
		}
		#endregion

		#region Get Stuff / Unstuff
		/// <summary>
		/// Reads the stuffing header from row 0 into a Stuff: common header fields with Note,
		/// applicant, flags, agent, SCN, consignee, stuff_date and destination. Get_Unstuff_Hdr
		/// reads the same columns, except that unstuff_date goes into Unstuff_Date instead of
		/// stuff_date into Stuff_Date.
		/// </summary>
		public bool Get_Stuff_Hdr(ref Stuff app, ref DataTable dt) {
			bool result = false;
			if (dt.Rows.Count == 0) return true;
			try{
				DataRow r = dt.Rows[0];
				app.appHeader.own_refNo		= r["own_refNo"].ToString();
				app.senderInfo.fromID		= r["from_id"].ToString();
				app.authInfo.rocNo			= r["roc_no"].ToString();
				app.authInfo.userId			= r["user_id"].ToString();
				app.authInfo.refNo			= r["refNo"].ToString();
				app.senderInfo.snrf			= r["snrf"].ToString();
				app.authInfo.applyDate		= r["apply_on"].ToString();
				app.appHeader.apply_status	= r["apply_status"].ToString();
				app.appHeader.apply_remark= r["apply_remark"].ToString();
				app.appHeader.approve_by		= r["approve_by"].ToString();
				app.appHeader.approve_on		= r["approve_on"].ToString();
				app.appHeader.approve_status= r["approve_status"].ToString();
				app.appHeader.approve_remark= r["approve_remark"].ToString();
				app.appHeader.note		= r["Note"].ToString();

				app.applicant.name		= r["applicant_name"].ToString();
				app.applicant.phone		= r["applicant_phone"].ToString();
				if(r["e_doc"].ToString() == "") app.appHeader.eDoc = false;
				else app.appHeader.eDoc = Utility.ConvertObjToBool(r["e_doc"].ToString());
				if(r["from_glex"].ToString() != null) app.appHeader.bFromGLEX = Utility.ConvertObjToBool(r["from_glex"].ToString());
				else app.appHeader.bFromGLEX = false;

				app.SA.code				= r["sa"].ToString();
				app.scnInfo.scnNo		= r["scn_no"].ToString();
				app.Consignee			= r["consignee"].ToString();
				app.Stuff_Date			= r["stuff_date"].ToString();
				app.Dest				= r["destination"].ToString();
				result = true;
			}catch(Exception err){
				s_errMsg = err.TargetSite + "\n" + err.Source + "\n" + err.Message;
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Adds one StuffInfo per row. It reads the item number, mark, ton and m3, the ied_no,
		/// container number, size and remark, the package quantity with its unit, and the cargo
		/// type and description on the nested cargo. Get_Unstuff_Itm differs only in reading pl_no
		/// into PL_NO instead of ied_no into IED_NO.
		/// </summary>
		public bool Get_Stuff_Itm(ref StuffList stuffLst, ref DataTable dt) {
			bool result = false;
			try{
				for(int i=0;i<dt.Rows.Count;i++){
					DataRow r				= dt.Rows[i];
					StuffInfo stf			= new StuffInfo();
					stf.ItemNo				= Utility.ConvertStrToInt32(r["cargo_itm"].ToString());
					stf.Mark				= r["cargo_mark"].ToString();
					stf.Ton					= Utility.ConvertStrToDouble(r["ton"].ToString());
					stf.M3					= Utility.ConvertStrToDouble(r["m3"].ToString());
					stf.IED_NO				= r["ied_no"].ToString();
					stf.cont_no				= r["cont_no"].ToString();
					stf.cont_size			= r["cont_size"].ToString();
					stf.cont_remark			= r["cont_remark"].ToString();
					// Package and cargo are written through stf.Package and stf.cargo, so these
					// parts must already exist in a new StuffInfo, or the row throws and the call
					// returns false.
					stf.Package.qty			= Utility.ConvertStrToDouble(r["package_qty"].ToString());
					stf.Package.unitCode	= r["package_unit"].ToString();
					stf.cargo.s_cargo_type	= r["cargo_type"].ToString();
					stf.cargo.s_cargo_desc	= r["cargo_desc"].ToString();
					stuffLst.Add(stf);
				}
				result = true;
			}catch(Exception err){
				s_errMsg = err.TargetSite + "\n" + err.Source + "\n" + err.Message;
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Takes DocClass.Stuff and fills the same fields as Get_Stuff_Hdr, with the date going
		/// into Unstuff_Date.
		/// </summary>
		public bool Get_Unstuff_Hdr(ref DocClass.Stuff app, ref DataTable dt) {
			bool result = false;
			if (dt.Rows.Count == 0) return true;
			try{
				DataRow r = dt.Rows[0];
				app.appHeader.own_refNo		= r["own_refNo"].ToString();
				app.senderInfo.fromID		= r["from_id"].ToString();
				app.authInfo.rocNo			= r["roc_no"].ToString();
				app.authInfo.userId			= r["user_id"].ToString();
				app.authInfo.refNo			= r["refNo"].ToString();
				app.senderInfo.snrf			= r["snrf"].ToString();
				app.authInfo.applyDate		= r["apply_on"].ToString();
				app.appHeader.apply_status	= r["apply_status"].ToString();
				app.appHeader.apply_remark= r["apply_remark"].ToString();
				app.appHeader.approve_by		= r["approve_by"].ToString();
				app.appHeader.approve_on		= r["approve_on"].ToString();
				app.appHeader.approve_status= r["approve_status"].ToString();
				app.appHeader.approve_remark= r["approve_remark"].ToString();
				app.appHeader.note		= r["Note"].ToString();

				app.applicant.name		= r["applicant_name"].ToString();
				app.applicant.phone		= r["applicant_phone"].ToString();
				if(r["e_doc"].ToString() == "") app.appHeader.eDoc = false;
				else app.appHeader.eDoc = Utility.ConvertObjToBool(r["e_doc"].ToString());
				if(r["from_glex"].ToString() != null) app.appHeader.bFromGLEX = Utility.ConvertObjToBool(r["from_glex"].ToString());
				else app.appHeader.bFromGLEX = false;

				app.SA.code				= r["sa"].ToString();
				app.scnInfo.scnNo		= r["scn_no"].ToString();
				app.Consignee			= r["consignee"].ToString();
				app.Unstuff_Date			= r["unstuff_date"].ToString();
				app.Dest				= r["destination"].ToString();
				result = true;
			}catch(Exception err){
				s_errMsg = err.TargetSite + "\n" + err.Source + "\n" + err.Message;
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Same loop and columns as Get_Stuff_Itm, reading pl_no where that method reads ied_no.
		/// </summary>
		public bool Get_Unstuff_Itm(ref StuffList stuffLst, ref DataTable dt) {
			bool result = false;
			try{
				for(int i=0;i<dt.Rows.Count;i++){
					DataRow r				= dt.Rows[i];
					StuffInfo stf			= new StuffInfo();
					stf.ItemNo				= Utility.ConvertStrToInt32(r["cargo_itm"].ToString());
					stf.Mark				= r["cargo_mark"].ToString();
					stf.Ton					= Utility.ConvertStrToDouble(r["ton"].ToString());
					stf.M3					= Utility.ConvertStrToDouble(r["m3"].ToString());
					// PL_NO is the only field in which the unstuffing item differs from the
					// stuffing item.
					stf.PL_NO				= r["pl_no"].ToString();
					stf.cont_no				= r["cont_no"].ToString();
					stf.cont_size			= r["cont_size"].ToString();
					stf.cont_remark			= r["cont_remark"].ToString();
					stf.Package.qty			= Utility.ConvertStrToDouble(r["package_qty"].ToString());
					stf.Package.unitCode	= r["package_unit"].ToString();
					stf.cargo.s_cargo_type	= r["cargo_type"].ToString();
					stf.cargo.s_cargo_desc	= r["cargo_desc"].ToString();
					stuffLst.Add(stf);
				}
				result = true;
			}catch(Exception err){
				s_errMsg = err.TargetSite + "\n" + err.Source + "\n" + err.Message;
				result = false;
			}
			return result;
		}

		#endregion

		#region SKI Discharge
		/// <summary>
		/// Reads the discharge header from row 0 into an SK: common header fields with Note,
		/// applicant, flags, agent and SCN number. The body matches Get_SKELoad_Hdr column for
		/// column, so the two differ only in the table the caller passes.
		/// </summary>
		public bool Get_SKIDisc_Hdr(ref SK app, ref DataTable dt) {
			bool result = false;
			if (dt.Rows.Count == 0) return true;
			try{
				DataRow r = dt.Rows[0];
				app.appHeader.own_refNo		= r["own_refNo"].ToString();
				app.senderInfo.fromID		= r["from_id"].ToString();
				app.authInfo.rocNo			= r["roc_no"].ToString();
				app.authInfo.userId			= r["user_id"].ToString();
				app.authInfo.refNo			= r["refNo"].ToString();
				app.senderInfo.snrf			= r["snrf"].ToString();
				app.authInfo.applyDate		= r["apply_on"].ToString();
				app.appHeader.apply_status	= r["apply_status"].ToString();
				app.appHeader.apply_remark= r["apply_remark"].ToString();
				app.appHeader.approve_by		= r["approve_by"].ToString();
				app.appHeader.approve_on		= r["approve_on"].ToString();
				app.appHeader.approve_status= r["approve_status"].ToString();
				app.appHeader.approve_remark= r["approve_remark"].ToString();
				app.appHeader.note		= r["Note"].ToString();

				app.applicant.name		= r["applicant_name"].ToString();
				app.applicant.phone		= r["applicant_phone"].ToString();
				if(r["e_doc"].ToString() == "") app.appHeader.eDoc = false;
				else app.appHeader.eDoc = Utility.ConvertObjToBool(r["e_doc"].ToString());
				if(r["from_glex"].ToString() != null) app.appHeader.bFromGLEX = Utility.ConvertObjToBool(r["from_glex"].ToString());
				else app.appHeader.bFromGLEX = false;

				app.SA.code				= r["sa"].ToString();
				app.scnInfo.scnNo		= r["scn_no"].ToString();
				result = true;
			}catch(Exception err){
				s_errMsg = err.TargetSite + "\n" + err.Source + "\n" + err.Message;
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Adds one ContainerInfo per row with number, type, height, width, size, status, tonnage,
		/// operator code and description, the discharge sequence, ship_stow, stowage position and
		/// importer name. Only qty is set on height, width and Ton.
		/// </summary>
		public bool Get_SKIDisc_Itm(ref ContainerInfoLst contLst, ref DataTable dt) {
			bool result = false;
			try{
				for(int i=0;i<dt.Rows.Count;i++){
					DataRow r					= dt.Rows[i];
					ContainerInfo cnt			= new ContainerInfo();
					cnt.s_contNo				= r["cont_no"].ToString();
					cnt.s_type					= r["cont_type"].ToString();
					cnt.height.qty				= Utility.ConvertStrToDouble(r["cont_height"].ToString());
					cnt.width.qty				= Utility.ConvertStrToDouble(r["cont_width"].ToString());
					cnt.s_size					= r["cont_size"].ToString();
					cnt.s_status				= r["cont_status"].ToString();
					cnt.Ton.qty					= Utility.ConvertStrToDouble(r["cont_ton"].ToString());
					cnt.boxOperator.code		= r["cont_operator_code"].ToString();
					cnt.boxOperator.name		= r["cont_operator_desc"].ToString();
					// disc_seq becomes sequence.No through ConvertStrToInt32. The loading side
					// reads load_seq instead.
					cnt.sequence.No				= Utility.ConvertStrToInt32(r["disc_seq"].ToString());
					cnt.sequence.ship_stow		= r["ship_stow"].ToString();
					cnt.sequence.position		= r["stowage_pos"].ToString();
					cnt.importer.name		= r["importer"].ToString();
					contLst.Add(cnt);
				}
				result = true;
			}catch(Exception err){
				s_errMsg = err.TargetSite + "\n" + err.Source + "\n" + err.Message;
				result = false;
			}
			return result;
		}
		#endregion

		#region SKI Loading
		/// <summary>
		/// Same columns and targets as Get_SKIDisc_Hdr, for a loading table.
		/// </summary>
		public bool Get_SKELoad_Hdr(ref SK app, ref DataTable dt) {
			bool result = false;
			if (dt.Rows.Count == 0) return true;
			try{
				DataRow r = dt.Rows[0];
				app.appHeader.own_refNo		= r["own_refNo"].ToString();
				app.senderInfo.fromID		= r["from_id"].ToString();
				app.authInfo.rocNo			= r["roc_no"].ToString();
				app.authInfo.userId			= r["user_id"].ToString();
				app.authInfo.refNo			= r["refNo"].ToString();
				app.senderInfo.snrf			= r["snrf"].ToString();
				app.authInfo.applyDate		= r["apply_on"].ToString();
				app.appHeader.apply_status	= r["apply_status"].ToString();
				app.appHeader.apply_remark= r["apply_remark"].ToString();
				app.appHeader.approve_by		= r["approve_by"].ToString();
				app.appHeader.approve_on		= r["approve_on"].ToString();
				app.appHeader.approve_status= r["approve_status"].ToString();
				app.appHeader.approve_remark= r["approve_remark"].ToString();
				app.appHeader.note		= r["Note"].ToString();

				app.applicant.name		= r["applicant_name"].ToString();
				app.applicant.phone		= r["applicant_phone"].ToString();
				if(r["e_doc"].ToString() == "") app.appHeader.eDoc = false;
				else app.appHeader.eDoc = Utility.ConvertObjToBool(r["e_doc"].ToString());
				if(r["from_glex"].ToString() != null) app.appHeader.bFromGLEX = Utility.ConvertObjToBool(r["from_glex"].ToString());
				else app.appHeader.bFromGLEX = false;

				app.SA.code				= r["sa"].ToString();
				app.scnInfo.scnNo		= r["scn_no"].ToString();
				result = true;
			}catch(Exception err){
				s_errMsg = err.TargetSite + "\n" + err.Source + "\n" + err.Message;
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Adds one ContainerInfo per row like Get_SKIDisc_Itm, but it reads load_seq, cont_remark
		/// and exporter in place of disc_seq, ship_stow and importer.
		/// </summary>
		public bool Get_SKELoad_Itm(ref ContainerInfoLst contLst, ref DataTable dt) {
			bool result = false;
			try{
				for(int i=0;i<dt.Rows.Count;i++){
					DataRow r					= dt.Rows[i];
					ContainerInfo cnt			= new ContainerInfo();
					cnt.s_contNo				= r["cont_no"].ToString();
					cnt.s_type					= r["cont_type"].ToString();

					
					cnt.height.qty				= Utility.ConvertStrToDouble(r["cont_height"].ToString());
					cnt.width.qty				= Utility.ConvertStrToDouble(r["cont_width"].ToString());
					cnt.s_size					= r["cont_size"].ToString();
					cnt.s_status				= r["cont_status"].ToString();
					cnt.Ton.qty					= Utility.ConvertStrToDouble(r["cont_ton"].ToString());
					cnt.s_remark				= r["cont_remark"].ToString();
					cnt.boxOperator.code		= r["cont_operator_code"].ToString();
					cnt.boxOperator.name		= r["cont_operator_desc"].ToString();
					cnt.sequence.No				= Utility.ConvertStrToInt32(r["load_seq"].ToString());
					cnt.sequence.position		= r["stowage_pos"].ToString();
					cnt.exporter.name		        = r["exporter"].ToString();
					contLst.Add(cnt);
				}
				result = true;
			}catch(Exception err){
				s_errMsg = err.TargetSite + "\n" + err.Source + "\n" + err.Message;
				result = false;
			}
			return result;
		}
		#endregion
		#region Change Container Status

		/// <summary>
		/// Reads the change-status header from row 0: common header fields with note, the charge
		/// account, applicant with company, the status to change to, required_on, SCN and sender.
		/// </summary>
		public bool Apply_ChangeStatus_Hdr(ref ApplyChangeContStatus app, ref DataTable dt) {
			bool result = false;
			if (dt.Rows.Count == 0) return true;
			try{
				DataRow r = dt.Rows[0];
				app.appHeader.own_refNo		= r["own_refNo"].ToString();
				app.auth.rocNo			= r["roc_no"].ToString();
				app.auth.userId			= r["user_id"].ToString();
				app.auth.refNo			= r["refNo"].ToString();
				app.auth.applyDate		= r["apply_on"].ToString();
				app.appHeader.apply_status	= r["apply_status"].ToString();
				app.appHeader.apply_remark	= r["apply_remark"].ToString();
				app.appHeader.approve_by	= r["approve_by"].ToString();
				app.appHeader.approve_on	= r["approve_on"].ToString();
				app.appHeader.approve_status= r["approve_status"].ToString();
				app.appHeader.approve_remark= r["approve_remark"].ToString();
				app.appHeader.note		= r["note"].ToString();
				app.payInfo.s_ChargeToAcct= r["charge_to_acct"].ToString();
				app.applicant.company		= r["applicant_co"].ToString();
				app.applicant.name		= r["applicant_name"].ToString();
				app.applicant.phone		= r["applicant_phone"].ToString();
				app.s_Change_status		= r["change_status"].ToString();
				app.required_on			= r["required_on"].ToString();

				app.scnInfo.scnNo		= r["scn_no"].ToString();
				app.sender.fromID		= r["from_id"].ToString();
				app.sender.snrf			= r["snrf"].ToString();
				
				// Both flags pass the raw cell, not its text, to ConvertObjToBool.
				if(r["from_glex"].ToString() != null) app.appHeader.bFromGLEX  = Utility.ConvertObjToBool(r["from_glex"]);
				if(r["e_doc"].ToString() != null) app.appHeader.eDoc  = Utility.ConvertObjToBool(r["e_doc"]);
				else app.appHeader.eDoc = false;
				result = true;
			}catch(Exception err){ 
				s_errMsg = err.TargetSite + "\n" + err.Source + "\n" + err.Message;
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Adds one ContainerInfo per row, holding only the container number.
		/// </summary>
		public bool Apply_ChangeStatus_Itm(ref ContainerInfoLst contLst, ref DataTable dt) {
			bool result = false;
			try{
				for(int i=0;i<dt.Rows.Count;i++){
					DataRow r			= dt.Rows[i];
					ContainerInfo cont	= new ContainerInfo();
					cont.s_contNo		= r["cont_no"].ToString();
					contLst.Add(cont);
				}
				result = true;
			}catch(Exception err){
				s_errMsg = err.TargetSite + "\n" + err.Source + "\n" + err.Message;
				result = false;
			}
			return result;
		}
		#endregion
		#region Shift Cargo

		/// <summary>
		/// Reads the shift-cargo header from row 0: common header fields with note, agent, SCN,
		/// applicant with company, sender, and the two flags converted from the raw cell.
		/// </summary>
		public bool Apply_ShiftCargo_Hdr(ref ApplyShiftCargo app, ref DataTable dt) {
			bool result = false;
			if (dt.Rows.Count == 0) return true;
			try{
				DataRow r = dt.Rows[0];
				app.appHeader.own_refNo	= r["own_refNo"].ToString();
				app.auth.rocNo			= r["roc_no"].ToString();
				app.auth.userId			= r["user_id"].ToString();
				app.auth.refNo			= r["refNo"].ToString();
				app.auth.applyDate		= r["apply_on"].ToString();
				app.appHeader.apply_status	= r["apply_status"].ToString();
				app.appHeader.apply_remark	= r["apply_remark"].ToString();
				app.appHeader.approve_by	= r["approve_by"].ToString();
				app.appHeader.approve_on	= r["approve_on"].ToString();
				app.appHeader.approve_status= r["approve_status"].ToString();
				app.appHeader.approve_remark= r["approve_remark"].ToString();
				app.appHeader.note		= r["note"].ToString();
				app.sa.code					= r["sa"].ToString();
				app.scnInfo.scnNo		= r["scn_no"].ToString();
				app.applicant.company		= r["applicant_co"].ToString();
				app.applicant.name		= r["applicant_name"].ToString();
				app.applicant.phone		= r["applicant_phone"].ToString();
				app.sender.fromID		= r["from_id"].ToString();
				app.sender.snrf			= r["snrf"].ToString();
				if(r["from_glex"].ToString() != null) app.appHeader.bFromGLEX  = Utility.ConvertObjToBool(r["from_glex"]);
				else app.appHeader.bFromGLEX = false;
				if(r["e_doc"].ToString() != null) app.appHeader.eDoc  = Utility.ConvertObjToBool(r["e_doc"]);
				else app.appHeader.eDoc = false;
				result = true;
			}catch(Exception err){ 
				s_errMsg = err.TargetSite + "\n" + err.Source + "\n" + err.Message;
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Builds one ShiftCargo per row of dt and gives it the machines from dt1 whose
		/// type_of_cargo equals that row's. For example, two shift rows of type ABC and three
		/// matching machine rows give each shift entry its own three MachineInfo objects. The bool
		/// from Apply_ShiftCargo_Machine is not checked here, so a failure there shows only in
		/// s_errMsg while this loop carries on.
		/// </summary>
		public bool Apply_ShiftCargo_Itm(ref ShiftCargoLst shiftLst, ref DataTable dt, ref DataTable dt1) {
			bool result = false;
			try{
				for(int i=0;i<dt.Rows.Count;i++){
					DataRow r			= dt.Rows[i];
					ShiftCargo shiftCargo	= new ShiftCargo();
					shiftCargo.s_shiftDate		= r["shift_date"].ToString();
					if(r["qty_shift"] != null) shiftCargo.d_shiftQty			= Utility.Conv2Double(r["qty_shift"].ToString());
					shiftCargo.cargoInfo.s_cargo_type	= r["type_of_cargo"].ToString();
					shiftCargo.s_deck			= r["deck"].ToString();
					shiftCargo.s_shiftCat		= r["shift_category"].ToString();
					// machineLst is passed by ref, so Apply_ShiftCargo_Machine adds straight into
					// this ShiftCargo's own list before the ShiftCargo is added to shiftLst.
					Apply_ShiftCargo_Machine(ref shiftCargo.machineLst, ref dt1, r["type_of_cargo"].ToString());
					shiftLst.Add(shiftCargo);
				}
				result = true;
			}catch(Exception err){ 
				s_errMsg = err.TargetSite + "\n" + err.Source + "\n" + err.Message;
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Selects the rows of dt whose type_of_cargo equals the given text, using a
		/// DataTable.Select filter expression, and adds one MachineInfo per match. Both s_Code and
		/// s_Type receive machine_code. No match adds nothing and still returns true.
		/// </summary>
		public bool Apply_ShiftCargo_Machine(ref MachineInfoLst machineLst, ref System.Data.DataTable dt, string type_of_cargo) {
			bool result = false;
try{
				// A null type becomes an empty string, and each single quote is doubled so the
				// value stays one quoted literal in the filter. For example, A'B gives
				// type_of_cargo = 'A''B'. A dt without a type_of_cargo column makes Select throw,
				// and the catch reports it.
				DataRow[] rows = dt.Select("type_of_cargo = '" + (type_of_cargo ?? "").Replace("'", "''") + "'");
				for(int i=0;i<rows.Length;i++){
					DataRow r		= rows[i];
					MachineInfo mac	= new MachineInfo();
					mac.s_Code		= r["machine_code"].ToString();
					mac.s_Type		= r["machine_code"].ToString();
					machineLst.Add(mac);
				}
				result = true;
			}catch(Exception err){
				s_errMsg = err.TargetSite + "\n" + err.Source + "\n" + err.Message;
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Reads a vessel shifting request from row 0. It takes common header fields without note,
		/// agent, SCN, applicant, sender, the shifting date, the current and new berths with their
		/// start and end marks, metres ahead and astern, and a remark.
		/// </summary>
		public bool Shifting_vsl(ref ApplyShiftingVsl app, ref DataTable dt) {
			bool result = false;
			if (dt.Rows.Count == 0) return true;
			try{
				DataRow r = dt.Rows[0];
				app.appHeader.own_refNo	= r["own_refNo"].ToString();
				app.auth.rocNo			= r["roc_no"].ToString();
				app.auth.userId			= r["user_id"].ToString();
				app.auth.refNo			= r["refNo"].ToString();
				app.auth.applyDate		= r["apply_on"].ToString();
				app.appHeader.apply_status	= r["apply_status"].ToString();
				app.appHeader.apply_remark	= r["apply_remark"].ToString();
				app.appHeader.approve_by	= r["approve_by"].ToString();
				app.appHeader.approve_on	= r["approve_on"].ToString();
				app.appHeader.approve_status= r["approve_status"].ToString();
				app.appHeader.approve_remark= r["approve_remark"].ToString();
				app.sa.code					= r["sa"].ToString();
				app.scnInfo.scnNo		= r["scn_no"].ToString();
				app.applicant.name		= r["applicant"].ToString();
				app.applicant.phone		= r["applicant_phone"].ToString();
				// from_Id and SNRF rely on the case-insensitive column match, as other headers do
				// for Note.
				app.sender.fromID		= r["from_Id"].ToString();
				app.sender.snrf			= r["SNRF"].ToString();
				app.shiftVessel.ShiftingDate = r["shifting_date"].ToString();
				app.shiftVessel.CurrBerth	 = r["old_berth"].ToString();
				// The four marks and the two metre values are stored as integers through
				// ConvertStrToInt32.
				app.shiftVessel.CurrStartMark= Utility.ConvertStrToInt32(r["old_startMark"].ToString());
				app.shiftVessel.CurrEndMark	 = Utility.ConvertStrToInt32(r["old_endMark"].ToString());
				app.shiftVessel.NewBerth	 = r["new_berth"].ToString();
				app.shiftVessel.NewStartMark = Utility.ConvertStrToInt32(r["new_startMark"].ToString());
				app.shiftVessel.NewEndMark	 = Utility.ConvertStrToInt32(r["new_endMark"].ToString());
				app.shiftVessel.Ahead		 = Utility.ConvertStrToInt32(r["metreAhead"].ToString());
				app.shiftVessel.Astern		 = Utility.ConvertStrToInt32(r["metreAstern"].ToString());
				app.shiftVessel.Remark		 = r["Remark"].ToString();
				if(r["e_doc"].ToString() != null) app.appHeader.eDoc  = Utility.ConvertObjToBool(r["e_doc"].ToString());
				else app.appHeader.eDoc = false;
				if(r["from_glex"].ToString() != null) app.appHeader.bFromGLEX  = Utility.ConvertObjToBool(r["from_glex"].ToString());
				else app.appHeader.bFromGLEX = false;
				result = true;
			}catch(Exception err){ 
				s_errMsg = err.TargetSite + "\n" + err.Source + "\n" + err.Message;
				result = false;
			}
			return result;
		}
		#endregion

		#region Booking Berth
		/// <summary>
		/// Reads a berth booking from row 0: common header fields with note, agent, SCN, the
		/// requested berth and any special request as text, applicant, sender and the two flags
		/// converted from text.
		/// </summary>
		public bool Booking_Berth(ref BookingBerth app, ref DataTable dt) {
			bool result = false;
			if (dt.Rows.Count == 0) return true;
			try{
				DataRow r = dt.Rows[0];
				app.appHeader.own_refNo	= r["own_refNo"].ToString();
				app.auth.rocNo			= r["roc_no"].ToString();
				app.auth.userId			= r["user_id"].ToString();
				app.auth.refNo			= r["refNo"].ToString();
				app.auth.applyDate		= r["apply_on"].ToString();
				app.appHeader.apply_status	= r["apply_status"].ToString();
				app.appHeader.apply_remark	= r["apply_remark"].ToString();
				app.appHeader.approve_by	= r["approve_by"].ToString();
				app.appHeader.approve_on	= r["approve_on"].ToString();
				app.appHeader.approve_status= r["approve_status"].ToString();
				app.appHeader.approve_remark= r["approve_remark"].ToString();
				app.appHeader.note		= r["note"].ToString();
				app.sa.code					= r["sa"].ToString();
				app.scnInfo.scnNo		= r["scn_no"].ToString();
				// The requested berth is kept as text on the booking, not placed in a port
				// operator entry as in Booking_otherSer_Hdr.
				app.s_RequestedBerth		= r["request_berth"].ToString();
				app.s_SpecialRequest		= r["special_request"].ToString();
				
				app.applicant.name		= r["applicant_name"].ToString();
				app.applicant.phone		= r["applicant_phone"].ToString();
				app.sender.fromID		= r["from_Id"].ToString();
				app.sender.snrf			= r["SNRF"].ToString();
				if(r["e_doc"].ToString() != null) app.appHeader.eDoc  = Utility.ConvertObjToBool(r["e_doc"].ToString());
				else app.appHeader.eDoc = false;
				if(r["from_glex"].ToString() != null) app.appHeader.bFromGLEX  = Utility.ConvertObjToBool(r["from_glex"].ToString());
				else app.appHeader.bFromGLEX = false;
				result = true;
			}catch(Exception err){ 
				s_errMsg = err.TargetSite + "\n" + err.Source + "\n" + err.Message;
				result = false;
			}
			return result;
		}
		#endregion

		#region Booking Pilot

		/// <summary>
		/// Reads a pilot booking from row 0: common header fields with note, agent, SCN, charge
		/// account, service and movement type, required time, remark, booking date, applicant,
		/// sender and flags.
		/// </summary>
		public bool Booking_Pilot(ref BookingPilot app, ref DataTable dt) {
			bool result = false;
			if (dt.Rows.Count == 0) return true;
			try{
				DataRow r = dt.Rows[0];
				app.appHeader.own_refNo	= r["own_refNo"].ToString();
				app.auth.rocNo			= r["roc_no"].ToString();
				app.auth.userId			= r["user_id"].ToString();
				app.auth.refNo			= r["refNo"].ToString();
				app.auth.applyDate		= r["apply_on"].ToString();
				app.appHeader.apply_status	= r["apply_status"].ToString();
				app.appHeader.apply_remark	= r["apply_remark"].ToString();
				app.appHeader.approve_by	= r["approve_by"].ToString();
				app.appHeader.approve_on	= r["approve_on"].ToString();
				app.appHeader.approve_status= r["approve_status"].ToString();
				app.appHeader.approve_remark= r["approve_remark"].ToString();
				app.appHeader.note		= r["note"].ToString();
				app.sa.code					= r["sa"].ToString();
				app.scnInfo.scnNo		= r["scn_no"].ToString();
				app.payInfo.s_ChargeToAcct= r["charge_to_acct"].ToString();
				app.sServiceType			= r["service_type"].ToString();
				app.sMovementType			= r["movement_type"].ToString();
				// required_on and book_date stay text, so a DateTime column arrives in the current
				// culture's format.
				app.sRequiredOn				= r["required_on"].ToString();
                app.sRemark = r["remark"].ToString();
                app.sBookDate = r["book_date"].ToString();
                app.applicant.name = r["applicant_name"].ToString();
				app.applicant.phone			= r["applicant_phone"].ToString();
				app.sender.fromID		= r["from_id"].ToString();
				app.sender.snrf			= r["snrf"].ToString();
				if(r["from_glex"].ToString() != null) app.appHeader.bFromGLEX  = Utility.ConvertObjToBool(r["from_glex"].ToString());
				else app.appHeader.bFromGLEX = false;
				if(r["e_doc"].ToString() != null) app.appHeader.eDoc  = Utility.ConvertObjToBool(r["e_doc"].ToString());
				else app.appHeader.eDoc = false;
				result = true;
			}catch(Exception err){ 
				s_errMsg = err.TargetSite + "\n" + err.Source + "\n" + err.Message;
				result = false;
			}
			return result;
		}
		#endregion

		#region Booking Gang

		/// <summary>
		/// Reads a gang booking from row 0. It includes both SCN numbers, the charge account and
		/// the tally clerk along with the common header fields, applicant and sender.
		/// </summary>
		public bool Booking_Gang_Hdr(ref BookingGang app, ref DataTable dt) {
			bool result = false;
			if (dt.Rows.Count == 0) return true;
			try{
				DataRow r = dt.Rows[0];
				app.appHeader.own_refNo	= r["own_refNo"].ToString();
				app.auth.rocNo			= r["roc_no"].ToString();
				app.auth.userId			= r["user_id"].ToString();
				app.auth.refNo			= r["refNo"].ToString();
				app.auth.applyDate		= r["apply_on"].ToString();
				app.appHeader.apply_status	= r["apply_status"].ToString();
				app.appHeader.apply_remark	= r["apply_remark"].ToString();
				app.appHeader.approve_by	= r["approve_by"].ToString();
				app.appHeader.approve_on	= r["approve_on"].ToString();
				app.appHeader.approve_status= r["approve_status"].ToString();
				app.appHeader.approve_remark= r["approve_remark"].ToString();
				app.appHeader.note		= r["note"].ToString();
				app.sa.code					= r["sa"].ToString();
				app.scnInfo.scnNo		= r["scn_no"].ToString();
				app.scnInfo.intScnNo		= r["internal_scn"].ToString();

				app.payInfo.s_ChargeToAcct	= r["charge_to_acct"].ToString();
				app.s_TallyClerk			= r["tally_clerk"].ToString();		

				app.applicant.name		= r["applicant_name"].ToString();
				app.applicant.phone		= r["applicant_phone"].ToString();
				app.sender.snrf			= r["snrf"].ToString();
				// eDoc and bFromGLEX go straight through ConvertObjToBool from text, with no
				// empty-string branch. An empty cell therefore yields whatever ConvertObjToBool
				// gives for "".
				app.appHeader.eDoc		= Utility.ConvertObjToBool(r["e_doc"].ToString());
				app.sender.fromID		= r["from_id"].ToString();
				app.appHeader.bFromGLEX  = Utility.ConvertObjToBool(r["from_glex"].ToString());

				result = true;
			}catch(Exception err){ 
				s_errMsg = err.TargetSite + "\n" + err.Source + "\n" + err.Message;
				result = false;
			}
			return result;
		}


		/// <summary>
		/// Adds one GangInfo per row: operation type, stevedore company, shift, number of gangs
		/// through Conv2Int, required time, remark and the deleted marker.
		/// </summary>
		public bool Booking_Gang_Itm(ref GangInfoLst gangLst, ref DataTable dt) {
			bool result = false;
			try{
				for(int i=0;i<dt.Rows.Count;i++){
					DataRow r						= dt.Rows[i];
					GangInfo gang					= new GangInfo();
					gang.s_Type						= r["opt_type"].ToString();
					gang.s_Company					= r["stevedore"].ToString();
					gang.s_Shift					= r["shift"].ToString();
					gang.i_RequiredNo				= Utility.Conv2Int(r["no_of_gang"].ToString());
					gang.s_RequiredOn				= r["required_on"].ToString();
					gang.s_Remark					= r["remark"].ToString();
					// deleted is copied as text and not acted on here, so rows marked deleted are
					// still added to gangLst.
					gang.s_deleted					= r["deleted"].ToString();
					gangLst.Add(gang);
				}
				result = true;
			}catch(Exception err){ 
				s_errMsg = err.TargetSite + "\n" + err.Source + "\n" + err.Message;
				result = false;
			}
			return result;
		}
		#endregion

		#region Booking Water

		/// <summary>
		/// Reads a water booking from row 0: common header fields with note, agent, SCN, charge
		/// account, service type, booking date, applicant, the two flags and sender.
		/// </summary>
		public bool Booking_Water_Hdr(ref BookingWater app, ref DataTable dt) {
			bool result = false;
			if (dt.Rows.Count == 0) return true;
			try{
				DataRow r = dt.Rows[0];
				app.appHeader.own_refNo	= r["own_refNo"].ToString();
				app.auth.rocNo			= r["roc_no"].ToString();
				app.auth.userId			= r["user_id"].ToString();
				app.auth.refNo			= r["refNo"].ToString();
				app.auth.applyDate		= r["apply_on"].ToString();
				app.appHeader.apply_status	= r["apply_status"].ToString();
				app.appHeader.apply_remark	= r["apply_remark"].ToString();
				app.appHeader.approve_by	= r["approve_by"].ToString();
				app.appHeader.approve_on	= r["approve_on"].ToString();
				app.appHeader.approve_status= r["approve_status"].ToString();
				app.appHeader.approve_remark= r["approve_remark"].ToString();
				app.appHeader.note		= r["note"].ToString();
				app.sa.code					= r["sa"].ToString();
				app.scnInfo.scnNo		= r["scn_no"].ToString();
				app.payInfo.s_ChargeToAcct= r["charge_to_acct"].ToString();
				app.s_SvrType				= r["service_type"].ToString();
				app.s_bookDate			= r["book_date"].ToString();
				app.applicant.name		= r["applicant_name"].ToString();
				app.applicant.phone		= r["applicant_phone"].ToString();
				app.appHeader.bFromGLEX	= Utility.ConvertObjToBool(r["from_glex"].ToString());
				app.appHeader.eDoc		= Utility.ConvertObjToBool(r["e_doc"].ToString());
				app.sender.snrf			= r["SNRF"].ToString();
				app.sender.fromID		= r["from_id"].ToString();
				result = true;
			}catch(Exception err){ 
				s_errMsg = err.TargetSite + "\n" + err.Source + "\n" + err.Message;
				result = false;
			}
			return result;
		}


		/// <summary>
		/// Adds one WaterInfo per row with type, shift, required time, the amount with its unit and
		/// a remark. Booking_Food_Itm reads the same columns into FoodInfo.
		/// </summary>
		public bool Booking_Water_Itm(ref WaterInfoLst WaterLst, ref DataTable dt) {
			bool result = false;
			try{
				for(int i=0;i<dt.Rows.Count;i++){
					DataRow r						= dt.Rows[i];
					WaterInfo Water					= new WaterInfo();
					Water.s_Type					= r["opt_type"].ToString();
					Water.s_Shift					= r["shift"].ToString();
					Water.s_RequiredOn				= r["required_on"].ToString();
					Water.requiredAmt.qty			= Utility.Conv2Double(r["required_amt"].ToString());
					Water.requiredAmt.unitCode		= r["required_unit"].ToString();
					Water.s_Remark					= r["remark"].ToString();
					WaterLst.Add(Water);
				}
				result = true;
			}catch(Exception err){ 
				s_errMsg = err.TargetSite + "\n" + err.Source + "\n" + err.Message;
				result = false;
			}
			return result;
		}
		#endregion

		#region Booking Food 

		/// <summary>
		/// Reads a food booking from row 0 like Booking_Water_Hdr but without a service type. It
		/// adds custom_reg_no as text and ttl_ton through Conv2Double.
		/// </summary>
		public bool Booking_Food_Hdr(ref BookingFood app, ref DataTable dt) {
			bool result = false;
			if (dt.Rows.Count == 0) return true;
			try{
				DataRow r = dt.Rows[0];
				app.appHeader.own_refNo	= r["own_refNo"].ToString();
				app.auth.rocNo			= r["roc_no"].ToString();
				app.auth.userId			= r["user_id"].ToString();
				app.auth.refNo			= r["refNo"].ToString();
				app.auth.applyDate		= r["apply_on"].ToString();
				app.appHeader.apply_status	= r["apply_status"].ToString();
				app.appHeader.apply_remark	= r["apply_remark"].ToString();
				app.appHeader.approve_by	= r["approve_by"].ToString();
				app.appHeader.approve_on	= r["approve_on"].ToString();
				app.appHeader.approve_status= r["approve_status"].ToString();
				app.appHeader.approve_remark= r["approve_remark"].ToString();
				app.appHeader.note		= r["note"].ToString();
				app.sa.code					= r["sa"].ToString();
				app.scnInfo.scnNo		= r["scn_no"].ToString();
				app.payInfo.s_ChargeToAcct= r["charge_to_acct"].ToString();
				app.s_bookDate			= r["book_date"].ToString();
				app.applicant.name		= r["applicant_name"].ToString();
				app.applicant.phone		= r["applicant_phone"].ToString();
				app.appHeader.bFromGLEX	= Utility.ConvertObjToBool(r["from_glex"].ToString());
				app.appHeader.eDoc		= Utility.ConvertObjToBool(r["e_doc"].ToString());
				app.sender.snrf			= r["SNRF"].ToString();
				app.sender.fromID		= r["from_id"].ToString();

				// ttl_ton is stored as read. It is not summed from the food items, so it can
				// differ from their amounts.
				app.s_custom_reg_no		= r["custom_reg_no"].ToString();
				app.ttl_ton				= Utility.Conv2Double(r["ttl_ton"].ToString());
				result = true;
			}catch(Exception err){ 
				s_errMsg = err.TargetSite + "\n" + err.Source + "\n" + err.Message;
				result = false;
			}
			return result;
		}


		/// <summary>
		/// Adds one FoodInfo per row, with the same columns and conversions as Booking_Water_Itm.
		/// </summary>
		public bool Booking_Food_Itm(ref FoodInfoLst FoodLst, ref DataTable dt) {
			bool result = false;
			try{
				for(int i=0;i<dt.Rows.Count;i++){
					DataRow r						= dt.Rows[i];
					FoodInfo Food					= new FoodInfo();
					Food.s_Type						= r["opt_type"].ToString();
					Food.s_Shift					= r["shift"].ToString();
					Food.s_RequiredOn				= r["required_on"].ToString();
					Food.requiredAmt.qty			= Utility.Conv2Double(r["required_amt"].ToString());
					Food.requiredAmt.unitCode		= r["required_unit"].ToString();
					Food.s_Remark					= r["remark"].ToString();
					FoodLst.Add(Food);
				}
				result = true;
			}catch(Exception err){ 
				s_errMsg = err.TargetSite + "\n" + err.Source + "\n" + err.Message;
				result = false;
			}
			return result;
		}
		#endregion

		#region Booking Machinery

		/// <summary>
		/// Reads a machinery booking from row 0: common header fields with note, agent, both SCN
		/// numbers, charge account, booking date, applicant, sender and the two flags.
		/// </summary>
		public bool Booking_Machine_Hdr(ref BookingMachinery app, ref DataTable dt) {
			bool result = false;
			if (dt.Rows.Count == 0) return true;
			try{
				DataRow r = dt.Rows[0];
				app.appHeader.own_refNo	= r["own_refNo"].ToString();
				app.auth.rocNo			= r["roc_no"].ToString();
				app.auth.userId			= r["user_id"].ToString();
				app.auth.refNo			= r["refNo"].ToString();
				app.auth.applyDate		= r["apply_on"].ToString();
				app.appHeader.apply_status	= r["apply_status"].ToString();
				app.appHeader.apply_remark	= r["apply_remark"].ToString();
				app.appHeader.approve_by	= r["approve_by"].ToString();
				app.appHeader.approve_on	= r["approve_on"].ToString();
				app.appHeader.approve_status= r["approve_status"].ToString();
				app.appHeader.approve_remark= r["approve_remark"].ToString();
				app.appHeader.note		= r["note"].ToString();
				app.sa.code					= r["sa"].ToString();
				app.scnInfo.scnNo		= r["scn_no"].ToString();
				app.scnInfo.intScnNo			= r["internal_scn"].ToString();

				
				app.payInfo.s_ChargeToAcct	= r["charge_to_acct"].ToString();
				app.s_bookDate			= r["book_date"].ToString();

				app.applicant.name		= r["applicant_name"].ToString();
				app.applicant.phone		= r["applicant_phone"].ToString();
				app.sender.fromID		= r["from_id"].ToString();
				app.sender.snrf			= r["snrf"].ToString();
				app.appHeader.bFromGLEX	= Utility.ConvertObjToBool(r["from_glex"].ToString());
				app.appHeader.eDoc		= Utility.ConvertObjToBool(r["e_doc"].ToString());
				result = true;
			}catch(Exception err){ 
				s_errMsg = err.TargetSite + "\n" + err.Source + "\n" + err.Message;
				result = false;
			}
			return result;
		}


		/// <summary>
		/// Adds one MachineInfo per row with type, equipment, the used_from and used_to window, the
		/// required count, location and remark. Apply_ShiftCargo_Machine fills the same type with
		/// only code and type.
		/// </summary>
		public bool Booking_Machine_Itm(ref MachineInfoLst MachineLst, ref DataTable dt) {
			bool result = false;
			try{
				for(int i=0;i<dt.Rows.Count;i++){
					DataRow r						= dt.Rows[i];
					MachineInfo Machine				= new MachineInfo();
					Machine.s_Type					= r["type"].ToString();
					Machine.s_Equipment				= r["equipment"].ToString();
					Machine.s_UseFromDateTime		= r["used_from"].ToString();
					Machine.s_UseToDateTime			= r["used_to"].ToString();
					// Despite its s_ prefix, s_Required receives the int from Conv2Int on
					// required_no.
					Machine.s_Required				= Utility.Conv2Int(r["required_no"].ToString());
					Machine.s_Location				= r["location"].ToString();
					Machine.s_Remark				= r["remark"].ToString();
					MachineLst.Add(Machine);
				}
				result = true;
			}catch(Exception err){ 
				s_errMsg = err.TargetSite + "\n" + err.Source + "\n" + err.Message;
				result = false;
			}
			return result;
		}
		#endregion

	#region Get Batch
		/// <summary>
		/// Maps row 0 of the MW vessel table onto vsl, like Apply_MW_Vessel_File. It adds the
		/// update, add and advice dates, route code, entry id and cargo type code, and omits the
		/// account holder. DRAFT is stored as berthDraft here.
		/// </summary>
		public bool Mw_Vessel_File(ref VesselInfo vsl, ref DataTable dt) {
			bool result = false;
			if (dt.Rows.Count == 0) return true;
			try{
				DataRow r		= dt.Rows[0];
				vsl.vslID		= r["VESSEL_CODE"].ToString();
				vsl.vslName		= r["VESSEL_NAME"].ToString();
				vsl.callSign	= r["VESSEL_SIGN"].ToString();
				// DATE_BUILT goes through Conv2Int, as in Apply_MW_Vessel_File.
				vsl.yearBuild	= Utility.Conv2Int(r["DATE_BUILT"].ToString());
				vsl.shipClass	= r["SHIP_CLASS_CODE"].ToString();
				vsl.shipType	= r["SHIP_TYPE_CODE"].ToString();
				vsl.shipSubType	= r["SHIP_SUB_TYPE_CODE"].ToString();
				vsl.regPort		= r["PORT_REGN_CODE"].ToString();
				vsl.nationality	= r["COUNTRY_CODE"].ToString();
				vsl.conference.code	= r["CONFERENCE_CODE"].ToString();
				vsl.consortium.code	= r["CONSORTIUM_CODE"].ToString();
				vsl.shipLine.code	= r["SHIP_LINE_CODE"].ToString();
				vsl.sa.code			= r["SHIP_AGENT_CODE"].ToString();
				vsl.shipOwner.code	= r["SHIP_OWNER_CODE"].ToString();
				vsl.date_update		= r["DATE_UPDATE"].ToString();
				vsl.date_add		= r["DATE_ADD"].ToString();
				vsl.route_code		= r["ROUTE_CODE"].ToString();
				vsl.date_advice		= r["DATE_ADVICE"].ToString();
				vsl.entry_id		= r["ENTRY_ID"].ToString();
				vsl.cargo_type		= r["CARGO_TYPE_CODE"].ToString();
				// Each measure is set only when its cell text is non-empty, so an empty or DBNull
				// cell keeps the value vsl already held. With GRT empty and NRT "500", grt.qty
				// stays as before and nrt.qty gets Conv2Double("500").
				if(r["DWT"].ToString() != "") vsl.vslMeasure.dwt.qty	= Utility.Conv2Double(r["DWT"].ToString());
				if(r["GRT"].ToString() != "") vsl.vslMeasure.grt.qty	= Utility.Conv2Double(r["GRT"].ToString());
				if(r["NRT"].ToString() != "") vsl.vslMeasure.nrt.qty	= Utility.Conv2Double(r["NRT"].ToString());
				if(r["LOA"].ToString() != "") vsl.vslMeasure.loa.qty	= Utility.Conv2Double(r["LOA"].ToString());
				if(r["DISPLWT"].ToString() != "") vsl.vslMeasure.dispWeight.qty = Utility.Conv2Double(r["DISPLWT"].ToString());
				if(r["DRAFT"].ToString() != "") vsl.vslMeasure.berthDraft.qty   = Utility.Conv2Double(r["DRAFT"].ToString());

				result = true;
			}catch(Exception err){
				s_errMsg = err.TargetSite + "\n" + err.Source + "\n" + err.Message;
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Returns a new VesselInfo read by Mw_Vessel_File from the first row of ds's
		/// "MW_Vessel_File" table. With no such table or no row the vessel stays empty; if the read
		/// fails, the fields read so far are kept and s_errMsg holds the reason.
		/// </summary>
		public VesselInfo Compose_MW_Vessel_File(ref DataSet ds)
		{
			VesselInfo vsl = new VesselInfo();
			// Tables[name] returns null for an unknown name rather than throwing, and a null ds
			// takes the same path.
			DataTable dt = ds == null ? null : ds.Tables["MW_Vessel_File"];
			if (dt != null)
				Mw_Vessel_File(ref vsl, ref dt);
			return vsl;
		}

		/// <summary>
		/// Maps row 0 of the MW voyage table onto an InternalSCN, mostly under intSCN.scn, with
		/// most codes trimmed. The first block of fields is always assigned. From STEVEDORE_CODE
		/// on, each field is written only when its trimmed text is non-empty, so blanks keep what
		/// intSCN already held. One PortOprtInfo and at most one CargoInfo are appended per call,
		/// so repeated calls on one target add further entries.
		/// </summary>
		public bool Mw_Voyage_file(ref InternalSCN intSCN, ref DataTable dt) {
			bool result = false;
			if (dt.Rows.Count == 0) return true;
			try{
				DataRow r		= dt.Rows[0];
				// The voyage code becomes intScnNo and TUGBOAT_CODE fills only tugboat1.
				intSCN.scn.intScnNo		= r["VOYAGE_CODE"].ToString().Trim();
				intSCN.scn.vslInfo.vslID		= r["VESSEL_CODE"].ToString().Trim();
				intSCN.scn.tugboat1				= r["TUGBOAT_CODE"].ToString().Trim();
				intSCN.scn.lastPort				= r["LAST_PORT_CODE"].ToString().Trim();
				intSCN.scn.nextPort				= r["NEXT_PORT_CODE"].ToString().Trim();
				intSCN.scn.finalPort			= r["FINAL_PORT_CODE"].ToString().Trim();
				intSCN.scn.vslInfo.shipClass	= r["SHIP_CLASS_CODE"].ToString().Trim();
				intSCN.scn.vslInfo.shipType		= r["SHIP_TYPE_CODE"].ToString().Trim();
				intSCN.scn.vslInfo.shipSubType	= r["SHIP_SUB_TYPE_CODE"].ToString().Trim();
				intSCN.scn.conference.code		= r["CONFERENCE_CODE"].ToString().Trim();
				intSCN.scn.consortium.code		= r["CONSORTIUM_CODE"].ToString().Trim();
				intSCN.scn.shipLine.code		= r["SHIP_LINE_CODE"].ToString().Trim();
				intSCN.owner.code				= r["SHIP_OWNER_CODE"].ToString().Trim();
				// ETA2 and ARRIVAL_TIME keep their untrimmed text, unlike the codes around them.
				intSCN.s_eta2 = r["ETA2"].ToString();
				intSCN.scn.arrivalPort = r["ARRIVAL_POINT"].ToString().Trim();
				intSCN.s_arrivaltime = r["ARRIVAL_TIME"].ToString();
				// Only non-blank values overwrite, so a target already filled by Master_SCN keeps
				// its stevedore, tally clerk, voyage and agent codes when these cells are blank.
				if(r["STEVEDORE_CODE"].ToString().Trim() != "") intSCN.scn.stevedore = r["STEVEDORE_CODE"].ToString().Trim();
				if(r["TALLY_CLERK_CODE"].ToString().Trim() != "") intSCN.scn.tallyClerk = r["TALLY_CLERK_CODE"].ToString().Trim();
				if(r["SA_VOYAGE_NO"].ToString().Trim() != "") intSCN.scn.vslInfo.voyageNo = r["SA_VOYAGE_NO"].ToString().Trim();
				if(r["SHIP_AGENT_CODE"].ToString().Trim() != "") intSCN.scn.sa.code = r["SHIP_AGENT_CODE"].ToString().Trim();
				if(r["ACCOUNT_HOLDER_CODE"].ToString().Trim() != "") intSCN.scn.sa.acctHolderCode = r["ACCOUNT_HOLDER_CODE"].ToString().Trim();
				if(r["SHIP_AGENT_CODE2"].ToString().Trim() != "") intSCN.sa2.code = r["SHIP_AGENT_CODE2"].ToString().Trim();
				if(r["PORT_REGN_CODE"].ToString().Trim() != "") intSCN.scn.vslInfo.regPort = r["PORT_REGN_CODE"].ToString().Trim();
				if(r["ENTRY_ID"].ToString().Trim() != "") intSCN.s_entryid = r["ENTRY_ID"].ToString().Trim();

				// The berth is always copied, untrimmed. The four times are stored untrimmed, but
				// only when their trimmed text is non-empty, so a cell of spaces leaves the new
				// entry's default value.
				PortOprtInfo portOprt	  = new PortOprtInfo();
				portOprt.berthNo		  = r["IN_BERTH_CODE"].ToString();
				if(r["ETA"].ToString().Trim() != "") portOprt.eta  = r["ETA"].ToString();
				if(r["ETD"].ToString().Trim() != "") portOprt.etd  = r["ETD"].ToString();
				if(r["ATA"].ToString().Trim() != "") portOprt.ata  = r["ATA"].ToString();
				if(r["ATD"].ToString().Trim() != "") portOprt.atd  = r["ATD"].ToString();
				intSCN.scn.portOprtLst.Add(portOprt);

				if(r["CLD"].ToString().Trim() != "") intSCN.s_cld = r["CLD"].ToString();
				if(r["OED"].ToString().Trim() != "") intSCN.s_oed = r["OED"].ToString();
				if(r["DATE_ADD"].ToString().Trim() != "") intSCN.s_date_add = r["DATE_ADD"].ToString();
				if(r["DATE_UPDATE"].ToString().Trim() != "") intSCN.s_date_update = r["DATE_UPDATE"].ToString();

				// The cargo entry is added only when CARGO_REMARKS is non-blank. It carries the
				// trimmed CARGO_TYPE_CODE but not the remark text. Type ABC with remark "x" adds
				// one entry of type ABC, and type ABC with blank remarks adds none.
				CargoInfo cargoInfo            = new CargoInfo();
				if(r["CARGO_TYPE_CODE"].ToString().Trim() != "") cargoInfo.s_cargo_type  = r["CARGO_TYPE_CODE"].ToString().Trim();
				if(r["CARGO_REMARKS"].ToString().Trim() != "") intSCN.scn.cargo.Add(cargoInfo);

				if(r["DWT"].ToString() != "") intSCN.scn.vslInfo.vslMeasure.dwt.qty	= Utility.Conv2Double(r["DWT"].ToString());
				if(r["GRT"].ToString() != "") intSCN.scn.vslInfo.vslMeasure.grt.qty	= Utility.Conv2Double(r["GRT"].ToString());
				if(r["NRT"].ToString() != "") intSCN.scn.vslInfo.vslMeasure.nrt.qty	= Utility.Conv2Double(r["NRT"].ToString());
				if(r["LOA"].ToString() != "") intSCN.scn.vslInfo.vslMeasure.loa.qty	= Utility.Conv2Double(r["LOA"].ToString());
				if(r["DISPLWT"].ToString() != "") intSCN.scn.vslInfo.vslMeasure.dispWeight.qty = Utility.Conv2Double(r["DISPLWT"].ToString());
				if(r["DRAFT"].ToString() != "") intSCN.scn.vslInfo.vslMeasure.stdDraft.qty   = Utility.Conv2Double(r["DRAFT"].ToString());
				// The discharge and load TON columns feed the Dwt quantities and the UNIT columns
				// feed the Mwt quantities, qty only. Empty cells are skipped as with the vessel
				// measures above.
				if(r["SHIP_DISCHARGE_TON"].ToString() != "") intSCN.scn.discDwt.qty		    = Utility.Conv2Double(r["SHIP_DISCHARGE_TON"].ToString());
				if(r["SHIP_DISCHARGE_UNIT"].ToString() != "") intSCN.scn.discMwt.qty		= Utility.Conv2Double(r["SHIP_DISCHARGE_UNIT"].ToString());
				if(r["SHIP_LOAD_TON"].ToString() != "") intSCN.scn.loadDwt.qty			= Utility.Conv2Double(r["SHIP_LOAD_TON"].ToString());
				if(r["SHIP_LOAD_UNIT"].ToString() != "") intSCN.scn.loadMwt.qty			= Utility.Conv2Double(r["SHIP_LOAD_UNIT"].ToString());
				
				result = true;
			}catch(Exception err){
				s_errMsg = err.TargetSite + "\n" + err.Source + "\n" + err.Message;
				result = false;
			}
			return result;
		}
		#endregion

		#region Get Reference Data
		/// <summary>
		/// Reads a trader from row 0: code, names, four address lines, contact, phone, fax and
		/// telex, the account holder and custom agent codes into trader.trader, and ENTRY_ID into
		/// trader.entryID. Twelve role flags follow, each through ConvertObjToBool on the raw cell.
		/// </summary>
		public bool Ref_Trader_Profile(ref TraderProfile trader, ref DataTable dt) {
			bool result = false;
			if (dt.Rows.Count == 0) return true;
			try{
				DataRow r		= dt.Rows[0];
				trader.trader.code		= r["trader_code"].ToString().Trim();
				trader.trader.name		= r["trader_name"].ToString().Trim();
				trader.trader.shortName	= r["short_name"].ToString().Trim();
				trader.trader.addr1		= r["add1"].ToString().Trim();
				trader.trader.addr2		= r["add2"].ToString().Trim();
				trader.trader.addr3		= r["add3"].ToString().Trim();
				trader.trader.addr4		= r["add4"].ToString().Trim();
				trader.trader.contact_name = r["contact_name"].ToString().Trim();
				trader.trader.tel			= r["TEL_NO"].ToString().Trim();
				trader.trader.fax			= r["FAX_NO"].ToString().Trim();
				trader.trader.tlx			= r["TLX_NO"].ToString().Trim();
				trader.entryID			= r["ENTRY_ID"].ToString().Trim();
				trader.trader.acctHolderCode= r["ah_code"].ToString().Trim();
				// custom_agent_code is the only text field in this method stored without trimming.
				trader.trader.customCode	= r["custom_agent_code"].ToString();
				trader.b_box				= Utility.ConvertObjToBool(r["box_operator"]);
				trader.b_sa					= Utility.ConvertObjToBool(r["sa"]);
				trader.b_haulier			= Utility.ConvertObjToBool(r["haulier"]);
				trader.b_owner				= Utility.ConvertObjToBool(r["owner"]);
				trader.b_contAgen			= Utility.ConvertObjToBool(r["container_agent"]);
				trader.b_tally				= Utility.ConvertObjToBool(r["tally_clerk"]);
				trader.b_stev				= Utility.ConvertObjToBool(r["stevedore"]);
				trader.b_chart				= Utility.ConvertObjToBool(r["charterer"]);
				trader.b_import				= Utility.ConvertObjToBool(r["importer"]);
				trader.b_exp				= Utility.ConvertObjToBool(r["exporter"]);
				trader.b_ff					= Utility.ConvertObjToBool(r["ff"]);
				trader.b_fa					= Utility.ConvertObjToBool(r["fa"]);
				// The two dates are set only when the cell text is non-empty, so DBNull leaves
				// dateAdd and dateUpdate untouched. Otherwise the raw cell goes to
				// Utility.ConvertDateTimeToString.
				if(r["DATE_ADD"].ToString() != "")  trader.dateAdd    = Utility.ConvertDateTimeToString(r["DATE_ADD"]);
				if(r["DATE_UPDATE"].ToString() != "") trader.dateUpdate = Utility.ConvertDateTimeToString(r["DATE_UPDATE"]);
				result = true;
			}catch(Exception err){
				s_errMsg = err.TargetSite + "\n" + err.Source + "\n" + err.Message;
				result = false;
			}
			return result;
		}
		#endregion

		#region Booking Simultaneous Loading/Discharging

		/// <summary>
		/// Reads a simultaneous loading and discharging booking from row 0: common header fields
		/// without note, the SCN number and berth, applicant, the two flags and sender.
		/// </summary>
		public bool Booking_Simultaneous_Hdr(ref BookSimultaneous app, ref DataTable dt) {
			bool result = false;
			if (dt.Rows.Count == 0) return true;
			try{
				DataRow r				= dt.Rows[0];
				app.appHeader.own_refNo	= r["own_refNo"].ToString();
				app.auth.rocNo			= r["roc_no"].ToString();
				app.auth.userId			= r["user_id"].ToString();
				app.auth.refNo			= r["refNo"].ToString();
				app.auth.applyDate		= r["apply_on"].ToString();
				app.appHeader.apply_status	= r["apply_status"].ToString();
				app.appHeader.apply_remark	= r["apply_remark"].ToString();
				app.appHeader.approve_by	= r["approve_by"].ToString();
				app.appHeader.approve_on	= r["approve_on"].ToString();
				app.appHeader.approve_status= r["approve_status"].ToString();
				app.appHeader.approve_remark= r["approve_remark"].ToString();
				// The SCN number and berth go into s_Scn_no and s_Berth on the booking itself, not
				// under a scnInfo.
				app.s_Scn_no			= r["scn_no"].ToString();
				app.s_Berth				= r["berth"].ToString();
				app.applicant.name		= r["applicant_name"].ToString();
				app.applicant.phone		= r["applicant_phone"].ToString();
				app.appHeader.bFromGLEX	= Utility.ConvertObjToBool(r["from_glex"].ToString());
				app.appHeader.eDoc		= Utility.ConvertObjToBool(r["e_doc"].ToString());
				app.sender.snrf			= r["SNRF"].ToString();
				app.sender.fromID		= r["from_id"].ToString();
				result = true;
			}catch(Exception err){ 
				s_errMsg = err.TargetSite + "\n" + err.Source + "\n" + err.Message;
				result = false;
			}
			return result;
		}


		/// <summary>
		/// Adds one SimultaneousInfo per row: the operation flag, sdl_no, requested time and
		/// requester, the chemical flag, volume through Conv2Double, cargo type and remark.
		/// </summary>
		public bool Booking_Simultaneous_Itm(ref SimultaneousInfoLst StLst, ref DataTable dt) {
			bool result = false;
			try{
				for(int i=0;i<dt.Rows.Count;i++){
					DataRow r						= dt.Rows[i];
					SimultaneousInfo st				= new SimultaneousInfo();
					// opt_type is a flag here, converted from the raw cell, while the other
					// booking items keep opt_type as text. requested_on is stored in s_RequiredOn.
					st.b_opt_type						= Utility.ConvertObjToBool(r["opt_type"]);
					st.s_sdl_no						= r["sdl_no"].ToString();
					st.s_RequiredOn					= r["requested_on"].ToString();
					st.s_RequestedBy				= r["requested_by"].ToString();
					st.chemical					= Utility.ConvertObjToBool(r["chemical"].ToString());
					st.d_volume						= Utility.Conv2Double(r["volume"].ToString());
					st.s_cargo_type					= r["cargo_type"].ToString();
					st.s_remark						= r["remark"].ToString();
					StLst.Add(st);
				}
				result = true;
			}catch(Exception err){ 
				s_errMsg = err.TargetSite + "\n" + err.Source + "\n" + err.Message;
				result = false;
			}
			return result;
		}
		#endregion

		#region Booking Open Top Loading

		/// <summary>
		/// Reads the same header columns as Booking_Simultaneous_Hdr and stores the SCN number and
		/// berth in scn_no and berth on the ApplyOpenTL.
		/// </summary>
		public bool Booking_OTL_Hdr(ref ApplyOpenTL app, ref DataTable dt) {
			bool result = false;
			if (dt.Rows.Count == 0) return true;
			try{
				DataRow r				= dt.Rows[0];
				app.appHeader.own_refNo	= r["own_refNo"].ToString();
				app.auth.rocNo			= r["roc_no"].ToString();
				app.auth.userId			= r["user_id"].ToString();
				app.auth.refNo			= r["refNo"].ToString();
				app.auth.applyDate		= r["apply_on"].ToString();
				app.appHeader.apply_status	= r["apply_status"].ToString();
				app.appHeader.apply_remark	= r["apply_remark"].ToString();
				app.appHeader.approve_by	= r["approve_by"].ToString();
				app.appHeader.approve_on	= r["approve_on"].ToString();
				app.appHeader.approve_status= r["approve_status"].ToString();
				app.appHeader.approve_remark= r["approve_remark"].ToString();
				app.scn_no			= r["scn_no"].ToString();
				app.berth				= r["berth"].ToString();
				app.applicant.name		= r["applicant_name"].ToString();
				app.applicant.phone		= r["applicant_phone"].ToString();
				app.appHeader.bFromGLEX	= Utility.ConvertObjToBool(r["from_glex"].ToString());
				app.appHeader.eDoc		= Utility.ConvertObjToBool(r["e_doc"].ToString());
				app.sender.snrf			= r["SNRF"].ToString();
				app.sender.fromID		= r["from_id"].ToString();
				result = true;
			}catch(Exception err){ 
				s_errMsg = err.TargetSite + "\n" + err.Source + "\n" + err.Message;
				result = false;
			}
			return result;
		}


		/// <summary>
		/// Adds one OpenTL per row: otl_no, request date and requester, volume through Conv2Double,
		/// cargo type and remark. The column names here are camel-case: requestDate, requestBy and
		/// cargoType.
		/// </summary>
		public bool Booking_OTL_Itm(ref OpenTLList OtLst, ref DataTable dt) {
			bool result = false;
			try{
				for(int i=0;i<dt.Rows.Count;i++){
					DataRow r						= dt.Rows[i];
					OpenTL OT						= new OpenTL();
					OT.OTL							= r["otl_no"].ToString();
					OT.ReqDate						= r["requestDate"].ToString();
					OT.ReqBy						= r["requestBy"].ToString();
					OT.Volume						= Utility.Conv2Double(r["volume"].ToString());
					OT.CargoType					= r["cargoType"].ToString();
					OT.Remark						= r["remark"].ToString();
					OtLst.Add(OT);
				}
				result = true;
			}catch(Exception err){ 
				s_errMsg = err.TargetSite + "\n" + err.Source + "\n" + err.Message;
				result = false;
			}
			return result;
		}
		#endregion

        #region Booking Other Service
        /// <summary>
        /// Reads an other-service booking header from row 0. The columns are the same as in the
        /// simultaneous and open-top headers, but the SCN number goes under scnInfo and the berth
        /// into a port operator entry.
        /// </summary>
        public bool Booking_otherSer_Hdr(ref ApplyOtherService app, ref DataTable dt)
        {
            bool result = false;
			if (dt.Rows.Count == 0) return true;
			try{
				DataRow r				= dt.Rows[0];
				app.appHeader.own_refNo	= r["own_refNo"].ToString();
				app.auth.rocNo			= r["roc_no"].ToString();
				app.auth.userId			= r["user_id"].ToString();
				app.auth.refNo			= r["refNo"].ToString();
				app.auth.applyDate		= r["apply_on"].ToString();
				app.appHeader.apply_status	= r["apply_status"].ToString();
				app.appHeader.apply_remark	= r["apply_remark"].ToString();
				app.appHeader.approve_by	= r["approve_by"].ToString();
				app.appHeader.approve_on	= r["approve_on"].ToString();
				app.appHeader.approve_status= r["approve_status"].ToString();
				app.appHeader.approve_remark= r["approve_remark"].ToString();
				app.scnInfo.scnNo		= r["scn_no"].ToString();
                // The berth goes into the first port-operator entry, which is added when the list
                // is empty.
                if (app.scnInfo.portOprtLst.Count == 0)
                    app.scnInfo.portOprtLst.Add(new PortOprtInfo());
                app.scnInfo.portOprtLst.Item(0).berthNo = r["berth"].ToString();
				app.applicant.name		= r["applicant_name"].ToString();
				app.applicant.phone		= r["applicant_phone"].ToString();
				app.appHeader.bFromGLEX	= Utility.ConvertObjToBool(r["from_glex"].ToString());
				app.appHeader.eDoc		= Utility.ConvertObjToBool(r["e_doc"].ToString());
				app.sender.snrf			= r["SNRF"].ToString();
				app.sender.fromID		= r["from_id"].ToString();
				result = true;
			}catch(Exception err){ 
				s_errMsg = err.TargetSite + "\n" + err.Source + "\n" + err.Message;
				result = false;
			}
			return result;
        }

        /// <summary>
        /// Adds one OtherSer per row: PPS, service type, request date, start and end time, quantity
        /// through ConvertStrToDouble with its unit, requester, location and service remark.
        /// </summary>
        public bool Booking_otherSer_Itm(ref OtherSerList OSLst, ref DataTable dt)
        {
            bool result = false;
			try{
				for(int i=0;i<dt.Rows.Count;i++){
					DataRow r						= dt.Rows[i];
					OtherSer OS						= new OtherSer();
					OS.PPS							= r["PPS"].ToString();
					OS.ServiceType					= r["ServiceType"].ToString();
					OS.ReqDate						= r["requestDate"].ToString();
					OS.StartTime					= r["StartTime"].ToString();
					OS.EndTime						= r["EndTime"].ToString();
					OS.Quantity.qty					= Utility.ConvertStrToDouble(r["Quantity"].ToString());
					OS.Quantity.unitCode			= r["Quantity_unit"].ToString();
					// The requester is read from the column named resquestBy, while OpenTL items
					// read requestBy.
					OS.ReqBy						= r["resquestBy"].ToString();
					OS.Location						= r["location"].ToString();
					OS.ServiceRemark				= r["SerRemark"].ToString();
					OSLst.Add(OS);
				}
				result = true;
			}catch(Exception err){ 
				s_errMsg = err.TargetSite + "\n" + err.Source + "\n" + err.Message;
				result = false;
			}
			return result;
        }
        #endregion
    }
}
