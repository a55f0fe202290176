using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Runtime.CompilerServices;

using System.Windows.Forms;
using System.Drawing.Design;

using Infragistics.Win;
using Infragistics.Shared;
using Infragistics.Win.UltraWinSchedule.MonthViewSingle;


namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>
	/// Displays a month year view for a single active month at a time.
	/// </summary>
    [LicenseProvider(typeof(Infragistics.Shared.UltraLicenseProvider))]
	[DefaultEvent("Click")]
	[Designer(typeof(Infragistics.Win.UltraControlDesigner))]
	[ DefaultProperty( "Name" ) ]
	[ UltraLicenseAttribute("UltraMonthViewSingle") ]
	[ToolboxBitmap(typeof(UltraMonthViewSingle))]
	public class UltraMonthViewSingle : UltraMonthViewSingleBase, IUltraLicensedComponent
	{
		internal const UIElementBorderStyle defaultBorderStyleDayOfWeekHeader					= UIElementBorderStyle.Default;
		internal const UIElementBorderStyle defaultBorderStyleWeekNumber						= UIElementBorderStyle.Default;
		internal const DayDisplayStyleEnum defaultDayOfWeekHeaderDisplayStyle					= DayDisplayStyleEnum.Auto;
		internal const bool defaultDayOfWeekHeadersVisible										= true;
		internal const int defaultScrollChangeLarge												= 5;
		internal const int defaultVisibleWeeks													= 5;
		internal const WeekendDisplayStyleEnum defaultWeekendDisplayStyle						= WeekendDisplayStyleEnum.Compressed;
		internal const bool defaultWeekNumbersVisible											= false;
		internal const YearDisplayStyleEnum defaultYearDisplayStyle								= YearDisplayStyleEnum.FirstDayOfYear;

		private UltraMonthViewSingleUIElement mainElement										= null;

		private System.DateTime firstVisibleDay;

		private UIElementBorderStyle borderStyleDayOfWeekHeader									= defaultBorderStyleDayOfWeekHeader;
        private UIElementBorderStyle borderStyleWeekNumber										= defaultBorderStyleWeekNumber;
		private DayDisplayStyleEnum dayOfWeekHeaderDisplayStyle									= defaultDayOfWeekHeaderDisplayStyle;
		private bool dayOfWeekHeadersVisible													= defaultDayOfWeekHeadersVisible;
		private bool weekNumbersVisible															= defaultWeekNumbersVisible;
		private MonthViewSingle.KeyActionMappings keyActionMappings								= null;
		private bool recalcFirstVisibleDay														= true;
		private WeekendDisplayStyleEnum weekendDisplayStyle										= defaultWeekendDisplayStyle;
		private YearDisplayStyleEnum yearDisplayStyle;
		private int visibleWeeks																= defaultVisibleWeeks;
		private System.DateTime scrollDate														= new System.DateTime();
		private int scrollChangeLarge															= defaultScrollChangeLarge;


        /// <summary>
		/// Constructor
        /// </summary>
        public UltraMonthViewSingle()
        {
			// When license validation throws FileNotFoundException, the error is swallowed and the
			// license field keeps its current value.
			try
			{
				license = LicenseManager.Validate(typeof(UltraMonthViewSingle), this) as Infragistics.Shared.UltraLicense;
			}
			catch (FileNotFoundException)
			{
			}
            mainElement = new UltraMonthViewSingleUIElement(this);
			// A new control starts at 300 by 225 pixels.
			this.SetBoundsCore( 0, 0, 300, 225, BoundsSpecified.All );
        }

        /// <summary>
		/// Used during design time to view documentation about the ultrawinschedule control.
        /// </summary>
		[LocalizedDescription("LD_UltraMonthViewSingle_P_About")]
		[LocalizedCategory("LC_Design")]
		[EditorBrowsable( EditorBrowsableState.Never )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Editor( typeof( AboutDialogEditor ), typeof( UITypeEditor ) )]
		[ ParenthesizePropertyName( true ) ]
		[ DesignOnly( true ) ]
		public object About
		{
			get
			{
				// The About value is always null. The property exists only so the designer can
				// show its editor.
				return null;
			}
		}

        

		/// <summary>
		/// Contains the object that that represents a particular license placed upon this component.
		/// </summary>
		Infragistics.Shared.UltraLicense IUltraLicensedComponent.License
		{
			get
			{
                return license;
			}
		}

		/// <summary>
		/// Ensures control gets all input.
		/// </summary>
		/// <param name="keyData">The keyboard operation to check.</param>
		/// <returns>True if the control should get input.</returns>
		protected override bool IsInputKey(Keys keyData)
		{
			// Keys are claimed only while focus is inside the control. Otherwise they keep their
			// normal dialog meaning.
			if (!this.ContainsFocus)
				return false;

			// A key that is mapped in the current state is claimed as input. Arrow, Tab and Enter
			// then reach the key handling instead of moving focus out of the control.
			if (this.KeyActionMappings.IsKeyMapped(keyData, (Int64)this.CurrentState))
				return true;

			return base.IsInputKey(keyData);
		}
		
		

		/// <summary>
		/// Releases the unmanaged resources and disposes of the managed resources used 
		/// by the <see cref="Infragistics.Win.UltraWinSchedule.UltraMonthViewSingle"/>
		/// </summary>
		/// <param name="disposing">indicates whether Dispose was called by the user's code or by the Finalizer.</param>
		protected override void Dispose(bool disposing)
		{
			// The license is disposed only on an explicit Dispose call, not from the finalizer.
			if (disposing && this.license != null)
			{
				this.license.Dispose();
				this.license = null;
			}

			base.Dispose(disposing);
		}

		protected override ControlUIElementBase ControlUIElement
		{
			get
			{
				return this.mainElement;
			}
		}

		

		/// <summary>
		/// Returns a value that represents the current state of the control.
		/// </summary>
		[Browsable(false)]
		[ System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Hidden ) ]
		public MonthViewSingle.UltraMonthViewSingleState CurrentState
		{
			get
			{
				// The state is built as a long bit mask. KeyActionMappings checks required and
				// disallowed bits against it to decide whether a key or action applies right now.
				long state = 0;

				if (this.CalendarInfo.ActiveDay != null)
				{
					state |= (long)MonthViewSingle.UltraMonthViewSingleState.Day;
				}
				if (EditorInfoProvider.IsInEditMode)
				{
					state |= (long)MonthViewSingle.UltraMonthViewSingleState.ActivityInEditMode;
				}
				// ActivityActive means the pivot is an appointment, note or holiday. Days, weeks
				// and no pivot at all leave the bit clear.
				if (!(this.pivotItem is Day) && !(this.pivotItem is Week) && this.pivotItem != null)
				{
					state |= (long)MonthViewSingle.UltraMonthViewSingleState.PivotItemIsActivity;
				}
				if (this.pivotItem is Day)
				{
					state |= (long)MonthViewSingle.UltraMonthViewSingleState.PivotItemIsDay;
				}
				// Compare the dates without their time portion.
				if ( RemoveTime( this.GetFirstVisibleDayAsDateTime() ) == RemoveTime( this.CalendarInfo.ActiveDay.Date ) )
				{
					state |= (long)MonthViewSingle.UltraMonthViewSingleState.DayFirst;
				}
				if (this.GetFirstVisibleDateInWeekFromDate(this.CalendarInfo.ActiveDay.Date).Date == this.CalendarInfo.ActiveDay.Date.Date)
				{
					state |= (long)MonthViewSingle.UltraMonthViewSingleState.DayFirstInWeek;
				}
				if (RemoveTime(this.GetLastVisibleDayAsDateTime()) == RemoveTime(this.CalendarInfo.ActiveDay.Date))
				{
					state |= (long)MonthViewSingle.UltraMonthViewSingleState.DayLast;
				}
				Day day;
				if (this.pivotItem is Day)
				{
					day = this.pivotItem as Day;
					// These bits are set for a Saturday or Sunday pivot when WeekendDisplayStyle
					// is Compressed.
					if ((day.DayOfWeek.DayOfTheWeek == DayOfWeekEnum.Saturday) && (this.WeekendDisplayStyle == WeekendDisplayStyleEnum.Compressed))
					{
						state |= (long)MonthViewSingle.UltraMonthViewSingleState.DayIsCompressedSaturday;
					}
				}
				Day day2;
				if (this.pivotItem is Day)
				{
					day2 = this.pivotItem as Day;
					if ((day2.DayOfWeek.DayOfTheWeek == DayOfWeekEnum.Sunday) && (this.WeekendDisplayStyle == WeekendDisplayStyleEnum.Compressed))
					{
						state |= (long)MonthViewSingle.UltraMonthViewSingleState.DayIsCompressedSunday;
					}
				}
				if (this.CalendarInfo.SelectedAppointments.Count > 0)
				{
					state |= (long)MonthViewSingle.UltraMonthViewSingleState.SelectedAppointments;
				}
				// NothingSelected refers only to activities. Selected days do not clear it.
				if (this.CalendarInfo.SelectedAppointments.Count == 0 &&
					this.CalendarInfo.SelectedHolidays.Count == 0 &&
					this.CalendarInfo.SelectedNotes.Count == 0)
				{
					state |= (long)MonthViewSingle.UltraMonthViewSingleState.NoSelectedActivities;
				}

				if (this.AutoAppointmentDialog)
				{
					state |= (long)MonthViewSingle.UltraMonthViewSingleState.AutoAppointmentDialogEnabled;
				}
				// Locked appointments and locked notes both map to the same bit, so key mappings
				// can block editing for either.
				if (	this.pivotItem is Appointment && 
						((Appointment)this.pivotItem).LockedResolved)
				{
					state |= (long)MonthViewSingle.UltraMonthViewSingleState.ActivityIsLocked;
				}
				if (	this.pivotItem is Note && 
					((Note)this.pivotItem).LockedResolved)
				{
					state |= (long)MonthViewSingle.UltraMonthViewSingleState.ActivityIsLocked;
				}
				if (this.CalendarInfo.NextDayIsInMinMaxRange)
					state |= (long)MonthViewSingle.UltraMonthViewSingleState.NextDayIsInMinMaxRange;
				if (this.CalendarInfo.PreviousDayIsInMinMaxRange)
					state |= (long)MonthViewSingle.UltraMonthViewSingleState.PreviousDayIsInMinMaxRange;
				// The edit mode kind comes from the activity being edited, which can differ from
				// the pivot.
				if (this.EditorInfoProvider.IsInEditMode)
				{
					if (this.editModeActivity != null)
					{
						if (this.editModeActivity is Appointment)
							state  |= (long)MonthViewSingle.UltraMonthViewSingleState.AppointmentInEditMode;
						else if (this.editModeActivity is Note)
							state |= (long)MonthViewSingle.UltraMonthViewSingleState.NoteInEditMode;
					}
				}
				return (MonthViewSingle.UltraMonthViewSingleState)state;
			}
		}

        
		/// <summary>
		/// Allows the firing of the event when a key action is pressed that is mapped to a
		/// performaction.
		/// </summary>
		/// <param name="actionCode">The action to be performed.</param>
		/// <param name="shiftKeyDown">Indicates if the shift key is pressed.</param>
		/// <param name="ctlKeyDown">Indicates if the control key is pressed.</param>
		/// <returns>Indicates if the event fired or not.</returns>
		protected internal virtual bool PerformKeyAction(Enum actionCode, bool shiftKeyDown, bool ctlKeyDown)
		{
			// Actions that the current state does not allow are refused before PerformAction runs.
			if (!this.KeyActionMappings.IsActionAllowed(actionCode, (long)this.CurrentState))
				return false;

			return this.PerformAction((UltraMonthViewSingleAction)actionCode, shiftKeyDown, ctlKeyDown);
		}


		/// <summary>
		/// Allows the firing of the event when a key action is pressed that is mapped to a
		/// performaction.
		/// </summary>
		/// <param name="actionCode">The action to be performed.</param>
		/// <param name="shift">Indicates if the shift key is pressed.</param>
		/// <param name="control">Indicates if the control key is pressed.</param>
		/// <returns>Indicates if the event fired or not.</returns>
		public virtual bool PerformAction(UltraMonthViewSingleAction actionCode, bool shift, bool control)
		{
			// The check is repeated because PerformAction is public and can be called without
			// going through the key path.
			if (!this.KeyActionMappings.IsActionAllowed(actionCode, (long)this.CurrentState))
				return false;

			// fire the beforeperform action event and cancel if told to.
			BeforeMonthViewSinglePerformActionEventArgs e = new BeforeMonthViewSinglePerformActionEventArgs(actionCode);
			// A handler can cancel in BeforePerformAction. When it does, neither the action nor
			// AfterPerformAction runs.
			this.OnBeforePerformAction(e);
			if (e.Cancel)
				return false;

			// perform the action
			bool success = this.PerformKeyActionHelper(actionCode, shift, control);

			// fire the afterperformaction event
			AfterMonthViewSinglePerformActionEventArgs args = new AfterMonthViewSinglePerformActionEventArgs(actionCode);
			// AfterPerformAction fires whenever the action ran, even when it reported false.
			this.OnAfterPerformAction(args);

			// return if success
			return success; // successful
		}

		internal bool PerformKeyActionHelper(UltraMonthViewSingleAction actionCode, bool shift, bool control)
		{
			ISelectableItem selectableItem = null;
			switch (actionCode)
			{
				case UltraMonthViewSingleAction.ScrollDownByLargeChange:
					// Down means forward in time, so backward is false.
					this.ScrollControl(this.ScrollChangeLarge, false, ScrollEventType.LargeIncrement, true);
					return true;
				case UltraMonthViewSingleAction.ScrollUpByLargeChange:
					this.ScrollControl(this.ScrollChangeLarge, true, ScrollEventType.LargeDecrement, true);
					return true;
				case UltraMonthViewSingleAction.NextActivityByTab:
					selectableItem = this.GetNextVisibleActivity(false);
					// When the pivot is an activity, it is unselected before moving on.
					if (this.pivotItem is Appointment || this.pivotItem is Note || this.pivotItem is Holiday)
					{
						//unselect the old activity
						if (this.pivotItem.IsSelected)
							this.GetSelectionManager().UnselectItem(this.pivotItem, false);
					}

					// When no activity follows the pivot, the search starts again from the first
					// visible day, so Tab wraps around the view.
					if (selectableItem == null)
					{
						selectableItem = this.GetNextVisibleActivity(this.GetFirstVisibleDayAsDateTime(), false);
					}
					if (selectableItem != null)
					{
						this.GetSelectionManager().SelectItem(selectableItem, true);
						this.GetSelectionManager().SetPivotItem(selectableItem, false);
						// Holidays cannot be edited, so selecting one ends any open edit with
						// changes saved.
						if (!(selectableItem is Holiday))
						{
							Note note = selectableItem as Note;
							// Locked notes and appointments are selected but never put into edit
							// mode.
							if (note != null && note.LockedResolved)
							{
								note.Selected = true;
								return true;
							}
							Appointment app = selectableItem as Appointment;
							if (app != null && app.LockedResolved)
							{
								app.Selected = true;
								return true;
							}

							this.EditActivity(selectableItem);
						}
						else
						{
							this.EditorInfoProvider.ExitEditMode(true);
						}
					}
					else
					{
						// When no activity is visible at all, the open edit is ended with changes
						// saved and nothing new is selected.
						this.EditorInfoProvider.ExitEditMode(true);
					}
					return true;
				case UltraMonthViewSingleAction.PreviousActivityByTab:

					selectableItem = this.GetNextVisibleActivity(true);
					if (this.pivotItem is Appointment || this.pivotItem is Note || this.pivotItem is Holiday)
					{
						//unselect the old activity
						if (this.pivotItem.IsSelected)
							this.GetSelectionManager().UnselectItem(this.pivotItem, false);
					}

					// Shift+Tab wraps from the last visible day backward.
					if (selectableItem == null)
					{
						selectableItem = this.GetNextVisibleActivity(this.GetLastVisibleDayAsDateTime(), true);
					}
					if (selectableItem != null)
					{
						this.GetSelectionManager().SelectItem(selectableItem, true);
						this.GetSelectionManager().SetPivotItem(selectableItem, false);
						if (!(selectableItem is Holiday))
						{
							Note note = selectableItem as Note;
							if (note != null && note.LockedResolved)
							{
								note.Selected = true;
								return true;
							}
							Appointment app = selectableItem as Appointment;
							if (app != null && app.LockedResolved)
							{
								app.Selected = true;
								return true;
							}

							this.EditActivity(selectableItem);
						}
						else
						{
							this.EditorInfoProvider.ExitEditMode(true);
						}
					}
					else
					{
						this.EditorInfoProvider.ExitEditMode(true);
					}
					return true;
				case UltraMonthViewSingleAction.EnterEditMode:
					// Holidays and an empty pivot never enter edit mode, but the action still
					// reports success.
					if (this.pivotItem != null && !(this.pivotItem is Holiday))
					{
						this.EditActivity(this.pivotItem);
					}
					return true;
				case UltraMonthViewSingleAction.ExitEditModeAndSaveChanges:
					this.EditorInfoProvider.ExitEditMode(true);
					return true;
				case UltraMonthViewSingleAction.ExitEditModeAndCancelChanges:
					this.EditorInfoProvider.ExitEditMode(false);
					return true;
				case UltraMonthViewSingleAction.RemoveSelectedActivities:
					this.RemoveSelectedActivities();
					return true;
				case UltraMonthViewSingleAction.DisplayAppointmentDialog:
					this.DisplayAppointmentDialog();
					return true;
				case UltraMonthViewSingleAction.AddNewAppointment:
					this.AddNewAppointmentForSelectedDays();
					return true;
				default:
					// Other actions are navigation or selection. The target comes from
					// GetSelectableItem and the selection strategy decides the result.
					selectableItem = this.GetSelectableItem(actionCode, shift, control);
					if (selectableItem != null)
					{
						ISelectionStrategy selectionStrategy = this.GetSelectionManager().GetSelectionStrategy(selectableItem);
						if (selectionStrategy != null)
						{
							bool multiSelect = false;
							// Multiple selection is used only when ToggleDaySelection is combined
							// with Control. Any other action, or Toggle without Control, replaces
							// the selection.
							if ( actionCode == UltraMonthViewSingleAction.ToggleDaySelection )
							{
								multiSelect = true;
							}
							if (!control)
							{
								multiSelect = false;
							}
							bool retVal = selectionStrategy.ProcessKeyBoardItem(selectableItem, shift, control, multiSelect);
							if (retVal)
							{
								// A handled key repaints at once so that the new selection shows
								// before the next key.
								this.Update();
							}
							return retVal;
						}
					}
					return false;
			}
		}


		/// <summary>
		/// Determines the border style of the day of week header column.
		/// </summary>
		[LocalizedDescription("LD_UltraMonthViewSingle_P_BorderStyleDayOfWeekHeader")]
		[LocalizedCategory("LC_Appearance")]
		public UIElementBorderStyle BorderStyleDayOfWeekHeader
		{
			get
			{
				return this.borderStyleDayOfWeekHeader;
			}
			set
			{
				if ( !Enum.IsDefined( typeof( UIElementBorderStyle ), value ) )
					throw new ArgumentOutOfRangeException( SR.GetString("LE_ArgumentOutOfRangeException_91") );

				if (this.borderStyleDayOfWeekHeader != value)
				{
					this.borderStyleDayOfWeekHeader = value;

					this.mainElement.DirtyChildElements(true);
				}
			}
		}
		
		
		
		/// <summary>
		/// Determines the border style of the week number column.
		/// </summary>
		[LocalizedDescription("LD_UltraMonthViewSingle_P_BorderStyleWeekNumber")]
		[LocalizedCategory("LC_Appearance")]
		public UIElementBorderStyle BorderStyleWeekNumber
		{
			get
			{
				return this.borderStyleWeekNumber;
			}
			set
			{
                if (!Enum.IsDefined(typeof(UIElementBorderStyle), value))
					throw new ArgumentOutOfRangeException( SR.GetString("LE_ArgumentOutOfRangeException_92") );

				this.borderStyleWeekNumber = value;

				this.mainElement.DirtyChildElements(true);
			}
		}


		/// <summary>
		/// Specifies how to display the year property of the month/year value.
		/// </summary>
		[LocalizedDescription("LD_UltraMonthViewSingle_P_YearDisplayStyle")]
		[LocalizedCategory("LC_Appearance")]
		public YearDisplayStyleEnum YearDisplayStyle
		{
			get
			{
				return this.yearDisplayStyle;
			}
			set
			{
				if (value != this.yearDisplayStyle)
				{
					if ( !Enum.IsDefined( typeof( YearDisplayStyleEnum ), value ) )
						throw new ArgumentOutOfRangeException( SR.GetString("LE_ArgumentOutOfRangeException_93") );
					
					this.yearDisplayStyle = value;

					this.ControlUIElement.DirtyChildElements(true);
				}
			}
		}
		
		
		/// <summary>
		/// Specifies how to display the day of week headers, full, abbreviated, or single character.
		/// </summary>
		[LocalizedDescription("LD_UltraMonthViewSingle_P_DayOfWeekHeaderDisplayStyle")]
		[LocalizedCategory("LC_Appearance")]
		public DayDisplayStyleEnum DayOfWeekHeaderDisplayStyle
		{
			get
			{
				return this.dayOfWeekHeaderDisplayStyle;
			}
			set
			{
				if (value != this.dayOfWeekHeaderDisplayStyle)
				{
					if ( !Enum.IsDefined( typeof( DayDisplayStyleEnum ), value ) )
						throw new ArgumentOutOfRangeException( SR.GetString("LE_ArgumentOutOfRangeException_94") );

					this.dayOfWeekHeaderDisplayStyle = value;

					this.ControlUIElement.DirtyChildElements(true);
				}
			}
		}
		
		
		/// <summary>
		/// Determines if the day of week headers are visible or not.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraMonthViewSingle_P_DayOfWeekHeadersVisible")]
		public bool DayOfWeekHeadersVisible
		{
			get
			{
				return this.dayOfWeekHeadersVisible;
			}
			set
			{
				if (this.dayOfWeekHeadersVisible != value)
				{
					this.dayOfWeekHeadersVisible = value;

					// It needs to dirty everything and verify elements since things like the rect
					// and such are dependent on these flags.
					// 
					this.ControlUIElement.DirtyChildElements();
					// Header visibility changes the rectangles of the other elements, so the
					// elements are rebuilt now and not just marked dirty.
					this.ControlUIElement.VerifyChildElements();
				}
			}
		}
		
		
		/// <summary>
		/// Determines if the week numbers are visible or not.
		/// </summary>
		[LocalizedDescription("LD_UltraMonthViewSingle_P_WeekNumbersVisible")]
		[LocalizedCategory("LC_Appearance")]
		public bool WeekNumbersVisible
		{
			get
			{
				return this.weekNumbersVisible;
			}
			set
			{
				if (this.weekNumbersVisible != value)
				{
					this.weekNumbersVisible = value;

					this.ControlUIElement.DirtyChildElements(true);
				}
			}
		}

		/// <summary>
		/// Display style of weekends, either compressed or normal
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraMonthViewSingle_P_WeekendDisplayStyle")]
		public WeekendDisplayStyleEnum WeekendDisplayStyle
		{
			get
			{
				return this.weekendDisplayStyle;
			}
			set
			{
				if (this.weekendDisplayStyle == value)
					return;

				if ( !Enum.IsDefined( typeof( WeekendDisplayStyleEnum ), value ) )
					throw new ArgumentOutOfRangeException( SR.GetString("LE_ArgumentOutOfRangeException_95") );
				
				this.weekendDisplayStyle = value;

				// Since the Weekend Display Style determines how to display the timeslot, if it is changed force the
				// recalc of the first visible day
				// 
				this.recalcFirstVisibleDay = true;

				this.ControlUIElement.DirtyChildElements(true);
			}
		}
		
		

		/// <summary>
		/// Determines if the calendar will allow the display of more than one month at a time.
		/// </summary>
		[LocalizedDescription("LD_UltraMonthViewSingle_P_VisibleWeeks")]
		[LocalizedCategory("LC_Appearance")]
		public int VisibleWeeks
		{
			get
			{
				return this.visibleWeeks;
			}
			set
			{
				// Setting the current value returns before validation. Any new value below 1
				// throws.
				if (this.VisibleWeeks == value)
					return;

				if (value < 1)
				{
					throw new ArgumentOutOfRangeException( SR.GetString("LE_ArgumentOutOfRangeException_96") );
				}

				this.visibleWeeks = value;

				this.ControlUIElement.DirtyChildElements(true);
			}
		}

		/// <summary>
		/// Indicates the first visible day in the view.
		/// </summary>
		[Browsable(false)]
		public override Day FirstVisibleDay
		{
			get
			{
				DateTime firstVisibleDay = this.GetFirstVisibleDayAsDateTime();
				if (this.CalendarInfo != null)
				{
					return this.CalendarInfo.GetDay(firstVisibleDay, true);
				}
				return null;
			}
		}
		
		

		/// <summary>
		/// Returns an object that encapsulates the mappings between keys and keyboard actions.
		/// </summary>
		[Browsable(false)]
		[ System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Hidden ) ]
		public MonthViewSingle.KeyActionMappings KeyActionMappings
		{
			get
			{
				if (this.keyActionMappings == null)
				{
					this.keyActionMappings = new MonthViewSingle.KeyActionMappings();
				}
				return this.keyActionMappings;
			}
		}
		
		

		/// <summary>
		/// The UltraMonthViewSingle control's UIElement.
		/// </summary>
		[Browsable(false)]
		[LocalizedDescription("LD_UltraMonthViewSingle_P_UIElement")]
		[LocalizedCategory("LC_Data")]
		[ System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Hidden ) ]
		public UltraMonthViewSingleUIElement UIElement
		{
			get
			{
				return (UltraMonthViewSingleUIElement)this.ControlUIElement;
			}
		}

		/// <summary>
		/// Indicates the number of days/weeks/months to increment the scrollbar when the mouse
		/// is clicked in the scrollbar but not on the arrow.
		/// </summary>
		[LocalizedDescription("LD_UltraMonthViewSingle_P_ScrollChangeLarge")]
		[LocalizedCategory("LC_Behavior")]
		public override int ScrollChangeLarge
		{
			get
			{
				return this.scrollChangeLarge;
			}
			set
			{
				// Values below 1 throw. An accepted value also becomes the scroll bar's
				// LargeChange, which counts weeks.
				if (value < 1)
					throw new ArgumentOutOfRangeException(SR.GetString("LE_ArgumentOutOfRangeException_109"));

				this.scrollChangeLarge = value;
				this.vScrollBar.LargeChange = this.scrollChangeLarge;
			}
		}
		
        /// <summary>
        /// Gets the display rectangle which represents a rectangle area taken up by the day, day of week headers
        /// and the week numbers.
        /// </summary>
        [LocalizedCategory("LC_Data")]
		[LocalizedDescription("LD_UltraMonthViewSingle_P_DisplayRectangle")]
		public override Rectangle DisplayRectangle
		{
			get
			{
				if ( this.IsAppointmentGroupingInEffect )
				{
					// With appointment grouping, the focus area is the owner area inside its
					// borders.
					OwnerAreaUIElement ownerAreaElement                 = (OwnerAreaUIElement) this.ControlUIElement.GetDescendant( typeof(OwnerAreaUIElement) );

					if ( null != ownerAreaElement )
					{
						// We need to return element's rect excluding the borders for focus rectangle
						// to be positioned properly.
						//
						Rectangle rect                          = ownerAreaElement.RectInsideBorders;

						// Take into account if the horizontal scroll bar is taking up height.
						//
						if ( this.ShouldDisplayHorizontalScrollBar )
							rect.Height                         -= SystemInformation.HorizontalScrollBarHeight;					
					
						return rect;
					}
				}
				
				MonthAreaUIElement monthAreaElement         = (MonthAreaUIElement) this.ControlUIElement.GetDescendant( typeof(MonthAreaUIElement) );
			
				if ( null == monthAreaElement )
					return new Rectangle(0,0,0,0);
				
				int rectLeft		= monthAreaElement.Rect.Left;
				int rectTop			= monthAreaElement.Rect.Top;
				int rectWidth		= monthAreaElement.Rect.Width;
				int rectHeight		= monthAreaElement.Rect.Height;
			
				// The month area is extended up to cover the day-of-week header row.
				if (this.DayOfWeekHeadersVisible)
				{
					Rectangle headerRect = this.ControlUIElement.GetDescendant(typeof(DayOfWeekHeaderAreaUIElement)).Rect;
					rectTop		= headerRect.Top;
					rectHeight	+= headerRect.Height;
				}
			
				PreWeekAreaUIElement preWeekAreaElement = (PreWeekAreaUIElement)this.ControlUIElement.GetDescendant(typeof(PreWeekAreaUIElement));
				// The area is extended left over the week number column, but only when week
				// numbers are shown.
				if ((preWeekAreaElement != null) && (this.WeekNumbersVisible))
				{
					Rectangle preWeekRect = preWeekAreaElement.Rect;
					rectLeft		= preWeekRect.Left;
					rectWidth		+= preWeekRect.Width;
				}

                
				return new Rectangle(rectLeft,rectTop,rectWidth,rectHeight);
			}
		}

		/// <summary>
		/// Returns the day at the specified point on the control.
		/// </summary>
		/// <param name="point">The point on which to base the day search.</param>
		/// <returns>The day at the specified point.</returns>
		public Day GetDayFromPoint(Point point)
		{
			return this.GetDayFromPoint(point.X, point.Y);
		}

		/// <summary>
		/// Returns the day at the specified points on the control.
		/// </summary>
		/// <param name="x">The horizontal pixel coordinate on which to base the day search.</param>
		/// <param name="y">The vertical pixel coordinate on which to base the day search.</param>
		/// <returns>The day at the specified point.</returns>
		public override Day GetDayFromPoint(int x, int y)
		{

			DayUIElement dayUIElement = this.GetDayUIElementFromPoint(x, y);
			if (dayUIElement != null)
				return dayUIElement.Day;
			return null;
		}

		/// <summary>
		/// Returns the week at the specified point on the control.
		/// </summary>
		/// <param name="point">The point on which to base the week search.</param>
		/// <returns>The week at the specified point.</returns>
		public Week GetWeekFromPoint(Point point)
		{
			return this.GetWeekFromPoint(point.X, point.Y);
		}

		/// <summary>
		/// Returns the week at the specified points on the control.
		/// </summary>
		/// <param name="x">The horizontal pixel coordinate on which to base the week search.</param>
		/// <param name="y">The vertical pixel coordinate on which to base the week search.</param>
		/// <returns>The week at the specified point.</returns>
		public override Week GetWeekFromPoint(int x, int y)
		{
			DayUIElement dayUIElement = this.GetDayUIElementFromPoint(x, y);
			// A day cell is tested first. Outside any day, the week number column is tried, and
			// that week's first visible day identifies the week.
			if (dayUIElement != null)
				return this.CalendarInfo.GetWeek(dayUIElement.Date);

			WeekNumberUIElement weekNumUIElement = this.GetWeekNumberUIElementFromPoint(x, y);
			if (weekNumUIElement != null)
				return this.CalendarInfo.GetWeek(weekNumUIElement.FirstVisibleDayInWeek);

			return null;
		}

		/// <summary>
		/// Returns the appointment at the specified point on the control.
		/// </summary>
		/// <param name="point">The point on which to base the appointment search.</param>
		/// <returns>The appointment at the specified point.</returns>
		public Appointment GetAppointmentFromPoint(Point point)
		{
			return this.GetAppointmentFromPoint(point.X, point.Y);
		}

		/// <summary>
		/// Returns the appointment at the specified point on the control.
		/// </summary>
		/// <param name="x">The horizontal pixel coordinate on which to base the appointment search.</param>
		/// <param name="y">The vertical pixel coordinate on which to base the appointment search.</param>
		/// <returns>The appointment at the specified point.</returns>
		public override Appointment GetAppointmentFromPoint(int x, int y)
		{
			UIElement element = this.GetAppointmentUIElementFromPoint(x, y);
			if (element != null)
			{
				if (element is SingleDayAppointmentUIElement)
				{
					SingleDayAppointmentUIElement singleDayApptElement = (SingleDayAppointmentUIElement)element;
					return singleDayApptElement.Appointment;
				}
				else if (element is MultiDayAppointmentUIElement)
				{
					MultiDayAppointmentUIElement multiDayApptElement = (MultiDayAppointmentUIElement)element;
					return (multiDayApptElement).Appointment;
				}
			}
			return null;
		}

		/// <summary>
		/// Returns the holiday at the specified point on the control.
		/// </summary>
		/// <param name="point">The point on which to base the holiday search.</param>
		/// <returns>The holiday at the specified point.</returns>
		public Holiday GetHolidayFromPoint(Point point)
		{
			return this.GetHolidayFromPoint(point.X, point.Y);
		}

		/// <summary>
		/// Returns the holiday at the specified point on the control.
		/// </summary>
		/// <param name="x">The horizontal pixel coordinate on which to base the holiday search.</param>
		/// <param name="y">The vertical pixel coordinate on which to base the holiday search.</param>
		/// <returns>The holiday at the specified point.</returns>
		public override Holiday GetHolidayFromPoint(int x, int y)
		{
			UIElement element = this.GetHolidayUIElementFromPoint(x, y);
			if (element != null)
			{
				if (element is SingleDayHolidayUIElement)
				{
					SingleDayHolidayUIElement singleDayHolidayElement = (SingleDayHolidayUIElement)element;
					return singleDayHolidayElement.Holiday;
				}
				else if (element is MultiDayHolidayUIElement)
				{
					MultiDayHolidayUIElement multiDayHolidayElement = (MultiDayHolidayUIElement)element;
					return (multiDayHolidayElement).Holiday;
				}
			}
			return null;
		}

		/// <summary>
		/// Returns the note at the specified point on the control.
		/// </summary>
		/// <param name="point">The point on which to base the note search.</param>
		/// <returns>The note at the specified point.</returns>
		public Note GetNoteFromPoint(Point point)
		{
			return GetNoteFromPoint( point.X, point.Y );
		}

		/// <summary>
		/// Returns the note at the specified point on the control.
		/// </summary>
		/// <param name="x">The horizontal pixel coordinate on which to base the holiday search.</param>
		/// <param name="y">The vertical pixel coordinate on which to base the holiday search.</param>
		/// <returns>The note at the specified point.</returns>
		public override Note GetNoteFromPoint(int x, int y) 
		{
			UIElement element = this.GetNoteUIElementFromPoint(x, y);
			if (element != null && element is NoteUIElement)
			{
				NoteUIElement noteElem = (NoteUIElement)element;
				return noteElem.Note;
			}
			else
				return null;
		}

		/// <summary>
		/// Sets the first day visible to the passed in day.  When scrolling with the mouse, the max
		/// scroll range is determined by this date.
		/// </summary>
		/// <param name="date">The day to set the view to.</param>
		public void ScrollDayIntoView(DateTime date)
		{
			this.ScrollDayIntoView(date, false);
		}


		/// <summary>
		/// Sets the first day visible to the passed in day.  When scrolling with the mouse, the max
		/// scroll range is determined by this date.
		/// </summary>
		/// <param name="date">The day to set the view to.</param>
		/// <param name="firstVisibleWeek">Specifies if the date should be scrolled to the beginning 
		/// of the first visible week.</param>
		public void ScrollDayIntoView(DateTime date, bool firstVisibleWeek)
		{
			// Before the control is created the scroll bar has no baseline yet. It is initialised
			// here so that FirstScrollDate and the thumb exist before scrolling.
			if (!this.Created)
				this.InitializeScrollbar();

			// A date that is already on screen is left alone, unless the caller asked for it to be
			// the top week.
			DayUIElement element = this.FindDayUIElement(date);
			if (element != null && !firstVisibleWeek)
				return; // the day is already on screen

			// Dates outside MinDate..MaxDate are ignored without scrolling.
			if (date < this.CalendarInfo.MinDate || date > this.CalendarInfo.MaxDate)
				return; // the day is not within the min and max

			// The search below walks back from the date to the weekday that starts a row. It uses
			// the same week-start rule as GetFirstVisibleDateInWeekFromDate.
			DayOfWeek firstVisibleDayOfWeek = this.GetFirstVisibleDay();
			// With compressed weekends the week starts at the next visible day after Sunday.
			//
			if (firstVisibleDayOfWeek.DayOfTheWeek == DayOfWeekEnum.Saturday || firstVisibleDayOfWeek.DayOfTheWeek == DayOfWeekEnum.Sunday)
				if ( this.InternalGetWeekendDisplayStyle() == WeekendDisplayStyleEnum.Compressed ) 
				firstVisibleDayOfWeek = this.GetNextVisibleDay(DayOfWeekEnum.Sunday);
			// This loop has no end condition of its own. It ends because it steps back one day at
			// a time and reaches the row-start weekday within seven days.
			for (DateTime searchDate = date;; searchDate = searchDate.Subtract(new TimeSpan(1,0,0,0,0)))
			{
				if ((DayOfWeekEnum)searchDate.DayOfWeek == firstVisibleDayOfWeek.DayOfTheWeek)
				{
					date = searchDate;
					break;
				}
			}

			this.firstVisibleDay = this.GetFirstVisibleDayAsDateTime();
			if (date > this.firstVisibleDay)
			{
				TimeSpan diff = date.Subtract(this.firstVisibleDay);
				// The number of whole weeks between the current first day and the target week
				// start.
				int diffWeeks = diff.Days / 7;
				// Without firstVisibleWeek the target is placed in the bottom row, not the top
				// one. For example, a target 6 weeks ahead with 5 visible weeks scrolls 6 - 4 = 2
				// weeks.
				if (!firstVisibleWeek)
					diffWeeks -= (this.VisibleWeeks - 1);

				// Scrolling forward with VisibleWeeks above the week gap gives a zero or negative
				// count. That target is already within the rows below.
				this.ScrollControl(diffWeeks, false, ScrollEventType.EndScroll, true);
			}
			else if ( date < this.firstVisibleDay )
			{
				TimeSpan diff = this.firstVisibleDay.Subtract(date);
				// Earlier dates always go to the top row.
				this.ScrollControl(diff.Days / 7, true, ScrollEventType.EndScroll, true);
			}
			// AppointmentGrouping has non cell elements. Dirty them.
			//
			if ( this.IsAppointmentGroupingInEffect )
			{
				OwnerAreaUIElement ownerAreaElem                = (OwnerAreaUIElement) this.ControlUIElement.GetDescendant( typeof(OwnerAreaUIElement) );
				if ( null != ownerAreaElem )
					ownerAreaElem.DirtyChildElements( true );

				return;
			}
		
			
				MonthAreaUIElement monthAreaElement             = (MonthAreaUIElement)this.ControlUIElement.GetDescendant(typeof(MonthAreaUIElement));
				if (monthAreaElement != null)
				{
					monthAreaElement.DirtyChildElements(true);
				}
		}

		/// <summary>
		/// Returns the day of week header at the specified point on the control.
		/// </summary>
		/// <param name="point">The point on which to base the day of the week search.</param>
		/// <returns>The day of the week at the specified point.</returns>
		public DayOfWeek GetDayOfWeekFromPoint(Point point)
		{
			return GetDayOfWeekFromPoint( point.X, point.Y );
		}

		/// <summary>
		/// Returns the day of week header at the specified point on the control.
		/// </summary>
		/// <param name="x">The horizontal pixel coordinate on which to base the day of the week search.</param>
		/// <param name="y">The vertical pixel coordinate on which to base the day of the week search.</param>
		/// <returns>The day of the week at the specified point.</returns>
		public override DayOfWeek GetDayOfWeekFromPoint(int x, int y)
		{
			DayUIElement dayElement = this.GetDayUIElementFromPoint(x, y);
			if (dayElement != null)
			{
				DayOfWeekEnum day;
				// Casting the weekday number is valid because the index into DaysOfWeek uses the
				// same Sunday = 0 numbering.
				day = (DayOfWeekEnum)dayElement.Date.DayOfWeek;
				return this.CalendarInfo.DaysOfWeek[day];
			}

			DayOfWeekHeaderUIElement dayOfWeekElement = this.GetDayOfWeekHeaderUIElementFromPoint(x, y);
			if (dayOfWeekElement != null)
			{
				return dayOfWeekElement.DayOfWeek;
			}
			return null;
		}


		/// <summary>
		/// Occurs when a day of week header is clicked.
		/// </summary>
		[LocalizedDescription("LD_UltraMonthViewSingle_E_DayOfWeekHeaderClicked")]
		public event DayOfWeekHeaderClickedEventHandler	DayOfWeekHeaderClicked;

		/// <summary>
		/// Occurs after an action is performed.
		/// </summary>
		[LocalizedDescription("LD_UltraMonthViewSingle_E_AfterPerformAction")]
		public event AfterMonthViewSinglePerformActionEventHandler AfterPerformAction;

		/// <summary>
		/// Occurs before an action is performed.
		/// </summary>
		[LocalizedDescription("LD_UltraMonthViewSingle_E_BeforePerformAction")]
		public event BeforeMonthViewSinglePerformActionEventHandler BeforePerformAction;
        		
		#region On<event>

		/// <summary>
		/// Fires the DayOfWeekHeaderClicked event.
		/// </summary>
		/// <param name="e">The event arguments.</param>
		protected internal virtual void OnDayOfWeekHeaderClicked(DayOfWeekHeaderClickedEventArgs e)
		{
			// Nothing is raised without a handler. EventManager can also block an event that is
			// disabled or already in progress.
			if (this.DayOfWeekHeaderClicked == null)
				return;

			if (!this.EventManager.CanFireEvent(UltraMonthViewSingleEventIds.DayOfWeekHeaderClicked))
				return;

			// The in-progress count is decremented in finally, so an exception from a handler
			// cannot leave the event marked as running.
			this.EventManager.IncrementInProgress(UltraMonthViewSingleEventIds.DayOfWeekHeaderClicked);
			try
			{
				DayOfWeekHeaderClicked(this, e);
			}
			finally
			{
				this.EventManager.DecrementInProgress(UltraMonthViewSingleEventIds.DayOfWeekHeaderClicked);
			}
		}


        /// <summary>
        /// Fires the AfterAction Event
        /// </summary>
        /// <param name="e">Event Parameters <see cref="AfterMonthViewSinglePerformActionEventArgs"/></param>
        protected virtual void OnAfterPerformAction(AfterMonthViewSinglePerformActionEventArgs e)
        {
			// A null argument throws even when no handler is attached.
			if (e == null)
				throw new ArgumentNullException(SR.GetString("LE_ArgumentNullException_59"));

			if (this.AfterPerformAction == null)
            {
                return;
			}

			if (!this.EventManager.CanFireEvent(UltraMonthViewSingleEventIds.AfterPerformAction))
				return;

			this.EventManager.IncrementInProgress(UltraMonthViewSingleEventIds.AfterPerformAction);
			try
			{
				this.AfterPerformAction(this, e);
			}
			finally
			{
				this.EventManager.DecrementInProgress(UltraMonthViewSingleEventIds.AfterPerformAction);
			}
		}
		
		

        /// <summary>
        /// Fires the BeforePerformAction Event.
        /// </summary>
        /// <param name="e">Event Parameters <see cref="BeforeMonthViewSinglePerformActionEventArgs"/></param>
        protected virtual void OnBeforePerformAction(BeforeMonthViewSinglePerformActionEventArgs e)
        {
            if (e == null)
                throw new ArgumentNullException(SR.GetString("LE_ArgumentNullException_59"));

            if (this.BeforePerformAction == null)
            {
                return;
            }

			if (!this.EventManager.CanFireEvent(UltraMonthViewSingleEventIds.BeforePerformAction))
				return;

			this.EventManager.IncrementInProgress(UltraMonthViewSingleEventIds.BeforePerformAction);
			try
			{
				this.BeforePerformAction(this, e);
			}
			finally
			{
				this.EventManager.DecrementInProgress(UltraMonthViewSingleEventIds.BeforePerformAction);
			}
		}
		#endregion



		#region Private Methods

		
		private UIElement GetAppointmentUIElementFromPoint(int x, int y)
		{
			Point point = new Point(x,y);
			UIElement element = this.ControlUIElement.ElementFromPoint(point);
			if (element == null)
				return null;

			if (element is SingleDayAppointmentUIElement || element is MultiDayAppointmentUIElement)
				return element;

			// A point can land on a child of an appointment element, such as its text or time. The
			// parent chain is walked until an appointment element is found, or the root is
			// reached, which gives null.
			UIElement parentElement = element.Parent;
			while (parentElement != null)
			{
				if (parentElement is SingleDayAppointmentUIElement || 
					parentElement is MultiDayAppointmentUIElement)
				{
					return parentElement;
				}

				parentElement = parentElement.Parent;
			}

			return null;
		}

		
		private UIElement GetHolidayUIElementFromPoint(int x, int y)
		{
			Point point = new Point(x,y);
			UIElement element = this.ControlUIElement.ElementFromPoint(point);
			if (element == null)
				return null;

			if (element is SingleDayHolidayUIElement || element is MultiDayHolidayUIElement)
				return element;

			UIElement parentElement = element.Parent;
			while (parentElement != null)
			{
				if (parentElement is SingleDayHolidayUIElement ||
					parentElement is MultiDayHolidayUIElement)
				{
					return parentElement;
				}

				parentElement = parentElement.Parent;
			}

			return null;
		}

		
		private UIElement GetNoteUIElementFromPoint(int x, int y)
		{
			Point point = new Point(x,y);
			UIElement element = this.ControlUIElement.ElementFromPoint(point);
			if (element == null)
				return null;

			if (element is NoteUIElement)
				return element;

			UIElement parentElement = element.Parent;
			while (parentElement != null)
			{
				if (parentElement is NoteUIElement)
				{
					return parentElement;
				}
				parentElement = parentElement.Parent;
			}
			return null;
		}

		#endregion
		
		#region Internal Methods

		protected override void InitializeScrollbar()
		{
			this.vScrollBar.SmallChange = this.ScrollChangeSmall;
			this.vScrollBar.LargeChange = this.ScrollChangeLarge;
			// The scroll bar has no fixed date scale. Its range is 0 to 109 with the middle
			// treated as FirstScrollDate, and each step away from the middle is one week. That
			// gives 54 weeks back and 55 weeks forward before the thumb reaches either end.
			this.vScrollBar.Maximum		= 109;
			this.vScrollBar.Minimum		= 0;
			// The integer midpoint (109 - 0) / 2 = 54 is the value that stands for
			// FirstScrollDate. OnScrollValueChanged, OnInternalScroll and SetThumbPositionFromDate
			// all compute the same midpoint, so they must stay in step with these bounds.
			this.vScrollBar.Value		= (this.vScrollBar.Maximum - this.vScrollBar.Minimum) / 2;
			// This records the starting thumb value so that a later cancelled scroll can put the
			// thumb back here.
			this.lastScrollValue		= this.vScrollBar.Value;

			// Year 1, month 1, day 1 is the value of a default DateTime. So the anchor date is
			// only set the first time through, and later calls keep the existing FirstScrollDate.
			if ( this.scrollDate.Year == 1 && this.scrollDate.Month == 1 && this.scrollDate.Day == 1 )
			{
				this.FirstScrollDate			= this.GetFirstVisibleDayAsDateTime();
				this.scrollDate					= this.FirstScrollDate;
			}
		}

		/// <summary>
		/// Returns the date of the last day displayed in the month area.
		/// </summary>
		/// <returns></returns>
		private DateTime GetLastVisibleDayAsDateTime()
		{
			if ( this.ControlUIElement == null)
				return GetFirstVisibleDayAsDateTime();

			MonthAreaUIElement monthAreaUIElement = (MonthAreaUIElement)this.ControlUIElement.GetDescendant(typeof(MonthAreaUIElement));
			if ( monthAreaUIElement == null )
				return GetFirstVisibleDayAsDateTime();

			int childCount = monthAreaUIElement.ChildElements.Count;
			// Weeks and their days are scanned from the end, so the first day element found is the
			// last one on screen. With no elements yet, the first visible day is used instead.
			for (int i = childCount-1; i >= 0; i--)
			{
				UIElement element = monthAreaUIElement.ChildElements[i];
				if (element is WeekUIElement)
				{
					WeekUIElement weekElem = (WeekUIElement)element;
					for (int j = weekElem.ChildElements.Count - 1; j >= 0; j--)
					{
						if (weekElem.ChildElements[j] is DayUIElement)
						{
							return((DayUIElement)weekElem.ChildElements[j]).Date;
						}
					}
				}
			}
			return GetFirstVisibleDayAsDateTime();
		}

		/// <summary>
		/// Gets the UIElement for the passed in appt.
		/// </summary>
		/// <param name="appointment">The appointment.</param>
		/// <returns>The UIElement..</returns>
		protected override UIElement GetUIElementFromAppointment( Appointment appointment )
		{
			// This searches in layout order. Multi-day appointments are children of the week, and
			// single-day ones are children of each day, so both levels are checked.
			MonthAreaUIElement monthAreaUIElement = (MonthAreaUIElement)this.GetCalendarContainerElement().GetDescendant(typeof(MonthAreaUIElement));
			if (monthAreaUIElement == null)
			{
				return null;
			}
			
			int count								= monthAreaUIElement.ChildElements.Count;
			for (int j = 0; j < count; j++)
			{
				UIElement element					= monthAreaUIElement.ChildElements[j];
				if (element is WeekUIElement)
				{
					WeekUIElement weekElem			= (WeekUIElement)element;
					int childCount					= weekElem.ChildElements.Count;
					for (int i = 0; i < childCount; i++)
					{
						UIElement multi				= weekElem.ChildElements[i];
						if (multi is MultiDayAppointmentUIElement)
						{
							MultiDayAppointmentUIElement multiDayAppElem	= (MultiDayAppointmentUIElement)multi;
							if (multiDayAppElem.Appointment				== appointment)
							{
								return multi;
							}
						}
						if (multi is DayUIElement)
						{
							DayUIElement dayElem		= (DayUIElement)multi;
							int count2					= dayElem.ChildElements.Count;
							for (int k = 0; k < count2; k++)
							{
								UIElement single			= dayElem.ChildElements[k];
								if (single is SingleDayAppointmentUIElement)
								{
									SingleDayAppointmentUIElement singleDayAppElem	= (SingleDayAppointmentUIElement) single;
									if (singleDayAppElem.Appointment				== appointment)
									{
										return single;
									}
								}
							}
						}
					}
				}
			}
			
			return null;
		}

		/// <summary>
		/// Gets the UIElement for the passed in holiday.
		/// </summary>
		/// <param name="holiday">The holiday.</param>
		/// <returns>The UIElement..</returns>
		protected override UIElement GetUIElementFromHoliday( Holiday holiday )
		{
			MonthAreaUIElement monthAreaUIElement				= (MonthAreaUIElement)this.GetCalendarContainerElement().GetDescendant(typeof(MonthAreaUIElement));
			if (monthAreaUIElement == null)
			{
				return null;
			}
			
			int count											= monthAreaUIElement.ChildElements.Count;
			for (int j = 0; j < count; j++)
			{
				UIElement element								= monthAreaUIElement.ChildElements[j];
				if (element is WeekUIElement)
				{
					WeekUIElement weekElem						= (WeekUIElement)element;
					int childCount								= weekElem.ChildElements.Count;
					for (int i = 0; i < childCount; i++)
					{
						UIElement multi							= weekElem.ChildElements[i];
						if (multi is MultiDayHolidayUIElement)
						{
							MultiDayHolidayUIElement multiDayHolidayElem	= (MultiDayHolidayUIElement)multi;
							if (multiDayHolidayElem.Holiday				== holiday)
							{
								return multi;
							}
						}
						if (multi is DayUIElement)
						{
							DayUIElement dayElem					= (DayUIElement)multi;
							int count2								= dayElem.ChildElements.Count;
							for (int k = 0; k < count2; k++)
							{
								UIElement single					= dayElem.ChildElements[k];
								if (single is SingleDayHolidayUIElement)
								{
									SingleDayHolidayUIElement singleDayHolidayElem	= (SingleDayHolidayUIElement) single;
									if (singleDayHolidayElem.Holiday				== holiday)
									{
										return single;
									}
								}
							}
						}
					}
				}
			}
			
			return null;
		}

		/// <summary>
		/// Gets the UIElement for the passed in note.
		/// </summary>
		/// <param name="note">The note.</param>
		/// <returns>The UIElement..</returns>
		protected override UIElement GetUIElementFromNote( Note note )
		{
			MonthAreaUIElement monthAreaUIElement			= (MonthAreaUIElement)this.GetCalendarContainerElement().GetDescendant(typeof(MonthAreaUIElement));
			if (monthAreaUIElement == null)
			{
				return null;
			}
			
			int count										= monthAreaUIElement.ChildElements.Count;
			for (int j = 0; j < count; j++)
			{
				UIElement element							= monthAreaUIElement.ChildElements[j];
				if (element is WeekUIElement)
				{
					WeekUIElement weekElem					= (WeekUIElement)element;
					int childCount							= weekElem.ChildElements.Count;
					for (int i = 0; i < childCount; i++)
					{
						UIElement in2						= weekElem.ChildElements[i];
						if (in2 is DayUIElement)
						{
							DayUIElement dayElem			= (DayUIElement)in2;
							int count2						= dayElem.ChildElements.Count;
							for (int k = 0; k < count2; k++)
							{
								UIElement in3				= dayElem.ChildElements[k];
								if (in3 is NoteUIElement)
								{
									NoteUIElement noteElem	= (NoteUIElement)in3;
									if (noteElem.Note		== note)
									{
										return in3;
									}
								}
							}
						}
					}
				}
			}
			
			return null;
		}

		/// <summary>
		/// This method returns a value that indicates if the day is within range
		/// </summary>
		/// <param name="date">The date to check.</param>
		/// <param name="backward">If we are scrolling backwards or not.</param>
		/// <returns>If the date is within scroll ranges.</returns>
		protected override bool IsScrollDateWithinRange(DateTime date, bool backward)
		{
			// Both sides are reduced to the start of their visible week. A target inside the week
			// that holds MinDate still counts as in range, even when the target itself is earlier
			// than MinDate.
			if (backward)
			{
				DateTime firstDateInWeekFromDate = GetFirstVisibleDateInWeekFromDate(date);
				if (firstDateInWeekFromDate < GetFirstVisibleDateInWeekFromDate(this.CalendarInfo.MinDate))
				{
					return false;
				}
				return true;
			}

			// The same rule applies forward: any date in the week that holds MaxDate is accepted.
			DateTime lastDate = GetFirstVisibleDateInWeekFromDate(date);
			if (lastDate > GetFirstVisibleDateInWeekFromDate(this.CalendarInfo.MaxDate))
			{
				return false;
			}
			return true;
		}

		// Returns a day that is the first visible day of the week
		// regardless of what the current first visible day is.
		//
		internal protected override DateTime GetFirstVisibleDateInWeekFromDate( DateTime date )
		{
			// With compressed weekends, a week never starts on Saturday or Sunday. The start moves to
			// the first visible day after Sunday, which is Monday when Monday is visible.
			DayOfWeek firstVisibleDayOfWeek = GetFirstVisibleDay();
			if (firstVisibleDayOfWeek.DayOfTheWeek == DayOfWeekEnum.Saturday || firstVisibleDayOfWeek.DayOfTheWeek == DayOfWeekEnum.Sunday)
				if ( this.InternalGetWeekendDisplayStyle() == WeekendDisplayStyleEnum.Compressed ) 
					firstVisibleDayOfWeek = this.GetNextVisibleDay( DayOfWeekEnum.Sunday );

			// The loop checks seven consecutive days, so every weekday is tested once. The break
			// is always reached when the start weekday exists, and at most six days are
			// subtracted.
			TimeSpan ONE_DAY = new TimeSpan(1,0,0,0,0);
			for (int i = 0; i < 7; i++)
			{
				if ( (DayOfWeekEnum)date.DayOfWeek == firstVisibleDayOfWeek.DayOfTheWeek )
					break;
				date = date.Subtract( ONE_DAY );
			}

			return date;
		}

		/// <summary>
		/// Returns the appointment time element from a point on the control.
		/// </summary>
		/// <param name="x">The horizontal point from which to base the search.</param>
		/// <param name="y">The vertical point from which to base the search.</param>
		/// <returns>The appointment time element.</returns>
		protected override UIElement GetAppointmentTimeFromPoint(int x, int y)
		{
			Point point = new Point(x,y);
			UIElement element = this.ControlUIElement.ElementFromPoint(point);
			if (element != null)
			{
				// Only ancestors are checked here. The element directly under the point is never
				// returned itself.
				UIElement parent = element.Parent;
				while (parent != null)
				{
					if ((parent is SingleDayAppointmentTimeRangeUIElement) || (parent is MultiDayAppointmentTimeUIElement))
					{
						return parent;
					}
					parent = parent.Parent;
				}
			}
			return null;
		}

		/// <summary>
		/// Scrolls the calendar control given the number of weeks.
		/// </summary>
		/// <param name="numberOfWeeks">The number of weeks to scroll.</param>
		/// <param name="backward">Indicates if scrolling from top or bottom.</param>
		/// <param name="scrollEventType">The type of scrolling event that occured.</param>
		/// <param name="fireEvents">Indicates if the scroll events should fire or not.</param>
		/// <returns></returns>
		protected internal override bool ScrollControl(int numberOfWeeks, bool backward, System.Windows.Forms.ScrollEventType scrollEventType, bool fireEvents)
		{
			// Edit mode is ended with changes saved before the view moves.
			if (this.EditorInfoProvider.IsInEditMode)
				this.EditorInfoProvider.ExitEditMode(true);
			
			// The thumb value from before this call is kept in lastScrollValue. If a later step is
			// rejected, OnScrollValueChanged can restore it.
			int savedValue = this.vScrollBar.Value;

			// All scrolling is in whole weeks. For example, 3 weeks moves the first visible day by
			// 21 days.
			int numDays = numberOfWeeks * 7;
			DateTime newFirstDay;
			if (!backward)
			{
				newFirstDay = this.firstVisibleDay.AddDays(numDays);
			}
			else
			{
				newFirstDay = this.firstVisibleDay.Subtract(TimeSpan.FromDays(numDays));
			}

			// An out-of-range target sets scrollActionCanceled rather than only returning false.
			// The scroll bar change that triggered this call is then reverted in
			// OnScrollValueChanged.
			if (!this.IsScrollDateWithinRange(newFirstDay, backward))
			{
				this.scrollActionCanceled = true;
				return false;
			}


			if (fireEvents)
			{
				if (!backward)
				{
					BeforeScrollEventArgs args = new BeforeScrollEventArgs(this, scrollEventType);
					this.OnBeforeScroll(args);
					if (args.Cancel)
						return false;

					// The thumb is moved by the week count but clamped to the scroll bar range. A
					// target at or before the earliest thumb date pins it to Minimum.
					if (newFirstDay <= this.GetEarliestThumbDate())
					{
						this.vScrollBar.Value = this.vScrollBar.Minimum;
					}
					else if (this.vScrollBar.Value + numberOfWeeks <= this.vScrollBar.Maximum)
					{
						this.vScrollBar.Value += numberOfWeeks;
					}
					else
					{
						this.vScrollBar.Value = this.vScrollBar.Maximum;
					}
				}
				else
				{
					BeforeScrollEventArgs args = new BeforeScrollEventArgs(this, scrollEventType);
					this.OnBeforeScroll(args);
					if (args.Cancel)
						return false;

					// keep the scrollvalue moving down as long as the control has not reached the bottom of the scrollrange.
					if (newFirstDay >= this.GetLatestThumbDate())
					{
						this.vScrollBar.Value = this.vScrollBar.Maximum;
					}
					else if (this.vScrollBar.Value - numberOfWeeks >= this.vScrollBar.Minimum)
					{
						this.vScrollBar.Value -= numberOfWeeks;
					}
					else
					{
						this.vScrollBar.Value = this.vScrollBar.Minimum;
					}
				}
			}
			else
			{
				// This is the same thumb update without BeforeScroll, used when the caller raises
				// the scroll events itself.
				if (!backward)
				{
					if (newFirstDay <= this.GetEarliestThumbDate())
					{
						this.vScrollBar.Value = this.vScrollBar.Minimum;
					}
					else if (this.vScrollBar.Value + numberOfWeeks <= this.vScrollBar.Maximum)
					{
						this.vScrollBar.Value += numberOfWeeks;
					}
					else
					{
						this.vScrollBar.Value = this.vScrollBar.Maximum;
					}
				}
				else
				{
					// keep the scrollvalue moving down as long as the control has not reached the bottom of the scrollrange.
					if (newFirstDay >= this.GetLatestThumbDate())
					{
						this.vScrollBar.Value = this.vScrollBar.Maximum;
					}
					else if (this.vScrollBar.Value - numberOfWeeks >= this.vScrollBar.Minimum)
					{
						this.vScrollBar.Value -= numberOfWeeks;
					}
					else
					{
						this.vScrollBar.Value = this.vScrollBar.Minimum;
					}
				}
			}

			// lastScrollValue holds the value from before this scroll, not the new one. A revert
			// therefore returns to where the thumb was.
			this.lastScrollValue		= savedValue;
			this.firstVisibleDay		= newFirstDay;
			// The new first day is now fixed. Clearing the flag stops GetFirstVisibleDayAsDateTime
			// from snapping back to the active day's month.
			this.recalcFirstVisibleDay	= false;
			this.ControlUIElement.DirtyChildElements(true);

			if (fireEvents)
			{
				AfterScrollEventArgs args = new AfterScrollEventArgs(this, scrollEventType);
				this.OnAfterScroll(args);
			}

			return true;
		}

		/// <summary>
		/// This method uses the passed in date and subtracts the desired firstscroll date to determine the
		/// number of weeks to shift the thumb up or down.  If firstVisibleDate is before FirstScrollDate, then
		/// the thumb is moved up, past the halfway mark.  If the date is after the FirstScrolLDate, then 
		/// the thumb is moved down.
		/// </summary>
		/// <param name="firstVisibleDate">The new firstVisibleDate.</param>
		private void SetThumbPositionFromDate( DateTime firstVisibleDate)
		{
            // Scrolling is done in weeks.
            //
			TimeSpan difference = firstVisibleDate.Subtract(this.FirstScrollDate);
			// This is the reverse of the thumb mapping. For example, a date 21 days after
			// FirstScrollDate gives 3 weeks, so Value becomes 54 + 3 = 57, capped at Maximum.
			int midPoint = (this.vScrollBar.Maximum - this.vScrollBar.Minimum) / 2;
			int desiredThumbPosition = difference.Days / 7;

			// A zero difference leaves the thumb where it is. Only a real offset moves it.
			if (difference.Days > 0)
			{
				this.vScrollBar.Value = Math.Min(midPoint + desiredThumbPosition, this.vScrollBar.Maximum);
			}
			else if (difference.Days < 0)
			{
				// Negative offsets move the thumb above the middle. For example, -14 days gives 54
				// - 2 = 52, and the value never goes below Minimum.
				this.vScrollBar.Value = Math.Max(midPoint + desiredThumbPosition, this.vScrollBar.Minimum);
			}
		}



        #endregion
		
		#region Private Methods

		/// <summary>
		/// Each ShouldSerialize method compares with its default constant. The designer writes a
		/// property only when it differs.
		/// </summary>
		protected bool ShouldSerializeBorderStyleDayOfWeekHeader()
		{
			return (this.borderStyleDayOfWeekHeader != defaultBorderStyleDayOfWeekHeader);
		}

		protected bool ShouldSerializeBorderStyleWeekNumber()
		{
			return (this.borderStyleWeekNumber != defaultBorderStyleWeekNumber);
		}

		protected bool ShouldSerializeYearDisplayStyle()
		{
			return (this.yearDisplayStyle != defaultYearDisplayStyle);
		}

		protected bool ShouldSerializeDayOfWeekHeaderDisplayStyle()
		{
			return (this.dayOfWeekHeaderDisplayStyle != defaultDayOfWeekHeaderDisplayStyle);
		}

		protected bool ShouldSerializeDayOfWeekHeadersVisible()
		{
			return (this.dayOfWeekHeadersVisible != defaultDayOfWeekHeadersVisible);
		}

		protected bool ShouldSerializeScrollChangeLarge()
		{
			return (this.scrollChangeLarge != defaultScrollChangeLarge);
		}

		protected bool ShouldSerializeWeekendDisplayStyle()
		{
			return (this.weekendDisplayStyle != defaultWeekendDisplayStyle);
		}

		protected bool ShouldSerializeVisibleWeeks()
		{
			return (this.visibleWeeks != defaultVisibleWeeks);
		}
		
		
		#endregion Private Methods
		#region Base Class Overrides

		#region ResolveAppearance Methods

		/// <summary>
		/// Gets the appearance a dayofweekheaderelement.
		/// </summary>
		/// <param name="dayOfWeek">The DayOfWeek.</param>
		/// <param name="appData">The appearance structure to resolve into.</param>
		/// <param name="requestedProps">Specifies which appearance props we need to resolve.</param>
		protected internal override void ResolveDayOfWeekHeaderAppearance(ref DayOfWeek dayOfWeek, ref AppearanceData appData, ref AppearancePropFlags requestedProps)
		{
			// The CalendarLook appearance applies only for a real weekday index below
			// NumDaysInWeek. Anything else falls through to the defaults below.
			if (this.CalendarLook != null && dayOfWeek != null && (int)dayOfWeek.DayOfTheWeek < UltraSchedCellUIElementBase.NumDaysInWeek)
			{
				this.CalendarLook.ResolveDayOfWeekHeaderAppearance(dayOfWeek.DayOfTheWeek, ref appData, ref requestedProps);
			}

			AppearancePropFlags props = requestedProps;
			if ( (props & AppearancePropFlags.BackColor) != 0 && !appData.HasPropertyBeenSet(AppearancePropFlags.BackColor))
			{
				appData.BackColor = SystemColors.ControlLight;
				// Each default clears its request flag, so later resolvers in the chain do not
				// overwrite a value set here.
				requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
			}
			if ( (props & AppearancePropFlags.ForeColor) != 0 && !appData.HasPropertyBeenSet(AppearancePropFlags.ForeColor))
			{
				appData.ForeColor = SystemColors.ControlText;
				requestedProps = requestedProps & ~AppearancePropFlags.ForeColor;
			}
			// && binds tighter than ||. A TextHAlign of Default is therefore replaced with Center
			// even when alignment was not requested. TextVAlign below is handled the same way.
			if ( (props & AppearancePropFlags.TextHAlign) != 0 && !appData.HasPropertyBeenSet(AppearancePropFlags.TextHAlign) || appData.TextHAlign == HAlign.Default)
			{
				appData.TextHAlign = HAlign.Center;
				requestedProps = requestedProps & ~AppearancePropFlags.TextHAlign;
			}
			if ( (props & AppearancePropFlags.TextVAlign) != 0 && !appData.HasPropertyBeenSet(AppearancePropFlags.TextVAlign) || appData.TextVAlign == VAlign.Default)
			{
				appData.TextVAlign = VAlign.Middle;
				requestedProps = requestedProps & ~AppearancePropFlags.TextVAlign;
			}
			if ( (props & AppearancePropFlags.BorderColor) != 0 && !appData.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
			{
				appData.BorderColor = Color.Black;
				requestedProps = requestedProps & ~AppearancePropFlags.BorderColor;
			}
			if ( ( AppearancePropFlags.BorderAlpha & props ) != 0 && !appData.HasPropertyBeenSet( AppearancePropFlags.BorderAlpha ) )
			{
				appData.BorderAlpha = Alpha.Opaque;
				requestedProps = requestedProps & ~AppearancePropFlags.BorderAlpha;
			}

			this.ResolveRemainingFontSettings(ref appData, ref requestedProps);
		}

		/// <summary>
		/// Resolves the appearance at the day level not specific to any element.
		/// </summary>
		/// <param name="date">The day of the date.</param>
		/// <param name="appData">The appearance data to resolve into.</param>
		/// <param name="requestedProps">Specifies which appearance props to resolve.</param>
		/// <param name="owner">Owner of the activities this day element displays</param>
		protected internal override void ResolveDayAppearance(System.DateTime date, ref AppearanceData appData, ref AppearancePropFlags requestedProps, Owner owner)
		{
			bool isInAlternateMonth = this.IsDayInAlternateMonth(date);
			if (this.CalendarLook != null)
			{
				AppearanceData savedAppData = new AppearanceData();
				savedAppData.BorderColor = SystemColors.ControlText;
				savedAppData.BorderAlpha = Alpha.Opaque;
				savedAppData.TextHAlign  = HAlign.Right;
				savedAppData.TextVAlign = VAlign.Middle;
				// In the Office2003 style, alternate-month days get the non-working-hour colour
				// and the others the working-hour colour. The colours go in as base values for the
				// look to fall back on.
				if ( CalendarLook.ViewStyle == ViewStyle.Office2003 )
					savedAppData.BackColor = isInAlternateMonth
						? Outlook2003Colors.NonWorkingHourTimeSlotBackColor : Outlook2003Colors.WorkingHourTimeSlotBackColor;
				
				this.CalendarLook.ResolveDayAppearance(date, ref appData, ref requestedProps, false, this.IsDayActive(date), false, isInAlternateMonth, this.CalendarInfo, ref savedAppData, owner);
			}

			AppearancePropFlags props = requestedProps;
			if ( (props & AppearancePropFlags.BackColor) != 0 && !appData.HasPropertyBeenSet(AppearancePropFlags.BackColor))
			{
				if (!isInAlternateMonth)
				{
					appData.BackColor = SystemColors.Window;
				}
				else
				{
					appData.BackColor = SystemColors.ControlLight;
				}
				requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
			}
			if ( (props & AppearancePropFlags.ForeColor) != 0 && !appData.HasPropertyBeenSet(AppearancePropFlags.ForeColor))
			{
				appData.ForeColor = SystemColors.ControlText;
				requestedProps = requestedProps & ~AppearancePropFlags.ForeColor;
			}
			if ( (props & AppearancePropFlags.BorderColor) != 0 && !appData.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
			{
				appData.BorderColor = SystemColors.WindowText;
				requestedProps = requestedProps & ~AppearancePropFlags.BorderColor;
			}
			if ( ( AppearancePropFlags.BorderAlpha & props ) != 0 && !appData.HasPropertyBeenSet( AppearancePropFlags.BorderAlpha ) )
			{
				appData.BorderAlpha = Alpha.Opaque;
				requestedProps = requestedProps & ~AppearancePropFlags.BorderAlpha;
			}
			if ( (props & AppearancePropFlags.TextHAlign) != 0 && !appData.HasPropertyBeenSet(AppearancePropFlags.TextHAlign))
			{
				appData.TextHAlign = HAlign.Right;
				requestedProps = requestedProps & ~AppearancePropFlags.TextHAlign;
			}
			if ( (props & AppearancePropFlags.TextVAlign) != 0 && !appData.HasPropertyBeenSet(AppearancePropFlags.TextVAlign))
			{
				appData.TextVAlign = VAlign.Middle;
				requestedProps = requestedProps & ~AppearancePropFlags.TextVAlign;
			}
			this.ResolveRemainingFontSettings(ref appData, ref requestedProps);

			// These flags are cleared after resolving, so callers never resolve disabled fore
			// colour, alignment, image or border colour for a day cell.
			requestedProps = requestedProps & ~(AppearancePropFlags.ForeColorDisabled|AppearancePropFlags.TextVAlign|AppearancePropFlags.TextHAlign|AppearancePropFlags.Image|AppearancePropFlags.BorderColor);
		}

		/// <summary>
		/// Resolves the appearance at the day level not specific to any element.
		/// </summary>
		/// <param name="date">The date to resolve for.</param>
		/// <param name="appData">The appearance data to resolve into.</param>
		/// <param name="requestedProps">Specifies which appearance props to resolve.</param>
		protected internal override void ResolveDayHeaderAppearance(System.DateTime date, ref AppearanceData appData, ref AppearancePropFlags requestedProps)
		{
			bool isInAlternateMonth = this.IsDayInAlternateMonth(date);
			if (this.CalendarLook != null)
			{
				AppearanceData savedAppData = new AppearanceData();
				savedAppData.BorderColor = SystemColors.ControlText;
				savedAppData.BorderAlpha = Alpha.Opaque;
				savedAppData.TextHAlign = HAlign.Right;
				savedAppData.TextVAlign = VAlign.Middle;
				savedAppData.ImageHAlign = HAlign.Left;
				savedAppData.ImageVAlign = VAlign.Middle;
				savedAppData.BackColor = Color.Transparent;
				if ( CalendarLook.ViewStyle == ViewStyle.Office2003 )
				{
					// Only today's header gets a vertical gradient in the Office2003 style. The
					// second colour depends on whether themes are active. Every other header is
					// transparent.
					if ( date.Date == DateTime.Today )
					{
						savedAppData.BackColor = isInAlternateMonth
							? Outlook2003Colors.NonWorkingHourTimeSlotBackColor : Outlook2003Colors.WorkingHourTimeSlotBackColor;

						if ( this.ThemesActive )
							savedAppData.BackColor2 = Outlook2003Colors.GetTodayHeaderBackColor2( savedAppData.BackColor );
						else
							savedAppData.BackColor2 = SystemColors.Control;

						savedAppData.BackGradientStyle = GradientStyle.Vertical;
					}
					else
						savedAppData.BackColor = Color.Transparent;
				}

				this.CalendarLook.ResolveDayHeaderAppearance(date, ref appData, ref requestedProps, false, this.IsDayActive(date), isInAlternateMonth, this.CalendarInfo, ref savedAppData);
			}

			AppearancePropFlags props = requestedProps;
			if ( (props & AppearancePropFlags.BackColor) != 0 && !appData.HasPropertyBeenSet(AppearancePropFlags.BackColor))
			{
				appData.BackColor = Color.Transparent;
				requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
			}
			if ( (props & AppearancePropFlags.ForeColor) != 0 && !appData.HasPropertyBeenSet(AppearancePropFlags.ForeColor))
			{
				appData.ForeColor = SystemColors.ControlText;
				requestedProps = requestedProps & ~AppearancePropFlags.ForeColor;
			}
			if ( (props & AppearancePropFlags.BorderColor) != 0 && !appData.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
			{
				appData.BorderColor = SystemColors.WindowText;
				requestedProps = requestedProps & ~AppearancePropFlags.BorderColor;
			}
			if ( ( AppearancePropFlags.BorderAlpha & props ) != 0 && !appData.HasPropertyBeenSet( AppearancePropFlags.BorderAlpha ) )
			{
				appData.BorderAlpha = Alpha.Opaque;
				requestedProps = requestedProps & ~AppearancePropFlags.BorderAlpha;
			}
			if ( (props & AppearancePropFlags.TextHAlign) != 0 && !appData.HasPropertyBeenSet(AppearancePropFlags.TextHAlign))
			{
				appData.TextHAlign = HAlign.Right;
				requestedProps = requestedProps & ~AppearancePropFlags.TextHAlign;
			}
			if ( (props & AppearancePropFlags.TextVAlign) != 0 && !appData.HasPropertyBeenSet(AppearancePropFlags.TextVAlign))
			{
				appData.TextVAlign = VAlign.Middle;
				requestedProps = requestedProps & ~AppearancePropFlags.TextVAlign;
			}
			this.ResolveRemainingFontSettings(ref appData, ref requestedProps);
		}

		/// <summary>
		/// Resolves the appearance at the selected day level not specific to any element.
		/// </summary>
		/// <param name="date">The date to resolve for.</param>
		/// <param name="appData">The appearance data to resolve into.</param>
		/// <param name="requestedProps">Specifies which appearance props to resolve.</param>
		protected internal override void ResolveSelectedDayHeaderAppearance(System.DateTime date, ref AppearanceData appData, ref AppearancePropFlags requestedProps)
		{
			AppearanceData savedAppData = new AppearanceData();
			savedAppData.ImageHAlign = HAlign.Left;
			savedAppData.ImageVAlign = VAlign.Middle;
			if (this.CalendarLook != null)
			{
				bool selected = !this.HideSelection;
				// With HideSelection set, the look gets a transparent base and an unselected flag.
				// Selected headers then look like ordinary ones.
				if (this.HideSelection)
				{
					savedAppData.BackColor = Color.Transparent;
				}
				this.CalendarLook.ResolveDayHeaderAppearance(date, ref appData, ref requestedProps, selected, this.IsDayActive(date), this.IsDayInAlternateMonth(date), this.CalendarInfo, ref savedAppData);
			}
		}


		/// <summary>
		/// Gets the appearance a weekheader element.
		/// </summary>
		/// <param name="date">The date to resolve for.</param>
		/// <param name="appData">The appearance structure to resolve into.</param>
		/// <param name="requestedProps">Specifies which appearance props we need to resolve.</param>
		internal void ResolveWeekHeaderAppearance(System.DateTime date, ref AppearanceData appData, ref AppearancePropFlags requestedProps)
		{
			if (this.CalendarLook != null)
			{
				AppearanceData savedAppData = new AppearanceData();
				savedAppData.BackColor = SystemColors.Control;
				savedAppData.BorderAlpha = Alpha.Opaque;
				Week week = CalendarInfo.GetWeek( date );
				this.CalendarLook.ResolveWeekHeaderAppearance(week.WeekNumber, date.Year, ref appData, ref requestedProps, ref savedAppData);
			}
			this.ResolveRemainingFontSettings(ref appData, ref requestedProps);
		}

        
		/// <summary>
		/// Gets the appearance of a selected day element.
		/// </summary>
		/// <param name="date">The date to resolve for.</param>
		/// <param name="appData">The appearance structure to resolve into.</param>
		/// <param name="requestedProps">Specifies which appearance props we need to resolve.</param>
		protected internal override void ResolveSelectedDayAppearance(System.DateTime date, ref AppearanceData appData, ref AppearancePropFlags requestedProps)
		{
			if (this.CalendarLook != null)
			{
				this.CalendarLook.ResolveDayAppearance(date, ref appData, ref requestedProps, true, this.IsDayActive(date), false, this.IsDayInAlternateMonth(date), this.CalendarInfo);
			}
		}

		#endregion

		#region Other Base Overrides

		internal int GetNumberOfVisibleHeaders()
		{
			// Returns 0 when there is no calendar info or no first visible weekday, so layout code
			// does not have to check for null.
			if ( null == this.CalendarInfo || null == this.CalendarInfo.DaysOfWeek || null == this.GetFirstVisibleDay() )
				return 0;
				                
			int numberOfHeaders = 0;
			for (int i = 0; i < UltraSchedCellUIElementBase.NumDaysInWeek; i++)
			{
				if (this.IsDayOfWeekVisible((DayOfWeekEnum)i))
				{
					numberOfHeaders++;
				}
			}


			// When the weekends are compressed (both Saturday and Sunday visible), they share one
			// header, so the header count is one less than the visible day count. With all seven
			// days visible the result is 6.
			if ((this.InternalGetWeekendDisplayStyle() == WeekendDisplayStyleEnum.Compressed)  
				&& (this.IsDayOfWeekVisible(DayOfWeekEnum.Saturday) &&  this.IsDayOfWeekVisible(DayOfWeekEnum.Sunday) ))
			{
				numberOfHeaders--;
			}

			return numberOfHeaders;
		}

		/// <summary>
		/// This is the weekday of the cached first visible day. It does not recalculate, so it can
		/// lag until GetFirstVisibleDayAsDateTime runs.
		/// </summary>
		internal System.DayOfWeek GetActualFirstVisibleDayOfWeek()
		{
			return this.firstVisibleDay.DayOfWeek;
		}

		internal DateTime GetFirstVisibleDayAsDateTime()
		{
			// The cached value is returned until something sets recalcFirstVisibleDay. That
			// happens when the weekend style, days of week or first day of week change.
			if ( !this.recalcFirstVisibleDay )
			{
				return this.firstVisibleDay;
			}

			DateTime activeDay = new DateTime();
			if (this.CalendarInfo != null)
			{
				activeDay = this.CalendarInfo.ActiveDay.Date;
			}
			else
			{
				// Without CalendarInfo the result is today. The recalc flag stays set, so the
				// value is computed again once CalendarInfo exists.
				this.firstVisibleDay = DateTime.Today;
				return DateTime.Today;
			}

			// The view starts on the week-start weekday on or before the first of the active day's
			// month. For example, if the first is a Wednesday and weeks start on Monday, the view
			// starts two days earlier.
			DateTime firstDayOfMonth      = new DateTime(activeDay.Year, activeDay.Month, 1);
			DayOfWeek firstVisibleDayOfWeek = this.GetFirstVisibleDay();

			if (firstVisibleDayOfWeek == null)
				return this.CalendarInfo.ActiveDay.Date;

			DayOfWeekEnum dayOfTheWeek = firstVisibleDayOfWeek.DayOfTheWeek;

			// When the weekends are compressed, do not start the week on Saturday or Sunday;
			// use the next visible day instead, which could be Monday if Sunday is not visible etc.
			//
			if (this.InternalGetWeekendDisplayStyle() == WeekendDisplayStyleEnum.Compressed)
			{
				// A compressed weekend never begins a row on Saturday or Sunday. Instead it uses the
				// next visible day after Sunday.
				if (dayOfTheWeek == DayOfWeekEnum.Saturday || dayOfTheWeek == DayOfWeekEnum.Sunday)
				{
					firstVisibleDayOfWeek	= this.CalendarInfo.DaysOfWeek[DayOfWeekEnum.Sunday];
					firstVisibleDayOfWeek	= this.GetNextVisibleDay(firstVisibleDayOfWeek.DayOfTheWeek);

					// If no weekday after Sunday is visible, the active day itself becomes the
					// first visible day.
					if (firstVisibleDayOfWeek == null)
					{
						this.firstVisibleDay = activeDay;
						return activeDay;
					}

					dayOfTheWeek  = firstVisibleDayOfWeek.DayOfTheWeek;
				}
			}

			// Seven checks cover every weekday, so the loop stops on the first day of the month or
			// at most six days before it.
			for (int i = 1; i <= UltraSchedCellUIElementBase.NumDaysInWeek; i++)
			{
				if ((DayOfWeekEnum)firstDayOfMonth.DayOfWeek == dayOfTheWeek)
					break;

				firstDayOfMonth		  = firstDayOfMonth.Subtract(new TimeSpan(1, 0, 0, 0, 0));
			}

			this.firstVisibleDay	  = firstDayOfMonth;
			// The result is cached until something forces a recalculation.
			this.recalcFirstVisibleDay	  = false;
			return firstDayOfMonth;
		}
		
		// Sometimes the firstVisibleDay needs to be updated to a new value
		// without recalculations.
		// 
		internal void InternalSetFirstVisibleDay( DateTime date )
		{
			// This sets the first day directly and marks it final. The next read does not
			// recompute it from the active day.
			this.firstVisibleDay = date;
			this.recalcFirstVisibleDay = false;
		}

		internal bool IsDayInAlternateMonth(DateTime date)
		{
			// Months alternate by odd or even month number compared with today's month. For
			// example, if today is in March (odd), April days count as alternate and May days do
			// not. December (even) and January (odd) also differ.
			int todaysMonth = DateTime.Today.Month % 2;
			int dayMonth = date.Month % 2;
			if (todaysMonth != dayMonth)
			{
				return true;
			}
			return false;
		}

		internal DayUIElement FindDayUIElement(DateTime date)
		{
			if (this.ControlUIElement == null)
				return null;

			
			Day day								= this.CalendarInfo.GetDay(date, true);
			// The day element is found by matching its Day object, not by position. GetDay is
			// asked for the day with its second argument set to true.
			return this.GetCalendarContainerElement().GetDescendant(typeof(DayUIElement), day) as DayUIElement;
		}


		internal ISelectableItem GetSelectableItem(UltraMonthViewSingleAction action, bool controlKeyDown, bool ShiftKeyDown)
		{
			Day day = null;
			DateTime saveDate = this.CalendarInfo.ActiveDay.Date;

			switch (action)
			{
				case UltraMonthViewSingleAction.NextDay:
					// If not in the current active week, this method will return the appropriate date to make
					// it so
					saveDate = this.GetNextVisibleDay(saveDate);
					day = this.CalendarInfo.GetDay(saveDate, true);
					if (day != null)
					{
						return day;
					}
					break;
				case UltraMonthViewSingleAction.PreviousDay:
					// If not in the current active week, this method will return the appropriate date to make
					// it so
					saveDate = this.GetPreviousVisibleDay(saveDate);
					day = this.CalendarInfo.GetDay(saveDate, true);
					if (day != null)
					{
						return day;
					}
					break;
				case UltraMonthViewSingleAction.SameDayOfWeekInNextWeek:
					// Will automatically go to next month if past the end of the month, and the next month is visible
					saveDate =saveDate.AddDays(7);
					day = this.CalendarInfo.GetDay(saveDate, true);
					if (day != null)
					{
						return day;
					}
					break;
				case UltraMonthViewSingleAction.SameDayOfWeekInPreviousWeek:
					// Will automatically go to the previous month if past the beginning of the month, and the previous month is visible
					TimeSpan ONE_WEEK = new TimeSpan(7,0,0,0,0);
					saveDate = saveDate.Subtract(ONE_WEEK);
					day = this.CalendarInfo.GetDay(saveDate, true);
					if (day != null)
					{
						return day;
					}
					break;
				case UltraMonthViewSingleAction.FirstDayInWeek:
					// The weekday of the cached first visible day is used, not the configured
					// first day of week.
					System.DayOfWeek firstVisibleDayOfWeek = GetActualFirstVisibleDayOfWeek();
					TimeSpan ONE_DAY = new TimeSpan(1,0,0,0,0);
					int static_day_loop_count;
					// The search starts one day before the active day. If the active day is
					// already the row start, it moves to the previous row's start, seven days
					// back.
					for (static_day_loop_count = 0; static_day_loop_count < 7; static_day_loop_count++)
					{
						saveDate = saveDate.Subtract(ONE_DAY);
						if (saveDate.DayOfWeek == firstVisibleDayOfWeek)
							break;
					}

					day = this.CalendarInfo.GetDay(saveDate, true);
					if (day != null)
					{
						return day;
					}
					break;				
				case UltraMonthViewSingleAction.LastDayInWeek:
					// The target weekday is that of the last day in the whole view. The search
					// moves forward one to seven days to reach it.
					System.DayOfWeek lastVisdibleDayOfWeek	= this.GetLastVisibleDayAsDateTime().DayOfWeek;
					int static_last_day_loop_count;
					for (static_last_day_loop_count = 0; static_last_day_loop_count < 7; static_last_day_loop_count++)
					{
						saveDate					= saveDate.AddDays(1);
						
						if (saveDate.DayOfWeek		== lastVisdibleDayOfWeek)
							break;
					}

					day = this.CalendarInfo.GetDay(saveDate, true);
					if (day != null)
					{
						return day;
					}
					break;
				case UltraMonthViewSingleAction.ToggleDaySelection:
					// Toggling works on the active day itself, with no movement.
					return this.CalendarInfo.ActiveDay;
				default:
					return null;
			}
			return null;
		}
        

		internal ISelectableItem GetNextVisibleActivity(bool previous)
		{
			DateTime firstVisibleDate = this.RemoveTime(this.GetFirstVisibleDayAsDateTime());
			DateTime lastVisibleDate = this.RemoveTime(this.GetLastVisibleDayAsDateTime());
			if (this.pivotItem is Day)
			{
				Day day = this.pivotItem as Day;
				DayUIElement elem1 = this.FindDayUIElement(day.Date);

				return this.GetNextVisibleActivity(day.Date, previous);
				
			}
				
			UIElement element = null;
			if (this.pivotItem is Appointment)
			{
				Appointment appt = this.pivotItem as Appointment;
				// A multi-day element is looked for first. A single-day element is used only when
				// none is found.
				element = this.ControlUIElement.GetDescendant(typeof(MultiDayAppointmentUIElement), appt);
				if (element == null)
					element = this.ControlUIElement.GetDescendant( typeof(SingleDayAppointmentUIElement), appt );
				if (element != null)
				{
					if (previous)
					{
						// One pixel above the pivot's element is the start point, so the pivot
						// itself is not found again.
						Point searchTopPoint = new Point(element.Rect.Left, element.Rect.Top - 1);
						return this.GetPreviousVisibleActivity(appt.StartDateTime, searchTopPoint);
					}
					else
					{
						// One pixel below the pivot's element is the start point. The search
						// continues down the same day and then into later days.
						Point searchBottomPoint = new Point(element.Rect.Left, element.Rect.Bottom + 1);
						return this.GetNextVisibleActivity(appt.StartDateTime, searchBottomPoint);
					}
				}
			}
			else if (this.pivotItem is Holiday)
			{
				Holiday holiday = this.pivotItem as Holiday;
				element = this.ControlUIElement.GetDescendant(typeof(MultiDayHolidayUIElement), holiday);
				if (element == null)
					element = this.ControlUIElement.GetDescendant(typeof(SingleDayHolidayUIElement), holiday);
				if (element != null)
				{
					if (previous)
					{
						Point searchTopPoint = new Point(element.Rect.Left, element.Rect.Top - 1);
						return this.GetPreviousVisibleActivity(holiday.StartDate, searchTopPoint);
					}
					else
					{
						Point searchBottomPoint = new Point(element.Rect.Left, element.Rect.Bottom + 1);
						return this.GetNextVisibleActivity(holiday.StartDate, searchBottomPoint);
					}
				}
			}
			else if (this.pivotItem is Note)
			{
				Note note = this.pivotItem as Note;
				element = this.ControlUIElement.GetDescendant(typeof(NoteUIElement), note);
				if (element != null)
				{
					if (previous)
					{
						Point searchTopPoint = new Point(element.Rect.Left, element.Rect.Top -1);
						return this.GetPreviousVisibleActivity(note.Date, searchTopPoint);
					}
					else
					{
						Point searchBottomPoint = new Point(element.Rect.Left, element.Rect.Bottom + 1);
						return this.GetNextVisibleActivity(note.Date, searchBottomPoint);
					}
				}
			}
			return null;
		}


		internal ISelectableItem GetNextVisibleActivity(DateTime startDate, bool previous)
		{
			// A date with no day element on screen gives null. No search is made outside the
			// visible days.
			DayUIElement element = this.FindDayUIElement(startDate);
			if (element == null)
			{
				return null;
			}

			if (previous)
			{
				Point searchPoint = new Point(element.Rect.Left, element.Rect.Top);
				return this.GetPreviousVisibleActivity(startDate, searchPoint);
			}

			Point point = new Point(element.Rect.Left, element.Rect.Top);
			return this.GetNextVisibleActivity(startDate, point);
		}

		internal ISelectableItem GetNextVisibleActivity(DateTime startDate, Point startPoint)
		{
		
			DateTime searchDate						= RemoveTime(startDate);
			DateTime lastVisibleDate				= this.RemoveTime(GetLastVisibleDayAsDateTime());
			// Days are checked from the start date through the last visible day. Days without
			// visible activity are skipped without hit testing.
			while (searchDate <= lastVisibleDate)
			{
				if (this.CalendarInfo.DoesDateRangeHaveVisibleActivity(searchDate))
				{
					// find the day element
					DayUIElement element			= FindDayUIElement(searchDate);
					if (element != null)
					{
						// centered horizontally on the day
						int searchX					= element.Rect.Left + element.Rect.Width / 2;

						// starting point is either the day itself or the provided starting point
						// if the day is the same as the start date, then we start at the supplied point
						int startY					= element.Rect.Top;
						// Only the starting day begins at the supplied point. Every later day is
						// searched from its top edge.
						if (startDate.Date			== searchDate.Date)
							startY					= startPoint.Y;
        
						// no constraint on date now
						for (int searchY = startY; searchY < element.Rect.Bottom; searchY++)
						{
							Appointment appt		= this.GetAppointmentFromPoint(searchX, searchY);
							// An item must start on the scanned day to be accepted. A multi-day
							// item is therefore reached only on its first day, and the pivot is
							// skipped.
							if (appt != null && appt != this.pivotItem && (this.RemoveTime(appt.StartDateTime) == this.RemoveTime(element.Date)))
							{
								return appt;
							}

							Holiday holiday			= this.GetHolidayFromPoint(searchX, searchY);
							if (holiday != null && holiday != this.pivotItem && (this.RemoveTime(holiday.StartDate) == this.RemoveTime(element.Date)))
							{
								return holiday;
							}

							Note note				= this.GetNoteFromPoint(searchX, searchY);
							if (note != null && note != this.pivotItem && (this.RemoveTime(note.Date) == this.RemoveTime(element.Date)))
							{
								return note;
							}
						}
					}
				}

				// Stepping uses visible days, so hidden weekdays are never scanned.
				searchDate							= GetNextVisibleDay(searchDate);
				if (searchDate > lastVisibleDate)
					return null;
			}
			return null;
		}

		internal ISelectableItem GetPreviousVisibleActivity(DateTime startDate, Point startPoint)
		{
			// Determine the points where the activity might lie given the startdate


			DateTime searchDate = this.RemoveTime(startDate);
			DateTime firstVisibleDate = this.RemoveTime(this.GetFirstVisibleDayAsDateTime());
			while (searchDate >= firstVisibleDate)
			{
				bool result = this.CalendarInfo.DoesDateRangeHaveVisibleActivity(searchDate);
				// find the day element
				if (result == true)
				{
					DayUIElement element = this.FindDayUIElement(searchDate);
					if (element != null)
					{
						// centered horizontally on the day
						int searchX = element.Rect.Left + element.Rect.Width / 2;

						// starting point is either the day itself or the provided starting point
						// if the day is the same as the start date, then we start at the supplied point
						int searchY = element.Rect.Bottom;
						if (startDate.Date == searchDate.Date)
							searchY = startPoint.Y;

						// no constraint on date now  
						for (; searchY > element.Rect.Top; searchY--)
						{
							Appointment appt = this.GetAppointmentFromPoint(searchX, searchY);
							if (appt != null && appt != this.pivotItem && (this.RemoveTime(appt.StartDateTime) == this.RemoveTime(element.Date)))
							{
								return appt;
							}

							Holiday holiday = this.GetHolidayFromPoint(searchX, searchY);
							if (holiday != null && holiday != this.pivotItem && (this.RemoveTime(holiday.StartDate) == this.RemoveTime(element.Date)))
							{
								return holiday;
							}

							Note note = this.GetNoteFromPoint(searchX, searchY);
							if (note != null && note != this.pivotItem && (this.RemoveTime(note.Date) == this.RemoveTime(element.Date)))
							{
								return note;
							}
						}
					}
				}

				// This steps to the previous visible day and stops once the search passes the
				// first visible date.
				searchDate = this.GetPreviousVisibleDay(searchDate);
				if (searchDate < firstVisibleDate)
					return null;
			}
			return null;
		}
		
		internal bool IsWeekendDay(DateTime date)
		{
			if (date.DayOfWeek == System.DayOfWeek.Sunday || date.DayOfWeek == System.DayOfWeek.Saturday)
				return true;

			return false;
		}

		internal DayUIElement GetDayUIElementFromPoint(int x, int y)
		{
			Point point = new Point(x, y);
			// Only day elements inside week elements of the month area under the point's container
			// are tested.
			MonthAreaUIElement monthAreaElement = (MonthAreaUIElement)this.GetCalendarContainerElement(x,y).GetDescendant(typeof(MonthAreaUIElement));
			if (monthAreaElement == null)
			{
				return null;
			}

			int count = monthAreaElement.ChildElements.Count;
			for (int j = 0; j < count; j++)
			{
				UIElement element = monthAreaElement.ChildElements[j];
				if (element is WeekUIElement)
				{
					WeekUIElement weekElem = (WeekUIElement)element;
					int childCount = weekElem.ChildElements.Count;
					for (int i = 0; i < childCount; i++)
					{
						UIElement in2 = weekElem.ChildElements[i];
						if (in2 is DayUIElement)
						{
							DayUIElement dayUIElement = (DayUIElement)in2;
							if (dayUIElement.PointInElement(point,false))
							{
								return dayUIElement;
							}
						}
					}
				}
			}
			return null;
		}

		internal WeekNumberUIElement GetWeekNumberUIElementFromPoint(int x, int y)
		{
			Point point = new Point(x, y);
			PreWeekAreaUIElement preWeekAreaElement = (PreWeekAreaUIElement)this.mainElement.GetDescendant(typeof(PreWeekAreaUIElement));
			if (preWeekAreaElement == null)
				return null;
                
			int count = preWeekAreaElement.ChildElements.Count;
			for (int j = 0; j < count; j++)
			{
				UIElement element = preWeekAreaElement.ChildElements[j];
				if (element is WeekNumberUIElement)
				{
					WeekNumberUIElement weekNumElem = (WeekNumberUIElement)element;
					if (weekNumElem.PointInElement(point))
					{
						return weekNumElem;
					}
				}
			}

			return null;
		}

		internal DayOfWeekHeaderUIElement GetDayOfWeekHeaderUIElementFromPoint(int x, int y)
		{
			Point point = new Point(x, y);
			DayOfWeekHeaderAreaUIElement dowHeaderElem = (DayOfWeekHeaderAreaUIElement)this.mainElement.GetDescendant(typeof(DayOfWeekHeaderAreaUIElement));
			if (dowHeaderElem == null)
				return null;

			int count = dowHeaderElem.ChildElements.Count;
			for (int j = 0; j < count; j++)
			{
				UIElement element = dowHeaderElem.ChildElements[j];
				if (element is DayOfWeekHeaderUIElement)
				{
					DayOfWeekHeaderUIElement dowHeader = (DayOfWeekHeaderUIElement)element;
					if (dowHeader.PointInElement(point))
					{
						return dowHeader;
					}
				}
			}

			return null;
		}

		internal UIElementBorderStyle GetResolvedBorderStyle()
		{
			// Default border styles resolve as follows: Inset for the control, Solid for days, and
			// RaisedSoft for day-of-week headers and week numbers.
			if (this.borderStyleValue == UIElementBorderStyle.Default)
				return UIElementBorderStyle.Inset;
			return this.borderStyleValue;
		}

		internal UIElementBorderStyle GetResolvedBorderStyleDay()
		{
			if (this.borderStyleDayValue == UIElementBorderStyle.Default)
				return UIElementBorderStyle.Solid;
			return this.borderStyleDayValue;
		}

		internal UIElementBorderStyle GetResolvedBorderStyleDayOfWeekHeader()
		{
			if (this.borderStyleDayOfWeekHeader == UIElementBorderStyle.Default)
				return UIElementBorderStyle.RaisedSoft;
			return this.borderStyleDayOfWeekHeader;
		}

		internal UIElementBorderStyle GetResolvedBorderStyleWeekNumber()
		{
			
			if (this.borderStyleWeekNumber == UIElementBorderStyle.Default)
				return UIElementBorderStyle.RaisedSoft;
			return this.borderStyleWeekNumber;
		}

		// Calculates the weekend compression style based on the visibility of the
		// saturday and sundays
		//
		internal WeekendDisplayStyleEnum InternalGetWeekendDisplayStyle()
		{
			// If either weekend day is hidden, the result is always Full, whatever
			// WeekendDisplayStyle says. Only with both weekend days visible does the property take
			// effect.
			if ( !(this.IsDayOfWeekVisible( DayOfWeekEnum.Saturday ) && this.IsDayOfWeekVisible( DayOfWeekEnum.Sunday )) ) 
				return WeekendDisplayStyleEnum.Full;

			return this.WeekendDisplayStyle;
		}

		/// <summary>
		/// Called to dirty the elements.  This is abstracted to allow the grid's parent controls
		/// to override.  Allows for implicit dirtying of elements from any control on the grid.
		/// </summary>
		/// <param name="invalidate"></param>
		protected override void DirtyControlChildElements(bool invalidate)
		{
			this.mainElement.DirtyChildElements(invalidate);
		}

		/// <summary>
		/// Returns the text to display for the day of the month.  If the month/day pattern
		/// contains literal text, the literal text that directly precedes or follows the day
		/// in the long date pattern is added to the day number.
		/// </summary>		
		/// <param name="dayNumber">The desired day of the month</param>
		/// <returns>The string that simply displays the day.</returns>
		internal string GetDayPortionOfDisplayString(int dayNumber)
		{
			// The day number gets a quoted literal that sits right next to 'd' in the long date
			// pattern, but only when the month-day pattern holds a quoted literal at all. For
			// example, "d'th' MMMM" turns 5 into "5th".
			string format					= CultureInfo.CurrentCulture.DateTimeFormat.MonthDayPattern;
			char separator					= '\'';
			if (format.IndexOf(separator)	== -1)
			{
				return dayNumber.ToString();
			}

			try
			{
				char literalSeparator		= '\'';
				string longDateFormat		= CultureInfo.CurrentCulture.DateTimeFormat.LongDatePattern;
				string desiredDay			= dayNumber.ToString();

				// if the literal is not present, the 'd' cannot represent text because it 
				// is not wrapped in single quotes so just return the desired day.
				if (!ContainsChar(longDateFormat, literalSeparator))
				{
					return desiredDay;
				}


				// first attempt to remove the day of the week occurances.
				// these characters will otherwise be screw up functionality below.
				ReplaceIfNotInsideLiteralString("dddd", string.Empty, ref longDateFormat);
				ReplaceIfNotInsideLiteralString("ddd", string.Empty, ref longDateFormat);

				// if these characters were not used in the format string then 
				// we cannot do anything more.  Return the original value.
				if (!ContainsChar(longDateFormat, 'd'))
				{
					return desiredDay;
				}

				// simplify the pattern to day instead of dd
				ReplaceIfNotInsideLiteralString("dd", "d", ref longDateFormat);

				// find the first occurance of the day pattern, also taking the literal-string-pattern into
				// account.
				int indexSeparator	= -1;
				for (int i = 0; i < longDateFormat.Length; i++)
				{
					// A 'd' inside a quoted literal is text, not the day field, so it is skipped.
					if (longDateFormat[i] == 'd' && !IsPartOfLiteralString(longDateFormat, 'd', i))
					{
						indexSeparator = i;
						break;
					}
				}

				// if the day exists with anything after it...
				int indexStart = -1;
				int indexEnd = -1;

				if (indexSeparator < longDateFormat.Length - 1)
				{
					// get the postfix, if there is one.
					for (int i = indexSeparator + 1; i < longDateFormat.Length; i++)
					{
						if (longDateFormat[i] == literalSeparator && indexStart < 0)
						{
							indexStart = i;
						}

						if (longDateFormat[i] == literalSeparator && i > indexStart)
						{
							indexEnd = i;
							break;
						}
					}

					if (indexStart > -1 && indexEnd > -1)
					{
						// day is indeed the first part of the pattern.  this means that
						// there aren't a bunch of symbols between the two text patterns.
						// if there are, just return the desired day.
						if (indexSeparator != indexStart - 1 && indexSeparator != indexEnd + 1)
							return desiredDay;

						string postFix = longDateFormat.Substring(indexStart + 1, indexEnd - indexStart - 1);
						return desiredDay + postFix;
					}
						// try the prefix
					else if (indexStart < 0 && indexEnd < 0)
					{
						// d is at the beginning, nothing to remove;
						if (indexSeparator < 2)
							return desiredDay;

						// find the first instance of the quote from the day backwards.  If there is
						// one, find the next upstream quote.
						for (int i = indexSeparator - 1; i >= 0; i--)
						{
							if (longDateFormat[i] == literalSeparator && indexEnd < 0)
							{
								indexEnd = i;
							}

							if (longDateFormat[i] == literalSeparator && i < indexEnd)
							{
								indexStart = i;
								break;
							}
						}

						if (indexStart > -1 && indexEnd > -1)
						{
							if (indexSeparator != indexStart - 1 && indexSeparator != indexEnd + 1)
								return desiredDay;
							string preFix = longDateFormat.Substring(indexStart + 1, indexEnd - indexStart - 1);
							return preFix + desiredDay;
						}
					}
				}

			
					return desiredDay;
			}
			catch 
			{
				return dayNumber.ToString();
			}

		}

		


		/// <summary>
		/// Quotes are paired in order: first with second, third with fourth, and so on. pos counts
		/// as literal only when it lies strictly between a pair. An unpaired last quote covers
		/// nothing.
		/// </summary>
		internal bool IsPartOfLiteralString(string text, char character, int pos)
		{
			char charliteralSeparator	= '\'';
			int indexStart				= -1;
			int indexEnd				= -1;

			for (int i = 0; i < text.Length; i++)
			{
				if (text[i] == charliteralSeparator && indexStart < 0)
				{
					indexStart			= i;
				}

				if (text[i] == charliteralSeparator && i > indexStart)
				{
					indexEnd			= i;
				}

				if (indexStart > -1 && indexEnd > -1)
				{
					if (indexStart < pos && indexEnd > pos)
					{
						return true;
					}
					indexStart			= -1;
					indexEnd			= -1;
				}
			}

			return false;
		}
		#region ResetProperty Methods

		/// <summary>
		/// Resets the BorderStyleDayOfWeekHeader property to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetBorderStyleDayOfWeekHeader( )
		{
			// The Reset methods set the field directly, skipping the property setters, so there is
			// no validation and no change check. WeekendDisplayStyle reset does not force a
			// recalculation of the first visible day.
			this.borderStyleDayOfWeekHeader = defaultBorderStyleDayOfWeekHeader;
			this.mainElement.DirtyChildElements();
		}

		/// <summary>
		/// Resets the BorderStyleWeekNumber property to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetBorderStyleWeekNumber( )
		{
			this.borderStyleWeekNumber = defaultBorderStyleWeekNumber;
			this.mainElement.DirtyChildElements();
		}

		/// <summary>
		/// Resets the YearDisplayStyle property to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetYearDisplayStyle( )
		{
			this.yearDisplayStyle = defaultYearDisplayStyle;
			this.mainElement.DirtyChildElements();
		}

		/// <summary>
		/// Resets the DayOfWeekHeaderDisplayStyle property to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetDayOfWeekHeaderDisplayStyle( )
		{
			this.dayOfWeekHeaderDisplayStyle = defaultDayOfWeekHeaderDisplayStyle;
			this.mainElement.DirtyChildElements();
		}

		/// <summary>
		/// Resets the DayOfWeekHeadersVisible property to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetDayOfWeekHeadersVisible( )
		{
			this.dayOfWeekHeadersVisible = defaultDayOfWeekHeadersVisible;
			this.mainElement.DirtyChildElements();
		}

		/// <summary>
		/// Resets the ScrollChangeLarge property to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetScrollChangeLarge( )
		{
			this.scrollChangeLarge = defaultScrollChangeLarge;
			this.mainElement.DirtyChildElements();
		}

		/// <summary>
		/// Resets the VisibleWeeks property to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetVisibleWeeks( )
		{
			this.visibleWeeks = defaultVisibleWeeks;
			this.mainElement.DirtyChildElements();
		}

		/// <summary>
		/// Resets the WeekendDisplayStyle property to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetWeekendDisplayStyle( )
		{
			this.weekendDisplayStyle = defaultWeekendDisplayStyle;
			this.mainElement.DirtyChildElements();
		}

		

		/// <summary>
		/// Resets the WeekNumbersVisible property to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetWeekNumbersVisible( )
		{
			this.weekNumbersVisible = defaultWeekNumbersVisible;
			this.mainElement.DirtyChildElements();
		}

		#endregion // ResetProperty Methods

		/// <summary>
		/// Called when the calendarlook property has changed.
		/// </summary>
		/// <param name="sender">The object.</param>
		/// <param name="args">CalendarLookChangedEventArgs</param>
		protected override void OnCalendarLookChanged(object sender, CalendarLookChangedEventArgs args)
		{
			base.OnCalendarLookChanged(sender, args);
			if(args.PropChangeInfo.PropId is PropertyIds)
			{
				PropertyIds propertyId = (PropertyIds)args.PropChangeInfo.PropId;
				switch (propertyId)
				{
					case PropertyIds.ScrollBarLook:
						// The scroll bar look is copied to the vertical scroll bar only when the
						// change has no trigger and the scroll bar exists.
						if ( null == args.PropChangeInfo.Trigger && null != this.vScrollBar )
						{
							this.vScrollBar.ScrollBarLook = this.CalendarLook.ScrollBarLook;
						}
						break;
				}
			}

			this.ControlUIElement.DirtyChildElements(true);
		}

		/// <summary>
		/// Called when the calendarinfo property has changed.
		/// </summary>
		/// <param name="sender">The object.</param>
		/// <param name="args">CalendarInfoChangedEventArgs</param>
		protected override void OnCalendarInfoChanged(object sender, CalendarInfoChangedEventArgs args)
		{
			base.OnCalendarInfoChanged(sender, args);

			if ( null == this.ControlUIElement )
				return;
			

			// Child elements are built if there are none yet, so that the area lookups below can
			// find them.
			if (this.ControlUIElement.ChildElements.Count == 0)
				this.ControlUIElement.VerifyChildElements();

            UIElement elem = null;
			if ( this.IsAppointmentGroupingInEffect )
				elem = this.ControlUIElement.GetDescendant( typeof( OwnerAreaUIElement ) );
			else
				elem = this.ControlUIElement.GetDescendant(typeof(MonthAreaUIElement));
			// Without a month area or owner area there is nothing to update, and every property
			// change is ignored.
			if (elem == null)
				return;
            

			switch ((PropertyIds)args.PropChangeInfo.PropId)
			{
				case PropertyIds.Appointments:
				case PropertyIds.Notes:
				case PropertyIds.Holidays:
					this.ControlUIElement.DirtyChildElements();
					break;
				case PropertyIds.Day:
					break;
				case PropertyIds.DaysOfWeek:
					// Changing which weekdays are visible can move the row start. The first
					// visible day is recomputed and becomes the new thumb anchor.
					this.recalcFirstVisibleDay = true;
					// recalc the first visible day
					this.FirstScrollDate = this.GetFirstVisibleDayAsDateTime();
					this.ControlUIElement.DirtyChildElements(true);
					break;
				case PropertyIds.DaysOfMonth:
				case PropertyIds.DaysOfYear:
				case PropertyIds.YearsList:
					Day changedDay = (Day)args.PropChangeInfo.FindSource(typeof(Day));
					// With no specific source day, the whole area is redrawn. Otherwise only that
					// day's element is redrawn, if it is on screen.
					if (changedDay == null)
					{
						elem.DirtyChildElements(true);
					}
					else
					{
						DayUIElement changedDayElement = this.FindDayUIElement(changedDay.Date);
						if (changedDayElement != null)
						{
							changedDayElement.DirtyChildElements(true);
						}
					}

					break;
				case PropertyIds.Appearances:
					this.ControlUIElement.DirtyChildElements();
					break;
				// A new first day of week moves the row start. The first visible day and the thumb
				// anchor are rebuilt in the same way.
				case PropertyIds.FirstDayOfWeek:
					this.recalcFirstVisibleDay = true;
					this.FirstScrollDate = GetFirstVisibleDayAsDateTime();
					this.ControlUIElement.DirtyChildElements(true);
					break;
				case PropertyIds.MaxSelectedDays:
					this.ControlUIElement.DirtyChildElements();
					break;
				case PropertyIds.SelectedDays:
					elem.DirtyChildElements(true);
					break;
				case PropertyIds.SelectedAppointments:
				case PropertyIds.SelectedNotes:
				case PropertyIds.SelectedHolidays:
					this.ControlUIElement.DirtyChildElements(true);
					break;
				case PropertyIds.SelectTypeDay:
					this.ResetSelectionStrategyDay();
					break;
				case PropertyIds.SelectTypeActivity:
					this.ResetSelectionStrategyActivity();
					break;
				case PropertyIds.ActiveDay:
					// The old and new active days are both redrawn. If the new day is not on
					// screen, the view scrolls to it.
					DayUIElement dayUIElement = FindDayUIElement(this.previousActiveDay);
					if (dayUIElement != null)
					{
						dayUIElement.DirtyChildElements( );
					}
					dayUIElement = FindDayUIElement(this.CalendarInfo.ActiveDay.Date);
					if (dayUIElement != null)
					{
						dayUIElement.DirtyChildElements( );
					}
					// Scroll to the active day if it is not visible already
					// 
					else
						this.ScrollDayIntoView(this.CalendarInfo.ActiveDay.Date);
					
					// The new date is remembered so the next change can redraw this day as the
					// previous one.
					this.previousActiveDay = this.CalendarInfo.ActiveDay.Date;
					break;
				case PropertyIds.MonthsOfYear:
				case PropertyIds.WeeksOfYear:
					this.ControlUIElement.DirtyChildElements();
					break;
				default:
					this.ControlUIElement.DirtyChildElements();
					break;
			}
		}
		

		/// <summary>
		/// Called when scrollvalue is changed.
		/// </summary>
		/// <param name="sender">The object.</param>
		/// <param name="args">ScrollEventArgs</param>
		protected override void OnScrollValueChanged(object sender, System.EventArgs args)
		{
			// A scroll that was rejected by range checks or cancelled by BeforeScroll has already
			// moved the thumb. The thumb is snapped back to the value saved before the move, and
			// the flag is cleared so the next change is handled normally.
			if (this.scrollActionCanceled)
			{
				this.vScrollBar.Value = this.lastScrollValue;
				this.scrollActionCanceled = false;
				return;
			}
			
			DateTime dateTime = this.FirstScrollDate;
			// The week offset is rebuilt from the thumb alone. For example, Value 60 with midpoint
			// 54 gives push 6, so the tip shows FirstScrollDate + 42 days. Value 50 gives
			// FirstScrollDate - 28 days.
			int min = (this.vScrollBar.Maximum - this.vScrollBar.Minimum) / 2;
			int push = Math.Abs(this.vScrollBar.Value - min);
			if (this.vScrollBar.Value > min)
			{
				dateTime = dateTime.AddDays(push * 7);
			}
			else if (this.vScrollBar.Value < min)
			{
				dateTime = dateTime.Subtract(TimeSpan.FromDays(push * 7));
			}

			try
			{
				scrollTip.ToolTipText = dateTime.ToString("d");
			}
			catch
			{
				scrollTip.ToolTipText = dateTime.ToString();
			}
		}

		/// <summary>
		/// Called when a scroll occurs from the vscrollbar.
		/// </summary>
		/// <param name="sender">The object.</param>
		/// <param name="args">ScrollEventArgs</param>
		protected override void OnInternalScroll(object sender, ScrollEventArgs args)
		{
			#region Logic before calculating the new first visible day
			// Every event type that can move the view asks BeforeScroll first. EndScroll is left
			// out, so it can never be cancelled.
			switch (args.Type)
			{
				case ScrollEventType.ThumbTrack:
				case ScrollEventType.Last:
				case ScrollEventType.First:
				case ScrollEventType.LargeDecrement:
				case ScrollEventType.LargeIncrement:
				case ScrollEventType.SmallDecrement:
				case ScrollEventType.SmallIncrement:
				case ScrollEventType.ThumbPosition:
                    BeforeScrollEventArgs scrollArgs = new BeforeScrollEventArgs(this, args.Type);

					this.OnBeforeScroll(scrollArgs);
					if (scrollArgs.Cancel)
					{
						this.scrollActionCanceled = true;
						return;
					}
					// A previous cancellation must not leak into this scroll.
					this.scrollActionCanceled = false; break;
			}
			#endregion  // Logic before calculating the new first visible day

			int weeks = 0;
			bool backward = false;

			#region Determine new first visible day
			switch (args.Type)
			{
				case ScrollEventType.First:
					weeks = this.vScrollBar.Value - this.vScrollBar.Minimum;
					backward = true;
					break;
				case ScrollEventType.Last:
					weeks = this.vScrollBar.Maximum - this.vScrollBar.Value;
					backward = false;
					break;
				case ScrollEventType.SmallIncrement:
					weeks = this.ScrollChangeSmall;
					backward = false;
					break;
				case ScrollEventType.SmallDecrement:
					weeks = this.ScrollChangeSmall;
					backward = true;
					break;
				case ScrollEventType.LargeDecrement:
					weeks = this.ScrollChangeLarge;
					backward = true;
					break;
				case ScrollEventType.LargeIncrement:
					weeks = this.ScrollChangeLarge;
					backward = false;
					break;
				case ScrollEventType.ThumbPosition:
				{
					// The middle of the scroll bar corresponds to the FirstScrollDate; each step
					// away from the middle is one week.
					//
					DateTime toolTipDate = this.FirstScrollDate;
					// This is the same mapping as the tool tip: the middle is FirstScrollDate, and
					// each step away from it is seven days. Value 57 with middle 54 gives
					// FirstScrollDate + 21 days.
					int middle = (this.vScrollBar.Maximum - this.vScrollBar.Minimum) / 2;
					int diff = Math.Abs(this.vScrollBar.Value - middle) ;
			

					if (this.vScrollBar.Value > middle)
					{
						toolTipDate = toolTipDate.AddDays(diff * 7);
					}
					else if (this.vScrollBar.Value < middle)
					{
						toolTipDate = toolTipDate.Subtract(TimeSpan.FromDays(diff * 7));
					}

					// If the thumb date lies inside MinDate..MaxDate, it becomes the first visible
					// day as is. There is no recalculation from the active day.
					if (toolTipDate >= this.CalendarInfo.MinDate && toolTipDate <= this.CalendarInfo.MaxDate)
					{
						this.InternalSetFirstVisibleDay(toolTipDate);
						this.recalcFirstVisibleDay = false;
						this.ControlUIElement.DirtyChildElements(true);					
					}
					else
					{
						DateTime date = DateTime.Today;
                        // Use GetFirstVisibleDateInWeekFromDate so we always show the
						// first visible weeek if it's partially visible.
						//
						if (toolTipDate > this.CalendarInfo.MaxDate)
						{
							date = GetFirstVisibleDateInWeekFromDate(this.CalendarInfo.MaxDate);
						}
						if (toolTipDate < this.CalendarInfo.MinDate)
						{
							date = GetFirstVisibleDateInWeekFromDate(this.CalendarInfo.MinDate);
						}

						this.InternalSetFirstVisibleDay( date );
						// The thumb is moved to match the clamped date. NewValue is then set so
						// the scroll bar does not jump back to the position the user dragged to.
						this.SetThumbPositionFromDate( date );

						args.NewValue = this.vScrollBar.Value;
						this.mainElement.DirtyChildElements();
					}
					
					break;
				}
				case ScrollEventType.ThumbTrack:
				{
					DateTime toolTipDate = this.FirstScrollDate;
					int middle = (this.vScrollBar.Maximum - this.vScrollBar.Minimum) / 2;
					int diff = Math.Abs(this.vScrollBar.Value - middle) ;
			

					if (this.vScrollBar.Value > middle)
					{
						toolTipDate = toolTipDate.AddDays(diff * 7);
					}
					else if (this.vScrollBar.Value < middle)
					{
						toolTipDate = toolTipDate.Subtract(TimeSpan.FromDays(diff * 7));
					}
					this.scrollTip.ToolTipText = toolTipDate.ToString("d");
					// While dragging, the date tip follows the cursor.
					Point newPoint = System.Windows.Forms.Cursor.Position;
					// The tip is shifted 100 pixels left only when that still leaves X positive. A
					// cursor near the left edge keeps its own X.
					if (newPoint.X > 100)
					{
						newPoint.X = newPoint.X  - 100;
					}

					this.scrollTip.BackColor = SystemColors.Info;
					// A date outside MinDate..MaxDate is shown in grey text. This signals that
					// releasing the thumb there will be clamped.
					if (toolTipDate < this.CalendarInfo.MinDate || toolTipDate > this.CalendarInfo.MaxDate)
					{
						this.scrollTip.ForeColor = SystemColors.GrayText;
					}
					else
					{
						this.scrollTip.ForeColor = SystemColors.InfoText;
					}
					// Show is called only on the first ThumbTrack of a drag. Later track events
					// just update the text and colours. The EndScroll branch hides the tip and
					// clears the flag.
					if (!this.isDraggingScrollThumb)
						this.scrollTip.Show(newPoint);
					this.isDraggingScrollThumb = true;
					break;
				}
				case ScrollEventType.EndScroll:
				{
					// hide the scrolltip
					if (this.isDraggingScrollThumb)
					{
						this.scrollTip.Hide();
						this.isDraggingScrollThumb = false;
					}
					break;
				}
			}
			#endregion  // Determine new first visible day

			#region Scroll control
			switch (args.Type)
			{
				case ScrollEventType.First:
				case ScrollEventType.Last:
				{
					#region Scroll control
					// For First and Last the week count is taken from dates, not from the thumb.
					// It measures how far the current first visible day is from the earliest or
					// latest reachable week start, after clamping to MinDate or MaxDate.
					DateTime firstVisibleDay	= this.GetFirstVisibleDayAsDateTime();
					DateTime limit				= DateTime.Today;
					TimeSpan diff				= new TimeSpan(7,0,0,0,0);
					if (args.Type == ScrollEventType.First)
					{
						limit					= this.GetEarliestThumbDate();
						if (limit < this.CalendarInfo.MinDate)
							limit				= this.CalendarInfo.MinDate;
						limit					= this.GetFirstVisibleDateInWeekFromDate(limit);
						diff					= firstVisibleDay.Subtract(limit);
					}
					if (args.Type == ScrollEventType.Last)
					{
						limit					= this.GetLatestThumbDate();
						if (limit > this.CalendarInfo.MaxDate)
							limit				= this.CalendarInfo.MaxDate;
						limit					= this.GetFirstVisibleDateInWeekFromDate(limit);
						diff					= limit.Subtract(firstVisibleDay);
					}
					// Integer division drops any part week. For example, a 20-day gap scrolls 2
					// weeks.
					weeks						= diff.Days / 7;
					// fireEvents is false here because BeforeScroll was already raised at the top
					// of this method, and AfterScroll is raised below.
					this.ScrollControl(weeks, backward, args.Type, false);
					break;
					#endregion  // Scroll control
				}
				case ScrollEventType.SmallDecrement:
				case ScrollEventType.SmallIncrement:
				case ScrollEventType.LargeDecrement:
				case ScrollEventType.LargeIncrement:
					this.ScrollControl(weeks, backward, args.Type, false);
					break;
			}
			#endregion  // Scroll control

			// AfterScroll is raised only for a scroll that was not cancelled and is not the
			// closing EndScroll. Otherwise the flag is reset and NewValue is synced to the real
			// thumb value.
			if (!this.scrollActionCanceled && args.Type != ScrollEventType.EndScroll)
			{
				AfterScrollEventArgs new_args = new AfterScrollEventArgs(this, args.Type);
				this.OnAfterScroll(new_args);
			}
			// restore the state
			else
			{
				this.scrollActionCanceled = false;
				args.NewValue = this.vScrollBar.Value;
			}
		}

		
		/// <summary>
		/// Returns the generic dayofweekheaderarectangle
		/// </summary>
		/// <returns></returns>
		protected internal override Rectangle GetGenericDayOfWeekHeaderRect()
		{
			return new Rectangle(0, 0, this.Width, this.GetRequiredDayOfWeekHeaderHeight());
		}

		/// <summary>
		/// This method returns the height necessary to display the largest day of week header
		/// rectangle, but does not actually determine the width.
		/// </summary>
		/// <returns></returns>
		protected internal override int GetRequiredDayOfWeekHeaderHeight()
		{
			int maxHeight = 0;
			int pictureHeight = 0;
			AppearanceData tempAppData = new AppearanceData();
			AppearancePropFlags requestedProps = (AppearancePropFlags)0;
            // Only font properties are requested, because only text height matters here.
            requestedProps = AppearancePropFlags.FontData | AppearancePropFlags.FontName | AppearancePropFlags.FontSize | 
				AppearancePropFlags.FontSizeDelta | AppearancePropFlags.FontBold | AppearancePropFlags.FontItalic | 
				AppearancePropFlags.FontStrikeout | AppearancePropFlags.FontUnderline;


			for(int i = 0; i < UltraSchedCellUIElementBase.NumDaysInWeek; i++)
			{
				DayOfWeek day = base.CalendarInfo.DaysOfWeek[(DayOfWeekEnum)i];

				// need to resolve the text
				this.ResolveDayOfWeekHeaderAppearance(ref day, ref tempAppData, ref requestedProps);

				if (tempAppData.FontData.SizeInPoints > maxHeight)
				{
					Size size = MeasureString(day.LongDescriptionResolved, day);
					maxHeight = size.Height;
				}

				// An image on a header counts toward the height when it is taller than the text.
				if (tempAppData.HasPropertyBeenSet(AppearancePropFlags.Image))
				{
					Image picture = (Image)tempAppData.Image;
					if (picture != null && picture.Height > pictureHeight)
						pictureHeight = picture.Height;
				}
			}
			int maxCellHeight = Math.Max(maxHeight, pictureHeight);
			if (maxCellHeight > 0)
			{
				// Padding is added only to heights under 20 pixels. Taller headers are returned as
				// measured.
				if (maxCellHeight < 20)
					maxCellHeight += UltraMonthViewSingleBase.headerPadding;
				return maxCellHeight;
			}
			// When neither text nor an image produced a height, the header height comes from
			// measuring a sample string in the control font.
			maxCellHeight = MeasureString("Wj", this).Height;
			if (maxCellHeight < 20)
				maxCellHeight += UltraMonthViewSingleBase.headerPadding;
			return maxCellHeight;
		}

		/// <summary>
		/// Returns the width of the week number area.
		/// </summary>
		/// <returns></returns>
		protected internal override int GetPreWeekAreaWidth()
		{
			if (!this.WeekNumbersVisible)
				return 0;
			Graphics graphics = this.GetCachedGraphics();
			// The week number column is as wide as two 'W' characters in the control font. It is 0
			// when week numbers are hidden.
			int width = graphics.MeasureString("WW", this.Font).ToSize().Width;
			// The cached Graphics is released right after the measurement.
			this.ReleaseCachedGraphics(graphics);
			return width;

		}
        

		/// <summary>
		/// Indicates whether the key is mapped or not.
		/// </summary>
		/// <param name="keyData">The keyboard key being tested.</param>
		/// <returns>An indication to the caller if the key is mapped or not.</returns>
		protected internal override bool IsKeyMapped(Keys keyData)
		{
			return this.KeyActionMappings.IsKeyMapped(keyData, (Int64)this.CurrentState);
		}
		#endregion

		#endregion
	}
}
