/*
 * Lays out the subject area of a multi-day appointment bar. It resolves the appointment's
 * appearance through the control, places an optional image, and hosts the editor's embeddable
 * element that shows the appointment text. It can also add symbol characters at the left, shifting
 * the text to make room. The parent must be a MultiDayAppointmentUIElement, which sizes this
 * element between its start and end time elements. The embeddable element is reused across layouts
 * by pulling it from the previous children by type and appointment context.
 */
#region Using directives

using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using Infragistics.Win;

#endregion

namespace Infragistics.Win.UltraWinSchedule.MonthViewSingle
{
    #region MultiDayAppointmentSubjectUIElement

    public class MultiDayAppointmentSubjectUIElement : UIElement
    {
        #region Constructor

        /// <summary>
        /// Constructor for AppointmentSubjectUIElement
        /// </summary>
        /// <param name="parent">
        /// The parent will be an AppointmentUIElement
        /// </param>
        public MultiDayAppointmentSubjectUIElement( UIElement parent )
            : base( parent )
        {
        }

        #endregion //Constructor

        #region DrawingRegion methods
        // Don't draw back color

        /// <summary>
        /// Called to get the background color of this control
        /// </summary>
        /// <param name="drawParams">UIElementDrawParams structure passed to the method</param>		
        protected override void DrawBackColor( ref UIElementDrawParams drawParams )
        {
        }
        #endregion // DrawingRegion methods

        #region BorderStyle

        // ---------------------------------------------------------------------
        /// <summary>
        /// Specifies that this UIElement displays without a border
        /// </summary>
        public override UIElementBorderStyle BorderStyle
        {
            get
            {
                return UIElementBorderStyle.None;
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

        // -------------------------------------------------------------------------
        /// <summary>
        /// Creates the UI child elements for this element 
        /// </summary>
        protected override void PositionChildElements()
        {
            // Captured before the field is nulled so that the previous children stay available for
            // reuse in AddChildUIElements.
            UIElementsCollection oldChildElements = this.ChildElements;

            // NullOut the childElementsCollection m_member so we don't reuse 
            // it's current childeren.
            // 
            if ( this.childElementsCollection != null )
                 this.childElementsCollection = null;

            this.AddChildUIElements( oldChildElements );
        }

    	/// <summary>
    	/// Adds the appointment child UI elements
    	/// </summary>
    	private void AddChildUIElements( UIElementsCollection oldElements )
        {
            UltraMonthViewSingleBase monthViewCtrl = (UltraMonthViewSingleBase) this.Control;

            MultiDayAppointmentUIElement apptUI   = (MultiDayAppointmentUIElement)base.Parent;

            AppearanceData apptApp = new AppearanceData();

            // Resolve Appearance for UltraMonthViewSingle, if not, then check the
            // associated scheduleInfo
            AppearancePropFlags oldPropVals = Infragistics.Win.AppearancePropFlags.All;

            oldPropVals = AppearancePropFlags.AllRender;
            // AllRender flags are requested, so rendering properties such as image, alignment and
            // font are resolved for this appointment.
            monthViewCtrl.ResolveAppointmentAppearance( apptUI.Appointment, ref apptApp, ref oldPropVals );
            
            ImageUIElement focusImageElem = null;
            // An image child is created only when the appearance sets Image to a non-null value;
            // its rectangle comes from the control's alignment call, using the image's HAlign and
            // VAlign.
            if ( apptApp.HasPropertyBeenSet ( AppearancePropFlags.Image ) )
            {
                Image image 	= (Image)apptApp.Image;
                
                if ( image != null )
                {
                    focusImageElem = new ImageUIElement( this, image );
                
                this.ChildElements.Add( focusImageElem );
                
                monthViewCtrl.AlignImageUIElement( focusImageElem, monthViewCtrl.ConvertHAlignVAlignToContentAlignment ( apptApp.ImageHAlign, apptApp.ImageVAlign ) );
                }
            }
            
            // resolve appearance
            Font f = this.Control.Font;
            Font altfont	= null;		// Font object

            if ( apptApp.HasFontData )
            {
                altfont = apptApp.CreateFont( f );

                if ( altfont != null )
                    f = altfont;
            }
            Appointment appt 					= apptUI.Appointment;
            IEditableActivity editableActivity  = appt;
            EmbeddableEditorBase ped 			= monthViewCtrl.EditorInfoProvider.GetEditor( editableActivity );
            // Looks for an earlier embeddable element of the editor's element type whose context
            // is this appointment, and passes it to GetEmbeddableElement so it can be reused
            // rather than rebuilt.
            EmbeddableUIElementBase existingElem = UIElement.ExtractExistingElement( oldElements,
                ped.GetEmbeddableElementType(), true, appt ) as EmbeddableUIElementBase;

            bool includeEditElements = monthViewCtrl.ShouldIncludeEditElements ( appt );
            EmbeddableUIElementBase textElement = monthViewCtrl.EditorInfoProvider.GetEditor( appt ).GetEmbeddableElement(
				this, monthViewCtrl.EmbeddableEditorOwner, appt, includeEditElements, false, false, false, existingElem );

            Rectangle bounds = this.RectInsideBorders;

			// Position the embeddable editor taking into account the image
			// optionally left or right
			if ( apptApp.TextHAlign == HAlign.Center )
				textElement.Rect = bounds;
			else if ( focusImageElem == null )
				textElement.Rect = bounds;
			else
			{
				// Centered text or a missing image gives the text the full bounds. Otherwise a
				// left image shifts the text right and narrows it by the image width, a right
				// image only narrows it, and any other image alignment keeps the full bounds. For
				// example, bounds (10, 0, 100, 20) and a 16-wide left image give (26, 0, 84, 20).
				int l = bounds.Left;
				int t = bounds.Top;
				int w = bounds.Width;
				int h = bounds.Height;


				if ( apptApp.ImageHAlign == HAlign.Left )
				{
					l += focusImageElem.Rect.Width;
					w -= focusImageElem.Rect.Width;
				}
				else if ( apptApp.ImageHAlign == HAlign.Right )
				{
					w -= focusImageElem.Rect.Width;
				}

				textElement.Rect = new Rectangle( l,t,w,h );
			}

			this.ChildElements.Add( textElement );

            SymbolCharactersUIElement symbollUIElem;
            Size symbolGlyphSize;

			if ( monthViewCtrl.ShowSymbolCharacters )
			{
				symbollUIElem = new SymbolCharactersUIElement( this, appt );

				// The text is moved right by the glyph width even when the size is empty, where
				// the shift is zero; for example, (26, 0, 84, 20) with a 12-wide glyph becomes
				// (38, 0, 72, 20).
				symbolGlyphSize = symbollUIElem.GetSize();

				if ( !symbolGlyphSize.IsEmpty )
				{
					int left = bounds.Left;
					// Centers the symbols vertically at the left edge of the bounds; for example,
					// top 0, height 20 and a 12x10 glyph give 0 + 10 - 5 = 5.
					int top = bounds.Top + bounds.Height / 2 - symbolGlyphSize.Height / 2;

					symbollUIElem.Rect = new Rectangle( left, top, symbolGlyphSize.Width, symbolGlyphSize.Height );

					this.ChildElements.Add( symbollUIElem );
				}

				// Move the text over
				textElement.Rect = new Rectangle( textElement.Rect.Left + symbolGlyphSize.Width,
					textElement.Rect.Top,
					textElement.Rect.Width - symbolGlyphSize.Width,
					textElement.Rect.Height ); 
			}

            // Only a font built by CreateFont is disposed; the control's own Font is left alone.
            if ( altfont != null )
                altfont.Dispose();
        }

        /// <summary>
        /// Returns the rectangle of the first MultiDayAppointmentTimeUIElement among the parent's
        /// children, or an all-zero rectangle when there is none. When the parent created a start
        /// time element, that is the one returned, since it is added before the end time element.
        /// </summary>
        private Rectangle GetStartTimeAreaRect()
        {
            UIElement elem;
            foreach ( UIElement e in this.Parent.ChildElements )
            {
                elem = e;
                if ( elem is MultiDayAppointmentTimeUIElement )
                {
                    return ((MultiDayAppointmentTimeUIElement)elem).Rect;
                }
            }
            return new Rectangle( 0, 0, 0, 0 );
        }

        #endregion //PositionChildElements
    }

    #endregion // MultiDayAppointmentSubjectUIElement
}
