/*
 * Loads container documents from the container database into a caller-supplied DataSet, fills
 * their rows from a gateway application object, and writes the changed rows back. Each public
 * method runs the same sequence. It prepares adapters, opens the header and item tables by
 * reference number, applies the document through Set_Table, then updates header before items
 * inside one transaction. The gate pass method handles a single table instead. Results come back
 * as a bool, with the reason left in errMsg. The dt field, the adapters and errMsg are shared
 * instance state, so one instance should serve one call at a time.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

using ra.port.DocClass;

namespace ra.port.eGatewayLib
{
	/// <summary>
	/// Summary description for ContainerSqlMethod.
	/// </summary>
	public class ContainerSqlMethod
	{
		#region => Our Instance Variable

		/// <summary>
		/// Scratch reference to whichever DataSet table is currently being filled; the
		/// change-status method declares its own locals and leaves this field alone.
		/// </summary>
		private DataTable dt=null;
		/// <summary>
		/// Holds one adapter per document table; each method calls the matching Set...Ad method
		/// first so the adapter fields exist before OpenTable and UpdateTable receive them by ref.
		/// </summary>
		private ContainerAdapter		ContAdapter		=new ContainerAdapter();
		/// <summary>
		/// Written on each failure path but never cleared on success, so it is meaningful only
		/// after a method has returned false.
		/// </summary>
		public string errMsg="";
		/// <summary>
		/// Used to attach the open transaction to both adapters before updating and to detach it
		/// afterwards.
		/// </summary>
		private eGWSqlMethod gwSql = new eGWSqlMethod();
		/// <summary>
		/// Copies document fields into the opened DataTables; on failure it returns false and
		/// reports through its own errMsg, which is copied here.
		/// </summary>
		private Set_Table setTb = new Set_Table();
		#endregion

		public ContainerSqlMethod()
		{
		}

		/// <summary>
		/// Doubles every single quote so the value can sit inside a quoted SQL literal, for example
		/// AB'C becomes AB''C; a null input is returned as null.
		/// </summary>
		private static string SqlQuote(string value)
		{
			return value == null ? value : value.Replace("'", "''");
		}

		#region => UpdateToPortSys GatePass

		/// <summary>
		/// Opens the gate pass rows matching the EIR number under the DataSet name Contgatepass,
		/// lets Set_Table apply the application to them, then writes them back. It opens no
		/// transaction itself, and any exception is turned into errMsg and a false result.
		/// </summary>
		public bool UpdateToPortSysV2GatePass(ref ApplyGatepass app, ref DataSet ds)
		{
			bool valid=false;
			try
			{
				//Container GatePass
				ContAdapter.SetContGatePassAd();
				// The table is opened from gatepass but registered in the DataSet as Contgatepass,
				// which is the name used by the following lookup and update.
				string sql = "Select * from gatepass where gatepassno = '"+SqlQuote(app.s_eirNo)+"'";
				if (!PortSqlMethod.sqlCont.OpenTable("Contgatepass",sql,ref ds,ref ContAdapter.adContGatePass))
				{
					errMsg = PortSqlMethod.sqlCont.GetErrorMsg;
					return valid;
				}

				dt = ds.Tables["Contgatepass"];
				if(!setTb.Cont_GatePass(ref app,ref dt))
				{
					errMsg = setTb.errMsg;
					return valid;
				}
				
				if (!PortSqlMethod.sqlCont.UpdateTable("Contgatepass", ref ContAdapter.adContGatePass, ref ds))
				{
					PortSqlMethod.sqlCont.RollbackTrans();
					return valid;
				}

				valid = true;
			}
			catch(Exception er)
			{ 
				errMsg = er.TargetSite.Name+"\n"+er.Source+"\n"+er.Message;
				valid =false;
			}
			return valid;
		}

		#endregion

		#region => UpdateToPortSysV2 ChangeStatus

		/// <summary>
		/// Writes a change-status document as a header table plus an item table, both keyed by one
		/// reference number. Reads and in-memory edits happen first with no transaction. Writes
		/// then run inside a transaction, so the header and items are committed together or rolled
		/// back together.
		/// </summary>
		public bool UpdateToPortSysV2ChgStatus(ref ApplyChangeContStatus app, ref DataSet ds)
		{
			bool valid=false;
			// Records whether a transaction is open, so the catch block rolls back only when
			// BeginTrans has already run.
			bool bTrans = false;
			try
			{
				try
				{
					ContAdapter.SetContChgStatusAd();
				
					//=================Header=====
					string sql = "Select * from chgstatushdr where refno = '"+SqlQuote(app.sa.code.Trim()+app.auth.refNo.Trim())+"'";
					// The key is the trimmed agent code joined to the trimmed reference number,
					// for example " SA1 " and " 0042" give SA10042; the same key selects both
					// header and item rows.
					if (!PortSqlMethod.sqlCont.OpenTable("chgstatushdr",sql,ref ds,ref ContAdapter.adContChgStatusHdr))
					{
						errMsg = PortSqlMethod.sqlCont.GetErrorMsg;
						return valid;
					}
				
					//=================Item=========
					sql = "SELECT * from chgstatusitem where refno = '"+SqlQuote(app.sa.code.Trim()+app.auth.refNo.Trim())+"'";
					if (!PortSqlMethod.sqlCont.OpenTable("chgstatusitem",sql,ref ds,ref ContAdapter.adContChgStatusItm))
					{
						errMsg = PortSqlMethod.sqlCont.GetErrorMsg;
						return valid;
					}
					//=================Header
					DataTable dt = ds.Tables["chgstatushdr"];
					if(!setTb.ChgStatusHdr(ref app,ref dt))
					{
						errMsg = setTb.errMsg;
						return valid;
					}
					//================Item
					DataTable dt2 = ds.Tables["chgstatusitem"];
					if(!setTb.ChgStatusItm(ref app,ref dt2))
					{
						errMsg = setTb.errMsg;
						return valid;
					}
				
					// The transaction starts only after both tables are filled, so failures while
					// opening or filling return without anything to roll back.
					PortSqlMethod.sqlCont.BeginTrans();
					bTrans = true;
					// Binds the open transaction to the header and item adapters' commands, so
					// their UpdateTable calls take part in it; the finally block removes it again.
					gwSql.SetSqlTrans(PortSqlMethod.sqlCont.GetTransaction,ref ContAdapter.adContChgStatusHdr, true, true, true);
					gwSql.SetSqlTrans(PortSqlMethod.sqlCont.GetTransaction,ref ContAdapter.adContChgStatusItm, true, true, true);
				
					//===============Header
					if (!PortSqlMethod.sqlCont.UpdateTable("chgstatushdr", ref ContAdapter.adContChgStatusHdr, ref ds))
					{
						// A header failure rolls back before the items are attempted, so no
						// partial write is committed.
						PortSqlMethod.sqlCont.RollbackTrans();
						this.errMsg = PortSqlMethod.sqlCont.GetErrorMsg;
						return valid;
					}
					//================Item
					if (!PortSqlMethod.sqlCont.UpdateTable("chgstatusitem", ref ContAdapter.adContChgStatusItm, ref ds))
					{
						PortSqlMethod.sqlCont.RollbackTrans();
						this.errMsg = PortSqlMethod.sqlCont.GetErrorMsg;
						return valid;
					}
					// bTrans is cleared right after commit so the catch block cannot roll back a
					// transaction that has already been committed.
					PortSqlMethod.sqlCont.CommitTrans();
					bTrans = false;
					valid = true;
				}
				catch(Exception er)
				{ 
					// An exception after BeginTrans rolls back; one before it only records the
					// message.
					if (bTrans) PortSqlMethod.sqlCont.RollbackTrans();
					errMsg = er.TargetSite.Name+"\n"+er.Source+"\n"+er.Message;
					valid =false;
				}
			}
			finally
			{
				// Runs on every exit, including the early returns, so the adapters never keep a
				// reference to a finished transaction.
				gwSql.RemoveSqlTrans(ref ContAdapter.adContChgStatusHdr, true, true, true);
				gwSql.RemoveSqlTrans(ref ContAdapter.adContChgStatusItm, true, true, true);
			}

			return valid;
		}

		#endregion

		#region => UpdateToPortSysV2 SKELD

		/// <summary>
		/// Same header-then-items transactional flow as change status, applied to export header and
		/// item tables. Items are filled before the header, and errMsg prefixes name the failing
		/// table.
		/// </summary>
		public bool UpdateToPortSysV2SKELD(ref SK app, ref DataSet ds)
		{
			bool valid=false;
			bool bTrans = false;
			try
			{
				try
				{
					ContAdapter.SetContSkeldAd();
				
					//=================Header=====
					string sql = "Select * from exporthdr where refno = '"+SqlQuote(app.SA.code.Trim()+app.authInfo.refNo.Trim())+"'";
					if (!PortSqlMethod.sqlCont.OpenTable("Contexporthdr",sql,ref ds,ref ContAdapter.adContSkeldHdr))
					{
						errMsg = PortSqlMethod.sqlCont.GetErrorMsg;
						return valid;
					}
				
					//=================Item=========
					sql = "Select * from ExportItem where refno = '"+SqlQuote(app.SA.code.Trim()+app.authInfo.refNo.Trim())+"'";
					if (!PortSqlMethod.sqlCont.OpenTable("ContExportItem",sql,ref ds,ref ContAdapter.adContSkeldItm))
					{
						errMsg = PortSqlMethod.sqlCont.GetErrorMsg;
						return valid;
					}

					// Items are filled before the header here, while the update order below is
					// still header first.
					dt = ds.Tables["ContExportItem"];
					if(!setTb.Cont_SkeldItm(ref app,ref dt))
					{
						errMsg = "ContExportItem SetTable Err- "+setTb.errMsg;
						return valid;
					}
					//=================Header
					dt = ds.Tables["Contexporthdr"];
					if(!setTb.Cont_SkeldHdr(ref app,ref dt))
					{
						errMsg = "Contexporthdr SetTable Err- "+setTb.errMsg;
						return valid;
					}
				
					PortSqlMethod.sqlCont.BeginTrans();
					bTrans = true;
					gwSql.SetSqlTrans(PortSqlMethod.sqlCont.GetTransaction,ref ContAdapter.adContSkeldHdr, true, true, true);
					gwSql.SetSqlTrans(PortSqlMethod.sqlCont.GetTransaction,ref ContAdapter.adContSkeldItm, true, true, true);
				
					//===============Header
					if (!PortSqlMethod.sqlCont.UpdateTable("Contexporthdr", ref ContAdapter.adContSkeldHdr, ref ds))
					{
						PortSqlMethod.sqlCont.RollbackTrans();
						errMsg = "Update Contexporthdr - "+PortSqlMethod.sqlCont.GetErrorMsg;
						return valid;
					}
					//================Item
					if (!PortSqlMethod.sqlCont.UpdateTable("ContExportItem", ref ContAdapter.adContSkeldItm, ref ds))
					{
						PortSqlMethod.sqlCont.RollbackTrans();
						errMsg = "Update ContExportItem - "+PortSqlMethod.sqlCont.GetErrorMsg;
						return valid;
					}
					PortSqlMethod.sqlCont.CommitTrans();
					bTrans = false;
					valid = true;
				}
				catch(Exception er)
				{ 
					if (bTrans) PortSqlMethod.sqlCont.RollbackTrans();
					errMsg = er.TargetSite.Name+"\n"+er.Source+"\n"+er.Message;
					valid =false;
				}
			}
			finally
			{
				gwSql.RemoveSqlTrans(ref ContAdapter.adContSkeldHdr, true, true, true);
				gwSql.RemoveSqlTrans(ref ContAdapter.adContSkeldItm, true, true, true);
			}

			return valid;
		}

		#endregion

		#region => UpdateToPortSysV2 SKIDS

		/// <summary>
		/// Import version of the SKELD flow, with numbered prefixes in errMsg: Open Table1 to 4 for
		/// opening and filling failures, and UpdateTbl1 or UpdateTbl2 for write failures.
		/// </summary>
		public bool UpdateToPortSysV2SKIDS(ref SK app, ref DataSet ds)
		{
			bool valid=false;
			bool bTrans = false;
			try
			{
				try
				{
					ContAdapter.SetContSkidsAd();
				
					//=================Header=====
					string sql = "Select refno, scn, submiton, shipAgent from importhdr where refno = '"+SqlQuote(app.SA.code.Trim()+app.authInfo.refNo.Trim())+"'";
					// Only refno, scn, submiton and shipAgent are read, so the DataTable, and
					// whatever Set_Table writes back, is limited to these header columns.
					if (!PortSqlMethod.sqlCont.OpenTable("Contimporthdr",sql,ref ds,ref ContAdapter.adContSkidsHdr))
					{
						errMsg = "Open Table1: "+PortSqlMethod.sqlCont.GetErrorMsg;
						return valid;
					}
				
					//=================Item=========
					sql = "Select refno, scn, containerno, contStatus, Operator, contAgent, importer, size, contType, tonnage, unloaded,transhipment,restow,custom, disc_seq, ship_stow, stowage_pos from ImportItem where refno = '"+SqlQuote(app.SA.code.Trim()+app.authInfo.refNo.Trim())+"'";
					// The item query likewise names its columns explicitly, so any new import item
					// field must be added to this list before Set_Table can set it.
					if (!PortSqlMethod.sqlCont.OpenTable("ContImportItem",sql,ref ds,ref ContAdapter.adContSkidsItm))
					{
						errMsg = "Open Table2:"+PortSqlMethod.sqlCont.GetErrorMsg;
						return valid;
					}

					// As in SKELD, items are filled before the header, then written header first.
					dt = ds.Tables["ContImportItem"];
					if(!setTb.Cont_SkidsItm(ref app,ref dt))
					{
						errMsg = "Open Table3: "+setTb.errMsg;
						return valid;
					}
					//=================Header
					dt = ds.Tables["Contimporthdr"];
					if(!setTb.Cont_SkidsHdr(ref app,ref dt))
					{
						errMsg = "Open Table4: "+setTb.errMsg;
						return valid;
					}
				
					PortSqlMethod.sqlCont.BeginTrans();
					bTrans = true;
					gwSql.SetSqlTrans(PortSqlMethod.sqlCont.GetTransaction,ref ContAdapter.adContSkidsHdr, true, true, true);
					gwSql.SetSqlTrans(PortSqlMethod.sqlCont.GetTransaction,ref ContAdapter.adContSkidsItm, true, true, true);
				
					//===============Header
					if (!PortSqlMethod.sqlCont.UpdateTable("Contimporthdr", ref ContAdapter.adContSkidsHdr, ref ds))
					{
						PortSqlMethod.sqlCont.RollbackTrans();
						errMsg = "UpdateTbl1: "+PortSqlMethod.sqlCont.GetErrorMsg;
						return valid;
					}
					//================Item
					if (!PortSqlMethod.sqlCont.UpdateTable("ContImportItem", ref ContAdapter.adContSkidsItm, ref ds))
					{
						PortSqlMethod.sqlCont.RollbackTrans();
						errMsg = "UpdateTbl2: "+PortSqlMethod.sqlCont.GetErrorMsg;
						return valid;
					}
					PortSqlMethod.sqlCont.CommitTrans();
					bTrans = false;
					valid = true;
				}
				catch(Exception er)
				{ 
					if (bTrans) PortSqlMethod.sqlCont.RollbackTrans();
					errMsg = er.TargetSite.Name+"\n"+er.Source+"\n"+er.Message;
					valid =false;
				}
			}
			finally
			{
				gwSql.RemoveSqlTrans(ref ContAdapter.adContSkidsHdr, true, true, true);
				gwSql.RemoveSqlTrans(ref ContAdapter.adContSkidsItm, true, true, true);
			}
			return valid;
		}

		#endregion

		#region => Shift
		public bool UpdateToPortSysV2Shift(ref BookingPilot bp, ref DataSet ds)
		{
			return true;
		}
		#endregion

		#region => Stuffing
		/// <summary>
		/// Stuffing flow over Stuffhdr and Stuffitem, registered in the DataSet as ContStuffhdr and
		/// ContStuffitem. It uses the same open, fill, transactional header-then-items sequence as
		/// the export and import methods.
		/// </summary>
		public bool UpdateToPortSysV2Stuff(ref Stuff app, ref DataSet ds)
		{
			bool valid=false;
			bool bTrans = false;
			try
			{
				try
				{
					ContAdapter.SetContStuffAd();
				
					//=================Header=====
					string sql = "Select * from Stuffhdr where refno = '"+SqlQuote(app.SA.code.Trim()+app.authInfo.refNo.Trim())+"'";
					if (!PortSqlMethod.sqlCont.OpenTable("ContStuffhdr",sql,ref ds,ref ContAdapter.adContStuffHdr))
					{
						errMsg = PortSqlMethod.sqlCont.GetErrorMsg;
						return valid;
					}
				
					//=================Item=========
					sql = "Select * from Stuffitem where refno = '"+SqlQuote(app.SA.code.Trim()+app.authInfo.refNo.Trim())+"'";
					if (!PortSqlMethod.sqlCont.OpenTable("ContStuffitem",sql,ref ds,ref ContAdapter.adContStuffItm))
					{
						errMsg = PortSqlMethod.sqlCont.GetErrorMsg;
						return valid;
					}
					//============Item
					dt = ds.Tables["ContStuffitem"];
					// The ST code is passed to the same Set_Table routines that unstuffing calls
					// with UST, so both documents share one filling routine, selected by this
					// code.
					if(!setTb.Cont_StuffItm(ref app,ref dt,"ST"))
					{
						errMsg = setTb.errMsg;
						return valid;
					}
					//============Header
					dt = ds.Tables["ContStuffhdr"];
					if(!setTb.Cont_StuffHdr(ref app,ref dt,"ST"))
					{
						errMsg = setTb.errMsg;
						return valid;
					}
				
					PortSqlMethod.sqlCont.BeginTrans();
					bTrans = true;
					gwSql.SetSqlTrans(PortSqlMethod.sqlCont.GetTransaction,ref ContAdapter.adContStuffHdr, true, true, true);
					gwSql.SetSqlTrans(PortSqlMethod.sqlCont.GetTransaction,ref ContAdapter.adContStuffItm, true, true, true);
				
					//===============Header
					if (!PortSqlMethod.sqlCont.UpdateTable("ContStuffhdr", ref ContAdapter.adContStuffHdr, ref ds))
					{
						PortSqlMethod.sqlCont.RollbackTrans();
						errMsg = PortSqlMethod.sqlCont.GetErrorMsg;
						return valid;
					}
					//================Item
					if (!PortSqlMethod.sqlCont.UpdateTable("ContStuffitem", ref ContAdapter.adContStuffItm, ref ds))
					{
						PortSqlMethod.sqlCont.RollbackTrans();
						errMsg = PortSqlMethod.sqlCont.GetErrorMsg;
						return valid;
					}
					PortSqlMethod.sqlCont.CommitTrans();
					bTrans = false;
					valid = true;
				}
				catch(Exception er)
				{ 
					if (bTrans) PortSqlMethod.sqlCont.RollbackTrans();
					errMsg = er.TargetSite.Name+"\n"+er.Source+"\n"+er.Message;
					valid =false;
				}
			}
			finally
			{
				gwSql.RemoveSqlTrans(ref ContAdapter.adContStuffHdr, true, true, true);
				gwSql.RemoveSqlTrans(ref ContAdapter.adContStuffItm, true, true, true);
			}
			return valid;
		}
		#endregion

		#region => Unstuffing
		/// <summary>
		/// Mirrors stuffing but opens Unstuffhdr and Unstuffitem with the unstuffing adapters; the
		/// Stuff object is filled through the shared routines with the UST code.
		/// </summary>
		public bool UpdateToPortSysV2Unstuff(ref Stuff app, ref DataSet ds)
		{
			bool valid=false;
			bool bTrans = false;
			try
			{
				try
				{
					ContAdapter.SetContUnstuffAd();
				
					//=================Header=====
					string sql = "Select * from Unstuffhdr where refno = '"+SqlQuote(app.SA.code.Trim()+app.authInfo.refNo.Trim())+"'";
					if (!PortSqlMethod.sqlCont.OpenTable("ContUnstuffhdr",sql,ref ds,ref ContAdapter.adContUnstuffHdr))
					{
						errMsg = PortSqlMethod.sqlCont.GetErrorMsg;
						return valid;
					}
				
					//=================Item=========
					sql = "Select * from Unstuffitem where refno = '"+SqlQuote(app.SA.code.Trim()+app.authInfo.refNo.Trim())+"'";
					if (!PortSqlMethod.sqlCont.OpenTable("ContUnstuffitem",sql,ref ds,ref ContAdapter.adContUnstuffItm))
					{
						errMsg = PortSqlMethod.sqlCont.GetErrorMsg;
						return valid;
					}
					//============Item
					dt = ds.Tables["ContUnstuffitem"];
					// UST selects the unstuffing variant of the shared item and header filling.
					if(!setTb.Cont_StuffItm(ref app,ref dt,"UST"))
					{
						errMsg = setTb.errMsg;
						return valid;
					}
					//============Header
					dt = ds.Tables["ContUnstuffhdr"];
					if(!setTb.Cont_StuffHdr(ref app,ref dt,"UST"))
					{
						errMsg = setTb.errMsg;
						return valid;
					}
				
					PortSqlMethod.sqlCont.BeginTrans();
					bTrans = true;
					gwSql.SetSqlTrans(PortSqlMethod.sqlCont.GetTransaction,ref ContAdapter.adContUnstuffHdr, true, true, true);
					gwSql.SetSqlTrans(PortSqlMethod.sqlCont.GetTransaction,ref ContAdapter.adContUnstuffItm, true, true, true);
				
					//===============Header
					if (!PortSqlMethod.sqlCont.UpdateTable("ContUnstuffhdr", ref ContAdapter.adContUnstuffHdr, ref ds))
					{
						PortSqlMethod.sqlCont.RollbackTrans();
						errMsg = PortSqlMethod.sqlCont.GetErrorMsg;
						return valid;
					}
					//================Item
					if (!PortSqlMethod.sqlCont.UpdateTable("ContUnstuffitem", ref ContAdapter.adContUnstuffItm, ref ds))
					{
						PortSqlMethod.sqlCont.RollbackTrans();
						errMsg = PortSqlMethod.sqlCont.GetErrorMsg;
						return valid;
					}
					PortSqlMethod.sqlCont.CommitTrans();
					bTrans = false;
					valid = true;
				}
				catch(Exception er)
				{ 
					if (bTrans) PortSqlMethod.sqlCont.RollbackTrans();
					errMsg = er.TargetSite.Name+"\n"+er.Source+"\n"+er.Message;
					valid =false;
				}
			}
			finally
			{
				gwSql.RemoveSqlTrans(ref ContAdapter.adContUnstuffHdr, true, true, true);
				gwSql.RemoveSqlTrans(ref ContAdapter.adContUnstuffItm, true, true, true);
			}
			return valid;
		}
		#endregion
	}
}
