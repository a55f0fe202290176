using System;
using System.IO;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Win;

using Infragistics.Win.UltraWinSchedule.MonthViewSingle;
using Infragistics.Win.UltraWinSchedule.WeekView;

using DayUIElement = Infragistics.Win.UltraWinSchedule.WeekView.DayUIElement;
using WeekAreaUIElement = Infragistics.Win.UltraWinSchedule.WeekView.WeekAreaUIElement;
using KeyActionMappings = Infragistics.Win.UltraWinSchedule.WeekView.KeyActionMappings;

namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>
	/// Represents an <see cref="UltraMonthViewSingle"/> control that should display a week at a time.
	/// </summary>
	/// <remarks>
	/// <para class="body">The <b>UltraWeekView</b> allows the user to view the days, appointments and notes of a <see cref="Week"/> at once.</para>
	/// <para class="body">Each day is shown in its own cell and if there are grouping calendar infos to display they are displayed adjacent to the days area for the week.</para>
	/// <seealso cref="UltraMonthViewSingle"/>
	/// </remarks>
	[DefaultProperty( "Name" )]
	[DefaultEvent( "Click" )]
	[LicenseProvider(typeof(UltraLicenseProvider))]
	[UltraLicense("UltraWeekView")]
	[Designer(typeof(UltraControlDesigner))]
	[ToolboxBitmap(typeof(UltraWeekView))]
	public class UltraWeekView : UltraMonthViewSingleBase, IUltraLicensedComponent
	{
		#region Constants

		private const UIElementBorderStyle defaultBorderStyleDayHeader = UIElementBorderStyle.Default;
		private const int defaultScrollChangeLarge = 1;
		private const AppearancePropFlags flagsClearedAfterDayResolve = (AppearancePropFlags)0x3E00008;

		#endregion // Constants

		#region Member Variables
		
		private UIElementBorderStyle				borderStyleDayHeader = defaultBorderStyleDayHeader;
		
		private UIElement							mainElement = null;
		
		private Infragistics.Win.UltraWinSchedule.Week			week = null;
		private int								scrollChangeLarge = defaultScrollChangeLarge;
		private DateTime							scrollDate = new DateTime();

		private Infragistics.Win.UltraWinSchedule.WeekView.KeyActionMappings	keyActionMappings = null;

		#endregion // Member Variables

		#region Constructor
	
		/// <summary>
		/// Initializes a new instance of the <see cref="UltraWeekView"/> class.
		/// </summary>
		public UltraWeekView() : base()
		{
			// validate the license
			//
			try
			{
				// A missing license file is ignored, which leaves license null. Other licensing
				// exceptions still propagate out of the constructor.
				this.license = LicenseManager.Validate(typeof(UltraWeekView), this ) as UltraLicense;
			}
				// we don't need to actually do anything on the exception
				//
			catch (FileNotFoundException) {}

			this.mainElement = new UltraWeekViewUIElement(this);
			// The default size is 300 x 225 pixels.
			this.SetBoundsCore(0, 0, 300, 225, BoundsSpecified.All);
		}

		#endregion // Constructor

		#region About

		/// <summary>
		/// Displays the About dialog at design time.
		/// </summary>
		[ Editor( typeof( AboutDialogEditor ), typeof( UITypeEditor ) ) ]
		[ DesignOnly( true ) ]
		[ LocalizedDescription("LD_UltraWeekView_P_About") ]
		[ LocalizedCategory("LC_Design") ]
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[ ParenthesizePropertyName( true ) ]
		public object About
		{
			get
			{
				return null;
			}
		}

		#endregion // About

		#region IUltraLicensedComponent

		UltraLicense IUltraLicensedComponent.License
		{
			get
			{
				return this.license;
			}
		}

		#endregion // IUltraLicensedComponent

		#region Base Overrides
	
		/// <summary>
		/// Gets the <see cref="UltraWeekViewUIElement"/> object that represents the root <see cref="UIElement"/> of the control.
		/// </summary>
		protected override ControlUIElementBase ControlUIElement
		{
			get
			{
				return (UltraWeekViewUIElement)this.mainElement;
			}
		}

		/// <summary>
		/// Invoked when the <see cref="UltraMonthViewSingleBase.CalendarLook">CalendarLook</see> property changes.
		/// </summary>
		/// <param name="sender">The source of the event</param>
		/// <param name="args">A <see cref="CalendarLookChangedEventArgs"/> that contains the event data.</param>
		protected override void OnCalendarLookChanged(object sender, CalendarLookChangedEventArgs args)
		{
			base.OnCalendarLookChanged(sender, args);

			if ( args.PropChangeInfo.PropId is PropertyIds )
			{
				PropertyIds propId = (PropertyIds)args.PropChangeInfo.PropId;
				switch ( propId )
				{
					case PropertyIds.ScrollBarLook:
						// The scroll bar copies ScrollBarLook only when the change was made on the
						// look itself; a null Trigger marks a direct change rather than one coming
						// from a nested object.
						if ( args.PropChangeInfo.Trigger == null )
						{
							if ( this.vScrollBar != null )
								this.vScrollBar.ScrollBarLook = this.CalendarLook.ScrollBarLook;
						}
						break;
				}
			}
											
			this.DirtyControlChildElements( true );
		}

		/// <summary>
		/// Invoked when the <see cref="UltraMonthViewSingleBase.CalendarInfo">CalendarInfo</see> property changes
		/// </summary>
		/// <param name="sender">The source of the event</param>
		/// <param name="args">A <see cref="CalendarInfoChangedEventArgs"/> that contains the event data.</param>
		protected override void OnCalendarInfoChanged(object sender, CalendarInfoChangedEventArgs args)
		{
			base.OnCalendarInfoChanged(sender, args);

            // The element tree may not have been built yet. Building it here lets GetDescendant
            // find the week area or owner area below.
            if (this.ControlUIElement.ChildElements.Count == 0)
                this.ControlUIElement.VerifyChildElements();

			// With appointment grouping in effect the days sit under the owner area rather than
			// directly under the week area, so a different element is dirtied.
			UIElement weekAreaElem = ( this.IsAppointmentGroupingInEffect ) ? 
				this.ControlUIElement.GetDescendant( typeof( Infragistics.Win.UltraWinSchedule.MonthViewSingle.OwnerAreaUIElement ) ) :
				this.ControlUIElement.GetDescendant( typeof( WeekAreaUIElement ) );

			// When neither area exists there is nothing drawn to refresh. No case below runs,
			// including the ActiveDay bookkeeping.
			if ( weekAreaElem == null )
				return;

			switch ( (PropertyIds)args.PropChangeInfo.PropId )
			{
				case PropertyIds.Appointments:
				case PropertyIds.Holidays:
				case PropertyIds.Notes:
				{
					weekAreaElem.DirtyChildElements( true );
					break;
				}
				case PropertyIds.DaysOfWeek:
				{
					// A change to the days of the week or the first day of the week moves the
					// first visible date. The scroll anchor is re-taken before the redraw so the
					// thumb midpoint matches it.
					this.FirstScrollDate = this.GetFirstVisibleDayAsDateTime( );
					this.ControlUIElement.DirtyChildElements( true );

					break;
				}
				case PropertyIds.DaysOfMonth:
				case PropertyIds.DaysOfYear:
				case PropertyIds.YearsList:
				{
					Day changedDay = null;
					// When the change came from a single Day, only that day's cell is refreshed.
					// If the day is not drawn in the current week, nothing is refreshed.
					changedDay = (Day)args.PropChangeInfo.FindSource( typeof( Day ) );
					if ( changedDay != null )
					{
						DayUIElement changedDayUIElement = FindDayUIElement( changedDay.Date );
						if ( changedDayUIElement == null )
							break;
					
						changedDayUIElement.DirtyChildElements( true );
					}
					else
					{
						weekAreaElem.DirtyChildElements( true );
					}
					break;
				}
				case PropertyIds.Appearances:
				case PropertyIds.MonthsOfYear:
				case PropertyIds.WeeksOfYear:
				{
					// Only dirty the control's child elements (as opposed
					// to everything).
					this.ControlUIElement.DirtyChildElements( );
					break;
				}
				case PropertyIds.FirstDayOfWeek:
				{
					this.FirstScrollDate = this.GetFirstVisibleDayAsDateTime( );
					this.ControlUIElement.DirtyChildElements( true );

					break;
				}
				case PropertyIds.SelectedDays:
				{
					weekAreaElem.DirtyChildElements( );
					break;
				}
				case PropertyIds.MaxSelectedDays:
				{
					// Only dirty the control's child elements (as opposed
					// to everything).
					this.ControlUIElement.DirtyChildElements( );
					break;
				}
				case PropertyIds.SelectedAppointments:
				case PropertyIds.SelectedHolidays:
				case PropertyIds.SelectedNotes:
				{
					this.ControlUIElement.DirtyChildElements( true );
					break;
				}
				case PropertyIds.SelectTypeDay:
				{
					this.ResetSelectionStrategyDay();
					break;
				}
				case PropertyIds.SelectTypeActivity:
				{
					this.ResetSelectionStrategyActivity();
					break;
				}
				case PropertyIds.ActiveDay:
				{
					// Set the visible week if necessary
					//
					DayUIElement dayUIElementForActiveDay = this.FindDayUIElement( this.CalendarInfo.ActiveDay.Date );

					// Don't scroll the active day until it actually has
					// been drawn. We need to do this because the active
					// date might be out of range at this point
					if ( dayUIElementForActiveDay != null && weekAreaElem != null )
						weekAreaElem.DirtyChildElements( true );
					else
						this.ScrollDayIntoView( this.CalendarInfo.ActiveDay.Date );
					
					// Remembered so that OnCalendarInfoAttach can tell whether a newly attached
					// info has a different active day.
					this.previousActiveDay = this.CalendarInfo.ActiveDay.Date;

					break;
				}
				default:
				{
					this.ControlUIElement.DirtyChildElements( );
					break;
				}
			}
		}

		/// <summary>
		/// Invoked when the <see cref="UltraMonthViewSingleBase.CalendarInfo">CalendarInfo</see> property changes
		/// </summary>
		/// <param name="newInfo">The <see cref="UltraCalendarInfo"/> to attach.</param>
		/// <param name="oldInfo">The original <see cref="UltraCalendarInfo"/> that was attached to the control.</param>
		protected override void OnCalendarInfoAttach(UltraCalendarInfo newInfo, UltraCalendarInfo oldInfo)
		{
			if ( null != newInfo )
			{
				// The visible week is moved to the new info's active day only when that day
				// differs from the last one seen. This happens before base attach, and the new
				// week must be within the new info's MinDate..MaxDate or the setter throws.
				DateTime prevActDay = this.previousActiveDay;
				
				if ( prevActDay != newInfo.ActiveDay.Date )
				{
					// Set visible week
					this.VisibleWeek = newInfo.GetWeek( newInfo.ActiveDay.Date );
				}
			}

			base.OnCalendarInfoAttach( newInfo, oldInfo );
		}		

		/// <summary>
		/// Returns a number have been increased to force the year header to the side when the calendar data is displayed vertically.
		/// </summary>
		protected internal override int DayNumberHeightPadding 
		{
			get 
			{
				// Outside the Standard view style the padding is fixed at 1. The Standard style
				// keeps the base value.
				return ViewStyle.Standard == this.CalendarLook.ViewStyle ? base.DayNumberHeightPadding : 1;
			}
		}

		#region ShowSymbolCharacters

		internal override bool ShowSymbolCharacters
		{ 
			get
			{
				return true;
			}
		}

		#endregion // ShowSymbolCharacters

		#region GetFirstVisibleDateInWeekFromDate

		/// <summary>
		/// Returns the first visible date of the week that contains the specified date.
		/// </summary>
		/// <param name="date">The date whose week is examined.</param>
		/// <returns>The first visible date in the week of the specified date.</returns>
		protected internal override DateTime GetFirstVisibleDateInWeekFromDate( DateTime date )
		{
			DayOfWeek firstVisibleDay = this.GetFirstVisibleDay( );

			if ( firstVisibleDay == null )
				return date;

			// A first visible day of Saturday or Sunday is replaced by the next visible day after
			// Sunday, so a week never starts on a weekend day here.
			if ( firstVisibleDay.DayOfTheWeek == DayOfWeekEnum.Saturday || firstVisibleDay.DayOfTheWeek == DayOfWeekEnum.Sunday )
				firstVisibleDay = this.GetNextVisibleDay( DayOfWeekEnum.Sunday );

			TimeSpan oneDay = new TimeSpan( 1, 0, 0, 0, 0 );
			// Walks back at most 6 days to the first visible weekday. If no date in the 7-day
			// window matches, the result ends up 7 days before the input.
			for ( int i = 0; i < 7; i++ )
			{
				if ( (int)date.DayOfWeek == (int)firstVisibleDay.DayOfTheWeek )
					break;

				date = date.Subtract( oneDay );
			}

			return date;
		}

		#endregion // GetFirstVisibleDateInWeekFromDate

		#region IsScrollDateWithinRange

		/// <summary>
		/// Returns whether scrolling to the week of the specified date stays within the min and max dates.
		/// </summary>
		/// <param name="date">The date to check.</param>
		/// <param name="backward">Whether the control is scrolling backward.</param>
		/// <returns>True if the date can be scrolled to.</returns>
		protected override bool IsScrollDateWithinRange( DateTime date, bool backward )
		{
			// Backward scrolling is allowed while the target week starts no earlier than the week
			// containing MinDate.
			if ( backward )
			{
				DateTime firstDate = this.GetFirstVisibleDateInWeekFromDate( date );

				if ( firstDate < this.GetFirstVisibleDateInWeekFromDate( this.CalendarInfo.MinDate ) )
					return false;

				return true;
			}

			// Forward scrolling checks the week after the target. It is allowed only if that week
			// starts no later than the week containing MaxDate.
			DateTime nextWeekDate = this.GetFirstVisibleDateInWeekFromDate( date );
			nextWeekDate = nextWeekDate.AddDays( 7 );

			if ( nextWeekDate > this.GetFirstVisibleDateInWeekFromDate( this.CalendarInfo.MaxDate ) )
				return false;

			return true;
		}

		#endregion // IsScrollDateWithinRange
	
		#endregion // Base Overrides
	
		#region Methods

		#region Properties

		#region Externally exposed

		#region ScrollChangeLarge

		/// <summary>
		/// Specifies how large a step can be.
		/// </summary>
		/// <remarks>
		/// <para class="body">ScrollChangeLarge represents the number of weeks the calendar will scroll when the user selects the empty space between the slider and the ScrollBarLargeIncrement or ScrollBarLargeDecrement. ScrollChangeLarge must be set to a value greater than 0.</para>
		/// </remarks>
		/// <exception cref="ArgumentOutOfRangeException">ScrollChangeLarge must be greater than 0.</exception>
		[LocalizedDescription("LD_UltraWeekView_P_ScrollChangeLarge")]
		[LocalizedCategory("LC_Behavior")]
		public override int ScrollChangeLarge
		{
			get
			{
				return this.scrollChangeLarge;
			}
			set 
			{
				// Values below 1 are rejected. The scroll bar is updated immediately, so
				// vScrollBar must already exist when this is set.
				if ( value < 1 || value > Int32.MaxValue )
					throw new ArgumentOutOfRangeException( SR.GetString("LE_ArgumentOutOfRangeException_109") );
			
				this.scrollChangeLarge = value;
				this.vScrollBar.LargeChange = this.scrollChangeLarge;
			}
		}

		#endregion

		#region BorderStyleDayHeader

		/// <summary>
		/// Specifies the default border style for the 'day' header.
		/// </summary>
		/// <remarks>
		/// <para class="body">This property determines the 3D effect for the days of the week row.</para>
		/// <para class="note"><b>Note:</b> To control the border style for the day of month headings, use the <see cref="UltraMonthViewSingleBase.DayHeaderBorderStyle"/> property.</para>
		/// </remarks>
		[LocalizedDescription("LD_UltraWeekView_P_BorderStyleDayHeader")]		
		[LocalizedCategory("LC_Appearance")]
		public UIElementBorderStyle BorderStyleDayHeader
		{
			get { return this.borderStyleDayHeader;	}
			set	
			{
				// Values outside the defined UIElementBorderStyle members are rejected before
				// anything is stored.
				if (!Enum.IsDefined(typeof(UIElementBorderStyle), value))
					throw new ArgumentOutOfRangeException( SR.GetString("LE_ArgumentOutOfRangeException_108") );
				
				this.borderStyleDayHeader = value;
				this.DirtyControlChildElements( true );
			}
		}

		#endregion // BorderStyleDayHeader

		#region KeyActionMappings
		
		/// <summary>
		/// Instance of <see cref="KeyActionMappings"/>.
		/// </summary>
		[ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public KeyActionMappings KeyActionMappings
		{
			get
			{
				if ( this.keyActionMappings == null )
					this.keyActionMappings = new KeyActionMappings( );

				return this.keyActionMappings;
			}
		}

		#endregion KeyActionMappings

		#region FirstVisibleDay
		
		/// <summary>
		/// Gets the first visible <see cref="Day"/> in the <see cref="UltraMonthViewSingleBase">calendar</see>.
		/// </summary>
		[ Browsable( false ) ]
		public override Day FirstVisibleDay
		{
			get
			{
				DateTime dt = this.GetFirstVisibleDayAsDateTime( );
				return this.CalendarInfo.GetDay( dt, true );
			}
		}

		#endregion FirstVisibleDay

		#region UIElement

		/// <summary>
		/// <see cref="UltraWeekViewUIElement"/> instance for the control that represents its UI.
		/// </summary>
		[ LocalizedDescription("LD_UltraWeekView_P_UIElement"), LocalizedCategory("LC_Data"), 
		DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden), Browsable( false ) ]
		public UltraWeekViewUIElement UIElement
		{
			get
			{
				return this.ControlUIElement as UltraWeekViewUIElement;
			}
		}

		#endregion // UIElement
		
		#region DisplayRectangle

		/// <summary>
		/// Gets the bounding rectangle for the control.
		/// </summary>
		/// <value>The bounding rectangle for the control.</value>
		[ LocalizedDescription("LD_UltraWeekView_P_DisplayRectangle"), LocalizedCategory( "LC_Data" ) ]
		public override Rectangle DisplayRectangle
		{
			get
			{				
				if ( this.IsAppointmentGroupingInEffect )
				{
					OwnerAreaUIElement elem = this.ControlUIElement.GetDescendant( typeof( OwnerAreaUIElement ) ) as OwnerAreaUIElement;

					if ( elem != null )
					{
						Rectangle rect = elem.RectInsideBorders;

						// Subtract the horizontal scroll bar height since the owner area
						// always leaves room for it.
						//
						if ( this.ShouldDisplayHorizontalScrollBar )
							rect.Height -= SystemInformation.HorizontalScrollBarHeight;
						
						return rect;
					}
				}
				
				WeekAreaUIElement weekAreaElem = this.ControlUIElement.GetDescendant( typeof( WeekAreaUIElement ) ) as WeekAreaUIElement;

				// An empty rectangle is returned before the elements exist.
				if ( weekAreaElem == null ) 
					return new Rectangle( 0, 0, 0, 0 ); 

				return weekAreaElem.Rect;
			}
		}

		#endregion // DisplayRectangle
	
		#region VisibleWeek

		/// <summary>
		/// Determines what week is displayed in the week view.
		/// </summary>
		/// <value>A <see cref="Week"/> instance.</value>
		/// <exception cref="ArgumentOutOfRangeException">Value must be within <see cref="UltraCalendarInfo.MinDate"/> and <see cref="UltraCalendarInfo.MaxDate"/>.</exception>
		/// <remarks>
		/// <para class="body">This week must be within the min and max dates.</para>
		/// </remarks>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Week VisibleWeek
		{			
			get
			{	
				if ( null == this.week )
				{
					// When the active day is a Sunday and weeks start on Sunday, the week taken is
					// the one containing the date 7 days earlier, not the active day's own week.
					// The week is computed lazily and cached until the setter replaces it.
					if ( null != this.CalendarInfo.ActiveDay
						&& DayOfWeekEnum.Sunday == this.CalendarInfo.ActiveDay.DayOfWeek.DayOfTheWeek
						&& DayOfWeekEnum.Sunday == this.CalendarInfo.FirstDayOfWeekResolved )
					{
						DateTime date = this.CalendarInfo.ActiveDay.Date;
						date = date.AddDays(-7);
						this.week = this.CalendarInfo.GetWeek( date );
					}
					else
						this.week = this.CalendarInfo.GetWeek( this.CalendarInfo.ActiveDay.Date );    
				}

				return this.week;
			}
			set
			{	
				// If the week instance hasn't changed, don't dirty everything.
				//
				if ( this.week != value )
				{
					// The whole week, from its first to its last date, must lie within
					// MinDate..MaxDate, or the setter throws and nothing changes.
					if ( ! this.IsWeekInAllowableRange( value ) )
						throw new ArgumentOutOfRangeException( SR.GetString("LE_ArgumentOutOfRangeException_107") );

					this.week = value;

					this.DirtyControlChildElements( true );
				}
			}
		}

		#endregion // VisibleWeek

		#endregion // Externally exposed

		#region Not Externally exposed

		#region StateHelper command properties

		#region CurrentState

		/// <summary>
		/// Gets the current state of the control.
		/// </summary>
		/// <remarks>Should not be serialized.</remarks>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public UltraWeekViewState CurrentState
		{
			get
			{
				// The flags are OR-ed into a long and cast to UltraWeekViewState at the end.
				// KeyActionMappings tests actions and keys against this value, so adding a flag
				// here changes which key actions are allowed.
				long state = 0;
				

				if ( this.CalendarInfo.ActiveDay != null )
					state |= (int)UltraWeekViewState.Day;

				if ( this.EditorInfoProvider.IsInEditMode )
					state |= (int)UltraWeekViewState.ActivityInEditMode;

				if ( this.pivotItem is Day )
					state |= (int)UltraWeekViewState.PivotItemIsDay;

				if ( !( this.pivotItem is Day ) && this.pivotItem != null )
					state |= (int)UltraWeekViewState.PivotItemIsActivity;


				// Dates are compared with the time part removed. This line and the next
				// dereference ActiveDay without the null check above.
				if ( this.RemoveTime( this.GetFirstVisibleDayAsDateTime( ) ) == this.RemoveTime( this.CalendarInfo.ActiveDay.Date ) )
					state |= (int)UltraWeekViewState.DayFirst;

				if ( this.RemoveTime( this.GetLastVisibleDayAsDateTime( ) ) == this.RemoveTime( this.CalendarInfo.ActiveDay.Date ) )
					state |= (int)UltraWeekViewState.DayLast;
			

				if ( this.pivotItem is Day )
				{
					Day day = this.pivotItem as Day;
					DayUIElement dayElement = this.FindDayUIElement( day.Date );
					if ( dayElement != null )
					{
						// The top-half and bottom-half flags come from the pivot day's cell
						// position and are set only when that day is drawn in the current week.
						if ( dayElement.Position == DaySizeAndPositionInfo.TopHalfOfRow )
							state |= (int)UltraWeekViewState.DayIsHalfHeightOnTop;
					
						if ( dayElement.Position == DaySizeAndPositionInfo.BottomHalfOfRow )
							state |= (int)UltraWeekViewState.DayIsHalfHeightOnBottom;
					}
				}
			

				if ( this.CalendarInfo.SelectedAppointments.Count > 0 )
					state |= (int)UltraWeekViewState.SelectedAppointments;

				// NothingIsSelected ignores selected days; only appointments, holidays and notes
				// count.
				if 
					( this.CalendarInfo.SelectedAppointments.Count == 0 
					&& this.CalendarInfo.SelectedHolidays.Count == 0 
					&& this.CalendarInfo.SelectedNotes.Count == 0 )
					state |= (int)UltraWeekViewState.NoSelectedActivities;

			
				if ( this.AutoAppointmentDialog )
					state |= (int)UltraWeekViewState.AutoAppointmentDialogEnabled;
			

				// Locked is set for a locked appointment or note pivot. Holidays never set it.
				if ( this.pivotItem is Appointment && ((Appointment)pivotItem).LockedResolved )
					state |= (int)UltraWeekViewState.ActivityIsLocked;
				
				if ( this.pivotItem is Note && ((Note)pivotItem).LockedResolved )
					state |= (int)UltraWeekViewState.ActivityIsLocked;

			
				if ( this.CalendarInfo.NextDayIsInMinMaxRange )
					state |= (int)UltraWeekViewState.NextDayIsInMinMaxRange;
			
				if ( this.CalendarInfo.PreviousDayIsInMinMaxRange )
					state |= (int)UltraWeekViewState.PreviousDayIsInMinMaxRange;


				// The edit-mode pivot flags describe the item being edited, which can differ from
				// pivotItem.
				if ( this.EditorInfoProvider.IsInEditMode && this.editModeActivity != null )
				{
					if ( this.editModeActivity is Appointment )
						state |= (int)UltraWeekViewState.AppointmentInEditMode;
					else if ( this.editModeActivity is Note )
						state |= (int)UltraWeekViewState.NoteInEditMode;
				}

				return (UltraWeekViewState)state;
			}
		}

		#endregion // CurrentState

		#endregion // StateHelper command properties

		#region ControlUIElement

		/// <summary>
		/// Tells the current control ui element that it needs to verify and dirty it's child elements.
		/// </summary>
		/// <param name="invalidate">Whether the control should be invalidate after dirtying the child elements</param>
		protected override void DirtyControlChildElements( bool invalidate )
		{
			this.mainElement.DirtyChildElements ( invalidate );
		}

		#endregion // ControlUIElement

		#region BorderStyleDayHeader

		/// <summary>
		/// Determines whether or not the BorderStyle property needs to be serialized.
		/// </summary>
		/// <returns>True if the BorderStyle property is set to a value different than the default value.</returns>
		protected bool ShouldSerializeBorderStyleDayHeader()
		{
			if ( this.borderStyleDayHeader != defaultBorderStyleDayHeader )
				return true;
			
			return false;
		}

		/// <summary>
		/// Resets the BorderStyleDays header to its default state.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetBorderStyleDayHeader()
		{
			this.borderStyleDayHeader = defaultBorderStyleDayHeader;
			this.mainElement.DirtyChildElements();
		}

		/// <summary>
		/// Default resolves by view style: RaisedSoft in the Standard style and None otherwise. An
		/// explicit value is returned unchanged.
		/// </summary>
		internal UIElementBorderStyle GetResolvedBorderStyleDayHeader()
		{
			if ( this.borderStyleDayHeader == UIElementBorderStyle.Default )
			{
				if ( ViewStyle.Standard == this.CalendarLook.ViewStyle )
					return UIElementBorderStyle.RaisedSoft;

				return UIElementBorderStyle.None;
			}

			return this.borderStyleDayHeader;
		}

		#endregion // BorderStyleDayHeader

		#region Resolved Border Styles

		/// <summary>
		/// Default resolves to Inset for the control border and, below, to Solid for day borders.
		/// </summary>
		internal UIElementBorderStyle GetResolvedBorderStyle()
		{
			if ( this.borderStyleValue == UIElementBorderStyle.Default )
				return UIElementBorderStyle.Inset;

			return this.borderStyleValue;
		}

		internal UIElementBorderStyle GetResolvedBorderStyleDay()
		{
			if ( this.borderStyleDayValue == UIElementBorderStyle.Default )
				return UIElementBorderStyle.Solid;

			return this.borderStyleDayValue;
		}

		#endregion // Resolved Border Styles
	
		#region ScrollChangeLarge

		/// <summary>
		/// Determines whether or not the ScrollChangeLarge property needs to be serialized.
		/// </summary>
		/// <returns>True if the ScrollChangeLarge property is set to a value different than the default value.</returns>
		protected bool ShouldSerializeScrollChangeLarge()
		{
			return this.scrollChangeLarge != defaultScrollChangeLarge;
		}

		#endregion // ScrollChangeLarge

		#endregion // Not Externally exposed

		#endregion // Properties

		#region Methods

		#region Not Exposed
		
		#region ResolveWeekAppearance

		/// <summary>
		/// Resolves the specified appearance data for the week in the specified column number, row number and owner combination.
		/// </summary>
		/// <param name="week">Week for which to resolve the appearance.</param>
		/// <param name="appData">Out parameter to resolve</param>
		/// <param name="requestedProps">Properties to resolve</param>
		protected internal virtual void ResolveWeekAppearance( Week week,
			ref AppearanceData appData, ref AppearancePropFlags requestedProps )
		{
			this.CalendarLook.ResolveWeekAppearance( week.WeekNumber, week.Year.YearNumber, ref appData, ref requestedProps );
		}

		#endregion // ResolveWeekAppearance
		
		#region SetFirstVisibleDate

		private void SetThumbPositionFromDate( DateTime firstVisibleDate )
		{
			TimeSpan timeDiff = firstVisibleDate.Subtract( this.FirstScrollDate );
			// Inverse of the thumb to date mapping. Whole weeks are counted with truncating
			// division: 21 days gives 3 weeks and thumb value 29, 10 days gives 1 week, and -10
			// days gives -1. The result is clamped to the scroll bar range.
			int ssbMid = ( this.vScrollBar.Maximum - this.vScrollBar.Minimum ) / 2;
			int numWeeks = timeDiff.Days / 7;

			// A difference of zero days leaves the thumb where it is instead of recentring it.
			if( timeDiff.Days > 0 )
				this.vScrollBar.Value = Math.Min( ssbMid + numWeeks, this.vScrollBar.Maximum );
			else if( timeDiff.Days < 0 )
				this.vScrollBar.Value = Math.Max( ssbMid + numWeeks, this.vScrollBar.Minimum );
		}

		#endregion // SetFirstVisibleDate
	
		#region IsWeekInAllowableRange
		
		private bool IsWeekInAllowableRange( Week week )
		{
			// Check that the week's first and last dates lie within min and max date.
			// 
			if ( week.FirstDate < this.CalendarInfo.MinDate )
				return false;

			if ( week.LastDate > this.CalendarInfo.MaxDate )
				return false;

			return true;
		}

		#endregion // IsWeekInAllowableRange
	
		#region GetAppointmentUIElementFromPoint
		
		private UIElement GetAppointmentUIElementFromPoint(int x, int y )
		{
			Point pt = new Point(x,y);
			
			UIElement elemFromPoint = 
				this.ControlUIElement.ElementFromPoint( pt );

			// If the elem is null return null.
			if (elemFromPoint == null) 
				return null;

			// If its an apppointment element return it.
			if ( elemFromPoint is SingleDayAppointmentUIElement 
				|| elemFromPoint is MultiDayAppointmentUIElement )
			{
				return elemFromPoint;
			}

			// If the point is over an appointment uielement, or one of its
			// children, return that ui element.
			for ( UIElement tempParent = elemFromPoint.Parent; tempParent != null; tempParent = tempParent.Parent )
			{
				if ( tempParent is SingleDayAppointmentUIElement 
					|| tempParent is MultiDayAppointmentUIElement )
					return tempParent;
			}

			// If its not an appointment return null.
			return null;
		}

		#endregion // GetAppointmentUIElementFromPoint
	
		#region GetHolidayUIElementFromPoint
		
		private UIElement GetHolidayUIElementFromPoint(int x, int y )
		{
			Point pt = new Point(x,y);
			
			UIElement elemFromPoint = 
				this.ControlUIElement.ElementFromPoint( pt );

			// If the elem is null return null.
			if (elemFromPoint == null) 
				return null;

			// If its a holiday, return it.
			if ( elemFromPoint is SingleDayHolidayUIElement 
				|| elemFromPoint is MultiDayHolidayUIElement )
			{
				return elemFromPoint;
			}

			// If the point is over a holiday uielement, or one of its
			// children, return that ui element.
			for ( UIElement tempParent = elemFromPoint.Parent; tempParent != null; tempParent = tempParent.Parent )
			{
				if ( tempParent is SingleDayHolidayUIElement || tempParent is MultiDayHolidayUIElement )
					return tempParent;
			}

			// If its not a holiday return null.
			return null;
		}

		#endregion // GetHolidayUIElementFromPoint
	
		#region GetNoteUIElementFromPoint
		
		private UIElement GetNoteUIElementFromPoint(int x, int y )
		{
			Point pt = new Point(x,y);
			
			UIElement elemFromPoint = 
				this.ControlUIElement.ElementFromPoint( pt );

			// If the elem is null return null.
			if (elemFromPoint == null) 
				return null;

			// If its a note, return it.
			if ( elemFromPoint is NoteUIElement )
			{
				return elemFromPoint;
			}

			// If the point is over a note uielement, or one of its
			// children, return that ui element.
			for ( UIElement tempParent = elemFromPoint.Parent; tempParent != null; tempParent = tempParent.Parent )
			{
				if ( tempParent is NoteUIElement )
					return tempParent;
			}

			// If its not a note return null.
			return null;
		}

		#endregion // GetNoteUIElementFromPoint

		#region GetLastVisibleDayAsDateTime

		private DateTime GetLastVisibleDayAsDateTime()
		{
			WeekAreaUIElement weekAreaUIElem = this.ControlUIElement.GetDescendant(typeof(WeekAreaUIElement)) as WeekAreaUIElement; 

			// With no week area built yet, today's date is returned.
			if ( weekAreaUIElem == null ) 
				return DateTime.Today;

			DayUIElement lastDayElement = null;
			// Walks backward through the week area's children, so the last DayUIElement in child
			// order counts as the last visible day.
			for ( int i = weekAreaUIElem.ChildElements.Count - 1; i >= 0; i-- )
			{
				if ( weekAreaUIElem.ChildElements[i] is DayUIElement ) 
				{
					lastDayElement = (DayUIElement)weekAreaUIElem.ChildElements[i]; 
					return lastDayElement.Date;
				}
			}

			// With no day elements present, the first visible date is used instead, so callers
			// always get a date.
			return this.GetFirstVisibleDayAsDateTime();
		}

		#endregion // GetLastVisibleDayAsDateTime

		#region GetEffectiveFirstVisibleDayOfWeek

		internal DayOfWeek GetEffectiveFirstVisibleDayOfWeek()
		{
			DayOfWeek firstVisibleDay = this.GetFirstVisibleDay( );

			if ( firstVisibleDay == null )
				return null;

			// Unlike GetFirstVisibleDateInWeekFromDate, only Sunday is skipped here; a Saturday
			// first day is kept.
			if ( firstVisibleDay.DayOfTheWeek == DayOfWeekEnum.Sunday )
				firstVisibleDay = this.GetNextVisibleDay( DayOfWeekEnum.Sunday );

			return firstVisibleDay;
		}

		#endregion // GetEffectiveFirstVisibleDayOfWeek

		#region GetFirstVisibleDayAsDateTime

		internal DateTime GetFirstVisibleDayAsDateTime()
		{
			DateTime firstDate = this.VisibleWeek.FirstDate;
			DayOfWeek firstVisibleDay = this.GetEffectiveFirstVisibleDayOfWeek( );

			// With no visible first day, the active day's date is used as the first visible date.
			if ( firstVisibleDay == null )
				return this.CalendarInfo.ActiveDay.Date;

			// When the week's first date falls on a day that is not the effective first visible
			// day, it advances to the next visible day.
			if ( (int)firstDate.DayOfWeek != (int)firstVisibleDay.DayOfTheWeek )
				firstDate = this.GetNextVisibleDay( firstDate );

			return firstDate;
		}

		#endregion // GetFirstVisibleDayAsDateTime

		#region InitializeScrollbar

		/// <summary>
		/// This method initializes the scrollbar.
		/// </summary>
		protected override void InitializeScrollbar()
		{
			this.vScrollBar.SmallChange = this.ScrollChangeSmall; 
			this.vScrollBar.LargeChange = this.ScrollChangeLarge; 
			// The thumb runs over 0..52, one step per week. The midpoint (52 - 0) / 2 = 26 stands
			// for FirstScrollDate, so the thumb can show up to 26 weeks before and 26 weeks after
			// it.
			this.vScrollBar.Maximum = 52;	
			this.vScrollBar.Minimum = 0;
			// The thumb starts at the midpoint, which matches FirstScrollDate. Every later date to
			// thumb conversion counts weeks from this value.
			this.vScrollBar.Value = ( this.vScrollBar.Maximum - this.vScrollBar.Minimum ) / 2 ;

			// Record the starting value so that a scroll cancelled before any move can put the
			// thumb back here.
			this.lastScrollValue = this.vScrollBar.Value;

			// DateTime's default value is 1 January of year 1, so this test only passes on the
			// first call. FirstScrollDate is anchored once, and later reinitialisations keep the
			// date the thumb midpoint stands for.
			if ( this.scrollDate.Year == 1 && this.scrollDate.Month == 1 && this.scrollDate.Day == 1 )
			{
				this.FirstScrollDate = this.GetFirstVisibleDayAsDateTime();
				this.scrollDate = this.FirstScrollDate;
			}
		}

		#endregion // InitializeScrollbar

		#region GetAppointmentTimeFromPoint

		/// <summary>
		/// Returns the element of an appointment at the specified point.
		/// </summary>
		/// <param name="x">Horizontal position</param>
		/// <param name="y">Vertical position</param>
		/// <returns>UIElement of the appointment</returns>
		protected override UIElement GetAppointmentTimeFromPoint(int x, int y)
		{
			Point pt = new Point(x,y);
			UIElement elem = this.ControlUIElement.ElementFromPoint( pt );

			if( elem != null )
			{
				UIElement parent = elem.Parent;

				// Only ancestors are tested; an element that is itself a time element is not
				// returned.
				while( parent != null )
				{
					if ( parent is SingleDayAppointmentTimeRangeUIElement 
						|| parent is MultiDayAppointmentTimeUIElement )
					{
						return parent;
					}

					parent = parent.Parent;
				}
			}
			return null;
		}

		#endregion // GetAppointmentTimeFromPoint

		#region ScrollControl

		/// <summary>
		/// Updates the control to the new scroll position
		/// </summary>
		/// <param name="numberOfWeeks">Number of weeks to scroll</param>
		/// <param name="backward">Whether to scroll backwards or to scroll forward</param>
		/// <param name="scrollEventType">The ScrollEventType</param>
		/// <param name="fireEvents">Whether to fire scroll events in the process of scrolling.</param>
		/// <returns>Whether or not the control was scrolled</returns>
		protected internal override bool ScrollControl(int numberOfWeeks, bool backward, ScrollEventType scrollEventType, bool fireEvents)
		{
			// Any open editor is closed and its changes kept before the week changes, because the
			// edited element belongs to the week being scrolled away.
			if ( this.EditorInfoProvider.IsInEditMode )
				this.EditorInfoProvider.ExitEditMode( true );

			DateTime firstVisibleDate = this.GetFirstVisibleDayAsDateTime();
			int originalVal = this.vScrollBar.Value;
			int newOffsetInDays = numberOfWeeks * 7;
			DateTime firstVisDateAfterScrolling;

			if ( !backward )
				firstVisDateAfterScrolling = firstVisibleDate.AddDays( newOffsetInDays );
			else
				firstVisDateAfterScrolling = firstVisibleDate.Subtract( TimeSpan.FromDays( 
					newOffsetInDays ) );

			Week weekAfterScrolling = this.CalendarInfo.GetWeek( firstVisDateAfterScrolling );

			// The range check runs before BeforeScroll is raised and before the thumb moves, so an
			// out-of-range request fires no events. It also leaves scrollActionCanceled set, so
			// the next value change is reverted.
			if ( ! this.IsWeekInAllowableRange( weekAfterScrolling ) )
			{
				this.scrollActionCanceled = true;
				return false;
			}

			if ( fireEvents )
			{
                if ( !backward )
				{
					BeforeScrollEventArgs beforeScroll = new BeforeScrollEventArgs( this, scrollEventType );
					this.OnBeforeScroll( beforeScroll );
					if ( beforeScroll.Cancel )
						return false;

					// If the target is at or before the earliest date the thumb can express, the
					// thumb is pinned to Minimum. Otherwise it moves by numberOfWeeks, capped at
					// Maximum.
					if ( firstVisDateAfterScrolling <= this.GetEarliestThumbDate() )
						this.vScrollBar.Value = this.vScrollBar.Minimum;
					else if ( this.vScrollBar.Value + numberOfWeeks <= this.vScrollBar.Maximum )
						this.vScrollBar.Value = this.vScrollBar.Value + numberOfWeeks;
					else
						this.vScrollBar.Value = this.vScrollBar.Maximum;
				}
				else
				{
					BeforeScrollEventArgs beforeScroll = new BeforeScrollEventArgs( this, scrollEventType );
					this.OnBeforeScroll( beforeScroll );
					if ( beforeScroll.Cancel )
						return false;

                    // Mirror of the forward case. A target at or after the latest thumb date pins
                    // the thumb to Maximum, otherwise it moves back by numberOfWeeks, floored at
                    // Minimum.
                    if ( firstVisDateAfterScrolling >= this.GetLatestThumbDate() )
						this.vScrollBar.Value = this.vScrollBar.Maximum;
					else if ( this.vScrollBar.Value - numberOfWeeks >= this.vScrollBar.Minimum )
						this.vScrollBar.Value = this.vScrollBar.Value - numberOfWeeks;
					else
						this.vScrollBar.Value = this.vScrollBar.Minimum;
				}
			}
			else
			{
				if ( !backward )
				{
					if ( firstVisDateAfterScrolling <= this.GetEarliestThumbDate() )
						this.vScrollBar.Value = this.vScrollBar.Minimum;
					else if ( this.vScrollBar.Value + numberOfWeeks <= this.vScrollBar.Maximum )
						this.vScrollBar.Value = this.vScrollBar.Value + numberOfWeeks;
					else
						this.vScrollBar.Value = this.vScrollBar.Maximum;
				}
				else
				{
					if ( firstVisDateAfterScrolling >= this.GetLatestThumbDate() )
						this.vScrollBar.Value = this.vScrollBar.Maximum;
					else if ( this.vScrollBar.Value - numberOfWeeks >= this.vScrollBar.Minimum )
						this.vScrollBar.Value = this.vScrollBar.Value - numberOfWeeks;
					else
						this.vScrollBar.Value = this.vScrollBar.Minimum;
				}
			}
	
			// lastScrollValue holds the value from before this scroll, not the new one, so a
			// cancelled follow-up change in OnScrollValueChanged restores the thumb to where the
			// user started.
			this.lastScrollValue = originalVal;
			
			// The week is recomputed and checked again before assignment, because the VisibleWeek
			// setter throws for a week outside MinDate..MaxDate.
			weekAfterScrolling = this.CalendarInfo.GetWeek( firstVisDateAfterScrolling );
			if ( this.IsWeekInAllowableRange( weekAfterScrolling ) )
			{
				this.VisibleWeek = weekAfterScrolling;
			}
						
			this.ControlUIElement.DirtyChildElements( true );

			// AfterScroll fires only when BeforeScroll was also fired, so the two events stay
			// paired.
			if ( fireEvents )
			{
				AfterScrollEventArgs afterScroll = new AfterScrollEventArgs( this, scrollEventType );
				this.OnAfterScroll( afterScroll );
			}

			return true;
		}

		#endregion // ScrollControl

		#region OnScrollValueChanged

		/// <summary>
		/// Called when the scrollbars value changes.
		/// </summary>
		/// <param name="sender">Sender of the event</param>
		/// <param name="args">Event Args</param>
		protected override void OnScrollValueChanged(object sender, EventArgs args)
		{
			// ScrollControl or the BeforeScroll handler set this flag when a scroll was refused.
			// The thumb goes back to lastScrollValue and the flag is cleared, so only one value
			// change is undone.
			if ( this.scrollActionCanceled )
			{
				this.vScrollBar.Value = this.lastScrollValue;
				this.scrollActionCanceled = false;
				return;
			}

			// Determine the date corresponding to the thumb's position.
			DateTime dt = this.FirstScrollDate;
			// The thumb value maps to a date as FirstScrollDate plus (Value - mid) weeks. For
			// example, Value 30 with mid 26 gives FirstScrollDate + 28 days; Value 20 gives
			// FirstScrollDate - 42 days.
			int mid = ( this.vScrollBar.Maximum - this.vScrollBar.Minimum ) / 2;
			int diff = Math.Abs(this.vScrollBar.Value - mid);
			
			if ( this.vScrollBar.Value > mid )
				dt = dt.AddDays( diff * 7 );
			else if ( this.vScrollBar.Value < mid )
				dt = dt.Subtract( TimeSpan.FromDays ( diff * 7 ) );

			try 
			{
				// Short date format; if formatting throws, the tip falls back to the full default
				// format.
				this.scrollTip.ToolTipText = dt.ToString("d");
			}
			catch 
			{
				this.scrollTip.ToolTipText = dt.ToString();
			}
		}

		#endregion // OnScrollValueChanged

		#region OnInternalScroll

		/// <summary>
		/// Internal method for handling scrolling
		/// </summary>
		/// <param name="sender">The sender of the event</param>
		/// <param name="args">ScrollEventArgs</param>
		protected override void OnInternalScroll(object sender, ScrollEventArgs args)
		{
			// These event types raise BeforeScroll up front. A cancel sets scrollActionCanceled so
			// the pending thumb value change is rolled back, and the method returns before
			// anything scrolls. EndScroll is not included, so it always runs.
			switch ( args.Type )
			{
				case ScrollEventType.SmallDecrement:
				case ScrollEventType.SmallIncrement:
				case ScrollEventType.LargeDecrement:
				case ScrollEventType.LargeIncrement:
				case ScrollEventType.ThumbPosition:
				case ScrollEventType.ThumbTrack:
				case ScrollEventType.First:
				case ScrollEventType.Last:
					BeforeScrollEventArgs bse = new BeforeScrollEventArgs( this, args.Type );
					this.OnBeforeScroll( bse );
					if ( bse.Cancel )
					{
						this.scrollActionCanceled = true;
						return;
					}
					// The flag is cleared on a permitted scroll so that a stale cancel cannot undo
					// this move.
					this.scrollActionCanceled = false;
					break;
			}

			int numWeeks = 0;
			bool backward = false;

			switch ( args.Type )
			{
				case ScrollEventType.First:
				{
					// Used to choose a direction only. For First and Last the distance is
					// recomputed from dates further down, not from the thumb.
					numWeeks = this.vScrollBar.Value - this.vScrollBar.Minimum;
					backward = true;
					break;
				}
				case ScrollEventType.Last:
				{
					numWeeks = this.vScrollBar.Maximum - this.vScrollBar.Value;
					backward = false;
					break;
				}
				case ScrollEventType.SmallDecrement:
				{
					numWeeks = this.ScrollChangeSmall;
					backward = true;
					break;
				}
				case ScrollEventType.SmallIncrement:
				{
					numWeeks = this.ScrollChangeSmall;
					backward = false;
					break;
				}
				case ScrollEventType.LargeIncrement:
				{
					numWeeks = this.ScrollChangeLarge;
					backward = false;
					break;
				}
				case ScrollEventType.LargeDecrement:
				{
					numWeeks = this.ScrollChangeLarge;
					backward = true;
					break;
				}
				case ScrollEventType.ThumbPosition:
				{
					DateTime newDate = this.FirstScrollDate;
					int mid = ( this.vScrollBar.Maximum - this.vScrollBar.Minimum ) / 2;
					int diff = Math.Abs(this.vScrollBar.Value - mid);

					if ( this.vScrollBar.Value > mid )
						newDate = newDate.AddDays( diff * 7 );
					else if ( this.vScrollBar.Value < mid )
						newDate = newDate.Subtract( TimeSpan.FromDays ( diff * 7 ) );

					// If the scrolling caused the week to move out of
					// range, scroll to the nearest week that is in range.
					if ( newDate >= this.CalendarInfo.MinDate && newDate <= this.CalendarInfo.MaxDate
						&& this.IsWeekInAllowableRange( this.CalendarInfo.GetWeek( newDate ) ) )
					{
						this.VisibleWeek = this.CalendarInfo.GetWeek( newDate );
						this.DirtyControlChildElements( true );
					}
					else
					{
						DateTime dateToScrollTo = DateTime.Today;
						if ( newDate > this.CalendarInfo.MaxDate || this.CalendarInfo.GetWeek( newDate ).LastDate > this.CalendarInfo.MaxDate )
						{
							// Past MaxDate, fall back to the week that starts 7 days before
							// MaxDate. Below MinDate, fall back to the week 7 days after MinDate.
							// Either way a whole week can still fit inside the range.
							TimeSpan week = new TimeSpan( 7, 0, 0, 0, 0 );
							dateToScrollTo = GetFirstVisibleDateInWeekFromDate( this.CalendarInfo.MaxDate.Subtract( week ) ); 
						}
						if ( newDate < this.CalendarInfo.MinDate || this.CalendarInfo.GetWeek( newDate ).FirstDate < this.CalendarInfo.MinDate )
						{
							dateToScrollTo = GetFirstVisibleDateInWeekFromDate( this.CalendarInfo.MinDate.AddDays( 7 ) ); 
						}

						Week weekToScrollTo = this.CalendarInfo.GetWeek( dateToScrollTo );
						// The fallback week is applied, and the thumb repositioned to match it,
						// only if the whole week lies within range. Otherwise the visible week
						// stays as it was.
						if( this.IsWeekInAllowableRange( weekToScrollTo ) )
						{
							this.VisibleWeek = weekToScrollTo;
							this.SetThumbPositionFromDate( dateToScrollTo );
						}

						// Pin the scroll bar's pending value to the current thumb so that WinForms
						// does not move it past the corrected position.
						args.NewValue = this.vScrollBar.Value;

						// Dirty the control's child elements as well to reflect selection scrolling
						// correctly.
						// 
						this.mainElement.DirtyChildElements();
					}
					break;
				}
				case ScrollEventType.ThumbTrack:
				{
					DateTime dt = this.FirstScrollDate;
					int mid = ( this.vScrollBar.Maximum - this.vScrollBar.Minimum ) / 2;
					int diff = Math.Abs(this.vScrollBar.Value - mid);

					if ( this.vScrollBar.Value > mid )
						dt = dt.AddDays( diff * 7 );
					else if ( this.vScrollBar.Value < mid )
						dt = dt.Subtract( TimeSpan.FromDays ( diff * 7 ) );
	
					this.scrollTip.ToolTipText = dt.ToString("d");

					Point selectionPos = Cursor.Position;
					// The tip is placed 100 pixels to the left of the cursor, but only when the
					// cursor is more than 100 pixels from the left screen edge, so the offset
					// never becomes negative.
					if ( selectionPos.X > 100 )
						selectionPos.X -= 100;
					// Use SystemColors class
					this.scrollTip.BackColor = SystemColors.Info;
					// Dates outside MinDate..MaxDate are shown in grey text to signal that
					// releasing the thumb there will not show that week.
					if ( dt < this.CalendarInfo.MinDate || dt > this.CalendarInfo.MaxDate )
						this.scrollTip.ForeColor = SystemColors.GrayText;
					else 
						this.scrollTip.ForeColor = SystemColors.InfoText;

					// Only show the tip once when ThumbTrack is passed in
					if ( !this.isDraggingScrollThumb )
						this.scrollTip.Show( selectionPos );

					// Set after the Show call, so the tip is shown once per drag and each further
					// ThumbTrack only updates its text and colours.
					this.isDraggingScrollThumb = true;

					break;
				}
				case ScrollEventType.EndScroll:
				{
					// EndScroll hides the tip only if a drag showed it, and resets the flag for
					// the next drag.
					if ( this.isDraggingScrollThumb )
					{
						this.scrollTip.Hide( );
						this.isDraggingScrollThumb = false;
					}

					break;
				}
			}

			switch ( args.Type )
			{
				case ScrollEventType.First:
				case ScrollEventType.Last:
				{
					DateTime firstVisibleDate = this.GetFirstVisibleDayAsDateTime();

					DateTime trimmedDate = new DateTime();
					TimeSpan diff = new TimeSpan(); 

					// First or Last?
					if ( args.Type == ScrollEventType.First )
					{
						trimmedDate = this.GetEarliestThumbDate();

						// If the earliest thumb date is less than the minimum date, then set it 
						// to be the minimum date.
						// 
						if ( trimmedDate < this.CalendarInfo.MinDate )
							trimmedDate = this.CalendarInfo.MinDate;

						trimmedDate = this.GetFirstVisibleDateInWeekFromDate( trimmedDate );
						diff = firstVisibleDate.Subtract( trimmedDate );
					}

					if ( args.Type == ScrollEventType.Last )
					{
						trimmedDate = this.GetLatestThumbDate();

						// If the latest thumb date is greater than the maximum date, then set it 
						// to be the maximum date.
						// 
						if ( trimmedDate > this.CalendarInfo.MaxDate )
							trimmedDate = this.CalendarInfo.MaxDate;

						trimmedDate = this.GetFirstVisibleDateInWeekFromDate( trimmedDate );
						diff = trimmedDate.Subtract( firstVisibleDate );
					}

					// Scroll! A week that MinDate or MaxDate cuts is not shown, so the nearest
					// whole week, one short of it, is taken instead.
					numWeeks = diff.Days / 7;
					if ( !this.IsWeekInAllowableRange( this.CalendarInfo.GetWeek( trimmedDate ) ) )
						numWeeks--;
					// Events are not fired here, because BeforeScroll was already raised at the
					// top of this method for First and Last.
					this.ScrollControl( numWeeks, backward, args.Type, false );

					break;
				}
				case ScrollEventType.SmallIncrement:
				case ScrollEventType.SmallDecrement:
				case ScrollEventType.LargeIncrement:
				case ScrollEventType.LargeDecrement:
				{
					this.ScrollControl( numWeeks, backward, args.Type, false );
					break;
				}
			}

			// EndScroll and cancelled scrolls do not raise AfterScroll. They clear the flag and
			// pin NewValue to the actual thumb so the bar shows the real position.
			if ( ! this.scrollActionCanceled && args.Type != ScrollEventType.EndScroll )
			{
				AfterScrollEventArgs afterScroll = new AfterScrollEventArgs( this, args.Type );
				this.OnAfterScroll( afterScroll );
			}
			else
			{
				this.scrollActionCanceled = false;
				args.NewValue = this.vScrollBar.Value;
			}
		}

		#endregion // OnInternalScroll

		#endregion // Not Exposed

		#region GetUIElementFromAppointment
		protected override UIElement GetUIElementFromAppointment(Appointment appointment)
		{
			// see notes in UltraCalendarControl::BringItemIntoView.
			//
			WeekAreaUIElement weekArea = GetCalendarContainerElement().GetDescendant( typeof( WeekAreaUIElement ) ) as WeekAreaUIElement;

			if ( weekArea == null )
				return null;

			// Only direct children of each day cell are searched, so an item drawn deeper in the
			// tree is not found. Holidays and notes are searched the same way below.
			foreach ( UIElement elem in weekArea.ChildElements )
			{
				// Enumerate through each DayUIElement
				if ( elem is DayUIElement )
				{
					DayUIElement dayUIElem = (DayUIElement)elem;
					foreach ( UIElement elem2 in dayUIElem.ChildElements )
					{
						// Enumerate through each MultiDayAppointmentUIElement
						if ( elem2 is MultiDayAppointmentUIElement )
						{
							MultiDayAppointmentUIElement aptUIElem = (MultiDayAppointmentUIElement)elem2;
							if ( aptUIElem.Appointment == appointment )
								return elem2;
						}
						
						// Enumerate through each SingleDayAppointmentUIElement
						if ( elem2 is SingleDayAppointmentUIElement )
						{
							SingleDayAppointmentUIElement aptUIElem = (SingleDayAppointmentUIElement)elem2;
							if ( aptUIElem.Appointment == appointment )
								return elem2;
						}
					}
				}
			}
			return null;
		}
		#endregion // GetUIElementFromAppointment

		#region GetUIElementFromHoliday
		protected override UIElement GetUIElementFromHoliday(Holiday holiday)
		{
			// see notes in UltraCalendarControl::BringItemIntoView.
			//
			WeekAreaUIElement weekArea = GetCalendarContainerElement().GetDescendant( typeof( WeekAreaUIElement ) ) as WeekAreaUIElement;

			if ( weekArea == null )
				return null;

			foreach ( UIElement elem in weekArea.ChildElements )
			{
				// Enumerate through each DayUIElement
				if ( elem is DayUIElement )
				{
					DayUIElement dayUIElem = (DayUIElement)elem;
					foreach ( UIElement elem2 in dayUIElem.ChildElements )
					{
						// Enumerate through each MultiDayHolidayUIElement
						if ( elem2 is MultiDayHolidayUIElement )
						{
							MultiDayHolidayUIElement aptUIElem = (MultiDayHolidayUIElement)elem2;
							if ( aptUIElem.Holiday == holiday )
								return elem2;
						}
						
						// Enumerate through each SingleDayHolidayUIElement
						if ( elem2 is SingleDayHolidayUIElement )
						{
							SingleDayHolidayUIElement aptUIElem = (SingleDayHolidayUIElement)elem2;
							if ( aptUIElem.Holiday == holiday )
								return elem2;
						}
					}
				}
			}
			return null;
		}
		#endregion // GetUIElementFromHoliday

		#region GetUIElementFromNote
		protected override UIElement GetUIElementFromNote(Note note)
		{
			// see notes in UltraCalendarControl::BringItemIntoView.
			//
			WeekAreaUIElement weekArea = GetCalendarContainerElement().GetDescendant( typeof( WeekAreaUIElement ) ) as WeekAreaUIElement;

			if ( weekArea == null )
				return null;

			foreach ( UIElement elem in weekArea.ChildElements )
			{
				// Enumerate through each DayUIElement
				if ( elem is DayUIElement )
				{
					DayUIElement dayUIElem = (DayUIElement)elem;
					foreach ( UIElement elem2 in dayUIElem.ChildElements )
					{
						// Enumerate through each NoteUIElement
						if ( elem2 is NoteUIElement )
						{
							NoteUIElement noteUIElem = (NoteUIElement)elem2;
							if ( noteUIElem.Note == note )
								return elem2;
						}
					}
				}
			}
			return null;
		}
		#endregion // GetUIElementFromNote
	
		#region PerformKeyAction

		/// <summary>
		/// Performs the specified action.
		/// </summary>
		/// <param name="actionCode">Key action to perform</param>
		/// <param name="shiftKeyDown">Whether or not the Shift key is currently down</param>
		/// <param name="ctlKeyDown">Whether or not the Control key is currently down</param>
		/// <returns>Whether or not the key action was performed.</returns>
		protected internal virtual bool PerformKeyAction( Enum actionCode, bool shiftKeyDown, bool ctlKeyDown )
		{
			// The action is checked against the current state here and again inside PerformAction.
			// Both checks read CurrentState fresh.
			return this.KeyActionMappings.IsActionAllowed( actionCode, (long)this.CurrentState )
				&& this.PerformAction( (UltraWeekViewAction)actionCode, shiftKeyDown, ctlKeyDown );
		}
	
		#region PerformAction
		/// <summary>
		/// Performs the specified action
		/// </summary>
		/// <param name="actionCode">action that should be performed</param>
		/// <param name="shift">whether or not the key is down</param>
		/// <param name="control">whether the action is specifically calling itself sequentially using the control key or not</param>
		/// <returns>returns true if the action was performed successfully</returns>
		public virtual bool PerformAction( UltraWeekViewAction actionCode, bool shift, bool control )
		{
			// Disallowed actions return false without raising BeforePerformAction.
			if ( !this.KeyActionMappings.IsActionAllowed( actionCode, (long)this.CurrentState ) )
				return false;


			//call the BeforePerformAction event
			BeforeWeekViewPerformActionEventArgs WinPerformActionEvent = new BeforeWeekViewPerformActionEventArgs( actionCode );
			this.OnBeforePerformAction( WinPerformActionEvent );

			// A cancelled BeforePerformAction skips both the action and AfterPerformAction.
			if ( WinPerformActionEvent.Cancel )
				return false;

			bool result = this.PerformKeyActionHelper( actionCode, shift, control );

			//call the AfterPerformAction event
			AfterWeekViewPerformActionEventArgs winAfterPerformActionEvent = new AfterWeekViewPerformActionEventArgs( actionCode );
			// AfterPerformAction fires even when the action itself returned false.
			this.OnAfterPerformAction( winAfterPerformActionEvent );

			return result;
		}

		private bool PerformKeyActionHelper( UltraWeekViewAction actionCode, bool shift, bool control )
		{
			ISelectableItem selectableItem = null;
			switch ( actionCode )
			{
				case UltraWeekViewAction.ScrollDownByLargeChange:
				{
					this.ScrollControl( this.ScrollChangeLarge, false, ScrollEventType.LargeIncrement, true );
					return true;
				}
				case UltraWeekViewAction.ScrollUpByLargeChange:
				{
					this.ScrollControl( this.ScrollChangeLarge, true, ScrollEventType.LargeDecrement, true );
					return true;
				}
				
				case UltraWeekViewAction.NextActivityByTab:
				{
					// The next item is looked up before the current pivot is unselected, because
					// the lookup starts from the pivot's element position.
					selectableItem = this.GetNextVisibleActivity( false );

					if ( this.pivotItem is Appointment || this.pivotItem is Note || this.pivotItem is Holiday )
					{
						if ( this.pivotItem.IsSelected )
							this.GetSelectionManager().UnselectItem( this.pivotItem, false );			
					}

					// When nothing follows the pivot, the search wraps to the start of the first
					// visible day.
					if ( selectableItem == null )
						selectableItem = this.GetNextVisibleActivity( this.GetFirstVisibleDayAsDateTime( ), false ); 
				
					if ( selectableItem != null )
					{
						// The found item becomes both the selection and the new pivot, so the next
						// Tab continues from it.
						this.GetSelectionManager().SelectItem( selectableItem, true );		
						this.GetSelectionManager().SetPivotItem( selectableItem, false );

						if ( !(selectableItem is Holiday) )
						{
							Note note = selectableItem as Note;
							// Locked notes and appointments are selected but never opened for
							// editing. Holidays are never edited; any open editor is closed
							// instead.
							if ( note != null && note.LockedResolved )
							{
								note.Selected = true;
								return true;
							}

							Appointment appointment = selectableItem as Appointment;
							if ( appointment != null && appointment.LockedResolved )
							{
								appointment.Selected = true;
								return true;
							}

							this.EditActivity( selectableItem );
						}
						else
							this.EditorInfoProvider.ExitEditMode( true );					    
					}
					else
						this.EditorInfoProvider.ExitEditMode( true );					    

					return true;	
				}
				case UltraWeekViewAction.PreviousActivityByTab:
				{
					selectableItem = this.GetNextVisibleActivity( true );

					if ( this.pivotItem is Appointment || this.pivotItem is Note || this.pivotItem is Holiday )
					{
						if ( this.pivotItem.IsSelected )
							this.GetSelectionManager().UnselectItem( this.pivotItem, false );					
					}

					// Shift+Tab wraps to the end of the last visible day when nothing precedes the
					// pivot.
					if ( selectableItem == null )
						selectableItem = this.GetNextVisibleActivity( this.GetLastVisibleDayAsDateTime( ), true ); 
				
					if ( selectableItem != null )
					{
						this.GetSelectionManager().SelectItem( selectableItem, true );		
						this.GetSelectionManager().SetPivotItem( selectableItem, false );
						
						if ( !( selectableItem is Holiday ) )
						{
							Note note = selectableItem as Note;
							if ( note != null && note.LockedResolved )
							{
								note.Selected = true;
								return true;
							}

							Appointment appointment = selectableItem as Appointment;
							if ( appointment != null && appointment.LockedResolved )
							{
								appointment.Selected = true;
								return true;
							}
							
							this.EditActivity( selectableItem );
						}
						else
							this.EditorInfoProvider.ExitEditMode( true );					    
					}
					else
						this.EditorInfoProvider.ExitEditMode( true );

					return true;
				}
				case UltraWeekViewAction.EnterEditMode:
				{
					// Holidays cannot be edited, so EnterEditMode on a holiday pivot does nothing
					// but still reports success.
					if ( this.pivotItem != null && !( this.pivotItem is Holiday ) )
							this.EditActivity( this.pivotItem );

					return true;
				}
				
				case UltraWeekViewAction.ExitEditModeAndSaveChanges:
				{
					this.EditorInfoProvider.ExitEditMode( true );
					return true;
				}
				case UltraWeekViewAction.ExitEditModeAndCancelChanges:
				{
					this.EditorInfoProvider.ExitEditMode( false );
					return true;
				}
				case UltraWeekViewAction.RemoveSelectedActivities:
				{
					this.RemoveSelectedActivities ();
					return true;
				}
				case UltraWeekViewAction.DisplayAppointmentDialog:
				{
					this.DisplayAppointmentDialog();
					return true;
				}
				case UltraWeekViewAction.AddNewAppointment:
				{
					this.AddNewAppointmentForSelectedDays();
					return true;
				}

				default:
				{
					selectableItem = this.GetSelectableItem( actionCode, shift, control );

					if ( selectableItem != null )
					{
						// get the selectionstrategy
						ISelectionStrategy selStrategy = this.GetSelectionManager( ).GetSelectionStrategy( selectableItem );

						if ( selStrategy != null )
						{
							// Control-style selection applies only to ToggleDaySelection with
							// Control held. Other navigation actions with Control down are treated
							// as plain moves.
							bool isControlSelection = false;
							if ( actionCode == UltraWeekViewAction.ToggleDaySelection )
								isControlSelection = true;
						
							// pass the selectableItem to the selectionstrategy
							if ( !control )
								isControlSelection = false;

							bool result = selStrategy.ProcessKeyBoardItem( selectableItem, shift, control, isControlSelection );

							// The control repaints synchronously after a successful keyboard
							// selection so the new selection shows at once.
							if ( result )
								this.Update();  
						
							return result;    
						}
					}
					return false;
				}
			}
		}


		// this method gets the item that the specified action moves to
		//
		internal ISelectableItem GetSelectableItem( UltraWeekViewAction action, bool controlKeyDown, bool ShiftKeyDown )
		{
			Day selItem = null;

			DateTime activeDate = this.CalendarInfo.ActiveDay.Date;

			WeekAreaUIElement weekElem = this.GetCalendarContainerElement().GetDescendant( typeof( WeekAreaUIElement ) ) as WeekAreaUIElement;

			switch ( action )
			{
				case UltraWeekViewAction.NextDay:
				{
					activeDate = this.GetNextVisibleDay( activeDate );

					selItem = CalendarInfo.GetDay( activeDate, true );
					if ( selItem != null )
						return selItem;
					break;
				}
				case UltraWeekViewAction.PreviousDay:
				{
					activeDate = this.GetPreviousVisibleDay( activeDate );

					selItem = CalendarInfo.GetDay( activeDate, true );
					if ( selItem != null )
						return selItem;
					
					break;
				}
				case UltraWeekViewAction.DayToTheLeft:
				{
					bool needToScrollMore = false;
					// Find the uielement that contains the active day
					DayUIElement dayUIElement = this.FindDayUIElement( activeDate );
					if ( dayUIElement != null )
					{
						// In the leftmost column the move goes back 7 days and then forward by as
						// many visible days as there are rows. In any other column the move goes
						// back the same number of visible days.
						if ( dayUIElement.Column == 0 )
						{
							// Move back a week
							TimeSpan oneWeek = new TimeSpan( 7, 0, 0, 0, 0 );
							activeDate = activeDate.Subtract( oneWeek );

							// If the starting date or any date passed falls on the week area's
							// compressed day of week, one more visible day is stepped.
							if ( (short)activeDate.DayOfWeek == weekElem.GetCompressedDayOfWeek( ) )
								needToScrollMore = true;
							for ( int i = 0; i < weekElem.GetNumberOfRows( ); i++ )
							{
								activeDate = this.GetNextVisibleDay( activeDate );
								
								if ( (short)activeDate.DayOfWeek == weekElem.GetCompressedDayOfWeek( ) )
									needToScrollMore = true;
							}
							if ( needToScrollMore )
								activeDate = this.GetNextVisibleDay( activeDate );
						}
						else
						{
							if ( (short)activeDate.DayOfWeek == weekElem.GetCompressedDayOfWeek( ) )
								needToScrollMore = true;
							for ( int i = 0; i < weekElem.GetNumberOfRows( ); i++ )
							{
								activeDate = this.GetPreviousVisibleDay( activeDate );
								
								if ( (short)activeDate.DayOfWeek == weekElem.GetCompressedDayOfWeek( ) )
									needToScrollMore = true;
							}
							if ( needToScrollMore )
								activeDate = this.GetPreviousVisibleDay( activeDate );
						}
						selItem = this.CalendarInfo.GetDay( activeDate, true );
						if ( selItem != null )
						{
							return selItem;
						}
					}
					break;
				}
				case UltraWeekViewAction.DayToTheRight:
				{
					bool needToScrollMore = false;
					
					// Find the uielement that contains the active day
					DayUIElement dayUIElement = this.FindDayUIElement( activeDate );
					
					if ( dayUIElement != null )
					{
						// Mirror of DayToTheLeft. From the rightmost column, move forward 7 days
						// and then back by the row count; otherwise move forward by the row count.
						// The same compressed-day extra step applies.
						if ( dayUIElement.Column == weekElem.GetNumberOfColumns() - 1 )
						{
							// Move forward a week
							activeDate = activeDate.AddDays( 7 );

							if ( (short)activeDate.DayOfWeek == weekElem.GetCompressedDayOfWeek( ) )
								needToScrollMore = true;
							for ( int i = 0; i < weekElem.GetNumberOfRows( ); i++ )
							{
								activeDate = this.GetPreviousVisibleDay( activeDate );
								if ( (short)activeDate.DayOfWeek == weekElem.GetCompressedDayOfWeek( ) )
									needToScrollMore = true;
							}
							if ( needToScrollMore )
								activeDate = this.GetPreviousVisibleDay( activeDate );
						}
						else
						{
							if ( (short)activeDate.DayOfWeek == weekElem.GetCompressedDayOfWeek( ) )
								needToScrollMore = true;
							for ( int i = 0; i < weekElem.GetNumberOfRows( ); i++ )
							{
								activeDate = this.GetNextVisibleDay( activeDate );
								if ( (short)activeDate.DayOfWeek == weekElem.GetCompressedDayOfWeek( ) )
									needToScrollMore = true;
							}
							if ( needToScrollMore )
								activeDate = this.GetNextVisibleDay( activeDate );
						}
						selItem = this.CalendarInfo.GetDay( activeDate, true );

						if ( selItem != null )
						{
							return selItem;
						}
					}


					break;
				}
				case UltraWeekViewAction.FirstDayInWeek:
				{
					// Walk through and find the day with the right day of week
					System.DayOfWeek activeDayOfWeek = this.GetFirstVisibleDayAsDateTime().DayOfWeek;
					TimeSpan t = new TimeSpan( 1, 0, 0, 0, 0 );
					// The loop subtracts before it tests, so at least one day is always stepped
					// back. Starting on the first visible weekday lands 7 days earlier.
					for ( int i = 0; i < 7; i++ )
					{
						activeDate = activeDate.Subtract( t );
						if ( activeDate.DayOfWeek == activeDayOfWeek )
							break;
					}

					selItem = this.CalendarInfo.GetDay( activeDate, true );
					if ( selItem != null )
						return selItem;

					break;
				}
				case UltraWeekViewAction.LastDayInWeek:
				{
					// Walk through and find the day with the right day of week
					System.DayOfWeek lastDoW = this.GetLastVisibleDayAsDateTime().DayOfWeek;
					// The loop adds before it tests, so starting on the last visible weekday lands
					// 7 days later.
					for ( int i = 0; i < 7; i++ )
					{
						activeDate = activeDate.AddDays( 1 );
						if ( activeDate.DayOfWeek == lastDoW )
							break;
					}

					selItem = this.CalendarInfo.GetDay( activeDate, true );
					if ( selItem != null )
						return selItem;

					break;
				}
				case UltraWeekViewAction.ToggleDaySelection:
				{
					return CalendarInfo.ActiveDay;
				}
			}
			return null;
		}

		internal ISelectableItem GetNextVisibleActivity( bool shift )
		{
			// These two results are discarded.
			RemoveTime( this.GetFirstVisibleDayAsDateTime() );
			RemoveTime( this.GetLastVisibleDayAsDateTime() );

			if ( this.pivotItem is Day )
			{
				Day referencedDay = this.pivotItem as Day;
				this.FindDayUIElement( referencedDay.Date );
				return GetNextVisibleActivity( referencedDay.Date, shift );
			}
			else
			{
				UIElement startElement = null;

				if ( this.pivotItem is Appointment )
				{
					Appointment appointment = this.pivotItem as Appointment;
					startElement = this.GetCalendarContainerElement().GetDescendant( typeof( MultiDayAppointmentUIElement ), appointment );
					if ( startElement == null )
						startElement = this.GetCalendarContainerElement().GetDescendant( typeof( SingleDayAppointmentUIElement ), appointment );
					
					if ( startElement != null )
					{
						if ( shift )
						{
							// One pixel above or below the pivot's element is used, so the scan
							// starts outside the pivot's own rectangle.
							Point startPoint = new Point( startElement.Rect.Left, startElement.Rect.Top - 1 );
							return GetPreviousVisibleActivity( appointment.StartDateTime, startPoint );
						}
						else
						{
							Point startPoint = new Point( startElement.Rect.Left, startElement.Rect.Bottom + 1 );
							return GetNextVisibleActivity( appointment.StartDateTime, startPoint );
						}
					}
				}
				else if ( this.pivotItem is Holiday )
				{
					Holiday holiday = this.pivotItem as Holiday;
					startElement = this.GetCalendarContainerElement().GetDescendant( typeof( MultiDayHolidayUIElement ), holiday );
					if ( startElement == null )
						startElement = this.GetCalendarContainerElement().GetDescendant( typeof( SingleDayHolidayUIElement ), holiday );
					
					if ( startElement != null )
					{
						if ( shift )
						{
							Point startPoint = new Point( startElement.Rect.Left, startElement.Rect.Top - 1 );
							return GetPreviousVisibleActivity( holiday.StartDate, startPoint );
						}
						else
						{
							Point startPoint = new Point( startElement.Rect.Left, startElement.Rect.Bottom + 1 );
							return GetNextVisibleActivity( holiday.StartDate, startPoint );
						}
					}
				}
				else if ( this.pivotItem is Note )
				{
					// Handle notes.
					Note referencedNote = this.pivotItem as Note;
					startElement = this.GetCalendarContainerElement().GetDescendant( typeof( NoteUIElement ), referencedNote );
					if ( startElement != null ) 
					{
						if ( shift )
						{
							Point startPoint = new Point( startElement.Rect.Left, startElement.Rect.Top - 1 );
							return GetPreviousVisibleActivity( referencedNote.Date, startPoint );
						}
						else
						{
							Point startPoint = new Point( startElement.Rect.Left, startElement.Rect.Bottom + 1 );
							return GetNextVisibleActivity( referencedNote.Date, startPoint );
						}
					}
				}
			}
			return null;
		}
		
		internal ISelectableItem GetNextVisibleActivity( DateTime startDate, bool shift )
		{
			DayUIElement elem = this.FindDayUIElement( startDate );

			if ( elem == null ) 
				return null;

			if ( shift )
			{
				// When the pivot is a day, both directions start at the top edge of its cell. A
				// backward search therefore finds only items above that edge on the same day.
				Point startPoint = new Point( elem.Rect.Left, elem.Rect.Top );
				return GetPreviousVisibleActivity( startDate, startPoint );
			}
			else
			{
				Point startPoint = new Point( elem.Rect.Left, elem.Rect.Top );
				return GetNextVisibleActivity( startDate, startPoint );
			}
		}

		internal ISelectableItem GetNextVisibleActivity( DateTime startDate, Point startPoint )
		{
			DateTime currDate = this.RemoveTime( startDate );
			DateTime lastVisibleDate = this.RemoveTime( this.GetLastVisibleDayAsDateTime( ) );

			while( currDate <= lastVisibleDate )
			{
				// Days are visited in order up to the last visible date. Each day with a visible
				// activity is probed pixel row by pixel row down the horizontal centre of its
				// cell.
				if ( this.CalendarInfo.DoesDateRangeHaveVisibleActivity( currDate ) )
				{
					DayUIElement element = this.FindDayUIElement( currDate );

					if ( element != null )
					{
						int positionX = element.Rect.Left + element.Rect.Width / 2;
						int positionY = element.Rect.Top;

						// On the starting day the scan begins at startPoint.Y, just below the
						// pivot's element, so items above the pivot are skipped. Later days are
						// scanned from the top of the cell.
						if ( this.RemoveTime( startDate ) == this.RemoveTime( currDate ) )
							positionY = startPoint.Y;

						for ( int positionYLoop = positionY; positionYLoop < element.Rect.Bottom; positionYLoop++ )
						{
							Appointment appointment = this.GetAppointmentFromPoint( positionX, positionYLoop );
							// Only items starting on the scanned day are returned, so a multi-day
							// item is found only in its start cell. The pivot itself is excluded
							// to keep the search from stopping on it. Appointments win over
							// holidays and holidays over notes at the same row.
							if ( appointment != null && appointment != this.pivotItem && this.RemoveTime( appointment.StartDateTime ) == this.RemoveTime( element.Date ) )
								return appointment;
						
							Holiday holiday = this.GetHolidayFromPoint( positionX, positionYLoop );
							if ( holiday != null && holiday != this.pivotItem && this.RemoveTime( holiday.StartDate ) == this.RemoveTime( element.Date ) )
								return holiday;
						
							Note note = this.GetNoteFromPoint( positionX, positionYLoop );
							if ( note != null && note != this.pivotItem && this.RemoveTime( note.Date ) == this.RemoveTime( element.Date ) )
								return note;
						}
					}
				}

				currDate = this.GetNextVisibleDay( currDate );

				// Stops when the next visible day passes the last visible date; the search does
				// not continue into the next week.
				if ( currDate > lastVisibleDate )
					return null;
			}
			return null;
		}

		internal ISelectableItem GetPreviousVisibleActivity( DateTime startDate, Point startPoint )
		{
			DateTime currDate = this.RemoveTime( startDate );
			DateTime lastVisibleDate = this.RemoveTime( this.GetFirstVisibleDayAsDateTime() );

			// Mirror of the forward scan. Days are walked backward down to the first visible date,
			// and each cell is scanned upward from its bottom, or from just above the pivot on the
			// starting day. The row at Rect.Top itself is never probed.
			while( currDate >= lastVisibleDate )
			{
				if ( this.CalendarInfo.DoesDateRangeHaveVisibleActivity( currDate ) )
				{
					DayUIElement element = this.FindDayUIElement( currDate );

					if ( element != null )
					{
						int positionX = element.Rect.Left + element.Rect.Width / 2;
						int positionY = element.Rect.Bottom;

						if ( this.RemoveTime( startDate ) == this.RemoveTime( currDate ) )
							positionY = startPoint.Y;

						for ( int positionYLoop = positionY; positionYLoop > element.Rect.Top; positionYLoop-- )
						{
							Appointment appointment = this.GetAppointmentFromPoint( positionX, positionYLoop );
							if ( appointment != null && appointment != this.pivotItem && this.RemoveTime( appointment.StartDateTime ) == this.RemoveTime( element.Date ) )
								return appointment;
						
							Holiday holiday = this.GetHolidayFromPoint( positionX, positionYLoop );
							if ( holiday != null && holiday != this.pivotItem && this.RemoveTime( holiday.StartDate ) == this.RemoveTime( element.Date ) )
								return holiday;
						
							Note note = this.GetNoteFromPoint( positionX, positionYLoop );
							if ( note != null && note != this.pivotItem && this.RemoveTime( note.Date ) == this.RemoveTime( element.Date ) )
								return note;
						}
					}
				}
				
				currDate = this.GetPreviousVisibleDay( currDate );

				if ( currDate < lastVisibleDate )
					return null;
			}
			return null;
		}

		#endregion // PerformAction

		#region IsKeyMapped
		/// <summary>
		/// Returns whether the specified keys are mapped to a ui element.
		/// </summary>
		/// <param name="keyData">keys to check for</param>
		/// <returns>true if the specified key data is mapped to an element</returns>
		protected internal override bool IsKeyMapped( Keys keyData )
		{
			return this.KeyActionMappings.IsKeyMapped( keyData, (long)this.CurrentState );
		}
		#endregion // IsKeyMapped

		#region IsInputKey
		
		/// <summary>
		/// Specifies whether it is an input key or not
		/// </summary>
		/// <param name="keyData">The input key.</param>
		/// <returns>True if the key is input key</returns>
		protected override bool IsInputKey(Keys keyData)
		{
			if ( ! this.ContainsFocus )
				return false;

			if ( this.KeyActionMappings.IsKeyMapped( keyData, (long)this.CurrentState ) )
				return true;
			
			return base.IsInputKey(keyData);
		}
		#endregion IsInputKey

		#endregion // PerformKeyAction

		#endregion // Methods

		#region Events

		#region AfterPerformAction

		/// <summary>
		/// Allows for canceling actions and then performing custom actions.
		/// </summary>
		/// <remarks>
		/// <p class="body">The PerformAction will fire before UltraWeekView stops executing an actionm, but after the Cancel value has been checked.</p>
		/// <p class="body">Since PerformAction has performed some function, the BeforePerformAction can be cancelled if a user wants complete control over what happens next IE: setting a new selected appointment or calling a further action.</p>
		/// </remarks>
		[ LocalizedDescription("LD_UltraWeekView_E_AfterPerformAction") ]
		public event AfterWeekViewPerformActionEventHandler AfterPerformAction;
		
		#endregion // AfterPerformAction
	
		#region BeforePerformAction

		/// <summary>
		/// Allows for canceling actions prior to UltraWeekView performing an action.
		/// </summary>
		/// <remarks>
		/// <p class="body">The BeforePerformAction event will fire when an action has been called by a user, but before UltraWeekView executes them. Since certain actions are not allowed if they will not perform anything, actions will fire this event only if they can actually perform. For example, if the user clicks Add and a selected appointment is within range, BeforePerformAction will fire.</p>
		/// </remarks>
		[ LocalizedDescription("LD_UltraWeekView_E_BeforePerformAction") ]
		public event BeforeWeekViewPerformActionEventHandler BeforePerformAction;
	
		#endregion // BeforePerformAction
	
		#region OnAfterPerformAction

		/// <summary>
		/// Called when an action has been performed.
		/// </summary>
		protected virtual void OnAfterPerformAction( AfterWeekViewPerformActionEventArgs e )
		{
			// The EventArgs should not be null.
			//
			if(null == e)
				throw new ArgumentNullException( SR.GetString("LE_ArgumentNullException_59") );

			// Nothing is raised when no handler is attached or the event manager blocks this
			// event. The in-progress count is decremented in finally, so a throwing handler does
			// not leave the event marked as running.
			if ( this.AfterPerformAction == null ) return;
					
			if (!EventManager.CanFireEvent(UltraMonthViewSingleEventIds.AfterPerformAction)) return;
			EventManager.IncrementInProgress(UltraMonthViewSingleEventIds.AfterPerformAction);
			try
			{
				this.AfterPerformAction( this, e );
			}
			finally
			{
				EventManager.DecrementInProgress(UltraMonthViewSingleEventIds.AfterPerformAction );
			}
		}

		#endregion OnAfterPerformAction

		#region OnBeforePerformAction

		/// <summary>
		/// Called when an action is about to be performed.
		/// </summary>
		protected virtual void OnBeforePerformAction( BeforeWeekViewPerformActionEventArgs e )
		{
			if(e == null)
				throw new ArgumentNullException( SR.GetString("LE_ArgumentNullException_59") );

			// Same pattern as OnAfterPerformAction. A handler that sets Cancel stops the action in
			// PerformAction.
			if ( this.BeforePerformAction == null ) return;
					
			if (!EventManager.CanFireEvent(UltraMonthViewSingleEventIds.BeforePerformAction)) return;
			EventManager.IncrementInProgress(UltraMonthViewSingleEventIds.BeforePerformAction);
			try
			{
				this.BeforePerformAction( this, e );
			}
			finally
			{
				EventManager.DecrementInProgress(UltraMonthViewSingleEventIds.BeforePerformAction );
			}
		}

		#endregion OnBeforePerformAction

		#endregion // Events
	
		#region ResolveDayAppearance

		/// <summary>
		/// Resolves the specified appearance data for the day in the specified column number, row number and owner combination.
		/// </summary>
		/// <param name="date">Date for which to resolve the appearance</param>
		/// <param name="appData">Out parameter to resolve</param>
		/// <param name="requestedProps">Properties to resolve</param>
		/// <param name="owner">Owner used for searching grouping data structures.</param>
		protected internal override void ResolveDayAppearance( DateTime date,
			ref AppearanceData appData, ref AppearancePropFlags requestedProps, Owner owner )
		{
			// Order matters here. The day look is applied first, then the week look, and the fixed
			// day-row defaults last. Each step fills only properties still requested, so earlier
			// sources win.
			if ( null != this.CalendarLook )
			{
				// Resolve the day appearance and blend in the defaults of the days row.
				// 
				AppearanceData dayRowAppearance = new AppearanceData();
				dayRowAppearance.BorderColor   = SystemColors.ControlText;
				dayRowAppearance.BorderAlpha   = Alpha.Opaque;
				dayRowAppearance.TextHAlign			= HAlign.Right;
				dayRowAppearance.TextVAlign			= VAlign.Middle;
				dayRowAppearance.ImageHAlign		= HAlign.Left;
				dayRowAppearance.ImageVAlign			= VAlign.Middle;
				this.CalendarLook.ResolveDayAppearance( date, ref appData, ref requestedProps,
					false, this.IsDayActive( date ), false, false, this.CalendarInfo, false, owner );

				// Also resolve the appearance of the week the day belongs to.
				// 
				Week week = this.CalendarInfo.GetWeek( date  );
				this.CalendarLook.ResolveWeekAppearance( week.WeekNumber, week.Year.YearNumber, ref appData, ref requestedProps, false );

				AppearanceData.Merge	( ref appData, ref dayRowAppearance, ref requestedProps );
			}

			// Any property still unset after the looks gets a hard default, and its flag is
			// removed from requestedProps so later resolvers leave it alone.
			if ( 0 != ( (long)requestedProps & (long)AppearancePropFlags.BackColor ) 
				&& ! appData.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
			{
				// The Standard style uses the window colour; other styles use the working-hour
				// time slot colour.
				if ( ViewStyle.Standard == this.CalendarLook.ViewStyle )
					appData.BackColor = SystemColors.Window;
				else
				{
					appData.BackColor = Outlook2003Colors.WorkingHourTimeSlotBackColor;
				}

				requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
			}

			if ( 0 != ( (long)requestedProps & (long)AppearancePropFlags.ForeColor ) 
				&& ! appData.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) )
			{
				appData.ForeColor = SystemColors.ControlText;
				requestedProps = requestedProps & ~AppearancePropFlags.ForeColor;
			}

			if ( 0 != ( (long)requestedProps & (long)AppearancePropFlags.BorderColor ) 
				// Default to using the WindowText system color for the border.
				//
				&& !appData.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) )
			{
				appData.BorderColor = SystemColors.WindowText;

				requestedProps = requestedProps & ~AppearancePropFlags.BorderColor;
			}
			
			if ( 0 != ( (long)requestedProps & (long)AppearancePropFlags.BorderAlpha )
				&& !appData.HasPropertyBeenSet( AppearancePropFlags.BorderAlpha ) )
			{
				appData.BorderAlpha = Alpha.Opaque;

				requestedProps = requestedProps & ~AppearancePropFlags.BorderAlpha;
			}
			if ( 0 != ( (long)requestedProps & (long)AppearancePropFlags.TextHAlign ) 
				&& ! appData.HasPropertyBeenSet( AppearancePropFlags.TextHAlign ) )
			{
				appData.TextHAlign = HAlign.Right;
				requestedProps = requestedProps & ~AppearancePropFlags.TextHAlign;
			}

			if ( 0 != ( (long)requestedProps & (long)AppearancePropFlags.TextVAlign ) 
				&& ! appData.HasPropertyBeenSet( AppearancePropFlags.TextVAlign ) )
			{
				appData.TextVAlign = VAlign.Middle;
				requestedProps = requestedProps & ~AppearancePropFlags.TextVAlign;
			}


			// The remaining font settings are resolved before the final mask, so fonts are filled
			// in while their flags are still requested.
			this.ResolveRemainingFontSettings( ref appData, ref requestedProps );
			
			// A fixed set of flags is cleared, so callers will not resolve those properties any
			// further after this method.
			requestedProps = requestedProps & ~flagsClearedAfterDayResolve;
		}

		#endregion // ResolveDayAppearance

		#region ResolveSelectedDayAppearance

		/// <summary>
		/// Resolves the selected appearance data for the day in the specified column number, row number and owner combination.
		/// </summary>
		/// <param name="date">Date for which to resolve the appearance</param>
		/// <param name="appData">Out parameter to resolve</param>
		/// <param name="requestedProps">Properties to resolve</param>
		protected internal override void ResolveSelectedDayAppearance( DateTime date,
			ref AppearanceData appData, ref AppearancePropFlags requestedProps )
		{
			if ( null != this.CalendarLook )
				this.CalendarLook.ResolveDayAppearance( date, ref appData, ref requestedProps,
					true, this.IsDayActive( date ), false, false, this.CalendarInfo );
		}

		#endregion // ResolveSelectedDayAppearance

		#region ResolveDayHeaderAppearance

		/// <summary>
		/// Resolves the specified appearance data for the day in the specified column.
		/// </summary>
		/// <param name="date">Date for which to resolve the appearance</param>
		/// <param name="appData">Out parameter to resolve</param>
		/// <param name="requestedProps">Properties to resolve</param>
		protected internal override void ResolveDayHeaderAppearance( DateTime date,
			ref AppearanceData appData, ref AppearancePropFlags requestedProps )
		{
			// Blend in the day row's appearance as well to keep the 
			// backward compatibility with how day header appearance
			// was resolved.
			//
			if ( null != this.CalendarLook )
			{
				AppearanceData dayRowAppearance = new AppearanceData();
				dayRowAppearance.BorderColor   = SystemColors.ControlText;
				dayRowAppearance.BorderAlpha   = Alpha.Opaque;
				dayRowAppearance.TextHAlign			= HAlign.Right;
				dayRowAppearance.TextVAlign			= VAlign.Middle;
				dayRowAppearance.ImageHAlign		= HAlign.Left;
				dayRowAppearance.ImageVAlign			= VAlign.Middle;
				dayRowAppearance.BackColor			= Color.Transparent;

				// In office 2003 mode, use the control color for the header and
				// highlight today's header.
				// 
				if ( this.CalendarLook.ViewStyle == ViewStyle.Office2003 )
				{
					dayRowAppearance.BackColor          = SystemColors.Control;

					// In the Office2003 style, today's header gets a gradient and the today border
					// colour when themes are active. Without themes it uses the selected-day
					// border colour, falling back to the highlight colour. Other days get
					// ControlDark borders.
					if ( date.Date == System.DateTime.Today )
					{
						if ( this.ThemesActive )
						{
							dayRowAppearance.BackColor2		= Outlook2003Colors.GetTodayHeaderBackColor2( dayRowAppearance.BackColor );
							dayRowAppearance.BackGradientStyle				= GradientStyle.Vertical;
							dayRowAppearance.BorderColor	= this.TodayBorderColor;
						}
						else
						{
							dayRowAppearance.BackGradientStyle				= GradientStyle.None;
							if ( this.CalendarLook.HasSelectedDayAppearance &&
								this.CalendarLook.SelectedDayAppearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) )
							{
								dayRowAppearance.BorderColor = this.CalendarLook.SelectedDayAppearance.BorderColor;
							}
							else
							{
								dayRowAppearance.BorderColor = SystemColors.Highlight;
							}
						}
					}
					else
						dayRowAppearance.BorderColor = SystemColors.ControlDark;
				}

				// Today's border is written before the day header look is resolved, so the
				// highlight takes precedence over any header border the look sets.
				if ( date.Date == System.DateTime.Today && dayRowAppearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor )
					&& ( 0 != ( (long)requestedProps & (long)AppearancePropFlags.BorderColor ) ) )
				{
					appData.BorderColor						= dayRowAppearance.BorderColor;
					requestedProps							&= ~AppearancePropFlags.BorderColor;
				}

				// Now resolve the day header appearance
				// 
				this.CalendarLook.ResolveDayHeaderAppearance( date, ref appData, ref requestedProps,
					false, this.IsDayActive( date ), false, this.CalendarInfo, false );

				Week week = this.CalendarInfo.GetWeek( date );

				this.CalendarLook.ResolveWeekAppearance( week.WeekNumber, week.Year.YearNumber, ref appData, ref requestedProps, false );

				AppearanceData.Merge ( ref appData, ref dayRowAppearance, ref requestedProps );
			}

			if ( 0 != ( (long)requestedProps & (long)AppearancePropFlags.BackColor ) 
				&& ! appData.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
			{
				appData.BackColor = Color.Transparent;

				requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
			}

			if ( 0 != ( (long)requestedProps & (long)AppearancePropFlags.ForeColor ) 
				&& ! appData.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) )
			{
				appData.ForeColor = SystemColors.ControlText;
				requestedProps = requestedProps & ~AppearancePropFlags.ForeColor;
			}

			if ( 0 != ( (long)requestedProps & (long)AppearancePropFlags.BorderColor ) 
				// Default to using the WindowText system color for the border.
				//
				&& !appData.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) )
			{
				appData.BorderColor = SystemColors.WindowText;

				requestedProps = requestedProps & ~AppearancePropFlags.BorderColor;
			}
			
			if ( 0 != ( (long)requestedProps & (long)AppearancePropFlags.BorderAlpha )
				&& !appData.HasPropertyBeenSet( AppearancePropFlags.BorderAlpha ) )
			{
				appData.BorderAlpha = Alpha.Opaque;

				requestedProps = requestedProps & ~AppearancePropFlags.BorderAlpha;
			}
			if ( 0 != ( (long)requestedProps & (long)AppearancePropFlags.TextHAlign ) 
				&& ! appData.HasPropertyBeenSet( AppearancePropFlags.TextHAlign ) )
			{
				appData.TextHAlign = HAlign.Right;
				requestedProps = requestedProps & ~AppearancePropFlags.TextHAlign;
			}

			if ( 0 != ( (long)requestedProps & (long)AppearancePropFlags.TextVAlign ) 
				&& ! appData.HasPropertyBeenSet( AppearancePropFlags.TextVAlign ) )
			{
				appData.TextVAlign = VAlign.Middle;
				requestedProps = requestedProps & ~AppearancePropFlags.TextVAlign;
			}

			this.ResolveRemainingFontSettings( ref appData, ref requestedProps );
		}

		#endregion // ResolveDayHeaderAppearance

		#region ResolveSelectedDayHeaderAppearance

		/// <summary>
		/// Resolves the selected appearance data for the day header in the specified column number and owner combination.
		/// </summary>
		/// <param name="date">Date for which to resolve the appearance</param>
		/// <param name="appData">Out parameter to resolve</param>
		/// <param name="requestedProps">Properties to resolve</param>
		protected internal override void ResolveSelectedDayHeaderAppearance( DateTime date,
			ref AppearanceData appData, ref AppearancePropFlags requestedProps )
		{
			if ( null != this.CalendarLook )
			{
				// With HideSelection on, the header is resolved as unselected, and a still-unset
				// back colour falls back to transparent instead of the window colour.
				bool selectedBack = !this.HideSelection;

				this.CalendarLook.ResolveDayHeaderAppearance( date, ref appData, ref requestedProps, selectedBack,
					this.IsDayActive( date ), false, this.CalendarInfo, false );
			}

			if ( 0 != ( (long)requestedProps & (long)AppearancePropFlags.BackColor ) 
				&& ! appData.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
			{
				if ( this.HideSelection )
					appData.BackColor = Color.Transparent;
				else
					appData.BackColor = SystemColors.Window;

				requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
			}

			if ( 0 != ( (long)requestedProps & (long)AppearancePropFlags.ForeColor ) 
				&& ! appData.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) )
			{
				appData.ForeColor = SystemColors.ControlText;
				requestedProps = requestedProps & ~AppearancePropFlags.ForeColor;
			}

			// Selected borders for 2003 look are handled differently
			if( this.CalendarLook.ViewStyle == ViewStyle.Standard && 
				( 0 != ( (long)requestedProps & (long)AppearancePropFlags.BorderColor ) ) 
				// Default to using the WindowText system color for the border.
				//
				&& !appData.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) )
			{
				appData.BorderColor = SystemColors.WindowText;
				requestedProps = requestedProps & ~AppearancePropFlags.BorderColor;
			}
			
			if ( 0 != ( (long)requestedProps & (long)AppearancePropFlags.BorderAlpha )
				&& !appData.HasPropertyBeenSet( AppearancePropFlags.BorderAlpha ) )
			{
				appData.BorderAlpha = Alpha.Opaque;

				requestedProps = requestedProps & ~AppearancePropFlags.BorderAlpha;
			}
			if ( 0 != ( (long)requestedProps & (long)AppearancePropFlags.TextHAlign ) 
				&& ! appData.HasPropertyBeenSet( AppearancePropFlags.TextHAlign ) )
			{
				appData.TextHAlign = HAlign.Right;
				requestedProps = requestedProps & ~AppearancePropFlags.TextHAlign;
			}

			if ( 0 != ( (long)requestedProps & (long)AppearancePropFlags.TextVAlign ) 
				&& ! appData.HasPropertyBeenSet( AppearancePropFlags.TextVAlign ) )
			{
				appData.TextVAlign = VAlign.Middle;
				requestedProps = requestedProps & ~AppearancePropFlags.TextVAlign;
			}
			if ( 0 != ( (long)requestedProps & (long)AppearancePropFlags.ImageHAlign ) 
				&& ! appData.HasPropertyBeenSet( AppearancePropFlags.ImageHAlign ) )
			{
				appData.ImageHAlign = HAlign.Left;
				requestedProps = requestedProps & ~AppearancePropFlags.ImageHAlign;
			}

			if ( 0 != ( (long)requestedProps & (long)AppearancePropFlags.ImageVAlign ) 
				&& ! appData.HasPropertyBeenSet( AppearancePropFlags.ImageVAlign ) )
			{
				appData.ImageVAlign		= VAlign.Middle;
				requestedProps			= requestedProps & ~AppearancePropFlags.ImageVAlign;
			}
		}

		#endregion // ResolveSelectedDayHeaderAppearance
		
		#region GetDayFromPoint

		/// <summary>
		/// Returns the <see cref="Day"/> for the specified point.
		/// </summary>
		/// <param name="point">Specifies the pixel coordinates of the point.</param>
		/// <returns>The <see cref="Day"/> for the specified point. Returns a null reference (Nothing in Visual Basic) if no day exists for the given point.</returns>
		public Day GetDayFromPoint( Point point )
		{
			return this.GetDayFromPoint( point.X, point.Y );
		}

		/// <summary>
		/// Returns the <see cref="Day"/> for the specified point.
		/// </summary>
		/// <param name="x">The horizontal coordinate of the point.</param>
		/// <param name="y">The vertical coordinate of the point.</param>
		/// <returns>The <see cref="Day"/> for the specified point. Returns a null reference (Nothing in Visual Basic) if no day exists for the given point.</returns>
		public override Day GetDayFromPoint( int x, int y )
		{
			DayUIElement dayElement = this.GetDayUIElementFromPoint( x, y );

			if( dayElement != null )
				return( dayElement.Day );
			else return null;
		}

		#endregion // GetDayFromPoint
			
		#region GetAppointmentFromPoint

		/// <summary>
		/// Returns the <see cref="Appointment"/> for the specified point.
		/// </summary>
		/// <param name="point">Specifies the pixel coordinates of the point.</param>
		/// <returns>The <see cref="Appointment"/> for the specified point. Returns a null reference (Nothing in Visual Basic) if no appointment exists for the given point.</returns>
		public Appointment GetAppointmentFromPoint( Point point )
		{
			return this.GetAppointmentFromPoint( point.X, point.Y );
		}

		/// <summary>
		/// Returns the <see cref="Appointment"/> for the specified point.
		/// </summary>
		/// <param name="x">The horizontal coordinate of the point.</param>
		/// <param name="y">The vertical coordinate of the point.</param>
		/// <returns>The <see cref="Appointment"/> for the specified point. Returns a null reference (Nothing in Visual Basic) if no appointment exists for the given point.</returns>
		public override Appointment GetAppointmentFromPoint( int x, int y )
		{
			UIElement elem = this.GetAppointmentUIElementFromPoint( x, y );

			if( elem != null )
			{
				if ( elem is SingleDayAppointmentUIElement )
				{
					SingleDayAppointmentUIElement apptUIElem = (SingleDayAppointmentUIElement)elem;
					return apptUIElem.Appointment;
				}
				// Handle the case of multi day appointments
				else if ( elem is MultiDayAppointmentUIElement )
				{
					MultiDayAppointmentUIElement apptUIElem = (MultiDayAppointmentUIElement)elem;
					return apptUIElem.Appointment;
				}
			}
			return null;
		}

		#endregion // GetAppointmentFromPoint

		#region GetHolidayFromPoint

		/// <summary>
		/// Returns the <see cref="Holiday"/> for the specified point.
		/// </summary>
		/// <param name="point">Specifies the pixel coordinates of the point.</param>
		/// <returns>The <see cref="Holiday"/> for the specified point. Returns a null reference (Nothing in Visual Basic) if no holiday exists for the given point.</returns>
		public Holiday GetHolidayFromPoint( Point point )
		{
			return this.GetHolidayFromPoint( point.X, point.Y );
		}

		/// <summary>
		/// Returns the <see cref="Holiday"/> for the specified point.
		/// </summary>
		/// <param name="x">The horizontal coordinate of the point.</param>
		/// <param name="y">The vertical coordinate of the point.</param>
		/// <returns>The <see cref="Holiday"/> for the specified point. Returns a null reference (Nothing in Visual Basic) if no holiday exists for the given point.</returns>
		public override Holiday GetHolidayFromPoint( int x, int y )
		{
			UIElement elem = this.GetHolidayUIElementFromPoint( x, y );

			if( elem != null )
			{
				if ( elem is SingleDayHolidayUIElement )
				{
					SingleDayHolidayUIElement apptUIElem = (SingleDayHolidayUIElement)elem;
					return apptUIElem.Holiday;
				}
				// Handle the case of multi day holiday
				else if ( elem is MultiDayHolidayUIElement )
				{
					MultiDayHolidayUIElement apptUIElem = (MultiDayHolidayUIElement)elem;
					return apptUIElem.Holiday;
				}
			}
			return null;
		}

		#endregion // GetHolidayFromPoint

		#region GetNoteFromPoint

		/// <summary>
		/// Returns the <see cref="Note"/> for the specified point.
		/// </summary>
		/// <param name="point">Specifies the pixel coordinates of the point.</param>
		/// <returns>The <see cref="Note"/> for the specified point. Returns a null reference (Nothing in Visual Basic) if no note exists for the given point.</returns>
		public Note GetNoteFromPoint( Point point )
		{
			return this.GetNoteFromPoint( point.X, point.Y );
		}

		/// <summary>
		/// Returns the <see cref="Note"/> for the specified point.
		/// </summary>
		/// <param name="x">The horizontal coordinate of the point.</param>
		/// <param name="y">The vertical coordinate of the point.</param>
		/// <returns>The <see cref="Note"/> for the specified point. Returns a null reference (Nothing in Visual Basic) if no note exists for the given point.</returns>
		public override Note GetNoteFromPoint( int x, int y )
		{
			UIElement elem = this.GetNoteUIElementFromPoint( x, y );
			
			if( elem != null )
			{
				if ( elem is NoteUIElement )
				{
					NoteUIElement apptUIElem = (NoteUIElement)elem;
					return apptUIElem.Note;
				}
			}
			return null;
		}

		#endregion // GetNoteFromPoint

		#region ScrollDayIntoView
		/// <summary>
		/// Method checks to see if day has been scrolled completely into view and if not, selects and scrolls to the day.
		/// </summary>
		/// <param name="date">The date to scroll into view</param>
		public void ScrollDayIntoView( DateTime date )
		{
			// A date that is already drawn, or one outside MinDate..MaxDate, leaves the view
			// unchanged.
			DayUIElement elem = this.FindDayUIElement( date );
			
			if ( elem != null )
				return;
			
			if ( date < this.CalendarInfo.MinDate || date > this.CalendarInfo.MaxDate )
				return;

			// Find the day we need to get to is located
			DayOfWeek visibleFirstDayOfWeek = this.GetEffectiveFirstVisibleDayOfWeek();
			DateTime dateBack = date;
			TimeSpan days = new TimeSpan( 1, 0, 0, 0, 0 );
			// Walks back at most 6 days to the effective first visible weekday, giving the first
			// date of the target's week.
			for ( int i = 0; i < 7; i++ )
			{
				if ( (int)dateBack.DayOfWeek == (int)visibleFirstDayOfWeek.DayOfTheWeek )
					break;
				dateBack = dateBack.Subtract( days );
			}
			
			// If the target date is after the first visible day
			// scroll up until we get there.
			int numWeeksToScroll;
			if ( dateBack > this.GetFirstVisibleDayAsDateTime() )
			{
				days = dateBack.Subtract( this.GetFirstVisibleDayAsDateTime() );
				// The week count truncates, so 20 days gives 2 weeks. The scroll fires
				// BeforeScroll and AfterScroll with the type ThumbPosition.
				numWeeksToScroll = days.Days / 7;
				this.ScrollControl( numWeeksToScroll, false, ScrollEventType.ThumbPosition, true );
			}
			// If the first visible day is after the target date
			// scroll down until it becomes visible
			else if ( dateBack < this.GetFirstVisibleDayAsDateTime() )
			{
				days = this.GetFirstVisibleDayAsDateTime().Subtract( dateBack );
				this.ScrollControl( days.Days / 7, true, ScrollEventType.ThumbPosition, true );
			}

			WeekAreaUIElement weekAreaUIElem = this.GetCalendarContainerElement().GetDescendant( typeof( WeekAreaUIElement ) ) as WeekAreaUIElement;

			if ( weekAreaUIElem != null )
				weekAreaUIElem.DirtyChildElements( true );
		}
		
		#endregion // ScrollDayIntoView

		#region GetDayOfWeekFromPoint

		/// <summary>
		/// Returns the <see cref="DayOfWeek"/> for the specified point.
		/// </summary>
		/// <param name="point">Specifies the pixel coordinates of the point.</param>
		/// <returns>The <see cref="DayOfWeek"/> for the specified point. Returns a null reference (Nothing in Visual Basic) if no dayof week exists for the given point.</returns>
		public DayOfWeek GetDayOfWeekFromPoint( Point point )
		{
			return this.GetDayOfWeekFromPoint( point.X, point.Y );
		}

		/// <summary>
		/// Returns the <see cref="DayOfWeek"/> for the specified point.
		/// </summary>
		/// <param name="x">The horizontal coordinate of the point.</param>
		/// <param name="y">The vertical coordinate of the point.</param>
		/// <returns>The <see cref="DayOfWeek"/> for the specified point. Returns a null reference (Nothing in Visual Basic) if no dayofweek exists for the given point.</returns>
		public override DayOfWeek GetDayOfWeekFromPoint( int x, int y )
		{
			DayUIElement dayElement = this.GetDayUIElementFromPoint( x, y );

			if( dayElement != null )
			{
				// The System.DayOfWeek value is cast by its number to index DaysOfWeek.
				DayOfWeekEnum day = (DayOfWeekEnum)dayElement.Date.DayOfWeek;
				return this.CalendarInfo.DaysOfWeek[day];
			}
			
			return null;
		}

		#endregion // GetDayOfWeekFromPoint

		#region GetWeekFromPoint

		/// <summary>
		/// Returns the <see cref="Week"/> for the specified point.
		/// </summary>
		/// <param name="point">Specifies the pixel coordinates of the point.</param>
		/// <returns>The <see cref="Week"/> for the specified point. Returns a null reference (Nothing in Visual Basic) if no week exists for the given point.</returns>
		public Week GetWeekFromPoint( Point point )
		{
			return this.GetWeekFromPoint( point.X, point.Y );
		}

		/// <summary>
		/// Returns the <see cref="Week"/> for the specified point.
		/// </summary>
		/// <param name="x">The horizontal coordinate of the point.</param>
		/// <param name="y">The vertical coordinate of the point.</param>
		/// <returns>The <see cref="Week"/> for the specified point. Returns a null reference (Nothing in Visual Basic) if no week exists for the given point.</returns>
		public override Week GetWeekFromPoint( int x, int y )
		{
			Point point = new Point( x, y );
			// Any point inside the control, including headers and scroll bars, returns the visible
			// week.
			if( this.ControlUIElement.PointInElement( point ) )
				return this.VisibleWeek;
			else return null;
		}

		#endregion // GetWeekFromPoint
	
		#region GetDayUIElementFromPoint

		/// <summary>
		/// Returns the <see cref="DayUIElement"/> for the specified point.
		/// </summary>
		/// <param name="x">The horizontal coordinate of the point.</param>
		/// <param name="y">The vertical coordinate of the point.</param>
		/// <returns>The <see cref="DayUIElement"/> for the specified point. Returns a null reference (Nothing in Visual Basic) if no dayelement exists for the given point.</returns>
		internal DayUIElement GetDayUIElementFromPoint( int x, int y )
		{
			Point pt = new Point( x, y );
			// The container is looked up at the point itself, so under grouping the owner column
			// under the point is searched.
			WeekAreaUIElement weekElement = this.GetCalendarContainerElement( x, y ).GetDescendant( typeof( WeekAreaUIElement ) ) as WeekAreaUIElement;

			if ( weekElement == null )
				return null;

			foreach( UIElement tempElem in weekElement.ChildElements )
			{
				DayUIElement dayElem = tempElem as DayUIElement;
				if ( dayElem != null )
				{
					if( dayElem.Rect.Contains( pt ) )
						return dayElem;
				}
			}
			return null;
		}

		/// <summary>
		/// Returns the <see cref="DayUIElement"/> for the specified date.
		/// </summary>
		/// <param name="date">The date of the day</param>
		/// <returns><see cref="DayUIElement"/> found in main array</returns>
		internal DayUIElement FindDayUIElement( DateTime date )
		{
			// The date is matched on year, month and day only, so any time part of the argument is
			// ignored. A date not drawn in the current week returns null.
			WeekAreaUIElement weekAreaUIElem = this.GetCalendarContainerElement().GetDescendant( typeof( WeekAreaUIElement ) ) as WeekAreaUIElement;
			
			if ( weekAreaUIElem == null ) 
				return null;

			foreach ( UIElement elem in weekAreaUIElem.ChildElements )
			{
				if ( elem is DayUIElement )
				{
					DayUIElement dayElem = (DayUIElement)elem;

					// If the date is within the range of the day, return it
					if ( ( date.Year == dayElem.Date.Year )
						&& ( date.Month == dayElem.Date.Month )
						&& ( date.Day == dayElem.Date.Day ) )
					{
						return dayElem;
					}
				}
			}
			return null;
		}

		#endregion // GetDayUIElementFromPoint

		#endregion

	}
}
