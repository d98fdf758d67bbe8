/*
 * Builds a stored-procedure command on the eGateway connection whose parameters read their values
 * by source column from an OTL item data row. Any type except "del" adds the current field values;
 * any type except "add" adds the original key values.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace ra.port.eGatewayLib {
    public partial class eGatewayAdapter {
        /// <summary>
        /// cmd must be non-null: its old parameters are cleared before the reference is replaced,
        /// and the caller receives the new command through ref.
        /// </summary>
        private void setBookOTLItmParameter(ref SqlCommand cmd, string procName, string type) {
            cmd.Parameters.Clear();
            cmd = new SqlCommand(procName, PortSqlMethod.sqlEGateway.GetConnection);
            cmd.CommandType = CommandType.StoredProcedure;
            if (type != "del") {
                cmd.Parameters.Add(new SqlParameter("@own_refNo", SqlDbType.NVarChar, 20, "own_refNo"));
                cmd.Parameters.Add(new SqlParameter("@cargoType", SqlDbType.NVarChar, 4, "cargoType"));
                cmd.Parameters.Add(new SqlParameter("@OTL_No", SqlDbType.NVarChar, 20, "OTL_No"));
                cmd.Parameters.Add(new SqlParameter("@volume", SqlDbType.Float, 8, "volume"));
                cmd.Parameters.Add(new SqlParameter("@requestBy", SqlDbType.NVarChar, 50, "requestBy"));
                cmd.Parameters.Add(new SqlParameter("@requestDate", SqlDbType.DateTime, 8, "requestDate"));
                cmd.Parameters.Add(new SqlParameter("@remark", SqlDbType.NVarChar, 35, "remark"));
            }
            if (type != "add") {
                // These read the row's Original version, so the key values as first loaded are
                // sent even after cargoType or own_refNo is edited.
                cmd.Parameters.Add(new SqlParameter("@Original_cargoType", SqlDbType.NVarChar, 4, ParameterDirection.Input, false, 0, 0, "cargoType", DataRowVersion.Original, null));
                cmd.Parameters.Add(new SqlParameter("@Original_own_refNo", SqlDbType.NVarChar, 20, ParameterDirection.Input, false, 0, 0, "own_refNo", DataRowVersion.Original, null));
            }
        }
    }
}
