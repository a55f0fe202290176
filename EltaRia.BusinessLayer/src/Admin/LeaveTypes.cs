using System;
using System.Data;
using System.Data.SqlClient;
using System.Security.Principal;
using System.ComponentModel;
using Csla;
using Csla.Core;
using Csla.Data;
using Csla.Validation;
using Csla.Authorization;
using EltaRia.BusinessLayer.Security;

namespace EltaRia.BusinessLayer.Admin
{
	/// <summary>
	/// </summary>
	[Serializable()]
	public class LeaveTypes : BusinessListBase<LeaveTypes, LeaveType>
	{
        #region Factory Methods

		/// <summary>
		/// Removes a <see cref="LeaveType">LeaveType</see> from the list.
		/// </summary>
		/// <param name="id">Id of the <see cref="LeaveType">LeaveType</see> to remove.</param>
		public void Remove(int id)
		{
			foreach (LeaveType item in this )
			{
				if (item.Id == id)
				{
					Remove( item );
					break;
				}
			}
		}

		/// <summary>
		/// Find a <see cref="LeaveType">LeaveType</see> in the list.
		/// </summary>
		/// <param name="id">Id of the <see cref="LeaveType">LeaveType</see> to retrieve.</param>
		/// <returns>The <see cref="LeaveType">LeaveType</see> object.</returns>
		public LeaveType GetLeaveTypeById(int id)
		{
			foreach (LeaveType item in this)
			{
				if (item.Id == id)
					return item;
			}
			return null;
		}

        protected override object AddNewCore()
		{
			LeaveType item = LeaveType.NewLeaveType();
			Add(item);
			return item;
        }

        #endregion
        #region Authorization Rules

		/// <summary>
		/// Determine if the current user has access to add an object.
		/// </summary>
		/// <returns>True if user has access.</returns>
		public static bool CanAddObject()
		{
			return RoleAccess.HasRoleAccess( ValidateFunction.AddLeaveTypes );
        }

		/// <summary>
		/// Determine if the current user has access to get an object.
		/// </summary>
		/// <returns>True if user has access.</returns>
		public static bool CanGetObject()
		{
			return RoleAccess.HasRoleAccess( ValidateFunction.ViewLeaveTypes );
        }

		/// <summary>
		/// Determine if the current user has access to delete an object.
		/// </summary>
		/// <returns>True if user has access.</returns>
		public static bool CanDeleteObject()
		{
			return RoleAccess.HasRoleAccess(ValidateFunction.DeleteLeaveTypes);
		}

		/// <summary>
		/// Determine if the current user has access to edit an object.
		/// </summary>
		/// <returns>True if user has access.</returns>
		public static bool CanEditObject()
		{
			return CanAddObject() || RoleAccess.HasRoleAccess(ValidateFunction.EditLeaveTypes);
		}

        #endregion

        #region Data Access

        #region Fetch

		/// <summary>
		/// Get all <see cref="LeaveType">LeaveType</see> objects.
		/// </summary>
		public static LeaveTypes GetLeaveTypes()
		{
			return DataPortal.Fetch<LeaveTypes>(new Criteria());
        }

		/// <summary>
		/// This constructor is private to prevent instantiation from outside. Always use
		/// the static factory methods exposed by this class.
		/// </summary>
		private LeaveTypes() 
		{
			// Prevent direct creation
			// Use the factory methods and copy over the properties instead, for more flexibility.
            AllowNew = true;
        }

		/// <summary>
		/// Called by the system to save the <see cref="LeaveTypes">LeaveTypes</see> without checking security.
		/// </summary>
		/// <returns>The <see cref="LeaveTypes">LeaveTypes</see> that was saved.</returns>
		public LeaveTypes SystemSave()
		{
			LeaveTypes returnValue = base.Save();
			LeaveTypeList.InvalidateCache();
			return returnValue;
        }

		/// <summary>
		/// Called when the <see cref="LeaveTypes">LeaveTypes</see> is saved.
		/// </summary>
		/// <returns></returns>
		public override LeaveTypes Save()
		{
			// Check that the user may edit leave types.
			if (!CanEditObject() || (DeletedList.Exists(item => !item.IsNew) && !CanDeleteObject()))
				throw new System.Security.SecurityException("User not authorized to save leave types");
			LeaveTypes returnValue = base.Save();
			LeaveTypeList.InvalidateCache();
			return returnValue;
        }

		/// <summary>
		/// Called when DataPortal invoke has completed to let us know that objects are now updated in the database.
		/// </summary>
		protected override void DataPortal_OnDataPortalInvokeComplete(DataPortalEventArgs e)
		{
			if (ApplicationContext.ExecutionLocation == ApplicationContext.ExecutionLocations.Server)
			{
				LeaveTypeList.InvalidateCache();
			}
        }
        #endregion

        #region Criteria

		/// <summary>
		/// Criteria for fetching all leave types.
		/// </summary>
		[Serializable]
		private class Criteria
		{
			/// <summary>
			/// Public constructor for <see cref="Criteria" />.
			/// </summary>
			public Criteria()
			{}
		}

        #endregion
        #region DataPortal

        // Called to retrieve data.
		private void DataPortal_Fetch(Criteria criteria)
		{
			RaiseListChangedEvents = false;
			LeaveType item;
			using (SqlConnection cn = new SqlConnection(Database.SWConnection))
			{
				cn.Open();
                using (SqlCommand cm = cn.CreateCommand())
                {
                    cm.CommandType = CommandType.StoredProcedure;
                    cm.CommandText = "spSchedule_JobType_SelectNoClient";
                    using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                    {
                        while (dr.Read())
                        {
                            item = LeaveType.GetLeaveType(dr);
                            Add(item);
                        }
                    }
                }
			}
			RaiseListChangedEvents = true;
		}
		// Called to update data.
		protected override void DataPortal_Update()
		{
			RaiseListChangedEvents = false;
			using (SqlConnection cn = new SqlConnection(Database.SWConnection))
			{
                cn.Open();

                Leave leave;
                LeaveList allLeave;

                // Delete leaves.
                foreach (LeaveType leavetype in DeletedList)
                {
                    if (leavetype.IsNew) continue;
                    // The type's own leave (a name can begin another type's), and only while none of it is
                    // scheduled: a type in use keeps it, so its delete is refused (547).
                    allLeave = LeaveList.GetLeaveList(leavetype.Id);
                    bool scheduled = false;
                    foreach (LeaveInfo info in allLeave)
                        scheduled |= Leave.GetLeave(info.Id).Resources.Count > 0;
                    if (!scheduled)
                        foreach (LeaveInfo info in allLeave)
                        {
                            leave = Leave.GetLeave(info.Id);
                            leave.Delete();
                            leave.Save();
                        }
                    leavetype.DeleteSelf(cn);
                }

                // Clear the list of leave types that have been deleted.
                DeletedList.Clear();

                // Add/Update leave types.
                foreach (LeaveType leavetype in this)
                {
                    if (leavetype.IsNew)
                    {
                        leavetype.Insert(cn);
                        leave = Leave.NewLeave();
                        leave.Name = leavetype.Description;
                        leave.TypeId = leavetype.Id;
                        leave.Save();
                    }
                    else
                    {
                        allLeave = LeaveList.GetLeaveList(leavetype.Id);
                        if (allLeave.Count > 0)
                        {
                            leave = Leave.GetLeave(allLeave[0].Id);
                            leave.Name = leavetype.Description;
                            leave.Save();
                        }
                        else
                        {
                            leave = Leave.NewLeave();
                            leave.Name = leavetype.Description;
                            leave.TypeId = leavetype.Id;
                            leave.Save();
                        }

                        leavetype.Update(cn);
                    }
                }
			}
			RaiseListChangedEvents = true;
		}
		#endregion

        #endregion
	}
}
