/*
 * Holds a read-only summary of one project row. The internal constructor copies each column of the
 * reader's current row into a private field, so the reader must already be positioned on a row.
 * The getters then return those fields without any read-permission check. The job id serves as the
 * object's identity through GetIdValue, and ToString gives the job description.
 */
using System;
using EltaRia.BusinessLayer.Rules;
using Csla.Core;
using Csla;

namespace EltaRia.BusinessLayer {
  /// <summary>
  /// Read-only summary of a project, built from one row of the data reader.
  /// </summary>
  [Serializable()]
  public class ProjectInfo : ReadOnlyBase<ProjectInfo> {
    #region Private Fields

    /// <summary>
    /// Filled from JobID and also returned by GetIdValue, so it is the value the base class uses as
    /// this object's identity.
    /// </summary>
    private int _id;
    private string _name;
    private int _clientId;
    private int _projectTypeId;
    private int _inChargeId;
    private int _projectStatusId;
    private int _projectMilestoneId;
    private SmartDate _milestoneStartDate;
    private SmartDate _milestoneDueDate;
    private int _engagementPartnerId;
    private SmartDate _startDate;
    private SmartDate _endDate;
    private SmartDate _scheduledStartDate;
    private SmartDate _scheduledEndDate;
    private SmartDate _fiscalYearDate;
    /// <summary>
    /// Always starts as a new empty list; the constructor never fills it from the reader.
    /// </summary>
    private ProjectResourceList _resources = ProjectResourceList.NewProjectResourceList();

    #endregion

    #region Constructor and Init

    /// <summary>
    /// Private, so code outside the class can build instances only through the internal reader
    /// constructor.
    /// </summary>
    private ProjectInfo() { }

    /// <summary>
    /// Creates an instance from a DataReader.
    /// </summary>
    /// <param name="dr"></param>
    internal ProjectInfo(Csla.Data.SafeDataReader dr) {
      // The columns use job wording: JobID, JobDescription and JobTypeID become the project id,
      // name and type id.
      _id = dr.GetInt32("JobID");
      _name = dr.GetString("JobDescription");
      _clientId = dr.GetInt32("ClientID");
      _projectTypeId = dr.GetInt32("JobTypeID");
      _inChargeId = dr.GetInt32("InChargeID");
      _projectStatusId = dr.GetInt32("StatusId");
      _projectMilestoneId = dr.GetInt32("MilestoneId");
      _milestoneStartDate = dr.GetSmartDate("MilestoneStartDate");
      _milestoneDueDate = dr.GetSmartDate("MilestoneDueDate");
      // Every read is by column name, so the order of these assignments does not depend on the
      // column order of the query.
      _engagementPartnerId = dr.GetInt32("EngagementPartnerID");
      _startDate = dr.GetSmartDate("StartDate");
      _endDate = dr.GetSmartDate("EndDate");
      // The scheduled dates come from the Actual columns.
      _scheduledStartDate = dr.GetSmartDate("ActualStartDate");
      _scheduledEndDate = dr.GetSmartDate("ActualEndDate");
      _fiscalYearDate = dr.GetSmartDate("FiscalYearDate");
    }
    #endregion

    #region Business Properties

    public int Id {
      get {
        return _id;
      }
    }

    public string Name {
      get {
        return _name;
      }
    }

    public int ClientId {
      get {
        return _clientId;
      }
    }

    public int ProjectTypeId {
      get {
        return _projectTypeId;
      }
    }

    public int InChargeId {
      get {
        return _inChargeId;
      }
    }

    /// <summary>
    /// The value comes straight from the StatusId column and is not checked against any list of
    /// statuses.
    /// </summary>
    public int ProjectStatusId {
      get {
        return _projectStatusId;
      }
    }

    public int ProjectMilestoneId {
      get {
        return _projectMilestoneId;
      }
    }

    public SmartDate MilestoneStartDate {
      get {
        return _milestoneStartDate;
      }
    }

    public SmartDate MilestoneDueDate {
      get {
        return _milestoneDueDate;
      }
    }

    public int EngagementPartnerId {
      get {
        return _engagementPartnerId;
      }
    }

    public SmartDate StartDate {
      get {
        return _startDate;
      }
    }

    public SmartDate EndDate {
      get {
        return _endDate;
      }
    }

    public SmartDate ScheduledStartDate {
      get {
        return _scheduledStartDate;
      }
    }

    public SmartDate ScheduledEndDate {
      get {
        return _scheduledEndDate;
      }
    }

    public SmartDate FiscalYearDate {
      get {

        // Setting the format in the getter changes the stored field too, so every read shows month
        // and year, for example "Mar 2024".
        _fiscalYearDate.FormatString = "MMM yyyy";
        return _fiscalYearDate;
      }
    }

    /// <summary>
    /// Each read returns the same list instance, so items a caller adds are still there on later
    /// reads.
    /// </summary>
    public ProjectResourceList Resources {
      get {
        return _resources;
      }
    }
    #endregion

    #region Object Override Methods

    protected override object GetIdValue() {
      return _id;
    }

    /// <summary>
    /// Returns the value read from JobDescription, the same one that Name exposes.
    /// </summary>
    public override string ToString() {
      return _name;
    }
    #endregion
  }
}
