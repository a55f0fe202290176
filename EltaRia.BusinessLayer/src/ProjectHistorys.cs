using System.Data.SqlClient;
using System;
using Csla.Data;

namespace EltaRia.BusinessLayer
{
    /// <summary>
    /// Child list of a project's history entries; it is saved through the parent's connection by
    /// Update, never on its own.
    /// </summary>
    [Serializable]
    public class ProjectHistorys : Csla.BusinessListBase<ProjectHistorys, ProjectHistory>
    {
        /// <summary>
        /// Gets the item.
        /// </summary>
        /// <param name="projectHistoryId">The project history id.</param>
        /// <returns>ProjectHistory</returns>
        public ProjectHistory GetItem(int projectHistoryId)
        {
            foreach (ProjectHistory item in this)
            {
                if (item.Id.Equals(projectHistoryId))
                    return item;
            }
            return null;
        }

        /// <summary>
        /// Gets the items by date.
        /// </summary>
        /// <param name="startDate">The start date.</param>
        /// <param name="endDate">The end date.</param>
        /// <returns>ProjectHistorys</returns>
        public ProjectHistorys GetItemsByDate(DateTime startDate, DateTime endDate)
        {
            // The returned list is a separate child collection holding the same item instances, so
            // edits to an item show in both lists.
            ProjectHistorys items = new ProjectHistorys();
            foreach (ProjectHistory item in this)
            {
                // Both ends are inclusive; an entry stamped exactly at endDate is included, so a
                // date-only endDate leaves out later times that day.
                DateTime historyTime = Convert.ToDateTime(item.ProjectHistoryDate);
                if (historyTime >= startDate && historyTime <= endDate)
                    items.Add(item);
            }

            return items;            
        }

        /// <summary>
        /// Gets the items.
        /// </summary>
        /// <returns>ProjectHistorys</returns>
        public ProjectHistorys GetItems()
        {
            // Shallow copy: a new list with the same item references.
            ProjectHistorys historyItems = new ProjectHistorys();
            foreach (ProjectHistory item in this)
                historyItems.Add(item);

            return historyItems;            
        }

        /// <summary>
        /// Assigns the specified project id for history object
        /// </summary>
        /// <param name="projectId">The project id.</param>
        /// <param name="projectName">Name of the project.</param>
        /// <param name="projectTypeId">The project type id.</param>
        /// <param name="projectMilestoneId">The project milestone id.</param>
        /// <param name="milestoneStartDate">The milestone start date.</param>
        /// <param name="milestoneDueDate">The milestone due date.</param>
        /// <param name="projectStatusId">The project status id.</param>
        /// <param name="isComplete">if set to <c>true</c> [is complete].</param>
        /// <param name="completed">The completed.</param>
        /// <param name="modifiedBy">The modified by.</param>
        /// <param name="projectHistoryDate">The project history date.</param>
        public void Assign(int projectId, string projectName, int projectTypeId, int projectMilestoneId, DateTime milestoneStartDate, DateTime milestoneDueDate, int projectStatusId, bool isComplete, DateTime completed, string modifiedBy, DateTime projectHistoryDate)
        {
            // Entries are created from the supplied values and added as new, so they are inserted
            // on the next parent save.
            ProjectHistory projectHistory = ProjectHistory.NewProjectHistory(projectId, projectName, projectTypeId, projectMilestoneId, milestoneStartDate, milestoneDueDate, projectStatusId, isComplete, completed, modifiedBy, projectHistoryDate);
            Add(projectHistory);
        }

        /// <summary>
        /// Removes the specified project history id for history object.
        /// </summary>
        /// <param name="projectHistoryId">The project history id.</param>
        public void Remove(int projectHistoryId)
        {
            foreach (ProjectHistory item in this)
            {
                if (item.Id.Equals(projectHistoryId))
                {
                    Remove(item);
                    break;
                }
            }
        }

        /// <summary>
        /// Returns a new project history collection.
        /// </summary>
        /// <returns></returns>
        internal static ProjectHistorys NewProjectHistorys()
        {
            return new ProjectHistorys();
        }

        /// <summary>
        /// Returns a populated project history collection.
        /// </summary>
        /// <param name="dr">SafeDataReader</param>
        /// <returns></returns>
        internal static ProjectHistorys GetProjectHistorys(SafeDataReader dr)
        {
            return new ProjectHistorys(dr);
        }

        /// <summary>
        /// Default Constructor.
        /// </summary>
        private ProjectHistorys()
        {
            // Marked as child so it cannot be saved directly; the parent project owns persistence.
            MarkAsChild();
        }

        /// <summary>
        /// SafeDataReader Constructor
        /// </summary>
        /// <param name="dr">SafeDataReader</param>
        private ProjectHistorys(SafeDataReader dr)
        {
            MarkAsChild();
            Fetch(dr);
        }

        /// <summary>
        /// Fetches the specified data reader
        /// </summary>
        /// <param name="dr">The data reader.</param>
        private void Fetch(SafeDataReader dr)
        {
            // The reader is expected to be positioned on the history result set; every remaining
            // row is read.
            RaiseListChangedEvents = false;
            while (dr.Read())
            {
                Add(ProjectHistory.GetProjectHistory(dr));
            }
            RaiseListChangedEvents = true;
        }

        /// <summary>
        /// Updates the project history items using the specified connection.
        /// </summary>
        /// <param name="cn">The Cn.</param>
        /// <param name="project">The project.</param>
        internal void Update(SqlConnection cn, Project project)
        {
            // Order matters: deleted rows go first, then the list is cleared so they are not
            // deleted twice, then remaining items are inserted or updated against the project.
            RaiseListChangedEvents = false;

            // update (thus deleting) any deleted child objects
            foreach (ProjectHistory projectHistory in DeletedList)
                projectHistory.DeleteSelf(cn);

            // now that they are deleted, remove them from memory too
            DeletedList.Clear();

            // add/update any current child objects
            foreach (ProjectHistory projectHistory in this)
            {
                if (projectHistory.IsNew)
                    projectHistory.Insert(cn, project);
                else
                    projectHistory.Update(cn, project);
            }

            RaiseListChangedEvents = true;
        }
    }
}
