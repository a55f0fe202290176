/*
 * Holds the editable list of security users, loaded from the spSchedule_User_SelectAll stored
 * procedure and saved through the CSLA data portal. GetUsers sends an empty Criteria to
 * DataPortal_Fetch, which adds one User per row. Save checks role rights first, then
 * DataPortal_Update deletes removed users and inserts or updates the rest on one shared
 * connection.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using System.Security;
using Csla;
using Csla.Data;
using Csla.Core;
using EltaRia.BusinessLayer.Attributes;
using EltaRia.BusinessLayer.Rules;
using EltaRia.BusinessLayer.Security;

namespace EltaRia.BusinessLayer.Admin.Security
{
	[Serializable()]
	public class Users : BusinessListBase<Users, User>
	{
		#region Methods
		
		/// <summary>
		/// Returns a user from our collection.
		/// </summary>
		/// <param name="id">The ID of the requested user.</param>
		/// <returns>The user if found.</returns>
		public User GetUserByID(int id)
		{
			// Linear scan that returns the first user whose Id matches, or null when none does, an
			// empty list included.
			foreach (User user in this)
				if (user.Id == id)
					return user;
			
			return null;
		}

		/// <summary>
		/// Deletes a user from our collection.
		/// </summary>
		/// <param name="id">The ID of the user to remove.</param>
		public void Remove(int id)
		{
			foreach (User user in this)
			{
				if (user.Id == id)
				{
					Remove(user);
					// Leaving right after the removal stops the foreach from going on over a list
					// that has just changed; an unknown id removes nothing.
					break;
				}
			}
		}

		/// <summary>
		/// Adds a new user to our collection.
		/// </summary>
		/// <returns>The new user.</returns>
		protected override object AddNewCore()
		{
			// Runs when AddNew is called, which the constructor enables through AllowNew; the
			// child is added before it is returned, so the caller edits the item already in the
			// list.
			User user = User.NewUserAsChild();
			Add(user);
			return user;
		}

		#endregion

		#region Authorization
		public static bool CanAddObject()
		{
			return RoleAccess.HasRoleAccess("Add Security Users");
		}

		public static bool CanGetObject()
		{
		  return RoleAccess.HasRoleAccess("View Security Users");
		}

		public static bool CanDeleteObject()
		{
		  return RoleAccess.HasRoleAccess("Delete Security Users");
		}

		public static bool CanEditObject()
		{
		  return RoleAccess.HasRoleAccess("Edit Security Users");
		}
		#endregion
		#region Constructors
		private Users() 
		{ 
			AllowNew = true;
		}
		#endregion
		#region Factory Methods

		public static Users GetUsers()
		{
			return DataPortal.Fetch<Users>(new Criteria());
		}		
		#endregion
		#region Data Access Portal
		public override Users Save()
		{
			// Edit rights are always required; delete rights are required only when DeletedList
			// holds a user that was already stored, since a removed user that was still new has no
			// row to delete.
			if (!CanEditObject() || (DeletedList.Exists(item => !item.IsNew) && !CanDeleteObject()))
				throw new SecurityException("User not authorized to save users");

			return base.Save();
		}

		protected override void DataPortal_OnDataPortalInvokeComplete(DataPortalEventArgs e)
		{
		}

		#region Criteria

		/// <summary>
		/// Criteria used to fetch users - currently nothing is needed
		/// </summary>
		[Serializable()]
		private class Criteria
		{
			public Criteria()
			{ }			
		}		
		#endregion		
    private void DataPortal_Fetch(Criteria criteria)
		{
			// Events are off while rows are added, so bound controls are not notified once per
			// row.
			this.RaiseListChangedEvents = false;
			using (SqlConnection cn = new SqlConnection(Database.SWConnection))
			{
				cn.Open();
				using (SqlCommand cm = cn.CreateCommand())
				{
					cm.CommandType = CommandType.StoredProcedure;
					cm.CommandText = "spSchedule_User_SelectAll";
					using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
					{
						while (dr.Read())
							Add(User.GetUser(dr));
					}
				}
			}
			this.RaiseListChangedEvents = true;
		}		
   
		[Transactional(TransactionalTypes.TransactionScope)]
		protected override void DataPortal_Update()
		{
			this.RaiseListChangedEvents = false;
			using (SqlConnection cn = new SqlConnection(Database.SWConnection))
			{
				cn.Open();

				// delete stale items
				foreach (User user in DeletedList)
					user.DeleteSelf(cn);
				// Clearing after the deletes keeps a later Save from deleting the same users
				// again.
				DeletedList.Clear();

				// save changed items
				foreach (User user in this)
				{
					// Each remaining user goes to Insert when new, otherwise to Update, on the
					// same open connection.
					if (user.IsNew)
						user.Insert(cn);
					else
						user.Update(cn);
				}
			}
			this.RaiseListChangedEvents = true;
		}				
		#endregion
	}
}
