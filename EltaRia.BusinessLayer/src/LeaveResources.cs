/*
 * Keeps the leave resource entries of one Leave as a CSLA child list that is filled from a data
 * reader and saved on the parent's connection. Lookups find an item by TimeId, or by resource plus
 * a start and end built from each item's separate date and time strings. Assign calls Contains to
 * refuse a duplicate before adding. Removed items wait in DeletedList until Update deletes them,
 * before it inserts or updates the rest.
 */
using System;
using System.ComponentModel;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace EltaRia.BusinessLayer
{
    /// <summary>
    /// Description: Transient Child List.<br/>
    /// Persistence: Yes<br/>
    /// </summary>
    [Serializable]
    public class LeaveResources : BusinessListBase<LeaveResources, LeaveResource>
    {
        #region Business Methods

        /// <summary>
        /// Returns the first item whose TimeId is negative, or null if there is none; none of the
        /// three arguments take part in the match.
        /// </summary>
        public LeaveResource GetItem(int resourceId, string startDate, string endDate)
        {
            foreach (LeaveResource l in this)
              if (l.TimeId < 0)
                return l;
            return null;
        }

        public LeaveResource GetItem(int resourceId, DateTime startDate, DateTime endDate)
        {
            foreach (LeaveResource l in this)
            {
                // Date and time are stored as separate strings, so they are joined with a space
                // and parsed by Convert.ToDateTime under the current culture; text that does not
                // parse throws FormatException instead of being skipped.
                DateTime start = Convert.ToDateTime(string.Format("{0} {1}", l.ScheduledStart, l.ScheduledTimeStart));
                DateTime end = Convert.ToDateTime(string.Format("{0} {1}", l.ScheduledEnd, l.ScheduledTimeEnd));
                // A match needs the same resource and exactly equal start and end instants; a
                // range that only overlaps does not count.
                if (l.ResourceId.Equals(resourceId) && start == startDate && end == endDate)
                    return l;
            }
            return null;
        }

        public LeaveResource GetItem(int timeId)
        {
            foreach (LeaveResource r in this)
            {
                if (r.TimeId.Equals(timeId))
                {
                    return r;
                }
            }
            return null;
        }

        public void Assign(int resourceId, DateTime scheduledStart, DateTime scheduledEnd)
        {
            if (!Contains(resourceId, scheduledStart, scheduledEnd))
            {
                LeaveResource r = LeaveResource.NewLeaveResource(resourceId,scheduledStart,scheduledEnd);
                Add(r);
            }
            else
            {
                throw new InvalidOperationException(string.Format("{0} is already assigned to this project for these dates", Resource.GetResource(resourceId).FullName));
            }
        }

        public void Remove(int resourceId, string scheduledStart, string scheduledEnd)
        {
            foreach (LeaveResource r in this)
            {
                // The stored date strings are compared directly, with no parsing and without the
                // time parts, so the caller must pass them in the same text form as ScheduledStart
                // and ScheduledEnd.
                if (r.ResourceId.Equals(resourceId) && r.ScheduledStart.Equals(scheduledStart) && r.ScheduledEnd.Equals(scheduledEnd))
                {
                    Remove(r);
                    // The loop stops right after the removal because changing the list ends the
                    // enumeration; only the first match is removed.
                    break;
                }
            }
        }

        public void Remove(int timeId)
        {
            int i=0;
            foreach (LeaveResource r in this)
            {
                if (r.TimeId.Equals(timeId))
                {
                    RemoveAt(i);
                    break;
                }
                i++;
            }
        }

        public bool Contains(int resourceId, DateTime scheduledStart, DateTime scheduledEnd)
        {
            foreach (LeaveResource r in this)
            {
                DateTime start = Convert.ToDateTime(string.Format("{0} {1}", r.ScheduledStart, r.ScheduledTimeStart));
                DateTime end = Convert.ToDateTime(string.Format("{0} {1}", r.ScheduledEnd, r.ScheduledTimeEnd));
                if (r.ResourceId.Equals(resourceId) && start == scheduledStart && end == scheduledEnd)
                {
                    return true;
                }
            }
            return false;
        }

        public bool ContainsDeleted(int resourceId)
        {
            // Only DeletedList is searched, and only by resource, so this tells whether a removed
            // entry for the resource is still waiting to be deleted by Update.
            foreach (LeaveResource r in DeletedList)
            {
                if (r.ResourceId.Equals(resourceId))
                {
                    return true;
                }
            }
            return false;
        }

        #endregion

        #region Factory Methods

        internal static LeaveResources NewLeaveResources()
        {
            return new LeaveResources();
        }

        internal static LeaveResources GetLeaveResources(SafeDataReader dr)
        {
            return new LeaveResources(dr);
        }
        #endregion

        #region Constructors

        private LeaveResources()
        {
            // require use of factory methods 
            MarkAsChild();
        }

        private LeaveResources(SafeDataReader dr)
        {
            // require use of factory methods
            MarkAsChild();
            Fetch(dr);
        }
        #endregion

        #region Data Access - Fetch
        /// <summary> 
        /// Loads all <see cref="LeaveResource" /> items of the <see cref="LeaveResources" /> collection. 
        /// </summary> 
        /// <param name="dr">The SafeDataReader to use.</param> 
        private void Fetch(SafeDataReader dr)
        {
            // List-changed events are off while rows are added, so bound controls get no event for
            // each row; they come back on once the reader is exhausted.
            RaiseListChangedEvents = false;
            while (dr.Read())
                Add(LeaveResource.GetResource(dr));
            RaiseListChangedEvents=true;
            
        }
        #endregion

        #region Data Access - Update

        internal void Update(SqlConnection cn, Leave leave)
        {
            this.RaiseListChangedEvents = false;
            // update (thus deleting) any deleted child objects
            foreach (LeaveResource obj in DeletedList)
            {
                // Deleted items go first, and DeletedList is cleared afterwards so that a later
                // save does not try to delete the same rows again.
                obj.DeleteSelf(cn, leave);
            }
            // now that they are deleted, remove them from memory too
            DeletedList.Clear();

            // add/update any current child objects
            foreach (LeaveResource obj in this)
            {
                // IsNew picks insert or update; both calls get the same open connection and the
                // parent Leave.
                if (obj.IsNew)
                {
                    obj.Insert(cn, leave);
                }
                else
                {
                    obj.Update(cn, leave);
                }
            }
            this.RaiseListChangedEvents = true;
        }
        #endregion
    }
}
