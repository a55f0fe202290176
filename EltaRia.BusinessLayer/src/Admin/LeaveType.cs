/*
 * Represents one editable leave type row as a CSLA child object, holding a description, a
 * client-schedulable flag and a set of time-bar drawing settings. NewLeaveType makes an object
 * with a fresh negative id and default styles. GetLeaveType copies one data reader row and marks
 * the object old. Setters mark the object dirty only on a real change. A parent then calls Insert
 * or Update, which both send the shared parameters through DoInsertUpdate and store the returned
 * row version; DeleteSelf and the static DeleteLeaveType remove rows by id through a stored
 * procedure.
 */
using System;
using System.Drawing;
using System.Data.SqlClient;
using Csla.Validation;
using Csla;
using Csla.Data;

namespace EltaRia.BusinessLayer.Admin
{
    [Serializable()]
    public class LeaveType : BusinessBase<LeaveType>
    {
        private int _id;
        private string _description = string.Empty;
        private bool _isClientSchedulable;
        /// <summary>
        /// Loaded from TimeBarStyleID and exposed read-only; DoInsertUpdate never sends it, so only
        /// the style index is written back.
        /// </summary>
        private int _barStyleId;
        private int _barStyleIndex;
        private int _styleBarHeight;
        private int _styleFillType;
        private int _styleFont;
        private int _styleStartImage;
        private int _styleEndImage;
        /// <summary>
        /// Colors are kept as OLE integers, the same form the data reader loads and the stored
        /// procedures receive; the Color properties convert on every get and set.
        /// </summary>
        private int _styleBackColor;
        private int _styleForeColor;
        private int _styleBorderColor;
        private int _styleGradColorFrom;
        private int _styleGradColorTo;
        private bool _styleMilestone;
        private bool _styleEndFront;
        private bool _styleStartFront;
        private int _styleVertOffset;
        private byte[] _timestamp = new byte[ 8 ];

        
        #region Business Methods
        
        /// <summary>
        /// Marks Id as the primary key and identity value for data-bound components; it stays
        /// negative until Insert stores the id returned by the database.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, true)] 
        public int Id
        {
            get 
            {
                // CanReadProperty(true) throws when the current user may not read this property;
                // the same check opens every getter here, and CanWriteProperty(true) does the same
                // for setters.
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
                // Null is turned into an empty string so the Equals call below cannot throw and
                // the StringRequired rule sees an empty value rather than null.
                if (value == null) 
                    value = string.Empty;
                if(!_description.Equals(value))
                {
                    _description = value;
                    // PropertyHasChanged marks the object dirty and reruns the rules for this
                    // property; assigning the same text skips it, so the object stays clean.
                    PropertyHasChanged();
                }
            }
        }

        public bool IsClientSchedulable
        {
            get 
            {
                CanReadProperty(true);
                return _isClientSchedulable;
            }
            set 
            {
                CanWriteProperty(true);
                if(_isClientSchedulable!=value)
                {
                    _isClientSchedulable = value;
                    PropertyHasChanged();
                }   
            }
        }

        public int BarStyleId
        {
            get 
            {
                CanReadProperty(true);
                return _barStyleId;
            }
        }

        public int BarStyleIndex
        {
            get 
            {
                CanReadProperty(true);
                return _barStyleIndex;
            }
            set 
            {
                CanWriteProperty(true);
                if(_barStyleIndex!=value)
                {
                    _barStyleIndex = value;
                    PropertyHasChanged();
                }   
            }
        }
        
        
        public int StyleBarHeight
        {
            get 
            {
                CanReadProperty(true);
                return _styleBarHeight;
            }
            set 
            {
                CanWriteProperty(true);
                if(_styleBarHeight!=value)
                {
                    _styleBarHeight = value;
                    PropertyHasChanged();
                }   
            }
        }
        
        public int StyleFillType
        {
            get 
            {
                CanReadProperty(true);
                return _styleFillType;
            }
            set 
            {
                CanWriteProperty(true);
                if(_styleFillType!=value)
                {
                    _styleFillType = value;
                    PropertyHasChanged();
                }   
            }
        }
        
        public int StyleFont
        {
            get 
            {
                CanReadProperty(true);
                return _styleFont;
            }
            set 
            {
                CanWriteProperty(true);
                if(_styleFont!=value)
                {
                    _styleFont = value;
                    PropertyHasChanged();
                }   
            }
        }
        public int StyleStartImage
        {
            get 
            {
                CanReadProperty(true);
                return _styleStartImage;
            }
            set 
            {
                CanWriteProperty(true);
                if(_styleStartImage!=value)
                {
                    _styleStartImage = value;
                    PropertyHasChanged();
                }   
            }
        }
        
        
        public int StyleEndImage
        {
            get 
            {
                CanReadProperty(true);
                return _styleEndImage;
            }
            set 
            {
                CanWriteProperty(true);
                if(_styleEndImage!=value)
                {
                    _styleEndImage = value;
                    PropertyHasChanged();
                }   
            }
        }
        
        
        public Color StyleBackColor
        {
            get 
            {
                CanReadProperty(true);
                // Converts the stored OLE value back to a Color; alpha is not kept in the OLE
                // form, so a translucent color set here comes back opaque.
                return ColorTranslator.FromOle( _styleBackColor );
            }
            set 
            {
                CanWriteProperty(true);
                // The change test compares OLE values, so Color.FromArgb(0, 0, 255) and
                // Color.FromArgb(128, 0, 0, 255), which both convert to 16711680, count as the
                // same color and do not mark the object dirty.
                if(_styleBackColor!=ColorTranslator.ToOle(value))
                {
                    _styleBackColor = ColorTranslator.ToOle( value );
                    PropertyHasChanged();
                }   
            }
        }
        
        public Color StyleForeColor
        {
            get 
            {
                CanReadProperty(true);
                return ColorTranslator.FromOle( _styleForeColor ); 
            }
            set 
            {
                CanWriteProperty(true);
                if(_styleForeColor!=ColorTranslator.ToOle(value))
                {
                    _styleForeColor = ColorTranslator.ToOle( value );
                    PropertyHasChanged();
                }   
            }
        }
        
        
        public Color StyleBorderColor
        {
            get 
            {
                CanReadProperty(true);
                return ColorTranslator.FromOle( _styleBorderColor ); 
            }
            set 
            {
                CanWriteProperty(true);
                if(_styleBorderColor!=ColorTranslator.ToOle(value))
                {
                    _styleBorderColor = ColorTranslator.ToOle( value );
                    PropertyHasChanged();
                }   
            }
        }
        
        
        public Color StyleGradColorFrom
        {
            get 
            {
                CanReadProperty(true);
                return ColorTranslator.FromOle( _styleGradColorFrom ); 
            }
            set 
            {
                CanWriteProperty(true);
                if(_styleGradColorFrom!=ColorTranslator.ToOle(value))
                {
                    _styleGradColorFrom = ColorTranslator.ToOle( value );
                    PropertyHasChanged();
                }   
            }
        }
        
        
        public Color StyleGradColorTo
        {
            get 
            {
                CanReadProperty(true);
                return ColorTranslator.FromOle( _styleGradColorTo ); 
            }
            set 
            {
                CanWriteProperty(true);
                if(_styleGradColorTo!=ColorTranslator.ToOle(value))
                {
                    _styleGradColorTo = ColorTranslator.ToOle( value );
                    PropertyHasChanged();
                }   
            }
        }
        
        public bool StyleMilestone
        {
            get 
            {
                CanReadProperty(true);
                return _styleMilestone;
            }
            set 
            {
                CanWriteProperty(true);
                if(_styleMilestone!=value)
                {
                    _styleMilestone = value;
                    PropertyHasChanged();
                }   
            }
        }
        
        public bool StyleEndFront
        {
            get 
            {
                CanReadProperty(true);
                return _styleEndFront;
            }
            set 
            {
                CanWriteProperty(true);
                if(_styleEndFront!=value)
                {
                    _styleEndFront = value;
                    PropertyHasChanged();
                }   
            }
        }
        
        public bool StyleStartFront
        {
            get 
            {
                CanReadProperty(true);
                return _styleStartFront;
            }
            set 
            {
                CanWriteProperty(true);
                if(_styleStartFront!=value)
                {
                    _styleStartFront = value;
                    PropertyHasChanged();
                }   
            }
        }
        
        public int StyleVertOffset
        {
            get 
            {
                CanReadProperty(true);
                return _styleVertOffset;
            }
            set 
            {
                CanWriteProperty(true);
                if(_styleVertOffset!=value)
                {
                    _styleVertOffset = value;
                    PropertyHasChanged();
                }   
            }
        }
        
        
        #endregion

        #region Validation Rules

        /// <summary>
        /// CSLA uses this value as the object's identity, so new items with distinct negative ids
        /// do not compare equal before they are saved.
        /// </summary>
        protected override object GetIdValue()
        {
            return _id;
        }

        protected override void AddBusinessRules()
        {
            // Description must be non-empty; the rule is rechecked on each change and keeps the
            // object invalid while it fails.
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
        /// Shared by every new instance in the process; each new object decrements it, so temporary
        /// ids run -1, -2, -3 and stay below zero.
        /// </summary>
        private static int _lastNewId = 0;

        internal static LeaveType NewLeaveType()
        {
            return new LeaveType();
        }

        private LeaveType()
        {
            // Interlocked.Decrement keeps the temporary ids distinct even when objects are created
            // on several threads at once.
            _id = System.Threading.Interlocked.Decrement(ref _lastNewId);
            _styleBarHeight = 20;
            _styleFillType = 0;
            _styleFont = 0;
            _styleStartImage = 0;
            _styleEndImage = 0;
            // Default colors are written directly in OLE integer form, the form the Color
            // properties translate from.
            _styleBackColor = 192;//0xc0;
            _styleForeColor = 16777215;//0xffffff;
            _styleBorderColor = 16777215;//0xffffff;
            _styleGradColorFrom = -2147483633;//0x8000000f;
            _styleGradColorTo = -2147483633;//0x8000000f;
            _styleMilestone = true;
            _styleEndFront = true;
            _styleStartFront = true;
            _styleVertOffset = 0;
            // As a child, the object is saved through its parent list and not on its own.
            MarkAsChild();
        }
        
        
        internal static LeaveType GetLeaveType(SafeDataReader dr)
        {
            return new LeaveType( dr );
        }
        
        private LeaveType(SafeDataReader dr)
        {
            MarkAsChild();
            // The reader's columns use JobType names, and each maps to one field; SafeDataReader
            // turns database nulls into empty strings, zero or false instead of throwing.
            _id = dr.GetInt32("JobTypeID");
            _description = dr.GetString("JobTypeDescription");
            _isClientSchedulable = dr.GetBoolean("ClientSchedulable");
            _barStyleId = dr.GetInt32("TimeBarStyleID");
            _barStyleIndex = dr.GetInt32("TimeBarStyleIndex");
            _styleBarHeight = dr.GetInt32("StyleBarHeight");
            _styleFillType = dr.GetInt32("StyleFillType");
            _styleFont = dr.GetInt32("StyleFont");
            _styleStartImage = dr.GetInt32("StyleStartImage");
            _styleEndImage = dr.GetInt32("StyleEndImage");
            _styleBackColor = dr.GetInt32("StyleBackColor");
            _styleForeColor = dr.GetInt32("StyleForeColor");
            _styleBorderColor = dr.GetInt32("StyleBorderColor");
            _styleGradColorFrom = dr.GetInt32("StyleGradColorFrom");
            _styleGradColorTo = dr.GetInt32("StyleGradColorTo");
            _styleMilestone = dr.GetBoolean("StyleMilestone");
            _styleEndFront = dr.GetBoolean("StyleEndfront");
            _styleStartFront = dr.GetBoolean("StyleStartfront");
            _styleVertOffset = dr.GetInt32("StyleVertOffset");
            // Copies the 8-byte row version into the preallocated buffer; Update later sends this
            // value as @LastChanged.
            dr.GetBytes("LastChanged", 0, _timestamp, 0, 8);
            // MarkOld clears the new and dirty flags, so a freshly loaded object is not saved
            // again unless edited.
            MarkOld();
        }

        internal void Insert(SqlConnection cn)
        {
            // Only dirty objects are written, so a new object that was never edited is not
            // inserted.
            if (!IsDirty) return;
            using (SqlCommand command = cn.CreateCommand())
            {
                command.CommandText = "spSchedule_JobType_Insert";
                // The database returns the new key through this output parameter, which replaces
                // the negative temporary id after the call.
                SqlParameter idParameter = new SqlParameter("@NewId", System.Data.SqlDbType.Int);
                idParameter.Direction = System.Data.ParameterDirection.Output;
                command.Parameters.Add(idParameter);
                // DoInsertUpdate sets the command type, adds the shared parameters and the
                // @NewLastChanged output, and runs the command, so the outputs below are readable
                // only after it returns.
                this.DoInsertUpdate(command);
                _id = (int)command.Parameters["@NewID"].Value;
                _timestamp = (byte[])command.Parameters["@NewLastChanged"].Value;
            }
        }
        
        internal void Update(SqlConnection cn)
        {
            if (!IsDirty) return;
            using (SqlCommand command = cn.CreateCommand())
            {
                command.CommandText = "spSchedule_JobType_Update";
                // @ID selects the row, and @LastChanged carries the row version from the last load
                // or save.
                command.Parameters.AddWithValue( "@ID", _id );
                command.Parameters.AddWithValue("@LastChanged", _timestamp);
                this.DoInsertUpdate( command );
                _timestamp = (byte[])command.Parameters["@NewLastChanged"].Value;
            }
        }
        
        /// <summary>
        /// Insert and Update both rely on this to set StoredProcedure, add every editable field,
        /// execute and mark the object old; only BarStyleIndex is sent, not BarStyleId.
        /// </summary>
        private void DoInsertUpdate(SqlCommand cm)
        {
            cm.CommandType = System.Data.CommandType.StoredProcedure;
            cm.Parameters.AddWithValue( "@Description", _description );
            cm.Parameters.AddWithValue( "@ClientSchedulable", _isClientSchedulable );
            cm.Parameters.AddWithValue( "@TimeBarStyleIndex", _barStyleIndex );
            cm.Parameters.AddWithValue( "@StyleBarHeight", _styleBarHeight );
            cm.Parameters.AddWithValue( "@StyleFillType", _styleFillType );
            cm.Parameters.AddWithValue( "@StyleFont", _styleFont );
            cm.Parameters.AddWithValue( "@StyleStartImage", _styleStartImage );
            cm.Parameters.AddWithValue( "@StyleEndImage", _styleEndImage );
            cm.Parameters.AddWithValue( "@StyleBackColor", _styleBackColor );
            cm.Parameters.AddWithValue( "@StyleForeColor", _styleForeColor );
            cm.Parameters.AddWithValue( "@StyleBorderColor", _styleBorderColor );
            cm.Parameters.AddWithValue( "@StyleGradColorFrom", _styleGradColorFrom );
            cm.Parameters.AddWithValue( "@StyleGradColorTo", _styleGradColorTo );
            cm.Parameters.AddWithValue( "@StyleMilestone", _styleMilestone );
            cm.Parameters.AddWithValue( "@StyleEndfront", _styleEndFront );
            cm.Parameters.AddWithValue( "@StyleStartfront", _styleStartFront );
            cm.Parameters.AddWithValue( "@StyleVertOffset", _styleVertOffset );
            // This output receives the row version written by the procedure; the callers copy it
            // into _timestamp.
            SqlParameter newTimestampParam = new SqlParameter("@NewLastChanged", System.Data.SqlDbType.Timestamp);
            newTimestampParam.Direction = System.Data.ParameterDirection.Output;
            cm.Parameters.Add(newTimestampParam);
            cm.ExecuteNonQuery();
            // MarkOld clears IsNew and IsDirty, so saving again without edits returns early in
            // Insert or Update.
            MarkOld();
        }
        
        internal void DeleteSelf(SqlConnection cn)
        {
            // CSLA marks a deleted object dirty, so an item that is not dirty has nothing to
            // delete here.
            if (!IsDirty) return;
            // A new item was never stored, so there is no row to remove.
            if (IsNew) return;
            DeleteLeaveType(cn, _id);
            // MarkNew sets the object back to new, so a later save would insert it instead of
            // updating a missing row.
            MarkNew();
        }

        /// <summary>
        /// Deletes by id alone, on the caller's open connection, without loading the object; no row
        /// version is sent.
        /// </summary>
        internal static void DeleteLeaveType(SqlConnection cn, int id)
        {
            using (SqlCommand command = cn.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.StoredProcedure;
                command.CommandText = "spSchedule_JobType_Delete";
                command.Parameters.AddWithValue("@ID", id);
                command.ExecuteNonQuery();
            }
        }
        
        #endregion
        
    }
}
