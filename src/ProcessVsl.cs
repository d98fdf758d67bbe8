using System;
using System.Data;
using ra.port.DocClass;
using ra.port;

namespace ra.port.eGatewayLib
{
	/// <summary>
	/// Summary description for ProcessVsl.
	/// </summary>
	public class ProcessVsl
	{
		/// <summary>
		/// Holds the application being worked on. SaveIncomingVsl and SaveVessel replace it with
		/// the caller's object, so later steps read and write the caller's instance.
		/// </summary>
		public ApplyVessel appVsl = new ApplyVessel();
		private eGWSqlMethod gwSql = new eGWSqlMethod();
		private eGatewayAdapter gwAdapter = new eGatewayAdapter();
		private InternalSqlMethod intSql = new InternalSqlMethod();
		private InternalAdapter intAdapter = new InternalAdapter();
		private Read_Table readTb = new Read_Table();
		private Set_Table setTb = new Set_Table();
		
		/// <summary>
		/// One DataSet is shared by every step and call. Tables loaded by LoadVslTable stay in it
		/// until they are loaded again, so SetVesselValue and UpdateVslTb work on whatever the last
		/// load left here.
		/// </summary>
		private DataSet ds = new DataSet();

		//flags
		public bool bDeleteFile = true;
		public string errMsg = "";
		
		public ProcessVsl()
		{
		}
		
		//this function is a wrapper function to store application for POAC standard
		#region "bool SaveIncomingVsl(ref ApplyVessel vessel, string fileName)"
		/// <summary>
		/// Function to process incoming file, save Acknowledge, Outgoing for POAC standard only. This is also a wrapper function
		/// </summary>
		/// <param name="vessel">Type of ApplyVessel class</param>
		/// <param name="fileName">Varchar for fileName</param>
		/// <returns>
		/// Return True of False
		/// </returns>
		public bool SaveIncomingVsl(ref ApplyVessel vessel, string fileName)
		{
			bool success = false;

			try
			{
				appVsl = vessel;
				
				//check vessel application status according Request for ...
				if (!ChkVesselStatus(fileName))
					return success;

				//save application to database server
				if (!SaveIncVessel(fileName))
				{
					bDeleteFile = false;
					return success;
				}

				success = true;
			}
			catch(Exception err)
			{
				errMsg = err.TargetSite.Name + "\n" + 
					err.Source + "\n" +
					err.Message;
				success = false;
			}

			return success;
		}
		#endregion

		//since how to store the incoming file is different on each format and standard, so the store procedure is different
		#region "bool SaveIncVessel(string fileName)"
		/// <summary>
		/// Function to process incoming file, save Acknowledge, Outgoing for POAC standard only
		/// </summary>
		/// <param name="fileName">Imcoming file name</param>
		/// <returns>
		/// Return True of False
		/// </returns>
		private bool SaveIncVessel(string fileName)
		{
			bool success = false;
			bool bTrans = false;

			gwSql.gwAdapter = gwAdapter;
			
			//get own ref no, store replace of set new ref no
			if (!gwSql.GetOwnRefNo(ref appVsl.appHeader.own_refNo, "AV"))
				return success;
			
			try
			{
				//save incoming file
				if (!SaveIncoming(fileName))
					return success;
				
				//fill table from database
				if (!LoadVslTable())
					return success;
				
				//set data into datatable
				if (!SetVesselValue())
					return success;
				
				//save Acknowledge
				if(!SaveAck(false))
					return success;
				
				//create new transaction
				PortSqlMethod.sqlEGateway.BeginTrans();
				bTrans = true;
				
				//pass transaction to datatable
				gwSql.SetSqlTrans(PortSqlMethod.sqlEGateway.GetTransaction,ref gwAdapter.adIncoming,true,true,true);
				gwSql.SetSqlTrans(PortSqlMethod.sqlEGateway.GetTransaction,ref gwAdapter.adVsl,true,true,true);
				gwSql.SetSqlTrans(PortSqlMethod.sqlEGateway.GetTransaction,ref gwAdapter.adVslMeasure,true,true,true);
				gwSql.SetSqlTrans(PortSqlMethod.sqlEGateway.GetTransaction,ref gwAdapter.adVslPartner,true,true,true);
				gwSql.SetSqlTrans(PortSqlMethod.sqlEGateway.GetTransaction,ref gwAdapter.adOutgoing,true,true,true);
				// The order is Incoming, then the vessel tables, then Outgoing. Any failure rolls
				// back all three, so no reply is stored for an application that was not saved.
				if(!PortSqlMethod.sqlEGateway.UpdateTable("Incoming",ref gwAdapter.adIncoming,ref ds))
				{
					PortSqlMethod.sqlEGateway.RollbackTrans();
					errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
					return success;
				}

				if (!UpdateVslTb())
				{
					PortSqlMethod.sqlEGateway.RollbackTrans();
					errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
					return success;
				}
				
				if (!PortSqlMethod.sqlEGateway.UpdateTable("Outgoing",ref gwAdapter.adOutgoing,ref ds))
				{
					PortSqlMethod.sqlEGateway.RollbackTrans();
					errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
					return success;
				}

				PortSqlMethod.sqlEGateway.CommitTrans();
				bTrans = false;
				
				success = true;
			}
			catch(Exception err)
			{
				if (bTrans) PortSqlMethod.sqlEGateway.RollbackTrans();
				//revert OwnRefNo
				gwSql.RevertOwnRefNo("AV",ref ds);
				
				errMsg = err.TargetSite.Name + "\n" + 
					err.Source + "\n" +
					err.Message;
			}
			finally
			{
				// The transaction is detached from the adapters whether the save committed, rolled
				// back or threw. This stops later calls on the same adapters from using a finished
				// transaction.
				gwSql.RemoveSqlTrans(ref gwAdapter.adIncoming,true,true,true);
				gwSql.RemoveSqlTrans(ref gwAdapter.adVsl,true,true,true);
				gwSql.RemoveSqlTrans(ref gwAdapter.adVslMeasure,true,true,true);
				gwSql.RemoveSqlTrans(ref gwAdapter.adVslPartner,true,true,true);
				gwSql.RemoveSqlTrans(ref gwAdapter.adOutgoing,true,true,true);
			}
			
			return success;
		}
		#endregion

		//this function's purpose changes the incoming application status to P,A,R
		#region "bool UpdateIncomingStatus()"
		/// <summary>
		/// Function to update incoming tb status according to application
		/// </summary>
		/// <returns>
		/// Return True of False
		/// </returns>
		private bool UpdateIncomingStatus()
		{
			bool success = false;

			try
			{
				string sSql = "Update incoming set status = '" + SqlText(appVsl.appHeader.approve_status) + "' where own_refno = '" + SqlText(appVsl.appHeader.own_refNo) + "'";

				success = PortSqlMethod.sqlEGateway.ExecuteNonQuery(sSql);

				// On success, the connection's last message is copied into errMsg.
				if (success) errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
			}
			catch(Exception err)
			{
				errMsg = err.Source + "\n" +
					err.Message;
				success = false;
			}

			return success;
		}
		#endregion

		#region "bool SaveIncoming(string fileName)"
		/// <summary>
		/// Function to save into Incoming Table
		/// </summary>
		/// <param name="fileName">incoming file name</param>
		/// <returns>
		/// Return True of False
		/// </returns>
		private bool SaveIncoming(string fileName)
		{
			bool success = false;

			try
			{
				IncomingTb inTb = new IncomingTb();
				
				inTb.ownRefNo = appVsl.appHeader.own_refNo;
				inTb.rocNo = appVsl.authInfo.rocNo; 
				inTb.userId = appVsl.authInfo.userId;
				inTb.fromId = appVsl.senderInfo.fromID;
				inTb.refNo = appVsl.authInfo.refNo;
				inTb.snrf = appVsl.senderInfo.snrf;
				inTb.agencyName = appVsl.vslInfo.sa.name;
				inTb.applyOn = appVsl.authInfo.applyDate;
				// Stored as a text value with a two-digit year and a 12-hour clock with AM/PM.
				inTb.recvOn = DateTime.Now.ToString("dd/MMM/yy hh:mm:ss tt");
				inTb.fileName = fileName;
				inTb.docType = "AV";
				inTb.fileType = "X";
				inTb.status = "P";

				// Passes true only for a new ("N") request.
				success = gwSql.SaveIncoming(ref inTb,ref ds,appVsl.appHeader.apply_status == "N" ? true : false);
				
				if (!success)
					errMsg = gwSql.errMsg;
				else
					appVsl.appHeader.own_refNo = inTb.ownRefNo;
			}
			catch(Exception err)
			{
				errMsg = err.Source + "\n" +
					err.Message;
				success = false;
			}

			return success;
		}
		#endregion

		#region "bool SaveOutgoing(bool bUpdate)"
		/// <summary>
		/// Each reply starts with retry 1, not generated and not sent. The file name and send times
		/// stay empty until the reply is sent.
		/// </summary>
		private bool SaveOutgoing(bool bUpdate)
		{
			bool success = false;

			try
			{
				OutgoingTb outTb = new OutgoingTb();

				outTb.ownRefNo = appVsl.appHeader.own_refNo;
				outTb.docType = "AV";
				outTb.fileType = "X";
				outTb.toMailbox = appVsl.senderInfo.fromID;
				outTb.rocNo = appVsl.authInfo.rocNo;
				outTb.userId = appVsl.authInfo.userId;
				outTb.refNo = appVsl.authInfo.refNo;
				outTb.snrf = appVsl.senderInfo.snrf;
				outTb.agencyName = appVsl.vslInfo.sa.name;
				outTb.fileName = "";
				outTb.applyOn = appVsl.authInfo.applyDate;
				outTb.firstSendOn = "";
				outTb.retrySendOn = "";
				outTb.statusRemark = "";
				outTb.fileGenerated = false;
				outTb.retry = 1;
				outTb.send = false;
				outTb.sendErr = false;
				outTb.ediCoutner = "";

				success = gwSql.SaveOutgoing(ref outTb, ref ds, bUpdate);
				
				if (!success)
					errMsg = gwSql.errMsg;
			}
			catch(Exception err)
			{
				errMsg = err.Source + "\n" +
					err.Message;
				success = false;
			}

			return success;
		}
		#endregion

		#region "bool SaveAck(bool bUpdate)"
		private bool SaveAck(bool bUpdate)
		{
			bool success = false;

			try
			{
				OutgoingTb outTb = new OutgoingTb();

				outTb.ownRefNo = appVsl.appHeader.own_refNo;
				outTb.docType = "ACK";
				outTb.fileType = "X";
				outTb.toMailbox = appVsl.senderInfo.fromID;
				outTb.rocNo = appVsl.authInfo.rocNo;
				outTb.userId = appVsl.authInfo.userId;
				outTb.refNo = appVsl.authInfo.refNo;
				outTb.snrf = appVsl.senderInfo.snrf;
				outTb.agencyName = appVsl.vslInfo.sa.name;
				outTb.fileName = "";
				outTb.applyOn = appVsl.authInfo.applyDate;
				outTb.firstSendOn = "";
				outTb.retrySendOn = "";
				outTb.statusRemark = "";
				outTb.fileGenerated = false;
				outTb.retry = 1;
				outTb.send = false;
				outTb.sendErr = false;
				outTb.ediCoutner = "";

				success = gwSql.SaveOutgoing(ref outTb, ref ds, bUpdate);
				
				if (!success)
					errMsg = gwSql.errMsg;
			}
			catch(Exception err)
			{
				errMsg = err.Source + "\n" +
					err.Message;
				success = false;
			}

			return success;
		}
		#endregion

		//update apply vessel tables after edit/save vessel form
		#region "bool UpdateVslTb"
		/// <summary>
		/// This function is a private method to update apply vessel tables to database
		/// </summary>
		/// <returns>True or False</returns>
		private bool UpdateVslTb()
		{
			bool success = false;
		
			try
			{
				//update apply_vsl table by datatable
				if(!PortSqlMethod.sqlEGateway.UpdateTable("apply_vsl",ref gwAdapter.adVsl,ref ds))
				{
					errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
					return success;
				}
				if(!PortSqlMethod.sqlEGateway.UpdateTable("apply_vsl_measure",ref gwAdapter.adVslMeasure,ref ds))
				{
					errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
					return success;
				}
				if(!PortSqlMethod.sqlEGateway.UpdateTable("apply_vsl_partner",ref gwAdapter.adVslPartner,ref ds))
				{
					errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
					return success;
				}

				if (appVsl.appHeader.apply_status != "N")
				{
					// PrevVsl was filled through adVsl in LoadVslTable, so the same adapter writes
					// it back.
					if(!PortSqlMethod.sqlEGateway.UpdateTable("PrevVsl",ref gwAdapter.adVsl,ref ds))
					{
						errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
						return success;
					}
				}
				success = true;
			}
			catch(Exception err)
			{
				errMsg = err.Source + "\n" + 
					err.Message;
				success = false;
			}
			return success;
		}
		#endregion
		
		//This function is to delete apply vessel and vessel tables after edit/save/delete apply vessel form, also table incoming and outgoing
		#region "bool Delete(string ownRefNo)"
		/// <summary>
		/// Function to delelte apply vessel and vessel tables
		/// </summary>
		/// <param name="ownRefNo">Own Reference No</param>
		/// <returns>
		/// Return True of False
		/// </returns>
		public bool Delete(string ownRefNo)
		{
			bool success = false;
		
			try
			{
				string sSql = "";
				
				//remove from tb_apply_vsl_partner
				sSql = "Delete apply_vsl_partner where own_refNo = '" + SqlText(ownRefNo) + "'";
				if (!PortSqlMethod.sqlEGateway.ExecuteNonQuery(sSql))
				{
					errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
					return success;
				}
				//remove from tb_apply_vsl_measure
				sSql = "Delete apply_vsl_measure where own_refNo = '" + SqlText(ownRefNo) + "'";
				if (!PortSqlMethod.sqlEGateway.ExecuteNonQuery(sSql))
				{
					errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
					return success;
				}
				//remove from tb_apply_vsl
				sSql = "Delete apply_vsl where own_refNo = '" + SqlText(ownRefNo) + "'";
				if (!PortSqlMethod.sqlEGateway.ExecuteNonQuery(sSql))
				{
					errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
					return success;
				}

				// Only an approved application has touched the master vessel lists, so only then
				// are they cleaned up.
				if (appVsl.appHeader.approve_status == "A")
				{
					if (appVsl.appHeader.apply_status == "N" || appVsl.appHeader.apply_status == "C")
					{
						//chk if this is last record
						sSql = "Select vsl_id from apply_vsl where vsl_id = '" + SqlText(appVsl.vslInfo.vslID) + "' and approve_status='A'";
						bool rtn = false;
					
						if (PortSqlMethod.sqlEGateway.RecordExist(sSql,ref rtn))
						{
							if (!rtn)
							{
								sSql = "Delete master_vessel where vsl_id = '" + SqlText(appVsl.vslInfo.vslID) + "'";
								if (!PortSqlMethod.sqlEGateway.ExecuteNonQuery(sSql))
								{
									errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
									return success;
								}
								//remove from internal side
								sSql = "Delete mw_vessel_file where vessel_code = '" + SqlText(appVsl.vslInfo.vslID) + "' and company_code = 'KP'";
								if (!PortSqlMethod.sqlInternal.ExecuteNonQuery(sSql))
								{
									errMsg = PortSqlMethod.sqlInternal.GetErrorMsg;
									return success;
								}
							}
						}
						else
						{
							errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
							return success;
						}
					}
					if (appVsl.appHeader.apply_status == "X")
					{
						//remove vessel
						if (!gwAdapter.RemoveMasterVsl(appVsl.vslInfo.vslID))
						{
							errMsg = gwAdapter.errMsg;
							return success;
						}
					}
				}
				success = true;
			}
			catch(Exception err)
			{
				errMsg = err.TargetSite + "\n" + 
					err.Source + "\n" +
					err.Message;
				success = false;
			}

			return success;
		}
		#endregion

		#region Public Function Methord

		/// <summary>
		/// Public method to save or update apply vessel to database over all eGateway standard
		/// </summary>
		/// <param name="bAdd">new record or update, true for new</param>
		/// <param name="appVessel">ApplyVessel class</param>
		/// <returns>true or false</returns>
		public bool SaveVessel(bool bAdd, ref ApplyVessel appVessel)
		{
			bool success = false;

			try
			{
				appVsl = appVessel;
				
				if (bAdd)
				{
					// A new application gets a fresh own reference number before its tables are
					// loaded. LoadVslTable selects by that number, so the tables come back empty
					// for new rows.
					if (!gwSql.NewDocRefNo(ref this.appVsl.appHeader.own_refNo, "Select * from apply_vsl", "AV"))
					{
						errMsg = gwSql.errMsg;
						return success;
					}
					
					//fill table from database
					if (!LoadVslTable())
						return success;
				}

				//set data into datatable
				if (!SetVesselValue())
					return success;

				//update vessel tables
				if (!UpdateVslTb())
					return success;
				
				//add/update the accepted / cancelled vessel into eGW and CMS master vessel
				if (appVsl.appHeader.approve_status == "A")
				{
					// An approved new or change request is written to the gateway master list
					// first and then to the internal list. If the internal update fails, the
					// gateway update is already done.
					if (appVsl.appHeader.apply_status == "N" || appVsl.appHeader.apply_status == "C")
					{
						if (!gwSql.UpdateToMasterVsl(ref appVsl, ref ds))
						{
							errMsg = gwSql.errMsg;
							return success;
						}
						
						if (!intSql.UpdateToInternalVsl(ref appVsl, ref ds))
						{
							errMsg = intSql.errMsg;
							return success;
						}
					}
					
					if (appVsl.appHeader.apply_status == "X")
					{
						//remove vessel
						if (!gwAdapter.RemoveMasterVsl(appVsl.vslInfo.vslID))
						{
							errMsg = gwAdapter.errMsg;
							return success;
						}
					}
				}
				
				//update the Incoming and Outgoing acknowledgment table's Status
				if (appVsl.appHeader.approve_status != "P")
				{
					if (!UpdateIncomingStatus())
						return success;
					
					//save outgoing acknowledge
					if (!SaveOutgoing(true))
						return success;
				}
				
				success = true;
			}
			catch(Exception err)
			{
				errMsg = err.TargetSite + "\n" + 
					err.Source + "\n" +
					err.Message;
			}

			return success;
		}
		#endregion

		//this function is to check validation according to req for action
		#region "bool ChkVesselStatus(string fileName)"
		/// <summary>
		/// Function to check action validation according to req for action
		/// </summary>
		/// <param name="fileName">Incoming file name</param>
		/// <returns>
		/// Return True of False
		/// </returns>
		private bool ChkVesselStatus(string fileName)
		{
			bool success = false, bChk = true;
			string sSql = "", errMsg = "";
			bool rtn = false;
				
			try
			{
				// A status other than N, C or X matches no case. It leaves bChk true and success
				// false, so the method returns false with no message.
				switch(appVsl.appHeader.apply_status.ToUpper().Trim())
				{
					case "N":   //new
						//chk if POAC name is existed
						sSql = "Select vsl_id from master_vessel where (vsl_name ='" + SqlText(appVsl.vslInfo.vslName) + "')";
						if (PortSqlMethod.sqlEGateway.RecordExist(sSql,ref rtn))
						{
							if (rtn)
							{
								errMsg = "Vessel Name already Exist. The NEW application will be ignored.";
								bChk = false;
							}
							else
								success = true;
						}
						
						//chk if this is a duplicate application
						sSql = "Select vsl_id from apply_vsl where (refNo='" + SqlText(appVsl.authInfo.refNo) + "') and (roc_no='" + SqlText(appVsl.authInfo.rocNo) + "') and (user_Id='" + SqlText(appVsl.authInfo.userId) + "') and ((vsl_id <> '')) and (approve_status <> 'R')";
						if (PortSqlMethod.sqlEGateway.RecordExist(sSql,ref rtn))
						{
							if (rtn)
							{
								errMsg = "Vessel ID has been assigned. The NEW application will be ignored.";
								bChk = false;
							}
							else
								success = bChk;
						}
						else
						{
							this.bDeleteFile = false;
							this.errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
							return success;
						}
						break;
					
					case "C":   //amendment
						//chk for previous application, new or amendment
						sSql = "Select own_refNo from apply_vsl where (refNo='" + SqlText(appVsl.authInfo.refNo) + "') and (roc_no='" + SqlText(appVsl.authInfo.rocNo) + "') and (user_Id='" + SqlText(appVsl.authInfo.userId) + "')";
						if (PortSqlMethod.sqlEGateway.RecordExist(sSql,ref rtn))
						{
							if (rtn)
							{
								//chk for vessel id
								sSql = "Select own_refNo from apply_vsl where (refNo='" + SqlText(appVsl.authInfo.refNo) + "') and (roc_no='" + SqlText(appVsl.authInfo.rocNo) + "') and (user_Id='" + SqlText(appVsl.authInfo.userId) + "') and (vsl_id is not NULL)";
								if (PortSqlMethod.sqlEGateway.RecordExist(sSql,ref rtn))
								{
									if (rtn)
									{
										//chk for matching vessel id
										sSql = "Select own_refNo from apply_vsl where (refNo='" + SqlText(appVsl.authInfo.refNo) + "') and (roc_no='" + SqlText(appVsl.authInfo.rocNo) + "') and (user_Id='" + SqlText(appVsl.authInfo.userId) + "') and (vsl_id = '" + SqlText(appVsl.vslInfo.vslID) + "')";
										if (PortSqlMethod.sqlEGateway.RecordExist(sSql,ref rtn))
										{
											if (rtn)
												success = true;
											else
											{
												errMsg = "Vessel ID is invalid. Request for Change is ignored.";
												bChk = false;
											}
										}
										else
										{
											this.bDeleteFile = false;
											this.errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
											return success;
										}
									}
									else
									{
										errMsg = "Vessel ID has not been assigned yet. Request for Changes is ignored.";
										bChk = false;
									}
								}
								else 
								{
									this.bDeleteFile = false;
									this.errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
									return success;
								}
							}
							else
							{
								errMsg = "No new Vessel application apply before. Request for Changes is ignored.";
								bChk = false;
							}
						}
						else
						{
							this.bDeleteFile = false;
							this.errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
							return success;
						}
						break;
					
					case "X":   //Cancellation
						//chk for previous application, new or amendment
						sSql = "Select own_refNo from apply_vsl where (refNo='" + SqlText(appVsl.authInfo.refNo) + "') and (roc_no='" + SqlText(appVsl.authInfo.rocNo) + "') and (user_Id='" + SqlText(appVsl.authInfo.userId) + "')";
						if (PortSqlMethod.sqlEGateway.RecordExist(sSql,ref rtn))
						{
							if (rtn)
							{
								//chk for vessel id
								sSql = "Select own_refNo from apply_vsl where (refNo='" + SqlText(appVsl.authInfo.refNo) + "') and (roc_no='" + SqlText(appVsl.authInfo.rocNo) + "') and (user_Id='" + SqlText(appVsl.authInfo.userId) + "') and (vsl_id is not NULL)";
								if (PortSqlMethod.sqlEGateway.RecordExist(sSql,ref rtn))
								{
									if (rtn)
									{
										//chk for matching vessel id
										sSql = "Select own_refNo from apply_vsl where (refNo='" + SqlText(appVsl.authInfo.refNo) + "') and (roc_no='" + SqlText(appVsl.authInfo.rocNo) + "') and (user_Id='" + SqlText(appVsl.authInfo.userId) + "') and (vsl_id = '" + SqlText(appVsl.vslInfo.vslID) + "')";
										if (PortSqlMethod.sqlEGateway.RecordExist(sSql,ref rtn))
										{
											if (rtn)
												success = true;
											else
											{
												errMsg = "Vessel ID is invalid. Request for Cancel is ignored.";
												bChk = false;
											}
										}
										else
										{
											this.bDeleteFile = false;
											this.errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
											return success;
										}
									}
									else
									{
										errMsg = "Vessel ID has not been assigned yet. Request for Cancel is ignored.";
										bChk = false;
									}
								}
								else 
								{
									this.bDeleteFile = false;
									this.errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
									return success;
								}
							}
							else
							{
								errMsg = "No new Vessel application apply before. Request for Cancel is ignored.";
								bChk = false;
							}
						}
						else
						{
							this.bDeleteFile = false;
							this.errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
							return success;
						}
						break;
				}
				
				// A rejected request gets an error reply through ProcessIncError. If that reply
				// cannot be stored, the file is kept by setting bDeleteFile to false.
				if (!bChk)
				{
					success = false;
					ProcessIncError chkError = new ProcessIncError();
					
					chkError.SetErrorClass(appVsl.senderInfo, appVsl.authInfo, fileName, errMsg, "AV", appVsl.vslInfo.sa.name);
					
					if (!chkError.Start())
					{
						bDeleteFile = false;
						this.errMsg = chkError.errMsg;
						return success;
					}
					else
						this.errMsg = errMsg;
				}
			}
			catch(Exception err)
			{
				this.errMsg = "Error catch at ChkVesselStatus() : " + err.Source + ", " + err.Message;
				success = false;
			}
					
			return success;
		}
		#endregion

		//this function checks vessel application if request for ....according to app status if found case not key in will return false
		#region "bool ChangeCancelStatus(ref bool bChk, ref string errMsg, ref string exceptionErr, string status)"
		/// <summary>
		/// Function to check vessel application request for according to app status if found case not key in will return false
		/// </summary>
		/// <param name="bChk">flag for valid/invalid</param>
		/// <param name="errMsg">Error Message</param>
		/// <param name="exceptionErr">Exception for error in and out of function</param>
		/// <param name="status">App status</param>
		/// <returns>
		/// Return True of False
		/// </returns>
		
		private bool ChangeCancelStatus(ref bool bChk, ref string errMsg, ref string exceptionErr, string status)
		{
			bool success = false;
			string sSql = "";
			bool rtn = false;
				
			//chk if no previous application or no application
			sSql = "Select own_refNo from apply_vsl where (refNo='" + SqlText(appVsl.authInfo.refNo) + "') and (roc_no='" + SqlText(appVsl.authInfo.rocNo) + "') and (user_Id='" + SqlText(appVsl.authInfo.userId) + "')";
			if (PortSqlMethod.sqlEGateway.RecordExist(sSql,ref rtn))
			{
				if (rtn)
				{
					//chk if incoming application contains Vessel ID
					sSql = "Select own_refNo from apply_vsl where (refNo='" + SqlText(appVsl.authInfo.refNo) + "') and (roc_no='" + SqlText(appVsl.authInfo.rocNo) + "') and (user_Id='" + SqlText(appVsl.authInfo.userId) + "') and (vsl_id is not NULL)";
					if (PortSqlMethod.sqlEGateway.RecordExist(sSql,ref rtn))
					{
						if (rtn)
						{
							//chk if Vessel ID is a found case from the previous application 
							sSql = "Select own_refNo from apply_vsl where (refNo='" + SqlText(appVsl.authInfo.refNo) + "') and (roc_no='" + SqlText(appVsl.authInfo.rocNo) + "') and (user_Id='" + SqlText(appVsl.authInfo.userId) + "') and (vsl_id = '" + SqlText(appVsl.vslInfo.vslID) + "')";
							if (PortSqlMethod.sqlEGateway.RecordExist(sSql,ref rtn))
							{
								if (rtn)
									success = true;
								else
								{
									exceptionErr = "Vessel ID is invalid. Request for " + status + " is ignored.";
									bChk = false;
								}
							}
							else
							{
								errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
								return success;
							}
						}
						else
						{
							exceptionErr = "Vessel ID has not been assigned yet. Request for " + status + " is ignored.";
							bChk = false;
						}
					}
					else 
					{
						errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
						return success;
					}
				}
				else
				{
					exceptionErr = "No new Vessel application apply before. Request for " + status + " is ignored.";
					bChk = false;
				}
			}
			else
			{
				errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
				return success;
			}

			return success;
		}
		#endregion

		#region "bool GetApplyVsl(string ownRefNo)"
		/// <summary>
		/// Function to get apply vessel according to own reference no
		/// </summary>
		/// <param name="ownRefNo">Own Reference No</param>
		/// <returns>
		/// Return True of False
		/// </returns>
		public bool GetApplyVsl(string ownRefNo)
		{
			bool success = false;

			try
			{
				appVsl.appHeader.own_refNo = ownRefNo;
				
				if (!LoadVslTable())
					return success;

				DataTable dt = ds.Tables["apply_vsl"];
				
				if (!readTb.Apply_Vsl_Hdr(ref appVsl,ref dt))
				{
					this.errMsg = readTb.s_errMsg;
					return success;
				}
		
				dt = ds.Tables["apply_vsl_measure"];

				if (!readTb.Apply_Vsl_Measure(ref appVsl.vslInfo.vslMeasure, ref dt))
				{
					this.errMsg = readTb.s_errMsg;
					return success;						
				}
				
				dt = ds.Tables["apply_vsl_partner"];
				
				if (!readTb.Apply_Vsl_Partner(ref appVsl,ref dt))
				{
					this.errMsg = readTb.s_errMsg;
					return success;
				}

				success = true;
			}
			catch(Exception err)
			{
				errMsg = err.TargetSite + "\n" + 
					err.Source + "\n" +
					err.Message;					
			}

			return success;		
		}
		#endregion

		#region "bool LoadVslTable()"
		/// <summary>
		/// Function to load all vessel table
		/// </summary>
		/// <returns>
		/// Return True of False
		/// </returns>
		public bool LoadVslTable()
		{
			bool success = false;
			
			try
			{
				//set table and apply_table tb's adapter
				gwAdapter.SetApplyVesselAd();
				
				string ownRef, sSql;

				ownRef = appVsl.appHeader.own_refNo;
				//Load apply_vsl table
				sSql = "Select * from apply_vsl where own_refNo = '" + SqlText(ownRef) + "'";
				
				if (!(PortSqlMethod.sqlEGateway.OpenTable("apply_vsl",sSql,ref ds,ref gwAdapter.adVsl)))
				{
					this.errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
					return success;
				}

				//Load apply_vsl_measure table
				sSql = "Select * from apply_vsl_measure where own_refNo = '" + SqlText(ownRef) + "'";
				if (!(PortSqlMethod.sqlEGateway.OpenTable("apply_vsl_measure",sSql,ref ds,ref gwAdapter.adVslMeasure)))
				{
					this.errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
					return success;
				}

				//Load apply_vsl_partner table
				sSql = "Select * from apply_vsl_partner where own_refNo = '" + SqlText(ownRef) + "'";
				if (!(PortSqlMethod.sqlEGateway.OpenTable("apply_vsl_partner",sSql,ref ds,ref gwAdapter.adVslPartner)))
				{
					this.errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
					return success;
				}

				if (appVsl.appHeader.apply_status != "N")
				{
					//Load previous vessel table if status is C or X
					sSql = "Select * From apply_vsl where vsl_id = '" + SqlText(appVsl.vslInfo.vslID) + "'";
					
					// PrevVsl is loaded through adVsl, the same adapter used for apply_vsl, and it
					// is loaded last.
					if (!(PortSqlMethod.sqlEGateway.OpenTable("PrevVsl",sSql,ref ds,ref gwAdapter.adVsl)))
					{
						this.errMsg = PortSqlMethod.sqlEGateway.GetErrorMsg;
						return success;
					}
				}
				success = true;
			}
			catch(Exception err)
			{
				errMsg = err.Source + "\n" +
					err.Message;
				success = false;
			}

			return success;
		}
		#endregion

		#region "bool SetVesselValue()"
		/// <summary>
		/// Function to set value into apply_vessel tables, should call LoadVslTable first
		/// </summary>
		/// <returns>
		/// Return True of False
		/// </returns>
		public bool SetVesselValue()
		{
			bool success = false;

			try
			{
				DataTable dt = ds.Tables["apply_vsl"];
				
				if (!setTb.Apply_Vsl_Hdr(ref appVsl, ref dt))
				{
					errMsg = setTb.errMsg;
					return success;
				}
				
				dt = ds.Tables["apply_vsl_measure"];
				
				if (!setTb.Apply_Vsl_Measure(ref appVsl.vslInfo.vslMeasure, ref dt, appVsl.appHeader.own_refNo))
				{
					errMsg = setTb.errMsg;
					return success;
				}
				
				dt = ds.Tables["apply_vsl_partner"];
				
				if (!setTb.Apply_Vsl_Partner(ref this.appVsl, ref dt, appVsl.appHeader.own_refNo))
				{
					errMsg = setTb.errMsg;
					return success;						
				}

				if (appVsl.appHeader.apply_status != "N")
				{
					dt = ds.Tables["PrevVsl"];

					if (!setTb.Apply_PrevVsl(ref dt))
					{
						errMsg = setTb.errMsg;
						return success;						
					}
				}

				success = true;
			}
			catch(Exception err)
			{
				errMsg = err.TargetSite + "\n" + 
					err.Source + "\n" +
					err.Message;	
				success = false;
			}
			
			return success;
		}
		#endregion

		/// <summary>
		/// Doubles single quotes so a value can be placed inside a quoted SQL literal
		/// </summary>
		private static string SqlText(string value)
		{
			// Doubles each single quote, so O'Brien becomes O''Brien. A null value stays null.
			return value == null ? null : value.Replace("'", "''");
		}
	}
}
