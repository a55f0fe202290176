/*
 * Represents one editable email template: description, sender, subject, body, format and group id,
 * all stored through stored procedures and moved through the CSLA data portal. The static factory
 * methods check role access first, then pass a Criteria holding the id to the data portal, which
 * calls the matching DataPortal_ method. Save checks the same roles before the base class chooses
 * insert, update or delete from IsNew and IsDeleted. Property setters record changes, and IsDirty
 * decides whether an update is written. The LastChanged value read at fetch is sent back on update
 * and replaced by the value each insert or update returns.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.ComponentModel;
using EltaRia.BusinessLayer.Security;
using Csla;
using Csla.Validation;
using Csla.Data;

namespace EltaRia.BusinessLayer.EmailTemplates
{
    [Serializable]
    public class EmailTemplate : BusinessBase<EmailTemplate>
    {
        /// <summary>
        /// Database key. It stays zero until a fetch or an insert sets it, and it is also the value
        /// GetIdValue reports.
        /// </summary>
        private int _id;
        private string _description = string.Empty;
        private string _from = string.Empty;
        private string _subject = string.Empty;
        private string _body = string.Empty;
        private string _format = string.Empty;
        private int _groupId;
        /// <summary>
        /// Holds the row's LastChanged value. Eight bytes is the size of a SQL Server timestamp,
        /// and the fetch copies the column into this existing buffer.
        /// </summary>
        private byte[] _timestamp = new byte[8];

        #region Properties
        /// <summary>
        /// Marks Id as the primary key and identity column for data-binding tools. There is no
        /// setter because the value only ever comes from the database.
        /// </summary>
        [DataObjectField(true, true)]
        public int Id
        {
            get
            {
                CanReadProperty(true);
                return _id;
            }
        }
        /// <summary>
        /// Every string setter follows the same pattern. It checks write permission and turns null
        /// into an empty string, so the field is never null. It then calls PropertyHasChanged only
        /// when the value differs, which marks the object dirty and reruns the rules for that
        /// property.
        /// </summary>
        public string Description
        {
            get
            {
                CanReadProperty(true);
                return _description;
            }
            set
            {
                CanWriteProperty(true);
                if (value == null) value = string.Empty;
                if (!_description.Equals(value))
                {
                    _description = value;
                    PropertyHasChanged();
                }
            }
        }
        public string From
        {
            get
            {
                CanReadProperty(true);
                return _from;
            }
            set
            {
                CanWriteProperty(true);
                if (value == null) value = string.Empty;
                if (!_from.Equals(value))
                {
                    _from = value;
                    PropertyHasChanged();
                }
            }
        }
        public string Subject
        {
            get
            {
                CanReadProperty(true);
                return _subject;
            }
            set
            {
                CanWriteProperty(true);
                if (value == null) value = string.Empty;
                if (!_subject.Equals(value))
                {
                    _subject = value;
                    PropertyHasChanged();
                }
            }
        }
        public string Body
        {
            get { CanReadProperty(true); return _body; }
            set
            {
                CanWriteProperty(true);
                if (value == null)
                    value = string.Empty;
                if (!_body.Equals(value))
                {
                    _body = value;
                    this.PropertyHasChanged();
                }
            }
        }
        public string Format
        {
            get
            {
                CanReadProperty(true);
                return _format;
            }
            set
            {
                CanWriteProperty(true);

                if (value == null) value = string.Empty;
                if (!_format.Equals(value))
                {
                    _format = value;
                    PropertyHasChanged();
                }
            }
        }
        /// <summary>
        /// Uses the same compare-then-notify pattern as the string properties, but needs no null
        /// handling because an int cannot be null.
        /// </summary>
        public int GroupId
        {
            get
            {
                CanReadProperty(true);
                return _groupId;
            }
            set
            {
                CanWriteProperty(true);

                if (_groupId != value)
                {
                    _groupId = value;
                    PropertyHasChanged();
                }
            }
        }
        #endregion

        #region BusinessBase

        /// <summary>
        /// Identity reported to CSLA. Every new template reports zero until DataPortal_Insert sets
        /// _id from the procedure's output.
        /// </summary>
        protected override object GetIdValue()
        {
            return _id;
        }
        #endregion

        #region Object state

        /// <summary>
        /// Gets a value indicating whether this <see cref="EmailTemplate"/> is valid.
        /// </summary>
        /// <value><c>true</c> if valid; otherwise, <c>false</c>.</value>
        public override bool IsValid
        {
            get
            {
                return base.IsValid;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this <see cref="EmailTemplate"/> is dirty.
        /// </summary>
        /// <value><c>true</c> if dirty; otherwise, <c>false</c>.</value>
        public override bool IsDirty
        {
            get
            {
                return base.IsDirty;
            }
        }
        #endregion

        #region Validation & Security Rules
        protected override void AddBusinessRules()
        {
            // Description is the only field with a rule. An empty Description makes the object
            // invalid, and the CSLA base Save refuses to save invalid objects.
            ValidationRules.AddRule(CommonRules.StringRequired, "Description", "Description");
        }

        protected override void AddAuthorizationRules()
        {
        }
        #endregion

        #region Static authorization

        public static bool CanAddObject()
        {
            return RoleAccess.HasRoleAccess("Add Email Templates");
        }

        public static bool CanGetObject()
        {
            return true;
        }

        public static bool CanDeleteObject()
        {
            return RoleAccess.HasRoleAccess("Delete Email Templates");
        }

        /// <summary>
        /// Anyone allowed to add templates may also edit them; everyone else needs the separate
        /// edit role.
        /// </summary>
        public static bool CanEditObject()
        {
            if (CanAddObject())
                return true;
            else
                return RoleAccess.HasRoleAccess("Edit Email Templates");
        }
        #endregion

        #region Static factory methods

        private EmailTemplate() { }
        /// <summary>
        /// Throws SecurityException before the data portal is reached. DataPortal.Create leads to
        /// DataPortal_Create, which only runs the validation rules.
        /// </summary>
        public static EmailTemplate NewEmailTemplate()
        {
            if (!CanAddObject())
                throw new System.Security.SecurityException("User not authorized to add an email template");
            return DataPortal.Create<EmailTemplate>();
        }

        /// <summary>
        /// Deletes by id directly, without fetching the template first.
        /// </summary>
        public static void DeleteEmailTemplate(int id)
        {
            if (!CanDeleteObject())
                throw new System.Security.SecurityException("User not authorized to remove an email template");
            DataPortal.Delete(new Criteria(id));
        }

        /// <summary>
        /// CanGetObject returns true unconditionally, so this check never throws as written.
        /// </summary>
        public static EmailTemplate GetEmailTemplate(int id)
        {
            if (!CanGetObject())
                throw new System.Security.SecurityException("User not authorized to view an email template");

            return DataPortal.Fetch<EmailTemplate>(new Criteria(id));
        }

        /// <summary>
        /// The checks run in this order, and every save, including new and deleted objects, must
        /// also pass CanEditObject. For example, take a user with only the delete role and
        /// IsDeleted true. The first check passes and the second is skipped because the object is
        /// not new. CanEditObject then returns false, so the save throws.
        /// </summary>
        public override EmailTemplate Save()
        {
            if (IsDeleted && !CanDeleteObject())
                throw new System.Security.SecurityException("User not authorized to remove an email template");

            if (IsNew && !CanAddObject())
                throw new System.Security.SecurityException("User not authorized to add an email template");
            
            if (!CanEditObject())
                throw new System.Security.SecurityException("User not authorized to update an email template");

            return base.Save();
        }
        #endregion

        #region Criteria
        /// <summary>
        /// Defines criteria for the load of this
        /// object.
        /// </summary>
        [Serializable]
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

        #region DataPortal

        /// <summary>
        /// Initializes a new object instance
        /// and checks its validation rules.
        /// </summary>
        [RunLocal]
        void DataPortal_Create(Criteria criteria)
        {
            // Running the rules on the fresh object marks it invalid straight away, because
            // Description starts as an empty string.
            ValidationRules.CheckRules();
        }

        /// <summary>
        /// Fills every field from the row returned by the select procedure for criteria.Id.
        /// GetBytes copies the eight LastChanged bytes into the existing _timestamp buffer.
        /// </summary>
        private void DataPortal_Fetch(Criteria criteria)
        {
            using (SqlConnection cn = new SqlConnection(Database.SWConnection))
            {
                cn.Open();
                using (SqlCommand cm = cn.CreateCommand())
                {
                    cm.CommandType = CommandType.StoredProcedure;
                    cm.CommandText = "spSchedule_EmailTemplate_SelectByID";
                    cm.Parameters.AddWithValue("@ID", criteria.Id);
                    using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                    {
                        dr.Read();
                        _id = dr.GetInt32("EmailTemplateID");
                        _description = dr.GetString("EmailTemplateDescription");
                        _from = dr.GetString("EmailTemplateFrom");
                        _subject = dr.GetString("EmailTemplateSubject");
                        _body = dr.GetString("EmailTemplateBody");
                        _format = dr.GetString("EmailTemplateFormat");
                        _groupId = dr.GetInt32("EmailTemplateGroupId");
                        dr.GetBytes("LastChanged", 0, _timestamp, 0, 8);
                    }
                }
            }
        }

        /// <summary>
        /// Runs inside a TransactionScope set up by the data portal for this call.
        /// </summary>
        [Transactional(TransactionalTypes.TransactionScope)]
        protected override void DataPortal_Insert()
        {
            using (SqlConnection cn = new SqlConnection(Database.SWConnection))
            {
                cn.Open();
                using (SqlCommand cm = cn.CreateCommand())
                {
                    cm.CommandText = "spSchedule_EmailTemplate_Insert";
                    cm.CommandType = CommandType.StoredProcedure;
                    // The new identity comes back through this output parameter. DoInsertUpdate
                    // adds the remaining parameters and executes the command.
                    SqlParameter param = new SqlParameter("@NewId", SqlDbType.Int);
                    param.Direction = ParameterDirection.Output;
                    cm.Parameters.Add(param);
                    DoInsertUpdate(cm);
                    // Read only after DoInsertUpdate has executed the command, because output
                    // parameters are filled only then.
                    _id = (int)cm.Parameters["@NewID"].Value;
                    _timestamp = (byte[])cm.Parameters["@NewLastChanged"].Value;
                }
            }
        }

        [Transactional(TransactionalTypes.TransactionScope)]
        protected override void DataPortal_Update()
        {
            // Skips the database round trip when no property has changed since the last fetch or
            // save.
            if (base.IsDirty)
            {
                using (SqlConnection cn = new SqlConnection(Database.SWConnection))
                {
                    cn.Open();
                    using (SqlCommand cm = cn.CreateCommand())
                    {
                        cm.CommandText = "spSchedule_EmailTemplate_Update";
                        cm.CommandType = CommandType.StoredProcedure;
                        cm.Parameters.AddWithValue("@ID", _id);
                        // Sends back the LastChanged value from the last fetch or save, so the
                        // procedure gets the version this object was built from.
                        cm.Parameters.AddWithValue("@LastChanged", _timestamp);
                        DoInsertUpdate(cm);
                        _timestamp = (byte[])cm.Parameters["@NewLastChanged"].Value;
                    }
                }
            }
        }
        private void DoInsertUpdate(SqlCommand cm)
        {
            cm.Parameters.AddWithValue("@EmailTemplateDescription", _description);
            cm.Parameters.AddWithValue("@EmailTemplateFrom", _from);
            cm.Parameters.AddWithValue("@EmailTemplateSubject", _subject);
            cm.Parameters.AddWithValue("@EmailTemplateBody", _body);
            cm.Parameters.AddWithValue("@EmailTemplateFormat", _format);
            cm.Parameters.AddWithValue("@EmailTemplateGroupId", _groupId);

            SqlParameter param = new SqlParameter("@NewLastChanged", SqlDbType.Timestamp);
            param.Direction = ParameterDirection.Output;
            cm.Parameters.Add(param);
            cm.ExecuteNonQuery();
            _timestamp = (byte[])cm.Parameters["@NewLastChanged"].Value;
        }

        /// <summary>
        /// Reached through Save when a fetched template has been marked deleted. It reuses the
        /// criteria-based delete with this object's id.
        /// </summary>
        [Transactional(TransactionalTypes.TransactionScope)]
        protected override void DataPortal_DeleteSelf()
        {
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
                    cm.CommandText = "spSchedule_EmailTemplate_Delete";
                    cm.Parameters.AddWithValue("@ID", criteria.Id);
                    cm.ExecuteNonQuery();
                }
            }
        }

        #endregion

        #region Exists command

        /// <summary>
        /// Asks the existsEmailTemplate procedure how many rows match id and returns true when the
        /// count is above zero. Unlike the other entry points, it takes the id as a string and
        /// makes no role check.
        /// </summary>
        public static bool Exists(string id)
        {
            ExistsCommand command = DataPortal.Execute<ExistsCommand>(new ExistsCommand(id));
            return command.Exists;
        }

        [Serializable()]
        private class ExistsCommand : CommandBase
        {
            private string _id;
            private bool _exists;

            public bool Exists
            {
                get { return _exists; }
            }

            public ExistsCommand(string id)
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
                        cm.CommandText = "existsEmailTemplate";
                        cm.Parameters.AddWithValue("@id", _id);
                        // ExecuteScalar returns the first column of the first row, and the cast
                        // needs the procedure to return an int in that column.
                        int retValue = (int)cm.ExecuteScalar(); //Returns count of results
                        _exists = retValue > 0;
                    }
                }
            }
        }
        #endregion
    }
}
