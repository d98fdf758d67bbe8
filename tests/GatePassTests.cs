/*
 * Tests gate pass, shift cargo and container status change applications through the gateway
 * receive pass and the Process classes, as the office would handle them. Each main scenario
 * receives a NEW, approves it and sends the reply. It then receives a CHANGE that is code-checked
 * and compared with the first, saves a typed-in application, and deletes the first. Other tests
 * cover refusals: a cancel with no earlier NEW, a change after the gate or yard has finished, and
 * a container item the container database refuses. The local Receive helper runs one pass and
 * returns the stored own_refNo.
 */
using System;
using System.Data;
using System.IO;
using ra.port.DocClass;
using ra.port.eGatewayLib;
using ra.port.eGatewayLib.CompareCode;
using ra.port.eGatewayLib.CompareData;
using Xunit;

namespace eGatewayLib.Tests
{
	/// <summary>
	/// Gate pass (GP), shift cargo (SC) and container status change (CS): received through the
	/// gateway, decided through the Process classes as the office does, compared, answered.
	/// </summary>
	[Collection("db")]
	public class GatePassTests
	{
		[Fact]
		public void GatePassIsApprovedIntoTheContainerGatepassComparedAndAnswered()
		{
			Config cfg = Gateway.Folders();
			// ACKGP requires exactly one ACK file starting with that prefix.
			string own = Receive(cfg, "APPLY_GATEPASS.xml", "GP_NEW.xml", "ACKGP");

			ProcessGP gp = new ProcessGP();
			Assert.True(gp.GetApplyGP(own), gp.errMsg);
			gp.appGP.appHeader.approve_status = "A";
			Assert.True(gp.SaveGP(false, ref gp.appGP), gp.errMsg);
			DataRow pass = Db.Row(PortSqlMethod.sqlCont, "Select * from gatepass where gatepassno = 'EIR0001'");
			// The four fields are joined with | so one assert checks them all; checkedin reads
			// back as the text False.
			Assert.Equal("ABCU1234567|OUT|N|False", pass["containerno"] + "|" + pass["gateType"] + "|" + pass["jobStatus"] + "|" + pass["checkedin"]);
			Assert.Equal("A", Db.Row(PortSqlMethod.sqlEGateway, "Select status from incoming where own_refno = '" + own + "'")["status"]);
			Gateway.Pass(cfg);
			// The reply is named GP + refNo and carries EIR0001 as ASSIGNID.
			Assert.Contains("<ASSIGNID>EIR0001</ASSIGNID>", File.ReadAllText(Assert.Single(Directory.GetFiles(cfg.outbox, "GPGPR0001*.xml"))));

			// a CHANGE of the open pass is taken, checked for new codes and compared with the first
			string own2 = Receive(cfg, Gateway.Doc(cfg, "APPLY_GATEPASS.xml", "<APPLY>NEW", "<APPLY>CHANGE", "<YARD_LOC>B01", "<YARD_LOC>B02"), "GP_CHG.xml", null);
			ProcessGP gp2 = new ProcessGP();
			Assert.True(gp2.GetApplyGP(own2), gp2.errMsg);
			DataTable codes = Db.NewCodes(), traders = Db.TraderCodes();
			// show starts false, so the assert proves the code check set it.
			bool show = false;
			Assert.True(new CompareGPIC(ref gp2.appGP, ref codes, ref traders).Start(ref show));
			Assert.True(show);
			// A container_type row with code GP must be among the new codes reported.
			Assert.Contains(codes.Select(), r => r["TableName"].ToString() == "container_type" && r["Code"].ToString() == "GP");
			CompareGP cmp = new CompareGP(ref gp2.appGP);
			Assert.True(cmp.Start(), cmp.ErrMsg);
			// Row values are joined with |; each difference ends with field name, new value and
			// old value, so B02 is the CHANGE and B01 the first.
			Assert.Contains(cmp.ds.Tables[own].Select(), r => string.Join("|", r.ItemArray).EndsWith("|Yard Location|B02|B01"));
			gp2.appGP.appHeader.approve_status = "A";
			Assert.True(gp2.SaveGP(false, ref gp2.appGP), gp2.errMsg);
			// Approving the CHANGE moves the gatepass jobStatus from N to C.
			Assert.Equal("C", Db.Row(PortSqlMethod.sqlCont, "Select jobStatus from gatepass where gatepassno = 'EIR0001'")["jobStatus"]);

			ApplyGatepass typed = new ApplyGatepass();
			typed.s_eirNo = "EIR0900";
			typed.appHeader.approve_status = "P";
			// A typed-in save (first argument true) numbers the application itself: own_refNo
			// starts with GP and the current yyMM.
			Assert.True(new ProcessGP().SaveGP(true, ref typed));
			Assert.StartsWith("GP" + DateTime.Now.ToString("yyMM"), typed.appHeader.own_refNo);

			// Deleting the first application removes its header and sets the gatepass jobStatus to
			// X.
			Assert.True(gp.Delete(own), gp.errMsg);
			Assert.Null(Db.Row(PortSqlMethod.sqlEGateway, "Select * from apply_gatepass_hdr where own_refNo = '" + own + "'"));
			Assert.Equal("X", Db.Row(PortSqlMethod.sqlCont, "Select jobStatus from gatepass where gatepassno = 'EIR0001'")["jobStatus"]);
		}

		[Fact]
		public void ShiftCargoIsApprovedComparedAndAnswered()
		{
			Config cfg = Gateway.Folders();
			string own = Receive(cfg, "APPLY_SHIFT_CARGO.xml", "SC_NEW.xml", "ACKSC");

			ProcessSC sc = new ProcessSC();
			Assert.True(sc.GetApplySC(own), sc.errMsg);
			sc.appSC.appHeader.approve_status = "A";
			Assert.True(sc.SaveSC(false, ref sc.appSC), sc.errMsg);
			// The approved application's machine row holds FL.
			Assert.Equal("FL", Db.Row(PortSqlMethod.sqlEGateway, "Select machine_code from apply_shift_cargo_machine where own_refNo = '" + own + "'")["machine_code"]);
			Gateway.Pass(cfg);
			string reply = File.ReadAllText(Assert.Single(Directory.GetFiles(cfg.outbox, "SCSCR0001*.xml")));
			Assert.Contains("<STATUS>A</STATUS>", reply);
			Assert.Contains("<CARGO_TYPE>GC</CARGO_TYPE>", reply);
			// The reply's DATE element must not be empty or whitespace only.
			Assert.DoesNotMatch("<DATE>\\s*</DATE>", reply);
			// TYPE FL must be the first element inside MACHINE, with only whitespace between them.
			Assert.Matches("<MACHINE>\\s*<TYPE>FL</TYPE>", reply);

			// The CHANGE moves the SA code from SA01 to SA09.
			string own2 = Receive(cfg, Gateway.Doc(cfg, "APPLY_SHIFT_CARGO.xml", "<APPLY>NEW", "<APPLY>CHANGE", "<SA>SA01", "<SA>SA09"), "SC_CHG.xml", null);
			ProcessSC sc2 = new ProcessSC();
			Assert.True(sc2.GetApplySC(own2), sc2.errMsg);
			DataTable codes = Db.NewCodes(), traders = Db.TraderCodes();
			bool show = false;
			Assert.True(new CompareSCIC(ref sc2.appSC, ref codes, ref traders).Start(ref show));
			Assert.Contains(traders.Select(), r => r["type"].ToString() == "SA Code");
			CompareSC cmp = new CompareSC(ref sc2.appSC);
			Assert.True(cmp.Start(), cmp.ErrMsg);
			// New value SA09, then old value SA01.
			Assert.Contains(cmp.ds.Tables[own].Select(), r => string.Join("|", r.ItemArray).EndsWith("|SA09|SA01"));

			ApplyShiftCargo typed = new ApplyShiftCargo();
			typed.appHeader.approve_status = "P";
			Assert.True(new ProcessSC().SaveSC(true, ref typed));
			Assert.StartsWith("SC" + DateTime.Now.ToString("yyMM"), typed.appHeader.own_refNo);

			Assert.True(sc.Delete(own), sc.errMsg);
			Assert.Null(Db.Row(PortSqlMethod.sqlEGateway, "Select * from apply_shift_cargo_machine where own_refNo = '" + own + "'"));
		}

		[Fact]
		public void ContainerStatusChangeIsApprovedIntoTheContainerComparedAndAnswered()
		{
			Config cfg = Gateway.Folders();
			string own = Receive(cfg, "APPLY_CHANGE_CONT_STATUS.xml", "CS_NEW.xml", "ACKCS");

			ProcessCS cs = new ProcessCS();
			Assert.True(cs.GetApplyCS(own), cs.errMsg);
			cs.appCS.appHeader.approve_status = "A";
			Assert.True(cs.SaveCS(false, ref cs.appCS), cs.errMsg);
			DataRow hdr = Db.Row(PortSqlMethod.sqlCont, "Select * from chgstatushdr where refno = 'CSR0001'");
			// After approval the header reads FCL to LCL with jobStatus N.
			Assert.Equal("FCL|LCL|N", hdr["oldStatus"] + "|" + hdr["newStatus"] + "|" + hdr["jobStatus"]);
			// Two items carry LCL as their new status.
			Assert.Equal("2", Db.Row(PortSqlMethod.sqlCont, "Select count(*) n from chgstatusitem where refno = 'CSR0001' and newcontStatus = 'LCL'")["n"].ToString());
			// CheckIsDone stays false while the job is open.
			Assert.False(cs.CheckIsDone("CSR0001"));
			Gateway.Pass(cfg);
			string reply = File.ReadAllText(Assert.Single(Directory.GetFiles(cfg.outbox, "CSCSR0001*.xml")));
			Assert.Contains("<STATUS>A</STATUS>", reply);
			Assert.Contains("<CHANGE_STATUS>FL</CHANGE_STATUS>", reply);

			// Every element whose whole value is FL becomes LF.
			string own2 = Receive(cfg, Gateway.Doc(cfg, "APPLY_CHANGE_CONT_STATUS.xml", "<APPLY>NEW", "<APPLY>CHANGE", ">FL<", ">LF<"), "CS_CHG.xml", null);
			ProcessCS cs2 = new ProcessCS();
			Assert.True(cs2.GetApplyCS(own2), cs2.errMsg);
			DataTable codes = Db.NewCodes(), traders = Db.TraderCodes();
			bool show = false;
			Assert.True(new CompareCSIC(ref cs2.appCS, ref codes, ref traders).Start(ref show));
			CompareContChangeStatus cmp = new CompareContChangeStatus(ref cs2.appCS);
			Assert.True(cmp.Start(), cmp.ErrMsg);
			// The Change Status difference lists LF as new and FL as old.
			Assert.Contains(cmp.ds.Tables[own].Select(), r => string.Join("|", r.ItemArray).EndsWith("|Change Status|LF|FL"));
			cs2.appCS.appHeader.approve_status = "A";
			Assert.True(cs2.SaveCS(false, ref cs2.appCS), cs2.errMsg);
			hdr = Db.Row(PortSqlMethod.sqlCont, "Select * from chgstatushdr where refno = 'CSR0001'");
			// After the CHANGE is approved, oldStatus reads LCL and jobStatus reads C.
			Assert.Equal("LCL|C", hdr["oldStatus"] + "|" + hdr["jobStatus"]);

			ApplyChangeContStatus typed = new ApplyChangeContStatus();
			typed.auth.refNo = "CSR0900";
			typed.appHeader.approve_status = "P";
			// A typed-in save with status P numbers the application and writes no header for
			// CSR0900 in the container database.
			Assert.True(new ProcessCS().SaveCS(true, ref typed));
			Assert.StartsWith("CS" + DateTime.Now.ToString("yyMM"), typed.appHeader.own_refNo);
			Assert.Null(Db.Row(PortSqlMethod.sqlCont, "Select * from chgstatushdr where refno = 'CSR0900'"));

			Assert.True(cs.Delete(own), cs.errMsg);
			// Deleting the first application removes its item rows from the gateway database.
			Assert.Null(Db.Row(PortSqlMethod.sqlEGateway, "Select * from apply_change_status_itm where own_refNo = '" + own + "'"));
		}

		[Theory]
		[InlineData("APPLY_GATEPASS.xml", "GP", "No new Gate Pass application apply before. Request for Cancel is ignored.")]
		[InlineData("APPLY_SHIFT_CARGO.xml", "SC", "No new Shift Cargo application apply before. Request for Cancel is ignored.")]
		[InlineData("APPLY_CHANGE_CONT_STATUS.xml", "CS", "No new ContStatus application apply before. Request for Cancel is ignored.")]
		public void CancelOfAnApplicationNeverSentEndsInInvalidWithAnErr(string file, string type, string reason)
		{
			Config cfg = Gateway.Folders();
			// The CANCEL_UNKNOWN data file is passed in under the name type + "_X.xml".
			Gateway.Pass(cfg, ReaderTests.Data(Path.GetFileNameWithoutExtension(file) + "_CANCEL_UNKNOWN.xml"), type + "_X.xml");

			Assert.True(File.Exists(Path.Combine(cfg.invalid, type + "_X.xml")));
			// A refused file gets no ACK, only the ERR reply with the reason text.
			Assert.Empty(Directory.GetFiles(cfg.outbox, "ACK*.xml"));
			Assert.Contains(reason, File.ReadAllText(Assert.Single(Directory.GetFiles(cfg.outbox, "ERR" + type + "*.xml"))));
		}

		[Fact]
		public void ChangesAreRefusedOnceTheGateOrTheContainerYardHasDoneTheJob()
		{
			Config cfg = Gateway.Folders();
			// NEW applications GPR0002 and CSR0002 are stored first, so the later CHANGE files
			// have something to change.
			Receive(cfg, Gateway.Doc(cfg, "APPLY_GATEPASS.xml", "GPR0001", "GPR0002", "EIR0001", "EIR0002"), "GP_NEW2.xml", null);
			Receive(cfg, Gateway.Doc(cfg, "APPLY_CHANGE_CONT_STATUS.xml", "CSR0001", "CSR0002"), "CS_NEW2.xml", null);
			// The container database is given a checked-in gatepass and a completed header under
			// the same keys, so each CHANGE finds its job done.
			Assert.True(PortSqlMethod.sqlCont.ExecuteNonQuery("Insert into gatepass (gatepassno, checkedin) values ('EIR0002', 1)"));
			Assert.True(PortSqlMethod.sqlCont.ExecuteNonQuery("Insert into chgstatushdr (refno, completed) values ('CSR0002', 1)"));

			// Each CHANGE is passed separately under its own name, so each ERR reply can be
			// matched with Assert.Single.
			Gateway.Pass(cfg, Gateway.Doc(cfg, "APPLY_GATEPASS.xml", "GPR0001", "GPR0002", "EIR0001", "EIR0002", "<APPLY>NEW", "<APPLY>CHANGE"), "GP_CHG2.xml");
			Gateway.Pass(cfg, Gateway.Doc(cfg, "APPLY_CHANGE_CONT_STATUS.xml", "CSR0001", "CSR0002", "<APPLY>NEW", "<APPLY>CHANGE"), "CS_CHG2.xml");

			Assert.True(File.Exists(Path.Combine(cfg.invalid, "GP_CHG2.xml")));
			Assert.Contains("Gate Pass process already done.", File.ReadAllText(Assert.Single(Directory.GetFiles(cfg.outbox, "ERRGP*.xml"))));
			Assert.True(File.Exists(Path.Combine(cfg.invalid, "CS_CHG2.xml")));
			Assert.Contains("Container process already done.", File.ReadAllText(Assert.Single(Directory.GetFiles(cfg.outbox, "ERRCS*.xml"))));
		}

		[Fact]
		public void ContainerStatusChangeRefusedByTheContainerDatabaseLeavesNoHeaderThere()
		{
			Config cfg = Gateway.Folders();
			// CSR0003 keeps this header apart from the CSR0001 rows the other tests write.
			string own = Receive(cfg, Gateway.Doc(cfg, "APPLY_CHANGE_CONT_STATUS.xml", "CSR0001", "CSR0003"), "CS_NEW3.xml", null);
			ProcessCS cs = new ProcessCS();
			Assert.True(cs.GetApplyCS(own), cs.errMsg);
			cs.appCS.appHeader.approve_status = "A";

			// the container adapter sends 17 characters of a container number (the gateway's sends
			// 20), so two numbers alike in their first 17 collide on the container key: the second item fails
			cs.appCS.contLst.Item(0).s_contNo = "ABCU1234567-0001-A";
			cs.appCS.contLst.Item(1).s_contNo = "ABCU1234567-0001-B";
			// SaveCS returns false for the colliding second item.
			Assert.False(cs.SaveCS(false, ref cs.appCS));

			Assert.Contains("chgstatusitem", cs.errMsg);
			// No header for CSR0003 remains, so a failed item does not leave its header in the
			// container database.
			Assert.Null(Db.Row(PortSqlMethod.sqlCont, "Select * from chgstatushdr where refno = 'CSR0003'"));
		}

		/// <summary>
		/// One gateway pass over the file; it must be read and stored (with its ACK when ackPrefix is
		/// given). Returns the own_refNo it was stored under.
		/// </summary>
		private static string Receive(Config cfg, string file, string name, string ackPrefix)
		{
			// A path containing a directory separator is used as it is; a bare name is looked up
			// through ReaderTests.Data.
			Gateway.Pass(cfg, file.Contains(Path.DirectorySeparatorChar.ToString()) ? file : ReaderTests.Data(file), name);
			Assert.True(File.Exists(Path.Combine(cfg.read, name)), name + " not in Read");
			// Null skips the ACK check; CHANGE receives pass null because Assert.Single would also
			// see the ACK left by the earlier NEW.
			if (ackPrefix != null)
				Assert.Single(Directory.GetFiles(cfg.outbox, ackPrefix + "*.xml"));
			return Db.OwnRefNo(name);
		}
	}
}
