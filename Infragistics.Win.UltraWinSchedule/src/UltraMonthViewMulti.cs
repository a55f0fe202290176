using System;
using System.Runtime.Serialization.Formatters.Soap;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.UltraWinSchedule.MonthViewMulti;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>
	/// Represents a calendar that displays one more consecutive months.
	/// </summary>
	[Designer(typeof(UltraMonthViewMultiDesigner))]
	[LicenseProvider(typeof(Infragistics.Shared.UltraLicenseProvider))]
	[ToolboxBitmap(typeof(UltraMonthViewMulti))]
	[UltraLicense("MonthViewMulti")]
	[DefaultEvent("BeforeMonthScroll")]
	[DefaultProperty("MonthDimensions")]
	public class UltraMonthViewMulti : UltraMonthViewMultiBase	, IUltraLicensedComponent
	{
		#region Private Members

		private UltraLicense license = null;
		private MonthViewMultiEventManager eventManager = null;
		private UltraMonthViewMultiUIElement controlUIElement = null;

		// keep in sync with values in Initialize methods
		private const bool allowFocusDefault							= true;
		private	bool allowFocus											= allowFocusDefault;

		private AppearanceHolder appearance = null;

		// keep in sync with values in Initialize methods
		private const UIElementBorderStyle borderStyleDefault			= UIElementBorderStyle.Inset;
		private	UIElementBorderStyle borderStyle						= default(UIElementBorderStyle);

		private KeyActionMappings keyActionMappings = null;

		Day oldActiveDay = null;

		// keep in sync with values in Initialize methods
		private const System.Drawing.ContentAlignment calendarAlignDefault = System.Drawing.ContentAlignment.MiddleCenter;
		private System.Drawing.ContentAlignment calendarAlign				= calendarAlignDefault;

		// keep in sync with values in Initialize methods
		private const bool autoAppointmentDialogDefault					= false;
		private	bool autoAppointmentDialog								= autoAppointmentDialogDefault;

		private	bool selectedDaysInView									= true;
		private bool paintPending										= false;

		private const int WM_CONTEXTMENU								= 0x007B;

		#endregion //Private Members

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the UltraMonthViewMulti class.
		/// </summary>
		public UltraMonthViewMulti() : base()
		{
			// The Window system color is the default back color. Appearance resolution falls back
			// to it when no BackColor is set.
			this.BackColor = System.Drawing.SystemColors.Window;

			try
			{
				// A missing license file is tolerated here. The license field then stays null.
				this.license = LicenseManager.Validate(typeof(UltraMonthViewMulti), this) as UltraLicense;
			}
			catch ( System.IO.FileNotFoundException )
			{
			}

			// StandardDoubleClick makes the control raise DoubleClick events. The appointment
			// dialog behaviour relies on them.
			this.SetStyle( ControlStyles.StandardDoubleClick, true );

			// The base class routes its calendar operations through this control.
			this.MonthCalendarControl = this;
		}

		#endregion //Constructor

		#region Base class overrides

		#region About

		/// <summary>
		/// Returns an 'About' string. Can't browse or edit property at design time.
		/// </summary>
		[LocalizedDescription("LD_UltraMonthViewMulti_P_About")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[LocalizedCategory("LC_Design")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DesignOnly(true)]
		[ParenthesizePropertyName(true)]
		[Editor(typeof(Infragistics.Shared.AboutDialogEditor), typeof(UITypeEditor))]
		public object About
		{
			get
			{
				return null;
			}
		}
		#endregion // About

		#region License

		UltraLicense IUltraLicensedComponent.License
		{
			get 
			{
				return this.license;
			}
		}

		#endregion // License 

		#region ControlUIElement

		/// <summary>
		/// The UI element for the control
		/// </summary>
		protected override ControlUIElementBase ControlUIElement
		{
			get
			{
				// Created on first use and kept afterwards. All layout and painting calls share
				// this single root element.
				if ( null == this.controlUIElement )
					this.controlUIElement = new UltraMonthViewMultiUIElement(this);

				return this.controlUIElement;
			}
		}

		#endregion // ControlUIElement

		#region CalendarInfoChanged

		/// <summary>
		/// Called when the associated UltraCalendarInfo object has had a property changed.
		/// </summary>
		/// <param name="sender">The object that raised the event.</param>
		/// <param name="e">Event arguments.</param>
		protected override void CalendarInfoChanged(object sender, CalendarInfoChangedEventArgs e)
		{
			base.CalendarInfoChanged(sender, e);

			if (this.IsDisposed)
				return;

			// An Enabled change on one of the date objects listed below affects only how days are
			// drawn, never layout, so a plain invalidate is enough and the general handling below
			// is skipped. This is not done while the control is updating.
			if (this.IsUpdating == false)
			{
				PropChangeInfo propChange = e.PropChangeInfo.FindPropId(PropertyIds.Enabled);
				if (propChange != null)
				{
					// The cast to object makes GetType return the runtime type of the source. The
					// comparisons are exact type matches, so a subclass of one of these types
					// falls through to the general handling.
					Type sourceType = propChange.Source.GetType();
					if (sourceType == typeof(Day) || sourceType == typeof(Month) || sourceType == typeof(Week) ||
						sourceType == typeof(Year) || sourceType == typeof(MonthOfYear) || sourceType == typeof(WeekOfYear) ||
						sourceType == typeof(DayOfYear) || sourceType == typeof(DayOfMonth) || sourceType == typeof(DayOfWeek))
					{
						this.ControlUIElement.Invalidate();
						return;
					}
				}
			}

			if (e.PropChangeInfo.PropId is PropertyIds)
			{
				// A change forwarded from a nested object (one whose trigger has its own trigger)
				// is not handled by this first switch. It falls through to the second switch,
				// which handles nested changes such as MonthsOfYear descriptions and DaysOfWeek
				// visibility.
				if (e.PropChangeInfo.Trigger != null && e.PropChangeInfo.Trigger.Trigger != null)
				{
				}
				else
				{
					PropertyIds id = (PropertyIds)e.PropChangeInfo.PropId;

					switch (id)
					{
						// A new year list can change the number of weeks or layout. Metrics are
						// recomputed, the size is adjusted, and the visible months are rebuilt, in
						// that order.
						case PropertyIds.YearsList:
							base.MetricsChanged();
							this.AdjustSizeIfPossible();
							this.VisibleMonths.Reset();
							return;
						case PropertyIds.DaysOfWeek:
							this.MetricsChanged();
							this.AdjustSizeIfPossible();
							return;
						case PropertyIds.DaysOfMonth:
						case PropertyIds.DaysOfYear:
						case PropertyIds.MonthsOfYear:
						case PropertyIds.WeeksOfYear:
							this.ControlUIElement.Invalidate();
							return;
						default:
							break;
					}
				}
			}

			// This second switch sees every PropertyIds change that the first switch did not
			// return from, including nested changes.
			if (e.PropChangeInfo.PropId is PropertyIds)
			{
				PropertyIds id = (PropertyIds)e.PropChangeInfo.PropId;

				switch (id)
				{
					case PropertyIds.Appearance:
					case PropertyIds.Appearances:
						this.MetricsChanged();
						this.ControlUIElement.DirtyChildElements();
						return;
					case PropertyIds.Appointments:
					case PropertyIds.Holidays:
					case PropertyIds.Notes:
					case PropertyIds.DataBindingsForAppointments:
						this.ControlUIElement.Invalidate();
						return;
					case PropertyIds.LongDescription:
					case PropertyIds.ShortDescription:
						this.MetricsChanged();
						this.AdjustSizeIfPossible();
						return;
					case PropertyIds.FirstDayOfWeek:
						this.MetricsChanged();
						this.VisibleMonths.Reset();
						this.ControlUIElement.DirtyChildElements();
						return;
					case PropertyIds.MinDate:
					case PropertyIds.MaxDate:
						this.VerifyScrollButtonsEnabled();
						this.ControlUIElement.Invalidate();
						return;
					case PropertyIds.SelectTypeDay:
						// Clearing the strategy makes it get recreated for the new day selection
						// type the next time it is needed.
						this.SelectionStrategy = null;
						return;
					case PropertyIds.SelectedDays:
						{
							bool areSelectedDaysInView = this.AreSelectedDaysInView;

							// For SelectedDays, a repaint is needed only when the selection is in
							// view now or was in view at the last change. Changes entirely outside
							// the visible months skip the invalidate, and selectedDaysInView keeps
							// the last visible state.
							if ( areSelectedDaysInView || selectedDaysInView )
							{
								selectedDaysInView = areSelectedDaysInView;
								this.ControlUIElement.Invalidate();

								// The first selection change after a paint only marks a paint as
								// pending. A second change arriving before that paint forces a
								// synchronous Update, so the intermediate selection is drawn
								// during fast extend-selection. OnPaint clears the flag.
								if (!this.IsInitializing && !this.IsUpdating)
								{
									if (this.paintPending)
										this.Update();
									else
										this.paintPending = true;
								}
							}
							else
							{
								// Even when the selection is not in view, an outstanding pending
								// paint is flushed. Otherwise the previously visible selection
								// could stay undrawn while changes keep arriving.
								if (this.paintPending == true &&
									!this.IsInitializing &&
									!this.IsUpdating)
								{
									this.Update();
								}
							}
						}
						break;
					// Both the previously active day and the new one are repainted, so the focus
					// indication moves. oldActiveDay must be updated at the end, or the next
					// change would invalidate the wrong day.
					case PropertyIds.ActiveDay:
						if(this.oldActiveDay != null)
						{
							UIElement element = this.ControlUIElement.GetDescendant(typeof(DayUIElement), this.oldActiveDay);
							if(element != null)
								element.Invalidate();
						}

						if(this.CalendarInfo.ActiveDay != null)
						{
							UIElement element = this.ControlUIElement.GetDescendant(typeof(DayUIElement), this.CalendarInfo.ActiveDay);
							if(element != null)
								element.Invalidate();
							else
								this.EnsureVisible(this.CalendarInfo.ActiveDay.Month);
						}
						
						this.oldActiveDay = this.CalendarInfo.ActiveDay;
						break;
					case PropertyIds.WeekRule:
						this.MetricsChanged();
						this.VisibleMonths.Reset();
						this.ControlUIElement.DirtyChildElements();
						break;
					// After a streamer load, the calendar objects are replaced. The cached pivot
					// item and previous active day no longer refer to live objects and are dropped
					// before everything is rebuilt. DirtyChildElements(true) is used here, so the
					// whole element tree is rebuilt.
					case PropertyIds.CalendarInfoStreamer:
						this.PivotItem = null;
						oldActiveDay = null;
						this.MetricsChanged();
						this.VisibleMonths.Reset();
						this.AdjustSizeIfPossible();
						this.ControlUIElement.DirtyChildElements(true);
						break;
					// A nested MonthsOfYear change resizes only when a month description changed,
					// because descriptions appear in the month headers. Other MonthsOfYear changes
					// need no metrics work.
					case PropertyIds.MonthsOfYear:
						if (e.PropChangeInfo.FindPropId(PropertyIds.LongDescription) != null ||
							e.PropChangeInfo.FindPropId(PropertyIds.ShortDescription) != null)
						{
							this.MetricsChanged();
							this.AdjustSizeIfPossible();
						}
						break;
					// Day-of-week captions show either the long or the short description. A
					// description change resizes only when it is the one currently displayed,
					// while a visibility change always resizes, since it adds or removes a column.
					case PropertyIds.DaysOfWeek:
						if (e.PropChangeInfo.FindPropId(PropertyIds.Visible) != null)
						{
							this.MetricsChanged();
							this.AdjustSizeIfPossible();
						}
						else if (e.PropChangeInfo.FindPropId(PropertyIds.LongDescription) != null)
						{
							if (this.DayOfWeekCaptionStyle != DayOfWeekCaptionStyle.ShortDescription)
							{
								this.MetricsChanged();
								this.AdjustSizeIfPossible();
							}
						}
						else if (e.PropChangeInfo.FindPropId(PropertyIds.ShortDescription) != null)
						{
							if (this.DayOfWeekCaptionStyle == DayOfWeekCaptionStyle.ShortDescription)
							{
								this.MetricsChanged();
								this.AdjustSizeIfPossible();
							}
						}
						break;
					case PropertyIds.AllowFocus:
					case PropertyIds.BorderStyle:
					case PropertyIds.CalendarAlign:
					case PropertyIds.ResizeMode:
						this.MetricsChanged();
						this.ControlUIElement.DirtyChildElements();
						break;
					default:
						this.MetricsChanged();
						this.ControlUIElement.DirtyChildElements();
						break;
				}
			}
			else
			{
				this.MetricsChanged();
				this.ControlUIElement.DirtyChildElements();
			}
		}

		#endregion //CalendarInfoChanged

		#region CalendarLookChanged

		/// <summary>
		/// Called when the properties of the associated CalendarLook object are changed.
		/// </summary>
		/// <param name="sender">The object that raised the event.</param>
		/// <param name="e">Event arguments.</param>
		protected override void CalendarLookChanged(object sender, CalendarLookChangedEventArgs e)
		{
			// Only PropertyIds changes are handled. When no months are shown or the control is
			// hidden, there is nothing to repaint, so the call returns early.
			if ( false == ( e.PropChangeInfo.PropId is PropertyIds ) )
				return;

			if ( 0 == this.VisibleMonths.Count || false == this.Visible )
				return;

			PropertyIds propertyId = (PropertyIds)e.PropChangeInfo.PropId;

			switch ( propertyId )
			{
				// Changes to these appearances cause no repaint from this handler.
				case PropertyIds.AllDayEventAppearance:
				case PropertyIds.AppointmentAppearance:
				case PropertyIds.HolidayAppearance:
				case PropertyIds.NoteAppearance:
				case PropertyIds.SelectedAppointmentAppearance:
				case PropertyIds.SelectedHolidayAppearance:
				case PropertyIds.SelectedNoteAppearance:
					return;
				case PropertyIds.AlternateMonthAppearance:
				case PropertyIds.AlternateMonthDayAppearance:
				case PropertyIds.AlternateMonthHeaderAppearance:
					// Alternate-month appearances matter only while alternate appearances are in
					// use. Otherwise the change cannot alter anything drawn.
					if ( this.UseAlternateMonthAppearances == false )
						return;
					break;
				// Trailing days appear only in the first and last visible months, so only those
				// two month elements are invalidated rather than the whole control.
				case PropertyIds.TrailingDayAppearance:
					{
						if ( false == this.TrailingDaysVisible )
							return;

						UIElement firstElement = this.VisibleMonths[0].UIElement;

						if ( null != firstElement )
							firstElement.Invalidate();

						if ( this.VisibleMonths.Count > 0 )
						{
							UIElement lastElement = this.VisibleMonths[this.VisibleMonths.Count - 1].UIElement;

							if ( null != lastElement )
								lastElement.Invalidate();
						}

						return;
					}
				// Only the element for today's date needs repainting. The true argument to GetDay
				// makes sure a Day object exists for today, and no repaint is done when today is
				// not in view.
				case PropertyIds.TodayAppearance:
					{
						Day day = this.CalendarInfo.GetDay( DateTime.Today, true );

						UIElement dayElement = this.ControlUIElement.GetDescendant(typeof(DayUIElement), day);

						if ( null != dayElement )
							dayElement.Invalidate();

						return;
					}
			}

			// A header appearance change affects layout only when it replaces the appearance
			// outright (there is no nested trigger) or changes the image or an alignment. Any
			// other header change, such as a color, just repaints below.
			if ( propertyId == PropertyIds.MonthHeaderAppearance ||
				propertyId == PropertyIds.AlternateMonthHeaderAppearance ||
				propertyId == PropertyIds.YearLook ||
				propertyId == PropertyIds.MonthsOfYearLook )
			{
				PropChangeInfo propChange = e.PropChangeInfo.FindPropId(PropertyIds.MonthHeaderAppearance);

				if ( null == propChange )
				{
					if ( PropertyIds.AlternateMonthHeaderAppearance == (PropertyIds)e.PropChangeInfo.PropId )
						propChange = e.PropChangeInfo;
					else
					{
						propChange = e.PropChangeInfo.FindPropId(PropertyIds.HeaderAppearance);

						// A HeaderAppearance change counts here only when it comes from a
						// MonthLook. Header appearances of other look objects do not affect month
						// headers.
						if ( null != propChange && false == ( propChange.Source.GetType() == typeof(MonthLook) ) )
							propChange = null;
					}
				}

				if ( null != propChange )
				{
					// The trigger is the change inside the appearance. When it is null, the
					// appearance object itself was replaced, and everything about it may have
					// changed.
					propChange = propChange.Trigger;

					if ( null == propChange ||
						null != propChange.FindPropId(AppearancePropIds.Image) ||
						null != propChange.FindPropId(AppearancePropIds.ImageHAlign) ||
						null != propChange.FindPropId(AppearancePropIds.TextVAlign) ||
						null != propChange.FindPropId(AppearancePropIds.ImageVAlign) ||
						null != propChange.FindPropId(AppearancePropIds.TextHAlign) )
					{
						this.MetricsChanged();
						this.ControlUIElement.DirtyChildElements();
						return;
					}
				}
			}

			// Every change that reaches this point is treated as paint-only.
			this.ControlUIElement.Invalidate();
		}

		#endregion // CalendarLookChanged

		#region OnSubObjectPropChanged	

		/// <summary>
		/// Called when a subobject’s property has been changed.
		/// </summary>
		/// <param name="propChangeInfo">A PropChangeInfo object containing information about the change.</param>
		protected override void OnSubObjectPropChanged(Infragistics.Shared.PropChangeInfo propChangeInfo)
		{
			// Before the handle exists there is nothing to invalidate or size. The change is not
			// forwarded either, so no NotifyPropChange is raised before creation.
			if (!this.Created)
				return;

			this.ControlUIElement.Invalidate();

			if ( this.HasAppearance && ((object)propChangeInfo.Source == (object)this.appearance.RootAppearance) )
			{
				// FindTrigger(null) walks to the innermost change, so a font size change is
				// recognised even when it is nested inside FontData.
				PropChangeInfo trigger = propChangeInfo.FindTrigger(null);
				bool affectsSizing = false;

				// Only a font name or point size change, or a replacement of the whole FontData,
				// alters text metrics and so the month size. Other font changes, such as bold,
				// only repaint.
				if ( trigger.PropId is FontDataPropIds )
				{
					switch ( (FontDataPropIds)trigger.PropId )
					{
						case FontDataPropIds.Name:
						case FontDataPropIds.SizeInPoints:
							affectsSizing = true;
							break;
					}
				}
				else if ( trigger.PropId is AppearancePropIds && (AppearancePropIds)trigger.PropId == AppearancePropIds.FontData )
					affectsSizing = true;

				if ( affectsSizing )
				{
					this.MetricsChanged();
					this.AdjustSizeIfPossible();
				}
			}

			base.OnSubObjectPropChanged (propChangeInfo);

			object source = propChangeInfo.Source;

			// The sub-object change is republished as the matching control property id. This lets
			// CalendarInfoChanged and listeners treat it like a direct property set. At most one
			// id is raised, and the checks are tried in this order.
			if ( this.HasAppearance && source == this.appearance.RootAppearance )
				this.NotifyPropChange( PropertyIds.Appearance, propChangeInfo );
			else if ( this.HasMonthPopupAppearance && source == this.MonthPopupRootAppearance )
				this.NotifyPropChange( PropertyIds.MonthPopupAppearance, propChangeInfo );
			else if ( this.HasScrollButtonAppearance && source == this.ScrollButtonRootAppearance )
				this.NotifyPropChange( PropertyIds.ScrollButtonAppearance, propChangeInfo );
			else if ( source == this.Appearances )
				this.NotifyPropChange( PropertyIds.Appearances, propChangeInfo );
		}

		#endregion // OnSubObjectPropChanged

		#region OnCalendarInfoAttach

		/// <summary>
		/// Called when the calendar info has been attached.
		/// </summary>
		/// <param name="newInfo">The newly associated UltraCalendarInfo object.</param>
		/// <param name="oldInfo">The previously associated UltraCalendarInfo object.</param>
		protected override void OnCalendarInfoAttach(UltraCalendarInfo newInfo, UltraCalendarInfo oldInfo)
		{
			base.OnCalendarInfoAttach (newInfo, oldInfo);

			// The baseline for the ActiveDay repaint logic is taken from the new calendar info.
			// Keeping the old one would invalidate a day that belongs to the detached info.
			if(newInfo != null)
				this.oldActiveDay = this.CalendarInfo.ActiveDay;
			else
				this.oldActiveDay = null;

			if ( null == newInfo )
				return;

			// Metrics must be recomputed before the visible months reset and the size adjusts,
			// because both depend on the new info's years and days of week.
			this.MetricsChanged();
			this.VisibleMonths.Reset();
			this.AdjustSizeIfPossible();
		}

		#endregion // OnCalendarInfoAttach

		#region OnCalendarLookAttach

		/// <summary>
		/// Called when the calendar look object has been attached.
		/// </summary>
		/// <param name="newLook">The newly associated CalendarLook object.</param>
		/// <param name="oldLook">The previously assoicated CalendarLook object.</param>
		protected override void OnCalendarLookAttach(UltraCalendarLook newLook, UltraCalendarLook oldLook)
		{
			base.OnCalendarLookAttach (newLook, oldLook);

			this.ControlUIElement.Invalidate();
		}

		#endregion //OnCalendarLookAttach

		#region ShouldCalendarReceiveFocus

		/// <summary>
		/// This member determines whether the calendar should be given focus when clicked on.
		/// </summary>
		/// <returns>True if the calendar is not already focused and focusing is allowed.</returns>
		protected override bool ShouldCalendarReceiveFocus()
		{
			// Focus is not requested again when the control already has it, or when it cannot
			// accept focus (for example when it is disabled or hidden).
			return this.AllowFocus && this.CanFocus && false == this.Focused;
		}

		#endregion // ShouldCalendarReceiveFocus

		#region MetricsChanged

		/// <summary>
		/// A callback that is called when some of the metrics used to size and position child elements has changed.
		/// </summary>
		protected override void MetricsChanged()
		{
			// When the base recomputation changes the resolved month grid (for example from 2x1 to
			// 3x1), the visible months are rebuilt. When the grid is unchanged, a repaint is
			// enough. The dimensions must be captured before base.MetricsChanged runs.
			Size oldDimensions = this.MonthDimensionsResolved;
			base.MetricsChanged();

			if ( oldDimensions != this.MonthDimensionsResolved )
				this.VisibleMonths.Reset();
			else
				this.ControlUIElement.Invalidate(false);
		}

		#endregion // MetricsChanged

		#region AdjustSizeIfPossible

		/// <summary>
		/// Called to update the size of the control, if possible and appropriate.
		/// </summary>
		protected override void AdjustSizeIfPossible()
		{
			// Only SizeToCalendar resizes the control itself. The element tree is dirtied in every
			// mode, so the layout is redone for the current size.
			if ( ResizeMode.SizeToCalendar == this.ResizeMode )
				this.Size = this.MonthSizeInfo.SizeToShowAllMonths;

			this.ControlUIElement.DirtyChildElements(true);
		}

		#endregion // AdjustSizeIfPossible

		#region InvalidateCalendarControlUIElement

		/// <summary>
		/// Overridden. Invalidates the ControlUIElement.
		/// </summary>
		protected override void InvalidateCalendarControlUIElement() 
		{ 
			this.ControlUIElement.Invalidate();
		}

		#endregion // InvalidateCalendarControlUIElement

		#region DirtyCalendarElements

		/// <summary>
		/// Overridden. Dirties the elements for the UltraMonthViewMulti.
		/// </summary>
		protected override void DirtyCalendarElements() 
		{ 
			this.ControlUIElement.DirtyChildElements(); 
		}

		#endregion // DirtyCalendarElements

		#region AdjustCalendarPosition

		/// <summary>
		/// Moves the month area, and every sibling element with it, inside the control's client
		/// area according to CalendarAlign. With a 300-wide client area and a 200-wide month area
		/// at x=0, MiddleCenter gives x=50, so every child is offset by +50.
		/// </summary>
		private void AdjustCalendarPosition()
		{
			MonthAreaUIElement monthAreaElement = this.ControlUIElement.GetDescendant( typeof( MonthAreaUIElement ) ) as MonthAreaUIElement;

			// Before the element tree is built there is nothing to position, so the method returns
			// without changing anything.
			if ( null == monthAreaElement || null == monthAreaElement.Parent )
				return;

			Rectangle parentRect = monthAreaElement.Parent.RectInsideBorders;

			Rectangle rect = monthAreaElement.Rect;
			Rectangle originalRect = monthAreaElement.Rect;

			HAlign hAlign;
			VAlign vAlign;
			AppearanceData.HVAlignFromContentAlignment( this.calendarAlign, out hAlign, out vAlign );

			DrawUtility.AdjustHAlign( hAlign, ref rect, parentRect );
			DrawUtility.AdjustVAlign( vAlign, ref rect, parentRect );

			// All siblings are shifted by the same delta, not just the month area, so elements
			// such as the scroll buttons stay in the same place relative to the months.
			foreach ( UIElement element in monthAreaElement.Parent.ChildElements )
				element.Offset( rect.Location.X - originalRect.Location.X,
					rect.Location.Y - originalRect.Location.Y, true );

			monthAreaElement.Parent.Invalidate();
		}

		#endregion // AdjustCalendarPosition

		#region CalendarControlBorderStyleResolved

		/// <summary>
		/// Overridden. Retrieves the border style of the calendar control.
		/// </summary>
		/// <returns>Returns the border style.</returns>
		protected override UIElementBorderStyle CalendarControlBorderStyleResolved() 
		{ 
			return BorderStyleResolved; 
		}
		#endregion // CalendarControlBorderStyleResolved

		#region VerifyScrollButtonsEnabled

		/// <summary>
		/// Updates the enabled state of the scroll buttons.
		/// </summary>
		protected override void VerifyScrollButtonsEnabled()
		{
			// No scroll button elements exist when the buttons are hidden, so there is nothing to
			// update.
			if ( false == ScrollButtonsVisible )
				return;

			foreach ( UIElement element in this.ControlUIElement.ChildElements )
			{
				if ( element is MonthScrollButtonUIElement )
				{
					MonthScrollButtonUIElement scrollButtonElement = element as MonthScrollButtonUIElement;

					// Each button's ScrollButton context says which direction it scrolls. The
					// button is enabled only when scrolling that way is possible, for example when
					// MinDate or MaxDate has not been reached.
					scrollButtonElement.Enabled = this.CanScroll( (ScrollButton)scrollButtonElement.GetContext( typeof( ScrollButton ) ) );
				}
			}
		}

		#endregion // VerifyScrollButtonsEnabled

		#region CalendarControlUIElement

		/// <summary>
		/// Overridden. Retrieves control ui element.
		/// </summary>
		/// <returns>Control UI element.</returns>
		protected internal override ControlUIElementBase CalendarControlUIElement() 
		{ 
			return this.ControlUIElement; 
		}
		#endregion // CalendarControlUIElement

		#region ResolveCalendarAppearance

		/// <summary>
		/// Overridden. Merges the data from the CalendarBase and ambient and returns the appearance data.
		/// </summary>
		/// <param name="appearance">The initialized AppearanceData object.</param>
		/// <param name="requestedProps">The appearance data properties to initialize.</param>
		protected internal override void ResolveCalendarAppearance( ref AppearanceData appearance, ref Infragistics.Win.AppearancePropFlags requestedProps )
		{
			this.ResolveCalendarAppearance(ref appearance, ref requestedProps, true);
		}

		/// <summary>
		/// fullyResolveFonts controls whether an unresolved font name or size is taken from the
		/// control's Font. Callers that resolve fonts separately pass false and keep those flags
		/// requested.
		/// </summary>
		internal void ResolveCalendarAppearance(ref AppearanceData appearance, ref Infragistics.Win.AppearancePropFlags requestedProps, bool fullyResolveFonts)
		{
			if ( this.HasAppearance )
				this.Appearance.MergeData( ref appearance, ref requestedProps );

			// Values from the control's own Appearance take precedence. The control's Font,
			// BackColor, ForeColor and BackgroundImage fill in only what is still requested and
			// unset. A filled property's flag is cleared, so later stages do not override it.
			if ( fullyResolveFonts )
			{
				if ( false == appearance.HasPropertyBeenSet( Infragistics.Win.AppearancePropFlags.FontSizeDelta ) &&
					( ( requestedProps & AppearancePropFlags.FontSizeDelta ) != 0 ) )
				{
					appearance.FontData.SizeInPoints = this.Font.SizeInPoints;
					requestedProps = requestedProps & ~AppearancePropFlags.FontSizeDelta;
				}

				if ( false == appearance.HasPropertyBeenSet( AppearancePropFlags.FontName ) &&
					( ( requestedProps & AppearancePropFlags.FontName ) != 0 ) )
				{
					appearance.FontData.Name = this.Font.Name;
					requestedProps = requestedProps & ~AppearancePropFlags.FontName;
				}
			}

			if ( false == appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) &&
				( ( requestedProps & AppearancePropFlags.BackColor ) > 0 ) )
			{
				if ( false == appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
				{
					appearance.BackColor = this.BackColor;

					requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
				}
			}

			if ( false == appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) &&
				( ( requestedProps & AppearancePropFlags.ForeColor ) > 0 ) )
			{
				if ( false == appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) )
				{
					appearance.ForeColor = this.ForeColor;
					requestedProps = requestedProps & ~AppearancePropFlags.ForeColor;
				}
			}

			// An unset border color resolves to the control's ForeColor, not to a separate border
			// color.
			if ( false == appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) &&
				( ( requestedProps & AppearancePropFlags.BorderColor ) > 0 ) )
			{
				if ( false == appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) )
				{
					appearance.BorderColor = this.ForeColor;
					requestedProps = requestedProps & ~AppearancePropFlags.BorderColor;
				}
			}

			if ( false == appearance.HasPropertyBeenSet( AppearancePropFlags.ImageBackground ) &&
				( ( requestedProps & AppearancePropFlags.ImageBackground ) > 0 ) )
			{
				if ( false == appearance.HasPropertyBeenSet( AppearancePropFlags.ImageBackground ) )
				{
					appearance.ImageBackground = this.BackgroundImage;
					requestedProps = requestedProps & ~AppearancePropFlags.ImageBackground;
				}
			}
		}

		#endregion //ResolveCalendarAppearance

		#region InitializeFontOverride

		/// <summary>
		/// Overridden. Invoked when the font for the associated appearance should be resolved.
		/// </summary>
		/// <param name="appearance">The entire AppearanceData structure that should be initialized.</param>
		protected internal override void InitializeFontOverride(ref AppearanceData appearance)
		{
			// Only font name and size are resolved here. Values come from the control's Appearance
			// first, then from the control's Font.
			AppearancePropFlags requestProps = AppearancePropFlags.FontName 
				| AppearancePropFlags.FontSizeDelta;
			// This flag records whether the incoming appearance already had a font name set. It is
			// captured before the Appearance merge below and drives the early return.
			bool initializedSizeInPoints = appearance.HasPropertyBeenSet( AppearancePropFlags.FontName );
			bool initializedFontSize = appearance.HasPropertyBeenSet( AppearancePropFlags.FontSizeDelta );

			if ( requestProps != 0 && this.HasAppearance && this.Appearance.HasFontData )
			{
				if ( (requestProps & AppearancePropFlags.FontName) != 0 && this.Appearance.HasPropertyBeenSet( AppearancePropFlags.FontName ) )
				{
					requestProps &= ~AppearancePropFlags.FontName;
					appearance.FontData.Name = this.Appearance.FontData.Name;
				}

				if ( (requestProps & AppearancePropFlags.FontSizeDelta) != 0 && this.Appearance.HasPropertyBeenSet( AppearancePropFlags.FontSizeDelta ) )
				{
					requestProps &= ~AppearancePropFlags.FontSizeDelta;
					appearance.FontData.SizeInPoints = this.Appearance.FontData.SizeInPoints;
				}
			}

			// finally, if either font name or size have been set but the other hasn't we need to initialize
			// the font data using the control's font
			if ( !initializedSizeInPoints && !initializedFontSize)
				return;

			if ( requestProps != 0 )
			{
				if ( (requestProps & AppearancePropFlags.FontName) != 0 )
				{
					requestProps &= ~AppearancePropFlags.FontName;
					appearance.FontData.Name = this.Font.Name;
				}

				if ( (requestProps & AppearancePropFlags.FontSizeDelta) != 0 )
				{
					requestProps &= ~AppearancePropFlags.FontSizeDelta;
					appearance.FontData.SizeInPoints = this.Font.SizeInPoints;
				}
			}
		}

		#endregion // InitializeFontOverride
		#endregion // Base class overrides

		#region Properties

		/// <summary>
		/// Sets control event handling strategy
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public MonthViewMultiEventManager EventManager
		{
			get
			{
				// Created on first use and kept for the control's lifetime. Every On* event method
				// below goes through this one instance.
				if ( null == this.eventManager )
					this.eventManager = new MonthViewMultiEventManager( this );

				return this.eventManager;
			}
		}

		#region AllowFocus

		/// <summary>
		/// Determines whether clicking with the left mouse button gives the calendar focus.
		/// </summary>
		[LocalizedDescription("LD_UltraMonthViewMulti_P_AllowFocus")]
		[LocalizedCategory("LC_Behavior")]
		public bool AllowFocus
		{
			get 
			{
				return this.allowFocus;
			}
			set 
			{
				if ( value != this.allowFocus ) 
				{
					this.allowFocus = value;
					// The Selectable style decides whether the control can take focus by click or
					// Tab. UpdateStyles applies the change to the existing window.
					this.SetStyle( ControlStyles.Selectable, value );

					this.UpdateStyles();

					this.NotifyPropChange( PropertyIds.AllowFocus );
				}
			}
		}

		/// <summary>
		/// Returns a value indicating if the property value should be serialized
		/// </summary>
		protected bool ShouldSerializeAllowFocus()
		{
			// Only a non-default value is written to the designer code.
			bool isDefault = allowFocusDefault;

			return !(this.allowFocus == isDefault);

		}


		/// <summary>
		/// Resets the the property value
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAllowFocus()
		{
			this.AllowFocus = allowFocusDefault;
		}


		#endregion // AllowFocus	
	
		#region Appearance

		/// <summary>
		/// Returns or sets the appearance used to draw the calendar.  
		/// </summary>
		[LocalizedDescription("LD_UltraMonthViewMulti_P_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public AppearanceBase Appearance
		{
			get
			{
				if ( null == this.appearance )
				{
					this.appearance = new AppearanceHolder();

					// Subscribing once, when the holder is created, routes nested appearance
					// changes to OnSubObjectPropChanged. A second holder is never created, so the
					// handler is never attached twice.
					this.appearance.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
				
				// The collection is reassigned on every get so the holder resolves against the
				// current Appearances collection, even if that collection has been replaced.
				this.appearance.Collection = this.Appearances;

				return this.appearance.Appearance;
			}
			set
			{
				// Assignment is skipped only when an appearance already exists and is the same
				// object. A first assignment always notifies.
				if ( null == this.appearance || 
					false == this.appearance.HasAppearance ||
					value != this.appearance.Appearance )
				{
					if ( null == this.appearance )
					{
						this.appearance = new AppearanceHolder();

						this.appearance.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					this.appearance.Collection = this.Appearances;
					this.appearance.Appearance = value;
					this.NotifyPropChange( PropertyIds.Appearance );
				}			
			}
		}
		
		/// <summary>
		/// (Read only) Indicates if the calendar has an appearance object
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool HasAppearance
		{
			get { return null != this.appearance &&
						this.appearance.HasAppearance; }
		}

		/// <summary>
		/// Returns a value indicating if the property value should be serialized
		/// </summary>
		protected bool ShouldSerializeAppearance()
		{
			return this.HasAppearance &&
				this.appearance.ShouldSerialize();
		}

		/// <summary>
		/// Resets the the property value
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAppearance()
		{
			// Resetting can change the font, so the size is recomputed as well as repainted. When
			// no appearance was ever created, there is nothing to reset.
			if ( this.HasAppearance )
			{
				this.appearance.Reset();
				this.ControlUIElement.Invalidate();
				this.MetricsChanged();
				this.AdjustSizeIfPossible();
			}
		}

		#endregion
	
		#region BorderStyle

		/// <summary>
		/// Returns / sets the border style of the calendar.
		/// </summary>
		[LocalizedDescription("LD_UltraMonthViewMulti_P_BorderStyle")]
		[LocalizedCategory("LC_Appearance")]
		public UIElementBorderStyle BorderStyle
		{
			get 
			{
				return this.borderStyle;
			}
			set 
			{
				if ( value != this.borderStyle )
				{
					// Values outside the enum, such as casted integers, are rejected before the
					// field changes, so the control state is left untouched.
					if ( false == Enum.IsDefined( typeof( UIElementBorderStyle ), value ) )
						throw new ArgumentException();

					this.borderStyle = value;

					// The border width changes the client area, so metrics are recomputed and the
					// size adjusted before listeners are notified.
					this.MetricsChanged();
					this.AdjustSizeIfPossible();

					this.NotifyPropChange( PropertyIds.BorderStyle );
				}
			}
		}
		
		/// <summary>
		/// Returns a value indicating if the property value should be serialized
		/// </summary>
		protected bool ShouldSerializeBorderStyle()
		{
			UIElementBorderStyle isDefault = UIElementBorderStyle.Default;

			return !(this.borderStyle == isDefault);
		}

		/// <summary>
		/// Resets the the property value
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetBorderStyle()
		{
			this.BorderStyle = UIElementBorderStyle.Default;
		}

		#endregion // BorderStyle	
	
		#region BorderStyleResolved

		/// <summary>
		/// (Read only) Resolved border style of the calendar.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[LocalizedDescription("LD_UltraMonthViewMulti_P_BorderStyleResolved")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public UIElementBorderStyle BorderStyleResolved
		{
			get 
			{
				// Default maps to None under the Office2003 view style and to Inset otherwise. An
				// explicit style always wins.
				if ( UIElementBorderStyle.Default == this.borderStyle )
				{
					if ( ViewStyle.Office2003 == this.CalendarLook.ViewStyle )
						return UIElementBorderStyle.None;
	
					return UIElementBorderStyle.Inset;
				}

				return this.borderStyle;
			}
		}
	
		#endregion // BorderStyleResolved	
	
		#region CalendarAlign

		/// <summary>
		/// Returns / sets calendar alignment.
		/// </summary>
		[LocalizedDescription("LD_UltraMonthViewMulti_P_CalendarAlign")]
		[LocalizedCategory("LC_Appearance")]
		public System.Drawing.ContentAlignment CalendarAlign
		{
			get 
			{
				return this.calendarAlign;
			}
			set 
			{
				if ( value != this.calendarAlign )
				{
					if ( false == Enum.IsDefined( typeof( System.Drawing.ContentAlignment ), value ) )
						throw new ArgumentException();

					this.calendarAlign = value;

					// In SizeToCalendar mode the control already fits the months exactly, so there
					// is no spare room to align within. Repositioning happens only in the other
					// two modes.
					if ( this.ResizeMode == ResizeMode.BaseOnControlSize || this.ResizeMode == ResizeMode.UseMonthDimensions  )
						this.AdjustCalendarPosition();

					this.NotifyPropChange( PropertyIds.CalendarAlign );
				}
			}
		}
		
		/// <summary>
		/// Returns a value indicating if the property value should be serialized
		/// </summary>
		protected bool ShouldSerializeCalendarAlign()
		{
			System.Drawing.ContentAlignment isDefault = calendarAlignDefault;

			return !( this.calendarAlign == isDefault );
		}

		/// <summary>
		/// Resets the the property value
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetCalendarAlign()
		{
			this.CalendarAlign = calendarAlignDefault;
		}

		#endregion // CalendarAlign

		#region ResizeMode

		/// <summary>
		/// Determines how the calendar will size
		/// </summary>
		[LocalizedDescription("LD_UltraMonthViewMulti_P_ResizeMode")]
		[LocalizedCategory("LC_Behavior")]
		public ResizeMode ResizeMode
		{
			get
			{
				return this.resizeModeValue;
			}
			set
			{
				if ( value != this.resizeModeValue )
				{
					if ( false == Enum.IsDefined( typeof( ResizeMode ), value ) )
						throw new ArgumentException();

					// A new resize mode can change how many months fit. Metrics are therefore
					// recomputed, the visible months rebuilt, and the size adjusted, in that
					// order.
					this.resizeModeValue = value;

					this.MetricsChanged();
					this.VisibleMonths.Reset();
					this.AdjustSizeIfPossible();

					this.NotifyPropChange( PropertyIds.ResizeMode );
				}
			}
		}
		
		/// <summary>
		/// Returns a value indicating if the property value should be serialized
		/// </summary>
		protected bool ShouldSerializeResizeMode()
		{
			// SizeToCalendar is treated as the default, and only other modes are serialized.
			// ResetResizeMode restores the same value.
			return ResizeMode.SizeToCalendar != this.ResizeMode;
		}

		/// <summary>
		/// Resets the the property value
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetResizeMode()
		{
			this.ResizeMode = ResizeMode.SizeToCalendar;
		}

		#endregion //ResizeMode

		#region UIElement

		/// <summary>
		/// (Read only) Returns the 'root' control element
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public UltraMonthViewMultiUIElement UIElement
		{
			// ControlUIElement always creates an UltraMonthViewMultiUIElement, so this cast cannot
			// fail.
			get {return (UltraMonthViewMultiUIElement)this.ControlUIElement; }
		}

		#endregion // UIElement
	
		#region CurrentState

		/// <summary>
		/// Provides information about the state of the calender.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public MonthViewMultiState CurrentState
		{
			get
			{
				// These flags are the state that KeyActionMappings checks. An action is allowed
				// only when the state bits it requires are present.
				MonthViewMultiState state = MonthViewMultiState.None;

				if ( DropDownManager.IsDroppedDown( this ) )
					state |= MonthViewMultiState.MonthPopupDisplayed;

				bool haveMonths = this.VisibleMonths.Count > 0;

				if ( haveMonths )
					state |= MonthViewMultiState.VisibleMonths;

				UltraCalendarInfo info = this.CalendarInfo;

				// CalendarInfo is dereferenced without a check, so CurrentState requires an
				// attached calendar info.
				if ( null != info.ActiveDay )
					state |= MonthViewMultiState.ActiveDay;

				return state;
			}
		}
		#endregion // CurrentState

		#region KeyActionMappings

		/// <summary>
		/// Returns the collection of key to action mappings. This collection allows calendar keys and sea actions you want performed when that key is pressed.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public KeyActionMappings KeyActionMappings
		{
			get
			{
				// Created empty on first use.
				if ( null == this.keyActionMappings )
					this.keyActionMappings = new KeyActionMappings( );

				return this.keyActionMappings;
			}
		}

		#endregion // KeyActionMappings

		#region AutoAppointmentDialog

		/// <summary>
		/// Determines whether a dialog used to create an appointment will automatically display for you when you double-click in the range of days.
		/// </summary>
		[LocalizedDescription("LD_UltraMonthViewMulti_P_AutoAppointmentDialog")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue( false )]
		public bool AutoAppointmentDialog
		{
			get 
			{ 
				return this.autoAppointmentDialog; 
			}
			set 
			{
				if ( this.autoAppointmentDialog == value )
					return;

				this.autoAppointmentDialog = value;

				this.NotifyPropChange( PropertyIds.AutoAppointmentDialog );
			}
		}

		#endregion // AutoAppointmentDialog

		#endregion // Properties

		#region Methods

		/// <summary>
		/// Calculates the potentially needed size of the control given the metrics of the calendar.
		/// </summary>
		/// <param name="columns">Number of columns.</param>
		/// <param name="rows">Number of rows.</param>
		public Size GetControlSize( int columns, int rows )
		{
			// Uses the control's current display style, resize mode and resolved border styles.
			// The overload below lets callers measure other settings without changing any
			// properties.
			return this.MonthSizeInfo.GetPotentialControlSize(
				columns, 
				rows, 
				this.DayOfWeekDisplayStyle,
				this.ResizeMode, 
				this.BorderStyleResolved, 
				this.BorderStyleCalendarResolved 
				);
		}

		/// <summary>
		/// Calculates the potentially needed size of the control given the metrics of the calendar.
		/// </summary>
		/// <param name="columns">Number of columns.</param>
		/// <param name="dayOfWeekDisplayStyle">DayOfWeekDisplayStyle enumeration member</param>
		/// <param name="rows">Number of rows.</param>
		/// <param name="resizeMode">ResizeMode enumeration member</param>
		/// <param name="borderStyleControl">UIElementBorderStyle enumeration member for control border.
		/// </param>
		/// <param name="borderStyleCalendar">UIElementBorderStyle enumeration member for calendar.</param>
		public Size GetControlSize( int columns, int rows, 
			DayOfWeekDisplayStyle dayOfWeekDisplayStyle,
			ResizeMode resizeMode,
			UIElementBorderStyle borderStyleControl,
			UIElementBorderStyle borderStyleCalendar
			)
		{
			return this.MonthSizeInfo.GetPotentialControlSize(
				columns, 
				rows, 
				dayOfWeekDisplayStyle,
				resizeMode, 
				borderStyleControl, 
				borderStyleCalendar 
				);
		}

		/// <summary>
		/// Returns the Day from a certain point
		/// </summary>
		/// <param name="x">X coordinate in control.</param>
		/// <param name="y">Y coordinate in control.</param>
		/// <returns>Day object.</returns>
		public Day GetDayFromPoint(int x, int y)
		{
			return this.InternalGetDayFromPoint( 
				new Point( x, y ), 
				this.ControlUIElement 
				);
		}
		
		/// <summary>
		/// Returns the Day from a certain point
		/// </summary>
		/// <param name="point">A Point object indicating the location of interest.</param>
		/// <returns></returns>
		public Day GetDayFromPoint(Point point)
		{
			return this.InternalGetDayFromPoint( point, this.ControlUIElement );
		}

		/// <summary>
		/// Scrolls the calendar by the specified number of months
		/// </summary>
		/// <param name="numberOfMonths">The negative or positive number of months to scroll.
		/// </param>
		public void Scroll( int numberOfMonths )
		{
			this.InternalScroll( numberOfMonths );
		}

		/// <summary>
		/// Performs the specified action on the calendar. Equivalent to calling PerformKeyAction(int, false, false).
		/// </summary>
		/// <param name="actionCode">The action you want performed.</param>
		/// <returns>True if action was performed.</returns>
		public virtual bool PerformAction(MonthViewMultiAction actionCode)
		{
			return this.PerformKeyAction( actionCode, false, false );
		}

		/// <summary>
		/// Performs the specified action.
		/// </summary>
		/// <param name="actionCode">Action to perform.</param>
		/// <param name="shift">If true the shift key is down.</param>
		/// <param name="control">If true the control key is down.</param>
		/// <returns>True if action was performed.</returns>
		public virtual bool PerformKeyAction(
			MonthViewMultiAction actionCode,
			bool shift, bool control )
		{
			// The order is fixed: the mapping check, then a cancellable Before event, then the
			// action, then the After event. A disallowed or cancelled action raises no After
			// event. An allowed action always raises After, even when it reports that nothing was
			// performed.
			if ( false == this.KeyActionMappings.IsActionAllowed( actionCode, (int)this.CurrentState ) )
				return false;

			// A handler can cancel through the args, which stops the action before it runs.
			BeforeMonthViewMultiPerformActionEventArgs args = new BeforeMonthViewMultiPerformActionEventArgs( actionCode );
			this.OnBeforePerformAction( args );

			if ( args.Cancel )
				return false;

			bool actionWasPerformed = this.PerformKeyActionHelper( actionCode, shift, control );

			AfterMonthViewMultiPerformActionEventArgs afterArgs = new AfterMonthViewMultiPerformActionEventArgs( actionCode );
			this.OnAfterPerformAction( afterArgs );
			return actionWasPerformed;
		}

		/// <summary>
		/// Translates each public action to the matching base calendar action one to one. Any code
		/// without a case returns false and does nothing.
		/// </summary>
		private bool PerformKeyActionHelper(
			MonthViewMultiAction actionCode,
			bool shift, bool control )
		{
			switch ( actionCode )
			{
				case MonthViewMultiAction.FirstVisibleDayKeepSelection:
					return this.PerformCalendarAction( UltraMonthViewMultiBase.MonthCalendarAction.FirstVisibleDayKeepSelection, shift, control );
				case MonthViewMultiAction.FirstVisibleDay:
					return this.PerformCalendarAction( UltraMonthViewMultiBase.MonthCalendarAction.FirstVisibleDay, shift, control );
				case MonthViewMultiAction.LastVisibleDayKeepSelection:
					return this.PerformCalendarAction( UltraMonthViewMultiBase.MonthCalendarAction.LastVisibleDayKeepSelection, shift, control );
				case MonthViewMultiAction.LastVisibleDay:
					return this.PerformCalendarAction( UltraMonthViewMultiBase.MonthCalendarAction.LastVisibleDay, shift, control );
				case MonthViewMultiAction.FirstDayOfMonth:
					return this.PerformCalendarAction( UltraMonthViewMultiBase.MonthCalendarAction.FirstDayOfMonth, shift, control );
				case MonthViewMultiAction.FirstDayOfMonthKeepSelection:
					return this.PerformCalendarAction( UltraMonthViewMultiBase.MonthCalendarAction.FirstDayOfMonthKeepSelection, shift, control );
				case MonthViewMultiAction.LastDayOfMonth:
					return this.PerformCalendarAction( UltraMonthViewMultiBase.MonthCalendarAction.LastDayOfMonth, shift, control );
				case MonthViewMultiAction.LastDayOfMonthKeepSelection:
					return this.PerformCalendarAction( UltraMonthViewMultiBase.MonthCalendarAction.LastDayOfMonthKeepSelection, shift, control );
				case MonthViewMultiAction.FirstVisibleDayOfWeekKeepSelection:
					return this.PerformCalendarAction( UltraMonthViewMultiBase.MonthCalendarAction.FirstVisibleDayOfWeekKeepSelection, shift, control );
				case MonthViewMultiAction.FirstVisibleDayOfWeek:
					return this.PerformCalendarAction( UltraMonthViewMultiBase.MonthCalendarAction.FirstVisibleDayOfWeek, shift, control );
				case MonthViewMultiAction.LastVisibleDayOfWeek:
					return this.PerformCalendarAction( UltraMonthViewMultiBase.MonthCalendarAction.LastVisibleDayOfWeek, shift, control );
				case MonthViewMultiAction.LastVisibleDayOfWeekKeepSelection:
					return this.PerformCalendarAction( UltraMonthViewMultiBase.MonthCalendarAction.LastVisibleDayOfWeekKeepSelection, shift, control );
				case MonthViewMultiAction.PreviousControl:
					return this.PerformCalendarAction( UltraMonthViewMultiBase.MonthCalendarAction.PreviousControl, shift, control );
				case MonthViewMultiAction.NextControl:
					return this.PerformCalendarAction( UltraMonthViewMultiBase.MonthCalendarAction.NextControl, shift, control );
				case MonthViewMultiAction.PreviousDayKeepSelection:
					return this.PerformCalendarAction( UltraMonthViewMultiBase.MonthCalendarAction.PreviousDayKeepSelection, shift, control );
				case MonthViewMultiAction.NextDayKeepSelection:
					return this.PerformCalendarAction( UltraMonthViewMultiBase.MonthCalendarAction.NextDayKeepSelection, shift, control );
				case MonthViewMultiAction.PreviousDay:
					return this.PerformCalendarAction( UltraMonthViewMultiBase.MonthCalendarAction.PreviousDay, shift, control );
				case MonthViewMultiAction.NextDay:
					return this.PerformCalendarAction( UltraMonthViewMultiBase.MonthCalendarAction.NextDay, shift, control );
				case MonthViewMultiAction.SameDayInPreviousWeekKeepSelection:
					return this.PerformCalendarAction( UltraMonthViewMultiBase.MonthCalendarAction.SameDayInPreviousWeekKeepSelection, shift, control );
				case MonthViewMultiAction.SameDayInPreviousWeek:
					return this.PerformCalendarAction( UltraMonthViewMultiBase.MonthCalendarAction.SameDayInPreviousWeek, shift, control );
				case MonthViewMultiAction.SameDayInNextWeek:
					return this.PerformCalendarAction( UltraMonthViewMultiBase.MonthCalendarAction.SameDayInNextWeek, shift, control );
				case MonthViewMultiAction.SameDayInNextWeekKeepSelection:
					return this.PerformCalendarAction( UltraMonthViewMultiBase.MonthCalendarAction.SameDayInNextWeekKeepSelection, shift, control );
				case MonthViewMultiAction.ScrollPrevious:
					return this.PerformCalendarAction( UltraMonthViewMultiBase.MonthCalendarAction.ScrollPrevious, shift, control );
				case MonthViewMultiAction.ScrollNext:
					return this.PerformCalendarAction( UltraMonthViewMultiBase.MonthCalendarAction.ScrollNext, shift, control );
				case MonthViewMultiAction.SameDayInPreviousMonth:
					return this.PerformCalendarAction( UltraMonthViewMultiBase.MonthCalendarAction.SameDayInPreviousMonth, shift, control );
				case MonthViewMultiAction.SameDayInPreviousMonthKeepSelection:
					return this.PerformCalendarAction( UltraMonthViewMultiBase.MonthCalendarAction.SameDayInPreviousMonthKeepSelection, shift, control );
				case MonthViewMultiAction.SameDayInNextMonth:
					return this.PerformCalendarAction( UltraMonthViewMultiBase.MonthCalendarAction.SameDayInNextMonth, shift, control );
				case MonthViewMultiAction.SameDayInNextMonthKeepSelection:
					return this.PerformCalendarAction( UltraMonthViewMultiBase.MonthCalendarAction.SameDayInNextMonthKeepSelection, shift, control );
				case MonthViewMultiAction.CloseMonthPopup:
					return this.PerformCalendarAction( UltraMonthViewMultiBase.MonthCalendarAction.CloseMonthPopup, shift, control );
				case MonthViewMultiAction.ToggleDaySelection:
					return this.PerformCalendarAction( UltraMonthViewMultiBase.MonthCalendarAction.ToggleDaySelection, shift, control );
				// Any action code without a matching calendar action does nothing and reports
				// false.
				default:
					return false;
			}
		}

		/// <summary>
		/// Makes sure a month is visible.
		/// </summary>
		/// <param name="month">Month to check for visibility.</param>
		public virtual void EnsureVisible(Month month)
		{
			this.InternalEnsureVisible( month );
		}

		/// <summary>
		/// Returns the VisibleMonth object whose bounds contain a specified point.
		/// </summary>
		/// <param name="x">The x-coordinate of the point to test.</param>
		/// <param name="y">The y-coordinate of the point to test.</param>
		/// <returns>VisibleMonth object, or null.</returns>
		public Infragistics.Win.UltraWinSchedule.MonthViewMulti.VisibleMonth GetMonthFromPoint( int x, int y )
		{
			return this.GetMonthFromPoint( new Point( x, y ) );
		}

		/// <summary>
		/// Returns the VisibleMonth object whose bounds contain a specified point.
		/// </summary>
		/// <param name="point">A Point object indicating the location to be checked.</param>
		/// <returns>VisibleMonth object or null.</returns>
		public Infragistics.Win.UltraWinSchedule.MonthViewMulti.VisibleMonth GetMonthFromPoint( System.Drawing.Point point )
		{
			Infragistics.Win.UltraWinSchedule.MonthViewMulti.VisibleMonth month = null;
			UIElement element = this.ControlUIElement.ElementFromPoint( point );

			if ( null != element )
			{
				// The true argument allows the VisibleMonth context to be found from nested
				// elements such as days or headers. A point outside every month returns null.
				object context = element.GetContext( typeof( Infragistics.Win.UltraWinSchedule.MonthViewMulti.VisibleMonth ), true );
				month = context as Infragistics.Win.UltraWinSchedule.MonthViewMulti.VisibleMonth; 
			}

			return month;
		}

		#endregion Methods

		#region OnLoad

		/// <summary>
		/// Raised after the control’s EndInit method is called
		/// </summary>
		protected override void OnEndInit()
		{
			base.OnEndInit ();

			// Metrics may have changed many times during initialization while sizing was held
			// back, so SizeToCalendar snaps to the final grid once initialization ends.
			if (this.ResizeMode == ResizeMode.SizeToCalendar)
				this.AdjustSizeIfPossible();
		}

		#endregion // OnLoad
		
		#region Event overrides
		
		#region BeforeDisplayDayToolTip

		private BeforeDisplayDayToolTipEventHandler BeforeDisplayDayToolTipInternal;

		/// <summary>
		/// Occurs before a tooltip for a specified day date is about to be displayed.
		/// </summary>
		[LocalizedDescription("LD_UltraMonthViewMulti_E_BeforeDisplayDayToolTip")]
		public event BeforeDisplayDayToolTipEventHandler BeforeDisplayDayToolTip
		{
			add { this.BeforeDisplayDayToolTipInternal += value; }
			remove { this.BeforeDisplayDayToolTipInternal -= value; }
		}

		#endregion // BeforeDisplayDayToolTip

		#region BeforeMonthScroll

		private BeforeMonthScrollEventHandler beforeMonthScrollInternal;

		/// <summary>
		/// Occurs before the calendar scrolls months.
		/// </summary>
		[LocalizedDescription("LD_UltraMonthViewMulti_E_BeforeMonthScroll")]
		public event BeforeMonthScrollEventHandler BeforeMonthScroll
		{
			add 
			{ 
				this.beforeMonthScrollInternal += value;
			}
			remove 
			{ 
				this.beforeMonthScrollInternal -= value;
			}
		}

		#endregion // BeforeMonthScroll
	
		#region AfterMonthScroll

		private System.EventHandler afterMonthScrollInternal;

		/// <summary>
		/// Occurs after a month has scrolled.
		/// </summary>
		[LocalizedDescription("LD_UltraMonthViewMulti_E_AfterMonthScroll")]
		public event System.EventHandler AfterMonthScroll
		{
			add 
			{ 
				this.afterMonthScrollInternal += value;
			}
			remove 
			{ 
				this.afterMonthScrollInternal -= value;
			}
		}

		#endregion // AfterMonthScroll

		#region VisibleMonthsChanged

		private System.EventHandler visibleMonthsChangedInternal;

		/// <summary>
		/// Occurs after the months that are visible has changed.
		/// </summary>
		[LocalizedDescription("LD_UltraMonthViewMulti_E_VisibleMonthsChanged")]
		public event System.EventHandler VisibleMonthsChanged
		{
			add 
			{ 
				this.visibleMonthsChangedInternal += value;
			}
			remove 
			{ 
				this.visibleMonthsChangedInternal -= value;
			}
		}

		#endregion // VisibleMonthsChanged

		#region BeforeDisplayMonthPopup

		private BeforeDisplayMonthPopupEventHandler beforeDisplayMonthPopupInternal;

		/// <summary>
		/// Occurs before the month popup is about to be displayed.
		/// </summary>
		[LocalizedDescription("LD_UltraMonthViewMulti_E_BeforeDisplayMonthPopup")]
		public event BeforeDisplayMonthPopupEventHandler BeforeDisplayMonthPopup
		{
			add { this.beforeDisplayMonthPopupInternal += value; }
			remove { this.beforeDisplayMonthPopupInternal -= value; }
		}

		#endregion // BeforeDisplayMonthPopup
	
		#region AfterDisplayMonthPopup

		private AfterDisplayMonthPopupEventHandler afterDisplayMonthPopupInternal;

		/// <summary>
		/// Occurs after the month popup has been displayed.
		/// </summary>
		[LocalizedDescription("LD_UltraMonthViewMulti_E_AfterDisplayMonthPopup")]
		public event AfterDisplayMonthPopupEventHandler AfterDisplayMonthPopup
		{
			add { this.afterDisplayMonthPopupInternal += value; }
			remove { this.afterDisplayMonthPopupInternal -= value; }
		}

		#endregion // AfterDisplayMonthPopup

		#region BeforeDisplayContextMenu

		private CancelableUIElementEventHandler beforeDisplayContextMenuInternal = null;

		/// <summary>
		/// This event is no longer being raised and will be removed in v7.1.
		/// Invoked before a context menu is about to be displayed.
		/// </summary>
		[LocalizedDescription("LD_UltraMonthViewMulti_E_BeforeDisplayContextMenu")]
		[Obsolete("This event is no longer being invoked and will be removed in a future version of control.")]
		public event CancelableUIElementEventHandler BeforeDisplayContextMenu 
		{
			add { this.beforeDisplayContextMenuInternal += value; }
			remove { this.beforeDisplayContextMenuInternal -= value; }
		}

		#endregion // BeforeDisplayContextMenu

		#region AfterDisplayContextMenu

		private UIElementEventHandler afterDisplayContextMenuInternal = null;

		/// <summary>
		/// This event is no longer being raised and will be removed in v7.1.
		/// Invoked after a context menu has been displayed.
		/// </summary>
		[LocalizedDescription("LD_UltraMonthViewMulti_E_AfterDisplayContextMenu")]
		[Obsolete("This event is no longer being invoked and will be removed in a future version of control.")]
		public event UIElementEventHandler AfterDisplayContextMenu 
		{
			add { this.afterDisplayContextMenuInternal += value; }
			remove { this.afterDisplayContextMenuInternal -= value; }
		}

		#endregion // AfterDisplayContextMenu

		#region AfterPerformAction

		private AfterMonthViewMultiPerformActionEventHandler afterPerformActionInternal = null;

		/// <summary>
		/// Occurs after an action has been performed by the calendar.
		/// </summary>
		[LocalizedDescription("LD_UltraMonthViewMulti_E_AfterPerformAction")]
		public event AfterMonthViewMultiPerformActionEventHandler AfterPerformAction
		{
			add { this.afterPerformActionInternal += value; }
			remove { this.afterPerformActionInternal -= value; }
		}

		#endregion // AfterPerformAction

		#region BeforePerformAction

		private BeforeMonthViewMultiPerformActionEventHandler beforePerformActionInternal = null;

		/// <summary>
		/// Occurs before an action has been performed by the calendar.
		/// </summary>
		[LocalizedDescription("LD_UltraMonthViewMulti_E_BeforePerformAction")]
		public event BeforeMonthViewMultiPerformActionEventHandler BeforePerformAction
		{
			add { this.beforePerformActionInternal += value; }
			remove { this.beforePerformActionInternal -= value; }
		}

		#endregion // BeforePerformAction
		
		#region OnEvents

		#region OnBeforeDisplayDayToolTip

		/// <summary>
		/// Raises the BeforeDisplayDayToolTip event.
		/// </summary>
		/// <param name="e">A DayToolTipEventArgs that contains the event data.</param>
		protected override void OnBeforeDisplayDayToolTip(DayToolTipEventArgs e)
		{
			// Each event is raised only when it has subscribers and the event manager allows it.
			// The in-progress count is decremented in finally, so it stays balanced when a handler
			// throws.
			if ( null == this.BeforeDisplayDayToolTipInternal )
				return;

			if ( false == this.EventManager.CanFireEvent( MonthViewMultiEventIds.BeforeDisplayDayToolTip ) )
				return;

			this.EventManager.IncrementInProgress(MonthViewMultiEventIds.BeforeDisplayDayToolTip);

			try
			{
				this.BeforeDisplayDayToolTipInternal( this, e );
			}
			finally
			{
				this.EventManager.DecrementInProgress(MonthViewMultiEventIds.BeforeDisplayDayToolTip);
			}
		}
		#endregion // OnBeforeDisplayDayToolTip

		#region OnBeforeMonthScroll

		/// <summary>
		/// Raises the BeforeMonthScroll event
		/// </summary>
		/// <param name="e">Event arguments</param>
		protected override void OnBeforeMonthScroll( BeforeMonthScrollEventArgs e )
		{
			if ( null == this.beforeMonthScrollInternal )
				return;
		
			if ( false == this.EventManager.CanFireEvent( MonthViewMultiEventIds.BeforeMonthScroll ) )
				return;
		
			this.EventManager.IncrementInProgress( MonthViewMultiEventIds.BeforeMonthScroll );
		
			try
			{
				this.beforeMonthScrollInternal( this, e );
			}
			finally
			{
				this.EventManager.DecrementInProgress( MonthViewMultiEventIds.BeforeMonthScroll );
			}
		}

		#endregion // OnBeforeMonthScroll

		#region OnAfterMonthScroll

		/// <summary>
		/// Raises the AfterMonthScroll event
		/// </summary>
		/// <param name="e">Event arguments</param>
		protected override void OnAfterMonthScroll( System.EventArgs e )
		{
			if ( null == this.afterMonthScrollInternal )
				return;
		
			if ( false == this.EventManager.CanFireEvent( MonthViewMultiEventIds.AfterMonthScroll ) )
				return;
		
			this.EventManager.IncrementInProgress( MonthViewMultiEventIds.AfterMonthScroll );
		
			try
			{
				this.afterMonthScrollInternal( this, e );
			}
			finally
			{
				this.EventManager.DecrementInProgress( MonthViewMultiEventIds.AfterMonthScroll );
			}
		}

		#endregion // OnAfterMonthScroll

		#region OnVisibleMonthsChanged

		/// <summary>
		/// Raises the VisibleMonthsChanged event.
		/// </summary>
		/// <param name="e">Event arguments</param>
		protected override void OnVisibleMonthsChanged(System.EventArgs e)
		{
			// VisibleMonthsChanged is not raised before the handle exists. The months are reset
			// repeatedly during construction and initialization.
			if (this.Created == false)
				return;

			if ( null == this.visibleMonthsChangedInternal )
				return;

			if ( false == this.EventManager.CanFireEvent( MonthViewMultiEventIds.VisibleMonthsChanged ) )
				return;

			this.EventManager.IncrementInProgress( MonthViewMultiEventIds.VisibleMonthsChanged );

			try
			{
				this.visibleMonthsChangedInternal( this, e );
			}
			finally
			{
				this.EventManager.DecrementInProgress( MonthViewMultiEventIds.VisibleMonthsChanged );
			}
		}

		#endregion // OnVisibleMonthsChanged

		#region OnBeforeDisplayMonthPopup

		/// <summary>
		/// Raises the BeforeDropDown event.
		/// </summary>
		/// <param name="e">A CancelEventArgs that contains the event data.</param>
		protected override void OnBeforeDisplayMonthPopup(BeforeDisplayMonthPopupEventArgs e)
		{
			if ( null == this.beforeDisplayMonthPopupInternal )
				return;

			if ( false == this.EventManager.CanFireEvent( MonthViewMultiEventIds.BeforeDisplayMonthPopup ) )
				return;

			this.EventManager.IncrementInProgress(MonthViewMultiEventIds.BeforeDisplayMonthPopup);

			try
			{
				this.beforeDisplayMonthPopupInternal( this, e );
			}
			finally
			{
				this.EventManager.DecrementInProgress(MonthViewMultiEventIds.BeforeDisplayMonthPopup);
			}
		}
		#endregion // OnBeforeDisplayMonthPopup		
	
		#region OnAfterDisplayMonthPopup

		/// <summary>
		/// Raises the AfterDisplayMonthPopup event.
		/// </summary>
		/// <param name="e">A DropDownEventArgs that contains the event data.</param>
		protected override void OnAfterDisplayMonthPopup(AfterDisplayMonthPopupEventArgs e)
		{
			if ( null == this.afterDisplayMonthPopupInternal )
				return;

			if ( false == this.EventManager.CanFireEvent( MonthViewMultiEventIds.AfterDisplayMonthPopup ) )
				return;

			this.EventManager.IncrementInProgress(MonthViewMultiEventIds.AfterDisplayMonthPopup);

			try
			{
				this.afterDisplayMonthPopupInternal( this, e );
			}
			finally
			{
				this.EventManager.DecrementInProgress(MonthViewMultiEventIds.AfterDisplayMonthPopup);
			}
		}
		#endregion // OnAfterDisplayMonthPopup	

		#region OnBeforeDisplayContextMenu

		
#pragma warning disable 1591 
		[Obsolete("The Before and AfterDisplayContextMenu events are no longer being invoked and will be removed in a future version of control.", false)]
		protected virtual void OnBeforeDisplayContextMenu( CancelableUIElementEventArgs e )
		{
			if ( null == this.beforeDisplayContextMenuInternal )
				return;

			if ( false == this.EventManager.CanFireEvent( MonthViewMultiEventIds.BeforeDisplayContextMenu ) )
				return;

			this.EventManager.IncrementInProgress( MonthViewMultiEventIds.BeforeDisplayContextMenu );

			try
			{
				this.beforeDisplayContextMenuInternal( this, e );
			}
			finally
			{
				this.EventManager.DecrementInProgress( MonthViewMultiEventIds.BeforeDisplayContextMenu );
			}
		}
#pragma warning restore 1591 

		#endregion // OnBeforeDisplayContextMenu
		
		#region OnAfterDisplayContextMenu

		
#pragma warning disable 1591 
		[Obsolete("The Before and AfterDisplayContextMenu events are no longer being invoked and will be removed in a future version of control.", false)]
		protected virtual void OnAfterDisplayContextMenu( UIElementEventArgs e )
		{
			if ( null == this.afterDisplayContextMenuInternal )
				return;

			if ( false == this.EventManager.CanFireEvent( MonthViewMultiEventIds.AfterDisplayContextMenu ) )
				return;

			this.EventManager.IncrementInProgress( MonthViewMultiEventIds.AfterDisplayContextMenu );

			try
			{
				this.afterDisplayContextMenuInternal( this, e );
			}
			finally
			{
				this.EventManager.DecrementInProgress( MonthViewMultiEventIds.AfterDisplayContextMenu );
			}
		}
#pragma warning restore 1591 
		#endregion // OnAfterDisplayContextMenu

		#region OnAfterPerformAction

		/// <summary>
		/// Raises the AfterPerformAction event.
		/// </summary>
		/// <param name="e">An AfterMonthViewMultiPerformActionEventArgs that contains the event data.</param>
		protected virtual void OnAfterPerformAction( AfterMonthViewMultiPerformActionEventArgs e )
		{
			// A null argument is rejected even when no handler is attached, so the rule does not
			// depend on subscribers.
			if ( null == e )
                throw new ArgumentNullException( SR.GetString( "LE_ArgumentNullException_59" ) );

			if ( null == this.afterPerformActionInternal )
				return;

			if ( false == this.EventManager.CanFireEvent( MonthViewMultiEventIds.AfterPerformAction ) )
				return;

			this.EventManager.IncrementInProgress( MonthViewMultiEventIds.AfterPerformAction );

			try
			{
				this.afterPerformActionInternal( this, e );
			}
			finally
			{
				this.EventManager.DecrementInProgress( MonthViewMultiEventIds.AfterPerformAction );
			}
		}
		#endregion // OnAfterPerformAction	
			
		#region OnBeforePerformAction

		/// <summary>
		/// Raises the BeforePerformAction event.
		/// </summary>
		/// <param name="e">An MonthViewMultiPerformActionEventArgs that contains the event data.</param>
		protected virtual void OnBeforePerformAction( BeforeMonthViewMultiPerformActionEventArgs e )
		{
			if ( null == e )
				throw new ArgumentNullException( SR.GetString("LE_ArgumentNullException_59") );

			if ( null == this.beforePerformActionInternal )
				return;

			if ( false == this.EventManager.CanFireEvent( MonthViewMultiEventIds.BeforePerformAction ) )
				return;

			this.EventManager.IncrementInProgress( MonthViewMultiEventIds.BeforePerformAction );

			try
			{
				this.beforePerformActionInternal( this, e );
			}
			finally
			{
				this.EventManager.DecrementInProgress( MonthViewMultiEventIds.BeforePerformAction );
			}
		}
		#endregion // OnAfterPerformAction	

		#endregion // OnEvents
		
		#endregion // Event overrides

		#region Base class overrides

		#region IsInputKey

		/// <summary>
		/// Determines if a key is an input key
		/// </summary>
		/// <param name="keyData">Value indicating which key was pressed</param>
		/// <returns></returns>
		protected override bool IsInputKey(System.Windows.Forms.Keys keyData)
		{
			// Arrows, Escape and Tab are claimed as input keys so the control receives them for
			// day navigation and popup handling, instead of the form using them for focus movement
			// or dialog cancel.
			if ( 
				( Keys.Right == ( keyData & Keys.KeyCode ) ) ||
				( Keys.Left == ( keyData & Keys.KeyCode ) )   ||
				( Keys.Up == ( keyData & Keys.KeyCode ) )       ||
				( Keys.Down == ( keyData & Keys.KeyCode ) )   ||
				( Keys.Escape == ( keyData & Keys.KeyCode ) ) ||
				( Keys.Tab == ( keyData & Keys.KeyCode ) ) 
				)
				return true;
			else
				return base.IsInputKey( keyData );
		}

		#endregion // IsInputKey	
	
		#region SetBoundsCore

		/// <summary>
		/// Overridden. Sets the bounds for the ultra month view.
		/// </summary>
		/// <param name="x">The x location</param>
		/// <param name="y">The y location</param>
		/// <param name="width">The width</param>
		/// <param name="height">The height</param>
		/// <param name="specified">A bit mask indicating which parts of the bounds are specified.</param>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
		{
			// In SizeToCalendar mode the control never keeps an arbitrary size. The requested
			// width and height are turned into a month grid, and the control then snaps to the
			// exact size that grid needs. During initialization the requested bounds pass through
			// unchanged, because metrics may not be ready yet.
			if ( false == this.IsInitializing && ResizeMode.SizeToCalendar == this.ResizeMode )
			{
				// Only size changes, or a call with no bounds specified, trigger the snap. A pure
				// move (X or Y only) keeps the current size and passes straight through.
				if (  ((specified & BoundsSpecified.Size ) == BoundsSpecified.Size )  ||
					  ((specified & BoundsSpecified.Width ) == BoundsSpecified.Width )  ||
					  ((specified & BoundsSpecified.Height ) == BoundsSpecified.Height ) ||
					( specified == BoundsSpecified.None ) )
				{
					// Before the handle exists, MonthSizeInfo may hold stale metrics. Refreshing
					// them first lets GetMaxMonthSize work from the current font and appearance.
					if ( false == this.Created )
						this.MetricsChanged();

					int columnWidth;
					int rowHeight;

					// GetMaxMonthSize returns how many month columns and rows fit in the requested
					// bounds. Despite the name, newControlSize holds month counts, not pixels.
					this.MonthSizeInfo.GetMaxMonthSize( width, height, out columnWidth, out rowHeight );

					// At least one month column and one month row are always kept. A tiny or zero
					// size therefore still shows a 1x1 grid instead of no months.
					Size newControlSize = new Size( Math.Max(columnWidth, 1), Math.Max(rowHeight, 1) );

					Size oldControlSize = this.MonthDimensionsResolved;

					bool updateDimensions = true;

					// This is the pixel size the current grid needs. It is compared with the
					// request to detect a small drag that falls just short of that size.
					Size suggestedSize = GetControlSize( 
						oldControlSize.Width, oldControlSize.Height );

					int suggestedSizeWidthDiff = suggestedSize.Width - width;
					int suggestedSizeHeightDiff = suggestedSize.Height - height;

					// In the designer, a request between 1 and 10 pixels smaller than the current
					// grid needs, in either direction, keeps the current size and dimensions. For
					// example, if 2x1 months need 400x180 and the user drags to 395x180, the width
					// difference is 5, so the grid does not collapse to one column. A request of
					// 389 wide (difference 11) does recompute.
					if ( this.DesignMode )
						if ( ( ( suggestedSizeWidthDiff <= 10 && suggestedSizeWidthDiff > 0 ) ||
							( suggestedSizeHeightDiff <= 10 && suggestedSizeHeightDiff > 0 ) ) )
							updateDimensions = false;

					if ( updateDimensions )
					{
						// The month dimensions are applied first and metrics recomputed. Only then
						// is SizeToShowAllMonths valid for the new grid, so this order must be
						// kept.
						this.ResetMonthDimensions( newControlSize );
						this.MetricsChanged();
						Size controlSize = this.MonthSizeInfo.SizeToShowAllMonths;
						width = controlSize.Width;
						height = controlSize.Height;
					}
					else
					{
						// When dimensions are left unchanged, the current size is reapplied so the
						// snapped size survives the small drag.
						width = this.Size.Width;
						height = this.Size.Height;
					}
				}
			}

			// The base always receives the adjusted width and height, so the snap takes effect in
			// the same call with no second resize round trip.
			base.SetBoundsCore (x, y, width, height, specified);
		}

		#endregion // SetBoundsCore

		#region OnFontChanged

		/// <summary>
		/// Raises the FontChanged event
		/// </summary>
		/// <param name="e">Event arguments</param>
		protected override void OnFontChanged(EventArgs e)
		{
			base.OnFontChanged( e );

			this.MetricsChanged();
			this.AdjustSizeIfPossible();
		}

		#endregion // OnFontChanged

		#region OnPaint
				
		/// <summary>
		/// Overridden. Paints the ultramonthviewmulti control.
		/// </summary>
		/// <param name="pe">An PaintEventArgs that contains the event data.</param>
		protected override void OnPaint(PaintEventArgs pe) 
		{			
			// Any paint clears the pending flag used by the SelectedDays handling. After this, the
			// next selection change only marks a paint as pending again.
			this.paintPending = false;
			base.OnPaint (pe);
		}
		#endregion // OnPaint

		#region OnResize

		/// <summary>
		/// Raises the Resize event
		/// </summary>
		/// <param name="e">Event arguments</param>
		protected override void OnResize(EventArgs e)
		{
			base.OnResize (e);

			// A resize can change how many months fit, so metrics are recomputed. MetricsChanged
			// rebuilds the visible months only when the grid dimensions change.
			this.MetricsChanged();
		}

		#endregion // OnResize

		#region Text

		/// <summary>
		/// Overridden. Returns or sets the text associated with this UltraMonthViewMulti control.
		/// </summary>
		[Browsable( false )]
		[EditorBrowsable( EditorBrowsableState.Never )]
		public override string Text
		{
			get
			{
				return base.Text;
			}
			set
			{
				base.Text = value;
			}
		}

		#endregion Text

		#region OnRightToLeftChanged

		/// <summary>
		/// Overridden. Called when the right to left property of the control has changed.
		/// </summary>
		/// <param name="e">EventArgs object containing the event data</param>
		protected override void OnRightToLeftChanged(EventArgs e)
		{
			base.OnRightToLeftChanged(e);
			// Layout is mirrored under right-to-left, so the element tree must be rebuilt, not
			// just repainted.
			this.ControlUIElement.DirtyChildElements();
		}

		#endregion

		#region ProcessMouseWheel

		/// <summary>
		/// Overriden. Called when the mouse wheel events occur on the control.
		/// </summary>
		/// <param name="e">MouseEventArgs object containing the event data</param>
		protected override void OnMouseWheel(MouseEventArgs e)
		{
			// Each wheel message scrolls one step, whatever the size of Delta. A negative delta
			// scrolls as the Left button does, and a positive delta as the Right button. The
			// scroll happens before MouseWheel is raised.
			this.ScrollMonths( (e.Delta < 0) ? ScrollButton.Left : ScrollButton.Right );
			base.OnMouseWheel( e );
		}

		#endregion // ProcessMouseWheel

		#endregion // Base class overrides
	}
}
