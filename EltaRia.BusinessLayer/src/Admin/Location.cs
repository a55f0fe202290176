using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using Csla.Validation;

namespace EltaRia.BusinessLayer.Admin
{

    /// <summary>
    /// Project Location (<see cref="BusinessBase"/>).<br/>
    /// Child business object representing a project location.
    /// </summary>
    [Serializable()]
    public class Location : BusinessBase<Location>
    {
        #region Declarations

        /// <summary>
        /// Stays 0 until the object is saved through Insert; a reader-loaded object takes its value
        /// from the LocationID column.
        /// </summary>
        private int _id;
        private string _description = string.Empty;
        private byte[] _timestamp = new byte[8];
        /// <summary>
        /// Shared by every Location in the process. Each new object takes the next value down, so
        /// the first three unsaved locations get -1, -2 and -3 and no two share an id.
        /// </summary>
        private static int _lastNewId = 0; // like a typical IDENTITY value, dynamically generated IDs are negative
        #endregion

        #region Properties

        /// <summary>
        /// Gets the Id property.
        /// </summary>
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
        /// Gets or sets the Description property.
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

        #endregion

        #region Overrides

        /// <summary>
        /// CSLA uses this value for identity. The negative placeholder keeps unsaved items distinct
        /// until Insert replaces it with the database key.
        /// </summary>
        protected override object GetIdValue()
        {
            return _id;
        }

        #endregion

        #region Validation Rules

        protected override void AddBusinessRules()
        {
            ValidationRules.AddRule(CommonRules.StringRequired, "Description", "Description");
        }

        #endregion

        #region Authorization Rules

        protected override void AddAuthorizationRules()
        {
        }

        #endregion

        #region Factory Methods

        /// <summary>
        /// Factory method. Creates a new <see cref="Location"/> object.
        /// </summary>
        internal static Location NewLocation()
        {
            return new Location();
        }

        /// <summary>
        /// Factory method. Loads a <see cref="Location"/> object from the given SafeDataReader.
        /// </summary>
        /// <param name="dr">The SafeDataReader to use.</param>
        /// <returns>A <see cref="Location"/> object.</returns>
        internal static Location GetLocation(SafeDataReader dr)
        {
            return new Location(dr);
        }


        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="Location"/> class.
        /// </summary>
        /// <remarks> Do not use to create a Csla object. Use factory methods instead.</remarks>
        private Location()
        {
            // Interlocked keeps the ids distinct when objects are created on several threads at
            // once.
            _id = System.Threading.Interlocked.Decrement(ref _lastNewId);
            // prevent direct creation.
            MarkAsChild();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Location"/> class.
        /// </summary>
        /// <param name="dr">The SafeDataReader to use.</param>
        /// <remarks> Do not use to create a Csla object. Use factory methods instead.</remarks>
        private Location(SafeDataReader dr)
        {
            MarkAsChild();
            _id = dr.GetInt32("LocationID");
            _description = dr.GetString("LocationDescription");
            // Fields were set directly rather than through the properties, so MarkOld must come
            // last. It makes the loaded object count as existing and unchanged.
            MarkOld();
        }

        #endregion

        #region Data Access

        #region Insert

        /// <summary>
        /// Inserts this object instance to the database.
        /// </summary>
        internal void Insert(SqlConnection cn)
        {
            // An unchanged object costs no round trip.
            if (!IsDirty) return;
            using (var cm = cn.CreateCommand())
            {
                cm.CommandText = "spSchedule_Location_Insert";
                // Receives the generated key, which replaces the negative placeholder once
                // DoInsertUpdate has run.
                var pkParam = new SqlParameter("@NewId", SqlDbType.Int);
                pkParam.Direction = ParameterDirection.Output;
                cm.Parameters.Add(pkParam);
                DoInsertUpdate(cm);
                _id = (int)cm.Parameters["@NewID"].Value;
                _timestamp = (byte[])cm.Parameters["@NewLastChanged"].Value;
            }
        }

        #endregion

        #region Update

        /// <summary>
        /// Updates this object instance to the database.
        /// </summary>
        internal void Update(SqlConnection cn)
        {
            if (!IsDirty) return;
            using (var cm = cn.CreateCommand())
            {
                cm.CommandText = "spSchedule_Location_Update";
                cm.Parameters.AddWithValue("@ID", _id);
                // Sends the row version held from the last load or save.
                cm.Parameters.AddWithValue("@LastChanged", _timestamp);
                DoInsertUpdate(cm);
                _timestamp = (byte[])cm.Parameters["@NewLastChanged"].Value;
            }
        }

        /// <summary>
        /// Shared tail of Insert and Update. Callers add their own key parameters first and read
        /// outputs only after this returns.
        /// </summary>
        private void DoInsertUpdate(SqlCommand cm)
        {
            cm.CommandType = System.Data.CommandType.StoredProcedure;
            cm.Parameters.AddWithValue("@Description", _description);
            // Returns the new 8-byte row version, kept so the next update sends the current one.
            var tmParam = new SqlParameter("@NewLastChanged", SqlDbType.Timestamp);
            tmParam.Direction = ParameterDirection.Output;
            cm.Parameters.Add(tmParam);
            cm.ExecuteNonQuery();
            _timestamp = (byte[])cm.Parameters["@NewLastChanged"].Value;
            // Clears IsNew and IsDirty, so a later save of an unchanged object skips the database.
            MarkOld();
        }

        #endregion

        #region DeleteSelf

        /// <summary>
        /// Self deletes the <see cref="Location"/> object from database.
        /// </summary>
        internal void DeleteSelf(SqlConnection cn)
        {
            // if we're not dirty then don't update the database
            if (!IsDirty) return;
            // if we're new then don't update the database
            if (IsNew) return;
            // otherwise delete
            DeleteLocation(cn, _id);
            // The row is gone, so the object counts as new again. If it is re-added and saved, it
            // is inserted rather than updated.
            MarkNew();
        }

        /// <summary>
        /// Static, so a row can be deleted by id without loading the object.
        /// </summary>
        internal static void DeleteLocation(SqlConnection cn, int id)
        {
            using (var cm = cn.CreateCommand())
            {
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "spSchedule_Location_Delete";
                cm.Parameters.AddWithValue("@ID", id);
                cm.ExecuteNonQuery();
            }
        }

        #endregion

        #endregion
    }
}
