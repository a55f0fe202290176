/*
 * Loads the read-only list of resource import entries through the data portal, creating one
 * ResourceImportInfo from each row the stored procedure returns. The private constructor and empty
 * criteria mean the list comes only from GetResourceImportList.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using Csla;
using Csla.Core;
using Csla.Data;

namespace EltaRia.BusinessLayer
{
    [Serializable]
    public class ResourceImportList : ReadOnlyListBase<ResourceImportList, ResourceImportInfo>
    {
        #region [ Static Factory Methods ]

        public static ResourceImportList GetResourceImportList()
        {
            return DataPortal.Fetch<ResourceImportList>(new Criteria());
        }
        #endregion

        #region [ Constructors ]
        
        private ResourceImportList()
        { /* require use static GetResourceImportList method */ }
        #endregion

        #region [ DataPortal Members ]
        /// <summary>
        /// Carries no values; its type alone routes the data portal to DataPortal_Fetch.
        /// </summary>
        [Serializable]
        private class Criteria
        { /* no criteria members */ }

        private void DataPortal_Fetch(Criteria criteria)
        {
            using (SqlConnection cn = new SqlConnection(Database.SWConnection))
            {
                cn.Open();
                using (SqlCommand cm = cn.CreateCommand())
                {
                    cm.CommandType = CommandType.StoredProcedure;
                    cm.CommandText = "spSchedule_ResourceImport_SelectAll";

                    using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                    {                        
                        // Read-only is lifted only while rows are added, then set again so the
                        // loaded list cannot be changed.
                        IsReadOnly = false;
                        while (dr.Read())
                        {
                            ResourceImportInfo im = new ResourceImportInfo(dr);
                            this.Add(im);
                        }
                        IsReadOnly = true;
                    }
                }
            }
        }
        #endregion
    }
}
