namespace Infragistics.Win.UltraWinSchedule
{
	using System;
	using Infragistics.Shared;
	using System.ComponentModel;

	/// <summary>
	///   Collection object containing a list of <see cref="Appointment"/> objects.
	/// </summary>
	/// <seealso cref="Appointment"/>
	/// <seealso cref="AppointmentEnumerator"/>
	/// <seealso cref="UltraCalendarInfo.SelectedAppointments"/>
	public class SelectedAppointmentsCollection : Infragistics.Shared.SubObjectsCollectionBase
	{
		// The initial capacity in terms of number of elements
		private const int initialCapacity = 30;
		
		// SubObjectEventHandlers
		private Infragistics.Shared.SubObjectDisposedEventHandler subObjectDisposedEventHandler = null;

	
		private UltraCalendarInfo owningCalendarInfo = null;

        // This is incremented whenever the collection has changed, including property changes on 
        // the appointment objects 
		private int collectionVersion = 1;

		// Indicate if this is a clone that's being used for event firing.
		// We're doing this in order not to break the newly generated event interface and only have it send 
		// the new collection.  That way we don't need to change the event interface to contain the old and new collection
		private bool isClone = false;
		
		#region Constructor

		internal SelectedAppointmentsCollection(UltraCalendarInfo owningCalendarInfo)
		{
            this.owningCalendarInfo = owningCalendarInfo; 
		}

		#endregion Constructor

		/// <summary>
		/// Builds the working copy handed to BeforeSelectedAppointmentsChange. The isClone flag
		/// makes the copy's Add, Remove and Clear change only the list and bump the version, so
		/// handlers can edit it without raising nested events.
		/// </summary>
		private SelectedAppointmentsCollection Clone()
		{
			SelectedAppointmentsCollection clone = new SelectedAppointmentsCollection( this.owningCalendarInfo ); 
			clone.isClone = true; 

			// add the appointments to the clone sorted
			Appointment item;
			AppointmentEnumerator enumerator = this.GetEnumerator();
			while (enumerator.MoveNext())
			{
				item = enumerator.Current;
				// Goes through internalAddHelper, so the copy keeps the same sorted order and
				// hooks its own listeners on each appointment. The clone.Clear() at the end of
				// each public change detaches them again.
				clone.internalAddHelper( item ); 
			}
			return clone; 
		}

		#region SubObject Methods

		/// <summary>
		/// Handler for SubObjectPropChanged notifications
		/// </summary>
		/// <param name="propChangeInfo">Information about the property change</param>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChangeInfo)
        {
            if (propChangeInfo.Source is Appointment)
            {
                // Hiding an appointment drops it from the selection with its listeners detached,
                // without firing the before or after events.
                if (propChangeInfo.PropId is PropertyIds && (PropertyIds)propChangeInfo.PropId == PropertyIds.Visible)
                {
                    Appointment appinfo = propChangeInfo.Source as Appointment;
                    if (null != appinfo && !appinfo.Visible)
                    {
						this.internalRemoveHelper( appinfo );
                    }
                }
                else if (propChangeInfo.PropId is PropertyIds && (PropertyIds)propChangeInfo.PropId == PropertyIds.StartDateTime)
                {
                    Appointment appointment = propChangeInfo.Source as Appointment;
                    if (appointment != null)
                    {
						// do not do anything if it wasn't originally in the collection 
						if( ! this.Contains( appointment ) )
							return; 

                        // need to reposition the item.  

						// first remove it 
						this.InternalRemove( appointment );
						
                        // then re-add it based on the positioning method
                        this.PositionItem(appointment);
                    }
                }

            }
}

		/// <summary>
		/// Handles the <see cref="Infragistics.Shared.SubObjectBase.SubObjectDisposed"/> event.
		/// </summary>
		/// <param name="notifier">SubObject being disposed.</param>
		protected void OnSubObjectDisposedChanged( Infragistics.Shared.SubObjectBase notifier )
		{
            // Detaches listeners and removes the item if present, without firing any selection
            // events.
            internalRemoveHelper((Appointment) notifier);   // should not be necessary here... it's more of a safety thing
		}

		#endregion SubObject Methods

		#region Private Methods

		private Infragistics.Shared.SubObjectDisposedEventHandler SubObjectDisposedEventHandler
		{
			get
			{
				// Created once and reused, so every += and -= in this class uses the same handler
				// instance.
				if( this.subObjectDisposedEventHandler == null )
				{
					this.subObjectDisposedEventHandler = new Infragistics.Shared.SubObjectDisposedEventHandler( this.OnSubObjectDisposedChanged );
				}
				return this.subObjectDisposedEventHandler;
			}
		}

		/// <summary>
		/// Compared before and after firing BeforeSelectedAppointmentsChange to tell whether a
		/// handler edited the clone.
		/// </summary>
		internal int	Version
		{
			get
			{
				return this.collectionVersion;
			}
		}

		private void CollectionChanged()
		{
			this.collectionVersion++; 
		}

		private void internalRemoveHelper( Appointment appointment )
		{
            if (appointment == null) 
                return;

			// remove event listeners 
			appointment.SubObjectDisposed -= this.SubObjectDisposedEventHandler; 
			// Listeners are detached even when the item is not in the list, so calling this twice
			// is harmless.
			appointment.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

            if (this.Contains(appointment))
            {
                this.InternalRemove(appointment);
            }
		}

		private void internalAddHelper( Appointment appointment )
		{
			// do nothing if already in collection or if it cannot be selected in the current state
            if ( null == appointment || this.Contains( appointment ) || !this.CanItemBeSelected( appointment )) 
                return; 

			// add event listeners 
			appointment.SubObjectDisposed += this.SubObjectDisposedEventHandler; 
			appointment.SubObjectPropChanged += this.SubObjectPropChangeHandler; 

            this.PositionItem(appointment);
		}

        private void internalAddHelper(Appointment[] appointments)
        {
            if (appointments == null)
                return;

            foreach (Appointment appointment in appointments)
            {
                internalAddHelper(appointment); 
            }
        }

        private void internalClearHelper()
		{
			Appointment item; 
			AppointmentEnumerator enumerator = this.GetEnumerator();
			while (enumerator.MoveNext())
			{
				item = enumerator.Current;
				item.SubObjectDisposed -= this.SubObjectDisposedEventHandler; 
				item.SubObjectPropChanged -= this.SubObjectPropChangeHandler; 
			}

			// clear the list 
			this.InternalClear();
		}

		private bool CanItemBeSelected( Appointment appointment )
		{
			// Deleted appointments count as disposed, so they can never be selected.
			return ( appointment.Visible && ! appointment.Disposed ); 
		}
        
		/// <summary>
		/// Keeps the list ordered by StartDateTime with one linear scan. The new item goes before
		/// the first strictly later start, so ties keep their insertion order. For example, with
		/// starts 9:00, 10:00, 10:00, a 10:00 item lands at index 3 and a 9:30 item at index 1.
		/// </summary>
		private void PositionItem(Appointment appointment)
		{
			// first, see if we need to add it at the beginning
            DateTime newStart = appointment.StartDateTime;
			for ( int i = 0; i < Count; i ++ )
			{
				if ( this[ i ].StartDateTime > newStart )
				{
					// we found an appointment with a greater StartDate so stick 
					// this appointment before it
					this.InternalInsert( i, appointment ); 
					return; 
				}
			}

			// if we didn't break out earlier, then we are the greatest 
			// start date so simply add the appointment
			this.InternalAdd( appointment ); 

		}
		#endregion Private Methods

		#region Add
		
		/// <summary>
		///   Add an appointment to this collection
		/// </summary>
		/// <param name="appointment">Appointment to add</param>
		/// <exception cref="NotSupportedException">When during firing of <see cref="UltraCalendarInfo.BeforeSelectedAppointmentsChange"/></exception>
		/// <exception cref="NotSupportedException">Cannot be used on <see cref="UltraCalendarInfo.SelectedAppointments"/>, but only on the collection in the event arguments that will replace the existing one.</exception>
		public void Add( Appointment appointment )
		{
            // Wrapping the item in a one-element array means a single Add raises exactly one
            // before event and one after event.
            Appointment[] appointments = new Appointment[1] { appointment };
            Add(appointments);
		}

        /// <summary>
        ///   Add an array of appointments to this collection
        /// </summary>
        /// <param name="appointments">Array of appointments to add</param>
        /// <exception cref="NotSupportedException">When during firing of <see cref="UltraCalendarInfo.BeforeSelectedAppointmentsChange"/></exception>
        /// <exception cref="NotSupportedException">Cannot be used on <see cref="UltraCalendarInfo.SelectedAppointments"/>, but only on the collection in the event arguments that will replace the existing one.</exception>
        public void Add(Appointment[] appointments)
        {
			// On the event clone, only the list changes and the version moves, which is how the
			// caller detects a handler's edits.
			if (isClone)
			{
                internalAddHelper(appointments);
				this.CollectionChanged();
				return;
			}
            // Editing the live collection while its before event is running is rejected. Handlers
            // must edit the clone in the event arguments.
            if ( this.owningCalendarInfo.EventManager.InProgress(CalendarInfoEventIds.BeforeSelectedAppointmentsChange))
                throw new NotSupportedException(Shared.SR.GetString("LE_NotSupportedException_21")); 
            
            // create a clone
			SelectedAppointmentsCollection clone = this.Clone();

            // add the appointments to it
            clone.Add(appointments);

            // store the cloning collection version
            int version = clone.collectionVersion;

            // fire the event
            BeforeSelectedAppointmentsEventArgs args = new BeforeSelectedAppointmentsEventArgs(clone);
            this.owningCalendarInfo.FireBeforeSelectedAppointmentsChange(args);

            // we're done if canceled
            if (args.Cancel == true)
            {
                clone.Clear();
                return;
            }

			// If the handler left the clone alone, the original request is applied directly.
			// Otherwise the clone's contents replace the selection.
			if( clone.collectionVersion == version )
			{
                // nothing changed on the clone, so just add it to our collection
				this.internalAddHelper(appointments);
			}
			else
			{   // somone modified the clone, clean up our collection and copy from clone 
				this.CopyFromClone( clone );
			}

			// make sure the clone does not fire any events 
			clone.Clear(); 

			// Bumped even when the requested items were all skipped, so Version moves on every
			// change that is not cancelled.
			this.CollectionChanged();

			this.NotifyPropChange(PropertyIds.Appointment);

			if( ! this.isClone )
			{
				EventArgs afterArgs = new System.EventArgs();
				this.owningCalendarInfo.FireAfterSelectedAppointmentsChange( afterArgs ); 
			}
        }

		/// <summary>
		/// Return an array of the selected appointments held by this collection
		/// </summary>
		internal Appointment[] SelectedAppointmentsArray
		{
			get
			{
				// Each element is Clone() of the selected appointment, so callers get copies
				// rather than the live objects.
				Appointment[] retval = new Appointment[ this.Count ];
				for ( int i = 0; i < this.Count; i ++ )
				{
					// make clones of it
					retval[ i ] = this[ i ].Clone(); 
				}
				return retval; 
			}
		}

		#endregion Add 

		#region Clear

		/// <summary>
		///   Clear all selected appointments
		/// </summary>
		/// <exception cref="NotSupportedException">When during firing of <see cref="UltraCalendarInfo.BeforeSelectedAppointmentsChange"/></exception>
		/// <exception cref="NotSupportedException">Cannot be used on <see cref="UltraCalendarInfo.SelectedAppointments"/>, but only on the collection in the event arguments that will replace the existing one.</exception>
		public void Clear() 
		{
			// if this is actually a clone for event firing purposes, then just clear out the local collection and return
			if( this.isClone )
			{
				this.internalClearHelper(); 
				this.CollectionChanged();
				
				// do not notify here 
				return;
			}
			
			// verify we are not already firing the BeforeAppointmentsChange event
			if ( this.owningCalendarInfo.EventManager.InProgress(CalendarInfoEventIds.BeforeSelectedAppointmentsChange))
				throw new NotSupportedException(Shared.SR.GetString("LE_NotSupportedException_21")); 
            
            // create a clone
			SelectedAppointmentsCollection clone = this.Clone();

            // On the clone, this takes the isClone branch and only empties it.
            clone.Clear();

            // store the cloning collection version
			int version = clone.collectionVersion; 

            // fire the event
            BeforeSelectedAppointmentsEventArgs args = new BeforeSelectedAppointmentsEventArgs(clone);
            this.owningCalendarInfo.FireBeforeSelectedAppointmentsChange(args);

            // we're done if canceled
            if (args.Cancel == true)
            {
                clone.Clear();
                return;
            }

			if( clone.collectionVersion == version )
			{
				this.internalClearHelper(); // nothing changed on the clone, so just clear it local collection
			}
			else
			{   // somone modified the clone, clean up our collection and copy from clone 
				this.CopyFromClone( clone );
			}

			// make sure the clone does not fire any events 
			clone.Clear(); 

			this.CollectionChanged();

			this.NotifyPropChange(PropertyIds.Appointment);

			// Unlike Add and Remove, the after event is raised with no isClone check. A clone has
			// already returned early, so the result is the same.
			EventArgs afterArgs = new System.EventArgs();
			this.owningCalendarInfo.FireAfterSelectedAppointmentsChange( afterArgs ); 
		}
		#endregion Clear

		#region Indexer

		/// <summary>
		/// Return the appointment at the specified index
		/// </summary>
		public Appointment this[int index]
		{
			get
			{
				return (Appointment)this.GetItem( index );
			}
		}

		#endregion Indexer

		#region Exists

		/// <summary>
		///   Check if an appointment is selected
		/// </summary>
		/// <param name="appointment">Appointment to check</param>
		public bool Exists( Appointment appointment )
		{
			// RecurringAppointment changes 
			if ( null != appointment && null != appointment.RecurringAppointmentRoot && ! appointment.IsVariance)
			{
				// we need to use compare the original start time of the appointment to see if 
				// it exists ( dates are not enough in case there are two appointments starting from the same day
				for ( int i = 0; i < this.Count; i ++ )
				{
					Appointment item = this[ i ]; 
					// quick first check
					if ( item == appointment )
						return true; 

					// check if they are the same appointment
					if ( item.RecurringAppointmentRoot == appointment.RecurringAppointmentRoot )
					{
						if ( item.OriginalStartDateTime == appointment.OriginalStartDateTime )
							return true;
					}
				}
				return false; 
			}
			
			// otherwise use standard contains
			return this.Contains( appointment );
		}

		#endregion Exists

		#region Remove

		/// <summary>
		///   Remove an <see cref="Appointment"/> from this collection
		/// </summary>
		/// <param name="appointment">Appointment to remove</param>
		/// <exception cref="ArgumentNullException">Remove(null) was called</exception>
		/// <exception cref="NotSupportedException">When during firing of <see cref="UltraCalendarInfo.BeforeSelectedAppointmentsChange"/></exception>
		/// <exception cref="NotSupportedException">Cannot be used on <see cref="UltraCalendarInfo.SelectedAppointments"/>, but only on the collection in the event arguments that will replace the existing one.</exception>
		public void Remove(Appointment appointment )
		{
            // Null is rejected even on the clone, before any other check.
            if (appointment == null) 
                throw new ArgumentNullException();

			if (isClone)
			{
                internalRemoveHelper(appointment);
				this.CollectionChanged();
				return;
			}

            if ( this.owningCalendarInfo.EventManager.InProgress(CalendarInfoEventIds.BeforeSelectedAppointmentsChange))
                throw new NotSupportedException(Shared.SR.GetString("LE_NotSupportedException_21")); 
            
            // create a clone
			SelectedAppointmentsCollection clone = this.Clone();

            clone.Remove(appointment);

            // store the cloning collection version
			int version = clone.collectionVersion; 

            // fire the event
            BeforeSelectedAppointmentsEventArgs args = new BeforeSelectedAppointmentsEventArgs(clone);
            this.owningCalendarInfo.FireBeforeSelectedAppointmentsChange(args);

            // we're done if canceled
            if (args.Cancel == true)
            {
                clone.Clear();
                return;
            }

			if( clone.collectionVersion == version )
			{
                // nothing changed on the clone, so just remove it from our collection
				this.internalRemoveHelper( appointment );
			}
			else
			{   // somone modified the clone, clean up our collection and copy from clone 
				this.CopyFromClone( clone );
			}

			// make sure the clone does not fire any events 
			clone.Clear(); 

			this.CollectionChanged();

			this.NotifyPropChange(PropertyIds.Appointment);

			if( ! this.isClone )
			{
				EventArgs afterArgs = new System.EventArgs();
				this.owningCalendarInfo.FireAfterSelectedAppointmentsChange( afterArgs ); 
			}
		}


		/// <summary>
		///   Removes an <see cref="Appointment"/> from this collection
		/// </summary>
		/// <param name="index">Index of the appointment to remove</param> 
		/// <exception cref="NotSupportedException">When during firing of <see cref="UltraCalendarInfo.BeforeSelectedAppointmentsChange"/></exception>
		/// <exception cref="NotSupportedException">Cannot be used on <see cref="UltraCalendarInfo.SelectedAppointments"/>, but only on the collection in the event arguments that will replace the existing one.</exception>
		public void RemoveAt( int index )
		{
			// Goes through Remove, so removing by index raises the same cancellable events.
			this.Remove( this[ index ] ); 
        }
        
		private void CopyFromClone( SelectedAppointmentsCollection appointments )
		{
          
            if ( appointments == null ) throw new System.ArgumentNullException();

            //Go through this list and see if the appointment exist in the new list
            int i;
			Appointment item; 
			// Walks backwards so that removing an item does not shift the indices still to be
			// visited.
			for( i = this.Count - 1; i >= 0; i -- )
			{
				item = this[i];
				if( !appointments.Contains( item ) )
				{
					internalRemoveHelper(item);
				}
			}

			// Go through the new list and add what is missing
			foreach( Appointment item2 in appointments )
			{
				if( !this.Contains( item2 ) )
				{
					// Items missing from this list are appended after the ones kept, in the
					// clone's sorted order, with listeners attached here rather than through
					// internalAddHelper.
					this.InternalAdd( item2 );
					item2.SubObjectDisposed += this.SubObjectDisposedEventHandler; 
					item2.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
			}
		}
		#endregion Remove 


		#region SubObjectsCollectionBase overrides 
        
		/// <summary>
		/// Returns the initial number of items to reserve space for when the list is created.
		/// </summary>
		[ Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		protected override int InitialCapacity
		{ 
			get
			{
				return SelectedAppointmentsCollection.initialCapacity;
			}
		}

		/// <summary>
		///   Returns false; the collection can be modified
		/// </summary>
		public override bool IsReadOnly
		{ 
			get
			{
				return false; 
			}
		}

		/// <summary>
		///   Returns all items; setting is not supported
		/// </summary>
		/// <exception cref="NotSupportedException"></exception>
		public override object[] All
		{ 
			get
			{
				return base.All;
			}
			set
			{
				// Replacing the whole contents would bypass the selection events, so the setter is
				// not supported.
				throw new NotSupportedException();
			}
		}

		/// <summary>
		///   Returns an enumerator that enumerates this collection
		/// </summary>
		public AppointmentEnumerator GetEnumerator()
		{
			return new AppointmentEnumerator(this); 
		}
		/// <summary>
		///   Copies the elements of this collection to an array, starting at a particular index. 
		/// </summary>
		/// <param name="array">Array to copy items to</param>
		/// <param name="index">Starting index in the destination array</param>
		public void CopyTo(Appointment[] array, int index)
		{
			base.CopyTo( array, index); 
		}

		#endregion SubObjectsCollectionBase overrides 
        
	}
}
