/*
 * Runs container inspection, export booking and shifting vessel applications through the gateway
 * and the office steps. One pass stores a file and writes its ACK; loading and saving with status
 * A approves it; the next pass writes the reply; and Delete removes the stored rows. Change and
 * cancel files are compared with the first application and their codes are checked. Refused
 * asserts that a file the gateway turns down lands in Invalid with one ERR reply carrying the
 * reason. Shifting vessel approvals also write shipShift rows in the marine database, built on an
 * approved ship call.
 */
using System.Data;
using System.Linq;
using System.IO;
using ra.port.DocClass;
using ra.port.eGatewayLib;
using ra.port.eGatewayLib.CompareCode;
using ra.port.eGatewayLib.CompareData;
using Xunit;

namespace eGatewayLib.Tests
{
	/// <summary>
	/// Container inspection (CI), export booking (EB) and shifting vessel (SV) applications.
	/// </summary>
	[Collection("db")]
	public class InspectShiftTests
	{
		/// <summary>
		/// Passes the file and expects it in Invalid with exactly one ERR reply for the prefix,
		/// whose text holds the reason; fresh folders are needed when an earlier ERR of that prefix
		/// is already in the outbox.
		/// </summary>
		private static void Refused(Config cfg, string file, string name, string prefix, string text)
		{
			Gateway.Pass(cfg, file, name);
			Assert.True(File.Exists(Path.Combine(cfg.invalid, name)));
			string[] errs = Directory.GetFiles(cfg.outbox, "ERR" + prefix + "*.xml");
			Assert.Single(errs);
			Assert.Contains(text, File.ReadAllText(errs[0]));
		}

		// ---- container inspection ----

		[Theory]
		[InlineData("APPLY_CONT_INSPECT.xml", "CI", "IS0001", "apply_cont_inspect_open", "customs hold")]
		[InlineData("APPLY_CONT_INSPECT_PC.xml", "PC", "IS0002", "apply_cont_inspect_pretrip", "reefer check")]
		[InlineData("APPLY_CONT_INSPECT_FU.xml", "FU", "IS0003", "apply_cont_inspect_fumigate", "wood packing")]
		[InlineData("APPLY_CONT_INSPECT_TC.xml", "TC", "IS0004", "apply_cont_inspect_transfer", "move to depot")]
		[InlineData("APPLY_CONT_INSPECT_WM.xml", "WM", "IS0005", "apply_cont_inspect_weight", "reweigh")]
		public void InspectionOfEachRequestTypeIsStoredApprovedAnsweredAndDeleted(string file, string type, string refNo, string table, string reason)
		{
			Config cfg = Gateway.Folders();
			// The inbox name is built from the type, e.g. CI_FU.xml, so each case is looked up
			// under its own name.
			string name = "CI_" + type + ".xml";
			Gateway.Pass(cfg, ReaderTests.Data(file), name);
			Assert.True(File.Exists(Path.Combine(cfg.read, name)));
			Assert.Single(Directory.GetFiles(cfg.outbox, "ACKCI*.xml"));

			string own = Db.OwnRefNo(name);
			ProcessCInspect ci = new ProcessCInspect();
			// Loading needs the request type beside own_refNo; each type keeps its details in its
			// own table, passed in as table.
			Assert.True(ci.GetApplyCInspect(own, type), ci.errMsg);
			Assert.Equal(2, ci.appCInspect.contLst.Count);
			ci.appCInspect.appHeader.approve_status = "A";
			// Saving with approve status A must set the Incoming status to A, which the next pass
			// then answers.
			Assert.True(ci.SaveCInspect(false, ref ci.appCInspect), ci.errMsg);
			Assert.Equal("A", Db.Row(PortSqlMethod.sqlEGateway, "Select status from incoming where own_refno = '" + own + "'")["status"]);

			Gateway.Pass(cfg);
			// The reply name starts with CI and the refNo, e.g. CIIS0003; the ACK starts with
			// ACKCI and so does not match.
			string[] replies = Directory.GetFiles(cfg.outbox, "CI" + refNo + "*.xml");
			Assert.Single(replies);
			string reply = File.ReadAllText(replies[0]);
			Assert.Contains("<STATUS>A</STATUS>", reply);
			Assert.Contains("<REASON>" + reason + "</REASON>", reply);
			// Only the fumigation data carries a requester.
			if (type == "FU")
				Assert.Contains("<REQUEST_BY>Ali</REQUEST_BY>", reply);

			// Delete must clear the header, the items and the type's own table for that own_refNo.
			Assert.True(ci.Delete(own), ci.errMsg);
			foreach (string t in new[] { "apply_cont_inspect_hdr", "apply_cont_inspect_itm", table })
				Assert.Null(Db.Row(PortSqlMethod.sqlEGateway, "Select own_refNo from " + t + " where own_refNo = '" + own + "'"));
		}

		[Fact]
		public void InspectionChangeIsStoredAndComparedWithTheFirstAndItsCodesChecked()
		{
			Config cfg = Gateway.Folders();
			Gateway.Pass(cfg, Gateway.Doc(cfg, "APPLY_CONT_INSPECT_WM.xml", "IS0005", "IS0021"), "CI_CMP1.xml");
			// The change reuses the refNo with APPLY set to CHANGE and a new reason, so it is
			// compared with the first application.
			Gateway.Pass(cfg, Gateway.Doc(cfg, "APPLY_CONT_INSPECT_WM.xml", "IS0005", "IS0021", "<APPLY>NEW", "<APPLY>CHANGE", "reweigh", "weigh again"), "CI_CMP2.xml");
			Assert.True(File.Exists(Path.Combine(cfg.read, "CI_CMP2.xml")));
			string first = Db.OwnRefNo("CI_CMP1.xml"), second = Db.OwnRefNo("CI_CMP2.xml");
			// Each received file gets its own own_refNo, even a change of the same refNo.
			Assert.NotEqual(first, second);

			ProcessCInspect ci = new ProcessCInspect();
			Assert.True(ci.GetApplyCInspect(second, "WM"), ci.errMsg);
			CompareCInspect cmp = new CompareCInspect(ref ci.appCInspect);
			Assert.True(cmp.Start(), cmp.ErrMsg);
			// The comparison table is named after the first application's own_refNo and holds the
			// Current and Compared values of each field.
			DataTable diff = cmp.ds.Tables[first];
			Assert.NotNull(diff);
			Assert.Contains(diff.Rows.Cast<DataRow>(), r => r["Current"].ToString() == "weigh again" && r["Compared"].ToString() == "reweigh");

			// This check is given a new-codes table without the code_desc column that NewCodes
			// adds.
			DataTable dtNew = Db.Table("TableName", "Type", "Code", "Description"), dtTrader = Db.TraderCodes();
			bool show = false;
			CompareCIIC ic = new CompareCIIC(ref ci.appCInspect, ref dtNew, ref dtTrader);
			Assert.True(ic.Start(ref show), ic.ErrMsg);
			// Start sets show when it finds unknown codes; here one new code and an SA entry in
			// the trader table must be reported.
			Assert.True(show);
			Assert.Equal("SGSIN", dtNew.Rows[0]["Code"]);
			Assert.Equal("SA Code", dtTrader.Rows[0]["type"]);
		}

		[Fact]
		public void InspectionChangeThatWasNeverSentEndsInInvalidWithAnError()
		{
			Config cfg = Gateway.Folders();
			// A CHANGE for a refNo that was never applied as NEW is turned down.
			Refused(cfg, Gateway.Doc(cfg, "APPLY_CONT_INSPECT.xml", "IS0001", "IS0099", "<APPLY>NEW", "<APPLY>CHANGE"), "CI_UNKNOWN.xml", "CI",
				"No new Container Inspection application apply before");
		}

		// ---- export booking ----

		[Fact]
		public void ExportBookingIsStoredApprovedAnsweredAndDeleted()
		{
			Config cfg = Gateway.Folders();
			Gateway.Pass(cfg, ReaderTests.Data("APPLY_EXPORT_BOOKING.xml"), "EB_NEW.xml");
			Assert.True(File.Exists(Path.Combine(cfg.read, "EB_NEW.xml")));
			Assert.Single(Directory.GetFiles(cfg.outbox, "ACKEB*.xml"));

			string own = Db.OwnRefNo("EB_NEW.xml");
			ProcessExBooking eb = new ProcessExBooking();
			Assert.True(eb.GetApplyEX(own), eb.errMsg);
			Assert.Equal(2, eb.appEx.contInfoLst.Count);
			Assert.Equal(2, eb.appEx.cargoInfoLst.Count);
			Assert.Equal("LAT", eb.appEx.cargoInfoLst.Item(1).s_cargo_code);
			eb.appEx.appHeader.approve_status = "A";
			Assert.True(eb.SaveEX(false, ref eb.appEx), eb.errMsg);

			Gateway.Pass(cfg);
			// ACK file names begin with ACK, so EB*.xml matches only the reply.
			string[] replies = Directory.GetFiles(cfg.outbox, "EB*.xml");
			Assert.Single(replies);
			string reply = File.ReadAllText(replies[0]);
			Assert.Contains("<STATUS>A</STATUS>", reply);
			Assert.Contains("<IED_NO>IED0001</IED_NO>", reply);

			Assert.True(eb.Delete(own), eb.errMsg);
			Assert.Null(Db.Row(PortSqlMethod.sqlEGateway, "Select own_refNo from apply_export_booking_hdr where own_refNo = '" + own + "'"));
			Assert.Null(Db.Row(PortSqlMethod.sqlEGateway, "Select own_refNo from apply_export_booking_itm where own_refNo = '" + own + "'"));
		}

		[Fact]
		public void ExportBookingChangeIsStoredAndComparedWithTheFirst()
		{
			Config cfg = Gateway.Folders();
			Gateway.Pass(cfg, Gateway.Doc(cfg, "APPLY_EXPORT_BOOKING.xml", "EB0001", "EB0021"), "EB_CMP1.xml");
			// This change swaps the IED number, and the comparison must show the new value against
			// the old one.
			Gateway.Pass(cfg, Gateway.Doc(cfg, "APPLY_EXPORT_BOOKING.xml", "EB0001", "EB0021", "<APPLY>NEW", "<APPLY>CHANGE", "IED0001", "IED0002"), "EB_CMP2.xml");
			Assert.True(File.Exists(Path.Combine(cfg.read, "EB_CMP2.xml")));
			string first = Db.OwnRefNo("EB_CMP1.xml"), second = Db.OwnRefNo("EB_CMP2.xml");

			ProcessExBooking eb = new ProcessExBooking();
			Assert.True(eb.GetApplyEX(second), eb.errMsg);
			CompareExBooking cmp = new CompareExBooking(ref eb.appEx);
			Assert.True(cmp.Start(), cmp.ErrMsg);
			Assert.Contains(cmp.ds.Tables[first].Rows.Cast<DataRow>(), r => r["Current"].ToString() == "IED0002" && r["Compared"].ToString() == "IED0001");

			DataTable dtNew = Db.NewCodes(), dtTrader = Db.TraderCodes();
			bool show = false;
			CompareEBIC ic = new CompareEBIC(ref eb.appEx, ref dtNew, ref dtTrader);
			Assert.True(ic.Start(ref show), ic.ErrMsg);
			Assert.True(show);
			Assert.Equal("RUB", dtNew.Rows[0]["Code"]);
		}

		[Fact]
		public void ExportBookingChangeThatWasNeverSentEndsInInvalidWithAnError()
		{
			Config cfg = Gateway.Folders();
			Refused(cfg, ReaderTests.Data("APPLY_EXPORT_BOOKING_CHANGE.xml"), "EB_UNKNOWN.xml", "EB",
				"No new Export Booking application apply before");
		}

		// ---- shifting vessel ----

		[Fact]
		public void ShiftingVesselIsStoredApprovedIntoShipShiftAnsweredAndDeleted()
		{
			Config cfg = Gateway.Folders();
			// An approved ship call comes first, and its new SCN number is written into the
			// shifting file so the shift refers to that call.
			ProcessSCN call = Gateway.ShipCall(cfg, "SR0051");
			Gateway.Pass(cfg, Gateway.Doc(cfg, "APPLY_SHIFTING_VSL.xml", "<SCN>A001", "<SCN>" + call.appSCN.scnInfo.scnNo), "SV_NEW.xml");
			Assert.True(File.Exists(Path.Combine(cfg.read, "SV_NEW.xml")));
			Assert.Single(Directory.GetFiles(cfg.outbox, "ACKSV*.xml"));

			string own = Db.OwnRefNo("SV_NEW.xml");
			ProcessSV sv = new ProcessSV();
			Assert.True(sv.GetApplySV(own), sv.errMsg);
			// The shifting date is set in the text form the save reads, and the shipShift row must
			// hold the same moment.
			sv.appSV.shiftVessel.ShiftingDate = "20/Dec/2026 08:00:00";
			sv.appSV.appHeader.approve_status = "A";
			Assert.True(sv.SaveSV(false, ref sv.appSV), sv.errMsg);
			// Approval writes a shipShift row in the marine database with the new berth, the
			// vessel and the call's integer SCN.
			DataRow shift = Db.Row(PortSqlMethod.sqlMarine, "Select * from shipShift where refno = 'SA01SV0001'");
			Assert.Equal("B03", shift["newberth"]);
			Assert.Equal("S0001", shift["vsl_id"]);
			Assert.Equal(call.appSCN.scnInfo.intScnNo, shift["scn"]);
			Assert.Equal(new System.DateTime(2026, 12, 20, 8, 0, 0), shift["dateShift"]);
			// CheckIsDone must return true for the shift that was just approved.
			Assert.True(sv.CheckIsDone("SA01SV0001"));

			Gateway.Pass(cfg);
			string[] replies = Directory.GetFiles(cfg.outbox, "SVSV0001*.xml");
			Assert.Single(replies);
			Assert.Contains("<NEW_BERTH>B03</NEW_BERTH>", File.ReadAllText(replies[0]));

			Assert.True(sv.Delete(own), sv.errMsg);
			Assert.Null(Db.Row(PortSqlMethod.sqlEGateway, "Select own_refNo from apply_shifting_vsl where own_refNo = '" + own + "'"));
			// Delete keeps the shipShift row but marks it cancelled.
			Assert.Equal(true, Db.Row(PortSqlMethod.sqlMarine, "Select cancel from shipShift where refno = 'SA01SV0001'")["cancel"]);
		}

		[Fact]
		public void ShiftingVesselCancelIsTakenOnlyWhileTheShiftIsOpenAndIsCompared()
		{
			Config cfg = Gateway.Folders();
			// A NEW under its own refNo is approved first, so the cancel has an open shift to act
			// on.
			Gateway.Pass(cfg, Gateway.Doc(cfg, "APPLY_SHIFTING_VSL.xml", "SV0001", "SV0021"), "SV_CMP1.xml");
			ProcessSV sv = new ProcessSV();
			Assert.True(sv.GetApplySV(Db.OwnRefNo("SV_CMP1.xml")), sv.errMsg);
			sv.appSV.appHeader.approve_status = "A";
			Assert.True(sv.SaveSV(false, ref sv.appSV), sv.errMsg);

			// The cancel file is passed twice; Pass copies it into the inbox, so the source stays
			// available for the second pass.
			string cancel = Gateway.Doc(cfg, "APPLY_SHIFTING_VSL_CANCEL.xml", "SV0001", "SV0021", "B03", "B04");
			Gateway.Pass(cfg, cancel, "SV_CMP2.xml");
			Assert.True(File.Exists(Path.Combine(cfg.read, "SV_CMP2.xml")));
			ProcessSV sv2 = new ProcessSV();
			Assert.True(sv2.GetApplySV(Db.OwnRefNo("SV_CMP2.xml")), sv2.errMsg);
			CompareShiftVsl cmp = new CompareShiftVsl(ref sv2.appSV);
			Assert.True(cmp.Start(), cmp.ErrMsg);
			Assert.Contains(cmp.ds.Tables[Db.OwnRefNo("SV_CMP1.xml")].Rows.Cast<DataRow>(), r => r["Current"].ToString() == "B04" && r["Compared"].ToString() == "B03");
			DataTable dtNew = Db.Table("TableName", "Type", "Code", "Description"), dtTrader = Db.TraderCodes();
			bool show = false;
			CompareSVIC ic = new CompareSVIC(ref sv2.appSV, ref dtNew, ref dtTrader);
			Assert.True(ic.Start(ref show), ic.ErrMsg);
			Assert.True(show);

			sv2.appSV.appHeader.approve_status = "A";
			Assert.True(sv2.SaveSV(false, ref sv2.appSV), sv2.errMsg);
			// Approving the cancel marks the shift cancelled.
			Assert.Equal(true, Db.Row(PortSqlMethod.sqlMarine, "Select cancel from shipShift where refno = 'SA01SV0021'")["cancel"]);

			// Once the shift is marked completed, the same cancel is refused.
			Assert.True(PortSqlMethod.sqlMarine.ExecuteNonQuery("Update shipShift set completed = 1 where refno = 'SA01SV0021'"));
			Refused(cfg, cancel, "SV_DONE.xml", "SV", "Shifting Vessel process already done");
		}

		[Fact]
		public void ShiftingVesselNewTwiceOrCancelNeverSentEndsInInvalidWithAnError()
		{
			Config cfg = Gateway.Folders();
			string file = Gateway.Doc(cfg, "APPLY_SHIFTING_VSL.xml", "SV0001", "SV0041");
			Gateway.Pass(cfg, file, "SV_TWICE1.xml");
			// The same NEW file passed a second time is refused because its refNo is already
			// taken.
			Refused(cfg, file, "SV_TWICE2.xml", "SV", "This RefNo have been be Assign");

			// Fresh folders are used because Refused wants exactly one ERRSV file, and the first
			// case already left one.
			Config cfg2 = Gateway.Folders();
			Refused(cfg2, Gateway.Doc(cfg, "APPLY_SHIFTING_VSL_CANCEL.xml", "SV0001", "SV0099"), "SV_UNKNOWN.xml", "SV",
				"No new Apply Shifting Vessel application apply before");
		}
	}
}
