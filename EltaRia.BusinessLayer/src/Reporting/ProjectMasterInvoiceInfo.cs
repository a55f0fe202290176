/*
 * Read-only CSLA report row that combines project, client, budget, contact and invoice values,
 * filled in one pass from a SafeDataReader row by code in this assembly. The constructor copies
 * every value into private fields, and get-only properties expose them, so nothing changes after
 * loading. Dates are kept as SmartDate and handed out as their Text, so callers get text rather
 * than a DateTime. The project name serves as both the object's identity and its display text.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Csla;
using DLS=Csla.Data.SafeDataReader;

namespace EltaRia.BusinessLayer.Reporting
{
    [Serializable]
    public class ProjectMasterInvoiceInfo : ReadOnlyBase<ProjectMasterInvoiceInfo>
    {
        #region Fields

        /// <summary>
        /// Only the reader constructor fills these fields, and no member assigns them afterwards.
        /// </summary>
        private string _projectName;
        private string _clientNumber;
        private string _clientName;
        private string _projectType;
        private int _yearEnd;
        private string _inChargeName;
        private string _engagementPartnerName;
        /// <summary>
        /// SmartDate fields can hold an empty date, and the Text-based properties below show it as
        /// an empty string.
        /// </summary>
        private SmartDate _preferredStart;
        private SmartDate _preferredEnd;
        private string _projectStatus;
        private SmartDate _actualStart;
        private SmartDate _actualEnd;
        private SmartDate _completeDate;
        /// <summary>
        /// These are read from the BudgetHours and BudgetAmount columns, not from columns named for
        /// estimates.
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
        private SmartDate _invoiceDate;
        private decimal _invoiceAmount;

        /// <summary>
        /// These start as empty strings, but the reader constructor overwrites each of them, so the
        /// initial value holds only for objects made by the private constructor.
        /// </summary>
        private string _contactFirstName = string.Empty;
        private string _contactLastName = string.Empty;
        private string _contactPhone = string.Empty;
        private string _contactFax = string.Empty;
        private string _contactEmail = string.Empty;
        private string _contactMobile = string.Empty;
        private string _contactNotes = string.Empty;
        private string _invoiceNumber = string.Empty;
        private string _invoiceType = string.Empty;

        #endregion
        #region Business Methods

        #region List Columns

        /// <summary>
        /// Project Name
        /// </summary>
        public string ProjectName
        {
            get { return _projectName; }
        }

        /// <summary>
        /// Client Number
        /// </summary>
        public string ClientNumber
        {
            get { return _clientNumber; }
        }

        /// <summary>
        /// Client Name
        /// </summary>
        public string ClientName
        {
            get { return _clientName; }
        }

        /// <summary>
        /// Project Type
        /// </summary>
        public string ProjectType
        {
            get { return _projectType; }
        }

        /// <summary>
        /// Year End
        /// </summary>
        public int YearEnd
        {
            get { return _yearEnd; }
        }

        /// <summary>
        /// In-Charge
        /// </summary>
        public string InChargeName
        {
            get { return _inChargeName; }
        }

        /// <summary>
        /// Engagement Partner
        /// </summary>
        public string EngagementPartnerName
        {
            get { return _engagementPartnerName; }
        }

        /// <summary>
        /// Project Status
        /// </summary>
        public string ProjectStatus
        {
            get { return _projectStatus; }
        }

        /// <summary>
        /// Preferred Start
        /// </summary>
        public string PreferredStart
        {
            // Returns the date as SmartDate text rather than a DateTime, so an empty date yields
            // an empty string. The other date properties work the same way.
            get { return _preferredStart.Text; }
        }

        /// <summary>
        /// Preferred End
        /// </summary>
        public string PreferredEnd
        {
            get { return _preferredEnd.Text; }
        }

        /// <summary>
        /// Actual Start
        /// </summary>
        public string ActualStart
        {
            get { return _actualStart.Text; }
        }

        /// <summary>
        /// Actual End
        /// </summary>
        public string ActualEnd
        {
            get { return _actualEnd.Text; }
        }

        /// <summary>
        /// Complete Date
        /// </summary>
        public string CompleteDate
        {
            get { return _completeDate.Text; }
        }

        /// <summary>
        /// OtherDate1 to OtherDate6 are read with an EmptyIsMin flag, so a null column becomes an
        /// empty SmartDate whose Text is empty.
        /// </summary>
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
        /// Estimated Hours
        /// </summary>
        public decimal EstimatedHours
        {
            get { return _estimatedHours; }
        }

        /// <summary>
        /// Estimated Fee
        /// </summary>
        public decimal EstimatedFee
        {
            get { return _estimatedFee; }
        }
        /// <summary>
        /// budget total hours scheduled
        /// </summary>
        public decimal ScheduledHours
        {
            get { return _scheduledHours; }
        }

        /// <summary>
        /// Budget total amount scheduled
        /// </summary>
        public decimal ScheduledFee
        {
            get { return _scheduledFee; }
        }

        /// <summary>
        /// Prior Hours
        /// </summary>
        public decimal PriorHours
        {
            get { return _priorHours; }
        }

        /// <summary>
        /// Prior Fee
        /// </summary>
        public decimal PriorFee
        {
            get { return _priorFee; }
        }

        /// <summary>
        /// Contact First Name
        /// </summary>
        public string ContactFirstName
        {
            // Never null after loading, because SafeDataReader returns an empty string for a null
            // column.
            get { return _contactFirstName; }
        }

        /// <summary>
        /// Contact Last Name
        /// </summary>
        public string ContactLastName
        {
            get { return _contactLastName; }
        }

        /// <summary>
        /// Contact Phone
        /// </summary>
        public string ContactPhone
        {
            get { return _contactPhone; }
        }

        /// <summary>
        /// Contact Fax
        /// </summary>
        public string ContactFax
        {
            get { return _contactFax; }
        }

        /// <summary>
        /// Contact Mobile
        /// </summary>
        public string ContactMobile
        {
            get { return _contactMobile; }
        }

        /// <summary>
        /// Contact Email
        /// </summary>
        public string ContactEmail
        {
            get { return _contactEmail; }
        }

        /// <summary>
        /// Contact Notes
        /// </summary>
        public string ContactNotes
        {
            get { return _contactNotes; }
        }

        
        /// <summary>
        /// Loaded from the LocationDescription column, so it holds a description rather than an id.
        /// </summary>
        public string Location
        {
            get { return _location; }
        }
        /// <summary>
        /// Same text form as the other dates, read from FiscalYearDate with the EmptyIsMin flag.
        /// </summary>
        public string FiscalYear
        {
            get { return _fiscalYear.Text; }
        }
        /// <summary>
        /// SafeDataReader gives false for a null Complete column.
        /// </summary>
        public bool Complete
        {
            get { return _complete; }
        }
        public string InvoiceNumber
        {
            get { return _invoiceNumber; }
        }

        /// <summary>
        /// Holds the InvoiceTypeDescription column.
        /// </summary>
        public string InvoiceType
        {
            get { return _invoiceType; }
        }

        /// <summary>
        /// Read with EmptyIsMin passed, so a null invoice date shows as empty text.
        /// </summary>
        public string InvoiceDate
        {
            get { return _invoiceDate.Text; }
        }

        /// <summary>
        /// SafeDataReader gives zero for a null InvoiceAmount.
        /// </summary>
        public decimal InvoiceAmount
        {
            get { return _invoiceAmount; }
        }
        #endregion

        /// <summary>
        /// CSLA uses the project name as this object's identity, so two rows with the same project
        /// name share it.
        /// </summary>
        protected override object GetIdValue()
        {
            return _projectName;
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Shows the project name wherever the object is bound or printed as text.
        /// </summary>
        public override string ToString()
        {
            return _projectName;
        }
        #endregion
        #region Constructors
        /// <summary>
        /// Leaves every field at its default, with the contact and invoice strings empty.
        /// </summary>
        private ProjectMasterInvoiceInfo()
        { }

        /// <summary>
        /// Reads each column of the reader's current row by name. The caller must have called Read
        /// first, and a column missing from the result throws.
        /// </summary>
        internal ProjectMasterInvoiceInfo(DLS dr)
        {
            // Through SafeDataReader, null text columns come back as empty strings and null
            // numeric or boolean columns as zero or false.
            _projectName = dr.GetString("ProjectName");
            _clientNumber = dr.GetString("ClientNumber");
            _clientName = dr.GetString("ClientName");
            _projectType = dr.GetString("ProjectType");
            _yearEnd = dr.GetInt32("YearEnd");
            _inChargeName = dr.GetString("InChargeName");
            _engagementPartnerName = dr.GetString("EngagementPartnerName");
            // These dates use GetSmartDate without a flag, unlike the reporting, other and invoice
            // dates further down.
            _preferredStart = dr.GetSmartDate("PreferredStart");
            _preferredEnd = dr.GetSmartDate("PreferredEnd");
            // Actual start and end come from columns whose names end in Date.
            _actualStart = dr.GetSmartDate("ActualStartDate");
            _actualEnd = dr.GetSmartDate("ActualEndDate");
            _completeDate = dr.GetSmartDate("CompleteDate");
            // The estimated values come from the budget columns.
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
            // Each call passes the field's own EmptyIsMin, read from the field before it is
            // assigned, as the reader's flag for a null column.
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
            // Null invoice columns give an empty number, an empty date and a zero amount.
            _invoiceNumber = dr.GetString("InvoiceNumber");
            _invoiceType = dr.GetString("InvoiceTypeDescription");
            _invoiceDate = dr.GetSmartDate("InvoiceDate", _invoiceDate.EmptyIsMin);
            _invoiceAmount = dr.GetDecimal("InvoiceAmount");
        }
        #endregion
    }
}
