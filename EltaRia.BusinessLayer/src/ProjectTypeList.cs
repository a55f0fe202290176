/*
 * Supplies a read-only list of project type ids and descriptions, read once from a stored
 * procedure and kept in a static field. GetList fetches it through the data portal on first use,
 * InvalidateCache drops it so the next call reloads, and DefaultProjectType returns the key of its
 * first entry.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;

using Csla;
using Csla.Core;
using Csla.Data;

namespace EltaRia.BusinessLayer
{
    [Serializable()]
    public class ProjectTypeList : NameValueListBase<int, string>
    {
        #region [ Shared ]

        // cache list
        private static ProjectTypeList _list;

        /// <summary>
        /// The default is the first row in the order the stored procedure returns; an empty list
        /// throws instead.
        /// </summary>
        public static int DefaultProjectType()
        {
            ProjectTypeList _type = GetList();
            if (_type.Count > 0)
                return _type.Items[0].Key;
            throw new NullReferenceException("No project type available; default project type can not be returned");
        }

        /// <summary>
        /// Hits the database only when nothing is cached; later calls return the same instance.
        /// </summary>
        public static ProjectTypeList GetList()
        {
            if (_list == null)
                _list = DataPortal.Fetch<ProjectTypeList>(new Criteria(typeof(ProjectTypeList)));
            return _list;
        }

        public static void InvalidateCache()
        {
            _list = null;
        }
        #endregion

        #region [ DataPortal Members ]

        private ProjectTypeList()
        { /* require use of factory methods */ }
        private void DataPortal_Fetch(NameValueListBase<int, string>.Criteria criteria)
        {
            RaiseListChangedEvents = false;
            using (SqlConnection connection = new SqlConnection(Database.SWConnection))
            {
                connection.Open();
                using (SqlCommand cmd = connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.CommandText = "spSchedule_JobType_SelectWithClient";

                    using (SafeDataReader dr = new SafeDataReader(cmd.ExecuteReader()))
                    {
                        // Read-only is lifted so Add works during loading, then set again so
                        // callers cannot change the list.
                        IsReadOnly = false;

                        while (dr.Read())
                        {
                            this.Add(new NameValuePair(dr.GetInt32("JobTypeID"), dr.GetString("JobTypeDescription")));
                        }

                        IsReadOnly = true;
                    }
                }
            }
            RaiseListChangedEvents = true;
        }
        #endregion
    }
}
