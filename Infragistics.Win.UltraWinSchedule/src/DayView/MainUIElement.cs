/*
 * Lays out the day view's top-level area on each positioning pass. The current children are set
 * aside, and each new child is taken back from that old set by type where possible, so elements
 * are reused rather than rebuilt. In order it places a top-left corner, then either one heading
 * element plus one day area element or one group element per run of same-group columns, then an
 * optional column-group scroll bar beneath them, and last the time slot descriptor container down
 * the left side. All sizes come from the UltraDayView reached through the DayView property, and
 * border and foreground drawing are overridden to draw nothing.
 */
using System;
using System.Drawing;
using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinSchedule.DayView
{
	#region MainUIElement
	/// <summary>
	/// UI element that encapsulates the entire day area.
	/// </summary>
	public class MainUIElement : UIElement
	{
		#region Constructor

		/// <summary>
		/// Initializes a <see cref="MainUIElement"/> instance.
		/// </summary>
		/// <param name="parent">Parent element.</param>
		public MainUIElement( UIElement parent ) : base( parent )
		{
		}

		#endregion // Constructor

		#region DrawBorders

		/// <summary>
		/// Called to paint the borders of an element.
		/// </summary>
		/// <param name="drawParams">UIElementParams containing all the information that may be helpful in drawing the element.</param>
		protected override void DrawBorders( ref UIElementDrawParams drawParams )
		{
			// Inhibit Borders
			//
		}

		#endregion // DrawBorders

		#region DrawForeground

		/// <summary>
		/// Called to paint the foreground of an element.
		/// </summary>
		/// <param name="drawParams">UIElementParams containing all the information that may be helpful in drawing the element.</param>
		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
		}

		#endregion // DrawForeground

		#region InitAppearance

		/// <summary>
		/// Overridden. Initializes appearancedata from associated ui element object.
		/// </summary>
		/// <param name="appearance">AppearanceData structure whose properties is to be set.</param>
		/// <param name="requestedProps">Flags specifying which properties to retrieve.</param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			// Only the control's own Appearance is merged, and only when HasAppearance is true;
			// otherwise appearance and requestedProps pass through unchanged.
			UltraDayView dv = this.DayView;

			if ( dv.HasAppearance )
				dv.Appearance.MergeData( ref appearance, ref requestedProps );
		}

		#endregion // InitAppearance

		#region PositionChildElements

		/// <summary>
		/// Called to position the child elements.
		/// </summary>
		protected override void PositionChildElements( )
		{
			UltraDayView dayView = this.DayView;

			Rectangle clientRect = this.RectInsideBorders;

			// The old children are held aside and the field is nulled so the Adds below build a
			// fresh list; each ExtractExistingElement call takes an element of the given type from
			// the old set for reuse, and a new one is created only when none is found.
			UIElementsCollection oldChildElements = this.ChildElements;
			this.childElementsCollection = null;

			#region TopLeftAreaUIElement
			// Create TopLeftAreaUIElement and position it.
			//  
			Rectangle rect = clientRect;
			// The corner sits at the client origin, as wide as the time slot descriptor column and
			// as tall as the heading area.
			rect.Width = dayView.TimeSlotDescriptorAreaMetrics.ContainerWidth;
			rect.Height = dayView.HeadingAreaHeight;
			TopLeftAreaUIElement topLeftAreaElem = (TopLeftAreaUIElement)UIElement.ExtractExistingElement(
				oldChildElements, typeof( TopLeftAreaUIElement ), true );
			if ( null == topLeftAreaElem )
				topLeftAreaElem = new TopLeftAreaUIElement( this );

			topLeftAreaElem.Rect = rect;
			this.ChildElements.Add( topLeftAreaElem );
			#endregion // TopLeftAreaUIElement

			#region MoreDaysUIElements
			// Both more-items indicators are cleared on every pass, and nothing later in this
			// method sets them back.
			dayView.ShowMoreItemsDownIndicator = false;
			dayView.ShowMoreItemsUpIndicator = false;
			#endregion // MoreDaysUIElements

			#region Prepare Day Heading UIElements

			int dayAreaWidth = dayView.DayAreaWidth;
			int dayAreaHeight = dayView.DayAreaHeight;
			
			// Setup column scrollbar.
			//
			int headingAreaHeight = dayView.HeadingAreaHeight;
			int columnGroupSBH = dayView.ColumnGroupScrollBarHeight;
			
			rect = clientRect;
			rect.X += dayView.TimeSlotDescriptorAreaMetrics.ContainerWidth;
			rect.Width = dayAreaWidth;
			rect.Height = headingAreaHeight;

			// When the day area width is not positive, only the corner and the time slot
			// descriptor container are added.
			if ( dayAreaWidth > 0 )
			{
				// Setup the column scrollbar.
				// 
				bool addedSB = false;

				// Any nonzero GroupingStyle builds group elements, each spanning the heading
				// height plus the day area height; the scroll bar strip is cut from their bottom
				// only under ColumnsAcrossGroups.
				if ( dayView.GroupingStyle != 0 )
				{
					#region Create & Position Day Headings UIElement

					// --------------------------------------------------------------------------
					InViewColumn prevColumn = null;
					InViewColumnsCollection columns = dayView.InViewColumns;
					int n = columns.Count;
					int prevAccumRectWidth = 0;
					int tmpStartingIndex = 0, tmpEndIndex = 0;
					rect.Height += dayAreaHeight;

					if ( columnGroupSBH > 0 && dayView.ColumnScrollingResolved == DayViewColumnScrolling.ColumnsAcrossGroups )
						rect.Height -= columnGroupSBH;

					Rectangle accumRect = rect;
					accumRect.Width = 0;

					// Example: widths 50, 50, 60 with columns 0 and 1 in one group. Column 0
					// starts a run at offset 0 with width 50, and column 1 makes it 100. Column 2
					// flushes group 0 at offset 0 with width 100 and starts a run at offset 100.
					// The final flush adds group 2 at offset 100 with width 60.
					for ( int i = 0; i < n; i++ )
					{
						InViewColumn column = columns[i];

						// Only adjacent columns are compared, so a group that reappears after a
						// different one gets a separate element.
						if ( prevColumn == null || ! prevColumn.IsInSameGroup( column ) )
						{
							if ( null != prevColumn )
							{
								prevAccumRectWidth += accumRect.Width;
								this.AddGroupElement( oldChildElements, tmpStartingIndex, accumRect ); 
							}

							tmpStartingIndex = i;
							accumRect = rect;
							accumRect.Width = 0;
							accumRect.X += prevAccumRectWidth;
						}

						accumRect.Width += dayView.GetColumnWidth( i );
						prevColumn = column;
					}

					// Flushes the last run; with no in-view columns prevColumn stays null and no
					// group element is added.
					if ( null != prevColumn )
						this.AddGroupElement( oldChildElements, tmpStartingIndex, accumRect );
					// --------------------------------------------------------------------------
					
					if ( columnGroupSBH > 0 && dayView.ColumnScrollingResolved == DayViewColumnScrolling.ColumnsAcrossGroups )
						addedSB = true;
					#endregion // Create & Position Day Headings UIElement
				}
				else
				{
					#region Create & Position HeadingAreaUIElement
					
					HeadingAreaUIElement headingElem = (HeadingAreaUIElement)UIElement.ExtractExistingElement(
						oldChildElements, typeof( HeadingAreaUIElement ), true );
					if ( null == headingElem )
						headingElem = new HeadingAreaUIElement( this );

					headingElem.Rect = rect;
					this.ChildElements.Add( headingElem );

					#endregion // Create & Position HeadingAreaUIElement

					#region Create & Position DayAreaUIElement

					// Add the Element for the Day Area
					DayAreaUIElement dayAreaElem = (DayAreaUIElement)UIElement.ExtractExistingElement( 
						oldChildElements, typeof( DayAreaUIElement ), true );
					if ( null == dayAreaElem )
						dayAreaElem = new DayAreaUIElement( this );
					rect = clientRect;
					rect.X += dayView.TimeSlotDescriptorAreaMetrics.ContainerWidth;
					rect.Y += headingAreaHeight;
					rect.Width = dayAreaWidth;
					// The day area sits under the headings and gives up columnGroupSBH at its
					// bottom; in this branch the scroll bar is added whenever that height is
					// positive, whatever the scrolling mode.
					rect.Height = dayAreaHeight = dayAreaHeight - columnGroupSBH;
					dayAreaElem.Rect = rect;
					this.ChildElements.Add( dayAreaElem );

					// Setup the column scrollbar.
					// 
					if ( columnGroupSBH > 0 )
						addedSB = true;

					dayAreaElem.VerifyChildElements( );

					#endregion // Create & Position DayAreaUIElement
				}

				#region Create & Position ColumnGroup ScrollBar
				
				if ( addedSB )
				{
					Infragistics.Win.UltraWinScrollBar.ScrollBarUIElement columnGroupSBElem = 
						(Infragistics.Win.UltraWinScrollBar.ScrollBarUIElement)UIElement.ExtractExistingElement( 
						oldChildElements, typeof( Infragistics.Win.UltraWinScrollBar.ScrollBarUIElement ), true );
					// A new bar is bound to ColumnGroupScrollBar; a reused one instead has the
					// control reconfigure that scroll bar.
					if ( null == columnGroupSBElem )
						columnGroupSBElem = new Infragistics.Win.UltraWinScrollBar.ScrollBarUIElement( this,
							dayView.ColumnGroupScrollBar );
					else
						dayView.ConfigureColumnGroupScrollBar( );

					// The bar goes directly under rect in both branches. Example: client top 0,
					// heading 20, day area 300, bar 17. The grouped rect is 20+300-17 = 303 tall
					// from Y 0, and the other is 283 tall from Y 20. Both end at 303, so the bar
					// fills 303 to 320.
					rect.Y = rect.Bottom;
					rect.Height = columnGroupSBH;
					columnGroupSBElem.Rect = rect;
					this.ChildElements.Add( columnGroupSBElem );
				}
				#endregion // Create & Position ColumnGroup ScrollBar
			}
			#endregion // Prepare Day Heading UIElements

			#region Prepare TimeSlotDescriptorUIElements

			// Create TimeSlotDescriptorAreaContainerUIElement and position it.
			//  
			TimeSlotDescriptorAreaContainerUIElement timeDescHolder = 
				(TimeSlotDescriptorAreaContainerUIElement)UIElement.ExtractExistingElement(
				oldChildElements, typeof( TimeSlotDescriptorAreaContainerUIElement ), true );
			
			if ( null == timeDescHolder )
				timeDescHolder = new TimeSlotDescriptorAreaContainerUIElement( this );

			rect = clientRect;

			rect.Y += dayView.HeadingAreaHeight;
			rect.Width = dayView.TimeSlotDescriptorAreaMetrics.ContainerWidth;
			rect.Height = dayView.TimeSlotDescriptorAreaMetrics.Height;
			
			// Allow for the normal border size.
			//
			rect.Y -= 1;
			// Moving up one pixel and growing by one keeps the bottom edge fixed, so Y 20 with
			// height 300 becomes Y 19 with height 301, and the container's top row overlaps the
			// heading's last row.
			rect.Height += 1;
			timeDescHolder.Rect = rect;

			this.ChildElements.Add( timeDescHolder );
			
			#endregion // Prepare TimeSlotDescriptorUIElements
		}


		/// <summary>
		/// The first GroupUIElement found in the old set is reused, whatever date and owner it
		/// held, and is reinitialized from the run's first column; its children are verified only
		/// after its Rect is set and it is added.
		/// </summary>
		private void AddGroupElement( UIElementsCollection oldElements, int firstColumnIndex, Rectangle groupRect )
		{
			UltraDayView dv = this.DayView;
			InViewColumn column = dv.InViewColumns[firstColumnIndex];

			GroupUIElement group = (GroupUIElement)UIElement.ExtractExistingElement(
				oldElements, typeof( GroupUIElement ), true );
			
			if ( null == group )
				group = new GroupUIElement( this, dv, column.Date, column.Owner );
			else
				group.Initialize( column.Date, column.Owner );

			group.Rect = groupRect;
			this.ChildElements.Add( group );
			group.VerifyChildElements( );
		}
		#endregion // PositionChildElements

		#region DayView

		internal UltraDayView DayView
		{
			// Casts Control, so reading this on an element hosted by another control type throws
			// InvalidCastException.
			get { return (UltraDayView)this.Control; }
		}

		#endregion // DayView
	}
	#endregion // MainUIElement
}
