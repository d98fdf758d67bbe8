/*
 * Finds container codes in a gate pass application that are missing from the master tables and
 * lists them for the caller. The constructor keeps the caller's ApplyGatepass and two DataTables,
 * so rows added here land in the caller's own table objects. Start clears both tables and calls
 * CompareInternalCode, which runs StandardCode and sets its ref flag when at least one new code
 * row was added. It returns false only when an exception occurred, and then the message is in
 * ErrMsg.
 */
using System;
using System.Data;

using ra.port.DocClass;
using ra.port.eGatewayLib;


namespace ra.port.eGatewayLib.CompareCode      
{
    public class CompareGPIC
    {
        private ApplyGatepass appGP = new ApplyGatepass();
        private DataTable dtNewCode = new DataTable();
        private DataTable dtTraderCode = new DataTable();
        private InternalSqlMethod intSql = new InternalSqlMethod();

        public string ErrMsg = "";

        public CompareGPIC(ref ApplyGatepass app, ref DataTable dtNew, ref DataTable dtTrader)
        {
            this.appGP = app;
            this.dtNewCode = dtNew;
            this.dtTraderCode = dtTrader;
        }

        public bool Start(ref bool bEnable)
        {
            bool bRet = false;
            // Clearing first means the caller's tables hold only this run's results; Rows.Clear
            // removes rows but keeps the columns the caller defined.
            this.dtNewCode.Rows.Clear();
            this.dtTraderCode.Rows.Clear();
            bRet = this.CompareInternalCode(ref bEnable);
            return bRet;
        }

        #region gran
        public bool CompareInternalCode(ref bool lShow)
        {
            bool bRet = false;
            try
            {
                // An error in StandardCode is passed on to the catch below, which returns false.
                this.StandardCode();

                // A run that finishes without an exception returns true whether or not codes were
                // found, and only lShow tells the caller whether there is a list to show.
                if (dtNewCode.Rows.Count > 0 && dtNewCode != null)
                {
                    bRet = true;
                    lShow = true;
                }
                else
                {
                    bRet = true;
                    lShow = false;
                }
            }
            catch (Exception ex)
            {
                bRet = false;
                lShow = false;
                ErrMsg = "3001 - Error catched CompareInternalCode() -> " + ex.Source + ", " + ex.Message; 
            }
            return bRet;
        }
        
        public void StandardCode()
        {
            try
            {
                // Each check is skipped for an empty string, so a blank field never produces a
                // row; the table names passed here equal DocType.TblContType, TblContSize and
                // TblMeasurement.
                if (appGP.contInfo.s_type != "")
                {
                    if (!intSql.MasterRecordExist("container_type", appGP.contInfo.s_type))
                        this.AddToNewCodeTable("container_type" ,"Container Type", appGP.contInfo.s_type, "", "");
                }

                if (appGP.contInfo.s_size != "")
                {
                    if (!intSql.MasterRecordExist("container_size", appGP.contInfo.s_size))
                        this.AddToNewCodeTable("container_size", "Container Size", appGP.contInfo.s_size, "", "");
                }

                if (appGP.contInfo.weight.unitCode != "")
                {
                    if (!intSql.MasterRecordExist("Measurement", appGP.contInfo.weight.unitCode))
                        this.AddToNewCodeTable("Measurement", "Unit Code", appGP.contInfo.weight.unitCode, appGP.contInfo.weight.unitDesc, "");
                }
            }
            catch (Exception ex)
            {
                // When this is reached through CompareInternalCode, that method's catch overwrites
                // this message with its 3001 text after the rethrow.
                ErrMsg = ex.TargetSite + "- " + ex.Message;
                throw;
            }
        }

        public void InternalTraderCode() { }

        
        /// <summary>
        /// The new-code table must already define TableName, Type, Code, Description and code_desc
        /// columns, or setting a field throws; every call in this class passes an empty Remark, so
        /// code_desc is always blank.
        /// </summary>
        private void AddToNewCodeTable(string TableName, string code_type, string Code, string desc, string Remark)
        {
            DataRow dr = this.dtNewCode.NewRow();
            dr["TableName"] = TableName;
            dr["Type"] = code_type;
            dr["Code"] = Code;
            dr["Description"] = desc;
            dr["code_desc"] = Remark;
            this.dtNewCode.Rows.Add(dr);
        }

        private void AddToTraderCodeTable(string type, string remark)
        {
            DataRow dr = this.dtTraderCode.NewRow();
            dr["id"] = (this.dtTraderCode.Rows.Count + 1);
            dr["type"] = type;
            dr["remark"] = remark;
            this.dtTraderCode.Rows.Add(dr);
        }
        #endregion
    }
}
