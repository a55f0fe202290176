/*
 * Holds one import mapping that pairs a CSV column with a system field of a destination table, as
 * an editable child whose parent passes in an open connection. New objects take a temporary
 * negative id, while the reader constructor loads the id, the three names and an 8-byte row
 * version and marks the object old. Insert and Update each start a stored-procedure command and
 * hand it to DoInsertUpdate, which adds the names, runs the command, stores the new row version
 * and marks the object clean. Insert then swaps the temporary id for the one the procedure
 * returns. DeleteSelf removes only rows that already exist, through the static DeleteCSVMapping.
 */
using System;
using Csla;
using Csla.Data;
using Csla.Validation;
using Csla.Authorization;
using System.Data;
using System.Data.SqlClient;
using System.ComponentModel;


namespace EltaRia.BusinessLayer.Utilities
{
    /// <summary>
    /// Editable child that maps one CSV column to a system field of a destination table for
    /// imports.
    /// </summary>
    [Serializable]
    public class CSVMapping : BusinessBase<CSVMapping>
    {
        int _id = 0;
        string _destinationTable = string.Empty;
        string _systemField = string.Empty;
        string _csvField = string.Empty;
        byte[] _timestamp = new byte[8];
        /// <summary>
        /// Shared by all instances, so the first new mapping in the process gets -1, the next -2,
        /// and no two new mappings share an id.
        /// </summary>
        static int _lastNewId = 0;

        #region Business Methods
        /// <summary>
        /// Marks Id as the key and as generated by the database for data-binding tools; with no
        /// setter, only the constructors and Insert change it.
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

        public string DestinationTable
        {
            get
            {
                CanReadProperty(true);
                return _destinationTable;
            }
            set
            {
                CanWriteProperty(true);
                // Null is stored as an empty string, so the Equals call below always has a
                // non-null field to work on.
                if (value == null) value = string.Empty;
                // Ordinal, case-sensitive comparison, so a change in case alone marks the object
                // changed.
                if (!_destinationTable.Equals(value))
                {
                    _destinationTable = value;
                    PropertyHasChanged();
                }
            }
        }

        public string SystemField
        {
            get
            {
                CanReadProperty(true);
                return _systemField;
            }
            set
            {
                CanWriteProperty(true);
                if (value == null) value = string.Empty;
                if (!_systemField.Equals(value))
                {
                    _systemField = value;
                    PropertyHasChanged();
                }
            }
        }

        public string CSVField
        {
            get
            {
                CanReadProperty(true);
                return _csvField;
            }
            set
            {
                CanWriteProperty(true);
                if (value == null) value = string.Empty;
                if (!_csvField.Equals(value))
                {
                    _csvField = value;
                    PropertyHasChanged();
                }
            }
        }

        protected override object GetIdValue()
        {
            return _id;
        }

        /// <summary>
        /// No rules: blank table or field names can be saved.
        /// </summary>
        protected override void AddBusinessRules()
        {
        }

        protected override void AddAuthorizationRules()
        {
        }
        #endregion

        #region Factory Methods

        /// <summary>
        /// Factory method. Creates a new <see cref="CSVMapping"/> object.
        /// </summary>
        /// <returns>A reference to the created <see cref="CSVMapping"/> object.</returns>
        internal static CSVMapping NewCSVMapping()
        {
            return new CSVMapping();
        }

        internal static CSVMapping GetCSVMapping(SafeDataReader dr)
        {
            return new CSVMapping(dr);
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Temporary negative id taken from a counter shared by every new mapping.
        /// </summary>
        private CSVMapping()
        {
            /* Require use of factory method */
            _id = System.Threading.Interlocked.Decrement(ref _lastNewId);
            MarkAsChild();
        }

        private CSVMapping(SafeDataReader dr)
        {
            MarkAsChild();
            // SafeDataReader returns an empty string for a null text column, so the name fields
            // stay non-null after a fetch.
            _id = dr.GetInt32("MappingID");
            _destinationTable = dr.GetString("DestinationTable");
            _systemField = dr.GetString("SystemField");
            _csvField = dr.GetString("CSVField");
            // Copies the row version into the buffer made at field set-up; the column must hold 8
            // bytes, as a SQL Server rowversion does.
            dr.GetBytes("LastChanged", 0, _timestamp, 0, 8);
            MarkOld();
        }
        #endregion

        #region Data Access

        internal void Insert(SqlConnection cn)
        {
            // Objects with no pending change are skipped, so saving the list issues no writes for
            // unchanged rows.
            if (!IsDirty) return;

            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandText = "spSchedule_CSVMapping_Insert";
                SqlParameter paramNew = new SqlParameter("@NewId", SqlDbType.Int);
                paramNew.Direction = ParameterDirection.Output;
                cm.Parameters.Add(paramNew);

                DoInsertUpdate(cm);
                // The procedure's @NewID output replaces the temporary id; a mapping created as
                // -3, for example, takes the new row's key.
                _id = (int)cm.Parameters["@NewID"].Value;
                _timestamp = (byte[])cm.Parameters["@NewLastChanged"].Value;
            }
        }

        internal void Update(SqlConnection cn)
        {
            if (!IsDirty) return;

            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandText = "spSchedule_CSVMapping_Update";
                cm.Parameters.AddWithValue("@ID", _id);
                // Sends the stored row version so the procedure can check it before writing the
                // change.
                cm.Parameters.AddWithValue("@LastChanged", _timestamp);
                DoInsertUpdate(cm);
                _timestamp = (byte[])cm.Parameters["@NewLastChanged"].Value;
            }
        }

        private void DoInsertUpdate(SqlCommand cm)
        {
            cm.CommandType = CommandType.StoredProcedure;
            cm.Parameters.AddWithValue("@DestinationTable", _destinationTable);
            cm.Parameters.AddWithValue("@SystemField", _systemField);
            cm.Parameters.AddWithValue("@CSVField", _csvField);
            
            SqlParameter paramNewLastChanged = new SqlParameter("@NewLastChanged", SqlDbType.Timestamp);
            paramNewLastChanged.Direction = ParameterDirection.Output;
            cm.Parameters.Add(paramNewLastChanged);
            // Output parameters are only filled once the command has run, so the row version can
            // be read only after this call.
            cm.ExecuteNonQuery();
            _timestamp = (byte[])cm.Parameters["@NewLastChanged"].Value;
            // Marks the object as saved here, after both insert and update.
            MarkOld();
        }

        /// <summary>
        /// Only an existing row that has been marked for deletion, making it dirty, is removed.
        /// </summary>
        internal void DeleteSelf(SqlConnection cn)
        {
            if (!IsDirty) return;
            if (IsNew) return;

            // The row is removed before the object is marked new, so a later save would insert it
            // again rather than update a row that is gone.
            DeleteCSVMapping(cn, _id);
            MarkNew();
        }

        /// <summary>
        /// Static so a mapping can be deleted by id without loading it first; the caller owns the
        /// connection and keeps it open.
        /// </summary>
        internal static void DeleteCSVMapping(SqlConnection cn, int id)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "spSchedule_CSVMapping_Delete";
                cm.Parameters.AddWithValue("@ID", id);
                cm.ExecuteNonQuery();
            }
        }
        #endregion
    }
}
