/*
 * Runs each port service booking type end to end against the test databases. A ship call is stored
 * and approved first. A booking file is then dropped into the inbox and received, and the office
 * decision is made by loading the stored application, setting approve_status and saving it. The
 * test then checks master, stevedore or marine rows, outbox replies, the code checks and the data
 * comparers. Receive runs one gateway pass and asserts a fresh ACK, so every booking is stored
 * before Decide or a Process class loads it by its own reference number. Each test gets its own
 * folders and a new ship call number.
 */
using System;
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
	/// Port service bookings (berth, pilot, gang, water, food, machinery): each names a ship call
	/// stored and approved through the ship-call job first.
	/// </summary>
	[Collection("db")]
	public class BookingTests
	{
		/// <summary>
		/// Handle to the gateway database, used for most row checks; stevedore, marine and
		/// reference rows are read through the other PortSqlMethod handles.
		/// </summary>
		private static readonly SqlBaseLib gw = PortSqlMethod.sqlEGateway;

		[Fact]
		public void BerthBookingApprovedSetsTheShipCallsBerth()
		{
			Config cfg = Gateway.Folders();
			string scn = ShipCall(cfg);

			// The NEW booking is approved first, so the CHANGE below has an approved booking with
			// the same refNo to act on.
			string own = Receive(cfg, "APPLY_BERTH.xml", scn, "BB" + scn);
			Assert.True(Decide("BB", own, "A"));
			// B03 is the berth the data file carries, which the approval copies into the ship call
			// row.
			Assert.Equal("B03", Db.Scalar(gw, "Select berth_no from master_scn where scn_no='" + scn + "'"));
			// The CHANGE reuses refNo "BB" + scn and swaps B03 for B08; the pairs are applied
			// after the SCN and REFNO substitution.
			string own2 = Receive(cfg, "APPLY_BERTH.xml", scn, "BB" + scn, "NEW", "CHANGE", "B03", "B08");
			// The decision is made inline rather than through Decide so that p and its appBB stay
			// available for the comparers and Delete below.
			ProcessBB p = new ProcessBB();
			Assert.True(p.GetApplyBB(own2), p.errMsg);
			p.appBB.appHeader.approve_status = "A";
			Assert.True(p.SaveBB(false, ref p.appBB), p.errMsg);
			Assert.Equal("B08", Db.Scalar(gw, "Select berth_no from master_scn where scn_no='" + scn + "'"));
			Gateway.Pass(cfg);
			// One reply per approved decision (NEW and CHANGE); reply names are the doc code
			// followed by the refNo, here "BB" + "BB" + scn.
			Assert.Equal(2, Directory.GetFiles(cfg.outbox, "BBBB" + scn + "*.xml").Length);

			DataTable dtNew = Db.NewCodes(), dtTrader = Db.TraderCodes();
			bool show = true;
			// The code check adds unknown codes to dtNew and dtTrader and sets show; the first
			// trader row it reports must be of type SA Code.
			Assert.True(new CompareBBIC(ref p.appBB, ref dtNew, ref dtTrader).Start(ref show));
			Assert.True(show);
			Assert.Equal("SA Code", dtTrader.Rows[0]["type"]);
			CompareBerth cmp = new CompareBerth(ref p.appBB);
			Assert.True(cmp.Start(), cmp.ErrMsg);
			// The comparer's DataSet names its table after the first booking's own_refNo, and that
			// table must hold at least one row for the B03 to B08 change.
			Assert.NotEmpty(cmp.ds.Tables[own].Rows);
			// Only the CHANGE application is deleted; its book_berth row must be gone afterwards.
			Assert.True(p.Delete(own2), p.errMsg);
			Assert.Null(Db.Scalar(gw, "Select own_refNo from book_berth where own_refNo='" + own2 + "'"));
		}

		[Fact]
		public void PilotBookingApprovedReachesMasterAndMarine()
		{
			Config cfg = Gateway.Folders();
			string scn = ShipCall(cfg);

			// The marine tables are keyed by internal_scn rather than by the public scn number, so
			// it is looked up once here.
			string intScn = Db.Scalar(gw, "Select internal_scn from master_scn where scn_no='" + scn + "'");
			string own = Receive(cfg, "APPLY_PILOT.xml", scn, "BP" + scn);
			Assert.True(Decide("BP", own, "A"));
			// A second approved CHANGE rewrites the remark from "inbound" to "inbound, 1 tug",
			// which must reach the marine pilot schedule.
			Assert.True(Decide("BP", Receive(cfg, "APPLY_PILOT.xml", scn, "BP" + scn, "NEW", "CHANGE", "inbound", "inbound, 1 tug"), "A"));
			Assert.Equal("inbound, 1 tug", Db.Scalar(PortSqlMethod.sqlMarine, "Select Description from pilotschedule where scn='" + intScn + "' and pilotcode='??'"));
			// A third version changes the remark again and moves the time from 06:00 to 07:30; the
			// pilotbookIn checked below proves the new time reached shipbook.
			string own2 = Receive(cfg, "APPLY_PILOT.xml", scn, "BP" + scn, "NEW", "CHANGE", "inbound", "inbound, 2 tugs", "06:00", "07:30");
			ProcessBP p = new ProcessBP();
			Assert.True(p.GetApplyBP(own2), p.errMsg);
			p.appBP.appHeader.approve_status = "A";
			Assert.True(p.SaveBP(false, ref p.appBP), p.errMsg);
			Assert.Equal("IN", Db.Scalar(gw, "Select movement_type from master_book_pilotage where scn='" + scn + "'"));
			// Ordered by starttime descending, so if the schedule holds several rows the latest
			// one is read.
			Assert.Equal("inbound, 2 tugs", Db.Scalar(PortSqlMethod.sqlMarine, "Select Description from pilotschedule where scn='" + intScn + "' and pilotcode='??' order by starttime desc"));
			// Shipbook holds exactly one row for the internal scn after three approved versions.
			Assert.Equal("1", Db.Scalar(PortSqlMethod.sqlMarine, "Select count(*) from shipbook where scn='" + intScn + "'"));
			Assert.Equal(new DateTime(2026, 12, 20, 7, 30, 0), DateTime.Parse(Db.Scalar(PortSqlMethod.sqlMarine, "Select pilotbookIn from shipbook where scn='" + intScn + "'")));
			Gateway.Pass(cfg);
			// Three replies: the NEW and both CHANGE decisions were approved.
			Assert.Equal(3, Directory.GetFiles(cfg.outbox, "BPBP" + scn + "*.xml").Length);

			DataTable dtNew = Db.NewCodes(), dtTrader = Db.TraderCodes();
			bool show = true;
			Assert.True(new CompareBPIC(ref p.appBP, ref dtNew, ref dtTrader).Start(ref show));
			Assert.True(show);
			Assert.Equal("SA Code", dtTrader.Rows[0]["type"]);
			ComparePilot cmp = new ComparePilot(ref p.appBP);
			Assert.True(cmp.Start(), cmp.ErrMsg);
			Assert.NotEmpty(cmp.ds.Tables[own].Rows);
			Assert.True(p.Delete(own2), p.errMsg);
			Assert.Null(Db.Scalar(gw, "Select own_refNo from book_pilotage where own_refNo='" + own2 + "'"));
			// a further pilot time keeps its own remark in the row the insert reads back
			DataSet marine = new DataSet();
			// 21 Dec differs from the stored 20 Dec time, so this is a further pilot time rather
			// than the one already in the schedule.
			p.appBP.sRequiredOn = "21/Dec/2026 06:00:00";
			p.appBP.sRemark = "inbound, 3 tugs";
			// The DataSet passed by ref receives a pilotschedule table whose first row is checked
			// next.
			Assert.True(new MarineSqlMethod().UpdateToMarine_pilotschedule(ref p.appBP, ref marine));
			Assert.Equal("inbound, 3 tugs", marine.Tables["pilotschedule"].Rows[0]["Description"]);
		}

		[Fact]
		public void GangBookingApprovedReachesStevedore()
		{
			Config cfg = Gateway.Folders();
			string scn = ShipCall(cfg);
			// Gang rows live in the stevedore database under internal_scn.
			string intScn = Db.Scalar(gw, "Select internal_scn from master_scn where scn_no='" + scn + "'");

			string own = Receive(cfg, "APPLY_GANG.xml", scn, "BG" + scn);
			Assert.True(Decide("BG", own, "A"));
			// Matching on the opening tag limits the swap to the gang count, so other 2s in the
			// file stay as they are.
			string own2 = Receive(cfg, "APPLY_GANG.xml", scn, "BG" + scn, "NEW", "CHANGE", "<NO_OF_GANG>2", "<NO_OF_GANG>3");
			ProcessBG p = new ProcessBG();
			Assert.True(p.GetApplyBG(own2), p.errMsg);
			p.appBG.appHeader.approve_status = "A";
			Assert.True(p.SaveBG(false, ref p.appBG), p.errMsg);
			Assert.Equal("3", Db.Scalar(PortSqlMethod.sqlStv, "Select no_of_gang from Book_gang_itm where internal_scn='" + intScn + "'"));
			// The stevedore booking number begins with STV, today's date as ddMMyyyy and a hyphen.
			Assert.StartsWith("STV" + DateTime.Now.ToString("ddMMyyyy") + "-", Db.Scalar(PortSqlMethod.sqlStv, "Select book_No from book_gang_hdr where internal_scn='" + intScn + "'"));
			// The flag starts true, so the assert below proves CheckIsDone cleared it for a new,
			// unfinished header.
			bool done = true;
			Assert.True(p.CheckIsDone(intScn, ref done), p.errMsg);
			Assert.False(done);
			Gateway.Pass(cfg);
			Assert.Equal(2, Directory.GetFiles(cfg.outbox, "BGBG" + scn + "*.xml").Length);

			// ST01 is registered as a stevedore and Y as a tally clerk, so the gang code check
			// reports only the SA code, as Assert.Single proves.
			Assert.True(PortSqlMethod.sqlRefTable.ExecuteNonQuery("insert into REF_TRADER_PROFILE (company_code, trader_code, stevedore) values ('KP', 'ST01', 1)"));
			Assert.True(PortSqlMethod.sqlRefTable.ExecuteNonQuery("insert into REF_TRADER_PROFILE (company_code, trader_code, tally_clerk) values ('KP', 'Y', 1)"));
			DataTable dtNew = Db.NewCodes(), dtTrader = Db.TraderCodes();
			bool show = true;
			Assert.True(new CompareBGIC(ref p.appBG, ref dtNew, ref dtTrader).Start(ref show));
			Assert.True(show);
			Assert.Equal("SA Code", Assert.Single(dtTrader.Select())["type"]);
			ComparGang cmp = new ComparGang(ref p.appBG);
			Assert.True(cmp.Start(), cmp.ErrMsg);
			Assert.NotEmpty(cmp.ds.Tables[own].Rows);
			Assert.True(p.Delete(own2), p.errMsg);
			Assert.Null(Db.Scalar(gw, "Select own_refNo from book_gang_hdr where own_refNo='" + own2 + "'"));
		}

		[Fact]
		public void WaterBookingApprovedReachesMaster()
		{
			Config cfg = Gateway.Folders();
			string scn = ShipCall(cfg);

			string own = Receive(cfg, "APPLY_WATER.xml", scn, "BW" + scn);
			Assert.True(Decide("BW", own, "A"));
			// The CHANGE raises the water quantity from 50 to 60, read back as request_amt.
			string own2 = Receive(cfg, "APPLY_WATER.xml", scn, "BW" + scn, "NEW", "CHANGE", "<QTY>50", "<QTY>60");
			ProcessBW p = new ProcessBW();
			Assert.True(p.GetApplyBW(own2), p.errMsg);
			p.appBW.appHeader.approve_status = "A";
			Assert.True(p.SaveBW(false, ref p.appBW), p.errMsg);
			Assert.Equal("60", Db.Scalar(gw, "Select request_amt from master_book_water_itm where scn='" + scn + "'"));
			Gateway.Pass(cfg);
			Assert.Equal(2, Directory.GetFiles(cfg.outbox, "BWBW" + scn + "*.xml").Length);

			DataTable dtNew = Db.NewCodes(), dtTrader = Db.TraderCodes();
			bool show = true;
			Assert.True(new CompareBWIC(ref p.appBW, ref dtNew, ref dtTrader).Start(ref show));
			Assert.True(show);
			Assert.Equal("SA Code", dtTrader.Rows[0]["type"]);
			CompareWater cmp = new CompareWater(ref p.appBW);
			Assert.True(cmp.Start(), cmp.ErrMsg);
			Assert.NotEmpty(cmp.ds.Tables[own].Rows);
			Assert.True(p.Delete(own2), p.errMsg);
			Assert.Null(Db.Scalar(gw, "Select own_refNo from book_water_hdr where own_refNo='" + own2 + "'"));
		}

		[Fact]
		public void FoodBookingApprovedReachesMaster()
		{
			Config cfg = Gateway.Folders();
			string scn = ShipCall(cfg);

			string own = Receive(cfg, "APPLY_FOOD.xml", scn, "BF" + scn);
			Assert.True(Decide("BF", own, "A"));
			// The CHANGE raises the food quantity from 20 to 30.
			string own2 = Receive(cfg, "APPLY_FOOD.xml", scn, "BF" + scn, "NEW", "CHANGE", "<QTY>20", "<QTY>30");
			ProcessBF p = new ProcessBF();
			Assert.True(p.GetApplyBF(own2), p.errMsg);
			p.appBF.appHeader.approve_status = "A";
			Assert.True(p.SaveBF(false, ref p.appBF), p.errMsg);
			Assert.Equal("30", Db.Scalar(gw, "Select request_amt from master_book_food_itm where scn='" + scn + "'"));
			Gateway.Pass(cfg);
			Assert.Equal(2, Directory.GetFiles(cfg.outbox, "BFBF" + scn + "*.xml").Length);
			// The first food reply must carry a REQUIRED_ON element.
			Assert.Contains("<REQUIRED_ON>", File.ReadAllText(Directory.GetFiles(cfg.outbox, "BFBF" + scn + "*.xml")[0]));

			DataTable dtNew = Db.NewCodes(), dtTrader = Db.TraderCodes();
			bool show = true;
			Assert.True(new CompareBFIC(ref p.appBF, ref dtNew, ref dtTrader).Start(ref show));
			Assert.True(show);
			Assert.Equal("SA Code", dtTrader.Rows[0]["type"]);
			CompareFood cmp = new CompareFood(ref p.appBF);
			Assert.True(cmp.Start(), cmp.ErrMsg);
			Assert.NotEmpty(cmp.ds.Tables[own].Rows);
			Assert.True(p.Delete(own2), p.errMsg);
			Assert.Null(Db.Scalar(gw, "Select own_refNo from book_food_hdr where own_refNo='" + own2 + "'"));
		}

		[Fact]
		public void MachineryBookingApprovedReachesMaster()
		{
			Config cfg = Gateway.Folders();
			string scn = ShipCall(cfg);

			string own = Receive(cfg, "APPLY_MACHINERY.xml", scn, "BM" + scn);
			Assert.True(Decide("BM", own, "A"));
			// The CHANGE only swaps the remark text from forklift to reach stacker.
			string own2 = Receive(cfg, "APPLY_MACHINERY.xml", scn, "BM" + scn, "NEW", "CHANGE", "forklift", "reach stacker");
			ProcessBM p = new ProcessBM();
			Assert.True(p.GetApplyBM(own2), p.errMsg);
			p.appBM.appHeader.approve_status = "A";
			Assert.True(p.SaveBM(false, ref p.appBM), p.errMsg);
			Assert.Equal("reach stacker", Db.Scalar(gw, "Select remark from master_book_machine_itm where scn='" + scn + "'"));
			// The item with required_no 2 keeps location W3 from the data file through the change.
			Assert.Equal("W3", Db.Scalar(gw, "Select location from master_book_machine_itm where scn='" + scn + "' and required_no = 2"));
			Gateway.Pass(cfg);
			Assert.Equal(2, Directory.GetFiles(cfg.outbox, "BMBM" + scn + "*.xml").Length);

			DataTable dtNew = Db.NewCodes(), dtTrader = Db.TraderCodes();
			bool show = true;
			Assert.True(new CompareBMIC(ref p.appBM, ref dtNew, ref dtTrader).Start(ref show));
			Assert.True(show);
			Assert.Equal("SA Code", dtTrader.Rows[0]["type"]);
			CompareMachine cmp = new CompareMachine(ref p.appBM);
			Assert.True(cmp.Start(), cmp.ErrMsg);
			Assert.NotEmpty(cmp.ds.Tables[own].Rows);
			Assert.True(p.Delete(own2), p.errMsg);
			Assert.Null(Db.Scalar(gw, "Select own_refNo from book_machine_hdr where own_refNo='" + own2 + "'"));
		}

		[Fact]
		public void ApprovedCancelsTakeBackWhatTheBookingsSet()
		{
			Config cfg = Gateway.Folders();
			string scn = ShipCall(cfg);
			string intScn = Db.Scalar(gw, "Select internal_scn from master_scn where scn_no='" + scn + "'");
			// Each row holds the doc type, its data file and a query that finds a row only while
			// the approved booking's effect exists; for berth, the ship call row stays, so only a
			// set berth_no counts.
			string[][] types = {
				new[] { "BB", "APPLY_BERTH.xml", "Select berth_no from master_scn where berth_no <> '' and scn_no='" + scn + "'" },
				new[] { "BP", "APPLY_PILOT.xml", "Select refNo from master_book_pilotage where scn='" + scn + "'" },
				new[] { "BG", "APPLY_GANG.xml", "Select book_No from Book_gang_itm where internal_scn='" + intScn + "'" },
				new[] { "BW", "APPLY_WATER.xml", "Select refNo from master_book_water_itm where scn='" + scn + "'" },
				new[] { "BF", "APPLY_FOOD.xml", "Select refNo from master_book_food_itm where scn='" + scn + "'" },
				new[] { "BM", "APPLY_MACHINERY.xml", "Select refNo from master_book_machine_itm where scn='" + scn + "'" } };

			foreach (string[] t in types)
			{
				// The refNo is type + "X" + scn, and the CANCEL reuses it so that it matches the
				// approved NEW.
				Assert.True(Decide(t[0], Receive(cfg, t[1], scn, t[0] + "X" + scn), "A"));
				// Gang rows are checked in the stevedore database; every other type is checked in
				// the gateway database.
				Assert.NotNull(Db.Scalar(t[0] == "BG" ? PortSqlMethod.sqlStv : gw, t[2]));
				Assert.True(Decide(t[0], Receive(cfg, t[1], scn, t[0] + "X" + scn, "NEW", "CANCEL"), "A"));
				// After the approved CANCEL the same query must find nothing.
				Assert.Null(Db.Scalar(t[0] == "BG" ? PortSqlMethod.sqlStv : gw, t[2]));
			}
		}

		[Fact]
		public void ChangeOrCancelOfABookingNeverSentEndsInInvalidWithAnErr()
		{
			Config cfg = Gateway.Folders();
			string[] files = { "APPLY_BERTH.xml", "APPLY_PILOT.xml", "APPLY_GANG.xml", "APPLY_WATER.xml", "APPLY_FOOD.xml", "APPLY_MACHINERY.xml" };
			string[] names = new string[files.Length];

			for (int i = 0; i < files.Length; i++)
				names[i] = Put(cfg, files[i], "<APPLY>NEW", i % 2 == 0 ? "<APPLY>CHANGE" : "<APPLY>CANCEL", "R0001<", "R0404<");
			// One pass handles all six files.
			Gateway.Pass(cfg);

			for (int i = 0; i < files.Length; i++)
			{
				Assert.True(File.Exists(Path.Combine(cfg.invalid, names[i])), names[i]);
				// A file moved to Invalid leaves no Incoming row.
				Assert.Null(Db.Scalar(gw, "Select own_refNo from Incoming where file_name='" + names[i] + "'"));
			}
			foreach (string doc in new[] { "BB", "BP", "BG", "BW", "BF", "BM" })
				Assert.Contains("is ignored", File.ReadAllText(Assert.Single(Directory.GetFiles(cfg.outbox, "ERR" + doc + doc + "R0404*.xml"))));
		}

		[Fact]
		public void TypedInBookingWithoutItsDocumentSettingIsNotSavedAndSaysWhy()
		{
			// Removing the BW document row leaves the typed-in save path (first argument true)
			// with no numbering setting.
			Assert.True(gw.ExecuteNonQuery("Delete from document where doc_id = 'BW'"), gw.GetErrorMsg);
			try
			{
				BookingWater bw = new BookingWater();
				ProcessBW p = new ProcessBW();
				Assert.False(p.SaveBW(true, ref bw));
				Assert.Contains("document setting", p.errMsg);
			}
			finally
			{
				// Restored in finally whether the asserts pass or not, because the document table
				// is shared by every test in the collection.
				gw.ExecuteNonQuery("Insert into document (doc_id, ref_prefix, ref_format) values ('BW', 'BW', 'yyMM0000')");
			}
		}

		[Fact]
		public void BerthNewIsRefusedForAUsedRefNoOrAShipCallThatHasArrived()
		{
			Config cfg = Gateway.Folders();
			string scn = ShipCall(cfg);
			// The first NEW stores refNo "BBU" + scn.
			Receive(cfg, "APPLY_BERTH.xml", scn, "BBU" + scn);

			// Put is used instead of Receive because this file must fail. Replacing "R0001<" gives
			// the same refNo BBU + scn, as the ERR file name below shows.
			string again = Put(cfg, "APPLY_BERTH.xml", "<SCN>B001", "<SCN>" + scn, "R0001<", "U" + scn + "<");
			ApplySCN arrival = new ApplySCN();
			arrival.scnInfo.scnNo = scn;
			// Storing an ata through UpdateMasterSCNArrival marks the ship call as arrived before
			// the next file is read.
			arrival.scnInfo.portOprtLst.Add(new PortOprtInfo { ata = DateTime.Now.ToString("dd/MMM/yyyy HH:mm:ss") });
			DataSet ds = new DataSet();
			eGWSqlMethod sql = new eGWSqlMethod();
			Assert.True(sql.UpdateMasterSCNArrival(ref arrival, ref ds), sql.errMsg);
			// A distinct refNo, BBA + scn, so this file can be refused only because of the
			// arrival.
			string arrived = Put(cfg, "APPLY_BERTH.xml", "<SCN>B001", "<SCN>" + scn, "R0001<", "A" + scn + "<");
			Gateway.Pass(cfg);

			Assert.True(File.Exists(Path.Combine(cfg.invalid, again)));
			// The message text is matched exactly as the gateway writes it.
			Assert.Contains("RefNo have been be Assign", File.ReadAllText(Assert.Single(Directory.GetFiles(cfg.outbox, "ERRBBBBU" + scn + "*.xml"))));
			Assert.True(File.Exists(Path.Combine(cfg.invalid, arrived)));
			Assert.Contains("ATA have been be Assign", File.ReadAllText(Assert.Single(Directory.GetFiles(cfg.outbox, "ERRBBBBA" + scn + "*.xml"))));
		}

		[Fact]
		public void GangBookingCannotChangeOnceTheStevedoreHasDoneTheJob()
		{
			Config cfg = Gateway.Folders();
			string scn = ShipCall(cfg);
			string intScn = Db.Scalar(gw, "Select internal_scn from master_scn where scn_no='" + scn + "'");
			string own = Receive(cfg, "APPLY_GANG.xml", scn, "BGD" + scn);
			Assert.True(Decide("BG", own, "A"));

			// Sets done on the stevedore header, so both CheckIsDone and the receive step see a
			// finished job.
			Assert.True(PortSqlMethod.sqlStv.ExecuteNonQuery("Update book_gang_hdr set done = 1 where internal_scn = '" + intScn + "'"));
			ProcessBG p = new ProcessBG();
			// The flag starts false, so the assert proves CheckIsDone set it.
			bool done = false;
			Assert.True(p.CheckIsDone(intScn, ref done), p.errMsg);
			Assert.True(done);
			// Pairs are applied in order: SCN, then refNo to BGD + scn, then NEW to CHANGE.
			string change = Put(cfg, "APPLY_GANG.xml", "<SCN>B001", "<SCN>" + scn, "R0001<", "D" + scn + "<", "<APPLY>NEW", "<APPLY>CHANGE");
			Gateway.Pass(cfg);

			Assert.True(File.Exists(Path.Combine(cfg.invalid, change)));
			Assert.Contains("The Job has done", File.ReadAllText(Assert.Single(Directory.GetFiles(cfg.outbox, "ERRBGBGD" + scn + "*.xml"))));
		}

		[Fact]
		public void RejectedBookingGetsItsStatusReplyAndNoMasterRow()
		{
			Config cfg = Gateway.Folders();
			string scn = ShipCall(cfg);
			string own = Receive(cfg, "APPLY_WATER.xml", scn, "BWR" + scn);

			// R rejects the booking; the Incoming row and the reply carry status R, but no master
			// water header is written.
			Assert.True(Decide("BW", own, "R"));
			Gateway.Pass(cfg);

			Assert.Equal("R", Db.Scalar(gw, "Select status from Incoming where own_refNo='" + own + "'"));
			Assert.Contains("<STATUS>R</STATUS>", File.ReadAllText(Assert.Single(Directory.GetFiles(cfg.outbox, "BWBWR" + scn + "*.xml"))));
			Assert.Null(Db.Scalar(gw, "Select refNo from master_book_water_hdr where scn='" + scn + "'"));
		}

		// ---- helpers ----

		/// <summary>
		/// The office's decision on a stored booking: load it, set approve_status, save it.
		/// </summary>
		private static bool Decide(string docType, string own, string status)
		{
			string err = "";
			bool ok = false;
			// An unknown doc type matches no case and leaves ok false, so the assert below fails
			// with an empty error.
			switch (docType)
			{
				// ok takes the load result and is then ANDed with the save, so a failed load skips
				// SaveBB; approve_status is still set on whatever appBB holds.
				case "BB": { ProcessBB p = new ProcessBB(); ok = p.GetApplyBB(own); p.appBB.appHeader.approve_status = status; ok = ok && p.SaveBB(false, ref p.appBB); err = p.errMsg; break; }
				case "BP": { ProcessBP p = new ProcessBP(); ok = p.GetApplyBP(own); p.appBP.appHeader.approve_status = status; ok = ok && p.SaveBP(false, ref p.appBP); err = p.errMsg; break; }
				case "BG": { ProcessBG p = new ProcessBG(); ok = p.GetApplyBG(own); p.appBG.appHeader.approve_status = status; ok = ok && p.SaveBG(false, ref p.appBG); err = p.errMsg; break; }
				case "BW": { ProcessBW p = new ProcessBW(); ok = p.GetApplyBW(own); p.appBW.appHeader.approve_status = status; ok = ok && p.SaveBW(false, ref p.appBW); err = p.errMsg; break; }
				case "BF": { ProcessBF p = new ProcessBF(); ok = p.GetApplyBF(own); p.appBF.appHeader.approve_status = status; ok = ok && p.SaveBF(false, ref p.appBF); err = p.errMsg; break; }
				case "BM": { ProcessBM p = new ProcessBM(); ok = p.GetApplyBM(own); p.appBM.appHeader.approve_status = status; ok = ok && p.SaveBM(false, ref p.appBM); err = p.errMsg; break; }
			}
			Assert.True(ok, docType + " " + own + ": " + err);
			return ok;
		}

		/// <summary>
		/// Stores a ship call the way the office does (APPLY_SCN received, numbered, approved) and
		/// returns its number.
		/// </summary>
		private static string ShipCall(Config cfg)
		{
			// The refNo is SR plus eight hex characters of a new GUID, so every ship call is
			// distinct; the returned number is the SCN assigned on approval.
			return Gateway.ShipCall(cfg, "SR" + Guid.NewGuid().ToString("N").Substring(0, 8)).appSCN.scnInfo.scnNo;
		}

		/// <summary>
		/// Copies a data file into the inbox with text replaced in pairs; returns its name.
		/// </summary>
		private static string Put(Config cfg, string data, params string[] replace)
		{
			// The name keeps the data file's base name plus eight GUID characters, for example
			// APPLY_BERTH_1a2b3c4d.xml, so copies of one data file never collide.
			string name = Path.GetFileNameWithoutExtension(data) + "_" + Guid.NewGuid().ToString("N").Substring(0, 8) + ".xml";
			// Gateway.Doc writes the replaced text beside the run's folders; moving it into the
			// inbox is what makes the next pass pick it up.
			File.Move(Gateway.Doc(cfg, data, replace), Path.Combine(cfg.inbox, name));
			return name;
		}

		/// <summary>
		/// Receives a booking for the given ship call and refNo (further text replaced in pairs),
		/// checks that it is stored and acknowledged, and returns its own reference number.
		/// </summary>
		private static string Receive(Config cfg, string data, string scn, string refNo, params string[] replace)
		{
			// The file is already in the inbox here and is rewritten in place before any pass
			// runs.
			string name = Put(cfg, data, "<SCN>B001</SCN>", "<SCN>" + scn + "</SCN>");
			string file = Path.Combine(cfg.inbox, name);
			// The whole REFNO element is replaced whatever the data file holds, and this happens
			// before the caller's pairs are applied.
			string text = System.Text.RegularExpressions.Regex.Replace(File.ReadAllText(file), "<REFNO>.*</REFNO>", "<REFNO>" + refNo + "</REFNO>");
			// Pairs are read as (old, new); an odd trailing entry is ignored.
			for (int i = 0; i + 1 < replace.Length; i += 2)
				text = text.Replace(replace[i], replace[i + 1]);
			File.WriteAllText(file, text);
			// ACKs are counted before the pass because earlier passes may already have
			// acknowledged this refNo (NEW before CHANGE); exactly one more must appear.
			int acks = Directory.GetFiles(cfg.outbox, "ACK*" + refNo + "*.xml").Length;
			Gateway.Pass(cfg);
			// A file moved to Read was accepted and stored.
			Assert.True(File.Exists(Path.Combine(cfg.read, name)), name + " not in Read");
			Assert.Equal(acks + 1, Directory.GetFiles(cfg.outbox, "ACK*" + refNo + "*.xml").Length);
			return Db.OwnRefNo(name);
		}

	}
}
