/*
 * Holds the editable set of public holidays as one root collection, loaded either in full or only
 * for holidays that start on a given day. Both loads call the same stored procedure, and the day
 * filter is applied in memory while rows are read. Save checks the edit and delete roles
 * separately, each with its own message. It then writes deletes, inserts and updates through
 * DataPortal_Update in one transaction. Lookup and removal by id scan the list in order.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Security.Principal;
using System.Security;
using Csla;
using Csla.Data;
using EltaRia.Security;
using EltaRia.BusinessLayer.Security;

namespace EltaRia.BusinessLayer.Admin
{
    [Serializable]
	public class PublicHolidays : BusinessListBase<PublicHolidays, PublicHoliday>
	{
        #region Business Methods
		
        /// <summary>
        /// Removes only the first holiday with the matching Id and does nothing if none matches.
        /// The break avoids continuing to enumerate a list that was just changed.
        /// </summary>
        public void Remove(int id)
        {
            foreach (PublicHoliday holiday in this)
            {
                if (holiday.Id == id)
                {
                    Remove(holiday);
                    break;
                }
            }
        }

        /// <summary>
        /// Linear search that returns the first matching holiday, or null when the id is absent.
        /// </summary>
        public PublicHoliday GetPublicHolidayById(int id)
        {
            foreach (PublicHoliday holiday in this)
            {
                if (holiday.Id == id)
                    return holiday;
            }
            return null;
        }

        /// <summary>
        /// Once AllowNew is set, data binding adds rows through here; the new holiday is added to
        /// the list and returned for editing.
        /// </summary>
        protected override object AddNewCore()
        {
            PublicHoliday holiday = PublicHoliday.NewPublicHoliday();
            Add(holiday);
            return holiday;
        }

        #endregion

        #region Authorization Rules

        public static bool CanAddObject()
        {
            return RoleAccess.HasRoleAccess("Add Public Holidays");
        }

        public static bool CanGetObject()
        {
            return RoleAccess.HasRoleAccess("View Public Holidays");
        }

        public static bool CanDeleteObject()
        {
            return RoleAccess.HasRoleAccess("Delete Public Holidays");
        }

        /// <summary>
        /// Because Save demands this, holding only the add role is enough to save.
        /// </summary>
        public static bool CanEditObject()
        {
           if(CanAddObject())
                return true; // User who can add can also edit.
            else
                return RoleAccess.HasRoleAccess("Edit Public Holidays");           
        }
        #endregion

        #region Factory Methods

        public static PublicHolidays GetPublicHolidays()
        {
            return DataPortal.Fetch<PublicHolidays>(new Criteria());
        }

        /// <summary>
        /// Returns only holidays whose StartDate falls on the same calendar day as date; the time
        /// part of date is ignored.
        /// </summary>
        public static PublicHolidays GetPublicHolidays(DateTime date)
        {
            return DataPortal.Fetch<PublicHolidays>(new FilterCriteria(date));
        }

        private PublicHolidays()
        { 
            this.AllowNew = true;
            /* Constructor is private to enforce the use of factory methods. */ 
        }

        #endregion

        #region Save Overrides

        /// <summary>
        /// The two checks give distinct errors. Lacking edit rights fails every save, while lacking
        /// delete rights fails only when a previously saved holiday (IsNew false) sits in
        /// DeletedList.
        /// </summary>
        public override PublicHolidays Save()
        {
            if (!CanEditObject())
                throw new SecurityException("User not authorized to save public holidays");
            if (this.DeletedList.Exists(item => !item.IsNew) && !CanDeleteObject())
                throw new SecurityException("User not authorized to delete public holidays");

            return base.Save();
        }

        protected override void DataPortal_OnDataPortalInvokeComplete(DataPortalEventArgs e)
        {
            switch (ApplicationContext.ExecutionLocation)
            { 
                case ApplicationContext.ExecutionLocations.Server:
                    break;
            }
        }
        #endregion

        #region Data Access

        [Serializable()]
        private class Criteria
        {
            public Criteria()
            { /* Nothing to add here. */ }
        }

        /// <summary>
        /// Carries the day to match, and is serializable so it can travel to a remote data portal.
        /// </summary>
        [Serializable()]
        private class FilterCriteria
        {
            private DateTime _date;

            public DateTime Date
            {
                get { return _date; }
            }

            public FilterCriteria(DateTime date)
            {
                this._date = date;
            }
        }

        /// <summary>
        /// Loads every holiday row, with change notifications suspended during the load.
        /// </summary>
        private void DataPortal_Fetch(Criteria criteria)
        {
            this.RaiseListChangedEvents = false;

            using (SqlConnection cn = new SqlConnection(Database.SWConnection))
            {
                cn.Open();

                using (SqlCommand command = cn.CreateCommand())
                {
                    command.CommandType = CommandType.StoredProcedure;
                    command.CommandText = "spSchedule_PublicHoliday_SelectAll";

                    // Load the Public Holiday list.
                    using (SafeDataReader dataReader = new SafeDataReader(command.ExecuteReader()))
                    {
                        while (dataReader.Read())
                        {
                            this.Add(PublicHoliday.GetPublicHoliday(dataReader));
                        }
                    }
                }
            }

            this.RaiseListChangedEvents = true;
        }

        /// <summary>
        /// The stored procedure takes no date parameter, so every row is read and compared here.
        /// </summary>
        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            this.RaiseListChangedEvents = false;

            using (SqlConnection cn = new SqlConnection(Database.SWConnection))
            {
                cn.Open();

                using (SqlCommand command = cn.CreateCommand())
                {
                    command.CommandType = CommandType.StoredProcedure;
                    command.CommandText = "spSchedule_PublicHoliday_SelectAll";

                    // Load the Public Holiday list.
                    using (SafeDataReader dataReader = new SafeDataReader(command.ExecuteReader()))
                    {
                        //Fixed table PublicHoliday cannot have filtered by date by default
                        while (dataReader.Read())
                        {
                            DateTime sd = Convert.ToDateTime(dataReader["StartDate"]);
                            sd.ToShortDateString();
                            DateTime date = criteria.Date;
                            // Both values are reduced to their short date text before comparing,
                            // so only the day matters. For example, a criteria value at 14:00 and
                            // a StartDate at midnight on the same day give the same text, and the
                            // row is added.
                            if (date.ToShortDateString() == Convert.ToDateTime(dataReader["StartDate"]).ToShortDateString())
                                this.Add(PublicHoliday.GetPublicHoliday(dataReader));
                        }
                    }
                }
            }

            this.RaiseListChangedEvents = true;
        }

        /// <summary>
        /// The attribute runs this inside a TransactionScope, so all holiday changes commit or roll
        /// back as one.
        /// </summary>
        [Transactional(TransactionalTypes.TransactionScope)]
        protected override void DataPortal_Update()
        {
            this.RaiseListChangedEvents = false;
            using (SqlConnection cn = new SqlConnection(Database.SWConnection))
            {
                cn.Open();
                // This method is called by the base class, which handles
                // the transaction. Since all of the objects in this collection
                // are child objects they cannot be updated directly - only
                // through the aggregate root object.

                // Delete all deleted public holiday objects, remove those in the deleted
                // from the delete list.
                foreach (PublicHoliday holiday in this.DeletedList)
                    holiday.DeleteSelf(cn);
                // Emptied after the deletes so they are not repeated on the next Save.
                this.DeletedList.Clear();

                // Unsaved holidays are inserted and the rest updated, all sharing the open
                // connection.
                foreach (PublicHoliday holiday in this)
                {
                    if (holiday.IsNew)
                        holiday.Insert(cn);
                    else
                        holiday.Update(cn);
                }
            }
            this.RaiseListChangedEvents = true;
        }
        #endregion
    }
}
