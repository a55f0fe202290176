namespace Infragistics.Win.UltraWinSchedule
{
	using System;
	using System.IO;
	using System.Security;
	using System.Text;
	using System.Drawing;
	using System.Windows.Forms;
	using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.Drawing.Drawing2D;
    using System.Globalization;
    using System.Drawing.Design;
    using System.Security.Permissions;
	using Infragistics.Win.UltraWinSchedule.CalendarCombo;
	using Infragistics.Win.UltraWinSchedule.MonthViewMulti;
	using KeyActionMappings = Infragistics.Win.UltraWinSchedule.CalendarCombo.KeyActionMappings;

	#region UltraCalendarCombo Class

	/// <summary>
	/// A control which is used to display a dropdown by which the user can select a date.
	/// </summary>
	[LicenseProvider(typeof(Infragistics.Shared.UltraLicenseProvider))]
	[ToolboxBitmap(typeof(UltraCalendarCombo))]
	[UltraLicense("CalendarCombo")]
	[DefaultProperty("Value")]
	[DefaultEvent("BeforeDropDown")]
	[Designer(typeof(UltraCalendarComboDesigner),typeof(System.ComponentModel.Design.IDesigner))]
	public partial class UltraCalendarCombo : 
		UltraMonthViewMultiBase, 
		Infragistics.Shared.IUltraLicensedComponent,
        IProvidesEmbeddableEditor
	{
		#region Private Variables

		#region Class Members

		// The minimum height of the combo
		// 
		private const int		minHeight				= 21;

		// default border style of the combo
		// 
		private const UIElementBorderStyle	borderStyleDefault		= UIElementBorderStyle.Inset;

		// default border style of the calendar that appears when the combo is
		// dropped down
		// 
		private const UIElementBorderStyle	borderStyleDropDownDefault	= UIElementBorderStyle.Raised;

		// whether the combo supports a null value because no date has been selected.
		// 
		private const bool					allowNullDefault			= true;

		// whether the combo closes up when the user has finished his selections.
		// 
		private const bool					autoCloseUpDefault			= true;

		// whether the combo sizes itself to fit its contents
		// 
		private const bool					autoSizeDefault				= true;

		// the format in which the text part should be displayed because the value of the combo
		// has been changed.
		// 
		private const string				formatDefault				= "d"; // short date

		// whether to align the calendar to the right or the left of the combo
		// when it is dropped down.
		// 
		private const bool					alignRightDefault			= true;

		// the DateSelectionType that indicates to the combo how it should determine the
		// value of the combo based on the current selection.
		// 
		private const DateSelectionType		dateSelectionTypeDefault	= DateSelectionType.EarliestSelectedDay;

		// the text used in the combo when the value is null.
		// 
		private const string				nullDateLabelDefault		= "(none)";

		// whether the date buttons area is displayed
		// 
		private const bool					dateButtonAreaVisibleDefault= true;

		// whether dates are selected as the user scrolls the active day.
		// 
		private const bool					autoSelectDefault			= true;

		// whether the selection in the calendar is updated as the user scrolls the active day.
		// 
		private const bool					autoSelectionUpdateDefault	= false;

		// whether the combo is readonly or not.
		// 
		private const bool					readOnlyDefault				= false;

		// whether spin buttons are visible.
		// 
		private const bool					spinButtonsVisibleDefault	= false;

		// what an up/down arrow does.
		// 
		private const SpinIncrementUnit		spinButtonIncrementDefault	= SpinIncrementUnit.Days;

		// the amount the date will be decremented or incremented by when the spin buttons are clicked.
		// 
		private const int					spinButtonIncrementValueDefault = 1;

		// whether the edit context menu is used.
		// 
		private const bool					useEditContextMenuDefault	= false;

		// the default value
		// 
		private static object					dateValueDefault = DateTime.Today;

		// the current value of the combo.
		// 
		private object					dateValue;

		// the padding that is applied to text that is displayed in the combo's editor.
		// 
		private static readonly Size textPaddingDefault = new Size( -1, -1);

		#endregion // Class Members
        
        #region ObjectModel

        // Events
        private BeforeDisplayDayToolTipEventHandler            onBeforeDisplayDayToolTipHandler;
        private BeforeMonthScrollEventHandler                onBeforeMonthScrollHandler;
        private EventHandler                                    onAfterMonthScrollHandler;
        private EventHandler                                    onVisibleMonthsChangedHandler;
        private BeforeDisplayMonthPopupEventHandler            onBeforeDisplayMonthPopupHandler;
        private AfterDisplayMonthPopupEventHandler            onAfterDisplayMonthPopupHandler;
        private CancelEventHandler                             onBeforeDropDownHandler;
        private EventHandler                                    onAfterDropDownHandler;
        private EventHandler                                    onAfterCloseUpHandler;
        private ValidationErrorEventHandler                    onValidationErrorHandler;
        private BeforeSpinEventHandler                        onBeforeSpinHandler;
        private AfterSpinEventHandler                        onAfterSpinHandler;
        private EventHandler                                    onValueChangedHandler;
        private AfterCalendarComboPerformActionEventHandler 
                                            onAfterPerformActionHandler;
        private BeforeCalendarComboPerformActionEventHandler 
                                            onBeforePerformActionHandler;

        // the license for this control
		//
		private Infragistics.Shared.UltraLicense			license										= null;

		// the UI element of the control
		//
		private UltraCalendarComboUIElement					controlUIElement							= null;

		// the UI element of the drop-down part
		// 
		private UltraCalendarDropDownUIElement				calendarDropDownUIElement					= null;
		private UltraCalendarDropDownControl				calendarDropDownControl						= null;

		// the event handler that is hooked up to the CloseUp event of the underlying
		// calendar control.
		// 
		private EventHandler								calendarCloseUpHandler					= null;

		// the Day that was the last active day.
		//
		private Day											oldActiveDay							= null;

		// a counter to synchronize with the drop-down's uielements
		//
		private int											dropDownMetricsVersion		= int.MinValue + 1;

		// a variable to store the value and selection that were present before the user
		// dropped down the combo's picker-portion
		//
		private object										preDropDownValue					= null;
		private Infragistics.Win.UltraWinSchedule.SelectedDateRanges	preDropDownSelection			= null;

		// appearance object and related variables used to represent the combo's appearance properties
		//
		private AppearanceHolder							appearance								= null;
		private UIElementBorderStyle						borderStyle								= UIElementBorderStyle.Default;
		private UIElementBorderStyle						borderStyleDropDown						= UIElementBorderStyle.Default;
		private AppearanceHolder							dropDownAppearance						= null;
		private AppearanceHolder							dateButtonAppearance					= null;
		private AppearanceHolder							dateButtonAreaAppearance				= null;

		// variables to hold our public properties
		//
		private bool										allowNull								= allowNullDefault;
		private bool										autoCloseUp								= autoCloseUpDefault;
		private bool										autoSize								= autoSizeDefault;
		private string										format									= formatDefault;
		private bool										alignRight								= alignRightDefault;
		private DateSelectionType							dateSelectionType						= dateSelectionTypeDefault;
		private string										nullDateLabel							= nullDateLabelDefault;
		private DateButtonsCollection						dateButtons								= null;
		private bool										dateButtonAreaVisible					= dateButtonAreaVisibleDefault;
		private bool										autoSelect								= autoSelectDefault;
		private bool										autoSelectionUpdate						= autoSelectionUpdateDefault;
		private bool										readOnly								= readOnlyDefault;
		private int											nonAutoSizeHeight						= 0;
		private Size										textPadding								= textPaddingDefault;
		private CalendarComboEventManager					eventManager							= null;
        
		private KeyActionMappings							keyActionMappings						= null;
		private bool										spinButtonsVisible						= spinButtonsVisibleDefault;
		private SpinIncrementUnit							spinButtonIncrement						= spinButtonIncrementDefault;
		private int											spinButtonIncrementValue				= spinButtonIncrementValueDefault;
		private bool										useEditContextMenu						= useEditContextMenuDefault;

		// the Text portion has been changed externally
		//
		private bool										isTextDirty								= false;
		private System.Globalization.DateTimeFormatInfo		dateTimeFormatInfo						= null;

		// whether the date buttons have been initialized
		//
		private bool										dateButtonsInitialized					= true;

		private EmbeddableEditorBase						editor									= null;
        // A copy of the editor for use when the Editor is not assigned to the control.
        // The Editor can be assigned to the UIElement if that this control is not the only
        // control being used for the edit session.
        private EmbeddableEditorBase                        editorCopy                              = null;

		private EmbeddableEditorOwnerBase					embeddableOwner							= null;
        
        private EventHandler                                editorValueChangedEventHandler          = null;
        private System.Windows.Forms.KeyEventHandler        editorKeyDownEventHandler               = null;
        private System.Windows.Forms.KeyPressEventHandler   editorKeyPressEventHandler              = null;
        private System.Windows.Forms.KeyEventHandler        editorKeyUpEventHandler                 = null;

        private bool dontEnterEditModeOnFocus = false;

        // The selection start and length are cached when the edit mode is exited so that
        // a subsequent edit mode respects the previously set selection instead of resetting
        // back to the default.
        //
        private int                                         cachedSelectionStart    = -1;
        private int                                         cachedSelectionLength   = -1;

		#endregion // ObjectModel

		#endregion // Private Variables

		#region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="UltraCalendarCombo"/> class.
        /// </summary>
        public UltraCalendarCombo()
		{
			// create the embeddable owner
			//
			this.CreateEmbeddableOwner();

			// set the license for the control
			try
			{
				this.license = LicenseManager.Validate( typeof( UltraCalendarCombo ), this ) as Infragistics.Shared.UltraLicense;
			}
			catch ( System.IO.FileNotFoundException )
			{
			}

			this.SetStyle( ControlStyles.StandardDoubleClick, true );

			this.SetStyle( ControlStyles.ResizeRedraw, true );			// resize redraw by default

            this.MonthSizeInfo = new UltraCalendarCombo.ComboMetricsClass( this );
            
            // The drop-down control has to exist before metrics are calculated, because sizing
            // reads it.
            this.MonthCalendarControl                   = this.CalendarDropDownControl;

            // Set the default value after everything has been initialized but before we
            // hook up to prop change notifications.
            this.Value                                  = dateValueDefault;

            // Tell the drop-down something's changed
            //
            this.MetricsChanged();

            // Update the drop-down's size
            //
            this.CalendarDropDownControl.Size = this.MonthSizeInfo.SizeToShowAllMonths;

            // The editor's key events are routed through the combo so that KeyActionMappings and
            // user handlers see keystrokes typed into the text box.
            this.Editor.ValueChanged += this.EditorValueChangedEventHandler;
            this.Editor.KeyDown += this.EditorKeyDownEventHandler;
            this.Editor.KeyPress += this.EditorKeyPressEventHandler;
            this.Editor.KeyUp += this.EditorKeyUpEventHandler;
            // The selection is cached before each exit so that OnEnter can restore it on the next
            // entry.
            this.Editor.BeforeExitEditMode += new BeforeExitEditModeEventHandler(OnEditorBeforeExitEditMode);
            // Clearing this flag arranges for the default Today button to be added once the
            // control is created, unless BeginInit runs first.
            this.dateButtonsInitialized = false;
		}
		
        #endregion // Constructor

		#region BeginInit
		/// <summary>
		/// Called when the BeginInit method is called after the control has been created.
		/// </summary>
        protected override void OnBeginInit()
		{
			// defer initialization of buttons until everything else is set
			//
			this.dateButtonsInitialized = true;

			base.OnBeginInit();
		}
		#endregion

		#region EndInit
		/// <summary>
		/// Called when the EndInit method is called when initialization is complete for the control.
		/// </summary>
		protected override void OnEndInit()
		{
			base.OnEndInit();
        }
		#endregion

		#region Object Model

		#region About

		/// <summary>
		/// Displays the about dialog.
		/// </summary>
		[
		EditorBrowsable( EditorBrowsableState.Never ),
		Infragistics.Shared.LocalizedDescription("LD_UltraCalendarCombo_P_About"),
		Infragistics.Shared.LocalizedCategory("LC_Design"),
		Editor( typeof( Infragistics.Shared.AboutDialogEditor ), typeof( UITypeEditor )),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		DesignOnly(true),
		ParenthesizePropertyName(true)
		]
		public object About
		{
			get
			{
				return null;
			}
        }
		#endregion

		#region License

		Infragistics.Shared.UltraLicense Infragistics.Shared.IUltraLicensedComponent.License
		{
			get
			{
				return this.license;
			}
		}

		#endregion

		#region ControlUIElement

		/// <summary>
		/// Returns the main UI element of the control.
		/// </summary>
		protected override ControlUIElementBase ControlUIElement
		{
			get
			{
				if ( null == this.controlUIElement )
				{
					this.controlUIElement = new UltraCalendarComboUIElement( this );
				}

				return this.controlUIElement;
			}
		}
		#endregion

		#region OnSubObjectPropChanged

		/// <summary>
		/// Called when a property of a subobject changes.
		/// </summary>
		/// <param name="propChangeInfo">The object containing the details of the change</param>
		protected override void OnSubObjectPropChanged( Infragistics.Shared.PropChangeInfo propChangeInfo )
		{
			base.OnSubObjectPropChanged (propChangeInfo);

			// if any property of the date buttons changes, then we should notify
			// the drop-down control to re-layout and re-sizes, and to dirty its
			// child elements.
			//
			if ( 
				propChangeInfo.PropId is PropertyIds &&
				(PropertyIds)propChangeInfo.PropId == PropertyIds.DateButton )
			{
				// do not handle changes of the date in these conditions
				//
				if ( null != propChangeInfo.Trigger &&
					propChangeInfo.Trigger.PropId is PropertyIds )
				{
					PropertyIds subpropid = (PropertyIds)propChangeInfo.Trigger.PropId;
				
					if ( subpropid == PropertyIds.Date ||
						subpropid == PropertyIds.DateButtonAction ||
						subpropid == PropertyIds.DateButtonType ||
						subpropid == PropertyIds.ToolTip )
					{
						// These date button properties do not change button size, so no re-layout
						// is needed.
						return;
					}
				}

				this.DropDownMetricsChanged();
				this.CalendarDropDownControl.Size = this.RequiredDropDownSize;
				this.CalendarDropDownUIElement.DirtyChildElements();
			}
			else
			{
				// do we tell the control to invalidate?
				//
				bool bShouldDirtyDropDown = ( null == propChangeInfo.Trigger || null != propChangeInfo.FindPropId(AppearancePropIds.FontData) );

				// check if the object that changed is the dropdown or datebutton appearance
				//
				if ( this.HasDateButtonAppearance && 
					propChangeInfo.Source == this.DateButtonAppearance || 
					this.HasDateButtonAreaAppearance && 
					propChangeInfo.Source == this.DateButtonAreaAppearance )
				{
					if ( bShouldDirtyDropDown )
					{
						// if the display metrics change, we have to invalidate the drop-down
						//
						this.DropDownMetricsChanged();
						this.CalendarDropDownControl.Size = this.RequiredDropDownSize;
						this.CalendarDropDownUIElement.DirtyChildElements();
					}
					else if ( this.DroppedDown )
					{
						// otherwise invalidate the drop-down only
						//
						this.CalendarDropDownUIElement.Invalidate();
					}
				}
				else
				{
					// tell the control to update metrics
					//
					if ( bShouldDirtyDropDown )
					{
						this.MetricsChanged();
						this.AdjustSizeIfPossible();
					}
						// otherwise we need to invalidate the drop-down if that's what
						// the properties of the appearances have changed
						//
					else if ( this.DroppedDown )
					{
						this.CalendarDropDownUIElement.Invalidate();
					}

					if ( this.HasAppearance && 
						propChangeInfo.Source == this.appearance.RootAppearance )
					{
						this.ControlUIElement.Invalidate();
					}

				}
			}


			object source = propChangeInfo.Source;
		
			// if the source of the change was the combo's subobjects then forward
			// the prop change appropriately.
			//
			if ( source == this.dateButtons )
			{
				this.NotifyPropChange(PropertyIds.DateButton, propChangeInfo);
			}
			else if ( this.HasAppearance && source == appearance.RootAppearance )
			{
				this.NotifyPropChange(PropertyIds.Appearance, propChangeInfo);
			}
			else if ( this.HasDateButtonAppearance && source == this.dateButtonAppearance.RootAppearance )
			{
				this.NotifyPropChange(PropertyIds.DateButtonAppearance, propChangeInfo);
			}
			else if ( this.HasDateButtonAreaAppearance && source == this.dateButtonAreaAppearance.RootAppearance )
			{
				this.NotifyPropChange(PropertyIds.DateButtonAreaAppearance, propChangeInfo);
			}
			else if ( this.HasDropDownAppearance && source == this.dropDownAppearance.RootAppearance )
			{
				this.NotifyPropChange(PropertyIds.DropDownAppearance, propChangeInfo);
			}
			else if ( this.HasMonthPopupAppearance && source == this.GetRootAppearance(MonthPopupAppearance) )
			{
				this.NotifyPropChange(PropertyIds.MonthPopupAppearance, propChangeInfo);
			}
			else if ( this.HasScrollButtonAppearance && source == this.GetRootAppearance(ScrollButtonAppearance) )
			{
				this.NotifyPropChange(PropertyIds.ScrollButtonAppearance, propChangeInfo);
			}
			else if ( source == this.Appearances )
			{
				this.NotifyPropChange(PropertyIds.Appearances, propChangeInfo);
			}
		}

		private AppearanceBase GetRootAppearance( AppearanceBase appearance )
		{
			if ( appearance is Appearance )
				return appearance;
			else if ( appearance is LinkedAppearance )
			{
				LinkedAppearance linked = (LinkedAppearance)appearance;
				return linked.RootAppearance;
			}
			else
				return null;
		}

		#endregion // OnSubObjectPropChanged

		#region OnCalendarInfoAttach

		/// <summary>
		/// Called when the control is associated with a new UltraCalendarInfo instance
		/// </summary>
		/// <param name="newInfo">The new UltraCalendarInfo instance</param>
		/// <param name="oldInfo">The previous UltraCalendarInfo instance</param>
		protected override void OnCalendarInfoAttach(UltraCalendarInfo newInfo, UltraCalendarInfo oldInfo)
		{
			base.OnCalendarInfoAttach(newInfo, oldInfo);

			if ( newInfo != null )
				this.oldActiveDay = this.CalendarInfo.ActiveDay;
			else
				this.oldActiveDay = null;

			if ( newInfo == null )
				return;

			this.MetricsChanged();
			this.VisibleMonths.Reset();
			this.AdjustSizeIfPossible();

			if ( newInfo != null )
			{
				this.VerifyDateButtonsEnabled();
				this.VerifyScrollButtonsEnabled();
				this.VerifySpinButtonsEnabled();
			}
		}
		#endregion

		#region OnCalendarLookAttach

		/// <summary>
		/// Called when the UltraCalendarLook is associated with the control
		/// </summary>
		/// <param name="newLook">The new UltraCalendarLook instance</param>
		/// <param name="oldLook">The previous UltraCalendarLook instance</param>
		protected override void OnCalendarLookAttach (UltraCalendarLook newLook, UltraCalendarLook oldLook)
		{
			base.OnCalendarLookAttach (newLook, oldLook);
            
			if ( newLook == null )
				return;

			this.MetricsChanged();
			this.AdjustSizeIfPossible();

			this.CalendarDropDownUIElement.DirtyChildElements( this.DroppedDown );
		}
		#endregion

		#region CalendarInfoChanged

		/// <summary>
		/// Called when the properties of the associated UltraCalendarInfo object change notifying the control.
		/// </summary>
		/// <param name="sender">The object that sent the notification.</param>
		/// <param name="e">An instance of the CalendarInfoChangedEventArgs class describing the event</param>
        protected override void CalendarInfoChanged( object sender, CalendarInfoChangedEventArgs e )
        {
            base.CalendarInfoChanged( sender, e );

			if (this.IsDisposed)
				return;

			// if the change was to an enabled property of a month, day of week etc. or 
			// the day itself or its associated objects then just check to make sure
			// that the date buttons are still enabled
			//
			Infragistics.Shared.PropChangeInfo trigger = e.PropChangeInfo.FindPropId(PropertyIds.Enabled);
			if ( null != trigger )
			{
				// Enabled changes on date objects affect only which date buttons can be used.
				// There is no need to re-measure.
				Type subType = trigger.Source.GetType();
				if ( subType == typeof(Day) ||
					subType == typeof(Month) || 
					subType == typeof(Week) || 
					subType == typeof(Year) || 
					subType == typeof(MonthOfYear) || 
					subType == typeof(WeekOfYear) || 
					subType == typeof(DayOfYear) || 
					subType == typeof(DayOfMonth) || 
					subType == typeof(DayOfWeek) )
				{
					if ( this.DroppedDown )
					{
						this.VerifyDateButtonsEnabled();
						this.CalendarDropDownUIElement.Invalidate();
					}

					return;
				}
			}

			if ( e.PropChangeInfo.PropId is PropertyIds )
			{
				// changes made directly to these collections are handled here
				//
				if ( null == e.PropChangeInfo.Trigger ||
					 null == e.PropChangeInfo.Trigger.Trigger )
				{
					switch ( (PropertyIds)e.PropChangeInfo.PropId )
					{
						case PropertyIds.YearsList:
							base.MetricsChanged();
							this.DropDownMetricsChanged();
							this.VisibleMonths.Reset();
							this.CalendarDropDownUIElement.DirtyChildElements(this.DroppedDown);
							return;
						case PropertyIds.DaysOfWeek:
							this.MetricsChanged();
							this.AdjustSizeIfPossible();
							if ( this.DroppedDown )
							{
								this.CalendarDropDownUIElement.Invalidate();
							}
							return;
						case PropertyIds.DaysOfMonth:
						case PropertyIds.DaysOfYear:
						case PropertyIds.MonthsOfYear:
						case PropertyIds.WeeksOfYear:
							this.CalendarDropDownUIElement.Invalidate();
							return;
					}
				}
			}

			if ( e.PropChangeInfo.PropId is PropertyIds )
			{
				PropertyIds propId = (PropertyIds)e.PropChangeInfo.PropId;

				switch ( propId )
				{
					case PropertyIds.MinDate:
					case PropertyIds.MaxDate:
						this.VerifyDateButtonsEnabled();
						this.VerifyScrollButtonsEnabled();
						this.VerifySpinButtonsEnabled();
						this.CalendarDropDownUIElement.Invalidate();
						break;

					case PropertyIds.DaysOfWeek:
						if ( null != e.PropChangeInfo.FindPropId(PropertyIds.Visible) )
						{
							// a change in the visibility of a day of week can change the
							// metrics of the months
							//
							this.VerifyDateButtonsEnabled();
							this.MetricsChanged();
							this.AdjustSizeIfPossible();
						}
						else if ( null != e.PropChangeInfo.FindPropId(PropertyIds.LongDescription) )
						{
							// only update if the long description is used
							//
							if ( this.DayOfWeekCaptionStyle != DayOfWeekCaptionStyle.ShortDescription )
							{
								this.MetricsChanged();
								this.AdjustSizeIfPossible();
							}
						}
						else if ( null != e.PropChangeInfo.FindPropId(PropertyIds.ShortDescription) )
						{
							// only update if the short description is used
							//
							if ( this.DayOfWeekCaptionStyle == DayOfWeekCaptionStyle.ShortDescription )
							{
								this.MetricsChanged();
								this.AdjustSizeIfPossible();
							}
						}
						else if ( null == e.PropChangeInfo.Source )
						{
							// there was a general notification about the collection
							//
							this.MetricsChanged();
							this.AdjustSizeIfPossible();
						}

						break;

					case PropertyIds.FirstDayOfWeek:
						this.MetricsChanged();
						this.VisibleMonths.Reset();
						this.CalendarDropDownUIElement.DirtyChildElements ();
						break;

					case PropertyIds.MonthsOfYear:
						if ( null != e.PropChangeInfo.FindPropId(PropertyIds.LongDescription) || 
							null != e.PropChangeInfo.FindPropId(PropertyIds.ShortDescription) )
						{
							this.MetricsChanged();
							this.AdjustSizeIfPossible();
						}

						break;

					case PropertyIds.WeekRule:
						this.MetricsChanged();
						this.VisibleMonths.Reset();
						this.CalendarDropDownUIElement.DirtyChildElements ();
						break;

					case PropertyIds.Appointments:
					case PropertyIds.Holidays:
					case PropertyIds.Notes:
					case PropertyIds.DataBindingsForAppointments:
						// activity only affects the display if days with activity look different
						//
						if ( this.CalendarLook.HasDayWithActivityAppearance )
							this.CalendarDropDownUIElement.Invalidate();
						break;

					case PropertyIds.LongDescription:
					case PropertyIds.ShortDescription:
						this.MetricsChanged();
						this.AdjustSizeIfPossible();
						break;

					case PropertyIds.CalendarInfoStreamer:
						// de-associate from the pivot
						//
						this.PivotItem = null;

						this.oldActiveDay = null;
						this.MetricsChanged();
						this.VisibleMonths.Reset();
						this.AdjustSizeIfPossible();
						this.CalendarDropDownUIElement.DirtyChildElements ( true );
						break;

					case PropertyIds.ActiveDay:
						// Only the day elements for the old and new active day are repainted. If
						// the new active day is not shown, its month is scrolled into view
						// instead.
						if ( DropDownManager.IsDroppedDown(this) )
						{
							
							if ( null != this.oldActiveDay )
							{
								UIElement elem = this.CalendarDropDownUIElement.GetDescendant(typeof(Infragistics.Win.UltraWinSchedule.MonthViewMulti.DayUIElement), this.oldActiveDay);
								if ( elem != null )
									elem.Invalidate();
							}
						
							if ( null != this.CalendarInfo.ActiveDay )
							{
								UIElement elem = this.CalendarDropDownUIElement.GetDescendant(typeof(Infragistics.Win.UltraWinSchedule.MonthViewMulti.DayUIElement), this.CalendarInfo.ActiveDay);
								if ( elem == null )
									this.InternalEnsureVisible(this.CalendarInfo.ActiveDay.Month);
								else
									elem.Invalidate();
							}

						}

						// The active day is remembered even while closed, so the next change
						// repaints the right old element.
						this.oldActiveDay = this.CalendarInfo.ActiveDay;

						this.ControlUIElement.Invalidate();

						break;

					case PropertyIds.SelectedDays:
						if ( this.AutoSelectionUpdate || this.Editor.IsDroppedDown || this.EditorCopy.IsDroppedDown )
						{
							// An empty selection clears the value to null, whatever AllowNull is
							// set to. IsDateValid then accepts or rejects it.
							if ( this.CalendarInfo.SelectedDateRanges.SelectedDaysCount == 0 )
								this.SetAppropriateValue(DBNull.Value);
							else
							{
								// The first range's start or end is chosen by DateSelectionType.
								DateTime date = DateTime.Today;

								if ( null != this.CalendarInfo.SelectedDateRanges && this.CalendarInfo.SelectedDateRanges.Count > 0 )
								{
									if ( this.DateSelectionType == DateSelectionType.EarliestSelectedDay )
										date = this.CalendarInfo.SelectedDateRanges[0].StartDate;
									else
										date = this.CalendarInfo.SelectedDateRanges[0].EndDate;
								}

								bool bUpdateValue = false;
								// With a null current value, any selected date counts as a change.
								if ( dateValue != DBNull.Value && dateValue != null )
									bUpdateValue = ((DateTime)dateValue) != date;

								// override if we are editing
								//
								if ( this.EditorCopy.IsInEditMode )
									bUpdateValue = true;

								// GetCalculatedDateValue can replace the date with the earliest
								// selected day or the last selected day. It returns false when
								// nothing is selected, and then the value is left alone.
								bool canDisplayValue = this.GetCalculatedDateValue(ref date);

								// if we are using the date portion of the calendar then forget
								// the old time for now
								//
								if ( canDisplayValue && ( dateValue == DBNull.Value || dateValue == null || ( dateValue != DBNull.Value && bUpdateValue != false ) ) )
								{	
									// keep the time portion of the text that is being edited
									// 
									CalendarComboEditor comboEditor = this.Editor as CalendarComboEditor;
									object obj = null;
									EmbeddableEditorOwnerBase owner = null;
									object context = null;

									if ( ! this.Editor.IsInEditMode ) 
									{
										owner = this.EmbeddableOwner;
										context = null;
									}
									else 
									{
										owner = this.Editor.ElementBeingEdited.Owner;
										context = this.Editor.ElementBeingEdited.OwnerContext;
									}

									obj = comboEditor.GetDateFromTextBoxText( owner, context );
									
									// The time of day in the current text is kept. Only the
									// calendar date changes. When the text does not parse, the
									// time comes from the selected date.
									int hour   = obj is DateTime ? ( (DateTime)obj ).Hour   : date.Hour;
									int minute = obj is DateTime ? ( (DateTime)obj ).Minute : date.Minute;
									int second = obj is DateTime ? ( (DateTime)obj ).Second : date.Second;
									date = new DateTime( date.Year, date.Month, date.Day, hour, minute, second );

									this.SetAppropriateValue(date);
								}

							}
						}

						if ( this.Editor.IsDroppedDown )
						{
							this.CalendarDropDownUIElement.Invalidate();
						}
						else if ( this.EditorCopy.IsDroppedDown )
						{
							this.CalendarDropDownUIElement.Invalidate();
						}
						
						break;

					case PropertyIds.SelectTypeDay:
						// the selection strategy has to be recreated
						//
						this.SelectionStrategy = null;
						break;

					default:
						this.MetricsChanged();
						this.CalendarDropDownUIElement.DirtyChildElements ();
						break;
				}
			}
			else
			{
				this.MetricsChanged();
				this.CalendarDropDownUIElement.DirtyChildElements ();
			}
		}
		#endregion

		#region CalendarLookChanged

		/// <summary>
		/// Called when the associated UltraCalendarLook object notifies the control about a property change.
		/// </summary>
		/// <param name="sender">The object that sent the notification.</param>
		/// <param name="e">An instance of the CalendarLookChangedEventArgs class describing the event</param>
		/// <remarks>
		/// <p class="body">This method is invoked when a property exposed by the UltraCalendarLook class has changed.</p>
		/// </remarks>
        protected override void CalendarLookChanged( object sender, CalendarLookChangedEventArgs e )
        {
			if ( e.PropChangeInfo.PropId is PropertyIds && 
				(PropertyIds)e.PropChangeInfo.PropId == PropertyIds.ViewStyle )
			{
				if ( null != this.UIElement )
				{
					this.UIElement.DirtyChildElements();
				}
			}

			// only the drop-down is affected so we only need to do something if we're dropped down
			//
            if ( !this.DroppedDown )
                return;

			if ( !(e.PropChangeInfo.PropId is PropertyIds) )
				return;

			// With no visible months, or a hidden control, there are no elements to refresh.
			if ( this.VisibleMonths.Count == 0 || !this.Visible )
				return;

			PropertyIds propId = (PropertyIds)e.PropChangeInfo.PropId;

			switch ( propId )
			{
				// appearances that are not displayed in the drop-down are ignored
				case PropertyIds.AllDayEventAppearance:
				case PropertyIds.SelectedNoteAppearance:
				case PropertyIds.AppointmentAppearance:
				case PropertyIds.HolidayAppearance:
				case PropertyIds.NoteAppearance:
				case PropertyIds.SelectedAppointmentAppearance:
				case PropertyIds.SelectedHolidayAppearance:
					return;

				case PropertyIds.AlternateMonthAppearance:
				case PropertyIds.AlternateMonthDayAppearance:
				case PropertyIds.AlternateMonthHeaderAppearance:
					if ( !this.UseAlternateMonthAppearances )
						return;
					break;

				case PropertyIds.TrailingDayAppearance:
					if ( !this.TrailingDaysVisible )
						return;

					{
						UIElement firstElement = this.VisibleMonths[0].UIElement;

						if ( null != firstElement )
							firstElement.Invalidate();

						// Trailing days can only appear in the first and last visible months, so
						// only those two are repainted.
						if ( this.VisibleMonths.Count > 0 )
						{
							UIElement lastElement = this.VisibleMonths[this.VisibleMonths.Count - 1].UIElement;

							if ( null != lastElement )
								lastElement.Invalidate();
						}
					}

					return;

				case PropertyIds.TodayAppearance:
				{
					Day day = CalendarInfo.GetDay(System.DateTime.Today, true);
					UIElement elem = this.CalendarDropDownUIElement
						.GetDescendant(typeof(Infragistics.Win.UltraWinSchedule.MonthViewMulti.DayUIElement), day);
					if ( elem != null )
						elem.Invalidate();

					return;
				}
			}

			// We shouldn't resolve attributes from the root day appearance if the property
			// that changed would never use the root. This applies to the header appearances.
			//
			if ( propId == PropertyIds.MonthHeaderAppearance || 
				propId == PropertyIds.AlternateMonthHeaderAppearance ||
				propId == PropertyIds.YearLook || 
				propId == PropertyIds.MonthsOfYearLook )
			{
				// Header appearance changes need new metrics only when caption layout properties
				// change. Other changes need only a repaint.
				Infragistics.Shared.PropChangeInfo changeInfo = e.PropChangeInfo.FindPropId(PropertyIds.MonthHeaderAppearance);

				if ( null == changeInfo )
				{
					if ( PropertyIds.AlternateMonthHeaderAppearance == (PropertyIds)e.PropChangeInfo.PropId )
						changeInfo = e.PropChangeInfo;
					else
					{
						changeInfo = e.PropChangeInfo.FindPropId(PropertyIds.HeaderAppearance);
						
						// if it isn't the month header appearance then ignore it
						if ( null != changeInfo && changeInfo.Source.GetType() != typeof(MonthLook) )
							changeInfo = null;
					}
				}

				// check for the caption style
				//
				if ( null != changeInfo )
				{
					changeInfo = changeInfo.Trigger;

					if ( null == changeInfo ||
						null != changeInfo.FindPropId(AppearancePropIds.CaptionStyle) ||
						null != changeInfo.FindPropId(AppearancePropIds.CaptionAppearanceState) ||
						null != changeInfo.FindPropId(AppearancePropIds.CaptionOptions) ||
						null != changeInfo.FindPropId(AppearancePropIds.MultiCaptionOptions) ||
						null != changeInfo.FindPropId(AppearancePropIds.MultiCaptionVerticalAlign) )
					{
						this.MetricsChanged();
						this.CalendarDropDownUIElement.DirtyChildElements();
						return;
					}
				}
			}

			this.CalendarDropDownUIElement.Invalidate();		

		}
		#endregion

		#region ShouldCalendarReceiveFocus

		/// <summary>
		/// Called to return whether the calendar should receive focus when the control gets focus.
		/// </summary>
		protected override bool ShouldCalendarReceiveFocus() { return false; }
		#endregion // ShouldCalendarReceiveFocus

		#region OnSelectionMouseUp

        /// <summary>
        /// Called when the mouse button is released while in the calendar control.
        /// </summary>
        /// <param name="msginfo">Details about the mouse activity.</param>
        protected override void OnSelectionMouseUp(ref MouseMessageInfo msginfo)
		{
			if ( this.AutoCloseUp )
			{
				this.CloseUp();
			}
		}

		#endregion

        #region MetricsChanged
        /// <summary>
        /// Called when the metrics for the control need to be recalculated.
        /// </summary>
        protected override void MetricsChanged()
		{
			Size originalMonthSize = this.MonthDimensionsResolved;

			base.MetricsChanged ();
			this.DropDownMetricsChanged();

			// A change in the month grid dimensions invalidates the visible months collection, so
			// it is rebuilt rather than just repainted.
			if (  originalMonthSize != this.MonthDimensionsResolved )
			{
				this.VisibleMonths.Reset();
				this.CalendarDropDownUIElement.DirtyChildElements();
			}
			else
				this.CalendarDropDownUIElement.Invalidate();
		}
		#endregion // MetricsChanged

        #region AdjustSizeIfPossible
        /// <summary>
        /// Adjust size handler.
        /// </summary>
        protected override void AdjustSizeIfPossible()
		{
			Size originalSize = this.CalendarDropDownControl.Size;
			this.CalendarDropDownControl.Size = this.MonthSizeInfo.SizeToShowAllMonths;

			// Resizing the drop-down changes the metrics, so they are recalculated before the
			// months are checked.
			if (originalSize != this.CalendarDropDownControl.Size )
				this.MetricsChanged ();

			Size monthSize = this.MonthDimensionsResolved;
			// The visible months must match the grid. For example, a 2 by 1 grid needs exactly 2
			// visible months.
			if ( this.VisibleMonths.Count != monthSize.Width * monthSize.Height )
				this.VisibleMonths.Reset();
			
			// *then* draw it
			this.CalendarDropDownUIElement.Invalidate();
		}
		#endregion //AdjustSizeIfPossible

        #region CalendarControlBorderStyleResolved
        /// <summary>
        /// Returns a tailord border style for the child calendar control.
        /// </summary>
        /// <returns>The border style that affects the look of the child calendar control.</returns>
        protected override UIElementBorderStyle CalendarControlBorderStyleResolved()
		{
			return this.BorderStyleDropDownResolved;
		}
		#endregion // CalendarControlBorderStyleResolved

        #region InvalidateCalendarControlUIElement
        /// <summary>
        /// Invalidates the DateDisplayControl's UIElement.
        /// </summary>
        protected override void InvalidateCalendarControlUIElement()
		{
			if ( DropDownManager.IsDroppedDown(this) )
				this.CalendarDropDownUIElement.Invalidate();
		}
		#endregion // InvalidateCalendarControlUIElement

        #region DirtyCalendarElements
        /// <summary>
        /// Invalidates the DateDisplayControl's UIElements forcing them to rebuild themselves.
        /// </summary>
        protected override void DirtyCalendarElements()
		{
			this.CalendarDropDownUIElement.DirtyChildElements();
		}
		#endregion // DirtyCalendarElements

		#region VerifyScrollButtonsEnabled

		/// <summary>
		/// Called when it is necessary to verify the visible state of the scroll buttons.
		/// </summary>
		protected override void VerifyScrollButtonsEnabled()
		{
			if ( !this.ScrollButtonsVisible )
				return;

			if ( !DropDownManager.IsDroppedDown(this) )
				return;

			UIElementsCollection.UIElementEnumerator enumer = this.CalendarDropDownUIElement.ChildElements.GetEnumerator();
			while (enumer.MoveNext())
			{
				UIElement elem = enumer.Current;

				if ( elem is MonthScrollButtonUIElement )
				{
					MonthScrollButtonUIElement scrButton = elem as MonthScrollButtonUIElement;
					scrButton.Enabled = this.CanScroll((System.Windows.Forms.ScrollButton)scrButton.GetContext(typeof(System.Windows.Forms.ScrollButton)));
				}
			}
		}
		#endregion // VerifyScrollButtonsEnabled

		#region Spin

		/// <summary>
		/// Spins the value of the combo up or down based on the current <see cref="DateSelectionType"/> and the <see cref="SpinButtonIncrement"/>
		/// </summary>
		/// <param name="direction">Indicates the direction of the spin</param>
		internal void Spin( System.Windows.Forms.ScrollButton direction )
		{
			// Today is only a placeholder. CanSpin overwrites it with the clamped target date when
			// it returns true.
			DateTime spunValue = DateTime.Today;

			if ( this.CanSpin(direction, ref spunValue) )
			{
				// Handlers see both the current value and the date the spin would produce, and can
				// cancel the spin before anything changes.
				BeforeSpinEventArgs beforeSpinArgs = new BeforeSpinEventArgs(dateValue, spunValue, direction);
				FireEvent(CalendarComboEventIds.BeforeSpin, beforeSpinArgs);
			
				if ( beforeSpinArgs.Cancel )
					return;

				this.SetAppropriateValue(spunValue);

				// In edit mode SetAppropriateValue only pushes the date into the editor, so
				// dateValue and ValueChanged are updated here so that listeners see the spin
				// straight away.
				if ( this.Editor.IsInEditMode )
				{
					// update the value directly while in edit mode
					//
					this.dateValue = spunValue;
					
					// notify of the value change
					this.FireEvent( CalendarComboEventIds.ValueChanged, new EventArgs() );
				}

				// After the value moves, one of the spin buttons may now be at a limit, so the
				// spin button elements are rebuilt.
				this.VerifySpinButtonsEnabled();

				// Notify of the spin
				AfterSpinEventArgs eventArgs = new AfterSpinEventArgs(direction);
				FireEvent(CalendarComboEventIds.AfterSpin, eventArgs);
			}
		}

		#endregion

		#region CanSpin

		/// <summary>
		/// Returns true if the control can be spun up or down based on the current <see cref="DateSelectionType"/> and the <see cref="SpinButtonIncrement"/>
		/// </summary>
		/// <param name="direction">Indicates the direction of the spin</param>
		/// <returns>True if the spin is possible</returns>
		internal bool CanSpin( System.Windows.Forms.ScrollButton direction )
		{
			DateTime newDate = DateTime.Today;
			return this.CanSpin(direction, ref newDate);
		}

		/// <summary>
		/// Returns true if the control can be spun up or down based on the current <see cref="DateSelectionType"/> and the <see cref="SpinButtonIncrement"/>
		/// </summary>
		/// <param name="direction">Indicates the direction of the spin</param>
		/// <param name="newDate">The new date that will be used when spinning.</param>
		/// <returns>True if the spin is possible</returns>
		internal bool CanSpin( System.Windows.Forms.ScrollButton direction, ref DateTime newDate )
		{
			// When another owner drives the edit session through EditorCopy, that owner's
			// read-only state decides. Otherwise the combo's own ReadOnly decides.
			if (this.IsProvidedEditorFullyInEditMode)
			{
				EmbeddableEditorOwnerBase owner = this.EditorCopy.ElementBeingEdited.Owner;

				object context = EditorCopy.ElementBeingEdited.OwnerContext;
				
				if (owner.IsReadOnly(context))
					return false;
			}
			else
			{
				if (this.ReadOnly)
					return false;
			}

			// Outside full edit mode, the stored value is first checked against the limits. The
			// spun date is then computed below.
			if (this.Editor.IsInEditMode == false || this.Editor.IsEnteringEditMode)
			{
				// if the value is not empty ...
				//
				if (this.Value != null)
				{
				DateTime dt = DateTime.Today;
				if ( Value is DateTime )
					dt = (DateTime)Value;
				else if ( Value is string )
					dt = InternalParseDate((Value as string), false);

				// At or past MaxDate only a downward spin is allowed. At or before MinDate only an
				// upward spin is allowed.
				if (dt >= this.CalendarInfo.MaxDate && direction == System.Windows.Forms.ScrollButton.Up ||
					dt <= this.CalendarInfo.MinDate && direction == System.Windows.Forms.ScrollButton.Down)
					return false;
				}
			}

			// A spin operation is allowed if the new value is within the calendar's
			// min / max dates. Spinning up always increases the value and spinning
			// down always decreases it; a null value starts at the opposite end.
			//

			object val							= this.Value is string ? (object)InternalParseDate((string)this.Value, false) : this.Value;
			bool bIsNullOrDBNull				= (null == val) || (DBNull.Value == val);
			bool bIsMovingUp					= direction != System.Windows.Forms.ScrollButton.Down;
			UltraCalendarInfo	ultraCalendarInfo	= this.CalendarInfo;
			// A null value starts at the limit opposite the spin direction. Spinning up from null
			// begins at MinDate and spinning down begins at MaxDate, so the first spin moves one
			// step in from that end. Only the date part is kept; any time of day is dropped before
			// the step is added.
			DateTime valAsDate					= (bIsNullOrDBNull 
													? bIsMovingUp 
														? ultraCalendarInfo.MinDate // initial value is up now, exit at bottom
														: ultraCalendarInfo.MaxDate // initial value is down now, exit at top
													: (DateTime)val).Date;

			// Using val as a bool to save a variable...
			// return false if we are moving up and value is at the high end or 
			// if we are moving down and value is at the low end
			val = ( valAsDate >= ultraCalendarInfo.MaxDate && bIsMovingUp ||
					valAsDate <= ultraCalendarInfo.MinDate && ! bIsMovingUp );
			if ( (bool)val ) // Using val as a bool to save a variable...
			{
				return false;
			}

			// get the increments for the active portion of the calendar
			//
			int increment						= bIsMovingUp ? 1 : -1;
			// From here on, valAsDate is strictly inside the MinDate..MaxDate range for the chosen
			// direction, because a value already at the limit has returned false above.
			DateTime dateResult					= valAsDate;

			try
			{
				switch ( this.SpinButtonIncrement )
				{
					case SpinIncrementUnit.Weeks :
						// One week counts as 7 days. For example, moving down with
						// SpinButtonIncrementValue 2 adds -1 * 2 * 7 = -14 days.
						dateResult = valAsDate.AddDays(increment * this.SpinButtonIncrementValue * 7);
						break;
					case SpinIncrementUnit.Months :
						// AddMonths clamps the day to the length of the target month. Spinning up
						// one month from Jan 31 gives Feb 28 or Feb 29.
						dateResult = valAsDate.AddMonths(increment * this.SpinButtonIncrementValue);
						break;
					case SpinIncrementUnit.Years:
						dateResult = valAsDate.AddYears(increment * this.SpinButtonIncrementValue);
						break;
					default:
						dateResult = valAsDate.AddDays(increment * this.SpinButtonIncrementValue);
						break;
				}
			}
			catch
			{
				// AddDays, AddMonths and AddYears throw when the result would fall outside the
				// range DateTime can hold. In that case the result jumps straight to the calendar
				// limit in the direction of the spin.
				if ( increment < 0 )
					dateResult = ultraCalendarInfo.MinDate;
				else
					dateResult = ultraCalendarInfo.MaxDate;
			}

			// clamp to the max / min dates
			//
			if ( dateResult > ultraCalendarInfo.MaxDate )
				dateResult = ultraCalendarInfo.MaxDate;
			else if ( dateResult < ultraCalendarInfo.MinDate )
				dateResult = ultraCalendarInfo.MinDate;

			// newDate always ends within MinDate..MaxDate. For example, with MaxDate Dec 31,
			// spinning up 10 days from Dec 25 gives Dec 31, not Jan 4.
			newDate = dateResult;
			return true;
		}
		#endregion // CanSpin

		#region InternalSetText
		private void InternalSetText(string newText)
		{
			this.isTextDirty = false;

			if (this.Editor.IsInEditMode)
			{
				CalendarComboEditor calendarEditor = this.Editor as CalendarComboEditor;
				if (null != calendarEditor)
				{
					calendarEditor.TextBox.Text = newText;
				}
			}
		}
        #endregion // InternalSetText

		#region IsDateValid

		/// <summary>
		/// Returns whether the newValue is a valid date.
		/// </summary>
		/// <param name="newValue">The date value to be validated</param>
		/// <param name="fireErrorIfInvalid">Raise the ValidationError event if the value is invalid</param>
		/// <param name="reason">A reference parameter that is set to the corresponding <see cref="DateValidationError"/> enum, in case the specified value was determined to be invalid</param>
		/// <returns>True if the date is valid, false otherwise</returns>
		internal bool IsDateValid(object newValue, bool fireErrorIfInvalid, ref DateValidationError reason)
		{
			// A null, a DBNull or an empty string all mean "no date". Whether that is accepted
			// depends only on AllowNull.
			if ( null == newValue || newValue == DBNull.Value 
				|| (newValue is string 
				&& 0 == ((string)newValue).Length) )
			{
				if ( this.AllowNull )
				{
					// ValueChanged is raised only when the value was not already DBNull, so
					// repeated clears do not raise it again.
					bool bNotify = (this.dateValue != DBNull.Value);

					// In edit mode the text box keeps what the user typed. The null label is
					// written only when not editing.
					if ( !this.Editor.IsInEditMode )
					{
						this.InternalSetText(this.nullDateLabel);
					}

					this.dateValue = DBNull.Value;

					if ( bNotify )
					{
						EventArgs e = new EventArgs();
						FireEvent(CalendarComboEventIds.ValueChanged, e);
					}

					this.ControlUIElement.Invalidate();
				}
				else
				{
					if ( fireErrorIfInvalid )
					{
						this.FireValidationError(newValue, DateValidationError.NullValueNotAllowed);
					}
					reason = DateValidationError.NullValueNotAllowed;
					return false;
				}
			}
			else
			{
				DateTime parsedDate = DateTime.Today;
		
				// If the text does not parse, it is tried again with every letter removed. Text
				// that mixes a date with word labels can still parse this way.
				if ( !this.ParseDate(newValue, ref parsedDate) )
				{
					// remove all alphabetic characters (e.g. parentheses labels) and
					// try parsing again
					char[] dateAsCharAry = newValue.ToString().ToCharArray();
					StringBuilder sb = new StringBuilder();
					
					foreach(char c in dateAsCharAry)
					{
						if (!Char.IsLetter(c))
							sb.Append(c);
					}
					
					if (!this.ParseDate(sb.ToString(), ref parsedDate))
					{
						if ( fireErrorIfInvalid )
						{
							this.FireValidationError(newValue, DateValidationError.UnableToParseValue);
						}
						reason = DateValidationError.UnableToParseValue;
						return false;
					}
				}

				// MinDate and MaxDate are inclusive. Only dates strictly outside them are
				// rejected.
				if ( parsedDate < this.CalendarInfo.MinDate )
				{
					if ( fireErrorIfInvalid )
					{
						this.FireValidationError(newValue, DateValidationError.BeforeMinDate);
					}
					reason = DateValidationError.BeforeMinDate;
					return false;
				}

				if ( parsedDate > this.CalendarInfo.MaxDate )
				{
					if ( fireErrorIfInvalid )
					{
						this.FireValidationError(newValue, DateValidationError.AfterMaxDate);
					}
					reason = DateValidationError.AfterMaxDate;
					return false;
				}

				bool fValueChanged = true;
				// Setting the same date again leaves dateValue untouched and raises no
				// ValueChanged.
				if (this.dateValue is System.DateTime && (System.DateTime)this.dateValue == parsedDate)
				{
					fValueChanged = false;
				}

				if (fValueChanged)
				{
					this.dateValue = parsedDate;
											
					EventArgs e = new EventArgs();
					FireEvent(CalendarComboEventIds.ValueChanged, e);
				}

				// make sure it is visible
				if ( DropDownManager.IsDroppedDown(this) )
				{
					this.InternalEnsureVisible(parsedDate);
				}
			}
			return true;
		}
		#endregion

		#region InternalParseDate

		private DateTime InternalParseDate(string dateString, bool canThrowException)
		{
			try
			{
				// The configured Format is tried first, as an exact pattern, using the resolved
				// culture and allowing surrounding and inner white space.
				return System.DateTime.ParseExact( dateString, this.Format, this.DateTimeFormatInfoResolved, DateTimeStyles.AllowInnerWhite | DateTimeStyles.AllowLeadingWhite | DateTimeStyles.AllowTrailingWhite );
			}
			catch ( Exception )
			{
				// try to parse it as a regular date.
				try
				{		
					// If the exact pattern fails, any date form the culture understands is
					// accepted.
					return DateTime.Parse(dateString, this.DateTimeFormatInfoResolved, DateTimeStyles.AllowInnerWhite | DateTimeStyles.AllowLeadingWhite | DateTimeStyles.AllowTrailingWhite);
				}
				catch ( Exception e )
				{
					// When canThrowException is false, text that cannot be parsed quietly becomes
					// today's date. Callers that need to detect failure must pass true.
					if ( canThrowException )
						throw new FormatException(Infragistics.Shared.SR.GetString("LE_Exception_28"), e);
					else
						return System.DateTime.Today;
				}
			}		
		}
		#endregion

		#region UpdateComboTextFromValue

		/// <summary>
		/// Updates the text of the combo based on the dateValue and the current format pattern
		/// </summary>
		private void UpdateComboTextFromValue()
		{
			object dateValueLocal = dateValue;
			
			if ( null == dateValueLocal || dateValueLocal == DBNull.Value )
				this.InternalSetText(this.nullDateLabel);
			else
			{
				try
				{
                    DateTime dateTimeValue = (DateTime)dateValueLocal;
					
					try
					{
						// Each fallback drops one piece of customization: first the format info,
						// then the custom format, and last both, using the short date pattern "d".
						this.InternalSetText(dateTimeValue.ToString(this.format,this.DateTimeFormatInfo));
					}
					catch ( Exception )
					{
						// the format could still be invalid so use the default format
						//
						try
						{
							this.InternalSetText(dateTimeValue.ToString(this.DateTimeFormatInfo));
						}
						catch ( Exception )
						{
							// the format could still be invalid so use the default format
							//
							try
							{
								this.InternalSetText(dateTimeValue.ToString(this.format));
							}
							catch ( Exception )
							{
								// the format could still be invalid so use the default format
								//
								this.InternalSetText(dateTimeValue.ToString("d"));
							}
						}
					}
				}
				catch ( Exception )
				{
				}
			}

			this.ControlUIElement.Invalidate();
		}
		#endregion

		#region ForwardMessage

		internal enum ForwardableMessages
		{
			KeyDown,
			KeyPress,
			KeyUp,
			Click,
			DoubleClick,
			TextChanged,
			MouseDown,
			MouseMove,
			MouseUp,
			MouseHover,
			MouseWheel
		}

		internal void ForwardMessage(ForwardableMessages message, EventArgs e)
		{
			switch (message)
			{
				case ForwardableMessages.Click:
                    this.OnClick(e);
					break;

				case ForwardableMessages.DoubleClick:
					OnDoubleClick(e);
					break;

				case ForwardableMessages.KeyDown:
					OnKeyDown (e as KeyEventArgs);
					break;

				case ForwardableMessages.KeyPress:
					OnKeyPress (e as KeyPressEventArgs);
                    break;

				case ForwardableMessages.KeyUp:
					OnKeyUp (e as KeyEventArgs);
					break;

				case ForwardableMessages.TextChanged:
					FireEvent (CalendarComboEventIds.TextChanged, e);
					break;

				case ForwardableMessages.MouseDown:
					OnMouseDown (e as MouseEventArgs);
					break;

				case ForwardableMessages.MouseHover:
					OnMouseHover(e);
					break;

				case ForwardableMessages.MouseMove:
					OnMouseMove(e as MouseEventArgs);
					break;

				case ForwardableMessages.MouseUp:
					OnMouseUp(e as MouseEventArgs);
					break;

				case ForwardableMessages.MouseWheel:
					OnMouseWheel(e as MouseEventArgs);
					break;

			}	
		}
		#endregion

		#region IsDateButtonEnabled

		internal bool IsDateButtonEnabled(DateButton db)
		{
			// date buttons cannot be null
			//
			if ( null == db ||
				!db.Visible )
				return false;

			// check the type to see which date to check for selectability
			switch ( db.Type )
			{
				case DateButtonType.ActiveDay:
					
					// if the action is to activate the day just ignore its
					// selectability since activating the day doesn't involve
					// selecting the day.
					//
					if ( db.Action == DateButtonAction.ActivateDay )
						return true;

					// A date button is enabled only when its target date is selectable. The
					// ActivateDay action is exempt because it does not select.
					return CalendarInfo.IsDateSelectable(CalendarInfo.ActiveDay.Date);
				case DateButtonType.MaxDate:

					// if the action is to activate the day just ignore its
					// selectability since activating the day doesn't involve
					// selecting the day.
					//
					if ( db.Action == DateButtonAction.ActivateDay )
						return true;

					return CalendarInfo.IsDateSelectable(CalendarInfo.MaxDate);
				case DateButtonType.MinDate:

					// if the action is to activate the day just ignore its
					// selectability since activating the day doesn't involve
					// selecting the day.
					//
					if ( db.Action == DateButtonAction.ActivateDay )
						return true;

					return CalendarInfo.IsDateSelectable(CalendarInfo.MinDate);
				case DateButtonType.NullDate:
					return this.AllowNull;
				case DateButtonType.Today:
					return CalendarInfo.IsDateSelectable(System.DateTime.Today);
				case DateButtonType.Custom:
				default:
					return CalendarInfo.IsDateSelectable(db.Date);
			}
		}
		#endregion

		#region CalendarControlUIElement

		/// <summary>
		/// Returns the root UI element of the UI elements of the child calendar control.
		/// </summary>
		/// <returns>A reference to the root UI element of the UI elements of the child calendar control.</returns>
        protected internal override ControlUIElementBase CalendarControlUIElement()
        {
            return this.CalendarDropDownUIElement;
        }
        #endregion

		#region ResolveCalendarAppearance

		/// <summary>
		/// Resolves appearance for the drop-down.
		/// </summary>
		/// <param name="appearance">A structure that we need to set the appearance property of.</param>
		/// <param name="requestedProps">The list of appearance properties that is requested</param>
        protected internal override void ResolveCalendarAppearance(
                                                            ref AppearanceData appearance, 
                                                            ref AppearancePropFlags requestedProps)
		{
            if (this.HasDropDownAppearance)
            {
                this.DropDownAppearance.MergeData(ref appearance, ref requestedProps);

                // There is nothing left to resolve, we are done
                if (requestedProps == (AppearancePropFlags)0)
                    return;
            }

            this.ResolveAppearance(ref appearance, ref requestedProps);
            
			// if font size wasn't specified, then use the control's font settings
			if ( false == appearance.HasPropertyBeenSet(AppearancePropFlags.FontSize )
				  && (AppearancePropFlags) 0 != (requestedProps & AppearancePropFlags.FontSize ) )
			{
				appearance.FontData.SizeInPoints = this.Font.SizeInPoints;

				// Since this value is now resolved reset its flag
				//
				requestedProps = requestedProps & ~AppearancePropFlags.FontSize;
			}

			// if font name wasn't specified, then use the control's font settings
			if ( false == appearance.HasPropertyBeenSet(AppearancePropFlags.FontName )
				&&  (AppearancePropFlags) 0 != (requestedProps & AppearancePropFlags.FontName ) )
			{
				appearance.FontData.Name = this.Font.Name;

				// Since this value is now resolved reset its flag
				//
				requestedProps = requestedProps & ~AppearancePropFlags.FontName;
			}
			
			// now reset the properties that are not handled in this method
			//
            requestedProps &= ~AppearancePropFlags.FontData;

			// if we got though all the steps and still haven't resolved
			// the Colors then use hardcoded defaults

			// BackColor
			//
			if ( ( AppearancePropFlags.BackColor & requestedProps ) > 0 && 
				!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor) )
			{
				appearance.BackColor = SystemColors.Window;

                // Since this color is now resolved reset its flag
                //
                requestedProps &= ~AppearancePropFlags.BackColor;
			}

			// ForeColor
			//
			if ( ( AppearancePropFlags.ForeColor & requestedProps ) > 0 && 
				!appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor) )
			{
				appearance.ForeColor = SystemColors.WindowText;

				// Since this color is now resolved reset its flag
				//
				requestedProps &= ~AppearancePropFlags.ForeColor;
			}
		}
		#endregion

		#region ToggleDropDown

		/// <summary>
		/// Toggles the drop down's state between open and closed.
		/// </summary>
		internal void ToggleDropDown()
		{
			if ( DropDownManager.IsDroppedDown(this) )
				CloseUp();
			else
				DropDown();
		}
		#endregion

		#region RequiredDropDownSize

		/// <summary>
		/// Returns the size required to display the entire drop-down UI.
		/// </summary>
		/// <remarks>
		/// <p class="note">
		/// <b>Note:</b> The return value is calculated based on the various metrics (day, date buttons, rows, etc.) specified.
		/// </p>
		/// </remarks>
		internal Size RequiredDropDownSize
		{
			get
			{
				// get the size to show all months
				return this.MonthSizeInfo.SizeToShowAllMonths;
			}
		}
		#endregion

		#region DisplayButtonToolTip

		/// <summary>
		/// Displays the tool tip for the DateButton that was requested.
		/// </summary>
		/// <param name="db">A DateButton requested by the user.</param>
		internal void DisplayButtonToolTip(DateButton db)
		{
			if (null == db)
				return;

			this.ToolTip.SetToolTip(this.CalendarDropDownControl, db.ToolTip);
		}
		#endregion

		#region HideButtonToolTip

		/// <summary>
		/// Hides the tool tip for the displayed DateButton.
		/// </summary>
		internal void HideButtonToolTip()
		{
			this.ToolTip.RemoveAll();
		}
		#endregion

		#region HandleDateButtonAction

		internal void HandleDateButtonAction(DateButton db)
		{
			// validate the db
			//
			if ( null == db ||
				!this.IsDateButtonEnabled(db) )
				return;

			DateTime date = DateTime.Today;
			bool bNullValue = false;

			switch ( db.Type )
			{
				case DateButtonType.ActiveDay:
					date = CalendarInfo.ActiveDay.Date;
					break;
				case DateButtonType.Custom:
					date = db.Date;
					break;
				case DateButtonType.MaxDate:
					date = CalendarInfo.MaxDate;
					break;
				case DateButtonType.MinDate:
					date = CalendarInfo.MinDate;
					break;
				case DateButtonType.NullDate:
					bNullValue = true;
					break;
				case DateButtonType.Today:
					date = System.DateTime.Today;
					break;
			}

			// When the null date button is clicked, the active day is set to today.
			// 
			if ( bNullValue ) 
			{
				// The null date button always moves the active day to today. It clears the
				// selection only for the SelectDay action.
				CalendarInfo.ActiveDay = CalendarInfo.GetDay( DateTime.Today, true );
				if ( DateButtonAction.ActivateDay == db.Action ||
					DateButtonAction.AddToSelection == db.Action )
				{
					// Do nothing
				}
				else if ( DateButtonAction.SelectDay == db.Action )
				{
					// In this case clear the selections.
					this.CalendarInfo.SelectedDateRanges.Clear();
				}
			}
			else 
			{
				CalendarInfo.ActiveDay = CalendarInfo.GetDay(date, true);
				if ( DateButtonAction.AddToSelection == db.Action )
				{
					CalendarInfo.SelectedDateRanges.Add(date);
				}
				else if ( DateButtonAction.SelectDay == db.Action )
				{
					bool canContinue = false;
					// SelectDay replaces the current selection with the single chosen date.
					CalendarInfo.SelectedDateRanges.ApplySelectionChange(null, date, date, true, true, ref canContinue);
				}
			}

			// ActivateDay leaves the drop-down open and the value unchanged. Every other action
			// commits the date, or null, and closes.
			if ( this.AutoCloseUp && DateButtonAction.ActivateDay != db.Action )
			{
				object newValue = date;
				if ( bNullValue )
				{
					newValue = DBNull.Value;
				}
				this.SetAppropriateValue(newValue);

				// now close the drop-down
				//
				this.CloseUp();
			}
		}
		#endregion HandleDateButtonAction

		#region ValidateAndExitEditMode

		/// <summary>
		/// Exits edit mode after validating the value in the text box.
		/// </summary>
		internal void ValidateAndExitEditMode()
		{
			if (this.Editor.IsInEditMode)
            {
                DateValidationError notUsed = DateValidationError.NullValueNotAllowed;
				
                bool isValid;
                // The text is first converted editor-to-owner, then back display-to-editor. Either
                // step can fail, and a failure is reported as UnableToParseValue with the raw
                // text.
                object filteredValue = this.Editor.GetDataFilteredDestinationValue(ConversionDirection.EditorToOwner, out isValid, this.embeddableOwner, this);

                object value = null;
                if (isValid)
                    value = this.Editor.GetDataFilteredDestinationValue(filteredValue, ConversionDirection.DisplayToEditor, out isValid, this.embeddableOwner, this);

                if (!isValid)
					this.FireValidationError( this.Editor.CurrentEditText, DateValidationError.UnableToParseValue);
				else
					this.IsDateValid(value, true, ref notUsed);

				// Edit mode is exited even after a validation error. The value then stays as
				// validation left it.
				this.Editor.ExitEditMode(true, true);
            }
        }
		#endregion

		#region InitializeFontOverride

		/// <summary>
		/// Called when the control's font size or name is changed
		/// </summary>
		/// <param name="appearance">The <see cref="AppearanceData"/> structure being used to initialize an element's appearance.</param>
		protected internal override void InitializeFontOverride(ref AppearanceData appearance)
		{
            AppearancePropFlags flags = AppearancePropFlags.FontName | 
                                        AppearancePropFlags.FontSize;
			
			bool bHasName = appearance.HasPropertyBeenSet(AppearancePropFlags.FontName);
			bool bHasSize = appearance.HasPropertyBeenSet(AppearancePropFlags.FontSize);

            // Font name and size each come from the first source that sets them: the drop-down
            // appearance, then the combo appearance, then the control Font. The control Font is
            // used only when the incoming data already had one of them set.
            if ( this.HasDropDownAppearance && this.DropDownAppearance.HasFontData )
			{
                if ( (AppearancePropFlags.FontName & flags) != 0)
                    if (this.DropDownAppearance.HasPropertyBeenSet(AppearancePropFlags.FontName))
				{
					// reset the flag and change the name
                        flags &= ~AppearancePropFlags.FontName;
					appearance.FontData.Name = this.DropDownAppearance.FontData.Name;
				}
                
                if ( (AppearancePropFlags.FontSize & flags) != 0)
                    if (this.DropDownAppearance.HasPropertyBeenSet(AppearancePropFlags.FontSize))
				{
					// reset the flag and change the size
                        flags &= ~AppearancePropFlags.FontSize;
					appearance.FontData.SizeInPoints = 
						this.DropDownAppearance.FontData.SizeInPoints;
				}
			}
			
			if ( (AppearancePropFlags)0 != flags && this.HasAppearance && this.Appearance.HasFontData)
			{
				if ( (AppearancePropFlags.FontName & flags) != 0)
                    if (this.Appearance.HasPropertyBeenSet(AppearancePropFlags.FontName))
					{
						// reset the flag and change the name
                            flags &= ~AppearancePropFlags.FontName;
						appearance.FontData.Name = this.Appearance.FontData.Name;
					}
                
				if ( (AppearancePropFlags.FontSize & flags) != 0)
                    if (this.Appearance.HasPropertyBeenSet(AppearancePropFlags.FontSize))
					{
						// reset the flag and change the size
                            flags &= ~AppearancePropFlags.FontSize;
						appearance.FontData.SizeInPoints = 
							this.Appearance.FontData.SizeInPoints;
					}
			}
			
			if ( bHasName || bHasSize )
			{
                    if ((AppearancePropFlags)0 != flags)
				{
                        if ((AppearancePropFlags.FontName & flags) != 0)
					{
                            flags &= ~AppearancePropFlags.FontName;
						appearance.FontData.Name = this.Font.Name;
					}

                        if ((AppearancePropFlags.FontSize & flags) != 0)
					{
                            flags &= ~AppearancePropFlags.FontSize;
						appearance.FontData.SizeInPoints = this.Font.SizeInPoints;
					}
				}
			}
		}
		#endregion //InitializeFontOverride

		#region RaiseTextChangedEvent

		internal void RaiseTextChangedEvent ()
		{
			OnTextChanged (EventArgs.Empty);
		}
		#endregion // RaiseTextChangedEvent 

		#region SetAppropriateValue

		/// <summary>
		/// Sets the value on the Editor or the Value of the combo based on whether or not the Editor is currently in edit mode.
		/// </summary>
		internal void SetAppropriateValue(object newVal)
		{
			// Don't directly set the combo's Value, but rather use the editor's value converters 
			// to obtain the combo's value from the new value.
			// 
			if ( this.Editor.IsInEditMode ) 
			{
				// In edit mode, the value goes through the editor so that its converters and data
				// filter apply. The combo's Value follows from there.
				this.Editor.SetEditorValueInternal( newVal );
			}
			else if ( this.EditorCopy.IsInEditMode ) 
			{
				this.EditorCopy.SetEditorValueInternal( newVal );
			}
			else
			{
				// Outside edit mode, the value is converted to the editor form before being stored
				// as Value.
				this.Value = this.Editor.GetDataFilteredDestinationValue( newVal, ConversionDirection.DisplayToEditor, this.embeddableOwner, this );
			}
		}

		#endregion // SetAppropriateValue
        
        #region IsControlEditorFullyInEditMode

        /// <summary>
        /// Returns true if the editor that corresponds to the control (not EditorCopy which only
        /// exists when this combo is not the only owner of the edit session) is fully in edit
        /// mode.
        /// </summary>
        internal bool IsControlEditorFullyInEditMode
        {
            get
            {
                return this.Editor.IsInEditMode && false == this.Editor.IsEnteringEditMode;
            }
        }
        #endregion //IsControlEditorFullyInEditMode

        #region IsProvidedEditorFullyInEditMode

        /// <summary>
        /// Returns true if the editor that was directly provided by the owner is fully in edit mode.
        /// </summary>
        internal bool IsProvidedEditorFullyInEditMode
        {
            get
            {
                return this.EditorCopy.IsInEditMode && false == this.EditorCopy.IsEnteringEditMode;
            }
        }
        #endregion //IsProvidedEditorFullyInEditMode

		#region IsInputKey
		/// <summary>
		/// Indicates whether the key is an input key.
		/// </summary>
		/// <param name="keyData">The <see cref="System.Windows.Forms.Keys"/> value that represents the key to determine if it is an input key.</param>
		/// <returns>True if the key is an input key</returns>
		protected override bool IsInputKey(System.Windows.Forms.Keys keyData)
		{
			// We should not filter the input key if the
			// combo doesn't have focus.
			//
			if (!this.ContainsFocus)
				return false;

			// keys that are mapped to an action in the current state are input keys
			//
			if ( this.KeyActionMappings.IsKeyMapped(keyData, (long)this.CurrentState) )
				return true;

			return base.IsInputKey (keyData);
		}
		#endregion // IsInputKey 

		#region InternalIsInputKey
		internal bool InternalIsInputKey(System.Windows.Forms.Keys keyData)
		{
			return this.IsInputKey(keyData);
		}
		#endregion // InternalIsInputKey

		#region Properties

		#region UseCalendarBorderStyle
		/// <summary>
		/// Returns whether the calendar border style is used.
		/// </summary>
		protected internal override bool UseCalendarBorderStyle
		{
			get { return true; }
		}
		#endregion // UseCalendarBorderStyle

		#region ComboMonthSizeInfo
		internal UltraCalendarCombo.ComboMetricsClass ComboMonthSizeInfo
		{
			get { return this.MonthSizeInfo as UltraCalendarCombo.ComboMetricsClass; }
		}
		#endregion // ComboMonthSizeInfo

		#region AllowWeekSelectionDefault / AllowMonthSelectionDefault
		/// <summary>
		/// Returns the default value for whether weeks can be selected.
		/// </summary>
		protected override bool AllowWeekSelectionDefault
		{
			get { return false; }
		}

		/// <summary>
		/// Returns the default value for whether months can be selected.
		/// </summary>
		protected override bool AllowMonthSelectionDefault
		{
			get { return false; }
		}
		#endregion // AllowWeekSelectionDefault / AllowMonthSelectionDefault

		#region CalendarCloseUpHandler
		private EventHandler CalendarCloseUpHandler
		{
			get
			{
				if ( null == this.calendarCloseUpHandler )
					this.calendarCloseUpHandler = new EventHandler(this.OnCalendarCloseUp);

				return this.calendarCloseUpHandler;
			}
		}
		#endregion // CalendarCloseUpHandler

		#region CalendarDropDownControl
		private UltraCalendarDropDownControl CalendarDropDownControl
		{
			get
			{
				if ( null == this.calendarDropDownControl )
					this.calendarDropDownControl = new UltraCalendarDropDownControl(this);

				return this.calendarDropDownControl;
			}
		}
		#endregion // CalendarDropDownControl

		#region CalendarDropDownUIElement
		/// <summary>
		/// Returns the main UI element of the drop-down portion.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public UltraCalendarDropDownUIElement CalendarDropDownUIElement
		{
			get
			{
				if ( null == this.calendarDropDownUIElement )
					this.calendarDropDownUIElement = new UltraCalendarDropDownUIElement(this.CalendarDropDownControl, this);

				return this.calendarDropDownUIElement;
			}
		}
		#endregion // CalendarDropDownUIElement

		#region EditorValueChangedEventHandler
		/// <summary>
		/// Returns the handler that is hooked into the editor's ValueChanged event.
		/// </summary>
		protected EventHandler EditorValueChangedEventHandler
		{
			get
			{
				if ( null == this.editorValueChangedEventHandler )
					this.editorValueChangedEventHandler = new EventHandler(this.OnEditorValueChanged);

				return this.editorValueChangedEventHandler;
			}
		}

		private void OnEditorValueChanged(object sender, EventArgs args)
		{
			bool isValid = this.Editor.IsValid;
		}

		private void OnEditorBeforeExitEditMode(object sender, BeforeExitEditModeEventArgs e)
		{
			// cache the selection so it can be restored when edit mode is entered again
			//
			this.cachedSelectionStart = this.Editor.SelectionStart;
			this.cachedSelectionLength = this.Editor.SelectionLength;
		}
		#endregion // EditorValueChangedEventHandler

		#region ContextMenu
		/// <summary>
		/// Returns or sets the context menu of the control and its text box.
		/// </summary>
		public override System.Windows.Forms.ContextMenu ContextMenu
		{
			get { return base.ContextMenu; }
			set
			{
				base.ContextMenu = value;
				EditorWithText editorWithText = this.Editor as EditorWithText;
				editorWithText.TextBox.ContextMenu = value;
			}
		}
		#endregion // ContextMenu

		#region EventManager
		/// <summary>
		/// Returns the object used to enable or disable events.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public CalendarComboEventManager EventManager
		{
			get
			{
				if ( null == this.eventManager )
					this.eventManager = new CalendarComboEventManager(this);

				return this.eventManager;
			}
		}
		#endregion // EventManager

		#region AllowNull
		/// <summary>
		/// Returns or sets whether the combo may have a null value.
		/// </summary>
		[Infragistics.Shared.LocalizedCategory("LC_Behavior")]
		[Infragistics.Shared.LocalizedDescription("LD_UltraCalendarCombo_P_AllowNull")]
		public bool AllowNull
		{
			get { return this.allowNull; }
			set
			{
				if ( value != this.allowNull )
				{
					// AllowNull cannot be turned off while the value is DBNull, because the stored
					// value would then be one the combo rejects.
					if ( !value && this.Value == DBNull.Value )
						throw new InvalidOperationException(Infragistics.Shared.SR.GetString("LE_InvalidOperationException_29"));

					this.allowNull = value;
					this.NotifyPropChange(PropertyIds.AllowNull);
				}
			}
		}

		/// <summary>
		/// Returns whether the property needs to be serialized.
		/// </summary>
		protected bool ShouldSerializeAllowNull()
		{
			return this.allowNull != allowNullDefault;
		}

		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAllowNull()
		{
			this.AllowNull = allowNullDefault;
		}
		#endregion // AllowNull

		#region AutoCloseUp
		/// <summary>
		/// Returns or sets whether the drop-down closes when a selection is made.
		/// </summary>
		[Infragistics.Shared.LocalizedCategory("LC_Behavior")]
		[Infragistics.Shared.LocalizedDescription("LD_UltraCalendarCombo_P_AutoCloseUp")]
		public bool AutoCloseUp
		{
			get { return this.autoCloseUp; }
			set
			{
				if ( value != this.autoCloseUp )
				{
					this.autoCloseUp = value;
					this.NotifyPropChange(PropertyIds.AutoCloseUp);
				}
			}
		}

		/// <summary>
		/// Returns whether the property needs to be serialized.
		/// </summary>
		protected bool ShouldSerializeAutoCloseUp()
		{
			return this.autoCloseUp != autoCloseUpDefault;
		}

		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAutoCloseUp()
		{
			this.AutoCloseUp = autoCloseUpDefault;
		}
		#endregion // AutoCloseUp

		#region AutoSelect
		/// <summary>
		/// Returns or sets whether dates are selected as the active day changes.
		/// </summary>
		[Infragistics.Shared.LocalizedCategory("LC_Behavior")]
		[Infragistics.Shared.LocalizedDescription("LD_UltraCalendarCombo_P_AutoSelect")]
		public bool AutoSelect
		{
			get { return this.autoSelect; }
			set
			{
				if ( value != this.autoSelect )
				{
					this.autoSelect = value;
					this.NotifyPropChange(PropertyIds.AutoSelect);
				}
			}
		}

		/// <summary>
		/// Returns whether the property needs to be serialized.
		/// </summary>
		protected bool ShouldSerializeAutoSelect()
		{
			return this.autoSelect != autoSelectDefault;
		}

		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAutoSelect()
		{
			this.AutoSelect = autoSelectDefault;
		}
		#endregion // AutoSelect

		#region AutoSelectionUpdate
		/// <summary>
		/// Returns or sets whether the value is updated when the selection changes.
		/// </summary>
		[Infragistics.Shared.LocalizedCategory("LC_Behavior")]
		[Infragistics.Shared.LocalizedDescription("LD_UltraCalendarCombo_P_AutoSelectionUpdate")]
		public bool AutoSelectionUpdate
		{
			get { return this.autoSelectionUpdate; }
			set
			{
				if ( value != this.autoSelectionUpdate )
				{
					this.autoSelectionUpdate = value;
					this.NotifyPropChange(PropertyIds.AutoSelectionUpdate);
				}
			}
		}

		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAutoSelectionUpdate()
		{
			this.AutoSelectionUpdate = autoSelectionUpdateDefault;
		}
		#endregion // AutoSelectionUpdate

		#region AutoSize
		/// <summary>
		/// Returns or sets whether the height of the control is based on its font.
		/// </summary>
		[Infragistics.Shared.LocalizedDescription("LD_UltraCalendarCombo_P_AutoSize")]
		[Infragistics.Shared.LocalizedCategory("LC_Behavior")]
		public bool AutoSize
		{
			get { return this.autoSize; }
			set
			{
				if ( value != this.autoSize )
				{
					this.autoSize = value;

					// Turning AutoSize on saves the current height so that turning it off later
					// restores it. FixedHeight keeps the user from resizing vertically in the
					// meantime.
					if ( value )
					{
						this.SetStyle(ControlStyles.FixedHeight, true);
						this.NonAutoSizeHeight = this.Height;
						this.Height = this.CalculateAutoSizeHeight();
					}
					else
					{
						this.SetStyle(ControlStyles.FixedHeight, false);
						this.Height = this.NonAutoSizeHeight;
					}

					this.NotifyPropChange(PropertyIds.AutoSize);
				}
			}
		}

		/// <summary>
		/// Returns whether the property needs to be serialized.
		/// </summary>
		protected bool ShouldSerializeAutoSize()
		{
			return this.autoSize != autoSizeDefault;
		}

		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAutoSize()
		{
			this.AutoSize = autoSizeDefault;
		}
		#endregion // AutoSize

		#region Appearance
		/// <summary>
		/// Returns or sets the appearance of the combo.
		/// </summary>
		[Infragistics.Shared.LocalizedCategory("LC_Appearance")]
		[Infragistics.Shared.LocalizedDescription("LD_UltraCalendarCombo_P_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase Appearance
		{
			get
			{
				if ( null == this.appearance )
				{
					this.appearance = new AppearanceHolder();
					this.appearance.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				this.appearance.Collection = this.Appearances;
				return this.appearance.Appearance;
			}
			set
			{
				if ( null == this.appearance || !this.appearance.HasAppearance || value != this.appearance.Appearance )
				{
					if ( null == this.appearance )
					{
						this.appearance = new AppearanceHolder();
						this.appearance.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					this.appearance.Collection = this.Appearances;
					this.appearance.Appearance = value;

					this.MetricsChanged();
					this.AdjustSizeIfPossible();
					this.ControlUIElement.Invalidate();

					this.NotifyPropChange(PropertyIds.Appearance);
				}
			}
		}

		/// <summary>
		/// Returns whether an appearance has been created.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool HasAppearance
		{
			get { return null != this.appearance && this.appearance.HasAppearance; }
		}

		/// <summary>
		/// Returns whether the property needs to be serialized.
		/// </summary>
		protected bool ShouldSerializeAppearance()
		{
			return this.HasAppearance && this.appearance.ShouldSerialize();
		}

		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAppearance()
		{
			if ( this.HasAppearance )
			{
				this.appearance.Reset();
				this.MetricsChanged();
				this.AdjustSizeIfPossible();
				this.ControlUIElement.Invalidate();
			}
		}
		#endregion // Appearance

		#region BorderStyle
		/// <summary>
		/// Returns or sets the border style of the combo.
		/// </summary>
		[Infragistics.Shared.LocalizedDescription("LD_UltraCalendarCombo_P_BorderStyle")]
		[Infragistics.Shared.LocalizedCategory("LC_Appearance")]
		public UIElementBorderStyle BorderStyle
		{
			get { return this.borderStyle; }
			set
			{
				if ( value != this.borderStyle )
				{
					if ( !Enum.IsDefined(typeof(UIElementBorderStyle), value) )
						throw new ArgumentException();

					this.borderStyle = value;
					this.MetricsChanged();

					if ( this.AutoSize )
						this.Height = this.CalculateAutoSizeHeight();

					this.ControlUIElement.DirtyChildElements(true);
					this.NotifyPropChange(PropertyIds.BorderStyle);
				}
			}
		}

		/// <summary>
		/// Returns whether the property needs to be serialized.
		/// </summary>
		protected bool ShouldSerializeBorderStyle()
		{
			return this.borderStyle != UIElementBorderStyle.Default;
		}

		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetBorderStyle()
		{
			this.BorderStyle = UIElementBorderStyle.Default;
		}

		/// <summary>
		/// Returns the resolved border style of the combo.
		/// </summary>
		[Infragistics.Shared.LocalizedDescription("LD_UltraCalendarCombo_P_BorderStyleResolved")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public UIElementBorderStyle BorderStyleResolved
		{
			get
			{
				if ( this.borderStyle == UIElementBorderStyle.Default )
					return borderStyleDefault;

				return this.borderStyle;
			}
		}
		#endregion // BorderStyle

		#region BorderStyleDropDown
		/// <summary>
		/// Returns or sets the border style of the drop-down.
		/// </summary>
		[Infragistics.Shared.LocalizedCategory("LC_Appearance")]
		[Infragistics.Shared.LocalizedDescription("LD_UltraCalendarCombo_P_BorderStyleDropDown")]
		public UIElementBorderStyle BorderStyleDropDown
		{
			get { return this.borderStyleDropDown; }
			set
			{
				if ( value != this.borderStyleDropDown )
				{
					if ( !Enum.IsDefined(typeof(UIElementBorderStyle), value) )
						throw new ArgumentException();

					this.borderStyleDropDown = value;
					this.MetricsChanged();
					this.CalendarDropDownControl.Size = this.RequiredDropDownSize;
					this.NotifyPropChange(PropertyIds.BorderStyleDropDown);
				}
			}
		}

		/// <summary>
		/// Returns whether the property needs to be serialized.
		/// </summary>
		protected bool ShouldSerializeBorderStyleDropDown()
		{
			return this.borderStyleDropDown != UIElementBorderStyle.Default;
		}

		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetBorderStyleDropDown()
		{
			this.BorderStyleDropDown = UIElementBorderStyle.Default;
		}

		/// <summary>
		/// Returns the resolved border style of the drop-down.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Infragistics.Shared.LocalizedDescription("LD_UltraCalendarCombo_P_BorderStyleDropDownResolved")]
		public UIElementBorderStyle BorderStyleDropDownResolved
		{
			get
			{
				if ( this.borderStyleDropDown == UIElementBorderStyle.Default )
					return borderStyleDropDownDefault;

				return this.borderStyleDropDown;
			}
		}
		#endregion // BorderStyleDropDown

		#region DateButtonAppearance
		/// <summary>
		/// Returns or sets the appearance of the date buttons.
		/// </summary>
		[Infragistics.Shared.LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Infragistics.Shared.LocalizedDescription("LD_UltraCalendarCombo_P_DateButtonAppearance")]
		public AppearanceBase DateButtonAppearance
		{
			get
			{
				if ( null == this.dateButtonAppearance )
				{
					this.dateButtonAppearance = new AppearanceHolder();
					this.dateButtonAppearance.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				this.dateButtonAppearance.Collection = this.Appearances;
				return this.dateButtonAppearance.Appearance;
			}
			set
			{
				if ( null == this.dateButtonAppearance || !this.dateButtonAppearance.HasAppearance || value != this.dateButtonAppearance.Appearance )
				{
					if ( null == this.dateButtonAppearance )
					{
						this.dateButtonAppearance = new AppearanceHolder();
						this.dateButtonAppearance.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					this.dateButtonAppearance.Collection = this.Appearances;
					this.dateButtonAppearance.Appearance = value;

					if ( DropDownManager.IsDroppedDown(this) )
						this.CalendarDropDownUIElement.Invalidate();

					this.NotifyPropChange(PropertyIds.DateButtonAppearance);
				}
			}
		}

		/// <summary>
		/// Returns whether a date button appearance has been created.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool HasDateButtonAppearance
		{
			get { return null != this.dateButtonAppearance && this.dateButtonAppearance.HasAppearance; }
		}

		/// <summary>
		/// Returns whether the property needs to be serialized.
		/// </summary>
		protected bool ShouldSerializeDateButtonAppearance()
		{
			return this.HasDateButtonAppearance && this.dateButtonAppearance.ShouldSerialize();
		}

		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetDateButtonAppearance()
		{
			if ( this.HasDateButtonAppearance )
			{
				this.dateButtonAppearance.Reset();

				if ( DropDownManager.IsDroppedDown(this) )
					this.CalendarDropDownUIElement.Invalidate();
			}
		}
		#endregion // DateButtonAppearance

		#region DateButtonAreaAppearance
		/// <summary>
		/// Returns or sets the appearance of the area containing the date buttons.
		/// </summary>
		[Infragistics.Shared.LocalizedCategory("LC_Appearance")]
		[Infragistics.Shared.LocalizedDescription("LD_UltraCalendarCombo_P_DateButtonAreaAppearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase DateButtonAreaAppearance
		{
			get
			{
				if ( null == this.dateButtonAreaAppearance )
				{
					this.dateButtonAreaAppearance = new AppearanceHolder();
					this.dateButtonAreaAppearance.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				this.dateButtonAreaAppearance.Collection = this.Appearances;
				return this.dateButtonAreaAppearance.Appearance;
			}
			set
			{
				if ( null == this.dateButtonAreaAppearance || !this.dateButtonAreaAppearance.HasAppearance || value != this.dateButtonAreaAppearance.Appearance )
				{
					if ( null == this.dateButtonAreaAppearance )
					{
						this.dateButtonAreaAppearance = new AppearanceHolder();
						this.dateButtonAreaAppearance.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					this.dateButtonAreaAppearance.Collection = this.Appearances;
					this.dateButtonAreaAppearance.Appearance = value;

					if ( DropDownManager.IsDroppedDown(this) )
						this.CalendarDropDownUIElement.Invalidate();

					this.NotifyPropChange(PropertyIds.DateButtonAreaAppearance);
				}
			}
		}

		/// <summary>
		/// Returns whether a date button area appearance has been created.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasDateButtonAreaAppearance
		{
			get { return null != this.dateButtonAreaAppearance && this.dateButtonAreaAppearance.HasAppearance; }
		}

		/// <summary>
		/// Returns whether the property needs to be serialized.
		/// </summary>
		protected bool ShouldSerializeDateButtonAreaAppearance()
		{
			return this.HasDateButtonAreaAppearance && this.dateButtonAreaAppearance.ShouldSerialize();
		}

		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetDateButtonAreaAppearance()
		{
			if ( this.HasDateButtonAreaAppearance )
			{
				this.dateButtonAreaAppearance.Reset();

				if ( DropDownManager.IsDroppedDown(this) )
					this.CalendarDropDownUIElement.Invalidate();
			}
		}
		#endregion // DateButtonAreaAppearance

		#region DateButtons
		/// <summary>
		/// Returns the collection of date buttons displayed in the drop-down.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Infragistics.Shared.LocalizedCategory("LC_Data")]
		[Infragistics.Shared.LocalizedDescription("LD_UltraCalendarCombo_P_DateButtons")]
		public DateButtonsCollection DateButtons
		{
			get
			{
				if ( null == this.dateButtons )
				{
					this.dateButtons = new DateButtonsCollection(this);
					this.dateButtons.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				// add the default button once the control has been created
				//
				if ( !this.dateButtonsInitialized && this.Created )
				{
					this.dateButtonsInitialized = true;
					this.dateButtons.Add(DateButtonType.Today);
				}

				return this.dateButtons;
			}
		}

		/// <summary>
		/// Returns whether the property needs to be serialized.
		/// </summary>
		protected bool ShouldSerializeDateButtons()
		{
			return null != this.dateButtons && this.dateButtons.ShouldSerialize();
		}

		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetDateButtons()
		{
			this.dateButtons.Reset();
		}
		#endregion // DateButtons

		#region DateButtonAreaVisible
		/// <summary>
		/// Returns or sets whether the date button area is displayed.
		/// </summary>
		[Infragistics.Shared.LocalizedDescription("LD_UltraCalendarCombo_P_DateButtonAreaVisible")]
		[Infragistics.Shared.LocalizedCategory("LC_Appearance")]
		public bool DateButtonAreaVisible
		{
			get { return this.dateButtonAreaVisible; }
			set
			{
				if ( value != this.dateButtonAreaVisible )
				{
					this.dateButtonAreaVisible = value;
					this.DropDownMetricsChanged();
					this.CalendarDropDownControl.Size = this.RequiredDropDownSize;
					this.VisibleMonths.Reset();
					this.NotifyPropChange(PropertyIds.DateButtonAreaVisible);
				}
			}
		}

		/// <summary>
		/// Returns whether the property needs to be serialized.
		/// </summary>
		protected bool ShouldSerializeDateButtonAreaVisible()
		{
			return this.dateButtonAreaVisible != dateButtonAreaVisibleDefault;
		}

		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetDateButtonAreaVisible()
		{
			this.DateButtonAreaVisible = dateButtonAreaVisibleDefault;
		}
		#endregion // DateButtonAreaVisible

		#region DateSelectionType
		/// <summary>
		/// Returns or sets how the value is determined from the selected dates.
		/// </summary>
		[Infragistics.Shared.LocalizedCategory("LC_Behavior")]
		[Infragistics.Shared.LocalizedDescription("LD_UltraCalendarCombo_P_DateSelectionType")]
		public DateSelectionType DateSelectionType
		{
			get { return this.dateSelectionType; }
			set
			{
				if ( value != this.dateSelectionType )
				{
					if ( !Enum.IsDefined(typeof(DateSelectionType), value) )
						throw new ArgumentException();

					this.dateSelectionType = value;
					this.NotifyPropChange(PropertyIds.DateSelectionType);
				}
			}
		}

		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetDateSelectionType()
		{
			this.DateSelectionType = dateSelectionTypeDefault;
		}

		/// <summary>
		/// Returns whether the property needs to be serialized.
		/// </summary>
		protected bool ShouldSerializeDateSelectionType()
		{
			return this.dateSelectionType != dateSelectionTypeDefault;
		}
		#endregion // DateSelectionType

		#region DropDownAppearance
		/// <summary>
		/// Returns or sets the appearance of the drop-down.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Infragistics.Shared.LocalizedCategory("LC_Appearance")]
		[Infragistics.Shared.LocalizedDescription("LD_UltraCalendarCombo_P_DropDownAppearance")]
		public AppearanceBase DropDownAppearance
		{
			get
			{
				if ( null == this.dropDownAppearance )
				{
					this.dropDownAppearance = new AppearanceHolder();
					this.dropDownAppearance.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				this.dropDownAppearance.Collection = this.Appearances;
				return this.dropDownAppearance.Appearance;
			}
			set
			{
				if ( null == this.dropDownAppearance || !this.dropDownAppearance.HasAppearance || value != this.dropDownAppearance.Appearance )
				{
					if ( null == this.dropDownAppearance )
					{
						this.dropDownAppearance = new AppearanceHolder();
						this.dropDownAppearance.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					this.dropDownAppearance.Collection = this.Appearances;
					this.dropDownAppearance.Appearance = value;

					this.MetricsChanged();
					this.AdjustSizeIfPossible();

					this.NotifyPropChange(PropertyIds.DropDownAppearance);
				}
			}
		}

		/// <summary>
		/// Returns whether a drop-down appearance has been created.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool HasDropDownAppearance
		{
			get { return null != this.dropDownAppearance && this.dropDownAppearance.HasAppearance; }
		}

		/// <summary>
		/// Returns whether the property needs to be serialized.
		/// </summary>
		protected bool ShouldSerializeDropDownAppearance()
		{
			return this.HasDropDownAppearance && this.dropDownAppearance.ShouldSerialize();
		}

		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetDropDownAppearance()
		{
			if ( this.HasDropDownAppearance )
			{
				this.dropDownAppearance.Reset();
				this.MetricsChanged();
				this.AdjustSizeIfPossible();
			}
		}
		#endregion // DropDownAppearance

		#region DropDownAlignRight
		/// <summary>
		/// Returns or sets whether the drop-down is aligned to the right of the combo.
		/// </summary>
		[Infragistics.Shared.LocalizedCategory("LC_Appearance")]
		[Infragistics.Shared.LocalizedDescription("LD_UltraCalendarCombo_P_DropDownAlignRight")]
		public bool DropDownAlignRight
		{
			get { return this.alignRight; }
			set
			{
				if ( value != this.alignRight )
				{
					this.alignRight = value;
					this.NotifyPropChange(PropertyIds.DropDownAlignRight);
				}
			}
		}

		/// <summary>
		/// Returns whether the property needs to be serialized.
		/// </summary>
		protected bool ShouldSerializeDropDownAlignRight()
		{
			return this.alignRight != alignRightDefault;
		}

		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetDropDownAlignRight()
		{
			this.DropDownAlignRight = alignRightDefault;
		}
		#endregion // DropDownAlignRight

		#region DroppedDown
		/// <summary>
		/// Returns or sets whether the drop-down is displayed.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool DroppedDown
		{
			get { return DropDownManager.IsDroppedDown(this); }
			set
			{
				if ( value )
					this.DropDown();
				else
					this.CloseUp();

				this.NotifyPropChange(PropertyIds.DroppedDown);
			}
		}
		#endregion // DroppedDown

		#region Format
		/// <summary>
		/// Returns or sets the format used to display the value.
		/// </summary>
		[Infragistics.Shared.LocalizedDescription("LD_UltraCalendarCombo_P_Format")]
		[Infragistics.Shared.LocalizedCategory("LC_Appearance")]
		public string Format
		{
			get { return this.format; }
			set
			{
				if ( this.format != value )
				{
					this.format = value;
					this.UpdateComboTextFromValue();
					this.NotifyPropChange(PropertyIds.Format);
				}
			}
		}

		/// <summary>
		/// Returns whether the property needs to be serialized.
		/// </summary>
		protected bool ShouldSerializeFormat()
		{
			return this.format != formatDefault;
		}

		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetFormat()
		{
			this.Format = formatDefault;
		}
		#endregion // Format

		#region ReadOnly
		/// <summary>
		/// Returns or sets whether the value can be changed by the user.
		/// </summary>
		[Infragistics.Shared.LocalizedDescription("LD_UltraCalendarCombo_P_ReadOnly")]
		[Infragistics.Shared.LocalizedCategory("LC_Behavior")]
		public bool ReadOnly
		{
			get { return this.readOnly; }
			set
			{
				if ( value != this.readOnly )
				{
					this.readOnly = value;

					if ( this.DroppedDown )
						this.CloseUp();

					if ( null != this.UIElement )
						this.UIElement.DirtyChildElements(true);

					this.NotifyPropChange(PropertyIds.ReadOnly);
				}
			}
		}

		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetReadOnly()
		{
			this.ReadOnly = readOnlyDefault;
		}
		#endregion // ReadOnly

		#region NullDateLabel
		/// <summary>
		/// Returns or sets the text displayed when the value is null.
		/// </summary>
		[Infragistics.Shared.LocalizedDescription("LD_UltraCalendarCombo_P_NullDateLabel")]
		[Infragistics.Shared.LocalizedCategory("LC_Appearance")]
		public string NullDateLabel
		{
			get { return this.nullDateLabel; }
			set
			{
				if ( this.nullDateLabel != value )
				{
					this.nullDateLabel = value;

					// The label is shown and the change notified only when the current value is
					// null. Otherwise the new label is just stored until the value becomes null.
					if ( this.Value == DBNull.Value )
					{
						this.InternalSetText(this.nullDateLabel);
						this.ControlUIElement.Invalidate();
						this.NotifyPropChange(PropertyIds.NullDateLabel);
					}
				}
			}
		}

		/// <summary>
		/// Returns whether the property needs to be serialized.
		/// </summary>
		protected bool ShouldSerializeNullDateLabel()
		{
			return this.nullDateLabel != nullDateLabelDefault;
		}

		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetNullDateLabel()
		{
			this.NullDateLabel = nullDateLabelDefault;
		}
		#endregion // NullDateLabel

		#region UseEditContextMenu
		/// <summary>
		/// Returns or sets whether the edit context menu is used.
		/// </summary>
		[Obsolete("This property is obsolete and will be removed in a future version of control.", false)]
		[Infragistics.Shared.LocalizedDescription("LD_UltraCalendarCombo_P_UseEditContextMenu")]
		[Infragistics.Shared.LocalizedCategory("LC_Behavior")]
		public bool UseEditContextMenu
		{
			get { return this.useEditContextMenu; }
			set
			{
				if ( value != this.useEditContextMenu )
				{
					this.useEditContextMenu = value;
					this.NotifyPropChange(PropertyIds.UseEditContextMenu);
				}
			}
		}

		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetUseEditContextMenu()
		{
			this.UseEditContextMenu = useEditContextMenuDefault;
		}
		#endregion // UseEditContextMenu

		#region Value
		/// <summary>
		/// Returns or sets the value of the combo.
		/// </summary>
		[TypeConverter(typeof(StringConverter))]
		[Editor(typeof(NullableDateTimeEditor), typeof(UITypeEditor))]
		[Bindable(BindableSupport.Yes)]
		[Infragistics.Shared.LocalizedDescription("LD_UltraCalendarCombo_P_Value")]
		[Infragistics.Shared.LocalizedCategory("LC_Data")]
		public object Value
		{
			get
			{
				CalendarComboEditor comboEditor = this.Editor as CalendarComboEditor;

				// While fully in edit mode with valid text, Value reports the editor's live value.
				// While edit mode is being entered or exited, it reports the stored dateValue.
				if ( comboEditor.IsInEditMode && comboEditor.IsValid && !comboEditor.IsEnteringEditMode && !comboEditor.IsInOnBeforeExitEditMode )
					return this.Editor.Value;

				return this.dateValue;
			}
			set
			{
				// The editor is updated before the equality check below, so the text box always
				// reflects the value that was set, even when it matches dateValue.
				if ( this.Editor.IsInEditMode && !this.Editor.IsEnteringEditMode )
					this.Editor.SetEditorValueInternal(value);

				// This compares object references. A boxed DateTime is equal only to the same box,
				// so a newly boxed equal date still goes on to validation. There, IsDateValid
				// skips the ValueChanged event for equal dates.
				if ( value == this.dateValue )
					return;

				// the value may not be changed while the validation error event is being raised
				//
				if ( this.EventManager.InProgress(CalendarComboEventIds.ValidationError) )
					throw new NotSupportedException(Infragistics.Shared.SR.GetString("LE_NotSupportedException_30"));

				DateValidationError notUsed = DateValidationError.NullValueNotAllowed;
				// Validation itself stores dateValue and raises ValueChanged. An invalid value
				// raises ValidationError and leaves dateValue as it was.
				this.IsDateValid(value, true, ref notUsed);

				if ( this.DesignMode )
					this.UIElement.DirtyChildElements(true);

				if ( null != this.ControlUIElement )
					this.ControlUIElement.Invalidate();

				this.VerifySpinButtonsEnabled();
				this.NotifyPropChange(PropertyIds.Value);
			}
		}

		/// <summary>
		/// Returns whether the property needs to be serialized.
		/// </summary>
		public bool ShouldSerializeValue()
		{
			// A null value is always serialized. A date equal to today is not, because the default
			// value resolves to today on load.
			if ( this.Value == null || this.Value is DBNull )
				return true;

			try
			{
				DateTime date = (DateTime)this.Value;
				return date != DateTime.Today;
			}
			catch
			{
				return true;
			}
		}

		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetValue()
		{
			// The default is clamped into MinDate..MaxDate, so a reset can never produce a value
			// that fails validation.
			if ( this.CalendarInfo.MinDate > (DateTime)dateValueDefault )
			{
				this.Value = this.CalendarInfo.MinDate;
				return;
			}

			if ( this.CalendarInfo.MaxDate < (DateTime)dateValueDefault )
			{
				this.Value = this.CalendarInfo.MaxDate;
				return;
			}

			this.Value = dateValueDefault;
		}
		#endregion // Value

		#region SpinButtonsVisible
		/// <summary>
		/// Returns or sets whether the spin buttons are displayed.
		/// </summary>
		[Infragistics.Shared.LocalizedCategory("LC_Appearance")]
		[Infragistics.Shared.LocalizedDescription("LD_UltraCalendarCombo_P_SpinButtonsVisible")]
		public bool SpinButtonsVisible
		{
			get { return this.spinButtonsVisible; }
			set
			{
				if ( value != this.spinButtonsVisible )
				{
					this.spinButtonsVisible = value;
					this.ControlUIElement.DirtyChildElements();
					this.NotifyPropChange(PropertyIds.SpinButtonsVisible);
				}
			}
		}

		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetSpinButtonsVisible()
		{
			this.SpinButtonsVisible = spinButtonsVisibleDefault;
		}
		#endregion // SpinButtonsVisible

		#region SpinButtonIncrement
		/// <summary>
		/// Returns or sets the unit by which the value is spun.
		/// </summary>
		[Infragistics.Shared.LocalizedCategory("LC_Behavior")]
		[Infragistics.Shared.LocalizedDescription("LD_UltraCalendarCombo_P_SpinButtonIncrement")]
		public SpinIncrementUnit SpinButtonIncrement
		{
			get { return this.spinButtonIncrement; }
			set
			{
				if ( this.spinButtonIncrement != value )
				{
					this.spinButtonIncrement = value;

					if ( this.SpinButtonsVisible )
						this.VerifySpinButtonsEnabled();

					this.NotifyPropChange(PropertyIds.SpinButtonIncrement);
				}
			}
		}

		/// <summary>
		/// Returns whether the property needs to be serialized.
		/// </summary>
		protected bool ShouldSerializeSpinButtonIncrement()
		{
			return this.spinButtonIncrement != spinButtonIncrementDefault;
		}

		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetSpinButtonIncrement()
		{
			this.SpinButtonIncrement = spinButtonIncrementDefault;
		}
		#endregion // SpinButtonIncrement

		#region SpinButtonIncrementValue
		/// <summary>
		/// Returns or sets the number of units by which the value is spun.
		/// </summary>
		[Infragistics.Shared.LocalizedDescription("LD_UltraCalendarCombo_P_SpinButtonIncrementValue")]
		[Infragistics.Shared.LocalizedCategory("LC_Behavior")]
		public int SpinButtonIncrementValue
		{
			get { return this.spinButtonIncrementValue; }
			set
			{
				if ( this.spinButtonIncrementValue != value )
				{
					if ( value < 0 )
						throw new ArgumentOutOfRangeException(Infragistics.Shared.SR.GetString("LE_ArgumentOutOfRangeException_31"), value, Infragistics.Shared.SR.GetString("LE_V2_Exception_134"));

					this.spinButtonIncrementValue = value;
					this.NotifyPropChange(PropertyIds.SpinButtonIncrementValue);
				}
			}
		}

		/// <summary>
		/// Returns whether the property needs to be serialized.
		/// </summary>
		protected bool ShouldSerializeSpinButtonIncrementValue()
		{
			return this.spinButtonIncrementValue != spinButtonIncrementValueDefault;
		}

		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetSpinButtonIncrementValue()
		{
			this.SpinButtonIncrementValue = spinButtonIncrementValueDefault;
		}
		#endregion // SpinButtonIncrementValue

		#region Text
		/// <summary>
		/// Returns or sets the text of the combo.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override string Text
		{
			get
			{
				// In edit mode the live text box text is returned first. Otherwise the displayed
				// text element is used, and only when no element exists is the text built from
				// Value.
				if ( this.EditorWithText.IsInEditMode )
					return this.EditorWithText.TextBox.Text;

				EditorWithTextDisplayTextUIElement textElement = this.UIElement.GetDescendant(typeof(EditorWithTextDisplayTextUIElement)) as EditorWithTextDisplayTextUIElement;

				if ( null != textElement )
					return textElement.Text;

				if ( this.Value == null )
					return this.NullDateLabel;

				if ( this.Value is string )
					return this.Value as string;

				if ( this.Value is DateTime )
					return ((DateTime)this.Value).ToString(this.Format, this.DateTimeFormatInfoResolved);

				return string.Empty;
			}
			set
			{
				// Setting Text parses it through the same validation as Value, and the Text
				// property change and TextChanged fire even if parsing fails.
				if ( value != this.Text )
				{
					this.UpdateEditorValueFromText(value);
					this.NotifyPropChange(PropertyIds.Text);
					this.OnTextChanged(new EventArgs());
				}
			}
		}

		private void UpdateEditorValueFromText(string textValue)
		{
			DateValidationError notUsed = DateValidationError.NullValueNotAllowed;
			this.IsDateValid(textValue, true, ref notUsed);
			// Re-assigning the validated dateValue pushes it into the editor and refreshes the
			// spin buttons.
			this.Value = this.dateValue;
		}
		#endregion // Text

		#region TextPadding
		/// <summary>
		/// Returns or sets the padding around the text of the combo.
		/// </summary>
		[Infragistics.Shared.LocalizedCategory("LC_Appearance")]
		[Infragistics.Shared.LocalizedDescription("LD_UltraCalendarCombo_P_TextPadding")]
		public Size TextPadding
		{
			get { return this.textPadding; }
			set
			{
				if ( value != this.textPadding )
				{
					// -1 is allowed and means "use the default padding". Anything below -1 throws.
					if ( value.Width < -1 || value.Height < -1 )
						throw new ArgumentOutOfRangeException(Infragistics.Shared.SR.GetString("LE_ArgumentOutOfRangeException_33"), value, Infragistics.Shared.SR.GetString("LE_V2_Exception_135"));

					this.textPadding = value;
					this.NotifyPropChange(PropertyIds.TextPadding);
				}
			}
		}

		/// <summary>
		/// Returns whether the property needs to be serialized.
		/// </summary>
		protected bool ShouldSerializeTextPadding()
		{
			return this.textPadding != textPaddingDefault;
		}

		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetTextPadding()
		{
			this.TextPadding = textPaddingDefault;
		}

		/// <summary>
		/// Returns the resolved padding around the text of the combo.
		/// </summary>
		[Browsable(false)]
		[Infragistics.Shared.LocalizedDescription("LD_UltraCalendarCombo_P_TextPaddingResolved")]
		public Size TextPaddingResolved
		{
			get
			{
				// -1 resolves to 1 pixel wide and 2 pixels high. For example, (-1, 5) resolves to
				// (1, 5).
				int height = this.textPadding.Height == -1 ? 2 : this.TextPadding.Height;
				int width = this.TextPadding.Width == -1 ? 1 : this.TextPadding.Width;
				return new Size(width, height);
			}
		}
		#endregion // TextPadding

		#region NonAutoSizeHeight
		/// <summary>
		/// Returns or sets the height of the control when it is not auto sized.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		[Infragistics.Shared.LocalizedDescription("LD_UltraCalendarCombo_P_NonAutoSizeHeight")]
		public int NonAutoSizeHeight
		{
			get { return this.nonAutoSizeHeight; }
			set
			{
				// A height of 0 means "not recorded yet". OnCreateControl fills it from the
				// current Height when AutoSize is on.
				if ( value < 0 )
					throw new ArgumentOutOfRangeException();

				this.nonAutoSizeHeight = value;
				this.NotifyPropChange(PropertyIds.NonAutoSizeHeight);
			}
		}

		/// <summary>
		/// Returns whether the property needs to be serialized.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeNonAutoSizeHeight()
		{
			return true;
		}
		#endregion // NonAutoSizeHeight

		#region UIElement
		/// <summary>
		/// Returns the main UI element of the control.
		/// </summary>
		[Infragistics.Shared.LocalizedCategory("LC_Data")]
		[Infragistics.Shared.LocalizedDescription("LD_UltraCalendarCombo_P_UIElement")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public UltraCalendarComboUIElement UIElement
		{
			get { return (UltraCalendarComboUIElement)this.ControlUIElement; }
		}
		#endregion // UIElement

		#region CurrentState
		/// <summary>
		/// Returns the current state of the combo.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CalendarComboState CurrentState
		{
			get
			{
				// The state is a set of flags that KeyActionMappings matches against to decide
				// which keys and actions apply right now.
				CalendarComboState state = 0;

				if ( this.ReadOnly )
					state |= CalendarComboState.EditReadOnly;

				if ( DropDownManager.IsDroppedDown(this) )
					state |= CalendarComboState.DroppedDown;

				if ( this.AutoCloseUp )
					state |= CalendarComboState.AutoCloseUp;

				if ( DropDownManager.IsDroppedDown(this.CalendarDropDownControl) )
					state |= CalendarComboState.MonthPopupDisplayed;

				bool hasVisibleMonths = this.VisibleMonths.Count > 0;
				if ( hasVisibleMonths )
					state |= CalendarComboState.VisibleMonths;

				UltraCalendarInfo calendarInfo = this.CalendarInfo;

				if ( null != calendarInfo.ActiveDay )
					state |= CalendarComboState.ActiveDay;

				if ( null != calendarInfo.ActiveDay )
				{
					DateTime firstOfMonth = new DateTime(calendarInfo.ActiveDay.Date.Year, calendarInfo.ActiveDay.Date.Month, 1);
					DateTime lastOfMonth = new DateTime(calendarInfo.ActiveDay.Date.Year, calendarInfo.ActiveDay.Date.Month, calendarInfo.ActiveDay.Month.DaysInMonth);
					DateTime closestDate = calendarInfo.ActiveDay.Date.Date;

					// This marks whether the active day is the first or last selectable day of its
					// month, which key actions moving within the month rely on.
					calendarInfo.GetClosestSelectableDate(firstOfMonth, ClosestDayToReturn.OnOrAfter, ref closestDate);
					if ( closestDate.Date == calendarInfo.ActiveDay.Date.Date )
						state |= CalendarComboState.ActiveDayIsFirstVisibleDayInMonth;

					calendarInfo.GetClosestSelectableDate(lastOfMonth, ClosestDayToReturn.OnOrBefore, ref closestDate);
					if ( closestDate.Date == calendarInfo.ActiveDay.Date.Date )
						state |= CalendarComboState.ActiveDayIsLastVisibleDayInMonth;
				}

				return state;
			}
		}
		#endregion // CurrentState

		#region KeyActionMappings
		/// <summary>
		/// Returns the mappings of keys to actions.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public KeyActionMappings KeyActionMappings
		{
			get
			{
				if ( null == this.keyActionMappings )
					this.keyActionMappings = new KeyActionMappings();

				return this.keyActionMappings;
			}
		}
		#endregion // KeyActionMappings

		#region DateTimeFormatInfo
		/// <summary>
		/// Returns or sets the format information used to display and parse dates.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public System.Globalization.DateTimeFormatInfo DateTimeFormatInfo
		{
			get { return this.dateTimeFormatInfo; }
			set
			{
				if ( value != this.dateTimeFormatInfo )
				{
					this.dateTimeFormatInfo = value;
					this.UpdateComboTextFromValue();
					this.NotifyPropChange(PropertyIds.DateTimeFormatInfo);
				}
			}
		}

		/// <summary>
		/// Returns the format information that is actually used.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public System.Globalization.DateTimeFormatInfo DateTimeFormatInfoResolved
		{
			get
			{
				if ( null == this.dateTimeFormatInfo )
					return CultureInfo.CurrentCulture.DateTimeFormat;

				return this.dateTimeFormatInfo;
			}
		}
		#endregion // DateTimeFormatInfo

		#region Editor
		internal EmbeddableEditorBase Editor
		{
			get
			{
				if ( null == this.editor )
					this.editor = new CalendarComboEditor(this, true, this.embeddableOwner);

				return this.editor;
			}
		}

		internal EditorWithText EditorWithText
		{
			get { return this.Editor as EditorWithText; }
		}

		internal EmbeddableEditorBase EditorCopy
		{
			get
			{
				if ( null == this.editorCopy )
					this.editorCopy = new CalendarComboEditor(this, false, this.EmbeddableOwner);

				return this.editorCopy;
			}
		}

		internal EmbeddableEditorOwnerBase EmbeddableOwner
		{
			get
			{
				if ( null == this.embeddableOwner )
					this.embeddableOwner = new CalendarComboEmbeddableOwner(this);

				return this.embeddableOwner;
			}
		}

		private void CreateEmbeddableOwner()
		{
			if ( null != this.embeddableOwner )
				return;

			this.embeddableOwner = new CalendarComboEmbeddableOwner(this);
		}
		#endregion // Editor

		#region DataFilter
		/// <summary>
		/// Returns or sets the data filter used to convert values.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		[DefaultValue((string)null)]
		public IEditorDataFilter DataFilter
		{
			get
			{
				return this.Editor.DataFilter;
			}
			set
			{
				this.Editor.DataFilter = value;
				this.EditorCopy.DataFilter = value;
			}
		}
		#endregion // DataFilter

		#endregion // Properties

		#region Events

		/// <summary>
		/// Occurs before the tool tip of a day is displayed.
		/// </summary>
		[Infragistics.Shared.LocalizedDescription("LD_UltraCalendarCombo_E_BeforeDisplayDayToolTip")]
		public event BeforeDisplayDayToolTipEventHandler BeforeDisplayDayToolTip
		{
			add { this.onBeforeDisplayDayToolTipHandler += value; }
			remove { this.onBeforeDisplayDayToolTipHandler -= value; }
		}

		/// <summary>
		/// Occurs before the months are scrolled.
		/// </summary>
		[Infragistics.Shared.LocalizedDescription("LD_UltraCalendarCombo_E_BeforeMonthScroll")]
		public event BeforeMonthScrollEventHandler BeforeMonthScroll
		{
			add { this.onBeforeMonthScrollHandler += value; }
			remove { this.onBeforeMonthScrollHandler -= value; }
		}

		/// <summary>
		/// Occurs after the months are scrolled.
		/// </summary>
		[Infragistics.Shared.LocalizedDescription("LD_UltraCalendarCombo_E_AfterMonthScroll")]
		public event EventHandler AfterMonthScroll
		{
			add { this.onAfterMonthScrollHandler += value; }
			remove { this.onAfterMonthScrollHandler -= value; }
		}

		/// <summary>
		/// Occurs when the visible months change.
		/// </summary>
		[Infragistics.Shared.LocalizedDescription("LD_UltraCalendarCombo_E_VisibleMonthsChanged")]
		public event EventHandler VisibleMonthsChanged
		{
			add { this.onVisibleMonthsChangedHandler += value; }
			remove { this.onVisibleMonthsChangedHandler -= value; }
		}

		/// <summary>
		/// Occurs before the month popup is displayed.
		/// </summary>
		[Infragistics.Shared.LocalizedDescription("LD_UltraCalendarCombo_E_BeforeDisplayMonthPopup")]
		public event BeforeDisplayMonthPopupEventHandler BeforeDisplayMonthPopup
		{
			add { this.onBeforeDisplayMonthPopupHandler += value; }
			remove { this.onBeforeDisplayMonthPopupHandler -= value; }
		}

		/// <summary>
		/// Occurs after the month popup is displayed.
		/// </summary>
		[Infragistics.Shared.LocalizedDescription("LD_UltraCalendarCombo_E_AfterDisplayMonthPopup")]
		public event AfterDisplayMonthPopupEventHandler AfterDisplayMonthPopup
		{
			add { this.onAfterDisplayMonthPopupHandler += value; }
			remove { this.onAfterDisplayMonthPopupHandler -= value; }
		}

		/// <summary>
		/// Occurs before the drop-down is displayed.
		/// </summary>
		[Infragistics.Shared.LocalizedDescription("LD_UltraCalendarCombo_E_BeforeDropDown")]
		public event CancelEventHandler BeforeDropDown
		{
			add { this.onBeforeDropDownHandler += value; }
			remove { this.onBeforeDropDownHandler -= value; }
		}

		/// <summary>
		/// Occurs after the drop-down is displayed.
		/// </summary>
		[Infragistics.Shared.LocalizedDescription("LD_UltraCalendarCombo_E_AfterDropDown")]
		public event EventHandler AfterDropDown
		{
			add { this.onAfterDropDownHandler += value; }
			remove { this.onAfterDropDownHandler -= value; }
		}

		/// <summary>
		/// Occurs after the drop-down is closed.
		/// </summary>
		[Infragistics.Shared.LocalizedDescription("LD_UltraCalendarCombo_E_AfterCloseUp")]
		public event EventHandler AfterCloseUp
		{
			add { this.onAfterCloseUpHandler += value; }
			remove { this.onAfterCloseUpHandler -= value; }
		}

		/// <summary>
		/// Occurs when an invalid value is entered.
		/// </summary>
		[Infragistics.Shared.LocalizedDescription("LD_UltraCalendarCombo_E_ValidationError")]
		public event ValidationErrorEventHandler ValidationError
		{
			add { this.onValidationErrorHandler += value; }
			remove { this.onValidationErrorHandler -= value; }
		}

		/// <summary>
		/// Occurs before the value is spun.
		/// </summary>
		[Infragistics.Shared.LocalizedDescription("LD_UltraCalendarCombo_E_BeforeSpin")]
		public event BeforeSpinEventHandler BeforeSpin
		{
			add { this.onBeforeSpinHandler += value; }
			remove { this.onBeforeSpinHandler -= value; }
		}

		/// <summary>
		/// Occurs after the value is spun.
		/// </summary>
		[Infragistics.Shared.LocalizedDescription("LD_UltraCalendarCombo_E_AfterSpin")]
		public event AfterSpinEventHandler AfterSpin
		{
			add { this.onAfterSpinHandler += value; }
			remove { this.onAfterSpinHandler -= value; }
		}

		/// <summary>
		/// Occurs when the value changes.
		/// </summary>
		[Infragistics.Shared.LocalizedDescription("LD_UltraCalendarCombo_E_ValueChanged")]
		public event EventHandler ValueChanged
		{
			add { this.onValueChangedHandler += value; }
			remove { this.onValueChangedHandler -= value; }
		}

		/// <summary>
		/// Occurs after an action is performed.
		/// </summary>
		[Infragistics.Shared.LocalizedDescription("LD_UltraCalendarCombo_E_AfterPerformAction")]
		public event AfterCalendarComboPerformActionEventHandler AfterPerformAction
		{
			add { this.onAfterPerformActionHandler += value; }
			remove { this.onAfterPerformActionHandler -= value; }
		}

		/// <summary>
		/// Occurs before an action is performed.
		/// </summary>
		[Infragistics.Shared.LocalizedDescription("LD_UltraCalendarCombo_E_BeforePerformAction")]
		public event BeforeCalendarComboPerformActionEventHandler BeforePerformAction
		{
			add { this.onBeforePerformActionHandler += value; }
			remove { this.onBeforePerformActionHandler -= value; }
		}

		#endregion // Events

		#region FireEvent
		internal void FireEvent(CalendarComboEventIds id, EventArgs e)
		{
			if ( !this.EventManager.CanFireEvent(id) )
				return;

			// The in-progress count is raised around the handler call and always lowered in
			// finally. The Value setter reads this count to refuse changes made from inside a
			// ValidationError handler.
			this.EventManager.IncrementInProgress(id);

			try
			{
				switch ( id )
				{
					case CalendarComboEventIds.AfterCloseUp:
						this.OnAfterCloseUp(e);
						break;
					case CalendarComboEventIds.AfterDisplayMonthPopup:
						this.OnAfterDisplayMonthPopup(e as AfterDisplayMonthPopupEventArgs);
						break;
					case CalendarComboEventIds.AfterDropDown:
						this.OnAfterDropDown(e);
						break;
					case CalendarComboEventIds.AfterMonthScroll:
						this.OnAfterMonthScroll(e);
						break;
					case CalendarComboEventIds.BeforeDisplayDayToolTip:
						this.OnBeforeDisplayDayToolTip(e as DayToolTipEventArgs);
						break;
					case CalendarComboEventIds.BeforeDisplayMonthPopup:
						this.OnBeforeDisplayMonthPopup(e as BeforeDisplayMonthPopupEventArgs);
						break;
					case CalendarComboEventIds.BeforeDropDown:
						this.OnBeforeDropDown(e as CancelEventArgs);
						break;
					case CalendarComboEventIds.BeforeMonthScroll:
						this.OnBeforeMonthScroll(e as BeforeMonthScrollEventArgs);
						break;
					case CalendarComboEventIds.ValidationError:
						this.OnValidationError(e as DateValidationErrorEventArgs);
						break;
					case CalendarComboEventIds.VisibleMonthsChanged:
						this.OnVisibleMonthsChanged(e);
						break;
					case CalendarComboEventIds.BeforeSpin:
						this.OnBeforeSpin(e as BeforeSpinEventArgs);
						break;
					case CalendarComboEventIds.AfterSpin:
						this.OnAfterSpin(e as AfterSpinEventArgs);
						break;
					case CalendarComboEventIds.ValueChanged:
						this.OnValueChanged(e);
						break;
					case CalendarComboEventIds.TextChanged:
						this.OnTextChanged(e);
						break;
					case CalendarComboEventIds.BeforePerformAction:
						this.OnBeforePerformAction(e as BeforeCalendarComboPerformActionEventArgs);
						break;
					case CalendarComboEventIds.AfterPerformAction:
						this.OnAfterPerformAction(e as AfterCalendarComboPerformActionEventArgs);
						break;
				}
			}
			finally
			{
				this.EventManager.DecrementInProgress(id);
			}
		}
		#endregion // FireEvent

		#region Event Raisers

		/// <summary>
		/// Raises the BeforeDisplayDayToolTip event.
		/// </summary>
		protected override void OnBeforeDisplayDayToolTip(DayToolTipEventArgs e)
		{
			if ( null == this.onBeforeDisplayDayToolTipHandler )
				return;

			if ( !this.EventManager.CanFireEvent(CalendarComboEventIds.BeforeDisplayDayToolTip) )
				return;

			this.onBeforeDisplayDayToolTipHandler(this, e);
		}

		/// <summary>
		/// Raises the BeforeMonthScroll event.
		/// </summary>
		protected override void OnBeforeMonthScroll(BeforeMonthScrollEventArgs e)
		{
			if ( null == this.onBeforeMonthScrollHandler )
				return;

			if ( !this.EventManager.CanFireEvent(CalendarComboEventIds.BeforeMonthScroll) )
				return;

			this.onBeforeMonthScrollHandler(this, e);
		}

		/// <summary>
		/// Raises the AfterMonthScroll event.
		/// </summary>
		protected override void OnAfterMonthScroll(EventArgs e)
		{
			if ( null == this.onAfterMonthScrollHandler )
				return;

			if ( !this.EventManager.CanFireEvent(CalendarComboEventIds.AfterMonthScroll) )
				return;

			this.onAfterMonthScrollHandler(this, e);
		}

		/// <summary>
		/// Raises the VisibleMonthsChanged event.
		/// </summary>
		protected override void OnVisibleMonthsChanged(EventArgs e)
		{
			if ( !this.Created )
				return;

			if ( null == this.onVisibleMonthsChangedHandler )
				return;

			if ( !this.EventManager.CanFireEvent(CalendarComboEventIds.VisibleMonthsChanged) )
				return;

			this.onVisibleMonthsChangedHandler(this, e);
		}

		/// <summary>
		/// Raises the BeforeDisplayMonthPopup event.
		/// </summary>
		protected override void OnBeforeDisplayMonthPopup(BeforeDisplayMonthPopupEventArgs e)
		{
			if ( null == this.onBeforeDisplayMonthPopupHandler )
				return;

			if ( !this.EventManager.CanFireEvent(CalendarComboEventIds.BeforeDisplayMonthPopup) )
				return;

			this.onBeforeDisplayMonthPopupHandler(this, e);
		}

		/// <summary>
		/// Raises the AfterDisplayMonthPopup event.
		/// </summary>
		protected override void OnAfterDisplayMonthPopup(AfterDisplayMonthPopupEventArgs e)
		{
			if ( null == this.onAfterDisplayMonthPopupHandler )
				return;

			if ( !this.EventManager.CanFireEvent(CalendarComboEventIds.AfterDisplayMonthPopup) )
				return;

			this.onAfterDisplayMonthPopupHandler(this, e);
		}

		/// <summary>
		/// Raises the BeforeDropDown event.
		/// </summary>
		protected virtual void OnBeforeDropDown(CancelEventArgs e)
		{
			if ( null == this.onBeforeDropDownHandler )
				return;

			this.onBeforeDropDownHandler(this, e);
		}

		/// <summary>
		/// Raises the AfterDropDown event.
		/// </summary>
		protected virtual void OnAfterDropDown(EventArgs e)
		{
			if ( null == this.onAfterDropDownHandler )
				return;

			this.onAfterDropDownHandler(this, e);
		}

		/// <summary>
		/// Raises the AfterCloseUp event.
		/// </summary>
		protected virtual void OnAfterCloseUp(EventArgs e)
		{
			if ( null == this.onAfterCloseUpHandler )
				return;

			this.onAfterCloseUpHandler(this, e);
		}

		/// <summary>
		/// Raises the ValidationError event.
		/// </summary>
		protected virtual void OnValidationError(DateValidationErrorEventArgs e)
		{
			if ( null == this.onValidationErrorHandler )
				return;

			this.onValidationErrorHandler(this, e);
		}

		/// <summary>
		/// Raises the BeforeSpin event.
		/// </summary>
		protected virtual void OnBeforeSpin(BeforeSpinEventArgs e)
		{
			if ( null == this.onBeforeSpinHandler )
				return;

			if ( !this.EventManager.CanFireEvent(CalendarComboEventIds.BeforeSpin) )
				return;

			this.onBeforeSpinHandler(this, e);
		}

		/// <summary>
		/// Raises the AfterSpin event.
		/// </summary>
		protected virtual void OnAfterSpin(AfterSpinEventArgs e)
		{
			if ( null == this.onAfterSpinHandler )
				return;

			if ( !this.EventManager.CanFireEvent(CalendarComboEventIds.AfterSpin) )
				return;

			this.onAfterSpinHandler(this, e);
		}

		/// <summary>
		/// Raises the ValueChanged event.
		/// </summary>
		protected virtual void OnValueChanged(EventArgs e)
		{
			if ( null == this.onValueChangedHandler )
				return;

			this.onValueChangedHandler(this, e);
		}

		/// <summary>
		/// Raises the TextChanged event.
		/// </summary>
		protected override void OnTextChanged(EventArgs e)
		{
			this.isTextDirty = true;
			base.OnTextChanged(e);
		}

		/// <summary>
		/// Raises the BeforePerformAction event.
		/// </summary>
		protected virtual void OnBeforePerformAction(BeforeCalendarComboPerformActionEventArgs e)
		{
			if ( null == this.onBeforePerformActionHandler )
				return;

			if ( !this.EventManager.CanFireEvent(CalendarComboEventIds.BeforePerformAction) )
				return;

			this.onBeforePerformActionHandler(this, e);
		}

		/// <summary>
		/// Raises the AfterPerformAction event.
		/// </summary>
		protected virtual void OnAfterPerformAction(AfterCalendarComboPerformActionEventArgs e)
		{
			if ( null == this.onAfterPerformActionHandler )
				return;

			if ( !this.EventManager.CanFireEvent(CalendarComboEventIds.AfterPerformAction) )
				return;

			this.onAfterPerformActionHandler(this, e);
		}

		#endregion // Event Raisers

		#region PerformAction

		/// <summary>
		/// Performs the specified action.
		/// </summary>
		/// <param name="actionCode">The action to perform</param>
		/// <returns>True if the action was performed</returns>
		public virtual bool PerformAction(CalendarComboAction actionCode)
		{
			return this.PerformAction(actionCode, false, false);
		}

		/// <summary>
		/// Performs the specified action.
		/// </summary>
		/// <param name="actionCode">The action to perform</param>
		/// <param name="shift">Whether the shift key is considered pressed</param>
		/// <param name="control">Whether the control key is considered pressed</param>
		/// <returns>True if the action was performed</returns>
		public virtual bool PerformAction(CalendarComboAction actionCode, bool shift, bool control)
		{
			// Actions not allowed in the current state are refused without raising any events.
			if ( !this.KeyActionMappings.IsActionAllowed(actionCode, this.CurrentState) )
				return false;

			BeforeCalendarComboPerformActionEventArgs beforeArgs = new BeforeCalendarComboPerformActionEventArgs(actionCode);
			this.FireEvent(CalendarComboEventIds.BeforePerformAction, beforeArgs);

			if ( beforeArgs.Cancel )
				return false;

			bool result = this.PerformKeyActionHelper(actionCode, shift, control);

			AfterCalendarComboPerformActionEventArgs afterArgs = new AfterCalendarComboPerformActionEventArgs(actionCode);
			this.FireEvent(CalendarComboEventIds.AfterPerformAction, afterArgs);

			return result;
		}

		private bool PerformKeyActionHelper(CalendarComboAction actionCode, bool shift, bool control)
		{
			switch ( actionCode )
			{
				case CalendarComboAction.CloseUp:
					this.CloseUp();
					return true;

				case CalendarComboAction.DropDown:
					if ( !this.Editor.IsInEditMode )
					{
						CalendarComboEditorUIElement editorUIElement = this.UIElement.GetDescendant(typeof(CalendarComboEditorUIElement)) as CalendarComboEditorUIElement;

						if ( null != editorUIElement )
							this.Editor.EnterEditMode(editorUIElement);
					}

					// DropDown succeeds only if edit mode could be entered. The editor owns the
					// drop-down.
					return this.Editor.IsInEditMode && this.Editor.DropDown();

				case CalendarComboAction.SpinDown:
					this.Spin(System.Windows.Forms.ScrollButton.Down);
					return true;

				case CalendarComboAction.SpinUp:
					this.Spin(System.Windows.Forms.ScrollButton.Up);
					return true;

				case CalendarComboAction.ToggleDropDown:
					this.ToggleDropDown();
					return true;

				case CalendarComboAction.UpdateValue:
					this.UpdateEditorValueFromText(this.Text);
					return true;

				case CalendarComboAction.CancelCloseUp:
					// Closed first: a selection put back while dropped down is taken as a pick, and
					// its value (none, for an empty selection) would reach the owner's bindings.
					this.CloseUp();
					this.RestorePreDropDownSettings();
					return true;

				case CalendarComboAction.PreviousControl:
					this.ValidateAndExitEditMode();
					return this.PerformCalendarAction(UltraMonthViewMultiBase.MonthCalendarAction.PreviousControl, shift, control);

				case CalendarComboAction.NextControl:
					this.ValidateAndExitEditMode();
					return this.PerformCalendarAction(UltraMonthViewMultiBase.MonthCalendarAction.NextControl, shift, control);
			}

			// the remaining actions only apply to the drop-down
			//
			if ( !this.DroppedDown )
				return false;

			// The remaining actions move within the open calendar and do nothing while it is
			// closed.
			switch ( actionCode )
			{
				case CalendarComboAction.FirstVisibleDayKeepSelection:
					return this.PerformCalendarAction(UltraMonthViewMultiBase.MonthCalendarAction.FirstVisibleDayKeepSelection, shift, control);
				case CalendarComboAction.FirstVisibleDay:
					return this.PerformCalendarAction(UltraMonthViewMultiBase.MonthCalendarAction.FirstVisibleDay, shift, control);
				case CalendarComboAction.LastVisibleDayKeepSelection:
					return this.PerformCalendarAction(UltraMonthViewMultiBase.MonthCalendarAction.LastVisibleDayKeepSelection, shift, control);
				case CalendarComboAction.LastVisibleDay:
					return this.PerformCalendarAction(UltraMonthViewMultiBase.MonthCalendarAction.LastVisibleDay, shift, control);
				case CalendarComboAction.FirstDayOfMonth:
					return this.PerformCalendarAction(UltraMonthViewMultiBase.MonthCalendarAction.FirstDayOfMonth, shift, control);
				case CalendarComboAction.FirstDayOfMonthKeepSelection:
					return this.PerformCalendarAction(UltraMonthViewMultiBase.MonthCalendarAction.FirstDayOfMonthKeepSelection, shift, control);
				case CalendarComboAction.LastDayOfMonth:
					return this.PerformCalendarAction(UltraMonthViewMultiBase.MonthCalendarAction.LastDayOfMonth, shift, control);
				case CalendarComboAction.LastDayOfMonthKeepSelection:
					return this.PerformCalendarAction(UltraMonthViewMultiBase.MonthCalendarAction.LastDayOfMonthKeepSelection, shift, control);
				case CalendarComboAction.FirstVisibleDayOfWeekKeepSelection:
					return this.PerformCalendarAction(UltraMonthViewMultiBase.MonthCalendarAction.FirstVisibleDayOfWeekKeepSelection, shift, control);
				case CalendarComboAction.FirstVisibleDayOfWeek:
					return this.PerformCalendarAction(UltraMonthViewMultiBase.MonthCalendarAction.FirstVisibleDayOfWeek, shift, control);
				case CalendarComboAction.LastVisibleDayOfWeek:
					return this.PerformCalendarAction(UltraMonthViewMultiBase.MonthCalendarAction.LastVisibleDayOfWeek, shift, control);
				case CalendarComboAction.LastVisibleDayOfWeekKeepSelection:
					return this.PerformCalendarAction(UltraMonthViewMultiBase.MonthCalendarAction.LastVisibleDayOfWeekKeepSelection, shift, control);
				case CalendarComboAction.PreviousDayKeepSelection:
					return this.PerformCalendarAction(UltraMonthViewMultiBase.MonthCalendarAction.PreviousDayKeepSelection, shift, control);
				case CalendarComboAction.NextDayKeepSelection:
					return this.PerformCalendarAction(UltraMonthViewMultiBase.MonthCalendarAction.NextDayKeepSelection, shift, control);
				case CalendarComboAction.PreviousDay:
					return this.PerformCalendarAction(UltraMonthViewMultiBase.MonthCalendarAction.PreviousDay, shift, control);
				case CalendarComboAction.NextDay:
					return this.PerformCalendarAction(UltraMonthViewMultiBase.MonthCalendarAction.NextDay, shift, control);
				case CalendarComboAction.SameDayInPreviousWeekKeepSelection:
					return this.PerformCalendarAction(UltraMonthViewMultiBase.MonthCalendarAction.SameDayInPreviousWeekKeepSelection, shift, control);
				case CalendarComboAction.SameDayInPreviousWeek:
					return this.PerformCalendarAction(UltraMonthViewMultiBase.MonthCalendarAction.SameDayInPreviousWeek, shift, control);
				case CalendarComboAction.SameDayInNextWeek:
					return this.PerformCalendarAction(UltraMonthViewMultiBase.MonthCalendarAction.SameDayInNextWeek, shift, control);
				case CalendarComboAction.SameDayInNextWeekKeepSelection:
					return this.PerformCalendarAction(UltraMonthViewMultiBase.MonthCalendarAction.SameDayInNextWeekKeepSelection, shift, control);
				case CalendarComboAction.ScrollPrevious:
					return this.PerformCalendarAction(UltraMonthViewMultiBase.MonthCalendarAction.ScrollPrevious, shift, control);
				case CalendarComboAction.ScrollNext:
					return this.PerformCalendarAction(UltraMonthViewMultiBase.MonthCalendarAction.ScrollNext, shift, control);
				case CalendarComboAction.SameDayInPreviousMonth:
					return this.PerformCalendarAction(UltraMonthViewMultiBase.MonthCalendarAction.SameDayInPreviousMonth, shift, control);
				case CalendarComboAction.SameDayInPreviousMonthKeepSelection:
					return this.PerformCalendarAction(UltraMonthViewMultiBase.MonthCalendarAction.SameDayInPreviousMonthKeepSelection, shift, control);
				case CalendarComboAction.SameDayInNextMonth:
					return this.PerformCalendarAction(UltraMonthViewMultiBase.MonthCalendarAction.SameDayInNextMonth, shift, control);
				case CalendarComboAction.SameDayInNextMonthKeepSelection:
					return this.PerformCalendarAction(UltraMonthViewMultiBase.MonthCalendarAction.SameDayInNextMonthKeepSelection, shift, control);
				case CalendarComboAction.CloseMonthPopup:
					return this.PerformCalendarAction(UltraMonthViewMultiBase.MonthCalendarAction.CloseMonthPopup, shift, control);
				case CalendarComboAction.ToggleDaySelection:
				{
					bool result = this.PerformCalendarAction(UltraMonthViewMultiBase.MonthCalendarAction.ToggleDaySelection, shift, control);

					// Toggling a day counts as finishing a selection, so AutoCloseUp closes the
					// drop-down afterwards.
					if ( this.AutoCloseUp )
						this.CloseUp();

					return result;
				}
				default:
					return false;
			}
		}

		#endregion // PerformAction

		#region ResolveAppearance

		/// <summary>
		/// Resolves Appearance for this control and its child elements.
		/// </summary>
		/// <param name="appearance">An <see cref="AppearanceData"/> structure that is intitalized with any attributes set on this object's Appearance.</param>
		/// <param name="requestedProps">A Flag used to indicate which set of properties we should resolve</param>
		public void ResolveAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			// we do not ever want to resolve the appearance before we are created
			//
			if ( !this.Created )
				return;

			// first we will try to resolve each property of the attributes
			// but if we fail, we will need to use the defaults
			//
			if ( this.HasAppearance )
			{
				Appearance.MergeData( ref appearance, ref requestedProps );

				// There is nothing left to resolve, we are done
				if ( requestedProps == (AppearancePropFlags)0 )
					return;
			}

			// if we got though all the steps and still haven't resolved
			// the Colors then use hardcoded defaults
			
			// BackColor
			//
			if ( ( (AppearancePropFlags.BackColor & requestedProps) > 0) 
				&& ( false == appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor) ) )
			{
				// A read-only combo defaults to the control back color, so it looks inert.
				appearance.BackColor = this.ReadOnly ? SystemColors.Control : SystemColors.Window;

				// Since this color is now resolved reset its flag
				//
				requestedProps &= ~AppearancePropFlags.BackColor;
			}
			
			// ForeColor
			//
			if ( ( (AppearancePropFlags.ForeColor & requestedProps) > 0 ) 
				&& ( false == appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor) ) )
			{
				appearance.ForeColor = SystemColors.WindowText;

				// Since this color is now resolved reset its flag
				//
				requestedProps &= ~AppearancePropFlags.ForeColor;
			}

			// BackColorDisabled
			//
			if ( ( (AppearancePropFlags.BackColorDisabled & requestedProps) > 0 ) 
				&& ( false == appearance.HasPropertyBeenSet(AppearancePropFlags.BackColorDisabled) ) )
			{
				appearance.BackColorDisabled = SystemColors.Control;

				// Since this color is now resolved reset its flag
				//
				requestedProps &= ~AppearancePropFlags.BackColorDisabled;
			}

			// ForeColorDisabled
			//
			if ( ( (AppearancePropFlags.ForeColorDisabled & requestedProps) > 0 ) 
				&& ( false == appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColorDisabled) ) )
			{
				appearance.ForeColorDisabled = SystemColors.ControlDark;

				// Since this color is now resolved reset its flag
				//
				requestedProps &= ~AppearancePropFlags.ForeColorDisabled;
			}

			// BorderColor
			//
			if ( ( (AppearancePropFlags.BorderColor & requestedProps) > 0 ) 
				&& ( false == appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor) ) )
			{
				appearance.BorderColor   = SystemColors.WindowFrame;

				// Since this color is now resolved reset its flag
				//
				requestedProps &= ~AppearancePropFlags.BorderColor;
			}
			
			// ImageBackground
			//
			if ( ( (AppearancePropFlags.ImageBackground & requestedProps) > 0 ) 
				&& ( false == appearance.HasPropertyBeenSet(AppearancePropFlags.ImageBackground) ) )
			{
				appearance.ImageBackground = this.BackgroundImage;

				// Since this value is now resolved reset its flag
				//
				requestedProps &= ~AppearancePropFlags.ImageBackground;
			}
			
			// ImageHAlign
			//
			if ( ( (AppearancePropFlags.ImageHAlign & requestedProps) > 0 ) 
				&& ( false == appearance.HasPropertyBeenSet(AppearancePropFlags.ImageHAlign) ) )
			{
				appearance.ImageHAlign = HAlign.Left;

				// Since this value is now resolved reset its flag
				//
				requestedProps &= ~AppearancePropFlags.ImageHAlign;
			}
			
			// ImageVAlign
			//
			if ( ( (AppearancePropFlags.ImageVAlign & requestedProps) > 0 ) 
				&& ( false == appearance.HasPropertyBeenSet(AppearancePropFlags.ImageVAlign) ) )
			{
				appearance.ImageVAlign   = VAlign.Middle;

				// Since this value is now resolved reset its flag
				//
				requestedProps &= ~AppearancePropFlags.ImageVAlign;
			}
            
			// BorderColor3DBase
			//
			if ( ( (AppearancePropFlags.BorderColor3DBase & requestedProps) !=0) 
				&& ( false == appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor3DBase) ) )
			{
				appearance.BorderColor3DBase = SystemColors.Control;

				// Since this color is now resolved reset its flag
				//
				requestedProps &= ~AppearancePropFlags.BorderColor3DBase;
			}
				
			// TextHAlign
			//
			if ( ( (AppearancePropFlags.TextHAlign & requestedProps) > 0) 
				&& ( false == appearance.HasPropertyBeenSet(AppearancePropFlags.TextHAlign) ) )
			{
				appearance.TextHAlign = HAlign.Left;

				// Since this value is now resolved reset its flag
				//
				requestedProps &= ~AppearancePropFlags.TextHAlign;
			}
			
			// TextVAlign
			//
			if ( ( (AppearancePropFlags.TextVAlign & requestedProps) > 0 ) 
				&& ( false == appearance.HasPropertyBeenSet(AppearancePropFlags.TextVAlign) ) )
			{
				appearance.TextVAlign = VAlign.Middle;

				// Since this value is now resolved reset its flag
				//
				requestedProps &= ~AppearancePropFlags.TextVAlign;
			}
		}
		#endregion

		#region ResolveDateButtonAppearance

		/// <summary>
		/// Updates the passed in <see cref="AppearanceData"/> structure with the resolved settings for the date button region of
		/// the control based on the <see cref="DateButtonAppearance"/>, <see cref="DateButtonAreaAppearance"/> and the <see cref="ResolveAppearance"/>
		/// method.
		/// </summary>
		/// <param name="appearance">An <see cref="AppearanceData"/> structure containing the resolved attributes.</param>
		/// <param name="requestedProps">A combination of the AppearancePropFlags indicating which attributes to query for</param>
		public void ResolveDateButtonAppearace(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{		
			// get the date button settings first
			//
			if ( this.HasDateButtonAppearance ) 
			{	
				this.DateButtonAppearance.MergeData(ref appearance, ref requestedProps);
			}

			// if we got though all the steps and still haven't resolved
			// the Colors then use hardcoded defaults
	
			// BackColor
			//
			if ( ( AppearancePropFlags.BackColor & requestedProps ) > 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor) )
			{
				appearance.BackColor = SystemColors.Control;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}
			
			// ForeColor
			//
			if ( ( AppearancePropFlags.ForeColor & requestedProps ) > 0 && ! appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColor) )
			{
				appearance.ForeColor = SystemColors.ControlText;

				// Since this color is now resolved reset its flag
				//
				requestedProps &= ~AppearancePropFlags.ForeColor;
			}

			if ( (AppearancePropFlags)0 != ( (requestedProps) & AppearancePropFlags.TextHAlign ) && 
				false == appearance.HasPropertyBeenSet( AppearancePropFlags.TextHAlign ) )
			{
				// the date button text is centered by default
				appearance.TextHAlign = HAlign.Center;

				// Since this value is now resolved reset its flag
				//
				requestedProps = requestedProps & ~AppearancePropFlags.TextHAlign;
			}

			// Only the font flags still unresolved are passed on to the area and drop-down chain.
			// Colors resolved above stay final.
			AppearancePropFlags localRequest = requestedProps & AppearancePropFlags.FontData;

			// now check whether the dateButtonArea object has specified
			// any font properties that we do not have
			//
			this.ResolveDateButtonAreaAppearance(ref appearance, ref localRequest );

			// now reset the properties that are not handled in this method
			//
			requestedProps &= ~AppearancePropFlags.FontData;
		}
		#endregion

		#region ResolveDateButtonAreaAppearance

		/// <summary>
		/// Resolves the appearance of the date button area which contains the row of date buttons.
		/// </summary>
		/// <param name="appearance">An <see cref="AppearanceData"/> structure that is intitalized with any attributes set on the DateButtonAreaAppearance.</param>
		/// <param name="requestedProps">A Flag used to indicate which set of properties we should resolve</param>
		public void ResolveDateButtonAreaAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			if ( this.HasDateButtonAreaAppearance ) 
			{
				this.DateButtonAreaAppearance.MergeData(ref appearance, ref requestedProps);

				// There is nothing left to resolve, we are done
				if ( requestedProps == (AppearancePropFlags)0 )
					return;
			}

			this.ResolveCalendarAppearance(ref appearance, ref requestedProps);
		}
		#endregion

		#region VerifySpinButtonsEnabled

		private void VerifySpinButtonsEnabled()
		{
			SpinButtonUIElement spinUIElement = this.ControlUIElement.GetDescendant(typeof(SpinButtonUIElement)) as SpinButtonUIElement;
			
			if ( null != spinUIElement )
				spinUIElement.DirtyChildElements();
		}
		#endregion

		#region FireValidationError

		private void FireValidationError(object newValue, DateValidationError reason)
		{
			DateValidationErrorEventArgs eventArgs =
				new DateValidationErrorEventArgs( this, this.dateValue, newValue, reason);
			// Handlers may replace NewValue. If they do not, nothing more happens here.
			FireEvent(CalendarComboEventIds.ValidationError, eventArgs);

			if ( this.Disposing )
				return;

			// if the handler supplied a different value, validate it
			if ( eventArgs.NewValue == eventArgs.PreviousValue )
				return;

			// revalidate the new value
			this.IsDateValid(eventArgs.NewValue, false, ref reason);
		}
		#endregion

        #region ParseDate

        private bool ParseDate(object valueToParse, ref DateTime parsedDate)
        {
            try
            {
                if (valueToParse is System.DateTime)
				{
                parsedDate =  (System.DateTime)valueToParse;
				}					
                else if (valueToParse is string)
				{
                    parsedDate = this.InternalParseDate((string)valueToParse, true);
				}                   
                else
                {
                    parsedDate = this.InternalParseDate((string)valueToParse, true);
                }

				return true;
            }
            catch ( Exception )
            {
                return false;
            }
        }
        #endregion // ParseDate

        #region VerifyDateButtonsEnabled
        private void VerifyDateButtonsEnabled()
        {
            DateButtonEnumerator enumer = this.DateButtons.GetEnumerator();
            while (enumer.MoveNext())
            {
                DateButton db = enumer.Current;
                if (db.Visible)
                {
                    bool enabled = this.IsDateButtonEnabled(db);
                    DateButtonUIElement dbElem = this.CalendarDropDownUIElement.GetDescendant(typeof(DateButtonUIElement), db) as DateButtonUIElement;
                    if (dbElem != null)
                    {
                        dbElem.Enabled = enabled;
						dbElem.Invalidate();
                    }
                }
            }
        }
        #endregion // VerifyDateButtonsEnabled

        #region IsDateStringValid
        private bool IsDateStringValid(string strDate)
        {
            try
            {
                this.InternalParseDate(strDate, true);
            }
            catch ( Exception )
            {
                return false;
            }

            return true;
        }
        #endregion // IsDateStringValid

        #region DropDownMetricsChanged
		private void DropDownMetricsChanged()
		{
			// we need to change the counter so we forcibly resynch on next draw operation
			if ( this.dropDownMetricsVersion == int.MaxValue )
				this.dropDownMetricsVersion = int.MinValue;
			else
				this.dropDownMetricsVersion ++;			
		}
		#endregion

        #region DropDown
        /// <summary>
		/// Focuses the control and drops down the editor.
		/// </summary>
        private void DropDown()
		{
            try
            {
                System.Security.Permissions.UIPermission ui = null;
                // UI permission is asserted only when this type carries the library's own public
                // key, and the assert is reverted right after focusing. Any failure is ignored so
                // that the drop-down still opens.
                if ( Infragistics.Shared.DisposableObject.HasSamePublicKey( this.GetType( ) ) )
                {
				    ui = new UIPermission( UIPermissionWindow.AllWindows );
                    ui.Assert();
                }
                this.Focus();
                if ( ui != null )
                    CodeAccessPermission.RevertAssert();
            }
            catch
            {
                // do nothing
            }
			// Edit mode must be active before the editor can drop down. The editor hosts the
			// drop-down.
			this.EnterEditMode();
            this.Editor.DropDown();
		}
		#endregion

		#region CloseUp
		private void CloseUp()
        {
			this.Editor.CloseUp();
            // EditorCopy can be dropped down by another owner of the edit session, so it is closed
            // as well.
            if (this.EditorCopy.IsDroppedDown)
            {
                this.EditorCopy.CloseUp();
            }
		}
		#endregion

		#region RestorePreDropDownSettings

		private void RestorePreDropDownSettings()
		{
			bool bContinueIssueing = true;

			// restore the selection first
			//
			if ( preDropDownSelection.SelectedDaysCount == 0 )
			{
				CalendarInfo.SelectedDateRanges.Clear();
			}
			else
			{
				// The selection from before the drop-down opened is restored first. Restoring the
				// value afterwards then wins over any value the selection change would set.
				CalendarInfo.SelectedDateRanges.ApplySelectionChange(preDropDownSelection, preDropDownSelection[0].StartDate , preDropDownSelection[0].StartDate, true, false, ref bContinueIssueing);
			}

			// When the drop-down was opened, the value would have been filtered.
			// When canceling the drop down, we need to convert to the editor value.
			//
			this.Value = this.Editor.GetDataFilteredDestinationValue(
				preDropDownValue, ConversionDirection.DisplayToEditor, embeddableOwner, this);

			this.UpdateComboTextFromValue();
		}
		#endregion RestorePreDropDownSettings

		#region OnCalendarCloseUp
		private void OnCalendarCloseUp(object sender, EventArgs e)
		{
			// The tool tip belongs to the drop-down session and is disposed when the drop-down
			// closes.
			this.ToolTip.Dispose();

			// without a data filter the editor's value can be taken directly
			//
			if ( null == DataFilter && this.Editor.IsInEditMode && this.Editor.IsValid )
				this.Value = this.Editor.Value;

			FireEvent(CalendarComboEventIds.AfterCloseUp, e);
		}
		#endregion OnCalendarCloseUp

		#region CalculateAutoSizeHeight
		private int CalculateAutoSizeHeight()
		{
			// Get the preferred height of the editor
			//
			int height = this.Editor.GetSize( this.EmbeddableOwner, null, false, true, false ).Height;

			Size borderSize = Size.Empty;

			// figure out the border thickness
			UIElementBorderWidths borderWidths = DrawUtility.CalculateBorderWidths(
				this.BorderStyleResolved, Border3DSide.All);

			borderSize.Height = borderWidths.Top + borderWidths.Bottom;

			height += borderSize.Height;

			// Take the greater of the vertical scrollbar width and the height we computed above
			//
			int buttonHeight = Math.Max(SystemInformation.VerticalScrollBarWidth, height);
			height = Math.Max(buttonHeight, height);

			// 21 pixels high is our default minimum height
			height = Math.Max(minHeight, height);

			return height;
		}
		#endregion CalculateAutoSizeHeight

		#region GetCalculatedDateValue
		private bool GetCalculatedDateValue(ref DateTime date)
		{
			bool useDefault = false;
			
			// get the appropriate date from the set of calculated dates per the
			// DateSelectionType value
			//

			switch (this.DateSelectionType)
			{
				case DateSelectionType.EarliestSelectedDay:
					if ( CalendarInfo.SelectedDateRanges.SelectedDaysCount == 0 )
						useDefault = true;
					else
						date = CalendarInfo.SelectedDateRanges[0].Days[0].Date;
					break;

				case DateSelectionType.LatestSelectedDay:
				default:
				{
					// find the last 'real' range...

					// cache the calendar... 
					//
					UltraCalendarInfo ultraCalendarInfo = CalendarInfo;

					// and some values...
					//
					SelectedDateRanges selectedDateRanges = ultraCalendarInfo.SelectedDateRanges;

					if ( selectedDateRanges.SelectedDaysCount == 0 )
						useDefault = true;
					else
					{
						int lastRangeIndex = selectedDateRanges.Count - 1;

						// get the most recent real selectedranges object
						while ( selectedDateRanges[ lastRangeIndex ].Days.Count == 0 ) 
							lastRangeIndex--;

						Day day = selectedDateRanges[ lastRangeIndex ] .Days[ selectedDateRanges[ lastRangeIndex ] .Days.Count - 1 ];
						if ( null == day )
							useDefault = true;
						else
							date = day.Date;
					}
				}
				break;
			}

			return !useDefault;
		}
		#endregion //GetCalculatedDateValue

		#region Override Properties

		/// <summary>
		/// Returns the default size of the control.
		/// </summary>
		protected override System.Drawing.Size DefaultSize
		{
			get { return new Size( 121, this.Height );}
		}

		#endregion // Override Properties

		#region Event Handlers

		#region OnFontChanged

		/// <summary>
		/// Raises the FontChanged event.
		/// </summary>
		protected override void OnFontChanged(System.EventArgs e)
        {
            base.OnFontChanged(e);
            this.CalendarDropDownControl.Font = this.Font;
			this.ControlUIElement.DirtyChildElements();
			this.MetricsChanged();
			this.AdjustSizeIfPossible();

			// If AutoSize is true then we need to recalculate the height 
			if ( this.AutoSize )
			{
				this.Height = this.CalculateAutoSizeHeight();
			}
        }
		#endregion OnFontChanged

		#region OnResize
		/// <summary>
		/// Raises the Resize event.
		/// </summary>
        protected override void OnResize( EventArgs e )
		{
			base.OnResize (e);

			// Close up the drop down when resizing.
			// 
			if ( DropDownManager.IsDroppedDown( this ) )
				this.CloseUp( );
		}
		#endregion OnResize

		#region OnRightToLeftChanged
		/// <summary>
		/// Raises the RightToLeftChanged event.
		/// </summary>
		protected override void OnRightToLeftChanged( EventArgs e )
		{
			// We only need to refresh the control that is seen.
			//
			this.ControlUIElement.Invalidate();

			if ( this.DroppedDown )
				this.CalendarDropDownUIElement.Invalidate();

			base.OnRightToLeftChanged (e);

		}
		#endregion OnRightToLeftChanged

		#region SetBoundsCore
		/// <summary>
		/// Performs the work of setting the specified bounds of this control.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected override void SetBoundsCore(int x, int y, int width, int height, System.Windows.Forms.BoundsSpecified specified)
		{
			if (this.Created)
			{
				// Auto height is applied only when both width and height are being set, as in a
				// full bounds change. A width-only change passes the height through unchanged.
				if (this.AutoSize && (((int)specified & ((int)(BoundsSpecified.Height|BoundsSpecified.Width))) == ((int)(BoundsSpecified.Height|BoundsSpecified.Width))))
				{
					height = this.CalculateAutoSizeHeight();
				}
			}
			
			base.SetBoundsCore (x, y, width, height, specified);
		}
		#endregion SetBoundsCore

		#region OnCreateControl
		/// <summary>
		/// Called before control becomes visible.
		/// </summary>
		protected override void OnCreateControl()
		{
			// defer initialization of buttons until everything else is set
			//
			if (!this.dateButtonsInitialized)
			{
				this.dateButtonsInitialized = true;
				this.dateButtons.Add(DateButtonType.Today);
			}

			if ( this.AutoSize )
			{
				// we need to make a call so NonAutoSizeHeight has an initialized value
				//
				if ( this.NonAutoSizeHeight == 0 )
				{
					this.NonAutoSizeHeight = this.Height;
				}

				// adjust the height to fit the font size
				Height = this.CalculateAutoSizeHeight();
			}

			base.OnCreateControl ();
		}
		#endregion OnCreateControl

		#region OnEnter
		/// <summary>
		/// Raises the Enter event.
		/// </summary>
        protected override void OnEnter( EventArgs e )
		{
            base.OnEnter(e);

            // While a Tab is being forwarded from the editor, receiving focus must not start a new
            // edit session.
            if (this.dontEnterEditModeOnFocus)
                return;

            this.EnterEditMode();

			this.UIElement.DirtyChildElements(true);

            // While dropped down, focus stays where it is so that the open calendar is not
            // disturbed.
            if (false == this.DroppedDown)
            {
                // Focus the appropriate editor
                if (this.Focused)
				{
                    this.Editor.Focus();
                }
            }
            // Restore the selection start and length that were saved off when
            // the edit mode was last exited.
            //
            if (this.Editor.IsInEditMode)
            {
                // -1 means no selection was cached, and the editor keeps its default selection.
                if (this.cachedSelectionStart > -1)
                    this.Editor.SelectionStart = this.cachedSelectionStart;

                if (this.cachedSelectionLength > -1)
                    this.Editor.SelectionLength = this.cachedSelectionLength;
            }
		}
		#endregion OnEnter

		#region OnLeave
		/// <summary>
		/// Raises the Leave event.
		/// </summary>
		protected override void OnLeave( EventArgs e )
		{
            // The editor may have a different state then the main UI
            // to ensure that the editor closes up if the UI does
            // we will check it directly
            //
            if ( this.Editor.IsDroppedDown )
				this.Editor.CloseUp( );

			// Leaving the control commits the typed text through validation, so invalid text
			// raises ValidationError here.
			this.ValidateAndExitEditMode();

			this.UIElement.DirtyChildElements(true);
			
			base.OnLeave (e);
		}
		#endregion OnLeave

		#region OnGotFocus

		/// <summary>
		/// Message Handler for Control.OnGotFocus
		/// </summary>
		/// <param name="e">Event Args for associated event</param>
		protected override void OnGotFocus (System.EventArgs e)
		{
			base.OnGotFocus (e);

            if (this.dontEnterEditModeOnFocus)
                return;

            if (!this.Editor.IsInEditMode)
            {
                CalendarComboEditorUIElement editorUIElement = 
                    this.UIElement.GetDescendant(typeof(CalendarComboEditorUIElement)) 
                    as CalendarComboEditorUIElement;

                if (editorUIElement != null)
                    this.Editor.EnterEditMode(editorUIElement);
            }
            else 
            {
                // attempt to set focus inside the editor; if it fails exit edit mode.

                if ( !this.EditorWithText.Focus() )
                {
                    this.Editor.ExitEditMode(true, false);
                }
            }
            if (this.EditorWithText.TextBox != null)
                this.EditorWithText.TextBox.SelectAll();
		}
		#endregion // OnGotFocus

        #region OnMouseWheel
        /// <summary>
		/// Raises the MouseWheel event.
		/// </summary>
		/// <param name="e">A MouseEventArgs that contains the mouse event data.</param>
        protected override void OnMouseWheel( MouseEventArgs e )
        {
            // The wheel spins the value only while closed. While open, the base handling scrolls
            // the calendar.
            if (!this.DroppedDown)
            {
				this.Spin((e.Delta < 0 ? System.Windows.Forms.ScrollButton.Down : System.Windows.Forms.ScrollButton.Up) );
            }

            base.OnMouseWheel(e);
        }
        #endregion

        #endregion // Event Handlers

		#region IProvidesEmbeddableEditor

		EmbeddableEditorBase IProvidesEmbeddableEditor.Editor
		{
			get { return this.EditorCopy; }
		}

		#endregion // IProvidesEmbeddableEditor

		#region Internal Helpers

		internal void InternalMetricsChanged()
		{
			this.MetricsChanged();
			this.AdjustSizeIfPossible();
		}

		internal bool InternalIsTextDirty
		{
			get { return this.isTextDirty; }
		}

		internal UltraCalendarDropDownControl InternalCalendarDropDownControl
		{
			get { return this.CalendarDropDownControl; }
		}

		internal void InternalOnCalendarCloseUp(object sender, EventArgs e)
		{
			this.OnCalendarCloseUp(sender, e);
		}

		internal object InternalPreDropDownValue
		{
			get { return this.preDropDownValue; }
			set { this.preDropDownValue = value; }
		}

		internal SelectedDateRanges InternalPreDropDownSelection
		{
			get { return this.preDropDownSelection; }
			set { this.preDropDownSelection = value; }
		}

		internal void InternalInternalEnsureVisible(Month month)
		{
			this.InternalEnsureVisible(month);
		}

		#endregion // Internal Helpers

		#region Editor Key Handlers

		/// <summary>
		/// Returns the handler that is hooked into the editor's KeyDown event.
		/// </summary>
		protected System.Windows.Forms.KeyEventHandler EditorKeyDownEventHandler
		{
			get
			{
				if ( null == this.editorKeyDownEventHandler )
					this.editorKeyDownEventHandler = new System.Windows.Forms.KeyEventHandler(this.OnEditorKeyDown);

				return this.editorKeyDownEventHandler;
			}
		}

		/// <summary>
		/// Returns the handler that is hooked into the editor's KeyPress event.
		/// </summary>
		protected System.Windows.Forms.KeyPressEventHandler EditorKeyPressEventHandler
		{
			get
			{
				if ( null == this.editorKeyPressEventHandler )
					this.editorKeyPressEventHandler = new System.Windows.Forms.KeyPressEventHandler(this.OnEditorKeyPress);

				return this.editorKeyPressEventHandler;
			}
		}

		/// <summary>
		/// Returns the handler that is hooked into the editor's KeyUp event.
		/// </summary>
		protected System.Windows.Forms.KeyEventHandler EditorKeyUpEventHandler
		{
			get
			{
				if ( null == this.editorKeyUpEventHandler )
					this.editorKeyUpEventHandler = new System.Windows.Forms.KeyEventHandler(this.OnEditorKeyUp);

				return this.editorKeyUpEventHandler;
			}
		}

		/// <summary>
		/// Called when a key is pressed down in the editor.
		/// </summary>
		protected virtual void OnEditorKeyDown(object sender, System.Windows.Forms.KeyEventArgs args)
		{
			if ( args.KeyData == Keys.Tab || args.KeyData == (Keys.Shift | Keys.Tab) )
			{
				try
				{
					// within a user control, the tab key has to be processed by the control itself
					//
					if ( this.Parent is UserControl )
					{
						this.dontEnterEditModeOnFocus = true;

						try
						{
							UIPermission ui = null;
							if ( Infragistics.Shared.DisposableObject.HasSamePublicKey( this.GetType() ) )
							{
								ui = new UIPermission( UIPermissionWindow.AllWindows );
								ui.Assert();
							}

							// If the combo cannot take focus, the Tab is left unhandled.
							if ( !this.Focus() )
								return;

							if ( ui != null )
								CodeAccessPermission.RevertAssert();
						}
						catch ( SecurityException )
						{
						}

						args.Handled = this.ProcessDialogKey(args.KeyData);
						return;
					}
				}
				finally
				{
					this.dontEnterEditModeOnFocus = false;
				}
			}

			this.OnKeyDown(args);
		}

		/// <summary>
		/// Called when a key is pressed in the editor.
		/// </summary>
		protected virtual void OnEditorKeyPress(object sender, System.Windows.Forms.KeyPressEventArgs args)
		{
			this.OnKeyPress(args);
		}

		/// <summary>
		/// Called when a key is released in the editor.
		/// </summary>
		protected virtual void OnEditorKeyUp(object sender, System.Windows.Forms.KeyEventArgs args)
		{
			this.OnKeyUp(args);
		}

		#endregion // Editor Key Handlers

		#region EnterEditMode
		internal void EnterEditMode()
		{
			// Child elements are built on demand so that the editor element can be found even
			// before the first paint.
			if ( this.UIElement.ChildElements.Count == 0 )
				this.UIElement.VerifyChildElements(true);

			CalendarComboEditorUIElement editorUIElement = this.UIElement.GetDescendant(typeof(CalendarComboEditorUIElement)) as CalendarComboEditorUIElement;

			if ( null != editorUIElement && !this.Editor.IsInEditMode )
			{
				this.Editor.EnterEditMode(editorUIElement);

				// Entering edit mode can fail or be cancelled, so focus moves into the editor only
				// when it actually succeeded.
				if ( this.Editor.IsInEditMode )
				{
					try
					{
						UIPermission ui = null;
						if ( Infragistics.Shared.DisposableObject.HasSamePublicKey( this.GetType() ) )
						{
							ui = new UIPermission( UIPermissionWindow.AllWindows );
							ui.Assert();
						}

						this.Editor.Focus();

						if ( ui != null )
							CodeAccessPermission.RevertAssert();
					}
					catch ( SecurityException )
					{
					}
				}
			}
		}
		#endregion // EnterEditMode

		#endregion // Object Model

        #region ComboMetricsClass
        /// <summary>
        /// Calculates the metrics of the drop-down portion including the date button area.
        /// </summary>
        internal partial class ComboMetricsClass : UltraMonthViewMultiBase.MetricInfo
        {
            #region Member Variables
            
            // the size of each button
            //
            private Size						dateButtonSize;
            private Size						dateButtonSizeActual;

            // amount spaced between the button area and the month area
            //
            private Size						dateButtonAreaSpacing;
            private Size						dateButtonAreaPadding;
            private Size						dateButtonTextAdjustment;
            
            // the cached bool indicating whether there is extra room in the height of hte control couldn't be exactly filled with months
            //
            private bool						isDateButtonAreaTooSmall;
            
            // the cached sie of the date button area
            //
            private Size						dateButtonAreaSize;

            // the number of visible date buttons
            //
            private int							visibleDateButtonCount;

            // the spacing between date buttons
            //
            private int							interButtonSpacing;

            // the extra pixel required to space out the date buttons even if the button area is uneven
            //
            private int							interButtonSpacingExtra;

            // the total size of the button are
            //
            private Size						totalButtonAreaSize;

            // the total calendar size with space for button area
            //
            private Size						totalCalendarSize;

            // a counter that ensure synchronization with the Drop-Down element
            private int						    comboMetricsVersion		= int.MinValue;

            private bool						isUpdatingCache			= false;
            
            private UltraCalendarCombo		owningControl			= null;

            #endregion // Member Variables

            #region Constructor
            /// <summary>
            /// Constructor
            /// </summary>
            internal ComboMetricsClass(UltraCalendarCombo calendarCombo) : base(calendarCombo)
            {
                // The metrics read the owning combo's buttons and appearances, so an owner is
                // required.
                if (calendarCombo == null)
                {
                    throw new ArgumentNullException();
                }

                this.owningControl = calendarCombo;
            }
            #endregion // Constructor

            #region Properties


			#region CalendarCombo
			/// <summary>
			/// Returns the current CalendarCombo control.
			/// </summary>
			public UltraCalendarCombo CalendarCombo 
			{
				get { return this.owningControl; }
			}
			#endregion // CalendarCombo

			#region TotalCalendarSize
			/// <summary>
			/// Returns the total size (in pixels) of the underlying drop-down calendar.
			/// </summary>
			public Size TotalCalendarSize
			{
				get 
				{ 
					// update the cache
					//
					UpdateSizeCache();
					this.UpdateComboSizeCache();
					return this.totalCalendarSize; 
				}
			}
			#endregion // TotalCalendarSize		

			#region TotalButtonAreaSize
			/// <summary>
			/// Returns the height (in pixels) of the date button area.
			/// </summary>
			public Size TotalButtonAreaSize
			{
				get 
				{ 
					// update the cache
					//
					UpdateSizeCache();
				
					this.UpdateComboSizeCache();
					return this.totalButtonAreaSize;
				}

			}
			#endregion // TotalButtonAreaSize		
    
			#region InterButtonSpacing
			/// <summary>
			/// Returns the amount of space (in pixels) between the date buttons.
			/// </summary>
			public int InterButtonSpacing
			{
				get 
				{ 
					// ensure data is synchored
					//
					UpdateSizeCache();
				
					this.UpdateComboSizeCache();
					return this.interButtonSpacing;
				}
			}
			#endregion // InterButtonSpacing

			#region InterButtonSpacingExtra
			/// <summary>
			/// Returns the amount of extra space (in pixels) between the date buttons needed to fit the button in teh button area.
			/// </summary>
			public int InterButtonSpacingExtra
			{
				get 
				{ 
					// ensure data is synchored
					//
					UpdateSizeCache();
				
					this.UpdateComboSizeCache();
					return this.interButtonSpacingExtra;
				}
			}
			#endregion // InterButtonSpacingExtra	

			#region VisibleDateButtonCount
			/// <summary>
			/// Returns the number of visible date buttons.
			/// </summary>
			public int VisibleDateButtonCount
			{
				get 
				{ 
					// ensure data is synchored
					//
					UpdateSizeCache();
				
					this.UpdateComboSizeCache();
					return this.visibleDateButtonCount;					
				}
			}
			#endregion // VisibleDateButtonCount

			#region DateButtonSize
			/// <summary>
			/// Returns the size of an individual date button.
			/// </summary>
			public Size DateButtonSize
			{
				get
				{
					// make sure the cache is up to date
					//
					UpdateSizeCache();
				
					this.UpdateComboSizeCache();
					return this.dateButtonSize;
				}
			}
			#endregion // DateButtonSize
    
			#region DateButtonSizeActual
			/// <summary>
			/// Returns the actual size of an individual date button.
			/// </summary>
			public Size DateButtonSizeActual
			{
				get
				{
					// make sure the cache is up to date
					//
					UpdateSizeCache();
				
					this.UpdateComboSizeCache();
					return this.dateButtonSizeActual;
				}
			}
			#endregion // DateButtonSizeActual
    
			#region DateButtonAreaSpacing
			/// <summary>
			/// Returns the size of the spacing area between the date button area and the main context of the calendar.
			/// </summary>
			public Size DateButtonAreaSpacing
			{
				get
				{
					// make sure the cache is up to date
					//
					UpdateSizeCache();
				
					this.UpdateComboSizeCache();
					return this.dateButtonAreaSpacing;
				}
			}
			#endregion // DateButtonAreaSpacing

			#region DateButtonAreaPadding
			/// <summary>
			/// Returns the size of the padding added around the date button area and the main context of the calendar.
			/// </summary>
			public Size DateButtonAreaPadding
			{
				get
				{
					// make sure the cache is up to date
					//
					UpdateSizeCache();
				
					this.UpdateComboSizeCache();
					return this.dateButtonAreaPadding;
				}
			}
			#endregion // DateButtonAreaPadding

			#region DateButtonTextAdjustment
			/// <summary>
			/// Returns the size of the text adjustmnet based on the calendar's date button area appearance.
			/// </summary>
			public Size DateButtonTextAdjustment
			{
				get
				{
					// update the cache
					//
					UpdateSizeCache();
					this.UpdateComboSizeCache();
					return this.dateButtonTextAdjustment;
				}
			}
			#endregion // DateButtonTextAdjustment

			#region IsDateButtonAreaTooSmall
			/// <summary>
			/// Returns true if the date button area is too small to show date buttons and control borders and padding.
			/// </summary>
			public bool IsDateButtonAreaTooSmall 
			{
				get 
				{
					// ensure the cache 
					//
					UpdateSizeCache();
					this.UpdateComboSizeCache();

					return this.isDateButtonAreaTooSmall;
				}
			}
			#endregion // IsDateButtonAreaTooSmall

			#region DateButtonAreaSize
			/// <summary>
			/// Returns the total visible size of the date button area. This property returns an empty Size struct if the 
			/// date button area is not visible.
			/// </summary>
			public Size DateButtonAreaSize 
			{
				get 
				{
					// ensure the cache 
					//
					UpdateSizeCache();
					this.UpdateComboSizeCache();

					return this.dateButtonAreaSize;
				}
			}
			#endregion // DateButtonAreaSize

            #region SizeToShowAllMonths

			/// <summary>
			/// Returns the size required to display the entire drop-down UI.
			/// </summary>
			/// <remarks>
			/// <p class="note">
			/// <b>Note:</b> The return value is calculated based on the various metrics (day, date buttons, rows, etc.) 
			/// specified.
			/// </p>
			/// </remarks>
			public override System.Drawing.Size SizeToShowAllMonths
			{
				get
				{
					Size size = base.SizeToShowAllMonths;
				
					this.UpdateComboSizeCache();

					// add room for date button if visible
					//
					if (this.CalendarCombo.DateButtonAreaVisible)
					{
						// The date button area sits below the months, so it adds only to the
						// height.
						size.Height += this.TotalButtonAreaSize.Height;
					}

					return size;
				}
			}
			#endregion // SizeToShowAllMonths

			#endregion // Properties

			#region Base Class Overrides

			#region GetPotentialControlSize

			/// <summary>
			/// Returns the size of the control based on the specified parameters
			/// </summary>
			/// <param name="columns">The number of months wide</param>
			/// <param name="rows">The number of months high</param>
			/// <param name="dayOfWeekDisplayStyle">Indicates the style in which the DOW header(s) are to be displayed</param>
			/// <param name="resizeMode">Indicates the control's resize mode</param>
			/// <param name="borderStyleControl">The border style of the control</param>
			/// <param name="borderStyleCalendar">The border style of the grid</param>
			/// <returns>The potential size required for the specified number of months</returns>
			public override Size GetPotentialControlSize(
				int columns,
				int rows,
				DayOfWeekDisplayStyle dayOfWeekDisplayStyle,
				ResizeMode resizeMode,
				UIElementBorderStyle borderStyleControl,
				UIElementBorderStyle borderStyleCalendar)
			{
				// ensure the cache is up to date
				//
				UpdateSizeCache();
				this.UpdateComboSizeCache();

				Size propSize = base.GetPotentialControlSize(columns, 
					                                         rows, 
					                                         dayOfWeekDisplayStyle, 
					                                         resizeMode, 
					                                         borderStyleControl, 
					                                         borderStyleCalendar);

				if (this.CalendarCombo.DateButtonAreaVisible)
				{
					propSize.Height += this.TotalButtonAreaSize.Height;
				}

				return propSize;
			}

			#endregion //GetPotentialControlSize	

			#region internalGetMaxMonthSize
			/// <summary>
			/// Returns the size of each month size it will calculate how many months will fit in the passed in 
			/// width and height.
			/// </summary>
			/// <param name="width">The width of the control (adjusted to handle any group borders and internal padding).</param>
			/// <param name="height">The height of the month (adjusted to handle any group borders and internal padding</param>
			/// <param name="monthsWide">The number of months permitted to layout horizontally across the control.</param>
			/// <param name="monthsHigh">The number of months permitted to layout vertically along the control.</param>
			/// <returns>Returns a size object representing the max size of the month based on teh content and properties of the control.</returns>
			protected override Size internalGetMaxMonthSize(int width, int height, out int monthsWide, out int monthsHigh)
			{
				UpdateComboSizeCache();

				// if there is a date button area
				if (this.CalendarCombo.DateButtonAreaVisible)
				{
					// determine how much space will be used by the button area
					// and the spacing
					height -= this.DateButtonAreaSpacing.Height * 2;
					// Spacing is subtracted twice, once for each side of the button area, along
					// with the button area itself. Months are fitted into the height that remains.
					height -= this.DateButtonAreaSize.Height;
				}

				return base.internalGetMaxMonthSize (width, height, out monthsWide, out monthsHigh);
			}
			#endregion // internalGetMaxMonthSize

			#endregion // Base Class Overrides

			#region Private Methods

			#region GetButtonSize

			/// <summary>
			/// Returns the size of a date button
			/// </summary>
			private Size GetButtonSize()
			{
                // With no buttons there is nothing to measure, so the size is zero.
                if (this.CalendarCombo.DateButtons.Count == 0)
                {
                    return new Size(0, 0);
                }

				AppearanceData appData = new AppearanceData();
				AppearancePropFlags requestedProps = AppearancePropFlags.FontData;
				this.CalendarCombo.ResolveDateButtonAppearace(ref appData, ref requestedProps);
                
				Font tempFont = this.CalendarCombo.Font;

                Font newFont = appData.CreateFont( tempFont );
                if ( newFont != null )
                    tempFont = newFont;

                // Each visible caption is measured, and the widest and tallest measurements set a
                // single size shared by all buttons.
                Graphics gr = this.CalendarCombo.GetCachedGraphics();
                int maxDateButtonHeight = 0;
                int maxDateButtonWidth = 0;
                this.visibleDateButtonCount = 0;
                try
                {
                    foreach ( DateButton db in this.CalendarCombo.DateButtons )
                    {
                        if ( db.Visible )
                        {
                            Size measure = this.MeasureString( db.Caption, tempFont, gr );
                            maxDateButtonHeight = Math.Max( measure.Height, maxDateButtonHeight );
                            maxDateButtonWidth = Math.Max( measure.Width, maxDateButtonWidth );
                            this.visibleDateButtonCount++;
                        }
                    }

                    this.dateButtonTextAdjustment = GetTextUIElementAdjustment( tempFont, gr );
                }
                finally
                {
                    this.CalendarCombo.ReleaseCachedGraphics( gr );
                }

                // A font created from the appearance belongs to this method and is released here.
                // The control's own Font is not disposed.
                if ( newFont != null )
                    newFont.Dispose( );

                if ( this.visibleDateButtonCount == 0 )
                    return new Size( 0, 0 );

                // Two pixels are added to the widest caption's width before room for the raised
                // border is added.
                Size buttonSize = new Size( maxDateButtonWidth + 2, maxDateButtonHeight );
                this.AdjustSizeForBorder( ref buttonSize, UIElementBorderStyle.Raised, false );

                return buttonSize;
			}			
			#endregion //GetButtonSize
			#endregion // Private Methods

        }
        #endregion // ComboMetricsClass
    }
	#endregion // UltraCalendarCombo Class
}
