#region Using directives

using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Win;

#endregion Using directives

namespace Infragistics.Win.UltraWinSchedule.DayView
{
    /// <summary>
    /// UIElement for displaying a regular one-day appointment in the day view.
    /// </summary>
    public partial class AppointmentUIElement : UIElement
    {
        #region Member Vars

        // Default font info.

        internal static readonly string FONT_NAME = "Tahoma";
        internal static readonly int FONT_SIZE = 8;

        internal static readonly DefaultableBoolean FONT_BOLD = DefaultableBoolean.False;
        internal static readonly DefaultableBoolean FONT_ITALIC = DefaultableBoolean.False;
        internal static readonly DefaultableBoolean FONT_UNDERLINE = DefaultableBoolean.False;
        internal static readonly DefaultableBoolean FONT_STRIKEOUT = DefaultableBoolean.False;

        // Miscellaneous constants.

        internal static readonly int LEFT_MARGIN = TimeSlotUIElement.COLOR_BAR_WIDTH + 2;

        private Rectangle				appointmentTextRect = new Rectangle();
        private bool					appointmentTextFits = false;
        private MouseButtons lastMouseDownButton = 0;

        /// <summary>
        /// Whether the current operation is a resize.
        /// </summary>
        private bool operationIsResize = false;

        /// <summary>
        /// Whether a resize operation began in the lower or upper adjustable area.
        /// </summary>
        private bool resizingFromBottom = false;

        /// <summary>
        /// The last appointment text element that was created (returned by GetEmbeddableElement).
        /// </summary>
        private EmbeddableUIElementBase lastApptTextElement = null;

        /// <summary>
        /// Whether the appointment's text has been measured yet.
        /// </summary>
        private bool wasTextMeasured = false;

        #endregion Member Vars

        #region Constructor

        /// <summary>
        /// Cosntructor. Constructs a new AppointmentUIElement.
        /// </summary>
        /// <param name="parent">The parent element.</param>
        /// <param name="appointment">The Appointment with which this element is
        /// associated.</param>
        public AppointmentUIElement(UIElement parent, Appointment appointment) : base(parent)
        {
            this.PrimaryContext = appointment;
        }

        #endregion Constructor

        #region PositionChildElements

        /// <summary>
        /// Positions the child elements.
        /// </summary>
        protected override void PositionChildElements()
        {
            // Reset the measured state; the text is measured again on demand.

            this.wasTextMeasured = false;
            this.lastApptTextElement = null;

            UltraDayView dayView = this.DayView;
            Appointment appointment = this.Appointment;

            // The date being laid out is stored on the day view before the child elements are
            // built.
            dayView.childElementsPositioningDate = (DateTime)this.Parent.GetContext(typeof(DateTime));


            Rectangle rect = new Rectangle( 0, 0, 0, 0);

            // Get the rect that the ArrayUIElement has calculated for us.
            //
            Rectangle rectInside	= this.RectInsideBorders;

            // When printing, the layout is limited to the area that will actually be printed.
            if ( dayView.IsPrint )
            {
                // Intersect it with the print area clip rect.
                // 
                rectInside.Intersect( this.ClipRect );
            }
                        
            // The old children are kept so that ExtractExistingElement can reuse the previous text
            // element. Nulling the collection makes the Add calls below build a fresh one.
            UIElementsCollection existingElements = this.ChildElements;
            this.childElementsCollection = null;


            // Don't embed an element for the left part, because we won't be calling into an editor for it.
            SymbolCharactersUIElement symbol = new SymbolCharactersUIElement(this, appointment );
            Size symbolSize = symbol.GetSize(rectInside.Height);
            // An empty size means there are no symbols to show, so no symbol element is added and
            // the text does not move right.
            if ( !symbolSize.Equals( Size.Empty ) )
            {
                // Symbols sit just right of the color bar, 4 pixels below the top.
                symbol.Rect = new Rectangle( rectInside.Left + AppointmentUIElement.LEFT_MARGIN, rectInside.Top + 4, symbolSize.Width, symbolSize.Height );
                this.ChildElements.Add(symbol);
            }
            else
                symbol = null;


            // Now get the embeddable element for the subject.
            //
            IEditableActivity editableActivity = appointment;

            EmbeddableEditorBase appointmentTextEditor = dayView.EditorInfoProvider.GetEditor( editableActivity );
                        
			EmbeddableUIElementBase existingTextElement =
				(ExtractExistingElement( existingElements, appointmentTextEditor.GetEmbeddableElementType(), true, appointment ) as EmbeddableUIElementBase);

            // This decides whether the text element is created in editable form.
            bool editable = dayView.ShouldIncludeEditElements( editableActivity );

			EmbeddableUIElementBase appointmentTextElement = dayView.EditorInfoProvider.GetEditor(editableActivity).GetEmbeddableElement(
				this,
				dayView.EmbeddableEditorOwner,
				appointment,
				editable,
				false,
				false,
				false,
				existingTextElement);

            int DETAIL_PADDING = 2;

            // The text area begins after the color bar margin and a small top padding. The symbols
            // and the image then take further room from it.
            rect = rectInside;
            rect.X	+= LEFT_MARGIN;
            rect.Width -= LEFT_MARGIN;

            rect.Y += DETAIL_PADDING;
            rect.Height -= DETAIL_PADDING;

            if ( null != symbol )
            {
                rect.X += symbol.Rect.Width + DETAIL_PADDING;
                rect.Width -= symbol.Rect.Width + DETAIL_PADDING;
            }

            AppearanceData appData = new AppearanceData();
            AppearancePropFlags flags = AppearancePropFlags.AlphaLevel		| 
										AppearancePropFlags.ImageVAlign		| 
										AppearancePropFlags.ImageHAlign		| 
										AppearancePropFlags.Image;

            this.InitAppearance(ref appData, ref flags );

			if ( null != appData.Image &&
				appData.Image is System.Drawing.Image )
			{
				Image image = appData.Image as Image;

				ImageUIElement imageElement = new ImageUIElement(this, image);
			
				// The image is shrunk to no larger than the remaining text area in either
				// direction.
				Size imageSize = new Size( Math.Min(image.Width,rect.Width), Math.Min(image.Height,rect.Height) );

				Rectangle imageRect = UltraMonthViewSingleBase.GetAlignedRectangle(imageSize, AppearanceData.ContentAlignmentFromHVAlign( appData.ImageHAlign, appData.ImageVAlign), rect);

				// When the image is aligned to the right or bottom, move it back by the padding.
				//
				if ( appData.ImageHAlign == HAlign.Right )
					imageRect.X -= DETAIL_PADDING; // compensate for DETAIL_PADDING in left corresponding to right.
				if ( appData.ImageVAlign == VAlign.Bottom )
					imageRect.Y -= DETAIL_PADDING; // compensate for DETAIL_PADDING in top corresponding to bottom.

				imageElement.Rect = imageRect;

				// If the image is not 'on' the text, then offset the text rect
				// by the width of the image.
				//
				if ( appData.ImageHAlign != HAlign.Center )
				{
					rect.Width -= imageRect.Width;

					// Default horizontal alignment is treated as left, and the text starts after
					// the image.
					if  (appData.ImageHAlign == HAlign.Left ||
						appData.ImageHAlign == HAlign.Default )
						rect.X += imageRect.Width;
				}

				this.ChildElements.Add(imageElement);
			}

            // The text element takes whatever room remains after the symbols and the image.
            // GetAppointmentTextRect later reads this same rectangle to measure the text.
            appointmentTextElement.Rect = rect;
            this.lastApptTextElement = appointmentTextElement;
            this.ChildElements.Add(appointmentTextElement);
        }

        #endregion PositionChildElements

        #region ClipChildren

        /// <summary>
        /// Returns true if child elements should be clipped to the rect of this element when drawing.
        /// </summary>
        protected override bool ClipChildren
        {
            get
            {
                return true;
            }
        }

        #endregion ClipChildren

        #region BorderStyle

        /// <summary>
        /// Returns the border style of the UIElement. Allows subclasses to define a border style. The default implementation
        /// returns Default to indicate that the border style will be that of the control.
        /// </summary>
        public override UIElementBorderStyle  BorderStyle
        {
            get
            {
                return UIElementBorderStyle.Solid;
            }
        }

        #endregion BorderStyle

        #region BorderSides

        /// <summary>
        /// Returns the sides that have borders. Bitwise combination of border sides, defaults to all sides dispaying borders.
        /// </summary>
        /// <remarks>
        /// <para class="body">BorderSides is a bitwise combination of border sides where each border side is represented by a 
        /// bit in a 4-bit mask. Since BorderSides already defines a value for each border side, for readability it is recommended 
        /// to use its values in performing logic operations with BorderSides.</para>
        /// </remarks>
        public override System.Windows.Forms.Border3DSide  BorderSides
        {
            get
            {
                return	System.Windows.Forms.Border3DSide.All;
            }
        }

        #endregion BorderSides

        #region InitAppearance

        /// <summary>
        /// Initializes the appearance structure.
        /// </summary>
        /// <param name="appearance">The AppearanceData structure to initialize.</param>
        /// <param name="requestedProps">The property flags of the AppearanceData that should be initialized.</param>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            // Resolve the next layer of appearances
            this.DayView.ResolveAppointmentAppearance(this.Appointment, ref appearance, ref requestedProps);

            // Allow the base class to resolve if needed
            base.InitAppearance(ref appearance, ref requestedProps);
        }

        #endregion InitAppearance

        #region DrawForeground

        /// <summary>
        /// Draws the UI element either partially or completely depending on the area of the UI element that needs to be redrawn.
        /// </summary>
        /// <param name="drawParams">UIElementDrawParams</param>
        protected override void DrawForeground(ref UIElementDrawParams drawParams)
        {
            UltraDayView dayView = this.DayView;

            Rectangle colorBarRect = this.RectInsideBorders;

            Pen borderPen = drawParams.GetPen( DrawCache.PenType.Element, drawParams.AppearanceData.BorderColor);

            // This separator line is drawn 2 pixels inside the color bar's right edge and marks
            // the boundary between the bar and the body.
            drawParams.Graphics.DrawLine(borderPen,
                new Point(colorBarRect.Left + TimeSlotUIElement.COLOR_BAR_WIDTH - 2, colorBarRect.Top),
                new Point(colorBarRect.Left + TimeSlotUIElement.COLOR_BAR_WIDTH - 2, colorBarRect.Bottom));

            Rectangle idleBarRect = colorBarRect;
            idleBarRect.Width = TimeSlotUIElement.COLOR_BAR_WIDTH - 2;

            
            Rectangle barRect = idleBarRect;
            // The fill starts one pixel lower, so it leaves the top border row untouched.
            barRect.Y += 1;
            barRect.Height -= 1;

            // The whole idle bar is painted first. The appointment's bar color is then drawn over
            // only the portion the appointment occupies.
            SolidBrush solidBrush = drawParams.CreateSolidBrush(dayView.IdleTimeBarColor);
            drawParams.Graphics.FillRectangle(solidBrush, barRect);
			solidBrush.Dispose();

            // Get the number of minutes being displayed for this appointment, and the 
            // visible appointment minutes to determine whether any formatting is needed for this
            // appointment.

            int slotMinutes = 0;
            int apptMinutes = 0;

            this.GetVisibleApptAndSlotMinutes(out slotMinutes, out apptMinutes);

            // A zero-length appointment has no span to fill. A small triangle in the appointment's
            // bar color is drawn at the top instead, and the method returns before the bar is
            // painted.
            if (apptMinutes == 0)
            {
                Point[] points = 
                {
                        new Point(idleBarRect.X - 1, idleBarRect.Y),
                        new Point(idleBarRect.Right, idleBarRect.Y),
                        new Point(idleBarRect.Right, idleBarRect.Y + 6)
                };

                SolidBrush brush = drawParams.CreateSolidBrush(this.Appointment.BarColor);
                Pen pen = drawParams.GetPen( DrawCache.PenType.SolidBorder, System.Drawing.SystemColors.ControlDarkDark);

                drawParams.Graphics.FillPolygon(brush, points);
                drawParams.Graphics.DrawPolygon(pen, points);
				brush.Dispose();

                return;
            }

            // If the number of visible Appointment minutes differs from the
            // total number of minutes being displayed, display a partial
            // bar.

            if ( apptMinutes != slotMinutes )
            {
                // First get the new height of the bar.

                float proportionBarToTimeSlotsVisible = 0;

                // apptMinutes can be one more than slotMinutes because of the extra minute added
                // when the end is clamped, so the proportion is capped at 1.
                if (apptMinutes > slotMinutes)
                    proportionBarToTimeSlotsVisible = 1;
                else
                    proportionBarToTimeSlotsVisible = (float)apptMinutes / (float)slotMinutes;

                // Get the offset from the top of the time slot(s).

                int slotPixelOffset = this.GetPixelOffsetIntoTimeSlot();

                // Move the rect down and reduce its height by this amount.

                idleBarRect.Y += slotPixelOffset;

                // Get the new height based on the proportion, but be careful that the bar doesn't go
                // past the bottom.
                //
                int numTimeSlotsVisible = slotMinutes / (int)dayView.TimeSlotInterval;
                int timeSlotPixelHeight = numTimeSlotsVisible * dayView.TimeSlotHeight;
                int barHeight = System.Convert.ToInt32( timeSlotPixelHeight * proportionBarToTimeSlotsVisible );

                // The bar can never be taller than the element's own inner height.
                idleBarRect.Height = Math.Min(colorBarRect.Height, barHeight);

                // Keep the bar from extending past the bottom of the element.
                //
                if ( idleBarRect.Bottom > colorBarRect.Bottom )
                {
                    idleBarRect.Y = colorBarRect.Bottom - idleBarRect.Height;
                    
                    idleBarRect.Y += slotPixelOffset;
                    idleBarRect.Height -= slotPixelOffset;
                }
            }
            

            solidBrush = drawParams.CreateSolidBrush(this.Appointment.BarColor);
            drawParams.Graphics.FillRectangle(solidBrush, idleBarRect);
			solidBrush.Dispose();
        }

        #endregion DrawForeground

        #region OnMouseEnter

        /// <summary>
        /// Called when the control calls OnMouseEnter passing itself.
        /// </summary>
        protected override void OnMouseEnter()
        {
            base.OnMouseEnter ();

            UltraDayView dayView = this.DayView;

            // A tooltip appears only when the subject is clipped, and never during a resize drag.
            if ( false == this.AppointmentTextFits &&
                !dayView.AppointmentResizeData.Resizing)
            {
                dayView.DisplayAppointmentToolTip( this.Appointment, this.appointmentTextRect );
            }
        }

        #endregion OnMouseEnter

        #region OnMouseLeave

        /// <summary>
        /// Called when the control calls OnMouseLeave passing itself.
        /// </summary>
        protected override void OnMouseLeave()
        {
            base.OnMouseLeave ();

            // The mouse just left the element so let's make sure the tooltip
            // is removed.
            //
            if ( false == this.AppointmentTextFits )
                this.DayView.HideAppointmentToolTip();
        }

        #endregion OnMouseLeave

        #region OnDoubleClick

		/// <summary>
		/// Called after PreSelectableItemDoubleClick is called on the control. Allows derived classes
        /// to provide custom behavior that is mostly common when the double click is received indepently
        /// as well.
		/// </summary>
		/// <param name="adjustableArea">Whether the mouse is in the adjustable area for this element.</param>
        protected override void OnDoubleClick(bool adjustableArea)
        {
			base.OnDoubleClick( adjustableArea );

            UltraDayView dayView = this.DayView;

            // If AutoAppointmentDialog is true, open the appointment dialog.

            if ((dayView.AutoAppointmentDialog) &&
                this.lastMouseDownButton.Equals(MouseButtons.Left))
            {
                // Kill the edit session before we show the dialog.
                //
                dayView.InPlaceApptEditManager.EndCurrentEdit(true);

                dayView.CalendarInfo.DisplayAppointmentDialog( this.Appointment );
            }
        }

        #endregion OnDoubleClick
        
        #region OnMouseDown

        /// <summary>
        /// Method that is invoked when the left mouse button is pressed.
        /// </summary>
		/// <param name="e">Event parameters</param>
		/// <param name="adjustableArea">Indicates whether the mouse is inside the adjustable area of the UIElement</param>
		/// <param name="captureMouseForElement">Specifies whether the ActiveUIElement should be set to this UIElement</param>
		/// <returns>A boolean value indicating whether mouse event should be passed down to embedded elements</returns>
		protected override bool OnMouseDown( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
		{
            // The resize mode and its edge are recorded before the base call, so they are already
            // current if SelectableItem is read while the press is handled.
            this.operationIsResize = this.PointInAdjustableArea( new Point(e.X, e.Y), ref this.resizingFromBottom);

			bool mouseDownPassToEmbedded = base.OnMouseDown (e, adjustableArea, ref captureMouseForElement);

            // The button is remembered so that OnDoubleClick opens the dialog only for a
            // left-button double-click.
            this.lastMouseDownButton = e.Button;

            return mouseDownPassToEmbedded;
        }

        #endregion OnMouseDown

        #region Cursor

        /// <summary>
        /// Gets the appropriate cursor.
        /// </summary>
        public override System.Windows.Forms.Cursor Cursor
        {
            get 
            {
                // A locked appointment gets neither the resize nor the move cursor.
                if (this.Appointment.LockedResolved)
                    return base.Cursor;

                // Cursor.Position is in screen coordinates, so it is converted to the control's
                // client coordinates before the hit tests.
                Point mousePos = ((UltraDayView)this.Control).PointToClient( Cursor.Position);

                bool pointInLowerAdjustableArea = false;

                // The resize bands are checked before the color bar, so a point in both shows the
                // resize cursor.
                if ( this.PointInAdjustableArea( mousePos, ref pointInLowerAdjustableArea ) )
                    return Cursors.SizeNS;

                // Check to see if the cursor is in the color bar.
                else if ( this.PointInColorBar( mousePos ) )
                    return Cursors.SizeAll;

                return base.Cursor;
            }
        }

        #endregion Cursor

        #region SelectableItem

        /// <summary>
        /// Returns the selectable item that represents this UIElement.
        /// </summary>
        public override Infragistics.Shared.ISelectableItem SelectableItem
        {
            get
            {
                // While a resize is under way, the selectable item is a time slot at the edge
                // being dragged rather than the appointment itself.
                if (this.operationIsResize)
                {
                    UltraDayView dayView = this.DayView;
                    Rectangle rectInside	= this.RectInsideBorders;
                    TimeSlotUIElement timeSlotUIElement = null;

                    // Check to see which adjustable area was clicked in.

                    if (this.resizingFromBottom)
                        timeSlotUIElement = dayView.TimeSlotNearestPoint( new Point(rectInside.X + 3, rectInside.Bottom - 3), true);                    
                    else
                        timeSlotUIElement = dayView.TimeSlotNearestPoint( new Point(rectInside.X + 3, rectInside.Y + 3), true);

					// If no slot is near the edge, nothing is selectable and no resize is started.
					if ( null == timeSlotUIElement )
						return null;

                    dayView.AppointmentResizeData.StartResize(this.resizingFromBottom, this.Appointment, 
                        timeSlotUIElement.OverallPosition );

                    return new	SelectableTimeSlot(dayView, timeSlotUIElement.StartDateTime, 
                            timeSlotUIElement.EndDateTime, 
                            SelectableTimeSlotType.AppointmentResizing,
                            timeSlotUIElement.OverallPosition,
                            this.Appointment.Owner);
                }
                else
                    return this.Appointment;
            }
        }
        #endregion SelectableItem

        #region Private/Internal Methods/Properties

        #region GetVisibleApptAndSlotMinutes

        /// <summary>
        /// Finds the number of slot minutes and appointment minutes visible for this appointment.
        /// </summary>
        /// <param name="slotMinutes">Number of minutes in all visible slots.</param>
        /// <param name="apptMinutes">Number of minutes in appointment that are currently visible (for a given date).</param>
        private void GetVisibleApptAndSlotMinutes(out int slotMinutes, out int apptMinutes)
        {
            UltraDayView dayView = this.DayView;
            Appointment appointment = this.Appointment;

            DateTime calendarDate = (DateTime)this.Parent.GetContext(typeof(DateTime));

            // Get the slots for the given date that this appointment occupies.

            int firstSlotIndex = dayView.GetStartingTimeSlotIndexForAppointmentOnDate( appointment, calendarDate);
            int lastSlotIndex =	dayView.GetEndingTimeSlotIndexForAppointmentOnDate( appointment, calendarDate);

            // Now get the DateTime that this appointment starts and ends on the given date,
            // within the bounds of the first and last slots, respectively.

            DateTime apptStartDateTime = dayView.GetStartingDateTimeForAppointmentOnDay(appointment, calendarDate);

            // Clamp the start to the first slot's start on this date, so time before the visible
            // slots is not counted.
            if (apptStartDateTime < dayView.TimeSlots[firstSlotIndex].GetStartDateTimeOnDate(calendarDate) )
                apptStartDateTime = dayView.TimeSlots[firstSlotIndex].GetStartDateTimeOnDate(calendarDate);

            DateTime apptEndDateTime = dayView.GetEndingDateTimeForAppointmentOnDay(appointment, calendarDate);

            // When the appointment runs past the last visible slot, its end is clamped to that
            // slot's end plus one minute. apptMinutes can therefore exceed slotMinutes by one, and
            // DrawForeground caps the proportion at 1 when that happens.
            if (apptEndDateTime > dayView.TimeSlots[lastSlotIndex].GetEndDateTimeOnDate(calendarDate))
                // Add a minute to be visually appealing.
                apptEndDateTime = dayView.TimeSlots[lastSlotIndex].GetEndDateTimeOnDate(calendarDate).AddMinutes(1);

            // Get the appointments visible minutes and the all-slots minutes by
            // simple math.

            TimeSpan span  = apptEndDateTime - apptStartDateTime;
            // The value is rounded to whole minutes. An appointment that starts and ends at the
            // same time gives 0, which DrawForeground draws as a marker instead of a bar.
            apptMinutes = System.Convert.ToInt32( span.TotalMinutes );
            // Each visible slot counts for one full interval, even when the appointment covers
            // only part of it. For example, slots 4 to 6 with a 30-minute interval give (6 - 4 +
            // 1) * 30 = 90 slot minutes.
            slotMinutes = (lastSlotIndex - firstSlotIndex + 1) * (int)dayView.TimeSlotInterval;
        }

        #endregion GetVisibleApptAndSlotMinutes

        #region GetPixelOffsetIntoTimeSlot

        /// <summary>
        /// Computes the offset from the top of the first time slot to which the appoitment overlaps in pixels.
        /// </summary>
        /// <returns>The pixel offset from the top of the time slot.</returns>
        private int GetPixelOffsetIntoTimeSlot()
        {
            UltraDayView dayView = this.DayView;
            Appointment appointment = this.Appointment;

            // Get the closest Time Slot index to the start time.

            int timeSlotUIElement = dayView.TimeSlots.GetTimeSlotFromTime(appointment.StartDateTime);

            // Make a DateTime for that start time (for this date) rounded to the nearest time slot.

            DateTime adjustedApptStartTime = new DateTime(
                appointment.StartDateTime.Year,
                appointment.StartDateTime.Month,
                appointment.StartDateTime.Day,
                dayView.TimeSlots[timeSlotUIElement].StartTime.Hour,
                dayView.TimeSlots[timeSlotUIElement].StartTime.Minute,
                0
                );


            TimeSpan timeSpan = new TimeSpan(0);

            // The offset applies only when the appointment starts on this element's date. An
            // appointment continuing from an earlier day starts at the top of its first slot, so
            // the offset stays zero.
            if (appointment.StartDateTime.Date == (DateTime)this.Parent.GetContext(typeof(DateTime)))
                timeSpan = appointment.StartDateTime - adjustedApptStartTime;

            // Get the number of pixels into the time slot that the true Appointment start time is.

            float proportionApptStartToTimeSlotsVisible = (float)timeSpan.TotalMinutes / (int)dayView.TimeSlotInterval;

            return System.Convert.ToInt32(proportionApptStartToTimeSlotsVisible * dayView.TimeSlotHeight);
        }
        #endregion GetPixelOffsetIntoTimeSlot

        #region PointInAdjustableArea

        /// <summary>
        /// Checks to see if the given point is in an area on one of the edges that can be 
        /// used for resizing the Appointment.
        /// </summary>
        /// <param name="mouseLoc">the location of the mouse</param>
        /// <param name="pointInLowerAdjustableArea">Indicates if the point was in the lower adjustable area.</param>
        /// <returns>True of the given point is in one of the adjustable areas.</returns> 
        private bool PointInAdjustableArea(Point mouseLoc, ref bool pointInLowerAdjustableArea)
        {
            // A missing or locked appointment never offers resize areas.
            if (this.Appointment == null ||
                this.Appointment.LockedResolved)
                return false;
            
            Rectangle rectInside = this.RectInsideBorders;

            Rectangle top = rectInside;
            top.X += TimeSlotUIElement.COLOR_BAR_WIDTH;
            top.Width -= TimeSlotUIElement.COLOR_BAR_WIDTH;
            // Each resize band is 8 pixels tall and centred on its edge, extending 4 pixels
            // outside and 4 inside. Both bands exclude the color bar, so a press on the bar is a
            // move rather than a resize.
            top.Offset(0, -4);
            top.Height = 8;

            Rectangle bottom = rectInside;
            bottom.X += TimeSlotUIElement.COLOR_BAR_WIDTH;
            bottom.Width -= TimeSlotUIElement.COLOR_BAR_WIDTH;
            bottom.Offset(0, bottom.Height - 4);
            bottom.Height = 8;
            
            // This out value is set on every call that gets past the locked check, not only when
            // the method returns true.
            pointInLowerAdjustableArea = bottom.Contains(mouseLoc);

            return (top.Contains(mouseLoc) ||
                bottom.Contains(mouseLoc));
        }

        #endregion PointInAdjustableArea

        #region GetAppointmentDisplayText

        private string GetAppointmentDisplayText()
        {
            EmbeddableUIElementBase textElement = this.lastApptTextElement;

            // Before the first layout pass there is no text element, so the text is empty.
            if ( null == textElement )
                return string.Empty;

            object dataValue = textElement.Owner.GetValue(textElement.OwnerContext);

            string appointmentDisplayText = string.Empty;

            // When a data filter is present, the display text is taken from the filter's
            // EditorToDisplay conversion rather than from DataValueToText.
            if ( null != textElement.Editor.DataFilter )
            {
                textElement.Editor.GetDataFilteredDestinationValue( dataValue,
                    ConversionDirection.OwnerToEditor, textElement.Owner, textElement.OwnerContext );

                appointmentDisplayText = (string)textElement.Editor.GetDataFilteredDestinationValue( 
                    dataValue, ConversionDirection.EditorToDisplay, textElement.Owner, textElement.OwnerContext );
            }
            else
            appointmentDisplayText = textElement.Editor.DataValueToText(dataValue, textElement.Owner, textElement.OwnerContext);

            return appointmentDisplayText;
        }

        
        private Rectangle GetAppointmentTextRect()
        {
            if ( null != this.lastApptTextElement )
                return this.lastApptTextElement.Rect;

            return Rectangle.Empty;            
        }

        
        #endregion GetAppointmentDisplayText

        #region PointInColorBar

        /// <summary>
        /// Returns true if the specified point is in the color bar.
        /// </summary>
        internal bool PointInColorBar( System.Drawing.Point point )
        {
            Rectangle rect = this.RectInsideBorders;
            // The color bar area spans LEFT_MARGIN, which is the bar width plus 2 pixels.
            // PointInBodyArea covers exactly the rest of the inner area.
            rect.Width = LEFT_MARGIN;
            return rect.Contains(point);
        }

        #endregion // PointInColorBar

        #region PointInBodyArea

        /// <summary>
        /// Returns true if the specified point is in the body area.
        /// </summary>
        internal bool PointInBodyArea( System.Drawing.Point point )
        {
            Rectangle rect = this.RectInsideBorders;
            rect.X += LEFT_MARGIN;
            rect.Width -= LEFT_MARGIN;
            return rect.Contains(point);
        }

        #endregion // PointInBodyArea

        #region DayView

        /// <summary>
        /// Property returning the DayView with which this element is associated.
        /// </summary>
        internal UltraDayView DayView
        {
            get
            {
                return (UltraDayView)this.Control;
            }
        }

        #endregion DayView

        #region Appointment

        /// <summary>
        /// Property returning or setting the Appointment with which this element is associated.
        /// </summary>
        internal Appointment Appointment
        {
            get
            {
                return (Appointment)this.PrimaryContext;
            }
            set
            {
                this.PrimaryContext = value;
            }
        }

        #endregion Appointment

        #region AppointmentTextFits

        /// <summary>
        /// Gets whether the text contained by the appointment fits.
        /// </summary>
        internal bool AppointmentTextFits
        {
            // The fit is measured lazily, at most once per layout pass, and the result is reused
            // until PositionChildElements clears it.
            get
            {
                // not formatted yet?
                if ( !this.wasTextMeasured )
                    this.MeasureAppointmentText( this.GetAppointmentDisplayText(), this.GetAppointmentTextRect() );

                return this.appointmentTextFits;
            }
        }

        #endregion AppointmentTextFits

        #region InPlaceEditorBounds

        /// <summary>
        /// Returns the rect in which the editor should overlay the elements when appropriate.
        /// </summary>
        internal Rectangle InPlaceEditorBounds
        {
            get
            {
                Point p = this.InPlaceEditorLocation;
                Size s = this.InPlaceEditorSize;
                return new Rectangle(p.X, p.Y, s.Width, s.Height);
            }
        }

        #endregion // InPlaceEditorBounds

        #region InPlaceEditorLocation

        /// <summary>
        /// Returns the location in which the editor should overlay the elements when appropriate.
        /// </summary>
        internal Point InPlaceEditorLocation
        {
            get
            {
                Rectangle ins = this.RectInsideBorders;
                // The editor overlays the body, 2 pixels right of the color bar and 1 pixel below
                // the top. InPlaceEditorSize must use the same rectangle so that the location and
                // the size stay consistent.
                Rectangle r = new Rectangle(ins.Left + TimeSlotUIElement.COLOR_BAR_WIDTH + 2, 
                    ins.Y + 1, 
                    ins.Width - (TimeSlotUIElement.COLOR_BAR_WIDTH + 2), 
                    ins.Height - 1);

                return r.Location;
            }
        }

        #endregion // InPlaceEditorLocation

        #region InPlaceEditorSize

        /// <summary>
        /// Returns the size in which the editor should overlay the elements when appropriate.
        /// </summary>
        internal Size InPlaceEditorSize
        {
            get
            {
                Rectangle ins = this.RectInsideBorders;
                // This must match the rectangle in InPlaceEditorLocation.
                Rectangle r = new Rectangle(ins.Left + TimeSlotUIElement.COLOR_BAR_WIDTH + 2, 
                    ins.Y + 1, 
                    ins.Width - (TimeSlotUIElement.COLOR_BAR_WIDTH + 2), 
                    ins.Height - 1);

                return r.Size;
            }
        }

        #endregion // InPlaceEditorSize

        #endregion Private/Internal Methods/Properties
    }
}
