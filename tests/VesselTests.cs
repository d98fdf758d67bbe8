/*
 * Drives vessel applications end to end. Gateway.Pass feeds a template document through the
 * gateway, which leaves it in the read or invalid folder and writes ACK, status or ERR files to
 * the outbox. A ProcessVsl loaded by own_refNo plays the office, setting approve_status and
 * calling SaveVessel. Results are checked in the gateway tables apply_vsl, master_vessel and
 * Incoming, and in the internal mw_vessel_file table. The helpers at the end chain: Approve loads,
 * numbers the vessel and calls Decide, while Doc rewrites a template's placeholders.
 */
using System.Data;
using System.IO;
using ra.port.DocClass;
using ra.port.eGatewayLib;
using ra.port.eGatewayLib.CompareCode;
using ra.port.eGatewayLib.CompareData;
using SolvoRio.MSSqlConnect;
using Xunit;

namespace eGatewayLib.Tests
{
	/// <summary>
	/// APPLY_VESSEL through the gateway and the office's calls (ProcessVsl), and the numbers the
	/// vessel and ship-call records take. Each test uses its own refNo and vessel name, because
	/// the "db" collection shares one set of databases.
	/// </summary>
	[Collection("db")]
	public class VesselTests
	{
		/// <summary>
		/// Gateway database handle used by every query and seed insert in these tests.
		/// </summary>
		private static readonly SqlBaseLib gw = PortSqlMethod.sqlEGateway;

		[Fact]
		public void ApprovedNewVesselReachesBothMastersAndItsStatusIsSent()
		{
			Config cfg = Gateway.Folders();

			// sent, as most senders do, behind an XML declaration
			Gateway.Pass(cfg, Gateway.Doc(cfg, "APPLY_VESSEL_NEW.xml", "<APPLY_VESSEL>", "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<APPLY_VESSEL>"), "AV_NEW.xml");
			// Receipt alone writes one acknowledgement for VR2001, before the office has decided
			// anything.
			Assert.Single(Directory.GetFiles(cfg.outbox, "ACKAVVR2001*.xml"));
			// The gateway stores the application under its own refNo, which Approve uses to load
			// it and give it a new vessel id.
			string id = Approve(Db.Scalar(gw, "Select own_refNo from apply_vsl where refNo = 'VR2001'"));
			// A pass with no new document is what writes the status file for the decision, checked
			// below.
			Gateway.Pass(cfg);

			// The approved vessel is found under the same id in the gateway's master_vessel and in
			// the internal mw_vessel_file.
			Assert.Equal("OCEAN STAR", Db.Scalar(gw, "Select vsl_name from master_vessel where vsl_id = '" + id + "'"));
			Assert.Equal("OCEAN STAR", Db.Scalar(PortSqlMethod.sqlInternal, "Select vessel_name from mw_vessel_file where vessel_code = '" + id + "'"));
			Assert.Equal("A", Db.Scalar(gw, "Select status from Incoming where refNo = 'VR2001'"));
			// Assert.Single both requires exactly one status file and returns its path for
			// reading.
			string status = File.ReadAllText(Assert.Single(Directory.GetFiles(cfg.outbox, "AVVR2001*.xml")));
			Assert.Contains("<ASSIGNID>" + id + "</ASSIGNID>", status);
			Assert.Contains("<STATUS>A</STATUS>", status);
		}

		[Fact]
		public void RejectedVesselStaysOutOfTheMasterAndItsStatusSaysSo()
		{
			Config cfg = Gateway.Folders();
			Gateway.Pass(cfg, Doc(cfg, "APPLY_VESSEL_NEW.xml", "", "OCEAN RUBY", null, "VR2004"), "AV_NEW.xml");

			// Rejected with R, so no vessel id is drawn and nothing reaches master_vessel.
			Decide(Load(Db.Scalar(gw, "Select own_refNo from apply_vsl where refNo = 'VR2004'")), "R");
			Gateway.Pass(cfg);

			Assert.Null(Db.Scalar(gw, "Select vsl_id from master_vessel where vsl_name = 'OCEAN RUBY'"));
			Assert.Equal("R", Db.Scalar(gw, "Select status from Incoming where refNo = 'VR2004'"));
			Assert.Contains("<STATUS>R</STATUS>", File.ReadAllText(Assert.Single(Directory.GetFiles(cfg.outbox, "AVVR2004*.xml"))));
		}

		[Fact]
		public void ChangeThenCancelUpdateAndRemoveTheMasterVesselAndAreCompared()
		{
			Config cfg = Gateway.Folders();
			// The refNo defaults to VR2002, and the NEW carries the name OCEAN PEARL.
			Gateway.Pass(cfg, Doc(cfg, "APPLY_VESSEL_NEW.xml", "", "OCEAN PEARL"), "AV_NEW.xml");
			string first = Db.Scalar(gw, "Select own_refNo from apply_vsl where refNo = 'VR2002'");
			string id = Approve(first);

			// With no name given, the template's own name is kept, so this change carries OCEAN
			// STAR II, which is compared below against OCEAN PEARL.
			Gateway.Pass(cfg, Doc(cfg, "APPLY_VESSEL_CHANGE.xml", id), "AV_CHG.xml");
			// A document the gateway accepts ends up in the read folder under the name it was
			// received with.
			Assert.True(File.Exists(Path.Combine(cfg.read, "AV_CHG.xml")));
			// The change is a second apply_vsl row for VR2002, told apart from the NEW by
			// apply_status C.
			ProcessVsl change = Load(Db.Scalar(gw, "Select own_refNo from apply_vsl where refNo = 'VR2002' and apply_status = 'C'"));

			// Compares against the earlier application; the result table is named after that
			// application's own_refNo and holds one row per differing field.
			CompareVsl withEarlier = new CompareVsl(ref change.appVsl);
			Assert.True(withEarlier.Start(), withEarlier.ErrMsg);
			Assert.Single(withEarlier.ds.Tables[first].Select("Data = 'Vessel Name' and Current = 'OCEAN STAR II' and Compared = 'OCEAN PEARL'"));
			// Compares against the internal record that the approval wrote, so VslExits is true
			// and the internal call sign 9MOS1 differs from the change's 9MOS2.
			CompareChangeVsl withInternal = new CompareChangeVsl(ref change.appVsl.vslInfo);
			Assert.True(withInternal.Start(), withInternal.ErrMsg);
			Assert.True(withInternal.VslExits);
			Assert.Single(withInternal.ds.Tables["Comp_Vsl"].Select("Data = 'Call Sign' and Current = '9MOS2' and Compared = '9MOS1'"));
			// newCodes starts empty with these four columns; CompareVslIC adds codes it can't
			// match and sets show, passed by ref, to true once any is added.
			DataTable newCodes = Db.Table("TableName", "Type", "Code", "Description"), traders = Db.TraderCodes();
			bool show = false;
			CompareVslIC codes = new CompareVslIC(ref change.appVsl, ref newCodes, ref traders);
			Assert.True(codes.Start(ref show), codes.ErrMsg);
			Assert.True(show);
			Assert.Single(newCodes.Select("Type = 'Port' and Code = 'ZZNOP'"));

			// Approving the change updates the name in master_vessel and the call sign in
			// mw_vessel_file under the unchanged id.
			Decide(change, "A");
			Assert.Equal("OCEAN STAR II", Db.Scalar(gw, "Select vsl_name from master_vessel where vsl_id = '" + id + "'"));
			Assert.Equal("9MOS2", Db.Scalar(PortSqlMethod.sqlInternal, "Select vessel_sign from mw_vessel_file where vessel_code = '" + id + "'"));

			// The CHANGE template with APPLY set to CANCEL is stored as a third VR2002 row with
			// apply_status X.
			Gateway.Pass(cfg, Doc(cfg, "APPLY_VESSEL_CHANGE.xml", id, null, "CANCEL"), "AV_CAN.xml");
			Decide(Load(Db.Scalar(gw, "Select own_refNo from apply_vsl where refNo = 'VR2002' and apply_status = 'X'")), "A");
			Gateway.Pass(cfg);

			Assert.Null(Db.Scalar(gw, "Select vsl_id from master_vessel where vsl_id = '" + id + "'"));
			// One status file for each decided application: the NEW, the CHANGE and the CANCEL.
			Assert.Equal(3, Directory.GetFiles(cfg.outbox, "AVVR2002*.xml").Length);
		}

		[Fact]
		public void DocumentsTheRulesRefuseEndInInvalidWithAnErrorAndAreNotStored()
		{
			Config cfg = Gateway.Folders();
			// Seeds a master vessel so that a NEW using this name is refused.
			Assert.True(PortSqlMethod.sqlEGateway.ExecuteNonQuery("Insert into master_vessel (vsl_id, vsl_name) values ('T9999', 'TAKEN NAME')"));

			// Seeds an approved application for VR2903 that already holds vessel id T9998.
			Assert.True(PortSqlMethod.sqlEGateway.ExecuteNonQuery("Insert into apply_vsl (own_refNo, refNo, roc_no, user_id, vsl_id, approve_status) values ('TESTDUP', 'VR2903', 'ROC123', 'USER01', 'T9998', 'A')"));

			// a CHANGE for a vessel never applied for, a NEW whose name is already a master vessel,
			// and a NEW with a free name under an application that already has its vessel id
			Gateway.Pass(cfg, Doc(cfg, "APPLY_VESSEL_CHANGE.xml", "O0001", null, null, "VR2901"), "AV_NOAPP.xml");
			Gateway.Pass(cfg, Doc(cfg, "APPLY_VESSEL_NEW.xml", "", "TAKEN NAME", null, "VR2902"), "AV_TAKEN.xml");
			Gateway.Pass(cfg, Doc(cfg, "APPLY_VESSEL_NEW.xml", "", "FREE NAME", null, "VR2903"), "AV_DUP.xml");

			Assert.True(File.Exists(Path.Combine(cfg.invalid, "AV_NOAPP.xml")));
			Assert.True(File.Exists(Path.Combine(cfg.invalid, "AV_TAKEN.xml")));
			Assert.Contains("No new Vessel application", File.ReadAllText(Assert.Single(Directory.GetFiles(cfg.outbox, "ERRAVVR2901*.xml"))));
			Assert.Contains("Vessel Name already Exist", File.ReadAllText(Assert.Single(Directory.GetFiles(cfg.outbox, "ERRAVVR2902*.xml"))));
			Assert.True(File.Exists(Path.Combine(cfg.invalid, "AV_DUP.xml")));
			Assert.Contains("Vessel ID has been assigned", File.ReadAllText(Assert.Single(Directory.GetFiles(cfg.outbox, "ERRAVVR2903*.xml"))));
			// The refused VR2903 leaves the seeded row in place rather than replacing it.
			Assert.Equal("TESTDUP", Db.Scalar(gw, "Select own_refNo from apply_vsl where refNo = 'VR2903'"));
			// None of the refused documents is acknowledged.
			Assert.Empty(Directory.GetFiles(cfg.outbox, "ACK*.xml"));
			// Refused documents leave no apply_vsl rows behind.
			Assert.Null(Db.Scalar(gw, "Select own_refNo from apply_vsl where refNo in ('VR2901', 'VR2902')"));
		}

		[Fact]
		public void OfficeTypedVesselWhoseMasterUpdateFailsIsNotSavedAndSaysWhy()
		{
			// Built in memory only, with no gateway document or apply_vsl row behind it.
			ApplyVessel app = Typed("OFFICE THREE", "F0903");
			// read by the apply tables' date reader, but not by DateTime.Parse in UpdateToMasterVsl
			app.vslInfo.regDate = "20010305";
			ProcessVsl failing = new ProcessVsl();

			// Passes true where Decide passes false; errMsg then carries the conversion error's
			// text, which mentions DateTime.
			Assert.False(failing.SaveVessel(true, ref app));
			Assert.Contains("DateTime", failing.errMsg);
		}

		[Fact]
		public void DeletingAnApprovedNewVesselRemovesItFromBothMasters()
		{
			Config cfg = Gateway.Folders();
			Gateway.Pass(cfg, Doc(cfg, "APPLY_VESSEL_NEW.xml", "", "OCEAN JADE", null, "VR2003"), "AV_NEW.xml");
			string own = Db.Scalar(gw, "Select own_refNo from apply_vsl where refNo = 'VR2003'");
			string id = Approve(own);

			ProcessVsl office = Load(own);
			// Delete takes the application's own_refNo and also removes its vessel from both
			// masters.
			Assert.True(office.Delete(own), office.errMsg);

			Assert.Null(Db.Scalar(gw, "Select own_refNo from apply_vsl where own_refNo = '" + own + "'"));
			Assert.Null(Db.Scalar(gw, "Select vsl_id from master_vessel where vsl_id = '" + id + "'"));
			Assert.Null(Db.Scalar(PortSqlMethod.sqlInternal, "Select vessel_code from mw_vessel_file where vessel_code = '" + id + "'"));
		}

		[Fact]
		public void VesselShipCallAndVoyageNumbersFollowEachOther()
		{
			eGWSqlMethod sql = new eGWSqlMethod();
			eGatewayAdapter adapter = new eGatewayAdapter();
			string vsl1 = "", vsl2 = "", scn1 = "", scn2 = "", scn3 = "", voy1 = "", voy2 = "", expected = "";
			// Current value of the counter that vessel names starting with Q draw from.
			long q = long.Parse(Db.Scalar(gw, "Select Number from VesselNumber where code = 'Q'"));
			// the id the counter stands at is already taken by an application, so it is passed over
			Assert.True(PortSqlMethod.sqlEGateway.ExecuteNonQuery("Insert into apply_vsl (own_refNo, vsl_id) values ('TESTQ', 'Q" + q.ToString("0000") + "')"));

			Assert.True(sql.GetNewVslNo("queen", ref vsl1), sql.errMsg);
			Assert.True(sql.GetNewVslNo("QUAY", ref vsl2), sql.errMsg);
			Assert.True(sql.GetNewSCNNo(ref scn1), sql.errMsg);
			// The adapter and eGWSqlMethod draw from one ship-call sequence, so scn1, scn2 and
			// scn3 each follow the previous one by NextScnNo.
			Assert.True(adapter.GetNewSCNNo(ref scn2), adapter.errMsg);
			Assert.True(sql.GetNewSCNNo(ref scn3), sql.errMsg);
			// Two calls with the same arguments, 1 and 2030, give voyage numbers 1 and then 2.
			Assert.True(sql.GetVoyNo(ref voy1, 1, 2030), sql.errMsg);
			Assert.True(sql.GetVoyNo(ref voy2, 1, 2030), sql.errMsg);

			Assert.Equal(new[] { "Q" + (q + 1).ToString("0000"), "Q" + (q + 2).ToString("0000") }, new[] { vsl1, vsl2 });
			GetNextSCNNo next = new GetNextSCNNo();
			Assert.True(next.NextScnNo(scn1, ref expected));
			Assert.Equal(expected, scn2);
			Assert.True(next.NextScnNo(scn2, ref expected));
			Assert.Equal(expected, scn3);
			Assert.Equal(new[] { "1", "2" }, new[] { voy1, voy2 });
		}

		/// <summary>
		/// The office's approval of a received NEW: a fresh vessel id, status A, SaveVessel.
		/// </summary>
		private static string Approve(string ownRefNo)
		{
			ProcessVsl office = Load(ownRefNo);
			string id = "";
			eGWSqlMethod sql = new eGWSqlMethod();
			// The id is drawn from the vessel name's first letter counter and set on the loaded
			// application, so SaveVessel stores it together with the approval.
			Assert.True(sql.GetNewVslNo(office.appVsl.vslInfo.vslName, ref id), sql.errMsg);
			office.appVsl.vslInfo.vslID = id;
			Decide(office, "A");
			return id;
		}

		private static ProcessVsl Load(string ownRefNo)
		{
			ProcessVsl office = new ProcessVsl();
			// Fails the test at once, with the reason, if the application can't be loaded.
			Assert.True(office.GetApplyVsl(ownRefNo), office.errMsg);
			return office;
		}

		private static void Decide(ProcessVsl office, string status)
		{
			// SaveVessel takes the application by ref, so it goes through a local; A approves and
			// R rejects.
			ApplyVessel app = office.appVsl;
			app.appHeader.approve_status = status;
			Assert.True(office.SaveVessel(false, ref app), office.errMsg);
		}

		private static ApplyVessel Typed(string name, string vslId)
		{
			// Marked as a NEW that is already approved, for an agent sender, with a refNo derived
			// from the name.
			ApplyVessel app = new ApplyVessel();
			app.appHeader.apply_status = "N";
			app.appHeader.approve_status = "A";
			app.senderInfo.fromID = "AGENT01";
			app.authInfo.refNo = "VR2-" + name;
			app.vslInfo.vslName = name;
			app.vslInfo.vslID = vslId;
			return app;
		}

		/// <summary>
		/// A copy of a data file with the vessel id, and optionally the vessel name, APPLY and refNo
		/// (VR2002 unless given), replaced.
		/// </summary>
		private static string Doc(Config cfg, string file, string vslId, string name = null, string apply = null, string refNo = "VR2002")
		{
			// Gateway.Doc takes pairs of old and new text; e.g. Doc(cfg, file, "", "OCEAN RUBY",
			// null, "VR2004") empties {VSL_ID}, turns VR2001 into VR2004 and OCEAN STAR into OCEAN
			// RUBY, and keeps APPLY as CHANGE.
			return Gateway.Doc(cfg, file, "{VSL_ID}", vslId, "VR2001", refNo, "OCEAN STAR", name ?? "OCEAN STAR", "<APPLY>CHANGE</APPLY>", "<APPLY>" + (apply ?? "CHANGE") + "</APPLY>");
		}
	}
}
