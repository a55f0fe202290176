/*
 * Holds one scheduled assignment of a resource to a project as a CSLA child object. It is either
 * created in memory with a temporary negative id or loaded from a data reader row. Changing the
 * start or end text recomputes the working hours through Assignment.GetWorkHours, and the working
 * value from the rate of the owning collection's parent. The owning code calls Insert, Update or
 * DeleteSelf with an open connection. Each of these does nothing unless the object is dirty, and
 * add and update keep the returned row version so the next save can send it back.
 */
using System;
using System.Data.SqlClient;
using System.Threading;

using Csla;
using DLS=Csla.Data.SafeDataReader;

namespace EltaRia.BusinessLayer
{
    /// <summary>
    /// A scheduled assignment of a resource to a project.
    /// </summary>
    [Serializable]
    public class ResourceAssignment : BusinessBase<ResourceAssignment>
    {
        #region Fields

        private int _timeId;
        private int _projectId;
        private SmartDate _scheduledStart;
        private SmartDate _scheduledEnd;
        private SmartDate _scheduledTimeStart;
        private SmartDate _scheduledTimeEnd;
        private decimal _workingHours;
        private decimal _workingValue;
        /// <summary>
        /// Shared counter for temporary ids. It starts at zero, so the first new assignment gets -1
        /// and the next gets -2, and new objects never clash with stored ids until Insert replaces
        /// them.
        /// </summary>
        private static int _lastNewId;
        private string _projectName = string.Empty;
        /// <summary>
        /// Row version read from the LastChanged column. It is passed to each add or update call
        /// and replaced by the value that call returns.
        /// </summary>
        private byte[] _timestamp = new byte[8];

        #endregion

        #region Business Methods

        public int TimeId
        {
            get
            {
                CanReadProperty(true);
                return _timeId;
            }
        }

        public int ProjectId
        {
            get
            {
                CanReadProperty(true);
                return _projectId;
            }
        }

        public string ProjectName
        {
            get
            {
                CanReadProperty(true);
                return _projectName;
            }
        }

        public string ScheduledStart
        {
            get
            {
                CanReadProperty(true);
                return _scheduledStart.Text;
            }
            set
            {
                CanWriteProperty(true);
                // Null is turned into an empty date text so that the comparison and assignment
                // below always receive a string.
                if (value == null) value = string.Empty;
                if (_scheduledStart != value)
                {
                    _scheduledStart.Text = value;
                    // Hours are recomputed from both dates and then multiplied by the Rate of the
                    // parent of the owning ResourceAssignments. For example, 8 hours at a rate of
                    // 50 gives 400. The cast means the object must sit in such a collection when
                    // this setter runs.
                    _workingHours = (decimal)Assignment.GetWorkHours(_scheduledStart.Date, _scheduledEnd.Date);
                    _workingValue = _workingHours * (decimal)((ResourceAssignments)Parent).Parent.Rate;
                    PropertyHasChanged();
                }
            }
        }

        public string ScheduledEnd
        {
            get
            {
                CanReadProperty(true);
                return _scheduledEnd.Text;
            }
            set
            {
                CanWriteProperty(true);
                if (value == null) value = string.Empty;
                if (_scheduledEnd != value)
                {
                    _scheduledEnd.Text = value;
                    // Same recalculation as in ScheduledStart, so hours and value follow whichever
                    // end of the range changed.
                    _workingHours = (decimal)Assignment.GetWorkHours(_scheduledStart.Date, _scheduledEnd.Date);
                    _workingValue = _workingHours * (decimal)((ResourceAssignments)Parent).Parent.Rate;
                    PropertyHasChanged();
                }
            }
        }

        public string ScheduledTimeStart
        {
            get
            {
                CanReadProperty(true);
                // Copies the start date into a separate field and gives that copy the "t" format,
                // so the time of day is returned while _scheduledStart keeps its own format.
                _scheduledTimeStart = _scheduledStart;
                _scheduledTimeStart.FormatString = "t";
                return _scheduledTimeStart.Text;
            }
        }

        public string ScheduledTimeEnd
        {
            get
            {
                CanReadProperty(true);
                // Same as ScheduledTimeStart, but for the end date.
                _scheduledTimeEnd = _scheduledEnd;
                _scheduledTimeEnd.FormatString = "t";
                return _scheduledTimeEnd.Text;
            }
        }

        public double WorkingHours
        {
            get
            {
                CanReadProperty(true);
                return (double)_workingHours;
            }
        }

        public decimal WorkingValue
        {
            get
            {
                CanReadProperty(true);
                return _workingValue;
            }
        }

        public Project GetProject()
        {
            return Project.GetProject(_projectId);
        }

        /// <summary>
        /// The time id identifies the object. For unsaved objects it is the negative temporary id.
        /// </summary>
        protected override object GetIdValue()
        {
            return _timeId;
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

        internal static ResourceAssignment NewResourceAssignment(int projectId, DateTime scheduledStart, DateTime scheduledEnd, int resourceId)
        {
            return new ResourceAssignment(Project.GetProject(projectId), scheduledStart, scheduledEnd, resourceId);
        }

        internal static ResourceAssignment GetResourceAssignment(DLS dr)
        {
            return new ResourceAssignment(dr);
        }

        #endregion

        #region Constructors

        private ResourceAssignment()
        {
            MarkAsChild();
        }

        private ResourceAssignment(Project project, DateTime scheduledStart, DateTime scheduledEnd, int resourceId)
        {
            MarkAsChild();
            // Interlocked keeps temporary ids distinct when several threads create assignments at
            // once.
            _timeId = Interlocked.Decrement(ref _lastNewId);
            _projectId = project.Id;
            _projectName = project.Name;
            _scheduledStart.Date = scheduledStart;
            _scheduledEnd.Date = scheduledEnd;
            _workingHours = (decimal)Assignment.GetWorkHours(_scheduledStart.Date, _scheduledEnd.Date);
            // Here the rate comes from the resource fetched by id, while the setters take it from
            // the parent chain instead.
            _workingValue = _workingHours * (decimal)Resource.GetResource(resourceId).Rate;
        }

        private ResourceAssignment(DLS dr)
        {
            MarkAsChild();
            Fetch(dr);
        }

        #endregion

        #region Data Access

        private void Fetch(DLS dr)
        {
            _timeId = dr.GetInt32("TimeID");
            _projectId = dr.GetInt32("JobID");
            _projectName = dr.GetString("JobDescription");
            _scheduledStart = dr.GetSmartDate("ScheduleStartDate");
            _scheduledEnd = dr.GetSmartDate("ScheduleEndDate");
            _workingHours = dr.GetDecimal("WorkingHours");
            _workingValue = dr.GetDecimal("WorkingValue");
            // Copies exactly 8 bytes of the row version into the preallocated buffer.
            dr.GetBytes("LastChanged", 0, _timestamp, 0, 8);
            // Marks the loaded object as not new and not dirty, so saving it without edits writes
            // nothing.
            MarkOld();
        }

        internal void Insert(SqlConnection cn, Resource resource)
        {
            // if we're not dirty then don't update the database
            if (!this.IsDirty) return;

            // The database id comes back through the out parameter and replaces the temporary
            // negative id.
            _timestamp = Assignment.AddAssignment(cn, _projectId, resource.Id, _scheduledStart, _scheduledEnd, _workingHours, _workingValue, _timestamp, out _timeId);
            MarkOld();
        }

        internal void Update(SqlConnection cn, Resource resource)
        {
            // if we're not dirty then don't update the database
            if (!this.IsDirty) return;

            // The stored version goes in with the update and the new version replaces it, ready
            // for the next save.
            _timestamp = Assignment.UpdateAssignment(cn, TimeId, _projectId, resource.Id, _scheduledStart, _scheduledEnd, _workingHours, _workingValue, _timestamp);
            MarkOld();
        }

        internal void DeleteSelf(SqlConnection cn, Resource resource)
        {
            // if we're not dirty then don't update the database
            if (!this.IsDirty) return;

            // if we're new then don't update the database
            if (this.IsNew) return;

            // Only a dirty object that is already stored reaches this call. Afterwards it is
            // marked new, since its row no longer exists.
            Assignment.RemoveAssignment(cn, _timeId);
            MarkNew();
        }

        #endregion
    }
}
