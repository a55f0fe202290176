using System;
using System.Configuration;
using System.Data.SqlClient;
using System.IO;
using EltaRia.BusinessLayer;

namespace EltaRia.Settings
{
    /// <summary>
    /// A practice on disk: its practice file (.scw), which holds the connection string of the
    /// practice database, and its backups (.scb). Opening or creating a practice points the
    /// program's "EltaRia" connection string (Database.SWConnection) at its database, in the
    /// running program and in its config file, so the next start opens the same practice.
    /// A backup file holds the practice file's name and connection string, then the database's
    /// BACKUP DATABASE file.
    /// </summary>
    public class EltaRiaPractice
    {
        private const string ConnectionName = "EltaRia";
        private const string PracticeFileExtension = ".scw";
        private const string BackupFileExtension = ".scb";

        private EltaRiaDatabase _scheduleDatabase = new EltaRiaDatabase();

        /// <summary>
        /// The practice database; its DatabaseProgress event reports the creation and update.
        /// </summary>
        public EltaRiaDatabase ScheduleDatabase
        {
            get { return _scheduleDatabase; }
        }

        /// <summary>
        /// Creates the practice database that the connection string names, writes the practice
        /// file practiceName.scw in practicePath and makes the new practice the open one.
        /// </summary>
        public void CreatePractice(string practicePath, string practiceName, string databaseName, string connectionString)
        {
            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder(connectionString);
            builder.InitialCatalog = databaseName;

            _scheduleDatabase.CreateDatabase(builder.ConnectionString);
            WritePracticeFile(Path.Combine(practicePath, practiceName + PracticeFileExtension), builder.ConnectionString);
            SetConnection(builder.ConnectionString);
        }

        /// <summary>
        /// Makes the practice of the practice file the open one and brings its database up to
        /// date with the scripts it lacks.
        /// </summary>
        public void OpenPractice(string practiceFile)
        {
            string connectionString = ReadPracticeFile(practiceFile);
            _scheduleDatabase.UpdateDatabase(connectionString);
            SetConnection(connectionString);
        }

        /// <summary>
        /// Backs up the practice of the practice file into backupPath as practice.scb, and tells
        /// where the backup was written.
        /// </summary>
        public static string BackupPractice(string practiceFile, string backupPath)
        {
            string connectionString = ReadPracticeFile(practiceFile);
            string backupFile = Path.Combine(backupPath, Path.GetFileNameWithoutExtension(practiceFile) + BackupFileExtension);
            string databaseBackup = Path.GetTempFileName();
            try
            {
                SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder(connectionString);
                // A database name cannot be a parameter, so it is sent as a bracketed name.
                ExecuteOnMaster(connectionString, string.Format("BACKUP DATABASE [{0}] TO DISK = @file",
                    builder.InitialCatalog.Replace("]", "]]")), databaseBackup);

                using (BinaryWriter writer = new BinaryWriter(File.Create(backupFile)))
                using (Stream database = File.OpenRead(databaseBackup))
                {
                    writer.Write(Path.GetFileName(practiceFile));
                    writer.Write(connectionString);
                    database.CopyTo(writer.BaseStream);
                }
            }
            finally
            {
                File.Delete(databaseBackup);
            }
            return string.Format("The practice was backed up to {0}", backupFile);
        }

        /// <summary>
        /// The connection string of the practice that the backup file holds.
        /// </summary>
        public static string GetConnectionFromBackup(string backupFile)
        {
            using (BinaryReader reader = new BinaryReader(File.OpenRead(backupFile)))
            {
                reader.ReadString();
                return reader.ReadString();
            }
        }

        /// <summary>
        /// Restores the database of the backup file to the server and database that the connection
        /// string names, and writes its practice file, with that connection string, into
        /// practicePath.
        /// </summary>
        public static void RestorePractice(string practicePath, string connectionString, string backupFile)
        {
            string databaseBackup = Path.GetTempFileName();
            try
            {
                string practiceFile;
                using (BinaryReader reader = new BinaryReader(File.OpenRead(backupFile)))
                using (Stream database = File.Create(databaseBackup))
                {
                    practiceFile = Path.Combine(practicePath, reader.ReadString());
                    reader.ReadString();
                    reader.BaseStream.CopyTo(database);
                }

                SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder(connectionString);
                // A restore needs the database to itself: the pooled connections to it are let go first.
                SqlConnection.ClearAllPools();
                ExecuteOnMaster(connectionString, string.Format("RESTORE DATABASE [{0}] FROM DISK = @file",
                    builder.InitialCatalog.Replace("]", "]]")), databaseBackup);

                WritePracticeFile(practiceFile, connectionString);
            }
            finally
            {
                File.Delete(databaseBackup);
            }
        }

        private static void ExecuteOnMaster(string connectionString, string commandText, string file)
        {
            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder(connectionString);
            builder.InitialCatalog = "master";
            using (SqlConnection cn = new SqlConnection(builder.ConnectionString))
            {
                cn.Open();
                using (SqlCommand cm = cn.CreateCommand())
                {
                    cm.CommandText = commandText;
                    cm.CommandTimeout = 0;
                    cm.Parameters.AddWithValue("@file", file);
                    cm.ExecuteNonQuery();
                }
            }
        }

        private static void WritePracticeFile(string practiceFile, string connectionString)
        {
            File.WriteAllText(practiceFile, connectionString);
        }

        private static string ReadPracticeFile(string practiceFile)
        {
            // Checks that the file holds a connection string.
            return new SqlConnectionStringBuilder(File.ReadAllText(practiceFile).Trim()).ConnectionString;
        }

        /// <summary>
        /// Points "EltaRia" at the practice database: in the config file, for the next start, and
        /// in the running program.
        /// </summary>
        private static void SetConnection(string connectionString)
        {
            Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            config.ConnectionStrings.ConnectionStrings[ConnectionName].ConnectionString = connectionString;
            config.Save(ConfigurationSaveMode.Modified);
            ConfigurationManager.RefreshSection("connectionStrings");

            // Mono keeps the section it read before, and lets it be changed in place.
            ConnectionStringSettings current = ConfigurationManager.ConnectionStrings[ConnectionName];
            if (current.ConnectionString != connectionString) current.ConnectionString = connectionString;
        }
    }
}
