/*
 * Drives each instruction type from the inbox to a decision. Receive passes the NEW and its CHANGE
 * and checks that each is pending with one ACK. The test then approves the stored change and
 * checks the Container database rows, and Reply runs the next pass and reads the STATUS reply.
 * NewByOffice next saves the same object again as a copy typed in by the office with a new remark,
 * and the Compare classes must list that remark against the stored instruction. Delete finally
 * empties the item table, and other tests cover a rejected load list, unknown changes or cancels
 * and the shipping agent code check.
 */
using System.Data;
using System.Data.SqlClient;
using System.IO;
using ra.port.DocClass;
using ra.port.eGatewayLib;
using ra.port.eGatewayLib.CompareCode;
using ra.port.eGatewayLib.CompareData;
using Xunit;

namespace eGatewayLib.Tests
{
	/// <summary>
	/// The instructions: discharge list (SKI), load list (SKE), crane sequence (CRS), stuffing (ST)
	/// and unstuffing (UST), from the inbox to the office's decision, the Container database and the
	/// STATUS reply.
	/// </summary>
	[Collection("db")]
	public class InstructionTests
	{
		[Fact]
		public void DischargeListAndItsChangeReachTheImportListAndTheReply()
		{
			Config cfg = Gateway.Folders();
			// own is the change's own_refNo, and everything below works on that stored change.
			string own = Receive(cfg, "GET_SKI_DISC.xml", "GET_SKI_DISC_CHANGE.xml");

			ProcessSKIDS p = new ProcessSKIDS();
			Assert.True(p.GetSKIDS(own), p.errMsg);
			Assert.Equal("Penang Fresh Foods", p.appskids.Cont.Item(1).importer.name);
			p.appskids.appHeader.approve_status = "A";
			// Approving pushes the instruction into the Container database under its own refno.
			Assert.True(p.SaveSKIDS(false, ref p.appskids), p.errMsg);

			Assert.Equal("B001", Db.Scalar(PortSqlMethod.sqlCont, "select scn from importhdr where refno = 'SAINDR0001'"));
			Assert.Equal("Penang Fresh Foods", Db.Scalar(PortSqlMethod.sqlCont, "select importer from ImportItem where refno = 'SAINDR0001' and containerno = 'MSCU7654328'"));
			// The reply name starts with the instruction code and the refNo, e.g. SKI + DR0001.
			string reply = Reply(cfg, "SKIDR0001", own);
			Assert.Contains("MSCU1234565", reply);
			Assert.Contains("Penang Fresh Foods", reply);

			// Reuses the loaded object: NewByOffice blanks its own_refNo and sets a new remark
			// before it is saved again with true, so the comparison has a second copy to work on.
			NewByOffice(p.appskids.appHeader, () => new ProcessSKIDS().SaveSKIDS(true, ref p.appskids));
			CompareSKI cmp = new CompareSKI(ref p.appskids);
			Assert.True(cmp.Start(), cmp.ErrMsg);
			Compared(cmp.ds, own);
			// Only the discharge test checks the shipping agent code, which is absent from the
			// trader profiles.
			CodesChecked(p.appskids.SA);

			Assert.True(p.Delete(own), p.errMsg);
			// Scalar returns text, so the count is compared as "0".
			Assert.Equal("0", Db.Scalar(PortSqlMethod.sqlEGateway, "select count(*) from Ins_skidisc_itm where own_refNo = '" + own + "'"));
		}

		[Fact]
		public void LoadListAndItsChangeReachTheExportListAndTheReply()
		{
			Config cfg = Gateway.Folders();
			string own = Receive(cfg, "GET_SKE_LOAD.xml", "GET_SKE_LOAD_CHANGE.xml");

			ProcessSKELD p = new ProcessSKELD();
			Assert.True(p.GetSKELD(own), p.errMsg);
			Assert.Equal("Perak Latex", p.appskeld.Cont.Item(0).exporter.name);
			p.appskeld.appHeader.approve_status = "A";
			Assert.True(p.SaveSKELD(false, ref p.appskeld), p.errMsg);

			Assert.Equal("B001", Db.Scalar(PortSqlMethod.sqlCont, "select scn from exporthdr where refno = 'SAINLD0001'"));
			Assert.Equal("Perak Latex", Db.Scalar(PortSqlMethod.sqlCont, "select exporter from ExportItem where refno = 'SAINLD0001'"));
			string reply = Reply(cfg, "SKELD0001", own);
			Assert.Contains("TGHU2233445", reply);
			Assert.Contains("Perak Latex", reply);

			NewByOffice(p.appskeld.appHeader, () => new ProcessSKELD().SaveSKELD(true, ref p.appskeld));
			CompareSKE cmp = new CompareSKE(ref p.appskeld);
			Assert.True(cmp.Start(), cmp.ErrMsg);
			Compared(cmp.ds, own);

			Assert.True(p.Delete(own), p.errMsg);
			Assert.Equal("0", Db.Scalar(PortSqlMethod.sqlEGateway, "select count(*) from ins_skeload_itm where own_refNo = '" + own + "'"));
		}

		[Fact]
		public void CraneSequenceAndItsChangeAreDecidedAndReachTheReply()
		{
			Config cfg = Gateway.Folders();
			string own = Receive(cfg, "GET_CRANE_SEQ.xml", "GET_CRANE_SEQ_CHANGE.xml");

			ProcessCraneSeq p = new ProcessCraneSeq();
			Assert.True(p.GetCraneSeq(own), p.errMsg);
			Assert.Equal("aft hatch", p.appCrane.Crane.Item(1).cont_remark);
			p.appCrane.appHeader.approve_status = "A";
			Assert.True(p.SaveCrane(false, ref p.appCrane), p.errMsg);

			string reply = Reply(cfg, "CRSCQ0001", own);
			Assert.Contains("<BAY>14</BAY>", reply);
			Assert.Contains("aft hatch", reply);

			NewByOffice(p.appCrane.appHeader, () => new ProcessCraneSeq().SaveCrane(true, ref p.appCrane));
			CompareCrane cmp = new CompareCrane(ref p.appCrane);
			Assert.True(cmp.Start(), cmp.ErrMsg);
			Compared(cmp.ds, own);

			Assert.True(p.Delete(own), p.errMsg);
			Assert.Equal("0", Db.Scalar(PortSqlMethod.sqlEGateway, "select count(*) from ins_craneseq_itm where own_refNo = '" + own + "'"));
		}

		[Fact]
		public void StuffingAndItsChangeReachTheContainerStuffListAndTheReply()
		{
			Config cfg = Gateway.Folders();
			string own = Receive(cfg, "GET_STUFFING.xml", "GET_STUFFING_CHANGE.xml");

			ProcessStuff p = new ProcessStuff();
			Assert.True(p.GetStuffInfo(own), p.errMsg);
			Assert.Equal("Johor Home Furniture", p.appStuff.Consignee);
			p.appStuff.appHeader.approve_status = "A";
			Assert.True(p.SaveStuff(false, ref p.appStuff), p.errMsg);

			Assert.Equal("Johor Home Furniture", Db.Scalar(PortSqlMethod.sqlCont, "select exporter from Stuffhdr where refno = 'SAINSF0001'"));
			Assert.Equal("OOLU5566778", Db.Scalar(PortSqlMethod.sqlCont, "select containerno from Stuffitem where refno = 'SAINSF0001'"));
			Assert.Equal("GC|wooden chairs", Db.Scalar(PortSqlMethod.sqlCont, "select cargotype + '|' + cargoDesc from Stuffitem where refno = 'SAINSF0001'"));
			string reply = Reply(cfg, "STSF0001", own);
			Assert.Contains("OOLU5566778", reply);
			Assert.Contains("Johor Home Furniture", reply);
			Assert.Contains("wooden chairs", reply);

			NewByOffice(p.appStuff.appHeader, () => new ProcessStuff().SaveStuff(true, ref p.appStuff));
			CompareStuff cmp = new CompareStuff(ref p.appStuff);
			Assert.True(cmp.Start(), cmp.ErrMsg);
			Compared(cmp.ds, own);

			Assert.True(p.Delete(own), p.errMsg);
			Assert.Equal("0", Db.Scalar(PortSqlMethod.sqlEGateway, "select count(*) from ins_stuff_itm where own_refNo = '" + own + "'"));
		}

		[Fact]
		public void UnstuffingAndItsChangeReachTheContainerUnstuffListAndTheReply()
		{
			Config cfg = Gateway.Folders();
			string own = Receive(cfg, "GET_UNSTUFF.xml", "GET_UNSTUFF_CHANGE.xml");

			ProcessUnstuff p = new ProcessUnstuff();
			Assert.True(p.GetUnstuffInfo(own), p.errMsg);
			Assert.Equal("Selangor Electrical", p.appUnstuff.Consignee);
			p.appUnstuff.appHeader.approve_status = "A";
			Assert.True(p.SaveUnstuff(false, ref p.appUnstuff), p.errMsg);

			Assert.Equal("Selangor Electrical", Db.Scalar(PortSqlMethod.sqlCont, "select importer from unstuffhdr where refno = 'SAINUS0001'"));
			Assert.Equal("CMAU8899001", Db.Scalar(PortSqlMethod.sqlCont, "select containerno from unstuffitem where refno = 'SAINUS0001'"));
			Assert.Equal("EL|washing machines", Db.Scalar(PortSqlMethod.sqlCont, "select cargotype + '|' + cargoDesc from unstuffitem where refno = 'SAINUS0001'"));
			string reply = Reply(cfg, "USTUS0001", own);
			Assert.Contains("CMAU8899001", reply);
			Assert.Contains("Selangor Electrical", reply);
			Assert.Contains("washing machines", reply);

			NewByOffice(p.appUnstuff.appHeader, () => new ProcessUnstuff().SaveUnstuff(true, ref p.appUnstuff));
			CompareUnstuff cmp = new CompareUnstuff(ref p.appUnstuff);
			Assert.True(cmp.Start(), cmp.ErrMsg);
			Compared(cmp.ds, own);

			Assert.True(p.Delete(own), p.errMsg);
			Assert.Equal("0", Db.Scalar(PortSqlMethod.sqlEGateway, "select count(*) from Ins_unstuff_itm where own_refNo = '" + own + "'"));
		}

		[Fact]
		public void RejectedLoadListIsAnsweredButNotPutIntoTheExportList()
		{
			Config cfg = Gateway.Folders();
			Gateway.Pass(cfg, ReaderTests.Data("GET_SKE_LOAD_REJECTED.xml"), "GET_SKE_LOAD_REJECTED.xml");
			string own = Db.OwnRefNo("GET_SKE_LOAD_REJECTED.xml");

			ProcessSKELD p = new ProcessSKELD();
			Assert.True(p.GetSKELD(own), p.errMsg);
			// Status R rejects the load list.
			p.appskeld.appHeader.approve_status = "R";
			Assert.True(p.SaveSKELD(false, ref p.appskeld), p.errMsg);
			Gateway.Pass(cfg);

			Assert.Equal("R", Db.Scalar(PortSqlMethod.sqlEGateway, "select status from Incoming where own_refNo = '" + own + "'"));
			// A rejected instruction still gets its reply but leaves no export list rows.
			Assert.Single(Directory.GetFiles(cfg.outbox, "SKELD0002*.xml"));
			Assert.Equal("0", Db.Scalar(PortSqlMethod.sqlCont, "select count(*) from exporthdr where refno = 'SAINLD0002'"));
		}

		[Theory]
		[InlineData("GET_SKI_DISC_CHANGE_UNKNOWN.xml", "SKI")]
		[InlineData("GET_SKE_LOAD_CANCEL_UNKNOWN.xml", "SKE")]
		[InlineData("GET_CRANE_SEQ_CHANGE_UNKNOWN.xml", "CRS")]
		[InlineData("GET_STUFFING_CHANGE_UNKNOWN.xml", "ST")]
		[InlineData("GET_UNSTUFF_CANCEL_UNKNOWN.xml", "UST")]
		public void ChangeOrCancelOfAnInstructionNeverSentEndsInInvalidWithAnError(string file, string docType)
		{
			Config cfg = Gateway.Folders();

			Gateway.Pass(cfg, ReaderTests.Data(file), file);

			// Each unknown change or cancel ends in Invalid with one ERR reply named after its
			// document type.
			Assert.True(File.Exists(Path.Combine(cfg.invalid, file)));
			Assert.Single(Directory.GetFiles(cfg.outbox, "ERR" + docType + "*.xml"));
		}

		[Fact]
		public void ShippingAgentInTheTraderProfilesIsNotReported()
		{
			// The insert goes straight through the reference table connection, so IC11 is a known
			// shipping agent before the check runs.
			using (SqlCommand cmd = new SqlCommand("insert into REF_TRADER_PROFILE (company_code, trader_code, sa) values ('KP', @code, 1)", PortSqlMethod.sqlRefTable.GetConnection))
			{
				cmd.Parameters.AddWithValue("@code", "IC11");
				cmd.ExecuteNonQuery();
			}

			CodeCheck(new Partner { code = "IC11" }, false);
			// An empty code is not reported either.
			CodeCheck(new Partner { code = "" }, false);
		}

		/// <summary>
		/// Passes a NEW and then its CHANGE through the gateway; both are stored (the change over
		/// the same own reference number) and acknowledged. Returns that number.
		/// </summary>
		private static string Receive(Config cfg, string file, string change)
		{
			string own = "";
			// own is overwritten on each round, so the change's number is the one returned.
			foreach (string name in new[] { file, change })
			{
				Gateway.Pass(cfg, ReaderTests.Data(name), name);
				Assert.True(File.Exists(Path.Combine(cfg.read, name)), name + " not in Read");
				own = Db.OwnRefNo(name);
				// Status P means pending: neither file is decided yet, and each has exactly one
				// generated ACK.
				Assert.Equal("P", Db.Scalar(PortSqlMethod.sqlEGateway, "select status from Incoming where own_refNo = '" + own + "'"));
				Assert.Equal("1", Db.Scalar(PortSqlMethod.sqlEGateway, "select count(*) from Outgoing where own_refNo = '" + own + "' and doc_type = 'ACK' and file_generated = 1"));
			}
			return own;
		}

		/// <summary>
		/// Runs the next send and returns the STATUS reply written for the decided instruction.
		/// </summary>
		private static string Reply(Config cfg, string prefix, string own)
		{
			Gateway.Pass(cfg);
			Assert.Equal("A", Db.Scalar(PortSqlMethod.sqlEGateway, "select status from Incoming where own_refNo = '" + own + "'"));
			// The first non-ACK Outgoing row for the instruction is its reply, and its file is
			// read from the outbox.
			string file = Db.Scalar(PortSqlMethod.sqlEGateway, "select file_name from Outgoing where own_refNo = '" + own + "' and doc_type <> 'ACK'");
			Assert.StartsWith(prefix, file);
			string reply = File.ReadAllText(Path.Combine(cfg.outbox, file));
			Assert.Contains("<STATUS>", reply);
			Assert.Contains("<TOID>AGENT01</TOID>", reply);
			return reply;
		}

		/// <summary>
		/// The shipping agent, not in the trader profiles, is reported as an invalid code.
		/// </summary>
		private static void CodesChecked(Partner sa)
		{
			DataTable traders = CodeCheck(sa, true);
			Assert.Equal("Invalid SA Code.", traders.Rows[0]["remark"]);
		}

		private static DataTable CodeCheck(Partner sa, bool flagged)
		{
			DataTable newCodes = Db.NewCodes(), traders = Db.TraderCodes();
			// show starts opposite to the expected result, so the assert proves Start set it: to
			// true when the code is reported, and to false when it is not.
			bool show = !flagged;

			Assert.True(new CompareInstuctionIC(ref sa, ref newCodes, ref traders).Start(ref show));
			Assert.Equal(flagged, show);
			// A reported code adds one trader row carrying its remark; otherwise no row is added.
			Assert.Equal(flagged ? 1 : 0, traders.Rows.Count);
			return traders;
		}

		/// <summary>
		/// The office's copy differs from the stored instruction in its remark.
		/// </summary>
		private static void Compared(DataSet ds, string own)
		{
			Assert.True(ds.Tables.Contains(own), "no comparison with " + own);
			// Exactly one row must show the remark field with the office's text as Current.
			Assert.Single(ds.Tables[own].Select("Data = 'Apply Remark' and Current = 'typed in by office'"));
		}

		/// <summary>
		/// A copy typed in by the office, saved as a new instruction to compare with the stored one.
		/// </summary>
		private static void NewByOffice(AppHeader header, System.Func<bool> save)
		{
			// A blank own_refNo and pending status make the object look like a new, undecided
			// instruction for the save with true.
			header.own_refNo = "";
			header.approve_status = "P";
			header.apply_remark = "typed in by office";
			Assert.True(save());
		}
	}
}
