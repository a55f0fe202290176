using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace EltaRia.BusinessLayer
{
    /// <summary>
    /// A project invoice (child of Project)
    /// </summary>
    [Serializable()]
    public class ProjectInvoice : BusinessBase<ProjectInvoice>
    {
        #region Business Properties and Methods

        private int _id;
        private int _invoiceTypeId;
        private SmartDate _invoiceDate;
        private string _invoiceNumber;
        private decimal _invoiceAmount;

        /// <summary>
        /// Gets an associated id
        /// </summary>
        [DataObjectField(true, true)]
        public int Id
        {
            get
            {
                CanReadProperty(true);
                return _id;
            }
            set
            {
                CanWriteProperty(true);
                if (_id != value)
                {
                    _id = value;
                    PropertyHasChanged();
                }
            }
        }

        /// <summary>
        /// Gets or sets the project's invoice type id
        /// </summary>
        public int InvoiceTypeId
        {
            get
            {
                CanReadProperty(true);
                return _invoiceTypeId;
            }
            set
            {
                CanWriteProperty(true);
                if (_invoiceTypeId != value)
                {
                    _invoiceTypeId = value;
                    PropertyHasChanged();
                }
            }
        }

        /// <summary>
        /// Gets or sets the project invoice date
        /// </summary>
        public string InvoiceDate
        {
            get
            {
                CanReadProperty(true);
                return _invoiceDate.Text;
            }
            set
            {
                CanWriteProperty(true);
                if (value == null) value = string.Empty;
                // The stored date is compared with the incoming text, so setting the same text
                // again does not mark the object dirty.
                if (_invoiceDate != value)
                {
                    _invoiceDate.Text = value;
                    PropertyHasChanged();
                }
            }
        }

        /// <summary>
        /// Gets or sets the project invoice number
        /// </summary>
        public string InvoiceNumber
        {
            get
            {
                CanReadProperty(true);
                return _invoiceNumber;
            }
            set
            {
                CanWriteProperty(true);
                if (value == null) value = string.Empty;
                if (_invoiceNumber != value)
                {
                    _invoiceNumber = value;
                    PropertyHasChanged();
                }
            }
        }

        /// <summary>
        /// Gets or sets the project invoice amount.
        /// </summary>
        public decimal InvoiceAmount
        {
            get
            {
                CanReadProperty(true);
                return _invoiceAmount;
            }
            set
            {
                CanWriteProperty(true);
                if (_invoiceAmount != value)
                {
                    _invoiceAmount = value;
                    // TotalChanged is raised before PropertyHasChanged, so listeners see the new
                    // amount before the general change notification goes out.
                    OnTotalChanged("InvoiceAmount");
                    PropertyHasChanged();
                }
            }
        }


        /// <summary>
        /// Returns the project invoice ID value
        /// </summary>
        protected override object GetIdValue()
        {
            return _id;
        }

        #endregion

        #region Validation Rules

        /// <summary>
        /// Adds the business rules
        /// </summary>
        protected override void AddBusinessRules()
        {
        }

        #endregion

        #region Authorization Rules

        /// <summary>
        /// Adds the authorization rules
        /// </summary>
        protected override void AddAuthorizationRules()
        {
            //Not required
        }

        #endregion

        #region Factory Methods

        /// <summary>
        /// Creates a new object using only the given values
        /// </summary>
        internal static ProjectInvoice NewProjectInvoice(int invoiceTypeId, string invoiceNumber, decimal invoiceAmount, DateTime invoiceDate)
        {
            return new ProjectInvoice(invoiceTypeId, invoiceNumber, invoiceAmount, invoiceDate);
        }

        /// <summary>
        /// Gets an existing project invoice object from a safe data reader
        /// </summary>
        internal static ProjectInvoice GetProjectInvoice(SafeDataReader dr)
        {
            return new ProjectInvoice(dr);
        }


        #endregion

        #region Private Constructors

        //Cached id used for new objects
        private static int _lastNewId;

        //local copy of timestamp
        private byte[] _timestamp = new byte[8];


        private ProjectInvoice()
        {
            //this is a new object
            MarkAsChild();
        }

        private ProjectInvoice(int invoiceTypeId, string invoiceNumber, decimal invoiceAmount, DateTime invoiceDate)
        {
            // Each new invoice gets the next negative id (first -1, then -2 and so on), shared
            // across threads, so unsaved invoices stay distinct without colliding with positive
            // ids from the database.
            _id = System.Threading.Interlocked.Decrement(ref _lastNewId);
            _invoiceTypeId = invoiceTypeId;
            // The date is the only value here set from a DateTime; the InvoiceDate property takes
            // and returns text.
            _invoiceDate.Date = invoiceDate;
            _invoiceNumber = invoiceNumber;
            // Set through the property, not the field, so TotalChanged fires while the object is
            // being built and the parent total can include the new amount.
            InvoiceAmount = invoiceAmount;

            //this is a new object
            MarkAsChild();
        }

        private ProjectInvoice(SafeDataReader dr)
        {
            //this is an existing child object
            MarkAsChild();
            Fetch(dr);
        }

        /// <summary>
        /// Column names must match what the project's select procedure returns; a missing column
        /// makes the reader throw.
        /// </summary>
        private void Fetch(SafeDataReader dr)
        {
            //  <Field Name="InvoiceID" />
            _id = dr.GetInt32("InvoiceID");

            //  <Field Name="InvoiceTypeID" />
            _invoiceTypeId = dr.GetInt32("InvoiceTypeID");

            //  <Field Name="InvoiceDate" />
            _invoiceDate = dr.GetSmartDate("InvoiceDate", _invoiceDate.EmptyIsMin);

            //  <Field Name="InvoiceNumber" />
            _invoiceNumber = dr.GetString("InvoiceNumber");

            //  <Field Name="InvoiceAmount" />
            _invoiceAmount = dr.GetDecimal("InvoiceAmount");

            //  <Field Name="LastChanged" />
            dr.GetBytes("LastChanged", 0, _timestamp, 0, 8);

            //this is not a new object so mark it as such
            MarkOld();
        }

        #endregion

        #region Data Access

        internal void Insert(SqlConnection cn, Project project)
        {
            //  if this object is not dirty then no insert is required
            if (!IsDirty) return;

            using (var cm = cn.CreateCommand())
            {
                cm.CommandText = "spSchedule_Invoice_Insert";
                cm.CommandType = CommandType.StoredProcedure;

                //  add the Out parameters
                SqlParameter param;
                param = new SqlParameter("@NewID", SqlDbType.Int);
                param.Direction = ParameterDirection.Output;
                cm.Parameters.Add(param);

                //  add all column paramters
                DoInsertUpdate(cm, project);


                //  update the new ID value
                _id = (int) cm.Parameters["@NewID"].Value;
                // @NewLastChanged is added by DoInsertUpdate, so it can only be read after that
                // call has run the command.
                _timestamp = (byte[]) cm.Parameters["@NewLastChanged"].Value;
            }

            //this is no longer a new object so mark it as such
            MarkOld();
        }

        /// <summary>
        /// MarkOld runs even when nothing was written, so a clean child also ends up marked as not
        /// new.
        /// </summary>
        internal void Update(SqlConnection cn, Project project)
        {
            //  only update this instance if it has changed
            //  (dependant objects will still be updated)
            if (IsDirty)
            {
                using (var cm = cn.CreateCommand())
                {
                    cm.CommandText = "spSchedule_Invoice_Update";
                    cm.CommandType = CommandType.StoredProcedure;

                    //  add the special timestamp and ID parameters
                    cm.Parameters.AddWithValue("@ID", _id);
                    // The procedure gets the timestamp read at load or after the last save, and
                    // uses it to check for concurrent edits.
                    cm.Parameters.AddWithValue("@LastChanged", _timestamp);

                    //  add all other column parameters
                    DoInsertUpdate(cm, project);

                    //  update the new timestamp value
                    _timestamp = (byte[]) cm.Parameters["@NewLastChanged"].Value;
                }
            }

            //this is no longer a new object so mark it as such
            MarkOld();
        }

        private void DoInsertUpdate(SqlCommand cm, Project project)
        {
            cm.Parameters.AddWithValue("@JobID", project.Id);
            cm.Parameters.AddWithValue("@InvoiceTypeID", _invoiceTypeId);
            cm.Parameters.AddWithValue("@InvoiceDate", _invoiceDate.DBValue);
            cm.Parameters.AddWithValue("@InvoiceNumber", _invoiceNumber);
            cm.Parameters.AddWithValue("@InvoiceAmount", _invoiceAmount);

            //  add the Out parameters last, after all others have been added
            SqlParameter param;
            param = new SqlParameter("@NewLastChanged", SqlDbType.Timestamp);
            param.Direction = ParameterDirection.Output;
            cm.Parameters.Add(param);
            // Both insert and update end here, so any parameter a procedure needs must be added
            // before this call.
            cm.ExecuteNonQuery();
        }

        /// <summary>
        /// A clean invoice returns without deleting anything; only dirty, already-saved invoices
        /// reach the delete procedure.
        /// </summary>
        internal void DeleteSelf(SqlConnection cn)
        {
            //  if this object is not dirty then only child objects need to be deleted, so no action required here
            if (!IsDirty) return;

            //  if this object is a new object then no dbase action required here
            if (IsNew) return;

            using (var cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "spSchedule_Invoice_Delete";
                cm.Parameters.AddWithValue("@ID", _id);
                cm.ExecuteNonQuery();
            }

            //this is now a new object so mark it as such
            MarkNew();

        }
        #endregion

        #region Total Changed Event

        /// <summary>
        /// Handlers that cannot be serialized are kept out of the serialized state, so copying the
        /// object across the data portal does not fail.
        /// </summary>
        [NonSerialized]
        private PropertyChangedEventHandler _nonSerializableHandlers;
        private PropertyChangedEventHandler _serializableHandlers;

        /// <summary>
        /// Raised when the invoice amount changes
        /// </summary>
        public event PropertyChangedEventHandler TotalChanged
        {
            add
            {
                // Only public methods on serializable types, or static methods, are kept with the
                // object; all others are dropped when it is serialized.
                if (value.Method.IsPublic &&
                    (value.Method.DeclaringType.IsSerializable || value.Method.IsStatic))
                    _serializableHandlers += value;
                else
                    _nonSerializableHandlers += value;
            }
            remove
            {
                if (value.Method.IsPublic &&
                    (value.Method.DeclaringType.IsSerializable || value.Method.IsStatic))
                    _serializableHandlers -= value;
                else
                    _nonSerializableHandlers -= value;
            }
        }

        /// <summary>
        /// Raises the TotalChanged event
        /// </summary>
        protected virtual void OnTotalChanged(string propertyName)
        {
            // Each delegate is copied to a local before the null check, so a handler removed on
            // another thread cannot cause a null call.
            PropertyChangedEventHandler nonSerializableHandlers = _nonSerializableHandlers;
            if (nonSerializableHandlers != null)
                nonSerializableHandlers(this, new PropertyChangedEventArgs(propertyName));

            PropertyChangedEventHandler serializableHandlers = _serializableHandlers;
            if (serializableHandlers != null)
                serializableHandlers(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion

        #region Criteria

        /// <summary>
        /// Used to identify (by id) a single project invoice
        /// </summary>
        [Serializable]
        public class Criteria
        {
            private int _id;

            /// <summary>
            /// Returns the id value
            /// </summary>
            public int Id
            {
                get { return _id; }
            }


            /// <summary>
            /// Creates an instance of the Criteria object
            /// </summary>
            /// <param name="id">Id value</param>
            public Criteria(int id)
            {
                _id = id;
            }
        }

        #endregion

    }
}
