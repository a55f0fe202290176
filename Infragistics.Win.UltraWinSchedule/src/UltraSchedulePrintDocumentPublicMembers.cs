using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing.Printing;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.Printing;
using Infragistics.Win.UltraWinSchedule;
using Infragistics.Win.UltraWinSchedule.Printing;

namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>
	/// Provides events and properties for modifying the Ultra Calendar's printing settings.
	/// </summary>
	public partial class UltraSchedulePrintDocument : UltraPrintDocument
	{
		#region Type Converters

		/// <summary>
		/// Designer converter for StartTime and EndTime. It offers half-hour choices, and it parses
		/// short-time text in which midnight means zero for StartTime but a full day for EndTime.
		/// </summary>
		internal class StartEndTimeTypeConverter : TimeSpanConverter
		{
			public override bool GetStandardValuesSupported( ITypeDescriptorContext context )
			{
				return true;
			}

			public override StandardValuesCollection GetStandardValues( ITypeDescriptorContext context )
			{
				// The list is bounded by the other property's value, so the start choices never
				// pass the end and the end choices never precede the start.
				ArrayList times = new ArrayList();

				TimeSpan start = TimeSpan.Zero;
				TimeSpan end = new TimeSpan( 1, 0, 0, 0 );

				UltraSchedulePrintDocument printDocument = context == null ? null : context.Instance as UltraSchedulePrintDocument;
				

				if ( printDocument != null )
				{
					PropertyDescriptor csd = TypeDescriptor.GetProperties( printDocument )["StartTime"];
					PropertyDescriptor ced = TypeDescriptor.GetProperties( printDocument )["EndTime"];

					// Editing StartTime. The list stops at the set EndTime, capped at 23:30 so the
					// start always leaves room for one half-hour slot.
					if ( csd.Equals( context.PropertyDescriptor ) )
					{
						if ( ced.ShouldSerializeValue( printDocument ) )
							end = printDocument.EndTime;

						if ( end > new TimeSpan( 23, 30, 00 ) )
							end = new TimeSpan( 23, 30, 00 );
					}
					else if ( ced.Equals( context.PropertyDescriptor ) )
					{
						// Editing EndTime. The list begins at the set StartTime, raised to 00:30
						// so the end always falls at least one slot after midnight.
						if ( csd.ShouldSerializeValue( printDocument ) )
							start = printDocument.StartTime;

						if ( start < new TimeSpan( 0, 30, 00 ) )
							start = new TimeSpan( 0, 30, 00 );
					}
				}

				TimeSpan time = start;

				while ( time <= end )
				{
					// Only values on a half-hour boundary are listed. For example, a start of
					// 09:10 is not offered itself.
					if ( ( time.TotalMinutes % 30 ) == 0 )
						times.Add( this.ConvertToString( context, null, time ) );

					// An off-boundary start is snapped forward to the next half-hour boundary,
					// so 09:10 gives 09:30.
					if ( ( time.TotalMinutes % 30 ) == 0 )
						time = time.Add( new TimeSpan( 0, 30, 0 ) );
					else
						time = new TimeSpan( 0, ( (int)time.TotalMinutes / 30 + 1 ) * 30, 0 );
				}

				return new StandardValuesCollection( times );
			}

			public override object ConvertFrom( ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value )
			{
				// Parsing uses the culture's short-time pattern "t", for example "8:30 PM" in
				// en-US. Text that fails to parse falls through to TimeSpanConverter, so
				// "08:30:00" still works.
				if ( value is string )
				{
					// An empty string is intended to mean 0, which becomes 12:00am.
					if (((string)value).Length == 0)
						return TimeSpan.Zero;

					try
					{
						DateTime dt = DateTime.ParseExact( (string)value, "t", culture, System.Globalization.DateTimeStyles.NoCurrentDateDefault );

						// Zero ticks means the text was midnight. NoCurrentDateDefault leaves the
						// date at 0001-01-01, so only midnight gives zero ticks.
						if ( dt.Ticks == 0 )
						{
							if ( context != null && context.PropertyDescriptor != null && context.PropertyDescriptor.Name == "EndTime" )
							{
								// For EndTime, midnight is read as the end of the day (24:00). The
								// EndTime setter then rejects it, because ValidateTime caps at
								// 23:59.
								return new TimeSpan( 1, 0, 0, 0 );
							}

							return TimeSpan.Zero;
						}

						return dt.TimeOfDay;
					}
					catch ( Exception )
					{
					}
				}

				return base.ConvertFrom( context, culture, value );
			}

			public override object ConvertTo( ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType )
			{
				if ( destinationType == typeof( System.String ) && value is System.TimeSpan )
				{
					TimeSpan timeSpan = (TimeSpan)value;
					// The span is added to today's date only so it can be formatted with the
					// culture's short-time pattern. For example, 13:30 becomes "1:30 PM" in en-US.
					DateTime dt = DateTime.Today;
					dt = dt.AddTicks(timeSpan.Ticks);

					return dt.ToString( "t" );
				}
				else if ( destinationType == typeof( System.String ) && value is String )
				{
					// String-to-string conversion round-trips through ConvertFrom so that the text
					// is normalised to TimeSpan.ToString form.
					object time = this.ConvertFrom( context, culture, value );

					if ( time != null )
						return time.ToString();
				}

				return base.ConvertTo( context, culture, value, destinationType );
			}
		}


		#endregion // Type Converters

		#region UltraSchedulePrintDocument Members

		/// <summary>
		/// Returns or sets the UltraCalendarInfo which is to be printed; 
		/// will create a rudimentary UltraCalendarInfo if not previously created.
		/// </summary>
		[LocalizedDescription("LD_UltraSchedulePrintDocument_P_CalendarInfo")]
		[LocalizedCategory("LC_Data")]
		[TypeConverter(typeof(ReferenceConverter))]
		[DefaultValue( (string)null ) ]
		public UltraCalendarInfo CalendarInfo
		{
			get
			{
				// Lazily adopts an UltraCalendarInfo already in the internal container. If none is
				// there, it creates one and adds it, so the container owns it and Dispose releases
				// it.
				if ( this.calendarInfo == null )
				{
					if ( this.componentContainer != null )
					{
						// If several calendar infos are present, the loop keeps the last one
						// found.
						foreach ( object obj in componentContainer.Components )
						{
							if ( obj is UltraCalendarInfo )
							{
								this.calendarInfo = obj as UltraCalendarInfo;
							}
						}
					}

					if ( this.calendarInfo == null )
					{
						this.calendarInfo = new UltraCalendarInfo( this );

						this.ComponentContainer.Add( this.calendarInfo );
					}
					
				}

				return this.calendarInfo;
			}
			set
			{
				if ( this.calendarInfo == value )
					return;

				// Checked after the equality test, so assigning the current value during a print
				// does not throw.
				this.VerifyNotInPrint( "CalendarInfo" );

				// Only an instance owned by the internal container is removed and disposed. An
				// instance supplied from outside is never placed in the container, so it is left
				// alone.
				if ( calendarInfo!= null && componentContainer != null )
				{
					foreach ( IComponent component in componentContainer.Components )
					{
						if( component is UltraCalendarInfo )
						{
							componentContainer.Remove( component );
							component.Dispose();
							break;
						}
					}
				}

				this.calendarInfo = value;
				
				this.NotifyPropChange( PropertyIds.CalendarInfo );
			}
		}


		/// <summary>
		/// Returns or sets the UltraCalendarLook which is to use in printing the calendar; 
		/// will create a new default look if not previously set.
		/// </summary>
		[TypeConverter(typeof(ReferenceConverter))]
		[LocalizedDescription("LD_UltraSchedulePrintDocument_P_CalendarLook")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue( (string)null ) ]
		public UltraCalendarLook CalendarLook
		{
			get
			{
				// Same lazy pattern as CalendarInfo. The look created here is owned by the
				// internal container.
				if ( this.calendarLook == null )
				{
					if ( this.componentContainer != null )
					{
						foreach ( object obj in componentContainer.Components )
						{
							if ( obj is UltraCalendarLook )
							{
								this.calendarLook = obj as UltraCalendarLook;
							}
						}
					}

					if ( this.calendarLook == null )
					{
						this.calendarLook = new UltraCalendarLook( this );

						this.ComponentContainer.Add( this.calendarLook );
					}
				}

				return this.calendarLook;
			}
			set
			{
				if ( this.calendarLook == value )
					return;

				// The guard tests calendarInfo, not calendarLook, so whether an owned look is
				// removed depends on whether a calendar info is set. Unlike CalendarInfo, this
				// setter has no in-print check.
				if ( calendarInfo != null && componentContainer != null )
				{
					foreach ( IComponent component in componentContainer.Components )
					{
						if( component is UltraCalendarLook )
						{
							componentContainer.Remove( component );
							component.Dispose();
							break;
						}
					}
				}

				this.calendarLook = value;

				this.NotifyPropChange( PropertyIds.CalendarLook );
			}
		}

		/// <summary>
		/// Returns or sets the draw filter passed on to the controls used for printing.
		/// </summary>
		[DefaultValue( (string)null ) ]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[Browsable( false ) ]
		public IUIElementDrawFilter DrawFilter
		{
			get
			{
				return this.drawFilter;
			}
			set
			{
				if ( value == this.drawFilter )
					return;

				this.drawFilter = value;

				this.NotifyPropChange( PropertyIds.DrawFilter );
			}
		}

		/// <summary>
		/// Returns or sets the creation filter passed on to the controls used for printing.
		/// </summary>
		[Browsable( false ) ]
		[DefaultValue( (string)null ) ]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public IUIElementCreationFilter CreationFilter
		{
			get
			{
				return this.creationFilter;
			}
			set
			{
				if ( value == this.creationFilter )
					return;

				this.creationFilter = value;

				this.NotifyPropChange( PropertyIds.CreationFilter );
			}
		}

		/// <summary>
		/// Returns or sets whether Sat/Sun should be ignored when printing, and instead Mon/Fri 
		/// should share the same column; will affect all calendar print styles *except* 
		/// 'Monthly.FiveDayWeek'.
		/// </summary>
		[LocalizedDescription("LD_UltraSchedulePrintDocument_P_CompressWeekends")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue( DefaultableBoolean.Default ) ]
		public DefaultableBoolean CompressWeekends
		{
			get
			{
				return this.compressWeekends;
			}
			set
			{
				if ( value == this.compressWeekends )
					return;

				this.VerifyNotInPrint( "CompressWeekends" );
				VerifyEnumPropertyIsValid( typeof( DefaultableBoolean ), (int)value );
				this.compressWeekends = value;

				this.NotifyPropChange( PropertyIds.CompressWeekends );
			}
		}

		/// <summary>
		/// Returns/sets whether the selected dates in the Scheduler will be printed, or the full date range of the Scheduler.
		/// </summary>
		[LocalizedDescription("LD_UltraSchedulePrintDocument_P_PrintRange")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue( PrintRangeDefault ) ]
		public SchedulePrintRange PrintRange
		{
			get
			{
				return this.printRange;
			}
			set
			{
				if ( value == this.printRange )
					return;

				this.VerifyNotInPrint( "PrintRange" );
				VerifyEnumPropertyIsValid( typeof( SchedulePrintRange ), (int)value );
				this.printRange = value;
				
				this.NotifyPropChange( PropertyIds.PrintRange );
			}
		}

		/// <summary>
		/// Returns/sets the DateTime from which the printed range will commence
		/// </summary>
		[RefreshProperties( RefreshProperties.Repaint ) ]
		[LocalizedDescription("LD_UltraSchedulePrintDocument_P_StartDate")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(typeof(DateTime), "") ]
		public DateTime StartDate
		{
			get
			{
				// An unset start falls back to EndDate, which makes a single-date range when only
				// the end is given.
				if ( this.startDate == DateTime.MinValue )
					return this.endDate;

				return this.startDate;
			}
			set
			{
				if ( value == this.startDate )
					return;

				this.VerifyNotInPrint( "StartDate" );
				this.startDate = value;

				this.NotifyPropChange( PropertyIds.StartDate );
			}
		}

		/// <summary>
		/// Returns/sets the DateTime at which the printed range will cease
		/// </summary>
		[RefreshProperties( RefreshProperties.Repaint ) ]
		[LocalizedDescription("LD_UltraSchedulePrintDocument_P_EndDate")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(typeof(DateTime), "") ]
		public DateTime EndDate
		{
			get
			{		
				// When the end is before the start, the end reads as the start, so the range is
				// never reported as negative. If both are unset, both read as DateTime.MinValue.
				if ( this.endDate < this.startDate )
					return this.startDate;

				return this.endDate;
			}
			set
			{
				if ( value == this.endDate )
					return;

				this.VerifyNotInPrint( "EndDate" );
				this.endDate = value;

				this.NotifyPropChange( PropertyIds.EndDate );
			}
		}

		/// <summary>
		/// Returns/sets the time span between midnight and the start time; 
		/// will emit times between 00:00 and 23:30 when using the combo editor.
		/// </summary>
		[TypeConverter(typeof(UltraSchedulePrintDocument.StartEndTimeTypeConverter))]
		[LocalizedDescription("LD_UltraSchedulePrintDocument_P_StartTime")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(typeof(TimeSpan), "00:00:00") ]
		[RefreshProperties( RefreshProperties.Repaint ) ]
		public TimeSpan StartTime
		{
			get
			{
				return this.startTime;
			}
			set
			{
				if ( value == this.startTime )
					return;

				this.VerifyNotInPrint( "StartTime" );

				// Only 00:00 through 23:59 is accepted. Anything else throws
				// ArgumentOutOfRangeException before the field changes.
				ValidateTime( value );
				this.startTime = value;

				this.NotifyPropChange( PropertyIds.StartTime );
			}
		}

		/// <summary>
		/// Returns/sets the time span between midnight and the end time;
		/// will emit times between 12:00am and 23:30 when using the combo editor
		/// </summary>
		[TypeConverter(typeof(UltraSchedulePrintDocument.StartEndTimeTypeConverter))]
		[LocalizedDescription("LD_UltraSchedulePrintDocument_P_EndTime")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(typeof(TimeSpan), "00:00:00") ]
		[RefreshProperties( RefreshProperties.Repaint ) ]
		public TimeSpan EndTime
		{
			get
			{
				// Assume initial printing state.. 
				// no start time nor end time specified.
				// Therefore, just take the day in total.
				// 
				if ( this.endTime < this.startTime )
					return this.startTime;

				return this.endTime;
			}
			set
			{
				if ( value == this.endTime )
					return;

				this.VerifyNotInPrint( "EndTime" );

				ValidateTime( value );
				this.endTime = value;

				this.NotifyPropChange( PropertyIds.EndTime );
			}
		}

		/// <summary>
		/// Returns/sets the UltraDayView to use when printing a day.
		/// </summary>
		[DefaultValue( (string)null ) ]
		[LocalizedDescription("LD_UltraSchedulePrintDocument_P_TemplateDayView")]
		[LocalizedCategory("LC_Appearance")]
		[TypeConverter(typeof(ReferenceConverter))]
		public UltraDayView TemplateDayView
		{
			get
			{
				return this.templateDayView;
			}
			set
			{
				if ( this.templateDayView == value )
					return;

				this.VerifyNotInPrint( "TemplateDayView" );
				this.templateDayView = value;

				this.NotifyPropChange( PropertyIds.TemplateDayView );
			}
		}

		/// <summary>
		/// Returns/sets the UltraMonthViewMulti to use when printing a month and when UltraMonthViewSingle.DateHeaderDisplayStyle is set to False;
		/// </summary>
		/// <remarks>
		/// <para class="body">The UltraMonthViewMulti to use when printing the date headers for daily prints; 
		/// this property should be set when PrintStyle is set to Daily and UltraMonthViewSingle.DateHeaderDisplayStyle is True.</para>
		/// </remarks>
		[LocalizedDescription("LD_UltraSchedulePrintDocument_P_TemplateMonthViewMulti")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue( (string)null ) ]
		[TypeConverter(typeof(ReferenceConverter))]
		public UltraMonthViewMulti TemplateMonthViewMulti
		{
			get
			{
				return this.templateMonthViewMulti;
			}
			set
			{
				if ( this.templateMonthViewMulti == value )
					return;

				this.VerifyNotInPrint( "TemplateMonthViewMulti" );
				this.templateMonthViewMulti = value;

				this.NotifyPropChange( PropertyIds.TemplateMonthViewMulti );
			}
		}

		/// <summary>
		/// Returns/sets the UltraWeekView to use when printing a week.
		/// </summary>
		[TypeConverter(typeof(ReferenceConverter))]
		[LocalizedDescription("LD_UltraSchedulePrintDocument_P_TemplateWeekView")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue( (string)null ) ]
		public UltraWeekView TemplateWeekView
		{
			get
			{
				return this.templateWeekView;
			}
			set
			{
				if ( this.templateWeekView == value )
					return;

				this.VerifyNotInPrint( "TemplateWeekView" );
				this.templateWeekView = value;

				this.NotifyPropChange( PropertyIds.TemplateWeekView );
			}
		}

		/// <summary>
		/// Returns/sets the UltraMonthViewSingle to use when printing a month.
		/// </summary>
		[TypeConverter(typeof(ReferenceConverter))]
		[DefaultValue( (string)null ) ]
		[LocalizedDescription("LD_UltraSchedulePrintDocument_P_TemplateMonthViewSingle")]
		[LocalizedCategory("LC_Appearance")]
		public UltraMonthViewSingle TemplateMonthViewSingle
		{
			get
			{
				return this.templateMonthViewSingle;
			}
			set
			{
				if ( this.templateMonthViewSingle == value )
					return;

				this.VerifyNotInPrint( "TemplateMonthViewSingle" );
				this.templateMonthViewSingle = value;

				this.NotifyPropChange( PropertyIds.TemplateMonthViewSingle );
			}
		}

		/// <summary>
		/// Returns/sets the UltraMonthViewMulti to use when printing the date headers for daily prints.
		/// </summary>
		/// <remarks>
		/// <para  class="body">The UltraMonthViewMulti to use when printing the date headers for daily prints; 
		/// this property should be set when PrintStyle is set to Daily and UltraMonthViewSingle.DateHeaderDisplayStyle is True.</para>
		/// </remarks>
		[LocalizedDescription("LD_UltraSchedulePrintDocument_P_TemplateDateHeaderMonthViewMulti")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue( (string)null ) ]
		[TypeConverter(typeof(ReferenceConverter))]
		public UltraMonthViewMulti TemplateDateHeaderMonthViewMulti
		{
			get
			{
				return this.templateDateHeaderMonthViewMulti;
			}
			set
			{
				if ( this.templateDateHeaderMonthViewMulti == value )
					return;

				this.VerifyNotInPrint( "TemplateDateHeaderMonthViewMulti" );
				this.templateDateHeaderMonthViewMulti = value;

				this.NotifyPropChange( PropertyIds.TemplateDateHeaderMonthViewMulti );
			}
		}


		/// <summary>
		/// Returns or sets what will be printed on the left page when TriFold is set as the PrintStyle.
		/// </summary>
		[LocalizedDescription("LD_UltraSchedulePrintDocument_P_TriFoldStyleLeft")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue( TriFolderStyleLeftDefault ) ]
		public TriFoldSectionStyle TriFoldStyleLeft
		{
			get
			{
				return this.triFolderStyleLeft;
			}
			set
			{
				if ( triFolderStyleLeft == value )
					return;

				this.VerifyNotInPrint( "TriFoldStyleLeft" );
				VerifyEnumPropertyIsValid( typeof( TriFoldSectionStyle ), (int)value );
				this.triFolderStyleLeft = value;

				this.NotifyPropChange( PropertyIds.TriFoldStyleLeft );
			}
		}

		/// <summary>
		/// Returns or sets what will be printed on the center page when TriFold is set as the PrintStyle.
		/// </summary>
		[LocalizedDescription("LD_UltraSchedulePrintDocument_P_TriFoldStyleCenter")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue( TriFolderStyleCenterDefault ) ]
		public TriFoldSectionStyle TriFoldStyleCenter
		{
			get
			{
				return this.triFolderStyleCenter;
			}
			set
			{
				if ( triFolderStyleCenter == value )
					return;

				this.VerifyNotInPrint( "TriFoldStyleCenter" );
				VerifyEnumPropertyIsValid( typeof( TriFoldSectionStyle ), (int)value );
				this.triFolderStyleCenter = value;
				
				this.NotifyPropChange( PropertyIds.TriFoldStyleCenter );
			}
		}

		/// <summary>
		/// Returns or sets what will be printed on the right page when TriFold is set as the PrintStyle.
		/// </summary>
		[LocalizedDescription("LD_UltraSchedulePrintDocument_P_TriFoldStyleRight")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue( TriFolderStyleRightDefault ) ]
		public TriFoldSectionStyle TriFoldStyleRight
		{
			get
			{
				return this.triFolderStyleRight;
			}
			set
			{
				if ( triFolderStyleRight == value )
					return;

				this.VerifyNotInPrint( "TriFoldStyleRight" );
				VerifyEnumPropertyIsValid( typeof( TriFoldSectionStyle ), (int)value );
				this.triFolderStyleRight = value;

				this.NotifyPropChange( PropertyIds.TriFoldStyleRight );
			}
		}

		/// <summary>
		/// Returns or sets the layout style of the Calendar when using Weekly PrintStyle.
		/// </summary>
		[LocalizedDescription("LD_UltraSchedulePrintDocument_P_WeeklyLayoutStyle")]
		[LocalizedCategory("LC_Layout")]
		[DefaultValue( WeeklyLayoutStyleDefault ) ]
		public WeeklyLayoutStyle WeeklyLayoutStyle
		{
			get
			{
				return this.weeklyLayoutStyle;
			}
			set
			{
				if ( value == this.weeklyLayoutStyle )
					return;

				// Here enum validation runs before the in-print check, the reverse of most
				// setters. Either failure leaves the field unchanged.
				VerifyEnumPropertyIsValid( typeof( WeeklyLayoutStyle ), (int)value );
				this.VerifyNotInPrint( "WeeklyLayoutStyle" );
				this.weeklyLayoutStyle = value;

				this.NotifyPropChange( PropertyIds.WeeklyLayoutStyle );
			}
		}

		/// <summary>
		/// Returns or sets the layout style of the Calendar when using Monthly PrintStyle
		/// </summary>
		[LocalizedDescription("LD_UltraSchedulePrintDocument_P_MonthlyLayoutStyle")]
		[LocalizedCategory("LC_Layout")]
		[DefaultValue( MonthlyLayoutStyleDefault ) ]
		public MonthlyLayoutStyle MonthlyLayoutStyle
		{
			get
			{
				return this.monthlyLayoutStyle;
			}
			set
			{
				if ( value == this.monthlyLayoutStyle )
					return;

				VerifyEnumPropertyIsValid( typeof( MonthlyLayoutStyle ), (int)value );
				this.VerifyNotInPrint( "MonthlyLayoutStyle" );
				this.monthlyLayoutStyle = value;

				this.NotifyPropChange( PropertyIds.MonthlyLayoutStyle );
			}
		}

		/// <summary>
		/// Returns or sets which printing method will be used; 
		/// must be set to HandlePrintStyle to take advantage of this property.
		/// </summary>
		[LocalizedDescription("LD_UltraSchedulePrintDocument_P_PrintStyle")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue( PrintStyleDefault ) ]
		public SchedulePrintStyle PrintStyle
		{
			get
			{
				return this.printStyle;
			}
			set
			{
				if ( printStyle == value )
					return;

				this.VerifyNotInPrint( "PrintStyle" );
				VerifyEnumPropertyIsValid( typeof( SchedulePrintStyle ), (int)value );
				this.printStyle = value;

				this.NotifyPropChange( PropertyIds.PrintStyle );
			}
		}

		/// <summary>
		/// Gets/sets whether non-working days should be excluded from the printed range; 
		/// ignored when descendant is CustomPrinting.
		/// </summary>
		[LocalizedDescription("LD_UltraSchedulePrintDocument_P_ExcludeNonWorkingDays")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue( ExcludeNonWorkingDaysDefault ) ]
		public bool ExcludeNonWorkingDays
		{
			get
			{
				return this.excludeNonWorkingDays;
			}
			set
			{
				if ( value == this.excludeNonWorkingDays )
					return;

				this.VerifyNotInPrint( "ExcludeNonWorkingDays" );
				this.excludeNonWorkingDays = value;

				this.NotifyPropChange( PropertyIds.ExcludeNonWorkingDays );
			}
		}

		/// <summary>
		/// Returns or sets whether each page should include a blank notes area.
		/// </summary>
		[LocalizedDescription("LD_UltraSchedulePrintDocument_P_IncludeBlankNotesArea")]
		[LocalizedCategory("LC_Layout")]
		[DefaultValue( IncludeBlankNotesAreaDefault ) ]
		public bool IncludeBlankNotesArea
		{
			get
			{
				return this.includeBlankNotesArea;
			}
			set
			{
				if ( value == this.includeBlankNotesArea )
					return;

				this.VerifyNotInPrint( "IncludeBlankNotesArea" );
				this.includeBlankNotesArea = value;

				this.NotifyPropChange( PropertyIds.IncludeBlankNotesArea );
			}
		}

		/// <summary>
		/// Returns or sets whether each page should include a lined notes area.
		/// </summary>
		[LocalizedDescription("LD_UltraSchedulePrintDocument_P_IncludeLinedNotesArea")]
		[LocalizedCategory("LC_Layout")]
		[DefaultValue( IncludeLinedNotesAreaDefault ) ]
		public bool IncludeLinedNotesArea
		{
			get
			{
				return this.includeLinedNotesArea;
			}
			set
			{
				if ( value == this.includeLinedNotesArea )
					return;

				this.VerifyNotInPrint( "IncludeLinedNotesArea" );
				this.includeLinedNotesArea = value;

				this.NotifyPropChange( PropertyIds.IncludeLinedNotesArea );
			}
		}

		/// <summary>
		/// Returns or sets whether each page should include the calendar info notes area.
		/// </summary>
		[LocalizedDescription("LD_UltraSchedulePrintDocument_P_IncludeCalendarInfoNotesArea")]
		[LocalizedCategory("LC_Layout")]
		[DefaultValue( IncludeCalendarInfoNotesAreaDefault ) ]
		public bool IncludeCalendarInfoNotesArea
		{
			get
			{
				return this.includeCalendarInfoNotesArea;
			}
			set
			{
				if ( value == this.includeCalendarInfoNotesArea )
					return;

				this.VerifyNotInPrint( "IncludeCalendarInfoNotesArea" );
				this.includeCalendarInfoNotesArea = value;

				this.NotifyPropChange( PropertyIds.IncludeCalendarInfoNotesArea );
			}
		}

		/// <summary>
		/// Returns or sets whether date header areas forming part of the schedule will be displayed.
		/// </summary>
		/// <remarks>
		/// <para class="body">By default this property is true. Setting this to false will remove the Date header 
		/// display when printing.</para>
		/// </remarks>
		[LocalizedDescription("LD_UltraSchedulePrintDocument_P_IncludeDateHeaderArea")]
		[LocalizedCategory("LC_Layout")]
		[DefaultValue( IncludeDateHeaderAreaDefault ) ]
		public bool IncludeDateHeaderArea
		{
			get
			{
				return this.includeDateHeaderArea;
			}
			set
			{
				if ( value == this.includeDateHeaderArea )
					return;

				this.VerifyNotInPrint( "IncludeDateHeaderArea" );
				this.includeDateHeaderArea = value;

				this.NotifyPropChange( PropertyIds.IncludeDateHeaderArea );
			}
		}

		/// <summary>
		/// Returns or sets how column/page/row captions will be displayed.
		/// </summary>
		[LocalizedDescription("LD_UltraSchedulePrintDocument_P_DateHeaderCaptionStyle")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue( DateHeaderCaptionStyle.Default ) ]
		public DateHeaderCaptionStyle DateHeaderCaptionStyle
		{
			get
			{
				return this.dateHeaderCaptionStyle;
			}
			set
			{
				if ( value == this.dateHeaderCaptionStyle )
					return;

				// This setter, like CalendarDetailsBreakMode and MemoBreakMode, does not call
				// VerifyNotInPrint, so it can change during a print.
				VerifyEnumPropertyIsValid( typeof( DateHeaderCaptionStyle ), (int)value );

				this.dateHeaderCaptionStyle = value;

				this.NotifyPropChange( PropertyIds.DateHeaderCaptionStyle );
			}
		}

		/// <summary>
		/// Returns or sets how many pages a printed Day takes up, when the print style of the document is set to HandlePrintStyle.
		/// </summary>
		/// <remarks>
		/// <para  class="body">When printing a Day, you may choose to use either one or two pages. 
		/// Setting this property to '2' will enable one such choice.</para>
		/// </remarks>
		[LocalizedDescription("LD_UltraSchedulePrintDocument_P_MaximumPagesPerDay")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue( MaximumPagesMinValue ) ]
		public int MaximumPagesPerDay
		{
			get
			{
				return this.maximumPagesPerDay;
			}
			set
			{
				if ( value == this.maximumPagesPerDay )
					return;

				// Only 1 or 2 pages are allowed. The range check comes before the in-print check.
				if ( value < MaximumPagesMinValue || value > MaximumPagesMaxValue)
					throw new ArgumentOutOfRangeException( "value", value, string.Format( "The '{0}' property must be between '{1}' and '{2}'.", "MaximumPagesPerDay", MaximumPagesMinValue, MaximumPagesMaxValue ) );

				this.VerifyNotInPrint( "MaximumPagesPerDay" );
				this.maximumPagesPerDay = value;

				this.NotifyPropChange( PropertyIds.MaximumPagesPerDay );
			}
		}

		/// <summary>
		/// Returns or sets how many pages a printed Week takes up, when the print style of the document is set to HandlePrintStyle.
		/// </summary>
		/// <remarks>
		/// <para class="body">When printing a Week, you may choose to use either one or two pages. Setting this property
		/// to '2' will enable one such choice.</para>
		/// </remarks>
		[LocalizedDescription("LD_UltraSchedulePrintDocument_P_MaximumPagesPerWeek")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue( MaximumPagesMinValue ) ]
		public int MaximumPagesPerWeek
		{
			get
			{
				return this.maximumPagesPerWeek;
			}
			set
			{
				if ( value == this.maximumPagesPerWeek )
					return;

				if ( value<MaximumPagesMinValue||value>MaximumPagesMaxValue )
					throw new ArgumentOutOfRangeException( "value", value, string.Format( "The '{0}' property must be between '{1}' and '{2}'.", "MaximumPagesPerWeek", MaximumPagesMinValue, MaximumPagesMaxValue ) );

				this.VerifyNotInPrint( "MaximumPagesPerWeek" );
				this.maximumPagesPerWeek = value;

				this.NotifyPropChange( PropertyIds.MaximumPagesPerWeek );
			}
		}

		/// <summary>
		/// Returns or sets how many pages a printed Month takes up, when the print style of the document is set to HandlePrintStyle.
		/// </summary>
		/// <remarks>
		/// <para class="body">When printing a Month, you may choose to use either one or two pages. Setting this property
		/// to '2' will enable one such choice.</para>
		/// </remarks>
		[LocalizedDescription("LD_UltraSchedulePrintDocument_P_MaximumPagesPerMonth")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue( MaximumPagesMinValue ) ]
		public int MaximumPagesPerMonth
		{
			get
			{
				return this.maximumPagesPerMonth;
			}
			set
			{
				if ( value == this.maximumPagesPerMonth )
					return;

				if ( value<MaximumPagesMinValue||value>MaximumPagesMaxValue )
					throw new ArgumentOutOfRangeException( "value", value, string.Format( "The '{0}' property must be between '{1}' and '{2}'.", "MaximumPagesPerMonth", MaximumPagesMinValue, MaximumPagesMaxValue ) );

				this.VerifyNotInPrint( "MaximumPagesPerMonth" );
				this.maximumPagesPerMonth = value;

				this.NotifyPropChange( PropertyIds.MaximumPagesPerMonth );
			}
		}

		/// <summary>
		/// Returns or sets how the appointment details section will be divided 
		/// between multiple pages.
		/// </summary>
		[LocalizedDescription("LD_UltraSchedulePrintDocument_P_CalendarDetailsBreakMode")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue( CalendarDetailsBreakModeDefault ) ]
		public CalendarDetailsBreakMode CalendarDetailsBreakMode
		{
			get
			{
				return this.calendarDetailsBreakMode;
			}
			set
			{
				if ( value == this.calendarDetailsBreakMode )
					return;

				VerifyEnumPropertyIsValid( typeof( CalendarDetailsBreakMode ), (int)value );

				this.calendarDetailsBreakMode = value;

				this.NotifyPropChange( PropertyIds.CalendarDetailsBreakMode );
			}
		}

		/// <summary>
		/// Returns or sets the AppearanceBase for the portion of the page containing 
		/// the dates in the printed range.
		/// </summary>
		[LocalizedDescription("LD_UltraSchedulePrintDocument_P_DateHeaderAreaAppearance")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
		public AppearanceBase DateHeaderAreaAppearance
		{
			get
			{
				// Reading an appearance property creates its holder on demand. A holder that
				// exists does not by itself mean data was set; use the Has... property to check.
				if ( this.dateHeaderAreaAppearanceHolder == null )
					this.CreateAppearanceHolder( ref this.dateHeaderAreaAppearanceHolder );

				return this.dateHeaderAreaAppearanceHolder.Appearance;
			}
			set
			{
				// A change notification is raised even when SetAppearanceHolder made no change.
				this.SetAppearanceHolder( ref this.dateHeaderAreaAppearanceHolder, value );
				this.NotifyPropChange( PropertyIds.DateHeaderAreaAppearance );
			}
		}

		/// <summary>
		/// Specifies whether DateHeaderAreaAppearance property contains appearance data.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[Browsable( false) ]
		public bool HasDateHeaderAreaAppearance
		{
			get
			{
				// Test this before reading DateHeaderAreaAppearance, so that a read does not
				// create an empty holder just to check it.
				return this.dateHeaderAreaAppearanceHolder != null && this.dateHeaderAreaAppearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Used to check if the DateHeaderAreaAppearance has been set
		/// </summary>
		protected bool ShouldSerializeDateHeaderAreaAppearance()
		{
			return this.dateHeaderAreaAppearanceHolder != null && this.dateHeaderAreaAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the DateHeaderAreaAppearance
		/// </summary>
		public void ResetDateHeaderAreaAppearance()
		{
			if ( this.HasDateHeaderAreaAppearance == true )
			{
				this.dateHeaderAreaAppearanceHolder.Reset();
				this.NotifyPropChange( PropertyIds.DateHeaderAreaAppearance );
			}
		}

		/// <summary>
		/// Returns or sets the AppearanceBase for the portion of the page containing 
		/// the date headers in the printed range.
		/// </summary>
		[LocalizedDescription("LD_UltraSchedulePrintDocument_P_DateHeaderDayAppearance")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
		public AppearanceBase DateHeaderDayAppearance
		{
			get
			{
				if ( this.dateHeaderDayAppearanceHolder == null )
					this.CreateAppearanceHolder( ref this.dateHeaderDayAppearanceHolder );

				return this.dateHeaderDayAppearanceHolder.Appearance;
			}
			set
			{
				this.SetAppearanceHolder( ref this.dateHeaderDayAppearanceHolder, value );
				this.NotifyPropChange( PropertyIds.DateHeaderDayAppearance );
			}
		}

		/// <summary>
		/// Specifies whether DateHeaderDayAppearance property contains appearance data.
		/// </summary>
		[Browsable( false) ]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public bool HasDateHeaderDayAppearance
		{
			get
			{
				return this.dateHeaderDayAppearanceHolder != null && this.dateHeaderDayAppearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Used to check if the DateHeaderDayAppearance has been set
		/// </summary>
		protected bool ShouldSerializeDateHeaderDayAppearance()
		{
			return this.dateHeaderDayAppearanceHolder != null && this.dateHeaderDayAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the DateHeaderDayAppearance
		/// </summary>
		public void ResetDateHeaderDayAppearance()
		{
			if ( this.HasDateHeaderDayAppearance == true )
			{
				this.dateHeaderDayAppearanceHolder.Reset();
				this.NotifyPropChange( PropertyIds.DateHeaderDayAppearance );
			}
		}

		/// <summary>
		/// Returns or sets the AppearanceBase for the label of memo fields.
		/// </summary>
		[LocalizedDescription("LD_UltraSchedulePrintDocument_P_MemoFieldLabelAppearance")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
		public AppearanceBase MemoFieldLabelAppearance
		{
			get
			{
				if ( this.memoFieldLabelAppearanceHolder == null )
					this.CreateAppearanceHolder( ref this.memoFieldLabelAppearanceHolder );

				return this.memoFieldLabelAppearanceHolder.Appearance;
			}
			set
			{
				this.SetAppearanceHolder( ref this.memoFieldLabelAppearanceHolder, value );
				this.NotifyPropChange( PropertyIds.MemoFieldLabelAppearance );
			}
		}

		/// <summary>
		/// Specifies whether MemoFieldLabelAppearance property contains appearance data.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[Browsable( false) ]
		public bool HasMemoFieldLabelAppearance
		{
			get
			{
				return this.memoFieldLabelAppearanceHolder != null && this.memoFieldLabelAppearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Used to check if the MemoFieldLabelAppearance has been set
		/// </summary>
		protected bool ShouldSerializeMemoFieldLabelAppearance()
		{
			return this.memoFieldLabelAppearanceHolder != null && this.memoFieldLabelAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the MemoFieldLabelAppearance
		/// </summary>
		public void ResetMemoFieldLabelAppearance()
		{
			if ( this.HasMemoFieldLabelAppearance == true )
			{
				this.memoFieldLabelAppearanceHolder.Reset();
				this.NotifyPropChange( PropertyIds.MemoFieldLabelAppearance );
			}
		}

		/// <summary>
		/// Returns or sets the AppearanceBase for the value of memo fields.
		/// </summary>
		[LocalizedDescription("LD_UltraSchedulePrintDocument_P_MemoFieldValueAppearance")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
		public AppearanceBase MemoFieldValueAppearance
		{
			get
			{
				if ( this.memoFieldValueAppearanceHolder == null )
					this.CreateAppearanceHolder( ref this.memoFieldValueAppearanceHolder );

				return this.memoFieldValueAppearanceHolder.Appearance;
			}
			set
			{
				this.SetAppearanceHolder( ref this.memoFieldValueAppearanceHolder, value );
				this.NotifyPropChange( PropertyIds.MemoFieldValueAppearance );
			}
		}

		/// <summary>
		/// Specifies whether MemoFieldValueAppearance property contains appearance data.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[Browsable( false) ]
		public bool HasMemoFieldValueAppearance
		{
			get
			{
				return this.memoFieldValueAppearanceHolder != null && this.memoFieldValueAppearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Used to check if the MemoFieldValueAppearance has been set
		/// </summary>
		protected bool ShouldSerializeMemoFieldValueAppearance()
		{
			return this.memoFieldValueAppearanceHolder != null && this.memoFieldValueAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the MemoFieldValueAppearance
		/// </summary>
		public void ResetMemoFieldValueAppearance()
		{
			if ( this.HasMemoFieldValueAppearance == true )
			{
				this.memoFieldValueAppearanceHolder.Reset();
				this.NotifyPropChange( PropertyIds.MemoFieldValueAppearance );
			}
		}

		/// <summary>
		/// Returns or sets the AppearanceBase for memo titles.
		/// </summary>
		[LocalizedDescription("LD_UltraSchedulePrintDocument_P_MemoTitleAppearance")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
		public AppearanceBase MemoTitleAppearance
		{
			get
			{
				if ( this.memoTitleAppearanceHolder == null )
					this.CreateAppearanceHolder( ref this.memoTitleAppearanceHolder );

				return this.memoTitleAppearanceHolder.Appearance;
			}
			set
			{
				this.SetAppearanceHolder( ref this.memoTitleAppearanceHolder, value );
				this.NotifyPropChange( PropertyIds.MemoTitleAppearance );
			}
		}

		/// <summary>
		/// Specifies whether MemoTitleAppearance property contains appearance data.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[Browsable( false) ]
		public bool HasMemoTitleAppearance
		{
			get
			{
				return this.memoTitleAppearanceHolder != null && this.memoTitleAppearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Used to check if the MemoTitleAppearance has been set
		/// </summary>
		protected bool ShouldSerializeMemoTitleAppearance()
		{
			return this.memoTitleAppearanceHolder != null && this.memoTitleAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the MemoTitleAppearance
		/// </summary>
		public void ResetMemoTitleAppearance()
		{
			if ( this.HasMemoTitleAppearance == true )
			{
				this.memoTitleAppearanceHolder.Reset();
				this.NotifyPropChange( PropertyIds.MemoTitleAppearance );
			}
		}

		/// <summary>
		/// Returns or sets how the memo section will be divided between pages.
		/// </summary>
		[LocalizedDescription("LD_UltraSchedulePrintDocument_P_MemoBreakMode")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue( MemoBreakModeDefault ) ]
		public MemoBreakMode MemoBreakMode
		{
			get
			{
				return this.memoBreakMode;
			}
			set
			{
				if ( value == memoBreakMode )
					return;

				VerifyEnumPropertyIsValid( typeof( MemoBreakMode ), (int)value );

				this.memoBreakMode = value;

				this.NotifyPropChange( PropertyIds.MemoBreakMode );
			}
		}

		/// <summary>
		/// Returns or sets how a TriFold print will be laid out; 
		/// i.e. each date will take up one page, or two dates will share one page if possible.
		/// </summary>
		[LocalizedDescription("LD_UltraSchedulePrintDocument_P_TriFoldLayoutStyle")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue( TriFoldLayoutStyleDefault ) ]
		public TriFoldLayoutStyle TriFoldLayoutStyle
		{
			get
			{
				return this.triFoldLayoutStyle;
			}
			set
			{
				if ( triFoldLayoutStyle == value )
					return;

				VerifyEnumPropertyIsValid( typeof( TriFoldLayoutStyle ), (int)value );
				this.VerifyNotInPrint( "TriFoldLayoutStyle" );
				this.triFoldLayoutStyle = value;
				
				this.NotifyPropChange( PropertyIds.TriFoldLayoutStyle );
			}
		}
		
		/// <summary>
		/// Returns or sets the AppearanceBase for the notes area.
		/// </summary>
		[LocalizedDescription("LD_UltraSchedulePrintDocument_P_NotesAreaAppearance")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
		public AppearanceBase NotesAreaAppearance
		{
			get
			{
				if ( this.notesAreaAppearanceHolder == null )
					this.CreateAppearanceHolder( ref this.notesAreaAppearanceHolder );

				return this.notesAreaAppearanceHolder.Appearance;
			}
			set
			{
				this.SetAppearanceHolder( ref this.notesAreaAppearanceHolder, value );
				this.NotifyPropChange( PropertyIds.NotesAreaAppearance );
			}
		}

		/// <summary>
		/// Specifies whether NotesAreaAppearance property contains appearance data.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[Browsable( false) ]
		public bool HasNotesAreaAppearance
		{
			get
			{
				return this.notesAreaAppearanceHolder != null && this.notesAreaAppearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Used to check if the NotesAreaAppearance has been set
		/// </summary>
		protected bool ShouldSerializeNotesAreaAppearance()
		{
			return this.notesAreaAppearanceHolder != null && this.notesAreaAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the NotesAreaAppearance
		/// </summary>
		public void ResetNotesAreaAppearance()
		{
			if ( this.HasNotesAreaAppearance == true )
			{
				this.notesAreaAppearanceHolder.Reset();
				this.NotifyPropChange( PropertyIds.NotesAreaAppearance );
			}
		}

		/// <summary>
		/// Returns or sets the AppearanceBase for the notes header.
		/// </summary>
		[LocalizedDescription("LD_UltraSchedulePrintDocument_P_NotesAreaHeaderAppearance")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
		public AppearanceBase NotesAreaHeaderAppearance
		{
			get
			{
				if ( this.notesAreaHeaderAppearanceHolder == null )
					this.CreateAppearanceHolder( ref this.notesAreaHeaderAppearanceHolder );

				return this.notesAreaHeaderAppearanceHolder.Appearance;
			}
			set
			{
				this.SetAppearanceHolder( ref this.notesAreaHeaderAppearanceHolder, value );
				this.NotifyPropChange( PropertyIds.NotesAreaHeaderAppearance );
			}
		}

		/// <summary>
		/// Specifies whether NotesAreaHeaderAppearance property contains appearance data.
		/// </summary>
		[Browsable( false) ]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public bool HasNotesAreaHeaderAppearance
		{
			get
			{
				return this.notesAreaHeaderAppearanceHolder != null && this.notesAreaHeaderAppearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Used to check if the NotesAreaHeaderAppearance has been set
		/// </summary>
		protected bool ShouldSerializeNotesAreaHeaderAppearance()
		{
			return this.notesAreaHeaderAppearanceHolder != null && this.notesAreaHeaderAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the NotesAreaHeaderAppearance
		/// </summary>
		public void ResetNotesAreaHeaderAppearance()
		{
			if ( this.HasNotesAreaHeaderAppearance == true )
			{
				this.notesAreaHeaderAppearanceHolder.Reset();
				this.NotifyPropChange( PropertyIds.NotesAreaHeaderAppearance );
			}
		}

		/// <summary>
		/// Returns or sets the AppearanceBase for the calendar details description.
		/// </summary>
		[LocalizedDescription("LD_UltraSchedulePrintDocument_P_CalendarDetailsDescriptionAppearance")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
		public AppearanceBase CalendarDetailsDescriptionAppearance
		{
			get
			{
				if ( this.calendarDetailsDescriptionAppearanceHolder == null )
					this.CreateAppearanceHolder( ref this.calendarDetailsDescriptionAppearanceHolder );

				return this.calendarDetailsDescriptionAppearanceHolder.Appearance;
			}
			set
			{
				this.SetAppearanceHolder( ref this.calendarDetailsDescriptionAppearanceHolder, value );
				this.NotifyPropChange( PropertyIds.CalendarDetailsDescriptionAppearance );
			}
		}

		/// <summary>
		/// Specifies whether CalendarDetailsDescriptionAppearance property contains appearance data.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[Browsable( false) ]
		public bool HasCalendarDetailsDescriptionAppearance
		{
			get
			{
				return this.calendarDetailsDescriptionAppearanceHolder != null && this.calendarDetailsDescriptionAppearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Used to check if the CalendarDetailsDescriptionAppearance has been set
		/// </summary>
		protected bool ShouldSerializeCalendarDetailsDescriptionAppearance()
		{
			return this.calendarDetailsDescriptionAppearanceHolder != null && this.calendarDetailsDescriptionAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the CalendarDetailsDescriptionAppearance
		/// </summary>
		public void ResetCalendarDetailsDescriptionAppearance()
		{
			if ( this.HasCalendarDetailsDescriptionAppearance == true )
			{
				this.calendarDetailsDescriptionAppearanceHolder.Reset();
				this.NotifyPropChange( PropertyIds.CalendarDetailsDescriptionAppearance );
			}
		}

		/// <summary>
		/// Returns or sets the AppearanceBase for the calendar details header.
		/// </summary>
		[LocalizedDescription("LD_UltraSchedulePrintDocument_P_CalendarDetailsHeaderAppearance")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
		public AppearanceBase CalendarDetailsHeaderAppearance
		{
			get
			{
				if ( this.calendarDetailsHeaderAppearanceHolder == null )
					this.CreateAppearanceHolder( ref this.calendarDetailsHeaderAppearanceHolder );

				return this.calendarDetailsHeaderAppearanceHolder.Appearance;
			}
			set
			{
				this.SetAppearanceHolder( ref this.calendarDetailsHeaderAppearanceHolder, value );
				this.NotifyPropChange( PropertyIds.CalendarDetailsHeaderAppearance );
			}
		}

		/// <summary>
		/// Specifies whether CalendarDetailsHeaderAppearance property contains appearance data.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[Browsable( false) ]
		public bool HasCalendarDetailsHeaderAppearance
		{
			get
			{
				return this.calendarDetailsHeaderAppearanceHolder != null && this.calendarDetailsHeaderAppearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Used to check if the CalendarDetailsHeaderAppearance has been set
		/// </summary>
		protected bool ShouldSerializeCalendarDetailsHeaderAppearance()
		{
			return this.calendarDetailsHeaderAppearanceHolder != null && this.calendarDetailsHeaderAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the CalendarDetailsHeaderAppearance
		/// </summary>
		public void ResetCalendarDetailsHeaderAppearance()
		{
			if ( this.HasCalendarDetailsHeaderAppearance == true )
			{
				this.calendarDetailsHeaderAppearanceHolder.Reset();
				this.NotifyPropChange( PropertyIds.CalendarDetailsHeaderAppearance );
			}
		}

		#endregion // UltraSchedulePrintDocument Members
	}
}
