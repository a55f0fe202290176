using System;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinSchedule.DayView
{
	/// <summary>
	/// UI element for displaying the minute.
	/// </summary>
	public class MinuteUIElement : TextUIElement
	{
		/// <summary>
		/// Initializes a <see cref="MinuteUIElement"/> instance.
		/// </summary>
        /// <param name="parent">Parent element.</param>
		public MinuteUIElement( UIElement parent ) : base( parent, "99" )
		{
		}

        /// <summary>
        /// Overridden. Initializes appearancedata from associated ui element object.
        /// </summary>
        /// <param name="appearance">AppearanceData structure whose properties is to be set.</param>
        /// <param name="requestedProps">Flags specifying which properties to retrieve.</param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			// The day view's minute appearance is resolved first so it takes precedence over what
			// the base then fills in.
			this.DayView.ResolveMinuteElementAppearance( ref appearance, ref requestedProps );

			base.InitAppearance( ref appearance, ref requestedProps );
		}

		internal UltraDayView DayView
		{
			get { return (UltraDayView)this.Control; }
		}
	}
}
