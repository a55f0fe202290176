using System;
using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel;
using System.Globalization;
using System.Security.Permissions;
using System.Windows.Forms;

using Infragistics.Shared;
using System.Threading;


namespace Infragistics.Win.UltraWinSchedule.CalendarCombo
{
	/// <summary>
	/// Used for editing EditorWithCombo data embedded within a control.
	/// </summary>
	public  class CalendarComboEditor : EditorWithText, IEmbeddableTextBoxListener
	{
		/// <summary>
		/// Width reported by GetSize when a non-full (ideal) size is requested; it replaces the
		/// computed width entirely.
		/// </summary>
		private const int idealWidth = 120;
		/// <summary>
		/// Not read in this file; the ideal height comes from the base size, raised to at least the
		/// scroll bar width.
		/// </summary>
		private const int idealHeight = 21;

		private UltraCalendarCombo calendarComboControl = null;
		/// <summary>
		/// True only for the editor the combo control itself uses; clones are always created with
		/// false, so they never fire BeforeDropDown/AfterDropDown on the control.
		/// </summary>
		private bool isStandalone = false;

		/// <summary>
		/// Cached so the same delegate instance is handed to DropDownManager on every drop-down.
		/// </summary>
		private EventHandler calendarCloseUpHandler = null;

		/// <summary>
		/// Set only while OnAfterEnterEditMode runs, so text changes caused by entering edit mode
		/// do not raise the control's TextChanged event.
		/// </summary>
		private bool isInOnAfterEnterEditMode = false;
		/// <summary>
		/// Last date parsed from the text box (may be DBNull); OnTextChanged compares against it to
		/// decide whether a cleared value still counts as a change.
		/// </summary>
		private object lastEditorValue = null;
		/// <summary>
		/// Set only while the base OnBeforeExitEditMode runs; exposed through
		/// IsInOnBeforeExitEditMode.
		/// </summary>
		private bool isInOnBeforeExitEditMode = false;


		/// <summary>
		/// Initializes a new instance of the <see cref="CalendarComboEditor"/> class.
		/// </summary>
		/// <param name="control">The associated CalendarCombo control</param>
		/// <param name="isStandalone">Determines whether this is the standalone editor that is used in the control itself or is used to edit data inside another control.</param>
		public CalendarComboEditor(UltraCalendarCombo control, bool isStandalone)
		{
			this.calendarComboControl = control;
			this.isStandalone = isStandalone;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="CalendarComboEditor"/> class.
		/// </summary>
		/// <param name="control">The associated <see cref="UltraCalendarCombo"/> control.</param>
		/// <param name="isStandalone">Determines whether this is the standalone editor that is used in the control itself or is used to edit data inside another control.</param>
		/// <param name="defaultOwner">The default <see cref="EmbeddableEditorOwnerBase"/> that this editor should be associated with.</param>
		public CalendarComboEditor(UltraCalendarCombo control, bool isStandalone, EmbeddableEditorOwnerBase defaultOwner)
			: base(defaultOwner)
		{
			this.calendarComboControl = control;
			this.isStandalone = isStandalone;
		}

		#region DoDropDown
		/// <summary>
		/// This method needs to be overridden when the derived editor supports drop down capabilities, as this method is responsible for actually performing the drop down.
		/// </summary>
		/// <returns>True if dropdown actually occurs, false if it doesn't</returns>
		protected override bool DoDropDown()
		{
			// A drop-down needs an element in edit mode, because every later step reads the owner
			// and context from ElementBeingEdited.
			if (!this.IsInEditMode || this.ElementBeingEdited == null)
				return false;

			// Read-only or disabled owners never open the calendar.
			if (this.ElementBeingEdited.Owner.IsReadOnly(this.ElementBeingEdited.OwnerContext)
				|| !this.ElementBeingEdited.Owner.IsEnabled(this.ElementBeingEdited.OwnerContext)
				)
				return false;
			// disable NotifyLoseFocus in the Owner when dropping down
			TextBox.DisableOwnerOnLeaveNotification = true;

			// The cast happens only after DisableOwnerOnLeaveNotification is set, so an early
			// return here leaves that flag set.
			CalendarComboEditorUIElement uiElement = this.ElementBeingEdited as CalendarComboEditorUIElement;

			if (uiElement == null)
				return false;

			Infragistics.Win.UltraWinSchedule.MonthViewMulti.CalendarDropDownButtonUIElement buttonUIElement = 
				uiElement.GetDescendant(typeof(Infragistics.Win.UltraWinSchedule.MonthViewMulti.CalendarDropDownButtonUIElement))
				as Infragistics.Win.UltraWinSchedule.MonthViewMulti.CalendarDropDownButtonUIElement;
			// Show the button as pressed while the calendar is being prepared and shown.
			if (buttonUIElement != null)
			{
				buttonUIElement.Pushed = true;
				buttonUIElement.ButtonState = UIElementButtonState.MouseDownAndOver;
			}

			// Edit mode is checked again after the button state changes; if it has ended, the
			// button is restored to hover before returning.
			if (!this.IsInEditMode)
			{
				if (buttonUIElement != null)
				{
					buttonUIElement.Pushed = false;
					buttonUIElement.ButtonState = UIElementButtonState.MouseOver;
				}
				return false;
			}

			// Metrics are refreshed first so that SizeToShowAllMonths below reflects the current
			// fonts and month layout.
			this.CalendarComboControl.InternalMetricsChanged();

			Size sizeToShowAllMonths = this.CalendarComboControl.MonthSizeInfo.SizeToShowAllMonths;
			Rectangle displayableRect = uiElement.Rect;
			Size dropDownOffset = this.ElementBeingEdited.Owner.GetDropDownListOffset(
				this.ElementBeingEdited.OwnerContext );
			// The owner may shift the drop-down, for example to clear a cell border; the offset
			// moves both the start point and the excluded rectangle.
			displayableRect.Offset( dropDownOffset.Width, dropDownOffset.Height );

			//If the given Calendar Editor is selected in a non Infragistics control like in a text box we will encounter problems if we use CalendarComboControl . 
			//In such cases we need to check the validity of the editors parent control after which we can use the editors control(Text box) to get our screen points.

			Point dropDownStartLocation;
			// With right alignment the start point is the element's bottom-right corner; otherwise
			// it is the control's left edge at the element's bottom. A hidden owner control
			// anchors at its screen origin.
			if ( this.CalendarComboControl.DropDownAlignRight )
				dropDownStartLocation = uiElement.OwnerControl.PointToScreen( uiElement.OwnerControl.Visible 
					? new Point( displayableRect.Right, displayableRect.Bottom ) : new Point(0,0) );
			else
				dropDownStartLocation = uiElement.OwnerControl.PointToScreen( uiElement.OwnerControl.Visible 
					? new Point( 0, displayableRect.Bottom ) : new Point(0,0) );
			// The excluded rectangle is the editor's own screen area, which the drop-down is kept
			// from covering; it is empty when the owner control is hidden.
			Rectangle excludedRect = uiElement.OwnerControl.Visible ? 
				uiElement.OwnerControl.RectangleToScreen( displayableRect ) : Rectangle.Empty;

			// Make a snapshot fo the value and the selection before dropping down in case we need to cancel the dropdown. Also
			// we need to store the in-drop down value and selection so we can fire the events.
			//
			object preDropDownValue = this.GetDateFromTextBoxText( );
			// Empty or unparsable text yields DBNull, so the calendar opens on today's date.
			DateTime preDropDownDate = Convert.IsDBNull(preDropDownValue)? DateTime.Today : (DateTime)preDropDownValue;

			// These snapshots let a cancelled drop-down restore the previous value and selection.
			this.CalendarComboControl.InternalPreDropDownValue = preDropDownValue;
			this.CalendarComboControl.InternalPreDropDownSelection = this.CalendarComboControl.CalendarInfo.SelectedDateRanges.CreateSnapShot( );

			// Only when day selection is allowed and AutoSelect is on does the calendar selection
			// follow the text: it is cleared for a null value, otherwise set to the single parsed
			// day.
			if ( SelectType.None != this.CalendarComboControl.CalendarInfo.SelectTypeDay && this.CalendarComboControl.AutoSelect)
			{
				// Clear the current selection and select the day that matches our given date.
				//
				bool enableEvent = false;
				if ( Convert.IsDBNull(preDropDownValue) )
					this.CalendarComboControl.CalendarInfo.SelectedDateRanges.Clear( );
				else
					this.CalendarComboControl.CalendarInfo.SelectedDateRanges.ApplySelectionChange( null,
						preDropDownDate, preDropDownDate,
						true, true,
						ref enableEvent );
			}

			// The active day is set even without AutoSelect, so the calendar always scrolls to the
			// month of the current or today's date.
			this.CalendarComboControl.CalendarInfo.ActiveDay = this.CalendarComboControl.CalendarInfo.GetDay(preDropDownDate,true);
			this.CalendarComboControl.InternalInternalEnsureVisible(this.CalendarComboControl.CalendarInfo.ActiveDay.Month);

			// fire the dropdown event
			//
			CancelEventArgs dde;
			// BeforeDropDown is fired only by the control's own editor; cancelling it returns
			// before anything is shown, after the button and owner notification are restored.
			if ( this.isStandalone )
			{
				dde = new CancelEventArgs();
				this.CalendarComboControl.FireEvent( CalendarComboEventIds.BeforeDropDown, dde );

				// if cancel then return without showing popup
				//
				if ( dde.Cancel )
				{
					TextBox.DisableOwnerOnLeaveNotification = false;
					if ( null != buttonUIElement )
					{
						buttonUIElement.ButtonState = 0;
						buttonUIElement.Pushed = false;
					}
					return false;
				}
			}

			// The drop-down element is resized to the pop-up's client area only when they differ,
			// which avoids an extra layout pass.
			if ( this.calendarComboControl.CalendarDropDownUIElement.Rect != this.CalendarComboControl.InternalCalendarDropDownControl.ClientRectangle )
				this.calendarComboControl.CalendarDropDownUIElement.Rect = this.CalendarComboControl.InternalCalendarDropDownControl.ClientRectangle;

			// Now drop down the popup window below the current cell.
			//
			Control ddControl = this.ElementBeingEdited.Owner.GetControl(this.ElementBeingEdited.OwnerContext);

			// The close-up handler passed here is the cached delegate, so closing the pop-up runs
			// OnCalendarCloseUp.
			DropDownManager.DropDown( ddControl, this.CalendarComboControl.InternalCalendarDropDownControl, null, 
				this.CalendarCloseUpHandler, excludedRect, sizeToShowAllMonths, dropDownStartLocation, this.CalendarComboControl.DropDownAlignRight );

			// Focus is returned to the owner control after the pop-up opens; any failure is
			// swallowed so the drop-down still counts as done.
			try
			{
				UIPermission uiPermission = null;

				// The UI permission is asserted only when this assembly's public key matches the
				// one HasSamePublicKey checks, and the assert is reverted right after the focus
				// call.
				if ( DisposableObject.HasSamePublicKey( this.GetType() ) )
				{
					uiPermission = new UIPermission( UIPermissionWindow.AllWindows );
					uiPermission.Assert( );
				}

				this.ElementBeingEdited.Owner.GetControl(this.ElementBeingEdited.OwnerContext).Focus( );

				if ( null != uiPermission )
					UIPermission.RevertAssert( );
			}
			catch { }



			// Register for form deactivate so when user clicks on title bar and moves the
			// form, the drop down will go away.
			//
			Control ctl = this.ElementBeingEdited.Owner.GetControl(this.ElementBeingEdited.OwnerContext);

			// Form lookup and event wiring are wrapped so that a failure there never stops the
			// drop-down.
			if ( ctl != null )
			{
				try
				{
					Form form = ctl.FindForm( );
				
					// If the form is already inactive and the pop-up does not hold focus, the
					// form's Deactivate event will not come, so the calendar is closed straight
					// away.
					if ( form != null && 
						!UltraScheduleControlBase.IsFormActive(form) &&
						this.CalendarComboControl.InternalCalendarDropDownControl.ContainsFocus == false )
					{
						this.CloseUp( );
					}
					else if ( form != null )
					{
						// Each drop-down adds this handler again; DoCloseUp removes it with an
						// equal delegate, so the add and remove calls must stay paired.
						form.Deactivate += new EventHandler( this.OnFormDeactivate );

						// Grand parent forms are not being notified of the messages, so we have to stop the pending
						// calendar editor drop down when a grand parent form is deactivated.
						// 
						if ( form.IsMdiChild && null != form.MdiParent )
							form.MdiParent.Deactivate += new EventHandler( this.OnFormDeactivate );
					}
				}
				catch {}
			}

			// If this control belongs to another control
			//
			if ( this.isStandalone )
			{
				// AfterDropDown is raised only for the control's own editor, and only after the
				// pop-up is showing.
				EventArgs deaa = new EventArgs();
				this.CalendarComboControl.FireEvent( CalendarComboEventIds.AfterDropDown, deaa );
			}		

			if ( null != buttonUIElement )
			{
				// A short pause keeps the pushed look visible before the button is reset; this
				// blocks the UI thread for about 100 ms.
				System.Threading.Thread.Sleep( 100 );
				buttonUIElement.ButtonState = 0;
				buttonUIElement.Pushed = false;
			}

			return true;
		}
		#endregion

		#region DoCloseUp
		/// <summary>
		/// DoCloseUp
		/// </summary>
		protected override void DoCloseUp()
		{
			// Closing up needs the element being edited and an open drop-down; otherwise nothing
			// is touched, including the owner notification flag.
			CalendarComboEditorUIElement uiElement = this.ElementBeingEdited as CalendarComboEditorUIElement;

			if (uiElement == null)
				return;

			//Verify that DropDownAction() previously occurred
			if (!this.IsDroppedDown)
				return;

			Control ctlDroppedDown = null;
			ctlDroppedDown = this.ElementBeingEdited.Owner.GetControl(this.ElementBeingEdited.OwnerContext);
			// The pop-up is closed before focus moves back, so the restored focus does not land on
			// the calendar.
			DropDownManager.CloseDropDown(ctlDroppedDown);

			// reset NotifyLoseFocus in the Owner when closing up
			TextBox.DisableOwnerOnLeaveNotification = false;
				
			//Focus back to the control
			this.Focus();

			// Unregister for form deactivate
			//
			if ( this.ElementBeingEdited != null )
			{
				// The form and any MDI parent handlers are removed with the same pairing used in
				// DoDropDown.
				Control ctl = this.ElementBeingEdited.Owner.GetControl(this.ElementBeingEdited.OwnerContext);

				if ( ctl != null )
				{
					try
					{
						Form form = ctl.FindForm( );
					
						if ( form != null )
						{
							form.Deactivate -= new EventHandler( this.OnFormDeactivate );
						
							// Grand parent forms are not being notified of the messages, so we have to stop the pending
							// calendar editor drop down when a grand parent form is deactivated.
							// 
							if ( form.IsMdiChild && null != form.MdiParent )
								form.MdiParent.Deactivate -= new EventHandler( this.OnFormDeactivate );
						}
					}
					catch {}
				}
			}
		}
		#endregion

		#region SupportsDropDown

		/// <summary>
		/// Indicates if the embeddable editor supports dropdown behavior
		/// </summary>
		public override bool SupportsDropDown
		{
			get { return true; }
		}
		#endregion

		#region OnBeforeExitEditMode
		/// <summary>
		/// Called before the edit mode is exited
		/// </summary>
		/// <param name="cancel">Passed by reference. Returns a flag indicating if the cancel operation should stop</param>
		/// <param name="forceExit">Passed in indicating this is a forced exit (escape key hit)</param>
		/// <param name="applyChanges">Indicates whether to apply any changes made to the value back to the data appearance at the index </param>
		protected override void OnBeforeExitEditMode(ref bool cancel, bool forceExit, bool applyChanges)
		{
			// IsInOnBeforeExitEditMode lets us tell whether we are in the middle of exiting the
			// edit mode. This is so we can still apply the text in the text box to the in-cell date even after the dropdown button was clicked
			// and as a result the edit mode has been exited.
			// 
			this.isInOnBeforeExitEditMode = true;
			try
			{
				// The flag is cleared in a finally block, so it cannot stay set when the base exit
				// throws or is cancelled.
				base.OnBeforeExitEditMode(ref cancel, forceExit, applyChanges);
			}
			finally
			{
				this.isInOnBeforeExitEditMode = false;
			}
		}
		#endregion

		#region IsInOnBeforeExitEditMode
		internal bool IsInOnBeforeExitEditMode
		{
			get
			{
				return this.isInOnBeforeExitEditMode;
			}
		}
		#endregion
		
		#region OnAfterEnterEditMode
		/// <summary>
		/// Initializes the edit mode
		/// </summary>
		protected override void OnAfterEnterEditMode()
		{
			// The isInOnAfterEnterEditMode flag lets the calendar combo editor
			// skip firing of TextChanged event in OnTextChanged if the entering
			// of edit mode caused the StringPart preset text to change.
			// 
			this.isInOnAfterEnterEditMode = true;
			try
			{
				base.OnAfterEnterEditMode();
				// The base call may have left edit mode, for example if an event handler cancelled
				// it; only continue while still editing.
				if (!this.IsInEditMode)
					return;
				// The owner's value is copied into the editor and into lastEditorValue, so the
				// first text change is compared against the entered value.
				object value = this.ElementBeingEdited.Owner.GetValue(this.ElementBeingEdited.OwnerContext);
 
				this.Value = value;

				this.lastEditorValue = value;
			}
			finally
			{
				// Cleared in finally so a throw from the base or from the Value setter does not
				// keep TextChanged suppressed.
				this.isInOnAfterEnterEditMode = false;
			}
		}
		#endregion

		#region Use For Embedding

		/// <summary>
		/// Indicates wheter this editor can be used to edit the type specified
		/// </summary>
		/// <param name="type">The data type being queried</param>
		/// <returns>True if the datatype is of type DateTime or if it is a string in the case of grid embedding.</returns>
		public override bool CanEditType(System.Type type)
		{
			// In the MonthView, dates are displayed using controls that derive from the 
			// EmbeddableEditor associated with this object so this function is called. Because of that we
			// need to handle the case where DataFilter is set just like the grid's embedding.
			// Like we do in the grid's embedding code, return true and ignore the data type when
			// DataFilter is non-null.
			// 
			if ( null != this.DataFilter )
				return true;

			// String and object are accepted as well as DateTime: string columns are edited as raw
			// text, see Value and IsDestinationValueValid.
			if ( type == typeof(System.DateTime) || type == typeof(string) || type == typeof(object) )
				return true;

			return false;
		}
		#endregion
        // If someone is going to Embed this editor control they need to be able to ask if it renders a type.
        //
        #region CanRenderType

        /// <summary>
        /// Indicates wheter this editor can be used to render the type specified
        /// </summary>
        /// <param name="type">The data type being queried</param>
        /// <returns>True if the datatype is supports being rendered</returns>
        public override bool CanRenderType(System.Type type)
        {
            // The editor renders exactly the types it can edit, including any type when a
            // DataFilter is set.
            return this.CanEditType( type );
        }
        #endregion	//CanRenderType
        #region CanFocus

		/// <summary>
		/// Indicates if the editor will be able to receive the focus. This editor can NEVER receive the focus so we are overriding this property and returning false.
		/// </summary>
		public override bool CanFocus
		{
			get 
			{
				// Focus stays with the owner control's text box, not with this editor.
				return false;
			}
		}
		#endregion
		#region Value Property

		/// <summary>
		/// Gets or sets the currently active value
		/// </summary>
		public override object Value
		{
			get
			{
				// Reading Value outside edit mode always throws.
				if (!this.IsInEditMode)
					throw new Exception(SR.GetString("LE_V2_Exception_130"));

				// With no DataFilter on a string-typed owner, the raw text is returned unparsed,
				// so any text is kept as typed.
				if ( null == this.DataFilter && typeof( string ) == this.ElementBeingEdited.Owner.GetDataType( this.ElementBeingEdited.OwnerContext ) )
					return this.CurrentEditText;

				return base.Value;
			}
			set 
			{
				base.Value = value;
			}
		}
		#endregion

		#region SetEditorValueInternal

		/// <summary>
		/// Internal method called by us when setting the Value
		/// </summary>
		/// <param name="newVal"></param>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public override void SetEditorValueInternal( object newVal )
		{
			// Setting the value outside edit mode always throws, like the getter.
			if (!this.IsInEditMode)
				throw new Exception(SR.GetString("LE_V2_Exception_130"));

			// The value is formatted through the owner's format string and provider, or as the
			// owner's null text for null or DBNull.
			object newTextValue = this.GetDataFilteredDestinationValue( newVal, ConversionDirection.EditorToDisplay, 
				this.ElementBeingEdited.Owner, this.ElementBeingEdited.OwnerContext );
		
			EditorWithText edit = this;
			// The cast assumes the EditorToDisplay conversion returns a string;
			// GetAutoConvertedDestinationValue here always does, but a DataFilter result that is
			// not a string would throw.
			edit.TextBox.Text = (string)newTextValue;
		}
		#endregion

		#region GetSize, GetEmbeddableElement, GetEmbeddableElementType

		/// <summary>
		/// Returns the size needed to display the editor
		/// </summary>
		/// <param name="owner">The owner control needed for subscribing to EditorResolveAppearance event.</param>
		/// <param name="ownerContext">The owner Context</param>
		/// <param name="valueOnly">Determines whether the size being requested is for just the data value or does it also include other editor elements (dropdown button, etc...)</param>
		/// <param name="full">Determines whether this is a request for the full elemtn or if it is a request for the ideal element size</param>
		/// <param name="borders">Determines whether borders are being requested or just the content area</param>
		/// <param name="maxTextWidth"></param>
		/// <returns></returns>
		public override Size GetSize(
			EmbeddableEditorOwnerBase owner, 
			object ownerContext, 
			bool valueOnly,
			bool full,
			bool borders, 
			int maxTextWidth)
		{
			Size size = Size.Empty;

			size = base.GetSize( owner, ownerContext, valueOnly, full, borders, maxTextWidth );

			// The height is at least one scroll bar width so the buttons, which are that wide,
			// fit.
			size.Height = Math.Max( SystemInformation.VerticalScrollBarWidth, size.Height );

			// Standard ideal width.
			// 
			if ( !full )
			{				
				// A non-full request returns the fixed ideal width without adding room for
				// buttons.
				size.Width = idealWidth;
				return size;
			}
			
			// Take into account button and spin element dimensions.
			// 
			if ( !valueOnly )
			{
				// One scroll bar width is added for the drop-down button, and another for the spin
				// buttons when they are visible. For example, with a 17-pixel scroll bar and spin
				// buttons, the width grows by 34.
				size.Width += this.calendarComboControl.SpinButtonsVisible 
					? SystemInformation.VerticalScrollBarWidth : 0;
				size.Width += SystemInformation.VerticalScrollBarWidth;
			}

			return size;
		}

		/// <summary>
		/// Returns an EmbeddableUIElementBase derived object that will be used to display the contents of the editor
		/// </summary>
		/// <param name="parentElement">The element we should call ChildElements.Add on it and pass it to the constructor of the element we are creating.</param>
		/// <param name="owner">The owner instance having the data being edited/displayed</param>
		/// <param name="ownerContext">The context related to the owner that is associated with the data being displayed.</param>
		/// <param name="includeEditElements">Whether we should add additional elements used for editing</param>
		/// <param name="reserveSpaceForEditElements">If includeEditElements is false, we should still compact our element to leave space for the associated edit elements in case the user goes into edit mode</param>
		/// <param name="drawOuterBorders">If true then draw the outer band border area</param>
		/// <param name="isToolTip">True if the element being created is a clone for the tooltip</param>
		/// <param name="previousElement">Can be null. Element that was previously created. Can be returned if you so wish</param>
		/// <returns>An garget of type <see cref="EmbeddableUIElementBase"/>EmbeddableUIElementBase</returns>
		public override EmbeddableUIElementBase GetEmbeddableElement(UIElement parentElement, 
			EmbeddableEditorOwnerBase owner, object ownerContext, bool includeEditElements, bool reserveSpaceForEditElements, 
			bool drawOuterBorders, bool isToolTip, EmbeddableUIElementBase previousElement)
		{
			CalendarComboEditorUIElement editElement = null;

			// A previous element of the right type is reused and reinitialised instead of being
			// rebuilt.
			if ( previousElement is CalendarComboEditorUIElement )
				editElement = (CalendarComboEditorUIElement)previousElement;

			if ( editElement == null )
				editElement = new CalendarComboEditorUIElement( parentElement, 
					owner,
					this, 
					ownerContext, 
					includeEditElements, 
					reserveSpaceForEditElements,
					drawOuterBorders,
					isToolTip);
			else
				editElement.Initialize( owner, this, ownerContext, includeEditElements, reserveSpaceForEditElements,
					drawOuterBorders, isToolTip );

			return editElement;
		}	
	
		/// <summary>
		/// Returns the type of EmbeddableUIElementBase that is created by GetEmbeddableElement.
		/// </summary>
		/// <returns>An instance of a <see cref="Type"/>Type</returns>
		public override Type GetEmbeddableElementType()
		{
			return typeof(CalendarComboEditorUIElement);
		}
		#endregion

		#region IsInputKey

		/// <summary>
		/// Indicates if the indicated key represents an input key(if true we will start or enter edit mode based upon the setting of the Owners EditorStartAction property).
		/// </summary>
		/// <param name="keyData">One or combination of modifier keys (SHIFT, ALT, CTL) and non modifier keys (F5 ) </param>
		/// <returns>True if the given keydata represents an input key. On true, we wlll start or enter edit mode  based upon the setting of the Owners EditorStartAction property. A value of false indicates that the key will be passed to the owners ProcessKey function.</returns>
		public override bool IsInputKey(System.Windows.Forms.Keys keyData)
		{
			// Only keys mapped for the control's current state are treated as input keys; all
			// other keys go to the owner's ProcessKey.
			if ( this.CalendarComboControl.KeyActionMappings.IsKeyMapped( keyData, (long)this.CalendarComboControl.CurrentState ) )
				return true;
			
			return false;
		}

		#endregion

		#region CalendarCloseUpHandler
		
		private EventHandler CalendarCloseUpHandler
		{
			get
			{
				if ( null == this.calendarCloseUpHandler )
					this.calendarCloseUpHandler = new EventHandler( this.OnCalendarCloseUp );
				
				return this.calendarCloseUpHandler;
			}
		}
		#endregion		

		#region CalendarComboControl
		internal UltraCalendarCombo CalendarComboControl
		{
			get
			{
				return this.calendarComboControl;
			}
		}
		#endregion

		#region OnOwnerKeyDown
		/// <summary>
		/// Responds to the owner's control OnKeyDown.  
		/// </summary>
		/// <param name="sender">The owner's control</param>
		/// <param name="e">The key even arguments</param>
		protected override void OnOwnerKeyDown( object sender, KeyEventArgs e )
		{
			if ( !this.IsInEditMode ) return;

			if ( this.CalendarComboControl.KeyActionMappings.IsKeyMapped( e.KeyData, (long)this.CalendarComboControl.CurrentState ) )
			{
				// Modifier flags are built from the event so that mappings are chosen by the exact
				// Ctrl, Shift and Alt combination.
				SpecialKeys modifierState = 0;
				if ( e.Control )
					modifierState |= SpecialKeys.Ctrl;
				if ( e.Shift )
					modifierState |= SpecialKeys.Shift;
				if ( e.Alt )
					modifierState |= SpecialKeys.Alt;

				KeyActionMappingBase[] mappings = this.CalendarComboControl.KeyActionMappings.GetActionMappings( e.KeyCode, (long)this.CalendarComboControl.CurrentState, modifierState );
				// Every mapping that matches runs in the order returned, so a single key can
				// trigger several actions.
				foreach ( KeyActionMapping mapping in mappings )
				{
					this.CalendarComboControl.PerformAction( mapping.ActionCode, e.Shift, e.Control );
				}
			}
		}
		#endregion

		#region AppliesFormatStringWhenInEditMode

		/// <summary>
		/// This specifies whether or not the format string will be applied to the internal text box when the row is in edit mode.
		/// </summary>
		protected override bool AppliesFormatStringWhenInEditMode
		{
			get
			{
				return true;
			}
		}
		#endregion

		#region OnCalendarCloseUp
		private void OnCalendarCloseUp( object sender, EventArgs e ) 
		{
			// The editor's own close-up runs first; the control is told only when this is its
			// standalone editor.
			this.CloseUp( );

			// If this calendar itself is the editor of another embeddable editor
			// owner control and that calendar is dropped down, then pretend that
			// user has clicked on the dropbutton.
			// 
			if ( this.isStandalone )
				this.calendarComboControl.InternalOnCalendarCloseUp( sender, e );
		}
		#endregion

		#region OnFormDeactivate
		private void OnFormDeactivate( object sender, EventArgs e )
		{
			// Moving or switching away from the form, or from its MDI parent, closes the calendar.
			this.CloseUp( );
		}
		#endregion

		#region GetDateFromTextBoxText
		internal object GetDateFromTextBoxText( )
		{
			// Outside edit mode, text is parsed with the default owner and a null context.
			EmbeddableEditorOwnerBase owner = null != this.ElementBeingEdited 
				? this.ElementBeingEdited.Owner : this.DefaultOwner;
			object ownerContext = null != this.ElementBeingEdited ? this.ElementBeingEdited.OwnerContext : null;

			return this.GetDateFromTextBoxText( owner, ownerContext );
		}

		internal object GetDateFromTextBoxText( EmbeddableEditorOwnerBase owner, object ownerContext )
		{
			bool valid;
            // Make sure we take into consideration the embeddable editor owner' EditorDataFilter.
            // 
			object value = this.GetDataFilteredDestinationValue( ConversionDirection.DisplayToEditor, out valid,
				owner, ownerContext );

			// A conversion reported as invalid is treated as the current date and time, not as
			// null. The built-in DisplayToEditor path always reports valid and uses DBNull for bad
			// text instead.
			if ( ! valid )
				value = DateTime.Now;

			return value;
		}
		#endregion

		#region IEmbeddableTextBoxListener Implementation

		void IEmbeddableTextBoxListener.OnTextChanged( )
		{
			// Empty, null-text or unparsable text gives DBNull here.
			object date = this.GetDateFromTextBoxText( );
			
			// ValueChanged is also raised when the text turns into DBNull from a non-null value,
			// even though IsValid is false, so the owner sees the value was cleared.
			if ( this.IsValid 
				// When null text is entered in the text box, we retain the old
				// value and still fire ValueChanged event which is necessary for the cell to become dirty 
				// if the value was changed to dbnull.
				// 
				|| date == System.DBNull.Value && null != this.lastEditorValue
				)
				this.RaiseValueChangedEvent( );

			// If we are in edit mode, then raise the TextChanged event on the
			// control. This is necessary to make the drop down button and the spin
			// buttons enabled.
            //
			// The isInOnAfterEnterEditMode flag lets us skip firing of TextChanged event
			// if the entering of edit mode caused the StringPart preset text to change.
			// 
			if ( null != this.ElementBeingEdited && ! this.isInOnAfterEnterEditMode )
			{
				// Only an UltraCalendarCombo owner is told; other owners get ValueChanged alone.
				UltraCalendarCombo control = this.ElementBeingEdited.Owner.GetControl(this.ElementBeingEdited.OwnerContext) as UltraCalendarCombo;
				if ( null != control ) 
					control.RaiseTextChangedEvent( );
			}

			// store the old text as the new text.
			this.lastEditorValue = date;

		}

		void IEmbeddableTextBoxListener.OnLeave( )
		{
			// We need to close up so the calendar does not stay dropped down causing odd bug as it has no ability to close itself when ActiveEditor is massively changed by some other action.
			//
			if (this.IsDroppedDown)
				this.CloseUp();
		}

		void IEmbeddableTextBoxListener.OnKeyDown( KeyEventArgs e)
		{ 
			// do nothing
		}

		#endregion

		#region EditorWithTextUIElement
		/// <summary>
		/// Returns the EditorWithTextUIElement in the popup window while an edit operation is active, otherwise returns null.
		/// </summary>
		protected override EditorWithTextUIElement EditorWithTextUIElement
		{
			get
			{
				// Searches below the element being edited, so this returns null whenever nothing
				// is being edited.
				if ( null == this.ElementBeingEdited )
					return null;

                EditorWithTextUIElement uiElement = this.ElementBeingEdited.GetDescendant( typeof( EditorWithTextUIElement ) )
                    as EditorWithTextUIElement;
                
				return uiElement;
			}
		}

		#endregion

		#region Clone
		/// <summary>
		/// Creates a copy of the editor with the associated default owner
		/// </summary>
		/// <param name="defaultOwner">This is the owner that the cloned editor should be associated with by default.  If null is passed in, then the default owner of this editor is used.</param>
		/// <returns>A copy of the editor</returns>
		public override EmbeddableEditorBase Clone(EmbeddableEditorOwnerBase defaultOwner)
		{
			// Clones are never standalone, so they never fire the control's drop-down events, but
			// they still share its calendar pop-up.
			CalendarComboEditor calendarComboEditor = new CalendarComboEditor( this.calendarComboControl, false, defaultOwner );
			calendarComboEditor.InitializeFrom( this );
			return calendarComboEditor;
		}
		#endregion

		#region GetEditorValue

		/// <summary>
		/// Returns the Value of the Editor in EditMode
		/// </summary>
		/// <returns>The Value of the Editor</returns>
		protected override object GetEditorValue()
		{
			// The editor value is always parsed fresh from the current text, never cached.
			return this.GetDateFromTextBoxText();
		}

		#endregion

		#region IsDestinationValueValid

		protected override bool IsDestinationValueValid( ConversionDirection direction, object destinationVal, 
			EmbeddableEditorOwnerBase owner, object ownerContext, out string message )
		{
			message = string.Empty;

			if ( direction == ConversionDirection.EditorToOwner )
			{
				// String-typed owners without a DataFilter accept any text, matching the raw-text
				// handling in Value.
				if ( null == this.DataFilter && typeof( string ) == owner.GetDataType( ownerContext ) )
					return true;

				// Null or DBNull is valid only if the owner allows nulls; the range checks are
				// skipped.
				if ( null == destinationVal || destinationVal is System.DBNull )
					return owner.IsNullable( ownerContext );

				object minValue = owner.GetMinValue( ownerContext );
				object maxValue = owner.GetMaxValue( ownerContext );

				// Check if the data is in the correct range
				//
				if ( null != minValue && null != destinationVal )
				{
					// Before comparing, the value is converted to the limit's type using the
					// owner's format provider. If conversion fails the type still differs, the
					// check below is skipped, and the value passes.
					if ( minValue.GetType( ) != destinationVal.GetType( ) && minValue is System.IComparable )
					{
						IFormatProvider provider = null;
						string formatString = null;
						owner.GetFormatInfo( ownerContext, out formatString, out provider );

						try
						{
							destinationVal = Convert.ChangeType( destinationVal, minValue.GetType( ), provider );
						}
						catch ( System.Exception )
						{
						}
					}

					if ( destinationVal.GetType( ) == minValue.GetType( ) && minValue is System.IComparable )
					{
						try
						{
							// A value earlier than the minimum fails. A CompareTo that throws is
							// ignored, so the value passes.
							if ( ((IComparable)minValue).CompareTo( destinationVal ) > 0 )
								return false;
						}
						catch ( System.Exception )
						{
						}
					}
				}

				if ( null != maxValue && null != destinationVal )
				{
					// The maximum check repeats the minimum logic and works on the possibly
					// converted value from above.
					if ( maxValue.GetType( ) != destinationVal.GetType( ) && maxValue is System.IComparable )
					{
						IFormatProvider provider = null;
						string formatString = null;
						owner.GetFormatInfo( ownerContext, out formatString, out provider );

						try
						{
							destinationVal = Convert.ChangeType( destinationVal, maxValue.GetType( ), provider );
						}
						catch ( System.Exception )
						{
						}
					}

					if ( destinationVal.GetType( ) == maxValue.GetType( ) && maxValue is System.IComparable )
					{
						try
						{
							// A value later than the maximum fails. Equal to a limit is allowed at
							// both ends.
							if ( ((IComparable)maxValue).CompareTo( destinationVal ) < 0 )
								return false;
						}
						catch ( System.Exception )
						{
						}
					}
				}

				return true;
			}
			else
			{
				return base.IsDestinationValueValid( direction, destinationVal, owner, ownerContext, out message );
			}
		}
		#endregion

		#region GetAutoConvertedDestinationValue

		protected override object GetAutoConvertedDestinationValue( ConversionDirection direction, object sourceVal, 
			Type destinationType, out bool isValidConversion, EmbeddableEditorOwnerBase owner, object ownerContext )
		{ 
			if ( direction == ConversionDirection.EditorToOwner )
			{
				isValidConversion = true;
				// Conversion to the owner is always reported valid here; range and null rules are
				// checked in IsDestinationValueValid.
				return this.ValueToDataValue( sourceVal, owner, ownerContext );
			}
			else if ( direction == ConversionDirection.EditorToDisplay )
			{
				string retVal = string.Empty;
				if ( null != sourceVal && System.DBNull.Value != sourceVal )
				{
					// A non-DateTime value on a string-typed owner shows as its own text; any
					// other non-DateTime gives an empty string.
					if ( sourceVal is DateTime )
					{
						DateTime dt = (DateTime)sourceVal;
						{
							string formatString = string.Empty;
							IFormatProvider provider = null;
							owner.GetFormatInfo( ownerContext, out formatString, out provider );
							// An empty format string gives DateTime's default format for the
							// provider.
							retVal = dt.ToString( formatString, provider );
						}
					}
					else if ( null == this.DataFilter && sourceVal is string && typeof( string ) == owner.GetDataType( ownerContext ) )
					{
						retVal = ( string ) sourceVal;
					}
				}
				else 
				{
					// Null and DBNull display as the owner's null text; retVal stays empty if the
					// owner gives none.
					owner.GetNullText( ownerContext, out retVal );
				}

				isValidConversion = true;
				return retVal;
			}
			else if ( direction == ConversionDirection.DisplayToEditor )
			{
				// This path always reports a valid conversion; text that cannot be parsed becomes
				// DBNull instead.
				isValidConversion = true;
                // The source is text or null here: a value that is not text is handed on before this.
                string text = (string)sourceVal;
                
                IFormatProvider provider = null;
				string formatString = null;
				owner.GetFormatInfo( ownerContext, out formatString, out provider );

                // If there was an exception during the parse, return DBNull
                //
                try
                {
                    string nullText = string.Empty;
                    // Text that equals the owner's null text, checked exactly and
                    // case-sensitively, means no value.
                    if ( owner.GetNullText( ownerContext, out nullText ) && null != text && text.Equals( nullText ) )
                        return System.DBNull.Value;

                    if ( null == text || 0 == text.Length )
                        return System.DBNull.Value;

                    if ( null == formatString || 0 == formatString.Length )
                        return DateTime.Parse( text, provider, DateTimeStyles.NoCurrentDateDefault );
                    else
                    {
                        // Try using ParseExact and if that fails use Parse. By default Parse has no way 
                        // of knowing between m/d/yy and m/dd/yy, but m/dd/yy can be m/d/yy too and vice
                        // versa, so just try using ParseExact with the format specified and if that fails
                        // use Parse. This is of course if there's such a format string.
                        try
                        {
                            // The exact format is tried first so that text shaped like the display
                            // format parses unambiguously; any failure falls back to a general
                            // parse.
                            return DateTime.ParseExact( text, formatString, provider,
                                DateTimeStyles.AllowWhiteSpaces );
                        }
                        catch
                        {
                            return DateTime.Parse( text, provider, DateTimeStyles.NoCurrentDateDefault );
                        }
                    }
                }
                catch ( Exception )
                {
                    // Any parse failure, including one from the fallback parse, results in DBNull.
                    return System.DBNull.Value;
                }
			}

			return base.GetAutoConvertedDestinationValue( direction, sourceVal, destinationType, out isValidConversion, 
				owner, ownerContext );
		}
		#endregion
	}
}
