/*
 * Stores booking-berth applications in the gateway database. An incoming application goes through
 * SaveIncomingBB. First ChkBBStatus checks its apply status against existing book_berth rows,
 * writing an error file when it rejects. Then SaveIncBB stages incoming, book_berth and
 * acknowledgement rows in ds and writes them in one transaction. SaveBB handles later saves: it
 * writes book_berth, updates the berth in master_scn on approval, and for any approval status
 * other than "P" marks the incoming row and queues a reply. All steps share appBB and the DataSet
 * ds, so LoadBBTable must fill book_berth before SetBBValue and UpdateBBTb use it; failures return
 * false with errMsg set.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using ra.port.DocClass;

namespace ra.port.eGatewayLib
{
	/// <summary> Summary description for ProcessBB. </summary>
	public class ProcessBB
	{
		/// <summary>
		/// The application being processed; each public entry point overwrites it from its argument
		/// or from the database.
		/// </summary>
		public BookingBerth appBB = new BookingBerth();
		private eGWSqlMethod		gwSql = new eGWSqlMethod();
		private eGatewayAdapter		gwAdapter = new eGatewayAdapter();
		private InternalSqlMethod	intSql = new InternalSqlMethod();
		private InternalAdapter		intAdapter = new InternalAdapter();
		private PortSqlMethod		pSql = new PortSqlMethod();
		private Read_Table			readTb = new Read_Table();
		private Set_Table			setTb = new Set_Table();
		/// <summary>
		/// Shared across calls on this instance; holds book_berth from LoadBBTable plus the rows
		/// staged by SaveIncoming, SaveOutgoing and SaveAck.
		/// </summary>
		private DataSet ds = new DataSet();
		/// <summary>
		/// Cleared when a database or error-file failure occurs; a plain rejection that produced an
		/// error file leaves it true.
		/// </summary>
		public bool bDeleteFile = true;
		public string errMsg = "";

		public ProcessBB()
		{
		}

		/// <summary>
		/// Returns true only when the status check passes and the save succeeds. A rejection
		/// returns false with bDeleteFile untouched, while a failed save clears it.
		/// </summary>
		public bool SaveIncomingBB(ref BookingBerth BB, String fileName)
		{
			bool bRet = false;

			try
			{
				appBB = BB;
				if (!ChkBBStatus(fileName)) return bRet;
				if (!SaveIncBB(fileName)) 
				{
					this.bDeleteFile = false;
					return bRet;
				}

				bRet = true;
			
			}
			catch(Exception e)
			{
				this.errMsg = e.TargetSite.Name+"\n"+e.Source+"\n"+e.Message;
				bRet = false;
			}

			return bRet;
		}

		/// <summary>
		/// bAdd true allocates a new "BB" reference number and loads book_berth for it; with bAdd
		/// false ds must already hold book_berth, for example from GetApplyBB, or SetBBValue has no
		/// table.
		/// </summary>
		public bool SaveBB(bool bAdd, ref BookingBerth BB)
		{
			bool bRet = false;
			string sqlStmt="";
			try
			{
				appBB = BB;
				if (bAdd) 
				{
					if (!gwSql.NewDocRefNo(ref appBB.appHeader.own_refNo,"Select * from book_berth","BB"))
					{
						this.errMsg = gwSql.errMsg;
						return bRet;
					}
					if (!LoadBBTable()) return bRet;
				}
				if (!SetBBValue()) return bRet;
				if (!UpdateBBTb()) return bRet;
				// On approval "A", apply status "N" or "C" copies the requested berth into
				// master_scn for the SCN, and "X" clears it; update_on is written as dd/MMM/yyyy
				// text.
				if (appBB.appHeader.approve_status == "A")
				{
					String ctoday = System.DateTime.Now.ToString("dd/MMM/yyyy");
					if (appBB.appHeader.apply_status=="N" || appBB.appHeader.apply_status=="C")
					{
						sqlStmt = "UPDATE master_scn SET berth_no='" + SqlQuote(appBB.s_RequestedBerth)
							+ "' , update_on ='"+ctoday+"' WHERE scn_no ='" + SqlQuote(appBB.scnInfo.scnNo) + "' ";
						if (!PortSqlMethod.sqlEGateway.ExecuteNonQuery(sqlStmt))
						{
							this.errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
							return bRet;
						}
						
					}
					if (appBB.appHeader.apply_status=="X")
					{
						sqlStmt = "UPDATE master_scn SET berth_no='' , update_on ='"+ctoday+"'" +
							" WHERE scn_no ='" + SqlQuote(appBB.scnInfo.scnNo) + "' ";
						if (!PortSqlMethod.sqlEGateway.ExecuteNonQuery(sqlStmt))
						{
							this.errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
							return bRet;
						}
						
					}
				}
				// Any approval status other than "P" copies that status into the incoming row and
				// queues a BB reply with bUpdate true.
				if (appBB.appHeader.approve_status != "P")
				{
					if (!UpdateIncomingStatus()) return bRet;
					if (!SaveOutgoing(true)) return bRet;
				}

				bRet = true;

			}
			catch(Exception e)
			{
				this.errMsg = e.TargetSite+"\n"+e.Source+"\n"+e.Message;
			}

			return bRet;
		}


		//-------------------------
		//Private Method
		//-------------------------
		private static string SqlQuote(string value)
		{
			// Doubles single quotes so a value stays inside the '...' literals of the built SQL,
			// e.g. a'b becomes a''b; null becomes an empty string.
			return value == null ? "" : value.Replace("'", "''");
		}

		/// <summary>
		/// Gets the own reference number first and stages every row in ds before opening the
		/// transaction, so only the three table writes run inside it.
		/// </summary>
		private bool SaveIncBB(String fileName)
		{
			bool bRet = false;
			
			// Gives gwSql this instance's adapters, so SetSqlTrans and RemoveSqlTrans act on the
			// same adapters UpdateTable uses.
			gwSql.gwAdapter = gwAdapter;
			if (!gwSql.GetOwnRefNo(ref appBB.appHeader.own_refNo,"BB")) return bRet;
			bool bInTrans = false;
			try
			{
				if (!SaveIncoming(fileName)) return bRet;
				if (!LoadBBTable()) return bRet;
				if (!SetBBValue()) return bRet;
				if (!SaveAck(false)) return bRet;

				// The transaction is attached to all three adapters so the incoming, book_berth
				// and outgoing writes commit or roll back together.
				PortSqlMethod.sqlEGateway.BeginTrans();
				bInTrans = true;
				gwSql.SetSqlTrans(PortSqlMethod.sqlEGateway.GetTransaction,ref gwAdapter.adIncoming,true,true,true);
				gwSql.SetSqlTrans(PortSqlMethod.sqlEGateway.GetTransaction,ref gwAdapter.adBookBerth,true,true,true);
				gwSql.SetSqlTrans(PortSqlMethod.sqlEGateway.GetTransaction,ref gwAdapter.adOutgoing,true,true,true);

				// Writes Incoming, then book_berth, then Outgoing; a failure at any step rolls
				// back the earlier ones.
				if (!PortSqlMethod.sqlEGateway.UpdateTable("Incoming",ref gwAdapter.adIncoming, ref ds))
				{
					PortSqlMethod.sqlEGateway.RollbackTrans();
					this.errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
					return bRet;
				}
				
				if (!UpdateBBTb())
				{
					PortSqlMethod.sqlEGateway.RollbackTrans();
					this.errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
					return bRet;
				}

				if (!PortSqlMethod.sqlEGateway.UpdateTable("Outgoing",ref gwAdapter.adOutgoing, ref ds))
				{
					PortSqlMethod.sqlEGateway.RollbackTrans();
					this.errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
					return bRet;
				}

				PortSqlMethod.sqlEGateway.CommitTrans();
				bInTrans = false;
				bRet = true;
			}
			catch(Exception e)
			{
				// bInTrans keeps RollbackTrans from running when the exception came before
				// BeginTrans or after CommitTrans.
				if (bInTrans) PortSqlMethod.sqlEGateway.RollbackTrans();
				gwSql.RevertOwnRefNo("BB",ref ds);
				this.errMsg = e.TargetSite.Name+"\n"+e.Source+"\n"+e.Message;
			}
			finally
			{
				// Runs on every path, including early returns before BeginTrans, so the adapters
				// never keep a finished transaction.
				gwSql.RemoveSqlTrans(ref gwAdapter.adIncoming,true,true,true);
				gwSql.RemoveSqlTrans(ref gwAdapter.adBookBerth,true,true,true);
				gwSql.RemoveSqlTrans(ref gwAdapter.adOutgoing,true,true,true);
			}
			return bRet;
		}

		/// <summary>
		/// Builds the incoming row with status "P" and a 12-hour receive time (dd/MMM/yy hh:mm:ss
		/// tt), then stores it in ds through gwSql.
		/// </summary>
		private bool SaveIncoming(String fileName)
		{
			bool bRet = false;
			try
			{
				ra.port.DocClass.IncomingTb incTb = new ra.port.DocClass.IncomingTb();
				incTb.ownRefNo = appBB.appHeader.own_refNo;
				incTb.rocNo = appBB.auth.rocNo;
				incTb.userId = appBB.auth.userId;
				incTb.fromId = appBB.sender.fromID;
				incTb.refNo = appBB.auth.refNo;
				incTb.snrf = appBB.sender.snrf;
				incTb.agencyName = appBB.applicant.name;
				incTb.applyOn = appBB.auth.applyDate;
				incTb.recvOn = System.DateTime.Now.ToString("dd/MMM/yy hh:mm:ss tt");
				incTb.fileName = fileName;
				incTb.docType = "BB";
				incTb.fileType = "X";
				incTb.status = "P";

				// The flag is true only for a new application ("N"); on success the own reference
				// number is taken back from incTb.
				bRet = gwSql.SaveIncoming(ref incTb,ref ds,(appBB.appHeader.apply_status=="N")?true:false);
				if (!bRet)
					this.errMsg = gwSql.errMsg;
				else
					appBB.appHeader.own_refNo = incTb.ownRefNo;
			}
			catch(Exception e)
			{
				errMsg = e.Source+"\n"+e.Message;
				bRet = false;
			}

			return bRet;
		}//SaveIncoming

		/// <summary>
		/// Queues a BB reply for the sender's mailbox: retry 1, no file generated, not sent, with
		/// empty send times.
		/// </summary>
		private bool SaveOutgoing(bool bUpdate)
		{
			bool bRet = false;
			try
			{
				ra.port.DocClass.OutgoingTb outTb = new ra.port.DocClass.OutgoingTb();
				outTb.ownRefNo = appBB.appHeader.own_refNo;
				outTb.docType = "BB";
				outTb.fileType = "X";
				outTb.toMailbox = appBB.sender.fromID;
				outTb.rocNo = appBB.auth.rocNo;
				outTb.userId = appBB.auth.userId;
				outTb.refNo = appBB.auth.refNo;
				outTb.snrf = appBB.sender.snrf;
				outTb.agencyName = appBB.applicant.name;
				outTb.fileName = "";
				outTb.applyOn = appBB.auth.applyDate;
				outTb.firstSendOn = "";
				outTb.retrySendOn = "";
				outTb.statusRemark = "";
				outTb.fileGenerated = false;
				outTb.retry = 1;
				outTb.send = false;
				outTb.sendErr = false;
				outTb.ediCoutner = "";
				bRet = gwSql.SaveOutgoing(ref outTb,ref ds,bUpdate);
				if (!bRet) this.errMsg = gwSql.errMsg;
			}
			catch(Exception e)
			{
				errMsg = e.Source+"\n"+e.Message;
				bRet = false;
			}

			return bRet;
		}//SaveOutgoing

		/// <summary>
		/// Same row as SaveOutgoing but with docType "ACK" and an empty agency name; SaveIncBB
		/// calls it with bUpdate false.
		/// </summary>
		private bool SaveAck(bool bUpdate)
		{
			bool bRet = false;
			try
			{
				ra.port.DocClass.OutgoingTb outTb = new ra.port.DocClass.OutgoingTb();
				outTb.ownRefNo = appBB.appHeader.own_refNo;
				outTb.docType = "ACK";
				outTb.fileType = "X";
				outTb.toMailbox = appBB.sender.fromID;
				outTb.rocNo = appBB.auth.rocNo;
				outTb.userId = appBB.auth.userId;
				outTb.refNo = appBB.auth.refNo;
				outTb.snrf = appBB.sender.snrf;
				outTb.agencyName = "";
				outTb.fileName = "";
				outTb.applyOn = appBB.auth.applyDate;
				outTb.firstSendOn = "";
				outTb.retrySendOn = "";
				outTb.statusRemark = "";
				outTb.fileGenerated = false;
				outTb.retry = 1;
				outTb.send = false;
				outTb.sendErr = false;
				outTb.ediCoutner = "";
				bRet = gwSql.SaveOutgoing(ref outTb,ref ds,bUpdate);
				if (!bRet) this.errMsg = gwSql.errMsg;
			}
			catch(Exception e)
			{
				errMsg = e.Source+"\n"+e.Message;
				bRet = false;
			}

			return bRet;
		}//SaveAck

		/// <summary>
		/// Sets incoming.status to the approval status for this own reference number.
		/// </summary>
		private bool UpdateIncomingStatus()
		{
			bool bRet = false;
			try
			{
				String sqlStmt = "Update incoming set status = '"+SqlQuote(appBB.appHeader.approve_status)+"' where own_refno = '"+
							SqlQuote(appBB.appHeader.own_refNo)+"'";
				bRet = PortSqlMethod.sqlEGateway.ExecuteNonQuery(sqlStmt);
				if (!bRet) this.errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
			}
			catch(Exception e)
			{
				errMsg = e.Source+"\n"+e.Message;
				bRet = false;
			}

			return bRet;
		}

		/// <summary>
		/// Pushes the staged book_berth rows in ds through adBookBerth; it is transactional only
		/// when SaveIncBB has attached a transaction.
		/// </summary>
		private bool UpdateBBTb()
		{
			bool bRet = false;
			try
			{
				if (!PortSqlMethod.sqlEGateway.UpdateTable("book_berth",ref gwAdapter.adBookBerth, ref ds))
				{
					this.errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
					return bRet;
				}
								
				bRet = true;
			}
			catch(Exception e)
			{
				this.errMsg = e.Source+"\n"+e.Message;
				bRet = false;
			}

			return bRet;
		}

		/// <summary>
		/// Removes book_berth rows with this own reference number only; incoming and outgoing rows
		/// are left as they are.
		/// </summary>
		public bool Delete(string ownRefNo)
		{
			bool bRet = false;

			try
			{
				String sqlStmt = "Delete book_berth where own_refNo = '"+SqlQuote(ownRefNo)+"'";
				if (!PortSqlMethod.sqlEGateway.ExecuteNonQuery(sqlStmt))
				{
					this.errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
					return bRet;
				}
				
				bRet = true;
			}
			catch(Exception e)
			{
				this.errMsg = e.TargetSite+"\n"+e.Source+"\n"+e.Message;
				bRet = false;
			}

			return bRet;
		}

		/// <summary>
		/// Apply status is trimmed and uppercased. "N" passes only when no book_berth row matches
		/// refNo, roc_no and user_Id and the SCN has no ATA. "C" and "X" pass only when such a row
		/// exists. Any other status returns false without an error file.
		/// </summary>
		private bool ChkBBStatus(string fileName)
		{
			bool bRet = false;
			bool bChkNextStep = true;
			// This local shadows the field and holds the rejection reason for the error file; it
			// is copied to this.errMsg only after the file is written.
			String errMsg = "";
			string sqlStmt = "";
			bool bRecExist = false;

			try
			{
				switch (appBB.appHeader.apply_status.ToUpper().Trim())
				{
					case "N":
						sqlStmt = "Select refNo from book_berth where (refNo='"+SqlQuote(appBB.auth.refNo)+
							"') and (roc_no='"+SqlQuote(appBB.auth.rocNo)+"') and (user_Id='"+SqlQuote(appBB.auth.userId)+"')";
						if (!PortSqlMethod.sqlEGateway.RecordExist(sqlStmt,ref bRecExist))
						{
							this.bDeleteFile = false;
							this.errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
							return bRet;
						}
						if (bRecExist)
						{
							errMsg = "this RefNo have been be Assign. The NEW application will be ignored.";
							bChkNextStep = false;
						}
						else
						{
							//check ATA not exist
							sqlStmt = "SELECT scn_no FROM master_scn WHERE ata IS NOT NULL AND scn_no='"+SqlQuote(appBB.scnInfo.scnNo)+"'";
							// If the ATA query itself fails, neither flag changes, so the method
							// returns false with no error file and bDeleteFile still true.
							if (PortSqlMethod.sqlEGateway.RecordExist(sqlStmt,ref bRecExist))
							{
								if (bRecExist)
								{
									errMsg = "ATA have been be Assign. The NEW application will be ignored.";
									bChkNextStep = false;
								}
								else
									bRet=true;
							}
						}

						break;

					case "C":
						sqlStmt = "Select own_refNo from book_berth where (refNo='"+SqlQuote(appBB.auth.refNo)+
							"') and (roc_no='"+SqlQuote(appBB.auth.rocNo)+"') and (user_Id='"+SqlQuote(appBB.auth.userId)+"') ";
						if (!PortSqlMethod.sqlEGateway.RecordExist(sqlStmt,ref bRecExist))
						{
							this.bDeleteFile = false;
							this.errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
							return bRet;
						}
						if (!bRecExist)
						{
							errMsg = "No new Book Berth application apply before. Request for Changes is ignored.";
							bChkNextStep = false;
						}
						else
							bRet=true;

						break;

					case "X":
						sqlStmt = "Select own_refNo from book_berth where (refNo='"+SqlQuote(appBB.auth.refNo)+
							"') and (roc_no='"+SqlQuote(appBB.auth.rocNo)+"') and (user_Id='"+SqlQuote(appBB.auth.userId)+"')";
						if (!PortSqlMethod.sqlEGateway.RecordExist(sqlStmt,ref bRecExist))
						{
							this.bDeleteFile = false;
							this.errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
							return bRet;
						}
						if (!bRecExist)
						{
							errMsg = "No new Book Berth application apply before. Request for Cancel is ignored.";
							bChkNextStep = false;
						}
						else
							bRet=true;

						break;
				}
				// A rejection writes an error file for the sender and still returns false.
				if (!bChkNextStep)
				{
					//error, create error file;
					ProcessIncError incError = new ProcessIncError();
					incError.SetErrorClass(appBB.sender,appBB.auth,fileName,errMsg,"BB",appBB.sa.code);
					// If the error file cannot be written, the incoming file is kept.
					if (!incError.Start()) 
					{
						this.bDeleteFile = false;
						this.errMsg = incError.errMsg;
						return bRet;
					}
					this.errMsg = errMsg;
				}
			}
			catch(Exception e)
			{
				this.errMsg = "Error catch at ChkBBStatus() : "+e.Source+", "+e.Message;
				bRet = false;
			}

			return bRet;
		}

		/// <summary>
		/// Loads the stored row into ds and reads it back into appBB; ds stays filled, so a
		/// following SaveBB(false) can update it.
		/// </summary>
		public bool GetApplyBB(String ownRefNo)
		{
			bool bRet = false;
			try
			{
				appBB.appHeader.own_refNo = ownRefNo;
				if (!LoadBBTable()) return bRet;				
				DataTable dtBB = ds.Tables["book_berth"];
				if (!readTb.Booking_Berth(ref appBB,ref dtBB))
				{
					this.errMsg = readTb.s_errMsg;
					return bRet;
				}
				bRet = true;
			}
			catch(Exception e)
			{
				this.errMsg = e.TargetSite+"\n"+e.Source+"\n"+e.Message;
			}
			return bRet;
		}

		/// <summary>
		/// Prepares the book-berth adapter and fills ds table "book_berth" through
		/// sp_GetBookBerthByRefNo, keyed on appBB's own reference number.
		/// </summary>
		public bool LoadBBTable()
		{
			bool bRet = false;
			try
			{
				gwAdapter.SetBookBerthAd();
				SqlParameter param = pSql.MakeParameter("@own_refNo",appBB.appHeader.own_refNo);
				if (!pSql.RunProcedure("sp_GetBookBerthByRefNo","book_berth",PortSqlMethod.sqlEGateway.GetConnection,param,ref ds))
				{
					this.errMsg = pSql.e_msg;
					return bRet;
				}
				bRet = true;
			}
			catch (Exception e)
			{
				this.errMsg = e.Source+"\n"+e.Message;
				bRet = false;
			}
			return bRet;
		}


		/// <summary>
		/// Copies appBB's fields into ds's book_berth table through Set_Table; this needs
		/// LoadBBTable to have run first.
		/// </summary>
		public bool SetBBValue()
		{
			bool bRet = false;
			try
			{
				DataTable dtBB = ds.Tables["book_berth"];
				if (!setTb.Booking_Berth(ref appBB, ref dtBB))
				{
					this.errMsg = setTb.errMsg;
					return bRet;
				}
				bRet = true;
			}
			catch (Exception e)
			{
				this.errMsg = e.TargetSite+"\n"+e.Source+"\n"+e.Message;
				bRet = false;
			}
			return bRet;
		}
	}
}
