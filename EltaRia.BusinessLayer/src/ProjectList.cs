/*
 * Read-only list of project summaries loaded through the CSLA data portal, with factories for all
 * projects, a name prefix, a client or a status. Each factory wraps its argument in a private
 * criteria class, and the portal picks the DataPortal_Fetch overload by that class's type. All
 * three fetch routines run the same stored procedure, which returns every job, and filter the rows
 * in memory, unlocking the list only while rows are added.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace EltaRia.BusinessLayer
{
    [Serializable()]
    public class ProjectList : ReadOnlyListBase<ProjectList, ProjectInfo>
    {

        public static ProjectList GetProjectList()
        {
            // Client id 0 turns off the client filter in Fetch(int), so every project is returned,
            // completed ones included.
            return DataPortal.Fetch<ProjectList>(new Criteria(0));
        }

        public static ProjectList GetProjectList(string name)
        {
            // Matches projects whose name starts with the given text; an empty string returns
            // every project.
            return DataPortal.Fetch<ProjectList>(new FilteredCriteria(name));
        }

        public static ProjectList GetProjectList(int clientId)
        {
            // For a non-zero client, completed projects are left out.
            return DataPortal.Fetch<ProjectList>(new Criteria(clientId));
        }

        public static ProjectList GetProjectListByStatus(int statusId)
        {
            return DataPortal.Fetch<ProjectList>(new StatusCriteria(statusId));
        }
        public static ProjectList GetProjectListByStatus(ProjectStatus projectStatus)
        {
            // The enum's integer value is matched against each row's ProjectStatusId.
            return DataPortal.Fetch<ProjectList>(new StatusCriteria((int)projectStatus));
        }

        /// <summary>
        /// Private, so lists come only from the factories; the data portal creates the instance
        /// itself.
        /// </summary>
        private ProjectList()
        { }

        #region DataAccessPortal

        /// <summary>
        /// Criteria objects are serializable so they can travel through the data portal.
        /// </summary>
        [Serializable()]
        private class Criteria
        {
            private int _clientId;
            public int ClientId
            {
                get { return _clientId; }
            }
            public Criteria(int clientId)
            {
                _clientId = clientId;
            }
        }

        [Serializable()]
        private class FilteredCriteria
        {
            private string _name;
            public string Name
            {
                get { return _name; }
            }
            public FilteredCriteria(string name)
            {
                _name = name;
            }
        }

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
                _statusId = statusId;
            }
        }
        /// <summary>
        /// Chosen by the data portal because the criteria argument is of type Criteria.
        /// </summary>
        private void DataPortal_Fetch(Criteria criteria)
        {
            Fetch(criteria.ClientId);
        }
        private void DataPortal_Fetch(FilteredCriteria criteria)
        {
            Fetch(criteria.Name);
        }
        private void DataPortal_Fetch(StatusCriteria criteria)
        {
            FetchByStatus(criteria.StatusId);
        }
        
        #endregion

        #region Data Access Routines

        private void Fetch(string nameFilter)
        {
            using (SqlConnection cn = new SqlConnection(Database.SWConnection))
            {
                cn.Open();
                using (SqlCommand cm = cn.CreateCommand())
                {
                    cm.CommandType = CommandType.StoredProcedure;
                    cm.CommandText = "spSchedule_Job_SelectAll";
                    using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                    {
                        // The list is read-only outside loading, so it is unlocked just while rows
                        // are added.
                        IsReadOnly = false;
                        while (dr.Read())
                        {
                            ProjectInfo projectInfo = new ProjectInfo(dr);
                            // IndexOf equal to 0 means the name starts with the filter; the
                            // comparison is case-sensitive, so "Ro" matches "Roof" but not "roof"
                            // or "Brook".
                            if (nameFilter.Length == 0 || projectInfo.Name.IndexOf(nameFilter) == 0)
                            {
                                base.Add(projectInfo);
                            }
                        }
                        // Locks the list again once loading ends.
                        IsReadOnly = true;
                    }//using
                }//using
            }//using
        }
        private void Fetch(int clientId)
        {
            using (SqlConnection cn = new SqlConnection(Database.SWConnection))
            {
                cn.Open();
                using (SqlCommand cm = cn.CreateCommand())
                {
                    cm.CommandType = CommandType.StoredProcedure;
                    cm.CommandText = "spSchedule_Job_SelectAll";
                    using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                    {
                        IsReadOnly = false;
                        while (dr.Read())
                        {
                            ProjectInfo projectInfo = new ProjectInfo(dr);
                            // With clientId 5, an active project of client 5 is kept and a
                            // completed one is skipped; with clientId 0, every row is kept
                            // whatever its client or status.
                            if ((projectInfo.ClientId == clientId && projectInfo.ProjectStatusId != (int)ProjectStatus.Completed) || clientId == 0)
                            {
                                base.Add(projectInfo);
                            }
                        }//while
                        IsReadOnly = true;
                    }//using
                }//using
            }//using
        }
        private void FetchByStatus(int statusId)
        {
            using (SqlConnection cn = new SqlConnection(Database.SWConnection))
            {
                cn.Open();
                using (SqlCommand cm = cn.CreateCommand())
                {
                    cm.CommandType = CommandType.StoredProcedure;
                    cm.CommandText = "spSchedule_Job_SelectAll";
                    using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                    {
                        IsReadOnly = false;
                        while (dr.Read())
                        {
                            ProjectInfo projectInfo = new ProjectInfo(dr);
                            // Status 0 matches every row.
                            if (projectInfo.ProjectStatusId == statusId || statusId == 0)
                            {
                                base.Add(projectInfo);
                            }
                        }//while
                        IsReadOnly = true;
                    }//using
                }//using
            }//using
        }
        #endregion
    }
}
