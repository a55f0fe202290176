/*
 * Holds the leave entries of one resource as a child collection. It is filled from a reader
 * supplied by its owner and saved only through Update, which the owner calls with its open
 * connection. Between loads and saves it answers lookups by leave id or time id and checks a
 * proposed period for overlap with existing leave. It also adds or removes entries keyed by leave
 * id plus start and end text.
 */
using System;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace EltaRia.BusinessLayer
{
    [Serializable]
    public class ResourceLeaves : BusinessListBase<ResourceLeaves, ResourceLeave>
    {

        #region Business Methods

        private Resource _parent;

        /// <summary>
        /// On a ResourceLeaves reference this hides the positional indexer. So list[5] returns the
        /// leave whose LeaveId is 5, not the sixth item, and null when there is none.
        /// </summary>
        public ResourceLeave this[int leaveId]
        {
            get
            {

                foreach (ResourceLeave resourceLeave in this)
                {
                    if (resourceLeave.LeaveId.Equals(leaveId))
                        return resourceLeave;
                }
                return null;
            }
        }

        /// <summary>
        /// Finds by TimeId rather than LeaveId, returning the first match or null.
        /// </summary>
        public ResourceLeave GetItem(int timeId)
        {

            foreach (ResourceLeave resourceLeave in this)
            {
                if (resourceLeave.TimeId.Equals(timeId))
                    return resourceLeave;
            }
            return null;
        }

        public Resource Parent
        {
            get
            {
                return this._parent;
            }
            set
            {
                this._parent = value;
            }
        }

        /// <summary>
        /// Each existing leave's start and end are rebuilt by joining its date and time text and
        /// parsing the result. A proposal conflicts if its start or end falls strictly inside an
        /// existing period, or if it covers a period entirely. For an existing 09:00 to 17:00, a
        /// proposed 10:00 to 11:00 conflicts by the first test. A proposed 08:00 to 09:00 only
        /// touches the start and passes all three.
        /// </summary>
        public bool HasConflicts(DateTime scheduledStart, DateTime scheduledEnd)
        {

            foreach (ResourceLeave l in this)
            {
                DateTime existingStart = Convert.ToDateTime(string.Format("{0} {1}",l.ScheduledStart,l.ScheduledTimeStart));
                DateTime existingEnd = Convert.ToDateTime(string.Format("{0} {1}", l.ScheduledEnd, l.ScheduledTimeEnd));

                if (scheduledStart > existingStart && scheduledStart < existingEnd)
                    return true;


                if (scheduledEnd > existingStart && scheduledEnd < existingEnd)
                    return true;


                if (scheduledStart <= existingStart && scheduledEnd >= existingEnd)
                    return true;
            }
            return false;
        }
        #endregion

        #region Assign/Remove Methods

        /// <summary>
        /// Refuses a second entry with the same leave id and the same start and end text by
        /// throwing InvalidOperationException; otherwise it adds a new leave. The DateTime values
        /// are turned into text with ToString so they compare against the stored ScheduledStart and
        /// ScheduledEnd strings.
        /// </summary>
        public void AssignTo(int leaveId, DateTime scheduledStart,DateTime scheduledEnd,int resourceId)
        {
            if (!this.Contains(leaveId, scheduledStart.ToString(), scheduledEnd.ToString()))
            {
                ResourceLeave newLeave = ResourceLeave.NewResourceLeave(leaveId, scheduledStart,scheduledEnd,resourceId);
                this.Add(newLeave);
            }
            else
                throw new InvalidOperationException("Resource already assigned to leave for these dates");
        }

        /// <summary>
        /// counter tracks the position of the current item so the first exact match can be removed
        /// by index, and the break ends the loop right after the list changes. No match leaves the
        /// list unchanged.
        /// </summary>
        public void Remove(int leaveId, string scheduledStart, string scheduledEnd)
        {

            int counter = 0;

            foreach (ResourceLeave resourceLeave in this)
            {
                if (resourceLeave.LeaveId.Equals(leaveId) && resourceLeave.ScheduledStart.Equals(scheduledStart) && resourceLeave.ScheduledEnd.Equals(scheduledEnd))
                {
                    this.RemoveAt(counter);
                    break;
                }

                counter++;
            }

        }

        /// <summary>
        /// All three values must match exactly as text, so the same moment written in a different
        /// format does not count as present.
        /// </summary>
        public bool Contains(int leaveId, string scheduledStart, string scheduledEnd)
        {

            foreach (ResourceLeave d in this)
            {
                if (d.LeaveId == leaveId && d.ScheduledStart == scheduledStart.ToString() && d.ScheduledEnd==scheduledEnd.ToString())
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Looks only at items removed since the last save, and matches by leave id alone.
        /// </summary>
        public bool ContainsDeleted(int leaveId)
        {

            foreach (ResourceLeave dv in this.DeletedList)
            {
                if (dv.LeaveId == leaveId)
                    return true;
            }
            return false;
        }
        #endregion

        #region Factory Methods

        internal static ResourceLeaves NewResourceLeaves()
        {
            return new ResourceLeaves();
        }

        internal static ResourceLeaves GetResourceLeaves(SafeDataReader dr)
        {
            return new ResourceLeaves(dr);
        }

        /// <summary>
        /// MarkAsChild makes the list save through its owner rather than on its own.
        /// </summary>
        private ResourceLeaves()
        {
            this.MarkAsChild();
        }

        private ResourceLeaves(SafeDataReader dr)
        { 
            this.MarkAsChild();
            Fetch(dr);
        }
        #endregion

        #region Data Access

        /// <summary>
        /// Reads all remaining rows from the owner's reader, one leave per row, without per-row
        /// change events.
        /// </summary>
        private void Fetch(SafeDataReader dr)
        {
            this.RaiseListChangedEvents = false;

            while (dr.Read())
            {
                this.Add(ResourceLeave.GetResourceLeave(dr));
            }

            this.RaiseListChangedEvents = true;
        }

        /// <summary>
        /// Works on the caller's open connection. Deletions run first, and DeletedList is then
        /// cleared so they are not repeated. New leaves are inserted and the rest updated, each
        /// passed the owning resource.
        /// </summary>
        internal void Update(SqlConnection cn,Resource resource)
        {
            this.RaiseListChangedEvents = false;

            // Delete all deleted leave objects.
            foreach (ResourceLeave resourceLeave in this.DeletedList)
                resourceLeave.DeleteSelf(cn,resource);
            this.DeletedList.Clear();

            foreach (ResourceLeave resourceLeave in this)
            {
                if (resourceLeave.IsNew)
                    resourceLeave.Insert(cn,resource);
                else
                    resourceLeave.Update(cn,resource);
            }

            this.RaiseListChangedEvents = true;
            
        }
        #endregion
    }
}
