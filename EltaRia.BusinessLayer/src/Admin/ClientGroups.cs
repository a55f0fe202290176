/*
 * Holds the editable collection of client groups, loaded from a stored procedure through the CSLA
 * data portal and saved back in one transaction. GetClientGroups runs DataPortal_Fetch; Save
 * checks role rights, then the base Save runs DataPortal_Update, which deletes removed groups
 * before inserting or updating the rest on one connection. After a save the ClientGroupList cache
 * is cleared on the caller's side and, through the invoke-complete hook, on the server side too.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using Csla;
using Csla.Data;
using Csla.Core;

namespace EltaRia.BusinessLayer.Admin
{
    [Serializable()]
    public class ClientGroups : BusinessListBase<ClientGroups, ClientGroup>
    {
        /// <summary>
        /// Carries no values; its type alone routes the data portal to DataPortal_Fetch.
        /// </summary>
        [Serializable()]
        private class Criteria
        {
            public Criteria()
            { }
        }
        #region [Business Methods]
        /// <summary>
        /// Removes the first group whose Id matches and does nothing if none matches; removing
        /// through the base list puts the item in DeletedList so Save can delete it from the
        /// database.
        /// </summary>
        public void Remove(int id)
        {
            foreach (ClientGroup clientGroup in this)
            {
                if (clientGroup.Id == id)
                {
                    Remove(clientGroup);
                    // Stops enumerating at once, since changing the list would invalidate the
                    // foreach enumerator.
                    break;
                }
            }
        }
        /// <summary>
        /// Linear search over the loaded groups; returns null when no Id matches.
        /// </summary>
        public ClientGroup GetClientGroupById(int id)
        {
            foreach (ClientGroup clientGroup in this)
            {
                if (clientGroup.Id == id)
                    return clientGroup;
            }
            return null;
        }
        /// <summary>
        /// Used when a bound control adds a row, which AllowNew in the constructor permits; the new
        /// group is added before it is returned.
        /// </summary>
        protected override object AddNewCore()
        {
            ClientGroup clientGroup = ClientGroup.NewClientGroup();
            Add(clientGroup);
            return clientGroup;
        }
        #endregion

        #region [Authorization Rules]
        public static bool CanAddObject()
        {
            return EltaRia.BusinessLayer.Security.RoleAccess.HasRoleAccess("Add Client Groups");
        }
        public static bool CanGetObject()
        {
            return EltaRia.BusinessLayer.Security.RoleAccess.HasRoleAccess("View Client Groups");
        }
        public static bool CanDeleteObject()
        {
            return EltaRia.BusinessLayer.Security.RoleAccess.HasRoleAccess("Delete Client Groups");
        }
        /// <summary>
        /// A user with only Add rights can therefore still save.
        /// </summary>
        public static bool CanEditObject()
        {
            // Add implies Edit
            if (CanAddObject())
                return true;

            return EltaRia.BusinessLayer.Security.RoleAccess.HasRoleAccess("Edit Client Groups");
        }
        #endregion

        #region [Factory Methods]
        public static ClientGroups GetClientGroups()
        {
            return DataPortal.Fetch<ClientGroups>(new Criteria());
        }
        /// <summary>
        /// Private, so lists come only from GetClientGroups through the data portal.
        /// </summary>
        private ClientGroups()
        {
            AllowNew = true;
        }
        #endregion

        #region [Persistence Maintenance]
        /// <summary>
        /// Edit (or Add) rights are always needed, and Delete rights only when DeletedList holds a
        /// group that already exists in the database. Removing an unsaved new row needs no Delete
        /// right because it is still IsNew.
        /// </summary>
        public override ClientGroups Save()
        {
            if (!CanEditObject() || (DeletedList.Exists(item => !item.IsNew) && !CanDeleteObject()))
                throw new System.Security.SecurityException("User not authorized to save client groups");

            ClientGroups savedList = base.Save();
            // Clears the caller-side cached list so later lookups reload and see the saved
            // changes.
            ClientGroupList.InvalidateCache();
            return savedList;
        }
        /// <summary>
        /// Runs after each data portal call; on the server it clears that side's cached list as
        /// well.
        /// </summary>
        protected override void DataPortal_OnDataPortalInvokeComplete(DataPortalEventArgs e)
        {
            if (ApplicationContext.ExecutionLocation == ApplicationContext.ExecutionLocations.Server)
                ClientGroupList.InvalidateCache();
        }
        /// <summary>
        /// List change events are off while rows load, so listeners get no per-row notice; they are
        /// turned back on after loading.
        /// </summary>
        private void DataPortal_Fetch(Criteria criteria)
        {
            RaiseListChangedEvents = false;
            using (SqlConnection cn = new SqlConnection(Database.SWConnection))
            {
                cn.Open();
                using (SqlCommand cm = cn.CreateCommand())
                {
                    cm.CommandType = CommandType.StoredProcedure;
                    cm.CommandText = "spSchedule_ClientGroup_SelectAll";
                    using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                    {
                        while (dr.Read())
                        {
                            this.Add(ClientGroup.GetClientGroup(dr));
                        }
                    }
                }
            }
            RaiseListChangedEvents = true;
        }

        /// <summary>
        /// The TransactionScope makes every delete, insert and update commit or roll back together.
        /// </summary>
        [Transactional(TransactionalTypes.TransactionScope)]
        protected override void DataPortal_Update()
        {
            RaiseListChangedEvents = false;

            // handle deletions
            using (SqlConnection cn = new SqlConnection(Database.SWConnection))
            {
                cn.Open();
                // Deletes run first, and DeletedList is cleared so a later save does not delete
                // them again.
                foreach (ClientGroup item in DeletedList)
                    item.DeleteSelf(cn);
                DeletedList.Clear();

                // handle adds / updates
                foreach (ClientGroup item in this)
                {
                    // IsNew decides between insert and update for each remaining group.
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
