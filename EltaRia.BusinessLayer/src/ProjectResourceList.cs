using System.Data.SqlClient;
using Csla.Data;

namespace EltaRia.BusinessLayer
{
    using System;

    /// <summary>
    /// Read-only list of project resources filled from a reader supplied by the caller.
    /// </summary>
    [Serializable]
    public class ProjectResourceList : Csla.ReadOnlyListBase<ProjectResourceList, ProjectResourceInfo>
    {
        /// <summary>
        /// Returns a new ProjectResourceInfoList.
        /// </summary>
        /// <returns></returns>
        internal static ProjectResourceList NewProjectResourceList()
        {
            return new ProjectResourceList();
        }

        /// <summary>
        /// Returns existing ProjectResourceInfoList collection. 
        /// </summary>
        /// <param name="dr">SafeDataReader</param>
        /// <returns></returns>
        internal static ProjectResourceList GetProjectResourceList(SafeDataReader dr)
        {
            return new ProjectResourceList(dr);
        }

        /// <summary>
        /// Default Constructor
        /// </summary>
        private ProjectResourceList()
        {
        }

        /// <summary>
        /// SafeDataReader Constructor.
        /// </summary>
        /// <param name="dr">SafeDataReader</param>
        private ProjectResourceList(SafeDataReader dr)
        {
            Fetch(dr);
        }

        
        /// <summary>
        /// Fetches the specified data reader.
        /// </summary>
        /// <param name="dr">The data reader.</param>
        private void Fetch(SafeDataReader dr)
        {
            // The list is unlocked only for the load and locked again afterwards, so callers never
            // change it.
            RaiseListChangedEvents = false;
            IsReadOnly = false;
            while (dr.Read())
            {
                Add(ProjectResourceInfo.GetResource(dr));
            }
            RaiseListChangedEvents = true;
            IsReadOnly = true;
        }
    }
}
