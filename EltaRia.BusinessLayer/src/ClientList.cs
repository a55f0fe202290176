/*
 * Read-only list of ClientInfo items filled from one stored procedure that returns all clients.
 * GetClientList() keeps every row. GetClientList(view) sends a FilteredCriteria, and the matching
 * fetch overload keeps or drops each row by its Projects count. Each fetch lowers IsReadOnly only
 * while it adds items.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using Csla;
using Csla.Data;

namespace EltaRia.BusinessLayer
{
    [Serializable()]
    public class ClientList : ReadOnlyListBase<ClientList, ClientInfo>
    {
        [Serializable()]
        private class Criteria
        { public Criteria() { } }

        public static ClientList GetClientList()
        {
            return DataPortal.Fetch<ClientList>(new Criteria());
        }

        [Serializable()]
        private class FilteredCriteria
        {
            private string _selectedView;

            public string SelectedView
            {
                get { return _selectedView; }
            }

            public FilteredCriteria(string selectedView)
            {
                _selectedView = selectedView;
            }
        }

        public static ClientList GetClientList(string selectedView)
        {
            return DataPortal.Fetch<ClientList>(new FilteredCriteria(selectedView));
        }

        #region Constructor

        private ClientList()
        { /* require use of static method to fetch data */ }

        #endregion

        #region Data Access

        private void DataPortal_Fetch(Criteria criteria)
        {
            using (SqlConnection cn = new SqlConnection(Database.SWConnection))
            {
                cn.Open();
                using (SqlCommand cm = cn.CreateCommand())
                {
                    cm.CommandType = System.Data.CommandType.StoredProcedure;
                    cm.CommandText = "spSchedule_Client_SelectAll";

                    using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                    {
                        // The list is read-only to callers, so the flag is lowered for the loading
                        // loop and raised again right after it.
                        this.IsReadOnly = false;
                        while (dr.Read())
                        {
                            ClientInfo info = new ClientInfo(dr);
                            this.Add(info);
                        }
                        this.IsReadOnly = true;
                    }
                }
            }
        }

        /// <summary>
        /// Runs the same query as the unfiltered fetch and filters each row in memory. "allClients"
        /// keeps every row, "withProjects" keeps clients with one or more projects, and
        /// "withoutProjects" keeps those with none. Any other value, null included, matches no case
        /// and leaves the list empty.
        /// </summary>
        private void DataPortal_Fetch(FilteredCriteria criteria)
        {
            using (SqlConnection cn = new SqlConnection(Database.SWConnection))
            {
                cn.Open();
                using (SqlCommand cm = cn.CreateCommand())
                {
                    cm.CommandType = System.Data.CommandType.StoredProcedure;
                    cm.CommandText = "spSchedule_Client_SelectAll";

                    using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                    {
                        this.IsReadOnly = false;
                        while (dr.Read())
                        {
                            // A ClientInfo is built for every row, even when the selected view
                            // then drops it.
                            ClientInfo info = new ClientInfo(dr);
                            switch (criteria.SelectedView)
                            {
                                case "allClients":
                                    this.Add(info);
                                    break;
                                case "withProjects":
                                    if (info.Projects.Count > 0)
                                    {
                                        this.Add(info);
                                    }
                                    break;
                                case "withoutProjects":
                                    if (info.Projects.Count == 0)
                                    {
                                        this.Add(info);
                                    }
                                    break;
                            }
                        }
                        this.IsReadOnly = true;
                    }
                }
            }
        }

        #endregion
    }
}
