using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Diagnostics;

using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinSchedule.MonthViewSingle
{
    /// <summary>
    /// Activity UIElement for the MonthViewSingle control for individual activies.
    /// </summary>
    public class NoteUIElement : UIElement
    {
        #region Constructors

        /// <summary>
        /// Class constructor.
        /// </summary>
        /// <param name="parent">Parent's UIElement</param>
        public NoteUIElement(UIElement parent) : base(parent)
        {
        }

        /// <summary>
        /// Class constructor.
        /// </summary>
        /// <param name="parent">Parent UI Element.</param>
        /// <param name="note">Note.</param>
        public NoteUIElement(UIElement parent, Note note)
            : base(parent)
        {
            // The note is stored as the primary context, so the Note property, SelectableItem and
            // the editor element lookup all read it back from there. An element built with the
            // parent-only constructor has no note until PrimaryContext is set elsewhere.
            this.PrimaryContext = note;
        }

        #endregion Constructors

        #region Base Class Overrides

        /// <summary>
        /// The <see cref="Infragistics.Win.UltraWinSchedule.Note"/> that is displayed.
        /// </summary>
        public override Infragistics.Shared.ISelectableItem SelectableItem
        {
            get
            {
                return this.Note;
            }
        }

        /// <summary>
        /// Indicates what type of border this element has.
        /// </summary>
        public override UIElementBorderStyle BorderStyle
        {
            get { return UIElementBorderStyle.Solid; }
        }

        /// <summary>
        ///  Gets whether to clip the children
        /// </summary>
        protected override bool ClipChildren
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Position child elements.
        /// </summary>
        protected override void PositionChildElements()
        {
            // Reading ChildElements before nulling the field keeps the previous children, so
            // AddChildUIElements can reuse the existing embeddable element instead of creating a
            // new one.
            UIElementsCollection oldElements = this.ChildElements;

            // Clearing the field makes the next ChildElements access start an empty collection, so
            // the children are rebuilt from scratch on each layout pass.
            if (this.childElementsCollection != null)
                this.childElementsCollection = null;

            this.AddChildUIElements(oldElements);
        }

        /// <summary>
        /// Called when the mouse enters the element
        /// </summary>
        protected override void OnMouseEnter()
        {
            try
            {
                UltraMonthViewSingleBase ctrl = (UltraMonthViewSingleBase)this.Control;

                // No tooltip is shown while any activity is being edited, because it would cover
                // the editor.
                if (ctrl.EditorInfoProvider.IsInEditMode)
                    return;

                // if the EditorWithText has a MultiLine property set to false, and
                // the DataText in the cell is fully visible
                // then we don't need to show a tooltip
                bool dataIsFullyVisible = true;
                // Only the embeddable editor element can report truncation. If there is none, the
                // text counts as fully visible and no tooltip is shown, unless the description is
                // multiline.
                EmbeddableUIElementBase textEdit = this.GetDescendant(typeof(EmbeddableUIElementBase)) as EmbeddableUIElementBase;
                if (textEdit != null)
                    dataIsFullyVisible = textEdit.IsDataFullyVisible;
                // if it's a multiline description, we need to include the rest of the text
                dataIsFullyVisible = ( this.Note.IsDescriptionMultiline ) ? false : dataIsFullyVisible;

                if (dataIsFullyVisible)
                    return;

                // The edit-mode check is repeated with the other conditions. Tooltips are
                // suppressed when the control's form is not the active form, during an activity
                // drag, or when note tooltips are turned off. A control with no form skips the
                // active-form test.
                Form f = ctrl.FindForm();
                if (ctrl.EditorInfoProvider.IsInEditMode || f != null && Form.ActiveForm != f ||
                    ctrl.isDraggingActivity || !ctrl.ShouldDisplayNoteTooltips)
                    return;

                // truncate the tooltip if it's REALLY long
                string tooltipText = "";
                // The tooltip text is capped at MAX_TOOLTIPTEXT_LENGTH characters plus an
                // ellipsis, so a very long description cannot produce a huge tooltip.
                if (this.Note.Description.Length > Note.MAX_TOOLTIPTEXT_LENGTH)
                {
                    tooltipText = this.Note.Description.Substring(0, Note.MAX_TOOLTIPTEXT_LENGTH) + "...";
                }
                else
                {
                    tooltipText = this.Note.Description;
                }

                ctrl.toolTip.ToolTipText = tooltipText;
                // Rect is in control client coordinates, but the tooltip is positioned in screen
                // coordinates.
                Point p = ctrl.PointToScreen(new Point(this.Rect.X, this.Rect.Y));

                Rectangle r = this.Rect;
                // The tooltip keeps the note's height but uses a fixed minimum width, so a narrow
                // note does not squeeze the tooltip text.
                r.Width = UltraScheduleControlBase.MINIMUM_ACTIVITY_TOOLTIP_WIDTH;
                r.X = p.X;
                r.Y = p.Y;

                ctrl.toolTip.Show(r);
            }
            finally
            {
                // The base handler runs on every path, including the early returns above, because
                // it is in the finally block.
                base.OnMouseEnter();
            }
        }

        /// <summary>
        /// called when the mouse leaves the element we need to hide the tooltip right away
        /// </summary>
        protected override void OnMouseLeave()
        {
            UltraMonthViewSingleBase ctrl = (UltraMonthViewSingleBase)this.Control;
            // The tooltip is hidden unconditionally, because it may have been shown by this note
            // or left over from another element.
            ctrl.toolTip.Hide();
            base.OnMouseLeave();
        }

        /// <summary>
        /// Initializes appearance data for the this element
        /// </summary>
        /// <param name="appearance">Appearance data to initialize</param>
        /// <param name="requestedProps">Properties that need values</param>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            UltraMonthViewSingleBase ctrl = (UltraMonthViewSingleBase)this.Control;
            ctrl.ResolveNoteAppearance(this.Note, ref appearance, ref requestedProps);
        }

        #endregion Base Class Overrides

        #region Public Methods

        /// <summary>
        /// Gets the Note UI for this UIElement
        /// </summary>
        /// <returns>Returns the Note UI for this UIElement</returns>
        public Note Note
        {
            get
            {
                return (Infragistics.Win.UltraWinSchedule.Note)this.PrimaryContext;
            }
        }

        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// This scans the oldElements list for the previously used EditorButton, Image and TextUIElements.  
        /// Then creates the elements and positions them accordingly.  Finally, it adds them to the ChildElements
        /// </summary>
        /// <param name="oldElements"></param>
        private void AddChildUIElements(UIElementsCollection oldElements)
        {
            UltraMonthViewSingleBase ctrl = (UltraMonthViewSingleBase)this.Control;

            // Now, resolve the appropriate appearance for the note
            AppearanceData appData = new AppearanceData();
            // The initial zero value is overwritten right away. Only the AllRenderAndCursor
            // request below matters.
            AppearancePropFlags requestedProps = (AppearancePropFlags)0;

            requestedProps = AppearancePropFlags.AllRenderAndCursor;
            // The appearance is resolved here with its own flags, independent of InitAppearance,
            // so the image and font can shape the layout before drawing.
            ctrl.ResolveNoteAppearance(this.Note, ref appData, ref requestedProps);

            Image image;
            ImageUIElement imageUIElement = null;

            // image...
            if (appData.HasPropertyBeenSet(AppearancePropFlags.Image))
            {
                image = appData.Image as Image;

                if (image != null)
                {
                    imageUIElement = new ImageUIElement(this, image);

                    // The image is added first and aligned inside this element. The text area is
                    // then offset by the image's resulting width.
                    base.ChildElements.Add(imageUIElement);

                    //Now position it into place
                    ctrl.AlignImageUIElement(imageUIElement, ctrl.ConvertHAlignVAlignToContentAlignment(appData.ImageHAlign, appData.ImageVAlign));
                }
            }

            //the font for the text portion of the cell...
            Font currentFont = ctrl.Font;
            Font fontToDispose = null;
            if (appData.HasFontData)
            {
                // The created font is disposed at the end of this method, so it must not be stored
                // on any child element.
                fontToDispose = appData.CreateFont(currentFont);
                if (fontToDispose != null)
                    currentFont = fontToDispose;
            }

            // now, retrieve the editor, get the UIElement and it is positioned alongside 
            // the text and taking into account the size of the image as well.

            Note note = this.Note;
            IEditableActivity activity = note;
            // GetEditor is called again below with the note itself. Both calls are expected to
            // return the same editor, since its element type is used to find the reusable element.
            EmbeddableEditorBase editor = ctrl.EditorInfoProvider.GetEditor(activity);

            //See if it's in our OldElements collection
            EmbeddableUIElementBase existingEmbeddableElement = UIElement.ExtractExistingElement(oldElements, editor.GetEmbeddableElementType(), true, note) as EmbeddableUIElementBase;

            bool includeEditElements = ctrl.ShouldIncludeEditElements(note);
           
            // Passing the previously extracted element lets the editor reuse it, which keeps edit
            // state when layout repeats.
            EmbeddableUIElementBase dataArea = ctrl.EditorInfoProvider.GetEditor(note).GetEmbeddableElement(
                this,
                ctrl.EmbeddableEditorOwner,
                note,
                includeEditElements,
                false,
                false,
                false,
                existingEmbeddableElement
                );

            // the text element is a child of the NoteUIElement, so 
            // the rectangle here is that of the NoteUIElement.
            Rectangle rectInsideBorders = this.RectInsideBorders;

            if (imageUIElement != null)
            {
                int x = rectInsideBorders.Left;
                int y = rectInsideBorders.Top;
                int width = rectInsideBorders.Width;
                int height = rectInsideBorders.Height;

                // A left-aligned image pushes the text right by its width. A right-aligned image
                // only narrows the text. A centered image leaves the full rect to the text, so the
                // two overlap.
                if (appData.ImageHAlign == HAlign.Left)
                {
                    // Move the TextUIElement to the right
                    x += imageUIElement.Rect.Width;
                    width -= imageUIElement.Rect.Width;
                }
                else if (appData.ImageHAlign == HAlign.Right)
                {
                    // Shrink the TextUIElement
                    width -= imageUIElement.Rect.Width;
                }

                dataArea.Rect = new Rectangle(x, y, width, height);
            }
            else
            {
                dataArea.Rect = this.RectInsideBorders;
            }

            // When the note is in edit mode with the default editor, make sure
            // the edit area is resized to the right size
            if (ctrl.IsDefaultEditorInUse(note) && ctrl.EditorInfoProvider.IsActivityInEditMode(note))
            {
                // While the default editor is editing, the area is grown to at least
                // EDIT_MODE_RECT_WIDTH by EDIT_MODE_RECT_HEIGHT so the children are laid out at
                // that size. The rect is then restored, leaving the grown children clipped to the
                // note.
                Rectangle originalRect = dataArea.Rect;
				
                int newWidth = Math.Max(originalRect.Width, Note.EDIT_MODE_RECT_WIDTH);
                int newHeight = Math.Max(originalRect.Height, Note.EDIT_MODE_RECT_HEIGHT);

                dataArea.Rect = new Rectangle(originalRect.Left, originalRect.Top, newWidth, newHeight);

                // Normally, UIElement.Rect resizes child elements to fit the
                // new rectangle, but this element doesn't use the base
                // class method, so instead, set the rect back to the original
                // value and resize the textArea maker sure that the text fits
                dataArea.Rect = originalRect;

				// Normally, when the note is selected, we force the editor to be
				// in edit mode if it's embeddable. We need to handle this here
				// because this doesn't use the base class logic of creating the
				// child elements - it is handled through OnMouseDown in the
				// MonthViewSingle control.
				//
				EditorWithText embTextEditor = dataArea.Editor as EditorWithText;
					 
				// Only a text-based editor can accept Enter as a newline. Other editors are left
				// unchanged.
				if ( null != embTextEditor )
					embTextEditor.AcceptsReturn = true;
            }

            // Finally, add the new EmbeddableUIElements to the ChildElemens collection
            base.ChildElements.Add(dataArea);

            // The font is disposed only if it was created above. The control's own Font is never
            // disposed here.
            if (fontToDispose != null)
                fontToDispose.Dispose();
        }
        #endregion Private Methods
    }
}
