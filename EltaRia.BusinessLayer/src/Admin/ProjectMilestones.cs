/*
 * Keeps an editable list of project milestones that is loaded by one stored procedure call and
 * saved back in one transaction. GetProjectMilestones has the data portal run DataPortal_Fetch,
 * which builds each child from a reader row. Edits, additions through AddNewCore and removals then
 * collect in the list and its DeletedList until Save is called. Save checks role rights, lets the
 * data portal run DataPortal_Update, and then clears the ProjectMilestoneList cache.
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
    public class ProjectMilestones : BusinessListBase<ProjectMilestones, ProjectMilestone>
    {
        # region Methods

        /// <summary>
        /// Remove a project milestone from the list given its unique Id.
        /// </summary>
        public void Remove(int id)
        {
            foreach (ProjectMilestone milestone in this)
            {
                if (milestone.Id == id)
                {
                    // Breaking right after the removal stops the foreach from moving on over a
                    // list that has just changed, so only the first milestone with a matching Id
                    // is removed.
                    this.Remove(milestone);
                    break;
                }
            }
        }

        /// <summary>
        /// Get a project milestone given a unique Id.
        /// </summary>
        public ProjectMilestone GetProjectMilestoneById(int id)
        {
            foreach (ProjectMilestone milestone in this)
            {
                if (milestone.Id == id)
                {
                    return milestone;
                }
            }
            // Returns null rather than throwing when no milestone has the Id, so callers must
            // check the result.
            return null;
        }

        protected override object AddNewCore()
        {
            ProjectMilestone item = ProjectMilestone.NewProjectMilestone();
            this.Add(item);
            return item;
        }

        public static bool CanAddObject()
        {
            return RoleAccess.HasRoleAccess("Add Project Milestones");
        }

        public static bool CanGetObject()
        {
            return RoleAccess.HasRoleAccess("View Project Milestones");
        }

        public static bool CanDeleteObject()
        {
            return RoleAccess.HasRoleAccess("Delete Project Milestones");
        }

        /// <summary>
        /// Add rights are enough to edit: a user with Add Project Milestones but without Edit
        /// Project Milestones still gets true.
        /// </summary>
        public static bool CanEditObject()
        {
            if (CanAddObject())
                return true;
            else
                return RoleAccess.HasRoleAccess("Edit Project Milestones");
        }

        # endregion
        
        # region Factory Methods
        
        public static ProjectMilestones GetProjectMilestones()
        {
            return DataPortal.Fetch<ProjectMilestones>(new Criteria());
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

        private ProjectMilestones()
        {
            /* used by DataPortal */
            AllowNew = true;
        }

        public override ProjectMilestones Save()
        {
            // Delete rights matter only when a removed item is not new, meaning it already has a
            // database row to delete; removing an unsaved milestone needs edit rights alone.
            if (!CanEditObject() || (DeletedList.Exists(item => !item.IsNew) && !CanDeleteObject()))
            {
                throw new System.Security.SecurityException("User not authorized to save project milestones");
            }
            ProjectMilestones collection = base.Save();
            // Clears the static cache in this process only after base.Save returns; if the save
            // throws, the cache is left as it was.
            ProjectMilestoneList.InvalidateCache();
            return collection;
        }

        protected override void DataPortal_OnDataPortalInvokeComplete(DataPortalEventArgs e)
        {
            // This runs after every data portal operation on the list, fetches included, so the
            // server process drops its own static copy of the cache too.
            if (ApplicationContext.ExecutionLocation == ApplicationContext.ExecutionLocations.Server)
                ProjectMilestoneList.InvalidateCache();
        }

        #endregion

        # region Data Access

        private void DataPortal_Fetch(Criteria criteria)
        {
            // Turning off list change events stops one notification per added row while loading;
            // they are turned back on once the reader is done.
            this.RaiseListChangedEvents = false;
            using (SqlConnection cn = new SqlConnection(Database.SWConnection))
            {
                cn.Open();
                using (SqlCommand cm = cn.CreateCommand())
                {
                    cm.CommandType = CommandType.StoredProcedure;
                    cm.CommandText = "spSchedule_JobMilestone_SelectAll";
                    using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                    {
                        while (dr.Read())
                        {
                            this.Add(ProjectMilestone.GetProjectMilestone(dr));
                        }
                    }
                }
            }
            this.RaiseListChangedEvents = true;
        }

        /// <summary>
        /// The TransactionScope makes the deletes, inserts and updates below commit or roll back as
        /// one unit.
        /// </summary>
        [Transactional(TransactionalTypes.TransactionScope)]
        protected override void DataPortal_Update()
        {
            RaiseListChangedEvents = false;
            using (SqlConnection cn = new SqlConnection(Database.SWConnection))
            {
                cn.Open();

                foreach (ProjectMilestone item in DeletedList)
                    item.DeleteSelf(cn);
                // Clearing after the deletes keeps the same rows from being deleted again on the
                // next save.
                DeletedList.Clear();                

                foreach (ProjectMilestone item in this)
                {
                    // IsNew chooses the call: milestones made by AddNewCore are inserted, and
                    // fetched ones are updated.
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
