using System;
using Csla;
using Csla.Data;
using Csla.Core;
using System.Data;
using System.Data.SqlClient;
using EltaRia.BusinessLayer.Admin;

namespace EltaRia.BusinessLayer
{
    /// <summary>
    /// Read-only lookup of project statuses, loaded once from the database and held in a static
    /// cache shared by all callers.
    /// </summary>
    [Serializable()]
    public class ProjectStatusList : NameValueListBase<int, string>
    {
        # region Static Methods

        private static ProjectStatusList _list;
        /// <summary>
        /// Return the default project status
        /// </summary>
        /// <returns></returns>
        public static int DefaultProjectStatus()
        {
            // The default is whichever status the stored procedure returns first, so its ordering
            // decides the default.
            ProjectStatusList list = ProjectStatusList.GetList();
            if (list.Count > 0)
            {
                return list.Items[0].Key;
            }
            else
            {
                // An empty list throws rather than returning zero, so callers never receive a key
                // that matches no status.
                throw new System.NullReferenceException("No project status available; default project" +
                  " status can not be returned");
            }
        }

        /// <summary>
        /// Returns a list of all items.
        /// </summary>
        /// <returns></returns>
        public static ProjectStatusList GetList()
        {
            // The cache is filled on first use and stays until InvalidateCache is called, so
            // database changes are not seen before then.
            if (_list == null)
                _list = DataPortal.Fetch<ProjectStatusList>(new Criteria(typeof(ProjectStatusList)));
            return _list;
        }

        /// <summary>
        /// Invalidate the cache so we go back to the database.
        /// Typically called after along with a save to ensure the list is refreshed.
        /// </summary>
        public static void InvalidateCache()
        {
            _list = null;
        }

        #endregion

        #region Constructor

        private ProjectStatusList() { /* require use of factory method */ }

        #endregion

        #region Data Access

        /// <summary>
        /// Load the list data.
        /// </summary>
        private void DataPortal_Fetch(Criteria criteria)
        {
            // Change notifications stay off during the load so bound controls are not refreshed
            // once per row.
            this.RaiseListChangedEvents = false;
            using (SqlConnection cn = new SqlConnection(Database.SWConnection))
            {
                cn.Open();
                using (SqlCommand cm = cn.CreateCommand())
                {
                    cm.CommandType = CommandType.StoredProcedure;
                    cm.CommandText = "spSchedule_JobStatus_SelectAll";
                    using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                    {
                        // The list must be writable while rows are added and is sealed again
                        // afterwards, so callers cannot change the cached copy.
                        this.IsReadOnly = false;
                        while (dr.Read())
                            this.Add(new NameValuePair(dr.GetInt32("JobStatusID"), dr.GetString("JobStatusDescription")));
                        this.IsReadOnly = true;
                    }
                }
            }
            this.RaiseListChangedEvents = true;
        }

        #endregion
        
    }
}
