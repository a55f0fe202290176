using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;

using EltaRia.BusinessLayer.Attributes;

namespace EltaRia.BusinessLayer.QueryHandler
{
    /// <summary>
    /// Builds a SELECT over one table. The WHERE clause comes from the public properties of a
    /// criteria object, and each property name is used as a column name.
    /// </summary>
    [Serializable]
    public class QueryHandler
    {
        #region members

        //Initial select string
        string _selectStatement;

        //Query Table Name
        string _tableName;

        //Criteria List to store all selection criteria
        public SelectionCriteriaList CriteriaList = new SelectionCriteriaList();

        #endregion
        #region Constructor

        
        //Initialize the query handler
        private QueryHandler(string tableName)
        {
            _tableName = tableName;

            // The trailing space lets "WHERE " and the criteria be appended directly.
            _selectStatement = string.Format("Select * from {0} ", _tableName);

        }

        #endregion

        #region NewQueryHandler

        //creates the new query handler
        public static QueryHandler NewQueryHandler(string tableName)
        {
            return new QueryHandler(tableName);
        }

        #endregion
        #region Selection Criteria

        //adds the new search criteria
        private void AddSelectionCriteria(object searchCriteria)
        {
            string selectionCriteria;
            SearchCriteriaAttribute[] searchCriteriaArray;
            OperatorValue searchValue;

            SelectionCriteria selCriteria;
            
            //Iterate over the properties of the object
            foreach (PropertyInfo pi in searchCriteria.GetType().GetProperties())
            {
                //Do not add the operator property to the Selection criteria list, they are needed for operator mappings
                if (pi.GetValue(searchCriteria,null).GetType() != typeof(OperatorValue))
                {
                    selectionCriteria = pi.GetValue(searchCriteria, null).ToString();

                    //ShowAll contributes to no selection criteria hence, ignore
                    if ( selectionCriteria != string.Empty)
                    {
                        //Get the Search criteria defined by the "SearchCriteriaAttribute"
                        searchCriteriaArray = (SearchCriteriaAttribute[])pi.GetCustomAttributes(typeof(SearchCriteriaAttribute), false);

                        // Default when the property has no SearchCriteriaAttribute. If it has
                        // several, the last one read wins.
                        searchValue = OperatorValue.In;
                        // Get the database column mapping for the search criteria
                        foreach (SearchCriteriaAttribute searchObject in searchCriteriaArray)
                        {
                            //Get the Operator to be used for the search
                            searchValue = searchObject.OperatorValue;
                        }
                        
                        //Now add the search criteria for the query
                        selCriteria = new SelectionCriteria(pi.Name, searchValue);
                        selCriteria.SelectValues.Add(SelectValue.NewSelectValue(selectionCriteria));

                        CriteriaList.Add(selCriteria);
                        
                    }
                }
            }
        }

        #endregion

        #region Query Building
        //Creates the select statement from the criteria List
        public string BuildQuery( object searchCriteria)
        {

            //add the selection criteria
            AddSelectionCriteria(searchCriteria);

            string selectValue = string.Empty;
            //If some criteria specified, then add where

            if (CriteriaList.Count != 0)
            {
                _selectStatement += "WHERE ";
            }
            //Create the Selection criteria
            int currIndex = 0;
            // totalIndex counts criteria while currIndex counts values. AddSelectionCriteria gives
            // each criterion exactly one value, so the two line up and the last value gets no
            // trailing "And".
            int totalIndex = CriteriaList.Count;
            
            
            foreach (SelectionCriteria selCriteria in CriteriaList)
            {
                _selectStatement += string.Format("{0} {1} ", selCriteria.PropertyName, GetOperatorDescription(selCriteria.Operator));

                foreach (SelectValue selValue in selCriteria.SelectValues)
                {


                    switch (selCriteria.Operator)
                    {
                        case OperatorValue.Like:
                            // A value O'Neil becomes '%O''Neil%' .
                            selectValue = string.Format("'%{0}%' ", EscapeLiteral(selValue.Description));

                            break;

                        case OperatorValue.Equals:
                            // "42" stays 42 and "abc" becomes 'abc'.
                            selectValue = string.Format("{0} ", FormatEqualsValue(selValue.Description));
                            break;

                        case OperatorValue.In:
                            selectValue = string.Format("('{0}') ", EscapeLiteral(selValue.Description));
                            break;

                        // The value must hold two comma-separated parts or indexing throws. "a, b"
                        // becomes 'a' And 'b' , and parts after the second are ignored.
                        case OperatorValue.Between:
                            
                            //Divide the select value into two parts the 2 dates
                            char []splitChar = ",".ToCharArray();

                            //Split the string about "," and get the first and second part of the dates
                            string[] splitArray = selValue.Description.Split(splitChar);

                            selectValue = string.Format("'{0}' And '{1}' ", EscapeLiteral(splitArray[0].ToString().Trim()), EscapeLiteral(splitArray[1].ToString().Trim()));
                            break;

                    }


                    currIndex++;

                    //add an "And" only if its not the last element in the list
                    if (currIndex != totalIndex)
                    {
                        selectValue += "And ";
                    }

                    _selectStatement += selectValue;

                }
            }
            // Trim drops the trailing space. With no criteria the result is just "Select * from "
            // plus the table name.
            return _selectStatement.Trim();
        }

        //Doubles single quotes so a value stays inside its string literal
        private static string EscapeLiteral(string value)
        {
            // A null value passes through, and string.Format then renders it as an empty literal.
            if (value == null)
                return value;
            return value.Replace("'", "''");
        }

        //Keeps plain numbers as numeric literals and puts any other value into a string literal
        private static string FormatEqualsValue(string value)
        {
            decimal number;
            // Only a leading sign and a decimal point are allowed, read in the invariant culture.
            // "-1.5" stays numeric, while "1,000", "1e3" and " 5" are quoted.
            if (value != null && decimal.TryParse(value, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out number))
                return value;
            return string.Format("'{0}'", EscapeLiteral(value));
        }

        //Get the operator's description
        private string GetOperatorDescription(OperatorValue value)
        {
            // The value must be a defined enum member, or GetField returns null. The member's
            // DescriptionAttribute text is preferred, with the member name as the fallback.
            FieldInfo fi = value.GetType().GetField(value.ToString());

            DescriptionAttribute[] attributes = (DescriptionAttribute[])fi.GetCustomAttributes(typeof(DescriptionAttribute), false);

            if (attributes.Length > 0)
                return attributes[0].Description;
            else
                return value.ToString();
        }

        //Get the logical value's description
        private string GetLogicalDescription(LogicalValue value)
        {
            // Same lookup as GetOperatorDescription, for LogicalValue members.
            FieldInfo fi = value.GetType().GetField(value.ToString());

            DescriptionAttribute[] attributes = (DescriptionAttribute[])fi.GetCustomAttributes(typeof(DescriptionAttribute), false);

            if (attributes.Length > 0)
                return attributes[0].Description;
            else
                return value.ToString();
        }
        #endregion
    }
}
