/*
 * Represents one editable invoice type row as a CSLA child object. It is either created fresh with
 * a temporary negative id or built from a data reader row, and a parent passes an open
 * SqlConnection to Insert, Update or DeleteSelf to persist it through stored procedures. Insert
 * and Update share DoInsertUpdate, which adds the description and an output row-version parameter,
 * executes the command and marks the object old. The row version read at fetch, or returned by
 * each save, is sent back on update as @LastChanged.
 */
using System;
using System.Data.SqlClient;
using System.Data;

using Csla;
using Csla.Data;
using Csla.Validation;

namespace EltaRia.BusinessLayer.Admin
{
    [Serializable()]
    public class InvoiceType : BusinessBase<InvoiceType>
    {
        #region Business Methods

        /// <summary>
        /// Zero until a constructor runs: new objects get a negative value from the shared counter,
        /// fetched ones get the database id.
        /// </summary>
        private int _id = 0;
        private string _description = string.Empty;
        /// <summary>
        /// Eight bytes is the size of a SQL Server rowversion, which GetBytes copies in on fetch;
        /// each save replaces it with the returned value.
        /// </summary>
        private byte[] _timestamp = new byte[8];

        /// <summary>
        /// Marks Id as primary key and identity for data-binding designers.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, true)]
        public int Id
        {
            get { CanReadProperty(true); return _id; }
        }

        public string Description
        {
            get { CanReadProperty(true); return _description; }
            set
            {
                CanWriteProperty(true);
                // Null is stored as empty text, so the Equals call below never sees null and the
                // StringRequired rule treats null and empty alike.
                if (value == null) value = string.Empty;
                if (!_description.Equals(value))
                {
                    _description = value;
                    // Raised only on a real change, so assigning the same text leaves the object
                    // clean.
                    PropertyHasChanged();
                }
            }
        }

        /// <summary>
        /// CSLA bases equality on this value, so unsaved objects stay distinct through their
        /// different negative ids.
        /// </summary>
        protected override object GetIdValue()
        {
            return _id;
        }

        #endregion

        #region Validation Rules
        protected override void AddBusinessRules()
        {
            // An empty Description leaves the object invalid.
            ValidationRules.AddRule(CommonRules.StringRequired, "Description", "Description");
        }
        #endregion

        #region Authorization Rules
        protected override void AddAuthorizationRules()
        {
        }
        #endregion

        #region Factory Methods

        internal static InvoiceType NewInvoiceType()
        {
            return new InvoiceType();
        }
        internal static InvoiceType GetInvoiceType(SafeDataReader dr)
        {
            return new InvoiceType(dr);
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Shared by all new instances; Interlocked.Decrement hands out -1, -2, -3 and so on, even
        /// across threads, so temporary ids never repeat.
        /// </summary>
        private static int _lastNewId = 0;

        private InvoiceType()
        {
            _id = System.Threading.Interlocked.Decrement(ref _lastNewId);
            // As a child, the object is saved through its parent; CSLA refuses a direct Save on
            // it.
            MarkAsChild();
        }
        private InvoiceType(SafeDataReader dr)
        {
            MarkAsChild();
            _id = dr.GetInt32("InvoiceTypeID");
            _description = dr.GetString("InvoiceTypeDescription");
            dr.GetBytes("LastChanged", 0, _timestamp, 0, 8);
            // Called after loading so a fetched object is neither new nor dirty.
            MarkOld();
        }

        #endregion

        #region DataAccess

        internal void Insert(SqlConnection cn)
        {
            if (!IsDirty) return;

            using (SqlCommand cm = cn.CreateCommand())
            {
                // CommandType is set later in DoInsertUpdate, which must run before the output
                // values are read.
                cm.CommandText = "spSchedule_InvoiceType_Insert";
                // output parameters
                SqlParameter param = new SqlParameter("@NewId", SqlDbType.Int);
                param.Direction = ParameterDirection.Output;
                cm.Parameters.Add(param);
                DoInsertUpdate(cm);
                // The database id replaces the temporary negative id, which also changes what
                // GetIdValue returns.
                _id = (int)cm.Parameters["@NewID"].Value;
                _timestamp = (byte[])cm.Parameters["@NewLastChanged"].Value;
            }

        }
        internal void Update(SqlConnection cn)
        {
            // if we're not dirty then don't update the database
            if (!IsDirty) return;

            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandText = "spSchedule_InvoiceType_Update";
                cm.Parameters.AddWithValue("@ID", _id);
                cm.Parameters.AddWithValue("@LastChanged", _timestamp);
                DoInsertUpdate(cm);
                _timestamp = (byte[])cm.Parameters["@NewLastChanged"].Value;
            }
        }
        private void DoInsertUpdate(SqlCommand cm)
        {
            cm.CommandType = CommandType.StoredProcedure;
            cm.Parameters.AddWithValue("@Description", _description);
            SqlParameter param = new SqlParameter("@NewLastChanged", SqlDbType.Timestamp);
            param.Direction = ParameterDirection.Output;
            cm.Parameters.Add(param);

            cm.ExecuteNonQuery();
            _timestamp = (byte[])cm.Parameters["@NewLastChanged"].Value;

            // Clears the new and dirty flags, so the next save of this object goes to Update.
            MarkOld();
        }

        internal void DeleteSelf(SqlConnection cn)
        {
            // if we're not dirty then don't update the database
            if (!IsDirty) return;

            // if we're new then don't update the database
            if (IsNew) return;

            // tell the database to delete us
            DeleteInvoiceType(cn, _id);
            // Marks the object new again, so saving it after the delete would insert it.
            MarkNew();
        }

        /// <summary>
        /// Static so a row can be deleted by id without loading the object.
        /// </summary>
        internal static void DeleteInvoiceType(SqlConnection cn, int id)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "spSchedule_InvoiceType_Delete";
                cm.Parameters.AddWithValue("@ID", id);
                cm.ExecuteNonQuery();
            }
        }

        #endregion
    }
}
