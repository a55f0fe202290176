namespace Infragistics.Win.UltraWinSchedule.MonthViewSingle
{
	using System.Drawing;
	using System.Windows.Forms;
	using Infragistics.Shared;
	using Infragistics.Win;
	using Infragistics.Shared.Serialization;
	using Infragistics.Win.UltraWinSchedule;
	using Infragistics.Win.UltraWinSchedule.MonthViewSingle;

	/// <summary>
	/// Element representing the appointment's subject in a <see cref="UltraMonthViewSingle"/>
	/// </summary>
	public class SingleDayAppointmentSubjectUIElement : UIElement
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="parent"></param>
		public SingleDayAppointmentSubjectUIElement( UIElement parent ) : base( parent )
		{ 
		}

		/// <summary>
		/// Don't draw anything
		/// </summary>
		/// <param name="drawParams"></param>
		protected override void DrawBackColor(ref UIElementDrawParams drawParams)
		{
		}

		/// <summary>
		/// Border Style
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get { return UIElementBorderStyle.None; ; }
		}

		/// <summary>
		/// Clip Children
		/// </summary>
		protected override bool ClipChildren
		{
			get { return true; }
		}

		/// <summary>
		/// Initializes the <see cref="Infragistics.Win.UIElement.ChildElements"/> collection of this element.
		/// </summary>
		/// <remarks>
		/// <p class="body">This method is called by the control's UI Element framework as needed when an element needs to 
		/// scroll its child elemnts into view and therefore needs to know the extent of its child elements region.</p>
		/// <p class="body">In an override of this method, you can override how child elements will be positioned. This will typically involve
		/// creating child elements for which memory objects exist for, for example creating row elements for subrows in the row collection,
		/// and positioning those elements, giving each one specific bounds. You can also add special child elements here, such as a scrollbar
		/// element, a border element, etc.
		/// </p>
		/// <p class="body">Note that child elements are created and added on an as needed basis and therefore not all elements that are visible
		/// within an element will neccessarily have been added to the element's <b>ChildElements</b> collection when this OnAfterPositionChildren
		/// method is called. The default implementation of this method will use the virtual <see cref="Infragistics.Win.UIElement.ChildElementsCollection"/>
		/// to get a recycled child element if it is not currently visible. In addition, the method will take any 'leftover' old elements
		/// and add them to the ExtraElementCache associated with the specific UIElement type. These cached elements can get recycled when
		/// and if they are needed later.</p>
		/// </remarks>
		/// <seealso cref="Infragistics.Win.UIElement.OnAfterPositionChildren"/>
		/// <seealso cref="Infragistics.Win.UIElement.PositionChildElements"/>
		/// <seealso cref="Infragistics.Win.UIElement.VerifyChildElements"/>
		/// <seealso cref="Infragistics.Win.UIElement.ChildElements"/>
		protected override void PositionChildElements()
		{
			// Keep the old children so the embeddable editor element can be reused through
			// ExtractExistingElement.
			UIElementsCollection oldElements = this.ChildElements;

			// we do not want to recycle any elements as we will need them now, so clear the member variable
			if (this.childElementsCollection != null)
				this.childElementsCollection = null;

			this.AddChildUIElements(oldElements);
		}


		#region OnMouseEnter
		/// <summary>
		/// override implementation: turn on tooltips and call base class method
		/// </summary>
		protected override void OnMouseEnter()
		{
			try
			{
                // do not show tooltips as the user drags the mouse to a different element
                if (System.Windows.Forms.Control.MouseButtons != MouseButtons.None)
                    return;
                
                // prevent tooltip if item in edit mode
                UltraMonthViewSingleBase mvs = (UltraMonthViewSingleBase)this.Control;
                if (mvs.IsInEditMode)
                    return;

				EmbeddableUIElementBase embeddable = this.GetDescendant(typeof(EmbeddableUIElementBase)) as EmbeddableUIElementBase;
				if (embeddable != null)
				{
					// When the editor element shows all of the subject, a tooltip would add
					// nothing.
					if (embeddable.IsDataFullyVisible)
						return;
				}

                // This element is only ever a child of a SingleDayAppointmentUIElement; the cast
                // throws otherwise.
                SingleDayAppointmentUIElement appointmentUIElement = (SingleDayAppointmentUIElement)this.Parent;


                if ( appointmentUIElement.Appointment.AllDayEvent )
                    return;

                Form parentForm = mvs.FindForm();
                // Tooltips show only while the control's form is the active form.
                if ( parentForm != null && Form.ActiveForm != parentForm)
                    return;

				// prevent tooltip if dragging
				if (mvs.isDraggingActivity)
					return;

				if  ( mvs.ShouldDisplayAppointmentTooltips )
				{
                    // use helper function so that it is consistent everywhere (and grabs just the first line)
					mvs.toolTip.ToolTipText = UltraScheduleControlBase.GetAppointmentToolTipText(appointmentUIElement.Appointment);

					Point controlPoint = mvs.PointToScreen(new Point(this.Parent.Rect.X,this.Parent.Rect.Y));
					int indent = 0;
					// The tooltip is anchored at the screen position of the appointment bar, with
					// a fixed minimum width instead of the bar's width.
					Rectangle screenRectangle = this.Parent.Rect;
					screenRectangle.Width = UltraScheduleControlBase.MINIMUM_ACTIVITY_TOOLTIP_WIDTH;
					screenRectangle.X = controlPoint.X;
					screenRectangle.Y = controlPoint.Y + indent ;
					mvs.toolTip.Show(screenRectangle);
				}
			}
			finally
			{
			    // Runs on every early return so the base class always receives the mouse enter.
			    base.OnMouseEnter();
			}
		}


		/// <summary>
		/// obverride implementatoin: hide tooltip and call base class method
		/// </summary>
		protected override void OnMouseLeave()
		{
            UltraMonthViewSingleBase mvs = (UltraMonthViewSingleBase)this.Control;
            
			// Hide unconditionally, since a tooltip may have been shown on mouse enter.
			mvs.toolTip.Hide();

			base.OnMouseLeave();
		}
		#endregion //OnMouseEnter

		/// <summary>
		/// Adds the child uielements
		/// </summary>
		/// <param name="oldElements"></param>
		private void AddChildUIElements(UIElementsCollection oldElements)
		{
			UltraMonthViewSingleBase mvs = (UltraMonthViewSingleBase)this.Control;
			
			SingleDayAppointmentUIElement appointmentUIElement = (SingleDayAppointmentUIElement)this.Parent;

			AppearanceData appearance = new AppearanceData();
			AppearancePropFlags requestedProps = 0;
			requestedProps = AppearancePropFlags.AllRender;
			mvs.ResolveAppointmentAppearance(appointmentUIElement.Appointment, ref appearance, ref requestedProps);

			ImageUIElement imgUIElement = null;
			if (appearance.HasPropertyBeenSet(AppearancePropFlags.Image))
			{
				Image image = (Image)appearance.Image;
				if (image != null)
				{
					imgUIElement = new ImageUIElement(this, image);

					// The image element is added and aligned only when an image was resolved.
					this.ChildElements.Add(imgUIElement);
					mvs.AlignImageUIElement(imgUIElement, mvs.ConvertHAlignVAlignToContentAlignment(appearance.ImageHAlign, appearance.ImageVAlign));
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

			// get the embeddable element that displays and edits the appointment
			Appointment appointment = appointmentUIElement.Appointment;
			IEditableActivity activity = appointment;
			EmbeddableEditorBase editor = mvs.EditorInfoProvider.GetEditor(activity);
			// Only an old element of the exact type this editor produces is reused; any other
			// leftover is discarded.
			EmbeddableUIElementBase existingElement = (EmbeddableUIElementBase)UIElement.ExtractExistingElement(oldElements, editor.GetEmbeddableElementType(), true);

			bool includeEditElements = mvs.ShouldIncludeEditElements(appointment);
			EmbeddableUIElementBase editElement = mvs.EditorInfoProvider.GetEditor(appointment).GetEmbeddableElement(
				this,
				mvs.EmbeddableEditorOwner,
				appointment,
				includeEditElements,
				false,
				false,
				false,
				existingElement);

			Rectangle rectInsideBorders = this.RectInsideBorders;

			if (imgUIElement == null)
				editElement.Rect = rectInsideBorders;
			else
			{
				int left	= rectInsideBorders.Left;
				int top		= rectInsideBorders.Top;
				int width	= rectInsideBorders.Width;
				int height	= rectInsideBorders.Height;

				if (appearance.ImageHAlign == HAlign.Left)
				{
					left  += imgUIElement.Rect.Width;
					width -= imgUIElement.Rect.Width;
				}
				else if (appearance.ImageHAlign == HAlign.Right)
				{
					width -= imgUIElement.Rect.Width;
				}

				editElement.Rect = new Rectangle(left, top, width, height);
			}

			// leave a pixel above and below the edit element
			editElement.Rect = new Rectangle(editElement.Rect.Left, editElement.Rect.Top + 1, editElement.Rect.Width, editElement.Rect.Height - 2);
			// The rectangle changed after the element was obtained, so its children are dirtied
			// and rebuilt for the new size.
			editElement.DirtyChildElements(true);
			editElement.VerifyChildElements(true);
			this.ChildElements.Add(editElement);

			if (mvs.ShowSymbolCharacters)
			{
				SymbolCharactersUIElement symbolsElement = new SymbolCharactersUIElement(this, appointment);
				Size symbolsSize = symbolsElement.GetSize();

				if (!symbolsSize.IsEmpty)
				{
					// center the symbols vertically at the left edge
					int symbolsTop = rectInsideBorders.Top + rectInsideBorders.Height / 2 - symbolsSize.Height / 2;
					symbolsElement.Rect = new Rectangle(rectInsideBorders.Left, symbolsTop, symbolsSize.Width, symbolsSize.Height);
					this.ChildElements.Add(symbolsElement);
				}

				// Runs even when the symbols size is empty, in which case the editor shifts by
				// zero.
				editElement.Rect = new Rectangle(editElement.Rect.Left + symbolsSize.Width, editElement.Rect.Top, editElement.Rect.Width - symbolsSize.Width, editElement.Rect.Height);
				editElement.DirtyChildElements(true);
				editElement.VerifyChildElements(true);
			}

			// Only a font created here is disposed; the control's own font is left alone.
			if (appearanceFont != null)
				appearanceFont.Dispose();
		}
	}
}
