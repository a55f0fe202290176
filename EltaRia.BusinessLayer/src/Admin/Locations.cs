using System;
using System.Data;
using System.Data.SqlClient;
using System.Security.Principal;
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
	public class Locations : BusinessListBase<Locations, Location>
	{
        #region Factory Methods

		/// <summary>
		/// Removes a <see cref="Location">Location</see> from the list.
		/// </summary>
		/// <param name="id">Id of the <see cref="Location">Location</see> to remove.</param>
		public void Remove(int id)
		{
			foreach (Location item in this )
			{
				if (item.Id == id)
				{
					Remove( item );
					break;
				}
			}
		}

		/// <summary>
		/// Find a <see cref="Location">Location</see> in the list.
		/// </summary>
		/// <param name="id">Id of the <see cref="Location">Location</see> to retrieve.</param>
		/// <returns>The <see cref="Location">Location</see> object.</returns>
		public Location GetLocationById(int id)
		{
			foreach (Location item in this)
			{
				if (item.Id == id)
					return item;
			}
			return null;
		}

        protected override object AddNewCore()
		{
			Location item = Location.NewLocation();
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
			return RoleAccess.HasRoleAccess( ValidateFunction.AddLocations );
        }

		/// <summary>
		/// Determine if the current user has access to get an object.
		/// </summary>
		/// <returns>True if user has access.</returns>
		public static bool CanGetObject()
		{
			return RoleAccess.HasRoleAccess( ValidateFunction.ViewLocations );
        }

		/// <summary>
		/// Determine if the current user has access to delete an object.
		/// </summary>
		/// <returns>True if user has access.</returns>
		public static bool CanDeleteObject()
		{
			return RoleAccess.HasRoleAccess(ValidateFunction.DeleteLocations);
		}

		/// <summary>
		/// Determine if the current user has access to edit an object.
		/// </summary>
		/// <returns>True if user has access.</returns>
		public static bool CanEditObject()
		{
			return CanAddObject() || RoleAccess.HasRoleAccess(ValidateFunction.EditLocations);
		}

        #endregion

        #region Data Access

        #region Fetch

		/// <summary>
		/// Get all <see cref="Location">Location</see> objects.
		/// </summary>
		public static Locations GetLocations()
		{
			return DataPortal.Fetch<Locations>(new Criteria());
        }

		/// <summary>
		/// This constructor is private to prevent instantiation from outside. Always use
		/// the static factory methods exposed by this class.
		/// </summary>
		private Locations() 
		{
			// Prevent direct creation
			// Use the factory methods and copy over the properties instead, for more flexibility.
		    AllowNew = true;
        }

		/// <summary>
		/// Called when the <see cref="Locations">Locations</see> is saved.
		/// </summary>
		/// <returns></returns>
		public override Locations Save()
		{
			// Check that the user may edit locations.
			if (!CanEditObject() || (DeletedList.Exists(item => !item.IsNew) && !CanDeleteObject()))
				throw new System.Security.SecurityException("User not authorized to save locations");
			Locations returnValue = base.Save();
            LocationList.InvalidateCache();
            return returnValue;
        }

		/// <summary>
		/// Called when DataPortal invoke has completed to let us know that objects are now updated in the database.
		/// </summary>
		protected override void DataPortal_OnDataPortalInvokeComplete(DataPortalEventArgs e)
		{
			if (ApplicationContext.ExecutionLocation == ApplicationContext.ExecutionLocations.Server)
			{
				LocationList.InvalidateCache();
			}
        }
        #endregion

        #region Criteria

		/// <summary>
		/// Criteria for fetching all locations.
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
			Location item;
			using (SqlConnection cn = new SqlConnection(Database.SWConnection))
			{
				cn.Open();
				using (SqlCommand cm = cn.CreateCommand())
				{
					cm.CommandType = CommandType.StoredProcedure;
					cm.CommandText = "spSchedule_Location_SelectAll";
					using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
					{
						while (dr.Read())
						{
							item = Location.GetLocation(dr);
							Add(item);
						}
					}
				}
			}
			RaiseListChangedEvents = true;
		}
		[Transactional(TransactionalTypes.TransactionScope)]
		// Called to update data.
		protected override void DataPortal_Update()
		{
			RaiseListChangedEvents = false;
			using (SqlConnection cn = new SqlConnection(Database.SWConnection))
			{
                cn.Open();

                // Delete locations.
                foreach (Location location in DeletedList)
                {
                    location.DeleteSelf(cn);
                }

				// Clear the list of locations that have been deleted.
                DeletedList.Clear();

				// Add/Update Locations.
				foreach (Location location in this)
					if (location.IsNew)
						location.Insert(cn);
					else
						location.Update(cn);
			}
			RaiseListChangedEvents = true;
		}
		#endregion

        #endregion
	}
}
