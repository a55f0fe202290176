/*
 * Read-only report record of one resource's names, contact details, address, start date, rate and
 * position. Its internal constructor fills it entirely from the current row of a SafeDataReader.
 * The resource code is both its identity and its display text.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Security;
using EltaRia.BusinessLayer.Security;
using Csla;
using Csla.Data;

namespace EltaRia.BusinessLayer.Reporting
{
    [Serializable]
    public class ResourceMasterInfo : ReadOnlyBase<ResourceMasterInfo>
    {
        private string _resourceCode;
        private string _preName;
        private string _firstName;
        private string _lastName;
        private string _postName;
        private string _phone;
        private string _email;
        private string _fax;
        private string _mobile;
        private string _address1;
        private string _address2;
        private string _city;
        private string _province;
        private string _country;
        private string _postalCode;
        private SmartDate _startDate;
        private double _rate;
        private string _position;

        public string ResourceCode
        {
            get { return _resourceCode; }
        }
        public string PreName
        {
            get { return _preName; }
        }
        public string FirstName
        {
            get { return _firstName; }
        }
        public string LastName
        {
            get { return _lastName; }
        }
        public string PostName
        {
            get { return _postName; }
        }
        public string Phone
        {
            get {return _phone;}
        }
        public string Email
        {
            get { return _email; }
        }
        public string Fax
        {
            get { return _fax; }
        }
        public string Mobile
        {
            get { return _mobile; }
        }
        public string Address1
        {
            get { return _address1; }
        }
        public string Address2
        {
            get { return _address2; }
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
        public string StartDate
        {
            // Exposes the start date as SmartDate's formatted text rather than as a date value.
            get { return _startDate.Text; }
        }
        public double Rate
        {
            get { return _rate; }
        }
        public string Position
        {
            get { return _position; }
        }

        /// <summary>
        /// CSLA uses this value as the object's identity, so two records with the same resource
        /// code count as the same object.
        /// </summary>
        protected override object GetIdValue()
        {
            return _resourceCode;
        }

        public override string ToString()
        {
            return _resourceCode;
        }

        #region Constructor

        /// <summary>
        /// Private, so instances can only come from the constructor that reads from the data
        /// reader.
        /// </summary>
        private ResourceMasterInfo() { }

        /// <summary>
        /// The caller must have moved the reader onto a row. Each column is read by name, so a
        /// column missing from the result makes construction fail. SafeDataReader turns null
        /// columns into empty strings or default values, so no field is null after loading.
        /// </summary>
        internal ResourceMasterInfo(SafeDataReader dr)
        {
            _resourceCode = dr.GetString("ResourceCode");
            _preName = dr.GetString("PreName");
            _firstName = dr.GetString("FirstName");
            _lastName = dr.GetString("LastName");
            _postName = dr.GetString("PostName");
            _phone = dr.GetString("Phone");
            _email = dr.GetString("Email");
            _fax = dr.GetString("Fax");
            _mobile = dr.GetString("Mobile");
            _address1 = dr.GetString("Address1");
            _address2 = dr.GetString("Address2");
            _city = dr.GetString("City");
            _province = dr.GetString("Province");
            _country = dr.GetString("Country");
            _postalCode = dr.GetString("PostalCode");
            _startDate = dr.GetSmartDate("StartDate");
            _rate = dr.GetDouble("Rate");
            // Position comes from the ResourcePositionDescription column, not from a column named
            // Position.
            _position = dr.GetString("ResourcePositionDescription");
        }

        #endregion

    }
}
