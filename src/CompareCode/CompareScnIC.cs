/*
 * Checks the codes in a ship call application against the port's master tables and records the
 * unknown ones in two DataTables the caller owns. One table holds standard codes: ports, ship
 * types, countries, customs stations, measurement units and cargo types. The other holds trader
 * codes: agents, owner, charterer, conference, consortium and ship line. Start clears both tables
 * and calls CompareInternalCode, which runs StandardCode and then InternalTraderCode. Every lookup
 * goes through InternalSqlMethod.MasterRecordExist with a table name and a code, and lShow tells
 * the caller whether anything was found.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Data;
using System.Data.Odbc;
using ra.port.DocClass;

namespace ra.port.eGatewayLib.CompareCode
{
	public class CompareScnIC
	{
		ApplySCN appScn = new ApplySCN();
		DataTable dtNewCode = new DataTable();
		DataTable dtTraderCode = new DataTable();
        InternalSqlMethod intSql = new InternalSqlMethod();
		public string ErrMsg = "";

		/// <summary>
		/// Only the references are stored, so the private helpers write straight into the caller's
		/// tables.
		/// </summary>
		public CompareScnIC(ref ApplySCN app, ref DataTable dtNew, ref DataTable dtTrader)
		{
			appScn = app;
			dtNewCode = dtNew;
			dtTraderCode = dtTrader;
		}

		public bool Start(ref bool bEnable)
		{
			bool retVal = false;

			// Both tables are cleared so that rows from an earlier application do not mix with
			// this one.
			dtNewCode.Rows.Clear();
			dtTraderCode.Rows.Clear();
			retVal = CompareInternalCode(ref bEnable);

			return retVal;
		}

		/// <summary>
		/// Compare the data submited from ship agent with port's MW20 database
		/// </summary>
        public bool CompareInternalCode(ref bool lShow)
        {
            bool retVal = false;
            try
            {
                    // An exception in StandardCode is passed on to the catch below, which returns
                    // false.
                    StandardCode();
                    // InternalTraderCode has no catch of its own, so a failed trader lookup also
                    // ends in the catch below and gives false.
                    InternalTraderCode();
                    // When no exception occurs retVal is true. lShow alone reports whether there
                    // is anything to show.
                    if ((dtNewCode.Rows.Count > 0 && dtNewCode != null) || (dtTraderCode.Rows.Count > 0 && dtTraderCode != null))
                    {
                        retVal = true;
                        lShow = true;
                    }
                    else
                    {
                        retVal = true;
                        lShow = false;
                    }
            }
            catch (Exception err)
            {
                retVal = false;
                lShow = false;
                // ErrMsg is overwritten here, so the caller sees this 3001 message even when
                // StandardCode had already set its own.
                ErrMsg = "3001 - Error catched CompareInternalCode() -> " + err.Source + ", " + err.Message;
            }
            return retVal;
        }

		public void StandardCode()
		{
            try
            {
                // Every check follows the same pattern. A code that is absent from the named
                // master table gets one row in dtNewCode, labelled with the field it came from.
                // Empty codes are still looked up, but AddToNewCodeTable drops them.
                if (!intSql.MasterRecordExist("MW_Port_Code_Table", appScn.scnInfo.lastPort))
                    AddToNewCodeTable("MW_Port_Code_Table", "Last Port Code", appScn.scnInfo.lastPort, "","");
                if (!intSql.MasterRecordExist("MW_Port_Code_Table", appScn.scnInfo.nextPort))
                    AddToNewCodeTable("MW_Port_Code_Table", "Next Port Code", appScn.scnInfo.nextPort, "", "");
                if (!intSql.MasterRecordExist("MW_Port_Code_Table", appScn.scnInfo.vslInfo.regPort))
                    AddToNewCodeTable("MW_Port_Code_Table", "Register Port Code", appScn.scnInfo.vslInfo.regPort, "", "");
                if (!intSql.MasterRecordExist("MW_Port_Code_Table", appScn.scnInfo.finalPort))
                    AddToNewCodeTable("MW_Port_Code_Table", "Final Port Code", appScn.scnInfo.finalPort, "", "");
                if (!intSql.MasterRecordExist("MW_Port_Code_Table", appScn.scnInfo.entryPoint))
                    AddToNewCodeTable("MW_Port_Code_Table", "Entry Point Port Code", appScn.scnInfo.entryPoint, "", "");
                if (!intSql.MasterRecordExist("MW_Port_Code_Table", appScn.scnInfo.arrivalPort))
                    AddToNewCodeTable("MW_Port_Code_Table", "Arrival Port Code", appScn.scnInfo.arrivalPort, "", "");
                if (!intSql.MasterRecordExist("MW_Port_Code_Table", appScn.scnInfo.regPort))
                    AddToNewCodeTable("MW_Port_Code_Table", "Port Code", appScn.scnInfo.regPort, "", "");
                if (!intSql.MasterRecordExist("MW_Ship_Type_Code_Table", appScn.scnInfo.vslInfo.shipType))
                    AddToNewCodeTable("MW_Ship_Type_Code_Table", "Ship Type", appScn.scnInfo.vslInfo.shipType, "", "");
                if (!intSql.MasterRecordExist("MW_Ship_Sub_Type_Code_Table", appScn.scnInfo.vslInfo.shipSubType))
                    AddToNewCodeTable("MW_Ship_Sub_Type_Code_Table", "Ship Sub Type", appScn.scnInfo.vslInfo.shipSubType, "", "");
                // Nationality and flag are both checked against the country table. One unknown
                // country code used in both fields gives two rows.
                if (!intSql.MasterRecordExist("MW_Country_Code_Table", appScn.scnInfo.vslInfo.nationality))
                    AddToNewCodeTable("MW_Country_Code_Table", "Nationality Code", appScn.scnInfo.vslInfo.nationality, "", "");
                if (!intSql.MasterRecordExist("MW_Country_Code_Table", appScn.scnInfo.vslInfo.shipFlag))
                    AddToNewCodeTable("MW_Country_Code_Table", "Ship Flag Code", appScn.scnInfo.vslInfo.shipFlag, "", "");
                if (!intSql.MasterRecordExist("MW_Ship_Class_Code_Table", appScn.scnInfo.vslInfo.shipClass))
                    AddToNewCodeTable("MW_Ship_Class_Code_Table", "Ship Class Code", appScn.scnInfo.vslInfo.shipClass, "", "");

                if (!intSql.MasterRecordExist("CustomsStation", appScn.scnInfo.customStation))
                    AddToNewCodeTable("CustomsStation", "Custom Station Code", appScn.scnInfo.customStation, "", "");
                // For measurement units, the unit description from the application goes into the
                // Description column next to the code.
                if (!intSql.MasterRecordExist("Measurement", appScn.scnInfo.vslInfo.vslMeasure.dwt.unitCode))
                    AddToNewCodeTable("Measurement", "DWT Code", appScn.scnInfo.vslInfo.vslMeasure.dwt.unitCode, appScn.scnInfo.vslInfo.vslMeasure.dwt.unitDesc, "");
                if (!intSql.MasterRecordExist("Measurement", appScn.scnInfo.vslInfo.vslMeasure.grt.unitCode))
                    AddToNewCodeTable("Measurement", "GRT Code", appScn.scnInfo.vslInfo.vslMeasure.grt.unitCode, appScn.scnInfo.vslInfo.vslMeasure.grt.unitDesc, "");
                if (!intSql.MasterRecordExist("Measurement", appScn.scnInfo.vslInfo.vslMeasure.nrt.unitCode))
                    AddToNewCodeTable("Measurement", "NRT Code", appScn.scnInfo.vslInfo.vslMeasure.nrt.unitCode, appScn.scnInfo.vslInfo.vslMeasure.nrt.unitDesc, "");
                if (!intSql.MasterRecordExist("Measurement", appScn.scnInfo.vslInfo.vslMeasure.loa.unitCode))
                    AddToNewCodeTable("Measurement", "LOA Code", appScn.scnInfo.vslInfo.vslMeasure.loa.unitCode, appScn.scnInfo.vslInfo.vslMeasure.loa.unitDesc, "");
                if (!intSql.MasterRecordExist("Measurement", appScn.scnInfo.vslInfo.vslMeasure.dispWeight.unitCode))
                    AddToNewCodeTable("Measurement", "Display Weight Code", appScn.scnInfo.vslInfo.vslMeasure.dispWeight.unitCode, appScn.scnInfo.vslInfo.vslMeasure.dispWeight.unitDesc, "");
                if (!intSql.MasterRecordExist("Measurement", appScn.scnInfo.vslInfo.vslMeasure.stdDraft.unitCode))
                    AddToNewCodeTable("Measurement", "Standard Draft Code", appScn.scnInfo.vslInfo.vslMeasure.stdDraft.unitCode, appScn.scnInfo.vslInfo.vslMeasure.stdDraft.unitDesc, "");
                if (!intSql.MasterRecordExist("Measurement", appScn.scnInfo.vslInfo.vslMeasure.beam.unitCode))
                    AddToNewCodeTable("Measurement", "Beam Code", appScn.scnInfo.vslInfo.vslMeasure.beam.unitCode, appScn.scnInfo.vslInfo.vslMeasure.beam.unitDesc, "");
                if (!intSql.MasterRecordExist("Measurement", appScn.scnInfo.vslInfo.vslMeasure.capacity.unitCode))
                    AddToNewCodeTable("Measurement", "Capacity Code", appScn.scnInfo.vslInfo.vslMeasure.capacity.unitCode, appScn.scnInfo.vslInfo.vslMeasure.capacity.unitDesc, "");
                if (!intSql.MasterRecordExist("Measurement", appScn.scnInfo.vslInfo.vslMeasure.berthDraft.unitCode))
                    AddToNewCodeTable("Measurement", "Berth Draft Code", appScn.scnInfo.vslInfo.vslMeasure.berthDraft.unitCode, appScn.scnInfo.vslInfo.vslMeasure.berthDraft.unitDesc, "");
                if (!intSql.MasterRecordExist("Measurement", appScn.scnInfo.vslInfo.vslMeasure.afterBerthDraft.unitCode))
                    AddToNewCodeTable("Measurement", "Draft After Berthing Code", appScn.scnInfo.vslInfo.vslMeasure.afterBerthDraft.unitCode, appScn.scnInfo.vslInfo.vslMeasure.afterBerthDraft.unitDesc, "");

                // The lookup uses the cargo type, but the row's Code column gets the cargo code
                // and code_desc gets the cargo type. The empty-code skip in AddToNewCodeTable
                // therefore tests the cargo code. Each element must be a CargoInfo, or the cast
                // throws into the catch below.
                IEnumerator myEnumerator1 = appScn.scnInfo.cargo.GetEnumerator();
                while (myEnumerator1.MoveNext())
                {
                    ra.port.DocClass.CargoInfo cargoinfo = (CargoInfo)myEnumerator1.Current;
                    if (!intSql.MasterRecordExist("MW_Cargo_Type_Code_Table", cargoinfo.s_cargo_type))
                    AddToNewCodeTable("MW_Cargo_Type_Code_Table", "Discharge Cargo Type Code", cargoinfo.s_cargo_code, cargoinfo.s_cargo_desc, cargoinfo.s_cargo_type);
                }
                // This pass walks the same cargo collection under the Loading label. A cargo item
                // with an unknown type therefore gives two rows, one Discharge and one Loading.
                IEnumerator myEnumerator2 = appScn.scnInfo.cargo.GetEnumerator();
                while (myEnumerator2.MoveNext())
                {
                    ra.port.DocClass.CargoInfo cargoinfo = (CargoInfo)myEnumerator2.Current;
                    if (!intSql.MasterRecordExist("MW_Cargo_Type_Code_Table", cargoinfo.s_cargo_type))
                    AddToNewCodeTable("MW_Cargo_Type_Code_Table", "Loading Cargo Type Code", cargoinfo.s_cargo_code, cargoinfo.s_cargo_desc, cargoinfo.s_cargo_type);
                }
            }
            catch (Exception err)
            {
                ErrMsg = err.TargetSite + "- " + err.Message;
                // The rethrow hands the exception to CompareInternalCode, so the ErrMsg set just
                // above does not survive to the caller.
                throw;
            }
        }
		/// <summary>
		/// A partner is checked only when it is present and its code is not empty. Each failed
		/// check adds one row to dtTraderCode, not to dtNewCode.
		/// </summary>
		public void InternalTraderCode()
		{
			Partner pSA = appScn.sa;
			if (pSA!=null && pSA.code!="" )
			{
				if (!intSql.MasterRecordExist("MW_Ship_Agent_File",pSA.code))
					AddToTraderCodeTable("SA Code","Invalid SA Code.");
			}
            // The second agent is checked against the same ship agent file as the first.
            Partner pSA2 = appScn.sa2;
            if (pSA2 != null && pSA2.code != "")
            {
                if (!intSql.MasterRecordExist("MW_Ship_Agent_File", pSA2.code))
                    AddToTraderCodeTable("2nd SA Code", "Invalid SA Code");
            }
            Partner pPSA = appScn.psa;
            if (pPSA != null && pPSA.code != "")
            {
                if (!intSql.MasterRecordExist("MW_Ship_Agent_File", pPSA.code))
                    AddToTraderCodeTable("PSA Code", "Invalid PSA Code.");
            }
            Partner pOwner = appScn.owner;
            if (pOwner != null && pOwner.code != "")
            {
                if (!intSql.MasterRecordExist("MW_Ship_Owner_File", pOwner.code))
                    AddToTraderCodeTable("Owner Code", "Invalid Owner Code");
            }
            // The charterer is checked against the ship agent file, not the owner file.
            Partner pCharter = appScn.charterer;
            if (pCharter != null && pCharter.code != "")
            {
                if (!intSql.MasterRecordExist("MW_Ship_Agent_File", pCharter.code))
                    AddToTraderCodeTable("Charterer Code", "Invalid Charterer Code");
            }
            // These three checks need vslInfo and its conference, consortium and shipLine objects
            // to be non-null. Only their code is tested for empty.
            if (appScn.scnInfo.vslInfo.conference.code != "")
            {
                if (!intSql.MasterRecordExist("Conference_Table", appScn.scnInfo.vslInfo.conference.code))
                    AddToTraderCodeTable("Conference Code", "Invalid Conference Code");
            }
            if (appScn.scnInfo.vslInfo.consortium.code != "")
            {
                if (!intSql.MasterRecordExist("Consortium_Table", appScn.scnInfo.vslInfo.consortium.code))
                    AddToTraderCodeTable("Consortium Code", "Invalid Consortium Code");
            }
            if (appScn.scnInfo.vslInfo.shipLine.code != "")
            {
                if (!intSql.MasterRecordExist("ShipLine_Table", appScn.scnInfo.vslInfo.shipLine.code))
                    AddToTraderCodeTable("Shipline Code", "Invalid Ship Line Code");
            }    
        }

		private void AddToNewCodeTable(string TableName, string code_type, string Code, string desc,String remark)
		{
			// Skipping empty codes keeps unfilled fields out of the report, even though
			// StandardCode looks them up.
			if (Code == "" )
				return;
			DataRow dr = dtNewCode.NewRow();
			dr["TableName"] = TableName;
			dr["Type"] = code_type;
			dr["Code"] = Code;
			dr["Description"] = desc;
			dr["code_desc"] = remark;
			dtNewCode.Rows.Add(dr);
		}

		
		private void AddToTraderCodeTable(string type, string remark){
			DataRow dr = dtTraderCode.NewRow();
			// The ids run 1, 2, 3 in the order the checks fail, counted from the clear in Start.
			dr["id"] = dtTraderCode.Rows.Count+1;
			dr["type"] = type;
			dr["remark"] = remark;
			dtTraderCode.Rows.Add(dr);
		}

	}
}
