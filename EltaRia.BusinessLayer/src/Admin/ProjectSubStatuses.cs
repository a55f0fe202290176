/*
 * Holds the editable set of project sub statuses as one root collection. GetProjectSubStatuses
 * loads every row through the data portal; callers then edit, add or remove items, and Save writes
 * all changes back in one transaction. Role checks gate saving. A successful save, or any portal
 * call on the server side, clears the cached ProjectSubStatusList so that readers reload it.
 * Lookup and removal by id scan the list from the start.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Security.Principal;
using System.Security;
using Csla;
using Csla.Data;
using EltaRia.Security;
using EltaRia.BusinessLayer.Security;

namespace EltaRia.BusinessLayer.Admin
{
    [Serializable]
	public class ProjectSubStatuses : BusinessListBase<ProjectSubStatuses, ProjectSubStatus>
	{
        #region Business Methods
		
        /// <summary>
        /// Removes only the first item whose Id matches, and an unknown id leaves the list
        /// unchanged. Removal goes through the base list, which tracks the item for deletion on the
        /// next Save.
        /// </summary>
        public void Remove(int id)
        {
            foreach (ProjectSubStatus subStatus in this)
            {
                if (subStatus.Id == id)
                {
                    Remove(subStatus);
                    // The break is required because the list was just changed, and continuing the
                    // foreach over it would throw.
                    break;
                }
            }
        }

        /// <summary>
        /// Returns the first item with a matching Id, or null when none matches, including on an
        /// empty list.
        /// </summary>
        public ProjectSubStatus GetProjectSubStatusById(int id)
        {
            foreach (ProjectSubStatus subStatus in this)
            {
                if (subStatus.Id == id)
                    return subStatus;
            }
            return null;
        }

        /// <summary>
        /// Data binding calls this to add a row, which is allowed because the constructor sets
        /// AllowNew. It creates a new child item, adds it and returns it so the bound control can
        /// edit it.
        /// </summary>
        protected override object AddNewCore()
        {
            ProjectSubStatus subStatus = ProjectSubStatus.NewProjectSubStatus();
            Add(subStatus);
            return subStatus;
        }

        #endregion

        #region Authorization Rules

        public static bool CanAddObject()
        {
            return RoleAccess.HasRoleAccess("Add Project Sub Statuses");
        }

        public static bool CanGetObject()
        {
            return RoleAccess.HasRoleAccess("View Project Sub Statuses");
        }

        public static bool CanDeleteObject()
        {
            return RoleAccess.HasRoleAccess("Delete Project Sub Statuses");
        }

        /// <summary>
        /// Save requires this, so a user who holds only the add role can still save new items.
        /// </summary>
        public static bool CanEditObject()
        {
           if(CanAddObject())
                return true; // User who can add can also edit.
            else
                return RoleAccess.HasRoleAccess("Edit Project Sub Statuses");           
        }
        #endregion

        #region Factory Methods

        public static ProjectSubStatuses GetProjectSubStatuses()
        {
            return DataPortal.Fetch<ProjectSubStatuses>(new Criteria());
        }

        private ProjectSubStatuses()
        { 
            this.AllowNew = true;
            /* Constructor is private to enforce the use of factory methods. */ 
        }

        #endregion

        #region Save Overrides

        /// <summary>
        /// Fails before any database work when the user cannot edit, or when DeletedList holds an
        /// already saved item (IsNew false) and the user lacks delete rights. Items added and
        /// removed without ever being saved need no delete right. After base.Save returns, the
        /// cached lookup list is cleared so its next read reflects the change.
        /// </summary>
        public override ProjectSubStatuses Save()
        {
            if (!CanEditObject() || (DeletedList.Exists(item => !item.IsNew) && !CanDeleteObject()))
                throw new SecurityException("User not authorized to save project sub statuses");
            ProjectSubStatuses savedList = base.Save();
            ProjectSubStatusList.InvalidateCache();
            return savedList;
        }

        /// <summary>
        /// Runs after every portal operation on this list, fetches included. On the server side it
        /// clears that process's copy of the cached sub status list, while Save clears the caller's
        /// copy.
        /// </summary>
        protected override void DataPortal_OnDataPortalInvokeComplete(DataPortalEventArgs e)
        {
            if (ApplicationContext.ExecutionLocation == ApplicationContext.ExecutionLocations.Server)
                ProjectSubStatusList.InvalidateCache();
        }
        #endregion

        #region Data Access

        /// <summary>
        /// Carries no data; it only selects the DataPortal_Fetch overload below.
        /// </summary>
        [Serializable()]
        private class Criteria
        {
            public Criteria()
            { /* Nothing to add here. */ }
        }

        /// <summary>
        /// Adds one child per row of the stored procedure result, with list change events off so
        /// bound controls are not notified once per row.
        /// </summary>
        private void DataPortal_Fetch(Criteria criteria)
        {
            this.RaiseListChangedEvents = false;

            using (SqlConnection cn = new SqlConnection(Database.SWConnection))
            {
                cn.Open();

                using (SqlCommand command = cn.CreateCommand())
                {
                    command.CommandType = CommandType.StoredProcedure;
                    command.CommandText = "spSchedule_JobSubStatus_SelectAll";

                    // Load the Project Sub Status list.
                    using (SafeDataReader dataReader = new SafeDataReader(command.ExecuteReader()))
                    {
                        while (dataReader.Read())
                        {
                            this.Add(ProjectSubStatus.GetProjectSubStatus(dataReader));
                        }
                    }
                }
            }

            this.RaiseListChangedEvents = true;
        }

        /// <summary>
        /// The attribute runs this inside a TransactionScope, and the connection opened here
        /// enlists in it, so deletes, inserts and updates commit or roll back together.
        /// </summary>
        [Transactional(TransactionalTypes.TransactionScope)]
        protected override void DataPortal_Update()
        {
            this.RaiseListChangedEvents = false;
            using (SqlConnection cn = new SqlConnection(Database.SWConnection))
            {
                cn.Open();
                // This method is called by the base class, which handles
                // the transaction. Since all of the objects in this collection
                // are child objects they cannot be updated directly - only
                // through the aggregate root object.

                // Delete all deleted sub status objects, remove those in the deleted
                // from the delete list.
                foreach (ProjectSubStatus subStatus in this.DeletedList)
                    subStatus.DeleteSelf(cn);
                // Clearing after the deletes keeps a later Save from deleting the same items
                // again.
                this.DeletedList.Clear();

                // Each remaining item is inserted if it has never been saved and updated
                // otherwise, all on the one open connection.
                foreach (ProjectSubStatus subStatus in this)
                {
                    if (subStatus.IsNew)
                        subStatus.Insert(cn);
                    else
                        subStatus.Update(cn);
                }
            }
            this.RaiseListChangedEvents = true;
        }
        #endregion
    }
}
