using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using Scripts = EltaRia.DatabaseScripts.DatabaseScripts;

namespace EltaRia.BusinessLayer
{
    /// <summary>
    /// Handles the progress reported while a practice database is created or brought up to date.
    /// </summary>
    public delegate void EltaRiaDatabaseEventHandler(object sender, EltaRiaDatabase.EltaRiaDatabaseEventArgs e);

    /// <summary>
    /// A practice database on a SQL Server: its connection strings, and its creation from the
    /// scripts embedded in EltaRia.DatabaseScripts, run in name order. Each script records itself
    /// in _SchemaVersion, so bringing a database up to date runs only the scripts it lacks.
    /// </summary>
    public class EltaRiaDatabase
    {
        private const string ScriptFolder = "DatabaseScripts";

        /// <summary>
        /// The step being done and how far the work has come, from 0 to 100.
        /// </summary>
        public class EltaRiaDatabaseEventArgs : EventArgs
        {
            private string _message;
            private int _progress;

            public EltaRiaDatabaseEventArgs(string message, int progress)
            {
                _message = message;
                _progress = progress;
            }

            public string Message
            {
                get { return _message; }
            }

            public int Progress
            {
                get { return _progress; }
            }
        }

        public event EltaRiaDatabaseEventHandler DatabaseProgress;

        /// <summary>
        /// Builds the connection string of a database on a server, with a SQL login or the
        /// Windows account. With useMaster the string points at the server's master database.
        /// </summary>
        public static string BuildConnectionString(string server, string database, string login,
            string password, bool integratedSecurity, bool useMaster)
        {
            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder();
            builder.DataSource = server;
            builder.InitialCatalog = useMaster ? "master" : database;
            builder.IntegratedSecurity = integratedSecurity;
            if (!integratedSecurity)
            {
                builder.UserID = login;
                builder.Password = password;
            }
            return builder.ConnectionString;
        }

        /// <summary>
        /// Whether a connection can be opened with the connection string.
        /// </summary>
        public static bool CanConnect(string connectionString)
        {
            try
            {
                using (SqlConnection cn = new SqlConnection(connectionString))
                {
                    cn.Open();
                    return true;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Creates the database that the connection string names on its server, then runs every
        /// script in it.
        /// </summary>
        public void CreateDatabase(string connectionString)
        {
            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder(connectionString);
            string database = builder.InitialCatalog;
            builder.InitialCatalog = "master";

            OnDatabaseProgress(string.Format("Creating database {0}", database), 0);
            using (SqlConnection cn = new SqlConnection(builder.ConnectionString))
            {
                cn.Open();
                using (SqlCommand cm = cn.CreateCommand())
                {
                    // A database name cannot be a parameter, so it is sent as a bracketed name.
                    cm.CommandText = string.Format("CREATE DATABASE [{0}]", database.Replace("]", "]]"));
                    cm.ExecuteNonQuery();
                }
            }

            RunScripts(connectionString, new List<string>());
        }

        /// <summary>
        /// Runs in the database the scripts that its _SchemaVersion does not list yet.
        /// </summary>
        public void UpdateDatabase(string connectionString)
        {
            List<string> applied = new List<string>();
            using (SqlConnection cn = new SqlConnection(connectionString))
            {
                cn.Open();
                using (SqlCommand cm = cn.CreateCommand())
                {
                    cm.CommandText = "SELECT ScriptName FROM _SchemaVersion";
                    using (SqlDataReader dr = cm.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            applied.Add(dr.GetString(0));
                        }
                    }
                }
            }

            RunScripts(connectionString, applied);
        }

        private void RunScripts(string connectionString, List<string> applied)
        {
            List<string> scripts = new List<string>();
            foreach (string name in Scripts.GetEmbeddedFilesByFolder(ScriptFolder))
            {
                if (!applied.Contains(name)) scripts.Add(name);
            }

            using (SqlConnection cn = new SqlConnection(connectionString))
            {
                cn.Open();
                for (int i = 0; i < scripts.Count; i++)
                {
                    OnDatabaseProgress(string.Format("Running {0}", scripts[i]), i * 100 / scripts.Count);
                    using (StreamReader reader = new StreamReader(Scripts.GetEmbeddedFile(scripts[i])))
                    using (SqlCommand cm = cn.CreateCommand())
                    {
                        // Each script is one batch.
                        cm.CommandText = reader.ReadToEnd();
                        cm.CommandTimeout = 0;
                        cm.ExecuteNonQuery();
                    }
                }
            }

            OnDatabaseProgress("Database ready", 100);
        }

        private void OnDatabaseProgress(string message, int progress)
        {
            if (DatabaseProgress != null)
            {
                DatabaseProgress(this, new EltaRiaDatabaseEventArgs(message, progress));
            }
        }
    }
}
