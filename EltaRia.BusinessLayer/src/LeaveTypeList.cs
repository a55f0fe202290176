using System;
using System.Data.SqlClient;


using Csla;
using Csla.Data;

namespace EltaRia.BusinessLayer
{
	/// <summary>
	/// Uses the NameValueListBase class to list the job types without restricting that list by client group
	/// </summary>
	[Serializable]
	public class LeaveTypeList : NameValueListBase<int, string>
	{
		/// <summary>
		/// Shared by every caller in the process. It holds the first list fetched until
		/// InvalidateCache clears it, so leave types added later stay hidden until then.
		/// </summary>
		private static LeaveTypeList _list;

		/// <summary>
		/// Retrieves the default leave type from the cached version
		/// </summary>
		/// <returns>Id of the default leave type</returns>
		public static int DefaultLeaveType()
		{
			// The first row returned by the procedure is the default, so the procedure's row order
			// decides which leave type that is.
			LeaveTypeList list = GetList();
			if (list.Count > 0)
			{
				return list.Items[0].Key;
			}
			else
			{
				throw new NullReferenceException("No leave type available; default leave type can not be returned");
			}
		}

		/// <summary>
		/// Retrieve the requested list from the database, with the list stored in memory after the first retrieval
		/// </summary>
		/// <returns></returns>
		public static LeaveTypeList GetList()
		{
			if (_list == null)
			{
				// No lock guards this check, so two threads that both see null can each fetch; the
				// last assignment wins.
				_list = DataPortal.Fetch<LeaveTypeList>(new Criteria(typeof(LeaveTypeList)));
			}
			return _list;
		}

		/// <summary>
		/// Invalidate any cached leave type list
		/// </summary>
		public static void InvalidateCache()
		{
			_list = null;
		}

		private LeaveTypeList() { }

		private void DataPortal_Fetch(NameValueListBase<int, string>.Criteria criteria)
		{
			// List change events are turned off during the load so bound controls see one finished
			// list, not one event per row.
			RaiseListChangedEvents = false;
			using (SqlConnection cn = new SqlConnection(Database.SWConnection))
			{
				cn.Open();
				using (SqlCommand cm = cn.CreateCommand())
				{
					cm.CommandType = System.Data.CommandType.StoredProcedure;
					cm.CommandText = "spSchedule_JobType_SelectNoClient";

					using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
					{
						// The list is read-only to callers; it is opened only while rows are added
						// and closed again before the reader is disposed.
						IsReadOnly = false;
						while (dr.Read())
						{
							Add(new NameValueListBase<int, string>.NameValuePair(dr.GetInt32("JobTypeID"), dr.GetString("JobTypeDescription")));
						}
						IsReadOnly = true;
					}
				}
			}
			RaiseListChangedEvents = true;
		}
	}
}
