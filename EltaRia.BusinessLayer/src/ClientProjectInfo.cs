/*
 * Holds a read-only snapshot of one client project row, built only by GetProject from a
 * SafeDataReader positioned on that row. Dates are kept as SmartDate values and returned as text,
 * hours and amounts as decimals, and related records as integer IDs. Every getter except ProjectId
 * and Name first calls CanReadProperty(true), which throws when authorization rules deny reading
 * that property. The project ID serves as the object's identity, and the name as its display text.
 */
using System;
using System.Data;
using Csla;
using Csla.Data;
using System.Data.SqlClient;

namespace EltaRia.BusinessLayer
{
    [Serializable]
    public class ClientProjectInfo : ReadOnlyBase<ClientProjectInfo>
    {
        #region Business Methods

        /// <summary>
        /// Filled from the JobID column; GetIdValue also returns this value.
        /// </summary>
        int _projectId;
        string _name = string.Empty;
        /// <summary>
        /// Preferred dates come from StartDate and EndDate; scheduled dates come from
        /// ActualStartDate and ActualEndDate.
        /// </summary>
        SmartDate _preferredStart;
        SmartDate _preferredEnd;
        SmartDate _scheduledStart;
        SmartDate _scheduledEnd;
        /// <summary>
        /// Estimated values come from BudgetHours and BudgetAmount, scheduled ones from
        /// ScheduledHours and ScheduledAmount, and prior ones from PriorHours and PriorAmount.
        /// </summary>
        decimal _estimatedHours;
        decimal _estimatedFee;
        decimal _scheduledHours;
        decimal _scheduledFee;
        decimal _priorHours;
        decimal _priorFee;
        /// <summary>
        /// Contact strings start empty and are replaced by the matching Contact columns in Fetch.
        /// </summary>
        string _contactFirstName = string.Empty;
        string _contactLastName = string.Empty;
        string _contactPhone = string.Empty;
        string _contactFax = string.Empty;
        string _contactEmail = string.Empty;
        string _contactMobile = string.Empty;
        string _contactNotes = string.Empty;
        /// <summary>
        /// Read from ReportingDate, InventoryCountDate, DebtorsCircDate and FiscalYearDate.
        /// </summary>
        SmartDate _reporting;
        SmartDate _inventoryCount;
        SmartDate _debtorsCirculation;
        SmartDate _fiscalYear;
        /// <summary>
        /// Filled from the OtherDate1 to OtherDate6 columns.
        /// </summary>
        SmartDate _otherDate1;
        SmartDate _otherDate2;
        SmartDate _otherDate3;
        SmartDate _otherDate4;
        SmartDate _otherDate5;
        SmartDate _otherDate6;
        /// <summary>
        /// Read from ClientID, InChargeID, JobTypeID, JobLocationID and StatusID.
        /// </summary>
        int _clientId;
        int _inChargeId;
        int _typeId;
        int _locationId;
        int _statusId;
        int _modifiedBy;
        SmartDate _modified;
        int _createdBy;
        SmartDate _created;

        /// <summary>
        /// ProjectId and Name skip CanReadProperty, so they stay readable even when authorization
        /// rules restrict the other properties.
        /// </summary>
        public int ProjectId
        {
            get { return _projectId; }
        }

        public string Name
        {
            get { return _name; }
        }

        public string PreferredStart
        {
            get
            {
                CanReadProperty(true);
                // SmartDate.Text formats the stored date as a string; an empty date yields an
                // empty string rather than a minimum date.
                return _preferredStart.Text;
            }
        }

        public string PreferredEnd
        {
            get {
                CanReadProperty(true);
                return _preferredEnd.Text;
            }
        }

        public string ScheduledStart
        {
            get
            {
                CanReadProperty(true);
                return _scheduledStart.Text;
            }
        }

        public string ScheduledEnd
        {
            get
            {
                CanReadProperty(true);
                return _scheduledEnd.Text;
            }
        }

        public decimal EstimatedHours
        {
            get
            {
                CanReadProperty(true);
                return _estimatedHours;
            }
        }

        public decimal EstimatedFee
        {
            get
            {
                CanReadProperty(true);
                return _estimatedFee;
            }
        }

        public decimal ScheduledHours
        {
            get
            {
                CanReadProperty(true);
                return _scheduledHours;
            }
        }

        public decimal ScheduledFee
        {
            get
            {
                CanReadProperty(true);
                return _scheduledFee;
            }
        }

        public decimal PriorHours
        {
            get
            {
                CanReadProperty(true);
                return _priorHours;
            }
        }

        public decimal PriorFee
        {
            get
            {
                CanReadProperty(true);
                return _priorFee;
            }
        }

        public string ContactFirstName
        {
            get
            {
                CanReadProperty(true);
                return _contactFirstName;
            }
        }

        public string ContactLastName
        {
            get
            {
                CanReadProperty(true);
                return _contactLastName;
            }
        }

        public string ContactPhone
        {
            get
            {
                CanReadProperty(true);
                return _contactPhone;
            }
        }

        public string ContactFax
        {
            get
            {
                CanReadProperty(true);
                return _contactFax;
            }
        }

        public string ContactEmail
        {
            get
            {
                CanReadProperty(true);
                return _contactEmail;
            }
        }

        public string ContactMobile
        {
            get
            {
                CanReadProperty(true);
                return _contactMobile;
            }
        }

        public string ContactNotes
        {
            get
            {
                CanReadProperty(true);
                return _contactNotes;
            }
        }

        public string Reporting
        {
            get
            {
                CanReadProperty(true);
                return _reporting.Text;
            }
        }

        public string InventoryCount
        {
            get
            {
                CanReadProperty(true);
                return _inventoryCount.Text;
            }
        }

        public string DebtorsCirculation
        {
            get
            {
                CanReadProperty(true);
                return _debtorsCirculation.Text;
            }
        }

        public string FiscalYear
        {
            get
            {
                CanReadProperty(true);
                return _fiscalYear.Text;
            }
        }

        public string OtherDate1
        {
            get
            {
                CanReadProperty(true);
                return _otherDate1.Text;
            }
        }

        public string OtherDate2
        {
            get
            {
                CanReadProperty(true);
                return _otherDate2.Text;
            }
        }

        public string OtherDate3
        {
            get
            {
                CanReadProperty(true);
                return _otherDate3.Text;
            }
        }

        public string OtherDate4
        {
            get
            {
                CanReadProperty(true);
                return _otherDate4.Text;
            }
        }

        public string OtherDate5
        {
            get
            {
                CanReadProperty(true);
                return _otherDate5.Text;
            }
        }

        public string OtherDate6
        {
            get
            {
                CanReadProperty(true);
                return _otherDate6.Text;
            }
        }

        public int ClientId
        {
            get
            {
                CanReadProperty(true);
                return _clientId;
            }
        }

        public int InChargeId
        {
            get
            {
                CanReadProperty(true);
                return _inChargeId;
            }
        }

        public int TypeId
        {
            get
            {
                CanReadProperty(true);
                return _typeId;
            }
        }

        public int LocationId
        {
            get
            {
                CanReadProperty(true);
                return _locationId;
            }
        }

        public int StatusId
        {
            get
            {
                CanReadProperty(true);
                return _statusId;
            }
        }

        public int ModifiedBy
        {
            get
            {
                CanReadProperty(true);
                return _modifiedBy;
            }
        }

        public int CreatedBy
        {
            get
            {
                CanReadProperty(true);
                return _createdBy;
            }
        }

        public string Modified
        {
            get
            {
                CanReadProperty(true);
                return _modified.Text;
            }
        }

        public string Created
        {
            get 
            {
                CanReadProperty(true);
                return _created.Text;
            }
        }

        SmartDate _completed;
        public string Completed
        {
            get
            {
                CanReadProperty(true);
                return _completed.Text;
            }
        }

        string _irregularTime = string.Empty;
        /// <summary>"N" when the project's time is regular, so the schedule shows it as a bar.</summary>
        public string IrregularTime
        {
            get
            {
                CanReadProperty(true);
                return _irregularTime;
            }
        }

        /// <summary>
        /// CSLA uses this value as the object's identity, so two instances loaded for the same
        /// JobID count as the same object.
        /// </summary>
        protected override object GetIdValue()
        {
            return _projectId;
        }

        /// <summary>
        /// Returns the project name, so controls that show the object through ToString display its
        /// name.
        /// </summary>
        public override string ToString()
        {
            return _name;
        }
        #endregion

        #region Factory Methods
        /// <summary>
        /// The reader must already be on a row that holds every column Fetch reads by name; a
        /// missing column makes the reader throw.
        /// </summary>
        internal static ClientProjectInfo GetProject(SafeDataReader dr)
        {
            return new ClientProjectInfo(dr);
        }
        #endregion

        #region Constructor
        /// <summary> 
        /// Create the object by filling the necessary fields.
        /// </summary> 
        ClientProjectInfo() { }

        /// <summary>
        /// Object creation on fetch
        /// </summary>
        /// <param name="dr">A SafeDataReader object.</param>
        ClientProjectInfo(SafeDataReader dr)
        {
            // All state is set here and no property has a setter, so values do not change after
            // construction.
            Fetch(dr);
        }
        #endregion

        #region Data Access

        /// <summary>
        /// Load object with data for fetch
        /// </summary>
        /// <param name="dr">SafeDataReader with ProjectInfo query data</param>
        private void Fetch(SafeDataReader dr)
        {
            // Columns are read by name, so their order in the result set does not matter.
            _projectId = dr.GetInt32("JobID");
            _name = dr.GetString("JobDescription");
            // The second argument passes the field's current EmptyIsMin setting, so a null column
            // becomes an empty date under the same empty-as-minimum convention the field already
            // has.
            _preferredStart = dr.GetSmartDate("StartDate", _preferredStart.EmptyIsMin);
            _preferredEnd = dr.GetSmartDate("EndDate", _preferredEnd.EmptyIsMin);
            _scheduledStart = dr.GetSmartDate("ActualStartDate", _preferredStart.EmptyIsMin);
            _scheduledEnd = dr.GetSmartDate("ActualEndDate", _preferredEnd.EmptyIsMin);
            // SafeDataReader returns 0 for a null numeric column and an empty string for a null
            // text column, so none of these fields ends up null.
            _estimatedHours = dr.GetDecimal("BudgetHours");
            _estimatedFee = dr.GetDecimal("BudgetAmount");
            _priorHours = dr.GetDecimal("PriorHours");
            _priorFee = dr.GetDecimal("PriorAmount");
            _contactFirstName = dr.GetString("ContactFirstName");
            _contactLastName = dr.GetString("ContactLastName");
            _contactPhone = dr.GetString("ContactPhone");
            _contactFax = dr.GetString("ContactFax");
            _contactEmail = dr.GetString("ContactEmail");
            _contactMobile = dr.GetString("ContactMobile");
            _contactNotes = dr.GetString("ContactNotes");
            _reporting = dr.GetSmartDate("ReportingDate", _reporting.EmptyIsMin);
            _inventoryCount = dr.GetSmartDate("InventoryCountDate", _inventoryCount.EmptyIsMin);
            _debtorsCirculation = dr.GetSmartDate("DebtorsCircDate", _debtorsCirculation.EmptyIsMin);
            _fiscalYear = dr.GetSmartDate("FiscalYearDate", _fiscalYear.EmptyIsMin);
            // A null ID column becomes 0 through the same SafeDataReader handling.
            _clientId = dr.GetInt32("ClientID");
            _inChargeId = dr.GetInt32("InChargeID");
            _typeId = dr.GetInt32("JobTypeID");
            _locationId = dr.GetInt32("JobLocationID");
            _statusId = dr.GetInt32("StatusID");
            _scheduledHours = dr.GetDecimal("ScheduledHours");
            _scheduledFee = dr.GetDecimal("ScheduledAmount");
            // These calls use the single-argument GetSmartDate, so their empty-date handling is
            // the reader's default rather than each field's setting.
            _otherDate1 = dr.GetSmartDate("OtherDate1");
            _otherDate2 = dr.GetSmartDate("OtherDate2");
            _otherDate3 = dr.GetSmartDate("OtherDate3");
            _otherDate4 = dr.GetSmartDate("OtherDate4");
            _otherDate5 = dr.GetSmartDate("OtherDate5");
            _otherDate6 = dr.GetSmartDate("OtherDate6");
            // Holds the flag documented on IrregularTime; a null column becomes an empty string.
            _irregularTime = dr.GetString("IrregularTime");
        }
        #endregion
    }
}
