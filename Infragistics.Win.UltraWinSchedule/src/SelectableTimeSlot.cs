using System;
using System.Security.Permissions;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>
	/// Represents time range selectable in the time slot selection area.
	/// </summary>
	public class SelectableTimeSlot : ISelectableItem
    {
		#region Private members

		private UltraDayView dayView;
        private DateTime startDateTime, endDateTime;
		private Owner owner;

		/// <summary>
		/// The constructor overwrites this value. The initializer matters only as documentation of
		/// the usual type.
		/// </summary>
		private SelectableTimeSlotType type = SelectableTimeSlotType.TimeSlotSelection;

		private int overallPosition = 0;

		#endregion // Private members

		#region Constructor

		internal SelectableTimeSlot( UltraDayView dayView, DateTime startDateTime, 
									DateTime endDateTime, SelectableTimeSlotType type, int overallPosition, Owner owner )
		{
			this.dayView = dayView;
			this.startDateTime = startDateTime;
			this.endDateTime = endDateTime;
			this.type = type;
			this.overallPosition = overallPosition;
			this.owner = owner;
		}

		#endregion // Constructor

		#region ISelectableItem Implementation

		#region Equals

		/// <summary>
		/// Returns a value indicating whether the specified Object is a SelectableTimeSlot and is equal to this SelectableTimeSlot.
		/// </summary>
		/// <param name="obj">The Object to test for equality with this SelectableTimeSlot.</param>
		/// <returns>true if both are SelectableTimeSlots and are equal; otherwise false.</returns>
		public override bool Equals(object obj)
		{
			// Requires the exact type, not a subclass, then defers to operator ==, which compares
			// owner and time range.
			return obj != null && obj.GetType() == typeof( SelectableTimeSlot ) && (SelectableTimeSlot)obj == this;
		}

		#endregion Equals

		#region op_Equal

		/// <summary>
		/// Returns a value indicating whether two instances of SelectableTimeSlot are equal.
		/// </summary>
		/// <param name="a">A SelectableTimeSlot instance.</param>
		/// <param name="b">Another instance.</param>
		/// <returns>true if 'b' is an instance of SelectableTimeSlot that matches 'a'; otherwise false.</returns>
		public static bool operator ==( SelectableTimeSlot a, object b )
		{
			// A null right operand is equal only to a null left operand. A null left operand with
			// a non-null right one would dereference a null.
			if ( null == b )
				return object.ReferenceEquals( a, null );

			Type t = b.GetType( );

			if ( t != typeof( SelectableTimeSlot ) )
				return false;

			Owner owner = ( (SelectableTimeSlot)b ).owner;

			// Owners are compared by reference; the operator taking object does not apply here
			// because the static type is Owner.
			if ( a.owner != owner )
				return false;

			return a.StartDateTime == ( (SelectableTimeSlot)b ).StartDateTime
				&& a.EndDateTime == ( (SelectableTimeSlot)b ).EndDateTime;
		}

		#endregion op_Equal

		#region GetHashCode

		/// <summary>
		/// Returns a hash code for this instance.
		/// </summary>
		/// <returns>A 32-bit signed integer that is the hash code for this instance.</returns>
		public override int GetHashCode()
		{
			// This returns the reference-based hash, so two slots that compare equal can hash
			// differently. They should not be relied on as matching keys in hash-based
			// collections.
			return base.GetHashCode();
		}

		#endregion GetHashCode

		#region op_NotEqual

		/// <summary>
		/// Returns a value indicating whether two instances of SelectableTimeSlot are unequal.
		/// </summary>
		/// <param name="a">A SelectableTimeSlot instance.</param>
		/// <param name="b">Another instance.</param>
		/// <returns>true if 'b' is not to an instance of SelectableTimeSlot that matches 'a'; otherwise false.</returns>
		public static bool operator !=( SelectableTimeSlot a, object b )
		{
			if ( null == b )
				return !object.ReferenceEquals( a, null );

			Type t = b.GetType( );

			if ( t != typeof( SelectableTimeSlot ) )
				return true;

			Owner owner = ( (SelectableTimeSlot)b ).owner;

			if ( a.owner != owner )
				return true;

			return a.StartDateTime != ( (SelectableTimeSlot)b ).StartDateTime
				|| a.EndDateTime != ( (SelectableTimeSlot)b ).EndDateTime;
		}

		#endregion op_NotEqual

		/// <summary>
		/// Gets a value that determines whether the selectable item can be selected.
		/// </summary>
		bool ISelectableItem.IsSelectable
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Gets a value that determines whether the selectable item can receive the focus through the Keyboard interface.
		/// </summary>
		bool ISelectableItem.IsTabStop
		{
			get
			{
				return true;
			}
		}


		/// <summary>
		/// Gets a value that determines whether the selectable item can be dragged.
		/// </summary>
		bool ISelectableItem.IsDraggable
		{
			get
			{
				return false;
			}
		}


		/// <summary>
		/// Gets a value that determines whether the selectable item is currently selected.
		/// </summary>
		bool ISelectableItem.IsSelected
		{
			get
			{
				// Selection is derived from the day view by this slot's start time and owner, not
				// stored on the slot. It changes as the view's selected range changes.
				return this.dayView.IsDateTimeInSelectedTimeSlotRange( this.StartDateTime, this.owner );
			}
		}

		#endregion // ISelectableItem Implementation

		#region Internal Methods

		internal DateTime StartDateTime
        {
            get
            {
                return this.startDateTime;
            }
        }

		internal DateTime EndDateTime
        {
            get
            {
                return this.endDateTime;
            }
        }

		internal SelectableTimeSlotType Type
		{
			get 
			{
				return this.type;
			}
			set	
			{
				this.type = value;
			}
		}

		internal int OverallPosition { get { return this.overallPosition; } }

		internal Owner Owner { get { return this.owner; } }

		/// <summary>
		/// The start and end move together, so the slot length is preserved. A negative argument
		/// moves the slot earlier, and fractional days are allowed.
		/// </summary>
		internal void OffsetTimeSlot( double numberOfDaysToOffset )
		{
			this.startDateTime = this.startDateTime.AddDays( numberOfDaysToOffset );
			this.endDateTime = this.endDateTime.AddDays( numberOfDaysToOffset );
		}

		#endregion // Internal Methods	
    }
}
