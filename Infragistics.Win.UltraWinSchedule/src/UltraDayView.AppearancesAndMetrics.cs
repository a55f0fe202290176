/*
 * Resolves the appearance of the day view's all-day events, the all-day event area, the hour and
 * minute labels, the time zone label, and the day and owner headers, and computes the scroll
 * positions and heights the layout is built from. Each Resolve method takes an AppearanceData and
 * a mask of still-requested properties by reference. It merges its appearance sources in a fixed
 * order, then fills hard-coded defaults for whatever is still requested and unset, clearing each
 * flag once that property is settled. The column and group scroll position setters clamp the new
 * value, raise cancelable before and after scroll events, end in-place editing and force the
 * control element to lay out again. TimeSlotHeight measures fonts and caches the result behind a
 * dirty flag, and HeadingAreaHeight and the slot counts build on it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Win.UltraWinScrollBar;
using Infragistics.Win.UltraWinSchedule.DayView;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinSchedule
{
    #region UltraDayView Class

    /// <summary>
    /// Represents a rich display of appointments for multiple days and multiple owners.
    /// </summary>
    /// <remarks><p class="body">UltraDayView's UI displays header information at the top which by default displays day/date information and optional owner information.  The middle portion of the UI displays an all day event area where holidays and all day events are displayed (if there are any).  The remainder of the display is used to display existing appointments.  The majority of the display is dedicated to showing the exact times particular appointments take place during the day by vertically positioning appointments for the given position.</p></remarks>
    public partial class UltraDayView : UltraScheduleControlBase, Shared.IUltraLicensedComponent, ISelectionManager, ISilentTextBoxOwner, IEmbeddableEditorOwner
    {
        #region Private Methods

        /// <summary>
        /// Precedence comes purely from order: every default step here writes a property only if it
        /// is still requested and not yet set, so whatever an earlier merge supplies wins over
        /// every later step. The edit appearance is consulted only when includeEditAppearance is
        /// true and the activity is in edit mode. An argument that is neither an Appointment nor a
        /// Holiday skips both branches and receives only the shared defaults below.
        /// </summary>
        internal void ResolveAllDayEventAppearance( object allDayEvent, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool includeEditAppearance )
        {
            if ( allDayEvent is Appointment ) 
            {
                Appointment allDayApp = allDayEvent as Appointment;
                IEmbeddableEditorOwner editorOwner = this;
                // Computed once because it decides both the edit appearance merge and which
                // selected back color default applies.
                bool inEditMode = editorOwner.IsActivityInEditMode( allDayEvent as IEditableActivity );
                
                if ( includeEditAppearance )
                {
					if ( inEditMode && this.HasEditAppearance )
						this.EditAppearance.MergeData(ref appearance, ref requestedProps);
                }

                if ( allDayApp.Selected )
                {
                    if (this.CalendarLook.HasSelectedAppointmentAppearance)
                        this.CalendarLook.SelectedAppointmentAppearance.MergeData(ref appearance, ref requestedProps);

                    // A selected appointment whose back color no selected appearance supplied gets
                    // a fixed color right here, so the appointment's own appearance and the
                    // calendar-wide appearances merged below can no longer change it. Outside edit
                    // mode Office2003 uses Control and other styles use White, the reverse of the
                    // unselected default further down; in edit mode Window is used.
                    if (0 != (requestedProps & AppearancePropFlags.BackColor))
                    {
                        if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
                        {
                            if (!inEditMode)
                            {
                                if (this.CalendarLook.ViewStyle == ViewStyle.Office2003)
                                    appearance.BackColor = SystemColors.Control;
                                else
                                    appearance.BackColor = Color.White;
                            }
                            else
                                appearance.BackColor = SystemColors.Window;

                            requestedProps &= ~AppearancePropFlags.BackColor;
                        }
                    }
                }

                // The appointment's own Appearance outranks the calendar-wide all-day event
                // appearance, which in turn outranks the general appointment appearance.
                if ( allDayApp.HasAppearance )
                    allDayApp.Appearance.MergeData( ref appearance, ref requestedProps );
				
				if ( this.CalendarLook.HasAllDayEventAppearance )
					this.CalendarLook.AllDayEventAppearance.MergeData(ref appearance, ref requestedProps);


				if ( this.CalendarLook.HasAppointmentAppearance )
					this.CalendarLook.AppointmentAppearance.MergeData( ref appearance, ref requestedProps );
			}
			else if ( allDayEvent is Holiday )
            {
                // Holidays follow the same pattern with the selected holiday and holiday
                // appearances; there is no edit mode case for them.
                if (((Holiday)allDayEvent).Selected)
                {
					if ( this.CalendarLook.HasSelectedHolidayAppearance )
						this.CalendarLook.SelectedHolidayAppearance.MergeData(ref appearance, ref requestedProps);
                    
                    if (0 != (requestedProps & AppearancePropFlags.BackColor))
                    {
                        if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
                        {
                                if (this.CalendarLook.ViewStyle == ViewStyle.Office2003)
                                    appearance.BackColor = SystemColors.Control;
                                else
                                    appearance.BackColor = Color.White;

                            requestedProps &= ~AppearancePropFlags.BackColor;
                        }
                    }
                }

                if ( ((Holiday)allDayEvent).HasAppearance )
                    ((Holiday)allDayEvent).Appearance.MergeData( ref appearance, ref requestedProps );

				if ( this.CalendarLook.HasHolidayAppearance )
					this.CalendarLook.HolidayAppearance.MergeData( ref appearance, ref requestedProps );
            }

            // From here on the steps apply to appointments, holidays and any other object alike.
            // Unselected items without a back color get White under Office2003 and Control
            // otherwise, so a selected item (Control, or White in other styles) differs from
            // unselected ones in both cases.
            if ( 0 != (requestedProps & AppearancePropFlags.BackColor) )
            {
                if ( ! appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
                {
                    if (this.CalendarLook.ViewStyle == ViewStyle.Office2003)
                        appearance.BackColor = Color.White;
                    else
                        appearance.BackColor = SystemColors.Control;

                    requestedProps &= ~AppearancePropFlags.BackColor  ;
                }
            }

            if ( 0 != ( requestedProps & AppearancePropFlags.BorderColor ) )
            {
                if ( ! appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) )
                {
                    appearance.BorderColor = SystemColors.WindowFrame;
                    requestedProps &= ~( AppearancePropFlags.BorderColor   );
                }
            }

			// Text alignment defaults are applied before the control's Appearance is merged, so
			// the control's Appearance cannot change the centered text of an all-day event.
			if(0 != (requestedProps & AppearancePropFlags.TextHAlign))
			{
				if(!appearance.HasPropertyBeenSet(AppearancePropFlags.TextHAlign))
				{
					appearance.TextHAlign	=	Infragistics.Win.HAlign.Center;
					requestedProps			&=	~(AppearancePropFlags.TextHAlign	);
				}				
			}

			if(0 != (requestedProps & AppearancePropFlags.TextVAlign))
			{
				if(!appearance.HasPropertyBeenSet(AppearancePropFlags.TextVAlign))
				{
					appearance.TextVAlign	=	Infragistics.Win.VAlign.Middle;
					requestedProps			&=	~(AppearancePropFlags.TextVAlign	);
				}				
			}

            // Merged after the back color, border color and alignment defaults but before the fore
            // color, font and alpha defaults, so the control's Appearance can only supply those
            // later properties or others no step has settled.
            if ( HasAppearance )
                this.Appearance.MergeData( ref appearance, ref requestedProps );


            if (0 != (requestedProps & AppearancePropFlags.ForeColor))
            {
                if (!appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor))
                {
                    appearance.ForeColor = SystemColors.WindowText;
                    requestedProps &= ~AppearancePropFlags.ForeColor;
                }

            }

            if (0 != (requestedProps & AppearancePropFlags.FontName))
            {
                if (!appearance.HasPropertyBeenSet(AppearancePropFlags.FontName))
                {
                    // Font name and size fall back to the all-day event element's constants, not
                    // to any control-wide font.
                    appearance.FontData.Name = AllDayEventUIElement.FONT_NAME;
                    requestedProps &= ~AppearancePropFlags.FontName;
                }
            }
            
            if (0 != (requestedProps & AppearancePropFlags.FontSizeInPoints))
            {
                if (!appearance.HasPropertyBeenSet(AppearancePropFlags.FontSizeInPoints))
                {
                    appearance.FontData.SizeInPoints = AllDayEventUIElement.FONT_SIZE;
                    requestedProps &= ~AppearancePropFlags.FontSizeInPoints;
                }
            }

            // Both alpha values default to opaque when nothing above set them.
            if (0 != (requestedProps & AppearancePropFlags.BackColorAlpha))
            {
                if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColorAlpha))
                {
                    appearance.BackColorAlpha = Infragistics.Win.Alpha.Opaque;

                    requestedProps &= ~AppearancePropFlags.BackColorAlpha;
                }
            }


            if (0 != (requestedProps & AppearancePropFlags.ForegroundAlpha))
            {
                if (!appearance.HasPropertyBeenSet(AppearancePropFlags.ForegroundAlpha))
                {
                    appearance.ForegroundAlpha = Infragistics.Win.Alpha.Opaque;

                    requestedProps &= ~AppearancePropFlags.ForegroundAlpha;
                }
            }
        }

        /// <summary>
        /// Resolves the strip behind the all-day events. Because the font flags are cleared before
        /// anything is merged, neither the area appearance nor the control's Appearance resolves
        /// any font property here, and the caller sees those flags cleared on return.
        /// </summary>
        internal void ResolveAllDayEventAreaAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            // Leave out font props
            //
            requestedProps  &=  ~(AppearancePropFlags.FontData);

            if (this.HasAllDayEventAreaAppearance)
                this.AllDayEventAreaAppearance.MergeData(ref appearance, ref requestedProps);

            // The area's own appearance is the only source ahead of these defaults; the control's
            // Appearance is merged last and can only fill properties none of the defaults covered.
            if (0 != (requestedProps & AppearancePropFlags.BackColor))
            {
                if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
                {
                    appearance.BackColor = SystemColors.ControlDark;
                    requestedProps &= ~AppearancePropFlags.BackColor;
                }

            }

            if (0 != (requestedProps & AppearancePropFlags.BorderColor))
            {
                if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
                {
                    // Border color depends on view style: WindowText for Office2003,
                    // ControlDarkDark otherwise.
                    if (this.CalendarLook.ViewStyle == ViewStyle.Office2003)
                        appearance.BorderColor = SystemColors.WindowText;
                    else
                        appearance.BorderColor = SystemColors.ControlDarkDark;

                    requestedProps &= ~AppearancePropFlags.BorderColor;
                }
            }

            if (0 != (requestedProps & AppearancePropFlags.BackColorAlpha))
            {
                if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColorAlpha))
                {
                    appearance.BackColorAlpha = Infragistics.Win.Alpha.Opaque;

                    requestedProps &= ~AppearancePropFlags.BackColorAlpha;
                }
            }

            if( 0 != ( requestedProps & AppearancePropFlags.BackGradientStyle ) )
            {
                if( ! appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle  ) )
                {
                    appearance.BackGradientStyle = Infragistics.Win.GradientStyle.None;
                    requestedProps &= ~( AppearancePropFlags.BackGradientStyle );
                }
            }

            // we don't really support this anymore 
            if( 0 != ( requestedProps & AppearancePropFlags.UseOsThemes ) )
            {
                // The flag is cleared without assigning a value, so the control's Appearance
                // merged below cannot supply it either.
                requestedProps &= ~( AppearancePropFlags.UseOsThemes );
            }


            if ( this.HasAppearance )
                this.Appearance.MergeData( ref appearance, ref requestedProps );
        }

        /// <summary>
        /// Resolves the hour labels in the time slot descriptor column: the descriptor appearance
        /// first, then font defaults chosen by UseLargeFontOnHourElement, then the control's
        /// Appearance for anything still requested.
        /// </summary>
        internal void ResolveHourElementAppearance(ref AppearanceData appearance, ref AppearancePropFlags  requestedProps)
		{
			// Merge in the TimeSlotDescriptorAppearance if it has been set
			if ( this.HasTimeSlotDescriptorAppearance )
				this.TimeSlotDescriptorAppearance.MergeData( ref appearance, ref requestedProps );
			
            Infragistics.Win.UltraWinSchedule.DayView.HourUIElement.SetFontAppearanceDefaults( this.UseLargeFontOnHourElement, ref appearance, ref requestedProps );

            if ( this.HasAppearance )
                this.Appearance.MergeData( ref appearance, ref requestedProps );
        }

		/// <summary>
		/// Minute labels take everything from the descriptor appearance except the font size. The
		/// size flag is masked for that merge and restored afterwards, so
		/// SetFontAppearanceDefaults, called with false instead of UseLargeFontOnHourElement, can
		/// still resolve it.
		/// </summary>
		internal void ResolveMinuteElementAppearance(ref AppearanceData appearance, ref AppearancePropFlags  requestedProps)
		{
			// Merge in the TimeSlotDescriptorAppearance if it has been set
			if ( this.HasTimeSlotDescriptorAppearance )
			{
				requestedProps	&=	~( AppearancePropFlags.FontSizeInPoints );

				this.TimeSlotDescriptorAppearance.MergeData( ref appearance, ref requestedProps );
				
				// The flag is set here even when the caller did not originally request it.
				requestedProps	|=	AppearancePropFlags.FontSizeInPoints;
			}
			
			Infragistics.Win.UltraWinSchedule.DayView.HourUIElement.SetFontAppearanceDefaults( false, ref appearance, ref requestedProps );

            if ( this.HasAppearance )
                this.Appearance.MergeData( ref appearance, ref requestedProps );
		}

		/// <summary>
		/// Resolved like the minute labels, followed by label defaults: text aligned left and to
		/// the bottom, trimmed at a character boundary. The control's Appearance is merged last, so
		/// it cannot change these defaults.
		/// </summary>
		internal void ResolveTimeZoneLabelElementAppearance(ref AppearanceData  appearance, ref AppearancePropFlags  requestedProps)
		{
			// Merge in the TimeSlotDescriptorAppearance if it has been set
			if ( this.HasTimeSlotDescriptorAppearance )
			{
				requestedProps	&=	~( AppearancePropFlags.FontSizeInPoints );

				this.TimeSlotDescriptorAppearance.MergeData( ref appearance, ref requestedProps );
				
				requestedProps	|=	AppearancePropFlags.FontSizeInPoints;
			}
			
			Infragistics.Win.UltraWinSchedule.DayView.HourUIElement.SetFontAppearanceDefaults( false, ref appearance, ref requestedProps );

			if ( 0 != ( requestedProps & AppearancePropFlags.TextHAlign ) )
			{
				if ( ! appearance.HasPropertyBeenSet(AppearancePropFlags.TextHAlign) )
				{
					appearance.TextHAlign	=	Infragistics.Win.HAlign.Left;
					requestedProps			&=	~( AppearancePropFlags.TextHAlign   );
				}
			}

			if ( 0 != ( requestedProps & AppearancePropFlags.TextVAlign ) )
			{
				if ( ! appearance.HasPropertyBeenSet(AppearancePropFlags.TextVAlign) )
				{
					appearance.TextVAlign	=	Infragistics.Win.VAlign.Bottom;
					requestedProps			&=	~( AppearancePropFlags.TextVAlign   );
				}
			}

			if ( 0 != ( requestedProps & AppearancePropFlags.TextTrimming ) )
			{
				if ( !appearance.HasPropertyBeenSet(AppearancePropFlags.TextTrimming) )
				{
					appearance.TextTrimming	=	Infragistics.Win.TextTrimming.Character;
					requestedProps			&=	~( AppearancePropFlags.TextTrimming );
				}
			}

			if ( this.HasAppearance )
				this.Appearance.MergeData( ref appearance, ref requestedProps );
		}

		/// <summary>
		/// Resolves the header for one date. Sources in order: the today header appearance (only
		/// when date equals DateTime.Today), the header appearance of a per-date day look, the
		/// calendar-wide day header appearance, fixed defaults, then the control's Appearance.
		/// </summary>
		internal void ResolveDayHeaderAppearance(DateTime date,ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			if (date == DateTime.Today)
			{
				if (this.CalendarLook.HasTodayHeaderAppearance)
                    this.CalendarLook.TodayHeaderAppearance.MergeData  ( ref appearance, ref requestedProps);

                // Office 2003-specific styling
                if (this.CalendarLook.ViewStyle == ViewStyle.Office2003 && this.ThemesActive)
                {
                    if (0 != (requestedProps & AppearancePropFlags.BackColor))
                    {
                        if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
                        {
                            appearance.BackColor = SystemColors.Control;
                            requestedProps &= ~AppearancePropFlags.BackColor;
                        }
                    }

                    if (0 != (requestedProps & AppearancePropFlags.BackColor2))
                    {
                        if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor2))
                        {
                            appearance.BackColor2 = Outlook2003Colors.GetTodayHeaderBackColor2(SystemColors.Control);
                            requestedProps &= ~AppearancePropFlags.BackColor2;
                        }
                    }

                    if (0 != (requestedProps & AppearancePropFlags.BackGradientStyle))
                    {
                        if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle))
                        {
                            appearance.BackGradientStyle = GradientStyle.Vertical;
                            requestedProps &= ~AppearancePropFlags.BackGradientStyle;
                        }
                    }
                }
			}

			// DateTime.MinValue skips the per-date lookup. The year and month are checked for
			// existence before they are read and a null day look is tolerated, so a date with no
			// custom look adds nothing.
			DateTime now = date;
			if ( now != DateTime.MinValue )
			{
				int year = now.Year;
				int month = now.Month;
				int day = now.Day;
				
				if ( this.CalendarLook.YearExists( year ) )
				{
					YearLook yL = this.CalendarLook.GetYearLook( year );
					
					if ( yL.MonthsOfYear.Exists( month ) )
					{
						MonthLook mL = yL.MonthsOfYear[month];
						DayLook dl = mL.DaysOfMonth.GetDayLook( day, false );

						if ( dl != null && dl.HasHeaderAppearance ) 
						{
							dl.HeaderAppearance.MergeData( ref appearance, ref requestedProps );
						}
					}
				}
			}

			if (this.CalendarLook.HasDayHeaderAppearance)
                this.CalendarLook.DayHeaderAppearance.MergeData  ( ref appearance, ref requestedProps);

			// This back color default runs before the control's Appearance is merged, so the
			// control's back color never reaches a day header.
			if ( 0 != ( requestedProps & AppearancePropFlags.BackColor ) )
			{
				if ( ! appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
				{
					appearance.BackColor = SystemColors.Control;
					requestedProps &= ~( AppearancePropFlags.BackColor   );
				}
			}

            if (0 != (requestedProps & AppearancePropFlags.BackColorAlpha))
            {
                if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColorAlpha))
                {
                    appearance.BackColorAlpha = Infragistics.Win.Alpha.Opaque;

                    requestedProps &= ~AppearancePropFlags.BackColorAlpha;
                }
            }

			if( 0 != ( requestedProps & AppearancePropFlags.BackGradientStyle ) )
			{
				if( ! appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle  ) )
				{
					appearance.BackGradientStyle = Infragistics.Win.GradientStyle.None;
					requestedProps &= ~( AppearancePropFlags.BackGradientStyle );
				}
			}

			// we don't really support this anymore 
			if( 0 != ( requestedProps & AppearancePropFlags.UseOsThemes ) )
			{
				requestedProps &= ~( AppearancePropFlags.UseOsThemes );
			}

			if ( this.HasAppearance )
			{
				this.Appearance.MergeData( ref appearance, ref requestedProps );
			}
			

			// Bold depends on grouping: OwnerWithinDate defaults the day header to bold,
			// DateWithinOwner clears the FontBold flag so bold stays unresolved on return, and any
			// other grouping style leaves the flag for the caller. This runs after the control's
			// Appearance, so a bold value set there is kept.
			if ( this.groupingStyle == UltraWinSchedule.DayViewGroupingStyle.OwnerWithinDate )
			{
				if ( 0 != ( requestedProps & AppearancePropFlags.FontBold ) )
				{
					if ( ! appearance.HasPropertyBeenSet(AppearancePropFlags.FontBold) )
					{
						appearance.FontData.Bold = Infragistics.Win.DefaultableBoolean.True;
						requestedProps	&=	~(AppearancePropFlags.FontBold );
					}
				}
			}
			else if (this.groupingStyle == UltraWinSchedule.DayViewGroupingStyle.DateWithinOwner)
			{
				requestedProps	&=	~(AppearancePropFlags.FontBold );
			}

			// The remaining defaults run after the control's Appearance, so the control can set
			// text alignment, fore color, border color and font for day headers; only what it
			// leaves unset receives these values.
			if ( 0 != ( requestedProps & AppearancePropFlags.TextHAlign ) )
			{
				if ( ! appearance.HasPropertyBeenSet(AppearancePropFlags.TextHAlign) )
				{
					appearance.TextHAlign	=	Infragistics.Win.HAlign.Center;
					requestedProps			&=	~( AppearancePropFlags.TextHAlign   );
				}
			}

			if ( 0 != ( requestedProps & AppearancePropFlags.TextVAlign ) )
			{
				if ( ! appearance.HasPropertyBeenSet(AppearancePropFlags.TextVAlign) )
				{
					appearance.TextVAlign	=	Infragistics.Win.VAlign.Middle;
					requestedProps			&=	~( AppearancePropFlags.TextVAlign   );
				}
			}
           

            if (0 != (requestedProps & AppearancePropFlags.ForeColor))
            {
                if (!appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor))
                {
                    appearance.ForeColor = SystemColors.ControlText;
                    requestedProps &= ~AppearancePropFlags.ForeColor;
                }

            }

            if ( 0 != ( requestedProps & AppearancePropFlags.BackColor ) )
            {
                if ( ! appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor) )
                {
                    appearance.BackColor = SystemColors.Control;
                    requestedProps &= ~( AppearancePropFlags.BackColor   );
                }
            }

            if ( 0 != ( requestedProps & AppearancePropFlags.BorderColor ) )
            {
                if ( ! appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor) )
                {
                    appearance.BorderColor = SystemColors.ControlDark;
                    requestedProps &= ~( AppearancePropFlags.BorderColor   );
                }
            }

            if (0 != (requestedProps & AppearancePropFlags.FontName))
            {
                if (!appearance.HasPropertyBeenSet(AppearancePropFlags.FontName))
                {
                    // Font name and size fall back to the day header element's constants.
                    appearance.FontData.Name = DayHeaderUIElement.FONT_NAME;
                    requestedProps &= ~AppearancePropFlags.FontName;
                }
            }
            
            if (0 != (requestedProps & AppearancePropFlags.FontSizeInPoints))
            {
                if (!appearance.HasPropertyBeenSet(AppearancePropFlags.FontSizeInPoints))
                {
                    appearance.FontData.SizeInPoints = DayHeaderUIElement.FONT_SIZE;
                    requestedProps &= ~AppearancePropFlags.FontSizeInPoints;
                }
            }
		}

		/// <summary>
		/// Resolves an owner's header: the owner's own header appearance (skipped for a null
		/// owner), then the calendar-wide owner header appearance, then centered text and image
		/// defaults.
		/// </summary>
		internal void ResolveOwnerHeaderAppearance(Owner owner, ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			if ( owner != null && owner.HasHeaderAppearance )
				owner.HeaderAppearance.MergeData( ref appearance, ref requestedProps );

			if (this.CalendarLook.HasOwnerHeaderAppearance)
				this.CalendarLook.OwnerHeaderAppearance.MergeData( ref appearance, ref requestedProps );
			
			if ( 0 != ( requestedProps & AppearancePropFlags.TextHAlign ) )
			{
				if ( ! appearance.HasPropertyBeenSet(AppearancePropFlags.TextHAlign) )
				{
					appearance.TextHAlign	=	Infragistics.Win.HAlign.Center;
					requestedProps			&=	~( AppearancePropFlags.TextHAlign   );
				}
			}

			if ( 0 != ( requestedProps & AppearancePropFlags.TextVAlign ) )
			{
				if ( ! appearance.HasPropertyBeenSet(AppearancePropFlags.TextVAlign) )
				{
					appearance.TextVAlign	=	Infragistics.Win.VAlign.Middle;
					requestedProps			&=	~( AppearancePropFlags.TextVAlign   );
				}
			}

			if ( 0 != ( requestedProps & AppearancePropFlags.ImageHAlign ) )
			{
				if ( ! appearance.HasPropertyBeenSet(AppearancePropFlags.ImageHAlign) )
				{
					appearance.ImageHAlign	=	Infragistics.Win.HAlign.Center;
					requestedProps			&=	~( AppearancePropFlags.ImageHAlign   );
				}
			}

			if ( 0 != ( requestedProps & AppearancePropFlags.ImageVAlign ) )
			{
				if ( ! appearance.HasPropertyBeenSet(AppearancePropFlags.ImageVAlign) )
				{
					appearance.ImageVAlign	=	Infragistics.Win.VAlign.Middle;
					requestedProps			&=	~( AppearancePropFlags.ImageVAlign   );
				}
			}

			// Bold mirrors ResolveDayHeaderAppearance with the roles swapped: DateWithinOwner
			// defaults owner headers to bold and OwnerWithinDate clears the flag. Unlike the day
			// header, this step runs before the control's Appearance.
			if ( this.groupingStyle == UltraWinSchedule.DayViewGroupingStyle.DateWithinOwner )
			{
				if ( 0 != ( requestedProps & AppearancePropFlags.FontBold ) )
				{
					if ( ! appearance.HasPropertyBeenSet(AppearancePropFlags.FontBold) )
					{
						appearance.FontData.Bold = Infragistics.Win.DefaultableBoolean.True;
						requestedProps	&=	~(AppearancePropFlags.FontBold );
					}
				}
			}
			else if (this.groupingStyle == UltraWinSchedule.DayViewGroupingStyle.OwnerWithinDate)
			{
				requestedProps	&=	~(AppearancePropFlags.FontBold );
			}

			// The calendar-wide day header appearance also styles owner headers, after the
			// owner-specific sources. The masked flags are never restored, so when a day header
			// appearance exists, the control's Appearance merged later cannot supply image, cursor
			// or OS theme settings either.
			if ( this.CalendarLook.HasDayHeaderAppearance )
			{
				// Make the dayHeaderAppeatance keep anything
				// which has been laid down by the ownerHeader
				// (and the header elements it is being drawn into).
				//
				requestedProps	&=	~(   AppearancePropFlags.ImageHAlign
										| AppearancePropFlags.ImageVAlign
										| AppearancePropFlags.Image
										| AppearancePropFlags.Cursor
										| AppearancePropFlags.ImageBackgroundStyle
										| AppearancePropFlags.UseOsThemes
										| AppearancePropFlags.ImageBackgroundOrigin
										);

				this.CalendarLook.DayHeaderAppearance.MergeData  ( ref appearance, ref requestedProps);	
			}

			// The defaults from here mirror ResolveDayHeaderAppearance: back color, alpha and
			// gradient are fixed before the control's Appearance, while fore color, border and
			// font remain open to it.
			if ( 0 != ( requestedProps & AppearancePropFlags.BackColor ) )
			{
				if ( ! appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
				{
					appearance.BackColor = SystemColors.Control;
					requestedProps &= ~( AppearancePropFlags.BackColor   );
				}
			}

			if ( 0 != (requestedProps & AppearancePropFlags.BackColorAlpha))
			{
				if ( ! appearance.HasPropertyBeenSet(AppearancePropFlags.BackColorAlpha ) )
				{
					appearance.BackColorAlpha = Infragistics.Win.Alpha.Opaque;

					requestedProps &= ~(AppearancePropFlags.BackColorAlpha);
				}
			}

			if( 0 != ( requestedProps & AppearancePropFlags.BackGradientStyle ) )
			{
				if( ! appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle  ) )
				{
					appearance.BackGradientStyle = Infragistics.Win.GradientStyle.None;
					requestedProps &= ~( AppearancePropFlags.BackGradientStyle );
				}
			}

			// we don't really support this anymore 
			if( 0 != ( requestedProps & AppearancePropFlags.UseOsThemes ) )
			{
				requestedProps &= ~( AppearancePropFlags.UseOsThemes );
			}

			if ( this.HasAppearance )
			{
				this.Appearance.MergeData( ref appearance, ref requestedProps );
			}
			
            if (0 != (requestedProps & AppearancePropFlags.ForeColor))
            {
                if (!appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor))
                {
                    appearance.ForeColor = SystemColors.ControlText;
                    requestedProps &= ~AppearancePropFlags.ForeColor;
                }

            }

            if ( 0 != ( requestedProps & AppearancePropFlags.BackColor ) )
            {
                if ( ! appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor) )
                {
                    appearance.BackColor = SystemColors.Control;
                    requestedProps &= ~( AppearancePropFlags.BackColor   );
                }
            }

            if ( 0 != ( requestedProps & AppearancePropFlags.BorderColor ) )
            {
                if ( ! appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor) )
                {
                    appearance.BorderColor = SystemColors.ControlDark;
                    requestedProps &= ~( AppearancePropFlags.BorderColor   );
                }
            }

            if (0 != (requestedProps & AppearancePropFlags.FontName))
            {
                if (!appearance.HasPropertyBeenSet(AppearancePropFlags.FontName))
                {
                    appearance.FontData.Name = DayHeaderUIElement.FONT_NAME;
                    requestedProps &= ~AppearancePropFlags.FontName;
                }
            }
            
            if (0 != (requestedProps & AppearancePropFlags.FontSizeInPoints))
            {
                if (!appearance.HasPropertyBeenSet(AppearancePropFlags.FontSizeInPoints))
                {
                    appearance.FontData.SizeInPoints = DayHeaderUIElement.FONT_SIZE;
                    requestedProps &= ~AppearancePropFlags.FontSizeInPoints;
                }
            }
		}
        #endregion Private Methods

        #region Internal Properties

        /// <summary>
        /// True only when the view groups by owner and an active owner exists whose Locked flag is
        /// set; NoGrouping or a null ActiveOwner yields false.
        /// </summary>
        internal bool ActiveOwnerLocked
        {
            get
            {
                bool lockValue = true;
                if (this.groupingStyle == DayViewGroupingStyle.NoGrouping)
                    return false;

                Infragistics.Win.UltraWinSchedule.Owner owner = this.ActiveOwner;
                if ( owner != null )
                    return owner.Locked == lockValue;
                else
                    return false;
            }
        }

        internal Appointment AutoCreatedAppointment
		{
			get
			{
				return this.autoCreatedAppointment;
			}
		}
        
		/// <summary>
		/// Every read runs ConfigureColumnGroupScrollBar first, so the returned scroll bar reflects
		/// the layout at the time of the read.
		/// </summary>
		internal ScrollBarInfo ColumnGroupScrollBar
		{
			get
			{
				this.ConfigureColumnGroupScrollBar();

				return this.columnGroupScrollBar;
			}
		}

		/// <summary>
		/// The getter validates the stored positions before returning one. The setter clamps into
		/// 0..LargestColumnScrollPosition: with a largest position of 6, setting 9 stores 6 and
		/// setting -2 stores 0. When the clamped value equals the current position, nothing happens
		/// and no events fire.
		/// </summary>
		internal int ColumnScrollPosition
		{
			get
			{
				this.VerifyColumnGroupScrollPositions();

				return this.columnScrollPosition;
			}
			set
			{
				int newValue;

				int largestColumnScrollPosition = this.LargestColumnScrollPosition;

				if ( value < 0 )
					newValue = 0;
				else if ( value > largestColumnScrollPosition )
					newValue = largestColumnScrollPosition;
				else
					newValue = value;

				if ( newValue != this.columnScrollPosition )
				{
					// Example: 20 logical columns in 2 groups gives 10 per group (integer
					// division); with the group scroll position at 1, a new column position of 3
					// maps to logical column 13. The date and owner reported in both scroll events
					// come from this adjusted index, while the stored position stays 3.
					int logicalColumnIndex = newValue;
					int logicalGroupCount = this.LogicalGroupCount;

					// if there are more than one groups and rows are not going 
					// to be scrolled across groups the logical column index all
					// be greater than the columns per group if groups starting 
					// at the second one are scrolled to. Therefore we need to
					// adjust it
					//
					if ( logicalGroupCount > 1 && 
						this.ColumnScrollingResolved != DayViewColumnScrolling.ColumnsAcrossGroups  )
					{
						int groupScrollPos = this.GroupScrollPosition;
						if ( groupScrollPos > 0 )
						{
							int colsPerGroup = this.LogicalColumnCount / logicalGroupCount;
							logicalColumnIndex += colsPerGroup * groupScrollPos;
						}
					}

					DateTime date = this.GetDateAtLogicalColumn(logicalColumnIndex);
					Owner owner = this.GetOwnerAtLogicalColumn(logicalColumnIndex);

					// Fire the BeforeDayViewScroll event
					//
					BeforeDayViewScrollEventArgs beforeDayViewScrollEventArgs
						= new BeforeDayViewScrollEventArgs(date, owner, DayViewScrollType.Column);

					// Only fire the event if the processing of this setter
					// was NOT initiated by a saved file being loaded
					if (!this.initializing)
					{
						this.FireEvent(DayViewEventIds.BeforeScroll, beforeDayViewScrollEventArgs);
					}

					// While initializing, no events fire and the position is applied regardless of
					// Cancel; otherwise a handler that sets Cancel leaves the position and layout
					// untouched and suppresses the after event.
					if (!beforeDayViewScrollEventArgs.Cancel || this.initializing)
					{
                        // Any in-place appointment edit is ended, with false passed, before the
                        // new position is stored.
                        this.InPlaceApptEditManager.EndCurrentEdit(false);

						this.columnScrollPosition = newValue;

						// Resetting the scroll bar metrics, dirtying the child elements and
						// invalidating make the next paint rebuild the layout for the new
						// position.
						this.ResetColumnGroupScrollbarMetrics();

						// force the element to recalculate its size
						//
						this.ControlUIElement.DirtyChildElements(false);
						this.ControlUIElement.Invalidate(true);
						
						// Only fire the event if the processing of this setter
						// was NOT initiated by a saved file being loaded
						if (!this.initializing)
						{
							// Fire the AfterDayViewScroll event
							//
							AfterDayViewScrollEventArgs afterDayViewScrollEventArgs = new AfterDayViewScrollEventArgs(date, owner, DayViewScrollType.Column);
							this.FireEvent(DayViewEventIds.AfterScroll, afterDayViewScrollEventArgs);
						}
					}
				}
			}
		}

        /// <summary>
        /// Clamped into 0..LargestGroupScrollPosition in the same way as ColumnScrollPosition; a
        /// change raises Group-type scroll events, honors Cancel only outside initialization and
        /// ends in-place editing.
        /// </summary>
        internal int GroupScrollPosition
		{
			get
			{
				this.VerifyColumnGroupScrollPositions();

				return this.groupScrollPosition;
			}
			set
			{
				int newValue;
				int largestGroupScrollPosition = this.LargestGroupScrollPosition;

				if (value < 0)
					newValue = 0;
				else if (value > largestGroupScrollPosition)
					newValue = largestGroupScrollPosition;
				else
					newValue = value;

				if (newValue != this.groupScrollPosition)
				{
					// Adjust the index to get the column to the left of the
					// group being scrolled to
					//
					int colIndex = this.ColumnScrollPosition;
					// Example: 21 logical columns in 3 groups gives 7 per group; with the column
					// position at 1 and a new group position of 2, the events report the date and
					// owner at column 1 + 7 × 2 = 15. At group position 0 the column position is
					// used unchanged.
					if (newValue > 0)
					{
						int columnsPerGroup = this.LogicalColumnCount / this.LogicalGroupCount;
						colIndex += columnsPerGroup * newValue;
					}
					
					DateTime date = this.GetDateAtLogicalColumn(colIndex);
					Owner owner = this.GetOwnerAtLogicalColumn(colIndex);

					// Fire the BeforeDayViewScroll event
					//
					BeforeDayViewScrollEventArgs beforeDayViewScrollEventArgs 
						= new BeforeDayViewScrollEventArgs(date, owner, DayViewScrollType.Group);

					// Only fire the event if the processing of this setter
					// was NOT initiated by a saved file being loaded
					if (!this.initializing)
					{
						this.FireEvent(DayViewEventIds.BeforeScroll, beforeDayViewScrollEventArgs);
					}

					if(!beforeDayViewScrollEventArgs.Cancel || this.initializing)
					{
                        this.InPlaceApptEditManager.EndCurrentEdit(false);

						this.groupScrollPosition = newValue;

						this.ResetColumnGroupScrollbarMetrics();

						// force the element to recalculate its size
						//
						this.ControlUIElement.DirtyChildElements(false);
						this.ControlUIElement.Invalidate(true);

						// Only fire the event if the processing of this setter
						// was NOT initiated by a saved file being loaded
						if (!this.initializing)
						{
							// Fire the AfterDayViewScroll event
							//
							AfterDayViewScrollEventArgs afterDayViewScrollEventArgs = new AfterDayViewScrollEventArgs(date, owner, DayViewScrollType.Group);
							this.FireEvent(DayViewEventIds.AfterScroll, afterDayViewScrollEventArgs);
						}

					}
				}
			}
		}

		/// <summary>
		/// Zero when the column/group scroll bar is not needed; otherwise the system's standard
		/// horizontal scroll bar height.
		/// </summary>
		internal int ColumnGroupScrollBarHeight
		{
			get
			{
				if ( ! this.NeedColumnGroupScrollBar )
					return 0;

				return SystemInformation.HorizontalScrollBarHeight;
			}
		}

        /// <summary>
        /// Created on first access and then reused for the life of the control.
        /// </summary>
        internal TimeSlotDescriptorAreaMetrics TimeSlotDescriptorAreaMetrics
        {	
			get
			{
				if(null == this.timeSlotDescriptorAreaMetrics)
				{
					this.timeSlotDescriptorAreaMetrics = new TimeSlotDescriptorAreaMetrics(this);
				}

				return this.timeSlotDescriptorAreaMetrics;
			}
		}

        /// <summary>
        /// Only ColumnsAndGroupsSeparately and GroupScrollButtonsOnly show group scroll buttons;
        /// every other resolved mode returns false.
        /// </summary>
        internal bool HasGroupScrollButtons
		{
			get
			{
				switch ( this.ColumnScrollingResolved )
				{
					case DayViewColumnScrolling.ColumnsAndGroupsSeparately:
					case DayViewColumnScrolling.GroupScrollButtonsOnly:
						return true;
				}

				return false;
			}
		}

        /// <summary>
        /// Height of everything above the time slots: day header, all-day event area and owner
        /// header, plus leftover pixels. The leftover is chosen so the slot area below is a whole
        /// number of slots. A MinimumVisibleTimeSlotsResolved slot count takes priority, and the
        /// result is never below MinimumHeadingAreaHeight unless the three parts sum to zero.
        /// </summary>
        internal int HeadingAreaHeight
		{
			get
			{
				int returnValue = this.DayHeaderHeightMinimum;
				returnValue += this.AllDayEventManager.AllDayEventAreaHeight;
				returnValue += this.OwnerHeaderHeight;

				// A zero sum returns immediately, before the MinimumHeadingAreaHeight clamp.
				if(returnValue == 0)
					return 0;


				int visibleTimeSlotsHeight = this.ControlUIElement.RectInsideBorders.Height  - returnValue;

				int totalTimeSlotHeight = TotalTimeSlots * TimeSlotHeight;


				// When the control is taller than all of the day's slots together, the surplus is
				// added to the heading area and the slot area shrinks to exactly the total slot
				// height.
				if(visibleTimeSlotsHeight > totalTimeSlotHeight)
				{
					returnValue += visibleTimeSlotsHeight - totalTimeSlotHeight;

					visibleTimeSlotsHeight = totalTimeSlotHeight;
				}
				
				// Example for the branch below: slot height 20 and a minimum of 4 visible slots
				// gives 80. If heightAvailable is 45 and height is 105, the heading becomes 105 -
				// 80 + 45 = 70, leaving exactly 80 px for 4 slots. If height is only 70, the
				// heading becomes 70 % 20 + 45 = 55 and the slot area 60 px holds 3 whole slots.
				// This branch uses the default all-day area height, not the current one.
				int minVisibleTimeSlotsHeight = this.TimeSlotHeight 
					* this.MinimumVisibleTimeSlotsResolved;

				// If MinimumVisibleTimeSlotsResolved is 0 don't do anything
				//
				if (minVisibleTimeSlotsHeight > 0
                    // If there is space for minVisibleTimeSlotsHeight, don't
                    // shrink the time slots.
                    //
					&& visibleTimeSlotsHeight < minVisibleTimeSlotsHeight)
				{
					int heightAvailable = this.DayHeaderHeightMinimum  + DEFAULT_ALL_DAY_EVENT_AREA_HEIGHT;
					int height = this.ControlUIElement.RectInsideBorders.Height - heightAvailable;

					if(height <= minVisibleTimeSlotsHeight)
					{
						returnValue	=	height % this.TimeSlotHeight
									+	heightAvailable;
					}
					else
						returnValue	=	height - minVisibleTimeSlotsHeight 
									+	heightAvailable;
				}
				else
				{
					// With no minimum at stake, the partial-slot remainder moves into the heading.
					// Example: heading 60, slot height 20 and 445 px of slot space gives 445 % 20
					// = 5, so the heading becomes 65 and 440 px hold 22 whole slots. If less than
					// one slot fits, all of that space goes to the heading.
					if(visibleTimeSlotsHeight < this.TimeSlotHeight)
						returnValue += visibleTimeSlotsHeight;
					else
						returnValue += visibleTimeSlotsHeight % this.TimeSlotHeight;
				}
			
				if(returnValue < this.MinimumHeadingAreaHeight)
					return this.MinimumHeadingAreaHeight;
				else
					return returnValue;
				}
		}

        /// <summary>
        /// Integer division of 60 by the interval's numeric value; an interval whose value is 15
        /// gives 4 slots per descriptor, and one whose value is 30 gives 2.
        /// </summary>
        internal int TimeSlotsPerDescriptor
        {
            get
            {
                return 60 / (int)this.timeSlotInterval;
            }
        }

        /// <summary>
        /// Computes a font-based height only when marked dirty, caches it in
        /// calculatedTimeSlotHeight and then stretches it on every read to fill the visible
        /// rectangle. While the calculation is running, a re-entrant read skips it and returns the
        /// current timeSlotHeight.
        /// </summary>
        internal int TimeSlotHeight
        {
			get
            {
				// Only do the calculation if the height is dirty.
				if ( this.timeSlotHeightDirty && !this.inTimeSlotHeight_get )
				{
					// Avoid recursive calls to this property
					this.inTimeSlotHeight_get = true; 
					
					// Use the largest font size of the appointment appearance,
					// the control's appearance and the UI element default
					// to measure the time slot height
					float maxFontSize = AppointmentUIElement.FONT_SIZE;

					// The font size is the largest of the element default, the appointment
					// appearance size and the control's size; the name is taken from the first of
					// those two appearances that has one, falling back to the appointment
					// element's constant.
					string fontName = string.Empty;
					if ( this.CalendarLook.HasAppointmentAppearance )
					{
						if ( this.CalendarLook.AppointmentAppearance.FontData.SizeInPoints > maxFontSize )
							maxFontSize = this.CalendarLook.AppointmentAppearance.FontData.SizeInPoints;

						if ( fontName.Length == 0 && this.CalendarLook.AppointmentAppearance.FontData.Name != null )
							fontName = this.CalendarLook.AppointmentAppearance.FontData.Name;
					}
					if ( this.HasAppearance )
					{
						if ( this.Appearance.FontData.SizeInPoints > maxFontSize )
							maxFontSize = this.Appearance.FontData.SizeInPoints;

						if ( fontName.Length == 0 && this.Appearance.FontData.Name != null )
							fontName = this.Appearance.FontData.Name;
					}

					if ( fontName.Length == 0 )
						fontName = AppointmentUIElement.FONT_NAME;

					AppearanceData appearance = new AppearanceData();
					Size size;
					
					try
					{
						using ( Font font = new Font( fontName, maxFontSize ) )
						{
							// Measuring "Wy" covers both a capital's ascent and a descender, so
							// the height fits any line of appointment text.
							size = this.MeasureString( appearance, font, "Wy" );
						}
					}
						// If the font cannot be created, fall back on Tahoma.
					catch
					{
						// If creating the chosen font throws, the same size is measured with
						// Tahoma instead.
						using ( Font font = new Font( "Tahoma", maxFontSize ) )
						{
							size = this.MeasureString( appearance, font, "Wy" );
						}
					}

					// Five pixels of padding are added to the measured text height.
					this.timeSlotHeight = size.Height + 5;
					int tempTimeSlotHeight = this.timeSlotHeight;
					
					// When the descriptor column is shown, the slots making up one descriptor must
					// together fit an hour label plus 4 px. Example: measured 13 + 5 = 18 with 2
					// slots per descriptor gives 36; an hour label 40 high needs 44, so each slot
					// becomes 44 / 2 = 22.
					if ( this.HideTimeSlotDescriptorArea == false )
					{
						if ( this.TimeSlotDescriptorAreaMetrics.HourSize.Height + 4 > tempTimeSlotHeight * this.TimeSlotsPerDescriptor )
							this.timeSlotHeight = ( this.TimeSlotDescriptorAreaMetrics.HourSize.Height + 4 ) / this.TimeSlotsPerDescriptor;
						else
							this.timeSlotHeight = tempTimeSlotHeight;
					}

					// Mark the height as clean and reset the recursive flag
					this.timeSlotHeightDirty = false;
					// Clearing the guard only after the calculation means a nested read during
					// measuring returns the stale value instead of recursing.
					this.inTimeSlotHeight_get = false;

					// Save the calculated height to a member variable
					this.calculatedTimeSlotHeight = this.timeSlotHeight;
				}
				
				// Adjust the TimeSlotHeight according to the visible rect size.
				if( this.UIElement != null )
				{
					// Heading height excluding the leftover pixels that HeadingAreaHeight adds.
					int allDayHeightWithoutEvents = 
						DayHeaderHeightMinimum + 
						this.AllDayEventManager.AllDayEventAreaHeight  +
						this.OwnerHeaderHeight;

					int dayViewHeight = TotalTimeSlots * this.calculatedTimeSlotHeight + allDayHeightWithoutEvents;
					int visRectHeight = this.UIElement.RectInsideBorders.Height;

					// If all slots at the measured height fit with room to spare, the slots are
					// stretched to share the space. Example: 600 px visible, 60 px of headings and
					// 48 slots gives (600 - 60) / 48 = 11 px each, never less than 1.
					if ( dayViewHeight < visRectHeight )
						this.timeSlotHeight = System.Math.Max(1, (visRectHeight - allDayHeightWithoutEvents)/TotalTimeSlots);

					// Whatever the stretch or font measure produced, the result is raised to
					// minimumTimeSlotHeight if smaller.
					if ( this.timeSlotHeight < this.minimumTimeSlotHeight )
						this.timeSlotHeight = this.minimumTimeSlotHeight;
				}

					return this.timeSlotHeight;
			}
		}

		/// <summary>
		/// Height of one descriptor row, e.g. 4 slots of 20 px give 80.
		/// </summary>
		internal int TimeSlotDescriptorHeight
		{
			get
			{
				return this.TimeSlotHeight * this.TimeSlotsPerDescriptor;
			}
		}

		/// <summary>
		/// 24 descriptors per day, one per hour: 4 slots per descriptor give 96 slots.
		/// </summary>
		internal int TotalTimeSlots
		{
			get
			{
				return this.TimeSlotsPerDescriptor * 24;
			}
		}

        #endregion Internal Properties
    }

	#endregion UltraDayView Class
}
