/*
 * Holds fixed code/description lists in one static DataSet shared by every instance and binds them
 * to combo boxes and grid value lists. The constructor builds each list, and each builder returns
 * early if its table already exists, so creating more instances adds no duplicate tables or rows.
 * The static combo helpers read the shared DataSet directly, so they find a table only after some
 * instance has been constructed; before that, SetCBODataSource binds a null source. ListForGrid
 * constructs an instance itself before reading, so its lists are always built.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace ra.port.eGatewayLib
{
	/// <summary>
	/// Fixed code lists for combo boxes and grids.
	/// </summary>
	public class SetSysFixArray
	{
		/// <summary>
		/// Static, so the lists are built once per process and shared by all instances and the
		/// static helpers.
		/// </summary>
		private static DataSet ds = new DataSet();

		/// <summary>
		/// Each builder is independent, so the order of these calls does not affect the result.
		/// </summary>
		public SetSysFixArray()
		{
			SetApplyStatus();
			SetApproveStatus();
			SetPayment();
			SetShift();
			SetType();
			SetVslType();
			SetContReqType();
			SetGatePassType();
			SetApplyStatus4scn();
		}

		/// <summary>
		/// Adds its columns and registers the table itself, which matches what AddDataColumn does
		/// for the other lists.
		/// </summary>
		private static void SetPayment()
		{
			if (ds.Tables.Contains("payment")) return;
			DataTable dt = new DataTable("payment");
			dt.Columns.Add("code");
			dt.Columns.Add("descr");
			ds.Tables.Add(dt);
			SetData("C", "Cash", "payment", ref dt);
			SetData("A", "Accounts", "payment", ref dt);
		}
		private static void SetContReqType()
		{
			if (ds.Tables.Contains("ContReqType")) return;
			DataTable dt = new DataTable("ContReqType");
			dt.Columns.Add("code");
			dt.Columns.Add("descr");
			ds.Tables.Add(dt);
			SetData("CI", "Customs Inspection", "ContReqType", ref dt);
			SetData("PC", "Precool Inspection", "ContReqType", ref dt);
			SetData("FU", "Fumigation", "ContReqType", ref dt);
			SetData("TC", "Transfer Container", "ContReqType", ref dt);
			SetData("WM", "Use Weight Machine", "ContReqType", ref dt);
		}
		private void SetGatePassType()
		{
			if (ds.Tables.Contains("GatePassType")) return;
			DataTable dt = new DataTable("GatePassType");
			AddDataColumn(ref dt);
			SetData("I", "IN", "GatePassType", ref dt);
			SetData("O", "OUT", "GatePassType", ref dt);
		}
		private static void SetApplyStatus()
		{
			if (ds.Tables.Contains("applyStatus")) return;
			DataTable dt = new DataTable("applyStatus");
			AddDataColumn(ref dt);
			SetData("N", "NEW", "applyStatus", ref dt);
			SetData("C", "CHANGE", "applyStatus", ref dt);
			SetData("X", "CANCEL", "applyStatus", ref dt);
		}
		/// <summary>
		/// Same codes as applyStatus plus S, kept in a separate table so the plain list does not
		/// offer S.
		/// </summary>
		private static void SetApplyStatus4scn()
		{
			if (ds.Tables.Contains("applyStatus4scn")) return;
			DataTable dt = new DataTable("applyStatus4scn");
			AddDataColumn(ref dt);
			SetData("N", "NEW", "applyStatus4scn", ref dt);
			SetData("C", "CHANGE", "applyStatus4scn", ref dt);
			SetData("X", "CANCEL", "applyStatus4scn", ref dt);
			SetData("S", "CHANGE SA", "applyStatus4scn", ref dt);
		}
		private static void SetApproveStatus()
		{
			if (ds.Tables.Contains("approveStatus")) return;
			DataTable dt = new DataTable("approveStatus");
			AddDataColumn(ref dt);
			SetData("P", "PENDING", "approveStatus", ref dt);
			SetData("A", "ACCEPT", "approveStatus", ref dt);
			SetData("R", "REJECT", "approveStatus", ref dt);
		}
		private static void SetShift()
		{
			if (ds.Tables.Contains("shift")) return;
			DataTable dt = new DataTable("shift");
			AddDataColumn(ref dt);
			SetData("1", "0800", "shift", ref dt);
			SetData("2", "1600", "shift", ref dt);
			SetData("3", "2400", "shift", ref dt);
		}
		private static void SetType()
		{
			if (ds.Tables.Contains("Type")) return;
			DataTable dt = new DataTable("Type");
			AddDataColumn(ref dt);
			SetData("L", "Loading", "Type", ref dt);
			SetData("D", "Discharge", "Type", ref dt);
		}
		private static void SetVslType()
		{
			if (ds.Tables.Contains("vslType")) return;
			DataTable dt = new DataTable("vslType");
			AddDataColumn(ref dt);
			SetData("C", "Containerized", "vslType", ref dt);
			SetData("V", "Conventional", "vslType", ref dt);
			SetData("T", "Tugboat", "vslType", ref dt);
		}
		/// <summary>
		/// Columns are added as code then descr, and SetData writes by position 0 and 1, so this
		/// order is required. The table is registered here because SetData looks it up by name in
		/// the shared DataSet.
		/// </summary>
		private static void AddDataColumn(ref DataTable dtb)
		{
			dtb.Columns.Add("code");
			dtb.Columns.Add("descr");
			ds.Tables.Add(dtb);
		}
		/// <summary>
		/// The row is created from the table found by sTableName in the shared DataSet, so that
		/// table must already be registered.
		/// </summary>
		private static void SetData(string code, string descr, string sTableName, ref DataTable dt)
		{
			DataRow dr = ds.Tables[sTableName].NewRow();
			dr[0] = code;
			dr[1] = descr;
			ds.Tables[sTableName].Rows.Add(dr);
		}

		public static void SetPaymentCbo(ref ComboBox cbo)
		{
			SetCBODataSource(ref cbo, "payment");
		}
		public static void SetShiftCbo(ref ComboBox cbo)
		{
			SetCBODataSource(ref cbo, "shift");
		}
		public static void SetTypeCbo(ref ComboBox cbo)
		{
			SetCBODataSource(ref cbo, "Type");
		}
		public static void SetVslType(ref ComboBox cbo)
		{
			SetCBODataSource(ref cbo, "vslType");
		}
		public static void SetApplyStatusCbo4scn(ref ComboBox cbo)
		{
			SetCBODataSource(ref cbo, "applyStatus4scn");
		}
		public static void SetApplyStatusCbo(ref ComboBox cbo)
		{
			SetCBODataSource(ref cbo, "applyStatus");
		}
		public static void SetGatePassTypeCbo(ref ComboBox cbo)
		{
			SetCBODataSource(ref cbo, "GatePassType");
		}
		public static void SetApproveStatusCbo(ref ComboBox cbo)
		{
			SetCBODataSource(ref cbo, "approveStatus");
		}
		public static void SetContReqTypeCbo(ref ComboBox cbo)
		{
			SetCBODataSource(ref cbo, "ContReqType");
		}
		/// <summary>
		/// Each combo gets its own DataView, so two combos bound to the same list keep separate
		/// selections. An unknown table name binds null while still setting the member names.
		/// </summary>
		private static void SetCBODataSource(ref ComboBox cbo, string tableName)
		{
			DataTable dt = ds.Tables[tableName];
			cbo.DataSource = dt == null ? null : new DataView(dt);
			cbo.ValueMember = "code";
			cbo.DisplayMember = "descr";
		}
		/// <summary>
		/// Binds the caller's table as is, with the caller's value and display column names.
		/// </summary>
		public static void SetCBODataSource(ref ComboBox cbo, ref DataTable dt, string valMember, string disMember)
		{
			cbo.DataSource = dt;
			cbo.ValueMember = valMember;
			cbo.DisplayMember = disMember;
		}

		/// <summary>
		/// Returns null for a name that has no table.
		/// </summary>
		public DataTable GetTable(string tableName)
		{
			return ds.Tables[tableName];
		}

		/// <summary>
		/// A new instance is created first so the shared tables are certain to exist. Each row
		/// becomes one item with code as the data value and descr as the shown text, in table
		/// order. An unknown table name gives a null table, and the loop then throws.
		/// </summary>
		public static Infragistics.Win.ValueList ListForGrid(string tableName)
		{
			Infragistics.Win.ValueList vList = new Infragistics.Win.ValueList();
			SetSysFixArray sysArr = new SetSysFixArray();
			DataTable dt = sysArr.GetTable(tableName);
			for (int i = 0; i < dt.Rows.Count; i++)
			{
				vList.ValueListItems.Add(dt.Rows[i]["code"].ToString(), dt.Rows[i]["descr"].ToString());
			}
			return vList;
		}
	}
}
