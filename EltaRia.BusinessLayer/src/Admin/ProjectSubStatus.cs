using System;
using System.Data;
using System.Data.SqlClient;
using System.Threading;
using Csla;
using Csla.Security;
using Csla.Validation;
using Csla.Data;
using System.ComponentModel;
using Csla.Attributes;

namespace EltaRia.BusinessLayer.Admin
{
    /// <summary>
    /// Represents a project's Sub Status.
    /// </summary>
    [Serializable()]
    public class ProjectSubStatus : BusinessBase<ProjectSubStatus>
    {
        /// <summary>
        /// Negative for unsaved objects and replaced by the database id after insert.
        /// </summary>
        private int _id;
        private static int _lastNewId;

        /// <summary>
        /// Returns the project sub status' id.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, true)]
        public int Id
        {
            get
            {
                CanReadProperty(true);
                return _id;
            }
        }

        /// <summary>
        /// Returns the description.
        /// </summary>
        public string Description
        {
            get
            {
                CanReadProperty(true);
                return _description;
            }
            set
            {
                CanWriteProperty(true);
                if (value == null) value = string.Empty;
                if (!_description.Equals(value))
                {
                    _description = value;
                    PropertyHasChanged();
                }
            }
        }

        /// <summary>
        /// Returns the key fields for the object.
        /// </summary>
        /// <returns></returns>
        protected override object GetIdValue()
        {
            return _id;
        }

        /// <summary>
        /// Setup the validation rules for this ProjectSubStatus object.
        /// </summary>
        protected override void AddBusinessRules()
        {
            // Description
            ValidationRules.AddRule(CommonRules.StringRequired, "Description");
        }

        protected override void AddAuthorizationRules()
        {
        }

        /// <summary>
        /// Returns a new ProjectSubStatus.
        /// </summary>
        /// <returns></returns>
        internal static ProjectSubStatus NewProjectSubStatus()
        {
            return new ProjectSubStatus();
        }
        /// <summary>
        /// Returns existing ProjectSubStatus. 
        /// </summary>
        /// <param name="dr">SafeDataReader</param>
        /// <returns></returns>
        internal static ProjectSubStatus GetProjectSubStatus(SafeDataReader dr)
        {
            return new ProjectSubStatus(dr);
        }

        private string _description = string.Empty;
        /// <summary>
        /// Row version used for optimistic concurrency on update.
        /// </summary>
        private byte[] _timestamp = new byte[8];

        /// <summary>
        /// Default Constructor.
        /// </summary>
        private ProjectSubStatus()
        {
            // Gives each new object a unique negative temporary id (-1, -2, ...) across threads,
            // so unsaved items never clash with database ids.
            _id = Interlocked.Decrement(ref _lastNewId);
            MarkAsChild();
        }

        /// <summary>
        /// Returns existing object.
        /// </summary>
        private ProjectSubStatus(SafeDataReader dr)
        {
            MarkAsChild();
            _id = dr.GetInt32("JobSubStatusID");
            _description = dr.GetString("JobSubStatusDescription");
            // Reads the 8-byte row version into the buffer.
            dr.GetBytes("LastChanged", 0, _timestamp, 0, 8);
            // Loaded from the database, so it starts clean and not new.
            MarkOld();
        }

        /// <summary>
        /// Inserts a new ProjectSubStatus object.
        /// </summary>
        /// <param name="cn">SqlConnection</param>
        internal void Insert(SqlConnection cn)
        {
            // A clean object is not written.
            if (IsDirty == false)
                return;
            // Insert a new ProjectSubStatus object.
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandText = "spSchedule_JobSubStatus_Insert";
                SqlParameter param = new SqlParameter("@NewId", SqlDbType.Int);
                param.Direction = ParameterDirection.Output;
                cm.Parameters.Add(param);
                DoInsertUpdate(cm);
                // The new database id from the output parameter replaces the temporary negative
                // id.
                _id = (int)cm.Parameters["@NewID"].Value;
                _timestamp = (byte[])cm.Parameters["@NewLastChanged"].Value;
            }
        }

        /// <summary>
        /// Updates self.
        /// </summary>
        /// <param name="cn">SqlConnection</param>
        internal void Update(SqlConnection cn)
        {
            if (IsDirty == false)
                return;
            // Update self.
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandText = "spSchedule_JobSubStatus_Update";
                cm.Parameters.AddWithValue("@ID", _id);
                // The stored row version is sent so the procedure can compare it with the current
                // row.
                cm.Parameters.AddWithValue("@LastChanged", _timestamp);
                DoInsertUpdate(cm);
                _timestamp = (byte[])cm.Parameters["@NewLastChanged"].Value;
            }
        }

        /// <summary>
        /// Performs the insert and update logic.
        /// </summary>
        /// <param name="cm">SqlCommand</param>
        private void DoInsertUpdate(SqlCommand cm)
        {
            cm.CommandType = CommandType.StoredProcedure;
            cm.Parameters.AddWithValue("@JobSubStatusDescription", _description);
            SqlParameter param = new SqlParameter("@NewLastChanged", SqlDbType.Timestamp);
            param.Direction = ParameterDirection.Output;
            cm.Parameters.Add(param);
            cm.ExecuteNonQuery();
            // After each write the new row version is stored so the next update compares against
            // it.
            _timestamp = (byte[])cm.Parameters["@NewLastChanged"].Value;
            MarkOld();
        }

        /// <summary>
        /// Deletes self.
        /// </summary>
        /// <param name="cn">SqlConnection</param>
        internal void DeleteSelf(SqlConnection cn)
        {
            // Skips objects that are not dirty, and new objects that were never stored.
            if (IsDirty == false)
                return;

            if (IsNew)
                return;

            DeleteProjectSubStatus(cn, _id);
            // Marked new after deletion because the row no longer exists.
            MarkNew();
        }

        /// <summary>
        /// Deletes self with given connection.
        /// </summary>
        /// <param name="cn">SqlConnection</param>
        /// <param name="id">The id.</param>
        internal static void DeleteProjectSubStatus(SqlConnection cn, int id)
        {
            // Delete self.
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "spSchedule_JobSubStatus_Delete";
                cm.Parameters.AddWithValue("@ID", id);
                cm.ExecuteNonQuery();
            }
        }
    }
}
