#region Using directives

using System;
using System.Drawing;

using Infragistics.Win;

#endregion Using directives

namespace Infragistics.Win.UltraWinSchedule.DayView
{
	/// <summary>
	/// UIElement for the thick edge drawn above and below a selected appointment in the day view.
	/// </summary>
	public class AppointmentSelectedUIElement : UIElement
	{
		private Appointment appointment;

		/// <summary>
		/// Creates the edge for <paramref name="appointment"/>.
		/// </summary>
		public AppointmentSelectedUIElement( UIElement parent, Appointment appointment ) : base( parent )
		{
			this.Appointment = appointment;
		}

		/// <summary>
		/// The selected appointment.
		/// </summary>
		internal Appointment Appointment
		{
			get { return this.appointment; }
			set
			{
				this.appointment = value;
				this.PrimaryContext = value;
			}
		}

		/// <summary>
		/// The edge is drawn with a solid border.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get { return UIElementBorderStyle.Solid; }
			set { }
		}

		/// <summary>
		/// The edge takes the appointment's border colour as its back colour.
		/// </summary>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			UltraDayView dayView = this.Control as UltraDayView;
			AppearanceData appointmentAppearance = new AppearanceData();
			AppearancePropFlags flags = AppearancePropFlags.BorderColor;

			if ( dayView != null && this.appointment != null )
				dayView.ResolveAppointmentAppearance( this.appointment, ref appointmentAppearance, ref flags );

			Color color = appointmentAppearance.BorderColor.IsEmpty ? SystemColors.WindowText : appointmentAppearance.BorderColor;

			if ( ( requestedProps & AppearancePropFlags.BackColor ) != 0 && !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
			{
				appearance.BackColor = color;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}

			if ( ( requestedProps & AppearancePropFlags.BorderColor ) != 0 && !appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) )
			{
				appearance.BorderColor = color;
				requestedProps &= ~AppearancePropFlags.BorderColor;
			}

			base.InitAppearance( ref appearance, ref requestedProps );
		}

		/// <summary>
		/// The selected appointment is the selectable item.
		/// </summary>
		public override Infragistics.Shared.ISelectableItem SelectableItem
		{
			get { return this.appointment; }
		}
	}
}
