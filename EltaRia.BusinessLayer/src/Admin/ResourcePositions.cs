/*
 * Keeps an editable list of resource positions that is read by one stored procedure and written
 * back in a single transaction. GetResourcePositions has the data portal run DataPortal_Fetch,
 * which turns each reader row into a child. Additions through AddNewCore, edits and removals build
 * up in the list and its DeletedList. Save checks edit rights and then delete rights, runs
 * DataPortal_Update through the data portal, and clears the ResourcePositionList cache. Each
 * static Can method maps an action to a named role function that RoleAccess checks.
 */
using System;
using Csla;
using Csla.Data;
using Csla.Core;
using System.Data;
using System.Data.SqlClient;
using EltaRia.BusinessLayer.Security;

namespace EltaRia.BusinessLayer.Admin
{
    [Serializable()]
    public class ResourcePositions : BusinessListBase<ResourcePositions, ResourcePosition>
    {
        # region Methods

        /// <summary>
        /// Remove a resource position from the list given its unique Id.
        /// </summary>
        public void Remove(int id)
        {
            foreach (ResourcePosition position in this)
            {
                if (position.Id == id)
                {
                    // Removes only the first position with the Id; the break keeps the foreach
                    // from going on after the list has changed.
                    this.Remove(position);
                    break;
                }
            }
        }

        /// <summary>
        /// Get a resource position given a unique Id.
        /// </summary>
        public ResourcePosition GetResourcePositionById(int id)
        {
            foreach (ResourcePosition position in this)
            {
                if (position.Id == id)
                {
                    return position;
                }
            }
            // No match yields null, not an exception.
            return null;
        }

        protected override object AddNewCore()
        {
            ResourcePosition item = ResourcePosition.NewResourcePosition();
            this.Add(item);
            return item;
        }

        public static bool CanAddObject()
        {
            return RoleAccess.HasRoleAccess("Add Resource Positions");
        }

        public static bool CanGetObject()
        {
            return RoleAccess.HasRoleAccess("View Resource Positions");
        }

        public static bool CanDeleteObject()
        {
            return RoleAccess.HasRoleAccess("Delete Resource Positions");
        }

        public static bool CanEditObject()
        {
            // Holding Add Resource Positions counts as edit rights even without Edit Resource
            // Positions.
            if (CanAddObject())
                return true;
            else
                return RoleAccess.HasRoleAccess("Edit Resource Positions");
        }

        # endregion
        
        # region Factory Methods
        
        public static ResourcePositions GetResourcePositions()
        {
            return DataPortal.Fetch<ResourcePositions>(new Criteria());
        }
        
        # endregion

        # region Constructors

        [Serializable()]
        private class Criteria
        {
            public Criteria()
            {
            }
        }

        private ResourcePositions()
        {
            /* used by DataPortal */
            AllowNew = true;
        }

        public override ResourcePositions Save()
        {
            // Edit rights, or add rights through CanEditObject, are checked first, so a user
            // lacking both gets this message even when deletions are also pending.
            if (!CanEditObject())
            {
                throw new System.Security.SecurityException("User not authorized to save resource positions");
            }
            // Only removed positions that are not new need delete rights, because only they have
            // rows to delete; this check raises its own message.
            if (DeletedList.Exists(item => !item.IsNew) && !CanDeleteObject())
            {
                throw new System.Security.SecurityException("User not authorized to delete resource positions");
            }
            ResourcePositions collection = base.Save();
            // Runs only when base.Save returns, so later calls to the cached list reload from the
            // database.
            ResourcePositionList.InvalidateCache();
            return collection;
        }

        protected override void DataPortal_OnDataPortalInvokeComplete(DataPortalEventArgs e)
        {
            // Fires after any data portal operation on this list, so the server process also drops
            // its static copy of the cache.
            if (ApplicationContext.ExecutionLocation == ApplicationContext.ExecutionLocations.Server)
                ResourcePositionList.InvalidateCache();
        }

        #endregion

        # region Data Access

        private void DataPortal_Fetch(Criteria criteria)
        {
            // List change events are off while rows are added, so bound views are not notified
            // once per row.
            this.RaiseListChangedEvents = false;
            using (SqlConnection cn = new SqlConnection(Database.SWConnection))
            {
                cn.Open();
                using (SqlCommand cm = cn.CreateCommand())
                {
                    cm.CommandType = CommandType.StoredProcedure;
                    cm.CommandText = "spSchedule_ResourcePosition_SelectAll";
                    using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                    {
                        while (dr.Read())
                        {
                            this.Add(ResourcePosition.GetResourcePosition(dr));
                        }
                    }
                }
            }
            this.RaiseListChangedEvents = true;
        }

        /// <summary>
        /// All deletes, inserts and updates share one TransactionScope and commit or roll back
        /// together.
        /// </summary>
        [Transactional(TransactionalTypes.TransactionScope)]
        protected override void DataPortal_Update()
        {
            RaiseListChangedEvents = false;
            using (SqlConnection cn = new SqlConnection(Database.SWConnection))
            {
                cn.Open();

                foreach (ResourcePosition item in DeletedList)
                    item.DeleteSelf(cn);
                // Clearing after the deletes stops a later save from deleting the same rows again.
                DeletedList.Clear();                

                foreach (ResourcePosition item in this)
                {
                    // New positions are inserted and fetched ones are passed to Update.
                    if (item.IsNew)
                        item.Insert(cn);
                    else
                        item.Update(cn);
                }
            }
            RaiseListChangedEvents = true;
        }

        #endregion
    }
}
