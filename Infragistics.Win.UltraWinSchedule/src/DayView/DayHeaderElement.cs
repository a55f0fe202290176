using System;
using System.Drawing;
using System.Drawing.Design;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Runtime;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinSchedule.DayView
{
	/// <summary>
	/// <see cref="UIElement"/> counterpart to the <see cref="UIElement"/> used to represent 
	/// the column (time) and row (day) headers of the various views contained in an Ultra 
	/// DayView control. 
	/// </summary>
	public abstract class GroupColumnHeaderUIElementBase : UIElement
	{
		private bool isFirstVisibleHeader;
		private bool isLastVisibleHeader;
		private bool isGroupHeader;

		/// <summary>
		/// Initializes a new <see cref="GroupColumnHeaderUIElementBase"/> 
		/// </summary>
		/// <param name="parent"><see cref="UIElement"/> that contains a reference to this instance.</param>
		/// <param name="isGroupHeader">Dictates whether the working header is the in-group header for a grouped header set.</param>
		/// <param name="isFirstVisibleHeader">True if first visible header in a set of headers. Used to dictate drawing of borders.</param>
		/// <param name="isLastVisibleHeader">True if last visible header in a set of headers. Used to dictate drawing of borders.</param>
		public GroupColumnHeaderUIElementBase( UIElement parent,
			bool isGroupHeader, bool isFirstVisibleHeader, bool isLastVisibleHeader ) : base( parent )
		{
			this.isFirstVisibleHeader = isFirstVisibleHeader;
			this.isLastVisibleHeader = isLastVisibleHeader;
			this.isGroupHeader = isGroupHeader;
		}

		#region BorderSides [Overridden]

		/// <summary>
		/// Returns the sides of the element that should draw a border using the <see cref="UIElement.BorderStyle"/> property. To 
		/// specify a border for all four sides, return <see cref="Border3DSide.All"/>.
		/// </summary>


		public override Border3DSide BorderSides
		{
			get 
			{
				// Builds the border mask from nothing. In flat mode the first header skips its
				// left edge and, unlike classic mode, no right edge is added, so neighbours share
				// one line. In classic mode every header has a left edge and all but the last get
				// a right edge.
				Border3DSide drawSides = 0;

				UltraDayView scheduleControl = this.DayView;

				if ( this.isGroupHeader )
				{
					if ( !scheduleControl.FlatMode )
					{
						drawSides |= Border3DSide.Top;
					}

					if ( scheduleControl.ShowOwnerHeaderResolved ) 
					{
						drawSides |= Border3DSide.Bottom;
					}
				}

				if ( scheduleControl.FlatMode )
				{
					if ( !this.isFirstVisibleHeader )
						drawSides |= Border3DSide.Left;

				}
				else
				{

					drawSides |= Border3DSide.Left;

					if ( !this.isLastVisibleHeader ) 
						drawSides |= Border3DSide.Right;

				}

				return drawSides;
			}
		}

		#endregion // BorderSides

		#region BorderStyle [Overridden]

		/// <summary>
		/// Gets the border style the element should draw its borders with.
		/// </summary>


		public override UIElementBorderStyle BorderStyle
		{	
			get 
			{ 
				UltraDayView scheduleControl = this.DayView;

				return ! scheduleControl.FlatMode ? UIElementBorderStyle.RaisedSoft : UIElementBorderStyle.Solid; 
			}
		}

		#endregion // BorderStyle

		#region DrawBorders [Overridden]

		/// <summary>
		/// Draws the borders of the element using the <see cref="BorderSides"/> to specify which sides to draw and the <see cref="BorderStyle"/> property to specify what 
		/// style to use when drawing the borders.
		/// </summary>
		/// <param name="drawParams">Draw parameter container</param>
		protected override void DrawBorders( ref UIElementDrawParams drawParams )
		{
			UltraDayView scheduleControl = this.DayView;

			// Group headers and flat mode use the standard border drawing. Only classic column
			// headers get the custom pair of inset lines below.
			if ( this.isGroupHeader || scheduleControl.FlatMode )
			{
				base.DrawBorders(ref drawParams);
				return;
			}

			// in classic mode draw a left and right border
			//
			Rectangle rect = this.Rect;

			Border3DSide drawSides = this.BorderSides;

			if ( ( drawSides & Border3DSide.Left ) == Border3DSide.Left )
			{
				Pen pen = drawParams.GetPen(DrawCache.PenType.Control_BorderLeft, SystemColors.ControlLightLight);
				
				// Inset 2 pixels from the top and bottom, the light left line and dark right line
				// give a raised separator look without corners.
				drawParams.Graphics.DrawLine( pen, new Point( rect.Left, rect.Top + 2 ), new Point( rect.Left, rect.Bottom - 2 ) );
			}

			if ( ( drawSides & Border3DSide.Right ) == Border3DSide.Right )
			{
				Pen pen = drawParams.GetPen(DrawCache.PenType.Control_BorderRight, SystemColors.ControlDark);
				
				// Right is exclusive, so the last pixel column inside the element is Right - 1.
				drawParams.Graphics.DrawLine( pen, new Point( rect.Right - 1, rect.Top + 2 ), new Point( rect.Right - 1, rect.Bottom - 2 ) );
			}
		}

		#endregion // DrawBorders [Overridden]

		#region Internal Members

		// private helper method called just before a header is used to re-draw itself
		//
		protected internal void Initialize( bool isGroupHeader,
			bool isFirstVisibleHeader, bool isLastVisibleHeader )
		{
			this.isFirstVisibleHeader = isFirstVisibleHeader;
			this.isLastVisibleHeader = isLastVisibleHeader;
			this.isGroupHeader = isGroupHeader;
		}

		/// <summary>
		/// Returns true if this is the first header to be drawn in the visible header strip.
		/// </summary>
		public bool IsFirstVisibleHeader { get { return this.isFirstVisibleHeader; } }

		/// <summary>
		/// Returns true if this header represents a 'group' of columns.
		/// </summary>
		public bool IsGroupHeader { get { return this.isGroupHeader; } }

		/// <summary>
		/// Returns true if this is the last header to be drawn in the visible header strip.
		/// </summary>
		public bool IsLastVisibleHeader { get { return this.isLastVisibleHeader; } }

		internal UltraDayView DayView { get { return (UltraDayView)this.Control; } }

		#endregion // Internal Members
	}


	/// <summary>
	/// <see cref="UIElement"/> counterpart to the <see cref="UIElement"/> used to represent 
	/// the column (time) and row (day) headers of the various views contained in an Ultra 
	/// DayView control. 
	/// </summary>
	public class DayHeaderUIElement : GroupColumnHeaderUIElementBase
	{
		internal static readonly string FONT_NAME = "Tahoma";
		internal static readonly int FONT_SIZE = 8;
		internal static readonly DefaultableBoolean FONT_BOLD = DefaultableBoolean.False;
		internal static readonly DefaultableBoolean FONT_ITALIC = DefaultableBoolean.False;
		internal static readonly DefaultableBoolean FONT_UNDERLINE = DefaultableBoolean.False;
		internal static readonly DefaultableBoolean FONT_STRIKEOUT = DefaultableBoolean.False;

		private DateTime date;
		private Owner owner;

		// keeps track of the last button to get pressed
		// and is useful for determining any mouse downs
		// that result in the appointment dialog being shown.
		private MouseButtons lastMouseDownButton = MouseButtons.None;

		/// <summary>
		/// Initializes a new <see cref="DayHeaderUIElement"/> 
		/// </summary>
		/// <param name="parent"><see cref="UIElement"/> that contains a reference to this instance.</param>
		/// <param name="visibleDayIndex">Zero-based index of the header to construct.</param>
		public DayHeaderUIElement( UIElement parent, int visibleDayIndex )
			: base( parent, false, visibleDayIndex == 0, visibleDayIndex == ((UltraDayView)parent.Control).VisibleDays.Count - 1 )
		{
			// This constructor works from a position in VisibleDays, so the date and the context
			// come from that day. It leaves owner null and isGroupHeader false.
			VisibleDay day = this.DayView.VisibleDays[ visibleDayIndex ];
			this.date = day.Date;

			this.PrimaryContext = day;
		}

		/// <summary>
		/// Initializes a new <see cref="DayHeaderUIElement"/> 
		/// </summary>
		/// <param name="parent"><see cref="UIElement"/> that contains a reference to this instance.</param>
		/// <param name="date">A date representing the index of the <see cref="VisibleDay"/> which we are constructing.</param>
		/// <param name="isGroupHeader">Dictates whether the working header is the in-group header for a grouped header set.</param>
		/// <param name="isFirstVisibleHeader">True if first visible header in a set of headers. Used to dictate drawing of borders.</param>
		/// <param name="isLastVisibleHeader">True if last visible header in a set of headers. Used to dictate drawing of borders.</param>
		/// <param name="owner">Resource owner associated with this header.</param>
		public DayHeaderUIElement( UIElement parent, DateTime date,
			bool isGroupHeader, bool isFirstVisibleHeader, bool isLastVisibleHeader, Owner owner )
			: base( parent, isGroupHeader, isFirstVisibleHeader, isLastVisibleHeader )
		{
			this.date = date;

			this.PrimaryContext = date;

			this.owner = owner;
		}

		#region BorderSides [Base Class Overrides]

		// Overrode DrawBorders method and added special drawing
		// for today's date highlight
		//
		/// <summary>
		/// Override of UIElement.DrawBorders()[Infragistics.Win.UIElement.DrawBorders(ref UIElementDrawParams)]
		/// </summary>
		/// <param name="drawParams">A struct with all the draw parameters for DrawBorders.</param>
		protected override void DrawBorders( ref UIElementDrawParams drawParams )
		{
			base.DrawBorders(ref drawParams);

			// if we are drawing the date for today draw a line along the
			// bottom in the today border color
			//
			bool isToday = this.date == DateTime.Today;

			if ( isToday )
			{
				Color color = this.DayView.TodayBorderColor;

				// An empty TodayBorderColor turns the marker off.
				if ( !color.IsEmpty )
				{
					Rectangle rect = this.Rect;
					Rectangle rectInsideBorders = this.RectInsideBorders;
					Pen pen = Utilities.CreatePen(color);

					// The last header pulls in its right end by one pixel so the marker does not
					// run onto the outer border.
					int decrement = this.IsLastVisibleHeader ? 1 : 0;

					drawParams.Graphics.DrawLine(
						pen, 
						new Point( rectInsideBorders.Left, rect.Bottom-1 ),
						new Point( rectInsideBorders.Right-decrement, rect.Bottom-1 ) );

					pen.Dispose();
				}
			}
		}

		#endregion // BorderSides [Base Class Overrides]
		#region GetContext [Base Class Overrides]

		/// <summary>
		/// Returns an instance of a object stored in the element's context if available
		/// </summary>
		/// <param name="type">Type of context object requested</param>
		/// <param name="checkParentElementContexts">If true and the context is not found on this element then the query is propagated to the elements parent</param>
		/// <returns>An instance of the object type requested or null</returns>
		public override object GetContext(Type type, bool checkParentElementContexts)
		{
			// VisibleDay, DateTime and Owner requests are answered here. An Owner is only returned
			// if one was assigned; otherwise the request is sent to the parent.
			if ( type == typeof(VisibleDay) )
				return this.DayView.VisibleDays[ this.date ];

			if ( type == typeof(DateTime) )
				return this.date;

			if ( typeof(Owner).IsAssignableFrom(type) && owner != null )
				return owner;

			// When we are in the owner grouping mode, the Owner should be picked up from the 
			// context of the parent of this element. If for some reason the group element is
			// not the parent of this element, then this returns null which is ok.
			//
			if ( null != this.Parent && checkParentElementContexts )
				return this.Parent.GetContext( type );
			else 
				return null;
		}

		#endregion // GetContext

		#region InitAppearance [Base Class Overrides]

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
			UltraDayView dayView = this.DayView;
			dayView.ResolveDayHeaderAppearance( this.date, ref appearance, ref requestedProps );

			base.InitAppearance( ref appearance, ref requestedProps );
		}

		#endregion // InitAppearance

		#region OnDoubleClick [Base Class Overrides]

		/// <summary>
		/// Called on double click telling the element that
		/// the mouse has been double clicked on it.
		/// </summary>
		/// <param name="adjustableArea">True if mouse is in the adjustable portion of the element.</param>
		protected override void OnDoubleClick( bool adjustableArea )
		{
			base.OnDoubleClick( adjustableArea );

			UltraDayView dayView = this.DayView;

			// The dialog only opens when the preceding press was the left button, which is
			// recorded in OnMouseDown. A locked owner stops it completely.
			if ( dayView.AutoAppointmentDialog && this.lastMouseDownButton == MouseButtons.Left )
			{
				if ( this.owner != null && this.owner.Locked )
					return;

				// Ends any in-place appointment edit before the dialog opens, so the two edits do
				// not overlap.
				dayView.InPlaceApptEditManager.EndCurrentEdit( true );
	
				dayView.DisplayAppointmentDialog( true, this.date, this.owner );
			}
		}

		#endregion // OnDoubleClick

		#region OnMouseDown [Base Class Overrides]

		/// <summary>
		/// Called when a left mouse button down event occurs. Calls NotificationReceived to notify the element of a MouseDown event
		/// in case some derived classes display popup UI elements in NotificationReceived during a MouseUp event.
		/// </summary>
		/// <param name="e">Information about the mouse event.</param>
		/// <param name="adjustableArea">True if the mouse event occured initially within the adjustable area of the element.</param>
		/// <param name="captureMouseForElement">By default the element that gets the left mouse button down event also captures the mouse and receives the mouse up event. If this isn't desired this parameter can be set to point to a UIElement instance that will get the mouse button up event. Note: this value is ignored if OnMouseDown returns true. Defaults to null.</param>
		protected override bool OnMouseDown( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			bool handled = base.OnMouseDown(e, adjustableArea, ref captureMouseForElement);

			this.lastMouseDownButton = e.Button;
			// Any button press makes this header's owner the active one, including a null owner.
			this.DayView.ActiveOwner = this.owner;

			return handled;
		}

		#endregion // OnMouseDown [Base Class Overrides]
		#region SelectableItem [Overridden]

		/// <summary>
		/// Overrides DiscreteUIElementBase.SelectableItem.
		/// </summary>
		public override Infragistics.Shared.ISelectableItem SelectableItem
		{
			get
			{
				UltraDayView ultraDayView = this.DayView;

				// Per-column headers, and every header when there is no grouping, select their
				// VisibleDay. Group headers fall back to the base behaviour.
				if ( ultraDayView.GroupingStyle == DayViewGroupingStyle.NoGrouping ||
					this.IsGroupHeader == false )
				{
					return this.DayView.VisibleDays[this.date];
				}

				return base.SelectableItem;
			}
		}

		#endregion // SelectableItem
		#region PositionChildElements [Base Class Overrides]

		/// <summary>
		/// This method is called to give the element a chance to position any child elements.
		/// </summary>
		protected override void PositionChildElements()
		{
			UltraDayView ultraDayView = this.DayView;
			Rectangle rect, rect1, rect2;
           	Rectangle rectInsideBorders = this.RectInsideBorders;
			string format = "";
			Size extent;
			int xMargin = 0;

                           

			UIElementsCollection oldElements = this.ChildElements;

			childElementsCollection = null;

			// Group scroll buttons live only on the outermost headers: a back button on the first
			// and a forward button on the last.
			if ( this.IsFirstVisibleHeader || this.IsLastVisibleHeader )
			{
				GroupUIElement grpElem = this.GetAncestor( typeof( GroupUIElement ) ) as GroupUIElement; 

				if ( grpElem != null )
				{
					if ( ultraDayView.GroupingStyle == DayViewGroupingStyle.OwnerWithinDate &&
						ultraDayView.NeedGroupScrollButtons && !ultraDayView.IsPrint )
					{
                        int buttonsWidth = 0;

						// add the first column scroll button on the header that is first visible
						//
						if ( this.IsFirstVisibleHeader )
							buttonsWidth = GroupScrollButtonUIElement.AddScrollButton( this, oldElements, rectInsideBorders, true );

						// add the last column scroll button on the header that is last visible
						//
						if ( this.IsLastVisibleHeader )
							buttonsWidth = Math.Max( buttonsWidth, GroupScrollButtonUIElement.AddScrollButton( this, oldElements, rectInsideBorders, false ) );

                        // Shrinks both sides by the widest button, even when only one side has a
                        // button, which keeps the text centred.
                        if ( buttonsWidth > 0 )
						    rectInsideBorders.Inflate( -buttonsWidth, 0 );
					}
				}
			}
			// resolve the image, alignment and font settings
			//
			AppearanceData scratchAppearanceData = new AppearanceData();
			AppearancePropFlags flags
				= AppearancePropFlags.Image
				| AppearancePropFlags.ImageHAlign
				| AppearancePropFlags.ImageVAlign
				| AppearancePropFlags.TextHAlign
				| AppearancePropFlags.TextVAlign
				| AppearancePropFlags.FontData;

			this.InitAppearance( ref scratchAppearanceData, ref flags );

			bool haveImage = scratchAppearanceData.Image != null && scratchAppearanceData.Image is Image;
			Image image = scratchAppearanceData.Image as Image;

			int width = rectInsideBorders.Width;
			// One pixel is held back from the height, which leaves room for the today marker drawn
			// on the bottom row.
			int height = rectInsideBorders.Height - 1;

			if ( haveImage )
			{
				// Reserves the image width plus 4 pixels of padding, so the format chosen below
				// fits next to the image.
				width -= image.Width + 4;
				height = Math.Min( height, image.Height ); 
			}

			VisibleDay visDay = ultraDayView.VisibleDays[ this.date ];

			bool hasDayText = ( visDay.Text != null && visDay.Text.Length > 0 );

			if ( !hasDayText )
			{
				// The date format is picked to fit the room that is left. Custom day text skips
				// this step.
				format = this.GetDayHeaderFormat( width, scratchAppearanceData );
			}

			TextUIElement textUIElement = UIElement.ExtractExistingElement(oldElements,typeof(TextUIElement),true) as TextUIElement;

			if ( textUIElement == null )
				textUIElement = new TextUIElement(this, "foo");
			else
			{
                // A reused text element may still carry the alignment from its previous use, so it
                // is reset before being placed again.
                textUIElement.TextHAlign = HAlign.Default;
                textUIElement.TextVAlign = VAlign.Default;
            }

			rect = rectInsideBorders;
			rect1 = rect;

			if ( haveImage )
			{
				// Left and right images are placed now, and the text area rect1 is cut down next
				// to them. Centred images are placed after the text width is known.
				if ( scratchAppearanceData.ImageHAlign == HAlign.Left ||
					scratchAppearanceData.ImageHAlign == HAlign.Right )
				{
					ImageUIElement imageUIElement = new ImageUIElement( this, image );

					// first position the image

					rect2 = rect;

					if ( scratchAppearanceData.ImageHAlign == HAlign.Left )
					{
						rect2.X += 2;
						rect2.Width = image.Width;
						rect2.Height = height;

						rect1.X += rect2.Width + 2;
						rect1.Width -= rect2.Width + 2;
					}
					else // Right
					{
						// use a smaller inner margin in flat mode
						//
						rect2.X = rect2.Right - image.Width - 2;
						rect2.Width = image.Width;
						rect2.Height = height;

						xMargin = ultraDayView.FlatMode ? 2 : 4;

						rect2.X -= xMargin;
						rect1.Width -= rect2.Width + 2;
					}

					if ( rect2.Height < rect.Height )
						switch ( scratchAppearanceData.ImageVAlign )
					{
						case VAlign.Top:
							rect2.Y += 2;
							break;

						case VAlign.Middle:
						case VAlign.Default:
							rect2.Y += ( rect.Height - rect2.Height ) / 2;
							break;

						case VAlign.Bottom:
							rect2.Y = rect.Bottom - rect2.Height - 3;
							break;
					}

					imageUIElement.Rect = rect2;

					this.ChildElements.Add(imageUIElement);
				}
			}

			// Compute the width of the date string as well as any image
			// associated with the header and make the extra area less than
			// the amount of extra area in the header
			//
			extent = new Size();

			string text = string.Empty;

			if ( hasDayText )
			{
				text = visDay.Text;
			}
			else if ( "d".Equals( format ))
			{
				text = visDay.Date.ToString( "%d");
			}
			else
			{
				text = visDay.Date.ToString( format );
			}

			extent = ultraDayView.MeasureString( scratchAppearanceData, null, text );

			int dateMargin = extent.Width;

			if ( haveImage )
			{
				if ( scratchAppearanceData.ImageHAlign == HAlign.Center ||
					scratchAppearanceData.ImageHAlign == HAlign.Default )
				dateMargin += image.Width + 4;
			}

			// When the text is not left-aligned and fits, rect1 is shrunk to the text width (plus
			// any centred image) and then moved to the right or centre. This lets a centred image
			// sit right next to the text.
			if ( scratchAppearanceData.TextHAlign != HAlign.Left && dateMargin < rect1.Width )
			{
				if ( scratchAppearanceData.TextHAlign == HAlign.Right )
				{
					// use a smaller inner margin in flat mode
					//
					rect1.X = rect1.Right - dateMargin;

					xMargin = ultraDayView.FlatMode ? 2 : 4;

					rect1.X -= xMargin;
				}
				else
					rect1.X += ( rect1.Width - dateMargin ) / 2;

				rect1.Width = dateMargin;
			}

			if ( haveImage )
			{
				if ( scratchAppearanceData.ImageHAlign == HAlign.Center ||
					scratchAppearanceData.ImageHAlign == HAlign.Default )
				{
					ImageUIElement imageUIElement = new ImageUIElement( this, image );

					rect2 = rect1;
					rect2.X += 2;
					rect2.Width = image.Width;
					rect2.Height = height;

					if ( rect2.Height + 2 < rect1.Height )
						switch ( scratchAppearanceData.ImageVAlign )
					{
						case VAlign.Top:
							rect2.Y += 2;
							break;

						case VAlign.Middle:
						case VAlign.Default:
							rect2.Y += ( rect1.Height - rect2.Height ) / 2;
							break;

						case VAlign.Bottom:
							rect2.Y = rect1.Bottom - rect2.Height - 3;
							break;
					}

					imageUIElement.Rect = rect2;

					this.ChildElements.Add(imageUIElement);

					// The centred image goes at the start of the shrunk rect1, and the text moves
					// past it by the image width plus 4 pixels.
					rect1.X += rect2.Width + 4;
					rect1.Width -= rect2.Width + 4;
				}
			}

			textUIElement.Rect = rect1;
			textUIElement.Text = text;

			this.ChildElements.Add(textUIElement);
		} 

		#endregion // PositionChildElements [Base Class Overrides]
        #region Internal Methods

		/// <summary>
		/// Returns the date represented by this header.
		/// </summary>
		public DateTime Date { get { return this.date; } }

		#endregion // Internal Methods
		#region Private Methods

		// private helper method called just before a header is used to re-draw itself
		//
		internal void Initialize( DateTime date, bool isGroupHeader,
			bool isFirstVisibleHeader, bool isLastVisibleHeader, Owner owner )
		{
			this.Initialize( isGroupHeader, isFirstVisibleHeader, isLastVisibleHeader );

			this.date = date;

			this.PrimaryContext = date;

			this.owner = owner;
		}

		/// <summary>
		/// Returns DayTextFormat if it is set. Otherwise it tries patterns built from the culture's
		/// long date pattern with the year removed, each one shorter than the last: full; then MMMM
		/// shortened to MMM; then also dddd shortened to ddd; then the month dropped entirely. It
		/// stops at the first pattern that fits every visible day. If none fit, it uses the short
		/// date pattern without the year.
		/// </summary>
		internal string GetDayHeaderFormat(int availableSpace, AppearanceData appearanceData)
		{
			UltraDayView dayView = this.DayView;

			// if they supplied a value in the DayTextFormat property
			// use it. Otherwise see if we can go down to month and day.
			//
			if (dayView.DayTextFormat != null && dayView.DayTextFormat.Length > 0)
				return dayView.DayTextFormat;
			bool needToShrink = false;
			Graphics g = dayView.GetCachedGraphics ();
			Font font;

			bool disposeFont;
			Size size;
			
			string lastFormattedDate = string.Empty;

			// Get the font
			font = appearanceData.CreateFont(this.DayView.Font);

			// Check to see if the font was created
			if(null == font)
			{
				// The font was not created so we are using the owner's font
				disposeFont = false;

				// Get a reference to the the owner's font
				font = this.DayView.Font;
			}
			else
				disposeFont = true;

			try
			{
				// first try DD MMM ddd e.g. "02 March Wednesday"
				int shorten;
				// Only cases 0 to 3 are ever reached, so the default branch never runs; the
				// short-pattern fallback happens after the loop instead.
				for (shorten = 0; shorten < 4; shorten++)
				{
					needToShrink = false;
					switch (shorten)
					{
						case 0:
							lastFormattedDate = CultureInfo.CurrentCulture.DateTimeFormat.LongDatePattern;
							UltraScheduleControlBase.StripYearPortionFromFormatString(ref lastFormattedDate);
							UltraScheduleControlBase.CleanFormatString(ref lastFormattedDate);
							UltraScheduleControlBase.StripLiteralsOffEndsOfDateFormatString(ref lastFormattedDate);
							break;
						case 1:
							lastFormattedDate = CultureInfo.CurrentCulture.DateTimeFormat.LongDatePattern;
							UltraScheduleControlBase.StripYearPortionFromFormatString(ref lastFormattedDate);
							UltraScheduleControlBase.CleanFormatString(ref lastFormattedDate);
							UltraScheduleControlBase.StripLiteralsOffEndsOfDateFormatString(ref lastFormattedDate);

							UltraScheduleControlBase.ReplaceIfNotInsideLiteralString("MMMM", "MMM", ref lastFormattedDate);
							UltraScheduleControlBase.StripLiteralsOffEndsOfDateFormatString(ref lastFormattedDate);
							break;
						case 2:
							lastFormattedDate = CultureInfo.CurrentCulture.DateTimeFormat.LongDatePattern;
							UltraScheduleControlBase.StripYearPortionFromFormatString(ref lastFormattedDate);
							UltraScheduleControlBase.CleanFormatString(ref lastFormattedDate);
							UltraScheduleControlBase.StripLiteralsOffEndsOfDateFormatString(ref lastFormattedDate);

							UltraScheduleControlBase.ReplaceIfNotInsideLiteralString("MMMM", "MMM", ref lastFormattedDate);
							UltraScheduleControlBase.StripLiteralsOffEndsOfDateFormatString(ref lastFormattedDate);

							UltraScheduleControlBase.ReplaceIfNotInsideLiteralString("dddd", "ddd", ref lastFormattedDate);
							UltraScheduleControlBase.StripLiteralsOffEndsOfDateFormatString(ref lastFormattedDate);
							break;
						case 3:
							lastFormattedDate = CultureInfo.CurrentCulture.DateTimeFormat.LongDatePattern;
							UltraScheduleControlBase.StripYearPortionFromFormatString(ref lastFormattedDate);
							UltraScheduleControlBase.CleanFormatString(ref lastFormattedDate);
							UltraScheduleControlBase.StripLiteralsOffEndsOfDateFormatString(ref lastFormattedDate);

							UltraScheduleControlBase.ReplaceIfNotInsideLiteralString("M", string.Empty, ref lastFormattedDate);
							UltraScheduleControlBase.StripLiteralsOffEndsOfDateFormatString(ref lastFormattedDate);

							UltraScheduleControlBase.ReplaceIfNotInsideLiteralString("dddd", "ddd", ref lastFormattedDate);
							// If removing the month leaves just "d", it becomes "dd" so it is not
							// read as the standard short-date specifier.
							if ("d".Equals(lastFormattedDate) == true)
							{
								lastFormattedDate = "dd";
							}
							UltraScheduleControlBase.ReplaceIfNotInsideLiteralString(",", string.Empty, ref lastFormattedDate);
							UltraScheduleControlBase.ReplaceIfNotInsideLiteralString("  ", " ", ref lastFormattedDate);
							UltraScheduleControlBase.StripLiteralsOffEndsOfDateFormatString(ref lastFormattedDate);
							break;
						default:
							lastFormattedDate = CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern;
							UltraScheduleControlBase.StripYearPortionFromFormatString(ref lastFormattedDate);
							UltraScheduleControlBase.CleanFormatString(ref lastFormattedDate);
							UltraScheduleControlBase.StripLiteralsOffEndsOfDateFormatString(ref lastFormattedDate);
							break;
					}
					// Every visible day is measured, not just this one, so all headers end up with
					// the same format. Day and month names vary in width, which is why each date
					// is checked.
					for ( int j = 0; j < dayView.VisibleDays.Count; j++)
					{
						string formattedDate = lastFormattedDate;
						dayView.ApplyDayOfWeekDescriptionToFormatString(dayView.VisibleDays[j].Day.Date, ref formattedDate);
						dayView.ApplyMonthOfYearDescriptionToFormatString(dayView.VisibleDays[j].Day.Date, ref formattedDate);
						size = g.MeasureString(dayView.VisibleDays[j].Day.Date.ToString(formattedDate), font).ToSize();
						if (size.Width > availableSpace)
						{
							needToShrink = true;
							break;
						}
					}
					if (needToShrink == false)
					{
						// The custom day-of-week and month names for this header's date are applied
						// to lastFormattedDate, so the returned pattern already contains them.
						dayView.ApplyDayOfWeekDescriptionToFormatString(this.date, ref lastFormattedDate);
						dayView.ApplyMonthOfYearDescriptionToFormatString(this.date, ref lastFormattedDate);
						return lastFormattedDate;
					}
				}
				lastFormattedDate = CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern;
				UltraScheduleControlBase.StripYearPortionFromFormatString(ref lastFormattedDate);
				UltraScheduleControlBase.CleanFormatString(ref lastFormattedDate);
				UltraScheduleControlBase.StripLiteralsOffEndsOfDateFormatString(ref lastFormattedDate);
			}
			finally
			{
				// The cached Graphics is always released here, and the font is disposed only if it
				// was created in this method; the control's own font is left alone.
				dayView.ReleaseCachedGraphics(g);

				if ( disposeFont )
					font.Dispose();
			}

			return lastFormattedDate;
		}
		#endregion
	}
}
