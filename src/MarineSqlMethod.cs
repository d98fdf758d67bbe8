/*
 * Writes marine-side records for three kinds of application (ship shifting, pilot schedule and
 * ship booking) into tables reached through the inherited sqlMarine connection. Each public method
 * follows the same order. It configures the adapters on MarineAdapter and opens the target table
 * into the caller's DataSet with a query escaped by SqlText. It then lets setTb fill that table
 * from the application object, begins a transaction and binds it to the adapter through gwSql.
 * Finally it calls UpdateTable, commits or rolls back, and unbinds the transaction in finally. The
 * ship-shift path first reads master_scn through sqlEGateway to copy the vessel ID, vessel name
 * and internal SCN into app. Failures return false and leave the reason in errMsg, which, like
 * MarineAdapter, dt and setTb, is shared by every call on the instance.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using ra.port.DocClass;

namespace ra.port.eGatewayLib
{
    public class MarineSqlMethod:PortSqlMethod
    {
        public string errMsg = "";
        eGWSqlMethod gwSql = new eGWSqlMethod();

        MarineAdapter MarineAdapter = new MarineAdapter();
        DataTable dt;
        Set_Table setTb = new Set_Table();

        #region "Marine Section"
        public MarineSqlMethod()
        {
        }

        /// <summary>
        /// Doubles every single quote so the value can sit inside a quoted SQL literal, e.g. AB'C
        /// becomes AB''C; a null value stays null and then concatenates into the query as an empty
        /// string.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        public bool UpdateToMarine_ShipShift(ref ApplyShiftingVsl app, ref DataSet ds)
        {
            bool b = false;
            bool inTrans = false;

            string sql;

            try
            {
                MarineAdapter.SetGeneralAd();
                MarineAdapter.SetMarineShipShiftAd();

                // The refno key is the trimmed sa.code followed by the trimmed auth.refNo, joined
                // before escaping; e.g. code "X1" and refNo "0005" match refno 'X10005'.
                sql = "Select * from shipShift where refno = '" + SqlText(app.sa.code.Trim() + app.auth.refNo.Trim()) + "'";

                // Open shipShift files
                if (!sqlMarine.OpenTable("shipShift", sql, ref ds, ref MarineAdapter.adMarineShipShift))
                {
                    this.errMsg = sqlMarine.GetErrorMsg;
                    return b;
                }
                           
                // The vessel lookup goes through sqlEGateway rather than sqlMarine, and loads into
                // the same DataSet under its own table name.
                sql = "SELECT vsl_id, vsl_name, internal_scn FROM master_scn WHERE scn_no='" + SqlText(app.scnInfo.scnNo.Trim()) +
                      "'";

                // Open vT_scn_id files
                if (!sqlEGateway.OpenTable("shipShift_getVslID", sql, ref ds, ref MarineAdapter.adGeneral))
                {
                    this.errMsg = sqlEGateway.GetErrorMsg;
                    return b;
                }

                // With no master_scn row for the SCN, the vessel ID, vessel name and internal SCN
                // on app keep whatever values they already had.
                if (ds.Tables["shipShift_getVslID"].Rows.Count > 0)
                {
                    app.scnInfo.vslInfo.vslID = ds.Tables["shipShift_getVslID"].Rows[0]["vsl_id"].ToString();
                    app.scnInfo.vslInfo.vslName = ds.Tables["shipShift_getVslID"].Rows[0]["vsl_name"].ToString();
                    app.scnInfo.intScnNo = ds.Tables["shipShift_getVslID"].Rows[0]["internal_scn"].ToString();
                }

                // dt is an instance field reused by every method here, so it only holds the table
                // of the most recent call.
                dt = ds.Tables["shipShift"];

                if (!setTb.Marine_shipShift(ref app, ref dt))
                {
                    this.errMsg = setTb.errMsg;
                    return b;
                }

                // The transaction starts only after the rows are read and filled, so it spans just
                // the write.
                sqlMarine.BeginTrans();
                inTrans = true;

                // Binds the open transaction to the ship-shift adapter so UpdateTable runs inside
                // it; the finally block unbinds it on every exit path, including the early returns
                // before BeginTrans.
                gwSql.SetSqlTrans(sqlMarine.GetTransaction, ref MarineAdapter.adMarineShipShift, true, true, true);

                if (!sqlMarine.UpdateTable("shipShift", ref MarineAdapter.adMarineShipShift, ref ds))
                {
                    // Cleared before the rollback so that, if anything below throws, the catch
                    // block does not roll back a second time.
                    inTrans = false;
                    sqlMarine.RollbackTrans();
                    this.errMsg = sqlMarine.GetErrorMsg;
                    return b;
                }

                sqlMarine.CommitTrans();
                inTrans = false;

                b = true;

            }
            catch(Exception excp)
            {
                // The message stacks the failing method name, the exception source and the
                // exception text on separate lines.
                this.errMsg = excp.TargetSite.Name + "\n"
                            + excp.Source + "\n" + excp.Message;
                b = false;
                if (inTrans)
                    sqlMarine.RollbackTrans();
            }
            finally
            {
                gwSql.RemoveSqlTrans(ref MarineAdapter.adMarineShipShift, true, true, true);
            }

            return b;
        }

        public bool UpdateToMarine_pilotschedule(ref BookingPilot app, ref DataSet ds)
        {
            bool b = false;
            bool bTrans = false;

            string sql;

            try
            {
                MarineAdapter.SetGeneralAd();
                MarineAdapter.SetMarinePilotScheduleAd();

                // Reads app.scnInfo.intScnNo as given; unlike the ship-shift path, nothing here
                // looks it up from master_scn, so the caller must fill it first.
                sql = "Select * from pilotschedule where (scn = '" + SqlText(app.scnInfo.intScnNo) + "') and (pilotcode = '??') and (starttime= '" + SqlText(app.sRequiredOn) + "')";

                // Open pilotschedule files
                if (!sqlMarine.OpenTable("pilotschedule", sql, ref ds, ref MarineAdapter.adMarinePilotSchedule))
                {
                    this.errMsg = sqlMarine.GetErrorMsg;
                    return b;
                }

                dt = ds.Tables["pilotschedule"];

                if (!setTb.Marine_pilotschedule(ref app, ref dt))
                {
                    this.errMsg= setTb.errMsg;
                    return b;
                }

                sqlMarine.BeginTrans();
                bTrans = true;

                gwSql.SetSqlTrans(sqlMarine.GetTransaction, ref MarineAdapter.adMarinePilotSchedule, true, true, true);

                if (!sqlMarine.UpdateTable("pilotschedule", ref MarineAdapter.adMarinePilotSchedule, ref ds))
                {
                    sqlMarine.RollbackTrans();
                    this.errMsg= sqlMarine.GetErrorMsg;
                    return b;
                }

                sqlMarine.CommitTrans();
                bTrans = false;

                b = true;

            }
            catch (Exception excp)
            {
                if (bTrans) sqlMarine.RollbackTrans();
                this.errMsg = excp.TargetSite.Name + "\n"
                            + excp.Source + "\n" + excp.Message;
                b = false;
            }
            finally
            {
                gwSql.RemoveSqlTrans(ref MarineAdapter.adMarinePilotSchedule, true, true, true);
            }

            return b;
        }

        public bool UpdateToMarine_shipbook(ref BookingPilot app, ref DataSet ds)
        {
            bool b = false;
            bool bTrans = false;

            string sql;

            try
            {
                MarineAdapter.SetGeneralAd();
                MarineAdapter.SetMarineShipBookAd();

                // Loads every shipbook row for the internal SCN and leaves the changes to
                // setTb.Marine_shipbook before the single UpdateTable call.
                sql = "Select * from shipbook where (scn = '" + SqlText(app.scnInfo.intScnNo) + "')";

                // Open shipbook files
                if (!sqlMarine.OpenTable("shipbook", sql, ref ds, ref MarineAdapter.adMarineShipbook))
                {
                    this.errMsg = sqlMarine.GetErrorMsg;
                    return b;
                }

                dt = ds.Tables["shipbook"];

                if (!setTb.Marine_shipbook(ref app, ref dt))
                {
                    this.errMsg = setTb.errMsg;
                    return b;
                }

                sqlMarine.BeginTrans();
                bTrans = true;

                gwSql.SetSqlTrans(sqlMarine.GetTransaction, ref MarineAdapter.adMarineShipbook, true, true, true);

                if (!sqlMarine.UpdateTable("shipbook", ref MarineAdapter.adMarineShipbook, ref ds))
                {
                    sqlMarine.RollbackTrans();
                    this.errMsg = sqlMarine.GetErrorMsg;
                    return b;
                }

                sqlMarine.CommitTrans();
                bTrans = false;

                b = true;

            }
            catch (Exception excp)
            {
                if (bTrans) sqlMarine.RollbackTrans();
                this.errMsg = excp.TargetSite.Name + "\n"
                            + excp.Source + "\n" + excp.Message;

                b = false;
            }
            finally
            {
                gwSql.RemoveSqlTrans(ref MarineAdapter.adMarineShipbook, true, true, true);
            }

            return b;
        }

        #endregion
    }
}
