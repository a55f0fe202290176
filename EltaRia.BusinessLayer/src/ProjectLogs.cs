/*
 * Editable CSLA child list of ProjectLog objects, loaded from a reader and saved by its parent
 * over a shared SqlConnection. Callers find items by id or by log date range, add logs with Assign
 * and remove them by id. Nothing reaches the database until the parent calls Update, which runs
 * the deletes first and then the inserts and updates.
 */
using System;
using System.Data.SqlClient;

using DLS = Csla.Data.SafeDataReader;
using Csla;

namespace EltaRia.BusinessLayer
{
    /// <summary>
    /// Collection of ProjectLog Items
    /// </summary>
    [Serializable()]
    public class ProjectLogs : BusinessListBase<ProjectLogs, ProjectLog>
    {

        #region ProjectLog Selection

        /// <summary>
        /// Linear search that returns the first item whose Id matches, or null when none does.
        /// </summary>
        public ProjectLog GetItem(int projectLogId)
        {
            foreach (ProjectLog item in
                    this)
                if (item.Id.Equals( projectLogId))
                    return item;

            return null;
        }

        /// <summary>
        /// Both bounds are inclusive, so when startDate and endDate are equal, a log dated at
        /// exactly that instant is kept. LogDate goes through Convert.ToDateTime before each
        /// comparison.
        /// </summary>
        public ProjectLogs GetItemsByDate(DateTime startDate, DateTime endDate)
        {
            ProjectLogs logs = new ProjectLogs();


            foreach (ProjectLog projectLog in
                    this)

                if (Convert.ToDateTime(projectLog.LogDate) >= startDate && Convert.ToDateTime(projectLog.LogDate) <= endDate)
                    logs.Add(projectLog);

            return logs;

        }

        public ProjectLogs GetItems()
        {
            ProjectLogs logs = new ProjectLogs();

            foreach (ProjectLog projectLog in
                    this)
                logs.Add(projectLog);

            return logs;

        }


        #endregion
        #region ProjectLog Management

        public void Assign(int resourceId, int projectMilestoneId, string comments, int completeTime)
        {
            ProjectLog newProjectLog = ProjectLog.NewProjectLog(resourceId, projectMilestoneId, comments, completeTime);

            Add(newProjectLog);
        }

        /// <summary>
        /// Removes only the first item with a matching Id. The break also ends the foreach, which
        /// would throw if enumeration went on after the collection changed.
        /// </summary>
        public void Remove(int projectLogId)
        {
            foreach (ProjectLog item in
                    this)
            {
                if (item.Id.Equals( projectLogId))
                {
                    Remove(item);
                    break;
                }
            }
        }

        #endregion
        #region Factory Methods

        internal static ProjectLogs NewProjectLogs()
        { return new ProjectLogs(); }


        internal static ProjectLogs GetProjectLogs(DLS dr)
        {
            return new ProjectLogs(dr);
        }

        #endregion
        #region Constructors

        private ProjectLogs()
        {
            // As a child list, it is saved when the parent calls Update, not on its own.
            MarkAsChild();
        }

        private ProjectLogs(DLS dr)
        {
            MarkAsChild();
            Fetch(dr);
        }

        private void Fetch(DLS dr)
        {
            RaiseListChangedEvents = false;
            // avoid performance hit when doing child fetch
            while (dr.Read())
            {
                Add(ProjectLog.GetProjectLog(dr));
            }
            RaiseListChangedEvents = true;
        }

        #endregion

        #region Update a collection

        /// <summary>
        /// The deleted items are processed and DeletedList is cleared first, so a later Update does
        /// not delete them again. Each remaining item is then inserted if IsNew is true and updated
        /// otherwise, all on the caller's open connection.
        /// </summary>
        internal void Update(SqlConnection cn, Project project)
        {
            RaiseListChangedEvents = false;
            // handle deleted ProjectLog objects

            foreach (ProjectLog deletedProjectLog in DeletedList)
                deletedProjectLog.DeleteSelf(cn);

            DeletedList.Clear();

            foreach (ProjectLog item in
                    this)
            {
                if (item.IsNew)
                    item.Insert(cn, project);
                else
                    item.Update(cn, project);
            }

            RaiseListChangedEvents = true;
        }

        #endregion
    }
}
