/*
 * Looks up the master vessel record whose code matches the supplied vessel, compares the two
 * through CompareDataUtil into a "Comp_Vsl" table in ds, and reports the outcome through public
 * fields. Start runs the whole sequence, and VslExits, LOA_GRT and ErrMsg are meaningful only
 * after it returns.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ra.port.DocClass;
using static ra.port.eGatewayLib.PortSqlMethod;

namespace ra.port.eGatewayLib.CompareData
{
	public class CompareChangeVsl
	{
		private CompareDataUtil Cdata;
		private VesselInfo CprVsl;
		private VesselInfo MthVsl;
		public DataSet ds = new DataSet();
		private InternalAdapter IntAdapter = new InternalAdapter();
		public string ErrMsg = "";
		public bool VslExits = true;
		public bool LOA_GRT = true;
		private Read_Table Read = new Read_Table();

		public CompareChangeVsl(ref VesselInfo fVslInfo)
		{
			MthVsl = fVslInfo;
		}

		public bool Start()
		{
			bool Result = true;

			// Reset to an empty vessel so that, if the lookup fails, the comparison still runs
			// against blank values.
			CprVsl = new VesselInfo();
			GetMWVsl();

			DataTable dtC = ds.Tables.Add("Comp_Vsl");
			CompareVslData(ref dtC);

			//If not Compare with Mast Table - "Notifical" column = "" 
			if (ds.Tables["MW_Vessel_File"].Rows.Count == 0)
			{
				VslExits = false;

				foreach (DataRow dr in ds.Tables["Comp_Vsl"].Rows)
					dr["Compared"] = "";
			}

			foreach (DataRow dr in ds.Tables["Comp_Vsl"].Rows)
			{
				// Any comparison row for LOA or GRT clears LOA_GRT, which starts true and is never
				// set back.
				if (dr["Data"].ToString() == "LOA" || dr["Data"].ToString() == "GRT")
					LOA_GRT = false;
			}

			if (ErrMsg != "") Result = false;

			return Result;
		}
		#region "Get Data"
		private void GetMWVsl()
		{
			IntAdapter.SetMWVesselFileAd();
			// Single quotes are doubled so the code stays inside the SQL string literal.
			string vslId = MthVsl.vslID == null ? null : MthVsl.vslID.Replace("'", "''");
			string sql = "Select * from MW_VESSEL_FILE WHERE VESSEL_CODE ='" + vslId + "'";

			if (!sqlInternal.OpenTable("MW_Vessel_File", sql, ref ds, ref IntAdapter.adMwVesselFile))
				ErrMsg = sqlInternal.GetErrorMsg + " Open Connection";
			else
				CprVsl = Read.Compose_MW_Vessel_File(ref ds);
		}

		#endregion

		private void CompareVslData(ref DataTable dt)
		{
			try
			{
				Cdata = new CompareDataUtil(ref dt);

				//Compare 1st Page 
				Cdata.CompareVsl(CprVsl, MthVsl, "CVI");

				// Compare 2nd Page
				Cdata.CompareVslMeasure(CprVsl.vslMeasure, MthVsl.vslMeasure, "CVI");
			}
			catch (Exception E)
			{
				ErrMsg = E.TargetSite + ": " + E.Message;
			}		
		}
	}
}
