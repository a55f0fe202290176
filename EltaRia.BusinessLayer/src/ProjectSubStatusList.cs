using System;
using Csla;
using Csla.Data;
using Csla.Core;
using System.Data;
using System.Data.SqlClient;

namespace EltaRia.BusinessLayer
{
    /// <summary>
    /// ProjectSubStatus (read only list).<br/>
    /// This is a generated <see cref="NameValueListBase{T,C}"/> base class.
    /// </summary>
    [Serializable()]
    public class ProjectSubStatusList : NameValueListBase<int, string>
    {
        #region Static Methods

        /// <summary>
        /// Static cache shared by every caller; it is filled on first use and cleared only by
        /// InvalidateCache.
        /// </summary>
        private static ProjectSubStatusList _list;
        /// <summary>
        /// Return the default project sub status
        /// </summary>
        /// <returns></returns>
        public static int DefaultProjectSubStatus()
        {
            ProjectSubStatusList list = ProjectSubStatusList.GetList();
            if (list.Count > 0)
            {
                // The default is the first row returned by the stored procedure, so the
                // procedure's ordering decides which sub status new projects get.
                return list.Items[0].Key;
            }
            else
            {
                // An empty list throws instead of returning zero, so no caller gets a key that
                // matches no sub status.
                throw new System.NullReferenceException("No project sub status available; default project" +
                  " sub status can not be returned");
            }
        }

        /// <summary>
        /// Returns a list of all items.
        /// </summary>
        /// <returns></returns>
        public static ProjectSubStatusList GetList()
        {
            // The first call fetches from the database and later calls reuse the same instance
            // until the cache is invalidated.
            if (_list == null)
                _list = DataPortal.Fetch<ProjectSubStatusList>(new Criteria(typeof(ProjectSubStatusList)));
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

        private ProjectSubStatusList() { /* require use of factory method */ }

        #endregion

        #region Data Access

        /// <summary>
        /// Load the list data.
        /// </summary>
        private void DataPortal_Fetch(Criteria criteria)
        {
            // Change notifications are turned off during the load so bound controls are not
            // refreshed once per row.
            this.RaiseListChangedEvents = false;
            using (SqlConnection cn = new SqlConnection(Database.SWConnection))
            {
                cn.Open();
                using (SqlCommand cm = cn.CreateCommand())
                {
                    cm.CommandType = CommandType.StoredProcedure;
                    cm.CommandText = "spSchedule_JobSubStatus_SelectAll";
                    using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                    {
                        // Adding rows needs the list writable; it is sealed again before
                        // returning, which keeps the shared cached copy unchanged.
                        this.IsReadOnly = false;
                        while (dr.Read())
                            this.Add(new NameValuePair(dr.GetInt32("JobSubStatusID"), dr.GetString("JobSubStatusDescription")));
                        this.IsReadOnly = true;
                    }
                }
            }
            this.RaiseListChangedEvents = true;
        }

        #endregion
        
    }
}
