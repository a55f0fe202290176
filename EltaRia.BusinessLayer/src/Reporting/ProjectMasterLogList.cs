/*
 * Loads a read-only list of project master log entries that match a set of search values. The
 * static factory wraps six strings in a private SearchCriteria object and sends it through the
 * data portal. DataPortal_Fetch then has a query handler, created for the vProjectLogMaster view,
 * build SQL text from that object; it runs the text and adds one ProjectMasterLogInfo per row.
 * Attributes on the criteria properties give each search field a label, an input control and a
 * comparison operator.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using Csla;
using Csla.Data;

using EltaRia.BusinessLayer.Attributes;


namespace EltaRia.BusinessLayer.Reporting
{
    /// <summary>
    /// Object that holds a list of the required Projects
    /// </summary>
    [Serializable()]
    public class ProjectMasterLogList : ReadOnlyListBase<ProjectMasterLogList, ProjectMasterLogInfo>
    {
        #region Static Methods

        /// <summary>
        /// All six values are strings, dates included, and their order must match the
        /// SearchCriteria constructor.
        /// </summary>
        public static ProjectMasterLogList GetProjectMasterLogList(string projectName, string clientId, string preferredStart, string preferredEnd, string actualStart, string actualEnd)
        {
            return DataPortal.Fetch<ProjectMasterLogList>(new SearchCriteria(projectName, clientId, preferredStart, preferredEnd, actualStart, actualEnd));
        }

        #endregion

        #region Constructors

        private ProjectMasterLogList()
        {
            // force use of factory methods
           
        }

        #endregion

        #region Database Access

        /// <summary>
        /// Called by the data portal with the criteria built in the factory; it opens its own
        /// connection and disposes of it when done.
        /// </summary>
        private void DataPortal_Fetch( SearchCriteria searchCriteria )
        {
            using (SqlConnection cn = new SqlConnection(Database.SWConnection))
            {
                cn.Open();

                using (SqlCommand cm = cn.CreateCommand())
                {
                    cm.CommandType = CommandType.Text;
                    // The handler is created for the view and then given the criteria object; the
                    // string it returns is used unchanged as the command text.
                    QueryHandler.QueryHandler qh = QueryHandler.QueryHandler.NewQueryHandler( "vProjectLogMaster" );
                    string query = qh.BuildQuery( searchCriteria );
                    cm.CommandText = query;
                
                    using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                    {
                        // The list is unlocked only while rows are added and locked again
                        // afterwards, so callers receive a list they cannot modify.
                        this.IsReadOnly = false;
                        while ( dr.Read() )
                        {
                            // Each row becomes one item built from the reader's current row; an
                            // empty result gives an empty list.
                            ProjectMasterLogInfo item = new ProjectMasterLogInfo( dr );
                            this.Add( item );
                        }
                        this.IsReadOnly = true;
                    }
                }
            }
        }
        #endregion

        #region Supporting Classes

        /// <summary>
        /// <para>This is what is formed on the search Page</para>
        /// <para>It identifys what properties you can search on and what control is used
        /// to set the value for that property.</para>
        /// <para>It also identifys how the search logic is built for the property.</para>
        /// </summary>
        [Serializable()]
        private class SearchCriteria
        {
        #region Properties and Indexers

            private string _projectName;
            /// <summary>
            /// The attribute arguments are the label, the input control and the operator: the
            /// project name is matched with Like, while the date fields below use Between.
            /// </summary>
            [Attributes.SearchCriteria("Project Name", ControlType.TextBox, false, null, OperatorValue.Like)]
            public string ProjectName
            {
                get { return _projectName; }
            }

            private string _clientId;
            /// <summary>
            /// Unlike the other properties, ClientId carries no SearchCriteria attribute.
            /// </summary>
            public string ClientId
            {
                get { return _clientId; }
            }
		
            private string _preferredStart;
            [Attributes.SearchCriteria("Preferred Start Date", ControlType.DatePicker, false, null, OperatorValue.Between)]
            public string PreferredStart
            {
                get { return _preferredStart; }
            }

            private string _preferredEnd;
            [Attributes.SearchCriteria("Preferred End Date", ControlType.DatePicker, false, null, OperatorValue.Between)]
            public string PreferredEnd
            {
                get { return _preferredEnd; }
            }

            private string _actualStart;
            [Attributes.SearchCriteria("Actual Start Date", ControlType.DatePicker, false, null, OperatorValue.Between)]
            public string ActualStartDate
            {
                get { return _actualStart; }
            }

            private string _actualEnd;
            [Attributes.SearchCriteria("Actual End Date", ControlType.DatePicker, false, null, OperatorValue.Between)]
            public string ActualEndDate
            {
                get { return _actualEnd; }
            }
            #endregion

        #region Constructors

            /// <summary>
            /// Stores each value exactly as given; null and empty strings are kept as they are.
            /// </summary>
            public SearchCriteria(string projectName, string clientId, string preferredStart, string preferredEnd, string actualStart, string actualEnd)
            {
                _projectName = projectName;
                _clientId = clientId;
                _preferredStart = preferredStart;
                _preferredEnd = preferredEnd;
                _actualStart = actualStart;
                _actualEnd = actualEnd;
            }
        #endregion
        }
        #endregion
    }
}
