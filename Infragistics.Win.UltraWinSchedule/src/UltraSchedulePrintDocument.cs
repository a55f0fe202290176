/*
 * Holds the settings for printing schedule data and ties them to the print job lifecycle. Only
 * settings that differ from their defaults are written into the ObjectStreamer dictionary, keyed
 * by property name, and DeserializeProperty reads them back by the same names, passing unknown
 * names to the base class. OnBeginPrint marks a print as in progress and starts a lazily created
 * PrintManager. Page events are forwarded to it, and OnEndPrint or OnPrintEnded end and dispose it
 * and clear the flag that Reset and most setters check. Appearance holders report nested changes
 * through SubObjectPropChangeHandler, and five keyed events let handlers adjust each view built
 * for printing.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Printing;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Soap;
using System.Security.Permissions;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win;
using Infragistics.Win.Printing;
using Infragistics.Win.UltraWinSchedule;
using Infragistics.Win.UltraWinSchedule.Printing;

namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>
	/// Provides events and properties for modifying the Ultra Calendar's printing settings.
	/// </summary>
	/// <remarks>
	/// <para class="body">In order to use the functionality of the UltraSchedulePrintDocument, it must be associated with an UltraCalendarInfo object.  This is 
	/// set through the UltraSchedulePrintDocument's <see cref="CalendarInfo"/> property.</para>
	/// </remarks>
	[DefaultProperty( "PrintStyle" )]
	[ToolboxBitmap( typeof( UltraSchedulePrintDocument ) )]
	[LicenseProvider( typeof( UltraLicenseProvider ) )]
	[UltraLicense( "UltraSchedulePrintDocument" )]
	public partial class UltraSchedulePrintDocument : UltraPrintDocument, IUltraLicensedComponent
	{
		#region Private Members

		/// <summary>
		/// Holds the result of LicenseManager.Validate. It stays null when validation fails with a
		/// missing file, is exposed through IUltraLicensedComponent.License, and is disposed and
		/// cleared in Dispose.
		/// </summary>
		private UltraLicense license = null;

		/// <summary>
		/// These defaults serve three purposes: they are the DefaultValue attribute arguments, they
		/// are the baseline GetObjectData compares against so only changed values are written, and
		/// they are the values Reset restores. Changing one changes all three. A layout saved under
		/// the old default has no entry for that setting, so it loads with the new default.
		/// </summary>
		private const SchedulePrintRange						PrintRangeDefault = SchedulePrintRange.Selection;
		private const bool										ExcludeNonWorkingDaysDefault = false;
		private const bool										IncludeBlankNotesAreaDefault = false;
		private const bool										IncludeLinedNotesAreaDefault = false;
		private const bool										IncludeCalendarInfoNotesAreaDefault = false;
		private const bool										IncludeDateHeaderAreaDefault = true;
		/// <summary>
		/// Bounds for the MaximumPagesPerDay, MaximumPagesPerWeek and MaximumPagesPerMonth setters,
		/// which accept only 1 or 2. The minimum is also the initial value of all three fields and
		/// their serialization baseline.
		/// </summary>
		private const int										MaximumPagesMinValue = 1;
		private const int										MaximumPagesMaxValue = 2;
		private const int										PagesPerDateDefault = 1;
		private const MonthlyLayoutStyle						MonthlyLayoutStyleDefault = MonthlyLayoutStyle.FiveWeeksPerPage;
		private const SchedulePrintStyle						PrintStyleDefault = SchedulePrintStyle.Daily;
		private const TriFoldSectionStyle						TriFolderStyleCenterDefault = TriFoldSectionStyle.BlankNotesArea;
		private const TriFoldSectionStyle						TriFolderStyleLeftDefault = TriFoldSectionStyle.Daily;
		private const TriFoldSectionStyle						TriFolderStyleRightDefault = TriFoldSectionStyle.Weekly;
		private const WeeklyLayoutStyle							WeeklyLayoutStyleDefault = WeeklyLayoutStyle.WeekView;
		private const CalendarDetailsBreakMode					CalendarDetailsBreakModeDefault = CalendarDetailsBreakMode.None;
		private const MemoBreakMode								MemoBreakModeDefault = MemoBreakMode.NoExtraBreaks;
		private const TriFoldLayoutStyle						TriFoldLayoutStyleDefault = TriFoldLayoutStyle.PagePerDate;

		internal const int InterSectionSpacing						= 2;		// horizontally and vertically
		internal const int InterCalendarDetailItemSpacing			= 3;		// vertically.
		internal const int IntraCalendarDetailSpacingX				= 2;
		internal const int IntraCalendarDetailSpacingY				= 2;
		internal const int PostCalendarDetailDateHeaderSpacing		= 3;		// outside of the border width
		internal const int IntraMemoLabelSpacingX					= 5;
		internal const int IntraMemoLabelSpacingY					= 2;
		internal const int MemoSectionSpacing						= 15;		// vertically.
		internal const int MemoTitleLineHeight						= 4;
		internal const int MemoInterItemSpacingY					= 15;

		/// <summary>
		/// Null until assigned or first read. The CalendarInfo and CalendarLook getters then adopt
		/// one found in the internal container, or create one and add it there, so reading either
		/// property does not return null.
		/// </summary>
		private UltraCalendarInfo							calendarInfo = null;
		private UltraCalendarLook							calendarLook = null;
		/// <summary>
		/// Default means the choice is made by CompressWeekendsResolved, from the visible weekend
		/// days and the month view template.
		/// </summary>
		private DefaultableBoolean							compressWeekends = DefaultableBoolean.Default;
		private IUIElementCreationFilter					creationFilter = null;
		private IUIElementDrawFilter						drawFilter = null;
		private SchedulePrintRange							printRange = PrintRangeDefault;
		/// <summary>
		/// DateTime.MinValue marks an unset date. The StartDate getter returns endDate while
		/// startDate is unset, and EndDate returns startDate when endDate is earlier, so the pair
		/// never reads with the end before the start.
		/// </summary>
		private DateTime									startDate = DateTime.MinValue;
		private DateTime									endDate = DateTime.MinValue;
		/// <summary>
		/// Zero for both times means no time range was chosen. StartTimeResolved and
		/// EndTimeResolved then fall back to the working hours of the visible work days.
		/// </summary>
		private static readonly TimeSpan					TimeDefault = TimeSpan.Zero;
		private TimeSpan									startTime = UltraSchedulePrintDocument.TimeDefault;		
		private TimeSpan									endTime = UltraSchedulePrintDocument.TimeDefault;	
		private bool										excludeNonWorkingDays = ExcludeNonWorkingDaysDefault;
		private bool										includeBlankNotesArea = IncludeBlankNotesAreaDefault;
		private bool										includeLinedNotesArea = IncludeLinedNotesAreaDefault;
		private bool										includeCalendarInfoNotesArea = IncludeCalendarInfoNotesAreaDefault;
		private bool										includeDateHeaderArea = IncludeDateHeaderAreaDefault;
		private int											maximumPagesPerDay = MaximumPagesMinValue;
		private int											maximumPagesPerWeek = MaximumPagesMinValue;
		private int											maximumPagesPerMonth = MaximumPagesMinValue;
		private MonthlyLayoutStyle							monthlyLayoutStyle = MonthlyLayoutStyleDefault;
		private SchedulePrintStyle							printStyle = PrintStyleDefault;
		private TriFoldSectionStyle							triFolderStyleCenter = TriFolderStyleCenterDefault;
		private TriFoldSectionStyle							triFolderStyleLeft = TriFolderStyleLeftDefault;
		private TriFoldSectionStyle							triFolderStyleRight = TriFolderStyleRightDefault;
		private WeeklyLayoutStyle							weeklyLayoutStyle = WeeklyLayoutStyleDefault;
		private DateHeaderCaptionStyle						dateHeaderCaptionStyle = DateHeaderCaptionStyle.Default;
		private CalendarDetailsBreakMode					calendarDetailsBreakMode = CalendarDetailsBreakModeDefault;
		/// <summary>
		/// Set in OnBeginPrint and cleared in OnEndPrint and OnPrintEnded. While it is true,
		/// VerifyNotInPrint makes the guarded setters throw and Reset refuses to run.
		/// </summary>
		private bool										isPrintInProgress = false;
		private MemoBreakMode								memoBreakMode = MemoBreakModeDefault;
		private TriFoldLayoutStyle							triFoldLayoutStyle = TriFoldLayoutStyleDefault;

		// AppearanceHolders for all the subobjects which can be overridden through 
		// the print document in case the default values are not desired.
		private AppearanceHolder							dateHeaderAreaAppearanceHolder;
		private AppearanceHolder							dateHeaderDayAppearanceHolder;
		private AppearanceHolder							memoFieldLabelAppearanceHolder;
		private AppearanceHolder							memoFieldValueAppearanceHolder;
		private AppearanceHolder							memoTitleAppearanceHolder;
		private AppearanceHolder							notesAreaAppearanceHolder;
		private AppearanceHolder							notesAreaHeaderAppearanceHolder;
		private AppearanceHolder							calendarDetailsHeaderAppearanceHolder;
		private AppearanceHolder							calendarDetailsDescriptionAppearanceHolder;

		// TemplateControls.
		private UltraDayView								templateDayView;
		private UltraMonthViewMulti							templateMonthViewMulti;
		private UltraWeekView								templateWeekView;
		private UltraMonthViewSingle						templateMonthViewSingle;
		private UltraMonthViewMulti							templateDateHeaderMonthViewMulti;

		// Our internal component container.
		private System.ComponentModel.IContainer			componentContainer;
		/// <summary>
		/// Created on first use through the PrintManager property. It is ended, disposed and nulled
		/// when a job finishes, so the next job gets a new one.
		/// </summary>
		private PrintManager								printManager = null;

		// Event keys.
		private static readonly object						EVENT_INITIALIZEDAYVIEW = new object();
		private static readonly object						EVENT_INITIALIZEWEEKVIEW = new object();
		private static readonly object						EVENT_INITIALIZEMONTHVIEWSINGLE = new object();
		private static readonly object						EVENT_INITIALIZEMONTHVIEWMULTI = new object();
		private static readonly object						EVENT_INITIALIZEDATEHEADERMONTHVIEWMULTI = new object();

		// Miscellaneous members.
		private DateHeaderFormatManager						dateHeaderFormatManager;

		/// <summary>
		/// Resolved start and end times are capped at 23:59. ValidateTime accepts only 00:00
		/// through 23:59. The 08:00 and 19:00 values are returned when no visible work day exists
		/// to take working hours from.
		/// </summary>
		private static readonly TimeSpan					MaxDayViewTimeSlotTime = new TimeSpan(23, 59, 0);
		private static readonly TimeSpan					MaxTimeAllowed = new TimeSpan(23, 59, 0);
		private static readonly TimeSpan					MinTimeAllowed = new TimeSpan(0, 0, 0);
		private static readonly TimeSpan					OutlookStartTimeDefault = new TimeSpan(8, 0, 0);
		private static readonly TimeSpan					OutlookEndTimeDefault = new TimeSpan(19, 0, 0);

		#endregion Private Members

		#region Constructors

		/// <summary>
		/// Initializes a new intance of the UltraSchedulePrintDocument class.
		/// </summary>
		public UltraSchedulePrintDocument()
			: this( null ) { }

		/// <summary>
		/// Initializes a new intance of the UltraSchedulePrintDocument class with the specified System.ComponentModel.IContainer. 
		/// </summary>
		/// <param name="container"></param>
		public UltraSchedulePrintDocument( System.ComponentModel.IContainer container )
			: base( container )
		{
			// license
			try
			{
				// Only a missing license file is tolerated here, which leaves license null. Any
				// other exception from LicenseManager.Validate propagates out of the constructor.
				license = LicenseManager.Validate( typeof( UltraSchedulePrintDocument ), this ) as UltraLicense;
			}
			catch ( System.IO.FileNotFoundException )
			{
				// license not found!!
			}

			// By default we want to print in landscape.
			this.DefaultPageSettings.Landscape = true;
		} 
		#endregion // Constructors

		#region Base Overrides

		#region GetObjectData

		/// <summary>
		/// Stores the state of this component into a serialization stream.
		/// </summary>
		/// <param name="streamer">The place to set the properties.</param>
		protected override void GetObjectData( ObjectStreamer streamer )
		{
			// The base state goes into the same dictionary first. The keys below must not clash
			// with the base class keys, because IDictionary.Add throws on a duplicate key.
			base.GetObjectData( streamer );

			#region Serailzation of Basic Properties

			// Each key must match a case label in DeserializeProperty. If only one side is
			// renamed, saved layouts fall through to the base class on load.
			IDictionary list = streamer.Dictionary;

			// Compared through the property but stored from the field. The CompressWeekends getter
			// returns the field unchanged, so both hold the same value.
			if ( CompressWeekends != DefaultableBoolean.Default )
				list.Add( "CompressWeekends", this.compressWeekends );

			// Layouts created before any change to this default are read back as the current
			// default, because the default value itself is never written.
			if ( PrintRange != PrintRangeDefault )
				list.Add( "PrintRange", this.printRange );

			// The raw fields are saved rather than StartDate and EndDate. Those getters substitute
			// one date for the other, and saving them would store a value that was never set.
			if ( this.startDate != DateTime.MinValue )
				list.Add( "StartDate", this.startDate );

			if ( this.endDate != DateTime.MinValue )
				list.Add( "EndDate", this.endDate );

			// The raw time fields are used for the same reason: the EndTime getter returns
			// startTime when endTime is earlier.
			if ( startTime != UltraSchedulePrintDocument.TimeDefault )
				list.Add( "StartTime", this.startTime );

			if ( endTime != UltraSchedulePrintDocument.TimeDefault )
				list.Add( "EndTime", this.endTime );

			// The three TriFold section styles each have their own default, Daily, blank notes and
			// Weekly, so each is compared separately.
			if ( triFolderStyleCenter != TriFolderStyleCenterDefault )
				list.Add( "TriFolderStyleCenter", this.triFolderStyleCenter );

			if ( triFolderStyleLeft != TriFolderStyleLeftDefault )
				list.Add( "TriFolderStyleLeft", this.triFolderStyleLeft );

			if ( triFolderStyleRight != TriFolderStyleRightDefault )
				list.Add( "TriFolderStyleRight", this.triFolderStyleRight );

			if ( weeklyLayoutStyle != WeeklyLayoutStyleDefault )
				list.Add( "WeeklyLayoutStyle", this.weeklyLayoutStyle );

			if ( monthlyLayoutStyle != MonthlyLayoutStyleDefault )
				list.Add( "MonthlyLayoutStyle", this.monthlyLayoutStyle );

			// Compared against the literal Daily, which is the value PrintStyleDefault holds. Keep
			// the two in step if the default changes.
			if ( printStyle != SchedulePrintStyle.Daily )
				list.Add( "PrintStyle", this.printStyle );

			if ( this.excludeNonWorkingDays != ExcludeNonWorkingDaysDefault )
				list.Add( "ExcludeNonWorkingDays", this.excludeNonWorkingDays );

			if ( this.includeBlankNotesArea != IncludeBlankNotesAreaDefault )
				list.Add( "IncludeBlankNotesArea", this.includeBlankNotesArea );

			if ( this.includeLinedNotesArea != IncludeLinedNotesAreaDefault )
				list.Add( "IncludeLinedNotesArea", this.includeLinedNotesArea );

			if ( this.includeCalendarInfoNotesArea != IncludeCalendarInfoNotesAreaDefault )
				list.Add( "IncludeCalendarInfoNotesArea", this.includeCalendarInfoNotesArea );

			if ( this.includeDateHeaderArea != IncludeDateHeaderAreaDefault )
				list.Add( "IncludeDateHeaderArea", this.includeDateHeaderArea );

			// MaximumPagesMinValue is the default for all three page counts. Since the setters
			// allow only 1 or 2, a value written here is 2 unless the field was loaded directly.
			if ( this.maximumPagesPerDay != MaximumPagesMinValue )
				list.Add( "MaximumPagesPerDay", this.maximumPagesPerDay );

			if ( this.maximumPagesPerMonth != MaximumPagesMinValue )
				list.Add( "MaximumPagesPerMonth", this.maximumPagesPerMonth );

			if ( this.maximumPagesPerWeek != MaximumPagesMinValue )
				list.Add( "MaximumPagesPerWeek", this.maximumPagesPerWeek );

			if ( calendarDetailsBreakMode != CalendarDetailsBreakModeDefault )
				list.Add( "CalendarDetailsBreakMode", this.calendarDetailsBreakMode );

			if ( memoBreakMode != MemoBreakModeDefault )
				list.Add( "MemoBreakMode", this.memoBreakMode );

			if ( triFoldLayoutStyle != TriFoldLayoutStyleDefault )
				list.Add( "TriFoldLayoutStyle", this.triFoldLayoutStyle );

			if ( dateHeaderCaptionStyle != DateHeaderCaptionStyle.Default )
				list.Add( "DateHeaderCaptionStyle", this.dateHeaderCaptionStyle );

			#endregion Serializtion of Basic Properties

			#region Serialization of Appearance Holders

			// Holders are written as whole objects, and only when their ShouldSerialize reports
			// content. DeserializeAppearancePropertyHelper reads them back into the same fields.
			if ( ShouldSerializeDateHeaderAreaAppearance() )
				list.Add( "DateHeaderAreaAppearance", this.dateHeaderAreaAppearanceHolder );

			if ( ShouldSerializeDateHeaderDayAppearance() )
				list.Add( "DateHeaderDayAppearance", this.dateHeaderDayAppearanceHolder );

			if ( ShouldSerializeMemoFieldLabelAppearance() )
				list.Add( "MemoFieldLabelAppearance", this.memoFieldLabelAppearanceHolder );

			if ( ShouldSerializeMemoFieldValueAppearance() )
				list.Add( "MemoFieldValueAppearance", this.memoFieldValueAppearanceHolder );

			if ( ShouldSerializeMemoTitleAppearance() )
				list.Add( "MemoTitleAppearance", this.memoTitleAppearanceHolder );

			if ( ShouldSerializeCalendarDetailsHeaderAppearance() )
				list.Add( "CalendarDetailsHeaderAppearance", this.calendarDetailsHeaderAppearanceHolder );

			if ( ShouldSerializeCalendarDetailsDescriptionAppearance() )
				list.Add( "CalendarDetailsDescriptionAppearance", this.calendarDetailsDescriptionAppearanceHolder );

			if ( ShouldSerializeNotesAreaAppearance() )
				list.Add( "NotesAreaAppearance", this.notesAreaAppearanceHolder );

			if ( ShouldSerializeNotesAreaHeaderAppearance() )
				list.Add( "NotesAreaHeaderAppearance", this.notesAreaHeaderAppearanceHolder );

			#endregion Serialization of Appearance Holders
		} 

		#endregion // GetObjectData

		#region DeserializeProperty 

		/// <summary>
		///	Deserializes properties from a System.Runtime.Serialization.SerializationEntry
		/// </summary>
		/// <param name="entry">The SerializationEntry to deserialize from</param>
		protected override void DeserializeProperty( SerializationEntry entry )
		{
			// Names not listed here belong to the base class and go to its DeserializeProperty in
			// the default case.
			switch ( entry.Name )
			{
				#region Deserialization of Basic Properties

				case "CompressWeekends":
					// Values are assigned straight to the fields and bypass the property setters.
					// No range, enum or in-print checks run while loading, and no change
					// notification is raised.
					this.compressWeekends = (DefaultableBoolean)Utils.DeserializeProperty( entry, typeof( DefaultableBoolean ), this.compressWeekends );
					break;

				case "PrintRange":
					this.printRange = (SchedulePrintRange)Utils.DeserializeProperty( entry, typeof( SchedulePrintRange ), this.printRange );
					break;

				case "StartDate":
					this.startDate = (DateTime)Utils.DeserializeProperty( entry, typeof( DateTime ), this.startDate );
					break;

				case "EndDate":
					this.endDate = (DateTime)Utils.DeserializeProperty( entry, typeof( DateTime ), this.endDate );
					break;

				case "StartTime":
					this.startTime = (TimeSpan)Utils.DeserializeProperty( entry, typeof( TimeSpan ), this.startTime );
					break;

				case "EndTime":
					this.endTime = (TimeSpan)Utils.DeserializeProperty( entry, typeof( TimeSpan ), this.endTime );
					break;

				case "TriFolderStyleCenter":
					this.triFolderStyleCenter = (TriFoldSectionStyle)Utils.DeserializeProperty( entry, typeof( TriFoldSectionStyle ), this.triFolderStyleCenter );
					break;

				case "TriFolderStyleLeft":
					this.triFolderStyleLeft = (TriFoldSectionStyle)Utils.DeserializeProperty( entry, typeof( TriFoldSectionStyle ), this.triFolderStyleLeft );
					break;

				case "TriFolderStyleRight":
					this.triFolderStyleRight = (TriFoldSectionStyle)Utils.DeserializeProperty( entry, typeof( TriFoldSectionStyle ), this.triFolderStyleRight );
					break;

				case "WeeklyLayoutStyle":
					this.weeklyLayoutStyle = (WeeklyLayoutStyle)Utils.DeserializeProperty( entry, typeof( WeeklyLayoutStyle ), this.weeklyLayoutStyle );
					break;

				case "MonthlyLayoutStyle":
					this.monthlyLayoutStyle = (MonthlyLayoutStyle)Utils.DeserializeProperty( entry, typeof( MonthlyLayoutStyle ), this.monthlyLayoutStyle );
					break;

				case "PrintStyle":
					this.printStyle = (SchedulePrintStyle)Utils.DeserializeProperty( entry, typeof( SchedulePrintStyle ), this.printStyle );
					break;

				case "ExcludeNonWorkingDays":
					this.excludeNonWorkingDays = (bool)Utils.DeserializeProperty( entry, typeof( bool ), this.excludeNonWorkingDays );
					break;

				case "IncludeBlankNotesArea":
					this.includeBlankNotesArea = (bool)Utils.DeserializeProperty( entry, typeof( bool ), this.includeBlankNotesArea );
					break;

				case "IncludeLinedNotesArea":
					this.includeLinedNotesArea = (bool)Utils.DeserializeProperty( entry, typeof( bool ), this.includeLinedNotesArea );
					break;

				case "IncludeCalendarInfoNotesArea":
					this.includeCalendarInfoNotesArea = (bool)Utils.DeserializeProperty( entry, typeof( bool ), this.includeCalendarInfoNotesArea );
					break;

				case "IncludeDateHeaderArea":
					this.includeDateHeaderArea = (bool)Utils.DeserializeProperty( entry, typeof( bool ), this.includeDateHeaderArea );
					break;

				case "MaximumPagesPerDay":
					this.maximumPagesPerDay = (int)Utils.DeserializeProperty( entry, typeof( int ), this.maximumPagesPerDay );
					break;

				case "MaximumPagesPerMonth":
					this.maximumPagesPerMonth = (int)Utils.DeserializeProperty( entry, typeof( int ), this.maximumPagesPerMonth );
					break;

				case "MaximumPagesPerWeek":
					this.maximumPagesPerWeek = (int)Utils.DeserializeProperty( entry, typeof( int ), this.maximumPagesPerWeek );
					break;

				case "CalendarDetailsBreakMode":
					this.calendarDetailsBreakMode = (CalendarDetailsBreakMode)Utils.DeserializeProperty( entry, typeof( CalendarDetailsBreakMode ), this.calendarDetailsBreakMode );
					break;

				case "MemoBreakMode":
					this.memoBreakMode = (MemoBreakMode)Utils.DeserializeProperty( entry, typeof( MemoBreakMode ), this.memoBreakMode );
					break;

				case "TriFoldLayoutStyle":
					this.triFoldLayoutStyle = (TriFoldLayoutStyle)Utils.DeserializeProperty( entry, typeof( TriFoldLayoutStyle ), this.triFoldLayoutStyle );
					break;

				case "DateHeaderCaptionStyle":
					this.dateHeaderCaptionStyle = (DateHeaderCaptionStyle)Utils.DeserializeProperty( entry, typeof( DateHeaderCaptionStyle ), this.dateHeaderCaptionStyle );
					break;
					
				#endregion Deserialization of Basic Properties

				#region Deserialization of Appearance Holders

				case "DateHeaderAreaAppearance":
					DeserializeAppearancePropertyHelper( entry, ref this.dateHeaderAreaAppearanceHolder );
					break;

				case "DateHeaderDayAppearance":
					DeserializeAppearancePropertyHelper( entry, ref this.dateHeaderDayAppearanceHolder );
					break;

				case "MemoFieldLabelAppearance":
					DeserializeAppearancePropertyHelper( entry, ref this.memoFieldLabelAppearanceHolder );
					break;

				case "MemoFieldValueAppearance":
					DeserializeAppearancePropertyHelper( entry, ref this.memoFieldValueAppearanceHolder );
					break;

				case "MemoTitleAppearance":
					DeserializeAppearancePropertyHelper( entry, ref this.memoTitleAppearanceHolder );
					break;

				case "CalendarDetailsHeaderAppearance":
					DeserializeAppearancePropertyHelper( entry, ref this.calendarDetailsHeaderAppearanceHolder );
					break;

				case "CalendarDetailsDescriptionAppearance":
					DeserializeAppearancePropertyHelper( entry, ref this.calendarDetailsDescriptionAppearanceHolder );
					break;

				case "NotesAreaAppearance":
					DeserializeAppearancePropertyHelper( entry, ref this.notesAreaAppearanceHolder );
					break;

				case "NotesAreaHeaderAppearance":
					DeserializeAppearancePropertyHelper( entry, ref this.notesAreaHeaderAppearanceHolder );
					break;

				#endregion Deserializtion of Appearance Holders

				default:
					base.DeserializeProperty( entry );
					break;
			}
		}

		/// <summary>
		/// If the field already has a holder, the loaded values are copied into it with
		/// InitializeFrom, so its existing subscription and any outside references to it stay
		/// valid. Otherwise the loaded holder is adopted and subscribed to
		/// SubObjectPropChangeHandler, so later edits reach OnSubObjectPropChanged.
		/// </summary>
		private void DeserializeAppearancePropertyHelper( SerializationEntry entry, ref AppearanceHolder appearanceHolder )
		{
			AppearanceHolder temp = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), appearanceHolder );

			if ( appearanceHolder != null )
				appearanceHolder.InitializeFrom( temp );
			else
			{
				// A null result from Utils.DeserializeProperty leaves the field null, and no
				// handler is attached.
				appearanceHolder = temp;
				if ( appearanceHolder != null )
					appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}
		}

		#endregion // DeserializeProperty
		
		#region Reset

		/// <summary>
		/// Resets the behavior of the control to the default value and does not reset any serialized properties.
		/// </summary>
		public override void Reset( bool deserializing )
		{
			// Throws while a job is running, because the layout queries read these settings and
			// the PrintManager page state during printing. The message says that loading a layout
			// is blocked as well.
			if ( isPrintInProgress==true )
				throw new System.NotSupportedException( "The component cannot be reset nor can a layout be loaded while a print operation is in progress." );

			// The base reset runs before this class's own settings are cleared.
			base.Reset( deserializing );

			// Each appearance reset acts only when its holder has an appearance, and it raises its
			// own change notification.
			ResetDateHeaderAreaAppearance();
			ResetDateHeaderDayAppearance();
			ResetMemoFieldLabelAppearance();
			ResetMemoFieldValueAppearance();
			ResetMemoTitleAppearance();
			ResetCalendarDetailsHeaderAppearance();
			ResetCalendarDetailsDescriptionAppearance();
			ResetNotesAreaAppearance();
			ResetNotesAreaHeaderAppearance();

			// Outside deserialization, the external references are also detached: calendar data,
			// look, filters and templates. GetObjectData never writes these references, so during
			// a load they are left as they are.
			if ( !deserializing )
			{
				// Goes through the setters so change notifications fire. The CalendarInfo and
				// CalendarLook setters also remove and dispose a matching component held in the
				// internal container.
				if ( calendarInfo!=null )
					this.CalendarInfo = null;

				if ( this.calendarLook!=null )
					this.CalendarLook = null;

				// These setters raise notifications only when the value changes. The template
				// setters' in-print check cannot fail here, because the guard above already ran.
				this.CreationFilter = null;
				this.DrawFilter = null;
				this.TemplateDayView = null;
				this.TemplateMonthViewMulti = null;
				this.TemplateWeekView = null;
				this.TemplateMonthViewSingle = null;
				this.TemplateDateHeaderMonthViewMulti = null;
			}

			// The plain settings are assigned to the fields directly. Unlike the steps above, they
			// raise no change notifications and skip setter validation.
			this.compressWeekends = DefaultableBoolean.Default;
			this.printRange = PrintRangeDefault;
			this.startDate = DateTime.MinValue;
			this.endDate = DateTime.MinValue;
			this.startTime = TimeDefault;
			this.endTime = TimeDefault;
			this.excludeNonWorkingDays = ExcludeNonWorkingDaysDefault;
			this.includeBlankNotesArea = IncludeBlankNotesAreaDefault;
			this.includeLinedNotesArea = IncludeLinedNotesAreaDefault;
			this.includeCalendarInfoNotesArea = IncludeCalendarInfoNotesAreaDefault;
			this.includeDateHeaderArea = IncludeDateHeaderAreaDefault;
			this.maximumPagesPerDay = MaximumPagesMinValue;
			this.maximumPagesPerWeek = MaximumPagesMinValue;
			this.maximumPagesPerMonth = MaximumPagesMinValue;
			this.monthlyLayoutStyle = MonthlyLayoutStyleDefault;
			this.printStyle = PrintStyleDefault;
			this.triFolderStyleCenter = TriFolderStyleCenterDefault;
			this.triFolderStyleLeft = TriFolderStyleLeftDefault;
			this.triFolderStyleRight = TriFolderStyleRightDefault;
			this.weeklyLayoutStyle = WeeklyLayoutStyleDefault;
			this.dateHeaderCaptionStyle = DateHeaderCaptionStyle.Default;
			this.calendarDetailsBreakMode = CalendarDetailsBreakModeDefault;
			this.memoBreakMode = MemoBreakModeDefault;
			this.triFoldLayoutStyle = TriFoldLayoutStyleDefault;
		} 

		#endregion Reset

		#region OnSubObjectPropChanged

		/// <summary>
		/// Called when a sub-object property value has changed.
		/// </summary>
		/// <param name="propChangeInfo">The PropChangeInfo for the sub-object's property.</param>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChangeInfo )
		{
			// The source of the change is matched against each holder's RootAppearance, and the
			// change is re-raised under that appearance's property id. Each Has check comes first,
			// so a null holder is never dereferenced.
			if ( this.HasDateHeaderAreaAppearance == true && propChangeInfo.Source == dateHeaderAreaAppearanceHolder.RootAppearance )
			{
				this.NotifyPropChange( PropertyIds.DateHeaderAreaAppearance, propChangeInfo );
			}

			else if ( this.HasDateHeaderDayAppearance == true && propChangeInfo.Source == dateHeaderDayAppearanceHolder.RootAppearance )
			{
				this.NotifyPropChange( PropertyIds.DateHeaderDayAppearance, propChangeInfo );
			}

			else if ( this.HasMemoFieldLabelAppearance == true && propChangeInfo.Source == memoFieldLabelAppearanceHolder.RootAppearance )
			{
				this.NotifyPropChange( PropertyIds.MemoFieldLabelAppearance, propChangeInfo );
			}

			else if ( this.HasMemoFieldValueAppearance == true && propChangeInfo.Source == memoFieldValueAppearanceHolder.RootAppearance )
			{
				this.NotifyPropChange( PropertyIds.MemoFieldValueAppearance, propChangeInfo );
			}

			else if ( this.HasMemoTitleAppearance == true && propChangeInfo.Source == memoTitleAppearanceHolder.RootAppearance )
			{
				this.NotifyPropChange( PropertyIds.MemoTitleAppearance, propChangeInfo );
			}

			else
				base.OnSubObjectPropChanged( propChangeInfo );
		}

		#endregion // OnSubObjectPropChanged

		#region Dispose

		/// <summary>
		/// Releases the unmanaged resources used by the UltraSchedulePrintDocument and optionally reclaims managed resources. 
		/// </summary>
		/// <param name="disposing">Indicates if managed resources should be trelased</param>
		protected override void Dispose( bool disposing )
		{
			// Only the managed cleanup depends on disposing. The license is disposed, the
			// appearance holders are unsubscribed and reset, and the internal container is
			// released, all before the base disposes.
			if ( disposing )
			{
				if ( this.license != null )
				{
					this.license.Dispose();
					this.license = null;
				}

				// Dispose appearances.
				DisposeAppearanceHolder( ref this.dateHeaderAreaAppearanceHolder );
				DisposeAppearanceHolder( ref this.dateHeaderDayAppearanceHolder );
				DisposeAppearanceHolder( ref this.memoFieldValueAppearanceHolder );
				DisposeAppearanceHolder( ref this.memoFieldLabelAppearanceHolder );
				DisposeAppearanceHolder( ref this.memoTitleAppearanceHolder );

				// Dispose the container.
				if ( this.componentContainer != null )
				{
					// Container.Dispose disposes the components it holds, including any
					// UltraCalendarInfo or UltraCalendarLook that the getters created and added.
					this.componentContainer.Dispose();
					this.componentContainer = null;
				}
			}
			
			// Base disposal runs last, after this class has released what it owns, for both values
			// of disposing.
			base.Dispose( disposing );

		}

		#endregion // Dispose

		#endregion // Base Overrides

		#region PrintDocument Event Overrides


		/// <summary>
		/// Tells the calendar section whether to draw the schedule control. TriFold always does. On
		/// a Daily print split over two physical pages, page 2 omits it, because
		/// GetNotesSectionWidth gives page 2 the full width for notes. Example: Daily,
		/// PagesInLogicalPage 2, PageInProgress 2 gives false. Reading it creates a PrintManager if
		/// none exists.
		/// </summary>
		internal bool DisplaySchedulePlaceHolderInCalendarSection
		{
			get
			{
				if ( this.PrintStyle == SchedulePrintStyle.TriFold )
					return true;
				else if( this.PrintStyle == SchedulePrintStyle.Daily && this.PrintManager.PagesInLogicalPage > 1 && this.PrintManager.PageInProgress == 2 )
					return false;
				return true;			
			}
		}
		#region OnBeginPrint

		/// <summary>
		/// Raises the BeginPrint event.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnBeginPrint( PrintEventArgs e )
		{
			// The base runs first so BeginPrint handlers can cancel. A cancelled job returns
			// before the flag is set or a manager is started.
			base.OnBeginPrint( e );

			if ( e.Cancel == true )
				return;

			// The flag is set before BeginPrint, so any guarded setter called while the manager
			// prepares the job throws.
			isPrintInProgress = true;

			// If the manager cannot begin, the job is cancelled and OnPrintEnded ends and disposes
			// the manager and clears the flag, so no half-started manager is left behind.
			if ( !PrintManager.BeginPrint() )
			{
				e.Cancel = true;
				this.OnPrintEnded();
			}
		}

		#endregion // OnBeginPrint

		#region OnEndPrint

		/// <summary>
		/// Raises the EndPrint event.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnEndPrint( PrintEventArgs e )
		{
			// The flag is cleared and the manager is ended and disposed before the base raises
			// EndPrint. The null check covers a manager that OnPrintEnded already released.
			isPrintInProgress = false;

			if ( this.printManager != null )
			{
				this.printManager.EndPrint();
				this.printManager.Dispose();
				this.printManager = null;
			}

			base.OnEndPrint( e );
		}

		#endregion // OnEndPrint

		#region OnPrintPageBody

		/// <summary>
		/// Raises the PrintPage event.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnPrintPageBody( PrintPageEventArgs e )
		{
			// Reads the field, not the property, so a page event never creates a manager outside a
			// started job.
			if ( this.printManager != null )
				this.printManager.PrintPage( e );

			// The base page body handling runs after the manager has drawn the page.
			base.OnPrintPageBody( e );
		}

		#endregion // OnPrintPageBody

		#region OnPagePrinting

		/// <summary>
		/// Raises the PagePrinting event.
		/// </summary>
		/// <param name="e">The PagePrintingEventArgs for the event.</param>
		protected override void OnPagePrinting( PagePrintingEventArgs e )
		{
			// The base runs first so PagePrinting handlers can cancel. The manager's page start is
			// skipped for a cancelled page.
			base.OnPagePrinting( e );

			if ( e.Cancel == false && this.printManager != null )
				printManager.PrintPageStart( e );
		}

		#endregion // OnPagePrinting

		#region OnPagePrinted

		/// <summary>
		/// Raises the PagePrinted event.
		/// </summary>
		/// <param name="e">PagePrintedEventArgs for the event</param>
		protected override void OnPagePrinted( PagePrintedEventArgs e )
		{
			// The manager's page end follows the base PagePrinted handling, and is skipped when no
			// manager exists.
			base.OnPagePrinted( e );

			if ( this.printManager != null )
				printManager.PrintPageEnd( e );
		} 

		#endregion // OnPagePrinted

		#region OnPrintEnded

		/// <summary>
		/// Raises the PrintEnded event.
		/// </summary>
		protected override void OnPrintEnded()
		{
			// Also called from OnBeginPrint when the manager fails to begin. The cleanup matches
			// OnEndPrint and is guarded by the null check, so running both in one job is harmless.
			base.OnPrintEnded();

			if ( this.printManager != null )
			{
				this.printManager.EndPrint();
				this.printManager.Dispose();
				this.printManager = null;
			}

			this.isPrintInProgress = false;
		}

		#endregion // OnPrintEnded

		#endregion // PrintDocument Event Overrides

		#region Events

		/// <summary>
		/// Occurs when a day view used for printing is initialized.
		/// </summary>
		[LocalizedDescription("LD_UltraSchedulePrintDocument_E_InitializeDayView")]
		[LocalizedCategory("LC_Format")]
		public event InitializeDayViewEventHandler InitializeDayView
		{
			// Handlers are stored in the component's Events list under the static keys. The
			// OnInitialize methods raise them from OnScheduleControlCreated.
			add { this.Events.AddHandler( EVENT_INITIALIZEDAYVIEW, value ); }
			remove { this.Events.RemoveHandler( EVENT_INITIALIZEDAYVIEW, value ); }
		}

		/// <summary>
		/// Occurs when a week view used for printing is initialized.
		/// </summary>
		[LocalizedDescription("LD_UltraSchedulePrintDocument_E_InitializeWeekView")]
		[LocalizedCategory("LC_Format")]
		public event InitializeWeekViewEventHandler InitializeWeekView
		{
			add { this.Events.AddHandler( EVENT_INITIALIZEWEEKVIEW, value ); }
			remove { this.Events.RemoveHandler( EVENT_INITIALIZEWEEKVIEW, value ); }
		}

		/// <summary>
		/// Occurs when a single month view used for printing is initialized.
		/// </summary>
		[LocalizedDescription("LD_UltraSchedulePrintDocument_E_InitializeMonthViewSingle")]
		[LocalizedCategory("LC_Format")]
		public event InitializeMonthViewSingleEventHandler InitializeMonthViewSingle
		{
			add { this.Events.AddHandler( EVENT_INITIALIZEMONTHVIEWSINGLE, value ); }
			remove { this.Events.RemoveHandler( EVENT_INITIALIZEMONTHVIEWSINGLE, value ); }
		}

		/// <summary>
		/// Occurs when a multiple month view used for printing is initialized.
		/// </summary>
		[LocalizedCategory("LC_Format")]
		[LocalizedDescription("LD_UltraSchedulePrintDocument_E_InitializeMonthViewMulti")]
		public event InitializeMonthViewMultiEventHandler InitializeMonthViewMulti
		{
			add { this.Events.AddHandler( EVENT_INITIALIZEMONTHVIEWMULTI, value ); }
			remove { this.Events.RemoveHandler( EVENT_INITIALIZEMONTHVIEWMULTI, value ); }
		}

		/// <summary>
		/// Occurs when the multiple month view used for the date headers is initialized.
		/// </summary>
		[LocalizedDescription("LD_UltraSchedulePrintDocument_E_InitializeDateHeaderMonthViewMulti")]
		[LocalizedCategory("LC_Format")]
		public event InitializeMonthViewMultiEventHandler InitializeDateHeaderMonthViewMulti
		{
			add { this.Events.AddHandler( EVENT_INITIALIZEDATEHEADERMONTHVIEWMULTI, value ); }
			remove { this.Events.RemoveHandler( EVENT_INITIALIZEDATEHEADERMONTHVIEWMULTI, value ); }
		}

		#endregion // Events

		/// <summary>
		/// Exposes the license for the licensing infrastructure. It is null when validation found
		/// no license file or after Dispose.
		/// </summary>
		UltraLicense IUltraLicensedComponent.License
		{
			get { return this.license; }
		}
	}
}
