/*
 * Holds server, database, user and password settings for four databases, read from the
 * application's appSettings into static fields when the class is first used. A missing key leaves
 * its field null. The fields are public and writable, so a change made by any code applies to the
 * whole process.
 */
using System.Configuration;

namespace ra.port.eGatewayLib
{
    public class ConfigSetting
    {
        /// <summary>
        /// Some key names differ from the field names: GWDb reads "GWDatabase" and GWUser reads
        /// "GWuser".
        /// </summary>
        public static string GWServer = ConfigurationSettings.AppSettings["GWServer"];
        public static string GWDb = ConfigurationSettings.AppSettings["GWDatabase"];
        public static string GWUser = ConfigurationSettings.AppSettings["GWuser"];
        public static string GWPwd = ConfigurationSettings.AppSettings["GWPwd"];
        public static string ContServer = ConfigurationSettings.AppSettings["ContServer"];
        public static string ContDb = ConfigurationSettings.AppSettings["ContDatabase"];
        public static string ContUser = ConfigurationSettings.AppSettings["ContUser"];
        public static string ContPwd = ConfigurationSettings.AppSettings["ContPwd"];
        public static string IntServer = ConfigurationSettings.AppSettings["IntServer"];
        public static string IntDb = ConfigurationSettings.AppSettings["IntDatabase"];
        public static string IntUser = ConfigurationSettings.AppSettings["IntUser"];
        public static string IntPwd = ConfigurationSettings.AppSettings["IntPwd"];
        public static string StvServer = ConfigurationSettings.AppSettings["StvServer"];
        public static string StvDb = ConfigurationSettings.AppSettings["StvDatabase"];
        public static string StvUser = ConfigurationSettings.AppSettings["StvUser"];
        public static string StvPwd = ConfigurationSettings.AppSettings["StvPwd"];

        public ConfigSetting()
        {
        }           
    }
}
