/*
 * Represents one security role as an editable CSLA business object, with a description, a short
 * name, a row timestamp and a child RoleFunctions collection, all loaded and saved through stored
 * procedures. A role can be a root object, used through NewRole, GetRole by id and Save. It can
 * also be a child, used through NewRoleAsChild or GetRole from a reader, then written by a parent
 * calling Insert, Update or DeleteSelf with the parent's own connection. The static Can* checks
 * gate the factories and Save. On a root save the role row is written first and its functions
 * afterwards, on one connection inside one transaction scope.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using Csla.Validation;
using EltaRia.BusinessLayer.Security;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading;

namespace EltaRia.BusinessLayer.Admin.Security
{
    [Serializable()]
    public class Role : BusinessBase<Role>
    {
        private int _id;
        private string _description = string.Empty;
        private string _shortName = string.Empty;

        /// <summary>
        /// Holds the row's 8-byte LastChanged value, which is sent to the update procedure and
        /// replaced by the value the database returns after each insert or update.
        /// </summary>
        private byte[] _timestamp = new byte[8];
        private RoleFunctions _functions = RoleFunctions.NewRoleFunctions();

        /// <summary>
        /// Shared counter for temporary ids, so roles created in the same process before being
        /// saved each get a different negative id.
        /// </summary>
        private static int _lastNewId;

        #region Business Properties and Methods

        [DataObjectField(true, true)]
        public int Id
        {
            // CSLA's CanReadProperty(true) finds the property from the calling method's name and
            // throws if the user may not read it; NoInlining keeps that calling frame in place.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                CanReadProperty(true);
                return _id;
            }
        }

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
                // Null is stored as an empty string, so assigning null to an empty value raises no
                // change.
                if (value == null) value = string.Empty;
                if (!_description.Equals(value))
                {
                    _description = value;
                    // PropertyHasChanged marks the role dirty and reruns the rules for this
                    // property, which here means the required check on Description.
                    PropertyHasChanged();
                }
            }
        }

        public string ShortName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                CanReadProperty(true);
                return _shortName;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                CanWriteProperty(true);
                if (value == null) value = string.Empty;
                if (!_shortName.Equals(value))
                {
                    _shortName = value;
                    PropertyHasChanged();
                }
            }
        }

        public RoleFunctions Functions
        {
            get { return _functions; }
        }

        /// <summary>
        /// Child state is folded in, so Save and the IsDirty checks in Insert and Update also see
        /// changes made only to Functions.
        /// </summary>
        public override bool IsValid
        {
            get { return base.IsValid && _functions.IsValid; }
        }

        public override bool IsDirty
        {
            get { return base.IsDirty || _functions.IsDirty; }
        }

        /// <summary>
        /// CSLA compares business objects by this value; for an unsaved role it is the negative
        /// temporary id.
        /// </summary>
        protected override object GetIdValue()
        {
            return _id;
        }

        protected override void AddBusinessRules()
        {
            ValidationRules.AddRule(CommonRules.StringRequired, "Description", "Description");
        }

        protected override void AddAuthorizationRules()
        {
        }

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
        /// Having the add right is enough to edit; only without it is the separate edit right
        /// checked.
        /// </summary>
        public static bool CanEditObject()
        {
            if (CanAddObject()) return true;
            return RoleAccess.HasRoleAccess("Edit Security Roles");
        }

        #endregion

        #region Factory Methods

        /// <summary>
        /// Runs for roles made through DataPortal.Create: the first gets -1, the next -2, and so
        /// on, until a fetch or insert overwrites _id.
        /// </summary>
        private Role()
        {
            _id = Interlocked.Decrement(ref _lastNewId);
        }

        /// <summary>
        /// ChildCriteria routes creation to the overload that calls MarkAsChild, so this role is
        /// saved through its parent rather than through its own Save.
        /// </summary>
        internal static Role NewRoleAsChild()
        {
            if (!CanAddObject())
                throw new System.Security.SecurityException("User not authorized to add a role");

            return DataPortal.Create<Role>(new ChildCriteria());
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", 
            "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "int")]
        public static Role NewRole()
        {
            if (!CanAddObject())
                throw new System.Security.SecurityException("User not authorized to add a role");

            return DataPortal.Create<Role>(new NoCriteria());
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", 
            "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "int")]
        public static Role GetRole(int id)
        {
            if (!CanGetObject())
                throw new System.Security.SecurityException("User not authorized to view a role");

            return DataPortal.Fetch<Role>(new Criteria(id));
        }

        /// <summary>
        /// The checks run in the order delete, add, edit, and the edit check applies to every save,
        /// including inserts and deletes.
        /// </summary>
        public override Role Save()
        {
            if (IsDeleted && !CanDeleteObject())
                throw new System.Security.SecurityException("User not authorized to remove a role");

            if (IsNew && !CanAddObject())
                throw new System.Security.SecurityException("User not authorized to add a role");

            if (!CanEditObject())
                throw new System.Security.SecurityException("User not authorized to update a role");

            return base.Save();
        }

        internal static Role GetRole(SafeDataReader dr)
        {
            return new Role(dr);
        }

        /// <summary>
        /// Builds a child role from the reader's current row. Functions keeps the empty list from
        /// its field initializer. MarkOld clears the new and dirty flags so an unchanged row is not
        /// written back.
        /// </summary>
        private Role(SafeDataReader dr)
        {
            MarkAsChild();
            _id = dr.GetInt32("RoleID");
            _description = dr.GetString("RoleDescription");
            _shortName = dr.GetString("RoleShortName");
            dr.GetBytes("LastChanged", 0, _timestamp, 0, 8);
            MarkOld();
        }

        #endregion

        #region Data Access

        [Serializable()]
        private class NoCriteria
        { }

        /// <summary>
        /// The NoCriteria and Criteria creations do nothing beyond the constructor, and RunLocal
        /// keeps them on the client.
        /// </summary>
        [RunLocal]
        private void DataPortal_Create(NoCriteria criteria)
        { }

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

        [RunLocal]
        private void DataPortal_Create(Criteria criteria)
        { }

        [Serializable()]
        private class ChildCriteria
        { }

        [RunLocal]
        private void DataPortal_Create(ChildCriteria criteria)
        {
            MarkAsChild();
        }

        /// <summary>
        /// Expects two result sets: first the role row, then its functions, which RoleFunctions
        /// reads after NextResult moves the reader on.
        /// </summary>
        private void DataPortal_Fetch(Criteria criteria)
        {
            using (SqlConnection cn = new SqlConnection(Database.SWConnection))
            {
                cn.Open();
                using (SqlCommand cm = cn.CreateCommand())
                {
                    cm.CommandType = CommandType.StoredProcedure;
                    cm.CommandText = "spSchedule_Role_SelectByID";
                    cm.Parameters.AddWithValue("@id", criteria.Id);
                    using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                    {
                        dr.Read();
                        _id = dr.GetInt32("RoleID");
                        _description = dr.GetString("RoleDescription");
                        _shortName = dr.GetString("RoleShortName");
                        dr.GetBytes("LastChanged", 0, _timestamp, 0, 8);

                        dr.NextResult();
                        _functions = RoleFunctions.GetRoleFunctions(dr);
                    }
                }
            }
        }

        /// <summary>
        /// The role row goes first so that _id holds the database-assigned key before the functions
        /// are written against this role; the transaction scope covers both writes.
        /// </summary>
        [Transactional(TransactionalTypes.TransactionScope)]
        protected override void DataPortal_Insert()
        {
            using (SqlConnection cn = new SqlConnection(Database.SWConnection))
            {
                cn.Open();
                Insert(cn);
                _functions.Update(cn, this);
            }
        }

        [Transactional(TransactionalTypes.TransactionScope)]
        protected override void DataPortal_Update()
        {
            using (SqlConnection cn = new SqlConnection(Database.SWConnection))
            {
                cn.Open();
                Update(cn);
                _functions.Update(cn, this);
            }
        }

        /// <summary>
        /// Returns at once if neither the role nor its functions changed. The procedure hands back
        /// the new key in an output parameter, and DoInsertUpdate stores the new timestamp.
        /// </summary>
        internal void Insert(SqlConnection cn)
        {
            if (!IsDirty)
                return;

            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandText = "spSchedule_Role_Insert";
                SqlParameter param = new SqlParameter("@NewId", SqlDbType.Int);
                param.Direction = ParameterDirection.Output;
                cm.Parameters.Add(param);
                DoInsertUpdate(cm);
                _id = (int)cm.Parameters["@NewID"].Value;
            }
        }

        internal void Update(SqlConnection cn)
        {
            if (!IsDirty)
                return;

            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandText = "spSchedule_Role_Update";
                cm.Parameters.AddWithValue("@ID", _id);
                cm.Parameters.AddWithValue("@LastChanged", _timestamp);
                DoInsertUpdate(cm);
            }
        }

        /// <summary>
        /// Shared by insert and update. It adds the two text fields and a timestamp output, runs
        /// the procedure, keeps the returned timestamp for the next update and marks the role old.
        /// </summary>
        private void DoInsertUpdate(SqlCommand cm)
        {
            cm.CommandType = CommandType.StoredProcedure;
            cm.Parameters.AddWithValue("@RoleDescription", _description);
            cm.Parameters.AddWithValue("@RoleShortName", _shortName);
            SqlParameter param = new SqlParameter("@NewLastChanged", SqlDbType.Timestamp);
            param.Direction = ParameterDirection.Output;
            cm.Parameters.Add(param);

            cm.ExecuteNonQuery();

            _timestamp = (byte[])cm.Parameters["@NewLastChanged"].Value;
            MarkOld();
        }

        /// <summary>
        /// Skips roles that are unchanged or were never saved. After the delete, MarkNew flags the
        /// role as new, so a later write would insert it again.
        /// </summary>
        internal void DeleteSelf(SqlConnection cn)
        {
            if (!IsDirty)
                return;

            if (IsNew)
                return;

            DeleteRole(cn, _id);
            MarkNew();
        }

        /// <summary>
        /// Static, so a parent can delete a role by id without loading it first.
        /// </summary>
        internal static void DeleteRole(SqlConnection cn, int id)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "spSchedule_Role_Delete";
                cm.Parameters.AddWithValue("@ID", id);
                cm.ExecuteNonQuery();
            }
        }

        #endregion
    }
}
