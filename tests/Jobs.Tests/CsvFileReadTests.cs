/*
 * Reads CSV files through CSVImport, which goes through an ODBC text driver, and checks the
 * DataTable it returns. Each test instance gets its own temporary folder, created in the
 * constructor and deleted with its contents in Dispose. ODBCSYSINI is set only when the
 * environment doesn't already name a driver configuration, so a setting from outside is kept.
 */
using System;
using System.Data;
using System.Data.Odbc;
using System.IO;
using System.Linq;
using EltaRia.BusinessLayer.Utilities;
using Xunit;

namespace Jobs.Tests
{
    /// <summary>
    /// File > Import reads the chosen CSV file with CSVImport, through ODBC's text driver (here the
    /// stand-in of stubs/TextOdbc, found by unixODBC through ODBCSYSINI).
    /// </summary>
    public class CsvFileReadTests : IDisposable
    {
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "eltaria-csv-" + Guid.NewGuid().ToString("N"));

        public CsvFileReadTests()
        {
            if (Environment.GetEnvironmentVariable("ODBCSYSINI") == null)
                Environment.SetEnvironmentVariable("ODBCSYSINI", Path.GetFullPath(Path.Combine(
                    Path.GetDirectoryName(typeof(CsvFileReadTests).Assembly.Location), "../../../../stubs/TextOdbc")));
            Directory.CreateDirectory(_folder);
        }

        public void Dispose()
        {
            Directory.Delete(_folder, true);
        }

        [Fact]
        public void TheFileOfTwoClientsGivesTwoRowsUnderItsHeaderNames()
        {
            // The quoted field holds a comma and doubled quotes, which read back as one field with
            // single quotes. The empty last field of the second row reads as DBNull, not as an
            // empty string.
            File.WriteAllText(Path.Combine(_folder, "clients.csv"),
                "Code,Client Name,Mail\r\n" +
                "C001,\"Smith, Jones & \"\"Sons\"\"\",smith@example.com\r\n" +
                "C002,Brown Ltd,\r\n");

            DataTable csv = new CSVImport(_folder, "clients.csv").ReadCSV();

            Assert.Equal(new[] { "Code", "Client Name", "Mail" }, csv.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
            Assert.Equal(2, csv.Rows.Count);
            Assert.Equal(new object[] { "C001", "Smith, Jones & \"Sons\"", "smith@example.com" }, csv.Rows[0].ItemArray);
            Assert.Equal(new object[] { "C002", "Brown Ltd", DBNull.Value }, csv.Rows[1].ItemArray);
        }

        [Fact]
        public void AFileThatIsNotInTheFolderFailsWithItsName()
        {
            OdbcException missing = Assert.Throws<OdbcException>(() => new CSVImport(_folder, "missing.csv").ReadCSV());
            Assert.Contains("missing.csv", missing.Message);
        }
    }
}
