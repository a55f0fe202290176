/*
 * Models one editable project history entry as a CSLA child object: a project's milestone dates,
 * status and completion, recorded with who made the change and when. NewProjectHistory builds an
 * entry from explicit values and gives it a temporary negative ID, while GetProjectHistory loads a
 * stored row and marks it old. Insert and Update each prepare a stored-procedure command with
 * their own ID parameters and then call DoInsertUpdate, which adds the shared fields and executes
 * it. Both take the parent Project, whose Id is sent as @JobID. DeleteSelf removes a stored row
 * and then marks the entry new.
 */
using System;
using Csla;
using Csla.Data;
using Csla.Validation;
using Csla.Authorization;
using System.Data;
using System.Data.SqlClient;
using System.ComponentModel;


namespace EltaRia.BusinessLayer
{
    [Serializable]
    public class ProjectHistory : BusinessBase<ProjectHistory>
    {
        int _id = 0;
        int _projectId = 0;
        /// <summary>
        /// Not initialised, so it stays null until a constructor, Fetch or the setter assigns it.
        /// </summary>
        string _projectName;
        int _projectTypeId = 0;
        int _projectMilestoneId = 0;
        SmartDate _milestoneStartDate;
        SmartDate _milestoneDueDate;
        int _projectStatusId = 0;
        bool _isComplete = false;
        SmartDate _completed;
        string _modifiedBy;
        SmartDate _projectHistoryDate;
        byte[] _timestamp = new byte[8];
        /// <summary>
        /// Shared by all instances. Each call to the value-taking constructor decrements it, so
        /// successive new entries get -1, -2, -3 until Insert stores their real keys.
        /// </summary>
        static int _lastNewId = 0;

        #region Business Methods
        [DataObjectField(true, true)]
        public int Id
        {
            get
            {
                CanReadProperty(true);
                return _id;
            }
            set
            {
                CanWriteProperty(true);
                // Values are compared first, so setting the same value again does not mark the
                // object dirty.
                if (!_id.Equals(value))
                {
                    _id = value;
                    PropertyHasChanged();
                }
            }
        }

        public int ProjectId
        {
            get
            {
                CanReadProperty(true);
                return _projectId;
            }
            set
            {
                CanWriteProperty(true);
                if (!_projectId.Equals(value))
                {
                    _projectId = value;
                    PropertyHasChanged();
                }
            }
        }

        public string ProjectName
        {
            get
            {
                CanReadProperty(true);
                return _projectName;
            }
            set
            {
                CanWriteProperty(true);
                // A null name is stored as an empty string before the comparison, so only a real
                // change is recorded.
                if (value == null) value = string.Empty;
                if (_projectName != value)
                {
                    _projectName = value;
                    PropertyHasChanged();
                }
            }
        }

        public int ProjectTypeId
        {
            get
            {
                CanReadProperty(true);
                return _projectTypeId;
            }
            set
            {
                CanWriteProperty(true);
                if (!_projectTypeId.Equals(value))
                {
                    _projectTypeId = value;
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
                if (!_projectMilestoneId.Equals(value))
                {
                    _projectMilestoneId = value;
                    PropertyHasChanged();
                }
            }
        }

        public string MilestoneStartDate
        {
            get
            {
                CanReadProperty(true);
                return _milestoneStartDate.Text;
            }
            set
            {
                CanWriteProperty(true);
                if (value == null) value = string.Empty;
                if (_milestoneStartDate != value)
                {
                    // Assigning Text parses the string into the date; an empty string gives an
                    // empty date.
                    _milestoneStartDate.Text = value;
                    PropertyHasChanged();
                }
            }
        }

        public string MilestoneDueDate
        {
            get
            {
                CanReadProperty(true);
                return _milestoneDueDate.Text;
            }
            set
            {
                CanWriteProperty(true);
                if (value == null) value = string.Empty;
                if (_milestoneDueDate != value)
                {
                    _milestoneDueDate.Text = value;
                    PropertyHasChanged();
                }
            }
        }

        public int ProjectStatusId
        {
            get
            {
                CanReadProperty(true);
                return _projectStatusId;
            }
            set
            {
                CanWriteProperty(true);
                if (!_projectStatusId.Equals(value))
                {
                    _projectStatusId = value;
                    PropertyHasChanged();
                }
            }
        }

        public bool IsComplete
        {
            get
            {
                CanReadProperty(true);
                return _isComplete;
            }
            set
            {
                CanWriteProperty(true);
                if (!_isComplete.Equals(value))
                {
                    _isComplete = value;
                    PropertyHasChanged();
                }
            }
        }

        public string Completed
        {
            get
            {
                CanReadProperty(true);
                return _completed.Text;
            }
            set
            {
                CanWriteProperty(true);
                if (value == null) value = string.Empty;
                if (_completed != value)
                {
                    _completed.Text = value;
                    PropertyHasChanged();
                }
            }
        }

        public string ModifiedBy
        {
            get
            {
                CanReadProperty(true);
                return _modifiedBy;
            }
            set
            {
                CanWriteProperty(true);
                if (value == null) value = string.Empty;
                if (_modifiedBy != value)
                {
                    _modifiedBy = value;
                    PropertyHasChanged();
                }
            }
        }

        public string ProjectHistoryDate
        {
            get
            {
                CanReadProperty(true);
                return _projectHistoryDate.Text;
            }
            set
            {
                CanWriteProperty(true);
                if (value == null) value = string.Empty;
                if (_projectHistoryDate != value)
                {
                    _projectHistoryDate.Text = value;
                    PropertyHasChanged();
                }
            }
        }

        /// <summary>
        /// CSLA uses this as the object's identity, so a new entry is identified by its negative
        /// temporary ID until Insert assigns the database key.
        /// </summary>
        protected override object GetIdValue()
        {
            return _id;
        }

        /// <summary>
        /// No validation rules are added, so an entry is valid whatever its values.
        /// </summary>
        protected override void AddBusinessRules()
        {
        }

        protected override void AddAuthorizationRules()
        {
        }
        #endregion

        #region Factory Methods

        /// <summary>
        /// Factory method. Creates a new <see cref="ProjectHistory"/> object.
        /// </summary>
        /// <returns>A reference to the created <see cref="ProjectHistory"/> object.</returns>
        internal static ProjectHistory NewProjectHistory(int projectId, string projectName, int projectTypeId, int projectMilestoneId, DateTime milestoneStartDate, DateTime milestoneDueDate, int projectStatusId, bool isComplete, DateTime completed, string modifiedBy, DateTime projectHistoryDate)
        {
            // DateTime arguments are stored into SmartDate fields through their Date property in
            // the constructor.
            return new ProjectHistory(projectId, projectName, projectTypeId, projectMilestoneId, milestoneStartDate, milestoneDueDate, projectStatusId, isComplete, completed, modifiedBy, projectHistoryDate);
        }

        internal static ProjectHistory GetProjectHistory(SafeDataReader dr)
        {
            return new ProjectHistory(dr);
        }

        #endregion

        #region Constructors

        private ProjectHistory()
        {
            /* Require use of factory method */
            MarkAsChild();
        }

        private ProjectHistory(int projectId, string projectName, int projectTypeId, int projectMilestoneId, DateTime milestoneStartDate, DateTime milestoneDueDate, int projectStatusId, bool isComplete, DateTime completed, string modifiedBy, DateTime projectHistoryDate)
        {
            _id = System.Threading.Interlocked.Decrement(ref _lastNewId);
            _projectId = projectId;
            _projectName = projectName;
            _projectTypeId = projectTypeId;
            _projectMilestoneId = projectMilestoneId;
            _milestoneStartDate.Date = milestoneStartDate;
            _milestoneDueDate.Date = milestoneDueDate;
            _projectStatusId = projectStatusId;
            _isComplete = isComplete;
            _completed.Date = completed;
            _modifiedBy = modifiedBy;
            _projectHistoryDate.Date = projectHistoryDate;
            // Marked as a child so it is saved through its parent; it is still new and dirty, so
            // the first save goes through Insert.
            MarkAsChild();
        }

        private ProjectHistory(SafeDataReader dr)
        {
            // Fetch ends with MarkOld, so a freshly loaded entry is neither new nor dirty and is
            // skipped by Insert, Update and DeleteSelf until changed.
            MarkAsChild();
            Fetch(dr);
        }

        private void Fetch(SafeDataReader dr)
        {
            _id = dr.GetInt32("JobHistoryID");
            _projectId = dr.GetInt32("JobID");
            _projectName = dr.GetString("JobDescription");
            _projectTypeId = dr.GetInt32("JobTypeID");
            _projectMilestoneId = dr.GetInt32("MilestoneID");
            // Passing the field's EmptyIsMin setting makes a null column an empty date under the
            // field's own convention.
            _milestoneStartDate = dr.GetSmartDate("MilestoneStartDate", _milestoneStartDate.EmptyIsMin);
            _milestoneDueDate = dr.GetSmartDate("MilestoneDueDate", _milestoneDueDate.EmptyIsMin);
            _projectStatusId = dr.GetInt32("StatusID");
            // A null Complete column reads as false through SafeDataReader.
            _isComplete = dr.GetBoolean("Complete");
            _completed = dr.GetSmartDate("CompleteDate", _completed.EmptyIsMin);
            _modifiedBy = dr.GetString("ModifiedBy");
            _projectHistoryDate = dr.GetSmartDate("JobHistoryDate", _projectHistoryDate.EmptyIsMin);
            dr.GetBytes("LastChanged", 0, _timestamp, 0, 8);
            MarkOld();
        }
        #endregion

        #region Data Access

        internal void Insert(SqlConnection cn, Project project)
        {
            // Clean entries are skipped, so saving unchanged history issues no commands.
            if (!IsDirty) return;

            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandText = "spSchedule_JobHistory_Insert";
                cm.CommandType = CommandType.StoredProcedure;
                SqlParameter paramNew = new SqlParameter("@NewID", SqlDbType.Int);
                paramNew.Direction = ParameterDirection.Output;
                cm.Parameters.Add(paramNew);

                // The output parameters are filled only once DoInsertUpdate has executed the
                // command, so the new ID and timestamp are read after it.
                DoInsertUpdate(cm, project);
                _id = (int)cm.Parameters["@NewID"].Value;
                _timestamp = (byte[])cm.Parameters["@NewLastChanged"].Value;
            }
            // DoInsertUpdate does not mark the object old, so it is done here; after that a later
            // save goes through Update.
            MarkOld();
        }

        internal void Update(SqlConnection cn, Project project)
        {
            // The database is touched only when the entry is dirty, but MarkOld runs either way.
            if (this.IsDirty)
            {
                using (SqlCommand cm = cn.CreateCommand())
                {
                    cm.CommandText = "spSchedule_JobHistory_Update";
                    cm.CommandType = CommandType.StoredProcedure;
                    cm.Parameters.AddWithValue("@ID", _id);
                    // The ID and the timestamp last read from the row go to the procedure; the
                    // timestamp is then replaced by the new one from @NewLastChanged.
                    cm.Parameters.AddWithValue("@LastChanged", _timestamp);
                    DoInsertUpdate(cm, project);
                    _timestamp = (byte[])cm.Parameters["@NewLastChanged"].Value;
                }
            }
            MarkOld();
        }

        private void DoInsertUpdate(SqlCommand cm, Project project)
        {
            // The parent project's Id is sent as @JobID, not this entry's own ProjectId field.
            cm.Parameters.AddWithValue("@JobID", project.Id);
            cm.Parameters.AddWithValue("@JobDescription", _projectName);
            cm.Parameters.AddWithValue("@JobTypeID", _projectTypeId);
            cm.Parameters.AddWithValue("@MilestoneID", _projectMilestoneId);
            // DBValue sends DBNull for an empty SmartDate, so blank dates are stored as NULL.
            cm.Parameters.AddWithValue("@MilestoneStartDate", _milestoneStartDate.DBValue);
            cm.Parameters.AddWithValue("@MilestoneDueDate", _milestoneDueDate.DBValue);
            cm.Parameters.AddWithValue("@StatusID", _projectStatusId);
            cm.Parameters.AddWithValue("@Complete", _isComplete);
            cm.Parameters.AddWithValue("@CompleteDate", _completed.DBValue);
            cm.Parameters.AddWithValue("@ModifiedBy", _modifiedBy);
            cm.Parameters.AddWithValue("@JobHistoryDate", _projectHistoryDate.DBValue);
            
            // Row-version output parameter; callers read it after ExecuteNonQuery returns.
            SqlParameter paramNewLastChanged = new SqlParameter("@NewLastChanged", SqlDbType.Timestamp);
            paramNewLastChanged.Direction = ParameterDirection.Output;
            cm.Parameters.Add(paramNewLastChanged);
            cm.ExecuteNonQuery();
        }

        internal void DeleteSelf(SqlConnection cn)
        {
            // Only entries that are dirty and already stored are deleted.
            if (!IsDirty) return;
            if (IsNew) return;

            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "spSchedule_JobHistory_Delete";
                cm.Parameters.AddWithValue("@ID", _id);
                cm.ExecuteNonQuery();
            }
            // Marked new afterwards, so a later save inserts the entry again instead of updating a
            // missing row.
            MarkNew();
        }
        #endregion

        #region Nested Criteria class

        /// <summary>
        /// Serializable holder of one ID, fixed at construction and exposed only through a getter.
        /// </summary>
        [Serializable]
        public class Criteria
        {
            int _id;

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
