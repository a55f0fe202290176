#region Using directives
using System;
using System.Collections;
using System.ComponentModel;
using Infragistics.Shared;
using System.Windows.Forms;

#endregion // Using directives

namespace Infragistics.Win.UltraWinSchedule
{
    /// <summary>
    /// An <see cref="AppointmentEnumerator"/> that uses the underlying collection to return the list of appointments.
    /// </summary>
    public class AppointmentEnumerator : DisposableObjectEnumeratorBase
    {
        internal AppointmentEnumerator(AppointmentsCollection appointments)
            : base(appointments)
        {
        }

        internal AppointmentEnumerator(SelectedAppointmentsCollection appointments)
            : base(appointments)
        {
        }

        /// <summary>
        /// Gets the <see cref="Appointment"/> at the current position of the enumerator.
        /// </summary>
        public Appointment Current
        {
            get
            {
                return (Appointment)((IEnumerator)this).Current;
            }
        }
    }

    /// <summary>
    /// A collection of <see cref="Appointment" /> instances that exist in a range of dates. 
    /// </summary>
    /// <remarks>
    /// <p class="body">This is a read-only collection. You cannot add, remove, or modify 
    /// items within this collection.  You can, however, use the <see cref="AppointmentsSubsetCollection.Clear" />
    /// method to remove all appointments in this collection.</p>
    /// </remarks>
    /// <seealso cref="UltraCalendarInfo.GetAppointmentsSubset(DateTime,DateTime,RecurrenceEditType)"/>
    /// <seealso cref="UltraCalendarInfo.GetAppointmentsSubset(DateTime,DateTime,Owner[],RecurrenceEditType)"/>
    /// <seealso cref="UltraCalendarInfo.GetAppointmentsSubset(DateTime,DateTime,bool,bool,RecurrenceEditType)"/>
    /// <seealso cref="UltraCalendarInfo.GetAppointmentsSubsetByDate(DateTime,DateTime,RecurrenceEditType)"/>
    /// <seealso cref="UltraCalendarInfo.GetAppointmentsSubsetByDate(DateTime,DateTime,Owner[],RecurrenceEditType)"/>
    /// <seealso cref="UltraCalendarInfo.GetAppointmentsSubsetByDate(DateTime,DateTime,bool,bool,RecurrenceEditType)"/>
    public class AppointmentsSubsetCollection : SubObjectsCollectionBase
    {
        #region Fields

        private UltraCalendarInfo owningCalendarInfo = null;
        private int initialCapacity = 50;

        /// <summary>
        /// Both bounds are inclusive of whole days when adjustDates was set: the start is forced to
        /// the earliest time of its day and the end to the latest time of its day.
        /// </summary>
        private DateTime subsetStartDate;
        private DateTime subsetEndDate;

        /// <summary>
        /// Starts at 0, so the first access compares it against the live appointments version and
        /// normally rebuilds the list.
        /// </summary>
        private int appointmentsCollectionVersion = 0;
        /// <summary>
        /// Last owner-visibility version seen; it only matters when specificOwners is null, because
        /// an explicit owner list ignores visibility.
        /// </summary>
        private int ownersVisibilityVersion;

        private bool includeNonVisibleOwners;
        private bool includeVisibleOwners;

        /// <summary>
        /// When non-null, this fixed list replaces the visible and non-visible flags entirely.
        /// </summary>
        private Owner[] specificOwners;
        #endregion // Fields
        #region Constructors 

        /// <summary>
        /// Defaults to visible owners only, with no explicit owner list.
        /// </summary>
        internal AppointmentsSubsetCollection(UltraCalendarInfo owningCalendarInfo,
            DateTime subsetStartDate, DateTime subsetEndDate, bool adjustDates)
            : this(owningCalendarInfo, subsetStartDate, subsetEndDate, adjustDates,
            true, false, null)
        {
        }

        internal AppointmentsSubsetCollection(UltraCalendarInfo owningCalendarInfo,
            DateTime subsetStartDate, DateTime subsetEndDate, bool adjustDates,
            bool includeVisibleOwners, bool includeNonVisibleOwners, Owner [] specificOwners)
        {
            this.owningCalendarInfo = owningCalendarInfo;

            // adjust the dates to maintain consistency.
            // for example - if the user asks for all appointments between 3/15/05 and 5/15/05,
            // they are really asking for all appointments between 3/15/05 12:00 am and 5/16/05
            // 12:00 am.
            //
            // before adding these fields (and interpreting the dates in that way), when the code
            // would query just the HashMap for all of the appointments, the returned appointments
            // would vary depending on what time of day the calendar info object was actually
            // created.
            //
            if (adjustDates)
            {
                // With adjustment, a request for 3/15 to 5/15 covers 3/15 at the start of the day
                // through the end of 5/15, whatever time of day the arguments carried.
                this.subsetStartDate = UltraCalendarInfo.ForceEarliestTimeOfDay(subsetStartDate);
                this.subsetEndDate = UltraCalendarInfo.ForceLatestTimeOfDay(subsetEndDate);
            }
            else
            {
                this.subsetStartDate = subsetStartDate;
                this.subsetEndDate = subsetEndDate;
            }

            this.includeVisibleOwners = includeVisibleOwners;
            this.includeNonVisibleOwners = includeNonVisibleOwners;
            this.specificOwners = specificOwners;
        }
        #endregion // Constructors

        #region Properties

        /// <summary>
        /// Gets the number of elements actually contained in the collection. 
        /// This property is read-only.
        /// </summary>
        public override int Count
        {
            // Count is rebuilt first so that it always matches what the indexer and the enumerator
            // return.
            get
            {
                // make sure that we're up to date
                //
                this.VerifyCollectionIsUpToDate();

                return base.Count;
            }
        }

        #region InitialCapacity

        /// <summary>
        /// This is only used internally - the user doesn't have the ability to set the initial capacity either
        /// in the UltraCalendarInfo or here - it's just hard-coded to 50.
        /// </summary>
        /// <remarks>
        /// <p class="note"><b>Note:</b> The purpose of this property is to facilitate serialization. In general, property procedures intended to support serialization should not be called directly from code.</p>
        /// </remarks>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        protected override int InitialCapacity
        {
            get
            {
                return this.initialCapacity;
            }
        }
        #endregion InitialCapacity

        #region CalendarInfo

        /// <summary>
        /// Gets the associated UltraCalendarInfo
        /// </summary>
        /// <remarks>
        /// <p class="note"><b>Note:</b> The purpose of this property is to facilitate serialization. In general, property procedures intended to support serialization should not be called directly from code.</p>
        /// </remarks>
		[EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable( false )]
        public UltraCalendarInfo CalendarInfo
        {
            get { return this.owningCalendarInfo; }
        }
        #endregion CalendarInfo

        #endregion Properties

        #region Methods

        #region Public

        #region Clear

        /// <summary>
        /// Clears the collection and removes all items
        /// </summary>
        /// <remarks>
        /// <p class="body">Note: This method will remove the appointments from the <see cref="UltraCalendarInfo"/> collection as well.</p>
        /// </remarks>
        public void Clear()
        {
            // verify our contents are up to date
            //
            this.VerifyCollectionIsUpToDate();
            
            // Walks backwards so that each Remove on the calendar's Appointments, which bumps its
            // version, never shifts an index not yet visited.
            for (int i = this.Count - 1; i >= 0; i--)
            {
                // remove the associated appointments from the calendar info's appointments
                //
                this.owningCalendarInfo.Appointments.Remove(this[i]);
            }

            // The calendar removals change the appointments version, so the next access still
            // rebuilds from the calendar, which now holds none of these items.
            this.InternalClear();
        }
        #endregion // Clear

        #region GetEnumerator

        /// <summary>
        /// Returns an enumerator that can iterate through the collection
        /// </summary>
        /// <returns>An <see cref="AppointmentSubsetEnumerator"/> that can iterate through the collection</returns>
        public AppointmentSubsetEnumerator GetEnumerator()
        {
            // verify our contents are up to date
            //
            this.VerifyCollectionIsUpToDate();

            return new AppointmentSubsetEnumerator(this);
        }
        #endregion GetEnumerator

        #region Index

        /// <summary>
        /// Gets the item at the specified index in the collection
        /// </summary>
        /// <param name="index">position into the collection</param>
        /// <returns>The <see cref="Appointment"/> at the specified index in the collection</returns>
        public Appointment this[int index]
        {
            get
            {
                // verify our contents are up to date
                //
                this.VerifyCollectionIsUpToDate();

                return (Appointment)this.GetItem(index);
            }
        }
        #endregion // Index

        #region RemoveAt

        /// <summary>
        /// Removes the <see cref="Appointment"/> at the specified index from the <see cref="AppointmentsSubsetCollection"/>.
        /// </summary>
        /// <param name="index">The zero-based index of the <see cref="Appointment"/> to remove.</param>
        /// <remarks>
        /// <p class="body">Note: This method will remove the appointment from the <see cref="UltraCalendarInfo"/> collection as well.</p>
        /// </remarks>
        public void RemoveAt(int index)
        {
			// Like the other members, this refreshes the list first, so the index refers to the
			// current contents.
			this.VerifyCollectionIsUpToDate();
			Appointment _Appointment = (Appointment)this.GetItem(index);

            // remove the associated appointments from the calendar info's appointments
            //
            this.owningCalendarInfo.Appointments.Remove(_Appointment);

            // The calendar removal already changed the appointments version, so a later access
            // rebuilds the list anyway.
            this.InternalRemove(index);
        }
        
        /// <summary>
        /// Removes the first occurrence of a specific object from the <see cref="AppointmentsSubsetCollection"/>.
        /// </summary>
        /// <param name="value">The <see cref="Appointment"/> to remove from the <see cref="AppointmentsSubsetCollection"/>.</param>
		/// <remarks>
		/// <p class="body">Note: This method will remove the appointment from the <see cref="UltraCalendarInfo"/> collection as well.</p>
		/// </remarks>
        public void Remove(Appointment value)
        {
            // verify our contents are up to date
            //
            this.VerifyCollectionIsUpToDate();

            // remove the associated appointments from the calendar info's appointments
            //
            this.owningCalendarInfo.Appointments.Remove(value);

			// The local list is updated as well, so this instance reflects the removal even before
			// the next version check.
			this.InternalRemove( value );
        }
        #endregion // RemoveAt

        #region CopyTo

        /// <summary>
        /// Copies the <see cref="Appointment"/> items of the collection into the specified array, starting at the specified index.
        /// </summary>
        /// <param name="array">The destination array.</param>
        /// <param name="index">The zero-based index in array at which copying begins.</param>
        public void CopyTo(Appointment[] array, int index)
        {
            // The cast selects the Array overload, which refreshes the list before copying.
            this.CopyTo((Array)array, index);
        }
        #endregion // CopyTo

        #endregion Public

        #region Protected

        /// <summary>
        /// Gets a value indicating whether the <see cref="AppointmentsSubsetCollection"/> is read-only.
        /// </summary>
        public override bool IsReadOnly
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Copies the elements of the <see cref="AppointmentsSubsetCollection"/> to an <see cref="System.Array"/>, starting at a particular <see cref="System.Array"/> index.
        /// </summary>
        /// <param name="array">The one-dimensional <see cref="System.Array"/> that is the destination of the elements copied from AppointmentsSubsetCollection. The <see cref="System.Array"/> must have zero-based indexing.</param>
        /// <param name="index">The zero-based index in array at which copying begins.</param>
        public override void CopyTo(Array array, int index)
        {
            // verify our contents are up to date
            //
            this.VerifyCollectionIsUpToDate();

            base.CopyTo(array, index);
        }

        /// <summary>
        /// SubObjectsCollectionBase implementation which returns a new instance of a typesafe array
        /// </summary>
        /// <returns>A new typesafe (<see cref="Appointment"/>) array instance</returns>
        protected override object[] CreateArray()
        {
            // Count triggers a refresh, so the array is sized to the current subset.
            return new Appointment[this.Count];
        }

        /// <summary>
        /// Gets or sets an array of all of the items in the collection
        /// </summary>
        /// <returns>An array of items in the collection</returns>
		/// <remarks>
		/// <p class="note"><b>Note:</b> The purpose of this property is to facilitate serialization. In general, property procedures intended to support serialization should not be called directly from code.</p>
		/// </remarks>
        public override object[] All
        {
            get
            {
                // verify our contents are up to date
                //
                this.VerifyCollectionIsUpToDate();

                return base.All;
            }
            set
            {
                // this property shouldn't be settable
                //
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Searches for the specified <see cref="Appointment"/> and returns the zero-based index of the first occurrence
        /// within the entire <see cref="AppointmentsSubsetCollection"/>
        /// </summary>
        /// <param name="obj">The <see cref="Appointment"/> to locate in the <see cref="AppointmentsSubsetCollection"/>.
        /// The value can be null.</param>
        /// <returns>The zero-based index of the first occurrence of value within the entire <see cref="DisposableObjectCollectionBase"/> , if found;
        /// otherwise, -1.</returns>
        public override int IndexOf(object obj)
        {
            this.VerifyCollectionIsUpToDate();
            // The underlying list is searched directly, after refreshing, because the base lookup
            // would not refresh it.
            return this.List.IndexOf(obj);
        }

        #endregion

        #region Private

        #region VerifyCollectionIsUpToDate

        /// <summary>
        /// Rebuilds the subset when the calendar's appointments changed, or, with no explicit owner
        /// list, when owner visibility changed; otherwise the cached list is kept.
        /// </summary>
        private void VerifyCollectionIsUpToDate()
        {
            // don't have to recalculate if the appointment version numbers match
            //
            if (this.appointmentsCollectionVersion != this.owningCalendarInfo.Appointments.Version ||
                // or if the owners version numbers match (can skip this check if we're using an
                // override list of owners
                (this.specificOwners == null &&
                this.ownersVisibilityVersion != this.owningCalendarInfo.Owners.VersionOwnerVisibility)
                )
            {
                // clear the appointments collection
                //
                this.InternalClear();

                // determine the specific owners - if we are only using visible owners or only
                // non-visible owners, this may return null (need to use all owners - both visible
                // and non-visible)
                //
                Owner[] owners = null;

                // this is a flag that will be used to determine whether we should call our method
                // which also retrieves non-recurring events
                //
                bool useOverloadWithoutOwners = false;

                // if we aren't relegating ourselves to specific owners...
                //
                if (this.specificOwners == null)
                {
                    // this means that if they want to include BOTH visible owners and non-visible
                    // owners, then simply use the one overload where we don't need to filter out
                    // specified owners
                    //
                    if ((this.includeVisibleOwners && this.includeNonVisibleOwners)
                        //
                        // OR if they want to include visible owners and there are no non-visible
                        // owners
                        //
                        || (this.includeVisibleOwners && this.owningCalendarInfo.Owners.Count == this.owningCalendarInfo.VisibleOwners.Count)
                        //
                        // OR if they want to include non-visible owners and there are no visible
                        // owners
                        //
                        || (this.includeNonVisibleOwners && this.owningCalendarInfo.VisibleOwners.Count == 0))
                    {
                        // then we can just ignore the owners and call the overload which doesn't take
                        // in a list of owners
                        //
                        useOverloadWithoutOwners = true;
                    }
                    else
                        // otherwise we should figure out what owners we really do want to look for
                        // (DOES include any recurring appointments, but NOT for owners that match
                        // the criteria)
                    {
                        // Yields only the owners matching the visible and non-visible flags; an
                        // empty result means nothing can match, and the populate step below is
                        // skipped.
                        owners = this.owningCalendarInfo.Owners.CreateArray(this.includeVisibleOwners, this.includeNonVisibleOwners);
                    }
                }
                else
                {
                    owners = this.specificOwners;
                }

                // useOverloadWithoutOwners leaves owners null, so the null array is passed on
                // purpose to mean "all owners". An empty owner array leaves the subset empty.
                if (useOverloadWithoutOwners || owners.Length > 0)
                {
                    this.owningCalendarInfo.Appointments.PopulateSubsetListHelper(owners, this.List, this.subsetStartDate,
                        this.subsetEndDate);
                }

                // store the new version numbers
                //
                this.appointmentsCollectionVersion = this.owningCalendarInfo.Appointments.Version;
                // Both versions are recorded even when specificOwners is set, so that switching to
                // the visibility check later would compare against a current value.
                this.ownersVisibilityVersion = this.owningCalendarInfo.Owners.VersionOwnerVisibility;
            }
        }
        #endregion // VerifyCollectionIsUpToDate

        #endregion Private

        #endregion Methods
    }

    /// <summary>
    /// An <see cref="AppointmentSubsetEnumerator"/> that uses the underlying collection to return the list of appointments.
    /// </summary>
    public class AppointmentSubsetEnumerator : DisposableObjectEnumeratorBase
    {
        internal AppointmentSubsetEnumerator(AppointmentsSubsetCollection AppointmentsSubset)
            : base(AppointmentsSubset)
        {
        }

        /// <summary>
        /// Gets the <see cref="Appointment"/> at the current position of the enumerator.
        /// </summary>
        public Appointment Current
        {
            get
            {
                return (Appointment)((IEnumerator)this).Current;
            }
        }
    }
}
