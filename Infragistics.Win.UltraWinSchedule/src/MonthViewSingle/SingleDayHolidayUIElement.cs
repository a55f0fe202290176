namespace Infragistics.Win.UltraWinSchedule.MonthViewSingle
{
	using System.Drawing;
	using System.Windows.Forms;
	using Infragistics.Shared;
	using Infragistics.Win;
	using Infragistics.Win.UltraWinSchedule;
	using Infragistics.Win.UltraWinSchedule.MonthViewSingle;
	using Infragistics.Shared.Serialization;

	#region SingleDayHolidayUIElement

	/// <summary>
	/// Element representing an holiday in a <see cref="UltraMonthViewSingle"/>
	/// </summary>
	public class SingleDayHolidayUIElement : UIElement
	{
		#region Constructors

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="parent"></param>
		/// <param name="holiday"></param>
		public SingleDayHolidayUIElement(UIElement parent, Holiday holiday) : base(parent)
		{
			this.PrimaryContext = holiday;
		}

		#endregion // Constructors
		
		#region Base Class Overrides

		#region Holiday

		/// <summary>
		/// Returns the UI element's holiday object
		/// </summary>
		public Holiday Holiday
		{
			get { return (Holiday)this.PrimaryContext; }
		}

		#endregion // Holiday

		#region SelectableItem

		/// <summary>
		/// Returns the holiday as the selectable item
		/// </summary>
		public override ISelectableItem SelectableItem
		{
			get { return this.Holiday; }
		}

		#endregion // SelectableItem
		
		#region BorderStyle

		/// <summary>
		/// Border style
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get { return UIElementBorderStyle.Solid; ; }
		}

		#endregion //BorderStyle

		#region ClipChildren

		/// <summary>
		/// Clip children
		/// </summary>
		protected override bool ClipChildren
		{
			get { return true; ; }
		}

		#endregion //ClipChildren	
    
		#region PositionChildElements

		/// <summary>
		/// Override to define how child elements are positioned
		/// </summary>
		protected override void PositionChildElements()
		{
			// we do not want to recycle any elements as we will need them now, so clear the member variable
			if (this.childElementsCollection != null)
				this.childElementsCollection.Clear();
			
			this.AddChildUIElements();
		}

		#endregion //PositionChildElements

		#region InitAppearance

		/// <summary>
		/// Populates the AppearanceData structure with the formatting for this element
		/// </summary>
		/// <param name="appearance">Appearance structure.</param>
		/// <param name="requestedProps">The properties requested to be resolved--initialized to a new value at the start of each resolve call.</param>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			UltraMonthViewSingleBase mvs = (UltraMonthViewSingleBase)this.Control;
			// A name that does not fit between the padding on both sides is left-aligned, so the
			// text element, which resolves through this element, shows its start.
			if ((requestedProps & AppearancePropFlags.TextHAlign) != 0 &&
				mvs.MeasureString(this.Holiday.Name, this.Holiday).Width >= this.Rect.Width - mvs.HolidayPadding * 2)
			{
				appearance.TextHAlign = HAlign.Left;
				requestedProps &= ~AppearancePropFlags.TextHAlign;
			}
			mvs.ResolveHolidayAppearance(this.Holiday, ref appearance, ref requestedProps);
		}

		#endregion // InitAppearance

		#endregion //Base Class Overrides	

		#region Private Functions

		/// <summary>
		/// Adds the child ui elements
		/// </summary>
		private void AddChildUIElements()
		{
			UltraMonthViewSingleBase mvs = (UltraMonthViewSingleBase)Control;
			AppearanceData appearance = new AppearanceData();
			AppearancePropFlags requestedProps = 0;
			requestedProps = AppearancePropFlags.AllRender;
			mvs.ResolveHolidayAppearance(this.Holiday, ref appearance, ref requestedProps);

			ImageUIElement imgUIElement = null;
			if (appearance.HasPropertyBeenSet(AppearancePropFlags.Image))
			{
				Image image = (Image)appearance.Image;
				if (image != null)
				{
					imgUIElement = new ImageUIElement(this, image);
					// The image element is added and aligned only when an image was resolved.
					this.ChildElements.Add(imgUIElement);
					mvs.AlignImageUIElement(imgUIElement , mvs.ConvertHAlignVAlignToContentAlignment(appearance.ImageHAlign, appearance.ImageVAlign));
				}
			}

			Font font = mvs.Font;
			Font appearanceFont = null;
			if (appearance.HasFontData)
			{
				appearanceFont = appearance.CreateFont(font);
				if (appearanceFont != null)
					font = appearanceFont;
			}

			// Only the first line of the name is displayed, yet the full name is measured below.
			TextUIElement textUIElement = new TextUIElement(this, UltraScheduleControlBase.GetFirstLineOfString(this.Holiday.Name));

			Size textSize = mvs.MeasureString(this.Holiday.Name, this.Holiday);
			// Text that does not fit between the padding on both sides is left-aligned, so its
			// start stays visible; this copy is local, so the text element gets the alignment
			// through InitAppearance.
			if (textSize.Width >= Rect.Width - mvs.HolidayPadding * 2)
				appearance.TextHAlign = HAlign.Left;

			if (imgUIElement == null)
				textUIElement.Rect = this.RectInsideBorders;
			else
			{
				int left	= this.RectInsideBorders.Left;
				int top		= this.RectInsideBorders.Top;
				int width	= this.RectInsideBorders.Width;
				int height	= this.RectInsideBorders.Height;
				
				if (appearance.ImageHAlign == HAlign.Left)
				{
					left  += imgUIElement.Rect.Width;
					width -= imgUIElement.Rect.Width;
				}
				else if (appearance.ImageHAlign == HAlign.Right)
				{
					width -= imgUIElement.Rect.Width;
				}

				textUIElement.Rect = new Rectangle(left, top, width, height);
			}
				
			this.ChildElements.Add(textUIElement);

			if (appearanceFont != null)
				appearanceFont.Dispose();
		}

		#endregion // Private Functions
	}

	#endregion // SingleDayHolidayUIElement

}
