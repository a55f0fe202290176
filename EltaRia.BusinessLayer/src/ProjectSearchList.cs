/*
 * Runs a project search and returns the matching rows as a read-only list of ProjectSearchInfo.
 * GetProjectSearchList packs the three search values into a private SearchCriteria, whose
 * properties carry SearchCriteriaAttribute metadata, and the data portal hands that object to
 * DataPortal_Fetch. There, a QueryHandler created for vProjects turns the criteria object into SQL
 * text. The text is executed directly, and each row is wrapped in a ProjectSearchInfo.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using Csla;
using Csla.Data;

using EltaRia.BusinessLayer.Attributes;
using EltaRia.BusinessLayer.QueryHandler;

namespace EltaRia.BusinessLayer
{
    [Serializable()]
    public class ProjectSearchList : ReadOnlyListBase<ProjectSearchList, ProjectSearchInfo>
    {
        /// <summary>
        /// Each property carries its label, control type and operator as an attribute: Like for
        /// project name, In for client and Between for preferred start. All three values are kept
        /// as strings.
        /// </summary>
        [Serializable()]
        private class SearchCriteria
        {

            private string _projectName;
            private string _clientId;
            private string _preferredStart;

            [SearchCriteriaAttribute("Project Name", ControlType.TextBox, false, null, OperatorValue.Like)]
            public string ProjectName
            {
                get { return _projectName; }
            }

            [SearchCriteriaAttribute("Client", ControlType.ClientDropDown, false, null, OperatorValue.In)]
            public string ClientId
            {
                get { return _clientId; }
            }

            [SearchCriteriaAttribute("Preferred Start Date", ControlType.DatePicker, false, null, OperatorValue.Between)]
            public string PreferredStart
            {
                get { return _preferredStart; }
            }

            public SearchCriteria(string projectName, string clientId, string preferredStart)
            {
                this._projectName = projectName;
                this._clientId = clientId;
                this._preferredStart = preferredStart;
            }
        }

        public static ProjectSearchList GetProjectSearchList(string projectName, string clientId, string preferredStart)
        {

            return DataPortal.Fetch<ProjectSearchList>(new SearchCriteria(projectName, clientId, preferredStart));
        }

        private ProjectSearchList()
        {
        }

        private void DataPortal_Fetch(SearchCriteria searchCriteria)
        {
            using (SqlConnection cn = new SqlConnection(Database.SWConnection))
            {
                cn.Open();
                using (SqlCommand cm = cn.CreateCommand())
                {
                    // The command is plain text rather than a stored procedure, because the query
                    // is composed at run time from the criteria.
                    cm.CommandType = CommandType.Text;
                    
                    QueryHandler.QueryHandler qh = QueryHandler.QueryHandler.NewQueryHandler("vProjects");
                    string query = qh.BuildQuery(searchCriteria);

                    cm.CommandText = query;
                    using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                    {
                        // Add is allowed only while IsReadOnly is false, so the flag is lifted for
                        // the load and set again afterwards.
                        IsReadOnly = false;
                        while (dr.Read())
                        {
                            ProjectSearchInfo projectSearchInfo = new ProjectSearchInfo(dr);
                            this.Add(projectSearchInfo);
                        } // while (dr.Read)
                        IsReadOnly = true;

                    } // using (dr)
                } // using (cm)
            } // using (cn)
        }
    }
}
