/*
 * Models one editable resource position, an ID plus a required description, as a CSLA child object
 * that a parent creates, loads from a data reader and saves over a connection it supplies. New
 * instances get a temporary negative ID. Insert replaces that ID with the key the stored procedure
 * returns. Insert and Update both end in DoInsertUpdate, which executes the command and stores the
 * new row timestamp. DeleteSelf marks the object new again after its row is removed.
 */
using System;
using Csla;
using Csla.Data;
using Csla.Validation;
using Csla.Authorization;
using System.Data;
using System.Data.SqlClient;
using System.ComponentModel;


namespace EltaRia.BusinessLayer.Admin
{
    [Serializable]
    public class ResourcePosition : BusinessBase<ResourcePosition>
    {
        int _id = 0;
        string _description = string.Empty;
        byte[] _timestamp = new byte[8];
        /// <summary>
        /// Shared by every instance in the process. Each new object decrements it, so the first
        /// gets -1 and the second -2, which keeps temporary IDs apart from positive database keys.
        /// Interlocked keeps the decrement correct across threads.
        /// </summary>
        static int _lastNewId = 0;

        #region Business Methods
        [DataObjectField(true, true)]
        public int Id
        {
            get
            {
                CanReadProperty(true);
                return _id;
            }
        }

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
                // Null is stored as an empty string, so the Equals call below and the
                // required-string rule never see null.
                if (value == null) value = string.Empty;
                if (!_description.Equals(value))
                {
                    _description = value;
                    PropertyHasChanged();
                }
            }
        }

        protected override object GetIdValue()
        {
            return _id;
        }

        protected override void AddBusinessRules()
        {
            // Description must be non-empty for the object to be valid; because the setter turns
            // null into "", an unset description fails this rule.
            this.ValidationRules.AddRule(CommonRules.StringRequired, "Description", "Description");
        }

        protected override void AddAuthorizationRules()
        {
        }
        #endregion

        #region Factory Methods

        /// <summary>
        /// Factory method. Creates a new <see cref="ResourcePosition"/> object.
        /// </summary>
        /// <returns>A reference to the created <see cref="ResourcePosition"/> object.</returns>
        internal static ResourcePosition NewResourcePosition()
        {
            return new ResourcePosition();
        }

        internal static ResourcePosition GetResourcePosition(SafeDataReader dr)
        {
            return new ResourcePosition(dr);
        }
        #endregion

        #region Constructors

        private ResourcePosition()
        {
            /* Require use of factory method */
            _id = System.Threading.Interlocked.Decrement(ref _lastNewId);
            MarkAsChild();
        }

        /// <summary>
        /// Loads an existing row. The closing MarkOld clears the new and dirty flags, so an
        /// untouched fetched object is skipped by Insert, Update and DeleteSelf.
        /// </summary>
        private ResourcePosition(SafeDataReader dr)
        {
            MarkAsChild();
            _id = dr.GetInt32("ResourcePositionID");
            _description = dr.GetString("ResourcePositionDescription");
            // Copies exactly 8 bytes of the row version into the preallocated buffer; Update sends
            // this value back as @LastChanged.
            dr.GetBytes("LastChanged", 0, _timestamp, 0, 8);
            MarkOld();
        }
        #endregion

        #region Data Access

        internal void Insert(SqlConnection cn)
        {
            if (!IsDirty) return;

            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandText = "spSchedule_ResourcePosition_Insert";
                // Output parameter for the key the insert procedure generates; it is read after
                // execution to replace the temporary negative ID.
                SqlParameter paramNew = new SqlParameter("@NewId", SqlDbType.Int);
                paramNew.Direction = ParameterDirection.Output;
                cm.Parameters.Add(paramNew);

                DoInsertUpdate(cm);
                _id = (int)cm.Parameters["@NewID"].Value;
                _timestamp = (byte[])cm.Parameters["@NewLastChanged"].Value;
            }
        }

        internal void Update(SqlConnection cn)
        {
            if (!IsDirty) return;

            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandText = "spSchedule_ResourcePosition_Update";
                cm.Parameters.AddWithValue("@ID", _id);
                cm.Parameters.AddWithValue("@LastChanged", _timestamp);
                DoInsertUpdate(cm);
                _timestamp = (byte[])cm.Parameters["@NewLastChanged"].Value;
            }
        }

        /// <summary>
        /// Shared by Insert and Update. Callers must add their own ID parameters before calling,
        /// because the command executes here; afterwards the returned timestamp is stored and the
        /// object is marked old.
        /// </summary>
        private void DoInsertUpdate(SqlCommand cm)
        {
            cm.CommandType = CommandType.StoredProcedure;
            cm.Parameters.AddWithValue("@Description", _description);
            
            SqlParameter paramNewLastChanged = new SqlParameter("@NewLastChanged", SqlDbType.Timestamp);
            paramNewLastChanged.Direction = ParameterDirection.Output;
            cm.Parameters.Add(paramNewLastChanged);
            cm.ExecuteNonQuery();
            _timestamp = (byte[])cm.Parameters["@NewLastChanged"].Value;
            MarkOld();
        }

        internal void DeleteSelf(SqlConnection cn)
        {
            // Proceeds only for an object that is dirty and already stored; a new object has no
            // row to delete.
            if (!IsDirty) return;
            if (IsNew) return;

            DeleteResourcePosition(cn, _id);
            // Marked new after the row is removed, so a later save inserts it again instead of
            // updating a missing row.
            MarkNew();
        }

        internal static void DeleteResourcePosition(SqlConnection cn, int id)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "spSchedule_ResourcePosition_Delete";
                cm.Parameters.AddWithValue("@ID", id);
                cm.ExecuteNonQuery();
            }
        }
        #endregion
    }
}
