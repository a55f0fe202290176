/*
 * Holds one read-only report row for a project, filled column by column from the current row of a
 * SafeDataReader that the caller has already advanced. The internal constructor does all of the
 * reading. No property has a setter, so the values stay as read. Dates are kept as SmartDate
 * fields and handed out as text, so an empty date can appear as a blank string in a report. The
 * project name serves as both the identity value and the display text.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using Csla;
using Csla.Data;

namespace EltaRia.BusinessLayer.Reporting
{
	/// <summary>
	/// A read-only report row for a single project, identified by its ProjectName.
	/// </summary>
	[Serializable()]
	public class ProjectMasterInfo : ReadOnlyBase<ProjectMasterInfo>
	{
		#region Business Properties and Methods

		//declare members
		private string _projectName;
		private string _clientNumber;
		private string _clientName;
		private string _projectType;
		private int _yearEnd;
		private string _inChargeName;
		private string _engagementPartnerName;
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
		/// <summary>
		/// The contact fields start as empty strings, but the reader constructor assigns each of
		/// them again from its own column.
		/// </summary>
		private string _contactFirstName = string.Empty;
		private string _contactLastName = string.Empty;
		private string _contactPhone = string.Empty;
		private string _contactFax = string.Empty;
		private string _contactEmail = string.Empty;
		private string _contactMobile = string.Empty;
		private string _contactNotes = string.Empty;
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
		private SmartDate _scheduledOn;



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
		/// The date properties return SmartDate.Text rather than a DateTime, so callers get
		/// formatted text and must parse it before doing any date arithmetic.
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
		/// EstimatedHours and EstimatedFee are filled from the BudgetHours and BudgetAmount
		/// columns, not from columns with their own names.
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

		/// <summary>
		/// Location comes from the LocationDescription column.
		/// </summary>
		public string Location
		{
			get { return _location; }
		}

		/// <summary>
		/// FiscalYear is read from FiscalYearDate and returned as date text, unlike YearEnd, which
		/// is a plain integer.
		/// </summary>
		public string FiscalYear
		{
			get { return _fiscalYear.Text; }
		}

		public bool Complete
		{
			get { return _complete; }
		}

		public string ScheduledOn 
		{
			get { return _scheduledOn.Text; }
		}

		/// <summary>
		/// The project name is the identity value CSLA uses for this object, so rows are told apart
		/// by name rather than by a numeric key.
		/// </summary>
		protected override object GetIdValue()
		{
			return _projectName;
		}

		public override string ToString()
		{
			return _projectName;
		}

		#endregion

		#region Constructors

		/// <summary>
		/// Blocks creation with new from outside the class, so instances are built by the reader
		/// constructor.
		/// </summary>
		private ProjectMasterInfo()
		{
			/* Empty constructor to emphasize the use of factory methods */
		}

		#endregion
		#region Data Access

		/// <summary>
		/// Reads each column by name, so a result set that lacks one of these columns makes
		/// construction fail. A database null becomes an empty string, zero or false through
		/// SafeDataReader instead of raising an error.
		/// </summary>
		internal ProjectMasterInfo(SafeDataReader dr)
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
			// The column names differ from the property names here: ActualStart reads
			// ActualStartDate and ActualEnd reads ActualEndDate.
			_actualStart = dr.GetSmartDate("ActualStartDate");
			_actualEnd = dr.GetSmartDate("ActualEndDate");
			_completeDate = dr.GetSmartDate("CompleteDate");
			_estimatedHours = dr.GetDecimal("BudgetHours");
			_estimatedFee = dr.GetDecimal("BudgetAmount");
			// PriorFee is read from PriorAmount, while ScheduledHours and ScheduledFee are read
			// from columns with matching names.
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

			// The dates passed through EmptyIsMin come back as empty text in their getters when
			// the column holds no date.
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

			// ProjectStatus is kept as the text stored in the row.
			_projectStatus = dr.GetString("ProjectStatus");

			// Complete is read from its own column and is not worked out from CompleteDate.
			_complete = dr.GetBoolean("Complete");

			// ScheduledOn is read last, with the same empty handling as the other dates passed
			// through EmptyIsMin.
			_scheduledOn = dr.GetSmartDate("ScheduledOn", _scheduledOn.EmptyIsMin);
		}

		#endregion


	}
}
