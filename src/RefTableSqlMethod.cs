/*
 * Saves one edited reference-table record at a time through the shared PortSqlMethod.sqlRefTable
 * connection. Each public Update method prepares the matching adapter on RefAdapter and loads the
 * existing rows for the record's key into the caller's DataSet under a fixed table name, by a
 * SELECT or, for cargo details, a stored procedure. It then has setTb copy the object's values
 * into that DataTable, opens a transaction, attaches it to the adapter through ewMethod, writes
 * the table back and commits, and detaches the transaction in finally on every exit. A method
 * returns true only after a commit; on false the reason is in errMsg, which every method shares
 * and none clears on success.
 */
using System; using System.Collections.Generic; using System.Data; using System.Data.SqlClient; using System.IO; using System.Linq; using System.Text; using System.Threading.Tasks; using System.Windows.Forms; using ra.port.DocClass; using System.Xml; namespace ra.port.eGatewayLib {
    /// <summary>
    /// Class for Update Method related with Reference Table
    /// </summary>
    public class RefTableSqlMethod
    {
        #region Data table
        /// <summary>
        /// Working reference to the DataTable the current method loaded into the caller's DataSet;
        /// every Update method reassigns it, so it carries nothing from one call to the next.
        /// </summary>
        private DataTable dt;
        #endregion

        #region Get RefTableAdapter
        /// <summary>
        /// Holds one data adapter per reference table (adTrader, adEquip, adShift and so on); each
        /// Update method calls the matching setup method on it before use, and the adapters are
        /// passed by ref so the shared helpers work on these same fields.
        /// </summary>
        RefTableAdapter RefAdapter = new RefTableAdapter();
        #endregion

        #region Get eGW SQL Method
        /// <summary>
        /// Used only to attach the open transaction to an adapter before UpdateTable and to detach
        /// it again in each method's finally block.
        /// </summary>
        eGWSqlMethod ewMethod = new eGWSqlMethod();
        #endregion

        #region Declare error message
        /// <summary>
        /// Filled on every failure path with either a helper's message or the caught exception's
        /// details; no method resets it when it succeeds, so read it only after a false return.
        /// </summary>
        public string errMsg = "";
        #endregion

        #region Declare Variable Of RGO type
        /// <summary>
        /// Declare Variable Of RGO type
        /// </summary>
        public string rgo_type = "";
        #endregion

        #region Declare Variable Set Table
        /// <summary>
        /// Copies the fields of the object being saved into the loaded DataTable; when that step
        /// fails its own errMsg is copied here and nothing is written to the database.
        /// </summary>
        Set_Table setTb = new Set_Table();
        #endregion

        #region Get StoreProcedure Sql Method
        /// <summary>
        /// Used only by UpdateCargoDtls, to build the stored-procedure parameter and run the
        /// procedure that loads cargo detail rows; its failure text is read from e_msg.
        /// </summary>
        PortSqlMethod pSql = new PortSqlMethod();
        #endregion

        #region Escape SQL text
        /// <summary>
        /// Escape a value for use inside a quoted SQL literal
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string SqlText(object value)
        {
            // Convert.ToString turns a null object into an empty string, so a null key becomes the
            // literal '' instead of throwing; other values become their string form.
            string s = Convert.ToString(value);
            // Doubling each single quote keeps the value inside the quoted literal it is spliced
            // into: AB'C becomes AB''C, which the server reads back as AB'C. No other character is
            // changed.
            return s.Replace("'", "''");
        }
        #endregion

        #region Update Trader Profile
        /// <summary>
        /// Update Trader Profile
        /// </summary>
        /// <param name="app"></param>
        /// <param name="ds"></param>
        /// <returns></returns>
        public Boolean UpdateTraderProfile(ref TraderProfile app, ref DataSet ds)
        {
            // RetVal stays false until the commit has succeeded; bTrans records whether a
            // transaction is open, so the catch block knows whether a rollback is needed.
            Boolean RetVal = false;
            Boolean bTrans = false;
            try
            {
                // Unlike the other table methods, this one prepares only the trader adapter and
                // does not call SetGeneralAd first.
                RefAdapter.SetRefTableTraderAd();
                string sTable = "trader_profile";
                // Selects the existing row for this trader under company_code 'KP'; an empty
                // result does not stop the method, because only a failing OpenTable returns here.
                string sSql = "Select * from REF_TRADER_PROFILE where (company_code = 'KP') and (trader_code = '" + SqlText(app.trader.code) + "')";
                // OpenTable fills ds under the name sTable through adTrader, so the same adapter
                // and table name must be passed to UpdateTable below; on failure no transaction
                // exists yet and the connection's message is returned in errMsg.
                if (!PortSqlMethod.sqlRefTable.OpenTable(sTable, sSql, ref ds, ref RefAdapter.adTrader))
                {
                    this.errMsg = PortSqlMethod.sqlRefTable.GetErrorMsg;
                    return RetVal;
                }
                else
                {
                    // DataTable is a reference type, so dt points at the same table inside ds, and
                    // the edits setTb makes through it are what UpdateTable later saves.
                    dt = ds.Tables[sTable];
                    // This step runs before any transaction is opened, so a false result returns
                    // without writing anything; the finally block still runs.
                    if (!setTb.Ref_Trader_Profile (ref app, ref dt))
                    {
                        this.errMsg = setTb.errMsg;
                        return RetVal;
                    }
                }

                // The transaction is opened only after the in-memory edits have succeeded, which
                // means the early returns above need no rollback.
                PortSqlMethod.sqlRefTable.BeginTrans();
                bTrans = true;
                // UpdateTable runs the adapter's commands, so they must carry this transaction
                // first or they would execute outside it; the three true flags are the same ones
                // RemoveSqlTrans receives in finally.
                ewMethod.SetSqlTrans(PortSqlMethod.sqlRefTable.GetTransaction, ref RefAdapter.adTrader, true, true, true);
                // Writes the changed rows of ds[sTable] back through adTrader inside the open
                // transaction; a false result means the write failed.
                if (!PortSqlMethod.sqlRefTable.UpdateTable(sTable, ref RefAdapter.adTrader, ref ds))
                {
                    // Rolls back here and returns directly; no exception is thrown, so the catch
                    // block does not run and bTrans still being true causes no second rollback.
                    PortSqlMethod.sqlRefTable.RollbackTrans();
                    {
                        this.errMsg = PortSqlMethod.sqlRefTable.GetErrorMsg;
                        return RetVal;
                    }
                }
                PortSqlMethod.sqlRefTable.CommitTrans();
                // Clearing bTrans right after the commit keeps the catch block from rolling back a
                // transaction that has already been committed.
                bTrans = false;
                RetVal = true;
            }
            catch (Exception ex)
            {
                // Rolls back only when the exception came after BeginTrans and before the commit;
                // earlier exceptions have no transaction to undo.
                if (bTrans) PortSqlMethod.sqlRefTable.RollbackTrans();
                // errMsg gets three lines: the name of the method where the exception was thrown,
                // the exception's Source, then its message.
                this.errMsg = ex.TargetSite.Name + "\n" + ex.Source + "\n" + ex.Message;
                RetVal = false;
            }
            finally
            {
                // Runs on every exit, including the early returns before BeginTrans, detaching the
                // transaction from adTrader so the shared adapter does not keep a finished
                // transaction.
                ewMethod.RemoveSqlTrans(ref RefAdapter.adTrader, true, true, true);
            }
            // Reached with true only after a commit, or with false from the catch block.
            return RetVal;
        }
        #endregion

        #region Update Equipment Type
        /// <summary>
        /// Update Equipment Type
        /// </summary>
        /// <param name="app"></param>
        /// <param name="ds"></param>
        /// <returns></returns>
        public Boolean UpdateEquipCode(ref Equipment app, ref DataSet ds)
        {
            Boolean RetVal = false;
            Boolean bTrans = false;
            string sTable = "";
            string sSql = "";
            try
            {
                // SetGeneralAd comes before the table-specific setup here and in every method
                // below except UpdateCargoDtls; adEquip is then the adapter for loading, saving
                // and detaching.
                RefAdapter.SetGeneralAd();
                RefAdapter.SetEquipAd();
                sTable = "equipment";
                // Matches app.equip_code against the code column under company_code 'KP'; the rows
                // go into ds as 'equipment'.
                sSql = "Select * from REF_EQUIPMENT_CODE where (company_code = 'KP') and (code = '" + SqlText(app.equip_code) + "')";
                if (!PortSqlMethod.sqlRefTable.OpenTable(sTable, sSql, ref ds, ref RefAdapter.adEquip))
                {
                    this.errMsg = PortSqlMethod.sqlRefTable.GetErrorMsg;
                    return RetVal;
                }
                else
                {
                    dt = ds.Tables[sTable];
                    // Ref_Equipment_code writes app's values into the loaded rows; a false result
                    // returns before any transaction begins.
                    if (!setTb.Ref_Equipment_code(ref app, ref dt))
                    {
                        this.errMsg = setTb.errMsg;
                        return RetVal;
                    }
                }

                PortSqlMethod.sqlRefTable.BeginTrans();
                bTrans = true;
                // The transaction is attached to adEquip, the same adapter that filled the table,
                // so its commands run inside it.
                ewMethod.SetSqlTrans(PortSqlMethod.sqlRefTable.GetTransaction, ref RefAdapter.adEquip, true, true, true);
                if (!PortSqlMethod.sqlRefTable.UpdateTable(sTable, ref RefAdapter.adEquip, ref ds))
                {
                    PortSqlMethod.sqlRefTable.RollbackTrans();
                    {
                        this.errMsg = PortSqlMethod.sqlRefTable.GetErrorMsg;
                        return RetVal;
                    }
                }
                PortSqlMethod.sqlRefTable.CommitTrans();
                bTrans = false;
                RetVal = true;
            }
            catch (Exception ex)
            {
                if (bTrans) PortSqlMethod.sqlRefTable.RollbackTrans();
                this.errMsg = ex.TargetSite.Name + "\n" + ex.Source + "\n" + ex.Message;
                RetVal = false;
            }
            finally
            {
                // Detaches adEquip on every path, even when the method returned before SetSqlTrans
                // was reached.
                ewMethod.RemoveSqlTrans(ref RefAdapter.adEquip, true, true, true);
            }
            return RetVal;
        }
        #endregion

        #region Update Shift Category
        /// <summary>
        /// Update Shift Category
        /// </summary>
        /// <param name="app"></param>
        /// <param name="ds"></param>
        /// <returns></returns>
        public Boolean UpdateShiftCategory(ref ShiftCat app, ref DataSet ds)
        {
            Boolean RetVal = false;
            Boolean bTrans = false;
            string sTable = "";
            string sSql = "";
            try
            {
                RefAdapter.SetGeneralAd();
                // adShift is the adapter passed to every later call in this method; loading,
                // saving and detaching must all use the same one.
                RefAdapter.SetShiftAd();
                sTable = "category";
                // Rows are chosen by app.shift_code in the code column under company_code 'KP';
                // the DataSet table name is 'category'.
                sSql = "Select * from REF_SHIFT_CATEGORY where (company_code = 'KP') and (code = '" + SqlText(app.shift_code) + "')";
                if (!PortSqlMethod.sqlRefTable.OpenTable(sTable, sSql, ref ds, ref RefAdapter.adShift))
                {
                    this.errMsg = PortSqlMethod.sqlRefTable.GetErrorMsg;
                    return RetVal;
                }
                else
                {
                    dt = ds.Tables[sTable];
                    // Ref_Shift_Category copies the ShiftCat values into dt; on false its message
                    // is returned and the database is untouched.
                    if (!setTb.Ref_Shift_Category(ref app, ref dt))
                    {
                        this.errMsg = setTb.errMsg;
                        return RetVal;
                    }
                }

                PortSqlMethod.sqlRefTable.BeginTrans();
                bTrans = true;
                // Attaches the open transaction to adShift before the write, as in the other
                // Update methods.
                ewMethod.SetSqlTrans(PortSqlMethod.sqlRefTable.GetTransaction, ref RefAdapter.adShift, true, true, true);
                if (!PortSqlMethod.sqlRefTable.UpdateTable(sTable, ref RefAdapter.adShift, ref ds))
                {
                    PortSqlMethod.sqlRefTable.RollbackTrans();
                    {
                        this.errMsg = PortSqlMethod.sqlRefTable.GetErrorMsg;
                        return RetVal;
                    }
                }
                PortSqlMethod.sqlRefTable.CommitTrans();
                bTrans = false;
                RetVal = true;
            }
            catch (Exception ex)
            {
                if (bTrans) PortSqlMethod.sqlRefTable.RollbackTrans();
                this.errMsg = ex.TargetSite.Name + "\n" + ex.Source + "\n" + ex.Message;
                RetVal = false;
            }
            finally
            {
                ewMethod.RemoveSqlTrans(ref RefAdapter.adShift, true, true, true);
            }
            return RetVal;
        }
        #endregion

        #region Update Service Type
        /// <summary>
        /// Update Service Type
        /// </summary>
        /// <param name="app"></param>
        /// <param name="ds"></param>
        /// <returns></returns>
        public Boolean UpdateServiceType(ref CommonClass app, ref DataSet ds)
        {
            Boolean RetVal = false;
            Boolean bTrans = false;
            string sTable = "";
            string sSql = "";
            try
            {
                RefAdapter.SetGeneralAd();
                RefAdapter.SetTypeAd();
                // 'sType' is only the table's name inside ds; the rows themselves come from
                // PORT_GEN_TABLE.
                sTable = "sType";
                // The key here is the pair code and type, not code alone: for code A1 and type X
                // only rows with both values under company_code 'KP' are loaded.
                sSql = "Select * from PORT_GEN_TABLE where (company_code = 'KP') and (code = '" + SqlText(app.code) + "') AND (type = '" + SqlText(app.type) + "')";
                if (!PortSqlMethod.sqlRefTable.OpenTable(sTable, sSql, ref ds, ref RefAdapter.adType))
                {
                    this.errMsg = PortSqlMethod.sqlRefTable.GetErrorMsg;
                    return RetVal;
                }
                else
                {
                    dt = ds.Tables[sTable];
                    // port_gen_table writes the CommonClass values into the loaded PORT_GEN_TABLE
                    // rows.
                    if (!setTb.port_gen_table(ref app, ref dt))
                    {
                        this.errMsg = setTb.errMsg;
                        return RetVal;
                    }
                }

                PortSqlMethod.sqlRefTable.BeginTrans();
                bTrans = true;
                // adType carries the transaction for the write below and is detached again in
                // finally.
                ewMethod.SetSqlTrans(PortSqlMethod.sqlRefTable.GetTransaction, ref RefAdapter.adType, true, true, true);
                if (!PortSqlMethod.sqlRefTable.UpdateTable(sTable, ref RefAdapter.adType, ref ds))
                {
                    PortSqlMethod.sqlRefTable.RollbackTrans();
                    {
                        this.errMsg = PortSqlMethod.sqlRefTable.GetErrorMsg;
                        return RetVal;
                    }
                }
                PortSqlMethod.sqlRefTable.CommitTrans();
                bTrans = false;
                RetVal = true;
            }
            catch (Exception ex)
            {
                if (bTrans) PortSqlMethod.sqlRefTable.RollbackTrans();
                this.errMsg = ex.TargetSite.Name + "\n" + ex.Source + "\n" + ex.Message;
                RetVal = false;
            }
            finally
            {
                ewMethod.RemoveSqlTrans(ref RefAdapter.adType, true, true, true);
            }
            return RetVal;
        }
        #endregion

        #region Update Port Code
        /// <summary>
        /// Update Port Code
        /// </summary>
        /// <param name="app"></param>
        /// <param name="ds"></param>
        /// <returns></returns>
        public Boolean UpdatePortCode(ref CommonClass app, ref DataSet ds)
        {
            Boolean RetVal = false;
            Boolean bTrans = false;
            string sTable = "";
            string sSql = "";
            try
            {
                RefAdapter.SetGeneralAd();
                RefAdapter.SetPortAd();
                sTable = "port";
                // Loads by port_code under company_code 'KP'; the trailing space in the string
                // does not change the query.
                sSql = "Select * from REF_PORT_CODE where (company_code = 'KP') and (port_code = '" + SqlText(app.code) + "') ";
                if (!PortSqlMethod.sqlRefTable.OpenTable(sTable, sSql, ref ds, ref RefAdapter.adPortCode))
                {
                    this.errMsg = PortSqlMethod.sqlRefTable.GetErrorMsg;
                    return RetVal;
                }
                else
                {
                    dt = ds.Tables[sTable];
                    // Ref_Port_Code copies the CommonClass values into the 'port' table before any
                    // transaction is opened.
                    if (!setTb.Ref_Port_Code(ref app, ref dt))
                    {
                        this.errMsg = setTb.errMsg;
                        return RetVal;
                    }
                }

                PortSqlMethod.sqlRefTable.BeginTrans();
                bTrans = true;
                // adPortCode, which filled the table, is the adapter that receives the transaction
                // and performs the save.
                ewMethod.SetSqlTrans(PortSqlMethod.sqlRefTable.GetTransaction, ref RefAdapter.adPortCode, true, true, true);
                if (!PortSqlMethod.sqlRefTable.UpdateTable(sTable, ref RefAdapter.adPortCode, ref ds))
                {
                    PortSqlMethod.sqlRefTable.RollbackTrans();
                    {
                        this.errMsg = PortSqlMethod.sqlRefTable.GetErrorMsg;
                        return RetVal;
                    }
                }
                PortSqlMethod.sqlRefTable.CommitTrans();
                bTrans = false;
                RetVal = true;
            }
            catch (Exception ex)
            {
                if (bTrans) PortSqlMethod.sqlRefTable.RollbackTrans();
                this.errMsg = ex.TargetSite.Name + "\n" + ex.Source + "\n" + ex.Message;
                RetVal = false;
            }
            finally
            {
                ewMethod.RemoveSqlTrans(ref RefAdapter.adPortCode, true, true, true);
            }
            return RetVal;
        }
        #endregion

        #region Update Ship Class Code
        /// <summary>
        /// Update Ship Class Code
        /// </summary>
        /// <param name="app"></param>
        /// <param name="ds"></param>
        /// <returns></returns>
        public Boolean UpdateShipClassCode(ref CommonClass app, ref DataSet ds)
        {
            Boolean RetVal = false;
            Boolean bTrans = false;
            string sTable = "";
            string sSql = "";
            try
            {
                RefAdapter.SetGeneralAd();
                RefAdapter.SetShipClassAd();
                sTable = "shipclass";
                // Keyed on ship_class_code under company_code 'KP'; the rows go into ds as
                // 'shipclass'.
                sSql = "Select * from REF_SHIP_CLASS_CODE where (company_code = 'KP') and (ship_class_code = '" + SqlText(app.code) + "') ";
                if (!PortSqlMethod.sqlRefTable.OpenTable(sTable, sSql, ref ds, ref RefAdapter.adShipClass))
                {
                    this.errMsg = PortSqlMethod.sqlRefTable.GetErrorMsg;
                    return RetVal;
                }
                else
                {
                    dt = ds.Tables[sTable];
                    // Ref_Ship_Class_Code edits the loaded rows in memory; a false result ends the
                    // method with setTb's message.
                    if (!setTb.Ref_Ship_Class_Code(ref app, ref dt))
                    {
                        this.errMsg = setTb.errMsg;
                        return RetVal;
                    }
                }

                PortSqlMethod.sqlRefTable.BeginTrans();
                bTrans = true;
                // The transaction goes on adShipClass, matching the adapter used to load and later
                // to detach.
                ewMethod.SetSqlTrans(PortSqlMethod.sqlRefTable.GetTransaction, ref RefAdapter.adShipClass, true, true, true);
                if (!PortSqlMethod.sqlRefTable.UpdateTable(sTable, ref RefAdapter.adShipClass, ref ds))
                {
                    PortSqlMethod.sqlRefTable.RollbackTrans();
                    {
                        this.errMsg = PortSqlMethod.sqlRefTable.GetErrorMsg;
                        return RetVal;
                    }
                }
                PortSqlMethod.sqlRefTable.CommitTrans();
                bTrans = false;
                RetVal = true;
            }
            catch (Exception ex)
            {
                if (bTrans) PortSqlMethod.sqlRefTable.RollbackTrans();
                this.errMsg = ex.TargetSite.Name + "\n" + ex.Source + "\n" + ex.Message;
                RetVal = false;
            }
            finally
            {
                ewMethod.RemoveSqlTrans(ref RefAdapter.adShipClass, true, true, true);
            }
            return RetVal;
        }
        #endregion

        #region Update Country
        /// <summary>
        /// Update Country
        /// </summary>
        /// <param name="app"></param>
        /// <param name="ds"></param>
        /// <returns></returns>
        public Boolean UpdateCountry(ref CommonClass app, ref DataSet ds)
        {
            Boolean RetVal = false;
            Boolean bTrans = false;
            string sTable = "";
            string sSql = "";
            try
            {
                RefAdapter.SetGeneralAd();
                RefAdapter.SetCountryAd();
                sTable = "country";
                // This query and those in the ship type, ship sub type, customs station and
                // measurement methods filter on the code alone, with no company_code condition.
                sSql = "Select * from Country where (Code = '" + SqlText(app.code) + "') ";
                if (!PortSqlMethod.sqlRefTable.OpenTable(sTable, sSql, ref ds, ref RefAdapter.adCountry)) 
                {
                    this.errMsg = PortSqlMethod.sqlRefTable.GetErrorMsg;
                    return RetVal;
                }
                else
                {
                    dt = ds.Tables[sTable];
                    // Country copies the CommonClass values into the loaded 'country' table.
                    if (!setTb.Country(ref app, ref dt))
                    {
                        this.errMsg = setTb.errMsg;
                        return RetVal;
                    }
                }

                PortSqlMethod.sqlRefTable.BeginTrans();
                bTrans = true;
                // adCountry receives the transaction so the write below is part of it.
                ewMethod.SetSqlTrans(PortSqlMethod.sqlRefTable.GetTransaction, ref RefAdapter.adCountry, true, true, true);
                if (!PortSqlMethod.sqlRefTable.UpdateTable(sTable, ref RefAdapter.adCountry, ref ds)) 
                {
                    PortSqlMethod.sqlRefTable.RollbackTrans();
                    {
                        this.errMsg = PortSqlMethod.sqlRefTable.GetErrorMsg;
                        return RetVal;
                    }
                }
                PortSqlMethod.sqlRefTable.CommitTrans();
                bTrans = false;
                RetVal = true;
            }
            catch (Exception ex)
            {
                if (bTrans) PortSqlMethod.sqlRefTable.RollbackTrans();
                this.errMsg = ex.TargetSite.Name + "\n" + ex.Source + "\n" + ex.Message;
                RetVal = false;
            }
            finally
            {
                ewMethod.RemoveSqlTrans(ref RefAdapter.adCountry, true, true, true);
            }
            return RetVal;
        }
        #endregion

        #region Update Ship Type
        /// <summary>
        /// Update Ship Type
        /// </summary>
        /// <param name="app"></param>
        /// <param name="ds"></param>
        /// <returns></returns>
        public Boolean UpdateShipType(ref CommonClass app, ref DataSet ds)
        {
            Boolean RetVal = false;
            Boolean bTrans = false;
            string sTable = "";
            string sSql = "";
            try
            {
                RefAdapter.SetGeneralAd();
                RefAdapter.SetShipTypeAd();
                sTable = "ShipType";
                // Rows come from REF_SHIP_TYPE_CODE matched on ship_type_code only and are placed
                // in ds as 'ShipType'.
                sSql = "Select * from REF_SHIP_TYPE_CODE where (ship_type_code = '" + SqlText(app.code) + "') ";
                if (!PortSqlMethod.sqlRefTable.OpenTable(sTable, sSql, ref ds, ref RefAdapter.adShipType))
                {
                    this.errMsg = PortSqlMethod.sqlRefTable.GetErrorMsg;
                    return RetVal;
                }
                else
                {
                    dt = ds.Tables[sTable];
                    // Ref_Ship_Type_Code edits the loaded rows; on false nothing has been written.
                    if (!setTb.Ref_Ship_Type_Code(ref app, ref dt))
                    {
                        this.errMsg = setTb.errMsg;
                        return RetVal;
                    }
                }

                PortSqlMethod.sqlRefTable.BeginTrans();
                bTrans = true;
                ewMethod.SetSqlTrans(PortSqlMethod.sqlRefTable.GetTransaction, ref RefAdapter.adShipType, true, true, true);
                if (!PortSqlMethod.sqlRefTable.UpdateTable(sTable, ref RefAdapter.adShipType, ref ds))
                {
                    PortSqlMethod.sqlRefTable.RollbackTrans();
                    {
                        this.errMsg = PortSqlMethod.sqlRefTable.GetErrorMsg;
                        return RetVal;
                    }
                }
                PortSqlMethod.sqlRefTable.CommitTrans();
                bTrans = false;
                RetVal = true;
            }
            catch (Exception ex)
            {
                if (bTrans) PortSqlMethod.sqlRefTable.RollbackTrans();
                this.errMsg = ex.TargetSite.Name + "\n" + ex.Source + "\n" + ex.Message;
                RetVal = false;
            }
            finally
            {
                ewMethod.RemoveSqlTrans(ref RefAdapter.adShipType, true, true, true);
            }
            return RetVal;
        }
        #endregion

        #region Update Ship Sub Type
        /// <summary>
        /// Update Ship Sub Type
        /// </summary>
        /// <param name="app"></param>
        /// <param name="ds"></param>
        /// <returns></returns>
        public Boolean UpdateShipSubType(ref CommonClass app, ref DataSet ds)
        {
            Boolean RetVal = false;
            Boolean bTrans = false;
            string sTable = "";
            string sSql = "";
            try
            {
                RefAdapter.SetGeneralAd();
                RefAdapter.SetShipSubTypeAd();
                sTable = "ShipSubType";
                // Rows come from REF_SHIP_SUB_TYPE_CODE matched on ship_sub_type_code only and are
                // placed in ds as 'ShipSubType'.
                sSql = "Select * from REF_SHIP_SUB_TYPE_CODE where (ship_sub_type_code = '" + SqlText(app.code) + "') ";
                if (!PortSqlMethod.sqlRefTable.OpenTable(sTable, sSql, ref ds, ref RefAdapter.adShipSubType))
                {
                    this.errMsg = PortSqlMethod.sqlRefTable.GetErrorMsg;
                    return RetVal;
                }
                else
                {
                    dt = ds.Tables[sTable];
                    // Ref_Ship_Sub_Type_Code edits the loaded rows; on false nothing has been
                    // written.
                    if (!setTb.Ref_Ship_Sub_Type_Code(ref app, ref dt))
                    {
                        this.errMsg = setTb.errMsg;
                        return RetVal;
                    }
                }

                PortSqlMethod.sqlRefTable.BeginTrans();
                bTrans = true;
                ewMethod.SetSqlTrans(PortSqlMethod.sqlRefTable.GetTransaction, ref RefAdapter.adShipSubType, true, true, true);
                if (!PortSqlMethod.sqlRefTable.UpdateTable(sTable, ref RefAdapter.adShipSubType, ref ds))
                {
                    PortSqlMethod.sqlRefTable.RollbackTrans();
                    {
                        this.errMsg = PortSqlMethod.sqlRefTable.GetErrorMsg;
                        return RetVal;
                    }
                }
                PortSqlMethod.sqlRefTable.CommitTrans();
                bTrans = false;
                RetVal = true;
            }
            catch (Exception ex)
            {
                if (bTrans) PortSqlMethod.sqlRefTable.RollbackTrans();
                this.errMsg = ex.TargetSite.Name + "\n" + ex.Source + "\n" + ex.Message;
                RetVal = false;
            }
            finally
            {
                ewMethod.RemoveSqlTrans(ref RefAdapter.adShipSubType, true, true, true);
            }
            return RetVal;
        }
        #endregion

        #region Update Custom Station
        /// <summary>
        /// Update Custom Station
        /// </summary>
        /// <param name="app"></param>
        /// <param name="ds"></param>
        /// <returns></returns>
        public Boolean UpdateCustom(ref CommonClass app, ref DataSet ds)
        {
            Boolean RetVal = false;
            Boolean bTrans = false;
            string sTable = "";
            string sSql = "";
            try
            {
                RefAdapter.SetGeneralAd();
                RefAdapter.SetCustomAd();
                sTable = "custom";
                // Rows come from CustomsStation matched on Code and are placed in ds as 'custom'.
                sSql = "Select * from CustomsStation where (Code = '" + SqlText(app.code) + "') ";
                if (!PortSqlMethod.sqlRefTable.OpenTable(sTable, sSql, ref ds, ref RefAdapter.adCustom))
                {
                    this.errMsg = PortSqlMethod.sqlRefTable.GetErrorMsg;
                    return RetVal;
                }
                else
                {
                    dt = ds.Tables[sTable];
                    // CustomStation copies the CommonClass values into the loaded rows before any
                    // transaction is opened.
                    if (!setTb.CustomStation(ref app, ref dt))
                    {
                        this.errMsg = setTb.errMsg;
                        return RetVal;
                    }
                }

                PortSqlMethod.sqlRefTable.BeginTrans();
                bTrans = true;
                ewMethod.SetSqlTrans(PortSqlMethod.sqlRefTable.GetTransaction, ref RefAdapter.adCustom, true, true, true);
                if (!PortSqlMethod.sqlRefTable.UpdateTable(sTable, ref RefAdapter.adCustom, ref ds))
                {
                    PortSqlMethod.sqlRefTable.RollbackTrans();
                    {
                        this.errMsg = PortSqlMethod.sqlRefTable.GetErrorMsg;
                        return RetVal;
                    }
                }
                PortSqlMethod.sqlRefTable.CommitTrans();
                bTrans = false;
                RetVal = true;
            }
            catch (Exception ex)
            {
                if (bTrans) PortSqlMethod.sqlRefTable.RollbackTrans();
                this.errMsg = ex.TargetSite.Name + "\n" + ex.Source + "\n" + ex.Message;
                RetVal = false;
            }
            finally
            {
                ewMethod.RemoveSqlTrans(ref RefAdapter.adCustom, true, true, true);
            }
            return RetVal;
        }
        #endregion

        #region Update Measurement
        /// <summary>
        /// Update Measurement
        /// </summary>
        /// <param name="app"></param>
        /// <param name="ds"></param>
        /// <returns></returns>
        public Boolean UpdateMea(ref CommonClass app, ref DataSet ds)
        {
            Boolean RetVal = false;
            Boolean bTrans = false;
            string sTable = "";
            string sSql = "";
            try
            {
                RefAdapter.SetGeneralAd();
                RefAdapter.SetMeaAd();
                sTable = "mea";
                // Rows come from Measurement matched on Code and are placed in ds as 'mea'.
                sSql = "Select * from Measurement where (Code = '" + SqlText(app.code) + "') ";
                if (!PortSqlMethod.sqlRefTable.OpenTable(sTable, sSql, ref ds, ref RefAdapter.adMea))
                {
                    this.errMsg = PortSqlMethod.sqlRefTable.GetErrorMsg;
                    return RetVal;
                }
                else
                {
                    dt = ds.Tables[sTable];
                    // Measurement copies the CommonClass values into the loaded rows before any
                    // transaction is opened.
                    if (!setTb.Measurement(ref app, ref dt))
                    {
                        this.errMsg = setTb.errMsg;
                        return RetVal;
                    }
                }

                PortSqlMethod.sqlRefTable.BeginTrans();
                bTrans = true;
                ewMethod.SetSqlTrans(PortSqlMethod.sqlRefTable.GetTransaction, ref RefAdapter.adMea, true, true, true);
                if (!PortSqlMethod.sqlRefTable.UpdateTable(sTable, ref RefAdapter.adMea, ref ds))
                {
                    PortSqlMethod.sqlRefTable.RollbackTrans();
                    {
                        this.errMsg = PortSqlMethod.sqlRefTable.GetErrorMsg;
                        return RetVal;
                    }
                }
                PortSqlMethod.sqlRefTable.CommitTrans();
                bTrans = false;
                RetVal = true;
            }
            catch (Exception ex)
            {
                if (bTrans) PortSqlMethod.sqlRefTable.RollbackTrans();
                this.errMsg = ex.TargetSite.Name + "\n" + ex.Source + "\n" + ex.Message;
                RetVal = false;
            }
            finally
            {
                ewMethod.RemoveSqlTrans(ref RefAdapter.adMea, true, true, true);
            }
            return RetVal;
        }
        #endregion

        #region Update Ref CCL
        /// <summary>
        /// Update Ref CCL
        /// </summary>
        /// <param name="app"></param>
        /// <param name="ds"></param>
        /// <returns></returns>
        public Boolean UpdateCCL(ref CCLCode app, ref DataSet ds)
        {
            Boolean RetVal = false;
            Boolean bTrans = false;
            string sTable = "";
            string sSql = "";
            try
            {
                RefAdapter.SetGeneralAd();
                RefAdapter.SetCCLAd();
                sTable = "CCL";
                // Keyed on both ccl_code and ccl_ind under company_code 'KP', so two records with
                // the same code but different indicators are loaded and saved separately.
                sSql = "Select * from REF_CCLCODE_TABLE where (ccl_code = '" + SqlText(app.ccl_code) + "')  and (ccl_ind = '" + SqlText(app.ccl_ind) + "') and (company_code= 'KP')";

                if (!PortSqlMethod.sqlRefTable.OpenTable(sTable, sSql, ref ds, ref RefAdapter.adCCL))
                {
                    this.errMsg = PortSqlMethod.sqlRefTable.GetErrorMsg;
                    return RetVal;
                }
                else
                {
                    dt = ds.Tables[sTable];
                    // Ref_CCLCode_Table copies the CCLCode values into the 'CCL' table; on false
                    // the method returns before BeginTrans.
                    if (!setTb.Ref_CCLCode_Table(ref app, ref dt))
                    {
                        this.errMsg = setTb.errMsg;
                        return RetVal;
                    }
                }
                PortSqlMethod.sqlRefTable.BeginTrans();
                bTrans = true;
                // adCCL receives the transaction for the write and is detached in finally.
                ewMethod.SetSqlTrans(PortSqlMethod.sqlRefTable.GetTransaction, ref RefAdapter.adCCL, true, true, true);
                if (!PortSqlMethod.sqlRefTable.UpdateTable(sTable, ref RefAdapter.adCCL, ref ds))
                {
                    PortSqlMethod.sqlRefTable.RollbackTrans();
                    {
                        this.errMsg = PortSqlMethod.sqlRefTable.GetErrorMsg;
                        return RetVal;
                    }
                }
                PortSqlMethod.sqlRefTable.CommitTrans();
                bTrans = false;
                RetVal = true;
            }
            catch (Exception ex)
            {
                if (bTrans) PortSqlMethod.sqlRefTable.RollbackTrans();
                this.errMsg = ex.TargetSite.Name + "\n" + ex.Source + "\n" + ex.Message;
                RetVal = false;
            }
            finally
            {
                ewMethod.RemoveSqlTrans(ref RefAdapter.adCCL, true, true, true);
            }
            return RetVal;
        }
        #endregion

        #region Update Cargo Type
        /// <summary>
        /// Update Cargo Type
        /// </summary>
        /// <param name="app"></param>
        /// <param name="ds"></param>
        /// <param name="rgoType"></param>
        /// <returns></returns>
        public Boolean UpdateCargoDtls(ref RefCargoDtls app, ref DataSet ds, string rgoType)
        {
            // Stores the caller's rgoType in the public rgo_type field before anything else, so it
            // is set even when the method then fails.
            rgo_type = rgoType;
            Boolean RetVal = false;
            Boolean bTrans = false;
            try
            {
                // Only SetRefCargoDtls is called here; this method has no SetGeneralAd step.
                RefAdapter.SetRefCargoDtls(); 
                // The procedure parameter is taken from app.rgo_code, not from the rgoType
                // argument.
                SqlParameter para = pSql.MakeParameter("@rgo_type_code", app.rgo_code);
                // Rows come from the stored procedure sp_GetRefCargoDtls on sqlRefTable's
                // connection instead of an OpenTable query; on failure the message is read from
                // pSql.e_msg rather than from sqlRefTable.
                if (!pSql.RunProcedure("sp_GetRefCargoDtls", "cargoDtls", PortSqlMethod.sqlRefTable.GetConnection, para, ref ds))
                {
                    this.errMsg = pSql.e_msg;
                    return RetVal;
                }
                // The same name 'cargoDtls' is used here, in the procedure call and in
                // UpdateTable, so the loaded table is the one saved.
                dt = ds.Tables["cargoDtls"];

                // Ref_Cargo_Detail copies the RefCargoDtls values into the loaded rows; a false
                // result returns before any transaction begins.
                if (!setTb.Ref_Cargo_Detail(ref app, ref dt))
                {
                    this.errMsg = setTb.errMsg;
                    return RetVal;
                }

                PortSqlMethod.sqlRefTable.BeginTrans();
                bTrans = true;
                // The transaction goes on adCargoDtls, the adapter that performs the save, even
                // though the rows were loaded by the stored procedure.
                ewMethod.SetSqlTrans(PortSqlMethod.sqlRefTable.GetTransaction, ref RefAdapter.adCargoDtls, true, true, true);
                if (!PortSqlMethod.sqlRefTable.UpdateTable("cargoDtls", ref RefAdapter.adCargoDtls, ref ds))
                {
                    PortSqlMethod.sqlRefTable.RollbackTrans();
                    {
                        this.errMsg = PortSqlMethod.sqlRefTable.GetErrorMsg;
                        return RetVal;
                    }
                }
                PortSqlMethod.sqlRefTable.CommitTrans();
                bTrans = false;
                RetVal = true;
            }
            catch (Exception ex)
            {
                if (bTrans) PortSqlMethod.sqlRefTable.RollbackTrans();
                this.errMsg = ex.TargetSite.Name + "\n" + ex.Source + "\n" + ex.Message;
                RetVal = false;
            }
            finally
            {
                // Detaches adCargoDtls on every exit, including a failed procedure call before the
                // transaction was opened.
                ewMethod.RemoveSqlTrans(ref RefAdapter.adCargoDtls, true, true, true);
            }
            return RetVal;
        }
        #endregion
    }
}
