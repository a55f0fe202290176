/*
 * Holds the single practice settings record as a CSLA editable object: name and paths, integration
 * settings, database details, resource time values, six Other Date labels, email settings and a
 * holiday color. NewPractice builds it locally with defaults, and GetPractice loads it from the
 * first row of one stored procedure. Save runs the permission checks and lets CSLA call
 * DataPortal_Insert or DataPortal_Update, both of which send every field through DoInsertUpdate
 * and keep the row timestamp returned by the procedure. Each string setter turns null into an
 * empty string, and every setter calls PropertyHasChanged only when the value really differs,
 * which marks the object dirty.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Security;
using Csla;
using Csla.Data;
using Csla.Validation;
using Csla.Core;

namespace EltaRia.BusinessLayer
{
    [Serializable]
    public class Practice : BusinessBase<Practice>
    {
        #region Business Methods

        private int _id;
        private bool _isCaseWareIntegrated;

        /// <summary>
        /// Marks Id as the primary key and identity for data binding; there is no setter, so the
        /// value comes only from the database.
        /// </summary>
        [DataObjectField(true, true)]
        public int Id
        {
          get { CanReadProperty(true); return _id; }
        }

        private string _practiceName = string.Empty;
        public string PracticeName
        {
            get { CanReadProperty(true); return _practiceName; }
            set { CanWriteProperty(true);
              // Null is stored as an empty string so the Equals call on the field, and every later
              // use of it, never meets null.
              if (value == null) value = string.Empty;
              if (!_practiceName.Equals(value))
              {
                _practiceName = value;
                PropertyHasChanged();
                // The name is also copied into _databaseName, with no separate PropertyHasChanged
                // for DatabaseName, so the database name follows the practice name until
                // DatabaseName is set after it.
                _databaseName = _practiceName;
              }}
        }

        private string _practiceFilePath = string.Empty;
        public string PracticeFilePath
        {
            get { CanReadProperty(true); return _practiceFilePath; }
            set { CanWriteProperty(true);
              if (value == null) value = string.Empty;
              if (!_practiceFilePath.Equals(value))
              {
                _practiceFilePath = value;
                PropertyHasChanged();
              }}
        }
        
        public bool IsCaseWareIntegrated
        {
            get { CanReadProperty(true); return _isCaseWareIntegrated; }
            set
            { CanWriteProperty(true);
              if (!_isCaseWareIntegrated.Equals(value))
              {
                _isCaseWareIntegrated = value;
                PropertyHasChanged();
              }}
        }

        private string _caseWareFilePath = string.Empty;
        public string CaseWareFilePath
        {
            get { CanReadProperty(true); return _caseWareFilePath; }
            set { CanWriteProperty(true);
              if (value == null) value = string.Empty;
              if (!_caseWareFilePath.Equals(value))
              {
                _caseWareFilePath = value;
                PropertyHasChanged();
              }}
        }
        
        private string _caseWarePrefix = string.Empty;
        public string CaseWarePrefix
        {
            get { CanReadProperty(true); return _caseWarePrefix; }
            set { CanWriteProperty(true);
              if (value == null) value = string.Empty;
              if (!_caseWarePrefix.Equals(value))
              {
                _caseWarePrefix = value;
                PropertyHasChanged();
              }}
        }

        private string _caseWareAPIUser = string.Empty;
        public string CaseWareAPIUser
        {
            get { CanReadProperty(true); return _caseWareAPIUser; }
            set
            {
                CanWriteProperty(true);
                if (value == null) value = string.Empty;
                if (!_caseWareAPIUser.Equals(value))
                {
                    _caseWareAPIUser = value;
                    PropertyHasChanged();
                }
            }
        }

        private string _caseWareAPIPassword = string.Empty;
        public string CaseWareAPIPassword
        {
            get { CanReadProperty(true); return _caseWareAPIPassword; }
            set
            {
                CanWriteProperty(true);
                if (value == null) value = string.Empty;
                if (!_caseWareAPIPassword.Equals(value))
                {
                    _caseWareAPIPassword = value;
                    PropertyHasChanged();
                }
            }
        }

        private string _databaseServerName = string.Empty;
        public string DatabaseServerName
        {
            // The getter always re-reads the server from the EltaRia connection string and
            // overwrites the field. A value given to the setter is therefore only seen until the
            // next read.
            get { CanReadProperty(true);
              SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder(Database.SWConnection);
              _databaseServerName = builder.DataSource;
              return _databaseServerName; }
            set { CanWriteProperty(true);
              if (value == null) value = string.Empty;
              if (!_databaseServerName.Equals(value))
              {
                _databaseServerName = value;
                PropertyHasChanged();
              }}
        }

        private string _databaseName = string.Empty;
        public string DatabaseName
        {
            get { CanReadProperty(true);
              SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder(Database.SWConnection);
              // Returns the stored field; unlike DatabaseServerName, nothing here overwrites it
              // from the connection string.
              return _databaseName; }
            set { CanWriteProperty(true);
              if (value == null) value = string.Empty;
              if (!_databaseName.Equals(value))
              {
                _databaseName = value;
                PropertyHasChanged();
              }}
        }

        private string _databaseVersion = string.Empty;
        public string DatabaseVersion
        {
            get { CanReadProperty(true); return _databaseVersion; }
            set { CanWriteProperty(true);
              if (value == null) value = string.Empty;
              if (!_databaseVersion.Equals(value))
              {
                _databaseVersion = value;
                PropertyHasChanged();
              }}
        }

        private string _summaryDetails = string.Empty;
        public string SummaryDetails
        {
            get { CanReadProperty(true);
              // Argument {3} fills the server line and {2} the name line. The server comes from
              // the field, so it shows the connection-string value only after DatabaseServerName
              // has been read at least once; before that it is empty or whatever the setter
              // stored.
              _summaryDetails = string.Format("Summary of new EltaRia Practice Creation Process\r\n\r\nEltaRia Version 1\r\n\r\nPractice name:\t{0}\r\nPractice path:\t{1}\r\n\r\nDatabase server:\t{3}\r\nDatabase name:\t{2}", _practiceName, _practiceFilePath, _databaseName, _databaseServerName);
              return _summaryDetails; }
        }

        private int _resourceStart;
        public int ResourceStart
        {
            get { CanReadProperty(true); return _resourceStart; }
            set { CanWriteProperty(true);
              // An int has no null case, so only a changed value calls PropertyHasChanged.
              if (!_resourceStart.Equals(value))
              {
                _resourceStart = value;
                PropertyHasChanged();
              }}
        }

        private int _resourceEnd;
        public int ResourceEnd
        {
            get { CanReadProperty(true); return _resourceEnd; }
            set { CanWriteProperty(true);
              if (!_resourceEnd.Equals(value))
              {
                _resourceEnd = value;
                PropertyHasChanged();
              }}
        }

        private int _resourceBreakStart;
        public int ResourceBreakStart
        {
            get { CanReadProperty(true); return _resourceBreakStart; }
            set { CanWriteProperty(true);
              if (!_resourceBreakStart.Equals(value))
              {
                _resourceBreakStart = value;
                PropertyHasChanged();
              }}
        }

        private int _resourceBreakEnd;
        public int ResourceBreakEnd
        {
            get { CanReadProperty(true); return _resourceBreakEnd; }
            set { CanWriteProperty(true);
              if (!_resourceBreakEnd.Equals(value))
              {
                _resourceBreakEnd = value;
                PropertyHasChanged();
              }}
        }

        /// <summary>
        /// The six Other Date labels use the same setter pattern and each has the 13-character
        /// limit from AddBusinessRules; a longer value is still stored, but it breaks the rule and
        /// makes IsValid false.
        /// </summary>
        private string _projectOtherDate1 = string.Empty;
        public string ProjectOtherDate1
        {
            get { CanReadProperty(true); return _projectOtherDate1; }
            set { CanWriteProperty(true);
              if (value == null) value = string.Empty;
              if (!_projectOtherDate1.Equals(value))
              {
                _projectOtherDate1 = value;
                PropertyHasChanged();
              }}
        }
        
        private string _projectOtherDate2 = string.Empty;
        public string ProjectOtherDate2
        {
            get { CanReadProperty(true); return _projectOtherDate2; }
            set { CanWriteProperty(true);
              if (value == null) value = string.Empty;
              if (!_projectOtherDate2.Equals(value))
              {
                _projectOtherDate2 = value;
                PropertyHasChanged();
              }}
        }
        
        private string _projectOtherDate3 = string.Empty;
        public string ProjectOtherDate3
        {
            get { CanReadProperty(true); return _projectOtherDate3; }
            set { CanWriteProperty(true);
              if (value == null) value = string.Empty;
              if (!_projectOtherDate3.Equals(value))
              {
                _projectOtherDate3 = value;
                PropertyHasChanged();
              }}
        }
        
        private string _projectOtherDate4 = string.Empty;
        public string ProjectOtherDate4
        {
            get { CanReadProperty(true); return _projectOtherDate4; }
            set { CanWriteProperty(true);
              if (value == null) value = string.Empty;
              if (!_projectOtherDate4.Equals(value))
              {
                _projectOtherDate4 = value;
                PropertyHasChanged();
              }}
        }
        
        private string _projectOtherDate5 = string.Empty;
        public string ProjectOtherDate5
        {
            get { CanReadProperty(true); return _projectOtherDate5; }
            set { CanWriteProperty(true);
              if (value == null) value = string.Empty;
              if (!_projectOtherDate5.Equals(value))
              {
                _projectOtherDate5 = value;
                PropertyHasChanged();
              }}
        }
        
        private string _projectOtherDate6 = string.Empty;
        public string ProjectOtherDate6
        {
            get { CanReadProperty(true); return _projectOtherDate6; }
            set { CanWriteProperty(true);
              if (value == null) value = string.Empty;
              if (!_projectOtherDate6.Equals(value))
              {
                _projectOtherDate6 = value;
                PropertyHasChanged();
              }}
        }

        private string _emailServer = string.Empty;
        public string EmailServer
        {
            get { CanReadProperty(true); return _emailServer; }
            set { CanWriteProperty(true);
              if (value == null) value = string.Empty;
              if (!_emailServer.Equals(value))
              {
                _emailServer = value;
                PropertyHasChanged();
              }
            }
        }

        private int _publicHolidayColor;
        public int PublicHolidayColor
        {
            get { CanReadProperty(true); return _publicHolidayColor; }
            set { CanWriteProperty(true);
              if (!_publicHolidayColor.Equals(value))
              {
                _publicHolidayColor = value;
                PropertyHasChanged();
              }}
        }

        private string _emailDefaultCC = string.Empty;
        public string EmailDefaultCC
        {
            get { CanReadProperty(true); return _emailDefaultCC; }
            set { CanWriteProperty(true);
              if (value == null) value = string.Empty;
              if (!_emailDefaultCC.Equals(value))
              {
                _emailDefaultCC = value;
                PropertyHasChanged();
              }}
        }

        public override bool IsValid
        {
            get { return base.IsValid; }
        }

        /// <summary>
        /// DataPortal_Update reads IsDirty to skip the database call when nothing changed.
        /// </summary>
        public override bool IsDirty
        {
            get { return base.IsDirty; }
        }
        #endregion

        #region Validation Rules

        /// <summary>
        /// CSLA uses this value as the object's identity; it is 0 until an insert has run.
        /// </summary>
        protected override object GetIdValue()
        {
          return _id;
        }

        protected override void AddBusinessRules()
        {
            // Each Other Date label may hold at most 13 characters. The default "Other Date 1" is
            // 12 characters long, so a new practice passes. CheckRules in DataPortal_Create runs
            // these rules, and CSLA runs them again for a property when its setter calls
            // PropertyHasChanged.
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("ProjectOtherDate1", "Other Date 1", 13));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("ProjectOtherDate2", "Other Date 2", 13));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("ProjectOtherDate3", "Other Date 3", 13));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("ProjectOtherDate4", "Other Date 4", 13));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("ProjectOtherDate5", "Other Date 5", 13));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("ProjectOtherDate6", "Other Date 6", 13));
        }
        #endregion

        #region Authorization Rules

        /// <summary>
        /// No property rules are registered, so the CanReadProperty(true) and
        /// CanWriteProperty(true) calls in the accessors have no role list that could deny access.
        /// </summary>
        protected override void AddAuthorizationRules()
        {
        }

        /// <summary>
        /// All four Can checks return true without condition, so the SecurityException branches in
        /// the factory methods and in Save are never taken as written.
        /// </summary>
        public static bool CanAddObject()
        {
            return true;
        }

        public static bool CanGetObject()
        {
            return true;
        }

        public static bool CanDeleteObject()
        {
            return true;
        }

        public static bool CanEditObject()
        {
            return true;
        }

        #endregion

        #region Factory Methods

        public static Practice NewPractice()
        {
            if (!CanAddObject()) throw new SecurityException("User not authorized to add a practice");
            // The returned object is new and unsaved; nothing reaches the database until Save.
            return DataPortal.Create<Practice>();
        }

        public static Practice GetPractice()
        {
            if (!CanGetObject()) throw new SecurityException("User not authorized to view a practice");
            // The empty Criteria carries no filter; its type is what the data portal uses to pick
            // DataPortal_Fetch(Criteria).
            return DataPortal.Fetch<Practice>(new Criteria());
        }

        /// <summary>
        /// The checks run in the order delete, add, edit, and the edit check applies to every save,
        /// new and deleted objects included. base.Save then has CSLA run insert or update and
        /// returns the saved object, which callers should use from then on.
        /// </summary>
        public override Practice Save()
        {
            if (IsDeleted && !CanDeleteObject()) throw new SecurityException("User not authorized to remove a practice");
            if (IsNew && !CanAddObject()) throw new SecurityException("User not authorized to add a practice");
            if (!CanEditObject()) throw new SecurityException("User not authorized to update a practice");
            return base.Save();
        }

        #endregion

        #region Constructors

        [Serializable()]
        private class Criteria
        {
        }

        private byte[] _timestamp = new byte[8];

        /// <summary>
        /// Private, so instances come only from the factory methods through the data portal.
        /// </summary>
        private Practice()
        {
        }

        #endregion

        #region Data Access
        /// <summary>
        /// RunLocal makes the data portal run this on the calling side with no server trip; it
        /// reads configuration but no database.
        /// </summary>
        [RunLocal]
        private void DataPortal_Create(Criteria criteria)
        {
            // Defaults are written to the fields, not the properties, so no PropertyHasChanged
            // runs; CheckRules then evaluates every rule once so broken rules are known from the
            // start.
            SetPracticeDefaults();
            ValidationRules.CheckRules();
        }

        private void SetPracticeDefaults()
        {
            // These four values are stored and sent to the database as plain integers; nothing in
            // this class reads meaning into them.
            _resourceStart = 480;
            _resourceEnd = 1020;
            _resourceBreakStart = 720;
            _resourceBreakEnd = 780;
            // The version comes from the DBVersion app setting when the object is created; a
            // fetched practice keeps the version stored in its row instead.
            _databaseVersion = Database.DBVersion;
            // Cleared here; a later PracticeName assignment fills it.
            _databaseName = string.Empty;
            _projectOtherDate1 = "Other Date 1";
            _projectOtherDate2 = "Other Date 2";
            _projectOtherDate3 = "Other Date 3";
            _projectOtherDate4 = "Other Date 4";
            _projectOtherDate5 = "Other Date 5";
            _projectOtherDate6 = "Other Date 6";
        }

        private void DataPortal_Fetch(Criteria criteria)
        {
            using (SqlConnection cn = new SqlConnection(Database.SWConnection))
            {
                // The using blocks dispose the connection, command and reader when the fetch ends,
                // even when an exception is thrown.
                cn.Open();
                using (SqlCommand cm = cn.CreateCommand())
                {
                    cm.CommandType = CommandType.StoredProcedure;
                    cm.CommandText = "spSchedule_Practice_SelectAll";
                    using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                    {
                        // Only the first row is used; SafeDataReader turns database nulls into an
                        // empty string, 0 or false, so the string fields stay non-null just as the
                        // setters keep them.
                        dr.Read();
                        _id = dr.GetInt32("Id");
                        _practiceName = dr.GetString("Name");
                        _practiceFilePath = dr.GetString("PracticeFilePath");
                        _isCaseWareIntegrated = dr.GetBoolean("CaseWareIntegrated");
                        _caseWareFilePath= dr.GetString("CaseWareFilePath");
                        _caseWarePrefix = dr.GetString("CaseWarePrefix");
                        _caseWareAPIUser = dr.GetString("CaseWareAPIUser");
                        _caseWareAPIPassword = dr.GetString("CaseWareAPIPassword");
                        _databaseVersion = dr.GetString("DatabaseVersion");
                        _resourceStart= dr.GetInt32("ResourceStart");
                        _resourceEnd= dr.GetInt32("ResourceEnd");
                        _resourceBreakStart= dr.GetInt32("ResourceBreakStart");
                        _resourceBreakEnd= dr.GetInt32("ResourceBreakEnd");
                        _projectOtherDate1= dr.GetString("ProjectOtherDate1");
                        _projectOtherDate2= dr.GetString("ProjectOtherDate2");
                        _projectOtherDate3= dr.GetString("ProjectOtherDate3");
                        _projectOtherDate4= dr.GetString("ProjectOtherDate4");
                        _projectOtherDate5= dr.GetString("ProjectOtherDate5");
                        _projectOtherDate6= dr.GetString("ProjectOtherDate6");
                        _emailServer= dr.GetString("EmailServer");
                        _publicHolidayColor = dr.GetInt32("PublicHolidayColor");
                        _emailDefaultCC = dr.GetString("EmailDefaultCC");
                        // Copies 8 bytes of the LastChanged column into _timestamp, which must
                        // already be 8 bytes long for this call.
                        dr.GetBytes("LastChanged", 0, _timestamp, 0, 8);
                    }
                }
            }
        }

        /// <summary>
        /// CSLA wraps this call in a System.Transactions TransactionScope, so the insert commits
        /// only if the method returns without an exception.
        /// </summary>
        [Transactional(TransactionalTypes.TransactionScope)]
        protected override void DataPortal_Insert()
        {
            using (SqlConnection cn = new SqlConnection(Database.SWConnection))
            {
                cn.Open();
                using (SqlCommand cm = cn.CreateCommand())
                {
                    cm.CommandText = "spSchedule_Practice_Insert";
                    cm.CommandType = CommandType.StoredProcedure;
                    // @NewId must be added before DoInsertUpdate because that method runs the
                    // command; its value is read only after the command has run.
                    SqlParameter p = new SqlParameter("@NewId", SqlDbType.Int);
                    p.Direction = ParameterDirection.Output;
                    cm.Parameters.Add(p);
                    DoInsertUpdate(cm);
                    _id = (int)cm.Parameters["@NewId"].Value;
                    // DoInsertUpdate added @NewLastChanged as an output parameter; after the
                    // command runs it holds the new row timestamp.
                    _timestamp = (byte[])cm.Parameters["@NewLastChanged"].Value;
                }
            }
        }

        [Transactional(TransactionalTypes.TransactionScope)]
        protected override void DataPortal_Update()
        {
            // Nothing is written when no property changed, and _timestamp stays as it was.
            if (!IsDirty) return;
            using (SqlConnection cn = new SqlConnection(Database.SWConnection))
            {
                cn.Open();
                using (SqlCommand cm = cn.CreateCommand())
                {
                    cm.CommandText = "spSchedule_Practice_Update";
                    cm.CommandType = CommandType.StoredProcedure;
                    cm.Parameters.AddWithValue("@Id", _id);
                    // The timestamp held since the last fetch or save goes with the id; after the
                    // command runs it is replaced by @NewLastChanged, so a later save sends the
                    // current value.
                    cm.Parameters.AddWithValue("@LastChanged", _timestamp);
                    DoInsertUpdate(cm);
                    _timestamp = (byte[])cm.Parameters["@NewLastChanged"].Value;
                }
            }
        }

        private void DoInsertUpdate(SqlCommand cm)
        {
            cm.Parameters.AddWithValue("@Name", _practiceName);
            cm.Parameters.AddWithValue("@PracticeFilePath", _practiceFilePath);
            cm.Parameters.AddWithValue("@CaseWareIntegrated", _isCaseWareIntegrated);
            cm.Parameters.AddWithValue("@CaseWareFilePath", _caseWareFilePath);
            cm.Parameters.AddWithValue("@CaseWarePrefix", _caseWarePrefix);
            cm.Parameters.AddWithValue("@CaseWareAPIUser", _caseWareAPIUser);
            cm.Parameters.AddWithValue("@CaseWareAPIPassword", _caseWareAPIPassword);
            cm.Parameters.AddWithValue("@DatabaseVersion", _databaseVersion.ToString());
            cm.Parameters.AddWithValue("@ResourceStart", _resourceStart);
            cm.Parameters.AddWithValue("@ResourceEnd", _resourceEnd);
            cm.Parameters.AddWithValue("@ResourceBreakStart", _resourceBreakStart);
            cm.Parameters.AddWithValue("@ResourceBreakEnd", _resourceBreakEnd);
            cm.Parameters.AddWithValue("@ProjectOtherDate1", _projectOtherDate1);
            cm.Parameters.AddWithValue("@ProjectOtherDate2", _projectOtherDate2);
            cm.Parameters.AddWithValue("@ProjectOtherDate3", _projectOtherDate3);
            cm.Parameters.AddWithValue("@ProjectOtherDate4", _projectOtherDate4);
            cm.Parameters.AddWithValue("@ProjectOtherDate5", _projectOtherDate5);
            cm.Parameters.AddWithValue("@ProjectOtherDate6", _projectOtherDate6);
            cm.Parameters.AddWithValue("@EmailServer", _emailServer);
            cm.Parameters.AddWithValue("@PublicHolidayColor", _publicHolidayColor);
            cm.Parameters.AddWithValue("@EmailDefaultCC", _emailDefaultCC);
            SqlParameter p2 = new SqlParameter("@NewLastChanged", SqlDbType.Timestamp);
            p2.Direction = ParameterDirection.Output;
            cm.Parameters.Add(p2);
            cm.ExecuteNonQuery();
        }
        #endregion
    }
}
