/*
 * Represents one function assigned to a role as a CSLA child object. It is created either fresh
 * with a temporary negative id or from one data reader row, and saved through stored procedures on
 * a connection supplied by its caller. Insert and Update both pass through DoInsertUpdate, which
 * adds the function and role ids and an output row-version parameter, runs the procedure and marks
 * the object old. Unsaved objects take ids from a counter shared by the whole class, so those ids
 * stay distinct until Insert replaces them with the key from the database.
 */
using System;
using System.Data;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Runtime.CompilerServices;
using System.Security.Principal;
using System.Threading;

using Csla;
using Csla.Data;
using Csla.Validation;

using EltaRia.BusinessLayer.Security;

namespace EltaRia.BusinessLayer.Admin.Security
{
    /// <summary>
    /// This object contains properties and methods to manage
    /// individual RoleFunctions from the system.
    /// </summary>
    [Serializable()]
    public class RoleFunction : BusinessBase<RoleFunction>
    {
        #region Properties and Indexers

        /// <summary>
        /// Holds the database key once loaded or inserted; before insert it holds the negative
        /// temporary value from the constructor, and GetIdValue returns it as the object's
        /// identity.
        /// </summary>
        private int _id;
        [DataObjectField(true, true)]
        public int Id
        {
            get
            {
                CanReadProperty(true);
                return _id;
            }
        }

        private int _functionId;
        public int FunctionId
        {
            get
            {
                CanReadProperty(true);
                return _functionId;
            }
            set
            {
                CanWriteProperty(true);
                // Only a real change marks the object dirty, so assigning the same id leaves
                // IsDirty unchanged and Insert and Update then skip the database.
                if (_functionId != value)
                {
                    _functionId = value;
                    PropertyHasChanged();
                }
            }
        }

        private String _functionDescription = String.Empty;
        
        public string FunctionDescription
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                CanReadProperty(true);
                return _functionDescription;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Null is turned into an empty string, so the field never holds null and the
                // Equals call below cannot fail on it.
                if (value == null)
                    value = String.Empty;
                if (!_functionDescription.Equals(value))
                {
                    _functionDescription = value;
                    PropertyHasChanged();
                }
            }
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

        #region Business Methods
        
        private byte[] _timestamp = new Byte[8];
        #endregion

        #region Validation rules

        protected override void AddBusinessRules()
        {
        }

        protected override void AddAuthorizationRules()
        {
        }
        #endregion

        #region Factory Methods

        internal static RoleFunction NewRoleFunction(int functionId)
        {
            return new RoleFunction(functionId);
        }

        internal static RoleFunction GetRoleFunction(SafeDataReader dr)
        {
            return new RoleFunction(dr);
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Shared by every instance in the process; each new object decrements it, so the first
        /// gets -1, the next -2, and so on.
        /// </summary>
        private static int _lastNewId = 0;

        private RoleFunction(int functionId)
        {
            // Interlocked makes the decrement atomic when objects are created on several threads,
            // so two new objects never receive the same temporary id.
            _id = Interlocked.Decrement(ref _lastNewId);
            _functionId = functionId;
            MarkAsChild();
        }

        private RoleFunction(SafeDataReader dr)
        {
            // Marked as a child before loading, so this object is saved through its parent and not
            // on its own.
            MarkAsChild();
            _id = dr.GetInt32("RoleFunctionID");
            _functionId = dr.GetInt32("FunctionID");
            _functionDescription = dr.GetString("FunctionDescription");
            // Copies the 8-byte row version into the buffer allocated at declaration, which is why
            // _timestamp starts as an 8-byte array.
            dr.GetBytes("LastChanged", 0, _timestamp, 0, 8);
            // Loaded rows are marked old, so they count as existing records rather than new ones.
            MarkOld();
        }
        #endregion

        #region Database Access

        /// <summary>
        /// The role argument supplies the RoleID value; the caller provides the connection.
        /// </summary>
        internal void Insert(SqlConnection cn, Role role)
        {
            // if we're not dirty then don't update the database
            if (!this.IsDirty) return;

            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandText = "spSchedule_RoleFunction_Insert";
                SqlParameter param = new SqlParameter("@NewId", SqlDbType.Int);
                param.Direction = ParameterDirection.Output;
                cm.Parameters.Add(param);
                // DoInsertUpdate executes the command, so the output key can only be read after
                // this call returns.
                DoInsertUpdate(cm, role);
                // Replaces the temporary negative id with the key the procedure returned.
                _id = (int)cm.Parameters["@NewID"].Value;
                _timestamp = (byte[])cm.Parameters["@NewLastChanged"].Value;
            }
        }

        internal void Update(SqlConnection cn, Role role)
        {
            // if we're not dirty then don't update the database
            if (!this.IsDirty) return;

            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandText = "spSchedule_RoleFunction_Update";
                cm.Parameters.AddWithValue("@RoleFunctionID", _id);
                // The row version last read is passed in alongside the key.
                cm.Parameters.AddWithValue("@LastChanged", _timestamp);
                DoInsertUpdate(cm, role);
                _timestamp = (byte[])cm.Parameters["@NewLastChanged"].Value;
            }
        }

        private void DoInsertUpdate(SqlCommand cm, Role role)
        {
            // The command type is set here, so Insert and Update only supply the procedure name
            // and their own extra parameters.
            cm.CommandType = CommandType.StoredProcedure;
            cm.Parameters.AddWithValue("@FunctionID", _functionId);
            cm.Parameters.AddWithValue("@RoleID", role.Id);
            SqlParameter param = new SqlParameter("@NewLastChanged", SqlDbType.Timestamp);
            param.Direction = ParameterDirection.Output;
            cm.Parameters.Add(param);
            cm.ExecuteNonQuery();
            // Reading the new row version and then marking the object old leaves it clean, so a
            // second save with no changes does nothing.
            _timestamp = (byte[])cm.Parameters["@NewLastChanged"].Value;
            MarkOld();
        }

        internal void DeleteSelf(SqlConnection cn)
        {
            // if we're not dirty then don't update the database
            if (!this.IsDirty) return;
            
            // if we're new then don't update the database
            if (this.IsNew) return;

            DeleteRoleFunction(cn, _id);
            // Once deleted, the object is marked new, so saving it again would treat it as a
            // record to insert.
            MarkNew();
        }

        /// <summary>
        /// Static, so a row can be deleted by its id without loading the object first.
        /// </summary>
        internal static void DeleteRoleFunction(SqlConnection cn, int id)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "spSchedule_RoleFunction_Delete";
                cm.Parameters.AddWithValue("@ID", id);
                cm.ExecuteNonQuery();
            }
        }
        #endregion
    }
}
