/*
 * Drives the library's numbering, rights and reference-data helpers directly against the shared
 * database collection. Document numbers are checked by their type prefix, year and month, and by a
 * four-digit counter read through Counter. One vessel is passed through the gateway so that a
 * stored number exists to collide with. AddUser writes UserAccess rows, which GetUserRights then
 * reads for the user in Profile.GUserID. Cell reads single values back to prove that a second save
 * changed a row rather than adding one.
 */
using System;
using System.Data;
using ra.port.DocClass;
using ra.port.eGatewayLib;
using ra.port.eGatewayLib.CompareCode;
using Xunit;

namespace eGatewayLib.Tests
{
	/// <summary>
	/// Numbering (document reference numbers, ParaSetting counter), user rights, the reference
	/// tables and the standard codes that the code checks find.
	/// </summary>
	[Collection("db")]
	public class ReferenceTests
	{
		private static int Counter(string number)
		{
			// Reads the last four characters as the counter; for example, a number ending 0123
			// gives 123.
			return int.Parse(number.Substring(number.Length - 4));
		}

		[Fact]
		public void DocumentNumbersFollowEachOtherPerTypeAndATakenOneIsSkipped()
		{
			eGWSqlMethod sql = new eGWSqlMethod();
			string yyMM = DateTime.Today.ToString("yyMM");
			// Each entry pairs a document prefix with a query on the table it numbers, so the loop
			// runs once for BB and once for AV.
			foreach (string[] type in new[] { new[] { "BB", "Select * from book_berth" }, new[] { "AV", "Select * from apply_vsl" } })
			{
				string first = "", second = "";
				Assert.True(sql.NewDocRefNo(ref first, type[1], type[0]), sql.errMsg);
				Assert.True(sql.NewDocRefNo(ref second, type[1], type[0]), sql.errMsg);
				// Both numbers start with the prefix followed by today's two-digit year and month,
				// and the second counter is the first plus one.
				Assert.StartsWith(type[0] + yyMM, first);
				Assert.Equal(Counter(first) + 1, Counter(second));
			}
			GetNewDocRefNo numbers = new GetNewDocRefNo();
			string gp = "";
			// A GP number is taken now, so that after the AV numbers below its counter can be
			// shown to have moved by exactly one.
			Assert.True(numbers.NewNumber("GP", ref gp), numbers.s_errmsg);

			// A vessel stored by the gateway holds a number; a new one typed in with that number
			// gets the next free one, and the other types' counters are left alone.
			Config cfg = Gateway.Folders();
			// The vessel file is altered so its reference and name differ from other tests'
			// vessels, and the gateway stores it with an AV number that is then taken.
			Gateway.Pass(cfg, Gateway.Doc(cfg, "APPLY_VESSEL.xml", "VR0001", "NU0001", "SEA BREEZE", "NUMBERED ONE"), "NUM_AV.xml");
			string taken = Db.OwnRefNo("NUM_AV.xml"), own = taken;
			// Given a number that is already stored, NewDocRefNo replaces it with another number
			// of the same prefix, year and month.
			Assert.True(sql.NewDocRefNo(ref own, "Select * from apply_vsl", "AV"), sql.errMsg);
			Assert.NotEqual(taken, own);
			Assert.StartsWith("AV" + yyMM, own);
			string free = own;
			// Given a number that is still free, NewDocRefNo leaves it unchanged.
			Assert.True(sql.NewDocRefNo(ref free, "Select * from apply_vsl", "AV"), sql.errMsg);
			Assert.Equal(own, free);

			string gpNext = "";
			Assert.True(numbers.NewNumber("GP", ref gpNext), numbers.s_errmsg);
			// The GP counter is one above the earlier GP number, so taking AV numbers did not move
			// it.
			Assert.Equal(Counter(gp) + 1, Counter(gpNext));

			string none = "";
			// A prefix with no document setting fails and reports this message.
			Assert.False(sql.NewDocRefNo(ref none, "Select * from apply_vsl", "ZZ"));
			Assert.Equal("Please set the document setting first.", sql.errMsg);
		}

		[Fact]
		public void ParaSettingCounterCountsUp()
		{
			eGatewayAdapter adapter = new eGatewayAdapter();
			string first = "", second = "", none = "";

			Assert.True(adapter.GetNewParaSettingNo("ediCounter", 6, ref first), adapter.errMsg);
			Assert.True(adapter.GetNewParaSettingNo("ediCounter", 6, ref second), adapter.errMsg);
			// Counter values are six characters wide, and consecutive calls differ by one.
			Assert.Equal(6, first.Length);
			Assert.Equal(int.Parse(first) + 1, int.Parse(second));
			// An unknown counter name fails and leaves the output string as it was, which here is
			// empty.
			Assert.False(adapter.GetNewParaSettingNo("noSuchCounter", 6, ref none));
			Assert.Equal("", none);
		}

		/// <summary>
		/// Adds a UserAccess row with a one-year expiry and the given menu and LB rights strings,
		/// saved through the adapter's UserAccess data adapter on a query filtered to that user.
		/// </summary>
		private static void AddUser(string userID, string mnuRights, string lbRights)
		{
			eGatewayAdapter adapter = new eGatewayAdapter();
			DataSet ds = new DataSet();
			Assert.True(adapter.SetUserAccessAd(), adapter.errMsg);
			Assert.True(PortSqlMethod.sqlEGateway.OpenTable("UserAccess", "Select * from UserAccess where userID = '" + userID + "'", ref ds, ref adapter.adUserAccess),
				PortSqlMethod.sqlEGateway.GetErrorMsg);
			DataRow row = ds.Tables["UserAccess"].NewRow();
			row["userID"] = userID;
			row["name"] = "Clerk " + userID;
			row["pwd"] = "pw";
			row["expiry"] = DateTime.Today.AddYears(1);
			row["mnu_rights"] = mnuRights;
			row["lb_rights"] = lbRights;
			ds.Tables["UserAccess"].Rows.Add(row);
			Assert.True(PortSqlMethod.sqlEGateway.UpdateTable("UserAccess", ref adapter.adUserAccess, ref ds), PortSqlMethod.sqlEGateway.GetErrorMsg);
		}

		[Fact]
		public void UserRightsComeFromTheUsersRow()
		{
			AddUser("CLERK1", "0511100;0600000;", "5311110;");
			AddUser("CLERK2", "0500000;0611111;", "5411110;");
			C_Rights_Col lb = new C_Rights_Col(), mnu = new C_Rights_Col();
			// Profile.GUserID is static, so the finally block sets it back to TESTUSER for the
			// tests that follow.
			try
			{
				Profile.GUserID = "CLERK1";
				// The same lb and mnu objects are reused for every user, and CLERK2's results show
				// that each user with a row replaces what was there.
				new accessRights().GetUserRights(ref lb, ref mnu);
				Assert.True(UserRights.GetAccessRights(UserRights.mnu_Vsl, mnu));
				Assert.False(UserRights.GetAccessRights(UserRights.mnu_Scn, mnu));
				Assert.True(UserRights.GetAccessRights(UserRights.lb_vsl, lb));

				Profile.GUserID = "CLERK2";
				new accessRights().GetUserRights(ref lb, ref mnu);
				Assert.False(UserRights.GetAccessRights(UserRights.mnu_Vsl, mnu));
				Assert.True(UserRights.GetAccessRights(UserRights.mnu_Scn, mnu));
				Assert.False(UserRights.GetAccessRights(UserRights.lb_vsl, lb));

				// A user without a row keeps what the caller had.
				Profile.GUserID = "NOBODY";
				// Here lb and mnu still hold CLERK2's rights, so the SCN menu stays allowed.
				new accessRights().GetUserRights(ref lb, ref mnu);
				Assert.True(UserRights.GetAccessRights(UserRights.mnu_Scn, mnu));
			}
			finally
			{
				Profile.GUserID = "TESTUSER";
			}
		}

		private static string Cell(string sql)
		{
			// Fails the test unless the query returns exactly one row, then returns that row's
			// first cell as text.
			DataTable t = Db.Rows(PortSqlMethod.sqlRefTable, sql);
			Assert.Equal(1, t.Rows.Count);
			return t.Rows[0][0].ToString();
		}

		[Fact]
		public void EachReferenceTableTakesANewRowAndAChange()
		{
			RefTableSqlMethod refSql = new RefTableSqlMethod();
			// The same codes are saved twice, first with the description "first" and then
			// "second", each time into a fresh DataSet. The second round must update the rows that
			// the first round saved.
			foreach (string desc in new[] { "first", "second" })
			{
				DataSet ds = new DataSet();
				TraderProfile trader = new TraderProfile { b_sa = true };
				trader.trader.code = "TR01";
				trader.trader.name = desc;
				Assert.True(refSql.UpdateTraderProfile(ref trader, ref ds), "trader: " + refSql.errMsg);
				Equipment equip = new Equipment { equip_code = "EQ01", equip_name = desc };
				Assert.True(refSql.UpdateEquipCode(ref equip, ref ds), "equipment: " + refSql.errMsg);
				ShiftCat shift = new ShiftCat { shift_code = "S1", shift_desc = desc, d_chargerate = 12.5 };
				Assert.True(refSql.UpdateShiftCategory(ref shift, ref ds), "shift category: " + refSql.errMsg);
				CommonClass service = new CommonClass { code = "SV01", type = "PST", desc = desc };
				Assert.True(refSql.UpdateServiceType(ref service, ref ds), "service type: " + refSql.errMsg);
				CommonClass port = new CommonClass { code = "RFPT1", desc = desc };
				Assert.True(refSql.UpdatePortCode(ref port, ref ds), "port: " + refSql.errMsg);
				CommonClass shipClass = new CommonClass { code = "R1", desc = desc };
				Assert.True(refSql.UpdateShipClassCode(ref shipClass, ref ds), "ship class: " + refSql.errMsg);
				CommonClass country = new CommonClass { code = "R1", desc = desc };
				Assert.True(refSql.UpdateCountry(ref country, ref ds), "country: " + refSql.errMsg);
				CommonClass shipType = new CommonClass { code = "R1", desc = desc };
				Assert.True(refSql.UpdateShipType(ref shipType, ref ds), "ship type: " + refSql.errMsg);
				CommonClass subType = new CommonClass { code = "R1", desc = desc };
				Assert.True(refSql.UpdateShipSubType(ref subType, ref ds), "ship sub type: " + refSql.errMsg);
				CommonClass custom = new CommonClass { code = "R1", desc = desc };
				Assert.True(refSql.UpdateCustom(ref custom, ref ds), "customs station: " + refSql.errMsg);
				CommonClass mea = new CommonClass { code = "R1", desc = desc };
				Assert.True(refSql.UpdateMea(ref mea, ref ds), "measurement: " + refSql.errMsg);
				CCLCode ccl = new CCLCode { ccl_code = "R1", ccl_ind = "F", ccl_desc = desc };
				Assert.True(refSql.UpdateCCL(ref ccl, ref ds), "CCL: " + refSql.errMsg);
				RefCargoDtls cargo = new RefCargoDtls { rgo_code = "R1", cargo_dtls = desc, manifest = "True", rgo_type = "G" };
				// Cargo details take rgo type G both on the object and as an argument.
				Assert.True(refSql.UpdateCargoDtls(ref cargo, ref ds, "G"), "cargo details: " + refSql.errMsg);
			}

			// Each table must hold exactly one row for its code, with the description from the
			// second round; this is checked for every type saved above.
			Assert.Equal("second", Cell("Select trader_name from REF_TRADER_PROFILE where trader_code = 'TR01'"));
			Assert.Equal("second", Cell("Select name from Ref_Equipment_Code where code = 'EQ01'"));
			Assert.Equal("second", Cell("Select descr from REF_SHIFT_CATEGORY where code = 'S1'"));
			Assert.Equal("second", Cell("Select descr from port_gen_table where code = 'SV01' and type = 'PST'"));
			Assert.Equal("second", Cell("Select port_name from REF_PORT_CODE where port_code = 'RFPT1'"));
			Assert.Equal("second", Cell("Select ship_class_desc from REF_SHIP_CLASS_CODE where ship_class_code = 'R1'"));
			Assert.Equal("second", Cell("Select Description from COUNTRY where Code = 'R1'"));
			Assert.Equal("second", Cell("Select ship_type_desc from REF_SHIP_TYPE_CODE where ship_type_code = 'R1'"));
			Assert.Equal("second", Cell("Select ship_sub_type_desc from REF_SHIP_SUB_TYPE_CODE where ship_sub_type_code = 'R1'"));
			Assert.Equal("second", Cell("Select Descr from CustomsStation where Code = 'R1'"));
			Assert.Equal("second", Cell("Select Descr from Measurement where Code = 'R1'"));
			Assert.Equal("second", Cell("Select ccl_desc from REF_CCLCODE_TABLE where ccl_code = 'R1' and ccl_ind = 'F'"));
			Assert.Equal("second", Cell("Select cargo_type_desc from Ref_Cargo_Detail where rgo_type_code = 'R1'"));
		}

		[Fact]
		public void StandardCodesAddedByTheOfficeAreFoundByTheCodeChecks()
		{
			// The container type, size and weight unit use codes no test has added, so the code
			// check reports all three as new.
			ApplyGatepass gp = new ApplyGatepass();
			gp.contInfo.s_type = "Q1";
			gp.contInfo.s_size = "Q2";
			gp.contInfo.weight.unitCode = "QKG";
			DataTable dtNew = Db.NewCodes(), dtTrader = new DataTable();
			bool show = false;

			Assert.True(new CompareGPIC(ref gp, ref dtNew, ref dtTrader).Start(ref show));
			Assert.True(show);
			Assert.Equal(3, dtNew.Rows.Count);

			InternalSqlMethod intSql = new InternalSqlMethod();
			// Each new-code row names the table it belongs in. Adding the code there, with a
			// description built from its Type, must clear the check.
			foreach (DataRow row in dtNew.Select())
			{
				StandardCode code = new StandardCode { s_code = row["Code"].ToString(), s_desc = "new " + row["Type"] };
				Assert.True(intSql.UpdateStandardCode(ref code, row["TableName"].ToString()), row["TableName"] + ": " + code.s_err);
			}
			Assert.True(new CompareGPIC(ref gp, ref dtNew, ref dtTrader).Start(ref show));
			// Run again on the same gatepass, the check finds nothing new, so show stays false.
			Assert.False(show);

			// The other tables the office can add to, each found by the same lookup.
			foreach (string table in new[] { "MW_Port_Code_Table", "MW_Cargo_Type_Code_Table", "MW_Ship_Type_Code_Table",
				"MW_Ship_Sub_Type_Code_Table", "MW_Country_Code_Table", "MW_Ship_Class_Code_Table", "EquipmentList",
				"port_gen_table", "CustomsStation", "Master_machine", "shift_category" })
			{
				// Every table gets the same code Q3 with a charge rate of 2. The code must be
				// absent before the save and found by MasterRecordExist after it.
				StandardCode code = new StandardCode { s_code = "Q3", s_desc = "new", d_charge_rate = 2 };
				Assert.False(intSql.MasterRecordExist(table, "Q3"), table);
				Assert.True(intSql.UpdateStandardCode(ref code, table), table + ": " + code.s_err);
				Assert.True(intSql.MasterRecordExist(table, "Q3"), table + ": " + intSql.errMsg);
			}
		}
	}
}
