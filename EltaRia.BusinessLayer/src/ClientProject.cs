/*
 * Holds a read-only snapshot of one project row for use as a child object, built either from a
 * data reader row or from a full Project. The reader path runs through the private constructor
 * into Fetch, which copies each column into private fields and then marks the object old; the
 * Project path copies only the id and name. No property has a setter and the class has no insert,
 * update or delete code, so values change only when the object is loaded again. Dates are held as
 * SmartDate and returned as text, and GetProject loads the full Project by the stored id when more
 * than this snapshot is needed.
 */
using System;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Security.Principal;
using Csla;
using Csla.Data;

namespace EltaRia.BusinessLayer
{
    #region ClientProject (child)

    /// <summary>
    /// Represents a project as stored on the server, comprising the project
    /// header data, dates, budget figures and contact details.
    /// </summary>
    [Serializable()]
    public class ClientProject : BusinessBase<ClientProject>
    {
        #region Declarations

        /// <summary>
        /// Key of the project, set from the JobID column or from Project.Id; GetIdValue returns it,
        /// so CSLA identifies this object by project id.
        /// </summary>
        private int _projectId;
        /// <summary>
        /// The SmartDate fields keep their struct default until Fetch assigns them, which the
        /// Project-based constructor never does.
        /// </summary>
        private SmartDate _preferredStart;
        private SmartDate _preferredEnd;
        private SmartDate _scheduledStart;
        private SmartDate _scheduledEnd;
        /// <summary>
        /// Hours and fees are copied straight from the reader; SafeDataReader turns a null column
        /// into zero rather than throwing.
        /// </summary>
        private decimal _estimatedHours;
        private decimal _estimatedFee;
        private decimal _scheduledHours;
        private decimal _scheduledFee;
        private decimal _priorHours;
        private decimal _priorFee;
        /// <summary>
        /// String fields start empty, so an object built from a Project, which sets only the name,
        /// returns empty text instead of null for contact details.
        /// </summary>
        private string _name = string.Empty;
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
        private int _typeId;
        private int _locationId;
        private int _statusId;
        private int _modifiedBy;
        private SmartDate _modified;
        private int _createdBy;
        private SmartDate _created;
        private SmartDate _completed;
        /// <summary>
        /// Row-version buffer allocated at 8 bytes up front, because Fetch copies into this array
        /// with GetBytes instead of assigning a new one.
        /// </summary>
        private byte[] _timestamp = new byte[8];

        #endregion

        #region Properties

        /// <summary>
        /// Marks ProjectId as the primary key and identity column for data-binding tools that read
        /// this attribute.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, true)]
        public int ProjectId
        {
            get
            {
                // Every getter makes the same read check first; AddAuthorizationRules adds no
                // rules, so the check does not block reads.
                CanReadProperty(true);
                return _projectId;
            }
        }

        public string Name
        {
            get
            {
                CanReadProperty(true);
                return _name;
            }
        }

        public string PreferredStart
        {
            get
            {
                CanReadProperty(true);
                // Date properties return SmartDate.Text, which is an empty string when the date is
                // empty rather than a formatted minimum date.
                return _preferredStart.Text;
            }
        }

        public string PreferredEnd
        {
            get
            {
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

        /// <summary>
        /// Estimated figures come from the BudgetHours and BudgetAmount columns, not from columns
        /// with matching names.
        /// </summary>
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

        /// <summary>
        /// Prior figures come from the PriorHours and PriorAmount columns.
        /// </summary>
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

        /// <summary>
        /// Plain foreign-key ids from the reader; this class does not load the client, type,
        /// location or status they point to.
        /// </summary>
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

        public string Completed
        {
            get
            {
                CanReadProperty(true);
                return _completed.Text;
            }
        }

        #endregion

        #region Business Methods

        /// <summary>
        /// Gets the full project object associated with this <see cref="ClientProject" />.
        /// </summary>
        public Project GetProject()
        {
            // Delegates to Project's own factory with the stored id; none of the snapshot fields
            // held here are passed along or used.
            return EltaRia.BusinessLayer.Project.GetProject(_projectId);
        }

        #endregion

        #region Overrides

        protected override object GetIdValue()
        {
            // Supplies the project id as the identity CSLA uses for this object.
            return _projectId;
        }

        #endregion

        #region Validation Rules

        /// <summary>
        /// No validation rules are added, so this object never reports broken rules of its own.
        /// </summary>
        protected override void AddBusinessRules()
        {
        }

        #endregion

        #region Factory Methods

        /// <summary>
        /// Factory method.  Returns a new <see cref="ClientProject" /> object that already 
        /// represents a specific project.
        /// </summary>
        /// <param name="projectId">Project ID</param>
        internal static ClientProject NewClientProject(int projectId)
        {
            // Loads the full Project first and copies only its Id and Name; every other field
            // keeps its initial value, and because MarkOld is not called, the object stays new.
            return new ClientProject(EltaRia.BusinessLayer.Project.GetProject(projectId));
        }

        /// <summary>
        /// Factory method.  Loads a <see cref="ClientProject" /> object from the given SafeDataReader.
        /// </summary>
        /// <param name="dr">The SafeDataReader moved to the appropriate row.</param>
        internal static ClientProject GetProject(SafeDataReader dr)
        {
            // The reader must already be positioned on a row; neither this method nor Fetch calls
            // Read.
            return new ClientProject(dr);
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Neither factory uses this constructor; its only job is to block creation from outside
        /// the class.
        /// </summary>
        private ClientProject()
        {
            // prevent direct creation
            // Require use of factory method
            MarkAsChild();
        }

        private ClientProject(Project project)
        {
            MarkAsChild();

            // Reads Id and Name directly, so the project passed in must not be null.
            _projectId = project.Id;
            _name = project.Name;
        }

        private ClientProject(SafeDataReader dr)
        {
            MarkAsChild();

            // Fetch does all the column reads and ends with MarkOld, so an object loaded this way
            // is existing and unchanged.
            Fetch(dr);
        }

        #endregion

        #region Data Access Portal

        /// <summary>
        /// Column names differ from property names, for example JobID to ProjectId and
        /// JobDescription to Name, so renaming a column means editing this mapping.
        /// </summary>
        private void Fetch(SafeDataReader dr)
        {
            _projectId = dr.GetInt32("JobID");
            _name = dr.GetString("JobDescription");
            // The second argument passes the field's current EmptyIsMin flag, so a null date
            // column becomes an empty SmartDate with that same empty-date setting.
            _preferredStart = dr.GetSmartDate("StartDate", _preferredStart.EmptyIsMin);
            _preferredEnd = dr.GetSmartDate("EndDate", _preferredEnd.EmptyIsMin);
            _scheduledStart = dr.GetSmartDate("ActualStartDate", _preferredStart.EmptyIsMin);
            _scheduledEnd = dr.GetSmartDate("ActualEndDate", _preferredEnd.EmptyIsMin);
            // BudgetHours and BudgetAmount fill the estimated fields that the EstimatedHours and
            // EstimatedFee properties expose.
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
            // JobTypeID and JobLocationID fill TypeId and LocationId; the other id columns match
            // their property names.
            _clientId = dr.GetInt32("ClientID");
            _inChargeId = dr.GetInt32("InChargeID");
            _typeId = dr.GetInt32("JobTypeID");
            _locationId = dr.GetInt32("JobLocationID");
            _statusId = dr.GetInt32("StatusID");
            // ScheduledAmount fills ScheduledFee.
            _scheduledHours = dr.GetDecimal("ScheduledHours");
            _scheduledFee = dr.GetDecimal("ScheduledAmount");
            // These six dates are read without an empty-date flag, so the reader's default setting
            // decides how a null column becomes an empty date.
            _otherDate1 = dr.GetSmartDate("OtherDate1");
            _otherDate2 = dr.GetSmartDate("OtherDate2");
            _otherDate3 = dr.GetSmartDate("OtherDate3");
            _otherDate4 = dr.GetSmartDate("OtherDate4");
            _otherDate5 = dr.GetSmartDate("OtherDate5");
            _otherDate6 = dr.GetSmartDate("OtherDate6");
            // Copies 8 bytes from offset 0 of LastChanged into the existing buffer; the buffer
            // must hold at least 8 bytes or the copy fails.
            dr.GetBytes("LastChanged", 0, _timestamp, 0, 8);

            // Called last so the field assignments above leave the object marked as an existing,
            // unchanged record rather than a new or dirty one.
            MarkOld();
        }

        #endregion

        #region Authorization Rules

        /// <summary>
        /// No roles are registered, so the CanReadProperty checks in the getters fall back to
        /// allowing access.
        /// </summary>
        protected override void AddAuthorizationRules()
        {
        }


        #endregion

    }

    #endregion
}
