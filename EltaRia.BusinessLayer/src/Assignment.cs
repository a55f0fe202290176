using System;
using System.Data;
using System.Data.SqlClient;
using EltaRia.BusinessLayer.Admin;
using Csla;

namespace EltaRia.BusinessLayer
{
    /// <summary>
    /// Works out working hours between two moments, using the practice's day settings, and saves
    /// time rows.
    /// </summary>
    static internal class Assignment
    {

        public static double GetWorkHours(DateTime startDate, DateTime endDate)
        {
            // note that this does *not* include leave.

            double workStartTime;
            double workEndTime;
            double breakStartTime;
            double breakEndTime;
            double hours = 0;

            Practice p = Practice.GetPractice();
            workStartTime = p.ResourceStart;
            workEndTime = p.ResourceEnd;
            breakStartTime = p.ResourceBreakStart;
            breakEndTime = p.ResourceBreakEnd;
            // Time before the working day's start or after its end is not working time.
            startDate = startDate.Date.AddMinutes(Math.Min(Math.Max(startDate.TimeOfDay.TotalMinutes, workStartTime), workEndTime));
            endDate = endDate.Date.AddMinutes(Math.Min(Math.Max(endDate.TimeOfDay.TotalMinutes, workStartTime), workEndTime));

            // if the period is on a single day, then just get the end date/time minus the start date/time
            if (startDate.Date == endDate.Date)
            {
                // if the day is not a work day, then return 0 hours
                if (IsWorkDay(startDate))
                {
                    // if the period lies entirely outside the lunch break, then just return the time between start and end
                    if (endDate.TimeOfDay.TotalMinutes <= breakStartTime || startDate.TimeOfDay.TotalMinutes >= breakEndTime)
                    {
                        // not worrying about lunch
                        return endDate.Subtract(startDate).TotalHours;
                    }
                    // else strip out the lunch break

                    // Start by removing the whole lunch break
                    hours = endDate.Subtract(startDate).TotalHours - BreakHours(breakStartTime, breakEndTime);

                    // If they start during lunch, add back the part of the break before the start
                    if (startDate.TimeOfDay.TotalMinutes > breakStartTime
                        && startDate.TimeOfDay.TotalMinutes < breakEndTime)
                    {
                        double hoursMins = startDate.TimeOfDay.TotalMinutes - breakStartTime;
                        double hoursFraction = hoursMins / 60;
                        hours += hoursFraction;
                    }

                    // If they finish during lunch, add back the part of the break after the end
                    if (endDate.TimeOfDay.TotalMinutes > breakStartTime
                        && endDate.TimeOfDay.TotalMinutes < breakEndTime)
                    {
                        double hoursMins = breakEndTime - endDate.TimeOfDay.TotalMinutes;
                        double hoursFraction = hoursMins / 60;
                        hours += hoursFraction;
                    }
                    return hours;
                }
            }
            else // otherwise calculate each day until the end day
            {
                // Calc hours on the start date
                if (IsWorkDay(startDate))
                {
                    // On the start day, time is counted from the start time until the end of the
                    // working day.
                    hours += GetHours(startDate, true, workStartTime, workEndTime, breakStartTime, breakEndTime);
                }

                // Calc hours on the end date
                if (IsWorkDay(endDate))
                {
                    hours += GetHours(endDate, false, workStartTime, workEndTime, breakStartTime, breakEndTime);
                }

                // Add whole days in between start and finish
                double d = endDate.Date.Subtract(startDate.Date).Days;
                // Only the days strictly between start and end count as full days; adjacent dates
                // add none.
                if (d > 1)
                {
                    for (int i = 1; i < d; i++)
                    {
                        // AddDays keeps the start time of day, but only the date matters for the
                        // working-day check.
                        DateTime travelDate = startDate.AddDays(i);
                        if (IsWorkDay(travelDate))
                        {
                            hours += TotalHoursInDay(workStartTime, workEndTime, breakStartTime, breakEndTime);
                        }
                    } //for
                } //if
            } //if
            return hours;
        }
        private static double GetHours(DateTime theDate, bool atStart, double workStartTime, double workEndTime,
                double breakStartTime, double breakEndTime)
        {
            double timeOnDay = Convert.ToDouble(theDate.TimeOfDay.TotalMinutes);
            double hours;

            // if it is the start date
            if (atStart == true)
            {
                // Example: starting at 10:00 (600) with the day ending at 17:00 (1020) gives 7
                // hours, less lunch.
                hours = (workEndTime - timeOnDay) / 60;
                if (timeOnDay < breakEndTime)
                {
                    // if they're starting before the end of the lunch break then
                    // subtract the lunch time from their total hours.
                    hours -= BreakHours(breakStartTime, breakEndTime);
                }
                if (timeOnDay > breakStartTime && timeOnDay < breakEndTime)
                {
                    // if they're beginning during the lunch break then
                    // add the lunch time to their total hours.
                    double hoursMins = timeOnDay - breakStartTime;
                    double hoursFraction = hoursMins / 60;
                    hours += hoursFraction;
                }
            }
            else // else it is the end date
            {
                // GetWorkHours has already kept the moment within the working day, so this is
                // never negative.
                hours = (timeOnDay - workStartTime) / 60;
                if (timeOnDay > breakStartTime)
                {
                    // if they're finishing after the start of the lunch break
                    // subtract the lunch time from their total hours.
                    hours -= BreakHours(breakStartTime, breakEndTime);
                }
                if (timeOnDay > breakStartTime && timeOnDay < breakEndTime)
                {
                    // if they're finishing during the lunch break then
                    // add the lunch time to their total hours.
                    double hoursMins = breakEndTime - timeOnDay;
                    double hoursFraction = hoursMins / 60;
                    hours += hoursFraction;
                }
            }
            return hours;
        }
        private static double BreakHours(double breakStartTime, double breakEndTime)
        {
            double divisor = breakEndTime - breakStartTime;
            double hours = divisor / 60;
            return hours;
        }
        private static double TotalHoursInDay(double workStartTime, double workEndTime,
                double breakStartTime, double breakEndTime)
        {
            // Example: 09:00 to 17:00 with a one-hour lunch gives (480 - 60) / 60 = 7 hours.
            double divisor = (workEndTime - workStartTime) - (breakEndTime - breakStartTime);
            double hours = divisor / 60;
            return hours;
        }
        private static bool IsWorkDay(DateTime theDate)
        {
            // public holidays are not work days
            if (IsPublicHoliday(theDate)) { return false; }

            // weekends are not work days
            switch (theDate.DayOfWeek)
            {
                case DayOfWeek.Sunday:
                    return false;
                case DayOfWeek.Saturday:
                    return false;
                default:
                    // a normal work day.
                    break;
            } //switch
            return true;
        }
        private static bool IsPublicHoliday(DateTime theDate)
        {
            // Fetches the holidays for each date checked, so long periods make one query per day.
            PublicHolidays pubHols = PublicHolidays.GetPublicHolidays(theDate);
            if (pubHols.Count > 0)
            {
                return true;
            }
            return false;
        }

        public static DateTime GetDefaultAssignedDate()
        {
            return DateTime.Today;
        }

        #region saving related stuff

        public static byte[] AddAssignment(SqlConnection cn,
            int projectId, int resourceId, SmartDate scheduledStart, SmartDate scheduledEnd,
            decimal workingHours, decimal workingValue, byte[] timestamp, out int newId)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandText = "spSchedule_Time_Insert";
                // output parameters
                SqlParameter param = new SqlParameter("@NewId", SqlDbType.Int);
                param.Direction = ParameterDirection.Output;
                cm.Parameters.Add(param);

                byte[] lastChanged = DoAddUpdate(cm, projectId, resourceId, scheduledStart, scheduledEnd,
                           workingHours, workingValue);
                newId = (int)param.Value;
                return lastChanged;
            }
        }

        public static byte[] UpdateAssignment(SqlConnection cn,
            int timeId, int projectId, int resourceId, 
            SmartDate scheduledStart, SmartDate scheduledEnd,
            decimal workingHours,decimal workingValue, 
            byte[] timestamp)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandText = "spSchedule_Time_Update";
                cm.Parameters.AddWithValue("@ID", timeId);
                cm.Parameters.AddWithValue("@LastChanged", timestamp);
                
                return DoAddUpdate(cm, projectId, resourceId, scheduledStart, scheduledEnd,
                           workingHours,workingValue);
            }
        }
		
        private static byte[] DoAddUpdate(SqlCommand cm,
            int projectId, int resourceId, SmartDate scheduledStart, SmartDate scheduledEnd,
            decimal workingHours,decimal workingValue)
        {
            cm.CommandType = CommandType.StoredProcedure;
            cm.Parameters.AddWithValue("@JobID", projectId);
            cm.Parameters.AddWithValue("@ResourceId", resourceId);
            // The task id is always sent as zero.
            cm.Parameters.AddWithValue("@TaskID", 0);
            cm.Parameters.AddWithValue("@ScheduleStartDate", scheduledStart.DBValue);
            cm.Parameters.AddWithValue("@ScheduleEndDate", scheduledEnd.DBValue);
            cm.Parameters.AddWithValue("@WorkingHours", workingHours);
            cm.Parameters.AddWithValue("@WorkingValue", workingValue);
            SqlParameter param = new SqlParameter("@NewLastChanged", SqlDbType.Timestamp);
            param.Direction = ParameterDirection.Output;
            cm.Parameters.Add(param);

            cm.ExecuteNonQuery();

            // The new row version is returned so the caller's next update carries the current
            // concurrency stamp.
            return (byte[])cm.Parameters["@NewLastChanged"].Value;
        }

        public static void RemoveAssignment(SqlConnection cn, int timeId)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "spSchedule_Time_Delete";
                cm.Parameters.AddWithValue("@ID", timeId);
                cm.ExecuteNonQuery();
            }
        }
        #endregion
    }
}
