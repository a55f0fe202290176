using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinSchedule.DayView
{
	/// <summary>
	/// An element which represents an owner.
	/// </summary>
	public class OwnerHeaderUIElement : GroupColumnHeaderUIElementBase
	{
		#region Private Members

		private Owner owner;
		private System.DateTime date;

		internal static readonly string FONT_NAME = "Tahoma";
		internal static readonly int FONT_SIZE = 8;
		internal static readonly DefaultableBoolean FONT_BOLD = DefaultableBoolean.False;
		internal static readonly DefaultableBoolean FONT_ITALIC = DefaultableBoolean.False;
		internal static readonly DefaultableBoolean FONT_UNDERLINE = DefaultableBoolean.False;
		internal static readonly DefaultableBoolean FONT_STRIKEOUT = DefaultableBoolean.False;
		#endregion // Private Members

		#region Constructor

		/// <summary>
		/// Construtor.
		/// </summary>
		public OwnerHeaderUIElement(UIElement parent, Owner owner, 
			bool isGroupHeader, bool isFirstVisibleHeader, bool isLastVisibleHeader,
			DateTime date)
			: base(parent, isGroupHeader, isFirstVisibleHeader, isLastVisibleHeader)
		{
			this.owner = owner;
			
			// set it so it can be available to the check-out behaviors
			this.PrimaryContext = owner;

			this.date = date;
		}
		#endregion // Constructor

		#region Base Class Overrides

		/// <summary>
		/// Returns associated ISelectable object.
		/// </summary>
		public override Infragistics.Shared.ISelectableItem SelectableItem 
		{
			get 
			{ 
				UltraDayView dayView = this.DayView;

				if (dayView != null)
				{
					if (this.IsGroupHeader == false)
						return dayView.VisibleDays[date];
				}

				return base.SelectableItem; 
			}
		}

		/// <summary>
		/// Calls base class's and resolves appearance for the current ui element.
		/// </summary>
		/// <param name="appearance"></param>
		/// <param name="requestedProps"></param>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			UltraDayView dayView = this.DayView;

			dayView.ResolveOwnerHeaderAppearance(this.owner,
				ref appearance, ref requestedProps);
			base.InitAppearance(ref appearance, ref requestedProps);
		}

		/// <summary>
		/// Calls base class's implementation and sets the owner as the active owner
		/// of the calendar control.
		/// </summary>
		/// <param name="e"></param>
		/// <param name="adjustableArea"></param>
		/// <param name="captureMouseForElement"></param>
		/// <returns></returns>
		protected override bool OnMouseDown(MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
		{
			bool result = base.OnMouseDown(e, adjustableArea, ref captureMouseForElement);
			
			this.DayView.ActiveOwner = this.owner;
			
			return result;
		}

		/// <summary>
		/// Positions owner header child elements (Text 
		/// and/or Image).
		/// </summary>
		protected override void PositionChildElements()
		{
			UltraDayView dayView = this.DayView;

            Rectangle rect = this.RectInsideBorders;

			int xOrigin = 0;

			UIElementsCollection oldChildElements = this.ChildElements;
			// The old children are kept so existing text and scroll button elements can be reused;
			// clearing the collection makes ChildElements rebuild an empty one.
			this.childElementsCollection = null;

			// SSP 10/10/06
			// Added an ability to have scroll buttons in the headers at the left and right edges.
			// 
			
			GroupUIElement groupElem;
			// Only the outermost headers of a group get scroll buttons, and never when printing.
			if ( this.IsFirstVisibleHeader || this.IsLastVisibleHeader ) 
			{
								
				groupElem = this.GetAncestor( typeof( GroupUIElement ) ) as GroupUIElement;
			
				if ( null != groupElem 
					&& dayView.GroupingStyle == DayViewGroupingStyle.DateWithinOwner
					&& dayView.NeedGroupScrollButtons && ! dayView.IsPrint ) 
				{
					// When one header is both first and last it gets both buttons, and the wider
					// one is trimmed from each side. For example, buttons of 12 and 14 pixels
					// shrink an 80 pixel header to 52 pixels.
					int sb_width = 0;
					if ( this.IsFirstVisibleHeader ) 
						sb_width = GroupScrollButtonUIElement.AddScrollButton( this, oldChildElements, rect, true );
					if ( this.IsLastVisibleHeader ) 
						sb_width = Math.Max( sb_width, GroupScrollButtonUIElement.AddScrollButton( this, oldChildElements, rect, false ) );

					// Subtract the scroll button width so we end up with width of the actual
					// data area. 
					//
					rect.Inflate( -sb_width, 0 );
				}
			}

			AppearanceData ad = new AppearanceData();

			AppearancePropFlags requestedPropsTemp = AppearancePropFlags.ImageBackgroundAlpha
													   | AppearancePropFlags.ImageBackgroundStyle
													   | AppearancePropFlags.ImageBackground
													   | AppearancePropFlags.ImageBackgroundOrigin
													   | AppearancePropFlags.Image
													   | AppearancePropFlags.ImageAlpha
													   | AppearancePropFlags.ImageHAlign					
													   | AppearancePropFlags.ImageVAlign					
													   | AppearancePropFlags.TextHAlign						
													   | AppearancePropFlags.TextVAlign;

			// Only image and alignment properties are requested, so only those fields of ad are
			// filled in for the layout below.
			this.InitAppearance(ref ad, ref requestedPropsTemp);

			// Prep Image
			bool needToDrawImage = ( null != ad.Image 
									&& ad.Image is System.Drawing.Image );
			System.Drawing.Image image = ad.Image as Image;

			int textWidth = rect.Width;
			// One pixel is kept back from the height so the image and text stay clear of the
			// bottom edge.
			int textHeight = rect.Height - 1;

			if ( needToDrawImage )
			{
				// Four pixels of padding go with the image, two on each side.
				textWidth -= ( image.Width + 4 );

				// Didn't just set textHeight because it will overwrite 
				// previously set value due to different paddings.
				//
				textHeight = Math.Min(textHeight, image.Height );
			}

			// We will need to set the Rect of the this text ui element according to the 
			// corresponding text alignement and vertical alignment properties
			//

			// Create/Intialize Text UIElement
			TextUIElement dayOfWeekTextElem = (TextUIElement)UIElement.ExtractExistingElement(oldChildElements, typeof(TextUIElement), true);
			if (null == dayOfWeekTextElem)
				dayOfWeekTextElem = new TextUIElement(this, this.owner.NameResolved );
			else
			{
				// A reused text element may keep alignments from an earlier layout, so they are
				// reset before it is placed again.
				dayOfWeekTextElem.TextHAlign = Infragistics.Win.HAlign.Default;
				dayOfWeekTextElem.TextVAlign = Infragistics.Win.VAlign.Default;
                dayOfWeekTextElem.Text = this.owner.NameResolved;
			}

            Rectangle borderRect = rect;

            Rectangle textRect = borderRect;


			// If we are going to draw an image
			//
			if ( needToDrawImage )
			{
				// If the image is going to be on the left side
				//
				if ( ( ad.ImageHAlign == HAlign.Left )
					|| ( ad.ImageHAlign == HAlign.Right )
					)
				{
					ImageUIElement imageElem = new ImageUIElement(this, image);
                    Rectangle imgRect;

                    imgRect = borderRect;

					// If we are going to imag to the left
					//
					if ( ad.ImageHAlign == HAlign.Left )
					{
						// Setup the image rectangle
						imgRect.X += 2;
						imgRect.Width = image.Width;
						imgRect.Height = textHeight;

						// Setup the data area rectangle which the dayOfWeek text
						// element will use. Notice that we adjust for the image width.
						textRect.X += ( imgRect.Width + 2 );
						textRect.Width -= ( imgRect.Width + 2 );
					}
						// Else, if we are goint to draw the image to the right
						//
					else
					{
						// Setup the image rectangle
						imgRect.X = imgRect.Right - image.Width - 2;
						imgRect.Width = image.Width;
						imgRect.Height = textHeight;

						// A right image sits 2 pixels further from the edge in flat mode and 4
						// pixels otherwise; the text gets the same offset for right alignment.
						xOrigin = this.DayView.FlatMode ? 2 : 4;
						imgRect.X -= xOrigin; 
						
						// Setup the data area rectangle which the dayOfWeek text
						// element will use. Notice that we adjust for the image width.
						textRect.Width -= ( imgRect.Width + 2 );
					}

					// If the image element rectangle is contained
					// by the dataAreaRect
					if (imgRect.Height < borderRect.Height ) // Contains relates to the X, Y, Width, and Height properties only
					{
						// Vertical alignment for Image element
						switch (ad.ImageVAlign)
						{
							case VAlign.Top :
								imgRect.Y += 2;
								break;

							case VAlign.Middle :
							case VAlign.Default :
								imgRect.Y += (( borderRect.Height - imgRect.Height ) / 2);
								break;

							case VAlign.Bottom :
								imgRect.Y = borderRect.Bottom - imgRect.Height - 3;
								break;
						}
					}

					imageElem.Rect = imgRect;
					this.ChildElements.Add(imageElem);
				} 
			} // end of 'if (needToDrawImage)'


			Size textSize = Size.Empty;
			string textToMeasure = this.owner.NameResolved;

			textSize = this.DayView.MeasureString( ad, null, textToMeasure );

			// The text element is made only as wide as the measured name, so a centered or
			// right-aligned name is positioned by moving the rectangle.
			int textWidthToUse = textSize.Width;

			// If we have an image to display next to the centered text, then
			// add the width of the image and a pad of two pixels left
			// and right of the image, to the text width
			//
			if ( needToDrawImage )
			{
				if ((ad.ImageHAlign == HAlign.Center) 
					|| (ad.ImageHAlign == HAlign.Default))
				{
					textWidthToUse += (image.Width + 4);
				}
			}

			// ... and check to make sure the width of the text doesn't
			// exceed what we have calculated for the remaining area
			// for text
			//
			if(ad.TextHAlign != HAlign.Left && 
				textWidthToUse < textRect.Width)
			{				
				if(ad.TextHAlign == HAlign.Right)
				{
					textRect.X = textRect.Right - textWidthToUse;
					xOrigin = this.DayView.FlatMode 
						? 2 : 4;
					textRect.X -= xOrigin; 
				}
				else
				{
					// for the centered caption, re-adjust the 
					// text caption placement
					textRect.X += (textRect.Width - textWidthToUse) / 2;
				}
				
				textRect.Width = textWidthToUse;
			}

			if ( needToDrawImage )
			{
				if ((ad.ImageHAlign == HAlign.Center) || (ad.ImageHAlign == HAlign.Default))
				{
					// Setup the image element
					ImageUIElement imageElem = new ImageUIElement(this, image);
					Rectangle imgRect;

					imgRect = textRect;
					imgRect.X += 2;
					imgRect.Width = image.Width;
					imgRect.Height = textHeight;

					// If the image element rectangle is contained
					// by the dataAreaRect
					if ((imgRect.Height + 2) < textRect.Height) // Contains relates to the X, Y, Width, and Height properties only
					{
						// Vertical alignment for Image element
						switch (ad.ImageVAlign)
						{
							case VAlign.Top :
								imgRect.Y += 2;
								break;

							case VAlign.Middle :
							case VAlign.Default :
								imgRect.Y += (( textRect.Height - imgRect.Height ) / 2);
								break;

							case VAlign.Bottom :
								imgRect.Y = textRect.Bottom - imgRect.Height - 3;
								break;
						}
					}

					imageElem.Rect = imgRect;
					this.ChildElements.Add(imageElem);

					// Setup the text element
					textRect.X += (imgRect.Width + 4);
					textRect.Width -= (imgRect.Width + 4);
				} 
			} // end of 'if (needToDrawImage)'

			dayOfWeekTextElem.Rect = textRect;
			this.ChildElements.Add(dayOfWeekTextElem);
        }

		#endregion // Base Class Overrides

		#region Public Properties
		/// <summary>
		/// Returns the owner associated with this ui element.
		/// </summary>
		public Owner Owner 
		{
			get { return this.owner; }
		}
		#endregion // Public Properties

		#region Private/Internal Methods

		internal void Initialize(Owner owner, bool isGroupHeader, 
			bool isFirstVisibleHeader, bool isLastVisibleHeader,
			DateTime date)
		{
			// Reinitializes a reused element with the same state the constructor sets.
			this.Initialize(isGroupHeader, isFirstVisibleHeader, isLastVisibleHeader);

			this.owner = owner;
			
			// set it so it can be available to the check-out behaviors
			this.PrimaryContext = owner;

			this.date = date;
		}
		#endregion // Private/Internal Methods
	}
}
