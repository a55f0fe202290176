/*
 * Represents one client record as an editable CSLA business object whose property setters check
 * write rights, turn null into empty strings and mark the object dirty, while validation and
 * authorization rules decide whether it may be saved. The static factory methods and Save first
 * check the caller's role rights, then go through the data portal, which routes to the private
 * DataPortal_ methods that call stored procedures over their own SqlConnection. The fetch reads
 * the client row, then builds the ClientProjects child list from a second result set in the same
 * reader. Insert and update share DoInsertUpdate for the parameter list and read back output
 * values for the new id and the new row version. The row version kept in _timestamp is passed from
 * fetch to each update as @LastChanged. A nested command object answers whether a client exists
 * without loading it.
 */
using System;
using System.Data.SqlClient;
using System.Security;
using Csla;
using EltaRia.BusinessLayer.Security;
using System.ComponentModel;
using Csla.Data;
using Csla.Security;
using Csla.Validation;


namespace EltaRia.BusinessLayer
{
    /// <summary>
    /// Summary description for Client.
    /// </summary>
    [Serializable]
    public class Client : BusinessBase<Client>
    {
        #region Private Fields

        /// <summary>
        /// The id has no setter; only DataPortal_Fetch, from the ClientID column, and
        /// DataPortal_Insert, from its output parameter, assign it, so a caller can't point an
        /// object at another row.
        /// </summary>
        private int _id;
        /// <summary>
        /// Every string field starts empty and the setters turn null into empty, so no string field
        /// is ever null; the fetch keeps that too, because SafeDataReader.GetString returns an
        /// empty string for a database null.
        /// </summary>
        private string _code = String.Empty;
        private string _name = String.Empty;
        /// <summary>
        /// The short name has its own column: SetShortName refreshes it whenever Name changes,
        /// while the fetch loads the stored value, so a custom short name survives a reload but not
        /// a later change of Name.
        /// </summary>
        private string _shortName = String.Empty;
        private string _address1 = String.Empty;
        private string _address2 = String.Empty;
        private string _address3 = String.Empty;
        private string _city = String.Empty;
        private string _province = String.Empty;
        private string _country = String.Empty;
        private string _postalCode = String.Empty;
        private string _phone = String.Empty;
        private string _fax = String.Empty;
        private string _phone3 = string.Empty;
        private string _mobile = String.Empty;
        /// <summary>
        /// The int id fields default to 0 on a new object; AddBusinessRules puts no rule on them,
        /// so a save with 0 sends 0 to the procedure.
        /// </summary>
        private int _engagementTypeId;
        private string _email = String.Empty;
        private string _webSite = String.Empty;
        /// <summary>
        /// Contacts are held as four numbered slots, each with pre-name, first name, last name,
        /// post-name and title; slot n reads from and saves to columns and parameters ending in n,
        /// so the numbering has to stay aligned across fields, properties, fetch and
        /// DoInsertUpdate.
        /// </summary>
        private string _contactPreName1 = String.Empty;
        private string _contactPreName2 = String.Empty;
        private string _contactPreName3 = String.Empty;
        private string _contactPreName4 = String.Empty;
        private string _contactFirstName1 = String.Empty;
        private string _contactFirstName2 = String.Empty;
        private string _contactFirstName3 = String.Empty;
        private string _contactFirstName4 = String.Empty;
        private string _contactLastName1 = String.Empty;
        private string _contactLastName2 = String.Empty;
        private string _contactLastName3 = String.Empty;
        private string _contactLastName4 = String.Empty;
        private string _contactPostName1 = String.Empty;
        private string _contactPostName2 = String.Empty;
        private string _contactPostName3 = String.Empty;
        private string _contactPostName4 = String.Empty;
        private string _contactTitle1 = String.Empty;
        private string _contactTitle2 = String.Empty;
        private string _contactTitle3 = String.Empty;
        private string _contactTitle4 = String.Empty;
        private int _partnerId;
        private int _managerId;
        private int _officeId;
        private int _departmentId;
        /// <summary>
        /// Group id and group code are separate fields that are fetched and saved side by side;
        /// nothing in this class derives one from the other or checks that they agree, and
        /// IsClientGroup is likewise independent of both.
        /// </summary>
        private int _clientGroupId;
        private string _clientGroupCode = String.Empty;
        private string _alternativeAddress1 = String.Empty;
        private string _alternativeAddress2 = String.Empty;
        private string _alternativeAddress3 = String.Empty;
        private string _alternativeCity = String.Empty;
        private string _alternativeProvince = String.Empty;
        private string _alternativeCountry = String.Empty;
        private string _alternativePostalCode = String.Empty;
        private int _yearEnd;
        private bool _isClientGroup = false;
        private byte[] _timestamp = new byte[8];

        //ClientProjects is the child collection.
        private ClientProjects _projects = ClientProjects.NewClientProjects();

        #endregion

        #region Constructor

        /// <summary>
        /// The private constructor means instances come only from NewClient, GetClient or the data
        /// portal.
        /// </summary>
        private Client() { /* force use of factory methods */ }

        #endregion

        #region Properties

        /// <summary>
        /// DataObjectField(true, true) marks Id as the key and as generated by the database for
        /// data-binding tools, which fits it having a getter only.
        /// </summary>
        [DataObjectField(true, true)]
        public int Id
        {
            get 
            {
                // CSLA finds the property name from the calling member and, because true is
                // passed, throws a SecurityException when read rules exist for it and the user's
                // roles are not allowed; every getter here except Projects starts this way.
                CanReadProperty(true);
                return _id;
            }
        }

        public string Code
        {
            get 
            { 
                CanReadProperty(true);
                return _code;
            }
            set
            {
                // The write check throws before the field is touched, so a denied write leaves
                // both the value and the dirty state as they were.
                CanWriteProperty(true);
                // Null becomes an empty string here and in the other string setters, so the fields
                // never hold null and the inequality test below stays safe.
                if (value == null) value = string.Empty;
                // PropertyHasChanged is raised only on a real change, so assigning the same value
                // does not mark the object dirty.
                if (_code != value)
                {
                    _code = value;
                    // PropertyHasChanged marks the object dirty, reruns the validation rules for
                    // Code, here StringRequired, and raises PropertyChanged, so clearing Code at
                    // once makes IsValid false.
                    PropertyHasChanged();
                }
            }
        }

        public string Name
        {
            get 
            { 
                CanReadProperty(true);
                return _name;
            }
            set
            {
                CanWriteProperty(true);
                if (value == null) value = string.Empty;
                if (_name != value)
                {
                    _name = value;
                    // The short name is re-derived every time the name changes, which overwrites
                    // any value set earlier through ShortName. Setting ShortName after Name keeps
                    // a custom value.
                    SetShortName();
                    // The change notice raised here names Name only; no separate notice is raised
                    // for ShortName, even though SetShortName has just changed it.
                    PropertyHasChanged();
                }
            }
        }

        /// <summary>
        /// Derives the short name from the name. Names of 10 characters or fewer are copied whole;
        /// longer names are cut to their first 9 characters. For example, "Abcdefghijk" (11
        /// characters) becomes "Abcdefghi", while a name of exactly 10 characters is kept whole.
        /// </summary>
        private void SetShortName()
        {
            // An empty name gives an empty short name; because the setters and the fetch never
            // leave _name null, this Length read always has a string to work on.
            if (_name.Length > 10)
                _shortName = _name.Substring(0, 9);
            else
                _shortName = _name;
        }

        public string ShortName
        {
            get 
            { 
                CanReadProperty(true); 
                return _shortName;
            }
            set
            {
                CanWriteProperty(true);
                if (value == null) value = string.Empty;
                // A value set here is neither trimmed nor limited, so ShortName can be longer than
                // the 9 characters SetShortName produces; only the derived value is cut.
                if (_shortName != value)
                {
                    _shortName = value;
                    PropertyHasChanged();
                }
            }
        }

        public string Address1
        {
            get 
            { 
                CanReadProperty(true); 
                return _address1;
            }
            set
            {
                CanWriteProperty(true);
                if (value == null) value = string.Empty;
                if (_address1 != value)
                {
                    _address1 = value;
                    PropertyHasChanged();
                }
            }
        }

        public string Address2
        {
            get 
            { 
                CanReadProperty(true); 
                return _address2;
            }
            set
            {
                CanWriteProperty(true);
                if (value == null) value = string.Empty;
                if (_address2 != value)
                {
                    _address2 = value;
                    PropertyHasChanged();
                }
            }
        }

        public string Address3
        {
            get 
            { 
                CanReadProperty(true); 
                return _address3;
            }
            set
            {
                CanWriteProperty(true);
                if (value == null) value = string.Empty;
                if (_address3 != value)
                {
                    _address3 = value;
                    PropertyHasChanged();
                }
            }
        }

        public string City
        {
            get 
            { 
                CanReadProperty(true); 
                return _city;
            }
            set
            {
                CanWriteProperty(true);
                if (value == null) value = string.Empty;
                if (_city != value)
                {
                    _city = value;
                    PropertyHasChanged();
                }
            }
        }

        public string Province
        {
            get 
            { 
                CanReadProperty(true); 
                return _province;
            }
            set
            {
                CanWriteProperty(true);
                if (value == null) value = string.Empty;
                if (_province != value)
                {
                    _province = value;
                    PropertyHasChanged();
                }
            }
        }

        public string Country
        {
            get 
            { 
                CanReadProperty(true); 
                return _country;
            }
            set
            {
                CanWriteProperty(true);
                if (value == null) value = string.Empty;
                if (_country != value)
                {
                    _country = value;
                    PropertyHasChanged();
                }
            }
        }

        public string PostalCode
        {
            get 
            { 
                CanReadProperty(true); 
                return _postalCode;
            }
            set
            {
                CanWriteProperty(true);
                if (value == null) value = string.Empty;
                if (_postalCode != value)
                {
                    _postalCode = value;
                    PropertyHasChanged();
                }
            }
        }

        public string Phone
        {
            get 
            { 
                CanReadProperty(true); 
                return _phone;
            }
            set
            {
                CanWriteProperty(true);
                if (value == null) value = string.Empty;
                if (_phone != value)
                {
                    _phone = value;
                    PropertyHasChanged();
                }
            }
        }

        public string Fax
        {
            get 
            { 
                CanReadProperty(true); 
                return _fax;
            }
            set
            {
                CanWriteProperty(true);
                if (value == null) value = string.Empty;
                if (_fax != value)
                {
                    _fax = value;
                    PropertyHasChanged();
                }
            }
        }

        public string Phone3
        {
            get 
            { 
                CanReadProperty(true); 
                return _phone3;
            }
            set
            {
                CanWriteProperty(true);
                if (value == null) value = string.Empty;
                if (_phone3 != value)
                {
                    _phone3 = value;
                    PropertyHasChanged();
                }
            }
        }

        public string Mobile
        {
            get 
            { 
                CanReadProperty(true); 
                return _mobile;
            }
            set
            {
                CanWriteProperty(true);
                if (value == null) value = string.Empty;
                if (_mobile != value)
                {
                    _mobile = value;
                    PropertyHasChanged();
                }
            }
        }

        public string Email
        {
            get 
            { 
                CanReadProperty(true); 
                return _email;
            }
            set
            {
                CanWriteProperty(true); 
                if (value == null) value = string.Empty;
                if (_email != value)
                {
                    _email = value;
                    PropertyHasChanged();
                }
            }
        }

        public string WebSite
        {
            get 
            { 
                CanReadProperty(true); 
                return _webSite;
            }
            set
            {
                CanWriteProperty(true);
                if (value == null) value = string.Empty;
                if (_webSite != value)
                {
                    _webSite = value;
                    PropertyHasChanged();
                }
            }
        }

        /// <summary>
        /// The contact properties follow the same string-property pattern; since each checks rights
        /// under its own name, read and write rules can be given per slot and per part.
        /// </summary>
        public string ContactPreName1
        {
            get 
            { 
                CanReadProperty(true); 
                return _contactPreName1;
            }
            set
            {
                CanWriteProperty(true);
                if (value == null) value = string.Empty;
                if (_contactPreName1 != value)
                {
                    _contactPreName1 = value;
                    PropertyHasChanged();
                }
            }
        }

        public string ContactFirstName1
        {
            get 
            { 
                CanReadProperty(true); 
                return _contactFirstName1;
            }
            set
            {
                CanWriteProperty(true);
                if (value == null) value = string.Empty;
                if (_contactFirstName1 != value)
                {
                    _contactFirstName1 = value;
                    PropertyHasChanged();
                }
            }
        }

        public string ContactLastName1
        {
            get 
            { 
                CanReadProperty(true); 
                return _contactLastName1;
            }
            set
            {
                CanWriteProperty(true);
                if (value == null) value = string.Empty;
                if (_contactLastName1 != value)
                {
                    _contactLastName1 = value;
                    PropertyHasChanged();
                }
            }
        }

        public string ContactPostName1
        {
            get 
            { 
                CanReadProperty(true); 
                return _contactPostName1;
            }
            set
            {
                CanWriteProperty(true);
                if (value == null) value = string.Empty;
                if (_contactPostName1 != value)
                {
                    _contactPostName1 = value;
                    PropertyHasChanged();
                }
            }
        }

        public string ContactTitle1
        {
            get 
            { 
                CanReadProperty(true); 
                return _contactTitle1;
            }
            set
            {
                CanWriteProperty(true);
                if (value == null) value = string.Empty;
                if (_contactTitle1 != value)
                {
                    _contactTitle1 = value;
                    PropertyHasChanged();
                }
            }
        }

        public string ContactPreName2
        {
            get 
            { 
                CanReadProperty(true); 
                return _contactPreName2;
            }
            set
            {
                CanWriteProperty(true);
                if (value == null) value = string.Empty;
                if (_contactPreName2 != value)
                {
                    _contactPreName2 = value;
                    PropertyHasChanged();
                }
            }
        }

        public string ContactFirstName2
        {
            get 
            { 
                CanReadProperty(true); 
                return _contactFirstName2;
            }
            set
            {
                CanWriteProperty(true);
                if (value == null) value = string.Empty;
                if (_contactFirstName2 != value)
                {
                    _contactFirstName2 = value;
                    PropertyHasChanged();
                }
            }
        }

        public string ContactLastName2
        {
            get 
            { 
                CanReadProperty(true); 
                return _contactLastName2;
            }
            set
            {
                CanWriteProperty(true);
                if (value == null) value = string.Empty;
                if (_contactLastName2 != value)
                {
                    _contactLastName2 = value;
                    PropertyHasChanged();
                }
            }
        }

        public string ContactPostName2
        {
            get 
            { 
                CanReadProperty(true); 
                return _contactPostName2;
            }
            set
            {
                CanWriteProperty(true);
                if (value == null) value = string.Empty;
                if (_contactPostName2 != value)
                {
                    _contactPostName2 = value;
                    PropertyHasChanged();
                }
            }
        }

        public string ContactTitle2
        {
            get 
            { 
                CanReadProperty(true); 
                return _contactTitle2;
            }
            set
            {
                CanWriteProperty(true);;
                if (value == null) value = string.Empty;
                if (_contactTitle2 != value)
                {
                    _contactTitle2 = value;
                    PropertyHasChanged();
                }
            }
        }

        public string ContactPreName3
        {
            get 
            { 
                CanReadProperty(true); 
                return _contactPreName3;
            }
            set
            {
                CanWriteProperty(true);
                if (value == null) value = string.Empty;
                if (_contactPreName3 != value)
                {
                    _contactPreName3 = value;
                    PropertyHasChanged();
                }
            }
        }

        public string ContactFirstName3
        {
            get 
            { 
                CanReadProperty(true); 
                return _contactFirstName3;
            }
            set
            {
                CanWriteProperty(true);
                if (value == null) value = string.Empty;
                if (_contactFirstName3 != value)
                {
                    _contactFirstName3 = value;
                    PropertyHasChanged();
                }
            }
        }

        public string ContactLastName3
        {
            get 
            { 
                CanReadProperty(true); 
                return _contactLastName3;
            }
            set
            {
                CanWriteProperty(true);
                if (value == null) value = string.Empty;
                if (_contactLastName3 != value)
                {
                    _contactLastName3 = value;
                    PropertyHasChanged();
                }
            }
        }

        public string ContactPostName3
        {
            get 
            { 
                CanReadProperty(true); 
                return _contactPostName3;
            }
            set
            {
                CanWriteProperty(true);
                if (value == null) value = string.Empty;
                if (_contactPostName3 != value)
                {
                    _contactPostName3 = value;
                    PropertyHasChanged();
                }
            }
        }

        public string ContactTitle3
        {
            get 
            { 
                CanReadProperty(true); 
                return _contactTitle3;
            }
            set
            {
                CanWriteProperty(true);
                if (value == null) value = string.Empty;
                if (_contactTitle3 != value)
                {
                    _contactTitle3 = value;
                    PropertyHasChanged();
                }
            }
        }

        public string ContactPreName4
        {
            get 
            { 
                CanReadProperty(true); 
                return _contactPreName4;
            }
            set
            {
                CanWriteProperty(true);
                if (value == null) value = string.Empty;
                if (_contactPreName4 != value)
                {
                    _contactPreName4 = value;
                    PropertyHasChanged();
                }
            }
        }

        public string ContactFirstName4
        {
            get 
            { 
                CanReadProperty(true); 
                return _contactFirstName4;
            }
            set
            {
                CanWriteProperty(true);
                if (value == null) value = string.Empty;
                if (_contactFirstName4 != value)
                {
                    _contactFirstName4 = value;
                    PropertyHasChanged();
                }
            }
        }

        public string ContactLastName4
        {
            get 
            { 
                CanReadProperty(true); 
                return _contactLastName4;
            }
            set
            {
                CanWriteProperty(true);
                if (value == null) value = string.Empty;
                if (_contactLastName4 != value)
                {
                    _contactLastName4 = value;
                    PropertyHasChanged();
                }
            }
        }

        public string ContactPostName4
        {
            get 
            { 
                CanReadProperty(true); 
                return _contactPostName4;
            }
            set
            {
                CanWriteProperty(true);
                if (value == null) value = string.Empty;
                if (_contactPostName4 != value)
                {
                    _contactPostName4 = value;
                    PropertyHasChanged();
                }
            }
        }

        public string ContactTitle4
        {
            get 
            { 
                CanReadProperty(true); 
                return _contactTitle4;
            }
            set
            {
                CanWriteProperty(true);
                if (value == null) value = string.Empty;
                if (_contactTitle4 != value)
                {
                    _contactTitle4 = value;
                    PropertyHasChanged();
                }
            }
        }

        public int EngagementTypeId
        {
            get 
            { 
                CanReadProperty(true); 
                return _engagementTypeId;
            }
            set
            {
                CanWriteProperty(true);
                // Int properties have no null step; the comparison alone decides whether the
                // object becomes dirty, so setting EngagementTypeId to its current value raises
                // nothing.
                if (_engagementTypeId != value)
                {
                    _engagementTypeId = value;
                    PropertyHasChanged();
                }
            }
        }

        public int PartnerId
        {
            get
            {
                CanReadProperty(true);
                return _partnerId;
            }
            set
            {
                CanWriteProperty(true);
                if (_partnerId != value)
                {
                    _partnerId = value;
                    PropertyHasChanged();
                }
            }
        }

        public int ManagerId
        {
            get 
            { 
                CanReadProperty(true); 
                return _managerId;
            }
            set
            {
                CanWriteProperty(true);
                if (_managerId != value)
                {
                    _managerId = value;
                    PropertyHasChanged();
                }
            }
        }

        public int OfficeId
        {
            get 
            { 
                CanReadProperty(true); 
                return _officeId;
            }
            set
            {
                CanWriteProperty(true);
                if (_officeId != value)
                {
                    _officeId = value;
                    PropertyHasChanged();
                }
            }
        }

        public int DepartmentId
        {
            get 
            { 
                CanReadProperty(true); 
                return _departmentId;
            }
            set
            {
                CanWriteProperty(true);
                if (_departmentId != value)
                {
                    _departmentId = value;
                    PropertyHasChanged();
                }
            }
        }

        public int ClientGroupId
        {
            get
            {
                CanReadProperty(true);
                return _clientGroupId;
            }
            set
            {
                CanWriteProperty(true);
                if (_clientGroupId != value)
                {
                    _clientGroupId = value;
                    PropertyHasChanged();
                }
            }
        }

        public string ClientGroupCode
        {
            get 
            { 
                CanReadProperty(true); 
                return _clientGroupCode;
            }
            set
            {
                CanWriteProperty(true);
                if (value == null) value = String.Empty;
                if (_clientGroupCode != value)
                {
                    _clientGroupCode = value;
                    PropertyHasChanged();
                }
            }
        }

        public string AlternativeAddress1
        {
            get 
            { 
                CanReadProperty(true); 
                return _alternativeAddress1;
            }
            set
            { 
                CanWriteProperty(true);
                if (value == null) value = string.Empty;
                if (_alternativeAddress1 != value)
                {
                    _alternativeAddress1 = value;
                    PropertyHasChanged();
                }
            }
        }

        public string AlternativeAddress2
        {
            get 
            { 
                CanReadProperty(true); 
                return _alternativeAddress2;
            }
            set
            {
                CanWriteProperty(true);
                if (value == null) value = string.Empty;
                if (_alternativeAddress2 != value)
                {
                    _alternativeAddress2 = value;
                    PropertyHasChanged();
                }
            }
        }

        public string AlternativeAddress3
        {
            get 
            { 
                CanReadProperty(true); 
                return _alternativeAddress3;
            }
            set
            {
                CanWriteProperty(true);
                if (value == null) value = string.Empty;
                if (_alternativeAddress3 != value)
                {
                    _alternativeAddress3 = value;
                    PropertyHasChanged();
                }
            }
        }

        public string AlternativeCity
        {
            get 
            { 
                CanReadProperty(true); 
                return _alternativeCity;
            }
            set
            {
                CanWriteProperty(true);
                if (value == null) value = string.Empty;
                if (_alternativeCity != value)
                {
                    _alternativeCity = value;
                    PropertyHasChanged();
                }
            }
        }

        public string AlternativeProvince
        {
            get 
            { 
                CanReadProperty(true); 
                return _alternativeProvince;
            }
            set
            {
                CanWriteProperty(true);
                if (value == null) value = string.Empty;
                if (_alternativeProvince != value)
                {
                    _alternativeProvince = value;
                    PropertyHasChanged();
                }
            }
        }

        public string AlternativeCountry
        {
            get 
            { 
                CanReadProperty(true); 
                return _alternativeCountry;
            }
            set
            {
                CanWriteProperty(true);
                if (value == null) value = string.Empty;
                if (_alternativeCountry != value)
                {
                    _alternativeCountry = value;
                    PropertyHasChanged();
                }
            }
        }

        public string AlternativePostalCode
        {
            get 
            { 
                CanReadProperty(true); 
                return _alternativePostalCode;
            }
            set
            {
                CanWriteProperty(true);
                if (value == null) value = string.Empty;
                if (_alternativePostalCode != value)
                {
                    _alternativePostalCode = value;
                    PropertyHasChanged();
                }
            }
        }

        public int YearEnd
        {
            get 
            { 
                CanReadProperty(true); 
                return _yearEnd;
            }
            set
            {
                CanWriteProperty(true);
                if (_yearEnd != value)
                {
                    _yearEnd = value;
                    PropertyHasChanged();
                }
            }
        }

        public bool IsClientGroup
        {
            get
            {
                CanReadProperty(true);
                return _isClientGroup;
            }
            set
            {
                CanWriteProperty(true);
                if (_isClientGroup != value)
                {
                    _isClientGroup = value;
                    PropertyHasChanged();
                }
            }
        }

        /// <summary>
        /// The project collection has no read-rights check and no setter; it is replaced only by a
        /// fetch.
        /// </summary>
        public ClientProjects Projects
        {
            // This getter is the only one without CanReadProperty; it hands out the same list
            // instance each time, so items added or removed through it change this object's child
            // list directly.
            get { return _projects; }
        }

        #endregion

        #region Base Class Overrides Region

        /// <summary>
        /// Both overrides simply return the base value.
        /// </summary>
        public override bool IsValid
        {
            get { return base.IsValid; }
        }

        /// <summary>
        /// DataPortal_Update reads IsDirty to decide whether to call the database; the base class
        /// treats a newly created object as dirty and a freshly fetched one as clean.
        /// </summary>
        public override bool IsDirty
        {
            get { return base.IsDirty; }
        }

        /// <summary>
        /// The id is used as this object's identity; it stays 0 on a new object until an insert
        /// sets it.
        /// </summary>
        protected override object GetIdValue()
        {
            return _id;
        }

        /// <summary>
        /// Code, Name and Email must be non-empty. The setters turn null into an empty string, so
        /// null input also breaks these rules.
        /// </summary>
        protected override void AddBusinessRules()
        {
            // These rules run when the named property changes through PropertyHasChanged and all
            // together from CheckRules in DataPortal_Create; while any of them is broken IsValid
            // is false, and base.Save refuses to save an invalid object.
            ValidationRules.AddRule(CommonRules.StringRequired, "Code", "Code");
            ValidationRules.AddRule(CommonRules.StringRequired, "Name", "Client Name");
            ValidationRules.AddRule(CommonRules.StringRequired, "Email", "Email");
        }

        /// <summary>
        /// These write rules name the properties LastName and FirstName.
        /// </summary>
        protected override void AddAuthorizationRules()
        {
            AuthorizationRules.AllowWrite("LastName", "ProjectManager");
            AuthorizationRules.AllowWrite("FirstName", "ProjectManager");
        }

        #endregion

        #region Authorization Rules

        /// <summary>
        /// The four static checks let a caller test rights before building or loading an object;
        /// NewClient, DeleteClient, GetClient and Save call them again themselves, so the factories
        /// check even when the caller did not.
        /// </summary>
        public static bool CanAddObject()
        {
            // Rights are named by strings passed to RoleAccess.HasRoleAccess; this class asks for
            // three of them: Add Clients, Delete Clients and Edit Clients.
            return RoleAccess.HasRoleAccess("Add Clients");
        }

        /// <summary>
        /// Reading is open to every user, so GetClient never throws its SecurityException.
        /// </summary>
        public static bool CanGetObject()
        {
            return true;
        }

        public static bool CanDeleteObject()
        {
            return RoleAccess.HasRoleAccess("Delete Clients");
        }

        /// <summary>
        /// Holding the add right is enough to edit.
        /// </summary>
        public static bool CanEditObject()
        {
            // Example: for a user holding only Add Clients, CanAddObject returns true and the
            // short-circuit returns before Edit Clients is asked; a user holding only Delete
            // Clients gets false.
            return CanAddObject() || RoleAccess.HasRoleAccess("Edit Clients");
        }

        #endregion

        #region Static Methods.

        public static Client NewClient()
        {
            // The check runs before the data portal is reached, so a denied caller gets a
            // SecurityException and no object is created.
            if (!(CanAddObject()))
                throw new SecurityException("User not authorized to add a client");

            // The object returned comes from DataPortal_Create, so it is new, dirty and already
            // has its rules checked; no row exists until it is saved.
            return DataPortal.Create<Client>();
        }

        public static void DeleteClient(int id)
        {
            if (!(CanDeleteObject()))
                throw new SecurityException("User not authorized to remove a client");

            // The portal routes this Criteria to DataPortal_Delete, so the row is deleted by id
            // without loading the object and without any row-version comparison.
            DataPortal.Delete(new Criteria(id));
        }

        public static Client GetClient(int id)
        {
            if (!(CanGetObject()))
                throw new SecurityException("User not authorized to view a client");

            // The data portal marks the fetched object old and clean, so its first save goes to
            // DataPortal_Update, which calls the database only if a property has changed.
            return DataPortal.Fetch<Client>(new Criteria(id));
        }

        /// <summary>
        /// The rights checks run in order: delete, add, then edit. CanEditObject is checked for
        /// every save, including deletes and inserts, so a save needs Add Clients or Edit Clients
        /// even when the first check passed.
        /// </summary>
        public override Client Save()
        {
            // Example: a user with Delete Clients but neither Add Clients nor Edit Clients passes
            // this check for a deleted client and is then stopped by the edit check below.
            if (IsDeleted && (!(CanDeleteObject())))
                throw new SecurityException("User not authorized to remove a client");

            // For a new object that is also marked deleted, both the delete check above and this
            // add check apply.
            if (IsNew && (!(CanAddObject())))
                throw new SecurityException("User not authorized to add a client");

            if (!(CanEditObject()))
                throw new SecurityException("User not authorized to update a client");

            // base.Save sends the object through the data portal, which picks
            // DataPortal_DeleteSelf, DataPortal_Insert or DataPortal_Update from IsDeleted and
            // IsNew; the caller must keep the returned object, because the portal can hand back a
            // different instance carrying the new id and row version.
            return base.Save();
        }

        #endregion

        #region Private Method Region

        /// <summary>
        /// Runs on the client side without a database call. It only evaluates the rules, so a new
        /// object starts out invalid until Code, Name and Email are filled in.
        /// </summary>
        [RunLocal]
        private void DataPortal_Create(Criteria criteria)
        {
            ValidationRules.CheckRules();
        }

        private void DataPortal_Fetch(Criteria criteria)
        {

            // Each data method opens its own connection from Database.SWConnection, and the using
            // blocks close the connection, command and reader even when a read throws.
            using (var cn = new SqlConnection(Database.SWConnection))
            {
                cn.Open();
                using (var cm = cn.CreateCommand())
                {
                    // With CommandType.StoredProcedure the parameters are matched to the procedure
                    // by name, so the id is bound as a value and never spliced into the command
                    // text.
                    cm.CommandType = System.Data.CommandType.StoredProcedure;
                    cm.CommandText = "spSchedule_Client_SelectByID";
                    cm.Parameters.AddWithValue("@id", criteria.Id);
                    // SafeDataReader returns an empty string, 0 or false for database nulls in
                    // GetString, GetInt32 and GetBoolean, so a null column loads as the field's
                    // default instead of throwing.
                    using (var reader = new SafeDataReader(cm.ExecuteReader()))
                    {
                        // The return value of Read is not checked, so the column reads below
                        // assume the id matched exactly one row.
                        reader.Read();
                        // Fields are assigned directly rather than through the properties, so
                        // loading runs no rights checks, no short-name derivation and no dirty
                        // marking.
                        _id = reader.GetInt32("ClientID");
                        // The Code property is stored in the ClientIntegrationLink column, both
                        // here and in DoInsertUpdate.
                        _code = reader.GetString("ClientIntegrationLink");
                        _name = reader.GetString("Name");
                        _shortName = reader.GetString("ShortName");
                        _address1 = reader.GetString("Address1");
                        _address2 = reader.GetString("Address2");
                        _address3 = reader.GetString("Address3");
                        _city = reader.GetString("City");
                        _province = reader.GetString("Province");
                        _country = reader.GetString("Country");
                        _postalCode = reader.GetString("PostalCode");
                        // The Phone, Fax and Mobile properties map to the Phone1, Phone2 and
                        // Phone4 columns; Phone3 maps to Phone3.
                        _phone = reader.GetString("Phone1");
                        _fax = reader.GetString("Phone2");
                        _phone3 = reader.GetString("Phone3");
                        // A null id column such as this one loads as 0, the same value a new
                        // object starts with.
                        _engagementTypeId = reader.GetInt32("EngagementTypeID");
                        _webSite = reader.GetString("WebSite");
                        _managerId = reader.GetInt32("ManagerID");
                        _officeId = reader.GetInt32("OfficeID");
                        _departmentId = reader.GetInt32("DepartmentID");
                        _alternativeAddress1 = reader.GetString("AlternativeAddress1");
                        _alternativeAddress2 = reader.GetString("AlternativeAddress2");
                        _alternativeAddress3 = reader.GetString("AlternativeAddress3");
                        _alternativeCity = reader.GetString("AlternativeCity");
                        _alternativeProvince = reader.GetString("AlternativeProvince");
                        _alternativeCountry = reader.GetString("AlternativeCountry");
                        _alternativePostalCode = reader.GetString("AlternativePostalCode");
                        _isClientGroup = reader.GetBoolean("IsClientGroup");
                        _mobile = reader.GetString("Phone4");
                        _email = reader.GetString("Email");
                        _contactPreName1 = reader.GetString("ContactPreName1");
                        _contactFirstName1 = reader.GetString("ContactFirstName1");
                        _contactLastName1 = reader.GetString("ContactLastName1");
                        _contactPostName1 = reader.GetString("ContactPostName1");
                        _contactTitle1 = reader.GetString("ContactTitle1");
                        _contactPreName2 = reader.GetString("ContactPreName2");
                        _contactFirstName2 = reader.GetString("ContactFirstName2");
                        _contactLastName2 = reader.GetString("ContactLastName2");
                        _contactPostName2 = reader.GetString("ContactPostName2");
                        _contactTitle2 = reader.GetString("ContactTitle2");
                        _contactPreName3 = reader.GetString("ContactPreName3");
                        _contactFirstName3 = reader.GetString("ContactFirstName3");
                        _contactLastName3 = reader.GetString("ContactLastName3");
                        _contactPostName3 = reader.GetString("ContactPostName3");
                        _contactTitle3 = reader.GetString("ContactTitle3");
                        _contactPreName4 = reader.GetString("ContactPreName4");
                        _contactFirstName4 = reader.GetString("ContactFirstName4");
                        _contactLastName4 = reader.GetString("ContactLastName4");
                        _contactPostName4 = reader.GetString("ContactPostName4");
                        _contactTitle4 = reader.GetString("ContactTitle4");
                        _yearEnd = reader.GetInt32("YearEnd");
                        _partnerId = reader.GetInt32("PartnerID");
                        _clientGroupId = reader.GetInt32("ClientGroupID");
                        _clientGroupCode = reader.GetString("ClientGroupCode");
                        // The 8-byte row version read here is sent back as @LastChanged on update,
                        // so the stored procedure can compare it with the current row; a fresh
                        // object keeps the all-zero array it was created with until an insert
                        // returns the real value.
                        reader.GetBytes("LastChanged", 0, _timestamp, 0, 8);
                        // The stored procedure returns two result sets: the client row first, then
                        // its projects. The child collection is built from the second set, so the
                        // order of the SELECTs in the procedure must match this.
                        reader.NextResult();
                        // GetClientProjects receives the reader positioned at the second result
                        // set and replaces the empty list from the field initializer; the reader
                        // is disposed when this block ends, so any further result sets are not
                        // read.
                        _projects = ClientProjects.GetClientProjects(reader);
                    }
                }
            }
        }

        /// <summary>
        /// The insert runs inside a transaction scope.
        /// </summary>
        [Transactional(TransactionalTypes.TransactionScope)]
        protected override void DataPortal_Insert()
        {
            // Opening the connection while the TransactionScope from the attribute is active
            // enlists it in that transaction, so an exception anywhere in this method, including a
            // failed read of an output value, rolls the insert back.
            using (var cn = new SqlConnection(Database.SWConnection))
            {
                cn.Open();
                using (var cm = cn.CreateCommand())
                {
                    // Insert and update get the same shared parameter set from DoInsertUpdate and
                    // differ only in the extra parameters each caller adds: @NewId here, @ID and
                    // @LastChanged for update.
                    cm.CommandText = "spSchedule_Client_Insert";
                    cm.CommandType = System.Data.CommandType.StoredProcedure;
                    // @NewId is declared Int with Output direction and no input value, so the
                    // procedure alone supplies the new row's id.
                    var param = new SqlParameter("@NewId", System.Data.SqlDbType.Int);
                    param.Direction = System.Data.ParameterDirection.Output;
                    cm.Parameters.Add(param);

                    // DoInsertUpdate adds the shared parameters and runs the command, so @NewId
                    // must already be in the collection before this call.
                    DoInsertUpdate(cm);

                    // The output parameter was added as "@NewId" and is looked up here as
                    // "@NewID"; the lookup depends on the parameter collection matching names
                    // without regard to case.
                    _id = (int) cm.Parameters["@NewID"].Value;

                    // @NewLastChanged is added by DoInsertUpdate, so this read is only valid after
                    // that call has run.
                    _timestamp = (byte[])cm.Parameters["@NewLastChanged"].Value;
                }
            }
        }

        /// <summary>
        /// The data portal opens the transaction scope before this method runs, even when IsDirty
        /// is false and no command is sent.
        /// </summary>
        [Transactional(TransactionalTypes.TransactionScope)]
        protected override void DataPortal_Update()
        {
            // A clean object skips the database call entirely, and its stored timestamp stays
            // unchanged.
            if (IsDirty)
            {
                using (var cn = new SqlConnection(Database.SWConnection))
                {
                    cn.Open();
                    using (var cm = cn.CreateCommand())
                    {
                        cm.CommandText = "spSchedule_Client_Update";
                        cm.CommandType = System.Data.CommandType.StoredProcedure;
                        // @ID selects the row to change and is added ahead of DoInsertUpdate;
                        // since the parameters of a stored procedure call are matched by name,
                        // their order in the collection has no effect.
                        cm.Parameters.AddWithValue("@ID", _id); 
                        // The row version read at fetch time (or returned by the last save) goes
                        // to the procedure for its concurrency check.
                        cm.Parameters.AddWithValue("@LastChanged", _timestamp);

                        // If the update procedure raises an error, ExecuteNonQuery inside
                        // DoInsertUpdate throws, _timestamp keeps its old value and the
                        // transaction scope rolls back.
                        DoInsertUpdate(cm);

                        // Replacing the stored version lets a later save of this same instance
                        // pass the concurrency check.
                        _timestamp = (byte[])cm.Parameters["@NewLastChanged"].Value;
                    }
                }
            }
        }

        /// <summary>
        /// Adds the parameters shared by insert and update, then runs the command. Callers add
        /// their own parameters first and read the output values after this returns.
        /// </summary>
        private void DoInsertUpdate(SqlCommand cm)
        {
            // Each field is sent as it stands; the string fields are never null, so AddWithValue
            // does not meet a null value here.
            cm.Parameters.AddWithValue("@ClientIntegrationLink", _code); 
            cm.Parameters.AddWithValue("@Name", _name); 
            cm.Parameters.AddWithValue("@ShortName", _shortName); 
            cm.Parameters.AddWithValue("@Address1", _address1); 
            cm.Parameters.AddWithValue("@Address2", _address2); 
            cm.Parameters.AddWithValue("@Address3", _address3); 
            cm.Parameters.AddWithValue("@City", _city); 
            cm.Parameters.AddWithValue("@Province", _province); 
            cm.Parameters.AddWithValue("@Country", _country); 
            cm.Parameters.AddWithValue("@PostalCode", _postalCode); 
            cm.Parameters.AddWithValue("@Phone1", _phone); 
            cm.Parameters.AddWithValue("@Phone2", _fax); 
            cm.Parameters.AddWithValue("@Phone3", _phone3); 
            cm.Parameters.AddWithValue("@Phone4", _mobile); 
            // AddWithValue infers the SQL type from each .NET value: strings go as NVarChar sized
            // to the value, ints as Int and the bool below as Bit.
            cm.Parameters.AddWithValue("@EngagementTypeID", _engagementTypeId); 
            cm.Parameters.AddWithValue("@Email", _email); 
            cm.Parameters.AddWithValue("@WebSite", _webSite); 
            cm.Parameters.AddWithValue("@ContactPreName1", _contactPreName1); 
            cm.Parameters.AddWithValue("@ContactPreName2", _contactPreName2); 
            cm.Parameters.AddWithValue("@ContactPreName3", _contactPreName3); 
            cm.Parameters.AddWithValue("@ContactPreName4", _contactPreName4); 
            cm.Parameters.AddWithValue("@ContactFirstName1", _contactFirstName1); 
            cm.Parameters.AddWithValue("@ContactFirstName2", _contactFirstName2); 
            cm.Parameters.AddWithValue("@ContactFirstName3", _contactFirstName3); 
            cm.Parameters.AddWithValue("@ContactFirstName4", _contactFirstName4); 
            cm.Parameters.AddWithValue("@ContactLastName1", _contactLastName1); 
            cm.Parameters.AddWithValue("@ContactLastName2", _contactLastName2); 
            cm.Parameters.AddWithValue("@ContactLastName3", _contactLastName3); 
            cm.Parameters.AddWithValue("@ContactLastName4", _contactLastName4); 
            cm.Parameters.AddWithValue("@ContactPostName1", _contactPostName1); 
            cm.Parameters.AddWithValue("@ContactPostName2", _contactPostName2); 
            cm.Parameters.AddWithValue("@ContactPostName3", _contactPostName3); 
            cm.Parameters.AddWithValue("@ContactPostName4", _contactPostName4); 
            cm.Parameters.AddWithValue("@ContactTitle1", _contactTitle1); 
            cm.Parameters.AddWithValue("@ContactTitle2", _contactTitle2); 
            cm.Parameters.AddWithValue("@ContactTitle3", _contactTitle3); 
            cm.Parameters.AddWithValue("@ContactTitle4", _contactTitle4); 
            cm.Parameters.AddWithValue("@PartnerID", _partnerId); 
            cm.Parameters.AddWithValue("@ManagerID", _managerId); 
            cm.Parameters.AddWithValue("@OfficeID", _officeId); 
            cm.Parameters.AddWithValue("@DepartmentID", _departmentId); 
            cm.Parameters.AddWithValue("@ClientGroupID", _clientGroupId);
            cm.Parameters.AddWithValue("@ClientGroupCode", _clientGroupCode);
            cm.Parameters.AddWithValue("@AlternativeAddress1", _alternativeAddress1);
            cm.Parameters.AddWithValue("@AlternativeAddress2", _alternativeAddress2);
            cm.Parameters.AddWithValue("@AlternativeAddress3", _alternativeAddress3);
            cm.Parameters.AddWithValue("@AlternativeCity", _alternativeCity);
            cm.Parameters.AddWithValue("@AlternativeProvince", _alternativeProvince);
            cm.Parameters.AddWithValue("@AlternativeCountry", _alternativeCountry);
            cm.Parameters.AddWithValue("@AlternativePostalCode", _alternativePostalCode);
            cm.Parameters.AddWithValue("@YearEnd", _yearEnd);
            cm.Parameters.AddWithValue("@IsClientGroup", _isClientGroup);
            // This output parameter brings back the new row version after both insert and update,
            // and it must be added before ExecuteNonQuery.
            var param = new SqlParameter("@NewLastChanged", System.Data.SqlDbType.Timestamp);
            // SqlDbType.Timestamp is SQL Server's 8-byte rowversion type, so the output comes back
            // as a byte array of the same length the fetch copies into _timestamp.
            param.Direction = System.Data.ParameterDirection.Output;
            cm.Parameters.Add(param);
            // If the procedure raises an error, this call throws a SqlException, the callers skip
            // their output reads and the surrounding transaction scope rolls back.
            cm.ExecuteNonQuery();
        }

        /// <summary>
        /// The delete runs inside a transaction scope.
        /// </summary>
        [Transactional(TransactionalTypes.TransactionScope)]
        protected override void DataPortal_DeleteSelf()
        {
            // Deletes by the object's own id through the same path as the static DeleteClient.
            DataPortal_Delete(new Criteria(_id));
        }

        /// <summary>
        /// The attribute takes effect when the data portal calls this method for DeleteClient; when
        /// DataPortal_DeleteSelf calls it directly, that method's own scope covers the delete
        /// instead.
        /// </summary>
        [Transactional(TransactionalTypes.TransactionScope)]
        private void DataPortal_Delete(Criteria criteria)
        {
            using (var cn = new SqlConnection(Database.SWConnection))
            {
                cn.Open();
                using (var cm = cn.CreateCommand())
                {
                    cm.CommandType = System.Data.CommandType.StoredProcedure;
                    cm.CommandText = "spSchedule_Client_Delete" ;
                    // Only the id is sent, so this path deletes whatever row has that id
                    // regardless of the row version held by any loaded object.
                    cm.Parameters.AddWithValue("@ID", criteria.Id);
                    // The count of affected rows is not looked at, so an id with no matching row
                    // finishes without an error from this method.
                    cm.ExecuteNonQuery();
                }
            }
        }

        #endregion

        #region Nested Classes

        /// <summary>
        /// Carries the id through the data portal to fetch and delete; it is serializable so it can
        /// cross the portal boundary.
        /// </summary>
        [Serializable()]
        private class Criteria
        {
            /// <summary>
            /// Set once by the constructor and only read afterwards, so a Criteria keeps the same
            /// id while it is passed through the portal.
            /// </summary>
            private int _id;

            public int Id
            {
                get { return _id; }
            }

            public Criteria(int id)
            {
                _id = id;
            }
        }

        /// <summary>
        /// Serializable so the whole command, with its result, can travel to the data portal server
        /// and back.
        /// </summary>
        [Serializable()]
        private class ExistsCommand : CommandBase
        {
            private string _id;
            private bool _exists;

            public bool Exists
            {
                get { return _exists; }
            }

            public ExistsCommand(string id)
            {
                _id = id;
            }

            protected override void DataPortal_Execute()
            {
                // Runs wherever the data portal executes it, possibly on a server, and opens its
                // own connection like the other data methods.
                using (var cn = new SqlConnection(Database.SWConnection))
                {
                    cn.Open();
                    using (var cm = cn.CreateCommand())
                    {
                        cm.CommandType = System.Data.CommandType.StoredProcedure;
                        cm.CommandText = "existsClient";
                        cm.Parameters.AddWithValue("@id", _id);
                        // The scalar is cast straight to int, so the procedure must return a
                        // single integer value; a null result would make this cast throw.
                        int resources = (int)cm.ExecuteScalar();
                        // Example: a result of 2 sets _exists to true, while 0 sets it to false; a
                        // negative value would also give false.
                        _exists = (resources > 0);
                    }
                }
            }
        }
        #endregion

        #region Static Methods

        /// <summary>
        /// Asks the database, through the existsClient procedure, whether any row matches the
        /// given string id; a count greater than zero counts as existing.
        /// </summary>
        public static bool Exists(string id)
        {
            var command = DataPortal.Execute<ExistsCommand>(new ExistsCommand(id));
            // Exists is read from the command the portal returned, not from the one constructed
            // above, since a remote portal sends back a copy with _exists filled in.
            return command.Exists;
        }

        #endregion

    }
}
