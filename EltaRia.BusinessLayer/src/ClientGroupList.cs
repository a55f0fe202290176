using System;
using System.Data.SqlClient;


using Csla;
using Csla.Data;

namespace EltaRia.BusinessLayer
{
	/// <summary>
	/// Uses the NameValueListBase class to list client groups
	/// </summary>
	[Serializable]
	public class ClientGroupList : NameValueListBase<int, string>
	{
		/// <summary>
		/// Process-wide cache that is filled on the first GetList and kept until InvalidateCache
		/// sets it back to null.
		/// </summary>
		private static ClientGroupList _list;

		/// <summary>
		/// Retrieves the id of the default client group from the cached version of the list.
		/// </summary>
		/// <returns>Id for the default client group</returns>
		public static int DefaultClientGroup()
		{
			ClientGroupList list = GetList();
			if (list.Count > 0)
			{
				// The default group is whichever row the procedure returns first.
				return list.Items[0].Key;
			}
			else
			{
				// An empty table gives this exception rather than a sentinel id, so callers must
				// be ready to catch it.
				throw new NullReferenceException("No client group available; default client group can not be returned");
			}
		}

		/// <summary>
		/// Retrieve the list of client groups, using the cached version if there is one
		/// </summary>
		/// <returns></returns>
		public static ClientGroupList GetList()
		{
			if (_list == null)
			{
				_list = DataPortal.Fetch<ClientGroupList>(new Criteria(typeof(ClientGroupList)));
			}
			return _list;
		}

		/// <summary>
		/// Invalidate any cached client group list
		/// </summary>
		public static void InvalidateCache()
		{
			_list = null;
		}

		private ClientGroupList() { }

		private void DataPortal_Fetch(NameValueListBase<int, string>.Criteria criteria)
		{
			// Events stay off until the whole list has loaded.
			RaiseListChangedEvents = false;
			using (SqlConnection cn = new SqlConnection(Database.SWConnection))
			{
				cn.Open();
				using (SqlCommand cm = cn.CreateCommand())
				{
					cm.CommandType = System.Data.CommandType.StoredProcedure;
					cm.CommandText = "spSchedule_ClientGroup_SelectAll";

					using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
					{
						IsReadOnly = false;
						while (dr.Read())
						{
							// Each pair's key comes from the ClientID column and its text from the
							// Name column.
							Add(new NameValueListBase<int, string>.NameValuePair(dr.GetInt32("ClientID"), dr.GetString("Name")));
						}
						IsReadOnly = true;
					}
				}
			}
			RaiseListChangedEvents = true;
		}
	}
}
