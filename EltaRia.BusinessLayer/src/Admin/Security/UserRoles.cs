using System;
using System.Data.SqlClient;

using System.Collections.Generic;

using Csla;
using Csla.Data;
using Csla.Security;

namespace EltaRia.BusinessLayer.Admin.Security
{
	/// <summary>
	/// Child collection of roles for a user
	/// </summary>
	[global::System.Serializable]
	public class UserRoles : BusinessListBase<UserRoles, UserRole>
	{
		#region Business Methods
		/// <summary>
		/// Retrieve a user role from the collection by role id
		/// </summary>
		/// <param name="roleId"></param>
		/// <returns></returns>
		public UserRole GetItem(int roleId)
		{
			foreach (UserRole role in this)
			{
				if (role.RoleId.Equals(roleId))
					return role;
			}
			// Null means the user does not hold the role.
			return null;
		}

		/// <summary>
		/// Add a new role to the collection
		/// </summary>
		/// <param name="roleId"></param>
		public void Assign(int roleId)
		{
			// Nothing here checks whether the role is already assigned, so assigning it twice adds
			// two items.
			UserRole item = UserRole.NewUserRole(roleId);
			this.Add(item);
		}

		/// <summary>
		/// Remove the role from the collection if it exists
		/// </summary>
		/// <param name="roleId"></param>
		public void Remove(int roleId)
		{
			foreach (UserRole role in this)
			{
				if (role.RoleId.Equals(roleId))
				{
					// Breaking right after the removal keeps the foreach from going on over a
					// collection that has just changed. Only the first match is removed.
					this.Remove(role);
					break;
				}
			}
		}
		#endregion

		internal static UserRoles NewUserRoles()
		{
			return new UserRoles();
		}

		internal static UserRoles GetUserRoles(SafeDataReader dr)
		{
			return new UserRoles(dr);
		}

		private UserRoles()
		{
			MarkAsChild();
		}
		private UserRoles(SafeDataReader dr)
		{
			MarkAsChild();
			Fetch(dr);
		}

		private void Fetch(SafeDataReader dr)
		{
			RaiseListChangedEvents = false;

			// This reads every remaining row of the reader that the caller passed in.
			while (dr.Read())
			{
				this.Add(UserRole.GetUserRole(dr));
			}

			RaiseListChangedEvents = true;
		}

		internal void Update(SqlConnection cn, User user)
		{
			RaiseListChangedEvents = false;

			//Update Deleted Records
			foreach (UserRole item in DeletedList)
			{
				item.DeleteSelf(cn);
			}
			// The deleted list is cleared after the loop, so the same rows are not deleted again
			// on the next save.
			DeletedList.Clear();

			//Update NonDeleted Records
			foreach (UserRole item in this)
			{
				if (item.IsNew)
				{
					item.Insert(cn, user);
				}
				else
				{
					item.Update(cn, user);
				}
			}
			RaiseListChangedEvents = true;
		}
	}
}
