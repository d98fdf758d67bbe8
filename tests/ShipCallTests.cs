/*
 * Tests that take ship-call applications through the gateway into the office's processing and the
 * database. Each test builds input documents from data files with Doc and passes them through
 * Gateway.Pass. It then loads the stored application into ProcessSCN, gives it an SCN number and
 * saves an approve decision with Decide. Results are read back with parameterised Scalar and Row
 * queries, and outbox EDI files are split into segments. Vessel must run before the documents are
 * built, because they carry the vessel id it returns. Approved chains the whole receive, number
 * and approve path.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using ra.port.DocClass;
using ra.port.eGatewayLib;
using ra.port.eGatewayLib.CompareCode;
using ra.port.eGatewayLib.CompareData;
using ra.port.eGatewayLib.edi;
using ra.port.eGatewayLib.Xml;
using Xunit;

namespace eGatewayLib.Tests
{
	/// <summary>
	/// APPLY_SCN through the gateway and the office's calls (ProcessSCN), its CUSREP messages and
	/// the master ship-call record. Each test uses its own refNo and vessel, because the "db"
	/// collection shares one set of databases.
	/// </summary>
	[Collection("db")]
	public class ShipCallTests
	{
		[Fact]
		public void NewShipCallIsApprovedIntoTheMastersAndAnsweredWithStatusAndCusrep()
		{
			Config cfg = Gateway.Folders();
			// an escaped apostrophe at the 17th character of the name, where TDT cuts it
			string vsl = Vessel("SEA LARK OF PORT'S");

			ProcessSCN first = Approved(cfg, "SR7B01", vsl);
			string scn = first.appSCN.scnInfo.scnNo, voyage = first.appSCN.scnInfo.intScnNo;
			Assert.Equal(vsl, Scalar("Select vsl_id from master_scn where scn_no = @p", scn));
			Assert.Equal("SA01", Scalar("Select code from master_scn_partner where scn_no = @p and type = 'A'", scn));
			Assert.Equal("Steel coils", Scalar("Select cargo_desc from master_scn_cargo1 where scn_no = @p", scn));
			Assert.Equal(voyage, Scalar("Select internal_scn from apply_scn where own_refNo = @p", first.appSCN.appHeader.own_refNo));
			Assert.Equal("V012", Scalar("Select sa_voyage_no from mw_voyage_file where voyage_code = @p", voyage, PortSqlMethod.sqlInternal));
			// Read before the Pass that writes the outgoing files; the CUSREP written then carries
			// this counter plus one.
			string counter = Scalar("Select ediCounter from paraSetting");
			Gateway.Pass(cfg);

			Assert.Contains("<STATUS>A</STATUS>", File.ReadAllText(Assert.Single(Directory.GetFiles(cfg.outbox, "ASSR7B01*.xml"))));
			string[] edi = Segments(Assert.Single(Directory.GetFiles(cfg.outbox, "CUSREP_*.edi")));
			// For example, a stored counter of 41 makes "42", which must appear in Outgoing, in
			// the UNB and in the UNZ.
			string next = (long.Parse(counter) + 1).ToString();
			Assert.Equal(next, Scalar("Select edi_counter from Outgoing where own_refNo = @p and file_type = 'E'", first.appSCN.appHeader.own_refNo));
			string[] unb = edi[0].Split('+');
			// The fifth UNB element is left out of the comparison; every other element must match
			// in order.
			Assert.Equal(new[] { "UNB", "UNOA:2", "PORTGW", "CUSTOMS", next, "custpwd", "CUSREP" }, unb.Take(4).Concat(unb.Skip(5)));
			Assert.Equal("UNH+1+CUSREP:1:921:UN:MYC010", edi[1]);
			Assert.StartsWith("BGM+957+K4RB10SA01  ", edi[2]);
			Assert.EndsWith("ASR7B01+9", edi[2]);
			Assert.StartsWith("DTM+150:", edi[3]);
			// After UNB, UNH, BGM and DTM. UNT+18 counts the eighteen segments from UNH to UNT
			// itself: UNH, BGM, DTM and the fifteen listed before UNZ. The TDT keeps the first
			// sixteen characters of the name, "SEA LARK OF PORT".
			Assert.Equal(new[] { "MEA+AAN+AAM+TNE:12500", "MEA+AAN+AAN+TNE:7000", "RFF+SCN:" + scn, "RFF+POP:WP01", "RFF+CSC:B10", "RFF+CSG:9MAB1",
				"LOC+60+MYPKG:::MYPKG+::::", "LOC+89+MYPKG", "LOC+61+MYPEN", "LOC+125+SGSIN", "DTM+132:202612200800:203", "NAD+PSA+SA01:109:199",
				"TDT+11+V012+1+CELL++++" + vsl + ":::SEA LARK OF PORT:MY", "TPL+::::PA", "UNT+18+1", "UNZ+1+" + next }, edi.Skip(4));
		}

		[Fact]
		public void ChangeIsComparedApprovedOnTheSameVoyageAndDeletingKeepsTheMasterWhileAnotherIsApproved()
		{
			Config cfg = Gateway.Folders();
			string vsl = Vessel("SEA SWAN");
			ProcessSCN first = Approved(cfg, "SR7B06", vsl);
			string scn = first.appSCN.scnInfo.scnNo, voyage = first.appSCN.scnInfo.intScnNo;

			// The change document carries the SCN and internal number of the approved call, so it
			// is matched to the earlier application.
			Gateway.Pass(cfg, Doc(cfg, "APPLY_SCN_CHANGE.xml", "SR7B06", vsl, scn, voyage), "AS_CHG.xml");
			Assert.True(File.Exists(Path.Combine(cfg.read, "AS_CHG.xml")));
			// Both rows share the refNo, so the change is picked out by apply_status 'C'.
			ProcessSCN change = Load(Scalar("Select own_refNo from apply_scn where refNo = 'SR7B06' and apply_status = 'C'"));
			CompareSCN withEarlier = new CompareSCN(ref change.appSCN);
			Assert.True(withEarlier.Start(), withEarlier.ErrMsg);
			// The comparison results sit in a table named by the earlier application's own_refNo;
			// exactly one row must report the port operator ETA.
			Assert.Single(withEarlier.ds.Tables[first.appSCN.appHeader.own_refNo].Select("Data = 'Port Operator ETA'"));
			DataTable newCodes = Db.NewCodes(), traders = Db.TraderCodes();
			bool show = false;
			// The two tables are passed by ref, and CompareScnIC adds rows to them that are
			// checked after Start.
			CompareScnIC codes = new CompareScnIC(ref change.appSCN, ref newCodes, ref traders);
			Assert.True(codes.Start(ref show), codes.ErrMsg);
			Assert.True(show);
			Assert.Single(newCodes.Select("Type = 'Next Port Code' and Code = 'MYPEN'"));
			Assert.Single(traders.Select("type = 'SA Code'"));

			Decide(change, "A");
			// Approving the change moves the latest flag onto it, while the earlier application
			// keeps its approval.
			Assert.Equal("A|True", Row("Select approve_status, latest from apply_scn where own_refNo = @p", change.appSCN.appHeader.own_refNo));
			Assert.Equal("A|False", Row("Select approve_status, latest from apply_scn where own_refNo = @p", first.appSCN.appHeader.own_refNo));
			Assert.Equal("A", Scalar("Select status from Incoming where own_refNo = @p", change.appSCN.appHeader.own_refNo));
			// The change stays on the voyage of the first approval.
			Assert.Equal(voyage, change.appSCN.scnInfo.intScnNo);
			// the owner (OWN1), cut to the column's three characters
			Assert.Equal("OWN", Scalar("Select ship_owner_code from mw_voyage_file where voyage_code = @p", voyage, PortSqlMethod.sqlInternal));
			// The master takes the ETA from the change document.
			Assert.Equal(new DateTime(2026, 12, 21, 6, 30, 0), DateTime.Parse(Scalar("Select eta from master_scn where scn_no = @p", scn)));
			Gateway.Pass(cfg);
			Assert.Equal(2, Directory.GetFiles(cfg.outbox, "ASSR7B06*.xml").Length);
			Assert.Equal(2, Directory.GetFiles(cfg.outbox, "CUSREP_*.edi").Length);
			// The new ETA, 06:30 on 21 Dec, reaches customs as DTM+132.
			Assert.Contains("DTM+132:202612210630:203", Directory.GetFiles(cfg.outbox, "CUSREP_*.edi").SelectMany(Segments));

			// The order matters: deleting the change leaves the master ship call, because the
			// first application still holds it. Deleting that one removes the master and its
			// vessel row.
			Assert.True(change.Delete(change.appSCN.appHeader.own_refNo), change.errMsg);
			Assert.Equal(scn, Scalar("Select scn_no from master_scn where scn_no = @p", scn));
			Assert.True(first.Delete(first.appSCN.appHeader.own_refNo), first.errMsg);
			Assert.Null(Scalar("Select scn_no from master_scn where scn_no = @p", scn));
			Assert.Null(Scalar("Select own_refNo from apply_scn_vsl where own_refNo = @p", first.appSCN.appHeader.own_refNo));
		}

		[Fact]
		public void ChangeOfAShipCallNeverAppliedForOrNotYetNumberedEndsInInvalidWithAnError()
		{
			Config cfg = Gateway.Folders();

			// The SCN Z999 was never applied for, so the change goes to the invalid folder with an
			// error answer and stores no row.
			Gateway.Pass(cfg, Doc(cfg, "APPLY_SCN_CHANGE.xml", "SR7B99", "S0001", "Z999"), "AS_CHG.xml");
			Gateway.Pass(cfg, Doc(cfg, "APPLY_SCN.xml", "SR7B98", "S0001"), "AS_NEW.xml");
			// SR7B98 exists but has no SCN yet, so its change is rejected.
			Gateway.Pass(cfg, Doc(cfg, "APPLY_SCN_CHANGE.xml", "SR7B98", "S0001"), "AS_EARLY.xml");

			Assert.True(File.Exists(Path.Combine(cfg.invalid, "AS_CHG.xml")));
			Assert.Contains("No new SCN application apply before. Request for Changes is ignored", File.ReadAllText(Assert.Single(Directory.GetFiles(cfg.outbox, "ERRASSR7B99*.xml"))));
			Assert.Null(Scalar("Select own_refNo from apply_scn where refNo = 'SR7B99'"));
			Assert.True(File.Exists(Path.Combine(cfg.invalid, "AS_EARLY.xml")));
			Assert.Contains("SCN has not been assigned yet", File.ReadAllText(Assert.Single(Directory.GetFiles(cfg.outbox, "ERRASSR7B98*.xml"))));
			// A count of one shows that only the new application was stored and the early change
			// was not.
			Assert.Equal("1", Scalar("Select count(*) from apply_scn where refNo = 'SR7B98'"));
		}

		[Fact]
		public void ArrivalAndDepartureOfAStoredShipCallGoToCustomsAsCusrep()
		{
			Config cfg = Gateway.Folders();
			string vsl = Vessel("SEA WREN OF PORT'S");
			ProcessSCN p = Approved(cfg, "SR7B02", vsl);
			string scn = p.appSCN.scnInfo.scnNo, own = p.appSCN.appHeader.own_refNo;

			// an arrival message asked for before the arrival is recorded leaves no partial file
			int files = Directory.GetFiles(cfg.outbox).Length;
			string job = "";
			// The call has no ATA yet, so the generator fails.
			Assert.False(new EdiATAGenetator("AGENT01", own, "SR7B02", "ROC123", "USER01", cfg.outbox, "custpwd").StartGenerateEDI("PORTGW", "CUSTOMS", ref job));
			// An unchanged file count shows that the failed generator left nothing in the outbox.
			Assert.Equal(files, Directory.GetFiles(cfg.outbox).Length);
			// The update-ATA screen: berth and actual times go to the master and the application,
			// then each message.
			p = Load(own);
			PortOprtInfo call = p.appSCN.scnInfo.portOprtLst.Item(0);
			call.berthNo = "B09";
			call.ata = "20/Dec/2026 07:45:00 AM";
			call.atd = "22/Dec/2026 09:10:00 PM";
			Assert.True(p.UpdateExBerth(ref p.appSCN), p.errMsg);
			Decide(p, "A");
			// Each generator writes into the outbox given to its constructor, and the segments are
			// read back from there.
			string[] ata = Cusrep(cfg, new EdiATAGenetator("AGENT01", own, "SR7B02", "ROC123", "USER01", cfg.outbox, "custpwd"));
			string[] etd = Cusrep(cfg, new EdiETDGenetator("AGENT01", own, "SR7B02", "ROC123", "USER01", cfg.outbox, "custpwd"));
			string[] atd = Cusrep(cfg, new EdiATDGenetator("AGENT01", own, "SR7B02", "ROC123", "USER01", cfg.outbox, "custpwd"));

			// The same TDT, with the name cut to sixteen characters, is expected in all three
			// messages.
			string tdt = "TDT+11+V012+1+CELL++++" + vsl + ":::SEA WREN OF PORT:MY";
			Assert.StartsWith("BGM+958+K4RB10SA01  ", ata[2]);
			Assert.Equal(new[] { "RFF+SCN:" + scn, "RFF+POP:WP01", "RFF+CSC:B10", "RFF+CSG:9MAB1", "LOC+60+MYPKG:::MYPKG+::::", "LOC+89+MYPKG",
				"LOC+61+MYPEN", "DTM+178:202612200745:203", tdt, "TPL+::::PA", "UNT+14+1" }, ata.Skip(4).Take(11));
			// Expected ETD segments. DTM+133 is 18:00 on 22 Dec, which differs from the ATD set
			// above. UNT+15 counts UNH, BGM, DTM and these twelve.
			string[] departure = { "RFF+SCN:" + scn, "RFF+POP:WP01", "RFF+BRN:B09", "RFF+CSC:B10", "RFF+CSG:9MAB1", "LOC+60+MYPKG:::MYPKG+::::",
				"LOC+89+MYPKG", "LOC+61+MYPEN", "DTM+133:202612221800:203", tdt, "TPL+::::PA", "UNT+15+1" };
			Assert.StartsWith("BGM+967+K5RB10SA01  ", etd[2]);
			Assert.Equal(departure, etd.Skip(4).Take(12));
			Assert.StartsWith("BGM+968+K5RB10SA01  ", atd[2]);
			// The ATD has DTM+136 with the actual departure of 09:10 PM, giving 2110. It has no
			// LOC+61, so the comparison drops index 7, and its UNT counts 14.
			departure[8] = "DTM+136:202612222110:203";
			departure[11] = "UNT+14+1";
			Assert.Equal(departure.Take(7).Concat(departure.Skip(8)), atd.Skip(4).Take(11));
		}

		[Fact]
		public void BerthUpdatesAndRemovalsReachTheMasterShipCall()
		{
			Config cfg = Gateway.Folders();
			string vsl = Vessel("SEA KITE");
			ProcessSCN a = Approved(cfg, "SR7B03", vsl), b = new ProcessSCN();

			// The second one is typed in by the office: SaveSCN numbers it.
			ReadApplySCN typed = new ReadApplySCN(Doc(cfg, "APPLY_SCN.xml", "SR7B04", vsl), "typed");
			Assert.True(typed.StartRead(), typed.ErrMsg);
			b.appSCN = typed.applySCN;
			Assert.True(new eGatewayAdapter().GetNewSCNNo(ref b.appSCN.scnInfo.scnNo));
			b.appSCN.appHeader.approve_status = "A";
			// Saving as new (true) assigns an own_refNo beginning with "AS", which is then found
			// in apply_scn under the document's refNo.
			Assert.True(b.SaveSCN(true, ref b.appSCN, "C"), b.errMsg);
			Assert.StartsWith("AS", b.appSCN.appHeader.own_refNo);
			Assert.Equal(b.appSCN.appHeader.own_refNo, Scalar("Select own_refNo from apply_scn where refNo = 'SR7B04'"));
			string scnA = a.appSCN.scnInfo.scnNo, scnB = b.appSCN.scnInfo.scnNo;

			PortOprtInfo berth = a.appSCN.scnInfo.portOprtLst.Item(0);
			berth.ex_berth_no = "B11";
			berth.ex_berth_mark_start = 20;
			berth.ex_berth_mark_end = 40;
			berth.berthNo = "B11";
			// First update: expected berth B11, marks 20 to 40.
			Assert.True(a.UpdateExBerth(ref a.appSCN), a.errMsg);
			berth.berthNo = "B12";
			berth.ex_berth_mark_start = 0;
			berth.ex_berth_mark_end = 60;
			// Second update: berth B12, marks 0 to 60.
			Assert.True(a.UpdateExBerth(ref a.appSCN), a.errMsg);

			// Trace: berth_no takes the latest B12 and expected_berth stays B11. The start mark
			// stays 20 although 0 was sent, and the end mark takes 60.
			Assert.Equal("B12|B11|20|60", Row("Select berth_no, expected_berth, expected_berth_mark_start, expected_berth_mark_end from master_scn where scn_no = @p", scnA));
			eGatewayAdapter office = new eGatewayAdapter();
			// Removing one master ship call leaves the other call of the same vessel.
			Assert.True(office.RemoveMasterScn(scnA), office.errMsg);
			Assert.Null(Scalar("Select scn_no from master_scn where scn_no = @p", scnA));
			Assert.Equal(scnB, Scalar("Select scn_no from master_scn where scn_no = @p", scnB));
			Assert.True(office.RemoveMasterScn(scnB), office.errMsg);
			// Removal also clears the partner rows of that SCN.
			Assert.Null(Scalar("Select scn_no from master_scn_partner where scn_no = @p", scnB));
		}

		/// <summary>
		/// A vessel typed in by the office (its name goes into the CUSREP through master_vessel),
		/// and the customs code of ship type CT, which a deployment loads.
		/// </summary>
		private static string Vessel(string name)
		{
			// The delete before the insert keeps one mapping of CT when tests run again on the
			// same database.
			SqlCommand cmd = new SqlCommand("Delete from CustomShipType where internalcode = @internal; "
				+ "Insert into CustomShipType (code, internalcode) values (@code, @internal)", PortSqlMethod.sqlEGateway.GetConnection);
			cmd.Parameters.Add(new SqlParameter("@code", "CELL"));
			cmd.Parameters.Add(new SqlParameter("@internal", "CT"));
			cmd.ExecuteNonQuery();

			ApplyVessel app = new ApplyVessel();
			app.appHeader.apply_status = "N";
			app.appHeader.approve_status = "A";
			app.senderInfo.fromID = "AGENT01";
			app.authInfo.refNo = "VR7B-" + name;
			app.vslInfo.vslName = name;
			eGWSqlMethod sql = new eGWSqlMethod();
			// GetNewVslNo fills the vessel id by ref; the vessel is then saved as a new approved
			// record.
			Assert.True(sql.GetNewVslNo(name, ref app.vslInfo.vslID), sql.errMsg);
			ProcessVsl office = new ProcessVsl();
			Assert.True(office.SaveVessel(true, ref app), office.errMsg);
			return app.vslInfo.vslID;
		}

		/// <summary>
		/// A NEW ship call received through the gateway and approved with the next SCN number.
		/// </summary>
		private static ProcessSCN Approved(Config cfg, string refNo, string vsl)
		{
			// The file name starts with AS and the refNo, and the same refNo names the
			// acknowledgement checked below.
			Gateway.Pass(cfg, Doc(cfg, "APPLY_SCN.xml", refNo, vsl), "AS_" + refNo + ".xml");
			Assert.True(File.Exists(Path.Combine(cfg.read, "AS_" + refNo + ".xml")));
			Assert.Single(Directory.GetFiles(cfg.outbox, "ACKAS" + refNo + "*.xml"));
			ProcessSCN office = Load(Scalar("Select own_refNo from apply_scn where refNo = @p", refNo));
			// The SCN number is set before Decide, so the approval saves it into the masters.
			Assert.True(new eGatewayAdapter().GetNewSCNNo(ref office.appSCN.scnInfo.scnNo));
			Decide(office, "A");
			return office;
		}

		private static ProcessSCN Load(string ownRefNo)
		{
			ProcessSCN office = new ProcessSCN();
			Assert.True(office.GetApplySCN(ownRefNo), office.errMsg);
			return office;
		}

		private static void Decide(ProcessSCN office, string status)
		{
			office.appSCN.appHeader.approve_status = status;
			// False saves over the stored application rather than as a new one.
			Assert.True(office.SaveSCN(false, ref office.appSCN, "C"), office.errMsg);
		}

		/// <summary>
		/// A copy of a data file with its refNo, vessel id, SCN and internal SCN numbers replaced.
		/// </summary>
		private static string Doc(Config cfg, string file, string refNo, string vsl, string scn = "", string voyage = "")
		{
			// Each pair replaces text in the data file: the sample refNo, the sample vessel id and
			// the two SCN placeholders. When scn and voyage are left empty, the placeholders are
			// replaced with empty text.
			return Gateway.Doc(cfg, file, "SR0001", refNo, "S0001", vsl, "{SCN}", scn, "{INT_SCN}", voyage);
		}

		/// <summary>
		/// Runs one generator into the outbox and returns the segments of the file it wrote.
		/// </summary>
		private static string[] Cusrep(Config cfg, dynamic generator)
		{
			string job = "";
			// dynamic lets the three generator types share this helper, since each has
			// StartGenerateEDI, ErrorMsg and fileName.
			Assert.True(generator.StartGenerateEDI("PORTGW", "CUSTOMS", ref job), (string)generator.ErrorMsg);
			return Segments(Path.Combine(cfg.outbox, (string)generator.fileName));
		}

		private static string[] Segments(string file)
		{
			// RemoveEmptyEntries drops the empty piece after the final terminator, so the last
			// element is UNZ.
			return File.ReadAllText(file).Split(new[] { '\'' }, StringSplitOptions.RemoveEmptyEntries);
		}

		private static string Row(string sql, string p)
		{
			DataSet ds = new DataSet();
			SqlDataAdapter ad = new SqlDataAdapter(new SqlCommand(sql, PortSqlMethod.sqlEGateway.GetConnection));
			ad.SelectCommand.Parameters.Add(new SqlParameter("@p", p));
			ad.Fill(ds);
			// Joins the columns of the first row with "|", so bit columns appear as True or False.
			// The query must return a row.
			return string.Join("|", ds.Tables[0].Rows[0].ItemArray);
		}

		private static string Scalar(string sql, string p = null, SolvoRio.MSSqlConnect.SqlBaseLib db = null)
		{
			// db selects the database, for example sqlInternal for mw_voyage_file; by default the
			// eGateway connection is used.
			SqlCommand cmd = new SqlCommand(sql, (db ?? PortSqlMethod.sqlEGateway).GetConnection);
			// A missing parameter is sent as DBNull.
			cmd.Parameters.Add(new SqlParameter("@p", (object)p ?? DBNull.Value));
			object o = cmd.ExecuteScalar();
			// No row and a NULL value both come back as null, which lets tests assert that a
			// record is gone.
			return o == null || o is DBNull ? null : o.ToString();
		}
	}
}
