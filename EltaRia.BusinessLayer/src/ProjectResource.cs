/*
 * Represents one resource's scheduled assignment on a project as a CSLA child object. It is
 * created in one of two ways: from a resource id and two dates, which gives it a temporary
 * negative TimeId, or from a data-reader row, which marks it old. Changing the resource or either
 * date copies resource details and recomputes working hours and working value from
 * Assignment.GetWorkHours and the resource's rate. A parent object persists it by calling Insert,
 * Update or DeleteSelf with an open SqlConnection and the owning Project, and each call returns
 * early for objects that are not dirty.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using Csla;
using Csla.Data;
using Csla.Validation;
using System.ComponentModel;

namespace EltaRia.BusinessLayer
{

    [Serializable()]
    public class ProjectResource : BusinessBase<ProjectResource>
    {
        #region Fields

        private int _timeId;
        private int _resourceId;
        private string _firstName = string.Empty;
        private string _lastName = string.Empty;
        private string _email = string.Empty;
        private SmartDate _scheduledStart;
        private SmartDate _scheduledEnd;
        private SmartDate _scheduledTimeStart;
        private SmartDate _scheduledTimeEnd;
        private decimal _workingHours = 0;
        private decimal _workingValue = 0;
        private bool _requiresEmail = false;

        /// <summary>
        /// Filled from the LastChanged column by Fetch. It is passed to the Assignment add and
        /// update calls and replaced by the byte array they return.
        /// </summary>
        private byte[] _timestamp = new byte[8];
        /// <summary>
        /// Shared by every instance and decremented atomically so unsaved objects get distinct
        /// negative TimeIds: the first new object gets -1, the next -2, and so on.
        /// </summary>
        private static int _lastNewId = 0;

        #endregion

        #region Properties

        /// <summary>
        /// Marks TimeId as the primary key and an identity column for data-binding designers.
        /// </summary>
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
                // Only an actual change reloads the name and email from the looked-up Resource and
                // recomputes hours from the current dates. Working value is hours times rate, so
                // if GetWorkHours returns 16 and the rate is 50, the value is 800.
                if (!_resourceId.Equals(value))
                {
                    _resourceId = value;
                    Resource resource = this.GetResource();
                    _lastName = resource.LastName;
                    _firstName = resource.FirstName;
                    _email = resource.Email;
                    _workingHours = (decimal)Assignment.GetWorkHours(_scheduledStart.Date, _scheduledEnd.Date);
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
                // Checks read permission for both component properties by name and throws
                // SecurityException instead of returning a partial name.
                if (this.CanReadProperty("FirstName") && this.CanReadProperty("LastName"))
                {
                    return string.Format("{0} {1}", this.FirstName, this.LastName);
                }
                else
                {
                    throw new System.Security.SecurityException("Property read not allowed");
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
                // A null value is turned into an empty string before it is compared and assigned
                // to the SmartDate text.
                if (value == null)
                    value = string.Empty;
                if (!_scheduledStart.Equals(value))
                {
                    _scheduledStart.Text = value;
                    // The start-not-after-end rule is registered on both date properties, so the
                    // other date is rechecked here. PropertyHasChanged rechecks this property's
                    // own rules.
                    ValidationRules.CheckRules("ScheduledEnd");
                    _workingHours = (decimal)Assignment.GetWorkHours(_scheduledStart.Date, _scheduledEnd.Date);
                    // GetResource fetches the Resource by id again on every date change to get the
                    // current rate.
                    _workingValue = _workingHours * (decimal)this.GetResource().Rate;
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
                if (value == null)
                    value = string.Empty;
                if (!_scheduledEnd.Equals(value))
                {
                    _scheduledEnd.Text = value;
                    // Mirrors the ScheduledStart setter: the start date's rules are rechecked
                    // because they depend on this end date.
                    ValidationRules.CheckRules("ScheduledStart");
                    _workingHours = (decimal)Assignment.GetWorkHours(_scheduledStart.Date, _scheduledEnd.Date);
                    _workingValue = _workingHours * (decimal)this.GetResource().Rate;
                    PropertyHasChanged();
                }
            }
        }

        public string ScheduledTimeStart
        {
            get
            {
                CanReadProperty(true);
                // Copies the start date into this field on every read and formats it with "t", so
                // the result is the time-of-day part of the same value. Whatever Fetch stored here
                // is overwritten.
                _scheduledTimeStart = this._scheduledStart;
                _scheduledTimeStart.FormatString = "t";
                return _scheduledTimeStart.Text;
            }
        }

        public string ScheduledTimeEnd
        {
            get
            {
                CanReadProperty(true);
                // Same as ScheduledTimeStart, but derived from the end date.
                _scheduledTimeEnd = this._scheduledEnd;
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

        public bool RequiresEmail
        {
            get
            {
                CanReadProperty(true);
                return _requiresEmail;
            }
            set
            {
                CanWriteProperty(true);
                if (!_requiresEmail.Equals(value))
                {
                    _requiresEmail = value;
                    PropertyHasChanged();
                }
            }
        }

        #endregion

        #region Public Methods

        public Resource GetResource()
        {
            return Resource.GetResource(this._resourceId);
        }

        #endregion

        #region Inherited methods

        /// <summary>
        /// CSLA identifies this object by its resource id, not by TimeId.
        /// </summary>
        protected override object GetIdValue()
        {
            return _resourceId;
        }

        protected override void AddBusinessRules()
        {
            // A minimum of 1 means ResourceId 0 breaks the rule, so the object starts invalid
            // until a resource is set.
            ValidationRules.AddRule(CommonRules.IntegerRequired, new CommonRules.IntegerRequiredRuleArgs("ResourceId", "Resource", 1));
            ValidationRules.AddRule(CommonRules.StringRequired, "ScheduledStart", "Scheduled Start Date");
            ValidationRules.AddRule(CommonRules.StringRequired, "ScheduledEnd", "Scheduled End Date");
            // The same method is attached to both dates so the broken-rule message appears on
            // whichever property is checked.
            ValidationRules.AddRule(ScheduledStartDateGTEndDate, "ScheduledStart", "Scheduled Start Date");
            ValidationRules.AddRule(ScheduledStartDateGTEndDate, "ScheduledEnd", "Scheduled End Date");
        }

        private bool ScheduledStartDateGTEndDate(object target, RuleArgs e)
        {
            if (this._scheduledStart > this._scheduledEnd)
            {
                e.Description = "Scheduled start date can't be after end date";
                return false;
            }
            return true;
        }

        protected override void AddAuthorizationRules()
        {
        }

        #endregion

        #region Factory Methods

        public static ProjectResource NewProjectResource(int resourceId, DateTime scheduledStart, DateTime scheduledEnd)
        {
            // Looks up the Resource first so the constructor can copy its details and rate.
            return new ProjectResource(Resource.GetResource(resourceId), scheduledStart, scheduledEnd);
        }

        /// <summary>
        /// Used by a parent while it reads assignment rows; the reader must already be positioned
        /// on a row.
        /// </summary>
        internal static ProjectResource GetResource(SafeDataReader dr)
        {
            return new ProjectResource(dr);
        }

        private ProjectResource()
        {
            // Marks the object as a child, so it is saved through its parent rather than on its
            // own.
            MarkAsChild();
        }

        private ProjectResource(Resource resource, DateTime scheduledStart, DateTime scheduledEnd)
        {
            MarkAsChild();
            // Interlocked keeps the shared counter consistent if objects are created concurrently.
            this._timeId = System.Threading.Interlocked.Decrement(ref _lastNewId);
            this._resourceId = resource.Id;
            this._lastName = resource.LastName;
            this._firstName = resource.FirstName;
            this._email = resource.Email;
            this._scheduledStart.Date = scheduledStart;
            this._scheduledEnd.Date = scheduledEnd;
            this._workingHours = (decimal)Assignment.GetWorkHours(this._scheduledStart.Date, this._scheduledEnd.Date);
            // Reads the rate through a second lookup by id, not from the resource passed in.
            this._workingValue = this._workingHours * (decimal)this.GetResource().Rate;
        }

        private ProjectResource(SafeDataReader dr)
        {
            MarkAsChild();
            Fetch(dr);
        }

        private void Fetch(SafeDataReader dr)
        {
            this._timeId = dr.GetInt32("TimeID");
            this._resourceId = dr.GetInt32("ResourceID");
            this._lastName = dr.GetString("LastName");
            this._firstName = dr.GetString("FirstName");
            this._email = dr.GetString("Email");
            // These column names differ from the property names: ScheduleStartDate maps to
            // ScheduledStart.
            this._scheduledStart = dr.GetSmartDate("ScheduleStartDate");
            this._scheduledEnd = dr.GetSmartDate("ScheduleEndDate");
            this._scheduledTimeStart = dr.GetSmartDate("ScheduleStartDate");
            this._scheduledTimeEnd = dr.GetSmartDate("ScheduleEndDate");
            this._workingHours = dr.GetDecimal("WorkingHours");
            this._workingValue = dr.GetDecimal("WorkingValue");
            // Copies exactly 8 bytes of LastChanged into the timestamp buffer.
            dr.GetBytes("LastChanged", 0, _timestamp, 0, 8);
            // Clears the new and dirty flags so a freshly loaded row is not written back.
            MarkOld();
        }
        #endregion


        #region Internal Methods

        internal void Insert(SqlConnection cn, Project project)
        {
            // Clean objects are not written.
            if (!this.IsDirty)
                return;

            // The out parameter replaces the temporary negative TimeId with the stored one, and
            // the returned timestamp replaces the old one.
            this._timestamp = Assignment.AddAssignment(cn, project.Id, this._resourceId, this._scheduledStart, this._scheduledEnd, this._workingHours, this._workingValue, _timestamp, out this._timeId);
            MarkOld();
        }

        internal void Update(SqlConnection cn, Project project)
        {
            if (!this.IsDirty)
                return;

            // Sends the stored TimeId along with the current dates, hours, value and timestamp,
            // then keeps the returned timestamp.
            this._timestamp = Assignment.UpdateAssignment(cn, this._timeId, project.Id, this._resourceId, this._scheduledStart, this._scheduledEnd, this._workingHours, this._workingValue, _timestamp);
            MarkOld();
        }

        internal void DeleteSelf(SqlConnection cn, Project project)
        {
            // Returns without removing anything when the object is not dirty.
            if (!this.IsDirty)
                return;
            // A new object was never stored, so it has no row to remove.
            if (this.IsNew)
                return;
            Assignment.RemoveAssignment(cn, this._timeId);
            // After removal the object is marked new, so a later save would insert it again rather
            // than update it.
            MarkNew();
        }
        #endregion
    }
}
