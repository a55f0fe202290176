using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Printing;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using System.Diagnostics;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinSchedule;

namespace Infragistics.Win.UltraWinSchedule
{
	#region UltraScheduleControlBase

    /// <summary>
	/// Base class for ultra scheduling controls.
	/// </summary>
    public abstract class UltraScheduleControlBase : UltraControlBase, System.ComponentModel.ISupportInitialize
    {
	
		#region Member Variables

		/// <summary>
		/// Created lazily by the CalendarInfo getter and added to ComponentContainer, so a default
		/// instance is disposed along with the control.
		/// </summary>
		private UltraCalendarInfo			calendarInfo				= null;
		private UltraCalendarLook			calendarLook				= null;
		private AppearancesCollection		appearances					= null;
		private IContainer					componentContainer			= null;
		
		/// <summary>
		/// Set between ISupportInitialize.BeginInit and EndInit, while designer-generated code is
		/// setting properties.
		/// </summary>
		private bool						isInitializing				= false;

		// Added a way to set the graphics if this calendar is being printed.
		//
		private UltraSchedulePrintDocument	printDocument				= null;

		/// <summary>
		/// Win32 virtual-key codes and window message ids used in key and mouse handling.
		/// </summary>
		internal const int VK_F4 = 0x73;
		internal const int VK_TAB = 9;
		internal const int VK_PRIOR = 33;
		internal const int VK_NEXT = 34;
		internal const int VK_END = 35;
		internal const int VK_HOME = 36;
		internal const int VK_UP = 38;
		internal const int VK_DOWN = 40;
		internal const int VK_ESCAPE = 27;
		internal const int VK_LEFT = 37;
		internal const int VK_RIGHT = 39;
		internal const int VK_ENTER = 13;
		internal const int WM_KEYDOWN = 0x100;
		internal const int WM_KEYUP = 0x101;
		internal const int WM_CHAR = 0x102;
		internal const int WM_LBUTTONDOWN = 0x0201;
		internal const int WM_RBUTTONDOWN = 0x0204;
		internal const string serializeAppearances = "Appearances";
		/// <summary>
		/// Longest run of an appointment description shown in the tooltip text.
		/// </summary>
		internal const int MaxDescriptionLength = 256;
		internal static readonly int MINIMUM_ACTIVITY_TOOLTIP_WIDTH = 152;
		
		// Added reminderSymbol wise caching of other resources like recurrenceSymbol, varianceSymbol,
		// reminderSymbolStream etc...
		//
		private System.Drawing.Image reminderSymbol			= null;
		private System.Drawing.Image recurrenceSymbol		= null;
		private System.Drawing.Image varianceSymbol			= null;
		private DefaultableBoolean   isMSOutlookFontAvailable = DefaultableBoolean.Default;
		/// <summary>
		/// Each symbol stream is kept open as long as its Bitmap, because a GDI+ bitmap built from
		/// a stream needs that stream for its lifetime; both are released in Dispose.
		/// </summary>
		private System.IO.Stream	 reminderSymbolStream = null;
		private System.IO.Stream	 recurrenceSymbolStream = null;
		private System.IO.Stream	 varianceSymbolStream = null;
		private SubObjectPropChangeEventHandler subObjectPropChangeHandler = null;

		// Added disposedEventHandler because Activity, CalendarInfo and 
		// CalendarLook were added to the ComponentContainer from
		// UltraScheduleControlBase instead of the the Calendar the property is
		// on.
		// 
		private EventHandler disposedEventHandler = null;
		
		#endregion // Member Variables

		#region Constructors

		/// <summary>
		/// Creates an instance of UltraScheduleControlBase.
		/// </summary>
		protected UltraScheduleControlBase( )
		{
		}

		#endregion // Constructors

		#region Properties

		#region RuntimeDetectable: CalendarInfo

		/// <summary>
        /// Specifies the UltraCalendarInfo instance that the control is using.
		/// </summary>	
		[ LocalizedCategory( "LC_Data" ) ]
		[ DefaultValue( null ) ]
		[ TypeConverter( typeof(CalendarInfoConverter) ) ]
		public UltraCalendarInfo CalendarInfo
		{
			get
			{
				// Lazily creates a default instance so the getter never returns null. It is put
				// into ComponentContainer so that it is disposed along with the control.
				if ( null == this.calendarInfo )
				{
					this.calendarInfo = new UltraCalendarInfo( this );
					
					// If the info is disposed elsewhere, OnDisposed clears the field and the next
					// get builds a new one.
					this.calendarInfo.Disposed += this.DisposedEventHandler;

					// Listen for the call to display the BeforeDisplayAppointmentDialog
					//
					this.calendarInfo.BeforeDisplayAppointmentDialog += 
						new DisplayAppointmentDialogEventHandler( this.OnBeforeDisplayAppointmentDialog );

					// Add the calendarInfo to the component container
					//
					this.ComponentContainer.Add( this.calendarInfo );

					// Tell the calendarInfo about changes.  This will put in some 
					// initial sample data for owners if the control is in
					// design mode.
					//
					this.OnCalendarInfoAttach(this.calendarInfo, null);
				}
			
				return this.calendarInfo;
			}
			set
			{
				// Assigning the current instance again does nothing, so handlers are never added
				// twice.
				if ( this.calendarInfo != value )
				{
					UltraCalendarInfo oldValue = this.calendarInfo;

					if ( null != oldValue )
					{
						// This added the first time to deal with a potential deadlock
						// condition.
						//
						oldValue.Disposed -= this.DisposedEventHandler;

						// Listen for the call to display the BeforeDisplayAppointmentDialog
						//
						oldValue.BeforeDisplayAppointmentDialog -= 
							new DisplayAppointmentDialogEventHandler( this.OnBeforeDisplayAppointmentDialog );

						// We had added the old calendarInfo to the component container, so
						// unhook and dispose it here.
						//
						if ( null != this.componentContainer )
						{
							// Only the first UltraCalendarInfo found is removed and disposed. The
							// loop breaks at once because removing an item changes the collection
							// being enumerated.
							foreach ( IComponent component in this.componentContainer.Components )
							{
								if ( component is UltraCalendarInfo )
								{
									this.componentContainer.Remove( component );
									component.Dispose();

									break;
								}
							}
						}
					}

					// assign the new value
					this.calendarInfo = value;

					// A null assignment is allowed; the next get then creates a fresh default
					// instance.
					if ( null != this.calendarInfo )
					{
						this.calendarInfo.Disposed += this.DisposedEventHandler;
						
						// Listen for the call to display the BeforeDisplayAppointmentDialog
						//
						this.calendarInfo.BeforeDisplayAppointmentDialog += 
							new DisplayAppointmentDialogEventHandler( this.OnBeforeDisplayAppointmentDialog );
					}

					// Tell the calendarInfo about changes
					//
					this.OnCalendarInfoAttach( this.calendarInfo, oldValue );
				}
			}
		}

		#endregion // CalendarInfo

		#region CalendarLook

		/// <summary>
		/// Specifies the UltraCalendarLook instance that the control is using.
		/// </summary>	
		[ DefaultValue( null ) ]
		[ LocalizedCategory( "LC_Appearance" ) ]
		[ TypeConverter( typeof(CalendarLookConverter) ) ]
		public UltraCalendarLook CalendarLook
		{
			get
			{
				if ( null == this.calendarLook )
				{
					// Lazy default, owned through ComponentContainer the same way as CalendarInfo.
					this.calendarLook = new UltraCalendarLook( this );

					this.calendarLook.Disposed += this.DisposedEventHandler;

					// Add the calendarLook to the component container
					//
					this.ComponentContainer.Add( this.calendarLook );

					// Tell the calendarLook about changes.
					//
					this.OnCalendarLookAttach(this.calendarLook, null );	
				}

				return this.calendarLook;
			}
			set
			{
				// Same replace sequence as CalendarInfo: unhook Disposed, remove and dispose the
				// container-owned instance, assign, rehook, then notify.
				if ( this.calendarLook != value )
				{
					UltraCalendarLook oldValue = this.calendarLook;

					if ( null != oldValue )
					{
						// This added the first time to deal with a potential deadlock
						// condition.
						//
						oldValue.Disposed -= this.DisposedEventHandler;

						// We had added the old calendarLook to the component container, so
						// unhook and dispose it here.
						//
						if ( null != this.componentContainer )
						{
							foreach ( IComponent component in this.componentContainer.Components )
							{
								if ( component is UltraCalendarLook )
								{
									this.componentContainer.Remove( component );									
									component.Dispose();

									break;
								}
							}
						}
					}

					// assign the new value
					this.calendarLook = value;

					if ( null != this.calendarLook )
						this.calendarLook.Disposed += this.DisposedEventHandler;

					// Tell the calendarLook about changes
					//
					this.OnCalendarLookAttach( this.calendarLook, oldValue );
				}
			}
		}

		#endregion // CalendarLook	

		#region Appearances

		/// <summary>
		/// Specifies the AppearancesCollection instance that the control is using.
		/// </summary>
		[ LocalizedCategory( "LC_Appearance" ),
		LocalizedDescription("LD_UltraScheduleControlBase_P_Appearances") ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Content ) ]
		public AppearancesCollection Appearances
		{
			get
			{
				if ( null == this.appearances )
				{
					// The collection has no owner; its changes reach the control only through
					// SubObjectPropChangeHandler.
					this.appearances = new AppearancesCollection( null );
					this.appearances.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.appearances;
			}
		}

		/// <summary>
		/// Returns true if the Appearances need to be serialized.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		protected bool ShouldSerializeAppearances( )
		{
			// Serialized only when at least one appearance exists, so an empty or never-touched
			// collection writes no designer code.
			if ( null != this.appearances && this.appearances.Count > 0 )
				return true;

			return false;
		}

		/// <summary>
		/// Resets the Appearances to its default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public virtual void ResetAppearances( )
		{
			if ( null != this.appearances )
			{
				// The handler comes off before the field is dropped, so the discarded collection
				// can no longer raise property changes on this control. The next get creates a
				// new, empty collection.
				this.appearances.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.appearances = null;
			}
		}

		#endregion Appearances

		#region IsPrint
		// Added a way to set the graphics if this calendar is being printed.
		//
		internal UltraSchedulePrintDocument PrintDocument
		{
			get
			{
				return this.printDocument;
			}
			set
			{
				this.printDocument = value;
			}
		}

		internal bool IsPrint
		{
			get
			{
				return null != this.printDocument;
			}
		}

		internal bool HideSelection
		{
			get
			{
				return this.IsPrint;
			}
		}

		internal bool HideMoreActivityIndicator
		{
			get
			{
				return this.IsPrint;
			}
		}

		internal ColorRenderMode ColorRenderMode
		{
			get
			{
				// Outside print mode, colors are always rendered as set.
				if ( null != this.printDocument )
					return this.printDocument.PrintColorStyle;

				return ColorRenderMode.AsSet;
			}
		}
		#endregion IsPrint
		#endregion // Properties

		#region Methods

		#region ISupportInitialize implementation

		void ISupportInitialize.BeginInit( )
		{
			this.isInitializing = true;
			this.OnBeginInit( );
		}

		void ISupportInitialize.EndInit( )
		{
			this.isInitializing = false;
			this.OnEndInit( );
		}

		/// <summary>
		/// Invoked when ISupportInitialize.BeginInit is called to indicate the begining of the initialization. 
		/// Useful for performance purposes.
		/// </summary>
		protected virtual void OnBeginInit( ) { }

		/// <summary>
		/// Invoked when ISupportInitialize.EndInit is called to indicate the ending of the initialization. 
		/// Useful for performance purposes.
		/// </summary>
		protected virtual void OnEndInit( ) { }

		#endregion // ISupportInitialize implementation

		#region ISupportInitialize support

		internal bool IsInitializing
		{
			get
			{
				return this.isInitializing;
			}
		}

		#endregion // ISupportInitialize support
		#region Methods maintained for backward compatibility

		/// <summary>
		/// Perform a system action identified by its id.
		/// </summary>
		/// <param name="param1">Identifies the action to be performed.</param>
		/// <param name="param2">Not used in this instance.</param>
		/// <param name="param3">Not used in this instance.</param>
		/// <returns> true if the specified action can be performed.</returns>
		protected bool PerformAction( int param1, bool param2, bool param3 )
		{
			// Always returns false, whatever the arguments.
			return false;
		}


		#endregion Methods maintained for backward compatibility


		#region ForwardMouseEvents

		internal void OnKeyDownForwarded(KeyEventArgs e)
		{
			this.OnKeyDown( e );
		}

		internal void OnKeyPressForwarded(KeyPressEventArgs e)
		{
			this.OnKeyPress( e );
		}

		internal void OnKeyUpForwarded(KeyEventArgs e)
		{
			this.OnKeyUp( e );
		}

		internal void ForwardMouseUp( System.Windows.Forms.MouseEventArgs e )
		{
			// The UltraControlBase now implments AccessibleObjectEx so
			// hit tests are passed down to the ControlUIElements
			//
			this.OnMouseUp( e );
		}

		#endregion // ForwardMouseEvents

		#region InputCharHook

		protected override bool IsInputChar( char charCode )
		{
			// Characters typed while the alt key is down are not input characters
			//
			if ( ( Control.ModifierKeys & Keys.Alt ) == Keys.Alt )
				return false;

			return true;
		}

		#endregion //InputCharHook
		
		#region ApplyDayOfWeekDescriptionToFormatString

		internal void ApplyDayOfWeekDescriptionToFormatString( DateTime date, ref string formatString )
		{
			// Indexed by System.DayOfWeek; the lookup can return null, and then the format is left
			// unchanged.
			DayOfWeek dayOfWeek = this.CalendarInfo.DaysOfWeek[ date.DayOfWeek ];

			if ( null == dayOfWeek )
				return;

			if ( null == formatString || string.Empty == formatString )
				return;

			if ( ( null == dayOfWeek.LongDescription || dayOfWeek.LongDescription.Length == 0 ) &&
				( null == dayOfWeek.ShortDescription || dayOfWeek.ShortDescription.Length == 0 ) )
				return;

			// The long form must be replaced before the short form, because "ddd" is a prefix of
			// "dddd". The long text is wrapped in quotes, so the later "ddd" pass sees it as a
			// literal and leaves it alone. Example: "dddd, MMM d" with LongDescription Mon becomes
			// "'Mon', MMM d".
			if ( dayOfWeek.LongDescription != null && dayOfWeek.LongDescription.Length > 0 )
			{
				StringBuilder val = new StringBuilder( "'" );
				val.Append( dayOfWeek.LongDescription );
				val.Append( "'" );

				ReplaceIfNotInsideLiteralString( "dddd", val.ToString( ), ref formatString );
			}

            if (dayOfWeek.ShortDescription != null && dayOfWeek.ShortDescription.Length > 0)
			{
				StringBuilder val = new StringBuilder( "'" );
				val.Append( dayOfWeek.ShortDescription );
				val.Append( "'" );

				ReplaceIfNotInsideLiteralString( "ddd", val.ToString( ), ref formatString );
			}
		}
		#endregion //ApplyDayOfWeekDescriptionToFormatString

		#region ApplyMonthOfYearDescriptionToFormatString

		internal void ApplyMonthOfYearDescriptionToFormatString( DateTime date, ref string formatString )
		{
			// Indexed by month number, 1 to 12.
			MonthOfYear moy = this.CalendarInfo.MonthsOfYear[ date.Month ];

			if ( null == moy )
				return;

			if ( null == formatString || formatString.Length == 0 )
				return;

			if ( ( null == moy.LongDescription || moy.LongDescription.Length == 0 ) &&
				( null == moy.ShortDescription || moy.ShortDescription.Length == 0 ) )
				return;

			// "MMMM" is replaced before "MMM" for the same prefix reason as the day names.
			if ( moy.LongDescription != null && moy.LongDescription.Length > 0 )
			{
				StringBuilder value = new StringBuilder( "'" );
				value.Append( moy.LongDescription );
				value.Append( "'" );

				ReplaceIfNotInsideLiteralString( "MMMM", value.ToString( ), ref formatString );
			}

            if (moy.ShortDescription != null && moy.ShortDescription.Length > 0)
			{
				StringBuilder value = new StringBuilder( "'" );
				value.Append( moy.ShortDescription );
				value.Append( "'" );

				ReplaceIfNotInsideLiteralString( "MMM", value.ToString( ), ref formatString );
			}
		}

		#endregion // ApplyMonthOfYearDescriptionToFormatString

		#region StripLiteralsOffEndsOfDateFormatString

		/// <summary>
		/// Trims non-pattern characters from both ends, one character per recursive call, until the
		/// string starts and ends with d, M, y or a quote, or becomes empty. Example: "dddd, MMMM
		/// d, yyyy." becomes "dddd, MMMM d, yyyy".
		/// </summary>
		internal static void StripLiteralsOffEndsOfDateFormatString( ref string val )
		{
			if ( null == val || val.Length == 0 )
				return;
			
			// Strip literals off the end
			if ( ! val.EndsWith( "d" ) && 
				! val.EndsWith( "M" ) &&
				! val.EndsWith( "y" ) &&
				! val.EndsWith( "'" ) )
			{
				val = val.Substring( 0, val.Length - 1 );
			
				// A string made only of literal characters is trimmed down to empty; the empty
				// check above then ends the recursion.
				StripLiteralsOffEndsOfDateFormatString( ref val );
			}

			// Strip literals off the beginning
			if ( ! val.StartsWith( "d" ) && 
				! val.StartsWith( "M" ) &&
				! val.StartsWith( "y" ) &&				
				! val.StartsWith( "'" ) )
			{
				val = val.Substring( 1, val.Length - 1 );
			
				StripLiteralsOffEndsOfDateFormatString( ref val );
			}
		}
		#endregion StripLiteralsOffEndsOfDateFormatString
		
		#region ContainsChar

		internal static bool ContainsChar( string text, char character )
		{
			if (text == null || text.Length == 0)
				return false;

			for ( int i = 0; i < text.Length; i ++ )
				if ( text[i] == character )
					return true;

			return false;
		}

		#endregion ContainsChar
		
		#region UnmanagedCodeRights

		internal static bool HasUnmanagedCodeRights
		{
			get
			{
				try
				{
					System.Security.Permissions.SecurityPermission securityPerm = new System.Security.Permissions.SecurityPermission(
						System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode );

					// Assert followed by Demand. Any SecurityException, or any other exception, is
					// reported as false rather than passed on.
					securityPerm.Assert();
					securityPerm.Demand();

					return true;
				}
				catch
				{
					return false;
				}
			}
		}

		#endregion // UnmanagedCodeRights

		#region IsAnyDayInDateRangeEnabled

		internal bool IsAnyDayInDateRangeEnabled( DateTime startDate, DateTime endDate )
		{
			// Endpoints are checked first, so a range with an enabled endpoint needs no walk.
			if ( this.CalendarInfo.IsDateEnabled( startDate ) || this.CalendarInfo.IsDateEnabled( endDate ) )
				return true;

			DateTime date = startDate.Date;
			DateTime endOfDateRange = endDate.Date;

			// A reversed range is swapped so the walk always runs forward.
			if ( startDate > endDate )
			{
				date = endDate;
				endOfDateRange = startDate;
			}

			// The walk includes both ends and makes one IsDateEnabled call per day, so its cost
			// grows with the span.
			while ( date <= endOfDateRange )
			{
				if ( this.CalendarInfo.IsDateEnabled( date ) )
					return true;

				date = date.AddDays( 1 );
			}

			return false;
		}

		#endregion // IsAnyDayInDateRangeEnabled

		#region StripLiteralsOffEndsOfTimeFormatString
		/// <summary>
		/// Same trimming as the date version, but the kept ends are h, H, m, s, t or a quote.
		/// </summary>
		internal static void StripLiteralsOffEndsOfTimeFormatString( ref string val )
		{
			if ( null == val || val.Length == 0 )
				return;
			
			// Strip literals off the end
			if ( ! val.EndsWith( "h" ) && 
				! val.EndsWith( "H" ) &&
				! val.EndsWith( "m" ) &&
				! val.EndsWith( "s" ) &&
				! val.EndsWith( "t" ) &&
				! val.EndsWith( "'" ) )
			{
				val = val.Substring( 0, val.Length - 1 );
			
				StripLiteralsOffEndsOfTimeFormatString( ref val );
			}

			// Strip literals off the beginning
			if ( ! val.StartsWith( "h" ) &&
				! val.StartsWith( "H" ) &&
				! val.StartsWith( "m" ) &&
				! val.StartsWith( "s" ) &&
				! val.StartsWith( "t" ) &&				
				! val.StartsWith( "'" ) )
			{
				val = val.Substring( 1, val.Length - 1 );
			
				StripLiteralsOffEndsOfTimeFormatString( ref val );
			}
		}
		#endregion StripLiteralsOffEndsOfTimeFormatString
		#region GetFormattedAppointmentTime

		// Refactored to be a static method so it could be called by the PrintDocument
		internal static string GetFormattedAppointmentTime( Appointment appointment, bool endTime )
		{
			if ( appointment == null || appointment.AllDayEvent )
				return string.Empty;

			// The designators are lowercased, for example "pm", and are appended by hand because
			// the "t" specifier is stripped below.
			string amString = CultureInfo.CurrentCulture.DateTimeFormat.AMDesignator.ToLower( CultureInfo.CurrentCulture );
			string pmString = CultureInfo.CurrentCulture.DateTimeFormat.PMDesignator.ToLower( CultureInfo.CurrentCulture );

			string formatString = CultureInfo.CurrentCulture.DateTimeFormat.LongTimePattern;
			// Seconds and AM/PM specifiers are removed outside quoted literals; then the trailing
			// separators they leave are trimmed. Example: "h:mm:ss tt" becomes "h:mm: " and then
			// "h:mm", so 14:30 is shown as "2:30pm".
			ReplaceIfNotInsideLiteralString( "s", string.Empty, ref formatString );
			ReplaceIfNotInsideLiteralString( "t", string.Empty, ref formatString );

			StripLiteralsOffEndsOfTimeFormatString( ref formatString );

			// A lowercase 'h' means a 12-hour clock, and only then is a designator added. "HH:mm"
			// gives "14:30" with no suffix.
			bool formatStringContainsHourDesignator = ContainsChar( formatString, 'h' );

			string returnVal;

			DateTime dt;
			if ( endTime )
				dt = appointment.EndDateTime;
			else
				dt = appointment.StartDateTime;

			returnVal = dt.ToString( formatString );

			if ( formatStringContainsHourDesignator )
			{
				if ( dt.Hour < 12 )
					returnVal += amString;
				else
					returnVal += pmString;
			}

			return returnVal;
		}
		#endregion GetFormattedAppointmentTime
		#region GetAppointmentToolTipText

		// Refactored to be a static method so it could be called by the PrintDocument
		internal static string GetAppointmentToolTipText( Appointment appointment )
		{
			if ( appointment == null || appointment.AllDayEvent )
				return string.Empty;

			StringBuilder text = new StringBuilder( 50 );

			text.Append( GetFormattedAppointmentTime( appointment, false ) );
			text.Append( '-' );
			text.Append( GetFormattedAppointmentTime( appointment, true ) );

			if ( appointment.Subject != null && appointment.Subject.Length > 0 )
			{
				text.Append( ' ' );
				text.Append( appointment.Subject );
			}

			if ( appointment.Location != null && appointment.Location.Length > 0 )
			{
				text.Append( " (" );
				text.Append( appointment.Location );
				text.Append( ")" );
			}

			// The description line is added for single-day appointments, or for multi-day ones
			// shorter than 24 hours. Example result: "9:00am-10:30am Review (Room 4)" followed by
			// a line with the description.
			if ( ! appointment.IsMultiDay || appointment.EndDateTime.Subtract( appointment.StartDateTime ) < new TimeSpan( 1, 0, 0, 0 ) )
			{
				text.Append( "\r\n" );

				// Descriptions are cut to MaxDescriptionLength (256) characters.
				if ( appointment.Description.Length > MaxDescriptionLength )
				{
					text.Append( appointment.Description.Substring( 0, MaxDescriptionLength ) );
				}
				else
				{
					text.Append( appointment.Description );
				}
			}

			return text.ToString( );
		}
		#endregion GetAppointmentToolTipText
		#region CleanFormatString
		/// <summary>
		/// Repairs unbalanced single quotes so the string can be used as a format pattern. In all
		/// cases, including the early returns, the finally block strips backslashes.
		/// </summary>
		internal static void CleanFormatString( ref string formatString )
		{
			if ( formatString == null || formatString.Length == 0 )
				return;

			try
			{
				char c = '\'';
				int count = 0;

				for ( int i = 0; i < formatString.Length; i ++ )
				{
					if ( formatString[i] == c )
						count ++;
				}

				// A lone quote is simply removed. An even count is treated as balanced and left
				// alone.
				if ( count == 1 )
				{
					formatString = formatString.Replace( "'", "" );
				}
				else if ( count % 2 != 0 )
				{
					// With an odd count above one, quotes are removed while scanning back from the
					// end. If the quote found is the last character, it is dropped and the scan
					// stops.
					for ( int i = formatString.Length - 1; i > 0; i-- )
					{
						if ( formatString[i] == c )
						{
							if ( i == 0 )
							{
								formatString = formatString.Substring( 1, formatString.Length - 1 );
								return;
							}

							if ( i == formatString.Length - 1 )
							{
								formatString = formatString.Substring( 0, formatString.Length - 1 );
								return;
							}
							
							formatString = formatString.Substring( 0, i ) + 
								formatString.Substring( i + 1, formatString.Length - ( i + 1 ) );
						}
					}
				}				
			}
			finally
			{
				formatString = formatString.Replace( "\\", string.Empty );
			}
		}
		#endregion CleanFormatString
		#region IsMonthAlternate
		/// <summary>
		/// True when the date's month has a different parity than today's month. Example: today in
		/// March and a date in April gives true; a date in May gives false. Adjacent months
		/// therefore always alternate, across years as well.
		/// </summary>
		internal static bool IsMonthAlternate( DateTime date )
		{
			DateTime today = DateTime.Today;

			int todayMod2 = today.Month % 2;
			int dateMod2 = date.Month % 2;

			return todayMod2 != dateMod2;
		}
		#endregion IsMonthAlternate
		#region ReplaceIfNotInsideLiteralString
		
		/// <summary>
		/// Replaces a string within a string when the text to replace is NOT a literal
		/// </summary>
		/// <param name="oldValue">The expression to replace</param>
		/// <param name="newValue">The new value</param>
		/// <param name="val">the original string to perform the replace within</param>
		internal static void ReplaceIfNotInsideLiteralString( string oldValue, string newValue, ref string val )
		{
			if ( null == val || val.Length == 0 )
				return;

			// divide the string up into pieces
			char[] separator = new char[1];
			separator[0] = '\'';
			// After splitting on the quote character, pieces at odd indices were inside quotes and
			// pieces at even indices were outside. Example: "dddd 'at' h" splits into ["dddd ",
			// "at", " h"].
			string[] strings = val.Split( separator );

			// if there are only two pieces, literals are unbalanced and we should remove signal chars
			if ( strings.Length == 2 )
			{
				val = val.Replace( separator[0].ToString(), string.Empty );
				return;
			}

			// dissect, replace and reassemble
			bool hadLiteral = false;
			for ( int i = 0; i < strings.Length; i ++ )
			{
				// Only even pieces, which lie outside quotes, get the replacement.
				if ( i % 2 == 1 )
					hadLiteral = true;
				else
					hadLiteral = false;

				if ( ! hadLiteral )
					// replace oldValue with newValue for that piece
					strings[i] = strings[i].Replace( oldValue, newValue );
			}

			string cleanedString = string.Empty;

			// reassemble
			char separatorChar = separator[0];
			// Rebuilds the string, putting a quote back between pieces. A leading or trailing
			// quote in the input turns the empty first or last piece into a lone quote.
			for ( int i = 0; i < strings.Length; i ++ )
			{
				// Only preserve the separator if it doesn't begin or end the string
				//
                if (val.StartsWith(separatorChar.ToString()) && i == 0 || val.EndsWith(separatorChar.ToString()) && i == strings.Length - 1)
				{
					cleanedString += separatorChar;
				}
				else if ( i == strings.Length - 1 && ! val.EndsWith( separatorChar.ToString() ) )
				{
					// don't append separators at the end
					cleanedString += strings[i];
				}
				else
				{
					cleanedString += strings[i] + separatorChar;
				}
			}

			// If the end of the string was a quote, then we'll remove the trailing quote which
			// adjusts for it being placed before the val.EndsWith test.  This prevents the removal
			// of beginning quotes when we're finished
			//
			if ( cleanedString.Length > 1 && cleanedString.Substring( cleanedString.Length - 2, 2 ) == separatorChar.ToString( ) + separatorChar.ToString( ) )
				cleanedString = cleanedString.Substring( 0, cleanedString.Length - 1 );

			val = cleanedString;
		}
		#endregion ReplaceIfNotInsideLiteralString
		#region StripYearPortionFromFormatString

		internal static void StripYearPortionFromFormatString( ref string formatString )
		{
			try
			{
				// The regex-based RemoveYear is tried first. The culture-pattern approach below
				// runs only if it throws.
				formatString = RemoveYear( formatString );
				return;
			}
			catch 
			{			
				// do nothing and default to the method below
			}

			// This is an alternate way to do this and it is only
			// used if the call to RemoveYear throws an exception
			if ( ! ContainsChar( formatString, '\'' ) )			
			{
			    formatString = formatString.Replace( "y", string.Empty );
			    return;
			}

			string result = string.Empty;

			// try to compose the format string
			string yearMonth = CultureInfo.CurrentCulture.DateTimeFormat.YearMonthPattern;
			string monthDay = CultureInfo.CurrentCulture.DateTimeFormat.MonthDayPattern;
			string longDate = CultureInfo.CurrentCulture.DateTimeFormat.LongDatePattern;

			// strip the month day pattern down until it matches "somechars dd" OR it matches nothing

			string monthDayPattern = monthDay;
			int index = -1;
			bool foundMonthDay = false;
			// Shortens MonthDayPattern from the right until it is a substring of YearMonthPattern,
			// or until it is empty.
			while ( monthDayPattern.Length > 0 )
			{
				index = yearMonth.IndexOf( monthDayPattern );

				if ( index >= 0 )
				{
					foundMonthDay = true;
					break;
				}

				monthDayPattern = monthDayPattern.Substring( 0, monthDayPattern.Length - 1 );
			}

			// if we didn't find something using either pattern, go back to the original code
			if ( ! foundMonthDay )
			{
				// strip out the "y"s and hope for the best
				ReplaceIfNotInsideLiteralString( "y", string.Empty, ref formatString );
				return;
			}

			// now, since we have a yearMonth pattern like 12/2003 and a monthDayPatternStripped
			//  pattern like 12/ we can remove the difference and do the replaces
			result = yearMonth;
			// The part of YearMonthPattern left after removing the shared month part is taken as
			// the year part, and is removed from the format string.
			result = result.Replace( monthDayPattern, string.Empty );

			formatString = formatString.Replace( result, string.Empty );

			ReplaceIfNotInsideLiteralString( "y", string.Empty, ref formatString );
		}

		private static string RemoveYear( string format )
		{
			// The format is split into tokens: quoted literals, y runs, M runs, the era "gg", d
			// runs, separators, whitespace and other text. ExplicitCapture keeps only the named
			// groups.
			Regex reStrip = new Regex(
				@"(?<literals>('[^']*'))|(?<year>[y]+)|(?<month>[M]+)|(?<era>gg)|(?<day>d+)|(?<separator>[/,.]+)|(?<whitespace>[\f\n\r\t\v\x85\p{Z}]+)|(?<other>[^\f\n\r\t\v\x85\p{Z}'Mdgy]+)",
				RegexOptions.ExplicitCapture );

			MatchCollection matches = reStrip.Matches( format );

			StringBuilder result = new StringBuilder( );

			int lastPartLoc = -1;
			int lastPartEnd = -1;
			bool inYear = false;

			foreach ( Match m in matches )
			{
				for ( int i = 0; i < m.Groups.Count; i++ )
				{
					Group g = m.Groups[i];
					// Group 0 is the Match itself and is skipped, so only the named token group
					// that matched is handled.
					if ( g.Success &&
						g.GetType() != typeof( Match ) )
					{
						String groupName = reStrip.GroupNameFromNumber( i );
                        switch (groupName)
                        {
							// Any separators or literals collected since the last month or day
							// token are removed with the year. While inYear is set, the tokens
							// that follow are dropped too. Example: "MMMM d, yyyy" becomes "MMMM
							// d".
							case "year":
                                // Also remove any dangling text from previous or following fields
                                if (lastPartLoc >= 0)
                                    result.Remove(lastPartLoc, result.Length - lastPartLoc);
								inYear = true;
								break;

							case "month":
							case "day":
								inYear = false;
								// A month or day token that directly follows another month or day
								// token gets a space between them. Example: "yyyyMMdd" becomes "MM
								// dd".
								if ( lastPartEnd == result.Length )
									result.Append( ' ' );
								int startIndex = result.Length;
								result.Append( g.Value );

								lastPartEnd = result.Length;

								lastPartLoc = -1;

								break;

							case "separator":
							case "literals":
							case "whitespace":
							case "other":

								if ( ! inYear )
								{
									// lastPartLoc marks where the current run of separators began,
									// so a following year token can cut back to that point.
									if ( lastPartLoc == -1 )
										lastPartLoc = result.Length;

									result.Append( g.Value );

									int dst = result.Length;
								}

								break;

						}
					}
				}
			}

			return result.ToString( );

		}

		#endregion StripYearPortionFromFormatString
		#region IsFormActive
		internal static bool IsFormActive( Form form )
		{
			if ( null == form )
				return false;

			// if this form itself is active return true
			if ( form == Form.ActiveForm )
				return true;

			// if this form is an mdi child and the mdi parent's active mdi child is this form, return true
			if ( form.IsMdiChild && 
				null != form.MdiParent &&
				form == form.MdiParent.ActiveMdiChild )
				return true;

			return false;
		}
		#endregion IsFormActive
		#region GetFirstLineOfString
		internal static string GetFirstLineOfString( string text )
		{
			if ( text == null || text.Length == 0 )
				return string.Empty;

			bool foundLineFeed = false;

			int i = 0;
			for ( i = 0; i < text.Length; i ++ )
			{
				// Only '\n' ends the line, so with "\r\n" endings the returned text keeps its
				// trailing '\r'.
				if ( text[i] == '\n' )
				{
					foundLineFeed = true;
					break;
				}
			}

			if ( ! foundLineFeed )
				return text;
			else 
				return text.Substring( 0, i );
		}
		#endregion GetFirstLineOfString

		#region IsDesignMode

		internal bool IsDesignMode
		{
			get
			{
				return this.DesignMode;
			}
		}

		#endregion // IsDesignMode

		#region EditorInfoProvider

		internal IEmbeddableEditorOwner EditorInfoProvider
		{
			get
			{
				return this as IEmbeddableEditorOwner;
			}
		}

		#endregion // EditorInfoProvider

		#region GetCachedGraphics

		internal Graphics GetCachedGraphics( )
		{
			// In print mode, measurement uses the print document's graphics. That object is not
			// released here; see ReleaseCachedGraphics.
			if ( this.IsPrint )
				return this.PrintDocument.GetMeasurementGraphics( );

			return DrawUtility.GetCachedGraphics( this );
		}

		internal void ReleaseCachedGraphics( Graphics g )
		{
			// Must be paired with GetCachedGraphics. In print mode, nothing was taken from
			// DrawUtility, so nothing is released.
			if ( ! this.IsPrint )
				DrawUtility.ReleaseCachedGraphics( g );
		}

		#endregion // GetCachedGraphics

		#region IsDayOfWeekVisible

		internal bool IsDayOfWeekVisible( DayOfWeekEnum dayOfWeek )
		{
			return this.IsDayOfWeekVisible( CalendarInfo.DaysOfWeek[dayOfWeek] );
		}

		internal bool IsDayOfWeekVisible( System.DayOfWeek dayOfWeek )
		{
			return this.IsDayOfWeekVisible( CalendarInfo.DaysOfWeek[dayOfWeek] );
		}

		internal bool IsDayOfWeekVisible( DayOfWeek dayOfWeek )
		{
			// In print mode, visibility is decided by the print document and can differ from the
			// DayOfWeek.Visible flag.
			if ( this.IsPrint )
				return this.PrintDocument.IsDayOfWeekVisible( dayOfWeek, this );

			return null != dayOfWeek && dayOfWeek.Visible;
		}

		#endregion // IsDayOfWeekVisible

		#region GetFirstVisibleDay

		internal DayOfWeek GetFirstVisibleDay( )
		{
			DayOfWeek day = this.CalendarInfo.DaysOfWeek.GetFirstVisibleDay( );
			
			// A null day is returned as is. A day the collection reports but this control hides,
			// for example while printing, leads to a search forward.
			if ( this.IsDayOfWeekVisible( day ) || null == day )
				return day;

			return this.GetNextVisibleDay( day.DayOfTheWeek );
		}

		#endregion // GetFirstVisibleDay

		#region GetNextVisibleDay

		internal DayOfWeek GetNextVisibleDay( DayOfWeekEnum dayOfTheWeek )
		{
			DayOfWeek day = this.CalendarInfo.DaysOfWeek.GetNextVisibleDay( dayOfTheWeek );

			if ( this.IsDayOfWeekVisible( day ) || null == day )
				return day;
			
			// The week has seven days, so six more steps reach every other day once. Null means no
			// day passes IsDayOfWeekVisible.
			for ( int i = 0; i < 6; i++ )
			{
				day = this.CalendarInfo.DaysOfWeek.GetNextVisibleDay( day.DayOfTheWeek );

				if ( this.IsDayOfWeekVisible( day ) )
					return day;
			}

			return null;
		}

		#endregion // GetNextVisibleDay

		#region GetPreviousVisibleDay

		internal DayOfWeek GetPreviousVisibleDay( DayOfWeekEnum dayOfTheWeek )
		{
			DayOfWeek day = this.CalendarInfo.DaysOfWeek.GetPreviousVisibleDay( dayOfTheWeek );

			if ( this.IsDayOfWeekVisible( day ) || null == day )
				return day;

			// Same bounded six-step search as GetNextVisibleDay, run backward.
			for ( int i = 0; i < 6; i++ )
			{
				day = this.CalendarInfo.DaysOfWeek.GetPreviousVisibleDay( day.DayOfTheWeek );

				if ( this.IsDayOfWeekVisible( day ) )
					return day;
			}

			return null;
		}

		#endregion // GetPreviousVisibleDay

		#region GetNextVisibleDay/GetPreviousVisibleDay (DateTime)

		// The date of the next (or previous) day whose day of the week this control shows. When no
		// day is visible the date moves by one day.
		internal DateTime GetNextVisibleDay( DateTime date )
		{
			return this.StepToVisibleDay( date, this.GetNextVisibleDay( (DayOfWeekEnum)date.DayOfWeek ), 1 );
		}

		internal DateTime GetPreviousVisibleDay( DateTime date )
		{
			return this.StepToVisibleDay( date, this.GetPreviousVisibleDay( (DayOfWeekEnum)date.DayOfWeek ), -1 );
		}

		private DateTime StepToVisibleDay( DateTime date, DayOfWeek day, int direction )
		{
			int days = 1;

			if ( day != null )
			{
				days = ( direction * ( (int)day.DayOfTheWeek - (int)date.DayOfWeek ) + 7 ) % 7;

				if ( days == 0 )
					days = 7;
			}

			if ( direction > 0 && ( DateTime.MaxValue.Date - date.Date ).TotalDays < days )
				return date;

			if ( direction < 0 && ( date.Date - DateTime.MinValue.Date ).TotalDays < days )
				return date;

			return date.AddDays( direction * days );
		}

		#endregion // GetNextVisibleDay/GetPreviousVisibleDay (DateTime)

		#region ThemesActive

		internal bool ThemesActive
		{
			get
			{
				return this.SupportThemes
					&& XPThemes.ThemesSupported
					&& XPThemes.IsThemeActive
					&& XPThemes.AppControlsThemeThemed;
			}
		}

		#endregion // ThemesActive

		#region TodayBorderColor

		internal Color TodayBorderColor
		{
			get
			{
				// The Traditional view style draws no today border.
				if ( this.CalendarLook.ViewStyle == Infragistics.Win.UltraWinSchedule.ViewStyle.Standard )
					return Color.Empty;

				Color todayBorderColor;

				// An explicit BorderColor on the today header appearance takes precedence over the
				// themed default.
				if ( this.CalendarLook.HasTodayHeaderAppearance && this.CalendarLook.TodayHeaderAppearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor) )
					todayBorderColor = this.CalendarLook.TodayHeaderAppearance.BorderColor;
				else 
					todayBorderColor = Outlook2003Colors.GetTodayBorderColor(this.SupportThemes);

				// Print color modes override the color: gray-scale for PrintInLightGray, and no
				// border for NoColorPrint.
				switch ( this.ColorRenderMode )
				{
					case ColorRenderMode.PrintInLightGray:
						return DrawUtility.ConvertToGrayScale( todayBorderColor );
					case ColorRenderMode.NoColorPrint:
						return Color.Empty;
				}
				return todayBorderColor;
			}
		}

		#endregion // TodayBorderColor

		#region ReminderSymbol
		internal System.Drawing.Image ReminderSymbol
		{
			get
			{
				if ( null == this.reminderSymbol )
				{
					Type type = typeof( UltraScheduleControlBase );
					
					// Loaded once from an embedded resource under this type's namespace. The
					// stream stays open for the bitmap.
					this.reminderSymbolStream = type.Module.Assembly.GetManifestResourceStream( type, "reminder_symbol.bmp" );
					
					this.reminderSymbol = new Bitmap( this.reminderSymbolStream );
				}

				return this.reminderSymbol;
			}
		}
		#endregion ReminderSymbol
		#region RecurrenceSymbol
		internal System.Drawing.Image RecurrenceSymbol
		{
			get
			{
				if ( null == this.recurrenceSymbol )
				{
					Type type = typeof( UltraScheduleControlBase );
					this.recurrenceSymbolStream = type.Module.Assembly.GetManifestResourceStream( type, "recurrence_symbol.bmp" );
					this.recurrenceSymbol = new Bitmap( this.recurrenceSymbolStream );
				}

				return this.recurrenceSymbol;
			}
		}
		#endregion RecurrenceSymbol
		#region VarianceSymbol
		internal System.Drawing.Image VarianceSymbol
		{
			get
			{
				if ( null == this.varianceSymbol )
				{
					Type type = typeof( UltraScheduleControlBase );
					this.varianceSymbolStream = type.Module.Assembly.GetManifestResourceStream( type, "variance_symbol.bmp" );
					this.varianceSymbol = new Bitmap( this.varianceSymbolStream );
				}

				return this.varianceSymbol;
			}
		}
		#endregion VarianceSymbol
		#region IsMSOutlookFontAvailable
		internal bool IsMSOutlookFontAvailable
		{
			get
			{
				// The font scan runs at most once per control. The result is cached as True or
				// False, so Default means not yet checked.
				if ( this.isMSOutlookFontAvailable == DefaultableBoolean.Default )
				{
					// 
					// Check to see if the MoD Timezone font is installed on this computer
					System.Drawing.Text.InstalledFontCollection fonts = new System.Drawing.Text.InstalledFontCollection();

					if ( null == fonts )
						return false;

					this.isMSOutlookFontAvailable = DefaultableBoolean.False;

					for ( int i = 0; i < fonts.Families.GetLength(0); i ++ )
					{
						FontFamily family = fonts.Families[i];

						// Compared by exact family name.
						if ( family.Name == "MS Outlook" )
						{
							this.isMSOutlookFontAvailable = DefaultableBoolean.True;
							break;
						}
					}
				}

				if ( this.isMSOutlookFontAvailable != DefaultableBoolean.True )
					return false;

				return true;
			}
		}
		#endregion IsMSOutlookFontAvailable


		#region ShouldDirtyElementsOnAppearancePropChange
		internal static bool ShouldDirtyElementsOnAppearancePropChange( AppearancePropIds propId )
		{
			// A test (id & mask) == id holds when every bit of id is also set in mask. Such ids
			// leave child elements clean. An id of 0 always matches, so it returns false. Example:
			// id 5 is inside mask 23, so it returns false.
			int id = (int)propId;

			// should not dirty child elements on the following appearance porperty changes
			if ( 
				( id & 16 ) == id ||
				( id & 1 ) == id ||
				( id & 23 ) == id ||
				( id & 17 ) == id ||
				( id & 22 ) == id ||
				( id & 19 ) == id ||
				( id & 3 ) == id ||
				( id & 27 ) == id ||
				( id & 2 ) == id ||
				( id & 21 ) == id ||
				( id & 18 ) == id ||
				( id & 15 ) == id ||
				( id & 13 ) == id ||
				( id & 14 ) == id ||
				( id & 28 ) == id )
			{
				return false;
			}
			
			return true;
		}
		#endregion ShouldDirtyChildElementsOnAppearancePropChange		

		#region OnSubObjectPropChanged

		/// 
		/// <summary>
		/// Called when a property of one of the sub-objects changes.
		/// </summary>
		/// 
		/// <remarks>
		/// <para class="body">
		/// The control listens to certain events of all the sub-objects to which it maintains reference. When events of those sub-objects are fired, the control is notified of these events. The source of the notification is accessible through the <b>SubObject</b> property in the event args parameter. This property will be a reference to the object that has changed. This way the corresponding appearance object or the parameter list object can be retrieved.
		/// </para>
		/// <para class="body">
		/// It is important that when any of the sub-objects is initialized, the control must listen to the events of the sub object in order to receive notifications when properties change. This is all handled internally by the control.
		/// Another important step that happens internally is that whenever the control is notified of the changes in any of the sub-objects, the control fires the <see cref="UltraControlBase.PropertyChanged"/> event, which prompts for a repaint<see cref="UltraControlBase.Refresh"/> and an auto-sizing <seealso cref="UltraControlBase.AutoSize"/>, which keeps all the pieces of the UI elements updated.
		/// </para>
		/// </remarks>
		/// <param name="propChangeInfo">The <see cref="PropChangeInfo" /> object that describes the property values that have been changed.</param>
		/// <seealso cref="PropChangeInfo"/>
		/// 
		/// <seealso cref="UltraControlBase.AutoSize" />
		/// 
		/// <seealso cref="UltraControlBase.PropertyChanged" />
		/// 
		/// <seealso cref="Refresh()"/>
		protected virtual void OnSubObjectPropChanged( PropChangeInfo propChangeInfo )
		{
			// Any change inside the appearances collection is reported as one Appearances change;
			// other sources pass their own PropId through.
			if ( propChangeInfo.Source == this.appearances )
				this.NotifyPropChange( PropertyIds.Appearances );
			else
				this.NotifyPropChange( propChangeInfo.PropId );
		}

		#endregion // OnSubObjectPropChanged

		#region OnCalendarInfoAttach
		/// <summary>
		/// Internal method which user can override to perform operations before the new
		/// CalendarInfo has been attached to the UltraCalendarInfo object.
		/// </summary>
		/// <param name="newInfo">New UltraCalendarInfo object</param>
		/// <param name="oldInfo">Old UltraCalendarInfo object</param>
		protected virtual void OnCalendarInfoAttach(UltraCalendarInfo newInfo, UltraCalendarInfo oldInfo)
		{
			// Sample owners are added only at design time, and only when an info object is being
			// attached, not detached.
			if (null != newInfo && this.DesignMode)
			{
				// Tell the info object to put in some sample data if it has no
				// owners in it, which will be the case when it is used as
				// a design-time control.
				//
				newInfo.Owners.InitializeDesignTimeSampleOwners( );
			}
		}

		#endregion // OnCalendarInfoAttach

		#region OnCalendarLookAttach

		/// <summary>
		/// Internal method which user can override to perform operations before the new
		/// CalendarLook has been attached to the UltraCalendarLook object.
		/// </summary>
		/// <param name="newLook">New UltraCalendarLook object</param>
		/// <param name="oldLook">Old UltraCalendarLook object</param>
		protected virtual void OnCalendarLookAttach(UltraCalendarLook newLook, UltraCalendarLook oldLook) { }

		#endregion // OnCalendarLookAttach
		#region OnPropertyChanged

		/// <summary>
		/// Invoked when a property has been changed on the control
		/// </summary>
		/// <param name="e">Property changed event arguments</param>
		protected override void OnPropertyChanged( PropertyChangedEventArgs e )
		{
			if ( e.ChangeInfo.PropId is UltraControlPropIds )
			{
				UltraControlPropIds id = (UltraControlPropIds)e.ChangeInfo.PropId;

				switch ( id )
				{
					// The default BorderStyle property handling doesn't consider right-to-left
					// readingorder.  The base ultraControl is ok with this because the ControlUIElement
					// doesn't add a border element, but the ultraSchedule stuff does
					//
					case UltraControlPropIds.BorderStyle:
					// Both BorderStyle and RightToLeft change how this control draws borders, so
					// child elements are rebuilt.
					case UltraControlPropIds.RightToLeft:
						if ( null != this.ControlUIElement )
							this.ControlUIElement.DirtyChildElements( );
						break;
				}
			}

			base.OnPropertyChanged( e );
		}

		#endregion // OnPropertyChanged

		#region Dispose

		/// <summary>
		/// Performs the cleanup when instance of the object is being destroyed
		/// </summary>
		/// <param name="disposing">Indicates if called from dispose</param>
		protected override void Dispose(bool disposing)
		{
			if ( disposing )
			{
				// We have our own handling not the base class's for the ncalendarLook and the calendarInfo
				//
				if ( null != this.calendarLook )
				{
					UltraCalendarLook oldLook = this.calendarLook;
					this.calendarLook.Disposed -= this.DisposedEventHandler;
					this.calendarLook = null;
					this.OnCalendarLookAttach(null, oldLook);
				}

				if ( null != this.calendarInfo )
				{
					UltraCalendarInfo oldInfo = this.calendarInfo;
					this.calendarInfo.Disposed -= this.DisposedEventHandler;
					// unhook
					this.calendarInfo.BeforeDisplayAppointmentDialog -=
						new DisplayAppointmentDialogEventHandler( this.OnBeforeDisplayAppointmentDialog );
					this.calendarInfo = null;
					this.OnCalendarInfoAttach(null, oldInfo);
				}

				// dispose the component container
				if ( null != this.componentContainer )
				{
					// Disposes the default CalendarInfo and CalendarLook that the getters created;
					// assigned external instances are not in this container.
					this.componentContainer.Dispose();
					this.componentContainer = null;
				}

				// Added reminderSymbol wise caching of other resources like recurrenceSymbol, varianceSymbol,
				// reminderSymbolStream etc...
				//
				if ( null != this.reminderSymbolStream )
				{
					// The streams are closed before their bitmaps are disposed.
					this.reminderSymbolStream.Close( );
					this.reminderSymbolStream = null;
				}
				if ( null != this.recurrenceSymbolStream )
				{
					this.recurrenceSymbolStream.Close( );
					this.recurrenceSymbolStream = null;
				}
				if ( null != this.varianceSymbolStream )
				{
					this.varianceSymbolStream.Close( );
					this.varianceSymbolStream = null;
				}

				if ( null != this.reminderSymbol )
				{
					this.reminderSymbol.Dispose( );
					this.reminderSymbol = null;
				}
				if ( null != this.recurrenceSymbol )
				{
					this.recurrenceSymbol.Dispose( );
					this.recurrenceSymbol = null;
				}
				if ( null != this.varianceSymbol )
				{
					this.varianceSymbol.Dispose( );
					this.varianceSymbol = null;
				}
			}

			base.Dispose (disposing);
		}

		#endregion // Dispose

		#region ComponentContainer

		private IContainer ComponentContainer
		{
			get 
			{
				if ( null == this.componentContainer )
					componentContainer = new Container( );

				return componentContainer; 
			}
		}

		#endregion // ComponentContainer

		#region SubObjectPropChangeHandler
		/// <summary>
		/// Handles OnSubObjectPropChanged event of the sub objects (like Activity, Resource, Appearances etc...).
		/// </summary>
		protected SubObjectPropChangeEventHandler SubObjectPropChangeHandler
		{
			get
			{
				if ( null == this.subObjectPropChangeHandler )
					this.subObjectPropChangeHandler = new SubObjectPropChangeEventHandler( this.OnSubObjectPropChanged );
				
				return this.subObjectPropChangeHandler;
			}
		}

		#endregion SubObjectPropChangeHandler
		#region DisposedEventHandler

		/// <summary>
		/// Gets the cached disposed event handler
		/// </summary>
		private EventHandler DisposedEventHandler
		{
			get
			{
				if ( null == this.disposedEventHandler )
					this.disposedEventHandler = new EventHandler( this.OnDisposed );

				return this.disposedEventHandler;
			}
		}
		#endregion // DisposedEventHandler
		#region OnDisposed

		/// <summary>
		/// Runs when a CalendarLook or CalendarInfo held by this control is disposed elsewhere. The
		/// field is cleared so the next get creates a default instance, and subclasses are told
		/// with a null new value.
		/// </summary>
		private void OnDisposed( object sender, EventArgs e )
		{
			if ( sender == this.calendarLook )
			{
				this.calendarLook.Disposed -= this.DisposedEventHandler;

				UltraCalendarLook look = this.calendarLook;
				this.calendarLook = null;

				// this.calendarLook is already null here, so the new value passed is null.
				this.OnCalendarLookAttach( this.calendarLook, look );
			}
			else if ( sender == this.calendarInfo )
			{
				this.calendarInfo.Disposed -= this.DisposedEventHandler;
				this.calendarInfo.BeforeDisplayAppointmentDialog -=
					new DisplayAppointmentDialogEventHandler( this.OnBeforeDisplayAppointmentDialog );

				UltraCalendarInfo oldInfo = this.calendarInfo;
				this.calendarInfo = null;

				this.OnCalendarInfoAttach(calendarInfo, oldInfo);
			}
		}
		#endregion // OnDisposed

		#region OnBeforeDisplayAppointmentDialog

		private void OnBeforeDisplayAppointmentDialog( object sender, DisplayAppointmentDialogEventArgs e )
		{
			this.OnBeforeDisplayAppointmentDialog( e );
		}

		protected virtual void OnBeforeDisplayAppointmentDialog( DisplayAppointmentDialogEventArgs args ){}

		#endregion // OnBeforeDisplayAppointmentDialog

		#endregion Methods

	}

	#endregion UltraScheduleControlBase
}
