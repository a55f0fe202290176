/*
 * Holds search-field metadata for a property: the label to show, the input control, whether
 * several values may be picked, an associated data object and the comparison operator. Every
 * setter is private, so all values are fixed by the constructor and an applied instance cannot be
 * changed.
 */
using System;

namespace EltaRia.BusinessLayer.Attributes
{
    /// <summary>
    /// AllowMultiple lets a single property carry more than one instance of this attribute.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = true)]
    public class SearchCriteriaAttribute : Attribute
    {        
        private ControlType _controlType;
        private bool _multiSelect;
        private object _dataObject;
        private OperatorValue _operatorValue;
        private string _displayName = string.Empty;

        /// <summary>
        /// Arguments are stored as given, with no checks. A null displayName replaces the
        /// empty-string default.
        /// </summary>
        public SearchCriteriaAttribute(string displayName, ControlType controlType, bool multiSelect, object dataObject, OperatorValue operatorValue)
        {
            DisplayName = displayName;
            ControlType = controlType;
            MultiSelect = multiSelect;
            DataObject = dataObject;
			OperatorValue = operatorValue;
        }

        public string DisplayName
        {
            get { return this._displayName; }
            private set { this._displayName = value; }
        }

        public ControlType ControlType
        {
          get { return this._controlType; }
          private set { this._controlType = value; }
        }

        public bool MultiSelect
        {
            get { return this._multiSelect; }
            private set { this._multiSelect = value; }
        }

        public object DataObject
        {
            get { return this._dataObject; }
            private set { this._dataObject = value; }
        }

        public OperatorValue OperatorValue
        {
            get { return _operatorValue; }
            private set { _operatorValue = value; }
        }
    }
}
