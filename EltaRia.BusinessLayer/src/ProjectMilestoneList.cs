/*
 * Supplies job milestone id and description pairs from one stored procedure, in two ways. The
 * parameterless GetList keeps a static cached copy of every milestone, shared until
 * InvalidateCache, and DefaultProjectMilestone reads its first key. GetList(int) fetches a new
 * list on every call and keeps only the milestones for the given status. The data portal picks the
 * DataPortal_Fetch overload from the criteria type: the base Criteria loads all rows, and
 * StatusCriteria loads the filtered set.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using Csla;
using Csla.Data;


namespace EltaRia.BusinessLayer
{
    [Serializable()]
    public class ProjectMilestoneList : NameValueListBase<int, string>
    {
        private static ProjectMilestoneList _list;

        /// <summary>
        /// Returns the first key of the cached full list. If there are no milestones, it throws
        /// NullReferenceException.
        /// </summary>
        public static int DefaultProjectMilestone()
        {
            ProjectMilestoneList list = GetList();
            if (list.Count > 0)
                return list.Items[0].Key;
            else
                throw new NullReferenceException("No project milestone available; default project milestone can not be returned");
        }

        public static ProjectMilestoneList GetList()
        {
            if (_list == null)
                _list = DataPortal.Fetch<ProjectMilestoneList>(new NameValueListBase<int, string>.Criteria(typeof(ProjectMilestoneList)));
            return _list;
        }

        // Retrieves appropriate milestones based on client's project status.
        public static ProjectMilestoneList GetList(int projectStatus)
        {
            // This list is not cached: each call runs the stored procedure again and builds a new
            // list.
            return DataPortal.Fetch<ProjectMilestoneList>(new StatusCriteria(projectStatus));
        }

        /// <summary>
        /// Clears only the cache used by the parameterless GetList. Status-filtered lists are never
        /// cached.
        /// </summary>
        public static void InvalidateCache()
        {
            _list = null;
        }

        private ProjectMilestoneList()
        {
        }

        private void DataPortal_Fetch(NameValueListBase<int, string>.Criteria criteria)
        {
            this.RaiseListChangedEvents = false;
            using (SqlConnection cn = new SqlConnection(Database.SWConnection))
            {
                cn.Open();
                using (SqlCommand cm = cn.CreateCommand())
                {
                    cm.CommandType = CommandType.StoredProcedure;
                    cm.CommandText = "spSchedule_JobMilestone_SelectAll";

                    using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                    {
                        // The base list rejects Add while it is read-only, so the flag is lifted
                        // only for the load. Notifications stay off meanwhile.
                        IsReadOnly = false;
                        while (dr.Read())
                        {
                            this.Add(new NameValuePair(dr.GetInt32("JobMilestoneID"), dr.GetString("JobMilestoneDescription")));
                        } // while (dr.Read)
                        IsReadOnly = true;

                    } // using (dr)
                } // using (cm)
            } // using (cn)
            this.RaiseListChangedEvents = true;
        }

        private void DataPortal_Fetch(StatusCriteria criteria)
        {
            this.RaiseListChangedEvents = false;
            using (SqlConnection cn = new SqlConnection(Database.SWConnection))
            {
                cn.Open();
                using (SqlCommand cm = cn.CreateCommand())
                {
                    cm.CommandType = CommandType.StoredProcedure;
                    cm.CommandText = "spSchedule_JobMilestone_SelectAll";

                    using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                    {
                        IsReadOnly = false;
                        while (dr.Read())
                        {
                            // Every milestone row is read and compared here. For projectStatus 2,
                            // a row with JobStatusID 2 is kept and a row with JobStatusID 4 is
                            // skipped. A status that matches no row yields an empty list.
                            if (dr.GetInt32("JobStatusID") == criteria.StatusId)
                                this.Add(new NameValuePair(dr.GetInt32("JobMilestoneID"), dr.GetString("JobMilestoneDescription")));
                        } // while (dr.Read)
                        IsReadOnly = true;

                    } // using (dr)
                } // using (cm)
            } // using (cn)
            this.RaiseListChangedEvents = true;
        }

        /// <summary>
        /// Holds the status id. Its type is what selects the filtering fetch overload.
        /// </summary>
        [Serializable()]
        private class StatusCriteria
        {
            private int _statusId;

            public int StatusId
            {
                get { return _statusId; }
            }

            public StatusCriteria(int statusId)
            {
                this._statusId = statusId;
            }
        }
    }
}
