using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using Csla.Validation;
using EltaRia.BusinessLayer.Security;
using System.Security;
using Database = EltaRia.BusinessLayer.Database;

namespace EltaRia.BusinessLayer
{
    /// <summary>
    /// Resource object
    /// </summary>
    [Serializable()]
    public class Resource : BusinessBase<Resource>
    {
        #region declarations
        private int _id;
        private int _resourceTypeId;
        private string _code = string.Empty;
        private string _preName = string.Empty;
        private string _lastName = string.Empty;
        private string _firstName = string.Empty;
        private string _postName = string.Empty;
        private SmartDate _startDate;
        private string _address1 = string.Empty;
        private string _address2 = string.Empty;
        private string _city = string.Empty;
        private string _province = string.Empty;
        private string _country = string.Empty;
        private string _postalCode = string.Empty;
        private string _phone = string.Empty;
        private string _fax = string.Empty;
        private string _mobile = string.Empty;
        private string _email = string.Empty;
        private int _positionId;
        private int _departmentId;
        private double _rate;
        private bool _schedulable;
        private bool _partner;
        private bool _inCharge;
        private byte[] _timestamp = new byte[8];

        private ResourceAssignments _assignments = ResourceAssignments.NewResourceAssignments();
        private ResourceLeaves _leave = ResourceLeaves.NewResourceLeaves();
        #endregion

        #region properties
        [System.ComponentModel.DataObjectField(true, true)]
        public int Id
        {
            get
            {
                CanReadProperty(true);

                return _id;
            }
        }

        public int ResourceTypeId
        {
            get
            {
                CanReadProperty(true);

                return _resourceTypeId;
            }
            set
            {
                CanWriteProperty(true);

                if (_resourceTypeId != value)
                {
                    _resourceTypeId = value;
                    PropertyHasChanged();
                }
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
                CanWriteProperty(true);

                if (value == null)
                    value = string.Empty;

                if (_code != value)
                {
                    _code = value;
                    PropertyHasChanged();
                }
            }
        }

        public string PreName
        {
            get
            {
                CanReadProperty(true);

                return _preName;
            }
            set
            {
                CanWriteProperty(true);

                if (value == null)
                    value = string.Empty;

                if (_preName != value)
                {
                    _preName = value;
                    PropertyHasChanged();
                }
            }
        }

        public string LastName
        {
            get
            {
                CanReadProperty(true);

                return _lastName;
            }
            set
            {
                CanWriteProperty(true);

                if (value == null)
                    value = string.Empty;

                if (_lastName != value)
                {
                    _lastName = value;
                    PropertyHasChanged();
                }
            }
        }

        public string FirstName
        {
            get
            {
                CanReadProperty(true);

                return _firstName;
            }
            set
            {
                CanWriteProperty();

                if (value == null)
                    value = string.Empty;

                if (_firstName != value)
                {
                    _firstName = value;
                    PropertyHasChanged();
                }
            }
        }

        public string FullName
        {
            get
            {
                if (CanReadProperty("FirstName") && CanReadProperty("LastName"))
                {
                    return string.Format("{0} {1}", _firstName, _lastName);
                }
                else
                {
                    throw new System.Security.SecurityException("Property read not allowed");
                }
                
            }
        }

        public string PostName
        {
            get
            {
                CanReadProperty(true);

                return _postName;
            }
            set
            {
                CanWriteProperty(true);

                if (value == null)
                    value = string.Empty;

                if (_postName != value)
                {
                    _postName = value;
                    PropertyHasChanged();
                }
            }
        }

        public string StartDate
        {
            get
            {
                CanReadProperty(true);

                return _startDate.Text;
            }
            set
            {
                CanWriteProperty(true);

                if (value == null)
                    value = string.Empty;

                if (_startDate != value)
                {
                    _startDate.Text = value;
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

                if (value == null)
                    value = string.Empty;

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

                if (value == null)
                    value = string.Empty;

                if (_address2 != value)
                {
                    _address2 = value;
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

                if (value == null)
                    value = string.Empty;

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

                if (value == null)
                    value = string.Empty;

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

                if (value == null)
                    value = string.Empty;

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

                if (value == null)
                    value = string.Empty;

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

                if (value == null)
                    value = string.Empty;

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

                if (value == null)
                    value = string.Empty;

                if (_fax != value)
                {
                    _fax = value;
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

                if (value == null)
                    value = string.Empty;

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

                if (value == null)
                    value = string.Empty;

                if (_email != value)
                {
                    _email = value;
                    PropertyHasChanged();
                }
            }
        }

        public int PositionId
        {
            get
            {
                CanReadProperty(true);

                return _positionId;
            }
            set
            {
                CanWriteProperty(true);

                if (_positionId != value)
                {
                    _positionId = value;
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

        public double Rate
        {
            get
            {
                CanReadProperty(true);
                _assignments.Parent = this;
                _leave.Parent = this;

                return _rate;
            }
            set
            {
                CanWriteProperty(true);

                if (_rate != value)
                {
                    _assignments.Parent = this;
                    _leave.Parent = this;
                    _rate = value;
                    PropertyHasChanged();
                }
            }
        }

        public bool Schedulable
        {
            get
            {
                CanReadProperty(true);

                return _schedulable;
            }
            set
            {
                CanWriteProperty(true);

                if (_schedulable != value)
                {
                    _schedulable = value;
                    PropertyHasChanged();
                }
            }
        }

        public bool Partner
        {
            get
            {
                CanReadProperty(true);

                return _partner;
            }
            set
            {
                CanWriteProperty(true);

                if (_partner != value)
                {
                    _partner = value;
                    PropertyHasChanged();
                }
            }
        }

        public bool InCharge
        {
            get
            {
                CanReadProperty(true);

                return _inCharge;
            }
            set
            {
                CanWriteProperty(true);

                if (_inCharge != value)
                {
                    _inCharge = value;
                    PropertyHasChanged();
                }
            }
        }


        public ResourceAssignments Assignments
        {
            get { return _assignments; }
        }

        public ResourceLeaves Leave
        {
            get { return _leave; }
        }

        #endregion

        #region overrides
        public override bool IsValid
        {
            get { return base.IsValid && _assignments.IsValid && _leave.IsValid; }
        }

        public override bool IsDirty
        {
            get { return base.IsDirty || _assignments.IsDirty || _leave.IsDirty; }
        }

        protected override object GetIdValue()
        {
            return _id;
        }
        #endregion
        #region validation

        protected override void AddBusinessRules()
        {
            ValidationRules.AddRule(CommonRules.StringRequired, "Code", "Resource Code");
            ValidationRules.AddRule(CommonRules.StringRequired, "FirstName", "First Name");
            ValidationRules.AddRule(CommonRules.StringRequired, "LastName", "Last Name");
        }

        #endregion

        #region authorization rules
        protected override void AddAuthorizationRules()
        {
        }

        public static bool CanAddObject()
        {
            return RoleAccess.HasRoleAccess("Add Resources");
        }

        public static bool CanGetObject()
        {
            return true;
        }

        public static bool CanDeleteObject()
        {
            return RoleAccess.HasRoleAccess("Delete Resources");
        }

        public static bool CanEditObject()
        {
            if (CanAddObject())
                return true;

            return RoleAccess.HasRoleAccess("Edit Resources");
        }

        #endregion

        #region factory methods

        public static Resource NewResource()
        {
            if (!CanAddObject())
                throw new SecurityException("User not authorized to add a resource");

            return DataPortal.Create<Resource>();
            
        }

        public static void DeleteResource(int id)
        {
            if (!CanDeleteObject())
                throw new SecurityException("User not authorized to remove a resource");

            DataPortal.Delete(new Criteria(id));
        }

        public static Resource GetResource(int id)
        {
            if (!CanGetObject())
                throw new SecurityException("User not authorized to view a resource");

            return DataPortal.Fetch<Resource>(new Criteria(id));
        }


        public override Resource Save()
        {
            if (IsDeleted && !CanDeleteObject())
                throw new SecurityException("User not authorized to remove a resource");

            if (IsNew && !CanAddObject())
                throw new SecurityException("User not authorized to add a resource");

            if (!CanEditObject())
                throw new SecurityException("User not authorized to update a resource");

            return base.Save();
        }

        #endregion

        #region constructor
        private Resource()
        { /* Require use of factory methods */ }
        #endregion

        #region data access

#if (!SILVERLIGHT)
        [RunLocal()]
#endif
        private void DataPortal_Create(Criteria criteria)
        {
            // no actual data access because this is
            // a new database record
            ValidationRules.CheckRules();
        }

        private void DataPortal_Fetch(Criteria criteria)
        {
            using (var connection = new SqlConnection(Database.SWConnection))
            {
                connection.Open();

                using (var cm = connection.CreateCommand())
                {
                    cm.CommandType = CommandType.StoredProcedure;
                    cm.CommandText = "spSchedule_Resource_SelectByID";
                    cm.Parameters.AddWithValue("@ID", criteria.Id);
                    using (SafeDataReader dr =
                               new SafeDataReader(cm.ExecuteReader()))
                    {
                        dr.Read();
                        _id = dr.GetInt32("ResourceID");
                        _resourceTypeId = dr.GetInt32("ResourceTypeID");
                        _code = dr.GetString("StaffIntegrationLink");
                        _preName = dr.GetString("PreName");
                        _lastName = dr.GetString("LastName");
                        _firstName = dr.GetString("FirstName");
                        _postName = dr.GetString("PostName");
                        _startDate = dr.GetSmartDate("StartDate", _startDate.EmptyIsMin);
                        _address1 = dr.GetString("Address1");
                        _address2 = dr.GetString("Address2");
                        _city = dr.GetString("City");
                        _province = dr.GetString("Province");
                        _country = dr.GetString("Country");
                        _postalCode = dr.GetString("PostalCode");
                        _phone = dr.GetString("Phone");
                        _fax = dr.GetString("Fax");
                        _mobile = dr.GetString("Mobile");
                        _email = dr.GetString("Email");

                        _rate = dr.GetDouble("Rate");
                        _positionId = dr.GetInt32("PositionID");
                        _departmentId = dr.GetInt32("DepartmentID");
                        _schedulable = dr.GetBoolean("Schedulable");
                        _partner = dr.GetBoolean("Partner");
                        _inCharge = dr.GetBoolean("InCharge");

                        dr.GetBytes("LastChanged", 0, _timestamp, 0, 8);

                        dr.NextResult();
                        _assignments = ResourceAssignments.GetResourceAssignments(dr);

                        dr.NextResult();
                        _leave = ResourceLeaves.GetResourceLeaves(dr);

                        _assignments.ListChanged += _assignments_ListChanged;


                    }
                }
            }
        }


        void _assignments_ListChanged(object sender, System.ComponentModel.ListChangedEventArgs e)
        {
            foreach (ResourceAssignment item in _assignments)
            {
                var project = Project.GetProject(item.ProjectId);
                if (Convert.ToDateTime(item.ScheduledStart) < new SmartDate(project.ScheduledStart).Date)
                    project.ScheduledStart = item.ScheduledStart;
                if (Convert.ToDateTime(item.ScheduledEnd) > new SmartDate(project.ScheduledEnd, false).Date)
                    project.ScheduledEnd = item.ScheduledEnd;
                project.Save();
            }
        }

        [Transactional(TransactionalTypes.TransactionScope)]
        protected override void DataPortal_Insert()
        {
            using (var connection = new SqlConnection(Database.SWConnection))
            {
                connection.Open();
                using (var cm = connection.CreateCommand())
                {
                    cm.CommandType = CommandType.StoredProcedure;
                    cm.CommandText = "spSchedule_Resource_Insert";

                    var parameterId = new SqlParameter("@NewId", SqlDbType.Int);
                    parameterId.Direction = ParameterDirection.Output;
                    cm.Parameters.Add(parameterId);

                    DoInsertUpdate(cm);

                    _id = (int)cm.Parameters["@NewId"].Value;
                    _timestamp = (byte[])cm.Parameters["@NewLastChanged"].Value;
                }
                _assignments.Update(connection, this);
                _leave.Update(connection, this);
            }

        }

        [Transactional(TransactionalTypes.TransactionScope)]
        protected override void DataPortal_Update()
        {
            using (var connection = new SqlConnection(Database.SWConnection))
            {
                connection.Open();
                if (IsDirty)
                {
                    using (var cm = connection.CreateCommand())
                    {
                        cm.CommandType = CommandType.StoredProcedure;
                        cm.CommandText = "spSchedule_Resource_Update";

                        cm.Parameters.AddWithValue("@ID", _id);
                        cm.Parameters.AddWithValue("@LastChanged", _timestamp);

                        DoInsertUpdate(cm);
                        _timestamp = (byte[])cm.Parameters["@NewLastChanged"].Value;
                    }
                }
                _assignments.Update(connection, this);
                _leave.Update(connection, this);
            }
        }

        private void DoInsertUpdate(SqlCommand cm)
        {
            cm.Parameters.AddWithValue("@ResourceTypeID", _resourceTypeId);
            cm.Parameters.AddWithValue("@StaffIntegrationLink", _code);
            cm.Parameters.AddWithValue("@PreName", _preName);
            cm.Parameters.AddWithValue("@FirstName", _firstName);
            cm.Parameters.AddWithValue("@LastName", _lastName);
            cm.Parameters.AddWithValue("@PostName", _postName);
            cm.Parameters.AddWithValue("@Phone", _phone);
            cm.Parameters.AddWithValue("@Fax", _fax);
            cm.Parameters.AddWithValue("@Email", _email);
            cm.Parameters.AddWithValue("@Mobile", _mobile);
            cm.Parameters.AddWithValue("@Address1", _address1);
            cm.Parameters.AddWithValue("@Address2", _address2);
            cm.Parameters.AddWithValue("@City", _city);
            cm.Parameters.AddWithValue("@Province", _province);
            cm.Parameters.AddWithValue("@Country", _country);
            cm.Parameters.AddWithValue("@PostalCode", _postalCode);
            cm.Parameters.AddWithValue("@StartDate", _startDate.DBValue);
            cm.Parameters.AddWithValue("@PositionID", _positionId);
            cm.Parameters.AddWithValue("@DepartmentID", _departmentId);
            cm.Parameters.AddWithValue("@Rate", _rate);
            cm.Parameters.AddWithValue("@Schedulable", _schedulable);
            cm.Parameters.AddWithValue("@Partner", _partner);
            cm.Parameters.AddWithValue("@InCharge", _inCharge);

            var parameterTime = new SqlParameter("@NewLastChanged", SqlDbType.Timestamp);
            parameterTime.Direction = ParameterDirection.Output;
            cm.Parameters.Add(parameterTime);

            cm.ExecuteNonQuery();
        }


        [Transactional(TransactionalTypes.TransactionScope)]
        protected override void DataPortal_DeleteSelf()
        {
            DataPortal_Delete(new Criteria(_id));
        }

        [Transactional(TransactionalTypes.TransactionScope)]
        private void DataPortal_Delete(Criteria criteria)
        {
            using (var connection = new SqlConnection(Database.SWConnection))
            {
                connection.Open();
                using (var cm = connection.CreateCommand())
                {
                    cm.CommandType = CommandType.StoredProcedure;
                    cm.CommandText = "spSchedule_Resource_Delete";
                    cm.Parameters.AddWithValue("@ID", criteria.Id);
                    cm.ExecuteNonQuery();
                }
            }
        }

        [Serializable()]
        private class Criteria
        {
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


        #endregion

        #region exists command

        /// <summary>
        /// Determines if a Resource exists in the database.
        /// </summary>
        public static bool Exists(string id)
        {
            var result = DataPortal.Execute(new ExistsCommand(id));
            return result.Exists;
        }

        /// <summary>
        /// Command to determine if a Resource exists in the database.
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
                using (var cn = new SqlConnection(Database.SWConnection))
                {
                    cn.Open();
                    using (var cm = cn.CreateCommand())
                    {
                        cm.CommandType = CommandType.StoredProcedure;
                        cm.CommandText = "existsResource";
                        cm.Parameters.AddWithValue("@id", _id);
                        var read = (int)cm.ExecuteScalar();
                        _exists = (read > 0);
                    }
                }
            }
        }
        #endregion
    }
}
