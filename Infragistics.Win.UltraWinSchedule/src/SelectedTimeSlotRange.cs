#region Using directives

using System;
using System.ComponentModel;
using Infragistics.Shared;
using Infragistics.Win;
using System.Runtime.CompilerServices;

#endregion

namespace Infragistics.Win.UltraWinSchedule
{
	#region SelectedTimeSlotRange class

	/// <summary>
	/// A class that defines a selected date time range. 
	/// </summary>
	public class SelectedTimeSlotRange : SubObjectBase
	{
		private DateTime startDateTime;
		private DateTime endDateTime;

		private UltraDayView dayView = null;
		/// <summary>
		/// True when the range was given latest-first. StartDateTime is still kept at or before
		/// EndDateTime, and this flag preserves the direction the user selected in.
		/// </summary>
		private bool isReversed = false;

		
		/// <summary>
		/// The range is stored earliest-first. When the arguments arrive reversed, the end is
		/// stretched to cover the later slot. For example, with a 30-minute interval, start 10:00
		/// and end 9:00 are stored as 9:00 to 10:29, with the range marked reversed.
		/// </summary>
		internal SelectedTimeSlotRange( UltraDayView dayView, DateTime startDateTime, DateTime endDateTime )
		{
			this.dayView = dayView;

			if( startDateTime > endDateTime )
			{
				this.startDateTime = endDateTime;

				// Subtract one minute from TimeSlotInterval otherwise depending on the
				// intervals we got the starDateTime < endDateTime assertion error.
				DateTime newEndDateTime =  startDateTime.AddMinutes( (int)this.dayView.TimeSlotInterval - 1 ); 
                
                // check that new end DateTime isn't beyond max
                try
                {
                    this.endDateTime = newEndDateTime;                    
                }
                catch
                {
                    this.endDateTime = startDateTime;                    
                }

				this.isReversed = true;
			}
			else
			{
				this.startDateTime = startDateTime;
				this.endDateTime = endDateTime;
				this.isReversed = false;
			}
		}

		#region Properties

		#region StartDateTime
		/// <summary>
		/// Returns or sets the start DateTime of the new <see cref="SelectedTimeSlotRange"/>. 
		/// NOTE: The StartDateTime is always the earlier DateTime value between the StartDateTime and EndDateTime values 
		/// that initialize the <see cref="SelectedTimeSlotRange"/>. To get and set the StartDateTime as it was selected by the user, 
		/// use the <see cref="StartDateTimeAsSelectedByUser"/> property. Use of the <see cref="StartDateTimeAsSelectedByUser"/>
		/// is appropriate in situations when there is a need to select a date range using a reverse order and the drawing area needs to
		/// draw only the range specified by the user while preserving the direction of the selection. The default value 
		/// is <see cref="DateTime.MinValue"/>.
		/// </summary>
		[LocalizedDescription("LD_SelectedTimeSlotRange_P_StartDateTime")]
		[LocalizedCategory("LC_Data")]
		[DesignerSerializationVisibility ( DesignerSerializationVisibility.Hidden ) ]
		public DateTime StartDateTime 
		{
			get
			{
				return this.startDateTime;
			}	
			set
			{
				if( value != this.startDateTime )
				{
					// Only the lower bound is checked here. A value later than the current end
					// becomes the new end, after the old end has moved to the start.
					if( value < this.dayView.CalendarInfo.MinDate )
						throw new System.ArgumentException( SR.GetString("LDR_TimeSlotRange_StartDateTime_Error") );
						
					// When the new start is later than the end, the two values swap. For example,
					// with an end of 11:00, setting the start to 12:00 gives 11:00 to 12:00,
					// marked reversed.
					if( this.endDateTime < value )
					{
						this.startDateTime = this.endDateTime;
						this.endDateTime = value;

						this.isReversed = true;
					}
					else
					{
						this.startDateTime = value;
						this.isReversed = false;
					}

					// Forces the day view to rebuild its elements so the new selection is drawn.
					// This is skipped when there is no UI element yet.
					if( this.dayView != null && this.dayView.UIElement != null )
						this.dayView.UIElement.DirtyChildElements();
				}				
			}
		}
	
		#endregion // StartDateTime

		#region EndDateTime

		/// <summary>
		/// Gets or sets the end DateTime of the new <see cref="SelectedTimeSlotRange"/>. 
		/// NOTE: The EndDateTime is always the later DateTime value between the StartDateTime and EndDateTime values 
		/// that initialize the <see cref="SelectedTimeSlotRange"/>. To get and set the EndDateTime as it was selected by the user, 
		/// use the <see cref="EndDateTimeAsSelectedByUser"/> property. Use of the <see cref="EndDateTimeAsSelectedByUser"/>
		/// is appropriate in situations when there is a need to select a date range using a reverse order and the drawing area needs to
		/// draw only the range specified by the user while preserving the direction of the selection. The default value 
		/// is <see cref="DateTime.MaxValue"/>.
		/// </summary>
		[LocalizedDescription("LD_SelectedTimeSlotRange_P_EndDateTime")]
		[LocalizedCategory("LC_Data")]
		[DesignerSerializationVisibility ( DesignerSerializationVisibility.Hidden ) ]
		public DateTime EndDateTime 
		{
			get
			{
				return this.endDateTime;
			}	
			set
			{
				if( value != this.endDateTime )
				{
					// Only the upper bound is checked here.
					if( value > this.dayView.CalendarInfo.MaxDate )
						throw new System.ArgumentException( SR.GetString("LDR_TimeSlotRange_EndDateTime_Error") );

					// An end earlier than the start swaps the two values, so the earlier time is
					// always stored as the start.
					if( this.startDateTime > value )
					{
						this.endDateTime = this.startDateTime;
						this.startDateTime = value;
						this.isReversed = true;
					}
					else
					{
						this.endDateTime = value;
						this.isReversed = false;
					}

					if( this.dayView != null && this.dayView.UIElement != null )
						this.dayView.UIElement.DirtyChildElements();
				}
			}
		}

		#endregion // EndDateTime

		#region SetRange
		
		/// <summary>
		/// Sets the start and end of the selected range. For better performance
		/// use this method instead of setting the properties individually.
		/// </summary>
		/// <param name="startDateTime">The new start <see cref="DateTime"/> value to be applied.</param>
		/// <param name="endDateTime">The new end <see cref="DateTime"/> value to be applied.</param>
		public void SetRange( DateTime startDateTime, DateTime endDateTime ) 
		{
			DateTime tempStartDateTime = startDateTime;
			DateTime tempEndDateTime = endDateTime;

			// The order is normalized before the bounds are checked, so the checks see the earlier
			// and later values.
			if( tempStartDateTime > tempEndDateTime )
			{
				tempStartDateTime = endDateTime;
				tempEndDateTime = startDateTime;

				this.isReversed = true;
			}
			else
			{
				this.isReversed = false;
			}

			if( tempStartDateTime < this.dayView.CalendarInfo.MinDate )
				throw new System.ArgumentException( SR.GetString("LDR_TimeSlotRange_SetRange_StartDateTime_Error") );

			if( tempEndDateTime > this.dayView.CalendarInfo.MaxDate )
				throw new System.ArgumentException( SR.GetString("LDR_TimeSlotRange_SetRange_EndDateTime_Error") );
			
			// Both values are assigned together, giving one repaint instead of the two that
			// separate property sets would cause.
			this.startDateTime	= tempStartDateTime;
			this.endDateTime	= tempEndDateTime;

			if( this.dayView != null && this.dayView.UIElement != null )
				this.dayView.UIElement.DirtyChildElements();
		}

		#endregion // SetRange

		/// <summary>
		/// This is the anchor of the user's drag. For a reversed range it is the stored end.
		/// </summary>
		internal DateTime StartDateTimeAsSelectedByUser
		{
			get
			{
				if( this.IsReversed)
					return this.EndDateTime;
				return this.StartDateTime;						
			}
		}

		/// <summary>
		/// The slot index comes from the day view's TimeSlots, whatever direction the range was
		/// selected in.
		/// </summary>
		internal int StartDateTimeSlotIndex
		{
			get
			{
				return dayView.TimeSlots.GetTimeSlotFromTime( this.StartDateTime );
			}
		}

		internal int StartDateTimeSlotIndexAsSelectedByUser
		{
			get
			{
				if ( this.IsReversed )
					return this.dayView.TimeSlots.GetTimeSlotFromTime( this.EndDateTime );
				return this.dayView.TimeSlots.GetTimeSlotFromTime( this.StartDateTime );
			}
		}

		internal DateTime EndDateTimeAsSelectedByUser
		{
			get
			{
				if( this.IsReversed )
					return this.StartDateTime;
				return this.EndDateTime;				
			}
		}

		internal int EndDateTimeSlotIndex
		{
			get
			{
				return dayView.TimeSlots.GetTimeSlotFromTime( this.EndDateTime );
			}
		}

		internal int EndDateTimeSlotIndexAsSelectedByUser
		{
			get
			{
				if ( this.IsReversed )
					return this.dayView.TimeSlots.GetTimeSlotFromTime( this.StartDateTime );
				return this.dayView.TimeSlots.GetTimeSlotFromTime( this.EndDateTime );
			}
		}

		#region IsReversed
		/// <summary>
		///  Returns true if the newly created <see cref="SelectedTimeSlotRange"/> object was initialized by the reversed 
		/// start and end DateTime values. The default value is false.
		/// </summary>
		[LocalizedDescription("LD_SelectedTimeSlotRange_P_IsReversed")]
		[DesignerSerializationVisibility ( DesignerSerializationVisibility.Hidden ) ]
		[LocalizedCategory("LC_Data")]
		internal bool IsReversed
		{
			get
			{
				return this.isReversed;
			}
		}
		#endregion // IsReversed

		#endregion // Properties

		/// <summary>
		/// Shifts both ends by the same amount, which may be a fraction of a day. No bounds check,
		/// reversal or repaint happens here. DateTime.AddDays throws if the result passes the
		/// DateTime range.
		/// </summary>
		internal void OffsetStartAndEndDates( double numberOfDaysToOffset )
		{
			this.startDateTime = this.startDateTime.AddDays( numberOfDaysToOffset );
			this.endDateTime = this.endDateTime.AddDays( numberOfDaysToOffset );
		}

		internal SelectedTimeSlotRange Clone( )
		{
			// The stored ends are passed earliest-first, so the constructor keeps them as they are;
			// the direction is copied afterwards.
			SelectedTimeSlotRange clone = new SelectedTimeSlotRange( this.dayView, this.StartDateTime, this.EndDateTime );
			clone.isReversed = this.isReversed;
			return clone;
		}
	}

	#endregion // SelectedTimeSlotRange
}
