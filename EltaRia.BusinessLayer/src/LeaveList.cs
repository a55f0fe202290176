/*
 * Loads a read-only list of LeaveInfo rows through the CSLA DataPortal: either all rows, only
 * those whose name starts with a filter, or only those whose type id matches. Each public
 * GetLeaveList overload passes a different criteria class, and the portal routes the call to the
 * DataPortal_Fetch overload that takes that class. Every path runs the same stored procedure and
 * filters in memory after reading each row.
 */
using System;
using System.Data.SqlClient;


using Csla;
using Csla.Data;

namespace EltaRia.BusinessLayer
{
	[Serializable]
	public class LeaveList : ReadOnlyListBase<LeaveList, LeaveInfo>
	{
		[Serializable]
		private class Criteria
		{
		}

		/// <summary>
		/// Unfiltered load; the empty Criteria class exists only to select the matching
		/// DataPortal_Fetch overload.
		/// </summary>
		public static LeaveList GetLeaveList()
		{
			return DataPortal.Fetch<LeaveList>(new Criteria());
		}

		private LeaveList() { }

		private void DataPortal_Fetch(Criteria criteria)
		{
			using (SqlConnection cn = new SqlConnection(Database.SWConnection))
			{
				cn.Open();
				using (SqlCommand cm = cn.CreateCommand())
				{
					cm.CommandType = System.Data.CommandType.StoredProcedure;
					cm.CommandText = "spSchedule_Leave_SelectAll";

					using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
					{
						// The list is read-only outside fetching, so adding is allowed only while
						// rows are read and is closed again afterwards.
						IsReadOnly = false;
						while (dr.Read())
						{
							LeaveInfo leave = new LeaveInfo(dr);
							Add(leave);
						}
						IsReadOnly = true;
					}
				}
			}
		}

		/// <summary>
		/// Carries the type id to the DataPortal_Fetch(TypeCriteria) overload.
		/// </summary>
		[Serializable]
		private class TypeCriteria
		{
			private int _typeId;
			public int TypeId
			{
				get { return _typeId; }
			}

			public TypeCriteria(int typeId)
			{
				_typeId = typeId;
			}
		}

		[Serializable]
		private class FilteredCriteria
		{
			private string _name;
			public string Name
			{
				get { return _name; }
			}

			public FilteredCriteria(string name)
			{
				_name = name;
			}
		}

		public static LeaveList GetLeaveList(int typeId)
		{
			return DataPortal.Fetch<LeaveList>(new TypeCriteria(typeId));
		}

		public static LeaveList GetLeaveList(string name)
		{
			return DataPortal.Fetch<LeaveList>(new FilteredCriteria(name));
		}

		private void DataPortal_Fetch(FilteredCriteria criteria)
		{
			Fetch(criteria.Name);
		}

		private void DataPortal_Fetch(TypeCriteria criteria)
		{
			Fetch(criteria.TypeId);
		}

		private void Fetch(string nameFilter)
		{
			using (SqlConnection cn = new SqlConnection(Database.SWConnection))
			{
				cn.Open();
				using (SqlCommand cm = cn.CreateCommand())
				{
					cm.CommandType = System.Data.CommandType.StoredProcedure;
					cm.CommandText = "spSchedule_Leave_SelectAll";

					using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
					{
						IsReadOnly = false;
						while (dr.Read())
						{
							LeaveInfo leave = new LeaveInfo(dr);
							// Keeps a row when the filter is empty or the name begins with it:
							// filter "An" keeps "Annual" (IndexOf 0) but drops "Plan" (IndexOf 2).
							if (nameFilter.Length == 0 || leave.Name.IndexOf(nameFilter) == 0)
							{
								Add(leave);
							}
						}
						IsReadOnly = true;
					}
				}
			}
		}

		private void Fetch(int typeId)
		{
			using (SqlConnection cn = new SqlConnection(Database.SWConnection))
			{
				cn.Open();
				using (SqlCommand cm = cn.CreateCommand())
				{
					cm.CommandType = System.Data.CommandType.StoredProcedure;
					cm.CommandText = "spSchedule_Leave_SelectAll";

					using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
					{
						IsReadOnly = false;
						while (dr.Read())
						{
							LeaveInfo leave = new LeaveInfo(dr);
							// Only rows whose type id equals the requested one are kept, so an id
							// that matches no row gives an empty list.
							if (leave.TypeId.Equals(typeId))
							{
								Add(leave);
							}
						}
						IsReadOnly = true;
					}
				}
			}
		}
	}
}
