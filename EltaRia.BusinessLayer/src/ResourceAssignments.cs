/*
 * An editable child list of a Resource's project assignments, with lookups by project or time id,
 * overlap and duplicate checks, and deferred saving. AssignTo uses Contains to refuse an exact
 * duplicate before adding a new item, and removed items collect in DeletedList. Update runs on the
 * parent's connection: it first deletes the DeletedList items and clears the list, then inserts
 * new items and updates the rest.
 */
using System;
using Csla;
using Csla.Core;
using Csla.Data;
using System.Data.SqlClient;

namespace EltaRia.BusinessLayer {
  [Serializable()]
  public class ResourceAssignments : BusinessListBase<ResourceAssignments, ResourceAssignment> {
    #region Fields

    Resource _parent;

    #endregion

    #region Business Properties

    /// <summary>
    /// Returns the first assignment for the project, or null. A resource booked several times on
    /// one project only exposes its first booking here.
    /// </summary>
    public ResourceAssignment this[int projectId] {
      get {
        foreach (ResourceAssignment item in this) {
          if (item.ProjectId.Equals(projectId)) {
            return item;
          }
        }
        return null;
      }
    }

    #endregion

    #region Business Methods

    public ResourceAssignment GetItem(int timeId) {
      foreach (ResourceAssignment item in this) {
        if (item.TimeId.Equals(timeId)) {
          return item;
        }
      }
      return null;
    }

    public Resource Parent {
      get {
        return _parent;
      }
      set {
        _parent = value;
      }
    }

    /// <summary>
    /// Each item's start and end are rebuilt by joining its date text with its short time text and
    /// parsing the result in the current culture. A conflict is a new start or end strictly inside
    /// an existing range, or a new range that covers an existing one entirely. With an existing
    /// 09:00-17:00 booking, 17:00-18:00 only touches the end and is not a conflict, while
    /// 08:00-17:00 covers it and is.
    /// </summary>
    public bool HasConflicts(DateTime scheduledStart, DateTime scheduledEnd) {
      DateTime start, end;

      foreach (ResourceAssignment item in this) {
        start = Convert.ToDateTime(string.Format("{0} {1}", item.ScheduledStart, item.ScheduledTimeStart));
        end = Convert.ToDateTime(string.Format("{0} {1}", item.ScheduledEnd, item.ScheduledTimeEnd));

        if (scheduledStart > start && scheduledStart < end) {
          return true;
        }
        else if (scheduledEnd > start && scheduledEnd < end) {
          return true;
        }
        else if (scheduledStart <= start && scheduledEnd >= end) {
          return true;
        }
      }

      return false;
    }

    public void AssignTo(int projectId, DateTime scheduledStart, DateTime scheduledEnd, int resourceId) {
      if (!Contains(projectId, scheduledStart, scheduledEnd)) {
        ResourceAssignment resAssign = ResourceAssignment.NewResourceAssignment(projectId, scheduledStart, scheduledEnd, resourceId);
        this.Add(resAssign);
      }
      else {
        // The message reads the parent resource's name, so Parent must be set before this path
        // runs.
        throw new InvalidOperationException(string.Format("{0} is already assigned to this project for these dates", _parent.FullName));
      }
    }

    public void Remove(int projectId, string scheduledStart, string scheduledEnd) {
      int index = 0;

      foreach (ResourceAssignment item in this) {
        if (item.ProjectId.Equals(projectId) && item.ScheduledStart.Equals(scheduledStart) && item.ScheduledEnd.Equals(scheduledEnd)) {
          // Removes by position and stops at once, so only the first matching assignment is
          // removed.
          RemoveAt(index);
          break;
        }
        index++;
      }
    }

    /// <summary>
    /// Matches exactly: the same project, and identical start and end after the same date and time
    /// rebuild that HasConflicts uses.
    /// </summary>
    public bool Contains(int projectId, DateTime scheduledStart, DateTime scheduledEnd) {
      DateTime start, end;

      foreach (ResourceAssignment item in this) {
        start = Convert.ToDateTime(string.Format("{0} {1}", item.ScheduledStart, item.ScheduledTimeStart));
        end = Convert.ToDateTime(string.Format("{0} {1}", item.ScheduledEnd, item.ScheduledTimeEnd));

        if (item.ProjectId == projectId && start == scheduledStart && end == scheduledEnd) {
          return true;
        }
      }

      return false;
    }

    /// <summary>
    /// Looks only at items removed since the last Update, before they are deleted from the
    /// database.
    /// </summary>
    public bool ContainsDeleted(int projectId) {
      foreach (ResourceAssignment item in DeletedList) {
        if (item.ProjectId == projectId) {
          return true;
        }
      }

      return false;
    }

    #endregion

    #region Contructor
		
    private ResourceAssignments() {
      // require use of factory methods
      MarkAsChild();
    }

    #endregion

    #region Factory Methods

    internal static ResourceAssignments NewResourceAssignments() {
      return new ResourceAssignments();
    }

    internal static ResourceAssignments GetResourceAssignments(SafeDataReader dr) {
      return new ResourceAssignments(dr);
    }

    #endregion

    #region Constructors

    private ResourceAssignments(SafeDataReader dr) {
        MarkAsChild();
      Fetch(dr);
    }

    #endregion

    #region DataAccess

    private void Fetch(SafeDataReader dr) {
      RaiseListChangedEvents = false;
      while (dr.Read()) {
        this.Add(ResourceAssignment.GetResourceAssignment(dr));
      }
      RaiseListChangedEvents = true;
    }

    internal void Update(SqlConnection cn, Resource resource) {
      RaiseListChangedEvents = false;

      // update (thus deleting) any deleted child objects
      foreach (ResourceAssignment item in DeletedList) {
        item.DeleteSelf(cn, resource);
      }
      // now that they are deleted, remove them from memory too
      DeletedList.Clear();

      // add/update any current child objects
      foreach (ResourceAssignment item in this) {
        if (item.IsNew) {
          item.Insert(cn, resource);
        } else {
          item.Update(cn, resource);
        }
      }

      RaiseListChangedEvents = true;
    }

    #endregion
  }
}
