#region Using directives

using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;

#endregion

namespace Infragistics.Win.UltraWinSchedule.MonthViewSingle
{
	#region MultiDayHolidayUIElement

	/// <summary>
	/// UIElement for displaying a Multiday holiday
	/// </summary>
	public class MultiDayHolidayUIElement : UIElement
	{
		bool hasStartDate		= false;
		bool hasEndDate			= false;

		/// <summary>
		/// Constructor for MultiDayHolidayUIElement
		/// </summary>
		/// <param name="parent">The parent UIElement.</param>
		/// <param name="holiday">Holiday to display.</param>
		/// <param name="hasStartDate">True if the start date of activity is in the date range</param>
		/// <param name="hasEndDate">True if the end date of activity is in the date range</param>
		public MultiDayHolidayUIElement( UIElement parent, Holiday holiday, bool hasStartDate, bool hasEndDate ) : base( parent )
		{
			// Initialize stores the holiday as PrimaryContext; the Holiday property reads it back
			// from there.
			Initialize(holiday, hasStartDate, hasEndDate);
		}

		public void Initialize( Holiday holiday, bool hasStartDate, bool hasEndDate )
		{
			this.PrimaryContext  = holiday;
			this.hasStartDate = hasStartDate;
			this.hasEndDate = hasEndDate;
		}
        
		#region Holiday

		/// <summary>
		/// Gets the holiday object.
		/// </summary>
		/// <returns>A Holiday object.</returns>
		public Holiday Holiday
		{
			get
			{
				return (Holiday)this.PrimaryContext;
			}
		}
        
		/// <summary>
		/// Indicates if the current object portion of the activity is displayed on
		/// a date within the display area.
		/// </summary>
		public bool HasStartDate
		{
			get
			{
				return this.hasStartDate;
			}
			set
			{
				this.hasStartDate = value;
			}
		}
        
		/// <summary>
		/// Indicates if the end date portion of the activity is displayed on
		/// a date within the display area.
		/// </summary>
		public bool HasEndDate
		{
			get
			{
				return this.hasEndDate;
			}
			set
			{
				this.hasEndDate = value;
			}
		}
		#endregion //Holiday

		#region SelectableItem

		/// <summary>
		/// Gets the ISelectable object associated with this element.
		/// </summary>
		/// <returns>An ISelectableItem object.</returns>
		public override ISelectableItem SelectableItem
		{
			get
			{
				return this.Holiday;
			}
		}
		#endregion //SelectableItem

		#region BorderSides

		/// <summary>
		/// Returns or sets which border sides to paint
		/// </summary>
		public override Border3DSide BorderSides
		{
			get
			{
				Border3DSide retValue = 0;

				retValue = Border3DSide.Left | Border3DSide.Top | 
					Border3DSide.Right | Border3DSide.Bottom |
					Border3DSide.Middle;

				// As with appointments, a side that continues past this element has no border.
				if ( !this.HasStartDate )
					retValue &= ~Border3DSide.Left;

				if ( !this.HasEndDate )
					retValue &= ~Border3DSide.Right;

				return retValue;
			}
		}

		#endregion // BorderSides

		#region BorderStyle

		/// <summary>
		/// Gets the border style for the element.
		/// </summary>
		/// <returns>A UIElementBorderStyle enumeration.</returns>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				return UIElementBorderStyle.Solid;
			}
		}

		/// <summary>
		/// Indicates whether the child elements should be clipped at this
		/// element's borders.
		/// </summary>
		protected override bool ClipChildren
		{
			get
			{
				return true;
			}
		}

		#endregion // BorderStyle

		#region PositionChildElements

		/// <summary>
		/// Creates the UI child elements for this element
		/// </summary>
		protected override void PositionChildElements()
		{
			// NullOut the childElementsCollection m_member so we don't reuse 
			// it's current childeren.
			// 
			if (this.childElementsCollection != null)
				this.childElementsCollection = null;

			this.AddChildUIElements();
		}
		#endregion //PositionChildElements

		#region InitAppearance

		/// <summary>
		/// Called to resolve the appearance
		/// </summary>
		/// <param name="appearance">Appearance to init with</param>
		/// <param name="requestedProps">Requested properties to resolve</param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			UltraMonthViewSingleBase control = (UltraMonthViewSingleBase)this.Control;
			if ( ( requestedProps & AppearancePropFlags.TextHAlign ) != 0 &&
				control.MeasureString(this.Holiday.Name, this.Holiday).Width >= this.Rect.Width - control.HolidayPadding*2 )
			{
				appearance.TextHAlign = HAlign.Left;
				requestedProps &= ~AppearancePropFlags.TextHAlign;
			}
            control.ResolveHolidayAppearance( this.Holiday, ref appearance, ref requestedProps );
		}
        #endregion //InitAppearance

		#region AddChildUIElements

		// -------------------------------------------------------------------------
		/// <summary>
		/// Adds the child UI elements
		/// </summary>
		private void AddChildUIElements()
		{
            UltraMonthViewSingleBase monthViewControl = (UltraMonthViewSingleBase)base.Control;

            AppearanceData holidayApp = new AppearanceData();

            // Resolve Appearance for UltraMonthViewSingle, if not, then check the
            // associated scheduleInfo
            AppearancePropFlags oldPropVals = Infragistics.Win.AppearancePropFlags.All;

            // Only the render properties are requested; the All value set just above is
            // overwritten.
            oldPropVals = Infragistics.Win.AppearancePropFlags.AllRender;
            monthViewControl.ResolveHolidayAppearance( this.Holiday, ref holidayApp, ref oldPropVals );
            
            ImageUIElement focusImageElem = null;
            if ( holidayApp.HasPropertyBeenSet ( AppearancePropFlags.Image ) )
            {
                Image image 	= (Image)holidayApp.Image;
                
                if ( image != null )
                {
                    focusImageElem = new ImageUIElement( this, image );
                
                this.ChildElements.Add( focusImageElem );
                
                monthViewControl.AlignImageUIElement( focusImageElem, monthViewControl.ConvertHAlignVAlignToContentAlignment ( holidayApp.ImageHAlign, holidayApp.ImageVAlign ) );
                }
            }
            
            // resolve appearance
            Font font = base.Control.Font;
            Font altfont	= null;		// Font object

            if ( holidayApp.HasFontData )
            {
                altfont = holidayApp.CreateFont( font );

                if ( altfont != null )
                    font = altfont;
            }

			// A name that does not fit inside the padding on both sides is left-aligned, so its
			// start stays visible. For example, width 100 and padding 3 leave 94.
			if (monthViewControl.MeasureString(this.Holiday.Name, this.Holiday).Width >= this.Rect.Width - monthViewControl.HolidayPadding*2)
				holidayApp.TextHAlign = Win.HAlign.Left;


			// Only the first line of the holiday name is shown.
			TextUIElement focusTextElement = new TextUIElement( this, UltraScheduleControlBase.GetFirstLineOfString( this.Holiday.Name ) );
			// Position the text element taking into account the image
			// optionally left or right
			if ( focusImageElem == null )
				focusTextElement.Rect = this.RectInsideBorders;
			else
			{
				Rectangle rectInsideBorders = this.RectInsideBorders;
				int l = rectInsideBorders.Left;
				int t = rectInsideBorders.Top;
				int w = rectInsideBorders.Width;
				int h = rectInsideBorders.Height;


				// A left image shifts the text right by the image width; a right image only
				// narrows it.
				if ( holidayApp.ImageHAlign == HAlign.Left )
				{
					l += focusImageElem.Rect.Width;
					w -= focusImageElem.Rect.Width;
				}
				else if ( holidayApp.ImageHAlign == HAlign.Right )
				{
					w -= focusImageElem.Rect.Width;
				}

				focusTextElement.Rect = new Rectangle( l,t,w,h );
			}

			this.ChildElements.Add( focusTextElement );

			// The font created from the appearance is disposed here; it is not used after this
			// point.
			if ( altfont != null )
				altfont.Dispose();
		}

		#endregion //AddChildUIElements
	}

	#endregion // MultiDayHolidayUIElement
}
