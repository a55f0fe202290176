/*
 * A read-only snapshot of one scheduled project assignment, filled once from a data reader row and
 * exposed through getters that check read permission. ScheduledTimeStart and ScheduledTimeEnd
 * derive their text from the start and end dates formatted as short times. Identity for equality
 * comes from the TimeId.
 */
using System;
using EltaRia.BusinessLayer.Rules;
using Csla.Core;
using Csla;

namespace EltaRia.BusinessLayer {
  [Serializable()]
  public class ResourceAssignmentInfo : ReadOnlyBase<ResourceAssignmentInfo> {
    #region Private Fields

    private int _timeId;
    private int _projectId;
    private string _projectName = String.Empty;
    private SmartDate _scheduledStart;
    private SmartDate _scheduledEnd;
    private SmartDate _scheduledTimeStart;
    private SmartDate _scheduledTimeEnd;
    private int _timeBarStyleIndex;
    private int _timeBarFillStyle;

    #endregion

    #region Constructor and Init

    private ResourceAssignmentInfo() { }

    /// <summary>
    /// Creates an instance from a DataReader.
    /// </summary>
    /// <param name="dr"></param>
    private ResourceAssignmentInfo(Csla.Data.SafeDataReader dr) {
      Fetch(dr);
    }
    #endregion

    #region Business Properties

    public int TimeId {
      get {
        return _timeId;
      }
    }

    public int ProjectId {
      get {
        CanReadProperty(true);
        return _projectId;
      }
    }

    public string ProjectName {
      get {
        CanReadProperty(true);
        return _projectName;
      }
    }

    public SmartDate ScheduledStart {
      get {
        CanReadProperty(true);
        return _scheduledStart;
      }
    }

    public SmartDate ScheduledEnd {
      get {
        CanReadProperty(true);
        return _scheduledEnd;
      }
    }

    public string ScheduledTimeStart {
      get {
        CanReadProperty(true);

        // Each read overwrites this field from the start date and applies the short time pattern
        // "t", so the value loaded in Fetch is replaced. For example, a start of 9:30 returns
        // "9:30 AM" under an en-US culture.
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

    public int TimeBarStyleIndex {
      get {
        CanReadProperty(true);
        return _timeBarStyleIndex;
      }
    }

    public int TimeBarFillStyle {
      get {
        CanReadProperty(true);
        return _timeBarFillStyle;
      }
    }

    #endregion

    #region Object Override Methods

    /// <summary>
    /// Equality in the base class uses this value, so two rows with the same TimeID count as the
    /// same item.
    /// </summary>
    protected override object GetIdValue() {
      return _timeId;
    }

    public override string ToString() {
      return _projectName;
    }

    #endregion

    #region Shared Methods

    /// <summary>
    /// Reads only the current row; the caller advances the reader.
    /// </summary>
    internal static ResourceAssignmentInfo GetResourceAssignment(Csla.Data.SafeDataReader dr) {
      return new ResourceAssignmentInfo(dr);
    }
    #endregion

    #region From DataAccess

    private void Fetch(Csla.Data.SafeDataReader dr) {
      // value properties
      _timeId = dr.GetInt32("TimeID");
      // The project fields come from the JobID and JobDescription columns.
      _projectId = dr.GetInt32("JobID");
      _projectName = dr.GetString("JobDescription");
      _scheduledStart = dr.GetSmartDate("ScheduleStartDate");
      _scheduledEnd = dr.GetSmartDate("ScheduleEndDate");
      // These are loaded from the same columns as the dates; the time getters reassign them on
      // read.
      _scheduledTimeStart = dr.GetSmartDate("ScheduleStartDate");
      _scheduledTimeEnd = dr.GetSmartDate("ScheduleEndDate");
      _timeBarStyleIndex = dr.GetInt32("TimeBarStyleIndex");
      _timeBarFillStyle = dr.GetInt32("TimeBarFillStyle");
    }

    #endregion
  }
}
