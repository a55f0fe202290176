/*
 * Holds one imported staff record as an editable CSLA business object: twenty text fields for
 * names, contact details, position, department, start date and pay rate, plus a database id and an
 * 8-byte rowversion. The factory methods go through the data portal, which calls the matching
 * DataPortal_ method here: Create leaves the defaults, Fetch loads one row by id, and Save hands
 * the object on to Insert, Update or DeleteSelf. Insert and Update share DoInsertUpdate, which
 * binds every field as a stored-procedure parameter, adds the rowversion output and runs the
 * command. The caller then reads back the new rowversion, and on insert the new id. A separate
 * command object, run through the portal, answers whether a record with a given id exists.
 */
using System;
using System.Text;
using Csla;
using Csla.Data;
using System.Security;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Data;

namespace EltaRia.BusinessLayer
{
    /// <summary>
    /// Editable imported staff record with contact, position and pay fields. It is loaded,
    /// inserted, updated and deleted through stored procedures, using a rowversion that is carried
    /// between saves.
    /// </summary>
    [Serializable]
    public class ResourceImport : BusinessBase<ResourceImport>
    {
        #region " Business Methods "

        #region " GetIdValue "

        /// <summary>
        /// The framework uses this value for object identity. It stays 0 until an insert assigns
        /// the database id.
        /// </summary>
        protected override object GetIdValue()
        {
            // Boxed as an object. Two objects that were never inserted both report 0 here, so
            // anything built on this value treats them as the same until one is saved.
            return _id;
        }
        #endregion

        #region " Properties "

        #region " Id "

        /// <summary>
        /// Only DataPortal_Fetch and DataPortal_Insert assign this field. DataPortal_DeleteSelf and
        /// DataPortal_Update read it to choose the row they work on.
        /// </summary>
        private int _id;

        /// <summary>
        /// Marks Id as the primary key and an identity column for data-bound controls. There is no
        /// setter because the value only comes from fetch or from the insert's output parameter.
        /// </summary>
        [DataObjectField(true, true)]
        public int Id
        {
            get
            {
                // With true as the argument, a read that is not allowed throws a SecurityException
                // instead of returning false. Every getter in this class follows the same pattern.
                CanReadProperty(true);
                return _id;
            }
        }
        #endregion

        #region " ResourceTypeId "

        /// <summary>
        /// Unlike the other string fields, this one has no initializer, so it is null on a newly
        /// created object until the setter or a fetch assigns it.
        /// </summary>
        private string _resourceTypeId;

        public string ResourceTypeId
        {
            get
            {
                #region Get Permissions

                CanReadProperty(true);               

                #endregion
                return _resourceTypeId;
            }
            set
            {
                #region Set Permissions

                // With true as the argument, a write that is not allowed throws before the field
                // is touched, so the stored value stays as it was.
                CanWriteProperty(true);

                #endregion
                // Null is stored as an empty string, so a null assigned to a field that is already
                // empty does not count as a change.
                if (value == null) value = string.Empty;
                // Only a real change marks the object dirty. Assigning the same value again leaves
                // IsDirty false, and DataPortal_Update then skips the database call.
                if (_resourceTypeId != value)
                {
                    _resourceTypeId = value;
                    // Marks the object dirty, reruns any rules for this property and raises
                    // PropertyChanged. This is the only path by which a property change makes
                    // IsDirty true.
                    PropertyHasChanged();
                }
            }
        }

        #endregion
        #region Code
        private string _code = string.Empty;
        public string Code
        {
            get
            {
                #region Get Permissions

                CanReadProperty(true);

                #endregion
                return _code;
            }
            set
            {
                #region Set Permissions

                CanWriteProperty(true);

                #endregion
                if (value == null) value = string.Empty;
                if (_code != value)
                {
                    _code = value;
                    PropertyHasChanged();
                }
            }
        }
        #endregion
        #region PreName
        /// <summary>
        /// PreName and PostName are kept apart from the first and last names. DoInsertUpdate sends
        /// all four as separate parameters, and nothing joins them into a full name.
        /// </summary>
        private string _preName = string.Empty;
        public string PreName
        {
            get
            {
                #region Get Permissions

                CanReadProperty(true);

                #endregion
                return _preName;
            }
            set
            {
                #region Set Permissions

                CanWriteProperty(true);

                #endregion
                if (value == null) value = string.Empty;
                if (_preName != value)
                {
                    _preName = value;
                    PropertyHasChanged();
                }
            }
        }
        #endregion
        #region LastName
        /// <summary>
        /// Starts as an empty string, so a new object saved without a last name sends an empty
        /// string, not a null.
        /// </summary>
        private string _lastName = string.Empty;
        public string LastName
        {
            get
            {
                #region Get Permissions

                CanReadProperty(true);

                #endregion
                return _lastName;
            }
            set
            {
                #region Set Permissions

                CanWriteProperty(true);

                #endregion
                if (value == null) value = string.Empty;
                if (_lastName != value)
                {
                    _lastName = value;
                    PropertyHasChanged();
                }
            }
        }

        #endregion
        #region FirstName

        /// <summary>
        /// FirstName and LastName are bound in DoInsertUpdate by name, so the order in which they
        /// are added there has no effect.
        /// </summary>
        private string _firstName = string.Empty;
        public string FirstName
        {
            get
            {
                #region Get Permissions

                CanReadProperty(true);

                #endregion
                return _firstName;
            }
            set
            {
                #region Set Permissions

                CanWriteProperty();

                #endregion
                if (value == null) value = string.Empty;
                if (_firstName != value)
                {
                    _firstName = value;
                    PropertyHasChanged();
                }
            }
        }
        #endregion
        #region PostName
        /// <summary>
        /// Follows the same null-to-empty and change-only pattern as the other name fields.
        /// </summary>
        private string _postName = string.Empty;
        public string PostName
        {
            get
            {
                #region Get Permissions

                CanReadProperty(true);

                #endregion
                return _postName;
            }
            set
            {
                #region Set Permissions

                CanWriteProperty(true);

                #endregion
                if (value == null) value = string.Empty;
                if (_postName != value)
                {
                    _postName = value;
                    PropertyHasChanged();
                }
            }
        }

        #endregion

        #region StartDate

        /// <summary>
        /// The start date is held, sent and read as text. Nothing here parses it or checks its
        /// format.
        /// </summary>
        private string _startDate = string.Empty;
        public string StartDate
        {
            get
            {
                #region Get Permissions

                CanReadProperty(true);

                #endregion
                return _startDate;
            }
            set
            {
                #region Set Permissions

                CanWriteProperty(true);

                #endregion
                if (value == null) value = string.Empty;
                if (_startDate != value)
                {
                    _startDate = value;
                    PropertyHasChanged();
                }
            }
        }

        #endregion
        #region " Contact "
        
        #region Address1
        private string _address1 = string.Empty;
        
        /// <summary>
        /// The contact fields from Address1 to Email all share the setter pattern above. Each maps
        /// to a column and a parameter of the same name.
        /// </summary>
        public string Address1
        {
            get
            {
                #region Get Permissions

                CanReadProperty(true);

                #endregion
                return _address1;
            }
            set
            {
                #region Set Permissions

                CanWriteProperty(true);

                #endregion
                if (value == null) value = string.Empty;
                if (_address1 != value)
                {
                    _address1 = value;
                    PropertyHasChanged();
                }
            }
        }
        #endregion
        #region Address2
        /// <summary>
        /// An empty second address line is the normal value. A null assigned here is stored as an
        /// empty string, like every other field.
        /// </summary>
        private string _address2 = string.Empty;
        public string Address2
        {
            get
            {
                #region Get Permissions

                CanReadProperty(true);

                #endregion
                return _address2;
            }
            set
            {
                #region Set Permissions

                CanWriteProperty(true);

                #endregion
                if (value == null) value = string.Empty;
                if (_address2 != value)
                {
                    _address2 = value;
                    PropertyHasChanged();
                }
            }
        }
        #endregion
        #region City
        /// <summary>
        /// Like every other field, this one is filled by DataPortal_Fetch directly, bypassing the
        /// setter, so loading it never marks the object dirty.
        /// </summary>
        private string _city = string.Empty;
        public string City
        {
            get
            {
                #region Get Permissions

                CanReadProperty(true);

                #endregion
                return _city;
            }
            set
            {
                #region Set Permissions

                CanWriteProperty(true);

                #endregion
                if (value == null) value = string.Empty;
                if (_city != value)
                {
                    _city = value;
                    PropertyHasChanged();
                }
            }
        }
        #endregion
        #region Province
        private string _province = string.Empty;
        /// <summary>
        /// Province and Country are free text. No list or lookup limits their values at this layer.
        /// </summary>
        public string Province
        {
            get
            {
                #region Get Permissions

                CanReadProperty(true);

                #endregion
                return _province;
            }
            set
            {
                #region Set Permissions

                CanWriteProperty(true);

                #endregion
                if (value == null) value = string.Empty;
                if (_province != value)
                {
                    _province = value;
                    PropertyHasChanged();
                }
            }
        }

        #endregion
        #region Country
        private string _country = string.Empty;
        public string Country
        {
            get
            {
                #region Get Permissions

                CanReadProperty(true);

                #endregion
                return _country;
            }
            set
            {
                #region Set Permissions

                CanWriteProperty(true);

                #endregion
                if (value == null) value = string.Empty;
                if (_country != value)
                {
                    _country = value;
                    PropertyHasChanged();
                }
            }
        }

        #endregion
        #region PostalCode

        /// <summary>
        /// The postal code is kept as entered. No format is checked and no case is changed before
        /// it is sent.
        /// </summary>
        private string _postalCode = string.Empty;
        public string PostalCode
        {
            get
            {
                #region Get Permissions

                CanReadProperty(true);

                #endregion
                return _postalCode;
            }
            set
            {
                #region Set Permissions

                CanWriteProperty(true);

                #endregion
                if (value == null) value = string.Empty;
                if (_postalCode != value)
                {
                    _postalCode = value;
                    PropertyHasChanged();
                }
            }
        }
        #endregion
        #region Phone
        private string _phone = string.Empty;
        /// <summary>
        /// Phone, Fax and Mobile are plain strings. Any characters are accepted and sent unchanged.
        /// </summary>
        public string Phone
        {
            get
            {
                #region Get Permissions

                CanReadProperty(true);

                #endregion
                return _phone;
            }
            set
            {
                #region Set Permissions

                CanWriteProperty(true);

                #endregion
                if (value == null) value = string.Empty;
                if (_phone != value)
                {
                    _phone = value;
                    PropertyHasChanged();
                }
            }
        }
        #endregion
        #region Fax
        private string _fax = string.Empty;
        public string Fax
        {
            get
            {
                #region Get Permissions

                CanReadProperty(true);

                #endregion
                return _fax;
            }
            set
            {
                #region Set Permissions

                CanWriteProperty(true);

                #endregion
                if (value == null) value = string.Empty;
                if (_fax != value)
                {
                    _fax = value;
                    PropertyHasChanged();
                }
            }
        }
        #endregion
        #region Mobile
        private string _mobile = string.Empty;
        public string Mobile
        {
            get
            {
                #region Get Permissions

                CanReadProperty(true);

                #endregion
                return _mobile;
            }
            set
            {
                #region Set Permissions

                CanWriteProperty(true);

                #endregion
                if (value == null) value = string.Empty;
                if (_mobile != value)
                {
                    _mobile = value;
                    PropertyHasChanged();
                }
            }
        }
        #endregion
        #region Email
        /// <summary>
        /// The address is not checked for shape. An empty string is the value a null assignment
        /// turns into.
        /// </summary>
        private string _email = string.Empty;
        public string Email
        {
            get
            {
                #region Get Permissions

                CanReadProperty(true);

                #endregion
                return _email;
            }
            set
            {
                #region Set Permissions

                CanWriteProperty(true);

                #endregion
                if (value == null) value = string.Empty;
                if (_email != value)
                {
                    _email = value;
                    PropertyHasChanged();
                }
            }
        }

        #endregion

        #endregion
        
        #region " Position "
        #region PositionId
        private string _positionId = string.Empty;
        /// <summary>
        /// PositionId and DepartmentId hold ids as strings. They are read from the PositionID and
        /// DepartmentID columns and sent back under the same names.
        /// </summary>
        public string PositionId
        {
            get
            {
                #region Get Permissions

                CanReadProperty(true);

                #endregion
                return _positionId;
            }
            set
            {
                #region Set Permissions

                CanWriteProperty(true);

                #endregion
                if (value == null) value = string.Empty;
                if (_positionId != value)
                {
                    _positionId = value;
                    PropertyHasChanged();
                }
            }
        }

        #endregion
        #region DepartmentId
        private string _departmentId = string.Empty;
        public string DepartmentId
        {
            get
            {
                #region Get Permissions

                CanReadProperty(true);

                #endregion
                return _departmentId;
            }
            set
            {
                #region Set Permissions

                CanWriteProperty(true);

                #endregion
                if (value == null) value = string.Empty;
                if (_departmentId != value)
                {
                    _departmentId = value;
                    PropertyHasChanged();
                }
            }
        }

        #endregion
        #endregion
        #region " Work "
        #region Rate
        /// <summary>
        /// The rate is kept as text as well, with no numeric conversion at this layer.
        /// </summary>
        private string _rate = string.Empty;
        public string Rate
        {
            get
            {
                #region Get Permissions

                CanReadProperty(true);

                #endregion
                return _rate;
            }
            set
            {
                #region Set Permissions

                CanWriteProperty(true);

                #endregion
                if (value == null) value = string.Empty;
                if (_rate != value)
                {
                    _rate = value;
                    PropertyHasChanged();
                }
            }
        }
        #endregion
        #endregion


        #endregion
        #endregion
        #region " Validation "
        #region IsValid
        
        /// <summary>
        /// Returns the base value unchanged. base.Save refuses to save an object for which this is
        /// false.
        /// </summary>
        public override bool IsValid
        {
            get
            {
                return base.IsValid;
            }
        }
        #endregion
        #region IsDirty
        /// <summary>
        /// Returns the base value unchanged. Besides DataPortal_Update, base.Save reads this, and
        /// an object that is not dirty is returned without a trip to the database.
        /// </summary>
        public override bool IsDirty
        {
            get
            {
                return base.IsDirty;
            }
        }
        #endregion
        #region AddBusinessRules

        /// <summary>
        /// No rules are registered, so IsValid and IsDirty depend only on the base class's
        /// tracking.
        /// </summary>
        protected override void AddBusinessRules()
        {
        }

        #endregion
        #endregion
        #region " Authorization Rules "

        /// <summary>
        /// No roles are registered for any property, so the read and write checks in the accessors
        /// have no rules to test against.
        /// </summary>
        protected override void AddAuthorizationRules()
        {
        }

        #region CanAddObject
        /// <summary>
        /// These authorization checks always return true, so the SecurityException branches in the
        /// factories and in Save can only be reached if these methods are changed.
        /// </summary>
        public static bool CanAddObject()
        {
            return true;
        }
        #endregion
        #region CanGetObject
        public static bool CanGetObject()
        {
            return true;
        }
        #endregion
        #region CanDeleteObject
        public static bool CanDeleteObject()
        {
            return true;
        }
        #endregion
        #region CanEditObject
        public static bool CanEditObject()
        {
            return true;
        }
        #endregion
        #endregion
        #region " Factory Methods "
        #region NewResourceImport
        public static ResourceImport NewResourceImport()
        {
            // The check runs before the data portal is reached, so a refusal costs no database
            // call.
            if (!CanAddObject())
                throw new SecurityException("User not authorized to add a resource");

            // The returned object is new and empty. IsNew is true, so its first Save inserts it
            // rather than updating it.
            return DataPortal.Create<ResourceImport>();
        }
        #endregion
        #region DeleteResourceImport
        public static void DeleteResourceImport(int id)
        {
            // The delete check here guards only this id-based path. Deleting through Save is
            // checked separately in Save.
            if (!CanDeleteObject())
                throw new SecurityException("User not authorized to remove a resource");

            // The Criteria type routes this call to DataPortal_Delete, which removes the row by id
            // without loading the object first.
            DataPortal.Delete(new Criteria(id));
        }
        #endregion
        #region GetResourceImport
        /// <summary>
        /// Nothing is cached here, unlike the lookup lists, so each call reads the row from the
        /// database again.
        /// </summary>
        public static ResourceImport GetResourceImport(int id)
        {
           
            if (!CanGetObject())
                throw new SecurityException("User not authorized to view a resource");

            return DataPortal.Fetch<ResourceImport>(new Criteria(id));
        }
        #endregion
        #endregion
        #region " Save "
        /// <summary>
        /// The checks run in this order: delete, add, then edit. The edit check applies to every
        /// save, including new and deleted objects.
        /// </summary>
        public override ResourceImport Save()
        {
            if (IsDeleted && !CanDeleteObject())
                throw new SecurityException("User not authorized to remove a resource");
            if (IsNew && !CanAddObject())
                throw new SecurityException("User not authorized to add a resource");
            if (!CanEditObject())
                throw new SecurityException("User not authorized to update a resource");

            // The data portal picks DataPortal_Insert, DataPortal_Update or DataPortal_DeleteSelf
            // from IsNew and IsDeleted. Callers must use the returned object, because it carries
            // the new id and rowversion.
            return base.Save();

        }
        #endregion
        #region " Structures "
        #region " Criteria "

        /// <summary>
        /// Nested inside ResourceImport, so the data portal can tell from the criteria's type which
        /// business class to create. It must be serializable because the portal may send it to
        /// another process.
        /// </summary>
        [Serializable]
        private class Criteria
        {
            /// <summary>
            /// The id that DataPortal_Fetch and DataPortal_Delete send to their stored procedures.
            /// It is fixed once the criteria is constructed.
            /// </summary>
            private int _id;
            public int Id { get { return _id; } }

            public Criteria(int id)
            {
                _id = id;
            }
        }
        #endregion
        #region " ExistsCommand "
        /// <summary>
        /// The id is taken as a string and passed to existsResourceImport unchanged.
        /// </summary>
        [Serializable]
        private class ExistsCommand : CommandBase
        {
            /// <summary>
            /// Kept as a string, unlike the int id of Criteria, so Exists can pass any text to the
            /// stored procedure.
            /// </summary>
            private string _id;

            private bool _exists;

            /// <summary>
            /// Stays false until DataPortal_Execute runs. Read it from the object the portal
            /// returns, not from the one that was passed in.
            /// </summary>
            public bool Exists { get { return _exists; } }

            public ExistsCommand(string id)
            {
                _id = id;
            }

            protected override void DataPortal_Execute()
            {
                using (SqlConnection connection = new SqlConnection(Database.SWConnection))
                {
                    connection.Open();
                    using (SqlCommand command = connection.CreateCommand())
                    {
                        command.CommandType = CommandType.StoredProcedure;
                        // The @id parameter of this procedure takes the string as given.
                        command.CommandText = "existsResourceImport";
                        command.Parameters.AddWithValue("@id", _id);
                        // Any count above zero means the record exists. The cast needs the
                        // procedure to return an int scalar.
                        _exists = (int)command.ExecuteScalar() > 0;
                    }
                }
            }
        }
        #endregion
        #endregion
        #region " Constructor "
        /// <summary>
        /// Eight bytes, the size of a SQL Server rowversion. A fetch fills this buffer in place,
        /// while insert and update replace it with the array the server returns.
        /// </summary>
        private byte[] _timestamp = new byte[8];

        /// <summary>
        /// Private, so objects come only from the factories. The data portal builds the instance
        /// itself before it calls the DataPortal_ methods.
        /// </summary>
        private ResourceImport()
        { /* require use of factory method */ }
        #endregion
        #region " Data Access "
        #region DataPortal_Create

        /// <summary>
        /// RunLocal runs create on the client without a server round trip. Nothing is loaded, so
        /// every field keeps its initializer.
        /// </summary>
        [RunLocal]
        private void DataPortal_Create(Criteria criteria)
        {
        }
        #endregion
        #region DataPortal_Fetch
        /// <summary>
        /// Writes the fields directly, bypassing the setters, so loading raises no change events
        /// and leaves the object clean. The portal then marks it as an existing object.
        /// </summary>
        private void DataPortal_Fetch(Criteria criteria)
        {
            using (SqlConnection connection = new SqlConnection(Database.SWConnection))
            {
                connection.Open();

                using (SqlCommand command = connection.CreateCommand())
                {
                    command.CommandType = CommandType.StoredProcedure;
                    command.CommandText = "spSchedule_ResourceImport_SelectByID";
                    // The fetch and update procedures take @ID in upper case, while delete and
                    // exists use @id.
                    command.Parameters.AddWithValue("@ID", criteria.Id);

                    using (SafeDataReader dr = new SafeDataReader(command.ExecuteReader()))
                    {
                        // Only the first row of the result is used. Any further rows are ignored.
                        dr.Read();

                        // These column names must match the result set of
                        // spSchedule_ResourceImport_SelectByID.
                        _id = dr.GetInt32("ResourceID");
                        // SafeDataReader returns an empty string for a NULL column, which matches
                        // what the setters store for a null.
                        _resourceTypeId = dr.GetString("ResourceTypeID");
                        _code = dr.GetString("StaffIntegrationLink");
                        _preName = dr.GetString("PreName");
                        _lastName = dr.GetString("LastName");
                        _firstName = dr.GetString("FirstName");
                        _postName = dr.GetString("PostName");
                        _startDate = dr.GetString("StartDate");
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
                        _rate = dr.GetString("Rate");
                        _positionId = dr.GetString("PositionID");
                        _departmentId = dr.GetString("DepartmentID");

                        // Copies exactly 8 bytes of the rowversion into the existing buffer,
                        // starting at offset 0.
                        dr.GetBytes("LastChanged", 0, _timestamp, 0, 8);

                    }
                }
            }

        }
        #endregion
        #region DataPortal_Insert
        /// <summary>
        /// The insert runs inside a TransactionScope, so the connection opened here enlists in the
        /// ambient transaction.
        /// </summary>
        [Transactional(TransactionalTypes.TransactionScope)]
        protected override void DataPortal_Insert()
        {
            // Not called for an object that was fetched. Only a new object, with IsNew true,
            // reaches this method through Save.
            using (SqlConnection connection = new SqlConnection(Database.SWConnection))
            {
                connection.Open();

                using (SqlCommand command = connection.CreateCommand())
                {
                    command.CommandType = CommandType.StoredProcedure;
                    command.CommandText = "spSchedule_ResourceImport_Insert";

                    // The new identity value comes back through this output parameter. It must be
                    // added before DoInsertUpdate, because that method executes the command.
                    SqlParameter param = new SqlParameter("@NewId", SqlDbType.Int);
                    param.Direction = ParameterDirection.Output;
                    command.Parameters.Add(param);

                    // The insert sends only the field values and receives the id and rowversion.
                    // No @ID or @LastChanged input is added here.
                    DoInsertUpdate(command);

                    // Output values can only be read after ExecuteNonQuery has run inside
                    // DoInsertUpdate.
                    _id = (int)command.Parameters["@NewId"].Value;
                    // After this, the object holds the server's rowversion, so the next update
                    // sends it as @LastChanged.
                    _timestamp = (byte[])command.Parameters["@NewLastChanged"].Value;

                }
            }
        }
        #endregion
        #region DataPortal_Update
        [Transactional(TransactionalTypes.TransactionScope)]
        protected override void DataPortal_Update()
        {
            using (SqlConnection connection = new SqlConnection(Database.SWConnection))
            {
                connection.Open();

                // An unchanged object skips the database entirely, so its id and rowversion stay
                // as they were.
                if (IsDirty)
                {
                    using (SqlCommand command = connection.CreateCommand())
                    {
                        command.CommandType = CommandType.StoredProcedure;
                        command.CommandText = "spSchedule_ResourceImport_Update";

                        // Parameters of a stored procedure are matched by name, so adding @ID and
                        // @LastChanged before the field values has no effect on the binding.
                        command.Parameters.AddWithValue("@ID", _id);
                        // The rowversion last read or written is sent along with the new values.
                        command.Parameters.AddWithValue("@LastChanged", _timestamp);

                        DoInsertUpdate(command);

                        // Storing the rowversion returned by each update keeps the next update's
                        // @LastChanged equal to the row as it was last written.
                        _timestamp = (byte[])command.Parameters["@NewLastChanged"].Value;
                    }
                }
            }

        }
        #endregion
        #region DoInsertUpdate

        /// <summary>
        /// Shared by insert and update. The caller adds its own parameters first, and this method
        /// adds the twenty field values and the rowversion output, then runs the command. When it
        /// returns, the output values can be read.
        /// </summary>
        private void DoInsertUpdate(SqlCommand cm)
        {
            // A field that is still null is passed as a null parameter value. Every other field
            // has been an empty string at least since construction.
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
            // The start date and the rate go out as the strings held, with no conversion at this
            // layer.
            cm.Parameters.AddWithValue("@StartDate", _startDate);
            cm.Parameters.AddWithValue("@PositionID", _positionId);
            cm.Parameters.AddWithValue("@DepartmentID", _departmentId);
            cm.Parameters.AddWithValue("@Rate", _rate);

            // The rowversion output must be declared with the Timestamp type so the caller can
            // cast its value to byte[].
            SqlParameter param2 = new SqlParameter("@NewLastChanged", SqlDbType.Timestamp);
            param2.Direction = ParameterDirection.Output;
            cm.Parameters.Add(param2);

            // Runs in the transaction scope of whichever DataPortal_ method called it, so a
            // failure here rolls back the whole insert or update.
            cm.ExecuteNonQuery();
        }
        #endregion
        #region DataPortal_DeleteSelf
        /// <summary>
        /// Calls DataPortal_Delete directly, not through the portal, so the delete runs inside the
        /// transaction scope opened for this method.
        /// </summary>
        [Transactional(TransactionalTypes.TransactionScope)]
        protected override void DataPortal_DeleteSelf()
        {
            // Deletes by the current id. For an object that was never inserted, that id is 0.
            DataPortal_Delete(new Criteria(_id));
        }
        #endregion
        #region DataPortal_Delete
        /// <summary>
        /// Reached through the portal from DeleteResourceImport, where this attribute opens the
        /// scope, and directly from DataPortal_DeleteSelf.
        /// </summary>
        [Transactional(TransactionalTypes.TransactionScope)]
        private void DataPortal_Delete(Criteria criteria)
        {
            using (SqlConnection connection = new SqlConnection(Database.SWConnection))
            {
                connection.Open();

                using (SqlCommand command = connection.CreateCommand())
                {
                    command.CommandType = CommandType.StoredProcedure;
                    command.CommandText = "deleteResourceImport";
                    // The id comes from the criteria, whether that was built from a caller's id or
                    // from the object's own _id.
                    command.Parameters.AddWithValue("@id", criteria.Id);

                    // The number of rows affected is not read, so a call for an id with no row
                    // completes with no error from this code.
                    command.ExecuteNonQuery();
                }
            }
        }
        #endregion
        #endregion
        #region " Shared Methods "

        #region Exists
        /// <summary>
        /// Runs ExistsCommand through the data portal and returns its result. The id is passed
        /// through as a string.
        /// </summary>
        public static bool Exists(string id)
        {
            // The command is serialized to wherever the portal runs it, and a separate instance
            // carrying the result comes back.
            ExistsCommand cmd = DataPortal.Execute<ExistsCommand>(
                new ExistsCommand(id));
            // Reads the result from the returned instance, because the one passed to Execute may
            // never have been run.
            return cmd.Exists;
        }
        #endregion
        #endregion

    }
}
