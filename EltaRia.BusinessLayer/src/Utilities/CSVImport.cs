/*
 * Reads a CSV file into a DataTable through the ODBC text driver, which treats the folder as a
 * database and each file in it as a table. The constructor builds the connection string from the
 * folder, and ReadCSV selects every row of the named file. WriteSchema writes a Schema.ini file
 * into the same folder describing that file's format.
 */
using System;
using System.Data;
using System.Data.Odbc;
using System.IO;


namespace EltaRia.BusinessLayer.Utilities
{
    public class CSVImport
    {
        #region Data Fields

        private string _connectionString;
        private string _folderPath;
        private string _selectStatement;
        private string _csvFile;

        #endregion

        #region Properties
        
        public string FolderPath
        {
            get { return _folderPath; }
            set { _folderPath = value; }
        }

        public string ConnectionString
        {
            get { return _connectionString; }
            set { _connectionString = value; }
        }

        #endregion

        #region Constructor
        
        public CSVImport(string folderPath, string csvFile)
        {
            _folderPath = folderPath;
            _csvFile =  csvFile;
            // The connection string is built once, here, from folderPath. Assigning FolderPath
            // later does not change it, so ConnectionString must also be set when the folder
            // changes.
            _connectionString = "Driver={Microsoft Text Driver (*.txt; *.csv)};" +
                              "Dbq=" + _folderPath + ";" + 
                              "Extensions=asc,csv,tab,txt;" + 
                              "Persist Security Info=False";
        }

        #endregion

        public DataTable ReadCSV()
        {
            try
            {
                // connection object
                OdbcConnection cn = new OdbcConnection(_connectionString);
                
                // open connection
                cn.Open();
                
                // The file name goes in square brackets so that a name containing dots or spaces
                // is read as a single table name.
                _selectStatement = string.Format("Select * from [{0}]", _csvFile);

                DataSet ds = new DataSet();
                OdbcDataAdapter da = new OdbcDataAdapter(_selectStatement, cn);

                DataTable dt = new DataTable("CSV");
                
                // Fill loads every row. The column names and types are whatever the driver reports
                // for the file.
                da.Fill(dt);

                // close connection
                cn.Close();

                return dt;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private void WriteSchema()
        {
            try
            {
                // create the schema.ini file so that we ignore the col name prefix and define data types.
                FileStream fs = new FileStream(string.Format(@"{0}\Schema.ini", _folderPath), FileMode.Create, FileAccess.Write);                
                StreamWriter sw = new StreamWriter(fs);
                sw.WriteLine(_csvFile);
                sw.WriteLine("ColNameHeader=True");
                sw.WriteLine("Format=CSVDelimited");
                sw.WriteLine("MaxScanRows=25");
                sw.WriteLine("CharacterSet=OEM");
                sw.Close();
                fs.Close();
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }
    }
}
