using System;
using System.Data.SqlClient;

using Csla;
using DLS=Csla.Data.SafeDataReader;

namespace EltaRia.BusinessLayer
{
    /// <summary>
    /// List of resource assignment info objects.
    /// </summary>
    [Serializable]
    public class ResourceAssignmentList : ReadOnlyListBase<ResourceAssignmentList, ResourceAssignmentInfo>
    {
        #region Static Methods

        internal static ResourceAssignmentList NewResourceAssignmentList()
        {
            return new ResourceAssignmentList();
        }


        internal static ResourceAssignmentList GetResourceAssignmentList(DLS dr)
        {
            return new ResourceAssignmentList(dr);
        }

        #endregion

        #region Constructors

        private ResourceAssignmentList()
        { }

        /// <summary>
        /// Constructor connects to the DataReader and fills the object with the list
        /// </summary>
        /// <param name="dr"></param>
        private ResourceAssignmentList(DLS dr)
        {
            Fetch(dr);
        }

        /// <summary>
        /// Fills the collection with all returned rows
        /// </summary>
        /// <param name="dr"></param>
        private void Fetch( DLS dr)
        {
            this.RaiseListChangedEvents = false;
            // Add is refused while the list is read-only, so the lock is lifted only while rows
            // are loaded. It is restored afterwards so callers cannot change the list.
            IsReadOnly = false;
            while (dr.Read())
            {
                Add(ResourceAssignmentInfo.GetResourceAssignment(dr));
            }
            // List-change events stay off during the load, so bound views are not notified once
            // per row.
            this.RaiseListChangedEvents = true;
            IsReadOnly = true;
        }

        #endregion
    }
}
