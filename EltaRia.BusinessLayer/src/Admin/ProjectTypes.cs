using System;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using EltaRia.BusinessLayer.Security;

namespace EltaRia.BusinessLayer.Admin
{
    /// <summary>
    /// Editable root list of ProjectType children. Every save path clears the cached
    /// ProjectTypeList.
    /// </summary>
    [Serializable()]
    public class ProjectTypes : BusinessListBase<ProjectTypes, ProjectType>
    {
        /// <summary>
        /// Removes an item from the collection.
        /// </summary>
        /// <param name="id">Id of the item to be removed.</param>
        public void Remove(int id)
        {
            // The break matters: removing inside the foreach changes the list, and continuing the
            // enumeration would throw. If no item has the id, nothing is removed.
            foreach (ProjectType item in this)
            {
                if (id.Equals(item.Id))
                {
                    Remove(item);
                    break;
                }
            }
        }

        /// <summary>
        /// Gets an item from the list based on the
        /// item's Id value.
        /// </summary>
        public ProjectType GetProjectTypeById(int id)
        {
            // Returns null when no item matches. Unsaved items carry negative ids until they are
            // inserted.
            foreach (ProjectType item in this)
            {
                if (id.Equals(item.Id))
                {
                    return item;
                }
            }

            return null;
        }

        #region Business Methods

        /// <summary>
        /// Provides access to the factory method so that items
        /// can manually be added to the collection.
        /// </summary>
        /// <returns>New ProjectType</returns>
        protected override object AddNewCore()
        {
            // Called by data binding's AddNew. The item is already in the list when it is
            // returned.
            var item = ProjectType.NewProjectType();
            Add(item);
            return item;
        }

        #endregion

        #region Authorization Rules

        /// <summary>
        /// Determines whether this instance can add a new object.
        /// </summary>
        /// <returns>
        /// 	<c>true</c> if this instance can add object; otherwise, <c>false</c>.
        /// </returns>
        public static bool CanAddObject()
        {
            return RoleAccess.HasRoleAccess("Add Project Types");
        }

        /// <summary>
        /// Determines whether this instance can get an object.
        /// </summary>
        /// <returns>
        /// 	<c>true</c> if this instance can get object; otherwise, <c>false</c>.
        /// </returns>
        public static bool CanGetObject()
        {
            return RoleAccess.HasRoleAccess("View Project Types");
        }

        /// <summary>
        /// Determines whether this instance can update an object.
        /// </summary>
        /// <returns>
        /// 	<c>true</c> if this instance can edit object; otherwise, <c>false</c>.
        /// </returns>
        public static bool CanEditObject()
        {
            // Holders of the add right may also edit.
            return (CanAddObject() ||
                    RoleAccess.HasRoleAccess("Edit Project Types"));
        }

        /// <summary>
        /// Determines whether this instance can delete an object.
        /// </summary>
        /// <returns>
        /// 	<c>true</c> if this instance can delete object; otherwise, <c>false</c>.
        /// </returns>
        public static bool CanDeleteObject()
        {
            return RoleAccess.HasRoleAccess("Delete Project Types");
        }

        #endregion

        #region Factory Methods

        /// <summary>
        /// Factory method. Returns a ProjectTypes collection.
        /// </summary>
        public static ProjectTypes GetProjectTypes()
        {
            return DataPortal.Fetch<ProjectTypes>(new Criteria());
        }

        #endregion

        #region Constructors

        private ProjectTypes()
        {
            // prevent direct creation
            // use factory methods
            // always allow user to add new items
            AllowNew = true;
        }

        #endregion

        #region System Methods

        /// <summary>
        /// System only method. Forces immediate save of project types
        /// even if user is not authorized.
        /// </summary>
        public ProjectTypes SystemSave()
        {
            // Calls base.Save directly, skipping the role checks in the Save override.
            var returnValue = base.Save();

            ProjectTypeList.InvalidateCache();

            return returnValue;
        }
        #endregion

        #region Overrides

        public override ProjectTypes Save()
        {
            // The delete right is needed only when removed items exist in the database. Dropping
            // never-saved items needs just the edit right.
            if (!CanEditObject() || (DeletedList.Exists(item => !item.IsNew) && !CanDeleteObject()))
                throw new System.Security.SecurityException("User not authorized to save project types");
            
            var returnValue = base.Save();

            // Cleared after the save so the next read of ProjectTypeList reloads.
            ProjectTypeList.InvalidateCache();

            return returnValue;
        }

        #endregion

        #region DataPortal partial methods

        protected override void DataPortal_OnDataPortalInvokeComplete(DataPortalEventArgs e)
        {
            // Only when running on the server. Save and SystemSave clear the cache on the calling
            // side.
            if (ApplicationContext.ExecutionLocation == ApplicationContext.ExecutionLocations.Server)
            {
                // perform any post DataPortal operation required
                ProjectTypeList.InvalidateCache();
            }
        }

        /// <summary>
        /// Carries no values; its type selects the DataPortal_Fetch overload.
        /// </summary>
        [Serializable]
        private class Criteria
        {
            // default constructor required to communicate
            // what type of object to create
            public Criteria() { }
      }

        /// <summary>
        /// Load a ProjectTypes collection.
        /// </summary>
        private void DataPortal_Fetch(Criteria criteria)
        {
            // List-changed events stay off while loading so bound controls do not refresh once per
            // row. They are restored at the end.
            RaiseListChangedEvents = false;
            using (var cn = new SqlConnection(Database.SWConnection))
            {
                cn.Open();
                using (var cm = cn.CreateCommand())
                {
                    cm.CommandType = System.Data.CommandType.StoredProcedure;
                    cm.CommandText = "spSchedule_JobType_SelectWithClient";
                    using (var dr = new SafeDataReader(cm.ExecuteReader()))
                    {
                        while (dr.Read())
                        {
                            Add(ProjectType.GetProjectType(dr));
                        }
                    }
                }
            }
            RaiseListChangedEvents = true;
        }

        /// <summary>
        /// Insert, Update and Delete ProjectTypes collection.
        /// </summary>
        [Transactional(TransactionalTypes.TransactionScope)]
        protected override void DataPortal_Update()
        {
            RaiseListChangedEvents = false;
            using (var cn = new SqlConnection(Database.SWConnection))
            {
                cn.Open();
                // delete all rows that are marked for deletion
                foreach (var deleted in DeletedList)
                {
                    // Deletes run before inserts and updates, within the same transaction scope.
                    deleted.DeleteSelf(cn);
                }
                // Cleared so a later save does not try to delete the same rows again.
                DeletedList.Clear();

                // iterate through all remaining rows. If new or modified then
                // either do an insert or an update
                foreach (var projectType in this)
                {
                    // Insert and Update return at once for unchanged items, so only changed rows
                    // reach the database.
                    if (projectType.IsNew)
                    {
                        projectType.Insert(cn);
                    }
                    else
                    {
                        projectType.Update(cn);
                    }
                }
            }
            RaiseListChangedEvents = true;
        }

        #endregion
    }
}
