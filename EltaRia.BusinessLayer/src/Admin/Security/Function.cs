/*
 * A CSLA business object for one function record: a description, an 8-byte row-version timestamp
 * and a child collection of roles. Static factory methods check the current user's role rights and
 * then go through DataPortal, which runs the matching DataPortal_Create, DataPortal_Fetch,
 * DataPortal_Insert or DataPortal_Update. A fetch runs a stored procedure that returns the
 * function row and then a second result set, which is handed to FunctionRoles. Insert and Update
 * share DoInsertUpdate, and both save the roles on the same connection. New objects carry negative
 * temporary ids from a shared counter until an insert returns the stored id.
 */
using System;
using System.Data;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Runtime.CompilerServices;
using System.Security.Principal;
using System.Security;
using System.Threading;

using Csla;
using Csla.Data;
using Csla.Validation;

using EltaRia.BusinessLayer.Security;

namespace EltaRia.BusinessLayer.Admin.Security
{
    /// <summary>
    /// This object contains properties and methods to manage
    /// individual Functions from the system.
    /// </summary>
    [Serializable()]
    public class Function : BusinessBase<Function>
    {
    #region Properties and Indexers

        private int _id;
        [DataObjectField(true, true)]
        public int Id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            { 
                // Passing true makes CSLA throw when read access is denied, instead of returning
                // false.
                CanReadProperty(true);
                return _id;
            }
        }

        private String _description = String.Empty;
        public string Description
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                CanReadProperty(true);
                return _description;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                CanWriteProperty(true);
                // Mapping null to empty keeps the Equals call below from throwing and lets the
                // StringRequired rule see an empty value; setting null on an already empty
                // description therefore changes nothing and does not mark the object dirty.
                if (value == null)
                    value = String.Empty;
                if (!_description.Equals(value))
                {
                    _description = value;
                    PropertyHasChanged();
                }
            }
        }

        #endregion

    #region Business Methods

        private byte[] _timestamp = new Byte[8];

        private FunctionRoles _roles = FunctionRoles.NewFunctionRoles();
        public FunctionRoles Roles
        {
            get { return _roles; }
        }

        /// <summary>
        /// Combining both results keeps the object invalid while any child role is invalid, even if
        /// the function's own rules pass.
        /// </summary>
        public override bool IsValid
        {
            get { return base.IsValid && _roles.IsValid; }
        }

        /// <summary>
        /// Including the roles means a change only to roles still makes the object dirty, so it
        /// gets past the IsDirty guards in Insert and Update.
        /// </summary>
        public override bool IsDirty
        {
            get { return base.IsDirty || _roles.IsDirty; }
        }
        #endregion

    #region General

        /// <summary>
        /// Returns a value indicating the primary key for this object.
        /// </summary>
        protected override object GetIdValue()
        {
            return _id;
        }
        #endregion

    #region Validation Rules

        protected override void AddBusinessRules()
        {
            ValidationRules.AddRule(CommonRules.StringRequired, "Description", "Description");
        }

        protected override void AddAuthorizationRules()
        {
        }
        #endregion

    #region Factory Methods

        /// <summary>
        /// ChildCriteria routes creation to the overload that calls MarkAsChild, so the object is
        /// saved through its parent rather than on its own.
        /// </summary>
        internal static Function NewFunctionAsChild()
        {
            if (!CanAddObject())
                throw new System.Security.SecurityException(
                    "User not authorized to add a function");
            return DataPortal.Create<Function>(new ChildCriteria());
        }

        internal static Function NewFunction()
        {
            if (!CanAddObject())
                throw new System.Security.SecurityException(
                    "User not authorized to add a function");
            return DataPortal.Create<Function>();
        }

        public static Function GetFunction(int id)
        {
            if (!CanGetObject())
                throw new System.Security.SecurityException(
                    "User not authorized to view a function");
            return DataPortal.Fetch<Function>(new Criteria(id));
        }

        public static Function GetFunction(string name)
        {
            if (!CanGetObject())
                throw new System.Security.SecurityException(
                    "User not authorized to view a function");
            return DataPortal.Fetch<Function>(new NameCriteria(name));
        }
        #endregion

    #region Static methods to obtain authorizations

        /// <summary>
        /// The rights are role names checked by RoleAccess; function permissions reuse the
        /// security-role rights.
        /// </summary>
        public static bool CanAddObject()
        {
            return RoleAccess.HasRoleAccess("Add Security Roles");
        }

        public static bool CanGetObject()
        {
            return true;
        }

        public static bool CanDeleteObject()
        {
            return RoleAccess.HasRoleAccess("Delete Security Roles");
        }

        /// <summary>
        /// Anyone allowed to add is also allowed to edit.
        /// </summary>
        public static bool CanEditObject()
        {
            return CanAddObject() || RoleAccess.HasRoleAccess("Edit Security Roles");
        }

        #endregion

    #region Override base methods

        /// <summary>
        /// The checks run in order: deleted, then new, then edit. A deleted object that passes the
        /// delete check still reaches the edit check, so deleting also needs edit or add rights.
        /// </summary>
        public override Function Save()
        {
            if (IsDeleted && !CanDeleteObject())
                throw new System.Security.SecurityException(
                    "User not authorized to remove a function");
            else if (IsNew && !CanAddObject())
                throw new System.Security.SecurityException(
                    "User not authorized to add a function");
            else if (!CanEditObject())
                throw new System.Security.SecurityException(
                    "User not authorized to update a function");

            return base.Save();
        }
        #endregion

    #region Constructors

        /// <summary>
        /// Shared by all instances; Interlocked.Decrement gives each new object a distinct value
        /// across threads, so the first is -1, the second -2, and so on.
        /// </summary>
        private static int _lastNewId = 0;

        private Function()
        {
            //Force use of factory method
            _id = Interlocked.Decrement(ref _lastNewId);
        }

        internal static Function GetFunction(SafeDataReader dr)
        {
            return new Function(dr);
        }

        /// <summary>
        /// Builds an existing child from the reader's current row; the caller positions the reader.
        /// MarkOld leaves the object neither new nor dirty.
        /// </summary>
        private Function(SafeDataReader dr)
        {
            MarkAsChild();
            _id = dr.GetInt32("FunctionID");
            _description = dr.GetString("FunctionDescription");
            // Copies exactly 8 bytes into the buffer the field already holds.
            dr.GetBytes("LastChanged", 0, _timestamp, 0, 8);
            MarkOld();
        }

        #endregion

    #region Data Access

        /// <summary>
        /// Marked Serializable because DataPortal may pass criteria to another process.
        /// </summary>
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

        [Serializable()]
        private class NameCriteria
        {
            private string _name;

            public string Name
            {
                get { return _name; }
            }
        
            public NameCriteria(string name)
            {
                _name = name;
            }
        }
        [Serializable()]
        private class ChildCriteria
        {
            public ChildCriteria()
            {
            }
        }

        /// <summary>
        /// RunLocal keeps creation on the client; there is nothing to load, so the field defaults
        /// stand.
        /// </summary>
        [RunLocal]
        private void DataPortal_Create(Criteria criteria)
        {
        }

        [RunLocal]
        private void DataPortal_Create(ChildCriteria criteria)
        {
            // As a child, the object is saved by its parent collection through Insert, Update or
            // DeleteSelf.
            MarkAsChild();
            
        }

        /// <summary>
        /// Expects the procedure to return the function row first and the role rows as the next
        /// result set.
        /// </summary>
        private void DataPortal_Fetch(Criteria criteria)
        {
            using (SqlConnection cn = new SqlConnection(Database.SWConnection))
            {
                cn.Open();

                using (SqlCommand cm = cn.CreateCommand())
                {
                    cm.CommandType = CommandType.StoredProcedure;
                    cm.CommandText = "spSchedule_Function_SelectByID";
                    cm.Parameters.AddWithValue("@id", criteria.Id);
                    using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                    {
                        dr.Read();
                        _id = dr.GetInt32("FunctionID");
                        _description = dr.GetString("FunctionDescription");
                        dr.GetBytes("LastChanged", 0, _timestamp, 0, 8);
                        // get child roles
                        dr.NextResult();
                        // FunctionRoles reads the second result set, which NextResult has just
                        // selected.
                        _roles = FunctionRoles.GetFunctionRoles(dr);
                    }
                }
            }
        }

        /// <summary>
        /// Same sequence as the fetch by id, but keyed by the function name.
        /// </summary>
        private void DataPortal_Fetch(NameCriteria criteria)
        {
            using (SqlConnection cn = new SqlConnection(Database.SWConnection))
            {
                cn.Open();

                using (SqlCommand cm = cn.CreateCommand())
                {
                    cm.CommandType = CommandType.StoredProcedure;
                    cm.CommandText = "spSchedule_Function_SelectByName";
                    cm.Parameters.AddWithValue("@Name", criteria.Name);
                    using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                    {
                        dr.Read();
                        _id = dr.GetInt32("FunctionID");
                        _description = dr.GetString("FunctionDescription");
                        dr.GetBytes("LastChanged", 0, _timestamp, 0, 8);
                        // get child roles
                        dr.NextResult();
                        _roles = FunctionRoles.GetFunctionRoles(dr);
                    }
                }
            }
        }


        /// <summary>
        /// TransactionScope makes the function row and its role changes commit or roll back
        /// together.
        /// </summary>
        [Transactional(TransactionalTypes.TransactionScope)]
        protected override void   DataPortal_Insert()
        {
            using (SqlConnection cn = new SqlConnection(Database.SWConnection))
            {
                cn.Open();

                // Insert runs first, so the new id is set before the roles are saved with this
                // object as their parent.
                Insert(cn);
                // update child roles
                _roles.Update(cn, this);
            }
        }

        [Transactional(TransactionalTypes.TransactionScope)]
        protected override void   DataPortal_Update()
        {
            using (SqlConnection cn = new SqlConnection(Database.SWConnection))
            {
                cn.Open();

                Update(cn);
                // update child roles
                _roles.Update(cn, this);
            }
        }

        internal void Insert(SqlConnection cn)
        {
            // if we're not dirty then don't update the database
            if (!this.IsDirty) return;

            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandText = "spSchedule_Function_Insert";
                SqlParameter paramId = new SqlParameter("@NewId", SqlDbType.Int);
                paramId.Direction = ParameterDirection.Output;
                cm.Parameters.Add(paramId);
                DoInsertUpdate(cm);
                _id = (int)cm.Parameters["@NewID"].Value;
                _timestamp = (byte[])cm.Parameters["@NewLastChanged"].Value;
            }
        }

        /// <summary>
        /// Sends the id and the timestamp held since the last fetch or save, then keeps the new
        /// timestamp the procedure returns.
        /// </summary>
        internal void Update(SqlConnection cn)
        {
            // if we're not dirty then don't update the database
            if (!this.IsDirty) return;


            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandText = "spSchedule_Function_Update";
                cm.Parameters.AddWithValue("@ID", _id);
                cm.Parameters.AddWithValue("@LastChanged", _timestamp);
                DoInsertUpdate(cm);
                _timestamp = (byte[])cm.Parameters["@NewLastChanged"].Value;
            }
        }

        /// <summary>
        /// Callers set CommandText and their own parameters first. This adds the description and an
        /// output timestamp parameter, runs the procedure, stores the returned timestamp and calls
        /// MarkOld, which clears the new and dirty flags.
        /// </summary>
        private void DoInsertUpdate(SqlCommand cm)
        {
            cm.CommandType = CommandType.StoredProcedure;
            cm.Parameters.AddWithValue("@FunctionDescription", _description);
            SqlParameter param = new SqlParameter("@NewLastChanged", SqlDbType.Timestamp);
            param.Direction = ParameterDirection.Output;
            cm.Parameters.Add(param);
            cm.ExecuteNonQuery();
            _timestamp = (byte[])cm.Parameters["@NewLastChanged"].Value;
            MarkOld();
        }

        /// <summary>
        /// A clean or never-saved object has no row to remove. After the delete, MarkNew makes the
        /// object count as unsaved again.
        /// </summary>
        internal void DeleteSelf(SqlConnection cn)
        {
            // if we're not dirty then don't update the database
            if (!this.IsDirty) return;
            // if we're new then don't update the database
            if (this.IsNew) return;

            DeleteFunction(cn, _id);
            MarkNew();
        }

        /// <summary>
        /// Static so a caller can delete by id without loading the object; it runs on the caller's
        /// connection and transaction.
        /// </summary>
        internal static void DeleteFunction(SqlConnection cn, int id)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "spSchedule_Function_Delete";
                cm.Parameters.AddWithValue("@ID", id);
                cm.ExecuteNonQuery();
            }
        }
        #endregion
    }
}
