// Stand-in for the Csla business-object library: a date that may be empty, read from and
// shown as text, written from the calls in EltaRia.WindowsUI and EltaRia.BusinessLayer.
using System;
using System.Globalization;

namespace Csla
{
    /// <summary>
    /// A date that may be empty. An empty date shows as empty text, goes to the database as NULL and, in
    /// comparisons, counts as the earliest date (EmptyIsMin, the default) or the latest one.
    /// </summary>
    [Serializable]
    public struct SmartDate : IComparable, IComparable<SmartDate>, IEquatable<SmartDate>
    {
        private DateTime _date;
        private bool _emptyIsMax;
        private string _format;

        public SmartDate(bool emptyIsMin)
        {
            _emptyIsMax = !emptyIsMin;
            _format = null;
            _date = emptyIsMin ? DateTime.MinValue : DateTime.MaxValue;
        }

        public SmartDate(DateTime value)
            : this(value, true)
        {
        }

        public SmartDate(DateTime value, bool emptyIsMin)
            : this(emptyIsMin)
        {
            _date = value;
        }

        public SmartDate(string value)
            : this(value, true)
        {
        }

        public SmartDate(string value, bool emptyIsMin)
            : this(emptyIsMin)
        {
            Text = value;
        }

        public bool EmptyIsMin
        {
            get { return !_emptyIsMax; }
        }

        private DateTime EmptyDate
        {
            get { return _emptyIsMax ? DateTime.MaxValue : DateTime.MinValue; }
        }

        public bool IsEmpty
        {
            get { return _date == EmptyDate; }
        }

        /// <summary>The date; an empty date gives DateTime.MinValue, or MaxValue when empty is the latest.</summary>
        public DateTime Date
        {
            get { return _date; }
            set { _date = value; }
        }

        /// <summary>The format of Text; "d" (the short date) unless set.</summary>
        public string FormatString
        {
            get { return _format ?? "d"; }
            set { _format = value; }
        }

        /// <summary>The date as text in FormatString; empty text for an empty date. Setting empty text empties it.</summary>
        public string Text
        {
            get { return IsEmpty ? string.Empty : _date.ToString(FormatString); }
            set { _date = StringToDate(value, EmptyIsMin); }
        }

        /// <summary>The value for a database parameter: DBNull for an empty date.</summary>
        public object DBValue
        {
            get { return IsEmpty ? (object)DBNull.Value : _date; }
        }

        private static DateTime StringToDate(string value, bool emptyIsMin)
        {
            if (string.IsNullOrEmpty(value) || value.Trim().Length == 0)
                return emptyIsMin ? DateTime.MinValue : DateTime.MaxValue;
            DateTime result;
            if (DateTime.TryParse(value, CultureInfo.CurrentCulture, DateTimeStyles.None, out result))
                return result;
            throw new ArgumentException("String value can not be converted to a date: " + value);
        }

        public override string ToString()
        {
            return Text;
        }

        public int CompareTo(SmartDate other)
        {
            if (IsEmpty && other.IsEmpty)
                return 0;
            return Date.CompareTo(other.Date);
        }

        int IComparable.CompareTo(object obj)
        {
            if (obj is SmartDate)
                return CompareTo((SmartDate)obj);
            if (obj is DateTime)
                return CompareTo(new SmartDate((DateTime)obj, EmptyIsMin));
            throw new ArgumentException("Value is not a SmartDate");
        }

        public bool Equals(SmartDate other)
        {
            return CompareTo(other) == 0;
        }

        public override bool Equals(object obj)
        {
            if (obj is SmartDate)
                return Equals((SmartDate)obj);
            if (obj is DateTime)
                return Equals(new SmartDate((DateTime)obj, EmptyIsMin));
            if (obj is string)
                return Equals(new SmartDate((string)obj, EmptyIsMin));
            return false;
        }

        public override int GetHashCode()
        {
            return IsEmpty ? 0 : _date.GetHashCode();
        }

        public static bool operator ==(SmartDate a, SmartDate b) { return a.Equals(b); }
        public static bool operator !=(SmartDate a, SmartDate b) { return !a.Equals(b); }
        public static bool operator ==(SmartDate a, DateTime b) { return a.Equals(b); }
        public static bool operator !=(SmartDate a, DateTime b) { return !a.Equals(b); }
        public static bool operator ==(SmartDate a, string b) { return a.Equals(b); }
        public static bool operator !=(SmartDate a, string b) { return !a.Equals(b); }
        public static bool operator >(SmartDate a, SmartDate b) { return a.CompareTo(b) > 0; }
        public static bool operator <(SmartDate a, SmartDate b) { return a.CompareTo(b) < 0; }
        public static bool operator >=(SmartDate a, SmartDate b) { return a.CompareTo(b) >= 0; }
        public static bool operator <=(SmartDate a, SmartDate b) { return a.CompareTo(b) <= 0; }
    }
}
