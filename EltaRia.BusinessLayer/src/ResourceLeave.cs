/*
 * A leave booking held as an editable child of ResourceLeaves, made of a leave type, a start and
 * end, and the working hours and value derived from them. Changing the start or end recomputes the
 * hours with Assignment.GetWorkHours and the value from the owning resource's Rate, reached
 * through the parent list. New bookings get temporary negative TimeIds until Insert stores them
 * through Assignment and receives the real id. Update and DeleteSelf also go through Assignment,
 * and each write ends with MarkOld or MarkNew.
 */
using Csla;
using Csla.Core;
using Csla.Data;
using System;
using System.Data.SqlClient;
using System.Threading;

namespace EltaRia.BusinessLayer {

  [Serializable()]
  public class ResourceLeave : BusinessBase<ResourceLeave> {
    #region Fields

    private int _timeId;
    private int _leaveId;
    private string _leaveName = string.Empty;
    private SmartDate _scheduledStart;
    private SmartDate _scheduledEnd;
    private SmartDate _scheduledTimeStart;
    private SmartDate _scheduledTimeEnd;
    private decimal _workingHours;
    private decimal _workingValue;
    private byte[] _timestamp = new byte[8];
    /// <summary>
    /// Shared by all instances in the process and only ever decremented, so new unsaved bookings
    /// get -1, -2, -3 and never clash with each other.
    /// </summary>
    private static int _lastNewId;

    #endregion

    #region Business Properties

    public int TimeId {
      get {
        CanReadProperty(true);
        return _timeId;
      }
    }

    public int LeaveId {
      get {
        CanReadProperty(true);
        return _leaveId;
      }
    }

    public string LeaveName {
      get {
        CanReadProperty(true);
        return _leaveName;
      }
    }

    public string ScheduledStart {
      get {
        CanReadProperty(true);
        return _scheduledStart.Text;
      }
      set {
        CanWriteProperty(true);
        if (value == null) value = string.Empty;
        // Compares the current date with the new text, so assigning the same text again does not
        // mark the object as changed.
        if (_scheduledStart != value) {
          _scheduledStart.Text = value;
          // The end is set equal to the new start first, so the hours and value recalculated here
          // belong to the same range that the start and end show.
          _scheduledEnd = _scheduledStart;
          _workingHours = (decimal)Assignment.GetWorkHours(_scheduledStart.Date, _scheduledEnd.Date);
          // The booking must sit in a ResourceLeaves list whose Parent is set. For example, 8
          // working hours at a Rate of 50 give a value of 400.
          _workingValue = _workingHours * (decimal)((ResourceLeaves)Parent).Parent.Rate;
          PropertyHasChanged();
        }
      }
    }

    public string ScheduledEnd {
      get {
        CanReadProperty(true);
        return _scheduledEnd.Text;
      }
      set {
        CanWriteProperty(true);
        if (value == null) value = string.Empty;
        if (_scheduledEnd != value) {
          _scheduledEnd.Text = value;
          // Only the end changes here; the start is kept, and the hours and value are recomputed
          // from the pair.
          _workingHours = (decimal)Assignment.GetWorkHours(_scheduledStart.Date, _scheduledEnd.Date);
          _workingValue = _workingHours * (decimal)((ResourceLeaves)Parent).Parent.Rate;
          PropertyHasChanged();
        }
      }
    }

    public string ScheduledTimeStart {
      get {
        CanReadProperty(true);

        _scheduledTimeStart = _scheduledStart;
        _scheduledTimeStart.FormatString = "t";
        return _scheduledTimeStart.Text;
      }
    }

    public string ScheduledTimeEnd {
      get {
        CanReadProperty(true);

        _scheduledTimeEnd = _scheduledEnd;
        _scheduledTimeEnd.FormatString = "t";
        return _scheduledTimeEnd.Text;
      }
    }

    public double WorkingHours {
      get {
        CanReadProperty(true);
        return (double)_workingHours;
      }
    }

    public decimal WorkingValue {
      get {
        CanReadProperty(true);
        return _workingValue;
      }
    }

    public Leave GetLeave() {
      return Leave.GetLeave(_leaveId);
    }

    #endregion

    #region Business Methods

    /// <summary>
    /// Identity is the TimeId, so two bookings of the same leave type still compare as
    /// different.
    /// </summary>
    protected override object GetIdValue() {
      return _timeId;
    }

    #endregion

    #region Validation Rules

    protected override void AddBusinessRules() {
    }

    #endregion

    #region Authorization Rules

    protected override void AddAuthorizationRules() {
    }

    #endregion

    #region Contructor
		
    private ResourceLeave() {
      // require use of factory methods
      MarkAsChild();
    }

    private ResourceLeave(Leave leave, DateTime scheduledStart, DateTime scheduledEnd, int resourceId) {
      // require use of factory methods
      MarkAsChild();

      // Interlocked makes the decrement atomic, so bookings created on different threads still get
      // distinct temporary ids.
      _timeId = Interlocked.Decrement(ref _lastNewId);
      _leaveId = leave.Id;
      _leaveName = leave.Name;

      _scheduledStart.Date = scheduledStart;
      _scheduledEnd.Date = scheduledEnd;
      _workingHours = (decimal)Assignment.GetWorkHours(_scheduledStart.Date, _scheduledEnd.Date);
      // The booking is not yet attached to a parent list, so the rate comes from loading the
      // resource by id instead of through Parent.
      _workingValue = _workingHours * (decimal)Resource.GetResource(resourceId).Rate;
    }

    #endregion

    #region Factory Methods

    internal static ResourceLeave NewResourceLeave(int leaveId, DateTime scheduledStart, DateTime scheduledEnd, int resourceId) {
      return new ResourceLeave(Leave.GetLeave(leaveId), scheduledStart, scheduledEnd, resourceId);
    }

    internal static ResourceLeave GetResourceLeave(SafeDataReader dr) {
      return new ResourceLeave(dr);
    }

    #endregion

    #region Constructors

    private ResourceLeave(SafeDataReader dr) {
        MarkAsChild();
      Fetch(dr);
    }

    #endregion

    #region DataAccess

    private void Fetch(SafeDataReader dr) {
      // value properties
      _timeId = dr.GetInt32("TimeID");
      _leaveId = dr.GetInt32("JobID");
      _leaveName = dr.GetString("JobDescription");
      _scheduledStart = dr.GetSmartDate("ScheduleStartDate");
      _scheduledEnd = dr.GetSmartDate("ScheduleEndDate");
      // The hours and value are taken as stored, not recomputed from the dates or the current
      // rate.
      _workingHours = dr.GetDecimal("WorkingHours");
      _workingValue = dr.GetDecimal("WorkingValue");
      // Reads the 8-byte LastChanged value, which Insert and Update pass back and then replace
      // with the value they return.
      dr.GetBytes("LastChanged", 0, _timestamp, 0, 8);

      // Marks the loaded booking as existing and unchanged, so Update skips it until something
      // changes.
      MarkOld();
    }

    internal void Insert(SqlConnection cn, Resource resource) {
      // Unchanged bookings are not written. AddAssignment fills _timeId through its out parameter,
      // replacing the temporary negative id.
      if (!IsDirty) return;

      // insert calls sproc
      _timestamp = Assignment.AddAssignment(cn, _leaveId, resource.Id, _scheduledStart, _scheduledEnd,
        _workingHours, _workingValue, _timestamp, out _timeId);

      MarkOld();
    }

    internal void Update(SqlConnection cn, Resource resource) {
      if (!IsDirty) return;

      // update calls sproc
      _timestamp = Assignment.UpdateAssignment(cn, TimeId, _leaveId, resource.Id, _scheduledStart, _scheduledEnd,
        _workingHours, _workingValue, _timestamp);

      MarkOld();
    }

    internal void DeleteSelf(SqlConnection cn, Resource resource) {
      if (!IsDirty) return;

      // A new booking was never stored, so there is nothing to remove.
      if (IsNew) return;

      Assignment.RemoveAssignment(cn, _timeId);
      // After the row is removed, the object is flagged as new, matching its absence from the
      // database.
      MarkNew();
    }

    #endregion
  }

}
