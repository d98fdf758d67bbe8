/*
 * Checks the codes in a vessel application against master tables and collects the ones not found
 * into two tables owned by the caller. Unknown standard codes (port, ship type, country, class,
 * measurement units) go to the new-code table, and unknown trader codes (agents, owner,
 * conference, consortium, ship line) go to the trader-code table. Start clears both tables and
 * runs CompareInternalCode, which runs StandardCode and then InternalTraderCode, and reports
 * through its flag whether anything was collected. ErrMsg carries the failure text when the result
 * is false.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ra.port.DocClass;

namespace ra.port.eGatewayLib.CompareCode
{
	public class CompareVslIC
	{		
		private ApplyVessel appVsl = new ApplyVessel();
		
		/// <summary>
		/// Caller's table, filled by AddToNewCodeTable; it must already have TableName, Type, Code
		/// and Description columns or adding a row throws.
		/// </summary>
		private DataTable dtNewCode = new DataTable();
		/// <summary>
		/// Caller's table for trader codes not found; it needs id, type and remark columns.
		/// </summary>
		private DataTable dtTraderCode = new DataTable();

		private InternalSqlMethod intSql = new InternalSqlMethod();

		/// <summary>
		/// Empty after a run that succeeded; set by StandardCode, and replaced by the 3001 message
		/// when CompareInternalCode catches.
		/// </summary>
		public string ErrMsg = "";

		/// <summary>
		/// Keeps references to the given tables, so rows added here are seen by the caller.
		/// </summary>
		public CompareVslIC(ref ApplyVessel app, ref DataTable dtNew, ref DataTable dtTrader)
		{
			appVsl = app;
			dtNewCode = dtNew;
			dtTraderCode = dtTrader;
		}

		/// <summary>
		/// Clears the rows of both tables first so that a second run does not add to the previous
		/// results; the columns stay. bEnable receives the show flag.
		/// </summary>
		public bool Start(ref bool bEnable)
		{
			bool bStart = false;
			dtNewCode.Rows.Clear();
			dtTraderCode.Rows.Clear();
			bStart = CompareInternalCode(ref bEnable);
			return bStart;
		}

		public bool CompareInternalCode(ref bool lShow)
		{
			bool bCompInternal = false;
			try
			{
				ErrMsg = "";
				StandardCode();
				// StandardCode keeps its own exception in ErrMsg; rethrowing it here skips the
				// trader check and routes the text into the 3001 message.
				if(ErrMsg != "") throw new Exception(ErrMsg);
				InternalTraderCode();

				// The result is true in both branches and only lShow differs: one missing port
				// code and no trader errors gives true and true.
				if((dtNewCode.Rows.Count > 0 && dtNewCode != null)
					|| (dtTraderCode.Rows.Count > 0 && dtTraderCode != null))
				{
					bCompInternal = true;
					lShow = true;							
				}
				else
				{
					bCompInternal = true;
					lShow = false;
				}
			}
			catch(Exception e)
			{
				// Any exception lands here with both flags false, including one from
				// InternalTraderCode, which has no catch of its own.
				bCompInternal = false;
				lShow = false;
				ErrMsg = "3001 - Error catched CompareInternalCode() -> " + e.Source + ", " + e.Message;
			}
			return bCompInternal;
		}

		/// <summary>
		/// Nationality and flag are both looked up in the country table, and the seven measurement
		/// units also pass their description. An exception stops the remaining checks but keeps the
		/// rows already added.
		/// </summary>
		public void StandardCode()
		{
			try
			{
				if(!intSql.MasterRecordExist("MW_Port_Code_Table",appVsl.vslInfo.regPort)) AddToNewCodeTable("MW_Port_Code_Table","Port",appVsl.vslInfo.regPort,"");

				if(!intSql.MasterRecordExist("MW_Ship_Type_Code_Table",appVsl.vslInfo.shipType)) AddToNewCodeTable("MW_Ship_Type_Code_Table","Ship Type",appVsl.vslInfo.shipType,"");

				if(!intSql.MasterRecordExist("MW_Ship_Sub_Type_Code_Table",appVsl.vslInfo.shipSubType)) AddToNewCodeTable("MW_Ship_Sub_Type_Code_Table","Ship Sub Type",appVsl.vslInfo.shipSubType,"");

				if(!intSql.MasterRecordExist("MW_Country_Code_Table",appVsl.vslInfo.nationality)) AddToNewCodeTable("MW_Country_Code_Table","Nationality Code",appVsl.vslInfo.nationality,"");
				
				if(!intSql.MasterRecordExist("MW_Country_Code_Table",appVsl.vslInfo.shipFlag)) AddToNewCodeTable("MW_Country_Code_Table","Ship Flag Code",appVsl.vslInfo.shipFlag,"");
				
				if(!intSql.MasterRecordExist("MW_Ship_Class_Code_Table",appVsl.vslInfo.shipClass)) AddToNewCodeTable("MW_Ship_Class_Code_Table","Ship Class Code",appVsl.vslInfo.shipClass,"");
				
				if(!intSql.MasterRecordExist("Measurement",appVsl.vslInfo.vslMeasure.dwt.unitCode)) AddToNewCodeTable("Measurement","DWT Code",appVsl.vslInfo.vslMeasure.dwt.unitCode,appVsl.vslInfo.vslMeasure.dwt.unitDesc);
				
				if(!intSql.MasterRecordExist("Measurement",appVsl.vslInfo.vslMeasure.grt.unitCode)) AddToNewCodeTable("Measurement","GRT Code",appVsl.vslInfo.vslMeasure.grt.unitCode,appVsl.vslInfo.vslMeasure.grt.unitDesc);
				
				if(!intSql.MasterRecordExist("Measurement",appVsl.vslInfo.vslMeasure.nrt.unitCode)) AddToNewCodeTable("Measurement","NRT Code",appVsl.vslInfo.vslMeasure.nrt.unitCode,appVsl.vslInfo.vslMeasure.nrt.unitDesc);
				
				if(!intSql.MasterRecordExist("Measurement",appVsl.vslInfo.vslMeasure.loa.unitCode)) AddToNewCodeTable("Measurement","LOA Code",appVsl.vslInfo.vslMeasure.loa.unitCode,appVsl.vslInfo.vslMeasure.loa.unitDesc);
				
				if(!intSql.MasterRecordExist("Measurement",appVsl.vslInfo.vslMeasure.dispWeight.unitCode)) AddToNewCodeTable("Measurement","Display Weight Code",appVsl.vslInfo.vslMeasure.dispWeight.unitCode,appVsl.vslInfo.vslMeasure.dispWeight.unitDesc);
				
				if(!intSql.MasterRecordExist("Measurement",appVsl.vslInfo.vslMeasure.stdDraft.unitCode)) AddToNewCodeTable("Measurement","Standard Draft Code",appVsl.vslInfo.vslMeasure.stdDraft.unitCode,appVsl.vslInfo.vslMeasure.stdDraft.unitDesc);
				
				if(!intSql.MasterRecordExist("Measurement",appVsl.vslInfo.vslMeasure.beam.unitCode)) AddToNewCodeTable("Measurement","Beam Code",appVsl.vslInfo.vslMeasure.beam.unitCode,appVsl.vslInfo.vslMeasure.beam.unitDesc);
				
				if(!intSql.MasterRecordExist("Measurement",appVsl.vslInfo.vslMeasure.capacity.unitCode)) AddToNewCodeTable("Measurement","Capacity Code",appVsl.vslInfo.vslMeasure.capacity.unitCode,appVsl.vslInfo.vslMeasure.capacity.unitDesc);
				
				if(!intSql.MasterRecordExist("Measurement",appVsl.vslInfo.vslMeasure.berthDraft.unitCode)) AddToNewCodeTable("Measurement","Berth Draft Code",appVsl.vslInfo.vslMeasure.berthDraft.unitCode,appVsl.vslInfo.vslMeasure.berthDraft.unitDesc);
				
				if(!intSql.MasterRecordExist("Measurement",appVsl.vslInfo.vslMeasure.afterBerthDraft.unitCode)) AddToNewCodeTable("Measurement","Draft After Berthing Code",appVsl.vslInfo.vslMeasure.afterBerthDraft.unitCode,appVsl.vslInfo.vslMeasure.afterBerthDraft.unitDesc);
			}
			catch(Exception e)
			{
				ErrMsg = e.TargetSite + "- " + e.Message;
			}
		}

		/// <summary>
		/// A partner is checked only when it exists and its code is non-empty; SA and PSA both go
		/// against the ship agent file. Conference, consortium and ship line are read without a
		/// null check, so they must be set.
		/// </summary>
		public void InternalTraderCode()
		{					
			Partner sa = appVsl.vslInfo.sa;
			if(sa != null && sa.code != "")
			{
				if(!intSql.MasterRecordExist("MW_Ship_Agent_File",sa.code)) AddToTraderCodeTable("SA Code","Invalid SA Code.");
			}

			Partner psa = appVsl.vslInfo.psa;
			if(psa != null && psa.code != "")
			{
				if(!intSql.MasterRecordExist("MW_Ship_Agent_File",psa.code)) AddToTraderCodeTable("PSA Code","Invalid PSA Code.");
			}
			
			Partner shipOwner = appVsl.vslInfo.shipOwner;
			if(shipOwner != null && shipOwner.code != "")
			{
				if(!intSql.MasterRecordExist("MW_Ship_Owner_File",shipOwner.code)) AddToTraderCodeTable("Owner Code","Invalid Owner Code");
			}
			if(appVsl.vslInfo.conference.code != "")
			{
				if(!intSql.MasterRecordExist("Conference_Table",appVsl.vslInfo.conference.code)) AddToTraderCodeTable("Conference Code","Invalid Conference Code");
			}

			if(appVsl.vslInfo.consortium.code != "")
			{
				if(!intSql.MasterRecordExist("Consortium_Table",appVsl.vslInfo.consortium.code)) AddToTraderCodeTable("Consortium Code","Invalid Consortium Code");
			}

			if(appVsl.vslInfo.shipLine.code != "")
			{
				if(!intSql.MasterRecordExist("ShipLine_Table",appVsl.vslInfo.shipLine.code)) AddToTraderCodeTable("Shipline Code","Invalid Ship Line Code");
			}
		}

		/// <summary>
		/// An empty code is not listed, so a blank optional field never appears as a new code even
		/// when its lookup fails.
		/// </summary>
		private void AddToNewCodeTable(string TableName,string code_type,string Code,string desc)
		{
			if(Code == "") return;
			DataRow dr = dtNewCode.NewRow();
			dr["TableName"] = TableName;
			dr["Type"] = code_type;
			dr["Code"] = Code;
			dr["Description"] = desc;
			dtNewCode.Rows.Add(dr);
		}

		private void AddToTraderCodeTable(string type,string remark)
		{
			DataRow dr = dtTraderCode.NewRow();
			// Numbers rows from 1 in the order they are added: the first missing code gets 1 and
			// the next gets 2.
			dr["id"] = dtTraderCode.Rows.Count + 1;
			dr["type"] = type;
			dr["remark"] = remark;
			dtTraderCode.Rows.Add(dr);
		}		
	}
}
