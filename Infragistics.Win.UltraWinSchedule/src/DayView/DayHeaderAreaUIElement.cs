using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinSchedule.DayView
{
	/// <summary>
	/// The <see cref="UIElement"/> used to display the day headers at the top of the <see cref="UltraDayView"/>.
	/// </summary>
	public class DayHeaderAreaUIElement : UIElement
	{
		/// <summary>
		/// Initializes a new <see cref="DayHeaderAreaUIElement"/> 
		/// </summary>
		/// <param name="parent"><see cref="UIElement"/> that contains a reference to this instance.</param>
		public DayHeaderAreaUIElement( UIElement parent ) : base( parent )
		{
		}

		#region Base Class Overrides

		// Override PositionChildElements so any child elements can be positioned properly
		//
		/// <summary>
		/// This method is called to give the element a chance to position any child elements.
		/// </summary>
		protected override void PositionChildElements()
		{
			// Lays out one strip of headers. When inside a GroupUIElement, a full-width group
			// header comes first and the per-column headers sit below it; otherwise every in-view
			// column gets a header from index 0.
			UltraDayView ultraDayView = this.DayView;
			Rectangle myRect = this.Rect;
			Rectangle rect = this.RectInsideBorders;
			Rectangle dateElementRect;

			// The old children are kept so that header elements can be taken back out and reused
			// instead of being built again on every layout pass.
			UIElementsCollection oldElements = this.ChildElements;

			// Clearing the collection makes ChildElements start empty, so only the headers added
			// below end up as children.
			childElementsCollection = null;

			int currentLeft = 0;

			InViewColumnsCollection inViewColumns = ultraDayView.InViewColumns;
			InViewColumn column = null;
			InViewColumn lastColumn;
			int columnCount = inViewColumns.Count;
			DateTime firstDate = DateTime.MinValue;
			Owner firstOwner = null;

			GroupUIElement ancestor = this.GetAncestor( typeof( GroupUIElement ) ) as GroupUIElement;

			int columnIndex = 0;
			Rectangle workingRect = rect;

			if ( ancestor != null )
			{
				firstDate = ancestor.FirstColumnDate;
				firstOwner = ancestor.FirstColumnOwner;
				column = ancestor.FirstColumn;

				// A group with no first column has nothing to show, so the area is left with no
				// children.
				if ( column == null )
					return;

				// We have to determine the starting column
				columnIndex = column.Index;

				// the element will use the 'height' of the first header we try to
				// add in our loop. therefore we need to set the height here. the
				// HeaderBase element will maximize the width.
				//
				dateElementRect = rect; 

                // The group header is first only when its starting column is the very first
                // in-view column.
                bool isFirstHeader = columnIndex == 0;
				// The group header is last when the final in-view column belongs to this same
				// date/owner group, so the whole group reaches the right edge.
				bool isLastHeader = inViewColumns[ columnCount - 1 ].IsInSameGroup( firstDate, firstOwner ) ;


				// OwnerWithinDate puts the date above the owners, so the group header is a day
				// header; in the other styles the group header is an owner header with a day
				// header under each column.
				if ( ultraDayView.GroupingStyle == DayViewGroupingStyle.OwnerWithinDate )
				{
					dateElementRect.Height = ultraDayView.DayHeaderHeight;

					this.AddDayHeaderElement( oldElements, column.Date, dateElementRect,
						true, isFirstHeader, isLastHeader, column.Owner );
				}
				else
				{
					dateElementRect.Height = ultraDayView.OwnerHeaderHeight;

					this.AddOwnerHeaderElement( oldElements, column.Owner, dateElementRect,
						true, isFirstHeader, isLastHeader, column.Date);
				}

				// Moves the working area below the group header so the column headers are stacked
				// underneath it.
				workingRect.Y += dateElementRect.Height;
				workingRect.Height -= dateElementRect.Height;
			}

			// figure out the height based on the grouping style of the view
			int height;

			// The column headers show whatever the group header does not, so their height comes
			// from the opposite header type.
			if ( ultraDayView.GroupingStyle == DayViewGroupingStyle.OwnerWithinDate )
				height = ultraDayView.OwnerHeaderHeight;
			else
				height = ultraDayView.DayHeaderHeight;

			for ( int i = columnIndex; i < columnCount; i++ )
			{
				lastColumn = inViewColumns [ i ];

				// avoid showing partial set of columns
				//
				if ( column != null && lastColumn != column && !lastColumn.IsInSameGroup( firstDate, firstOwner ) )
					return;

				dateElementRect = workingRect;

				// Columns are placed left to right from this element's left edge, each one
				// starting where the previous column's width ended.
				dateElementRect.X = myRect.Left + currentLeft;
				dateElementRect.Width = ultraDayView.GetColumnWidth( i );

				currentLeft += dateElementRect.Width;

				// the element will use the 'height' of the first header we try to
				// add in our loop. therefore we need to set the height here. the
				// HeaderBase element will maximize the width.
				//
				dateElementRect.Height = height;

				// Clips the header to the inside of the borders so a wide last column or a tall
				// header cannot spill past the area.
				dateElementRect.Intersect( rect );

				// With OwnerWithinDate the per-column headers are owners; otherwise they are days,
				// matching the swap made for the group header above.
				if ( ultraDayView.GroupingStyle == DayViewGroupingStyle.OwnerWithinDate )
				{
					this.AddOwnerHeaderElement( oldElements, lastColumn.Owner, dateElementRect,
						false, i == 0, i == columnCount - 1, lastColumn.Date );
				}
				else
				{
					this.AddDayHeaderElement( oldElements, lastColumn.Date, dateElementRect,
						false, i == 0, i == columnCount - 1, lastColumn.Owner );
				}

			}
		}

		#endregion // Base Class Overrides
		#region BorderSides

		/// <summary>
		/// Returns the sides of the element that should draw a border using the <b>BorderStyle</b> property. To 
		/// specify a border for all four sides, return <see cref="Border3DSide.All"/>.
		/// </summary>
		public override Border3DSide BorderSides
		{
			// Top is always drawn. Left is added only when this group begins at the first in-view
			// column, and Right only when it reaches the last one, so neighbouring groups do not
			// draw doubled borders between them.
			get 
			{
				// Do some work here to only draw the adjacent borders of the
				// overall header based on whether there is another
				// header on either side of it
				//
				Border3DSide drawSides = Border3DSide.Top;

				GroupUIElement ancestor = this.GetAncestor( typeof( GroupUIElement ) ) as GroupUIElement;

				if ( ancestor != null )
				{
					InViewColumnsCollection columns = this.DayView.InViewColumns;

					int leftIndex = columns.IndexOf( ancestor.FirstColumnDate, ancestor.FirstColumnOwner );

					if ( leftIndex == 0 )
						drawSides |= Border3DSide.Left;

					if ( columns[ columns.Count - 1 ].IsInSameGroup( ancestor.FirstColumnDate, ancestor.FirstColumnOwner ) )
						drawSides |= Border3DSide.Right;
				}
				else
					drawSides |= Border3DSide.Left | Border3DSide.Right;

				return drawSides;
			}
		}

		#endregion // BorderSides

		#region BorderStyle

		/// <summary>
		/// Gets the border style the element should draw its borders with.
		/// </summary>


		public override UIElementBorderStyle BorderStyle
		{	
			get { return UIElementBorderStyle.Solid; }
		}

		#endregion // BorderStyle
		#region InitAppearance

		/// <summary>
		/// Initializes the element's appearance data.
		/// </summary>
		/// <param name="appearance">AppearanceData structure to fill in</param>
		/// <param name="requestedProps">AppearancePropFlags structure specifying which properties are being requested.</param>
		/// <remarks>
		/// <p class="body">
		/// This method is used by elements to fill in an <see cref="AppearanceData"/> structure. The appearance object is
		/// typically obtained from the element's <see cref="ISelectableItem.ResolveAppearance(ref AppearanceData, ref AppearancePropFlags)"/> method.<br></br>
		/// <br></br>
		/// Properties within the AppearanceData structure are initialized to default values (which are usually either or
		/// <b> Default </b> or -1). Elements must merge the properties they want with the appearance data object by checking 
		/// whether it has been set, i.e.:
		/// <code>
		/// if ( ( requestFlags &amp; AppearancePropFlags.FontData ) != 0 &amp;&amp;
		///		appearance.FontData.ShouldSerialize() )
		///		appearance.FontData.Clone( fontData );
		/// </code>
		/// </p>
		/// </remarks>
		protected override void InitAppearance( ref AppearanceData appearance,
			ref AppearancePropFlags requestedProps )
		{
			// DateTime.MinValue asks for the general day-header appearance instead of one tied to
			// a specific date.
			this.DayView.ResolveDayHeaderAppearance( DateTime.MinValue, ref appearance, ref requestedProps );

			base.InitAppearance( ref appearance, ref requestedProps );
		}
		#endregion // InitAppearance
		#region DrawForeground

		/// <summary>
		/// Only called if the element doesn't have any child elements that were added with the <b>AddChild</b> method
		/// or if the <b>AutoDrawChildren</b> property is set to false. The default implementation draws all the child elements
		/// stored in the <b>ChildElements</b> collection.
		/// </summary>
		/// <param name="drawParams">Draw parameter container</param>
		/// <remarks>
		/// <p class="body">
		/// This method is called during the drawing sequence to give the element a chance to draw any child elements that
		/// were not added by the <b>AddChild</b> method. This allows elements that create child elements on demand to draw
		/// those child elements as well. 
		/// </p>
		/// <p class="body">
		/// Note: the <see cref="UIElement.OnDraw"/> method will propogate the draw call to any child elements added
		/// with the <see cref="UIElement.AddChild"/> method, so it is not necessary to draw child elements that were
		/// added with the <see cref="UIElement.AddChild"/> method.
		/// </p>
		/// </remarks>
		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			// we handle this ourselves so blank out the default
			// behavior (don't call base method)
		}

		#endregion // DrawForeground

		#region Private Helper Methods

		#region DayView Property

		internal UltraDayView DayView { get { return (UltraDayView)this.Control; } }

		#endregion // DayView Property

		#region AddDayHeaderElement

		// helper method used to re-use an existing DateHeaderUIElement (which are very common)
		// or create a new one
		//
		private void AddDayHeaderElement( UIElementsCollection oldElements, DateTime date,
			Rectangle elementRect, bool isGroupHeader,
			bool isFirstHeader, bool isLastHeader, Owner owner )
		{
			// Reuses a leftover DayHeaderUIElement when one exists; Initialize then resets its
			// date, owner and border flags so nothing stale carries over.
			DayHeaderUIElement dateHeaderUIElement =
				UIElement.ExtractExistingElement( oldElements, typeof( DayHeaderUIElement ), true ) as DayHeaderUIElement;

			if ( dateHeaderUIElement == null )
			{
				dateHeaderUIElement = new DayHeaderUIElement(
					this, date, isGroupHeader, isFirstHeader, isLastHeader, owner );
			}
			else
				dateHeaderUIElement.Initialize( date, isGroupHeader, isFirstHeader, isLastHeader, owner );

			dateHeaderUIElement.Rect = elementRect;

			this.ChildElements.Add( dateHeaderUIElement );
		} 
		#endregion // AddDayHeaderElement

		#region AddOwnerHeaderElement

		// helper method used to the re-use an existing OwnerHeaderUIElement (which are
		// common in owner grouping modes) or to create a new one.
		//
		private void AddOwnerHeaderElement( UIElementsCollection oldElements, Owner owner,
			Rectangle elementRect, bool isGroupHeader,
			bool isFirstHeader, bool isLastHeader, DateTime date )
		{
			// Same reuse pattern as AddDayHeaderElement, this time for owner headers.
			OwnerHeaderUIElement ownerHeaderUIElement =
				UIElement.ExtractExistingElement( oldElements, typeof( OwnerHeaderUIElement ), true ) as OwnerHeaderUIElement;

			if ( ownerHeaderUIElement == null )
			{
				ownerHeaderUIElement = new OwnerHeaderUIElement(
					this, owner, isGroupHeader, isFirstHeader, isLastHeader, date );
			}
			else
				ownerHeaderUIElement.Initialize( owner, isGroupHeader, isFirstHeader, isLastHeader, date );

			ownerHeaderUIElement.Rect = elementRect;

			this.ChildElements.Add( ownerHeaderUIElement );
		}
		#endregion // AddOwnerHeaderElement
		#endregion // Private Helper Methods
	}
}
