using System;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Resources;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinSchedule.DayView
{
	/// <summary>
	/// An all-day event element whose left and right edges can be dragged to resize the appointment.
	/// </summary>
	public class ResizableAllDayEventUIElement : AdjustableUIElement
	{

		#region Private Members

		private object allDayEvent = null;

		#endregion //Private Members

		#region Constructor

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="parent">The parent element.</param>
		/// <param name="allDayEvent">The appointment or holiday displayed by the element.</param>
		public ResizableAllDayEventUIElement( UIElement parent, object allDayEvent ) : base( parent, true, false )
		{
			this.Initialize( allDayEvent );
		}

		#endregion // Constructor

		#region PointInAdjustableArea

		/// <summary>
		/// Returns true if the point is on the left or right edge of the element.
		/// </summary>
		/// <param name="point">The point to test.</param>
		public override bool PointInAdjustableArea( System.Drawing.Point point )
		{
			// Don't allow holidays to be resized.
			//
			if ( this.allDayEvent is Holiday )
				return false;

			// Holidays are never resizable; appointments can be dragged from either edge.
			return this.PointInLeftAdjustableArea( point ) || this.PointInRightAdjustableArea( point );
		}

		#endregion // PointInAdjustableArea

		#region PointInLeftAdjustableArea

		/// <summary>
		/// Returns true if the point is on the left edge of the element.
		/// </summary>
		/// <param name="point">The point to test.</param>
		protected bool PointInLeftAdjustableArea( System.Drawing.Point point )
		{
			// Don't allow holidays to be resized.
			//
			if ( this.allDayEvent is Holiday )
				return false;

			// The grab zone reaches 3 pixels either side of the left edge and covers the full
			// height, top and bottom included.
			if ( point.X >= this.Rect.Left - 3 )
			{
				if ( point.X <= this.Rect.Left + 3 )
				{
					if ( point.Y >= this.Rect.Top )
					{
						if ( point.Y <= this.Rect.Bottom )
						{
							return true;
						}
					}
				}
			}
			return false;
		}
		#endregion // PointInLeftAdjustableArea

		#region PointInRightAdjustableArea

		/// <summary>
		/// Returns true if the point is on the right edge of the element.
		/// </summary>
		/// <param name="point">The point to test.</param>
		protected bool PointInRightAdjustableArea( System.Drawing.Point point )
		{
			// Don't allow holidays to be resized.
			//
			if ( this.allDayEvent is Holiday )
				return false;

			// Same 3-pixel zone on either side of the right edge.
			if ( point.X >= this.Rect.Right - 3 )
			{
				if ( point.X <= this.Rect.Right + 3 )
				{
					if ( point.Y >= this.Rect.Top )
					{
						if ( point.Y <= this.Rect.Bottom )
						{
							return true;
						}
					}
				}
			}
			return false;
		}

		#endregion // PointInRightAdjustableArea

		#region Adjustable

		/// <summary>
		/// Returns true.
		/// </summary>
		public override bool Adjustable
		{
			get
			{
				return true;
			}
		}

		#endregion // Adjustable

		#region GetAdjustableCursor

		/// <summary>
		/// Returns the horizontal resize cursor.
		/// </summary>
		/// <param name="point">The point under the mouse.</param>
		public override Cursor GetAdjustableCursor( Point point )
		{
			return Cursors.SizeWE;
		}

		#endregion // GetAdjustableCursor

		#region OnCaptureAborted

		/// <summary>
		/// Restores the appointment when the resize is aborted.
		/// </summary>
		protected override void OnCaptureAborted()
		{
			UltraDayView dayView = this.Control as UltraDayView;
			if ( null != dayView && null != dayView.allDayEventResizeInfo )
			{
				// Restore the appointment info back to the way it was before
				// the drag opertion in case it was modified.
				//
				dayView.allDayEventResizeInfo.RestoreOriginalAppointmentInfo( );
				dayView.allDayEventResizeInfo = null;
			}
		}

		#endregion // OnCaptureAborted

		#region CancelCaptureOnEscape

		/// <summary>
		/// Returns true.
		/// </summary>
		public override bool CancelCaptureOnEscape
		{
			get
			{
				return true;
			}
		}

		#endregion // CancelCaptureOnEscape

		#region IsRightResize

		/// <summary>
		/// Returns true if the right edge is being resized.
		/// </summary>
		public bool IsRightResize
		{
			get
			{
				return this.DayView != null
					&& this.DayView.allDayEventResizeInfo != null
					&& this.DayView.allDayEventResizeInfo.IsRightResize;
			}
		}
		#endregion // IsRightResize

		#region IsLeftResize

		/// <summary>
		/// Returns true if the left edge is being resized.
		/// </summary>
		public bool IsLeftResize
		{
			get
			{
				return this.DayView != null
					&& this.DayView.allDayEventResizeInfo != null
					&& this.DayView.allDayEventResizeInfo.IsLeftResize;
			}
		}

		#endregion // IsLeftResize

		#region IsResizing

		/// <summary>
		/// Returns true if the appointment of this element is being resized.
		/// </summary>
		public bool IsResizing
		{
			get
			{
				return this.DayView != null
					&& this.DayView.allDayEventResizeInfo != null
					&& this.DayView.allDayEventResizeInfo.AppointmentBeingResized == this.Appointment;
			}
		}
		#endregion // IsResizing

		#region Appointment

		internal Appointment Appointment
		{
			get
			{
				return this.allDayEvent as Appointment;
			}
		}

		#endregion // Appointment

		#region DayView

		// Helper property returning the owning day view.
		//
		internal UltraDayView DayView
		{
			get
			{
				return this.Control as UltraDayView;
			}
		}

		#endregion // DayView

		#region OnMouseDown

		/// <summary>
		/// Starts resizing the appointment when an edge is pressed with the left button.
		/// </summary>
		/// <param name="args"></param>
		/// <param name="adjustableArea"></param>
		/// <param name="captureMouseForElement"></param>
		/// <returns></returns>
		protected override bool OnMouseDown( System.Windows.Forms.MouseEventArgs args, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			// Don't allow holidays to be resized.
			//
			if ( this.allDayEvent is Holiday )
				return base.OnMouseDown( args, adjustableArea, ref captureMouseForElement );

			UltraDayView dayView = this.Control as UltraDayView;

			// First, if we're in edit mode, exit it permanently.
			if ( adjustableArea && null != dayView && dayView.EditorInfoProvider.IsActivityInEditMode( this.Appointment ) )
				dayView.EditorInfoProvider.ExitEditMode( true );

			if ( args.Button == MouseButtons.Left )
			{
				if ( adjustableArea )
				{
					Appointment appointment = this.Appointment;

					// Only appointments can be resized, so any other non-holiday object gets
					// default handling.
					if ( null == appointment )
						return base.OnMouseDown( args, adjustableArea, ref captureMouseForElement );

					captureMouseForElement = this;
					ResizeDirection resizeType = ResizeDirection.Undefined;
					Point pointer = new Point( args.X, args.Y );
					// The right edge is checked first; any other point in the adjustable area
					// counts as a left resize, so the right edge wins where the two zones overlap
					// on a narrow element.
					if ( this.PointInRightAdjustableArea( pointer ) )
					{
						resizeType = ResizeDirection.Right;
					}
					else
					{
						resizeType = ResizeDirection.Left;
					}

					// If the point isn't over a visible day, no resize starts, even though
					// captureMouseForElement was already set.
					VisibleDay visibleDay = dayView.GetVisibleDayFromPoint( args.X, args.Y );
					if ( null == visibleDay )
						return base.OnMouseDown( args, adjustableArea, ref captureMouseForElement );

					// The resize state lives on the day view, not the element, so it outlives the
					// element being rebuilt when the view redraws.
					this.DayView.allDayEventResizeInfo = new AllDayEventResizeInfo( appointment, resizeType );

					// Start from the date of the visible day under the mouse.
					//
					this.DayView.allDayEventResizeInfo.LastResizeDate = visibleDay.Date.Date;

					return true;
				}
			}

			return base.OnMouseDown( args, adjustableArea, ref captureMouseForElement );
		}

		#endregion // OnMouseDown

		#region OnMouseMove

		/// <summary>
		/// Resizes the appointment as the mouse moves between the days.
		/// </summary>
		/// <param name="args"></param>
		protected override void OnMouseMove( System.Windows.Forms.MouseEventArgs args )
		{
			// Don't allow holidays to be resized.
			//
			if ( this.allDayEvent is Holiday || !this.IsResizing )
			{
				base.OnMouseMove( args );				
				return;
			}

			// Only process the interaction when the mouse moves between the days.
			//
			UltraDayView dayView = this.Control as UltraDayView;
			// Points outside any visible day are ignored and LastResizeDate stays as it was.
			VisibleDay visibleDay = dayView.GetVisibleDayFromPoint( args.X, args.Y );
			if ( null == visibleDay )
				return;
			DateTime newDate = visibleDay.Date.Date;

			Owner owner;
			if ( dayView.GroupingStyle != DayViewGroupingStyle.NoGrouping )
			{
				owner = dayView.GetOwnerFromPoint( args.X, args.Y );
				// With grouping, dragging into another owner's columns does nothing, so an
				// appointment can't be stretched across owners.
				if ( null != owner && owner != Appointment.Owner )
					return;
			}

			// Check to see if the date has changes since last time.
			// Only proceed if it has.
			//
			if ( newDate.Date != this.DayView.allDayEventResizeInfo.LastResizeDate )
			{
				Appointment appointment = this.Appointment;
				// The start snaps to midnight of the day under the mouse, and the end snaps to
				// midnight after it so that day is fully included; e.g. dragging the right edge
				// onto the 5th sets the end to the 6th at 00:00.
				DateTime resizeStart = ( this.IsLeftResize ) ? newDate.Date : appointment.StartDateTime;
				DateTime resizeEnd = ( this.IsRightResize ) ? newDate.Date.AddDays( 1 ) : appointment.EndDateTime;

				// Fire the before event
				//
				BeforeAppointmentResizedEventArgs allDayEventArg = new BeforeAppointmentResizedEventArgs( appointment, resizeStart, resizeEnd );
				// Handlers can change nothing here but cancel; a cancelled step leaves the
				// appointment as it is.
				dayView.FireEvent( DayViewEventIds.BeforeAppointmentResized, allDayEventArg );

				// If not canceled, resize the appointment
				//
				if ( !allDayEventArg.Cancel )
				{
					if ( this.IsRightResize )
						appointment.EndDateTime = resizeEnd;
					else
						appointment.StartDateTime = resizeStart;

					// Fire the after event
					//
					AppointmentEventArgs eventArg = new AppointmentEventArgs( appointment );
					dayView.FireEvent( DayViewEventIds.AfterAppointmentResized, eventArg );

					// Redraw the day view
					//
					dayView.UIElement.DirtyChildElements( true );
				}
			}

			// Updated even after a cancel, so the same day isn't offered to handlers again until
			// the mouse moves to a different day.
			this.DayView.allDayEventResizeInfo.LastResizeDate = visibleDay.Date.Date;
		}

		#endregion // OnMouseMove

		#region OnMouseUp

		/// <summary>
		/// Ends the resize operation.
		/// </summary>
		/// <param name="args"></param>
		/// <returns></returns>
		protected override bool OnMouseUp( System.Windows.Forms.MouseEventArgs args )
		{
			// Don't allow holidays to be resized.
			//
			if ( this.allDayEvent is Holiday )
			{
				base.OnMouseUp( args );				
				return false;
			}

			UltraDayView dayView = this.Control as UltraDayView;
			if ( null != dayView && null != dayView.allDayEventResizeInfo )
			{
				{
					Appointment appointment = this.Appointment;

					// After a drag, an appointment with both ends on midnight becomes an all-day
					// event.
					if ( appointment.StartDateTime == appointment.StartDateTime.Date
						&& appointment.EndDateTime == appointment.EndDateTime.Date
						&& !appointment.AllDayEvent ) // surpress prop change notifications when not necessary
						appointment.AllDayEvent = true;
				}

				// Clearing the resize state ends IsResizing for every element, and the dirty flags
				// make the manager rebuild event rows and layout.
				dayView.allDayEventResizeInfo = null;
				dayView.AllDayEventManager.Dirty = true;
				dayView.UIElement.DirtyChildElements( true );
			}

			return base.OnMouseUp( args );
		}

		#endregion // OnMouseUp

		#region Initialize

		/// <summary>
		/// Initializes the element with the appointment or holiday it displays.
		/// </summary>
		/// <param name="allDayEvent"></param>
		public void Initialize( object allDayEvent )
		{
			// When a rebuilt element shows the appointment being dragged, it takes back mouse
			// capture so the drag keeps going across redraws.
			this.allDayEvent = allDayEvent;

			// Also check to see if this element is resizing the appointment.
			//
			if ( this.IsResizing )
				this.ControlElement.CaptureMouseForElement( this );
		}

		#endregion // Initialize
	}
}
