using System;
using Infragistics.Shared;
using System.Windows.Forms;
using System.Drawing;
using Infragistics.Win;


namespace Infragistics.Win.UltraWinSchedule.DayView
{
	/// <summary>
	/// Element which contains at least two TimeSlotDescriptorAreaUIElements.
	/// </summary>
	public class TimeSlotDescriptorAreaContainerUIElement : UIElement
	{
		#region Constructor

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="parent"></param>
		public TimeSlotDescriptorAreaContainerUIElement( UIElement parent ) : base ( parent )
		{
		}

		#endregion // Constructor

		#region Base Class Overrides

		#region InitAppearance

		/// <summary>
		/// This method is called on every element position
		/// request and indirectly before an elements draws.
		/// Override this method to resolves its appearance
		/// data.
		/// </summary>
		/// <param name="appearance">The structure to resolve</param>
		/// <param name="requestedProps">Flags that indicate which properties to resolve</param>
		protected override void InitAppearance(ref Infragistics.Win.AppearanceData appearance, 
			ref Infragistics.Win.AppearancePropFlags requestedProps)
		{
			this.DayView.ResolveTimeSlotDescriptorAppearance( ref appearance, ref requestedProps );
		}
		#endregion

		#region PositionChildElements
		/// <summary>
		/// Overridden. Positions the time slot descriptor area of the additional time zone,
		/// when visible, followed by the time slot descriptor area of the main time zone.
		/// </summary>
		protected override void PositionChildElements()
		{
			UIElementsCollection oldChildElements = this.ChildElements;
			// The old children are kept so existing area elements can be reused.
			this.childElementsCollection = null;

			UltraDayView dayView = this.DayView;

			int descriptorWidth = dayView.TimeSlotDescriptorAreaMetrics.Width;
			Rectangle rect = this.RectInsideBorders;
			Rectangle timeSlotDescriptorAreaRect = rect;
			// The areas stop above the column group scroll bar.
			timeSlotDescriptorAreaRect.Height -= dayView.ColumnGroupScrollBarHeight;

			int xOffset = 0;

			// If there is an additional time zone visible show the time 
			// slot areas
			//
			if ( dayView.AdditionalTimeZoneVisible )
			{
				// Add the additional timezone time slot area.
				//
				TimeSlotDescriptorAreaUIElement el = (TimeSlotDescriptorAreaUIElement)UIElement.ExtractExistingElement( 
					oldChildElements, typeof(TimeSlotDescriptorAreaUIElement), true );
				
				// A reused area may have been the main one before, so Initialize always resets its
				// role.
				if ( null == el )
					el = new TimeSlotDescriptorAreaUIElement( this, false );
				else
					el.Initialize( false );

				timeSlotDescriptorAreaRect.Width = descriptorWidth;
				el.Rect = timeSlotDescriptorAreaRect;
				this.ChildElements.Add( el );

				// The main area sits to the right of the additional time zone area.
				xOffset = descriptorWidth;
			}

			// Add the normal timezone time slot area.
			//
			TimeSlotDescriptorAreaUIElement el2 = (TimeSlotDescriptorAreaUIElement)UIElement.ExtractExistingElement( 
				oldChildElements, typeof(TimeSlotDescriptorAreaUIElement), true );
				
			if ( null == el2 )
				el2 = new TimeSlotDescriptorAreaUIElement( this, true );
			else
				el2.Initialize( true );

			// X is set to an offset from 0 rather than from rect.X, so it assumes the container
			// has no left border offset.
			timeSlotDescriptorAreaRect.X = xOffset;
			timeSlotDescriptorAreaRect.Width = descriptorWidth;
			el2.Rect = timeSlotDescriptorAreaRect;
			this.ChildElements.Add( el2 );
		}
		#endregion // PositionChildElements

		#endregion // Base Class Overrides

		#region Private Methods

		// SSP 5/26/05 - NAS 5.2 Extended Grid UI
		//
		internal UltraDayView DayView
		{
			get
			{
				return (UltraDayView)this.Control;
			}
		}

		#endregion // Private Methods

	}
}
