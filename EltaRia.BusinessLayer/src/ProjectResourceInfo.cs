/*
 * Read-only view of one resource's scheduled time on a project, built by GetResource from the
 * reader's current row and identified by its time entry id. The schedule start and end columns are
 * each read twice: once as dates and once as copies that the time properties render as short time
 * text.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Security;
using EltaRia.BusinessLayer.Security;
using Csla;
using Csla.Data;

namespace EltaRia.BusinessLayer
{
	[Serializable]
	public class ProjectResourceInfo : ReadOnlyBase<ProjectResourceInfo>
	{
		private int _timeId;
		private int _resourceId;
		private string _firstName = string.Empty;
		private string _lastName = string.Empty;
		private SmartDate _scheduledStart;
		private SmartDate _scheduledEnd;
        private SmartDate _scheduledTimeStart;
        private SmartDate _scheduledTimeEnd;
		private decimal _workingHours;
		private decimal _workingValue;

		public int TimeId
		{
			get { return _timeId; }
		}
		public int ResourceId
		{
			get { return _resourceId; }
		}
		public string FirstName
		{
			get { return _firstName; }
		}
		public string LastName
		{
			get { return _lastName; }
		}
		public string FullName
		{
			get
			{
				// Uses the overload of CanReadProperty that returns a bool, so if either name is
				// denied the getter throws SecurityException with a fixed message. When both are
				// allowed, the result is first and last name joined by a space; for example,
				// "First" and "Last" give "First Last".
				if (CanReadProperty("FirstName") &&
					CanReadProperty("LastName"))
				{
					return string.Format("{0} {1}", FirstName, LastName);
				}
				else
				{
					throw new SecurityException("Property read not allowed");
				}
			}
		}
		public SmartDate ScheduledStart
		{
			get
			{
				CanReadProperty(true);
				return _scheduledStart;
			}
		}
		public SmartDate ScheduledEnd
		{
			get
			{
				CanReadProperty(true);
				return _scheduledEnd;
			}
		}
        public string ScheduledTimeStart
        {
            get
            {
                CanReadProperty(true);
                // Setting FormatString to "t" before reading Text renders the value in the
                // culture's short time pattern, so only the time of day is returned.
                _scheduledTimeStart.FormatString = "t";
                return _scheduledTimeStart.Text;
            }
        }
        public string ScheduledTimeEnd
        {
            get
            {
                CanReadProperty(true);
                _scheduledTimeEnd.FormatString = "t";
                return _scheduledTimeEnd.Text;
            }
        }
		public decimal WorkingHours
		{
			get
			{
				CanReadProperty(true);
				return _workingHours;
			}
		}
		public decimal WorkingValue
		{
			get
			{
				CanReadProperty(true);
				return _workingValue;
			}
		}

		protected override object GetIdValue()
		{
			return _timeId;
		}

		/// <summary>
		/// Returns only the first name, unlike FullName.
		/// </summary>
		public override string ToString()
		{
			return _firstName;
		}

		#region Constructors
		private ProjectResourceInfo() { }

		private ProjectResourceInfo(SafeDataReader dr)
		{
			Fetch(dr);
		}

		internal static ProjectResourceInfo GetResource(SafeDataReader dr)
		{
			return new ProjectResourceInfo(dr);
		}

		private void Fetch(SafeDataReader dr)
		{
			_timeId = dr.GetInt32("TimeID");
			_resourceId = dr.GetInt32("ResourceID");
			_lastName = dr.GetString("LastName");
			_firstName = dr.GetString("FirstName");
			_scheduledStart = dr.GetSmartDate("ScheduleStartDate");
			_scheduledEnd = dr.GetSmartDate("ScheduleEndDate");
            // Read from the same columns as the two lines above. These separate copies are the
            // ones the time properties reformat to time-only text.
            _scheduledTimeStart = dr.GetSmartDate("ScheduleStartDate");
            _scheduledTimeEnd = dr.GetSmartDate("ScheduleEndDate");
			_workingHours = dr.GetDecimal("WorkingHours");
			_workingValue = dr.GetDecimal("WorkingValue");
		}
		#endregion
	}
}
