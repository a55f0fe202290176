using System;
using Infragistics.Shared;
using System.Windows.Forms;
using System.Drawing;
using Infragistics.Win;


namespace Infragistics.Win.UltraWinSchedule.DayView
{
	/// <summary>
	/// An element which represents the current time indicator.
	/// </summary>
	public class CurrentTimeIndicatorUIElement : UIElement
	{
		#region Constructor

		/// <summary>
		/// Constructor.
		/// </summary>
		public CurrentTimeIndicatorUIElement( UIElement parent ) : base ( parent )
		{
		}
		#endregion // Constructor

		#region Base Class Overrides

		#region InitAppearance

		/// <summary>
		/// This method is called on every element position
		/// request and indirectly before an elements draws.
		/// Override this method to resolves its appearance
		/// data.
		/// </summary>
		/// <param name="appearance">The structure to resolve</param>
		/// <param name="requestedProps">Flags that indicate which properties to resolve</param>
		protected override void InitAppearance(ref Infragistics.Win.AppearanceData appearance, 
			ref Infragistics.Win.AppearancePropFlags requestedProps)
		{
			// Outside the Office 2003 style with themes, the default appearance is used and
			// DrawBackColor paints nothing, so only the line is drawn.
			if ( false == this.IsViewStyleOffice2003 )
				base.InitAppearance( ref appearance, ref requestedProps );	
			else
			{
				// Resolve the timeslot appearance and convert that to header colors.
				// then call the base implementation. The timeslot appearances will
				// tell us if the timeslots are disabled, that is if the current time
				// falls outside regular timeslots.
				//
				this.DayView.ResolveTimeSlotDescriptorAppearance( ref appearance, ref requestedProps );

				// If BackColor2 is being resolved then convert the BackColor property to BackColor2.
				// If the BackColor2 remains unresolved, then we will end up with alpha blending it
				// so remove the alpha flag as well.
				//
				if ( 0 != ( AppearancePropFlags.BackColor2 & requestedProps ) )
				{
					// A gradient color based on the slot back color is made here, so the marker
					// matches the slot it sits on.
					appearance.BackColor2 = Outlook2003Colors.GetTodayHeaderBackColor2( appearance.BackColor );
					requestedProps &= ~AppearancePropFlags.BackColor2;
				}

				// Remove the alpha property so the appearance doesn't get blended.
				//
				if ( 0 != ( AppearancePropFlags.BackColorAlpha & requestedProps ) )
				{
					appearance.BackColorAlpha = Alpha.Opaque;
					requestedProps &= ~AppearancePropFlags.BackColorAlpha;
				}

				// Use a vertical gradient between the back colors.
				//
				if ( 0 != ( AppearancePropFlags.BackGradientStyle & requestedProps ) )
				{
					appearance.BackGradientStyle = GradientStyle.Vertical;
					requestedProps &= ~AppearancePropFlags.BackGradientStyle;
				}
			}
		}
		#endregion // InitAppearance

		#region DrawForeground

		/// <summary>
		/// Overridden. Draws the foreground of the element.
		/// </summary>
		/// <param name="drawParams">A structure containing parameters that are used during drawing.</param>
		protected override void DrawForeground(ref UIElementDrawParams drawParams)
		{
			// AS 8/8/06 Appearance Changes
			// In Office2003 theme, the line should be drawn at the bottom
			//
			Rectangle rect = this.RectInsideBorders;

			Pen pen = Utilities.CreatePen(Outlook2003Colors.GetTodayBorderColor(this.IsViewStyleOffice2003));
			// With themes active, the line is drawn on the bottom row of the element; otherwise it
			// is drawn on the top row.
			int y = this.DayView.ThemesActive 
				? rect.Bottom - 1 
				: rect.Top;
			drawParams.Graphics.DrawLine( pen, new Point( rect.Left, y ), new Point( rect.Right - 1, y ) );	            	

			// MRS 6/7/2007 - BR23275
			pen.Dispose();
		}
		#endregion // DrawForeground

		#region DrawBackColor

		/// <summary>
		/// Overriden. Occurs before DrawBackgroundImage, inform the element to draw its back color.
		/// </summary>
		/// <param name="drawParams">A structure containing parameters that are used during drawing.</param>
		protected override void DrawBackColor(ref UIElementDrawParams drawParams)
		{
			// If we are not in outlook 2003 mode, return
			//
			if ( false == this.IsViewStyleOffice2003 )
				return;

			base.DrawBackColor (ref drawParams);
		}
		#endregion // DrawBackColor

		#region BorderStyle

		/// <summary>
		/// Returns the border style for this element. This is computed by the ui element
		/// based on BorderStyleSettings.PrimaryInfo and its overrides and the style of the parent element.
		/// </summary>
		public override UIElementBorderStyle BorderStyle 
		{
			get 
			{ 
				return UIElementBorderStyle.None; 
			}
		}
		#endregion // BorderStyle

		#endregion // Base Class Overrides

		#region Private Methods

		// SSP 5/26/05 - NAS 5.2 Extended Grid UI
		//
		internal UltraDayView DayView
		{
			get { return (UltraDayView)this.Control; }
		}

		// AS 8/8/06 Appearance Changes
		// Document Preview did not use the drawParams.View so we could not 
		// get the DayView.
		//
		internal bool IsViewStyleOffice2003
		{
			// Both the Office 2003 view style and active themes are required.
			get { return this.DayView.CalendarLook.ViewStyle == ViewStyle.Office2003 && this.DayView.ThemesActive; }
		}
		#endregion // Private Methods
	}
}
