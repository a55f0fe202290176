#region Using directives

using System;
using System.Drawing;

using Infragistics.Win;

#endregion Using directives

namespace Infragistics.Win.UltraWinSchedule.DayView
{
	/// <summary>
	/// UIElement for the shadow drawn along the bottom or right edge of an appointment in the day view.
	/// </summary>
	public class AppointmentShadowUIElement : UIElement
	{
		/// <summary>
		/// The thickness of the shadow in pixels.
		/// </summary>
		internal static readonly int SHADOW_WIDTH = 2;

		private Appointment appointment;
		private UIElementShadowPosition position;

		/// <summary>
		/// Creates the shadow of <paramref name="appointment"/> along the edge <paramref name="position"/>.
		/// </summary>
		public AppointmentShadowUIElement( UIElement parent, Appointment appointment, UIElementShadowPosition position ) : base( parent )
		{
			this.Initialize( appointment, position );
		}

		/// <summary>
		/// Initializes a reused element.
		/// </summary>
		public void Initialize( Appointment appointment, UIElementShadowPosition position )
		{
			this.appointment = appointment;
			this.position = position;
			this.PrimaryContext = appointment;
		}

		/// <summary>
		/// The edge the shadow lies along.
		/// </summary>
		public UIElementShadowPosition Position
		{
			get { return this.position; }
		}

		/// <summary>
		/// The rectangle of the shadow of <paramref name="appointmentElement"/> along <paramref name="position"/>:
		/// below it or to its right, moved by the shadow's width away from the start of that edge.
		/// </summary>
		public static Rectangle GetRect( UIElement appointmentElement, UIElementShadowPosition position )
		{
			Rectangle rect = appointmentElement.Rect;

			if ( position == UIElementShadowPosition.BottomEdge )
				return new Rectangle( rect.Left + SHADOW_WIDTH, rect.Bottom, rect.Width, SHADOW_WIDTH );

			return new Rectangle( rect.Right, rect.Top + SHADOW_WIDTH, SHADOW_WIDTH, rect.Height );
		}

		/// <summary>
		/// The shadow is grey.
		/// </summary>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			if ( ( requestedProps & AppearancePropFlags.BackColor ) != 0 && !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
			{
				appearance.BackColor = SystemColors.ControlDark;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}

			base.InitAppearance( ref appearance, ref requestedProps );
		}
	}
}
