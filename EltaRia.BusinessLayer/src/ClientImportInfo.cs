/*
 * Copies one client row from a SafeDataReader into private fields and exposes them through
 * get-only properties, as a CSLA read-only object. Several columns are renamed on the way:
 * ClientIntegrationLink becomes Code, and Phone1, Phone2 and Phone4 become Phone, Fax and Mobile.
 * After copying, the constructor runs a stored procedure for the row's ClientID on its own
 * connection. Building an object therefore needs ClientID read first and the database reachable.
 * Identity comes from ClientID and the display text from Name.
 */
using System;
using System.Text;
using System.Data.SqlClient;
using System.Data;

using Csla;
using Csla.Data;

namespace EltaRia.BusinessLayer
{
    /// <summary>
    /// Read-only snapshot of one client row used for import; the fields are filled only by the
    /// SafeDataReader constructor and never change afterwards.
    /// </summary>
    [Serializable()]
    public class ClientImportInfo : ReadOnlyBase<ClientImportInfo>
    {
        #region Inner Class Variables

        private int _id;
        /// <summary>
        /// Every string field starts empty, so a field whose column is never read stays empty
        /// rather than null.
        /// </summary>
        private string _code = string.Empty;
        /// <summary>
        /// Name also serves as the object's text through ToString.
        /// </summary>
        private string _name = string.Empty;
        private string _shortName = string.Empty;
        private string _address1 = string.Empty;
        private string _address2 = string.Empty;
        private string _address3 = string.Empty;
        private string _city = string.Empty;
        private string _province = string.Empty;
        private string _country = string.Empty;
        private string _postalCode = string.Empty;
        private string _phone = string.Empty;
        private string _fax = string.Empty;
        private string _phone3 = string.Empty;
        private string _mobile = string.Empty;
        private string _email = string.Empty;
        private string _webSite = string.Empty;
        /// <summary>
        /// Four contacts are held side by side, each split into pre-name, first name, last name,
        /// post-name and title, with the digit telling which contact a field belongs to.
        /// </summary>
        private string _contactPreName1 = string.Empty;
        private string _contactPreName2 = string.Empty;
        private string _contactPreName3 = string.Empty;
        private string _contactPreName4 = string.Empty;
        private string _contactFirstName1 = string.Empty;
        private string _contactFirstName2 = string.Empty;
        private string _contactFirstName3 = string.Empty;
        private string _contactFirstName4 = string.Empty;
        private string _contactLastName1 = string.Empty;
        private string _contactLastName2 = string.Empty;
        private string _contactLastName3 = string.Empty;
        private string _contactLastName4 = string.Empty;
        private string _contactPostName1 = string.Empty;
        private string _contactPostName2 = string.Empty;
        private string _contactPostName3 = string.Empty;
        private string _contactPostName4 = string.Empty;
        private string _contactTitle1 = string.Empty;
        private string _contactTitle2 = string.Empty;
        private string _contactTitle3 = string.Empty;
        private string _contactTitle4 = string.Empty;
        /// <summary>
        /// The Id-suffixed fields are held as strings, not ints, and are read with GetString.
        /// </summary>
        private string _engagementTypeId = string.Empty;
        private string _partnerId = string.Empty;
        private string _managerId = string.Empty;
        private string _officeId = string.Empty;
        private string _departmentId = string.Empty;
        private string _clientGroupId = string.Empty;
        /// <summary>
        /// A second address block with the same shape as Address1 through PostalCode, filled from
        /// the Alternative-prefixed columns.
        /// </summary>
        private string _alternativeAddress1 = string.Empty;
        private string _alternativeAddress2 = string.Empty;
        private string _alternativeAddress3 = string.Empty;
        private string _alternativeCity = string.Empty;
        private string _alternativeProvince = string.Empty;
        private string _alternativeCountry = string.Empty;
        private string _alternativePostalCode = string.Empty;
        /// <summary>
        /// YearEnd and IsClientGroup are also kept as strings, whatever type the columns hold.
        /// </summary>
        private string _yearEnd = string.Empty;
        private string _isClientGroup = string.Empty;

        #endregion

        #region Get Properties

        /// <summary>
        /// Returns the ClientID value from the row, or 0 if that column held a database null, since
        /// SafeDataReader maps nulls to defaults.
        /// </summary>
        public int Id
        {
            get { return _id; }
        }

        /// <summary>
        /// Comes from the ClientIntegrationLink column, not from a column named Code.
        /// </summary>
        public string Code
        {
            get { return _code; }
        }

        public string Name
        {
            get { return _name; }
        }

        public string ShortName
        {
            get { return _shortName; }
        }

        public string Address1
        {
            get { return _address1; }
        }

        public string Address2
        {
            get { return _address2; }
        }

        public string Address3
        {
            get { return _address3; }
        }

        public string City
        {
            get { return _city; }
        }

        public string Province
        {
            get { return _province; }
        }

        public string Country
        {
            get { return _country; }
        }

        public string PostalCode
        {
            get { return _postalCode; }
        }

        /// <summary>
        /// Filled from the Phone1 column.
        /// </summary>
        public string Phone
        {
            get { return _phone; }
        }

        /// <summary>
        /// Filled from the Phone2 column; the property name does not match its source column.
        /// </summary>
        public string Fax
        {
            get { return _fax; }
        }

        /// <summary>
        /// Always empty: no column is read into this field.
        /// </summary>
        public string Phone3
        {
            get { return _phone3; }
        }

        /// <summary>
        /// Filled from the Phone4 column.
        /// </summary>
        public string Mobile
        {
            get { return _mobile; }
        }

        public string Email
        {
            get { return _email; }
        }

        public string WebSite
        {
            get { return _webSite; }
        }

        /// <summary>
        /// The contact properties are grouped by contact number here, while the constructor reads
        /// them in the same grouping.
        /// </summary>
        public string ContactPreName1
        {
            get { return _contactPreName1; }
        }

        public string ContactFirstName1
        {
            get { return _contactFirstName1; }
        }

        public string ContactLastName1
        {
            get { return _contactLastName1; }
        }

        public string ContactPostName1
        {
            get { return _contactPostName1; }
        }

        public string ContactTitle1
        {
            get { return _contactTitle1; }
        }

        public string ContactPreName2
        {
            get { return _contactPreName2; }
        }

        public string ContactFirstName2
        {
            get { return _contactFirstName2; }
        }

        public string ContactLastName2
        {
            get { return _contactLastName2; }
        }

        public string ContactPostName2
        {
            get { return _contactPostName2; }
        }

        public string ContactTitle2
        {
            get { return _contactTitle2; }
        }

        public string ContactPreName3
        {
            get { return _contactPreName3; }
        }

        public string ContactFirstName3
        {
            get { return _contactFirstName3; }
        }

        public string ContactLastName3
        {
            get { return _contactLastName3; }
        }

        public string ContactPostName3
        {
            get { return _contactPostName3; }
        }

        public string ContactTitle3
        {
            get { return _contactTitle3; }
        }

        public string ContactPreName4
        {
            get { return _contactPreName4; }
        }

        public string ContactFirstName4
        {
            get { return _contactFirstName4; }
        }

        public string ContactLastName4
        {
            get { return _contactLastName4; }
        }

        public string ContactPostName4
        {
            get { return _contactPostName4; }
        }

        public string ContactTitle4
        {
            get { return _contactTitle4; }
        }

        /// <summary>
        /// Returned as the raw string from the row; callers needing a number must parse it and
        /// handle an empty string for a null column.
        /// </summary>
        public string EngagementTypeId
        {
            get { return _engagementTypeId; }
        }

        public string PartnerId
        {
            get { return _partnerId; }
        }

        public string ManagerId
        {
            get { return _managerId; }
        }

        public string OfficeId
        {
            get { return _officeId; }
        }

        public string DepartmentId
        {
            get { return _departmentId; }
        }

        /// <summary>
        /// Like the other Id properties, an empty string here can mean either a database null or an
        /// empty value; the two cannot be told apart.
        /// </summary>
        public string ClientGroupId
        {
            get { return _clientGroupId; }
        }

        public string AlternativeAddress1
        {
            get { return _alternativeAddress1; }
        }

        public string AlternativeAddress2
        {
            get { return _alternativeAddress2; }
        }

        public string AlternativeAddress3
        {
            get { return _alternativeAddress3; }
        }

        public string AlternativeCity
        {
            get { return _alternativeCity; }
        }

        public string AlternativeProvince
        {
            get { return _alternativeProvince; }
        }

        public string AlternativeCountry
        {
            get { return _alternativeCountry; }
        }

        public string AlternativePostalCode
        {
            get { return _alternativePostalCode; }
        }

        /// <summary>
        /// Kept as text, so any date comparison is up to the caller.
        /// </summary>
        public string YearEnd
        {
            get { return _yearEnd; }
        }

        /// <summary>
        /// A string rather than a bool, so a caller testing it must compare text.
        /// </summary>
        public string IsClientGroup
        {
            get { return _isClientGroup; }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Leaves Id at 0 and every string empty; populated instances come only from the internal
        /// SafeDataReader constructor.
        /// </summary>
        private ClientImportInfo()
        { /* Require use of factory methods */ }

        #endregion

        #region Common

        /// <summary>
        /// Identity for equality and hashing is the database ClientID.
        /// </summary>
        protected override object GetIdValue()
        {
            return _id;
        }

        public override string ToString()
        {
            // Returns Name, so list controls bound to these objects show the client name, or an
            // empty string when the Name column was null.
            return _name;
        }

        #endregion

        #region Factory Methods

        /// <summary>
        /// Each column name must exist in the result set the reader came from, or the read fails;
        /// the reader is not advanced here, so the caller must already be positioned on a row.
        /// </summary>
        internal ClientImportInfo(SafeDataReader dr)
        {
            // Read first because the stored procedure call at the end of the constructor passes
            // this value as @ID.
            _id = dr.GetInt32("ClientID");
            // SafeDataReader returns an empty string for a database null, which keeps the string
            // fields non-null after reading.
            _code = dr.GetString("ClientIntegrationLink");
            _name = dr.GetString("Name");
            _shortName = dr.GetString("ShortName");
            _address1 = dr.GetString("Address1");
            _address2 = dr.GetString("Address2");
            _address3 = dr.GetString("Address3");
            _city = dr.GetString("City");
            _province = dr.GetString("Province");
            _country = dr.GetString("Country");
            _postalCode = dr.GetString("PostalCode");
            // Phone1 maps to Phone, Phone2 to Fax and Phone4 to Mobile.
            _phone = dr.GetString("Phone1");
            _fax = dr.GetString("Phone2");
            // The Phone3 column is read into _phone3, which the Phone3 property returns.
            _phone3 = dr.GetString("Phone3");
            _mobile = dr.GetString("Phone4");
            _email = dr.GetString("Email");
            _webSite = dr.GetString("WebSite");
            // Read with GetString like the text columns, so these columns must hold character data
            // for the read to succeed.
            _engagementTypeId = dr.GetString("EngagementTypeID");
            _officeId = dr.GetString("OfficeID");
            _departmentId = dr.GetString("DepartmentID");
            _alternativeAddress1 = dr.GetString("AlternativeAddress1");
            _alternativeAddress2 = dr.GetString("AlternativeAddress2");
            _alternativeAddress3 = dr.GetString("AlternativeAddress3");
            _alternativeCity = dr.GetString("AlternativeCity");
            _alternativeProvince = dr.GetString("AlternativeProvince");
            _alternativeCountry = dr.GetString("AlternativeCountry");
            _alternativePostalCode = dr.GetString("AlternativePostalCode");
            // Contacts are read in order 1 to 4, each as pre-name, first, last, post-name and
            // title, matching the column names one to one.
            _contactPreName1 = dr.GetString("ContactPreName1");
            _contactFirstName1 = dr.GetString("ContactFirstName1");
            _contactLastName1 = dr.GetString("ContactLastName1");
            _contactPostName1 = dr.GetString("ContactPostName1");
            _contactTitle1 = dr.GetString("ContactTitle1");
            _contactPreName2 = dr.GetString("ContactPreName2");
            _contactFirstName2 = dr.GetString("ContactFirstName2");
            _contactLastName2 = dr.GetString("ContactLastName2");
            _contactPostName2 = dr.GetString("ContactPostName2");
            _contactTitle2 = dr.GetString("ContactTitle2");
            _contactPreName3 = dr.GetString("ContactPreName3");
            _contactFirstName3 = dr.GetString("ContactFirstName3");
            _contactLastName3 = dr.GetString("ContactLastName3");
            _contactPostName3 = dr.GetString("ContactPostName3");
            _contactTitle3 = dr.GetString("ContactTitle3");
            _contactPreName4 = dr.GetString("ContactPreName4");
            _contactFirstName4 = dr.GetString("ContactFirstName4");
            _contactLastName4 = dr.GetString("ContactLastName4");
            _contactPostName4 = dr.GetString("ContactPostName4");
            _contactTitle4 = dr.GetString("ContactTitle4");
            // Read with GetString and stored unconverted.
            _yearEnd = dr.GetString("YearEnd");
            _partnerId = dr.GetString("PartnerID");
            _managerId = dr.GetString("ManagerID");
            _clientGroupId = dr.GetString("ClientGroupID");
            // The last column read; after this every field has its row value and _id is ready for
            // the query below.
            _isClientGroup = dr.GetString("IsClientGroup");

            // This opens a second connection for every row while the caller's reader is still
            // open, running spSchedule_ClientImport_SelectByID with this client's ID.
            using (SqlConnection cn = new SqlConnection(Database.SWConnection))
            {
                // A fresh connection from Database.SWConnection is opened for each constructed
                // object; the using block closes it even if the command or read throws.
                cn.Open();
                using (SqlCommand cm = cn.CreateCommand())
                {
                    // With StoredProcedure as the command type, CommandText is taken as a
                    // procedure name rather than SQL text.
                    cm.CommandType = System.Data.CommandType.StoredProcedure;
                    cm.CommandText = "spSchedule_ClientImport_SelectByID";
                    // AddWithValue infers the parameter type from _id, so @ID is sent as an int.
                    cm.Parameters.AddWithValue("@ID", _id);
                    // The reader is disposed in the inner using, before the command and then the
                    // connection are disposed by the outer blocks.
                    using (SafeDataReader dr1 = new SafeDataReader(cm.ExecuteReader()))
                    {
                        // The row from this query is read but none of its values are copied into
                        // any field.
                        dr1.Read();
                    }
                }
            }
        }
        #endregion
    }
}
