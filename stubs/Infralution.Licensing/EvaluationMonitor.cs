// Stand-in for the Infralution.Licensing licence library: the evaluation (trial) monitor, written from the
// calls in 016's License.cs and the evaluation dialog. The trial's first-use date, last-use date and
// usage count are kept in the current user's registry (Mono's file-backed registry here).
using System;
using System.Globalization;
using Microsoft.Win32;

namespace Infralution.Licensing.Forms
{
    /// <summary>Keeps track of how long and how often an unlicensed product has been used.</summary>
    public abstract class EvaluationMonitor
    {
        /// <summary>The day the product was first used.</summary>
        public abstract DateTime FirstUseDate { get; }

        /// <summary>The number of times the product has been started, this start included.</summary>
        public abstract int UsageCount { get; }

        /// <summary>
        /// True when the kept trial data can't be trusted: it can't be read, or the clock now stands before
        /// the first or last recorded use.
        /// </summary>
        public abstract bool Invalid { get; }

        /// <summary>The number of days since the first use, the first day counting as day 1.</summary>
        public int DaysInUse
        {
            get { return (DateTime.Today - FirstUseDate.Date).Days + 1; }
        }
    }

    /// <summary>An evaluation monitor that keeps its data under HKEY_CURRENT_USER\Software\{keyName}.</summary>
    public class RegistryEvaluationMonitor : EvaluationMonitor
    {
        private const string DateFormat = "yyyy-MM-dd";
        private readonly DateTime _firstUseDate;
        private readonly int _usageCount;
        private readonly bool _invalid;

        /// <summary>Reads the trial data kept under the key, records this use and writes it back.</summary>
        public RegistryEvaluationMonitor(string keyName)
        {
            DateTime today = DateTime.Today;
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\" + keyName))
            {
                object firstUse = key.GetValue("FirstUseDate");
                if (firstUse == null)
                {
                    _firstUseDate = today;
                    _usageCount = 1;
                    key.SetValue("FirstUseDate", today.ToString(DateFormat, CultureInfo.InvariantCulture));
                }
                else
                {
                    DateTime lastUse;
                    int usage;
                    _invalid = !DateTime.TryParseExact(firstUse.ToString(), DateFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out _firstUseDate)
                        | !DateTime.TryParseExact(Convert.ToString(key.GetValue("LastUseDate")), DateFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out lastUse)
                        | !int.TryParse(Convert.ToString(key.GetValue("UsageCount")), NumberStyles.None, CultureInfo.InvariantCulture, out usage);
                    _invalid = _invalid || today < _firstUseDate || today < lastUse;
                    _usageCount = usage + 1;
                    // A clock turned back is not recorded as a use, so the last use keeps its later date.
                    if (_invalid)
                        return;
                }
                key.SetValue("LastUseDate", today.ToString(DateFormat, CultureInfo.InvariantCulture));
                key.SetValue("UsageCount", _usageCount.ToString(CultureInfo.InvariantCulture));
            }
        }

        public override DateTime FirstUseDate
        {
            get { return _firstUseDate; }
        }

        public override int UsageCount
        {
            get { return _usageCount; }
        }

        public override bool Invalid
        {
            get { return _invalid; }
        }
    }
}
