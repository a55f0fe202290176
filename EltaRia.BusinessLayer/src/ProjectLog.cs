/*
 * Holds one log entry that ties a resource to a project milestone with a date, comments, a
 * completion time and a user name, and moves it to and from the database. Entries come either from
 * NewProjectLog, which gives a temporary negative id, today's date and the current user, or from
 * GetProjectLog, which reads a data reader row and marks the entry as saved. The entry is a child
 * object: the parent supplies an open connection and the owning Project to Insert, Update or
 * DeleteSelf. Insert and Update share DoInsertUpdate, which adds the common parameters and the
 * output timestamp and then runs the command.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Threading;
using Csla;
using Csla.Data;
using Csla.Validation;

namespace EltaRia.BusinessLayer
{
    /// <summary>
    /// ProjectLog object
    /// </summary>
    [Serializable()]
    public class ProjectLog : BusinessBase<ProjectLog>
    {
        #region declarations
        private int _id;
        private int _resourceId;
        private int _projectMilestoneId;
        private SmartDate _logDate;
        private string _comments;
        private int _completeTime;
        private string _username;
        /// <summary>
        /// Shared by every instance and only decremented, so unsaved entries get -1, -2 and so on,
        /// distinct from each other until Insert replaces the id.
        /// </summary>
        private static int _lastNewId;
        private byte[] _timestamp = new byte[8];
        #endregion

        #region properties
        /// <summary>
        /// Marks Id as the primary key and an identity column for data binding.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, true)]
        public int Id
        {
            get
            {
                // Passing true makes the check throw instead of returning false when reading is
                // not allowed.
                CanReadProperty(true);

                return _id;
            }
            set
            { // no bounds checking since this should only ever be invoked by the DAL
                CanWriteProperty(true);

                if (_id != value)
                {
                    _id = value;
                    // Marks the object dirty and reruns the validation rules for this property.
                    PropertyHasChanged();
                }
            }
        }

        public int ResourceId
        {
            get
            {
                CanReadProperty(true);

                return _resourceId;
            }
            set
            {
                CanWriteProperty(true);

                if (_resourceId != value)
                {
                    _resourceId = value;
                    PropertyHasChanged();
                }
            }
        }

        public int ProjectMilestoneId
        {
            get
            {
                CanReadProperty(true);

                return _projectMilestoneId;
            }
            set
            {
                CanWriteProperty(true);

                if (_projectMilestoneId != value)
                {
                    _projectMilestoneId = value;
                    PropertyHasChanged();
                }
            }
        }

        public string LogDate
        {
            get
            {
                CanReadProperty(true);

                return _logDate.Text;
            }
            set
            { // no bounds checking since this should only ever be invoked by the DAL
                CanWriteProperty(true);

                // Null becomes empty so that SmartDate receives text it can treat as an empty
                // date.
                if (value == null)
                    value = string.Empty;

                if (_logDate != value)
                {
                    _logDate.Text = value;
                    PropertyHasChanged();
                }
            }
        }

        public string Comments
        {
            get
            {
                CanReadProperty(true);

                return _comments;
            }
            set
            { 
                CanWriteProperty(true);

                if (value == null)
                    value = string.Empty;

                if (_comments != value)
                {
                    _comments = value;
                    PropertyHasChanged();
                }
            }
        }

        public int CompleteTime
        {
            get
            {
                CanReadProperty(true);

                return _completeTime;
            }
            set
            {
                CanWriteProperty(true);

                if (_completeTime != value)
                {
                    _completeTime = value;
                    PropertyHasChanged();
                }
            }
        }

        public string Username
        {
            get
            {
                CanReadProperty(true);

                return _username;
            }
            set
            {
                CanWriteProperty(true);
                if (value == null)
                    value = string.Empty;
                if (_username != value)
                {
                    _username = value;
                    PropertyHasChanged();
                }
            }
        }
        #endregion

        #region overrides
        /// <summary>
        /// CSLA uses this for equality, so the temporary negative ids keep new entries apart.
        /// </summary>
        protected override object GetIdValue()
        {
            return _id;
        }
        #endregion

        #region validation

        protected override void AddBusinessRules()
        {
            // CompleteTime below 0 makes the object invalid, and the message uses "Time to
            // complete" as the display name.
            ValidationRules.AddRule(CommonRules.IntegerMinValue, new CommonRules.IntegerMinValueRuleArgs("CompleteTime", "Time to complete", 0));
        }

        #endregion
        #region authorization rules
        protected override void AddAuthorizationRules()
        {
        }

        #endregion
        #region factory methods

        /// <summary>
        /// Internal, so entries are created through the owning collection rather than by UI code.
        /// </summary>
        internal static ProjectLog NewProjectLog(int resourceId, int projectMilestoneId, string comments, int completeTime)
        {
            return new ProjectLog(resourceId, projectMilestoneId, comments, completeTime);
        }

        internal static ProjectLog GetProjectLog(SafeDataReader dr)
        {
            return new ProjectLog(dr);
        }


        #endregion

        #region constructor
        private ProjectLog()
        {
            // Child objects are saved through their parent, not by calling Save on themselves.
            MarkAsChild(); 
        }

        private ProjectLog(int resourceId, int projectMilestoneId, string comments, int completeTime)
        {
            // Interlocked keeps the counter correct when several threads create entries at once.
            _id = Interlocked.Decrement(ref _lastNewId);
            _resourceId = resourceId;
            _projectMilestoneId = projectMilestoneId;
            _comments = comments;
            _logDate.Date = System.DateTime.Today;
            _completeTime = completeTime;
            _username = ApplicationContext.User.Identity.Name;

            MarkAsChild();
        }

        private ProjectLog(SafeDataReader dr)
        {
            MarkAsChild();
            Fetch(dr);
        }


        #endregion

        #region data access
        private void Fetch(SafeDataReader dr)
        {
            _id = dr.GetInt32("JobLogID");
            _resourceId = dr.GetInt32("ResourceID");
            _projectMilestoneId = dr.GetInt32("JobMilestoneID");
            // Passing the field's own EmptyIsMin keeps its setting for how an empty date compares.
            _logDate = dr.GetSmartDate("JobLogDate", _logDate.EmptyIsMin);
            _comments = dr.GetString("Comments");
            _completeTime = dr.GetInt32("CompleteTime");
            _username = dr.GetString("Username");
            // Copies the row version into the existing eight-byte buffer rather than replacing it.
            dr.GetBytes("LastChanged", 0, _timestamp, 0, 8);

            // A fetched entry is neither new nor dirty, so a later save does nothing unless it is
            // edited.
            MarkOld();
        }

        internal void Insert(SqlConnection cn, Project project)
        {
            // An unchanged entry writes nothing and keeps its temporary id.
            if (!IsDirty)
                return;

            using (var cm = cn.CreateCommand())
            {
                cm.CommandText = "spSchedule_JobLog_Insert";
                cm.CommandType = CommandType.StoredProcedure;

                var parameterId = new SqlParameter("@NewID", SqlDbType.Int);
                parameterId.Direction = ParameterDirection.Output;
                cm.Parameters.Add(parameterId);

                DoInsertUpdate(cm, project);

                // The database id replaces the temporary negative id from the constructor.
                _id = (int)cm.Parameters["@NewID"].Value;
                _timestamp = (byte[])cm.Parameters["@NewLastChanged"].Value;
            }
            MarkOld();
        }


        internal void Update(SqlConnection cn, Project project)
        {
            if (IsDirty)
            {
                using (var cm = cn.CreateCommand())
                {
                    cm.CommandText = "spSchedule_JobLog_Update";
                    cm.CommandType = CommandType.StoredProcedure;

                    cm.Parameters.AddWithValue("@ID", _id);
                    cm.Parameters.AddWithValue("@LastChanged", _timestamp);

                    DoInsertUpdate(cm, project);

                    _timestamp = (byte[])cm.Parameters["@NewLastChanged"].Value;
                }
            }
            // Runs even when nothing was written, leaving the entry clean either way.
            MarkOld();
        }


        private void DoInsertUpdate(SqlCommand cm, Project project)
        {
            // The foreign key comes from the parent Project passed in, not from a field here.
            cm.Parameters.AddWithValue("@JobID", project.Id);
            cm.Parameters.AddWithValue("@ResourceID", _resourceId);
            cm.Parameters.AddWithValue("@JobMilestoneID", _projectMilestoneId);
            // DBValue turns an empty SmartDate into a database null rather than a date.
            cm.Parameters.AddWithValue("@JobLogDate", _logDate.DBValue);
            cm.Parameters.AddWithValue("@Comments", _comments);
            cm.Parameters.AddWithValue("@CompleteTime", _completeTime);
            // The current user's name is sent, not _username, so the stored row names whoever
            // saved it while the field keeps its old value until the entry is fetched again.
            cm.Parameters.AddWithValue("@Username", ApplicationContext.User.Identity.Name);

            // Added here so that both Insert and Update can read the new row version after
            // execution.
            var parameterTime = new SqlParameter("@NewLastChanged", SqlDbType.Timestamp);
            parameterTime.Direction = ParameterDirection.Output;
            cm.Parameters.Add(parameterTime);

            cm.ExecuteNonQuery();
        }


        internal void DeleteSelf(SqlConnection cn)
        {
            if (!IsDirty)
                return;

            // An entry that was never inserted has no row to delete.
            if (IsNew)
                return; // not saved to the database, so no data access

            using (var cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "spSchedule_JobLog_Delete";
                cm.Parameters.AddWithValue("@ID", _id);
                cm.ExecuteNonQuery();
            }
            // Marking the entry new means a later save would insert it again rather than update
            // it.
            MarkNew();
        }


        /// <summary>
        /// Carries only an id for looking up a single entry.
        /// </summary>
        [Serializable()]
        public class Criteria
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
    }
}
