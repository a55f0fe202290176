using System;
using Csla;
using Csla.Data;
using Csla.Core;
using System.Data.SqlClient;

namespace EltaRia.BusinessLayer
{
    /// <summary>
    /// Fill styles for schedule bars; the values are fixed in code and not read from the database.
    /// </summary>
    [Serializable()]
    public class TimeBarStyleList : NameValueListBase<int, string>
    {
        # region Static Methods

        /// <summary>
        /// Static cache; because the values are fixed, invalidating it only rebuilds the same
        /// eleven entries.
        /// </summary>
        private static TimeBarStyleList _list;
        /// <summary>
        /// Return the default style
        /// </summary>
        /// <returns></returns>
        public static int DefaultTime()
        {
            TimeBarStyleList list = TimeBarStyleList.GetList();
            if (list.Count > 0)
            {
                // The first entry added, key 0 "Solid Color", is the default.
                return list.Items[0].Key;
            }
            else
            {
                // With the fixed list this branch cannot be reached unless the entries below are
                // removed.
                throw new System.NullReferenceException("No times available; default time" +
                  " can not be returned");
            }
        }

        /// <summary>
        /// Returns a list of all items.
        /// </summary>
        /// <returns></returns>
        public static TimeBarStyleList GetList()
        {
            if (_list == null)
                _list = DataPortal.Fetch<TimeBarStyleList>(new Criteria(typeof(TimeBarStyleList)));
            return _list;
        }

        /// <summary>
        /// Invalidate the cache so we go back to the database.
        /// Typically called after along with a save to ensure the list is refreshed.
        /// </summary>
        public static void InvalidateCache()
        {
            _list = null;
        }

        #endregion

        #region Constructor

        private TimeBarStyleList() { /* require use of factory method */ }

        #endregion

        #region Data Access

        /// <summary>
        /// Load the list data.
        /// </summary>
        private void DataPortal_Fetch(Criteria criteria)
        {
            this.RaiseListChangedEvents = false;
            // The list is opened for writing only while the entries are added, then sealed again.
            this.IsReadOnly = false;
            // Keys run from 0 to 10 in order; stored bar settings refer to them, so existing keys
            // must not be renumbered.
            Add(new NameValuePair(0, "Solid Color"));
            Add(new NameValuePair(1, "Gradient Fill"));
            Add(new NameValuePair(2, "Thin Thatch"));
            Add(new NameValuePair(3, "Medium Thatch"));
            Add(new NameValuePair(4, "Thick Thatch"));
            Add(new NameValuePair(5, "Back Diagonal Lines"));
            Add(new NameValuePair(6, "Forward Diagonal Lines"));
            Add(new NameValuePair(7, "Diagonal Cross Lines"));
            Add(new NameValuePair(8, "Vertical Lines"));
            Add(new NameValuePair(9, "Horizontal Lines"));
            Add(new NameValuePair(10, "Cross Lines"));
            this.IsReadOnly = true;
            this.RaiseListChangedEvents = true;
        }

        #endregion
    }
}
