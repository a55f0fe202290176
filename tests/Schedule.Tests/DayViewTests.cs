using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Drawing.Design;
using System.Globalization;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Infragistics.Win;
using Infragistics.Win.UltraWinSchedule;
using Infragistics.Win.UltraWinSchedule.DayView;
using Xunit;

namespace Schedule.Tests
{
	// The day view on a form: its time slots, the time labels of a second time zone, the
	// designer's conversion and drop-down of that zone's offset, and its days' work hours.
	public class DayViewTests : ViewOnAForm<UltraDayView>
	{
		[Fact]
		public void ATimeSlotDrawsItsOwnLinesWhateverBorderTheDayAppearanceHas( )
		{
			this.view.CalendarLook.DayAppearance.BorderColor = Color.Red;

			TimeSlotUIElement slot = Elements<TimeSlotUIElement>( this.view.UIElement )[0];
			AppearanceData appearance = new AppearanceData( );
			AppearancePropFlags requested = AppearancePropFlags.BorderColor;
			slot.ResolveAppearance( ref appearance, ref requested );

			Assert.NotEqual( Color.Red, appearance.BorderColor );
		}

		[Fact]
		public void ASecondTimeZonePastMidnightShowsEachTimeOnce( )
		{
			// The second zone's labels start twenty hours after the local ones at the top of the
			// day, so they run past midnight within the visible hours.
			double hours = -( TimeZone.CurrentTimeZone.GetUtcOffset( DateTime.Today ).TotalHours + 20 );
			if ( hours < -13 )
				hours += 24;
			this.view.AdditionalTimeZoneUtcOffset = TimeSpan.FromHours( hours );
			this.view.AdditionalTimeZoneVisible = true;

			List<TimeSlotDescriptorAreaUIElement> areas = Elements<TimeSlotDescriptorAreaUIElement>( this.view.UIElement );
			Assert.Equal( 2, areas.Count );
			int first = Elements<TimeSlotDescriptorUIElement>( areas[0] ).Count;
			int second = Elements<TimeSlotDescriptorUIElement>( areas[1] ).Count;

			Assert.True( first > 0 && second > 0 );
			Assert.InRange( first - second, -1, 1 );
		}

		[Fact]
		public void TheSecondTimeZonesOffsetIsWrittenAsCodeThatRebuildsIt( )
		{
			TypeConverter converter = TypeDescriptor.GetProperties( this.view )["AdditionalTimeZoneUtcOffset"].Converter;
			TimeSpan offset = new TimeSpan( -5, -30, 0 );

			Assert.True( converter.CanConvertTo( typeof( InstanceDescriptor ) ) );
			InstanceDescriptor descriptor = (InstanceDescriptor)converter.ConvertTo( null, CultureInfo.InvariantCulture, offset, typeof( InstanceDescriptor ) );

			Assert.Equal( offset, descriptor.Invoke( ) );
		}

		// The property grid's drop-down service: DropDownControl returns when the list closes,
		// after Pick has chosen an entry or, with no Pick, when the list is dismissed.
		class DropDownService : IServiceProvider, IWindowsFormsEditorService
		{
			public Action<ListBox> Pick;

			public object GetService( Type serviceType ) { return this; }
			public void DropDownControl( Control control ) { if ( this.Pick != null ) this.Pick( (ListBox)control ); }
			public void CloseDropDown( ) { }
			public DialogResult ShowDialog( Form dialog ) { return DialogResult.Cancel; }
		}

		[Fact]
		public void DismissingTheTimeZoneListKeepsTheSecondTimeZonesOffset( )
		{
			UITypeEditor editor = (UITypeEditor)TypeDescriptor.GetProperties( this.view )["AdditionalTimeZoneUtcOffset"].GetEditor( typeof( UITypeEditor ) );
			DropDownService service = new DropDownService( );
			TimeSpan offset = new TimeSpan( 5, 30, 0 );

			Assert.Equal( offset, editor.EditValue( null, service, offset ) );

			// An entry chosen in one edit is not taken again by a later edit that is dismissed.
			TimeZoneInfo zone = TimeZoneInfo.CreateCustomTimeZone( "Test", new TimeSpan( -3, 0, 0 ), "Test", "Test" );
			service.Pick = list => { list.Items.Add( zone ); list.SelectedItem = zone; };
			Assert.Equal( zone.BaseUtcOffset, editor.EditValue( null, service, offset ) );
			service.Pick = null;
			Assert.Equal( offset, editor.EditValue( null, service, offset ) );
		}

		[Fact]
		public void AWorkDayTimeConvertedFromADateTimeIsSetOnTheDay( )
		{
			Infragistics.Win.UltraWinSchedule.DayOfWeek monday = this.info.DaysOfWeek[DayOfWeekEnum.Monday];
			PropertyDescriptor property = TypeDescriptor.GetProperties( monday )["WorkDayStartTime"];
			DateTime time = new DateTime( 2026, 12, 21, 7, 30, 0 );

			property.SetValue( monday, property.Converter.ConvertFrom( time ) );

			Assert.Equal( time.TimeOfDay, monday.WorkDayStartTime.TimeOfDay );
		}
	}
}
