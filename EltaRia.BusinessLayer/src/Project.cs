using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using Csla;
using Csla.Data;
using Csla.Validation;
using System.Security.Principal;
using EltaRia.BusinessLayer.Security;

namespace EltaRia.BusinessLayer
{
    
    [Serializable()]
    public class Project : BusinessBase<Project>
    {
        #region "Business Methods"

        /// <summary>
        /// Used both as a one-day offset (preferred end = start + 1) and as day 1 of the client's
        /// year-end month.
        /// </summary>
        private const int FirstDay = 1;

        private int _id;
        private string _name = string.Empty;
        private SmartDate _preferredStart;
        /// <summary>
        /// With emptyIsMin false, an empty end compares as the latest date and never fails the
        /// start-after-end rule.
        /// </summary>
        private SmartDate _preferredEnd = new SmartDate(false);
        private SmartDate _scheduledStart;
        /// <summary>
        /// An empty scheduled end likewise compares as the latest date.
        /// </summary>
        private SmartDate _scheduledEnd = new SmartDate(false);
        private decimal _estimatedHours;
        private decimal _estimatedFee;
        private decimal _scheduledHours;
        private decimal _scheduledFee;
        private decimal _priorHours;
        private decimal _priorFee;
        private string _contactFirstName = string.Empty;
        private string _contactLastName = string.Empty;
        private string _contactPhone = string.Empty;
        private string _contactFax = string.Empty;
        private string _contactEmail = string.Empty;
        private string _contactMobile = string.Empty;
        private string _contactNotes = string.Empty;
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
        private int _clientId;
        private int _inChargeId;
        private string _inChargeName;
        private int _typeId;
        private int _locationId;
        private int _statusId;
        private int _milestoneId;
        private SmartDate _milestoneStartDate;
        private SmartDate _milestoneDueDate;
        private string _modifiedBy = string.Empty;
        private string _createdBy;
        private string _scheduledBy = string.Empty;
        private SmartDate _modified;
        private SmartDate _created;
        private SmartDate _completed;
        private decimal _invoiceTotal;
        private bool _isComplete;
        private int _engagementPartnerId;
        private string _engagementPartnerName;
        private SmartDate _nextScheduledStart;
        /// <summary>
        /// Row version from the database, replaced after every insert or update of the job row.
        /// </summary>
        private byte[] _timestamp = new byte[8];
        private SmartDate _scheduledOn;
        /// <summary>
        /// Set by changes to name, type, status, milestone and its dates, and completion.
        /// CreateHistory writes one entry and clears the flag.
        /// </summary>
        private bool _updateHistory;

        /// <summary>
        /// The lists start empty so a new project has lists to bind and save; DataPortal_Fetch
        /// replaces them.
        /// </summary>
        private ProjectResources _resources = ProjectResources.NewProjectResources();
        private ProjectLogs _logs = ProjectLogs.NewProjectLogs();
        private ProjectInvoices _invoices = ProjectInvoices.NewProjectInvoices();
        private ProjectHistorys _history = ProjectHistorys.NewProjectHistorys();
       
        [System.ComponentModel.DataObjectField(true, true)]
        public int Id
        {
            get
            {
                CanReadProperty(true);
                return _id;
            }
        }


        /// <summary>
        /// Gets and sets the Project Name value
        /// </summary>
        public string Name
        {
            get
            {
                CanReadProperty(true);
                return _name;
            }
            set
            {
                CanWriteProperty(true);
                if (value == null)
                    value = string.Empty;
                if (!(_name == value))
                {
                    _name = value;
                    _updateHistory = true;
                    PropertyHasChanged();
                }
            }
        }

        /// <summary>
        /// Date text as SmartDate parses it; an empty string stores an empty date.
        /// </summary>
        public string PreferredStart
        {
            get
            {
                CanReadProperty(true);
                return _preferredStart.Text;
            }
            set
            {
                CanWriteProperty(true);
                if (value == null)
                    value = string.Empty;
                if (!(_preferredStart == value))
                {
                    _preferredStart.Text = value;
                    // The start/end rule depends on both dates, so the partner property is
                    // rechecked after a change.
                    ValidationRules.CheckRules("PreferredEnd");
                    // While the project is unscheduled, the scheduled range mirrors the preferred
                    // one.
                    if (_statusId == Convert.ToInt32(ProjectStatus.Unscheduled))
                    {
                        ScheduledStart = _preferredStart.Date.ToString();
                    }
                    // Every change of start resets the end to the next day, replacing any end
                    // entered before; for example, a start of the 3rd gives an end of the 4th.
                    // This goes through the PreferredEnd setter, so the start rule is rechecked
                    // and, while unscheduled, ScheduledEnd follows too.
                    PreferredEnd = _preferredStart.Date.AddDays(FirstDay).ToString();
                    PropertyHasChanged();
                }
            }
        }

        public string PreferredEnd
        {
            get
            {
                CanReadProperty(true);
                return _preferredEnd.Text;
            }
            set
            {
                CanWriteProperty(true);
                if (value == null)
                    value = string.Empty;
                if (!(_preferredEnd == value))
                {
                    _preferredEnd.Text = value;
                    ValidationRules.CheckRules("PreferredStart");
                    if (_statusId == Convert.ToInt32(ProjectStatus.Unscheduled))
                    {
                        ScheduledEnd = _preferredEnd.Date.ToString();
                    }
                    PropertyHasChanged();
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
                if (value == null)
                    value = string.Empty;
                if (!(_scheduledStart == value))
                {
                    _scheduledStart.Text = value;
                    ValidationRules.CheckRules("ScheduledEnd");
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
                if (!(_scheduledEnd == value))
                {
                    _scheduledEnd.Text = value;
                    ValidationRules.CheckRules("ScheduledStart");
                    PropertyHasChanged();
                }
            }
        }

        public decimal EstimatedHours
        {
            get
            {
                CanReadProperty(true);
                return _estimatedHours;
            }
            set
            {
                CanWriteProperty(true);
                if (!(_estimatedHours == value))
                {
                    _estimatedHours = value;
                    PropertyHasChanged();
                }
            }
        }

        public decimal EstimatedFee
        {
            get
            {
                CanReadProperty(true);
                return _estimatedFee;
            }
            set
            {
                CanWriteProperty(true);
                if (!(_estimatedFee == value))
                {
                    _estimatedFee = value;
                    PropertyHasChanged();
                }
            }
        }

        /// <summary>
        /// Read-only: filled only by fetch and never sent on insert or update.
        /// </summary>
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
            set
            {
                CanWriteProperty(true);
                if (!(_priorHours == value))
                {
                    _priorHours = value;
                    PropertyHasChanged();
                }
            }
        }

        public decimal PriorFee
        {
            get
            {
                CanReadProperty(true);
                return _priorFee;
            }
            set
            {
                CanWriteProperty(true);
                if (!(_priorFee == value))
                {
                    _priorFee = value;
                    PropertyHasChanged();
                }
            }
        }

        public string ContactFirstName
        {
            get
            {
                CanReadProperty(true);
                return _contactFirstName;
            }
            set
            {
                CanWriteProperty(true);
                if (value == null)
                    value = string.Empty;
                if (!(_contactFirstName == value))
                {
                    _contactFirstName = value;
                    PropertyHasChanged();
                }
            }
        }

        public string ContactLastName
        {
            get
            {
                CanReadProperty(true);
                return _contactLastName;
            }
            set
            {
                CanWriteProperty(true);
                if (value == null)
                    value = string.Empty;
                if (!(_contactLastName == value))
                {
                    _contactLastName = value;
                    PropertyHasChanged();
                }
            }
        }

        public string ContactPhone
        {
            get
            {
                CanReadProperty(true);
                return _contactPhone;
            }
            set
            {
                CanWriteProperty(true);
                if (value == null)
                    value = string.Empty;
                if (!(_contactPhone == value))
                {
                    _contactPhone = value;
                    PropertyHasChanged();
                }
            }
        }

        public string ContactFax
        {
            get
            {
                CanReadProperty(true);
                return _contactFax;
            }
            set
            {
                CanWriteProperty(true);
                if (value == null)
                    value = string.Empty;
                if (!(_contactFax == value))
                {
                    _contactFax = value;
                    PropertyHasChanged();
                }
            }
        }

        public string ContactEmail
        {
            get
            {
                CanReadProperty(true);
                return _contactEmail;
            }
            set
            {
                CanWriteProperty(true);
                if (value == null)
                    value = string.Empty;
                if (!(_contactEmail == value))
                {
                    _contactEmail = value;
                    PropertyHasChanged();
                }
            }
        }

        public string ContactMobile
        {
            get
            {
                CanReadProperty(true);
                return _contactMobile;
            }
            set
            {
                CanWriteProperty(true);
                if (value == null)
                    value = string.Empty;
                if (!(_contactMobile == value))
                {
                    _contactMobile = value;
                    PropertyHasChanged();
                }
            }
        }

        public string ContactNotes
        {
            get
            {
                CanReadProperty(true);
                return _contactNotes;
            }
            set
            {
                CanWriteProperty(true);
                if (value == null)
                    value = string.Empty;
                if (!(_contactNotes == value))
                {
                    _contactNotes = value;
                    PropertyHasChanged();
                }
            }
        }

        public string Reporting
        {
            get
            {
                CanReadProperty(true);
                return _reporting.Text;
            }
            set
            {
                CanWriteProperty(true);
                if (value == null)
                    value = string.Empty;
                if (!(_reporting == value))
                {
                    _reporting.Text = value;
                    PropertyHasChanged();
                }
            }
        }

        public string InventoryCount
        {
            get
            {
                CanReadProperty(true);
                return _inventoryCount.Text;
            }
            set
            {
                CanWriteProperty(true);
                if (value == null)
                    value = string.Empty;
                if (!(_inventoryCount == value))
                {
                    _inventoryCount.Text = value;
                    PropertyHasChanged();
                }
            }
        }

        public string DebtorsCirculation
        {
            get
            {
                CanReadProperty(true);
                return _debtorsCirculation.Text;
            }
            set
            {
                CanWriteProperty(true);
                if (value == null)
                    value = string.Empty;
                if (!(_debtorsCirculation == value))
                {
                    _debtorsCirculation.Text = value;
                    PropertyHasChanged();
                }
            }
        }

        public string FiscalYear
        {
            get
            {
                CanReadProperty(true);
                return _fiscalYear.Text;
            }
            set
            {
                CanWriteProperty(true);
                if (value == null)
                    value = string.Empty;
                if (!(_fiscalYear == value))
                {
                    _fiscalYear.Text = value;
                    // Only a new project is renamed; after the first save the name is kept.
                    if (IsNew)
                    {
                        SetProjectName();
                    }
                    PropertyHasChanged();
                }
            }
        }

        public string OtherDate1
        {
            get
            {
                CanReadProperty(true);
                return _otherDate1.Text;
            }
            set
            {
                CanWriteProperty(true);
                if (value == null)
                    value = string.Empty;
                if (!(_otherDate1 == value))
                {
                    _otherDate1.Text = value;
                    PropertyHasChanged();
                }
            }
        }

        public string OtherDate2
        {
            get
            {
                CanReadProperty(true);
                return _otherDate2.Text;
            }
            set
            {
                CanWriteProperty(true);
                if (value == null)
                    value = string.Empty;
                if (!(_otherDate2 == value))
                {
                    _otherDate2.Text = value;
                    PropertyHasChanged();
                }
            }
        }

        public string OtherDate3
        {
            get
            {
                CanReadProperty(true);
                return _otherDate3.Text;
            }
            set
            {
                CanWriteProperty(true);
                if (value == null)
                    value = string.Empty;
                if (!(_otherDate3 == value))
                {
                    _otherDate3.Text = value;
                    PropertyHasChanged();
                }
            }
        }

        public string OtherDate4
        {
            get
            {
                CanReadProperty(true);
                return _otherDate4.Text;
            }
            set
            {
                CanWriteProperty(true);
                if (value == null)
                    value = string.Empty;
                if (!(_otherDate4 == value))
                {
                    _otherDate4.Text = value;
                    PropertyHasChanged();
                }
            }
        }

        public string OtherDate5
        {
            get
            {
                CanReadProperty(true);
                return _otherDate5.Text;
            }
            set
            {
                CanWriteProperty(true);
                if (value == null)
                    value = string.Empty;
                if (!(_otherDate5 == value))
                {
                    _otherDate5.Text = value;
                    PropertyHasChanged();
                }
            }
        }

        public string OtherDate6
        {
            get
            {
                CanReadProperty(true);
                return _otherDate6.Text;
            }
            set
            {
                CanWriteProperty(true);
                if (value == null)
                    value = string.Empty;
                if (!(_otherDate6 == value))
                {
                    _otherDate6.Text = value;
                    PropertyHasChanged();
                }
            }
        }

        public int ClientId
        {
            get
            {
                CanReadProperty(true);
                return _clientId;
            }
            set
            {
                CanWriteProperty(true);
                if (!(_clientId == value))
                {
                    _clientId = value;
                    // Name and fiscal year are derived only before the first save; an existing
                    // project keeps its name.
                    if (IsNew)
                    {
                        // SetFiscalYear runs after the name is built, but through the FiscalYear
                        // setter it rebuilds the name with the new year.
                        SetProjectName();
                        SetFiscalYear();
                    }
                    // This runs for saved projects too, so changing the client replaces the
                    // contact fields.
                    SetProjectContact();
                    PropertyHasChanged();
                }
            }
        }

        public int InChargeId
        {
            get
            {
                CanReadProperty(true);
                return _inChargeId;
            }
            set
            {
                CanWriteProperty(true);
                if (!(_inChargeId == value))
                {
                    _inChargeId = value;
                    PropertyHasChanged();
                }
            }
        }

        public string InChargeName
        {
            get
            {
                CanReadProperty(true);
                return _inChargeName;
            }
            set
            {
                CanWriteProperty(true);
                if (value == null)
                    value = string.Empty;
                if (!(_inChargeName == value))
                {
                    _inChargeName = value;
                    PropertyHasChanged();
                }
            }
        }

        public int TypeId
        {
            get
            {
                CanReadProperty(true);
                return _typeId;
            }
            set
            {
                CanWriteProperty(true);
                if (!(_typeId ==value))
                {
                    _updateHistory = true;
                    _typeId = value;
                    if (IsNew)
                    {
                        SetProjectName();
                    }
                    PropertyHasChanged();
                }
            }
        }

        public int LocationId
        {
            get
            {
                CanReadProperty(true);
                return _locationId;
            }
            set
            {
                CanWriteProperty(true);
                if (!(_locationId == value))
                {
                    _locationId = value;
                    PropertyHasChanged();
                }
            }
        }

        public int StatusId
        {
            get
            {
                CanReadProperty(true);
                return _statusId;
            }
            set
            {
                CanWriteProperty(true);
                if (!(_statusId == value))
                {
                    _updateHistory = true;
                    _statusId = value;
                    PropertyHasChanged();
                }
            }
        }

        public int MilestoneId
        {
            get
            {
                CanReadProperty(true);
                return _milestoneId;
            }
            set
            {
                CanWriteProperty(true);
                if (!(_milestoneId == value))
                {
                    _updateHistory = true;
                    _milestoneId = value;
                    // Choosing another milestone restarts both milestone dates at the current date
                    // and time.
                    _milestoneStartDate.Date = DateTime.Now;
                    _milestoneDueDate.Date = DateTime.Now;
                    PropertyHasChanged();
                }
            }
        }


        public string MilestoneStartDate
        {
            get
            {
                CanReadProperty(true);
                return _milestoneStartDate.Text;
            }
            set
            {
                CanWriteProperty(true);
                if (value == null)
                    value = string.Empty;
                if (!(_milestoneStartDate == value))
                {
                    _updateHistory = true;
                    _milestoneStartDate.Text = value;
                    ValidationRules.CheckRules("MilestoneDueDate");
                    PropertyHasChanged();
                }
            }
        }

        public string MilestoneDueDate
        {
            get
            {
                CanReadProperty(true);
                return _milestoneDueDate.Text;
            }
            set
            {
                CanWriteProperty(true);
                if (value == null)
                    value = string.Empty;
                if (!(_milestoneDueDate == value))
                {
                    _updateHistory = true;
                    _milestoneDueDate.Text = value;
                    ValidationRules.CheckRules("MilestoneStartDate");
                    PropertyHasChanged();
                }
            }
        }

        public string ModifiedBy
        {
            get
            {
                CanReadProperty(true);
                return _modifiedBy;
            }
            set
            {
                CanWriteProperty(true);
                if (value == null)
                    value = string.Empty;
                if (!(_modifiedBy == value))
                {
                    _modifiedBy = value;
                    PropertyHasChanged();
                }
            }
        }

        public string CreatedBy
        {
            get
            {
                CanReadProperty(true);
                return _createdBy;
            }
            set
            {
                CanWriteProperty(true);
                if (value == null)
                    value = string.Empty;
                if (!(_createdBy == value))
                {
                    _createdBy = value;
                    PropertyHasChanged();
                }
            }
        }

        public string ScheduledBy
        {
            get
            {
                CanReadProperty(true);
                return _scheduledBy;
            }
            set
            {
                CanWriteProperty(true);
                if (value == null)
                    value = string.Empty;
                if (!(_scheduledBy == value))
                {
                    _scheduledBy = value;
                    PropertyHasChanged();
                }
            }
        }

        public string Modified
        {
            get
            {
                CanReadProperty(true);
                return _modified.Text;
            }
            set
            {
                CanWriteProperty(true);
                if (value == null)
                    value = string.Empty;
                if (!(_modified == value))
                {
                    _modified.Text = value;
                    PropertyHasChanged();
                }
            }
        }

        public string Created
        {
            get
            {
                CanReadProperty(true);
                return _created.Text;
            }
            set
            {
                CanWriteProperty(true);
                if (value == null)
                    value = string.Empty;
                if (!(_created == value))
                {
                    _created.Text = value;
                    PropertyHasChanged();
                }
            }
        }

        public string ScheduledOn
        {
            get
            {
                CanReadProperty(true);
                return _scheduledOn.Text;
            }
            set
            {
                CanWriteProperty(true);
                if (value == null)
                    value = string.Empty;
                if (!(_scheduledOn == value))
                {
                    _scheduledOn.Text = value;
                    PropertyHasChanged();
                }
            }
        }

        public string Completed
        {
            get
            {
                CanReadProperty(true);
                return _completed.Text;
            }
            set
            {
                CanWriteProperty(true);
                if (value == null)
                    value = string.Empty;
                if (!(_completed == value))
                {
                    _updateHistory = true;
                    _completed.Text = value;
                    PropertyHasChanged();
                }
            }
        }

        public decimal InvoiceTotal
        {
            get
            {
                CanReadProperty(true);
                // This is always the live sum of the invoices; the _invoiceTotal field is only
                // written by the setter.
                return _invoices.SumAmounts();
            }
            set
            {
                CanWriteProperty(true);
                // Invoice changes reach this setter through _invoices_ListChanged. An invoice edit
                // that changes the total therefore also marks the project itself changed, and its
                // row is rewritten on update.
                if (!(_invoiceTotal == value))
                {
                    _invoiceTotal = value;
                    PropertyHasChanged();
                }
            }
        }

        public bool IsComplete
        {
            get
            {
                CanReadProperty(true);
                return _isComplete;
            }
            set
            {
                CanWriteProperty(true);
                if (!(_isComplete == value))
                {
                    _updateHistory = true;
                    _isComplete = value;
                    // Completing stamps today's date and forces Completed status on the field. The
                    // milestone follows from DetermineStatus at save.
                    if (_isComplete)
                    {
                        _completed.Date = DateTime.Today;
                        _statusId = Convert.ToInt32(ProjectStatus.Completed);
                    }
                    else
                    {
                        // This runs with _isComplete already false, so a Completed project returns
                        // to Scheduled if it has resources, and to Unscheduled if not.
                        DetermineStatus();
                        _completed.Text = string.Empty;
                    }
                    PropertyHasChanged();
                }
            }
        }

        public int EngagementPartnerId
        {
            get
            {
                CanReadProperty(true);
                return _engagementPartnerId;
            }
            set
            {
                CanWriteProperty(true);
                if (!(_engagementPartnerId == value))
                {
                    _engagementPartnerId = value;
                    PropertyHasChanged();
                }
            }
        }

        public string EngagementPartnerName
        {
            get
            {
                CanReadProperty(true);
                return _engagementPartnerName;
            }
            set
            {
                CanWriteProperty(true);
                if (value == null)
                    value = string.Empty;
                if (!(_engagementPartnerName == value))
                {
                    _engagementPartnerName = value;
                    PropertyHasChanged();
                }
            }
        }

        public string NextScheduledStart
        {
            get
            {
                CanReadProperty(true);
                return _nextScheduledStart.Text;
            }
        }

        public ProjectResources Resources
        {
            get { return _resources; }
        }

        public ProjectLogs Logs
        {
            get { return _logs; }
        }

        public ProjectInvoices Invoices
        {
            get { return _invoices; }
        }

        public ProjectHistorys History
        {
            get
            {
                return _history; }
        }
        
        /// <summary>
        /// The child lists count towards validity and dirtiness here; History is left out of both
        /// checks.
        /// </summary>
        public override bool IsValid
        {
            get
            {
                return base.IsValid && _resources.IsValid && _logs.IsValid && _invoices.IsValid;
            }
        }

        public override bool IsDirty
        {
            get
            {
                return base.IsDirty || _resources.IsDirty || _logs.IsDirty || _invoices.IsDirty;
            }
        }

        /// <summary>
        /// Stays 0 until DataPortal_Insert stores the id returned by the database.
        /// </summary>
        protected override object GetIdValue()
        {
            return _id;
        }

        #endregion

        #region "Validation Rules"

        /// <summary>
        /// Each date-pair rule is registered under both properties, so the message shows on either
        /// field. The setters recheck the partner property after a change. An empty date text fails
        /// StringRequired.
        /// </summary>
        protected override void AddBusinessRules()
        {
            ValidationRules.AddRule(CommonRules.StringRequired, "Name", "Project Name");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Name", "Project Name", 255));
            ValidationRules.AddRule(CommonRules.IntegerRequired, new CommonRules.IntegerRequiredRuleArgs("ClientId", "Client", 1));
            ValidationRules.AddRule(CommonRules.IntegerRequired, new CommonRules.IntegerRequiredRuleArgs("TypeId", "Project Type", 1));
            ValidationRules.AddRule(CommonRules.IntegerRequired, new CommonRules.IntegerRequiredRuleArgs("InChargeId", "Resource", 1));
            ValidationRules.AddRule(CommonRules.StringRequired, "PreferredStart", "Preferred Start Date");
            ValidationRules.AddRule(CommonRules.StringRequired, "PreferredEnd", "Preferred End Date");
            ValidationRules.AddRule(PreferredStartDateGTEndDate, "PreferredStart", "Preferred Start Date");
            ValidationRules.AddRule(PreferredStartDateGTEndDate, "PreferredEnd", "Preferred End Date");
            ValidationRules.AddRule(ScheduledStartDateGTEndDate, "ScheduledStart", "Scheduled Start Date");
            ValidationRules.AddRule(ScheduledStartDateGTEndDate, "ScheduledEnd", "Scheduled End Date");
        }

        /// <summary>
        /// Equal dates pass: a start and end both on the 5th is valid, while a start on the 6th
        /// with an end on the 5th is not. The stored SmartDates are compared, so empty values
        /// follow their EmptyIsMin setting.
        /// </summary>
        private bool PreferredStartDateGTEndDate (object target, RuleArgs e)
        {
            if (_preferredStart > _preferredEnd)
            {
                e.Description = "Preferred start date can't be after end date";
                return false;
            }
            return true;
        }
        private bool ScheduledStartDateGTEndDate(object target, RuleArgs e)
        {
            if (_scheduledStart > _scheduledEnd)
            {
                e.Description = "Scheduled start date can't be after end date";
                return false;
            }
            return true;
        }
        #endregion

        #region "Authorization Rules"

        /// <summary>
        /// No property rules are added, so CanReadProperty and CanWriteProperty have nothing to
        /// deny. Access rests on the static checks below and on Save.
        /// </summary>
        protected override void AddAuthorizationRules()
        {
        }

        #region "Security"
        public static bool CanAddObject()
        {
            return (RoleAccess.HasRoleAccess("Add Projects"));
        }

        /// <summary>
        /// Every user may fetch a project.
        /// </summary>
        public static bool CanGetObject()
        {
            return true;
        }

        public static bool CanDeleteObject()
        {
            return (RoleAccess.HasRoleAccess("Delete Projects"));
        }

        /// <summary>
        /// Anyone allowed to add projects may also edit them.
        /// </summary>
        public static bool CanEditObject()
        {
            if (CanAddObject() == true)
            {
                return true;
            }
            return RoleAccess.HasRoleAccess("Edit Projects");
        }
        #endregion

        #endregion

        #region "Factory Methods"

        public static Project NewProject()
        {
            if (!Project.CanAddObject())
                throw new System.Security.SecurityException("User not authorized to add a project");
            return DataPortal.Create<Project>();
        }

        public static Project GetProject(int id)
        {
            if (!CanGetObject())
                throw new System.Security.SecurityException("User not authorized to view a project");
            return DataPortal.Fetch<Project>(new Criteria(id));
        }

        public static void DeleteProject(int id)
        {
            if (!Project.CanDeleteObject())
                throw new System.Security.SecurityException("User not authorized to remove a project");
            DataPortal.Delete(new Criteria(id));
        }

        private Project()
        { /* require use of factory methods */
            // These hook the empty starting lists; DataPortal_Fetch replaces the lists and hooks
            // them again.
            _invoices.ListChanged += _invoices_ListChanged;
            _resources.ListChanged += _resources_ListChanged; }

        /// <summary>A copy (Apply saves one) lists its invoices' changes in its total, and its resources' in its dates, too.</summary>
        [System.Runtime.Serialization.OnDeserialized]
        private void OnDeserialized(System.Runtime.Serialization.StreamingContext context)
        {
            // Event handlers do not travel through serialization, so they are reattached after
            // every deserialization.
            _invoices.ListChanged += _invoices_ListChanged;
            _resources.ListChanged += _resources_ListChanged;
        }

        /// <summary>
        /// Every save, including inserts and deletes, also needs edit rights, so a delete needs
        /// delete rights plus edit or add rights.
        /// </summary>
        public override Project Save()
        {
            if (this.IsDeleted && !CanDeleteObject())
                throw new System.Security.SecurityException("User not authorized to remove a project");

            if (this.IsNew && !CanAddObject())
                throw new System.Security.SecurityException("User not authorized to add a project");

            if (!CanEditObject())
                throw new System.Security.SecurityException("User not authorized to update a project");

            return base.Save();
        }

        #endregion

        #region " Serializable Criteria Class "

        [Serializable()]
        private class Criteria
        {
            private int _id;

            public int Id
            {
                get { return _id; }
            }

            public Criteria(int id)
            {
                _id = id;
            }
        }

        #endregion

        #region "Data Access"

        /// <summary>
        /// RunLocal sets the creation defaults where the call is made, without a database trip.
        /// </summary>
        [RunLocal()]
        private void DataPortal_Create(Criteria criteria)
        {
            // Start and end both default to today, so the date rules pass at creation.
            _preferredStart.Date = DateTime.Today;
            _scheduledStart.Date = _preferredStart.Date;
            _preferredEnd.Date = DateTime.Today;
            _scheduledEnd.Date = _preferredEnd.Date;
            _milestoneStartDate.Date = DateTime.Today;
            _milestoneDueDate.Date = _milestoneStartDate.Date;
            _statusId = Convert.ToInt32(ProjectStatus.Unscheduled);
            // Status is set first because the earliest milestone is looked up for it.
            _milestoneId = ProjectMilestoneInfo.GetEarliestMilestone(_statusId);
            _createdBy = ApplicationContext.User.Identity.Name;
            _created.Date = System.DateTime.Now;
            _modifiedBy = _createdBy;
            // SmartDate is a struct, so this copies the created time.
            _modified = _created;
            CreateHistory();
            // Runs every rule, so required fields left blank show as broken from the start.
            ValidationRules.CheckRules();
        }

        /// <summary>
        /// Records one history entry from the current values, then clears the flag so nothing more
        /// is recorded until another tracked change.
        /// </summary>
        private void CreateHistory()
        {
            if (_updateHistory == true)
            {
                History.Assign
                    (_id, _name, _typeId, _milestoneId, _milestoneStartDate.Date, _milestoneDueDate.Date,
                    _statusId, _isComplete, _completed.Date, _modifiedBy, DateTime.Today);
                _updateHistory = false;
            }
        }

        private void DataPortal_Fetch(Criteria criteria)
        {
            using (SqlConnection cn = new SqlConnection(Database.SWConnection))
            {
                cn.Open();
                using (SqlCommand cm = cn.CreateCommand())
                {
                    cm.CommandType = CommandType.StoredProcedure;
                    cm.CommandText = "spSchedule_Job_SelectByID";
                    cm.Parameters.AddWithValue("@ID", criteria.Id);
                    using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                    {
                        dr.Read();
                        _id = dr.GetInt32("JobId");
                        _name = dr.GetString("JobDescription");
                        _preferredStart = dr.GetSmartDate("StartDate", _preferredStart.EmptyIsMin);
                        _preferredEnd = dr.GetSmartDate("EndDate", _preferredEnd.EmptyIsMin);
                        _scheduledStart = dr.GetSmartDate("ActualStartDate", _preferredStart.EmptyIsMin);
                        _scheduledEnd = dr.GetSmartDate("ActualEndDate", _preferredEnd.EmptyIsMin);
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
                        _clientId = dr.GetInt32("ClientID");
                        _inChargeId = dr.GetInt32("InChargeID");
                        _inChargeName = dr.GetString("InChargeName");
                        _typeId = dr.GetInt32("JobTypeID");
                        _locationId = dr.GetInt32("JobLocationID");
                        _statusId = dr.GetInt32("StatusID");
                        _milestoneId = dr.GetInt32("MilestoneID");
                        _milestoneStartDate = dr.GetSmartDate("MilestoneStartDate", _milestoneStartDate.EmptyIsMin);
                        _milestoneDueDate = dr.GetSmartDate("MilestoneDueDate", _milestoneDueDate.EmptyIsMin);
                        _scheduledHours = dr.GetDecimal("ScheduledHours");
                        _scheduledFee = dr.GetDecimal("ScheduledAmount");
                        _otherDate1 = dr.GetSmartDate("OtherDate1");
                        _otherDate2 = dr.GetSmartDate("OtherDate2");
                        _otherDate3 = dr.GetSmartDate("OtherDate3");
                        _otherDate4 = dr.GetSmartDate("OtherDate4");
                        _otherDate5 = dr.GetSmartDate("OtherDate5");
                        _otherDate6 = dr.GetSmartDate("OtherDate6");
                        _completed = dr.GetSmartDate("CompleteDate");
                        _isComplete = dr.GetBoolean("Complete");
                        _engagementPartnerId = dr.GetInt32("EngagementPartnerID");
                        _engagementPartnerName = dr.GetString("EngagementPartnerName");
                        _createdBy = dr.GetString("CreatedBy");
                        _created = dr.GetSmartDate("CreatedDate");
                        _modifiedBy = dr.GetString("ModifiedBy");
                        _modified = dr.GetSmartDate("ModifiedDate");
                        _scheduledBy = dr.GetString("ScheduledBy");
                        _scheduledOn = dr.GetSmartDate("ScheduledOn");
                        // The row version, 8 bytes, is kept for the next update call.
                        dr.GetBytes("LastChanged", 0, _timestamp, 0, 8);
                        // The procedure returns five result sets in this order: job, resources,
                        // logs, invoices, history. Each NextResult must match that order.
                        dr.NextResult();
                        _resources = ProjectResources.GetProjectResources(dr);
                        dr.NextResult();
                        _logs = ProjectLogs.GetProjectLogs(dr);
                        dr.NextResult();
                        _invoices = ProjectInvoices.GetProjectInvoices(dr);
                        dr.NextResult();
                        _history = ProjectHistorys.GetProjectHistorys(dr);
                        // The lists were just replaced, so the handlers attached in the
                        // constructor sit on the discarded lists; they are attached to the loaded
                        // ones here.
                        _invoices.ListChanged += _invoices_ListChanged;
                        _resources.ListChanged += _resources_ListChanged;
                        // This is computed once from the loaded resources; later resource edits do
                        // not refresh it.
                        _nextScheduledStart.Date = GetNextScheduledDate();
                    }
                }
            }
        }

        /// <summary>
        /// Widens the scheduled range to cover every resource's dates. It only moves the start
        /// earlier or the end later and never narrows the range; for example, a project on the
        /// 10th–12th with a resource on the 8th–15th becomes the 8th–15th. Each resource's date
        /// text must parse, because Convert.ToDateTime throws on blank or malformed text.
        /// </summary>
        private void _resources_ListChanged(object sender, System.ComponentModel.ListChangedEventArgs e)
        {
            foreach (EltaRia.BusinessLayer.ProjectResource x in _resources)
            {
                if (Convert.ToDateTime(x.ScheduledStart) < _scheduledStart.Date)
                {
                    // Going through the setter reruns the start/end rules and marks the project
                    // changed.
                    ScheduledStart = x.ScheduledStart;
                }
                if (Convert.ToDateTime(x.ScheduledEnd) > _scheduledEnd.Date)
                {
                    ScheduledEnd = x.ScheduledEnd;
                }
            }
        }

        /// <summary>
        /// The new sum goes through the InvoiceTotal setter, which marks the project changed only
        /// when the total differs.
        /// </summary>
        private void _invoices_ListChanged(object sender, System.ComponentModel.ListChangedEventArgs e)
        {
            InvoiceTotal = _invoices.SumAmounts();
        }

        [Transactional(TransactionalTypes.TransactionScope)]
        protected override void DataPortal_Insert()
        {
            // Status and milestone are settled from the resources before they are written.
            DetermineStatus();
            using (SqlConnection cn = new SqlConnection(Database.SWConnection))
            {
                cn.Open();
                using (SqlCommand cm = cn.CreateCommand())
                {
                    cm.CommandText = "spSchedule_Job_Insert";
                    cm.CommandType = CommandType.StoredProcedure;
                    SqlParameter param = new SqlParameter("@NewId", SqlDbType.Int);
                    param.Direction = ParameterDirection.Output;
                    cm.Parameters.Add(param);
                    DoInsertUpdate(cm);
                    // Both outputs are filled by the stored procedure; @NewLastChanged is added in
                    // DoInsertUpdate.
                    _id = (int)cm.Parameters["@NewId"].Value;
                    _timestamp = (byte[])cm.Parameters["@NewLastChanged"].Value;
                }
                // This runs after _id is known, so a pending history entry carries the new id. It
                // runs before _history.Update, so that entry is saved with the rest.
                CreateHistory();
                // The children share this connection and the surrounding TransactionScope, so an
                // exception in any of them rolls back the job row as well.
                _resources.Update(cn, this);
                _logs.Update(cn, this);
                _invoices.Update(cn, this);
                _history.Update(cn, this);
            }
        }

        [Transactional(TransactionalTypes.TransactionScope)]
        protected override void DataPortal_Update()
        {
            // Status, modifier and modified time are settled before the dirty check, so a saved
            // row carries them.
            DetermineStatus();
            _modified.Date = System.DateTime.Now;
            _modifiedBy = ApplicationContext.User.Identity.Name;
            using (SqlConnection cn = new SqlConnection(Database.SWConnection))
            {
                cn.Open();
                // The job row is written only when the project's own fields changed. Edits to
                // children alone skip it and leave _timestamp as it is. DetermineStatus above can
                // itself make the project dirty.
                if (base.IsDirty)
                {
                    using (SqlCommand cm = cn.CreateCommand())
                    {
                        cm.CommandText = "spSchedule_Job_Update";
                        cm.CommandType = CommandType.StoredProcedure;
                        cm.Parameters.AddWithValue("@ID", _id);
                        // This is the version read at fetch or after the last save; the refreshed
                        // value comes back in @NewLastChanged.
                        cm.Parameters.AddWithValue("@LastChanged", _timestamp);
                        DoInsertUpdate(cm);
                        _timestamp = (byte[])cm.Parameters["@NewLastChanged"].Value;
                    }
                }
                CreateHistory();
                _resources.Update(cn, this);
                _logs.Update(cn, this);
                _invoices.Update(cn, this);
                _history.Update(cn, this);
            }
        }

        private void DoInsertUpdate(SqlCommand cm)
        {
            cm.Parameters.AddWithValue("@JobDescription", _name);
            cm.Parameters.AddWithValue("@StartDate", _preferredStart.DBValue);
            cm.Parameters.AddWithValue("@EndDate", _preferredEnd.DBValue);
            cm.Parameters.AddWithValue("@ActualStartDate", _scheduledStart.DBValue);
            cm.Parameters.AddWithValue("@ActualEndDate", _scheduledEnd.DBValue);
            cm.Parameters.AddWithValue("@CompleteDate", _completed.DBValue);
            cm.Parameters.AddWithValue("@BudgetHours", _estimatedHours);
            cm.Parameters.AddWithValue("@BudgetAmount", _estimatedFee);
            cm.Parameters.AddWithValue("@PriorHours", _priorHours);
            cm.Parameters.AddWithValue("@PriorAmount", _priorFee);
            cm.Parameters.AddWithValue("@ContactFirstName", _contactFirstName);
            cm.Parameters.AddWithValue("@ContactLastName", _contactLastName);
            cm.Parameters.AddWithValue("@ContactPhone", _contactPhone);
            cm.Parameters.AddWithValue("@ContactFax", _contactFax);
            cm.Parameters.AddWithValue("@ContactEmail", _contactEmail);
            cm.Parameters.AddWithValue("@ContactMobile", _contactMobile);
            cm.Parameters.AddWithValue("@ContactNotes", _contactNotes);
            cm.Parameters.AddWithValue("@ClientID", _clientId);
            cm.Parameters.AddWithValue("@InChargeID", _inChargeId);
            cm.Parameters.AddWithValue("@JobTypeID", _typeId);
            cm.Parameters.AddWithValue("@JobLocation", _locationId);
            cm.Parameters.AddWithValue("@StatusID", _statusId);
            // A milestone of 0 means none and is stored as NULL.
            if (_milestoneId == 0)
            {
                cm.Parameters.AddWithValue("@MilestoneID", SqlInt32.Null);
            }
            else
            {
                cm.Parameters.AddWithValue("@MilestoneID", _milestoneId);
            }
            cm.Parameters.AddWithValue("@MilestoneStartDate", _milestoneStartDate.DBValue);
            cm.Parameters.AddWithValue("@MilestoneDueDate", _milestoneDueDate.DBValue);
            cm.Parameters.AddWithValue("@CreatedBy", _createdBy);
            cm.Parameters.AddWithValue("@CreatedDate", _created.DBValue);
            cm.Parameters.AddWithValue("@ModifiedBy", _modifiedBy);
            cm.Parameters.AddWithValue("@ModifiedDate", _modified.DBValue);
            cm.Parameters.AddWithValue("@ReportingDate", _reporting.DBValue);
            cm.Parameters.AddWithValue("@InventoryCountDate", _inventoryCount.DBValue);
            cm.Parameters.AddWithValue("@DebtorsCircDate", _debtorsCirculation.DBValue);
            cm.Parameters.AddWithValue("@FiscalYearDate", _fiscalYear.DBValue);
            cm.Parameters.AddWithValue("@OtherDate1", _otherDate1.DBValue);
            cm.Parameters.AddWithValue("@OtherDate2", _otherDate2.DBValue);
            cm.Parameters.AddWithValue("@OtherDate3", _otherDate3.DBValue);
            cm.Parameters.AddWithValue("@OtherDate4", _otherDate4.DBValue);
            cm.Parameters.AddWithValue("@OtherDate5", _otherDate5.DBValue);
            cm.Parameters.AddWithValue("@OtherDate6", _otherDate6.DBValue);
            cm.Parameters.AddWithValue("@Complete", _isComplete);
            cm.Parameters.AddWithValue("@EngagementPartnerID", _engagementPartnerId);
            cm.Parameters.AddWithValue("@ScheduledBy", _scheduledBy);
            cm.Parameters.AddWithValue("@ScheduledOn", _scheduledOn.DBValue);
            // Receives the row version written by the procedure; the caller reads it after this
            // method returns.
            SqlParameter param = new SqlParameter("@NewLastChanged", SqlDbType.Timestamp);
            param.Direction = ParameterDirection.Output;
            cm.Parameters.Add(param);
            cm.ExecuteNonQuery();
        }

        [Transactional(TransactionalTypes.TransactionScope)]
        protected override void DataPortal_DeleteSelf()
        {
            // Deletes by this object's own id through the same path as DeleteProject.
            DataPortal_Delete(new Criteria(_id));
        }

        [Transactional(TransactionalTypes.TransactionScope)]
        private void DataPortal_Delete(Criteria criteria)
        {
 
            using (SqlConnection cn = new SqlConnection(Database.SWConnection))
            {
                cn.Open();
                using (SqlCommand cm = cn.CreateCommand())
                {
                    cm.CommandType = CommandType.StoredProcedure;
                    cm.CommandText = "spSchedule_Job_Delete";
                    cm.Parameters.AddWithValue("@ID", criteria.Id);
                    cm.ExecuteNonQuery();
                }
            }
        }

        #region "Exists"

        [Serializable()]
        private class ExistsCommand : CommandBase
        {

            private int _id;
            private bool _exists;

            public bool Exists
            {
                get { return _exists; }
            }

            public ExistsCommand(int id)
            {
                _id = id;
            }

            protected override void DataPortal_Execute()
            {
                using (SqlConnection cn = new SqlConnection(Database.SWConnection))
                {
                    cn.Open();
                    using (SqlCommand cm = cn.CreateCommand())
                    {
                        cm.CommandType = CommandType.StoredProcedure;
                        cm.CommandText = "existsProject";
                        cm.Parameters.AddWithValue("@id", _id);
                        // The procedure must return a non-null int; a count above 0 means the
                        // project exists.
                        int result = (int)cm.ExecuteScalar();
                        _exists = (result > 0);
                    }
                }
            }
        }

        public static bool Exists(int id)
        {
            ExistsCommand result;
            result = DataPortal.Execute<ExistsCommand>(new ExistsCommand(id));
            return result.Exists;
        }

        /// <summary>
        /// Returns the start of the first resource, in list order, that begins after today. That is
        /// the earliest such start only if the list is sorted by start. Returns DateTime.MinValue
        /// when no resource starts after today.
        /// </summary>
        private DateTime GetNextScheduledDate()
        {
            foreach (ProjectResource p in _resources)
            {
                if (Convert.ToDateTime(p.ScheduledStart) > DateTime.Today)
                {
                    return (Convert.ToDateTime(p.ScheduledStart));
                }
            }
            return (DateTime.MinValue);
        }

        /// <summary>
        /// Matches status and milestone to the resource list, unless the project is complete. With
        /// resources, an Unscheduled or Completed project becomes Scheduled, stamped with who and
        /// when, at the earliest Scheduled milestone. With no resources, a Scheduled or Completed
        /// project becomes Unscheduled at the latest Unscheduled milestone. A complete project
        /// becomes Completed with the Completed milestone. Any other combination is left as it is.
        /// </summary>
        private void DetermineStatus()
        {
            if (_resources.Count > 0
                && (_statusId == Convert.ToInt32(ProjectStatus.Unscheduled) || _statusId == Convert.ToInt32(ProjectStatus.Completed))
                && _isComplete != true)
            {
                _scheduledBy = ApplicationContext.User.Identity.Name;
                _scheduledOn.Date = System.DateTime.Now;
                StatusId = Convert.ToInt32(ProjectStatus.Scheduled);
                // Going through the setters flags history. When the milestone actually changes,
                // its start and due dates restart at the current time.
                MilestoneId = ProjectMilestoneInfo.GetEarliestMilestone(StatusId);
            }
            else
            {
                if (_resources.Count == 0
                    && (_statusId == Convert.ToInt32(ProjectStatus.Scheduled) || _statusId == Convert.ToInt32(ProjectStatus.Completed))
                    && _isComplete != true)
                {
                    StatusId = Convert.ToInt32(ProjectStatus.Unscheduled);
                    MilestoneId = ProjectMilestoneInfo.GetLatestMilestone(StatusId);
                }
                else
                {
                    if (_isComplete == true)
                    {
                        StatusId = Convert.ToInt32(ProjectStatus.Completed);
                        MilestoneId = Convert.ToInt32(DefaultProjectMilestone.Completed);
                    }
                }
            }
        }

        /// <summary>
        /// Builds Name from the client name, the fiscal year and the project type description,
        /// joined by "_", leaving out unset parts (client or type 0, empty fiscal year). For
        /// example, client "C1", a fiscal year date in year Y and type "T" give "C1_Y_T". Without a
        /// client this gives "Y_T", and with only a type it gives "T". The Name setter is used, so
        /// validation runs and history is flagged. Each call fetches the client and the type list.
        /// </summary>
        private void SetProjectName()
        {
            string result = string.Empty;
            string jobType = string.Empty;
            string year = _fiscalYear.Text;
            if (year != string.Empty)
            { 
                // Only the year part is kept; the text is parsed with the current culture.
                year = Convert.ToDateTime(year).Year.ToString();
            }
            if (_typeId != 0)
            {
                jobType = EltaRia.BusinessLayer.Admin.ProjectTypes.GetProjectTypes().GetProjectTypeById(_typeId).Description;
                if (year != string.Empty || _clientId != 0)
                {
                    jobType = "_" + jobType;
                }
            }
            if (_clientId != 0)
            {
                Client client = Client.GetClient(_clientId);
                result = client.Name;
                if (year != string.Empty)
                {
                    year = "_" + year;
                }
            }
            Name = string.Format("{0}{1}{2}", result, year, jobType);

        }

        /// <summary>
        /// client.YearEnd is a month number. A value of 0 leaves FiscalYear unchanged. Values 1 to
        /// 12 give the first day of that month in the current year; for example, YearEnd 6 gives 1
        /// June. Any other value makes the DateTime constructor throw. Setting FiscalYear on a new
        /// project renames it again.
        /// </summary>
        private void SetFiscalYear()
        {
            Client client = Client.GetClient(_clientId);
            if (client.YearEnd != 0)
            {
                DateTime d = new DateTime(DateTime.Today.Year, client.YearEnd, FirstDay);
                FiscalYear = d.ToString();
            }
        }

        /// <summary>
        /// Copies the client's first contact into the project on every client change, replacing
        /// values typed in earlier. Fax and notes are left untouched.
        /// </summary>
        private void SetProjectContact()
        {
            Client client = Client.GetClient(_clientId);
            ContactFirstName = client.ContactFirstName1;
            ContactLastName = client.ContactLastName1;
            ContactMobile = client.Mobile;
            ContactPhone = client.Phone;
            ContactEmail = client.Email;
        }

        #endregion

        #endregion

    }
}
