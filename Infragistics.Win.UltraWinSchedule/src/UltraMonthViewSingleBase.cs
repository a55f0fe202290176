/*
 * Hosts the shared behavior of the month-style and week-style schedule controls: activity
 * selection, drag and drop, in-place editing, owner columns and appearance resolution, with
 * layout, scrolling and hit testing left to overrides. Mouse and keyboard input arrives through
 * the control overrides and the ISelectionManager members, which update the CalendarInfo selection
 * collections and set pivotItem as the anchor for range selection. Editing is driven by the
 * editor's own events: before-enter sets editModeActivity, before-exit writes the edited text
 * back, and after-exit clears it again. Owner grouping is tracked by horizontalScrollPosition,
 * which is kept inside the range of visible owners. Owner header height is cached and tied to the
 * VisibleOwners version, so it is only re-measured after the owners or their header appearance
 * change.
 */
#region Using directives
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Security.Permissions;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.UltraWinScrollBar;
#endregion Using directives
namespace Infragistics.Win.UltraWinSchedule
{
	#region base class

	/// <summary>
	/// Base class for controls that emulate the Microsoft Outlook Month view.
	/// </summary>
	public abstract partial class UltraMonthViewSingleBase : UltraScheduleControlBase, ISelectionManager, ISilentTextBoxOwner, IEmbeddableEditorOwner
	{
		protected int lastScrollValue;

		#region Private Variables

		/// <summary>
		/// Defaults are shared by the field initializers, the ShouldSerialize methods and the Reset
		/// methods below. A property is written out only when its field differs from its default
		/// here.
		/// </summary>
		private static readonly ActivityDisplayStyleEnum defaultActivityDisplayStyle = ActivityDisplayStyleEnum.All;
		private static readonly bool defaultAppointmentEndTimeVisible = false;
		private static readonly UIElementBorderStyle	defaultBorderStyle = UIElementBorderStyle.Default;
		private static readonly UIElementBorderStyle	defaultBorderStyleDay = UIElementBorderStyle.Default;
		private static readonly DayDisplayStyleEnum	defaultDayDisplayStyle = DayDisplayStyleEnum.Auto;
		private static readonly bool					defaultScrollbarVisible = true;
		private static readonly int						defaultScrollChangeSmall = 1;
		private static readonly TimeDisplayStyleEnum	defaultTimeDisplayStyle = TimeDisplayStyleEnum.Time12Hour;

		private static readonly bool					defaultAutoAppointmentDialog = true;
		private static readonly TipStyleActivity		defaultTipStyleActivity = TipStyleActivity.All;
		private static readonly ShowEditorButtons		defaultShowEditorButtons = ShowEditorButtons.EditModeOnly;

		/// <summary>
		/// The MaximumOwnersInView setter throws for any value below maximumOwnersInView_MinValue,
		/// so at least one owner column is always requested.
		/// </summary>
		private static readonly int						defaultMaximumOwnersInView = 1;
		private static readonly int						maximumOwnersInView_MinValue = 1;
		private static readonly OwnerDisplayStyle		defaultOwnerDisplayStyle = OwnerDisplayStyle.Merged;
		private static readonly OwnerNavigationStyle	defaultOwnerNavigationStyle = OwnerNavigationStyle.DropDown;

		/// <summary>
		/// GetOwnerColumnWidth places INTER_OWNER_HORIZONTAL_SPACING between each pair of adjacent
		/// owner columns. OwnerHeaderHeight adds OWNER_HEADER_VERTICAL_PADDING above and below the
		/// header content.
		/// </summary>
		internal static readonly int INTER_OWNER_HORIZONTAL_SPACING = 6;
		internal static readonly int OWNER_HEADER_VERTICAL_PADDING  = 4;

		/// <summary>
		/// Layout constants. The appointment, note and holiday paddings are returned only in the
		/// Standard view style; the padding properties further down return smaller fixed values for
		/// every other style.
		/// </summary>
		internal static readonly int defaultPadding				= 2;
		internal static readonly int headerPadding					= 6;
		internal static readonly int clockImageSize				= 16;
		internal static readonly int appointmentPadding			= 3;
		internal static readonly int notePadding					= 3;
		internal static readonly int holidayPadding				= 3;
		internal static readonly int dayNumberHeightPadding		= 4;
		internal static readonly int interActivityPadding			= 1;
		internal static readonly int dayNumberBorderPadding		= 1;
		internal static readonly int activityBorderPadding	    = 1;
		/// <summary>
		/// Delay in milliseconds between a mouse-up on an appointment and the OnEditTimerTick
		/// attempt to edit it, which leaves a double-click time to cancel the edit.
		/// </summary>
		internal static readonly int editTimerInterval			= 500;

		protected UIElementBorderStyle	borderStyleDayValue		= defaultBorderStyleDay;
		protected UIElementBorderStyle	borderStyleValue		= defaultBorderStyle;
		/// <summary>
		/// Anchor of the current selection gesture. SetPivotItem assigns it unless a range select
		/// is in progress, and it decides which item types can be selected and what a mouse-up may
		/// edit.
		/// </summary>
		protected Infragistics.Shared.ISelectableItem pivotItem = null;
		protected bool scrollActionCanceled = false;
		protected bool isDraggingScrollThumb			= false;
		protected System.DateTime previousActiveDay		= System.DateTime.Today;
		/// <summary>
		/// A default DateTime equals DateTime.MinValue, which the FirstScrollDate getter replaces
		/// with today the first time it is read.
		/// </summary>
		protected System.DateTime firstScrollDate		= new System.DateTime();
		protected Infragistics.Shared.UltraLicense license = null;
		protected TipStyleActivity				activityTipStyle		= defaultTipStyleActivity;

		private WeekDisplayMode					weekDisplayMode;
		internal ToolTip						toolTip;
		internal ToolTip						scrollTip;
		/// <summary>
		/// Armed by OnMouseDown for a left click outside an appointment time area, and checked by
		/// OnEditTimerTick before it edits anything.
		/// </summary>
		internal bool							editAppointmentOnNextMouseUp;
		internal System.EventHandler			editTimerTickHandler;

		private ActivityDisplayStyleEnum		activityDisplayStyle	= defaultActivityDisplayStyle;
		private bool							appointmentEndTimeVisible	= defaultAppointmentEndTimeVisible;
		private DayDisplayStyleEnum				dayDisplayStyle				= defaultDayDisplayStyle;
		private bool							scrollbarVisible			= defaultScrollbarVisible;
		private int								scrollChangeSmall			= defaultScrollChangeSmall;
		private TimeDisplayStyleEnum			timeDisplayStyle			= defaultTimeDisplayStyle;
		private bool							autoAppointmentDialog		= defaultAutoAppointmentDialog;
		private System.EventHandler			    controlSizeChangedHandler = null;

		/// <summary>
		/// During activity selection gestures this list holds the items that SetInitialSelection
		/// copied from the CalendarInfo selection. Day entries in it are what UpdateActualSelection
		/// compares against the selected date ranges.
		/// </summary>
		private ArrayList						internalSelection = new ArrayList();

		/// <summary>
		/// Set by OnDragEnd and consumed by the next ISelectionManager.OnMouseUp, so the mouse-up
		/// that ends a drag does not start an edit.
		/// </summary>
		private bool							justCompletedDrag = false;
		/// <summary>
		/// True while the dragged selection holds only locked activities. OnDragMove then ignores
		/// all movement.
		/// </summary>
		private bool							draggingLockedActivities = false;

		private System.Windows.Forms.Cursor		dragCursor				= null;
		private System.Windows.Forms.Cursor		dragPlusCursor			= null;

		private ISelectionStrategyFilter selectionStrategyFilter = null;
		private AppearanceHolder			 controlAppearance  = null;
		private AppearanceHolder				 editAppearanceHolder     = null;
		private UltraMonthViewSingleEventManager eventManager = null;
		/// <summary>
		/// Snapshot of the selected date ranges taken when a day or week gesture begins. Every
		/// ApplySelectionChange call gets it as the baseline.
		/// </summary>
		private SelectedDateRanges initialSelection  = null;

		private EmbeddableEditorBase			defaultEditor                = null; //used if both appointmentEditor and appointmentEditorControl are null
		private UltraScheduleControlBaseEmbeddableEditorOwner embeddableEditorOwner = null;
		/// <summary>
		/// editModeActivity is set only after the BeforeAppointmentEdit or BeforeNoteEdit event
		/// lets the edit proceed. Until that moment the activity being opened is held in
		/// activityEnteringEditMode, so GetActivityText and ShouldIncludeEditElements can already
		/// treat it as editing.
		/// </summary>
		internal IEditableActivity				editModeActivity			 = null;
		internal IEditableActivity				activityEnteringEditMode	 = null;

		private EmbeddableEditorBase			          appointmentEditor            = null;
		private EmbeddableEditorBase			          noteEditor                   = null;
		private System.Windows.Forms.Control	          appointmentEditorControl     = null;
		private System.Windows.Forms.Control	          noteEditorControl            = null;
		private string							          appointmentEditorControlName = null;
		private string							          noteEditorControlName        = null;
		private ShowEditorButtons				          showEditorButtons            = defaultShowEditorButtons;

		/// <summary>
		/// With the MinValue and MaxValue defaults, AdjustActivityDateRange and
		/// DisplayActivityInDay never clip anything. Narrowing them limits activity display to that
		/// window.
		/// </summary>
		private System.DateTime                          earliestActivityDateToDisplay = System.DateTime.MinValue;
		private System.DateTime                         latestActivityDateToDisplay   = System.DateTime.MaxValue;

		private Owner							activeOwner					= null;
		private int								maximumOwnersInView			= defaultMaximumOwnersInView;
		private OwnerDisplayStyle				ownerDisplayStyle			= defaultOwnerDisplayStyle;
		private OwnerNavigationStyle			ownerNavigationStyle		= defaultOwnerNavigationStyle;
		private DefaultableBoolean				showOwnerHeader				= DefaultableBoolean.Default;
		/// <summary>
		/// Index, within CalendarInfo.VisibleOwners, of the leftmost owner column in view. The
		/// HorizontalScrollPos setter keeps it between 0 and MaxHorzScrollPos.
		/// </summary>
		private int								horizontalScrollPosition	= 0;
		private ValueList						swapDropDownList			= null;
		/// <summary>
		/// Cached owner header height. It is valid only while ownerHeaderHeightVersion equals
		/// VisibleOwners.Version; the value -1 means it has never been measured.
		/// </summary>
		private int								ownerHeaderHeight			= 0;
		private int								ownerHeaderHeightVersion	= -1;

		internal ScrollBarInfo					vScrollBar					= null;
		internal ScrollBarInfo					hScrollbar					= null;
		internal SelectionStrategyBase			selectionStrategyDay		= null;
		internal SelectionStrategyBase			selectionStrategyActivity	= null;
		/// <summary>
		/// Holds the drag state from OnDragStart to OnDragEnd: the start and last drop dates, the
		/// original owner, a single-item copy and any Ctrl-duplicated item.
		/// </summary>
		internal ActivityDragInfo				activityDragInfo			= new ActivityDragInfo();
		/// <summary>
		/// Non-null only while an edit is pending after a mouse-up. OnEditTimerTick nulls it, so
		/// the next mouse-up creates a fresh timer.
		/// </summary>
		internal System.Windows.Forms.Timer		editTimer					= null;
		internal bool							abortEdit					= false;
		internal bool							isDraggingActivity			= false;

		/// <summary>
		/// These handlers are created lazily and then cached. The -= at unhook time can therefore
		/// remove the exact instance that += added.
		/// </summary>
		private CalendarLookChangedEventHandler	calendarLookChangedHandler	= null;
		private CalendarInfoChangedEventHandler	calendarInfoChangedHandler	= null;
		private System.Windows.Forms.ScrollEventHandler internalScrollHandler = null;
		private System.EventHandler				internalScrollValueChangedHandler = null;

		#endregion Private Variables

		#region Abstract Members

		/// <summary>
		/// Returns whether the specified key combination is mapped to an action.
		/// </summary>
		protected internal abstract bool IsKeyMapped( Keys keyData );

		/// <summary>
		/// Gets or sets the change in vertical scroll value that results from a LargeDecrement/LargeIncrement scroll event.
		/// </summary>
		public abstract int ScrollChangeLarge { get; set; }

		/// <summary>
		/// Returns the first visible day.
		/// </summary>
		public abstract Day FirstVisibleDay { get; }

		#endregion Abstract Members

		#region Constructor, Destructor, and Dispose

		/// <summary>
		/// Constructor for the UltraMonthViewSingleBase control.
		/// </summary>
		protected UltraMonthViewSingleBase() : base()
		{

            // The vertical scrollbar is created first, because its Scroll and ValueChanged events
            // are hooked a few lines below.
            this.vScrollBar = new ScrollBarInfo(this, Orientation.Vertical, this.Appearances);

			// Double buffering, with all painting done in WM_PAINT, avoids flicker. ResizeRedraw
			// repaints the whole control when its size changes.
			this.SetStyle( ControlStyles.AllPaintingInWmPaint, true);
			this.SetStyle( ControlStyles.ResizeRedraw, true );
			this.SetStyle( ControlStyles.DoubleBuffer, true );
			this.SetStyle( ControlStyles.StandardClick, true);
			this.SetStyle( ControlStyles.StandardDoubleClick, true );
			this.SetStyle( ControlStyles.SupportsTransparentBackColor, true);

			// The handlers are subscribed through the caching properties, so Dispose can remove
			// these same delegate instances through the backing fields.
			this.vScrollBar.Scroll						+= this.InternalScrollHandler;
			this.vScrollBar.ValueChanged				+= this.InternalScrollValueChangedHandler;

			// The scroll tip and the activity tool tip are set up separately. Only the activity
			// tool tip gets an initial delay.
			this.scrollTip						= new ToolTip(this);
			this.scrollTip.AutoPopDelay 		= 0;
			this.scrollTip.BorderStyle 			= ToolTipBorderStyle.FixedSingle;
			this.scrollTip.RightMargin 			= 4;
			this.scrollTip.TopMost				= false;

			// OnBeforeDisplayAppointmentDialog and Editor_OnAfterEnterEditMode hide this tip, so
			// it does not sit over a dialog or an editor.
			this.toolTip						= new ToolTip(this);
			this.toolTip.AutoPopDelay 			= 0;
			this.toolTip.BorderStyle 			= ToolTipBorderStyle.FixedSingle;
			this.toolTip.InitialDelay 			= 750;
		}

		/// <summary>
		/// Text is hidden from the property grid and from IntelliSense. Reads and writes still pass
		/// straight through to the base control.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ),
		 Browsable(false)]
		public override string Text
		{
			get{ return base.Text; }
			set{ base.Text = value; }

		}

		/// <summary>
		/// Overridden. Called after the CalendarInfo for this control is attached, or changed.
		/// </summary>
		/// <param name="newInfo">This control's new CalendarInfo.</param>
		/// <param name="oldInfo">This control's old CalendarInfo.</param>
		protected override void OnCalendarInfoAttach( UltraCalendarInfo newInfo, UltraCalendarInfo oldInfo )
		{
			// The base runs first, so the new CalendarInfo is in place before child elements are
			// dirtied against it.
			base.OnCalendarInfoAttach( newInfo, oldInfo );

			if ( null != oldInfo )
			{
				// Unhooking the old info means changes to a CalendarInfo that is no longer
				// attached stop reaching OnCalendarInfoChanged.
				oldInfo.CalendarInfoChanged						-= CalendarInfoChangedHandler;
			}

			if ( null != newInfo )
			{
				newInfo.CalendarInfoChanged						+= CalendarInfoChangedHandler; 
				// Child elements are rebuilt from the new info on the next layout pass.
				this.ControlUIElement.DirtyChildElements(true);
			}
		}

		/// <summary>
		/// Overridden. Called after the Look for this control is attached, or changed.
		/// </summary>
		/// <param name="newLook">This control's new look.</param>
		/// <param name="oldLook">This control's old look.</param>
		protected override void OnCalendarLookAttach( 
			UltraCalendarLook newLook, UltraCalendarLook oldLook )
		{
			// The look handler is moved from the old look to the new one, the same way
			// OnCalendarInfoAttach moves its handler.
			if ( null != oldLook )
			{
				oldLook.CalendarLookChanged						-= CalendarLookChangedHandler;
			}

			if ( null != newLook )
			{
				newLook.CalendarLookChanged						+= CalendarLookChangedHandler;
			}

			// When the look is removed, the old subscription has already been dropped and nothing
			// else can be refreshed.
			if ( null == newLook )
			{
				return;
			}
			
			// Both scrollbars take the look's scrollbar look. The horizontal one is updated only
			// if it already exists; the HorizontalScrollbar getter copies the look when it creates
			// the bar later.
			if (null != this.vScrollBar)
				this.vScrollBar.ScrollBarLook = this.CalendarLook.ScrollBarLook;

			if (null != this.hScrollbar)
				this.hScrollbar.ScrollBarLook = this.CalendarLook.ScrollBarLook;

			this.ControlUIElement.Invalidate(true);

			
			// Control.Update paints the invalidated area at once, instead of waiting for the next
			// paint message.
			this.Update();

		}

		#endregion Constructor, Destructor, and Dispose

		#region Overrides

		/// <summary>
		/// Order matters: the scrollbar is set up first, then both selection strategies are built
		/// from CalendarInfo's SelectTypeDay and SelectTypeActivity. The SizeChanged hook goes
		/// last; it leaves edit mode on every resize.
		/// </summary>
		protected override void OnCreateControl()
		{
			InitializeScrollbar();

			this.ResetSelectionStrategyDay();

			this.ResetSelectionStrategyActivity();

			this.SizeChanged += ControlSizeChangedHandler;
		}


		/// <summary>
		/// Overridden. Processes mouse button down in the client area.
		/// </summary>
		protected override void OnMouseDown(System.Windows.Forms.MouseEventArgs e)
		{
			// reset the active owner when an element of another owner is clicked
			if ( null != this.ControlUIElement && this.IsAppointmentGroupingInEffect )
			{
				// The mouse position from the event is already in client coordinates, which is
				// what ElementFromPoint expects.
				Point point = new Point ( e.X, e.Y );

				// get the element that was targetted with the mouse
				UIElement element = ControlUIElement.ElementFromPoint (point );

				// A click on an owner header scroll button is left to that button, so it scrolls
				// without changing the active owner here.
				if ( null != element &&
					 false == element is Infragistics.Win.UltraWinSchedule.MonthViewSingle.OwnerHeaderScrollButtonUIElement )
				{

					Infragistics.Win.UltraWinSchedule.MonthViewSingle.OwnerUIElement ownerUIElement = 
						element.GetAncestor ( typeof(Infragistics.Win.UltraWinSchedule.MonthViewSingle.OwnerUIElement) ) 
										as Infragistics.Win.UltraWinSchedule.MonthViewSingle.OwnerUIElement;

					// if item was an owner see if it is not the same as the active owner
					if ( null!= ownerUIElement && ownerUIElement.Owner != this.ActiveOwner )
					{
						// allow ctrl-click or shift-click if appropriate
						bool ignore = false;
						// With Shift or Ctrl held on an appointment or note, and some activity
						// already selected, the active owner is kept. Assigning ActiveOwner would
						// otherwise clear the selection that the modifier click is meant to
						// extend.
						if ( (Keys.Shift == ( Control.ModifierKeys & Keys.Shift ) ) ||
							(Keys.Control == ( Control.ModifierKeys & Keys.Control ) ) )
						{
							Infragistics.Shared.ISelectableItem item = element.SelectableItem;

							if ( item is Appointment || item is Note )
							{
								ignore = ( 0 != GetSelectedActivityCount() );
							}
						}

						// set the active owner if appropriate
						if ( false == ignore )
							this.ActiveOwner = ownerUIElement.Owner;
					}
				}
			}

			// The base GetAppointmentTimeFromPoint returns null. Only a derived override can
			// report a hit on an appointment's time area.
			bool appointmentTimeSelected	= (null != this.GetAppointmentTimeFromPoint(e.X, e.Y));

			// A pending edit is armed only for a left click outside a time area. Any other click
			// disarms it, so a queued edit timer tick does nothing.
			if( (e.Button == MouseButtons.Left) &&
				!appointmentTimeSelected )
			{
				editAppointmentOnNextMouseUp = true;
			}
			else
			{
				editAppointmentOnNextMouseUp = false;
			}

			// While an activity is being edited, a click commits the edit unless it lands on the
			// embeddable editor element or one of its descendants. The loop walks from the hit
			// element up through every parent to check this.
			if( null != this.editModeActivity && null != this.ControlUIElement )
			{
				bool exitEditMode	= true;
				UIElement focusedElement = ControlUIElement.ElementFromPoint(new Point(e.X, e.Y));
				for(UIElement element = focusedElement; element != null; element = element.Parent)
				{
					if( element is EmbeddableUIElementBase )
					{
						exitEditMode	= false;
						break;
					}
				}
				if( exitEditMode )
				{
					this.EditorInfoProvider.ExitEditMode(true);
				}
			}

			// The base runs last, so MouseDown subscribers see the active owner and edit state
			// already updated.
			base.OnMouseDown(e);
		}

		/// <summary>
		/// Overridden. Processes key down events.
		/// </summary>
		/// <param name="e">A KeyEventArgs that contains the event data.</param>
		protected override void OnKeyDown(System.Windows.Forms.KeyEventArgs e)
		{
			// The base raises KeyDown first. A subscriber that sets Handled stops all processing
			// below.
			base.OnKeyDown( e );
			if( e.Handled )
			{
				return;
			}
			// GetEditor receives editModeActivity, which is null when nothing is being edited.
			EmbeddableEditorBase editor = this.EditorInfoProvider.GetEditor(this.editModeActivity);
			// An editor that cannot take focus never gets keystrokes itself, so they are forwarded
			// to it through the embeddable editor owner.
			if( null != editor && editor.IsInEditMode && false == editor.CanFocus )
			{
				this.EmbeddableEditorOwner.RaiseKeyDown(e);
				if( e.Handled )
				{
					return;
				}
			}
			
            // Keys that IsInputKey claims are marked handled, so they are not processed again as
            // dialog keys.
            if ( this.IsInputKey ( e.KeyData ) )
				e.Handled = true;

			// duplicate the dragged activity when the control key is pressed
			if ( this.activityDragInfo.HasItemCopy && null == this.activityDragInfo.DuplicatedItem )
			{
				// Ctrl pressed during a single-item drag leaves a copy behind. ItemCopy was cloned
				// in OnDragStart before any move, so the clone added here keeps the position where
				// the drag began.
				if ( e.Control )
				{
					e.Handled = true;

					if ( this.activityDragInfo.ItemCopy is Appointment )
					{
						Appointment item = ( this.activityDragInfo.ItemCopy as Appointment );
						Appointment tmp = this.CalendarInfo.Appointments.Add( item.Clone( ) );
						if ( IsAppointmentGroupingInEffect )
							tmp.Owner = this.activityDragInfo.OriginalOwner;
						this.activityDragInfo.DuplicatedItem = tmp;
					}
					else if ( this.activityDragInfo.ItemCopy is Note )
					{
						Note item = ( this.activityDragInfo.ItemCopy as Note );
						Note tmp = this.CalendarInfo.Notes.Add( item.Clone() );
						if ( IsAppointmentGroupingInEffect )
							tmp.Owner = this.activityDragInfo.OriginalOwner;
						this.activityDragInfo.DuplicatedItem = tmp;
					}
				}                
                
                // The cursor is refreshed on every key down during a drag. GetDragCursor shows the
                // plus cursor while Ctrl is held and a copy is possible.
                System.Windows.Forms.Cursor.Current = this.GetDragCursor();
			}
		}
		/// <summary>
		/// Overridden. Processes key press events.
		/// </summary>
		/// <param name="e">A KeyPressEventArgs that contains the event data.</param>
		protected override void OnKeyPress(System.Windows.Forms.KeyPressEventArgs e)
		{
			base.OnKeyPress (e);
			if( e.Handled )
			{
				return;
			}
			// Key presses go through the same filter as OnKeyDown: subscribers first, then
			// forwarding to an edit-mode editor that cannot take focus.
			EmbeddableEditorBase editor = this.EditorInfoProvider.GetEditor(this.editModeActivity);
			if( null != editor && editor.IsInEditMode && false == editor.CanFocus )
			{
				this.EmbeddableEditorOwner.RaiseKeyPress(e);
				if( e.Handled )
				{
					return;
				}
			}
		}
		/// <summary>
		/// Overridden. Processes key up events.
		/// </summary>
		/// <param name="e">A KeyEventArgs that contains the event data.</param>
		protected override void OnKeyUp(System.Windows.Forms.KeyEventArgs e)
		{
			// Key ups go through the same filter as OnKeyDown: subscribers first, then forwarding
			// to an edit-mode editor that cannot take focus.
			base.OnKeyUp (e);
			if( e.Handled )
			{
				return;
			}
			EmbeddableEditorBase editor = this.EditorInfoProvider.GetEditor(this.editModeActivity);
			if( null != editor && editor.IsInEditMode && false == editor.CanFocus )
			{
				this.EmbeddableEditorOwner.RaiseKeyUp(e);
				if( e.Handled )
				{
					return;
				}
			}
            // Releasing Ctrl removes the duplicate that OnKeyDown added, so the copy exists only
            // while Ctrl is held during the drag.
            if (e.KeyData == Keys.ControlKey)
            {
                // get rid of the duplicated item
                if (null != this.activityDragInfo.DuplicatedItem)
                {
                    if (this.activityDragInfo.DuplicatedItem is Appointment)
                    {
                        this.CalendarInfo.Appointments.Remove((this.activityDragInfo.DuplicatedItem as Appointment));
                    }
                    else if (this.activityDragInfo.DuplicatedItem is Note)
                    {
                        this.CalendarInfo.Notes.Remove((this.activityDragInfo.DuplicatedItem as Note));
                    }

                    this.activityDragInfo.DuplicatedItem = null;

                    e.Handled = true;

                    // The cursor falls back from the plus cursor to the plain drag cursor, because
                    // Ctrl is no longer down.
                    System.Windows.Forms.Cursor.Current = this.GetDragCursor();
                }
            }
		}
		/// <summary>
		/// Overridden. Processes double-click events.
		/// </summary>
		/// <param name="e">An EventArgs that contains the event data. </param>
		protected override void OnDoubleClick(EventArgs e)
		{
			// The try/finally makes sure the base DoubleClick event is raised on every path,
			// including the early return below.
			try
			{
				// double-clicking aborts a pending edit operation
				this.abortEdit = true;

				// abortEdit has already been set, so even with the dialog turned off, a
				// double-click cancels the edit timer started by the first click.
				if( !this.AutoAppointmentDialog )
				{
					return;
				}
				bool dayOver = false;
				UIElement element = null;
				// EventArgs carries no position, so the cursor's screen position is converted to
				// client coordinates.
				Point point = Control.MousePosition;
				point = this.PointToClient(point);
				// The element types differ between the month and week controls, so each gets its
				// own hit walk. Any other derived type leaves dayOver false.
				if( this is UltraMonthViewSingle )
				{
					UltraMonthViewSingle monthView = this as UltraMonthViewSingle;
					element = monthView.UIElement.ElementFromPoint(point);
					// The walk runs from the hit element up through every ancestor. One enabled
					// day, or one multi-day appointment that overlaps an enabled day, is enough to
					// open the dialog.
					while( null != element )
					{
						if( element is Infragistics.Win.UltraWinSchedule.MonthViewSingle.DayUIElement )
						{
							Infragistics.Win.UltraWinSchedule.MonthViewSingle.DayUIElement dayElem = element as Infragistics.Win.UltraWinSchedule.MonthViewSingle.DayUIElement;
							if( this.CalendarInfo.IsDateEnabled(dayElem.Date) )
							{
								dayOver	= true;
							}
						}
						else if( element is Infragistics.Win.UltraWinSchedule.MonthViewSingle.MultiDayAppointmentUIElement )
						{
							Infragistics.Win.UltraWinSchedule.MonthViewSingle.MultiDayAppointmentUIElement appointmentElem = element as Infragistics.Win.UltraWinSchedule.MonthViewSingle.MultiDayAppointmentUIElement;
							Appointment appointment = appointmentElem.SelectableItem as Appointment;
							if( this.IsAnyDayInDateRangeEnabled(appointment.StartDateTime, appointment.EndDateTime) )
							{
								dayOver	= true;
							}
						}
						element = element.Parent;
					}
				}
				else if( this is UltraWeekView )
				{
					UltraWeekView weekView = this as UltraWeekView;
					element = weekView.UIElement.ElementFromPoint(point);
					while( null != element )
					{
						if( element is Infragistics.Win.UltraWinSchedule.WeekView.DayUIElement )
						{
							Infragistics.Win.UltraWinSchedule.WeekView.DayUIElement dayElem = element as Infragistics.Win.UltraWinSchedule.WeekView.DayUIElement;
							if( this.CalendarInfo.IsDateEnabled(dayElem.Date) )
							{
								dayOver	= true;
							}
						}
						else if( element is Infragistics.Win.UltraWinSchedule.MonthViewSingle.MultiDayAppointmentUIElement )
						{
							Infragistics.Win.UltraWinSchedule.MonthViewSingle.MultiDayAppointmentUIElement appointmentElem = element as Infragistics.Win.UltraWinSchedule.MonthViewSingle.MultiDayAppointmentUIElement;
							Appointment appointment = appointmentElem.SelectableItem as Appointment;
							if( this.IsAnyDayInDateRangeEnabled(appointment.StartDateTime, appointment.EndDateTime) )
							{
								dayOver	= true;
							}
						}
						element = element.Parent;
					}
				}
				// DisplayAppointmentDialog works from the current selection, not from the element
				// under the pointer. The hit walk only decides whether a dialog opens at all.
				if( dayOver )
				{
					this.DisplayAppointmentDialog();
				}
			}
			finally
			{
				base.OnDoubleClick( e );
			}
		}

		/// <summary>
		/// Handles the tick of the timer that puts the pivot appointment into edit mode.
		/// </summary>
		protected void OnEditTimerTick(object sender, System.EventArgs args)
		{
			// The timer is single-shot. It is disabled, unhooked and released here, so the next
			// OnMouseUp creates a new one.
			editTimer.Enabled = false;
			// remove the event so we don't leak
			editTimer.Tick -= editTimerTickHandler;
			editTimer = null;

			// A double-click between the mouse-up and this tick sets abortEdit. The flag is
			// cleared here, so it cancels only this one pending edit.
			if ( abortEdit )
			{
				abortEdit = false;
				return;
			}

			UIElement	selectedElement	= null;
			// Only an appointment pivot can lead to an edit. Any other pivot leaves
			// selectedElement null, and the method returns at the null check below.
			if( pivotItem is Appointment)
			{
				Appointment	selectedAppointment = this.pivotItem as Appointment;

				selectedElement	= GetUIElementFromAppointment(selectedAppointment);

				if( null == selectedElement )
				{
					return;
				}

				// Locked appointments are never opened for editing by this timer.
				if( selectedAppointment.LockedResolved )
				{
					return;
				}

				// Editing starts only when this appointment is the single selected activity: at
				// most one appointment, and no selected holidays or notes.
				if( ( this.CalendarInfo.SelectedAppointments.Count > 1 ) || 
					( this.CalendarInfo.SelectedHolidays.Count > 0 ) || 
					( this.CalendarInfo.SelectedNotes.Count > 0 ) )
				{
					return;
				}

				Point	point		= Control.MousePosition;
				point				= this.PointToClient(point);
				// If the pointer has moved onto an appointment time area since the click, no edit
				// starts.
				UIElement		celElement  = GetAppointmentTimeFromPoint(point.X, point.Y);

				if( celElement != null )
				{
					return;
				}
			}
			if( selectedElement == null )
			{
				return;
			}
			// The flag was set by OnMouseDown. A click that was not a left click outside a time
			// area leaves it false and blocks the edit.
			if( !editAppointmentOnNextMouseUp )
			{
				return;
			}
			EditActivity(selectedElement.SelectableItem);
		}
		/// <summary>
		/// Overridden. Converts the indicated mouse wheel rotation into logical scroll notifications.
		/// </summary>
		/// <param name="e">A MouseEventArgs that contains the event data.</param>
		protected override void OnMouseWheel(MouseEventArgs e)
		{
			// While editing, the wheel is left to the base control and the view does not scroll.
			if( this.IsInEditMode )
			{
				base.OnMouseWheel(e);
				return;
			}
			bool	scrolled	= false;
			// A negative delta (wheel turned toward the user) moves forward one week; a positive
			// delta moves back one week. The base ScrollControl returns false, so a derived
			// override must do the scrolling.
			if( e.Delta < 0 )
			{
				scrolled	= ScrollControl(1, false, ScrollEventType.SmallIncrement, true);
			}
			else 
			{
				scrolled	= ScrollControl(1, true, ScrollEventType.SmallDecrement, true);
			}
			// The base MouseWheel handling runs only when the view actually scrolled.
			if( scrolled )
			{
				base.OnMouseWheel(e);
			}
		}
		#endregion

		#region Dispose

		/// <summary>
		/// Disposes of this control.
		/// </summary>
		/// <param name="disposing">True if this control is disposing, otherwise false.</param>		
		protected override void Dispose( bool disposing )
		{
			// All the cleanup below touches managed objects and runs only on an explicit dispose.
			if ( !disposing )
				return;

			// The license object is released and dropped.
			if ( null != license )
			{
				license.Dispose();
				license = null;
			}
		
			// The cached delegate fields hold the exact instances that the constructor subscribed,
			// so these removals take effect.
			if (this.vScrollBar != null)
			{
				this.vScrollBar.Scroll						-= this.internalScrollHandler;
				this.vScrollBar.ValueChanged				-= this.internalScrollValueChangedHandler;

				((IDisposable)this.vScrollBar).Dispose();
				this.vScrollBar = null;
			}

			if( null != this.hScrollbar )
			{
				// Delegates compare equal by target and method, so these new instances remove the
				// handlers that the HorizontalScrollbar getter added.
				this.hScrollbar.Scroll -= new ScrollEventHandler( this.OnHorizontalScroll );
				this.hScrollbar.ValueChanged -= new EventHandler( this.OnHorizontalScrollValueChanged );

				((IDisposable)this.hScrollbar).Dispose();
				this.hScrollbar = null;
			}

			if ( this.dragCursor != null )
			{
				this.dragCursor.Dispose();
				this.dragCursor = null;
			}

			if ( this.dragPlusCursor != null )
			{
				this.dragPlusCursor.Dispose();
				this.dragPlusCursor = null;
			}

			if( null != this.toolTip )
			{
				this.toolTip.Dispose();
				this.toolTip = null;
			}
			
			if (null != this.controlAppearance)
			{
				// Unhook the event
				this.controlAppearance.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				// After its handler is removed, the control appearance holder is reset and
				// dropped.
				this.controlAppearance.Reset();
				this.controlAppearance = null;
			}

			// Each editor is unhooked before it is disposed, so disposal cannot raise events into
			// this control.
			if ( null != this.defaultEditor )
			{
				this.HookEditorEvents( this.defaultEditor, true );
				this.defaultEditor.Dispose();
				this.defaultEditor = null;
			}

			if ( null != this.appointmentEditor )
			{
				this.HookEditorEvents( this.appointmentEditor, true );
				this.appointmentEditor.Dispose();
				this.appointmentEditor = null;
			}

			if ( null != this.appointmentEditorControl )
			{
				// The setter and the name lookup accept only controls that implement
				// IProvidesEmbeddableEditor, so this cast yields the interface.
				IProvidesEmbeddableEditor iProvidesEmbeddableEditor =        this.appointmentEditorControl as IProvidesEmbeddableEditor;
				
				this.HookEditorEvents( iProvidesEmbeddableEditor.Editor, true );
				this.appointmentEditorControl.Dispose();
				this.appointmentEditorControl = null;
			}

			if ( null != this.noteEditor )
			{
				this.HookEditorEvents( this.noteEditor, true );
				this.noteEditor.Dispose();
				this.noteEditor = null;
			}

			if ( null != this.noteEditorControl )
			{
				// The setter and the name lookup accept only controls that implement
				// IProvidesEmbeddableEditor, so this cast yields the interface.
				IProvidesEmbeddableEditor iProvidesEmbeddableEditor =        this.noteEditorControl as IProvidesEmbeddableEditor;
				
				this.HookEditorEvents( iProvidesEmbeddableEditor.Editor, true );
				this.noteEditorControl.Dispose();
				this.noteEditorControl = null;
			}

			// The base control runs its own disposal once this control's resources are released.
			base.Dispose( disposing );
		}

		#endregion Dispose

		/// <summary>
		/// Overridden. Called when the indicated subobject property on the owner control is changed.
		/// </summary>
		/// <param name="propChangeInfo">Contains application-defined property-describing information related to the subobject property that was modified.</param>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChangeInfo)
		{
			// Nothing is refreshed until the control has been created.
			if ( !this.Created )
				return;

			// Only changes to the control's own appearance are handled here. All others go
			// straight to the base.
			if (this.HasAppearance && ReferenceEquals(propChangeInfo.Source, this.controlAppearance.RootAppearance))
			{
				if (propChangeInfo.PropId is AppearancePropIds)
				{
					AppearancePropIds propID = (AppearancePropIds)propChangeInfo.PropId;
					// Appearance properties that affect layout force a rebuild and verification of
					// child elements. All other changes need only the repaint below.
					if (UltraScheduleControlBase.ShouldDirtyElementsOnAppearancePropChange(propID))
					{
						this.ControlUIElement.DirtyChildElements(false);
						this.ControlUIElement.VerifyChildElements(true);
					}
				}

				this.ControlUIElement.Invalidate(true);
			}
			base.OnSubObjectPropChanged( propChangeInfo );
		}

		/// <summary>
		/// Overridden. Hides the activity tooltip before the appointment dialog is displayed.
		/// </summary>
		protected override void OnBeforeDisplayAppointmentDialog( DisplayAppointmentDialogEventArgs e )
		{
			// The tooltip is hidden only when the dialog is really going to open; a cancelled
			// dialog leaves it as it was.
			if ( !e.Cancel && null != this.toolTip )
				this.toolTip.Hide();
		}

		/// <summary>
		/// The base returns the date unchanged. Derived views can map it to the first date they
		/// show in that week.
		/// </summary>
		protected internal virtual DateTime GetFirstVisibleDateInWeekFromDate(DateTime date)
		{
			return date;
		}

		/// <summary>
		/// The base reports no time area. OnMouseDown and OnEditTimerTick then treat every point as
		/// outside one.
		/// </summary>
		protected virtual UIElement GetAppointmentTimeFromPoint(int x, int y)
		{
			return null;
		}
		/// <summary>
		/// Scrolls UltraMonthViewSingle or UltraWeekView control by a given number of Weeks.
		/// </summary>
		/// <param name="numberOfWeeks">The number of weeks to scroll</param>
		/// <param name="backward">Scroll direction. True if scroll backward, false if scroll forward</param>
		/// <param name="scrollEventType">The type of scroll event</param>
		/// <param name="fireEvents">true if before/after scroll events are to be fired, otherwise false</param>
		/// <returns>true if it was actually scrolled, otherwise false</returns>
		protected internal virtual bool ScrollControl(int numberOfWeeks, bool backward, System.Windows.Forms.ScrollEventType scrollEventType, bool fireEvents)
		{
			// The base never scrolls. OnMouseWheel then does not pass the wheel to the base
			// handler.
			return false;
		}

		internal virtual bool ShowSymbolCharacters
		{
			get { return false; }
		}

		/// <summary>
		/// The earliest date the thumb can reach is half the scrollbar range, in weeks, before
		/// FirstScrollDate. For example, Minimum 0 and Maximum 101 give 101 / 2 = 50 weeks, which
		/// is 350 days earlier.
		/// </summary>
		protected DateTime GetEarliestThumbDate()
		{
            int scrollbarRange = vScrollBar.Maximum - vScrollBar.Minimum;
            System.TimeSpan numDates = new System.TimeSpan((scrollbarRange / 2) * 7, 0, 0, 0, 0);

			return this.FirstScrollDate.Subtract(numDates);
		}

		protected DateTime GetLatestThumbDate()
		{
            // The latest date is the mirror of GetEarliestThumbDate: the same half range in weeks,
            // counted forward from FirstScrollDate.
            int scrollbarRange = vScrollBar.Maximum - vScrollBar.Minimum;
			
			System.TimeSpan numDates = new System.TimeSpan ( ( scrollbarRange / 2) * 7, 0, 0, 0, 0);
			DateTime latestThumbDate = this.FirstScrollDate.AddDays( numDates.Days);
			return latestThumbDate;
		}

		#region Properties

		#region Public Properties

		#region AutoAppointmentDialog

		/// <summary>
		/// Retrieves or sets whether double-clicking on a day will open a dialog prompting for a new appointment.
		/// </summary>
		[ LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraMonthViewSingleBase_P_AutoAppointmentDialog")]
		public bool AutoAppointmentDialog
		{
			// OnDoubleClick reads this flag after it has set abortEdit.
			get{ return this.autoAppointmentDialog; }
			set{ this.autoAppointmentDialog = value; }
		}

		#endregion AutoAppointmentDialog

		#region ActivityDisplayStyle

		[ LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraMonthViewSingleBase_P_ActivityDisplayStyle")]
		public ActivityDisplayStyleEnum ActivityDisplayStyle
		{
			get{ return this.activityDisplayStyle; }
			set
			{   
				if( value == this.activityDisplayStyle )
				{
					return;
				}
				// The range check accepts any value whose integer form lies between 0 and 7,
				// whether or not that value is a named member.
				if( (int) value < 0 || (int)value > 7 )
				{
					throw new System.ArgumentOutOfRangeException(SR.GetString("LE_ArgumentOutOfRangeException_99"));
				}
				this.activityDisplayStyle			= value; 
				// Child elements are rebuilt so activities are laid out with the new style.
				this.ControlUIElement.DirtyChildElements(true);

			}
		}

		#endregion ActivityDisplayStyle

		#region BorderStyle

		/// <summary>
		/// Retrieves or sets the border style of the month view.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraMonthViewSingleBase_P_BorderStyle")]
		public UIElementBorderStyle BorderStyle
		{
			get{ return this.borderStyleValue; }
			set		    
			{
				// Values that are not defined members of the enum are rejected before the equality
				// check.
				if( !System.Enum.IsDefined(typeof(UIElementBorderStyle), value)  )
				{
					throw new System.ArgumentOutOfRangeException(SR.GetString("LE_ArgumentOutOfRangeException_100"));
				}
			
				if( this.borderStyleValue != value )
				{
					this.borderStyleValue = value; 
					// Each border style change dirties the child elements and repaints the
					// control.
					this.DirtyControlChildElements(true);
				}
			}
		}

		#endregion BorderStyle

		#region BorderStyleDay

		/// <summary>
		/// Retrieves or sets the border style of a single day UI object.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraMonthViewSingleBase_P_BorderStyleDay")]
		public UIElementBorderStyle BorderStyleDay
		{
			get{ return this.borderStyleDayValue; }
			set	   
			{ 
				//validate the value
				if( !System.Enum.IsDefined(typeof(UIElementBorderStyle), value) )
				{
					throw new System.ArgumentOutOfRangeException(SR.GetString("LE_ArgumentOutOfRangeException_101"));
				}
				this.borderStyleDayValue = value; 
				// Each border style change dirties the child elements and repaints the control.
				this.DirtyControlChildElements(true);
			}
		}

		#endregion BorderStyleDay

		#region DayDisplayStyle
		/// <summary>
		/// Retrieves or sets a value that determines how day labels are displayed.
		/// </summary>
		[ LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraMonthViewSingleBase_P_DayDisplayStyle")]
		public DayDisplayStyleEnum DayDisplayStyle
		{
			get{ return this.dayDisplayStyle; }
			set
			{
				if( value != this.dayDisplayStyle )
				{
					//validate the value
					if(!System.Enum.IsDefined(typeof(DayDisplayStyleEnum), value) )
					{
						throw new System.ArgumentOutOfRangeException(SR.GetString("LE_ArgumentOutOfRangeException_102"));
					}

					this.dayDisplayStyle = value; 
					this.DirtyControlChildElements(true);
				}
			}
		}
		#endregion DayDisplayStyle

		#region AppointmentEndTimeVisible

		/// <summary>
		/// Retrieves or sets whether ending times of the appointments should be shown. Default value is false.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraMonthViewSingleBase_P_AppointmentEndTimeVisible")]
		public bool AppointmentEndTimeVisible
		{
			get{ return this.appointmentEndTimeVisible; }
			set	{
				// Appointment end times are shown or hidden by rebuilding the child elements.
				if( this.appointmentEndTimeVisible != value)
				{
					this.appointmentEndTimeVisible = value; 
					this.DirtyControlChildElements(true);
				}
			}
		}

		#endregion AppointmentEndTimeVisible

		#region ScrollbarVisible

		/// <summary>
		/// Retrieves or sets whether the scrollbar should be visible.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraMonthViewSingleBase_P_ScrollbarVisible")]
		public bool ScrollbarVisible
		{
			get{ return this.scrollbarVisible; }
			set
			{
				// The derived DirtyControlChildElements override recomputes the layout with or
				// without the scrollbar. GetScrollbarWidth returns 0 while it is hidden.
				if( this.scrollbarVisible != value )
				{
					this.scrollbarVisible = value; 
					this.DirtyControlChildElements(true);
				}
			}
		}

		#endregion ScrollbarVisible

		#region ScrollChangeSmall

		/// <summary>
		/// Retrieves or sets the change in vertical scroll value that results from a SmallDecrement/SmallIncrement scroll event.
		/// </summary>
		[ LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraMonthViewSingleBase_P_ScrollChangeSmall")]
		public int ScrollChangeSmall
		{
			get{ return this.scrollChangeSmall; }
			set	   
			{
				// Zero and negative values are rejected, so each small scroll step moves at least
				// one unit.
				if( value < 1 )
				{
					throw new System.ArgumentOutOfRangeException(SR.GetString("LE_ArgumentOutOfRangeException_103"));
				}
				this.scrollChangeSmall = value; 
				// The vertical scrollbar exists from the constructor until Dispose, so the new
				// step is pushed to it at once.
				this.vScrollBar.SmallChange = this.scrollChangeSmall; 
			}
		}

		#endregion ScrollChangeSmall
		#region TimeDisplayStyle

		/// <summary>
		/// Retrieves or sets a value that determines how time is displayed in the control.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraMonthViewSingleBase_P_TimeDisplayStyle")]
		public TimeDisplayStyleEnum TimeDisplayStyle
		{
			get{ return this.timeDisplayStyle; }
			set	   
			{ 
				if(!System.Enum.IsDefined(typeof(TimeDisplayStyleEnum), value))
				{
					throw new System.ArgumentOutOfRangeException(SR.GetString("LE_ArgumentOutOfRangeException_104"));
				}
				// The style is stored and child elements are rebuilt.
				this.timeDisplayStyle = value; 
				this.DirtyControlChildElements(true);		}
		}

		#endregion TimeDisplayStyle
		#region EventManager

		/// <summary>
		/// Returns the event manager of this control.
		/// </summary>
		/// <remarks>
		/// <para class="note"><B>Note</B>&nbsp;&nbsp;When the EventManager property is first referenced, it will automatically create an instance of the object.</para>
		/// </remarks>
		[Browsable(false)]
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public UltraMonthViewSingleEventManager EventManager
		{
			get
			{
				// Created on first access. Every OnX raiser in the Events region goes through it.
				if ( null == this.eventManager )
				{
					this.eventManager = new UltraMonthViewSingleEventManager( this );
				}
				
				
				return this.eventManager;
			}
		}

		#endregion EventManager

		#region SelectionManager

		internal ISelectionManager SelectionManager { get{ return this.GetSelectionManager(); } }

		#endregion SelectionManager
		#endregion Public Properties

		#region Internal Properties

		internal UIElement GetControlUIElement()
		{
			return ControlUIElement;
		}

		#region ActivityTipStyle

		/// <summary>
		/// Gets and sets whether activity tips will be displayed.
		/// </summary>
		public TipStyleActivity TipStyleActivity
		{
			// ShouldDisplayAppointmentTooltips and ShouldDisplayNoteTooltips test this value as
			// bit flags.
			get{ return this.activityTipStyle; }
			set
			{   if( value != this.activityTipStyle )
				{
					this.activityTipStyle = value;
					this.NotifyPropChange( PropertyIds.TipStyleActivity );
				}
			}
		}

		#endregion ActivityTipStyle

		#region ShowEditorButtons

		/// <summary>
		/// Returns or sets when the editor buttons are shown.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LDR_P_ShowEditorButtons")]
		public ShowEditorButtons ShowEditorButtons
		{
			get	{ return this.showEditorButtons; }
			set
			{
				if ( value != this.showEditorButtons )
				{
					// The enum check runs only for a changed value, and it throws
					// ArgumentException, not ArgumentOutOfRangeException.
					if ( false == System.Enum.IsDefined( typeof(ShowEditorButtons), value ) )
						throw new ArgumentException( "Invalid ShowEditorButtons value." );

					this.showEditorButtons = value;
					this.NotifyPropChange( PropertyIds.ShowEditorButtons );

					// ShouldIncludeEditElements reads this setting, so editor buttons are added or
					// removed by rebuilding the elements.
					if ( null != this.ControlUIElement )
						this.ControlUIElement.DirtyChildElements( true );
				}
			}
		}

		/// <summary>
		/// Resets the value of ShowEditorButtons to its defaults.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetShowEditorButtons( )
		{
			this.ShowEditorButtons = defaultShowEditorButtons;
		}

		protected bool ShouldSerializeShowEditorButtons( )
		{
			return this.showEditorButtons != defaultShowEditorButtons;
		}		
		#endregion ShowEditorButtons

		#region Methods for resolving appearances

		/// <summary>
		/// Converts the hAlign and vAlign combination to a ContentAlignment value.
		/// </summary>
		internal ContentAlignment ConvertHAlignVAlignToContentAlignment( HAlign hAlign, VAlign vAlign)
		{
			// The conversion is delegated to AppearanceData.
			return AppearanceData.ContentAlignmentFromHVAlign(hAlign, vAlign);
		}

		#endregion Methods for resolving appearances

		internal bool IsInDesignMode()
		{
			return base.DesignMode;
		}

		internal bool IsDaySelected( DateTime date )
		{
			// A date counts as selected when any range in SelectedDateRanges contains it.
			return this.CalendarInfo.SelectedDateRanges.Exists( date );
		}

		internal bool IsDayActive( DateTime date )
		{
			// Only the date parts are compared. For example, the active day at 00:00 and a date at
			// 15:30 on the same day match.
			if ( this.RemoveTime( this.CalendarInfo.ActiveDay.Date ) == 
				this.RemoveTime( date ) )
			{
				return true;
			}
			return false; 
		}

		/// <summary>
		/// The base does nothing. Property setters and Reset methods call this hook so derived
		/// views can rebuild their layout.
		/// </summary>
		protected virtual void DirtyControlChildElements( bool invalidate )
		{
		}

		/// <summary>
		/// Called from OnCreateControl. The base does nothing.
		/// </summary>
		protected virtual void InitializeScrollbar()
		{
		}

		/// <summary>
		/// Resets a date to not contain time info.
		/// </summary>
		/// <param name="date">date to strip time info from</param>
		/// <returns></returns>
		internal DateTime RemoveTime( DateTime date )
		{
			// The time of day is removed by UltraCalendarInfo.
			return UltraCalendarInfo.RemoveTime( date );
		}

		internal int GetWeekNumberFromDateTime( DateTime date )
		{
			// The week number comes from CalendarInfo's week for that date.
			return this.CalendarInfo.GetWeek(date).WeekNumber;
		}

		/// <summary>
		/// Returns the time of the specified date followed by the AM or PM designator.
		/// </summary>
		/// <param name="date"></param>
		/// <param name="lowerCase"></param>
		/// <returns></returns>
		internal string GetTimeWithAMPMDesignator( DateTime date, bool lowerCase )
		{
			// The designators come from the current culture and get their case from the flag. With
			// en-US designators, 14:05 in lower case gives "2:05pm" and 09:30 in upper case gives
			// "9:30AM".
			string am			= DateTimeFormatInfo.CurrentInfo.AMDesignator;
			string pm			= DateTimeFormatInfo.CurrentInfo.PMDesignator;
			string timeString	= "";

			if((true == lowerCase) )
			{
				am = am.ToLower(CultureInfo.CurrentCulture);
				pm = pm.ToLower(CultureInfo.CurrentCulture);
			}
			else
			{
				am = am.ToUpper(CultureInfo.CurrentCulture);
				pm = pm.ToUpper(CultureInfo.CurrentCulture);
			}

			// Hours 0 to 11 take the AM designator; hours 12 to 23 take the PM designator.
			if(date.Hour < 12)
			{
				timeString = date.ToString("h:mm") +  am;
			}
			else
			{
				timeString = date.ToString("h:mm") + pm;
			}
			return timeString;

		}

		/// <summary>
		/// Each entry in CalendarInfo.DaysOfWeek that IsDayOfWeekVisible accepts is counted. When
		/// all of them are hidden the result is 0.
		/// </summary>
		internal int GetNumberOfVisibleDays()
		{
			int count = 0;

			DayOfWeek day;
			DayOfWeekEnumerator enumerator = this.CalendarInfo.DaysOfWeek.GetEnumerator();

			while(enumerator.MoveNext())
			{
				day = enumerator.Current;

				if ( true == this.IsDayOfWeekVisible(day) )
				{
					count ++;
				}
			}
			return count;
		}

		internal bool AreBothWeekendDaysVisible()
		{
			// Both Saturday and Sunday must be visible for this to return true.
			if( IsDayOfWeekVisible(DayOfWeekEnum.Saturday) && IsDayOfWeekVisible(DayOfWeekEnum.Sunday) )
			{
				return true;
			}
			return false;
		}

		internal void EditActivity( Infragistics.Shared.ISelectableItem item )
		{
			// there is no editor associated with days
			if ( item is Day )
				return;

			// Only appointments and notes can be edited. Any other item reaches the final check
			// with activity still null, and nothing happens.
			Appointment appointment = item as Appointment;
			Note note = item as Note;
			UIElement uiElement = null;
			EmbeddableUIElementBase editUIElement = null;
			IEditableActivity activity = null;

			// A multi-day element is searched for first, then a single-day element. If neither is
			// found the appointment is not on screen and no edit starts.
			if ( null != appointment )
			{
				// first check if the selected appointment is a multiday appointment
				uiElement = this.ControlUIElement.GetDescendant ( typeof(Infragistics.Win.UltraWinSchedule.MonthViewSingle.MultiDayAppointmentUIElement) , appointment);

				if ( null == uiElement )
				{
					uiElement = this.ControlUIElement.GetDescendant ( typeof(Infragistics.Win.UltraWinSchedule.MonthViewSingle.SingleDayAppointmentUIElement) , appointment);
				}

				// if appointment had an associated element find its edit descendant
				if ( null != uiElement )
				{
					// The activity element must contain an embeddable editor element. Without one
					// there is nothing to host the editor, and the method returns.
					editUIElement = uiElement.GetDescendant( typeof(EmbeddableUIElementBase )) as EmbeddableUIElementBase;

					if ( null == editUIElement )
						return;

					activity = appointment;
				}
			}
			else if ( null != note )
			{
				uiElement = this.ControlUIElement.GetDescendant ( typeof( Infragistics.Win.UltraWinSchedule.MonthViewSingle.NoteUIElement ) , note);

				// if note had an associated element find its edit descendant
				if ( null != uiElement )
				{
					editUIElement = uiElement.GetDescendant( typeof(EmbeddableUIElementBase )) as EmbeddableUIElementBase;

					if ( null == editUIElement )
						return;

					activity = note;
				}
			}

			// An activity already in edit mode is not entered again.
			if ( null != activity && false == this.EditorInfoProvider.IsActivityInEditMode( activity ))
				this.EditorInfoProvider.EnterEditModeOnActivity( activity, editUIElement );				
		}

		internal void RemoveSelectedActivities()
		{
			// With no selected appointments and no selected notes there is nothing to delete.
			// Selected holidays are never deleted here.
			if ( this.CalendarInfo.SelectedAppointments.Count == 0 && this.CalendarInfo.SelectedNotes.Count == 0 )
				return;

			// copy the selection since removing items changes the selected collections
			Appointment[] appointments = new Appointment[ this.CalendarInfo.SelectedAppointments.Count ];
			this.CalendarInfo.SelectedAppointments.CopyTo(appointments, 0);

			Note[] notes = new Note[ this.CalendarInfo.SelectedNotes.Count ];
			this.CalendarInfo.SelectedNotes.CopyTo(notes, 0);

			int numDeletables = 0;
			int i;

			// The first loop gets a count of the non-locked elements.
			for ( i = 0; i < appointments.GetLength( 0 ); i++ )
			{
				Appointment appointment = appointments[ i ];

				if ( false == appointment.LockedResolved )
				{
					numDeletables++;
				}
			}

			for ( i = 0; i < notes.GetLength( 0 ); i++ )
			{
				Note note = notes[ i ];

				if ( false == note.LockedResolved )
				{
					numDeletables++;
				}
			}

			// Just return if nothing to delete
			if ( numDeletables == 0 )
				return;

			// BeforeActivitiesDeleted lets handlers cancel the delete or change whether the prompt
			// is shown.
			BeforeActivitiesDeletedEventArgs e = new BeforeActivitiesDeletedEventArgs( this );

			// Do not display the prompt if deleting appointments
			// that belong to recurring appointments.
			if ( this.CalendarInfo.SelectedNotes.Count == 0 )
			{
				// When only appointments are selected and each one has a recurring root, the
				// prompt is turned off before handlers see the event arguments.
				bool allRoots= true;

				for ( i = 0; i < appointments.GetLength( 0 ); i++ )
				{
					Appointment appointment = appointments[ i ];
					
					if ( null == appointment.RecurringAppointmentRoot )
					{
						allRoots = false;
						break;
					}
				}
				if ( allRoots )
				{
					e.DisplayPromptMsg = false;
				}
			}

			this.OnBeforeActivitiesDeleted( e );

			if ( e.Cancel )
				return;

			// The confirmation box defaults to No (Button2). Anything but Yes leaves all items in
			// place.
			if ( e.DisplayPromptMsg )
			{

				DialogResult result;

				string msg		= SR.GetString("LDR_UltraMonthViewSingle_DeleteActivitiesMsg");				
				string caption	= SR.GetString("LDR_UltraMonthViewSingle_DeleteActivitiesCaption");

				NativeWindowMethods.Beep();
				result = MessageBox.Show(
					 msg,
					 caption,
					 MessageBoxButtons.YesNo,
					 MessageBoxIcon.Question,
					 MessageBoxDefaultButton.Button2 );

				if ( DialogResult.Yes != result )
				{
					return;
				}
			}

			Appointment currentAppointment;

			// Only unlocked items are deleted.
			for ( i = 0; i < appointments.GetLength( 0 ); i++ )
			{
				currentAppointment = appointments[ i ];

				// Only delete elements that aren't locked
				if (false == currentAppointment.LockedResolved )
				{
					// If the pivot is about to be deleted, it moves to the active day, so later
					// range selection does not anchor on an item that no longer exists.
					if ( this.pivotItem == currentAppointment )
						this.pivotItem = this.CalendarInfo.ActiveDay;

					// An occurrence whose root has a recurrence is deleted through
					// DeleteRecurringAppointment. All others are removed from the collection
					// directly.
					if ( null != currentAppointment.RecurringAppointmentRoot &&
						null != currentAppointment.RecurringAppointmentRoot.Recurrence )
						this.CalendarInfo.DeleteRecurringAppointment ( currentAppointment );
					else
						this.CalendarInfo.Appointments.Remove ( currentAppointment );

				}
			}

			Note currentNote;

			for ( i = 0; i < notes.GetLength( 0 ); i++ )
			{
				currentNote = notes[ i ];

				// Only delete elements that aren't locked
				if ( false == currentNote.LockedResolved )
				{
					if ( this.pivotItem == currentNote )
						this.pivotItem = this.CalendarInfo.ActiveDay;

					this.CalendarInfo.Notes.Remove ( currentNote );
				}
			}
			
			// AfterActivitiesDeleted is raised even when the loops only skipped items. It runs
			// once numDeletables is non-zero and the user agreed.
			this.OnAfterActivitiesDeleted(new EventArgs() );
		}

		internal void ResolveRemainingFontSettings( ref AppearanceData appData, ref AppearancePropFlags requestedProps )
		{
			// Each font flag is resolved one at a time. Only font parts that are requested and
			// still unset are taken from the control appearance, and oneOnly keeps every other
			// requested flag out of that call.
			if((requestedProps & AppearancePropFlags.FontName) != 0 && !appData.HasPropertyBeenSet( AppearancePropFlags.FontName ))
			{
				AppearancePropFlags oneOnly = AppearancePropFlags.FontName;
				this.ResolveControlAppearance( ref appData, ref oneOnly );
				requestedProps &= ~AppearancePropFlags.FontName;
			}
			if((requestedProps & AppearancePropFlags.FontSize) != 0 && !appData.HasPropertyBeenSet( AppearancePropFlags.FontSize ))
			{
				AppearancePropFlags oneOnly = AppearancePropFlags.FontSize;
				this.ResolveControlAppearance( ref appData, ref oneOnly );
				requestedProps &= ~AppearancePropFlags.FontSize;
			}
			if((requestedProps & AppearancePropFlags.FontBold) != 0 && !appData.HasPropertyBeenSet( AppearancePropFlags.FontBold ))
			{
				AppearancePropFlags oneOnly = AppearancePropFlags.FontBold;
				this.ResolveControlAppearance( ref appData, ref oneOnly );
				requestedProps &= ~AppearancePropFlags.FontBold;
			}
			if((requestedProps & AppearancePropFlags.FontItalic) != 0 && !appData.HasPropertyBeenSet( AppearancePropFlags.FontItalic ))
			{
				AppearancePropFlags oneOnly = AppearancePropFlags.FontItalic;
				this.ResolveControlAppearance( ref appData, ref oneOnly );
				requestedProps &= ~AppearancePropFlags.FontItalic;
			}
			if((requestedProps & AppearancePropFlags.FontStrikeout) != 0 && !appData.HasPropertyBeenSet( AppearancePropFlags.FontStrikeout ))
			{
				AppearancePropFlags oneOnly = AppearancePropFlags.FontStrikeout;
				this.ResolveControlAppearance( ref appData, ref oneOnly );
				requestedProps &= ~AppearancePropFlags.FontStrikeout;
			}
			if((requestedProps & AppearancePropFlags.FontUnderline) != 0 && !appData.HasPropertyBeenSet( AppearancePropFlags.FontUnderline ))
			{
				AppearancePropFlags oneOnly = AppearancePropFlags.FontUnderline;
				this.ResolveControlAppearance( ref appData, ref oneOnly );
				requestedProps &= ~AppearancePropFlags.FontUnderline;
			}
		}

		internal void DisplayAppointmentDialog()
		{
			// The dialog opens only when there is no pivot, or when the pivot is a day or an
			// appointment. A note or holiday pivot blocks it.
			if ( null != this.pivotItem && !( this.pivotItem is Day ) && ! ( this.pivotItem is Appointment ) )
				return;

			// abort the current edit operation
			if ( this.EditorInfoProvider.IsInEditMode )
				this.EditorInfoProvider.ExitEditMode( true );

			// Selected appointments take priority. One dialog opens for each of them, and the
			// selected date ranges are then ignored.
			if ( this.CalendarInfo.SelectedAppointments.Count > 0 )
			{
				AppointmentEnumerator enumerator = this.CalendarInfo.SelectedAppointments.GetEnumerator();

				while( enumerator.MoveNext() )
				{
					Appointment item = enumerator.Current;
					this.CalendarInfo.DisplayAppointmentDialog( item );
				}
			}
			else if( this.CalendarInfo.SelectedDateRanges.Count > 0 )
			{
				DateRangeEnumerator enumerator = this.CalendarInfo.SelectedDateRanges.GetEnumerator();

				while( enumerator.MoveNext() )
				{
					DateRange range = enumerator.Current;

					// use the week day's work start time
					DateTime rangeStart = range.StartDate;
					DayOfWeek rangeStartDayOfWeek	= CalendarInfo.DaysOfWeek[rangeStart.DayOfWeek];
					DateTime rangeEnd = range.EndDate;
					DayOfWeek rangeEndDayOfWeek	= CalendarInfo.DaysOfWeek[rangeEnd.DayOfWeek];
					// Both ends use the work day start time of their own weekday. With an 8:00
					// start, a Monday-to-Wednesday range opens a new-appointment dialog from
					// Monday 8:00 to Wednesday 8:30, because the end gets 30 minutes added below.
					rangeStart = new DateTime( rangeStart.Year, rangeStart.Month, rangeStart.Day, rangeStartDayOfWeek.WorkDayStartTime.Hour, rangeStartDayOfWeek.WorkDayStartTime.Minute, rangeStartDayOfWeek.WorkDayStartTime.Second );
					rangeEnd   = new DateTime( rangeEnd.Year, rangeEnd.Month, rangeEnd.Day, rangeEndDayOfWeek.WorkDayStartTime.Hour, rangeEndDayOfWeek.WorkDayStartTime.Minute, rangeEndDayOfWeek.WorkDayStartTime.Second );
					// Opening a new-appointment dialog cancels any pending timer edit.
					this.abortEdit = false;

					// With owner grouping the new appointment goes to the active owner. If that
					// owner is locked, no dialog opens for this range.
					if ( true == this.IsAppointmentGroupingInEffect && null!= this.ActiveOwner )
					{
						if ( false == this.ActiveOwner.Locked )
							this.CalendarInfo.DisplayAppointmentDialog( rangeStart, rangeEnd.AddMinutes(30), true, this.ActiveOwner );
					}
					else
						this.CalendarInfo.DisplayAppointmentDialog( rangeStart, rangeEnd.AddMinutes(30), true );

				}
			}
		}

		internal void AddNewAppointmentForSelectedDays()
		{
			if ( this.CalendarInfo.SelectedDateRanges.Count == 0 )
				return;

			// get last date range
			DateRange range = this.CalendarInfo.SelectedDateRanges[CalendarInfo.SelectedDateRanges.Count - 1];
			if ( range == null )
				return;

			DateTime rangeStart		= range.StartDate;
			DayOfWeek rangeStartDayOfWeek	= CalendarInfo.DaysOfWeek[rangeStart.DayOfWeek];

			DateTime rangeEnd		= range.EndDate;
			DayOfWeek rangeEndDayOfWeek	= CalendarInfo.DaysOfWeek[rangeEnd.DayOfWeek];
			// Both ends are moved to their weekday's work day start. For example, Tuesday to
			// Thursday with a 9:00 start gives an appointment from Tuesday 9:00 to Thursday 9:30.
			rangeStart				= new DateTime( rangeStart.Year, rangeStart.Month, rangeStart.Day, rangeStartDayOfWeek.WorkDayStartTime.Hour, rangeStartDayOfWeek.WorkDayStartTime.Minute, rangeStartDayOfWeek.WorkDayStartTime.Second );
			rangeEnd				= new DateTime( rangeEnd.Year, rangeEnd.Month, rangeEnd.Day, rangeEndDayOfWeek.WorkDayStartTime.Hour, rangeEndDayOfWeek.WorkDayStartTime.Minute, rangeEndDayOfWeek.WorkDayStartTime.Second );
			// set the appointment to default start and end dates, with the edit mode open
			Appointment appt        = this.CalendarInfo.Appointments.Add ( rangeStart, rangeEnd.AddMinutes(30), "");

			if(null == appt)
			{
				return;
			}
			// The new appointment becomes selected and becomes the pivot. Child elements are
			// rebuilt so it has an element before EditActivity looks for one.
			appt.Selected = true;
			this.pivotItem = appt;
			this.ControlUIElement.DirtyChildElements ( true );
			this.ControlUIElement.Invalidate( true );

			this.EditActivity(appt);
		}

		internal void DeselectDayIfNoSelectedActivities( Day day )
		{
			if ( null == day )
				return;

			// When the day has no visible activity, the day is left selected and the method
			// returns.
			if ( false == this.CalendarInfo.DoesDateRangeHaveVisibleActivity ( day.Date ) )
				return;

			{
				Appointment appointment;
				// Any selected appointment, holiday or note on the day keeps the day selected.
				// Only a day with none of them is deselected.
				AppointmentSubsetEnumerator appointmentEnumerator = day.Appointments.GetEnumerator();

				while(appointmentEnumerator.MoveNext())
				{
					appointment = appointmentEnumerator.Current;

					if ( appointment.Selected )
						return;
				}

				Holiday holiday;
				HolidaySubsetEnumerator holidayEnumerator = day.Holidays.GetEnumerator();

				while(holidayEnumerator.MoveNext())
				{
					holiday = holidayEnumerator.Current;

					if ( holiday.Selected )
						return;
				}

				Note note;
				NotesSubsetEnumerator noteEnumerator = day.Notes.GetEnumerator();

				while(noteEnumerator.MoveNext())
				{
					note = noteEnumerator.Current;

					if ( note.Selected )
						return;
				}
			}

			day.Selected = false;
		}

		#region IEmbeddableEditorOwner Members

		string IEmbeddableEditorOwner.GetActivityText( IEditableActivity activity )
		{
			Appointment appointment	= activity as Appointment;
			Note note				= activity as Note;
			
			// Anything that is not an appointment or a note gets an empty string.
			string text = string.Empty;

			if ( null != appointment )
			{
                // While an appointment is being edited, or about to be, the editor gets the full
                // subject. In display mode the subject and a non-empty location both pass through
                // GetFirstLineOfString, and the location is added in parentheses, as in "Review
                // (Room 4)". An empty location adds nothing.
                if (this.EditorInfoProvider.IsActivityInEditMode(activity)
                    || activity == this.activityEnteringEditMode)
                {
                    text = appointment.Subject;
                }
                else
                {
                    string temp = "";

                    if (0 < appointment.Location.Length)
                        temp = " (" + GetFirstLineOfString(appointment.Location) + ")";

                    text = GetFirstLineOfString(appointment.Subject) +
                            temp;
                }
			}
			else if ( null != note )
			{
                // A note shows its full description only while it is in edit mode.
                if (this.EditorInfoProvider.IsActivityInEditMode(activity))
                    text = note.Description;
                else
                    text = GetFirstLineOfString(note.Description);
			}

			return text;
		}



		EmbeddableEditorBase IEmbeddableEditorOwner.GetEditor(IEditableActivity activity)
		{
			// Appointments and notes each resolve their own editor. Any other activity gets no
			// editor.
			if ( activity is Appointment)
				return this.AppointmentEditorResolved;

			if ( activity is Note)
				return this.NoteEditorResolved;

			return null;
		}

		bool IEmbeddableEditorOwner.IsActivityMultiline(IEditableActivity activity)
		{
			// Appointments are edited single-line. Notes and any other activity type are
			// multiline.
			if ( activity.ActivityType == ActivityTypeEnum.Appointment)
			{
				return false;
			}

			return true;
		}

		bool IEmbeddableEditorOwner.IsActivityInEditMode(IEditableActivity activity)
		{
			if ( null == activity )
				return false;

			// The activity counts as in edit mode here only when this control is the one editing
			// it. The same activity being edited in another control gives false.
			return activity.IsInEditMode &&
				null != activity.EditModeControl &&
				(object)activity.EditModeControl == this;
		}

		bool IEmbeddableEditorOwner.ExitEditMode(bool applyChanges)
		{
			// When nothing is being edited this returns false without looking up an editor.
			// Otherwise the editor's own exit result is returned.
			return 
				this.EditorInfoProvider.IsInEditMode && 
				this.EditorInfoProvider.GetEditor(this.editModeActivity).ExitEditMode(true, applyChanges);
		}

		void IEmbeddableEditorOwner.EnterEditModeOnActivity(IEditableActivity activity, EmbeddableUIElementBase embeddableElement)
		{
			// Nothing happens if this control is already editing the activity, or if the activity
			// is read-only.
			if ( activity.EditModeControl == this )
				return;

			if ( true == activity.IsReadOnly )
				return;

			// Any edit of this activity in another control, and any other edit in this control, is
			// committed first. Only one edit is open at a time.
			if ( null != activity.EditModeControl )
				activity.EditModeControl.EditorInfoProvider.ExitEditMode(true);
			
			if ( null != this.editModeActivity )
				this.EditorInfoProvider.ExitEditMode(true);

			this.EditorInfoProvider.GetEditor( activity ).EnterEditMode( embeddableElement );
		}

		void IEmbeddableEditorOwner.ResolveEditAppearance(IEditableActivity activity, bool isInEditMode, ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			// For the in-edit look, the EditAppearance is merged first, then Window back color,
			// ControlText fore color and left text alignment fill any gaps. After that, the look's
			// own appointment or note appearance is applied.
			if ( isInEditMode )
			{
				if ( this.HasEditAppearance )
					this.EditAppearance.MergeData( ref appearance, ref requestedProps );

				if ( (requestedProps & AppearancePropFlags.BackColor) != 0 &&
					! appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
				{
					appearance.BackColor = SystemColors.Window;
					requestedProps &= ~AppearancePropFlags.BackColor;
				}
				if ( (requestedProps & AppearancePropFlags.ForeColor) != 0 &&
					! appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) )
				{
					appearance.ForeColor = SystemColors.ControlText;
					requestedProps &= ~AppearancePropFlags.ForeColor;
				}
				if ( (requestedProps & AppearancePropFlags.TextHAlign) != 0 &&
					! appearance.HasPropertyBeenSet( AppearancePropFlags.TextHAlign ) )
				{
					appearance.TextHAlign = (isInEditMode ? HAlign.Left : HAlign.Center);
					requestedProps &= ~AppearancePropFlags.TextHAlign;
				}
			
				if (activity.ActivityType == ActivityTypeEnum.Appointment)
				{
					Appointment appointment = activity as Appointment;
					this.CalendarLook.ResolveAppointmentAppearance( appointment, ref appearance, ref requestedProps, false );
				}
				else if(activity.ActivityType == ActivityTypeEnum.Note)
				{
					Note note = activity as Note;
					this.CalendarLook.ResolveNoteAppearance(note, ref appearance, ref requestedProps, false);

				}
				return;
			}
			// Outside edit mode the normal display resolution is used.
			if ( activity.ActivityType == ActivityTypeEnum.Appointment )
			{
				Appointment appointment = activity as Appointment;
				this.ResolveAppointmentAppearance( appointment, ref appearance, ref requestedProps );
			}
			else if ( activity.ActivityType == ActivityTypeEnum.Note )
			{
				Note note = activity as Note;
				this.ResolveNoteAppearance( note, ref appearance, ref requestedProps );
			}
		}

		bool IEmbeddableEditorOwner.IsInEditMode
		{ 
			// This control counts as editing exactly while editModeActivity is set, from the
			// accepted before-enter event until after-exit.
			get { return null != this.editModeActivity; }
		}

		bool IEmbeddableEditorOwner.IsKeyMapped( Keys keyData )
		{
			return this.IsKeyMapped( keyData );
		}

		bool IEmbeddableEditorOwner.OnEditorBeforeEnterEditMode( EmbeddableEditorBase editor, IEditableActivity activity )
		{
			if ( null == editor || null == activity )
				return false;

			// The activity is recorded as entering edit mode. Unhooking before hooking leaves
			// exactly one subscription of each handler, even when this editor was already hooked.
			this.activityEnteringEditMode = activity;
			this.HookEditorEvents( editor, true );
			this.HookEditorEvents( editor, false );
			return true;
		}

		void IEmbeddableEditorOwner.OnActivityDoubleClick( IEditableActivity activity )
		{
			// Only appointment double-clicks are passed on, and the base DoAppointmentDoubleClick
			// does nothing.
			if ( activity.ActivityType == ActivityTypeEnum.Appointment )
				this.DoAppointmentDoubleClick( activity as Appointment );
		}

		bool IEmbeddableEditorOwner.WrapActivityText( IEditableActivity activity )
		{
			// Note text wraps only while the note is being edited.
			return activity.ActivityType == ActivityTypeEnum.Note && activity.IsInEditMode;
		}

		#endregion IEmbeddableEditorOwner Members

		#region Editor event handling

		internal void HookEditorEvents( EmbeddableEditorBase editor, bool unhook )
		{
			// Null and disposed editors are skipped.
			if ( null == editor || editor.Disposed )
				return;

			// The same handler set is added or removed. Delegates compare by target and method, so
			// the new instances in the unhook branch remove the ones added here.
			if ( !unhook )
			{
				editor.ValueChanged			+= new EventHandler( this.Editor_OnValueChanged );
				editor.BeforeEnterEditMode	+= new CancelEventHandler( this.Editor_OnBeforeEnterEditMode );
				editor.AfterEnterEditMode	+= new EventHandler( this.Editor_OnAfterEnterEditMode );
				editor.BeforeExitEditMode	+= new BeforeExitEditModeEventHandler( this.Editor_OnBeforeExitEditMode );
				editor.AfterExitEditMode	+= new EventHandler( this.Editor_OnAfterExitEditMode );
				editor.KeyDown				+= new KeyEventHandler( this.Editor_OnKeyDown );
				return;
			}

			editor.ValueChanged			-= new EventHandler( this.Editor_OnValueChanged );
			editor.BeforeEnterEditMode	-= new CancelEventHandler( this.Editor_OnBeforeEnterEditMode );
			editor.AfterEnterEditMode	-= new EventHandler( this.Editor_OnAfterEnterEditMode );
			editor.BeforeExitEditMode	-= new BeforeExitEditModeEventHandler( this.Editor_OnBeforeExitEditMode );
			editor.AfterExitEditMode	-= new EventHandler( this.Editor_OnAfterExitEditMode );
			editor.KeyDown				-= new KeyEventHandler( this.Editor_OnKeyDown );
		}

		private void DoAppointmentDoubleClick( Appointment appointment )
		{
		}

		private void Editor_OnValueChanged( object sender, EventArgs e )
		{
		}

		private void Editor_OnBeforeEnterEditMode( object sender, CancelEventArgs e )
		{
			// The handler acts only during the OnEditorBeforeEnterEditMode sequence, and only
			// while no earlier handler has cancelled.
			if ( null == this.activityEnteringEditMode )
				return;

			if ( e.Cancel )
				return;

			EmbeddableEditorBase editor = this.EditorInfoProvider.GetEditor( this.activityEnteringEditMode );
			// The activity is read from the edited element's owner context, not from
			// activityEnteringEditMode.
			IEditableActivity activity = editor.ElementBeingEdited.OwnerContext as IEditableActivity;

			if ( null == activity )
				return;

			if ( activity.ActivityType == ActivityTypeEnum.Appointment )
			{
				// BeforeAppointmentEdit and BeforeNoteEdit can veto the edit. Their Cancel is
				// copied to the editor's CancelEventArgs.
				BeforeAppointmentEditEventArgs args = new BeforeAppointmentEditEventArgs( this, activity as Appointment );
				this.OnBeforeAppointmentEdit( args );

				if ( args.Cancel )
				{
					e.Cancel = true;
					return;
				}
			}
			else if ( activity.ActivityType == ActivityTypeEnum.Note )
			{
				BeforeNoteEditEventArgs args = new BeforeNoteEditEventArgs( this, activity as Note );
				this.OnBeforeNoteEdit( args );

				if ( args.Cancel )
				{
					e.Cancel = true;
					return;
				}
			}

			// Once accepted, the activity is owned by this control's edit and leaves the entering
			// state. IsActivityInEditMode and IsInEditMode depend on these assignments.
			activity.EditModeControl = this;
			this.editModeActivity = activity;
			this.activityEnteringEditMode = null;

			if ( null != editor.ElementBeingEdited )
			{
				// The edited element is rebuilt and verified, so it lays out as an editor at once.
				editor.ElementBeingEdited.DirtyChildElements( true );
				editor.ElementBeingEdited.VerifyChildElements( true );
			}
		}

		private void Editor_OnAfterEnterEditMode( object sender, EventArgs e )
		{
			if ( null != this.toolTip )
				this.toolTip.Hide();

			// The tooltip is hidden and the caret starts at the beginning of the text with nothing
			// selected.
			EmbeddableEditorBase editor = this.EditorInfoProvider.GetEditor( this.editModeActivity );

			if ( editor.SupportsSelectableText )
			{
				editor.SelectionStart = 0;
				editor.SelectionLength = 0;
			}

			EditorWithText textEditor = editor as EditorWithText;

			// Notes accept Enter as a new line, which fits their multiline editing.
			if ( null != textEditor && this.editModeActivity.ActivityType == ActivityTypeEnum.Note )
				textEditor.AcceptsReturn = true;

			if ( null != this.ControlUIElement )
				this.ControlUIElement.DirtyChildElements( true );
		}

		private void Editor_OnBeforeExitEditMode( object sender, BeforeExitEditModeEventArgs e )
		{
			// Nothing is written back when the exit was cancelled or when changes are discarded.
			if ( e.Cancel || !e.ApplyChanges )
				return;

			EmbeddableEditorBase editor = this.EditorInfoProvider.GetEditor( this.editModeActivity );

			if ( this.editModeActivity.ActivityType == ActivityTypeEnum.Appointment )
			{
				Appointment appointment = this.editModeActivity as Appointment;
				// An invalid editor value keeps the old subject. Both old and new subjects are
				// passed to AfterAppointmentEdit, so handlers can compare them.
				string newSubject = editor.IsValid
					? editor.DataValueToText( editor.Value, editor.ElementBeingEdited.Owner, editor.ElementBeingEdited.OwnerContext )
					: appointment.Subject;
				string oldSubject = appointment.Subject;
				appointment.Subject = newSubject;
				this.OnAfterAppointmentEdit( new AfterAppointmentEditEventArgs( this, appointment, oldSubject ) );
			}
			else if ( this.editModeActivity.ActivityType == ActivityTypeEnum.Note )
			{
				Note note = this.editModeActivity as Note;
				// An invalid editor value keeps the old description. AfterNoteEdit receives the
				// old description.
				string newDescription = editor.IsValid
					? editor.DataValueToText( editor.Value, editor.ElementBeingEdited.Owner, editor.ElementBeingEdited.OwnerContext )
					: note.Description;
				string oldDescription = note.Description;
				note.Description = newDescription;
				this.OnAfterNoteEdit( new AfterNoteEditEventArgs( this, note, oldDescription ) );
			}
		}

		private void Editor_OnAfterExitEditMode( object sender, EventArgs e )
		{
			// The editor for the activity's type is unhooked; OnEditorBeforeEnterEditMode hooks it
			// again the next time an edit starts.
			if ( this.editModeActivity.ActivityType == ActivityTypeEnum.Appointment )
				this.HookEditorEvents( this.AppointmentEditorResolved, true );
			else if ( this.editModeActivity.ActivityType == ActivityTypeEnum.Note )
				this.HookEditorEvents( this.NoteEditorResolved, true );

			// Edit state is cleared last, so the type checks above still see the activity.
			this.editModeActivity.EditModeControl = null;
			this.editModeActivity = null;

			if ( null != this.ControlUIElement )
				this.ControlUIElement.DirtyChildElements( true );
		}

		private void Editor_OnKeyDown( object sender, KeyEventArgs e )
		{
			// Keys typed in the editor also reach the control element's key processing.
			if ( null != this.ControlUIElement )
				this.ControlUIElement.ProcessKeyDown( this, e );
		}

		#endregion Editor event handling

		#region ShouldSerialize and Reset methods

		protected bool ShouldSerializeActivityDisplayStyle()
		{
			// Each ShouldSerialize method reports a difference from the default. Each Reset method
			// writes the default straight into the field and rebuilds child elements, without
			// going through the setter.
			return this.activityDisplayStyle != defaultActivityDisplayStyle;
		}

		protected bool ShouldSerializeAppointmentEndTimeVisible()
		{
			return this.appointmentEndTimeVisible != defaultAppointmentEndTimeVisible;
		}

		protected bool ShouldSerializeBorderStyle()
		{
			return this.borderStyleValue != defaultBorderStyle;
		}

		protected bool ShouldSerializeBorderStyleDay()
		{
			return this.borderStyleDayValue != defaultBorderStyleDay;
		}

		protected bool ShouldSerializeDayDisplayStyle()
		{
			return this.dayDisplayStyle != defaultDayDisplayStyle;
		}

		protected bool ShouldSerializeScrollbarVisible()
		{
			return this.scrollbarVisible != defaultScrollbarVisible;
		}

		protected bool ShouldSerializeScrollChangeSmall()
		{
			return this.scrollChangeSmall != defaultScrollChangeSmall;
		}

		protected bool ShouldSerializeTimeDisplayStyle()
		{
			return this.timeDisplayStyle != defaultTimeDisplayStyle;
		}

		protected bool ShouldSerializeAutoAppointmentDialog()
		{
			return this.autoAppointmentDialog != defaultAutoAppointmentDialog;
		}

		protected bool ShouldSerializeTipStyleActivity()
		{
			return this.activityTipStyle != defaultTipStyleActivity;
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetActivityDisplayStyle()
		{
			this.activityDisplayStyle = defaultActivityDisplayStyle;
			this.DirtyControlChildElements(true);
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAppointmentEndTimeVisible()
		{
			this.appointmentEndTimeVisible = defaultAppointmentEndTimeVisible;
			this.DirtyControlChildElements(true);
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetBorderStyle()
		{
			this.borderStyleValue = defaultBorderStyle;
			this.DirtyControlChildElements(true);
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetBorderStyleDay()
		{
			this.borderStyleDayValue = defaultBorderStyleDay;
			this.DirtyControlChildElements(true);
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetDayDisplayStyle()
		{
			this.dayDisplayStyle = defaultDayDisplayStyle;
			this.DirtyControlChildElements(true);
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetScrollbarVisible()
		{
			this.scrollbarVisible = defaultScrollbarVisible;
			this.DirtyControlChildElements(true);
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetScrollChangeSmall()
		{
			this.scrollChangeSmall = defaultScrollChangeSmall;
			this.DirtyControlChildElements(true);
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetTimeDisplayStyle()
		{
			this.timeDisplayStyle = defaultTimeDisplayStyle;
			this.DirtyControlChildElements(true);
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAutoAppointmentDialog()
		{
			this.autoAppointmentDialog = defaultAutoAppointmentDialog;
			this.DirtyControlChildElements(true);
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetTipStyleActivity()
		{
			this.activityTipStyle = defaultTipStyleActivity;
			this.DirtyControlChildElements(true);
		}

		#endregion ShouldSerialize and Reset methods

		#region Handlers

		protected CalendarInfoChangedEventHandler CalendarInfoChangedHandler
		{
			get
			{
				// Created on first use and cached, so attach and detach in OnCalendarInfoAttach
				// use the same delegate.
				if ( null == this.calendarInfoChangedHandler )
					this.calendarInfoChangedHandler = new CalendarInfoChangedEventHandler( this.OnCalendarInfoChanged );

				return this.calendarInfoChangedHandler;
			}
		}

		protected CalendarLookChangedEventHandler CalendarLookChangedHandler
		{
			get
			{
				// Created on first use and cached, so attach and detach in OnCalendarLookAttach
				// use the same delegate.
				if ( null == this.calendarLookChangedHandler )
					this.calendarLookChangedHandler = new CalendarLookChangedEventHandler( this.OnCalendarLookChanged );

				return this.calendarLookChangedHandler;
			}
		}

		protected virtual void OnCalendarLookChanged( object sender, CalendarLookChangedEventArgs args )
		{
			// An owner header appearance change sets the cached version one below the current
			// owners version. The next OwnerHeaderHeight read then sees a mismatch and measures
			// again.
			bool ownerHeaderAppearanceChanged = null != args.PropChangeInfo.FindPropId( PropertyIds.OwnerHeaderAppearance );

			if ( ownerHeaderAppearanceChanged )
				this.ownerHeaderHeightVersion = this.CalendarInfo.VisibleOwners.Version - 1;
		}

		protected virtual void OnCalendarInfoChanged( object sender, CalendarInfoChangedEventArgs args )
		{
			// Changes that arrive before the control element exists are ignored.
			if ( null == this.ControlUIElement )
				return;

			// Owner changes rebuild everything that depends on owners: the horizontal scrollbar,
			// the swap drop-down, the header height cache and the child elements.
			bool ownerChanged = null != args.PropChangeInfo.FindPropId( PropertyIds.Owner );

			if ( ownerChanged )
			{
				if ( this.ShouldDisplayHorizontalScrollBar )
					this.VerifyHorizontalScrollBar();

				this.VerifySwapDropDownList();
				this.ownerHeaderHeightVersion = this.CalendarInfo.VisibleOwners.Version - 1;
				this.ControlUIElement.DirtyChildElements( true );
			}
		}

		protected System.Windows.Forms.ScrollEventHandler InternalScrollHandler
		{
			get
			{
				// Created on first use and cached, so the constructor and Dispose use the same
				// delegate.
				if ( null == this.internalScrollHandler )
					this.internalScrollHandler = new System.Windows.Forms.ScrollEventHandler( this.OnInternalScroll );

				return this.internalScrollHandler;
			}
		}

		protected System.EventHandler InternalScrollValueChangedHandler
		{
			get
			{
				// Created on first use and cached, so the constructor and Dispose use the same
				// delegate.
				if ( null == this.internalScrollValueChangedHandler )
					this.internalScrollValueChangedHandler = new System.EventHandler( this.OnScrollValueChanged );

				return this.internalScrollValueChangedHandler;
			}
		}

		/// <summary>
		/// Base hooks for vertical scrollbar events. Derived views put their scrolling here.
		/// </summary>
		protected virtual void OnScrollValueChanged( object sender, EventArgs args )
		{
		}

		protected virtual void OnInternalScroll( object sender, ScrollEventArgs args )
		{
		}

		protected System.EventHandler ControlSizeChangedHandler
		{
			get
			{
				// Created on first use and cached, so the handler hooked in OnCreateControl stays
				// the same instance.
				if ( null == this.controlSizeChangedHandler )
					this.controlSizeChangedHandler = new System.EventHandler( this.OnControlSizeChanged );

				return this.controlSizeChangedHandler;
			}
		}

		protected void OnControlSizeChanged( object sender, EventArgs args )
		{
			// A resize commits any open edit, so the editor does not stay over an element that has
			// moved.
			this.EditorInfoProvider.ExitEditMode( true );
		}

		#endregion Handlers

		#region Appearance

		/// <summary>
		/// Gets or sets the appearance of the control.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[LocalizedDescription("LD_UltraMonthViewSingleBase_P_Appearance")]
		[LocalizedCategory("LC_Appearance")]
		public AppearanceBase Appearance
		{
			get
			{
				// The holder is created on first read. Reading Appearance therefore makes
				// HasAppearance true from then on.
				if ( null == this.controlAppearance )
				{
					this.controlAppearance = new AppearanceHolder();
					this.controlAppearance.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				// The holder is pointed at the control's Appearances collection on every access,
				// before the appearance is returned.
				this.controlAppearance.Collection = this.Appearances;
				return this.controlAppearance.Appearance;
			}
			set
			{
				// The assignment is skipped only when the holder already has this same appearance.
				if ( null == this.controlAppearance || !this.controlAppearance.HasAppearance || value != this.controlAppearance.Appearance )
				{
					if ( null == this.controlAppearance )
					{
						this.controlAppearance = new AppearanceHolder();
						this.controlAppearance.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					this.controlAppearance.Collection = this.Appearances;
					this.controlAppearance.Appearance = value;
					this.ControlUIElement.Invalidate();
				}
			}
		}

		/// <summary>
		/// Returns whether an appearance object has been created.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasAppearance
		{
			// True as soon as the holder exists, even if no property has been set on it.
			get { return null != this.controlAppearance; }
		}

		protected bool ShouldSerializeAppearance()
		{
			// The holder decides whether it has anything worth writing out.
			return this.HasAppearance && this.controlAppearance.ShouldSerialize();
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAppearance()
		{
			if ( this.HasAppearance )
			{
				// Reset clears the holder's contents but keeps the holder itself.
				this.controlAppearance.Reset();
				this.ControlUIElement.DirtyChildElements();
			}
		}

		/// <summary>
		/// Gets or sets the appearance of an activity that is in edit mode.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraDayView_P_EditAppearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase EditAppearance
		{
			get
			{
				// The holder is created lazily, in the same way as Appearance. Note that
				// ResolveAppointmentAppearance reads EditAppearance while an appointment is
				// edited, which creates this holder.
				if ( null == this.editAppearanceHolder )
				{
					this.editAppearanceHolder = new AppearanceHolder();
					this.editAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				this.editAppearanceHolder.Collection = this.Appearances;
				return this.editAppearanceHolder.Appearance;
			}
			set
			{
				if ( null == this.editAppearanceHolder || !this.editAppearanceHolder.HasAppearance || value != this.editAppearanceHolder.Appearance )
				{
					if ( null == this.editAppearanceHolder )
					{
						this.editAppearanceHolder = new AppearanceHolder();
						this.editAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					this.editAppearanceHolder.Collection = this.Appearances;
					this.editAppearanceHolder.Appearance = value;
					this.Invalidate();
					// The control is repainted and listeners are told about the change.
					this.NotifyPropChange( PropertyIds.EditAppearance );
				}
			}
		}

		/// <summary>
		/// Returns whether an edit appearance has been assigned.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasEditAppearance
		{
			// Unlike HasAppearance, this needs an appearance actually assigned in the holder, not
			// just the holder.
			get { return null != this.editAppearanceHolder && this.editAppearanceHolder.HasAppearance; }
		}

		protected bool ShouldSerializeEditAppearance()
		{
			return this.HasEditAppearance && this.editAppearanceHolder.ShouldSerialize();
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetEditAppearance()
		{
			if ( this.HasEditAppearance )
				this.editAppearanceHolder.Reset();
		}

		#endregion Appearance

		#region Layout helpers

		internal void AlignTextUIElement( TextUIElement textUI, Font font, ContentAlignment alignment )
		{
			// The text is measured with the cached graphics, and the graphics are released before
			// alignment. Text is kept 2 pixels in from the right edge.
			UltraMonthViewSingleBase control = (UltraMonthViewSingleBase)textUI.Control;
			Graphics graphics = control.GetCachedGraphics();
			Size size = graphics.MeasureString( textUI.Text, font ).ToSize();
			control.ReleaseCachedGraphics( graphics );
			AlignUIElement( textUI, size, alignment, 2 );
		}

		internal void AlignImageUIElement( ImageUIElement imageUI, ContentAlignment alignment )
		{
			UltraMonthViewSingleBase control = (UltraMonthViewSingleBase)imageUI.Control;
			Graphics graphics = control.GetCachedGraphics();
			// The image size comes from its rectangle; the measure call is not used for it.
			Size size = new Size( imageUI.ImageRect.Width, imageUI.ImageRect.Height );
			control.ReleaseCachedGraphics( graphics );
			AlignUIElement( imageUI, size, alignment, 0 );
		}

		internal static Rectangle GetAlignedRectangle( Size size, ContentAlignment alignment, Rectangle outerRect )
		{
			return GetAlignedRectangle( size, alignment, outerRect, 0 );
		}

		internal static Rectangle GetAlignedRectangle( Size size, ContentAlignment alignment, Rectangle outerRect, int rightAdjust )
		{
			// The rectangle starts at the top-left corner of outerRect; only the alignment cases
			// below move it. For example, a 30x10 size in outer (10,20,100,40) with MiddleCenter
			// gives top 20+20-5 = 35 and left 10+(50-15) = 45, so the result is (45,35,31,11).
			int top = outerRect.Top;
			int left = outerRect.Left;

			int middleTop = top + outerRect.Height / 2 - size.Height / 2;
			int bottomTop = outerRect.Bottom - size.Height;
			int centerLeft = outerRect.Left + ( outerRect.Width / 2 - size.Width / 2 );
			int rightLeft = outerRect.Right - size.Width - rightAdjust;

			// TopLeft and any value without a case keep the top-left corner.
			switch ( alignment )
			{
				case ContentAlignment.TopCenter:
					left = centerLeft;
					break;
				case ContentAlignment.TopRight:
					left = rightLeft;
					break;
				case ContentAlignment.MiddleLeft:
					top = middleTop;
					break;
				case ContentAlignment.MiddleCenter:
					top = middleTop;
					left = centerLeft;
					break;
				case ContentAlignment.MiddleRight:
					top = middleTop;
					left = rightLeft;
					break;
				case ContentAlignment.BottomLeft:
					top = bottomTop;
					break;
				case ContentAlignment.BottomCenter:
					top = bottomTop;
					left = centerLeft;
					break;
				case ContentAlignment.BottomRight:
					top = bottomTop;
					left = rightLeft;
					break;
			}

			// Both dimensions are one pixel larger than the requested size.
			return new Rectangle( left, top, size.Width + 1, size.Height + 1 );
		}

		internal static void AlignUIElement( UIElement uiElement, Size size, ContentAlignment alignment, int rightAdjust )
		{
			// The element is aligned inside its parent's area within the borders.
			UIElement parent = uiElement.Parent;
			Rectangle parentRect = parent.RectInsideBorders;
			uiElement.Rect = GetAlignedRectangle( size, alignment, parentRect, rightAdjust );
		}

		#endregion Layout helpers

		/// <summary>
		/// The base treats every date as out of range.
		/// </summary>
		protected virtual bool IsScrollDateWithinRange( DateTime date, bool backward )
		{
			return false;
		}

		#region Activity metrics

		internal int GetAppointmentRectHeight( Appointment appointment )
		{
			// The height of "Wj" covers both ascender and descender. For example, with 13 pixels
			// of text in the Standard style: 13 + NotePadding 3 = 16, the clock style takes
			// max(16, 16) = 16, and adding AppointmentPadding 3 on each side gives 22.
			Size textSize = this.MeasureString( "Wj", appointment );
			int textHeight = textSize.Height + this.NotePadding;
			int height = textHeight;

			// With clock display, a row is never shorter than the clock image.
			if ( this.TimeDisplayStyle == TimeDisplayStyleEnum.Clock )
				height = Math.Max( textHeight, this.GetClockImageSizeConst() );

			return height + this.AppointmentPadding * 2;
		}

		internal int GetNoteRectHeight( Note note )
		{
			// Notes follow the same text-plus-padding and clock-minimum rules as appointments,
			// with NotePadding on each side.
			Size textSize = this.MeasureString( "Wj", note );
			int textHeight = textSize.Height + this.NotePadding;
			int height = textHeight;

			if ( this.TimeDisplayStyle == TimeDisplayStyleEnum.Clock )
				height = Math.Max( textHeight, this.GetClockImageSizeConst() );

			return height + this.NotePadding * 2;
		}

		internal int GetHolidayRectHeight( Holiday holiday )
		{
			// Holidays use HolidayPadding both inside the text height and on each side.
			Size textSize = this.MeasureString( "Wj", holiday );
			int textHeight = textSize.Height + this.HolidayPadding;
			int height = textHeight;

			if ( this.TimeDisplayStyle == TimeDisplayStyleEnum.Clock )
				height = Math.Max( textHeight, this.GetClockImageSizeConst() );

			return height + this.HolidayPadding * 2;
		}

		internal Size GetAppointmentReminderSize( Appointment appointment )
		{
			// Only font data is resolved. A size below 1 point falls back to the control font's
			// size.
			AppearanceData appearance = new AppearanceData();
			AppearancePropFlags requestedProps = AppearancePropFlags.FontData;
			this.ResolveAppointmentAppearance( appointment, ref appearance, ref requestedProps );

			float fontSize = appearance.FontData.SizeInPoints;

			if ( fontSize < 1d )
				fontSize = this.Font.SizeInPoints;

			// The font name is a fixed string. The font and the graphics are released right after
			// measuring "A".
			Font font = new Font( "MS Outlook", fontSize );
			Graphics graphics = this.GetCachedGraphics();
			Size size = graphics.MeasureString( "A", font ).ToSize();
			this.ReleaseCachedGraphics( graphics );
			font.Dispose();
			return size;
		}

		internal void AdjustActivityDateRange( ref DateTime startDate, ref DateTime endDate )
		{
			// The range is clipped to the display window. For example, with a window starting on
			// the 10th, a range from the 8th to the 12th becomes the 10th to the 12th.
			if ( startDate < this.earliestActivityDateToDisplay )
				startDate = this.earliestActivityDateToDisplay;

			if ( endDate > this.latestActivityDateToDisplay )
				endDate = this.latestActivityDateToDisplay;
		}

		internal bool DisplayActivityInDay( DateTime date )
		{
			// Both ends of the window are inclusive.
			return date >= this.earliestActivityDateToDisplay && date <= this.latestActivityDateToDisplay;
		}

		internal bool DisplayDayNumber( DateTime date )
		{
			// Uses the same inclusive window as DisplayActivityInDay.
			return date >= this.earliestActivityDateToDisplay && date <= this.latestActivityDateToDisplay;
		}

		internal DateTime EarliestActivityDateToDisplay
		{
			get { return this.earliestActivityDateToDisplay; }
			set { this.earliestActivityDateToDisplay = value; }
		}

		internal DateTime LatestActivityDateToDisplay
		{
			get { return this.latestActivityDateToDisplay; }
			set { this.latestActivityDateToDisplay = value; }
		}

		internal bool ShouldDisplayAppointmentTooltips
		{
			// Tests the Appointments flag within TipStyleActivity.
			get { return ( this.activityTipStyle & TipStyleActivity.Appointments ) != 0; }
		}

		internal bool ShouldDisplayNoteTooltips
		{
			// Tests the Notes flag within TipStyleActivity.
			get { return ( this.activityTipStyle & TipStyleActivity.Notes ) != 0; }
		}

		#endregion Activity metrics

		#region Editor resolution

		internal EmbeddableEditorBase AppointmentEditorResolved
		{
			get
			{
				// Priority order: an assigned editor, then the editor of an assigned editor
				// control, then a default text editor created once.
				if ( null != this.appointmentEditor )
					return this.appointmentEditor;

				if ( null != this.appointmentEditorControl )
				{
					IProvidesEmbeddableEditor provider = this.appointmentEditorControl as IProvidesEmbeddableEditor;
					return provider.Editor;
				}

				// Appointments and notes share this one default editor when neither has its own.
				if ( null == this.defaultEditor )
					this.defaultEditor = new EditorWithText();

				return this.defaultEditor;
			}
		}

		internal EmbeddableEditorBase NoteEditorResolved
		{
			get
			{
				// Uses the same priority order as AppointmentEditorResolved and shares its default
				// editor.
				if ( null != this.noteEditor )
					return this.noteEditor;

				if ( null != this.noteEditorControl )
				{
					IProvidesEmbeddableEditor provider = this.noteEditorControl as IProvidesEmbeddableEditor;
					return provider.Editor;
				}

				if ( null == this.defaultEditor )
					this.defaultEditor = new EditorWithText();

				return this.defaultEditor;
			}
		}

		internal UltraScheduleControlBaseEmbeddableEditorOwner EmbeddableEditorOwner
		{
			get
			{
				// Created on first use and kept for the life of the control.
				if ( null == this.embeddableEditorOwner )
					this.embeddableEditorOwner = new UltraScheduleControlBaseEmbeddableEditorOwner( this );

				return this.embeddableEditorOwner;
			}
		}

		internal bool IsDefaultEditorInUse( IEditableActivity activity )
		{
			// True for an appointment only when neither an appointment editor nor an appointment
			// editor control is assigned; notes follow the same rule with their own pair. Any
			// other type gives false.
			if ( activity.ActivityType == ActivityTypeEnum.Appointment )
				return null == this.appointmentEditor && null == this.appointmentEditorControl;

			return activity.ActivityType == ActivityTypeEnum.Note && ( null == this.noteEditor && null == this.noteEditorControl );
		}

		internal bool ShouldIncludeEditElements( IEditableActivity activity )
		{
			// Editor elements are always included unless the setting is EditModeOnly. In that mode
			// only the activity entering or in edit mode gets them.
			return this.ShowEditorButtons != ShowEditorButtons.EditModeOnly ||
				activity == this.activityEnteringEditMode ||
				activity == this.editModeActivity;
		}

		#endregion Editor resolution

		internal DateTime FirstScrollDate
		{
			get
			{
				// A MinValue field means no date has been set yet. It is replaced with today's
				// date on first read, and the setter can overwrite it.
				if ( this.firstScrollDate == DateTime.MinValue )
					this.firstScrollDate = DateTime.Today;

				return this.firstScrollDate;
			}
			set { this.firstScrollDate = value; }
		}

		#region Appearance resolution

		/// <summary>
		/// The base resolves nothing. Derived views supply day, header and day-of-week appearances,
		/// which MeasureString calls.
		/// </summary>
		protected internal virtual void ResolveDayAppearance( DateTime date, ref AppearanceData appData, ref AppearancePropFlags requestedProps, Owner owner )
		{
		}

		protected internal virtual void ResolveSelectedDayAppearance( DateTime date, ref AppearanceData appData, ref AppearancePropFlags requestedProps )
		{
		}

		protected internal virtual void ResolveDayHeaderAppearance( DateTime date, ref AppearanceData appData, ref AppearancePropFlags requestedProps )
		{
		}

		protected internal virtual void ResolveSelectedDayHeaderAppearance( DateTime date, ref AppearanceData appData, ref AppearancePropFlags requestedProps )
		{
		}

		protected internal virtual void ResolveDayOfWeekHeaderAppearance( ref DayOfWeek dayOfWeek, ref AppearanceData appData, ref AppearancePropFlags requestedProps )
		{
		}

		internal void ResolveControlAppearance( ref AppearanceData appData, ref AppearancePropFlags requestedProps )
		{
			// The control appearance is merged first. The fixed defaults below only fill
			// properties that are still requested and still unset.
			if ( this.HasAppearance )
				this.Appearance.MergeData( ref appData, ref requestedProps );

			if ( ( requestedProps & AppearancePropFlags.BackColor ) != 0 &&
				! appData.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
			{
				// Back color falls back to the control's BackColor, border color to its ForeColor.
				appData.BackColor = this.BackColor;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}
			if ( ( requestedProps & AppearancePropFlags.BackColorDisabled ) != 0 &&
				! appData.HasPropertyBeenSet( AppearancePropFlags.BackColorDisabled ) )
			{
				appData.BackColorDisabled = SystemColors.GrayText;
				requestedProps &= ~AppearancePropFlags.BackColorDisabled;
			}
			if ( ( requestedProps & AppearancePropFlags.BorderColor ) != 0 &&
				! appData.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) )
			{
				appData.BorderColor = this.ForeColor;
				requestedProps &= ~AppearancePropFlags.BorderColor;
			}
			if ( ( requestedProps & AppearancePropFlags.ImageBackground ) != 0 &&
				! appData.HasPropertyBeenSet( AppearancePropFlags.ImageBackground ) )
			{
				// The background image and cursor fall back to the control's only when none was
				// set.
				if ( null == appData.ImageBackground )
					appData.ImageBackground = this.BackgroundImage;

				requestedProps &= ~AppearancePropFlags.ImageBackground;
			}
			if ( ( requestedProps & AppearancePropFlags.Cursor ) != 0 &&
				! appData.HasPropertyBeenSet( AppearancePropFlags.Cursor ) )
			{
				if ( null == appData.Cursor )
					appData.Cursor = this.Cursor;

				requestedProps &= ~AppearancePropFlags.Cursor;
			}
		}

		internal void ResolveAppointmentAppearance( Appointment appointment, ref AppearanceData appData, ref AppearancePropFlags requestedProps )
		{
			if ( null == this.CalendarLook )
				return;

			// Defaults go to the look's resolution as the last fallback. Multi-day and all-day
			// appointments are drawn as blocks, single-day ones as transparent text rows.
			AppearanceData defaults = new AppearanceData();
			defaults.BackColor = SystemColors.ControlLight;

			if ( appointment.IsMultiDay || appointment.AllDayEvent )
			{
				defaults.BackColorAlpha = Alpha.UseAlphaLevel;

				IEmbeddableEditorOwner editorOwner = this;
				// While the appointment is being edited, EditAppearance is merged and window
				// colors become the defaults.
				bool inEditMode = editorOwner.IsActivityInEditMode( appointment );

				if ( inEditMode )
				{
					this.EditAppearance.MergeData( ref appData, ref requestedProps );
					defaults.BackColor = SystemColors.Window;
					defaults.BackColor2 = Color.Empty;
					defaults.ForeColor = SystemColors.WindowText;
				}
				else if ( this.CalendarLook.ViewStyle == ViewStyle.Office2003 )
				{
					// In the Office2003 style, selected blocks use highlight colors and all others
					// white with black text.
					if ( appointment.Selected )
					{
						defaults.BackColor = SystemColors.Highlight;
						defaults.ForeColor = SystemColors.HighlightText;
					}
					else
					{
						defaults.BackColor = Color.White;
						defaults.ForeColor = Color.Black;
					}
				}
				else
				{
					defaults.ForeColor = SystemColors.WindowText;

					if ( appointment.Selected )
						defaults.BackColor = SystemColors.Window;
					else
						defaults.BackColor = SystemColors.ControlLight;
				}

				// Text is left-aligned while editing and centred otherwise.
				if ( this.EditorInfoProvider.IsActivityInEditMode( appointment ) )
					defaults.TextHAlign = HAlign.Left;
				else
					defaults.TextHAlign = HAlign.Center;

				defaults.TextVAlign = VAlign.Middle;
				defaults.BorderColor = SystemColors.WindowText;
			}
			else
			{
				// Single-day appointments are transparent unless selected, and in that case they
				// use highlight colors.
				if ( appointment.Selected )
				{
					defaults.BackColorAlpha = Alpha.UseAlphaLevel;
					defaults.BackColor = SystemColors.Highlight;
					defaults.ForeColor = SystemColors.HighlightText;
				}
				else
				{
					defaults.BackColor = Color.Transparent;
					defaults.ForeColor = SystemColors.WindowText;
				}

				defaults.BorderColor = Color.Transparent;
			}

			this.CalendarLook.ResolveAppointmentAppearance( appointment, ref appData, ref requestedProps, appointment.Selected, ref defaults );
			// The FontData flag is cleared after the look has resolved. Callers such as
			// MeasureString must read the font before any later merge.
			requestedProps &= ~AppearancePropFlags.FontData;
		}

		internal void ResolveNoteAppearance( Note note, ref AppearanceData appData, ref AppearancePropFlags requestedProps )
		{
			if ( null == this.CalendarLook )
				return;

			AppearanceData defaults = new AppearanceData();
			defaults.BackColor = Color.Transparent;
			// Notes get a visible border only while they are being edited.
			defaults.BorderColor = ( (IEmbeddableEditorOwner)this ).IsActivityInEditMode( note ) ? SystemColors.WindowText : Color.Transparent;
			defaults.TextHAlign = HAlign.Left;
			defaults.TextVAlign = VAlign.Middle;

			this.CalendarLook.ResolveNoteAppearance( note, ref appData, ref requestedProps, note.Selected, ref defaults );
			requestedProps &= ~AppearancePropFlags.FontData;
		}

		internal void ResolveHolidayAppearance( Holiday holiday, ref AppearanceData appData, ref AppearancePropFlags requestedProps )
		{
			if ( null == this.CalendarLook )
				return;

			AppearanceData defaults = new AppearanceData();
			defaults.BorderAlpha = Alpha.UseAlphaLevel;

			// In the Office2003 style, holidays use the same selected and unselected colors as
			// all-day appointments. In other styles, multi-day holidays are centred and turn
			// window-colored when selected.
			if ( this.CalendarLook.ViewStyle == ViewStyle.Office2003 )
			{
				if ( holiday.Selected )
				{
					defaults.BackColor = SystemColors.Highlight;
					defaults.ForeColor = SystemColors.HighlightText;
				}
				else
				{
					defaults.BackColor = Color.White;
					defaults.ForeColor = Color.Black;
				}
			}
			else
			{
				defaults.BackColor = SystemColors.ControlLight;

				if ( holiday.NumberOfDays > 1 )
				{
					defaults.TextHAlign = HAlign.Center;
					defaults.TextVAlign = VAlign.Middle;

					if ( holiday.Selected )
					{
						defaults.BackColor = SystemColors.Window;
						defaults.ForeColor = SystemColors.WindowText;
					}
				}
				else
				{
					defaults.TextHAlign = HAlign.Left;
					defaults.TextVAlign = VAlign.Middle;
				}
			}

			this.CalendarLook.ResolveHolidayAppearance( holiday, ref appData, ref requestedProps, holiday.Selected, ref defaults );
			requestedProps &= ~AppearancePropFlags.FontData;
		}

		#endregion Appearance resolution

		#region Metrics

		protected internal virtual Rectangle GetGenericDayOfWeekHeaderRect()
		{
			// The base returns an empty rectangle. Derived views supply the real header size.
			return new Rectangle();
		}

		protected internal virtual int GetRequiredDayOfWeekHeaderHeight()
		{
			return 0;
		}

		internal int GetScrollbarWidth()
		{
			// Returns 0 while the scrollbar is hidden, so ClientAreaWidth uses the full width.
			if ( !this.ScrollbarVisible )
				return 0;

			return SystemInformation.VerticalScrollBarWidth;
		}

		protected internal virtual int GetPreWeekAreaWidth()
		{
			// Width reserved before the week area. GetOwnerColumnWidth adds it to the first owner
			// column.
			return 0;
		}

		internal Size MeasureString( string text, object requester )
		{
			// The requester's type selects which appearance supplies the font. An unknown
			// requester keeps the control font.
			AppearanceData appearance = new AppearanceData();
			AppearancePropFlags requestedProps = AppearancePropFlags.FontData;

			if ( requester is Infragistics.Win.UltraWinSchedule.MonthViewSingle.DayUIElement )
			{
				Infragistics.Win.UltraWinSchedule.MonthViewSingle.DayUIElement dayElement = (Infragistics.Win.UltraWinSchedule.MonthViewSingle.DayUIElement)requester;
				DateTime date = dayElement.Date;
				this.ResolveDayHeaderAppearance( date, ref appearance, ref requestedProps );
			}
			else if ( requester is Infragistics.Win.UltraWinSchedule.WeekView.DayUIElement )
			{
				Infragistics.Win.UltraWinSchedule.WeekView.DayUIElement dayElement = (Infragistics.Win.UltraWinSchedule.WeekView.DayUIElement)requester;
				DateTime date = dayElement.Date;
				this.ResolveDayHeaderAppearance( date, ref appearance, ref requestedProps );
			}
			else if ( requester is Infragistics.Win.UltraWinSchedule.MonthViewSingle.SingleDayAppointmentUIElement )
			{
				Infragistics.Win.UltraWinSchedule.MonthViewSingle.SingleDayAppointmentUIElement appointmentElement = (Infragistics.Win.UltraWinSchedule.MonthViewSingle.SingleDayAppointmentUIElement)requester;
				this.ResolveAppointmentAppearance( appointmentElement.Appointment, ref appearance, ref requestedProps );
			}
			else if ( requester is Infragistics.Win.UltraWinSchedule.MonthViewSingle.MultiDayAppointmentUIElement )
			{
				Infragistics.Win.UltraWinSchedule.MonthViewSingle.MultiDayAppointmentUIElement appointmentElement = (Infragistics.Win.UltraWinSchedule.MonthViewSingle.MultiDayAppointmentUIElement)requester;
				this.ResolveAppointmentAppearance( appointmentElement.Appointment, ref appearance, ref requestedProps );
			}
			else if ( requester is Appointment )
			{
				this.ResolveAppointmentAppearance( (Appointment)requester, ref appearance, ref requestedProps );
			}
			else if ( requester is Infragistics.Win.UltraWinSchedule.MonthViewSingle.NoteUIElement )
			{
				Infragistics.Win.UltraWinSchedule.MonthViewSingle.NoteUIElement noteElement = (Infragistics.Win.UltraWinSchedule.MonthViewSingle.NoteUIElement)requester;
				this.ResolveNoteAppearance( noteElement.Note, ref appearance, ref requestedProps );
			}
			else if ( requester is Note )
			{
				this.ResolveNoteAppearance( (Note)requester, ref appearance, ref requestedProps );
			}
			else if ( requester is Infragistics.Win.UltraWinSchedule.MonthViewSingle.SingleDayHolidayUIElement )
			{
				Infragistics.Win.UltraWinSchedule.MonthViewSingle.SingleDayHolidayUIElement holidayElement = (Infragistics.Win.UltraWinSchedule.MonthViewSingle.SingleDayHolidayUIElement)requester;
				this.ResolveHolidayAppearance( holidayElement.Holiday, ref appearance, ref requestedProps );
			}
			else if ( requester is Infragistics.Win.UltraWinSchedule.MonthViewSingle.MultiDayHolidayUIElement )
			{
				Infragistics.Win.UltraWinSchedule.MonthViewSingle.MultiDayHolidayUIElement holidayElement = (Infragistics.Win.UltraWinSchedule.MonthViewSingle.MultiDayHolidayUIElement)requester;
				this.ResolveHolidayAppearance( holidayElement.Holiday, ref appearance, ref requestedProps );
			}
			else if ( requester is Holiday )
			{
				this.ResolveHolidayAppearance( (Holiday)requester, ref appearance, ref requestedProps );
			}
			else if ( requester is Infragistics.Win.UltraWinSchedule.MonthViewSingle.DayOfWeekHeaderUIElement )
			{
				Infragistics.Win.UltraWinSchedule.MonthViewSingle.DayOfWeekHeaderUIElement headerElement = (Infragistics.Win.UltraWinSchedule.MonthViewSingle.DayOfWeekHeaderUIElement)requester;
				DayOfWeek dayOfWeek = headerElement.DayOfWeek;
				this.ResolveDayOfWeekHeaderAppearance( ref dayOfWeek, ref appearance, ref requestedProps );
			}
			else if ( requester is DayOfWeek )
			{
				DayOfWeek dayOfWeek = (DayOfWeek)requester;
				this.ResolveDayOfWeekHeaderAppearance( ref dayOfWeek, ref appearance, ref requestedProps );
			}
			else
			{
				// When the control itself asks, the control font is used directly, and 1 is added
				// to the width as on the main path.
				if ( requester is UltraMonthViewSingle )
				{
					Graphics controlGraphics = this.GetCachedGraphics();
					Size controlSize = controlGraphics.MeasureString( text, this.Font ).ToSize();
					controlSize.Width = controlSize.Width + 1;
					this.ReleaseCachedGraphics( controlGraphics );
					return controlSize;
				}

				if ( requester is Infragistics.Win.UltraWinSchedule.MonthViewSingle.OwnerHeaderUIElement )
				{
					Infragistics.Win.UltraWinSchedule.MonthViewSingle.OwnerHeaderUIElement ownerHeaderElement = (Infragistics.Win.UltraWinSchedule.MonthViewSingle.OwnerHeaderUIElement)requester;
					Owner owner = ownerHeaderElement.Owner;
					this.ResolveOwnerHeaderAppearance( owner, ref appearance, ref requestedProps );
				}
				else if ( requester is string && (string)requester == "OwnerHeaderHeight" )
				{
					this.ResolveOwnerHeaderAppearance( null, ref appearance, ref requestedProps );
				}
			}

			Font font = this.Font;
			Font createdFont = null;

			// A font is created only when resolution produced font data. The created font is
			// disposed after measuring.
			if ( appearance.HasFontData )
			{
				createdFont = appearance.CreateFont( font );

				if ( null != createdFont )
					font = createdFont;
			}

			Graphics graphics = this.GetCachedGraphics();
			Size size = graphics.MeasureString( text, font ).ToSize();
			this.ReleaseCachedGraphics( graphics );

			if ( null != createdFont )
				createdFont.Dispose();

			// Every measurement is one pixel wider than the raw measured width.
			size.Width = size.Width + 1;
			return size;
		}

		internal int AppointmentPadding
		{
			get
			{
				// Styles other than Standard use fixed paddings: 2 for appointments and notes, 1
				// for holidays.
				if ( this.CalendarLook.ViewStyle != ViewStyle.Standard )
					return 2;

				return appointmentPadding;
			}
		}

		internal int NotePadding
		{
			get
			{
				if ( this.CalendarLook.ViewStyle != ViewStyle.Standard )
					return 2;

				return notePadding;
			}
		}

		internal int HolidayPadding
		{
			get
			{
				if ( this.CalendarLook.ViewStyle != ViewStyle.Standard )
					return 1;

				return holidayPadding;
			}
		}

		internal int GetClockImageSizeConst()
		{
			return clockImageSize;
		}

		protected internal virtual int DayNumberHeightPadding
		{
			// Virtual, so a derived view can change the spacing around day numbers.
			get { return dayNumberHeightPadding; }
		}

		internal int GetDayNumberBorderPaddingConst()
		{
			return dayNumberBorderPadding;
		}

		internal int GetDefaultPaddingConst()
		{
			return defaultPadding;
		}

		internal int GetInterActivityPaddingConst()
		{
			return interActivityPadding;
		}

		#endregion Metrics

		#region Events

		[LocalizedDescription("LD_UltraMonthViewSingleBase_E_BeforeScroll")]
		public event BeforeScrollEventHandler BeforeScroll;

		[LocalizedDescription("LD_UltraMonthViewSingleBase_E_AfterScroll")]
		public event AfterScrollEventHandler AfterScroll;

		[LocalizedDescription("LD_UltraMonthViewSingleBase_E_BeforeAppointmentEdit")]
		public event BeforeAppointmentEditEventHandler BeforeAppointmentEdit;

		[LocalizedDescription("LD_UltraMonthViewSingleBase_E_AfterAppointmentEdit")]
		public event AfterAppointmentEditEventHandler AfterAppointmentEdit;

		[LocalizedDescription("LD_UltraMonthViewSingleBase_E_BeforeNoteEdit")]
		public event BeforeNoteEditEventHandler BeforeNoteEdit;

		[LocalizedDescription("LD_UltraMonthViewSingleBase_E_AfterNoteEdit")]
		public event AfterNoteEditEventHandler AfterNoteEdit;

		[LocalizedDescription("LD_UltraMonthViewSingleBase_E_MoreActivityIndicatorClicked")]
		public event MoreActivityIndicatorClickedEventHandler MoreActivityIndicatorClicked;

		[LocalizedDescription("LD_UltraMonthViewSingleBase_E_BeforeActivitiesDeleted")]
		public event BeforeActivitiesDeletedEventHandler BeforeActivitiesDeleted;

		[LocalizedDescription("LD_UltraMonthViewSingleBase_E_AfterActivitiesDeleted")]
		public event AfterActivitiesDeletedEventHandler AfterActivitiesDeleted;

		[LocalizedDescription("LD_E_BeforeActiveOwnerChanged")]
		public event BeforeActiveOwnerChangedEventHandler BeforeActiveOwnerChanged;

		[LocalizedDescription("LD_E_AfterActiveOwnerChanged")]
		public event AfterActiveOwnerChangedEventHandler AfterActiveOwnerChanged;

		[LocalizedDescription("LD_UltraMonthViewSingleBase_E_ActivitiesDragComplete")]
		public event ActivitiesDragCompleteEventHandler ActivitiesDragComplete;

		protected internal virtual void OnBeforeScroll( BeforeScrollEventArgs e )
		{
			// Each raiser copies the delegate, checks that handlers exist and that the event
			// manager allows the event, and raises it inside an in-progress count. The count is
			// decremented in finally even if a handler throws.
			BeforeScrollEventHandler handler = this.BeforeScroll;
			if ( null == handler || !this.EventManager.CanFireEvent( UltraMonthViewSingleEventIds.BeforeScroll ) )
				return;

			this.EventManager.IncrementInProgress( UltraMonthViewSingleEventIds.BeforeScroll );
			try { handler( this, e ); }
			finally { this.EventManager.DecrementInProgress( UltraMonthViewSingleEventIds.BeforeScroll ); }
		}

		protected internal virtual void OnAfterScroll( AfterScrollEventArgs e )
		{
			AfterScrollEventHandler handler = this.AfterScroll;
			if ( null == handler || !this.EventManager.CanFireEvent( UltraMonthViewSingleEventIds.AfterScroll ) )
				return;

			this.EventManager.IncrementInProgress( UltraMonthViewSingleEventIds.AfterScroll );
			try { handler( this, e ); }
			finally { this.EventManager.DecrementInProgress( UltraMonthViewSingleEventIds.AfterScroll ); }
		}

		protected internal virtual void OnBeforeAppointmentEdit( BeforeAppointmentEditEventArgs e )
		{
			BeforeAppointmentEditEventHandler handler = this.BeforeAppointmentEdit;
			if ( null == handler || !this.EventManager.CanFireEvent( UltraMonthViewSingleEventIds.BeforeAppointmentEdit ) )
				return;

			this.EventManager.IncrementInProgress( UltraMonthViewSingleEventIds.BeforeAppointmentEdit );
			try { handler( this, e ); }
			finally { this.EventManager.DecrementInProgress( UltraMonthViewSingleEventIds.BeforeAppointmentEdit ); }
		}

		protected internal virtual void OnAfterAppointmentEdit( AfterAppointmentEditEventArgs e )
		{
			AfterAppointmentEditEventHandler handler = this.AfterAppointmentEdit;
			if ( null == handler || !this.EventManager.CanFireEvent( UltraMonthViewSingleEventIds.AfterAppointmentEdit ) )
				return;

			this.EventManager.IncrementInProgress( UltraMonthViewSingleEventIds.AfterAppointmentEdit );
			try { handler( this, e ); }
			finally { this.EventManager.DecrementInProgress( UltraMonthViewSingleEventIds.AfterAppointmentEdit ); }
		}

		protected internal virtual void OnBeforeNoteEdit( BeforeNoteEditEventArgs e )
		{
			BeforeNoteEditEventHandler handler = this.BeforeNoteEdit;
			if ( null == handler || !this.EventManager.CanFireEvent( UltraMonthViewSingleEventIds.BeforeNoteEdit ) )
				return;

			this.EventManager.IncrementInProgress( UltraMonthViewSingleEventIds.BeforeNoteEdit );
			try { handler( this, e ); }
			finally { this.EventManager.DecrementInProgress( UltraMonthViewSingleEventIds.BeforeNoteEdit ); }
		}

		protected internal virtual void OnAfterNoteEdit( AfterNoteEditEventArgs e )
		{
			AfterNoteEditEventHandler handler = this.AfterNoteEdit;
			if ( null == handler || !this.EventManager.CanFireEvent( UltraMonthViewSingleEventIds.AfterNoteEdit ) )
				return;

			this.EventManager.IncrementInProgress( UltraMonthViewSingleEventIds.AfterNoteEdit );
			try { handler( this, e ); }
			finally { this.EventManager.DecrementInProgress( UltraMonthViewSingleEventIds.AfterNoteEdit ); }
		}

		protected internal virtual void OnMoreActivityIndicatorClicked( MoreActivityIndicatorClickedEventArgs e )
		{
			MoreActivityIndicatorClickedEventHandler handler = this.MoreActivityIndicatorClicked;
			if ( null == handler || !this.EventManager.CanFireEvent( UltraMonthViewSingleEventIds.MoreActivityIndicatorClicked ) )
				return;

			this.EventManager.IncrementInProgress( UltraMonthViewSingleEventIds.MoreActivityIndicatorClicked );
			try { handler( this, e ); }
			finally { this.EventManager.DecrementInProgress( UltraMonthViewSingleEventIds.MoreActivityIndicatorClicked ); }
		}

		protected internal virtual void OnBeforeActivitiesDeleted( BeforeActivitiesDeletedEventArgs e )
		{
			BeforeActivitiesDeletedEventHandler handler = this.BeforeActivitiesDeleted;
			if ( null == handler || !this.EventManager.CanFireEvent( UltraMonthViewSingleEventIds.BeforeActivitiesDeleted ) )
				return;

			this.EventManager.IncrementInProgress( UltraMonthViewSingleEventIds.BeforeActivitiesDeleted );
			try { handler( this, e ); }
			finally { this.EventManager.DecrementInProgress( UltraMonthViewSingleEventIds.BeforeActivitiesDeleted ); }
		}

		protected internal virtual void OnAfterActivitiesDeleted( EventArgs e )
		{
			AfterActivitiesDeletedEventHandler handler = this.AfterActivitiesDeleted;
			if ( null == handler || !this.EventManager.CanFireEvent( UltraMonthViewSingleEventIds.AfterActivitiesDeleted ) )
				return;

			this.EventManager.IncrementInProgress( UltraMonthViewSingleEventIds.AfterActivitiesDeleted );
			try { handler( this, e ); }
			finally { this.EventManager.DecrementInProgress( UltraMonthViewSingleEventIds.AfterActivitiesDeleted ); }
		}

		protected internal virtual void OnBeforeActiveOwnerChanged( BeforeActiveOwnerChangedEventArgs e )
		{
			BeforeActiveOwnerChangedEventHandler handler = this.BeforeActiveOwnerChanged;
			if ( null == handler || !this.EventManager.CanFireEvent( UltraMonthViewSingleEventIds.BeforeActiveOwnerChanged ) )
				return;

			this.EventManager.IncrementInProgress( UltraMonthViewSingleEventIds.BeforeActiveOwnerChanged );
			try { handler( this, e ); }
			finally { this.EventManager.DecrementInProgress( UltraMonthViewSingleEventIds.BeforeActiveOwnerChanged ); }
		}

		protected internal virtual void OnAfterActiveOwnerChanged( AfterActiveOwnerChangedEventArgs e )
		{
			AfterActiveOwnerChangedEventHandler handler = this.AfterActiveOwnerChanged;
			if ( null == handler || !this.EventManager.CanFireEvent( UltraMonthViewSingleEventIds.AfterActiveOwnerChanged ) )
				return;

			this.EventManager.IncrementInProgress( UltraMonthViewSingleEventIds.AfterActiveOwnerChanged );
			try { handler( this, e ); }
			finally { this.EventManager.DecrementInProgress( UltraMonthViewSingleEventIds.AfterActiveOwnerChanged ); }
		}

		protected internal virtual void OnActivitiesDragComplete( ActivitiesDragCompleteEventArgs e )
		{
			ActivitiesDragCompleteEventHandler handler = this.ActivitiesDragComplete;
			if ( null == handler || !this.EventManager.CanFireEvent( UltraMonthViewSingleEventIds.ActivitiesDragComplete ) )
				return;

			this.EventManager.IncrementInProgress( UltraMonthViewSingleEventIds.ActivitiesDragComplete );
			try { handler( this, e ); }
			finally { this.EventManager.DecrementInProgress( UltraMonthViewSingleEventIds.ActivitiesDragComplete ); }
		}

		#endregion Events

		#region Selection helpers

		protected void ModifyStartAndEndDatesForSelectionDrag( int numDays )
		{
			// Selected appointments are copied before they are offset, and locked ones are
			// skipped. Notes are found by walking all notes for the Selected flag. For example,
			// numDays -2 moves each unlocked selected activity two days earlier.
			TimeSpan offset = new TimeSpan( numDays, 0, 0, 0, 0 );

			Appointment[] appointments = new Appointment[ this.CalendarInfo.SelectedAppointments.Count ];
			this.CalendarInfo.SelectedAppointments.CopyTo( appointments, 0 );

			for ( int i = 0; i < appointments.Length; i++ )
			{
				Appointment appointment = appointments[ i ];

				if ( !appointment.LockedResolved )
					appointment.OffsetStartTime( offset );
			}

			Note note;
			NoteEnumerator noteEnumerator = this.CalendarInfo.Notes.GetEnumerator();

			while ( noteEnumerator.MoveNext() )
			{
				note = noteEnumerator.Current;

				if ( note.Selected && !note.LockedResolved )
					note.OffsetDate( offset );
			}
		}

		protected void ClearAllSelectedActivityCollections()
		{
			// Each collection is cleared only when it is non-empty.
			if ( this.CalendarInfo.SelectedAppointments.Count > 0 )
				this.CalendarInfo.SelectedAppointments.Clear();

			if ( this.CalendarInfo.SelectedHolidays.Count > 0 )
				this.CalendarInfo.SelectedHolidays.Clear();

			if ( this.CalendarInfo.SelectedNotes.Count > 0 )
				this.CalendarInfo.SelectedNotes.Clear();
		}

		protected void UpdateActualSelection( Infragistics.Shared.ISelectableItem item )
		{
			// Only a day item changes anything. Any other item returns at once.
			if ( !( item is Day ) )
				return;

			DateRange range;
			Day day;
			DateRangeEnumerator rangeEnumerator = this.CalendarInfo.SelectedDateRanges.GetEnumerator();

			// Pass one removes selected days that are not in internalSelection. Pass two adds
			// internalSelection days that are not yet selected, so the selected date ranges end up
			// matching the day entries in that list.
			while ( rangeEnumerator.MoveNext() )
			{
				range = rangeEnumerator.Current;

				if ( null != range.Days )
				{
					DayEnumerator dayEnumerator = range.Days.GetEnumerator();

					while ( dayEnumerator.MoveNext() )
					{
						day = dayEnumerator.Current;

						if ( !this.DoesDayExistInInternalSelection( day ) )
							this.CalendarInfo.SelectedDateRanges.Remove( day );
					}
				}
			}

			for ( int i = 0; i < this.internalSelection.Count; i++ )
			{
				if ( this.internalSelection[ i ] is Day )
				{
					Day selectedDay = (Day)this.internalSelection[ i ];

					if ( !this.CalendarInfo.SelectedDateRanges.Exists( selectedDay.Date ) )
						this.CalendarInfo.SelectedDateRanges.Add( selectedDay );
				}
			}
		}

		protected bool DoesDayExistInInternalSelection( Day day )
		{
			// Days are compared by date only, ignoring time.
			for ( int i = 0; i < this.internalSelection.Count; i++ )
			{
				if ( this.internalSelection[ i ] is Day )
				{
					Day selectedDay = (Day)this.internalSelection[ i ];

					if ( this.RemoveTime( selectedDay.Date ) == this.RemoveTime( day.Date ) )
						return true;
				}
			}

			return false;
		}

		protected bool IsSameSelectableTypeAsPivotItem( Infragistics.Shared.ISelectableItem item )
		{
			// A week pivot accepts days and weeks, a day pivot only days. Any other pivot,
			// including none, accepts only non-day items.
			if ( this.pivotItem is Week )
				return item is Day || item is Week;

			if ( this.pivotItem is Day )
				return item is Day;

			return !( item is Day );
		}

		protected void SelectAppointmentsInRange( Appointment endAppointment )
		{
			this.SelectAppointmentsInRange( endAppointment, false );
		}

		protected void SelectAppointmentsInRange( Appointment endAppointment, bool unselect )
		{
			// This works only when the pivot is an appointment.
			if ( !( this.pivotItem is Appointment ) )
				return;

			Appointment pivotAppointment = this.pivotItem as Appointment;
			DateTime startDate = pivotAppointment.StartDateTime;
			DateTime endDate = endAppointment.StartDateTime;

			// The order is normalised and the ends are widened to whole days. For example, a pivot
			// on the 12th and an end on the 9th select everything from the start of the 9th to the
			// end of the 12th.
			if ( startDate > endDate )
			{
				DateTime temp = startDate;
				startDate = endDate;
				endDate = temp;
			}

			startDate = UltraCalendarInfo.ForceEarliestTimeOfDay( startDate );
			endDate = UltraCalendarInfo.ForceLatestTimeOfDay( endDate );

			// With owner grouping, only the active owner's appointments are affected.
			Owner owner = this.IsAppointmentGroupingInEffect ? this.activeOwner : null;
			AppointmentsSubsetCollection appointments = this.CalendarInfo.GetAppointmentsInRange( startDate, endDate, owner );

			for ( int i = 0; i < appointments.Count; i++ )
			{
				Appointment appointment = appointments[ i ];

				// The unselect flag removes items instead of adding them. Both paths check
				// Contains first, so an item is never added twice or removed when absent.
				if ( unselect )
				{
					if ( this.CalendarInfo.SelectedAppointments.Contains( appointment ) )
						this.CalendarInfo.SelectedAppointments.Remove( appointment );
				}
				else if ( !this.CalendarInfo.SelectedAppointments.Contains( appointment ) )
				{
					this.CalendarInfo.SelectedAppointments.Add( appointment );
				}
			}
		}

		protected void SelectHolidaysInRange( Holiday endHoliday )
		{
			this.SelectHolidaysInRange( endHoliday, false );
		}

		protected void SelectHolidaysInRange( Holiday endHoliday, bool unselect )
		{
			bool reverse = false;
			Holiday pivotHoliday = this.pivotItem as Holiday;

			// This works only when the pivot is a holiday.
			if ( null == pivotHoliday )
				return;

			DateTime startDate = this.RemoveTime( pivotHoliday.StartDate );
			DateTime endDate = this.RemoveTime( endHoliday.StartDate );

			if ( startDate > endDate )
				reverse = true;

			bool pivotFound = false;

			// The forward walk follows the collection order. Selection starts at the pivot, covers
			// holidays dated between the two dates, and stops at the first holiday past the end
			// date.
			if ( !reverse )
			{
				Holiday holiday;
				HolidayEnumerator enumerator = this.CalendarInfo.Holidays.GetEnumerator();

				while ( enumerator.MoveNext() )
				{
					holiday = enumerator.Current;

					if ( holiday == pivotHoliday )
						pivotFound = true;

					DateTime holidayDate = this.RemoveTime( holiday.StartDate );

					if ( pivotFound && holidayDate >= startDate && holidayDate <= endDate )
						holiday.Selected = !unselect;

					if ( holidayDate > endDate )
						return;
				}

				return;
			}

			// The reverse walk runs from the last index down. It selects from the pivot on until
			// it reaches endHoliday itself.
			for ( int i = this.CalendarInfo.Holidays.Count - 1; i >= 0; i-- )
			{
				Holiday holiday = this.CalendarInfo.Holidays[ i ];

				if ( holiday == pivotHoliday )
					pivotFound = true;

				if ( pivotFound )
					holiday.Selected = !unselect;

				if ( holiday == endHoliday )
					return;
			}
		}

		protected void SelectNotesInRange( Note endNote )
		{
			this.SelectNotesInRange( endNote, false );
		}

		protected void SelectNotesInRange( Note endNote, bool unselect )
		{
			// Works like SelectAppointmentsInRange, with note dates: the range is normalised and
			// widened to whole days, and limited to the active owner when grouping.
			if ( !( this.pivotItem is Note ) )
				return;

			Note pivotNote = this.pivotItem as Note;
			DateTime startDate = pivotNote.Date;
			DateTime endDate = endNote.Date;

			if ( startDate > endDate )
			{
				DateTime temp = startDate;
				startDate = endDate;
				endDate = temp;
			}

			startDate = UltraCalendarInfo.ForceEarliestTimeOfDay( startDate );
			endDate = UltraCalendarInfo.ForceLatestTimeOfDay( endDate );

			Owner owner = this.IsAppointmentGroupingInEffect ? this.activeOwner : null;
			NotesSubsetCollection notes = this.CalendarInfo.GetNotesInRange( startDate, endDate, owner );

			for ( int i = 0; i < notes.Count; i++ )
			{
				Note note = notes[ i ];

				if ( unselect )
				{
					if ( this.CalendarInfo.SelectedNotes.Contains( note ) )
						this.CalendarInfo.SelectedNotes.Remove( note );
				}
				else if ( !this.CalendarInfo.SelectedNotes.Contains( note ) )
				{
					this.CalendarInfo.SelectedNotes.Add( note );
				}
			}
		}

		protected virtual UIElement GetUIElementFromHoliday( Holiday holiday )
		{
			// The base finds no element. OnEditTimerTick then returns without editing.
			return null;
		}

		protected virtual UIElement GetUIElementFromAppointment( Appointment appointment )
		{
			return null;
		}

		protected virtual UIElement GetUIElementFromNote( Note note )
		{
			return null;
		}

		protected void ResetSelectionStrategyDay()
		{
			// Day selection maps Extended and ExtendedAutoDrag to the extended strategy, Single
			// and SingleAutoDrag to the single strategy, and anything else to no selection.
			if ( this.CalendarInfo.SelectTypeDay == SelectType.Extended || this.CalendarInfo.SelectTypeDay == SelectType.ExtendedAutoDrag )
			{
				this.selectionStrategyDay = new SelectionStrategyExtended( this.SelectionManager );
				return;
			}

			if ( this.CalendarInfo.SelectTypeDay == SelectType.Single || this.CalendarInfo.SelectTypeDay == SelectType.SingleAutoDrag )
			{
				this.selectionStrategyDay = new SelectionStrategySingle( this.SelectionManager );
				return;
			}

			this.selectionStrategyDay = new SelectionStrategyNone( this.SelectionManager );
		}

		protected void ResetSelectionStrategyActivity()
		{
			// Unlike days, activity selection has its own strategy for each auto-drag mode.
			if ( this.CalendarInfo.SelectTypeActivity == SelectType.Extended )
			{
				this.selectionStrategyActivity = new SelectionStrategyExtended( this.SelectionManager );
				return;
			}

			if ( this.CalendarInfo.SelectTypeActivity == SelectType.Single )
			{
				this.selectionStrategyActivity = new SelectionStrategySingle( this.SelectionManager );
				return;
			}

			if ( this.CalendarInfo.SelectTypeActivity == SelectType.ExtendedAutoDrag )
			{
				this.selectionStrategyActivity = new SelectionStrategyExtendedAutoDrag( this.SelectionManager );
				return;
			}

			if ( this.CalendarInfo.SelectTypeActivity == SelectType.SingleAutoDrag )
			{
				this.selectionStrategyActivity = new SelectionStrategySingleAutoDrag( this.SelectionManager );
				return;
			}

			this.selectionStrategyActivity = new SelectionStrategyNone( this.SelectionManager );
		}

		private bool ShouldDragCursorBeShown()
		{
			// The drag cursor is shown only when at least one selected appointment or note is
			// unlocked. Otherwise OnDragStart shows the No cursor.
			if ( this.CalendarInfo.SelectedAppointments.Count == 0 && this.CalendarInfo.SelectedNotes.Count == 0 )
				return false;

			Appointment appointment;
			AppointmentEnumerator appointmentEnumerator = this.CalendarInfo.SelectedAppointments.GetEnumerator();

			while ( appointmentEnumerator.MoveNext() )
			{
				appointment = appointmentEnumerator.Current;

				if ( !appointment.LockedResolved )
					return true;
			}

			Note note;
			NoteEnumerator noteEnumerator = this.CalendarInfo.SelectedNotes.GetEnumerator();

			while ( noteEnumerator.MoveNext() )
			{
				note = noteEnumerator.Current;

				if ( !note.LockedResolved )
					return true;
			}

			return false;
		}

		private System.Windows.Forms.Cursor GetDragCursor()
		{
			bool showPlus = false;

			// The plus cursor appears only with Ctrl held and a copy possible: either a copy was
			// captured at drag start, or exactly one activity is selected.
			if ( ( Control.ModifierKeys & Keys.Control ) != 0 )
			{
				if ( this.activityDragInfo.HasItemCopy || this.GetSelectedActivityCount() == 1 )
					showPlus = true;
			}

			if ( showPlus )
				return this.DragPlusCursor;

			return this.DragCursor;
		}

		private int GetSelectedActivityCount()
		{
			// Appointments, holidays and notes are all counted.
			return this.CalendarInfo.SelectedAppointments.Count +
				this.CalendarInfo.SelectedHolidays.Count +
				this.CalendarInfo.SelectedNotes.Count;
		}

		private bool DoesAppointmentExist( Appointment val )
		{
			// The check is by reference over the whole appointment collection.
			Appointment appointment;
			AppointmentEnumerator enumerator = this.CalendarInfo.Appointments.GetEnumerator();

			while ( enumerator.MoveNext() )
			{
				appointment = enumerator.Current;

				if ( appointment == val )
					return true;
			}

			return false;
		}

		private bool DoesNoteExist( Note val )
		{
			// Notes are compared with Equals rather than by reference.
			Note note;
			NoteEnumerator enumerator = this.CalendarInfo.Notes.GetEnumerator();

			while ( enumerator.MoveNext() )
			{
				note = enumerator.Current;

				if ( note.Equals( val ) )
					return true;
			}

			return false;
		}

		#endregion Selection helpers

		#region Hit testing

		/// <summary>
		/// The base hit tests find nothing. Derived views override them, and ItemNearestPoint and
		/// the drag code depend on them.
		/// </summary>
		public virtual Day GetDayFromPoint( int x, int y )
		{
			return null;
		}

		public virtual Week GetWeekFromPoint( int x, int y )
		{
			return null;
		}

		public virtual Appointment GetAppointmentFromPoint( int x, int y )
		{
			return null;
		}

		public virtual Holiday GetHolidayFromPoint( int x, int y )
		{
			return null;
		}

		public virtual Note GetNoteFromPoint( int x, int y )
		{
			return null;
		}

		public virtual DayOfWeek GetDayOfWeekFromPoint( int x, int y )
		{
			return null;
		}

		#endregion Hit testing

		#region EmbeddableEditor Implementation and Properties

		bool ISilentTextBoxOwner.ShouldProcessDialogKey(Keys keyData)
		{
			// Only keys the control does not claim as input keys are treated as dialog keys.
			return ! this.IsInputKey(keyData);
		}

		void ISilentTextBoxOwner.OnKeyDown(KeyEventArgs e)
		{
			// Keys from the text box go through the control's own key handlers, including editor
			// forwarding and drag duplication.
			this.OnKeyDown( e );
		}

		void ISilentTextBoxOwner.OnKeyPress(KeyPressEventArgs e)
		{
			this.OnKeyPress( e );
		}

		void ISilentTextBoxOwner.OnKeyUp(KeyEventArgs e)
		{
			this.OnKeyUp( e );
		}

		/// <summary>
		/// Gets or sets the editor for handling appointment editting.
		/// </summary>
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public EmbeddableEditorBase AppointmentEditor
		{
			get{ return this.appointmentEditor; }
			set
			{
				// Changes are reported through NotifyPropChange. The editor is not hooked here;
				// that happens in OnEditorBeforeEnterEditMode.
				if ( value != this.appointmentEditor )
				{
					this.appointmentEditor = value;
					this.NotifyPropChange( PropertyIds.AppointmentEditor );
				}
			}
		}

		/// <summary>
		/// Resets the editor used for handling appointment editting to its default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetAppointmentEditor( )
		{
			this.AppointmentEditor = null;
		}

		/// <summary>
		/// Determines whether to serialize appointment editor.
		/// </summary>
		/// <returns></returns>
		public bool ShouldSerializeAppointmentEditor()
		{
			return null != this.appointmentEditor;
		}

		/// <summary>
		/// Returns or sets the control that implements the IProvidesEmbeddableEditor interface for handling appointment editing.
		/// </summary>
		/// <remarks>
		/// <para class="body">If AppointmentEditorControl is not set and AppointmentEditor is also not set, a default editor is used for appointment editing.</para>
		/// </remarks>
		[LocalizedDescription("LDR_P_AppointmentEditorControl")]
		[TypeConverter(typeof(EmbeddableEditorBase.EmbeddableEditorControlConverter))]
		[LocalizedCategory("LC_Behavior")]
		public System.Windows.Forms.Control AppointmentEditorControl
		{
			get
			{ 
				// An editor control known only by name is looked up on the form the first time it
				// is read, once initialization is over and while the control is not disposing. The
				// name is cleared after one lookup even when nothing suitable is found. A
				// SecurityException keeps the name, so a later read tries again.
				if ( null == this.appointmentEditorControl &&
					null != this.appointmentEditorControlName &&
					false == this.IsInitializing               &&
					false == this.Disposing                    &&
					false == this.IsDisposed )
				{
					try
					{
						UIPermission permission = new UIPermission( UIPermissionWindow.AllWindows );
						permission.Assert();
						
						Control temp = Utilities.FindContainedControlByName( this.FindForm(), this.appointmentEditorControlName );
						
						if ( temp is IProvidesEmbeddableEditor )
							this.appointmentEditorControl = temp;

						this.appointmentEditorControlName = null;
					}
					catch ( System.Security.SecurityException )
					{
					}
				}

				return this.appointmentEditorControl; 
			}
			set
			{
				if ( value != this.appointmentEditorControl )
				{
					// Only controls that implement IProvidesEmbeddableEditor are accepted. Setting
					// the control discards any pending name.
					if ( null != value && !(value is IProvidesEmbeddableEditor))                            
						throw new ArgumentException(SR.GetString("LER_Exception_EditorControl", value.Name));

					this.appointmentEditorControl = value;
					this.appointmentEditorControlName = null;
					this.NotifyPropChange( PropertyIds.AppointmentEditorControl );
				}
			}
		}

		/// <summary>
		/// Resets the control used for appointment editing to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAppointmentEditorControl()
		{
			this.AppointmentEditorControl = null;
		}

		/// <summary>
		/// Determines whether to serialize appointment editor control.
		/// </summary>
		/// <returns></returns>
		public bool ShouldSerializeAppointmentEditorControl()
		{
			return null != this.appointmentEditorControl;
		}

		/// <summary>
		/// Gets or sets the editor for handling note editting.
		/// </summary>
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public EmbeddableEditorBase NoteEditor
		{
			get{ return this.noteEditor; }
			set
			{
				if ( value != this.noteEditor )
				{
					this.noteEditor = value;
					this.NotifyPropChange( PropertyIds.NoteEditor );
				}
			}
		}

		/// <summary>
		/// Resets the editor used for handling note editting to its default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetNoteEditor( )
		{
			this.NoteEditor = null;
		}

		/// <summary>
		/// Determines whether to serialize note editor.
		/// </summary>
		/// <returns></returns>
		public bool ShouldSerializeNoteEditor()
		{
			return null != this.noteEditor;
		}

		/// <summary>
		/// Returns or sets the control that implements the IProvidesEmbeddableEditor interface for handling note editing.
		/// </summary>
		/// <remarks>
		/// <para class="body">If NoteEditorControl is not set and NoteEditor is also not set, a default editor is used for note editing.</para>
		/// </remarks>
		[LocalizedDescription("LDR_P_NoteEditorControl")]
		[LocalizedCategory("LC_Behavior")]
		[TypeConverter(typeof(EmbeddableEditorBase.EmbeddableEditorControlConverter))]
		public System.Windows.Forms.Control NoteEditorControl
		{
			get
			{ 
				// Resolves the note editor control by name, exactly as AppointmentEditorControl
				// does.
				if ( null == this.noteEditorControl &&
					null != this.noteEditorControlName &&
					false == this.IsInitializing               &&
					false == this.Disposing                    &&
					false == this.IsDisposed )
				{
					try
					{
						UIPermission permission = new UIPermission( UIPermissionWindow.AllWindows );
						permission.Assert();

						Control temp = Utilities.FindContainedControlByName( this.FindForm(), this.noteEditorControlName );

						if ( temp is IProvidesEmbeddableEditor )
							this.noteEditorControl = temp;
						
						this.noteEditorControlName = null;
					}
					catch ( System.Security.SecurityException )
					{
					}
				}

				return this.noteEditorControl; 
			}
			set
			{
				if ( value != this.noteEditorControl )
				{
					// Same contract as AppointmentEditorControl.
					if ( null != value && !(value is IProvidesEmbeddableEditor))                            
						throw new ArgumentException(SR.GetString("LER_Exception_EditorControl", value.Name));

					this.noteEditorControl = value;
					this.noteEditorControlName = null;
					this.NotifyPropChange( PropertyIds.NoteEditorControl );
				}
			}
		}

		/// <summary>
		/// Resets the control used for note editing to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetNoteEditorControl()
		{
			this.NoteEditorControl = null;
		}

		/// <summary>
		/// Determines whether to serialize note editor control.
		/// </summary>
		/// <returns></returns>
		public bool ShouldSerializeNoteEditorControl()
		{
			return null != this.noteEditorControl;
		}

		/// <summary>
		/// Returns true if any appointment or note is in edit mode; otherwise returns false.
		/// </summary>
		[Browsable(false)]
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool IsInEditMode { get { return this.EditorInfoProvider.IsInEditMode; } }

		/// <summary>
		/// Returns true if any appointment is in edit mode; otherwise returns false.
		/// </summary>
		[Browsable(false)]
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool IsAppointmentInEditMode { get { return this.IsInEditMode && ActivityTypeEnum.Appointment == this.editModeActivity.ActivityType; } }

		/// <summary>
		/// Returns true if any note is in edit mode; otherwise returns false.
		/// </summary>
		[Browsable(false)]
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool IsNoteInEditMode { get { return this.IsInEditMode && ActivityTypeEnum.Note == this.editModeActivity.ActivityType; } }

		#endregion EmbeddableEditor Implementation and Properties

		#region Overridden Back/foreground/font/Cursor Properties

		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override System.Drawing.Color BackColor
		{
			// These are hidden from the designer, but ResolveControlAppearance still uses them as
			// fallbacks.
			get { return base.BackColor; }
			set { base.BackColor = value; }
		}

		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override System.Drawing.Image BackgroundImage
		{
			get { return base.BackgroundImage; }
			set { base.BackgroundImage = value; }
		}

		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override Font Font
		{
			get { return base.Font; }
			set { base.Font = value; }
		}

		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override Color ForeColor
		{
			get { return base.ForeColor; }
			set { base.ForeColor = value; }
		}

		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override System.Windows.Forms.Cursor Cursor
		{
			get { return base.Cursor; }
			set { base.Cursor = value; }
		}


		#endregion Overridden Back/foreground/font/Cursor Properties

		#endregion Internal Properties

		#endregion Properties

		#region ISelectionManager Implementation

		bool ISelectionManager.IsItemSelectableWithCurrentSelection( ISelectableItem item )
		{
			// A week pivot limits selection to days and weeks. A day pivot limits it to days. A
			// day cannot be added under a non-day pivot.
			if ( this.pivotItem is Week )
			{
				if ( item is Week || item is Day )
				{
					return true;
				}
				return false;
			}
			if ( this.pivotItem is Day && !(item is Day) )
			{
				return false;
			}
			if ( ! ( this.pivotItem is Day ) && item is Day && null != pivotItem )
			{
				return false;
			}

			// With owner grouping, only appointments of the active owner can be selected.
			if ( true == this.IsAppointmentGroupingInEffect &&
				item is Appointment )
			{
				Appointment appointment = item as Appointment;

				if ( appointment.Owner != this.ActiveOwner )
				{
					return false;
				}
			}

			return true;
		}


		bool ISelectionManager.OnDragStart( ISelectableItem item, Point mousePosition )
		{
			// If the control is not on the active form, don't do anything.
			if ( ! Utilities.IsControlOnActiveForm( this ) )
				return true;

			if ( false == ( item is Day ) && false == ( item is Week ) )
				this.isDraggingActivity = true;
			
            // When every selected activity is locked, the No cursor is shown and the drag becomes
            // a no-op. OnDragMove checks draggingLockedActivities.
            if ( !this.ShouldDragCursorBeShown())
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.No;
                
                this.draggingLockedActivities = true;
                return true;
            }

            this.draggingLockedActivities = false;

            System.Windows.Forms.Cursor.Current = this.GetDragCursor( );

			// Recurrence variances are recorded so a cancelled drag can restore them.
			if ( true == this.CalendarInfo.AllowRecurringAppointments )
				this.activityDragInfo.PopulateVariancesUndoBuffer( this.CalendarInfo.SelectedAppointments );

            Appointment appt;
            Note note;

            // populate the copy used to duplicate an activity while dragging
            if ( 1 == GetSelectedActivityCount( ) )
            {
                appt = item as Appointment;
                note = item as Note;

                if ( null != appt )
                    this.activityDragInfo.ItemCopy = appt.Clone( );
                else if ( null != note )
                    this.activityDragInfo.ItemCopy = note.Clone( );
            }
            else
            {
                this.activityDragInfo.ItemCopy = null;
            }

            if ( this.IsAppointmentGroupingInEffect )
                this.activityDragInfo.OriginalOwner = this.activeOwner;

            // The day under the pointer becomes both the start and the last drop date. Without a
            // day, no dates are recorded.
            Day day   = this.GetDayFromPoint ( mousePosition.X, mousePosition.Y );

			if ( null == day )
				return true;
			
			activityDragInfo.StartDragDate = day.Date;
			activityDragInfo.LastDragDate  = day.Date;

			return true;
		}



		void ISelectionManager.EnterSnakingMode( ISelectableItem item ) { }

		void ISelectionManager.OnDragMove( ref MouseMessageInfo msginfo )
		{
			// A drag of only locked activities does nothing.
			if ( this.draggingLockedActivities )
				return;

			// get the current day as the drop point
			Day dropDay = this.GetDayFromPoint( msginfo.X, msginfo.Y );

			// Over an area with no day, the No cursor is shown and nothing moves.
			if ( null == dropDay )
			{
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.No;
				return;
			}

			System.Windows.Forms.Cursor.Current = this.GetDragCursor();

			DateTime dropDayDate = dropDay.Date;
			
			// Without owner grouping, moving within the same day changes nothing. Returning here
			// keeps each move from reapplying an offset of zero and repainting.
			if ( this.RemoveTime(dropDayDate) == this.RemoveTime ( this.activityDragInfo.LastDragDate ) &&
				false == this.IsAppointmentGroupingInEffect )
				return;

			// get the day diff between last drop point and current drop point
			TimeSpan timespan = dropDayDate.Subtract( this.RemoveTime( activityDragInfo.LastDragDate ) );
			int numDays = timespan.Days;

			if (0 == numDays && false == this.IsAppointmentGroupingInEffect)
				return;

			Owner temp;

			// With owner grouping, selected appointments take the owner under the pointer. A
			// locked owner shows the No cursor and blocks the whole move.
			if ( true == this.IsAppointmentGroupingInEffect )
			{
				temp = this.GetOwnerFromPoint ( msginfo.X, msginfo.Y);

				if ( null != temp && temp.Locked )
				{
					System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.No;
					return;
				}

				if ( null != temp )
					this.ModifyOwnerForSelectedAppointments ( temp );
			}

			// apply the day diff to the appointment/notes
			if ( 0 != numDays )
				this.ModifyStartAndEndDatesForSelectionDrag ( numDays );

			// remember last drop point
			activityDragInfo.LastDragDate = dropDay.Date;

			// Child elements are rebuilt so the moved activities are drawn in their new days.
			this.ControlUIElement.DirtyChildElements(true);
		}

		void ISelectionManager.OnDragEnd( bool cancelled )
		{
			// The drag flags are reset, and justCompletedDrag stops the following mouse-up from
			// starting an edit.
			isDraggingActivity = false;
            this.activityDragInfo.Reset();
            this.draggingLockedActivities = false;
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            
			this.justCompletedDrag = true;

			if ( cancelled )
			{
				// Revert to original position
				TimeSpan timespan	= this.RemoveTime ( activityDragInfo.StartDragDate ).Subtract ( this.RemoveTime ( activityDragInfo.LastDragDate ) );
				int numDays			= timespan.Days;
				this.ModifyStartAndEndDatesForSelectionDrag( numDays );
				// Cancelling also returns selected appointments to the active owner and, when
				// recurring appointments are allowed, restores the recorded variances.
				if ( this.IsAppointmentGroupingInEffect )
					this.ModifyOwnerForSelectedAppointments( this.activeOwner );

				if ( true == this.CalendarInfo.AllowRecurringAppointments )
					this.activityDragInfo.UndoVariances();

				this.ControlUIElement.DirtyChildElements(true);
			}
			else if ( this.IsAppointmentGroupingInEffect && this.CalendarInfo.SelectedAppointments.Count > 0 &&
				this.CalendarInfo.SelectedAppointments[0].Owner != this.activeOwner )
				this.ActiveOwner = this.CalendarInfo.SelectedAppointments[0].Owner;

			// ActivitiesDragComplete is raised for both completed and cancelled drags.
			this.OnActivitiesDragComplete( new ActivitiesDragCompleteEventArgs( cancelled ) );
		}

		/// <summary>
		/// Returns the control that is managed by this service.
		/// </summary>
		Control ISelectionManager.GetControl()
		{
			return this;
		}

		/// <summary>
		/// Return the selection strategy for the selectable item, using the selection strategy filter if one is set.
		/// </summary>
		ISelectionStrategy ISelectionManager.GetSelectionStrategy(ISelectableItem item)
		{
			// A filter, when assigned, replaces the built-in choice for every item.
			if ( null != this.SelectionStrategyFilter )
				return this.SelectionStrategyFilter.GetSelectionStrategy(item);

			return 
				(( item is Day || item is Week ) ?
				this.selectionStrategyDay :
				this.selectionStrategyActivity);
		}

		/// <summary>
		/// Returns or sets an interface for getting the selection strategy.
		/// </summary>
		[LocalizedDescription("LD_UltraMonthViewSingleBase_P_SelectionStrategyFilter")]
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public ISelectionStrategyFilter SelectionStrategyFilter
		{
			get
			{
				return this.selectionStrategyFilter;
			}
			set
			{
				if ( value != this.selectionStrategyFilter )
				{
					this.selectionStrategyFilter = value;
				}
			}
		}

		bool ISelectionManager.SelectItem(ISelectableItem item, bool clearExistingSelection)
		{
			ISelectionManager selectMan = this;

			// An item that does not fit the current pivot is silently rejected.
			if ( false == selectMan.IsItemSelectableWithCurrentSelection ( item ) )
                return true;

			if ( item is Week )
			{
				Week week = item as Week;

				bool selectionChanged = false;
				// A week selects its first to last date through ApplySelectionChange, measured
				// against the initial snapshot.
				return this.CalendarInfo.SelectedDateRanges.ApplySelectionChange( this.initialSelection, week.FirstDate, week.LastDate, true, clearExistingSelection, ref selectionChanged );
			}

			// if the user is attempting to select a different type of object than the current pivot item
			// then the existing selection needs to be cleared
			if ( false  == this.IsSameSelectableTypeAsPivotItem  ( item ) )
			{
				this.internalSelection.Clear();

				if ( false == (this.pivotItem is Day) )
					this.ClearAllSelectedActivityCollections ( );
			}

			if ( item is Day )
			{
				Day day = item as Day;
				// if the day is the only selected day there is nothing to do here
				if ( null != day && day.Selected && 1 == this.CalendarInfo.SelectedDateRanges.Count && 1 == this.CalendarInfo.SelectedDateRanges[0].Days.Count )
					return false;

				if ( clearExistingSelection )
				{
					this.internalSelection.Clear();
					this.CalendarInfo.SelectedDateRanges.Clear();
					this.ClearAllSelectedActivityCollections ( );
				}

				// select the range so that the DateRanges collection corresponds to the selection
				if ( null != day )
				{
					bool selectionChanged = false;
					DateTime selectedDay = day.Date;
					return this.CalendarInfo.SelectedDateRanges.ApplySelectionChange( this.initialSelection, selectedDay, selectedDay, true, clearExistingSelection, ref selectionChanged );
				}
			}
			else if ( item is Appointment )
			{
				Appointment appointment = item as Appointment;

				// With clearing requested, an appointment that is already the only selected
				// activity needs no change. Otherwise every selection, including date ranges, is
				// cleared.
				if ( clearExistingSelection )
				{
					// this appointment is already the only selected activity
					if ( this.GetSelectedActivityCount() == 1 && appointment.Selected )
						return false;

					this.internalSelection.Clear();

					this.ClearAllSelectedActivityCollections( );

					this.CalendarInfo.SelectedDateRanges.Clear();
				}

				// select the appointment and the first day of the appointment
				if ( null != appointment )
				{
					appointment.Selected = true;

					// The appointment's start day is selected too, unless
					// IsMaxSelectedItemsExceeded says the day limit is reached.
					Day day = this.CalendarInfo.GetDay(appointment.StartDateTime, true);

					// Enforce the Maximum Days property
					if ( false == ( (ISelectionManager)this ).IsMaxSelectedItemsExceeded ( day ) )
					{
						day.Selected = true;
					}

					return false;
				}

				return true;
			}
			else if ( item is Holiday )
			{
				Holiday holiday = item as Holiday;

				// No reason to wipe out the selection (and internal selection)
				// if this item's already selected.
				if ( holiday.Selected )
					return false;

				if ( clearExistingSelection )
				{
					this.internalSelection.Clear();

                    this.ClearAllSelectedActivityCollections( );
					this.CalendarInfo.SelectedDateRanges.Clear();
				}

				// select the holiday and its day
				if ( null != holiday )
				{
					// The holiday's start day is selected too, under the same day limit check.
					holiday.Selected = true;

					Day day = this.CalendarInfo.GetDay(holiday.StartDate, true);

					// Enforce the Maximum Days property
					if ( false == ( (ISelectionManager)this ).IsMaxSelectedItemsExceeded ( day ) )
					{
						day.Selected = true;
					}

					return false;
				}

				return true;
			}
			else if ( item is Note )
			{
				Note note = item as Note;

				// No reason to wipe out the selection (and internal selection)
				// if this item's already selected.
				if ( note.Selected )
					return false;

				if ( clearExistingSelection )
				{
					this.internalSelection.Clear();

                    this.ClearAllSelectedActivityCollections( );
					this.CalendarInfo.SelectedDateRanges.Clear();
				}

				// select the note and its day
				if ( null != note )
				{
					// The note's day is selected too, under the same day limit check.
					note.Selected = true;

					Day day = this.CalendarInfo.GetDay(note.Date, true);

					// Enforce the Maximum Days property
					if ( false == ( (ISelectionManager)this ).IsMaxSelectedItemsExceeded ( day ) )
					{
						day.Selected = true;
					}

					return false;
				}

				return true;
			}
			return true;
		}

		bool ISelectionManager.UnselectItem(ISelectableItem item, bool clearExistingSelection)
		{
			if ( item is Week )
			{
				Week week = item as Week;

				bool selectionChanged = false;
				// A week is deselected as a whole date range against the initial snapshot.
				return this.CalendarInfo.SelectedDateRanges.ApplySelectionChange( this.initialSelection, week.FirstDate, week.LastDate, false, clearExistingSelection, ref selectionChanged );
			}
			else if ( item is Day )
			{
				// Clearing empties internalSelection and the date ranges before the day itself is
				// deselected.
				if ( clearExistingSelection )
				{
					this.internalSelection.Clear();

					this.CalendarInfo.SelectedDateRanges.Clear();
				}
				Day day = item as Day;
				if ( null != day )
				{
					// unselect the entire day range
					bool selectionChanged = false;
					DateTime dayDate = day.Date;
					return this.CalendarInfo.SelectedDateRanges.ApplySelectionChange( this.initialSelection, dayDate, dayDate, false, clearExistingSelection, ref selectionChanged );

				}
			}
			else if ( item is Appointment )
			{
				// Deselecting an appointment can also deselect its day, when nothing else selected
				// remains on that day.
				if ( clearExistingSelection )
				{
					this.internalSelection.Clear();

					this.ClearAllSelectedActivityCollections ( );
				}
				Appointment appointment = item as Appointment;
				if ( null != appointment )
				{
					appointment.Selected = false;

					// unselect the appointment's day if no activities are selected on it
					this.DeselectDayIfNoSelectedActivities ( appointment.Day );
					return false;
				}
				return true;
			}
			else if ( item is Holiday )
			{
				// Deselecting a holiday can also deselect its day, when nothing else selected
				// remains on that day.
				if ( clearExistingSelection )
				{
					this.internalSelection.Clear();

					this.ClearAllSelectedActivityCollections ( );
				}

				Holiday holiday = item as Holiday;
				if ( null != holiday )
				{
					holiday.Selected = false;

					// unselect the holiday's day if no activities are selected on that day
					this.DeselectDayIfNoSelectedActivities ( holiday.Day );
					return false;
				}
				return true;
			}
			else if ( item is Note )
			{
				// Deselecting a note can also deselect its day, when nothing else selected remains
				// on that day.
				if ( clearExistingSelection )
				{
					this.internalSelection.Clear();

					this.ClearAllSelectedActivityCollections ( );
				}

				Note note = item as Note;
				if ( null != note )
				{
					note.Selected = false;

					// unselect the note's day if no activities are selected on that day
					this.DeselectDayIfNoSelectedActivities ( note.Day );
					return false;
				}
				return true;
			}
			return true;
		}

		bool ISelectionManager.ActivateItem(ISelectableItem item)
		{
            // The control takes focus when an item is activated. The UI permission is asserted
            // only when this control's type has the same public key as the shared library, and any
            // failure to focus is swallowed.
            if ( null != item && !this.Focused )
            {
                try
                {
                    UIPermission permission = null;
                    if ( Infragistics.Shared.DisposableObject.HasSamePublicKey( this.GetType() ) )                    
                    {
                        permission = new UIPermission( UIPermissionWindow.AllWindows );
                        permission.Assert();
                    }
                  
                    this.Focus();
                    
                    if ( null != permission )
                    {
                        UIPermission.RevertAssert();
                    }
                }
                catch 
                {
                }
            }

			// Activating an item that does not fit the current pivot drops the pivot, so the next
			// gesture can start a new one.
			if ( false == ( (ISelectionManager)this ).IsItemSelectableWithCurrentSelection ( item ) )
				this.pivotItem = null;

			if ( item is Day )
			{
				Day day = item as Day;
				
				// Set this flag so that the day will get the focus rect
				day.Activated = true;
				return false;
			}
			return false;
		}

		void ISelectionManager.SetPivotItem(ISelectableItem item, bool isRangeSelect)
		{
			// Range selection keeps the existing anchor.
			if ( isRangeSelect )
			{
				return;
			}
			this.pivotItem = item;
		}

		ISelectableItem ISelectionManager.GetPivotItem(ISelectableItem item)
		{
			return this.pivotItem;
		}

		bool ISelectionManager.IsMaxSelectedItemsExceeded(ISelectableItem item)
		{
			if ( item is Week )
			{
				// A week adds seven days. For example, with MaxSelectedDays 10 and 5 days
				// selected, 5 + 7 = 12 > 10 exceeds the limit. MaxSelectedDays 0 means no limit.
				if ( 0 != this.CalendarInfo.MaxSelectedDays && this.CalendarInfo.SelectedDateRanges.SelectedDaysCount + 7 > this.CalendarInfo.MaxSelectedDays )
					return true;
				else
					return false;
			}
			else if ( item is Day)
			{ 
				// For days, None always counts as exceeded.
				if ( this.CalendarInfo.SelectTypeDay == SelectType.None )
					return true;

				// Single-select modes count as full once one day is selected. Extended modes are
				// full at MaxSelectedDays, which sets no limit when 0.
				if ( this.CalendarInfo.SelectTypeDay == SelectType.Single ||
					this.CalendarInfo.SelectTypeDay == SelectType.SingleAutoDrag )
					return this.CalendarInfo.SelectedDateRanges.SelectedDaysCount == 1;
				else
					return 0 != this.CalendarInfo.MaxSelectedDays && this.CalendarInfo.SelectedDateRanges.SelectedDaysCount == this.CalendarInfo.MaxSelectedDays;
			}
			return false; 
		}

		void ISelectionManager.SetInitialSelection( ISelectableItem item )
		{
			// Day and week gestures snapshot the date ranges. Activity gestures copy the selected
			// items of that type into internalSelection.
			if ( item is Day || item is Week )
			{
				this.initialSelection = this.CalendarInfo.SelectedDateRanges.CreateSnapShot();
			}
			else if ( item is Appointment )
			{
				Appointment appointment;
				AppointmentEnumerator appointmentEnumerator = this.CalendarInfo.SelectedAppointments.GetEnumerator();

				while( appointmentEnumerator.MoveNext() )
				{
					appointment = appointmentEnumerator.Current;
					this.internalSelection.Add( appointment );

				}
			}
			else if ( item is Holiday )
			{
				Holiday holiday;
				HolidayEnumerator holidayEnumerator = this.CalendarInfo.SelectedHolidays.GetEnumerator();

				while(holidayEnumerator.MoveNext())
				{
					holiday = holidayEnumerator.Current;
					this.internalSelection.Add( holiday );
				}
			}
			else if ( item is Note )
			{
                Note note;
                NoteEnumerator noteEnumerator = this.CalendarInfo.SelectedNotes.GetEnumerator();

                while(noteEnumerator.MoveNext())
                {
                    note = noteEnumerator.Current;
				    this.internalSelection.Add( note );
                }
			}
		}

		void ISelectionManager.ClearInitialSelection()
		{
			// The state captured by SetInitialSelection is released according to the pivot's kind.
			if( this.pivotItem is Day || this.pivotItem is Week)
			{
				this.initialSelection = null;
			}
			else
			{
				// clear the internal selection array
				this.internalSelection.Clear();
			}
		}

		/// <summary>
		/// Returns true if range selection has succeeded
		/// Returns false if "invisible" method was not appropriate for selection
		/// </summary>
		bool ISelectionManager.SelectRange( ISelectableItem item, bool clearExistingSelection )
		{
			if ( item is Week )
			{
				// The range runs from the pivot week to the current week. When the current week
				// comes first, the ends swap so the range is still earliest to latest.
				Week lastWeek = (this.pivotItem as Week);
				Week curWeek = (item as Week);

				bool selectionChanged = false;
				DateTime firstDay = lastWeek.FirstDate;
				DateTime lastDay = curWeek.LastDate;
				// swap the beginning and end dates if appropriate
				if ( firstDay > lastDay )
				{
					firstDay = curWeek.FirstDate;
					lastDay = lastWeek.LastDate;
				}
				return this.CalendarInfo.SelectedDateRanges.ApplySelectionChange( this.initialSelection, firstDay, lastDay, true, clearExistingSelection, ref selectionChanged );
			}
			else if ( item is Day )
			{
				bool selectionChanged = false;
				Day lastDay = (this.pivotItem as Day);
				Day curDay = (item as Day);

				// A day range needs a day pivot. Without one the call returns false and selects
				// nothing.
				if ( null == lastDay )
					return false;

				DateTime lastDate = lastDay.Date;
				DateTime curDate = curDay.Date;
				return this.CalendarInfo.SelectedDateRanges.ApplySelectionChange( this.initialSelection, lastDate, curDate, true, clearExistingSelection, ref selectionChanged );
			}
			else if ( item is Appointment )
			{
				// With clearing requested, only selected appointments are cleared before the range
				// is added.
				if ( clearExistingSelection )
				{
					this.CalendarInfo.SelectedAppointments.Clear();
				}
				Appointment item2 = item as Appointment;
				this.SelectAppointmentsInRange( item2 );

				this.UpdateActualSelection( item );

				return false;
			}
			else if ( item is Holiday )
			{
				// With clearing requested, only selected holidays are cleared before the range is
				// added.
				if ( clearExistingSelection )
				{
					this.CalendarInfo.SelectedHolidays.Clear();
				}
				Holiday item2 = item as Holiday;
				this.SelectHolidaysInRange( item2 );

				this.UpdateActualSelection( item );

				return false;
			}
			else if ( item is Note )
			{
				// With clearing requested, only selected notes are cleared before the range is
				// added.
				if ( clearExistingSelection )
				{
					this.CalendarInfo.SelectedNotes.Clear();
				}
				Note item2 = item as Note;
				this.SelectNotesInRange( item2 );

				this.UpdateActualSelection( item );

				return false;
			}
            
			return false;
		}

		void ISelectionManager.OnMouseUp(ref MouseMessageInfo msgInfo)
		{
			// don't start editing right after a drag has completed or been cancelled
			if ( this.justCompletedDrag )
			{
				this.justCompletedDrag = false;
				return;
			}

			if ( this.pivotItem is Day )
				return;

			if ( MouseButtons.Left != msgInfo.Buttons )
			{
				return;
			}

			// A note is edited at once on mouse-up when it is unlocked, it is the only selected
			// activity, and no modifier key is held.
			if ( this.pivotItem is Note )
			{
				Note note = (Note)this.pivotItem;

				if ( note.LockedResolved )
					return;

				if ( this.CalendarInfo.SelectedAppointments.Count > 0 || this.CalendarInfo.SelectedHolidays.Count > 0 || this.CalendarInfo.SelectedNotes.Count > 1 )
					return;

				// don't edit while a modifier key is pressed
				if ( Keys.None == Control.ModifierKeys )
				{
					EditActivity( this.pivotItem );
				}
			}
			else
			{
				// start a timer to edit appointments unless a modifier key is pressed
				if ( Keys.None == Control.ModifierKeys )
				{
					if ( null == this.editTimer )
					{
						this.editTimer					= Utilities.CreateTimer();
						this.editTimer.Enabled			= false;
						this.editTimer.Interval			= editTimerInterval;
						this.editTimerTickHandler		= new EventHandler(this.OnEditTimerTick);
						this.editTimer.Tick				+=this.editTimerTickHandler; 
						this.editTimer.Enabled			= true;
					}
					else
						this.editTimer.Enabled = true;		
				}
			}
		}

		/// <summary>
		/// Returns true if range selection has succeeded
		/// Returns false if "invisible" method was not appropriate for selection
		/// </summary>
		bool ISelectionManager.UnselectRange( ISelectableItem item, bool clearExistingSelection )
		{
			if ( item is Week )
			{
				Week lastWeek = (this.pivotItem as Week);
				Week curWeek = (item as Week);

				bool selectionChanged = false;
				// Week and day deselection mirror SelectRange, without swapping the week ends.
				// Activities are not handled here and return false.
				return this.CalendarInfo.SelectedDateRanges.ApplySelectionChange( this.initialSelection, lastWeek.FirstDate, curWeek.LastDate, false, clearExistingSelection, ref selectionChanged );

			}
			else if ( item is Day )
			{
				bool selectionChanged = false;

				Day lastDay = ( this.pivotItem as Day );
				Day curDay = ( item as Day );

				if ( null == lastDay )
					return false;

				DateTime lastDate = lastDay.Date;
				DateTime curDate = curDay.Date;
				return this.CalendarInfo.SelectedDateRanges.ApplySelectionChange( this.initialSelection, lastDate, curDate, false, clearExistingSelection, ref selectionChanged );

			}
			return false;
		}

		void ISelectionManager.TranslateItem(ref ISelectableItem item)
		{
		}

		ISelectableItem ISelectionManager.ItemNearestPoint( Point point, ISelectableItem lastItem)
		{
			// Activities are tested before days, in this order: appointment, holiday, note. After
			// an activity, or with no last item, an activity under the point wins.
			if ( null == lastItem || lastItem is Appointment || lastItem is Note || lastItem is Holiday )
			{
				Appointment appointment = this.GetAppointmentFromPoint(point.X, point.Y);
				if ( null != appointment )
				{
					return appointment;
				}
				Holiday holiday = this.GetHolidayFromPoint(point.X, point.Y);
				if ( null != holiday )
				{
					return holiday;
				}
				Note note = this.GetNoteFromPoint(point.X, point.Y);
				if ( null != note )
				{
					return note;
				} 
			}

			// A day is tried when no activity was found and the last item was a day, week or
			// month, or there was none.
			if ( null == lastItem || lastItem is Day || lastItem is Week || lastItem is Month )
			{
				Day day = this.GetDayFromPoint(point.X, point.Y);
				if ( null != day )
				{
					return day;
				}
				
			}
			return null;
		}

		void ISelectionManager.DoDragScrollVertical( int timerInterval ) { }

		void ISelectionManager.DoDragScrollHorizontal( int timerInterval) { }

		/// <summary>
		/// The base never scrolls while dragging.
		/// </summary>
		bool ISelectionManager.DoesDragNeedScrollVertical( System.Drawing.Point MouseLoc, ref int nTimerInterval )
		{
			return false;
		}

		bool ISelectionManager.DoesDragNeedScrollHorizontal( Point MouseLoc, ref int nTimerInterval)
		{
			return false;
		}
		#endregion ISelectionManager Implementation end

		internal Cursor DragCursor
		{
			get
			{
				// The cursor is loaded once from an embedded resource and disposed in Dispose.
				if ( this.dragCursor == null )
				{
					Type type					    = typeof(UltraMonthViewSingleBase);
					System.IO.Stream stream			= type.Module.Assembly.GetManifestResourceStream( type, "DRAGMOVE.CUR" );
					this.dragCursor					= new Cursor( stream );
					stream.Close();
				}
				return this.dragCursor;
			}
		}

		internal Cursor DragPlusCursor
		{
			get
			{
				// The plus cursor is loaded once from its embedded resource, like DragCursor.
				if (this.dragPlusCursor == null)
				{
					Type t								= typeof(UltraMonthViewSingleBase);
					System.IO.Stream plusStream			= t.Module.Assembly.GetManifestResourceStream( t, "DragMovePlus.cur" );
					this.dragPlusCursor					= new Cursor( plusStream );
					plusStream.Close();
				}
				return this.dragPlusCursor;
			}
		}

		internal WeekDisplayMode WeekDisplayMode
		{
			get { return weekDisplayMode; }
			set
			{
				// Only an actual change triggers a rebuild, which is done without invalidating.
				if (value == weekDisplayMode)
					return;
				weekDisplayMode = value;
				DirtyControlChildElements(false);
			}
		}
		
		/// <summary>
		/// Gets or sets the owner that is currently active.
		/// </summary>
		[Browsable(false)]
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Owner ActiveOwner 
		{
			get
			{
				return this.activeOwner;
			}
			set
			{
				if ( this.activeOwner != value )
				{
					// BeforeActiveOwnerChanged can veto the change. When it does, nothing below
					// runs.
					BeforeActiveOwnerChangedEventArgs e = new BeforeActiveOwnerChangedEventArgs( value );
					this.OnBeforeActiveOwnerChanged( e );

					if ( e.Cancel )
						return;
					
					this.activeOwner = value;

					// clear the selection (clear the selected days, and the appointments, and the like)
					ClearAllSelectedItems();

					if ( null != this.ControlUIElement )
						this.ControlUIElement.DirtyChildElements(true);

					// A new active owner that is scrolled out of view is scrolled in, with no
					// request to place it first.
					if ( null != this.activeOwner && false == IsOwnerInView( this.activeOwner ) )
						EnsureOwnerInView( this.activeOwner, false );

					this.OnAfterActiveOwnerChanged(new AfterActiveOwnerChangedEventArgs ( this.activeOwner ) );

					this.NotifyPropChange( PropertyIds.ActiveOwner );
				}
			}
		}

		private void ClearAllSelectedItems() 
		{
			UltraCalendarInfo calInfo = this.CalendarInfo;

			if ( calInfo.SelectedDateRanges.Count > 0 )			
				calInfo.SelectedDateRanges.Clear( ); 

			this.ClearAllSelectedActivityCollections( );
		}

		/// <summary>
		/// Gets or sets the maximum number of owners displayed at the same time.
		/// </summary>
		[ LocalizedCategory("LC_Appearance"),
		 LocalizedDescription("LD_UltraMonthViewSingleBase_P_MaximumOwnersInView") ]
		public int MaximumOwnersInView
		{
			get{ return this.maximumOwnersInView; }
			set
			{
				if ( value != this.maximumOwnersInView )
				{
					// Values below 1 throw. After a change the horizontal scrollbar range is
					// recomputed, since it depends on how many owners fit.
					if ( value < maximumOwnersInView_MinValue )
						throw new Exception( SR.GetString( "LD_UltraMonthViewSingleBase_Exception_MaximumOwnersInView" ) );
					
					this.maximumOwnersInView = value;

					this.VerifyHorizontalScrollBar();

					if ( null != this.ControlUIElement )
						this.ControlUIElement.DirtyChildElements(true);	

					this.NotifyPropChange( PropertyIds.MaximumOwnersInView );
				}
			}
		}

		protected bool ShouldSerializeMaximumOwnersInView( )
		{
			return this.MaximumOwnersInView != defaultMaximumOwnersInView;
		}

		[EditorBrowsable( EditorBrowsableState.Advanced)]
		public void ResetMaximumOwnersInView( )
		{
			this.MaximumOwnersInView = defaultMaximumOwnersInView;
		}

		/// <summary>
		/// Gets or sets how the owners are displayed.
		/// </summary>
        [ LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_UltraMonthViewSingleBase_P_OwnerDisplayStyle") ]
		public OwnerDisplayStyle OwnerDisplayStyle
		{
			get{ return this.ownerDisplayStyle; }
			set
			{
				if ( value != this.ownerDisplayStyle )
				{
					this.ownerDisplayStyle = value;

					if ( null != this.ControlUIElement )
						this.ControlUIElement.DirtyChildElements(true);		

					this.NotifyPropChange( PropertyIds.OwnerDisplayStyle );
				}
			}
		}

		protected bool ShouldSerializeOwnerDisplayStyle()
		{
			return this.OwnerDisplayStyle != defaultOwnerDisplayStyle;
		}

		[EditorBrowsable( EditorBrowsableState.Advanced)]
		public void ResetOwnerDisplayStyle()
		{
			this.OwnerDisplayStyle = defaultOwnerDisplayStyle;
		}

		/// <summary>
		/// Gets or sets how the user navigates between owners.
		/// </summary>
        [ LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_UltraMonthViewSingleBase_P_OwnerNavigationStyle") ]
		public OwnerNavigationStyle OwnerNavigationStyle
		{
			get{ return this.ownerNavigationStyle; }
			set
			{
				if ( value != this.ownerNavigationStyle )
				{
					this.ownerNavigationStyle = value;

					// The scrollbar's visibility depends on the navigation style.
					this.VerifyHorizontalScrollBar();

					if ( null != this.ControlUIElement )
						this.ControlUIElement.DirtyChildElements(true);

					this.NotifyPropChange( PropertyIds.OwnerNavigationStyle );
				}
			}
		}

		protected bool ShouldSerializeOwnerNavigationStyle()
		{
			return this.OwnerNavigationStyle != defaultOwnerNavigationStyle;
		}

		[EditorBrowsable( EditorBrowsableState.Advanced)]
		public void ResetOwnerNavigationStyle()
		{
			this.OwnerNavigationStyle = defaultOwnerNavigationStyle;
		}

		/// <summary>
		/// Gets or sets whether the owner headers are displayed.
		/// </summary>
        [ LocalizedCategory("LC_Appearance"),
        LocalizedDescription("LD_P_ShowOwnerHeader") ]
		public DefaultableBoolean ShowOwnerHeader
		{
			get{ return this.showOwnerHeader; }
			set
			{
				if ( value != this.showOwnerHeader )
				{
					// Values that are not defined members of the enum throw.
					if ( !System.Enum.IsDefined(typeof(DefaultableBoolean), value ) )
						throw new System.ArgumentOutOfRangeException("ShowOwnerHeader");

					this.showOwnerHeader = value;

					if ( null != this.ControlUIElement )
						this.ControlUIElement.DirtyChildElements();

					this.NotifyPropChange( PropertyIds.ShowOwnerHeader );
				}
			}
		}

		protected bool ShouldSerializeShowOwnerHeader()
		{
			return this.showOwnerHeader != DefaultableBoolean.Default;
		}

		[EditorBrowsable( EditorBrowsableState.Advanced)]
		public void ResetShowOwnerHeader()
		{
			this.ShowOwnerHeader = DefaultableBoolean.Default;
		}

		/// <summary>
		/// Returns whether the owner headers are actually displayed.
		/// </summary>
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool ShowOwnerHeaderResolved
		{
			get
			{
				// Merged display never shows owner headers. Default shows them only when more than
				// one logical owner exists, for example three visible owners in separate columns.
				if ( this.ownerDisplayStyle == OwnerDisplayStyle.Merged )
					return false;
				else if ( this.showOwnerHeader == DefaultableBoolean.True )
					return true;
				else if ( this.showOwnerHeader == DefaultableBoolean.False )
					return false;
				else
					return this.LogicalOwnerCount > 1;
			}
		}

		/// <summary>
		/// Scrolls the specified owner into view.
		/// </summary>
		public void EnsureOwnerInView( Owner owner, bool forceFirst)
		{
			// Null and invisible owners are ignored.
			if ( null == owner || false == owner.Visible )
				return;

			bool isInView = this.IsOwnerInView( owner );

			if ( isInView && false == forceFirst )
				return;

			int ownerIndex = this.CalendarInfo.VisibleOwners.IndexOf( owner );

			// forceFirst always makes the owner the leftmost column. MaxHorzScrollPos can still
			// clamp it.
			if ( forceFirst )
			{
				this.HorizontalScrollPos = ownerIndex;
				return;
			}
                
            int currentHorizontalScrollPos = this.HorizontalScrollPos;
            
            // the owner is to the left of the owners in view
            if ( ownerIndex < currentHorizontalScrollPos )
            {
				this.HorizontalScrollPos = ownerIndex;
                return;
            }

			int visibleOwnerCountResolved = this.VisibleOwnerCountResolved;
			this.HorizontalScrollPos = ownerIndex - visibleOwnerCountResolved + 1;
		}

		/// <summary>
		/// Returns an array of owners that are visible
		/// </summary>
		/// <returns></returns>
		public Owner[] GetOwnersInView( )
		{
			// The array has one slot for each owner column, filled from the current scroll
			// position. For example, position 2 with 3 columns returns VisibleOwners[2..4].
			int visibleOwnerCountResolved = this.VisibleOwnerCountResolved;
			int horizontalScrollPos = this.HorizontalScrollPos;

			Owner[] ret = new Owner[ visibleOwnerCountResolved ];

			if ( 0 == visibleOwnerCountResolved )
				return ret;

			for ( int i = horizontalScrollPos; i < visibleOwnerCountResolved + horizontalScrollPos; i++ )
				ret[ i - horizontalScrollPos ] = this.CalendarInfo.VisibleOwners[ i ];

			return ret;
		}

		/// <summary>
		/// Returns whether the specified owner is in view.
		/// </summary>
		public bool IsOwnerInView( Owner owner )
		{
			if ( false == owner.Visible )
				return false;

			// The in-view window is inclusive. For example, position 1 with 2 columns covers
			// indexes 1 and 2.
			int startOwner = this.HorizontalScrollPos;
			int visibleOwnerCountResolved = this.VisibleOwnerCountResolved;
			int endOwner = startOwner + visibleOwnerCountResolved - 1;

			int ownerIndex = this.CalendarInfo.VisibleOwners.IndexOf( owner );

			return ownerIndex >= startOwner && ownerIndex <= endOwner;
		}

		/// <summary>
		/// Returns the owner at the specified location.
		/// </summary>
		public Owner GetOwnerFromPoint( int x, int y )
		{
			return this.GetOwnerFromPoint ( new Point ( x, y ) );
		}

		/// <summary>
		/// Returns the owner at the specified location.
		/// </summary>
		public Owner GetOwnerFromPoint( Point point )
		{
			// Without owner grouping there are no owner columns, and the result is null.
			if ( !this.IsAppointmentGroupingInEffect )
				return null;

			UIElement element = this.ControlUIElement.ElementFromPoint( point );

			if ( null != element )
			{
				Infragistics.Win.UltraWinSchedule.MonthViewSingle.OwnerUIElement ownerElement =
					element.GetAncestor( typeof( Infragistics.Win.UltraWinSchedule.MonthViewSingle.OwnerUIElement ) )
					as Infragistics.Win.UltraWinSchedule.MonthViewSingle.OwnerUIElement;

				if ( null == ownerElement )
					return null;

				return ownerElement.Owner;
			}

			return null;
		}

		internal int LogicalOwnerCount 
		{ 
			get
			{
				// Merged display counts as one owner whatever the number of visible owners.
				if ( this.ownerDisplayStyle == OwnerDisplayStyle.Merged )
					return 1;

				return this.CalendarInfo.VisibleOwners.Count;
			}
		}

		internal int VisibleOwnerCountResolved
		{
			get
			{
				// For example, 5 logical owners with MaximumOwnersInView 3 gives 3 columns.
				return Math.Min ( this.LogicalOwnerCount, this.MaximumOwnersInView );
			}
		}

		internal int GetOwnerColumnWidth( int index )
		{
			// In merged display one column takes the whole client width.
			if ( this.OwnerDisplayStyle == OwnerDisplayStyle.Merged )
				return this.ClientAreaWidth;

			if ( index > this.LogicalOwnerCount )
				return 0;

			int visibleOwnerCountResolved = this.VisibleOwnerCountResolved;
			// Separators are removed before the width is divided. Each column is the difference
			// between two cumulative shares, so the remainder lands on later columns and the
			// columns add up exactly. For example, 595 adjusted pixels over 3 columns gives 198,
			// 198 and 199, and the first column also gets the pre-week width.
			int totalSeperatorWidth = ( visibleOwnerCountResolved - 1 ) * INTER_OWNER_HORIZONTAL_SPACING;

			int adjustedClientWidth = this.ClientAreaWidth - totalSeperatorWidth;

			if ( visibleOwnerCountResolved < 2 )
				return adjustedClientWidth;


			int width = adjustedClientWidth * ( index + 1 ) / visibleOwnerCountResolved;
			if ( index > 0 )
				width -= adjustedClientWidth * index / visibleOwnerCountResolved;
			else if ( index == 0 )
				width += this.GetPreWeekAreaWidth();

			return width;
		}

		internal int ClientAreaWidth
		{
			get
			{
				if ( null == this.ControlUIElement )
					return 0;

				// The width inside the borders, minus the vertical scrollbar when it is shown.
				return this.ControlUIElement.RectInsideBorders.Width - this.GetScrollbarWidth();
			}
		}

		internal void ResolveOwnerHeaderAppearance ( Owner owner, ref AppearanceData appearance, 
			ref AppearancePropFlags requestedProps )
		{
			// Sources are merged from most to least specific. Each default below fills a property
			// only when it is still requested and still unset, so earlier sources win.
			if ( null != owner && owner.HasHeaderAppearance )
				owner.HeaderAppearance.MergeData( ref appearance, ref requestedProps );
			

			if ( this.CalendarLook.HasOwnerHeaderAppearance )
				this.CalendarLook.OwnerHeaderAppearance.MergeData( ref appearance, ref requestedProps);
            
			if ( ( requestedProps & AppearancePropFlags.TextHAlign ) != 0 && 
				! appearance.HasPropertyBeenSet( AppearancePropFlags.TextHAlign ) )
			{
				appearance.TextHAlign = HAlign.Center;
				requestedProps &= ~AppearancePropFlags.TextHAlign;
			}
			if ( ( requestedProps & AppearancePropFlags.TextVAlign ) != 0 && 
				! appearance.HasPropertyBeenSet( AppearancePropFlags.TextVAlign ) )
			{
				appearance.TextVAlign = VAlign.Middle;
				requestedProps &= ~AppearancePropFlags.TextVAlign;
			}
			if ( ( requestedProps & AppearancePropFlags.ImageHAlign ) != 0 && 
				! appearance.HasPropertyBeenSet( AppearancePropFlags.ImageHAlign ) )
			{
				appearance.ImageHAlign = HAlign.Center;
				requestedProps &= ~AppearancePropFlags.ImageHAlign;
			}
			if ( ( requestedProps & AppearancePropFlags.ImageVAlign ) != 0 && 
				! appearance.HasPropertyBeenSet( AppearancePropFlags.ImageVAlign ) )
			{
				appearance.ImageVAlign = VAlign.Middle;
				requestedProps &= ~AppearancePropFlags.ImageVAlign;
			}
			if ( ( requestedProps & AppearancePropFlags.FontBold ) != 0 && 
				! appearance.HasPropertyBeenSet( AppearancePropFlags.FontBold ) )
			{
				appearance.FontData.Bold = DefaultableBoolean.True;
				requestedProps &= ~AppearancePropFlags.FontBold;
			}

			// image related settings are not taken from the day header appearance
			requestedProps &= ~( (AppearancePropFlags)0x3DC0L );

			// The day header appearance comes after the owner header sources and after the
			// alignment and bold defaults.
			if ( this.CalendarLook.HasDayHeaderAppearance )
				this.CalendarLook.DayHeaderAppearance.MergeData( ref appearance, ref requestedProps);

			if ( ( requestedProps & AppearancePropFlags.BackColor ) != 0 && 
				! appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
			{
				appearance.BackColor = SystemColors.Control;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}
            if ((requestedProps & AppearancePropFlags.BackColorDisabled) != 0 &&
               ! appearance.HasPropertyBeenSet(AppearancePropFlags.BackColorDisabled))
            {
                appearance.BackColorDisabled = SystemColors.Control;
                requestedProps &= ~AppearancePropFlags.BackColorDisabled;
            }

			if ( ( requestedProps & AppearancePropFlags.BackColorAlpha ) != 0 && 
				! appearance.HasPropertyBeenSet( AppearancePropFlags.BackColorAlpha ) )
			{
				appearance.BackColorAlpha = Alpha.UseAlphaLevel;
				requestedProps &= ~AppearancePropFlags.BackColorAlpha;
			}
			if ( ( requestedProps & AppearancePropFlags.BackGradientStyle ) != 0 && 
				! appearance.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ) )
			{
				appearance.BackGradientStyle = GradientStyle.None;
				requestedProps &= ~AppearancePropFlags.BackGradientStyle;
			}

			// The control appearance comes after the back color defaults, so it can only affect
			// the fore and border properties that are still open.
			if ( null != this.controlAppearance )
			{
				this.Appearance.MergeData( ref appearance, ref requestedProps );
			}
			if ( ( requestedProps & AppearancePropFlags.ForeColor ) != 0 && 
				! appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) )
			{
				appearance.ForeColor = SystemColors.ControlText;
				requestedProps &= ~AppearancePropFlags.ForeColor;
			}
            if ((requestedProps & AppearancePropFlags.ForeColorDisabled) != 0 &&
               !appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColorDisabled))
            {
                appearance.ForeColorDisabled = SystemColors.ControlDark;
                requestedProps &= ~AppearancePropFlags.ForeColorDisabled;
            }
            if ((requestedProps & AppearancePropFlags.BorderColor) != 0 &&
               !appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
            {
                appearance.BorderColor = SystemColors.ControlText;
                requestedProps &= ~AppearancePropFlags.BorderColor;
            }
		}

		internal bool IsAppointmentGroupingInEffect
		{
			get
			{
				// Grouping by owner is in effect for every display style except Merged.
				return this.OwnerDisplayStyle != Infragistics.Win.UltraWinSchedule.
					OwnerDisplayStyle.Merged;
			}
		}

		internal void DoOwnerScroll( int scrollValue )
		{
			// A zero delta is ignored. The setter clamps any result that falls out of range.
			if ( scrollValue != 0 )
			{
				int currentHorizontalScrollPos = this.HorizontalScrollPos;

				int newHorizontalScrollPos = 
					currentHorizontalScrollPos
					+ scrollValue;

				this.HorizontalScrollPos = newHorizontalScrollPos;
			}
		}

		internal int MinHorzScrollPos
		{
			get
			{
				return 0;
			}
		}

		internal int MaxHorzScrollPos
		{
			get
			{
				// For example, 5 visible owners with 2 columns gives a maximum of 3. Fewer owners
				// than columns gives 0.
				int visibleOwnersCount = this.CalendarInfo.VisibleOwners.Count;

				int viewableOwnersCount = visibleOwnersCount 
					- this.VisibleOwnerCountResolved;

				return viewableOwnersCount < 0 ? 0 : viewableOwnersCount;
			}
		}

		internal int HorizontalScrollPos
		{
			get
			{
				return this.horizontalScrollPosition;
			}
			set
			{
				if ( value != this.horizontalScrollPosition )
				{
					// The value is stored and then clamped. For example, with a maximum of 3, 7
					// becomes 3 and -1 becomes 0.
					this.horizontalScrollPosition = value;

					this.horizontalScrollPosition = this.horizontalScrollPosition < this.MinHorzScrollPos ?
						this.MinHorzScrollPos : this.horizontalScrollPosition;

					this.horizontalScrollPosition = this.horizontalScrollPosition > this.MaxHorzScrollPos ?
						this.MaxHorzScrollPos : this.horizontalScrollPosition;

					// The scrollbar value is updated only when the scrollbar can be displayed.
					if ( this.ShouldDisplayHorizontalScrollBar )
						this.HorizontalScrollbar.Value = this.horizontalScrollPosition;

					if ( null != this.ControlUIElement )
						this.ControlUIElement.DirtyChildElements(true);			
				}
			}
		}

		internal Infragistics.Win.UltraWinScrollBar.ScrollBarInfo HorizontalScrollbar
		{
			get
			{
				// The bar is created on first use, with scroll and value handlers and the look's
				// scrollbar look. Dispose unhooks the handlers and disposes the bar.
				if ( null == this.hScrollbar )
				{
					this.hScrollbar					= new Infragistics.Win.UltraWinScrollBar.ScrollBarInfo(this, Orientation.Horizontal, this.Appearances );
					this.hScrollbar.Scroll			+= new ScrollEventHandler( this.OnHorizontalScroll );
					this.hScrollbar.ValueChanged	+= new EventHandler( this.OnHorizontalScrollValueChanged );

					this.hScrollbar.ScrollBarLook = this.CalendarLook.ScrollBarLook;
				}
				return this.hScrollbar;
			}
		}
		private void ResetHorizontalScrollInfo()
		{
			Infragistics.Win.UltraWinScrollBar.ScrollBarInfo scrollbar = this.HorizontalScrollbar;

			int visibleOwnersCount		= this.CalendarInfo.VisibleOwners.Count;

			// For example, 5 owners with 2 columns gives Minimum 0, Maximum 4 and LargeChange 2.
			// With no visible owners the bar is disabled.
			scrollbar.Minimum			= 0;
			scrollbar.Maximum			= visibleOwnersCount == 0 ? 0 : visibleOwnersCount - 1;
			scrollbar.SmallChange		= 1;
			scrollbar.LargeChange		= this.VisibleOwnerCountResolved;

			if ( 0 == visibleOwnersCount )
				scrollbar.Enabled = false;
			else
				scrollbar.Enabled = true;

		}

		internal void VerifyHorizontalScrollBar()
		{
			this.ResetHorizontalScrollInfo () ;
			this.VerifyHorizontalScrollPosition();
			this.HorizontalScrollbar.Value = this.HorizontalScrollPos;
			this.HorizontalScrollbar.Visible = this.ShouldDisplayHorizontalScrollBar;
		}

		private void VerifyHorizontalScrollPosition()
		{
			// Assigning the setter clamps the position to the new range. Equal values leave it
			// unchanged.
			int currentHorizontalScrollPos = this.HorizontalScrollPos;
			// validate the thumb position
			if ( currentHorizontalScrollPos > this.MaxHorzScrollPos )
			{
				this.HorizontalScrollPos = this.MaxHorzScrollPos;
			}
			else
				this.HorizontalScrollPos = currentHorizontalScrollPos;

			this.HorizontalScrollbar.Value = this.HorizontalScrollPos;
			this.HorizontalScrollbar.Visible = this.ShouldDisplayHorizontalScrollBar;
		}

		internal bool ShouldDisplayHorizontalScrollBar
		{
			get
			{
				return this.IsAppointmentGroupingInEffect &&
					( this.OwnerNavigationStyle ==  Infragistics.Win.UltraWinSchedule.
					OwnerNavigationStyle.DropDownAndScrollbar || this.OwnerNavigationStyle ==  Infragistics.Win.UltraWinSchedule.
					OwnerNavigationStyle.Scrollbar );
			}
		}

		protected virtual void OnHorizontalScroll(object sender, ScrollEventArgs args)
		{
			// Every listed scroll type raises BeforeScroll. A cancel resets NewValue to the
			// current position, so the bar stays where it was.
			switch ( args.Type )
			{
				case ScrollEventType.First:
				case ScrollEventType.LargeDecrement:
				case ScrollEventType.SmallDecrement:
				case ScrollEventType.LargeIncrement:
				case ScrollEventType.SmallIncrement:
				case ScrollEventType.Last:
				case ScrollEventType.ThumbPosition:
				case ScrollEventType.ThumbTrack:
				{
					// Fire our BeforeScroll event
					BeforeScrollEventArgs e = new BeforeScrollEventArgs(this, args.Type, true);
					this.OnBeforeScroll( e );

					if ( e.Cancel )
					{
						args.NewValue = this.HorizontalScrollPos;
						return;
					}
					return;
				}
			}
		}

		protected virtual void OnHorizontalScrollValueChanged(object sender, EventArgs args)
		{
			// The position follows the scrollbar value by applying the difference, through the
			// clamping setter.
			int oldPos = this.HorizontalScrollPos;
			int newPos = this.HorizontalScrollbar.Value;

			if ( newPos != oldPos )
			{
				this.DoOwnerScroll( newPos - oldPos );
			}
		}

		internal ValueList SwapDropDownList
		{
			get
			{
				// The list is assigned before it is filled, so the getter call inside
				// VerifySwapDropDownList sees it and does not create another.
				if ( null == this.swapDropDownList )
				{
					this.swapDropDownList = new ValueList();
					this.VerifySwapDropDownList();
				}
				return this.swapDropDownList;
			}
		}

		internal void VerifySwapDropDownList()
		{
			ValueListItemsCollection valueListItems = this.SwapDropDownList.ValueListItems;

			// The list is rebuilt from scratch. Owners whose header appearance has an Image get it
			// shown left-aligned in their item.
			valueListItems.Clear();

			for ( int i = 0; i < this.CalendarInfo.VisibleOwners.Count; i++ )
			{
				Owner owner = this.CalendarInfo.VisibleOwners[i];
				ValueListItem valueListItem = valueListItems.Add( owner, owner.NameResolved );

				if ( owner.HasHeaderAppearance && owner.HeaderAppearance.Image is Image )
				{
					valueListItem.Appearance.Image = owner.HeaderAppearance.Image;
					valueListItem.Appearance.ImageHAlign = HAlign.Left;
					valueListItem.Appearance.ImageVAlign = VAlign.Middle;
				}
			}
		}

		internal UIElement GetCalendarContainerElement( int x, int y )
		{
			return this.GetCalendarContainerElement( new Point ( x, y ) );
		}

		internal UIElement GetCalendarContainerElement( Point point )
		{
			UIElement controlUIElement = this.ControlUIElement;
			// Returns the owner element containing the point, or the control element when the
			// point hits nothing or no owner element.
			UIElement mainElement = controlUIElement.ElementFromPoint ( point );

            if ( null == mainElement )
                return controlUIElement;


            Infragistics.Win.UltraWinSchedule.MonthViewSingle.OwnerUIElement ownerElement =
                mainElement.GetAncestor( typeof( Infragistics.Win.UltraWinSchedule.MonthViewSingle.OwnerUIElement ) )
                as Infragistics.Win.UltraWinSchedule.MonthViewSingle.OwnerUIElement;

            return null == ownerElement ? controlUIElement : ownerElement;
		}
		internal UIElement GetCalendarContainerElement()
		{
			return this.GetCalendarContainerElement( this.activeOwner );
		}
		internal UIElement GetCalendarContainerElement( Owner owner )
		{
			UIElement controlUIElement = this.ControlUIElement;

			// Without grouping the control element is the only container.
			if ( false == this.IsAppointmentGroupingInEffect)
				return controlUIElement;

			Infragistics.Win.UltraWinSchedule.MonthViewSingle.OwnerUIElement ownerElement = null;
			// With a null owner, the first owner element found is used.
			if ( null == owner )
			{
				// get the first owner element in this case
				ownerElement = controlUIElement.GetDescendant ( 
					typeof( Infragistics.Win.UltraWinSchedule.MonthViewSingle.OwnerUIElement ) ) 
					as Infragistics.Win.UltraWinSchedule.MonthViewSingle.OwnerUIElement;

				if ( null == ownerElement)
				{
					return controlUIElement;
				}

				return ownerElement;

			}
            
			ownerElement = controlUIElement.GetDescendant ( 
				typeof( Infragistics.Win.UltraWinSchedule.MonthViewSingle.OwnerUIElement ), 
				this.activeOwner ) 
				as Infragistics.Win.UltraWinSchedule.MonthViewSingle.OwnerUIElement;

			// When no owner element is found, the control element is returned.
			if ( null == ownerElement)
			{
				return controlUIElement;
			}

			return ownerElement;
		}

		private void ModifyOwnerForSelectedAppointments( Owner owner )
		{
			SelectedAppointmentsCollection  appointments = this.CalendarInfo.SelectedAppointments;

			// Every selected appointment is assigned to the owner, locked ones included.
			for(int i = 0, count = appointments.Count; i < count; i++)
			{
				Appointment appointment = appointments[i];
				appointment.Owner = owner;
			}
		}

		internal int OwnerHeaderHeight
		{
			get
			{
				// Returns 0 whenever owner headers are not shown.
				if ( false == this.ShowOwnerHeaderResolved )
					return 0;
				
				// The height is measured again only when the cached version is unset or does not
				// match the owners version.
				if ( this.ownerHeaderHeightVersion == -1 || 
					this.ownerHeaderHeightVersion != this.CalendarInfo.VisibleOwners.Version )
				{
					AppearanceData appearance = new AppearanceData();
					AppearancePropFlags requestedProps =
						AppearancePropFlags.FontSize | 
						AppearancePropFlags.Image | 
						AppearancePropFlags.FontName |
						AppearancePropFlags.FontBold;

					

					// Resolution starts from the shared header appearance. Any owner with its own
					// header appearance can raise the font size and the image height.
					this.ResolveOwnerHeaderAppearance( null, 
						ref appearance, 
						ref requestedProps );

					int imageHeight = 0;
					System.Drawing.Image image = appearance.Image as System.Drawing.Image;

					if ( null != image )
						imageHeight = image.Size.Height;

					foreach( Owner owner in this.CalendarInfo.VisibleOwners )
					{
						if ( owner.HasHeaderAppearance )
						{
							if ( owner.HeaderAppearance.FontData.SizeInPoints > 
								appearance.FontData.SizeInPoints )
								appearance.FontData.SizeInPoints =
									owner.HeaderAppearance.FontData.SizeInPoints;

							image = owner.HeaderAppearance.Image as System.Drawing.Image;

							if ( null != image )
								if ( image.Size.Height > imageHeight )
									imageHeight = image.Size.Height;
						}
					}
					Font headerFont = appearance.HasFontData ? appearance.CreateFont( this.Font ) : null;
					Graphics graphics = this.GetCachedGraphics();
					Size textSize = graphics.MeasureString( "Wy", null != headerFont ? headerFont : this.Font ).ToSize();
					this.ReleaseCachedGraphics( graphics );

					if ( null != headerFont )
						headerFont.Dispose();
					
					// For example, "Wy" text 15 pixels high with a 16-pixel image gives max(16,
					// 15) + 8 = 24.
					int padding  = OWNER_HEADER_VERTICAL_PADDING * 2;
					
					this.ownerHeaderHeight = Math.Max( imageHeight, textSize.Height ) + padding;
					this.ownerHeaderHeightVersion = this.CalendarInfo.VisibleOwners.Version;
				}
				return this.ownerHeaderHeight;
			}
		}
	}
	#endregion base class
}
