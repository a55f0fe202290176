/*
 * Lists the name of every database on a SQL Server instance, sorted by name, as a read-only list
 * of DatabaseInfo items. GetDatabaseList wraps the caller's connection string in a Criteria object
 * and hands it to the CSLA data portal. The data portal then calls DataPortal_Fetch, which runs
 * the query and adds one item per returned row.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace EltaRia.BusinessLayer
{
	[Serializable]
	public class DatabaseList : ReadOnlyListBase<DatabaseList, DatabaseInfo>
	{
		#region Business Methods

		#region Criteria

		/// <summary>
		/// Carries the connection string to DataPortal_Fetch. It is serializable so the data portal
		/// can send it along with the request.
		/// </summary>
		[Serializable]
		private class Criteria
		{
			private string _masterConnection;

			public string MasterConnection
			{
				get { return _masterConnection; }
			}

			public Criteria(string masterConnection)
			{
				_masterConnection = masterConnection;
			}
		}
		#endregion

		#endregion


		#region Factory Methods

		public static DatabaseList GetDatabaseList(string masterConnection)
		{
			return DataPortal.Fetch<DatabaseList>(new Criteria(masterConnection));
		}

		private DatabaseList() { }
		#endregion


		#region DataPortal

		private void DataPortal_Fetch(Criteria criteria)
		{
			// Turns off the list-changed notification for each added row while the list fills.
			// Notifications are turned back on once every row is in.
			RaiseListChangedEvents = false;

            using (SqlConnection cn = new SqlConnection(criteria.MasterConnection))
            {
                cn.Open();
                using (SqlCommand cm = cn.CreateCommand())
                {
                    cm.CommandType = CommandType.Text;
                    cm.CommandText = "SELECT name FROM master..sysdatabases ORDER BY name";
                    using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                    {
                        // Callers see a read-only list, so it is unlocked only while rows are
                        // added and is locked again before the reader closes.
                        IsReadOnly = false;

                        while (dr.Read())
                        {
                            DatabaseInfo info = new DatabaseInfo(dr);
                            Add(info);
                        }
                        IsReadOnly = true;
                    }
                }
            }

            RaiseListChangedEvents = true;
		}
		#endregion
	}
}
