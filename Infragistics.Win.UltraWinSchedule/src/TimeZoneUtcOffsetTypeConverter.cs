#region Using directives

using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Globalization;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms.Design;

using Infragistics.Shared;

#endregion Using directives

namespace Infragistics.Win.UltraWinSchedule
{
	#region TimeZoneUtcOffsetTypeConverter class

	/// <summary>
	/// Converts between TimeSpan and a string
	/// </summary>
	public sealed class TimeZoneUtcOffsetTypeConverter : TypeConverter
	{
		/// <summary>
		/// Returns a value indicating if the this type converter can convert to the specified type.
		/// </summary>
		/// <param name="context">Provides extended context for conversion.</param>
		/// <param name="destinationType">The Type to which we might convert.</param>
		/// <returns>True if the converter can convert to the specified type.</returns>
		public override bool CanConvertTo( ITypeDescriptorContext context, Type destinationType )
		{
			if ( destinationType == typeof( InstanceDescriptor ) )
				return true;

			return base.CanConvertTo( context, destinationType );
		}

		/// <summary>
		/// Converts a TimeSpan value to its string representation.
		/// </summary>
		/// <param name="context">Provides extended context for conversion.</param>
		/// <param name="culture">Contains culture specific information.</param>
		/// <param name="value">The object to convert</param>
		/// <param name="destinationType">The Type to which to convert</param>
		/// <returns>The converted value.</returns>
		public override object ConvertTo( ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType )
		{
			if ( destinationType == null )
				throw new ArgumentNullException( SR.GetString( "LE_V2_Exception_0" ) );

			// If we are converting to InstanceDescriptor and value is a TimeSpan,
			// describe it by the TimeSpan constructor that takes its ticks.
			if ( destinationType == typeof( InstanceDescriptor ) && value is TimeSpan )
			{
				ConstructorInfo info = 
					typeof( TimeSpan ).GetConstructor( new Type[] { typeof( long ) } );

				if ( info != null )
					return new InstanceDescriptor( info, new object[] { ( (TimeSpan)value ).Ticks }, true );
			}

			// Returns the GMT offset text for the TimeSpan
			//
			if ( destinationType == typeof( string ) && value is TimeSpan )
			{
				// A zero offset shows as "(GMT)" with no sign or digits.
				TimeSpan ts = (TimeSpan)value;
				if ( ts == TimeSpan.Zero )
					return "(GMT)";

				int hours = ts.Hours;
				int minutes = ts.Minutes;
				// The sign is inverted. An offset of -5 hours shows as "(GMT+05:00)" and +5 hours
				// as "(GMT-05:00)". A mixed offset such as -30 minutes, whose Hours part is 0, is
				// taken as negative because either part being below zero counts.
				string s = ( minutes < 0 || hours < 0 ) ? "(GMT+" : "(GMT-";
				minutes = Math.Abs( minutes );
				// Absolute values keep the minus sign out of the digits, so -5:30 formats as
				// "05:30".
				hours = Math.Abs( hours );
				StringBuilder sb = new StringBuilder( 32 );
				sb.Append( s );
				// Only the Hours and Minutes parts are used, so any whole days in the span never
				// appear in the text.
				sb.Append( hours.ToString( "00" ) );
				sb.Append( ":" );
				sb.Append( minutes.ToString( "00" ) );
				sb.Append( ")" );
				return sb.ToString();
			}

			return base.ConvertTo( context, culture, value, destinationType );
		}
	}
	#endregion // TimeZoneUtcOffsetTypeConverter class

	#region TimeZoneUtcOffsetTypeEditor class

	/// <summary>
	/// Provides a standard drop-down list editor for the <b>TimeSpan</b> property.
	/// </summary>
	public class TimeZoneUtcOffsetTypeEditor : UITypeEditor
	{
		private IWindowsFormsEditorService edSvc = null;
		private TimeZonesListBox lstTimeZones = null;

		/// <summary>
		/// Gets the editor style used by the EditValue method.
		/// </summary>
		/// <param name="context">An ITypeDescriptorContext that can be used to gain additional context information.</param>
		/// <returns>A UITypeEditorEditStyle enumeration value that indicates the style editor used by the EditValue method. 
		/// If the UITypeEditor does not support this method, then GetEditStyle will return UITypeEditorEditStyle.None.
		/// </returns>
		public override UITypeEditorEditStyle GetEditStyle( ITypeDescriptorContext context )
		{
			return UITypeEditorEditStyle.DropDown;
		}

		/// <summary>
		/// Gets the value of the currently selected time zone.
		/// </summary>
		/// <param name="context">An ITypeDescriptorContext that can be used to gain additional context information.</param>
		/// <param name="provider">A service provider object through which editing services may be obtained.</param>
		/// <param name="value">The value of the string.</param>
		/// <returns>The string of the <b>TimeSpan</b> property in standard format.</returns>
		public override object EditValue( ITypeDescriptorContext context, IServiceProvider provider, object value )
		{
			edSvc = (IWindowsFormsEditorService)provider.GetService( typeof( IWindowsFormsEditorService ) );

			ListBox lb = this.TimeZonesListBox;
			// The list box is reused, so the entry chosen in an earlier edit is cleared first.
			lb.SelectedIndex = -1;
			
			edSvc.DropDownControl( lb );
			TimeZoneInfo info = lb.SelectedItem as TimeZoneInfo;
			// If nothing is selected when the drop-down closes, the value passed in is kept.
			if ( info != null )
				value = info.BaseUtcOffset;
			return value;
		}

		private TimeZonesListBox TimeZonesListBox
		{
			get
			{
				// The list box is created once and reused for later edits, so it keeps the editor
				// service from the first EditValue call.
				if ( this.lstTimeZones == null )
				{
					this.lstTimeZones = new TimeZonesListBox( this.edSvc );
					this.lstTimeZones.BorderStyle = BorderStyle.None;
					this.lstTimeZones.Size = new Size( 360, 200 );
				}

				return this.lstTimeZones;
			}
		}
	}

	internal class TimeZonesListBox : ListBox
	{
		private IWindowsFormsEditorService edSvc = null;
		private bool isPopulating = false;

		public TimeZonesListBox( IWindowsFormsEditorService edSvc )
		{
			this.edSvc = edSvc;

			this.Populate();
		}

		protected override void OnClick( EventArgs e )
		{
			base.OnClick( e );
			// Clicks raised while the list is being filled must not close the drop-down.
			if ( !this.isPopulating )
				this.edSvc.CloseDropDown();
		}

		protected override void OnKeyDown( KeyEventArgs e )
		{
			base.OnKeyDown( e );

			if ( e.KeyCode == System.Windows.Forms.Keys.Return )
				this.edSvc.CloseDropDown();
		}

		private bool Populate()
		{
			// The finally block clears the flag even on the early return for a null list, so later
			// clicks close the drop-down again.
			try
			{
				this.isPopulating = true;

				// Clear the list
				this.Items.Clear();

				ArrayList timeZones = Utilities.GetTimeZones();

				// When no time zones are available, the list stays empty and false is returned.
				if ( timeZones == null )
					return false;

				for ( int i = 0; i < timeZones.Count; i++ )
				{
					this.Items.Add( timeZones[i] );
				}					
			}
			finally
			{
				this.isPopulating = false;
			}

			return true;
		}
	}
	#endregion // TimeZoneUtcOffsetTypeEditor class
}
