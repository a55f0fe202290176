using System;
using System.Data.SqlClient;
using System.Threading;

using System.Text;
using System.ComponentModel;
using System.Drawing;

using Csla;
using Csla.Data;
using Csla.Security;
using Csla.Validation;

namespace EltaRia.BusinessLayer.Admin
{
	/// <summary>
	/// Class to support job types and the display style of their time bars
	/// </summary>
	[Serializable]
	public class ProjectType : BusinessBase<ProjectType>
	{
		/// <summary>
		/// A job type that has not been saved yet holds a negative id here. The value from the
		/// database replaces it after Insert.
		/// </summary>
		private int _id;
		/// <summary>
		/// Retrieve the id for this job type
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

		private string _description=string.Empty;
		/// <summary>
		/// Get or set the description of this job type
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
				// Null is stored as empty so that the Equals comparison below never runs on null.
				// The StringRequired rule then flags the empty value.
				if (value == null) value = string.Empty;
				if (!_description.Equals(value))
				{
					_description = value;
					PropertyHasChanged();
				}
			}
		}

		private bool _isClientSchedulable = true;
		/// <summary>
		/// Determine whether this job type is for client scheduling
		/// </summary>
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
				if (_isClientSchedulable != value)
				{
					_isClientSchedulable = value;
					PropertyHasChanged();
				}
			}
		}

		private int _barStyleId;
		/// <summary>
		/// Retrieve the id of the style type determined by the style index.
		/// </summary>
		public int BarStyleId
		{
			get
			{
				CanReadProperty(true);
				return _barStyleId;
			}
		}

		private int _barStyleIndex;
		/// <summary>
		/// Get or set the index of the bar style
		/// </summary>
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
				if (_barStyleIndex != value)
				{
					_barStyleIndex = value;
					PropertyHasChanged();
				}
			}
		}

		private int _styleBarHeight;
		/// <summary>
		/// Get or set the style bar height for this job type
		/// </summary>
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
				if (_styleBarHeight != value)
				{
					_styleBarHeight = value;
					PropertyHasChanged();
				}
			}
		}

		private int _styleFillType;
		/// <summary>
		/// Get or set the style fill type for this job type
		/// </summary>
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
				if (_styleFillType != value)
				{
					_styleFillType = value;
					PropertyHasChanged();
				}
			}
		}

		private int _styleFont;
		/// <summary>
		/// Get or set the style font for this job type
		/// </summary>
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
				if (_styleFont != value)
				{
					_styleFont = value;
					PropertyHasChanged();
				}
			}
		}

		private int _styleStartImage;
		/// <summary>
		/// Get or set the image index for the display at the start of the time bar
		/// </summary>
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
				if (_styleStartImage != value)
				{
					_styleStartImage = value;
					PropertyHasChanged();
				}
			}
		}

		private int _styleEndImage;
		/// <summary>
		/// Get or set the image index for the display at the end of the time bar
		/// </summary>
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
				if (_styleEndImage != value)
				{
					_styleEndImage = value;
					PropertyHasChanged();
				}
			}
		}

		/// <summary>
		/// The colours are kept as OLE colour integers, the form the database columns hold, and
		/// turned into Color only on read.
		/// </summary>
		private int _styleBackColor;
		/// <summary>
		/// Get or set the background colour for the time bars of this job type
		/// </summary>
		public Color StyleBackColor
		{
			get
			{
				CanReadProperty(true);
				return ColorTranslator.FromOle(_styleBackColor);
			}
			set
			{
				CanWriteProperty(true);
				// The comparison uses the OLE value, so two Color values that map to the same OLE
				// integer do not mark the object dirty.
				if (_styleBackColor != ColorTranslator.ToOle(value))
				{
					_styleBackColor = ColorTranslator.ToOle(value);
					PropertyHasChanged();
				}
			}
		}

		private int _styleForeColor;
		/// <summary>
		/// Get or set the text colour for the time bars of this job type
		/// </summary>
		public Color StyleForeColor
		{
			get
			{
				CanReadProperty(true);
				return ColorTranslator.FromOle(_styleForeColor);
			}
			set
			{
				CanWriteProperty(true);
				if (_styleForeColor != ColorTranslator.ToOle(value))
				{
					_styleForeColor = ColorTranslator.ToOle(value);
					PropertyHasChanged();
				}
			}
		}

		private int _styleBorderColor;
		/// <summary>
		/// Get or set the border colour for the time bars of this job type
		/// </summary>
		public Color StyleBorderColor
		{
			get
			{
				CanReadProperty(true);
				return ColorTranslator.FromOle(_styleBorderColor);
			}
			set
			{
				CanWriteProperty(true);
				if (_styleBorderColor != ColorTranslator.ToOle(value))
				{
					_styleBorderColor = ColorTranslator.ToOle(value);
					PropertyHasChanged();
				}
			}
		}

		private int _styleGradColorFrom;
		/// <summary>
		/// Get or set the gradient start colour for the time bars of this job type
		/// </summary>
		public Color StyleGradColorFrom
		{
			get
			{
				CanReadProperty(true);
				return ColorTranslator.FromOle(_styleGradColorFrom);
			}
			set
			{
				CanWriteProperty(true);
				if (_styleGradColorFrom != ColorTranslator.ToOle(value))
				{
					_styleGradColorFrom = ColorTranslator.ToOle(value);
					PropertyHasChanged();
				}
			}
		}

		private int _styleGradColorTo;
		/// <summary>
		/// Get or set the gradient finishing colour for the time bars of this job type
		/// </summary>
		public Color StyleGradColorTo
		{
			get
			{
				CanReadProperty(true);
				return ColorTranslator.FromOle(_styleGradColorTo);
			}
			set
			{
				CanWriteProperty(true);
				if (_styleGradColorTo != ColorTranslator.ToOle(value))
				{
					_styleGradColorTo = ColorTranslator.ToOle(value);
					PropertyHasChanged();
				}
			}
		}

		private bool _styleMilestone;
		/// <summary>
		/// Get or set whether the time bars for this job type display as a milestone.
		/// </summary>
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
				if (_styleMilestone != value)
				{
					_styleMilestone = value;
					PropertyHasChanged();
				}
			}
		}

		private bool _styleEndFront;
		/// <summary>
		/// Get or set whether the end image for the time bars of this job type draws in front of the time bar image
		/// </summary>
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
				if (_styleEndFront != value)
				{
					_styleEndFront = value;
					PropertyHasChanged();
				}
			}
		}

		private bool _styleStartFront;
		/// <summary>
		/// Get or set whether the start image for the time bars of this job type draws in front of the time bar image
		/// </summary>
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
				if (_styleStartFront != value)
				{
					_styleStartFront = value;
					PropertyHasChanged();
				}
			}
		}

		private int _styleVertOffset;
		/// <summary>
		/// Get or set the vertical offset for this job type when displayed
		/// </summary>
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
				if (_styleVertOffset != value)
				{
					_styleVertOffset = value;
					PropertyHasChanged();
				}
			}
		}

		/// <summary>
		/// Row version from the database. Update sends it back with the row and takes the new value
		/// returned, for concurrency checks.
		/// </summary>
		private byte[] _timestamp = new byte[8];

		/// <summary>
		/// Return the id value associated with this job type
		/// </summary>
		/// <returns></returns>
		protected override object GetIdValue()
		{
			return _id;
		}

		protected override void AddBusinessRules()
		{
			ValidationRules.AddRule(CommonRules.StringRequired, "Description", "Description");
		}

		protected override void AddAuthorizationRules()
		{
			//No special security requirements to create or delete a job type
		}

		/// <summary>
		/// Counts down from 0, so new objects get -1, -2, ... and cannot clash with each other or
		/// with ids from the database. Interlocked keeps this right across threads.
		/// </summary>
		static int _lastNewId;

		internal static ProjectType NewProjectType()
		{
			return new ProjectType();
		}

		internal static ProjectType GetProjectType(SafeDataReader dr)
		{
			return new ProjectType(dr);
		}

		private ProjectType()
		{
			// The temporary negative id gives GetIdValue a unique key before the object is saved.
			_id = Interlocked.Decrement(ref _lastNewId);
			_styleBarHeight = 20;
			_styleFillType = 0;
			_styleFont = 0;
			_styleStartImage = 0;
			_styleEndImage = 0;
			// These defaults are OLE colour integers in the same form the database columns store.
			_styleBackColor = 192;
			_styleForeColor = 16777215;
			_styleBorderColor = 16777215;
			// These negative values are OLE colours with the high bit set.
			_styleGradColorFrom = -2147483633;
			_styleGradColorTo = -2147483633;
			_styleMilestone = true;
			_styleEndFront = true;
			_styleStartFront = true;
			_styleVertOffset = 0;
			// The object is marked as a child, so it is saved through its parent collection and
			// not on its own.
			MarkAsChild();
		}

		private ProjectType(SafeDataReader dr)
		{
			// The column names here must match the ones the select procedure returns, including
			// the lowercase "front" in the two flag columns.
			MarkAsChild();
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
			_styleForeColor= dr.GetInt32("StyleForeColor");
			_styleBorderColor= dr.GetInt32("StyleBorderColor");
			_styleGradColorFrom = dr.GetInt32("StyleGradColorFrom");
			_styleGradColorTo = dr.GetInt32("StyleGradColorTo");
			_styleMilestone = dr.GetBoolean("StyleMilestone");
			_styleEndFront = dr.GetBoolean("StyleEndfront");
			_styleStartFront = dr.GetBoolean("StyleStartfront");
			_styleVertOffset = dr.GetInt32("StyleVertOffset");

			// Exactly 8 bytes are copied into the existing buffer, which is the size of a SQL
			// timestamp.
			dr.GetBytes("LastChanged", 0, _timestamp, 0, 8);

			// Marks the object as clean and not new, so a freshly loaded row is not written back.
			MarkOld();
		}

		internal void Insert(SqlConnection cn)
		{
			// Objects with no changes never reach the database.
			if (!IsDirty) return;

			using (SqlCommand cm = cn.CreateCommand())
			{
				cm.CommandText = "spSchedule_JobType_Insert";

				SqlParameter paramNewId = new SqlParameter("@NewId", System.Data.SqlDbType.Int);
				paramNewId.Direction = System.Data.ParameterDirection.Output;
				cm.Parameters.Add(paramNewId);
				DoInsertUpdate(cm);
				// The procedure sets the new id and timestamp on output parameters, and they are
				// read only after DoInsertUpdate has run the command.
				_id = (int)cm.Parameters["@NewID"].Value;
				_timestamp = (byte[])cm.Parameters["@NewLastChanged"].Value;
			}
		}

		internal void Update(SqlConnection cn)
		{
			if (!IsDirty) return;

			using (SqlCommand cm = cn.CreateCommand())
			{
				cm.CommandText = "spSchedule_JobType_Update";

				cm.Parameters.AddWithValue("@ID", _id);
				// The timestamp that was loaded goes back to the procedure, which can then detect
				// whether the row changed since it was read.
				cm.Parameters.AddWithValue("@LastChanged", _timestamp);
				DoInsertUpdate(cm);
				_timestamp = (byte[])cm.Parameters["@NewLastChanged"].Value;
			}
		}

		private void DoInsertUpdate(SqlCommand cm)
		{
			// The insert and update commands share these parameters. Each caller adds its own
			// parameters first.
			cm.CommandType = System.Data.CommandType.StoredProcedure;
			cm.Parameters.AddWithValue("@Description", _description);
			cm.Parameters.AddWithValue("@ClientSchedulable", _isClientSchedulable);
			cm.Parameters.AddWithValue("@TimeBarStyleIndex", _barStyleIndex);
			cm.Parameters.AddWithValue("@StyleBarHeight", _styleBarHeight);
			cm.Parameters.AddWithValue("@StyleFillType", _styleFillType);
			cm.Parameters.AddWithValue("@StyleFont", _styleFont);
			cm.Parameters.AddWithValue("@StyleStartImage", _styleStartImage);
			cm.Parameters.AddWithValue("@StyleEndImage", _styleEndImage);
			cm.Parameters.AddWithValue("@StyleBackColor", _styleBackColor);
			cm.Parameters.AddWithValue("@StyleForeColor", _styleForeColor);
			cm.Parameters.AddWithValue("@StyleBorderColor", _styleBorderColor);
			cm.Parameters.AddWithValue("@StyleGradColorFrom", _styleGradColorFrom);
			cm.Parameters.AddWithValue("@StyleGradColorTo", _styleGradColorTo);
			cm.Parameters.AddWithValue("@StyleMilestone", _styleMilestone);
			cm.Parameters.AddWithValue("@StyleEndfront", _styleEndFront);
			cm.Parameters.AddWithValue("@StyleStartfront", _styleStartFront);
			cm.Parameters.AddWithValue("@StyleVertOffset", _styleVertOffset);

			// The procedure fills this output with the new row version, and Insert and Update read
			// it back after the call.
			SqlParameter paramNewLastChanged = new SqlParameter("@NewLastChanged", System.Data.SqlDbType.Timestamp);
			paramNewLastChanged.Direction = System.Data.ParameterDirection.Output;
			cm.Parameters.Add(paramNewLastChanged);

			cm.ExecuteNonQuery();
			// Saving clears the dirty flag, so a second save does nothing.
			MarkOld();
		}

		internal void DeleteSelf(SqlConnection cn)
		{
			// A row is deleted only once the object is dirty. An object that was never saved has
			// nothing in the database to delete.
			if (!IsDirty) return;
			if (IsNew) return;	// the object doesn't even exist in the database yet

			DeleteProjectType(cn, _id);
			// After the delete the object counts as new again, so a later save would insert it.
			MarkNew();
		}

		internal static void DeleteProjectType(SqlConnection cn, int id)
		{
			using (SqlCommand cm = cn.CreateCommand())
			{
				cm.CommandType = System.Data.CommandType.StoredProcedure;
				cm.CommandText = "spSchedule_JobType_Delete";
				cm.Parameters.AddWithValue("@ID", id);
				cm.ExecuteNonQuery();
			}
		}
	}
}
