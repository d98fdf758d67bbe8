/*
 * Processes Book Open Top Loading applications ("BO" documents) between the eGateway tables and
 * the LCB_OTL table. For an incoming file, SaveIncomingOTL checks the requested status, then
 * records the incoming entry, the book_otl header and items, and an ACK outgoing entry in one
 * eGateway transaction. SaveOTL handles an application being edited or approved. It writes the
 * book_otl tables, adds or deletes LCB_OTL rows when the application is approved, and queues a
 * "BO" reply. All methods share appOTL and the DataSet ds. LoadOTLTable must fill ds before
 * SetOTLValue copies values into it and UpdateOTLTb writes it back. Failures are reported through
 * errMsg and bDeleteFile, not exceptions.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using Microsoft.Win32;

using ra.port.DocClass;

namespace ra.port.eGatewayLib
{
	public class ProcessOTL
	{
		/// <summary>
		/// The application being processed. SaveIncomingOTL and SaveOTL replace it with the
		/// caller's object, and every helper reads from it.
		/// </summary>
		public ApplyOpenTL appOTL = new ApplyOpenTL();
		private eGWSqlMethod gwSql = new eGWSqlMethod();
		private eGatewayAdapter gwAdapter = new eGatewayAdapter();
		private LCBAdapter lcbAdp = new LCBAdapter();		
		private LCBSqlMethod lcbSql = new LCBSqlMethod();
		private Read_Table readTb = new Read_Table();
		private Set_Table setTb = new Set_Table();
		/// <summary>
		/// Holds the "book_otl_hdr", "book_otl_itm" and "lcb_otl" tables between calls. The same
		/// DataSet is also passed to the gateway save and update calls.
		/// </summary>
		private DataSet ds = new DataSet();
		/// <summary>
		/// Starts true and is only ever set to false here. It is cleared when a save fails or when
		/// a rejected file could not be logged, telling the caller to keep the incoming file.
		/// </summary>
		public bool bDeleteFile = true;
		public string errMsg = "";
		private PortSqlMethod pSql = new PortSqlMethod();

		public ProcessOTL()
		{
		}

		/// <summary>
		/// Doubles single quotes so a value can sit inside a SQL string literal; for example a'b
		/// becomes a''b. A null stays null and then concatenates as an empty string.
		/// </summary>
		private static string Quote( string value )
		{
			return value == null ? null : value.Replace( "'", "''" );
		}
 
		public bool SaveIncomingOTL( ref ApplyOpenTL OTL, string fileName) 
		{
			bool bValid = false;
			try
			{
				appOTL = OTL;	

				// A rejected application has already been logged by ChkOTLStatus, so bDeleteFile
				// is left as that method set it.
				if ( !ChkOTLStatus( fileName ) ) return bValid;

				if ( !SaveIncOTL( fileName ) ) 
				{
					bDeleteFile = false;
					return bValid;
				}

				bValid = true;
			}
			catch (Exception e)
			{				
                errMsg  = e.TargetSite.Name + "\n";
                errMsg += e.Source + "\n";
                errMsg += e.Message;
				bValid = false;
			}

			return bValid;
		}

		/// <summary>
		/// When bAdd is true, it issues a new "BO" reference number and loads the tables for it.
		/// Otherwise the book_otl tables must already be in ds, for example from GetApplyOTL,
		/// because SetOTLValue reads them directly.
		/// </summary>
		public bool SaveOTL( bool bAdd, ref ApplyOpenTL OTL ) 
		{
			bool bValid = false;
			string sqlCmd = "";

			try
			{
				appOTL = OTL;

				if ( !CheckIsDone(appOTL.scn_no, appOTL.OTlList, appOTL.appHeader.apply_status) ) 
				{
					if ( bAdd ) 
					{					
						if ( !gwSql.NewDocRefNo( ref appOTL.appHeader.own_refNo, "Select * from book_otl_hdr", "BO" ) ) 
						{
							errMsg = gwAdapter.errMsg;
							return bValid;
						}

						if ( !LoadOTLTable() ) return bValid;
					}

					if (!SetOTLValue()) return bValid;

					if ( !UpdateOTLTb() ) return bValid;

					// LCB_OTL is touched only for approved ("A") applications. New or changed
					// applications rewrite the berth and SCN rows through the LCB adapter. A
					// cancellation deletes the SCN and berth rows whose Trx is 'I'.
					if ( appOTL.appHeader.approve_status == "A" ) 
					{
						if(appOTL.appHeader.apply_status == "N" || appOTL.appHeader.apply_status == "C")
						{
							if ( !LoadLCBOTLTable() ) return bValid; 
						
							if ( !SetLCBOTLValue() ) return bValid;

							if ( !PortSqlMethod.sqlLCB.UpdateTable( "LCB_OTL", ref lcbAdp.adOTL, ref ds ) ) 
							{
								errMsg = PortSqlMethod.sqlLCB.GetErrorMsg;
								return bValid;
							}
						}

						if(appOTL.appHeader.apply_status == "X")
						{
							sqlCmd = "DELETE LCB_OTL WHERE SCN_No='" + Quote(appOTL.scn_no) + "' AND Berth='" + Quote(appOTL.berth) + "' AND Trx = 'I'";
							if ( !PortSqlMethod.sqlLCB.ExecuteNonQuery(sqlCmd) ) 
							{
								errMsg = PortSqlMethod.sqlLCB.GetErrorMsg;
								return bValid;
							}

						}
					}

					// Any status other than pending "P" is copied to the incoming record, and a
					// "BO" reply is queued for the sender.
					if ( appOTL.appHeader.approve_status != "P" )  
					{
						if ( !UpdateIncomingStatus() ) return bValid;

						if ( !SaveOutgoing(true) ) return bValid;
					}

					bValid = true;
				} 
				else errMsg = "The job or Cargo is Done/Have been assign, Please select another job or cargo";
			}
			catch (Exception e)
			{				
                errMsg  = e.TargetSite + "\n";
                errMsg += e.Source + "\n";
                errMsg += e.Message;
			}

			return bValid;
		}

		/// <summary>
		/// The reference number is taken before the try block. The incoming record, book_otl rows
		/// and ACK are prepared first. The Incoming, book_otl and Outgoing tables are then written
		/// through their adapters inside one eGateway transaction.
		/// </summary>
		private bool SaveIncOTL( string fileName ) 
		{
			bool bValid = false;
			bool bTrans = false;
			gwSql.gwAdapter = gwAdapter;
	                          		
			if ( !gwSql.GetOwnRefNo( ref appOTL.appHeader.own_refNo, "BO" ) ) return bValid;

			try
			{
				if ( !SaveIncoming( fileName ) ) return bValid;

				if ( !LoadOTLTable() ) return bValid;

				if (!SetOTLValue()) return bValid;					


				if ( !SaveAck(	false ) ) return bValid;

				PortSqlMethod.sqlEGateway.BeginTrans();
				bTrans = true;
	                            		
				// Attaches the open transaction to each adapter's commands so that all four table
				// updates commit or roll back together. The finally block detaches them on every
				// path.
				gwSql.SetSqlTrans( PortSqlMethod.sqlEGateway.GetTransaction, ref gwAdapter.adIncoming, true, true, true );
				gwSql.SetSqlTrans( PortSqlMethod.sqlEGateway.GetTransaction, ref gwAdapter.adBookOTLHdr, true, true, true ); 
				gwSql.SetSqlTrans( PortSqlMethod.sqlEGateway.GetTransaction, ref gwAdapter.adBookOTLItm, true, true, true ); 
				gwSql.SetSqlTrans( PortSqlMethod.sqlEGateway.GetTransaction, ref gwAdapter.adOutgoing, true, true, true ); 
					                            		
				if ( !PortSqlMethod.sqlEGateway.UpdateTable( "Incoming", ref gwAdapter.adIncoming, ref ds ) )
				{
					PortSqlMethod.sqlEGateway.RollbackTrans();
					errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
					return bValid;
				}

				if ( !UpdateOTLTb() ) 
				{
					PortSqlMethod.sqlEGateway.RollbackTrans();
					errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
					return bValid;
				}

				if( !PortSqlMethod.sqlEGateway.UpdateTable( "Outgoing", ref gwAdapter.adOutgoing, ref ds ) ) 
				{
					PortSqlMethod.sqlEGateway.RollbackTrans();
					errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
					return bValid;
				}

				PortSqlMethod.sqlEGateway.CommitTrans(); 
				// Cleared right after the commit so the catch block never rolls back a transaction
				// that was already committed.
				bTrans = false;
				bValid = true;

			}
			catch (Exception e)
			{
				if (bTrans) PortSqlMethod.sqlEGateway.RollbackTrans();
				// If an exception occurs, the reference number taken at the start of this method
				// is released.
				gwSql.RevertOwnRefNo( "BO", ref ds );
                errMsg  = "3001 - " + e.TargetSite.Name + "\n";
                errMsg += e.Source + "\n";
                errMsg += e.Message;
			}
			finally
			{
				gwSql.RemoveSqlTrans( ref gwAdapter.adIncoming, true, true, true );
				gwSql.RemoveSqlTrans( ref gwAdapter.adBookOTLHdr, true, true, true ); 
				gwSql.RemoveSqlTrans( ref gwAdapter.adBookOTLItm, true, true, true ); 
				gwSql.RemoveSqlTrans( ref gwAdapter.adOutgoing, true, true, true ); 
			}

			return bValid;
		}

		/// <summary>
		/// Builds the incoming log record with status "P" and docType "BO". The last argument is
		/// true only for new ("N") applications. On success, tb.ownRefNo is copied back because the
		/// save may have changed it.
		/// </summary>
		private bool SaveIncoming( string fileName ) 
		{
			bool bValid = false;

			try
			{
				IncomingTb tb = new IncomingTb();

				tb.ownRefNo		= appOTL.appHeader.own_refNo;
				tb.rocNo			= appOTL.auth.rocNo;
				tb.userId		= appOTL.auth.userId;
				tb.fromId		= appOTL.sender.fromID;
				tb.refNo			= appOTL.auth.refNo;
				tb.snrf			= appOTL.sender.snrf;
				tb.agencyName	= appOTL.applicant.name;
				tb.applyOn		= appOTL.auth.applyDate;
				// Two-digit year, three-letter month and a 12-hour clock with AM/PM.
				tb.recvOn		= System.DateTime.Now.ToString("dd/MMM/yy hh:mm:ss tt");
				tb.fileName		= fileName;
				tb.docType		= "BO";
				tb.fileType		= "X";
				tb.status		= "P";
		
				bValid = gwSql.SaveIncoming( ref tb, ref ds, (appOTL.appHeader.apply_status == "N" )); 

				if (!bValid) 
					errMsg = gwSql.errMsg;
				else 
					appOTL.appHeader.own_refNo = tb.ownRefNo;
			}
			catch (Exception e)
			{
				errMsg = e.Source + "\n" + e.Message;
				bValid = false;
			}

			return bValid;
		}

		/// <summary>
		/// Queues a "BO" reply to the sender's mailbox (sender.fromID). It is not yet generated or
		/// sent, and retry starts at 1. The bUpdate argument is passed through unchanged to
		/// gwSql.SaveOutgoing.
		/// </summary>
		private bool SaveOutgoing( bool bUpdate ) 			
		{
			bool bValid = false;

			try
			{
				OutgoingTb tb = new OutgoingTb();

				tb.ownRefNo		= appOTL.appHeader.own_refNo;
				tb.docType		= "BO";
				tb.fileType		= "X";
				tb.toMailbox		= appOTL.sender.fromID;	//to id
				tb.rocNo			= appOTL.auth.rocNo;
				tb.userId		= appOTL.auth.userId; 
				tb.refNo			= appOTL.auth.refNo;
				tb.snrf			= appOTL.sender.snrf;
				tb.agencyName	= appOTL.applicant.name;
				tb.fileName		= "";
				tb.applyOn		= appOTL.auth.applyDate;
				tb.firstSendOn	= "";
				tb.retrySendOn	= "";
				tb.statusRemark	= "";
				tb.fileGenerated	= false;
				tb.retry			= 1;
				tb.send			= false;
				tb.sendErr		= false;
				tb.ediCoutner	= "";

				bValid = gwSql.SaveOutgoing( ref tb, ref ds, bUpdate ); 

				if (!bValid) errMsg = gwSql.errMsg;
			}
			catch (Exception e)
			{
				errMsg = e.Source + "\n" + e.Message;
				bValid = false;
			}

			return bValid;
		}

		/// <summary>
		/// Same as SaveOutgoing, except the entry is an "ACK" with an empty agency name. SaveIncOTL
		/// calls it with false.
		/// </summary>
		private bool SaveAck( bool bUpdate ) 			
		{
			bool bValid = false;

			try
			{
				OutgoingTb tb = new OutgoingTb();

				tb.ownRefNo		= appOTL.appHeader.own_refNo;
				tb.docType		= "ACK";		//ack
				tb.fileType		= "X";
				tb.toMailbox		= appOTL.sender.fromID;	//to id
				tb.rocNo			= appOTL.auth.rocNo;
				tb.userId		= appOTL.auth.userId; 
				tb.refNo			= appOTL.auth.refNo;
				tb.snrf			= appOTL.sender.snrf;
				tb.agencyName	= "";
				tb.fileName		= "";
				tb.applyOn		= appOTL.auth.applyDate;
				tb.firstSendOn	= "";
				tb.retrySendOn	= "";
				tb.statusRemark	= "";
				tb.fileGenerated	= false;
				tb.retry			= 1;
				tb.send			= false;
				tb.sendErr		= false;
				tb.ediCoutner	= "";

				bValid = gwSql.SaveOutgoing( ref tb, ref ds, bUpdate ); 

				if (!bValid) errMsg = gwSql.errMsg;
			}
			catch (Exception e)
			{
				errMsg = e.Source + "\n" + e.Message;
				bValid = false;
			}

			return bValid;
		}

		/// <summary>
		/// Copies approve_status into the incoming row that has the same own_refno.
		/// </summary>
		private bool UpdateIncomingStatus() 
		{
			bool bValid = false;

			 try
			{
 				string sql = "Update incoming set status = '"+Quote(appOTL.appHeader.approve_status) + "' where own_refno = '"+Quote(appOTL.appHeader.own_refNo)  +"'";

				bValid = PortSqlMethod.sqlEGateway.ExecuteNonQuery( sql );

				if ( !bValid ) errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
			}
			catch (Exception e)
			{
				errMsg = e.Source + "\n" + e.Message;
				bValid = false;
			}

			return bValid;
		}

		/// <summary>
		/// The header is written before the items. If the header update fails, the items are not
		/// attempted.
		/// </summary>
		private bool UpdateOTLTb() 
		{
			bool bValid = false;

			try
			{
				if ( !PortSqlMethod.sqlEGateway.UpdateTable( "book_otl_hdr", ref gwAdapter.adBookOTLHdr, ref ds ) )
				{
					errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
					return bValid;	              
				} 
	                          
				if ( !PortSqlMethod.sqlEGateway.UpdateTable( "book_otl_itm", ref gwAdapter.adBookOTLItm, ref ds ) )
				{
					errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
					return bValid;	              
				} 

				bValid = true;                     
			}
			catch (Exception e)
			{
				errMsg = e.Source + "\n" + e.Message;
				bValid = false;
			}

			return bValid;
		}

		/// <summary>
		/// Whether the job is done is judged from the current appOTL, not from ownRefNo, so appOTL
		/// must hold the same application. The header is deleted before the items, and these two
		/// statements are not grouped in a transaction here.
		/// </summary>
		public bool Delete( string ownRefNo )
		{
			bool bValid = false;

			try
			{
                
				if(!CheckIsDone(appOTL.scn_no, appOTL.OTlList, appOTL.appHeader.apply_status))
				{
					string sql = "Delete book_otl_hdr where own_refNo = '" + Quote(ownRefNo)+"'";

					if ( !PortSqlMethod.sqlEGateway.ExecuteNonQuery( sql ) ) 
					{
						errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
						return bValid;
					}

					sql = "Delete book_otl_itm where own_refNo = '" + Quote(ownRefNo)+"'";

					if ( !PortSqlMethod.sqlEGateway.ExecuteNonQuery( sql ) ) 
					{
						errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
						return bValid;
					}

					bValid = true;
				}
				else errMsg = "The Job is Done. Cannot Be delete";

			}
			catch (Exception e)
			{
                errMsg  = e.TargetSite + "\n";
                errMsg += e.Source + "\n";
                errMsg += e.Message;

				bValid = false;
			}

			return bValid;      
		}

		/// <summary>
		/// The local errMsg holds the rejection text sent to ProcessIncError, while this.errMsg
		/// receives database failures. A status other than N, C or X leaves bValid false and
		/// bStatus true, so it returns false without logging anything.
		/// </summary>
		private bool ChkOTLStatus( string fileName ) 
		{
			bool bValid = false;	
			bool bStatus = true;
			string errMsg = "";
			string sql = "";
			bool bExist = false;
	
			try
			{
				switch ( appOTL.appHeader.apply_status.ToUpper().Trim() ) 
				{
					case "N":	//new
						if ( CheckIsDone( appOTL.scn_no, appOTL.OTlList, appOTL.appHeader.apply_status) ) 
						{
							errMsg = "This job have been assign. please check back ";
							bStatus = false;
						} 
						else bValid = true;
						break;
					case "C":	//Change
						// A change or cancel is accepted only if an earlier application exists
						// with the same refNo, roc_no and user_Id, and its job is not done yet.
						sql = "Select own_refNo from book_otl_hdr where (refNo='"+ Quote(appOTL.auth.refNo) + "') and (roc_no='"+ Quote(appOTL.auth.rocNo) +"') and (user_Id='"+ Quote(appOTL.auth.userId) +"') ";

						if ( !PortSqlMethod.sqlEGateway.RecordExist( sql, ref bExist ) ) 
						{
							this.bDeleteFile = false;
							this.errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
							return bValid;	
						}

						if ( bExist ) 
						{
							if ( CheckIsDone(appOTL.scn_no, appOTL.OTlList, appOTL.appHeader.apply_status) ) 
								bStatus = false;
							else bValid = true;
						} 
						else 
						{
							errMsg = "No new Book Open Top Loading application apply before. Request for Changes is ignored.";
							bStatus = false;
						} 
						break;
					case "X":   //cancel
						sql = "Select own_refNo from book_otl_hdr where (refNo='"+ Quote(appOTL.auth.refNo) + "') and (roc_no='"+ Quote(appOTL.auth.rocNo) +"') and (user_Id='"+ Quote(appOTL.auth.userId) +"')";

						if ( !PortSqlMethod.sqlEGateway.RecordExist( sql, ref bExist ) ) 
						{
							this.bDeleteFile = false;
							this.errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
							return bValid;
						}

						if ( bExist ) 
						{
							if ( CheckIsDone(appOTL.scn_no, appOTL.OTlList, appOTL.appHeader.apply_status) ) 
								bStatus = false;
							else bValid = true;
						} 
						else 
						{
							errMsg = "No new Book Open Top Loading application apply before. Request for Cancel is ignored.";
							bStatus = false;
						}
						break;						
				}
				
				// Rejected applications are recorded through ProcessIncError as "BO" errors. If
				// that recording fails, the file is kept and its error message is reported
				// instead.
				if ( !bStatus ) 
				{
					ProcessIncError processErr = new ProcessIncError();

					processErr.SetErrorClass(appOTL.sender, appOTL.auth, fileName, errMsg, "BO", "");
					
					if ( !processErr.Start() ) 
					{
						bDeleteFile = false;
						this.errMsg = processErr.errMsg;
						return bValid;
					}
					this.errMsg = errMsg;
				}

				}
				catch (Exception e)
				{
					this.errMsg = "Error catch at ChkOTLStatus() : " + e.Source + ", " + e.Message;
					bValid = false;
				}

			return bValid;
		}

		/// <summary>
		/// Returns true at the first item that counts as done; an empty list returns false. For a
		/// new application, an item counts if its ReqDate is today or earlier, or if LCB_OTL
		/// already has the same SCN and cargo type. For other statuses, it counts if LCB_OTL has
		/// the same SCN and otl_no with RequestedDate up to today. A failed RecordExist call is
		/// treated as not found.
		/// </summary>
		public bool CheckIsDone( string scn_no, OpenTLList ot, string apply_status  )			// check the job whether has been change or cancel
		{
			bool bValid = false;
			bool b_Result = false;
			string sql = "";

			for ( int i = 0; i < ot.Count; i++ )
			{
				OpenTL otl = ot[i];

				if (apply_status == "N")
				{
					if ( Utility.ConvertStrToDateTime( otl.ReqDate ) <= System.DateTime.Today.Date ) 
					{
						//date have been passed
						b_Result = true;
						break;
					}
					else sql = "Select otl_no from LCB_OTL where (scn_no='" + Quote(scn_no) + "')  AND (cargoType = '" + Quote(otl.CargoType) + "')" ;
				}
				else
					sql = "Select otl_no from LCB_OTL where (scn_no='" + Quote(scn_no) + "') and (otl_no = '" + Quote(otl.OTL) + "') AND (RequestedDate <= '" + System.DateTime.Today.Date + "')" ;

				if ( PortSqlMethod.sqlLCB.RecordExist( sql, ref bValid ) ) 
				{	 
					if (bValid) 
					{
						b_Result = true;
						break;
					}
				}
			}
							
			return b_Result;
		}

		/// <summary>
		/// Sets the reference number, loads both book_otl tables into ds, and reads them back into
		/// appOTL's header and OTlList.
		/// </summary>
		public bool GetApplyOTL( string ownRefNo ) 
		{
			bool bValid = false;

			try
			{
				appOTL.appHeader.own_refNo = ownRefNo;

				if ( !LoadOTLTable() ) return bValid;

				System.Data.DataTable dt	= ds.Tables["book_otl_hdr"];

				if ( !readTb.Booking_OTL_Hdr( ref appOTL, ref dt ) ) 
				{
					errMsg = readTb.s_errMsg;
					return bValid;
				}

				dt = ds.Tables["book_otl_itm"];

				if ( !readTb.Booking_OTL_Itm( ref appOTL.OTlList, ref dt ) ) 
				{
					errMsg = readTb.s_errMsg;
					return bValid;
				}

				bValid = true;
			}
			catch (Exception e)
			{        	
                errMsg  = e.TargetSite + "\n";
                errMsg += e.Source + "\n";
                errMsg += e.Message;   
			}

			return bValid;
		}

		/// <summary>
		/// Prepares the book_otl adapters, then fills ds from two stored procedures keyed by
		/// appOTL's own_refNo. The header goes into "book_otl_hdr" and the items into
		/// "book_otl_itm". If the header load fails, the items are not loaded.
		/// </summary>
		public bool LoadOTLTable() 
		{
			bool bValid = false;

			try
			{
				gwAdapter.SetBookOTLAd();
			
				SqlParameter parameterName;

				parameterName = pSql.MakeParameter( "@own_refNo", appOTL.appHeader.own_refNo );
				if ( !pSql.RunProcedure("sp_GetBookOTLHdrByRefNo", "book_otl_hdr", PortSqlMethod.sqlEGateway.GetConnection, parameterName, ref ds) ) 
				{
					errMsg = pSql.e_msg;
					return bValid;	              
				}  
			
				parameterName = pSql.MakeParameter( "@own_refNo", appOTL.appHeader.own_refNo );
				if ( !pSql.RunProcedure("sp_GetBookOTLItmByRefNo", "book_otl_itm", PortSqlMethod.sqlEGateway.GetConnection, parameterName, ref ds) ) 
				{
					errMsg = pSql.e_msg;
					return bValid;	              
				}   

				bValid = true;
			}
			catch (Exception e)
			{
				errMsg = e.Source + "\n" + e.Message;
				bValid = false;
			}

			return bValid;
		}

		/// <summary>
		/// Requires LoadOTLTable first. It copies appOTL's header into book_otl_hdr and its items,
		/// tagged with own_refNo, into book_otl_itm.
		/// </summary>
		public bool SetOTLValue() 
		{
			bool bValid = false;

			try
			{
				System.Data.DataTable dt;
			
				dt	= ds.Tables["book_otl_hdr"];
				if ( !setTb.Booking_OTL_Hdr( ref appOTL, ref dt ) ) 
				{
					errMsg = setTb.errMsg;
					return bValid;
				}
			
				dt	= ds.Tables["book_otl_itm"];
				if ( !setTb.Booking_OTL_Itm( ref appOTL.OTlList, ref dt, appOTL.appHeader.own_refNo ) ) 
				{
					errMsg = setTb.errMsg;
					return bValid;
				}

				bValid = true;
			}
			catch (Exception e)
			{

				errMsg  = e.TargetSite + "\n";
				errMsg += e.Source + "\n";
				errMsg += e.Message;

				bValid = false;
			}

			return bValid;
		}

		/// <summary>
		/// Loads all LCB_OTL rows for the application's berth and SCN into ds as "lcb_otl" with
		/// lcbAdp.adOTL. SaveOTL later writes them back through the same adapter.
		/// </summary>
		public bool LoadLCBOTLTable() 
		{
			bool bValid = false;

			try
			{
				lcbAdp.SetLCBOTLAd();
			
				string sql = "Select * from LCB_OTL where (Berth = '" + Quote(appOTL.berth) + "') AND (SCN_No = '" + Quote(appOTL.scn_no) + "')";

				if ( !PortSqlMethod.sqlLCB.OpenTable( "lcb_otl", sql, ref ds, ref lcbAdp.adOTL ) ) 
				{
					errMsg = PortSqlMethod.sqlLCB.GetErrorMsg;
					return bValid;
				}
                         
				bValid = true;                     
			}
			catch (Exception e)
			{
				errMsg = e.Source + "\n" + e.Message;
				bValid = false;
			}

			return bValid;
		}

		/// <summary>
		/// Requires LoadLCBOTLTable first, since it fills ds.Tables["lcb_otl"] from appOTL.
		/// </summary>
		public bool SetLCBOTLValue() 
		{
			bool bValid = false;

			try
			{
				System.Data.DataTable dt;
			
				dt	= ds.Tables["lcb_otl"];

				if ( !setTb.LCB_OTL( ref appOTL, ref dt ) ) 
				{
					errMsg = setTb.errMsg;
					return bValid;
				}

				bValid = true;
			}
			catch (Exception e)
			{
				errMsg = e.TargetSite + "\n";
				errMsg += e.Source + "\n";
				errMsg += e.Message;
				bValid = false;
			}

			return bValid;
		}
	}
}
