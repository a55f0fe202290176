/*
 * Lays out and draws the day-number part of a week view day header. On each layout,
 * PositionChildElements hands the old children to AddChildUIElements. That method resolves the
 * appearance through InitAppearance, may add an image child, and works out the text rectangle. It
 * then adds either a CurrentDayNumberSelectionAreaUIElement, when today is selected in the
 * Office2003 style for the active owner, or a plain TextUIElement, reusing existing children where
 * it can. InitAppearance picks between the selected and the normal day header appearance, and
 * DrawForeground underlines the number in non-Standard view styles. Several members find the
 * enclosing DayUIElement through GetAncestor and use its Date.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.UltraWinSchedule.MonthViewSingle;

namespace Infragistics.Win.UltraWinSchedule.WeekView
{
    /// <summary>
    /// The UIElement representing the Day Number portion of the DayHeaderUIElement object.
    /// </summary>
    public class DayNumberUIElement : UIElement
    {
        /// <summary>
        /// Text shown for the day number; set by the constructor or ReInitializeElement and copied
        /// into whichever child element AddChildUIElements creates.
        /// </summary>
        private string displayString = "";

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="DayNumberUIElement"/> class.
        /// </summary>
        /// <param name="parent">The parent element. This element should be a <see cref="DayHeaderUIElement"/>class.</param>
        /// <param name="displayString">The text to be displayed in the DayHeaderUIElement.</param>
        public DayNumberUIElement(UIElement parent, string displayString) : base(parent) 
        {
            this.displayString = displayString;		
		}
        #endregion Constructor

        #region ReInitializeElement

        /// <summary>
        /// Replaces the text so a reused element can show another day; children only pick it up on
        /// the next PositionChildElements, since they receive a copy there.
        /// </summary>
        internal void ReInitializeElement(string displayString)
        {
            this.displayString = displayString;		
        }
        #endregion ReInitializeElement

        #region DrawImageBackground

        /// <summary>
        /// Left empty so this element draws no background image itself; an appearance image is
        /// shown instead through the ImageUIElement child added in AddChildUIElements.
        /// </summary>
        protected override void DrawImageBackground(ref UIElementDrawParams drawParams)
        {
            // no need by default
        }
        #endregion DrawImageBackground



        #region DrawForeground

        /// <summary>
        /// Performs special drawing that's specific to this element type.
        /// </summary>
        protected override void DrawForeground(ref UIElementDrawParams drawParams)
        {
            UltraWeekView ultraCalendar = this.Control as UltraWeekView;
            
            // The underline is only drawn for non-Standard view styles and only while the day
            // header border style is left at Default.
            if ( ultraCalendar.CalendarLook.ViewStyle == ViewStyle.Standard ) 
                return;
            
            if (ultraCalendar.BorderStyleDayHeader != UIElementBorderStyle.Default)
                return;
            
            DayUIElement dayElement = this.GetAncestor(typeof(DayUIElement)) as DayUIElement;            
            bool isToday = dayElement.Date.Date == DateTime.Today;
            AppearanceData appearance = new AppearanceData();
            // Only BorderColor is requested, because the day header appearance here serves just to
            // colour the underline.
            AppearancePropFlags requestedProps = AppearancePropFlags.BorderColor;
            ultraCalendar.ResolveDayHeaderAppearance(dayElement.Date,ref appearance, ref requestedProps);

            // The line sits on the last pixel row of the inside-borders rectangle (Bottom - 1,
            // since Bottom is exclusive).
            Rectangle rectToDrawIn = this.RectInsideBorders;
            Pen pen = Utilities.CreatePen( appearance.BorderColor );

            // For today the line spans the full width, e.g. Left 10 and Right 60 give x 10 to 59;
            // for other days it is inset two pixels at each end, giving 12 to 57.
            if (isToday)
            {
                drawParams.Graphics.DrawLine ( pen, 
                    new Point ( rectToDrawIn.Left, rectToDrawIn.Bottom - 1), 
                    new Point ( rectToDrawIn.Right - 1, rectToDrawIn.Bottom - 1) );
            }
            else
            {
                drawParams.Graphics.DrawLine ( pen, 
                    new Point ( rectToDrawIn.Left + 2, rectToDrawIn.Bottom - 1), 
                    new Point ( rectToDrawIn.Right - 3, rectToDrawIn.Bottom - 1) );
            }
            // The pen is created per call by Utilities.CreatePen, so it is disposed once both
            // branches have drawn.
            pen.Dispose();
        }
        #endregion DrawForeground


        #region DrawsFocusRect

        /// <summary>
        /// Determines if the UIElement draws a focus rect.
        /// </summary>
        protected override bool DrawsFocusRect
        {
            get 
            { 
                UltraWeekView calendar = (UltraWeekView)this.Control;
                DayUIElement dayElement = this.GetAncestor(typeof(DayUIElement)) as DayUIElement;

                Day day = null;
                // The focus rect is drawn only when a Day object is returned for this date, that
                // day is Activated and ShouldDrawSelection holds.
                day = calendar.CalendarInfo.GetDay( dayElement.Date, false);

                if ( day != null && day.Activated == true && ShouldDrawSelection == true )
                    return true;

                return false;
            }
        }
        #endregion DrawsFocusRect



        #region BorderStyle
        /// <summary>
        /// Gets the border style of the UIElement.
        /// </summary>
        public override UIElementBorderStyle BorderStyle
        {
            get
            {
                UltraWeekView calendar = (UltraWeekView)this.Control;

                // Delegated to the control's resolved day header border style; BorderSides below
                // reads this value too.
                return calendar.GetResolvedBorderStyleDayHeader();
            }
        }
        #endregion // BorderStyle

        #region ClipChildren

        /// <summary>
        /// Gets the value that determines whether the element clips its child elements.
        /// </summary>
        protected override bool ClipChildren
        {
            get 
            { 
                // Keeps the text, image or selection-area children from painting outside this
                // element.
                return true; 
            }
        }

        #endregion ClipChildren

        #region PositionChildElements

        /// <summary>
        /// Positions the child elements.
        /// </summary>
        protected override void PositionChildElements()
        {
            // The old children are kept so AddChildUIElements can pull matching elements out with
            // ExtractExistingElement and reuse them; the field is cleared so that only the
            // elements added afterwards form the new child list.
            UIElementsCollection oldElements = this.ChildElements;
            this.childElementsCollection = null;
			
            this.AddChildUIElements( oldElements );
        }

        #endregion PositionChildElements

        #region ShouldAddCurrentDayNumberSelectionAreaElement
        private bool ShouldAddCurrentDayNumberSelectionAreaElement
        {
            get
            {
                UltraWeekView ultraCalendar = this.Control as UltraWeekView;
                DayUIElement dayElement = this.GetAncestor(typeof(DayUIElement)) as DayUIElement;

                // True only in the Office2003 style, for today's date, when that day is selected
                // and ShouldDrawSelection holds.
                if (ultraCalendar.CalendarLook.ViewStyle == ViewStyle.Office2003)
                {
                    if (dayElement.Date.Date == DateTime.Today && ultraCalendar.IsDaySelected(dayElement.Date))
                        return ShouldDrawSelection;
                }
                return false;
            }
        }


		internal bool ShouldDrawSelection
		{
			get
			{
				UltraMonthViewSingleBase ultraCalendar = this.Control as UltraMonthViewSingleBase;

				// Selection is drawn when there is no owner ancestor or when this element's owner
				// is the control's ActiveOwner.
				if ( this.Owner == null || this.Owner == ultraCalendar.ActiveOwner )
					return true;

				return false;
			}
		}

		internal Owner Owner
		{
			get
			{
				// Owner comes from the nearest MonthViewSingle OwnerUIElement ancestor, and is
				// null when there is none.
				Infragistics.Win.UltraWinSchedule.MonthViewSingle.OwnerUIElement ownerElement = this.GetAncestor( typeof(Infragistics.Win.UltraWinSchedule.MonthViewSingle.OwnerUIElement) ) as Infragistics.Win.UltraWinSchedule.MonthViewSingle.OwnerUIElement;

				if ( ownerElement == null )
					return null;

				return ownerElement.Owner;
			}
		}
        #endregion ShouldAddCurrentDayNumberSelectionAreaElement

        #region AddChildUIElements

        #region AddChildUIElements
        /// <summary>
        /// Private method to clean up our actual AddChildUIElements logic.
        /// </summary>
        private void AddChildUIElements( UIElementsCollection oldElements )
        {
            Rectangle rect = this.RectInsideBorders;
            UltraWeekView calendar = (UltraWeekView)this.Control;
            DayUIElement dayElement = this.GetAncestor( typeof( DayUIElement ) ) as DayUIElement;

            AppearanceData appearance = new AppearanceData();
            // Resolving all rendering-related properties through this element's own InitAppearance
            // makes the layout follow the same appearance that drawing uses.
            AppearancePropFlags requestedProps = AppearancePropFlags.AllRenderingRelated;
            this.InitAppearance( ref appearance, ref requestedProps );


            ImageUIElement imageElement = null;
            Image image;
            // An image child is added only when the appearance sets an Image that really is an
            // Image; the control then positions it from ImageHAlign and ImageVAlign.
            if  ( appearance.HasPropertyBeenSet( AppearancePropFlags.Image ) == true )
            {
                image = appearance.Image as Image;

                if ( image != null )
                {
                    imageElement = new ImageUIElement(this, image);
                
                base.ChildElements.Add(imageElement);

                calendar.AlignImageUIElement(imageElement, calendar.ConvertHAlignVAlignToContentAlignment( appearance.ImageHAlign, appearance.ImageVAlign ));
                }
            }



            Font font = calendar.Font;
            Font dynamicFont = null;
            // When the appearance carries font data, a new font is created from the control font;
            // it is disposed at the end of this method.
            if ( appearance.HasFontData )
            {
                dynamicFont = appearance.CreateFont( font );
                if ( dynamicFont != null )
                    font = dynamicFont;
            }


            Rectangle textRect = rect;
            // With no image, bold or italic right-aligned text loses 5 pixels on the right, e.g. a
            // rect width of 40 becomes 35.
            int MAGIC_PIXEL_BUFFER = 5;


            if ( imageElement == null )
            {
                textRect = rect;
                if ( ( font.Bold || font.Italic ) && appearance.TextHAlign == HAlign.Right  )
                    textRect = new Rectangle( rect.Left, rect.Top, rect.Width - MAGIC_PIXEL_BUFFER, rect.Height );
            }
            else
            {
                int left = rect.Left;
                int top = rect.Top;
                int width = rect.Width;
                int height = rect.Height;


                // With an image, the text rect gives up the image width. Left alignment moves the
                // left edge, e.g. Left 0 and Width 50 with a 16-pixel image become Left 16 and
                // Width 34. Right alignment only shortens the width, and any other alignment
                // leaves the full rect.
                if ( appearance.ImageHAlign == HAlign.Left )
                {
                    left += imageElement.Rect.Width;
                    width -= imageElement.Rect.Width;
                }
                else if ( appearance.ImageHAlign == HAlign.Right )
                {
                    width -= imageElement.Rect.Width;
                }
                textRect = new Rectangle( left, top, width, height );
            }


            // The selection area is only as wide as the measured day-number string. Centred text
            // uses the full rect, e.g. X 0, Width 50 and a string width of 14 give X 18.
            // Right-aligned text ends at textRect.Right, and left-aligned text keeps textRect.X.
            if ( this.ShouldAddCurrentDayNumberSelectionAreaElement )
            {
                // add an area in the upper right corner to draw the black square in (if this is today)
                int widthOfRect = calendar.MeasureString(this.displayString, dayElement).Width;
                Rectangle selectionRect = textRect;
                selectionRect.Width = widthOfRect;

                if ( appearance.TextHAlign == HAlign.Center )
                    selectionRect.X = rect.X + rect.Width / 2 - widthOfRect / 2;
                else if ( appearance.TextHAlign == HAlign.Right )
                    selectionRect.X = textRect.Right - widthOfRect;

                // Leaves the bottom pixel row of the text rect uncovered by the selection area.
                selectionRect.Height -= 1;


                // An existing selection-area child is reused and re-initialized with the current
                // text; otherwise a new one is created.
                CurrentDayNumberSelectionAreaUIElement selectionElement = ExtractExistingElement( oldElements, typeof( CurrentDayNumberSelectionAreaUIElement ),
                    true ) as CurrentDayNumberSelectionAreaUIElement;

                if ( selectionElement == null )
                    selectionElement = new CurrentDayNumberSelectionAreaUIElement( this, this.displayString );
                else
                    selectionElement.Initialize( this.displayString );

                selectionElement.Rect = selectionRect;
                base.ChildElements.Add(selectionElement);
            }
            else
            {
                // Same reuse pattern for the plain text child used whenever the selection area is
                // not shown.
                TextUIElement textElement = ExtractExistingElement( oldElements, typeof( TextUIElement ),
                    true ) as TextUIElement;

                if ( textElement == null )
                    textElement = new TextUIElement( this, this.displayString );
                else
                    textElement.Text = this.displayString;

                textElement.Rect = textRect;
                base.ChildElements.Add(textElement);
            }

            // Only the font created from appearance data is disposed; the control's own font is
            // left alone.
            if ( dynamicFont != null )
                dynamicFont.Dispose();
        }
        #endregion Initialize

        #endregion AddChildUIElements

        #region InitAppearance
        /// <summary>
        /// Resolves the appearances of the element
        /// </summary>
        protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
        {
            
            DayUIElement dayElement = this.GetAncestor( typeof( DayUIElement ) ) as DayUIElement;
            UltraWeekView calendar = (UltraWeekView)this.Control;


			// We need to check if the selection should be drawn so that we don't
			// unnecessarily draw in an unfocused color.
            if ( !calendar.HideSelection && calendar.IsDaySelected( dayElement.Date) && this.ShouldDrawSelection )
            {
                // For today's selection area, the base day header flags and text alignment are
                // first resolved from the normal header appearance, limited to those requested.
                // They are then removed from requestedProps so that
                // ResolveSelectedDayHeaderAppearance fills only the remaining properties.
                if ( this.ShouldAddCurrentDayNumberSelectionAreaElement )
                {
                    AppearancePropFlags flagsToSave = AppearancePropFlags.DayHeaderAppearanceBaseFlags |
                        AppearancePropFlags.TextHAlign | 
                        AppearancePropFlags.TextVAlign;

                    AppearancePropFlags temp = flagsToSave;
                    temp &= requestedProps;
                    calendar.ResolveDayHeaderAppearance( dayElement.Date, ref appearance, ref temp );

                    requestedProps = requestedProps & ~flagsToSave;
                }

                calendar.ResolveSelectedDayHeaderAppearance( dayElement.Date, ref appearance, ref requestedProps );
            } // END - is date in selected range
            else
            {
                // Used when selection is hidden, the day is not selected or the owner is not
                // active.
                calendar.ResolveDayHeaderAppearance( dayElement.Date, ref appearance, ref requestedProps );
            } // END - !IsDaySelected
        }
        #endregion InitAppearance


        #region BorderSides
        /// <summary>
        /// The side(s) of this element and this elements siblings that have borders.
        /// The corresponding borders are only drawn if the the BorderStyle of the element 
        /// is set to Solid; also BorderSides are only set when the element is the top or left 
        /// most element of this elements siblings.
        /// </summary>
        public override Border3DSide BorderSides
        {
            get 
            {
                // Only a bottom border is reported, and none at all when the resolved border style
                // is None.
                if (this.BorderStyle == UIElementBorderStyle.None)
                    return (Border3DSide)0;
                else
                    return Border3DSide.Bottom;
            }
        }
        #endregion // BorderSides
    }
}
