/*
 * Loads report rows from the vProjectResourceMaster view into a read-only list of
 * ProjectMasterResourceInfo, filtered by project name, client and date ranges. The factory packs
 * the filter strings into a SearchCriteria object. DataPortal_Fetch passes that object to
 * QueryHandler, runs the text it returns as the SQL command and turns every row into one list
 * item.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using EltaRia.BusinessLayer.Attributes;
using EltaRia.BusinessLayer.QueryHandler;
using Csla;
using Csla.Data;


namespace EltaRia.BusinessLayer.Reporting
{
	[Serializable]
	public class ProjectMasterResourceList : ReadOnlyListBase<ProjectMasterResourceList, ProjectMasterResourceInfo>
	{
		/// <summary>
		/// Its SearchCriteria attributes give each filter a label, an input control type, a flag
		/// and an operator. The whole object is handed to QueryHandler.BuildQuery. ClientId carries
		/// no such attribute.
		/// </summary>
		[Serializable]
		private class SearchCriteria
		{
			private string _projectName;
			private string _clientId;
			private string _preferredStart;
			private string _actualStart;
			private string _preferredEnd;
			private string _actualEnd;

			[SearchCriteria("Project Name", ControlType.TextBox, false, null, OperatorValue.Like)]
			public string ProjectName
			{
				get { return _projectName; }
			}
			public string ClientId
			{
				get { return _clientId; }
			}

			[SearchCriteria("Preferred Start Date", ControlType.DatePicker, false, null, OperatorValue.Between)]
			public string PreferredStart
			{
				get { return _preferredStart; }
			}
			[SearchCriteria("Preferred End Date", ControlType.DatePicker, false, null, OperatorValue.Between)]
			public string PreferredEnd
			{
				get { return _preferredEnd; }
			}
			[SearchCriteria("Actual Start Date", ControlType.DatePicker, false, null, OperatorValue.Between)]
			public string ActualStartDate
			{
				get { return _actualStart; }
			}
			[SearchCriteria("Actual End Date", ControlType.DatePicker, false, null, OperatorValue.Between)]
			public string ActualEndDate
			{
				get { return _actualEnd; }
			}

			/// <summary>
			/// The parameter order is preferred start, preferred end, actual start, actual end. The
			/// factory passes its arguments in that same order, so both must change together if
			/// filters are added.
			/// </summary>
			public SearchCriteria(string projectName, string clientId, string preferredStart,string preferredEnd,string actualStart, string actualEnd)
			{
				_projectName = projectName;
				_clientId = clientId;
				_preferredStart = preferredStart;
				_preferredEnd = preferredEnd;
				_actualStart = actualStart;
				_actualEnd = actualEnd;
			}
		}

		public static ProjectMasterResourceList GetProjectMasterResourceList( string projectName, string clientId,
			string preferredStart, string preferredEnd, string actualStart, string actualEnd)
		{
			return DataPortal.Fetch<ProjectMasterResourceList>( new SearchCriteria(projectName, clientId, preferredStart,
				preferredEnd, actualStart, actualEnd));
		}

		private ProjectMasterResourceList() { }

		private void DataPortal_Fetch(SearchCriteria searchCriteria)
		{
			using (SqlConnection cn = new SqlConnection(Database.SWConnection))
			{
				cn.Open();
				using (SqlCommand cm = cn.CreateCommand())
				{
                    // Plain text rather than a stored procedure, because the SQL is built at run
                    // time from the criteria.
                    cm.CommandType = CommandType.Text;

					QueryHandler.QueryHandler qHandler = QueryHandler.QueryHandler.NewQueryHandler("vProjectResourceMaster");
					string query = qHandler.BuildQuery(searchCriteria);
					cm.CommandText = query;
					
					using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
					{
						// Unlocks the read-only list only while rows are added, and locks it again
						// once the reader is exhausted.
						IsReadOnly = false;

						while (dr.Read())
						{
							ProjectMasterResourceInfo projectMasterResourceInfo = new ProjectMasterResourceInfo( dr);
							this.Add(projectMasterResourceInfo);
						}
						
						IsReadOnly = true;
					}
				}
			}
		}
	}
}
