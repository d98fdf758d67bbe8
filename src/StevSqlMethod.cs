/*
 * Gets a new job running number by calling the stored procedure sp_GetJobNo on the sqlStv
 * connection. It passes a prefix and today's date, and reads the number back from an output
 * parameter.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data;

using ra.port.eGatewayLib;

namespace ra.port.eGatewayLib {
    public class StevSqlMethod : PortSqlMethod {
        /// <summary>
        /// Static, so the last failure message is shared by every caller in the process.
        /// </summary>
        public static string errMsg = "";

        public StevSqlMethod() {
            // there no need to create instance because we use SP and Dataset here ...//
        }
        public static bool GetJobRunno(ref string Runno, string prefix) {
            SqlCommand cmd = new SqlCommand();
            cmd.Parameters.Add(new SqlParameter("@ss", SqlDbType.NVarChar, 20, "ss"));
            cmd.Parameters.Add(new SqlParameter("@prefix", SqlDbType.NVarChar, 3, "prefix"));
            cmd.Parameters.Add(new SqlParameter("@apply_date", SqlDbType.NVarChar, 10, "apply_date"));

            cmd.Parameters["@ss"].Value = "";
            cmd.Parameters["@ss"].Direction = ParameterDirection.Output;

            cmd.Parameters["@prefix"].Value = prefix;
            cmd.Parameters["@prefix"].Direction = ParameterDirection.Input;

            // apply_date is day, month and four-digit year with no separators, eight characters in
            // all, which fits the declared size of 10.
            cmd.Parameters["@apply_date"].Value = DateTime.Now.ToString("ddMMyyyy");
            cmd.Parameters["@apply_date"].Direction = ParameterDirection.Input;

            cmd.CommandType = CommandType.StoredProcedure;
            cmd.CommandText = "sp_GetJobNo";

            // ExecuteNonQuery needs an open connection. A closed one throws, and the catch turns
            // that into a false return.
            cmd.Connection = sqlStv.GetConnection;
            bool flag = false;
            try {
                cmd.ExecuteNonQuery();
                // A DBNull output fails the string cast and also ends in the catch. On any failure
                // Runno keeps its previous value.
                Runno = (string)cmd.Parameters["@ss"].Value;
                flag = true;
            }
            catch (Exception ex) {
                errMsg = ex.TargetSite + "\n" + ex.Message;
            }
            return flag;
        }

    }

}
