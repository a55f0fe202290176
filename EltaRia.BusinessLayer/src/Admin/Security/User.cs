/*
 * Editable user record holding a username, a password with its confirmation, a resource id, and a
 * child list of roles, loaded and saved through the CSLA data portal with stored procedures. As a
 * root object, NewUser creates it and GetUser(id) fetches it, reading the roles from a second
 * result set. Save checks role rights, then runs Insert or Update and the roles' Update on one
 * connection inside a transaction scope. As a child, built by NewUserAsChild or from a parent's
 * reader, a parent drives Insert, Update and DeleteSelf on its own open connection. Passwords are
 * decrypted on load and encrypted on write.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Core;
using Csla.Data;
using Csla.Validation;
using EltaRia.BusinessLayer.Security;

namespace EltaRia.BusinessLayer.Admin.Security
{
    /// <summary>
    /// Summary description for User.
    /// </summary>
    [Serializable()]
    public class User : BusinessBase<User>
    {
        /// <summary>
        /// Database key; stays 0 until Insert stores the id returned by the stored procedure.
        /// </summary>
        int _id = 0;
        string _username = string.Empty;
        string _password = string.Empty;
        string _confirmPassword = string.Empty;
        int _resourceId = 0;
        byte[] _timestamp = new byte[8];

        // Child objects
        UserRoles _roles = UserRoles.NewUserRoles();

        #region INHERITED
        /// <summary>
        /// Marks Id as the key and identity field for data-bound designers; it has no setter, so
        /// only a fetch or an insert changes it.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, true)]
        public int Id
        {
            // CanReadProperty(true) works out the property name from the calling stack frame, so
            // NoInlining keeps this getter's frame in place; the call throws when read access is
            // denied.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                CanReadProperty(true);
                return _id;
            }
        }

        /// <summary>
        /// CSLA uses this value to identify the object, so every user not yet inserted reports 0.
        /// </summary>
        protected override object GetIdValue()
        {
            return _id;
        }
        #endregion

        #region LOCAL
        #region Public Properties
        public string Username
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                CanReadProperty(true);
                return _username;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                // Null becomes empty so the Equals call below can't throw, and the StringRequired
                // rule then sees an empty name.
                if (value == null) value = string.Empty;
                if (_username.Equals(value) == false)
                {
                    _username = value;
                    // Marks the object dirty and re-runs the rules registered for Username.
                    PropertyHasChanged();
                }
            }
        }

        public string Password
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                CanReadProperty(true);
                return _password;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                if (value == null) value = string.Empty;
                if (_password.Equals(value) == false)
                {
                    _password = value;
                    ValidationRules.CheckRules("ConfirmPassword");
                    // Re-runs the Password rules, including PasswordsEqual, and marks the object
                    // dirty.
                    PropertyHasChanged();
                }
            }
        }

        public string ConfirmPassword
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                CanReadProperty(true);
                return _confirmPassword;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                if (value == null) value = string.Empty;
                if (_confirmPassword.Equals(value) == false)
                {
                    _confirmPassword = value;
                    // The match rule is registered only on Password, so changing the confirmation
                    // re-checks it there; for example, Password "abc" with ConfirmPassword "abd"
                    // leaves Password broken until the two match.
                    ValidationRules.CheckRules("Password");
                    PropertyHasChanged();
                }
            }
        }

        public int ResourceId
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                CanReadProperty(true);
                return _resourceId;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                // Throws when write access is denied, before any change is made.
                CanWriteProperty(true);
                if (!_resourceId.Equals(value))
                {
                    _resourceId = value;
                    PropertyHasChanged();
                }
            }
        }

        /// <summary>
        /// Read-only reference; the list is edited in place and saved together with the user.
        /// </summary>
        public UserRoles Roles { get { return _roles; } }

        /// <summary>
        /// The user counts as valid only while its roles are valid, and as dirty if either has
        /// changes, so a role-only edit still passes the IsDirty guards in Insert and Update.
        /// </summary>
        public override bool IsValid { get { return base.IsValid && _roles.IsValid; } }
        public override bool IsDirty { get { return base.IsDirty || _roles.IsDirty; } }
        #endregion

        #region Business Rules

        protected override void AddBusinessRules()
        {
            // Username may not be empty; "User Name" is the friendly name used in the broken-rule
            // text.
            ValidationRules.AddRule(CommonRules.StringRequired, "Username", "User Name");
            // Attached to Password only; both password setters cause it to run.
            ValidationRules.AddRule(PasswordsEqual, "Password", "Password");
        }

        /// <summary>
        /// Exact, case-sensitive comparison of the two fields; sets the description shown while the
        /// rule is broken.
        /// </summary>
        private bool PasswordsEqual(object target, RuleArgs e)
        {
            if (_password != _confirmPassword)
            {
                e.Description = "Password and Confirm Password do not match";
                return false;
            }
            return true;
        }

        /// <summary>
        /// No per-property role rules are added; access is gated by the static Can* methods, which
        /// test ValidateFunction entries.
        /// </summary>
        protected override void AddAuthorizationRules() { }

        #endregion

        #region Authorization Rules

        /// <summary>
        /// Each of these checks asks RoleAccess about one ValidateFunction entry for security
        /// users.
        /// </summary>
        public static bool CanAddObject()
        {
            return EltaRia.BusinessLayer.Security.RoleAccess.HasRoleAccess(ValidateFunction.AddSecurityUsers);
        }

        public static bool CanGetObject()
        {
            return EltaRia.BusinessLayer.Security.RoleAccess.HasRoleAccess(ValidateFunction.ViewSecurityUsers);
        }

        public static bool CanDeleteObject()
        {
            return EltaRia.BusinessLayer.Security.RoleAccess.HasRoleAccess(ValidateFunction.DeleteSecurityUsers);
        }

        public static bool CanEditObject()
        {
            // Anyone who may add users may also edit them, even without the edit right.
            return CanAddObject() || EltaRia.BusinessLayer.Security.RoleAccess.HasRoleAccess(ValidateFunction.EditSecurityUsers);
        }

        #endregion // Authorization Rules

        #region Factory Methods
        /// <summary>
        /// Private so that creation goes through the factories or the data portal.
        /// </summary>
        private User() { }

        #region INHERITED
        /// <summary>
        /// For a parent collection: creates the user through the data portal with ChildCriteria,
        /// whose create overload marks it as a child so the parent saves it.
        /// </summary>
        internal static User NewUserAsChild()
        {
            if (!CanAddObject())
                throw new System.Security.SecurityException("User not authorized to add a user");
            return DataPortal.Create<User>(new ChildCriteria());
        }

        /// <summary>
        /// Exists only to select the child overload of DataPortal_Create.
        /// </summary>
        [Serializable]
        private class ChildCriteria
        {
            public ChildCriteria() { }
        }
        #endregion

        /// <summary>
        /// Creates a new <see cref="User">User</see> object.
        /// </summary>
        /// <remarks>
        /// <para>
        /// Uses the <see cref="DataPortal" /> to create a <see cref="User">User</see> object
        /// that is populated with the default values from the database.
        /// </para>
        /// </remarks>
        /// <exception cref="System.Security.SecurityException">User principal does not have correct role for action.</exception>
        /// <returns>The newly created <see cref="User">User</see> object.</returns>
        public static User NewUser()
        {
            // The add right is checked on the caller's side, before the data portal runs.
            if (!CanAddObject())
                throw new System.Security.SecurityException("User not authorized to add a user");
            // NoCriteria selects the empty DataPortal_Create, so the new user keeps the field
            // initializers' values.
            return DataPortal.Create<User>(new NoCriteria());
        }

        /// <summary>
        /// Gets a new <see cref="User">User</see> object.
        /// </summary>
        /// <returns>The requested <see cref="User">User</see> object.</returns>
        public static User GetUser(int id)
        {
            // Requires the view right.
            if (!CanGetObject())
                throw new System.Security.SecurityException("User not authorized to view a user");
            return DataPortal.Fetch<User>(new Criteria(id));
        }

        /// <summary>
        /// Saves the <see cref="User">User</see> object, using transactional semantics
        /// and automatically doing an insert or update as needed.
        /// </summary>
        /// <exception cref="System.Security.SecurityException">User principal does not have correct role for action.</exception>
        /// <returns>The updated <see cref="User">User</see> object.</returns>
        public override User Save()
        {
            // Checks run in the order delete, add, edit; every save, including a delete, also
            // needs the edit right or the add right through CanEditObject.
            if (IsDeleted && !CanDeleteObject())
                throw new System.Security.SecurityException("User not authorized to remove a user");
            if (IsNew && !CanAddObject())
                throw new System.Security.SecurityException("User not authorized to add a user");
            if (!CanEditObject())
                throw new System.Security.SecurityException("User not authorized to update a user");
            // The data portal calls DataPortal_Insert for a new user and DataPortal_Update for an
            // existing one.
            return base.Save();
        }

        /// <summary>
        /// Creates a <see cref="User">User</see> object from the provided
        /// <see cref="SafeDataReader">SafeDataReader</see> object.
        /// </summary>
        /// <param name="dr">The <see cref="SafeDataReader">SafeDataReader</see> containing data to load in the object.</param>
        internal static User GetUser(SafeDataReader dr)
        {
            // Reads the reader's current row; the caller advances the reader.
            return new User(dr);
        }

        /// <summary>
        /// This constructor is private to prevent direct instantiation.
        /// </summary>
        private User(SafeDataReader dr)
        {
            // A child is saved by its parent rather than on its own; the roles list stays the
            // empty list from the field initializer.
            MarkAsChild();

            _id = dr.GetInt32("UserID");
            _username = dr.GetString("Username");
            // The stored password is encrypted; the plain text is kept in memory, and the
            // confirmation is set equal to it so the match rule passes.
            _password = EltaRiaPassword.Decrypt(dr.GetString("Password"), "PASSWORD_KEY_PLACEHOLDER");
            _confirmPassword = _password;
            _resourceId = dr.GetInt32("ResourceID");
            // Copies 8 bytes from column offset 0 into the preallocated timestamp buffer.
            dr.GetBytes("LastChanged", 0, _timestamp, 0, 8);
            // Clears the new and dirty flags so the loaded user counts as unchanged.
            MarkOld();
        }
        #endregion

        #region NoCriteria
        /// <summary>
		/// The NoCriteria class.
		/// </summary>
		[Serializable]
		private class NoCriteria
		{
			public NoCriteria() {}
        }
        #endregion
        #region Criteria
        /// <summary>
		/// The Criteria class.
		/// </summary>
		[Serializable]
		private class Criteria
		{
            /// <summary>
            /// Id of the user to fetch, passed to spSchedule_User_SelectByID.
            /// </summary>
            int _id = 0;

            #region Properties
            public int Id { get { return _id; } }
            #endregion

			public Criteria(int id)
			{
                _id = id;
			}
		}
        #endregion

        #region DataPortal Methods
        #region Create
        /// <summary>
        /// Called by the <see cref="DataPortal" />
        /// to create a new object.
        /// </summary>
        [RunLocal]
        private void DataPortal_Create(NoCriteria criteria)
        {
        }

        /// <summary>
        /// RunLocal keeps creation on the client, since no database work is needed.
        /// </summary>
        [RunLocal]
        private void DataPortal_Create(ChildCriteria criteria)
        {
            // CSLA refuses to save a child object directly, so this user must be saved through its
            // parent.
            MarkAsChild();
        }

        #endregion

        #region Fetch
        /// <summary>
        /// Called by the <see cref="DataPortal" />
        /// to retrieve information.
        /// </summary>
        private void DataPortal_Fetch(Criteria criteria)
        {
            // The object is not marked as a child here, so a fetched user is a root that can be
            // saved directly.
            using (SqlConnection cn = new SqlConnection(Database.SWConnection))
            {
                cn.Open();
                using (SqlCommand cm = cn.CreateCommand())
                {
                    cm.CommandType = CommandType.StoredProcedure;
                    cm.CommandText = "spSchedule_User_SelectByID";
                    cm.Parameters.AddWithValue("@id", criteria.Id);

                    using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                    {
                        // First result set: the user row.
                        dr.Read();
                        _id = dr.GetInt32("UserID");
                        _username = dr.GetString("Username");
                        _password = EltaRiaPassword.Decrypt(dr.GetString("Password"), "PASSWORD_KEY_PLACEHOLDER");
                        _confirmPassword = _password;
                        _resourceId = dr.GetInt32("ResourceID");
                        dr.GetBytes("LastChanged", 0, _timestamp, 0, 8);

                        // Second result set: the user's roles, which replace the empty list.
                        dr.NextResult();
                        _roles = UserRoles.GetUserRoles(dr);
                    }
                }
            }
        }
        #endregion

        #region Insert
        /// <summary>
        /// The insert and the role writes share one TransactionScope, so a failure in the roles
        /// also rolls back the new user.
        /// </summary>
        [Transactional(TransactionalTypes.TransactionScope)]
        protected override void DataPortal_Insert()
        {
            using (SqlConnection cn = new SqlConnection(EltaRia.BusinessLayer.Database.SWConnection))
            {
                cn.Open();
                Insert(cn);
                // Runs after Insert so the roles can use the user's new id.
                _roles.Update(cn, this);
            }
        }
        #endregion

        #region Update
        [Transactional(TransactionalTypes.TransactionScope)]
        protected override void DataPortal_Update()
        {
			using (SqlConnection cn = new SqlConnection(EltaRia.BusinessLayer.Database.SWConnection))
			{
				cn.Open();
                Update(cn);
                // Runs after the user update, on the same connection and transaction.
                _roles.Update(cn, this);
			}
        }
        #endregion
        #endregion

        #region Insert / Update / Delete Self
        internal void Insert(SqlConnection cn)
        {
            // Nothing is written when neither the user nor its roles have changed.
            if (!IsDirty) return;

            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandText = "spSchedule_User_Insert";
                // Output parameter that receives the new key from the stored procedure.
                SqlParameter param = new SqlParameter("@NewId", SqlDbType.Int);
                param.Direction = ParameterDirection.Output;
                cm.Parameters.Add(param);
                DoInsertUpdate(cm);
                // Read only after DoInsertUpdate has executed the command.
                _id = (int)cm.Parameters["@NewID"].Value;
            }
        }

        internal void Update(SqlConnection cn)
        {
            if (!IsDirty) return;

            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandText = "spSchedule_User_Update";
                cm.Parameters.AddWithValue("@ID", _id);
                cm.Parameters.AddWithValue("@LastChanged", _timestamp);
                DoInsertUpdate(cm);
            }
        }

        /// <summary>
        /// Shared by Insert and Update: it adds the common parameters, executes the command, and
        /// records the new row version; the caller must set CommandText and its own parameters
        /// first.
        /// </summary>
        private void DoInsertUpdate(SqlCommand cm)
        {
            cm.CommandType = CommandType.StoredProcedure;
            cm.Parameters.AddWithValue("@Username", _username);
            // The password is written to the database encrypted.
            cm.Parameters.AddWithValue("@Password", EltaRiaPassword.Encrypt(_password, "PASSWORD_KEY_PLACEHOLDER"));
            cm.Parameters.AddWithValue("@ResourceID", _resourceId);

            SqlParameter paramTimestamp = new SqlParameter("@NewLastChanged", SqlDbType.Timestamp);
            paramTimestamp.Direction = ParameterDirection.Output;
            cm.Parameters.Add(paramTimestamp);
            cm.ExecuteNonQuery();
            // Keeps the new row version for the next update.
            _timestamp = (byte[])cm.Parameters["@NewLastChanged"].Value;
            // Marks the user as saved: neither new nor dirty.
            MarkOld();
        }

        /// <summary>
        /// Called by a parent to remove the user; a user that was never stored is skipped.
        /// </summary>
        internal void DeleteSelf(SqlConnection cn)
        {
            if (!IsDirty) return;

            // if we're new then there is nothing to delete in the database
            if (IsNew) return;

            // do the delete
            DeleteUser(cn, _id);

            // flag the object as new
            MarkNew();
        }

        /// <summary>
        /// Deletes by key on the given open connection, without needing a loaded object.
        /// </summary>
        internal static void DeleteUser(SqlConnection cn, int id)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "spSchedule_User_Delete";
                cm.Parameters.AddWithValue("@ID", id);
                cm.ExecuteNonQuery();
            }
        }
        #endregion
        #endregion
    }
}
