/*
 * Holds one read-only reporting row that joins a project, its client contact and one assigned
 * resource. Its only data-loading constructor copies every value from a SafeDataReader row,
 * mapping database column names onto fields whose names often differ. All the properties are
 * getters; date fields are kept as SmartDate and handed out as display text, while hours, fees and
 * the resource rate stay numeric. Identity and ToString both come from the project name.
 */
using System;
using System.Text;
using System.Data;
using Csla;
using Csla.Data;
using EltaRia.BusinessLayer.Rules;
using EltaRia.BusinessLayer.Attributes;

namespace EltaRia.BusinessLayer.Reporting
{
  [Serializable()]
  public class ProjectMasterResourceInfo : ReadOnlyBase<ProjectMasterResourceInfo>
  {
        #region Private Fields
    /// <summary>
    /// Contact and resource strings start as string.Empty, while the project strings below have no
    /// initializer; the reader constructor assigns all of them.
    /// </summary>
    private string _contactFirstName = string.Empty;
    private string _contactLastName = string.Empty;
    private string _contactPhone = string.Empty;
    private string _contactFax = string.Empty;
    private string _contactEmail = string.Empty;
    private string _contactMobile = string.Empty;
    private string _contactNotes = string.Empty;

    private string _projectName;
    private string _clientNumber;
    private string _clientName;
    private string _projectType;
    private int _yearEnd;
    private string _inChargeName;
    private string _engagementPartnerName;
    /// <summary>
    /// Dates are kept as SmartDate and exposed only through their Text, so callers receive strings
    /// rather than DateTime values.
    /// </summary>
    private SmartDate _preferredStart;
    private SmartDate _preferredEnd;
    private string _projectStatus;
    private SmartDate _actualStart;
    private SmartDate _actualEnd;
    private SmartDate _completeDate;
    /// <summary>
    /// Hours and fees are decimal, whereas the resource rate further down is a double read with
    /// GetDouble.
    /// </summary>
    private decimal _estimatedHours;
    private decimal _estimatedFee;
    private decimal _scheduledHours;
    private decimal _scheduledFee;
    private decimal _priorHours;
    private decimal _priorFee;
    private string _location;
    private SmartDate _reporting;
    private SmartDate _inventoryCount;
    private SmartDate _debtorsCirculation;
    private SmartDate _fiscalYear;
    private SmartDate _otherDate1;
    private SmartDate _otherDate2;
    private SmartDate _otherDate3;
    private SmartDate _otherDate4;
    private SmartDate _otherDate5;
    private SmartDate _otherDate6;
    private bool _complete;

    private string _resourceCode = string.Empty;
    private string _resourcePreName = string.Empty;
    private string _resourceFirstName = string.Empty;
    private string _resourceLastName = string.Empty;
    private string _resourcePostName = string.Empty;
    private string _resourceFullName = string.Empty;
    private string _resourcePhone = string.Empty;
    private string _resourceFax = string.Empty;
    private string _resourceEmail = string.Empty;
    private string _resourceMobile = string.Empty;
    private string _resourceAddress1 = string.Empty;
    private string _resourceAddress2 = string.Empty;
    private string _resourceCity = string.Empty;
    private string _resourceProvince = string.Empty;
    private string _resourceCountry = string.Empty;
    private string _resourcePostalCode = string.Empty;
    /// <summary>
    /// Read from the ProjectResourceRate column as a double, the only floating-point value in the
    /// row.
    /// </summary>
    private double _resourceRate;
    private SmartDate _resourceStartDate;
    private string _resourcePosition = string.Empty;
    /// <summary>
    /// Dates of this resource's assignment to the project, read from the AssignmentStartDate and
    /// AssignmentEndDate columns, distinct from the resource's own start date above.
    /// </summary>
    private SmartDate _projectResourceStartDate;
    private SmartDate _projectResourceEndDate;
        #endregion
        #region Public Properties

    public string ProjectName
    {
      get { return _projectName; }
    }
    public string ClientNumber
    {
      get { return _clientNumber; }
    }

    public string ClientName
    {
      get { return _clientName; }
    }

    public string ProjectType
    {
      get { return _projectType; }
    }

    public int YearEnd
    {
      get { return _yearEnd; }
    }

    public string InChargeName
    {
      get { return _inChargeName; }
    }

    public string EngagementPartnerName
    {
      get { return _engagementPartnerName; }
    }

    public string ProjectStatus
    {
      get { return _projectStatus; }
    }

    /// <summary>
    /// Returns the SmartDate's text form rather than a date, so sorting on this property sorts
    /// strings, not dates.
    /// </summary>
    public string PreferredStart
    {
      get {
          return _preferredStart.Text;
      }
    }
    public string PreferredEnd
    {
      get
      {
        return _preferredEnd.Text;
      }
    }
    public string ActualStart
    {
      get
      {
        return _actualStart.Text;
      }
    }

    public string ActualEnd
    {
      get
      {
        return _actualEnd.Text;
      }
    }

    public string CompleteDate
    {
      get
      {
        return _completeDate.Text;
      }
    }

    public string OtherDate1
    {
      get
      {
        return _otherDate1.Text;
      }
    }
    public string OtherDate2
    {
      get
      {
        return _otherDate2.Text;
      }
    }

    public string OtherDate3
    {
      get
      {
        return _otherDate3.Text;
      }
    }
    public string OtherDate4
    {
      get
      {
        return _otherDate4.Text;
      }
    }
    public string OtherDate5
    {
      get
      {
        return _otherDate5.Text;
      }
    }
    public string OtherDate6
    {
      get
      {
        return _otherDate6.Text;
      }
    }

    /// <summary>
    /// Filled from the BudgetHours column, so the estimated figures are the stored budget values.
    /// </summary>
    public decimal EstimatedHours
    {
      get
      {
        return _estimatedHours;
      }
    }

    public decimal EstimatedFee
    {
      get
      {
        return _estimatedFee;
      }
    }

    public decimal ScheduledHours
    {
      get { return _scheduledHours; }
    }

    public decimal ScheduledFee
    {
      get { return _scheduledFee; }
    }

    public decimal PriorHours
    {
      get { return _priorHours; }
    }

    public decimal PriorFee
    {
      get { return _priorFee; }
    }
    public string ContactFirstName
    {
      get { return _contactFirstName; }
    }

    public string ContactLastName
    {
      get { return _contactLastName; }
    }

    public string ContactPhone
    {
      get { return _contactPhone; }
    }

    public string ContactFax
    {
      get { return _contactFax; }
    }
    public string ContactMobile
    {
      get { return _contactMobile; }
    }

    public string ContactEmail
    {
      get { return _contactEmail; }
    }

    public string ContactNotes
    {
      get { return _contactNotes; }
    }
    public string Location
    {
      get { return _location; }
    }

    /// <summary>
    /// Text of the date read from the FiscalYearDate column, not a year number.
    /// </summary>
    public string FiscalYear
    {
      get { return _fiscalYear.Text; }
    }

    public bool Complete
    {
      get { return _complete; }
    }

    public string ResourceCode
    {
      get { return _resourceCode; }
    }

    public string ResourcePreName
    {
      get { return _resourcePreName; }
    }

    public string ResourceFirstName
    {
      get { return _resourceFirstName; }
    }

    public string ResourceLastName
    {
      get { return _resourceLastName; }
    }

    public string ResourceFullName
    {
      get { return _resourceFullName; }
    }

    public string ResourcePostName
    {
      get { return _resourcePostName; }
    }

    /// <summary>
    /// Passed through unchanged as a double, unlike the decimal hours and fees.
    /// </summary>
    public double ResourceRate
    {
      get { return _resourceRate; }
    }

    public string ResourcePhone
    {
      get { return _resourcePhone; }
    }

    public string ResourceFax
    {
      get { return _resourceFax; }
    }

    public string ResourceMobile
    {
      get { return _resourceMobile; }
    }

    public string ResourceEmail
    {
      get { return _resourceEmail; }
    }

    public string ResourceAddress1
    {
      get { return _resourceAddress1; }
    }

    public string ResourceAddress2
    {
      get { return _resourceAddress2; }
    }

    public string ResourceCity
    {
      get { return _resourceCity; }
    }

    public string ResourceProvince
    {
      get { return _resourceProvince; }
    }

    public string ResourceCountry
    {
      get { return _resourceCountry; }
    }

    public string ResourcePostalCode
    {
      get { return _resourcePostalCode; }
    }

    public string ResourceStartDate
    {
      get { return _resourceStartDate.Text; }
    }

    public string ResourcePosition
    {
      get { return _resourcePosition; }
    }

    /// <summary>
    /// Comes from the AssignmentStartDate column, not from ProjectResourceStartDate, which feeds
    /// ResourceStartDate instead.
    /// </summary>
    public string ProjectResourceStartDate
    {
      get
      {
        return _projectResourceStartDate.Text;
      }
    }
    public string ProjectResourceEndDate
    {
      get
      {
        return _projectResourceEndDate.Text;
      }
    }

        #endregion
        #region ReadOnlyBase Implementation

        /// <summary>
        /// Uses the project name as the identity, so every row of one project, whatever its
        /// resource, gives the same id value.
        /// </summary>
        protected override object GetIdValue()
    {
      return _projectName;
    }

    /// <summary>
    /// Same value as the id, so a list of these shows each row by project name only.
    /// </summary>
    public override string ToString()
    {
      return _projectName;
    }
        #endregion
        #region Constructor
        /// <summary>
        /// Private, so outside code cannot create an empty row and must go through the reader
        /// constructor.
        /// </summary>
        private ProjectMasterResourceInfo()
        { /* require use of factory methods */ }

        /// <summary>
        /// Copies one row; SafeDataReader turns database nulls into empty strings, zeros and false,
        /// so no field is left null when its column holds null, but a missing column name fails the
        /// read.
        /// </summary>
        internal ProjectMasterResourceInfo(SafeDataReader dr)
        {
            _projectName = dr.GetString("ProjectName");
            _clientNumber = dr.GetString("ClientNumber");
            _clientName = dr.GetString("ClientName");
            _projectType = dr.GetString("ProjectType");
            _yearEnd = dr.GetInt32("YearEnd");
            _inChargeName = dr.GetString("InChargeName");
            _engagementPartnerName = dr.GetString("EngagementPartnerName");
            // These dates use the one-argument GetSmartDate overload, while the later block passes
            // an EmptyIsMin flag.
            _preferredStart = dr.GetSmartDate("PreferredStart");
            _preferredEnd = dr.GetSmartDate("PreferredEnd");
            // Column names do not always match field names: ActualStartDate and ActualEndDate feed
            // _actualStart and _actualEnd.
            _actualStart = dr.GetSmartDate("ActualStartDate");
            _actualEnd = dr.GetSmartDate("ActualEndDate");
            _completeDate = dr.GetSmartDate("CompleteDate");
            
            // Budget columns feed the estimated fields: BudgetHours becomes EstimatedHours and
            // BudgetAmount becomes EstimatedFee.
            _estimatedHours = dr.GetDecimal("BudgetHours");
            _estimatedFee = dr.GetDecimal("BudgetAmount");
            
            _priorHours = dr.GetDecimal("PriorHours");
            // PriorAmount maps to _priorFee, while the scheduled fee column below is named
            // ScheduledFee.
            _priorFee = dr.GetDecimal("PriorAmount");
            _scheduledHours = dr.GetDecimal("ScheduledHours");
            _scheduledFee = dr.GetDecimal("ScheduledFee");
            
            _contactFirstName = dr.GetString("ContactFirstName");
            _contactLastName = dr.GetString("ContactLastName");
            _contactPhone = dr.GetString("ContactPhone");
            _contactFax = dr.GetString("ContactFax");
            _contactEmail = dr.GetString("ContactEmail");
            _contactMobile = dr.GetString("ContactMobile");
            _contactNotes = dr.GetString("ContactNotes");
            // The location text comes from LocationDescription.
            _location = dr.GetString("LocationDescription");

            // Each call passes the field's own current EmptyIsMin flag, so the date read in keeps
            // whatever empty-date rule the field already has.
            _reporting = dr.GetSmartDate("ReportingDate", _reporting.EmptyIsMin);
            _inventoryCount = dr.GetSmartDate("InventoryCountDate", _inventoryCount.EmptyIsMin);
            // The column is DebtorsCircDate, abbreviated unlike the field name.
            _debtorsCirculation = dr.GetSmartDate("DebtorsCircDate", _debtorsCirculation.EmptyIsMin);
            _fiscalYear = dr.GetSmartDate("FiscalYearDate", _fiscalYear.EmptyIsMin);
            _otherDate1 = dr.GetSmartDate("OtherDate1", _otherDate1.EmptyIsMin);
            _otherDate2 = dr.GetSmartDate("OtherDate2", _otherDate2.EmptyIsMin);
            _otherDate3 = dr.GetSmartDate("OtherDate3", _otherDate3.EmptyIsMin);
            _otherDate4 = dr.GetSmartDate("OtherDate4", _otherDate4.EmptyIsMin);
            _otherDate5 = dr.GetSmartDate("OtherDate5", _otherDate5.EmptyIsMin);
            _otherDate6 = dr.GetSmartDate("OtherDate6", _otherDate6.EmptyIsMin);
            _projectStatus = dr.GetString("ProjectStatus");
            // Status is read as free text while Complete is a separate boolean, so the two are not
            // derived from each other here.
            _complete = dr.GetBoolean("Complete");

            // Every resource column carries the ProjectResource prefix, which the fields and
            // properties drop; ProjectResourceCode becomes ResourceCode.
            _resourceCode = dr.GetString("ProjectResourceCode");
            _resourcePreName = dr.GetString("ProjectResourcePreName");
            _resourceFirstName = dr.GetString("ProjectResourceFirstName");
            _resourceLastName = dr.GetString("ProjectResourceLastName");
            _resourcePostName = dr.GetString("ProjectResourcePostName");
            _resourceFullName = dr.GetString("ProjectResourceFullName");
            _resourceRate = dr.GetDouble("ProjectResourceRate");
            _resourcePhone = dr.GetString("ProjectResourcePhone");
            _resourceFax = dr.GetString("ProjectResourceFax");
            _resourceEmail = dr.GetString("ProjectResourceEmail");
            _resourceMobile = dr.GetString("ProjectResourceMobile");

            _resourceAddress1 = dr.GetString("ProjectResourceAddress1");
            _resourceAddress2 = dr.GetString("ProjectResourceAddress2");
            _resourceCity = dr.GetString("ProjectResourceCity");
            _resourceProvince = dr.GetString("ProjectResourceProvince");
            _resourceCountry = dr.GetString("ProjectResourceCountry");
            _resourcePostalCode = dr.GetString("ProjectResourcePostalCode");
            // ProjectResourceStartDate feeds ResourceStartDate, not the ProjectResourceStartDate
            // property, which is filled from AssignmentStartDate two lines below.
            _resourceStartDate = dr.GetSmartDate("ProjectResourceStartDate", _resourceStartDate.EmptyIsMin);
            _resourcePosition = dr.GetString("ProjectResourcePosition");
            _projectResourceStartDate = dr.GetSmartDate("AssignmentStartDate", _projectResourceStartDate.EmptyIsMin);
            _projectResourceEndDate = dr.GetSmartDate("AssignmentEndDate", _projectResourceEndDate.EmptyIsMin);
        }
        #endregion
    }
}
