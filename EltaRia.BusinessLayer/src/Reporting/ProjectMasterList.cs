/*
 * Builds and runs one parameterised query against the vProjectMaster view and loads the rows into
 * a read-only report list. GetProjectMasterList packs twelve filter strings into a SearchCriteria
 * and hands it to the data portal, which calls DataPortal_Fetch. DataPortal_Fetch adds an And
 * clause for each filter that is set. Each clause's values go through BindDate or BindInList,
 * which add parameters to the same command and return the placeholder text to put in the SQL. The
 * command text is only assigned once every clause and parameter is in place.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Text;

using Csla;
using Csla.Core;
using Csla.Data;

using EltaRia.BusinessLayer.Attributes;
using EltaRia.BusinessLayer.QueryHandler;

namespace EltaRia.BusinessLayer.Reporting
{
    /// <summary>
    /// Read-only project report list filtered by the search criteria; every non-empty criterion
    /// narrows the result with AND.
    /// </summary>
    [Serializable]
    public class ProjectMasterList : ReadOnlyListBase<ProjectMasterList, ProjectMasterInfo>
    {
        #region [ Constructors ]

        /// <summary>
        /// The constructor is private, so lists are created only by the data portal on behalf of
        /// GetProjectMasterList.
        /// </summary>
        private ProjectMasterList()
        { /* require use static GetProjectMasterList method */ }
        #endregion

        #region [ DataPortal Members ]

        /// <summary>
        /// The SQL string and cm.Parameters are built side by side, so every placeholder written
        /// into the text already has a matching parameter when the command runs.
        /// </summary>
        private void DataPortal_Fetch(SearchCriteria criteria)
        {
            using (SqlConnection cn = new SqlConnection(Database.SWConnection))
            {
                cn.Open();
                using (SqlCommand cm = cn.CreateCommand())
                {
                    cm.CommandType = CommandType.Text;

                    // Every later clause starts with " And", which is valid only because this
                    // Where clause is always present. A null project name also becomes '%%', since
                    // concatenating null in C# yields an empty string.
                    string sql = "Select * from vProjectMaster";
                    sql += " Where ProjectName Like @ProjectName";
                    // The project name is always applied; an empty name becomes '%%' and matches
                    // every non-null name.
                    cm.Parameters.AddWithValue("@ProjectName", "%" + criteria.ProjectName + "%");

                    // List-valued criteria are split into separate parameters, one per value,
                    // rather than placed in the SQL text.
                    if (!String.IsNullOrEmpty(criteria.ClientName))
                        sql += String.Format(" And ClientName In ({0})", BindInList(cm, "@ClientName", criteria.ClientName));

                    // Date criteria are skipped when empty or "(none)"; otherwise the value is
                    // parsed with the current culture and bound as a date parameter without its time
                    // part, so an unparsable value throws.
                    if (criteria.ActualStartDateFrom != "(none)" && criteria.ActualStartDateFrom != String.Empty)
                        sql += String.Format(" And ActualStartDate >= {0}", BindDate(cm, "@ActualStartDateFrom", criteria.ActualStartDateFrom));

                    // Both date bounds are inclusive (>= and <=) and compare against the bound
                    // date at midnight.
                    if (criteria.ActualStartDateTo != "(none)" && criteria.ActualStartDateTo != String.Empty)
                        sql += String.Format(" And ActualStartDate <= {0}", BindDate(cm, "@ActualStartDateTo", criteria.ActualStartDateTo));

                    // Each list filter passes its own name prefix, so numbered parameters such as
                    // @EngagementPartnerName0 and @InChargeName0 never collide within one command.
                    if (!String.IsNullOrEmpty(criteria.EngagementPartnerName))
                        sql += String.Format(" And EngagementPartnerName In ({0})", BindInList(cm, "@EngagementPartnerName", criteria.EngagementPartnerName));

                    if (!String.IsNullOrEmpty(criteria.InChargeName))
                        sql += String.Format(" And InChargeName In ({0})", BindInList(cm, "@InChargeName", criteria.InChargeName));

                    if (!String.IsNullOrEmpty(criteria.ProjectStatus))
                        sql += String.Format(" And ProjectStatus In ({0})", BindInList(cm, "@ProjectStatus", criteria.ProjectStatus));

                    if (!String.IsNullOrEmpty(criteria.ProjectType))
                        sql += String.Format(" And ProjectType In ({0})", BindInList(cm, "@ProjectType", criteria.ProjectType));

                    if (!String.IsNullOrEmpty(criteria.YearEnd))
                        sql += String.Format(" And YearEnd In ({0})", BindInList(cm, "@YearEnd", criteria.YearEnd));

                    if (criteria.CompleteDateFrom != "(none)" && criteria.CompleteDateFrom != String.Empty)
                        sql += String.Format(" And CompleteDate >= {0}", BindDate(cm, "@CompleteDateFrom", criteria.CompleteDateFrom));

                    if (criteria.CompleteDateTo != "(none)" && criteria.CompleteDateTo != String.Empty)
                        sql += String.Format(" And CompleteDate <= {0}", BindDate(cm, "@CompleteDateTo", criteria.CompleteDateTo));

                    // Only a lower bound is applied for the scheduled date.
                    if (criteria.ScheduledOn != "(none)" && criteria.ScheduledOn != String.Empty)
                    {
                        // The scheduled date adds a single lower-bound clause, in the same way as
                        // the other From filters.
                        sql += String.Format(" And ScheduledOn >= {0}", BindDate(cm, "@ScheduledOn", criteria.ScheduledOn));
                    }

                    // The text is assigned here, after all optional clauses are appended, so
                    // nothing added above is left out of the executed command.
                    cm.CommandText = sql;

                    using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                    {
                        // IsReadOnly is lifted only while rows are added and restored once the
                        // reader is exhausted, so callers receive a list they cannot change.
                        IsReadOnly = false;
                        while (dr.Read())
                        {
                            // Each row becomes one ProjectMasterInfo built from the reader's
                            // current record, and rows are added in the order the view returns
                            // them.
                            ProjectMasterInfo project = new ProjectMasterInfo(dr);
                            this.Add(project);
                        }
                        IsReadOnly = true;
                    }
                }
            }
        }

        private static string BindDate(SqlCommand cm, string name, string value)
        {
            // Taking .Date drops the time part, so a value parsed as 3:30 PM is bound as midnight
            // of that day.
            cm.Parameters.AddWithValue(name, Convert.ToDateTime(value).Date);
            return name;
        }

        private static string BindInList(SqlCommand cm, string name, string list)
        {
            List<string> names = new List<string>();
            // pos is a single cursor shared by every step of the loop, and each branch leaves it
            // just past what it consumed.
            int pos = 0;
            int len = list.Length;
            while (true)
            {
                while (pos < len && Char.IsWhiteSpace(list[pos])) pos++;
                // A blank list, or a trailing comma, reaches here with nothing left and is
                // rejected.
                if (pos >= len)
                    throw new ArgumentException("Invalid value list", name);

                // Suffixes count from 0 in the order values appear. Invariant culture keeps the
                // digits plain, so the names are stable.
                string paramName = name + names.Count.ToString(CultureInfo.InvariantCulture);
                // An N prefix before a quote is accepted and dropped; the value is sent as a
                // normal string parameter.
                if ((list[pos] == 'N' || list[pos] == 'n') && pos + 1 < len && list[pos + 1] == '\'')
                    pos++;

                // The quoted path collects characters into sb until the closing quote. The value
                // may contain commas or spaces, which the unquoted path would treat as separators.
                if (list[pos] == '\'')
                {
                    StringBuilder sb = new StringBuilder();
                    pos++;
                    while (true)
                    {
                        // Running off the end before a closing quote means the string was never
                        // terminated, so the whole list is rejected.
                        if (pos >= len)
                            throw new ArgumentException("Invalid value list", name);
                        // The post-increment consumes the character and advances the cursor in one
                        // step, so the doubled-quote check sees the next character.
                        char c = list[pos++];
                        if (c == '\'')
                        {
                            // Two quotes in a row stand for one literal quote; a single quote ends
                            // the value.
                            if (pos < len && list[pos] == '\'')
                            {
                                sb.Append('\'');
                                pos++;
                            }
                            else
                                break;
                        }
                        else
                            sb.Append(c);
                    }
                    // The unescaped text is bound as a string, so its quotes and commas are data,
                    // not SQL.
                    cm.Parameters.AddWithValue(paramName, sb.ToString());
                }
                else
                {
                    // An unquoted token ends at the first comma or whitespace. "42 ,7" therefore
                    // gives the token "42" and then reaches the comma check.
                    int start = pos;
                    while (pos < len && list[pos] != ',' && !Char.IsWhiteSpace(list[pos])) pos++;
                    // An empty token, as in "'a',,'b'", fails both numeric parses below and
                    // throws.
                    string token = list.Substring(start, pos - start);
                    long whole;
                    decimal number;
                    // Unquoted tokens must be numbers: whole numbers become Int64, else decimals
                    // with a point; anything else throws.
                    if (Int64.TryParse(token, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out whole))
                        cm.Parameters.AddWithValue(paramName, whole);
                    else if (Decimal.TryParse(token, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out number))
                        cm.Parameters.AddWithValue(paramName, number);
                    else
                        throw new ArgumentException("Invalid value list", name);
                }
                // The name is recorded only after its parameter is bound, so names.Count also
                // gives the next suffix.
                names.Add(paramName);

                while (pos < len && Char.IsWhiteSpace(list[pos])) pos++;
                // Reaching the end right after a value is the only normal way out of the loop.
                if (pos >= len)
                    break;
                // Values must be separated by commas; two values separated only by spaces are
                // rejected.
                if (list[pos] != ',')
                    throw new ArgumentException("Invalid value list", name);
                // Skipping the comma returns to the top, where the leading whitespace before the
                // next value is skipped.
                pos++;
            }
            // Joins the names with ", " for use inside the caller's In (...) clause.
            return String.Join(", ", names.ToArray());
        }
        #endregion

        #region [Search]

        /// <summary>
        /// Criteria values are passed as strings; an empty string means the filter is not applied.
        /// </summary>
        [Serializable]
        private class SearchCriteria
        {
            /// <summary>
            /// Each field is set once by the constructor and exposed through a getter only, so
            /// criteria cannot change after the fetch is requested.
            /// </summary>
            private string _projectName;
            /// <summary>
            /// The attribute arguments give a label, a control type and an operator. Only the first
            /// four criteria carry this attribute.
            /// </summary>
            [Attributes.SearchCriteria("Project Name", ControlType.TextBox, false, null, OperatorValue.Like)]
            public string ProjectName
            {
                get { return _projectName; }
            }

            private string _clientName;
            [Attributes.SearchCriteria("Client", ControlType.ClientDropDown, false, null, OperatorValue.In)]
            public string ClientName
            {
                get { return _clientName; }
            }

            private string _actualStartFrom;
            
            [Attributes.SearchCriteria("Start Date From", ControlType.DatePicker, false, null, OperatorValue.GreaterThan)]
            public string ActualStartDateFrom
            {
                get { return _actualStartFrom; }
            }

            private string _actualStartTo;

            [Attributes.SearchCriteria("Start Date To", ControlType.DatePicker, false, null, OperatorValue.LessThan)]
            public string ActualStartDateTo
            {
                get { return _actualStartTo; }
            }
            private string _engagementPartnerName;
            public string EngagementPartnerName
            {
                get { return _engagementPartnerName; }
            }
            private string _inChargeName;
            public string InChargeName
            {
                get { return _inChargeName; }
            }
            private string _projectStatus;

            public string ProjectStatus
            {
                get { return _projectStatus; }
            }

            private string _projectType;

            public string ProjectType
            {
                get { return _projectType; }
            }
            private string _yearEnd;

            public string YearEnd
            {
                get { return _yearEnd; }
            }
            private string _completeDateFrom;

            public string CompleteDateFrom
            {
                get { return _completeDateFrom; }
            }
            private string _completeDateTo;

            public string CompleteDateTo
            {
                get { return _completeDateTo; }
            }
            private string _scheduledOn;

            public string ScheduledOn
            {
                get 
                {
                    return _scheduledOn; 
                }
            }


            /// <summary>
            /// All twelve values are stored as given; null values are not replaced with empty
            /// strings.
            /// </summary>
            public SearchCriteria(string projectName, string clientName, string actualStartFrom, 
                string actualStartTo, string engagementPartnerName, string inChargeName, string projectStatus,
                string projectType, string yearEnd, string completeDateFrom, string completeDateTo, string scheduledOn)
            {
                // Fields are filled by parameter name, so the assignment order here has no effect.
                // Callers must still pass arguments in the constructor's order.
                _clientName = clientName;
                _projectName = projectName;
                _actualStartFrom = actualStartFrom;
                _actualStartTo = actualStartTo;
                _engagementPartnerName = engagementPartnerName;
                _inChargeName = inChargeName;
                _projectStatus = projectStatus;
                _projectType = projectType;
                _yearEnd = yearEnd;
                _completeDateFrom = completeDateFrom;
                _completeDateTo = completeDateTo;
                _scheduledOn = scheduledOn;
            }
        }

        /// <summary>
        /// Takes all twelve filters positionally. An empty string skips a filter, and so does
        /// "(none)" for the five date filters. For example, ("", "'North'", "(none)", ...) filters
        /// only on client North.
        /// </summary>
        public static ProjectMasterList GetProjectMasterList(string projectName, string clientName, string actualStartFrom,
            string actualStartTo, string engagementPartnerName, string inChargeName, string projectStatus,
            string projectType, string yearEnd, string completeDateFrom, string completeDateTo, string scheduledOn)
        {
            // DataPortal.Fetch creates the list and calls DataPortal_Fetch with this criteria
            // object, then returns the filled list.
            return DataPortal.Fetch<ProjectMasterList>(
                new SearchCriteria(projectName, clientName, actualStartFrom, actualStartTo, engagementPartnerName, inChargeName,
                projectStatus, projectType, yearEnd, completeDateFrom, completeDateTo, scheduledOn));
        }

        #endregion
    }
}
