using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using Csla.Validation;

namespace EltaRia.BusinessLayer.Admin
{

    /// <summary>
    /// ProjectMilestone (<see cref="BusinessBase"/>).<br/>
    /// Child business object representing a project milestone.
    /// </summary>
    [Serializable()]
    public class ProjectMilestone : BusinessBase<ProjectMilestone>
    {
        #region Declarations

        private int _id;
        private int _projectStatusId;
        private string _description = string.Empty;
        private int _milestoneOrder;
        private int _timebarFillStyle;
        private byte[] _timestamp = new byte[8];
        /// <summary>
        /// Shared by every ProjectMilestone. Successive new objects get -1, -2, -3 and so on, so
        /// unsaved items never share an id with each other.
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
                // Null becomes empty so _description is never null and the Equals call below
                // cannot throw. StringRequired then sees an empty value.
                if (value == null) value = string.Empty;
                if (!_description.Equals(value))
                {
                    _description = value;
                    PropertyHasChanged();
                }
            }
        }

        /// <summary>
        /// Gets or sets the ProjectStatusId property.
        /// </summary>
        public int ProjectStatusId
        {
            get
            {
                CanReadProperty(true);
                return _projectStatusId;
            }
            set
            {
                CanWriteProperty(true);
                // Only a differing value calls PropertyHasChanged, so assigning the same number
                // again leaves the object clean.
                if (!_projectStatusId.Equals(value))
                {
                    _projectStatusId = value;
                    PropertyHasChanged();
                }
            }
        }

        /// <summary>
        /// Gets or sets the MilestoneOrder property.
        /// </summary>
        public int MilestoneOrder
        {
            get
            {
                CanReadProperty(true);
                return _milestoneOrder;
            }
            set
            {
                CanWriteProperty(true);
                if (!_milestoneOrder.Equals(value))
                {
                    _milestoneOrder = value;
                    PropertyHasChanged();
                }
            }
        }

        /// <summary>
        /// Gets or sets the TimeBarFillStyle property.
        /// </summary>
        public int TimeBarFillStyle
        {
            get
            {
                CanReadProperty(true);
                return _timebarFillStyle;
            }
            set
            {
                CanWriteProperty(true);
                if (!_timebarFillStyle.Equals(value))
                {
                    _timebarFillStyle = value;
                    PropertyHasChanged();
                }
            }
        }

        #endregion

        #region Overrides

        /// <summary>
        /// The negative placeholder from the constructor serves as identity until Insert assigns
        /// the real key.
        /// </summary>
        protected override object GetIdValue()
        {
            return _id;
        }

        #endregion

        #region Validation Rules

        protected override void AddBusinessRules()
        {
            // The object is invalid while Description is empty.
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
        /// Factory method. Creates a new <see cref="ProjectMilestone"/> object.
        /// </summary>
        internal static ProjectMilestone NewProjectMilestone()
        {
            return new ProjectMilestone();
        }

        /// <summary>
        /// Factory method. Loads a <see cref="ProjectMilestone"/> object from the given SafeDataReader.
        /// </summary>
        /// <param name="dr">The SafeDataReader to use.</param>
        /// <returns>A <see cref="ProjectMilestone"/> object.</returns>
        internal static ProjectMilestone GetProjectMilestone(SafeDataReader dr)
        {
            return new ProjectMilestone(dr);
        }


        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ProjectMilestone"/> class.
        /// </summary>
        /// <remarks> Do not use to create a Csla object. Use factory methods instead.</remarks>
        private ProjectMilestone()
        {
            // Interlocked keeps ids unique across threads creating milestones together.
            _id = System.Threading.Interlocked.Decrement(ref _lastNewId);
            // prevent direct creation.
            MarkAsChild();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ProjectMilestone"/> class.
        /// </summary>
        /// <param name="dr">The SafeDataReader to use.</param>
        /// <remarks> Do not use to create a Csla object. Use factory methods instead.</remarks>
        private ProjectMilestone(SafeDataReader dr)
        {
            MarkAsChild();
            // The columns carry Job names but map to the milestone fields. They are read by name,
            // so their order in the result set does not matter.
            _id = dr.GetInt32("JobMilestoneID");
            _description = dr.GetString("JobMilestoneDescription");
            _projectStatusId = dr.GetInt32("JobStatusID");
            _milestoneOrder = dr.GetInt32("MilestoneOrder");
            _timebarFillStyle = dr.GetInt32("TimeBarFillStyle");
            // Copies up to 8 bytes of the row version into the existing buffer. Update later sends
            // it back as @LastChanged.
            dr.GetBytes("LastChanged", 0, _timestamp, 0, 8);
            // Must follow the field loads so the object starts as existing and not dirty.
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
            if (!IsDirty) return;
            using (var cm = cn.CreateCommand())
            {
                cm.CommandText = "spSchedule_JobMilestone_Insert";
                // The output key is read back after DoInsertUpdate and replaces the negative
                // placeholder.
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
                cm.CommandText = "spSchedule_JobMilestone_Update";
                cm.Parameters.AddWithValue("@ID", _id);
                cm.Parameters.AddWithValue("@LastChanged", _timestamp);
                DoInsertUpdate(cm);
                _timestamp = (byte[])cm.Parameters["@NewLastChanged"].Value;
            }
        }

        private void DoInsertUpdate(SqlCommand cm)
        {
            cm.CommandType = System.Data.CommandType.StoredProcedure;
            cm.Parameters.AddWithValue("@Description", _description);
            // ProjectStatusId goes to the procedure under the Job status parameter name.
            cm.Parameters.AddWithValue("@JobStatusID", _projectStatusId);
            cm.Parameters.AddWithValue("@MilestoneOrder", _milestoneOrder);
            cm.Parameters.AddWithValue("@TimeBarFillStyle", _timebarFillStyle);
            // The new row version comes back here and is stored for the next update.
            var tmParam = new SqlParameter("@NewLastChanged", SqlDbType.Timestamp);
            tmParam.Direction = ParameterDirection.Output;
            cm.Parameters.Add(tmParam);
            cm.ExecuteNonQuery();
            _timestamp = (byte[])cm.Parameters["@NewLastChanged"].Value;
            // After this the object is neither new nor dirty, so saving it again without edits
            // does nothing.
            MarkOld();
        }

        #endregion

        #region DeleteSelf

        /// <summary>
        /// Self deletes the <see cref="ProjectMilestone"/> object from database.
        /// </summary>
        internal void DeleteSelf(SqlConnection cn)
        {
            // if we're not dirty then don't update the database
            if (!IsDirty) return;
            // if we're new then don't update the database
            if (IsNew) return;
            // otherwise delete
            DeleteProjectMilestone(cn, _id);
            // Once deleted, the object counts as new, so saving it again would insert a fresh row.
            MarkNew();
        }

        internal static void DeleteProjectMilestone(SqlConnection cn, int id)
        {
            using (var cm = cn.CreateCommand())
            {
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "spSchedule_JobMilestone_Delete";
                cm.Parameters.AddWithValue("@ID", id);
                cm.ExecuteNonQuery();
            }
        }

        #endregion

        #endregion
    }
}
