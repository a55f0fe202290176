/*
 * Provides a cached, read-only list of the 48 half-hour times in a day, keyed by minutes since
 * midnight and shown as short time strings. GetList builds the list through the data portal only
 * when the static cache is empty; InvalidateCache makes the next call rebuild it.
 */
using System;
using Csla;

namespace EltaRia.BusinessLayer
{
    [Serializable]
	public class TimeList : NameValueListBase<int, string>
    {
        private static TimeList _list;

        /// <summary>
        /// Returns the first key, which is 0 (midnight) after a normal fetch; an empty list throws
        /// instead.
        /// </summary>
        public static int DefaultTime()
        {
            TimeList list = GetList();
            if (list.Count > 0)
                return list.Items[0].Key;
            else
                throw new NullReferenceException("No times available; default time can not be returned");
        }

        public static TimeList GetList()
        {
            if (_list == null)
            {
                _list = DataPortal.Fetch<TimeList>(new Criteria(typeof(TimeList)));
            }
            return _list;
        }

        public static void InvalidateCache()
        {
            _list = null;
        }

        private TimeList()
        {
            /* Require use of factory method */
        }

        private void DataPortal_Fetch(Criteria criteria)
        {
            DateTime startTime = new DateTime(DateTime.Today.Year, DateTime.Today.Month, DateTime.Today.Day, 0, 0, 0);
            this.IsReadOnly = false;

            // Thirty-minute steps from midnight give keys 0, 30, … 1410 (23:30), formatted in the
            // current culture.
            for (int i = 0; i < 48; i++)
            {
                string formattedTime = startTime.ToShortTimeString();
                this.Add(new NameValuePair(Convert.ToInt32(startTime.TimeOfDay.TotalMinutes), formattedTime));
                startTime = startTime.AddMinutes(30);
            }

            this.IsReadOnly = true;
            RaiseListChangedEvents = true;
        }
    }
}
