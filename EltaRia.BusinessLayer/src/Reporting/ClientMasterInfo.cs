/*
 * Holds one client's master record for reports, copied once from the current row of a
 * SafeDataReader when the internal constructor runs. After that each property simply returns its
 * field. Code, names and main address are fixed, while the phone, web, partner, manager, group,
 * year-end, contact and alternative address fields may be reassigned in memory. Name doubles as
 * the object's identity and its display text. There is no query, validation or save logic here, so
 * the caller runs the query, advances the reader and builds one instance per row.
 */
using System;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using Csla.Validation;
using EltaRia.BusinessLayer.Admin;
using EltaRia.BusinessLayer.Admin.Conversion;

namespace EltaRia.BusinessLayer.Reporting
{
    /// <summary>
    /// Read-only client master data for reports, built from one reader row. The phone, contact,
    /// manager and similar properties still have setters, so report code can overwrite them in
    /// memory. Nothing here saves those changes.
    /// </summary>
    [Serializable()]
    public class ClientMasterInfo : ReadOnlyBase<ClientMasterInfo>
    {
        #region Business Methods

        /// <summary>
        /// Set only by the reader constructor and exposed without a setter, so report code cannot
        /// change which client the object describes.
        /// </summary>
        private string _clientCode;
        
        public string ClientCode
        {
            get { return _clientCode; }            
        }
        
        /// <summary>
        /// Also returned by GetIdValue and ToString, so it drives equality checks and the text
        /// produced wherever the object is turned into a string.
        /// </summary>
        private string _name;

        public string Name
        {
            get { return _name; }
        }

        /// <summary>
        /// ShortName is read from its own column and is not derived from Name. Neither GetIdValue
        /// nor ToString uses it.
        /// </summary>
        private string _shortName;
        public string ShortName
        {
            get { return _shortName; }
        }

        /// <summary>
        /// Address1 to Address3, City, Province, Country and PostalCode make up the main address
        /// and, like the code and names, have no setters. The alternative address further down has
        /// the same shape but is writable.
        /// </summary>
        private string _address1;

        public string Address1
        {
            get { return _address1; }
        }

        private string _address2;
        public string Address2
        {
            get { return _address2; }
        }

        private string _address3;
        public string Address3
        {
            get { return _address3; }
        }

        private string _city;
        public string City
        {
            get { return _city; }
        }
        
        private string _province;
        public string Province
        {
            get { return _province; }
        }

        private string _country;
        public string Country
        {
            get { return _country; }
        }

        private string _postalCode;
        public string PostalCode
        {
            get { return _postalCode; }
        }

        /// <summary>
        /// From here on the properties have setters. Each setter only assigns the field, with no
        /// check, no conversion of null and no change notification. A value set here is seen only
        /// by code that reads this same instance.
        /// </summary>
        private string _phone1;
        public string Phone1
        {
            get { return _phone1; }
            set { _phone1 = value; }
        }

        private string _phone2;
        public string Phone2
        {
            get { return _phone2; }
            set { _phone2 = value; }
        }

        private string _phone3;
        public string Phone3
        {
            get { return _phone3; }
            set { _phone3 = value; }
        }

        private string _phone4;
        public string Phone4
        {
            get { return _phone4; }
            set { _phone4 = value; }
        }

        private string _email;
        public string Email
        {
            get { return _email; }
            set { _email = value; }
        }

        private string _webSite;
        public string WebSite
        {
            get { return _webSite; }
            set { _webSite = value; }
        }

        /// <summary>
        /// Partner details come in pre-name, first-name, last-name and post-name parts, each filled
        /// from a matching column. A report that prints a full name has to join the parts itself.
        /// </summary>
        private string _partnerPreName;
        public string PartnerPreName
        {
            get { return _partnerPreName; }
            set { _partnerPreName = value; }
        }

        private string _partnerFirstName;
        public string PartnerFirstName
        {
            get { return _partnerFirstName; }
            set { _partnerFirstName = value; }
        }

        private string _partnerLastName;
        public string PartnerLastName
        {
            get { return _partnerLastName; }
            set { _partnerLastName = value; }
        }

        /// <summary>
        /// Loaded from PartnerCode, but no property exposes it.
        /// </summary>
        private string _partnerCode;

        private string _partnerPostName;
        public string PartnerPostName
        {
            get { return _partnerPostName; }
            set { _partnerPostName = value; }
        }
        
        /// <summary>
        /// The manager code is declared before the manager's names but read after them in the
        /// constructor. The order has no effect because each value is fetched by column name.
        /// </summary>
        private string _managerCode;
        public string ManagerCode
        {
            get { return _managerCode; }
            set { _managerCode = value; }
        }
        
        private string _managerPreName;
        public string ManagerPreName
        {
            get { return _managerPreName; }
            set { _managerPreName = value; }
        }
        
        private string _managerFirstName;
        public string ManagerFirstName
        {
            get { return _managerFirstName; }
            set { _managerFirstName = value; }
        }
        
        private string _managerLastName;
        public string ManagerLastName
        {
            get { return _managerLastName; }
            set { _managerLastName = value; }
        }
        
        private string _managerPostName;
        public string ManagerPostName
        {
            get { return _managerPostName; }
            set { _managerPostName = value; }
        }
        
        /// <summary>
        /// IsClientGroup, ClientGroupCode and ClientGroupId are read from separate columns, and
        /// this class does not check them against each other.
        /// </summary>
        private bool _isClientGroup;
        public bool IsClientGroup
        {
            get { return _isClientGroup; }
            set { _isClientGroup = value; }
        }
        
        private string _clientGroupCode;
        public string ClientGroupCode
        {
            get { return _clientGroupCode; }
            set { _clientGroupCode = value; }
        }

        /// <summary>
        /// Kept as the integer the reader returns, with no range check. SafeDataReader turns a null
        /// column into 0, so 0 here can also mean the column held no value.
        /// </summary>
        private int _yearEnd;
        public int YearEnd
        {
            get { return _yearEnd; }
            set { _yearEnd = value; }
        }

        private int _clientGroupId;
        public int ClientGroupId
        {
            get { return _clientGroupId; }
            set { _clientGroupId = value; }
        }

        /// <summary>
        /// The contact and alternative address fields start as empty strings. The constructor below
        /// fills all of them from the reader.
        /// </summary>
        private string _contactPreName1 = String.Empty;
        /// <summary>
        /// Contacts are stored as four numbered slots. Slot 2, for example, is made of
        /// ContactTitle2, ContactPreName2, ContactFirstName2, ContactLastName2 and
        /// ContactPostName2, and the constructor loads each slot as one block.
        /// </summary>
        public string ContactPreName1
        {
            get { return _contactPreName1; }
            set { _contactPreName1 = value; }
        }

        private string _contactPreName2 = String.Empty;
        public string ContactPreName2
        {
            get { return _contactPreName2; }
            set { _contactPreName2 = value; }
        }

        private string _contactPreName3 = String.Empty;
        public string ContactPreName3
        {
            get { return _contactPreName3; }
            set { _contactPreName3 = value; }
        }

        private string _contactPreName4 = String.Empty;
        public string ContactPreName4
        {
            get { return _contactPreName4; }
            set { _contactPreName4 = value; }
        }

        private string _contactFirstName1 = String.Empty;
        public string ContactFirstName1
        {
            get { return _contactFirstName1; }
            set { _contactFirstName1 = value; }
        }

        private string _contactFirstName2 = String.Empty;
        public string ContactFirstName2
        {
            get { return _contactFirstName2; }
            set { _contactFirstName2 = value; }
        }
        private string _contactFirstName3 = String.Empty;
        public string ContactFirstName3
        {
            get { return _contactFirstName3; }
            set { _contactFirstName3 = value; }
        }
        private string _contactFirstName4 = String.Empty;
        public string ContactFirstName4
        {
            get { return _contactFirstName4; }
            set { _contactFirstName4 = value; }
        }

        private string _contactLastName1 = String.Empty;
        public string ContactLastName1
        {
            get { return _contactLastName1; }
            set { _contactLastName1 = value; }
        }
        private string _contactLastName2 = String.Empty;
        public string ContactLastName2
        {
            get { return _contactLastName2; }
            set { _contactLastName2 = value; }
        }
        private string _contactLastName3 = String.Empty;
        public string ContactLastName3
        {
            get { return _contactLastName3; }
            set { _contactLastName3 = value; }
        }
        private string _contactLastName4 = String.Empty;
        public string ContactLastName4
        {
            get { return _contactLastName4; }
            set { _contactLastName4 = value; }
        }

        private string _contactPostName1 = String.Empty;
        public string ContactPostName1
        {
            get { return _contactPostName1; }
            set { _contactPostName1 = value; }
        }
        private string _contactPostName2 = String.Empty;
        public string ContactPostName2
        {
            get { return _contactPostName2; }
            set { _contactPostName2 = value; }
        }
        private string _contactPostName3 = String.Empty;
        public string ContactPostName3
        {
            get { return _contactPostName3; }
            set { _contactPostName3 = value; }
        }
        private string _contactPostName4 = String.Empty;
        public string ContactPostName4
        {
            get { return _contactPostName4; }
            set { _contactPostName4 = value; }
        }

        /// <summary>
        /// The titles belong to the same four slots as the name parts above, so ContactTitle1 goes
        /// with ContactFirstName1, ContactTitle2 with ContactFirstName2, and so on.
        /// </summary>
        private string _contactTitle1 = String.Empty;
        public string ContactTitle1
        {
            get { return _contactTitle1; }
            set { _contactTitle1 = value; }
        }

        private string _contactTitle2 = String.Empty;
        public string ContactTitle2
        {
            get { return _contactTitle2; }
            set { _contactTitle2 = value; }
        }

        private string _contactTitle3 = String.Empty;
        public string ContactTitle3
        {
            get { return _contactTitle3; }
            set { _contactTitle3 = value; }
        }

        private string _contactTitle4 = String.Empty;
        public string ContactTitle4
        {
            get { return _contactTitle4; }
            set { _contactTitle4 = value; }
        }

        /// <summary>
        /// The alternative address fields match Address1 to PostalCode one for one. Unlike the main
        /// address, they can be overwritten.
        /// </summary>
        private string _alternativeAddress1 = String.Empty;
        public string AlternativeAddress1
        {
            get { return _alternativeAddress1; }
            set { _alternativeAddress1 = value; }
        }

        private string _alternativeAddress2 = String.Empty;
        public string AlternativeAddress2
        {
            get { return _alternativeAddress2; }
            set { _alternativeAddress2 = value; }
        }

        private string _alternativeAddress3 = String.Empty;
        public string AlternativeAddress3
        {
            get { return _alternativeAddress3; }
            set { _alternativeAddress3 = value; }
        }

        private string _alternativeCity = String.Empty;
        public string AlternativeCity
        {
            get { return _alternativeCity; }
            set { _alternativeCity = value; }
        }

        private string _alternativeProvince = String.Empty;
        public string AlternativeProvince
        {
            get { return _alternativeProvince; }
            set { _alternativeProvince = value; }
        }

        private string _alternativeCountry = String.Empty;
        public string AlternativeCountry
        {
            get { return _alternativeCountry; }
            set { _alternativeCountry = value; }
        }

        private string _alternativePostalCode = String.Empty;
        public string AlternativePostalCode
        {
            get { return _alternativePostalCode; }
            set { _alternativePostalCode = value; }
        }

        #endregion

        #region Factory Methods

        /// <summary>
        /// Identity and display text both come from Name, so two clients with the same name compare
        /// as equal.
        /// </summary>
        override protected object GetIdValue()
        {
            // The framework's Equals and GetHashCode work from this value. Two clients with the
            // same name therefore also land in the same slot of a hash-based collection keyed on
            // the object, and one of them may be treated as a duplicate.
            return _name;
        }

        public override string ToString()
        {
            // The display text is the full name rather than ShortName or ClientCode.
            return _name;
        }

        /// <summary>
        /// Private, so instances come only from the internal reader constructor.
        /// </summary>
        private ClientMasterInfo()
        {/* require use of factory methods */ }

        /// <summary>
        /// Reads every field from the reader's current row. The caller moves the reader and owns
        /// it. Each column name must exist in the result set.
        /// </summary>
        internal ClientMasterInfo(SafeDataReader dr)
        {
            // Each GetString call looks up the column by name in the reader's current row.
            // SafeDataReader returns an empty string for a database null, so these string fields
            // are not null after loading, even where the column allows nulls.
            _clientCode = dr.GetString("ClientCode");
            // Name becomes the identity through GetIdValue. For example, two rows whose Name is
            // null or blank both load as "" and then compare as the same client.
            _name = dr.GetString("Name");
            _shortName = dr.GetString("ShortName");
            _address1 = dr.GetString("Address1");
            _address2 = dr.GetString("Address2");
            _address3 = dr.GetString("Address3");
            _city = dr.GetString("City");
            _province = dr.GetString("Province");
            _country = dr.GetString("Country");
            _postalCode = dr.GetString("PostalCode");
            _phone1 = dr.GetString("Phone1");
            _phone2 = dr.GetString("Phone2");
            _phone3 = dr.GetString("Phone3");
            _phone4 = dr.GetString("Phone4");
            _email = dr.GetString("Email");
            _webSite = dr.GetString("WebSite");
            _partnerPreName = dr.GetString("PartnerPreName");
            _partnerFirstName = dr.GetString("PartnerFirstName");
            _partnerLastName = dr.GetString("PartnerLastName");
            // Read like the other partner columns, so the PartnerCode column must be in the result
            // set even though its value is not exposed.
            _partnerCode = dr.GetString("PartnerCode");
            _partnerPostName = dr.GetString("PartnerPostName");
            _managerPreName = dr.GetString("ManagerPreName");
            _managerFirstName = dr.GetString("ManagerFirstName");
            _managerLastName = dr.GetString("ManagerLastName");
            // The manager code is loaded after the manager's names. Because reads go by name, the
            // query may return these columns in any order.
            _managerCode = dr.GetString("ManagerCode");
            _managerPostName = dr.GetString("ManagerPostName");
            // IsClientGroup, YearEnd and ClientGroupId are the only non-string values read from
            // the row.
            _isClientGroup = dr.GetBoolean("IsClientGroup");
            _clientGroupCode = dr.GetString("ClientGroupCode");
            _yearEnd = dr.GetInt32("YearEnd");
            _clientGroupId = dr.GetInt32("ClientGroupId");
            // Contact slot 1 is read title first, then pre, first, last and post name. The next
            // three blocks repeat the same column pattern for slots 2 to 4.
            _contactTitle1 = dr.GetString("ContactTitle1");
            _contactPreName1 = dr.GetString("ContactPreName1");
            _contactFirstName1 = dr.GetString("ContactFirstName1");
            _contactLastName1 = dr.GetString("ContactLastName1");
            _contactPostName1 = dr.GetString("ContactPostName1");

            _contactTitle2 = dr.GetString("ContactTitle2");
            _contactPreName2 = dr.GetString("ContactPreName2");
            _contactFirstName2 = dr.GetString("ContactFirstName2");
            _contactLastName2 = dr.GetString("ContactLastName2");
            _contactPostName2 = dr.GetString("ContactPostName2");

            _contactTitle3 = dr.GetString("ContactTitle3");
            _contactPreName3 = dr.GetString("ContactPreName3");
            _contactFirstName3 = dr.GetString("ContactFirstName3");
            _contactLastName3 = dr.GetString("ContactLastName3");
            _contactPostName3 = dr.GetString("ContactPostName3");

            _contactTitle4 = dr.GetString("ContactTitle4");
            _contactPreName4 = dr.GetString("ContactPreName4");
            _contactFirstName4 = dr.GetString("ContactFirstName4");
            _contactLastName4 = dr.GetString("ContactLastName4");
            _contactPostName4 = dr.GetString("ContactPostName4");
            _contactTitle4 = dr.GetString("ContactTitle4");

            // The last block reads the seven alternative address columns, mapped one to one onto
            // the fields with the same names.
            _alternativeAddress1 = dr.GetString("AlternativeAddress1");
            _alternativeAddress2 = dr.GetString("AlternativeAddress2");
            _alternativeAddress3 = dr.GetString("AlternativeAddress3");
            _alternativeCity = dr.GetString("AlternativeCity");
            _alternativeProvince = dr.GetString("AlternativeProvince");
            _alternativeCountry = dr.GetString("AlternativeCountry");
            _alternativePostalCode = dr.GetString("AlternativePostalCode");
        }


        #endregion
    }
}
