/*
 * Represents one link between a role and a function. It is created new with a role ID or loaded
 * from a SafeDataReader row, and is saved only through a parent that passes an open SqlConnection
 * and the owning Function. Insert and Update both run through DoInsertUpdate, which sends the
 * function and role IDs, runs the stored procedure, keeps the returned timestamp and marks the
 * object clean. Unsaved objects carry negative temporary IDs from a shared static counter until
 * Insert stores the ID the procedure returns. DeleteSelf removes the row of a dirty, already saved
 * object and then marks it new again.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using Csla;
using Csla.Data;

namespace EltaRia.BusinessLayer.Admin.Security
{
    /// <summary>
    /// Both constructors call MarkAsChild, so the object is saved and deleted through its parent's
    /// data access rather than on its own.
    /// </summary>
    [Serializable()]
    public class FunctionRole : BusinessBase<FunctionRole>
    {
        #region Business Properties and Methods

        private int _id;
        private int _roleId;
        private string _roleDescription = string.Empty;

        /// <summary>
        /// Holds the row version from the LastChanged column, eight bytes as copied in the reader
        /// constructor; it is refreshed after each insert or update and sent back on the next
        /// update.
        /// </summary>
        private byte[] _timestamp = new byte[8];

        [System.ComponentModel.DataObjectField(true, true)]
        public int Id
        {
            get
            {
                CanReadProperty(true);
                return _id;
            }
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
                if (_roleId != value)
                {
                    _roleId = value;
                    PropertyHasChanged();
                }
            }
        }

        public string RoleDescription
        {
            get
            {
                CanReadProperty(true);
                return _roleDescription;
            }
            set
            {
                // A null value is stored as an empty string, so the Equals call below never runs
                // on null.
                if (value == null) value = string.Empty;
                if (!_roleDescription.Equals(value))
                {
                    _roleDescription = value;
                    PropertyHasChanged();
                }
            }
        }

        protected override object GetIdValue()
        {
            return _id;
        }

        #endregion

        #region Validation Rules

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

        internal static FunctionRole NewFunctionRole(int roleId)
        {
            return new FunctionRole(roleId);
        }

        internal static FunctionRole GetFunctionRole(SafeDataReader dr)
        {
            return new FunctionRole(dr);
        }

        private FunctionRole(int roleId)
        {
            // Each unsaved object takes the next lower number (the first gets -1, the next -2), so
            // temporary IDs stay unique within the process until Insert replaces them.
            _id = System.Threading.Interlocked.Decrement(ref _lastNewId);
            _roleId = roleId;
            MarkAsChild();
        }

        private static int _lastNewId;

        private FunctionRole(SafeDataReader dr)
        {
            MarkAsChild();
            _id = dr.GetInt32("RoleFunctionID");
            _roleId = dr.GetInt32("RoleID");
            _roleDescription = dr.GetString("RoleDescription");

            // Need to get the Security timestamp value
            dr.GetBytes("LastChanged", 0, _timestamp, 0, 8);

            // Loaded rows start clean and not new, so only later changes lead to an Update.
            MarkOld();
        }

        #endregion

        #region Data Access Routines

        /// <summary>
        /// Runs only when dirty. The ID read back from the output parameter replaces the negative
        /// temporary ID.
        /// </summary>
        internal void Insert(SqlConnection cn, Function function)
        {
            if (!this.IsDirty) return;

            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandText = "spSchedule_RoleFunction_Insert";


                SqlParameter param = new SqlParameter("@NewId", SqlDbType.Int);
                param.Direction = ParameterDirection.Output;
                cm.Parameters.Add(param);

                DoInsertUpdate(cm, function);

                _id = (int)cm.Parameters["@NewID"].Value;
                _timestamp = (byte[])cm.Parameters["@NewLastChanged"].Value;
            }
        }

        internal void Update(SqlConnection cn, Function function)
        {
            if (!this.IsDirty) return;

            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandText = "spSchedule_RoleFunction_Update";
                cm.Parameters.AddWithValue("@RoleFunctionID", _id);
                // Sends the row ID together with the timestamp held from the fetch or from the
                // last save.
                cm.Parameters.AddWithValue("@LastChanged", _timestamp);

                DoInsertUpdate(cm, function);
                _timestamp = (byte[])cm.Parameters["@NewLastChanged"].Value;
            }
        }

        /// <summary>
        /// Shared tail of Insert and Update. It adds the owning function's ID and the role ID, runs
        /// the procedure and stores the returned timestamp. It then calls MarkOld, so IsDirty turns
        /// false and later saves skip this object until it changes again.
        /// </summary>
        private void DoInsertUpdate(SqlCommand cm, Function function)
        {
            cm.CommandType = CommandType.StoredProcedure;
            cm.Parameters.AddWithValue("@FunctionID", function.Id);
            cm.Parameters.AddWithValue("@RoleID", this._roleId);

            SqlParameter param;
            param = new SqlParameter("@NewLastChanged", SqlDbType.Timestamp);
            param.Direction = ParameterDirection.Output;
            cm.Parameters.Add(param);

            cm.ExecuteNonQuery();
            _timestamp = (byte[])cm.Parameters["@NewLastChanged"].Value;

            // turn off the dirty flag
            MarkOld();
        }

        /// <summary>
        /// Skips clean objects and never-saved ones. After deleting the row it calls MarkNew, so a
        /// later save would insert it again.
        /// </summary>
        internal void DeleteSelf(SqlConnection cn)
        {
            if (!this.IsDirty) return;

            // just return it it's obviously not in the DB
            if (IsNew) return;

            DeleteRoleFunction(cn, _id);

            // just mark that this object is new and needs to be saved elsewhere
            MarkNew();
        }

        /// <summary>
        /// Static, so a row can be deleted by its ID without loading the object; it runs on the
        /// caller's connection.
        /// </summary>
        internal static void DeleteRoleFunction(SqlConnection cn, int id)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "spSchedule_RoleFunction_Delete";
                cm.Parameters.AddWithValue("@RoleFunctionID", id);
                cm.ExecuteNonQuery();
            }
        }

        #endregion
    }
}
