/*
 * Represents one resource booked on a leave entry, stored as a time row through the Assignment
 * helpers. It is created from a resource and a start/end pair, or read from a reader row, and it
 * keeps the resource's name and email along with computed working hours and value. Changing the
 * resource or either scheduled date recomputes the hours with Assignment.GetWorkHours and the
 * value as hours times the resource's Rate, loading the resource again each time. The parent Leave
 * passes an open connection and itself to Insert, Update or DeleteSelf, and its Id is sent as the
 * job id.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using System.Threading;
using Csla.Data;
using System.ComponentModel;
using System.Security.Permissions;
using System.Security;

namespace EltaRia.BusinessLayer
{
    [Serializable()]
    public class LeaveResource : BusinessBase<LeaveResource>
    {
        #region Business Methods

        private string _firstName = string.Empty;
        private string _lastName = string.Empty;
        private string _email = string.Empty;
        /// <summary>
        /// Time row id: negative while new, then the database id.
        /// </summary>
        private int _timeId = 0;
        private int _resourceId = 0;
        private byte[] _timestamp = new byte[8];
        private SmartDate _scheduledStart;
        private SmartDate _scheduledEnd;
        /// <summary>
        /// Scratch copies that the ScheduledTimeStart and ScheduledTimeEnd getters overwrite on
        /// every read.
        /// </summary>
        private SmartDate _scheduledTimeStart;
        private SmartDate _scheduledTimeEnd;
        /// <summary>
        /// Derived from the dates and the resource rate on every change; when fetched, they are
        /// taken from the row as stored.
        /// </summary>
        private decimal _workingHours;
        private decimal _workingValue;

        [DataObjectField(true, true)]
        public int TimeId
        {
            get
            {
                CanReadProperty(true);
                return _timeId;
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
                // Only a different id triggers the reload and recalculation below.
                if (_resourceId != value)
                {
                    _resourceId = value;
                    // Loads the resource on every call to read its name and rate, so each change
                    // costs a fetch.
                    Resource resource = GetResource();
                    _lastName = resource.LastName;
                    _firstName = resource.FirstName;
                    _email = resource.Email;
                    // hours and value may now have changed
                    _workingHours = Convert.ToDecimal(Assignment.GetWorkHours(_scheduledStart.Date, _scheduledEnd.Date));
                    // For example, a Monday from 9:00 to 17:00, with working hours 8:00–17:00 and
                    // a 12:00–13:00 break, gives 8 − 1 = 7 hours; at a Rate of 50 that is a value
                    // of 350.
                    _workingValue = _workingHours * (decimal)resource.Rate;

                    PropertyHasChanged();
                }
            }
        }
        public string FirstName
        {
            get
            {
                CanReadProperty(true);
                return _firstName;
            }
        }

        public string LastName
        {
            get
            {
                CanReadProperty(true);
                return _lastName;
            }
        }

        public string Email
        {
            get
            {
                CanReadProperty(true);
                return _email;
            }
        }

        public string FullName
        {
            get
            {
                // Unlike the other getters, this checks the two named properties itself and throws
                // when either may not be read.
                if (CanReadProperty("FirstName") && CanReadProperty("LastName"))
                {
                    return string.Format("{0} {1}", FirstName, LastName);
                }
                else
                {
                    throw new SecurityException("Property read not allowed");
                }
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
                if (value == null) value = string.Empty;
                // Compares the SmartDate with the new text through SmartDate's string comparison,
                // so setting the same date leaves the object clean.
                if (_scheduledStart != value)
                {
                    _scheduledStart.Text = value;
                    // The new text is applied first, so the recalculation uses the updated start
                    // together with the current end.
                    _workingHours = Convert.ToDecimal(Assignment.GetWorkHours(_scheduledStart.Date, _scheduledEnd.Date));
                    _workingValue = _workingHours * (decimal)GetResource().Rate;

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
                    _workingHours = Convert.ToDecimal(Assignment.GetWorkHours(_scheduledStart.Date, _scheduledEnd.Date));
                    _workingValue = _workingHours * (decimal)GetResource().Rate;

                    PropertyHasChanged();
                }
            }
        }
        public string ScheduledTimeStart
        {
            get 
            {
                CanReadProperty(true);
                // SmartDate is a struct, so this copies it; changing the copy's format leaves
                // _scheduledStart's own text unchanged.
                _scheduledTimeStart = _scheduledStart;
                // "t" is the short time pattern of the current culture, so only the time of day is
                // shown.
                _scheduledTimeStart.FormatString = "t";
                return _scheduledTimeStart.Text; 
            }
        }

        public string ScheduledTimeEnd
        {
            get 
            {
                CanReadProperty(true);
                _scheduledTimeEnd = _scheduledEnd;
                _scheduledTimeEnd.FormatString = "t";
                return _scheduledTimeEnd.Text; 
            }
        }
        public decimal WorkingHours
        {
            get
            {
                CanReadProperty(true);
                return _workingHours;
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

        /// <summary>
        /// Loads the resource by id on every call, without caching.
        /// </summary>
        public Resource GetResource()
        {
            return Resource.GetResource(_resourceId);
        }
        /// <summary>
        /// Equality follows the resource, so two entries for the same resource compare equal under
        /// CSLA.
        /// </summary>
        protected override object GetIdValue()
        {
            return _resourceId;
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
            //none
        }
        #endregion

        #region Factory Methods (called by Leave)

        /// <summary>
        /// Shared counter that gives new entries -1, -2 and so on, even across threads.
        /// </summary>
        private static int _lastNewId = 0;

        internal static LeaveResource NewLeaveResource(int resourceId, DateTime scheduledStart, DateTime scheduledEnd)
        {
            // Loads the resource once for its id, name and email; the constructor then loads it
            // again for the rate.
            return new LeaveResource(Resource.GetResource(resourceId), scheduledStart, scheduledEnd);
        }
        internal static LeaveResource GetResource(SafeDataReader dr)
        {
            return new LeaveResource(dr);
        }

        #endregion
        #region Constructor

        private LeaveResource()
        {
            MarkAsChild();
        }
        private LeaveResource(Resource resource, DateTime scheduledStart, DateTime scheduledEnd)
        {
            MarkAsChild();
            // Temporary negative id until Insert stores the database id.
            _timeId = Interlocked.Decrement(ref _lastNewId);
            _resourceId = resource.Id;
            _lastName = resource.LastName;
            _firstName = resource.FirstName;
            _email = resource.Email;
            // Assigns through the field itself, so the struct is changed in place rather than a
            // copy.
            _scheduledStart.Date = scheduledStart;
            _scheduledEnd.Date = scheduledEnd;
            _workingHours = Convert.ToDecimal(Assignment.GetWorkHours(_scheduledStart.Date, _scheduledEnd.Date));
            // GetResource loads again by the id assigned above to get the rate.
            _workingValue = _workingHours * (decimal)GetResource().Rate;
        }

        #endregion

        #region DataAccess

        private LeaveResource(SafeDataReader dr)
        {
            MarkAsChild();
            Fetch(dr);
        }
        private void Fetch(SafeDataReader dr)
        {
            _timeId = dr.GetInt32("TimeID");
            _resourceId = dr.GetInt32("ResourceID");
            _lastName = dr.GetString("LastName");
            _firstName = dr.GetString("FirstName");
            _email = dr.GetString("Email");
            // Hours and value below are read as stored, not recomputed from these dates.
            _scheduledStart = dr.GetSmartDate("ScheduleStartDate");
            _scheduledEnd = dr.GetSmartDate("ScheduleEndDate");
            _scheduledTimeStart = dr.GetSmartDate("ScheduleStartDate");
            _scheduledTimeEnd = dr.GetSmartDate("ScheduleEndDate");
            _workingHours = dr.GetDecimal("WorkingHours");
            _workingValue = dr.GetDecimal("WorkingValue");
            // Copies up to eight rowversion bytes into the existing buffer.
            dr.GetBytes("LastChanged", 0, _timestamp, 0, 8);
            // A fetched entry is neither new nor dirty.
            MarkOld();
        }

        internal void Insert(SqlConnection cn, Leave leave)
        {
            if (!IsDirty) return;

            // The out argument writes the new database id straight into _timeId, replacing the
            // temporary id; leave.Id is passed as the project id.
            _timestamp = Assignment.AddAssignment(cn, leave.Id, _resourceId,
                _scheduledStart, _scheduledEnd, _workingHours, _workingValue,
                _timestamp, out _timeId);
            // Clears the new and dirty flags, so the next save goes to Update.
            MarkOld();
        }

        internal void Update(SqlConnection cn, Leave leave)
        {
            if (!IsDirty) return;

            // Sends the version read or returned last, and keeps the new version that comes back.
            _timestamp = Assignment.UpdateAssignment(cn, _timeId, leave.Id, _resourceId, 
                _scheduledStart, _scheduledEnd, _workingHours, _workingValue, 
                _timestamp);
            MarkOld();
        }

        internal void DeleteSelf(SqlConnection cn, Leave leave)
        {
            // if we're not dirty then don't update the database
            if (!IsDirty) return;

            // if we're new then don't update the database
            if (IsNew) return;

            // tell the database to delete us
            Assignment.RemoveAssignment(cn, _timeId);
            // Marks the entry new again, so saving it after the delete would insert it.
            MarkNew();
        }
        #endregion
    }
}
