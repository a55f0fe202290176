/*
 * Holds the roles linked to a Function as a child list. Roles are added or removed in memory by
 * id, loaded row by row from a reader, and written later by Update through the parent's
 * connection. Removed items wait in DeletedList until Update deletes them, and then current items
 * are inserted or updated.
 */
using System;
using Csla;
using Csla.Util;
using Csla.Core;
using Csla.Data;
using Csla.Security;
using System.Data.SqlClient;

namespace EltaRia.BusinessLayer.Admin.Security {
  [Serializable()]
  public class FunctionRoles : BusinessListBase<FunctionRoles, FunctionRole> {
    #region Business Methods

    /// <summary>
    /// Linear search that returns the first role whose Id equals roleId, or null when none does.
    /// </summary>
    public FunctionRole GetItem(int roleId) {
      foreach (FunctionRole item in this) {
        if (item.Id.Equals(roleId)) {
          return item;
        }
      }
      
      return null;
    }

    /// <summary>
    /// There is no check for an existing entry, so assigning the same roleId twice adds two items.
    /// </summary>
    public void Assign(int roleId) {
      FunctionRole funcRole = FunctionRole.NewFunctionRole(roleId);
      this.Add(funcRole);
    }

    public void Remove(int roleId) {
      foreach (FunctionRole item in this) {
        if (item.Id.Equals(roleId)) {
          // This call resolves to the base Remove(FunctionRole) overload, not to this method. The
          // break ends the loop before the changed list is enumerated again.
          this.Remove(item);
          break;
        }
      }
    }

    #endregion

    #region Contructor
		
    private FunctionRoles() {
      // require use of factory methods
      AllowNew = true;
      MarkAsChild();
    }

    #endregion

    #region Factory Methods

    internal static FunctionRoles NewFunctionRoles() {
      return new FunctionRoles();
    }

    internal static FunctionRoles GetFunctionRoles(SafeDataReader dr) {
      return new FunctionRoles(dr);
    }

    #endregion

    #region Constructors

    private FunctionRoles(SafeDataReader dr) {
        AllowNew = true;
        MarkAsChild();
      Fetch(dr);
    }

    #endregion

    #region DataAccess

    private void Fetch(SafeDataReader dr) {
      RaiseListChangedEvents = false;
      // Consumes every remaining row of the reader, building one FunctionRole per row.
      while (dr.Read()) {
        this.Add(FunctionRole.GetFunctionRole(dr));
      }
      RaiseListChangedEvents = true;
    }

    internal void Update(SqlConnection cn, Function function) {
      RaiseListChangedEvents = false;

      // update (thus deleting) any deleted child objects
      foreach (FunctionRole item in DeletedList) {
        item.DeleteSelf(cn);
      }
      // now that they are deleted, remove them from memory too
      DeletedList.Clear();

      // add/update any current child objects
      foreach (FunctionRole item in this) {
        if (item.IsNew) {
          item.Insert(cn, function);
        } else {
          item.Update(cn, function);
        }
      }

      RaiseListChangedEvents = true;
    }

    #endregion
  }
}
