using System.Drawing;
using System.Windows.Forms;

using Infragistics.Shared;

using Infragistics.Win.UltraWinSchedule.MonthViewMulti;




namespace Infragistics.Win.UltraWinSchedule.CalendarCombo
{
	/// <summary>
	/// Used for displaying and interacting with EditorWithCombo data on a tabular user interface
	/// </summary>
	public class CalendarComboEditorUIElement : EmbeddableUIElementBase, ISupportsActiveBorders
	{
		/// <summary>
		/// Child elements are created on first use and then reused on every layout.
		/// </summary>
		private Infragistics.Win.UltraWinSchedule.MonthViewMulti.CalendarDropDownButtonUIElement dropButtonElement = null;
		private SpinButtonUIElement spinUIElement = null;
		private EditorWithTextUIElement editElement = null;

		/// <summary>
		/// Initializes a new instance of the <see cref="CalendarComboEditorUIElement"/> class.
		/// </summary>
		public CalendarComboEditorUIElement(UIElement parentElement, EmbeddableEditorOwnerBase owner, EmbeddableEditorBase editor, object ownerContext, bool includeEditElements,
			bool reserveSpaceForEditElements, bool drawOuterBorders, bool isToolTip )
			: base( parentElement, owner, editor, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders,
			isToolTip )
		{
		}

		/// <summary>
		/// Set only during PositionChildElements so that OnBeforeDraw does not dirty child elements
		/// while they are being laid out.
		/// </summary>
		private bool inPositionChildElements = false;

		/// <summary>
		/// Positions child elements
		/// </summary>
		protected override void PositionChildElements( )
		{
			// The inPositionChildElements flag lets us know when we are in the middle of positioning
			// the child elements as it may be necessary to dirty child elements in the middle of
			// PositionChildElements which can cause re-entracy and anomalies.
			// 
			try
			{
				this.inPositionChildElements = true;

				// clear the child element list
				//
				this.ChildElements.Clear( );

				Rectangle r = this.RectInsideBorders;

				EmbeddableElementDisplayStyle displayStyle = this.Owner.GetDisplayStyle( this.OwnerContext );

				// add the drop down button and spin buttons elements
                //
				if ( this.IncludeEditElements )
				{
					Infragistics.Win.UltraWinSchedule.MonthViewMulti.CalendarDropDownButtonUIElement buttonUIElement = this.DropDownButtonElement;

					// With the Default style the buttons are one scroll bar width wide; every
					// other style uses a fixed 14 pixels.
					int buttonWidth = displayStyle == EmbeddableElementDisplayStyle.Default 
						? SystemInformation.VerticalScrollBarWidth : 14;

					// Set UIElement Location based upon DisplayStyle.
					//
					Point p = new Point( r.Right - buttonWidth, r.Top  );


					// The drop-down button sits flush right at the full inner height.
					buttonUIElement.Rect = new Rectangle( p, new Size( buttonWidth, r.Height ) );

					r.Width -= buttonWidth;

					bool readOnly = this.Owner.IsReadOnly( this.OwnerContext );
					bool disabled = !this.Owner.IsEnabled( this.OwnerContext );

					// Don't gray out the dropdown button when in read-only state.
					//
					buttonUIElement.Enabled = !disabled;

					this.ChildElements.Add( buttonUIElement );

					if ( this.CalendarComboEditor.CalendarComboControl.SpinButtonsVisible )
					{
						SpinButtonUIElement spinElement = this.SpinElement;

						// advance the start point
						p.Offset( -buttonWidth, 0 );
						// The spin buttons sit just left of the drop-down button at the same size.
						// For example, with r.Right at 120 and 17-pixel buttons, the drop-down
						// starts at 103 and the spin buttons at 86.
						spinElement.Rect = new Rectangle( p, buttonUIElement.Rect.Size );

						r.Width -= buttonWidth;

						// Spin buttons change the value, so they are disabled when read-only; the
						// drop-down button stays enabled.
						spinElement.Enabled = !readOnly && !disabled;

						this.ChildElements.Add( spinElement );
					}
				}
                else if (this.ReserveSpaceForEditElements)
                {
                    //If edit elements are not required, but we still want to set the reserveEditSpace flag
                    int editElementWidth = SystemInformation.VerticalScrollBarWidth;
                    // The space kept for buttons that are not shown always uses the scroll bar
                    // width, even when a non-default style would draw 14-pixel buttons, so the
                    // text area can differ once edit elements appear.
                    if (this.CalendarComboEditor.CalendarComboControl.SpinButtonsVisible)
                        editElementWidth += SystemInformation.VerticalScrollBarWidth;

                    r = new Rectangle(r.Left, r.Top, r.Width - editElementWidth, r.Height);
                }

                // add the EditorWithTextUIElement
                // 
                EditorWithTextUIElement fieldEditElement = this.EditElement;
                // This reinitialises the field through editElement, which EditElement has just
                // ensured exists, with borders off so they are not drawn twice.
                editElement.Initialize( this.Owner, this.Editor, this.OwnerContext, true, false, false, false );
				fieldEditElement.Rect = r;
				this.ChildElements.Add( fieldEditElement );
			}
			finally
			{
				this.inPositionChildElements = false;
			}
		}

		#region RectInsideBorders

		/// <summary>
		/// Returns the ui element rect that is located inside the border area
		/// </summary>
		public override Rectangle RectInsideBorders
		{
			get
			{
                // In this embeddable editor there's no button inside the border when active drawn,
                // so we can't relay on the borders being drawn when computing the RectInsideBorders.
                // Instead adjust the rect based on the border style used.
                // 
				EmbeddableElementDisplayStyle displayStyle = this.Owner.GetDisplayStyle( this.OwnerContext );

                switch ( displayStyle )
                {
                    // Office2000 borders take 2 pixels on each side, and OfficeXP and Office2003
                    // take 1. For example, a 120 by 21 rectangle becomes 116 by 17 and 118 by 19
                    // respectively.
                    case EmbeddableElementDisplayStyle.Office2000:
                    {
                        Rectangle r = this.Rect;
                        r.Inflate( -2, -2 );
                        return r;
                    }
                    case EmbeddableElementDisplayStyle.OfficeXP:
                    case EmbeddableElementDisplayStyle.Office2003:
                    {
                        Rectangle r = this.Rect;
                        r.Inflate( -1, -1 );
                        return r;
                    }
                    default:
                        return base.RectInsideBorders;
                }
			}
		}
		#endregion

		#region OnBeforeDraw
		/// <summary>
		/// Invoked when the element is about to be drawn
		/// </summary>
		protected override void OnBeforeDraw()
		{
			// If we are in the middle of positioning the child elements, then don't dirty
			// child elements.
			// 
			if ( ! this.inPositionChildElements )
				this.DirtyChildElements( false );
			
			// Child elements are marked dirty before each draw so that hot-tracked buttons
			// repaint, except during layout.
			base.OnBeforeDraw();
		}
		#endregion

		#region InitAppearance
		/// <summary>
		/// Use this method to fill in the AppearanceData structure.
		/// </summary>
		/// <param name="appearance">A reference to the appearance structure data that needs to be resolved</param>
		/// <param name="requestedProps">A AppearancePropFlags enumeration that indicates which appearance properties are being requested by the UIElement.</param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps  )
		{
			// Since this editor is embedded within another control, we handle the 
			// Office XP and Office 2003 looks here for the borders.
			//
			if ((  requestedProps & AppearancePropFlags.BorderColor ) == AppearancePropFlags.BorderColor)
			{
				EmbeddableElementDisplayStyle displayStyle = this.Owner.GetDisplayStyle( this.OwnerContext );

				// OfficeXP and Office2003 border colors are set here and the flag is cleared, so
				// the owner's ResolveAppearance does not override them.
				if ( displayStyle == EmbeddableElementDisplayStyle.OfficeXP || displayStyle == EmbeddableElementDisplayStyle.Office2003 )
				{
					if ( displayStyle == EmbeddableElementDisplayStyle.Office2003 )
						appearance.BorderColor = Infragistics.Win.Office2003Colors.ToolBorder;
					else
						appearance.BorderColor = Infragistics.Shared.XPItemColor.HighlightBorder;

					// Turn off the BorderColor, since we handled it locally above.
					// 
					requestedProps = requestedProps & ~AppearancePropFlags.BorderColor;
				}
			}

			this.Owner.ResolveAppearance( this.OwnerContext, ref appearance, ref requestedProps, this.IsHotTracking );
		}
		#endregion

		#region OnMouseDown

		/// <summary>
		/// Called on a mouse down on the UIElement
		/// </summary>
		/// <param name="e">Mouse event args</param>
		/// <param name="adjustableArea">True if the current area  can be adjusted via mouse resizing</param>
		/// <param name="captureMouseForElement">An element who wants to set Mouse Capture after MouseDowns. Usually the element that SetFocus's the field layout. </param>
		/// <returns>True if Edit mode should be exited, otherwise false.</returns>
		protected override bool OnMouseDown( System.Windows.Forms.MouseEventArgs e, bool adjustableArea,
			ref UIElement captureMouseForElement )
		{
			// MouseDown is raised before the enabled check, so owners are told about clicks even
			// on a disabled element.
			this.RaiseMouseDownEvent( this, e, false );

			if ( !( this.Owner.IsEnabled( this.OwnerContext ) ) )
				return base.OnMouseDown( e, adjustableArea, ref captureMouseForElement );

			if ( e.Button == System.Windows.Forms.MouseButtons.Left )
			{
				// Check on whether the cell can enter edit mode.
				//
				if ( !this.Editor.IsInEditMode && this.Owner.EnterEditModeOnClick( this.OwnerContext ) )
				{
					this.Editor.EnterEditMode( this );
				}

				// If edit mode is not entered, then return false
				if ( ! this.Editor.IsInEditMode )
					return false;
			} // if ( e.Button == System.Windows.Forms.MouseButtons.Left )

			return base.OnMouseDown( e, adjustableArea, ref captureMouseForElement );
		}
		#endregion OnMouseDown

		#region OnMouseEnter
		/// <summary>
		/// Called on a MouseEnter on the UIElement
		/// </summary>
		protected override void OnMouseEnter()
		{
			
			base.OnMouseEnter (  );

			// redraw child elements
			this.DirtyChildElements();            
		}
		#endregion
		
		#region OnMouseLeave
		/// <summary>
		/// Called on a MouseLeave on the UIElement
		/// </summary>
		protected override void OnMouseLeave()
		{
			
			base.OnMouseLeave();

			// redraw child elements
			this.DirtyChildElements();
		}
		#endregion OnMouseLeave

		#region Private/Internal Properties
		
		internal CalendarComboEditor CalendarComboEditor
		{
			get
			{
				return this.Editor as CalendarComboEditor;
			}
		}

		/// <summary>
		/// Returns the dropdown button element
		/// </summary>
		internal Infragistics.Win.UltraWinSchedule.MonthViewMulti.CalendarDropDownButtonUIElement DropDownButtonElement
		{
			get
			{
				if ( this.dropButtonElement == null )
					this.dropButtonElement = new Infragistics.Win.UltraWinSchedule.MonthViewMulti.CalendarDropDownButtonUIElement( this );

				return this.dropButtonElement;
			}
		}
		/// <summary>
		/// Returns the spin button element (if visible)
		/// </summary>
		internal SpinButtonUIElement SpinElement
		{
			get
			{
				if ( this.spinUIElement == null )
				{
					// The two numbers are passed straight to SpinButtonUIElement; they are fixed
					// for the element's lifetime.
					this.spinUIElement = new SpinButtonUIElement( this, 100, 750 );
				}

				return this.spinUIElement;
			}
		}

		/// <summary>
		/// Returns the EditorWithTextUIElement that contains the edit area
		/// </summary>
		internal EditorWithTextUIElement EditElement
		{
			get
			{
				if ( this.editElement == null )
				{
					// Pass false for the drawOuterBorders flag. Otherwise border will be drawn again
					// since we have drawn the borders already.
					// 
					this.editElement = new EditorWithTextUIElement( this, this.Owner, this.Editor, this.OwnerContext, true, false, 
						false, false );
				}

				return this.editElement;
			}
		}


		internal System.Windows.Forms.Control OwnerControl
		{
			get
			{
				return this.Owner.GetControl(this.OwnerContext);
			}
		}
		#endregion

		#region IsInEditMode

		/// <summary>
		/// Gets or sets whether the current context is in EditMode
		/// </summary>
		public override bool IsInEditMode
		{
			get
			{
				// Only the element the editor is currently editing counts as in edit mode, not
				// every element that shares the editor.
				return this.Editor.IsInEditMode && this.Editor.ElementBeingEdited == this;
			}
		}
		#endregion

		#region IsDataFullyVisible
		/// <summary>
		/// Returns a boolean flag indicating whether all text is being displayed.
		/// </summary>
		public override bool IsDataFullyVisible
		{
			get
			{
				EditorWithTextUIElement editElement = 
					this.GetDescendant( typeof( EditorWithTextUIElement ) ) as EditorWithTextUIElement;

				// Before layout has added the text child, the data counts as not fully visible.
				if ( null == editElement )
					return false;
								
				return editElement.IsDataFullyVisible;
			}
		}
		#endregion

		#region DrawTheme
		/// <summary>
		/// Method overridden to draw using the current system theme
		/// </summary>
		/// <param name="drawParams">&lt;/param&gt;</param>
		/// <returns>
		/// Returns true if the element has been drawn using a theme. Returns false
		/// otherwise. False is returned if the theme could not have been drawn because no 
		/// theme is in effect or if drawparams was null.
		/// </returns>
		protected override bool DrawTheme(ref UIElementDrawParams drawParams)
		{
			UltraControlBase ultraControl = drawParams.ControlElement.Control as UltraControlBase;
			// A theme is drawn only for an UltraControlBase with themes enabled, with outer
			// borders on, and with the Default style; anything else uses normal drawing.
			if ( ultraControl == null || ! ultraControl.SupportThemes )
				return false;

			if ( ! this.DrawOuterBorders )
				return false;

			if ( EmbeddableElementDisplayStyle.Default != this.Owner.GetDisplayStyle( this.OwnerContext ) )
				return false;

			ThemedEdit.EditState state = ThemedEdit.EditState.Normal;

			if ( this.Owner.IsReadOnly( this.OwnerContext ) )
				state = ThemedEdit.EditState.ReadOnly;

			// Disabled takes priority over read-only when both apply.
			if ( ! this.Owner.IsEnabled( this.OwnerContext ) )
				state = ThemedEdit.EditState.Disabled;

			return XPThemes.Edit.DrawEditArea( state, ref drawParams, this.Rect, drawParams.InvalidRect );
		}
		#endregion

		#region ISupportsActiveBorders Implementation
		/// <summary>
		/// Returns the border style of this element.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				return CalendarComboEditor.CalculateBorderStyle(this);
			}
			// The border style is always computed, so values set here are ignored.
			set
			{
			}
		}

		#region DisplayStyle
		EmbeddableElementDisplayStyle ISupportsActiveBorders.DisplayStyle
		{
			get
			{
				return this.Owner.GetDisplayStyle( this.OwnerContext );
			}
		}
		#endregion

		#region IsMouseOver
		bool ISupportsActiveBorders.IsMouseOver
		{
			get
			{
				return this.IsMouseOverElement;
			}
		}
		#endregion

		#region BackColor
		System.Drawing.Color ISupportsActiveBorders.BackColor
		{
			get
			{				
				AppearanceData appData = new AppearanceData();
				
				AppearancePropFlags flags = AppearancePropFlags.BackColor;

				// Uses this element's InitAppearance so the active-border back color matches the
				// resolved element appearance.
				this.InitAppearance( ref appData, ref flags );

				return appData.BackColor;
			}
		}
		#endregion

		#region ResolveButtonAppearance
		// ResolveButtonAppearance implementation of ISupportsActiveBorders. This is so that
		// one can control the appearance of the buttons in the edit element.
		// 
		void ISupportsActiveBorders.ResolveButtonAppearance( ref AppearanceData appData, 
			ref AppearancePropFlags requestedProps )
		{
			// The built-in button colors apply only when the owner did not resolve the button
			// appearance.
			if ( ! this.Owner.ResolveAppearance( this.OwnerContext, ref appData, ref requestedProps,
				EmbeddableEditorArea.Button, this.IsHotTracking ) )
			{
				this.ApplyDefaultButtonAppearance( ref appData, ref requestedProps );
			}
		}
		#endregion

		#region ApplyDefaultButtonAppearance
		internal void ApplyDefaultButtonAppearance( 
			ref AppearanceData appData, 
			ref AppearancePropFlags requestedProps )
		{
			// Each default fills a property only if it was requested and not already set, and then
			// clears its request flag.
			if ( 0 != ( requestedProps & AppearancePropFlags.BackColor ) && ! appData.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
			{
				appData.BackColor = System.Drawing.SystemColors.Control;
				requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
			}

			if ( 0 != ( requestedProps & AppearancePropFlags.ForeColor ) && ! appData.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) )
			{
				appData.ForeColor = System.Drawing.SystemColors.WindowText;
				requestedProps = requestedProps & ~AppearancePropFlags.ForeColor;
			}

			if ( 0 != ( requestedProps & AppearancePropFlags.BackColorDisabled ) && ! appData.HasPropertyBeenSet( AppearancePropFlags.BackColorDisabled ) )
			{
				appData.BackColorDisabled = System.Drawing.SystemColors.Control;
				requestedProps = requestedProps & ~AppearancePropFlags.BackColorDisabled;
			}

			if ( 0 != ( requestedProps & AppearancePropFlags.ForeColorDisabled ) && ! appData.HasPropertyBeenSet( AppearancePropFlags.ForeColorDisabled ) )
			{
				appData.ForeColorDisabled = System.Drawing.SystemColors.ControlDark;
				requestedProps = requestedProps & ~AppearancePropFlags.ForeColorDisabled;
			}
		}
		#endregion
		#endregion ISupportsActiveBorders Implementation
	}
}
