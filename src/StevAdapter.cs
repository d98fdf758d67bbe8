/*
 * Builds the SqlDataAdapters used to write stevedoring gang bookings, with one adapter for booking
 * headers and one for booking items. Their insert, update and delete commands call stored
 * procedures on the stevedoring connection. One helper per table creates each command and attaches
 * parameters bound to DataTable columns. No select command is set, so filling the tables is left
 * to whoever uses these adapters.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;

using ra.port.DocClass;

namespace ra.port.eGatewayLib
{
	/// <summary>
	/// Summary description for StevAdapter.
	/// </summary>
	public class StevAdapter
	{
		//Set Instance Variable
		public SqlDataAdapter adGeneral;
		/// <summary>
		/// Header and item adapters are recreated by each SetStvBookGangAd call; before the first
		/// call they are null.
		/// </summary>
		public SqlDataAdapter adGangHdr;
		public SqlDataAdapter adGangItm;
		
		/// <summary>
		/// Set only by SetStvBookGangAd on an exception and never reset, so callers check it after
		/// building the adapters.
		/// </summary>
		public string errMsg="";
		public StevAdapter()
		{
		}
		#region => Set General Adapter
		/// <summary>
		/// Creates an adapter with no commands at all; the caller must assign whatever commands it
		/// needs.
		/// </summary>
		public void SetGeneralAd()
		{
			
			adGeneral = new SqlDataAdapter();
			
		}

		#endregion
		#region => Set BookGang Adapter

		/// <summary>
		/// Builds the header adapter and then the item adapter. An exception is caught rather than
		/// rethrown and recorded in errMsg, and if the header build throws, the item adapter is not
		/// rebuilt.
		/// </summary>
		public void SetStvBookGangAd()
		{
			try
			{
				setBG_HdrCmd();
				setBG_ItmCmd();
			}
			catch(Exception er)
			{
				errMsg = er.Source + "\n" + er.Message;
			}
		}
		
		#region => Book Gang Header

		/// <summary>
		/// Each of the three commands comes from the same parameter helper; the type argument
		/// decides which parameter sets it gets.
		/// </summary>
		private void setBG_HdrCmd()
		{
			adGangHdr = new SqlDataAdapter();
			
			// Book Gang Header
			SqlCommand iCmd = new SqlCommand();
			SqlCommand uCmd = new SqlCommand();
			SqlCommand dCmd = new SqlCommand();

			// The helper replaces iCmd through ref with a new command, so the assignment must
			// follow the call to pick up the configured object.
			setBG_hdrParameter(ref iCmd,"sp_InsertBookGang_Hdr","add");
			adGangHdr.InsertCommand = iCmd;

			setBG_hdrParameter(ref uCmd,"sp_UpdBookGang_Hdr","upd");
			adGangHdr.UpdateCommand = uCmd;

			setBG_hdrParameter(ref dCmd,"sp_DelBookGang_Hdr","del");
			adGangHdr.DeleteCommand = dCmd;
			
		}
		
		#endregion

		#region => Book Gang Item

		private void setBG_ItmCmd()
		{
			adGangItm = new SqlDataAdapter();
		
			SqlCommand iCmd = new SqlCommand();
			SqlCommand uCmd = new SqlCommand();
			SqlCommand dCmd = new SqlCommand();
			
			setBG_ItmParameter(ref iCmd,"sp_InsertBookGang_Itm","add");
			adGangItm.InsertCommand = iCmd;

			setBG_ItmParameter(ref uCmd,"sp_UpdBookGang_Itm","upd");
			adGangItm.UpdateCommand = uCmd;

			setBG_ItmParameter(ref dCmd,"sp_DelBookGang_Itm","del");
			adGangItm.DeleteCommand = dCmd;
		}
		
		#endregion

		#region => Set Book Gang Header Parameter

		/// <summary>
		/// Replaces cmd with a new stored-procedure command on the stevedoring connection and adds
		/// parameters by type. add gets the 20 current-value parameters, del gets only the 3
		/// Original_ key parameters, and upd gets all 23. Any value other than add or del behaves
		/// like upd.
		/// </summary>
		private void setBG_hdrParameter(ref SqlCommand cmd, string procName, string type)
		{
			cmd.Parameters.Clear();
			// The Parameters.Clear above acts on the command passed in; from here on, cmd refers
			// to this new command.
			cmd = new SqlCommand(procName,PortSqlMethod.sqlStv.GetConnection);
			cmd.CommandType = System.Data.CommandType.StoredProcedure;

			// Each parameter's source column maps it to the DataTable column of the same name, and
			// the adapter reads the row's current value at update time.
			if(type !="del")			
			{
				cmd.Parameters.Add(new SqlParameter("@book_No", 
					System.Data.SqlDbType.NVarChar, 20,"book_No"));
				cmd.Parameters.Add(new SqlParameter("@internal_scn",
					System.Data.SqlDbType.NVarChar,10,"internal_scn"));
				cmd.Parameters.Add(new SqlParameter("@scn_no",
					System.Data.SqlDbType.NVarChar,10,"scn_no"));
				cmd.Parameters.Add(new SqlParameter("@vsl_id",
					System.Data.SqlDbType.NVarChar,15,"vsl_id"));
				cmd.Parameters.Add(new SqlParameter("@vsl_name",
					System.Data.SqlDbType.NVarChar,50,"vsl_name"));
				
				cmd.Parameters.Add(new SqlParameter("@ref_no",
					System.Data.SqlDbType.NVarChar,20,"ref_no"));
				cmd.Parameters.Add(new SqlParameter("@sa",
					System.Data.SqlDbType.NVarChar,14,"sa"));
				cmd.Parameters.Add(new SqlParameter("@lsa",
					System.Data.SqlDbType.NVarChar,14,"lsa"));
				cmd.Parameters.Add(new SqlParameter("@dsa",
					System.Data.SqlDbType.NVarChar,14,"dsa"));
				cmd.Parameters.Add(new SqlParameter("@lfa",
					System.Data.SqlDbType.NVarChar,14,"lfa"));

				cmd.Parameters.Add(new SqlParameter("@dfa",
					System.Data.SqlDbType.NVarChar,14,"dfa"));
				cmd.Parameters.Add(new SqlParameter("@charge_to_acc",
					System.Data.SqlDbType.NVarChar,35,"charge_to_acc"));
				cmd.Parameters.Add(new SqlParameter("@split_charge",
					System.Data.SqlDbType.Bit,1,"split_charge"));
				
				cmd.Parameters.Add(new SqlParameter("@book_date",
					System.Data.SqlDbType.DateTime,8,"book_date"));
				
				cmd.Parameters.Add(new SqlParameter("@roc_no",
					System.Data.SqlDbType.NVarChar,10,"roc_no"));
				
				cmd.Parameters.Add(new SqlParameter("@user_id",
					System.Data.SqlDbType.NVarChar,10,"user_id"));
				cmd.Parameters.Add(new SqlParameter("@tally_clerk",
					System.Data.SqlDbType.NVarChar,14,"tally_clerk"));
				
				cmd.Parameters.Add(new SqlParameter("@applicant_name",
					System.Data.SqlDbType.NVarChar,50,"applicant_name"));
				cmd.Parameters.Add(new SqlParameter("@applicant_phone",
					System.Data.SqlDbType.NVarChar,15,"applicant_phone"));

				cmd.Parameters.Add(new SqlParameter("@done",
					System.Data.SqlDbType.Bit,1,"done"));
			}
			
			// Original_ parameters read DataRowVersion.Original, the values as loaded, so update
			// and delete find the stored row by book_No, internal_scn and scn_no even if those
			// columns were edited.
			if(type !="add")
			{
				cmd.Parameters.Add(new SqlParameter("@Original_book_No", 
					System.Data.SqlDbType.NVarChar, 20,System.Data.ParameterDirection.Input,
					false,0,0,	"book_No", System.Data.DataRowVersion.Original, null));
				cmd.Parameters.Add(new SqlParameter("@Original_internal_scn", 
					System.Data.SqlDbType.NVarChar, 10,System.Data.ParameterDirection.Input,
					false,0,0,	"internal_scn", System.Data.DataRowVersion.Original, null));
				cmd.Parameters.Add(new SqlParameter("@Original_scn_no", 
					System.Data.SqlDbType.NVarChar, 10,System.Data.ParameterDirection.Input,
					false,0,0,	"scn_no", System.Data.DataRowVersion.Original, null));
			}
		}

		#endregion
		
		#region => Set Book Gang Detail Parameter

		/// <summary>
		/// Same construction as the header helper for booking items: add has 10 current-value
		/// parameters, del has 5 Original_ parameters and upd has all 15.
		/// </summary>
		private void setBG_ItmParameter(ref SqlCommand cmd, string procName, string type)
		{
			cmd.Parameters.Clear();
			cmd = new SqlCommand(procName,PortSqlMethod.sqlStv.GetConnection);
			cmd.CommandType = System.Data.CommandType.StoredProcedure;

			if(type!="del")			
			{
				cmd.Parameters.Add(new SqlParameter("@scn_no", 
					System.Data.SqlDbType.NVarChar, 10,"scn_no"));
				cmd.Parameters.Add(new SqlParameter("@internal_scn",
					System.Data.SqlDbType.NVarChar,10,"internal_scn"));
				
				cmd.Parameters.Add(new SqlParameter("@book_No", 
					System.Data.SqlDbType.NVarChar, 20,"book_No"));
				cmd.Parameters.Add(new SqlParameter("@oprt_type",
					System.Data.SqlDbType.NVarChar,10,"oprt_type"));
				
				cmd.Parameters.Add(new SqlParameter("@gang_co",
					System.Data.SqlDbType.NVarChar,35,"gang_co"));
				cmd.Parameters.Add(new SqlParameter("@shift",
					System.Data.SqlDbType.NVarChar,5,"shift"));
				
				cmd.Parameters.Add(new SqlParameter("@required_on",
					System.Data.SqlDbType.DateTime,4,"required_on"));
							
				cmd.Parameters.Add(new SqlParameter("@no_of_gang",
					System.Data.SqlDbType.Int,4,"no_of_gang"));
				cmd.Parameters.Add(new SqlParameter("@request_no",
					System.Data.SqlDbType.NVarChar,15,"request_no"));
				cmd.Parameters.Add(new SqlParameter("@remark",
					System.Data.SqlDbType.NVarChar,250,"remark"));

			}
			
			// An item row is located by its original book_No, gang_co, oprt_type, required_on and
			// shift, so changing any of these still updates or deletes the row as it was loaded.
			if(type !="add")
			{
				cmd.Parameters.Add(new SqlParameter("@Original_book_No", 
					System.Data.SqlDbType.NVarChar, 20,System.Data.ParameterDirection.Input,
					false,0,0,	"book_No", System.Data.DataRowVersion.Original, null));
				cmd.Parameters.Add(new SqlParameter("@Original_gang_co",
					System.Data.SqlDbType.NVarChar,35,System.Data.ParameterDirection.Input,
					false,0,0,	"gang_co", System.Data.DataRowVersion.Original, null));
				cmd.Parameters.Add(new SqlParameter("@Original_oprt_type",
					System.Data.SqlDbType.NVarChar,10,System.Data.ParameterDirection.Input,
					false,0,0,	"oprt_type", System.Data.DataRowVersion.Original, null));
				cmd.Parameters.Add(new SqlParameter("@Original_required_on",
					System.Data.SqlDbType.DateTime,4,System.Data.ParameterDirection.Input,
					false,0,0,	"required_on", System.Data.DataRowVersion.Original, null));
				cmd.Parameters.Add(new SqlParameter("@Original_shift",
					System.Data.SqlDbType.NVarChar,5,System.Data.ParameterDirection.Input,
					false,0,0,	"shift", System.Data.DataRowVersion.Original, null));
			}

		}

		#endregion
		#endregion
	}
}
