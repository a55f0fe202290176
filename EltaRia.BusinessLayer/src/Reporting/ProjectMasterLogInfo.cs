/*
 * Holds one read-only row of a project master log report: project and client details, budgeted,
 * scheduled and prior hours and fees, contact details, key dates, and a log entry with its
 * milestone text. The internal constructor fills every value once from a SafeDataReader row, and
 * the object exposes them through getters only. Dates are kept as SmartDate and exposed as their
 * Text, so a date whose SmartDate is empty comes out as an empty string. The object identifies
 * itself, and prints, by project name.
 */
using System;
using Csla;
using Csla.Data;

namespace EltaRia.BusinessLayer.Reporting
{
    /// <summary>
    /// Derives from ReadOnlyBase, so it has no setters, dirty tracking or save methods; callers
    /// only read it.
    /// </summary>
    [Serializable()]
    public class ProjectMasterLogInfo : ReadOnlyBase<ProjectMasterLogInfo>
    {
        #region Business Methods

        private string _projectName;
        private string _clientNumber;
        private string _clientName;
        private string _projectType;
        private int _yearEnd;
        private string _inChargeName;
        private string _engagementPartnerName;
        /// <summary>
        /// SmartDate values can be empty; the matching properties return them as Text strings
        /// instead of DateTime values.
        /// </summary>
        private SmartDate _preferredStart;
        private SmartDate _preferredEnd;
        private string _projectStatus;
        private SmartDate _actualStart;
        private SmartDate _actualEnd;
        private SmartDate _completeDate;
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
        private SmartDate _logDate;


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

        /// <summary>
        /// Year end is kept as the integer from the YearEnd column, not as a date.
        /// </summary>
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
        /// Returns the date's Text, which is an empty string for an empty SmartDate, so report
        /// bindings need no null checks.
        /// </summary>
        public string PreferredStart
        {
            get { return _preferredStart.Text; }
        }

        public string PreferredEnd
        {
            get { return _preferredEnd.Text; }
        }

        public string ActualStart
        {
            get { return _actualStart.Text; }
        }

        public string ActualEnd
        {
            get { return _actualEnd.Text; }
        }

        public string CompleteDate
        {
            get { return _completeDate.Text; }
        }

        public string OtherDate1
        {
            get { return _otherDate1.Text; }
        }

        public string OtherDate2
        {
            get { return _otherDate2.Text; }
        }

        public string OtherDate3
        {
            get { return _otherDate3.Text; }
        }

        public string OtherDate4
        {
            get { return _otherDate4.Text; }
        }

        public string OtherDate5
        {
            get { return _otherDate5.Text; }
        }

        public string OtherDate6
        {
            get { return _otherDate6.Text; }
        }

        /// <summary>
        /// Estimated hours and fee come from the BudgetHours and BudgetAmount columns;
        /// SafeDataReader gives zero for a null value.
        /// </summary>
        public decimal EstimatedHours
        {
            get { return _estimatedHours; }
        }

        public decimal EstimatedFee
        {
            get { return _estimatedFee; }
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

        /// <summary>
        /// Contact fields start as empty strings and are overwritten by the reader constructor,
        /// where SafeDataReader turns a null column into an empty string.
        /// </summary>
        private string _contactFirstName = string.Empty;
        public string ContactFirstName
        {
            get { return _contactFirstName; }
        }

        private string _contactLastName = string.Empty;
        public string ContactLastName
        {
            get { return _contactLastName; }
        }

        private string _contactPhone = string.Empty;
        public string ContactPhone
        {
            get { return _contactPhone; }
        }

        private string _contactFax = string.Empty;
        public string ContactFax
        {
            get { return _contactFax; }
        }

        private string _contactEmail = string.Empty;
        public string ContactEmail
        {
            get { return _contactEmail; }
        }

        private string _contactMobile = string.Empty;
        public string ContactMobile
        {
            get { return _contactMobile; }
        }

        private string _contactNotes = string.Empty;
        public string ContactNotes
        {
            get { return _contactNotes; }
        }

        /// <summary>
        /// Read from the LocationDescription column, so it holds the location's text rather than a
        /// key.
        /// </summary>
        public string Location
        {
            get { return _location; }
        }

        public string FiscalYear
        {
            get { return _fiscalYear.Text; }
        }

        /// <summary>
        /// False when the Complete column is null, because SafeDataReader maps null booleans to
        /// false.
        /// </summary>
        public bool Complete
        {
            get { return _complete; }
        }

        private string _logComments = string.Empty;
        public string LogComments
        {
            get { return _logComments; }
        }

        /// <summary>
        /// Text of the JobLogDate column; empty when that column is null.
        /// </summary>
        public string LogDate
        {
            get { return _logDate.Text; }
        }

        private string _milestoneDescription = string.Empty;
        public string MilestoneDescription
        {
            get { return _milestoneDescription; }
        }

        /// <summary>
        /// The base class uses this value as the object's identity. Rows of the same project share
        /// it, since only the project name is returned.
        /// </summary>
        protected override object GetIdValue()
        {
            return _projectName;
        }

        /// <summary>
        /// Lets a bound list of these objects show the project name when no display member is set.
        /// </summary>
        public override string ToString()
        {
            return _projectName;
        }

        #endregion

        #region Factory Methods

        /// <summary>
        /// Private, so code outside the class cannot create an instance without a reader row.
        /// </summary>
        private ProjectMasterLogInfo()
        { }

        /// <summary>
        /// Copies one result-set row, and every named column must be present or the lookup fails.
        /// Several column names differ from the property names, such as PriorAmount for PriorFee,
        /// ActualStartDate for ActualStart and Comments for LogComments.
        /// </summary>
        internal ProjectMasterLogInfo(SafeDataReader dr)
        {
            _projectName = dr.GetString("ProjectName");
            _clientNumber = dr.GetString("ClientNumber");
            _clientName = dr.GetString("ClientName");
            _projectType = dr.GetString("ProjectType");
            _yearEnd = dr.GetInt32("YearEnd");
            _inChargeName = dr.GetString("InChargeName");
            _engagementPartnerName = dr.GetString("EngagementPartnerName");
            _preferredStart = dr.GetSmartDate("PreferredStart");
            _preferredEnd = dr.GetSmartDate("PreferredEnd");
            _actualStart = dr.GetSmartDate("ActualStartDate");
            _actualEnd = dr.GetSmartDate("ActualEndDate");
            _completeDate = dr.GetSmartDate("CompleteDate");
            _estimatedHours = dr.GetDecimal("BudgetHours");
            _estimatedFee = dr.GetDecimal("BudgetAmount");
            _priorHours = dr.GetDecimal("PriorHours");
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
            _location = dr.GetString("LocationDescription");
            // Passing the field's own EmptyIsMin setting keeps the reader's null handling in step
            // with how that SmartDate treats an empty value.
            _reporting = dr.GetSmartDate("ReportingDate", _reporting.EmptyIsMin);
            _inventoryCount = dr.GetSmartDate("InventoryCountDate", _inventoryCount.EmptyIsMin);
            _debtorsCirculation = dr.GetSmartDate("DebtorsCircDate", _debtorsCirculation.EmptyIsMin);
            _fiscalYear = dr.GetSmartDate("FiscalYearDate", _fiscalYear.EmptyIsMin);
            _otherDate1 = dr.GetSmartDate("OtherDate1", _otherDate1.EmptyIsMin);
            _otherDate2 = dr.GetSmartDate("OtherDate2", _otherDate2.EmptyIsMin);
            _otherDate3 = dr.GetSmartDate("OtherDate3", _otherDate3.EmptyIsMin);
            _otherDate4 = dr.GetSmartDate("OtherDate4", _otherDate4.EmptyIsMin);
            _otherDate5 = dr.GetSmartDate("OtherDate5", _otherDate5.EmptyIsMin);
            _otherDate6 = dr.GetSmartDate("OtherDate6", _otherDate6.EmptyIsMin);
            _projectStatus = dr.GetString("ProjectStatus");
            _complete = dr.GetBoolean("Complete");
            _logComments = dr.GetString("Comments");
            _logDate = dr.GetSmartDate("JobLogDate", _logDate.EmptyIsMin);
            _milestoneDescription = dr.GetString("JobMilestoneDescription");
        }

        #endregion
    }
}
