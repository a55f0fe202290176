using System.Configuration;

namespace EltaRia.BusinessLayer
{
    public static class Database
    {
        /// <summary>
        /// This reads the "EltaRia" entry from the config connection strings on every access.
        /// </summary>
        public static string SWConnection
        {
            get { return ConfigurationManager.ConnectionStrings["EltaRia"].ConnectionString; }
        }

        /// <summary>
        /// This reads the DBVersion app setting on every access.
        /// </summary>
        public static string DBVersion
        {
            get { return ConfigurationManager.AppSettings["DBVersion"]; }
        }

    }
}
