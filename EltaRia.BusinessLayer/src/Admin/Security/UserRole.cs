/*
 * Holds one link between a user and a role as a CSLA child object, loaded from a reader row or
 * created for a given role id with a temporary negative id. A parent passes an open connection and
 * the owning User to Insert or Update. Both delegate to DoInsertUpdate, which adds the role id,
 * the user's id and an output row-version parameter, executes the stored procedure and marks the
 * object old. RoleDescription is read from the fetched row for display and is not sent by either
 * save.
 */
using System;
using Csla;
using System.Security;
using System.Runtime.CompilerServices;
using System.Data.SqlClient;
using Csla.Data;
using System.Data;

namespace EltaRia.BusinessLayer.Admin.Security
{
    [Serializable()]
    public class UserRole : BusinessBase<UserRole>
    {
        #region Business Methods

        /// <summary>
        /// Negative while the link is new; the database id after fetch or insert.
        /// </summary>
        private int _id = 0;
        private int _roleId = 0;
        /// <summary>
        /// Filled only from the reader; a link made by NewUserRole keeps it empty until it is
        /// fetched again.
        /// </summary>
        private string _roleDescription = string.Empty;
        /// <summary>
        /// Eight bytes is the size of a SQL Server rowversion; it is copied in on fetch and
        /// replaced by each save.
        /// </summary>
        private byte[] _timestamp = new byte[8];

        [System.ComponentModel.DataObjectField(true, true)]
        public int Id
        {
            get { CanReadProperty(true); return _id; }
        }

        public int RoleId
        {
            get
            { 
                CanReadProperty(true);
                return _roleId;
            }
            set
            {
                CanWriteProperty(true);
                // Only a different role id marks the object dirty.
                if(_roleId != value)
                {
                    _roleId = value;
                    PropertyHasChanged();
                }
            }
        }

        public string RoleDescription
        {
            // CanReadProperty(true) works out the property name from the call stack, so NoInlining
            // keeps this accessor as its own stack frame.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                CanReadProperty(true);
                return _roleDescription;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Null becomes empty text, so the Equals call below never runs on null.
                if (value == null) value = string.Empty;
                if (!_roleDescription.Equals(value))
                {
                    _roleDescription = value;
                    PropertyHasChanged();
                }
            }
        }

        /// <summary>
        /// CSLA bases equality on this value, so unsaved links stay distinct through their
        /// different negative ids.
        /// </summary>
        protected override object GetIdValue()
        {
            return _id;

        }

        #endregion

        #region Validation Rules

        /// <summary>
        /// No validation rules are registered for this object.
        /// </summary>
        protected override void AddBusinessRules()
        {
        }
        #endregion

        #region Authorization Rules

        protected override void AddAuthorizationRules()
        {
        }
        #endregion

        #region Factory Methods

        /// <summary>
        /// Only the role id is set here; RoleDescription stays empty.
        /// </summary>
        internal static UserRole NewUserRole(int roleId)
        {
            return new UserRole(roleId);
        }
        internal static UserRole GetUserRole(SafeDataReader dr)
        {
            return new UserRole(dr);
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Shared by all new instances; Interlocked.Decrement gives -1, -2 and so on without
        /// repeats, even across threads.
        /// </summary>
        private static int _lastNewId = 0;

        private UserRole(int roleId)
        {
            _id = System.Threading.Interlocked.Decrement(ref _lastNewId);
            _roleId = roleId;
            // As a child, the link is saved only through its parent.
            MarkAsChild();
        }
        private UserRole(SafeDataReader dr)
        {
            MarkAsChild();
            _id = dr.GetInt32("UserRoleID");
            _roleId = dr.GetInt32("RoleID");
            _roleDescription = dr.GetString("RoleDescription");
            // Copies up to eight bytes into the existing buffer.
            dr.GetBytes("LastChanged", 0, _timestamp, 0, 8);
            // A freshly loaded link is neither new nor dirty.
            MarkOld();
        }
        #endregion

        #region DataAccess

        internal void Insert(SqlConnection cn, User user)
        {
            if (!IsDirty) return;

            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandText = "spSchedule_UserRole_Insert";
                SqlParameter param = new SqlParameter("@NewId", SqlDbType.Int);
                param.Direction = ParameterDirection.Output;
                cm.Parameters.Add(param);

                DoInsertUpdate(cm, user);

                // The database id replaces the temporary negative one.
                _id = (int)cm.Parameters["@NewID"].Value;
                _timestamp = (byte[])cm.Parameters["@NewLastChanged"].Value;
            }
        }
        internal void Update(SqlConnection cn, User user)
        {
            if (!IsDirty) return;

            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandText = "spSchedule_UserRole_Update";
                // The row is identified by its own id, and the version it was loaded with is sent
                // alongside.
                cm.Parameters.AddWithValue("@UserRoleID", _id);
                cm.Parameters.AddWithValue("@LastChanged", _timestamp);

                DoInsertUpdate(cm, user);
                _timestamp = (byte[])cm.Parameters["@NewLastChanged"].Value;
            }
        }
        
        private void DoInsertUpdate(SqlCommand cm, User user)
        {

            cm.CommandType = CommandType.StoredProcedure;
            cm.Parameters.AddWithValue("@RoleID", _roleId);
            cm.Parameters.AddWithValue("@UserID", user.Id);
            SqlParameter param = new SqlParameter("@NewLastChanged", SqlDbType.Timestamp);
            param.Direction = ParameterDirection.Output;
            cm.Parameters.Add(param);
            cm.ExecuteNonQuery();
            _timestamp = (byte[])cm.Parameters["@NewLastChanged"].Value;

            // Clears the new and dirty flags, so a later save goes to Update.
            MarkOld();
        }

        internal void DeleteSelf(SqlConnection cn)
        {
            // if we're not dirty then don't update the database
            if (!IsDirty) return;

            // if we're new then don't update the database
            if (IsNew) return;

            // tell the database to delete us
            DeleteUserRole(cn, _id);
            // Marks the link new again, so saving it after the delete would insert it.
            MarkNew();
        }
        
        /// <summary>
        /// Static so a link can be removed by id without loading it.
        /// </summary>
        internal static void DeleteUserRole(SqlConnection cn, int id)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "spSchedule_UserRole_Delete";
                cm.Parameters.AddWithValue("@ID", id);
                cm.ExecuteNonQuery();
            }
        }

        #endregion
    }
}
