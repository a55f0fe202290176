namespace Infragistics.Win.UltraWinSchedule.DayView
{
	using System;
	using System.Drawing;

	// The half of the appointment element that finds out whether its text fits.
	public partial class AppointmentUIElement
	{
		/// <summary>
		/// Measures <paramref name="text"/> in the appointment's font, wrapped at the width of
		/// <paramref name="textRect"/>, and records the area it takes and whether it fits in the rect.
		/// </summary>
		private void MeasureAppointmentText( string text, Rectangle textRect )
		{
			this.wasTextMeasured = true;

			if ( text == null || text.Length == 0 || textRect.Width <= 0 || textRect.Height <= 0 )
			{
				this.appointmentTextRect = new Rectangle( textRect.Location, Size.Empty );
				this.appointmentTextFits = true;
				return;
			}

			AppearanceData appearance = new AppearanceData();
			AppearancePropFlags flags = AppearancePropFlags.FontData;
			this.InitAppearance( ref appearance, ref flags );

			Font font = appearance.CreateFont( this.Control.Font );
			try
			{
				using ( Graphics g = Graphics.FromHwnd( IntPtr.Zero ) )
				{
					SizeF size = g.MeasureString( text, font ?? this.Control.Font, textRect.Width );
					Size measured = new Size( (int)Math.Ceiling( size.Width ), (int)Math.Ceiling( size.Height ) );

					this.appointmentTextRect = new Rectangle( textRect.Location, measured );
					this.appointmentTextFits = measured.Width <= textRect.Width && measured.Height <= textRect.Height;
				}
			}
			finally
			{
				if ( font != null )
					font.Dispose();
			}
		}
	}
}
