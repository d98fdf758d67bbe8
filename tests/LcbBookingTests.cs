/*
 * Runs the three LCB booking kinds end to end against the shared database collection. Most tests
 * drop a tailored XML file into the gateway inbox through Receive, load the stored booking, set
 * approve_status and save it. They then check the eGateway and LCB tables and the files left in
 * the outbox or invalid folder. Scn gives each booking its own ship call number, so checks on LCB
 * rows by SCN_No see only that test's rows. Its static counter is shared by every test in the
 * class.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using ra.port.eGatewayLib;
using ra.port.eGatewayLib.CompareCode;
using ra.port.eGatewayLib.CompareData;
using Xunit;

namespace eGatewayLib.Tests
{
	/// <summary>
	/// The LCB bookings: simultaneous operation (BS), open-top loading (BO) and other services (OS).
	/// Each new booking takes a daily LCB number while it is read; an approved one reaches the LCB
	/// database's schedule table.
	/// </summary>
	[Collection("db")]
	public class LcbBookingTests
	{
		[Fact]
		public void SimultaneousBookingsTakeFollowingSdlNumbersAndTheApprovedOneReachesLcbSdl()
		{
			Config cfg = Gateway.Folders();
			string scn1 = Scn(), scn2 = Scn();
			// Two new simultaneous bookings are received one after the other, so the second must
			// get the SDL number right after the first. AssertFollows checks that both carry
			// today's date and that their last four digits differ by one.
			string own1 = Receive(cfg, "APPLY_SIMULTANEOUS.xml", scn1);
			string own2 = Receive(cfg, "APPLY_SIMULTANEOUS_2.xml", scn2);
			// Each received booking leaves one ACKBS acknowledgement in the outbox.
			Assert.Equal(2, Directory.GetFiles(cfg.outbox, "ACKBS*.xml").Length);
			string sdl1 = Db.Scalar(PortSqlMethod.sqlEGateway, "Select sdl_no from book_simultaneous_itm where own_refNo='" + own1 + "'");
			AssertFollows(sdl1, Db.Scalar(PortSqlMethod.sqlEGateway, "Select sdl_no from book_simultaneous_itm where own_refNo='" + own2 + "'"));

			ProcessBS p = new ProcessBS();
			// GetApplyBS loads the stored booking into p.appBS. Setting approve_status "A" and
			// then calling SaveBS is what writes the LCB_SDL row, which is checked here by its
			// operation type.
			Assert.True(p.GetApplyBS(own1), p.errMsg);
			p.appBS.appHeader.approve_status = "A";
			Assert.True(p.SaveBS(false, ref p.appBS), p.errMsg);
			Assert.Equal("LOAD", Db.Scalar(PortSqlMethod.sqlLCB, "Select OprType from LCB_SDL where SDL_No='" + sdl1 + "' and SCN_No='" + scn1 + "'"));
			ProcessBS p2 = new ProcessBS();
			Assert.True(p2.GetApplyBS(own2), p2.errMsg);
			// A refusal with "R" is saved too, but it must leave no LCB_SDL row for its ship call.
			p2.appBS.appHeader.approve_status = "R";
			Assert.True(p2.SaveBS(false, ref p2.appBS), p2.errMsg);
			Assert.Null(Db.Scalar(PortSqlMethod.sqlLCB, "Select SDL_No from LCB_SDL where SCN_No='" + scn2 + "'"));
			// After both decisions, a pass with no new file must leave two files whose names begin
			// with BS. The ACKBS files are not counted, because the pattern matches from the start
			// of the name.
			Gateway.Pass(cfg);
			Assert.Equal(2, Directory.GetFiles(cfg.outbox, "BS*.xml").Length);

			DataTable dtNew = Db.NewCodes(), dtTrader = new DataTable();
			bool show = false;
			// The code check of the approved booking collects codes not yet known into dtNew and
			// sets show; PALM must be the first of them.
			CompareBSIC ic = new CompareBSIC(ref p.appBS, ref dtNew, ref dtTrader);
			Assert.True(ic.Start(ref show), ic.ErrMsg);
			Assert.True(show);
			Assert.Equal("PALM", dtNew.Rows[0]["Code"]);

			// A scheduled booking counts as done and stays; the refused one can be removed.
			Assert.False(p.Delete(own1));
			Assert.True(p2.Delete(own2), p2.errMsg);
			Assert.Null(Db.Scalar(PortSqlMethod.sqlEGateway, "Select own_refNo from book_simultaneous_itm where own_refNo='" + own2 + "'"));
		}

		[Fact]
		public void SimultaneousChangeIsComparedWithTheBookingItChangesAndApprovedChangeAndCancelRewriteLcbSdl()
		{
			Config cfg = Gateway.Folders();
			string scn = Scn();
			// Swapping BS0001 for a value built from the ship call gives this booking a reference
			// of its own, and the later CHANGE and CANCEL files carry the same value.
			string own1 = Receive(cfg, "APPLY_SIMULTANEOUS.xml", scn, "BS0001", "BS1" + scn);
			Approve(own1);
			string sdl = Db.Scalar(PortSqlMethod.sqlEGateway, "Select sdl_no from book_simultaneous_itm where own_refNo='" + own1 + "'");
			// The change is the same file turned from NEW into CHANGE, given the approved
			// booking's SDL number, and with a volume of 900 in place of 1200.5.
			string own2 = Receive(cfg, "APPLY_SIMULTANEOUS.xml", scn, "BS0001", "BS1" + scn, "<APPLY>NEW", "<APPLY>CHANGE",
				"<SDL_NO></SDL_NO>", "<SDL_NO>" + sdl + "</SDL_NO>", "1200.5", "900");

			ProcessBS p = new ProcessBS();
			Assert.True(p.GetApplyBS(own2), p.errMsg);
			CompareBS cmp = new CompareBS(ref p.appBS);
			// CompareBS finds the booking being changed and puts the differences in a table named
			// after that booking's own reference number.
			Assert.True(cmp.Start(), cmp.ErrMsg);
			Assert.True(cmp.ds.Tables.Contains(own1));
			Assert.NotEqual(0, cmp.ds.Tables[own1].Rows.Count);

			p.appBS.appHeader.approve_status = "A";
			Assert.True(p.SaveBS(false, ref p.appBS), p.errMsg);
			// Approving the change rewrites the existing LCB_SDL row, found by ship call and SDL
			// number, so its Volume becomes 900.
			Assert.Equal("900", Db.Scalar(PortSqlMethod.sqlLCB, "Select Volume from LCB_SDL where SCN_No='" + scn + "' and SDL_No='" + sdl + "'"));

			// An approved CANCEL naming the same SDL number must remove the ship call's LCB_SDL
			// row.
			Approve(Receive(cfg, "APPLY_SIMULTANEOUS.xml", scn, "BS0001", "BS1" + scn, "<APPLY>NEW", "<APPLY>CANCEL", "<SDL_NO></SDL_NO>", "<SDL_NO>" + sdl + "</SDL_NO>"));
			Assert.Null(Db.Scalar(PortSqlMethod.sqlLCB, "Select SDL_No from LCB_SDL where SCN_No='" + scn + "'"));
		}

		[Fact]
		public void ChangeOfAScheduledBookingWhoseDayHasComeIsRefusedWithAnErr()
		{
			Config cfg = Gateway.Folders();
			string scn = Scn();
			string own = Receive(cfg, "APPLY_OTL.xml", scn, "BO0001", "BO1" + scn);
			ProcessOTL p = new ProcessOTL();
			Assert.True(p.GetApplyOTL(own), p.errMsg);
			p.appOTL.appHeader.approve_status = "A";
			Assert.True(p.SaveOTL(false, ref p.appOTL), p.errMsg);
			// Setting RequestedDate to today directly in the LCB database makes the scheduled
			// booking's day arrive without waiting.
			Assert.True(PortSqlMethod.sqlLCB.ExecuteNonQuery("Update LCB_OTL set RequestedDate = '" + DateTime.Today.ToString("yyyy-MM-dd") + "' where SCN_No='" + scn + "'"));
			// The OTL number given while reading is taken from the loaded booking, so that the
			// change file can name it.
			string otl = p.appOTL.OTlList[0].OTL;

			Receive(cfg, "APPLY_OTL.xml", scn, "BO0001", "BO1" + scn, "<APPLY>NEW", "<APPLY>CHANGE", "<OTL_NO></OTL_NO>", "<OTL_NO>" + otl + "</OTL_NO>");

			// The refused change goes to the invalid folder and is answered with a file named ERR,
			// then the booking kind BO, then the booking reference.
			Assert.Single(Directory.GetFiles(cfg.invalid));
			Assert.Single(Directory.GetFiles(cfg.outbox, "ERRBOBO1" + scn + "*.xml"));
		}

		[Fact]
		public void OpenTopLoadingBookingsTakeFollowingOtlNumbersAndTheApprovedOneReachesLcbOtl()
		{
			Config cfg = Gateway.Folders();
			string scn1 = Scn(), scn2 = Scn();
			string own1 = Receive(cfg, "APPLY_OTL.xml", scn1);
			string own2 = Receive(cfg, "APPLY_OTL_2.xml", scn2);
			Assert.Equal(2, Directory.GetFiles(cfg.outbox, "ACKBO*.xml").Length);
			string otl1 = Db.Scalar(PortSqlMethod.sqlEGateway, "Select OTL_No from book_OTL_itm where own_refNo='" + own1 + "'");
			AssertFollows(otl1, Db.Scalar(PortSqlMethod.sqlEGateway, "Select OTL_No from book_OTL_itm where own_refNo='" + own2 + "'"));

			ProcessOTL p = new ProcessOTL();
			Assert.True(p.GetApplyOTL(own1), p.errMsg);
			p.appOTL.appHeader.approve_status = "A";
			Assert.True(p.SaveOTL(false, ref p.appOTL), p.errMsg);
			Assert.Equal("SULF", Db.Scalar(PortSqlMethod.sqlLCB, "Select CargoType from LCB_OTL where OTL_No='" + otl1 + "' and SCN_No='" + scn1 + "'"));
			// CheckIsDone with "N" must return true for the ship call once its booking is
			// approved.
			Assert.True(p.CheckIsDone(scn1, p.appOTL.OTlList, "N"));
			Gateway.Pass(cfg);
			// Only the first booking has been decided, so the pass leaves a single outgoing BO
			// file.
			Assert.Single(Directory.GetFiles(cfg.outbox, "BO*.xml"));

			ProcessOTL p2 = new ProcessOTL();
			Assert.True(p2.GetApplyOTL(own2), p2.errMsg);
			// The undecided second booking can be deleted, and its header row goes with it.
			Assert.True(p2.Delete(own2), p2.errMsg);
			Assert.Null(Db.Scalar(PortSqlMethod.sqlEGateway, "Select own_refNo from book_otl_hdr where own_refNo='" + own2 + "'"));
		}

		[Fact]
		public void OtherServiceBookingsTakeFollowingPpsNumbersAndTheApprovedOneReachesLcbPps()
		{
			Config cfg = Gateway.Folders();
			string scn1 = Scn(), scn2 = Scn();
			string own1 = Receive(cfg, "BOOK_OTHERSER.xml", scn1);
			string own2 = Receive(cfg, "BOOK_OTHERSER_2.xml", scn2);
			Assert.Equal(2, Directory.GetFiles(cfg.outbox, "ACKOS*.xml").Length);
			string pps1 = Db.Scalar(PortSqlMethod.sqlEGateway, "Select PPS from book_otherSer_itm where own_refNo='" + own1 + "'");
			AssertFollows(pps1, Db.Scalar(PortSqlMethod.sqlEGateway, "Select PPS from book_otherSer_itm where own_refNo='" + own2 + "'"));

			ProcessOSer p = new ProcessOSer();
			Assert.True(p.GetApplyOSer(own1), p.errMsg);
			p.appOSer.appHeader.approve_status = "A";
			Assert.True(p.SaveOSer(false, ref p.appOSer), p.errMsg);
			// The approved other-service row is found by PPS number, ship call and berth B01, and
			// carries operation type FW.
			Assert.Equal("FW", Db.Scalar(PortSqlMethod.sqlLCB, "Select OprType from LCB_PPS where PPS_No='" + pps1 + "' and SCN_No='" + scn1 + "' and Berth='B01'"));
			Gateway.Pass(cfg);
			Assert.Single(Directory.GetFiles(cfg.outbox, "OS*.xml"));

			ProcessOSer p2 = new ProcessOSer();
			// Delete is called on a fresh ProcessOSer without loading the booking first, and it
			// still removes the item row.
			Assert.True(p2.Delete(own2), p2.errMsg);
			Assert.Null(Db.Scalar(PortSqlMethod.sqlEGateway, "Select own_refNo from book_otherSer_itm where own_refNo='" + own2 + "'"));
		}

		[Fact]
		public void ChangeOrCancelOfABookingNeverSentEndsInvalidWithAnErr()
		{
			Config cfg = Gateway.Folders();
			// The three files are copied as they are, not through Receive, so they keep reference
			// 0099, which no earlier booking holds.
			foreach (string data in new[] { "APPLY_SIMULTANEOUS_CANCEL.xml", "APPLY_OTL_CHANGE.xml", "BOOK_OTHERSER_CANCEL.xml" })
				File.Copy(ReaderTests.Data(data), Path.Combine(cfg.inbox, data));
			// One pass reads all three files. Each must end in the invalid folder with an error
			// file named ERR, then its booking kind, then its reference.
			Gateway.Pass(cfg);

			Assert.Equal(3, Directory.GetFiles(cfg.invalid).Length);
			Assert.Single(Directory.GetFiles(cfg.outbox, "ERRBSBS0099*.xml"));
			Assert.Single(Directory.GetFiles(cfg.outbox, "ERRBOBO0099*.xml"));
			Assert.Single(Directory.GetFiles(cfg.outbox, "ERROSOS0099*.xml"));
		}

		[Fact]
		public void NewBookingForAPastDayIsRefusedAndStoresNothing()
		{
			Config cfg = Gateway.Folders();
			// Yesterday at 08:00 replaces the far-future date in each file, so every new booking
			// asks for a day already past.
			string yesterday = DateTime.Today.AddDays(-1).ToString("yyyy-MM-dd") + " 08:00:00";
			string scn = Scn();
			Receive(cfg, "APPLY_SIMULTANEOUS.xml", scn, "2099-01-15 08:00:00", yesterday);
			Receive(cfg, "APPLY_OTL.xml", scn, "2099-01-15 08:00:00", yesterday);
			Receive(cfg, "BOOK_OTHERSER.xml", scn, "2099-01-15 08:00:00", yesterday);

			Assert.Equal(3, Directory.GetFiles(cfg.invalid).Length);
			// No acknowledgement of any kind may be sent, and the BS and OS refusals must carry
			// these messages. The BO refusal is checked only through the count of invalid files.
			Assert.Empty(Directory.GetFiles(cfg.outbox, "ACK*.xml"));
			Assert.Contains("Book simultaneous process already done. Request for New is ignored.", File.ReadAllText(Assert.Single(Directory.GetFiles(cfg.outbox, "ERRBS*.xml"))));
			Assert.Contains("Service request date can not less than and equal to today!", File.ReadAllText(Assert.Single(Directory.GetFiles(cfg.outbox, "ERROS*.xml"))));
		}

		// ---- helpers ----

		private static int scns;

		/// <summary>A ship call number of its own for each booking, so their schedules don't meet.</summary>
		private static string Scn()
		{
			// Pre-increment makes the first call return L001. The counter is static, so numbers
			// keep rising across tests in one run, and from the thousandth call the number has
			// four digits, as in L1000.
			return "L" + (++scns).ToString("000");
		}

		/// <summary>Receives the data file for the given ship call and returns its own reference number.</summary>
		private static string Receive(Config cfg, string data, string scn, params string[] replace)
		{
			// Six hex digits of a new GUID are added to the name, so receiving the same data file
			// twice stores two Incoming rows that file_name can tell apart.
			string name = Path.GetFileNameWithoutExtension(data) + "_" + Guid.NewGuid().ToString("N").Substring(0, 6) + ".xml";
			// The first pair swaps A001 in the file for the ship call number. The caller's strings
			// follow it and are used the same way, as pairs of old text and new text.
			Gateway.Pass(cfg, Gateway.Doc(cfg, data, new[] { ">A001<", ">" + scn + "<" }.Concat(replace).ToArray()), name);
			// The own reference number is read back from this file's Incoming row; callers that
			// expect a refusal ignore it.
			return Db.Scalar(PortSqlMethod.sqlEGateway, "Select own_refNo from Incoming where file_name='" + name + "'");
		}

		/// <summary>
		/// Approves a simultaneous booking only: it loads the booking, sets status A and saves it,
		/// failing the test with errMsg if either step fails.
		/// </summary>
		private static void Approve(string own)
		{
			ProcessBS p = new ProcessBS();
			Assert.True(p.GetApplyBS(own), p.errMsg);
			p.appBS.appHeader.approve_status = "A";
			Assert.True(p.SaveBS(false, ref p.appBS), p.errMsg);
		}

		/// <summary>Both LCB numbers are of today, and the second is the next one.</summary>
		private static void AssertFollows(string first, string second)
		{
			// Everything except the last four characters must match, and those four are compared
			// as numbers. For example, a first number ending 0041 needs a second ending 0042 with
			// the same beginning.
			Assert.Equal(first.Substring(0, first.Length - 4), second.Substring(0, second.Length - 4));
			Assert.Contains(DateTime.Today.ToString("ddMMyyyy"), first);
			Assert.Equal(int.Parse(first.Substring(first.Length - 4)) + 1, int.Parse(second.Substring(second.Length - 4)));
		}
	}
}
