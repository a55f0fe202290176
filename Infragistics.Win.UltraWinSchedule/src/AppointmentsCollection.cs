using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing.Design;
using System.Runtime.Serialization;
using System.Security;
using System.Security.Permissions;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win;
using Infragistics.Win.UltraWinSchedule;

namespace Infragistics.Win.UltraWinSchedule
{
    /// <summary>
    /// Represents the collection of appointments in the calendar.
    /// </summary>
    [Serializable()]
    public class AppointmentsCollection : SubObjectsCollectionBase, ISerializable, IComparer, IDeserializationCallback
    {
        /// <summary>
        /// Null until the collection is bound to a calendar. Add, AddRange and Remove call into it
        /// without a null check, so they need a collection built with the owning calendar or set up
        /// through InitCalendarInfo first.
        /// </summary>
        private UltraCalendarInfo owningCalendarInfo = null;
        private int initialCapacity = 200;
        /// <summary>
        /// Version stamp for the sorted state. CollectionChanged bumps it and Sort compares it with
        /// sortVersion, so every change to order-relevant data must go through CollectionChanged or
        /// the cached sort goes stale.
        /// </summary>
        private int collectionVersion = 1;
        /// <summary>
        /// Starts different from collectionVersion, so the first Sort call always sorts.
        /// </summary>
        private int sortVersion = -1;

        /// <summary>
        /// Side lists that are kept apart from the main list so range queries can scan them
        /// separately. An appointment sits in at most one of these two, with recurring roots taking
        /// precedence over multi-day.
        /// </summary>
        ArrayList recurringAppointmentRoots = null;
        ArrayList multiDayAppointments = null;
		/// <summary>
		/// Variances that were added before their recurring root. They are linked and dropped from
		/// this list when a root with a matching Recurrence.Id is added.
		/// </summary>
		ArrayList pendingVariances = null;
        /// <summary>
        /// Filled only by the serialization constructor and consumed and nulled by
        /// OnDeserialization.
        /// </summary>
        ArrayList deserializedItems = null;

        /// <summary>
        /// Insertion stamp given to each added appointment as OriginalIndex. It is the last
        /// tie-breaker in Compare, so equal appointments keep the order they were added in. It
        /// starts at int.MinValue to give the full int range before it stops growing at
        /// int.MaxValue.
        /// </summary>
        int internalCounter = int.MinValue;

        internal AppointmentsCollection(int initialCapacity)
        {
            this.initialCapacity = initialCapacity;
        }

        internal AppointmentsCollection(UltraCalendarInfo owningCalendarInfo)
        {
            this.owningCalendarInfo = owningCalendarInfo;
        }

        #region Serialization

        /// <summary>
        /// Constructor for serialization.
        /// </summary>
		protected AppointmentsCollection(SerializationInfo info, StreamingContext context)
        {
            // Entries are matched by type first and by name second, because each appointment is
            // stored under its index as a name ("0", "1", ...) while Count and Tag are stored
            // under fixed names.
            foreach (SerializationEntry entry in info)
            {
                // If the type of the object being serialized is an appointment, we will deserialized it and save it
                // in a temporary store to be added in after all items are deserialized and the OnDeserialized event
                // is triggered.  We have to do this because otherwise the timer may be started before all appointments
                // have been added into the ilst and all of there links have been correctly set.
                if ((entry.ObjectType == typeof(Appointment)) ||
                    (entry.ObjectType.IsSubclassOf(typeof(Appointment))))
                {
					// A null result is skipped, so an unreadable appointment is dropped rather
					// than failing the whole collection.
					Appointment item = 
						(Appointment)Utils.DeserializeProperty(entry, typeof(Appointment), null);

					if (item != null)
					{
						if (this.deserializedItems == null)
							this.deserializedItems = new ArrayList(initialCapacity);

						this.deserializedItems.Add(item);
					}
                }
                else
                    switch (entry.Name)
                    {
                        case "Count":
						// Count only ever raises the capacity, never lowers it below the current
						// default.
						this.initialCapacity = Math.Max(this.initialCapacity, (int)Utils.DeserializeProperty(entry, typeof(int), this.initialCapacity));
                            break;

                        case "Tag":
                            DeserializeTag(entry);
                            break;
                    }
            }
        }

        /// <summary>
        /// ISerializable interface implementation.
        /// </summary>
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Serialize the Count for 1.
			Utils.SerializeProperty(info, "Count", this.Count);

            // Serialize each appointment.
			for (int i = 0; i < this.Count; i++)
				Utils.SerializeProperty(info, i.ToString(), this[i]);

			SerializeTag(info);
        }

        #endregion // Serialization

        #region CalendarInfo

        /// <summary>
        /// Reference to the owning CalendarInfo.
        /// </summary>
	    [EditorBrowsable(EditorBrowsableState.Never)]
	    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	    [Browsable(false)]
	    public UltraCalendarInfo CalendarInfo
	    {
		    get { return owningCalendarInfo; }
	    }

	    #endregion // CalendarInfo

        #region Indexer

        /// <summary>
        /// Returns the object at the given index.
        /// </summary>
        public Appointment this[int index]
        {
            // Every indexed read sorts first, so indexes refer to the sorted order and can shift
            // after any change.
            get
            {
                this.Sort();
                return (Appointment)this.GetItem(index);
            }
        }


        #endregion // Indexer

        #region InitialCapacity

        /// <summary>
        /// Returns the initial capacity of this collection.
        /// </summary>
	    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	    [Browsable(false)]
	    protected override int InitialCapacity
	    {
		    get { return initialCapacity; }
	    }

        #endregion // InitialCapacity

        #region IsReadOnly

        /// <summary>
        /// Specifies whether this collection is read-only.
        /// </summary>
        public override bool IsReadOnly
        {
            get { return false; }
        }

        #endregion // IsReadOnly

        #region MultiDayAppointments

        private ArrayList MultiDayAppointments
        {
            get
            {
                if (this.multiDayAppointments == null)
                    this.multiDayAppointments = new ArrayList(50);

                return this.multiDayAppointments;
            }
        }
        

        #endregion // MultiDayAppointments

		#region PendingVariances

		private ArrayList PendingVariances
		{
			get
			{
				if (this.pendingVariances == null)
					this.pendingVariances = new ArrayList(50);

				return this.pendingVariances;
			}
		}

		#endregion // PendingVariances

        #region RecurringAppointmentRoots

        private ArrayList RecurringAppointmentRoots
        {
            get
            {
                if (this.recurringAppointmentRoots == null)
                    this.recurringAppointmentRoots = new ArrayList(50);

                return this.recurringAppointmentRoots;
            }
        }

        #endregion // RecurringAppointmentRoots

		#region Version [internal]

		/// <summary>
		/// Returns an int that reflects the current version of the collection.  Notification of changes in the collection
		/// reflect when this vaule is updatedl
		/// </summary>
		internal int Version
		{
			get { return this.collectionVersion; }
		}

		#endregion Version [internal]

        #region CollectionChanged (private)

        /// <summary>
        /// Private method to update the collection version number when the collection changes.
        /// </summary>
        private void CollectionChanged()
        {
            // Wrap the version around to the minimum value if it reaches max value.
            if (collectionVersion == int.MaxValue)
                collectionVersion = int.MinValue;
            else
                collectionVersion++;
        }

        #endregion // CollectionChanged (private)

        #region InitCalendarInfo

        /// <summary>
        /// Sets the new calendarinfo object for this collection of appointments.
        /// </summary>
        /// <param name="calendarInfo"></param>
        internal void InitCalendarInfo(UltraCalendarInfo calendarInfo)
        {
            this.owningCalendarInfo = calendarInfo;

            // Init the calendarinfo for each appointment.
			AppointmentEnumerator enumerator = GetEnumerator();
			while (enumerator.MoveNext())
			{
				Appointment appointment = enumerator.Current;
                appointment.InitCalendarInfo(calendarInfo);

                if (this.CalendarInfo != null
                    && this.CalendarInfo.DataBindingsForAppointments.BindingList != null)
                {
                    this.AddAppointmentToDataSource(appointment);
                }
            }
        }

        #endregion // InitCalendarInfo

        #region Add

		/// <summary>
		/// Creates an appointment from the parameters, adds it to the collection, and returns it.
		/// </summary>
		/// <param name="startDateTime">The DateTime value at which the appointment begins.</param>
		/// <param name="subject">The subject of the appointment.</param>
		/// <returns>The appointment.</returns>
		public Appointment Add(DateTime startDateTime, string subject)
        {
            // Default length is 30 minutes, e.g. a start of 9:00 gives an end of 9:30.
            return this.Add(startDateTime, startDateTime.AddMinutes(30.0), subject);
        }

        /// <summary>
        /// Adds an appointment to the collection.
        /// </summary>
		/// <param name="appointment">The Appointment to add to the collection.</param>
		public Appointment Add(Appointment appointment)
        {
            if(appointment == null)
                throw new ArgumentNullException(SR.GetString("LER_Exception_376"));

            // An appointment already owned by another calendar is rejected. An unowned one, or one
            // owned by this calendar, is accepted.
            if (appointment.CalendarInfo != null && appointment.CalendarInfo != this.CalendarInfo)
                throw new NotSupportedException(SR.GetString("LER_Exception_377"));

            // We should not dispose or remove an appointment by the user cancels the addition.
            // Let the user do that themselves.
            //
			CancelableAppointmentEventArgs e = new CancelableAppointmentEventArgs(appointment);
			// The before event runs ahead of any change, so cancelling leaves the collection
			// untouched and returns null.
			this.owningCalendarInfo.FireBeforeAppointmentAdded(e);

			if (e.Cancel)
				// We should not dispose the appointment since this would 
				// necessitate a remove as well -- let the user do it.
				return null;

            // The appointment is inserted before InitCalendarInfo runs. AddAppointmentHelper
            // therefore sees the appointment's previous CalendarInfo when checking
            // AllowRecurringAppointments, but it checks this collection's CalendarInfo.
            AddAppointmentHelper(appointment, true);

            appointment.InitCalendarInfo(this.owningCalendarInfo);

            AppointmentEventArgs args = new AppointmentEventArgs(appointment);
            this.owningCalendarInfo.FireAfterAppointmentAdded(args);

            // Data-source mirroring comes after the after-added event, so handlers of that event
            // still see the row not yet created.
            if (this.CalendarInfo != null
                && this.CalendarInfo.DataBindingsForAppointments.BindingList != null)
            {
                this.AddAppointmentToDataSource(appointment);
            }

            return appointment;
        }

		/// <summary>
		/// Creates an appointment from the parameters, adds it to the collection, and returns it.
		/// </summary>
		/// <param name="startDateTime">The DateTime value at which the appointment begins.</param>
		/// <param name="endDateTime">The DateTime value at which the appointment ends.</param>
		/// <param name="subject">The subject of the appointment.</param>
		/// <returns>The appointment.</returns>
		public Appointment Add(DateTime startDateTime, DateTime endDateTime, string subject)
        {
            Appointment appointment = new Appointment(this.owningCalendarInfo, startDateTime, endDateTime, subject);

            Appointment added = this.Add(appointment);

            // This overload created the appointment itself, so it disposes it when the addition is
            // cancelled. The overload that takes an existing appointment leaves that to the
            // caller.
            if (added == null)
                appointment.Dispose();

            return added;
        }

        /// <summary>
        /// Shared by Add, AddRange and deserialization. It fires no events and does no data
        /// binding. With notify false the caller must raise the change notification itself. Returns
        /// the index from InternalAdd, which is the position before any sort.
        /// </summary>
        internal int AddAppointmentHelper(Appointment appointment, bool notify)
		{
			// Verify recurring appointments take place through Calendar.Add
			// (since going through here directly does not check against the allow recurring property.)
			if (appointment != null && appointment.Recurrence != null && CalendarInfo != null && !CalendarInfo.AllowRecurringAppointments)
			{
				throw new Exception( SR.GetString("LE_Appointment_CannotAddRecurringAppointment") );
			}

            // Hooks property changes, so edits to dates or recurrence later move the appointment
            // between the side lists and invalidate the sort.
            appointment.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler(SubObjectPropChangeHandler);
            int i = this.InternalAdd(appointment);

            appointment.OriginalIndex = this.internalCounter;
            // Saturates instead of wrapping, so once the maximum is reached all later appointments
            // share the same OriginalIndex.
            if ( this.internalCounter < int.MaxValue )
                this.internalCounter++;

            // The side lists take recurring roots first. A multi-day recurring root goes only into
            // the roots list.
            if (appointment.IsRecurringAppointmentRoot)
                this.RecurringAppointmentRoots.Add(appointment);
            else if (appointment.IsMultiDay)
                this.MultiDayAppointments.Add(appointment);


        #region Fix Error
            
            // If we are dealing with a recurring appointment root check
            // the pendingVariances collection for any variances that
            // match this recurrence and if found project it.
            if (appointment.IsRecurringAppointmentRoot)
            {
				if (this.pendingVariances != null)
				{
					// No increment when an item is removed, because RemoveAt shifts the next item
					// into slot j. More than one pending variance may match one root.
					for (int j = 0; j < this.pendingVariances.Count; )
					{
						Appointment variance = this.pendingVariances[j] as Appointment;

                        if (variance.RecurrenceId == appointment.Recurrence.Id)
                        {
                            variance.SetRecurringAppointmentRoot(appointment);

                            int count2 = appointment.Recurrence.Variances.Count;

							pendingVariances.RemoveAt(j);
                        }
						else
							j++;
					}
				}
            }
            // ... Otherwise check the recurring appointment roots
            // to see if we have already added the root for this
            // variance and project it to the variance if so
            else if (appointment.RecurrenceId != Guid.Empty)
            {
                // If the root is already present the variance is linked at once. Otherwise it
                // waits in PendingVariances until its root arrives.
                Appointment rootAppt = this.GetRecurringAppointmentRoot(appointment.RecurrenceId);

                if (rootAppt != null)
                {
                    appointment.SetRecurringAppointmentRoot(rootAppt);

                    int count2 = rootAppt.Recurrence.Variances.Count;
                }
                else
                    PendingVariances.Add(appointment);
            }
        #endregion //Fix Error
            
            // Must come after every list change above, so the next read re-sorts the main list and
            // both side lists.
            this.CollectionChanged();

            // The timer is checked only once the appointment is fully linked into the collection
            // and its series.
            appointment.CheckTimer();

			if (notify)
				this.NotifyPropChange(PropertyIds.Appointment);

			return i;
		}

        /// <summary>
        /// Adds all of the appointments in the array to this collection.
        /// </summary>
		/// <param name="appointments">The array of appointments to add.</param>
		public void AddRange(Appointment[] appointments)
        {
            // The whole array is validated before anything is added, so a null or foreign
            // appointment throws with no partial insertion. Cancelled items are simply skipped.
            foreach (Appointment appointment in appointments)
            {
                if (appointment == null)
                    throw new ArgumentNullException(SR.GetString("LER_Exception_376"));

                if (appointment.CalendarInfo != null && appointment.CalendarInfo != this.CalendarInfo)
                    throw new NotSupportedException(SR.GetString("LER_Exception_377"));
            }

            foreach (Appointment appointment in appointments)
            {
                // We should not dispose or remove an appointment by the user cancels the addition.
                // Let the user do that themselves.
                //
				CancelableAppointmentEventArgs e = new CancelableAppointmentEventArgs(appointment);
				this.owningCalendarInfo.FireBeforeAppointmentAdded(e);

				if (e.Cancel)
					// We should not dispose the appointment since this would 
					// necessitate a remove as well -- let the user do it.
					continue;

				// Added without notification. One change notification is raised at the end for the
				// whole batch.
				AddAppointmentHelper(appointment, false);

				appointment.InitCalendarInfo( this.owningCalendarInfo );

				if (this.CalendarInfo != null
                    && this.CalendarInfo.DataBindingsForAppointments.BindingList != null)
                {
                    this.AddAppointmentToDataSource(appointment);
                }

                AppointmentEventArgs args = new AppointmentEventArgs(appointment);
                this.owningCalendarInfo.FireAfterAppointmentAdded(args);
			}

			this.NotifyPropChange( PropertyIds.Appointment );
		}

        #endregion // Add

        #region Clear

        /// <summary>
        /// Clears the collection of all contents.
        /// </summary>
        public void Clear()
        {
            this.ClearHelper(true);
        }

        internal void ClearHelper(bool removeFromDataSource)
        {
            // Uses this[i], which sorts, so appointments are disposed in sorted order. Removal
            // from the list happens in one step afterwards with InternalClear.
            for (int i = 0; i < this.Count; i++)
            {
                Appointment appointment = this[i];

                appointment.SubObjectPropChanged -= new Infragistics.Shared.SubObjectPropChangeEventHandler(SubObjectPropChangeHandler);
                appointment.Dispose();

                if (removeFromDataSource
                    && this.CalendarInfo != null
                    && this.CalendarInfo.DataBindingsForAppointments.BindingList != null )
                {
                    this.RemoveAppointmentFromDataSource(appointment);
                }
            }

            // Clears only the lists. Clear fires no before or after removal events.
            this.InternalClear();

            if (this.recurringAppointmentRoots != null)
                this.recurringAppointmentRoots.Clear();

            if (this.multiDayAppointments != null)
                this.multiDayAppointments.Clear();

			if (this.pendingVariances != null)
				this.pendingVariances.Clear();

            this.CollectionChanged();

            this.NotifyPropChange(PropertyIds.Appointment);
        }

        #endregion // Clear

        #region GetRecurringAppointmentRoot

        /// <summary>
        /// Return the appointment whose recurring appointment id matches the recurrenceId (also known as the "master" appointment")
        /// </summary>
        /// <param name="recurrenceId"></param>
        /// <returns></returns>
        public Appointment GetRecurringAppointmentRoot(Guid recurrenceId)
        {       

            if (this.recurringAppointmentRoots != null)
            {
                // Linear scan. With duplicate recurrence ids the first root in the list wins.
                for (int i=0; i<this.recurringAppointmentRoots.Count; i++)
                {
                    Appointment a = this.recurringAppointmentRoots[i] as Appointment;
                    if (a.Recurrence.Id == recurrenceId)
                    {
                        return a;
                    }
                }
            }

            return null;
        }

        #endregion // GetRecurringAppointmentRoot

        #region Remove

        /// <summary>
        /// Removes the appointment at the given index from this collection.
        /// </summary>
        public void RemoveAt(int index)
        {
            // The index refers to the sorted order, the same as the indexer.
            this.Remove(this[index]);
        }

        /// <summary>
        /// Removes the appointment from this collection.
        /// </summary>
		public void Remove(Appointment value)
		{
			if (value == null)
				throw new ArgumentNullException(SR.GetString("LE_ArgumentNullException_5"));

			// A variance cannot be removed on its own. It belongs to its recurring series.
			if (value.IsVariance)
				throw new Exception(SR.GetString("LD_AppointmentsCollection_Exception_CannotRemoveVariance"));

			CancelableAppointmentEventArgs args = new CancelableAppointmentEventArgs(value);
			this.owningCalendarInfo.FireBeforeAppointmentRemoved(args);

			if (args.Cancel)
				return;

            // Clearing the recurrence of a root is done before RemoveHelper, so the appointment is
            // no longer seen as a root when RemoveHelper picks which side list to remove it from.
            if (value.IsRecurringAppointmentRoot)
                value.Recurrence = null;

			this.RemoveHelper(value, true);
			this.NotifyPropChange(PropertyIds.Appointment, null);

			EventArgs e = new EventArgs();
			this.owningCalendarInfo.FireAfterAppointmentRemoved(e);
		}

        /// <summary>
        /// Removes all appointments belonging to the given owner from the collection.
        /// </summary>
        /// <param name="owner"></param>
		public void RemoveAllAppointmentsForOwner(Owner owner)
		{
			// If the owner passed in is null, remove all of the unassigned appointments. This means that only
			// appointments which are not assigned to any owner will be removed, not all appointments.
			if (owner == null)
				owner = this.CalendarInfo.Owners.UnassignedOwner;

			this.RemoveAllAppointmentsForOwnerInternal(owner);
		}

		internal void RemoveAllAppointmentsForOwnerInternal(Owner owner)
		{
			if (this.CalendarInfo != null)
			{
				// The index does not advance after a removal, because RemoveHelper shifts the next
				// item into slot i. This path fires no removal events.
				for (int i = 0; i < this.List.Count; )
				{
					Appointment temp = List[i] as Appointment;

					// Reference comparison, so only the exact Owner instance matches.
					if (temp.Owner == owner)
						RemoveHelper(temp, true);
					else
						i++;
				}
			}
		}

		internal void RemoveAllAssignedAppointments()
		{
			if (this.CalendarInfo != null)
			{
				for (int i = 0; i < this.List.Count; )
				{
					Appointment temp = List[i] as Appointment;

					if (temp.Owner.IsUnassigned == false)
						RemoveHelper(temp, true);
					else
						i++;
				}
			}
		}


        #endregion // Remove

        #region GetEnumerator
		
		/// <summary>
		/// Returns an enumerator with which the collection can be iterated.
		/// </summary>
		/// <returns>An enumerator to iterate through the collection.</returns>
        public AppointmentEnumerator GetEnumerator()
        {
            // The enumerator walks the sorted order. Sorting happens once here and not again per
            // step.
            this.Sort();
            return new AppointmentEnumerator(this); 
        }
        
        #endregion // GetEnumerator
        
        #region OnSubObjectPropChanged

        /// <summary>
        /// Handles the PropertyChanged events from the subobjects.
        /// </summary>
        protected override void OnSubObjectPropChanged(PropChangeInfo propChangeInfo)
        {
            if (propChangeInfo.Source is Appointment)
            {
                Appointment appointment = propChangeInfo.Source as Appointment;

                // A change with no trigger wakes the reminder, so an edited reminder state is
                // looked at again.
                if (propChangeInfo.Trigger == null && appointment != null)
                {
                    appointment.WakeReminder();
                }

                if (propChangeInfo.PropId is PropertyIds)
                {
                    switch ((PropertyIds)propChangeInfo.PropId)
                    {
                        // Any change that can alter an appointment's start, span or recurrence
                        // re-files it among the side lists with the same rule as
                        // AddAppointmentHelper, root before multi-day.
                        case PropertyIds.AllDayEvent:
                        case PropertyIds.StartDateTime:
                        case PropertyIds.EndDateTime:
                        case PropertyIds.StartDate:
                        case PropertyIds.Recurrence:
                            if (appointment.IsRecurringAppointmentRoot)
                            {
                                if (this.RecurringAppointmentRoots.Contains(appointment) == false)
                                    this.RecurringAppointmentRoots.Add(appointment);

                                if (this.multiDayAppointments != null)
                                    this.MultiDayAppointments.Remove(appointment);
                            }
                            else if (appointment.IsMultiDay)
                            {
                                if (this.recurringAppointmentRoots != null)
                                    this.RecurringAppointmentRoots.Remove(appointment);

                                if (this.MultiDayAppointments.Contains(appointment) == false)
                                    this.MultiDayAppointments.Add(appointment);
                            }
                            else
                            {
                                if (this.recurringAppointmentRoots != null)
                                    this.RecurringAppointmentRoots.Remove(appointment);

                                if (this.multiDayAppointments != null)
                                    this.MultiDayAppointments.Remove(appointment);
                            }

                            // The version is bumped only for these properties. Other edits leave
                            // the cached sort in place.
                            this.CollectionChanged();

                            break;
                    }

                    // Publish changes to the data binding owner.
                    switch((PropertyIds)propChangeInfo.PropId)
                    {
                        case PropertyIds.BarColor:
                        case PropertyIds.Location:
                        case PropertyIds.Visible:
                        case PropertyIds.Locked:
                        case PropertyIds.Action:
                        case PropertyIds.IsRemoved:
                            // Any of these changes rewrites the whole serialized appointment into
                            // the bound AllPropertiesMember field.
                            appointment.BoundPropertySet(AppointmentsDataBindingPropertyId.AllPropertiesMember,
                                null, AppointmentPropIds.None, true);

                            break;
                    }
                }
            }//end if...Appointment

			this.NotifyPropChange(PropertyIds.Appointment, propChangeInfo);
        }

        #endregion // OnSubObjectPropChanged

        #region Non-Public Methods/Functions

        /// <summary>
        /// Returns an index in the sorted main list at or before the first appointment starting on
        /// the requested day, so a forward scan from it misses none. For 20 or fewer items it
        /// returns 0 and callers scan everything.
        /// </summary>
        private int GetStartIndexForDate(DateTime subsetStartDateTime)
        {
            // AddAppointmentHelper doesn't add appointments sequentially and we need
            // this collection to be sorted for this method to work properly.
            this.Sort();

            int count = this.List.Count;
            // Small lists are scanned in full. The threshold matches the count > 20 useSort test
            // in the range methods.
            if (count < 21)
                return 0;

            int index;
            DateTime temp;
            DateTime subsetStartDate = subsetStartDateTime.Date;


            // Step sizes are halved rounding up, e.g. 41 items gives steps 21, 11, 6, 3, 2, 1, so
            // no branch of the search is skipped.
            int increment = (count + 1) / 2; //Added 1 before doing divide to account for truncation that could cause us to miss a branch of the possibilities
            int cmp;
            bool useSequentialSearch = false;

            index = increment - 1;
            while (increment > 0)
            {
                temp = ((Appointment)this.List[index]).StartDateTime.Date;

                // Compare each to the beginning of the requested range; 
                // Technically, the equals conditions are the same; But we want to fall out of 
                // this if we can so we don't have to loop backwards any longer than needed
                // Implementation eliminates wasted iterations as well
                cmp = DateTime.Compare(temp, subsetStartDate);
                // On a date match the search keeps stepping back, because earlier entries can be
                // on the same day.
                if (cmp == 0)
                {
                    if (index == 0)
                        break; //No need to loop through previous appointments; we know we're at the beginning of the collection whether the appointments have times attached or not


                    index -= increment;
                    if (index < 0)
                        index = 0;

                    if (increment >= 3)
                    {
                        //OK, we've found an appointment that fits -- if there are appointments earlier in the day that also fit, we have more work to do...
                        continue; 
                    }
                    else 
                        break;
                }

                // Once the step is 1, the next move is the last one.
                if (increment < 2)
                    useSequentialSearch = true;
                else
                    increment = (increment + 1) / 2;

                Debug.Assert(increment > 0);

                increment = Math.Max(1, increment);

                // If we are too early, move forward
                if (cmp < 0)
                {
                    if (index >= count - 1 || useSequentialSearch)
                        break;

                    index += increment;
                    if (index > count - 1)
                        index = count - 1;
                }
                    // Else, move back
                else
                {
                    if (index == 0)
                        break;

                    index -= increment;
                    if (index < 0)
                        index = 0;

                    if (useSequentialSearch)
                        break;
                }

            }

            return index;
        }

        /// <summary>
        /// Checks the main list from the computed start, then the multi-day list, then the
        /// recurring roots. Each scan stops at the first start date after the range, which relies
        /// on every list being sorted.
        /// </summary>
        internal bool DoesDateRangeHaveActivity(DateTime startDateTime, DateTime endDateTime, bool includeHidden)
        {
			int index;
            int minimum;
            Appointment appointment;

            int count = this.List.Count;
            // The separate multi-day scan is needed only when the main scan may skip items, that
            // is when GetStartIndexForDate can return a non-zero index.
            bool useSort = count > 20;

            minimum = GetStartIndexForDate(startDateTime);
            index = minimum;
            for (; index < count; index++)
            {
                appointment = (Appointment)this.List[index];

				// Compares the start date with endDateTime including its time. An end of midnight
				// still includes appointments that start on that day at 00:00.
				if (appointment.StartDateTime.Date > endDateTime)
					break;
        
                if (appointment.DoesDateRangeHaveActivity(startDateTime, endDateTime, includeHidden))
                    return true;
                    
            }
            if (useSort && multiDayAppointments != null)
            {               
                count = this.multiDayAppointments.Count;
                index = 0;
                for (; index < count; index++)
                {
					appointment = (Appointment)this.multiDayAppointments[index];

					if (appointment.StartDateTime.Date > endDateTime)
                        break;

                    if (appointment.DoesDateRangeHaveActivity(startDateTime, endDateTime, includeHidden))
                        return true;
                }
            }


            if (this.recurringAppointmentRoots != null)
            {

                count = this.recurringAppointmentRoots.Count;
                index = 0;
                for (; index < count; index++)
                {
                    appointment = (Appointment)this.recurringAppointmentRoots[index];

					if (appointment.StartDateTime.Date > endDateTime)
                        break;

                    if (appointment.DoesDateRangeHaveActivity(startDateTime, endDateTime, includeHidden))
                        return true;
                }
            }

            return false;
        }

        /// <summary>
        /// The same three-part scan as DoesDateRangeHaveActivity, but it collects items into
        /// subSetList.
        /// </summary>
        internal void PopulateSubsetListHelper(Owner[] owners, ArrayList subSetList, DateTime subsetStartDateTime, DateTime subsetEndDateTime)
        {
            int count;
            int index;
            int find;
            Appointment appointment;

            count = this.List.Count;

            bool changed = false;
            bool useSort = count > 20;

            find = GetStartIndexForDate(subsetStartDateTime);

            index = find;

            // Appointments that are neither recurring roots nor handled in the multi-day list
            for (; index < count; index++)
            {
                appointment = (Appointment)this.List[index];

				if (appointment.StartDateTime.Date > subsetEndDateTime)
					break;

				// Recurring appointments are handled farther down in the function.
                if (!appointment.IsRecurringAppointmentRoot)
                {
                    // When the start is searched for, multi-day items are left to the multi-day
                    // pass. Such an item can start before the found index and still overlap the
                    // range, and this keeps it from being added twice.
                    if (useSort == false || appointment.IsMultiDay == false)
						appointment.AddAppointmentsForDateRangeHelper(owners, subSetList, subsetStartDateTime, subsetEndDateTime);
				}
			}//end for appts


            #region MultiDay appointments.
            int oldCount;
            if (useSort && multiDayAppointments != null)
            {
                oldCount = subSetList.Count;
                count = this.multiDayAppointments.Count;
                index = 0;
                for (; index < count; index++)
                {
					appointment = (Appointment)this.multiDayAppointments[index];

					if (appointment.StartDateTime.Date > subsetEndDateTime)
                        break;

                    appointment.AddAppointmentsForDateRangeHelper(owners, subSetList, subsetStartDateTime, subsetEndDateTime);
                }
                // The items are appended after earlier results, so the list needs sorting again
                // only when there was already content and something was added.
                if (oldCount > 0 && oldCount != subSetList.Count)
                    changed = true;
            }
            #endregion


            #region Recurring appointments processing
            if (this.recurringAppointmentRoots != null)
            {
                int newCount;

                count = this.recurringAppointmentRoots.Count;
                index = 0;
                for (; index < count; index++)
                {
                    appointment = (Appointment)this.recurringAppointmentRoots[index];

					if (appointment.StartDateTime.Date > subsetEndDateTime)
                        break;



                    oldCount = subSetList.Count;
                    appointment.AddAppointmentsForDateRangeHelper(owners, subSetList, subsetStartDateTime, subsetEndDateTime);
                    newCount = subSetList.Count;

                    // Same rule for recurring occurrences: items added after existing results may
                    // be out of order.
                    if (oldCount > 0 && oldCount != newCount) //Indicates that we've already found an appointment in this range, but that instrance of the appointment hasn't been added to the subset collection yet
                        changed = true;

                }
            }
            
            if (changed)
            {
                if (subSetList.Count > 1)
                    subSetList.Sort(this);
            }
            #endregion
        }

        /// <summary>
        /// The order is by start, all-day first, longer first, then insertion order. For example,
        /// two 9:00 items ending at 10:00 and 11:00 put the 11:00 one first. The result is 0 only
        /// for the same instance or equal OriginalIndex.
        /// </summary>
        int IComparer.Compare(object x, object y)
        {
            if ((x == null)
                && (y == null))
                return 0;

            if (x == null)
                return -1;

            if (y == null)
                return 1;

            
            Appointment appointment1 = x as Appointment;
            Appointment appointment2 = y as Appointment;

            if (appointment1 == appointment2)
                return 0;

            // Non-appointment objects cannot be ordered.
            if (appointment1 == null || appointment2 == null)
                throw new ArgumentException(SR.GetString("LE_ArgumentException_6"));

            
            DateTime start1 = appointment1.StartDateTime;
            bool allDay1 = appointment1.AllDayEvent;

            //Ignore time component for comparison
            if (allDay1)
                start1 = start1.Date;

            DateTime start2 = appointment2.StartDateTime;
            bool allDay2 = appointment2.AllDayEvent;

            //Ignore time component for comparison
            if (allDay2)
                start2 = start2.Date;

            if (start1 < start2)
                return -1;

            if (start1 > start2)
                return 1;

            //Otherwise, the two start at the same time/day;
            //Do the appointment that spans the whole day show up before the other appointment?
            if (allDay1 && !allDay2)
                return -1;

            if (!allDay1 && allDay2)
                return 1;

            //Both start at the same time; the longer one comes first

            DateTime end1 = appointment1.EndDateTime;
            DateTime end2 = appointment2.EndDateTime;
            // All-day ends are pushed to the end of their day, so they outlast a timed item ending
            // on the same date.
            if (allDay1)
                end1 = UltraCalendarInfo.ForceLatestTimeOfDay(end1);

            if (allDay2)
                end2 = UltraCalendarInfo.ForceLatestTimeOfDay(end2);

            if (end1 > end2)
                return -1;

            if (end1 < end2)
                return 1;

            int id1 = appointment1.OriginalIndex;
            int id2 = appointment2.OriginalIndex;
            if (id1 < id2)
                return -1;

            if (id1 > id2)
                return 1;


            return 0;
        }//end IComparer.Compare
        
        #endregion // Non-Public Methods/Functions

        /// <summary>
        /// Sorting is lazy and driven by the version. An index taken before a change may point to a
        /// different appointment after the next read.
        /// </summary>
        internal void Sort()
        {
            if (sortVersion == collectionVersion)
                return;

            if (this.List.Count > 1)
                Utilities.SortMerge(this.List, this);

            if (multiDayAppointments != null && multiDayAppointments.Count > 1)
                Utilities.SortMerge(multiDayAppointments, this);

            if (recurringAppointmentRoots != null && recurringAppointmentRoots.Count > 1)
                Utilities.SortMerge(recurringAppointmentRoots, this);

            sortVersion = collectionVersion;
        }

        public override void CopyTo(Array array, int index)
        {
            this.Sort();
            base.CopyTo(array, index);
        }

        protected override object[] CreateArray()
        {
            return new Appointment[this.Count];
        }

        public override object[] All
        {
            get
            {
                this.Sort();
                return base.All;
            }
            set
            {
                throw new NotSupportedException();
            }
        }

        public override int IndexOf(object obj)
        {
            this.Sort();
            // Binary search uses Compare, so the object must be an appointment. Its position is
            // found by sort keys, and with equal OriginalIndex values another equal item's index
            // may come back.
            return this.List.BinarySearch(obj, this);
        }

        public void CopyTo(Appointment[] array, int index)
        {
            this.CopyTo((Array)array, index);
        }

        /// <summary>
        /// Lets other code force a re-sort after changing something the sort depends on.
        /// </summary>
        internal void BumpVersionNumber()
        {
            this.CollectionChanged();
        }

        #region RecurringAppointmentRootFromRecurrenceId

        /// <summary>
        /// Returns instance of recurring Appointment that owns occurrence identified by recurrenceId
        /// </summary>
        internal Appointment RecurringAppointmentRootFromRecurrenceId(Guid recurrenceId)
        {
            // The property creates the list on demand, so the null check is never true. Only the
            // empty check matters.
            ArrayList appts = this.RecurringAppointmentRoots;
            if (appts == null || appts.Count == 0)
                return null;

            for (int i = 0; i < appts.Count; i++)
            {
                Appointment appt = appts[i] as Appointment;

                if (appt != null
                    && appt.Recurrence != null
                    && appt.Recurrence.Id.Equals(recurrenceId))
                    return appt;
            }
            return null;
        }

        #endregion //RecurringAppointmentRootFromRecurrenceId

        #region OnDeserialization

		/// <summary>
		/// Items are added only after the whole object graph exists. Dates are converted before
		/// sorting so the sort sees final values. They are added without events or notification.
		/// </summary>
		void IDeserializationCallback.OnDeserialization(Object sender)
		{
			// If there were any appointments deserialized, fully add them in.
			if (this.deserializedItems != null)
			{
                foreach (Appointment item in this.deserializedItems)
                {
                    item.ConvertDeserializedDates();
                }

				// Sorted first so they are added in date order and get their OriginalIndex values
				// in that order.
				this.deserializedItems.Sort( this );

                foreach (object item in this.deserializedItems)
                {
					this.AddAppointmentHelper(item as Appointment, false);
                }

				this.deserializedItems = null;
			}
		}

		#endregion OnDeserialization 

        #region GetAppointmentFromBindingListIndex
        /// <summary>
        /// Returns the Appointment at that has the specified <see cref="Appointment.BindingListIndex"/>.
        /// </summary>
        /// <param name="bindingListIndex">The <see cref="Appointment.BindingListIndex"/> of the appointment object to retrieve from the collection.</param>
        /// <returns>An Appointment instance or null if no appointment in the collection has that index.</returns>
        /// <seealso cref="Appointment.BindingListIndex"/>
        /// <seealso cref="Appointment.BindingListObject"/>
        /// <seealso cref="GetAppointmentFromBindingListObject"/>
        public Appointment GetAppointmentFromBindingListIndex(int bindingListIndex)
        {
            // A negative index always returns null. With duplicates, the first match in sorted
            // order is returned.
            if (bindingListIndex >= 0)
            {
                AppointmentEnumerator enumerator = this.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    Appointment tempAppt = enumerator.Current;
                    if (tempAppt.BindingListIndex == bindingListIndex)
                        return tempAppt;
                }
            }
            return null;
        }
        #endregion //GetAppointmentFromBindingListIndex

        #region GetAppointmentFromBindingListObject
        /// <summary>
        /// Returns the Appointment at that has the specified <see cref="Appointment.BindingListObject"/>.
        /// </summary>
        /// <param name="bindingListObject">The DataRow/ITypedList/IDataErrorInfo/ICustomTypeDescriptor that contains the data bound to the appointment.</param>
        /// <returns>An Appointment instance or null if no appointment in the collection has the specified BindingListObject.</returns>
        /// <seealso cref="Appointment.BindingListIndex"/>
        /// <seealso cref="Appointment.BindingListObject"/>
        /// <seealso cref="GetAppointmentFromBindingListIndex"/>
        public Appointment GetAppointmentFromBindingListObject(object bindingListObject)
        {
            AppointmentEnumerator enumerator = this.GetEnumerator();
            while (enumerator.MoveNext())
            {
                Appointment tempAppt = enumerator.Current;
                // Reference comparison with the bound row object.
                if (tempAppt.BindingListObject == bindingListObject)
                    return tempAppt;
            }
            return null;
        }
        #endregion //GetAppointmentFromBindingListObject

        //  A lot of appointment's functions use the list in their implementation.
        internal ArrayList List
        {
            get{ return base.List; }
        }

        #region AddAppointmentToDataSource
        /// <summary>
        /// Appends a row for the appointment and records its row and index. Unwiring stops the new
        /// row's change events from feeding back into the appointments.
        /// </summary>
        private void AddAppointmentToDataSource(Appointment appointment)
        {
            AppointmentsDataBinding db = this.CalendarInfo.DataBindingsForAppointments;

            System.ComponentModel.IBindingList bindingList = db.BindingList;

			// Unwire the data source.
			//
            db.WireDataSource( false );

			// The field descriptors are positional. Index 0 is start and 13 is all properties, and
			// a null entry means that field is unbound.
			object newRow = bindingList.AddNew();

            DataBindingsBase.BeginEdit(newRow);
            try
            {
                PropertyDescriptor pd;

                // Check for null in case the member property is not bound
                //StartDateTime
                pd = db.PropertyDescriptors[0];
                if (pd != null)
                {
                    DateTime dt = appointment.StartDateTime;
                    // The UTC setting applies only to the date members. Recurrence and the
                    // all-properties blob follow AllPropertiesMemberSerializationMode.
                    if (db.DateMembersSerializationMode == DateSerializationMode.SerializeDatesAsUniversalTime)
                        dt = dt.ToUniversalTime();

                    pd.SetValue(newRow, dt);
                }

                //EndDateTime
                pd = db.PropertyDescriptors[1];
                if (pd != null)
                {
                    DateTime dt = appointment.EndDateTime;
                    if (db.DateMembersSerializationMode == DateSerializationMode.SerializeDatesAsUniversalTime)
                        dt = dt.ToUniversalTime();

                    pd.SetValue(newRow, dt);
                }

                // Subject
                pd = db.PropertyDescriptors[2];
                if (pd != null)
                    pd.SetValue(newRow, appointment.Subject);

                // Description
                pd = db.PropertyDescriptors[3];
                if (pd != null)
                    pd.SetValue(newRow, appointment.Description);

                // AllDayEvent
                pd = db.PropertyDescriptors[4];
                if (pd != null)
                    pd.SetValue(newRow, appointment.AllDayEvent);


                // ReminderEnabled
                pd = db.PropertyDescriptors[5];
                if (pd != null)
                    pd.SetValue(newRow, appointment.Reminder.Enabled);

                // ReminderInterval
                pd = db.PropertyDescriptors[6];
                if (pd != null)
                    pd.SetValue(newRow, appointment.Reminder.DisplayInterval);

                // ReminderIntervalUnits
                pd = db.PropertyDescriptors[7];
                if (pd != null)
                    pd.SetValue(newRow, (int)appointment.Reminder.DisplayIntervalUnits);

				// Owner
				pd = db.PropertyDescriptors[8];
				if (pd != null)
					pd.SetValue(newRow, appointment.OwnerKey);

				// DataKey
				pd = db.PropertyDescriptors[9];
				if (pd != null)
				{
					object val = appointment.DataKey;
					// A missing key is stored as DBNull, so data columns get a database null
					// instead of a null reference.
					if (val == null)
						val = System.DBNull.Value;

					pd.SetValue(newRow, val);
				}
                    
				// If it was a recurring appointment root appointment, then save the recurrence.
                if (appointment.IsRecurringAppointmentRoot)
                {
                    pd = db.PropertyDescriptors[10];
                    if (pd != null)
                    {
                        if ( db.AllPropertiesMemberSerializationMode == DateSerializationMode.SerializeDatesAsUniversalTime )
						    pd.SetValue(newRow, appointment.Recurrence.Save(true) );
						else
							pd.SetValue(newRow, appointment.Recurrence.Save(false) );
                    }
                }
				// If it was a variance for a recurring appointment, assign it its recurringAppointmentId.
				//
                else if (appointment.RecurrenceId != Guid.Empty)
                {
                    pd = db.PropertyDescriptors[11];
                    if (pd != null)
                        pd.SetValue(newRow, appointment.RecurrenceId);
                }

                // OriginalStartDateTime
                pd = db.PropertyDescriptors[12];
                if (pd != null)
                {
                    DateTime dt = appointment.OriginalStartDateTime;
                    if (db.DateMembersSerializationMode == DateSerializationMode.SerializeDatesAsUniversalTime)
                        dt = dt.ToUniversalTime();

                    pd.SetValue(newRow, dt);
                }
                

				// AllPropertiesMember
                pd = db.PropertyDescriptors[13];
                if (pd != null)
                {
                    if ( db.AllPropertiesMemberSerializationMode == DateSerializationMode.SerializeDatesAsUniversalTime )
						pd.SetValue(newRow, appointment.Save(true) );
					else
						pd.SetValue(newRow, appointment.Save(false) );
                }

                // The row now matches the appointment, so its bound values are marked clean.
                appointment.UndirtyBoundPropertyValue( AppointmentPropIds.All );
            }
            finally
            {
                // In case this throws an exception, make sure to do the finally block.
                //
                DataBindingsBase.EndEdit(newRow);
            }
			
			//re-wire the data source
			//
			db.WireDataSource(true);
				
			// The Count and the items are retrieved through ICollection and IList.
			for (int i = 0; i < bindingList.Count; i++)
			{
				if (DataBindingUtils.GetObjectForComparison(((IList)bindingList)[i]) == DataBindingUtils.GetObjectForComparison(newRow))
				{
					((IDataBoundItem)appointment).ListObject = newRow;
					((IDataBoundItem)appointment).ListIndex = i;
					return;
				}
			}

			throw new Exception("Internal: Data binding error -- can't bind new appointment.");
        }
        #endregion // AddAppointmentToDataSource

        #region RemoveAppointmentFromDataSource
        private void RemoveAppointmentFromDataSource(Appointment appointment)
        {
            DataBindingsBase db = this.CalendarInfo.DataBindingsForAppointments;
            System.ComponentModel.IBindingList bindingList = db.BindingList;
            
			// The index is read before removal. Rows after it shift down by one, which the loop
			// below mirrors.
			int removeIndex = ((IDataBoundItem)appointment).ListIndex;

			// Unwire the data source
			//
			db.WireDataSource( false );

			// A failed row removal is ignored so the appointment's own removal still completes.
			try
			{
				bindingList.RemoveAt(removeIndex);
			}
			catch
			{
			}


			//re-wire the data source
			//
			db.WireDataSource(true);


			// Re-init the ListIndex data 
			//
			for (int i = 0; i < this.Count; i++)
			{
				IDataBoundItem	dbItem		= (IDataBoundItem)GetItem(i);

				// Only items after the removed row move. For example, removing row 3 changes 4 to
				// 3 and 5 to 4.
				if ( dbItem.ListIndex > removeIndex) 
				{
					// Decrease the listindex since the appointment has been removed
					//
					dbItem.ListIndex		-= 1;

					// Reset the listobject
					//
					dbItem.ListObject = bindingList[dbItem.ListIndex];
				}
				
			}
        }
        #endregion // RemoveAppointmentFromDataSource

		#region DirtyAllAppointments
		internal void DirtyAllAppointments(bool simpleDirtying)
		{
			for (int i = 0; i < this.Count; i++)
			{
				Appointment appt = (Appointment)this.GetItem(i);

				if (simpleDirtying)
					appt.DirtyPropertyValue(AppointmentPropIds.All);
				else
					((IDataBoundItem)appt).DirtyItem(false);
			}
		}
		#endregion // DirtyAllAppointments

        #region RemoveHelper

        /// <summary>
        /// Shared removal path. It fires no events. IsBeingRemoved is true throughout and is reset
        /// even on failure.
        /// </summary>
        internal void RemoveHelper(Appointment appointment, bool updateDataBindings)
        {
			try
			{
				appointment.IsBeingRemoved = true;

				appointment.VerifyDisposed();

				// If the appointment is in the process of getting reparented (via Calendar.Add(int)),
				// then no need to null the reminder since after disposing we will remove from the
				// calendar.
				//
				if ( !appointment.Disposed && null != appointment.Reminder && !appointment.IsBeingReparented )
					appointment.Reminder = null;

				// Unselect the appointment 
				//
				if (!appointment.Disposed && appointment.Selected)
					appointment.Selected = false;

				appointment.SubObjectPropChanged -= new Infragistics.Shared.SubObjectPropChangeEventHandler(SubObjectPropChangeHandler);
				// The appointment is taken off the main list before disposal. Side lists are
				// updated after disposal, using IsRecurringAppointmentRoot and IsMultiDay as they
				// read then.
				this.InternalRemove(appointment);

				// If the appointment is in the process of getting reparented (via Calendar.Add(int)),
				// then no need to dispose the appointment, because we will remove it from our collection
				// afterwards.
				//
				if (!appointment.IsBeingReparented)
				{
                    appointment.Dispose();
				}


				if (appointment.IsRecurringAppointmentRoot)
					this.RecurringAppointmentRoots.Remove(appointment);

				else if (appointment.IsMultiDay)
					this.MultiDayAppointments.Remove(appointment);


				// See if we have a pending variance that needs to be removed
				if (this.pendingVariances != null)
				{
					int index = this.pendingVariances.IndexOf(appointment);
					
					if (index >= 0)
						this.pendingVariances.RemoveAt(index);
				}

				this.CollectionChanged();

				// The data-source row is removed last, using the ListIndex the appointment still
				// holds.
				if (updateDataBindings
					&& this.CalendarInfo != null
					&& this.CalendarInfo.DataBindingsForAppointments.BindingList != null)
				{
					this.RemoveAppointmentFromDataSource(appointment);
				}
			}
			finally
			{
				appointment.IsBeingRemoved = false;
			}
        }
        #endregion // RemoveHelper
	}


}
